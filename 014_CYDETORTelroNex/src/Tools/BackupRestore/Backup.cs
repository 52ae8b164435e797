/*
 * Backs up a SQL Server database into a packed .A06 file and copies it to one or more destination
 * folders, reporting progress through caller-supplied delegates. BackupDB does the work on the
 * client: it checks settings and folders, has the server write a .bak, copies the .bak to a local
 * temp folder if needed, adds a manifest, packs both with RAR or Zip plus encryption, and moves
 * the result out, removing temp files in a finally block. BackupDBFromBackupAndRestoreService
 * instead asks a remote backup web service to produce the file and streams it to each destination.
 * DuplicateDB backs up the active database and restores it under a new free name, then registers
 * it. Private helpers share the status delegate, the owner form and the last status message, and
 * ask the user for another directory when free space is short.
 */
using System;
using System.IO;
using System.Data.SqlClient;
using System.Threading;
using CYDETOR.Utils;
using CYDETOR.Data;
using CYDETOR.Configuration;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.Application;
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.Tools.BackupRestore
{
    /// <summary>
    /// Backup class
    /// </summary>
    public class Backup
    {
        #region Delegate
        /// <summary>
        /// Receives every progress or result message that UpdateStatusBar passes on; the caller
        /// decides how to show it.
        /// </summary>
        public delegate void UpdateStatusDelegate(string message);
        #endregion

        #region Private Members
        /// <summary>
        /// Parent window for every message box and for the new-directory dialog; it is also handed
        /// to the helper in the constructor.
        /// </summary>
        private System.Windows.Forms.Form myFormOwner;
        private UpdateStatusDelegate myUpdateStatusDelegate;
        /// <summary>
        /// Called through ShowOptionDialog when a precondition fails, so the user can fix the
        /// backup settings; it may stay null.
        /// </summary>
        private System.Windows.Forms.MethodInvoker myShowOptionDialogDelegate;
        private DBSetting myDBSetting;
        /// <summary>
        /// Holds the most recent message sent to the status delegate, so the finally block in
        /// BackupDB can show it again after its own cleanup status.
        /// </summary>
        private string myLastStatusMessage;
        /// <summary>
        /// Does the file, directory, compression and SQL work; it is built once per instance with
        /// the same owner form.
        /// </summary>
        private BackupRestoreHelper myBackupRestoreHelper;
        #endregion

		#region Properties
        /// <summary>
        /// Stays null unless the caller sets it; UpdateStatusBar then sends nothing and
        /// myLastStatusMessage is not updated.
        /// </summary>
        public UpdateStatusDelegate UpdateStatusEvent
        {
            get { return myUpdateStatusDelegate; }
            set { myUpdateStatusDelegate = value; }
        }

        public System.Windows.Forms.MethodInvoker ShowOptionDialogEvent
        {
            get { return myShowOptionDialogDelegate; }
            set { myShowOptionDialogDelegate = value; }
        }
		#endregion

		#region Constructor
        /// <summary>
        /// Stores the owner form and database settings used by every later call; the last status
        /// message starts as an empty string so the finally block in BackupDB never reads null.
        /// </summary>
        public Backup(System.Windows.Forms.Form formOwner, DBSetting dbSetting)
        {
            this.myFormOwner = formOwner;
            this.myDBSetting = dbSetting;
            myLastStatusMessage = "";
            this.myBackupRestoreHelper = new BackupRestoreHelper(this.myFormOwner);
        }
		#endregion

        #region Backup Database
        /// <summary>
        /// Backup selected database and update status
        /// </summary>
        public bool BackupDB(string backupTo, bool isUseRar, string winRarDirectory, DatabaseInfo dbInfo, string backupFileName, string serverBackupDirectory, string clientBackupNetworkPath, string tempPath, int timeOut, int compressionLevel, int bufferSize, bool isA06UsePassword, string a06Password)
        {
            string shareTempFilePath = string.Empty;
            string tempBackupPath = string.Empty;
            string finalFilePath = string.Empty;
            string manifestFile = string.Empty;
            string packedFile = string.Empty;
            try
            {
                // Every return below goes through the finally block, which deletes whichever temp
                // paths have been set by then.
                UpdateStatusBar(Localizer.GetString(ToolsStringId.Status_Start));
                if (dbInfo == null)
                {
                    throw new Exception(Localizer.GetString(ToolsStringId.ErrorMessage_NoDatabaseSelected));
                }
                //Step 1. Check Precondition
                if (isUseRar)
                {
                    // RAR mode needs Rar.exe in the configured directory; if it is missing, the
                    // option dialog opens so the user can fix the path, and nothing has been
                    // written yet.
                    if (!BackupRestoreHelper.IsFileExist(winRarDirectory + @"/Rar.exe"))
                    {
                        AppMessage.ShowErrorMessage(myFormOwner, Localizer.GetString(ToolsStringId.ErrorMessage_WinRARNotExist));
                        ShowOptionDialog();
                        return false;
                    }
                }
                UpdateStatusBar(Localizer.GetString(ToolsStringId.Status_CheckDatabaseServerLocation));

                // The value chosen here decides whether the .bak must come back from the server
                // through the network share or is written straight into the local temp folder.
                bool isLocalPC = BackupRestoreHelper.IsLocalPC(dbInfo.ServerName);
                //check whether specified backup file exists or not
                string[] backupToPath;
                // backupTo is a semicolon-separated list, so each entry is a separate destination;
                // blank entries such as the one after a trailing semicolon are skipped in every
                // loop.
                backupToPath = backupTo.Split(';');
                foreach (string path in backupToPath)
                {
                    if (path.Trim().Length > 0)  //To cater when last character has ;
                    {
                        // A user who declines to overwrite an existing .A06 stops the whole
                        // backup, even if the other destinations are free.
                        if (BackupRestoreHelper.IsFileExist(path + @"\" + backupFileName + ".A06"))
                        {
                            string message = Localizer.GetString(ToolsStringId.ConfirmMessage_BackupFilenameExist, path + @"\" + backupFileName + ".A06");
                            if (!AppMessage.ShowConfirmMessage(myFormOwner, message))
                            {
                                UpdateStatusBar(Localizer.GetString(ToolsStringId.Status_BackupFilenameExist, path));
                                return false;
                            }
                        }
                    }
                }


                //Check Sql Server location and setting is correct or not
                if (!isLocalPC && serverBackupDirectory.Length < 2 && clientBackupNetworkPath.Length < 3)
                {
                    string message = Localizer.GetString(ToolsStringId.ConfirmMessage_SqlServerLocatedAtOtherPC);
                    if (!AppMessage.ShowConfirmMessage(myFormOwner, message))
                    {
                        UpdateStatusBar(Localizer.GetString(ToolsStringId.Status_NotYetSetDatabaseServerInfo));

                        ShowOptionDialog();

                        return false;
                    }
                }
                else
                {
                    // Checked only for a remote server; because of short-circuit evaluation the
                    // warning appears only when the server directory is missing, and only
                    // declining it stops the backup.
                    if (!isLocalPC && !BackupRestoreHelper.IsServerFileExist(serverBackupDirectory, false, myDBSetting) && !AppMessage.ShowConfirmMessage(myFormOwner, Localizer.GetString(ToolsStringId.Code_Warning), Localizer.GetString(ToolsStringId.ConfirmMessage_DatabaseServerBackupDirectoryNotExist)))
                    {
                        UpdateStatusBar(Localizer.GetString(ToolsStringId.Status_DatabaseServerBackupDirectoryNotExist));

                        ShowOptionDialog();

                        return false;
                    }
                    // The same pattern for the client-side share that later gives read access to
                    // the server's .bak; again, only declining stops the backup.
                    if (!isLocalPC && !BackupRestoreHelper.IsDirectoryExist(clientBackupNetworkPath) && !AppMessage.ShowConfirmMessage(myFormOwner, Localizer.GetString(ToolsStringId.Code_Warning), Localizer.GetString(ToolsStringId.ConfirmMessage_ClientBackupNetworkPathNotExist)))
                    {
                        UpdateStatusBar(Localizer.GetString(ToolsStringId.Status_ClientBackupNetworkPathNotExist));

                        ShowOptionDialog();

                        return false;
                    }
                }
				// Missing destination folders are created only with the user's consent; refusing
				// stops before any database work starts.
				foreach (string path in backupToPath)
				{
					if (path.Trim().Length > 0)  //To cater when last character has ;
					{
						if (!BackupRestoreHelper.IsDirectoryExist(path))
						{
							string message = Localizer.GetString(ToolsStringId.ConfirmMessage_BackupFolderNotExist, path);
							if (AppMessage.ShowConfirmMessage(myFormOwner, message))
							{
								myBackupRestoreHelper.CreateDirectory(path, true, false);
							}
							else
							{
								UpdateStatusBar(Localizer.GetString(ToolsStringId.Status_BackupFolderNotExist));
								return false;
							}
						}
					}
				}
				foreach (string path in backupToPath)
				{
					if (path.Trim().Length > 0)  //To cater when last character has ;
					{
						// Comparing DirectoryInfo.FullName normalises relative paths; trailing
						// separators and letter case are ignored. This matters because every temp
						// file in tempPath is deleted when the method ends.
						if (string.Equals((new DirectoryInfo(path)).FullName.TrimEnd('\\', '/'), (new DirectoryInfo(tempPath)).FullName.TrimEnd('\\', '/'), StringComparison.OrdinalIgnoreCase))
						{
							string message = Localizer.GetString(ToolsStringId.ShowMessage_DontUseSameBackupDirectory);
							AppMessage.ShowErrorMessage(myFormOwner, message);
							UpdateStatusBar(message);

							return false;
						}
					}
				}
				// The temp folder is created after the destination checks, so an early refusal
				// leaves nothing new on disk.
				if (!BackupRestoreHelper.IsDirectoryExist(tempPath))
				{
					myBackupRestoreHelper.CreateDirectory(tempPath, false, false);
				}
                //Step 2. Backup the database to .bak either cliend or server
                //Backup database and update status bar
                Random random = new Random();

                // A random name keeps the server-side .bak from clashing with other files in the
                // shared backup folder.
                string randomTempFileName = "A2006Temp_" + random.Next();
                // By default the server writes straight to the local temp folder under the plain
                // backup name; this holds for a local server, or when the remote path settings are
                // incomplete.
                string TempFile = tempPath + @"\" + backupFileName;
                if (!isLocalPC && clientBackupNetworkPath.Length >= 3 && serverBackupDirectory.Length >= 2)
                {
                    // Remote case: the server writes into its own backup directory, and the client
                    // later reads the same file name through clientBackupNetworkPath, so both
                    // settings must refer to one location.
                    TempFile = serverBackupDirectory + @"\" + randomTempFileName;

                    // The name is checked through the client share rather than the server path; a
                    // new random name is drawn until none exists there.
                    while (BackupRestoreHelper.IsFileExist(clientBackupNetworkPath + @"\" + randomTempFileName))
                    {
                        randomTempFileName = "A2006Temp_" + random.Next();
                        TempFile = serverBackupDirectory + @"\" + randomTempFileName;
                    }
                }

                UpdateStatusBar(Localizer.GetString(ToolsStringId.Status_BackupDatabaseInProgress));

                try
                {
                    // The helper reports database failures as DataAccessException, which is turned
                    // into a message and a false return below; any other exception goes to the
                    // caller after the finally cleanup.
                    myBackupRestoreHelper.BackupDatabase(dbInfo.DatabaseName, TempFile, myDBSetting, timeOut);
                }
                catch (DataAccessException ex)
                {
                    // Messages that contain this text get the not-enough-space advice; all others
                    // get the general suggestion text.
                    if (ex.Message.IndexOf("status = 112") >= 0)
                    {
                        AppMessage.ShowErrorMessage(myFormOwner, ex.Message + Localizer.GetString(ToolsStringId.ErrorMessage_NotEnoughSpace));
                    }
                    else
                    {
                        AppMessage.ShowErrorMessage(myFormOwner, ex.Message + Localizer.GetString(ToolsStringId.ErrorMessage_SuggestionSolution));
                    }

                    UpdateStatusBar(Localizer.GetString(ToolsStringId.Status_BackupProcessNotComplete));

                    return false;
                }

                //Step 3. if db server isnt on local machine Move the .bak file to local pc that is .Temp
                UpdateStatusBar(Localizer.GetString(ToolsStringId.Status_CopyingFileFromServer));

                // When no copy step runs, this equals TempFile from the backup step, so the .bak
                // is already there.
                tempBackupPath = tempPath + @"\" + backupFileName;
                if (!isLocalPC && clientBackupNetworkPath.Length >= 3)
                {
                    // Setting this path before the copy means the finally block deletes the
                    // server-side .bak through the share even if a later step fails.
                    shareTempFilePath = clientBackupNetworkPath + @"\" + randomTempFileName;

                    // Waits for the .bak to appear on the share: up to 40 checks 500 ms apart,
                    // about 20 seconds in all; after that the copy is tried anyway.
                    for (int i = 0; i < 40; i++)
                    {
                        if (File.Exists(shareTempFilePath))
                            break;
                        Thread.Sleep(500);
                    }

                    // May replace tempPath with a user-chosen directory when the local temp drive
                    // is too small, so tempBackupPath is rebuilt next, and the manifest and packed
                    // files later follow the new folder.
                    NewUserEnterPath(shareTempFilePath, ref tempPath, 1, 1, "");
                    tempBackupPath = tempPath + @"\" + backupFileName;

                    if (!myBackupRestoreHelper.CopyFile(shareTempFilePath, tempBackupPath, true, true, false))
                    {
                        // Cleared on failure so the finally block does not try to delete a copy
                        // that was never made.
                        tempBackupPath = string.Empty;
                        UpdateStatusBar(Localizer.GetString(ToolsStringId.Status_CannotCopyFileFromServer));
                        return false;
                    }
                }

                //Step 4. Create manifest file info to local temp Path
                //Create ManifestFile to local temp Path
                try
                {
                    // The manifest records the server path, share path, database info and
                    // compression method next to the .bak, so both can be packed together.
                    manifestFile = tempPath + @"\BackupTelroNex.manifest";
                    BackupRestoreConfig.Save(manifestFile, serverBackupDirectory, clientBackupNetworkPath, dbInfo, isUseRar ? CompressionMethod.Rar : CompressionMethod.Zip);
                }
                catch (Exception ex)
                {
                    AppMessage.ShowErrorMessage(myFormOwner, Localizer.GetString(ToolsStringId.ErrorMessage_CreatingError) + ex.Message);

                    // Cleared so the finally block does not delete a manifest that may not exist.
                    manifestFile = string.Empty;

                    UpdateStatusBar(Localizer.GetString(ToolsStringId.Status_CannotCreate));

                    return false;
                }

                UpdateStatusBar(Localizer.GetString(ToolsStringId.Status_CompressInProgress));

                //Step 5. Compress manifest and Backup to packedFile either Rar or Zip
                System.Collections.ArrayList fileToPack = new System.Collections.ArrayList();
                // The order here matters in Zip mode: entry names in fileNameToCompress are added
                // in the same order, .bak first and then manifest.
                fileToPack.Add(tempBackupPath);
                fileToPack.Add(manifestFile);
                // With fileFactor 5 the free-space check counts only a fifth of the .bak size as
                // needed; for example, a 10 GB .bak needs more than 2 GB free, by integer
                // division.
                NewUserEnterPath(tempBackupPath, ref tempPath, 5, 1, "");
                if (isUseRar)
                {
                    // In RAR mode the archive itself is the .A06 and is password-protected by
                    // Rar.exe when asked, so it is also the file handed to the destinations.
                    finalFilePath = tempPath + @"\" + backupFileName + ".A06";
                    if (!myBackupRestoreHelper.RarFile(finalFilePath, fileToPack, compressionLevel, isA06UsePassword, a06Password, winRarDirectory + @"\RAR.exe", true, false))
                    {
                        UpdateStatusBar(Localizer.GetString(ToolsStringId.Status_CompressError));
                        return false;
                    }

                    packedFile = finalFilePath;
                }
                else
                {
                    System.Collections.ArrayList fileNameToCompress = new System.Collections.ArrayList();
                    // Entry names inside the Zip are the bare names, so the archive does not carry
                    // the temp folder path.
                    fileNameToCompress.Add(backupFileName);
                    fileNameToCompress.Add("BackupTelroNex.manifest");

                    finalFilePath = tempPath + @"\" + backupFileName + ".Zip";
                    if (!myBackupRestoreHelper.ZipFile(finalFilePath, fileToPack, fileNameToCompress, compressionLevel, bufferSize, true, false))
                    {
                        finalFilePath = string.Empty;
                        UpdateStatusBar(Localizer.GetString(ToolsStringId.Status_CompressError));
                        return false;
                    }

                    UpdateStatusBar(Localizer.GetString(ToolsStringId.Status_EncryptingDatabaseFile));

                    // May move tempPath again, this time based on the size of the Zip, before the
                    // encrypted copy is written.
                    NewUserEnterPath(finalFilePath, ref tempPath, 1, 1, "");

                    // The encryption call is given the temp directory in packedFile; the .A06 name
                    // is added only after it succeeds, so packedFile ends up as
                    // tempPath\backupFileName.A06.
                    packedFile = tempPath;

                    // In Zip mode a06Password is used here however isA06UsePassword is set.
                    if (!myBackupRestoreHelper.EncryptFile(finalFilePath, a06Password, packedFile, true, false))
                    {
                        packedFile = string.Empty;
                        UpdateStatusBar(Localizer.GetString(ToolsStringId.Status_EncryptingError));
                        return false;
                    }

                    packedFile += @"\" + backupFileName + ".A06";
                }

                UpdateStatusBar(Localizer.GetString(ToolsStringId.Status_MovingFile));
                //Step 6. Move packedfile to BackupTo folder
                for (int i = 0; i < backupToPath.Length; i++)
                {
                    if (backupToPath[i].Trim().Length > 0)  //To cater when last character has;
                    {
                        // A destination can be swapped for a user-chosen directory here; the swap
                        // is written back into backupToPath, so the copy or move below uses it.
                        NewUserEnterPath(packedFile, ref backupToPath[i], 1, 1, Localizer.GetString(ToolsStringId.ConfirmMessage_NotEnoughSpaceForBackupToDirectory));

                        if (i == (backupToPath.Length - 1))
                        {
                            //If this is the last backup folder, we will move but not copy!!
                            if (!myBackupRestoreHelper.MoveFile(packedFile, backupToPath[i] + @"\" + backupFileName + ".A06", true, false))
                            {
                                UpdateStatusBar(Localizer.GetString(ToolsStringId.Status_CannotMoveBackupFile, backupToPath[i]));
                                return false;
                            }
                        }
                        else
                        {
                            if (!myBackupRestoreHelper.CopyFile(packedFile, backupToPath[i] + @"\" + backupFileName + ".A06", false, true, false))
                            {
                                UpdateStatusBar(Localizer.GetString(ToolsStringId.Status_CannotCopyBackupFile, backupToPath[i]));
                                return false;
                            }
                        }
                    }
                }

                // The completion status is the message the finally block shows again after its
                // cleanup status.
                UpdateStatusBar(Localizer.GetString(ToolsStringId.Status_BackupCompleted));

                AppMessage.ShowInformationMessage(myFormOwner, Localizer.GetString(ToolsStringId.Status_BackupCompleted));

                return true;
            }
            finally
            {
                // Saved first because the cleanup status below would otherwise stay on screen and
                // hide the real result or error.
                string lastMessage = myLastStatusMessage;
                UpdateStatusBar(Localizer.GetString(ToolsStringId.Status_DeleteTemporaryFile));
                //Delte whichever relevant file that is not to be used here
                if (shareTempFilePath.Length != 0)
                {
                    myBackupRestoreHelper.DeleteFile(shareTempFilePath, true, true);
                }

                if (tempBackupPath.Length != 0)
                {
                    myBackupRestoreHelper.DeleteFile(tempBackupPath, true, false);
                }

                if (manifestFile.Length != 0)
                {
                    myBackupRestoreHelper.DeleteFile(manifestFile, true, false);
                }

                if (finalFilePath.Length != 0)
                {
                    myBackupRestoreHelper.DeleteFile(finalFilePath, true, false);
                }

                UpdateStatusBar(lastMessage);
            }
        }

        /// <summary>
        /// Backup selected database and update status when Backup&Restore service is running
        /// </summary>
        public bool BackupDBFromBackupAndRestoreService(string backupTo, DatabaseInfo dbInfo, string backupFileName, bool isA06UsePassword, string a06Password)
        {
            // Holds the file path that the service returns; it is used to read the file size and
            // stream and to build error messages.
            string tempFilePath = string.Empty;
            UpdateStatusBar(Localizer.GetString(ToolsStringId.Status_Start));
            if (dbInfo == null)
            {
                // Thrown before any try block, so the caller receives it directly.
                throw new Exception(Localizer.GetString(ToolsStringId.ErrorMessage_NoDatabaseSelected));
            }

            //Step 1. Check Precondition        
            UpdateStatusBar(Localizer.GetString(ToolsStringId.Status_CheckDatabaseServerLocation));

            bool isLocalPC = BackupRestoreHelper.IsLocalPC(dbInfo.ServerName);

            //check whether specified backup file exists or not
            string[] backupToPath = backupTo.Split(';');
            // The same checks as in BackupDB for existing .A06 files and missing destination
            // folders; the server-location checks are left out because the service does the
            // server-side work.
            foreach (string path in backupToPath)
            {
                if (path.Trim().Length > 0)  //To cater when last character has ;
                {
                    if (BackupRestoreHelper.IsFileExist(path + @"\" + backupFileName + ".A06"))
                    {
                        string message = Localizer.GetString(ToolsStringId.ConfirmMessage_BackupFilenameExist, path + @"\" + backupFileName + ".A06");
                        if (!AppMessage.ShowConfirmMessage(myFormOwner, message))
                        {
                            UpdateStatusBar(Localizer.GetString(ToolsStringId.Status_BackupFilenameExist, path));
                            return false;
                        }
                    }
                }
            }

            foreach (string path in backupToPath)
            {
                if (path.Trim().Length > 0)  //To cater when last character has ;
                {
                    if (!BackupRestoreHelper.IsDirectoryExist(path))
                    {
                        string message = Localizer.GetString(ToolsStringId.ConfirmMessage_BackupFolderNotExist, path);
                        if (AppMessage.ShowConfirmMessage(myFormOwner, message))
                        {
                            myBackupRestoreHelper.CreateDirectory(path, true, false);
                        }
                        else
                        {
                            UpdateStatusBar(Localizer.GetString(ToolsStringId.Status_BackupFolderNotExist));
                            return false;
                        }
                    }
                }
            }
            UpdateStatusBar(Localizer.GetString(ToolsStringId.Status_BackupDatabaseInProgress));
            try
            {
                #region connect backup daemon and pass params
                // Takes the machine part of the server name: "SRV\INST,1433" gives "SRV".
                // "(local)" and "." become the upper-cased local host name, so the service is
                // reached on this machine.
                string ip = dbInfo.ServerName.Split('\\')[0].Split(',')[0];
                if (ip == "(local)" || ip == ".")
                {
                    ip = System.Net.Dns.GetHostName().ToUpper();
                }

                CYDETOR.TelroNex.Tools.BackupServiceReference.BackupServiceClient client =
                    new CYDETOR.TelroNex.Tools.BackupServiceReference.BackupServiceClient(BackupRestoreHelper.SetupServiceBinding(), new System.ServiceModel.EndpointAddress("http://localhost:19500/BackupService"));
                int port = DBRegistry.Create(myDBSetting).GetInt32(new CYDETOR.TelroNex.RegistryID.Misc.BackupServerPort());

                client.Endpoint.Address = new System.ServiceModel.EndpointAddress(string.Format("http://{0}:{1}/BackupService", ip, port.ToString()));
                client.Open();

                // The returned ticket identifies this session's temp folder on the service; it is
                // passed to Backup and to DeleteTempFiles in the finally block, so the service can
                // clean up even after a failure.
                string ticket = client.SetBackupTempFolder();
                try
                {
                    tempFilePath = client.Backup(ticket, System.Environment.MachineName, System.Environment.UserName, UserAuthentication.GetOrCreate(myDBSetting).LoginUserID, dbInfo.ServerName, dbInfo.DatabaseName, a06Password, isA06UsePassword, backupFileName, dbInfo.SAPassword);
                    // The size reported by the service drives the free-space check for each
                    // destination, since no local copy exists to measure.
                    ulong fileSize = client.GetFileSize(tempFilePath);
                    #endregion

                    #region Retrieve stream from service consumer side
                    UpdateStatusBar(Localizer.GetString(ToolsStringId.Status_MovingFile));
                    for (int i = 0; i < backupToPath.Length; i++)
                    {
                        if (backupToPath[i].Trim().Length > 0)  //To cater when last character has;
                        {
                            // May replace this destination with a user-chosen directory when its
                            // drive lacks space for the reported file size.
                            NewUserEnterPath(fileSize, ref backupToPath[i], 1, 1, Localizer.GetString(ToolsStringId.ConfirmMessage_NotEnoughSpaceForBackupToDirectory));
                            string fileFullPath = backupToPath[i] + @"\" + backupFileName + ".A06";
                            // Set when the user refuses to overwrite, so the catch block does not
                            // delete the file that was already there.
                            bool isKeepExistingFile = false;
                            try
                            {
                                //Prompt File Exist
                                if (System.IO.File.Exists(fileFullPath))
                                {
                                    // This prompt is owned by no form; declining raises an
                                    // exception that the catch below shows through its general
                                    // message branch.
                                    if (!AppMessage.ShowConfirmMessage(null, Localizer.GetString(ToolsStringId.Code_FileExist),
                                        Localizer.GetString(ToolsStringId.ConfirmMessage_DestinationFileExist)))
                                    {
                                        isKeepExistingFile = true;
                                        throw new Exception(Localizer.GetString(ToolsStringId.ErrorMessage_DestinationFileExist));
                                    }
                                }
                                //These are the potential exceptions that could happen.
                                //We will prompt each for better understanding of the error.
                                using (System.IO.FileStream outStream = new FileStream(fileFullPath, FileMode.Create))
                                {
                                    // A new stream is requested from the service for each
                                    // destination, so each copy reads the whole file again;
                                    // FileMode.Create truncates any existing file.
                                    client.GetFileStream(tempFilePath).CopyTo(outStream);
                                }
                            }
                            catch (Exception ex)
                            {
                                //Clean up the mess
                                if (!isKeepExistingFile && System.IO.File.Exists(fileFullPath))
                                {
                                    System.IO.File.Delete(fileFullPath);
                                }

                                #region Mapping Relevant Exceptions
                                string msg = string.Empty;
                                // The more specific types come first: PathTooLongException,
                                // DirectoryNotFoundException and FileNotFoundException all derive
                                // from IOException, so moving the IOException branch up would hide
                                // them.
                                if (ex is UnauthorizedAccessException)
                                {
                                    msg = Localizer.GetString(CYDETORStringId.ErrorMessage_NoWriteAccessToPath, tempFilePath, fileFullPath) + System.Environment.NewLine + ex.Message;
                                }
                                else if (ex is PathTooLongException)
                                {
                                    msg = Localizer.GetString(CYDETORStringId.ErrorMessage_PathContainsInvalidCharacterOrTooLong) + System.Environment.NewLine + ex.Message;
                                }
                                else if (ex is DirectoryNotFoundException)
                                {
                                    msg = Localizer.GetString(CYDETORStringId.ErrorMessage_PathCannotBeFound) + System.Environment.NewLine + ex.Message;
                                }
                                else if (ex is FileNotFoundException)
                                {
                                    msg = Localizer.GetString(CYDETORStringId.ErrorMessage_FileNotFound) + System.Environment.NewLine + ex.Message;
                                }
                                else if (ex is IOException)
                                {
                                    msg = Localizer.GetString(CYDETORStringId.ErrorMessage_FileHaveBeenLocked, tempFilePath, fileFullPath) + System.Environment.NewLine + ex.Message;
                                }
                                else
                                {
                                    msg = Localizer.GetString(CYDETORStringId.ErrorMessage_FileCopyProcessFail, ex.Message);
                                }
                                #endregion
                                AppMessage.ShowErrorMessage(msg);
                                UpdateStatusBar(Localizer.GetString(ToolsStringId.Status_CannotCopyBackupFile, backupToPath[i]));
                                // Returning here still runs the finally below, which asks the
                                // service to delete its temp files and closes the client.
                                return false;
                            }

                            //when everything is done, do not delete the file in the share network...the service will handle it...!!
                        }
                    }
                #endregion

                    UpdateStatusBar(Localizer.GetString(ToolsStringId.Status_BackupCompleted));
                    AppMessage.ShowInformationMessage(myFormOwner, Localizer.GetString(ToolsStringId.Status_BackupCompleted));
                }
                finally
                {
                    // Runs on both success and failure, so service-side temp files for this ticket
                    // are removed and the connection is released.
                    client.DeleteTempFiles(ticket);
                    client.Close();
                }
            }
            catch (CYDETOR.Data.DataAccessException ex1)
            {
                // The same database-error mapping as in BackupDB, based on the text of the
                // message.
                if (ex1.Message.IndexOf("status = 112") >= 0)
                {
                    AppMessage.ShowErrorMessage(myFormOwner, ex1.Message + Localizer.GetString(ToolsStringId.ErrorMessage_NotEnoughSpace));
                }
                else
                {
                    AppMessage.ShowErrorMessage(myFormOwner, ex1.Message + Localizer.GetString(ToolsStringId.ErrorMessage_SuggestionSolution));
                }
                UpdateStatusBar(Localizer.GetString(ToolsStringId.Status_BackupProcessNotComplete));
                return false;
            }
            catch (System.ServiceModel.CommunicationException cex)
            {
                // Covers WCF communication failures, such as a service that cannot be reached on
                // the configured host and port.
                AppMessage.ShowErrorMessage(myFormOwner, cex.Message + Localizer.GetString(ToolsStringId.ErrorMessage_FailToConnectBackupService));
                UpdateStatusBar(Localizer.GetString(ToolsStringId.Status_BackupProcessNotComplete));
                return false;
            }
            catch (Exception ex2)
            {
                // Only this server refusal, found by its message text, becomes a message and a
                // false return; every other exception is rethrown unchanged to the caller.
                if (ex2.Message.IndexOf("The server does not allow client to backup database.") >= 0)
                {
                    AppMessage.ShowErrorMessage(myFormOwner, ex2.Message);
                    UpdateStatusBar(Localizer.GetString(ToolsStringId.Status_BackupProcessNotComplete));
                    return false;
                }
                throw;
            }

            return true;
        }
        #endregion

        #region Utils
        /// <summary>
        /// The message is recorded only when the delegate exists, so with no delegate
        /// myLastStatusMessage keeps its empty start value.
        /// </summary>
        private void UpdateStatusBar(string message)
        {
            if (myUpdateStatusDelegate != null)
            {
                myUpdateStatusDelegate(message);
                myLastStatusMessage = message;
            }
        }

        private void ShowOptionDialog()
        {
            if (myShowOptionDialogDelegate != null)
            {
                myShowOptionDialogDelegate();
            }
        }

        /// <summary>
        /// Returns the directory the user entered, or an empty string on cancel; the owner form is
        /// redrawn in both cases so the closed dialog leaves no marks.
        /// </summary>
        private string NewDirectory(string title)
        {
            using (FormNewDirectory form = new FormNewDirectory(title))
            {
                if (form.ShowDialog(this.myFormOwner) == System.Windows.Forms.DialogResult.OK)
                {
                    myFormOwner.Refresh();
                    return form.NewDirectory;
                }
                else
                {
                    myFormOwner.Refresh();
                    return string.Empty;
                }
            }
        }

        /// <summary>
        /// Compares file size / fileFactor with free space / spaceFactor in whole-number ulong
        /// division; with both factors at 1, a 5 GB file and 3 GB free is not enough. The prompt
        /// runs only if the file exists. Declining the prompt leaves allow true; cancelling the
        /// directory dialog sets it false. A directory picked in an earlier round replaces tempPath
        /// even when a later decline ends the loop.
        /// </summary>
        private bool NewUserEnterPath(string fileSizePath, ref string tempPath, ulong fileFactor, ulong spaceFactor, string msg)
        {
            bool allow = true;
            string newTempPath = "";

            if (msg.Length == 0)
                msg = Localizer.GetString(ToolsStringId.ConfirmMessage_NotEnoughSpaceForTemporaryDirectory);

            // This first size read passes false as its second argument, while the recheck in the
            // loop passes true.
            bool isEnough = myBackupRestoreHelper.GetFileSize(fileSizePath, false) / fileFactor < myBackupRestoreHelper.GetDiskFreeSpace(tempPath) / spaceFactor;

            if (BackupRestoreHelper.IsFileExist(fileSizePath) && !isEnough)
            {
                while (!isEnough)
                {
                    if (!AppMessage.ShowConfirmMessage(this.myFormOwner, Localizer.GetString(ToolsStringId.ConfirmMessage_NotEnoughSpaceAvailable), msg))
                        break;

                    newTempPath = NewDirectory(Localizer.GetString(ToolsStringId.Code_NewTemporaryDirectory));

                    if (newTempPath.Length != 0)
                    {
                        allow = true;
                    }
                    else
                    {
                        allow = false;
                        break;
                    }

                    isEnough = myBackupRestoreHelper.GetFileSize(fileSizePath, true) / fileFactor < myBackupRestoreHelper.GetDiskFreeSpace(newTempPath) / spaceFactor;
                }

                if (newTempPath.Length != 0)
                {
                    tempPath = newTempPath;
                }
            }

            return allow;
        }

        /// <summary>
        /// The same check for a size already known, such as one reported by the backup service:
        /// there is no file-exists test, and ending with no new directory always returns false,
        /// even when the user only declined the prompt.
        /// </summary>
        private bool NewUserEnterPath(ulong fileSize, ref string tempPath, ulong fileFactor, ulong spaceFactor, string msg)
        {
            bool allow = true;
            string newTempPath = "";

            if (msg.Length == 0)
                msg = Localizer.GetString(ToolsStringId.ConfirmMessage_NotEnoughSpaceForTemporaryDirectory);

            bool isEnough = fileSize / fileFactor < myBackupRestoreHelper.GetDiskFreeSpace(tempPath) / spaceFactor;

            if (!isEnough)
            {
                while (!isEnough)
                {
                    if (!AppMessage.ShowConfirmMessage(this.myFormOwner, Localizer.GetString(ToolsStringId.ConfirmMessage_NotEnoughSpaceAvailable), msg))
                        break;

                    newTempPath = NewDirectory(Localizer.GetString(ToolsStringId.Code_NewTemporaryDirectory));

                    if (newTempPath.Length != 0)
                    {
                        allow = true;
                    }
                    else
                    {
                        allow = false;
                        break;
                    }

                    // Each new directory is measured fresh; the loop ends only when it has room,
                    // when the user declines, or when the dialog is cancelled.
                    isEnough = fileSize / fileFactor < myBackupRestoreHelper.GetDiskFreeSpace(newTempPath) / spaceFactor;
                }

                if (newTempPath.Length != 0)
                {
                    tempPath = newTempPath;
                }
                else
                {
                    allow = false;
                }
            }

            return allow;

        }
        #endregion

        #region Duplicate DB
        /// <summary>
        /// Duplicate the current database
        /// </summary>
        public string DuplicateDB(string restoreDirectory)
        {
            // Always works on the currently active database, not on a database chosen by the
            // caller.
            DatabaseInfo databaseInfo = DatabaseManagement.ActiveDatabaseInfo;

            bool isLocalPC = BackupRestoreHelper.IsLocalPC(databaseInfo.ServerName);

            // The trailing backslash lets the random file name be appended directly; this folder
            // is checked on the local disk for a local server and through the server connection
            // otherwise.
            string serverTempFolder = @"C:\Temp\TelroNex\Duplicate DB\";

            if (isLocalPC)
            {
                if (!BackupRestoreHelper.IsDirectoryExist(serverTempFolder) &&
                    !myBackupRestoreHelper.CreateDirectory(serverTempFolder, false, false))
                {
                    throw new DuplicateDBException(Localizer.GetString(ToolsStringId.ErrorMessage_UnableCreateTemporaryPath));
                }
            }
            else
            {
                if (!BackupRestoreHelper.IsServerFileExist(serverTempFolder, false, myDBSetting))
                {
                    try
                    {
                        myBackupRestoreHelper.CreateServerDirectory(serverTempFolder, myDBSetting, false, true);
                    }
                    catch (Exception ex)
                    {
                        throw new DuplicateDBException(Localizer.GetString(ToolsStringId.ErrorMessage_UnableCreateTemporaryBackupDirectory) + ex.Message);
                    }
                }
            }

            Random random = new Random();

            string randomTempFileName = "A2006Temp_" + random.Next();
            string tempFile = serverTempFolder + randomTempFileName;

            try
            {
                try
                {
                    // Database errors are turned into DuplicateDBException with the
                    // not-enough-space text whatever their cause; the finally block still removes
                    // the temp .bak.
                    myBackupRestoreHelper.BackupDatabase(databaseInfo.DatabaseName, tempFile, myDBSetting, 1200);
                }
                catch (DataAccessException ex)
                {
                    throw new DuplicateDBException(ex.Message + Localizer.GetString(ToolsStringId.ErrorMessage_NotEnoughSpace));
                }

                DBUtils dbUtils = DBUtils.Create(myDBSetting);

                string sourceCompany = BackupRestoreHelper.ExtractFirstWord(DatabaseManagement.ActiveDatabaseInfo.CompanyName);
                // Picks the first free name: if ExtractFirstWord yields X and AED_X exists,
                // AED_X_0 is tried next, then AED_X_1, and so on, because the counter is increased
                // after each name is built.
                string target = "AED_" + sourceCompany;
                long counter = 0;

                try
                {
                    while (dbUtils.IsDatabaseExists(target))
                    {
                        target = "AED_" + sourceCompany + "_" + counter;
                        counter++;
                    }
                }
                catch (DataAccessException ex)
                {
                    throw new DuplicateDBException(Localizer.GetString(ToolsStringId.ErrorMessage_CannotRecommendDatabaseName) + ex.Message);
                }

                string restoreFolder = restoreDirectory;

                // The restore folder is created on the server if missing, since the database files
                // are placed there.
                if (!BackupRestoreHelper.IsServerFileExist(restoreFolder, false, myDBSetting))
                {
                    try
                    {
                        myBackupRestoreHelper.CreateServerDirectory(restoreFolder, myDBSetting, false, true);
                    }
                    catch (Exception ex)
                    {
                        throw new DuplicateDBException(Localizer.GetString(ToolsStringId.ErrorMessage_UnableCreateTemporaryBackupDirectory) + ex.Message);
                    }
                }

                System.Data.DataRow[] fileNameTable;
                System.Data.DataRow[] logTable;
                // Reads the file list from the backup and sends the data and log rows to
                // restoreFolder under the new target name; the results feed RestoreDatabase.
                if (!myBackupRestoreHelper.ProcessDBFileList(tempFile, myDBSetting, restoreFolder, target, out fileNameTable, out logTable, 300, true, false))
                {
                    throw new DuplicateDBException(Localizer.GetString(ToolsStringId.ErrorMessage_ProcessingError));
                }

                // Any exception from the restore reaches the caller unchanged rather than as
                // DuplicateDBException, after the finally cleanup.
                myBackupRestoreHelper.RestoreDatabase(target, tempFile, fileNameTable, logTable, myDBSetting, 600);

                // The new database is registered with the active entry's company name and
                // registration flag and a description holding today's date; Save then stores the
                // list.
                CYDETOR.TelroNex.DatabaseManagement.Default.DatabaseManager.AddDatabaseInfo(
                    myDBSetting.ServerName,
                    "sa",
                    "SA_PASSWORD_PLACEHOLDER",
                    target,
                    "",
                    "",
                    DatabaseManagement.ActiveDatabaseInfo.CompanyName,
                    "Duplicate DB @ " + DateTime.Now.ToString("dd/MM/yyyy"),
                    System.Drawing.Color.White.ToArgb(),
                    "1.0.9.71",
                    DatabaseManagement.ActiveDatabaseInfo.IsRegistered);
                CYDETOR.TelroNex.DatabaseManagement.Default.DatabaseManager.Save();

                return target;
            }
            finally
            {
                // Runs whether the duplicate succeeded or not, so the temporary .bak does not stay
                // in the server temp folder.
                myBackupRestoreHelper.DeleteServerFile(tempFile, myDBSetting, false, false);
            }
        }
        #endregion
    }

    /// <summary>
    /// Marked serializable and carries only a message; DuplicateDB raises it for its temp-folder,
    /// backup, naming, restore-folder and file-list failures.
    /// </summary>
    [Serializable]
    public class DuplicateDBException : CYDETOR.TelroNex.ContextException.StandardApplicationException
    {
        public DuplicateDBException(string message) : base(message) { }
    }
}
