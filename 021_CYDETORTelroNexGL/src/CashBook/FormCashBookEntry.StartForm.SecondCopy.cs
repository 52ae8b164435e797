/*
 * Sets up the cash book entry form and attaches a document to it. The two-argument constructor
 * checks its arguments and builds the designer controls. It then gets settings, helpers and
 * registry flags from the cash book's DBSetting and prepares the lookups. It restores a per-user
 * checkbox choice, runs the OnFormInitialize script hooks, and finally calls SetCashBook and
 * LogActivity. StartForm reuses a form that already exists for another cash book: it repeats only
 * the last steps (option, DBSetting, SetCashBook, LogActivity) and skips the control, settings,
 * registry and script setup. BindingMasterData binds the header and footer controls to columns of
 * myCashBook.DataTableMaster, so myCashBook must be assigned before it is called.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraTab;
using CYDETOR.Application;
using CYDETOR.TelroNex.Controls;
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.GL.CashBook
{
    public partial class FormCashBookEntry : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Database setting taken from the cash book's Command. Every settings, registry, script
        /// and helper object in the constructor is created from it, and StartForm overwrites it
        /// with the new cash book's setting.
        /// </summary>
        private CYDETOR.Data.DBSetting myDBSetting;
        private int myColProjNoVisibleIndex;
        private int myColDeptNoVisibleIndex;
        private int myColLocalAmountVisibleIndex;
        private int myColToAccountRateVisibleIndex;
        private int myPaymentGridColToBankRateVisibleIndex;
        private int myGridColumnBankChargeProjNoVisibleIndex;
        private int myGridColumnBankChargeDeptNoVisibleIndex;
        private int myGridColumnBankChargeTaxTypeVisibleIndex;
        private int myGridColumnBankChargeTaxVisibleIndex;
        private int myGridColumnBankChargeTaxRefNoVisibleIndex;
        private System.Data.DataSet myLastDragDataSet;
        private CashBook myCashBook;
        private UndoManager myMasterRecordUndo;
        private DevExpress.XtraBars.BarButtonItem iUndoMaster;
        private UndoManager myDetailRecordUndo;
        private UndoManager myPaymentDetailRecordUndo;
        private CYDETOR.TelroNex.XtraUtils.MRUHelper myMRUHelper;
        private CYDETOR.TelroNex.XtraUtils.MRUHelper myDescriptionMRUHelper;
        private CYDETOR.TelroNex.XtraUtils.MRUHelper myGridDescriptionMRUHelper;
        private CYDETOR.TelroNex.XtraUtils.MRUHelper myGridBusinessNameMRUHelper;
        /// <summary>
        /// Both popup flags start false and are not set anywhere in the constructor or StartForm.
        /// </summary>
        private bool myAccNoFromPopup = false;
        private bool myPaymentMethodFromPopup = false;
        private bool myCanDrag;
        private bool myHasDeactivated = false;
        private CYDETOR.TelroNex.XtraUtils.CustomizeGridLayout myPaymentGridLayout;
        private CYDETOR.TelroNex.XtraUtils.CustomizeGridLayout myCashBookDetailGridLayout;
        private CYDETOR.TelroNex.XtraUtils.CustomizeGridLayout myCashBookImportedGoodsDetailGridLayout;
        /// <summary>
        /// Declared as an int starting at zero rather than as a bool, unlike the neighbouring
        /// flags.
        /// </summary>
        private int myInProcessTempDocument = 0;
        private bool mySaveInKIV = false;
        private DevExpress.XtraGrid.Columns.GridColumn colTaxableAmt;
        private DevExpress.XtraGrid.Columns.GridColumn colTax;
        private CYDETOR.TelroNex.XtraUtils.LookupEditBuilder.SalesCurrencyLookupEditBuilder mySalesCurrencyRateLookupEditBuilder;
        private DevExpress.XtraGrid.Columns.GridColumn colLocalTax;
        private CYDETOR.TelroNex.XtraUtils.LookupEditBuilder.PurchaseCurrencyLookupEditBuilder myPurchaseCurrencyRateLookupEditBuilder;
        private bool useTaxType;
        private MyFilterOption myFilterOption;
        private bool myIsCashPayment;
        private DateTime myLastDocDate;
        /// <summary>
        /// These four display flags are read once from the database registry in the constructor.
        /// StartForm does not read them again, so a form reused through StartForm keeps the values
        /// it got when it was built.
        /// </summary>
        private bool myShowRCHQCols;
        private bool myShowPaymentBy;
        private bool myShowFloatDay;
        private bool myShowWithholdingTax;
        private TelroNex.DragDrop.DocumentCarrier myDropDocCarrier;
        /// <summary>
        /// The GL helper and bank transaction command are both created in the constructor from
        /// myDBSetting. StartForm does not recreate them.
        /// </summary>
        private GLHelper myGLHelper;
        private BankTransCommand myBankTransCommand;
        private System.Threading.Thread myShowBankBalanceThread;
        private bool enableAutoIG;

        /// <summary>
        /// Protected, so derived forms can use them. The constructor fills them through GetOrCreate
        /// for myDBSetting, and StartForm leaves them unchanged even when it assigns a different
        /// DBSetting.
        /// </summary>
        protected CYDETOR.TelroNex.Settings.GeneralSetting myGeneralSetting;
        protected CYDETOR.TelroNex.Settings.DecimalSetting myDecimalSetting;
        protected CYDETOR.TelroNex.Authentication.UserAuthentication myUserAuthentication;
        /// <summary>
        /// The constructor rejects a null option before storing it. StartForm assigns its argument
        /// directly with no check.
        /// </summary>
        private FormCashBookEntryOption myEditOption;
        private CYDETOR.XtraUtils.MouseDownHelper myMouseDownHelper;
        private decimal myTotalOfAmountExTax;
        private decimal myTotalOfAmountWithTax;
        private System.ComponentModel.IContainer components;
        private bool myHasUnlinkLookupEditEventHandlers;
        private DevExpress.XtraGrid.Columns.GridColumn colSeq;
        private DevExpress.XtraGrid.Columns.GridColumn colDescription;
        private DevExpress.XtraGrid.Columns.GridColumn colProjNo;
        private DevExpress.XtraGrid.Columns.GridColumn colDeptNo;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repositoryItemLookUpEditProjNo;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repositoryItemLookUpEditDept;
        private DevExpress.XtraBars.BarManager barManager1;
        private DevExpress.XtraBars.Bar bar1;
        private DevExpress.XtraBars.BarSubItem barSubItem1;
        private DevExpress.XtraBars.BarButtonItem barItemCopyWholeDocument;
        private DevExpress.XtraBars.BarButtonItem barItemPasteWholeDocument;
        private DevExpress.XtraBars.BarButtonItem barItemPasteItemDetailOnly;
        private DevExpress.XtraBars.BarSubItem barSubItem2;
        private DevExpress.XtraBars.BarButtonItem barItemCopyFrom;
        private DevExpress.XtraBars.BarButtonItem barItemCopyTo;
        private DevExpress.XtraBars.BarButtonItem barItemCopySelectedDetails;
        private DevExpress.XtraGrid.Columns.GridColumn colAccNo;
        private DevExpress.XtraGrid.Columns.GridColumn colTaxType;
        private DevExpress.XtraGrid.Columns.GridColumn colAmount;
        private DevExpress.XtraGrid.Columns.GridColumn colLocalAmount;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repositoryItemLookUpEditAccNo;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repositoryItemLookUpEditTaxType;
        private DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit repositoryItemButtonEditFurtherDescription;
        private DevExpress.XtraGrid.Columns.GridColumn colFurtherDescription;
        private DevExpress.XtraGrid.Columns.GridColumn colToAccountRate;
        private DevExpress.XtraGrid.Columns.GridColumn colAccountDescription;
        private DevExpress.XtraGrid.Views.Grid.GridView gridViewCashBookDetail;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnBankCharge;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnChequeNo;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnFloatDay;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnIsRCHQ;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnPaymentAmt;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnPaymentBy;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnPaymentMethod;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnRCHQDate;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnToBankRate;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnSeq;
        private DevExpress.XtraGrid.Views.Grid.GridView gridViewPayment;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repositoryItemLookUpEditPaymentMethod;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEditBoolean;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemTextEditPaymentBy;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemTextEditChequeNo;
        private DevExpress.XtraGrid.Columns.GridColumn colRCHQAmount;
        private DevExpress.XtraBars.BarButtonItem iEditMRU;
        private DevExpress.XtraBars.BarButtonItem barItemCopyToPaymentVoucher;
        private DevExpress.XtraBars.BarButtonItem barItemCopyToReceiptVoucher;
        private DevExpress.XtraBars.BarCheckItem barShowRCHQCols;
        private DevExpress.XtraGrid.Columns.GridColumn colSalesAgent;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repositoryItemLookUpEditSalesAgent;
        private DevExpress.XtraBars.BarButtonItem barBtnSaveInKIV;
        private DevExpress.XtraEditors.Repository.RepositoryItemMRUEdit repositoryItemMRUEditDescription;
        private DevExpress.XtraBars.BarButtonItem iEditGridDescriptionMRU;
        private DevExpress.XtraBars.BarSubItem barSubItem3;
        private DevExpress.XtraBars.BarButtonItem barBtnViewPostingDetails;
        private DevExpress.XtraGrid.Columns.GridColumn colTaxPermitNo;
        private DevExpress.XtraGrid.Columns.GridColumn colTaxAdjustment;
        private DevExpress.XtraGrid.Columns.GridColumn colTaxExportCountry;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnBankChargeProjNo;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnBankChargeDeptNo;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repositoryItemLookUpEditBankChargeProjNo;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repositoryItemLookUpEditBankChargeDeptNo;
        private CYDETOR.TelroNex.Scripting.ScriptObject myScriptObject;
        private DevExpress.XtraEditors.DateEdit dateEdtDate;
        private System.Windows.Forms.Label lblStockAdjNo;
        private System.Windows.Forms.Label lblDate;
        private System.Windows.Forms.Label lblDescription;
        private DevExpress.XtraEditors.SimpleButton sbtnDown;
        private DevExpress.XtraEditors.SimpleButton sbtnUp;
        private DevExpress.XtraEditors.PanelControl panel2;
        private DevExpress.XtraEditors.SimpleButton sbtnCancel;
        private DevExpress.XtraTab.XtraTabControl tabControl1;
        private DevExpress.XtraTab.XtraTabPage tabPageMain;
        private DevExpress.XtraGrid.GridControl myGridControl;
        private DevExpress.XtraTab.XtraTabPage tabPageNote;
        private DevExpress.XtraTab.XtraTabPage tabPageExternalLink;
        private DevExpress.XtraEditors.CheckEdit chkedtNextRecord;
        private DevExpress.XtraEditors.PanelControl panel5;
        private CYDETOR.Controls.MemoEdit memoEdtNote;
        private CYDETOR.Controls.ExternalLinkBox externalLinkBox1;
        private DevExpress.XtraEditors.SimpleButton sbtnInsertBefore;
        private DevExpress.XtraEditors.SimpleButton sbtnAddDTL;
        private DevExpress.XtraEditors.SimpleButton sbtnDeleteDTL;
        private System.Windows.Forms.Label lblCancelled;
        private DevExpress.XtraEditors.PanelControl panelHeader;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private DevExpress.XtraEditors.TextEdit textEdtCurrencyRate;
        private System.Windows.Forms.Label lblCurrencyCode;
        private System.Windows.Forms.Label lblCurrencyRate;
        private DevExpress.XtraEditors.PanelControl panel6;
        private DevExpress.XtraEditors.MRUEdit mruEditDealWith;
        private DevExpress.XtraEditors.LookUpEdit lookUpEdtCurrencyCode;
        private DevExpress.XtraEditors.SimpleButton sbtnAddPayment;
        private DevExpress.XtraEditors.SimpleButton sbtnDeletePayment;
        private DevExpress.XtraEditors.TextEdit txtEdtDocNo;
        private System.Windows.Forms.Label label2;
        private DevExpress.XtraEditors.PanelControl panelCurrency;
        private DevExpress.XtraEditors.PanelControl panelLocalFooter;
        private DevExpress.XtraGrid.GridControl myPaymentGridControl;
        private System.Windows.Forms.ImageList imageList1;
        private DevExpress.XtraEditors.SimpleButton sbtnUndo;
        private DevExpress.XtraEditors.SimpleButton sbtnPaymentUndo;
        private DevExpress.XtraEditors.SimpleButton sbtnSelectAll;
        private DevExpress.XtraEditors.SimpleButton sbtnRangeSet;
        private System.Windows.Forms.Label lblPayment;
        private System.Windows.Forms.Label lblLocalTax;
        private System.Windows.Forms.Label lblLocalTotal;
        private System.Windows.Forms.Label lblLocalNetTotal;
        private System.Windows.Forms.Label lblTotal;
        private System.Windows.Forms.Label lblNetTotal;
        private System.Windows.Forms.Label lblTax;
        private DevExpress.XtraEditors.PanelControl panelControl1;
        private DevExpress.XtraEditors.TextEdit lblEdtTotalPayment;
        private DevExpress.XtraEditors.TextEdit lblEdtTotal;
        private DevExpress.XtraEditors.TextEdit lblEdtTax;
        private DevExpress.XtraEditors.TextEdit lblEdtNetTotal;
        private DevExpress.XtraEditors.TextEdit lblEdtLocalTotal;
        private DevExpress.XtraEditors.TextEdit lblEdtLocalTax;
        private DevExpress.XtraEditors.TextEdit lblEdtLocalNetTotal;
        private DevExpress.XtraEditors.SimpleButton sbtnCancelDoc;
        private DevExpress.XtraEditors.SimpleButton sbtnDelete;
        private DevExpress.XtraEditors.SimpleButton sbtnEdit;
        private DevExpress.XtraEditors.SimpleButton sbtnSavePreview;
        private DevExpress.XtraEditors.SimpleButton sbtnSave;
        private DevExpress.XtraEditors.SimpleButton sbtnSavePrint;
        private DevExpress.XtraEditors.CheckEdit ckEdtPostDetailDesc;
        private System.Windows.Forms.Timer timer1;
        private CYDETOR.Controls.Navigator navigator;
        private CYDETOR.TelroNex.Controls.PrintButton btnPrint;
        private CYDETOR.TelroNex.Controls.PreviewButton btnPreview;
        private DevExpress.XtraEditors.LookUpEdit luEdtCurrencyRate;
        private DevExpress.XtraEditors.PanelControl panelFooter;
        private DevExpress.XtraEditors.LookUpEdit luEdtDocNoFormat;
        private DevExpress.XtraEditors.TextEdit txtEdtDocNo2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label labelBankBalance;
        private DevExpress.XtraEditors.PanelControl panelToTaxCurrency;
        private System.Windows.Forms.Label label3;
        private DevExpress.XtraEditors.TextEdit textEdtToTaxCurrencyRate;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label labelTaxCurrency;
        private System.Windows.Forms.HelpProvider helpProvider;
        private System.Windows.Forms.Label label5;
        private DevExpress.XtraGrid.Columns.GridColumn colTaxRefNo;
        private DevExpress.XtraEditors.CheckEdit ckEdtInclusiveTax;
        private DevExpress.XtraEditors.TextEdit lblEdtTaxableAmt;
        private System.Windows.Forms.Label lblTaxableAmt;
        private DevExpress.XtraBars.BarButtonItem barBtnShowTaxSummary;
        private DevExpress.XtraEditors.SimpleButton viewSourceButton;
        private DevExpress.XtraEditors.SimpleButton sbtnIGFromAPInvoice;
        private DevExpress.XtraGrid.Views.Grid.GridView gridViewCashBookIGDetail;
        private DevExpress.XtraGrid.Columns.GridColumn colIGSeq;
        private DevExpress.XtraGrid.Columns.GridColumn colIGPIDocNo;
        private DevExpress.XtraGrid.Columns.GridColumn colIGPIDocDate;
        private DevExpress.XtraGrid.Columns.GridColumn colIGPIAccNo;
        private DevExpress.XtraGrid.Columns.GridColumn colIGPIDescription;
        private DevExpress.XtraGrid.Columns.GridColumn colIGPILocalSubTotal;
        private DevExpress.XtraGrid.Columns.GridColumn colIGTaxableAmt;
        private DevExpress.XtraGrid.Columns.GridColumn colIGTaxType;
        private DevExpress.XtraGrid.Columns.GridColumn colIGTax;
        private DevExpress.XtraGrid.Columns.GridColumn colIGLocalTax;
        private DevExpress.XtraGrid.Columns.GridColumn colIGTaxPermitNo;
        private DevExpress.XtraGrid.Columns.GridColumn colIGPISupplierDocNo;
        private DevExpress.XtraGrid.Columns.GridColumn colTaxRate;
        private DevExpress.XtraGrid.Columns.GridColumn colIGTaxRate;
        private DevExpress.XtraBars.BarButtonItem iSetTaxDate;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnBankChargeTaxType;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnBankChargeTaxRate;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnBankChargeTax;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnBankChargeTaxRefNo;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repositoryItemLookUpEditBankChargeTaxType;
        private DevExpress.XtraGrid.Columns.GridColumn colTaxBRNo;
        private DevExpress.XtraGrid.Columns.GridColumn colTaxBName;
        private DevExpress.XtraEditors.MRUEdit mruEditDescription;
        private DevExpress.XtraBars.BarButtonItem iEditDescriptionMRU;
        private DevExpress.XtraGrid.Columns.GridColumn colIGPICurrencyCode;
        private DevExpress.XtraGrid.Columns.GridColumn colIGPICurrencyRate;
        private DevExpress.XtraGrid.Columns.GridColumn colIGPISubTotal;
        private DevExpress.XtraGrid.Columns.GridColumn colIGCurrencyRate;
        private DevExpress.XtraGrid.Columns.GridColumn colIGTaxAdjustment;
        private DevExpress.XtraGrid.Columns.GridColumn colIGLocalTaxAdjustment;
        private DevExpress.XtraGrid.Columns.GridColumn colLocalTaxAdjustment;
        private DevExpress.XtraBars.BarSubItem barSubItemRoundingMethod;
        private DevExpress.XtraBars.BarCheckItem barChkItmWholeDocument_Ver1;
        private DevExpress.XtraBars.BarCheckItem barChkItmWholeDocument_Ver2;
        private DevExpress.XtraBars.BarCheckItem barChkItmLineByLine_Ver1;
        private DevExpress.XtraEditors.Repository.RepositoryItemMRUEdit repositoryItemMRUEditBusinessName;
        private DevExpress.XtraBars.BarButtonItem iEditGridBusinessNameMRU;
        private DevExpress.XtraGrid.Columns.GridColumn colTaxRegisterNo;
        private DevExpress.XtraGrid.Columns.GridColumn colTaxBillDate;
        private DevExpress.XtraGrid.Columns.GridColumn colTaxDetail;
        private DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit repositoryItemButtonEditTaxDetail;
        private DevExpress.XtraGrid.Columns.GridColumn colIGLocalTaxableAmt;
        private DevExpress.XtraGrid.Columns.GridColumn colLocalTaxableAmt;
        private System.Windows.Forms.Label lblTaxDateDisplay;
        private DevExpress.XtraBars.BarCheckItem barChkItmWholeDocument_Ver3;
        private DevExpress.XtraBars.BarCheckItem barChkItmLineByLine_Ver2;
        private DevExpress.XtraGrid.Columns.GridColumn colInclusiveTax;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEditInclusiveTax;
        private DevExpress.XtraGrid.Columns.GridColumn colAmountExTax;
        private DevExpress.XtraGrid.Columns.GridColumn colAmountWithTax;
        private DevExpress.XtraGrid.Columns.GridColumn colNegativeKOPayment;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEditNegativeKOPayment;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnWithholdingTax;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnWithholdingTaxDetail;
        private DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit repositoryItemButtonEditWithholdingTaxDetail;
        private DevExpress.XtraGrid.Columns.GridColumn colIGPICompanyName;

        /// <summary>
        /// Convenience overload that chains to the two-argument constructor with a default
        /// FormCashBookEntryOption, so the argument checks and every setup step still run exactly
        /// once.
        /// </summary>
        public FormCashBookEntry(CashBook cashBook) : this(cashBook, new FormCashBookEntryOption())
        {
        }

        /// <summary>
        /// Starts as an empty string rather than null.
        /// </summary>
        private string myLastSupplyPurchase = "";
        private long myPosPostingDocKey = -1;
        /// <summary>
        /// Builds a form for one cash book. The order matters: arguments are checked first, then
        /// controls are built, then the database-backed objects are created, then lookups are set
        /// up, then scripts run, and the document is attached last.
        /// </summary>
        public FormCashBookEntry(CashBook cashBook, FormCashBookEntryOption editOption)
        {
            // The null checks run before InitializeComponent, so a bad call fails before any
            // control or database object is created.
            if (cashBook == null)
            {
                throw new ArgumentNullException("cashbook");
            }

            if (editOption == null)
            {
                throw new ArgumentNullException("editOption");
            }


            // Stored before anything else so the option is already in place when SetCashBook runs
            // at the end of the constructor.
            myEditOption = editOption;

            // The designer code has to create the controls before the grid view below can be
            // configured. AfterInitializeComponent is applied to the finished form right after
            // that.
            InitializeComponent();
            System.Windows.Forms.FormUtils.AfterInitializeComponent(this);
            // Raises the detail grid's header row to 40 and wraps each column caption inside it.
            // In DevExpress appearances, the TextOptions only take effect when UseTextOptions is
            // true, so both properties are set on every column.
            gridViewCashBookDetail.ColumnPanelRowHeight = 40;
            foreach (DevExpress.XtraGrid.Columns.GridColumn tempGridColumn in gridViewCashBookDetail.Columns)
            {
                tempGridColumn.AppearanceHeader.Options.UseTextOptions = true;
                tempGridColumn.AppearanceHeader.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            }
            // Everything database-backed below comes from the cash book's own DBSetting, so the
            // form works against the same database as the document it edits.
            myDBSetting = cashBook.Command.DBSetting;
            myGeneralSetting = CYDETOR.TelroNex.Settings.GeneralSetting.GetOrCreate(myDBSetting);
            myDecimalSetting = CYDETOR.TelroNex.Settings.DecimalSetting.GetOrCreate(myDBSetting);
            myUserAuthentication = CYDETOR.TelroNex.Authentication.UserAuthentication.GetOrCreate(myDBSetting);

            // Script object for the edit form. It receives the first OnFormInitialize call below.
            myScriptObject = CYDETOR.TelroNex.Scripting.ScriptManager.CreateObject(myDBSetting, "CashBookEditForm");
            myBankTransCommand = BankTransCommand.Create(myDBSetting);
            myGLHelper = GLHelper.Create(myDBSetting);
            // Each flag is read with GetBoolean and a registry ID object. The results decide later
            // whether the RCHQ, payment-by, float-day and withholding-tax features are shown.
            CYDETOR.Data.DBRegistry dbRegistry = CYDETOR.Data.DBRegistry.Create(myDBSetting);
            myShowRCHQCols = dbRegistry.GetBoolean(new CYDETOR.TelroNex.RegistryID.Misc.ShowRCHQCols());
            myShowPaymentBy = dbRegistry.GetBoolean(new CYDETOR.TelroNex.RegistryID.Misc.ShowPaymentBy());
            myShowFloatDay = dbRegistry.GetBoolean(new CYDETOR.TelroNex.RegistryID.Misc.ShowFloatDay());
            myShowWithholdingTax = dbRegistry.GetBoolean(new CYDETOR.TelroNex.RegistryID.WithholdingTax.EnableWithholdingTax());

            // Called after the settings objects and registry flags are loaded, and before the
            // script hooks and SetCashBook run.
            SetupLookupEdit();

            // Restores the user's keep-after-save choice stored under CashBookCondition.setting.
            // When nothing is stored, the result is null and the checkbox keeps its designer
            // value. A stored object of any other type would make the explicit cast throw.
            CashBookKeepAfterSave setting = (CashBookKeepAfterSave)CYDETOR.TelroNex.PersistenceUtil.LoadUserSetting("CashBookCondition.setting");
            if (setting != null)
            {
                chkedtNextRecord.Checked = setting.CheckKeepAfterSave;
            }

            // The note editor is given the database setting before the document is attached.
            memoEdtNote.SetDBSetting(myDBSetting);

            // One FormInitializeEventArgs object, carrying the form and the cash book, goes to
            // both hooks in turn: first the form's script object, then the cash book's own script
            // object. Both hooks run after the controls and lookups exist and before SetCashBook
            // is called. The Type array tells RunMethod which OnFormInitialize signature to call.
            FormInitializeEventArgs eventArgs = new FormInitializeEventArgs(this, cashBook);
            myScriptObject.RunMethod("OnFormInitialize", new Type[] { eventArgs.GetType() }, new object[] { eventArgs });
            cashBook.ScriptObject.RunMethod("OnFormInitialize", new Type[] { eventArgs.GetType() }, new object[] { eventArgs });
            // The document is attached first, and only then is the activity logged, using the cash
            // book passed in.
            SetCashBook(cashBook);

            LogActivity(myDBSetting, cashBook);
        }

        /// <summary>
        /// Reuses an already built form for another cash book with a default option. It does not
        /// rerun InitializeComponent, the settings lookups, the registry flags or the script hooks.
        /// </summary>
        [CYDETOR.Application.StartThreadForm]
        public void StartForm(CashBook cashBook)
        {
            StartForm(cashBook, new FormCashBookEntryOption());
        }

        [CYDETOR.Application.StartThreadForm]
        public void StartForm(CashBook cashBook, FormCashBookEntryOption editOption)
        {
            myEditOption = editOption;
            myDBSetting = cashBook.Command.DBSetting;
            SetCashBook(cashBook);
            LogActivity(myDBSetting, cashBook);
        }

        /// <summary>
        /// Writes at most one activity-stream entry. The subject code and text depend on DocType:
        /// CashPayment gives "PV" with payment voucher strings, and CashReceive gives "OR" with
        /// receipt voucher strings. The action decides which text is used: the edit-mode text for
        /// Edit, the view text for View. For example, opening a CashReceive in Edit logs "OR" with
        /// ViewedReceiptVoucherInEditMode, filled with the login user ID and the doc number. Any
        /// other action logs nothing.
        /// </summary>
        private void LogActivity(CYDETOR.Data.DBSetting dbSetting, CashBook cashBook)
        {
            // All three strings start empty, so a DocType that is neither CashPayment nor
            // CashReceive still logs for Edit or View, but with an empty subject and empty text.
            string subject = "";
            string subject2 = "";
            string viewSubject = "";
            if (cashBook.DocType == CashBookType.CashPayment)
            {
                subject = "PV";
                subject2 = Localizer.GetString(CashBookString.ViewedPaymentVoucherInEditMode, myUserAuthentication.LoginUserID, cashBook.DocNo.ToString());
                viewSubject = Localizer.GetString(CashBookString.ViewedPaymentVoucher, myUserAuthentication.LoginUserID, cashBook.DocNo.ToString());
            }
            else if (cashBook.DocType == CashBookType.CashReceive)
            {
                subject = "OR";
                subject2 = Localizer.GetString(CashBookString.ViewedReceiptVoucherInEditMode, myUserAuthentication.LoginUserID, cashBook.DocNo.ToString());
                viewSubject = Localizer.GetString(CashBookString.ViewedReceiptVoucher, myUserAuthentication.LoginUserID, cashBook.DocNo.ToString());
            }
            // Both branches log the same DocKey, 0L and an empty last argument. Only the text
            // differs between edit and view.
            if (cashBook.Action == CashBookAction.Edit)
            {
                CYDETOR.TelroNex.ActivityStream.Activity.Log(dbSetting, subject, cashBook.DocKey, 0L, subject2, "");
            }
            else if (cashBook.Action == CashBookAction.View)
            {
                CYDETOR.TelroNex.ActivityStream.Activity.Log(dbSetting, subject, cashBook.DocKey, 0L, viewSubject, "");
            }

        }

        /// <summary>
        /// Clears the existing bindings on the form's controls before adding new ones. WinForms
        /// throws when a second binding is added to the same property of a control, so calling this
        /// again for another document depends on the clear running first.
        /// </summary>
        private void BindingMasterData()
        {
            CYDETOR.TelroNex.Controls.ControlsHelper.ClearDataBinding(this.Controls);
            // Each header editor binds its EditValue to a master-row column by name. If
            // DataTableMaster has no column with one of these names, creating that binding fails.
            this.txtEdtDocNo.DataBindings.Add("EditValue", myCashBook.DataTableMaster, "DocNo");
            this.txtEdtDocNo2.DataBindings.Add("EditValue", myCashBook.DataTableMaster, "DocNo2");
            this.mruEditDescription.DataBindings.Add("EditValue", myCashBook.DataTableMaster, "Description");
            this.mruEditDealWith.DataBindings.Add("EditValue", myCashBook.DataTableMaster, "DealWith");
            this.lookUpEdtCurrencyCode.DataBindings.Add("EditValue", myCashBook.DataTableMaster, "CurrencyCode");
            this.textEdtCurrencyRate.DataBindings.Add("EditValue", myCashBook.DataTableMaster, "CurrencyRate");
            this.textEdtToTaxCurrencyRate.DataBindings.Add("EditValue", myCashBook.DataTableMaster, "ToTaxCurrencyRate");
            // The note editor binds its rtf property instead of EditValue, so the Note column is
            // read and written in its rich-text form.
            this.memoEdtNote.DataBindings.Add("rtf", myCashBook.DataTableMaster, "Note");

            // The footer text edits mirror the computed totals: TotalExTax, Tax and NetTotal in
            // the document currency, then LocalTotalExTax, LocalTax and LocalNetTotal in local
            // currency, then TotalPayment. They show values from the master row.
            this.lblEdtTotal.DataBindings.Add("EditValue", myCashBook.DataTableMaster, "TotalExTax");
            this.lblEdtTax.DataBindings.Add("EditValue", myCashBook.DataTableMaster, "Tax");

            this.lblEdtNetTotal.DataBindings.Add("EditValue", myCashBook.DataTableMaster, "NetTotal");
            this.lblEdtLocalTotal.DataBindings.Add("EditValue", myCashBook.DataTableMaster, "LocalTotalExTax");
            this.lblEdtLocalTax.DataBindings.Add("EditValue", myCashBook.DataTableMaster, "LocalTax");
            this.lblEdtLocalNetTotal.DataBindings.Add("EditValue", myCashBook.DataTableMaster, "LocalNetTotal");
            this.lblEdtTotalPayment.DataBindings.Add("EditValue", myCashBook.DataTableMaster, "TotalPayment");
            // The post-detail-description checkbox and the document date are header values bound
            // like the editors above.
            this.ckEdtPostDetailDesc.DataBindings.Add("EditValue", myCashBook.DataTableMaster, "PostDetailDesc");
            this.dateEdtDate.DataBindings.Add("EditValue", myCashBook.DataTableMaster, "DocDate");
            // The external link box binds its Links property to the ExternalLink column, not
            // EditValue.
            this.externalLinkBox1.DataBindings.Add("Links", myCashBook.DataTableMaster, "ExternalLink");

            // The inclusive-tax checkbox and the taxable amount are bound last. They follow the
            // same master row as the other totals.
            this.ckEdtInclusiveTax.DataBindings.Add("EditValue", myCashBook.DataTableMaster, "InclusiveTax");
            this.lblEdtTaxableAmt.DataBindings.Add("EditValue", myCashBook.DataTableMaster, "TaxableAmt");
        }
    }
}
