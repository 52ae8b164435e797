/*
 * Backs up the current database into one of three destination folders, either on this machine or
 * through a remote backup service. The constructor loads folders and backup options from a
 * per-user setting, or falls back to defaults if loading fails. The Options dialog can change
 * those options, and closing the form saves them again. Each Backup button can first run a
 * database consistency check, then checks the password fields and hands everything to a Backup
 * object, whose status and option-request events call back into this form.
 */
using System;
using System.Data;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using CYDETOR.Data;

using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.ActivityStream;
using CYDETOR.Application;
using CYDETOR.Configuration;

namespace CYDETOR.TelroNex.Tools.BackupRestore
{
    public partial class FormBackup : XtraForm
    {
        /// <summary>
        /// These controls are created, laid out and wired to the handlers below in
        /// InitializeComponent.
        /// </summary>
        private CYDETOR.TelroNex.Controls.PanelHeader panelHeader1;
        private DevExpress.XtraBars.Bar bar1;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarManager barManager1;
        private DevExpress.XtraBars.BarStaticItem barstaticText;
        private DevExpress.XtraEditors.CheckEdit chkEditCheckDatabaseError;
        private DevExpress.XtraEditors.CheckEdit chkedtPassword;
        private DevExpress.XtraEditors.GroupControl grpctrPassword;
        private DevExpress.XtraEditors.PanelControl panelBackup;
        private DevExpress.XtraEditors.SimpleButton sbtnBackup1;
        private DevExpress.XtraEditors.SimpleButton sbtnBackup2;
        private DevExpress.XtraEditors.SimpleButton sbtnBackup3;
        private DevExpress.XtraEditors.SimpleButton sbtnBrowse1;
        private DevExpress.XtraEditors.SimpleButton sbtnBrowse2;
        private DevExpress.XtraEditors.SimpleButton sbtnBrowse3;
        private DevExpress.XtraEditors.SimpleButton sbtnClose;
        private DevExpress.XtraEditors.SimpleButton sbtnOptions;
        private DevExpress.XtraEditors.TextEdit edtBackupFilename;
        private DevExpress.XtraEditors.TextEdit edtBackupTo1;
        private DevExpress.XtraEditors.TextEdit edtBackupTo2;
        private DevExpress.XtraEditors.TextEdit edtBackupTo3;
        private DevExpress.XtraEditors.TextEdit txtConfirmPwd;
        private DevExpress.XtraEditors.TextEdit txtPwd;
        private Label label1;
        private Label label2;
        private Label label3;
        private Label lblPassword;

        /// <summary>
        /// Connection setting and target database info from the caller. Backup, CheckDatabaseError,
        /// the filename suffix and every activity-log entry read them.
        /// </summary>
        private DBSetting myDBSetting;
        private DatabaseInfo myDBInfo;

        /// <summary>
        /// Backup options shared by the constructor (load), sbtnOptions_Click (edit), Backup (use)
        /// and SaveSetting (persist). Only the Options dialog changes them after construction.
        /// </summary>
        private string myServerBackupDirectory;
        private string myClientBackupNetworkPath;
        private string myWinRarDirectory;
        private string myTempFolder;
        private int myCompressionLevel;
        private int myTimeOut;
        private int myBufferSize;
        private bool myIsRar;

        public FormBackup(DBSetting dbSetting, DatabaseInfo dbInfo)
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
            System.Windows.Forms.FormUtils.AfterInitializeComponent(this);

            myDBSetting = dbSetting;
            myDBInfo = dbInfo;

