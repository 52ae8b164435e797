/*
 * Hosts the editor window for a cash book voucher, such as a payment or a receipt, as a DevExpress
 * form. The constructor checks its arguments and builds the designer controls. It then caches
 * per-database settings and helpers, reads registry flags for optional columns and restores the
 * user's keep-after-save choice. Form and document scripts run OnFormInitialize before the cash
 * book is attached and the opening is logged. StartForm reuses a built form for another cash book
 * by repeating only the attach and log steps, and BindingMasterData ties the header and footer
 * editors to the cash book's master table.
 */
#region Using Directives

using System;
using System.Data;
using System.Windows.Forms;

using CYDETOR.Application;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.Controls;
using CYDETOR.TelroNex.DragDrop;
using CYDETOR.TelroNex.GL;
using CYDETOR.TelroNex.GL.CashBook;
using CYDETOR.TelroNex.XtraUtils;
using CYDETOR.Data;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;

using CYDETOR.TelroNex.XtraUtils.LookupEditBuilder;
using CYDETOR.Localization;
using CYDETOR.TelroNex.Scripting;
using DevExpress.XtraEditors;
using CYDETOR.TelroNex.Settings;

#endregion Using Directives

namespace CYDETOR.TelroNex.GL.CashBook
{
    public partial class FormCashBookEntry : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Database setting taken from the cash book's command. Every setting object, helper and
        /// script object created in the constructor is derived from it, so it has to be assigned
        /// before any of them.
        /// </summary>
        private CYDETOR.Data.DBSetting myDBSetting;
        /// <summary>
        /// The document being edited. BindingMasterData reads its DataTableMaster, so it must refer
        /// to a loaded cash book before binding runs.
        /// </summary>
        private CashBook myCashBook;
        private UndoManager myMasterRecordUndo;
        private DevExpress.XtraBars.BarButtonItem iUndoMaster;
        private UndoManager myDetailRecordUndo;
        private UndoManager myPaymentDetailRecordUndo;

        private MRUHelper myMRUHelper;
        private MRUHelper myDescriptionMRUHelper;
        private MRUHelper myGridDescriptionMRUHelper;
        private MRUHelper myGridBusinessNameMRUHelper;
        private bool myAccNoFromPopup = false;
        private bool myPaymentMethodFromPopup = false;

        private bool myCanDrag = false; // only when mouse LButtonDown on some where in Grid, then myCanDrag will be true
        private bool myHasDeactivated;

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

        private CustomizeGridLayout myPaymentGridLayout;
        private CustomizeGridLayout myCashBookDetailGridLayout;
        private CustomizeGridLayout myCashBookImportedGoodsDetailGridLayout;

        private DataSet myLastDragDataSet;
        private int myInProcessTempDocument = 0;
        private bool mySaveInKIV = false;

        private GridColumn colTaxableAmt;
        private GridColumn colTax;
        private SalesCurrencyLookupEditBuilder mySalesCurrencyRateLookupEditBuilder;
        private GridColumn colLocalTax;
        private PurchaseCurrencyLookupEditBuilder myPurchaseCurrencyRateLookupEditBuilder;
        private bool useTaxType = false;

        private MyFilterOption myFilterOption;
        private bool myIsCashPayment;
        private DateTime myLastDocDate;

