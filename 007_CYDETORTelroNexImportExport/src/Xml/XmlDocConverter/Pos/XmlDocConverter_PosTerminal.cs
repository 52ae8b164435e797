/*
 * Exports and imports PosTerminal rows keyed by TerminalID, with no child table.
 * XmlDocConverter_PosSession and XmlDocConverter_PosStaffAttendance register terminal IDs under
 * this class's DOCUMENTTYPE so that terminals can be exported alongside them.
 * LoadRelatedMasterDocument in turn registers the outlet, department and project values each
 * terminal refers to. WriteXML writes one element per loaded row, ParseXML collects incoming
 * PosTerminal elements into a cached "master" table, and SaveData passes that table to
 * XmlDocumentSaveData.SaveData.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Xml;
using CYDETOR.Data;
using CYDETOR.Misc;
using CYDETOR.TelroNex.ImportExport.ImportData;

namespace CYDETOR.TelroNex.ImportExport.Xml.XmlDocConverter.Pos
{
    public class XmlDocConverter_PosTerminal : TelmeMexXmlDocumentConverter, IXmlDocumentConverter
    {
        #region Static Variable
        /// <summary>
        /// Used both as the XML element name and as the database table name in the SQL built below.
        /// </summary>
        public const string DOCUMENTTYPE = "PosTerminal";
        public const string FIRSTATTRIBUTE = "TerminalID";

        #endregion

        #region Private Variable
        private List<string> myMasterExcludeColumn = new List<string>();
        private List<string> myMasterBooleanColumn = new List<string>();
        private List<string> myMasterXMLProvidedColumns = new List<string>();

        /// <summary>
        /// Holds one table named "master", which is created on the first ParseXML call.
        /// </summary>
        DataSet myParseDs = null;
        /// <summary>
        /// Set by each public entry point that loads data, and read by LoadData and
        /// CreateParseTables.
        /// </summary>
        DBSetting myDBSetting = null;
        int myLayerOfMaster;
        #endregion

        public string DocumentType { get { return DOCUMENTTYPE; } }

        #region Constructor
        public XmlDocConverter_PosTerminal()
            : base()
        {
            myMasterExcludeColumn.AddRange(new string[] { FIRSTATTRIBUTE });
            // Online and IsActive are handed to the writer and saver as boolean columns.
            myMasterBooleanColumn.AddRange(new string[] { "Online", "IsActive" });
            myParseDs = new DataSet();
            // Returned by LayerOfMaster. It is set to 1 here, as in PosTable, while PosSession
            // uses 2.
            myLayerOfMaster = 1;
        }
        #endregion

        #region Public Function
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
        /// Collects the distinct Outlet, DeptNo and ProjNo values of the loaded terminals, using
        /// Contains so each value is listed once. A DBNull value becomes an empty string through
        /// ToString.
        /// </summary>
        public void LoadRelatedMasterDocument(DBSetting dbSetting, ref List<XmlDocumentInput> masterXmlDocInput, params string[] keys)
        {
            myDBSetting = dbSetting;
            DataSet loadedDS = LoadData(keys);
            if (!loadedDS.Tables.Contains("master")) { return; }
            DataTable lMasterTable = loadedDS.Tables["master"];
            List<string> lPosTerminalProfileList = new List<string>();
            List<string> lLocationList = new List<string>();
            List<string> lDeptList = new List<string>();
            List<string> lProjectList = new List<string>();
            foreach (DataRow drMaster in lMasterTable.Rows)
            {
                if (!lLocationList.Contains(drMaster["Outlet"].ToString()))
                {
                    lLocationList.Add(drMaster["Outlet"].ToString());
                }
                if (!lDeptList.Contains(drMaster["DeptNo"].ToString()))
                {
                    lDeptList.Add(drMaster["DeptNo"].ToString());
                }
                if (!lProjectList.Contains(drMaster["ProjNo"].ToString()))
                {
                    lProjectList.Add(drMaster["ProjNo"].ToString());
                }
            }
            // Registers four lists, in the order PosTerminalProfile, Location, Dept, Project.
            // Outlet values are registered as Location documents.
            XmlDocumentWriter.AddToMasterXmlDocumentInput(lPosTerminalProfileList, ref masterXmlDocInput, "PosTerminalProfile");
            XmlDocumentWriter.AddToMasterXmlDocumentInput(lLocationList, ref masterXmlDocInput, "Location");
            XmlDocumentWriter.AddToMasterXmlDocumentInput(lDeptList, ref masterXmlDocInput, "Dept");
            XmlDocumentWriter.AddToMasterXmlDocumentInput(lProjectList, ref masterXmlDocInput, "Project");

        }
        #endregion

        #region IXmlDocumentConverter Members
        /// <summary>
        /// Writes one element per loaded terminal with the caller's xmlAction. TerminalID is passed
        /// as the key attribute and is excluded from the ordinary columns.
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
        /// Only elements named PosTerminal are parsed. Their column names are recorded in
        /// myMasterXMLProvidedColumns before the rows are appended to the cached "master" table.
        /// </summary>
        public void ParseXML(DBSetting dbSetting, XmlReader reader, XmlCreator xmlCreator)
        {
            myDBSetting = dbSetting;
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
        /// Passes the parsed "master" table to the shared save routine against SELECT * FROM
        /// PosTerminal, with TerminalID in the bytes column list. Any non-empty returned message is
        /// written to the error log.
        /// </summary>
        public void SaveData(DBSetting dbSetting, DataSet ds, ProgressSaveTableUpdateDelegate saveProgress, WriteErrorLogDelegate WriteErrorLog, ImportCriteria importCriteria)
        {
            List<string> bytesColumnList = new List<string>();
            List<string> ignoreImportActionTable = new List<string>();
            string tableName = "PosTerminal";
            bytesColumnList.Add(FIRSTATTRIBUTE);

            string errorMessage = XmlDocumentSaveData.SaveData(dbSetting, "SELECT * FROM " + tableName, DOCUMENTTYPE, ds.Tables["master"], bytesColumnList, ignoreImportActionTable, myMasterBooleanColumn, myMasterXMLProvidedColumns, new List<XmlCustomDataTypeColumnConverter>(), saveProgress, importCriteria);
            if (errorMessage != "") { WriteErrorLog(errorMessage); }
        }
        #endregion

        #region ------------------private function---------------------
        /// <summary>
        /// TOP 0 fetches only the column layout, then TerminalID is removed through
        /// RemoveExcludeColumn.
        /// </summary>
        private void CreateParseTables()
        {
            myParseDs.Tables.Add(myDBSetting.GetDataTable("SELECT top 0 * FROM " + DOCUMENTTYPE,false));
            myParseDs.Tables[0].TableName = "master";
            XmlDocumentParser.RemoveExcludeColumn(myMasterExcludeColumn, myParseDs.Tables["master"], FIRSTATTRIBUTE);
        }

        /// <summary>
        /// Joins the keys with ToList2String, sends them as one List2 parameter, and renames the
        /// first table to "master" so callers can look it up by that name.
        /// </summary>
        private DataSet LoadData(params string[] keys)
        {
            DataSet lds = new DataSet();
            string lKeyStringList = StringHelper.ToList2String(keys);
            string lMasterSelectSQL = "SELECT * FROM " + DOCUMENTTYPE + " WHERE TerminalID IN (SELECT * FROM List2(?))";
            DataTable lTable = myDBSetting.GetDataTable(lMasterSelectSQL,false, lKeyStringList);
            if (lTable != null) { lds.Tables.Add(lTable); }

            lds.Tables[0].TableName = "master";
            return lds;
        }
        #endregion

    }
}
