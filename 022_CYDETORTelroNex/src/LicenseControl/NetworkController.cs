/*
 * Enforces licensed concurrent-user limits by keeping one row per running client process in a
 * shared Session2 table, held in a separate database on the same SQL Server as the main data.
 * Create picks the SQL subclass and runs Initialize, which creates the database, table and any
 * missing columns and prepares a timer. Login purges stale rows, adds or refreshes this process's
 * row, counts live rows by kind against the module limits and saves; only then does the timer
 * start. Each tick calls ReRegister to refresh the row; if a re-login hits a limit, the timer
 * switches to a 10-second handler that keeps showing a session-expired dialog until the user logs
 * in again or the application exits.
 */
using System;
using System.Data;
using System.IO;
using System.Data.SqlClient;
using System.Management;
using System.Windows.Forms;
using System.Security.Permissions;
using System.Text;
using System.Timers;
using CYDETOR.Data;
using CYDETOR.Misc;
using CYDETOR.Net;
using CYDETOR.Application;
using CYDETOR.Localization;
using CYDETOR.TelroNex.Controller;

namespace CYDETOR.TelroNex.LicenseControl
{
    public class NetworkController
    {
        /// <summary>
        /// Name of the database that holds the session table; IsDbExist checks for this name, and
        /// the CREATE DATABASE text in CreateDatabase spells the same name literally, so the two
        /// must be kept equal.
        /// </summary>
        public const string DataBaseName = "A893478";
        /// <summary>
        /// Also the name LoadSessionData gives its DataTable, which is how SessionTable finds it in
        /// the data set; the SQL strings spell Session2 directly.
        /// </summary>
        public const string SessionTableName = "Session2";

        /// <summary>
        /// Setting for the main application database; it supplies the server name for the intranet
        /// test, the module limits, and the connection used to check for and create the session
        /// database.
        /// </summary>
        protected DBSetting myA2006DbSetting;
        /// <summary>
        /// Copy of the main setting pointed at DataBaseName; every read and write of Session2 goes
        /// through it, so the database must exist before it is used.
        /// </summary>
        protected DBSetting myA893478DbSetting;
        /// <summary>
        /// Filled only by LoadSessionTable; SessionTable reads it, so LoadSessionTable must have
        /// been called first.
        /// </summary>
        protected DataSet myNetworkControllerDataSet;
        /// <summary>
        /// Its Elapsed event carries either the register handler or the force-logout handler,
        /// swapped by ReRegister and ShowSessionExpiredDialog.
        /// </summary>
        private System.Timers.Timer myTimer;
        /// <summary>
        /// Non-null only while the session-expired dialog is open; the force-logout handler uses it
        /// so later ticks raise the open dialog instead of opening another.
        /// </summary>
        private FormLogoutMessage myLogoutForm;
        private Form myFormOwner;
        /// <summary>
        /// Text of the last limit failure, shown by the session-expired dialog.
        /// </summary>
        private string myNetworkControllerExceptionMessage;
        /// <summary>
        /// Set by each successful Login so ReRegister and the dialog can repeat the same login
        /// without the caller.
        /// </summary>
        private string myLastLoginUserId;
        private NetworkUserType myLastLoginUserType;
        /// <summary>
        /// Set by callers; Create does not assign it.
        /// </summary>
        private static NetworkController myDefaultNetworkController;

        public DataTable SessionTable { get { return myNetworkControllerDataSet.Tables[SessionTableName]; } }
        public Form FormOwner { get { return myFormOwner; } set { myFormOwner = value; } }

        internal NetworkController()
        {
        }

        public static NetworkController DefaultNetworkController { get { return myDefaultNetworkController; } set { myDefaultNetworkController = value; } }

        /// <summary>
        /// Only SQL servers are supported; any other server type throws ArgumentException before
        /// the server is touched. Initialize runs here, so creating a controller can create the
        /// session database and table on the server.
        /// </summary>
        public static NetworkController Create(DBSetting dbSetting)
        {
            NetworkController result;

            if (dbSetting.ServerType == DBServerType.SQL)
                result = new NetworkContollerSql();
            else
                throw new ArgumentException("Server type: " + dbSetting.ServerType + " not supported.");

            result.myA2006DbSetting = dbSetting;
            result.Initialize();

            return result;
        }

