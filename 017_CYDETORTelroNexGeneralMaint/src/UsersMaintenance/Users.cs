/*
 * Holds one user or user group record from a DataSet the caller supplies. The properties read and
 * write columns of the row found by key, and Save writes the related tables through the
 * UsersMaintenance instance, then records audit trail and activity stream entries. Users snapshots
 * its group, sales agent, purchase agent and account number lists in the constructor.
 * GenerateAuditTrailEventMessage compares that snapshot with the current rows, so an instance must
 * be created before the lists are edited. Save builds its change message before writing, because
 * saving drops the original row versions.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using CYDETOR.Data;
using CYDETOR.Localization;
using CYDETOR.TelroNex.Settings;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.RegistryID.Security;
using Convert = CYDETOR.Data.Convert;

namespace CYDETOR.TelroNex.GeneralMaint.UsersMaintenance
{
    /// <summary>
    /// A user record, plus its group, access right, agent and account number rows. All of them live
    /// in one shared DataSet.
    /// </summary>
    public class Users
    {
        /// <summary>
        /// These names serve as DataSet table keys and, through SaveData, as database table names
        /// in a SELECT, so they must match both.
        /// </summary>
        protected const string UsersTableName = "Users";
        protected const string UsersGroupTableName = "UsersGroup";
        protected const string AccessRightTableName = "AccessRight";
        protected const string UsersSalesAgentTableName = "UsersSalesAgent";
        protected const string UsersPurchaseAgentTableName = "UsersPurchaseAgent";
        protected const string UsersAccNoTableName = "UsersAccNo";

        protected DataSet myDataSet;
        protected DataRow myRow;
        protected UsersMaintenance myMaintenance;
        /// <summary>
        /// The constructor looks up each table by name and enumerates four of them, so all of them
        /// must be in the DataSet.
        /// </summary>
        protected DataTable myUsersTable;
        protected DataTable myUsersGroupTable;
        protected DataTable myAccessRightTable;
        protected DataTable myUsersSalesAgentTable;
        protected DataTable myUsersPurchaseAgentTable;
        protected DataTable myUsersAccNoTable;

        /// <summary>
        /// These snapshots are taken once, from every row of each table as loaded. They are the
        /// "before" side of the list comparisons in GenerateAuditTrailEventMessage.
        /// </summary>
        private List<string> myOriUserGroupList;
        private List<string> myOriUserSalesAgentList;
        private List<string> myOriUserPurchaseAgentList;
        private List<string> myOriUserAccNoList;
        protected CYDETOR.TelroNex.Settings.DecimalSetting myDecimalSetting;
        protected CYDETOR.TelroNex.Authentication.UserAuthentication myUserAuthentication;


        /// <summary>
        /// While this stays empty, an edit in Save logs the standard "updated user" text.
        /// </summary>
        private string myActivityStreamDescription = "";

        /// <summary>
        /// Rows.Find needs a primary key on the Users table. If no row matches, myRow is null and
        /// any row-backed property will fail.
        /// </summary>
        internal Users(UsersMaintenance maintenance, DataSet aDataSet, string UserID)
        {
            myMaintenance = maintenance;
            myDataSet = aDataSet;
            myDecimalSetting = DecimalSetting.GetOrCreate(maintenance.myDBSetting);
            myUserAuthentication = CYDETOR.TelroNex.Authentication.UserAuthentication.GetOrCreate(maintenance.myDBSetting);
            myUsersTable = myDataSet.Tables[UsersTableName];
            myUsersGroupTable = myDataSet.Tables[UsersGroupTableName];
            myAccessRightTable = myDataSet.Tables[AccessRightTableName];
            myUsersSalesAgentTable = myDataSet.Tables[UsersSalesAgentTableName];
            myUsersPurchaseAgentTable = myDataSet.Tables[UsersPurchaseAgentTableName];
            myUsersAccNoTable = myDataSet.Tables[UsersAccNoTableName];
            myRow = myUsersTable.Rows.Find(UserID);

            myOriUserGroupList = new List<string>();
            myOriUserSalesAgentList = new List<string>();
            myOriUserPurchaseAgentList = new List<string>();
            myOriUserAccNoList = new List<string>();

            // The snapshot keeps row order, and the audit comparison joins IDs in that same order.
            foreach (DataRow currentRow in myUsersGroupTable.Rows)
            {
                myOriUserGroupList.Add(currentRow["UserGroupID"].ToString());
            }

            foreach (DataRow currentRow in myUsersSalesAgentTable.Rows)
            {
                myOriUserSalesAgentList.Add(currentRow["SalesAgent"].ToString());
            }

            foreach (DataRow currentRow in myUsersPurchaseAgentTable.Rows)
            {
                myOriUserPurchaseAgentList.Add(currentRow["PurchaseAgent"].ToString());
            }

            foreach (DataRow currentRow in myUsersAccNoTable.Rows)
            {
                myOriUserAccNoList.Add(currentRow["AccNo"].ToString());
            }

        }

        /// <summary>
        /// These accessors return the very table objects held here, so edits made through them are
        /// what Save writes and what the audit message compares.
        /// </summary>
        internal DataTable UsersTable
        {
            get { return myUsersTable; }
        }

        internal DataTable UsersGroupTable
        {
            get { return myUsersGroupTable; }
        }

        internal DataTable AccessRightTable
        {
            get { return myAccessRightTable; }
        }

        internal DataTable UsersSalesAgentTable
        {
            get { return myUsersSalesAgentTable; }
        }

        internal DataTable UsersPurchaseAgentTable
        {
            get { return myUsersPurchaseAgentTable; }
        }

        internal DataTable UsersAccNoTable
        {
            get { return myUsersAccNoTable; }
        }

        internal DataSet UsersDataSet
        {
            get { return myDataSet; }
        }

        internal string ActivityStreamDescription
        {
            get
            {
                return myActivityStreamDescription;
            }
            set
            {
                myActivityStreamDescription = value;
            }
        }

        /// <summary>
        /// The setter changes the row's key value in place.
        /// </summary>
        internal string UserID
        {
            get { return myRow["UserID"].ToString(); }
            set { myRow["UserID"] = value; }
        }
        
        internal string UserName
        {
            get { return myRow["UserName"].ToString(); }
            set { myRow["UserName"] = value; }
        }

        internal string Department
        {
            get { return myRow["Department"].ToString(); }
            set { myRow["Department"] = value; }
        }

        internal string Password
        {
            get { return myRow["Passwd"].ToString(); }
            // The password is stored as given. The PasswordStrength registry setting is then
            // clamped to 0..2 and stored as invariant text: a setting of 5 becomes "2" and -1
            // becomes "0".
            set 
            { 
                myRow["Passwd"] = value;
                int passwordStrength = DBRegistry.Create(myMaintenance.myDBSetting).GetInt32(new PasswordStrength());
                if (passwordStrength < 0) passwordStrength = 0;
                if (passwordStrength > 2) passwordStrength = 2;
                myRow["PasswordStrength"] = passwordStrength.ToString(CultureInfo.InvariantCulture);
            }
        }

        /// <summary>
        /// DBNull in the column maps to null and back.
        /// </summary>
        internal byte[] Signature {
            get {
                if (myRow["Signature"] == DBNull.Value) return null;
                return (byte[])myRow["Signature"]; 
            }
            set 
            {
                if (value == null)
                {
                    myRow["Signature"] = DBNull.Value;
                }
                else
                {
                    myRow["Signature"] = value;
                }
            }
        }

        internal string EmailAddress
        {
            get { return myRow["EmailAddress"].ToString(); }
            set { myRow["EmailAddress"] = value; }
        }

        /// <summary>
        /// Location, ProjNo and DeptNo are exposed as raw column values, so DBNull can be read and
        /// written without conversion.
        /// </summary>
        internal object Location
        {
            get { return myRow["Location"]; }
            set { myRow["Location"] = value; }
        }

        internal object ProjNo
        {
            get { return myRow["ProjNo"]; }
            set { myRow["ProjNo"] = value; }
        }

        internal object DeptNo
        {
            get { return myRow["DeptNo"]; }
            set { myRow["DeptNo"] = value; }
        }

        internal int PasswordAge
        {
            get { return Convert.ToInt32(myRow["PasswordAge"]); }
            set { myRow["PasswordAge"] = value; }
        }

        internal DateTime LastPasswordDate
        {
            get { return Convert.ToDateTime(myRow["LastPasswordDate"]); }
            set { myRow["LastPasswordDate"] = value; }
        }

        /// <summary>
        /// Flags are stored as text through Convert.BooleanToText and read back with TextToBoolean.
        /// </summary>
        internal bool FilterBySalesAgent
        {
            get { return Convert.TextToBoolean(myRow["FilterBySalesAgent"]); }
            set { this.myRow["FilterBySalesAgent"] = Convert.BooleanToText(value); }
        }

        internal bool FilterByPurchaseAgent
        {
            get { return Convert.TextToBoolean(myRow["FilterByPurchaseAgent"]); }
            set { this.myRow["FilterByPurchaseAgent"] = Convert.BooleanToText(value); }
        }

        internal bool FilterByAccNo
        {
            get { return Convert.TextToBoolean(myRow["FilterByAccNo"]); }
            set { this.myRow["FilterByAccNo"] = Convert.BooleanToText(value); }
        }

        internal bool IsActive
        {
            get { return Convert.TextToBoolean(myRow["IsActive"]); }
            set { this.myRow["IsActive"] = Convert.BooleanToText(value); }
        }

        /// <summary>
        /// System.Convert.ToInt32 throws on DBNull, so Save, which increments this value, needs
        /// LastUpdate to hold a number, new rows included.
        /// </summary>
        internal int LastUpdate
        {
            get { return System.Convert.ToInt32(myRow["LastUpdate"]); }
            set { myRow["LastUpdate"] = value; }
        }

        /// <summary>
        /// Values are rounded with the currency rounding of the decimal settings before they are
        /// stored, so the getter can return something other than what was set.
        /// </summary>
        internal decimal SalesCreditLimitIncrementPercentage
        {
            get { return Convert.ToDecimal(myRow["SalesCreditLimitIncrementPercentage"]); }
            set { myRow["SalesCreditLimitIncrementPercentage"] = myDecimalSetting.RoundCurrency(value); }
        }

        internal decimal SalesOverdueLimitIncrementPercentage
        {
            get { return Convert.ToDecimal(myRow["SalesOverdueLimitIncrementPercentage"]); }
            set { myRow["SalesOverdueLimitIncrementPercentage"] = myDecimalSetting.RoundCurrency(value); }
        }

        internal decimal PurchaseCreditLimitIncrementPercentage
        {
            get { return Convert.ToDecimal(myRow["PurchaseCreditLimitIncrementPercentage"]); }
            set { myRow["PurchaseCreditLimitIncrementPercentage"] = myDecimalSetting.RoundCurrency(value); }
        }

        internal decimal PurchaseOverdueLimitIncrementPercentage
        {
            get { return Convert.ToDecimal(myRow["PurchaseOverdueLimitIncrementPercentage"]); }
            set { myRow["PurchaseOverdueLimitIncrementPercentage"] = myDecimalSetting.RoundCurrency(value); }
        }

        /// <summary>
        /// Backed by the FilteredByCreatedUserID column; the column name differs from the property
        /// name.
        /// </summary>
        internal bool FilterByCreatedUserID
        {
            get { return Convert.TextToBoolean(myRow["FilteredByCreatedUserID"]); }
            set { this.myRow["FilteredByCreatedUserID"] = Convert.BooleanToText(value); }
        }

        internal bool FilterByLastModifiedUserID
        {
            get { return Convert.TextToBoolean(myRow["FilteredByLastModifiedUserID"]); }
            set { this.myRow["FilteredByLastModifiedUserID"] = Convert.BooleanToText(value); }
        }

        /// <summary>
        /// Backed by the UserType column.
        /// </summary>
        internal string NetworkUserType {
            get { return myRow["UserType"].ToString(); }
            set { myRow["UserType"] = value; }
        }
        
        /// <summary>
        /// Only an Added or Modified user row triggers a save. Changes made only in the related
        /// tables are not written unless the user row itself is also changed. An Added row is
        /// logged as New, with no change message.
        /// </summary>
        public virtual void Save()
        {
            if (myRow.RowState != DataRowState.Unchanged)
            {
                bool isModified = myRow.RowState == DataRowState.Modified;
                // The audit message must be built before saving. After SaveData accepts the
                // changes, the original row versions are gone and no differences would show. The
                // entries themselves are written only after the save succeeds.
                string auditMessage = isModified ? GenerateAuditTrailEventMessage(myDataSet, UserID) : "";

                // The counter is raised before the tables are written, so the increment is saved
                // with the row.
                LastUpdate = LastUpdate + 1;

                myMaintenance.SaveData(myDataSet, UsersTableName);
                myMaintenance.SaveData(myDataSet, UsersGroupTableName);
                myMaintenance.SaveData(myDataSet, AccessRightTableName);
                myMaintenance.SaveData(myDataSet, UsersSalesAgentTableName);
                myMaintenance.SaveData(myDataSet, UsersPurchaseAgentTableName);
                myMaintenance.SaveData(myDataSet, UsersAccNoTableName);

                if (isModified)
                {
                    AuditTrail.Log(myMaintenance.myDBSetting, "S1", 0, AuditTrail.EventType.Edit, Localizer.GetString(GeneralMaintStringId.EditUserMaintAuditTrail, UserID), auditMessage);

                    // The activity text names the logged-in user when authentication is available,
                    // and falls back to the edited user's ID otherwise.
                    string loginUserID = UserID;
                    if (myUserAuthentication != null) loginUserID = myUserAuthentication.LoginUserID;
                    string description;
                    // A description set through ActivityStreamDescription replaces the default
                    // text, for edits only.
                    if (myActivityStreamDescription.Length > 0)
                    {
                        description = myActivityStreamDescription;
                    }
                    else
                    {
                        description = Localizer.GetString(GeneralMaintStringId.UpdatedUser, loginUserID, UserID);
                    }

                    ActivityStream.Activity.Log(myMaintenance.myDBSetting, "", 0, 0, description, "");
                }
                else
                {
                    AuditTrail.Log(myMaintenance.myDBSetting, "S1", 0, AuditTrail.EventType.New, Localizer.GetString(GeneralMaintStringId.NewUserMaintAuditTrail, UserID), "");
                    ActivityStream.Activity.Log(myMaintenance.myDBSetting, "", 0, 0, Localizer.GetString(GeneralMaintStringId.CreatedUser, myUserAuthentication.LoginUserID, UserID), "");
                }
            }
        }


        /// <summary>
        /// Builds the change message across every table in the DataSet except AccessRight. In the
        /// Users table only the row whose UserID matches counts. Changed columns of Modified rows
        /// become "label: old To new" lines. Group, sales agent, purchase agent and account rows
        /// are joined into comma lists and compared with the constructor snapshot. For example, a
        /// snapshot ADMIN,SALES and current rows ADMIN, SALES, STOCK give one line "ADMIN,SALES To
        /// ADMIN,SALES,STOCK" under the group label.
        /// </summary>
        public string GenerateAuditTrailEventMessage(DataSet ds, string userID)
        {
            StringBuilder returnValue = new StringBuilder();

            string strOriList = "";
            string strNewList = "";
            
            foreach (DataTable tbl in ds.Tables)
            {
                foreach (DataRow row in tbl.Rows)
                {
                    // Deleted rows have no current version and add nothing to the new lists.
                    if (row.RowState == DataRowState.Deleted) continue;
                    if (tbl.TableName != AccessRightTableName)
                    {
                        if ((tbl.TableName != UsersTableName) || row["UserID"].Equals(userID))
                        {
                            foreach (DataColumn col in tbl.Columns)
                            {
                                string localizeColName;

                                // Known columns get a localized label, and any other column shows
                                // its raw name.
                                if (col.ColumnName == "UserName")
                                {
                                    localizeColName = Localizer.GetString((GeneralMaintStringId.UserName));
                                }
                                else if (col.ColumnName == "Department")
                                {
                                    localizeColName = Localizer.GetString((GeneralMaintStringId.Department));
                                }
                                else if (col.ColumnName == "Signature")
                                {
                                    localizeColName = Localizer.GetString((GeneralMaintStringId.Signature));
                                }
                                else if (col.ColumnName == "EmailAddress")
                                {
                                    localizeColName = Localizer.GetString((GeneralMaintStringId.EmailAddress));
                                }
                                else if (col.ColumnName == "FilterbySalesAgent")
                                {
                                    localizeColName = Localizer.GetString((GeneralMaintStringId.FilterBySalesAgent));                                    
                                }
                                else if (col.ColumnName == "FilterByPurchaseAgent")
                                {
                                    localizeColName = Localizer.GetString((GeneralMaintStringId.FilterByPurchaseAgent));
                                }
                                else if (col.ColumnName == "FilterByAccNo")
                                {
                                    localizeColName = Localizer.GetString((GeneralMaintStringId.FilterByAccNo));
                                }
                                else if (col.ColumnName == "IsActive")
                                {
                                    localizeColName = Localizer.GetString((GeneralMaintStringId.IsActive));
                                }
                                else if (col.ColumnName == "Location")
                                {
                                    localizeColName = Localizer.GetString((GeneralMaintStringId.DefaultLocation));
                                }
                                else if (col.ColumnName == "ProjNo")
                                {
                                    localizeColName = Localizer.GetString((GeneralMaintStringId.DefaultProject));
                                }
                                else if (col.ColumnName == "DeptNo")
                                {
                                    localizeColName = Localizer.GetString((GeneralMaintStringId.DefaultDepartment));
                                }
                                else if (col.ColumnName == "SalesCreditLimitIncrementPercentage")
                                {
                                    localizeColName = Localizer.GetString((GeneralMaintStringId.SalesCreditLimitIncrementPercentage));
                                }
                                else if (col.ColumnName == "SalesOverdueLimitIncrementPercentage")
                                {
                                    localizeColName = Localizer.GetString((GeneralMaintStringId.SalesOverdueLimitIncrementPercentage));
                                }
                                else if (col.ColumnName == "FilteredByCreatedUserID")
                                {
                                    localizeColName = Localizer.GetString((GeneralMaintStringId.FilterByCreatedUser));
                                }
                                else if (col.ColumnName == "FilteredByLastModifiedUserID")
                                {
                                    localizeColName = Localizer.GetString((GeneralMaintStringId.FilterByLastModifiedUser));
                                }
                                else
                                {
                                    localizeColName = col.ColumnName;
                                }

                                // Only rows with changes have an original version. For Unchanged
                                // and Added rows, old and new are the same value, so those rows
                                // produce no column lines.
                                object oldValue = row.RowState != DataRowState.Unchanged && row.RowState != DataRowState.Added ? row[col, DataRowVersion.Original] : row[col];
                                object newValue = row[col];

                                // Signature bytes are replaced by one localized label, so only a
                                // change between empty and present shows as a difference. Two
                                // different images give equal labels.
                                if (col.ColumnName == "Signature")
                                {
                                    if (oldValue != DBNull.Value) oldValue = Localizer.GetString(GeneralMaintStringId.Image);
                                    if (newValue != DBNull.Value) newValue = Localizer.GetString(GeneralMaintStringId.Image);
                                }
                                else if (col.ColumnName == "IsActive" || col.ColumnName == "FilterbySalesAgent" || col.ColumnName == "FilterByPurchaseAgent" || col.ColumnName == "FilteredByCreatedUserID" || col.ColumnName == "FilteredByLastModifiedUserID" || col.ColumnName == "FilterByAccNo")
                                {
                                    if (oldValue != DBNull.Value) oldValue = Convert.TextToBoolean(oldValue);
                                    if (newValue != DBNull.Value) newValue = Convert.TextToBoolean(newValue);
                                }

                                // Each row adds its ID to strNewList, separated by commas, in row
                                // order. Only the link tables have these columns.
                                if (col.ColumnName == "UserGroupID")
                                {
                                    if (strNewList == "")
                                    {
                                        strNewList = row["UserGroupID"].ToString();                                        
                                    }
                                    else
                                    {
                                        strNewList = strNewList + "," + row["UserGroupID"].ToString();
                                    }
                                }

                                if (col.ColumnName == "SalesAgent")
                                {
                                    if (strNewList == "")
                                    {
                                        strNewList = row["SalesAgent"].ToString();
                                    }
                                    else
                                    {
                                        strNewList = strNewList + "," + row["SalesAgent"].ToString();
                                    }
                                }

                                if (col.ColumnName == "PurchaseAgent")
                                {
                                    if (strNewList == "")
                                    {
                                        strNewList = row["PurchaseAgent"].ToString();
                                    }
                                    else
                                    {
                                        strNewList = strNewList + "," + row["PurchaseAgent"].ToString();
                                    }
                                }

                                if (col.ColumnName == "AccNo")
                                {
                                    if (strNewList == "")
                                    {
                                        strNewList = row["AccNo"].ToString();
                                    }
                                    else
                                    {
                                        strNewList = strNewList + "," + row["AccNo"].ToString();
                                    }
                                }


                                // UserID and LastPasswordDate changes are never listed, and
                                // nothing is listed for Added rows.
                                if (col.ColumnName != "UserID" && col.ColumnName != "LastPasswordDate" && row.RowState == DataRowState.Modified && !oldValue.Equals(newValue))
                                {   
                                    // The password line names the user but shows neither value.
                                    if (col.ColumnName == "Passwd")
                                    {
                                        returnValue.AppendLine(Localizer.GetString(GeneralMaintStringId.Code_PasswordWasChanged, userID));
                                    }
                                    else
                                    {
                                        returnValue.AppendLine(localizeColName + ": " + oldValue + " " + Localizer.GetString(GeneralMaintStringId.To) + " " + newValue);
                                    }
                                }
                            }
                        }
                    }
                }

                // A plain string comparison is used, so the same IDs in a different row order
                // count as a change. Both lists empty gives "" on both sides and no line.
                if (tbl.TableName == UsersGroupTableName)
                {
                    if (this.myOriUserGroupList != null)
                    {
                        strOriList = string.Join(",", myOriUserGroupList.ToArray());
                    }

                    if (strNewList != null && strNewList != strOriList)
                    {
                        returnValue.AppendLine(Localizer.GetString(GeneralMaintStringId.GroupID) + ": " + strOriList + " " + Localizer.GetString(GeneralMaintStringId.To) + " " + strNewList);
                    }
                }


                if (tbl.TableName == UsersSalesAgentTableName)
                {
                    if (this.myOriUserSalesAgentList != null)
                    {
                        strOriList = string.Join(",", myOriUserSalesAgentList.ToArray());
                    }

                    if (strNewList != null && strNewList != strOriList)
                    {
                        returnValue.AppendLine(Localizer.GetString(GeneralMaintStringId.Sales_Agent) + ": " + strOriList + " " + Localizer.GetString(GeneralMaintStringId.To) + " " + strNewList);
                    }
                }

                if (tbl.TableName == UsersPurchaseAgentTableName)
                {
                    if (this.myOriUserPurchaseAgentList != null)
                    {
                        strOriList = string.Join(",", myOriUserPurchaseAgentList.ToArray());
                    }

                    if (strNewList != null && strNewList != strOriList)
                    {
                        returnValue.AppendLine(Localizer.GetString(GeneralMaintStringId.Purchase_Agent) + ": " + strOriList + " " + Localizer.GetString(GeneralMaintStringId.To) + " " + strNewList);
                    }
                }

                if (tbl.TableName == UsersAccNoTableName)
                {
                    if (this.myOriUserAccNoList != null)
                    {
                        strOriList = string.Join(",", myOriUserAccNoList.ToArray());
                    }

                    if (strNewList != null && strNewList != strOriList)
                    {
                        returnValue.AppendLine(Localizer.GetString(GeneralMaintStringId.AccountNo) + ": " + strOriList + " " + Localizer.GetString(GeneralMaintStringId.To) + " " + strNewList);
                    }
                }


                // The lists are reset so each table is compared on its own rows only.
                strOriList = "";
                strNewList = "";
            }
            
            return returnValue.ToString();

        }
    }

    /// <summary>
    /// A user group record with its group-member and access right tables, from the same kind of
    /// shared DataSet.
    /// </summary>
    public class UserGroup
    {
        protected const string UserGroupTableName = "UserGroup";
        protected const string UsersGroupTableName = "UsersGroup";
        protected const string AccessRightTableName = "AccessRight";

        protected DataSet myDataSet;
        protected DataRow myRow;
        protected UsersMaintenance myMaintenance;
        protected DataTable myUserGroupTable;
        protected DataTable myUsersGroupTable;
        protected DataTable myAccessRightTable;
        protected CYDETOR.TelroNex.Authentication.UserAuthentication myUserAuthentication;
        /// <summary>
        /// The group row is found by key with Rows.Find, which needs a primary key on UserGroup. If
        /// nothing matches, myRow is null.
        /// </summary>
        internal UserGroup(UsersMaintenance maintenance, DataSet aDataSet, string userGroupID)
        {
            myMaintenance = maintenance;
            myUserAuthentication = CYDETOR.TelroNex.Authentication.UserAuthentication.GetOrCreate(maintenance.myDBSetting);
            myDataSet = aDataSet;
            myUserGroupTable = myDataSet.Tables[UserGroupTableName];
            myUsersGroupTable = myDataSet.Tables[UsersGroupTableName];
            myAccessRightTable = myDataSet.Tables[AccessRightTableName];
            myRow = myUserGroupTable.Rows.Find(userGroupID);
        }

        public DataTable UserGroupTable
        {
            get { return myUserGroupTable; }
        }

        public DataTable UsersGroupTable
        {
            get { return myUsersGroupTable; }
        }

        internal DataTable AccessRightTable
        {
            get { return myAccessRightTable; }
        }

        public DataSet UserGroupDataSet
        {
            get { return myDataSet; }
        }

        internal string UserGroupID
        {
            get { return myRow["UserGroupID"].ToString(); }
            set { myRow["UserGroupID"] = value; }
        }

        internal string Description
        {
            get { return myRow["Description"].ToString(); }
            set { myRow["Description"] = value; }
        }

        internal int LastUpdate
        {
            get { return System.Convert.ToInt32(myRow["LastUpdate"]); }
            set { myRow["LastUpdate"] = value; }
        }

        /// <summary>
        /// Edits log the group under its original ID, so a renamed group is recorded by its old ID.
        /// Save writes only the UserGroup and AccessRight tables; the UsersGroup table is not
        /// written here.
        /// </summary>
        public virtual void Save()
        {
            string strUserGroupID;
            if (myRow.RowState != DataRowState.Unchanged)
            {
                bool isModified = myRow.RowState == DataRowState.Modified;
                string auditMessage = "";
                if (isModified)
                {
                    strUserGroupID = myRow["UserGroupID", DataRowVersion.Original].ToString();
                    // As in Users.Save, the message is built before SaveData, because saving drops
                    // the original version; the entries are written after the save.
                    auditMessage = GenerateGroupIDAuditTrailEventMessage(myRow);
                }
                else
                {
                    strUserGroupID = myRow["UserGroupID"].ToString();
                }

                // The counter goes up before the tables are written. System.Convert.ToInt32 in the
                // getter needs a numeric value.
                this.LastUpdate = this.LastUpdate + 1;

                myMaintenance.SaveData(myDataSet, UserGroupTableName);
                myMaintenance.SaveData(myDataSet, AccessRightTableName);

                if (isModified)
                {
                    AuditTrail.Log(myMaintenance.myDBSetting, "S1", 0, AuditTrail.EventType.Edit, Localizer.GetString(GeneralMaintStringId.EditUserGroupIDMaintAuditTrail, strUserGroupID), auditMessage);
                    ActivityStream.Activity.Log(myMaintenance.myDBSetting, "", 0, 0, Localizer.GetString(GeneralMaintStringId.UpdatedUserGroupID, myUserAuthentication.LoginUserID, strUserGroupID), "");
                }
                else
                {
                    AuditTrail.Log(myMaintenance.myDBSetting, "S1", 0, AuditTrail.EventType.New, Localizer.GetString(GeneralMaintStringId.NewUserGroupIDMaintAuditTrail, strUserGroupID), "");
                    ActivityStream.Activity.Log(myMaintenance.myDBSetting, "", 0, 0, Localizer.GetString(GeneralMaintStringId.CreatedUserGroupID, myUserAuthentication.LoginUserID, strUserGroupID), "");
                }
            }
        }

        

        /// <summary>
        /// For a Modified row, lists each changed column as "label: old To new". For any other row
        /// state, lists every column with its current value. Save calls it only for Modified rows.
        /// </summary>
        public string GenerateGroupIDAuditTrailEventMessage(DataRow row)
        {
            StringBuilder returnValue = new StringBuilder();
            foreach (DataColumn col in row.Table.Columns)
            {
                string localizeColName;

                if (col.ColumnName == "UserGroupID")
                {
                    localizeColName = Localizer.GetString(GeneralMaintStringId.UserGroupID);
                }
                else if (col.ColumnName == "Description")
                {
                    localizeColName = Localizer.GetString(GeneralMaintStringId.Description);
                }
                else
                {
                    localizeColName = col.ColumnName;
                }

                if (row.RowState == DataRowState.Modified)
                {
                    // Original and current values are compared with Equals on the boxed objects,
                    // so only columns whose value really changed give a line.
                    if (!row[col, DataRowVersion.Original].Equals(row[col]))
                    {
                        returnValue.AppendLine(localizeColName + ": " + row[col, DataRowVersion.Original] + " " + Localizer.GetString(GeneralMaintStringId.To) + " " + row[col]);
                    }
                }
                else
                {
                    returnValue.AppendLine(localizeColName + ": " + row[col]);
                }
            }

            return returnValue.ToString();
        }
    }
}
