/*
 * A two-page restore wizard. Page one picks the SQL Server target: this PC, or a named server with
 * an sa password and, when that server is remote, a service port. Page two picks the backup, the
 * new database name and folder, and optional advanced timeouts. Next runs the active page's
 * validator, which is stored in that page panel's Tag, and only moves on, or calls Restore on the
 * last page, when it passes. ValidatePage1 fills myServerName and mySAPassword, which page two,
 * the folder checks and Restore then reuse. After a successful restore, navigation is locked, the
 * settings are saved, and the returned RestoreAction decides whether the form closes, the
 * application restarts, or both.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;
using CYDETOR.Application;
using CYDETOR.TelroNex.ActivityStream;
using CYDETOR.Data;
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.Tools.BackupRestore {
    public partial class FormRestoreWizard : DevExpress.XtraEditors.XtraForm {
        /// <summary>
        /// When non-empty, ValidatePage1 copies this path into edtRestoreFrom and Restore treats
        /// the run as a sample install.
        /// </summary>
        private string mySampleAccountBookPath = "";
        /// <summary>
        /// When false, Restore also marks the run as a sample install through
        /// IsInstallSampleAccountBook.
        /// </summary>
        private bool myShowAfterRestoreDialog = true;
        public bool ShowAfterRestoreDialog {
            set { this.myShowAfterRestoreDialog = value; }
        }

        /// <summary>
        /// Setting any value also disables edtRestoreFrom, so the user cannot replace the path that
        /// ValidatePage1 will copy into it.
        /// </summary>
        public string SampleAccountBookPath {
            set { this.mySampleAccountBookPath = value; edtRestoreFrom.Enabled = false; }
        }

        /// <summary>
        /// The connection given by the caller, handed to Restore and used for the activity log; it
        /// is separate from the target server built from the wizard fields.
        /// </summary>
        private DBSetting myDBSetting;
        /// <summary>
        /// Target server and sa password, refilled by GetServerName_Password on each validate, test
        /// or folder check; ValidatePage2 and Restore read whatever the last call left here.
        /// </summary>
        private string myServerName;
        private string mySAPassword;
        /// <summary>
        /// True for the this-PC target or when the named server resolves to this machine; false
        /// makes ValidatePage1 require and check the service port.
        /// </summary>
        private bool isLocalPC;
        /// <summary>
        /// Set when the constructor cannot save the database list; Load then closes the form
        /// straight away.
        /// </summary>
        private bool myAccessDenied = false;
        /// <summary>
        /// Page panels in wizard order; myActivePageIndex indexes this array.
        /// </summary>
        private DevExpress.XtraEditors.PanelControl[] myWizardPages;
        private int myActivePageIndex = 0;
        /// <summary>
        /// Set by NextPage only when the last page validates; sbtnNext_Click checks it before
        /// starting Restore.
        /// </summary>
        private bool myCompleteWizard = false;
        /// <summary>
        /// True when the "ForAcademic" startup file exists; this switches to the LocalDB instance
        /// with an empty password and hides the remote-server options.
        /// </summary>
        private bool myForAcademic = false;

        /// <summary>
        /// Signature of the per-page validators kept in each page panel's Tag.
        /// </summary>
        private delegate bool PageValidatorDelegate();

        public FormRestoreWizard(DBSetting dbSetting) {
            InitializeComponent();
            System.Windows.Forms.FormUtils.AfterInitializeComponent(this);
            myDBSetting = dbSetting;
            string tempFile = PathHelper.GetStartupFile("ForAcademic");
            myForAcademic = File.Exists(tempFile);
            labelStandaloneNote.Text = Localizer.GetString(ToolsStringId.ShowMessage_SQLExpress, OEM.GetCurrentOEM().ProductName);
            // The port box starts at 19500; LoadSetting may overwrite it, and ValidateServerName
            // clears it for a local server.
            edtBackupAndRestoreServicePort.EditValue = 19500;
            myWizardPages = new DevExpress.XtraEditors.PanelControl[] { wzPage1, wzPage2 };
            wzPage1.Tag = new PageValidatorDelegate(ValidatePage1);
            wzPage2.Tag = new PageValidatorDelegate(ValidatePage2);
            // Both combo boxes share these entries, and GetTimeInSecond maps them by position, so
            // the order here and that mapping must change together.
            string[] entriesForTimeout = new string[] { "Wait infinite", "5 minutes", "10 minutes", "30 minutes", "1 hour" };
            this.cbedtProcessFileListTimeout.Properties.Items.AddRange(entriesForTimeout);
            this.cbRestoreTimeout.Properties.Items.AddRange(entriesForTimeout);
            SetDefaultAdvancedOptions();
            // Saving the database list is used as a write check. A failure warns the user and sets
            // myAccessDenied, so Load closes the form.
            try {
                TelroNex.DatabaseManagement.Default.DatabaseManager.Save();
            } catch {
                AppMessage.ShowWarningMessage(Localizer.GetString(ToolsStringId.ErrorMessage_SysSecurityDoesNotAllowModify));
                myAccessDenied = true;
            }

            TelroNex.Help.HelpProvider.SetHelpTopic(panelHeader1, "Restore.htm");
            // The opening is logged only when a setting was passed and a user can be got or
            // created for it.
            if (myDBSetting != null && TelroNex.Authentication.UserAuthentication.GetOrCreate(myDBSetting) != null) {
                TelroNex.ActivityStream.Activity.Log(dbSetting, "", 0,0, Localizer.GetString(Schematrix.UnrarStringId.OpenedRestoreWindow, TelroNex.Authentication.UserAuthentication.GetOrCreate(myDBSetting).LoginUserID), "");
            }
        }

        /// <summary>
        /// Called at construction and whenever advanced options are turned off, so Restore gets
        /// these values unless the user edits them with the panel enabled.
        /// </summary>
        private void SetDefaultAdvancedOptions()
        {
            // Index 1 is "5 minutes" (300 seconds) for the file-list step, and index 2 is "10
            // minutes" (600 seconds) for the restore.
            cbedtProcessFileListTimeout.SelectedIndex = 1;
            cbRestoreTimeout.SelectedIndex = 2;
            // GetTempPath ends with a backslash, so this gives the temp folder plus "TelroNex\".
            txtTempFolder.Text = System.IO.Path.GetTempPath() + "TelroNex\\";
        }

        /// <summary>
        /// Shows page one first and then applies the saved settings. If the constructor's write
        /// check failed, the form closes right after loading.
        /// </summary>
        private void FormRestoreWizard_Load(object sender, EventArgs e) {
            if (myForAcademic) {
                EnableUIForAcademic();
            }
            this.Icon = TelroNex.Application.Icon;
            // The folder box starts from the shared default; FormRestoreWizard_Closed writes any
            // change back.
            edtDatabaseFolder.Text = TelroNex.DatabaseManagement.DefaultDatabaseFolder;
            GoToPage(0);
            LoadSetting();
            if (this.myAccessDenied) {
                this.Close();
            }
        }

        /// <summary>
        /// Academic mode hides the remote-server choice, the sa password and the service port,
        /// leaving only the local target.
        /// </summary>
        private void EnableUIForAcademic() {
            this.labelStandaloneNote.Text = "";
            this.ckEdtCreateAny.Visible = false;
            this.labelServerName.Visible = false;
            this.edtServerName.Visible = false;
            this.labelSAPassword.Visible = false;
            this.edtSAPassword.Visible = false;
            this.btnGetServers.Visible = false;
            this.ckEdtUseDefaultPassword.Visible = false;
            this.chkedtSaveSetting.Visible = false;
            this.grpctrBackupAndRestoreServiceFolder.Visible = false;
        }

        /// <summary>
        /// Load errors are swallowed, leaving the defaults in place. Saved values apply only if the
        /// saved run had "save setting" checked. Server name, password choice and port apply only
        /// if that run did not target this PC. Setting ckEdtCreateDefault raises
        /// ckEdtCreateAny_CheckedChanged, which syncs the other box and the enabled states.
        /// </summary>
        private void LoadSetting() {
            RestoreSetting setting = null;
            try {
                setting = (RestoreSetting)PersistenceUtil.LoadUserSetting("Restore.setting");
            } catch { }
            if (setting != null) {
                this.chkedtSaveSetting.Checked = setting.SaveSetting;
                if (this.chkedtSaveSetting.Checked) {
                    this.ckEdtCreateDefault.Checked = setting.RestoreToLocalPC;
                    if (!setting.RestoreToLocalPC) {
                        this.edtServerName.EditValue = setting.ServerName;
                        this.ckEdtUseDefaultPassword.Checked = setting.UsedDefaultPassword;
                        this.edtBackupAndRestoreServicePort.EditValue = setting.ServerPort;
                        // A null or empty saved port means a local server, so the port group is
                        // disabled and the box cleared.
                        EnableBackupAndRestoreServiceFolder(setting.ServerPort != null && setting.ServerPort.Length > 0);
                    }
                }
            }
        }

        /// <summary>
        /// Called only after a successful restore. The setting is always written; with the box
        /// unchecked it holds just SaveSetting = false, so the next LoadSetting restores nothing
        /// else.
        /// </summary>
        private void SaveSetting() {
            RestoreSetting setting = new RestoreSetting();
            setting.SaveSetting = this.chkedtSaveSetting.Checked;
            if (setting.SaveSetting) {
                setting.RestoreToLocalPC = this.ckEdtCreateDefault.Checked;
                if (!ckEdtCreateDefault.Checked) {
                    setting.ServerName = edtServerName.Text;
                    setting.UsedDefaultPassword = ckEdtUseDefaultPassword.Checked;
                    setting.ServerPort = edtBackupAndRestoreServicePort.Text;
                }
            }
            PersistenceUtil.SaveUserSetting(setting, "Restore.setting");
        }

        /// <summary>
        /// A local target uses a fixed instance name: LocalDB with no password in academic mode,
        /// otherwise the local instance with the default sa password. A remote target takes the
        /// trimmed server box, plus either the default password or the trimmed typed one.
        /// </summary>
        private void GetServerName_Password(out string serverName, out string password) {
            if (ckEdtCreateDefault.Checked) {//local machine
                if (myForAcademic) {
                    serverName = "(localdb)\\A2006";
                    password = "";
                } else {
                    serverName = "(local)\\A2006";
                    password = "DEFAULT_SA_PASSWORD";
                }
            } else {
                serverName = edtServerName.Text.Trim();
                if (ckEdtUseDefaultPassword.Checked) {
                    password = "DEFAULT_SA_PASSWORD";
                } else {
                    password = edtSAPassword.Text.Trim();
                }
            }
        }

        /// <summary>
        /// Also refreshes myServerName and mySAPassword as a side effect. Returns false on any
        /// exception or a rejected server version. message is filled only for the exact
        /// login-failure text and otherwise stays empty.
        /// </summary>
        private bool TestConnection(out string message) {
            message = "";
            GetServerName_Password(out myServerName, out mySAPassword);
            Cursor oldCursor = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;
            try {
                DBUtils.TestConnection(myServerName, false, "sa", mySAPassword);
                SQLVersionInfo info = new SQLVersionInfo(new DBSetting(DBServerType.SQLServer, myServerName, "sa", mySAPassword, ""));
                // Fails when the first version component is below 8 or the third is below 760,
                // each tested on its own. For example, components 8, 0, 100 fail on the third,
                // while 9, 0, 800 pass. This failure shows its own message before callers add
                // theirs.
                if (info.VersionNumber[0] < 8 || info.VersionNumber[2] < 760) {
                    AppMessage.ShowErrorMessage(Localizer.GetString(ToolsStringId.ErrorMessage_SQLVersion, OEM.GetCurrentOEM().ProductName, info.VersionWithServicePack));
                    return false;
                }
            } catch (Exception x) {
                if (x.Message == "Login failed. Incorrect password.") {
                    message = Localizer.GetString(ToolsStringId.ErrorMessage_CheckSAPassword);
                }
                return false;
            } finally {
                Cursor.Current = oldCursor;
            }
            return true;
        }

        /// <summary>
        /// Page one's validator. Every early exit first sets completed to false, so the finally
        /// block leaves the error status showing and skips the name recommendation. Only a full
        /// pass clears the status bar and runs ValidateRecommendDBName.
        /// </summary>
        private bool ValidatePage1() {
            Cursor oldCursor = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;
            bool completed = true;
            try {
                this.UpdateStatusBar(Localizer.GetString(ToolsStringId.Status_ValidatingDatabaseInfo));
                GetServerName_Password(out myServerName, out mySAPassword);

                if (!ckEdtCreateDefault.Checked) {//on other computer
                    if (edtServerName.Text.Trim().Length == 0) {
                        AppMessage.ShowErrorMessage(this, Localizer.GetString(ToolsStringId.ErrorMessage_SpecifyServerName));
                        edtServerName.Focus();
                        UpdateStatusBar(Localizer.GetString(ToolsStringId.Status_SpecifyServerName));
                        completed = false;
                        return false;
                    }

                    // A remote choice may still name this machine, and then no service port is
                    // needed.
                    isLocalPC = BackupRestoreHelper.IsLocalPC(edtServerName.Text);
                    if (edtBackupAndRestoreServicePort.Text.Trim().Length == 0 && !isLocalPC) {
                        AppMessage.ShowErrorMessage(this, Localizer.GetString(ToolsStringId.ErrorMessage_SpecifyBackupAndRestoreServicePort));
                        edtBackupAndRestoreServicePort.Focus();
                        UpdateStatusBar(Localizer.GetString(ToolsStringId.Status_SpecifyBackupAndRestoreServicePort));
                        completed = false;
                        return false;
                    }

                    // An empty password is accepted only if the user confirms it; declining
                    // returns focus to the password box.
                    if (!ckEdtUseDefaultPassword.Checked && edtSAPassword.Text.Trim().Length == 0
                        && !AppMessage.ShowConfirmMessage(Localizer.GetString(ToolsStringId.ConfirmMessage_NoPasswordSpecified))) {
                            edtSAPassword.Focus();
                            UpdateStatusBar(Localizer.GetString(ToolsStringId.Status_SpecifySAPassword));
                            completed = false;
                            return false;
                    }
                }
                else
                {
                    isLocalPC = true;
                }

                // The connection test runs before the port and service checks, so bad credentials
                // are reported first.
                string failMessage = "";
                if (!TestConnection(out failMessage)) {
                    AppMessage.ShowErrorMessage(Localizer.GetString(ToolsStringId.ErrorMessage_TestConnectionFailed));
                    UpdateStatusBar(Localizer.GetString(ToolsStringId.Status_TestConnectionFailed)+failMessage);
                    completed = false;
                    return false;
                }

                DBUtils.Create(new DBSetting(DBServerType.SQLServer, myServerName, "sa", mySAPassword, ""));

                if(isLocalPC == false) {
                    try {
                        // int.Parse throws on empty, non-numeric or overflowing text, and the
                        // catch handles that. A value such as "70000" parses but fails the 0 to
                        // 65535 range check.
                        int portNo = int.Parse(edtBackupAndRestoreServicePort.Text.Trim());
                        if (portNo < 0 || portNo > 65535) {
                            AppMessage.ShowErrorMessage(this, "Invalid port number.");
                            edtBackupAndRestoreServicePort.Focus();
                            completed = false;
                            return false;
                        }
                    } catch (Exception) {
                        AppMessage.ShowErrorMessage(this, "Invalid port number.");
                        edtBackupAndRestoreServicePort.Focus();
                        completed = false;
                        return false;
                    }
                }

                // A remote restore goes through the service at this port, so the service must
                // answer before page two opens.
                if(isLocalPC == false && !BackupRestoreHelper.IsBackupAndRestoreServiceExist(myServerName, edtBackupAndRestoreServicePort.Text.Trim())) {
                    AppMessage.ShowErrorMessage(this, Localizer.GetString(ToolsStringId.ErrorMessage_FailToConnectBackupAndRestoreService));
                    edtBackupAndRestoreServicePort.Focus();
                    UpdateStatusBar(Localizer.GetString(ToolsStringId.Status_FailToConnectBackupAndRestoreService));
                    completed = false;
                    return false;
                }

                // This comes last so the sample path is already in the restore box when the
                // finally block recommends a name from it.
                if (mySampleAccountBookPath.Length > 0) {
                    edtRestoreFrom.Text = mySampleAccountBookPath;
                }

            } finally {
                if (completed) {
                    ValidateRecommendDBName();
                    UpdateStatusBar("");
                }
                Cursor.Current = oldCursor;
            }
            return true;
        }

        /// <summary>
        /// Page two's validator, relying on myServerName and mySAPassword left by ValidatePage1.
        /// Checks run in order and stop at the first failure, which focuses the field and leaves
        /// its status text showing.
        /// </summary>
        private bool ValidatePage2() {
            Cursor oldCursor = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;
            bool completed = true;
            try {
                if (edtRestoreFrom.Text.Trim().Length == 0) {
                    AppMessage.ShowErrorMessage(this, Localizer.GetString(ToolsStringId.ErrorMessage_SpecifyRestoreFilename));
                    edtRestoreFrom.Focus();
                    UpdateStatusBar(Localizer.GetString(ToolsStringId.Status_SpecifyBackupFile, OEM.GetCurrentOEM().ProductName));
                    completed = false;
                    return false;
                }
                if (!BackupRestoreHelper.IsFileExist(edtRestoreFrom.Text.Trim())) {
                    AppMessage.ShowErrorMessage(this, Localizer.GetString(ToolsStringId.ErrorMessage_BackupFileNotExistOrInvalid, OEM.GetCurrentOEM().ProductName));
                    edtRestoreFrom.Focus();
                    UpdateStatusBar(Localizer.GetString(ToolsStringId.Status_SpecifyBackupFileToRestore, OEM.GetCurrentOEM().ProductName));
                    completed = false;
                    return false;
                }
                // On a server reporting main version "2000", a backup whose name ends with
                // ".SQL2005.A06" needs the user's confirmation to go on.
                SQLVersionInfo info = new SQLVersionInfo(new DBSetting(DBServerType.SQLServer, myServerName, "sa", mySAPassword, ""));
                if (info.MainVersion == "2000"
                    && edtRestoreFrom.Text.TrimEnd().EndsWith(".SQL2005.A06")
                    && !AppMessage.ShowConfirmMessage(this, Localizer.GetString(ToolsStringId.ConfirmMessage_SQL2005))) {
                        UpdateStatusBar(Localizer.GetString(ToolsStringId.Status_RestoreToSQL2005));
                        completed = false;
                        return false;
                }

                if (edtDatabaseName.Text.Trim().Length == 0) {
                    AppMessage.ShowErrorMessage(this, Localizer.GetString(ToolsStringId.ErrorMessage_SpecifyDatabaseName));
                    edtDatabaseName.Focus();
                    UpdateStatusBar(Localizer.GetString(ToolsStringId.Status_SpecifyDatabaseName));
                    completed = false;
                    return false;
                }
                // The exact name "AED_" is tested before the prefix rule, because it would pass
                // that rule with nothing after the prefix.
                if (edtDatabaseName.Text.Trim() == "AED_") {
                    AppMessage.ShowErrorMessage(this, Localizer.GetString(ToolsStringId.ErrorMessage_CannotUseAEDAsDatabaseName));
                    edtDatabaseName.Focus();
                    UpdateStatusBar(Localizer.GetString(ToolsStringId.Status_CannotUseAEDAsDatabaseName));
                    completed = false;
                    return false;
                }
                if (!edtDatabaseName.Text.Trim().StartsWith("AED_")) {
                    AppMessage.ShowErrorMessage(this, Localizer.GetString(ToolsStringId.ErrorMessage_DatabaseNameStartWithAED));
                    edtDatabaseName.Focus();
                    UpdateStatusBar(Localizer.GetString(ToolsStringId.Status_StartWithAED));
                    completed = false;
                    return false;
                }
                if (edtDatabaseFolder.Text.Trim().Length == 0) {
                    AppMessage.ShowMessage(this, Localizer.GetString(ToolsStringId.ErrorMessage_SpecifyDatabaseFolder));
                    edtDatabaseFolder.Focus();
                    UpdateStatusBar(Localizer.GetString(ToolsStringId.Status_SpecifyDatabaseFolder));
                    completed = false;
                    return false;
                }
            } finally {
                if (completed) {
                    UpdateStatusBar("");
                }
                Cursor.Current = oldCursor;
            }
            return true;
        }

        /// <summary>
        /// Out-of-range indexes are ignored. The chosen page moves to the origin, is raised over
        /// the other panel, and is the only one left enabled, so the hidden page's controls cannot
        /// take input or focus.
        /// </summary>
        private void ShowPage(int pageIndex) {
            if (pageIndex >= 0 && pageIndex < myWizardPages.Length) {
                myWizardPages[pageIndex].Location = new Point(0, 0);
                myWizardPages[pageIndex].BringToFront();
                for (int i = 0; i < myWizardPages.Length; i++) {
                    if (i == pageIndex)
                        myWizardPages[i].Enabled = true;
                    else
                        myWizardPages[i].Enabled = false;
                }
            }
        }

        /// <summary>
        /// Previous is enabled on any page after the first. Next reads Finish on the last page,
        /// which is the page NextPage treats as completion.
        /// </summary>
        private void GoToPage(int pageIndex) {
            ShowPage(pageIndex);
            sbtnPrevious.Enabled = (pageIndex > 0);
            if (pageIndex == myWizardPages.Length - 1)
                sbtnNext.Text = Localizer.GetString(ToolsStringId.Code_Finish);
            else
                sbtnNext.Text = Localizer.GetString(ToolsStringId.Code_Next);
            myActivePageIndex = pageIndex;
        }

        /// <summary>
        /// A page with no Tag has no rule and always passes.
        /// </summary>
        private bool ValidateActivePage() {
            if (myWizardPages[myActivePageIndex].Tag != null &&
                !((PageValidatorDelegate)myWizardPages[myActivePageIndex].Tag)()) {
                return false;
            }
            return true;
        }

        /// <summary>
        /// On the last page a pass sets myCompleteWizard instead of moving on. A failure always
        /// clears the flag so a later click cannot restore on a stale value.
        /// </summary>
        private void NextPage() {
            if (!ValidateActivePage()) {
                myCompleteWizard = false;
                return;
            }
            if (myActivePageIndex == myWizardPages.Length - 1) {
                myCompleteWizard = true;
            } else {
                GoToPage(myActivePageIndex + 1);
            }
        }

        private void PreviousPage() {
            if (myActivePageIndex > 0) {
                myCompleteWizard = false;
                GoToPage(myActivePageIndex - 1);
            }
        }

        #region Event Handlers
        private void sbtnPrevious_Click(object sender, EventArgs e) {
            PreviousPage();
        }

        /// <summary>
        /// Restore runs only after NextPage has validated the last page.
        /// </summary>
        private void sbtnNext_Click(object sender, EventArgs e) {
            NextPage();
            if (myCompleteWizard) {
                this.Restore();
            }
        }

        #endregion

        /// <summary>
        /// After a pick, a new database name is recommended from the backup file if the recommend
        /// box is checked.
        /// </summary>
        private void sbtnBrowse_Click(object sender, EventArgs e) {
            if (this.openFileDialog1.ShowDialog(this) == DialogResult.OK) {
                edtRestoreFrom.Text = this.openFileDialog1.FileName;
                ValidateRecommendDBName();
            }
        }

        /// <summary>
        /// This button is also the form's CancelButton with DialogResult Cancel;
        /// FormRestoreWizard_Closing sets the final result.
        /// </summary>
        private void sbtnClose_Click(object sender, EventArgs e) {
            this.Close();
        }

        /// <summary>
        /// Both target boxes share this handler so they act as a radio pair. It is unhooked while
        /// it sets the other box, because that assignment would otherwise re-enter this method, and
        /// is hooked again at the end. Remote-only controls follow ckEdtCreateAny, and the password
        /// box is enabled only for a remote target without the default password.
        /// </summary>
        private void ckEdtCreateAny_CheckedChanged(object sender, EventArgs e) {
            ckEdtCreateAny.CheckedChanged -= new EventHandler(ckEdtCreateAny_CheckedChanged);
            ckEdtCreateDefault.CheckedChanged -= new EventHandler(ckEdtCreateAny_CheckedChanged);
            if (sender == ckEdtCreateDefault) {
                ckEdtCreateAny.Checked = !ckEdtCreateDefault.Checked;
                ckEdtCreateDefault.Checked = ckEdtCreateDefault.Checked;
            } else {
                ckEdtCreateAny.Checked = ckEdtCreateAny.Checked;
                ckEdtCreateDefault.Checked = !ckEdtCreateAny.Checked;
            }
            edtServerName.Enabled = ckEdtCreateAny.Checked;
            btnGetServers.Enabled = ckEdtCreateAny.Checked;
            ckEdtUseDefaultPassword.Enabled = ckEdtCreateAny.Checked;
            grpctrBackupAndRestoreServiceFolder.Enabled = ckEdtCreateAny.Checked;
            if (ckEdtCreateAny.Checked) {
                edtServerName.Focus();
                if (ckEdtUseDefaultPassword.Checked) {
                    edtSAPassword.Enabled = false;
                } else {
                    edtSAPassword.Enabled = true;
                }
            } else {
                edtSAPassword.Enabled = false;
            }
            ckEdtCreateAny.CheckedChanged += new EventHandler(ckEdtCreateAny_CheckedChanged);
            ckEdtCreateDefault.CheckedChanged += new EventHandler(ckEdtCreateAny_CheckedChanged);
        }

        /// <summary>
        /// Passes only when the typed path exists and the helper confirms the named server shares
        /// it.
        /// </summary>
        private void lnkValidatePath_Click(object sender, EventArgs e) {
            Cursor oldCursor = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;
            try {
                if (BackupRestoreHelper.IsDirectoryExist(txtClientPath.Text.Trim())
                    && BackupRestoreHelper.ValidateSharingFolder(edtServerName.Text, txtClientPath.Text)) {
                    AppMessage.ShowInformationMessage(this, Localizer.GetString(ToolsStringId.ShowMessage_ServerSharingFolderCorrect));
                } else {
                    AppMessage.ShowErrorMessage(this, Localizer.GetString(ToolsStringId.ErrorMessage_InvalidServerSharingFolder));
                    txtClientPath.Focus();
                }
            } finally {
                Cursor.Current = oldCursor;
            }
        }

        /// <summary>
        /// Setting Text from code does not raise Validated, so ValidateServerName is called
        /// directly to update the port group and the sharing-path hint.
        /// </summary>
        private void sbtnGetServers_Click(object sender, EventArgs e) {
            using (FormAvailableSQLServers frm = new FormAvailableSQLServers()) {
                if (frm.ShowDialog() == DialogResult.OK) {
                    edtServerName.Text = frm.SelectedServerName;
                    ValidateServerName();
                }
            }
        }

        /// <summary>
        /// Checks the typed folder from the server side, through a master-database connection using
        /// the current target and credentials. The wait cursor is restored before any message box
        /// appears.
        /// </summary>
        private void lnkValidateServerBackupDir_Click(object sender, EventArgs e) {
            GetServerName_Password(out myServerName, out mySAPassword);
            DBSetting setting = new DBSetting(DBServerType.SQLServer, myServerName, "sa", mySAPassword, "master");
            bool success;
            Cursor oldCursor = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;
            try {
                success = BackupRestoreHelper.IsServerFileExist(txtServerDir.Text.Trim(), false, setting);
            } finally {
                Cursor.Current = oldCursor;
            }
            if (!success) {
                AppMessage.ShowErrorMessage(this, Localizer.GetString(ToolsStringId.ErrorMessage_ServerBackupDirectoryNotExist));
                txtServerDir.Focus();
                return;
            }
            AppMessage.ShowInformationMessage(this, Localizer.GetString(ToolsStringId.ShowMessage_ServerBackupDirectoryCorrect));
        }

        /// <summary>
        /// Runs the same server-side existence check as lnkValidateServerBackupDir_Click, on the
        /// database folder.
        /// </summary>
        private void lnkDBFolder_Click(object sender, EventArgs e) {
            GetServerName_Password(out myServerName, out mySAPassword);
            DBSetting setting = new DBSetting(DBServerType.SQLServer, myServerName, "sa", mySAPassword, "master");
            bool success;
            Cursor oldCursor = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;
            try {
                success = BackupRestoreHelper.IsServerFileExist(edtDatabaseFolder.Text.Trim(), false, setting);
            } finally {
                Cursor.Current = oldCursor;
            }
            if (!success) {
                AppMessage.ShowErrorMessage(this, Localizer.GetString(ToolsStringId.ErrorMessage_InvalidDatabaseFolder));
                edtDatabaseFolder.Focus();
                return;
            }
            AppMessage.ShowInformationMessage(this, Localizer.GetString(ToolsStringId.ShowMessage_DatabaseFolderCorrect));
        }

        private void edtRestoreFrom_Validated(object sender, EventArgs e) {
            ValidateRecommendDBName();
        }

        /// <summary>
        /// Does nothing if the server name or the restore box is empty. The name is "AED_" plus the
        /// first word taken from the backup's file name; while that database exists, numbered
        /// suffixes from 0 are tried. For example, if the word is Sales and both AED_Sales and
        /// AED_Sales_0 exist, the box gets AED_Sales_1. A data-access failure leaves the box
        /// unchanged and shows the error.
        /// </summary>
        private void RecommendDBName() {
            GetServerName_Password(out myServerName, out mySAPassword);
            DBUtils util;
            if (myServerName.Length > 0) {
                util = DBUtils.Create(new DBSetting(DBServerType.SQLServer, myServerName, "sa", mySAPassword, ""));
            } else {
                return;
            }
            if (edtRestoreFrom.Text.Length == 0)
                return;

            string newName = BackupRestoreHelper.ExtractFirstWord(Path.GetFileName(edtRestoreFrom.Text));
            string dbName = "AED_" + newName;
            long count = 0;
            Cursor oldCursor = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;
            try {
                while (util.IsDatabaseExists(dbName)) {
                    dbName = "AED_" + newName + "_" + count;
                    count++;
                }
                edtDatabaseName.Text = dbName;
            } catch (DataAccessException x) {
                AppMessage.ShowErrorMessage(this, Localizer.GetString(ToolsStringId.ErrorMessage_CannotRecommendDatabaseName) + x.Message);
            } finally {
                Cursor.Current = oldCursor;
            }
        }

        private void lnkRecommendDBName_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e) {
            RecommendDBName();
        }

        /// <summary>
        /// A password can be typed only while the default password is off.
        /// </summary>
        private void ckEdtUseDefaultPassword_CheckedChanged(object sender, EventArgs e) {
            edtSAPassword.Enabled = !ckEdtUseDefaultPassword.Checked;
            if (edtSAPassword.CanFocus) {
                edtSAPassword.Focus();
            }
        }

        /// <summary>
        /// The name box is editable only while recommendation is off.
        /// </summary>
        private void chkedtSystemRecommendName_CheckedChanged(object sender, EventArgs e) {
            edtDatabaseName.Enabled = !chkedtSystemRecommendName.Checked;
            if (edtDatabaseName.CanFocus) {
                edtDatabaseName.Focus();
            }
        }

        private void edtServerName_Validated(object sender, EventArgs e) {
            ValidateServerName();
        }

        /// <summary>
        /// IsLocalPC also returns the host name, which fills the {0} placeholder of the example
        /// path kept in lblServerSharingPath.Tag. A local server needs no service port, so the
        /// group is disabled and the box cleared.
        /// </summary>
        private void ValidateServerName() {
            Cursor oldCursor = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;
            try {
                string hostName;
                if (BackupRestoreHelper.IsLocalPC(edtServerName.Text, out hostName))
                {
                    EnableBackupAndRestoreServiceFolder(false);
                } else
                {
                    EnableBackupAndRestoreServiceFolder(true);
                }
                lblServerSharingPath.Text = string.Format((string)lblServerSharingPath.Tag, hostName);
            } finally {
                Cursor.Current = oldCursor;
            }
        }

        /// <summary>
        /// Clearing the port on disable means ValidatePage1 and SaveSetting see an empty port for a
        /// local server.
        /// </summary>
        private void EnableBackupAndRestoreServiceFolder(bool isEnable)
        {
            grpctrBackupAndRestoreServiceFolder.Enabled = isEnable;
            edtBackupAndRestoreServicePort.Enabled = isEnable;
            if(!isEnable)
            {
                edtBackupAndRestoreServicePort.Text = string.Empty;
            }
        }

        private void edtDatabaseName_Validated(object sender, EventArgs e) {
            ValidateRecommendDBName();
        }

        /// <summary>
        /// Runs after page one passes, after a file pick, and when the restore or name boxes are
        /// validated. With recommendation on, the name box is locked and refilled from the current
        /// backup.
        /// </summary>
        private void ValidateRecommendDBName() {
            if (chkedtSystemRecommendName.Checked) {
                edtDatabaseName.Enabled = false;
                RecommendDBName();
            } else {
                edtDatabaseFolder.Enabled = true;
            }
        }

        /// <summary>
        /// message carries the sa-password hint only when TestConnection matched the login-failure
        /// text.
        /// </summary>
        private void sbtnTestConnection_Click(object sender, EventArgs e) {
            string message = "";
            if (TestConnection(out message)) {
                AppMessage.ShowMessage(Localizer.GetString(ToolsStringId.ShowMessage_TestConnectionSuccess));
            } else {
                AppMessage.ShowErrorMessage(Localizer.GetString(ToolsStringId.Status_TestConnectionFailed) + message);
            }
        }

        /// <summary>
        /// Keeps the last typed folder as the shared default for later runs.
        /// </summary>
        private void FormRestoreWizard_Closed(object sender, EventArgs e) {
            if (edtDatabaseFolder.Text != TelroNex.DatabaseManagement.DefaultDatabaseFolder) {
                TelroNex.DatabaseManagement.DefaultDatabaseFolder = edtDatabaseFolder.Text;
            }
        }

        /// <summary>
        /// Restore renames Cancel to Close only after success, so comparing the button text with
        /// the localized Cancel yields OK after a finished restore and Cancel otherwise.
        /// </summary>
        private void FormRestoreWizard_Closing(object sender, System.ComponentModel.CancelEventArgs e) {
            if (sbtnCancel.Text == Localizer.GetString(ToolsStringId.Code_Cancel)) {
                this.DialogResult = DialogResult.Cancel;
            } else {
                this.DialogResult = DialogResult.OK;
            }
        }

        /// <summary>
        /// Unchecking clears the password, so Restore receives an empty one along with the false
        /// flag.
        /// </summary>
        private void chkedtUsePassword_CheckedChanged(object sender, EventArgs e) {
            txtPassword.Enabled = chkedtUsePassword.Checked;
            if (txtPassword.CanFocus) {
                txtPassword.Focus();
            }
            if (!chkedtUsePassword.Checked) {
                txtPassword.Text = "";
            }
        }

        /// <summary>
        /// Turning the options off resets them, so values edited while the panel was enabled are
        /// dropped.
        /// </summary>
        private void chkedtAdvancedOptions_CheckedChanged(object sender, EventArgs e)
        {
            if (chkedtAdvancedOptions.Checked)
            {
                pnAdvancedOptions.Enabled = true;
            }
            else
            {
                pnAdvancedOptions.Enabled = false;

                SetDefaultAdvancedOptions();
            }
        }

        /// <summary>
        /// The temp-folder box is read-only, so this dialog and the defaults are the only ways to
        /// set it.
        /// </summary>
        private void sbtnTempFolder_Click(object sender, EventArgs e)
        {
            if (this.folderBrowserDialog1.ShowDialog(this) == DialogResult.OK)
            {
                txtTempFolder.Text = folderBrowserDialog1.SelectedPath;
            }
        }

        /// <summary>
        /// Runs on the UI thread, and progress reaches the status bar through UpdateStatusEvent.
        /// Page two and the bottom buttons are disabled during the run and re-enabled in finally,
        /// so a failed restore returns to a usable page two. IsLocalPC chooses between a direct
        /// restore and one through the remote service at the typed port.
        /// </summary>
        private void Restore() {
            Restore restorer = new Restore(this, myDBSetting);
            restorer.UpdateStatusEvent = new Restore.UpdateStatusDelegate(UpdateStatusBar);
            restorer.IsInstallSampleAccountBook = (mySampleAccountBookPath.Length > 0 || !myShowAfterRestoreDialog);

            // Starts as Close; the restore call may change it through the ref argument.
            RestoreAction action = RestoreAction.Close;
            Cursor oldCursor = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;
            try {
                wzPage2.Enabled = false;
                panelBottom.Enabled = false;
                if (BackupRestoreHelper.IsLocalPC(myServerName))
                {
                    if (!restorer.RestoreDB(edtDatabaseName.Text, myServerName, mySAPassword, edtDatabaseFolder.Text, txtTempFolder.Text, edtRestoreFrom.Text,
                        chkedtUsePassword.Checked, txtPassword.Text, ckEdtCreateAny.Checked, "", "",
                        GetTimeInSecond(cbedtProcessFileListTimeout.SelectedIndex),GetTimeInSecond(cbRestoreTimeout.SelectedIndex), 
                        ref action))
                    {
                        return;
                    }
                }
                else
                {
                    if (!restorer.RestoreDBFromBackupAndRestoreService(edtDatabaseName.Text, myServerName, mySAPassword, edtDatabaseFolder.Text, txtTempFolder.Text, edtRestoreFrom.Text,
                        chkedtUsePassword.Checked, txtPassword.Text, ckEdtCreateAny.Checked, GetTimeInSecond(cbedtProcessFileListTimeout.SelectedIndex),GetTimeInSecond(cbRestoreTimeout.SelectedIndex),
                        edtBackupAndRestoreServicePort.Text.Trim(), ref action))
                    {
                        return;
                    }
                }
            } finally {
                panelBottom.Enabled = true;
                wzPage2.Enabled = true;
                Cursor.Current = oldCursor;
            }
            // Reached only on success: navigation and both pages are locked, Cancel becomes Close
            // (which FormRestoreWizard_Closing reads as OK), and the settings are saved.
            sbtnPrevious.Enabled = false;
            sbtnNext.Enabled = false;
            sbtnCancel.Text = Localizer.GetString(ToolsStringId.Code_Close);
            wzPage1.Enabled = false;
            wzPage2.Enabled = false;
            SaveSetting();

            // Close only closes this form. ExitAndLogin starts a new instance and exits the
            // application. Any other action starts a new instance and closes just this form.
            if (action == RestoreAction.Close) {
                this.Close();
            } else if (action == RestoreAction.ExitAndLogin) {
                Process.Start(System.Windows.Forms.Application.ExecutablePath);
                TelroNex.Controller.CommandCenter.ExitApplication();
            } else {
                Process.Start(System.Windows.Forms.Application.ExecutablePath);
                this.Close();
            }
        }

        /// <summary>
        /// DoEvents lets the label repaint while validation or the restore holds the UI thread.
        /// </summary>
        private void UpdateStatusBar(string text) {
            barstaticText.Caption = text;
            System.Windows.Forms.Application.DoEvents();
        }

        /// <summary>
        /// Maps a timeout list position to seconds: 0 ("Wait infinite") gives 0, 1 gives 300, 2
        /// gives 600 and 3 gives 1800. Index 4 and any other value, including -1 for no selection,
        /// give 3600.
        /// </summary>
        private int GetTimeInSecond(int index)
        {
            if(index == 0)
            {
                return 0;
            }
            else if (index == 1)
            {
                return 300;
            }
            else if (index == 2)
            {
                return 600;
            }
            else if (index == 3)
            {
                return 1800;
            }
            else 
            {
                return 3600;
            }
        }

    }
}