        /// <summary>
        /// Order matters: the database must exist before IsTableExist, which queries through the
        /// session setting. Older tables gain the UserType and AppVersion columns here. The timer
        /// is created but not enabled until Login succeeds.
        /// </summary>
        private void Initialize()
        {
            myNetworkControllerExceptionMessage = "";

            //Create 893478 and Log Table
            myA893478DbSetting = myA2006DbSetting.CopyWithNewDBName(DataBaseName);

            if (!IsDbExist())
            {
                CreateDatabase(DataBaseName);
            }

            if (!IsTableExist())
            {
                CreateTable();
            }
            else
            {
                if (!IsUserTypeColumnExist())
                {
                    CreateUserTypeColumn();
                }
                if (!IsAppVersionColumnExist())
                {
                    CreateAppVersionColumn();
                }
            }

            //Register periodically.
            myTimer = new System.Timers.Timer(new TimeSpan(0, 9, 30).TotalMilliseconds);
            myTimer.Elapsed += new ElapsedEventHandler(myTimerRegister_Elapsed);
        }

        /// <summary>
        /// Returns a random integer kept in login.key under the application data path, created on
        /// first call, so a restarted process gets the same value and can find its own session row
        /// again; the value is one of the four key columns.
        /// </summary>
        private int GetPrivateKey()
        {
            int result;

            FileStream fis = null;

            //Create file "login.key" to store a unique key for this computer.
            string keyDir = PathHelper.ApplicationDataPath;
            if (!Directory.Exists(keyDir))
                Directory.CreateDirectory(keyDir);

            keyDir += @"\login.key";

            if (File.Exists(keyDir))
            {
                fis = File.OpenRead(keyDir);
                result = new BinaryReader(fis).ReadInt32();
                fis.Close();
                return result;
            }

            System.Threading.Thread.Sleep(1);
            result = new Random().Next();

            try
            {
                fis = File.OpenWrite(keyDir);
                new BinaryWriter(fis).Write(result);
            }
            finally
            {
                if (fis != null)
                    fis.Close();
            }

            return result;
        }

        /// <summary>
        /// The Windows session id of this process, which separates the same user on one machine
        /// running in different sessions; -1 if it cannot be read.
        /// </summary>
        private int GetSessionId()
        {
            try
            {
                return System.Diagnostics.Process.GetCurrentProcess().SessionId;
            }
            catch
            {
                return -1;
            }
        }

        /// <summary>
        /// Messages for Login's limit failures; the placeholders are filled in the order of the
        /// argument arrays passed there, with the product name last.
        /// </summary>
        [LocalizableString]
        internal enum NetworkControllerUtilsStringId
        {
            [DefaultString("{0} internet user(s) already login to {2} but your current license only allow {1} internet user(s).")]
            InternetUsersAlreadyLogined,
            [DefaultString("{0} network user(s) and {1} internet user(s) already login to {4} but your current license only allow {2} network user(s) and {3} internet user(s).")]
            NetworkAndInternetUsersAlreadyLogined,
            [DefaultString("{0} 'account only' network user(s)' already login to {2} but your current license only allow {1} 'account only' network user(s).")]
            AccountOnlyNetworkUsersAlreadyLogined,
            [DefaultString("{0} 'stock only' network user(s)' already login to {2} but your current license only allow {1} 'stock only' network user(s).")]
            StockOnlyNetworkUsersAlreadyLogined
        }

        /// <summary>
        /// One-letter code stored in the char(1) UserType column; Full and any other value become
        /// "F". Login's count treats every code other than "A" or "S", including NULL from rows
        /// written before the column existed, as a full user.
        /// </summary>
        private string NetworkUserTypeToString(NetworkUserType userType)
        {
            return userType == NetworkUserType.StockOnly ? "S" : userType == NetworkUserType.AccountOnly ? "A" : "F";
        }

