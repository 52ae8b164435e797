/*
 * Builds the application's main window: it holds the menu bar items, inquiry windows, helpers and
 * per-session settings as fields, and its constructor wires them together for one database
 * connection. The constructor first resolves the general settings, module control, user
 * authentication and script object from the given DBSetting, and starts profiling. It then starts
 * a background thread and a version check, creates the thread helper, and builds the designed
 * controls. After that it loads the bar layout, attaches the menu helper, subscribes to
 * access-right changes and applies the polling interval. The last step hands the finished form to
 * the script's OnFormInitialize hook.
 */
using CYDETOR.TelroNex.LicenseControl;
using CYDETOR.Data;
using CYDETOR.TelroNex.Stock.ItemInquiry;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraBars;
using Threading = System.Threading;

namespace CYDETOR.TelroNex.MainEntry {
  public partial class FormMain : DevExpress.XtraEditors.XtraForm {
    /// <summary>
    /// Connection settings received by the constructor; every helper below is obtained or created
    /// from this same object, so they all refer to one database.
    /// </summary>
    private CYDETOR.Data.DBSetting myDBSetting;
    /// <summary>
    /// Created only after InitializeComponent and LoadBarManagerSetting, because it is given
    /// myBarManager; it also supplies the GSTInstantInfo callback registered at the end of the
    /// constructor.
    /// </summary>
    private MainFormHelper myMainFormHelper;
    /// <summary>
    /// Receives this form and the BeginInvokeCloseForm callback, so code outside the form can ask
    /// for it to close through that delegate.
    /// </summary>
    private MainFormThreadHelper myMainFormThreadHelper;
    /// <summary>
    /// Flag with no initializer, so it starts false; the constructor never sets it.
    /// </summary>
    private bool myInCheckPendingCreditControl;
    /// <summary>
    /// Starts false; the constructor does not assign it.
    /// </summary>
    private bool myNeedLogout;
    /// <summary>
    /// Neither this nor myInquiredAccNo is assigned in the constructor, so both are null until
    /// other members of the form set them.
    /// </summary>
    private string myInquiredItemCode;
    private string myInquiredAccNo;
    /// <summary>
    /// No initializer, so it stays null unless LoadBarManagerSetting or a later member assigns it.
    /// </summary>
    private string myBarManagerSettingFileName;
    /// <summary>
    /// Not created by the constructor; it remains null until assigned elsewhere in the form.
    /// </summary>
    private CYDETOR.TelroNex.Notification.NotifMonitor myNotifMonitor;
    /// <summary>
    /// Bar link references start null; the constructor does not set either of them.
    /// </summary>
    private BarItemLink myPlugInDefaultBeforeLink;
    private BarItemLink myPlugInBeforeLink;
    /// <summary>
    /// Created and started before any other setup step, so the profile covers the rest of
    /// construction, including InitializeComponent.
    /// </summary>
    private CYDETOR.Misc.Profiler myProfiler;
    /// <summary>
    /// Script object created under the name "MainForm"; the constructor's last statement calls
    /// OnFormInitialize on it.
    /// </summary>
    private CYDETOR.TelroNex.Scripting.ScriptObject myScriptObject;
    private ModuleControl myModuleControl;
    private CYDETOR.TelroNex.Authentication.UserAuthentication myUserAuthentication;
    private CYDETOR.TelroNex.Settings.GeneralSetting myGeneralSetting;
    /// <summary>
    /// Companion to myBarManagerSettingFileName; the constructor does not assign it directly.
    /// </summary>
    private BarManagerSetting myBarManagerSetting;
    private IContainer components;
    /// <summary>
    /// The three cached child windows start null; the constructor creates none of them.
    /// </summary>
    private CYDETOR.TelroNex.GL.AccountInquiry.FormAccountInquiry myFormAccountInquiry;
    private CYDETOR.TelroNex.HomePage.FormHome myHomePage;
    private FormItemInquiry myFormItemInquiry;
    /// <summary>
    /// From here on, each bar, button, sub-menu, dock control, timer and panel field has no
    /// initializer and is not assigned earlier in the constructor, so each stays null until
    /// InitializeComponent runs.
    /// </summary>
    private Bar bar1;
    private BarButtonItem barBtnAbout;
    private BarButtonItem barBtnAccountDetails;
    private BarButtonItem barBtnAccountInquiry;
    private BarButtonItem barBtnAccountMaintenance;
    private BarButtonItem barBtnAccountTypeMaintenance;
    private BarButtonItem barBtnActivityStream;
    private BarButtonItem barBtnAPAnalysisByDocument;
    private BarButtonItem barBtnAPCNAnalysis;
    private BarButtonItem barBtnAPCNEntry;
    private BarButtonItem barBtnAPDepositEntry;
    private BarButtonItem barBtnAPDNAnalysis;
    private BarButtonItem barBtnAPDNEntry;
    private BarButtonItem barBtnAPInvoiceEntry;
    private BarButtonItem barBtnAPPayment;
    private BarButtonItem barBtnAPRefundEntry;
    private BarButtonItem barBtnARAnalysisByDocument;
    private BarButtonItem barBtnARAPContraEntry;
    private BarButtonItem barBtnARCNAnalysis;
    private BarButtonItem barBtnARCNEntry;
    private BarButtonItem barBtnARDepositEntry;
    private BarButtonItem barBtnARDNAnalysis;
    private BarButtonItem barBtnARDNEntry;
    private BarButtonItem barBtnAreaMaintenance;
    private BarButtonItem barBtnARInvoiceEntry;
    private BarButtonItem barBtnARReceivePayment;
    private BarButtonItem barBtnARRefundEntry;
    private BarButtonItem barBtnAssemblyOrderProcessing;
    private BarButtonItem barBtnAssemblyOrderRequestProcessing;
    private BarButtonItem barBtnAssemblyProcessing;
    private BarButtonItem barBtnAuditTrail;
    private BarButtonItem barBtnTelroNexForum;
    private BarButtonItem barBtnAvailableSerialNumber;
    private BarButtonItem barBtnBackup;
    private BarButtonItem barBtnBalanceSheetStatement;
    private BarButtonItem barBtnBankBookAnalysis;
    private BarButtonItem barBtnBankReconciliation;
    private BarButtonItem barBtnBatchNoTransInquiry;
    private BarButtonItem barBtnBOMListing;
    private BarButtonItem barBtnBOMMaterialUsageInquiry;
    private BarButtonItem barBtnBOMOptional;
    private BarButtonItem barBtnBonusPointRedemption;
    private BarButtonItem barBtnBonusPointTransactionListing;
    private BarButtonItem barBtnBudget;
    private BarButtonItem barBtnCancelPO;
    private BarButtonItem barBtnCancelSO;
    private BarButtonItem barBtnCashBookEntry;
    private BarButtonItem barBtnCashFlowForecast;
    private BarButtonItem barBtnCashFlowStatement;
    private BarButtonItem barBtnCashPurchase;
    private BarButtonItem barBtnCashSale;
    private BarButtonItem barBtnChangeAccNo;
    private BarButtonItem barBtnChangeBranch;
    private BarButtonItem barBtnChangeCurrencyCode;
    private BarButtonItem barBtnChangeDeptNo;
    private BarButtonItem barBtnChangeItemBatch;
    private BarButtonItem barBtnChangeItemCode;
    private BarButtonItem barBtnChangeItemUOM;
    private BarButtonItem barBtnChangeItemUOMRate;
    private BarButtonItem barBtnChangeLocation;
    private BarButtonItem barBtnChangePaymentMethod;
    private BarButtonItem barBtnChangeProjNo;
    private BarButtonItem barBtnChangePurchaseAgent;
    private BarButtonItem barBtnChangeSalesAgent;
    private BarButtonItem barBtnChangeSerialNumber;
    private BarButtonItem barBtnChangeTaxType;
    private BarButtonItem barBtnChangeUserID;
    private BarButtonItem barBtnCheckBOMMaterialInquiry;
    private BarButtonItem barBtnCheckItemPackageDetailInquiry;
    private BarButtonItem barBtnChequeListing;
    private BarButtonItem barBtnClearCacheAndCriteria;
    private BarButtonItem barBtnClearNoTrxSerialNo;
    private BarButtonItem barBtnCNTypeMaintenance;
    private BarButtonItem barBtnCommissionByCollection;
    private BarButtonItem barBtnCompanyProfile;
    private BarButtonItem barBtnConsignment;
    private BarButtonItem barBtnContents;
    private BarButtonItem barBtnCreateNewABM;
    private BarButtonItem barBtnCreditNote;
    private BarButtonItem barBtnCreditorAging;
    private BarButtonItem barBtnCreditorAgingByAgent;
    private BarButtonItem barBtnCreditorBalance;
    private BarButtonItem barBtnCreditorMaintenance;
    private BarButtonItem barBtnCreditorMaintenance2;
    private BarButtonItem barBtnCreditorStatement;
    private BarButtonItem barBtnCreditorTypeMaintenance;
    private BarButtonItem barBtnCreditTermMaintenance;
    private BarButtonItem barBtnCurrencyMaintenance;
    private BarButtonItem barBtnCurrentUserSettings;
    private BarButtonItem barBtnCustomerPriceList;
    private BarButtonItem barBtnDebitNote;
    private BarButtonItem barBtnDebtorAging;
    private BarButtonItem barBtnDebtorAgingByAgent;
    private BarButtonItem barBtnDebtorBalance;
    private BarButtonItem barBtnDebtorCollection;
    private BarButtonItem barBtnDebtorCollectionByAgent;
    private BarButtonItem barBtnDebtorMaintenance;
    private BarButtonItem barBtnDebtorMaintenance2;
    private BarButtonItem barBtnDebtorStatement;
    private BarButtonItem barBtnDebtorTypeMaintenance;
    private BarButtonItem barBtnDeliveryOrder;
    private BarButtonItem barBtnDeliveryRequestProcessing;
    private BarButtonItem barBtnDeliveryReturn;
    private BarButtonItem barBtnDepartmentMaintenance;
    private BarButtonItem barBtnDepreciationNetBook;
    private BarButtonItem barBtnDNTypeMaintenance;
    private BarButtonItem barBtnDocumentItemTransaction;
    private BarButtonItem barBtnDocumentNumberingFormatMaintenance;
    private BarButtonItem barBtnExit;
    private BarButtonItem barBtnExitLogout;
    private BarButtonItem barBtnExpiredItemBatch;
    private BarButtonItem barBtnExportData;
    private BarButtonItem barBtnExportDataForConsolidatedFinancialReport;
    private BarButtonItem barBtnFADisposalEntry;
    private BarButtonItem barBtnFOCQtyAnalysisByDocument;
    private BarButtonItem barBtnFooterMaintenance;
    private BarButtonItem barBtnForeignCurrencyRevaluation;
    private BarButtonItem barBtnGainLossOnAssetDisposal;
    private BarButtonItem barBtnGenerateIAF;
    private BarButtonItem barBtnGlobalPriceChange;
    private BarButtonItem barBtnGoodsReceiveNote;
    private BarButtonItem barBtnGoodsReturn;
    private BarButtonItem barBtnHelpSearch;
    private BarButtonItem barBtnImportAll;
    private BarButtonItem barBtnImportAPCN;
    private BarButtonItem barBtnImportAPDN;
    private BarButtonItem barBtnImportAPInvoice;
    private BarButtonItem barBtnImportAPPayment;
    private BarButtonItem barBtnImportARCN;
    private BarButtonItem barBtnImportARDN;
    private BarButtonItem barBtnImportARInvoice;
    private BarButtonItem barBtnImportARPayment;
    private BarButtonItem barBtnImportCashBook;
    private BarButtonItem barBtnImportCreditor;
    private BarButtonItem barBtnImportDebtor;
    private BarButtonItem barBtnImportJournalEntry;
    private BarButtonItem barBtnImportMember;
    private BarButtonItem barBtnImportMultiDimensionalPriceBookRule;
    private BarButtonItem barBtnImportStockItem;
    private BarButtonItem barBtnImportStockItemPriceBook;
    private BarButtonItem barBtnImportThirdPartyXml;
    private BarButtonItem barBtnIndex;
    private BarButtonItem barBtnInventoryPhysicalWorksheet;
    private BarButtonItem barBtnInvoice;
    private BarButtonItem barBtnIPWByConsignment;
    private BarButtonItem barBtnItemBOM;
    private BarButtonItem barBtnItemGroupMaintenance;
    private BarButtonItem barBtnItemInquiry;
    private BarButtonItem barBtnItemMaintenance;
    private BarButtonItem barBtnItemOpeningBalance;
    private BarButtonItem barBtnItemPackageMaint;
    private BarButtonItem barBtnItemPackageTransactionInquiry;
    private BarButtonItem barBtnItemPriceBook;
    private BarButtonItem barBtnItemPriceByCurrency;
    private BarButtonItem barBtnItemPriceByLocation;
    private BarButtonItem barBtnItemProfitMargin;
    private BarButtonItem barBtnItemTypeMaintenance;
    private BarButtonItem barBtnJournalEntry;
    private BarButtonItem barBtnJournalOfTransaction;
    private BarButtonItem barBtnJournalTypeMaintenance;
    private BarButtonItem barBtnLearningTelroNexAccountingOnYouTube;
    private BarButtonItem barBtnLedger;
    private BarButtonItem barBtnLicenseControl;
    private BarButtonItem barBtnLocationMaintenance;
    private BarButtonItem barBtnLoginToNewAccountBook;
    private BarButtonItem barBtnLYBalance;
    private BarButtonItem barBtnManageAccountBook;
    private BarButtonItem barBtnManageFiscalYear;
    private BarButtonItem barBtnManageNotificationMessages;
    private BarButtonItem barBtnMDPriceBook;
    private BarButtonItem barBtnMemberMaintenance;
    private BarButtonItem barBtnMemberTypeMaintenance;
    private BarButtonItem barBtnModuleSetting;
    private BarButtonItem barBtnMonthlyPurchaseAnalysis;
    private BarButtonItem barBtnMonthlyPurchaseAndPaymentAnalysis;
    private BarButtonItem barBtnMonthlySalesAnalysis;
    private BarButtonItem barBtnMonthlySalesAndCollectionAnalysis;
    private BarButtonItem barBtnMultiDimensionalLedgerAnalysis;
    private BarButtonItem barBtnMultiDimensionalPurchaseAnalysis;
    private BarButtonItem barBtnMultiDimensionalSalesAnalysis;
    private BarButtonItem barBtnNetworkUsersMonitor;
    private BarButtonItem barBtnNotificationInbox;
    private BarButtonItem barBtnOpeningBalanceMaintenance;
    private BarButtonItem barBtnOpenKIVFolder;
    private BarButtonItem barBtnOptions;
    private BarButtonItem barBtnOutstandingAPDeposit;
    private BarButtonItem barBtnOutstandingAPInvoice;
    private BarButtonItem barBtnOutstandingARDeposit;
    private BarButtonItem barBtnOutstandingARInvoice;
    private BarButtonItem barBtnOutstandingConsignment;
    private BarButtonItem barBtnOutstandingSupplierConsignment;
    private BarButtonItem barBtnOverdueLetter;
    private BarButtonItem barBtnPAProfileMaintenance;
    private BarButtonItem barBtnPASync;
    private BarButtonItem barBtnPaymentMethodMaintenance;
    private BarButtonItem barBtnPlugInsManager;
    private BarButtonItem barBtnPostingAccountGroupMaintenance;
    private BarButtonItem barBtnPriceCategoryMaintenance;
    private BarButtonItem barBtnPriceHistory;
    private BarButtonItem barBtnPrintBarCode;
    private BarButtonItem barBtnProductEdition;
    private BarButtonItem barBtnProfitLossOfDocument;
    private BarButtonItem barBtnProfitLossStatement;
    private BarButtonItem barBtnProjectMaintenance;
    private BarButtonItem barBtnProjectProfitMarginReport;
    private BarButtonItem barBtnPurchaseAgentMaintenance;
    private BarButtonItem barBtnPurchaseAnalysisByDocument;
    private BarButtonItem barBtnPurchaseInvoice;
    private BarButtonItem barBtnPurchaseOrder;
    private BarButtonItem barBtnPurchasePriceHistory;
    private BarButtonItem barBtnPurchaseRequestProcessing;
    private BarButtonItem barBtnPurchaseReturn;
    private BarButtonItem barBtnQuotation;
    private BarButtonItem barBtnRaceMaintenance;
    private BarButtonItem barBtnRecalculateStockCosting;
    private BarButtonItem barBtnReceiptPayment;
    private BarButtonItem barBtnReorderAdvice;
    private BarButtonItem barBtnReportDesignCenter;
    private BarButtonItem barBtnRequestForQuotation;
    private BarButtonItem barBtnRestore;
    private BarButtonItem barBtnReturnedChequeListing;
    private BarButtonItem barBtnSalesAgentContribution;
    private BarButtonItem barBtnSalesAgentExpenses;
    private BarButtonItem barBtnSalesAgentMaintenance;
    private BarButtonItem barBtnSalesAnalysisByDocument;
    private BarButtonItem barBtnSalesOrder;
    private BarButtonItem barBtnSalesOrderProcessing;
    private BarButtonItem barBtnSendToBack;
    private BarButtonItem barBtnSerialNoNotMatchInquiry;
    private BarButtonItem barBtnSerialNumberTransactionInquiry;
    private BarButtonItem barBtnSetPassword;
    private BarButtonItem barBtnShippingMethodMaintenance;
    private BarButtonItem barBtnStockAdjustment;
    private BarButtonItem barBtnStockAging;
    private BarButtonItem barBtnStockAssembly;
    private BarButtonItem barBtnStockAssemblyOrder;
    private BarButtonItem barBtnStockBalance;
    private BarButtonItem barBtnStockBalanceByLocation;
    private BarButtonItem barBtnStockCard;
    private BarButtonItem barBtnStockIssue;
    private BarButtonItem barBtnStockMovement;
    private BarButtonItem barBtnStockReceive;
    private BarButtonItem barBtnStockStatus;
    private BarButtonItem barBtnStockTransfer;
    private BarButtonItem barBtnStockUOMConversion;
    private BarButtonItem barBtnStockUpdateCost;
    private BarButtonItem barBtnStockValue;
    private BarButtonItem barBtnStockWriteOff;
    private BarButtonItem barBtnSupplierConsignment;
    private BarButtonItem barBtnSupplierPriceList;
    private BarButtonItem barBtnSystemOptionPolicy;
    private BarButtonItem barBtnTaxTransactionListing;
    private BarButtonItem barBtnTaxCodeMaintenance;
    private BarButtonItem barBtnTopBottomPurchaseRanking;
    private BarButtonItem barBtnTopBottomSalesRanking;
    private BarButtonItem barBtnTransactionalPnL;
    private BarButtonItem barBtnTrialBalance;
    private BarButtonItem barBtnUDLMaintenance;
    private BarButtonItem barBtnUnrealizedGainLoss;
    private BarButtonItem barBtnUserMaintenance;
    private BarButtonItem barBtnViewJournalSummary;
    private BarButtonItem barBtnWithholdingTaxTransListing;
    private BarButtonItem barBtnYTDBalance;
    private BarDockControl barDockControlBottom;
    private BarDockControl barDockControlLeft;
    private BarDockControl barDockControlRight;
    private BarDockControl barDockControlTop;
    /// <summary>
    /// List item under the Window menu, held with the other bar items.
    /// </summary>
    private BarListItem barListItemWindowList;
    /// <summary>
    /// Bar manager passed to MainFormHelper after LoadBarManagerSetting, so the helper gets the
    /// instance that exists at that point.
    /// </summary>
    private BarManager myBarManager;
    private BarSubItem barMenuAP;
    private BarSubItem barMenuAR;
    private BarSubItem barMenuBusinessFlow;
    private BarSubItem barMenuChangeCode;
    private BarSubItem barMenuFile;
    private BarSubItem barMenuGeneralMaintenance;
    private BarSubItem barMenuGL;
    private BarSubItem barMenuImportExport;
    private BarSubItem barMenuImportFromExcel;
    private BarSubItem barMenuInquiry;
    private BarSubItem barMenuPocketTelroNex;
    private BarSubItem barMenuPurchase;
    private BarSubItem barMenuSales;
    private BarSubItem barMenuStock;
    private BarSubItem barMenuTools;
    private BarSubItem barMenuWindow;
    private BarSubItem barMenuProgramControl;
    private BarSubItem barMenuHelp;
    private BarSubItem barMenuMoreStockMaintenance;
    /// <summary>
    /// Tray icon field, not used by the constructor.
    /// </summary>
    private NotifyIcon notifyIcon1;
    private Panel pnlMain;
    /// <summary>
    /// Interval taken from RemoteCreditControlPoolingInterval in the general settings; the
    /// constructor does not start or stop it.
    /// </summary>
    private System.Windows.Forms.Timer timer1;
    /// <summary>
    /// Its name breaks the barBtn prefix used by the other buttons; refer to it by this exact name.
    /// </summary>
    private BarButtonItem barButtonNegSNInq;
    private BarButtonItem barBtnAddressMaintenance;
    private BarButtonItem barBtnAuditTrailListing;
    private BarButtonItem barBtnTaxDocumentNoMaintenance;
    private BarButtonItem barBtnManageARBadDebt;
    private BarButtonItem barBtnGSTProcessor;
    private BarButtonItem barBtnManageAPBadDebt;
    private BarSubItem barMenuGST;
    private BarSubItem barMenuBonusPoint;
    private BarButtonItem barBtnBonusPointAdjustment;
    private BarButtonItem barBtnCopyGSTFromOtherAccountBook;
    private BarButtonItem barBtnChangeMemberNo;
    private BarButtonItem barBtnGiftRule;
    private BarButtonItem barBtnCustomizeMainMenu;
    private BarButtonItem barBtnGSTInstantInfo;
    private BarButtonItem barBtnTaxTransactionAuditTrail;
    private BarButtonItem barBtnTaxTransactionChangedTracking;
    private BarButtonItem barBtnGSTSettings;
    private BarButtonItem barBtnGSTPartialExemptionMaint;
    private BarButtonItem barBtnMonthlyTaxableAmountAnalysis;
    private BarButtonItem barBtnExportAsXmlFormat;
    private BarButtonItem barBtnGSTCapitalGoodsMaint;
    private BarButtonItem barBtnGSTCapitalGoodsAdjSchedule;
    private BarButtonItem barBtnWithholdingTaxMaintenance;
    private BarButtonItem barBtnChangeWithholdingTaxCode;
    /// <summary>
    /// Second timer; unlike timer1, the constructor does not set its interval.
    /// </summary>
    private System.Windows.Forms.Timer timer2;

