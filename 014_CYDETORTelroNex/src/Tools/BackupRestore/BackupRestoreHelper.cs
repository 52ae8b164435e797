/*
 * Backs up and restores SQL Server databases and packs, unpacks and encrypts the resulting files.
 * Server-side work (file checks, directory creation and deletion, backup, reading a backup's file
 * list, restore) runs as T-SQL over a new SqlConnection built from DBSetting.ConnectionString,
 * opened and closed within each call, so paths are seen from the SQL Server machine. A restore
 * goes through ProcessDBFileList, which assigns free target paths, before RestoreDatabase, which
 * turns those rows into MOVE clauses. Local work covers copying, moving, deleting, WinRAR, zip,
 * and Rijndael encryption sharing the static myIV array. Most instance methods report failures
 * through HandleError, whose two flags decide between a dialog, a thrown Exception, both or
 * neither.
 */
namespace CYDETOR.TelroNex.Tools.BackupRestore
{
    #region Using Directives

    using System;
    using System.Collections;
    using System.ComponentModel;
    using System.Data;
    using System.Data.SqlClient;
    using System.Diagnostics;
    using System.IO;
    using System.Net;
    using System.Net.Sockets;
    using System.Runtime.InteropServices;
    using System.Security.Cryptography;
    using System.ServiceModel;
    using System.Text;
    using System.Text.RegularExpressions;
    using System.Threading;
    using System.Windows.Forms;

    using CYDETOR.TelroNex.Tools.BackupServiceReference;
    using CYDETOR.Application;
    using CYDETOR.Data;
    using CYDETOR.Localization;
    using CYDETOR.Misc;
    using Schematrix;


    #endregion

    /// <summary>
    ///  Backup or restore database helper class
    /// </summary>
    public class BackupRestoreHelper
    {
        #region Data Members

        /// <summary>
        /// Owner window for the dialogs shown by HandleError; the static DeleteFile builds an
        /// instance with null here, so its dialogs would have no owner.
        /// </summary>
        private Form myFormOwner;
        /// <summary>
        /// Win32 error codes compared with Win32Exception.NativeErrorCode in RarFile and UnRar to
        /// pick a hint about a wrong path or missing permissions.
        /// </summary>
        private const int ERROR_FILE_NOT_FOUND = 2;
        private const int ERROR_ACCESS_DENIED = 5;
        public const string DEFAULTWINRARDIRECTORY = "C:\\Program Files\\WinRAR";
        /// <summary>
        /// Shared 16-byte array: EncryptFile and DecryptFile use it as the Rijndael IV, while
        /// EncryptPassword and DecryptPassword use it as the key, so any change stops every file
        /// and string written with it from being read back.
        /// </summary>
        private static byte[] myIV = new byte[16];
        #endregion

        #region External Methods
        /// <summary>
        /// Win32 disk-space query used by GetDiskFreeSpace.
        /// </summary>
        [DllImport("kernel32.dll", EntryPoint = "GetDiskFreeSpaceEx")]
        private static extern bool GetDiskFreeSpaceEx(string lpDirectoryName, out ulong lpFreeBytesAvailable, out ulong lpTotalNumberOfBytes, out ulong lpTotalNumberOfFreeBytes);
        /// <summary>
        /// ANSI entry point of the Win32 drive-type query; IsRomDriveType passes it the root
        /// returned by Directory.GetDirectoryRoot.
        /// </summary>
        [DllImport("kernel32.dll", EntryPoint = "GetDriveTypeA")]
        private static extern int GetDriveType(string nDrive);
        #endregion

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="BackupRestoreHelper" /> class.
        /// </summary>
        /// <param name="formOwner">The form owner.</param>
        public BackupRestoreHelper(Form formOwner)
        {
            myFormOwner = formOwner;
        }

        #endregion

        #region Public Method

        /// <summary>
        /// Setups the backup/restore service binding.
        /// </summary>
        /// <returns>BasicHttpBinding</returns>
        public static BasicHttpBinding SetupServiceBinding()
        {
            // Builds the binding for the BackupService client used in
            // IsBackupAndRestoreServiceExist; the returned object is new on each call, so callers
            // may change it freely.
            BasicHttpBinding wsBinging = new BasicHttpBinding();
            wsBinging.Name = "BasicHttpBinding_IService";
            // Streamed transfer keeps a whole backup file from being buffered as one message; the
            // four-hour timeouts on open, close, send and receive allow long transfers of large
            // files.
            wsBinging.TransferMode = TransferMode.Streamed;
            wsBinging.CloseTimeout = new TimeSpan(4, 0, 0);
            wsBinging.OpenTimeout = new TimeSpan(4, 0, 0);
            wsBinging.ReceiveTimeout = new TimeSpan(4, 0, 0);
            wsBinging.SendTimeout = new TimeSpan(4, 0, 0);
            wsBinging.AllowCookies = false;
            wsBinging.BypassProxyOnLocal = true;
            wsBinging.MaxBufferPoolSize = 65536;
            // The received-message limit is set to the largest long, so message size is not what
            // stops a large transfer; buffer pool and buffer size stay at 64 KiB.
            wsBinging.MaxReceivedMessageSize = long.MaxValue;
            wsBinging.MaxBufferSize = 65536;
            // No proxy is used: the default web proxy is off and local addresses bypass any proxy.
            wsBinging.UseDefaultWebProxy = false;

            return wsBinging;
        }

        /// <summary>
        /// Check whether server is local PC
        /// </summary>
        /// <param name="host">Server Name</param>
        /// <returns>True / False</returns>
        public static bool IsLocalPC(string host)
        {
            string realHostName = "";
            // Discards the resolved name; the two-argument overload decides whether the host is
            // local.
            return IsLocalPC(host, out realHostName);
        }

        /// <summary>
        /// Get resolvable host address
        /// </summary>
        /// <param name="server">string</param>
        /// <returns>string</returns>
        public string GetRealServerName(string server)
        {
            // Lowercases and trims the input, resolves only the part before the first backslash,
            // then re-appends every later segment in upper case. Example: "(local)\inst" becomes
            // this machine's name in capitals followed by "\INST".
            server = server.ToLower().Trim();
            bool isAbleParse = true;
            string output = server;

            try
            {
                // Only the host part is tested as an IP literal; a FormatException marks it as a
                // name.
                IPAddress.Parse(server.Split('\\')[0]);
            }
            catch (System.FormatException)
            {
                isAbleParse = false;
            }

            try
            {
                if (isAbleParse == false)
                {
                    // The aliases (local) and . map straight to this machine's host name without a
                    // DNS lookup; any other name is resolved through DNS.
                    if (server.Split('\\')[0] == "(local)" || server.Split('\\')[0] == ".")
                    {
                        output = System.Net.Dns.GetHostName().ToUpper();
                    }
                    else
                    {
                        output = System.Net.Dns.GetHostEntry(server.Split('\\')[0]).HostName.ToString().ToUpper();
                    }
                }
                else
                {
                    // IP literals are resolved through GetHostEntry, so the output carries the
                    // host name the lookup returns rather than the address.
                    output = System.Net.Dns.GetHostEntry(server.Split('\\')[0]).HostName.ToString().ToUpper();
                }

                // Splits the lowercased input again for each segment; a comma port suffix stays
                // inside its segment and is upper-cased with it.
                for (int i = 1; i < server.Split('\\').Length; i++)
                {
                    output += "\\" + server.Split('\\')[i].ToUpper();
                }
            }
            catch (SocketException)
            {
            }
            catch (System.Security.SecurityException)
            {
            }

            // When a lookup throws SocketException or SecurityException, output still holds the
            // lowercased, trimmed input, because it is only replaced after a successful
            // resolution.
            return output;
        }

        /// <summary>
        /// Check whether server is local PC
        /// </summary>
        /// <param name="host">Server Name</param>
        /// <returns>True / False</returns>
        public static bool IsLocalPC(string host, out string realHostName)
        {
            #region .: Group Different Part of Host Name into Host Address and Instance Name :.

            // Splits host at its first backslash or comma: characters before it, lowercased, form
            // the address part; the separator and everything after it go to instanceName. Example:
            // "Srv01\Inst,1433" gives address "srv01".
            StringBuilder hostAddress = new StringBuilder(host.Length);
            StringBuilder instanceName = new StringBuilder(host.Length);
            bool passInstanceNamePart = false;

            foreach (char c in host)
            {
                // Once set the flag stays true, so a later separator stays inside the instance
                // part.
                if (c == '\\' || c == ',')
                    passInstanceNamePart = true;

                if (!passInstanceNamePart)
                    hostAddress.Append(char.ToLowerInvariant(c));
                else
                    instanceName.Append(char.ToLowerInvariant(c));
            }

            #endregion

            #region .: Check for recommended local host names :.

            // The aliases checked below count as local without DNS, and realHostName becomes this
            // machine's name in capitals.
            string hostAddressStr = hostAddress.ToString();

            // short circuit check for recommended local host names
            if (hostAddressStr == @"(local)" ||
               hostAddressStr == @"(localdb)" ||
               hostAddressStr == @"127.0.0.1" ||
               hostAddressStr == @"localhost" ||
               hostAddressStr == @".")
            {
                realHostName = Dns.GetHostName().ToUpperInvariant();
                return true;
            }

            // Value kept if DNS fails later: the lowercased address part as given.
            realHostName = hostAddressStr;

            #endregion

            try
            {
                #region .: Get Server Information :.

                // Resolves both this machine and the requested host; the host is local when any
                // address string of one list equals any address string of the other.
                IPHostEntry localhost = Dns.GetHostEntry(Dns.GetHostName());
                IPHostEntry hostExplicit = Dns.GetHostEntry(hostAddressStr);

                // If the forward lookup returns no addresses and the text is an IP literal, a
                // reverse lookup by that address supplies the host entry instead.
                if (hostExplicit.AddressList.Length == 0)
                {
                    IPAddress address;
                    if (IPAddress.TryParse(hostAddressStr, out address))
                        hostExplicit = Dns.GetHostByAddress(address);
                }

                // realHostName takes the resolved name in capitals even when the address
                // comparison below finds no match.
                realHostName = hostExplicit.HostName.ToUpperInvariant();
                // get resolvable host name

                for (int i = 0; i < localhost.AddressList.Length; i++)
                    for (int j = 0; j < hostExplicit.AddressList.Length; j++)
                        if (localhost.AddressList[i].ToString() == hostExplicit.AddressList[j].ToString())
                            return true;

                #endregion
            }
            catch (SocketException)
            {
            }
            catch (System.Security.SecurityException)
            {
            }

            // Reached when no address matches or a SocketException or SecurityException was
            // caught; realHostName then holds whatever the last successful step set.
            return false;
        }

        /// <summary>
        /// Check whether path is a rom drive
        /// </summary>
        /// <param name="path">Backup/Restore Directory</param>
        /// <returns>True / False</returns>
        public static bool IsRomDriveType(string path)
        {
            // Returns true only when the Win32 drive type of the path's root equals 5; exceptions
            // from Directory.GetDirectoryRoot, for a null or malformed path, reach the caller.
            if (GetDriveType(Directory.GetDirectoryRoot(path)) == 5)
                return true;
            else
                return false;
        }