        /// <summary>
        /// Counts include the row for this process itself, so a limit of N is exceeded when the
        /// count reaches N + 1. Deleted or rejected rows are only written by SaveSessionData; a
        /// thrown limit failure leaves the new or changed row unsaved.
        /// </summary>
        public void Login(string userId, NetworkUserType userType)
        {
            bool AtInternet = !NetHelper.IsIntranetHost(myA2006DbSetting.ServerName);
            int privateKey = GetPrivateKey();
            int sessionId = GetSessionId();
            DataTable tableData = LoadSessionData();
            bool needSave = false;

            //Clean up time-out sessions.
            foreach (DataRow row in tableData.Rows)
            {
                // CurrentDateTime is the server's GETDATE() from LoadSessionData and LastModified
                // is also set by the server, so both times come from one clock. Example:
                // LastModified 10:00 and CurrentDateTime 10:11 gives 11 minutes, over the limit,
                // so the row is deleted; a LastModified later than server time gives a negative
                // span and is deleted too.
                TimeSpan diff = CYDETOR.Data.Convert.ToDateTime(row["CurrentDateTime"]) - CYDETOR.Data.Convert.ToDateTime(row["LastModified"]);
                if (diff > new TimeSpan(0, 10, 0) || diff < TimeSpan.Zero)
                {
                    row.Delete();
                    needSave = true;
                }
            }
            // Purged rows are saved at once, so the cleanup persists even if a limit check below
            // throws.
            if (needSave)
                SaveSessionData(tableData);

            //get or add a session row
            DataRow sessionRow = tableData.Rows.Find(new object[] { Environment.MachineName, privateKey, Environment.UserName, sessionId });

            // Find matches on the four columns that form the table's primary key, so the loaded
            // table must carry that key.
            if (sessionRow == null)
            {
                sessionRow = tableData.NewRow();
                sessionRow["ComputerName"] = Environment.MachineName;
                sessionRow["PrivateKey"] = privateKey;
                sessionRow["UserName"] = Environment.UserName;
                sessionRow["SessionId"] = sessionId;
                sessionRow["UserID"] = userId;
                sessionRow["UserType"] = NetworkUserTypeToString(userType);
                sessionRow["IsInternet"] = AtInternet;
                // The insert SQL sets LastModified with GETDATE(), so this local time stays only
                // in memory; AppVersion is written only for a new row, because the update SQL
                // leaves it unchanged.
                sessionRow["LastModified"] = DateTime.Now;
                sessionRow["AppVersion"] = CYDETOR.Application.ProductVersion.GetFullProductVersion();    

                sessionRow.EndEdit();
                tableData.Rows.Add(sessionRow);
            }
            else
            {
                sessionRow.BeginEdit();
                sessionRow["UserID"] = userId;
                sessionRow["UserType"] = NetworkUserTypeToString(userType);
                sessionRow["IsInternet"] = AtInternet;
                sessionRow["LastModified"] = DateTime.Now;    
                sessionRow.EndEdit();
            }

            //count netowrk users and internet users
            int networkAccountUsers = 0;
            int networkStockUsers = 0;
            int networkUsers = 0;
            int internetUsers = 0;

            // Rows marked Deleted are skipped; reading their current values would throw. Internet
            // rows count as internet users whatever their UserType.
            foreach (DataRow row in tableData.Rows)
            {
                if (row.RowState == DataRowState.Deleted)
                    continue;

                int netUserInternet = CYDETOR.Data.Convert.ToInt32(row["IsInternet"]);

                if (netUserInternet > 0)
                    internetUsers++;
                else
                {
                    string netUserType = row["UserType"].ToString();
                    if (netUserType == "A")
                        networkAccountUsers++;
                    else if (netUserType == "S")
                        networkStockUsers++;
                    else
                        networkUsers++;
                }
            }

            ModuleController modules = ModuleControl.GetOrCreate(myA2006DbSetting).ModuleController;

            // Example: internet limit 2 with two internet users already in the table gives
            // internetUsers 3, which exceeds 2 and throws; the message subtracts one to report the
            // users already logged in. The second check pools full network and internet users
            // against the combined limit.
            if (AtInternet)
            {
                if (internetUsers > modules.InternetUsers)
                    throw new NetworkControllerException(Localizer.GetString(NetworkControllerUtilsStringId.InternetUsersAlreadyLogined, new object[] { internetUsers - 1, modules.InternetUsers, OEM.GetCurrentOEM().ProductName }));

                if (networkUsers + internetUsers > modules.NetworkUsers + modules.InternetUsers)
                    throw new NetworkControllerException(Localizer.GetString(NetworkControllerUtilsStringId.NetworkAndInternetUsersAlreadyLogined, new object[] { networkUsers, internetUsers - 1, modules.NetworkUsers, modules.InternetUsers, OEM.GetCurrentOEM().ProductName }));
            }
            else
            {
                // On the intranet, account-only and stock-only users are checked only against
                // their own limits; full users share the combined pool. Example: network limit 3
                // and internet limit 1 with three full network users and one internet user present
                // gives 4 + 1 = 5 against 4, so a new full user is refused.
                if (userType == NetworkUserType.AccountOnly)
                {
                    if (networkAccountUsers > modules.AccountOnlyNetworkUsers)
                        throw new NetworkControllerException(Localizer.GetString(NetworkControllerUtilsStringId.AccountOnlyNetworkUsersAlreadyLogined, new object[] { networkAccountUsers, modules.AccountOnlyNetworkUsers, OEM.GetCurrentOEM().ProductName }));
                }
                else if (userType == NetworkUserType.StockOnly)
                {
                    if (networkStockUsers > modules.StockOnlyNetworkUsers)
                        throw new NetworkControllerException(Localizer.GetString(NetworkControllerUtilsStringId.StockOnlyNetworkUsersAlreadyLogined, new object[] { networkStockUsers, modules.StockOnlyNetworkUsers, OEM.GetCurrentOEM().ProductName }));
                }
                else if (networkUsers + internetUsers > modules.NetworkUsers + modules.InternetUsers)
                {
                    throw new NetworkControllerException(Localizer.GetString(NetworkControllerUtilsStringId.NetworkAndInternetUsersAlreadyLogined, new object[] { networkUsers, internetUsers, modules.NetworkUsers, modules.InternetUsers, OEM.GetCurrentOEM().ProductName }));
                }
            }

            // Reached only when every check passes; the timer then starts the periodic refresh.
            SaveSessionData(tableData);

            myLastLoginUserId = userId;
            myLastLoginUserType = userType;
            myTimer.Enabled = true;
            myTimer.Start();
        }

