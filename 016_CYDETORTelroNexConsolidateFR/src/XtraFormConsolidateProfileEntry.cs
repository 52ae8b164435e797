/*
 * Runs a modal dialog for editing one consolidation profile held in a DataTable owned by the
 * passed entity. Its editors are bound to that table's columns, so edits flow into the table and
 * the entity persists them. Each path that keeps changes (Save, Load DB, and closing with a Yes
 * answer) first commits pending edits through EndCurrentEdit, then validates with Save, and only
 * on success calls the entity's own Save. The use-live check box switches between two modes:
 * either live connection details are required and Load DB is disabled, or the connection fields
 * are cleared and Load DB is available.
 */
using System;
using System.Text;
using CYDETOR.Data;
using CYDETOR.Application;
using CYDETOR.Localization;
using CYDETOR.TelroNex.ManageAccountBook;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;


namespace CYDETOR.TelroNex.ConsolidateFR
{
    public class XtraFormConsolidateProfileEntry : DevExpress.XtraEditors.XtraForm
    {
    
        /// <summary>
        /// Supplies the bound profile table, the persistence call, the modified flag checked on
        /// close and the DB settings passed to the load dialog.
        /// </summary>
        private ConsolidateProfileEntity myEntity;
        private System.ComponentModel.IContainer components = null;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.LabelControl labelControl3;
        private DevExpress.XtraEditors.LabelControl labelControl4;
        private DevExpress.XtraEditors.LabelControl labelControl5;
        private DevExpress.XtraEditors.LabelControl labelControl6;
        private DevExpress.XtraEditors.LabelControl labelControl7;
        private DevExpress.XtraEditors.TextEdit txedtCompanyName;
        private DevExpress.XtraEditors.CheckEdit chkedtUseLive;
        private DevExpress.XtraEditors.PanelControl panLiveDb;
        private DevExpress.XtraEditors.TextEdit txtedtRemark;
        private DevExpress.XtraEditors.TextEdit txtedtDisplayName;
        private DevExpress.XtraEditors.TextEdit txtedtServerName;
        private DevExpress.XtraEditors.SimpleButton sBtnGetServer;
        private DevExpress.XtraEditors.SimpleButton sBtnGetDb;
        private DevExpress.XtraEditors.TextEdit txtedtDBName;
        private DevExpress.XtraEditors.TextEdit txtedtPassword;
        private DevExpress.XtraEditors.TextEdit txtedtUserName;
        private DevExpress.XtraEditors.SimpleButton sBtnSave;
        private DevExpress.XtraEditors.SimpleButton sBtnCancel;
        private DevExpress.XtraEditors.SimpleButton sBtnLoadDB;
        private DevExpress.XtraEditors.LabelControl labelControl8;
        private DevExpress.XtraEditors.PanelControl panelControl1;

        public XtraFormConsolidateProfileEntry(ConsolidateProfileEntity entity)
        {
            InitializeComponent();
            System.Windows.Forms.FormUtils.AfterInitializeComponent(this);

            this.myEntity = entity;
            this.Icon = Application.Icon;
            // Bindings are made here, after InitializeComponent has created the editors they
            // attach to.
            this.BindingData(entity.DataTableConsolidateProfile);
        }

        /// <summary>
        /// Each editor binds EditValue to one column of the same table, so they share one binding
        /// manager on the same row. That is why EndCurrentEdit can commit every field through a
        /// single editor. Clearing before Add keeps a repeated call from adding a second binding
        /// for the same property, which WinForms rejects.
        /// </summary>
        private void BindingData(DataTable dtblProfile)
        {
            this.txedtCompanyName.DataBindings.Clear();
            this.txedtCompanyName.DataBindings.Add(new Binding("EditValue", dtblProfile, "CompanyName"));
            this.txtedtRemark.DataBindings.Clear();
            this.txtedtRemark.DataBindings.Add(new Binding("EditValue", dtblProfile, "Remark"));
            this.txtedtDisplayName.DataBindings.Clear();
            this.txtedtDisplayName.DataBindings.Add(new Binding("EditValue", dtblProfile, "DisplayName"));

            // The check box stores "T" or "F" (set in InitializeComponent), so the UseLiveDB
            // column holds those strings rather than a boolean.
            this.chkedtUseLive.DataBindings.Clear();
            this.chkedtUseLive.DataBindings.Add(new Binding("EditValue", dtblProfile, "UseLiveDB"));
            this.txtedtServerName.DataBindings.Clear();
            this.txtedtServerName.DataBindings.Add(new Binding("EditValue", dtblProfile, "LiveDBServerName"));
            this.txtedtUserName.DataBindings.Clear();
            this.txtedtUserName.DataBindings.Add(new Binding("EditValue", dtblProfile, "LiveDBUserName"));
            this.txtedtPassword.DataBindings.Clear();
            this.txtedtPassword.DataBindings.Add(new Binding("EditValue", dtblProfile, "LiveDBPassword"));
            this.txtedtDBName.DataBindings.Clear();
            this.txtedtDBName.DataBindings.Add(new Binding("EditValue", dtblProfile, "LiveDBDatabaseName"));

        }

