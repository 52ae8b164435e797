/*
 * Collects the settings for a scheduled database backup, checks them, and registers the job with a
 * remote backup service over HTTP. The constructor stores the connection details, then InitForm
 * fills in defaults and derives a host name from the SQL Server name. Clicking Save runs
 * SaveValidation, which stops at the first invalid field. On success, sbtnSave_Click builds the
 * service endpoint from host and port, sends all fields in one AddScheduledBackup call, and
 * records the port in the registry. Closing the dialog without a successful save asks for
 * confirmation, and the link checks the backup folder on the server on demand.
 */
using System;
using System.IO;
using System.Drawing;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;

using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraBars;

using CYDETOR.Application;
using CYDETOR.Localization;
using CYDETOR.TelroNex;
using CYDETOR.Data;


namespace CYDETOR.TelroNex.Tools
{
	/// <summary>
	/// Dialog whose public read-only properties expose the current control values; sbtnSave_Click
	/// passes them to the service in a single call.
	/// </summary>
	public class FormScheduledBackupEntry : DevExpress.XtraEditors.XtraForm
	{
		private string myCompanyName;
		private string myServerName;
		/// <summary>
		/// Forwarded unchanged to the backup service together with myDefaultPassword; the local
		/// folder checks do not use it.
		/// </summary>
		private string mySAPassword;
		/// <summary>
		/// Used as the sa password when this form connects to the master database to check that the
		/// backup folder exists on the server.
		/// </summary>
		private string myRealSAPassword;
		private string myDatabase;
		private bool myDefaultPassword;
		/// <summary>
		/// Used only to open the registry where the last backup service port is stored after a
		/// successful save.
		/// </summary>
		private DBSetting myDBSetting;

		#region Windows Form Designer generated code
		private System.ComponentModel.IContainer components = null;
		private DevExpress.XtraEditors.PanelControl pnTop;
		private DevExpress.XtraEditors.TextEdit txtServerPort;
		private System.Windows.Forms.Label label2;
		private DevExpress.XtraEditors.CheckEdit chkedtPassword;
		private DevExpress.XtraEditors.GroupControl grpctrPassword;
		private System.Windows.Forms.Label lblPassword;
		private DevExpress.XtraEditors.TextEdit txtConfirmPwd;
		private System.Windows.Forms.Label label18;
		private DevExpress.XtraEditors.TextEdit txtPwd;
		private System.Windows.Forms.Label label19;
		private DevExpress.XtraEditors.TextEdit txtEmail;
		private System.Windows.Forms.Label label13;
		private DevExpress.XtraEditors.CheckEdit chkedtNotifyOnSuccess;
		private System.Windows.Forms.Label label12;
		private DevExpress.XtraEditors.CheckEdit chkedtNotifyOnFailed;
		private System.Windows.Forms.Label label11;
		private DevExpress.XtraEditors.ComboBoxEdit cmbedtRepeatType;
		private System.Windows.Forms.Label label10;
		private DevExpress.XtraEditors.CheckEdit chkedtIsRepeating;
		private System.Windows.Forms.Label label9;
		private DevExpress.XtraEditors.TimeEdit timeedtBackupTime;
		private System.Windows.Forms.Label label8;
		private DevExpress.XtraEditors.DateEdit dateedtBackupDate;
		private System.Windows.Forms.Label label7;
		private DevExpress.XtraEditors.TextEdit txtBackupFileName;
		private System.Windows.Forms.Label label6;
		private DevExpress.XtraEditors.TextEdit txtBackupDir;
		private System.Windows.Forms.Label label5;
		private DevExpress.XtraEditors.TextEdit txtTaskName;
		private System.Windows.Forms.Label label1;
		private DevExpress.XtraEditors.PanelControl panelControl3;
		private DevExpress.XtraEditors.SimpleButton sbtnSave;
		private DevExpress.XtraEditors.SimpleButton sbtnCancel;
		private System.Windows.Forms.LinkLabel lnkServerBackupDir;
		private CYDETOR.TelroNex.Controls.PanelHeader panelHeader1;
		private DevExpress.XtraEditors.TextEdit txtServerName;
		private System.Windows.Forms.Label label3;