        /// <summary>
        /// Check whether Backup/Restore Directory are on the same machine
        /// </summary>
        /// <param name="host">Server Name</param>
        /// <param name="sharingHost">Backup/Restore Directory</param>
        /// <returns>True / False</returns>
        public static bool ValidateSharingFolder(string host, string sharingHost)
        {
            // Compares the SQL host with the server named in a UNC path. "\\srv01\share" splits on
            // backslashes into "", "", "srv01", "share", so element 2 is the server. Any
            // exception, including a split too short to index, leaves false.
            bool Output = false;
            try
            {
                host = host.ToLower().Trim();
                sharingHost = sharingHost.ToLower().Trim();

                // Shortcut: when the host and the UNC server are both among these local aliases,
                // they are taken as the same machine without DNS.
                if (host.Split('\\')[0] == "(local)" || host.Split('\\')[0] == "127.0.0.1" || host.Split('\\')[0] == "localhost")
                {
                    if (sharingHost.Split('\\')[2] == "(local)" || sharingHost.Split('\\')[2] == "127.0.0.1" || sharingHost.Split('\\')[2] == "localhost")
                        return true;
                }

                System.Net.IPHostEntry hostEntry = System.Net.Dns.GetHostEntry(host.Split('\\')[0]);
                System.Net.IPHostEntry sharingHostEntry;
                // Element 1 is the text between the two leading backslashes, which is empty for a
                // UNC path, so such paths resolve element 2; otherwise the whole sharing string
                // goes to DNS.
                if (sharingHost.Split('\\')[1].IndexOf('.') < 0)
                    sharingHostEntry = System.Net.Dns.GetHostEntry(sharingHost.Split('\\')[2]);
                else
                    sharingHostEntry = System.Net.Dns.GetHostEntry(sharingHost);

                // Pairwise comparison of address strings; once Output is true both loops stop.
                for (int i = 0; i < hostEntry.AddressList.Length; i++)
                {
                    if (Output == true) { break; }

                    for (int k = 0; k < sharingHostEntry.AddressList.Length; k++)
                    {
                        if (hostEntry.AddressList[i].ToString() == sharingHostEntry.AddressList[k].ToString())
                        {
                            Output = true;
                            break;
                        }
                    }
                }
            }
            catch { }

            return Output;
        }

        /// <summary>
        /// Check whether database backup file (*.bak) exist
        /// </summary>
        /// <param name="path">Database backup file (*.bak)</param>
        /// <returns>True / False</returns>
        public static bool IsDirectoryExist(string path)
        {
            bool isExist = false;
            try
            {
                // Checks a directory on this PC, not on the server; any exception is read as not
                // existing.
                isExist = Directory.Exists(path);
            }
            catch
            {
            }

            return isExist;
        }

        /// <summary>
        /// Check whether database backup file (*.bak) exist in server
        /// </summary>
        /// <param name="path">Database backup file (*.bak)</param>
        /// <returns>True / False</returns>
        public static bool IsServerFileExist(string path, bool isFile, DBSetting dbSetting)
        {
            // Asks SQL Server, through master..xp_fileexist, whether path exists as seen from the
            // server machine. The path is a parameter, and the procedure's row is captured into a
            // temp table so it comes back as an ordinary result set.
            bool isExist = false;
            string strSQLText =
            "CREATE TABLE #FileExists (doesexist SMALLINT, fileindir SMALLINT, direxist SMALLINT); " +
            "INSERT INTO #FileExists EXEC master..xp_fileexist @Path; " +
            "SELECT * FROM #FileExists; " +
            "DROP TABLE #FileExists; ";

            SqlConnection connection = new SqlConnection(dbSetting.ConnectionString);
            SqlCommand command = new SqlCommand(strSQLText, connection);
            command.Parameters.AddWithValue("@Path", path);

            SqlDataReader dr = null;

            try
            {
                connection.Open();
                dr = command.ExecuteReader();
                dr.Read();
                // isFile selects column 0; otherwise column 1, declared fileindir, is read. The
                // columns are SMALLINT, hence GetInt16.
                if (isFile)
                    isExist = CYDETOR.Data.Convert.ToBoolean(dr.GetInt16(0));
                else
                    isExist = CYDETOR.Data.Convert.ToBoolean(dr.GetInt16(1));
            }
            catch
            {
            }
            finally
            {
                if (dr != null)
                    dr.Close();

                connection.Close();
                connection.Dispose();
            }

            // Any failure, such as a login, permission or read error, leaves false, so
            // ProcessDBFileList treats a path it cannot check as free.
            return isExist;
        }

        /// <summary>
        /// Check whether Executing the Backup/Restore Service is setup or not
        /// </summary>
        /// <param name="path">Executing the Backup/Restore Service</param>
        /// <returns>True / False</returns>
        public static bool IsBackupAndRestoreServiceExist(string serverName, string serverPort)
        {
            #region .: IP :.
            bool isExist = false;
            try
            {
                // Drops the instance after a backslash and the port after a comma; (local) and .
                // become this machine's name. Example: "srv01\inst,1433" targets host srv01 on
                // serverPort.
                string realServerName = serverName.Split('\\')[0].Split(',')[0];
                if (realServerName == "(local)" || realServerName == ".")
                    realServerName = Dns.GetHostName().ToUpper();

                BackupServiceReference.BackupServiceClient proxy = new BackupServiceReference.BackupServiceClient(SetupServiceBinding(), new EndpointAddress("http://localhost:19500/BackupService"));
                // The endpoint passed to the constructor is replaced here, before Open, so only
                // the given server and port are contacted.
                proxy.Endpoint.Address = new EndpointAddress(string.Format("http://{0}:{1}/BackupService", realServerName, serverPort));
                proxy.Open();
                // InitialSetting serves as the round-trip probe; any exception from opening,
                // calling or closing means the service counts as absent.
                proxy.InitialSetting();
                proxy.Close();

                isExist = true;
            }
            catch
            {
            }
            return isExist;
            #endregion
        }

        /// <summary>
        /// Check whether database backup file (*.bak) exist
        /// </summary>
        /// <param name="path">Database backup file (*.bak)</param>
        /// <returns>True / False</returns>
        public static bool IsFileExist(string filename)
        {
            bool isExist = false;
            try
            {
                // File.Exists on this PC; a relative name resolves against the current working
                // directory, which RarFile relies on for its Developer check.
                isExist = File.Exists(filename);
            }
            catch
            {
            }

            return isExist;
        }

        /// <summary>
        /// Backup the TelroNex selected database into a *.bak file
        /// </summary>
        /// <param name="dbName">Database Name</param>
        /// <param name="backupFileName">Filename of the *.bak file</param>
        /// <param name="dbSetting">DBSetting</param>
        public void BackupDatabase(string dbName, string backupFileName, DBSetting dbSetting, int timeOut)
        {
            SqlConnection connection = new SqlConnection(dbSetting.ConnectionString);
            try
            {
                connection.Open();
                // Database name and target path are parameters; SQL Server resolves the path, so
                // it must be valid on the server machine.
                SqlCommand commandSearch = new SqlCommand("BACKUP Database @Database to disk = @Directory", connection);
                commandSearch.Parameters.AddWithValue("@Database", dbName);
                commandSearch.Parameters.AddWithValue("@Directory", backupFileName);
                // CommandTimeout is in seconds, and 0 means no limit.
                commandSearch.CommandTimeout = timeOut;
                commandSearch.ExecuteNonQuery();

            }
            catch (SqlException ex)
            {
                // A SqlException goes to DataError.HandleSqlException; other exceptions reach the
                // caller after the connection is closed in finally.
                DataError.HandleSqlException(ex);
            }
            finally
            {
                connection.Close();
                connection.Dispose();
            }
        }

        /// <summary>
        /// Get Backup file informatoin
        /// </summary>
        /// <param name="backupFilePath">Backup path</param>
        /// <param name="dbSetting">DBSetting</param>
        /// <returns>DataTable</returns>
        private DataTable GetDBFileList(string backupFilePath, DBSetting dbSetting, int timeOut)
        {
            SqlConnection connection = new SqlConnection(dbSetting.ConnectionString);

            // RESTORE FILELISTONLY returns one row per database file in the backup, including the
            // LogicalName and Type columns used later; the path is passed through
            // StringHelper.ToSingleQuoteString before it is placed inside the literal.
            string sql = string.Format("RESTORE FILELISTONLY FROM disk = '{0}'", StringHelper.ToSingleQuoteString(backupFilePath));

            DataTable dt = new DataTable();
            try
            {
                connection.Open();

                SqlCommand command = new SqlCommand(sql, connection);
                command.CommandTimeout = timeOut;

                SqlDataAdapter adapter = new SqlDataAdapter(command);

                adapter.Fill(dt);
            }
            catch (DataAccessException ex)
            {
                AppMessage.ShowErrorMessage(null, ex.Message);
                return null;
            }
            catch (SqlException ex)
            {
                // Error 3201 is handled here: an access-denied text from a 2005 Express Edition
                // server gets the remote-access message, every other 3201 the backup-not-found
                // message; both show a dialog without throwing and return null. Other error
                // numbers are rethrown.
                if (ex.Number == 3201)
                {
                    if (ex.Message.IndexOf("Operating system error 5(Access is denied.).") >= 0)
                    {
                        SQLVersionInfo SQLVersion = new SQLVersionInfo(dbSetting);
                        if (SQLVersion.MainVersion == "2005" && SQLVersion.Edition == "Express Edition")
                        {
                            string message = Localizer.GetString(CYDETORStringId.ErrorMessage_RemoteSQLSvrCannotAccess);
                            this.HandleError(true, false, message + Environment.NewLine + ex.Message);
                            return null;
                        }
                    }

                    string message2 = Localizer.GetString(CYDETORStringId.ErrorMessage_SQLBackupFileNotFound);
                    this.HandleError(true, false, message2 + Environment.NewLine + ex.Message);
                    return null;
                }
                else
                    throw;
            }
            finally
            {
                connection.Close();
                connection.Dispose();
            }

            return dt;
        }

        /// <summary>
        /// Generate all required information for Restore use
        /// </summary>
        /// <param name="rawDBPath">rawDB Backup Path</param>
        /// <param name="dbSetting">DBSetting</param>
        /// <param name="databaseFolderPath">Database Backup Path</param>
        /// <param name="newDatabaseName">Newest TelroNex Database Name</param>
        /// <param name="dataList">Base Restore Information</param>
        /// <param name="logList">Restore Log File Information</param>
        /// <returns>True / False</returns>
        public bool ProcessDBFileList(string rawDBPath, DBSetting dbSetting, string databaseFolderPath, string newDatabaseName, out DataRow[] dataList, out DataRow[] logList, int timeOut, bool showErrorMessage, bool throwException)
        {
            // Returns false with both outs null when the file list could not be read. Otherwise
            // the rows are split by Type into data and log files, and each gets a NewPath without
            // extension that RestoreDatabase later extends with _Data.mdf or _Log.ldf.
            bool isExist = false;
            DataTable dt = GetDBFileList(rawDBPath, dbSetting, timeOut);
            if (dt == null)
            {
                dataList = null;
                logList = null;
                return false;
            }

            // The selected rows stay attached to dt, so adding the column here lets each row carry
            // its chosen target.
            dt.Columns.Add("NewPath", Type.GetType("System.String"));

            dataList = dt.Select("Type = 'D'");
            logList = dt.Select("Type = 'L'");

            // Base target is folder plus new name, both trimmed. Example: "D:\Data" and "Shop"
            // give "D:\Data\Shop".
            string newPath = databaseFolderPath.Trim() + @"\" + newDatabaseName.Trim();
            try
            {
                // One counter serves every data file: the first starts at the base path, later
                // ones take the next suffix, and while the server already has that path plus
                // _Data.mdf the counter moves on. Example: if Shop_Data.mdf exists, file 1 becomes
                // Shop_1 and file 2 takes Shop_2, so no suffix repeats.
                long iFileNo = 0;
                for (int i = 0; i < dataList.Length; i++)
                {
                    dataList[i].BeginEdit();
                    if (i == 0)
                    {
                        dataList[i]["NewPath"] = newPath;
                    }
                    else
                    {
                        iFileNo += 1;
                        dataList[i]["NewPath"] = newPath + "_" + iFileNo;
                    }

                    dataList[i].EndEdit();

                    // Existence is checked on the server; because IsServerFileExist returns false
                    // on any error, a failed check ends the loop and keeps the current name.
                    while (IsServerFileExist(dataList[i]["NewPath"].ToString() + "_Data.mdf", true, dbSetting))
                    {
                        iFileNo += 1;
                        dataList[i].BeginEdit();
                        dataList[i]["NewPath"] = newPath + "_" + iFileNo;
                        dataList[i].EndEdit();
                    }
                }

                // Log files restart the counter at zero, so log suffixes are chosen against
                // _Log.ldf independently of the data files.
                iFileNo = 0;
                for (int i = 0; i < logList.Length; i++)
                {
                    logList[i].BeginEdit();
                    if (i == 0)
                        logList[i]["NewPath"] = newPath;
                    else
                    {
                        iFileNo += 1;
                        logList[i]["NewPath"] = newPath + "_" + iFileNo;
                    }

                    logList[i].EndEdit();

                    while (IsServerFileExist(logList[i]["NewPath"].ToString() + "_Log.ldf", true, dbSetting))
                    {
                        iFileNo += 1;
                        logList[i].BeginEdit();
                        logList[i]["NewPath"] = newPath + "_" + iFileNo;
                        logList[i].EndEdit();
                    }
                }

                // True once every row has a NewPath; only DataAccessException is handled here,
                // reported with the caller's flags.
                isExist = true;
            }
            catch (DataAccessException ex)
            {
                this.HandleError(showErrorMessage, throwException, ex.Message);
                return false;
            }

            return isExist;
        }

