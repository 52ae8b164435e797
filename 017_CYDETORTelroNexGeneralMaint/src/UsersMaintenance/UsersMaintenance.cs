/*
 * Builds in-memory DataSets for editing one user or one user group, wraps them in Users and
 * UserGroup objects, and runs keyed DELETE statements on user-related tables. Create picks the
 * database-specific subclass from the DBSetting server type and then stores the setting. The
 * overridable LoadDatabase, SaveData and DeleteData hooks have empty bodies here, so the subclass
 * does the database work. AddNewUser and EditUser share LoadUsersData, and the add path then
 * appends one row filled with defaults. User groups follow the same pattern through
 * LoadUserGroupData and InitUserGroupRow.
 */
using System;
using System.Data;

using CYDETOR.Localization;

namespace CYDETOR.TelroNex.GeneralMaint.UsersMaintenance
{
	public class UsersMaintenance
	{
		/// <summary>
		/// These names also serve as the DataTable names inside the returned DataSets, so AddUsers
		/// and AddUserGroup look tables up by these same strings.
		/// </summary>
		protected const string UsersTableName = "Users";
		protected const string UserGroupTableName = "UserGroup";
		protected const string UsersGroupTableName = "UsersGroup";
		protected const string AccessRightTableName = "AccessRight";
		protected const string UsersSalesAgentTableName = "UsersSalesAgent";
		protected const string UsersPurchaseAgentTableName = "UsersPurchaseAgent";
		protected const string UsersAccNoTableName = "UsersAccNo";

		/// <summary>
		/// Create assigns this after the subclass is constructed; the constructor does not set it.
		/// </summary>
		protected internal CYDETOR.Data.DBSetting myDBSetting;

		protected const string LoadUsersDataSQL = "SELECT * FROM Users";
		protected const string LoadUserGroupDataSQL = "SELECT * FROM UserGroup";
		protected const string LoadUsersGroupDataSQLByUserID = "SELECT * FROM UsersGroup WHERE UserID=@IDKey";
		protected const string LoadUsersGroupDataSQLByUserGroupID = "SELECT * FROM UsersGroup WHERE UserGroupID=@IDKey";
		protected const string LoadAccessRightDataSQL = "SELECT * FROM AccessRight WHERE CmdID=@IDKey";

		/// <summary>
		/// Each DELETE names its parameter after the column. The DeleteData overloads receive only
		/// the SQL text and the key values, and the override decides how they are bound.
		/// </summary>
		protected const string DeleteUsersDataSQL = "DELETE FROM Users WHERE UserID=@UserID";
		protected const string DeleteUserGroupDataSQL = "DELETE FROM UserGroup WHERE UserGroupID=@UserGroupID";
        protected const string DeleteAccessRightDataSQLUserID = "DELETE FROM AccessRight WHERE UserID=@UserID";
        protected const string DeleteUsersSalesAgentDataSQLUserID = "DELETE FROM UsersSalesAgent WHERE UserID=@UserID";
        protected const string DeleteUsersPurchaseAgentDataSQLUserID = "DELETE FROM UsersPurchaseAgent WHERE UserID=@UserID";
        protected const string DeleteUsersAccNoDataSQLUserID = "DELETE FROM UsersAccNo WHERE UserID=@UserID";

        private string myUserDisplayName;
        private string myUserGroupDisplayName;
		#region Properities
		public string UserDisplayName
		{
			get{return myUserDisplayName;}
		}
        
		public string UserGroupDisplayName
		{
			get{return myUserGroupDisplayName;}
		}        
		#endregion

		/// <summary>
		/// Both display names are resolved once, here, through the localizer, so they stay in the
		/// language active when the object was built.
		/// </summary>
		internal UsersMaintenance()
		{
			myUserDisplayName = Localizer.GetString(BaseStringId.Code_User);
			myUserGroupDisplayName = Localizer.GetString(BaseStringId.Code_UserGroup);
		}
        
		/// <summary>
		/// Only the SQL server type gets an instance; any other type goes to
		/// ThrowServerTypeNotSupportedException before the setting is stored.
		/// </summary>
		public static UsersMaintenance Create(CYDETOR.Data.DBSetting dbSetting)
		{
			UsersMaintenance result = null;
			if (dbSetting.ServerType == CYDETOR.Data.DBServerType.SQL)
			{
				result = new UsersMaintenanceSQL();
			}
			else
			{
				dbSetting.ThrowServerTypeNotSupportedException();
			}
			result.myDBSetting = dbSetting;
			return result;
		}