        /// <summary>
        /// Finds the row by recomputing the same four key values Login used; the return value is
        /// true whenever DeleteSessionData returns.
        /// </summary>
        public bool Logout()
        {
            DeleteSessionData(Environment.MachineName, GetPrivateKey(), Environment.UserName, GetSessionId());

            myTimer.Enabled = false;

            return true;
        }

        /// <summary>
        /// Timer callback path. An update that matches no row means the row is gone, for example
        /// purged by another client's Login after more than ten minutes without refresh, so a full
        /// Login re-checks the limits before the row is added back.
        /// </summary>
        public bool ReRegister()
        {
            bool AtInternet = !NetHelper.IsIntranetHost(myA2006DbSetting.ServerName);

            try
            {
                if (!UpdateSessionData(Environment.MachineName, GetPrivateKey(), Environment.UserName, GetSessionId(), myLastLoginUserId, myLastLoginUserType, AtInternet))
                {
                    try
                    {
                        Login(myLastLoginUserId, myLastLoginUserType);
                    }
                    catch (NetworkControllerException ex)
                    {
                        myNetworkControllerExceptionMessage = ex.Message;
                        // Both handlers are removed before the force-logout one is added; removing
                        // a handler that is not attached does nothing, so the timer ends up with
                        // exactly one handler however often this runs.
                        myTimer.Elapsed -= new ElapsedEventHandler(myTimerRegister_Elapsed);
                        myTimer.Elapsed -= new ElapsedEventHandler(myTimerForceLogout_Elapsed);
                        myTimer.Elapsed += new ElapsedEventHandler(myTimerForceLogout_Elapsed);
                        // Every 10 seconds the force-logout handler shows the dialog or raises the
                        // one already open.
                        myTimer.Interval = new TimeSpan(0, 0, 10).TotalMilliseconds;
                        return false;
                    }
                }
            }
            catch (DataAccessException)
            {
                //do nothing.
            }
            // A DataAccessException is swallowed, so a passing database error leaves the register
            // handler in place and reports true; false comes only from a refused re-login.
            return true;
        }

        /// <summary>
        /// Reads every non-null AppVersion and keeps the one CompareVersionString ranks highest;
        /// starting from an empty string, it returns empty when no row has a version.
        /// </summary>
        public string GetHighestApplicationVersion()
        {
            DataTable tableData = myA893478DbSetting.GetDataTable("SELECT AppVersion FROM Session2 WHERE AppVersion IS NOT NULL", true);
            string highest = "";

            foreach (DataRow row in tableData.Rows)
            {
                if (CYDETOR.Misc.StringHelper.CompareVersionString(highest, row["AppVersion"].ToString()) < 0)
                {
                    highest = row["AppVersion"].ToString();
                }
            }

            return highest;
        }

        /// <summary>
        /// Returns true when any row has an empty or NULL version, any row ranks below this build's
        /// version, or this build ranks below the highest stored version; highestAppVersion is
        /// filled only in that last case and is empty otherwise. Rows are not filtered, so NULL
        /// versions count here.
        /// </summary>
        public bool CheckApplicatonVersion(out string highestAppVersion)
        {
            DataTable tableData = myA893478DbSetting.GetDataTable("SELECT AppVersion FROM Session2", true);

            string currVersion = CYDETOR.Application.ProductVersion.GetFullProductVersion();
            bool needAlert = false;
            string highest = "";

            foreach (DataRow row in tableData.Rows)
            {
                string version = row["AppVersion"].ToString();

                if (version.Length == 0 || CYDETOR.Misc.StringHelper.CompareVersionString(version, currVersion) < 0)
                    needAlert = true;

                if (CYDETOR.Misc.StringHelper.CompareVersionString(highest, version) < 0)
                {
                    highest = version;
                }
            }

            if (CYDETOR.Misc.StringHelper.CompareVersionString(currVersion, highest) < 0)
            {
                highestAppVersion = highest;
                needAlert = true;
            }
            else
                highestAppVersion = "";
            return needAlert;
        }

        private void myTimerRegister_Elapsed(object sender, ElapsedEventArgs e)
        {
            ReRegister();
        }

        /// <summary>
        /// Later ticks that arrive while the modal dialog is open only bring it forward.
        /// </summary>
        private void myTimerForceLogout_Elapsed(object sender, ElapsedEventArgs e)
        {
            if (myLogoutForm == null)
                ShowSessionExpiredDialog();
            else
            {
                myLogoutForm.BringToFront();
                myLogoutForm.Activate();
            }
        }