        /// <summary>
        /// Restore database using RESTORE DATABASE Command
        /// </summary>
        /// <param name="dbName">Database Name</param>
        /// <param name="backupFileName">Database Path</param>
        /// <param name="dataList">Base Restore Information</param>
        /// <param name="logList">Restore Log File Information</param>
        /// <param name="dbSetting">DBSetting</param>
        public void RestoreDatabase(string dbName, string backupFileName, DataRow[] dataList, DataRow[] logList, DBSetting dbSetting, int timeOut)
        {
            // Builds one RESTORE DATABASE statement that moves every file prepared by
            // ProcessDBFileList. Example: rows Shop and Shop_log, both with NewPath D:\Data\Shop,
            // give WITH MOVE 'Shop' TO 'D:\Data\Shop_Data.mdf', MOVE 'Shop_log' TO
            // 'D:\Data\Shop_Log.ldf'. Both arrays need the NewPath and LogicalName columns.
            SqlConnection connection = new SqlConnection(dbSetting.ConnectionString);
            SqlCommand command = new SqlCommand();
            command.Connection = connection;

            string strText = string.Format("RESTORE DATABASE @Database FROM disk = '{0}'",
                StringHelper.ToSingleQuoteString(backupFileName));

            // The first data row opens the WITH clause; a comma follows every data clause so log
            // clauses can come next, while the log loop leaves it off after its last clause.
            if (dataList.Length != 0)
            {
                for (int i = 0; i < dataList.Length; i++)
                {
                    if (i == 0)
                    {
                        // The file extension is appended after ToSingleQuoteString, outside the
                        // quoting call, and still lands inside the quotes.
                        strText += string.Format(" WITH MOVE '{0}' TO '{1}'",
                            StringHelper.ToSingleQuoteString(dataList[i]["LogicalName"].ToString()), StringHelper.ToSingleQuoteString(dataList[i]["NewPath"].ToString()) + "_Data.mdf");
                    }
                    else
                    {
                        strText += string.Format("MOVE '{0}' TO '{1}'",
                            StringHelper.ToSingleQuoteString(dataList[i]["LogicalName"].ToString()), StringHelper.ToSingleQuoteString(dataList[i]["NewPath"].ToString()) + "_Data.mdf");
                    }
                    strText += ", ";
                }
            }

            if (logList.Length != 0)
            {
                for (int i = 0; i < logList.Length; i++)
                {
                    strText += string.Format("MOVE '{0}' TO '{1}'",
                        StringHelper.ToSingleQuoteString(logList[i]["LogicalName"].ToString()), StringHelper.ToSingleQuoteString(logList[i]["NewPath"].ToString()) + "_Log.ldf");
                    if (i != logList.Length - 1)
                        strText += ", ";
                }
            }

            try
            {
                connection.Open();
                command.CommandText = strText;
                // Only the database name is a parameter; backup path, logical names and targets
                // are part of the command text.
                command.Parameters.AddWithValue("@Database", dbName);
                command.CommandTimeout = timeOut;
                command.ExecuteNonQuery();

                #region .: Fix TelroNex Database with Auto Close property :.

                // Runs only after the restore succeeded, on the same open connection; the name is
                // bracket-quoted with ] doubled, and any failure of this step is swallowed so it
                // does not turn a finished restore into an error.
                try
                {
                    command.CommandText = string.Format("ALTER DATABASE [{0}] SET AUTO_CLOSE OFF", dbName.Replace("]", "]]"));
                    command.ExecuteNonQuery();
                }
                catch
                {
                }

                #endregion
            }
            catch (SqlException ex)
            {
                // Restore failures of type SqlException go to DataError.HandleSqlException.
                DataError.HandleSqlException(ex);
            }
            finally
            {
                connection.Close();
                connection.Dispose();
            }
        }

        /// <summary>
        /// Get Disk freespace
        /// </summary>
        /// <param name="path">Directory path</param>
        /// <returns></returns>
        public ulong GetDiskFreeSpace(string path)
        {
            ulong freeBytesAvailable = 0;
            ulong totalBytes = 0;
            ulong totalFreeBytes = 0;

            // Only the first out value, the bytes free to the calling user on the volume holding
            // path, is returned; total size and total free bytes are read but not used.
            GetDiskFreeSpaceEx(path, out freeBytesAvailable, out totalBytes, out totalFreeBytes);
            return freeBytesAvailable; // current free space
        }

        /// <summary>
        /// Get the file size
        /// </summary>
        /// <param name="filename">Filename</param>
        /// <param name="isShowErrorMsg">According parameter to toggle show error message or not</param>
        /// <returns>ulong</returns>
        public ulong GetFileSize(string filename, bool isShowErrorMsg)
        {
            // Reads the local file length. On any failure it reports through HandleError without
            // throwing and returns long.MaxValue as ulong, so a comparison with free disk space
            // sees the file as larger than any real free space.
            long fileSize = 0;

            try
            {
                FileInfo file = new FileInfo(filename);
                fileSize = file.Length;
            }
            catch (Exception ex)
            {
                string message = Localizer.GetString(CYDETORStringId.ErrorMessage_CannotGetFileSize);
                this.HandleError(isShowErrorMsg, false, message + Environment.NewLine + ex.Message);

                fileSize = long.MaxValue;
            }

            // FileInfo.Length is not negative, so this branch only guards the cast by mapping a
            // negative value to 0.
            if (fileSize >= 0)
                return (ulong)fileSize;
            else
                return 0;
        }

        /// <summary>
        /// Create directory in server
        /// </summary>
        /// <param name="path">Directory path</param>
        /// <param name="dbSetting">SQL Server Authentication</param>
        /// <param name="showErrorMessage">According parameter to toggle show error message or not</param>
        /// <param name="throwException">According parameter to toggle throw exception or not</param>
        /// <returns>True / False</returns>
        public bool CreateServerDirectory(string path, DBSetting dbSetting, bool showErrorMessage, bool throwException)
        {
            // Creates a directory on the SQL Server machine by running mkdir through xp_cmdshell
            // and reading the returned status; success is the negation of Convert.ToBoolean
            // applied to that status, so a status of 0 means success.
            bool isSuccess = false;

            string strQueryLatestSupportedVersion = @"SELECT SERVERPROPERTY('productversion') AS [ProductVersion]";

            string strSQLText1 =
            "EXEC master.dbo.sp_configure 'show advanced options', 1 " +
            "RECONFIGURE WITH OVERRIDE " +
            "EXEC master.dbo.sp_configure 'xp_cmdshell', 1 " +
            "RECONFIGURE WITH OVERRIDE " +
            "EXECUTE master.dbo.sp_configure 'show advanced options', 0; " +
            "RECONFIGURE WITH OVERRIDE; ";

            // Double quotes are removed from the path and the whole is wrapped in double quotes
            // for the shell, then passed through StringHelper.ToSingleQuoteString because it sits
            // inside a T-SQL literal. Example: D:\New Folder becomes mkdir "D:\New Folder".
            string strSQLText2 =
            "DECLARE @result SMALLINT; " +
            "EXEC @result = master.dbo.xp_cmdshell 'mkdir " + StringHelper.ToSingleQuoteString("\"" + (path ?? string.Empty).Replace("\"", string.Empty) + "\"") + "', NO_OUTPUT; " +
            "SELECT @result AS Status; ";

            string strSQLText3 =
            "EXECUTE master.dbo.sp_configure 'show advanced options', 1; " +
            "RECONFIGURE WITH OVERRIDE; " +
            "EXEC master.dbo.sp_configure 'xp_cmdshell', 0 " +
            "RECONFIGURE WITH OVERRIDE " +
            "EXEC master.dbo.sp_configure 'show advanced options', 0 " +
            "RECONFIGURE WITH OVERRIDE ";

            SqlConnection connection = new SqlConnection(dbSetting.ConnectionString);
            SqlCommand commandCheckVersion = new SqlCommand(strQueryLatestSupportedVersion, connection);

            SqlCommand command = new SqlCommand(strSQLText2, connection);
            SqlDataReader dr = null;

            try
            {
                connection.Open();
                string valueString = commandCheckVersion.ExecuteScalar().ToString();
                // The major version is the text before the first dot of productversion. From major
                // 9 upward the batch enables xp_cmdshell, runs mkdir, then turns xp_cmdshell and
                // advanced options off again; below 9 only the mkdir batch runs.
                int iProductVersion = CYDETOR.Data.Convert.ToInt32(valueString.Split('.')[0]);
                if (iProductVersion >= 9)
                    command.CommandText = strSQLText1 + strSQLText2 + strSQLText3;

                dr = command.ExecuteReader();
                dr.Read();
                isSuccess = !CYDETOR.Data.Convert.ToBoolean(dr.GetInt16(0));
            }
            catch (Exception ex)
            {
                // Any exception, including a missing status row, is reported with the caller's
                // flags and leaves false.
                string message = Localizer.GetString(CYDETORStringId.ErrorMessage_CannotCreateDirectory) + Environment.NewLine + ex.Message;
                this.HandleError(showErrorMessage, throwException, message);
            }
            finally
            {
                if (dr != null)
                    dr.Close();

                connection.Close();
                connection.Dispose();
            }

            return isSuccess;
        }

        /// <summary>
        /// Create directory in local PC
        /// </summary>
        /// <param name="path">Directroy path</param>
        /// <param name="showErrorMessage">According parameter to toggle show error message or not</param>
        /// <param name="throwException">According parameter to toggle throw exception or not</param>
        /// <returns>True / False</returns>
        public bool CreateDirectory(string path, bool showErrorMessage, bool throwException)
        {
            bool isSuccess = false;
            try
            {
                // Returns true only when it created the directory; a directory that already exists
                // gives false with no message.
                if (!Directory.Exists(path))
                {
                    Directory.CreateDirectory(path);
                    isSuccess = true;
                }
            }
            catch (Exception ex)
            {
                string message = Localizer.GetString(CYDETORStringId.ErrorMessage_CreateBackupOrRestoreDierctoryError) + Environment.NewLine + ex.Message;
                this.HandleError(showErrorMessage, throwException, message);
            }

            return isSuccess;
        }

