/*
 * Lets the user point an existing account book entry at a different SQL Server database and, once
 * the target checks out, writes the new location and company details back into the DatabaseInfo
 * passed to the constructor. The constructor copies the current server and database names into the
 * text boxes. The OK handler trims the input and then checks it in order: both names must be
 * given, the database must exist, FormAttachAccountBook.IsTargetSQLServer must accept the server,
 * the registry must hold the expected identifier, and a company profile must load. Only then does
 * it save. Each failed check resets DialogResult to None, so the dialog stays open for another
 * try. The two browse buttons fill the text boxes from picker dialogs.
 */
using System;
using System.Text;
using System.Windows.Forms;
using CYDETOR.Application;
using CYDETOR.Data;
using CYDETOR.Controls;
using CYDETOR.Localization;
using CYDETOR.TelroNex.RegistryID;
using CYDETOR.TelroNex.Common;
using CYDETOR.Configuration;
using CYDETOR.TelroNex.Help;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;

namespace CYDETOR.TelroNex.ManageAccountBook
{
    public class FormEditAccountBook : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// This entry is changed in place on a successful OK. Its SAPassword also stands in
        /// whenever the password box is left blank.
        /// </summary>
        private CYDETOR.Configuration.DatabaseInfo myDatabaseInfo;

        private System.ComponentModel.IContainer components = null;
        private DevExpress.XtraEditors.PanelControl panelControl1;
        private DevExpress.XtraEditors.SimpleButton sbtnCancel;
        private DevExpress.XtraEditors.SimpleButton sbtnGetDatabases;
        private DevExpress.XtraEditors.SimpleButton sbtnGetServers;
        private DevExpress.XtraEditors.SimpleButton sbtnOK;
        private DevExpress.XtraEditors.TextEdit edtDatabaseName;
        private DevExpress.XtraEditors.TextEdit edtSAPassword;
        private DevExpress.XtraEditors.TextEdit edtServerName;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;

        public FormEditAccountBook(CYDETOR.Configuration.DatabaseInfo info)
        {
            InitializeComponent();
            System.Windows.Forms.FormUtils.AfterInitializeComponent(this);
            this.Icon = Application.Icon;

            // The password box is not prefilled, so an empty box later means the stored password
            // is kept.
            myDatabaseInfo = info;
            edtServerName.Text = info.ServerName;
            edtDatabaseName.Text = info.DatabaseName;

            CYDETOR.TelroNex.Help.HelpProvider.SetHelpTopic(new System.Windows.Forms.HelpProvider(), this, "Edit_Account_Book.htm");
        }