        /// <summary>
        /// Registry flags read once in the constructor. StartForm does not read them again, so a
        /// form reused through StartForm keeps the values it read when it was constructed.
        /// </summary>
        private bool myShowRCHQCols;
        private bool myShowPaymentBy;
        private bool myShowFloatDay;
        private bool myShowWithholdingTax;
        private DocumentCarrier myDropDocCarrier;
        private GLHelper myGLHelper;
        private BankTransCommand myBankTransCommand;
        private System.Threading.Thread myShowBankBalanceThread;
        private bool enableAutoIG;
        /// <summary>
        /// Visible to derived classes. The constructor obtains all three through GetOrCreate for
        /// myDBSetting.
        /// </summary>
        protected GeneralSetting myGeneralSetting;
        protected DecimalSetting myDecimalSetting;
        protected UserAuthentication myUserAuthentication;
        /// <summary>
        /// Options for the current editing session. The constructor rejects null before storing
        /// them, and each StartForm call replaces them.
        /// </summary>
        private FormCashBookEntryOption myEditOption;
        private CYDETOR.XtraUtils.MouseDownHelper myMouseDownHelper;
        private decimal myTotalOfAmountExTax;
        private decimal myTotalOfAmountWithTax;
        private System.ComponentModel.IContainer components;
        private bool myHasUnlinkLookupEditEventHandlers;
        private GridColumn colSeq;
        private GridColumn colDescription;
        private GridColumn colProjNo;
        private GridColumn colDeptNo;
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
        private GridColumn colAccNo;
        private GridColumn colTaxType;
        private GridColumn colAmount;
        private GridColumn colLocalAmount;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repositoryItemLookUpEditAccNo;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repositoryItemLookUpEditTaxType;
        private DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit repositoryItemButtonEditFurtherDescription;
        private GridColumn colFurtherDescription;
        private GridColumn colToAccountRate;
        private GridColumn colAccountDescription;
        private GridView gridViewCashBookDetail;
        private GridColumn gridColumnBankCharge;
        private GridColumn gridColumnChequeNo;
        private GridColumn gridColumnFloatDay;
        private GridColumn gridColumnIsRCHQ;
        private GridColumn gridColumnPaymentAmt;
        private GridColumn gridColumnPaymentBy;
        private GridColumn gridColumnPaymentMethod;
        private GridColumn gridColumnRCHQDate;
        private GridColumn gridColumnToBankRate;
        private GridColumn gridColumnSeq;
        private GridView gridViewPayment;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repositoryItemLookUpEditPaymentMethod;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEditBoolean;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemTextEditPaymentBy;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemTextEditChequeNo;
        private GridColumn colRCHQAmount;
        private DevExpress.XtraBars.BarButtonItem iEditMRU;
        private DevExpress.XtraBars.BarButtonItem barItemCopyToPaymentVoucher;
        private DevExpress.XtraBars.BarButtonItem barItemCopyToReceiptVoucher;
        private DevExpress.XtraBars.BarCheckItem barShowRCHQCols;
        private GridColumn colSalesAgent;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repositoryItemLookUpEditSalesAgent;
        private DevExpress.XtraBars.BarButtonItem barBtnSaveInKIV;
        private DevExpress.XtraEditors.Repository.RepositoryItemMRUEdit repositoryItemMRUEditDescription;
        private DevExpress.XtraBars.BarButtonItem iEditGridDescriptionMRU;
        private DevExpress.XtraBars.BarSubItem barSubItem3;
        private DevExpress.XtraBars.BarButtonItem barBtnViewPostingDetails;
        private GridColumn colTaxPermitNo;
        private GridColumn colTaxAdjustment;
        private GridColumn colTaxExportCountry;
        private GridColumn gridColumnBankChargeProjNo;
        private GridColumn gridColumnBankChargeDeptNo;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repositoryItemLookUpEditBankChargeProjNo;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repositoryItemLookUpEditBankChargeDeptNo;
        /// <summary>
        /// Script object for the form itself, created under the name CashBookEditForm. It is
        /// separate from the cash book's own ScriptObject, and both receive OnFormInitialize.
        /// </summary>
        private ScriptObject myScriptObject;
        private DateEdit dateEdtDate;
        private System.Windows.Forms.Label lblStockAdjNo;
        private System.Windows.Forms.Label lblDate;
        private System.Windows.Forms.Label lblDescription;
        private SimpleButton sbtnDown;
        private SimpleButton sbtnUp;
        private PanelControl panel2;
        private SimpleButton sbtnCancel;
        private DevExpress.XtraTab.XtraTabControl tabControl1;
        private DevExpress.XtraTab.XtraTabPage tabPageMain;
        private DevExpress.XtraGrid.GridControl myGridControl;
        private DevExpress.XtraTab.XtraTabPage tabPageNote;
        private DevExpress.XtraTab.XtraTabPage tabPageExternalLink;
        private CheckEdit chkedtNextRecord;
        private PanelControl panel5;
        private CYDETOR.Controls.MemoEdit memoEdtNote;
        private CYDETOR.Controls.ExternalLinkBox externalLinkBox1;
        private SimpleButton sbtnInsertBefore;
        private SimpleButton sbtnAddDTL;
        private SimpleButton sbtnDeleteDTL;
        private System.Windows.Forms.Label lblCancelled;
        private PanelControl panelHeader;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private TextEdit textEdtCurrencyRate;
        private System.Windows.Forms.Label lblCurrencyCode;
        private System.Windows.Forms.Label lblCurrencyRate;
        private PanelControl panel6;
        private MRUEdit mruEditDealWith;
        private LookUpEdit lookUpEdtCurrencyCode;
        private SimpleButton sbtnAddPayment;
        private SimpleButton sbtnDeletePayment;
        private TextEdit txtEdtDocNo;
        private System.Windows.Forms.Label label2;
        private PanelControl panelCurrency;
        private PanelControl panelLocalFooter;
        private DevExpress.XtraGrid.GridControl myPaymentGridControl;
        private System.Windows.Forms.ImageList imageList1;
        private SimpleButton sbtnUndo;
        private SimpleButton sbtnPaymentUndo;
        private SimpleButton sbtnSelectAll;
        private SimpleButton sbtnRangeSet;
        private System.Windows.Forms.Label lblPayment;
        private System.Windows.Forms.Label lblLocalTax;
        private System.Windows.Forms.Label lblLocalTotal;
        private System.Windows.Forms.Label lblLocalNetTotal;
        private System.Windows.Forms.Label lblTotal;
        private System.Windows.Forms.Label lblNetTotal;
        private System.Windows.Forms.Label lblTax;
        private PanelControl panelControl1;
        private TextEdit lblEdtTotalPayment;
        private TextEdit lblEdtTotal;
        private TextEdit lblEdtTax;
        private TextEdit lblEdtNetTotal;
        private TextEdit lblEdtLocalTotal;
        private TextEdit lblEdtLocalTax;
        private TextEdit lblEdtLocalNetTotal;
        private SimpleButton sbtnCancelDoc;
        private SimpleButton sbtnDelete;
        private SimpleButton sbtnEdit;
        private SimpleButton sbtnSavePreview;
        private SimpleButton sbtnSave;
        private SimpleButton sbtnSavePrint;
        private CheckEdit ckEdtPostDetailDesc;
        private System.Windows.Forms.Timer timer1;
        private CYDETOR.Controls.Navigator navigator;
        private CYDETOR.TelroNex.Controls.PrintButton btnPrint;
        private CYDETOR.TelroNex.Controls.PreviewButton btnPreview;
        private LookUpEdit luEdtCurrencyRate;
        private PanelControl panelFooter;
        private LookUpEdit luEdtDocNoFormat;
        private TextEdit txtEdtDocNo2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label labelBankBalance;
        private PanelControl panelToTaxCurrency;
        private System.Windows.Forms.Label label3;
        private TextEdit textEdtToTaxCurrencyRate;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label labelTaxCurrency;
        private System.Windows.Forms.HelpProvider helpProvider;
        private System.Windows.Forms.Label label5;
        private GridColumn colTaxRefNo;
        private CheckEdit ckEdtInclusiveTax;
        private TextEdit lblEdtTaxableAmt;
        private System.Windows.Forms.Label lblTaxableAmt;
        private DevExpress.XtraBars.BarButtonItem barBtnShowTaxSummary;
        private SimpleButton viewSourceButton;
        private SimpleButton sbtnIGFromAPInvoice;
        private GridView gridViewCashBookIGDetail;
        private GridColumn colIGSeq;
        private GridColumn colIGPIDocNo;
        private GridColumn colIGPIDocDate;
        private GridColumn colIGPIAccNo;
        private GridColumn colIGPIDescription;
        private GridColumn colIGPILocalSubTotal;
        private GridColumn colIGTaxableAmt;
        private GridColumn colIGTaxType;
        private GridColumn colIGTax;
        private GridColumn colIGLocalTax;
        private GridColumn colIGTaxPermitNo;
        private GridColumn colIGPISupplierDocNo;
        private GridColumn colTaxRate;
        private GridColumn colIGTaxRate;
        private DevExpress.XtraBars.BarButtonItem iSetTaxDate;
        private GridColumn gridColumnBankChargeTaxType;
        private GridColumn gridColumnBankChargeTaxRate;
        private GridColumn gridColumnBankChargeTax;
        private GridColumn gridColumnBankChargeTaxRefNo;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repositoryItemLookUpEditBankChargeTaxType;
        private GridColumn colTaxBRNo;
        private GridColumn colTaxBName;
        private MRUEdit mruEditDescription;
        private DevExpress.XtraBars.BarButtonItem iEditDescriptionMRU;
        private GridColumn colIGPICurrencyCode;
        private GridColumn colIGPICurrencyRate;
        private GridColumn colIGPISubTotal;
        private GridColumn colIGCurrencyRate;
        private GridColumn colIGTaxAdjustment;
        private GridColumn colIGLocalTaxAdjustment;
        private GridColumn colLocalTaxAdjustment;
        private DevExpress.XtraBars.BarSubItem barSubItemRoundingMethod;
        private DevExpress.XtraBars.BarCheckItem barChkItmWholeDocument_Ver1;
        private DevExpress.XtraBars.BarCheckItem barChkItmWholeDocument_Ver2;
        private DevExpress.XtraBars.BarCheckItem barChkItmLineByLine_Ver1;
        private DevExpress.XtraEditors.Repository.RepositoryItemMRUEdit repositoryItemMRUEditBusinessName;
        private DevExpress.XtraBars.BarButtonItem iEditGridBusinessNameMRU;
        private GridColumn colTaxRegisterNo;
        private GridColumn colTaxBillDate;
        private GridColumn colTaxDetail;
        private DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit repositoryItemButtonEditTaxDetail;
        private GridColumn colIGLocalTaxableAmt;
        private GridColumn colLocalTaxableAmt;
        private System.Windows.Forms.Label lblTaxDateDisplay;
        private DevExpress.XtraBars.BarCheckItem barChkItmWholeDocument_Ver3;
        private DevExpress.XtraBars.BarCheckItem barChkItmLineByLine_Ver2;
        private GridColumn colInclusiveTax;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEditInclusiveTax;
        private GridColumn colAmountExTax;
        private GridColumn colAmountWithTax;
        private GridColumn colNegativeKOPayment;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEditNegativeKOPayment;
        private GridColumn gridColumnWithholdingTax;
        private GridColumn gridColumnWithholdingTaxDetail;
        private DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit repositoryItemButtonEditWithholdingTaxDetail;
        private GridColumn colIGPICompanyName;
        private GridColumn colTariffCode;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repositoryItemLookUpEditTariffCode;

