namespace CYDETOR.TelroNex.GL.CashBook {
	partial class FormCashBookEntryRangeSet {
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormCashBookEntryRangeSet));
			this.lblAffectedRows = new System.Windows.Forms.Label();
			this.sbtnCancel = new DevExpress.XtraEditors.SimpleButton();
			this.sbtnOK = new DevExpress.XtraEditors.SimpleButton();
			this.panelControlBottom = new DevExpress.XtraEditors.PanelControl();
			this.panelControlCashBookDetail = new DevExpress.XtraEditors.PanelControl();
			this.chkEdtTaxType = new DevExpress.XtraEditors.CheckEdit();
			this.label1 = new System.Windows.Forms.Label();
			this.chkEdtProjNo = new DevExpress.XtraEditors.CheckEdit();
			this.edtAmount = new DevExpress.XtraEditors.TextEdit();
			this.luAccountNo = new DevExpress.XtraEditors.LookUpEdit();
			this.luTaxType = new DevExpress.XtraEditors.LookUpEdit();
			this.chkEdtDescription = new DevExpress.XtraEditors.CheckEdit();
			this.edtDescription = new DevExpress.XtraEditors.TextEdit();
			this.chkEdtDeptNo = new DevExpress.XtraEditors.CheckEdit();
			this.luProjNo = new DevExpress.XtraEditors.LookUpEdit();
			this.luDeptNo = new DevExpress.XtraEditors.LookUpEdit();
			this.chkEdtAmount = new DevExpress.XtraEditors.CheckEdit();
			this.chkEdtAccountNo = new DevExpress.XtraEditors.CheckEdit();
			this.panelControlCashBookIGDetail = new DevExpress.XtraEditors.PanelControl();
			this.chkEdtIGTaxPermitNo = new DevExpress.XtraEditors.CheckEdit();
			this.edtIGTaxPermitNo = new DevExpress.XtraEditors.TextEdit();
			this.edtIGCurrencyRate = new DevExpress.XtraEditors.TextEdit();
			this.chkEdtIGCurrencyRate = new DevExpress.XtraEditors.CheckEdit();
			this.chkEdtIGTaxType = new DevExpress.XtraEditors.CheckEdit();
			this.label2 = new System.Windows.Forms.Label();
			this.edtIGTaxableAmt = new DevExpress.XtraEditors.TextEdit();
			this.luIGTaxType = new DevExpress.XtraEditors.LookUpEdit();
			this.chkEdtIGTaxableAmt = new DevExpress.XtraEditors.CheckEdit();
			((System.ComponentModel.ISupportInitialize)(this.panelControlBottom)).BeginInit();
			this.panelControlBottom.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.panelControlCashBookDetail)).BeginInit();
			this.panelControlCashBookDetail.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.chkEdtTaxType.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.chkEdtProjNo.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.edtAmount.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.luAccountNo.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.luTaxType.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.chkEdtDescription.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.edtDescription.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.chkEdtDeptNo.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.luProjNo.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.luDeptNo.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.chkEdtAmount.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.chkEdtAccountNo.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.panelControlCashBookIGDetail)).BeginInit();
			this.panelControlCashBookIGDetail.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.chkEdtIGTaxPermitNo.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.edtIGTaxPermitNo.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.edtIGCurrencyRate.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.chkEdtIGCurrencyRate.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.chkEdtIGTaxType.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.edtIGTaxableAmt.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.luIGTaxType.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.chkEdtIGTaxableAmt.Properties)).BeginInit();
			this.SuspendLayout();
			// 
			// lblAffectedRows
			// 
			resources.ApplyResources(this.lblAffectedRows, "lblAffectedRows");
			this.lblAffectedRows.Name = "lblAffectedRows";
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
			// panelControlBottom
			// 
			this.panelControlBottom.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.panelControlBottom.Controls.Add(this.sbtnOK);
			this.panelControlBottom.Controls.Add(this.sbtnCancel);
			this.panelControlBottom.Controls.Add(this.lblAffectedRows);
			resources.ApplyResources(this.panelControlBottom, "panelControlBottom");
			this.panelControlBottom.Name = "panelControlBottom";
			// 
			// panelControlCashBookDetail
			// 
			this.panelControlCashBookDetail.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.panelControlCashBookDetail.Controls.Add(this.chkEdtTaxType);
			this.panelControlCashBookDetail.Controls.Add(this.label1);
			this.panelControlCashBookDetail.Controls.Add(this.chkEdtProjNo);
			this.panelControlCashBookDetail.Controls.Add(this.edtAmount);
			this.panelControlCashBookDetail.Controls.Add(this.luAccountNo);
			this.panelControlCashBookDetail.Controls.Add(this.luTaxType);
			this.panelControlCashBookDetail.Controls.Add(this.chkEdtDescription);
			this.panelControlCashBookDetail.Controls.Add(this.edtDescription);
			this.panelControlCashBookDetail.Controls.Add(this.chkEdtDeptNo);
			this.panelControlCashBookDetail.Controls.Add(this.luProjNo);
			this.panelControlCashBookDetail.Controls.Add(this.luDeptNo);
			this.panelControlCashBookDetail.Controls.Add(this.chkEdtAmount);
			this.panelControlCashBookDetail.Controls.Add(this.chkEdtAccountNo);
			resources.ApplyResources(this.panelControlCashBookDetail, "panelControlCashBookDetail");
			this.panelControlCashBookDetail.Name = "panelControlCashBookDetail";
			// 
			// chkEdtTaxType
			// 
			resources.ApplyResources(this.chkEdtTaxType, "chkEdtTaxType");
			this.chkEdtTaxType.Name = "chkEdtTaxType";
			this.chkEdtTaxType.Properties.Caption = resources.GetString("chkEdtTaxType.Properties.Caption");
			// 
			// label1
			// 
			resources.ApplyResources(this.label1, "label1");
			this.label1.Name = "label1";
			// 
			// chkEdtProjNo
			// 
			resources.ApplyResources(this.chkEdtProjNo, "chkEdtProjNo");
			this.chkEdtProjNo.Name = "chkEdtProjNo";
			this.chkEdtProjNo.Properties.Caption = resources.GetString("chkEdtProjNo.Properties.Caption");
			// 
			// edtAmount
			// 
			resources.ApplyResources(this.edtAmount, "edtAmount");
			this.edtAmount.Name = "edtAmount";
			// 
			// luAccountNo
			// 
			resources.ApplyResources(this.luAccountNo, "luAccountNo");
			this.luAccountNo.Name = "luAccountNo";
			this.luAccountNo.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("luAccountNo.Properties.Buttons"))))});
			// 
			// luTaxType
			// 
			resources.ApplyResources(this.luTaxType, "luTaxType");
			this.luTaxType.Name = "luTaxType";
			this.luTaxType.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("luTaxType.Properties.Buttons"))))});
			// 
			// chkEdtDescription
			// 
			resources.ApplyResources(this.chkEdtDescription, "chkEdtDescription");
			this.chkEdtDescription.Name = "chkEdtDescription";
			this.chkEdtDescription.Properties.Caption = resources.GetString("chkEdtDescription.Properties.Caption");
			// 
			// edtDescription
			// 
			resources.ApplyResources(this.edtDescription, "edtDescription");
			this.edtDescription.Name = "edtDescription";
			// 
			// chkEdtDeptNo
			// 
			resources.ApplyResources(this.chkEdtDeptNo, "chkEdtDeptNo");
			this.chkEdtDeptNo.Name = "chkEdtDeptNo";
			this.chkEdtDeptNo.Properties.Caption = resources.GetString("chkEdtDeptNo.Properties.Caption");
			// 
			// luProjNo
			// 
			resources.ApplyResources(this.luProjNo, "luProjNo");
			this.luProjNo.Name = "luProjNo";
			this.luProjNo.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("luProjNo.Properties.Buttons"))))});
			// 
			// luDeptNo
			// 
			resources.ApplyResources(this.luDeptNo, "luDeptNo");
			this.luDeptNo.Name = "luDeptNo";
			this.luDeptNo.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("luDeptNo.Properties.Buttons"))))});
			// 
			// chkEdtAmount
			// 
			resources.ApplyResources(this.chkEdtAmount, "chkEdtAmount");
			this.chkEdtAmount.Name = "chkEdtAmount";
			this.chkEdtAmount.Properties.Caption = resources.GetString("chkEdtAmount.Properties.Caption");
			// 
			// chkEdtAccountNo
			// 
			resources.ApplyResources(this.chkEdtAccountNo, "chkEdtAccountNo");
			this.chkEdtAccountNo.Name = "chkEdtAccountNo";
			this.chkEdtAccountNo.Properties.Caption = resources.GetString("chkEdtAccountNo.Properties.Caption");
			// 
			// panelControlCashBookIGDetail
			// 
			this.panelControlCashBookIGDetail.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.panelControlCashBookIGDetail.Controls.Add(this.chkEdtIGTaxPermitNo);
			this.panelControlCashBookIGDetail.Controls.Add(this.edtIGTaxPermitNo);
			this.panelControlCashBookIGDetail.Controls.Add(this.edtIGCurrencyRate);
			this.panelControlCashBookIGDetail.Controls.Add(this.chkEdtIGCurrencyRate);
			this.panelControlCashBookIGDetail.Controls.Add(this.chkEdtIGTaxType);
			this.panelControlCashBookIGDetail.Controls.Add(this.label2);
			this.panelControlCashBookIGDetail.Controls.Add(this.edtIGTaxableAmt);
			this.panelControlCashBookIGDetail.Controls.Add(this.luIGTaxType);
			this.panelControlCashBookIGDetail.Controls.Add(this.chkEdtIGTaxableAmt);
			resources.ApplyResources(this.panelControlCashBookIGDetail, "panelControlCashBookIGDetail");
			this.panelControlCashBookIGDetail.Name = "panelControlCashBookIGDetail";
			// 
			// chkEdtIGTaxPermitNo
			// 
			resources.ApplyResources(this.chkEdtIGTaxPermitNo, "chkEdtIGTaxPermitNo");
			this.chkEdtIGTaxPermitNo.Name = "chkEdtIGTaxPermitNo";
			this.chkEdtIGTaxPermitNo.Properties.Caption = resources.GetString("chkEdtIGTaxPermitNo.Properties.Caption");
			// 
			// edtIGTaxPermitNo
			// 
			resources.ApplyResources(this.edtIGTaxPermitNo, "edtIGTaxPermitNo");
			this.edtIGTaxPermitNo.Name = "edtIGTaxPermitNo";
			// 
			// edtIGCurrencyRate
			// 
			resources.ApplyResources(this.edtIGCurrencyRate, "edtIGCurrencyRate");
			this.edtIGCurrencyRate.Name = "edtIGCurrencyRate";
			// 
			// chkEdtIGCurrencyRate
			// 
			resources.ApplyResources(this.chkEdtIGCurrencyRate, "chkEdtIGCurrencyRate");
			this.chkEdtIGCurrencyRate.Name = "chkEdtIGCurrencyRate";
			this.chkEdtIGCurrencyRate.Properties.Caption = resources.GetString("chkEdtIGCurrencyRate.Properties.Caption");
			// 
			// chkEdtIGTaxType
			// 
			resources.ApplyResources(this.chkEdtIGTaxType, "chkEdtIGTaxType");
			this.chkEdtIGTaxType.Name = "chkEdtIGTaxType";
			this.chkEdtIGTaxType.Properties.Caption = resources.GetString("chkEdtIGTaxType.Properties.Caption");
			// 
			// label2
			// 
			resources.ApplyResources(this.label2, "label2");
			this.label2.Name = "label2";
			// 
			// edtIGTaxableAmt
			// 
			resources.ApplyResources(this.edtIGTaxableAmt, "edtIGTaxableAmt");
			this.edtIGTaxableAmt.Name = "edtIGTaxableAmt";
			// 
			// luIGTaxType
			// 
			resources.ApplyResources(this.luIGTaxType, "luIGTaxType");
			this.luIGTaxType.Name = "luIGTaxType";
			this.luIGTaxType.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("luIGTaxType.Properties.Buttons"))))});
			// 
			// chkEdtIGTaxableAmt
			// 
			resources.ApplyResources(this.chkEdtIGTaxableAmt, "chkEdtIGTaxableAmt");
			this.chkEdtIGTaxableAmt.Name = "chkEdtIGTaxableAmt";
			this.chkEdtIGTaxableAmt.Properties.Caption = resources.GetString("chkEdtIGTaxableAmt.Properties.Caption");
			// 
			// FormCashBookEntryRangeSet
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.CancelButton = this.sbtnCancel;
			this.Controls.Add(this.panelControlBottom);
			this.Controls.Add(this.panelControlCashBookDetail);
			this.Controls.Add(this.panelControlCashBookIGDetail);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FormCashBookEntryRangeSet";
			this.Load += new System.EventHandler(this.FormStockDocumentBulkSet_Load);
			((System.ComponentModel.ISupportInitialize)(this.panelControlBottom)).EndInit();
			this.panelControlBottom.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.panelControlCashBookDetail)).EndInit();
			this.panelControlCashBookDetail.ResumeLayout(false);
			this.panelControlCashBookDetail.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.chkEdtTaxType.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.chkEdtProjNo.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.edtAmount.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.luAccountNo.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.luTaxType.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.chkEdtDescription.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.edtDescription.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.chkEdtDeptNo.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.luProjNo.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.luDeptNo.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.chkEdtAmount.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.chkEdtAccountNo.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.panelControlCashBookIGDetail)).EndInit();
			this.panelControlCashBookIGDetail.ResumeLayout(false);
			this.panelControlCashBookIGDetail.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.chkEdtIGTaxPermitNo.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.edtIGTaxPermitNo.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.edtIGCurrencyRate.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.chkEdtIGCurrencyRate.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.chkEdtIGTaxType.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.edtIGTaxableAmt.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.luIGTaxType.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.chkEdtIGTaxableAmt.Properties)).EndInit();
			this.ResumeLayout(false);

		}

		#endregion

		private System.Windows.Forms.Label lblAffectedRows;
		private DevExpress.XtraEditors.SimpleButton sbtnCancel;
		private DevExpress.XtraEditors.SimpleButton sbtnOK;
		private DevExpress.XtraEditors.PanelControl panelControlBottom;
		private DevExpress.XtraEditors.PanelControl panelControlCashBookDetail;
		private DevExpress.XtraEditors.CheckEdit chkEdtTaxType;
		private System.Windows.Forms.Label label1;
		private DevExpress.XtraEditors.CheckEdit chkEdtProjNo;
		private DevExpress.XtraEditors.TextEdit edtAmount;
		private DevExpress.XtraEditors.LookUpEdit luAccountNo;
		private DevExpress.XtraEditors.LookUpEdit luTaxType;
		private DevExpress.XtraEditors.CheckEdit chkEdtDescription;
		private DevExpress.XtraEditors.TextEdit edtDescription;
		private DevExpress.XtraEditors.CheckEdit chkEdtDeptNo;
		private DevExpress.XtraEditors.LookUpEdit luProjNo;
		private DevExpress.XtraEditors.LookUpEdit luDeptNo;
		private DevExpress.XtraEditors.CheckEdit chkEdtAmount;
		private DevExpress.XtraEditors.CheckEdit chkEdtAccountNo;
		private DevExpress.XtraEditors.PanelControl panelControlCashBookIGDetail;
		private DevExpress.XtraEditors.CheckEdit chkEdtIGTaxType;
		private System.Windows.Forms.Label label2;
		private DevExpress.XtraEditors.TextEdit edtIGTaxableAmt;
		private DevExpress.XtraEditors.LookUpEdit luIGTaxType;
		private DevExpress.XtraEditors.CheckEdit chkEdtIGTaxableAmt;
		private DevExpress.XtraEditors.TextEdit edtIGCurrencyRate;
		private DevExpress.XtraEditors.CheckEdit chkEdtIGCurrencyRate;
		private DevExpress.XtraEditors.CheckEdit chkEdtIGTaxPermitNo;
		private DevExpress.XtraEditors.TextEdit edtIGTaxPermitNo;
	}
}