    /// <summary>
    /// Auto-property separate from myDBSetting; the constructor sets both to the same object, but a
    /// later assignment to this property leaves myDBSetting unchanged.
    /// </summary>
    public CYDETOR.Data.DBSetting DBSetting { get; set; }
    /// <summary>
    /// Defaults to true for every new instance; the constructor leaves it unchanged.
    /// </summary>
    bool myAskExitConfirmation = true;

    /// <summary>
    /// Order matters: the settings objects must exist before the profiler, which needs the log path
    /// from myGeneralSetting. The controls must exist before the timer and bar manager are used,
    /// and the script hook runs last so it sees a fully built form.
    /// </summary>
    public FormMain(DBSetting dbSetting) {
      // Stored before anything else because the following GetOrCreate calls and the profiler path
      // all read from myDBSetting.
      myDBSetting = dbSetting;
      // The profiler on the next line needs GetProfilerLogPath from this object, so this line must
      // run first.
      myGeneralSetting = Settings.GeneralSetting.GetOrCreate(myDBSetting);
      // Labelled "Main Form"; started immediately so timing begins before the module,
      // authentication and script setup.
      myProfiler = new Misc.Profiler("Main Form", myGeneralSetting.GetProfilerLogPath());
      myProfiler.Start();

      // Module control and user authentication both come from the same DBSetting. The
      // authentication object is needed later to register the access-right listener.
      myModuleControl = ModuleControl.GetOrCreate(myDBSetting);
      myUserAuthentication = Authentication.UserAuthentication.GetOrCreate(myDBSetting);
      // Uses the constructor argument dbSetting, which is the same reference as myDBSetting at
      // this point.
      myScriptObject = TelroNex.Scripting.ScriptManager.CreateObject(dbSetting, "MainForm");

      // Runs StartCheckingSetupFileThread on a separate thread so construction continues without
      // waiting for it.
      Threading.Thread t = new System.Threading.Thread(new Threading.ThreadStart(StartCheckingSetupFileThread));
      // A background thread does not keep the process alive, so closing the application will not
      // wait for this check to finish.
      t.IsBackground = true;
      t.Start();

      // Called before InitializeComponent, so it runs before the form's bar items and timers
      // exist.
      CheckNetworkHighestAppVersion();
      // "Accounting" and BeginInvokeCloseForm are passed along with this form and the connection;
      // BeginInvokeCloseForm is handed over as a method group, so the helper holds a delegate
      // bound to this instance.
      myMainFormThreadHelper = new MainFormThreadHelper(this, dbSetting, "Accounting", BeginInvokeCloseForm);

      // Builds the designed controls; the form's bar and timer fields used in the rest of the
      // constructor are assigned only after this call.
      InitializeComponent();

      // Post-processing hook applied to the form right after its controls are built and before the
      // icon and bar layout are set.
      System.Windows.Forms.FormUtils.AfterInitializeComponent(this);
      
      // Uses the application-wide icon rather than a form-specific one.
      this.Icon = Application.Icon;
      // Loads the saved bar layout for this database before MainFormHelper is constructed with
      // myBarManager.
      LoadBarManagerSetting(dbSetting);

      // Takes myBarManager as it stands after the layout load, so the helper works with the
      // restored menu.
      myMainFormHelper = new MainFormHelper(this, dbSetting, myBarManager);
      // Sets the public property only now, after the helper exists; until this line the property
      // is null and only myDBSetting holds the connection.
      this.DBSetting = dbSetting;

      // Registers InvokeAccessRightChanged with this form passed as the second argument, so later
      // access-right changes reach the form through that method.
      myUserAuthentication.AccessRight.AddListener(InvokeAccessRightChanged, this);

      // Change the auto-refresh interval of credit control module according to the global setting.
      timer1.Interval = myGeneralSetting.RemoteCreditControlPoolingInterval;

      // Filter option stored on the form's Tag, with txtSearch registered through SetNoFilter so
      // the Enter-key filter treats that control differently.
      CYDETOR.Application.EnterKeyMessageFilter.FilterOption option = new CYDETOR.Application.EnterKeyMessageFilter.FilterOption();
      option.SetNoFilter("txtSearch");
      this.Tag = option;

      // Static assignment, so the most recently constructed FormMain decides which helper's
      // GSTInstantInfo the message filter calls.
      CYDETOR.Application.OpenMainPageMessageFilter.OpenGSTInstantInfoDelegate = myMainFormHelper.GSTInstantInfo;

      // Event arguments wrap the finished form so the script can reach its controls.
      FormInitializeEventArgs e = new FormInitializeEventArgs(this);
      // The Type array is built from e.GetType(), so the script method is looked up by the runtime
      // type of the argument actually passed.
      myScriptObject.RunMethod("OnFormInitialize", new Type[] { e.GetType() }, new object[] { e });
    }
  }
}
