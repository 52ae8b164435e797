namespace CYDETOR.TelroNex.Tools.BackupRestore
{
    partial class FormBackup
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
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
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormBackup));
            this.edtBackupTo1 = new DevExpress.XtraEditors.TextEdit();
            this.sbtnBrowse1 = new DevExpress.XtraEditors.SimpleButton();
            this.sbtnBackup1 = new DevExpress.XtraEditors.SimpleButton();
            this.panelBackup = new DevExpress.XtraEditors.PanelControl();
            this.chkEditCheckDatabaseError = new DevExpress.XtraEditors.CheckEdit();
            this.chkedtPassword = new DevExpress.XtraEditors.CheckEdit();
            this.grpctrPassword = new DevExpress.XtraEditors.GroupControl();
            this.lblPassword = new System.Windows.Forms.Label();
            this.txtConfirmPwd = new DevExpress.XtraEditors.TextEdit();
            this.label3 = new System.Windows.Forms.Label();
            this.txtPwd = new DevExpress.XtraEditors.TextEdit();
            this.label1 = new System.Windows.Forms.Label();
            this.sbtnOptions = new DevExpress.XtraEditors.SimpleButton();
            this.sbtnClose = new DevExpress.XtraEditors.SimpleButton();
            this.sbtnBrowse3 = new DevExpress.XtraEditors.SimpleButton();
            this.sbtnBackup3 = new DevExpress.XtraEditors.SimpleButton();
            this.edtBackupTo3 = new DevExpress.XtraEditors.TextEdit();
            this.sbtnBrowse2 = new DevExpress.XtraEditors.SimpleButton();
            this.sbtnBackup2 = new DevExpress.XtraEditors.SimpleButton();
            this.edtBackupTo2 = new DevExpress.XtraEditors.TextEdit();
            this.edtBackupFilename = new DevExpress.XtraEditors.TextEdit();
            this.label2 = new System.Windows.Forms.Label();
            this.barManager1 = new DevExpress.XtraBars.BarManager();
            this.bar1 = new DevExpress.XtraBars.Bar();
            this.barstaticText = new DevExpress.XtraBars.BarStaticItem();
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.panelHeader1 = new CYDETOR.TelroNex.Controls.PanelHeader();
            ((System.ComponentModel.ISupportInitialize)(this.edtBackupTo1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelBackup)).BeginInit();
            this.panelBackup.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkEditCheckDatabaseError.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtPassword.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpctrPassword)).BeginInit();
            this.grpctrPassword.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtConfirmPwd.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPwd.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtBackupTo3.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtBackupTo2.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtBackupFilename.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).BeginInit();
            this.SuspendLayout();
            // 
            // edtBackupTo1
            // 
            resources.ApplyResources(this.edtBackupTo1, "edtBackupTo1");
            this.edtBackupTo1.Name = "edtBackupTo1";
            // 
            // sbtnBrowse1
            // 
            resources.ApplyResources(this.sbtnBrowse1, "sbtnBrowse1");
            this.sbtnBrowse1.Name = "sbtnBrowse1";
            this.sbtnBrowse1.Click += new System.EventHandler(this.sbtnBrowse_Click);
            // 
            // sbtnBackup1
            // 
            resources.ApplyResources(this.sbtnBackup1, "sbtnBackup1");
            this.sbtnBackup1.Name = "sbtnBackup1";
            this.sbtnBackup1.Click += new System.EventHandler(this.sbtnBackup_Click);
            // 
            // panelBackup
            // 
            this.panelBackup.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelBackup.Controls.Add(this.chkEditCheckDatabaseError);
            this.panelBackup.Controls.Add(this.chkedtPassword);
            this.panelBackup.Controls.Add(this.grpctrPassword);
            this.panelBackup.Controls.Add(this.sbtnOptions);
            this.panelBackup.Controls.Add(this.sbtnClose);
            this.panelBackup.Controls.Add(this.sbtnBrowse3);
            this.panelBackup.Controls.Add(this.sbtnBackup3);
            this.panelBackup.Controls.Add(this.edtBackupTo3);
            this.panelBackup.Controls.Add(this.sbtnBrowse2);
            this.panelBackup.Controls.Add(this.sbtnBackup2);
            this.panelBackup.Controls.Add(this.edtBackupTo2);
            this.panelBackup.Controls.Add(this.edtBackupFilename);
            this.panelBackup.Controls.Add(this.label2);
            this.panelBackup.Controls.Add(this.sbtnBrowse1);
            this.panelBackup.Controls.Add(this.sbtnBackup1);
            this.panelBackup.Controls.Add(this.edtBackupTo1);
            resources.ApplyResources(this.panelBackup, "panelBackup");
            this.panelBackup.Name = "panelBackup";
            // 
            // chkEditCheckDatabaseError
            // 
            resources.ApplyResources(this.chkEditCheckDatabaseError, "chkEditCheckDatabaseError");
            this.chkEditCheckDatabaseError.Name = "chkEditCheckDatabaseError";
            this.chkEditCheckDatabaseError.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("chkEditCheckDatabaseError.Properties.Appearance.BackColor")));
            this.chkEditCheckDatabaseError.Properties.Appearance.Options.UseBackColor = true;
            this.chkEditCheckDatabaseError.Properties.Caption = resources.GetString("chkEditCheckDatabaseError.Properties.Caption");
            // 
            // chkedtPassword
            // 
            resources.ApplyResources(this.chkedtPassword, "chkedtPassword");
            this.chkedtPassword.Name = "chkedtPassword";
            this.chkedtPassword.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("chkedtPassword.Properties.Appearance.BackColor")));
            this.chkedtPassword.Properties.Appearance.Options.UseBackColor = true;
            this.chkedtPassword.Properties.Caption = resources.GetString("chkedtPassword.Properties.Caption");
            this.chkedtPassword.CheckedChanged += new System.EventHandler(this.chkedtPassword_CheckedChanged);
            // 
            // grpctrPassword
            // 
            this.grpctrPassword.Controls.Add(this.lblPassword);
            this.grpctrPassword.Controls.Add(this.txtConfirmPwd);
            this.grpctrPassword.Controls.Add(this.label3);
            this.grpctrPassword.Controls.Add(this.txtPwd);
            this.grpctrPassword.Controls.Add(this.label1);
            resources.ApplyResources(this.grpctrPassword, "grpctrPassword");
            this.grpctrPassword.Name = "grpctrPassword";
            this.grpctrPassword.UseDisabledStatePainter = false;
            // 
            // lblPassword
            // 
            this.lblPassword.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.lblPassword, "lblPassword");
            this.lblPassword.ForeColor = System.Drawing.Color.Red;
            this.lblPassword.Name = "lblPassword";
            // 
            // txtConfirmPwd
            // 
            resources.ApplyResources(this.txtConfirmPwd, "txtConfirmPwd");
            this.txtConfirmPwd.Name = "txtConfirmPwd";
            this.txtConfirmPwd.Properties.PasswordChar = '*';
            this.txtConfirmPwd.Validating += new System.ComponentModel.CancelEventHandler(this.txtConfirmPwd_Validating);
            // 
            // label3
            // 
            this.label3.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // txtPwd
            // 
            resources.ApplyResources(this.txtPwd, "txtPwd");
            this.txtPwd.Name = "txtPwd";
            this.txtPwd.Properties.PasswordChar = '*';
            this.txtPwd.Validating += new System.ComponentModel.CancelEventHandler(this.txtPwd_Validating);
            // 
            // label1
            // 
            this.label1.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // sbtnOptions
            // 
            resources.ApplyResources(this.sbtnOptions, "sbtnOptions");
            this.sbtnOptions.Name = "sbtnOptions";
            this.sbtnOptions.Click += new System.EventHandler(this.sbtnOptions_Click);
            // 
            // sbtnClose
            // 
            this.sbtnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.sbtnClose, "sbtnClose");
            this.sbtnClose.Name = "sbtnClose";
            this.sbtnClose.Click += new System.EventHandler(this.sbtnClose_Click);
            // 
            // sbtnBrowse3
            // 
            resources.ApplyResources(this.sbtnBrowse3, "sbtnBrowse3");
            this.sbtnBrowse3.Name = "sbtnBrowse3";
            this.sbtnBrowse3.Click += new System.EventHandler(this.sbtnBrowse3_Click);
            // 
            // sbtnBackup3
            // 
            resources.ApplyResources(this.sbtnBackup3, "sbtnBackup3");
            this.sbtnBackup3.Name = "sbtnBackup3";
            this.sbtnBackup3.Click += new System.EventHandler(this.sbtnBackup3_Click);
            // 
            // edtBackupTo3
            // 
            resources.ApplyResources(this.edtBackupTo3, "edtBackupTo3");
            this.edtBackupTo3.Name = "edtBackupTo3";
            // 
            // sbtnBrowse2
            // 
            resources.ApplyResources(this.sbtnBrowse2, "sbtnBrowse2");
            this.sbtnBrowse2.Name = "sbtnBrowse2";
            this.sbtnBrowse2.Click += new System.EventHandler(this.sbtnBrowse2_Click);
            // 
            // sbtnBackup2
            // 
            resources.ApplyResources(this.sbtnBackup2, "sbtnBackup2");
            this.sbtnBackup2.Name = "sbtnBackup2";
            this.sbtnBackup2.Click += new System.EventHandler(this.sbtnBackup2_Click);
            // 
            // edtBackupTo2
            // 
            resources.ApplyResources(this.edtBackupTo2, "edtBackupTo2");
            this.edtBackupTo2.Name = "edtBackupTo2";
            // 
            // edtBackupFilename
            // 
            resources.ApplyResources(this.edtBackupFilename, "edtBackupFilename");
            this.edtBackupFilename.Name = "edtBackupFilename";
            this.edtBackupFilename.EditValueChanged += new System.EventHandler(this.edtBackupFilename_EditValueChanged);
            // 
            // label2
            // 
            this.label2.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // barManager1
            // 
            this.barManager1.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
            this.bar1});
            this.barManager1.DockControls.Add(this.barDockControlTop);
            this.barManager1.DockControls.Add(this.barDockControlBottom);
            this.barManager1.DockControls.Add(this.barDockControlLeft);
            this.barManager1.DockControls.Add(this.barDockControlRight);
            this.barManager1.Form = this;
            this.barManager1.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.barstaticText});
            this.barManager1.MaxItemId = 1;
            this.barManager1.StatusBar = this.bar1;
            // 
            // bar1
            // 
            this.bar1.BarName = "Custom 1";
            this.bar1.CanDockStyle = DevExpress.XtraBars.BarCanDockStyle.Bottom;
            this.bar1.DockCol = 0;
            this.bar1.DockRow = 0;
            this.bar1.DockStyle = DevExpress.XtraBars.BarDockStyle.Bottom;
            this.bar1.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barstaticText)});
            this.bar1.OptionsBar.AllowQuickCustomization = false;
            this.bar1.OptionsBar.DrawDragBorder = false;
            this.bar1.OptionsBar.UseWholeRow = true;
            resources.ApplyResources(this.bar1, "bar1");
            // 
            // barstaticText
            // 
            this.barstaticText.Id = 0;
            this.barstaticText.Name = "barstaticText";
            this.barstaticText.TextAlignment = System.Drawing.StringAlignment.Near;
            // 
            // barDockControlTop
            // 
            this.barDockControlTop.CausesValidation = false;
            resources.ApplyResources(this.barDockControlTop, "barDockControlTop");
            // 
            // barDockControlBottom
            // 
            this.barDockControlBottom.CausesValidation = false;
            resources.ApplyResources(this.barDockControlBottom, "barDockControlBottom");
            // 
            // barDockControlLeft
            // 
            this.barDockControlLeft.CausesValidation = false;
            resources.ApplyResources(this.barDockControlLeft, "barDockControlLeft");
            // 
            // barDockControlRight
            // 
            this.barDockControlRight.CausesValidation = false;
            resources.ApplyResources(this.barDockControlRight, "barDockControlRight");
            // 
            // panelHeader1
            // 
            resources.ApplyResources(this.panelHeader1, "panelHeader1");
            this.panelHeader1.HelpTopicId = "Backup.htm";
            this.panelHeader1.Name = "panelHeader1";
            // 
            // FormBackup
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.CancelButton = this.sbtnClose;
            this.Controls.Add(this.panelBackup);
            this.Controls.Add(this.panelHeader1);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormBackup";
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.Closing += new System.ComponentModel.CancelEventHandler(this.FormBackup_Closing);
            this.Load += new System.EventHandler(this.FormBackup_Load);
            ((System.ComponentModel.ISupportInitialize)(this.edtBackupTo1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelBackup)).EndInit();
            this.panelBackup.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.chkEditCheckDatabaseError.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtPassword.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpctrPassword)).EndInit();
            this.grpctrPassword.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.txtConfirmPwd.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPwd.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtBackupTo3.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtBackupTo2.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtBackupFilename.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
