/*
 * Restores a compressed backup into a new SQL Server database, either by unpacking it and
 * restoring it from this client (RestoreDB) or by streaming the file to a backup service on the
 * server (RestoreDBFromBackupAndRestoreService). Both paths first stop if the database name is
 * already taken and offer to create a missing data folder. After the restore they register the new
 * database with DatabaseManagement, let the user choose an after-restore action and remark, and
 * may flag the currently open database as an old version. Progress goes through the
 * UpdateStatusEvent callback, and the last message is kept so cleanup messages can be followed by
 * it again. BackupRestoreHelper, built from the owner form, does the file, disk and server work.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.IO;
using System.Collections;
using System.Xml.Serialization;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.GeneralMaint.CompanyProfile;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.Settings;
using CYDETOR.Data;
using System.Data;
using System.Drawing;
using System.Net;
using System.ServiceModel;
using System.ServiceModel.Configuration;
using CYDETOR.TelroNex.Tools.BackupServiceReference;
using CYDETOR.Application;
using CYDETOR.TelroNex.RegistryID;
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.Tools.BackupRestore
{
    /// <summary>
    /// Serializable set of restore options: whether to keep them, whether the target is the local
    /// PC, the server name and port, and whether the default password was used.
    /// </summary>
    [Serializable()]
    public class RestoreSetting
    {
        public bool SaveSetting;
        public bool RestoreToLocalPC;
        public string ServerName;
        public bool UsedDefaultPassword;
        public string ServerPort;

    }

    /// <summary>
    /// One instance can run several restores; myIsLocalPC and myLastStatusMessage are overwritten
    /// on each run, and myDBSetting is the database already open, not the restore target.
    /// </summary>
    public class Restore
    {
        private Form myFormOwner;

        /// <summary>
        /// Receives each progress message; when no callback is set, status updates are dropped.
        /// </summary>
        public delegate void UpdateStatusDelegate(string message);
        UpdateStatusDelegate myUpdateStatusDelegate;

        public UpdateStatusDelegate UpdateStatusEvent
        {
            get
            {
                return myUpdateStatusDelegate;
            }
            set
            {
                myUpdateStatusDelegate = value;
            }
        }

        /// <summary>
        /// When true, both restore paths skip the after-restore dialog, so the remark stays empty
        /// and restoreAction is left unchanged, and they also skip the old-version prompt.
        /// </summary>
        public bool IsInstallSampleAccountBook
        {
            set
            {
                myIsInstallSampleAccountBook = value;
            }
        }

        private DBSetting myDBSetting;

        bool myIsLocalPC;
        string myLastStatusMessage;
        BackupRestoreHelper myBackupRestoreHelper;
        bool myIsInstallSampleAccountBook;
        /// <summary>
        /// Restore targets are built per call from a server name and sa password; dbSetting is used
        /// only for the login user, the company name comparison and the old-version flag.
        /// </summary>
        public Restore(Form formOwner, DBSetting dbSetting)
        {
            myFormOwner = formOwner;
            myDBSetting = dbSetting;
            myLastStatusMessage = "";
            myBackupRestoreHelper = new BackupRestoreHelper(myFormOwner);
        }

        /// <summary>
        /// Calls RestoreDB against the fixed local instance and sa password, with a TelroNex folder
        /// under the user's temp path as working folder, no copy to another PC, and timeouts of 300
        /// for reading the file list and 600 for the restore.
        /// </summary>
        public bool RestoreDBToLocalPC(string dbName, string dbFolder, string restoreFrom,
            bool isA06UsePassword, string a06Password,
            ref RestoreAction restoreAction)
        {
            return RestoreDB(dbName,
                "(local)\\A2006",
                "YOUR_SA_PASSWORD",
                dbFolder,
                Path.GetTempPath() + "TelroNex\\",
                restoreFrom,
                isA06UsePassword,
                a06Password,
                false,
                "",
                "",
                300,
                600,
                ref restoreAction);
        }

        /// <summary>
        /// Returns false after a message or status for expected failures: name already taken,
        /// decrypt or unpack failure, wrong archive contents, copy failure, incompatible backup,
        /// manifest error or a data-access error during the restore. Returns true on success and
        /// rethrows anything else once the finally block has deleted the temporary files.
        /// restoreAction changes only when the after-restore dialog is shown.
        /// </summary>
        public bool RestoreDB(string dbName,
            string serverName, string saPassword,
            string dbFolder, string tempPath, string restoreFrom,
            bool isA06UsePassword, string a06Password,
            bool isCreateToAnyPC, string serverDir, string clientPath,
            int processFileListTimeout, int restoreTimeOut,
            ref RestoreAction restoreAction)
        {
            // Trimmed so that " Acc1 " and "Acc1" are checked and created as the same database
            // name.
            dbName = dbName.Trim();
            dbFolder = dbFolder.Trim();
            // These four paths start empty and are set as temporary files appear; the finally
            // block deletes only the non-empty ones, so clearing one before a return keeps that
            // file.
            string restoreFile = string.Empty;
            string manifestFile = string.Empty;
            string destTempFile = string.Empty;
            string cleanedFileFromZip = string.Empty;
            try
            {
                UpdateStatusBar(Localizer.GetString(ToolsStringId.Status_Start));
                // Decides later whether the server reads the backup straight from tempPath or from
                // a copy on the server folder.
                myIsLocalPC = BackupRestoreHelper.IsLocalPC(serverName);
                // Connects to the server as sa with an empty database name; it is used for the
                // existence check, folder work, the file list and the restore, and it is rebuilt
                // with dbName after the restore.
                DBSetting a06DBSetting = new DBSetting(DBServerType.SQL, serverName, "sa", saPassword, "");
                DBUtils a06DBUtils = DBUtils.Create(a06DBSetting);
                UpdateStatusBar(Localizer.GetString(ToolsStringId.Status_ValidatingDatabaseInfo));
                // A DataAccessException from the existence check ends the restore with the
                // exception text shown.
                try
                {
                    if (a06DBUtils.IsDatabaseExists(dbName))
                    {
                        AppMessage.ShowMessage(myFormOwner, Localizer.GetString(ToolsStringId.ShowMessage_DatabaseNameExist, dbName));                       
                        UpdateStatusBar(Localizer.GetString(ToolsStringId.Status_DatabaseNameExist));
                        return false;
                    }
                }
                catch (DataAccessException ex)
                {
                    AppMessage.ShowErrorMessage(myFormOwner, ex.Message);
                    UpdateStatusBar(Localizer.GetString(ToolsStringId.Status_Error));
                    return false;
                }
                // For a missing data folder the user is asked; on yes the helper tries to create
                // it on the server, and if that fails a local Directory.CreateDirectory is tried
                // with errors ignored. If the user says no, the restore still goes on.
                if (!BackupRestoreHelper.IsServerFileExist(dbFolder, false, a06DBSetting))
                {
                    if (AppMessage.ShowConfirmMessage(myFormOwner,
                        Localizer.GetString(ToolsStringId.Code_Warning),
                        Localizer.GetString(ToolsStringId.ConfirmMessage_DatabaseFolderNotExist)))
                    {
                        if (!myBackupRestoreHelper.CreateServerDirectory(dbFolder, a06DBSetting, true, false))
                        {
                            if (!Directory.Exists(dbFolder))
                            {
                                try
                                {
                                    Directory.CreateDirectory(dbFolder);
                                }
                                catch
                                { }                                
                            }
                        }
                    }
                }
                // Working folder for the extracted and decrypted files, created if it is missing.
                if (!BackupRestoreHelper.IsDirectoryExist(tempPath))
                {
                    myBackupRestoreHelper.CreateDirectory(tempPath, true, false);
                }



                #region "Decompress File"
                string distTempFileName = string.Empty;
                ArrayList fileList = new ArrayList();
                bool isProcessed = false;
                // Rar archives are unpacked directly with the backup password; anything else is
                // decrypted into tempPath first and then unzipped. Before each step
                // NewUserEnterPath asks for more free space than five times (unrar, unzip) or one
                // time (decrypt) the input size, and may switch tempPath to a folder the user
                // picks.
                if (myBackupRestoreHelper.CheckCompressMethod(restoreFrom, true, false) == CompressionMethod.Rar)
                {
                    UpdateStatusBar(Localizer.GetString(ToolsStringId.Status_UnRarFileInProgress));
                    NewUserEnterPath(restoreFrom, ref tempPath, 5, 1, "");
                    fileList = myBackupRestoreHelper.UnRar(tempPath, restoreFrom, isA06UsePassword, a06Password, ref isProcessed, true, false);
                }
                else
                {
                    UpdateStatusBar(Localizer.GetString(ToolsStringId.Status_DecryptFile));
                    NewUserEnterPath(restoreFrom, ref tempPath, 1, 1, "");
                    if (!myBackupRestoreHelper.DecryptFile(restoreFrom, a06Password, tempPath, ref distTempFileName, true, false))
                    {
                        UpdateStatusBar(Localizer.GetString(ToolsStringId.Status_ErrorDecryptFile));
                        restoreFile = "";
                        return false;
                    }
                    // Set only after decryption succeeds, so the finally block deletes the
                    // decrypted zip that sits between the backup and its contents.
                    restoreFile = tempPath + @"\" + distTempFileName;
                    UpdateStatusBar(Localizer.GetString(ToolsStringId.Status_UnZipFileInProgress));
                    NewUserEnterPath(restoreFile, ref tempPath, 5, 1, "");
                    fileList = myBackupRestoreHelper.UnZip(tempPath, restoreFile, ref isProcessed, true, false);
                }
                if (!isProcessed)
                {
                    UpdateStatusBar(Localizer.GetString(ToolsStringId.Status_ErrorUncompressBackupFile));
                    destTempFile = string.Empty;
                    manifestFile = string.Empty;
                    return false;
                }
                // A valid archive holds exactly two entries, BackupTelroNex.manifest and the
                // database backup; any other count, or no manifest, is reported as a corrupt or
                // invalid file for the current product.
                if (fileList.Count != 2 || !fileList.Contains("BackupTelroNex.manifest"))
                {
                    string errorMsg = Localizer.GetString(ToolsStringId.ErrorMessage_FileCorruptedOrInvalid,
                        CYDETOR.Application.OEM.GetCurrentOEM().ProductName);
                    AppMessage.ShowErrorMessage(myFormOwner, errorMsg);
                    UpdateStatusBar(Localizer.GetString(ToolsStringId.Status_Error) + errorMsg);
                    destTempFile = string.Empty;
                    manifestFile = string.Empty;
                    return false;
                }
                // With two entries the backup is whichever one is not the manifest: a manifest at
                // index 0 gives the backup at index 1, and a manifest at index 1 gives it at index
                // 0.
                int manifestFileIndex = fileList.IndexOf("BackupTelroNex.manifest");
                string backupFileName = fileList[manifestFileIndex == 0 ? 1 : 0].ToString();
                destTempFile = tempPath + @"\" + backupFileName;
                manifestFile = tempPath + @"\" + fileList[manifestFileIndex].ToString();
                #endregion

                #region "Copy To Server"
                // The copy on the server gets a random name, A2006Temp_ followed by a non-negative
                // random int.
                Random rdmVal = new Random();
                string copyFile = "A2006Temp_" + rdmVal.Next().ToString();
                // Only when creating on another machine is the backup copied to clientPath; the
                // server later reads the same name under serverDir.
                if (isCreateToAnyPC && !myIsLocalPC)
                {
                    UpdateStatusBar(Localizer.GetString(ToolsStringId.Status_CopyingFileToServer));
                    // The name is drawn again while a file with that name exists in clientPath,
                    // but only when serverDir has at least 2 characters and clientPath at least 3.
                    if (serverDir.Length >= 2 && clientPath.Length >= 3)
                    {
                        while (BackupRestoreHelper.IsFileExist(clientPath + @"\" + copyFile))
                        {
                            copyFile = "A2006Temp_" + rdmVal.Next();
                        }
                    }
                    if (!myBackupRestoreHelper.CopyFile(destTempFile, clientPath + @"\" + copyFile, true, true, false))
                    {
                        UpdateStatusBar(Localizer.GetString(ToolsStringId.Status_ErrorCopyFileToServer));
                        cleanedFileFromZip = string.Empty;
                        return false;
                    }
                    // Recorded before the wait so the finally block removes the copy whatever
                    // happens next.
                    cleanedFileFromZip = clientPath + @"\" + copyFile;
                    // Polls up to 40 times, 500 ms apart, so about 20 seconds, for the copied file
                    // to appear; the restore goes on either way.
                    for (int i = 0; i < 40; i++)
                    {
                        if (File.Exists(clientPath + @"\" + copyFile))
                        {
                            break;
                        }
                        else
                        {
                            System.Threading.Thread.Sleep(500);
                        }
                    }
                }
                // This is the path SQL Server reads the backup from: the extracted file under
                // tempPath for a local server, otherwise serverDir plus the copy's name.
                string dstBackupFile = "";
                if (myIsLocalPC)
                {
                    dstBackupFile = tempPath + @"\" + backupFileName;
                }
                else
                {
                    dstBackupFile = serverDir + @"\" + copyFile;
                }
                #endregion

                #region "Read From Backup File"   
                DataRow[] sqlDataRows;
                DataRow[] sqlLogRows;
                try
                {
                    // Reads the backup's file list into data and log rows that RestoreDatabase
                    // uses next, giving processFileListTimeout to the helper; a false result ends
                    // the restore.
                    if (!myBackupRestoreHelper.ProcessDBFileList(dstBackupFile, a06DBSetting, dbFolder, dbName, out sqlDataRows, out sqlLogRows, processFileListTimeout, true, false))
                    {
                        UpdateStatusBar(Localizer.GetString(ToolsStringId.ErrorMessage_ProcessingError));
                        return false;
                    }



                }
                catch (Exception ex)
                {
                    // SQL Server error texts are matched as substrings: a backup from a newer
                    // server version and the too-many-backup-devices error each get a localized
                    // message and return false, and any other exception is rethrown.
                    if (ex.Message.IndexOf("and cannot restore or upgrade this database.") >= 0)
                    {
                        AppMessage.ShowErrorMessage(myFormOwner, Localizer.GetString(ToolsStringId.ErrorMessage_BackupDatabaseFileNotCompatibleWithSQLVersion));
                        UpdateStatusBar(Localizer.GetString(ToolsStringId.Status_RestoreSameOrNewVersion));
                        return false;
                    }
                    if (ex.Message.IndexOf("Too many backup devices specified for backup or restore; only 64 are allowed.") >= 0)
                    {
                        AppMessage.ShowErrorMessage(myFormOwner, Localizer.GetString(ToolsStringId.ErrorMessage_RestoreSQL2000SP4));
                        UpdateStatusBar(Localizer.GetString(ToolsStringId.Status_RestoreSQL2000SP4));
                        return false;
                    }
                    else
                    {
                        throw;
                    }
                }
                // The manifest supplies the company name, remark, database version and
                // registration flag used when the database is registered below.
                DatabaseBackupInfo dbBackupInfo = new DatabaseBackupInfo();
                try
                {
                    BackupRestoreConfig.Load(manifestFile, dbBackupInfo);
                }
                catch (Exception ex)
                {
                    AppMessage.ShowErrorMessage(myFormOwner, Localizer.GetString(ToolsStringId.ErrorMessage_ErrorProcessManifestFile) + ex.Message);
                    // Cleared so the finally block leaves the manifest file in place after it
                    // fails to load.
                    manifestFile = string.Empty;
                    UpdateStatusBar(Localizer.GetString(ToolsStringId.Status_FailedProcessManifestFile));
                    return false;
                }
                #endregion

                #region "Restoring Database File"
                UpdateStatusBar(Localizer.GetString(ToolsStringId.Status_StartRestoreDatabase));
                try
                {
                    // Restores dbName from dstBackupFile using the file-list rows read above, with
                    // restoreTimeOut.
                    myBackupRestoreHelper.RestoreDatabase(dbName, dstBackupFile, sqlDataRows, sqlLogRows, a06DBSetting, restoreTimeOut);
                }
                catch (Exception ex)
                {
                    UpdateStatusBar(Localizer.GetString(ToolsStringId.Status_ErrorRestoreDatabase));
                    // A data-access error is shown with a hint about the server details and
                    // returns false, except one containing "Device activation error.", which is
                    // rethrown like any other kind of exception.
                    if (ex is DataAccessException)
                    {
                        if (ex.Message.IndexOf("Device activation error.") >= 0)
                        {
                            throw;
                        }
                        else
                        {
                            AppMessage.ShowErrorMessage(myFormOwner, ex.Message + Localizer.GetString(ToolsStringId.ErrorMessage_InvalidDatabaseServerInfo));
                            return false;
                        }
                    }
                    throw;
                }
                // Rebuilt for the new database so its PrivateDataPath can be removed recursively
                // and its company profile opened; Directory.Delete raises
                // DirectoryNotFoundException if that folder is absent, and the exception leaves
                // RestoreDB.
                a06DBSetting = new DBSetting(DBServerType.SQL, serverName, "sa", saPassword, dbName);
                Directory.Delete(a06DBSetting.PrivateDataPath, true);
                #endregion

                #region "Insert Database Info"
                string remark = "";
                if (!myIsInstallSampleAccountBook)
                {
                    // The dialog sets restoreAction for the caller. With SetRemark, the remark is
                    // today's date as dd/MM/yyyy and is written to the first company profile row,
                    // keeping its RemarkColor, with any error ignored; without it, the backup's
                    // own remark is kept.
                    using (FormAfterRestoreAction frmAfterRestoreAction = new FormAfterRestoreAction())
                    {
                        frmAfterRestoreAction.ShowDialog(myFormOwner);
                        restoreAction = frmAfterRestoreAction.RestoreAction;
                        if (frmAfterRestoreAction.SetRemark)
                        {
                            remark = DateTime.Now.ToString("dd/MM/yyyy");
                            try
                            {
                                CompanyProfileMaintenance companyProfileMaint = CompanyProfileMaintenance.Create(a06DBSetting);
                                companyProfileMaint.Load();
                                companyProfileMaint.DataTableCompanyProfile.Rows[0]["Remark"] = remark;
                                int remarkColor = CYDETOR.Data.Convert.ToInt32(companyProfileMaint.DataTableCompanyProfile.Rows[0]["RemarkColor"]);
                                companyProfileMaint.Save(remarkColor);
                            }
                            catch
                            {
                                //ignore error
                            }
                        }
                        else
                        {
                            remark = dbBackupInfo.Remark;
                        }
                    }
                }
                // With isCreateToAnyPC the server and client folders are stored with the database
                // entry; otherwise both are empty. The entry's color is always white, and Save
                // then writes the list.
                if (isCreateToAnyPC)
                {
                    DatabaseManagement.Default.DatabaseManager.AddDatabaseInfo(serverName,
                        "sa", saPassword, dbName, serverDir, clientPath,
                        dbBackupInfo.CompanyName, remark, Color.White.ToArgb(), dbBackupInfo.DatabaseVersion, dbBackupInfo.IsRegistered);
                }
                else
                {
                    DatabaseManagement.Default.DatabaseManager.AddDatabaseInfo(serverName,
                        "sa", saPassword, dbName, "", "",
                        dbBackupInfo.CompanyName, remark, Color.White.ToArgb(), dbBackupInfo.DatabaseVersion, dbBackupInfo.IsRegistered);
                }
                DatabaseManagement.Default.DatabaseManager.Save();
                #endregion

                #region "Is OldVersion ?"
                //If restore to same database path, check whether mark as old version                
                if (!myIsInstallSampleAccountBook)
                {
                    // The user is asked only when the restored company name matches the open
                    // database's name, ignoring case and outer spaces, and both server names
                    // resolve to the same real server.
                    if (dbBackupInfo.CompanyName.Trim().ToUpper() == GeneralSetting.GetOrCreate(myDBSetting).CompanyProfile.CompanyName.ToString().Trim().ToUpper()
                        && myBackupRestoreHelper.GetRealServerName(myDBSetting.ServerName) == myBackupRestoreHelper.GetRealServerName(serverName))
                    {
                        if (AppMessage.ShowConfirmMessage(myFormOwner, Localizer.GetString(ToolsStringId.ConfirmMessage_MarkCurrentAsOldVersion)))
                        {
                            DBRegistry.Create(myDBSetting).SetValue(new OldVersion().ID, true);
                        }
                    }
                }
                #endregion
            }
            finally
            {
                // The last status is saved before the cleanup messages and shown again afterwards;
                // on success it is then replaced by the success message.
                string lastStatus = myLastStatusMessage;
                UpdateStatusBar(Localizer.GetString(ToolsStringId.Status_DeleteTemporaryFile));
                if (restoreFile.Length != 0)
                {
                    myBackupRestoreHelper.DeleteFile(restoreFile, true, false);
                }
                if (destTempFile.Length != 0)
                {
                    myBackupRestoreHelper.DeleteFile(destTempFile, true, false);
                }
                if (manifestFile.Length != 0)
                {
                    myBackupRestoreHelper.DeleteFile(manifestFile, true, false);
                }
                if (cleanedFileFromZip.Length != 0)
                {
                    myBackupRestoreHelper.DeleteFile(cleanedFileFromZip, true, false);
                }
                UpdateStatusBar(lastStatus);
            }
            UpdateStatusBar(Localizer.GetString(ToolsStringId.Status_RestoreSuccessed));
            return true;
        }


        /// <summary>
        /// Runs the same name and folder checks as RestoreDB, then uploads the archive to the
        /// backup service on the target server, which unpacks it and restores it. Its result
        /// supplies the company, remark, version and registration flag, and the database entry is
        /// stored with empty server and client folders.
        /// </summary>
        public bool RestoreDBFromBackupAndRestoreService(string dbName, string serverName, string saPassword, string dbFolder, string tempPath, string restoreFrom, bool isA06UsePassword, string a06Password, bool isCreateToAnyPC, int processFileListTimeout, int restoreTimeOut, string serverPort, ref RestoreAction restoreAction)
        {
            dbName = dbName.Trim();
            dbFolder = dbFolder.Trim();

            try
            {
                UpdateStatusBar(Localizer.GetString(ToolsStringId.Status_Start));
                DBSetting a06DBSetting = new DBSetting(DBServerType.SQL, serverName, "sa", saPassword, "");
                DBUtils a06DBUtils = DBUtils.Create(a06DBSetting);
                UpdateStatusBar(Localizer.GetString(ToolsStringId.Status_ValidatingDatabaseInfo));

                #region "Check if database exist?"
                try
                {
                    if (a06DBUtils.IsDatabaseExists(dbName))
                    {
                        AppMessage.ShowMessage(myFormOwner, Localizer.GetString(ToolsStringId.ShowMessage_DatabaseNameExist, dbName));
                        UpdateStatusBar(Localizer.GetString(ToolsStringId.Status_DatabaseNameExist));
                        return false;
                    }
                }
                catch (DataAccessException ex)
                {
                    AppMessage.ShowErrorMessage(myFormOwner, ex.Message);
                    UpdateStatusBar(Localizer.GetString(ToolsStringId.Status_Error));
                    return false;
                }

                if (!BackupRestoreHelper.IsServerFileExist(dbFolder, false, a06DBSetting))
                {
                    if (AppMessage.ShowConfirmMessage(myFormOwner,
                        Localizer.GetString(ToolsStringId.Code_Warning),
                        Localizer.GetString(ToolsStringId.ConfirmMessage_DatabaseFolderNotExist)))
                    {
                        if (!myBackupRestoreHelper.CreateServerDirectory(dbFolder, a06DBSetting, true, false))
                        {
                            if (!Directory.Exists(dbFolder))
                            {
                                try
                                {
                                    Directory.CreateDirectory(dbFolder);
                                }
                                catch
                                { }
                            }
                        }
                    }
                }
                #endregion

                #region "Invoke Backup and Restore Service"
                UpdateStatusBar(Localizer.GetString(ToolsStringId.Status_TransferRestoreFile));
                BackupServiceReference.DatabaseBackupInfo backupRestoreDBInfo = new BackupServiceReference.DatabaseBackupInfo();
                // Takes the host from the server name by dropping any instance after a backslash
                // and any port after a comma, so "SRV1\A2006,1433" gives "SRV1"; "(local)" and "."
                // become this machine's host name in upper case.
                string chkServerName = serverName.Split('\\')[0].Split(',')[0];
                if (chkServerName == "(local)" || chkServerName == ".")
                {
                    chkServerName = Dns.GetHostName().ToUpper();
                }

                // The address given to the constructor is replaced before Open with one built from
                // the host and serverPort; for example, SRV1 and 19500 give the BackupService path
                // on port 19500 of SRV1.
                BackupServiceClient myBackupRestoreService = new BackupServiceClient(BackupRestoreHelper.SetupServiceBinding(), new EndpointAddress("http://localhost:19500/BackupService"));
                myBackupRestoreService.Endpoint.Address = new EndpointAddress(string.Format("http://{0}:{1}/BackupService", chkServerName, serverPort.ToString()));
                myBackupRestoreService.Open();
                // The inner finally closes the service client whether the upload and restore
                // succeed or fail.
                try
                {
                    System.IO.FileStream fileStream = null;
                    // Any failure to open the file, including the explicit not-found case, is
                    // wrapped in a plain Exception that starts with "Error when get file stream.",
                    // and the outer handler rethrows it.
                    try
                    {
                        FileInfo fileInfo = new FileInfo(restoreFrom);
                        if (!fileInfo.Exists)
                        {
                            throw new System.IO.FileNotFoundException("File not found", restoreFrom);
                        }
                        fileStream = new FileStream(restoreFrom, FileMode.Open, FileAccess.Read);
                    }
                    catch (Exception ex)
                    {
                        throw new Exception("Error when get file stream. " + ex.Message);
                    }
                    // The service returns the name under which it stored the upload. Restore then
                    // gets that name, this machine and OS user, the logged-in user, the target
                    // server, sa password, database name, backup password and data folder.
                    string fileName = myBackupRestoreService.ReceiveRestoreFile(fileStream);
                    UpdateStatusBar(Localizer.GetString(ToolsStringId.Status_RestoreDatabaseInProgress));
                    backupRestoreDBInfo = myBackupRestoreService.Restore(
                        fileName,
                        Environment.MachineName,
                        Environment.UserName,
                        UserAuthentication.GetOrCreate(myDBSetting).LoginUserID,
                        serverName,
                        saPassword,
                        dbName,
                        a06Password,
                        isA06UsePassword,
                        dbFolder);
                    // A null result from the service returns false with no message; the outer
                    // finally still shows the last status again.
                    if (backupRestoreDBInfo == null) return false;

                }
                finally
                {
                    myBackupRestoreService.Close();
                }
                #endregion

                #region "Insert Database Info"
                // Rebuilt for the new database so its PrivateDataPath can be removed and its
                // company profile opened, just as in RestoreDB.
                a06DBSetting = new DBSetting(DBServerType.SQL, serverName, "sa", saPassword, dbName);
                Directory.Delete(a06DBSetting.PrivateDataPath, true);
                string remark = "";
                if (!myIsInstallSampleAccountBook)
                {
                    using (FormAfterRestoreAction frmAfterRestoreAction = new FormAfterRestoreAction())
                    {
                        frmAfterRestoreAction.ShowDialog(myFormOwner);
                        restoreAction = frmAfterRestoreAction.RestoreAction;
                        if (frmAfterRestoreAction.SetRemark)
                        {
                            remark = DateTime.Now.ToString("dd/MM/yyyy");
                            try
                            {
                                CompanyProfileMaintenance companyProfileMaint = CompanyProfileMaintenance.Create(a06DBSetting);
                                companyProfileMaint.Load();
                                companyProfileMaint.DataTableCompanyProfile.Rows[0]["Remark"] = remark;
                                int remarkColor = CYDETOR.Data.Convert.ToInt32(companyProfileMaint.DataTableCompanyProfile.Rows[0]["RemarkColor"]);
                                companyProfileMaint.Save(remarkColor);
                            }
                            catch
                            {
                                //ignore error
                            }
                        }
                        else
                        {
                            remark = backupRestoreDBInfo.Remark;
                        }
                    }
                }

                // The color is always white and the server and client folders are always empty
                // here; Save writes the updated list.
                DatabaseManagement.Default.DatabaseManager.AddDatabaseInfo(serverName,
                    "sa", saPassword, dbName, "", "",
                    backupRestoreDBInfo.CompanyName, remark, Color.White.ToArgb(), backupRestoreDBInfo.DatabaseVersion, backupRestoreDBInfo.IsRegistered);

                DatabaseManagement.Default.DatabaseManager.Save();
                #endregion

                #region "Is Old Version ?"
                //If restore to same database path, check whether mark as old version
                if (!myIsInstallSampleAccountBook)
                {
                    // The user is asked only when the company names match, ignoring case and outer
                    // spaces, and both server names resolve to the same real server.
                    if (backupRestoreDBInfo.CompanyName.Trim().ToUpper() == GeneralSetting.GetOrCreate(myDBSetting).CompanyProfile.CompanyName.ToString().Trim().ToUpper()
                        && myBackupRestoreHelper.GetRealServerName(myDBSetting.ServerName) == myBackupRestoreHelper.GetRealServerName(serverName))
                    {
                        if (AppMessage.ShowConfirmMessage(myFormOwner, Localizer.GetString(ToolsStringId.ConfirmMessage_MarkCurrentAsOldVersion)))
                        {
                            DBRegistry.Create(myDBSetting).SetValue(new OldVersion().ID, true);
                        }
                    }
                }
                #endregion
            }
            catch (System.ServiceModel.CommunicationException ex)
            {
                AppMessage.ShowErrorMessage(myFormOwner, ex.Message + Localizer.GetString(ToolsStringId.ErrorMessage_FailToConnectBackupService));
                return false;
            }
            catch (Exception ex)
            {
                if (ex.Message.IndexOf("The server does not allow client to restore database.") >= 0)
                {
                    AppMessage.ShowErrorMessage(myFormOwner, ex.Message);
                    return false;
                }
                else
                {
                    throw;
                }
            }
            finally
            {
                // No local temporary files are made on this path, so the finally block only shows
                // the last status again.
                string lastStatus = myLastStatusMessage;                
                UpdateStatusBar(lastStatus);
            }

            UpdateStatusBar(Localizer.GetString(ToolsStringId.Status_RestoreSuccessed));
            return true;
        }


        /// <summary>
        /// With no callback set nothing is shown and myLastStatusMessage keeps its earlier value,
        /// so later re-shows repeat that value.
        /// </summary>
        void UpdateStatusBar(string message)
        {
            if (myUpdateStatusDelegate != null)
            {
                myUpdateStatusDelegate.Invoke(message);
                myLastStatusMessage = message;
            }
        }

        /// <summary>
        /// Shows a modal folder prompt and returns the entered path on OK or an empty string on any
        /// other result, repainting the owner in both cases.
        /// </summary>
        string NewDirectory(string title)
        {
            using (FormNewDirectory frmNewDirectory = new FormNewDirectory(title))
            {
                if (frmNewDirectory.ShowDialog(myFormOwner) == DialogResult.OK)
                {
                    myFormOwner.Refresh();
                    return frmNewDirectory.NewDirectory;
                }
                else
                {
                    myFormOwner.Refresh();
                    return string.Empty;
                }
            }
        }

        /// <summary>
        /// Space is enough only when file size × fileFactor is strictly less than free space ×
        /// spaceFactor; a 200 MB archive with fileFactor 5 needs more than 1000 MB free. While
        /// space is short and the user confirms, another folder is asked for and checked. tempPath
        /// changes only when the loop ends with a folder chosen. The result is false only when the
        /// folder prompt is cancelled, and true otherwise, including when the user declines the
        /// confirmation.
        /// </summary>
        bool NewUserEnterPath(string fileSizePath, ref string tempPath, ulong fileFactor, ulong spaceFactor, string msg)
        {
            bool isAbort = true;
            string temp = "";
            if (msg.Length == 0)
            {
                msg = Localizer.GetString(ToolsStringId.ConfirmMessage_NotEnoughSpaceForTemporaryDirectory);
            }

            bool checkSpace = myBackupRestoreHelper.GetFileSize(fileSizePath, true) * fileFactor < myBackupRestoreHelper.GetDiskFreeSpace(tempPath) * spaceFactor;
            if (!checkSpace)
            {
                // Each pass rechecks the space against the newly picked folder; a cancelled prompt
                // ends the loop at once.
                while (!checkSpace && AppMessage.ShowConfirmMessage(myFormOwner, Localizer.GetString(ToolsStringId.ConfirmMessage_NotEnoughSpaceAvailable), msg))
                {
                    temp = NewDirectory(Localizer.GetString(ToolsStringId.Code_NewTemporaryDirectory));
                    if (temp.Length != 0)
                    {
                        isAbort = true;
                    }
                    else
                    {
                        isAbort = false;
                        break;
                    }

                    checkSpace = myBackupRestoreHelper.GetFileSize(fileSizePath, true) * fileFactor < myBackupRestoreHelper.GetDiskFreeSpace(temp) * spaceFactor;
                }
                if (temp.Length != 0)
                {
                    tempPath = temp;
                }
            }
            return isAbort;
        }
    }
}
