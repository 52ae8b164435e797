namespace CYDETOR.TelroNex.Option
{
    partial class FormOptionDocumentControl
    {
        private System.ComponentModel.IContainer components = null;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormOptionDocumentControl));
            this.pnlMisc = new System.Windows.Forms.Panel();
            this.ckEdtAllowDuplicateYourPONo = new DevExpress.XtraEditors.CheckEdit();
            this.ckEdtDoNotTabIntoMoreHeader = new DevExpress.XtraEditors.CheckEdit();
            this.ckEdtUseLookupEditToInputItemCode = new DevExpress.XtraEditors.CheckEdit();
            this.cbEdtMinimumSaleOption = new DevExpress.XtraEditors.ComboBoxEdit();
            this.lblCtlMinimumSalePriceOption = new DevExpress.XtraEditors.LabelControl();
            this.cbEdtUpdateItemCostFromGRN = new DevExpress.XtraEditors.ComboBoxEdit();
            this.ckEdtShowZeroBalanceQtyBatchNo = new DevExpress.XtraEditors.CheckEdit();
            this.ckEdtSilentUOMConversion = new DevExpress.XtraEditors.CheckEdit();
            this.ckEdtPromptIfBelowReorderLevel = new DevExpress.XtraEditors.CheckEdit();
            this.ckEdtShowQuantityInItemLookupEdit = new DevExpress.XtraEditors.CheckEdit();
            this.ckEdtRecallLastQTValues = new DevExpress.XtraEditors.CheckEdit();
            this.ckEdtShowItemDesc2 = new DevExpress.XtraEditors.CheckEdit();
            this.grpCtrlConsignmentPosting = new DevExpress.XtraEditors.GroupControl();
            this.ckEdtUsePurchaseDocumentNo = new DevExpress.XtraEditors.CheckEdit();
            this.ckEdtUseSupplierConsignmentNo = new DevExpress.XtraEditors.CheckEdit();
            this.ckEdtUseSalesDocumentNo = new DevExpress.XtraEditors.CheckEdit();
            this.ckEdtUseSalesConsignmentNo = new DevExpress.XtraEditors.CheckEdit();
            this.luEdtSupplierConsignmentDocNoFormat = new DevExpress.XtraEditors.LookUpEdit();
            this.luEdtConsignmentDocNoFormat = new DevExpress.XtraEditors.LookUpEdit();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.lblCtlUpdateItemCostOption = new DevExpress.XtraEditors.LabelControl();
            this.cbEdtUpdateItemCost = new DevExpress.XtraEditors.ComboBoxEdit();
            this.ckEdtCalculateUnitPriceFromSubTotal = new DevExpress.XtraEditors.CheckEdit();
            this.pnlMisc.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ckEdtAllowDuplicateYourPONo.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckEdtDoNotTabIntoMoreHeader.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckEdtUseLookupEditToInputItemCode.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbEdtMinimumSaleOption.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbEdtUpdateItemCostFromGRN.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckEdtShowZeroBalanceQtyBatchNo.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckEdtSilentUOMConversion.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckEdtPromptIfBelowReorderLevel.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckEdtShowQuantityInItemLookupEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckEdtRecallLastQTValues.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckEdtShowItemDesc2.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpCtrlConsignmentPosting)).BeginInit();
            this.grpCtrlConsignmentPosting.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ckEdtUsePurchaseDocumentNo.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckEdtUseSupplierConsignmentNo.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckEdtUseSalesDocumentNo.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckEdtUseSalesConsignmentNo.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.luEdtSupplierConsignmentDocNoFormat.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.luEdtConsignmentDocNoFormat.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbEdtUpdateItemCost.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckEdtCalculateUnitPriceFromSubTotal.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlMisc
            // 
            this.pnlMisc.Controls.Add(this.ckEdtCalculateUnitPriceFromSubTotal);
            this.pnlMisc.Controls.Add(this.ckEdtAllowDuplicateYourPONo);
            this.pnlMisc.Controls.Add(this.ckEdtDoNotTabIntoMoreHeader);
            this.pnlMisc.Controls.Add(this.ckEdtUseLookupEditToInputItemCode);
            this.pnlMisc.Controls.Add(this.cbEdtMinimumSaleOption);
            this.pnlMisc.Controls.Add(this.lblCtlMinimumSalePriceOption);
            this.pnlMisc.Controls.Add(this.cbEdtUpdateItemCostFromGRN);
            this.pnlMisc.Controls.Add(this.ckEdtShowZeroBalanceQtyBatchNo);
            this.pnlMisc.Controls.Add(this.ckEdtSilentUOMConversion);
            this.pnlMisc.Controls.Add(this.ckEdtPromptIfBelowReorderLevel);
            this.pnlMisc.Controls.Add(this.ckEdtShowQuantityInItemLookupEdit);
            this.pnlMisc.Controls.Add(this.ckEdtRecallLastQTValues);
            this.pnlMisc.Controls.Add(this.ckEdtShowItemDesc2);
            this.pnlMisc.Controls.Add(this.grpCtrlConsignmentPosting);
            this.pnlMisc.Controls.Add(this.lblCtlUpdateItemCostOption);
            this.pnlMisc.Controls.Add(this.cbEdtUpdateItemCost);
            resources.ApplyResources(this.pnlMisc, "pnlMisc");
            this.pnlMisc.Name = "pnlMisc";
            // 
            // ckEdtAllowDuplicateYourPONo
            // 
            resources.ApplyResources(this.ckEdtAllowDuplicateYourPONo, "ckEdtAllowDuplicateYourPONo");
            this.ckEdtAllowDuplicateYourPONo.Name = "ckEdtAllowDuplicateYourPONo";
            this.ckEdtAllowDuplicateYourPONo.Properties.Caption = resources.GetString("ckEdtAllowDuplicateYourPONo.Properties.Caption");
            this.ckEdtAllowDuplicateYourPONo.CheckedChanged += new System.EventHandler(this.Modified);
            // 
            // ckEdtDoNotTabIntoMoreHeader
            // 
            resources.ApplyResources(this.ckEdtDoNotTabIntoMoreHeader, "ckEdtDoNotTabIntoMoreHeader");
            this.ckEdtDoNotTabIntoMoreHeader.Name = "ckEdtDoNotTabIntoMoreHeader";
            this.ckEdtDoNotTabIntoMoreHeader.Properties.Caption = resources.GetString("ckEdtDoNotTabIntoMoreHeader.Properties.Caption");
            this.ckEdtDoNotTabIntoMoreHeader.CheckedChanged += new System.EventHandler(this.Modified);
            // 
            // ckEdtUseLookupEditToInputItemCode
            // 
            resources.ApplyResources(this.ckEdtUseLookupEditToInputItemCode, "ckEdtUseLookupEditToInputItemCode");
            this.ckEdtUseLookupEditToInputItemCode.Name = "ckEdtUseLookupEditToInputItemCode";
            this.ckEdtUseLookupEditToInputItemCode.Properties.Caption = resources.GetString("ckEdtUseLookupEditToInputItemCode.Properties.Caption");
            this.ckEdtUseLookupEditToInputItemCode.CheckedChanged += new System.EventHandler(this.Modified);
            // 
            // cbEdtMinimumSaleOption
            // 
            resources.ApplyResources(this.cbEdtMinimumSaleOption, "cbEdtMinimumSaleOption");
            this.cbEdtMinimumSaleOption.Name = "cbEdtMinimumSaleOption";
            this.cbEdtMinimumSaleOption.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cbEdtMinimumSaleOption.Properties.Buttons"))))});
            this.cbEdtMinimumSaleOption.Properties.Items.AddRange(new object[] {
            resources.GetString("cbEdtMinimumSaleOption.Properties.Items"),
            resources.GetString("cbEdtMinimumSaleOption.Properties.Items1"),
            resources.GetString("cbEdtMinimumSaleOption.Properties.Items2")});
            this.cbEdtMinimumSaleOption.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            this.cbEdtMinimumSaleOption.SelectedIndexChanged += new System.EventHandler(this.Modified);
            // 
            // lblCtlMinimumSalePriceOption
            // 
            resources.ApplyResources(this.lblCtlMinimumSalePriceOption, "lblCtlMinimumSalePriceOption");
            this.lblCtlMinimumSalePriceOption.Name = "lblCtlMinimumSalePriceOption";
            // 
            // cbEdtUpdateItemCostFromGRN
            // 
            resources.ApplyResources(this.cbEdtUpdateItemCostFromGRN, "cbEdtUpdateItemCostFromGRN");
            this.cbEdtUpdateItemCostFromGRN.Name = "cbEdtUpdateItemCostFromGRN";
            this.cbEdtUpdateItemCostFromGRN.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cbEdtUpdateItemCostFromGRN.Properties.Buttons"))))});
            this.cbEdtUpdateItemCostFromGRN.Properties.Items.AddRange(new object[] {
            resources.GetString("cbEdtUpdateItemCostFromGRN.Properties.Items"),
            resources.GetString("cbEdtUpdateItemCostFromGRN.Properties.Items1"),
            resources.GetString("cbEdtUpdateItemCostFromGRN.Properties.Items2")});
            this.cbEdtUpdateItemCostFromGRN.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            this.cbEdtUpdateItemCostFromGRN.SelectedIndexChanged += new System.EventHandler(this.Modified);
            // 
            // ckEdtShowZeroBalanceQtyBatchNo
            // 
            resources.ApplyResources(this.ckEdtShowZeroBalanceQtyBatchNo, "ckEdtShowZeroBalanceQtyBatchNo");
            this.ckEdtShowZeroBalanceQtyBatchNo.Name = "ckEdtShowZeroBalanceQtyBatchNo";
            this.ckEdtShowZeroBalanceQtyBatchNo.Properties.Caption = resources.GetString("ckEdtShowZeroBalanceQtyBatchNo.Properties.Caption");
            this.ckEdtShowZeroBalanceQtyBatchNo.CheckedChanged += new System.EventHandler(this.Modified);
            // 
            // ckEdtSilentUOMConversion
            // 
            resources.ApplyResources(this.ckEdtSilentUOMConversion, "ckEdtSilentUOMConversion");
            this.ckEdtSilentUOMConversion.Name = "ckEdtSilentUOMConversion";
            this.ckEdtSilentUOMConversion.Properties.Caption = resources.GetString("ckEdtSilentUOMConversion.Properties.Caption");
            this.ckEdtSilentUOMConversion.CheckedChanged += new System.EventHandler(this.Modified);
            // 
            // ckEdtPromptIfBelowReorderLevel
            // 
            resources.ApplyResources(this.ckEdtPromptIfBelowReorderLevel, "ckEdtPromptIfBelowReorderLevel");
            this.ckEdtPromptIfBelowReorderLevel.Name = "ckEdtPromptIfBelowReorderLevel";
            this.ckEdtPromptIfBelowReorderLevel.Properties.Caption = resources.GetString("ckEdtPromptIfBelowReorderLevel.Properties.Caption");
            this.ckEdtPromptIfBelowReorderLevel.CheckedChanged += new System.EventHandler(this.Modified);
            // 
            // ckEdtShowQuantityInItemLookupEdit
            // 
            resources.ApplyResources(this.ckEdtShowQuantityInItemLookupEdit, "ckEdtShowQuantityInItemLookupEdit");
            this.ckEdtShowQuantityInItemLookupEdit.Name = "ckEdtShowQuantityInItemLookupEdit";
            this.ckEdtShowQuantityInItemLookupEdit.Properties.Caption = resources.GetString("ckEdtShowQuantityInItemLookupEdit.Properties.Caption");
            this.ckEdtShowQuantityInItemLookupEdit.CheckedChanged += new System.EventHandler(this.Modified);
            // 
            // ckEdtRecallLastQTValues
            // 
            resources.ApplyResources(this.ckEdtRecallLastQTValues, "ckEdtRecallLastQTValues");
            this.ckEdtRecallLastQTValues.Name = "ckEdtRecallLastQTValues";
            this.ckEdtRecallLastQTValues.Properties.Caption = resources.GetString("ckEdtRecallLastQTValues.Properties.Caption");
            this.ckEdtRecallLastQTValues.CheckedChanged += new System.EventHandler(this.Modified);
            // 
            // ckEdtShowItemDesc2
            // 
            resources.ApplyResources(this.ckEdtShowItemDesc2, "ckEdtShowItemDesc2");
            this.ckEdtShowItemDesc2.Name = "ckEdtShowItemDesc2";
            this.ckEdtShowItemDesc2.Properties.Caption = resources.GetString("ckEdtShowItemDesc2.Properties.Caption");
            this.ckEdtShowItemDesc2.CheckedChanged += new System.EventHandler(this.Modified);
            // 
            // grpCtrlConsignmentPosting
            // 
            this.grpCtrlConsignmentPosting.Controls.Add(this.ckEdtUsePurchaseDocumentNo);
            this.grpCtrlConsignmentPosting.Controls.Add(this.ckEdtUseSupplierConsignmentNo);
            this.grpCtrlConsignmentPosting.Controls.Add(this.ckEdtUseSalesDocumentNo);
            this.grpCtrlConsignmentPosting.Controls.Add(this.ckEdtUseSalesConsignmentNo);
            this.grpCtrlConsignmentPosting.Controls.Add(this.luEdtSupplierConsignmentDocNoFormat);
            this.grpCtrlConsignmentPosting.Controls.Add(this.luEdtConsignmentDocNoFormat);
            this.grpCtrlConsignmentPosting.Controls.Add(this.labelControl3);
            this.grpCtrlConsignmentPosting.Controls.Add(this.labelControl2);
            resources.ApplyResources(this.grpCtrlConsignmentPosting, "grpCtrlConsignmentPosting");
            this.grpCtrlConsignmentPosting.Name = "grpCtrlConsignmentPosting";
            // 
            // ckEdtUsePurchaseDocumentNo
            // 
            resources.ApplyResources(this.ckEdtUsePurchaseDocumentNo, "ckEdtUsePurchaseDocumentNo");
            this.ckEdtUsePurchaseDocumentNo.Name = "ckEdtUsePurchaseDocumentNo";
            this.ckEdtUsePurchaseDocumentNo.Properties.Caption = resources.GetString("ckEdtUsePurchaseDocumentNo.Properties.Caption");
            this.ckEdtUsePurchaseDocumentNo.Properties.RadioGroupIndex = 1;
            this.ckEdtUsePurchaseDocumentNo.TabStop = false;
            this.ckEdtUsePurchaseDocumentNo.CheckedChanged += new System.EventHandler(this.Modified);
            // 
            // ckEdtUseSupplierConsignmentNo
            // 
            resources.ApplyResources(this.ckEdtUseSupplierConsignmentNo, "ckEdtUseSupplierConsignmentNo");
            this.ckEdtUseSupplierConsignmentNo.Name = "ckEdtUseSupplierConsignmentNo";
            this.ckEdtUseSupplierConsignmentNo.Properties.Caption = resources.GetString("ckEdtUseSupplierConsignmentNo.Properties.Caption");
            this.ckEdtUseSupplierConsignmentNo.Properties.RadioGroupIndex = 1;
            this.ckEdtUseSupplierConsignmentNo.TabStop = false;
            this.ckEdtUseSupplierConsignmentNo.CheckedChanged += new System.EventHandler(this.Modified);
            // 
            // ckEdtUseSalesDocumentNo
            // 
            resources.ApplyResources(this.ckEdtUseSalesDocumentNo, "ckEdtUseSalesDocumentNo");
            this.ckEdtUseSalesDocumentNo.Name = "ckEdtUseSalesDocumentNo";
            this.ckEdtUseSalesDocumentNo.Properties.Caption = resources.GetString("ckEdtUseSalesDocumentNo.Properties.Caption");
            this.ckEdtUseSalesDocumentNo.Properties.RadioGroupIndex = 0;
            this.ckEdtUseSalesDocumentNo.TabStop = false;
            this.ckEdtUseSalesDocumentNo.CheckedChanged += new System.EventHandler(this.Modified);
            // 
            // ckEdtUseSalesConsignmentNo
            // 
            resources.ApplyResources(this.ckEdtUseSalesConsignmentNo, "ckEdtUseSalesConsignmentNo");
            this.ckEdtUseSalesConsignmentNo.Name = "ckEdtUseSalesConsignmentNo";
            this.ckEdtUseSalesConsignmentNo.Properties.Caption = resources.GetString("ckEdtUseSalesConsignmentNo.Properties.Caption");
            this.ckEdtUseSalesConsignmentNo.Properties.RadioGroupIndex = 0;
            this.ckEdtUseSalesConsignmentNo.TabStop = false;
            this.ckEdtUseSalesConsignmentNo.CheckedChanged += new System.EventHandler(this.Modified);
            // 
            // luEdtSupplierConsignmentDocNoFormat
            // 
            resources.ApplyResources(this.luEdtSupplierConsignmentDocNoFormat, "luEdtSupplierConsignmentDocNoFormat");
            this.luEdtSupplierConsignmentDocNoFormat.Name = "luEdtSupplierConsignmentDocNoFormat";
            this.luEdtSupplierConsignmentDocNoFormat.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("luEdtSupplierConsignmentDocNoFormat.Properties.Buttons"))))});
            this.luEdtSupplierConsignmentDocNoFormat.Properties.NullText = resources.GetString("luEdtSupplierConsignmentDocNoFormat.Properties.NullText");
            this.luEdtSupplierConsignmentDocNoFormat.TabStop = false;
            this.luEdtSupplierConsignmentDocNoFormat.EditValueChanged += new System.EventHandler(this.Modified);
            // 
            // luEdtConsignmentDocNoFormat
            // 
            resources.ApplyResources(this.luEdtConsignmentDocNoFormat, "luEdtConsignmentDocNoFormat");
            this.luEdtConsignmentDocNoFormat.Name = "luEdtConsignmentDocNoFormat";
            this.luEdtConsignmentDocNoFormat.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("luEdtConsignmentDocNoFormat.Properties.Buttons"))))});
            this.luEdtConsignmentDocNoFormat.Properties.NullText = resources.GetString("luEdtConsignmentDocNoFormat.Properties.NullText");
            this.luEdtConsignmentDocNoFormat.TabStop = false;
            this.luEdtConsignmentDocNoFormat.EditValueChanged += new System.EventHandler(this.Modified);
            // 
            // labelControl3
            // 
            resources.ApplyResources(this.labelControl3, "labelControl3");
            this.labelControl3.Name = "labelControl3";
            // 
            // labelControl2
            // 
            resources.ApplyResources(this.labelControl2, "labelControl2");
            this.labelControl2.Name = "labelControl2";
            // 
            // lblCtlUpdateItemCostOption
            // 
            resources.ApplyResources(this.lblCtlUpdateItemCostOption, "lblCtlUpdateItemCostOption");
            this.lblCtlUpdateItemCostOption.Name = "lblCtlUpdateItemCostOption";
            // 
            // cbEdtUpdateItemCost
            // 
            resources.ApplyResources(this.cbEdtUpdateItemCost, "cbEdtUpdateItemCost");
            this.cbEdtUpdateItemCost.Name = "cbEdtUpdateItemCost";
            this.cbEdtUpdateItemCost.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cbEdtUpdateItemCost.Properties.Buttons"))))});
            this.cbEdtUpdateItemCost.Properties.Items.AddRange(new object[] {
            resources.GetString("cbEdtUpdateItemCost.Properties.Items"),
            resources.GetString("cbEdtUpdateItemCost.Properties.Items1"),
            resources.GetString("cbEdtUpdateItemCost.Properties.Items2")});
            this.cbEdtUpdateItemCost.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            this.cbEdtUpdateItemCost.SelectedIndexChanged += new System.EventHandler(this.Modified);
            // 
            // ckEdtCalculateUnitPriceFromSubTotal
            // 
            resources.ApplyResources(this.ckEdtCalculateUnitPriceFromSubTotal, "ckEdtCalculateUnitPriceFromSubTotal");
            this.ckEdtCalculateUnitPriceFromSubTotal.Name = "ckEdtCalculateUnitPriceFromSubTotal";
            this.ckEdtCalculateUnitPriceFromSubTotal.Properties.Caption = resources.GetString("checkEdit1.Properties.Caption");
            this.ckEdtCalculateUnitPriceFromSubTotal.CheckedChanged += new System.EventHandler(this.Modified);
            // 
            // FormOptionDocumentControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.pnlMisc);
            this.Name = "FormOptionDocumentControl";
            this.pnlMisc.ResumeLayout(false);
            this.pnlMisc.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ckEdtAllowDuplicateYourPONo.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckEdtDoNotTabIntoMoreHeader.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckEdtUseLookupEditToInputItemCode.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbEdtMinimumSaleOption.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbEdtUpdateItemCostFromGRN.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckEdtShowZeroBalanceQtyBatchNo.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckEdtSilentUOMConversion.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckEdtPromptIfBelowReorderLevel.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckEdtShowQuantityInItemLookupEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckEdtRecallLastQTValues.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckEdtShowItemDesc2.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpCtrlConsignmentPosting)).EndInit();
            this.grpCtrlConsignmentPosting.ResumeLayout(false);
            this.grpCtrlConsignmentPosting.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ckEdtUsePurchaseDocumentNo.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckEdtUseSupplierConsignmentNo.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckEdtUseSalesDocumentNo.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckEdtUseSalesConsignmentNo.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.luEdtSupplierConsignmentDocNoFormat.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.luEdtConsignmentDocNoFormat.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbEdtUpdateItemCost.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckEdtCalculateUnitPriceFromSubTotal.Properties)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        private DevExpress.XtraEditors.CheckEdit ckEdtDoNotTabIntoMoreHeader;
        private DevExpress.XtraEditors.CheckEdit ckEdtPromptIfBelowReorderLevel;
        private DevExpress.XtraEditors.CheckEdit ckEdtRecallLastQTValues;
        private DevExpress.XtraEditors.CheckEdit ckEdtShowItemDesc2;
        private DevExpress.XtraEditors.CheckEdit ckEdtShowQuantityInItemLookupEdit;
        private DevExpress.XtraEditors.CheckEdit ckEdtShowZeroBalanceQtyBatchNo;
        private DevExpress.XtraEditors.CheckEdit ckEdtSilentUOMConversion;
        private DevExpress.XtraEditors.CheckEdit ckEdtUseLookupEditToInputItemCode;
        private DevExpress.XtraEditors.CheckEdit ckEdtUsePurchaseDocumentNo;
        private DevExpress.XtraEditors.CheckEdit ckEdtUseSalesConsignmentNo;
        private DevExpress.XtraEditors.CheckEdit ckEdtUseSalesDocumentNo;
        private DevExpress.XtraEditors.CheckEdit ckEdtUseSupplierConsignmentNo;
        private DevExpress.XtraEditors.ComboBoxEdit cbEdtMinimumSaleOption;
        private DevExpress.XtraEditors.ComboBoxEdit cbEdtUpdateItemCost;
        private DevExpress.XtraEditors.ComboBoxEdit cbEdtUpdateItemCostFromGRN;
        private DevExpress.XtraEditors.GroupControl grpCtrlConsignmentPosting;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.LabelControl labelControl3;
        private DevExpress.XtraEditors.LabelControl lblCtlMinimumSalePriceOption;
        private DevExpress.XtraEditors.LabelControl lblCtlUpdateItemCostOption;
        private DevExpress.XtraEditors.LookUpEdit luEdtConsignmentDocNoFormat;
        private DevExpress.XtraEditors.LookUpEdit luEdtSupplierConsignmentDocNoFormat;
        private System.Windows.Forms.Panel pnlMisc;
        private DevExpress.XtraEditors.CheckEdit ckEdtAllowDuplicateYourPONo;
        private DevExpress.XtraEditors.CheckEdit ckEdtCalculateUnitPriceFromSubTotal;
    }
}