		/// <summary>
		/// 清理所有正在使用的资源。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// components stays null when the designer added no container-based components, so the
			// check avoids a null dereference.
			if( disposing && components != null )
				components.Dispose();
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// 设计器支持所需的方法 - 不要使用代码编辑器 
		/// 修改此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormScheduledBackupEntry));
			this.pnTop = new DevExpress.XtraEditors.PanelControl();
			this.txtServerName = new DevExpress.XtraEditors.TextEdit();
			this.label3 = new System.Windows.Forms.Label();
			this.lnkServerBackupDir = new System.Windows.Forms.LinkLabel();
			this.txtServerPort = new DevExpress.XtraEditors.TextEdit();
			this.label2 = new System.Windows.Forms.Label();
			this.chkedtPassword = new DevExpress.XtraEditors.CheckEdit();
			this.grpctrPassword = new DevExpress.XtraEditors.GroupControl();
			this.lblPassword = new System.Windows.Forms.Label();
			this.txtConfirmPwd = new DevExpress.XtraEditors.TextEdit();
			this.label18 = new System.Windows.Forms.Label();
			this.txtPwd = new DevExpress.XtraEditors.TextEdit();
			this.label19 = new System.Windows.Forms.Label();
			this.txtEmail = new DevExpress.XtraEditors.TextEdit();
			this.label13 = new System.Windows.Forms.Label();
			this.chkedtNotifyOnSuccess = new DevExpress.XtraEditors.CheckEdit();
			this.label12 = new System.Windows.Forms.Label();
			this.chkedtNotifyOnFailed = new DevExpress.XtraEditors.CheckEdit();
			this.label11 = new System.Windows.Forms.Label();
			this.cmbedtRepeatType = new DevExpress.XtraEditors.ComboBoxEdit();
			this.label10 = new System.Windows.Forms.Label();
			this.chkedtIsRepeating = new DevExpress.XtraEditors.CheckEdit();
			this.label9 = new System.Windows.Forms.Label();
			this.timeedtBackupTime = new DevExpress.XtraEditors.TimeEdit();
			this.label8 = new System.Windows.Forms.Label();
			this.dateedtBackupDate = new DevExpress.XtraEditors.DateEdit();
			this.label7 = new System.Windows.Forms.Label();
			this.txtBackupFileName = new DevExpress.XtraEditors.TextEdit();
			this.label6 = new System.Windows.Forms.Label();
			this.txtBackupDir = new DevExpress.XtraEditors.TextEdit();
			this.label5 = new System.Windows.Forms.Label();
			this.txtTaskName = new DevExpress.XtraEditors.TextEdit();
			this.label1 = new System.Windows.Forms.Label();
			this.panelControl3 = new DevExpress.XtraEditors.PanelControl();
			this.sbtnSave = new DevExpress.XtraEditors.SimpleButton();
			this.sbtnCancel = new DevExpress.XtraEditors.SimpleButton();
			this.panelHeader1 = new CYDETOR.TelroNex.Controls.PanelHeader();
			((System.ComponentModel.ISupportInitialize)(this.pnTop)).BeginInit();
			this.pnTop.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.txtServerName.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtServerPort.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.chkedtPassword.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.grpctrPassword)).BeginInit();
			this.grpctrPassword.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.txtConfirmPwd.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtPwd.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtEmail.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.chkedtNotifyOnSuccess.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.chkedtNotifyOnFailed.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.cmbedtRepeatType.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.chkedtIsRepeating.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.timeedtBackupTime.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dateedtBackupDate.Properties.CalendarTimeProperties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dateedtBackupDate.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtBackupFileName.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtBackupDir.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtTaskName.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.panelControl3)).BeginInit();
			this.panelControl3.SuspendLayout();
			this.SuspendLayout();
			// 
			// pnTop
			// 
			this.pnTop.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.pnTop.Controls.Add(this.txtServerName);
			this.pnTop.Controls.Add(this.label3);
			this.pnTop.Controls.Add(this.lnkServerBackupDir);
			this.pnTop.Controls.Add(this.txtServerPort);
			this.pnTop.Controls.Add(this.label2);
			this.pnTop.Controls.Add(this.chkedtPassword);
			this.pnTop.Controls.Add(this.grpctrPassword);
			this.pnTop.Controls.Add(this.txtEmail);
			this.pnTop.Controls.Add(this.label13);
			this.pnTop.Controls.Add(this.chkedtNotifyOnSuccess);
			this.pnTop.Controls.Add(this.label12);
			this.pnTop.Controls.Add(this.chkedtNotifyOnFailed);
			this.pnTop.Controls.Add(this.label11);
			this.pnTop.Controls.Add(this.cmbedtRepeatType);
			this.pnTop.Controls.Add(this.label10);
			this.pnTop.Controls.Add(this.chkedtIsRepeating);
			this.pnTop.Controls.Add(this.label9);
			this.pnTop.Controls.Add(this.timeedtBackupTime);
			this.pnTop.Controls.Add(this.label8);
			this.pnTop.Controls.Add(this.dateedtBackupDate);
			this.pnTop.Controls.Add(this.label7);
			this.pnTop.Controls.Add(this.txtBackupFileName);
			this.pnTop.Controls.Add(this.label6);
			this.pnTop.Controls.Add(this.txtBackupDir);
			this.pnTop.Controls.Add(this.label5);
			this.pnTop.Controls.Add(this.txtTaskName);
			this.pnTop.Controls.Add(this.label1);
			resources.ApplyResources(this.pnTop, "pnTop");
			this.pnTop.Name = "pnTop";
			// 
			// txtServerName
			// 
			resources.ApplyResources(this.txtServerName, "txtServerName");
			this.txtServerName.Name = "txtServerName";
			this.txtServerName.Properties.Mask.EditMask = resources.GetString("txtServerName.Properties.Mask.EditMask");
			this.txtServerName.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("txtServerName.Properties.Mask.MaskType")));
			// 
			// label3
			// 
			this.label3.BackColor = System.Drawing.Color.Transparent;
			resources.ApplyResources(this.label3, "label3");
			this.label3.Name = "label3";
			// 
			// lnkServerBackupDir
			// 
			this.lnkServerBackupDir.BackColor = System.Drawing.Color.Transparent;
			resources.ApplyResources(this.lnkServerBackupDir, "lnkServerBackupDir");
			this.lnkServerBackupDir.Name = "lnkServerBackupDir";
			this.lnkServerBackupDir.TabStop = true;
			this.lnkServerBackupDir.Click += new System.EventHandler(this.lnkServerBackupDir_Click);
			// 
			// txtServerPort
			// 
			resources.ApplyResources(this.txtServerPort, "txtServerPort");
			this.txtServerPort.Name = "txtServerPort";
			this.txtServerPort.Properties.Mask.EditMask = resources.GetString("txtServerPort.Properties.Mask.EditMask");
			this.txtServerPort.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("txtServerPort.Properties.Mask.MaskType")));
			// 
			// label2
			// 
			this.label2.BackColor = System.Drawing.Color.Transparent;
			resources.ApplyResources(this.label2, "label2");
			this.label2.Name = "label2";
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
			this.grpctrPassword.Controls.Add(this.label18);
			this.grpctrPassword.Controls.Add(this.txtPwd);
			this.grpctrPassword.Controls.Add(this.label19);
			resources.ApplyResources(this.grpctrPassword, "grpctrPassword");
			this.grpctrPassword.Name = "grpctrPassword";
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
			// label18
			// 
			this.label18.BackColor = System.Drawing.Color.Transparent;
			resources.ApplyResources(this.label18, "label18");
			this.label18.Name = "label18";
			// 
			// txtPwd
			// 
			resources.ApplyResources(this.txtPwd, "txtPwd");
			this.txtPwd.Name = "txtPwd";
			this.txtPwd.Properties.PasswordChar = '*';
			this.txtPwd.Validating += new System.ComponentModel.CancelEventHandler(this.txtPwd_Validating);
			// 
			// label19
			// 
			this.label19.BackColor = System.Drawing.Color.Transparent;
			resources.ApplyResources(this.label19, "label19");
			this.label19.Name = "label19";
			// 
			// txtEmail
			// 
			resources.ApplyResources(this.txtEmail, "txtEmail");
			this.txtEmail.Name = "txtEmail";
			this.txtEmail.Properties.Mask.EditMask = resources.GetString("txtEmail.Properties.Mask.EditMask");
			this.txtEmail.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("txtEmail.Properties.Mask.MaskType")));
			// 
			// label13
			// 
			resources.ApplyResources(this.label13, "label13");
			this.label13.Name = "label13";
			// 
			// chkedtNotifyOnSuccess
			// 
			resources.ApplyResources(this.chkedtNotifyOnSuccess, "chkedtNotifyOnSuccess");
			this.chkedtNotifyOnSuccess.Name = "chkedtNotifyOnSuccess";
			this.chkedtNotifyOnSuccess.Properties.Caption = resources.GetString("chkedtNotifyOnSuccess.Properties.Caption");
			// 
			// label12
			// 
			resources.ApplyResources(this.label12, "label12");
			this.label12.Name = "label12";
			// 
			// chkedtNotifyOnFailed
			// 
			resources.ApplyResources(this.chkedtNotifyOnFailed, "chkedtNotifyOnFailed");
			this.chkedtNotifyOnFailed.Name = "chkedtNotifyOnFailed";
			this.chkedtNotifyOnFailed.Properties.Caption = resources.GetString("chkedtNotifyOnFailed.Properties.Caption");
			// 
			// label11
			// 
			resources.ApplyResources(this.label11, "label11");
			this.label11.Name = "label11";
			// 
			// cmbedtRepeatType
			// 
			resources.ApplyResources(this.cmbedtRepeatType, "cmbedtRepeatType");
			this.cmbedtRepeatType.Name = "cmbedtRepeatType";
			this.cmbedtRepeatType.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cmbedtRepeatType.Properties.Buttons"))))});
			this.cmbedtRepeatType.Properties.Items.AddRange(new object[] {
            resources.GetString("cmbedtRepeatType.Properties.Items"),
            resources.GetString("cmbedtRepeatType.Properties.Items1"),
            resources.GetString("cmbedtRepeatType.Properties.Items2"),
            resources.GetString("cmbedtRepeatType.Properties.Items3")});
			this.cmbedtRepeatType.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
			// 
			// label10
			// 
			resources.ApplyResources(this.label10, "label10");
			this.label10.Name = "label10";
			// 
			// chkedtIsRepeating
			// 
			resources.ApplyResources(this.chkedtIsRepeating, "chkedtIsRepeating");
			this.chkedtIsRepeating.Name = "chkedtIsRepeating";
			this.chkedtIsRepeating.Properties.Caption = resources.GetString("chkedtIsRepeating.Properties.Caption");
			this.chkedtIsRepeating.CheckedChanged += new System.EventHandler(this.chkedtIsRepeating_CheckedChanged);
			// 
			// label9
			// 
			resources.ApplyResources(this.label9, "label9");
			this.label9.Name = "label9";
			// 
			// timeedtBackupTime
			// 
			resources.ApplyResources(this.timeedtBackupTime, "timeedtBackupTime");
			this.timeedtBackupTime.Name = "timeedtBackupTime";
			this.timeedtBackupTime.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
			this.timeedtBackupTime.Properties.Mask.EditMask = resources.GetString("timeedtBackupTime.Properties.Mask.EditMask");
			// 
			// label8
			// 
			resources.ApplyResources(this.label8, "label8");
			this.label8.Name = "label8";
			// 
			// dateedtBackupDate
			// 
			resources.ApplyResources(this.dateedtBackupDate, "dateedtBackupDate");
			this.dateedtBackupDate.Name = "dateedtBackupDate";
			this.dateedtBackupDate.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("dateedtBackupDate.Properties.Buttons"))))});
			this.dateedtBackupDate.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("dateedtBackupDate.Properties.CalendarTimeProperties.Buttons"))))});
			// 
			// label7
			// 
			resources.ApplyResources(this.label7, "label7");
			this.label7.Name = "label7";
			// 
			// txtBackupFileName
			// 
			resources.ApplyResources(this.txtBackupFileName, "txtBackupFileName");
			this.txtBackupFileName.Name = "txtBackupFileName";
			// 
			// label6
			// 
			resources.ApplyResources(this.label6, "label6");
			this.label6.Name = "label6";
			// 
			// txtBackupDir
			// 
			resources.ApplyResources(this.txtBackupDir, "txtBackupDir");
			this.txtBackupDir.Name = "txtBackupDir";
			// 
			// label5
			// 
			resources.ApplyResources(this.label5, "label5");
			this.label5.Name = "label5";
			// 
			// txtTaskName
			// 
			resources.ApplyResources(this.txtTaskName, "txtTaskName");
			this.txtTaskName.Name = "txtTaskName";
			// 
			// label1
			// 
			resources.ApplyResources(this.label1, "label1");
			this.label1.Name = "label1";
			// 
			// panelControl3
			// 
			this.panelControl3.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.panelControl3.Controls.Add(this.sbtnSave);
			this.panelControl3.Controls.Add(this.sbtnCancel);
			resources.ApplyResources(this.panelControl3, "panelControl3");
			this.panelControl3.Name = "panelControl3";
			// 
			// sbtnSave
			// 
			resources.ApplyResources(this.sbtnSave, "sbtnSave");
			this.sbtnSave.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.sbtnSave.Name = "sbtnSave";
			this.sbtnSave.Click += new System.EventHandler(this.sbtnSave_Click);
			// 
			// sbtnCancel
			// 
			resources.ApplyResources(this.sbtnCancel, "sbtnCancel");
			this.sbtnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.sbtnCancel.Name = "sbtnCancel";
			// 
			// panelHeader1
			// 
			resources.ApplyResources(this.panelHeader1, "panelHeader1");
			this.panelHeader1.HelpTopicId = "Backup.htm";
			this.panelHeader1.Name = "panelHeader1";
			// 
			// FormScheduledBackupEntry
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.CancelButton = this.sbtnCancel;
			this.Controls.Add(this.panelControl3);
			this.Controls.Add(this.pnTop);
			this.Controls.Add(this.panelHeader1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FormScheduledBackupEntry";
			this.ShowInTaskbar = false;
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormScheduledBackupEntry_FormClosing);
			((System.ComponentModel.ISupportInitialize)(this.pnTop)).EndInit();
			this.pnTop.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.txtServerName.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtServerPort.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.chkedtPassword.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.grpctrPassword)).EndInit();
			this.grpctrPassword.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.txtConfirmPwd.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtPwd.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtEmail.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.chkedtNotifyOnSuccess.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.chkedtNotifyOnFailed.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.cmbedtRepeatType.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.chkedtIsRepeating.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.timeedtBackupTime.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dateedtBackupDate.Properties.CalendarTimeProperties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dateedtBackupDate.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtBackupFileName.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtBackupDir.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtTaskName.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.panelControl3)).EndInit();
			this.panelControl3.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
		#endregion

		public string TaskName
		{
			get { return this.txtTaskName.Text.ToString(); }
		}

		public string ServerPort
		{
			get { return this.txtServerPort.Text.ToString(); }
		}

		public string BackupFileName
		{
			get { return this.txtBackupFileName.Text.ToString(); }
		}

		public string BackupDir
		{
			get { return this.txtBackupDir.Text.ToString(); }
		}

		public bool UseBackupPassword
		{
			get { return this.chkedtPassword.Checked; }
		}

		public string BackupPassword
		{
			get { return this.txtPwd.Text.ToString(); }
		}

		public string BackupConfirmPassword
		{
			get { return this.txtConfirmPwd.Text.ToString(); }
		}

		/// <summary>
		/// Returns the raw editor value rather than a DateTime, so SaveValidation can detect an
		/// empty editor by comparing it with DBNull.Value.
		/// </summary>
		public object BackupDate
		{
			get { return this.dateedtBackupDate.EditValue; }
		}

		public object BackupTime
		{
			get { return this.timeedtBackupTime.EditValue; }
		}

		public bool IsRepeating
		{
			get { return this.chkedtIsRepeating.Checked; }
		}

		/// <summary>
		/// Returns -1 when no item is selected, which is the state after the repeat box is
		/// unchecked; SaveValidation rejects -1 only while repeating is on.
		/// </summary>
		public int RepeatType
		{
			get { return this.cmbedtRepeatType.SelectedIndex; }
		}

		public bool NotifyOnFailed
		{
			get { return this.chkedtNotifyOnFailed.Checked; }
		}

		public bool NotifyOnSuccess
		{
			get { return this.chkedtNotifyOnSuccess.Checked; }
		}

		public string Email
		{
			get { return this.txtEmail.Text.ToString(); }
		}

		#region Constructors
		public FormScheduledBackupEntry(string companyName, string serverName, string saPassword, string realSAPassword,
			string database, bool defaultPassword, DBSetting dbSetting)
		{
			//
			// Windows Form Designer 支持所必需的
			//
			InitializeComponent();

			System.Windows.Forms.FormUtils.AfterInitializeComponent(this);
			this.Icon = CYDETOR.TelroNex.Application.Icon;
			myCompanyName = companyName;
			myServerName = serverName;
			mySAPassword = saPassword;
			myRealSAPassword = realSAPassword;
			myDatabase = database;
			myDefaultPassword = defaultPassword;
			myDBSetting = dbSetting;
			
			// Must come after the field assignments, because InitForm reads myCompanyName and
			// splits myServerName.
			InitForm();
		}
		#endregion
		#region InitForm
		public void InitForm()
		{
			// Sets the defaults: the task name and file prefix come from the company name, the
			// start is today at the current time, and repeating is on with the second repeat item.
			// Notifications and the backup password are off, and the port starts at 19500.
			this.txtTaskName.EditValue = string.Format("Task for {0}", myCompanyName);
			this.txtBackupDir.EditValue = @"C:\";
			this.txtBackupFileName.EditValue = myCompanyName;
			this.dateedtBackupDate.EditValue = DateTime.Today;
			this.timeedtBackupTime.EditValue = DateTime.Now;
			this.chkedtIsRepeating.EditValue = true;
			this.cmbedtRepeatType.SelectedIndex = 1;
			this.chkedtNotifyOnFailed.EditValue = false;
			this.chkedtNotifyOnSuccess.EditValue = false;
			this.chkedtPassword.EditValue = false;
			this.txtServerPort.EditValue = 19500;

			// 初始化服务器计算機名稱
			string serverName = myServerName.Split(new char[] { '\\' })[0].Split(new char[] { ',' })[0];
			if (String.Compare(serverName, "(local)", true) == 0 || String.Compare(serverName, "(localdb)", true) == 0
				|| String.Compare(serverName, "localhost", true) == 0 || serverName == "127.0.0.1"
				|| serverName == ".")
			{
				serverName = System.Net.Dns.GetHostName().ToUpper();
			}
			// This box only displays the host; sbtnSave_Click recomputes the host from
			// myServerName and does not read this box.
			this.txtServerName.Text = serverName;
		}
		#endregion
		#region sbtnSave_Click
		private void sbtnSave_Click(object sender, System.EventArgs e)
		{
			// The Save button carries DialogResult OK, so the form closes after this handler
			// unless DialogResult is reset to None. The validation and error paths reset it to
			// keep the dialog open.
			Cursor currentCursor = Cursor.Current;
			Cursor.Current = Cursors.WaitCursor;
			try
			{
				if (!this.SaveValidation())
				{
					this.DialogResult = DialogResult.None;
					return;
				}

				// 初始化服务器计算機名稱
				string serverName = myServerName.Split(new char[] { '\\' })[0].Split(new char[] { ',' })[0];
				if (String.Compare(serverName, "(local)", true) == 0 || String.Compare(serverName, "(localdb)", true) == 0 
					|| String.Compare(serverName, "localhost", true) == 0 || serverName == "127.0.0.1"
					|| serverName == ".")
				{
					serverName = System.Net.Dns.GetHostName().ToUpper();
				}

				// 添加定时备份作业
				BackupServiceReference.BackupServiceClient client = new BackupServiceReference.BackupServiceClient(BackupRestore.BackupRestoreHelper.SetupServiceBinding(),
						new System.ServiceModel.EndpointAddress(string.Format("http://{0}:{1}/BackupService", serverName, this.ServerPort)));
				
				// A failure while opening the channel or during the remote call goes to the catch
				// below, which shows the exception message and keeps the dialog open; the port is
				// then not recorded.
				client.Open();
				client.AddScheduledBackup(myServerName, myDatabase, this.TaskName, myDefaultPassword, mySAPassword, this.ServerPort, this.BackupDir, 
					this.BackupFileName, this.UseBackupPassword, this.BackupPassword, this.BackupConfirmPassword, this.BackupDate, this.BackupTime,
					this.IsRepeating, this.RepeatType, this.NotifyOnFailed, this.NotifyOnSuccess, this.Email);
				client.Close();
				// The success message names the host that accepted the job.
				AppMessage.ShowMessage(this, Localizer.GetString(FormScheduledBackupEntryStringId.AddSuccessfulAtHost, new object[] { serverName }));
			}
			catch (Exception ex)
			{
				AppMessage.ShowErrorMessage(this, ex.Message);
				this.DialogResult = DialogResult.None;
				return;
			}
			finally
			{
				// Restores the cursor on both the success path and the error path.
				Cursor.Current = currentCursor;
			}

			// 记录上次备份伺服端口
			DBRegistry registry = DBRegistry.Create(myDBSetting);
			// Reached only after the remote call succeeded, because the catch block returns. The
			// port text has already passed the integer and 0–65535 checks in SaveValidation before
			// it is parsed here.
			BaseRegistryID registryID = new CYDETOR.TelroNex.RegistryID.Misc.BackupServerPort();
			registryID.NewValue = int.Parse(this.ServerPort);
			registry.SetValue(registryID);
		}
		#endregion
		#region SaveValidation
		/// <summary>
		/// Checks the fields in a fixed order and stops at the first failure, showing a localized
		/// error and focusing the editor involved. Returns true only when every check passes.
		/// </summary>
		private bool SaveValidation()
		{
			BackupRestore.BackupRestoreHelper brh = new BackupRestore.BackupRestoreHelper(this);

			// Compares the raw texts, and only when a backup password is enabled.
			if (this.UseBackupPassword && this.BackupPassword != this.BackupConfirmPassword)
			{
				AppMessage.ShowErrorMessage(this, Localizer.GetString(FormScheduledBackupEntryStringId.PasswordNotMatch));
				txtPwd.Focus();
				return false;
			}

			if (this.TaskName.Length == 0)
			{
				AppMessage.ShowErrorMessage(this, Localizer.GetString(FormScheduledBackupEntryStringId.MissingTaskname));
				txtTaskName.Focus();
				return false;
			}

			if (this.ServerPort.Length == 0)
			{
				AppMessage.ShowErrorMessage(this, Localizer.GetString(FormScheduledBackupEntryStringId.MissingServerPort));
				txtServerPort.Focus();
				return false;
			}

			int port;
			// The trimmed text must parse as an int and lie within 0–65535. For example, "70000"
			// parses but fails the range check, while "abc" fails parsing; both show the same
			// range message.
			if (!int.TryParse(this.ServerPort.Trim(), out port))
			{
				AppMessage.ShowErrorMessage(Localizer.GetString(FormScheduledBackupEntryStringId.PortNumberRange, 0, 65535));
				txtServerPort.Focus();
				return false;
			}

			if (port < 0 || port > 65535)
			{
				AppMessage.ShowErrorMessage(Localizer.GetString(FormScheduledBackupEntryStringId.PortNumberRange, 0, 65535));
				txtServerPort.Focus();
				return false;
			}

			if (this.BackupDir.Length == 0)
			{
				AppMessage.ShowErrorMessage(this, Localizer.GetString(FormScheduledBackupEntryStringId.MissingBackupDirectory));
				txtBackupDir.Focus();
				return false;
			}

			// Connects as sa to master on the configured server, so the folder is checked on the
			// server side, not on this machine.
			DBSetting setting = new DBSetting(DBServerType.SQLSERVER, myServerName, "sa", myRealSAPassword, "master");
			bool isServerFileExist = false;
			try
			{
				isServerFileExist = BackupRestore.BackupRestoreHelper.IsServerFileExist(this.txtBackupDir.Text.Trim(), false, setting);
			}
			catch { }
			
			// An exception during the check leaves the flag false, so an unreachable server is
			// reported as an invalid backup folder.
			if (!isServerFileExist)
			{
				AppMessage.ShowErrorMessage(this, Localizer.GetString(ToolsStringId.ErrorMessage_InvalidServerBackupFolder));
				txtBackupDir.Focus();
				return false;
			}
			
			if (this.BackupFileName.Length == 0)
			{
				AppMessage.ShowErrorMessage(this, Localizer.GetString(FormScheduledBackupEntryStringId.MissingBackupFilePrefix));
				txtBackupFileName.Focus();
				return false;
			}

			string name = this.BackupFileName;
			string noPathName = System.IO.Path.GetFileName(name);
			// A prefix that contains a directory part is rejected: for "sub\db", Path.GetFileName
			// returns "db", which differs from the input.
			if (name != noPathName)
			{
				AppMessage.ShowErrorMessage(this, Localizer.GetString(FormScheduledBackupEntryStringId.InvalidBackupFilePrefix));
				txtBackupFileName.Focus();
				return false;
			}

			// An empty date or time editor yields DBNull.Value here rather than null.
			if (this.BackupDate == DBNull.Value)
			{
				AppMessage.ShowErrorMessage(this, Localizer.GetString(FormScheduledBackupEntryStringId.MissingBackupStartDate));
				dateedtBackupDate.Focus();
				return false;
			}

			if (this.BackupTime == DBNull.Value)
			{
				AppMessage.ShowErrorMessage(this, Localizer.GetString(FormScheduledBackupEntryStringId.MissingBackupStartTime));
				timeedtBackupTime.Focus();
				return false;
			}

			if (this.IsRepeating && this.RepeatType == -1)
			{
				AppMessage.ShowErrorMessage(this, Localizer.GetString(FormScheduledBackupEntryStringId.MissingRepeatType));
				timeedtBackupTime.Focus();
				return false;
			}

			// An address is required only when at least one notification is enabled; this method
			// checks its presence and nothing else.
			if (this.NotifyOnFailed || this.NotifyOnSuccess)
			{
				if (this.Email.Length == 0)
				{
					AppMessage.ShowErrorMessage(this, Localizer.GetString(FormScheduledBackupEntryStringId.MissingEmailAddress));
					txtEmail.Focus();
					return false;
				}
			}

			return true;
		}
		#endregion
		#region chkedtIsRepeating_CheckedChanged
		/// <summary>
		/// Turning repeating on moves focus to the repeat list; turning it off clears the
		/// selection, so RepeatType reads -1.
		/// </summary>
		private void chkedtIsRepeating_CheckedChanged(object sender, System.EventArgs e)
		{
			if (chkedtIsRepeating.Checked)
			{
				cmbedtRepeatType.Focus();
			}
			else
			{
				cmbedtRepeatType.SelectedIndex = -1;
			}
		}
		#endregion
		#region chkedtPassword_CheckedChanged
		private void chkedtPassword_CheckedChanged(object sender, System.EventArgs e)
		{
			SetPasswordState();
		}
		#endregion
		#region SetPasswordState
		/// <summary>
		/// Enables the password group only while the password option is checked, so the two
		/// password boxes follow the checkbox.
		/// </summary>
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
		#endregion
		#region txtPwd_Validating
		/// <summary>
		/// Sets only the warning label and never cancels validation, so focus can still leave the
		/// box. A password longer than 16 characters after trimming gets the length message.
		/// Otherwise the two boxes are compared only once the confirmation box has text, and a
		/// match clears the label.
		/// </summary>
		private void txtPwd_Validating(object sender, System.ComponentModel.CancelEventArgs e)
		{
			if (txtPwd.Text.Trim().Length > 16)
			{				
				lblPassword.Text = Localizer.GetString(FormScheduledBackupEntryStringId.InvalidPasswordLength);
			}
			else
			{
				if (txtConfirmPwd.Text.Trim().Length != 0)
				{
					if (txtConfirmPwd.Text.Trim() != txtPwd.Text.Trim())
					{
						lblPassword.Text = Localizer.GetString(FormScheduledBackupEntryStringId.PasswordNotMatchItIsCaseSensitive);
						
					}
					else
					{
						lblPassword.Text = string.Empty;
					}
				}
			}			
		}
		#endregion
		#region txtConfirmPwd_Validating
		/// <summary>
		/// Unlike txtPwd_Validating, this handler compares even when the confirmation is empty, so
		/// an empty confirmation against a set password shows the mismatch message. The length
		/// limit is measured on txtPwd.
		/// </summary>
		private void txtConfirmPwd_Validating(object sender, System.ComponentModel.CancelEventArgs e)
		{
			if (txtPwd.Text.Trim().Length > 16)
			{
				lblPassword.Text = Localizer.GetString(FormScheduledBackupEntryStringId.InvalidPasswordLength);
			}
			else
			{
				if (txtConfirmPwd.Text.Trim() != txtPwd.Text.Trim())
				{
					lblPassword.Text = Localizer.GetString(FormScheduledBackupEntryStringId.PasswordNotMatchItIsCaseSensitive);
				}
				else
				{
					lblPassword.Text = string.Empty;
				}
			}
		}
		#endregion

		private void FormScheduledBackupEntry_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
		{
			// A successful save closes with OK and skips the prompt. Cancel, the close box or
			// Escape ask for confirmation, and declining cancels the close.
			if (this.DialogResult == DialogResult.OK) return;
			if (!AppMessage.ShowConfirmMessage(this, Localizer.GetString(ToolsStringId.ConfirmMessage_DoNotAddAccountBookIncheduledBackup, myCompanyName))) e.Cancel = true;
		}

		private void lnkServerBackupDir_Click(object sender, EventArgs e)
		{
			// Runs the same server-side folder check as SaveValidation, but an exception is shown
			// to the user instead of being treated as a missing folder.
			DBSetting setting = new DBSetting(DBServerType.SQLSERVER, myServerName, "sa", myRealSAPassword, "master");
			bool isServerFileExist;
			Cursor currentCursor = Cursor.Current;
			Cursor.Current = Cursors.WaitCursor;
			try
			{
				isServerFileExist = BackupRestore.BackupRestoreHelper.IsServerFileExist(this.txtBackupDir.Text.Trim(), false, setting);
			}
			catch (Exception ex)
			{
				Cursor.Current = currentCursor;
				AppMessage.ShowErrorMessage(this, ex.Message);
				return;
			}
			finally
			{
				Cursor.Current = currentCursor;
			}

			if (!isServerFileExist)
			{
				AppMessage.ShowErrorMessage(this, Localizer.GetString(ToolsStringId.ErrorMessage_InvalidServerBackupFolder));
				txtBackupDir.Focus();
				return;
			}

			// Confirms the folder only when the check returned true.
			AppMessage.ShowInformationMessage(this, Localizer.GetString(ToolsStringId.ShowMessage_ServerBackupFolderCorrect));
		}
	}
}
