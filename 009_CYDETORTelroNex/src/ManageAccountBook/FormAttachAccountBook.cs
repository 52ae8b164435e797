/*
 * Dialog that gathers a SQL Server name, database name and login, confirms the database is an
 * account book for the current product, and adds it to the application's database list. The OK
 * handler runs its checks in order: blank fields, database query, server major version, registry
 * identity, then company profile row. Any failure shows an error and sets DialogResult to None so
 * the dialog stays open. Only after every check passes does it delete the private data folder,
 * register the database and save. Other buttons open server, database and attach-database dialogs
 * whose picks fill the text boxes.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;



using System.IO;

using CYDETOR.Data;
using CYDETOR.Application;
using CYDETOR.Localization;
using CYDETOR.TelroNex.RegistryID;
using CYDETOR.TelroNex.Help;

namespace CYDETOR.TelroNex.ManageAccountBook
{
    /// <summary>
    /// Modal form; callers read DialogResult OK as "account book registered and saved".
    /// </summary>
    public class FormAttachAccountBook : DevExpress.XtraEditors.XtraForm
    {
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Shares RadioGroupIndex 0 with ckEdtUseMyAccount, so the two act as a radio pair; when
        /// checked, the fixed "sa" account is used and the typed user name and password are
        /// ignored.
        /// </summary>
        private DevExpress.XtraEditors.CheckEdit ckEdtUseDefaultAccount;
        private DevExpress.XtraEditors.CheckEdit ckEdtUseMyAccount;
        private DevExpress.XtraEditors.PanelControl panelControl1;
        private DevExpress.XtraEditors.PanelControl panelControl2;
        private DevExpress.XtraEditors.SimpleButton sbtnAttachDatabase;
        private DevExpress.XtraEditors.SimpleButton sbtnCancel;
        private DevExpress.XtraEditors.SimpleButton sbtnGetDatabases;
        private DevExpress.XtraEditors.SimpleButton sbtnGetServers;
        private DevExpress.XtraEditors.SimpleButton sbtnOK;
        private DevExpress.XtraEditors.TextEdit edtDatabaseName;
        private DevExpress.XtraEditors.TextEdit edtServerName;
        private DevExpress.XtraEditors.TextEdit edtServerPassword;
        private DevExpress.XtraEditors.TextEdit edtServerUserName;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private DevExpress.XtraEditors.LabelControl labelNoteDetail;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label lblGuide;

        #region Constructor

        /// <summary>
        /// Sets the guide text from the localized template with the current OEM product name
        /// inserted, and binds the help topic for this form.
        /// </summary>
        public FormAttachAccountBook()
        {
            InitializeComponent();
            System.Windows.Forms.FormUtils.AfterInitializeComponent(this);

            this.Icon = Application.Icon;

            this.lblGuide.Text = Localizer.GetString(
                ManageAccountBookStringId.ShowMessage_FillInfoToAttachAccountBook,
                CYDETOR.Application.OEM.GetCurrentOEM().ProductName);

            // The HelpProvider is only a local here; SetHelpTopic links it to this form so help
            // requests open the attach-account-book page.
            System.Windows.Forms.HelpProvider helpProvider1 = new System.Windows.Forms.HelpProvider();
            Help.HelpProvider.SetHelpTopic(helpProvider1, this, "Attach_Account_Book.htm");
        }

        #endregion

        #region Event Handlers

        /// <summary>
        /// The designer gives sbtnOK DialogResult OK, so the form would close on click; every
        /// failed check below resets DialogResult to None to keep it open. Inputs are trimmed, so
        /// whitespace-only names count as blank.
        /// </summary>
        private void sbtnOK_Click(object sender, EventArgs e)
        {
            string serverName = this.edtServerName.Text.Trim();
            string databaseName = this.edtDatabaseName.Text.Trim();

            // validate blank input
            if (serverName.Length == 0)
            {
                AppMessage.ShowErrorMessage(this, Localizer.GetString(
                    ManageAccountBookStringId.ErrorMessage_ProvideServerName));
                this.DialogResult = DialogResult.None;
                return;
            }
            if (databaseName.Length == 0)
            {
                AppMessage.ShowErrorMessage(this, Localizer.GetString(
                    ManageAccountBookStringId.ErrorMessage_ProvideDatabaseName));
                this.DialogResult = DialogResult.None;
                return;
            }

            string serverUserName, serverUserPassword;
            // Credentials chosen here are reused unchanged for the version check, the registry
            // read and the stored database entry.
            if (this.ckEdtUseDefaultAccount.Checked)
            {
                serverUserName = "sa";
                serverUserPassword = "<SA_PASSWORD>";
            }
            else
            {
                serverUserName = this.edtServerUserName.Text.Trim();
                serverUserPassword = this.edtServerPassword.Text.Trim();
            }

            // The first setting has an empty database name, so the existence query and version
            // check run against the server rather than the target database.
            DBSetting dbSetting = new DBSetting(DBServerType.SQL2000,
                serverName, serverUserName, serverUserPassword, string.Empty);
            DBUtils dbUtils = DBUtils.Create(dbSetting);
            
            // validate if database exists
            try
            {
                // Its return value is not read; only a DataAccessException (for example, no rights
                // on the server) stops the flow here.
                dbUtils.IsDatabaseExists(databaseName);
            }
            catch (DataAccessException)
            {
                // user doesn't privilege to access master database
                // so, idntify as database doesn't exists
                AppMessage.ShowErrorMessage(Localizer.GetString(
                    CYDETOR.Localization.CYDETORStringId.ReportErrorMessage));
                this.DialogResult = DialogResult.None;
                return;
            }

            // check if target sql version is supported
            if (FormAttachAccountBook.IsTargetSQLServer(dbSetting) == false)
            {
                // IsTargetSQLServer has already shown its own message, so this only keeps the
                // dialog open.
                this.DialogResult = DialogResult.None;
                return;
            }

            // Rebuilt with the database name so the registry and profile reads below go to the
            // chosen database.
            dbSetting = new DBSetting(DBServerType.SQL2000,
                serverName, serverUserName, serverUserPassword, databaseName);


            bool isTargetAccountBook = false;

            string dbID = string.Empty;
            string dbVersion = string.Empty;

            try
            {
                // Reads the identity and version keys from the database; a DataAccessException
                // shows the driver's message, while any other failure is reported as "not a
                // correct database".
                DBRegistry dbRegistry = DBRegistry.Create(dbSetting);
                dbID = dbRegistry.GetString(new DatabaseID());
                dbVersion = dbRegistry.GetString(new DatabaseVersion());
                isTargetAccountBook = true;
            }
            catch (DataAccessException ex)
            {
                AppMessage.ShowErrorMessage(this, ex.Message);
                this.DialogResult = DialogResult.None;
                return;
            }
            catch
            {
                AppMessage.ShowErrorMessage(this, Localizer.GetString(
                    ManageAccountBookStringId.ErrorMessage_IncorrectDatabase,
                    CYDETOR.Application.OEM.GetCurrentOEM().ProductName));
                this.DialogResult = DialogResult.None;
                return;
            }


            // The identity must match this exact string; for example, a reachable database with a
            // different ID is rejected with the same incorrect-database message.
            if (isTargetAccountBook == false || dbID != "TelroNex 2006 Database")
            {
                AppMessage.ShowErrorMessage(this, Localizer.GetString(
                    ManageAccountBookStringId.ErrorMessage_IncorrectDatabase,
                    CYDETOR.Application.OEM.GetCurrentOEM().ProductName));
                this.DialogResult = DialogResult.None;
                return;
            }
            
            // register account book
            try
            {
                // The PROFILE table supplies the company name, remark and remark colour shown for
                // the account book; a null row means no profile exists.
                DataRow dataRow = dbSetting.GetFirstDataRow(
                    @"SELECT CompanyName, Remark, RemarkColor FROM PROFILE");
                if (dataRow != null)
                {
                    // clear private data folder before any modification
                    Directory.Delete(dbSetting.PrivateDataPath, true);
                    // The colour is stored as an integer and converted with the CYDETOR.Data
                    // helper before being passed on.
                    int remarkColor = CYDETOR.Data.Convert.ToInt32(dataRow["RemarkColor"]);
                    // The entry records the server, credentials, database, profile fields and the
                    // version read earlier; Save is needed afterwards to persist the list.
                    DatabaseManagement.Default.DatabaseManager.AddDatabaseInfo(
                        serverName,
                        serverUserName,
                        serverUserPassword,
                        databaseName,
                        string.Empty,
                        string.Empty,
                        dataRow["CompanyName"].ToString(),
                        dataRow["Remark"].ToString(),
                        remarkColor,
                        dbVersion,
                        false);
                    DatabaseManagement.Default.DatabaseManager.Save();
                }
                else
                {
                    AppMessage.ShowErrorMessage(this, Localizer.GetString(
                        ManageAccountBookStringId.ErrorMessage_NoCompanyProfile));
                    this.DialogResult = DialogResult.None;
                    return;
                }
            }
            catch (AppException ex)
            {
                AppMessage.ShowErrorMessage(ex.Message);
                this.DialogResult = DialogResult.None;
                return;
            }

            
            // Reached only after registration and Save succeed.
            this.DialogResult = DialogResult.OK;
        }

        #endregion

        /// <summary>
        /// Sets the guide text again when the form loads, using the same localized template as the
        /// constructor.
        /// </summary>
        private void FormAttachAccountBook_Load(object sender, EventArgs e)
        {
            this.lblGuide.Text = Localizer.GetString(
                ManageAccountBookStringId.ShowMessage_FillInfoToAttachAccountBook,
                CYDETOR.Application.OEM.GetCurrentOEM().ProductName);
        }


        #region IsTargetSQLServer

        /// <summary>
        /// Reads the server version through SQLVersionInfo and accepts only major version 9 or
        /// later: a server reporting 8 is rejected with a message naming its version and service
        /// pack, while 9 or 10 passes.
        /// </summary>
        internal static bool IsTargetSQLServer(DBSetting dbSetting)
        {
            CYDETOR.Data.SQLVersionInfo sqlVersionInfo = new SQLVersionInfo(dbSetting);
            // VersionNumber[0] is the major part of the version.
            if (sqlVersionInfo.VersionNumber[0] < 9)
            {
                CYDETOR.Application.AppMessage.ShowErrorMessage(Localizer.GetString(
                    CYDETOR.TelroNex.ManageAccountBook.ManageAccountBookStringId.ErrorMessage_InvalidSQLServerVersion,
                    CYDETOR.Application.OEM.GetCurrentOEM().ProductName,
                    sqlVersionInfo.VersionWithServicePack)
                    );
                return false;
            }
            else
            {
                return true;
            }
        }

        #endregion

        /// <summary>
        /// Needs only the server name; the picker receives the server and the chosen password, and
        /// its selection replaces the database text box.
        /// </summary>
        private void sbtnGetDatabases_Click(object sender, EventArgs e)
        {
            string serverName = this.edtServerName.Text.Trim();
            if (serverName.Length == 0)
            {
                AppMessage.ShowErrorMessage(this, Localizer.GetString(
                    ManageAccountBookStringId.ErrorMessage_ProvideServerName));
                return;
            }

            string serverUserPassword;
            // Same rule as the OK handler: the default-account box overrides the typed password.
            if (this.ckEdtUseDefaultAccount.Checked)
            {
                serverUserPassword = "<SA_PASSWORD>";
            }
            else
            {
                serverUserPassword = this.edtServerPassword.Text.Trim();
            }
            CYDETOR.Data.FormAvailableSQLDatabase formAvailableSQLDatabase =
                new CYDETOR.Data.FormAvailableSQLDatabase(serverName, serverUserPassword);
            try
            {
                if (formAvailableSQLDatabase.ShowDialog() == DialogResult.OK)
                {
                    this.edtDatabaseName.Text = formAvailableSQLDatabase.SelectedDatabaseName;
                }
            }
            finally
            {
                // Disposed in finally so the modal picker is released even if ShowDialog throws.
                formAvailableSQLDatabase.Dispose();
            }
        }

        /// <summary>
        /// Lets the user pick a server from a list; a confirmed pick overwrites the server text
        /// box.
        /// </summary>
        private void sbtnGetServers_Click(object sender, EventArgs e)
        {
            CYDETOR.Data.FormAvailableSQLServers formAvailableSQLServers = new CYDETOR.Data.FormAvailableSQLServers();
            try
            {
                if (formAvailableSQLServers.ShowDialog() == DialogResult.OK)
                {
                    this.edtServerName.Text = formAvailableSQLServers.SelectedServerName;
                }
            }
            finally
            {
                formAvailableSQLServers.Dispose();
            }
        }

        /// <summary>
        /// Disables the credential boxes while the default account is selected.
        /// </summary>
        private void ckEdtUseDefaultPassword_CheckedChanged(object sender, EventArgs e)
        {
            this.edtServerUserName.Enabled = !this.ckEdtUseDefaultAccount.Checked;
            this.edtServerPassword.Enabled = !this.ckEdtUseDefaultAccount.Checked;
        }

        /// <summary>
        /// Enables the credential boxes for the own-account option and moves focus to the password
        /// box when it can receive focus.
        /// </summary>
        private void ckEdtUseMyAccount_CheckedChanged(object sender, EventArgs e)
        {
            this.edtServerUserName.Enabled = this.ckEdtUseMyAccount.Checked;
            this.edtServerPassword.Enabled = this.ckEdtUseMyAccount.Checked;
            if (this.edtServerPassword.CanFocus)
            {
                this.edtServerPassword.Focus();
            }
        }

        /// <summary>
        /// Passes the raw, untrimmed server name and password plus the default-account flag to the
        /// attach-database dialog; its result is not used and nothing on this form changes.
        /// </summary>
        private void sbtnAttachDatabase_Click(object sender, EventArgs e)
        {
            string serverName = this.edtServerName.Text;
            bool useDefaultServerUserAccount = this.ckEdtUseDefaultAccount.Checked;
            string serverUserPassword = this.edtServerPassword.Text;

            FormAttachDatabase formAttachDatabase = new FormAttachDatabase(
                serverName, useDefaultServerUserAccount, serverUserPassword);
            try
            {
                formAttachDatabase.ShowDialog();
            }
            finally
            {
                formAttachDatabase.Dispose();
            }
        }

        /// <summary>
        /// Disposes designer components before the base form cleanup.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Designer layout; the check-edit events and RadioGroupIndex settings wired here drive the
        /// credential enabling logic above.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormAttachAccountBook));
            this.sbtnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.sbtnOK = new DevExpress.XtraEditors.SimpleButton();
            this.label3 = new System.Windows.Forms.Label();
            this.edtServerPassword = new DevExpress.XtraEditors.TextEdit();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.lblGuide = new System.Windows.Forms.Label();
            this.sbtnGetDatabases = new DevExpress.XtraEditors.SimpleButton();
            this.sbtnGetServers = new DevExpress.XtraEditors.SimpleButton();
            this.edtServerName = new DevExpress.XtraEditors.TextEdit();
            this.edtDatabaseName = new DevExpress.XtraEditors.TextEdit();
            this.ckEdtUseDefaultAccount = new DevExpress.XtraEditors.CheckEdit();
            this.sbtnAttachDatabase = new DevExpress.XtraEditors.SimpleButton();
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.edtServerUserName = new DevExpress.XtraEditors.TextEdit();
            this.label6 = new System.Windows.Forms.Label();
            this.ckEdtUseMyAccount = new DevExpress.XtraEditors.CheckEdit();
            this.panelControl2 = new DevExpress.XtraEditors.PanelControl();
            this.label5 = new System.Windows.Forms.Label();
            this.labelNoteDetail = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)(this.edtServerPassword.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtServerName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtDatabaseName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckEdtUseDefaultAccount.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.edtServerUserName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckEdtUseMyAccount.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl2)).BeginInit();
            this.panelControl2.SuspendLayout();
            this.SuspendLayout();
            // 
            // sbtnCancel
            // 
            this.sbtnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.sbtnCancel, "sbtnCancel");
            this.sbtnCancel.Name = "sbtnCancel";
            // 
            // sbtnOK
            // 
            this.sbtnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            resources.ApplyResources(this.sbtnOK, "sbtnOK");
            this.sbtnOK.Name = "sbtnOK";
            this.sbtnOK.Click += new System.EventHandler(this.sbtnOK_Click);
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // edtServerPassword
            // 
            resources.ApplyResources(this.edtServerPassword, "edtServerPassword");
            this.edtServerPassword.Name = "edtServerPassword";
            this.edtServerPassword.Properties.PasswordChar = '*';
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // lblGuide
            // 
            resources.ApplyResources(this.lblGuide, "lblGuide");
            this.lblGuide.Name = "lblGuide";
            // 
            // sbtnGetDatabases
            // 
            resources.ApplyResources(this.sbtnGetDatabases, "sbtnGetDatabases");
            this.sbtnGetDatabases.Name = "sbtnGetDatabases";
            this.sbtnGetDatabases.Click += new System.EventHandler(this.sbtnGetDatabases_Click);
            // 
            // sbtnGetServers
            // 
            resources.ApplyResources(this.sbtnGetServers, "sbtnGetServers");
            this.sbtnGetServers.Name = "sbtnGetServers";
            this.sbtnGetServers.Click += new System.EventHandler(this.sbtnGetServers_Click);
            // 
            // edtServerName
            // 
            resources.ApplyResources(this.edtServerName, "edtServerName");
            this.edtServerName.Name = "edtServerName";
            // 
            // edtDatabaseName
            // 
            resources.ApplyResources(this.edtDatabaseName, "edtDatabaseName");
            this.edtDatabaseName.Name = "edtDatabaseName";
            // 
            // ckEdtUseDefaultAccount
            // 
            resources.ApplyResources(this.ckEdtUseDefaultAccount, "ckEdtUseDefaultAccount");
            this.ckEdtUseDefaultAccount.Name = "ckEdtUseDefaultAccount";
            this.ckEdtUseDefaultAccount.Properties.Caption = resources.GetString("ckEdtUseDefaultAccount.Properties.Caption");
            this.ckEdtUseDefaultAccount.Properties.RadioGroupIndex = 0;
            this.ckEdtUseDefaultAccount.CheckedChanged += new System.EventHandler(this.ckEdtUseDefaultPassword_CheckedChanged);
            // 
            // sbtnAttachDatabase
            // 
            resources.ApplyResources(this.sbtnAttachDatabase, "sbtnAttachDatabase");
            this.sbtnAttachDatabase.Name = "sbtnAttachDatabase";
            this.sbtnAttachDatabase.Click += new System.EventHandler(this.sbtnAttachDatabase_Click);
            // 
            // panelControl1
            // 
            this.panelControl1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl1.Controls.Add(this.edtServerUserName);
            this.panelControl1.Controls.Add(this.label6);
            this.panelControl1.Controls.Add(this.ckEdtUseMyAccount);
            this.panelControl1.Controls.Add(this.panelControl2);
            this.panelControl1.Controls.Add(this.sbtnGetDatabases);
            this.panelControl1.Controls.Add(this.sbtnGetServers);
            this.panelControl1.Controls.Add(this.edtServerName);
            this.panelControl1.Controls.Add(this.edtDatabaseName);
            this.panelControl1.Controls.Add(this.ckEdtUseDefaultAccount);
            this.panelControl1.Controls.Add(this.sbtnCancel);
            this.panelControl1.Controls.Add(this.sbtnOK);
            this.panelControl1.Controls.Add(this.label3);
            this.panelControl1.Controls.Add(this.edtServerPassword);
            this.panelControl1.Controls.Add(this.label2);
            this.panelControl1.Controls.Add(this.label1);
            this.panelControl1.Controls.Add(this.lblGuide);
            resources.ApplyResources(this.panelControl1, "panelControl1");
            this.panelControl1.Name = "panelControl1";
            // 
            // edtServerUserName
            // 
            resources.ApplyResources(this.edtServerUserName, "edtServerUserName");
            this.edtServerUserName.Name = "edtServerUserName";
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            // 
            // ckEdtUseMyAccount
            // 
            resources.ApplyResources(this.ckEdtUseMyAccount, "ckEdtUseMyAccount");
            this.ckEdtUseMyAccount.Name = "ckEdtUseMyAccount";
            this.ckEdtUseMyAccount.Properties.Caption = resources.GetString("ckEdtUseMyAccount.Properties.Caption");
            this.ckEdtUseMyAccount.Properties.RadioGroupIndex = 0;
            this.ckEdtUseMyAccount.TabStop = false;
            this.ckEdtUseMyAccount.CheckedChanged += new System.EventHandler(this.ckEdtUseMyAccount_CheckedChanged);
            // 
            // panelControl2
            // 
            this.panelControl2.Controls.Add(this.label5);
            this.panelControl2.Controls.Add(this.labelNoteDetail);
            this.panelControl2.Controls.Add(this.sbtnAttachDatabase);
            resources.ApplyResources(this.panelControl2, "panelControl2");
            this.panelControl2.Name = "panelControl2";
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.ForeColor = System.Drawing.Color.DarkGreen;
            this.label5.Name = "label5";
            // 
            // labelNoteDetail
            // 
            this.labelNoteDetail.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.labelNoteDetail.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Top;
            this.labelNoteDetail.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.labelNoteDetail.ForeColor = System.Drawing.Color.DarkGreen;
            resources.ApplyResources(this.labelNoteDetail, "labelNoteDetail");
            this.labelNoteDetail.Name = "labelNoteDetail";
            // 
            // FormAttachAccountBook
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.panelControl1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormAttachAccountBook";
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.Load += new System.EventHandler(this.FormAttachAccountBook_Load);
            ((System.ComponentModel.ISupportInitialize)(this.edtServerPassword.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtServerName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtDatabaseName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckEdtUseDefaultAccount.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            this.panelControl1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.edtServerUserName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckEdtUseMyAccount.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl2)).EndInit();
            this.panelControl2.ResumeLayout(false);
            this.panelControl2.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
