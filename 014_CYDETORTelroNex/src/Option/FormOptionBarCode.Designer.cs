using CYDETOR.Data;
using CYDETOR.TelroNex.RegistryID.BarCode;

namespace CYDETOR.TelroNex.Option {
	partial class FormOptionBarCode {
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing) {
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormOptionBarCode));
			this.pnlBarCode = new DevExpress.XtraEditors.PanelControl();
			this.groupBox1 = new DevExpress.XtraEditors.GroupControl();
			this.ckEdtAllowDuplicateBarCode = new DevExpress.XtraEditors.CheckEdit();
			this.ckEdtAutomaticMergeSameItemCode = new DevExpress.XtraEditors.CheckEdit();
			this.ckEdtAllowPartialMatching = new DevExpress.XtraEditors.CheckEdit();
			this.label3 = new DevExpress.XtraEditors.LabelControl();
			this.rdGrpScanMode = new DevExpress.XtraEditors.RadioGroup();
			this.labelRecognizeInputString = new System.Windows.Forms.Label();
			this.edtQtySeparator = new DevExpress.XtraEditors.TextEdit();
			this.label1 = new System.Windows.Forms.Label();
			this.ckEdtEnableBarCode = new DevExpress.XtraEditors.CheckEdit();
			((System.ComponentModel.ISupportInitialize)(this.pnlBarCode)).BeginInit();
			this.pnlBarCode.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.groupBox1)).BeginInit();
			this.groupBox1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.ckEdtAllowDuplicateBarCode.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ckEdtAutomaticMergeSameItemCode.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ckEdtAllowPartialMatching.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.rdGrpScanMode.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.edtQtySeparator.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ckEdtEnableBarCode.Properties)).BeginInit();
			this.SuspendLayout();
			// 
			// pnlBarCode
			// 
			this.pnlBarCode.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.pnlBarCode.Controls.Add(this.groupBox1);
			resources.ApplyResources(this.pnlBarCode, "pnlBarCode");
			this.pnlBarCode.Name = "pnlBarCode";
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.ckEdtAllowDuplicateBarCode);
			this.groupBox1.Controls.Add(this.ckEdtAutomaticMergeSameItemCode);
			this.groupBox1.Controls.Add(this.ckEdtAllowPartialMatching);
			this.groupBox1.Controls.Add(this.label3);
			this.groupBox1.Controls.Add(this.rdGrpScanMode);
			this.groupBox1.Controls.Add(this.labelRecognizeInputString);
			this.groupBox1.Controls.Add(this.edtQtySeparator);
			this.groupBox1.Controls.Add(this.label1);
			this.groupBox1.Controls.Add(this.ckEdtEnableBarCode);
            resources.ApplyResources(this.groupBox1, "groupBox1");
			this.groupBox1.Name = "groupBox1";
			// 
			// ckEdtAllowDuplicateBarCode
			// 
            resources.ApplyResources(this.ckEdtAllowDuplicateBarCode, "ckEdtAllowDuplicateBarCode");
			this.ckEdtAllowDuplicateBarCode.Name = "ckEdtAllowDuplicateBarCode";
			this.ckEdtAllowDuplicateBarCode.Properties.Caption = resources.GetString("ckEdtAllowDuplicateBarCode.Properties.Caption");
            this.ckEdtAllowDuplicateBarCode.CheckedChanged += new System.EventHandler(this.Modified);
			// 
			// ckEdtAutomaticMergeSameItemCode
			// 
            resources.ApplyResources(this.ckEdtAutomaticMergeSameItemCode, "ckEdtAutomaticMergeSameItemCode");
			this.ckEdtAutomaticMergeSameItemCode.Name = "ckEdtAutomaticMergeSameItemCode";
			this.ckEdtAutomaticMergeSameItemCode.Properties.Caption = resources.GetString("ckEdtAutomaticMergeSameItemCode.Properties.Caption");
            this.ckEdtAutomaticMergeSameItemCode.CheckedChanged += new System.EventHandler(this.Modified);
			// 
			// ckEdtAllowPartialMatching
			// 
            resources.ApplyResources(this.ckEdtAllowPartialMatching, "ckEdtAllowPartialMatching");
			this.ckEdtAllowPartialMatching.Name = "ckEdtAllowPartialMatching";
			this.ckEdtAllowPartialMatching.Properties.Caption = resources.GetString("ckEdtAllowPartialMatching.Properties.Caption");
            this.ckEdtAllowPartialMatching.CheckedChanged += new System.EventHandler(this.Modified);
			// 
			// label3
			// 
			this.label3.Appearance.ForeColor = ((System.Drawing.Color)(resources.GetObject("label3.Appearance.ForeColor")));
			this.label3.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Top;
			this.label3.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
            resources.ApplyResources(this.label3, "label3");
			this.label3.Name = "label3";
			// 
			// rdGrpScanMode
			// 
            resources.ApplyResources(this.rdGrpScanMode, "rdGrpScanMode");
			this.rdGrpScanMode.Name = "rdGrpScanMode";
			this.rdGrpScanMode.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem(resources.GetObject("rdGrpScanMode.Properties.Items"), resources.GetString("rdGrpScanMode.Properties.Items1")),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(resources.GetObject("rdGrpScanMode.Properties.Items2"), resources.GetString("rdGrpScanMode.Properties.Items3")),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(resources.GetObject("rdGrpScanMode.Properties.Items4"), resources.GetString("rdGrpScanMode.Properties.Items5"))});
            this.rdGrpScanMode.SelectedIndexChanged += new System.EventHandler(this.Modified);
			// 
			// labelRecognizeInputString
			// 
            resources.ApplyResources(this.labelRecognizeInputString, "labelRecognizeInputString");
			this.labelRecognizeInputString.Name = "labelRecognizeInputString";
			// 
			// edtQtySeparator
			// 
            resources.ApplyResources(this.edtQtySeparator, "edtQtySeparator");
			this.edtQtySeparator.Name = "edtQtySeparator";
			this.edtQtySeparator.Properties.MaxLength = 1;
            this.edtQtySeparator.EditValueChanged += new System.EventHandler(this.Modified);
			// 
			// label1
			// 
            resources.ApplyResources(this.label1, "label1");
			this.label1.Name = "label1";
			// 
			// ckEdtEnableBarCode
			// 
            resources.ApplyResources(this.ckEdtEnableBarCode, "ckEdtEnableBarCode");
			this.ckEdtEnableBarCode.Name = "ckEdtEnableBarCode";
			this.ckEdtEnableBarCode.Properties.Caption = resources.GetString("ckEdtEnableBarCode.Properties.Caption");
            this.ckEdtEnableBarCode.CheckedChanged += new System.EventHandler(this.ckEdtEnableBarCode_CheckedChanged);
			// 
			// FormOptionBarCode
			// 
            resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.Controls.Add(this.pnlBarCode);
			this.Name = "FormOptionBarCode";
			((System.ComponentModel.ISupportInitialize)(this.pnlBarCode)).EndInit();
			this.pnlBarCode.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.groupBox1)).EndInit();
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.ckEdtAllowDuplicateBarCode.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ckEdtAutomaticMergeSameItemCode.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ckEdtAllowPartialMatching.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.rdGrpScanMode.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.edtQtySeparator.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ckEdtEnableBarCode.Properties)).EndInit();
			this.ResumeLayout(false);

		}

		#endregion

		private DevExpress.XtraEditors.CheckEdit ckEdtAllowDuplicateBarCode;
		private DevExpress.XtraEditors.CheckEdit ckEdtAllowPartialMatching;
		private DevExpress.XtraEditors.CheckEdit ckEdtAutomaticMergeSameItemCode;
		private DevExpress.XtraEditors.CheckEdit ckEdtEnableBarCode;
		private DevExpress.XtraEditors.GroupControl groupBox1;
		private DevExpress.XtraEditors.PanelControl pnlBarCode;
		private DevExpress.XtraEditors.RadioGroup rdGrpScanMode;
		private DevExpress.XtraEditors.TextEdit edtQtySeparator;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label labelRecognizeInputString;
		private DevExpress.XtraEditors.LabelControl label3;
	}
}
