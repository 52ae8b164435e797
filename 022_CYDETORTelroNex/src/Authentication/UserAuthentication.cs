/*
 * Keeps one login object per root database setting and follows who is logged in through a database
 * session whose UseEncryptedPassword is normally on. GetOrCreate walks a setting's Owner chain to
 * its root and returns the instance cached for that root, building it on first use with Initialize
 * and then Load. When the session reports a login, AfterDBSessionLogin reloads the agent filter,
 * points the access-right object at the new user, refreshes the per-user defaults from the
 * registry and the Users table, and only then raises AfterLogin. Access-right overrides go to the
 * audit trail with descriptions read lazily from XML access-right files, and
 * DefaultAccessRightHelper grants command rights to existing users or groups on SQL Server.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Text;
using CYDETOR.Data;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.LicenseControl;
using CYDETOR.TelroNex.PlugIn;
using PasswordStrength = CYDETOR.Misc.PasswordHelper.PasswordStrength;

namespace CYDETOR.TelroNex.Authentication
{
    /// <summary>
    /// Provides user authentication method.
    /// Only one instance is allowed per database!
    /// </summary>
    public class UserAuthentication
    {
        /// <summary>
        /// Raised at the end of AfterDBSessionLogin with this instance's setting, after the filter,
        /// access right and defaults have been refreshed, so handlers can read the new user's
        /// values.
        /// </summary>
        public event AfterLoginEventHandler AfterLogin;

        /// <summary>
        /// Static cache shared by every caller: keys are root DBSetting objects (the end of the
        /// Owner chain) and values are the instances built for them. Every read and write goes
        /// through its SyncRoot lock.
        /// </summary>
        private static Hashtable myHashTable = new Hashtable();

        /// <summary>
        /// The setting given to the constructor or to the latest Initialize; it may be a child of
        /// the root it is cached under.
        /// </summary>
        private DBSetting myDBSetting;
        /// <summary>
        /// Replaced by each Initialize; it holds the login state and fires the event this class
        /// relays as AfterLogin.
        /// </summary>
        private DBSession myDBSession;
        private AccessRight myAccessRight;
        private FilterByAgent myFilterAgent;
        /// <summary>
        /// Null until the first access-right override loads it. It stays null when the startup file
        /// is missing or unreadable, so each later override tries the load again.
        /// </summary>
        private DataTable myDefaultAccessRightTable;
        /// <summary>
        /// Set from the SYS_RCC_AUTO right at each login; false before the first one.
        /// </summary>
        private bool myAutoCheckPendingCreditControl;
        /// <summary>
        /// The ...FromDB fields hold the registry values read by Load; the fields without that
        /// suffix are what the properties return, and they take the registry values only at login.
        /// </summary>
        private string myMainLocationFromDB;
        /// <summary>
        /// Returned by MainLocation until a login copies the registry or Users value over it.
        /// </summary>
        private string myMainLocation = "HQ";
        private string myDefaultProjectFromDB;
        private string myDefaultProject = "";
        private string myDefaultDepartmentFromDB;
        private string myDefaultDepartment = "";
        /// <summary>
        /// Keeps the enum's default until the first login sets it.
        /// </summary>
        private NetworkUserType myNetworkUserType;
        private List<AfterLoginEventHandler> myAfterLoginEventHandlerList = new List<AfterLoginEventHandler>();

        #region Constructor & Destructor

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="dbSetting"></param>
        internal UserAuthentication(DBSetting dbSetting)
        {
            // Initialize has to come first: Load reads the registry through myDBSetting, which
            // Initialize assigns.
            Initialize(dbSetting);
            Load();
        }

        #endregion

        /// <summary>
        /// Run by the constructor and again by GetOrCreate. Each call builds a new session and a
        /// new access-right object with fresh subscriptions, while the registry values read by Load
        /// and the fields filled at the last login keep their values.
        /// </summary>
        private void Initialize(DBSetting dbSetting)
        {
            myDBSetting = dbSetting;

            myDBSession = DBSession.Create(dbSetting);
            // Login depends on this flag being on; LoginWithEncryptedPassword turns it off for a
            // single call.
            myDBSession.UseEncryptedPassword = true;
            // Links session logins to the refresh of filter, access right and defaults; without it
            // those would keep the values of the previous user.
            myDBSession.AfterLogin += new AfterLoginDBSessionEventHandler(AfterDBSessionLogin);

            // 因為要載入並覆蓋 Access Right，所以需先建立 AccessRight 的實體。
            myAccessRight = AccessRight.Create(myDBSetting, "");
            // This subscription and the one in RefreshAccessRight both send overrides to
            // OverrideAccessRight, which writes the audit entry.
            myAccessRight.OverrideEvent += OverrideAccessRight;            
        }

        /// <summary>
        /// Returns the shared instance for the root of dbSetting and creates it inside the lock, so
        /// two threads cannot build two instances for one root. Example: a setting C whose Owner is
        /// B, whose Owner is A, is cached under A, so calls with A, B or C all return the same
        /// object.
        /// </summary>
        public static UserAuthentication GetOrCreate(DBSetting dbSetting)
        {
            // A null setting is rejected before the lock is taken.
            if (dbSetting == null)
                throw new ArgumentNullException("dbSetting");

            DBSetting rootDBSetting = dbSetting;
            // Follows Owner until it is null; the last setting reached becomes the cache key.
            while (rootDBSetting.Owner != null)
            {
                rootDBSetting = rootDBSetting.Owner;
            }

            lock (myHashTable.SyncRoot)
            {
                if (myHashTable.ContainsKey(rootDBSetting))
                {
                    UserAuthentication userAuth = (UserAuthentication)myHashTable[rootDBSetting];

                    // The cached instance was created inside a transaction, so reinitialize it with the current setting.
                    if (userAuth.myDBSetting.TransactionLevel > 0 && dbSetting.TransactionLevel == 0)
                    {                        
                        // Only the case "cached inside a transaction, asked for outside one"
                        // rebuilds the session; a call made inside a transaction, or an instance
                        // cached outside one, comes back unchanged.
                        userAuth.Initialize(dbSetting);                        
                    }
                    return userAuth;
                }

                // Construction runs inside the lock, so the registry reads in Load happen while
                // other callers wait.
                UserAuthentication userLoginProcessor = new UserAuthentication(dbSetting);
                // The root is the key, while the instance keeps the setting that was actually
                // passed.
                myHashTable.Add(rootDBSetting, userLoginProcessor);

                return userLoginProcessor;
            }                        
        }

        /// <summary>
        /// Calls Logout on each cached instance while holding the cache lock; the instances stay
        /// cached and can log in again.
        /// </summary>
        public static void LogoutAll()
        {
            lock (myHashTable.SyncRoot)
            {
                foreach (DictionaryEntry entry in myHashTable)
                {
                    ((UserAuthentication)entry.Value).Logout();
                }
            }
        }

        /// <summary>
        /// Checks credentials without touching any cached instance or its login state; the session
        /// and the password strength come straight from DBSession.Authenticate.
        /// </summary>
        public static DBSession Authenticate(DBSetting dbSetting, string userID, string password,
                                            out PasswordStrength passwdStrength)
        {
            return DBSession.Authenticate(dbSetting, userID, password, out passwdStrength);
        }

        /// <summary>
        /// The same check for callers that do not need the strength; it is read into a local and
        /// dropped.
        /// </summary>
        public static DBSession Authenticate(DBSetting dbSetting, string userID, string password)
        {
            PasswordStrength passwdStrength;
            return Authenticate(dbSetting, userID, password, out passwdStrength);
        }

        /// <summary>
        /// The password is first passed through DBSession.ProcessPasswordStrength for this setting
        /// and then given to the session. A successful session login is what reaches
        /// AfterDBSessionLogin through the handler hooked in Initialize.
        /// </summary>
        public bool Login(string userID, string password)
        {
            password = DBSession.ProcessPasswordStrength(myDBSetting, password);
            return myDBSession.Login(userID, password);
        }

        /// <summary>
        /// Logs in with UseEncryptedPassword off for this one call and skips the password
        /// processing that Login does.
        /// </summary>
        private bool LoginWithEncryptedPassword(string userID , string password)
        {
            myDBSession.UseEncryptedPassword = false;
            try
            {
                return myDBSession.Login(userID, password);
            }
            finally
            {
                // Restored in finally, so the flag is back on even when Login throws.
                myDBSession.UseEncryptedPassword = true;                
            }            
        }
        
        /// <summary>
        /// Delegates to the session; values cached at login, such as MainLocation and FilterAgent,
        /// are not reset here.
        /// </summary>
        public bool Logout()
        {
            return myDBSession.Logout();
        }

        /// <summary>
        /// Guard for callers: throws UnauthorizedAccessException when the session is not logged in
        /// and returns quietly otherwise.
        /// </summary>
        public void CheckHasLogined()
        {
            if (!myDBSession.IsLogin)
            {
                throw new UnauthorizedAccessException("You should login to the system in order to access the function.");
            }
        }

        /// <summary>
        /// Load user settings
        /// </summary>
        public void Load()
        {
            // Each of the three registry entries falls back when empty: "HQ" for the location and
            // an empty string for project and department. RefreshDefaultUserValue copies them into
            // the live fields at the next login.
            DBRegistry setting = DBRegistry.Create(myDBSetting);
            string savedLocation = setting.GetString(new RegistryID.MainLocation());
            if (savedLocation.Length > 0)
            {
                myMainLocationFromDB = savedLocation;
            }
            else
                myMainLocationFromDB = "HQ";

            string savedProject = setting.GetString(new RegistryID.DefaultProject());
            if (savedProject.Length > 0)
            {
                myDefaultProjectFromDB = savedProject;
            }
            else
            {
                myDefaultProjectFromDB = "";
            }

            string savedDepartment = setting.GetString(new RegistryID.DefaultDepartment());
            if (savedDepartment.Length > 0)
            {
                myDefaultDepartmentFromDB = savedDepartment;
            }
            else
                myDefaultDepartmentFromDB = "";

        }

        /// <summary>
        /// Builds a new agent filter for the logged-in user. When nobody is logged in, the previous
        /// filter, possibly null, is kept.
        /// </summary>
        public void ReloadFilterAgent()
        {
            if (myDBSession.IsLogin)
            {
                myFilterAgent = FilterByAgent.Create(myDBSetting, myDBSession.LoginUserID);
            }
        }

        /// <summary>
        /// The order matters: the defaults read Users by LoginUserID, and AfterLogin subscribers
        /// have to see the filter, access right and defaults of the new user.
        /// </summary>
        private void AfterDBSessionLogin()
        {
            ReloadFilterAgent();

            RefreshAccessRight();

            RefreshDefaultUserValue();

            if (AfterLogin != null)
                AfterLogin(myDBSetting);
        }

        /// <summary>
        /// Starts from the registry values and the Full user type, then lets non-empty columns of
        /// the user's Users row replace them. Example: an empty registry location gives "HQ", and a
        /// Users row with Location "WH1" and UserType "S" ends as MainLocation "WH1" and StockOnly.
        /// With no row, the registry values and Full stay.
        /// </summary>
        private void RefreshDefaultUserValue()
        {
            myMainLocation = myMainLocationFromDB;
            myDefaultProject = myDefaultProjectFromDB;
            myDefaultDepartment = myDefaultDepartmentFromDB;
            myNetworkUserType = NetworkUserType.Full;

            // Get unsaved user default setting from Users
            DataRow dr = myDBSetting.GetFirstDataRow("SELECT Location, ProjNo, DeptNo, UserType FROM Users WHERE UserID=?", this.LoginUserID);            
            if (dr != null)
            {
                if (dr["Location"].ToString().Length > 0)
                    myMainLocation = dr["Location"].ToString();
                if (dr["ProjNo"].ToString().Length > 0)
                    myDefaultProject = dr["ProjNo"].ToString();
                if (dr["DeptNo"].ToString().Length > 0)
                    myDefaultDepartment = dr["DeptNo"].ToString();
                // Only "A" and "S" narrow the user type; any other value, empty included, gives
                // Full.
                if(dr["UserType"].ToString() == "A")
                    myNetworkUserType = NetworkUserType.AccountOnly;
                else if(dr["UserType"].ToString() == "S")
                    myNetworkUserType = NetworkUserType.StockOnly;
                else
                    myNetworkUserType = NetworkUserType.Full;
            }
        }

        /// <summary>
        /// Normally updates the object Initialize created, and the null branch only builds one when
        /// it is missing. SYS_RCC_AUTO is checked after the user ID is switched, so the flag
        /// reflects the new user.
        /// </summary>
        private void RefreshAccessRight()
        {
            if (myAccessRight == null)
            {
                myAccessRight = AccessRight.Create(myDBSetting, myDBSession.LoginUserID);
                myAccessRight.OverrideEvent += OverrideAccessRight;
            }
            else
                myAccessRight.UserID = myDBSession.LoginUserID;

            myAutoCheckPendingCreditControl = myAccessRight.IsAccessible("SYS_RCC_AUTO");            
        }

        /// <summary>
        /// Loads the default access-right table from the startup file A2006.acd, then appends the
        /// rows of each plug-in access-right file.
        /// </summary>
        private void LoadDefaultAccessRightTable()
        {
            string path = CYDETOR.Application.PathHelper.GetStartupFile("A2006.acd");

            if (File.Exists(path))
            {
                // Any read failure, including a file that yields no table, is swallowed and leaves
                // the table null.
                try
                {
                    DataSet ds = new DataSet();
                    ds.ReadXml(path);
                    myDefaultAccessRightTable = ds.Tables[0];
                }
                catch { }
            }

            // Plug-in files are merged only when the base table loaded.
            if (myDefaultAccessRightTable != null)
            {
                lock (PlugInManager.AccessRightFileList)
                {
                    // Declared outside the file loop, so across all plug-in files only the first
                    // row with CmdID "PLUGINS" is imported and every later one is skipped.
                    bool foundPlugin = false;
                    foreach (string accessRightFile in PlugInManager.AccessRightFileList)
                    {
                        path = accessRightFile;
                        DataSet ds = new DataSet();
                        // A failing file is logged and the loop goes on to the next; rows imported
                        // from it before the failure stay in the table.
                        try
                        {
                            ds.ReadXml(path);
                            foreach (DataRow dr in ds.Tables[0].Rows)
                            {
                                if (foundPlugin && dr["CmdID"].ToString() == "PLUGINS")
                                    continue;
                                if (dr["CmdID"].ToString() == "PLUGINS")
                                    foundPlugin = true;
                                // ImportRow copies the row's values into the base table under the
                                // base table's columns.
                                myDefaultAccessRightTable.ImportRow(dr);
                            }                            
                        }
                        catch (Exception ex)
                        {
                            CYDETOR.Application.StandardExceptionHandler.WriteExceptionToErrorLog(ex);
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Handler for AccessRight.OverrideEvent. It writes one audit-trail entry that names
        /// newUserID and carries the description of cmdID from the default table when one is found.
        /// </summary>
        private void OverrideAccessRight(string orgUserID, string newUserID, string cmdID)
        {
            if (myDefaultAccessRightTable == null)
                LoadDefaultAccessRightTable();

            string remark = "Access Right: ";
            if (myDefaultAccessRightTable != null)
            {
                // Only the first matching row is used; with no match the remark is just its
                // "Access Right: " prefix.
                DataRow[] drs = myDefaultAccessRightTable.Select(String.Format("CmdID = '{0}'", cmdID));
                if (drs.Length > 0)
                    remark += drs[0]["Description"].ToString();
            }

            string referenceText = "Access Right overrided by user " + newUserID;

            // Logged as EventType.Login with the fixed "S1" and 0 arguments.
            AuditTrail.Log(myDBSetting, "S1", 0, AuditTrail.EventType.Login, referenceText, remark);
        }


        #region Public Property

        public DBSetting DBSetting
        {
            get { return myDBSetting; }
        }

        /// <summary>
        /// 取得目前使用者 Table。
        /// 如果非登入狀態則為 null。
        /// </summary>
        public DataTable CurrentUserTable
        {
            get { return myDBSession.CurrentUserTable; }
        }

        /// <summary>
        /// 取得目前使用者 UserID。
        /// 如果非登入狀態則為 Empty。
        /// </summary>
        public string LoginUserID
        {
            get { return myDBSession.LoginUserID; }
        }

        /// <summary>
        /// 檢查目前是否為登入狀態
        /// </summary>
        public bool IsLogin
        {
            get { return myDBSession.IsLogin; }
        }

        /// <summary>
        /// 取得或設定值，表明目前是否允許 root 登入
        /// </summary>
        public bool AllowRootLogin
        {
            get { return myDBSession.AllowRootLogin; }
            set { myDBSession.AllowRootLogin = value; }
        }

        public FilterByAgent FilterAgent
        {
            get { return myFilterAgent; }
        }

        /// <summary>
        /// 取得 AccessRight
        /// </summary>
        public AccessRight AccessRight
        {
            get { return myAccessRight; }
        }

        public bool AutoCheckPendingCreditControl
        {
            get { return myAutoCheckPendingCreditControl; }
        }

        /// <summary>
        /// 取得目前的 Location
        /// </summary>
        public string MainLocation
        {
            get { return myMainLocation; }
        }

        /// <summary>
        ///  取得目前使用的 Project
        /// </summary>
        public object DefaultProject
        {
            get
            {
                // An unset project comes back as DBNull.Value rather than an empty string.
                if (myDefaultProject.Length == 0)
                    return DBNull.Value;
                return myDefaultProject;
            }
        }

        /// <summary>
        /// 取得目前使用的 Department
        /// </summary>
        public object DefaultDepartment
        {
            get
            {
                // Same DBNull rule as DefaultProject.
                if (myDefaultDepartment.Length == 0)
                    return DBNull.Value;
                return myDefaultDepartment;
            }            
        }

        public NetworkUserType NetworkUserType
        {
            get { return myNetworkUserType; }
        }

        #endregion
    }

    /// <summary>
    /// Base helper whose methods grant nothing; Create returns the SQL Server subclass, the one
    /// server type it accepts.
    /// </summary>
    public class DefaultAccessRightHelper
    {
        /// <summary>
        /// Nested inside the base, so it can read and fill the base's private tables and setting.
        /// </summary>
        public class DefaultAccessRightHelperSQL : DefaultAccessRightHelper
        {
            /// <summary>
            /// Loads the group and user ID lists once, when Create builds the helper, so IDs added
            /// later are not found. Rows.Find in AddAccessRight needs these tables to have a
            /// primary key; otherwise DataRowCollection.Find throws.
            /// </summary>
            protected override void LoadUserGroupTable()
            {
                myUserGroupTable = myDBSetting.GetDataTable("SELECT UserGroupID FROM UserGroup", true);
                myUserTable = myDBSetting.GetDataTable("SELECT UserID FROM Users", true);
            }

            /// <summary>
            /// Splits userGroup on commas and, for each ID found as a group or a user, inserts a
            /// (cmdID, ID) row unless one exists. The result counts the IDs found and handled,
            /// existing rows included. Example: "ADMIN,SALES,NOPE" with ADMIN and SALES known and
            /// SALES already granted inserts one row and returns 2. Split does not trim, so "
            /// SALES" would be looked up with its space.
            /// </summary>
            public override int AddAccessRight(string cmdID, string userGroup)
            {
                string[] userGroupIDs = userGroup.Split(',');
                int processed = 0;
                foreach (string userGroupID in userGroupIDs)
                {
                    // IDs found in neither table are skipped and not counted.
                    if (myUserGroupTable.Rows.Find(userGroupID) == null &&
                        myUserTable.Rows.Find(userGroupID) == null)
                        continue;
                    // An exception for one ID is swallowed; that ID is not counted and the loop
                    // goes on.
                    try
                    {
                        // Counting first keeps a pair from being inserted twice; the cast expects
                        // COUNT(*) to come back as an int.
                        if ((int)myDBSetting.ExecuteScalar("SELECT COUNT(*) FROM AccessRight WHERE CmdID=? AND UserID=?",
                            cmdID, userGroupID) == 0)
                        {
                            myDBSetting.ExecuteNonQuery("INSERT INTO AccessRight (CmdID, UserID) VALUES (@CmdID, @UserID)",
                                new SqlParameter("@CmdID", cmdID),
                                new SqlParameter("@UserID", userGroupID));
                        }
                        processed++;

                    }
                    catch { }
                }
                return processed;
            }

            /// <summary>
            /// Copies rights: gathers the non-empty UserIDs that hold fromCmdID, joins them with
            /// commas and passes them to AddAccessRight. Example: rows "ADMIN" and "SALES" build
            /// "ADMIN,SALES,", and cutting the last character gives "ADMIN,SALES".
            /// </summary>
            public override void AddAccessRightFromOther(string cmdID, string fromCmdID)
            {
                DataTable dt = myDBSetting.GetDataTable("SELECT UserID FROM AccessRight WHERE CmdID=@fromCmdID", false, new SqlParameter("@fromCmdID", fromCmdID)); 
                if (dt != null)
                {
                    StringBuilder usedGroupBuilder = new StringBuilder();
                    foreach (DataRow dr in dt.Rows)
                    {
                        string userGroupID = dr["UserID"].ToString();
                        if (userGroupID.Length > 0)
                        {
                            usedGroupBuilder.Append(userGroupID);
                            usedGroupBuilder.Append(",");
                        }
                    }
                    // Nothing is added when no non-empty ID was found.
                    if (usedGroupBuilder.Length > 0)
                        AddAccessRight(cmdID, usedGroupBuilder.ToString(0, usedGroupBuilder.Length - 1));
                }                
            }
        }

        #region Public Static Method

        /// <summary>
        /// Only MSSQL settings are accepted and any other type throws ArgumentException. The
        /// setting is stored before LoadUserGroupTable runs because the SQL loader reads it.
        /// </summary>
        public static DefaultAccessRightHelper Create(DBSetting aDbSetting)
        {
            DefaultAccessRightHelper result;
            if (aDbSetting.ServerType == DBServerType.MSSQL)
                result = new DefaultAccessRightHelperSQL();
            else
                throw new ArgumentException("Server type: " + aDbSetting.ServerType + " not supported.");

            result.myDBSetting = aDbSetting;
            result.LoadUserGroupTable();
            return result;
        }
        #endregion

        #region Protected Virtual method


        /// <summary>
        /// Filled in by the subclass; the base leaves both tables null.
        /// </summary>
        protected virtual void LoadUserGroupTable()
        {
        }

        #endregion

        #region Private Member Variables

        /// <summary>
        /// Read and filled only by the nested SQL subclass, which as a nested type can reach these
        /// private fields.
        /// </summary>
        private DataTable myUserGroupTable;
        private DataTable myUserTable;
        private DBSetting myDBSetting;

        #endregion

        /// <summary>
        /// Internal, so instances come from Create or from types in this assembly.
        /// </summary>
        internal DefaultAccessRightHelper()
        { }


        /// <summary>
        /// The base versions report 0 handled IDs and change nothing.
        /// </summary>
        public virtual int AddAccessRight(string cmdID, string userGroup)
        {
            return 0;
        }

        public virtual void AddAccessRightFromOther(string cmdID, string fromCmdID)
        {
        }
    }
}