        private string myLastSupplyPurchase = "";
        private long myPosPostingDocKey = -1L;


        #region Constructor and Destructor
        /// <summary>
        /// Opens the cash book with default edit options by chaining to the two-argument
        /// constructor, so the same checks and setup apply.
        /// </summary>
        public FormCashBookEntry(CashBook cashBook)
            : this(cashBook, new FormCashBookEntryOption())
        {

        }

        /// <summary>
        /// The order of steps matters. Arguments are checked first, and InitializeComponent runs
        /// before any control field is touched. Settings and registry flags are loaded before
        /// SetupLookupEdit and the scripts run. Both scripts see the form before SetCashBook
        /// attaches the document, and logging comes last.
        /// </summary>
        public FormCashBookEntry(CashBook cashBook, FormCashBookEntryOption editOption) {
            // Null arguments are rejected here, before InitializeComponent creates any control.
            if (cashBook == null) {
                throw new ArgumentNullException("cashbook");
            }

            if (editOption == null) {
                throw new ArgumentNullException("editOption");
            }

            myEditOption = editOption;

            // Must run before the lines below, which dereference control fields such as
            // gridViewCashBookDetail, chkedtNextRecord and memoEdtNote.
            InitializeComponent();
            System.Windows.Forms.FormUtils.AfterInitializeComponent(this);

            // The detail grid's column header row is set to 40 pixels high. The loop below turns
            // off word wrap on every detail column header, so each caption stays on a single line
            // within that height.
            gridViewCashBookDetail.ColumnPanelRowHeight = 40;

            foreach (GridColumn column in gridViewCashBookDetail.Columns) {
                column.AppearanceHeader.Options.UseTextOptions = true;
                column.AppearanceHeader.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
            }

            // Requires cashBook.Command to be non-null, because the database setting is read from
            // it. The general, decimal and authentication settings are then fetched or created for
            // that same database.
            myDBSetting = cashBook.Command.DBSetting;
            myGeneralSetting = GeneralSetting.GetOrCreate(myDBSetting);
            myDecimalSetting = DecimalSetting.GetOrCreate(myDBSetting);
            myUserAuthentication = UserAuthentication.GetOrCreate(myDBSetting);

            // Created once per form instance for this database. StartForm does not recreate it.
            myScriptObject = ScriptManager.CreateObject(myDBSetting, "CashBookEditForm");

            // Both objects are created for the same database as the settings above and are not
            // replaced by StartForm.
            myBankTransCommand = BankTransCommand.Create(myDBSetting);
            myGLHelper = GLHelper.Create(myDBSetting);
            // Registry reader used only for the four flags that follow, each read as a boolean.
            DBRegistry dBRegistry = DBRegistry.Create(myDBSetting);

            myShowRCHQCols = dBRegistry.GetBoolean(new RegistryID.Misc.ShowRCHQCols());
            myShowPaymentBy = dBRegistry.GetBoolean(new RegistryID.Misc.ShowPaymentBy());
            myShowFloatDay = dBRegistry.GetBoolean(new RegistryID.Misc.ShowFloatDay());
            // Unlike the three Misc entries above, this flag comes from the withholding tax
            // section of the registry.
            myShowWithholdingTax = dBRegistry.GetBoolean(new RegistryID.WithholdingTax.EnableWithholdingTax());

            // Placed after the settings and registry flags are loaded and before any cash book is
            // attached.
            SetupLookupEdit();

            // Restores the user's last keep-after-save choice from the per-user file
            // CashBookCondition.setting. When nothing is stored and the load returns null, the
            // checkbox keeps its designer default.
            CashBookKeepAfterSave setting = (CashBookKeepAfterSave)PersistenceUtil.LoadUserSetting("CashBookCondition.setting");
            if (setting != null)
            {
                chkedtNextRecord.Checked = setting.CheckKeepAfterSave;
            }

            // The note editor receives the database setting here, before SetCashBook attaches the
            // document.
            memoEdtNote.SetDBSetting(myDBSetting);

            // 2011-12-15, handles CYDETOR.TelroNex.GL.CashBook.FormCashBookEntry.OnFormInitialize
            FormInitializeEventArgs evt = new FormInitializeEventArgs(this, cashBook);
            // One event argument, carrying this form and the cash book, goes first to the form's
            // script object and then to the cash book's own script object. The method is looked up
            // by name with a single parameter of the event's type.
            myScriptObject.RunMethod("OnFormInitialize", new Type[] { evt.GetType() }, new object[] { evt });
            cashBook.ScriptObject.RunMethod("OnFormInitialize", new Type[] { evt.GetType() }, new object[] { evt });
            // 2011-12-15, handles CYDETOR.TelroNex.GL.CashBook.FormCashBookEntry.OnFormInitialize

            this.SetCashBook(cashBook);
            // Runs after SetCashBook, so the log entry uses the attached cash book's DocType,
            // Action, DocNo and DocKey.
            LogActivity(myDBSetting, cashBook);
        }

