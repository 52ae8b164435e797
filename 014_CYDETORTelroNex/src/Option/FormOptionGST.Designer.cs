namespace CYDETOR.TelroNex.Option
{
    partial class FormOptionGST
    {
        System.ComponentModel.IContainer components = null;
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormOptionGST));
            this.pnlMisc = new System.Windows.Forms.Panel();
            this.ckEdtCalculateTaxInCancelPO = new DevExpress.XtraEditors.CheckEdit();
            this.gcMalaysiaGST = new DevExpress.XtraEditors.GroupControl();
            this.ckEdtAutomaticConvertZRLtoSR0 = new DevExpress.XtraEditors.CheckEdit();
            this.label5 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.luDefaultTX0TaxCode = new DevExpress.XtraEditors.LookUpEdit();
            this.luDefaultSR0TaxCode = new DevExpress.XtraEditors.LookUpEdit();
            this.dtEdtGSTRegistrationDate = new DevExpress.XtraEditors.DateEdit();
            this.lblGSTRegistrationDate = new System.Windows.Forms.Label();
            this.ckEdtMustProcessAPBadDebtReliefAfterSixMonth = new DevExpress.XtraEditors.CheckEdit();
            this.ckEdtEnable30DaysAdvancedPaymentWarning = new DevExpress.XtraEditors.CheckEdit();
            this.cbEdtApplyMalaysiaGSTLogicOption = new DevExpress.XtraEditors.ComboBoxEdit();
            this.label11 = new System.Windows.Forms.Label();
            this.ckEdtMustProcessAdvancedPayment = new DevExpress.XtraEditors.CheckEdit();
            this.ckEdtMustProcessOutstandingDOOver21Days = new DevExpress.XtraEditors.CheckEdit();
            this.ckEdtMustProcessARBadDebtReliefAfterSixMonth = new DevExpress.XtraEditors.CheckEdit();
            this.dtEdtGSTStartDate = new DevExpress.XtraEditors.DateEdit();
            this.label2 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.spEdtGSTTaxablePeriod = new DevExpress.XtraEditors.SpinEdit();
            this.ckEdtCalculateTaxInGoodsReturn = new DevExpress.XtraEditors.CheckEdit();
            this.ckEdtCalculateTaxInGoodsReceive = new DevExpress.XtraEditors.CheckEdit();
            this.ckEdtCalculateTaxInPurchaseOrder = new DevExpress.XtraEditors.CheckEdit();
            this.ckEdtCalculateTaxInRequestQuotation = new DevExpress.XtraEditors.CheckEdit();
            this.ckEdtCalculateTaxInCancelSO = new DevExpress.XtraEditors.CheckEdit();
            this.ckEdtCalculateTaxInDeliveryReturn = new DevExpress.XtraEditors.CheckEdit();
            this.ckEdtCalculateTaxInDeliveryOrder = new DevExpress.XtraEditors.CheckEdit();
            this.ckEdtCalculateTaxInSalesOrder = new DevExpress.XtraEditors.CheckEdit();
            this.ckEdtCalculateTaxInQuotation = new DevExpress.XtraEditors.CheckEdit();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.ckEdtUseDefaultTaxCodeInARAP = new DevExpress.XtraEditors.CheckEdit();
            this.sbtnEditGSTSettingFromOtherAccountBook = new DevExpress.XtraEditors.SimpleButton();
            this.ckEdtInclusiveSalesGST = new DevExpress.XtraEditors.CheckEdit();
            this.pnlGSTRate = new DevExpress.XtraEditors.PanelControl();
            this.lblGSTRate = new System.Windows.Forms.Label();
            this.edtGSTRate = new DevExpress.XtraEditors.TextEdit();
            this.ckEdtAllowDifferentTaxCurrencyRate = new DevExpress.XtraEditors.CheckEdit();
            this.ckEdtEnableTaxDocumentNumberManagement = new DevExpress.XtraEditors.CheckEdit();
            this.luTaxCurrencyCode = new DevExpress.XtraEditors.LookUpEdit();
            this.labelTaxCurrencyCode = new System.Windows.Forms.Label();
            this.ckEdtMustSpecifyTaxType = new DevExpress.XtraEditors.CheckEdit();
            this.edtTaxTypeDisplayName = new DevExpress.XtraEditors.TextEdit();
            this.label1 = new System.Windows.Forms.Label();
            this.ckEdtUseTaxType = new DevExpress.XtraEditors.CheckEdit();
            this.pnlMisc.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ckEdtCalculateTaxInCancelPO.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gcMalaysiaGST)).BeginInit();
            this.gcMalaysiaGST.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ckEdtAutomaticConvertZRLtoSR0.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.luDefaultTX0TaxCode.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.luDefaultSR0TaxCode.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtEdtGSTRegistrationDate.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtEdtGSTRegistrationDate.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckEdtMustProcessAPBadDebtReliefAfterSixMonth.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckEdtEnable30DaysAdvancedPaymentWarning.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbEdtApplyMalaysiaGSTLogicOption.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckEdtMustProcessAdvancedPayment.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckEdtMustProcessOutstandingDOOver21Days.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckEdtMustProcessARBadDebtReliefAfterSixMonth.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtEdtGSTStartDate.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtEdtGSTStartDate.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spEdtGSTTaxablePeriod.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckEdtCalculateTaxInGoodsReturn.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckEdtCalculateTaxInGoodsReceive.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckEdtCalculateTaxInPurchaseOrder.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckEdtCalculateTaxInRequestQuotation.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckEdtCalculateTaxInCancelSO.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckEdtCalculateTaxInDeliveryReturn.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckEdtCalculateTaxInDeliveryOrder.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckEdtCalculateTaxInSalesOrder.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckEdtCalculateTaxInQuotation.Properties)).BeginInit();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ckEdtUseDefaultTaxCodeInARAP.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckEdtInclusiveSalesGST.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlGSTRate)).BeginInit();
            this.pnlGSTRate.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.edtGSTRate.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckEdtAllowDifferentTaxCurrencyRate.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckEdtEnableTaxDocumentNumberManagement.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.luTaxCurrencyCode.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckEdtMustSpecifyTaxType.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtTaxTypeDisplayName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckEdtUseTaxType.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlMisc
            // 
            this.pnlMisc.Controls.Add(this.ckEdtCalculateTaxInCancelPO);
            this.pnlMisc.Controls.Add(this.gcMalaysiaGST);
            this.pnlMisc.Controls.Add(this.ckEdtCalculateTaxInGoodsReturn);
            this.pnlMisc.Controls.Add(this.ckEdtCalculateTaxInGoodsReceive);
            this.pnlMisc.Controls.Add(this.ckEdtCalculateTaxInPurchaseOrder);
            this.pnlMisc.Controls.Add(this.ckEdtCalculateTaxInRequestQuotation);
            this.pnlMisc.Controls.Add(this.ckEdtCalculateTaxInCancelSO);
            this.pnlMisc.Controls.Add(this.ckEdtCalculateTaxInDeliveryReturn);
            this.pnlMisc.Controls.Add(this.ckEdtCalculateTaxInDeliveryOrder);
            this.pnlMisc.Controls.Add(this.ckEdtCalculateTaxInSalesOrder);
            this.pnlMisc.Controls.Add(this.ckEdtCalculateTaxInQuotation);
            this.pnlMisc.Controls.Add(this.groupBox1);
            resources.ApplyResources(this.pnlMisc, "pnlMisc");
            this.pnlMisc.Name = "pnlMisc";
            // 
            // ckEdtCalculateTaxInCancelPO
            // 
            resources.ApplyResources(this.ckEdtCalculateTaxInCancelPO, "ckEdtCalculateTaxInCancelPO");
            this.ckEdtCalculateTaxInCancelPO.Name = "ckEdtCalculateTaxInCancelPO";
            this.ckEdtCalculateTaxInCancelPO.Properties.Caption = resources.GetString("ckEdtCalculateTaxInCancelPO.Properties.Caption");
            this.ckEdtCalculateTaxInCancelPO.CheckedChanged += new System.EventHandler(this.Modified);
            // 
            // gcMalaysiaGST
            // 
            this.gcMalaysiaGST.Controls.Add(this.ckEdtAutomaticConvertZRLtoSR0);
            this.gcMalaysiaGST.Controls.Add(this.label5);
            this.gcMalaysiaGST.Controls.Add(this.label3);
            this.gcMalaysiaGST.Controls.Add(this.luDefaultTX0TaxCode);
            this.gcMalaysiaGST.Controls.Add(this.luDefaultSR0TaxCode);
            this.gcMalaysiaGST.Controls.Add(this.dtEdtGSTRegistrationDate);
            this.gcMalaysiaGST.Controls.Add(this.lblGSTRegistrationDate);
            this.gcMalaysiaGST.Controls.Add(this.ckEdtMustProcessAPBadDebtReliefAfterSixMonth);
            this.gcMalaysiaGST.Controls.Add(this.ckEdtEnable30DaysAdvancedPaymentWarning);
            this.gcMalaysiaGST.Controls.Add(this.cbEdtApplyMalaysiaGSTLogicOption);
            this.gcMalaysiaGST.Controls.Add(this.label11);
            this.gcMalaysiaGST.Controls.Add(this.ckEdtMustProcessAdvancedPayment);
            this.gcMalaysiaGST.Controls.Add(this.ckEdtMustProcessOutstandingDOOver21Days);
            this.gcMalaysiaGST.Controls.Add(this.ckEdtMustProcessARBadDebtReliefAfterSixMonth);
            this.gcMalaysiaGST.Controls.Add(this.dtEdtGSTStartDate);
            this.gcMalaysiaGST.Controls.Add(this.label2);
            this.gcMalaysiaGST.Controls.Add(this.label4);
            this.gcMalaysiaGST.Controls.Add(this.spEdtGSTTaxablePeriod);
            resources.ApplyResources(this.gcMalaysiaGST, "gcMalaysiaGST");
            this.gcMalaysiaGST.Name = "gcMalaysiaGST";
            // 
            // ckEdtAutomaticConvertZRLtoSR0
            // 
            resources.ApplyResources(this.ckEdtAutomaticConvertZRLtoSR0, "ckEdtAutomaticConvertZRLtoSR0");
            this.ckEdtAutomaticConvertZRLtoSR0.Name = "ckEdtAutomaticConvertZRLtoSR0";
            this.ckEdtAutomaticConvertZRLtoSR0.Properties.Caption = resources.GetString("ckEdtAutomaticConvertZRLtoSR0.Properties.Caption");
            this.ckEdtAutomaticConvertZRLtoSR0.EditValueChanged += new System.EventHandler(this.Modified);
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // luDefaultTX0TaxCode
            // 
            resources.ApplyResources(this.luDefaultTX0TaxCode, "luDefaultTX0TaxCode");
            this.luDefaultTX0TaxCode.Name = "luDefaultTX0TaxCode";
            this.luDefaultTX0TaxCode.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("luDefaultTX0TaxCode.Properties.Buttons"))))});
            this.luDefaultTX0TaxCode.EditValueChanged += new System.EventHandler(this.Modified);
            // 
            // luDefaultSR0TaxCode
            // 
            resources.ApplyResources(this.luDefaultSR0TaxCode, "luDefaultSR0TaxCode");
            this.luDefaultSR0TaxCode.Name = "luDefaultSR0TaxCode";
            this.luDefaultSR0TaxCode.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("luDefaultSR0TaxCode.Properties.Buttons"))))});
            this.luDefaultSR0TaxCode.EditValueChanged += new System.EventHandler(this.Modified);
            // 
            // dtEdtGSTRegistrationDate
            // 
            resources.ApplyResources(this.dtEdtGSTRegistrationDate, "dtEdtGSTRegistrationDate");
            this.dtEdtGSTRegistrationDate.Name = "dtEdtGSTRegistrationDate";
            this.dtEdtGSTRegistrationDate.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("dtEdtGSTRegistrationDate.Properties.Buttons"))))});
            this.dtEdtGSTRegistrationDate.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("dtEdtGSTRegistrationDate.Properties.CalendarTimeProperties.Buttons"))))});
            this.dtEdtGSTRegistrationDate.Properties.DisplayFormat.FormatString = "MM/yyyy";
            this.dtEdtGSTRegistrationDate.Properties.EditFormat.FormatString = "yyyyMM";
            this.dtEdtGSTRegistrationDate.Properties.EditValueChangedFiringMode = DevExpress.XtraEditors.Controls.EditValueChangedFiringMode.Buffered;
            this.dtEdtGSTRegistrationDate.Properties.Mask.EditMask = resources.GetString("dtEdtGSTRegistrationDate.Properties.Mask.EditMask");
            this.dtEdtGSTRegistrationDate.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("dtEdtGSTRegistrationDate.Properties.Mask.IgnoreMaskBlank")));
            this.dtEdtGSTRegistrationDate.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("dtEdtGSTRegistrationDate.Properties.Mask.MaskType")));
            this.dtEdtGSTRegistrationDate.EditValueChanged += new System.EventHandler(this.Modified);
            // 
            // lblGSTRegistrationDate
            // 
            resources.ApplyResources(this.lblGSTRegistrationDate, "lblGSTRegistrationDate");
            this.lblGSTRegistrationDate.Name = "lblGSTRegistrationDate";
            // 
            // ckEdtMustProcessAPBadDebtReliefAfterSixMonth
            // 
            resources.ApplyResources(this.ckEdtMustProcessAPBadDebtReliefAfterSixMonth, "ckEdtMustProcessAPBadDebtReliefAfterSixMonth");
            this.ckEdtMustProcessAPBadDebtReliefAfterSixMonth.Name = "ckEdtMustProcessAPBadDebtReliefAfterSixMonth";
            this.ckEdtMustProcessAPBadDebtReliefAfterSixMonth.Properties.Caption = resources.GetString("ckEdtMustProcessAPBadDebtReliefAfterSixMonth.Properties.Caption");
            this.ckEdtMustProcessAPBadDebtReliefAfterSixMonth.EditValueChanged += new System.EventHandler(this.Modified);
            // 
            // ckEdtEnable30DaysAdvancedPaymentWarning
            // 
            resources.ApplyResources(this.ckEdtEnable30DaysAdvancedPaymentWarning, "ckEdtEnable30DaysAdvancedPaymentWarning");
            this.ckEdtEnable30DaysAdvancedPaymentWarning.Name = "ckEdtEnable30DaysAdvancedPaymentWarning";
            this.ckEdtEnable30DaysAdvancedPaymentWarning.Properties.Caption = resources.GetString("ckEdtEnable30DaysAdvancedPaymentWarning.Properties.Caption");
            this.ckEdtEnable30DaysAdvancedPaymentWarning.EditValueChanged += new System.EventHandler(this.Modified);
            // 
            // cbEdtApplyMalaysiaGSTLogicOption
            // 
            resources.ApplyResources(this.cbEdtApplyMalaysiaGSTLogicOption, "cbEdtApplyMalaysiaGSTLogicOption");
            this.cbEdtApplyMalaysiaGSTLogicOption.Name = "cbEdtApplyMalaysiaGSTLogicOption";
            this.cbEdtApplyMalaysiaGSTLogicOption.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cbEdtApplyMalaysiaGSTLogicOption.Properties.Buttons"))))});
            this.cbEdtApplyMalaysiaGSTLogicOption.Properties.Items.AddRange(new object[] {
            resources.GetString("cbEdtApplyMalaysiaGSTLogicOption.Properties.Items"),
            resources.GetString("cbEdtApplyMalaysiaGSTLogicOption.Properties.Items1")});
            this.cbEdtApplyMalaysiaGSTLogicOption.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cbEdtApplyMalaysiaGSTLogicOption.EditValueChanged += new System.EventHandler(this.Modified);
            // 
            // label11
            // 
            resources.ApplyResources(this.label11, "label11");
            this.label11.Name = "label11";
            // 
            // ckEdtMustProcessAdvancedPayment
            // 
            resources.ApplyResources(this.ckEdtMustProcessAdvancedPayment, "ckEdtMustProcessAdvancedPayment");
            this.ckEdtMustProcessAdvancedPayment.Name = "ckEdtMustProcessAdvancedPayment";
            this.ckEdtMustProcessAdvancedPayment.Properties.Caption = resources.GetString("ckEdtMustProcessAdvancedPayment.Properties.Caption");
            this.ckEdtMustProcessAdvancedPayment.EditValueChanged += new System.EventHandler(this.Modified);
            // 
            // ckEdtMustProcessOutstandingDOOver21Days
            // 
            resources.ApplyResources(this.ckEdtMustProcessOutstandingDOOver21Days, "ckEdtMustProcessOutstandingDOOver21Days");
            this.ckEdtMustProcessOutstandingDOOver21Days.Name = "ckEdtMustProcessOutstandingDOOver21Days";
            this.ckEdtMustProcessOutstandingDOOver21Days.Properties.Caption = resources.GetString("ckEdtMustProcessOutstandingDOOver21Days.Properties.Caption");
            this.ckEdtMustProcessOutstandingDOOver21Days.EditValueChanged += new System.EventHandler(this.Modified);
            // 
            // ckEdtMustProcessARBadDebtReliefAfterSixMonth
            // 
            resources.ApplyResources(this.ckEdtMustProcessARBadDebtReliefAfterSixMonth, "ckEdtMustProcessARBadDebtReliefAfterSixMonth");
            this.ckEdtMustProcessARBadDebtReliefAfterSixMonth.Name = "ckEdtMustProcessARBadDebtReliefAfterSixMonth";
            this.ckEdtMustProcessARBadDebtReliefAfterSixMonth.Properties.Caption = resources.GetString("ckEdtMustProcessARBadDebtReliefAfterSixMonth.Properties.Caption");
            this.ckEdtMustProcessARBadDebtReliefAfterSixMonth.EditValueChanged += new System.EventHandler(this.Modified);
            // 
            // dtEdtGSTStartDate
            // 
            resources.ApplyResources(this.dtEdtGSTStartDate, "dtEdtGSTStartDate");
            this.dtEdtGSTStartDate.Name = "dtEdtGSTStartDate";
            this.dtEdtGSTStartDate.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("dtEdtGSTStartDate.Properties.Buttons"))))});
            this.dtEdtGSTStartDate.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("dtEdtGSTStartDate.Properties.CalendarTimeProperties.Buttons"))))});
            this.dtEdtGSTStartDate.Properties.DisplayFormat.FormatString = "MM/yyyy";
            this.dtEdtGSTStartDate.Properties.EditFormat.FormatString = "yyyyMM";
            this.dtEdtGSTStartDate.Properties.EditValueChangedFiringMode = DevExpress.XtraEditors.Controls.EditValueChangedFiringMode.Buffered;
            this.dtEdtGSTStartDate.Properties.Mask.EditMask = resources.GetString("dtEdtGSTStartDate.Properties.Mask.EditMask");
            this.dtEdtGSTStartDate.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("dtEdtGSTStartDate.Properties.Mask.IgnoreMaskBlank")));
            this.dtEdtGSTStartDate.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("dtEdtGSTStartDate.Properties.Mask.MaskType")));
            this.dtEdtGSTStartDate.EditValueChanged += new System.EventHandler(this.Modified);
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // spEdtGSTTaxablePeriod
            // 
            resources.ApplyResources(this.spEdtGSTTaxablePeriod, "spEdtGSTTaxablePeriod");
            this.spEdtGSTTaxablePeriod.Name = "spEdtGSTTaxablePeriod";
            this.spEdtGSTTaxablePeriod.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.spEdtGSTTaxablePeriod.Properties.IsFloatValue = false;
            this.spEdtGSTTaxablePeriod.Properties.Mask.EditMask = resources.GetString("spEdtGSTTaxablePeriod.Properties.Mask.EditMask");
            this.spEdtGSTTaxablePeriod.Properties.MaxValue = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.spEdtGSTTaxablePeriod.EditValueChanged += new System.EventHandler(this.Modified);
            // 
            // ckEdtCalculateTaxInGoodsReturn
            // 
            resources.ApplyResources(this.ckEdtCalculateTaxInGoodsReturn, "ckEdtCalculateTaxInGoodsReturn");
            this.ckEdtCalculateTaxInGoodsReturn.Name = "ckEdtCalculateTaxInGoodsReturn";
            this.ckEdtCalculateTaxInGoodsReturn.Properties.Caption = resources.GetString("ckEdtCalculateTaxInGoodsReturn.Properties.Caption");
            this.ckEdtCalculateTaxInGoodsReturn.CheckedChanged += new System.EventHandler(this.Modified);
            // 
            // ckEdtCalculateTaxInGoodsReceive
            // 
            resources.ApplyResources(this.ckEdtCalculateTaxInGoodsReceive, "ckEdtCalculateTaxInGoodsReceive");
            this.ckEdtCalculateTaxInGoodsReceive.Name = "ckEdtCalculateTaxInGoodsReceive";
            this.ckEdtCalculateTaxInGoodsReceive.Properties.Caption = resources.GetString("ckEdtCalculateTaxInGoodsReceive.Properties.Caption");
            this.ckEdtCalculateTaxInGoodsReceive.CheckedChanged += new System.EventHandler(this.Modified);
            // 
            // ckEdtCalculateTaxInPurchaseOrder
            // 
            resources.ApplyResources(this.ckEdtCalculateTaxInPurchaseOrder, "ckEdtCalculateTaxInPurchaseOrder");
            this.ckEdtCalculateTaxInPurchaseOrder.Name = "ckEdtCalculateTaxInPurchaseOrder";
            this.ckEdtCalculateTaxInPurchaseOrder.Properties.Caption = resources.GetString("ckEdtCalculateTaxInPurchaseOrder.Properties.Caption");
            this.ckEdtCalculateTaxInPurchaseOrder.CheckedChanged += new System.EventHandler(this.Modified);
            // 
            // ckEdtCalculateTaxInRequestQuotation
            // 
            resources.ApplyResources(this.ckEdtCalculateTaxInRequestQuotation, "ckEdtCalculateTaxInRequestQuotation");
            this.ckEdtCalculateTaxInRequestQuotation.Name = "ckEdtCalculateTaxInRequestQuotation";
            this.ckEdtCalculateTaxInRequestQuotation.Properties.Caption = resources.GetString("ckEdtCalculateTaxInRequestQuotation.Properties.Caption");
            this.ckEdtCalculateTaxInRequestQuotation.CheckedChanged += new System.EventHandler(this.Modified);
            // 
            // ckEdtCalculateTaxInCancelSO
            // 
            resources.ApplyResources(this.ckEdtCalculateTaxInCancelSO, "ckEdtCalculateTaxInCancelSO");
            this.ckEdtCalculateTaxInCancelSO.Name = "ckEdtCalculateTaxInCancelSO";
            this.ckEdtCalculateTaxInCancelSO.Properties.Caption = resources.GetString("ckEdtCalculateTaxInCancelSO.Properties.Caption");
            this.ckEdtCalculateTaxInCancelSO.CheckedChanged += new System.EventHandler(this.Modified);
            // 
            // ckEdtCalculateTaxInDeliveryReturn
            // 
            resources.ApplyResources(this.ckEdtCalculateTaxInDeliveryReturn, "ckEdtCalculateTaxInDeliveryReturn");
            this.ckEdtCalculateTaxInDeliveryReturn.Name = "ckEdtCalculateTaxInDeliveryReturn";
            this.ckEdtCalculateTaxInDeliveryReturn.Properties.Caption = resources.GetString("ckEdtCalculateTaxInDeliveryReturn.Properties.Caption");
            this.ckEdtCalculateTaxInDeliveryReturn.CheckedChanged += new System.EventHandler(this.Modified);
            // 
            // ckEdtCalculateTaxInDeliveryOrder
            // 
            resources.ApplyResources(this.ckEdtCalculateTaxInDeliveryOrder, "ckEdtCalculateTaxInDeliveryOrder");
            this.ckEdtCalculateTaxInDeliveryOrder.Name = "ckEdtCalculateTaxInDeliveryOrder";
            this.ckEdtCalculateTaxInDeliveryOrder.Properties.Caption = resources.GetString("ckEdtCalculateTaxInDeliveryOrder.Properties.Caption");
            this.ckEdtCalculateTaxInDeliveryOrder.CheckedChanged += new System.EventHandler(this.Modified);
            // 
            // ckEdtCalculateTaxInSalesOrder
            // 
            resources.ApplyResources(this.ckEdtCalculateTaxInSalesOrder, "ckEdtCalculateTaxInSalesOrder");
            this.ckEdtCalculateTaxInSalesOrder.Name = "ckEdtCalculateTaxInSalesOrder";
            this.ckEdtCalculateTaxInSalesOrder.Properties.Caption = resources.GetString("ckEdtCalculateTaxInSalesOrder.Properties.Caption");
            this.ckEdtCalculateTaxInSalesOrder.CheckedChanged += new System.EventHandler(this.Modified);
            // 
            // ckEdtCalculateTaxInQuotation
            // 
            resources.ApplyResources(this.ckEdtCalculateTaxInQuotation, "ckEdtCalculateTaxInQuotation");
            this.ckEdtCalculateTaxInQuotation.Name = "ckEdtCalculateTaxInQuotation";
            this.ckEdtCalculateTaxInQuotation.Properties.Caption = resources.GetString("ckEdtCalculateTaxInQuotation.Properties.Caption");
            this.ckEdtCalculateTaxInQuotation.CheckedChanged += new System.EventHandler(this.Modified);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.ckEdtUseDefaultTaxCodeInARAP);
            this.groupBox1.Controls.Add(this.sbtnEditGSTSettingFromOtherAccountBook);
            this.groupBox1.Controls.Add(this.ckEdtInclusiveSalesGST);
            this.groupBox1.Controls.Add(this.pnlGSTRate);
            this.groupBox1.Controls.Add(this.ckEdtAllowDifferentTaxCurrencyRate);
            this.groupBox1.Controls.Add(this.ckEdtEnableTaxDocumentNumberManagement);
            this.groupBox1.Controls.Add(this.luTaxCurrencyCode);
            this.groupBox1.Controls.Add(this.labelTaxCurrencyCode);
            this.groupBox1.Controls.Add(this.ckEdtMustSpecifyTaxType);
            this.groupBox1.Controls.Add(this.edtTaxTypeDisplayName);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.ckEdtUseTaxType);
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // ckEdtUseDefaultTaxCodeInARAP
            // 
            resources.ApplyResources(this.ckEdtUseDefaultTaxCodeInARAP, "ckEdtUseDefaultTaxCodeInARAP");
            this.ckEdtUseDefaultTaxCodeInARAP.Name = "ckEdtUseDefaultTaxCodeInARAP";
            this.ckEdtUseDefaultTaxCodeInARAP.Properties.Caption = resources.GetString("ckEdtUseDefaultTaxCodeInARAP.Properties.Caption");
            this.ckEdtUseDefaultTaxCodeInARAP.EditValueChanged += new System.EventHandler(this.Modified);
            // 
            // sbtnEditGSTSettingFromOtherAccountBook
            // 
            resources.ApplyResources(this.sbtnEditGSTSettingFromOtherAccountBook, "sbtnEditGSTSettingFromOtherAccountBook");
            this.sbtnEditGSTSettingFromOtherAccountBook.Name = "sbtnEditGSTSettingFromOtherAccountBook";
            this.sbtnEditGSTSettingFromOtherAccountBook.Click += new System.EventHandler(this.sbtnEditGSTSettingFromOtherAccountBook_Click);
            // 
            // ckEdtInclusiveSalesGST
            // 
            resources.ApplyResources(this.ckEdtInclusiveSalesGST, "ckEdtInclusiveSalesGST");
            this.ckEdtInclusiveSalesGST.Name = "ckEdtInclusiveSalesGST";
            this.ckEdtInclusiveSalesGST.Properties.Caption = resources.GetString("ckEdtInclusiveSalesGST.Properties.Caption");
            this.ckEdtInclusiveSalesGST.CheckedChanged += new System.EventHandler(this.Modified);
            // 
            // pnlGSTRate
            // 
            this.pnlGSTRate.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnlGSTRate.Controls.Add(this.lblGSTRate);
            this.pnlGSTRate.Controls.Add(this.edtGSTRate);
            resources.ApplyResources(this.pnlGSTRate, "pnlGSTRate");
            this.pnlGSTRate.Name = "pnlGSTRate";
            // 
            // lblGSTRate
            // 
            resources.ApplyResources(this.lblGSTRate, "lblGSTRate");
            this.lblGSTRate.Name = "lblGSTRate";
            // 
            // edtGSTRate
            // 
            resources.ApplyResources(this.edtGSTRate, "edtGSTRate");
            this.edtGSTRate.Name = "edtGSTRate";
            this.edtGSTRate.Properties.Mask.EditMask = resources.GetString("edtGSTRate.Properties.Mask.EditMask");
            this.edtGSTRate.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("edtGSTRate.Properties.Mask.IgnoreMaskBlank")));
            this.edtGSTRate.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("edtGSTRate.Properties.Mask.MaskType")));
            this.edtGSTRate.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("edtGSTRate.Properties.Mask.UseMaskAsDisplayFormat")));
            this.edtGSTRate.EditValueChanged += new System.EventHandler(this.Modified);
            // 
            // ckEdtAllowDifferentTaxCurrencyRate
            // 
            resources.ApplyResources(this.ckEdtAllowDifferentTaxCurrencyRate, "ckEdtAllowDifferentTaxCurrencyRate");
            this.ckEdtAllowDifferentTaxCurrencyRate.Name = "ckEdtAllowDifferentTaxCurrencyRate";
            this.ckEdtAllowDifferentTaxCurrencyRate.Properties.Caption = resources.GetString("ckEdtAllowDifferentTaxCurrencyRate.Properties.Caption");
            this.ckEdtAllowDifferentTaxCurrencyRate.CheckedChanged += new System.EventHandler(this.Modified);
            // 
            // ckEdtEnableTaxDocumentNumberManagement
            // 
            resources.ApplyResources(this.ckEdtEnableTaxDocumentNumberManagement, "ckEdtEnableTaxDocumentNumberManagement");
            this.ckEdtEnableTaxDocumentNumberManagement.Name = "ckEdtEnableTaxDocumentNumberManagement";
            this.ckEdtEnableTaxDocumentNumberManagement.Properties.Caption = resources.GetString("ckEdtEnableTaxDocumentNumberManagement.Properties.Caption");
            this.ckEdtEnableTaxDocumentNumberManagement.CheckedChanged += new System.EventHandler(this.Modified);
            // 
            // luTaxCurrencyCode
            // 
            resources.ApplyResources(this.luTaxCurrencyCode, "luTaxCurrencyCode");
            this.luTaxCurrencyCode.Name = "luTaxCurrencyCode";
            this.luTaxCurrencyCode.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("luTaxCurrencyCode.Properties.Buttons"))))});
            this.luTaxCurrencyCode.EditValueChanged += new System.EventHandler(this.luTaxCurrencyCode_EditValueChanged);
            // 
            // labelTaxCurrencyCode
            // 
            resources.ApplyResources(this.labelTaxCurrencyCode, "labelTaxCurrencyCode");
            this.labelTaxCurrencyCode.BackColor = System.Drawing.Color.Transparent;
            this.labelTaxCurrencyCode.Name = "labelTaxCurrencyCode";
            // 
            // ckEdtMustSpecifyTaxType
            // 
            resources.ApplyResources(this.ckEdtMustSpecifyTaxType, "ckEdtMustSpecifyTaxType");
            this.ckEdtMustSpecifyTaxType.Name = "ckEdtMustSpecifyTaxType";
            this.ckEdtMustSpecifyTaxType.Properties.Caption = resources.GetString("ckEdtMustSpecifyTaxType.Properties.Caption");
            this.ckEdtMustSpecifyTaxType.CheckedChanged += new System.EventHandler(this.Modified);
            // 
            // edtTaxTypeDisplayName
            // 
            resources.ApplyResources(this.edtTaxTypeDisplayName, "edtTaxTypeDisplayName");
            this.edtTaxTypeDisplayName.Name = "edtTaxTypeDisplayName";
            this.edtTaxTypeDisplayName.EditValueChanged += new System.EventHandler(this.Modified);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // ckEdtUseTaxType
            // 
            resources.ApplyResources(this.ckEdtUseTaxType, "ckEdtUseTaxType");
            this.ckEdtUseTaxType.Name = "ckEdtUseTaxType";
            this.ckEdtUseTaxType.Properties.Caption = resources.GetString("ckEdtUseTaxType.Properties.Caption");
            this.ckEdtUseTaxType.CheckedChanged += new System.EventHandler(this.ckEdtUseTaxType_CheckedChanged);
            // 
            // FormOptionGST
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.pnlMisc);
            this.Name = "FormOptionGST";
            this.pnlMisc.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ckEdtCalculateTaxInCancelPO.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gcMalaysiaGST)).EndInit();
            this.gcMalaysiaGST.ResumeLayout(false);
            this.gcMalaysiaGST.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ckEdtAutomaticConvertZRLtoSR0.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.luDefaultTX0TaxCode.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.luDefaultSR0TaxCode.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtEdtGSTRegistrationDate.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtEdtGSTRegistrationDate.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckEdtMustProcessAPBadDebtReliefAfterSixMonth.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckEdtEnable30DaysAdvancedPaymentWarning.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbEdtApplyMalaysiaGSTLogicOption.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckEdtMustProcessAdvancedPayment.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckEdtMustProcessOutstandingDOOver21Days.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckEdtMustProcessARBadDebtReliefAfterSixMonth.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtEdtGSTStartDate.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtEdtGSTStartDate.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spEdtGSTTaxablePeriod.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckEdtCalculateTaxInGoodsReturn.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckEdtCalculateTaxInGoodsReceive.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckEdtCalculateTaxInPurchaseOrder.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckEdtCalculateTaxInRequestQuotation.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckEdtCalculateTaxInCancelSO.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckEdtCalculateTaxInDeliveryReturn.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckEdtCalculateTaxInDeliveryOrder.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckEdtCalculateTaxInSalesOrder.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckEdtCalculateTaxInQuotation.Properties)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ckEdtUseDefaultTaxCodeInARAP.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckEdtInclusiveSalesGST.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlGSTRate)).EndInit();
            this.pnlGSTRate.ResumeLayout(false);
            this.pnlGSTRate.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.edtGSTRate.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckEdtAllowDifferentTaxCurrencyRate.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckEdtEnableTaxDocumentNumberManagement.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.luTaxCurrencyCode.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckEdtMustSpecifyTaxType.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtTaxTypeDisplayName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckEdtUseTaxType.Properties)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion
        private DevExpress.XtraEditors.CheckEdit ckEdtCalculateTaxInCancelPO;
        private DevExpress.XtraEditors.CheckEdit ckEdtCalculateTaxInCancelSO;
        private DevExpress.XtraEditors.CheckEdit ckEdtCalculateTaxInDeliveryOrder;
        private DevExpress.XtraEditors.CheckEdit ckEdtCalculateTaxInDeliveryReturn;
        private DevExpress.XtraEditors.CheckEdit ckEdtCalculateTaxInGoodsReceive;
        private DevExpress.XtraEditors.CheckEdit ckEdtCalculateTaxInGoodsReturn;
        private DevExpress.XtraEditors.CheckEdit ckEdtCalculateTaxInPurchaseOrder;
        private DevExpress.XtraEditors.CheckEdit ckEdtCalculateTaxInQuotation;
        private DevExpress.XtraEditors.CheckEdit ckEdtCalculateTaxInRequestQuotation;
        private DevExpress.XtraEditors.CheckEdit ckEdtCalculateTaxInSalesOrder;
        private DevExpress.XtraEditors.CheckEdit ckEdtMustSpecifyTaxType;
        private DevExpress.XtraEditors.CheckEdit ckEdtUseTaxType;
        private DevExpress.XtraEditors.LookUpEdit luTaxCurrencyCode;
        private DevExpress.XtraEditors.TextEdit edtTaxTypeDisplayName;
        private System.Windows.Forms.Label labelTaxCurrencyCode;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Panel pnlMisc;
        private DevExpress.XtraEditors.CheckEdit ckEdtEnableTaxDocumentNumberManagement;
        private DevExpress.XtraEditors.SpinEdit spEdtGSTTaxablePeriod;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label2;
        private DevExpress.XtraEditors.DateEdit dtEdtGSTStartDate;
        private DevExpress.XtraEditors.GroupControl gcMalaysiaGST;
        private DevExpress.XtraEditors.CheckEdit ckEdtAllowDifferentTaxCurrencyRate;
        private DevExpress.XtraEditors.PanelControl pnlGSTRate;
        private System.Windows.Forms.Label lblGSTRate;
        private DevExpress.XtraEditors.TextEdit edtGSTRate;
        private DevExpress.XtraEditors.CheckEdit ckEdtInclusiveSalesGST;
        private DevExpress.XtraEditors.SimpleButton sbtnEditGSTSettingFromOtherAccountBook;
        private DevExpress.XtraEditors.CheckEdit ckEdtMustProcessARBadDebtReliefAfterSixMonth;
        private DevExpress.XtraEditors.CheckEdit ckEdtMustProcessOutstandingDOOver21Days;
        private DevExpress.XtraEditors.CheckEdit ckEdtMustProcessAdvancedPayment;
        private DevExpress.XtraEditors.ComboBoxEdit cbEdtApplyMalaysiaGSTLogicOption;
        private System.Windows.Forms.Label label11;
        private DevExpress.XtraEditors.CheckEdit ckEdtUseDefaultTaxCodeInARAP;
        private DevExpress.XtraEditors.CheckEdit ckEdtEnable30DaysAdvancedPaymentWarning;
        private DevExpress.XtraEditors.CheckEdit ckEdtMustProcessAPBadDebtReliefAfterSixMonth;
        private DevExpress.XtraEditors.DateEdit dtEdtGSTRegistrationDate;
        private System.Windows.Forms.Label lblGSTRegistrationDate;
        private DevExpress.XtraEditors.LookUpEdit luDefaultTX0TaxCode;
        private DevExpress.XtraEditors.LookUpEdit luDefaultSR0TaxCode;
        private DevExpress.XtraEditors.CheckEdit ckEdtAutomaticConvertZRLtoSR0;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label3;
    }
}