        /// <summary>
        /// Answering Yes retries the saved login; on success the timer goes back to the register
        /// handler at 9.5 minutes. If the retry is refused, the new message is stored and the next
        /// 10-second tick opens a fresh dialog with it; any other answer exits the application.
        /// </summary>
        private void ShowSessionExpiredDialog()
        {
            myLogoutForm = new FormLogoutMessage(myNetworkControllerExceptionMessage);
            try
            {
                if (myFormOwner != null)
                {
                    myFormOwner.BringToFront();
                    myFormOwner.Activate();
                }
                if (myLogoutForm.ShowDialog(myFormOwner) == DialogResult.Yes)
                {
                    try
                    {
                        Login(myLastLoginUserId, myLastLoginUserType);
                        myTimer.Elapsed -= new ElapsedEventHandler(myTimerForceLogout_Elapsed);
                        myTimer.Elapsed -= new ElapsedEventHandler(myTimerRegister_Elapsed);
                        myTimer.Elapsed += new ElapsedEventHandler(myTimerRegister_Elapsed);
                        myTimer.Interval = new TimeSpan(0, 9, 30).TotalMilliseconds;
                    }
                    catch (NetworkControllerException ex)
                    {
                        myNetworkControllerExceptionMessage = ex.Message;
                        // A return inside try still runs the finally block, so the dialog
                        // reference is cleared and the next tick can show a new one.
                        return;
                    }
                    catch (DataAccessException)
                    {
                        return;
                    }
                }
                else
                    CommandCenter.ExitApplication();
            }
            finally
            {
                // Clearing the reference is what lets the force-logout handler open the next
                // dialog instead of raising a disposed one.
                myLogoutForm.Dispose();
                myLogoutForm = null;
            }
        }

        /// <summary>
        /// Replaces the data set with a fresh snapshot of every session row, which SessionTable
        /// then exposes.
        /// </summary>
        public void LoadSessionTable()
        {
            myNetworkControllerDataSet = new DataSet();
            myNetworkControllerDataSet.Tables.Add(LoadSessionData());
        }

        /// <summary>
        /// Deletes the row with the given key, which can belong to another process, then reloads so
        /// SessionTable no longer shows it.
        /// </summary>
        public void SaveSessionDelete(string machineName, int privateKey, string userName, int sessionId)
        {
            DeleteSessionData(machineName, privateKey, userName, sessionId);

            LoadSessionTable();
        }

        /// <summary>
        /// SQL Server implementation; every write matches on the four key columns, and inserts and
        /// updates set LastModified with the server's GETDATE(), the same clock LoadSessionData
        /// reports as CurrentDateTime.
        /// </summary>
        public sealed class NetworkContollerSql : NetworkController
        {
            private const string CountSessionSql = "SELECT COUNT(*) FROM Session2 ";
            private const string UpdateSessionSql = "UPDATE Session2 SET UserID = @UserID, UserType = @UserType, IsInternet = @IsInternet, LastModified = GETDATE() WHERE ComputerName = @ComputerName AND PrivateKey = @PrivateKey AND UserName = @UserName AND SessionId = @SessionId ";
            private const string InsertSessionSql = "INSERT INTO Session2 (ComputerName, PrivateKey, UserName, SessionId, UserID, UserType, IsInternet, AppVersion, LastModified) VALUES (@ComputerName, @PrivateKey, @UserName, @SessionId, @UserID, @UserType, @IsInternet, @AppVersion, GETDATE()) ";
            private const string DeleteSessionSql = "DELETE FROM Session2 WHERE ComputerName = @ComputerName AND PrivateKey = @PrivateKey AND UserName = @UserName AND SessionId = @SessionId ";

            internal NetworkContollerSql()
            {
            }

            /// <summary>
            /// Runs through the main setting, since the session database may not exist yet.
            /// </summary>
            protected override bool IsDbExist()
            {
                return ((int)myA2006DbSetting.ExecuteScalar("SELECT COUNT(*) FROM master.dbo.sysdatabases WHERE name = ?", DataBaseName)) > 0;
            }

            protected override bool IsTableExist()
            {
                return ((int)myA893478DbSetting.ExecuteScalar("SELECT COUNT(*) FROM INFORMATION_SCHEMA.TABLES WHERE " +
                    "TABLE_TYPE='BASE TABLE' AND TABLE_NAME='Session2'")) > 0;
            }

            protected override bool IsUserTypeColumnExist()
            {
                return ((int)myA893478DbSetting.ExecuteScalar("SELECT COUNT(*) FROM INFORMATION_SCHEMA.COLUMNS WHERE TABLE_NAME = 'Session2' AND COLUMN_NAME = 'UserType'")) > 0;
            }

