namespace CYDETOR.TelroNex.MainEntry
{
	partial class FormResetADMINPassword
	{
		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		protected DevExpress.XtraEditors.TextEdit edtRequestCode;
		private DevExpress.XtraEditors.SimpleButton sbtnPreview;
		protected DevExpress.XtraEditors.TextEdit edtResetPasswordKey;
		private DevExpress.XtraEditors.SimpleButton sbtnResetADMINPassword;

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormResetADMINPassword));
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.edtRequestCode = new DevExpress.XtraEditors.TextEdit();
			this.sbtnPreview = new DevExpress.XtraEditors.SimpleButton();
			this.edtResetPasswordKey = new DevExpress.XtraEditors.TextEdit();
			this.sbtnResetADMINPassword = new DevExpress.XtraEditors.SimpleButton();
			((System.ComponentModel.ISupportInitialize)(this.edtRequestCode.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.edtResetPasswordKey.Properties)).BeginInit();
			this.SuspendLayout();
			// 
			// label1
			// 
			resources.ApplyResources(this.label1, "label1");
			this.label1.Name = "label1";
			// 
			// label2
			// 
			resources.ApplyResources(this.label2, "label2");
			this.label2.Name = "label2";
			// 
			// label3
			// 
			resources.ApplyResources(this.label3, "label3");
			this.label3.Name = "label3";
			// 
			// edtRequestCode
			// 
			resources.ApplyResources(this.edtRequestCode, "edtRequestCode");
			this.edtRequestCode.Name = "edtRequestCode";
			this.edtRequestCode.Properties.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("edtRequestCode.Properties.Appearance.Font")));
			this.edtRequestCode.Properties.Appearance.Options.UseFont = true;
			this.edtRequestCode.Properties.MaxLength = 40;
			this.edtRequestCode.TabStop = false;
			// 
			// sbtnPreview
			// 
			resources.ApplyResources(this.sbtnPreview, "sbtnPreview");
			this.sbtnPreview.Name = "sbtnPreview";
			this.sbtnPreview.Click += new System.EventHandler(this.sbtnPreview_Click);
			// 
			// edtResetPasswordKey
			// 
			resources.ApplyResources(this.edtResetPasswordKey, "edtResetPasswordKey");
			this.edtResetPasswordKey.Name = "edtResetPasswordKey";
			this.edtResetPasswordKey.Properties.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("edtResetPasswordKey.Properties.Appearance.Font")));
			this.edtResetPasswordKey.Properties.Appearance.Options.UseFont = true;
			this.edtResetPasswordKey.Properties.MaxLength = 40;
			this.edtResetPasswordKey.EditValueChanged += new System.EventHandler(this.edtResetPasswordKey_EditValueChanged);
			// 
			// sbtnResetADMINPassword
			// 
			resources.ApplyResources(this.sbtnResetADMINPassword, "sbtnResetADMINPassword");
			this.sbtnResetADMINPassword.Name = "sbtnResetADMINPassword";
			this.sbtnResetADMINPassword.Click += new System.EventHandler(this.sbtnResetADMINPassword_Click);
			// 
			// FormResetADMINPassword
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.Controls.Add(this.sbtnResetADMINPassword);
			this.Controls.Add(this.edtResetPasswordKey);
			this.Controls.Add(this.sbtnPreview);
			this.Controls.Add(this.edtRequestCode);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.label1);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FormResetADMINPassword";
			((System.ComponentModel.ISupportInitialize)(this.edtRequestCode.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.edtResetPasswordKey.Properties)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
