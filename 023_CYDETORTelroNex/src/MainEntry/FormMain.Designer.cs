namespace CYDETOR.TelroNex.MainEntry
{
    partial class FormMain
	{
		private void InitializeComponent() {
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormMain));
			this.myBarManager = new DevExpress.XtraBars.BarManager();
			this.bar1 = new DevExpress.XtraBars.Bar();
			this.barMenuFile = new DevExpress.XtraBars.BarSubItem();
			this.barBtnCreateNewABM = new DevExpress.XtraBars.BarButtonItem();
			this.barBtnManageAccountBook = new DevExpress.XtraBars.BarButtonItem();
			this.barBtnLoginToNewAccountBook = new DevExpress.XtraBars.BarButtonItem();
			this.barMenuImportExport = new DevExpress.XtraBars.BarSubItem();
			this.barBtnExportData = new DevExpress.XtraBars.BarButtonItem();
			this.barBtnImportAll = new DevExpress.XtraBars.BarButtonItem();
			this.barBtnExportDataForConsolidatedFinancialReport = new DevExpress.XtraBars.BarButtonItem();
			this.barBtnExportAsXmlFormat = new DevExpress.XtraBars.BarButtonItem();
			this.barBtnImportThirdPartyXml = new DevExpress.XtraBars.BarButtonItem();
			this.barMenuImportFromExcel = new DevExpress.XtraBars.BarSubItem();
			this.barBtnImportStockItem = new DevExpress.XtraBars.BarButtonItem();
			this.barBtnImportStockItemPriceBook = new DevExpress.XtraBars.BarButtonItem();
			this.barBtnImportMultiDimensionalPriceBookRule = new DevExpress.XtraBars.BarButtonItem();
			this.barBtnImportCashBook = new DevExpress.XtraBars.BarButtonItem();
			this.barBtnImportJournalEntry = new DevExpress.XtraBars.BarButtonItem();
			this.barBtnImportARInvoice = new DevExpress.XtraBars.BarButtonItem();
			this.barBtnImportARDN = new DevExpress.XtraBars.BarButtonItem();
			this.barBtnImportARCN = new DevExpress.XtraBars.BarButtonItem();
			this.barBtnImportARPayment = new DevExpress.XtraBars.BarButtonItem();
			this.barBtnImportAPInvoice = new DevExpress.XtraBars.BarButtonItem();
			this.barBtnImportAPDN = new DevExpress.XtraBars.BarButtonItem();
			this.barBtnImportAPCN = new DevExpress.XtraBars.BarButtonItem();
			this.barBtnImportAPPayment = new DevExpress.XtraBars.BarButtonItem();
			this.barBtnImportDebtor = new DevExpress.XtraBars.BarButtonItem();
			this.barBtnImportCreditor = new DevExpress.XtraBars.BarButtonItem();
			this.barBtnImportMember = new DevExpress.XtraBars.BarButtonItem();
			this.barBtnExitLogout = new DevExpress.XtraBars.BarButtonItem();
			this.barBtnExit = new DevExpress.XtraBars.BarButtonItem();
			this.barMenuGL = new DevExpress.XtraBars.BarSubItem();
			this.barBtnAccountMaintenance = new DevExpress.XtraBars.BarButtonItem();
			this.barBtnCashBookEntry = new DevExpress.XtraBars.BarButtonItem();
			this.barBtnJournalEntry = new DevExpress.XtraBars.BarButtonItem();
			this.barBtnForeignCurrencyRevaluation = new DevExpress.XtraBars.BarButtonItem();
			this.barBtnUnrealizedGainLoss = new DevExpress.XtraBars.BarButtonItem();
			this.barBtnOpeningBalanceMaintenance = new DevExpress.XtraBars.BarButtonItem();
			this.barBtnYTDBalance = new DevExpress.XtraBars.BarButtonItem();
			this.barBtnBankReconciliation = new DevExpress.XtraBars.BarButtonItem();
			this.barBtnStockValue = new DevExpress.XtraBars.BarButtonItem();
			this.barBtnBudget = new DevExpress.XtraBars.BarButtonItem();
			this.barBtnFADisposalEntry = new DevExpress.XtraBars.BarButtonItem();
			this.barBtnViewJournalSummary = new DevExpress.XtraBars.BarButtonItem();
			this.barBtnMultiDimensionalLedgerAnalysis = new DevExpress.XtraBars.BarButtonItem();
			this.barBtnLedger = new DevExpress.XtraBars.BarButtonItem();
			this.barBtnJournalOfTransaction = new DevExpress.XtraBars.BarButtonItem();
			this.barBtnAuditTrailListing = new DevExpress.XtraBars.BarButtonItem();
			this.barBtnBankBookAnalysis = new DevExpress.XtraBars.BarButtonItem();
			this.barBtnCashFlowForecast = new DevExpress.XtraBars.BarButtonItem();
			this.barBtnReceiptPayment = new DevExpress.XtraBars.BarButtonItem();
			this.barBtnDepreciationNetBook = new DevExpress.XtraBars.BarButtonItem();
			this.barBtnGainLossOnAssetDisposal = new DevExpress.XtraBars.BarButtonItem();
			this.barBtnWithholdingTaxTransListing = new DevExpress.XtraBars.BarButtonItem();
			this.barBtnChequeListing = new DevExpress.XtraBars.BarButtonItem();
			this.barBtnReturnedChequeListing = new DevExpress.XtraBars.BarButtonItem();
			this.barBtnSalesAgentExpenses = new DevExpress.XtraBars.BarButtonItem();
			this.barBtnProjectProfitMarginReport = new DevExpress.XtraBars.BarButtonItem();
			this.barBtnTrialBalance = new DevExpress.XtraBars.BarButtonItem();
			this.barBtnProfitLossStatement = new DevExpress.XtraBars.BarButtonItem();
			this.barBtnBalanceSheetStatement = new DevExpress.XtraBars.BarButtonItem();
			this.barBtnAccountDetails = new DevExpress.XtraBars.BarButtonItem();
			this.barBtnCashFlowStatement = new DevExpress.XtraBars.BarButtonItem();
			this.barBtnTransactionalPnL = new DevExpress.XtraBars.BarButtonItem();
			this.barMenuAR = new DevExpress.XtraBars.BarSubItem();
			this.barBtnDebtorMaintenance = new DevExpress.XtraBars.BarButtonItem();
			this.barBtnARInvoiceEntry = new DevExpress.XtraBars.BarButtonItem();
			this.barBtnARReceivePayment = new DevExpress.XtraBars.BarButtonItem();
			this.barBtnARDNEntry = new DevExpress.XtraBars.BarButtonItem();
			this.barBtnARCNEntry = new DevExpress.XtraBars.BarButtonItem();
			this.barBtnARRefundEntry = new DevExpress.XtraBars.BarButtonItem();
			this.barBtnARAPContraEntry = new DevExpress.XtraBars.BarButtonItem();
			this.barBtnARDepositEntry = new DevExpress.XtraBars.BarButtonItem();
			this.barBtnOutstandingARInvoice = new DevExpress.XtraBars.BarButtonItem();
			this.barBtnOutstandingARDeposit = new DevExpress.XtraBars.BarButtonItem();
			this.barBtnDebtorAging = new DevExpress.XtraBars.BarButtonItem();
			this.barBtnDebtorAgingByAgent = new DevExpress.XtraBars.BarButtonItem();
			this.barBtnDebtorBalance = new DevExpress.XtraBars.BarButtonItem();
			this.barBtnDebtorStatement = new DevExpress.XtraBars.BarButtonItem();
			this.barBtnDebtorCollection = new DevExpress.XtraBars.BarButtonItem();
			this.barBtnDebtorCollectionByAgent = new DevExpress.XtraBars.BarButtonItem();
			this.barBtnMonthlySalesAndCollectionAnalysis = new DevExpress.XtraBars.BarButtonItem();
			this.barBtnARAnalysisByDocument = new DevExpress.XtraBars.BarButtonItem();
			this.barBtnOverdueLetter = new DevExpress.XtraBars.BarButtonItem();
			this.barBtnCommissionByCollection = new DevExpress.XtraBars.BarButtonItem();
			this.barBtnARCNAnalysis = new DevExpress.XtraBars.BarButtonItem();
			this.barBtnARDNAnalysis = new DevExpress.XtraBars.BarButtonItem();
			this.barMenuAP = new DevExpress.XtraBars.BarSubItem();
			this.barBtnCreditorMaintenance = new DevExpress.XtraBars.BarButtonItem();
			this.barBtnAPInvoiceEntry = new DevExpress.XtraBars.BarButtonItem();
			this.barBtnAPPayment = new DevExpress.XtraBars.BarButtonItem();
			this.barBtnAPDNEntry = new DevExpress.XtraBars.BarButtonItem();
			this.barBtnAPCNEntry = new DevExpress.XtraBars.BarButtonItem();
			this.barBtnAPRefundEntry = new DevExpress.XtraBars.BarButtonItem();
			this.barBtnAPDepositEntry = new DevExpress.XtraBars.BarButtonItem();
			this.barBtnOutstandingAPInvoice = new DevExpress.XtraBars.BarButtonItem();
			this.barBtnOutstandingAPDeposit = new DevExpress.XtraBars.BarButtonItem();
			this.barBtnCreditorAging = new DevExpress.XtraBars.BarButtonItem();
			this.barBtnCreditorAgingByAgent = new DevExpress.XtraBars.BarButtonItem();
			this.barBtnCreditorBalance = new DevExpress.XtraBars.BarButtonItem();
			this.barBtnCreditorStatement = new DevExpress.XtraBars.BarButtonItem();
			this.barBtnMonthlyPurchaseAndPaymentAnalysis = new DevExpress.XtraBars.BarButtonItem();
			this.barBtnAPAnalysisByDocument = new DevExpress.XtraBars.BarButtonItem();
			this.barBtnAPCNAnalysis = new DevExpress.XtraBars.BarButtonItem();
			this.barBtnAPDNAnalysis = new DevExpress.XtraBars.BarButtonItem();
			this.barMenuInquiry = new DevExpress.XtraBars.BarSubItem();
			this.barBtnAccountInquiry = new DevExpress.XtraBars.BarButtonItem();
			this.barBtnItemInquiry = new DevExpress.XtraBars.BarButtonItem();
			this.barBtnBOMMaterialUsageInquiry = new DevExpress.XtraBars.BarButtonItem();
			this.barBtnCheckBOMMaterialInquiry = new DevExpress.XtraBars.BarButtonItem();
			this.barBtnBatchNoTransInquiry = new DevExpress.XtraBars.BarButtonItem();
			this.barBtnAvailableSerialNumber = new DevExpress.XtraBars.BarButtonItem();
			this.barBtnSerialNumberTransactionInquiry = new DevExpress.XtraBars.BarButtonItem();
			this.barBtnSerialNoNotMatchInquiry = new DevExpress.XtraBars.BarButtonItem();
			this.barButtonNegSNInq = new DevExpress.XtraBars.BarButtonItem();
			this.barBtnItemPackageTransactionInquiry = new DevExpress.XtraBars.BarButtonItem();
			this.barBtnCheckItemPackageDetailInquiry = new DevExpress.XtraBars.BarButtonItem();
			this.barMenuStock = new DevExpress.XtraBars.BarSubItem();
			this.barBtnItemMaintenance = new DevExpress.XtraBars.BarButtonItem();
			this.barMenuMoreStockMaintenance = new DevExpress.XtraBars.BarSubItem();
			this.barBtnItemOpeningBalance = new DevExpress.XtraBars.BarButtonItem();
			this.barBtnItemPriceBook = new DevExpress.XtraBars.BarButtonItem();
			this.barBtnItemBOM = new DevExpress.XtraBars.BarButtonItem();
			this.barBtnItemPriceByCurrency = new DevExpress.XtraBars.BarButtonItem();
			this.barBtnItemPriceByLocation = new DevExpress.XtraBars.BarButtonItem();
			this.barBtnItemGroupMaintenance = new DevExpress.XtraBars.BarButtonItem();
			this.barBtnItemTypeMaintenance = new DevExpress.XtraBars.BarButtonItem();
			this.barBtnLocationMaintenance = new DevExpress.XtraBars.BarButtonItem();
			this.barBtnItemPackageMaint = new DevExpress.XtraBars.BarButtonItem();
			this.barBtnStockAdjustment = new DevExpress.XtraBars.BarButtonItem();
			this.barBtnStockIssue = new DevExpress.XtraBars.BarButtonItem();
			this.barBtnStockReceive = new DevExpress.XtraBars.BarButtonItem();
			this.barBtnStockWriteOff = new DevExpress.XtraBars.BarButtonItem();
			this.barBtnStockUOMConversion = new DevExpress.XtraBars.BarButtonItem();
			this.barBtnStockUpdateCost = new DevExpress.XtraBars.BarButtonItem();
			this.barBtnStockTransfer = new DevExpress.XtraBars.BarButtonItem();
			this.barBtnBOMOptional = new DevExpress.XtraBars.BarButtonItem();
			this.barBtnStockAssembly = new DevExpress.XtraBars.BarButtonItem();
			this.barBtnStockAssemblyOrder = new DevExpress.XtraBars.BarButtonItem();
			this.barBtnStockCard = new DevExpress.XtraBars.BarButtonItem();
			this.barBtnStockBalance = new DevExpress.XtraBars.BarButtonItem();
			this.barBtnStockBalanceByLocation = new DevExpress.XtraBars.BarButtonItem();
			this.barBtnStockMovement = new DevExpress.XtraBars.BarButtonItem();
			this.barBtnItemProfitMargin = new DevExpress.XtraBars.BarButtonItem();
			this.barBtnStockStatus = new DevExpress.XtraBars.BarButtonItem();
			this.barBtnReorderAdvice = new DevExpress.XtraBars.BarButtonItem();
			this.barBtnInventoryPhysicalWorksheet = new DevExpress.XtraBars.BarButtonItem();
			this.barBtnIPWByConsignment = new DevExpress.XtraBars.BarButtonItem();
			this.barBtnStockAging = new DevExpress.XtraBars.BarButtonItem();
			this.barBtnBOMListing = new DevExpress.XtraBars.BarButtonItem();
			this.barBtnExpiredItemBatch = new DevExpress.XtraBars.BarButtonItem();
			this.barBtnDocumentItemTransaction = new DevExpress.XtraBars.BarButtonItem();
			this.barMenuSales = new DevExpress.XtraBars.BarSubItem();
			this.barBtnDebtorMaintenance2 = new DevExpress.XtraBars.BarButtonItem();
			this.barBtnQuotation = new DevExpress.XtraBars.BarButtonItem();
			this.barBtnSalesOrder = new DevExpress.XtraBars.BarButtonItem();
			this.barBtnDeliveryOrder = new DevExpress.XtraBars.BarButtonItem();
			this.barBtnInvoice = new DevExpress.XtraBars.BarButtonItem();
			this.barBtnCashSale = new DevExpress.XtraBars.BarButtonItem();
			this.barBtnCreditNote = new DevExpress.XtraBars.BarButtonItem();
			this.barBtnDebitNote = new DevExpress.XtraBars.BarButtonItem();
			this.barBtnCancelSO = new DevExpress.XtraBars.BarButtonItem();
			this.barBtnDeliveryReturn = new DevExpress.XtraBars.BarButtonItem();
			this.barBtnConsignment = new DevExpress.XtraBars.BarButtonItem();
			this.barBtnMDPriceBook = new DevExpress.XtraBars.BarButtonItem();
			this.barBtnMultiDimensionalSalesAnalysis = new DevExpress.XtraBars.BarButtonItem();
			this.barBtnMonthlySalesAnalysis = new DevExpress.XtraBars.BarButtonItem();
			this.barBtnSalesAnalysisByDocument = new DevExpress.XtraBars.BarButtonItem();
			this.barBtnProfitLossOfDocument = new DevExpress.XtraBars.BarButtonItem();
			this.barBtnTopBottomSalesRanking = new DevExpress.XtraBars.BarButtonItem();
			this.barBtnOutstandingConsignment = new DevExpress.XtraBars.BarButtonItem();
			this.barBtnPriceHistory = new DevExpress.XtraBars.BarButtonItem();
			this.barBtnCustomerPriceList = new DevExpress.XtraBars.BarButtonItem();
			this.barBtnSalesAgentContribution = new DevExpress.XtraBars.BarButtonItem();
			this.barBtnFOCQtyAnalysisByDocument = new DevExpress.XtraBars.BarButtonItem();
			this.barMenuPurchase = new DevExpress.XtraBars.BarSubItem();
			this.barBtnCreditorMaintenance2 = new DevExpress.XtraBars.BarButtonItem();
			this.barBtnRequestForQuotation = new DevExpress.XtraBars.BarButtonItem();
			this.barBtnPurchaseOrder = new DevExpress.XtraBars.BarButtonItem();
			this.barBtnGoodsReceiveNote = new DevExpress.XtraBars.BarButtonItem();
			this.barBtnPurchaseInvoice = new DevExpress.XtraBars.BarButtonItem();
			this.barBtnCashPurchase = new DevExpress.XtraBars.BarButtonItem();
			this.barBtnPurchaseReturn = new DevExpress.XtraBars.BarButtonItem();
			this.barBtnCancelPO = new DevExpress.XtraBars.BarButtonItem();
			this.barBtnGoodsReturn = new DevExpress.XtraBars.BarButtonItem();
			this.barBtnSupplierConsignment = new DevExpress.XtraBars.BarButtonItem();
			this.barBtnMultiDimensionalPurchaseAnalysis = new DevExpress.XtraBars.BarButtonItem();
			this.barBtnMonthlyPurchaseAnalysis = new DevExpress.XtraBars.BarButtonItem();
			this.barBtnPurchaseAnalysisByDocument = new DevExpress.XtraBars.BarButtonItem();
			this.barBtnTopBottomPurchaseRanking = new DevExpress.XtraBars.BarButtonItem();
			this.barBtnOutstandingSupplierConsignment = new DevExpress.XtraBars.BarButtonItem();
			this.barBtnSupplierPriceList = new DevExpress.XtraBars.BarButtonItem();
			this.barBtnPurchasePriceHistory = new DevExpress.XtraBars.BarButtonItem();
			this.barMenuBonusPoint = new DevExpress.XtraBars.BarSubItem();
			this.barBtnMemberMaintenance = new DevExpress.XtraBars.BarButtonItem();
			this.barBtnMemberTypeMaintenance = new DevExpress.XtraBars.BarButtonItem();
			this.barBtnRaceMaintenance = new DevExpress.XtraBars.BarButtonItem();
			this.barBtnBonusPointAdjustment = new DevExpress.XtraBars.BarButtonItem();
			this.barBtnBonusPointRedemption = new DevExpress.XtraBars.BarButtonItem();
			this.barBtnBonusPointTransactionListing = new DevExpress.XtraBars.BarButtonItem();
			this.barMenuBusinessFlow = new DevExpress.XtraBars.BarSubItem();
			this.barBtnSalesOrderProcessing = new DevExpress.XtraBars.BarButtonItem();
			this.barBtnPurchaseRequestProcessing = new DevExpress.XtraBars.BarButtonItem();
			this.barBtnDeliveryRequestProcessing = new DevExpress.XtraBars.BarButtonItem();
			this.barBtnAssemblyOrderProcessing = new DevExpress.XtraBars.BarButtonItem();
			this.barBtnAssemblyOrderRequestProcessing = new DevExpress.XtraBars.BarButtonItem();
			this.barBtnAssemblyProcessing = new DevExpress.XtraBars.BarButtonItem();
			this.barMenuGeneralMaintenance = new DevExpress.XtraBars.BarSubItem();
			this.barBtnCompanyProfile = new DevExpress.XtraBars.BarButtonItem();
			this.barBtnUserMaintenance = new DevExpress.XtraBars.BarButtonItem();
			this.barBtnSetPassword = new DevExpress.XtraBars.BarButtonItem();
			this.barBtnAccountTypeMaintenance = new DevExpress.XtraBars.BarButtonItem();
			this.barBtnAddressMaintenance = new DevExpress.XtraBars.BarButtonItem();
			this.barBtnAreaMaintenance = new DevExpress.XtraBars.BarButtonItem();
			this.barBtnCNTypeMaintenance = new DevExpress.XtraBars.BarButtonItem();
			this.barBtnCreditTermMaintenance = new DevExpress.XtraBars.BarButtonItem();
			this.barBtnCreditorTypeMaintenance = new DevExpress.XtraBars.BarButtonItem();
			this.barBtnCurrencyMaintenance = new DevExpress.XtraBars.BarButtonItem();
			this.barBtnDNTypeMaintenance = new DevExpress.XtraBars.BarButtonItem();
			this.barBtnDebtorTypeMaintenance = new DevExpress.XtraBars.BarButtonItem();
			this.barBtnDepartmentMaintenance = new DevExpress.XtraBars.BarButtonItem();
			this.barBtnDocumentNumberingFormatMaintenance = new DevExpress.XtraBars.BarButtonItem();
			this.barBtnFooterMaintenance = new DevExpress.XtraBars.BarButtonItem();
			this.barBtnJournalTypeMaintenance = new DevExpress.XtraBars.BarButtonItem();
			this.barBtnLYBalance = new DevExpress.XtraBars.BarButtonItem();
			this.barBtnPaymentMethodMaintenance = new DevExpress.XtraBars.BarButtonItem();
			this.barBtnPostingAccountGroupMaintenance = new DevExpress.XtraBars.BarButtonItem();
			this.barBtnPriceCategoryMaintenance = new DevExpress.XtraBars.BarButtonItem();
			this.barBtnProjectMaintenance = new DevExpress.XtraBars.BarButtonItem();
			this.barBtnPurchaseAgentMaintenance = new DevExpress.XtraBars.BarButtonItem();
			this.barBtnSalesAgentMaintenance = new DevExpress.XtraBars.BarButtonItem();
			this.barBtnShippingMethodMaintenance = new DevExpress.XtraBars.BarButtonItem();
			this.barBtnUDLMaintenance = new DevExpress.XtraBars.BarButtonItem();
			this.barBtnWithholdingTaxMaintenance = new DevExpress.XtraBars.BarButtonItem();
			this.barMenuTools = new DevExpress.XtraBars.BarSubItem();
			this.barBtnBackup = new DevExpress.XtraBars.BarButtonItem();
			this.barBtnRestore = new DevExpress.XtraBars.BarButtonItem();
			this.barBtnAuditTrail = new DevExpress.XtraBars.BarButtonItem();
			this.barBtnReportDesignCenter = new DevExpress.XtraBars.BarButtonItem();
			this.barMenuChangeCode = new DevExpress.XtraBars.BarSubItem();
			this.barBtnChangeAccNo = new DevExpress.XtraBars.BarButtonItem();
			this.barBtnChangeBranch = new DevExpress.XtraBars.BarButtonItem();
			this.barBtnChangeCurrencyCode = new DevExpress.XtraBars.BarButtonItem();
			this.barBtnChangeDeptNo = new DevExpress.XtraBars.BarButtonItem();
			this.barBtnChangeItemBatch = new DevExpress.XtraBars.BarButtonItem();
			this.barBtnChangeItemCode = new DevExpress.XtraBars.BarButtonItem();
			this.barBtnChangeItemUOM = new DevExpress.XtraBars.BarButtonItem();
			this.barBtnChangeItemUOMRate = new DevExpress.XtraBars.BarButtonItem();
			this.barBtnChangeLocation = new DevExpress.XtraBars.BarButtonItem();
			this.barBtnChangePaymentMethod = new DevExpress.XtraBars.BarButtonItem();
			this.barBtnChangeProjNo = new DevExpress.XtraBars.BarButtonItem();
			this.barBtnChangePurchaseAgent = new DevExpress.XtraBars.BarButtonItem();
			this.barBtnChangeSalesAgent = new DevExpress.XtraBars.BarButtonItem();
			this.barBtnChangeTaxType = new DevExpress.XtraBars.BarButtonItem();
			this.barBtnChangeUserID = new DevExpress.XtraBars.BarButtonItem();
			this.barBtnChangeSerialNumber = new DevExpress.XtraBars.BarButtonItem();
			this.barBtnChangeMemberNo = new DevExpress.XtraBars.BarButtonItem();
			this.barBtnChangeWithholdingTaxCode = new DevExpress.XtraBars.BarButtonItem();
			this.barBtnChangeTariffCode = new DevExpress.XtraBars.BarButtonItem();
			this.barMenuPocketTelroNex = new DevExpress.XtraBars.BarSubItem();
			this.barBtnPASync = new DevExpress.XtraBars.BarButtonItem();
			this.barBtnPAProfileMaintenance = new DevExpress.XtraBars.BarButtonItem();
			this.barBtnRecalculateStockCosting = new DevExpress.XtraBars.BarButtonItem();
			this.barBtnClearNoTrxSerialNo = new DevExpress.XtraBars.BarButtonItem();
			this.barBtnGlobalPriceChange = new DevExpress.XtraBars.BarButtonItem();
			this.barBtnPrintBarCode = new DevExpress.XtraBars.BarButtonItem();
			this.barBtnActivityStream = new DevExpress.XtraBars.BarButtonItem();
			this.barBtnManageNotificationMessages = new DevExpress.XtraBars.BarButtonItem();
			this.barBtnNotificationInbox = new DevExpress.XtraBars.BarButtonItem();
			this.barBtnOpenKIVFolder = new DevExpress.XtraBars.BarButtonItem();
			this.barBtnPlugInsManager = new DevExpress.XtraBars.BarButtonItem();
			this.barBtnNetworkUsersMonitor = new DevExpress.XtraBars.BarButtonItem();
			this.barMenuProgramControl = new DevExpress.XtraBars.BarSubItem();
			this.barBtnProductEdition = new DevExpress.XtraBars.BarButtonItem();
			this.barBtnModuleSetting = new DevExpress.XtraBars.BarButtonItem();
			this.barBtnLicenseControl = new DevExpress.XtraBars.BarButtonItem();
			this.barBtnClearCacheAndCriteria = new DevExpress.XtraBars.BarButtonItem();
			this.barBtnCurrentUserSettings = new DevExpress.XtraBars.BarButtonItem();
			this.barBtnCustomizeMainMenu = new DevExpress.XtraBars.BarButtonItem();
			this.barBtnManageFiscalYear = new DevExpress.XtraBars.BarButtonItem();
			this.barBtnOptions = new DevExpress.XtraBars.BarButtonItem();
			this.barBtnSystemOptionPolicy = new DevExpress.XtraBars.BarButtonItem();
			this.barMenuTax = new DevExpress.XtraBars.BarSubItem();
			this.barBtnTaxCodeMaintenance = new DevExpress.XtraBars.BarButtonItem();
			this.barBtnTariffMaintenance = new DevExpress.XtraBars.BarButtonItem();
			this.barBtnTaxDocumentNoMaintenance = new DevExpress.XtraBars.BarButtonItem();
			this.barBtnTaxTransactionListing = new DevExpress.XtraBars.BarButtonItem();
			this.barBtnTaxTransactionAuditTrail = new DevExpress.XtraBars.BarButtonItem();
			this.barBtnTaxTransactionChangedTracking = new DevExpress.XtraBars.BarButtonItem();
			this.barBtnMonthlyTaxableAmountAnalysis = new DevExpress.XtraBars.BarButtonItem();
			this.barMenuIRAS = new DevExpress.XtraBars.BarSubItem();
			this.barBtnGenerateIAF = new DevExpress.XtraBars.BarButtonItem();
			this.barMenuGST = new DevExpress.XtraBars.BarSubItem();
			this.barBtnManageARBadDebt = new DevExpress.XtraBars.BarButtonItem();
			this.barBtnManageAPBadDebt = new DevExpress.XtraBars.BarButtonItem();
			this.barBtnGiftRule = new DevExpress.XtraBars.BarButtonItem();
			this.barBtnGSTPartialExemptionMaint = new DevExpress.XtraBars.BarButtonItem();
			this.barBtnGSTCapitalGoodsMaint = new DevExpress.XtraBars.BarButtonItem();
			this.barBtnGSTCapitalGoodsAdjSchedule = new DevExpress.XtraBars.BarButtonItem();
			this.barBtnGSTProcessor = new DevExpress.XtraBars.BarButtonItem();
			this.barBtnGSTInstantInfo = new DevExpress.XtraBars.BarButtonItem();
			this.barMenuSST = new DevExpress.XtraBars.BarSubItem();
			this.barBtnTaxPaymentCollection = new DevExpress.XtraBars.BarButtonItem();
			this.barBtnSSTProcessor = new DevExpress.XtraBars.BarButtonItem();
			this.barBtnSSTInstantInfo = new DevExpress.XtraBars.BarButtonItem();
			this.barBtnSST02AGenerator = new DevExpress.XtraBars.BarButtonItem();
			this.barMenuWindow = new DevExpress.XtraBars.BarSubItem();
			this.barBtnSendToBack = new DevExpress.XtraBars.BarButtonItem();
			this.barListItemWindowList = new DevExpress.XtraBars.BarListItem();
			this.barMenuHelp = new DevExpress.XtraBars.BarSubItem();
			this.barBtnHelpSearch = new DevExpress.XtraBars.BarButtonItem();
			this.barBtnContents = new DevExpress.XtraBars.BarButtonItem();
			this.barBtnIndex = new DevExpress.XtraBars.BarButtonItem();
			this.barBtnTelroNexForum = new DevExpress.XtraBars.BarButtonItem();
			this.barBtnLearningTelroNexAccountingOnYouTube = new DevExpress.XtraBars.BarButtonItem();
			this.barBtnAbout = new DevExpress.XtraBars.BarButtonItem();
			this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
			this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
			this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
			this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
			this.barBtnCopyGSTFromOtherAccountBook = new DevExpress.XtraBars.BarButtonItem();
			this.timer1 = new System.Windows.Forms.Timer();
			this.pnlMain = new System.Windows.Forms.Panel();
			this.notifyIcon1 = new System.Windows.Forms.NotifyIcon();
			this.timer2 = new System.Windows.Forms.Timer();
			this.barBtnOutstandingServiceTaxListing = new DevExpress.XtraBars.BarButtonItem();
			((System.ComponentModel.ISupportInitialize)(this.myBarManager)).BeginInit();
			this.SuspendLayout();
			// 
			// myBarManager
			// 
			this.myBarManager.AllowCustomization = false;
			this.myBarManager.AllowQuickCustomization = false;
			this.myBarManager.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
            this.bar1});
			this.myBarManager.Categories.AddRange(new DevExpress.XtraBars.BarManagerCategory[] {
            ((DevExpress.XtraBars.BarManagerCategory)(resources.GetObject("myBarManager.Categories")))});
			this.myBarManager.DockControls.Add(this.barDockControlTop);
			this.myBarManager.DockControls.Add(this.barDockControlBottom);
			this.myBarManager.DockControls.Add(this.barDockControlLeft);
			this.myBarManager.DockControls.Add(this.barDockControlRight);
			this.myBarManager.Form = this;
			this.myBarManager.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.barMenuGL,
            this.barBtnCashBookEntry,
            this.barMenuPurchase,
            this.barMenuSales,
            this.barMenuGeneralMaintenance,
            this.barBtnJournalTypeMaintenance,
            this.barBtnAreaMaintenance,
            this.barBtnCurrencyMaintenance,
            this.barBtnJournalEntry,
            this.barBtnQuotation,
            this.barMenuStock,
            this.barBtnItemMaintenance,
            this.barBtnSalesAgentMaintenance,
            this.barMenuAR,
            this.barBtnDebtorMaintenance,
            this.barMenuAP,
            this.barBtnCreditorMaintenance,
            this.barMenuFile,
            this.barBtnExit,
            this.barBtnProjectMaintenance,
            this.barBtnDepartmentMaintenance,
            this.barBtnCompanyProfile,
            this.barBtnFooterMaintenance,
            this.barBtnItemGroupMaintenance,
            this.barBtnLocationMaintenance,
            this.barBtnDocumentNumberingFormatMaintenance,
            this.barBtnAccountTypeMaintenance,
            this.barBtnTaxCodeMaintenance,
            this.barBtnCreditTermMaintenance,
            this.barBtnExitLogout,
            this.barBtnStockAdjustment,
            this.barBtnStockIssue,
            this.barBtnStockReceive,
            this.barBtnStockWriteOff,
            this.barBtnStockUOMConversion,
            this.barBtnOpeningBalanceMaintenance,
            this.barBtnStockUpdateCost,
            this.barBtnSalesOrder,
            this.barBtnStockTransfer,
            this.barBtnPurchaseAgentMaintenance,
            this.barBtnModuleSetting,
            this.barBtnDebtorTypeMaintenance,
            this.barBtnCreditorTypeMaintenance,
            this.barBtnAccountMaintenance,
            this.barBtnARInvoiceEntry,
            this.barBtnDeliveryOrder,
            this.barBtnPaymentMethodMaintenance,
            this.barBtnInvoice,
            this.barBtnCashSale,
            this.barBtnDebitNote,
            this.barBtnCreditNote,
            this.barBtnCancelSO,
            this.barBtnARReceivePayment,
            this.barBtnDeliveryReturn,
            this.barBtnStockAssembly,
            this.barBtnItemTypeMaintenance,
            this.barBtnARDNEntry,
            this.barBtnARCNEntry,
            this.barBtnJournalOfTransaction,
            this.barBtnRequestForQuotation,
            this.barBtnPurchaseOrder,
            this.barBtnARDepositEntry,
            this.barBtnGoodsReceiveNote,
            this.barBtnPurchaseInvoice,
            this.barBtnCNTypeMaintenance,
            this.barBtnDNTypeMaintenance,
            this.barBtnCashPurchase,
            this.barBtnPurchaseReturn,
            this.barBtnCancelPO,
            this.barBtnGoodsReturn,
            this.barBtnAPInvoiceEntry,
            this.barBtnAPPayment,
            this.barBtnAPDNEntry,
            this.barBtnAPCNEntry,
            this.barBtnAPDepositEntry,
            this.barBtnARRefundEntry,
            this.barBtnAPRefundEntry,
            this.barBtnARAPContraEntry,
            this.barBtnDebtorAging,
            this.barBtnOptions,
            this.barBtnBankReconciliation,
            this.barMenuWindow,
            this.barBtnSendToBack,
            this.barListItemWindowList,
            this.barBtnDebtorBalance,
            this.barBtnConsignment,
            this.barBtnSupplierConsignment,
            this.barBtnUserMaintenance,
            this.barMenuTools,
            this.barBtnReportDesignCenter,
            this.barBtnOutstandingConsignment,
            this.barBtnOutstandingSupplierConsignment,
            this.barBtnDebtorStatement,
            this.barBtnOutstandingARInvoice,
            this.barBtnOutstandingARDeposit,
            this.barBtnDebtorCollection,
            this.barBtnMonthlySalesAndCollectionAnalysis,
            this.barBtnRecalculateStockCosting,
            this.barBtnARAnalysisByDocument,
            this.barBtnOverdueLetter,
            this.barBtnProfitLossOfDocument,
            this.barBtnStockCard,
            this.barBtnPriceCategoryMaintenance,
            this.barBtnStockMovement,
            this.barBtnItemProfitMargin,
            this.barBtnMonthlySalesAnalysis,
            this.barBtnCreateNewABM,
            this.barBtnManageAccountBook,
            this.barBtnBackup,
            this.barBtnMonthlyPurchaseAnalysis,
            this.barBtnLedger,
            this.barBtnReorderAdvice,
            this.barBtnProfitLossStatement,
            this.barBtnBalanceSheetStatement,
            this.barMenuInquiry,
            this.barBtnItemInquiry,
            this.barBtnInventoryPhysicalWorksheet,
            this.barBtnTrialBalance,
            this.barBtnStockAging,
            this.barBtnPriceHistory,
            this.barBtnBOMListing,
            this.barBtnOutstandingAPInvoice,
            this.barBtnCreditorAging,
            this.barBtnCreditorBalance,
            this.barBtnCreditorStatement,
            this.barBtnStockBalance,
            this.barBtnBOMMaterialUsageInquiry,
            this.barBtnCheckBOMMaterialInquiry,
            this.barBtnMonthlyPurchaseAndPaymentAnalysis,
            this.barBtnStockStatus,
            this.barBtnSetPassword,
            this.barBtnAccountInquiry,
            this.barBtnAPAnalysisByDocument,
            this.barBtnRestore,
            this.barBtnBudget,
            this.barBtnSalesAnalysisByDocument,
            this.barBtnYTDBalance,
            this.barBtnPurchaseAnalysisByDocument,
            this.barBtnOutstandingAPDeposit,
            this.barBtnStockValue,
            this.barBtnBankBookAnalysis,
            this.barBtnAccountDetails,
            this.barMenuChangeCode,
            this.barBtnChangeAccNo,
            this.barBtnChangeBranch,
            this.barBtnChangeItemCode,
            this.barBtnChangeItemUOM,
            this.barBtnChangeTaxType,
            this.barBtnChangeCurrencyCode,
            this.barBtnChangeUserID,
            this.barBtnCustomerPriceList,
            this.barBtnShippingMethodMaintenance,
            this.barBtnSupplierPriceList,
            this.barBtnCommissionByCollection,
            this.barBtnDepreciationNetBook,
            this.barBtnMultiDimensionalSalesAnalysis,
            this.barBtnMultiDimensionalPurchaseAnalysis,
            this.barBtnReceiptPayment,
            this.barBtnCreditorAgingByAgent,
            this.barBtnDebtorAgingByAgent,
            this.barBtnFADisposalEntry,
            this.barBtnGainLossOnAssetDisposal,
            this.barBtnTaxTransactionListing,
            this.barBtnClearCacheAndCriteria,
            this.barBtnOpenKIVFolder,
            this.barBtnCurrentUserSettings,
            this.barBtnSalesAgentContribution,
            this.barBtnLicenseControl,
            this.barBtnAvailableSerialNumber,
            this.barBtnSerialNumberTransactionInquiry,
            this.barBtnCashFlowForecast,
            this.barBtnCashFlowStatement,
            this.barBtnItemPackageTransactionInquiry,
            this.barBtnBonusPointTransactionListing,
            this.barBtnMDPriceBook,
            this.barBtnStockAssemblyOrder,
            this.barBtnTopBottomSalesRanking,
            this.barBtnAuditTrail,
            this.barBtnChangeProjNo,
            this.barBtnChangeDeptNo,
            this.barBtnForeignCurrencyRevaluation,
            this.barBtnReturnedChequeListing,
            this.barBtnBonusPointRedemption,
            this.barBtnBOMOptional,
            this.barBtnARCNAnalysis,
            this.barBtnARDNAnalysis,
            this.barBtnAPCNAnalysis,
            this.barBtnAPDNAnalysis,
            this.barBtnChangeLocation,
            this.barMenuBusinessFlow,
            this.barBtnSalesOrderProcessing,
            this.barBtnPurchaseRequestProcessing,
            this.barBtnDeliveryRequestProcessing,
            this.barBtnAssemblyOrderRequestProcessing,
            this.barBtnAssemblyOrderProcessing,
            this.barBtnAssemblyProcessing,
            this.barBtnTransactionalPnL,
            this.barBtnPlugInsManager,
            this.barBtnSalesAgentExpenses,
            this.barBtnBatchNoTransInquiry,
            this.barBtnExpiredItemBatch,
            this.barBtnChangeItemBatch,
            this.barBtnPostingAccountGroupMaintenance,
            this.barBtnLYBalance,
            this.barBtnChangeSalesAgent,
            this.barBtnChangePurchaseAgent,
            this.barMenuMoreStockMaintenance,
            this.barBtnItemOpeningBalance,
            this.barBtnItemPriceBook,
            this.barBtnItemBOM,
            this.barBtnLoginToNewAccountBook,
            this.barBtnIPWByConsignment,
            this.barBtnItemPackageMaint,
            this.barBtnNotificationInbox,
            this.barBtnManageNotificationMessages,
            this.barBtnPurchasePriceHistory,
            this.barBtnPrintBarCode,
            this.barBtnGlobalPriceChange,
            this.barBtnFOCQtyAnalysisByDocument,
            this.barBtnPASync,
            this.barBtnPAProfileMaintenance,
            this.barMenuPocketTelroNex,
            this.barBtnNetworkUsersMonitor,
            this.barBtnDebtorCollectionByAgent,
            this.barBtnChequeListing,
            this.barBtnMultiDimensionalLedgerAnalysis,
            this.barBtnManageFiscalYear,
            this.barBtnItemPriceByCurrency,
            this.barBtnItemPriceByLocation,
            this.barBtnDebtorMaintenance2,
            this.barBtnCreditorMaintenance2,
            this.barBtnViewJournalSummary,
            this.barBtnProductEdition,
            this.barBtnStockBalanceByLocation,
            this.barMenuImportExport,
            this.barBtnImportAll,
            this.barBtnImportThirdPartyXml,
            this.barMenuProgramControl,
            this.barBtnUnrealizedGainLoss,
            this.barBtnExportData,
            this.barMenuImportFromExcel,
            this.barBtnImportStockItem,
            this.barBtnImportMultiDimensionalPriceBookRule,
            this.barBtnProjectProfitMarginReport,
            this.barMenuHelp,
            this.barBtnTelroNexForum,
            this.barBtnAbout,
            this.barBtnUDLMaintenance,
            this.barBtnSystemOptionPolicy,
            this.barBtnGenerateIAF,
            this.barBtnCheckItemPackageDetailInquiry,
            this.barBtnClearNoTrxSerialNo,
            this.barBtnActivityStream,
            this.barBtnLearningTelroNexAccountingOnYouTube,
            this.barBtnContents,
            this.barBtnIndex,
            this.barBtnHelpSearch,
            this.barBtnChangeSerialNumber,
            this.barBtnTopBottomPurchaseRanking,
            this.barBtnDocumentItemTransaction,
            this.barBtnChangeItemUOMRate,
            this.barBtnWithholdingTaxTransListing,
            this.barBtnImportARInvoice,
            this.barBtnImportARDN,
            this.barBtnImportARCN,
            this.barBtnImportARPayment,
            this.barBtnImportAPInvoice,
            this.barBtnImportAPDN,
            this.barBtnImportAPCN,
            this.barBtnImportAPPayment,
            this.barBtnChangePaymentMethod,
            this.barBtnSerialNoNotMatchInquiry,
            this.barBtnExportDataForConsolidatedFinancialReport,
            this.barBtnImportCashBook,
            this.barBtnImportJournalEntry,
            this.barBtnImportStockItemPriceBook,
            this.barBtnMemberMaintenance,
            this.barBtnMemberTypeMaintenance,
            this.barBtnRaceMaintenance,
            this.barBtnImportDebtor,
            this.barBtnImportCreditor,
            this.barBtnImportMember,
            this.barButtonNegSNInq,
            this.barBtnAddressMaintenance,
            this.barBtnAuditTrailListing,
            this.barBtnTaxDocumentNoMaintenance,
            this.barBtnManageARBadDebt,
            this.barBtnGSTProcessor,
            this.barBtnManageAPBadDebt,
            this.barMenuTax,
            this.barMenuBonusPoint,
            this.barBtnBonusPointAdjustment,
            this.barBtnCopyGSTFromOtherAccountBook,
            this.barBtnChangeMemberNo,
            this.barBtnGiftRule,
            this.barBtnCustomizeMainMenu,
            this.barBtnGSTInstantInfo,
            this.barBtnTaxTransactionAuditTrail,
            this.barBtnTaxTransactionChangedTracking,
            this.barBtnGSTPartialExemptionMaint,
            this.barBtnMonthlyTaxableAmountAnalysis,
            this.barBtnExportAsXmlFormat,
            this.barBtnGSTCapitalGoodsMaint,
            this.barBtnGSTCapitalGoodsAdjSchedule,
            this.barBtnWithholdingTaxMaintenance,
            this.barBtnChangeWithholdingTaxCode,
            this.barMenuGST,
            this.barMenuSST,
            this.barMenuIRAS,
            this.barBtnSSTProcessor,
            this.barBtnSSTInstantInfo,
            this.barBtnTariffMaintenance,
            this.barBtnChangeTariffCode,
            this.barBtnTaxPaymentCollection,
            this.barBtnSST02AGenerator,
            this.barBtnOutstandingServiceTaxListing});
			this.myBarManager.MainMenu = this.bar1;
			this.myBarManager.MaxItemId = 360;
			this.myBarManager.ShowFullMenus = true;
			this.myBarManager.ShowFullMenusAfterDelay = false;
			// 
			// bar1
			// 
			this.bar1.BarItemHorzIndent = 4;
			this.bar1.BarName = "MainMenu";
			this.bar1.DockCol = 0;
			this.bar1.DockRow = 0;
			this.bar1.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
			this.bar1.FloatLocation = new System.Drawing.Point(166, 151);
			this.bar1.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barMenuFile),
            new DevExpress.XtraBars.LinkPersistInfo(this.barMenuGL),
            new DevExpress.XtraBars.LinkPersistInfo(this.barMenuAR),
            new DevExpress.XtraBars.LinkPersistInfo(this.barMenuAP),
            new DevExpress.XtraBars.LinkPersistInfo(this.barMenuInquiry),
            new DevExpress.XtraBars.LinkPersistInfo(this.barMenuStock),
            new DevExpress.XtraBars.LinkPersistInfo(this.barMenuSales),
            new DevExpress.XtraBars.LinkPersistInfo(this.barMenuPurchase),
            new DevExpress.XtraBars.LinkPersistInfo(this.barMenuBonusPoint),
            new DevExpress.XtraBars.LinkPersistInfo(this.barMenuBusinessFlow),
            new DevExpress.XtraBars.LinkPersistInfo(this.barMenuGeneralMaintenance),
            new DevExpress.XtraBars.LinkPersistInfo(this.barMenuTools),
            new DevExpress.XtraBars.LinkPersistInfo(this.barMenuTax),
            new DevExpress.XtraBars.LinkPersistInfo(this.barMenuWindow),
            new DevExpress.XtraBars.LinkPersistInfo(this.barMenuHelp)});
			this.bar1.OptionsBar.DrawDragBorder = false;
			this.bar1.OptionsBar.MultiLine = true;
			this.bar1.OptionsBar.UseWholeRow = true;
			resources.ApplyResources(this.bar1, "bar1");
			// 
			// barMenuFile
			// 
			resources.ApplyResources(this.barMenuFile, "barMenuFile");
			this.barMenuFile.Id = 18;
			this.barMenuFile.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barBtnCreateNewABM),
            new DevExpress.XtraBars.LinkPersistInfo(this.barBtnManageAccountBook, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.barBtnLoginToNewAccountBook, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.barMenuImportExport, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.barMenuImportFromExcel),
            new DevExpress.XtraBars.LinkPersistInfo(this.barBtnExitLogout, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.barBtnExit)});
			this.barMenuFile.Name = "barMenuFile";
			// 
			// barBtnCreateNewABM
			// 
			resources.ApplyResources(this.barBtnCreateNewABM, "barBtnCreateNewABM");
			this.barBtnCreateNewABM.Id = 113;
			this.barBtnCreateNewABM.Name = "barBtnCreateNewABM";
			this.barBtnCreateNewABM.Tag = "AlwaysOn";
			this.barBtnCreateNewABM.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
			this.barBtnCreateNewABM.ItemClick += barBtnCreateNewABM_ItemClick;
			// 
			// barBtnManageAccountBook
			// 
			resources.ApplyResources(this.barBtnManageAccountBook, "barBtnManageAccountBook");
			this.barBtnManageAccountBook.Id = 114;
			this.barBtnManageAccountBook.Name = "barBtnManageAccountBook";
			this.barBtnManageAccountBook.Tag = "ABM";
			this.barBtnManageAccountBook.ItemClick += barBtnManageAccountBook_ItemClick;
			// 
			// barBtnLoginToNewAccountBook
			// 
			resources.ApplyResources(this.barBtnLoginToNewAccountBook, "barBtnLoginToNewAccountBook");
			this.barBtnLoginToNewAccountBook.Id = 241;
			this.barBtnLoginToNewAccountBook.Name = "barBtnLoginToNewAccountBook";
			this.barBtnLoginToNewAccountBook.ItemClick += barBtnLoginToNewAccountBook_ItemClick;
			// 
			// barMenuImportExport
			// 
			resources.ApplyResources(this.barMenuImportExport, "barMenuImportExport");
			this.barMenuImportExport.Id = 266;
			this.barMenuImportExport.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barBtnExportData),
            new DevExpress.XtraBars.LinkPersistInfo(this.barBtnImportAll),
            new DevExpress.XtraBars.LinkPersistInfo(this.barBtnExportDataForConsolidatedFinancialReport, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.barBtnExportAsXmlFormat, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.barBtnImportThirdPartyXml)});
			this.barMenuImportExport.Name = "barMenuImportExport";
			// 
			// barBtnExportData
			// 
			resources.ApplyResources(this.barBtnExportData, "barBtnExportData");
			this.barBtnExportData.Id = 274;
			this.barBtnExportData.Name = "barBtnExportData";
			this.barBtnExportData.ItemClick += barBtnExportSSP_ItemClick;
			// 
			// barBtnImportAll
			// 
			resources.ApplyResources(this.barBtnImportAll, "barBtnImportAll");
			this.barBtnImportAll.Id = 268;
			this.barBtnImportAll.Name = "barBtnImportAll";
			this.barBtnImportAll.ItemClick += barBtnImportAll_ItemClick;
			// 
			// barBtnExportDataForConsolidatedFinancialReport
			// 
			resources.ApplyResources(this.barBtnExportDataForConsolidatedFinancialReport, "barBtnExportDataForConsolidatedFinancialReport");
			this.barBtnExportDataForConsolidatedFinancialReport.Id = 311;
			this.barBtnExportDataForConsolidatedFinancialReport.Name = "barBtnExportDataForConsolidatedFinancialReport";
			this.barBtnExportDataForConsolidatedFinancialReport.ItemClick += barBtnExportDataForConsolidatedFinancialReport_ItemClick;
			// 
			// barBtnExportAsXmlFormat
			// 
			resources.ApplyResources(this.barBtnExportAsXmlFormat, "barBtnExportAsXmlFormat");
			this.barBtnExportAsXmlFormat.Id = 345;
			this.barBtnExportAsXmlFormat.Name = "barBtnExportAsXmlFormat";
			this.barBtnExportAsXmlFormat.ItemClick += barBtnExportAsXmlFormat_ItemClick;
			// 
			// barBtnImportThirdPartyXml
			// 
			resources.ApplyResources(this.barBtnImportThirdPartyXml, "barBtnImportThirdPartyXml");
			this.barBtnImportThirdPartyXml.Id = 269;
			this.barBtnImportThirdPartyXml.Name = "barBtnImportThirdPartyXml";
			this.barBtnImportThirdPartyXml.ItemClick += barBtnImportThirdPartyXml_ItemClick;
			// 
			// barMenuImportFromExcel
			// 
			resources.ApplyResources(this.barMenuImportFromExcel, "barMenuImportFromExcel");
			this.barMenuImportFromExcel.Id = 277;
			this.barMenuImportFromExcel.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barBtnImportStockItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.barBtnImportStockItemPriceBook),
            new DevExpress.XtraBars.LinkPersistInfo(this.barBtnImportMultiDimensionalPriceBookRule),
            new DevExpress.XtraBars.LinkPersistInfo(this.barBtnImportCashBook, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.barBtnImportJournalEntry),
            new DevExpress.XtraBars.LinkPersistInfo(this.barBtnImportARInvoice, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.barBtnImportARDN),
            new DevExpress.XtraBars.LinkPersistInfo(this.barBtnImportARCN),
            new DevExpress.XtraBars.LinkPersistInfo(this.barBtnImportARPayment),
            new DevExpress.XtraBars.LinkPersistInfo(this.barBtnImportAPInvoice, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.barBtnImportAPDN),
            new DevExpress.XtraBars.LinkPersistInfo(this.barBtnImportAPCN),
            new DevExpress.XtraBars.LinkPersistInfo(this.barBtnImportAPPayment),
            new DevExpress.XtraBars.LinkPersistInfo(this.barBtnImportDebtor, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.barBtnImportCreditor),
            new DevExpress.XtraBars.LinkPersistInfo(this.barBtnImportMember)});
			this.barMenuImportFromExcel.Name = "barMenuImportFromExcel";
			// 
			// barBtnImportStockItem
			// 
			resources.ApplyResources(this.barBtnImportStockItem, "barBtnImportStockItem");
			this.barBtnImportStockItem.Id = 278;
			this.barBtnImportStockItem.Name = "barBtnImportStockItem";
			this.barBtnImportStockItem.ItemClick += barBtnImportStockItem_ItemClick;
			// 
			// barBtnImportStockItemPriceBook
			// 
			resources.ApplyResources(this.barBtnImportStockItemPriceBook, "barBtnImportStockItemPriceBook");
			this.barBtnImportStockItemPriceBook.Id = 316;
			this.barBtnImportStockItemPriceBook.Name = "barBtnImportStockItemPriceBook";
			this.barBtnImportStockItemPriceBook.ItemClick += barBtnImportStockItemPriceBook_ItemClick;
			// 
			// barBtnImportMultiDimensionalPriceBookRule
			// 
			resources.ApplyResources(this.barBtnImportMultiDimensionalPriceBookRule, "barBtnImportMultiDimensionalPriceBookRule");
			this.barBtnImportMultiDimensionalPriceBookRule.Id = 279;
			this.barBtnImportMultiDimensionalPriceBookRule.Name = "barBtnImportMultiDimensionalPriceBookRule";
			this.barBtnImportMultiDimensionalPriceBookRule.ItemClick += barBtnImportMultiDimensionalPriceBookRule_ItemClick;
			// 
			// barBtnImportCashBook
			// 
			resources.ApplyResources(this.barBtnImportCashBook, "barBtnImportCashBook");
			this.barBtnImportCashBook.Id = 314;
			this.barBtnImportCashBook.Name = "barBtnImportCashBook";
			this.barBtnImportCashBook.ItemClick += barBtnImportCashBook_ItemClick;
			// 
			// barBtnImportJournalEntry
			// 
			resources.ApplyResources(this.barBtnImportJournalEntry, "barBtnImportJournalEntry");
			this.barBtnImportJournalEntry.Id = 315;
			this.barBtnImportJournalEntry.Name = "barBtnImportJournalEntry";
			this.barBtnImportJournalEntry.ItemClick += barBtnImportJournalEntry_ItemClick;
			// 
			// barBtnImportARInvoice
			// 
			resources.ApplyResources(this.barBtnImportARInvoice, "barBtnImportARInvoice");
			this.barBtnImportARInvoice.Id = 301;
			this.barBtnImportARInvoice.Name = "barBtnImportARInvoice";
			this.barBtnImportARInvoice.ItemClick += barBtnImportARInvoice_ItemClick;
			// 
			// barBtnImportARDN
			// 
			resources.ApplyResources(this.barBtnImportARDN, "barBtnImportARDN");
			this.barBtnImportARDN.Id = 302;
			this.barBtnImportARDN.Name = "barBtnImportARDN";
			this.barBtnImportARDN.ItemClick += barBtnImportARDN_ItemClick;
			// 
			// barBtnImportARCN
			// 
			resources.ApplyResources(this.barBtnImportARCN, "barBtnImportARCN");
			this.barBtnImportARCN.Id = 303;
			this.barBtnImportARCN.Name = "barBtnImportARCN";
			this.barBtnImportARCN.ItemClick += barBtnImportARCN_ItemClick;
			// 
			// barBtnImportARPayment
			// 
			resources.ApplyResources(this.barBtnImportARPayment, "barBtnImportARPayment");
			this.barBtnImportARPayment.Id = 304;
			this.barBtnImportARPayment.Name = "barBtnImportARPayment";
			this.barBtnImportARPayment.ItemClick += barBtnImportARPayment_ItemClick;
			// 
			// barBtnImportAPInvoice
			// 
			resources.ApplyResources(this.barBtnImportAPInvoice, "barBtnImportAPInvoice");
			this.barBtnImportAPInvoice.Id = 305;
			this.barBtnImportAPInvoice.Name = "barBtnImportAPInvoice";
			this.barBtnImportAPInvoice.ItemClick += barBtnImportAPInvoice_ItemClick;
			// 
			// barBtnImportAPDN
			// 
			resources.ApplyResources(this.barBtnImportAPDN, "barBtnImportAPDN");
			this.barBtnImportAPDN.Id = 306;
			this.barBtnImportAPDN.Name = "barBtnImportAPDN";
			this.barBtnImportAPDN.ItemClick += barBtnImportAPDN_ItemClick;
			// 
			// barBtnImportAPCN
			// 
			resources.ApplyResources(this.barBtnImportAPCN, "barBtnImportAPCN");
			this.barBtnImportAPCN.Id = 307;
			this.barBtnImportAPCN.Name = "barBtnImportAPCN";
			this.barBtnImportAPCN.ItemClick += barBtnImportAPCN_ItemClick;
			// 
			// barBtnImportAPPayment
			// 
			resources.ApplyResources(this.barBtnImportAPPayment, "barBtnImportAPPayment");
			this.barBtnImportAPPayment.Id = 308;
			this.barBtnImportAPPayment.Name = "barBtnImportAPPayment";
			this.barBtnImportAPPayment.ItemClick += barBtnImportAPPayment_ItemClick;
			// 
			// barBtnImportDebtor
			// 
			resources.ApplyResources(this.barBtnImportDebtor, "barBtnImportDebtor");
			this.barBtnImportDebtor.Id = 321;
			this.barBtnImportDebtor.Name = "barBtnImportDebtor";
			this.barBtnImportDebtor.ItemClick += barBtnImportDebtor_ItemClick;
			// 
			// barBtnImportCreditor
			// 
			resources.ApplyResources(this.barBtnImportCreditor, "barBtnImportCreditor");
			this.barBtnImportCreditor.Id = 322;
			this.barBtnImportCreditor.Name = "barBtnImportCreditor";
			this.barBtnImportCreditor.ItemClick += barBtnImportCreditor_ItemClick;
			// 
			// barBtnImportMember
			// 
			resources.ApplyResources(this.barBtnImportMember, "barBtnImportMember");
			this.barBtnImportMember.Id = 323;
			this.barBtnImportMember.Name = "barBtnImportMember";
			this.barBtnImportMember.ItemClick += barBtnImportMember_ItemClick;
			// 
			// barBtnExitLogout
			// 
			resources.ApplyResources(this.barBtnExitLogout, "barBtnExitLogout");
			this.barBtnExitLogout.Id = 32;
			this.barBtnExitLogout.Name = "barBtnExitLogout";
			this.barBtnExitLogout.ItemClick += barBtnExitLogout_ItemClick;
			// 
			// barBtnExit
			// 
			resources.ApplyResources(this.barBtnExit, "barBtnExit");
			this.barBtnExit.Id = 20;
			this.barBtnExit.Name = "barBtnExit";
			this.barBtnExit.Tag = "AlwaysOn";
			this.barBtnExit.ItemClick += barBtnExit_ItemClick;
			// 
			// barMenuGL
			// 
			resources.ApplyResources(this.barMenuGL, "barMenuGL");
			this.barMenuGL.Id = 0;
			InitializeComponentPart2();
			InitializeComponentPart3();
			InitializeComponentPart4();
		}
	}
}