        private void sBtnGetServer_Click(object sender, EventArgs e)
        {
            // The picker is disposed when the block ends whether or not a server was chosen; the
            // server field is overwritten only on OK.
            using (CYDETOR.Data.FormAvailableSQLServers formServerList = new CYDETOR.Data.FormAvailableSQLServers())
            {
                if (formServerList.ShowDialog() == DialogResult.OK)
                {
                    this.txtedtServerName.Text = formServerList.SelectedServerName;
                }
            }
        }

        private void sBtnGetDb_Click(object sender, EventArgs e)
        {
            // A blank or whitespace-only server name shows an error and stops before any lookup.
            string serverName = this.txtedtServerName.Text.Trim();
            if (serverName.Length == 0)
            {
                AppMessage.ShowErrorMessage(this, Localizer.GetString(ManageAccountBookStringId.ErrMsg_ServerNameNotFill));
                return;
            }
            string password;
            // With a blank password the lookup falls back to the "sa" login with a fixed password
            // literal and writes "sa" into the user name field. Only the server name and password
            // reach the database list, so a user name typed here is not used for the lookup.
            if (this.txtedtPassword.Text.Trim().Length == 0)
            {
                this.txtedtUserName.Text = "sa";
                password = "SA_PASSWORD_PLACEHOLDER";
            }
            else
            {
                password = this.txtedtPassword.Text.Trim();
            }

            using (CYDETOR.Data.FormAvailableSQLDatabase listDatabase = new CYDETOR.Data.FormAvailableSQLDatabase(serverName, password))
            {
                if (listDatabase.ShowDialog() == DialogResult.OK)
                {
                    this.txtedtDBName.Text = listDatabase.SelectedDatabaseName;
                }
            }
        }

        /// <summary>
        /// Reachable only when live mode is off (see chkedtUseLive_CheckedChanged). The profile is
        /// committed and saved before the load dialog opens. On failed validation DialogResult is
        /// reset to None so the button's OK result does not close this form.
        /// </summary>
        private void sBtnLoadDB_Click(object sender, EventArgs e)
        {
            this.EndCurrentEdit();
            if (this.Save() == false)
            {
                this.DialogResult = DialogResult.None;
                return;
            }
            else
            {
                this.myEntity.Save();

                // The account book key is read from row 0 of the profile table, so that table must
                // already hold the profile row.
                using (XtraFormLoadDB syncDB = new XtraFormLoadDB(
                    CYDETOR.Data.Convert.ToInt64(this.myEntity.DataTableConsolidateProfile.Rows[0]["AccountBookKey"]),
                    this.myEntity.ConsolidateProfile.DBSetting))
                {
                    // After the load dialog closes, the button's OK DialogResult closes this form.
                    syncDB.ShowDialog();
                }
            }
        }

        /// <summary>
        /// Follows the same commit, validate, persist sequence; the button's OK DialogResult closes
        /// the dialog only when validation passes.
        /// </summary>
        private void sBtnSave_Click(object sender, EventArgs e)
        {
            this.EndCurrentEdit();
            if (this.Save())
            {
                this.myEntity.Save();
            }
            else
            {
                this.DialogResult = DialogResult.None;
            }
        }