        /// <summary>
        /// Starts the form with default options by delegating to the two-argument StartForm.
        /// </summary>
        [StartThreadForm]
        public void StartForm(CashBook cashBook)
        {
            StartForm(cashBook, new FormCashBookEntryOption());
        }

        /// <summary>
        /// Reuses an already constructed form for another cash book. Only the edit option, the
        /// database setting, the attached document and the activity log entry are refreshed.
        /// Controls, settings objects, helpers, the script object and registry flags stay as the
        /// constructor built them, and the OnFormInitialize scripts are not run again.
        /// </summary>
        [StartThreadForm]
        public void StartForm(CashBook cashBook, FormCashBookEntryOption editOption)
        {
            myEditOption = editOption;
            // cashBook has to be non-null here, because its Command is read directly.
            myDBSetting = cashBook.Command.DBSetting;
            this.SetCashBook(cashBook);
            LogActivity(myDBSetting, cashBook);
        }

        /// <summary>
        /// Writes an activity stream entry when a voucher is opened. Payment vouchers are logged
        /// under entity type PV and receipts under OR. Each gets a localized message built from the
        /// login user ID and the document number. Edit logs the in-edit-mode message, View logs the
        /// read-only one, and any other action logs nothing.
        /// </summary>
        private void LogActivity(DBSetting dbSetting, CashBook cashBook)
        {
            // These defaults stay empty for a DocType other than payment or receipt. Such a
            // document is still logged with them when its action is Edit or View.
            string entityType = "";
            string logInEditModeMessage = "";

            string logReadOnlyMessage = "";

            // Both message variants are built here; the Action check below picks which one is
            // sent.
            if (cashBook.DocType == CashBookType.CashPayment)
            {
                entityType = "PV";
                logInEditModeMessage = Localizer.GetString(CashBookString.ViewedPaymentVoucherInEditMode, myUserAuthentication.LoginUserID, cashBook.DocNo.ToString());
                logReadOnlyMessage = Localizer.GetString(CashBookString.ViewedPaymentVoucher, myUserAuthentication.LoginUserID, cashBook.DocNo.ToString());
            }
            else if (cashBook.DocType == CashBookType.CashReceipt)
            {
                entityType = "OR";
                logInEditModeMessage = Localizer.GetString(CashBookString.ViewedReceiptVoucherInEditMode, myUserAuthentication.LoginUserID, cashBook.DocNo.ToString());
                logReadOnlyMessage = Localizer.GetString(CashBookString.ViewedReceiptVoucher, myUserAuthentication.LoginUserID, cashBook.DocNo.ToString());
            }

            // The two Log calls differ only in the message text. Both pass the same entity type,
            // DocKey, a zero and an empty string.
            if (cashBook.Action == CashBookAction.Edit)
            {
                CYDETOR.TelroNex.ActivityStream.Activity.Log(
                        dbSetting,
                        entityType,
                        cashBook.DocKey,
                        0,
                        logInEditModeMessage,
                        string.Empty);
            }
            else if (cashBook.Action == CashBookAction.View)
            {
                CYDETOR.TelroNex.ActivityStream.Activity.Log(
                        dbSetting,
                        entityType,
                        cashBook.DocKey,
                        0,
                        logReadOnlyMessage,
                        string.Empty);
            }
        }