		/// <summary>
		/// Fills a detached Users row with defaults. The ID is trimmed, every filter and
		/// branch-export flag is off, IsActive is on, and LastUpdate and PasswordAge start at -1.
		/// Flags go through BooleanToText rather than being written as raw bools. EndEdit closes
		/// any pending edit on the row before AddUsers adds it to the table.
		/// </summary>
		private void InitUsersRow(DataRow row, string UserID)
		{
			row["UserID"] = UserID.Trim();
			row["FilterBySalesAgent"] = CYDETOR.Data.Convert.BooleanToText(false);
			row["FilterByPurchaseAgent"] = CYDETOR.Data.Convert.BooleanToText(false);
			row["FilterByAccNo"] = CYDETOR.Data.Convert.BooleanToText(false);
			row["IsActive"] = CYDETOR.Data.Convert.BooleanToText(true);
			row["IsExportDebtorToBranch"] = CYDETOR.Data.Convert.BooleanToText(false);
			row["IsExportCreditorToBranch"] = CYDETOR.Data.Convert.BooleanToText(false);
			row["IsExportItemToBranch"] = CYDETOR.Data.Convert.BooleanToText(false);
			row["IsExportPriceHistoryToBranch"] = CYDETOR.Data.Convert.BooleanToText(false);
			row["IsExportQTToBranch"] = CYDETOR.Data.Convert.BooleanToText(false);
			row["IsExportSOToBranch"] = CYDETOR.Data.Convert.BooleanToText(false);
			row["IsExportDOToBranch"] = CYDETOR.Data.Convert.BooleanToText(false);
			row["IsExportIVToBranch"] = CYDETOR.Data.Convert.BooleanToText(false);
			row["IsExportCSToBranch"] = CYDETOR.Data.Convert.BooleanToText(false);            
			row["LastUpdate"] = -1;
			row["PasswordAge"] = -1;
            row["UserType"] = "F";
			row["FilteredByCreatedUserID"] = CYDETOR.Data.Convert.BooleanToText(false);
			row["FilteredByLastModifiedUserID"] = CYDETOR.Data.Convert.BooleanToText(false);

			row.EndEdit();
		}

		/// <summary>
		/// Only the trimmed ID and a LastUpdate of -1 are set; other columns keep whatever NewRow
		/// gave them.
		/// </summary>
		private void InitUserGroupRow(DataRow row, string UserGroupID)
		{
			row["UserGroupID"] = UserGroupID.Trim();
			row["LastUpdate"] = -1;
			row.EndEdit();
		}

		/// <summary>
		/// Loads the same DataSet an edit of this ID would use, then appends one default-filled row
		/// to its Users table. The returned set therefore holds the Users rows already loaded plus
		/// the new one.
		/// </summary>
		private DataSet AddUsers(string UserID)
		{
			DataSet ds = LoadUsersData(UserID);
			DataTable dt = ds.Tables[UsersTableName];
			DataRow row = dt.NewRow();

			InitUsersRow(row, UserID);
			dt.Rows.Add(row);
			return ds;
		}

		private DataSet AddUserGroup(string UserGroupID)
		{
			DataSet ds = LoadUserGroupData(UserGroupID);
			DataTable dt = ds.Tables[UserGroupTableName];
			DataRow row = dt.NewRow();

			InitUserGroupRow(row, UserGroupID);
			dt.Rows.Add(row);
			return ds;             
		}

		/// <summary>
		/// The Users table is filled through the unfiltered query, while the group-membership,
		/// access-right, agent and account-number tables are filtered by UserID. Tables are added
		/// to the DataSet first and loaded afterwards. Each is named by the constants above, so
		/// callers can index ds.Tables by name.
		/// </summary>
		protected virtual DataSet LoadUsersData(string UserID)
		{
			DataSet ds = new DataSet("dsUsers");
			DataTable dtUsers = new DataTable(UsersTableName);
			DataTable dtUsersGroup = new DataTable(UsersGroupTableName);
			DataTable dtAccessRight = new DataTable(AccessRightTableName);
			DataTable dtUsersSalesAgent = new DataTable(UsersSalesAgentTableName);
			DataTable dtUsersPurchaseAgent = new DataTable(UsersPurchaseAgentTableName);
			DataTable dtUsersAccNo = new DataTable(UsersAccNoTableName);
			//---------------------- Work Table Header ------------------------
			ds.Tables.Add(dtUsers);
			ds.Tables.Add(dtUsersGroup);
			ds.Tables.Add(dtAccessRight);
			ds.Tables.Add(dtUsersSalesAgent);
			ds.Tables.Add(dtUsersPurchaseAgent);
			ds.Tables.Add(dtUsersAccNo);

			//---------------------- Work Table Header ------------------------
			LoadDatabase(dtUsers, LoadUsersDataSQL, "");
			LoadDatabase(dtUsersGroup, LoadUsersGroupDataSQLByUserID, UserID);
			LoadDatabase(dtAccessRight, "SELECT * FROM AccessRight WHERE UserID=@IDKey", UserID);
			LoadDatabase(dtUsersSalesAgent, "SELECT * FROM UsersSalesAgent WHERE UserID=@IDKey", UserID);
			LoadDatabase(dtUsersPurchaseAgent, "SELECT * FROM UsersPurchaseAgent WHERE UserID=@IDKey", UserID);
			LoadDatabase(dtUsersAccNo, "SELECT * FROM UsersAccNo WHERE UserID=@IDKey", UserID);

			return ds;
		}