        /// <summary>
        /// Validates only and never persists; callers call myEntity.Save afterward. Checks stop at
        /// the first failure, focus the offending editor and return false.
        /// </summary>
        private bool Save()
        {
            if (this.txedtCompanyName.EditValue.ToString().Trim().Length == 0)
            {
                AppMessage.ShowInformationMessage("Company Name must be filled.");
                this.txedtCompanyName.Focus();
                return false;
            }
            if (this.txtedtDisplayName.EditValue.ToString().Trim().Length == 0)
            {
                AppMessage.ShowInformationMessage("Display Name must be filled.");
                this.txtedtDisplayName.Focus();
                return false;
            }
            // Connection fields are checked only in live mode; in the other mode EndCurrentEdit
            // has already cleared them.
            if (this.chkedtUseLive.Checked == true)
            {
                if (this.txtedtServerName.EditValue.ToString().Trim().Length == 0)
                {
                    AppMessage.ShowMessage("You need provide server name for the live database.");
                    this.txtedtServerName.Focus();
                    return false;
                }
                if (this.txtedtUserName.EditValue.ToString().Trim().Length == 0)
                {
                    AppMessage.ShowMessage("You need provide user name for login to live database.");
                    this.txtedtUserName.Focus();
                    return false;
                }
                // The comparison with "sa" is exact and case-sensitive. User "sa" with an empty
                // password passes, while user "SA" with an empty password is rejected here.
                if (this.txtedtUserName.EditValue.ToString().Trim() != "sa" &&
                    this.txtedtPassword.EditValue.ToString().Trim().Length == 0)
                {
                    AppMessage.ShowMessage("You need provide password for login to live database.");
                    this.txtedtPassword.Focus();
                    return false;
                }
                if (this.txtedtDBName.EditValue.ToString().Trim().Length == 0)
                {
                    AppMessage.ShowMessage("You need provide database name for live database.");
                    this.txtedtDBName.Focus();
                    return false;
                }

                // For "sa" with a blank password, the fixed password literal is written into the
                // editor and committed so the stored row carries it.
                if (this.txtedtUserName.EditValue.ToString().Trim() == "sa" &&
                    this.txtedtPassword.EditValue.ToString().Trim().Length == 0)
                {
                    this.txtedtPassword.EditValue = "SA_PASSWORD_PLACEHOLDER";
                    this.txtedtPassword.BindingManager.EndCurrentEdit();
                }
            }
            return true;
        }

        /// <summary>
        /// When the live panel is disabled, server, password and database name are set to DBNull so
        /// no stale connection data is saved; the user name is left as is. The final EndCurrentEdit
        /// pushes pending editor values into the table row, which validation and IsModified then
        /// see.
        /// </summary>
        private void EndCurrentEdit()
        {
            if (this.panLiveDb.Enabled == false)
            {
                this.txtedtServerName.EditValue = DBNull.Value;
                this.txtedtPassword.EditValue = DBNull.Value;
                this.txtedtDBName.EditValue = DBNull.Value;
            }

            this.txedtCompanyName.BindingManager.EndCurrentEdit();
        }

        /// <summary>
        /// Runs for every close, including Save, Load DB and Cancel. If the entity is modified,
        /// Cancel keeps the form open. Yes validates and saves, keeping the form open if validation
        /// fails. No closes without saving.
        /// </summary>
        private void XtraFormConsolidateProfileEntry_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
        {
            this.EndCurrentEdit();
            if (this.myEntity.IsModified)
            {
                DialogResult dlgResult = AppMessage.ShowConfirmSaveChangesMessage();
                if (dlgResult == DialogResult.Cancel)
                {
                    e.Cancel = true;
                    return;
                }
                else if (dlgResult == DialogResult.Yes)
                {
                    if (this.Save())
                        this.myEntity.Save();
                    else
                        e.Cancel = true;
                }
            }
        }

        private void sBtnCancel_Click(object sender, EventArgs e)
        {
            // Close raises FormClosing, so unsaved changes still prompt.
            this.Close();
        }