            // Any failure while loading the saved setting is swallowed and leaves defaultFolders
            // null, so the defaults below are used instead.
            DefaultBackupFolders defaultFolders = null;
            try
            {
                defaultFolders = PersistenceUtil.LoadUserSetting("DefaultBackupFolders.setting") as DefaultBackupFolders;
            }
            catch
            {
            }
            // A loaded setting restores every option plus the password checkbox. The else branch
            // leaves the checkbox at its designer state.
            if (defaultFolders != null)
            {
                edtBackupTo1.Text = defaultFolders.BackupFolder1;
                edtBackupTo2.Text = defaultFolders.BackupFolder2;
                edtBackupTo3.Text = defaultFolders.BackupFolder3;
                myServerBackupDirectory = defaultFolders.ServerBackupDirectory;
                myClientBackupNetworkPath = defaultFolders.ClienBackupNetworkPath;
                myWinRarDirectory = defaultFolders.WinRarDirectory;
                myCompressionLevel = defaultFolders.CompressionLevel;
                myTempFolder = defaultFolders.TemporaryFolder;
                myTimeOut = defaultFolders.TimeOut;
                myBufferSize = defaultFolders.BufferSize;
                myIsRar = defaultFolders.IsRAR;
                chkedtPassword.Checked = defaultFolders.IsUsePassword;
            }
            else
            {
                // Defaults when no setting could be read.
                myServerBackupDirectory = "";
                myClientBackupNetworkPath = "";
                // GetTempPath already ends in a backslash, so this yields "<temp>\TelroNex\".
                myTempFolder = Path.GetTempPath() + "TelroNex\\";
                myCompressionLevel = 3;
                myTimeOut = 1200;
                myBufferSize = 10485760;
                // RAR compression is switched on only if RAR.exe exists at this fixed path.
                // Otherwise myWinRarDirectory stays null and myIsRar stays false.
                if (BackupRestoreHelper.IsFileExist("C:\\Program Files\\WinRAR\\RAR.exe"))
                {
                    myWinRarDirectory = "C:\\Program Files\\WinRAR";
                    myIsRar = true;
                }
            }

            // CheckedChanged fires only if the value actually changed, so this call syncs the
            // password group's enabled state with the checkbox even when loading left it
            // unchanged.
            SetPasswordState();

            Help.HelpProvider.SetHelpTopic(this.panelHeader1, "Backup.htm");
            // Calling the handler with a null sender skips its focus test. The SQL-version suffix
            // is therefore applied once the user leaves the filename box.
            edtBackupFilename.Leave += delegate { edtBackupFilename_EditValueChanged(null, EventArgs.Empty); };


            // An activity entry is written only when a current user can be obtained.
            UserAuthentication currentUser = UserAuthentication.GetOrCreate(myDBSetting);
            if (currentUser != null)
            {
                Activity.Log(dbSetting, "", 0, 0, Localization.Localizer.GetString(Schematrix.UnrarStringId.OpenedBackupWindow, currentUser.LoginUserID), "");
            }
        }

        #region Backup Methods

