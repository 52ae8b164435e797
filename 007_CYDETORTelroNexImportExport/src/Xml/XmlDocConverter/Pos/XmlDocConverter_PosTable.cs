/*
 * Exports and imports rows of the PosTable database table, keyed by TableID, with no child table.
 * LoadRelatedMasterDocument registers each distinct Outlet value as a Location master document so
 * it can be exported with the tables. WriteXML writes one element per loaded row, ParseXML
 * collects incoming PosTable elements into a cached "master" table, and SaveData passes that table
 * to XmlDocumentSaveData.SaveData. Each public entry point that loads data first stores its
 * DBSetting in myDBSetting, which LoadData and CreateParseTables read.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Xml;
using CYDETOR.Data;
using CYDETOR.Localization;
using CYDETOR.TelroNex.ImportExport.ImportData;
using CYDETOR.Misc;

namespace CYDETOR.TelroNex.ImportExport.Xml.XmlDocConverter.Pos
{
    public class XmlDocConverter_PosTable : TelmeMexXmlDocumentConverter, IXmlDocumentConverter
    {
        #region ------------------static variable------------------
        /// <summary>
        /// Used both as the XML element name and, inside the SQL built by LoadData and
        /// CreateParseTables, as the database table name.
        /// </summary>
        public const string DOCUMENTTYPE = "PosTable";
        public const string FIRSTATTRIBUTE = "TableID";
        #endregion
        #region ------------------private variable---------------------
        private DataSet myParseDs = null;
        private List<string> myMasterExcludeColumn = new List<string>();
        private List<string> myMasterBooleanColumn = new List<string>();
        private List<string> myMasterXMLProvidedColumns = new List<string>();
        private DBSetting myDBSetting = null;
        private int myLayerOfMaster;
        #endregion
        public string DocumentType { get { return DOCUMENTTYPE; } }
        #region ------------------Constructor--------------------------
        public XmlDocConverter_PosTable()
            : base()
        {
            myMasterExcludeColumn.AddRange(new string[] { FIRSTATTRIBUTE });
            // No column is treated as boolean, so every value is written and saved as it stands.
            myMasterBooleanColumn.AddRange(new string[] { });
            myParseDs = new DataSet();
            // Returned by LayerOfMaster. It is set to 1 here, the same as PosTerminal, while
            // PosSession uses 2.
            myLayerOfMaster = 1;
        }
        #endregion
        #region ------------------public function---------------------
        public DataSet DS
        {
            get { return myParseDs; }
        }

        public List<string> MasterXMLProvidedColumnList
        {
            get { return myMasterXMLProvidedColumns; }
        }
        #endregion
        #region TelmeMexXmlDocumentConverter Members

        public int LayerOfMaster
        {
            get { return myLayerOfMaster; }
        }
        
        /// <summary>
        /// Loads the requested tables and registers their distinct Outlet values under Location. It
        /// returns before registering anything if no master table was loaded.
        /// </summary>
        public void LoadRelatedMasterDocument(DBSetting dbSetting, ref List<XmlDocumentInput> masterXmlDocInput, params string[] keys)
        {
            myDBSetting = dbSetting;
            DataSet loadedDS = LoadData(keys);
            if (!loadedDS.Tables.Contains("master")) { return; }
            DataTable lMasterTable = loadedDS.Tables["master"];
            List<string> lOutletList = new List<string>();
            foreach (DataRow drMaster in lMasterTable.Rows)
            {
                if (!lOutletList.Contains(drMaster["Outlet"].ToString()))
                {
                    lOutletList.Add(drMaster["Outlet"].ToString());
                }
            }
            XmlDocumentWriter.AddToMasterXmlDocumentInput(lOutletList, ref masterXmlDocInput, "Location");
        }
        #endregion

        #region IXmlDocumentConverter Members
        /// <summary>
        /// Writes one element per row using the caller's xmlAction, with TableID passed as the key
        /// and excluded from the ordinary columns.
        /// </summary>
        public void WriteXML(DBSetting dbSetting, XmlWriter xmlWriter, ref List<XmlDocumentInput> masterXmlDocInput, XmlAction xmlAction, params string[] keys)
        {
            myDBSetting = dbSetting;
            DataSet loadedDS = LoadData(keys);
            if (!loadedDS.Tables.Contains("master")) { return; }
            
            foreach (DataRow sourceRow in loadedDS.Tables["master"].Rows)
            {
                XmlDocumentWriter.WriteStartElement(xmlWriter, DOCUMENTTYPE, FIRSTATTRIBUTE, xmlAction, sourceRow, myMasterExcludeColumn, myMasterBooleanColumn, new List<XmlCustomDataTypeColumnConverter>());
                XmlDocumentWriter.WriteEndElement(xmlWriter);
            }
        }
        /// <summary>
        /// Only elements named PosTable are parsed. Their column names are recorded in
        /// myMasterXMLProvidedColumns before the rows are appended to the cached "master" table.
        /// </summary>
        public void ParseXML(DBSetting dbSetting, XmlReader reader, XmlCreator xmlCreator)
        {
            myDBSetting = dbSetting;
            // The schema table is built only on the first call, so later calls append to it.
            if (myParseDs.Tables.Count == 0) { CreateParseTables(); }
            DataSet loadedDS = new DataSet();
            loadedDS.ReadXml(reader);

            foreach (DataTable drDataTable in loadedDS.Tables)
            {
                string drTable = drDataTable.TableName;
                if (drTable == DOCUMENTTYPE)
                {
                    XMLConverter.ConvertDataColumnToList(ref myMasterXMLProvidedColumns, drDataTable);
                    if (myParseDs.Tables.Contains("master")) { XmlDocumentParser.ParseXMLTable(myParseDs.Tables["master"], drDataTable, new List<string>()); }
                }
            }
        }
        #endregion
        #region ------------------saving document------------------------
        /// <summary>
        /// Hands the parsed "master" table to the shared save routine against SELECT * FROM
        /// PosTable, with TableID in the bytes column list and an empty ignore-import-action list.
        /// A non-empty returned string is written to the error log.
        /// </summary>
        public void SaveData(DBSetting dbSetting, DataSet ds, ProgressSaveTableUpdateDelegate saveProgress, WriteErrorLogDelegate WriteErrorLog, ImportCriteria importCriteria)
        {
            List<string> bytesColumnList = new List<string>();
            List<string> ignoreImportActionTable = new List<string>();
            string tableName = "PosTable";
            bytesColumnList.Add(FIRSTATTRIBUTE);

            string errorMessage = XmlDocumentSaveData.SaveData(dbSetting, "SELECT * FROM " + tableName, DOCUMENTTYPE, ds.Tables["master"], bytesColumnList, ignoreImportActionTable, myMasterBooleanColumn, myMasterXMLProvidedColumns, new List<XmlCustomDataTypeColumnConverter>(), saveProgress, importCriteria);
            if (errorMessage != "") { WriteErrorLog(errorMessage); }
        }
        #endregion
        #region ------------------private function---------------------
        private void CreateParseTables()
        {
            // Schema-only query, after which TableID is removed through RemoveExcludeColumn.
            myParseDs.Tables.Add(myDBSetting.GetDataTable("SELECT top 0 * FROM " + DOCUMENTTYPE,false));
            myParseDs.Tables[0].TableName = "master";
            XmlDocumentParser.RemoveExcludeColumn(myMasterExcludeColumn, myParseDs.Tables["master"], FIRSTATTRIBUTE);
        }

        /// <summary>
        /// Joins the keys with ToList2String and selects rows by TableID through List2. The first
        /// table is renamed to "master" so that callers can look it up by that name.
        /// </summary>
        private DataSet LoadData(params string[] keys)
        {
            DataSet lds = new DataSet();
            string lKeyStringList = StringHelper.ToList2String(keys);
            string lMasterSelectSQL = "SELECT * FROM "+DOCUMENTTYPE+" WHERE TableID IN (SELECT * FROM List2(?))";
            DataTable lTable = myDBSetting.GetDataTable(lMasterSelectSQL,false, lKeyStringList);
            if (lTable != null) { lds.Tables.Add(lTable); }
            
            lds.Tables[0].TableName = "master";
            return lds;
        }
        #endregion
    }
}
