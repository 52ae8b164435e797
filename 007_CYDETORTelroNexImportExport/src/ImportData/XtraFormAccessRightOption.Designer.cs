namespace CYDETOR.TelroNex.ImportExport.ImportData
{
	partial class XtraFormAccessRightOption
	{
		private System.ComponentModel.IContainer components = null;
		private DevExpress.XtraEditors.GroupControl groupControl1;
		private DevExpress.XtraEditors.CheckEdit chkedtUserAccessRight2;
		private DevExpress.XtraEditors.CheckEdit chkedtUserAccessRight1;
		private DevExpress.XtraEditors.LabelControl labelControl3;
		private DevExpress.XtraEditors.LabelControl labelControl2;
		private DevExpress.XtraEditors.LabelControl labelControl1;
		private DevExpress.XtraEditors.CheckEdit chkedtUserAccessRight3;
		private DevExpress.XtraEditors.GroupControl groupControl2;
		private DevExpress.XtraEditors.LabelControl labelControl4;
		private DevExpress.XtraEditors.LabelControl labelControl5;
		private DevExpress.XtraEditors.LabelControl labelControl6;
		private DevExpress.XtraEditors.CheckEdit chkedtUserGroupAccessRight3;
		private DevExpress.XtraEditors.CheckEdit chkedtUserGroupAccessRight2;
		private DevExpress.XtraEditors.CheckEdit chkedtUserGroupAccessRight1;
		private DevExpress.XtraEditors.SimpleButton sBtnOK;
		private DevExpress.XtraEditors.CheckEdit chkedtIncludeAdmin3;
		private DevExpress.XtraEditors.CheckEdit chkedtIncludeAdmin2;
		private DevExpress.XtraEditors.CheckEdit chkedtIncludeAdmins3;
		private DevExpress.XtraEditors.CheckEdit chkedtIncludeAdmins2;

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(XtraFormAccessRightOption));
			this.groupControl1 = new DevExpress.XtraEditors.GroupControl();
			this.chkedtIncludeAdmin3 = new DevExpress.XtraEditors.CheckEdit();
			this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
			this.chkedtIncludeAdmin2 = new DevExpress.XtraEditors.CheckEdit();
			this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
			this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
			this.chkedtUserAccessRight3 = new DevExpress.XtraEditors.CheckEdit();
			this.chkedtUserAccessRight2 = new DevExpress.XtraEditors.CheckEdit();
			this.chkedtUserAccessRight1 = new DevExpress.XtraEditors.CheckEdit();
			this.groupControl2 = new DevExpress.XtraEditors.GroupControl();
			this.chkedtIncludeAdmins3 = new DevExpress.XtraEditors.CheckEdit();
			this.chkedtIncludeAdmins2 = new DevExpress.XtraEditors.CheckEdit();
			this.labelControl4 = new DevExpress.XtraEditors.LabelControl();
			this.labelControl5 = new DevExpress.XtraEditors.LabelControl();
			this.labelControl6 = new DevExpress.XtraEditors.LabelControl();
			this.chkedtUserGroupAccessRight3 = new DevExpress.XtraEditors.CheckEdit();
			this.chkedtUserGroupAccessRight2 = new DevExpress.XtraEditors.CheckEdit();
			this.chkedtUserGroupAccessRight1 = new DevExpress.XtraEditors.CheckEdit();
			this.sBtnOK = new DevExpress.XtraEditors.SimpleButton();
			((System.ComponentModel.ISupportInitialize)(this.groupControl1)).BeginInit();
			this.groupControl1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.chkedtIncludeAdmin3.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.chkedtIncludeAdmin2.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.chkedtUserAccessRight3.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.chkedtUserAccessRight2.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.chkedtUserAccessRight1.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.groupControl2)).BeginInit();
			this.groupControl2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.chkedtIncludeAdmins3.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.chkedtIncludeAdmins2.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.chkedtUserGroupAccessRight3.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.chkedtUserGroupAccessRight2.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.chkedtUserGroupAccessRight1.Properties)).BeginInit();
			this.SuspendLayout();
			// 
			// groupControl1
			// 
			resources.ApplyResources(this.groupControl1, "groupControl1");
			this.groupControl1.Controls.Add(this.chkedtIncludeAdmin3);
			this.groupControl1.Controls.Add(this.labelControl2);
			this.groupControl1.Controls.Add(this.chkedtIncludeAdmin2);
			this.groupControl1.Controls.Add(this.labelControl3);
			this.groupControl1.Controls.Add(this.labelControl1);
			this.groupControl1.Controls.Add(this.chkedtUserAccessRight3);
			this.groupControl1.Controls.Add(this.chkedtUserAccessRight2);
			this.groupControl1.Controls.Add(this.chkedtUserAccessRight1);
			this.groupControl1.Name = "groupControl1";
			// 
			// chkedtIncludeAdmin3
			// 
			resources.ApplyResources(this.chkedtIncludeAdmin3, "chkedtIncludeAdmin3");
			this.chkedtIncludeAdmin3.Name = "chkedtIncludeAdmin3";
			this.chkedtIncludeAdmin3.Properties.AccessibleDescription = resources.GetString("chkedtIncludeAdmin3.Properties.AccessibleDescription");
			this.chkedtIncludeAdmin3.Properties.AccessibleName = resources.GetString("chkedtIncludeAdmin3.Properties.AccessibleName");
			this.chkedtIncludeAdmin3.Properties.AutoHeight = ((bool)(resources.GetObject("chkedtIncludeAdmin3.Properties.AutoHeight")));
			this.chkedtIncludeAdmin3.Properties.Caption = resources.GetString("chkedtIncludeAdmin3.Properties.Caption");
			// 
			// labelControl2
			// 
			resources.ApplyResources(this.labelControl2, "labelControl2");
			this.labelControl2.Appearance.Font = new System.Drawing.Font("Tahoma", 8F);
			this.labelControl2.Appearance.ForeColor = System.Drawing.Color.DodgerBlue;
			this.labelControl2.Appearance.Options.UseFont = true;
			this.labelControl2.Appearance.Options.UseForeColor = true;
			this.labelControl2.Name = "labelControl2";
			// 
			// chkedtIncludeAdmin2
			// 
			resources.ApplyResources(this.chkedtIncludeAdmin2, "chkedtIncludeAdmin2");
			this.chkedtIncludeAdmin2.Name = "chkedtIncludeAdmin2";
			this.chkedtIncludeAdmin2.Properties.AccessibleDescription = resources.GetString("chkedtIncludeAdmin2.Properties.AccessibleDescription");
			this.chkedtIncludeAdmin2.Properties.AccessibleName = resources.GetString("chkedtIncludeAdmin2.Properties.AccessibleName");
			this.chkedtIncludeAdmin2.Properties.AutoHeight = ((bool)(resources.GetObject("chkedtIncludeAdmin2.Properties.AutoHeight")));
			this.chkedtIncludeAdmin2.Properties.Caption = resources.GetString("chkedtIncludeAdmin2.Properties.Caption");
			// 
			// labelControl3
			// 
			resources.ApplyResources(this.labelControl3, "labelControl3");
			this.labelControl3.Appearance.Font = new System.Drawing.Font("Tahoma", 8F);
			this.labelControl3.Appearance.ForeColor = System.Drawing.Color.DodgerBlue;
			this.labelControl3.Appearance.Options.UseFont = true;
			this.labelControl3.Appearance.Options.UseForeColor = true;
			this.labelControl3.Name = "labelControl3";
			// 
			// labelControl1
			// 
			resources.ApplyResources(this.labelControl1, "labelControl1");
			this.labelControl1.Appearance.Font = new System.Drawing.Font("Tahoma", 8F);
			this.labelControl1.Appearance.ForeColor = System.Drawing.Color.DodgerBlue;
			this.labelControl1.Appearance.Options.UseFont = true;
			this.labelControl1.Appearance.Options.UseForeColor = true;
			this.labelControl1.Name = "labelControl1";
			// 
			// chkedtUserAccessRight3
			// 
			resources.ApplyResources(this.chkedtUserAccessRight3, "chkedtUserAccessRight3");
			this.chkedtUserAccessRight3.Name = "chkedtUserAccessRight3";
			this.chkedtUserAccessRight3.Properties.AccessibleDescription = resources.GetString("chkedtUserAccessRight3.Properties.AccessibleDescription");
			this.chkedtUserAccessRight3.Properties.AccessibleName = resources.GetString("chkedtUserAccessRight3.Properties.AccessibleName");
			this.chkedtUserAccessRight3.Properties.AutoHeight = ((bool)(resources.GetObject("chkedtUserAccessRight3.Properties.AutoHeight")));
			this.chkedtUserAccessRight3.Properties.Caption = resources.GetString("chkedtUserAccessRight3.Properties.Caption");
			this.chkedtUserAccessRight3.CheckedChanged += new System.EventHandler(this.chkedtUserAccessRight3_CheckedChanged);
			// 
			// chkedtUserAccessRight2
			// 
			resources.ApplyResources(this.chkedtUserAccessRight2, "chkedtUserAccessRight2");
			this.chkedtUserAccessRight2.Name = "chkedtUserAccessRight2";
			this.chkedtUserAccessRight2.Properties.AccessibleDescription = resources.GetString("chkedtUserAccessRight2.Properties.AccessibleDescription");
			this.chkedtUserAccessRight2.Properties.AccessibleName = resources.GetString("chkedtUserAccessRight2.Properties.AccessibleName");
			this.chkedtUserAccessRight2.Properties.AutoHeight = ((bool)(resources.GetObject("chkedtUserAccessRight2.Properties.AutoHeight")));
			this.chkedtUserAccessRight2.Properties.Caption = resources.GetString("chkedtUserAccessRight2.Properties.Caption");
			this.chkedtUserAccessRight2.CheckedChanged += new System.EventHandler(this.chkedtUserAccessRight2_CheckedChanged);
			// 
			// chkedtUserAccessRight1
			// 
			resources.ApplyResources(this.chkedtUserAccessRight1, "chkedtUserAccessRight1");
			this.chkedtUserAccessRight1.Name = "chkedtUserAccessRight1";
			this.chkedtUserAccessRight1.Properties.AccessibleDescription = resources.GetString("chkedtUserAccessRight1.Properties.AccessibleDescription");
			this.chkedtUserAccessRight1.Properties.AccessibleName = resources.GetString("chkedtUserAccessRight1.Properties.AccessibleName");
			this.chkedtUserAccessRight1.Properties.AutoHeight = ((bool)(resources.GetObject("chkedtUserAccessRight1.Properties.AutoHeight")));
			this.chkedtUserAccessRight1.Properties.Caption = resources.GetString("chkedtUserAccessRight1.Properties.Caption");
			this.chkedtUserAccessRight1.CheckedChanged += new System.EventHandler(this.chkedtUserAccessRight1_CheckedChanged);
			// 
			// groupControl2
			// 
			resources.ApplyResources(this.groupControl2, "groupControl2");
			this.groupControl2.Controls.Add(this.chkedtIncludeAdmins3);
			this.groupControl2.Controls.Add(this.chkedtIncludeAdmins2);
			this.groupControl2.Controls.Add(this.labelControl4);
			this.groupControl2.Controls.Add(this.labelControl5);
			this.groupControl2.Controls.Add(this.labelControl6);
			this.groupControl2.Controls.Add(this.chkedtUserGroupAccessRight3);
			this.groupControl2.Controls.Add(this.chkedtUserGroupAccessRight2);
			this.groupControl2.Controls.Add(this.chkedtUserGroupAccessRight1);
			this.groupControl2.Name = "groupControl2";
			// 
			// chkedtIncludeAdmins3
			// 
			resources.ApplyResources(this.chkedtIncludeAdmins3, "chkedtIncludeAdmins3");
			this.chkedtIncludeAdmins3.Name = "chkedtIncludeAdmins3";
			this.chkedtIncludeAdmins3.Properties.AccessibleDescription = resources.GetString("chkedtIncludeAdmins3.Properties.AccessibleDescription");
			this.chkedtIncludeAdmins3.Properties.AccessibleName = resources.GetString("chkedtIncludeAdmins3.Properties.AccessibleName");
			this.chkedtIncludeAdmins3.Properties.AutoHeight = ((bool)(resources.GetObject("chkedtIncludeAdmins3.Properties.AutoHeight")));
			this.chkedtIncludeAdmins3.Properties.Caption = resources.GetString("chkedtIncludeAdmins3.Properties.Caption");
			// 
			// chkedtIncludeAdmins2
			// 
			resources.ApplyResources(this.chkedtIncludeAdmins2, "chkedtIncludeAdmins2");
			this.chkedtIncludeAdmins2.Name = "chkedtIncludeAdmins2";
			this.chkedtIncludeAdmins2.Properties.AccessibleDescription = resources.GetString("chkedtIncludeAdmins2.Properties.AccessibleDescription");
			this.chkedtIncludeAdmins2.Properties.AccessibleName = resources.GetString("chkedtIncludeAdmins2.Properties.AccessibleName");
			this.chkedtIncludeAdmins2.Properties.AutoHeight = ((bool)(resources.GetObject("chkedtIncludeAdmins2.Properties.AutoHeight")));
			this.chkedtIncludeAdmins2.Properties.Caption = resources.GetString("chkedtIncludeAdmins2.Properties.Caption");
			// 
			// labelControl4
			// 
			resources.ApplyResources(this.labelControl4, "labelControl4");
			this.labelControl4.Appearance.Font = new System.Drawing.Font("Tahoma", 8F);
			this.labelControl4.Appearance.ForeColor = System.Drawing.Color.DodgerBlue;
			this.labelControl4.Appearance.Options.UseFont = true;
			this.labelControl4.Appearance.Options.UseForeColor = true;
			this.labelControl4.Name = "labelControl4";
			// 
			// labelControl5
			// 
			resources.ApplyResources(this.labelControl5, "labelControl5");
			this.labelControl5.Appearance.Font = new System.Drawing.Font("Tahoma", 8F);
			this.labelControl5.Appearance.ForeColor = System.Drawing.Color.DodgerBlue;
			this.labelControl5.Appearance.Options.UseFont = true;
			this.labelControl5.Appearance.Options.UseForeColor = true;
			this.labelControl5.Name = "labelControl5";
			// 
			// labelControl6
			// 
			resources.ApplyResources(this.labelControl6, "labelControl6");
			this.labelControl6.Appearance.Font = new System.Drawing.Font("Tahoma", 8F);
			this.labelControl6.Appearance.ForeColor = System.Drawing.Color.DodgerBlue;
			this.labelControl6.Appearance.Options.UseFont = true;
			this.labelControl6.Appearance.Options.UseForeColor = true;
			this.labelControl6.Name = "labelControl6";
			// 
			// chkedtUserGroupAccessRight3
			// 
			resources.ApplyResources(this.chkedtUserGroupAccessRight3, "chkedtUserGroupAccessRight3");
			this.chkedtUserGroupAccessRight3.Name = "chkedtUserGroupAccessRight3";
			this.chkedtUserGroupAccessRight3.Properties.AccessibleDescription = resources.GetString("chkedtUserGroupAccessRight3.Properties.AccessibleDescription");
			this.chkedtUserGroupAccessRight3.Properties.AccessibleName = resources.GetString("chkedtUserGroupAccessRight3.Properties.AccessibleName");
			this.chkedtUserGroupAccessRight3.Properties.AutoHeight = ((bool)(resources.GetObject("chkedtUserGroupAccessRight3.Properties.AutoHeight")));
			this.chkedtUserGroupAccessRight3.Properties.Caption = resources.GetString("chkedtUserGroupAccessRight3.Properties.Caption");
			this.chkedtUserGroupAccessRight3.CheckedChanged += new System.EventHandler(this.chkedtUserGroupAccessRight3_CheckedChanged);
			// 
			// chkedtUserGroupAccessRight2
			// 
			resources.ApplyResources(this.chkedtUserGroupAccessRight2, "chkedtUserGroupAccessRight2");
			this.chkedtUserGroupAccessRight2.Name = "chkedtUserGroupAccessRight2";
			this.chkedtUserGroupAccessRight2.Properties.AccessibleDescription = resources.GetString("chkedtUserGroupAccessRight2.Properties.AccessibleDescription");
			this.chkedtUserGroupAccessRight2.Properties.AccessibleName = resources.GetString("chkedtUserGroupAccessRight2.Properties.AccessibleName");
			this.chkedtUserGroupAccessRight2.Properties.AutoHeight = ((bool)(resources.GetObject("chkedtUserGroupAccessRight2.Properties.AutoHeight")));
			this.chkedtUserGroupAccessRight2.Properties.Caption = resources.GetString("chkedtUserGroupAccessRight2.Properties.Caption");
			this.chkedtUserGroupAccessRight2.CheckedChanged += new System.EventHandler(this.chkedtUserGroupAccessRight2_CheckedChanged);
			// 
			// chkedtUserGroupAccessRight1
			// 
			resources.ApplyResources(this.chkedtUserGroupAccessRight1, "chkedtUserGroupAccessRight1");
			this.chkedtUserGroupAccessRight1.Name = "chkedtUserGroupAccessRight1";
			this.chkedtUserGroupAccessRight1.Properties.AccessibleDescription = resources.GetString("chkedtUserGroupAccessRight1.Properties.AccessibleDescription");
			this.chkedtUserGroupAccessRight1.Properties.AccessibleName = resources.GetString("chkedtUserGroupAccessRight1.Properties.AccessibleName");
			this.chkedtUserGroupAccessRight1.Properties.AutoHeight = ((bool)(resources.GetObject("chkedtUserGroupAccessRight1.Properties.AutoHeight")));
			this.chkedtUserGroupAccessRight1.Properties.Caption = resources.GetString("chkedtUserGroupAccessRight1.Properties.Caption");
			this.chkedtUserGroupAccessRight1.CheckedChanged += new System.EventHandler(this.chkedtUserGroupAccessRight1_CheckedChanged);
			// 
			// sBtnOK
			// 
			resources.ApplyResources(this.sBtnOK, "sBtnOK");
			this.sBtnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.sBtnOK.Name = "sBtnOK";
			this.sBtnOK.Click += new System.EventHandler(this.sBtnOK_Click);
			// 
			// XtraFormAccessRightOption
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.sBtnOK);
			this.Controls.Add(this.groupControl2);
			this.Controls.Add(this.groupControl1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "XtraFormAccessRightOption";
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
			((System.ComponentModel.ISupportInitialize)(this.groupControl1)).EndInit();
			this.groupControl1.ResumeLayout(false);
			this.groupControl1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.chkedtIncludeAdmin3.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.chkedtIncludeAdmin2.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.chkedtUserAccessRight3.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.chkedtUserAccessRight2.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.chkedtUserAccessRight1.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.groupControl2)).EndInit();
			this.groupControl2.ResumeLayout(false);
			this.groupControl2.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.chkedtIncludeAdmins3.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.chkedtIncludeAdmins2.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.chkedtUserGroupAccessRight3.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.chkedtUserGroupAccessRight2.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.chkedtUserGroupAccessRight1.Properties)).EndInit();
			this.ResumeLayout(false);
		}
		#endregion
	}
}
