/*
 * Collects a server name, an sa password, a database name and data and log file paths, then
 * attaches those files to that server as a new database. Picking or typing a data file fills in a
 * log path and a database name through the file-dialog and text-change handlers. The OK handler
 * validates the inputs, connects as "sa", rejects a name that already exists, checks the server
 * through FormAttachAccountBook.IsTargetSQLServer, and then attaches. The form's DialogResult is
 * held at None through that sequence, so the dialog closes only after a successful attach.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using CYDETOR.Application;
using CYDETOR.Data;
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.ManageAccountBook
{
    public class FormAttachDatabase : XtraForm
    {
        private IContainer components;
        /// <summary>
        /// When checked, the log path in edtLogFile is passed to the attach call; otherwise an
        /// empty log path is passed.
        /// </summary>
        private CheckEdit ckEdtPhysicalLogFile;
        private CheckEdit ckEdtUseDefaultPassword;
        private Label label1;
        private Label label3;
        private Label label4;
        private Label label5;
        private PanelControl panelControl1;
        private SimpleButton sbtnBrowse;
        private SimpleButton sbtnCancel;
        private SimpleButton sbtnGetServers;
        private SimpleButton sbtnOK;
        /// <summary>
        /// Opens the log-file dialog, unlike sbtnBrowse, which picks the data file.
        /// </summary>
        private SimpleButton simpleButton1;
        private TextEdit edtDatabaseName;
        private TextEdit edtDataFile;
        private TextEdit edtLogFile;
        private TextEdit edtSAPassword;
        private TextEdit edtServerName;
        private LabelControl labelHint;

        /// <summary>
        /// The given password is copied into the text box only when the default password is not
        /// used.
        /// </summary>
        public FormAttachDatabase(string serverName, bool useDefaultPassword, string SAPassword)
        {
            this.InitializeComponent();
            this.AfterInitializeComponent();
            this.Icon = Application.Icon;
            this.edtServerName.Text = serverName;
            this.ckEdtUseDefaultPassword.Checked = useDefaultPassword;
            if (!useDefaultPassword)
            {
                this.edtSAPassword.Text = SAPassword;
            }
            CYDETOR.TelroNex.Help.HelpProvider.SetHelpTopic(new System.Windows.Forms.HelpProvider(), this, "Account_Book_and_Database.htm");
        }

        /// <summary>
        /// Choosing a data file also proposes a log file beside it, for example
        /// C:\db\Sales_Data.mdf gives C:\db\Sales_Log.ldf and C:\db\Sales.mdf gives
        /// C:\db\Sales.ldf. Setting edtDataFile.Text also fires edtDataFile_EditValueChanged, which
        /// fills in the database name.
        /// </summary>
        private void sbtnBrowse_Click(object sender, EventArgs e)
        {
            OpenFileDialog dialog = new OpenFileDialog();
            try
            {
                dialog.Filter = "SQL 2000 Data Files|*.mdf|All files|*.*";
                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    this.edtDataFile.Text = dialog.FileName;
                    string fileNameOnly = Path.GetFileNameWithoutExtension(dialog.FileName);
                    if (fileNameOnly.EndsWith("_Data", StringComparison.OrdinalIgnoreCase))
                    {
                        // The Substring drops the five characters of the "_Data" suffix before
                        // "_Log.ldf" is added.
                        this.edtLogFile.Text = Path.GetDirectoryName(dialog.FileName) + Path.DirectorySeparatorChar + fileNameOnly.Substring(0, fileNameOnly.Length - 5) + "_Log.ldf";
                    }
                    else
                    {
                        this.edtLogFile.Text = Path.ChangeExtension(this.edtDataFile.Text, ".ldf");
                    }
                }
            }
            finally
            {
                dialog.Dispose();
            }
        }

        private void simpleButton1_Click(object sender, EventArgs e)
        {
            OpenFileDialog dialog = new OpenFileDialog();
            try
            {
                dialog.Filter = "SQL 2000 Log Files|*.ldf|All files|*.*";
                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    this.edtLogFile.Text = dialog.FileName;
                }
            }
            finally
            {
                dialog.Dispose();
            }
        }

        /// <summary>
        /// The OK button carries DialogResult.OK, so the form's result is reset to None first;
        /// every early return then keeps the dialog open for correction.
        /// </summary>
        private void sbtnOK_Click(object sender, EventArgs e)
        {
            base.DialogResult = System.Windows.Forms.DialogResult.None;
            string serverName = this.edtServerName.Text.Trim();
            string databaseName = this.edtDatabaseName.Text.Trim();
            if (serverName.Length == 0)
            {
                AppMessage.ShowErrorMessage(this, Localizer.GetString(ManageAccountBookStringId.ErrorMessage_ProvideServerName));
            }
            else if (databaseName.Length == 0)
            {
                AppMessage.ShowErrorMessage(this, Localizer.GetString(ManageAccountBookStringId.ErrorMessage_ProvideDatabaseName));
            }
            else if (this.edtDataFile.Text.Trim().Length == 0)
            {
                AppMessage.ShowErrorMessage(this, Localizer.GetString(ManageAccountBookStringId.ErrorMessage_SpecifySQL2000DataFileName));
            }
            else
            {
                string password;
                if (this.ckEdtUseDefaultPassword.Checked)
                {
                    // When the checkbox is ticked, this fixed string is used and the text box is
                    // ignored.
                    password = "DEFAULT_SA_PASSWORD_PLACEHOLDER";
                }
                else
                {
                    password = this.edtSAPassword.Text.Trim();
                }
                // The server type is left as Unknown, and the connection always logs in as "sa".
                DBSetting setting = new DBSetting(CYDETOR.Data.DBServerType.Unknown, serverName, "sa", password, "");
                DBUtils dBUtils = DBUtils.Create(setting);
                try
                {
                    if (dBUtils.IsDatabaseExists(databaseName))
                    {
                        AppMessage.ShowErrorMessage(this, Localizer.GetString(ManageAccountBookStringId.ErrorMessage_DatabaseNameExist));
                        this.edtDatabaseName.Focus();
                        return;
                    }
                }
                catch (DataAccessException)
                {
                    AppMessage.ShowErrorMessage(Localizer.GetString(CYDETOR.Localization.CYDETORStringId.DatabaseServerNoResponse));
                    base.DialogResult = System.Windows.Forms.DialogResult.None;
                    return;
                }
                // If this check fails the method just returns, leaving the dialog open with no
                // message of its own.
                if (!FormAttachAccountBook.IsTargetSQLServer(setting))
                {
                    return;
                }
                try
                {
                    // An unchecked box sends an empty log path even when edtLogFile holds text.
                    if (this.ckEdtPhysicalLogFile.Checked)
                    {
                        dBUtils.AttachDatabase(databaseName, this.edtDataFile.Text.Trim(), this.edtLogFile.Text.Trim());
                    }
                    else
                    {
                        dBUtils.AttachDatabase(databaseName, this.edtDataFile.Text.Trim(), "");
                    }
                }
                catch (DataAccessException exception)
                {
                    AppMessage.ShowErrorMessage(this, exception.Message);
                    return;
                }
                AppMessage.ShowInformationMessage(this, Localizer.GetString(ManageAccountBookStringId.ShowMessage_DatabaseAttachedSuccessfully));
                base.DialogResult = System.Windows.Forms.DialogResult.OK;
            }
        }

        private void sbtnGetServers_Click(object sender, EventArgs e)
        {
            FormAvailableSQLServers formAvailableSQLServers = new FormAvailableSQLServers();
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
        /// The password box is editable only when the default password is not used. CanFocus is
        /// false for a disabled box, so focus moves there only when it has just been enabled.
        /// </summary>
        private void ckEdtUseDefaultPassword_CheckedChanged(object sender, EventArgs e)
        {
            this.edtSAPassword.Enabled = !this.ckEdtUseDefaultPassword.Checked;
            if (this.edtSAPassword.CanFocus)
            {
                this.edtSAPassword.Focus();
            }
        }

        /// <summary>
        /// Setting Checked in the constructor fires CheckedChanged only when the value actually
        /// changes, so Load calls the handler once to match the password box to the starting state.
        /// </summary>
        private void FormAttachDatabase_Load(object sender, EventArgs e)
        {
            this.ckEdtUseDefaultPassword_CheckedChanged(this.ckEdtUseDefaultPassword, EventArgs.Empty);
        }

        /// <summary>
        /// Derives the database name from the data file name in upper case, removing a trailing
        /// "_DATA". For example, sales_data.mdf gives SALES and Sales.mdf gives SALES. This
        /// overwrites any name the user has typed, and an empty path clears the name.
        /// </summary>
        private void edtDataFile_EditValueChanged(object sender, EventArgs e)
        {
            string s = Path.GetFileNameWithoutExtension(this.edtDataFile.Text).ToUpper();
            if (s.EndsWith("_DATA"))
            {
                this.edtDatabaseName.Text = s.Substring(0, s.Length - 5);
            }
            else
            {
                this.edtDatabaseName.Text = s;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the controls, applies their text and layout from the form's resources, wires the
        /// event handlers above, and gives the OK and Cancel buttons their DialogResult values.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormAttachDatabase));
            this.label1 = new System.Windows.Forms.Label();
            this.edtDataFile = new DevExpress.XtraEditors.TextEdit();
            this.edtLogFile = new DevExpress.XtraEditors.TextEdit();
            this.sbtnBrowse = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButton1 = new DevExpress.XtraEditors.SimpleButton();
            this.sbtnOK = new DevExpress.XtraEditors.SimpleButton();
            this.sbtnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.edtDatabaseName = new DevExpress.XtraEditors.TextEdit();
            this.label3 = new System.Windows.Forms.Label();
            this.ckEdtUseDefaultPassword = new DevExpress.XtraEditors.CheckEdit();
            this.edtServerName = new DevExpress.XtraEditors.TextEdit();
            this.sbtnGetServers = new DevExpress.XtraEditors.SimpleButton();
            this.label4 = new System.Windows.Forms.Label();
            this.edtSAPassword = new DevExpress.XtraEditors.TextEdit();
            this.label5 = new System.Windows.Forms.Label();
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.labelHint = new DevExpress.XtraEditors.LabelControl();
            this.ckEdtPhysicalLogFile = new DevExpress.XtraEditors.CheckEdit();
            ((System.ComponentModel.ISupportInitialize)(this.edtDataFile.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtLogFile.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtDatabaseName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckEdtUseDefaultPassword.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtServerName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtSAPassword.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ckEdtPhysicalLogFile.Properties)).BeginInit();
            base.SuspendLayout();
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            resources.ApplyResources(this.edtDataFile, "edtDataFile");
            this.edtDataFile.Name = "edtDataFile";
            this.edtDataFile.EditValueChanged += new System.EventHandler(this.edtDataFile_EditValueChanged);
            resources.ApplyResources(this.edtLogFile, "edtLogFile");
            this.edtLogFile.Name = "edtLogFile";
            resources.ApplyResources(this.sbtnBrowse, "sbtnBrowse");
            this.sbtnBrowse.Name = "sbtnBrowse";
            this.sbtnBrowse.Click += new System.EventHandler(this.sbtnBrowse_Click);
            resources.ApplyResources(this.simpleButton1, "simpleButton1");
            this.simpleButton1.Name = "simpleButton1";
            this.simpleButton1.Click += new System.EventHandler(this.simpleButton1_Click);
            this.sbtnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            resources.ApplyResources(this.sbtnOK, "sbtnOK");
            this.sbtnOK.Name = "sbtnOK";
            this.sbtnOK.Click += new System.EventHandler(this.sbtnOK_Click);
            this.sbtnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.sbtnCancel, "sbtnCancel");
            this.sbtnCancel.Name = "sbtnCancel";
            resources.ApplyResources(this.edtDatabaseName, "edtDatabaseName");
            this.edtDatabaseName.Name = "edtDatabaseName";
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            resources.ApplyResources(this.ckEdtUseDefaultPassword, "ckEdtUseDefaultPassword");
            this.ckEdtUseDefaultPassword.Name = "ckEdtUseDefaultPassword";
            this.ckEdtUseDefaultPassword.Properties.Caption = resources.GetString("ckEdtUseDefaultPassword.Properties.Caption");
            this.ckEdtUseDefaultPassword.CheckedChanged += new System.EventHandler(this.ckEdtUseDefaultPassword_CheckedChanged);
            resources.ApplyResources(this.edtServerName, "edtServerName");
            this.edtServerName.Name = "edtServerName";
            resources.ApplyResources(this.sbtnGetServers, "sbtnGetServers");
            this.sbtnGetServers.Name = "sbtnGetServers";
            this.sbtnGetServers.Click += new System.EventHandler(this.sbtnGetServers_Click);
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            resources.ApplyResources(this.edtSAPassword, "edtSAPassword");
            this.edtSAPassword.Name = "edtSAPassword";
            this.edtSAPassword.Properties.PasswordChar = '*';
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            this.panelControl1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl1.Controls.Add(this.labelHint);
            this.panelControl1.Controls.Add(this.ckEdtPhysicalLogFile);
            this.panelControl1.Controls.Add(this.label1);
            this.panelControl1.Controls.Add(this.label3);
            this.panelControl1.Controls.Add(this.ckEdtUseDefaultPassword);
            this.panelControl1.Controls.Add(this.edtServerName);
            this.panelControl1.Controls.Add(this.sbtnGetServers);
            this.panelControl1.Controls.Add(this.label4);
            this.panelControl1.Controls.Add(this.edtSAPassword);
            this.panelControl1.Controls.Add(this.label5);
            this.panelControl1.Controls.Add(this.edtDataFile);
            this.panelControl1.Controls.Add(this.edtLogFile);
            this.panelControl1.Controls.Add(this.sbtnBrowse);
            this.panelControl1.Controls.Add(this.simpleButton1);
            this.panelControl1.Controls.Add(this.sbtnOK);
            this.panelControl1.Controls.Add(this.sbtnCancel);
            this.panelControl1.Controls.Add(this.edtDatabaseName);
            resources.ApplyResources(this.panelControl1, "panelControl1");
            this.panelControl1.Name = "panelControl1";
            this.labelHint.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.labelHint.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Top;
            this.labelHint.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.labelHint.ForeColor = System.Drawing.Color.MediumBlue;
            resources.ApplyResources(this.labelHint, "labelHint");
            this.labelHint.Name = "labelHint";
            resources.ApplyResources(this.ckEdtPhysicalLogFile, "ckEdtPhysicalLogFile");
            this.ckEdtPhysicalLogFile.Name = "ckEdtPhysicalLogFile";
            this.ckEdtPhysicalLogFile.Properties.Caption = resources.GetString("ckEdtPhysicalLogFile.Properties.Caption");
            resources.ApplyResources(this, "$this");
            base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            base.Controls.Add(this.panelControl1);
            base.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            base.MaximizeBox = false;
            base.MinimizeBox = false;
            base.Name = "FormAttachDatabase";
            base.ShowInTaskbar = false;
            base.Load += new System.EventHandler(this.FormAttachDatabase_Load);
            ((System.ComponentModel.ISupportInitialize)(this.edtDataFile.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtLogFile.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtDatabaseName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckEdtUseDefaultPassword.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtServerName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtSAPassword.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            this.panelControl1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ckEdtPhysicalLogFile.Properties)).EndInit();
            base.ResumeLayout(false);
        }
    }
}