        /// <summary>
        /// sbtnOK has DialogResult.OK, so the form closes after this handler unless a check sets
        /// DialogResult back to None.
        /// </summary>
        private void sbtnOK_Click(object sender, EventArgs e)
        {
            string serverName = edtServerName.Text.Trim();
            string databaseName = edtDatabaseName.Text.Trim();
            string saPassword = edtSAPassword.Text.Trim();

            // Server name must be provided
            if (serverName.Length==0)
            {
                AppMessage.ShowErrorMessage(this, Localizer.GetString(ManageAccountBookStringId.ErrorMessage_ProvideServerName));
                this.DialogResult = DialogResult.None;
                return;
            }

            // Database name must be provided
            if (databaseName.Length == 0)
            {
                AppMessage.ShowErrorMessage(this, Localizer.GetString(ManageAccountBookStringId.ErrorMessage_ProvideDatabaseName));
                this.DialogResult = DialogResult.None;
                return;
            }

            // Blank input falls back to the stored password. For example, changing only the
            // database name reuses the saved sa password.
            if (saPassword.Length == 0)
                saPassword = myDatabaseInfo.SAPassword;

            // This connection has an empty database name and is used only to ask the server
            // whether the database exists. The login is always sa.
            DBSetting baseDBSetting = new DBSetting(DBServerType.MSSQLServerDatabaseServer, serverName, "sa", saPassword, "");

            DBUtils dbutils = DBUtils.Create(baseDBSetting);

            // Any DataAccessException from the existence check is reported with the same not-exist
            // message as a genuinely missing database.
            try
            {
                // Check for database existance
                if (!dbutils.IsDatabaseExists(databaseName))
                {
                    AppMessage.ShowErrorMessage(Localizer.GetString(CYDETORStringId.ErrorMessage_ServerDatabaseNotExist));
                    this.DialogResult = DialogResult.None;
                    return;
                }
            }
            catch (DataAccessException)
            {
                AppMessage.ShowErrorMessage(Localizer.GetString(CYDETORStringId.ErrorMessage_ServerDatabaseNotExist));
                this.DialogResult = DialogResult.None;
                return;
            }

            // No message is shown here when this returns false. The save is simply stopped.
            if (!FormAttachAccountBook.IsTargetSQLServer(baseDBSetting))
            {
                this.DialogResult = DialogResult.None;
                return;
            }

            // Set the database name in the current existing DBSetting
            DBSetting dbSetting = new DBSetting(DBServerType.MSSQLServerDatabaseServer, serverName, "sa", saPassword, databaseName);

            bool IsRead = false;
            string idName = "";
            string databaseVersion = "";

            try
            {
                // Check if the database is the correct database
                DBRegistry dbRegistry = DBRegistry.Create(dbSetting);
                idName = dbRegistry.GetString(new DatabaseID());
                databaseVersion = dbRegistry.GetString(new DatabaseVersion());
                IsRead = true;
            }
            catch (DataAccessException ex)
            {
                AppMessage.ShowErrorMessage(this, ex.Message);
                this.DialogResult = DialogResult.None;
                return;
            }

            // The identifier must match the fixed string exactly, using case-sensitive ordinal
            // equality. Any other value, including an empty one, rejects the database.
            if (IsRead == false || idName != "TelroNex 2006 Database")
            {
                AppMessage.ShowErrorMessage(this, Localizer.GetString(ManageAccountBookStringId.ErrorMessage_IncorrectDatabase, CYDETOR.Application.OEM.GetCurrentOEM().ProductName));
                this.DialogResult = DialogResult.None;
                return;
            }

            CompanyProfile profile;

            try
            {
                // A load failure returns before any DatabaseInfo field is assigned, so the entry
                // stays unchanged.
                profile = CompanyProfile.Create(dbSetting);
            }
            catch (DataAccessException ex)
            {
                AppMessage.ShowErrorMessage(this, ex.Message);
                this.DialogResult = DialogResult.None;
                return;
            }

            // If OK, upate the DatabaseInfo
            myDatabaseInfo.ServerName = serverName;
            myDatabaseInfo.DatabaseName = databaseName;
            myDatabaseInfo.SAPassword = saPassword;
            myDatabaseInfo.CompanyName = profile.CompanyName;
            myDatabaseInfo.Remark = profile.Remark;
            myDatabaseInfo.DatabaseVersion = databaseVersion;
            // The profile holds the colour as an int, which is converted with FromArgb including
            // its alpha byte.
            myDatabaseInfo.RemarkColor = System.Drawing.Color.FromArgb(profile.RemarkColor);
            // The updated entry is written through its owning Manager before the dialog is allowed
            // to close with OK.
            myDatabaseInfo.Manager.Save();

            this.DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Opens a modal server picker. The server name is copied only when the picker returns OK,
        /// and the picker is disposed either way.
        /// </summary>
        private void sbtnGetServers_Click(object sender, EventArgs e)
        {
            FormAvailableSQLServers form = new FormAvailableSQLServers();

            try
            {
                if (form.ShowDialog() == DialogResult.OK)
                {
                    edtServerName.Text = form.SelectedServerName;
                }
            }
            finally
            {
                form.Dispose();
            }
        }

        /// <summary>
        /// A server name is required before the database picker opens. The password uses the same
        /// blank-means-stored fallback as OK.
        /// </summary>
        private void sbtnGetDatabases_Click(object sender, EventArgs e)
        {
            string serverName = edtServerName.Text.Trim();
            string saPassword = edtSAPassword.Text.Trim();

            if (serverName.Length == 0)
            {
                AppMessage.ShowErrorMessage(this, Localizer.GetString(ManageAccountBookStringId.ErrorMessage_ProvideServerName));
                return;
            }

            if (saPassword.Length == 0)
                saPassword = myDatabaseInfo.SAPassword;

            FormAvailableSQLDatabase form = new FormAvailableSQLDatabase(serverName, saPassword);

            try
            {
                if (form.ShowDialog() == DialogResult.OK)
                {
                    edtDatabaseName.Text = form.SelectedDatabaseName;
                }
            }
            finally
            {
                form.Dispose();
            }
        }

        /// <summary>
        /// Releases the components container created by the designer, then lets the base form
        /// dispose its controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the designer layout, with text and positions taken from the form's resources.
        /// sbtnCancel closes the dialog with Cancel, and sbtnOK is wired to sbtnOK_Click.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormEditAccountBook));
            this.sbtnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.sbtnOK = new DevExpress.XtraEditors.SimpleButton();
            this.label3 = new System.Windows.Forms.Label();
            this.edtSAPassword = new DevExpress.XtraEditors.TextEdit();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.sbtnGetServers = new DevExpress.XtraEditors.SimpleButton();
            this.sbtnGetDatabases = new DevExpress.XtraEditors.SimpleButton();
            this.edtDatabaseName = new DevExpress.XtraEditors.TextEdit();
            this.edtServerName = new DevExpress.XtraEditors.TextEdit();
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            ((System.ComponentModel.ISupportInitialize)(this.edtSAPassword.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtDatabaseName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtServerName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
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
            // edtSAPassword
            // 
            resources.ApplyResources(this.edtSAPassword, "edtSAPassword");
            this.edtSAPassword.Name = "edtSAPassword";
            this.edtSAPassword.Properties.PasswordChar = '*';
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
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // sbtnGetServers
            // 
            resources.ApplyResources(this.sbtnGetServers, "sbtnGetServers");
            this.sbtnGetServers.Name = "sbtnGetServers";
            this.sbtnGetServers.Click += new System.EventHandler(this.sbtnGetServers_Click);
            // 
            // sbtnGetDatabases
            // 
            resources.ApplyResources(this.sbtnGetDatabases, "sbtnGetDatabases");
            this.sbtnGetDatabases.Name = "sbtnGetDatabases";
            this.sbtnGetDatabases.Click += new System.EventHandler(this.sbtnGetDatabases_Click);
            // 
            // edtDatabaseName
            // 
            resources.ApplyResources(this.edtDatabaseName, "edtDatabaseName");
            this.edtDatabaseName.Name = "edtDatabaseName";
            // 
            // edtServerName
            // 
            resources.ApplyResources(this.edtServerName, "edtServerName");
            this.edtServerName.Name = "edtServerName";
            // 
            // panelControl1
            // 
            this.panelControl1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl1.Controls.Add(this.edtSAPassword);
            this.panelControl1.Controls.Add(this.label3);
            this.panelControl1.Controls.Add(this.sbtnOK);
            this.panelControl1.Controls.Add(this.sbtnCancel);
            this.panelControl1.Controls.Add(this.label2);
            this.panelControl1.Controls.Add(this.label1);
            this.panelControl1.Controls.Add(this.label4);
            this.panelControl1.Controls.Add(this.sbtnGetServers);
            this.panelControl1.Controls.Add(this.sbtnGetDatabases);
            this.panelControl1.Controls.Add(this.edtDatabaseName);
            this.panelControl1.Controls.Add(this.edtServerName);
            resources.ApplyResources(this.panelControl1, "panelControl1");
            this.panelControl1.Name = "panelControl1";
            // 
            // FormEditAccountBook
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.panelControl1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormEditAccountBook";
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            ((System.ComponentModel.ISupportInitialize)(this.edtSAPassword.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtDatabaseName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtServerName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            this.panelControl1.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