        /// <summary>
        /// Copy the file to destination path
        /// </summary>
        /// <param name="sourceFileName">Source file path</param>
        /// <param name="destinationFileName">Destination file path</param>
        /// <param name="overwrite">True / False</param>
        /// <param name="showErrorMessage">According parameter to toggle show error message or not</param>
        /// <param name="throwException">According parameter to toggle throw exception or not</param>
        /// <returns>True / False</returns>
        public bool CopyFile(string sourceFileName, string destinationFileName, bool overwrite, bool showErrorMessage, bool throwException)
        {
            bool isSucess = false;

            // Catch order matters: PathTooLongException, DirectoryNotFoundException and
            // FileNotFoundException all derive from IOException, so they must come before the
            // IOException clause, which is left for other I/O failures such as an existing target
            // when overwrite is false.
            try
            {
                // Copy file
                File.Copy(sourceFileName, destinationFileName, overwrite);
                isSucess = true;
            }
            catch (UnauthorizedAccessException ex)
            {
                string message = Localizer.GetString(CYDETORStringId.ErrorMessage_NoWriteReadPermissionInDestinationFolder, sourceFileName, destinationFileName) + Environment.NewLine + ex.Message;
                this.HandleError(showErrorMessage, throwException, message);
            }
            catch (PathTooLongException ex)
            {
                string message = Localizer.GetString(CYDETORStringId.ErrorMessage_PathAndFilenameTooLongTryToShorterPath) + Environment.NewLine + ex.Message;
                this.HandleError(showErrorMessage, throwException, message);
            }
            catch (DirectoryNotFoundException ex)
            {
                string message = Localizer.GetString(CYDETORStringId.ErrorMessage_DirectoryNotFound) + Environment.NewLine + ex.Message;
                this.HandleError(showErrorMessage, throwException, message);
            }
            catch (FileNotFoundException ex)
            {
                string message = Localizer.GetString(CYDETORStringId.ErrorMessage_FileNotFoundWhenCopyError) + Environment.NewLine + ex.Message;
                this.HandleError(showErrorMessage, throwException, message);
            }
            catch (IOException ex)
            {
                string message = Localizer.GetString(CYDETORStringId.ErrorMessage_FileIsAlreadyExistCannotOverwrite, sourceFileName, destinationFileName) + Environment.NewLine + ex.Message;
                this.HandleError(showErrorMessage, throwException, message);
            }
            catch (Exception ex)
            {
                // Any other exception is reported with the generic unknown-error text.
                string message = Localizer.GetString(CYDETORStringId.ErrorMessage_UnknownException, ex.Message);
                this.HandleError(showErrorMessage, throwException, message);
            }
            return isSucess;
        }

        /// <summary>
        /// Move file
        /// </summary>
        /// <param name="sourceFileName">Source file path</param>
        /// <param name="destinationFileName">Destination file path</param>
        /// <param name="showMessage">According parameter to toggle show error message or not</param>
        /// <param name="throwException">According parameter to toggle throw exception or not</param>
        /// <returns>True / False</returns>
        public bool MoveFile(string sourceFileName, string destinationFileName, bool showMessage, bool throwException)
        {
            // When the destination is free, File.Move relocates the file. When it exists and
            // messages are off, a plain Exception is thrown that no clause below catches, so it
            // reaches the caller whatever throwException says.
            bool isSucess = false;
            try
            {
                // Move file
                if (System.IO.File.Exists(destinationFileName))
                {
                    if (showMessage == false)
                        throw new Exception(Localizer.GetString(ToolsStringId.ErrorMessage_DestinationFileExist));
                    else if (AppMessage.ShowConfirmMessage(null, Localizer.GetString(ToolsStringId.Code_FileExist), Localizer.GetString(ToolsStringId.ConfirmMessage_DestinationFileExist)))
                    {
                        // After the user confirms, the source is copied over the destination and
                        // left in place; declining returns false.
                        System.IO.File.Copy(sourceFileName, destinationFileName, true);
                        isSucess = true;
                    }
                    else
                        isSucess = false;
                }
                else
                {
                    System.IO.File.Move(sourceFileName, destinationFileName);
                    isSucess = true;
                }
            }
            catch (UnauthorizedAccessException ex)
            {
                string message = Localizer.GetString(CYDETORStringId.ErrorMessage_NoWriteReadPermissionInDestinationFolder, sourceFileName, destinationFileName) + Environment.NewLine + ex.Message;
                this.HandleError(showMessage, throwException, message);
            }
            catch (PathTooLongException ex)
            {
                string message = Localizer.GetString(CYDETORStringId.ErrorMessage_PathAndFilenameTooLongTryToShorterPath) + Environment.NewLine + ex.Message;
                this.HandleError(showMessage, throwException, message);
            }
            catch (DirectoryNotFoundException ex)
            {
                string message = Localizer.GetString(CYDETORStringId.ErrorMessage_DirectoryNotFound) + Environment.NewLine + ex.Message;
                this.HandleError(showMessage, throwException, message);
            }
            catch (FileNotFoundException)
            {
                // FileNotFoundException is rethrown regardless of both flags.
                throw;
            }
            catch (IOException ex)
            {
                // Remaining I/O errors are reported with the already-exists text.
                string message = Localizer.GetString(CYDETORStringId.ErrorMessage_FileIsAlreadyExistCannotOverwrite, sourceFileName, destinationFileName) + Environment.NewLine + ex.Message;
                this.HandleError(showMessage, throwException, message);
            }
            return isSucess;
        }

        /// <summary>
        /// Delete the file in local PC
        /// </summary>
        /// <param name="fileName">File path</param>
        /// <returns>True / False</returns>
        public static bool DeleteFile(string fileName)
        {
            BackupRestoreHelper backupRestoreHelper = new BackupRestoreHelper(null);
            // No owner form, no dialog and failures thrown, so any problem reaches the caller as
            // an exception.
            return backupRestoreHelper.DeleteFile(fileName, false, true);
        }

        /// <summary>
        /// Delete the file in local PC
        /// </summary>
        /// <param name="fileName">File path</param>
        /// <param name="showErrorMessage">According parameter to toggle show error message or not</param>
        /// <param name="throwException">According parameter to toggle throw exception or not</param>
        /// <returns>True / False</returns>
        public bool DeleteFile(string fileName, bool showErrorMessage, bool throwException)
        {
            bool isSuccess = false;
            try
            {
                // File.Delete does not throw for a missing file, so a nonexistent file still
                // returns true.
                File.Delete(fileName);
                isSuccess = true;
            }
            catch (UnauthorizedAccessException)
            {
                // This message carries only the file name, not the exception text.
                string message = Localizer.GetString(CYDETORStringId.ErrorMessage_NoWritePermissionInFolder, fileName);
                this.HandleError(showErrorMessage, throwException, message);
            }
            catch (DirectoryNotFoundException ex)
            {
                string message = Localizer.GetString(CYDETORStringId.ErrorMessage_DeleteFileDirectoryNotFound) + Environment.NewLine + ex.Message;
                this.HandleError(showErrorMessage, throwException, message);
            }
            catch (IOException ex)
            {
                // IOException, such as a file in use, bypasses HandleError: the dialog has no
                // owner form, and with throwException the original exception is rethrown rather
                // than wrapped in a new one.
                if (showErrorMessage == true)
                {
                    string message = Localizer.GetString(CYDETORStringId.ErrorMessage_CannotDeleteDatabaseFile, fileName) + Environment.NewLine + ex.Message;
                    AppMessage.ShowErrorMessage(null, message);
                }

                if (throwException == true)
                    throw;

                return false;
            }
            return isSuccess;
        }

        /// <summary>
        /// Delete the file in Server PC
        /// </summary>
        /// <param name="fileName">File path</param>
        /// <param name="dbSetting">DBSetting</param>
        /// <param name="showErrorMessage">According parameter to toggle show error message or not</param>
        /// <param name="throwException">According parameter to toggle throw exception or not</param>
        /// <returns>True / False</returns>
        public bool DeleteServerFile(string filename, DBSetting dbSetting, bool showErrorMessage, bool throwException)
        {
            // Deletes a file on the SQL Server machine with del /Q through xp_cmdshell, using the
            // same version check, quoting and status reading as CreateServerDirectory; a status of
            // 0 means success.
            bool isSuccess = false;

            string strQueryLatestSupportedVersion = @"SELECT SERVERPROPERTY('productversion') AS [ProductVersion]";

            // Turns on advanced options and xp_cmdshell before the deletion; strSQLText3 turns
            // both off afterwards, and the pair is added only for major version 9 and up.
            string strSQLText1 =
            "EXEC master.dbo.sp_configure 'show advanced options', 1 " +
            "RECONFIGURE EXEC master.dbo.sp_configure 'xp_cmdshell', 1 " +
            "RECONFIGURE ";

            string strSQLText2 =
            "DECLARE @result SMALLINT; " +
            "EXEC @result = master.dbo.xp_cmdshell 'del /Q " + StringHelper.ToSingleQuoteString("\"" + (filename ?? string.Empty).Replace("\"", string.Empty) + "\"") + "', NO_OUTPUT; " +
            "SELECT @result AS Status; ";

            string strSQLText3 =
            "EXEC master.dbo.sp_configure 'xp_cmdshell', 0 " +
            "RECONFIGURE EXEC master.dbo.sp_configure 'show advanced options', 0 " +
            "RECONFIGURE ";

            SqlConnection connection = new SqlConnection(dbSetting.ConnectionString);
            SqlCommand commandCheckVersion = new SqlCommand(strQueryLatestSupportedVersion, connection);

            SqlCommand command = new SqlCommand(strSQLText2, connection);
            SqlDataReader dr = null;

            try
            {
                connection.Open();
                string valueString = commandCheckVersion.ExecuteScalar().ToString();
                int iProductVersion = CYDETOR.Data.Convert.ToInt32(valueString.Split('.')[0]);

                if (iProductVersion >= 9)
                    command.CommandText = strSQLText1 + strSQLText2 + strSQLText3;

                dr = command.ExecuteReader();
                dr.Read();
                isSuccess = !CYDETOR.Data.Convert.ToBoolean(dr.GetInt16(0));
            }
            catch (Exception ex)
            {
                // The unknown-error text is followed directly by the exception message, with no
                // line break.
                string message = Localizer.GetString(ToolsStringId.ErrorMessage_UnknownException) + ex.Message;
                this.HandleError(showErrorMessage, throwException, message);
            }
            finally
            {
                if (dr != null)
                    dr.Close();

                connection.Close();
                connection.Dispose();
            }

            return isSuccess;
        }

        /// <summary>
        /// Extract First Word from the input string
        /// </summary>
        /// <param name="input">Input string</param>
        /// <returns>String</returns>
        public static string ExtractFirstWord(string input)
        {
            // Returns the first run of ASCII letters, stopping at the first non-letter after it,
            // capped at 20 characters. Example: "12 Shop-Data" gives "Shop"; input without letters
            // gives an empty string.
            Regex myRegex = new Regex("[a-zA-Z]", RegexOptions.Compiled);
            string returnString = "";
            bool found = false;

            foreach (char myChar in input)
            {
                if (myRegex.IsMatch(myChar.ToString()))
                {
                    found = true;
                    returnString += myChar.ToString();
                }
                else if (found == true)
                    break;
            }

            // Runs of up to 20 letters are returned whole; longer runs keep their first 20.
            if (returnString.Length < 21)
                return returnString;
            else
                return returnString.Substring(0, 20);

        }

