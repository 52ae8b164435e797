/*
 * Moves rows of the Terms table to and from XML as DisplayTerm elements, keyed on the DisplayTerm
 * column. WriteXML loads the requested terms and writes one element for each row. ParseXML copies
 * rows from DisplayTerm elements into a "master" table that has the Terms columns, and records
 * which columns the XML supplied. SaveData passes the master table and that column list to the
 * shared saver, which matches rows on DisplayTerm. The element name and the key column are both
 * "DisplayTerm", but the database table is Terms.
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
    public class XmlDocConverter_DisplayTerm : TelmeMexXmlDocumentConverter
    {
        public const string DOCUMENTTYPE = "DisplayTerm";
        public string DocumentType { get { return DOCUMENTTYPE; } }

        public const string FIRSTATTRIBUTE = "DisplayTerm";

        /// <summary>
        /// Built by CreateTables on the first ParseXML call and kept afterward, so later parses add
        /// to the same "master" table.
        /// </summary>
        private DataSet myParseDs;
        public DataSet DS { get { return myParseDs; } }

        private DBSetting myDBSetting;

        private List<string> myMasterExcludeColumn = new List<string>();
        private List<string> myMasterBooleanColumn = new List<string>();

        /// <summary>
        /// Filled by ParseXML and passed to the saver as the columns present in the XML.
        /// </summary>
        private List<string> myMasterXMLProvidedColumns = new List<string>();
        public List<string> MasterXMLProvidedColumnList { get { return myMasterXMLProvidedColumns; } }

        /// <summary>
        /// Always 0 here.
        /// </summary>
        private int myLayerOfMaster = 0;
        public int LayerOfMaster { get { return myLayerOfMaster; } }

        public XmlDocConverter_DisplayTerm()
        {
            // DisplayTerm is kept out of the general column list, since the writer and the saver
            // receive it separately.
            myMasterExcludeColumn.AddRange(new string[] { FIRSTATTRIBUTE });
            // There are no boolean columns, so the list stays empty.
            myMasterBooleanColumn.AddRange(new string[] { });

            myParseDs = new DataSet();
        }

        public void LoadRelatedMasterDocument(DBSetting dbSetting, ref List<XmlDocumentInput> masterXmlDocInput, params string[] keys)
        {
        }

        public void WriteXML(DBSetting dbSetting, XmlWriter xmlWriter, ref List<XmlDocumentInput> masterXmlDocInput, XmlAction xmlAction, params string[] keys)
        {
            // LoadData queries through this setting, so it is stored first.
            myDBSetting = dbSetting;

            DataSet ds = LoadData(keys);

            // If no "master" table came back, nothing is written.
            if (!ds.Tables.Contains("master"))
                return;

            foreach (DataRow drMaster in ds.Tables["master"].Rows)
            {
                // Master Attribute
                List<XmlCustomDataTypeColumnConverter> masterColumnConv = new List<XmlCustomDataTypeColumnConverter>();
                // One DisplayTerm element is written for each row; no converters change the
                // values.
                XmlDocumentWriter.WriteStartElement(xmlWriter, DOCUMENTTYPE, FIRSTATTRIBUTE, xmlAction, drMaster, myMasterExcludeColumn, myMasterBooleanColumn, masterColumnConv);

                XmlDocumentWriter.WriteEndElement(xmlWriter);
            }
        }

        public void ParseXML(DBSetting dbSetting, XmlReader reader, XmlCreator xmlCreator)
        {
            myDBSetting = dbSetting;

            // Creates the parse table only when none exists yet.
            if (myParseDs.Tables.Count == 0)
                CreateTables();

            DataSet ds = new DataSet();
            // ReadXml turns DisplayTerm elements into a table named DisplayTerm, which the loop
            // below looks for.
            ds.ReadXml(reader);

            foreach (DataTable dtTable in ds.Tables)
            {
                string sTableName = dtTable.TableName;

                if (sTableName == DOCUMENTTYPE)
                {
                    // Replaces the provided-column list, by reference.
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

            // Reads from Terms, not from a table named after the document type.
            String getSQL = @"SELECT * FROM Terms";

            // DisplayTerm is the column used to match incoming rows to stored rows.
            masterCompareColumn.Add("DisplayTerm");

            String masterReturnString = XmlDocumentSaveData.SaveData(dbSetting, getSQL, DOCUMENTTYPE, ds.Tables["master"], masterCompareColumn, masterDataLengCheck, myMasterBooleanColumn, myMasterXMLProvidedColumns, new List<XmlCustomDataTypeColumnConverter>(), saveProgress, importCriteria);
            // The error log is called only when the saver returns text.
            if (masterReturnString != "") WriteErrorLog(masterReturnString);
        }

        private void CreateTables()
        {
            // Creating Master Table
            myParseDs.Tables.Add(myDBSetting.GetDataTable(@"SELECT top 0 * FROM Terms", false));
            myParseDs.Tables[0].TableName = "master";
            // Removes DisplayTerm from the parse table.
            XmlDocumentParser.RemoveExcludeColumn(myMasterExcludeColumn, myParseDs.Tables["master"], FIRSTATTRIBUTE);
        }

        private DataSet LoadData(params string[] keys)
        {
            DataSet dataSource = new DataSet();
            // Joins the keys into the single string sent as the ? parameter.
            String keysStr = StringHelper.ToList2String(keys);

            String masterSQL = @"SELECT * FROM Terms WHERE DisplayTerm IN (SELECT * FROM List2(?))";
            DataTable masterDataTable = myDBSetting.GetDataTable(masterSQL, false, keysStr);
            if (masterDataTable != null)
                dataSource.Tables.Add(masterDataTable);
            dataSource.Tables[0].TableName = "master";

            return dataSource;
        }
    }
}