        /// <summary>
        /// Runs one backup to backupTo. The Backup object reports progress through UpdateStatusBar
        /// and can open the Options dialog through ShowOptionDialog while it runs.
        /// </summary>
        private void Backup(String backupTo)
        {
            Backup backup = new Backup(this, myDBSetting);
            backup.UpdateStatusEvent += new Backup.UpdateStatusDelegate(UpdateStatusBar);
            backup.ShowOptionDialogEvent += new MethodInvoker(ShowOptionDialog);
            Cursor originalCursor = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                // UpdateStatusBar pumps messages with DoEvents, so the panel is disabled to keep
                // its buttons from starting a second backup in the middle of this one.
                panelBackup.Enabled = false;

                UpdateStatusBar(Localization.Localizer.GetString(BackupStringId.Start));

                //validate password
                if (chkedtPassword.Checked)
                {
                    //check length
                    if (txtPwd.Text.Length > 16)
                    {
                        AppMessage.ShowErrorMessage(this, Localization.Localizer.GetString(ToolsStringId.ErrorMessage_PasswordMustLessOrEqual16Char));
                        this.txtPwd.Focus();
                        UpdateStatusBar(Localization.Localizer.GetString(ToolsStringId.Status_PasswordMustLessOrEqual16Char));
                        return;
                    }

                    //confirm
                    if (this.txtPwd.Text.Trim() != this.txtConfirmPwd.Text.Trim())
                    {
                        AppMessage.ShowErrorMessage(this, Localization.Localizer.GetString(ToolsStringId.ErrorMessage_PasswordNotMatch));
                        this.txtPwd.Focus();
                        UpdateStatusBar(Localization.Localizer.GetString(ToolsStringId.ErrorMessage_PasswordNotMatch));
                        return;
                    }

                    //check blank
                    if (this.txtPwd.Text.Trim().Length == 0 && !AppMessage.ShowConfirmMessage(Localization.Localizer.GetString(ToolsStringId.ConfirmMessage_BlankPassword)))
                    {
                        this.txtPwd.Focus();
                        UpdateStatusBar(Localization.Localizer.GetString(ToolsStringId.Status_BlankPassword));
                        return;
                    }
                }

                // The choice between local and remote depends on the SQL Server name. The local
                // path passes the RAR, temp-folder, timeout, compression and buffer options. The
                // remote service call gets only the folder, database, filename and password.
                if (BackupRestoreHelper.IsLocalPC(myDBInfo.ServerName)) //local
                {
                    backup.BackupDB(backupTo, myIsRar, myWinRarDirectory, this.myDBInfo, this.edtBackupFilename.Text, "", "", myTempFolder, myTimeOut, myCompressionLevel, myBufferSize, this.chkedtPassword.Checked, this.txtPwd.Text);
                }
                else  //remote
                {
                    backup.BackupDBFromBackupAndRestoreService(backupTo, this.myDBInfo, edtBackupFilename.Text, this.chkedtPassword.Checked, this.txtPwd.Text);
                }
            }
            finally
            {
                UserAuthentication currentUser = UserAuthentication.GetOrCreate(myDBSetting);
                if (currentUser != null)
                {
                    Activity.Log(myDBSetting, "", 0, 0, Localization.Localizer.GetString(Schematrix.UnrarStringId.BackupAtLocation, currentUser.LoginUserID, backupTo), "");
                }

                panelBackup.Enabled = true;
                Cursor.Current = originalCursor;
            }
        }

        /// <summary>
        /// The three Backup buttons share one pattern: an optional consistency check, then a
        /// non-blank folder check, each focusing its own folder box on failure. This one passes its
        /// folder text untrimmed, while buttons 2 and 3 trim theirs.
        /// </summary>
        private void sbtnBackup_Click(object sender, System.EventArgs e)
        {
            if (!CheckDatabaseError())
            {
                edtBackupTo1.Focus();
                return;
            }

            if (edtBackupTo1.Text.Trim().Length == 0)
            {
                AppMessage.ShowErrorMessage(this, Localization.Localizer.GetString(ToolsStringId.ErrorMessage_EnterBackupToFolder));
                edtBackupTo1.Focus();
                return;
            }

            Backup(edtBackupTo1.Text);
        }

        private void sbtnBackup2_Click(object sender, System.EventArgs e)
        {
            if (!CheckDatabaseError())
            {
                edtBackupTo2.Focus();
                return;
            }

            if (edtBackupTo2.Text.Trim().Length == 0)
            {
                AppMessage.ShowErrorMessage(this, Localization.Localizer.GetString(ToolsStringId.ErrorMessage_EnterBackupToFolder));
                edtBackupTo2.Focus();
                return;
            }

            Backup(edtBackupTo2.Text.Trim());
        }

        private void sbtnBackup3_Click(object sender, System.EventArgs e)
        {
            if (!CheckDatabaseError())
            {
                edtBackupTo3.Focus();
                return;
            }

            if (edtBackupTo3.Text.Trim().Length == 0)
            {
                AppMessage.ShowErrorMessage(this, Localization.Localizer.GetString(ToolsStringId.ErrorMessage_EnterBackupToFolder));
                edtBackupTo3.Focus();
                return;
            }

            Backup(edtBackupTo3.Text.Trim());
        }

        /// <summary>
        /// Returns true when the check box is off or the check succeeds. On failure it shows the
        /// error text and returns false, and the caller aborts.
        /// </summary>
        private bool CheckDatabaseError()
        {
            if (this.chkEditCheckDatabaseError.Checked == false)
                return true;

            UpdateStatusBar(Localization.Localizer.GetString(BackupStringId.CheckDatabaseError));
            if (BackupRestoreHelper.IsLocalPC(myDBInfo.ServerName)) //local
            {
                try
                {
                    // The command timeout comes from the saved setting file read here, not from
                    // myTimeOut. It falls back to 1200 if the file can't be read.
                    DefaultBackupFolders defaultFolders = null;
                    try
                    {
                        defaultFolders = PersistenceUtil.LoadUserSetting("DefaultBackupFolders.setting") as DefaultBackupFolders;
                    }
                    catch { }

                    DBSetting dbSetting = this.myDBSetting.StartTransaction();
                    if (defaultFolders != null)
                        dbSetting.CommandTimeOut = defaultFolders.TimeOut;
                    else
                        dbSetting.CommandTimeOut = 1200;
                    // Single quotes in the name are doubled so it stays one T-SQL string literal.
                    // For example, a database named a'b becomes DBCC CHECKDB ('a''b'). WITH
                    // NO_INFOMSGS keeps informational output quiet, so any error from the check
                    // surfaces as an exception.
                    dbSetting.ExecuteNonQuery(String.Format("DBCC CHECKDB ('{0}') WITH NO_INFOMSGS", (myDBInfo.DatabaseName ?? "").Replace("'", "''")));
                }
                catch (Exception ex)
                {
                    AppMessage.ShowErrorMessage(this, Localization.Localizer.GetString(ToolsStringId.ErrorMessage_DBCCError) + ex.Message);
                    return false;
                }
            }
            else   //remote
            {
                string serverIPOrName = this.myDBInfo.ServerName.Split('\\')[0].Split(',')[0];
                // Local aliases are replaced with this machine's host name so the service URL
                // names a real host.
                if (serverIPOrName == "(local)" || serverIPOrName == ".")
                {
                    serverIPOrName = System.Net.Dns.GetHostName().ToUpper();
                }

                // The localhost address is only a starting value. It is replaced below by the
                // server's host and the port stored in the registry before Open is called.
                BackupServiceReference.BackupServiceClient backupService = new BackupServiceReference.BackupServiceClient(BackupRestoreHelper.SetupServiceBinding(),
                    new System.ServiceModel.EndpointAddress("http://localhost:19500/BackupService"));
                try
                {
                    int backupServerPort = DBRegistry.Create(myDBSetting).GetInt32(new RegistryID.Misc.BackupServerPort());
                    backupService.Endpoint.Address = new System.ServiceModel.EndpointAddress(String.Format("http://{0}:{1}/BackupService", serverIPOrName, backupServerPort.ToString()));
                    backupService.Open();
                    backupService.CheckDatabaseError(myDBInfo.ServerName, myDBInfo.DatabaseName, myDBInfo.SAPassword);
                }
                catch (Exception ex)
                {
                    AppMessage.ShowErrorMessage(this, Localization.Localizer.GetString(ToolsStringId.ErrorMessage_DBCCError) + ex.Message);
                    return false;
                }
                finally
                {
                    // The client is closed on success and failure alike.
                    backupService.Close();
                }
            }

            return true;
        }

        /// <summary>
        /// Each Browse button opens FormBackupTo seeded with its box's current path. The box is
        /// updated only when the dialog returns OK.
        /// </summary>
        private void sbtnBrowse_Click(object sender, System.EventArgs e)
        {
            using (FormBackupTo dlg = new FormBackupTo(edtBackupTo1.Text))
            {
                if (dlg.ShowDialog() == DialogResult.OK)
                {
                    edtBackupTo1.Text = dlg.BackupTo;
                }
            }
        }

        private void sbtnBrowse2_Click(object sender, System.EventArgs e)
        {
            using (FormBackupTo dlg = new FormBackupTo(edtBackupTo2.Text))
            {
                if (dlg.ShowDialog() == DialogResult.OK)
                {
                    edtBackupTo2.Text = dlg.BackupTo;
                }
            }
        }

        private void sbtnBrowse3_Click(object sender, System.EventArgs e)
        {
            using (FormBackupTo dlg = new FormBackupTo(edtBackupTo3.Text))
            {
                if (dlg.ShowDialog() == DialogResult.OK)
                {
                    edtBackupTo3.Text = dlg.BackupTo;
                }
            }
        }
        #endregion
        
        #region General Methods

        /// <summary>
        /// The default filename combines the company name, remark and a timestamp in the format
        /// "yyyy-MM-dd HH-mm-ss". Setting the text raises EditValueChanged, which may append the
        /// SQL-version suffix. Nothing is set when no active database is known.
        /// </summary>
        private void FormBackup_Load(object sender, System.EventArgs e)
        {
            this.Icon = CYDETOR.TelroNex.Application.Icon;

            if (DatabaseManagement.ActiveDatabaseInfo != null)
            {
                edtBackupFilename.Text = Localization.Localizer.GetString(BackupStringId.BackupAt, Misc.Utils.ConvertCompanyNameRemarkToFilename(DatabaseManagement.ActiveDatabaseInfo.CompanyName, DatabaseManagement.ActiveDatabaseInfo.Remark), System.DateTime.Now.ToString("yyyy-MM-dd HH-mm-ss"));
            }
        }

        /// <summary>
        /// Writes the current folder texts, options and password checkbox to the same setting file
        /// the constructor reads. The password itself is not stored.
        /// </summary>
        private void SaveSetting()
        {
            DefaultBackupFolders defaultFolders = new DefaultBackupFolders();
            defaultFolders.BackupFolder1 = edtBackupTo1.Text;
            defaultFolders.BackupFolder2 = edtBackupTo2.Text;
            defaultFolders.BackupFolder3 = edtBackupTo3.Text;
            defaultFolders.ServerBackupDirectory = myServerBackupDirectory;
            defaultFolders.ClienBackupNetworkPath = myClientBackupNetworkPath;
            defaultFolders.WinRarDirectory = myWinRarDirectory;
            defaultFolders.TemporaryFolder = myTempFolder;
            defaultFolders.CompressionLevel = myCompressionLevel;
            defaultFolders.TimeOut = myTimeOut;
            defaultFolders.BufferSize = myBufferSize;
            defaultFolders.IsUsePassword = chkedtPassword.Checked;
            defaultFolders.IsRAR = myIsRar;
            PersistenceUtil.SaveUserSetting(defaultFolders, "DefaultBackupFolders.setting");
        }

        /// <summary>
        /// sbtnClose is also the form's CancelButton, so Esc takes the same path. Either way
        /// FormBackup_Closing saves the settings.
        /// </summary>
        private void sbtnClose_Click(object sender, System.EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Loads the current options into FormBackupOption. The fields are copied back only on OK,
        /// so Cancel leaves them unchanged.
        /// </summary>
        private void sbtnOptions_Click(object sender, System.EventArgs e)
        {
            using (FormBackupOption dlg = new FormBackupOption(myDBSetting))
            {
                dlg.ServerBackupDirectory = myServerBackupDirectory;
                dlg.ClientBackupNetworkPath = myClientBackupNetworkPath;
                dlg.WinRarDirectory = myWinRarDirectory;
                dlg.TemporaryFolder = myTempFolder;
                dlg.CompressionLevel = myCompressionLevel;
                dlg.TimeOut = myTimeOut;
                dlg.BufferSize = myBufferSize;
                dlg.IsUseWinRar = myIsRar;
                if (dlg.ShowDialog(this) == DialogResult.OK)
                {
                    myServerBackupDirectory = dlg.ServerBackupDirectory;
                    myClientBackupNetworkPath = dlg.ClientBackupNetworkPath;
                    myCompressionLevel = dlg.CompressionLevel;
                    myWinRarDirectory = dlg.WinRarDirectory;
                    myTempFolder = dlg.TemporaryFolder;
                    myTimeOut = dlg.TimeOut;
                    myBufferSize = dlg.BufferSize;
                    myIsRar = dlg.IsUseWinRar;
                }
            }
        }

        /// <summary>
        /// Both Validating handlers only set the red lblPassword text and never cancel, so focus
        /// can always leave the box. The length message takes precedence over the mismatch message.
        /// </summary>
        private void txtConfirmPwd_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            //check length
            if (txtPwd.Text.Trim().Length > 16)
            {
                this.lblPassword.Text = Localization.Localizer.GetString(ToolsStringId.ErrorMessage_PasswordMustLessOrEqual16Char);
                return;
            }

            if (txtConfirmPwd.Text.Trim() != txtPwd.Text.Trim())
            {
                this.lblPassword.Text = Localization.Localizer.GetString(ToolsStringId.ErrorMessage_PasswordNotMatch);
            }
            else
            {
                this.lblPassword.Text = string.Empty;
            }
        }

        private void txtPwd_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            //check length
            if (txtPwd.Text.Trim().Length > 16)
            {
                this.lblPassword.Text = Localization.Localizer.GetString(ToolsStringId.ErrorMessage_PasswordMustLessOrEqual16Char);
                return;
            }

            // With an empty confirm box, the label keeps whatever it showed before, because there
            // is nothing to compare yet.
            if (txtConfirmPwd.Text.Trim().Length != 0)
            {
                if (txtConfirmPwd.Text.Trim() != txtPwd.Text.Trim())
                {
                    this.lblPassword.Text = Localization.Localizer.GetString(ToolsStringId.ErrorMessage_PasswordNotMatch);
                }
                else
                {
                    this.lblPassword.Text = string.Empty;
                }
            }
        }

        /// <summary>
        /// Settings are saved on every close, whatever the reason.
        /// </summary>
        private void FormBackup_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            this.SaveSetting();
        }

        #endregion

        /// <summary>
        /// DoEvents lets the status bar repaint while a long backup or check runs on the UI thread.
        /// It also processes other queued input, which is why Backup disables the panel.
        /// </summary>
        private void UpdateStatusBar(string text)
        {
            barstaticText.Caption = text;
            System.Windows.Forms.Application.DoEvents();
        }

        /// <summary>
        /// Invoked by the Backup object's ShowOptionDialogEvent. It clicks the Options button, so
        /// the options it edits are the same fields Backup reads.
        /// </summary>
        private void ShowOptionDialog()
        {
            sbtnOptions.Focus();
            sbtnOptions.PerformClick();
        }

        private void chkedtPassword_CheckedChanged(object sender, EventArgs e)
        {
            SetPasswordState();
        }

        private void SetPasswordState()
        {
            if (chkedtPassword.Checked)
            {
                grpctrPassword.Enabled = true;
            }
            else
            {
                grpctrPassword.Enabled = false;
            }
        }

        /// <summary>
        /// The SQL Server version is queried again on every call, including each keystroke in the
        /// box.
        /// </summary>
        private void edtBackupFilename_EditValueChanged(object sender, EventArgs e)
        {
            string sqlVersion;

            sqlVersion = new SQLVersionInfo(this.myDBSetting).MainVersion;

            // Version "2000" gets no suffix. For any other MainVersion "N", a name "Backup"
            // becomes "Backup.SQLN". A name already ending in ".SQLN", ignoring trailing spaces,
            // is left alone. While the user types in the box, the suffix waits until focus
            // leaves it.
            if (sqlVersion != "2000" && (sender == null || !edtBackupFilename.ContainsFocus))
            {
                if (!edtBackupFilename.EditValue.ToString().TrimEnd().EndsWith(".SQL" + sqlVersion))
                {
                    try
                    {
                        // Setting EditValue would raise this handler again. Detaching it first
                        // prevents re-entry, and the finally block re-attaches it even if the
                        // assignment throws.
                        this.edtBackupFilename.EditValueChanged -= new EventHandler(this.edtBackupFilename_EditValueChanged);
                        this.edtBackupFilename.EditValue = this.edtBackupFilename.EditValue + ".SQL" + sqlVersion;
                    }
                    finally
                    {
                        this.edtBackupFilename.EditValueChanged += new EventHandler(this.edtBackupFilename_EditValueChanged);
                    }
                }
            }
        }

    }
}