        #endregion Constructor and Destructor

        #region Bound Data

        /// <summary>
        /// Rebinds the header and footer editors to the current cash book's master table.
        /// ControlsHelper.ClearDataBinding is called on the form's controls before any binding is
        /// added. WinForms throws ArgumentException when a property already has a binding, so the
        /// Add calls below rely on the earlier bindings being gone, for example when another cash
        /// book is attached.
        /// </summary>
        private void BindingMasterData()
        {
            ControlsHelper.ClearDataBinding(this.Controls);

            // Each Add ties one editor property to a column of myCashBook.DataTableMaster. The
            // editor then follows the current row of that table through the form's binding
            // context. DocNo and DocNo2 go to separate text edits.
            this.txtEdtDocNo.DataBindings.Add("EditValue", myCashBook.DataTableMaster, "DocNo");
            this.txtEdtDocNo2.DataBindings.Add("EditValue", myCashBook.DataTableMaster, "DocNo2");
            this.mruEditDescription.DataBindings.Add("EditValue", myCashBook.DataTableMaster, "Description");
            this.mruEditDealWith.DataBindings.Add("EditValue", myCashBook.DataTableMaster, "DealWith");
            // The currency code, currency rate and to-tax currency rate are two-way bindings, so
            // typing in these editors writes straight into the master row.
            this.lookUpEdtCurrencyCode.DataBindings.Add("EditValue", myCashBook.DataTableMaster, "CurrencyCode");
            this.textEdtCurrencyRate.DataBindings.Add("EditValue", myCashBook.DataTableMaster, "CurrencyRate");
            this.textEdtToTaxCurrencyRate.DataBindings.Add("EditValue", myCashBook.DataTableMaster, "ToTaxCurrencyRate");
            // The note editor binds its rtf property rather than EditValue, so the Note column
            // holds rich text.
            this.memoEdtNote.DataBindings.Add("rtf", myCashBook.DataTableMaster, "Note");
            // Footer figures are bound to text edits used as labels. TotalExTax, Tax and NetTotal,
            // their Local counterparts, TotalPayment and TaxableAmt each feed exactly one editor.
            this.lblEdtTotal.DataBindings.Add("EditValue", myCashBook.DataTableMaster, "TotalExTax");
            this.lblEdtTax.DataBindings.Add("EditValue", myCashBook.DataTableMaster, "Tax");
            this.lblEdtNetTotal.DataBindings.Add("EditValue", myCashBook.DataTableMaster, "NetTotal");
            this.lblEdtLocalTotal.DataBindings.Add("EditValue", myCashBook.DataTableMaster, "LocalTotalExTax");
            this.lblEdtLocalTax.DataBindings.Add("EditValue", myCashBook.DataTableMaster, "LocalTax");
            this.lblEdtLocalNetTotal.DataBindings.Add("EditValue", myCashBook.DataTableMaster, "LocalNetTotal");
            this.lblEdtTotalPayment.DataBindings.Add("EditValue", myCashBook.DataTableMaster, "TotalPayment");
            // The post-detail-description checkbox is bound to PostDetailDesc, and DocDate drives
            // the date editor.
            this.ckEdtPostDetailDesc.DataBindings.Add("EditValue", myCashBook.DataTableMaster, "PostDetailDesc");
            this.dateEdtDate.DataBindings.Add("EditValue", myCashBook.DataTableMaster, "DocDate");
            // The external link box binds its Links property to the ExternalLink column, not
            // EditValue.
            this.externalLinkBox1.DataBindings.Add("Links", myCashBook.DataTableMaster, "ExternalLink");
            // The inclusive tax checkbox writes to the master InclusiveTax column through this
            // binding.
            this.ckEdtInclusiveTax.DataBindings.Add("EditValue", myCashBook.DataTableMaster, "InclusiveTax");
            this.lblEdtTaxableAmt.DataBindings.Add("EditValue", myCashBook.DataTableMaster, "TaxableAmt");
        }
        #endregion Bound Data
    }
}
