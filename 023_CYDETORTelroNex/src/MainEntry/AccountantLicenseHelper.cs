/*
 * Keeps an accountant's sign-in state on the local machine and checks it against a license web
 * service and a database schedule. The constructor captures the Windows user SID, host name and
 * user name, then loads the stored setting. The SID with "_2" appended is cut into 16-character
 * pieces, and each piece is the password for one encryption layer of the AccountantLogin.A06 file.
 * LoadAccountantSetting peels those layers in reverse order and SaveAccountantSetting applies them
 * in forward order, so both must split the key the same way. Sign-in and sign-out update
 * myAccountantSetting and persist it through SaveAccountantSetting, while the scheduler check
 * reads only the database.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using CYDETOR.Data;
using CYDETOR.TelroNex.Option;
using CYDETOR.TelroNex.Tools.BackupRestore;
using CYDETOR.TelroNex.MainEntry.AccountantLicenseService;
using System.Data;
using System.Globalization;
using CYDETOR.Localization;
using System.Net;
using System.Security.Principal;
using HQService;

namespace CYDETOR.TelroNex.MainEntry
{
    public class AccountantLicenseHelper
    {
        /// <summary>
        /// Current sign-in state; it is never null after the constructor, because
        /// LoadAccountantSetting falls back to a new instance.
        /// </summary>
        AccountantSetting myAccountantSetting;
        /// <summary>
        /// Performs each per-layer file encryption and decryption used by the load and save
        /// methods.
        /// </summary>
        BackupRestoreHelper myBackupRestoreHelper;

        public AccountantSetting AccountantSetting
        {
            get
            {
                return myAccountantSetting;
            }
        }

        /// <summary>
        /// Folder holding the encrypted AccountantLogin.A06 file and the temporary files produced
        /// while it is encrypted or decrypted.
        /// </summary>
        string myFilePath = PersistenceUtil.UserSettingDataPath;
        string myClientUserSID = "";
        /// <summary>
        /// Key material for the file layers. Its length sets the number of layers, one per started
        /// 16 characters: a 40-character value gives three layers using characters 0-15, 16-31 and
        /// 32-39.
        /// </summary>
        string myClientUserSIDVersion = "";
        string myClientHostName = "";
        string myClientUserName = "";

        public AccountantLicenseHelper()
        {
            // These values must be set before LoadAccountantSetting runs, since the file key is
            // derived from the SID.
            myClientUserSID = HQServiceHelper.GetCurrentUserSID();
            myClientUserSIDVersion = string.Format("{0}{1}", myClientUserSID, "_2");
            myClientHostName = Dns.GetHostName().ToUpper();
            myClientUserName = WindowsIdentity.GetCurrent().Name;

            myBackupRestoreHelper = new BackupRestoreHelper(null);
            LoadAccountantSetting();
        }

        /// <summary>
        /// Decrypts the stored file into a temporary plain file, deserializes it and deletes the
        /// temporary file. Any failure, such as a missing file, is swallowed, and the method then
        /// falls back to a new AccountantSetting.
        /// </summary>
        public void LoadAccountantSetting()
        {
            string zipFileName = "AccountantLogin.A06";
            string filePath = string.Empty;
            int userSIDLength = myClientUserSIDVersion.Length;
            int i = 0;

            try
            {
                // zipFileName is passed by reference so that, once every layer is removed, it
                // names the final decrypted file.
                DecryptAccountantFile(ref zipFileName, userSIDLength, i);
                filePath = Path.Combine(myFilePath, zipFileName);
                myAccountantSetting = (AccountantSetting)PersistenceUtil.LoadSetting(filePath);
            }
            catch
            {
            }
            finally
            {
                // Runs on success and failure alike and removes whichever file zipFileName names
                // at that point. If decryption fails before the name is reassigned, that name is
                // still AccountantLogin.A06 itself.
                if (zipFileName.Length > 0)
                {
                    filePath = Path.Combine(myFilePath, zipFileName);
                    File.Delete(filePath);
                }
            }

            if (myAccountantSetting == null)
            {
                myAccountantSetting = new AccountantSetting();
            }
        }

        /// <summary>
        /// Removes one encryption layer per call, recursing first so the last key chunk is used
        /// first, the reverse of the save order. With three chunks, the deepest call decrypts
        /// AccountantLogin.A06 and renames its output to end in "3.A06". The middle call decrypts
        /// that file and renames its output to end in "2.A06". The outer call decrypts that file
        /// and leaves the output name in zipFileName.
        /// </summary>
        private void DecryptAccountantFile(ref string zipFileName, int userSIDLength, int i)
        {
            string password = string.Empty;
            string fileToDelete = string.Empty;

            // Chunk i starts at character i*16 and takes 16 characters; the last chunk takes
            // whatever remains, which is what userSIDLength holds by then.
            if (userSIDLength >= 16)
            {
                password = myClientUserSIDVersion.Substring(i * 16, 16);
            }
            else
            {
                password = myClientUserSIDVersion.Substring(i * 16, userSIDLength);
            }


            userSIDLength -= 16;
            i++;

            // Deeper chunks remain, so they are decrypted first. On return, zipFileName names the
            // intermediate file this call must decrypt, and that file is deleted once this layer
            // has been removed.
            if (userSIDLength > 0)
            {
                DecryptAccountantFile(ref zipFileName, userSIDLength, i);
                fileToDelete = Path.Combine(myFilePath, zipFileName);
            }

            // DecryptFile reads the current file and rewrites zipFileName with the name of the
            // file it produced in myFilePath.
            myBackupRestoreHelper.DecryptFile(Path.Combine(myFilePath, zipFileName), password, myFilePath, ref zipFileName, false, true);
            
            if (fileToDelete.Length > 0)
            {
                File.Delete(fileToDelete);
            }

            // Only intermediate layers are renamed, dropping any trailing .ZIP and adding the
            // layer number and .A06. The outermost call, where i becomes 1, keeps the decrypted
            // name for LoadAccountantSetting to load.
            if (i > 1)
            {
                string oldFileName = zipFileName;

                if (zipFileName.Substring(zipFileName.Length - 4).ToUpper() == ".ZIP")
                {
                    zipFileName = zipFileName.Remove(zipFileName.Length - 4, 4);
                }

                zipFileName = string.Format("{0}{1}.A06", zipFileName, i);

                // File.Move throws when the destination exists, so any stale file with the new
                // name is removed first.
                File.Delete(Path.Combine(myFilePath, zipFileName));
                File.Move(Path.Combine(myFilePath, oldFileName), Path.Combine(myFilePath, zipFileName));
                File.Delete(Path.Combine(myFilePath, oldFileName));
            }
        }

        /// <summary>
        /// Serializes the setting to a plain file, then encrypts it once per 16-character key chunk
        /// in forward order. Each layer's .A06 output is renamed to the previous name plus the
        /// chunk index. For three chunks the names run AccountantLogin0, AccountantLogin01 and
        /// AccountantLogin012, and the last is moved to AccountantLogin.A06. Errors are swallowed,
        /// and the method returns normally either way.
        /// </summary>
        public void SaveAccountantSetting()
        {
            string password = string.Empty;
            // Full path of the plain file; from here on zipFileName always holds a full path.
            string zipFileName = Path.Combine(myFilePath, "AccountantLogin");
            int userSIDLength = myClientUserSIDVersion.Length;
            int i = 0;

            try
            {
                PersistenceUtil.SaveSetting(myAccountantSetting, zipFileName);
                while (userSIDLength > 0)
                {
                    if (userSIDLength > 16)
                    {
                        password = myClientUserSIDVersion.Substring(i * 16, 16);
                    }
                    else
                    {
                        password = myClientUserSIDVersion.Substring(i * 16, userSIDLength);
                    }

                    // The next line expects EncryptFile's output at zipFileName with .A06
                    // appended.
                    myBackupRestoreHelper.EncryptFile(zipFileName, password, myFilePath, false, true);
                    string oldFileName = zipFileName + ".A06";

                    File.Delete(zipFileName);
                    // zipFileName is already rooted, so Path.Combine returns it unchanged apart
                    // from the appended index.
                    zipFileName = Path.Combine(myFilePath, zipFileName + i.ToString());

                    // The target name is cleared first because File.Move does not overwrite.
                    File.Delete(zipFileName);
                    File.Move(oldFileName, zipFileName);
                    File.Delete(oldFileName);

                    userSIDLength -= 16;
                    i += 1;
                }

                // After the loop, zipFileName names the outermost layer, which becomes the file
                // LoadAccountantSetting reads.
                File.Move(zipFileName, Path.Combine(myFilePath, "AccountantLogin.A06"));
            }
            catch
            {
            }
            finally
            {
                // After a successful move this name no longer exists, and File.Delete does not
                // throw for a missing file. After a failure, it removes the leftover layer.
                if (zipFileName.Length > 0)
                {
                    File.Delete(zipFileName);
                }
            }
        }

        /// <summary>
        /// Allows sign-in only when the accountant exists, is active and has at least one scheduler
        /// row whose day rule, inclusive date range and inclusive time window all contain the
        /// current time. The first matching row sets accountantUserID and returns true. Otherwise
        /// errorMsg explains why and false is returned, including when an exception occurs.
        /// </summary>
        public bool VerifyAccountantLoginScheduler(DBSetting dbSetting, string accountantID, ref string accountantUserID, ref string errorMsg)
        {
            try
            {
                AccountantEntity accountantEntity = AccountantCommand.Create(dbSetting).GetAccountantBeforeLogin(accountantID);

                if (accountantEntity != null && accountantEntity.IsActive &&
                    accountantEntity.SchedulerTable.Rows.Count > 0)
                {
                    DataTable table = accountantEntity.SchedulerTable;
                    DateTime dateTime = System.DateTime.Now;
                    // The database server's time replaces the client's clock; local time remains
                    // only when the query returns null.
                    object result = dbSetting.ExecuteScalar("Select GETDATE ()");

                    if (result != null)
                    {
                        dateTime = (DateTime)result;
                    }

                    foreach (DataRow row in table.Rows)
                    {
                        SchedulerType type = (SchedulerType)row["SchedulerType"];
                        DayOfWeek dayOfWeek = dateTime.DayOfWeek;

                        // Example: a WeekDays row whose date range covers today, with times 09:00
                        // to 17:00, matches on a Wednesday at 10:30 but not on a Saturday. Times
                        // are compared by time of day only, so a window such as 22:00 to 02:00
                        // matches no time.
                        if (type == SchedulerType.WeekDays)
                        {
                            if (dayOfWeek == DayOfWeek.Monday || dayOfWeek == DayOfWeek.Tuesday ||
                                dayOfWeek == DayOfWeek.Wednesday || dayOfWeek == DayOfWeek.Thursday ||
                                dayOfWeek == DayOfWeek.Friday)
                            {
                                if (((DateTime)row["FromDate"]).CompareTo(dateTime.Date) <= 0)
                                {
                                    if (((DateTime)row["ToDate"]).CompareTo(dateTime.Date) >= 0)
                                    {
                                        if (((DateTime)row["FromTime"]).TimeOfDay.CompareTo(dateTime.TimeOfDay) <= 0)
                                        {
                                            if (((DateTime)row["ToTime"]).TimeOfDay.CompareTo(dateTime.TimeOfDay) >= 0)
                                            {
                                                accountantUserID = accountantEntity.UserID;
                                                return true;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        else if (type == SchedulerType.WeekEnds)
                        {
                            if (dayOfWeek == DayOfWeek.Saturday || dayOfWeek == DayOfWeek.Sunday)
                            {
                                if (((DateTime)row["FromDate"]).CompareTo(dateTime.Date) <= 0)
                                {
                                    if (((DateTime)row["ToDate"]).CompareTo(dateTime.Date) >= 0)
                                    {
                                        if (((DateTime)row["FromTime"]).TimeOfDay.CompareTo(dateTime.TimeOfDay) <= 0)
                                        {
                                            if (((DateTime)row["ToTime"]).TimeOfDay.CompareTo(dateTime.TimeOfDay) >= 0)
                                            {
                                                accountantUserID = accountantEntity.UserID;
                                                return true;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        else if (type == SchedulerType.Everyday ||
                            dayOfWeek.CompareTo((DayOfWeek)((int)type)) == 0)
                        {
                            // Reached for Everyday, or for a type whose numeric value equals
                            // today's DayOfWeek (Sunday 0 through Saturday 6), so such a type
                            // names one particular weekday.
                            if (((DateTime)row["FromDate"]).CompareTo(dateTime.Date) <= 0)
                            {
                                if (((DateTime)row["ToDate"]).CompareTo(dateTime.Date) >= 0)
                                {
                                    if (((DateTime)row["FromTime"]).TimeOfDay.CompareTo(dateTime.TimeOfDay) <= 0)
                                    {
                                        if (((DateTime)row["ToTime"]).TimeOfDay.CompareTo(dateTime.TimeOfDay) >= 0)
                                        {
                                            accountantUserID = accountantEntity.UserID;
                                            return true;
                                        }
                                    }
                                }
                            }
                        }
                    }

                    // No row matched; the message shows the time that was tested, formatted with
                    // the invariant culture.
                    errorMsg = Localizer.GetString(LoginStringId.ErrorMessage_AccountantIDDoesNotMatchWithScheduleSetting, dateTime.ToString("dd MMMM yyyy, dddd h:mm:ss tt", CultureInfo.InvariantCulture));
                    return false;
                }
                else
                {
                    // Also reached for an inactive accountant or one with no scheduler rows.
                    errorMsg = Localizer.GetString(LoginStringId.ErrorMessage_AccountantIDDoesNotExistInAccountBook);
                    return false;
                }
            }
            catch (Exception ex)
            {
                errorMsg = Localizer.GetString(LoginStringId.ErrorMessage_AccountantSchedulerErrorMessage, ex.Message);
                return false;
            }
        }

        /// <summary>
        /// With no stored session, signs in online and stores the result; with a stored session,
        /// checks offline against the saved password and sign-in date.
        /// </summary>
        public bool VerifyToSignInAccountant(string accountantID, string password, ref string errorMsg)
        {
            if (myAccountantSetting.SessionId == null)
            {
                try
                {
                    // Every value sent to the service is encrypted with EncryptAccountantContent.
                    string encryptedAccountantID = BackupRestoreHelper.EncryptAccountantContent(accountantID);
                    string encryptedPassword = BackupRestoreHelper.EncryptAccountantContent(password);
                    string encryptedClientUserSID = BackupRestoreHelper.EncryptAccountantContent(myClientUserSID);
                    string encryptedHostName = BackupRestoreHelper.EncryptAccountantContent(myClientHostName);
                    string encryptedUserName = BackupRestoreHelper.EncryptAccountantContent(myClientUserName);
                    AccountantLicenseService.AccountantLicense accountantLicenseService = new AccountantLicenseService.AccountantLicense();
                    // The application setting overrides the built-in service address.
                    accountantLicenseService.Url = System.Configuration.ConfigurationManager.AppSettings["AccountantLicenseServiceUrl"] ?? "https://license.example/webservices/AccountantLicense.asmx";
                    long? sessionId = null;

                    if (accountantLicenseService.SignInAccountantVersion2(encryptedAccountantID, encryptedPassword, encryptedClientUserSID,
                        encryptedHostName, encryptedUserName, out sessionId, out errorMsg))
                    {
                        // On success, the credentials, today's date as the sign-in day and the
                        // returned session are stored and persisted, so later calls take the
                        // offline branch.
                        myAccountantSetting.AccountantId = accountantID;
                        myAccountantSetting.Password = password;
                        myAccountantSetting.SignInTime = System.DateTime.Today;
                        myAccountantSetting.SessionId = sessionId;

                        SaveAccountantSetting();
                    }
                    else
                    {
                        // The service may fail without giving a message; a generic
                        // invalid-credentials message is used then.
                        if (errorMsg.Length == 0)
                        {
                            errorMsg = Localizer.GetString(LoginStringId.ErrorMessage_InvalidAccountantIDOrPassword);
                        }

                        return false;
                    }
                }
                catch (Exception ex)
                {
                    errorMsg = ex.Message;
                    return false;
                }
            }
            else
            {
                // Case-sensitive comparison against the stored password; no service call is made
                // in this branch.
                if (string.Compare(password, myAccountantSetting.Password, false) != 0)
                {
                    errorMsg = Localizer.GetString(LoginStringId.ErrorMessage_InvalidAccountantIDOrPassword);
                    return false;
                }

                // A stored session is accepted for six days after the sign-in day. Signed in on a
                // Monday, it is accepted through the following Sunday and rejected from the next
                // Monday, when Today minus 7 equals SignInTime. A sign-in date later than today is
                // also rejected.
                if (DateTime.Compare(DateTime.Today, myAccountantSetting.SignInTime) < 0 ||
                    DateTime.Compare(DateTime.Today.AddDays(-7), myAccountantSetting.SignInTime) >= 0)
                {
                    errorMsg = Localizer.GetString(LoginStringId.ErrorMessage_AccountantSessionExpired);
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Ends the session on the service and clears it locally. Returns true when no accountant
        /// is stored or when the service confirms sign-out. Returns false, leaving the stored
        /// session intact, when the service refuses.
        /// </summary>
        public bool SignOutAccountant()
        {
            if (myAccountantSetting.AccountantId.Length > 0)
            {
                string encryptedAccountantID = BackupRestoreHelper.EncryptAccountantContent(myAccountantSetting.AccountantId);
                AccountantLicenseService.AccountantLicense accountantLicenseService = new AccountantLicenseService.AccountantLicense();
                accountantLicenseService.Url = System.Configuration.ConfigurationManager.AppSettings["AccountantLicenseServiceUrl"] ?? "https://license.example/webservices/AccountantLicense.asmx";

                if (accountantLicenseService.SignOutAccountant(encryptedAccountantID, CYDETOR.Data.Convert.ToInt64(myAccountantSetting.SessionId)))
                {
                    // Clearing SessionId makes the next VerifyToSignInAccountant call sign in
                    // online again.
                    myAccountantSetting.AccountantId = "";
                    myAccountantSetting.Password = "";
                    myAccountantSetting.SessionId = null;
                    SaveAccountantSetting();
                    return true;
                }
            }
            else
            {
                return true;
            }

            return false;
        }
    }
}
