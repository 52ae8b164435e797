/*
 * Builds the main window of a desktop accounting application on a DevExpress XtraForm. The form
 * holds one bar item field per menu command, along with the helpers that drive the window. The
 * constructor runs in a fixed sequence: it stores the database setting, obtains the general
 * setting, module control and user authentication objects through GetOrCreate, starts a profiler,
 * creates a script object, and launches a background thread and a version check. After that it
 * builds the designer controls and wires helpers, a listener, a timer interval, a message filter
 * option and a static delegate to them. The order matters because several steps use controls that
 * exist only after InitializeComponent, and the script hook runs last.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using CYDETOR.Data;

namespace CYDETOR.TelroNex.MainEntry
{
    public partial class FormMain : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Database setting passed to the constructor. Every GetOrCreate call and every helper
        /// built in the constructor receives this same instance, either through this field or
        /// through the parameter, so they all share one setting object.
        /// </summary>
        private CYDETOR.Data.DBSetting myDBSetting;
        /// <summary>
        /// Created only after InitializeComponent because it takes myBarManager. Its GSTInstantInfo
        /// method is also handed to the open-main-page message filter as a static delegate, so that
        /// assignment must come after this field is set.
        /// </summary>
        private MainFormHelper myMainFormHelper;
        /// <summary>
        /// Created before InitializeComponent. It receives this form, the database setting, the
        /// label "Accounting" and a MethodInvoker wrapping BeginInvokeCloseForm, which gives it a
        /// parameterless callback into this form.
        /// </summary>
        private MainFormThreadHelper myMainFormThreadHelper;
        private bool myInCheckPendingCreditControl;
        private bool myNeedLogout;
        private string myInquiredItemCode;
        private string myInquiredAccNo;
        private string myBarManagerSettingFileName;
        private CYDETOR.TelroNex.Notification.NotifMonitor myNotifMonitor;
        private DevExpress.XtraBars.BarItemLink myPlugInDefaultBeforeLink;
        private DevExpress.XtraBars.BarItemLink myPlugInBeforeLink;
        /// <summary>
        /// Profiler named "Main Form", whose log path is read from the general setting. It is
        /// started near the top of the constructor, so every later step, including
        /// InitializeComponent and the script hook, runs while it is active.
        /// </summary>
        private CYDETOR.Misc.Profiler myProfiler;
        /// <summary>
        /// Script object created under the name "MainForm". The constructor calls its
        /// OnFormInitialize method as the very last step, after every other field has been set.
        /// </summary>
        private CYDETOR.TelroNex.Scripting.ScriptObject myScriptObject;
        /// <summary>
        /// Module control obtained through GetOrCreate with the database setting. This constructor
        /// stores it and does not use it further.
        /// </summary>
        private CYDETOR.TelroNex.LicenseControl.ModuleControl myModuleControl;
        /// <summary>
        /// User authentication object. The constructor reads its AccessRight to register
        /// InvokeAccessRightChanged as a listener, so this field must be assigned before that
        /// registration step.
        /// </summary>
        private CYDETOR.TelroNex.Authentication.UserAuthentication myUserAuthentication;
        /// <summary>
        /// General setting object. It is obtained first among the dependencies because both the
        /// profiler log path and the timer1 interval are read from it.
        /// </summary>
        private CYDETOR.TelroNex.Settings.GeneralSetting myGeneralSetting;
        private BarManagerSetting myBarManagerSetting;
        private System.ComponentModel.IContainer components;
        private CYDETOR.TelroNex.GL.AccountInquiry.FormAccountInquiry myFormAccountInquiry;
        private CYDETOR.TelroNex.HomePage.FormHome myHomePage;
        private CYDETOR.TelroNex.Stock.ItemInquiry.FormItemInquiry myFormItemInquiry;
        private DevExpress.XtraBars.Bar bar1;
        /// <summary>
        /// Menu command items. None of these bar button fields is referenced directly by the
        /// constructor.
        /// </summary>
        private DevExpress.XtraBars.BarButtonItem barBtnAbout;
        private DevExpress.XtraBars.BarButtonItem barBtnAccountDetails;
        private DevExpress.XtraBars.BarButtonItem barBtnAccountInquiry;
        private DevExpress.XtraBars.BarButtonItem barBtnAccountMaintenance;
        private DevExpress.XtraBars.BarButtonItem barBtnAccountTypeMaintenance;
        private DevExpress.XtraBars.BarButtonItem barBtnActivityStream;
        private DevExpress.XtraBars.BarButtonItem barBtnAPAnalysisByDocument;
        private DevExpress.XtraBars.BarButtonItem barBtnAPCNAnalysis;
        private DevExpress.XtraBars.BarButtonItem barBtnAPCNEntry;
        private DevExpress.XtraBars.BarButtonItem barBtnAPDepositEntry;
        private DevExpress.XtraBars.BarButtonItem barBtnAPDNAnalysis;
        private DevExpress.XtraBars.BarButtonItem barBtnAPDNEntry;
        private DevExpress.XtraBars.BarButtonItem barBtnAPInvoiceEntry;
        private DevExpress.XtraBars.BarButtonItem barBtnAPPayment;
        private DevExpress.XtraBars.BarButtonItem barBtnAPRefundEntry;
        private DevExpress.XtraBars.BarButtonItem barBtnARAnalysisByDocument;
        private DevExpress.XtraBars.BarButtonItem barBtnARAPContraEntry;
        private DevExpress.XtraBars.BarButtonItem barBtnARCNAnalysis;
        private DevExpress.XtraBars.BarButtonItem barBtnARCNEntry;
        private DevExpress.XtraBars.BarButtonItem barBtnARDepositEntry;
        private DevExpress.XtraBars.BarButtonItem barBtnARDNAnalysis;
        private DevExpress.XtraBars.BarButtonItem barBtnARDNEntry;
        private DevExpress.XtraBars.BarButtonItem barBtnAreaMaintenance;
        private DevExpress.XtraBars.BarButtonItem barBtnARInvoiceEntry;
        private DevExpress.XtraBars.BarButtonItem barBtnARReceivePayment;
        private DevExpress.XtraBars.BarButtonItem barBtnARRefundEntry;
        private DevExpress.XtraBars.BarButtonItem barBtnAssemblyOrderProcessing;
        private DevExpress.XtraBars.BarButtonItem barBtnAssemblyOrderRequestProcessing;
        private DevExpress.XtraBars.BarButtonItem barBtnAssemblyProcessing;
        private DevExpress.XtraBars.BarButtonItem barBtnAuditTrail;
        private DevExpress.XtraBars.BarButtonItem barBtnTelroNexForum;
        private DevExpress.XtraBars.BarButtonItem barBtnAvailableSerialNumber;
        private DevExpress.XtraBars.BarButtonItem barBtnBackup;
        private DevExpress.XtraBars.BarButtonItem barBtnBalanceSheetStatement;
        private DevExpress.XtraBars.BarButtonItem barBtnBankBookAnalysis;
        private DevExpress.XtraBars.BarButtonItem barBtnBankReconciliation;
        private DevExpress.XtraBars.BarButtonItem barBtnBatchNoTransInquiry;
        private DevExpress.XtraBars.BarButtonItem barBtnBOMListing;
        private DevExpress.XtraBars.BarButtonItem barBtnBOMMaterialUsageInquiry;
        private DevExpress.XtraBars.BarButtonItem barBtnBOMOptional;
        private DevExpress.XtraBars.BarButtonItem barBtnBonusPointRedemption;
        private DevExpress.XtraBars.BarButtonItem barBtnBonusPointTransactionListing;
        private DevExpress.XtraBars.BarButtonItem barBtnBudget;
        private DevExpress.XtraBars.BarButtonItem barBtnCancelPO;
        private DevExpress.XtraBars.BarButtonItem barBtnCancelSO;
        private DevExpress.XtraBars.BarButtonItem barBtnCashBookEntry;
        private DevExpress.XtraBars.BarButtonItem barBtnCashFlowForecast;
        private DevExpress.XtraBars.BarButtonItem barBtnCashFlowStatement;
        private DevExpress.XtraBars.BarButtonItem barBtnCashPurchase;
        private DevExpress.XtraBars.BarButtonItem barBtnCashSale;
        private DevExpress.XtraBars.BarButtonItem barBtnChangeAccNo;
        private DevExpress.XtraBars.BarButtonItem barBtnChangeBranch;
        private DevExpress.XtraBars.BarButtonItem barBtnChangeCurrencyCode;
        private DevExpress.XtraBars.BarButtonItem barBtnChangeDeptNo;
        private DevExpress.XtraBars.BarButtonItem barBtnChangeItemBatch;
        private DevExpress.XtraBars.BarButtonItem barBtnChangeItemCode;
        private DevExpress.XtraBars.BarButtonItem barBtnChangeItemUOM;
        private DevExpress.XtraBars.BarButtonItem barBtnChangeItemUOMRate;
        private DevExpress.XtraBars.BarButtonItem barBtnChangeLocation;
        private DevExpress.XtraBars.BarButtonItem barBtnChangePaymentMethod;
        private DevExpress.XtraBars.BarButtonItem barBtnChangeProjNo;
        private DevExpress.XtraBars.BarButtonItem barBtnChangePurchaseAgent;
        private DevExpress.XtraBars.BarButtonItem barBtnChangeSalesAgent;
        private DevExpress.XtraBars.BarButtonItem barBtnChangeSerialNumber;
        private DevExpress.XtraBars.BarButtonItem barBtnChangeTaxType;
        private DevExpress.XtraBars.BarButtonItem barBtnChangeUserID;
        private DevExpress.XtraBars.BarButtonItem barBtnCheckBOMMaterialInquiry;
        private DevExpress.XtraBars.BarButtonItem barBtnCheckItemPackageDetailInquiry;
        private DevExpress.XtraBars.BarButtonItem barBtnChequeListing;
        private DevExpress.XtraBars.BarButtonItem barBtnClearCacheAndCriteria;
        private DevExpress.XtraBars.BarButtonItem barBtnClearNoTrxSerialNo;
        private DevExpress.XtraBars.BarButtonItem barBtnCNTypeMaintenance;
        private DevExpress.XtraBars.BarButtonItem barBtnCommissionByCollection;
        private DevExpress.XtraBars.BarButtonItem barBtnCompanyProfile;
        private DevExpress.XtraBars.BarButtonItem barBtnConsignment;
        private DevExpress.XtraBars.BarButtonItem barBtnContents;
        private DevExpress.XtraBars.BarButtonItem barBtnCreateNewABM;
        private DevExpress.XtraBars.BarButtonItem barBtnCreditNote;
        private DevExpress.XtraBars.BarButtonItem barBtnCreditorAging;
        private DevExpress.XtraBars.BarButtonItem barBtnCreditorAgingByAgent;
        private DevExpress.XtraBars.BarButtonItem barBtnCreditorBalance;
        private DevExpress.XtraBars.BarButtonItem barBtnCreditorMaintenance;
        private DevExpress.XtraBars.BarButtonItem barBtnCreditorMaintenance2;
        private DevExpress.XtraBars.BarButtonItem barBtnCreditorStatement;
        private DevExpress.XtraBars.BarButtonItem barBtnCreditorTypeMaintenance;
        private DevExpress.XtraBars.BarButtonItem barBtnCreditTermMaintenance;
        private DevExpress.XtraBars.BarButtonItem barBtnCurrencyMaintenance;
        private DevExpress.XtraBars.BarButtonItem barBtnCurrentUserSettings;
        private DevExpress.XtraBars.BarButtonItem barBtnCustomerPriceList;
        private DevExpress.XtraBars.BarButtonItem barBtnDebitNote;
        private DevExpress.XtraBars.BarButtonItem barBtnDebtorAging;
        private DevExpress.XtraBars.BarButtonItem barBtnDebtorAgingByAgent;
        private DevExpress.XtraBars.BarButtonItem barBtnDebtorBalance;
        private DevExpress.XtraBars.BarButtonItem barBtnDebtorCollection;
        private DevExpress.XtraBars.BarButtonItem barBtnDebtorCollectionByAgent;
        private DevExpress.XtraBars.BarButtonItem barBtnDebtorMaintenance;
        private DevExpress.XtraBars.BarButtonItem barBtnDebtorMaintenance2;
        private DevExpress.XtraBars.BarButtonItem barBtnDebtorStatement;
        private DevExpress.XtraBars.BarButtonItem barBtnDebtorTypeMaintenance;
        private DevExpress.XtraBars.BarButtonItem barBtnDeliveryOrder;
        private DevExpress.XtraBars.BarButtonItem barBtnDeliveryRequestProcessing;
        private DevExpress.XtraBars.BarButtonItem barBtnDeliveryReturn;
        private DevExpress.XtraBars.BarButtonItem barBtnDepartmentMaintenance;
        private DevExpress.XtraBars.BarButtonItem barBtnDepreciationNetBook;
        private DevExpress.XtraBars.BarButtonItem barBtnDNTypeMaintenance;
        private DevExpress.XtraBars.BarButtonItem barBtnDocumentItemTransaction;
        private DevExpress.XtraBars.BarButtonItem barBtnDocumentNumberingFormatMaintenance;
        private DevExpress.XtraBars.BarButtonItem barBtnExit;
        private DevExpress.XtraBars.BarButtonItem barBtnExitLogout;
        private DevExpress.XtraBars.BarButtonItem barBtnExpiredItemBatch;
        private DevExpress.XtraBars.BarButtonItem barBtnExportData;
        private DevExpress.XtraBars.BarButtonItem barBtnExportDataForConsolidatedFinancialReport;
        private DevExpress.XtraBars.BarButtonItem barBtnFADisposalEntry;
        private DevExpress.XtraBars.BarButtonItem barBtnFOCQtyAnalysisByDocument;
        private DevExpress.XtraBars.BarButtonItem barBtnFooterMaintenance;
        private DevExpress.XtraBars.BarButtonItem barBtnForeignCurrencyRevaluation;
        private DevExpress.XtraBars.BarButtonItem barBtnGainLossOnAssetDisposal;
        private DevExpress.XtraBars.BarButtonItem barBtnGenerateIAF;
        private DevExpress.XtraBars.BarButtonItem barBtnGlobalPriceChange;
        private DevExpress.XtraBars.BarButtonItem barBtnGoodsReceiveNote;
        private DevExpress.XtraBars.BarButtonItem barBtnGoodsReturn;
        private DevExpress.XtraBars.BarButtonItem barBtnHelpSearch;
        private DevExpress.XtraBars.BarButtonItem barBtnImportAll;
        private DevExpress.XtraBars.BarButtonItem barBtnImportAPCN;
        private DevExpress.XtraBars.BarButtonItem barBtnImportAPDN;
        private DevExpress.XtraBars.BarButtonItem barBtnImportAPInvoice;
        private DevExpress.XtraBars.BarButtonItem barBtnImportAPPayment;
        private DevExpress.XtraBars.BarButtonItem barBtnImportARCN;
        private DevExpress.XtraBars.BarButtonItem barBtnImportARDN;
        private DevExpress.XtraBars.BarButtonItem barBtnImportARInvoice;
        private DevExpress.XtraBars.BarButtonItem barBtnImportARPayment;
        private DevExpress.XtraBars.BarButtonItem barBtnImportCashBook;
        private DevExpress.XtraBars.BarButtonItem barBtnImportCreditor;
        private DevExpress.XtraBars.BarButtonItem barBtnImportDebtor;
        private DevExpress.XtraBars.BarButtonItem barBtnImportJournalEntry;
        private DevExpress.XtraBars.BarButtonItem barBtnImportMember;
        private DevExpress.XtraBars.BarButtonItem barBtnImportMultiDimensionalPriceBookRule;
        private DevExpress.XtraBars.BarButtonItem barBtnImportStockItem;
        private DevExpress.XtraBars.BarButtonItem barBtnImportStockItemPriceBook;
        private DevExpress.XtraBars.BarButtonItem barBtnImportThirdPartyXml;
        private DevExpress.XtraBars.BarButtonItem barBtnIndex;
        private DevExpress.XtraBars.BarButtonItem barBtnInventoryPhysicalWorksheet;
        private DevExpress.XtraBars.BarButtonItem barBtnInvoice;
        private DevExpress.XtraBars.BarButtonItem barBtnIPWByConsignment;
        private DevExpress.XtraBars.BarButtonItem barBtnItemBOM;
        private DevExpress.XtraBars.BarButtonItem barBtnItemGroupMaintenance;
        private DevExpress.XtraBars.BarButtonItem barBtnItemInquiry;
        private DevExpress.XtraBars.BarButtonItem barBtnItemMaintenance;
        private DevExpress.XtraBars.BarButtonItem barBtnItemOpeningBalance;
        private DevExpress.XtraBars.BarButtonItem barBtnItemPackageMaint;
        private DevExpress.XtraBars.BarButtonItem barBtnItemPackageTransactionInquiry;
        private DevExpress.XtraBars.BarButtonItem barBtnItemPriceBook;
        private DevExpress.XtraBars.BarButtonItem barBtnItemPriceByCurrency;
        private DevExpress.XtraBars.BarButtonItem barBtnItemPriceByLocation;
        private DevExpress.XtraBars.BarButtonItem barBtnItemProfitMargin;
        private DevExpress.XtraBars.BarButtonItem barBtnItemTypeMaintenance;
        private DevExpress.XtraBars.BarButtonItem barBtnJournalEntry;
        private DevExpress.XtraBars.BarButtonItem barBtnJournalOfTransaction;
        private DevExpress.XtraBars.BarButtonItem barBtnJournalTypeMaintenance;
        private DevExpress.XtraBars.BarButtonItem barBtnLearningTelroNexAccountingOnYouTube;
        private DevExpress.XtraBars.BarButtonItem barBtnLedger;
        private DevExpress.XtraBars.BarButtonItem barBtnLicenseControl;
        private DevExpress.XtraBars.BarButtonItem barBtnLocationMaintenance;
        private DevExpress.XtraBars.BarButtonItem barBtnLoginToNewAccountBook;
        private DevExpress.XtraBars.BarButtonItem barBtnLYBalance;
        private DevExpress.XtraBars.BarButtonItem barBtnManageAccountBook;
        private DevExpress.XtraBars.BarButtonItem barBtnManageFiscalYear;
        private DevExpress.XtraBars.BarButtonItem barBtnManageNotificationMessages;
        private DevExpress.XtraBars.BarButtonItem barBtnMDPriceBook;
        private DevExpress.XtraBars.BarButtonItem barBtnMemberMaintenance;
        private DevExpress.XtraBars.BarButtonItem barBtnMemberTypeMaintenance;
        private DevExpress.XtraBars.BarButtonItem barBtnModuleSetting;
        private DevExpress.XtraBars.BarButtonItem barBtnMonthlyPurchaseAnalysis;
        private DevExpress.XtraBars.BarButtonItem barBtnMonthlyPurchaseAndPaymentAnalysis;
        private DevExpress.XtraBars.BarButtonItem barBtnMonthlySalesAnalysis;
        private DevExpress.XtraBars.BarButtonItem barBtnMonthlySalesAndCollectionAnalysis;
        private DevExpress.XtraBars.BarButtonItem barBtnMultiDimensionalLedgerAnalysis;
        private DevExpress.XtraBars.BarButtonItem barBtnMultiDimensionalPurchaseAnalysis;
        private DevExpress.XtraBars.BarButtonItem barBtnMultiDimensionalSalesAnalysis;
        private DevExpress.XtraBars.BarButtonItem barBtnNetworkUsersMonitor;
        private DevExpress.XtraBars.BarButtonItem barBtnNotificationInbox;
        private DevExpress.XtraBars.BarButtonItem barBtnOpeningBalanceMaintenance;
        private DevExpress.XtraBars.BarButtonItem barBtnOpenKIVFolder;
        private DevExpress.XtraBars.BarButtonItem barBtnOptions;
        private DevExpress.XtraBars.BarButtonItem barBtnOutstandingAPDeposit;
        private DevExpress.XtraBars.BarButtonItem barBtnOutstandingAPInvoice;
        private DevExpress.XtraBars.BarButtonItem barBtnOutstandingARDeposit;
        private DevExpress.XtraBars.BarButtonItem barBtnOutstandingARInvoice;
        private DevExpress.XtraBars.BarButtonItem barBtnOutstandingConsignment;
        private DevExpress.XtraBars.BarButtonItem barBtnOutstandingSupplierConsignment;
        private DevExpress.XtraBars.BarButtonItem barBtnOverdueLetter;
        private DevExpress.XtraBars.BarButtonItem barBtnPAProfileMaintenance;
        private DevExpress.XtraBars.BarButtonItem barBtnPASync;
        private DevExpress.XtraBars.BarButtonItem barBtnPaymentMethodMaintenance;
        private DevExpress.XtraBars.BarButtonItem barBtnPlugInsManager;
        private DevExpress.XtraBars.BarButtonItem barBtnPostingAccountGroupMaintenance;
        private DevExpress.XtraBars.BarButtonItem barBtnPriceCategoryMaintenance;
        private DevExpress.XtraBars.BarButtonItem barBtnPriceHistory;
        private DevExpress.XtraBars.BarButtonItem barBtnPrintBarCode;
        private DevExpress.XtraBars.BarButtonItem barBtnProductEdition;
        private DevExpress.XtraBars.BarButtonItem barBtnProfitLossOfDocument;
        private DevExpress.XtraBars.BarButtonItem barBtnProfitLossStatement;
        private DevExpress.XtraBars.BarButtonItem barBtnProjectMaintenance;
        private DevExpress.XtraBars.BarButtonItem barBtnProjectProfitMarginReport;
        private DevExpress.XtraBars.BarButtonItem barBtnPurchaseAgentMaintenance;
        private DevExpress.XtraBars.BarButtonItem barBtnPurchaseAnalysisByDocument;
        private DevExpress.XtraBars.BarButtonItem barBtnPurchaseInvoice;
        private DevExpress.XtraBars.BarButtonItem barBtnPurchaseOrder;
        private DevExpress.XtraBars.BarButtonItem barBtnPurchasePriceHistory;
        private DevExpress.XtraBars.BarButtonItem barBtnPurchaseRequestProcessing;
        private DevExpress.XtraBars.BarButtonItem barBtnPurchaseReturn;
        private DevExpress.XtraBars.BarButtonItem barBtnQuotation;
        private DevExpress.XtraBars.BarButtonItem barBtnRaceMaintenance;
        private DevExpress.XtraBars.BarButtonItem barBtnRecalculateStockCosting;
        private DevExpress.XtraBars.BarButtonItem barBtnReceiptPayment;
        private DevExpress.XtraBars.BarButtonItem barBtnReorderAdvice;
        private DevExpress.XtraBars.BarButtonItem barBtnReportDesignCenter;
        private DevExpress.XtraBars.BarButtonItem barBtnRequestForQuotation;
        private DevExpress.XtraBars.BarButtonItem barBtnRestore;
        private DevExpress.XtraBars.BarButtonItem barBtnReturnedChequeListing;
        private DevExpress.XtraBars.BarButtonItem barBtnSalesAgentContribution;
        private DevExpress.XtraBars.BarButtonItem barBtnSalesAgentExpenses;
        private DevExpress.XtraBars.BarButtonItem barBtnSalesAgentMaintenance;
        private DevExpress.XtraBars.BarButtonItem barBtnSalesAnalysisByDocument;
        private DevExpress.XtraBars.BarButtonItem barBtnSalesOrder;
        private DevExpress.XtraBars.BarButtonItem barBtnSalesOrderProcessing;
        private DevExpress.XtraBars.BarButtonItem barBtnSendToBack;
        private DevExpress.XtraBars.BarButtonItem barBtnSerialNoNotMatchInquiry;
        private DevExpress.XtraBars.BarButtonItem barBtnSerialNumberTransactionInquiry;
        private DevExpress.XtraBars.BarButtonItem barBtnSetPassword;
        private DevExpress.XtraBars.BarButtonItem barBtnShippingMethodMaintenance;
        private DevExpress.XtraBars.BarButtonItem barBtnStockAdjustment;
        private DevExpress.XtraBars.BarButtonItem barBtnStockAging;
        private DevExpress.XtraBars.BarButtonItem barBtnStockAssembly;
        private DevExpress.XtraBars.BarButtonItem barBtnStockAssemblyOrder;
        private DevExpress.XtraBars.BarButtonItem barBtnStockBalance;
        private DevExpress.XtraBars.BarButtonItem barBtnStockBalanceByLocation;
        private DevExpress.XtraBars.BarButtonItem barBtnStockCard;
        private DevExpress.XtraBars.BarButtonItem barBtnStockIssue;
        private DevExpress.XtraBars.BarButtonItem barBtnStockMovement;
        private DevExpress.XtraBars.BarButtonItem barBtnStockReceive;
        private DevExpress.XtraBars.BarButtonItem barBtnStockStatus;
        private DevExpress.XtraBars.BarButtonItem barBtnStockTransfer;
        private DevExpress.XtraBars.BarButtonItem barBtnStockUOMConversion;
        private DevExpress.XtraBars.BarButtonItem barBtnStockUpdateCost;
        private DevExpress.XtraBars.BarButtonItem barBtnStockValue;
        private DevExpress.XtraBars.BarButtonItem barBtnStockWriteOff;
        private DevExpress.XtraBars.BarButtonItem barBtnSupplierConsignment;
        private DevExpress.XtraBars.BarButtonItem barBtnSupplierPriceList;
        private DevExpress.XtraBars.BarButtonItem barBtnSystemOptionPolicy;
        private DevExpress.XtraBars.BarButtonItem barBtnTaxTransactionListing;
        private DevExpress.XtraBars.BarButtonItem barBtnTaxCodeMaintenance;
        private DevExpress.XtraBars.BarButtonItem barBtnTopBottomPurchaseRanking;
        private DevExpress.XtraBars.BarButtonItem barBtnTopBottomSalesRanking;
        private DevExpress.XtraBars.BarButtonItem barBtnTransactionalPnL;
        private DevExpress.XtraBars.BarButtonItem barBtnTrialBalance;
        private DevExpress.XtraBars.BarButtonItem barBtnUDLMaintenance;
        private DevExpress.XtraBars.BarButtonItem barBtnUnrealizedGainLoss;
        private DevExpress.XtraBars.BarButtonItem barBtnUserMaintenance;
        private DevExpress.XtraBars.BarButtonItem barBtnViewJournalSummary;
        private DevExpress.XtraBars.BarButtonItem barBtnWithholdingTaxTransListing;
        private DevExpress.XtraBars.BarButtonItem barBtnYTDBalance;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarListItem barListItemWindowList;
        /// <summary>
        /// DevExpress bar manager that the constructor passes to MainFormHelper. It must already
        /// hold a value at that point, which ties the helper's creation to after
        /// InitializeComponent.
        /// </summary>
        private DevExpress.XtraBars.BarManager myBarManager;
        private DevExpress.XtraBars.BarSubItem barMenuAP;
        private DevExpress.XtraBars.BarSubItem barMenuAR;
        private DevExpress.XtraBars.BarSubItem barMenuBusinessFlow;
        private DevExpress.XtraBars.BarSubItem barMenuChangeCode;
        private DevExpress.XtraBars.BarSubItem barMenuFile;
        private DevExpress.XtraBars.BarSubItem barMenuGeneralMaintenance;
        private DevExpress.XtraBars.BarSubItem barMenuGL;
        private DevExpress.XtraBars.BarSubItem barMenuImportExport;
        private DevExpress.XtraBars.BarSubItem barMenuImportFromExcel;
        private DevExpress.XtraBars.BarSubItem barMenuInquiry;
        private DevExpress.XtraBars.BarSubItem barMenuPocketTelroNex;
        private DevExpress.XtraBars.BarSubItem barMenuPurchase;
        private DevExpress.XtraBars.BarSubItem barMenuSales;
        private DevExpress.XtraBars.BarSubItem barMenuStock;
        private DevExpress.XtraBars.BarSubItem barMenuTools;
        private DevExpress.XtraBars.BarSubItem barMenuWindow;
        private DevExpress.XtraBars.BarSubItem barMenuProgramControl;
        private DevExpress.XtraBars.BarSubItem barMenuHelp;
        private DevExpress.XtraBars.BarSubItem barMenuMoreStockMaintenance;
        private System.Windows.Forms.NotifyIcon notifyIcon1;
        private System.Windows.Forms.Panel pnlMain;
        /// <summary>
        /// Timer whose Interval the constructor sets from RemoteCreditControlPoolingInterval. The
        /// constructor neither calls Start nor sets Enabled on it.
        /// </summary>
        private System.Windows.Forms.Timer timer1;
        private DevExpress.XtraBars.BarButtonItem barButtonNegSNInq;
        private DevExpress.XtraBars.BarButtonItem barBtnAddressMaintenance;
        private DevExpress.XtraBars.BarButtonItem barBtnAuditTrailListing;
        private DevExpress.XtraBars.BarButtonItem barBtnTaxDocumentNoMaintenance;
        private DevExpress.XtraBars.BarButtonItem barBtnManageARBadDebt;
        private DevExpress.XtraBars.BarButtonItem barBtnGSTProcessor;
        private DevExpress.XtraBars.BarButtonItem barBtnManageAPBadDebt;
        private DevExpress.XtraBars.BarSubItem barMenuTax;
        private DevExpress.XtraBars.BarSubItem barMenuBonusPoint;
        private DevExpress.XtraBars.BarButtonItem barBtnBonusPointAdjustment;
        private DevExpress.XtraBars.BarButtonItem barBtnCopyGSTFromOtherAccountBook;
        private DevExpress.XtraBars.BarButtonItem barBtnChangeMemberNo;
        private DevExpress.XtraBars.BarButtonItem barBtnGiftRule;
        private DevExpress.XtraBars.BarButtonItem barBtnCustomizeMainMenu;
        private DevExpress.XtraBars.BarButtonItem barBtnGSTInstantInfo;
        private DevExpress.XtraBars.BarButtonItem barBtnTaxTransactionAuditTrail;
        private DevExpress.XtraBars.BarButtonItem barBtnTaxTransactionChangedTracking;
        private DevExpress.XtraBars.BarButtonItem barBtnGSTPartialExemptionMaint;
        private DevExpress.XtraBars.BarButtonItem barBtnMonthlyTaxableAmountAnalysis;
        private DevExpress.XtraBars.BarButtonItem barBtnExportAsXmlFormat;
        private DevExpress.XtraBars.BarButtonItem barBtnGSTCapitalGoodsMaint;
        private DevExpress.XtraBars.BarButtonItem barBtnGSTCapitalGoodsAdjSchedule;
        private DevExpress.XtraBars.BarButtonItem barBtnWithholdingTaxMaintenance;
        private DevExpress.XtraBars.BarButtonItem barBtnChangeWithholdingTaxCode;
        /// <summary>
        /// Second timer. The constructor does not touch it.
        /// </summary>
        private System.Windows.Forms.Timer timer2;
        private DevExpress.XtraBars.BarSubItem barMenuIRAS;
        private DevExpress.XtraBars.BarSubItem barMenuGST;
        private DevExpress.XtraBars.BarSubItem barMenuSST;
        private DevExpress.XtraBars.BarButtonItem barBtnSSTProcessor;
        private DevExpress.XtraBars.BarButtonItem barBtnSSTInstantInfo;
        private DevExpress.XtraBars.BarButtonItem barBtnTariffMaintenance;
        private DevExpress.XtraBars.BarButtonItem barBtnChangeTariffCode;
        private DevExpress.XtraBars.BarButtonItem barBtnTaxPaymentCollection;
        private DevExpress.XtraBars.BarButtonItem barBtnSST02AGenerator;
        private DevExpress.XtraBars.BarButtonItem barBtnOutstandingServiceTaxListing;

        // true : normal, when exit will display verification, false : do not ask
        private bool myAskExitConfirmation = true;
        /// <summary>
        /// Takes the one database setting from which every dependency below is derived. The steps
        /// must keep their order: helpers and settings that use controls come after
        /// InitializeComponent, and the script hook comes last.
        /// </summary>
        public FormMain(CYDETOR.Data.DBSetting dbSetting)
        {
            // Stored first because the GetOrCreate calls just below read the field rather than the
            // parameter. Moving this line down would pass null to them.
            myDBSetting = dbSetting;

            // Must precede the profiler, whose log path comes from GetProfilerLogPath on this
            // object. The same object later supplies the timer interval.
            myGeneralSetting = CYDETOR.TelroNex.Settings.GeneralSetting.GetOrCreate(myDBSetting);
            myProfiler = new CYDETOR.Misc.Profiler("Main Form", myGeneralSetting.GetProfilerLogPath());
            // Started immediately after creation so the rest of construction, including the
            // designer call, falls within the profiled period.
            myProfiler.Start();                        
            // Fetched and kept in a field. This constructor makes no further use of it.
            myModuleControl = CYDETOR.TelroNex.LicenseControl.ModuleControl.GetOrCreate(myDBSetting);
            // Must be assigned before the listener registration further down, which dereferences
            // AccessRight on this field. A null result here would make that later line throw a
            // NullReferenceException and abort construction.
            myUserAuthentication = CYDETOR.TelroNex.Authentication.UserAuthentication.GetOrCreate(myDBSetting);
            // Uses the dbSetting parameter rather than the field. Both refer to the same object at
            // this point, so the script object sees the same setting as everything else.
            myScriptObject = CYDETOR.TelroNex.Scripting.ScriptManager.CreateObject(dbSetting, "MainForm");
            #region 检查安装文件是否更新
            // Runs StartCheckingSetupFileThread on its own thread, so that check does not hold up
            // the rest of the constructor or the display of the form.
            var thread = new System.Threading.Thread(StartCheckingSetupFileThread);
            // A background thread does not keep the process alive once all foreground threads have
            // ended. Closing the application therefore is not blocked by a check that is still
            // running.
            thread.IsBackground = true;
            // Start returns at once. From here on the check runs concurrently with the remaining
            // construction steps, and it may finish before or after the form appears.
            thread.Start();
            #endregion
            #region 检查服务器端应用最高版本
            // Unlike the setup-file check, this call runs synchronously on the constructing
            // thread. It completes before InitializeComponent, and any exception it throws
            // propagates out of the constructor.
            this.CheckNetworkHighestAppVersion();
            #endregion
            
            // Built before InitializeComponent, so it receives the form while its designer
            // controls do not yet exist. The MethodInvoker wrapper turns BeginInvokeCloseForm into
            // a delegate the helper can hold and call later.
            myMainFormThreadHelper = new MainFormThreadHelper(this, dbSetting, "Accounting", new MethodInvoker(this.BeginInvokeCloseForm));

            // Windows Form Designer
            InitializeComponent();
            // Placed directly after the designer call so this post-initialization step works on
            // controls that have just been created.
            System.Windows.Forms.FormUtils.AfterInitializeComponent(this);
            // Assigned after InitializeComponent, so it replaces whatever icon the designer code
            // may have set with the application-wide icon.
            this.Icon = global::CYDETOR.TelroNex.Application.Icon;
            // Runs after InitializeComponent and before MainFormHelper is created, so the helper
            // receives the bar manager only after this loading step has run for the given database
            // setting.
            LoadBarManagerSetting(dbSetting);
            // Requires myBarManager, which the designer call creates. This line therefore cannot
            // move above InitializeComponent.
            myMainFormHelper = new MainFormHelper(this, dbSetting, myBarManager);
            // Goes through the DBSetting property rather than the field. Whatever that property
            // does runs only after the helpers, the icon and the bar settings are already in
            // place.
            this.DBSetting = dbSetting;
            // Registers InvokeAccessRightChanged as an access-right listener and passes this form
            // as the second argument. Because it comes after InitializeComponent, a notification
            // that arrives after registration finds the controls already built.
            myUserAuthentication.AccessRight.AddListener(new CYDETOR.TelroNex.Authentication.AccessRightListenerDelegate(this.InvokeAccessRightChanged), this);
            // A WinForms Timer Interval is in milliseconds and throws ArgumentOutOfRangeException
            // for any value below 1. A setting of 30000 gives a 30-second period, while a setting
            // of 0 would throw here and stop the form from being constructed.
            timer1.Interval = myGeneralSetting.RemoteCreditControlPoolingInterval;

            // Do not use Enter key to capture barCode scanner message
            CYDETOR.Application.EnterKeyMessageFilter.FilterOption filterOption = new CYDETOR.Application.EnterKeyMessageFilter.FilterOption();
            // Lists a single control name, "txtSearch", as not subject to the Enter-key filtering.
            // Any other control name is left under the default filtering of this option.
            filterOption.SetNoFilter("txtSearch");
            // The filter option travels on the form's Tag property. Any later code that writes Tag
            // would replace it.
            this.Tag = filterOption;

            // Assigned through the type name, so this is a static member shared by the whole
            // process. Each new main form overwrites it with its own helper's GSTInstantInfo, and
            // it depends on myMainFormHelper already being created.
            CYDETOR.Application.OpenMainPageMessageFilter.OpenGSTInstantInfoDelegate = myMainFormHelper.GSTInstantInfo;            
            
            // Script
            FormInitializeEventArgs e = new FormInitializeEventArgs(this);
            // Runs last so the script receives a fully constructed form. The Type array holds the
            // runtime type of e and the object array holds e itself, one entry each, in matching
            // order.
            myScriptObject.RunMethod("OnFormInitialize", new Type[] { e.GetType() }, new object[] { e });
        }
    }
}