        /// <summary>
        /// Check which compress methods has been used to compress the file
        /// </summary>
        /// <param name="fileName">compressed filename</param>
        /// <param name="showErrorMessage">According parameter to toggle show error message or not</param>
        /// <param name="throwException">According parameter to toggle throw exception or not</param>
        /// <returns>True / False</returns>
        public CompressionMethod CheckCompressMethod(string fileName, bool showErrorMessage, bool throwException)
        {
            try
            {
                // Classifies by the first four bytes only: an exact match of the listed values
                // means Rar, anything else means Zip, including a file shorter than four bytes,
                // whose unread slots stay zero.
                using (FileStream fileReader = new FileStream(fileName, FileMode.Open, FileAccess.Read))
                {
                    byte[] byteArray = new byte[4];
                    fileReader.Read(byteArray, 0, 4);
                    // 82 97 114 33
                    if (byteArray[0].ToString() == "82" && byteArray[1].ToString() == "97" && byteArray[2].ToString() == "114" && byteArray[3].ToString() == "33")
                        return CompressionMethod.Rar;
                    else
                        return CompressionMethod.Zip;
                }
            }
            catch (PathTooLongException)
            {
                // Each error is reported with the caller's flags; if nothing is thrown, the method
                // falls through to Zip.
                this.HandleError(showErrorMessage, throwException, Localizer.GetString(ToolsStringId.ErrorMessage_PathOrFileExceedMaxLength));
            }
            catch (FileNotFoundException ex)
            {
                this.HandleError(showErrorMessage, throwException, Localizer.GetString(ToolsStringId.ErrorMessage_ServerDatabaseInfoIncorrect) + Environment.NewLine + ex.Message);
            }
            catch (UnauthorizedAccessException ex)
            {
                this.HandleError(showErrorMessage, throwException, Localizer.GetString(ToolsStringId.ErrorMessage_NoPermission) + Environment.NewLine + ex.Message);
            }
            catch (IOException ex)
            {
                this.HandleError(showErrorMessage, throwException, Localizer.GetString(ToolsStringId.ErrorMessage_IOErrorOccur) + ex.Message);
            }

            return CompressionMethod.Zip;
        }

        /// <summary>
        /// Check whether the TelroNex Database exist or not
        /// </summary>
        /// <param name="dbSetting">DBSetting</param>
        /// <param name="databaseName">TelroNex Database</param>
        /// <returns>True / False</returns>
        public bool CheckIsDatabaseExist(DBSetting dbSetting, string databaseName)
        {
            // Counts the rows in sys.databases that match the parameter name; exactly one means
            // the database exists.
            string strSQLText = "SELECT COUNT(*) FROM sys.databases WHERE name = @DatabaseName";

            SqlConnection connection = new SqlConnection(dbSetting.ConnectionString);
            SqlCommand command = new SqlCommand(strSQLText, connection);
            command.Parameters.AddWithValue("@DatabaseName", databaseName);
            try
            {
                connection.Open();
                object scalar = command.ExecuteScalar();

                if (scalar != null && CYDETOR.Data.Convert.ToInt32(scalar) == 1)
                    return true;
                else
                    return false;
            }
            catch (SqlException ex)
            {
                // If HandleSqlException returns instead of throwing, the method returns false
                // after the connection is closed.
                DataError.HandleSqlException(ex);
            }
            finally
            {
                connection.Close();
                connection.Dispose();
            }

            return false;
        }

        #endregion

        #region Public Method for WinRAR compressing and decompressing

        /// <summary>
        /// It is used to Handle the show error message flag and throw error message flag
        /// </summary>
        /// <param name="showErrorMessage">According parameter to toggle show error message or not</param>
        /// <param name="throwCustomException">According parameter to toggle throw customize exception or not</param>
        /// <param name="message">customize exception</param>
        private void HandleError(bool showErrorMessage, bool throwCustomException, string message)
        {
            // Shows the dialog first, owned by myFormOwner, then throws, so with both flags set
            // the user sees the message and the caller still gets a plain Exception with the same
            // text. With both off nothing happens and the caller's return value carries the
            // failure. The thrown type is Exception, so IOException and similar clauses in the
            // callers do not catch it.
            if (showErrorMessage)
                AppMessage.ShowErrorMessage(myFormOwner, message);

            if (throwCustomException)
                throw new Exception(message);
        }

        /// <summary>
        /// Using WinRAR compress a file
        /// </summary>
        /// <param name="rarFileName">Compress the file included in fileToRar to *.rar with path</param>
        /// <param name="fileToRar">File list to rar is stored in the fileDictionary dictionay</param>
        /// <param name="level">Level is on a 1 through 5 scale 0 being raw data</param>
        /// <param name="rarPath">WinRAR execuatble file path</param>
        /// <param name="showErrorMessage">According parameter to toggle show error message or not</param>
        /// <param name="throwException">According parameter to toggle throw exception or not</param>
        /// <returns>True / False</returns>
        public bool RarFile(string rarFileName, ArrayList fileToRar, int level, bool hasPassword, string password, string rarPath, bool showErrorMessage, bool throwException)
        {
            // Compresses files by running the WinRAR executable at rarPath, waiting for it,
            // mapping a nonzero exit code to a message, then reopening the archive with Unrar to
            // check that each input's file name is listed. Returns true only after that check
            // passes.
            Process rarProcess = new Process();
            Schematrix.Unrar unrar = null;
            bool isSuccess = false;

            try
            {
                rarProcess.StartInfo.FileName = rarPath;
                // The level follows -m directly; a password is added only when hasPassword is set
                // and the text is non-empty. The archive and every input path are wrapped in
                // double quotes.
                string arguments = "a -rr -ep -k -inul -m" + level + " -ri7:0 ";
                if (hasPassword && password.Length != 0)
                    arguments += "-p" + password + " ";

                arguments += "\"" + rarFileName + "\" ";

                foreach (string fileName in fileToRar)
                    arguments += "\"" + fileName + "\" ";

                rarProcess.StartInfo.Arguments = arguments;
                rarProcess.StartInfo.CreateNoWindow = true;

                // The window is hidden unless a file named Developer exists in the current working
                // directory.
                if (!IsFileExist("Developer"))
                    rarProcess.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;

                rarProcess.Start();
                // WaitForExit has no timeout, so the call blocks until WinRAR ends.
                rarProcess.WaitForExit();

                // Exit codes 1, 2, 4, 5, 8, 9 and 255 go through HandleError and return false; 6,
                // and 3, 7 or any unlisted code, throw a plain Exception directly whatever the
                // flags say.
                if (rarProcess.ExitCode != 0)
                {
                    if (rarProcess.ExitCode == 1)
                    {
                        string message = Localizer.GetString(ToolsStringId.ErrorMessage_WinRARProgramAbnormally);
                        this.HandleError(showErrorMessage, throwException, message);
                    }
                    else if (rarProcess.ExitCode == 2)
                    {
                        string message = Localizer.GetString(ToolsStringId.ErrorMessage_CreateRARFileError);
                        this.HandleError(showErrorMessage, throwException, message);
                    }
                    else if (rarProcess.ExitCode == 4)
                    {
                        string message = Localizer.GetString(ToolsStringId.ErrorMessage_LockedArchiveWhenCreateRARFile);
                        this.HandleError(showErrorMessage, throwException, message);
                    }
                    else if (rarProcess.ExitCode == 5)
                    {
                        string message = Localizer.GetString(ToolsStringId.ErrorMessage_WriteErrorWhenCreateRARFile);
                        this.HandleError(showErrorMessage, throwException, message);
                    }
                    else if (rarProcess.ExitCode == 6)
                        throw new Exception(Localizer.GetString(ToolsStringId.ErrorMessage_FileOpenErrorWhenCreateRARFile));
                    else if (rarProcess.ExitCode == 8)
                    {
                        string message = Localizer.GetString(ToolsStringId.ErrorMessage_NotEnoughMemoryWhenCreateRARFile);
                        this.HandleError(showErrorMessage, throwException, message);
                    }
                    else if (rarProcess.ExitCode == 9)
                    {
                        string message = Localizer.GetString(ToolsStringId.ErrorMessage_FileCreateErrorWhenCreateRARFile);
                        this.HandleError(showErrorMessage, throwException, message);
                    }
                    else if (rarProcess.ExitCode == 255)
                    {
                        string message = Localizer.GetString(ToolsStringId.ErrorMessage_UserBreakRARApplication);
                        this.HandleError(showErrorMessage, throwException, message);
                    }
                    else
                    {
                        string message = Localizer.GetString(ToolsStringId.ErrorMessage_ErrorCreatingRARFile);

                        // Codes 3 and 7 append a CRC or wrong-command detail to the general text.
                        if (rarProcess.ExitCode == 3)
                            message += Localizer.GetString(ToolsStringId.ErrorMessage_CRCError);
                        else if (rarProcess.ExitCode == 7)
                            message += Localizer.GetString(ToolsStringId.ErrorMessage_WrongCommand);

                        throw new Exception(message);
                    }

                    return false;
                }

                unrar = new Unrar(rarFileName);
                // The password is set for listing whenever hasPassword is true, even if it is
                // empty.
                if (hasPassword)
                    unrar.Password = password;

                unrar.Open(Unrar.OpenMode.List);
                ArrayList listInRar = new ArrayList(unrar.ListFiles());
                foreach (string fileName in fileToRar)
                {
                    FileInfo file = new FileInfo(fileName);
                    // FileInfo.Name drops the directory, so the check compares bare names; two
                    // inputs with one name in different folders both pass on a single listed
                    // entry.
                    if (!listInRar.Contains(file.Name))
                    {
                        string message = Localizer.GetString(ToolsStringId.ErrorMessage_ErrorValidation);
                        this.HandleError(showErrorMessage, throwException, message);
                        return false;
                    }
                }

                isSuccess = true;
            }
            catch (Win32Exception ex)
            {
                // Process.Start raises Win32Exception when the executable cannot be found or run;
                // these two codes get a hint about the WinRAR path or permissions, any other code
                // is rethrown.
                if (ex.NativeErrorCode == ERROR_FILE_NOT_FOUND)
                {
                    string message = ex.Message + Localizer.GetString(ToolsStringId.ErrorMessage_CheckWinRARPath);
                    this.HandleError(showErrorMessage, throwException, message);
                }
                else if (ex.NativeErrorCode == ERROR_ACCESS_DENIED)
                {
                    string message = ex.Message + Localizer.GetString(ToolsStringId.ErrorMessage_DoNotHavePermission);
                    this.HandleError(showErrorMessage, throwException, message);
                }
                else
                    throw;
            }
            catch (PathTooLongException)
            {
                string message = Localizer.GetString(ToolsStringId.ErrorMessage_UnrarError_PathOrFileExceedMaxLength);
                this.HandleError(showErrorMessage, throwException, message);
            }
            catch (FileNotFoundException ex)
            {
                string message = Localizer.GetString(ToolsStringId.ErrorMessage_UnrarError_FileNotFound) + ex.Message;
                this.HandleError(showErrorMessage, throwException, message);
            }
            catch (IOException ex)
            {
                string message = ex.Message + Localizer.GetString(ToolsStringId.ErrorMessage_IOErrorOccur);
                this.HandleError(showErrorMessage, throwException, message);
            }
            finally
            {
                // The Unrar reader is closed and disposed even when verification fails or throws.
                if (unrar != null)
                {
                    unrar.Close();
                    unrar.Dispose();
                }
            }
            return isSuccess;
        }

