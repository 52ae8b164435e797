using CYDETOR.Utils;
using CYDETOR.TelroNex;
using CYDETOR.Data;

namespace CYDETOR.TelroNex.ImportExport.ImportFromExcel.Debtor {
    partial class FormImportDebtorRangeSet {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormImportDebtorRangeSet));
            this.label1 = new System.Windows.Forms.Label();
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.cbHasBonusPoint = new DevExpress.XtraEditors.ComboBoxEdit();
            this.lblAffectedRows = new System.Windows.Forms.Label();
            this.sbtnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.sbtnOK = new DevExpress.XtraEditors.SimpleButton();
            this.txtDetailDiscount = new DevExpress.XtraEditors.TextEdit();
            this.txtDiscountPercent = new DevExpress.XtraEditors.TextEdit();
            this.txtOverdueLimit = new DevExpress.XtraEditors.TextEdit();
            this.txtCreditLimit = new DevExpress.XtraEditors.TextEdit();
            this.txtCompanyName = new DevExpress.XtraEditors.TextEdit();
            this.lookUpEditStatementType = new DevExpress.XtraEditors.LookUpEdit();
            this.lookUpEditTaxType = new DevExpress.XtraEditors.LookUpEdit();
            this.lookUpEditCurrency = new DevExpress.XtraEditors.LookUpEdit();
            this.lookUpEditPriceCategory = new DevExpress.XtraEditors.LookUpEdit();
            this.lookUpEditDisplayTerm = new DevExpress.XtraEditors.LookUpEdit();
            this.lookUpEditDebtorType = new DevExpress.XtraEditors.LookUpEdit();
            this.lookUpEditSalesAgent = new DevExpress.XtraEditors.LookUpEdit();
            this.lookUpEditArea = new DevExpress.XtraEditors.LookUpEdit();
            this.chkedtDetailDiscount = new DevExpress.XtraEditors.CheckEdit();
            this.chkedtDiscountPercent = new DevExpress.XtraEditors.CheckEdit();
            this.chkedtStatementType = new DevExpress.XtraEditors.CheckEdit();
            this.chkedtAgingOn = new DevExpress.XtraEditors.CheckEdit();
            this.chkedtOverdueLimit = new DevExpress.XtraEditors.CheckEdit();
            this.chkedtHasBonusPoint = new DevExpress.XtraEditors.CheckEdit();
            this.chkedtTaxType = new DevExpress.XtraEditors.CheckEdit();
            this.chkedtPriceCategory = new DevExpress.XtraEditors.CheckEdit();
            this.chkedtCurrencyCode = new DevExpress.XtraEditors.CheckEdit();
            this.chkedtCreditLimit = new DevExpress.XtraEditors.CheckEdit();
            this.chkedtDisplayTerm = new DevExpress.XtraEditors.CheckEdit();
            this.chkedtDebtorType = new DevExpress.XtraEditors.CheckEdit();
            this.chkedtSalesAgent = new DevExpress.XtraEditors.CheckEdit();
            this.chkedtAreaCode = new DevExpress.XtraEditors.CheckEdit();
            this.chkedtCompanyName = new DevExpress.XtraEditors.CheckEdit();
            this.lookUpEditAgingOn = new DevExpress.XtraEditors.LookUpEdit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbHasBonusPoint.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDetailDiscount.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDiscountPercent.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtOverdueLimit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCreditLimit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCompanyName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEditStatementType.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEditTaxType.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEditCurrency.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEditPriceCategory.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEditDisplayTerm.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEditDebtorType.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEditSalesAgent.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEditArea.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtDetailDiscount.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtDiscountPercent.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtStatementType.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtAgingOn.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtOverdueLimit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtHasBonusPoint.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtTaxType.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtPriceCategory.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtCurrencyCode.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtCreditLimit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtDisplayTerm.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtDebtorType.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtSalesAgent.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtAreaCode.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtCompanyName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEditAgingOn.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.Name = "label1";
            // 
            // panelControl1
            // 
            this.panelControl1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl1.Controls.Add(this.cbHasBonusPoint);
            this.panelControl1.Controls.Add(this.lblAffectedRows);
            this.panelControl1.Controls.Add(this.sbtnCancel);
            this.panelControl1.Controls.Add(this.sbtnOK);
            this.panelControl1.Controls.Add(this.txtDetailDiscount);
            this.panelControl1.Controls.Add(this.txtDiscountPercent);
            this.panelControl1.Controls.Add(this.txtOverdueLimit);
            this.panelControl1.Controls.Add(this.txtCreditLimit);
            this.panelControl1.Controls.Add(this.txtCompanyName);
            this.panelControl1.Controls.Add(this.lookUpEditStatementType);
            this.panelControl1.Controls.Add(this.lookUpEditTaxType);
            this.panelControl1.Controls.Add(this.lookUpEditCurrency);
            this.panelControl1.Controls.Add(this.lookUpEditPriceCategory);
            this.panelControl1.Controls.Add(this.lookUpEditDisplayTerm);
            this.panelControl1.Controls.Add(this.lookUpEditDebtorType);
            this.panelControl1.Controls.Add(this.lookUpEditSalesAgent);
            this.panelControl1.Controls.Add(this.lookUpEditArea);
            this.panelControl1.Controls.Add(this.chkedtDetailDiscount);
            this.panelControl1.Controls.Add(this.chkedtDiscountPercent);
            this.panelControl1.Controls.Add(this.chkedtStatementType);
            this.panelControl1.Controls.Add(this.chkedtAgingOn);
            this.panelControl1.Controls.Add(this.chkedtOverdueLimit);
            this.panelControl1.Controls.Add(this.chkedtHasBonusPoint);
            this.panelControl1.Controls.Add(this.chkedtTaxType);
            this.panelControl1.Controls.Add(this.chkedtPriceCategory);
            this.panelControl1.Controls.Add(this.chkedtCurrencyCode);
            this.panelControl1.Controls.Add(this.chkedtCreditLimit);
            this.panelControl1.Controls.Add(this.chkedtDisplayTerm);
            this.panelControl1.Controls.Add(this.chkedtDebtorType);
            this.panelControl1.Controls.Add(this.chkedtSalesAgent);
            this.panelControl1.Controls.Add(this.chkedtAreaCode);
            this.panelControl1.Controls.Add(this.chkedtCompanyName);
            this.panelControl1.Controls.Add(this.label1);
            this.panelControl1.Controls.Add(this.lookUpEditAgingOn);
            resources.ApplyResources(this.panelControl1, "panelControl1");
            this.panelControl1.Name = "panelControl1";
            // 
            // cbHasBonusPoint
            // 
            resources.ApplyResources(this.cbHasBonusPoint, "cbHasBonusPoint");
            this.cbHasBonusPoint.Name = "cbHasBonusPoint";
            this.cbHasBonusPoint.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cbHasBonusPoint.Properties.Buttons"))))});
            this.cbHasBonusPoint.Properties.Items.AddRange(new object[] {
            resources.GetString("cbHasBonusPoint.Properties.Items"),
            resources.GetString("cbHasBonusPoint.Properties.Items1")});
            this.cbHasBonusPoint.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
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
            // txtDetailDiscount
            // 
            resources.ApplyResources(this.txtDetailDiscount, "txtDetailDiscount");
            this.txtDetailDiscount.Name = "txtDetailDiscount";
            // 
            // txtDiscountPercent
            // 
            resources.ApplyResources(this.txtDiscountPercent, "txtDiscountPercent");
            this.txtDiscountPercent.Name = "txtDiscountPercent";
            this.txtDiscountPercent.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.TextBox_KeyPress);
            // 
            // txtOverdueLimit
            // 
            resources.ApplyResources(this.txtOverdueLimit, "txtOverdueLimit");
            this.txtOverdueLimit.Name = "txtOverdueLimit";
            this.txtOverdueLimit.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.TextBox_KeyPress);
            // 
            // txtCreditLimit
            // 
            resources.ApplyResources(this.txtCreditLimit, "txtCreditLimit");
            this.txtCreditLimit.Name = "txtCreditLimit";
            this.txtCreditLimit.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.TextBox_KeyPress);
            // 
            // txtCompanyName
            // 
            resources.ApplyResources(this.txtCompanyName, "txtCompanyName");
            this.txtCompanyName.Name = "txtCompanyName";
            // 
            // lookUpEditStatementType
            // 
            resources.ApplyResources(this.lookUpEditStatementType, "lookUpEditStatementType");
            this.lookUpEditStatementType.Name = "lookUpEditStatementType";
            this.lookUpEditStatementType.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("lookUpEditStatementType.Properties.Buttons"))))});
            this.lookUpEditStatementType.Properties.NullText = resources.GetString("lookUpEditStatementType.Properties.NullText");
            // 
            // lookUpEditTaxType
            // 
            resources.ApplyResources(this.lookUpEditTaxType, "lookUpEditTaxType");
            this.lookUpEditTaxType.Name = "lookUpEditTaxType";
            this.lookUpEditTaxType.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("lookUpEditTaxType.Properties.Buttons"))))});
            this.lookUpEditTaxType.Properties.NullText = resources.GetString("lookUpEditTaxType.Properties.NullText");
            // 
            // lookUpEditCurrency
            // 
            resources.ApplyResources(this.lookUpEditCurrency, "lookUpEditCurrency");
            this.lookUpEditCurrency.Name = "lookUpEditCurrency";
            this.lookUpEditCurrency.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("lookUpEditCurrency.Properties.Buttons"))))});
            this.lookUpEditCurrency.Properties.NullText = resources.GetString("lookUpEditCurrency.Properties.NullText");
            // 
            // lookUpEditPriceCategory
            // 
            resources.ApplyResources(this.lookUpEditPriceCategory, "lookUpEditPriceCategory");
            this.lookUpEditPriceCategory.Name = "lookUpEditPriceCategory";
            this.lookUpEditPriceCategory.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("lookUpEditPriceCategory.Properties.Buttons"))))});
            this.lookUpEditPriceCategory.Properties.NullText = resources.GetString("lookUpEditPriceCategory.Properties.NullText");
            // 
            // lookUpEditDisplayTerm
            // 
            resources.ApplyResources(this.lookUpEditDisplayTerm, "lookUpEditDisplayTerm");
            this.lookUpEditDisplayTerm.Name = "lookUpEditDisplayTerm";
            this.lookUpEditDisplayTerm.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("lookUpEditDisplayTerm.Properties.Buttons"))))});
            this.lookUpEditDisplayTerm.Properties.NullText = resources.GetString("lookUpEditDisplayTerm.Properties.NullText");
            // 
            // lookUpEditDebtorType
            // 
            resources.ApplyResources(this.lookUpEditDebtorType, "lookUpEditDebtorType");
            this.lookUpEditDebtorType.Name = "lookUpEditDebtorType";
            this.lookUpEditDebtorType.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("lookUpEditDebtorType.Properties.Buttons"))))});
            this.lookUpEditDebtorType.Properties.NullText = resources.GetString("lookUpEditDebtorType.Properties.NullText");
            // 
            // lookUpEditSalesAgent
            // 
            resources.ApplyResources(this.lookUpEditSalesAgent, "lookUpEditSalesAgent");
            this.lookUpEditSalesAgent.Name = "lookUpEditSalesAgent";
            this.lookUpEditSalesAgent.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("lookUpEditSalesAgent.Properties.Buttons"))))});
            this.lookUpEditSalesAgent.Properties.NullText = resources.GetString("lookUpEditSalesAgent.Properties.NullText");
            // 
            // lookUpEditArea
            // 
            resources.ApplyResources(this.lookUpEditArea, "lookUpEditArea");
            this.lookUpEditArea.Name = "lookUpEditArea";
            this.lookUpEditArea.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("lookUpEditArea.Properties.Buttons"))))});
            this.lookUpEditArea.Properties.NullText = resources.GetString("lookUpEditArea.Properties.NullText");
            // 
            // chkedtDetailDiscount
            // 
            resources.ApplyResources(this.chkedtDetailDiscount, "chkedtDetailDiscount");
            this.chkedtDetailDiscount.Name = "chkedtDetailDiscount";
            this.chkedtDetailDiscount.Properties.Caption = resources.GetString("chkedtDetailDiscount.Properties.Caption");
            // 
            // chkedtDiscountPercent
            // 
            resources.ApplyResources(this.chkedtDiscountPercent, "chkedtDiscountPercent");
            this.chkedtDiscountPercent.Name = "chkedtDiscountPercent";
            this.chkedtDiscountPercent.Properties.Caption = resources.GetString("chkedtDiscountPercent.Properties.Caption");
            // 
            // chkedtStatementType
            // 
            resources.ApplyResources(this.chkedtStatementType, "chkedtStatementType");
            this.chkedtStatementType.Name = "chkedtStatementType";
            this.chkedtStatementType.Properties.Caption = resources.GetString("chkedtStatementType.Properties.Caption");
            // 
            // chkedtAgingOn
            // 
            resources.ApplyResources(this.chkedtAgingOn, "chkedtAgingOn");
            this.chkedtAgingOn.Name = "chkedtAgingOn";
            this.chkedtAgingOn.Properties.Caption = resources.GetString("chkedtAgingOn.Properties.Caption");
            // 
            // chkedtOverdueLimit
            // 
            resources.ApplyResources(this.chkedtOverdueLimit, "chkedtOverdueLimit");
            this.chkedtOverdueLimit.Name = "chkedtOverdueLimit";
            this.chkedtOverdueLimit.Properties.Caption = resources.GetString("chkedtOverdueLimit.Properties.Caption");
            // 
            // chkedtHasBonusPoint
            // 
            resources.ApplyResources(this.chkedtHasBonusPoint, "chkedtHasBonusPoint");
            this.chkedtHasBonusPoint.Name = "chkedtHasBonusPoint";
            this.chkedtHasBonusPoint.Properties.Caption = resources.GetString("chkedtHasBonusPoint.Properties.Caption");
            // 
            // chkedtTaxType
            // 
            resources.ApplyResources(this.chkedtTaxType, "chkedtTaxType");
            this.chkedtTaxType.Name = "chkedtTaxType";
            this.chkedtTaxType.Properties.Caption = resources.GetString("chkedtTaxType.Properties.Caption");
            // 
            // chkedtPriceCategory
            // 
            resources.ApplyResources(this.chkedtPriceCategory, "chkedtPriceCategory");
            this.chkedtPriceCategory.Name = "chkedtPriceCategory";
            this.chkedtPriceCategory.Properties.Caption = resources.GetString("chkedtPriceCategory.Properties.Caption");
            // 
            // chkedtCurrencyCode
            // 
            resources.ApplyResources(this.chkedtCurrencyCode, "chkedtCurrencyCode");
            this.chkedtCurrencyCode.Name = "chkedtCurrencyCode";
            this.chkedtCurrencyCode.Properties.Caption = resources.GetString("chkedtCurrencyCode.Properties.Caption");
            // 
            // chkedtCreditLimit
            // 
            resources.ApplyResources(this.chkedtCreditLimit, "chkedtCreditLimit");
            this.chkedtCreditLimit.Name = "chkedtCreditLimit";
            this.chkedtCreditLimit.Properties.Caption = resources.GetString("chkedtCreditLimit.Properties.Caption");
            // 
            // chkedtDisplayTerm
            // 
            resources.ApplyResources(this.chkedtDisplayTerm, "chkedtDisplayTerm");
            this.chkedtDisplayTerm.Name = "chkedtDisplayTerm";
            this.chkedtDisplayTerm.Properties.Caption = resources.GetString("chkedtDisplayTerm.Properties.Caption");
            // 
            // chkedtDebtorType
            // 
            resources.ApplyResources(this.chkedtDebtorType, "chkedtDebtorType");
            this.chkedtDebtorType.Name = "chkedtDebtorType";
            this.chkedtDebtorType.Properties.Caption = resources.GetString("chkedtDebtorType.Properties.Caption");
            // 
            // chkedtSalesAgent
            // 
            resources.ApplyResources(this.chkedtSalesAgent, "chkedtSalesAgent");
            this.chkedtSalesAgent.Name = "chkedtSalesAgent";
            this.chkedtSalesAgent.Properties.Caption = resources.GetString("chkedtSalesAgent.Properties.Caption");
            // 
            // chkedtAreaCode
            // 
            resources.ApplyResources(this.chkedtAreaCode, "chkedtAreaCode");
            this.chkedtAreaCode.Name = "chkedtAreaCode";
            this.chkedtAreaCode.Properties.Caption = resources.GetString("chkedtAreaCode.Properties.Caption");
            // 
            // chkedtCompanyName
            // 
            resources.ApplyResources(this.chkedtCompanyName, "chkedtCompanyName");
            this.chkedtCompanyName.Name = "chkedtCompanyName";
            this.chkedtCompanyName.Properties.Caption = resources.GetString("chkedtCompanyName.Properties.Caption");
            resources.ApplyResources(this.lookUpEditAgingOn, "lookUpEditAgingOn");
            this.lookUpEditAgingOn.Name = "lookUpEditAgingOn";
            this.lookUpEditAgingOn.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("lookUpEditAgingOn.Properties.Buttons"))))});
            this.lookUpEditAgingOn.Properties.NullText = resources.GetString("lookUpEditAgingOn.Properties.NullText");
            // 
            // FormImportDebtorRangeSet
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.panelControl1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormImportDebtorRangeSet";
            this.ShowInTaskbar = false;
            this.Load += new System.EventHandler(this.FormImportDebtorRangeSet_Load);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            this.panelControl1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbHasBonusPoint.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDetailDiscount.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDiscountPercent.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtOverdueLimit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCreditLimit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCompanyName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEditStatementType.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEditTaxType.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEditCurrency.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEditPriceCategory.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEditDisplayTerm.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEditDebtorType.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEditSalesAgent.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEditArea.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtDetailDiscount.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtDiscountPercent.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtStatementType.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtAgingOn.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtOverdueLimit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtHasBonusPoint.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtTaxType.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtPriceCategory.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtCurrencyCode.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtCreditLimit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtDisplayTerm.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtDebtorType.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtSalesAgent.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtAreaCode.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtCompanyName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEditAgingOn.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label label1;
        private DevExpress.XtraEditors.PanelControl panelControl1;
        private DevExpress.XtraEditors.ComboBoxEdit cbHasBonusPoint;
        private System.Windows.Forms.Label lblAffectedRows;
        private DevExpress.XtraEditors.SimpleButton sbtnCancel;
        private DevExpress.XtraEditors.SimpleButton sbtnOK;
        private DevExpress.XtraEditors.TextEdit txtDetailDiscount;
        private DevExpress.XtraEditors.TextEdit txtDiscountPercent;
        private DevExpress.XtraEditors.TextEdit txtOverdueLimit;
        private DevExpress.XtraEditors.TextEdit txtCreditLimit;
        private DevExpress.XtraEditors.TextEdit txtCompanyName;
        private DevExpress.XtraEditors.LookUpEdit lookUpEditStatementType;
        private DevExpress.XtraEditors.LookUpEdit lookUpEditTaxType;
        private DevExpress.XtraEditors.LookUpEdit lookUpEditCurrency;
        private DevExpress.XtraEditors.LookUpEdit lookUpEditPriceCategory;
        private DevExpress.XtraEditors.LookUpEdit lookUpEditDisplayTerm;
        private DevExpress.XtraEditors.LookUpEdit lookUpEditDebtorType;
        private DevExpress.XtraEditors.LookUpEdit lookUpEditSalesAgent;
        private DevExpress.XtraEditors.LookUpEdit lookUpEditArea;
        private DevExpress.XtraEditors.CheckEdit chkedtDetailDiscount;
        private DevExpress.XtraEditors.CheckEdit chkedtDiscountPercent;
        private DevExpress.XtraEditors.CheckEdit chkedtStatementType;
        private DevExpress.XtraEditors.CheckEdit chkedtAgingOn;
        private DevExpress.XtraEditors.CheckEdit chkedtOverdueLimit;
        private DevExpress.XtraEditors.CheckEdit chkedtHasBonusPoint;
        private DevExpress.XtraEditors.CheckEdit chkedtTaxType;
        private DevExpress.XtraEditors.CheckEdit chkedtPriceCategory;
        private DevExpress.XtraEditors.CheckEdit chkedtCurrencyCode;
        private DevExpress.XtraEditors.CheckEdit chkedtCreditLimit;
        private DevExpress.XtraEditors.CheckEdit chkedtDisplayTerm;
        private DevExpress.XtraEditors.CheckEdit chkedtDebtorType;
        private DevExpress.XtraEditors.CheckEdit chkedtSalesAgent;
        private DevExpress.XtraEditors.CheckEdit chkedtAreaCode;
        private DevExpress.XtraEditors.CheckEdit chkedtCompanyName;
        private DevExpress.XtraEditors.LookUpEdit lookUpEditAgingOn;
    }
}
