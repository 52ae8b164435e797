/*
 * Keeps a local list of account-book databases in step with what a SQL Server actually hosts, and
 * stores the main server's connection details in a settings file. GetAllA2006Database logs in as
 * "sa", keeps only databases whose registry identifies them as account books and that have a
 * Profile row, and returns one row per book. SyncWithServer compares that table with the shared
 * DatabaseManagement.Default.DatabaseManager list for one server: it updates changed entries, adds
 * new ones, drops vanished ones and saves once. The main server's name and encrypted password are
 * written and read back through PersistenceUtil.
 */
using System;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using CYDETOR.Data;
using CYDETOR.TelroNex.ManageAccountBook;
using CYDETOR.Localization;
using CYDETOR.TelroNex.RegistryID;
using CYDETOR.Application;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.Configuration;

namespace CYDETOR.TelroNex.ManageAccountBook
{
    /// <summary>
    /// Carries a localized message that includes the offending file name.
    /// </summary>
    [Serializable()]
    public class InvalidSampleChartOfAccountsTemplateFileException : AppException
    {
        public InvalidSampleChartOfAccountsTemplateFileException(string fileName)
            : base(Localizer.GetString(ManageAccountBookStringId.ErrorMessage_InvalidSampleChart, fileName))
        {
        }
    }

    public class AccountBookUtil
    {
        /// <summary>
        /// Availability is signalled only by whether listing the user databases completes; the list
        /// is discarded and nothing is returned.
        /// </summary>
        public static void CheckServerAvailability(string serverName, string saPassword)
        {
            DBUtils dbUtil = DBUtils.Create(new DBSetting(DBServerType.MSSQL, serverName, "sa", saPassword, "", false));
            dbUtil.GetUserDatabaseList();
        }

        /// <summary>
        /// Each result row holds the database name, the first Profile row's company name and
        /// remark, the remark colour as a raw int, and the version string from the database
        /// registry.
        /// </summary>
        public static DataTable GetAllA2006Database(string serverName, string saPassword)
        {
            DataTable result = new DataTable();
            result.Columns.Add("DatabaseName", typeof(string));
            result.Columns.Add("CompanyName", typeof(string));
            result.Columns.Add("Remark", typeof(string));
            result.Columns.Add("RemarkColor", typeof(int));
            result.Columns.Add("DatabaseVersion", typeof(string));

            DBUtils dbUtil = DBUtils.Create(new DBSetting(DBServerType.MSSQL, serverName, "sa", saPassword, "", false));
            DataTable userDbList = dbUtil.GetUserDatabaseList();
            foreach (DataRow dbRow in userDbList.Rows)
            {
                DBSetting dbSetting = new DBSetting(DBServerType.MSSQL, serverName, "sa", saPassword, dbRow["Name"].ToString(), false);
                DBRegistry reg = DBRegistry.Create(dbSetting);
                // Any exception while reading a database's registry or Profile skips only that
                // database, so the result can hold fewer rows than the server has databases.
                try
                {
                    // Only databases whose DatabaseID registry value equals this exact text are
                    // treated as account books.
                    bool isAcc = reg.GetString(new DatabaseID()) == "TelroNex 2006 Database";
                    if (isAcc)
                    {
                        string ver = reg.GetString(new DatabaseVersion());
                        DataRow profRow = dbSetting.GetFirstDataRow("SELECT CompanyName, Remark, RemarkColor FROM Profile");
                        // An account-book database with no Profile row is left out of the result.
                        if (profRow != null)
                        {
                            DataRow dRow = result.NewRow();
                            dRow["DatabaseName"] = dbRow["Name"].ToString();
                            dRow["CompanyName"] = profRow["CompanyName"].ToString();
                            dRow["Remark"] = profRow["Remark"].ToString();
                            dRow["RemarkColor"] = profRow["RemarkColor"];
                            dRow["DatabaseVersion"] = ver;
                            result.Rows.Add(dRow);
                        }
                    }
                }
                catch
                {
                }
            }
            return result;
        }