            protected override bool IsAppVersionColumnExist()
            {
                return ((int)myA893478DbSetting.ExecuteScalar("SELECT COUNT(*) FROM INFORMATION_SCHEMA.COLUMNS WHERE TABLE_NAME = 'Session2' AND COLUMN_NAME = 'AppVersion'")) > 0;
            }

            /// <summary>
            /// Builds a batch that finds the server's data folder, through sp_MSget_setup_paths on
            /// SQL Server 2000 and otherwise from the path of master.mdf, then creates the database
            /// with data and log files named A followed by fileIndex. A failed attempt, such as a
            /// file name already taken, moves to the next index: 893478 first, and after the 21st
            /// failure, at 893498, tryCount reaches 21 and the error is rethrown. The database name
            /// in CREATE is written literally; dbName is used only for AUTO_CLOSE.
            /// </summary>
            protected override void CreateDatabase(string dbName)
            {
                int fileIndex = 893478;
                int tryCount = 0;

                SqlConnection connection = new SqlConnection(myA2006DbSetting.ConnectionString);
                SqlCommand command = new SqlCommand();
                command.Connection = connection;
                try
                {
                    connection.Open();
                    while (true)
                    {
                        try
                        {
                            StringBuilder sb = new StringBuilder();
                            sb.AppendFormat("DECLARE @sql_path nvarchar(256);");
                            sb.AppendFormat("DECLARE @data_path nvarchar(256);");
                            sb.AppendFormat("");
                            sb.AppendFormat("IF (SUBSTRING(@@VERSION, 1, 26)  = 'Microsoft SQL Server  2000')");
                            sb.AppendFormat("\tBEGIN");
                            sb.AppendFormat("\t\tEXECUTE sp_MSget_setup_paths @sql_path OUT , @data_path OUT;");
                            sb.AppendFormat("\t\tSET @data_path = @data_path +'\\Data\\'");
                            sb.AppendFormat("\tEND ");
                            sb.AppendFormat("ELSE");
                            sb.AppendFormat("\tBEGIN");
                            sb.AppendFormat("\t\tSET @data_path = (SELECT SUBSTRING(physical_name, 1, CHARINDEX(N'master.mdf', LOWER(physical_name)) - 1)");
                            sb.AppendFormat("\t\t\t\t\t\t\t\t\t  FROM master.sys.master_files");
                            sb.AppendFormat("\t\t\t\t\t\t\t\t\t  WHERE database_id = 1 AND file_id = 1);");
                            sb.AppendFormat("\tEND");
                            sb.AppendFormat(" ");
                            sb.AppendFormat("EXECUTE ('CREATE DATABASE A893478");
                            sb.AppendFormat(" ON ");
                            sb.AppendFormat("( NAME = A893478_dat,");
                            sb.AppendFormat(string.Format("    FILENAME = '''+ @data_path + 'A{0}.mdf'',", fileIndex.ToString()));
                            sb.AppendFormat("    SIZE = 5,");
                            sb.AppendFormat("    FILEGROWTH = 5 )");
                            sb.AppendFormat("LOG ON");
                            sb.AppendFormat("( NAME = A893478_log,");
                            sb.AppendFormat(string.Format("    FILENAME = '''+ @data_path + 'A{0}.ldf'',", fileIndex.ToString()));
                            sb.AppendFormat("    SIZE = 5MB,");
                            sb.AppendFormat("    FILEGROWTH = 5MB )'");
                            sb.AppendFormat(");");
                            command.CommandText = sb.ToString();
                            command.ExecuteNonQuery();
                            break;
                        }
                        catch
                        {
                            fileIndex += 1;
                            tryCount++;
                            if (tryCount > 20)
                                throw;
                        }
                    }

                    // Turning AUTO_CLOSE off is attempted, and any failure is ignored, so the
                    // database still counts as created.
                    try
                    {
                        //Disable Auto Close
                        command.CommandText = string.Format("ALTER DATABASE [{0}] SET AUTO_CLOSE OFF", dbName);
                        command.ExecuteNonQuery();
                    }
                    catch
                    {
                        //do nothing
                    }
                }
                catch (SqlException ex)
                {
                    // Any SqlException is passed to DataError.HandleSqlException and then
                    // rethrown; the connection is closed in every case.
                    DataError.HandleSqlException(ex);
                    throw;
                }
                finally
                {
                    connection.Close();
                    connection.Dispose();
                }
            }
            
