/*
 * Moves rows of the DebtorType table between the database and XML. WriteXML selects the requested
 * keys and writes each row as a DebtorType element. ParseXML reads DebtorType elements into a
 * "master" table that has the database table's columns, and it records which columns the XML
 * carried. SaveData sends a "master" table to the shared saver, which matches rows on DebtorType.
 * That recorded column list is shared state: ParseXML sets it and SaveData reads it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using System.Data;
using CYDETOR.Data;
using CYDETOR.Misc;

namespace CYDETOR.TelroNex.ImportExport.Xml.XmlDocConverter.master
{
    public class XmlDocConverter_DebtorType : TelmeMexXmlDocumentConverter
    {
        public const string DOCUMENTTYPE = "DebtorType";
        public string DocumentType { get { return DOCUMENTTYPE; } }

        public const string FIRSTATTRIBUTE = "DebtorType";

        /// <summary>
        /// Created empty in the constructor. CreateParseTables gives it its single table on the
        /// first ParseXML call, and later calls keep adding rows to that table.
        /// </summary>
        private DataSet myParseDs;
        public DataSet DS { get { return myParseDs; } }

        private DBSetting myDBSetting;

        private List<string> myMasterExcludeColumn = new List<string>();
        private List<string> myMasterBooleanColumn = new List<string>();

        /// <summary>
        /// Set by ParseXML from the XML's columns. The saver uses it to know which columns the
        /// import actually supplied.
        /// </summary>
        private List<string> myMasterXMLProvidedColumns = new List<string>();
        public List<string> MasterXMLProvidedColumnList { get { return myMasterXMLProvidedColumns; } }

        /// <summary>
        /// Fixed at 0; no member of this class changes it.
        /// </summary>
        private int myLayerOfMaster = 0;
        public int LayerOfMaster { get { return myLayerOfMaster; } }

        public XmlDocConverter_DebtorType()
        {
            // The key column is kept out of the general column list. The writer receives it as
            // FIRSTATTRIBUTE and the saver as the compare column.
            myMasterExcludeColumn.AddRange(new string[] { FIRSTATTRIBUTE });
            // IsActive is passed as a boolean column to both writing and saving.
            myMasterBooleanColumn.AddRange(new string[] { "IsActive" });

            myParseDs = new DataSet();
        }

        public void LoadRelatedMasterDocument(DBSetting dbSetting, ref List<XmlDocumentInput> masterXmlDocInput, params string[] keys)
        {
        }

        public void WriteXML(DBSetting dbSetting, XmlWriter xmlWriter, ref List<XmlDocumentInput> masterXmlDocInput, XmlAction xmlAction, params string[] keys)
        {
            // LoadData relies on this field, so it must be set before LoadData is called.
            myDBSetting = dbSetting;

            DataSet ds = LoadData(keys);

            // Returns without writing if no "master" table was loaded.
            if (!ds.Tables.Contains("master"))
                return;

            foreach (DataRow drMaster in ds.Tables["master"].Rows)
            {
                // Master Attribute
                List<XmlCustomDataTypeColumnConverter> masterColumnConv = new List<XmlCustomDataTypeColumnConverter>();
                // Writes one element for each row, with no custom column converters, and the
                // following call closes it.
                XmlDocumentWriter.WriteStartElement(xmlWriter, DOCUMENTTYPE, FIRSTATTRIBUTE, xmlAction, drMaster, myMasterExcludeColumn, myMasterBooleanColumn, masterColumnConv);

                XmlDocumentWriter.WriteEndElement(xmlWriter);
            }
        }

        public void ParseXML(DBSetting dbSetting, XmlReader reader, XmlCreator xmlCreator)
        {
            myDBSetting = dbSetting;

            // The parse table is built only once, on the first call.
            if (myParseDs.Tables.Count == 0)
                CreateParseTables();

            DataSet ds = new DataSet();
            // Element names become table names, so DebtorType elements produce a DebtorType table.
            ds.ReadXml(reader);

            foreach (DataTable dtTable in ds.Tables)
            {
                string sTableName = dtTable.TableName;

                // Tables with any other name are skipped.
                if (sTableName == "DebtorType")
                {
                    // Replaces, by reference, the provided-column list with this table's columns.
                    XMLConverter.ConvertDataColumnToList(ref myMasterXMLProvidedColumns, dtTable);
                    if (myParseDs.Tables.Contains("master"))
                        XmlDocumentParser.ParseXMLTable(myParseDs.Tables["master"], dtTable, new List<string>());
                }
            }
        }

        public void SaveData(DBSetting dbSetting, DataSet ds, ProgressSaveTableUpdateDelegate saveProgress, WriteErrorLogDelegate WriteErrorLog, ImportExport.ImportData.ImportCriteria importCriteria)
        {
            List<string> masterCompareColumn = new List<string>();
            List<string> masterDataLengCheck = new List<string>();

            // Every stored row is loaded for the saver to compare against.
            String getSQL = @"SELECT * FROM DebtorType";

            // DebtorType is the key the saver uses to match rows.
            masterCompareColumn.Add("DebtorType");

            String masterReturnString = XmlDocumentSaveData.SaveData(dbSetting, getSQL, "DebtorType", ds.Tables["master"], masterCompareColumn, masterDataLengCheck, myMasterBooleanColumn, myMasterXMLProvidedColumns, new List<XmlCustomDataTypeColumnConverter>(), saveProgress, importCriteria);
            // Any non-empty result from the saver is passed to the error log.
            if (masterReturnString != "") WriteErrorLog(masterReturnString);
        }

        private void CreateParseTables()
        {
            // Creating Master Table
            myParseDs.Tables.Add(myDBSetting.GetDataTable(@"SELECT top 0 * FROM DebtorType", false));
            myParseDs.Tables[0].TableName = "master";
            // Removes the excluded columns from the new parse table.
            XmlDocumentParser.RemoveExcludeColumn(myMasterExcludeColumn, myParseDs.Tables["master"], FIRSTATTRIBUTE);
        }

        private DataSet LoadData(params string[] keys)
        {
            DataSet dataSource = new DataSet();
            // Combines the keys into the one string sent as the ? argument of List2.
            String keysStr = StringHelper.ToList2String(keys);

            String masterSQL = @"SELECT * FROM DebtorType WHERE DebtorType IN (SELECT * FROM List2(?))";
            DataTable masterDataTable = myDBSetting.GetDataTable(masterSQL, false, keysStr);
            if (masterDataTable != null)
            {
                dataSource.Tables.Add(masterDataTable);
                // Named only when the query gave a table, so the Contains check in WriteXML can
                // return early otherwise.
                dataSource.Tables[0].TableName = "master";
            }

            return dataSource;
        }
    }
}
