/*
 * Builds the export form's layout: a criteria panel with date filters and an export button, above
 * nine tabs pairing checkboxes with selectors, whose events go to handlers elsewhere in the class.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using CYDETOR.TelroNex.Controls;
using CYDETOR.Data;
using DevExpress.XtraEditors;
using CYDETOR.Utils;
using CYDETOR.TelroNex.CommonAccounting.FilterUI.POSFilterUI;
using CYDETOR.TelroNex.Manufacturing.BOMOptional;
using CYDETOR.TelroNex.FilterUI.POSFilterUI;

namespace CYDETOR.TelroNex.ImportExport.SSP
{
    public partial class XtraFormExportData : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Each control is held in BeginInit or SuspendLayout while its properties are set, then
        /// released at the end, so layout runs once; the Stock tab opens first.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(XtraFormExportData));
            this.panCriteria = new DevExpress.XtraEditors.PanelControl();
            this.ucCreditorSelector1 = new CYDETOR.TelroNex.FilterUI.UCCreditorSelector();
            this.ucDebtorSelector1 = new CYDETOR.TelroNex.FilterUI.UCDebtorSelector();
            this.chkedtCreditor = new DevExpress.XtraEditors.CheckEdit();
            this.chkedtDebtor = new DevExpress.XtraEditors.CheckEdit();
            this.panLsModifiedDateRange = new DevExpress.XtraEditors.PanelControl();
            this.timeEdtTo = new DevExpress.XtraEditors.TimeEdit();
            this.timeEdtFrom = new DevExpress.XtraEditors.TimeEdit();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.chkedtLastModifiedDate = new DevExpress.XtraEditors.CheckEdit();
            this.chkedtAll = new DevExpress.XtraEditors.CheckEdit();
            this.panDateRange = new DevExpress.XtraEditors.PanelControl();
            this.datedtTo = new DevExpress.XtraEditors.DateEdit();
            this.datedtFrom = new DevExpress.XtraEditors.DateEdit();
            this.lblTo = new DevExpress.XtraEditors.LabelControl();
            this.chkedtDocDateRange = new DevExpress.XtraEditors.CheckEdit();
            this.sBtnExport = new DevExpress.XtraEditors.SimpleButton();
            this.xtraTabCtlExportSSP = new DevExpress.XtraTab.XtraTabControl();
            this.xtraTabPgStock = new DevExpress.XtraTab.XtraTabPage();
            this.gCtlStock = new DevExpress.XtraEditors.GroupControl();
            this.ucStockAssemblySelector1 = new CYDETOR.TelroNex.FilterUI.UCStockAssemblySelector();
            this.chkedtStockAssembly = new DevExpress.XtraEditors.CheckEdit();
            this.chkedtStockAssemblyOrder = new DevExpress.XtraEditors.CheckEdit();
            this.ucStockAssemblyOrderSelector1 = new CYDETOR.TelroNex.FilterUI.UCStockAssemblyOrderSelector();
            this.ucbomOptionalSelector1 = new CYDETOR.TelroNex.Manufacturing.BOMOptional.UCBOMOptionalSelector();
            this.chkedtStockBOMOptional = new DevExpress.XtraEditors.CheckEdit();
            this.ucStockUOMConversionSelector1 = new CYDETOR.TelroNex.FilterUI.UCStockUOMConversionSelector();
            this.chkedtStockUOMConversion = new DevExpress.XtraEditors.CheckEdit();
            this.ucStockTransferSelector1 = new CYDETOR.TelroNex.FilterUI.UCStockTransferSelector();
            this.ucUpdateStockCostSelector1 = new CYDETOR.TelroNex.FilterUI.UCUpdateStockCostSelector();
            this.ucStockWriteOffSelector1 = new CYDETOR.TelroNex.FilterUI.UCStockWriteOffSelector();
            this.ucStockReceiveSelector1 = new CYDETOR.TelroNex.FilterUI.UCStockReceiveSelector();
            this.ucStockIssueSelector1 = new CYDETOR.TelroNex.FilterUI.UCStockIssueSelector();
            this.ucStockAdjustmentSelector1 = new CYDETOR.TelroNex.FilterUI.UCStockAdjustmentSelector();
            this.chkedtStockTransfer = new DevExpress.XtraEditors.CheckEdit();
            this.chkedtStockUpdateCost = new DevExpress.XtraEditors.CheckEdit();
            this.chkedtStockWriteOff = new DevExpress.XtraEditors.CheckEdit();
            this.chkedtStockReceive = new DevExpress.XtraEditors.CheckEdit();
            this.chkedtStockIssue = new DevExpress.XtraEditors.CheckEdit();
            this.chkedtStockAdjustment = new DevExpress.XtraEditors.CheckEdit();
            this.chkedtStockAll = new DevExpress.XtraEditors.CheckEdit();
            this.xtraTabPgGL = new DevExpress.XtraTab.XtraTabPage();
            this.gCtlGL = new DevExpress.XtraEditors.GroupControl();
            this.ucJournalEntrySelector1 = new CYDETOR.TelroNex.FilterUI.UCJournalEntrySelector();
            this.ucCashBookSelector1 = new CYDETOR.TelroNex.FilterUI.UCCashBookSelector();
            this.chkedtGLJournalEntry = new DevExpress.XtraEditors.CheckEdit();
            this.chkedtGLCashBook = new DevExpress.XtraEditors.CheckEdit();
            this.chkedtGLAll = new DevExpress.XtraEditors.CheckEdit();
            this.xtraTabPgAR = new DevExpress.XtraTab.XtraTabPage();
            this.gCtlAR = new DevExpress.XtraEditors.GroupControl();
            this.rdARCN = new DevExpress.XtraEditors.RadioGroup();
            this.rdARDN = new DevExpress.XtraEditors.RadioGroup();
            this.rdARPayment = new DevExpress.XtraEditors.RadioGroup();
            this.rdARInvoice = new DevExpress.XtraEditors.RadioGroup();
            this.panARCNSourceCode = new DevExpress.XtraEditors.PanelControl();
            this.ucCreditNoteSelectorARCN = new CYDETOR.TelroNex.FilterUI.UCCreditNoteSelector();
            this.chkedtARCNCreditNote = new DevExpress.XtraEditors.CheckEdit();
            this.panARDNSourceCode = new DevExpress.XtraEditors.PanelControl();
            this.ucDebitNoteSelectorARDN = new CYDETOR.TelroNex.FilterUI.UCDebitNoteSelector();
            this.chkedtARDnDebitNote = new DevExpress.XtraEditors.CheckEdit();
            this.panARPaymentSourceDoc = new DevExpress.XtraEditors.PanelControl();
            this.chkedtARPaySalesInvoice = new DevExpress.XtraEditors.CheckEdit();
            this.ucCashSaleSelectorARPay = new CYDETOR.TelroNex.FilterUI.UCCashSaleSelector();
            this.ucInvoiceSelectorARPay = new CYDETOR.TelroNex.FilterUI.UCInvoiceSelector();
            this.chkedtARPayCashSale = new DevExpress.XtraEditors.CheckEdit();
            this.panARInvoiceSourceDoc = new DevExpress.XtraEditors.PanelControl();
            this.chkedtARInvSalesInvoice = new DevExpress.XtraEditors.CheckEdit();
            this.ucCashSaleSelectorARInv = new CYDETOR.TelroNex.FilterUI.UCCashSaleSelector();
            this.ucInvoiceSelectorARInv = new CYDETOR.TelroNex.FilterUI.UCInvoiceSelector();
            this.chkedtARInvCashSale = new DevExpress.XtraEditors.CheckEdit();
            this.ucarDepositSelector1 = new CYDETOR.TelroNex.FilterUI.UCARDepositSelector();
            this.chkedtARDeposit = new DevExpress.XtraEditors.CheckEdit();
            this.ucarapContraSelector1 = new CYDETOR.TelroNex.FilterUI.UCARAPContraSelector();
            this.ucarRefundSelector1 = new CYDETOR.TelroNex.FilterUI.UCARRefundSelector();
            this.chkedtARAPContra = new DevExpress.XtraEditors.CheckEdit();
            this.chkedtARRefund = new DevExpress.XtraEditors.CheckEdit();
            this.ucarcnSelector1 = new CYDETOR.TelroNex.FilterUI.UCARCNSelector();
            this.ucardnSelector1 = new CYDETOR.TelroNex.FilterUI.UCARDNSelector();
            this.ucarPaymentSelector1 = new CYDETOR.TelroNex.FilterUI.UCARPaymentSelector();
            this.ucarInvoiceSelector1 = new CYDETOR.TelroNex.FilterUI.UCARInvoiceSelector();
            this.chkedtARAll = new DevExpress.XtraEditors.CheckEdit();
            this.xtraTabPgAP = new DevExpress.XtraTab.XtraTabPage();
            this.gCtlAP = new DevExpress.XtraEditors.GroupControl();
            this.panAPCNSourceDoc = new DevExpress.XtraEditors.PanelControl();
            this.ucPurchaseReturnSelectorAPCN = new CYDETOR.TelroNex.FilterUI.UCPurchaseReturnSelector();
            this.chkedtAPCNPurchaseReturn = new DevExpress.XtraEditors.CheckEdit();
            this.rdAPCreditNote = new DevExpress.XtraEditors.RadioGroup();
            this.panAPPaySourceDoc = new DevExpress.XtraEditors.PanelControl();
            this.ucCashPurchaseSelectorAPPay = new CYDETOR.TelroNex.FilterUI.UCCashPurchaseSelector();
            this.ucPurchaseInvoiceSelectorAPPay = new CYDETOR.TelroNex.FilterUI.UCPurchaseInvoiceSelector();
            this.chkedtAPPayPI = new DevExpress.XtraEditors.CheckEdit();
            this.chkedtAPPayCP = new DevExpress.XtraEditors.CheckEdit();
            this.rdAPPayment = new DevExpress.XtraEditors.RadioGroup();
            this.panAPInvSourceDoc = new DevExpress.XtraEditors.PanelControl();
            this.ucCashPurchaseSelectorAPInv = new CYDETOR.TelroNex.FilterUI.UCCashPurchaseSelector();
            this.ucPurchaseInvoiceSelectorAPInv = new CYDETOR.TelroNex.FilterUI.UCPurchaseInvoiceSelector();
            this.chkedtAPInvPI = new DevExpress.XtraEditors.CheckEdit();
            this.chkedtAPInvCP = new DevExpress.XtraEditors.CheckEdit();
            this.rdAPInvoice = new DevExpress.XtraEditors.RadioGroup();
            this.ucapDepositSelector1 = new CYDETOR.TelroNex.FilterUI.UCAPDepositSelector();
            this.chkedtAPDeposit = new DevExpress.XtraEditors.CheckEdit();
            this.ucapRefundSelector1 = new CYDETOR.TelroNex.FilterUI.UCAPRefundSelector();
            this.chkedtAPRefund = new DevExpress.XtraEditors.CheckEdit();
            this.ucapcnSelector1 = new CYDETOR.TelroNex.FilterUI.UCAPCNSelector();
            this.ucapdnSelector1 = new CYDETOR.TelroNex.FilterUI.UCAPDNSelector();
            this.chkedtAPDebitNote = new DevExpress.XtraEditors.CheckEdit();
            this.ucapPaymentSelector1 = new CYDETOR.TelroNex.FilterUI.UCAPPaymentSelector();
            this.ucapInvoiceSelector1 = new CYDETOR.TelroNex.FilterUI.UCAPInvoiceSelector();
            this.chkedtAPAll = new DevExpress.XtraEditors.CheckEdit();
            this.xtraTabPgSales = new DevExpress.XtraTab.XtraTabPage();
            this.gCtlSales = new DevExpress.XtraEditors.GroupControl();
            this.ucConsignmentSelector1 = new CYDETOR.TelroNex.FilterUI.UCConsignmentSelector();
            this.chkedtCsgn = new DevExpress.XtraEditors.CheckEdit();
            this.ucBonusPointRedemptionSelector1 = new CYDETOR.TelroNex.FilterUI.UCBonusPointRedemptionSelector();
            this.chkedtBonusPointRedemption = new DevExpress.XtraEditors.CheckEdit();
            this.ucDeliveryReturnSelector1 = new CYDETOR.TelroNex.FilterUI.UCDeliveryReturnSelector();
            this.chkedtDeliveryReturn = new DevExpress.XtraEditors.CheckEdit();
            this.ucCancelSOSelector1 = new CYDETOR.TelroNex.FilterUI.UCCancelSOSelector();
            this.chkedtCancelSalesOrder = new DevExpress.XtraEditors.CheckEdit();
            this.ucDebitNoteSelector1 = new CYDETOR.TelroNex.FilterUI.UCDebitNoteSelector();
            this.ucCreditNoteSelector1 = new CYDETOR.TelroNex.FilterUI.UCCreditNoteSelector();
            this.ucCashSaleSelector1 = new CYDETOR.TelroNex.FilterUI.UCCashSaleSelector();
            this.ucInvoiceSelector1 = new CYDETOR.TelroNex.FilterUI.UCInvoiceSelector();
            this.ucDeliveryOrderSelector1 = new CYDETOR.TelroNex.FilterUI.UCDeliveryOrderSelector();
            this.ucSalesOrderSelector1 = new CYDETOR.TelroNex.FilterUI.UCSalesOrderSelector();
            this.ucQuotationSelector1 = new CYDETOR.TelroNex.FilterUI.UCQuotationSelector();
            this.chkedtDebitNote = new DevExpress.XtraEditors.CheckEdit();
            this.chkedtCreditNote = new DevExpress.XtraEditors.CheckEdit();
            this.chkedtCashSale = new DevExpress.XtraEditors.CheckEdit();
            this.chkedtInvoice = new DevExpress.XtraEditors.CheckEdit();
            this.chkedtDeliveryOrder = new DevExpress.XtraEditors.CheckEdit();
            this.chkedtSalesOrder = new DevExpress.XtraEditors.CheckEdit();
            this.chkedtSalesQuotation = new DevExpress.XtraEditors.CheckEdit();
            this.chkedtSalesAll = new DevExpress.XtraEditors.CheckEdit();
            this.xtraTabPgPurchase = new DevExpress.XtraTab.XtraTabPage();
            this.gCtlPurchase = new DevExpress.XtraEditors.GroupControl();
            this.ucSupplierConsignmentSelector1 = new CYDETOR.TelroNex.FilterUI.UCSupplierConsignmentSelector();
            this.chkedtSupplierCsgn = new DevExpress.XtraEditors.CheckEdit();
            this.ucGoodsReturnSelector1 = new CYDETOR.TelroNex.FilterUI.UCGoodsReturnSelector();
            this.ucCancelPOSelector1 = new CYDETOR.TelroNex.FilterUI.UCCancelPOSelector();
            this.ucPurchaseReturnSelector1 = new CYDETOR.TelroNex.FilterUI.UCPurchaseReturnSelector();
            this.ucCashPurchaseSelector1 = new CYDETOR.TelroNex.FilterUI.UCCashPurchaseSelector();
            this.ucPurchaseInvoiceSelector1 = new CYDETOR.TelroNex.FilterUI.UCPurchaseInvoiceSelector();
            this.ucGoodsReceiveSelector1 = new CYDETOR.TelroNex.FilterUI.UCGoodsReceiveSelector();
            this.ucPurchaseOrderSelector1 = new CYDETOR.TelroNex.FilterUI.UCPurchaseOrderSelector();
            this.ucRequestQuotationSelector1 = new CYDETOR.TelroNex.FilterUI.UCRequestQuotationSelector();
            this.chkedtGoodReturn = new DevExpress.XtraEditors.CheckEdit();
            this.chkedtCancelPurchaseOrder = new DevExpress.XtraEditors.CheckEdit();
            this.chkedtPurchaseReturn = new DevExpress.XtraEditors.CheckEdit();
            this.chkedtCashPurchase = new DevExpress.XtraEditors.CheckEdit();
            this.chkedtPurchaseInvoice = new DevExpress.XtraEditors.CheckEdit();
            this.chkedtPurchaseGoodReceivedNote = new DevExpress.XtraEditors.CheckEdit();
            this.chkedtPurchaseOrder = new DevExpress.XtraEditors.CheckEdit();
            this.chkedtRequestQuotation = new DevExpress.XtraEditors.CheckEdit();
            this.chkedtPurchaseAll = new DevExpress.XtraEditors.CheckEdit();
            this.xtraTabPgMasterI = new DevExpress.XtraTab.XtraTabPage();
            this.gCtlMasterI = new DevExpress.XtraEditors.GroupControl();
            this.ucAllAccountSelector1 = new CYDETOR.TelroNex.FilterUI.UCAllAccountSelector();
            this.ucItemPackageSelector1 = new CYDETOR.TelroNex.Stock.ItemPackage.UCItemPackageSelector();
            this.chkedtMasItemPackage = new DevExpress.XtraEditors.CheckEdit();
            this.ucItemGroupSelector1 = new CYDETOR.TelroNex.FilterUI.UCItemGroupSelector();
            this.chkedtMasItemGroup = new DevExpress.XtraEditors.CheckEdit();
            this.ucItemSelector1 = new CYDETOR.TelroNex.FilterUI.UCItemSelector();
            this.chkedtMasItem = new DevExpress.XtraEditors.CheckEdit();
            this.ucdnTypeSelector1 = new CYDETOR.TelroNex.FilterUI.UCDNTypeSelector();
            this.uccnTypeSelector1 = new CYDETOR.TelroNex.FilterUI.UCCNTypeSelector();
            this.chkedtMasDNType = new DevExpress.XtraEditors.CheckEdit();
            this.chkedtMasItemType = new DevExpress.XtraEditors.CheckEdit();
            this.ucDisplayTermSelector1 = new CYDETOR.TelroNex.FilterUI.UCDisplayTermSelector();
            this.ucItemTypeSelector1 = new CYDETOR.TelroNex.FilterUI.UCItemTypeSelector();
            this.chkedtMasDisplayTerm = new DevExpress.XtraEditors.CheckEdit();
            this.ucDepartmentSelector1 = new CYDETOR.TelroNex.FilterUI.UCDepartmentSelector();
            this.chkedtMasDept = new DevExpress.XtraEditors.CheckEdit();
            this.ucDebtorTypeSelector1 = new CYDETOR.TelroNex.FilterUI.UCDebtorTypeSelector();
            this.chkedtMasCreditorType = new DevExpress.XtraEditors.CheckEdit();
            this.chkedtMasDebtorType = new DevExpress.XtraEditors.CheckEdit();
            this.ucDebtorSelectorMaster = new CYDETOR.TelroNex.FilterUI.UCDebtorSelector();
            this.chkedtMasDebtor = new DevExpress.XtraEditors.CheckEdit();
            this.ucCurrencySelector1 = new CYDETOR.TelroNex.FilterUI.UCCurrencySelector();
            this.chkedtMasCurrency = new DevExpress.XtraEditors.CheckEdit();
            this.ucCreditorSelectorMaster = new CYDETOR.TelroNex.FilterUI.UCCreditorSelector();
            this.chkedtMasCreditor = new DevExpress.XtraEditors.CheckEdit();
            this.ucCreditorTypeSelector1 = new CYDETOR.TelroNex.FilterUI.UCCreditorTypeSelector();
            this.chkedtMasCNType = new DevExpress.XtraEditors.CheckEdit();
            this.ucAreaSelector1 = new CYDETOR.TelroNex.FilterUI.UCAreaSelector();
            this.chkedtMasArea = new DevExpress.XtraEditors.CheckEdit();
            this.chkedtMasAccount = new DevExpress.XtraEditors.CheckEdit();
            this.chkedtMasterIAll = new DevExpress.XtraEditors.CheckEdit();
            this.xtraTabPgMasterII = new DevExpress.XtraTab.XtraTabPage();
            this.gCtlMasterII = new DevExpress.XtraEditors.GroupControl();
            this.ucWithholdingTaxSelector1 = new CYDETOR.TelroNex.FilterUI.UCWithholdingTaxSelector();
            this.chkedtMasWithholdingTax = new DevExpress.XtraEditors.CheckEdit();
            this.ucMemberTypeSelector1 = new CYDETOR.TelroNex.FilterUI.POSFilterUI.UCMemberTypeSelector();
            this.ucMemberSelector1 = new CYDETOR.TelroNex.FilterUI.POSFilterUI.UCMemberSelector();
            this.chkedtMasMember = new DevExpress.XtraEditors.CheckEdit();
            this.chkedtMasMemberType = new DevExpress.XtraEditors.CheckEdit();
            this.chkedtRace = new DevExpress.XtraEditors.CheckEdit();
            this.chkedtMasUser = new DevExpress.XtraEditors.CheckEdit();
            this.chkedtItemCurrencyPrice = new DevExpress.XtraEditors.CheckEdit();
            this.chkedtItemLocationPrice = new DevExpress.XtraEditors.CheckEdit();
            this.ucUserSelector1 = new CYDETOR.TelroNex.FilterUI.UCUserSelector();
            this.chkedtMasTaxType = new DevExpress.XtraEditors.CheckEdit();
            this.ucTaxTypeSelector1 = new CYDETOR.TelroNex.FilterUI.UCTaxTypeSelector();
            this.chkedtMasShippingMethod = new DevExpress.XtraEditors.CheckEdit();
            this.ucShippingMethodSelector1 = new CYDETOR.TelroNex.FilterUI.UCShippingMethodSelector();
            this.chkedtMasSalesAgent = new DevExpress.XtraEditors.CheckEdit();
            this.ucSalesAgentSelector1 = new CYDETOR.TelroNex.FilterUI.UCSalesAgentSelector();
            this.chkedtMasPurchaseAgent = new DevExpress.XtraEditors.CheckEdit();
            this.ucPurchaseAgentSelector1 = new CYDETOR.TelroNex.FilterUI.UCPurchaseAgentSelector();
            this.chkedtMasProject = new DevExpress.XtraEditors.CheckEdit();
            this.ucProjectSelector1 = new CYDETOR.TelroNex.FilterUI.UCProjectSelector();
            this.chkedtMasPriceCategory = new DevExpress.XtraEditors.CheckEdit();
            this.ucPriceCategorySelector1 = new CYDETOR.TelroNex.FilterUI.UCPriceCategorySelector();
            this.chkedtMasPostingAccGroup = new DevExpress.XtraEditors.CheckEdit();
            this.ucPostingAccountGroupSelector1 = new CYDETOR.TelroNex.FilterUI.UCPostingAccountGroupSelector();
            this.chkedtMasPaymentMethod = new DevExpress.XtraEditors.CheckEdit();
            this.ucPaymentMethodSelector1 = new CYDETOR.TelroNex.FilterUI.UCPaymentMethodSelector();
            this.chkedtMasLocation = new DevExpress.XtraEditors.CheckEdit();
            this.ucLocationSelector1 = new CYDETOR.TelroNex.FilterUI.UCLocationSelector();
            this.chkedtMasJournalType = new DevExpress.XtraEditors.CheckEdit();
            this.ucJournalTypeSelector1 = new CYDETOR.TelroNex.FilterUI.UCJournalTypeSelector();
            this.chkedtMasterIIAll = new DevExpress.XtraEditors.CheckEdit();
            this.xtraTabPgPOS = new DevExpress.XtraTab.XtraTabPage();
            this.gCtlPOS = new DevExpress.XtraEditors.GroupControl();
            this.chkedtPosStaffAttendance = new DevExpress.XtraEditors.CheckEdit();
            this.ucPosAutoPromptSelector1 = new CYDETOR.TelroNex.CommonAccounting.FilterUI.POSFilterUI.UCPosAutoPromptSelector();
            this.ucFastSelectionMenuSelector1 = new CYDETOR.TelroNex.CommonAccounting.FilterUI.POSFilterUI.UCFastSelectionMenuSelector();
            this.ucPosVoucherSelector1 = new CYDETOR.TelroNex.CommonAccounting.FilterUI.POSFilterUI.UCPosVoucherSelector();
            this.ucPosDebitCardSelector1 = new CYDETOR.TelroNex.CommonAccounting.FilterUI.POSFilterUI.UCPosDebitCardSelector();
            this.chkedtMemberPrice = new DevExpress.XtraEditors.CheckEdit();
            this.chkedtFastSelectionMenu = new DevExpress.XtraEditors.CheckEdit();
            this.chkedtAutoPrompt = new DevExpress.XtraEditors.CheckEdit();
            this.chkedtPricePlan = new DevExpress.XtraEditors.CheckEdit();
            this.chkedtPosVoucher = new DevExpress.XtraEditors.CheckEdit();
            this.chkedtPosDebitCard = new DevExpress.XtraEditors.CheckEdit();
            this.ucPosPromotionSelector1 = new CYDETOR.TelroNex.POSFilterUI.UCPosPromotionSelector();
            this.chkedtPromotion = new DevExpress.XtraEditors.CheckEdit();
            this.ucPosDocNoSelector1 = new CYDETOR.TelroNex.POSFilterUI.UCPosDocNoSelector();
            this.panPOSDateRange = new DevExpress.XtraEditors.PanelControl();
            this.chkedtPOSDocDate = new DevExpress.XtraEditors.CheckEdit();
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.timeEdtPOSTo = new DevExpress.XtraEditors.TimeEdit();
            this.timeEdtPOSFrom = new DevExpress.XtraEditors.TimeEdit();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.chkedtPosCashInOut = new DevExpress.XtraEditors.CheckEdit();
            this.chkedtPosSalesTrans = new DevExpress.XtraEditors.CheckEdit();
            this.ucPosCreditCardSelector1 = new CYDETOR.TelroNex.POSFilterUI.UCPosCreditCardSelector();
            this.chkedtPosPromoter = new DevExpress.XtraEditors.CheckEdit();
            this.chkedtPosCreditCard = new DevExpress.XtraEditors.CheckEdit();
            this.ucPosPromoterSelector1 = new CYDETOR.TelroNex.POSFilterUI.UCPosPromoterSelector();
            this.chkedtPosTerminal = new DevExpress.XtraEditors.CheckEdit();
            this.ucTerminalSelector1 = new CYDETOR.TelroNex.POSFilterUI.UCTerminalSelector();
            this.ucPosUserSelector1 = new CYDETOR.TelroNex.POSFilterUI.UCPosUserSelector();
            this.chkedtPOSUser = new DevExpress.XtraEditors.CheckEdit();
            this.chkedtPOSAll = new DevExpress.XtraEditors.CheckEdit();
            this.ucItemTypeSelector2 = new CYDETOR.TelroNex.FilterUI.UCItemTypeSelector();
            this.panelHeader1 = new CYDETOR.TelroNex.Controls.PanelHeader();
            ((System.ComponentModel.ISupportInitialize)(this.panCriteria)).BeginInit();
            this.panCriteria.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtCreditor.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtDebtor.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panLsModifiedDateRange)).BeginInit();
            this.panLsModifiedDateRange.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.timeEdtTo.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.timeEdtFrom.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtLastModifiedDate.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtAll.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panDateRange)).BeginInit();
            this.panDateRange.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.datedtTo.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.datedtTo.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.datedtFrom.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.datedtFrom.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtDocDateRange.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabCtlExportSSP)).BeginInit();
            this.xtraTabCtlExportSSP.SuspendLayout();
            this.xtraTabPgStock.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gCtlStock)).BeginInit();
            this.gCtlStock.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtStockAssembly.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtStockAssemblyOrder.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtStockBOMOptional.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtStockUOMConversion.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtStockTransfer.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtStockUpdateCost.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtStockWriteOff.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtStockReceive.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtStockIssue.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtStockAdjustment.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtStockAll.Properties)).BeginInit();
            this.xtraTabPgGL.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gCtlGL)).BeginInit();
            this.gCtlGL.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtGLJournalEntry.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtGLCashBook.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtGLAll.Properties)).BeginInit();
            this.xtraTabPgAR.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gCtlAR)).BeginInit();
            this.gCtlAR.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.rdARCN.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rdARDN.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rdARPayment.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rdARInvoice.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panARCNSourceCode)).BeginInit();
            this.panARCNSourceCode.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtARCNCreditNote.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panARDNSourceCode)).BeginInit();
            this.panARDNSourceCode.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtARDnDebitNote.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panARPaymentSourceDoc)).BeginInit();
            this.panARPaymentSourceDoc.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtARPaySalesInvoice.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtARPayCashSale.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panARInvoiceSourceDoc)).BeginInit();
            this.panARInvoiceSourceDoc.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtARInvSalesInvoice.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtARInvCashSale.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtARDeposit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtARAPContra.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtARRefund.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtARAll.Properties)).BeginInit();
            this.xtraTabPgAP.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gCtlAP)).BeginInit();
            this.gCtlAP.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panAPCNSourceDoc)).BeginInit();
            this.panAPCNSourceDoc.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtAPCNPurchaseReturn.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rdAPCreditNote.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panAPPaySourceDoc)).BeginInit();
            this.panAPPaySourceDoc.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtAPPayPI.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtAPPayCP.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rdAPPayment.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panAPInvSourceDoc)).BeginInit();
            this.panAPInvSourceDoc.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtAPInvPI.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtAPInvCP.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rdAPInvoice.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtAPDeposit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtAPRefund.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtAPDebitNote.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtAPAll.Properties)).BeginInit();
            this.xtraTabPgSales.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gCtlSales)).BeginInit();
            this.gCtlSales.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtCsgn.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtBonusPointRedemption.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtDeliveryReturn.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtCancelSalesOrder.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtDebitNote.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtCreditNote.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtCashSale.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtInvoice.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtDeliveryOrder.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtSalesOrder.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtSalesQuotation.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtSalesAll.Properties)).BeginInit();
            this.xtraTabPgPurchase.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gCtlPurchase)).BeginInit();
            this.gCtlPurchase.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtSupplierCsgn.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtGoodReturn.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtCancelPurchaseOrder.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtPurchaseReturn.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtCashPurchase.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtPurchaseInvoice.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtPurchaseGoodReceivedNote.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtPurchaseOrder.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtRequestQuotation.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtPurchaseAll.Properties)).BeginInit();
            this.xtraTabPgMasterI.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gCtlMasterI)).BeginInit();
            this.gCtlMasterI.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtMasItemPackage.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtMasItemGroup.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtMasItem.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtMasDNType.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtMasItemType.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtMasDisplayTerm.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtMasDept.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtMasCreditorType.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtMasDebtorType.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtMasDebtor.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtMasCurrency.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtMasCreditor.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtMasCNType.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtMasArea.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtMasAccount.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtMasterIAll.Properties)).BeginInit();
            this.xtraTabPgMasterII.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gCtlMasterII)).BeginInit();
            this.gCtlMasterII.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtMasWithholdingTax.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtMasMember.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtMasMemberType.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtRace.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtMasUser.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtItemCurrencyPrice.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtItemLocationPrice.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtMasTaxType.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtMasShippingMethod.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtMasSalesAgent.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtMasPurchaseAgent.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtMasProject.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtMasPriceCategory.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtMasPostingAccGroup.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtMasPaymentMethod.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtMasLocation.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtMasJournalType.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtMasterIIAll.Properties)).BeginInit();
            this.xtraTabPgPOS.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gCtlPOS)).BeginInit();
            this.gCtlPOS.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtPosStaffAttendance.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtMemberPrice.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtFastSelectionMenu.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtAutoPrompt.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtPricePlan.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtPosVoucher.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtPosDebitCard.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtPromotion.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panPOSDateRange)).BeginInit();
            this.panPOSDateRange.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtPOSDocDate.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.timeEdtPOSTo.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.timeEdtPOSFrom.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtPosCashInOut.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtPosSalesTrans.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtPosPromoter.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtPosCreditCard.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtPosTerminal.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtPOSUser.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtPOSAll.Properties)).BeginInit();
            this.SuspendLayout();

            // 
            // panCriteria
            // 
            this.panCriteria.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panCriteria.Controls.Add(this.ucCreditorSelector1);
            this.panCriteria.Controls.Add(this.ucDebtorSelector1);
            this.panCriteria.Controls.Add(this.chkedtCreditor);
            this.panCriteria.Controls.Add(this.chkedtDebtor);
            this.panCriteria.Controls.Add(this.panLsModifiedDateRange);
            this.panCriteria.Controls.Add(this.chkedtLastModifiedDate);
            this.panCriteria.Controls.Add(this.chkedtAll);
            this.panCriteria.Controls.Add(this.panDateRange);
            this.panCriteria.Controls.Add(this.chkedtDocDateRange);
            this.panCriteria.Controls.Add(this.sBtnExport);
            resources.ApplyResources(this.panCriteria, "panCriteria");
            this.panCriteria.Name = "panCriteria";
            // 
            // ucCreditorSelector1
            // 

            resources.ApplyResources(this.ucCreditorSelector1, "ucCreditorSelector1");
            this.ucCreditorSelector1.Name = "ucCreditorSelector1";
            // 
            // ucDebtorSelector1
            // 
            resources.ApplyResources(this.ucDebtorSelector1, "ucDebtorSelector1");
            this.ucDebtorSelector1.Name = "ucDebtorSelector1";
            // 
            // chkedtCreditor
            // 
            resources.ApplyResources(this.chkedtCreditor, "chkedtCreditor");
            this.chkedtCreditor.Name = "chkedtCreditor";
            this.chkedtCreditor.Properties.Caption = resources.GetString("chkedtCreditor.Properties.Caption");
            this.chkedtCreditor.CheckedChanged += new System.EventHandler(this.chkedtCreditor_CheckedChanged);
            // 
            // chkedtDebtor
            // 
            resources.ApplyResources(this.chkedtDebtor, "chkedtDebtor");
            this.chkedtDebtor.Name = "chkedtDebtor";
            this.chkedtDebtor.Properties.Caption = resources.GetString("chkedtDebtor.Properties.Caption");
            this.chkedtDebtor.CheckedChanged += new System.EventHandler(this.chkedtDebtor_CheckedChanged);
            // 
            // panLsModifiedDateRange
            // 
            this.panLsModifiedDateRange.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panLsModifiedDateRange.Controls.Add(this.timeEdtTo);
            this.panLsModifiedDateRange.Controls.Add(this.timeEdtFrom);
            this.panLsModifiedDateRange.Controls.Add(this.labelControl1);
            resources.ApplyResources(this.panLsModifiedDateRange, "panLsModifiedDateRange");
            this.panLsModifiedDateRange.Name = "panLsModifiedDateRange";
            // 
            // timeEdtTo
            // 
            resources.ApplyResources(this.timeEdtTo, "timeEdtTo");
            this.timeEdtTo.Name = "timeEdtTo";
            this.timeEdtTo.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.timeEdtTo.Properties.Mask.EditMask = resources.GetString("timeEdtTo.Properties.Mask.EditMask");
            // 
            // timeEdtFrom
            // 
            resources.ApplyResources(this.timeEdtFrom, "timeEdtFrom");
            this.timeEdtFrom.Name = "timeEdtFrom";
            this.timeEdtFrom.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.timeEdtFrom.Properties.Mask.EditMask = resources.GetString("timeEdtFrom.Properties.Mask.EditMask");
            // 
            // labelControl1
            // 
            resources.ApplyResources(this.labelControl1, "labelControl1");
            this.labelControl1.Name = "labelControl1";
            // 
            // chkedtLastModifiedDate
            // 
            resources.ApplyResources(this.chkedtLastModifiedDate, "chkedtLastModifiedDate");
            this.chkedtLastModifiedDate.Name = "chkedtLastModifiedDate";
            this.chkedtLastModifiedDate.Properties.Caption = resources.GetString("chkedtLastModifiedDate.Properties.Caption");
            this.chkedtLastModifiedDate.CheckedChanged += new System.EventHandler(this.chkedtLastModifiedDate_CheckedChanged);
            // 
            // chkedtAll
            // 
            resources.ApplyResources(this.chkedtAll, "chkedtAll");
            this.chkedtAll.Name = "chkedtAll";
            this.chkedtAll.Properties.Caption = resources.GetString("chkedtAll.Properties.Caption");
            this.chkedtAll.CheckedChanged += new System.EventHandler(this.chkedtAll_CheckedChanged);
            // 
            // panDateRange
            // 
            this.panDateRange.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panDateRange.Controls.Add(this.datedtTo);
            this.panDateRange.Controls.Add(this.datedtFrom);
            this.panDateRange.Controls.Add(this.lblTo);
            resources.ApplyResources(this.panDateRange, "panDateRange");
            this.panDateRange.Name = "panDateRange";
            // 
            // datedtTo
            // 
            resources.ApplyResources(this.datedtTo, "datedtTo");
            this.datedtTo.Name = "datedtTo";
            this.datedtTo.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("datedtTo.Properties.Buttons"))))});
            this.datedtTo.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("datedtTo.Properties.CalendarTimeProperties.Buttons"))))});
            // 
            // datedtFrom
            // 
            resources.ApplyResources(this.datedtFrom, "datedtFrom");
            this.datedtFrom.Name = "datedtFrom";
            this.datedtFrom.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("datedtFrom.Properties.Buttons"))))});
            this.datedtFrom.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("datedtFrom.Properties.CalendarTimeProperties.Buttons"))))});
            // 
            // lblTo
            // 
            resources.ApplyResources(this.lblTo, "lblTo");
            this.lblTo.Name = "lblTo";
            // 
            // chkedtDocDateRange
            // 
            resources.ApplyResources(this.chkedtDocDateRange, "chkedtDocDateRange");
            this.chkedtDocDateRange.Name = "chkedtDocDateRange";
            this.chkedtDocDateRange.Properties.Caption = resources.GetString("chkedtDocDateRange.Properties.Caption");
            this.chkedtDocDateRange.CheckedChanged += new System.EventHandler(this.chkedtDocDateRange_CheckedChanged);
            // 
            // sBtnExport
            // 
            resources.ApplyResources(this.sBtnExport, "sBtnExport");
            this.sBtnExport.Name = "sBtnExport";
            this.sBtnExport.Click += new System.EventHandler(this.sBtnExport_Click);
            // 
            // xtraTabCtlExportSSP
            // 
            resources.ApplyResources(this.xtraTabCtlExportSSP, "xtraTabCtlExportSSP");
            this.xtraTabCtlExportSSP.Name = "xtraTabCtlExportSSP";
            this.xtraTabCtlExportSSP.SelectedTabPage = this.xtraTabPgStock;
            this.xtraTabCtlExportSSP.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.xtraTabPgGL,
            this.xtraTabPgAR,
            this.xtraTabPgAP,
            this.xtraTabPgStock,
            this.xtraTabPgSales,
            this.xtraTabPgPurchase,
            this.xtraTabPgMasterI,
            this.xtraTabPgMasterII,
            this.xtraTabPgPOS});
            this.xtraTabCtlExportSSP.SelectedPageChanged += new DevExpress.XtraTab.TabPageChangedEventHandler(this.xtraTabCtlExportSSP_SelectedPageChanged);
            // 
            // xtraTabPgStock
            // 
            this.xtraTabPgStock.Controls.Add(this.gCtlStock);
            this.xtraTabPgStock.Name = "xtraTabPgStock";
            resources.ApplyResources(this.xtraTabPgStock, "xtraTabPgStock");
            // 
            // gCtlStock
            // 
            this.gCtlStock.Controls.Add(this.ucStockAssemblySelector1);
            this.gCtlStock.Controls.Add(this.chkedtStockAssembly);
            this.gCtlStock.Controls.Add(this.chkedtStockAssemblyOrder);
            this.gCtlStock.Controls.Add(this.ucStockAssemblyOrderSelector1);
            this.gCtlStock.Controls.Add(this.ucbomOptionalSelector1);
            this.gCtlStock.Controls.Add(this.chkedtStockBOMOptional);
            this.gCtlStock.Controls.Add(this.ucStockUOMConversionSelector1);
            this.gCtlStock.Controls.Add(this.chkedtStockUOMConversion);
            this.gCtlStock.Controls.Add(this.ucStockTransferSelector1);
            this.gCtlStock.Controls.Add(this.ucUpdateStockCostSelector1);
            this.gCtlStock.Controls.Add(this.ucStockWriteOffSelector1);
            this.gCtlStock.Controls.Add(this.ucStockReceiveSelector1);
            this.gCtlStock.Controls.Add(this.ucStockIssueSelector1);
            this.gCtlStock.Controls.Add(this.ucStockAdjustmentSelector1);
            this.gCtlStock.Controls.Add(this.chkedtStockTransfer);
            this.gCtlStock.Controls.Add(this.chkedtStockUpdateCost);
            this.gCtlStock.Controls.Add(this.chkedtStockWriteOff);
            this.gCtlStock.Controls.Add(this.chkedtStockReceive);
            this.gCtlStock.Controls.Add(this.chkedtStockIssue);
            this.gCtlStock.Controls.Add(this.chkedtStockAdjustment);
            this.gCtlStock.Controls.Add(this.chkedtStockAll);
            resources.ApplyResources(this.gCtlStock, "gCtlStock");
            this.gCtlStock.Name = "gCtlStock";
            // 
            // ucStockAssemblySelector1
            // 
            resources.ApplyResources(this.ucStockAssemblySelector1, "ucStockAssemblySelector1");
            this.ucStockAssemblySelector1.Name = "ucStockAssemblySelector1";
            // 
            // chkedtStockAssembly
            // 
            resources.ApplyResources(this.chkedtStockAssembly, "chkedtStockAssembly");
            this.chkedtStockAssembly.Name = "chkedtStockAssembly";
            this.chkedtStockAssembly.Properties.Caption = resources.GetString("chkedtStockAssembly.Properties.Caption");
            this.chkedtStockAssembly.CheckedChanged += new System.EventHandler(this.chkedtStockAssembly_CheckedChanged);
            // 
            // chkedtStockAssemblyOrder
            // 
            resources.ApplyResources(this.chkedtStockAssemblyOrder, "chkedtStockAssemblyOrder");
            this.chkedtStockAssemblyOrder.Name = "chkedtStockAssemblyOrder";
            this.chkedtStockAssemblyOrder.Properties.Caption = resources.GetString("chkedtStockAssemblyOrder.Properties.Caption");
            this.chkedtStockAssemblyOrder.CheckedChanged += new System.EventHandler(this.chkedtStockAssemblyOrder_CheckedChanged);
            // 
            // ucStockAssemblyOrderSelector1
            // 
            resources.ApplyResources(this.ucStockAssemblyOrderSelector1, "ucStockAssemblyOrderSelector1");
            this.ucStockAssemblyOrderSelector1.Name = "ucStockAssemblyOrderSelector1";
            // 
            // ucbomOptionalSelector1
            // 
            resources.ApplyResources(this.ucbomOptionalSelector1, "ucbomOptionalSelector1");
            this.ucbomOptionalSelector1.Name = "ucbomOptionalSelector1";
            // 
            // chkedtStockBOMOptional
            // 
            resources.ApplyResources(this.chkedtStockBOMOptional, "chkedtStockBOMOptional");
            this.chkedtStockBOMOptional.Name = "chkedtStockBOMOptional";
            this.chkedtStockBOMOptional.Properties.Caption = resources.GetString("chkedtStockBOMOptional.Properties.Caption");
            this.chkedtStockBOMOptional.CheckedChanged += new System.EventHandler(this.chkedtStockBOMOptional_CheckedChanged);
            // 
            // ucStockUOMConversionSelector1
            // 
            resources.ApplyResources(this.ucStockUOMConversionSelector1, "ucStockUOMConversionSelector1");
            this.ucStockUOMConversionSelector1.Name = "ucStockUOMConversionSelector1";
            // 
            // chkedtStockUOMConversion
            // 
            resources.ApplyResources(this.chkedtStockUOMConversion, "chkedtStockUOMConversion");
            this.chkedtStockUOMConversion.Name = "chkedtStockUOMConversion";
            this.chkedtStockUOMConversion.Properties.Caption = resources.GetString("chkedtStockUOMConversion.Properties.Caption");
            this.chkedtStockUOMConversion.CheckedChanged += new System.EventHandler(this.chkedtStockUOMConversion_CheckedChanged);
            // 
            // ucStockTransferSelector1
            // 
            resources.ApplyResources(this.ucStockTransferSelector1, "ucStockTransferSelector1");
            this.ucStockTransferSelector1.Name = "ucStockTransferSelector1";
            // 
            // ucUpdateStockCostSelector1
            // 
            resources.ApplyResources(this.ucUpdateStockCostSelector1, "ucUpdateStockCostSelector1");
            this.ucUpdateStockCostSelector1.Name = "ucUpdateStockCostSelector1";
            // 
            // ucStockWriteOffSelector1
            // 
            resources.ApplyResources(this.ucStockWriteOffSelector1, "ucStockWriteOffSelector1");
            this.ucStockWriteOffSelector1.Name = "ucStockWriteOffSelector1";
            // 
            // ucStockReceiveSelector1
            // 
            resources.ApplyResources(this.ucStockReceiveSelector1, "ucStockReceiveSelector1");
            this.ucStockReceiveSelector1.Name = "ucStockReceiveSelector1";
            // 
            // ucStockIssueSelector1
            // 
            resources.ApplyResources(this.ucStockIssueSelector1, "ucStockIssueSelector1");
            this.ucStockIssueSelector1.Name = "ucStockIssueSelector1";
            // 
            // ucStockAdjustmentSelector1
            // 
            resources.ApplyResources(this.ucStockAdjustmentSelector1, "ucStockAdjustmentSelector1");
            this.ucStockAdjustmentSelector1.Name = "ucStockAdjustmentSelector1";
            // 
            // chkedtStockTransfer
            // 
            resources.ApplyResources(this.chkedtStockTransfer, "chkedtStockTransfer");
            this.chkedtStockTransfer.Name = "chkedtStockTransfer";
            this.chkedtStockTransfer.Properties.Caption = resources.GetString("chkedtStockTransfer.Properties.Caption");
            this.chkedtStockTransfer.CheckedChanged += new System.EventHandler(this.chkedtStockTransfer_CheckedChanged);
            // 
            // chkedtStockUpdateCost
            // 
            resources.ApplyResources(this.chkedtStockUpdateCost, "chkedtStockUpdateCost");
            this.chkedtStockUpdateCost.Name = "chkedtStockUpdateCost";
            this.chkedtStockUpdateCost.Properties.Caption = resources.GetString("chkedtStockUpdateCost.Properties.Caption");
            this.chkedtStockUpdateCost.CheckedChanged += new System.EventHandler(this.chkedtStockUpdateCost_CheckedChanged);
            // 
            // chkedtStockWriteOff
            // 
            resources.ApplyResources(this.chkedtStockWriteOff, "chkedtStockWriteOff");
            this.chkedtStockWriteOff.Name = "chkedtStockWriteOff";
            this.chkedtStockWriteOff.Properties.Caption = resources.GetString("chkedtStockWriteOff.Properties.Caption");
            this.chkedtStockWriteOff.CheckedChanged += new System.EventHandler(this.chkedtStockWriteOff_CheckedChanged);
            // 
            // chkedtStockReceive
            // 
            resources.ApplyResources(this.chkedtStockReceive, "chkedtStockReceive");
            this.chkedtStockReceive.Name = "chkedtStockReceive";
            this.chkedtStockReceive.Properties.Caption = resources.GetString("chkedtStockReceive.Properties.Caption");
            this.chkedtStockReceive.CheckedChanged += new System.EventHandler(this.chkedtStockReceive_CheckedChanged);
            // 
            // chkedtStockIssue
            // 
            resources.ApplyResources(this.chkedtStockIssue, "chkedtStockIssue");
            this.chkedtStockIssue.Name = "chkedtStockIssue";
            this.chkedtStockIssue.Properties.Caption = resources.GetString("chkedtStockIssue.Properties.Caption");
            this.chkedtStockIssue.CheckedChanged += new System.EventHandler(this.chkedtStockIssue_CheckedChanged);
            // 
            // chkedtStockAdjustment
            // 
            resources.ApplyResources(this.chkedtStockAdjustment, "chkedtStockAdjustment");
            this.chkedtStockAdjustment.Name = "chkedtStockAdjustment";
            this.chkedtStockAdjustment.Properties.Caption = resources.GetString("chkedtStockAdjustment.Properties.Caption");
            this.chkedtStockAdjustment.CheckedChanged += new System.EventHandler(this.chkedtStockAdjustment_CheckedChanged);
            // 
            // chkedtStockAll
            // 
            resources.ApplyResources(this.chkedtStockAll, "chkedtStockAll");
            this.chkedtStockAll.Name = "chkedtStockAll";
            this.chkedtStockAll.Properties.Caption = resources.GetString("chkedtStockAll.Properties.Caption");
            this.chkedtStockAll.CheckedChanged += new System.EventHandler(this.chkedtStockAll_CheckedChanged);
            // 
            // xtraTabPgGL
            // 
            this.xtraTabPgGL.Controls.Add(this.gCtlGL);
            this.xtraTabPgGL.Name = "xtraTabPgGL";
            resources.ApplyResources(this.xtraTabPgGL, "xtraTabPgGL");
            // 
            // gCtlGL
            // 
            this.gCtlGL.Controls.Add(this.ucJournalEntrySelector1);
            this.gCtlGL.Controls.Add(this.ucCashBookSelector1);
            this.gCtlGL.Controls.Add(this.chkedtGLJournalEntry);
            this.gCtlGL.Controls.Add(this.chkedtGLCashBook);
            this.gCtlGL.Controls.Add(this.chkedtGLAll);
            resources.ApplyResources(this.gCtlGL, "gCtlGL");
            this.gCtlGL.Name = "gCtlGL";
            // 
            // ucJournalEntrySelector1
            // 
            resources.ApplyResources(this.ucJournalEntrySelector1, "ucJournalEntrySelector1");
            this.ucJournalEntrySelector1.Name = "ucJournalEntrySelector1";
            // 
            // ucCashBookSelector1
            // 
            resources.ApplyResources(this.ucCashBookSelector1, "ucCashBookSelector1");
            this.ucCashBookSelector1.Name = "ucCashBookSelector1";
            // 
            // chkedtGLJournalEntry
            // 
            resources.ApplyResources(this.chkedtGLJournalEntry, "chkedtGLJournalEntry");
            this.chkedtGLJournalEntry.Name = "chkedtGLJournalEntry";
            this.chkedtGLJournalEntry.Properties.Caption = resources.GetString("chkedtGLJournalEntry.Properties.Caption");
            this.chkedtGLJournalEntry.CheckedChanged += new System.EventHandler(this.chkedtGLJournalEntry_CheckedChanged);
            // 
            // chkedtGLCashBook
            // 
            resources.ApplyResources(this.chkedtGLCashBook, "chkedtGLCashBook");
            this.chkedtGLCashBook.Name = "chkedtGLCashBook";
            this.chkedtGLCashBook.Properties.Caption = resources.GetString("chkedtGLCashBook.Properties.Caption");
            this.chkedtGLCashBook.CheckedChanged += new System.EventHandler(this.chkedtGLCashBook_CheckedChanged);
            // 
            // chkedtGLAll
            // 
            resources.ApplyResources(this.chkedtGLAll, "chkedtGLAll");
            this.chkedtGLAll.Name = "chkedtGLAll";
            this.chkedtGLAll.Properties.Caption = resources.GetString("chkedtGLAll.Properties.Caption");
            this.chkedtGLAll.CheckedChanged += new System.EventHandler(this.chkedtGLAll_CheckedChanged);
            // 
            // xtraTabPgAR
            // 
            this.xtraTabPgAR.Controls.Add(this.gCtlAR);
            this.xtraTabPgAR.Name = "xtraTabPgAR";
            resources.ApplyResources(this.xtraTabPgAR, "xtraTabPgAR");
            // 
            // gCtlAR
            // 
            this.gCtlAR.Controls.Add(this.rdARCN);
            this.gCtlAR.Controls.Add(this.rdARDN);
            this.gCtlAR.Controls.Add(this.rdARPayment);
            this.gCtlAR.Controls.Add(this.rdARInvoice);
            this.gCtlAR.Controls.Add(this.panARCNSourceCode);
            this.gCtlAR.Controls.Add(this.panARDNSourceCode);
            this.gCtlAR.Controls.Add(this.panARPaymentSourceDoc);
            this.gCtlAR.Controls.Add(this.panARInvoiceSourceDoc);
            this.gCtlAR.Controls.Add(this.ucarDepositSelector1);
            this.gCtlAR.Controls.Add(this.chkedtARDeposit);
            this.gCtlAR.Controls.Add(this.ucarapContraSelector1);
            this.gCtlAR.Controls.Add(this.ucarRefundSelector1);
            this.gCtlAR.Controls.Add(this.chkedtARAPContra);
            this.gCtlAR.Controls.Add(this.chkedtARRefund);
            this.gCtlAR.Controls.Add(this.ucarcnSelector1);
            this.gCtlAR.Controls.Add(this.ucardnSelector1);
            this.gCtlAR.Controls.Add(this.ucarPaymentSelector1);
            this.gCtlAR.Controls.Add(this.ucarInvoiceSelector1);
            this.gCtlAR.Controls.Add(this.chkedtARAll);
            resources.ApplyResources(this.gCtlAR, "gCtlAR");
            this.gCtlAR.Name = "gCtlAR";
            // 
            // rdARCN
            // 
            resources.ApplyResources(this.rdARCN, "rdARCN");
            this.rdARCN.Name = "rdARCN";
            this.rdARCN.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem(((object)(resources.GetObject("rdARCN.Properties.Items"))), resources.GetString("rdARCN.Properties.Items1")),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(((object)(resources.GetObject("rdARCN.Properties.Items2"))), resources.GetString("rdARCN.Properties.Items3")),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(((object)(resources.GetObject("rdARCN.Properties.Items4"))), resources.GetString("rdARCN.Properties.Items5"))});
            this.rdARCN.SelectedIndexChanged += new System.EventHandler(this.rdARCN_SelectedIndexChanged);
            // 
            // rdARDN
            // 
            resources.ApplyResources(this.rdARDN, "rdARDN");
            this.rdARDN.Name = "rdARDN";
            this.rdARDN.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem(((object)(resources.GetObject("rdARDN.Properties.Items"))), resources.GetString("rdARDN.Properties.Items1")),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(((object)(resources.GetObject("rdARDN.Properties.Items2"))), resources.GetString("rdARDN.Properties.Items3")),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(((object)(resources.GetObject("rdARDN.Properties.Items4"))), resources.GetString("rdARDN.Properties.Items5"))});
            this.rdARDN.SelectedIndexChanged += new System.EventHandler(this.rdARDN_SelectedIndexChanged);
            // 
            // rdARPayment
            // 
            resources.ApplyResources(this.rdARPayment, "rdARPayment");
            this.rdARPayment.Name = "rdARPayment";
            this.rdARPayment.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem(((object)(resources.GetObject("rdARPayment.Properties.Items"))), resources.GetString("rdARPayment.Properties.Items1")),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(((object)(resources.GetObject("rdARPayment.Properties.Items2"))), resources.GetString("rdARPayment.Properties.Items3")),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(((object)(resources.GetObject("rdARPayment.Properties.Items4"))), resources.GetString("rdARPayment.Properties.Items5"))});
            this.rdARPayment.SelectedIndexChanged += new System.EventHandler(this.rdARPayment_SelectedIndexChanged);
            // 
            // rdARInvoice
            // 
            resources.ApplyResources(this.rdARInvoice, "rdARInvoice");
            this.rdARInvoice.Name = "rdARInvoice";
            this.rdARInvoice.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem(((object)(resources.GetObject("rdARInvoice.Properties.Items"))), resources.GetString("rdARInvoice.Properties.Items1")),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(((object)(resources.GetObject("rdARInvoice.Properties.Items2"))), resources.GetString("rdARInvoice.Properties.Items3")),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(((object)(resources.GetObject("rdARInvoice.Properties.Items4"))), resources.GetString("rdARInvoice.Properties.Items5"))});
            this.rdARInvoice.SelectedIndexChanged += new System.EventHandler(this.rdARInvoice_SelectedIndexChanged);
            // 
            // panARCNSourceCode
            // 
            this.panARCNSourceCode.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panARCNSourceCode.Controls.Add(this.ucCreditNoteSelectorARCN);
            this.panARCNSourceCode.Controls.Add(this.chkedtARCNCreditNote);
            resources.ApplyResources(this.panARCNSourceCode, "panARCNSourceCode");
            this.panARCNSourceCode.Name = "panARCNSourceCode";
            // 
            // ucCreditNoteSelectorARCN
            // 
            resources.ApplyResources(this.ucCreditNoteSelectorARCN, "ucCreditNoteSelectorARCN");
            this.ucCreditNoteSelectorARCN.Name = "ucCreditNoteSelectorARCN";
            // 
            // chkedtARCNCreditNote
            // 
            resources.ApplyResources(this.chkedtARCNCreditNote, "chkedtARCNCreditNote");
            this.chkedtARCNCreditNote.Name = "chkedtARCNCreditNote";
            this.chkedtARCNCreditNote.Properties.Caption = resources.GetString("chkedtARCNCreditNote.Properties.Caption");
            this.chkedtARCNCreditNote.CheckedChanged += new System.EventHandler(this.chkedtARCNCreditNote_CheckedChanged);
            // 
            // panARDNSourceCode
            // 
            this.panARDNSourceCode.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panARDNSourceCode.Controls.Add(this.ucDebitNoteSelectorARDN);
            this.panARDNSourceCode.Controls.Add(this.chkedtARDnDebitNote);
            resources.ApplyResources(this.panARDNSourceCode, "panARDNSourceCode");
            this.panARDNSourceCode.Name = "panARDNSourceCode";
            // 
            // ucDebitNoteSelectorARDN
            // 
            resources.ApplyResources(this.ucDebitNoteSelectorARDN, "ucDebitNoteSelectorARDN");
            this.ucDebitNoteSelectorARDN.Name = "ucDebitNoteSelectorARDN";
            // 
            // chkedtARDnDebitNote
            // 
            resources.ApplyResources(this.chkedtARDnDebitNote, "chkedtARDnDebitNote");
            this.chkedtARDnDebitNote.Name = "chkedtARDnDebitNote";
            this.chkedtARDnDebitNote.Properties.Caption = resources.GetString("chkedtARDnDebitNote.Properties.Caption");
            this.chkedtARDnDebitNote.CheckedChanged += new System.EventHandler(this.chkedtARDnDebitNote_CheckedChanged);
            // 
            // panARPaymentSourceDoc
            // 
            this.panARPaymentSourceDoc.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panARPaymentSourceDoc.Controls.Add(this.chkedtARPaySalesInvoice);
            this.panARPaymentSourceDoc.Controls.Add(this.ucCashSaleSelectorARPay);
            this.panARPaymentSourceDoc.Controls.Add(this.ucInvoiceSelectorARPay);
            this.panARPaymentSourceDoc.Controls.Add(this.chkedtARPayCashSale);
            resources.ApplyResources(this.panARPaymentSourceDoc, "panARPaymentSourceDoc");
            this.panARPaymentSourceDoc.Name = "panARPaymentSourceDoc";
            // 
            // chkedtARPaySalesInvoice
            // 
            resources.ApplyResources(this.chkedtARPaySalesInvoice, "chkedtARPaySalesInvoice");
            this.chkedtARPaySalesInvoice.Name = "chkedtARPaySalesInvoice";
            this.chkedtARPaySalesInvoice.Properties.Caption = resources.GetString("chkedtARPaySalesInvoice.Properties.Caption");
            this.chkedtARPaySalesInvoice.CheckedChanged += new System.EventHandler(this.chkedtARPaySalesInvoice_CheckedChanged);
            // 
            // ucCashSaleSelectorARPay
            // 
            resources.ApplyResources(this.ucCashSaleSelectorARPay, "ucCashSaleSelectorARPay");
            this.ucCashSaleSelectorARPay.Name = "ucCashSaleSelectorARPay";
            // 
            // ucInvoiceSelectorARPay
            // 
            resources.ApplyResources(this.ucInvoiceSelectorARPay, "ucInvoiceSelectorARPay");
            this.ucInvoiceSelectorARPay.Name = "ucInvoiceSelectorARPay";
            // 
            // chkedtARPayCashSale
            // 
            resources.ApplyResources(this.chkedtARPayCashSale, "chkedtARPayCashSale");
            this.chkedtARPayCashSale.Name = "chkedtARPayCashSale";
            this.chkedtARPayCashSale.Properties.Caption = resources.GetString("chkedtARPayCashSale.Properties.Caption");
            this.chkedtARPayCashSale.CheckedChanged += new System.EventHandler(this.chkedtARPayCashSale_CheckedChanged);
            // 
            // panARInvoiceSourceDoc
            // 
            this.panARInvoiceSourceDoc.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panARInvoiceSourceDoc.Controls.Add(this.chkedtARInvSalesInvoice);
            this.panARInvoiceSourceDoc.Controls.Add(this.ucCashSaleSelectorARInv);
            this.panARInvoiceSourceDoc.Controls.Add(this.ucInvoiceSelectorARInv);
            this.panARInvoiceSourceDoc.Controls.Add(this.chkedtARInvCashSale);
            resources.ApplyResources(this.panARInvoiceSourceDoc, "panARInvoiceSourceDoc");
            this.panARInvoiceSourceDoc.Name = "panARInvoiceSourceDoc";
            // 
            // chkedtARInvSalesInvoice
            // 
            resources.ApplyResources(this.chkedtARInvSalesInvoice, "chkedtARInvSalesInvoice");
            this.chkedtARInvSalesInvoice.Name = "chkedtARInvSalesInvoice";
            this.chkedtARInvSalesInvoice.Properties.Caption = resources.GetString("chkedtARInvSalesInvoice.Properties.Caption");
            this.chkedtARInvSalesInvoice.CheckedChanged += new System.EventHandler(this.chkedtARInvSalesInvoice_CheckedChanged);
            // 
            // ucCashSaleSelectorARInv
            // 
            resources.ApplyResources(this.ucCashSaleSelectorARInv, "ucCashSaleSelectorARInv");
            this.ucCashSaleSelectorARInv.Name = "ucCashSaleSelectorARInv";
            // 
            // ucInvoiceSelectorARInv
            // 
            resources.ApplyResources(this.ucInvoiceSelectorARInv, "ucInvoiceSelectorARInv");
            this.ucInvoiceSelectorARInv.Name = "ucInvoiceSelectorARInv";
            // 
            // chkedtARInvCashSale
            // 
            resources.ApplyResources(this.chkedtARInvCashSale, "chkedtARInvCashSale");
            this.chkedtARInvCashSale.Name = "chkedtARInvCashSale";
            this.chkedtARInvCashSale.Properties.Caption = resources.GetString("chkedtARInvCashSale.Properties.Caption");
            this.chkedtARInvCashSale.CheckedChanged += new System.EventHandler(this.chkedtARInvCashSale_CheckedChanged);
            // 
            // ucarDepositSelector1
            // 
            resources.ApplyResources(this.ucarDepositSelector1, "ucarDepositSelector1");
            this.ucarDepositSelector1.Name = "ucarDepositSelector1";
            // 
            // chkedtARDeposit
            // 
            resources.ApplyResources(this.chkedtARDeposit, "chkedtARDeposit");
            this.chkedtARDeposit.Name = "chkedtARDeposit";
            this.chkedtARDeposit.Properties.Caption = resources.GetString("chkedtARDeposit.Properties.Caption");
            this.chkedtARDeposit.CheckedChanged += new System.EventHandler(this.chkedtARDeposit_CheckedChanged);
            // 
            // ucarapContraSelector1
            // 
            resources.ApplyResources(this.ucarapContraSelector1, "ucarapContraSelector1");
            this.ucarapContraSelector1.Name = "ucarapContraSelector1";
            // 
            // ucarRefundSelector1
            // 
            resources.ApplyResources(this.ucarRefundSelector1, "ucarRefundSelector1");
            this.ucarRefundSelector1.Name = "ucarRefundSelector1";
            // 
            // chkedtARAPContra
            // 
            resources.ApplyResources(this.chkedtARAPContra, "chkedtARAPContra");
            this.chkedtARAPContra.Name = "chkedtARAPContra";
            this.chkedtARAPContra.Properties.Caption = resources.GetString("chkedtARAPContra.Properties.Caption");
            this.chkedtARAPContra.CheckedChanged += new System.EventHandler(this.chkedtARAPContra_CheckedChanged);
            // 
            // chkedtARRefund
            // 
            resources.ApplyResources(this.chkedtARRefund, "chkedtARRefund");
            this.chkedtARRefund.Name = "chkedtARRefund";
            this.chkedtARRefund.Properties.Caption = resources.GetString("chkedtARRefund.Properties.Caption");
            this.chkedtARRefund.CheckedChanged += new System.EventHandler(this.chkedtARRefund_CheckedChanged);
            // 
            // ucarcnSelector1
            // 
            resources.ApplyResources(this.ucarcnSelector1, "ucarcnSelector1");
            this.ucarcnSelector1.Name = "ucarcnSelector1";
            // 
            // ucardnSelector1
            // 
            resources.ApplyResources(this.ucardnSelector1, "ucardnSelector1");
            this.ucardnSelector1.Name = "ucardnSelector1";
            // 
            // ucarPaymentSelector1
            // 
            resources.ApplyResources(this.ucarPaymentSelector1, "ucarPaymentSelector1");
            this.ucarPaymentSelector1.Name = "ucarPaymentSelector1";
            // 
            // ucarInvoiceSelector1
            // 
            resources.ApplyResources(this.ucarInvoiceSelector1, "ucarInvoiceSelector1");
            this.ucarInvoiceSelector1.Name = "ucarInvoiceSelector1";
            // 
            // chkedtARAll
            // 
            resources.ApplyResources(this.chkedtARAll, "chkedtARAll");
            this.chkedtARAll.Name = "chkedtARAll";
            this.chkedtARAll.Properties.Caption = resources.GetString("chkedtARAll.Properties.Caption");
            this.chkedtARAll.CheckedChanged += new System.EventHandler(this.chkedtARAll_CheckedChanged);
            // 
            // xtraTabPgAP
            // 
            this.xtraTabPgAP.Controls.Add(this.gCtlAP);
            this.xtraTabPgAP.Name = "xtraTabPgAP";
            resources.ApplyResources(this.xtraTabPgAP, "xtraTabPgAP");
            // 
            // gCtlAP
            // 
            this.gCtlAP.Controls.Add(this.panAPCNSourceDoc);
            this.gCtlAP.Controls.Add(this.rdAPCreditNote);
            this.gCtlAP.Controls.Add(this.panAPPaySourceDoc);
            this.gCtlAP.Controls.Add(this.rdAPPayment);
            this.gCtlAP.Controls.Add(this.panAPInvSourceDoc);
            this.gCtlAP.Controls.Add(this.rdAPInvoice);
            this.gCtlAP.Controls.Add(this.ucapDepositSelector1);
            this.gCtlAP.Controls.Add(this.chkedtAPDeposit);
            this.gCtlAP.Controls.Add(this.ucapRefundSelector1);
            this.gCtlAP.Controls.Add(this.chkedtAPRefund);
            this.gCtlAP.Controls.Add(this.ucapcnSelector1);
            this.gCtlAP.Controls.Add(this.ucapdnSelector1);
            this.gCtlAP.Controls.Add(this.chkedtAPDebitNote);
            this.gCtlAP.Controls.Add(this.ucapPaymentSelector1);
            this.gCtlAP.Controls.Add(this.ucapInvoiceSelector1);
            this.gCtlAP.Controls.Add(this.chkedtAPAll);
            resources.ApplyResources(this.gCtlAP, "gCtlAP");
            this.gCtlAP.Name = "gCtlAP";
            // 
            // panAPCNSourceDoc
            // 
            this.panAPCNSourceDoc.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panAPCNSourceDoc.Controls.Add(this.ucPurchaseReturnSelectorAPCN);
            this.panAPCNSourceDoc.Controls.Add(this.chkedtAPCNPurchaseReturn);
            resources.ApplyResources(this.panAPCNSourceDoc, "panAPCNSourceDoc");
            this.panAPCNSourceDoc.Name = "panAPCNSourceDoc";
            // 
            // ucPurchaseReturnSelectorAPCN
            // 
            resources.ApplyResources(this.ucPurchaseReturnSelectorAPCN, "ucPurchaseReturnSelectorAPCN");
            this.ucPurchaseReturnSelectorAPCN.Name = "ucPurchaseReturnSelectorAPCN";
            // 
            // chkedtAPCNPurchaseReturn
            // 
            resources.ApplyResources(this.chkedtAPCNPurchaseReturn, "chkedtAPCNPurchaseReturn");
            this.chkedtAPCNPurchaseReturn.Name = "chkedtAPCNPurchaseReturn";
            this.chkedtAPCNPurchaseReturn.Properties.Caption = resources.GetString("chkedtAPCNPurchaseReturn.Properties.Caption");
            this.chkedtAPCNPurchaseReturn.CheckedChanged += new System.EventHandler(this.chkedtAPCNPurchaseReturn_CheckedChanged);
            // 
            // rdAPCreditNote
            // 
            resources.ApplyResources(this.rdAPCreditNote, "rdAPCreditNote");
            this.rdAPCreditNote.Name = "rdAPCreditNote";
            this.rdAPCreditNote.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem(((object)(resources.GetObject("rdAPCreditNote.Properties.Items"))), resources.GetString("rdAPCreditNote.Properties.Items1")),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(((object)(resources.GetObject("rdAPCreditNote.Properties.Items2"))), resources.GetString("rdAPCreditNote.Properties.Items3")),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(((object)(resources.GetObject("rdAPCreditNote.Properties.Items4"))), resources.GetString("rdAPCreditNote.Properties.Items5"))});
            this.rdAPCreditNote.SelectedIndexChanged += new System.EventHandler(this.rdAPCreditNote_SelectedIndexChanged);
            // 
            // panAPPaySourceDoc
            // 
            this.panAPPaySourceDoc.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panAPPaySourceDoc.Controls.Add(this.ucCashPurchaseSelectorAPPay);
            this.panAPPaySourceDoc.Controls.Add(this.ucPurchaseInvoiceSelectorAPPay);
            this.panAPPaySourceDoc.Controls.Add(this.chkedtAPPayPI);
            this.panAPPaySourceDoc.Controls.Add(this.chkedtAPPayCP);
            resources.ApplyResources(this.panAPPaySourceDoc, "panAPPaySourceDoc");
            this.panAPPaySourceDoc.Name = "panAPPaySourceDoc";
            // 
            // ucCashPurchaseSelectorAPPay
            // 
            resources.ApplyResources(this.ucCashPurchaseSelectorAPPay, "ucCashPurchaseSelectorAPPay");
            this.ucCashPurchaseSelectorAPPay.Name = "ucCashPurchaseSelectorAPPay";
            // 
            // ucPurchaseInvoiceSelectorAPPay
            // 
            resources.ApplyResources(this.ucPurchaseInvoiceSelectorAPPay, "ucPurchaseInvoiceSelectorAPPay");
            this.ucPurchaseInvoiceSelectorAPPay.Name = "ucPurchaseInvoiceSelectorAPPay";
            // 
            // chkedtAPPayPI
            // 
            resources.ApplyResources(this.chkedtAPPayPI, "chkedtAPPayPI");
            this.chkedtAPPayPI.Name = "chkedtAPPayPI";
            this.chkedtAPPayPI.Properties.Caption = resources.GetString("chkedtAPPayPI.Properties.Caption");
            this.chkedtAPPayPI.CheckedChanged += new System.EventHandler(this.chkedtAPPayPI_CheckedChanged);
            // 
            // chkedtAPPayCP
            // 
            resources.ApplyResources(this.chkedtAPPayCP, "chkedtAPPayCP");
            this.chkedtAPPayCP.Name = "chkedtAPPayCP";
            this.chkedtAPPayCP.Properties.Caption = resources.GetString("chkedtAPPayCP.Properties.Caption");
            this.chkedtAPPayCP.CheckedChanged += new System.EventHandler(this.chkedtAPPayCP_CheckedChanged);
            // 
            // rdAPPayment
            // 
            resources.ApplyResources(this.rdAPPayment, "rdAPPayment");
            this.rdAPPayment.Name = "rdAPPayment";
            this.rdAPPayment.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem(((object)(resources.GetObject("rdAPPayment.Properties.Items"))), resources.GetString("rdAPPayment.Properties.Items1")),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(((object)(resources.GetObject("rdAPPayment.Properties.Items2"))), resources.GetString("rdAPPayment.Properties.Items3")),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(((object)(resources.GetObject("rdAPPayment.Properties.Items4"))), resources.GetString("rdAPPayment.Properties.Items5"))});
            this.rdAPPayment.SelectedIndexChanged += new System.EventHandler(this.rdAPPayment_SelectedIndexChanged);
            // 
            // panAPInvSourceDoc
            // 
            this.panAPInvSourceDoc.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panAPInvSourceDoc.Controls.Add(this.ucCashPurchaseSelectorAPInv);
            this.panAPInvSourceDoc.Controls.Add(this.ucPurchaseInvoiceSelectorAPInv);
            this.panAPInvSourceDoc.Controls.Add(this.chkedtAPInvPI);
            this.panAPInvSourceDoc.Controls.Add(this.chkedtAPInvCP);
            resources.ApplyResources(this.panAPInvSourceDoc, "panAPInvSourceDoc");
            this.panAPInvSourceDoc.Name = "panAPInvSourceDoc";
            // 
            // ucCashPurchaseSelectorAPInv
            // 
            resources.ApplyResources(this.ucCashPurchaseSelectorAPInv, "ucCashPurchaseSelectorAPInv");
            this.ucCashPurchaseSelectorAPInv.Name = "ucCashPurchaseSelectorAPInv";
            // 
            // ucPurchaseInvoiceSelectorAPInv
            // 
            resources.ApplyResources(this.ucPurchaseInvoiceSelectorAPInv, "ucPurchaseInvoiceSelectorAPInv");
            this.ucPurchaseInvoiceSelectorAPInv.Name = "ucPurchaseInvoiceSelectorAPInv";
            // 
            // chkedtAPInvPI
            // 
            resources.ApplyResources(this.chkedtAPInvPI, "chkedtAPInvPI");
            this.chkedtAPInvPI.Name = "chkedtAPInvPI";
            this.chkedtAPInvPI.Properties.Caption = resources.GetString("chkedtAPInvPI.Properties.Caption");
            this.chkedtAPInvPI.CheckedChanged += new System.EventHandler(this.chkedtAPInvPI_CheckedChanged);
            // 
            // chkedtAPInvCP
            // 
            resources.ApplyResources(this.chkedtAPInvCP, "chkedtAPInvCP");
            this.chkedtAPInvCP.Name = "chkedtAPInvCP";
            this.chkedtAPInvCP.Properties.Caption = resources.GetString("chkedtAPInvCP.Properties.Caption");
            this.chkedtAPInvCP.CheckedChanged += new System.EventHandler(this.chkedtAPInvCP_CheckedChanged);
            // 
            // rdAPInvoice
            // 
            resources.ApplyResources(this.rdAPInvoice, "rdAPInvoice");
            this.rdAPInvoice.Name = "rdAPInvoice";
            this.rdAPInvoice.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem(((object)(resources.GetObject("rdAPInvoice.Properties.Items"))), resources.GetString("rdAPInvoice.Properties.Items1")),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(((object)(resources.GetObject("rdAPInvoice.Properties.Items2"))), resources.GetString("rdAPInvoice.Properties.Items3")),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(((object)(resources.GetObject("rdAPInvoice.Properties.Items4"))), resources.GetString("rdAPInvoice.Properties.Items5"))});
            this.rdAPInvoice.SelectedIndexChanged += new System.EventHandler(this.rdAPInvoice_SelectedIndexChanged);
            // 
            // ucapDepositSelector1
            // 
            resources.ApplyResources(this.ucapDepositSelector1, "ucapDepositSelector1");
            this.ucapDepositSelector1.Name = "ucapDepositSelector1";
            // 
            // chkedtAPDeposit
            // 
            resources.ApplyResources(this.chkedtAPDeposit, "chkedtAPDeposit");
            this.chkedtAPDeposit.Name = "chkedtAPDeposit";
            this.chkedtAPDeposit.Properties.Caption = resources.GetString("chkedtAPDeposit.Properties.Caption");
            this.chkedtAPDeposit.CheckedChanged += new System.EventHandler(this.chkedtAPDeposit_CheckedChanged);
            // 
            // ucapRefundSelector1
            // 
            resources.ApplyResources(this.ucapRefundSelector1, "ucapRefundSelector1");
            this.ucapRefundSelector1.Name = "ucapRefundSelector1";
            // 
            // chkedtAPRefund
            // 
            resources.ApplyResources(this.chkedtAPRefund, "chkedtAPRefund");
            this.chkedtAPRefund.Name = "chkedtAPRefund";
            this.chkedtAPRefund.Properties.Caption = resources.GetString("chkedtAPRefund.Properties.Caption");
            this.chkedtAPRefund.CheckedChanged += new System.EventHandler(this.chkedtAPRefund_CheckedChanged);
            // 
            // ucapcnSelector1
            // 
            resources.ApplyResources(this.ucapcnSelector1, "ucapcnSelector1");
            this.ucapcnSelector1.Name = "ucapcnSelector1";
            // 
            // ucapdnSelector1
            // 
            resources.ApplyResources(this.ucapdnSelector1, "ucapdnSelector1");
            this.ucapdnSelector1.Name = "ucapdnSelector1";
            // 
            // chkedtAPDebitNote
            // 
            resources.ApplyResources(this.chkedtAPDebitNote, "chkedtAPDebitNote");
            this.chkedtAPDebitNote.Name = "chkedtAPDebitNote";
            this.chkedtAPDebitNote.Properties.Caption = resources.GetString("chkedtAPDebitNote.Properties.Caption");
            this.chkedtAPDebitNote.CheckedChanged += new System.EventHandler(this.chkedtAPDebitNote_CheckedChanged);
            // 
            // ucapPaymentSelector1
            // 
            resources.ApplyResources(this.ucapPaymentSelector1, "ucapPaymentSelector1");
            this.ucapPaymentSelector1.Name = "ucapPaymentSelector1";
            // 
            // ucapInvoiceSelector1
            // 
            resources.ApplyResources(this.ucapInvoiceSelector1, "ucapInvoiceSelector1");
            this.ucapInvoiceSelector1.Name = "ucapInvoiceSelector1";
            // 
            // chkedtAPAll
            // 
            resources.ApplyResources(this.chkedtAPAll, "chkedtAPAll");
            this.chkedtAPAll.Name = "chkedtAPAll";
            this.chkedtAPAll.Properties.Caption = resources.GetString("chkedtAPAll.Properties.Caption");
            this.chkedtAPAll.CheckedChanged += new System.EventHandler(this.chkedtAPAll_CheckedChanged);
            // 
            // xtraTabPgSales
            // 
            this.xtraTabPgSales.Controls.Add(this.gCtlSales);
            this.xtraTabPgSales.Name = "xtraTabPgSales";
            resources.ApplyResources(this.xtraTabPgSales, "xtraTabPgSales");
            // 
            // gCtlSales
            // 
            this.gCtlSales.Controls.Add(this.ucConsignmentSelector1);
            this.gCtlSales.Controls.Add(this.chkedtCsgn);
            this.gCtlSales.Controls.Add(this.ucBonusPointRedemptionSelector1);
            this.gCtlSales.Controls.Add(this.chkedtBonusPointRedemption);
            this.gCtlSales.Controls.Add(this.ucDeliveryReturnSelector1);
            this.gCtlSales.Controls.Add(this.chkedtDeliveryReturn);
            this.gCtlSales.Controls.Add(this.ucCancelSOSelector1);
            this.gCtlSales.Controls.Add(this.chkedtCancelSalesOrder);
            this.gCtlSales.Controls.Add(this.ucDebitNoteSelector1);
            this.gCtlSales.Controls.Add(this.ucCreditNoteSelector1);
            this.gCtlSales.Controls.Add(this.ucCashSaleSelector1);
            this.gCtlSales.Controls.Add(this.ucInvoiceSelector1);
            this.gCtlSales.Controls.Add(this.ucDeliveryOrderSelector1);
            this.gCtlSales.Controls.Add(this.ucSalesOrderSelector1);
            this.gCtlSales.Controls.Add(this.ucQuotationSelector1);
            this.gCtlSales.Controls.Add(this.chkedtDebitNote);
            this.gCtlSales.Controls.Add(this.chkedtCreditNote);
            this.gCtlSales.Controls.Add(this.chkedtCashSale);
            this.gCtlSales.Controls.Add(this.chkedtInvoice);
            this.gCtlSales.Controls.Add(this.chkedtDeliveryOrder);
            this.gCtlSales.Controls.Add(this.chkedtSalesOrder);
            this.gCtlSales.Controls.Add(this.chkedtSalesQuotation);
            this.gCtlSales.Controls.Add(this.chkedtSalesAll);
            resources.ApplyResources(this.gCtlSales, "gCtlSales");
            this.gCtlSales.Name = "gCtlSales";
            // 
            // ucConsignmentSelector1
            // 
            resources.ApplyResources(this.ucConsignmentSelector1, "ucConsignmentSelector1");
            this.ucConsignmentSelector1.Name = "ucConsignmentSelector1";
            // 
            // chkedtCsgn
            // 
            resources.ApplyResources(this.chkedtCsgn, "chkedtCsgn");
            this.chkedtCsgn.Name = "chkedtCsgn";
            this.chkedtCsgn.Properties.Caption = resources.GetString("chkedtCsgn.Properties.Caption");
            this.chkedtCsgn.CheckedChanged += new System.EventHandler(this.chkedtCsgn_CheckedChanged);
            // 
            // ucBonusPointRedemptionSelector1
            // 
            resources.ApplyResources(this.ucBonusPointRedemptionSelector1, "ucBonusPointRedemptionSelector1");
            this.ucBonusPointRedemptionSelector1.Name = "ucBonusPointRedemptionSelector1";
            // 
            // chkedtBonusPointRedemption
            // 
            resources.ApplyResources(this.chkedtBonusPointRedemption, "chkedtBonusPointRedemption");
            this.chkedtBonusPointRedemption.Name = "chkedtBonusPointRedemption";
            this.chkedtBonusPointRedemption.Properties.Caption = resources.GetString("chkedtBonusPointRedemption.Properties.Caption");
            this.chkedtBonusPointRedemption.CheckedChanged += new System.EventHandler(this.chkedtBonusPointRedemption_CheckedChanged);
            // 
            // ucDeliveryReturnSelector1
            // 
            resources.ApplyResources(this.ucDeliveryReturnSelector1, "ucDeliveryReturnSelector1");
            this.ucDeliveryReturnSelector1.Name = "ucDeliveryReturnSelector1";
            // 
            // chkedtDeliveryReturn
            // 
            resources.ApplyResources(this.chkedtDeliveryReturn, "chkedtDeliveryReturn");
            this.chkedtDeliveryReturn.Name = "chkedtDeliveryReturn";
            this.chkedtDeliveryReturn.Properties.Caption = resources.GetString("chkedtDeliveryReturn.Properties.Caption");
            this.chkedtDeliveryReturn.CheckedChanged += new System.EventHandler(this.chkedtDeliveryReturn_CheckedChanged_1);
            // 
            // ucCancelSOSelector1
            // 
            resources.ApplyResources(this.ucCancelSOSelector1, "ucCancelSOSelector1");
            this.ucCancelSOSelector1.Name = "ucCancelSOSelector1";
            // 
            // chkedtCancelSalesOrder
            // 
            resources.ApplyResources(this.chkedtCancelSalesOrder, "chkedtCancelSalesOrder");
            this.chkedtCancelSalesOrder.Name = "chkedtCancelSalesOrder";
            this.chkedtCancelSalesOrder.Properties.Caption = resources.GetString("chkedtCancelSalesOrder.Properties.Caption");
            this.chkedtCancelSalesOrder.CheckedChanged += new System.EventHandler(this.chkedtCancelSalesOrder_CheckedChanged);
            // 
            // ucDebitNoteSelector1
            // 
            resources.ApplyResources(this.ucDebitNoteSelector1, "ucDebitNoteSelector1");
            this.ucDebitNoteSelector1.Name = "ucDebitNoteSelector1";
            // 
            // ucCreditNoteSelector1
            // 
            resources.ApplyResources(this.ucCreditNoteSelector1, "ucCreditNoteSelector1");
            this.ucCreditNoteSelector1.Name = "ucCreditNoteSelector1";
            // 
            // ucCashSaleSelector1
            // 
            resources.ApplyResources(this.ucCashSaleSelector1, "ucCashSaleSelector1");
            this.ucCashSaleSelector1.Name = "ucCashSaleSelector1";
            // 
            // ucInvoiceSelector1
            // 
            resources.ApplyResources(this.ucInvoiceSelector1, "ucInvoiceSelector1");
            this.ucInvoiceSelector1.Name = "ucInvoiceSelector1";
            // 
            // ucDeliveryOrderSelector1
            // 
            resources.ApplyResources(this.ucDeliveryOrderSelector1, "ucDeliveryOrderSelector1");
            this.ucDeliveryOrderSelector1.Name = "ucDeliveryOrderSelector1";
            // 
            // ucSalesOrderSelector1
            // 
            resources.ApplyResources(this.ucSalesOrderSelector1, "ucSalesOrderSelector1");
            this.ucSalesOrderSelector1.Name = "ucSalesOrderSelector1";
            // 
            // ucQuotationSelector1
            // 
            resources.ApplyResources(this.ucQuotationSelector1, "ucQuotationSelector1");
            this.ucQuotationSelector1.Name = "ucQuotationSelector1";
            // 
            // chkedtDebitNote
            // 
            resources.ApplyResources(this.chkedtDebitNote, "chkedtDebitNote");
            this.chkedtDebitNote.Name = "chkedtDebitNote";
            this.chkedtDebitNote.Properties.Caption = resources.GetString("chkedtDebitNote.Properties.Caption");
            this.chkedtDebitNote.CheckedChanged += new System.EventHandler(this.chkedtDebitNote_CheckedChanged);
            // 
            // chkedtCreditNote
            // 
            resources.ApplyResources(this.chkedtCreditNote, "chkedtCreditNote");
            this.chkedtCreditNote.Name = "chkedtCreditNote";
            this.chkedtCreditNote.Properties.Caption = resources.GetString("chkedtCreditNote.Properties.Caption");
            this.chkedtCreditNote.CheckedChanged += new System.EventHandler(this.chkedtCreditNote_CheckedChanged);
            // 
            // chkedtCashSale
            // 
            resources.ApplyResources(this.chkedtCashSale, "chkedtCashSale");
            this.chkedtCashSale.Name = "chkedtCashSale";
            this.chkedtCashSale.Properties.Caption = resources.GetString("chkedtCashSale.Properties.Caption");
            this.chkedtCashSale.CheckedChanged += new System.EventHandler(this.chkedtCashSale_CheckedChanged);
            // 
            // chkedtInvoice
            // 
            resources.ApplyResources(this.chkedtInvoice, "chkedtInvoice");
            this.chkedtInvoice.Name = "chkedtInvoice";
            this.chkedtInvoice.Properties.Caption = resources.GetString("chkedtInvoice.Properties.Caption");
            this.chkedtInvoice.CheckedChanged += new System.EventHandler(this.chkedtInvoice_CheckedChanged);
            // 
            // chkedtDeliveryOrder
            // 
            resources.ApplyResources(this.chkedtDeliveryOrder, "chkedtDeliveryOrder");
            this.chkedtDeliveryOrder.Name = "chkedtDeliveryOrder";
            this.chkedtDeliveryOrder.Properties.Caption = resources.GetString("chkedtDeliveryOrder.Properties.Caption");
            this.chkedtDeliveryOrder.CheckedChanged += new System.EventHandler(this.chkedtDeliveryOrder_CheckedChanged);
            // 
            // chkedtSalesOrder
            // 
            resources.ApplyResources(this.chkedtSalesOrder, "chkedtSalesOrder");
            this.chkedtSalesOrder.Name = "chkedtSalesOrder";
            this.chkedtSalesOrder.Properties.Caption = resources.GetString("chkedtSalesOrder.Properties.Caption");
            this.chkedtSalesOrder.CheckedChanged += new System.EventHandler(this.chkedtSalesOrder_CheckedChanged);
            // 
            // chkedtSalesQuotation
            // 
            resources.ApplyResources(this.chkedtSalesQuotation, "chkedtSalesQuotation");
            this.chkedtSalesQuotation.Name = "chkedtSalesQuotation";
            this.chkedtSalesQuotation.Properties.Caption = resources.GetString("chkedtSalesQuotation.Properties.Caption");
            this.chkedtSalesQuotation.CheckedChanged += new System.EventHandler(this.chkedtSalesQuotation_CheckedChanged);
            // 
            // chkedtSalesAll
            // 
            resources.ApplyResources(this.chkedtSalesAll, "chkedtSalesAll");
            this.chkedtSalesAll.Name = "chkedtSalesAll";
            this.chkedtSalesAll.Properties.Caption = resources.GetString("chkedtSalesAll.Properties.Caption");
            this.chkedtSalesAll.CheckedChanged += new System.EventHandler(this.chkedtSalesAll_CheckedChanged);
            // 
            // xtraTabPgPurchase
            // 
            this.xtraTabPgPurchase.Controls.Add(this.gCtlPurchase);
            this.xtraTabPgPurchase.Name = "xtraTabPgPurchase";
            resources.ApplyResources(this.xtraTabPgPurchase, "xtraTabPgPurchase");
            // 
            // gCtlPurchase
            // 
            this.gCtlPurchase.Controls.Add(this.ucSupplierConsignmentSelector1);
            this.gCtlPurchase.Controls.Add(this.chkedtSupplierCsgn);
            this.gCtlPurchase.Controls.Add(this.ucGoodsReturnSelector1);
            this.gCtlPurchase.Controls.Add(this.ucCancelPOSelector1);
            this.gCtlPurchase.Controls.Add(this.ucPurchaseReturnSelector1);
            this.gCtlPurchase.Controls.Add(this.ucCashPurchaseSelector1);
            this.gCtlPurchase.Controls.Add(this.ucPurchaseInvoiceSelector1);
            this.gCtlPurchase.Controls.Add(this.ucGoodsReceiveSelector1);
            this.gCtlPurchase.Controls.Add(this.ucPurchaseOrderSelector1);
            this.gCtlPurchase.Controls.Add(this.ucRequestQuotationSelector1);
            this.gCtlPurchase.Controls.Add(this.chkedtGoodReturn);
            this.gCtlPurchase.Controls.Add(this.chkedtCancelPurchaseOrder);
            this.gCtlPurchase.Controls.Add(this.chkedtPurchaseReturn);
            this.gCtlPurchase.Controls.Add(this.chkedtCashPurchase);
            this.gCtlPurchase.Controls.Add(this.chkedtPurchaseInvoice);
            this.gCtlPurchase.Controls.Add(this.chkedtPurchaseGoodReceivedNote);
            this.gCtlPurchase.Controls.Add(this.chkedtPurchaseOrder);
            this.gCtlPurchase.Controls.Add(this.chkedtRequestQuotation);
            this.gCtlPurchase.Controls.Add(this.chkedtPurchaseAll);
            resources.ApplyResources(this.gCtlPurchase, "gCtlPurchase");
            this.gCtlPurchase.Name = "gCtlPurchase";
            // 
            // ucSupplierConsignmentSelector1
            // 
            resources.ApplyResources(this.ucSupplierConsignmentSelector1, "ucSupplierConsignmentSelector1");
            this.ucSupplierConsignmentSelector1.Name = "ucSupplierConsignmentSelector1";
            // 
            // chkedtSupplierCsgn
            // 
            resources.ApplyResources(this.chkedtSupplierCsgn, "chkedtSupplierCsgn");
            this.chkedtSupplierCsgn.Name = "chkedtSupplierCsgn";
            this.chkedtSupplierCsgn.Properties.Caption = resources.GetString("chkedtSupplierCsgn.Properties.Caption");
            this.chkedtSupplierCsgn.CheckedChanged += new System.EventHandler(this.chkedtSupplierCsgn_CheckedChanged);
            // 
            // ucGoodsReturnSelector1
            // 
            resources.ApplyResources(this.ucGoodsReturnSelector1, "ucGoodsReturnSelector1");
            this.ucGoodsReturnSelector1.Name = "ucGoodsReturnSelector1";
            // 
            // ucCancelPOSelector1
            // 
            resources.ApplyResources(this.ucCancelPOSelector1, "ucCancelPOSelector1");
            this.ucCancelPOSelector1.Name = "ucCancelPOSelector1";
            // 
            // ucPurchaseReturnSelector1
            // 
            resources.ApplyResources(this.ucPurchaseReturnSelector1, "ucPurchaseReturnSelector1");
            this.ucPurchaseReturnSelector1.Name = "ucPurchaseReturnSelector1";
            // 
            // ucCashPurchaseSelector1
            // 
            resources.ApplyResources(this.ucCashPurchaseSelector1, "ucCashPurchaseSelector1");
            this.ucCashPurchaseSelector1.Name = "ucCashPurchaseSelector1";
            // 
            // ucPurchaseInvoiceSelector1
            // 
            resources.ApplyResources(this.ucPurchaseInvoiceSelector1, "ucPurchaseInvoiceSelector1");
            this.ucPurchaseInvoiceSelector1.Name = "ucPurchaseInvoiceSelector1";
            // 
            // ucGoodsReceiveSelector1
            // 
            resources.ApplyResources(this.ucGoodsReceiveSelector1, "ucGoodsReceiveSelector1");
            this.ucGoodsReceiveSelector1.Name = "ucGoodsReceiveSelector1";
            // 
            // ucPurchaseOrderSelector1
            // 
            resources.ApplyResources(this.ucPurchaseOrderSelector1, "ucPurchaseOrderSelector1");
            this.ucPurchaseOrderSelector1.Name = "ucPurchaseOrderSelector1";
            // 
            // ucRequestQuotationSelector1
            // 
            resources.ApplyResources(this.ucRequestQuotationSelector1, "ucRequestQuotationSelector1");
            this.ucRequestQuotationSelector1.Name = "ucRequestQuotationSelector1";
            // 
            // chkedtGoodReturn
            // 
            resources.ApplyResources(this.chkedtGoodReturn, "chkedtGoodReturn");
            this.chkedtGoodReturn.Name = "chkedtGoodReturn";
            this.chkedtGoodReturn.Properties.Caption = resources.GetString("chkedtGoodReturn.Properties.Caption");
            this.chkedtGoodReturn.CheckedChanged += new System.EventHandler(this.chkedtGoodReturn_CheckedChanged);
            // 
            // chkedtCancelPurchaseOrder
            // 
            resources.ApplyResources(this.chkedtCancelPurchaseOrder, "chkedtCancelPurchaseOrder");
            this.chkedtCancelPurchaseOrder.Name = "chkedtCancelPurchaseOrder";
            this.chkedtCancelPurchaseOrder.Properties.Caption = resources.GetString("chkedtCancelPurchaseOrder.Properties.Caption");
            this.chkedtCancelPurchaseOrder.CheckedChanged += new System.EventHandler(this.chkedtCancelPurchaseOrder_CheckedChanged);
            // 
            // chkedtPurchaseReturn
            // 
            resources.ApplyResources(this.chkedtPurchaseReturn, "chkedtPurchaseReturn");
            this.chkedtPurchaseReturn.Name = "chkedtPurchaseReturn";
            this.chkedtPurchaseReturn.Properties.Caption = resources.GetString("chkedtPurchaseReturn.Properties.Caption");
            this.chkedtPurchaseReturn.CheckedChanged += new System.EventHandler(this.chkedtPurchaseReturn_CheckedChanged);
            // 
            // chkedtCashPurchase
            // 
            resources.ApplyResources(this.chkedtCashPurchase, "chkedtCashPurchase");
            this.chkedtCashPurchase.Name = "chkedtCashPurchase";
            this.chkedtCashPurchase.Properties.Caption = resources.GetString("chkedtCashPurchase.Properties.Caption");
            this.chkedtCashPurchase.CheckedChanged += new System.EventHandler(this.chkedtCashPurchase_CheckedChanged);
            // 
            // chkedtPurchaseInvoice
            // 
            resources.ApplyResources(this.chkedtPurchaseInvoice, "chkedtPurchaseInvoice");
            this.chkedtPurchaseInvoice.Name = "chkedtPurchaseInvoice";
            this.chkedtPurchaseInvoice.Properties.Caption = resources.GetString("chkedtPurchaseInvoice.Properties.Caption");
            this.chkedtPurchaseInvoice.CheckedChanged += new System.EventHandler(this.chkedtPurchaseInvoice_CheckedChanged);
            // 
            // chkedtPurchaseGoodReceivedNote
            // 
            resources.ApplyResources(this.chkedtPurchaseGoodReceivedNote, "chkedtPurchaseGoodReceivedNote");
            this.chkedtPurchaseGoodReceivedNote.Name = "chkedtPurchaseGoodReceivedNote";
            this.chkedtPurchaseGoodReceivedNote.Properties.Caption = resources.GetString("chkedtPurchaseGoodReceivedNote.Properties.Caption");
            this.chkedtPurchaseGoodReceivedNote.CheckedChanged += new System.EventHandler(this.chkedtPurchaseGoodReceivedNote_CheckedChanged);
            // 
            // chkedtPurchaseOrder
            // 
            resources.ApplyResources(this.chkedtPurchaseOrder, "chkedtPurchaseOrder");
            this.chkedtPurchaseOrder.Name = "chkedtPurchaseOrder";
            this.chkedtPurchaseOrder.Properties.Caption = resources.GetString("chkedtPurchaseOrder.Properties.Caption");
            this.chkedtPurchaseOrder.CheckedChanged += new System.EventHandler(this.chkedtPurchaseOrder_CheckedChanged);
            // 
            // chkedtRequestQuotation
            // 
            resources.ApplyResources(this.chkedtRequestQuotation, "chkedtRequestQuotation");
            this.chkedtRequestQuotation.Name = "chkedtRequestQuotation";
            this.chkedtRequestQuotation.Properties.Caption = resources.GetString("chkedtRequestQuotation.Properties.Caption");
            this.chkedtRequestQuotation.CheckedChanged += new System.EventHandler(this.chkedtRequestQuotation_CheckedChanged);
            // 
            // chkedtPurchaseAll
            // 
            resources.ApplyResources(this.chkedtPurchaseAll, "chkedtPurchaseAll");
            this.chkedtPurchaseAll.Name = "chkedtPurchaseAll";
            this.chkedtPurchaseAll.Properties.Caption = resources.GetString("chkedtPurchaseAll.Properties.Caption");
            this.chkedtPurchaseAll.CheckedChanged += new System.EventHandler(this.chkedtPurchaseAll_CheckedChanged);
            // 
            // xtraTabPgMasterI
            // 
            this.xtraTabPgMasterI.Controls.Add(this.gCtlMasterI);
            this.xtraTabPgMasterI.Name = "xtraTabPgMasterI";
            resources.ApplyResources(this.xtraTabPgMasterI, "xtraTabPgMasterI");
            // 
            // gCtlMasterI
            // 
            this.gCtlMasterI.Controls.Add(this.ucAllAccountSelector1);
            this.gCtlMasterI.Controls.Add(this.ucItemPackageSelector1);
            this.gCtlMasterI.Controls.Add(this.chkedtMasItemPackage);
            this.gCtlMasterI.Controls.Add(this.ucItemGroupSelector1);
            this.gCtlMasterI.Controls.Add(this.chkedtMasItemGroup);
            this.gCtlMasterI.Controls.Add(this.ucItemSelector1);
            this.gCtlMasterI.Controls.Add(this.chkedtMasItem);
            this.gCtlMasterI.Controls.Add(this.ucdnTypeSelector1);
            this.gCtlMasterI.Controls.Add(this.uccnTypeSelector1);
            this.gCtlMasterI.Controls.Add(this.chkedtMasDNType);
            this.gCtlMasterI.Controls.Add(this.chkedtMasItemType);
            this.gCtlMasterI.Controls.Add(this.ucDisplayTermSelector1);
            this.gCtlMasterI.Controls.Add(this.ucItemTypeSelector1);
            this.gCtlMasterI.Controls.Add(this.chkedtMasDisplayTerm);
            this.gCtlMasterI.Controls.Add(this.ucDepartmentSelector1);
            this.gCtlMasterI.Controls.Add(this.chkedtMasDept);
            this.gCtlMasterI.Controls.Add(this.ucDebtorTypeSelector1);
            this.gCtlMasterI.Controls.Add(this.chkedtMasCreditorType);
            this.gCtlMasterI.Controls.Add(this.chkedtMasDebtorType);
            this.gCtlMasterI.Controls.Add(this.ucDebtorSelectorMaster);
            this.gCtlMasterI.Controls.Add(this.chkedtMasDebtor);
            this.gCtlMasterI.Controls.Add(this.ucCurrencySelector1);
            this.gCtlMasterI.Controls.Add(this.chkedtMasCurrency);
            this.gCtlMasterI.Controls.Add(this.ucCreditorSelectorMaster);
            this.gCtlMasterI.Controls.Add(this.chkedtMasCreditor);
            this.gCtlMasterI.Controls.Add(this.ucCreditorTypeSelector1);
            this.gCtlMasterI.Controls.Add(this.chkedtMasCNType);
            this.gCtlMasterI.Controls.Add(this.ucAreaSelector1);
            this.gCtlMasterI.Controls.Add(this.chkedtMasArea);
            this.gCtlMasterI.Controls.Add(this.chkedtMasAccount);
            this.gCtlMasterI.Controls.Add(this.chkedtMasterIAll);
            resources.ApplyResources(this.gCtlMasterI, "gCtlMasterI");
            this.gCtlMasterI.Name = "gCtlMasterI";
            // 
            // ucAllAccountSelector1
            // 
            resources.ApplyResources(this.ucAllAccountSelector1, "ucAllAccountSelector1");
            this.ucAllAccountSelector1.Name = "ucAllAccountSelector1";
            // 
            // ucItemPackageSelector1
            // 
            resources.ApplyResources(this.ucItemPackageSelector1, "ucItemPackageSelector1");
            this.ucItemPackageSelector1.Name = "ucItemPackageSelector1";
            // 
            // chkedtMasItemPackage
            // 
            resources.ApplyResources(this.chkedtMasItemPackage, "chkedtMasItemPackage");
            this.chkedtMasItemPackage.Name = "chkedtMasItemPackage";
            this.chkedtMasItemPackage.Properties.Caption = resources.GetString("chkedtMasItemPackage.Properties.Caption");
            this.chkedtMasItemPackage.CheckedChanged += new System.EventHandler(this.chkedtMasItemPackage_CheckedChanged);
            // 
            // ucItemGroupSelector1
            // 
            resources.ApplyResources(this.ucItemGroupSelector1, "ucItemGroupSelector1");
            this.ucItemGroupSelector1.Name = "ucItemGroupSelector1";
            // 
            // chkedtMasItemGroup
            // 
            resources.ApplyResources(this.chkedtMasItemGroup, "chkedtMasItemGroup");
            this.chkedtMasItemGroup.Name = "chkedtMasItemGroup";
            this.chkedtMasItemGroup.Properties.Caption = resources.GetString("chkedtMasItemGroup.Properties.Caption");
            this.chkedtMasItemGroup.CheckedChanged += new System.EventHandler(this.chkedtMasItemGroup_CheckedChanged);
            // 
            // ucItemSelector1
            // 
            resources.ApplyResources(this.ucItemSelector1, "ucItemSelector1");
            this.ucItemSelector1.Name = "ucItemSelector1";
            // 
            // chkedtMasItem
            // 
            resources.ApplyResources(this.chkedtMasItem, "chkedtMasItem");
            this.chkedtMasItem.Name = "chkedtMasItem";
            this.chkedtMasItem.Properties.Caption = resources.GetString("chkedtMasItem.Properties.Caption");
            this.chkedtMasItem.CheckedChanged += new System.EventHandler(this.chkedtMasItem_CheckedChanged);
            // 
            // ucdnTypeSelector1
            // 
            resources.ApplyResources(this.ucdnTypeSelector1, "ucdnTypeSelector1");
            this.ucdnTypeSelector1.Name = "ucdnTypeSelector1";
            // 
            // uccnTypeSelector1
            // 
            resources.ApplyResources(this.uccnTypeSelector1, "uccnTypeSelector1");
            this.uccnTypeSelector1.Name = "uccnTypeSelector1";
            // 
            // chkedtMasDNType
            // 
            resources.ApplyResources(this.chkedtMasDNType, "chkedtMasDNType");
            this.chkedtMasDNType.Name = "chkedtMasDNType";
            this.chkedtMasDNType.Properties.Caption = resources.GetString("chkedtMasDNType.Properties.Caption");
            this.chkedtMasDNType.CheckedChanged += new System.EventHandler(this.chkedtMasDNType_CheckedChanged);
            // 
            // chkedtMasItemType
            // 
            resources.ApplyResources(this.chkedtMasItemType, "chkedtMasItemType");
            this.chkedtMasItemType.Name = "chkedtMasItemType";
            this.chkedtMasItemType.Properties.Caption = resources.GetString("chkedtMasItemType.Properties.Caption");
            this.chkedtMasItemType.CheckedChanged += new System.EventHandler(this.chkedtMasItemType_CheckedChanged);
            // 
            // ucDisplayTermSelector1
            // 
            resources.ApplyResources(this.ucDisplayTermSelector1, "ucDisplayTermSelector1");
            this.ucDisplayTermSelector1.Name = "ucDisplayTermSelector1";
            // 
            // ucItemTypeSelector1
            // 
            resources.ApplyResources(this.ucItemTypeSelector1, "ucItemTypeSelector1");
            this.ucItemTypeSelector1.Name = "ucItemTypeSelector1";
            // 
            // chkedtMasDisplayTerm
            // 
            resources.ApplyResources(this.chkedtMasDisplayTerm, "chkedtMasDisplayTerm");
            this.chkedtMasDisplayTerm.Name = "chkedtMasDisplayTerm";
            this.chkedtMasDisplayTerm.Properties.Caption = resources.GetString("chkedtMasDisplayTerm.Properties.Caption");
            this.chkedtMasDisplayTerm.CheckedChanged += new System.EventHandler(this.chkedtMasDisplayTerm_CheckedChanged);
            // 
            // ucDepartmentSelector1
            // 
            resources.ApplyResources(this.ucDepartmentSelector1, "ucDepartmentSelector1");
            this.ucDepartmentSelector1.Name = "ucDepartmentSelector1";
            // 
            // chkedtMasDept
            // 
            resources.ApplyResources(this.chkedtMasDept, "chkedtMasDept");
            this.chkedtMasDept.Name = "chkedtMasDept";
            this.chkedtMasDept.Properties.Caption = resources.GetString("chkedtMasDept.Properties.Caption");
            this.chkedtMasDept.CheckedChanged += new System.EventHandler(this.chkedtMasDept_CheckedChanged);
            // 
            // ucDebtorTypeSelector1
            // 
            resources.ApplyResources(this.ucDebtorTypeSelector1, "ucDebtorTypeSelector1");
            this.ucDebtorTypeSelector1.Name = "ucDebtorTypeSelector1";
            // 
            // chkedtMasCreditorType
            // 
            resources.ApplyResources(this.chkedtMasCreditorType, "chkedtMasCreditorType");
            this.chkedtMasCreditorType.Name = "chkedtMasCreditorType";
            this.chkedtMasCreditorType.Properties.Caption = resources.GetString("chkedtMasCreditorType.Properties.Caption");
            this.chkedtMasCreditorType.CheckedChanged += new System.EventHandler(this.chkedtMasCreditorType_CheckedChanged);
            // 
            // chkedtMasDebtorType
            // 
            resources.ApplyResources(this.chkedtMasDebtorType, "chkedtMasDebtorType");
            this.chkedtMasDebtorType.Name = "chkedtMasDebtorType";
            this.chkedtMasDebtorType.Properties.Caption = resources.GetString("chkedtMasDebtorType.Properties.Caption");
            this.chkedtMasDebtorType.CheckedChanged += new System.EventHandler(this.chkedtMasDebtorType_CheckedChanged);
            // 
            // ucDebtorSelectorMaster
            // 
            resources.ApplyResources(this.ucDebtorSelectorMaster, "ucDebtorSelectorMaster");
            this.ucDebtorSelectorMaster.Name = "ucDebtorSelectorMaster";
            // 
            // chkedtMasDebtor
            // 
            resources.ApplyResources(this.chkedtMasDebtor, "chkedtMasDebtor");
            this.chkedtMasDebtor.Name = "chkedtMasDebtor";
            this.chkedtMasDebtor.Properties.Caption = resources.GetString("chkedtMasDebtor.Properties.Caption");
            this.chkedtMasDebtor.CheckedChanged += new System.EventHandler(this.chkedtMasDebtor_CheckedChanged);
            // 
            // ucCurrencySelector1
            // 
            resources.ApplyResources(this.ucCurrencySelector1, "ucCurrencySelector1");
            this.ucCurrencySelector1.Name = "ucCurrencySelector1";
            // 
            // chkedtMasCurrency
            // 
            resources.ApplyResources(this.chkedtMasCurrency, "chkedtMasCurrency");
            this.chkedtMasCurrency.Name = "chkedtMasCurrency";
            this.chkedtMasCurrency.Properties.Caption = resources.GetString("chkedtMasCurrency.Properties.Caption");
            this.chkedtMasCurrency.CheckedChanged += new System.EventHandler(this.chkedtMasCurrency_CheckedChanged);
            // 
            // ucCreditorSelectorMaster
            // 
            resources.ApplyResources(this.ucCreditorSelectorMaster, "ucCreditorSelectorMaster");
            this.ucCreditorSelectorMaster.Name = "ucCreditorSelectorMaster";
            // 
            // chkedtMasCreditor
            // 
            resources.ApplyResources(this.chkedtMasCreditor, "chkedtMasCreditor");
            this.chkedtMasCreditor.Name = "chkedtMasCreditor";
            this.chkedtMasCreditor.Properties.Caption = resources.GetString("chkedtMasCreditor.Properties.Caption");
            this.chkedtMasCreditor.CheckedChanged += new System.EventHandler(this.chkedtMasCreditor_CheckedChanged);
            // 
            // ucCreditorTypeSelector1
            // 
            resources.ApplyResources(this.ucCreditorTypeSelector1, "ucCreditorTypeSelector1");
            this.ucCreditorTypeSelector1.Name = "ucCreditorTypeSelector1";
            // 
            // chkedtMasCNType
            // 
            resources.ApplyResources(this.chkedtMasCNType, "chkedtMasCNType");
            this.chkedtMasCNType.Name = "chkedtMasCNType";
            this.chkedtMasCNType.Properties.Caption = resources.GetString("chkedtMasCNType.Properties.Caption");
            this.chkedtMasCNType.CheckedChanged += new System.EventHandler(this.chkedtMasCNType_CheckedChanged);
            // 
            // ucAreaSelector1
            // 
            resources.ApplyResources(this.ucAreaSelector1, "ucAreaSelector1");
            this.ucAreaSelector1.Name = "ucAreaSelector1";
            // 
            // chkedtMasArea
            // 
            resources.ApplyResources(this.chkedtMasArea, "chkedtMasArea");
            this.chkedtMasArea.Name = "chkedtMasArea";
            this.chkedtMasArea.Properties.Caption = resources.GetString("chkedtMasArea.Properties.Caption");
            this.chkedtMasArea.CheckedChanged += new System.EventHandler(this.chkedtMasArea_CheckedChanged);
            // 
            // chkedtMasAccount
            // 
            resources.ApplyResources(this.chkedtMasAccount, "chkedtMasAccount");
            this.chkedtMasAccount.Name = "chkedtMasAccount";
            this.chkedtMasAccount.Properties.Caption = resources.GetString("chkedtMasAccount.Properties.Caption");
            this.chkedtMasAccount.CheckedChanged += new System.EventHandler(this.chkedtMasAccount_CheckedChanged);
            // 
            // chkedtMasterIAll
            // 
            resources.ApplyResources(this.chkedtMasterIAll, "chkedtMasterIAll");
            this.chkedtMasterIAll.Name = "chkedtMasterIAll";
            this.chkedtMasterIAll.Properties.Caption = resources.GetString("chkedtMasterIAll.Properties.Caption");
            this.chkedtMasterIAll.CheckedChanged += new System.EventHandler(this.chkedtMasterIAll_CheckedChanged);
            // 
            // xtraTabPgMasterII
            // 
            this.xtraTabPgMasterII.Controls.Add(this.gCtlMasterII);
            this.xtraTabPgMasterII.Name = "xtraTabPgMasterII";
            resources.ApplyResources(this.xtraTabPgMasterII, "xtraTabPgMasterII");
            // 
            // gCtlMasterII
            // 
            this.gCtlMasterII.Controls.Add(this.ucWithholdingTaxSelector1);
            this.gCtlMasterII.Controls.Add(this.chkedtMasWithholdingTax);
            this.gCtlMasterII.Controls.Add(this.ucMemberTypeSelector1);
            this.gCtlMasterII.Controls.Add(this.ucMemberSelector1);
            this.gCtlMasterII.Controls.Add(this.chkedtMasMember);
            this.gCtlMasterII.Controls.Add(this.chkedtMasMemberType);
            this.gCtlMasterII.Controls.Add(this.chkedtRace);
            this.gCtlMasterII.Controls.Add(this.chkedtMasUser);
            this.gCtlMasterII.Controls.Add(this.chkedtItemCurrencyPrice);
            this.gCtlMasterII.Controls.Add(this.chkedtItemLocationPrice);
            this.gCtlMasterII.Controls.Add(this.ucUserSelector1);
            this.gCtlMasterII.Controls.Add(this.chkedtMasTaxType);
            this.gCtlMasterII.Controls.Add(this.ucTaxTypeSelector1);
            this.gCtlMasterII.Controls.Add(this.chkedtMasShippingMethod);
            this.gCtlMasterII.Controls.Add(this.ucShippingMethodSelector1);
            this.gCtlMasterII.Controls.Add(this.chkedtMasSalesAgent);
            this.gCtlMasterII.Controls.Add(this.ucSalesAgentSelector1);
            this.gCtlMasterII.Controls.Add(this.chkedtMasPurchaseAgent);
            this.gCtlMasterII.Controls.Add(this.ucPurchaseAgentSelector1);
            this.gCtlMasterII.Controls.Add(this.chkedtMasProject);
            this.gCtlMasterII.Controls.Add(this.ucProjectSelector1);
            this.gCtlMasterII.Controls.Add(this.chkedtMasPriceCategory);
            this.gCtlMasterII.Controls.Add(this.ucPriceCategorySelector1);
            this.gCtlMasterII.Controls.Add(this.chkedtMasPostingAccGroup);
            this.gCtlMasterII.Controls.Add(this.ucPostingAccountGroupSelector1);
            this.gCtlMasterII.Controls.Add(this.chkedtMasPaymentMethod);
            this.gCtlMasterII.Controls.Add(this.ucPaymentMethodSelector1);
            this.gCtlMasterII.Controls.Add(this.chkedtMasLocation);
            this.gCtlMasterII.Controls.Add(this.ucLocationSelector1);
            this.gCtlMasterII.Controls.Add(this.chkedtMasJournalType);
            this.gCtlMasterII.Controls.Add(this.ucJournalTypeSelector1);
            this.gCtlMasterII.Controls.Add(this.chkedtMasterIIAll);
            resources.ApplyResources(this.gCtlMasterII, "gCtlMasterII");
            this.gCtlMasterII.Name = "gCtlMasterII";
            // 
            // ucWithholdingTaxSelector1
            // 
            resources.ApplyResources(this.ucWithholdingTaxSelector1, "ucWithholdingTaxSelector1");
            this.ucWithholdingTaxSelector1.Name = "ucWithholdingTaxSelector1";
            // 
            // chkedtMasWithholdingTax
            // 
            resources.ApplyResources(this.chkedtMasWithholdingTax, "chkedtMasWithholdingTax");
            this.chkedtMasWithholdingTax.Name = "chkedtMasWithholdingTax";
            this.chkedtMasWithholdingTax.Properties.Caption = resources.GetString("chkedtMasWithholdingTax.Properties.Caption");
            this.chkedtMasWithholdingTax.CheckedChanged += new System.EventHandler(this.chkedtMasWithholdingTax_CheckedChanged);
            // 
            // ucMemberTypeSelector1
            // 
            resources.ApplyResources(this.ucMemberTypeSelector1, "ucMemberTypeSelector1");
            this.ucMemberTypeSelector1.Name = "ucMemberTypeSelector1";
            // 
            // ucMemberSelector1
            // 
            resources.ApplyResources(this.ucMemberSelector1, "ucMemberSelector1");
            this.ucMemberSelector1.Name = "ucMemberSelector1";
            // 
            // chkedtMasMember
            // 
            resources.ApplyResources(this.chkedtMasMember, "chkedtMasMember");
            this.chkedtMasMember.Name = "chkedtMasMember";
            this.chkedtMasMember.Properties.Caption = resources.GetString("chkedtMasMember.Properties.Caption");
            this.chkedtMasMember.CheckedChanged += new System.EventHandler(this.chkedtMasMember_CheckedChanged);
            // 
            // chkedtMasMemberType
            // 
            resources.ApplyResources(this.chkedtMasMemberType, "chkedtMasMemberType");
            this.chkedtMasMemberType.Name = "chkedtMasMemberType";
            this.chkedtMasMemberType.Properties.Caption = resources.GetString("chkedtMasMemberType.Properties.Caption");
            this.chkedtMasMemberType.CheckedChanged += new System.EventHandler(this.chkedtMasMemberType_CheckedChanged);
            // 
            // chkedtRace
            // 
            resources.ApplyResources(this.chkedtRace, "chkedtRace");
            this.chkedtRace.Name = "chkedtRace";
            this.chkedtRace.Properties.Caption = resources.GetString("chkedtRace.Properties.Caption");
            // 
            // chkedtMasUser
            // 
            resources.ApplyResources(this.chkedtMasUser, "chkedtMasUser");
            this.chkedtMasUser.Name = "chkedtMasUser";
            this.chkedtMasUser.Properties.Caption = resources.GetString("chkedtMasUser.Properties.Caption");
            this.chkedtMasUser.CheckedChanged += new System.EventHandler(this.chkedtMasUser_CheckedChanged);
            // 
            // chkedtItemCurrencyPrice
            // 
            resources.ApplyResources(this.chkedtItemCurrencyPrice, "chkedtItemCurrencyPrice");
            this.chkedtItemCurrencyPrice.Name = "chkedtItemCurrencyPrice";
            this.chkedtItemCurrencyPrice.Properties.Caption = resources.GetString("chkedtItemCurrencyPrice.Properties.Caption");
            // 
            // chkedtItemLocationPrice
            // 
            resources.ApplyResources(this.chkedtItemLocationPrice, "chkedtItemLocationPrice");
            this.chkedtItemLocationPrice.Name = "chkedtItemLocationPrice";
            this.chkedtItemLocationPrice.Properties.Caption = resources.GetString("chkedtItemLocationPrice.Properties.Caption");
            // 
            // ucUserSelector1
            // 
            resources.ApplyResources(this.ucUserSelector1, "ucUserSelector1");
            this.ucUserSelector1.Name = "ucUserSelector1";
            // 
            // chkedtMasTaxType
            // 
            resources.ApplyResources(this.chkedtMasTaxType, "chkedtMasTaxType");
            this.chkedtMasTaxType.Name = "chkedtMasTaxType";
            this.chkedtMasTaxType.Properties.Caption = resources.GetString("chkedtMasTaxType.Properties.Caption");
            this.chkedtMasTaxType.CheckedChanged += new System.EventHandler(this.chkedtMasTaxType_CheckedChanged);
            // 
            // ucTaxTypeSelector1
            // 
            resources.ApplyResources(this.ucTaxTypeSelector1, "ucTaxTypeSelector1");
            this.ucTaxTypeSelector1.Name = "ucTaxTypeSelector1";
            // 
            // chkedtMasShippingMethod
            // 
            resources.ApplyResources(this.chkedtMasShippingMethod, "chkedtMasShippingMethod");
            this.chkedtMasShippingMethod.Name = "chkedtMasShippingMethod";
            this.chkedtMasShippingMethod.Properties.Caption = resources.GetString("chkedtMasShippingMethod.Properties.Caption");
            this.chkedtMasShippingMethod.CheckedChanged += new System.EventHandler(this.chkedtMasShippingMethod_CheckedChanged);
            // 
            // ucShippingMethodSelector1
            // 
            resources.ApplyResources(this.ucShippingMethodSelector1, "ucShippingMethodSelector1");
            this.ucShippingMethodSelector1.Name = "ucShippingMethodSelector1";
            // 
            // chkedtMasSalesAgent
            // 
            resources.ApplyResources(this.chkedtMasSalesAgent, "chkedtMasSalesAgent");
            this.chkedtMasSalesAgent.Name = "chkedtMasSalesAgent";
            this.chkedtMasSalesAgent.Properties.Caption = resources.GetString("chkedtMasSalesAgent.Properties.Caption");
            this.chkedtMasSalesAgent.CheckedChanged += new System.EventHandler(this.chkedtMasSalesAgent_CheckedChanged);
            // 
            // ucSalesAgentSelector1
            // 
            resources.ApplyResources(this.ucSalesAgentSelector1, "ucSalesAgentSelector1");
            this.ucSalesAgentSelector1.Name = "ucSalesAgentSelector1";
            // 
            // chkedtMasPurchaseAgent
            // 
            resources.ApplyResources(this.chkedtMasPurchaseAgent, "chkedtMasPurchaseAgent");
            this.chkedtMasPurchaseAgent.Name = "chkedtMasPurchaseAgent";
            this.chkedtMasPurchaseAgent.Properties.Caption = resources.GetString("chkedtMasPurchaseAgent.Properties.Caption");
            this.chkedtMasPurchaseAgent.CheckedChanged += new System.EventHandler(this.chkedtMasPurchaseAgent_CheckedChanged);
            // 
            // ucPurchaseAgentSelector1
            // 
            resources.ApplyResources(this.ucPurchaseAgentSelector1, "ucPurchaseAgentSelector1");
            this.ucPurchaseAgentSelector1.Name = "ucPurchaseAgentSelector1";
            // 
            // chkedtMasProject
            // 
            resources.ApplyResources(this.chkedtMasProject, "chkedtMasProject");
            this.chkedtMasProject.Name = "chkedtMasProject";
            this.chkedtMasProject.Properties.Caption = resources.GetString("chkedtMasProject.Properties.Caption");
            this.chkedtMasProject.CheckedChanged += new System.EventHandler(this.chkedtMasProject_CheckedChanged);
            // 
            // ucProjectSelector1
            // 
            resources.ApplyResources(this.ucProjectSelector1, "ucProjectSelector1");
            this.ucProjectSelector1.Name = "ucProjectSelector1";
            // 
            // chkedtMasPriceCategory
            // 
            resources.ApplyResources(this.chkedtMasPriceCategory, "chkedtMasPriceCategory");
            this.chkedtMasPriceCategory.Name = "chkedtMasPriceCategory";
            this.chkedtMasPriceCategory.Properties.Caption = resources.GetString("chkedtMasPriceCategory.Properties.Caption");
            this.chkedtMasPriceCategory.CheckedChanged += new System.EventHandler(this.chkedtMasPriceCategory_CheckedChanged);
            // 
            // ucPriceCategorySelector1
            // 
            resources.ApplyResources(this.ucPriceCategorySelector1, "ucPriceCategorySelector1");
            this.ucPriceCategorySelector1.Name = "ucPriceCategorySelector1";
            // 
            // chkedtMasPostingAccGroup
            // 
            resources.ApplyResources(this.chkedtMasPostingAccGroup, "chkedtMasPostingAccGroup");
            this.chkedtMasPostingAccGroup.Name = "chkedtMasPostingAccGroup";
            this.chkedtMasPostingAccGroup.Properties.Caption = resources.GetString("chkedtMasPostingAccGroup.Properties.Caption");
            this.chkedtMasPostingAccGroup.CheckedChanged += new System.EventHandler(this.chkedtMasPostingAccGroup_CheckedChanged);
            // 
            // ucPostingAccountGroupSelector1
            // 
            resources.ApplyResources(this.ucPostingAccountGroupSelector1, "ucPostingAccountGroupSelector1");
            this.ucPostingAccountGroupSelector1.Name = "ucPostingAccountGroupSelector1";
            // 
            // chkedtMasPaymentMethod
            // 
            resources.ApplyResources(this.chkedtMasPaymentMethod, "chkedtMasPaymentMethod");
            this.chkedtMasPaymentMethod.Name = "chkedtMasPaymentMethod";
            this.chkedtMasPaymentMethod.Properties.Caption = resources.GetString("chkedtMasPaymentMethod.Properties.Caption");
            this.chkedtMasPaymentMethod.CheckedChanged += new System.EventHandler(this.chkedtMasPaymentMethod_CheckedChanged);
            // 
            // ucPaymentMethodSelector1
            // 
            resources.ApplyResources(this.ucPaymentMethodSelector1, "ucPaymentMethodSelector1");
            this.ucPaymentMethodSelector1.Name = "ucPaymentMethodSelector1";
            // 
            // chkedtMasLocation
            // 
            resources.ApplyResources(this.chkedtMasLocation, "chkedtMasLocation");
            this.chkedtMasLocation.Name = "chkedtMasLocation";
            this.chkedtMasLocation.Properties.Caption = resources.GetString("chkedtMasLocation.Properties.Caption");
            this.chkedtMasLocation.CheckedChanged += new System.EventHandler(this.chkedtMasLocation_CheckedChanged);
            // 
            // ucLocationSelector1
            // 
            resources.ApplyResources(this.ucLocationSelector1, "ucLocationSelector1");
            this.ucLocationSelector1.LocationType = CYDETOR.TelroNex.FilterUI.UCLocationType.AllOption;
            this.ucLocationSelector1.Name = "ucLocationSelector1";
            // 
            // chkedtMasJournalType
            // 
            resources.ApplyResources(this.chkedtMasJournalType, "chkedtMasJournalType");
            this.chkedtMasJournalType.Name = "chkedtMasJournalType";
            this.chkedtMasJournalType.Properties.Caption = resources.GetString("chkedtMasJournalType.Properties.Caption");
            this.chkedtMasJournalType.CheckedChanged += new System.EventHandler(this.chkedtMasJournalType_CheckedChanged);
            // 
            // ucJournalTypeSelector1
            // 
            resources.ApplyResources(this.ucJournalTypeSelector1, "ucJournalTypeSelector1");
            this.ucJournalTypeSelector1.Name = "ucJournalTypeSelector1";
            // 
            // chkedtMasterIIAll
            // 
            resources.ApplyResources(this.chkedtMasterIIAll, "chkedtMasterIIAll");
            this.chkedtMasterIIAll.Name = "chkedtMasterIIAll";
            this.chkedtMasterIIAll.Properties.Caption = resources.GetString("chkedtMasterIIAll.Properties.Caption");
            this.chkedtMasterIIAll.CheckedChanged += new System.EventHandler(this.chkedtMasterIIAll_CheckedChanged);
            // 
            // xtraTabPgPOS
            // 
            this.xtraTabPgPOS.Controls.Add(this.gCtlPOS);
            this.xtraTabPgPOS.Name = "xtraTabPgPOS";
            resources.ApplyResources(this.xtraTabPgPOS, "xtraTabPgPOS");
            // 
            // gCtlPOS
            // 
            this.gCtlPOS.Controls.Add(this.chkedtPosStaffAttendance);
            this.gCtlPOS.Controls.Add(this.ucPosAutoPromptSelector1);
            this.gCtlPOS.Controls.Add(this.ucFastSelectionMenuSelector1);
            this.gCtlPOS.Controls.Add(this.ucPosVoucherSelector1);
            this.gCtlPOS.Controls.Add(this.ucPosDebitCardSelector1);
            this.gCtlPOS.Controls.Add(this.chkedtMemberPrice);
            this.gCtlPOS.Controls.Add(this.chkedtFastSelectionMenu);
            this.gCtlPOS.Controls.Add(this.chkedtAutoPrompt);
            this.gCtlPOS.Controls.Add(this.chkedtPricePlan);
            this.gCtlPOS.Controls.Add(this.chkedtPosVoucher);
            this.gCtlPOS.Controls.Add(this.chkedtPosDebitCard);
            this.gCtlPOS.Controls.Add(this.ucPosPromotionSelector1);
            this.gCtlPOS.Controls.Add(this.chkedtPromotion);
            this.gCtlPOS.Controls.Add(this.ucPosDocNoSelector1);
            this.gCtlPOS.Controls.Add(this.panPOSDateRange);
            this.gCtlPOS.Controls.Add(this.chkedtPosCashInOut);
            this.gCtlPOS.Controls.Add(this.chkedtPosSalesTrans);
            this.gCtlPOS.Controls.Add(this.ucPosCreditCardSelector1);
            this.gCtlPOS.Controls.Add(this.chkedtPosPromoter);
            this.gCtlPOS.Controls.Add(this.chkedtPosCreditCard);
            this.gCtlPOS.Controls.Add(this.ucPosPromoterSelector1);
            this.gCtlPOS.Controls.Add(this.chkedtPosTerminal);
            this.gCtlPOS.Controls.Add(this.ucTerminalSelector1);
            this.gCtlPOS.Controls.Add(this.ucPosUserSelector1);
            this.gCtlPOS.Controls.Add(this.chkedtPOSUser);
            this.gCtlPOS.Controls.Add(this.chkedtPOSAll);
            resources.ApplyResources(this.gCtlPOS, "gCtlPOS");
            this.gCtlPOS.Name = "gCtlPOS";
            // 
            // chkedtPosStaffAttendance
            // 
            resources.ApplyResources(this.chkedtPosStaffAttendance, "chkedtPosStaffAttendance");
            this.chkedtPosStaffAttendance.Name = "chkedtPosStaffAttendance";
            this.chkedtPosStaffAttendance.Properties.Caption = resources.GetString("chkedtPosStaffAttendance.Properties.Caption");
            // 
            // ucPosAutoPromptSelector1
            // 
            resources.ApplyResources(this.ucPosAutoPromptSelector1, "ucPosAutoPromptSelector1");
            this.ucPosAutoPromptSelector1.Name = "ucPosAutoPromptSelector1";
            // 
            // ucFastSelectionMenuSelector1
            // 
            resources.ApplyResources(this.ucFastSelectionMenuSelector1, "ucFastSelectionMenuSelector1");
            this.ucFastSelectionMenuSelector1.Name = "ucFastSelectionMenuSelector1";
            // 
            // ucPosVoucherSelector1
            // 
            resources.ApplyResources(this.ucPosVoucherSelector1, "ucPosVoucherSelector1");
            this.ucPosVoucherSelector1.Name = "ucPosVoucherSelector1";
            // 
            // ucPosDebitCardSelector1
            // 
            resources.ApplyResources(this.ucPosDebitCardSelector1, "ucPosDebitCardSelector1");
            this.ucPosDebitCardSelector1.Name = "ucPosDebitCardSelector1";
            // 
            // chkedtMemberPrice
            // 
            resources.ApplyResources(this.chkedtMemberPrice, "chkedtMemberPrice");
            this.chkedtMemberPrice.Name = "chkedtMemberPrice";
            this.chkedtMemberPrice.Properties.Caption = resources.GetString("chkedtMemberPrice.Properties.Caption");
            // 
            // chkedtFastSelectionMenu
            // 
            resources.ApplyResources(this.chkedtFastSelectionMenu, "chkedtFastSelectionMenu");
            this.chkedtFastSelectionMenu.Name = "chkedtFastSelectionMenu";
            this.chkedtFastSelectionMenu.Properties.Caption = resources.GetString("chkedtFastSelectionMenu.Properties.Caption");
            this.chkedtFastSelectionMenu.CheckedChanged += new System.EventHandler(this.chkedtFastSelectionMenu_CheckedChanged);
            // 
            // chkedtAutoPrompt
            // 
            resources.ApplyResources(this.chkedtAutoPrompt, "chkedtAutoPrompt");
            this.chkedtAutoPrompt.Name = "chkedtAutoPrompt";
            this.chkedtAutoPrompt.Properties.Caption = resources.GetString("chkedtAutoPrompt.Properties.Caption");
            this.chkedtAutoPrompt.CheckedChanged += new System.EventHandler(this.chkedtAutoPrompt_CheckedChanged);
            // 
            // chkedtPricePlan
            // 
            resources.ApplyResources(this.chkedtPricePlan, "chkedtPricePlan");
            this.chkedtPricePlan.Name = "chkedtPricePlan";
            this.chkedtPricePlan.Properties.Caption = resources.GetString("chkedtPricePlan.Properties.Caption");
            // 
            // chkedtPosVoucher
            // 
            resources.ApplyResources(this.chkedtPosVoucher, "chkedtPosVoucher");
            this.chkedtPosVoucher.Name = "chkedtPosVoucher";
            this.chkedtPosVoucher.Properties.Caption = resources.GetString("chkedtPosVoucher.Properties.Caption");
            this.chkedtPosVoucher.CheckedChanged += new System.EventHandler(this.chkedtPosVoucher_CheckedChanged);
            // 
            // chkedtPosDebitCard
            // 
            resources.ApplyResources(this.chkedtPosDebitCard, "chkedtPosDebitCard");
            this.chkedtPosDebitCard.Name = "chkedtPosDebitCard";
            this.chkedtPosDebitCard.Properties.Caption = resources.GetString("chkedtPosDebitCard.Properties.Caption");
            this.chkedtPosDebitCard.CheckedChanged += new System.EventHandler(this.chkedtPosDebitCard_CheckedChanged);
            // 
            // ucPosPromotionSelector1
            // 
            resources.ApplyResources(this.ucPosPromotionSelector1, "ucPosPromotionSelector1");
            this.ucPosPromotionSelector1.Name = "ucPosPromotionSelector1";
            // 
            // chkedtPromotion
            // 
            resources.ApplyResources(this.chkedtPromotion, "chkedtPromotion");
            this.chkedtPromotion.Name = "chkedtPromotion";
            this.chkedtPromotion.Properties.Caption = resources.GetString("chkedtPromotion.Properties.Caption");
            this.chkedtPromotion.CheckedChanged += new System.EventHandler(this.chkedtPromotion_CheckedChanged);
            // 
            // ucPosDocNoSelector1
            // 
            resources.ApplyResources(this.ucPosDocNoSelector1, "ucPosDocNoSelector1");
            this.ucPosDocNoSelector1.Name = "ucPosDocNoSelector1";
            // 
            // panPOSDateRange
            // 
            this.panPOSDateRange.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panPOSDateRange.Controls.Add(this.chkedtPOSDocDate);
            this.panPOSDateRange.Controls.Add(this.panelControl1);
            resources.ApplyResources(this.panPOSDateRange, "panPOSDateRange");
            this.panPOSDateRange.Name = "panPOSDateRange";
            // 
            // chkedtPOSDocDate
            // 
            resources.ApplyResources(this.chkedtPOSDocDate, "chkedtPOSDocDate");
            this.chkedtPOSDocDate.Name = "chkedtPOSDocDate";
            this.chkedtPOSDocDate.Properties.Caption = resources.GetString("chkedtPOSDocDate.Properties.Caption");
            // 
            // panelControl1
            // 
            this.panelControl1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl1.Controls.Add(this.timeEdtPOSTo);
            this.panelControl1.Controls.Add(this.timeEdtPOSFrom);
            this.panelControl1.Controls.Add(this.labelControl2);
            resources.ApplyResources(this.panelControl1, "panelControl1");
            this.panelControl1.Name = "panelControl1";
            // 
            // timeEdtPOSTo
            // 
            resources.ApplyResources(this.timeEdtPOSTo, "timeEdtPOSTo");
            this.timeEdtPOSTo.Name = "timeEdtPOSTo";
            this.timeEdtPOSTo.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.timeEdtPOSTo.Properties.Mask.EditMask = resources.GetString("timeEdtPOSTo.Properties.Mask.EditMask");
            // 
            // timeEdtPOSFrom
            // 
            resources.ApplyResources(this.timeEdtPOSFrom, "timeEdtPOSFrom");
            this.timeEdtPOSFrom.Name = "timeEdtPOSFrom";
            this.timeEdtPOSFrom.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.timeEdtPOSFrom.Properties.Mask.EditMask = resources.GetString("timeEdtPOSFrom.Properties.Mask.EditMask");
            // 
            // labelControl2
            // 
            resources.ApplyResources(this.labelControl2, "labelControl2");
            this.labelControl2.Name = "labelControl2";
            // 
            // chkedtPosCashInOut
            // 
            resources.ApplyResources(this.chkedtPosCashInOut, "chkedtPosCashInOut");
            this.chkedtPosCashInOut.Name = "chkedtPosCashInOut";
            this.chkedtPosCashInOut.Properties.Caption = resources.GetString("chkedtPosCashInOut.Properties.Caption");
            // 
            // chkedtPosSalesTrans
            // 
            resources.ApplyResources(this.chkedtPosSalesTrans, "chkedtPosSalesTrans");
            this.chkedtPosSalesTrans.Name = "chkedtPosSalesTrans";
            this.chkedtPosSalesTrans.Properties.Caption = resources.GetString("chkedtPosSalesTrans.Properties.Caption");
            this.chkedtPosSalesTrans.CheckedChanged += new System.EventHandler(this.chkedtPosSalesTrans_CheckedChanged);
            // 
            // ucPosCreditCardSelector1
            // 
            resources.ApplyResources(this.ucPosCreditCardSelector1, "ucPosCreditCardSelector1");
            this.ucPosCreditCardSelector1.Name = "ucPosCreditCardSelector1";
            // 
            // chkedtPosPromoter
            // 
            resources.ApplyResources(this.chkedtPosPromoter, "chkedtPosPromoter");
            this.chkedtPosPromoter.Name = "chkedtPosPromoter";
            this.chkedtPosPromoter.Properties.Caption = resources.GetString("chkedtPosPromoter.Properties.Caption");
            this.chkedtPosPromoter.CheckedChanged += new System.EventHandler(this.chkedtPosPromoter_CheckedChanged);
            // 
            // chkedtPosCreditCard
            // 
            resources.ApplyResources(this.chkedtPosCreditCard, "chkedtPosCreditCard");
            this.chkedtPosCreditCard.Name = "chkedtPosCreditCard";
            this.chkedtPosCreditCard.Properties.Caption = resources.GetString("chkedtPosCreditCard.Properties.Caption");
            this.chkedtPosCreditCard.CheckedChanged += new System.EventHandler(this.chkedtPosCreditCard_CheckedChanged);
            // 
            // ucPosPromoterSelector1
            // 
            resources.ApplyResources(this.ucPosPromoterSelector1, "ucPosPromoterSelector1");
            this.ucPosPromoterSelector1.Name = "ucPosPromoterSelector1";
            // 
            // chkedtPosTerminal
            // 
            resources.ApplyResources(this.chkedtPosTerminal, "chkedtPosTerminal");
            this.chkedtPosTerminal.Name = "chkedtPosTerminal";
            this.chkedtPosTerminal.Properties.Caption = resources.GetString("chkedtPosTerminal.Properties.Caption");
            this.chkedtPosTerminal.CheckedChanged += new System.EventHandler(this.chkedtPosTerminal_CheckedChanged);
            // 
            // ucTerminalSelector1
            // 
            resources.ApplyResources(this.ucTerminalSelector1, "ucTerminalSelector1");
            this.ucTerminalSelector1.Name = "ucTerminalSelector1";
            // 
            // ucPosUserSelector1
            // 
            resources.ApplyResources(this.ucPosUserSelector1, "ucPosUserSelector1");
            this.ucPosUserSelector1.Name = "ucPosUserSelector1";
            // 
            // chkedtPOSUser
            // 
            resources.ApplyResources(this.chkedtPOSUser, "chkedtPOSUser");
            this.chkedtPOSUser.Name = "chkedtPOSUser";
            this.chkedtPOSUser.Properties.Caption = resources.GetString("chkedtPOSUser.Properties.Caption");
            this.chkedtPOSUser.CheckedChanged += new System.EventHandler(this.chkedtPOSUser_CheckedChanged);
            // 
            // chkedtPOSAll
            // 
            resources.ApplyResources(this.chkedtPOSAll, "chkedtPOSAll");
            this.chkedtPOSAll.Name = "chkedtPOSAll";
            this.chkedtPOSAll.Properties.Caption = resources.GetString("chkedtPOSAll.Properties.Caption");
            this.chkedtPOSAll.CheckedChanged += new System.EventHandler(this.chkedtPOSAll_CheckedChanged);
            // 
            // ucItemTypeSelector2
            // 
            resources.ApplyResources(this.ucItemTypeSelector2, "ucItemTypeSelector2");
            this.ucItemTypeSelector2.Name = "ucItemTypeSelector2";
            // 
            // panelHeader1
            // 
            resources.ApplyResources(this.panelHeader1, "panelHeader1");
            this.panelHeader1.HelpNavigator = System.Windows.Forms.HelpNavigator.AssociateIndex;
            this.panelHeader1.HelpTopicId = "Export_Stock.htm";
            this.panelHeader1.Name = "panelHeader1";
            // 
            // $this
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.xtraTabCtlExportSSP);
            this.Controls.Add(this.panCriteria);
            this.Controls.Add(this.panelHeader1);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "XtraFormExportData";
            this.Load += new System.EventHandler(this.XtraFormExportSSP_Load);
            this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.XtraFormExportSSP_KeyUp);
            ((System.ComponentModel.ISupportInitialize)(this.panCriteria)).EndInit();
            this.panCriteria.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.chkedtCreditor.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtDebtor.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panLsModifiedDateRange)).EndInit();
            this.panLsModifiedDateRange.ResumeLayout(false);
            this.panLsModifiedDateRange.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.timeEdtTo.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.timeEdtFrom.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtLastModifiedDate.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtAll.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panDateRange)).EndInit();
            this.panDateRange.ResumeLayout(false);
            this.panDateRange.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.datedtTo.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.datedtTo.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.datedtFrom.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.datedtFrom.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtDocDateRange.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabCtlExportSSP)).EndInit();
            this.xtraTabCtlExportSSP.ResumeLayout(false);
            this.xtraTabPgStock.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gCtlStock)).EndInit();
            this.gCtlStock.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.chkedtStockAssembly.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtStockAssemblyOrder.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtStockBOMOptional.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtStockUOMConversion.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtStockTransfer.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtStockUpdateCost.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtStockWriteOff.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtStockReceive.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtStockIssue.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtStockAdjustment.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtStockAll.Properties)).EndInit();
            this.xtraTabPgGL.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gCtlGL)).EndInit();
            this.gCtlGL.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.chkedtGLJournalEntry.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtGLCashBook.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtGLAll.Properties)).EndInit();
            this.xtraTabPgAR.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gCtlAR)).EndInit();
            this.gCtlAR.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.rdARCN.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rdARDN.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rdARPayment.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rdARInvoice.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panARCNSourceCode)).EndInit();
            this.panARCNSourceCode.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.chkedtARCNCreditNote.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panARDNSourceCode)).EndInit();
            this.panARDNSourceCode.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.chkedtARDnDebitNote.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panARPaymentSourceDoc)).EndInit();
            this.panARPaymentSourceDoc.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.chkedtARPaySalesInvoice.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtARPayCashSale.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panARInvoiceSourceDoc)).EndInit();
            this.panARInvoiceSourceDoc.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.chkedtARInvSalesInvoice.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtARInvCashSale.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtARDeposit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtARAPContra.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtARRefund.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtARAll.Properties)).EndInit();
            this.xtraTabPgAP.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gCtlAP)).EndInit();
            this.gCtlAP.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panAPCNSourceDoc)).EndInit();
            this.panAPCNSourceDoc.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.chkedtAPCNPurchaseReturn.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rdAPCreditNote.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panAPPaySourceDoc)).EndInit();
            this.panAPPaySourceDoc.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.chkedtAPPayPI.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtAPPayCP.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rdAPPayment.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panAPInvSourceDoc)).EndInit();
            this.panAPInvSourceDoc.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.chkedtAPInvPI.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtAPInvCP.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rdAPInvoice.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtAPDeposit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtAPRefund.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtAPDebitNote.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtAPAll.Properties)).EndInit();
            this.xtraTabPgSales.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gCtlSales)).EndInit();
            this.gCtlSales.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.chkedtCsgn.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtBonusPointRedemption.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtDeliveryReturn.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtCancelSalesOrder.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtDebitNote.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtCreditNote.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtCashSale.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtInvoice.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtDeliveryOrder.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtSalesOrder.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtSalesQuotation.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtSalesAll.Properties)).EndInit();
            this.xtraTabPgPurchase.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gCtlPurchase)).EndInit();
            this.gCtlPurchase.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.chkedtSupplierCsgn.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtGoodReturn.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtCancelPurchaseOrder.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtPurchaseReturn.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtCashPurchase.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtPurchaseInvoice.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtPurchaseGoodReceivedNote.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtPurchaseOrder.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtRequestQuotation.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtPurchaseAll.Properties)).EndInit();
            this.xtraTabPgMasterI.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gCtlMasterI)).EndInit();
            this.gCtlMasterI.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.chkedtMasItemPackage.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtMasItemGroup.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtMasItem.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtMasDNType.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtMasItemType.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtMasDisplayTerm.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtMasDept.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtMasCreditorType.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtMasDebtorType.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtMasDebtor.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtMasCurrency.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtMasCreditor.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtMasCNType.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtMasArea.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtMasAccount.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtMasterIAll.Properties)).EndInit();
            this.xtraTabPgMasterII.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gCtlMasterII)).EndInit();
            this.gCtlMasterII.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.chkedtMasWithholdingTax.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtMasMember.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtMasMemberType.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtRace.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtMasUser.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtItemCurrencyPrice.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtItemLocationPrice.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtMasTaxType.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtMasShippingMethod.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtMasSalesAgent.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtMasPurchaseAgent.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtMasProject.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtMasPriceCategory.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtMasPostingAccGroup.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtMasPaymentMethod.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtMasLocation.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtMasJournalType.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtMasterIIAll.Properties)).EndInit();
            this.xtraTabPgPOS.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gCtlPOS)).EndInit();
            this.gCtlPOS.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.chkedtPosStaffAttendance.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtMemberPrice.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtFastSelectionMenu.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtAutoPrompt.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtPricePlan.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtPosVoucher.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtPosDebitCard.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtPromotion.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panPOSDateRange)).EndInit();
            this.panPOSDateRange.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.chkedtPOSDocDate.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            this.panelControl1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.timeEdtPOSTo.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.timeEdtPOSFrom.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtPosCashInOut.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtPosSalesTrans.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtPosPromoter.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtPosCreditCard.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtPosTerminal.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtPOSUser.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtPOSAll.Properties)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