            /// <summary>
            /// The primary key is the four columns that identify one client process. Values longer
            /// than the column sizes, such as a UserID over 10 characters or an AppVersion over 20,
            /// fail on insert. TimeStart is filled only by its default.
            /// </summary>
            protected override void CreateTable()
            {
                StringBuilder sb = new StringBuilder();


                sb.AppendFormat("CREATE TABLE [dbo].[Session2](");
                sb.AppendFormat("\t\t[ComputerName] [nvarchar](40) NOT NULL,");
                sb.AppendFormat("\t\t[PrivateKey] [int] NOT NULL,");
                sb.AppendFormat("\t\t[UserName] [nvarchar](20) NOT NULL,");
                sb.AppendFormat("\t\t[SessionId] [int] NOT NULL,");
                sb.AppendFormat("\t\t[UserID] [nvarchar](10) NOT NULL,");
                sb.AppendFormat("\t\t[TimeStart] [datetime] NULL DEFAULT (getdate()),");
                sb.AppendFormat("\t\t[UserType] [char](1) NULL,");
                sb.AppendFormat("\t\t[IsInternet] [bit] NOT NULL,");
                sb.AppendFormat("\t\t[AppVersion] [varchar](20) NULL,");
                sb.AppendFormat("\t\t[LastModified] [datetime] NULL DEFAULT (getdate()),");
                sb.AppendFormat("PRIMARY KEY NONCLUSTERED ");
                sb.AppendFormat("(");
                sb.AppendFormat("\t\t[ComputerName] ASC,");
                sb.AppendFormat("\t\t[PrivateKey] ASC,");
                sb.AppendFormat("\t\t[UserName] ASC,");
                sb.AppendFormat("\t\t[SessionId] ASC");
                sb.AppendFormat(") ON [PRIMARY]");
                sb.AppendFormat(") ON [PRIMARY]");

                myA893478DbSetting.ExecuteNonQuery(sb.ToString());
            }

            /// <summary>
            /// The guard makes a repeat call a no-op; the new column is nullable, so existing rows
            /// get NULL, which Login counts as a full user.
            /// </summary>
            protected override void CreateUserTypeColumn()
            {
                myA893478DbSetting.ExecuteNonQuery("if not exists (SELECT * FROM dbo.syscolumns WHERE id = object_id('Session2') AND name = 'UserType') ALTER TABLE [dbo].[Session2] ADD UserType [char](1) NULL");
            }

            /// <summary>
            /// Existing rows get NULL here, which CheckApplicatonVersion treats as an outdated
            /// version.
            /// </summary>
            protected override void CreateAppVersionColumn()
            {
                myA893478DbSetting.ExecuteNonQuery("if not exists (SELECT * FROM dbo.syscolumns WHERE id = object_id('Session2') AND name = 'AppVersion') ALTER TABLE [dbo].[Session2] ADD AppVersion [varchar](20) NULL");
            }

            protected override DataTable LoadSessionData()
            {
                DataTable tableData = new DataTable("Session2");
                // CurrentDateTime is the server's time at the moment of the query, added to each
                // row so Login can measure row age without the local clock.
                myA893478DbSetting.LoadDataTable(tableData, "SELECT *, GETDATE() AS CurrentDateTime FROM Session2", true);
                return tableData; 
            }

            protected override void SaveSessionData(DataTable tableSave)
            {
                // The base method is empty.
                base.SaveSessionData(tableSave);
                // Deletes, inserts and updates run in one transaction, so a failure partway
                // commits none of them.
                DBSetting newDbSetting = myA893478DbSetting.StartTransaction();
                try
                {
                    newDbSetting.CreateCommand("SELECT COUNT(*) FROM Session2");

                    //do delete
                    foreach (DataRow row in tableSave.Rows)
                    {
                        // Deleted rows can be read only through their Original values; reading the
                        // current version of a deleted row throws.
                        if (row.RowState == DataRowState.Deleted)
                        {
                            SqlCommand delCommand = newDbSetting.CreateCommand(DeleteSessionSql);
                            delCommand.Parameters.AddWithValue("@ComputerName", row["ComputerName", DataRowVersion.Original]);
                            delCommand.Parameters.AddWithValue("@PrivateKey", row["PrivateKey", DataRowVersion.Original]);
                            delCommand.Parameters.AddWithValue("@UserName", row["UserName", DataRowVersion.Original]);
                            delCommand.Parameters.AddWithValue("@SessionId", row["SessionId", DataRowVersion.Original]);
                            delCommand.ExecuteNonQuery();
                        }
                    }

                    //do insert, and update
                    foreach (DataRow row in tableSave.Select())
                    {
                        if (row.RowState == DataRowState.Added)
                        {
                            SqlCommand insCommand = newDbSetting.CreateCommand(InsertSessionSql);
                            insCommand.Parameters.AddWithValue("@ComputerName", row["ComputerName"]);
                            insCommand.Parameters.AddWithValue("@PrivateKey", row["PrivateKey"]);
                            insCommand.Parameters.AddWithValue("@UserName", row["UserName"]);
                            insCommand.Parameters.AddWithValue("@SessionId", row["SessionId"]);
                            insCommand.Parameters.AddWithValue("@UserID", row["UserID"]);
                            insCommand.Parameters.AddWithValue("@UserType", row["UserType"]);
                            insCommand.Parameters.AddWithValue("@IsInternet", row["IsInternet"]);
                            insCommand.Parameters.AddWithValue("@AppVersion", row["AppVersion"]);
                            insCommand.ExecuteNonQuery();
                        }
                        else if (row.RowState == DataRowState.Modified)
                        {
                            SqlCommand updCommand = newDbSetting.CreateCommand(UpdateSessionSql);
                            updCommand.Parameters.AddWithValue("@ComputerName", row["ComputerName"]);
                            updCommand.Parameters.AddWithValue("@PrivateKey", row["PrivateKey"]);
                            updCommand.Parameters.AddWithValue("@UserName", row["UserName"]);
                            updCommand.Parameters.AddWithValue("@SessionId", row["SessionId"]);
                            updCommand.Parameters.AddWithValue("@UserID", row["UserID"]);
                            updCommand.Parameters.AddWithValue("@UserType", row["UserType"]);
                            updCommand.Parameters.AddWithValue("@IsInternet", row["IsInternet"]);
                            updCommand.ExecuteNonQuery();
                        }
                    }

                    newDbSetting.Commit();
                }
                catch (SqlException ex)
                {
                    // The SqlException is passed to DataError and not rethrown, so the caller
                    // carries on as if the save had succeeded; EndTransaction runs either way.
                    DataError.HandleSqlException(ex);
                }
                finally
                {
                    newDbSetting.EndTransaction();
                }
            }

