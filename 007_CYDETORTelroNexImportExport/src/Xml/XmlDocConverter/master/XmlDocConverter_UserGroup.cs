/*
 * Moves rows of the UserGroup database table to and from XML, in the same way as the other master
 * converters. WriteXML loads the rows whose UserGroupID is among the given keys and writes one
 * element per row. ParseXML merges UserGroup elements into the "master" table of myParseDs,
 * building that table from the database schema on its first call. SaveData writes a master table
 * back to UserGroup. LoadRelatedMasterDocument adds nothing, and the boolean column list stays
 * empty. The constructor never assigns myLayerOfMaster, so LayerOfMaster returns 0.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Xml;

using CYDETOR.TelroNex;
using CYDETOR.TelroNex.ImportExport;
using CYDETOR.TelroNex.ImportExport.ImportData;
using CYDETOR.TelroNex.ImportExport.Xml;
using CYDETOR.Data;
using CYDETOR.Misc;


namespace CYDETOR.TelroNex.ImportExport.Xml.XmlDocConverter.master
{
    public class XmlDocConverter_UserGroup : TelmeMexXmlDocumentConverter
    {
        public const string DOCUMENTTYPE = "UserGroup";
        /// <summary>
        /// Key column: filters LoadData's query and is handed to WriteStartElement as the element's
        /// first attribute.
        /// </summary>
        public const string FIRSTATTRIBUTE = "UserGroupID";

        public string DocumentType
        {
            get { return DOCUMENTTYPE; }
        }

        public DataSet DS
        {
            get { return myParseDs; }
        }

        /// <summary>
        /// Filled by ParseXML with the columns present in the parsed XML, and passed on by
        /// SaveData.
        /// </summary>
        public List<string> MasterXMLProvidedColumnList
        {
            get { return myMasterXMLProvidedColumns; }
        }

        public int LayerOfMaster
        {
            get { return myLayerOfMaster; }
        }

        /// <summary>
        /// Rows from every ParseXML call accumulate here in one "master" table, which DS exposes.
        /// </summary>
        private DataSet myParseDs;
        private DBSetting myDBSetting;

        private List<string> myMasterExcludeColumn = new List<string>();
        private List<string> myMasterBooleanColumn = new List<string>();
        private List<string> myMasterXMLProvidedColumns = new List<string>();

        private int myLayerOfMaster;
        public XmlDocConverter_UserGroup()
        {
            // Listing the key column here means the parse table drops it and the writer receives
            // it as excluded.
            myMasterExcludeColumn.AddRange(new string[] {FIRSTATTRIBUTE});
            myMasterBooleanColumn.AddRange(new string[] {});

            myParseDs = new DataSet();
        }

        /// <summary>
        /// No other master documents are queued for user groups.
        /// </summary>
        public void LoadRelatedMasterDocument(CYDETOR.Data.DBSetting dbSetting, ref List<XmlDocumentInput> masterXmlDocInput, params string[] keys)
        {

        }

        public void WriteXML(CYDETOR.Data.DBSetting dbSetting, XmlWriter xmlWriter, ref List<XmlDocumentInput> masterXmlDocInput, XmlAction xmlAction, params string[] keys)
        {
            this.myDBSetting = dbSetting;
            DataSet ds = this.LoadData(keys);

            if (!ds.Tables.Contains("master")) return;

            foreach (DataRow row in ds.Tables["master"].Rows)
            {
                XmlDocumentWriter.WriteStartElement(xmlWriter, DOCUMENTTYPE, FIRSTATTRIBUTE, xmlAction, row, 
                    myMasterExcludeColumn, myMasterBooleanColumn, new List<XmlCustomDataTypeColumnConverter>());

                XmlDocumentWriter.WriteEndElement(xmlWriter);
            }
        }

        public void ParseXML(CYDETOR.Data.DBSetting dbSetting, XmlReader reader, XmlCreator xmlCreator)
        {
            this.myDBSetting = dbSetting;

            // Built once, on the first call. CreateParseTables needs myDBSetting, so the
            // assignment above must come first.
            if (myParseDs.Tables.Count == 0)
                this.CreateParseTables();

            DataSet ds = new DataSet();
            ds.ReadXml(reader);

            // Only the table named after DOCUMENTTYPE is handled. Other tables inferred from the
            // XML are skipped.
            foreach (DataTable table in ds.Tables)
            {
                string tableName = table.TableName;
                switch (tableName)
                {
                    case DOCUMENTTYPE:
                        // Records the columns this XML supplied before its rows are copied into
                        // the master table.
                        XMLConverter.ConvertDataColumnToList(ref this.myMasterXMLProvidedColumns, table);
                        if (myParseDs.Tables.Contains("master"))
                            XmlDocumentParser.ParseXMLTable(myParseDs.Tables["master"], table, new List<string>());
                        
                        break;
                }
            }
        }

        public void SaveData(CYDETOR.Data.DBSetting dbSetting, DataSet ds, ProgressSaveTableUpdateDelegate saveProgress, WriteErrorLogDelegate WriteErrorLog, ImportCriteria importCriteria)
        {
            List<string> masterExcludeColumn = new List<string>();
            List<string> masterBooleanColumn = new List<string>();

            string sqlCmd = "SELECT * FROM UserGroup";
            // The key column is excluded from the save.
            masterExcludeColumn.Add(FIRSTATTRIBUTE);

            string result = XmlDocumentSaveData.SaveData(dbSetting, sqlCmd, DOCUMENTTYPE, ds.Tables["master"],
                   masterExcludeColumn, masterBooleanColumn, myMasterBooleanColumn, myMasterXMLProvidedColumns,
                   new List<XmlCustomDataTypeColumnConverter>(), saveProgress, importCriteria);

            // An empty result means no error. Any other text goes to the error log.
            if (result != "")
                WriteErrorLog.Invoke(result);
        }

        #region private
        private void CreateParseTables()
        {
            // "top 0" gives an empty table with the UserGroup columns.
            myParseDs.Tables.Add(myDBSetting.GetDataTable("SELECT top 0 * FROM UserGroup", false));
            myParseDs.Tables[0].TableName = "master";

            XmlDocumentParser.RemoveExcludeColumn(myMasterExcludeColumn, myParseDs.Tables["master"], FIRSTATTRIBUTE);
        }

        private DataSet LoadData(params string[] keys)
        {
            DataSet DS = new DataSet();
            // Joins the keys into one string, which List2 in the SQL query splits into the IN set.
            string keyString = StringHelper.ToList2String(keys);
            const string sql = @"SELECT * FROM UserGroup WHERE UserGroupID IN (SELECT * FROM List2(?))";
            DataTable tbl = myDBSetting.GetDataTable(sql, false, keyString);
            if (tbl != null)
                DS.Tables.Add(tbl);

            // Named "master" to match the name the parse table and WriteXML use.
            DS.Tables[0].TableName = "master";

            return DS;
        }







        #endregion

    }
}
