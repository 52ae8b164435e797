/*
 * Moves access-right rows between the AccessRight table and XML elements named AccessRight.
 * WriteXML loads the rows for the given user IDs through LoadData and writes one element per row.
 * ParseXML collects incoming elements into the "master" table of myParseDs, which is created once
 * from an empty select with an added IsUser column. SaveData splits the parsed rows with
 * FilterMasterTable into user rows (IsUser not null) and group rows (IsUser null), and runs each
 * set through its own clearing and save pass. The IsUser marker comes from LoadData's left join
 * with Users, so exported rows for users carry it and rows for groups do not.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Xml;
using System.Data;
using CYDETOR.Data;
using CYDETOR.Misc;
using CYDETOR.Localization;
using CYDETOR.TelroNex.ImportExport.Xml;
using CYDETOR.TelroNex.ImportExport.ImportData;

namespace CYDETOR.TelroNex.ImportExport.Xml.XmlDocConverter.master
{
    public class XmlDocConverter_AccessRight : TelmeMexXmlDocumentConverter
    {
        public const string DOCUMENTTYPE = "AccessRight";
        /// <summary>
        /// CmdID is passed as the first-attribute name to the writer and to RemoveExcludeColumn,
        /// and is also the only entry in the exclude list.
        /// </summary>
        public const string FIRSTATTRIBUTE = "CmdID";

        /// <summary>
        /// Holds the parsed rows across ParseXML calls; its master table is built on the first call
        /// and then appended to by each later element.
        /// </summary>
        private DataSet myParseDs;
        /// <summary>
        /// Set by each public method before LoadData or CreateParseTables run, since those private
        /// methods read it instead of taking a parameter.
        /// </summary>
        private DBSetting myDBSetting;
        private int myLayerOfMaster;

        /// <summary>
        /// The path of Document Type at Module: Rpt Template, Root Path: Maintenance
        /// </summary>
        public string DocumentType
        {
            get { return DOCUMENTTYPE; }
        }

        /// <summary>
        /// The DataSet conatining the data get from XmlReader.
        /// </summary>
        public DataSet DS
        {
            get { return myParseDs; }
        }

        public int LayerOfMaster
        {
            get { return myLayerOfMaster; }
        }

        private List<string> myMasterExcludeColumn = new List<string>();
        private List<string> myMasterBooleanColumn = new List<string>();
        /// <summary>
        /// Filled by ParseXML from the columns of each parsed element table and handed to
        /// XmlDocumentSaveData.SaveData on both save passes.
        /// </summary>
        private List<string> myMasterXMLProvidedColumns = new List<string>();
        /// <summary>
        /// The columns contained in a xml document. With this property, you can know whether the columns are
        /// provided in the document from external (not through exporting).
        /// </summary>
        public List<string> MasterXMLProvidedColumnList
        {
            get { return myMasterXMLProvidedColumns; }
        }

        public XmlDocConverter_AccessRight()
        {
            myMasterExcludeColumn.AddRange(new string[] { "CmdID" });
            // No boolean columns, so an empty list reaches the writer and the save call.
            myMasterBooleanColumn.AddRange(new string[] { });
            myParseDs = new DataSet();
            // Fixed at 2 and exposed only through LayerOfMaster.
            myLayerOfMaster = 2;
        }

        /// <summary>
        /// Does nothing, so exporting access rights adds no related master documents to
        /// masterXmlDocInput.
        /// </summary>
        public void LoadRelatedMasterDocument(DBSetting dbSetting, ref List<XmlDocumentInput> masterXmlDocInput, params string[] keys)
        {

        }

        /// <summary>
        /// Write the DataSet returned from LoadData method into a xml file.
        /// </summary>
        /// <remarks>
        /// The xmlAction is to let user specified whether to add/update the xml document or to delete it</remarks>
        public void WriteXML(DBSetting dbSetting, XmlWriter xmlWriter, ref List<XmlDocumentInput> masterXmlDocInput, XmlAction xmlAction, params string[] keys)
        {
            // Must be assigned before LoadData, which queries through this field.
            myDBSetting = dbSetting;
            DataSet dsMaster = LoadData(keys);
            if (!dsMaster.Tables.Contains("master")) return;

            //master
            foreach (DataRow dataRow in dsMaster.Tables["master"].Rows)
            {
                // One element is opened and closed per row; IsUser is not in the exclude list, so
                // it reaches the writer with the table's own columns.
                XmlDocumentWriter.WriteStartElement(xmlWriter, DOCUMENTTYPE, FIRSTATTRIBUTE, xmlAction, dataRow, myMasterExcludeColumn, myMasterBooleanColumn,new List<XmlCustomDataTypeColumnConverter>());
                XmlDocumentWriter.WriteEndElement(xmlWriter);
            }
        }

        /// <summary>
        /// Write the current XML Element return by xmlReader into the 'DataSet' property (including the DataTable object)
        /// </summary>
        /// <param name="dbSetting">The database connection setting to create the 'DataSet' property</param>
        /// <param name="reader">The XML Element that need to be parsed</param>
        public void ParseXML(DBSetting dbSetting, XmlReader reader, XmlCreator xmlCreator)
        {
            // Assigned first because CreateParseTables, called next on the first parse, queries
            // through it.
            myDBSetting = dbSetting;

            //Create parse tables
            if (myParseDs.Tables.Count == 0)
                CreateParseTables();

            DataSet ds = new DataSet();
            // ReadXml infers one DataTable per element name, so an element named AccessRight
            // yields a table of that name; tables with any other name fall through the switch and
            // are ignored.
            ds.ReadXml(reader);
            foreach (DataTable dt in ds.Tables)
            {
                string xmlIdElementName = dt.TableName;
                switch (xmlIdElementName)
                {
                    case DOCUMENTTYPE:
                        // Records which columns this element actually carried before its rows are
                        // merged.
                        XMLConverter.ConvertDataColumnToList(ref myMasterXMLProvidedColumns, dt);
                        //Make sure this type of xml document exists in the xml file
                        if (myParseDs.Tables.Contains("master"))
                        {
                            // Appends the element's rows into the shared master table.
                            XmlDocumentParser.ParseXMLTable(myParseDs.Tables["master"], dt, new List<string>());
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// Save the data into database with the 'DS' property (passed by the ds parameter)
        /// </summary>
        public void SaveData(DBSetting dbSetting, DataSet ds, ProgressSaveTableUpdateDelegate saveProgress, WriteErrorLogDelegate WriteErrorLog, ImportCriteria importCriteria)
        {
            // Stays empty; rows are matched only through the unique fields below.
            List<string> keyFieldList = new List<string>();
            List<string> uniqueFieldList = new List<string>();

            //Master
            string selectSql = "SELECT * FROM AccessRight";
            uniqueFieldList.Add(XmlDocConverter_AccessRight.FIRSTATTRIBUTE);
            // Existing rows are matched on the CmdID and UserID pair.
            uniqueFieldList.Add("UserID");
            string result = "";
            //handling sendiri UserID atau UserGroupID xde dlm table Users atau UserGroup

            DataTable AccessRightUserIDDT = dbSetting.GetDataTable("SELECT DISTINCT(UserID) FROM AccessRight WHERE UserID IN(SELECT UserID FROM Users)",false);
            // IDs that already have access rights and are groups; the default case of the group
            // pass uses this list. The line above gives the same for users and serves the default
            // case of the user pass.
            DataTable AccessRightUserGroupIDDT = dbSetting.GetDataTable("SELECT DISTINCT(UserID) FROM AccessRight WHERE UserID IN(SELECT UserGroupID FROM UserGroup)",false);
            // Users and groups in the system, used to drop imported rows whose ID belongs to the
            // other kind.
            DataTable UsersUserIDDT = dbSetting.GetDataTable("SELECT UserID FROM Users" ,false);
            DataTable UserGroupUserGroupIDDT = dbSetting.GetDataTable("SELECT UserGroupID FROM UserGroup" ,false);
            //Here will filter for user
            DataTable filterMaster = FilterMasterTable("user", ds.Tables["master"]);
            // When set, imported rows for the protected ID are dropped just before saving.
            bool isAdmin = false; // flag for checking whether need to delete Admin in the future.
            // The user pass runs only when some parsed row has a non-null IsUser.
            if (filterMaster.Rows.Count > 0)
            {
                // xmlda userGroup dlm access right xsepakat dengan userGroup sistem
                foreach (DataRow UserGroupIDInSystemDataRow in UserGroupUserGroupIDDT.Rows)
                {
                    bool dataTemp = false;
                    // Drops imported user rows whose UserID is an existing group ID. For example,
                    // two user rows for SALES while UserGroup holds SALES: both rows are removed
                    // and one log entry names SALES.
                    foreach (DataRow accessRightDataRow in filterMaster.Select("UserID='" + StringHelper.ToSingleQuoteString(UserGroupIDInSystemDataRow[0].ToString()) + "'"))
                    {
                        saveProgress.Invoke(Localizer.GetString(ImportExportStringId.Code_ImportAccessRight, accessRightDataRow[0].ToString(), accessRightDataRow[1].ToString()), 1);
                        accessRightDataRow.Delete();
                        dataTemp = true;
                    }
                    if (dataTemp)
                    {
                        // Commits the deletions so the rows are gone before the next Select and
                        // the save.
                        filterMaster.AcceptChanges();
                        WriteErrorLog.Invoke(Localizer.GetString(ImportExportStringId.ErrorMessage_FailToUpdate_BelongToUserGroup, UserGroupIDInSystemDataRow[0].ToString()));
                    }
                }
                // just to delete table accessright xde UserGroup or just ignore Admin
                switch (importCriteria.UserAccessRightUpdateMode)
                {
                    // Deletes nothing here; it only drops ADMIN's imported rows when IncludeAdmin2
                    // is off.
                    case ImportData.ImportCriteria.AccessRightUpdateMode.DeleteAndReplaceAll:
                        if (!importCriteria.IncludeAdmin2)
                        {
                            isAdmin = true;
                        }
                        break;
                    // Collects the distinct UserIDs being imported and deletes all their current
                    // AccessRight rows in the database before saving. For example, rows for U1, U1
                    // and U2 give the list U1, U2.
                    case ImportData.ImportCriteria.AccessRightUpdateMode.DeleteAffected:
                        List<string> str = new List<string>();
                        foreach (DataRow dr in filterMaster.Rows)
                        {
                            if (!str.Exists(delegate(string st) { return st == dr["UserID"].ToString(); }))
                            {
                                str.Add(dr["UserID"].ToString());
                            }
                        }
                        // Unless IncludeAdmin3 is set, ADMIN is kept out of the delete and its
                        // imported rows are dropped, so ADMIN's stored rights stay as they are.
                        if (!importCriteria.IncludeAdmin3)
                        {
                            str.Remove("ADMIN");
                            isAdmin = true;
                        }
                        string strUserIDS = StringHelper.ToList2String(str.ToArray());
                        dbSetting.ExecuteNonQuery("DELETE FROM AccessRight WHERE UserID IN (SELECT * FROM List2(?))", strUserIDS);
                        break;
                    // Drops imported rows for any user that already has access rights, so only
                    // users with no stored rights are imported. For example, if U1 has rows in the
                    // database and the import holds U1 and U3, only U3 is saved.
                    default:
                        foreach (DataRow AccessRight_UserIDInSystem_DataRow in AccessRightUserIDDT.Rows)
                        {
                            bool isAccessRightDelete = false;
                            foreach (DataRow accessRight_DataRow in filterMaster.Select("UserID='" + StringHelper.ToSingleQuoteString(AccessRight_UserIDInSystem_DataRow[0].ToString()) + "'"))
                            {
                                saveProgress.Invoke(Localizer.GetString(ImportExportStringId.Code_ImportAccessRight, accessRight_DataRow[0].ToString(), accessRight_DataRow[1].ToString()), 1);
                                accessRight_DataRow.Delete();
                                isAccessRightDelete = true;
                            }
                            if (isAccessRightDelete)
                            {
                                filterMaster.AcceptChanges();
                            }
                        }
                        break;

                }
                // Runs after the switch so ADMIN rows are removed whichever mode set the flag.
                if (isAdmin)
                {
                    foreach (DataRow accessRightDataRow in filterMaster.Select("UserID='ADMIN'"))
                    {
                        saveProgress.Invoke(Localizer.GetString(ImportExportStringId.Code_ImportAccessRight, accessRightDataRow[0].ToString(), accessRightDataRow[1].ToString()), 1);
                        accessRightDataRow.Delete();
                    }
                    filterMaster.AcceptChanges();
                }
                // Saves what remains of the user rows; the group pass below appends its own
                // result.
                result = XmlDocumentSaveData.SaveData(dbSetting, selectSql, DOCUMENTTYPE, filterMaster,
                uniqueFieldList, keyFieldList, myMasterBooleanColumn, myMasterXMLProvidedColumns, new List<XmlCustomDataTypeColumnConverter>(),
                saveProgress, importCriteria);
            }

            //Here filter for Group user
            
            DataTable filterUserMaster = FilterMasterTable("userGroup", ds.Tables["master"]);
            // Reset so the user pass's choice does not carry into the group pass.
            isAdmin = false;
            // The group pass mirrors the user pass, using group IDs, ADMINS and the IncludeAdmins
            // options.
            if (filterUserMaster.Rows.Count > 0)
            {                
                // xmlda user dlm access right xsepakat dengan user sistem
                foreach (DataRow UserIDInSystemDataRow in UsersUserIDDT.Rows)
                {
                    bool dataTemp = false;
                    // Drops imported group rows whose UserID is an existing user ID, logging once
                    // per such user.
                    foreach (DataRow accessRightDataRow in filterUserMaster.Select("UserID='" + StringHelper.ToSingleQuoteString(UserIDInSystemDataRow[0].ToString()) + "'"))
                    {
                        saveProgress.Invoke(Localizer.GetString(ImportExportStringId.Code_ImportAccessRight, accessRightDataRow[0].ToString(), accessRightDataRow[1].ToString()), 1);
                        accessRightDataRow.Delete();
                        dataTemp = true;
                    }
                    if (dataTemp)
                    {
                        filterUserMaster.AcceptChanges();
                        WriteErrorLog.Invoke(Localizer.GetString(ImportExportStringId.ErrorMessage_FailToUpdate_BelongToUser, UserIDInSystemDataRow[0].ToString()));
                    }
                }
                 //just to delete table accessright xde user or just ignore Admin
                switch (importCriteria.UserGroupAccessRightUpdateMode)
                {
                    case ImportData.ImportCriteria.AccessRightUpdateMode.DeleteAndReplaceAll:
                        if (!importCriteria.IncludeAdmins2)
                        {
                            isAdmin = true;
                        }
                        break;
                    case ImportData.ImportCriteria.AccessRightUpdateMode.DeleteAffected:
                        List<string> str = new List<string>();
                        foreach (DataRow dr in filterUserMaster.Rows)
                        {
                            if (!str.Exists(delegate(string s) { return s == dr["UserID"].ToString(); }))
                            {
                                str.Add(dr["UserID"].ToString());
                            }
                        }
                        if (!importCriteria.IncludeAdmins3)
                        {
                            isAdmin = true;
                            str.Remove("ADMINS");
                        }
                        string strUserIDS = StringHelper.ToList2String(str.ToArray());
                        dbSetting.ExecuteNonQuery("DELETE FROM AccessRight WHERE UserID IN (SELECT * FROM List2(?))", strUserIDS);
                        break;
                    // Keeps only groups that have no access rights stored yet, using the list of
                    // stored group IDs.
                    default:
                        foreach (DataRow AccessRight_UserGroupIDInSystem_DataRow in AccessRightUserGroupIDDT.Rows)
                        {
                            bool isAccessRightDelete = false;
                            foreach (DataRow accessRight_DataRow in filterUserMaster.Select("UserID='" +
                                StringHelper.ToSingleQuoteString(AccessRight_UserGroupIDInSystem_DataRow[0].ToString()) + "'"))
                            {
                                // Progress is reported only when a callback is given.
                                if (saveProgress != null)
                                {
                                    saveProgress.Invoke(Localizer.GetString(ImportExportStringId.Code_ImportAccessRight,
                                    accessRight_DataRow[0].ToString(), accessRight_DataRow[1].ToString()), 1);
                                }
                                accessRight_DataRow.Delete();

                                isAccessRightDelete = true;
                            }
                            if (isAccessRightDelete)
                            {
                                filterUserMaster.AcceptChanges();
                            }
                        }
                        break;
                }
                if (isAdmin)
                {
                    foreach (DataRow accessRightDataRow in filterUserMaster.Select("UserID='ADMINS'"))
                    {
                        saveProgress.Invoke(Localizer.GetString(ImportExportStringId.Code_ImportAccessRight, accessRightDataRow[0].ToString(), accessRightDataRow[1].ToString()), 1);
                        accessRightDataRow.Delete();
                    }
                    filterUserMaster.AcceptChanges();                    
                }
                // This result is added to the one from the user pass, so both reach the log below.
                result += XmlDocumentSaveData.SaveData(dbSetting, selectSql, DOCUMENTTYPE, filterUserMaster,
                uniqueFieldList, keyFieldList, myMasterBooleanColumn, myMasterXMLProvidedColumns, new List<XmlCustomDataTypeColumnConverter>(),
                saveProgress,importCriteria);

            }
            // An empty string from both passes means nothing is logged.
            if (result != "")
            {
                WriteErrorLog.Invoke(result);
            }
        }

        //function to filter for parse data If parameter = user only user access right will be save,
        //if paramter is userGroup only userGroup access right will be save.
        private DataTable FilterMasterTable(string userType,DataTable dtblMaster)
        {
            // Clone copies only the schema; the matching rows are then copied in with ImportRow.
            DataTable dtTable = dtblMaster.Clone();
            DataRow[] dtRow = null;
            // Any value other than "user" selects group rows.
            if (userType !="user")	
            {
                // update xde userGroup
                dtRow = dtblMaster.Select("IsUser IS NULL");
            }
            else
            {
                // update xde user
                dtRow = dtblMaster.Select("IsUser IS NOT NULL");
            }            
            foreach (DataRow dRow in dtRow)
            {
                dtTable.ImportRow(dRow);
            }
            return dtTable;
        }

        private void CreateParseTables()
        {
            // Top 0 returns the AccessRight schema with no rows, and the extra IsUser column gives
            // the parsed marker a place to land.
            myParseDs.Tables.Add(myDBSetting.GetDataTable("SELECT top 0 *, '' AS IsUser FROM AccessRight", false));
            // Renamed because ParseXML and SaveData look the table up as "master".
            myParseDs.Tables[0].TableName = "master";
            XmlDocumentParser.RemoveExcludeColumn(myMasterExcludeColumn, myParseDs.Tables["master"], XmlDocConverter_AccessRight.FIRSTATTRIBUTE);
        }

        /// <summary>
        /// Get the data for writing into the DataSet property or writing into a xml reader
        /// </summary>
        /// <remarks>
        /// The keys parameter is for getting specific records</remarks>
        private DataSet LoadData(params string[] keys)
        {
            DataSet ds = new DataSet();

            //master
            string keyStr = StringHelper.ToList2String(keys);
            // The keys are UserIDs; the left join fills IsUser with the user's ID when it exists
            // in Users and leaves it null otherwise. For example, with keys ADMIN and MANAGERS,
            // where only ADMIN is in Users, ADMIN's rows get IsUser ADMIN and MANAGERS' rows get
            // null.
            string sqlStmt = "SELECT a.*, s.UserID AS IsUser FROM AccessRight a LEFT OUTER JOIN Users s ON s.UserID=a.UserID WHERE a.UserID IN (SELECT * FROM List2(?))";
            DataTable master = myDBSetting.GetDataTable(sqlStmt, false, keyStr);
            if (master != null)
            {
                ds.Tables.Add(master);
            }
            // WriteXML looks for a table named "master", so the loaded table is renamed to match.
            ds.Tables[0].TableName = "master";
            return ds;
        }
    }
}
