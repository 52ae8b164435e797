/*
 * Moves rows of the DNType database table to and from XML for import and export. WriteXML loads
 * the rows whose DNType key is in the given list and writes one DNType element for each. ParseXML
 * reads an XML fragment into a DataSet and copies rows from its DNType table into a "master" table
 * that has the database table's columns. SaveData passes a "master" table to the shared saver,
 * which matches rows on the DNType column. ParseXML fills the list of XML-provided columns that
 * SaveData later hands on, so parsing has to happen before saving.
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
    public class XmlDocConverter_DNType : TelmeMexXmlDocumentConverter
    {
        public const string DOCUMENTTYPE = "DNType";
        public string DocumentType { get { return DOCUMENTTYPE; } }

        public const string FIRSTATTRIBUTE = "DNType";

        /// <summary>
        /// Parse target. It is built on the first ParseXML call and kept for later calls, so rows
        /// from several parses collect in the same "master" table.
        /// </summary>
        private DataSet myParseDs;
        public DataSet DS { get { return myParseDs; } }

        private DBSetting myDBSetting;

        private List<string> myMasterExcludeColumn = new List<string>();
        private List<string> myMasterBooleanColumn = new List<string>();

        /// <summary>
        /// Column names found in the parsed XML. ParseXML replaces them, and SaveData passes them
        /// to the saver as the columns the XML supplied.
        /// </summary>
        private List<string> myMasterXMLProvidedColumns = new List<string>();
        public List<string> MasterXMLProvidedColumnList { get { return myMasterXMLProvidedColumns; } }

        /// <summary>
        /// Stays 0, because nothing in this class assigns it.
        /// </summary>
        private int myLayerOfMaster = 0;
        public int LayerOfMaster { get { return myLayerOfMaster; } }

        public XmlDocConverter_DNType()
        {
            // The key column goes in the exclude list. The writer also receives it separately as
            // FIRSTATTRIBUTE, and CreateParseTables removes it from the parse table.
            myMasterExcludeColumn.AddRange(new string[] { FIRSTATTRIBUTE });
            // IsActive is handed to the writer and the saver as the one boolean column.
            myMasterBooleanColumn.AddRange(new string[] { "IsActive" });

            myParseDs = new DataSet();
        }

        public void LoadRelatedMasterDocument(DBSetting dbSetting, ref List<XmlDocumentInput> masterXmlDocInput, params string[] keys)
        {
        }

        public void WriteXML(DBSetting dbSetting, XmlWriter xmlWriter, ref List<XmlDocumentInput> masterXmlDocInput, XmlAction xmlAction, params string[] keys)
        {
            // Stored for LoadData, which queries through this setting.
            myDBSetting = dbSetting;

            DataSet ds = LoadData(keys);

            // If there is no "master" table, nothing is written.
            if (!ds.Tables.Contains("master"))
                return;

            foreach (DataRow drMaster in ds.Tables["master"].Rows)
            {
                // Master Attribute
                List<XmlCustomDataTypeColumnConverter> masterColumnConv = new List<XmlCustomDataTypeColumnConverter>();
                // Each row gets one element, opened here and closed by the next call. The
                // converter list is empty, so no column gets a custom value mapping.
                XmlDocumentWriter.WriteStartElement(xmlWriter, DOCUMENTTYPE, FIRSTATTRIBUTE, xmlAction, drMaster, myMasterExcludeColumn, myMasterBooleanColumn, masterColumnConv);

                XmlDocumentWriter.WriteEndElement(xmlWriter);
            }
        }

        public void ParseXML(DBSetting dbSetting, XmlReader reader, XmlCreator xmlCreator)
        {
            myDBSetting = dbSetting;

            // The table is created once; later calls reuse it and add to its rows.
            if (myParseDs.Tables.Count == 0)
                CreateParseTables();

            DataSet ds = new DataSet();
            // ReadXml infers a DataTable for each repeating element name, so the rows of DNType
            // elements end up in a table named DNType.
            ds.ReadXml(reader);

            foreach (DataTable dtTable in ds.Tables)
            {
                string sTableName = dtTable.TableName;

                if (sTableName == "DNType")
                {
                    // Replaces the provided-column list, passed by reference, with this XML
                    // table's columns.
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

            // Reads every row of the table so the saver can compare imported rows against it.
            String getSQL = @"SELECT * FROM DNType";

            // Imported rows are matched to stored rows by their DNType value.
            masterCompareColumn.Add("DNType");

            String masterReturnString = XmlDocumentSaveData.SaveData(dbSetting, getSQL, "DNType", ds.Tables["master"], masterCompareColumn, masterDataLengCheck, myMasterBooleanColumn, myMasterXMLProvidedColumns, new List<XmlCustomDataTypeColumnConverter>(), saveProgress, importCriteria);
            // The saver returns an empty string when there are no errors; any other text is
            // logged.
            if (masterReturnString != "") WriteErrorLog(masterReturnString);
        }

        private void CreateParseTables()
        {
            // Creating Master Table
            myParseDs.Tables.Add(myDBSetting.GetDataTable(@"SELECT top 0 * FROM DNType", false));
            myParseDs.Tables[0].TableName = "master";
            // "DNType" here is the same text as FIRSTATTRIBUTE.
            XmlDocumentParser.RemoveExcludeColumn(myMasterExcludeColumn, myParseDs.Tables["master"], "DNType");
        }

        private DataSet LoadData(params string[] keys)
        {
            DataSet dataSource = new DataSet();
            // The keys are joined into one string for the single ? parameter, and the List2 result
            // forms the IN set.
            String keysStr = StringHelper.ToList2String(keys);

            String masterSQL = @"SELECT * FROM DNType WHERE DNType IN (SELECT * FROM List2(?))";
            DataTable masterDataTable = myDBSetting.GetDataTable(masterSQL, false, keysStr);
            if (masterDataTable != null)
                dataSource.Tables.Add(masterDataTable);
            dataSource.Tables[0].TableName = "master";

            return dataSource;
        }
    }
}