        /// <summary>
        /// Using WinRAR unrar *.rar file
        /// </summary>
        /// <param name="path">unrar rarfile to destination path</param>
        /// <param name="filename">Compress the file included in fileToRar to *.rar with path</param>
        /// <param name="isSuccess">True / False</param>
        /// <param name="showErrorMessage">According parameter to toggle show error message or not</param>
        /// <param name="throwException">According parameter to toggle throw exception or not</param>
        /// <returns>ArrayList</returns>
        public ArrayList UnRar(string path, string filename, bool hasPassword, string password, ref bool isSuccess, bool showErrorMessage, bool throwException)
        {
            // Extracts every entry into path, adding each entry name to the list before extracting
            // it. isSuccess is set true only after the last header is read; on handled errors the
            // names gathered so far are returned and isSuccess keeps its incoming value.
            Unrar unrar = new Unrar();
            ArrayList filenameAL = new ArrayList();
            // A password is set only when flagged and non-empty.
            if (hasPassword && password.Length > 0)
                unrar.Password = password;

            try
            {
                unrar.DestinationPath = path;
                unrar.Open(filename, Unrar.OpenMode.Extract);

                while (unrar.ReadHeader())
                {
                    filenameAL.Add(unrar.CurrentFile.FileName);
                    unrar.Extract();
                }

                isSuccess = true;
            }
            catch (Win32Exception ex)
            {

                if (ex.NativeErrorCode == ERROR_FILE_NOT_FOUND)
                {
                    this.HandleError(showErrorMessage, throwException, ex.Message + Localizer.GetString(ToolsStringId.ErrorMessage_CheckPath));
                    return filenameAL;
                }
                else if (ex.NativeErrorCode == ERROR_ACCESS_DENIED)
                {
                    this.HandleError(showErrorMessage, throwException, ex.Message + Localizer.GetString(ToolsStringId.ErrorMessage_DoNotHavePermissionAccessFile));
                    return filenameAL;
                }
                else
                    throw;
            }
            catch (FileNotFoundException ex)
            {
                this.HandleError(showErrorMessage, throwException, Localizer.GetString(ToolsStringId.ErrorMessage_FileNotFound_ServerDatabaseInfoIncorrect) + ex.Message);
                return filenameAL;
            }
            catch (IOException ex)
            {
                // IOException from the Unrar wrapper is told apart by message text: a required
                // password, a CRC error (wrong password or damaged file), or any other write
                // failure.
                if (ex.Message.IndexOf("Password is required for extraction.") >= 0)
                    this.HandleError(showErrorMessage, throwException, Localizer.GetString(ToolsStringId.ErrorMessage_EnterPassword));
                else if (ex.Message.IndexOf("File CRC Error") >= 0)
                    this.HandleError(showErrorMessage, throwException, ex.Message + Localizer.GetString(ToolsStringId.ErrorMessage_WrongPasswordOrFileCorrupted));
                else
                    this.HandleError(showErrorMessage, throwException, ex.Message + Localizer.GetString(ToolsStringId.ErrorMessage_IOErrorWhenCreateFile));

                return filenameAL;
            }
            finally
            {
                // Closed and disposed on every path, including rethrown Win32Exception.
                unrar.Close(); unrar.Dispose();
            }
            return filenameAL;
        }
        #endregion

        #region Public Method for ZLIB compressing and decompressing

        /// <summary>
        /// Using SharpZipLib compress a file
        /// </summary>
        /// <param name="zipedFileName">Output zip name</param>
        /// <param name="fileToZip">files wants to zip</param>
        /// <param name="fileName">Filename in zip file</param>
        /// <param name="level">Level is on a 1 through 5 scale 0 being raw data</param>
        /// <param name="bufferSize">Buffer size</param>
        /// <param name="showErrorMessage">According parameter to toggle show error message or not</param>
        /// <param name="throwException">According parameter to toggle throw exception or not</param>
        /// <returns>True / False</returns>
        public bool ZipFile(string zipedFileName, ArrayList fileToZip, ArrayList fileName, int level, int bufferSize, bool showErrorMessage, bool throwException)
        {
            // Maps the 0 to 5 scale onto SharpZipLib levels: 0 to 0, 1 to 1, 2 to 3, 3 to 5, 4 to
            // 7, and 5 or any other value, negative ones included, to 9.
            if (level == 0)
                level = 0;
            else if (level == 1)
                level = 1;
            else if (level == 2)
                level = 3;
            else if (level == 3)
                level = 5;
            else if (level == 4)
                level = 7;
            else
                level = 9;

            int bufferLength = bufferSize;

            bool isSucess = false;
            ICSharpCode.SharpZipLib.Zip.ZipOutputStream zipOutputtstream = null;

            try
            {
                // File.Create overwrites an existing archive. fileToZip and fileName are parallel
                // lists: entry i reads fileToZip[i] and is stored under fileName[i], so fileName
                // needs at least as many items.
                using (FileStream fileReader = File.Create(zipedFileName))
                {
                    // Create zipfile in client PC
                    zipOutputtstream = new ICSharpCode.SharpZipLib.Zip.ZipOutputStream(fileReader);
                    for (int i = 0; i < fileToZip.Count; i++)
                    {
                        // Read into stream
                        using (FileStream readerSource = new FileStream(fileToZip[i].ToString(), FileMode.Open, FileAccess.Read))
                        {
                            ICSharpCode.SharpZipLib.Zip.ZipEntry entry = new ICSharpCode.SharpZipLib.Zip.ZipEntry(fileName[i].ToString());
                            entry.Size = readerSource.Length;
                            // The level is set after each PutNextEntry and applies to that entry's
                            // data.
                            zipOutputtstream.PutNextEntry(entry);
                            zipOutputtstream.SetLevel(level);

                            byte[] buffer = new byte[bufferLength];
                            // Copies in chunks of bufferSize bytes, adding up reads until the
                            // source length is reached. Example: a 10,000-byte file with
                            // bufferSize 4096 takes reads of 4096, 4096 and 1808.
                            int singleRead = readerSource.Read(buffer, 0, buffer.Length);
                            zipOutputtstream.Write(buffer, 0, singleRead);

                            while (singleRead < readerSource.Length)
                            {
                                int singleReadMore = readerSource.Read(buffer, 0, buffer.Length);
                                zipOutputtstream.Write(buffer, 0, singleReadMore);
                                singleRead = singleRead + singleReadMore;
                            }
                        }
                    }

                    // Zip finish
                    zipOutputtstream.Finish();
                    // Set only after Finish has written the archive's closing records, so an
                    // exception during any entry returns false.
                    isSucess = true;
                }
            }
            catch (PathTooLongException)
            {
                string message = Localizer.GetString(ToolsStringId.ErrorMessage_ZipError_PathOrFileExceedMaxLength);
                this.HandleError(showErrorMessage, throwException, message);
            }
            catch (FileNotFoundException ex)
            {
                string message = Localizer.GetString(ToolsStringId.ErrorMessage_ZipError_FileNotFound) + ex.Message;
                this.HandleError(showErrorMessage, throwException, message);
            }
            catch (UnauthorizedAccessException ex)
            {
                string message = Localizer.GetString(ToolsStringId.ErrorMessage_NoPermission) + ex.Message;
                this.HandleError(showErrorMessage, throwException, message);
            }
            catch (IOException ex)
            {
                string message = Localizer.GetString(ToolsStringId.ErrorMessage_IOErrorOccur) + ex.Message;
                this.HandleError(showErrorMessage, throwException, message);
            }
            catch (OutOfMemoryException)
            {
                string message = Localizer.GetString(ToolsStringId.ErrorMessage_MemoryNotEnough);
                this.HandleError(showErrorMessage, throwException, message);
            }
            finally
            {
                // The using block has already closed the file stream, so closing the zip stream
                // may raise ObjectDisposedException, which is ignored; an IOException starting
                // with the disk-space text is ignored too, any other is rethrown.
                if (zipOutputtstream != null)
                {
                    try
                    {
                        zipOutputtstream.Close();
                        zipOutputtstream.Dispose();
                    }
                    catch (ObjectDisposedException)
                    {
                        //underlying file stream has already been closed
                    }
                    catch(IOException ex)
                    {
                        if (ex.Message.StartsWith("There is not enough space on the disk."))
                        {
                            //zipfile might have been saved to disk so ignore exception
                        }
                        else
                        {
                            throw;
                        }
                    }
                    finally
                    {
                        zipOutputtstream = null;
                    }
                }
            }

            return isSucess;
        }

        /// <summary>
        /// Using SharpZipLib decompress *.zip file
        /// </summary>
        /// <param name="path">Unzip zipfile to destination path</param>
        /// <param name="filename">Compress the file included in fileToRar to *.rar with path</param>
        /// <param name="isSuccess">True / False</param>
        /// <param name="showErrorMessage">According parameter to toggle show error message or not</param>
        /// <param name="throwException">According parameter to toggle throw exception or not</param>
        /// <returns>ArrayList</returns>
        public ArrayList UnZip(string path, string filename, ref bool isSuccess, bool showErrorMessage, bool throwException)
        {
            // Flattens each entry to its bare name, strips characters invalid in file names, and
            // writes it into path, overwriting existing files. Every name, even an empty one from
            // a folder entry, goes into the returned list, but only non-empty names are written.
            ArrayList filenameAL = new ArrayList();
            ICSharpCode.SharpZipLib.Zip.ZipInputStream ZipInputStream = null;

            try
            {
                // Opens with File.OpenRead directly, without the retries of the private OpenRead
                // helper.
                ZipInputStream = new ICSharpCode.SharpZipLib.Zip.ZipInputStream(File.OpenRead(filename));

                ICSharpCode.SharpZipLib.Zip.ZipEntry entry;
                while ((entry = ZipInputStream.GetNextEntry()) != null)
                {
                    string directoryName = Path.GetFileName(entry.Name);
                    // Remove invalid character in directory name
                    foreach (char invalidChar in Path.GetInvalidFileNameChars())
                    {
                        directoryName = directoryName.Replace(invalidChar.ToString(), string.Empty);
                    }
                    filenameAL.Add((object)directoryName);

                    if (directoryName != String.Empty)
                    {
                        using (FileStream streamWriter = File.Create(path + "\\" + directoryName))
                        {
                            // Copies the current entry in 2048-byte blocks until Read returns 0.
                            int size = 2048;
                            byte[] data = new byte[size];
                            while (true)
                            {
                                size = ZipInputStream.Read(data, 0, data.Length);
                                if (size > 0)
                                    streamWriter.Write(data, 0, size);
                                else
                                    break;
                            }
                        }
                    }
                } // End of while ((entry = zipInputStream.GetNextEntry()) != null)

                // isSuccess turns true only after every entry has been written.
                isSuccess = true;
            }
            catch (FileNotFoundException ex)
            {
                this.HandleError(showErrorMessage, throwException, Localizer.GetString(ToolsStringId.ErrorMessage_FileNotFound_ServerDatabaseInfoIncorrect) + ex.Message);
                return filenameAL;
            }
            catch (UnauthorizedAccessException ex)
            {
                // Unlike the other handled cases this one does not return early, but the final
                // return yields the same list with isSuccess unchanged.
                this.HandleError(showErrorMessage, throwException, Localizer.GetString(ToolsStringId.ErrorMessage_NoPermission) + ex.Message);
            }
            catch (IOException ex)
            {
                this.HandleError(showErrorMessage, throwException, Localizer.GetString(ToolsStringId.ErrorMessage_IOErrorWhenCreateFile) + ex.Message);
                return filenameAL;
            }
            catch (Exception ex)
            {
                // SharpZipLib failures are told apart by message: text starting with size mismatch
                // is reported as a damaged backup; any other exception is rethrown.
                if (ex.Message.StartsWith("size mismatch"))//"size mismatch. Code: 6212, data type: 65536, arg: 22.
                {
                    this.HandleError(showErrorMessage, throwException, Localizer.GetString(ToolsStringId.ErrorMessage_TelroNexBackupFileCorrupted) + ex.Message);
                    return filenameAL;
                }
                else
                {
                    throw;
                }
            }
            finally
            {
                if (ZipInputStream != null)
                {
                    try
                    {
                        ZipInputStream.Close();
                        ZipInputStream.Dispose();
                    }
                    catch (IOException ex)
                    {
                        if (ex.Message.StartsWith("There is not enough space on the disk."))
                        {
                            //nothing
                        }
                        else
                        {
                            throw;
                        }
                    }
                }
            }

            return filenameAL;
        }