        /// <summary>
        /// An empty server name does nothing. One pass updates or adds entries, a second removes
        /// entries for databases no longer listed, and the list is saved once if either pass
        /// changed anything.
        /// </summary>
        public static void SyncWithServer(string serverName, string saPassword)
        {
            if (serverName.Length > 0)
            {
                try
                {
                    bool isSave = false;
                    DataTable dt = GetAllA2006Database(serverName, saPassword);
                    foreach (DataRow dr in dt.Rows)
                    {
                        bool isNewAccountBook = true;
                        for (int i = 0; i < DatabaseManagement.Default.DatabaseManager.Count; i++)
                        {
                            DatabaseInfo dbInfo = DatabaseManagement.Default.DatabaseManager.GetDatabaseInfo(i);
                            // Both names are compared case-insensitively. The loop does not stop
                            // at the first match, so every entry with that server and database is
                            // updated.
                            if (String.Compare(dbInfo.ServerName, serverName, true) == 0 && String.Compare(dbInfo.DatabaseName, dr["DatabaseName"].ToString(), true) == 0)
                            {
                                isNewAccountBook = false;
                                // The stored int is read as 32-bit ARGB: 0xFFFF0000 (-65536) gives
                                // opaque red. It is compared as a Color so the change test matches
                                // what is stored on DatabaseInfo.
                                Color color = Color.FromArgb(CYDETOR.Data.Convert.ToInt32(dr["RemarkColor"]));
                                if (dbInfo.CompanyName != dr["CompanyName"].ToString()
                                    || dbInfo.Remark != dr["Remark"].ToString()
                                    || dbInfo.RemarkColor != color
                                    || dbInfo.DatabaseVersion != dr["DatabaseVersion"].ToString())
                                {
                                    dbInfo.CompanyName = dr["CompanyName"].ToString();
                                    dbInfo.Remark = dr["Remark"].ToString();
                                    dbInfo.RemarkColor = color;
                                    dbInfo.DatabaseVersion = dr["DatabaseVersion"].ToString();
                                    isSave = true;
                                }
                            }
                        }
                        if (isNewAccountBook)
                        {
                            // A database with no matching entry is registered under the "sa"
                            // login, using the given password and the Profile values.
                            DatabaseManagement.Default.DatabaseManager.AddDatabaseInfo(
                                serverName, "sa", saPassword, dr["DatabaseName"].ToString(), "", "",
                                dr["CompanyName"].ToString(), dr["Remark"].ToString(), CYDETOR.Data.Convert.ToInt32(dr["RemarkColor"]), dr["DatabaseVersion"].ToString(), false);
                            isSave = true;
                        }
                    }
                    // The loop walks backwards, so removing index i does not shift the entries
                    // still to be visited. With Count 3, removing index 1 leaves index 0 in place
                    // for the next step. Entries for other servers are never touched.
                    for (int i = DatabaseManagement.Default.DatabaseManager.Count - 1; i >= 0; i--)
                    {
                        DatabaseInfo dbInfo = DatabaseManagement.Default.DatabaseManager.GetDatabaseInfo(i);
                        if (String.Compare(dbInfo.ServerName, serverName, true) == 0)
                        {
                            bool removed = true;
                            foreach (DataRow dr in dt.Rows)
                            {
                                if (String.Compare(dbInfo.DatabaseName, dr["DatabaseName"].ToString(), true) == 0)
                                {
                                    removed = false;
                                    break;
                                }
                            }
                            if (removed)
                            {
                                DatabaseManagement.Default.DatabaseManager.RemoveDatabaseInfo(i);
                                isSave = true;
                            }
                        }
                    }

                    if (isSave)
                    {
                        DatabaseManagement.Default.DatabaseManager.Save();
                    }
                }
                catch
                {
                    // A failure anywhere in the sync shows one message naming the server, and Save
                    // is not reached.
                    AppMessage.ShowErrorMessage(Localizer.GetString(ManageAccountBookStringId.ErrorMessage_ErrorSynchronizeWithDatabaseServer, serverName));
                }
            }
        }

        public static void SyncMainServer()
        {
            // Uses the main server name and sa password already held by the database manager.
            AccountBookUtil.SyncWithServer(DatabaseManagement.Default.DatabaseManager.MainServerName,
                DatabaseManagement.Default.DatabaseManager.MainServerSAPassword);
        }

        public static void SaveMainServerSetting(string fileName, string serverName, string saPassword)
        {
            MainServerSetting setting = new MainServerSetting();
            setting.ServerName = serverName;
            // Only the password is encrypted. The server name is stored as given.
            setting.SAPassword = Configuration.DatabaseManager.EncryptPassword(saPassword);
            
            PersistenceUtil.SaveSetting(setting, fileName);
        }

        /// <summary>
        /// Any failure to load or cast the file returns false and leaves both ref arguments
        /// unchanged. Decryption runs outside the try, so an error there is passed to the caller.
        /// </summary>
        public static bool LoadMainServerSetting(string fileName, ref string serverName, ref string saPassword)
        {
            MainServerSetting setting;
            try
            {
                setting = (MainServerSetting)PersistenceUtil.LoadSetting(fileName);
            }
            catch
            {
                return false;
            }

            serverName = setting.ServerName;
            saPassword = Configuration.DatabaseManager.DecryptPassword(setting.SAPassword);
            return true;
        }
    }

    /// <summary>
    /// Serialized form of the main server settings. SAPassword holds the encrypted text written by
    /// SaveMainServerSetting, not the plain password.
    /// </summary>
    [Serializable()]
    public class MainServerSetting
    {
        public string ServerName;
        public string SAPassword;
    }
}
