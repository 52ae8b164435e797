/*
 * Moves user records between the database and XML for export and import. On export, LoadData reads
 * the requested users and their group, sales-agent and purchase-agent link rows. WriteXML then
 * writes each user as an element with those link rows nested inside it. LoadRelatedMasterDocument
 * collects the location, project, department, group, access-right and agent codes those users
 * refer to, so the records behind them can be exported too. On import, ParseXML merges XML
 * fragments into empty tables built from the database schema, and SaveData writes the users
 * through the shared save routine before rebuilding each user's link rows. The DBSetting given to
 * the public methods is kept in a field that LoadData, CreateParseTables and the link-table writes
 * in SaveData read.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Xml;
using System.Data;
using CYDETOR.Data;
using CYDETOR.Misc;
using CYDETOR.Localization;
using CYDETOR.TelroNex.ImportExport.ImportData;

namespace CYDETOR.TelroNex.ImportExport.Xml.XmlDocConverter.master
{
    /// <summary>
    /// Parse state lives in myParseDs and myMasterXMLProvidedColumns, so parsing several fragments
    /// with one instance adds them all to the same tables.
    /// </summary>
    public class XmlDocConverter_Users : TelmeMexXmlDocumentConverter
    {
        #region Private Variables
        /// <summary>
        /// Empty until the first ParseXML call runs CreateParseTables; it then holds the tables
        /// master, usersGroupDetail, salesAgentDetail and purchaseAgentDetail, and DS exposes it.
        /// </summary>
        private DataSet myParseDs;
        /// <summary>
        /// ParseXML, WriteXML and LoadRelatedMasterDocument set this, but SaveData does not, and
        /// SaveData's link-table queries read it, so SaveData depends on one of the others having
        /// run first on this instance.
        /// </summary>
        private DBSetting myDBSetting;
        /// <summary>
        /// Passed as the exclude list to the writer and to RemoveExcludeColumn. It holds only the
        /// UserID key, which is also passed separately as the first attribute.
        /// </summary>
        private List<string> myMasterExcludeColumn = new List<string>();
        /// <summary>
        /// The same list goes to the writer on export and to the save routine on import, so both
        /// directions treat these fields as booleans.
        /// </summary>
        private List<string> myMasterBooleanColumn = new List<string>();
        /// <summary>
        /// Filled by ParseXML with the columns present in the parsed Users element and passed to
        /// the save routine in SaveData.
        /// </summary>
        private List<string> myMasterXMLProvidedColumns = new List<string>();
        /// <summary>
        /// The detail exclude and boolean lists stay empty. They are still passed on so the writer
        /// and parser get a list for every table.
        /// </summary>
        private List<string> myUsersGroupDetailExcludeColumn = new List<string>();
        private List<string> myUsersGroupDetailBooleanColumn = new List<string>();
       
        private List<string> mySalesAgentDetailExcludeColumn = new List<string>();
        private List<string> mySalesAgentDetailBooleanColumn = new List<string>();
        
        private List<string> myPurchaseAgentDetailExcludeColumn = new List<string>();
        private List<string> myPurchaseAgentDetailBooleanColumn = new List<string>();
        
        /// <summary>
        /// Exposed through LayerOfMaster. This converter reports 1, while the withholding-tax
        /// converter reports 3.
        /// </summary>
        private int myLayerOfMaster;
        #endregion
        #region Constant
        public const string DOCUMENTTYPE = "Users";
        /// <summary>
        /// The Users key column. It is the element's first attribute, the primary key set in
        /// SaveData, and the column the child rows are filtered on.
        /// </summary>
        public const string FIRSTATTRIBUTE = "UserID";
        #endregion
        #region Constructor
        public XmlDocConverter_Users()
        {
            myMasterExcludeColumn.AddRange(new string[] { FIRSTATTRIBUTE});
            // FilterByAccNo is also the column ParseXML adds, with a default of false, when the
            // incoming XML lacks it.
            myMasterBooleanColumn.AddRange(new string[] { "FilterBySalesAgent", "FilterByPurchaseAgent", "IsActive", "IsExportDebtorToBranch", "IsExportCreditorToBranch", "IsExportItemToBranch", "IsExportPriceHistoryToBranch", "IsExportQTToBranch", "IsExportSOToBranch", "IsExportDOToBranch", "IsExportIVToBranch", "IsExportCSToBranch", "FilterByAccNo"});
            
            myUsersGroupDetailExcludeColumn.AddRange(new string[] { });
            myUsersGroupDetailBooleanColumn.AddRange(new string[] { });

            mySalesAgentDetailExcludeColumn.AddRange(new string[] { });
            mySalesAgentDetailBooleanColumn.AddRange(new string[] { });

            myPurchaseAgentDetailExcludeColumn.AddRange(new string[] { });
            myPurchaseAgentDetailBooleanColumn.AddRange(new string[] { });


            myParseDs = new DataSet();

            myLayerOfMaster = 1;
        }
        #endregion

        #region TelmeMexXmlDocumentConverter Members

        public string DocumentType
        {
            get { return DOCUMENTTYPE; }
        }

        public DataSet DS
        {
            get { return myParseDs; }
        }

        public List<string> MasterXMLProvidedColumnList
        {
            get { return (myMasterXMLProvidedColumns); }
        }

        public int LayerOfMaster
        {
            get
            {
                return (myLayerOfMaster);
            }
        }
        #endregion


        #region TelmeMexXmlDocumentConverter Members


        /// <summary>
        /// Collects each referenced code without duplicates and hands each list to the writer under
        /// its master type. Access rights draw from both the user IDs and their group IDs into one
        /// list. For example, user ADMIN in group MGR yields the AccessRight list ADMIN, MGR.
        /// </summary>
        public void LoadRelatedMasterDocument(DBSetting dbSetting, ref List<XmlDocumentInput> masterXmlDocInput, params string[] keys)
        {
            this.myDBSetting = dbSetting;

            DataSet ds = LoadData(keys);
            // Nothing is collected when LoadData produced no master table.
            if (!ds.Tables.Contains("master")) { return; }
            DataTable dtMaster = ds.Tables["master"];
            DataTable dtUsersGroupDetail = ds.Tables["usersGroupDetail"];
            DataTable dtSalesAgentDetail = ds.Tables["salesAgentDetail"];
            DataTable dtPurchaseAgentDetail = ds.Tables["purchaseAgentDetail"];

            List<string> locations = new List<string>();
            List<string> projects = new List<string>();
            List<string> departments = new List<string>();
            List<string> userGroups = new List<string>();
            List<string> accessRights = new List<string>();
            List<string> salesAgents = new List<string>();
            List<string> purchaseAgents = new List<string>();
            

            // List.Contains keeps each code once. A DBNull value turns into an empty string
            // through ToString and is collected like any other code.
            foreach (DataRow dr in dtMaster.Rows)
            {
                if (!locations.Contains(dr["Location"].ToString()))
                {
                    locations.Add(dr["Location"].ToString());
                }
                if (!projects.Contains(dr["ProjNo"].ToString()))
                {
                    projects.Add(dr["ProjNo"].ToString());
                }
                if (!departments.Contains(dr["DeptNo"].ToString()))
                {
                    departments.Add(dr["DeptNo"].ToString());
                }
                if (!accessRights.Contains(dr[FIRSTATTRIBUTE].ToString()))
                {
                    accessRights.Add(dr[FIRSTATTRIBUTE].ToString());
                }
            }

            foreach (DataRow dr in dtUsersGroupDetail.Rows)
            {
                if (!userGroups.Contains(dr["UserGroupID"].ToString()))
                {
                    userGroups.Add(dr["UserGroupID"].ToString());
                }
                if (!accessRights.Contains(dr["UserGroupID"].ToString()))
                {
                    accessRights.Add(dr["UserGroupID"].ToString());
                }
            }

            foreach (DataRow dr in dtSalesAgentDetail.Rows)
            {
                if (!salesAgents.Contains(dr["SalesAgent"].ToString()))
                {
                    salesAgents.Add(dr["SalesAgent"].ToString());
                }
            }

            foreach (DataRow dr in dtPurchaseAgentDetail.Rows)
            {
                if (!purchaseAgents.Contains(dr["PurchaseAgent"].ToString()))
                {
                    purchaseAgents.Add(dr["PurchaseAgent"].ToString());
                }
            }
            // The last argument names the master document type the list belongs to.
            XmlDocumentWriter.AddToMasterXmlDocumentInput(locations, ref masterXmlDocInput, "Location");
            XmlDocumentWriter.AddToMasterXmlDocumentInput(projects, ref masterXmlDocInput, "Project");
            XmlDocumentWriter.AddToMasterXmlDocumentInput(departments, ref masterXmlDocInput, "Dept");
            XmlDocumentWriter.AddToMasterXmlDocumentInput(userGroups, ref masterXmlDocInput, "UserGroup");
            XmlDocumentWriter.AddToMasterXmlDocumentInput(accessRights, ref masterXmlDocInput, "AccessRight");
            XmlDocumentWriter.AddToMasterXmlDocumentInput(salesAgents, ref masterXmlDocInput, "SalesAgent");
            XmlDocumentWriter.AddToMasterXmlDocumentInput(purchaseAgents, ref masterXmlDocInput, "PurchaseAgent");
       
            
        }

        /// <summary>
        /// Writes one Users element for each loaded user. Inside it goes one UsersGroupDetail,
        /// SalesAgentDetail or PurchaseAgentDetail element for each matching link row. Child
        /// elements get XmlAction.NoAction and an empty key attribute, so only the parent carries
        /// the requested action.
        /// </summary>
        public void WriteXML(DBSetting dbSetting, XmlWriter xmlWriter, ref List<XmlDocumentInput> masterXmlDocInput, XmlAction xmlAction, params string[] keys)
        {
            this.myDBSetting = dbSetting;

            DataSet ds = LoadData(keys);
            if (!ds.Tables.Contains("master")) { return; }
            DataTable dtMaster = ds.Tables["master"];
            DataTable dtUsersGroupDetail = ds.Tables["usersGroupDetail"];
            DataTable dtSalesAgentDetail = ds.Tables["salesAgentDetail"];
            DataTable dtPurchaseAgentDetail = ds.Tables["purchaseAgentDetail"];

            foreach (DataRow dr in dtMaster.Rows)
            {
                XmlDocumentWriter.WriteStartElement(xmlWriter, DOCUMENTTYPE, FIRSTATTRIBUTE, xmlAction, dr, myMasterExcludeColumn, myMasterBooleanColumn, new List<XmlCustomDataTypeColumnConverter>());

                if (dtUsersGroupDetail != null)
                {
                    // The user ID goes through StringHelper.ToSingleQuoteString before it is
                    // embedded in the quoted Select filter, which matches child rows on their own
                    // UserID column.
                    DataRow[] rows = dtUsersGroupDetail.Select("UserID='" + StringHelper.ToSingleQuoteString(dr[FIRSTATTRIBUTE].ToString()) + "'");
                    foreach (DataRow subDr in rows)
                    {
                        // Each child start element is closed at once, so the children are siblings
                        // inside the still-open user element.
                        XmlDocumentWriter.WriteStartElement(xmlWriter, "UsersGroupDetail", "", XmlAction.NoAction, subDr, myUsersGroupDetailExcludeColumn, myUsersGroupDetailBooleanColumn, new List<XmlCustomDataTypeColumnConverter>());
                        XmlDocumentWriter.WriteEndElement(xmlWriter);
                    }
                }

                if (dtSalesAgentDetail != null)
                {
                    DataRow[] rows = dtSalesAgentDetail.Select("UserID='" + StringHelper.ToSingleQuoteString(dr[FIRSTATTRIBUTE].ToString()) + "'");
                    foreach (DataRow subDr in rows)
                    {
                        XmlDocumentWriter.WriteStartElement(xmlWriter, "SalesAgentDetail", "", XmlAction.NoAction, subDr, mySalesAgentDetailExcludeColumn, mySalesAgentDetailBooleanColumn, new List<XmlCustomDataTypeColumnConverter>());
                        XmlDocumentWriter.WriteEndElement(xmlWriter);
                    }
                }

                if (dtPurchaseAgentDetail != null)
                {
                    DataRow[] rows = dtPurchaseAgentDetail.Select("UserID='" + StringHelper.ToSingleQuoteString(dr[FIRSTATTRIBUTE].ToString()) + "'");
                    foreach (DataRow subDr in rows)
                    {
                        XmlDocumentWriter.WriteStartElement(xmlWriter, "PurchaseAgentDetail", "", XmlAction.NoAction, subDr, myPurchaseAgentDetailExcludeColumn, myPurchaseAgentDetailBooleanColumn, new List<XmlCustomDataTypeColumnConverter>());
                        XmlDocumentWriter.WriteEndElement(xmlWriter);
                    }
                }

     

                // Closes the Users element only after all three child groups are written, so they
                // nest inside it.
                XmlDocumentWriter.WriteEndElement(xmlWriter);

            }
        }

        /// <summary>
        /// Merges one XML fragment into the parse tables. The tables are built from the database
        /// schema only on the first call, so later calls append to the same tables. Each table the
        /// reader yields is sent by element name to its parse table, and any other name is ignored.
        /// </summary>
        public void ParseXML(DBSetting dbSetting, XmlReader reader, XmlCreator xmlCreator)
        {
            this.myDBSetting = dbSetting;

            if (myParseDs.Tables.Count == 0)
            {
                CreateParseTables();
            }

            DataSet parsedDs = new DataSet();
            parsedDs.ReadXml(reader);

            // Without this column every parsed user would lack FilterByAccNo. With it, each row
            // gets the string false.
            if (parsedDs.Tables.Contains("Users") && !parsedDs.Tables["Users"].Columns.Contains("FilterByAccNo"))
            {
                DataColumn dc = new DataColumn("FilterByAccNo", typeof(string));
                dc.DefaultValue = "false";
                parsedDs.Tables["Users"].Columns.Add(dc);
            }

            foreach (DataTable dt in parsedDs.Tables)
            {
                List<string> x = new List<string>();
                // Child rows are tied to the UserID of the first Users row, which ParseXMLTable
                // receives as the foreign-key list, so a fragment is expected to carry a single
                // user. Without a Users table or row, this indexing throws.
                x.Add(parsedDs.Tables["Users"].Rows[0]["UserID"].ToString());

                switch (dt.TableName)
                {
                    case DOCUMENTTYPE:
                        // Records which master columns the XML actually supplied, so SaveData can
                        // pass them to the save routine.
                        XMLConverter.ConvertDataColumnToList(ref myMasterXMLProvidedColumns, dt);
                        if (myParseDs.Tables.Contains("master"))
                        {
                            // The master table gets an empty key list because the user row is the
                            // parent.
                            XmlDocumentParser.ParseXMLTable(myParseDs.Tables["master"], dt, new List<string>());
                        }
                        break;
                    case "UsersGroupDetail":
                        if (myParseDs.Tables.Contains("usersGroupDetail"))
                        {
                            XmlDocumentParser.ParseXMLTable(myParseDs.Tables["usersGroupDetail"], dt, x);
                        }
                        break;
                    case "SalesAgentDetail":
                        if (myParseDs.Tables.Contains("salesAgentDetail"))
                        {
                            XmlDocumentParser.ParseXMLTable(myParseDs.Tables["salesAgentDetail"], dt, x);
                        }
                        break;
                    case "PurchaseAgentDetail":
                        if (myParseDs.Tables.Contains("purchaseAgentDetail"))
                        {
                            XmlDocumentParser.ParseXMLTable(myParseDs.Tables["purchaseAgentDetail"], dt, x);
                        }
                        break;
                }

            }
       
        }


        /// <summary>
        /// Saves the imported tables. Any user whose UserID equals an existing UserGroupID is
        /// logged as an error and dropped. The remaining users go through the shared save routine.
        /// Then, for each user, the group, sales-agent and purchase-agent link rows are deleted
        /// and, unless ImportAction is Delete, reinserted from the detail rows whose foreignKey0
        /// matches.
        /// </summary>
        public void SaveData(CYDETOR.Data.DBSetting dbSetting, DataSet ds, ProgressSaveTableUpdateDelegate saveProgress, WriteErrorLogDelegate WriteErrorLog, ImportData.ImportCriteria importCriteria)
        {
            List<string> additionalDocKeyColumn = new List<string>();
            List<string> excludeColumnList = new List<string>();
            bool isShowSaveProgress = (saveProgress != null);

            string sql = "SELECT * FROM Users";
            additionalDocKeyColumn.Add(FIRSTATTRIBUTE);

            DataTable countDt = dbSetting.GetDataTable("SELECT UserGroupID FROM UserGroup", false);
            DataTable masterDt = ds.Tables["master"];
            // The primary key lets Rows.Find look users up by UserID. Duplicate UserIDs in the
            // import make this assignment throw.
            masterDt.PrimaryKey = new DataColumn[] { masterDt.Columns[FIRSTATTRIBUTE] };
            foreach (DataRow dr in countDt.Rows)
            {
                // Example: if group MGR exists and the import contains a user MGR, that row is
                // reported and marked deleted.
                DataRow drMaster = masterDt.Rows.Find(dr[0].ToString());
                if (drMaster != null)
                {
                    if (isShowSaveProgress)
                    {
                        saveProgress(Localizer.GetString(ImportExportStringId.Code_UpdateUser, drMaster[0].ToString()), 1);
                    }
                    WriteErrorLog(Localizer.GetString(ImportExportStringId.ErrorMessage_FailToUpdateUserID_BelongToUserGroup, drMaster[0].ToString()));
                    drMaster.Delete();
                }
            }
            // AcceptChanges removes the deleted rows for good, so neither the save routine nor the
            // loop below sees those users.
            ds.Tables["master"].AcceptChanges();


            String resultMessage = XmlDocumentSaveData.SaveData(dbSetting, sql, DOCUMENTTYPE, 
            ds.Tables["master"], additionalDocKeyColumn, excludeColumnList, myMasterBooleanColumn, myMasterXMLProvidedColumns, new List<XmlCustomDataTypeColumnConverter>(), saveProgress, importCriteria
            );


            if (resultMessage != "") { WriteErrorLog(resultMessage); }

            // A non-empty result stops the import before any link table is touched.
            if (resultMessage != "") { WriteErrorLog(resultMessage); return; }

            foreach (DataRow dr in ds.Tables["master"].Rows)
            {
                // Clearing the user's link rows first makes the import replace a user's groups and
                // agents rather than merge them. A user with the Delete action is left with none.
                myDBSetting.ExecuteNonQuery("DELETE FROM UsersGroup WHERE UserID=?", new object[] { dr[FIRSTATTRIBUTE] });
                if (isShowSaveProgress)
                {
                    saveProgress(Localizer.GetString(ImportExportStringId.Code_Import, DOCUMENTTYPE, dr[FIRSTATTRIBUTE].ToString()), 1);
                }
                // The comparison ignores case, so delete and DELETE both skip reinsertion.
                if (string.Compare(dr["ImportAction"].ToString(), XmlAction.Delete.ToString(), true) != 0)
                {
                    // Detail rows are matched on foreignKey0, the parent key recorded at parse
                    // time, but the inserted UserID is taken from the detail row's own UserID
                    // column.
                    foreach (DataRow detailDr in ds.Tables["usersGroupDetail"].Select("foreignKey0='" + StringHelper.ToSingleQuoteString(dr[FIRSTATTRIBUTE].ToString()) + "'"))
                    {
                        if (isShowSaveProgress)
                        {
                            saveProgress(Localizer.GetString(ImportExportStringId.Code_Import, DOCUMENTTYPE, dr[FIRSTATTRIBUTE].ToString()), 1);
                        }
                        myDBSetting.ExecuteNonQuery("INSERT INTO UsersGroup(UserID,UserGroupID) values(?,?)",
                           detailDr[FIRSTATTRIBUTE].ToString(), detailDr["UserGroupID"].ToString());
                    }
                }

                myDBSetting.ExecuteNonQuery("DELETE FROM UsersSalesAgent WHERE UserID=?", new object[] { dr[FIRSTATTRIBUTE] });
                if (isShowSaveProgress)
                {
                    saveProgress(Localizer.GetString(ImportExportStringId.Code_Import, DOCUMENTTYPE, dr[FIRSTATTRIBUTE].ToString()), 1);
                }
                if (string.Compare(dr["ImportAction"].ToString(), XmlAction.Delete.ToString(), true) != 0)
                {
                    foreach (DataRow detailDr in ds.Tables["salesAgentDetail"].Select("foreignKey0='" + StringHelper.ToSingleQuoteString(dr[FIRSTATTRIBUTE].ToString()) + "'"))
                    {
                        if (isShowSaveProgress)
                        {
                            saveProgress(Localizer.GetString(ImportExportStringId.Code_Import, DOCUMENTTYPE, dr[FIRSTATTRIBUTE].ToString()), 1);
                        }
                        myDBSetting.ExecuteNonQuery("INSERT INTO UsersSalesAgent(UserID,SalesAgent) values(?,?)",
                           detailDr[FIRSTATTRIBUTE].ToString(), detailDr["SalesAgent"].ToString());
                    }
                }

                myDBSetting.ExecuteNonQuery("DELETE FROM UsersPurchaseAgent WHERE UserID=?", new object[] { dr[FIRSTATTRIBUTE] });
                if (isShowSaveProgress)
                {
                    saveProgress(Localizer.GetString(ImportExportStringId.Code_Import, DOCUMENTTYPE, dr[FIRSTATTRIBUTE].ToString()), 1);
                }
                if (string.Compare(dr["ImportAction"].ToString(), XmlAction.Delete.ToString(), true) != 0)
                {
                    foreach (DataRow detailDr in ds.Tables["purchaseAgentDetail"].Select("foreignKey0='" + StringHelper.ToSingleQuoteString(dr[FIRSTATTRIBUTE].ToString()) + "'"))
                    {
                        if (isShowSaveProgress)
                        {
                            saveProgress(Localizer.GetString(ImportExportStringId.Code_Import, DOCUMENTTYPE, dr[FIRSTATTRIBUTE].ToString()), 1);
                        }
                        myDBSetting.ExecuteNonQuery("INSERT INTO UsersPurchaseAgent(UserID,PurchaseAgent) values(?,?)",
                           detailDr[FIRSTATTRIBUTE].ToString(), detailDr["PurchaseAgent"].ToString());
                    }
                }


            }
        }
        #endregion
        #region Private Method
        /// <summary>
        /// Builds the parse tables from zero-row queries so their columns match the database
        /// tables. It renames them to the names the rest of the class uses, removes excluded
        /// columns, and adds foreignKey0 to each detail table for linking to the parent user. The
        /// renames go by index, so the four Add calls must keep this order.
        /// </summary>
        private void CreateParseTables()
        {
            myParseDs.Tables.Add(myDBSetting.GetDataTable("SELECT top 0 * FROM Users", false));
            myParseDs.Tables.Add(myDBSetting.GetDataTable("SELECT top 0 * FROM UsersGroup", false));
            myParseDs.Tables.Add(myDBSetting.GetDataTable("SELECT top 0 * FROM UsersSalesAgent", false));
            myParseDs.Tables.Add(myDBSetting.GetDataTable("SELECT top 0 * FROM UsersPurchaseAgent", false));
            myParseDs.Tables[0].TableName = "master";
            myParseDs.Tables[1].TableName = "usersGroupDetail";
            myParseDs.Tables[2].TableName = "salesAgentDetail";
            myParseDs.Tables[3].TableName = "purchaseAgentDetail";
            XmlDocumentParser.RemoveExcludeColumn(myMasterExcludeColumn, myParseDs.Tables["master"], FIRSTATTRIBUTE);
            XmlDocumentParser.RemoveExcludeColumn(myUsersGroupDetailExcludeColumn, myParseDs.Tables["usersGroupDetail"], "");
            XmlDocumentParser.RemoveExcludeColumn(mySalesAgentDetailExcludeColumn, myParseDs.Tables["salesAgentDetail"], "");
            XmlDocumentParser.RemoveExcludeColumn(myPurchaseAgentDetailExcludeColumn, myParseDs.Tables["purchaseAgentDetail"], "");
            myParseDs.Tables["usersGroupDetail"].Columns.Add(new DataColumn("foreignKey0"));
            myParseDs.Tables["salesAgentDetail"].Columns.Add(new DataColumn("foreignKey0"));
            myParseDs.Tables["purchaseAgentDetail"].Columns.Add(new DataColumn("foreignKey0"));
        }
        /// <summary>
        /// Loads the users named by keys together with their three kinds of link rows.
        /// ToList2String joins the keys into one string, which each query takes as its single
        /// parameter and expands through List2. The tables are renamed to the names the callers
        /// look up.
        /// </summary>
        private DataSet LoadData(params string[] keys)
        {
            DataSet result = new DataSet();

            string ids = StringHelper.ToList2String(keys);

            string sql = "SELECT * FROM Users WHERE UserID IN (SELECT * FROM List2(?))";
            string sqlUsersGroupDetail = "SELECT * FROM UsersGroup WHERE UserID IN (SELECT * FROM List2(?))";
            string sqlSalesAgentDetail = "SELECT * FROM UsersSalesAgent WHERE UserID IN (SELECT * FROM List2(?))";
            string sqlPurchaseAgentDetail = "SELECT * FROM UsersPurchaseAgent WHERE UserID IN (SELECT * FROM List2(?))";
            
            DataTable dt = myDBSetting.GetDataTable(sql, false, ids);
            DataTable dtUsersGroupDetail = myDBSetting.GetDataTable(sqlUsersGroupDetail, false, ids);
            DataTable dtSalesAgentDetail = myDBSetting.GetDataTable(sqlSalesAgentDetail, false, ids);
            DataTable dtPurchaseAgentDetail = myDBSetting.GetDataTable(sqlPurchaseAgentDetail, false, ids);


            dt.TableName = "master";
            dtUsersGroupDetail.TableName = "usersGroupDetail";
            dtSalesAgentDetail.TableName = "salesAgentDetail";
            dtPurchaseAgentDetail.TableName = "purchaseAgentDetail";

            if (dt != null) { result.Tables.Add(dt); }
            if (dtUsersGroupDetail != null) { result.Tables.Add(dtUsersGroupDetail); }
            if (dtSalesAgentDetail != null) { result.Tables.Add(dtSalesAgentDetail); }
            if (dtPurchaseAgentDetail != null) { result.Tables.Add(dtPurchaseAgentDetail); }

            return result;
        }
        #endregion
    }
}