        /// <summary>
        /// tries to open a file multiple times
        /// </summary>
        /// <param name="fileName"></param>
        /// <returns></returns>
        private static FileStream OpenRead(string fileName)
        {
            // Up to five attempts, waiting 1000, 1500, 2000 and 2500 ms between them; the fifth
            // failure is rethrown, so the closing return of null is not reached.
            const int MAX_TRIES = 5;
            for (int i = 0; i < MAX_TRIES; i++)
            {
                try
                {
                    return File.OpenRead(fileName);
                }
                catch (Exception)
                {
                    if (i == MAX_TRIES - 1) throw;
                    Thread.Sleep(1000 + i * 500);
                }
            }
            return null;//never happen
        }

        /// <summary>
        /// Using SharpZipLib decompress *.zip file the setup file
        /// </summary>
        /// <param name="path">Unzip zipfile to destination path</param>
        /// <param name="filename">Compress the file included in fileToRar to *.zip with path</param>
        /// <returns>True / False</returns>
        public static string UnZipSetupFile(string path, string filename)
        {
            // Extracts only entries whose cleaned bare name ends in .EXE, in any case, into path,
            // and returns the full path of the last one, or an empty string when none exists.
            // File, permission and I/O errors are rethrown as a plain Exception with a localized
            // prefix.
            string setupFile = string.Empty;
            ICSharpCode.SharpZipLib.Zip.ZipInputStream ZipInputStream = null;

            try
            {
                // The retrying OpenRead gives a file still locked by another process several
                // chances to open.
                ZipInputStream = new ICSharpCode.SharpZipLib.Zip.ZipInputStream(OpenRead(filename));
                ICSharpCode.SharpZipLib.Zip.ZipEntry entry;
                while ((entry = ZipInputStream.GetNextEntry()) != null)
                {
                    string directoryName = Path.GetFileName(entry.Name);
                    // Remove invalid character in directory name
                    foreach (char invalidChar in Path.GetInvalidFileNameChars())
                    {
                        directoryName = directoryName.Replace(invalidChar.ToString(), string.Empty);
                    }

                    // A name shorter than four characters is compared whole and so cannot match
                    // .EXE.
                    string Extension = directoryName.Length >= 4 ? directoryName.Substring(directoryName.Length - 4) : directoryName;
                    if (Extension.ToUpper() == ".EXE")
                    {
                        setupFile = path + "\\" + directoryName;

                        if (directoryName != String.Empty)
                        {
                            using (FileStream streamWriter = File.Create(path + "\\" + directoryName))
                            {
                                int size = 2048;
                                byte[] data = new byte[size];
                                while (true)
                                {
                                    size = ZipInputStream.Read(data, 0, data.Length);
                                    if (size > 0)
                                        streamWriter.Write(data, 0, size);
                                    else
                                        break;
                                }
                            }
                        }
                    }
                } // End of while ((entry = zipInputStream.GetNextEntry()) != null)
            }
            catch (FileNotFoundException ex)
            {
                throw new Exception(Localizer.GetString(ToolsStringId.ErrorMessage_FileNotFound_ServerDatabaseInfoIncorrect) + ex.Message);
            }
            catch (UnauthorizedAccessException ex)
            {
                throw new Exception(Localizer.GetString(ToolsStringId.ErrorMessage_NoPermission) + ex.Message);
            }
            catch (IOException ex)
            {
                throw new Exception(Localizer.GetString(ToolsStringId.ErrorMessage_IOErrorWhenCreateFile) + ex.Message);
            }
            finally
            {
                if (ZipInputStream != null)
                {
                    try
                    {
                        ZipInputStream.Close();
                        ZipInputStream.Dispose();
                    }
                    catch (IOException ex)
                    {
                        if (ex.Message.StartsWith("There is not enough space on the disk."))
                        {
                            //nothing
                        }
                        else
                        {
                            throw;
                        }
                    }
                }
            }

            return setupFile;
        }

        private string OutputFileNameEn(string fileName)
        {
            // Finds the last backslash, keeps the text after it, removes a trailing .ZIP in any
            // case and appends .A06. Example: C:\Bk\Shop.zip gives Shop.A06.
            int m = 0; int n = 0;
            while (fileName.IndexOf('\\', n) != -1)
            {
                m = fileName.IndexOf('\\', n);
                n = m + 1;
            }
            string temp = fileName.Substring(m + 1);
            if (temp.Substring(temp.Length - 4).ToUpper() == ".ZIP")
            {
                temp = temp.Remove(temp.Length - 4, 4);
            }
            return temp + ".A06";
        }

        /// <summary>
        /// Input *.zip file the setup file
        /// </summary>
        /// <param name="fileName">Compress the file included in fileToRar to *.zip with path</param>
        /// <param name="path">Unzip zipfile to destination path</param>
        /// <param name="showErrorMessage">According parameter to toggle show error message or not</param>
        /// <param name="throwException">According parameter to toggle throw exception or not</param>
        /// <returns>True / False</returns>
        public bool EncryptFile(string fileName, string password, string path, bool showErrorMessage, bool throwException)
        {
            Boolean blnRealSuccess = false;
            int input;
            byte[] passwordByte;
            // The password is cut or padded to 16 characters, padding with the digits 0 to 9 in
            // turn. Example: abc becomes abc0123456789012. UnicodeEncoding turns the 16 characters
            // into 32 bytes, the Rijndael key; DecryptFile repeats these steps, so both must
            // change together.
            if (password.Length > 16)
                password = password.Substring(0, 16);
            else if (password.Length < 16)
            {
                int count = 16 - password.Length;
                for (int i = 0; i < count; i++)
                {
                    password = password + (i % 10);
                }
            }
            passwordByte = new UnicodeEncoding().GetBytes(password);

            try
            {
                // Output is path plus a forward slash plus the name from OutputFileNameEn;
                // FileMode.Create overwrites an existing file.
                using (FileStream fs = new FileStream(path + "/" + OutputFileNameEn(fileName), FileMode.Create))
                {
                    RijndaelManaged rmCrypto = new RijndaelManaged();
                    // Encrypts the source byte by byte with myIV as the IV; disposing the
                    // CryptoStream writes the final padded block before the output file closes.
                    using (CryptoStream cs = new CryptoStream(fs, rmCrypto.CreateEncryptor(passwordByte, myIV), CryptoStreamMode.Write))
                    {
                        using (FileStream sourceFile = new FileStream(fileName, FileMode.Open))
                        {
                            while ((input = sourceFile.ReadByte()) != -1)
                                cs.WriteByte((byte)input);

                            blnRealSuccess = true;
                        }
                    }
                }
            }
            catch (UnauthorizedAccessException ex)
            {
                // Only permission and I/O errors are caught here; other exceptions, such as a
                // CryptographicException, reach the caller.
                string message = Localizer.GetString(ToolsStringId.ErrorMessage_NoPermission) + ex.Message;
                this.HandleError(showErrorMessage, throwException, message);
            }
            catch (IOException ex)
            {
                string message = Localizer.GetString(ToolsStringId.ErrorMessage_IOErrorOccur) + ex.Message;
                this.HandleError(showErrorMessage, throwException, message);
            }

            return blnRealSuccess;
        }

        private string OutputFileNameDe(string fileName)
        {
            // Drops the last four characters of the whole name, keeps the text after the last
            // backslash, strips a further .A06 if present, and appends .Zip. Example:
            // C:\Bk\Shop.A06 gives Shop.Zip.
            int m = 0; int n = 0;
            while (fileName.IndexOf('\\', n) != -1)
            {
                m = fileName.IndexOf('\\', n);
                n = m + 1;
            }
            string temp = fileName.Substring(0, fileName.Length - 4);
            temp = temp.Substring(m + 1);
            if (temp.Substring(temp.Length - 4).ToUpper() == ".A06")
            {
                temp = temp.Remove(temp.Length - 4, 4);
            }
            return temp + ".Zip";
        }

        /// <summary>
        /// Input *.zip file the setup file
        /// </summary>
        /// <param name="fileName">Compress the file included in fileToRar to *.zip with path</param>
        /// <param name="path">Unzip zipfile to destination path</param>
        /// <param name="zipFileName">Return zip file name</param>
        /// <param name="showErrorMessage">According parameter to toggle show error message or not</param>
        /// <param name="throwException">According parameter to toggle throw exception or not</param>
        /// <returns>True / False</returns>
        public bool DecryptFile(string fileName, string password, string path, ref string zipFileName, bool showErrorMessage, bool throwException)
        {
            // Reverses EncryptFile with the same password shaping, key and IV, writing to path
            // plus a forward slash plus the name from OutputFileNameDe, which is also handed back
            // in zipFileName before the output file is created.
            Boolean blnRealSuccess = false;
            FileStream sourceFile = null;
            if (password.Length > 16)
                password = password.Substring(0, 16);
            else if (password.Length < 16)
            {
                int count = 16 - password.Length;
                for (int i = 0; i < count; i++)
                {
                    password = password + (i % 10);
                }
            }
            byte[] passwordByte = new UnicodeEncoding().GetBytes(password);

            try
            {
                using (sourceFile = new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.Read))
                {
                    RijndaelManaged rmCrypto = new RijndaelManaged();
                    using (CryptoStream cs = new CryptoStream(sourceFile, rmCrypto.CreateDecryptor(passwordByte, myIV), CryptoStreamMode.Read))
                    {
                        zipFileName = OutputFileNameDe(fileName);
                        using (FileStream fs = new FileStream(path + "/" + zipFileName, FileMode.Create))
                        {
                            int input;
                            while ((input = cs.ReadByte()) != -1)
                            {
                                fs.WriteByte((byte)input);
                            }

                            blnRealSuccess = true;
                        }
                    }
                }
            }
            catch (CryptographicException)
            {
                // A wrong password shows up as a CryptographicException, typically from the
                // padding check at the end of the data, and is reported as an invalid password.
                this.HandleError(showErrorMessage, throwException, Localizer.GetString(ToolsStringId.ErrorMessage_InvalidPassword));
                return blnRealSuccess;
            }
            catch (UnauthorizedAccessException ex)
            {
                string message = Localizer.GetString(ToolsStringId.ErrorMessage_NoPermission) + ex.Message;
                this.HandleError(showErrorMessage, throwException, message);
                return blnRealSuccess;
            }
            catch (IOException ex)
            {
                this.HandleError(showErrorMessage, throwException, Localizer.GetString(ToolsStringId.ErrorMessage_IOErrorOccur) + ex.Message);
                return blnRealSuccess;
            }
            finally
            {
                // The using block has already disposed sourceFile; closing it again does nothing,
                // and only a disk-space IOException is ignored.
                if (sourceFile != null)
                {
                    try
                    {
                        sourceFile.Close();
                        sourceFile.Dispose();
                    }
                    catch (IOException ex)
                    {
                        if (ex.Message.StartsWith("There is not enough space on the disk."))
                        {
                            //nothing
                        }
                        else
                        {
                            throw;
                        }
                    }
                }
            }

            return blnRealSuccess;
        }

