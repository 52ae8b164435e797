namespace CYDETOR.TelroNex.ManageAccountBook
{
	partial class FormSetMainServer
	{
		private System.ComponentModel.IContainer components;
		private DevExpress.XtraEditors.CheckEdit ckEdtUseDefaultPassword;
		private DevExpress.XtraEditors.PanelControl panelControl1;
		private DevExpress.XtraEditors.SimpleButton sbtnCancel;
		private DevExpress.XtraEditors.SimpleButton sbtnGetServers;
		private DevExpress.XtraEditors.SimpleButton sbtnLoad;
		private DevExpress.XtraEditors.SimpleButton sbtnOK;
		private DevExpress.XtraEditors.SimpleButton sbtnSave;
		private DevExpress.XtraEditors.TextEdit edtSAPassword;
		private DevExpress.XtraEditors.TextEdit edtServerName;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormSetMainServer));
			this.sbtnCancel = new DevExpress.XtraEditors.SimpleButton();
			this.sbtnOK = new DevExpress.XtraEditors.SimpleButton();
			this.edtSAPassword = new DevExpress.XtraEditors.TextEdit();
			this.label2 = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.sbtnGetServers = new DevExpress.XtraEditors.SimpleButton();
			this.edtServerName = new DevExpress.XtraEditors.TextEdit();
			this.ckEdtUseDefaultPassword = new DevExpress.XtraEditors.CheckEdit();
			this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
			this.sbtnSave = new DevExpress.XtraEditors.SimpleButton();
			this.sbtnLoad = new DevExpress.XtraEditors.SimpleButton();
			((System.ComponentModel.ISupportInitialize)(this.edtSAPassword.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.edtServerName.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ckEdtUseDefaultPassword.Properties)).BeginInit();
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
			// ckEdtUseDefaultPassword
			// 
			resources.ApplyResources(this.ckEdtUseDefaultPassword, "ckEdtUseDefaultPassword");
			this.ckEdtUseDefaultPassword.Name = "ckEdtUseDefaultPassword";
			this.ckEdtUseDefaultPassword.Properties.Caption = resources.GetString("ckEdtUseDefaultPassword.Properties.Caption");
			this.ckEdtUseDefaultPassword.CheckedChanged += new System.EventHandler(this.ckEdtUseDefaultPassword_CheckedChanged);
			// 
			// panelControl1
			// 
			this.panelControl1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.panelControl1.Controls.Add(this.sbtnSave);
			this.panelControl1.Controls.Add(this.sbtnLoad);
			this.panelControl1.Controls.Add(this.sbtnGetServers);
			this.panelControl1.Controls.Add(this.edtServerName);
			this.panelControl1.Controls.Add(this.ckEdtUseDefaultPassword);
			this.panelControl1.Controls.Add(this.sbtnCancel);
			this.panelControl1.Controls.Add(this.sbtnOK);
			this.panelControl1.Controls.Add(this.edtSAPassword);
			this.panelControl1.Controls.Add(this.label2);
			this.panelControl1.Controls.Add(this.label1);
			resources.ApplyResources(this.panelControl1, "panelControl1");
			this.panelControl1.Name = "panelControl1";
			// 
			// sbtnSave
			// 
			resources.ApplyResources(this.sbtnSave, "sbtnSave");
			this.sbtnSave.Name = "sbtnSave";
			this.sbtnSave.Click += new System.EventHandler(this.sbtnSave_Click);
			// 
			// sbtnLoad
			// 
			resources.ApplyResources(this.sbtnLoad, "sbtnLoad");
			this.sbtnLoad.Name = "sbtnLoad";
			this.sbtnLoad.Click += new System.EventHandler(this.sbtnLoad_Click);
			// 
			// FormSetMainServer
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.Controls.Add(this.panelControl1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FormSetMainServer";
			this.ShowInTaskbar = false;
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
			((System.ComponentModel.ISupportInitialize)(this.edtSAPassword.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.edtServerName.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ckEdtUseDefaultPassword.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
			this.panelControl1.ResumeLayout(false);
			this.panelControl1.PerformLayout();
			this.ResumeLayout(false);
		}
	}
}