        /// <summary>
        /// Live mode enables the connection panel and disables Load DB, and the reverse otherwise.
        /// Turning live mode off changes the data only at the next EndCurrentEdit, which clears the
        /// connection fields.
        /// </summary>
        private void chkedtUseLive_CheckedChanged(object sender, EventArgs e)
        {
            this.panLiveDb.Enabled = this.chkedtUseLive.Checked;

            this.sBtnLoadDB.Enabled = !this.chkedtUseLive.Checked;
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The designer container is disposed only on an explicit dispose, not during
            // finalization.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(XtraFormConsolidateProfileEntry));
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl4 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl5 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl6 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl7 = new DevExpress.XtraEditors.LabelControl();
            this.txedtCompanyName = new DevExpress.XtraEditors.TextEdit();
            this.chkedtUseLive = new DevExpress.XtraEditors.CheckEdit();
            this.panLiveDb = new DevExpress.XtraEditors.PanelControl();
            this.labelControl8 = new DevExpress.XtraEditors.LabelControl();
            this.txtedtPassword = new DevExpress.XtraEditors.TextEdit();
            this.txtedtUserName = new DevExpress.XtraEditors.TextEdit();
            this.txtedtDBName = new DevExpress.XtraEditors.TextEdit();
            this.sBtnGetDb = new DevExpress.XtraEditors.SimpleButton();
            this.txtedtServerName = new DevExpress.XtraEditors.TextEdit();
            this.sBtnGetServer = new DevExpress.XtraEditors.SimpleButton();
            this.txtedtRemark = new DevExpress.XtraEditors.TextEdit();
            this.txtedtDisplayName = new DevExpress.XtraEditors.TextEdit();
            this.sBtnSave = new DevExpress.XtraEditors.SimpleButton();
            this.sBtnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.sBtnLoadDB = new DevExpress.XtraEditors.SimpleButton();
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            ((System.ComponentModel.ISupportInitialize)(this.txedtCompanyName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtUseLive.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panLiveDb)).BeginInit();
            this.panLiveDb.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtedtPassword.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtedtUserName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtedtDBName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtedtServerName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtedtRemark.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtedtDisplayName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            this.SuspendLayout();
            // 
            // labelControl1
            // 
            resources.ApplyResources(this.labelControl1, "labelControl1");
            this.labelControl1.Name = "labelControl1";
            // 
            // labelControl2
            // 
            resources.ApplyResources(this.labelControl2, "labelControl2");
            this.labelControl2.Name = "labelControl2";
            // 
            // labelControl3
            // 
            resources.ApplyResources(this.labelControl3, "labelControl3");
            this.labelControl3.Name = "labelControl3";
            // 
            // labelControl4
            // 
            resources.ApplyResources(this.labelControl4, "labelControl4");
            this.labelControl4.Name = "labelControl4";
            // 
            // labelControl5
            // 
            resources.ApplyResources(this.labelControl5, "labelControl5");
            this.labelControl5.Name = "labelControl5";
            // 
            // labelControl6
            // 
            resources.ApplyResources(this.labelControl6, "labelControl6");
            this.labelControl6.Name = "labelControl6";
            // 
            // labelControl7
            // 
            resources.ApplyResources(this.labelControl7, "labelControl7");
            this.labelControl7.Name = "labelControl7";
            // 
            // txedtCompanyName
            // 
            resources.ApplyResources(this.txedtCompanyName, "txedtCompanyName");
            this.txedtCompanyName.Name = "txedtCompanyName";
            // 
            // chkedtUseLive
            // 
            resources.ApplyResources(this.chkedtUseLive, "chkedtUseLive");
            this.chkedtUseLive.Name = "chkedtUseLive";
            this.chkedtUseLive.Properties.Caption = resources.GetString("chkedtUseLive.Properties.Caption");
            this.chkedtUseLive.Properties.ValueChecked = "T";
            this.chkedtUseLive.Properties.ValueUnchecked = "F";
            this.chkedtUseLive.CheckedChanged += new System.EventHandler(this.chkedtUseLive_CheckedChanged);
            // 
            // panLiveDb
            // 
            this.panLiveDb.Controls.Add(this.labelControl8);
            this.panLiveDb.Controls.Add(this.txtedtPassword);
            this.panLiveDb.Controls.Add(this.txtedtUserName);
            this.panLiveDb.Controls.Add(this.txtedtDBName);
            this.panLiveDb.Controls.Add(this.sBtnGetDb);
            this.panLiveDb.Controls.Add(this.txtedtServerName);
            this.panLiveDb.Controls.Add(this.sBtnGetServer);
            this.panLiveDb.Controls.Add(this.labelControl4);
            this.panLiveDb.Controls.Add(this.labelControl5);
            this.panLiveDb.Controls.Add(this.labelControl6);
            this.panLiveDb.Controls.Add(this.labelControl7);
            resources.ApplyResources(this.panLiveDb, "panLiveDb");
            this.panLiveDb.Name = "panLiveDb";
            // 
            // labelControl8
            // 
            this.labelControl8.Appearance.ForeColor = ((System.Drawing.Color)(resources.GetObject("labelControl8.Appearance.ForeColor")));
            resources.ApplyResources(this.labelControl8, "labelControl8");
            this.labelControl8.Name = "labelControl8";
            // 
            // txtedtPassword
            // 
            resources.ApplyResources(this.txtedtPassword, "txtedtPassword");
            this.txtedtPassword.Name = "txtedtPassword";
            this.txtedtPassword.Properties.PasswordChar = '*';
            // 
            // txtedtUserName
            // 
            resources.ApplyResources(this.txtedtUserName, "txtedtUserName");
            this.txtedtUserName.Name = "txtedtUserName";
            // 
            // txtedtDBName
            // 
            resources.ApplyResources(this.txtedtDBName, "txtedtDBName");
            this.txtedtDBName.Name = "txtedtDBName";
            // 
            // sBtnGetDb
            // 
            resources.ApplyResources(this.sBtnGetDb, "sBtnGetDb");
            this.sBtnGetDb.Name = "sBtnGetDb";
            this.sBtnGetDb.Click += new System.EventHandler(this.sBtnGetDb_Click);
            // 
            // txtedtServerName
            // 
            resources.ApplyResources(this.txtedtServerName, "txtedtServerName");
            this.txtedtServerName.Name = "txtedtServerName";
            // 
            // sBtnGetServer
            // 
            resources.ApplyResources(this.sBtnGetServer, "sBtnGetServer");
            this.sBtnGetServer.Name = "sBtnGetServer";
            this.sBtnGetServer.Click += new System.EventHandler(this.sBtnGetServer_Click);
            // 
            // txtedtRemark
            // 
            resources.ApplyResources(this.txtedtRemark, "txtedtRemark");
            this.txtedtRemark.Name = "txtedtRemark";
            // 
            // txtedtDisplayName
            // 
            resources.ApplyResources(this.txtedtDisplayName, "txtedtDisplayName");
            this.txtedtDisplayName.Name = "txtedtDisplayName";
            // 
            // sBtnSave
            // 
            this.sBtnSave.DialogResult = System.Windows.Forms.DialogResult.OK;
            resources.ApplyResources(this.sBtnSave, "sBtnSave");
            this.sBtnSave.Name = "sBtnSave";
            this.sBtnSave.Click += new System.EventHandler(this.sBtnSave_Click);
            // 
            // sBtnCancel
            // 
            this.sBtnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.sBtnCancel, "sBtnCancel");
            this.sBtnCancel.Name = "sBtnCancel";
            this.sBtnCancel.Click += new System.EventHandler(this.sBtnCancel_Click);
            // 
            // sBtnLoadDB
            // 
            this.sBtnLoadDB.Appearance.ForeColor = ((System.Drawing.Color)(resources.GetObject("sBtnLoadDB.Appearance.ForeColor")));
            this.sBtnLoadDB.Appearance.Options.UseForeColor = true;
            this.sBtnLoadDB.DialogResult = System.Windows.Forms.DialogResult.OK;
            resources.ApplyResources(this.sBtnLoadDB, "sBtnLoadDB");
            this.sBtnLoadDB.Name = "sBtnLoadDB";
            this.sBtnLoadDB.Click += new System.EventHandler(this.sBtnLoadDB_Click);
            // 
            // panelControl1
            // 
            this.panelControl1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl1.Controls.Add(this.labelControl1);
            this.panelControl1.Controls.Add(this.sBtnLoadDB);
            this.panelControl1.Controls.Add(this.labelControl2);
            this.panelControl1.Controls.Add(this.sBtnCancel);
            this.panelControl1.Controls.Add(this.labelControl3);
            this.panelControl1.Controls.Add(this.sBtnSave);
            this.panelControl1.Controls.Add(this.txedtCompanyName);
            this.panelControl1.Controls.Add(this.txtedtDisplayName);
            this.panelControl1.Controls.Add(this.chkedtUseLive);
            this.panelControl1.Controls.Add(this.txtedtRemark);
            this.panelControl1.Controls.Add(this.panLiveDb);
            resources.ApplyResources(this.panelControl1, "panelControl1");
            this.panelControl1.Name = "panelControl1";
            // 
            // XtraFormConsolidateProfileEntry
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.panelControl1);
            this.MaximizeBox = false;
            this.Name = "XtraFormConsolidateProfileEntry";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.XtraFormConsolidateProfileEntry_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.txedtCompanyName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtUseLive.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panLiveDb)).EndInit();
            this.panLiveDb.ResumeLayout(false);
            this.panLiveDb.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtedtPassword.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtedtUserName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtedtDBName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtedtServerName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtedtRemark.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtedtDisplayName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            this.panelControl1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

    }
}