        /// <summary>
        /// Encrypt a random password
        /// </summary>
        /// <param name="originalText">Original text</param>
        /// <returns>Encrypted text</returns>
        public static string EncryptPassword(string originalText)
        {
            // New 16-char vector each time.
            ASCIIEncoding encoding = new ASCIIEncoding();

            // Encrypts ASCII text with myIV as the key and a new random IV, then returns the 16 IV
            // bytes as characters followed by the Base64 ciphertext. The IV bytes are printable
            // ASCII, so ASCIIEncoding.GetString keeps one character per byte and DecryptPassword
            // can rebuild them.
            RijndaelManaged rmCrypto = new RijndaelManaged();

            byte[] IV = GetRandomIV();

            // Translate our text into a byte array.
            byte[] encryptedBytes = encoding.GetBytes(originalText);

            // Translate our key into a byte array.
            byte[] bytesKey = myIV;

            // Perform the database encryption....
            ICryptoTransform encryptor = rmCrypto.CreateEncryptor(bytesKey, IV);
            MemoryStream ms = new MemoryStream();
            CryptoStream cs = new CryptoStream(ms, encryptor, CryptoStreamMode.Write);
            cs.Write(encryptedBytes, 0, encryptedBytes.Length);
            cs.FlushFinalBlock();

            // Add the IV to the first 16 bytes of the encrypted.
            byte[] ConCatWithIVByte = ms.ToArray();

            ms.Close();
            cs.Close();

            // The result is 16 characters longer than the Base64 of the ciphertext;
            // DecryptPassword splits at exactly that point.
            return encoding.GetString(IV) + System.Convert.ToBase64String(ConCatWithIVByte);
        }

        /// <summary>
        /// Decrypt a random password
        /// </summary>
        /// <param name="encryptedBase64">Encrypted text</param>
        /// <returns>Original text</returns>
        public static string DecryptPassword(string encryptedBase64)
        {
            // The input must hold at least the 16 IV characters; shorter input throws a localized
            // Exception.
            if (encryptedBase64.Length < 16)
            {
                throw new Exception(Localizer.GetString(ToolsStringId.ErrorMessage_CannotDecryptPassword));
            }

            byte[] IV = new byte[16];
            for (int cnt = 0; cnt < 16; cnt++)
            {
                // Each of the first 16 characters is turned back into its byte value, reversing
                // the IV prefix written by EncryptPassword.
                IV[cnt] = System.Convert.ToByte(encryptedBase64[cnt]);
            }

            encryptedBase64 = encryptedBase64.Substring(16);
            byte[] ConCatWithIVByte = System.Convert.FromBase64String(encryptedBase64);
            // The buffer is as long as the ciphertext, which is never shorter than the plaintext;
            // trailing bytes left unfilled stay zero and are trimmed after decoding.
            byte[] byteBuffer = new byte[ConCatWithIVByte.Length];
            ASCIIEncoding encoding = new ASCIIEncoding();

            RijndaelManaged rmCrypto = new RijndaelManaged();

            ICryptoTransform decryptor = rmCrypto.CreateDecryptor(
                myIV,
                IV);

            using (MemoryStream memoryStream = new MemoryStream(ConCatWithIVByte))
            {
                using (CryptoStream cryptoStream = new CryptoStream(
                  memoryStream,
                  decryptor,
                  CryptoStreamMode.Read))
                {
                    // Decrypts into byteBuffer with a single Read call; the padding is removed by
                    // the decryptor.
                    cryptoStream.Read(byteBuffer, 0, byteBuffer.Length);
                }
            }

            return encoding.GetString(byteBuffer).TrimEnd('\0');
        }

        /// <summary>
        /// Get 16-bit random string
        /// </summary>
        /// <returns>Byte[]</returns>
        private static byte[] GetRandomIV()
        {
            // Printable bytes keep the IV intact when it travels as ASCII text at the start of the
            // output string.
            return GetRandomPrintableBytes(16);
        }

        /// <summary>
        /// Get random printable ASCII bytes (32 to 126)
        /// </summary>
        /// <param name="length">Number of bytes</param>
        /// <returns>Byte[]</returns>
        private static byte[] GetRandomPrintableBytes(int length)
        {
            // Draws one random byte at a time and keeps only values below 190, twice 95, so the
            // modulo spreads them evenly over 32 to 126. Example: 100 gives 32 + 5 = 37; 200 is
            // discarded and drawn again.
            byte[] result = new byte[length];
            byte[] buffer = new byte[1];
            using (RNGCryptoServiceProvider rng = new RNGCryptoServiceProvider())
            {
                int cnt = 0;
                while (cnt < length)
                {
                    rng.GetBytes(buffer);
                    if (buffer[0] < 190)
                        result[cnt++] = (byte)(32 + buffer[0] % 95);
                }
            }
            return result;
        }
        #endregion

        #region Public Method for Encrypt account database password
        /// <summary>
        /// 32-byte key used only by EncryptAccountantContent; the output format is the same as
        /// EncryptPassword, only the key differs.
        /// </summary>
        static byte[] myAccountantKey = new byte[32];

        static Random myAccountantRandom = null;

        /// <summary>
        /// Encrypt Accountant Software Content
        /// </summary>
        /// <param name="originalText">Original text</param>
        /// <returns>Encrypted text</returns>
        public static string EncryptAccountantContent(string originalText)
        {
            // New 16-char vector each time.
            ASCIIEncoding encoding = new ASCIIEncoding();
            // Same steps as EncryptPassword but keyed with myAccountantKey: random printable IV,
            // ASCII plaintext, and output of IV characters followed by the Base64 ciphertext.
            RijndaelManaged rmCrypto = new RijndaelManaged();
            byte[] IV = GetRandomAccountantIV();
            byte[] bytesKey = myAccountantKey;
            ICryptoTransform encryptor = rmCrypto.CreateEncryptor(bytesKey, IV);
            MemoryStream ms = new MemoryStream();
            CryptoStream cs = new CryptoStream(ms, encryptor, CryptoStreamMode.Write);
            byte[] encryptedBytes = encoding.GetBytes(originalText);
            cs.Write(encryptedBytes, 0, encryptedBytes.Length);
            cs.FlushFinalBlock();
            byte[] ConCatWithIVByte = ms.ToArray();
            ms.Close();
            cs.Close();
            return encoding.GetString(IV) + System.Convert.ToBase64String(ConCatWithIVByte);
        }

        /// <summary>
        /// Get 16-bit random string
        /// </summary>
        /// <returns>Byte[]</returns>
        private static byte[] GetRandomAccountantIV()
        {
            return GetRandomPrintableBytes(16);
        }
        #endregion

        #region Public Method for Encrypt Upgrade_Notice.xml
        /// <summary>
        /// 32-byte key used only by EncryptUpgradeNoticeContent.
        /// </summary>
        static byte[] myUpgradeNoticeKey = new byte[32];

        static Random myUpgradeNoticeRandom = null;

        /// <summary>
        /// Encrypt Accountant Software Content
        /// </summary>
        /// <param name="originalText">Original text</param>
        /// <returns>Encrypted text</returns>
        public static string EncryptUpgradeNoticeContent(string originalText)
        {
            // New 16-char vector each time.
            ASCIIEncoding encoding = new ASCIIEncoding();
            // Same steps and output format as EncryptAccountantContent, keyed with
            // myUpgradeNoticeKey instead.
            RijndaelManaged rmCrypto = new RijndaelManaged();
            byte[] IV = GetRandomUpgradeNoticeIV();
            byte[] bytesKey = myUpgradeNoticeKey;
            ICryptoTransform encryptor = rmCrypto.CreateEncryptor(bytesKey, IV);
            MemoryStream ms = new MemoryStream();
            CryptoStream cs = new CryptoStream(ms, encryptor, CryptoStreamMode.Write);
            byte[] encryptedBytes = encoding.GetBytes(originalText);
            cs.Write(encryptedBytes, 0, encryptedBytes.Length);
            cs.FlushFinalBlock();
            byte[] ConCatWithIVByte = ms.ToArray();
            ms.Close();
            cs.Close();
            return encoding.GetString(IV) + System.Convert.ToBase64String(ConCatWithIVByte);
        }

        /// <summary>
        /// Get 16-bit random string
        /// </summary>
        /// <returns>Byte[]</returns>
        private static byte[] GetRandomUpgradeNoticeIV()
        {
            return GetRandomPrintableBytes(16);
        }
        #endregion

        #region .: GetBackupInfo() extra XML information backup :.
        /// <summary>
        /// Get Database Backup Information
        /// </summary>
        /// <param name="dbSetting">Database Setting</param>
        /// <returns>DatabaseBackupInfo</returns>
        public DatabaseBackupInfo GetBackupInfo(DBSetting dbSetting)
        {
            // The batch always returns two result sets in a fixed order. When Registry.RegID
            // exists the first holds rows with RegID 1 or 2 and RegType 256; otherwise the else
            // branch repeats a query whose condition is already false, giving an empty set.
            // Profile is treated the same way, so Tables[1] is always the Profile slot.
            string strSQLText =
            "IF EXISTS(SELECT * FROM INFORMATION_SCHEMA.COLUMNS WHERE TABLE_NAME = 'Registry' AND COLUMN_NAME = 'RegID') " + Environment.NewLine +
                "SELECT * FROM Registry WHERE RegID IN (1, 2) AND RegType = 256" + Environment.NewLine +
            "ELSE" + Environment.NewLine +
                "SELECT * FROM INFORMATION_SCHEMA.COLUMNS WHERE TABLE_NAME = 'Registry' AND COLUMN_NAME = 'RegID'; " + Environment.NewLine +
            "IF EXISTS(SELECT * FROM INFORMATION_SCHEMA.TABLES WHERE TABLE_NAME = 'Profile')" + Environment.NewLine +
                "SELECT * FROM Profile" + Environment.NewLine +
            "ELSE" + Environment.NewLine +
                "SELECT * FROM INFORMATION_SCHEMA.TABLES WHERE TABLE_NAME = 'Profile' ";

            DatabaseBackupInfo info = new DatabaseBackupInfo();

            SqlConnection connection = new SqlConnection(dbSetting.ConnectionString);
            SqlCommand command = new SqlCommand(strSQLText, connection);
            DataSet data = new DataSet();

            try
            {
                connection.Open();

                SqlDataAdapter adapter = new SqlDataAdapter(command);

                // No catch here: query errors reach the caller after the connection is closed in
                // finally.
                adapter.Fill(data);
            }
            finally
            {
                connection.Close();
                connection.Dispose();
            }

            // RegValue exists only in the Registry shape, so this check tells the two possible
            // first sets apart; RegID 1 fills ProductName and 2 fills DatabaseVersion.
            if (data.Tables.Count == 2)
            {
                if (data.Tables[0].Columns.Contains("RegValue"))
                {
                    foreach (DataRow dr in data.Tables[0].Rows)
                    {
                        if (CYDETOR.Data.Convert.ToInt32(dr["RegID"]) == 1)
                            info.ProductName = dr["RegValue"].ToString();
                        else if (CYDETOR.Data.Convert.ToInt32(dr["RegID"]) == 2)
                            info.DatabaseVersion = dr["RegValue"].ToString();
                    }
                }

                // Profile values come from the first row only, and only when all three columns
                // exist and a row is present; otherwise those fields keep DatabaseBackupInfo's
                // defaults.
                if (data.Tables[1].Columns.Contains("CompanyName") && data.Tables[1].Columns.Contains("Remark") && data.Tables[1].Columns.Contains("RemarkColor") && data.Tables[1].Rows.Count > 0)
                {
                    info.CompanyName = data.Tables[1].Rows[0]["CompanyName"].ToString();
                    info.RemarkColor = data.Tables[1].Rows[0]["RemarkColor"].ToString();
                    info.Remark = data.Tables[1].Rows[0]["Remark"].ToString();
                }
            }
            return info;
        }
        #endregion
    }
}
