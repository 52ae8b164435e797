/*
 * Exports and imports staff attendance records from a single PosStaffAttendance table keyed by
 * DocKey, with no child table. WriteXML writes every loaded row as an Add element and registers
 * the users and terminals each row refers to as master documents. ParseXML collects incoming rows
 * into a cached table named "master", and SaveData hands that table to the shared
 * XmlDocumentSaveData.SaveData routine. Unlike the other converters in this folder, it keeps no
 * DBSetting field, passes the argument straight to its private helpers, and does not derive from
 * TelmeMexXmlDocumentConverter.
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
    public class XmlDocConverter_PosStaffAttendance : IXmlDocumentConverter
    {
        #region Static Variable
        public const string DOCUMENTTYPE = "PosStaffAttendance"; 
        /// <summary>
        /// Key column. It is removed from the parse table and excluded from ordinary column output.
        /// </summary>
        public const string FIRSTATTRIBUTE = "DocKey";

        #endregion

        #region Private Variable
        private List<string> myMasterExcludeColumn = new List<string>();
        private List<string> myMasterBooleanColumn = new List<string>();
        private List<string> myMasterXMLProvidedColumns = new List<string>();

        /// <summary>
        /// Holds one table named "master", even though the XML element is named PosStaffAttendance.
        /// </summary>
        DataSet myParseDs = null;
        #endregion

        public string DocumentType { get { return DOCUMENTTYPE; } }

        #region Constructor
        public XmlDocConverter_PosStaffAttendance()
            : base()
        {
            myMasterExcludeColumn.AddRange(new string[] { FIRSTATTRIBUTE });
            // Sync is the only column handed to the writer and saver as a boolean.
            myMasterBooleanColumn.AddRange(new string[] { "Sync" });
            myParseDs = new DataSet();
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

        #region IXmlDocumentConverter Members

        /// <summary>
        /// Builds distinct ID lists while writing. TerminalID goes into the terminal list, and
        /// UserID plus the two last-modified user columns go into the user list, so a user who
        /// appears in several columns is registered once.
        /// </summary>
        public void WriteXML(DBSetting dbSetting, XmlWriter xmlWriter, ref List<XmlDocumentInput> masterXmlDocInput, XmlAction xmlAction, params string[] keys)
        {
            DataSet loadedDS = LoadData(dbSetting, keys);
            if (!loadedDS.Tables.Contains("master")) { return; }

            List<string> terminalIDList = new List<string>();
            List<string> userIDList = new List<string>();
            foreach (DataRow drMaster in loadedDS.Tables["master"].Rows)
            {
                if (!terminalIDList.Contains(drMaster["TerminalID"].ToString()))
                {
                    terminalIDList.Add(drMaster["TerminalID"].ToString());
                }
                if (!userIDList.Contains(drMaster["UserID"].ToString()))
                {
                    userIDList.Add(drMaster["UserID"].ToString());
                }
                if (!userIDList.Contains(drMaster["LastModifiedUserIDOfSignInTime"].ToString()))
                {
                    userIDList.Add(drMaster["LastModifiedUserIDOfSignInTime"].ToString());
                }
                if (!userIDList.Contains(drMaster["LastModifiedUserIDOfSignOutTime"].ToString()))
                {
                    userIDList.Add(drMaster["LastModifiedUserIDOfSignOutTime"].ToString());
                }
                // Replaces the caller's action with Add for every row, so the xmlAction argument
                // has no effect on the output.
                xmlAction = XmlAction.Add;
                XmlDocumentWriter.WriteStartElement(xmlWriter, DOCUMENTTYPE, FIRSTATTRIBUTE, xmlAction, drMaster, myMasterExcludeColumn, myMasterBooleanColumn, new List<XmlCustomDataTypeColumnConverter>());
                XmlDocumentWriter.WriteEndElement(xmlWriter);
            }
            XmlDocumentWriter.AddToMasterXmlDocumentInput(userIDList, ref masterXmlDocInput, "PosUser");
            XmlDocumentWriter.AddToMasterXmlDocumentInput(terminalIDList, ref masterXmlDocInput, XmlDocConverter_PosTerminal.DOCUMENTTYPE);
        }

        /// <summary>
        /// Only elements named PosStaffAttendance are used, and they are copied into the "master"
        /// table. The column names found are recorded first.
        /// </summary>
        public void ParseXML(DBSetting dbSetting, XmlReader reader, XmlCreator xmlCreator)
        {
            if (myParseDs.Tables.Count == 0) { CreateParseTable(dbSetting); }
            DataSet loadedDS = new DataSet();
            loadedDS.ReadXml(reader);

            foreach (DataTable dtTable in loadedDS.Tables)
            {
                string tableName = dtTable.TableName;
                if (tableName == DOCUMENTTYPE)
                {
                    XMLConverter.ConvertDataColumnToList(ref myMasterXMLProvidedColumns, dtTable);
                    if (myParseDs.Tables.Contains("master")) { XmlDocumentParser.ParseXMLTable(myParseDs.Tables["master"], dtTable, new List<string>()); }
                }
            }
        }
        #endregion

        #region SaveData
        /// <summary>
        /// Returns without saving when no master table was parsed. A non-empty string from the
        /// shared routine is passed to WriteErrorLog, while an empty string means the save
        /// succeeded.
        /// </summary>
        public void SaveData(DBSetting dbSetting, DataSet ds, ProgressSaveTableUpdateDelegate SaveProgress, WriteErrorLogDelegate WriteErrorLog, ImportCriteria importCriteria)
        {
            if (!ds.Tables.Contains("master")) { return; }
            List<string> bytesColumnList = new List<string>();
            bytesColumnList.Add("Guid");
            List<string> ignoreImportActionTable = new List<string>();
            ignoreImportActionTable.Add(FIRSTATTRIBUTE);
            string errorMessage = XmlDocumentSaveData.SaveData(dbSetting, "SELECT * FROM PosStaffAttendance", DOCUMENTTYPE, ds.Tables["master"], bytesColumnList, ignoreImportActionTable, myMasterBooleanColumn, myMasterXMLProvidedColumns, new List<XmlCustomDataTypeColumnConverter>(), SaveProgress, importCriteria);
            if (errorMessage != "") { WriteErrorLog(errorMessage); }
        }
        #endregion

        #region ------------------private function---------------------
        /// <summary>
        /// Uses IListToCommaString with List rather than the ToList2String and List2 pair used by
        /// the other converters. The result is renamed and added without a null check.
        /// </summary>
        private DataSet LoadData(DBSetting dbSetting, string[] keys)
        {
            DataSet ds = new DataSet();
            string keyStringList = StringHelper.IListToCommaString(keys);
            DataTable reportTable = dbSetting.GetDataTable("SELECT * FROM PosStaffAttendance WHERE DocKey IN (SELECT * FROM List(?))", true, keyStringList);
            reportTable.TableName = "master";
            ds.Tables.Add(reportTable);
            return ds;
        }

        /// <summary>
        /// Builds an empty table with the database schema, then removes the excluded columns from
        /// it with the DocKey column passed alongside.
        /// </summary>
        private void CreateParseTable(DBSetting dbSetting)
        {
            myParseDs.Tables.Add(dbSetting.GetDataTable("SELECT Top 0 * FROM PosStaffAttendance",false));
            myParseDs.Tables[0].TableName = "master";
            XmlDocumentParser.RemoveExcludeColumn(myMasterExcludeColumn, myParseDs.Tables["master"], FIRSTATTRIBUTE);
        }
        #endregion
    }
}