		/// <summary>
		/// The UserGroup table gets every group through the unfiltered query. The UsersGroup table,
		/// held in the local dtUsers, gets only the memberships of this group ID.
		/// </summary>
		protected virtual DataSet LoadUserGroupData(string UserGroupID)
		{
			DataSet ds = new DataSet("dsUserGroup");
			DataTable dtUsersGroup = new DataTable(UserGroupTableName);
			DataTable dtUsers = new DataTable(UsersGroupTableName);
			DataTable dtAccessRight = new DataTable(AccessRightTableName);

			//---------------------- Work Table Header ------------------------
			ds.Tables.Add(dtUsersGroup);
			ds.Tables.Add(dtUsers);
			ds.Tables.Add(dtAccessRight);

			//---------------------- Work Table Header ------------------------
			LoadDatabase(dtUsersGroup, LoadUserGroupDataSQL, "");
			LoadDatabase(dtUsers, LoadUsersGroupDataSQLByUserGroupID, UserGroupID);
			LoadDatabase(dtAccessRight, "SELECT * FROM AccessRight WHERE UserID=@IDKey", UserGroupID);

			return ds;             
		}

		/// <summary>
		/// The base versions of this and the hooks below do nothing; the subclass chosen in Create
		/// supplies the work.
		/// </summary>
		internal virtual void LoadDatabase(DataTable aDataTable, string aSqlCommand, string IDKey)
		{
		}

		internal virtual void LoadDataUsersAndGroups(DataTable aDataTable)
		{
		}

		protected internal virtual void SaveData(DataSet ds, string TableName)
		{
		}

		protected virtual void DeleteData(string aSqlCommand, string IDKey)
		{
		}
		
		protected virtual void DeleteData(string aSqlCommand, string UserID, string UserGroupID)
		{
		}

		/// <summary>
		/// The returned object receives this instance along with the DataSet and the UserID as
		/// passed in, not the trimmed value stored in the row.
		/// </summary>
		public Users AddNewUser(string UserID)
		{
			DataSet ds = AddUsers(UserID);
			return new Users(this, ds, UserID);
		}

		public UserGroup AddNewUserGroup(string UserGroupID)
		{
			DataSet ds = AddUserGroup(UserGroupID);
			return new UserGroup(this, ds, UserGroupID);
		}

		public Users EditUser(string UserID)
		{
			DataSet ds = LoadUsersData(UserID);
			return new Users(this, ds, UserID);
		}

		public UserGroup EditUserGroup(string UserGroupID)
		{
			DataSet ds = LoadUserGroupData(UserGroupID);
			return new UserGroup(this, ds, UserGroupID);
		}
        
		internal void DeleteUser(string UserID)
		{
			DeleteData(DeleteUsersDataSQL, UserID);
		}
        
		/// <summary>
		/// The caller supplies the DELETE text, which runs with both keys through the two-key
		/// DeleteData overload.
		/// </summary>
		internal void DeleteUsersGroup(string SqlCommand, string UserID, string UserGroupID)
		{
			DeleteData(SqlCommand, UserID, UserGroupID);
		}
        
        /// <summary>
        /// CmdID travels in the overload's second key slot, which that overload names UserGroupID.
        /// </summary>
        internal void DeleteAccessRight(string UserID, string CmdID)
        {
            DeleteData("DELETE FROM AccessRight WHERE UserID=@UserID AND CmdID=@CmdID", UserID, CmdID);
        }

		internal void DeleteUserGroup(string UserGroupID)
		{
			DeleteData(DeleteUserGroupDataSQL, UserGroupID);
		}
        
        internal void DeleteAccessRightByUserID(string UserID)
        {
            DeleteData(DeleteAccessRightDataSQLUserID, UserID);
        }
        
        /// <summary>
        /// Sales-agent rows are deleted before purchase-agent rows, through two separate DeleteData
        /// calls.
        /// </summary>
        internal void DeleteUsersAgentByUserID(string UserID)
        {
            DeleteData(DeleteUsersSalesAgentDataSQLUserID, UserID);
            DeleteData(DeleteUsersPurchaseAgentDataSQLUserID, UserID);
        }

        internal void DeleteUsersAccNoByUserID(string UserID)
        {
            DeleteData(DeleteUsersAccNoDataSQLUserID, UserID);
        }
	}
}