            /// <summary>
            /// A key that matches no row is not an error; the result is always true.
            /// </summary>
            protected override bool DeleteSessionData(string machineName, int privateKey, string userName, int sessionId)
            {
                myA893478DbSetting.ExecuteNonQuery(DeleteSessionSql, 
                    new SqlParameter("@ComputerName", machineName),
                    new SqlParameter("@PrivateKey", privateKey),
                    new SqlParameter("@UserName", userName),
                    new SqlParameter("@SessionId", sessionId));

                return true;
            }

            /// <summary>
            /// The four-column key is the primary key, so the update touches zero or one row; true
            /// means exactly one. Zero tells ReRegister the row is gone and a full Login is needed.
            /// </summary>
            protected override bool UpdateSessionData(string machineName, int privateKey, string userName, int sessionId, string userId, NetworkUserType userType, bool isInternet)
            {                
                return myA893478DbSetting.ExecuteNonQuery(UpdateSessionSql,
                    new SqlParameter("@ComputerName", machineName),
                    new SqlParameter("@PrivateKey", privateKey),
                    new SqlParameter("@UserName", userName),
                    new SqlParameter("@SessionId", sessionId),
                    new SqlParameter("@UserID", userId),
                    new SqlParameter("@UserType", NetworkUserTypeToString(userType)),
                    new SqlParameter("@IsInternet", isInternet)) == 1;
            }
        }

        protected virtual NetworkUserType GetNetworkUserType(string userId)
        {
            return NetworkUserType.Full;
        }

        /// <summary>
        /// The base data methods are empty defaults that report nothing existing and store nothing;
        /// Create only returns NetworkContollerSql, which overrides each of them, and a null
        /// LoadSessionData result would make Login fail.
        /// </summary>
        protected virtual bool IsDbExist()
        {
            return false;
        }

        protected virtual bool IsTableExist() 
        { 
            return false; 
        }

        protected virtual bool IsUserTypeColumnExist()
        {
            return false;
        }

        protected virtual bool IsAppVersionColumnExist()
        {
            return false;
        }

        protected virtual void CreateDatabase(string dbName)
        {
        }

        protected virtual void CreateTable() 
        {
        }

        protected virtual void CreateUserTypeColumn()
        {
        }

        protected virtual void CreateAppVersionColumn()
        {
        }

        protected virtual DataTable LoadSessionData()
        {
            return null;
        }

        protected virtual void SaveSessionData(DataTable tableSave)
        {
        }

        protected virtual bool DeleteSessionData(string machineName, int privateKey, string userName, int sessionId) 
        {
            return true;
        }

        protected virtual bool UpdateSessionData(string machineName, int privateKey, string userName, int sessionId, string userId, NetworkUserType userType, bool isInternet) 
        {
            return true;
        }
    }

    /// <summary>
    /// Raised by Login when a limit is exceeded; ReRegister and the session-expired dialog catch
    /// this type specifically to enter or stay in the force-logout state.
    /// </summary>
    [Serializable]
    public class NetworkControllerException : AppException
    {
        public NetworkControllerException()
            : base()
        {
        }

        public NetworkControllerException(string message)
            : base(message)
        {
        }
    }
}
