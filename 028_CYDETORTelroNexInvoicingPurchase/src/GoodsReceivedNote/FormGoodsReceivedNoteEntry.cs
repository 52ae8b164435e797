/*
 * Sets up the entry window for a goods received note (a purchase document) and reconfigures the
 * same window when it is opened again for another note. The constructor checks both arguments and
 * starts a profiler. It builds the controls, takes the database setting and registry from the
 * note's command, and loads per-database settings. It then wires up lookups, print and preview
 * buttons and help, and runs the OnFormInitialize script hook on the form's script object and then
 * on the note's own one. The two StartForm overloads reuse an existing instance: they refresh the
 * edit option, database setting, registry and listing report, load local settings and pass the
 * note to SetGoodsReceivedNote, timed by the profiler the constructor created. Both entry paths
 * end by logging the activity for the note.
 */
namespace CYDETOR.TelroNex.Invoicing.Purchase.GoodsReceivedNote
{
    using CYDETOR.TelroNex;
    using CYDETOR.TelroNex.Authentication;
    using CYDETOR.TelroNex.Common;
    using CYDETOR.TelroNex.DragDrop;
    using CYDETOR.TelroNex.GeneralMaint;
    using CYDETOR.TelroNex.Help;
    using CYDETOR.TelroNex.Inquiry.UserControls;
    using CYDETOR.TelroNex.Scripting;
    using CYDETOR.TelroNex.Settings;
    using CYDETOR.TelroNex.Stock.Item;
    using CYDETOR.TelroNex.XtraUtils;
    using CYDETOR.TelroNex.XtraUtils.LookupEditBuilder;
    using CYDETOR.Controls;
    using CYDETOR.Data;
    using CYDETOR.Localization;
    using CYDETOR.Misc;
    using DevExpress.Utils;
    using DevExpress.XtraBars;
    using DevExpress.XtraEditors;
    using DevExpress.XtraEditors.Controls;
    using DevExpress.XtraEditors.Repository;
    using DevExpress.XtraGrid;
    using DevExpress.XtraGrid.Columns;
    using DevExpress.XtraGrid.Views.Grid;
    using DevExpress.XtraReports;
    using DevExpress.XtraReports.UI;
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Data;
    using System.IO;
    using System.Windows.Forms;

    public partial class FormGoodsReceivedNoteEntry : XtraForm
    {
        /// <summary>
        /// Registry reader for the note's database, copied from goodsReceivedNote.Command.DBReg in
        /// the constructor and again in every StartForm call; the constructor reads the
        /// different-GST-currency-rate flag from it.
        /// </summary>
        private CYDETOR.Data.DBRegistry myDBReg;
        private bool myUseLookupEditToInputItemCode;
        private bool mySkipExecuteFormActivated;
        /// <summary>
        /// Layout helpers for the main detail grid and the package detail grid; neither is assigned
        /// in the constructor or StartForm.
        /// </summary>
        private CYDETOR.TelroNex.XtraUtils.CustomizeGridLayout myGridLayout;
        private CYDETOR.TelroNex.XtraUtils.CustomizeGridLayout myPackageGridLayout;
        /// <summary>
        /// Database setting copied from the note's command; the constructor must assign it before
        /// the script object, the listing report and the decimal, general and authentication
        /// settings are created, because each of those is built from it.
        /// </summary>
        private CYDETOR.Data.DBSetting myDBSetting;
        private GoodsReceivedNoteCommand myGoodsReceivedNoteCommand;
        private GoodsReceivedNote myGoodsReceivedNote;
        /// <summary>
        /// Recreated from myDBSetting both in the constructor and in StartForm, so after a reuse it
        /// matches the database of the newest note.
        /// </summary>
        private GoodsReceivedNoteListingReport myGoodsReceivedNoteListingReport;
        private BranchAddressLookupEditBuilder myBranchAddressLookupEdit;
        private PurchaseCurrencyLookupEditBuilder myPurchaseCurrencyLookupEditBuilder;
        private ItemBatchForReceiveLookupEditBuilder myBatchNoLookupEdit;
        private bool myIsGetItemData;
        private DataSet myLastDragDataSet;
        /// <summary>
        /// Saved visible positions of optional grid columns; like every int field without an
        /// initializer they start at 0.
        /// </summary>
        private int myColLocationVisibleIndex;
        private int myColProjNoVisibleIndex;
        private int myColDeptNoVisibleIndex;
        private int myBatchNoVisibleIndex;
        private int myLocalChargesVisibleIndex;
        private int myForeignChargesVisibleIndex;
        private int myDutyVisibleIndex;
        private FormFontStylePreview myFontStylePreviewForm;
        private UCInquiry myUCInquiry;
        private RemarkName myRemarkName;
        private RemarkNameEntity myRemarkNameEntity;
        private CYDETOR.Application.UndoManager myMasterRecordUndo;
        private CYDETOR.Application.UndoManager myDetailRecordUndo;
        private CYDETOR.Application.UndoManager myPackageDetailRecordUndo;
        private ItemController myItemController;
        private MRUHelper myMRUHelperDescription;
        private MRUHelper myMRUHelperRef;
        private MRUHelper myMRUHelperRemark1;
        private MRUHelper myMRUHelperRemark2;
        private MRUHelper myMRUHelperRemark3;
        private MRUHelper myMRUHelperRemark4;
        private DocumentCarrier myDocCarrier;
        private bool myHasDeactivated;
        private bool myCanDrag;
        private bool myIsFinishLoadForm;
        private int myInProcessTempDocument;
        private bool mySaveInKIV;
        private bool myHasClosed;
        private bool myIsSerialNoEnable;
        private bool myIsItemPackageEnable;
        /// <summary>
        /// The note given to the constructor. The constructor stores it here instead of calling
        /// SetGoodsReceivedNote, while StartForm passes its note to SetGoodsReceivedNote and leaves
        /// this field unchanged, so after a reuse this still refers to the first note.
        /// </summary>
        private GoodsReceivedNote myPassInGoodsReceivedNote;
        private int myDisableAutoSaveCounter;
        private System.Collections.Hashtable myDisplayColumnsHashTable;
        private System.Collections.Hashtable myNoCustomDrawCellColumnsHashTable;
        /// <summary>
        /// Created once in the constructor with a log path taken from the first note's general
        /// setting; StartForm restarts and stops this same instance rather than making a new one.
        /// </summary>
        private CYDETOR.Misc.Profiler myProfiler;
        private bool myInFormLoading;
        private MyFilterOption myFilterOption;
        private bool myIsInstantInfoShown;
        private bool myFilterByLocation;
        /// <summary>
        /// Script object created once in the constructor for the first note's database setting;
        /// StartForm does not recreate it, even though it replaces myDBSetting.
        /// </summary>
        private ScriptObject myScriptObject;
        private bool myIsBeforeStartDate;
        private FormItemSearch myFormItemSearch;
        private bool myAllowDifferentGSTCurrencyRate;
        private bool myLockSerialNumFormEvent;
        /// <summary>
        /// Flags with no initializer start false.
        /// </summary>
        private bool myIsAllowRunTaxType;
        private IContainer components;
        private bool myHasUnlinkLookupEditEventHandlers;
        private System.Windows.Forms.Label labelCreditor;
        private System.Windows.Forms.Label label;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label7;
        private DevExpress.XtraTab.XtraTabControl tabControl1;
        private System.Windows.Forms.Label labelFax;
        private System.Windows.Forms.Label labelPhone;
        private System.Windows.Forms.Label labelAttention;
        private System.Windows.Forms.Label labelRemark4;
        private System.Windows.Forms.Label labelRemark3;
        private System.Windows.Forms.Label labelRefDoc;
        private System.Windows.Forms.Label labelRemark2;
        private System.Windows.Forms.Label labelRemark1;
        private System.Windows.Forms.Label labelRef;
        private System.Windows.Forms.Label labelDescription;
        private GroupControl groupBoxCusInfo;
        private GroupControl groupBoxDocInfo;
        private DevExpress.XtraTab.XtraTabPage tabPageMain;
        private DevExpress.XtraTab.XtraTabPage tabPageMoreHeader;
        private PanelControl panelHeader;
        private PanelControl panelFooter_Parent;
        private PanelControl panelFooter_Right;
        private PanelControl panelFooter2;
        private PanelControl panelFooter3;
        private PanelControl panelFooter1;
        private PanelControl panelTotal;
        private System.Windows.Forms.Label labelTotal;
        private PanelControl panelBottom;
        private SimpleButton sbtnDown;
        private SimpleButton sbtnUp;
        private System.Windows.Forms.Label labelNetTotal;
        private System.Windows.Forms.Label labelCaptionFooter3;
        private System.Windows.Forms.Label labelCaptionFooter2;
        private System.Windows.Forms.Label labelCaptionFooter1;
        private DevExpress.XtraTab.XtraTabPage tabPageNote;
        private DevExpress.XtraTab.XtraTabPage tabPageExtLink;
        private TextEdit textEditCreditorName;
        private TextEdit textEditInvAddr1;
        private TextEdit textEditInvAddr2;
        private TextEdit textEditInvAddr3;
        private TextEdit textEditInvAddr4;
        private LookUpEdit lookUpEditCreditorCode;
        private TextEdit textEditDocNo;
        private LookUpEdit lookUpEditDisplayTerm;
        private LookUpEdit lookUpEditAgent;
        private DateEdit dateEditDocDate;
        private CalcEdit calcEditNetTotal;
        private CalcEdit calcEditFooter3Amt;
        private CalcEdit calcEditFooter2Amt;
        private CalcEdit calcEditFooter1Amt;
        private CalcEdit calcEditTotal;
        private TextEdit textEditFax1;
        private TextEdit textEditPhone1;
        private TextEdit textEditAttention;
        private TextEdit textEditRefDocNo;
        private GridControl gridControlDetail;
        private SimpleButton sbtnDiscount;
        private SimpleButton sbtnGroupTotal;
        private System.Windows.Forms.Label labelParamCaption1;
        private System.Windows.Forms.Label labelParamCaption2;
        private System.Windows.Forms.Label labelParamCaption3;
        private System.Windows.Forms.Label labelTaxTypeFooter1;
        private System.Windows.Forms.Label labelTaxTypeFooter2;
        private System.Windows.Forms.Label labelTaxTypeFooter3;
        private PanelControl panelFooter4_Tax;
        private System.Windows.Forms.Label labelTax;
        private LookUpEdit lookUpEdit_TaxTypeFooter2;
        private LookUpEdit lookUpEdit_TaxTypeFooter3;
        private LookUpEdit lookUpEdit_TaxTypeFooter1;
        private CalcEdit calcEditTax;
        private CheckEdit chkedtSaveNew;
        private CYDETOR.Controls.MemoEdit memoEditNote;
        private SimpleButton sbtnCancel;
        private System.Windows.Forms.Label lblCancelled;
        private SimpleButton sbtnItemSearch;
        private SimpleButton sbtnInsertBefore;
        private ExternalLinkBox externalLinkBox1;
        private PanelControl panel1;
        private PanelControl panelNetTotal;
        private CheckEdit checkEdit_Transferable;
        private SimpleButton sbtnDeleteDTL;
        private SimpleButton sbtnAddDTL;
        private BarDockControl barDockControlTop;
        private BarDockControl barDockControlBottom;
        private BarDockControl barDockControlLeft;
        private BarDockControl barDockControlRight;
        private TextEdit textEditFooter1Param;
        private TextEdit textEditFooter2Param;
        private TextEdit textEditFooter3Param;
        private SimpleButton sbtnShowInstantInfo;
        private ImageList imageList_notePadIcon;
        private ImageList imageList1;
        private SimpleButton sbtnRangeSet;
        private SimpleButton sbtnUndo;
        private SimpleButton sbtnSelectAll;
        private MRUEdit mruEditDescription;
        private MRUEdit mruEdit_Ref;
        private MRUEdit mruEdit_Remark1;
        private MRUEdit mruEdit_Remark2;
        private MRUEdit mruEdit_Remark3;
        private MRUEdit mruEdit_Remark4;
        private System.Windows.Forms.Label label1;
        private TextEdit textEdit_SupplierDONo;
        private SimpleButton sbtnLandedCost;
        private LookUpEdit lookUpEdit_Branch;
        private System.Windows.Forms.Label label4;
        private LookUpEdit luEdtDocNoFormat;
        private PanelControl panelControl1;
        private SimpleButton sbtnCancelDoc;
        private SimpleButton sbtnDelete;
        private SimpleButton sbtnEdit;
        private SimpleButton sbtnSavePreview;
        private SimpleButton sbtnSave;
        private SimpleButton sbtnSavePrint;
        private System.Windows.Forms.Label lblShipInfo;
        private TextEdit txtEdtShipInfo;
        private System.Windows.Forms.Label label12;
        private LookUpEdit lkpEdtShipVia;
        private SplitterControl splitterControl1;
        private System.Windows.Forms.Timer timer1;
        private CYDETOR.Controls.Navigator navigator1;
        private SimpleButton sbtnSerialNo;
        private SimpleButton sbtnFindCreditor;
        private CYDETOR.TelroNex.Controls.PrintButton btnPrint;
        private CYDETOR.TelroNex.Controls.PreviewButton btnPreview;
        private SimpleButton sbtnItemPackage;
        private CYDETOR.TelroNex.Stock.ScanBarcodeControl scanBarcodeControl1;
        private LookUpEdit lookUpEdit_PurchaseLocation;
        private System.Windows.Forms.Label lblPurchaseLocation;
        private SimpleButton sbtnFontStyle;
        private SimpleButton sbtnLeftIndent;
        private SimpleButton sbtnRightIndent;
        private PanelControl panelToTaxCurrencyRate;
        private System.Windows.Forms.Label labelTaxCurrency;
        private System.Windows.Forms.Label labelToTaxCurrency;
        private CalcEdit calcEditToTaxCurrencyRate;
        private System.Windows.Forms.Label labelToTaxCurrencyRate;
        private System.Windows.Forms.Label labelTaxableAmt;
        private CalcEdit calcEditTaxableAmt;
        private GridView gvDetail;
        private GridColumn colMainItem;
        private GridColumn colNumbering;
        private GridColumn colItemCode;
        private GridColumn colLocation;
        private GridColumn colDescription;
        private GridColumn colFurtherDescription;
        private GridColumn colDeliveryDate;
        private GridColumn colProjNo;
        private GridColumn colDeptNo;
        private GridColumn colUOM;
        private GridColumn colQty;
        private GridColumn colRate;
        private GridColumn colSmallestQty;
        private GridColumn colUnitPrice;
        private GridColumn colDiscount;
        private GridColumn colDiscountAmt;
        private GridColumn colTaxType;
        private GridColumn colTax;
        private GridColumn colSubTotal;
        private GridColumn colTransferable;
        private GridColumn colPrintOut;
        private GridColumn colAddToSubTotal;
        private GridColumn colFromDocType;
        private GridColumn colFromDocNo;
        private GridColumn colFromDocDtlKey;
        private RepositoryItemLookUpEdit repItemLkEdt_ItemCode;
        private RepositoryItemLookUpEdit repItemLkEdt_ProjNo;
        private RepositoryItemLookUpEdit repItemLkEdt_DeptNo;
        private RepositoryItemLookUpEdit repItemLkEdt_Location;
        private RepositoryItemLookUpEdit repItemLkEdt_TaxType;
        private GridColumn colSeq;
        private RepositoryItemLookUpEdit repItemLkEdt_UOM;
        private RepositoryItemButtonEdit repItemBtnEdt_FurtherDescription;
        private BarManager barManager1;
        private Bar bar1;
        private BarButtonItem barButtonItem2;
        private BarButtonItem barButtonItem3;
        private BarSubItem barSubItem2;
        private BarButtonItem bbiCopyFromOtherGoodsReceivedNote;
        private BarButtonItem bbiCopyToNewGoodsReceivedNote;
        private BarSubItem barSubItem3;
        private BarButtonItem barButtonItem1;
        private BarButtonItem barBtnTransferFromRQ;
        private BarButtonItem barButtonItem5;
        private BarSubItem barSubItem5;
        private BarButtonItem barButtonItem8;
        private BarButtonItem barButtonItem9;
        private BarButtonItem barItemCopyWholeDocument;
        private BarButtonItem barItemCopySelectedDetails;
        private BarButtonItem barItemPasteWholeDocument;
        private BarButtonItem barItemPasteItemDetailOnly;
        private GridColumn colLocalSubTotal;
        private GridColumn colFOCQty;
        private BarButtonItem barBtnTransferFromPO;
        private GridColumn colOurPONo;
        private GridColumn colOurPODate;
        private GridColumn colBatchNo;
        private RepositoryItemLookUpEdit repItemLkEdt_BatchNo;
        private BarButtonItem iUndoMaster;
        private BarSubItem barSubItem6;
        private BarButtonItem barButtonItem7;
        private BarButtonItem barButtonItem10;
        private BarButtonItem barButtonItem11;
        private BarButtonItem barButtonItem12;
        private BarButtonItem barButtonItem13;
        private BarButtonItem barButtonItem14;
        private GridColumn colForeignCharges;
        private GridColumn colLocalCharges;
        private GridColumn colDuty;
        private BarButtonItem barBtnItem_ApplyAddress;
        private BarCheckItem bChkItmPostToStock;
        private GridColumn colSmallestUnitPrice;
        private GridColumn colUserUOM;
        private BarSubItem barSubItem1;
        private BarButtonItem barBtnCheckTransferToStatus;
        private BarButtonItem barBtnSaveInKIV;
        private GridColumn colSerialNoList;
        private GridView gvPackageDetail;
        private GridColumn colDetailItemCode;
        private GridColumn colDetailDescription;
        private GridColumn colDetailFurtherDescription;
        private GridColumn colDetailUOM;
        private GridColumn colDetailSubQty;
        private GridColumn colDetailUnitPrice;
        private GridColumn colDetailSeq;
        private GridColumn colDetailBatchNo;
        private GridColumn colDetailPrintOut;
        private GridColumn colDetailLocalCharges;
        private GridColumn colDetailForeignCharges;
        private GridColumn colDetailDuty;
        private RepositoryItemCheckEdit repItemCkEdt_General;
        private GridColumn colLocalTax;
        private BarSubItem barSubItem4;
        private BarButtonItem bbiPastEntry;
        private GridColumn colSubTotalExTax;
        private GridColumn colEstimatedDeliveryDate;
        private GridColumn colCNAmt;
        private GridColumn colDetailCNAmt;
        private GridColumn colTaxableAmt;
        private GridColumn colTaxAdjustment;
        private GridColumn colFullTransferOption;
        private GridColumn colDetailTaxableAmt;
        private GridColumn colDetailTaxAdjustment;
        private BarButtonItem barItemCopyAsTabDelimitedText;
        private GridColumn colExtraDiscountAmt;
        private BarCheckItem bChkItmCalcDiscountOnUnitPrice;
        private System.Windows.Forms.Label labelAccountSuspended;
        private System.Windows.Forms.Timer timer2;
        private GridColumn colDetailProjNo;
        private GridColumn colDetailDeptNo;
        private BarButtonItem barBtnShowTaxSummary;
        private GridColumn colSubTotalWithTax;
        private CheckEdit ckEdtInclusiveTax;
        private GridColumn colDetailExtraDiscountAmt;
        private GridColumn colDetailTaxType;
        private GridColumn colDetailTax;
        private GridColumn colDetailLocalTax;
        private PanelControl panelLocalNetTotal;
        private System.Windows.Forms.Label labelLocalNetTotal;
        private CalcEdit calcEditLocalNetTotal;
        private LookUpEdit lookUpEditCurrency;
        private CalcEdit calcEditCurrencyRate;
        private System.Windows.Forms.Label labelRate;
        private TextEdit textEditCurrencyCode;
        private System.Windows.Forms.Label labelCurrency;
        private GridColumn colDetailTaxRate;
        private GridColumn colTaxRate;
        private System.Windows.Forms.Label labelTaxRateFooter3;
        private TextEdit textEditFooter3TaxRate;
        private System.Windows.Forms.Label labelTaxRateFooter2;
        private TextEdit textEditFooter2TaxRate;
        private System.Windows.Forms.Label labelTaxRateFooter1;
        private TextEdit textEditFooter1TaxRate;
        private GridColumn colDetailLocalTaxAdjustment;
        private GridColumn colLocalTaxAdjustment;
        private BarSubItem barSubItemRoundingMethod;
        private BarCheckItem barChkItmWholeDocument_Ver1;
        private BarCheckItem barChkItmWholeDocument_Ver2;
        private BarCheckItem barChkItmLineByLine_Ver1;
        private BarCheckItem barChkItmWholeDocument_Ver3;
        private BarCheckItem barChkItmLineByLine_Ver2;
        /// <summary>
        /// One of the two bool fields given an explicit initial value of true, along with
        /// myIsEnabledLandedCost; every other bool flag in the class starts false.
        /// </summary>
        private bool myLastValidationSuccess = true;
        /// <summary>
        /// Running totals; with no initializer each starts at zero.
        /// </summary>
        private decimal myTotalOfTax;
        private decimal myTotalOfLocalTax;
        private decimal myTotalOfSubTotalExTax;
        private decimal myTotalOfSubTotalWithTax;
        private bool myIsEnabledLandedCost = true;
        private decimal myTotalOfQty;
        private decimal myTotalOfFOCQty;
        private decimal myTotalOfSmallestQty;
        private decimal myTotalOfTaxableAmt;
        private decimal myTotalOfSubTotal;
        private decimal myTotalOfLocalSubTotal;
        private decimal myTotalOfLocalTotalCost;
        private decimal myTotalOfDiscountAmt;
        /// <summary>
        /// The constructor guarantees a non-null value here; StartForm assigns its argument
        /// directly, without repeating that check.
        /// </summary>
        private FormGoodsReceivedNoteEditOption myEditOption;
        /// <summary>
        /// Decimal, general and authentication settings, obtained in the constructor through
        /// GetOrCreate for myDBSetting; they are protected so derived forms can read them, and
        /// StartForm does not refresh them.
        /// </summary>
        protected CYDETOR.TelroNex.Settings.DecimalSetting myDecimalSetting;
        protected CYDETOR.TelroNex.Settings.GeneralSetting myGeneralSetting;
        protected CYDETOR.TelroNex.Authentication.UserAuthentication myUserAuthentication;
        /// <summary>
        /// Created empty at construction, so code reading it never finds it null.
        /// </summary>
        private List<long> mySerialNumDtlKeyList = new List<long>();
        /// <summary>
        /// Created empty at construction; being a Stack, the last GridView pushed is the first one
        /// popped.
        /// </summary>
        private Stack<GridView> myBeginUpdateGridViewStack = new Stack<GridView>();

        /// <summary>
        /// Chains to the two-argument constructor with a fresh default edit option, so its
        /// editOption null check cannot fail through this path.
        /// </summary>
        public FormGoodsReceivedNoteEntry(GoodsReceivedNote goodsReceivedNote) : this(goodsReceivedNote, new FormGoodsReceivedNoteEditOption())
        {
        }

        /// <summary>
        /// Order matters here: arguments are checked first, then the profiler starts, then the
        /// controls are built, then anything that needs myDBSetting runs after that field is set,
        /// and the script hooks run only once the form is fully wired.
        /// </summary>
        public FormGoodsReceivedNoteEntry(GoodsReceivedNote goodsReceivedNote, FormGoodsReceivedNoteEditOption editOption)
        {
            // Checked before anything else, because the next statement dereferences
            // goodsReceivedNote.GeneralSetting; a null note therefore raises ArgumentNullException
            // here and not a NullReferenceException later.
            if (goodsReceivedNote == null)
            {
                throw new ArgumentNullException("goodsReceivedNote");
            }
            // Checked before any field is assigned, so a bad call leaves no half-built state in
            // this instance.
            if (editOption == null)
            {
                throw new ArgumentNullException("editOption");
            }
            this.myEditOption = editOption;
            // The profiler is created and started before InitializeComponent, so its timing covers
            // building the controls as well.
            this.myProfiler = new CYDETOR.Misc.Profiler("Goods Received Note", goodsReceivedNote.GeneralSetting.GetProfilerLogPath());
            this.myProfiler.Start();
            this.InitializeComponent();
            // Called right after InitializeComponent, before any of the form's own setup touches
            // the controls.
            System.Windows.Forms.FormUtils.AfterInitializeComponent(this);
            // Both values come from the note's command, so the form works through the same
            // DBSetting and DBReg objects as the document it edits.
            this.myDBSetting = goodsReceivedNote.Command.DBSetting;
            this.myDBReg = goodsReceivedNote.Command.DBReg;
            // Must follow the myDBSetting assignment because CreateObject takes it; the object is
            // used again at the end of the constructor to run OnFormInitialize.
            this.myScriptObject = ScriptManager.CreateObject(this.myDBSetting, "GoodsReceivedNoteEditForm");
            this.InitHashTables();
            // Each GetOrCreate call receives myDBSetting, which has just been set above.
            this.myDecimalSetting = DecimalSetting.GetOrCreate(this.myDBSetting);
            this.myGeneralSetting = GeneralSetting.GetOrCreate(this.myDBSetting);
            this.myUserAuthentication = UserAuthentication.GetOrCreate(this.myDBSetting);
            // Read only here; a later StartForm with a note from another database keeps this
            // value.
            this.myAllowDifferentGSTCurrencyRate = this.myDBReg.GetBoolean(new CYDETOR.TelroNex.RegistryID.Misc.AllowDifferentGSTCurrencyRate());
            // Also called in StartForm, after myDBSetting and myDBReg have been replaced there.
            this.SetUseLookupEditToInputItemCode();
            this.myPassInGoodsReceivedNote = goodsReceivedNote;
            this.myGoodsReceivedNoteListingReport = GoodsReceivedNoteListingReport.Create(this.myDBSetting);
            // The helper receives the form, the values 0 and 2, and the seventeen detail toolbar
            // buttons in the order shown; the instance is not kept in a field, so only its
            // constructor takes effect.
            new CYDETOR.TelroNex.Controls.AlignLeftHelper(this, 0, 2, new Control[] { this.sbtnAddDTL, this.sbtnInsertBefore, this.sbtnDeleteDTL, this.sbtnUp, this.sbtnDown, this.sbtnUndo, this.sbtnSelectAll, this.sbtnRangeSet, this.sbtnLeftIndent, this.sbtnRightIndent, this.sbtnFontStyle, this.sbtnGroupTotal, this.sbtnDiscount, this.sbtnItemSearch, this.sbtnItemPackage, this.sbtnLandedCost, this.sbtnSerialNo });
            // ForceInitialize makes the DevExpress grid finish initialising now, so its views and
            // columns exist before InitRemark, InitMRUHelper and SetupLookupEdit run.
            this.gridControlDetail.ForceInitialize();
            this.InitRemark();
            this.InitMRUHelper();
            this.SetupLookupEdit();
            // The print and preview buttons get the same report type string and the same
            // DBSetting, so both work from one report type for the same database.
            this.btnPrint.ReportType = "Goods Received Note Document";
            this.btnPrint.SetDBSetting(this.myDBSetting);
            this.btnPreview.ReportType = "Goods Received Note Document";
            this.btnPreview.SetDBSetting(this.myDBSetting);
            // The note editor also needs the database setting before it is used.
            this.memoEditNote.SetDBSetting(this.myDBSetting);
            // Attaches a help topic to the form through a new WinForms HelpProvider; the provider
            // is not stored in a field.
            CYDETOR.TelroNex.Help.HelpProvider.SetHelpTopic(new System.Windows.Forms.HelpProvider(), this, "Goods_Received_Note.htm#pur008");
            // One event-args instance carries this form and the note; the same object goes to both
            // script calls, so anything the first script sets on it is visible to the second.
            FormGoodsReceivedNoteEntry.FormInitializeEventArgs e = new FormGoodsReceivedNoteEntry.FormInitializeEventArgs(this, goodsReceivedNote);
            // The explicit Type array selects the OnFormInitialize overload taking
            // FormInitializeEventArgs. The form-level script runs first, then the script object
            // carried by the note itself.
            this.myScriptObject.RunMethod("OnFormInitialize", new Type[] { e.GetType() }, new object[] { e });
            goodsReceivedNote.ScriptObject.RunMethod("OnFormInitialize", new Type[] { e.GetType() }, new object[] { e });
            // Logged last, after the script hooks, so it is recorded only once construction has
            // fully succeeded.
            this.LogActivity(this.myDBSetting, goodsReceivedNote);
        }

        /// <summary>
        /// Private entry point that reconfigures an existing instance for another note, mirroring
        /// the one-argument constructor.
        /// </summary>
        [CYDETOR.Application.StartThreadForm]
        private void StartForm(GoodsReceivedNote goodsReceivedNote)
        {
            // Passes a fresh default edit option, as the one-argument constructor does.
            this.StartForm(goodsReceivedNote, new FormGoodsReceivedNoteEditOption());
        }

        /// <summary>
        /// Does the main work of reopening the form: unlike the constructor it loads local settings
        /// and calls SetGoodsReceivedNote, and it does not repeat control, lookup, script or help
        /// setup.
        /// </summary>
        [CYDETOR.Application.StartThreadForm]
        private void StartForm(GoodsReceivedNote goodsReceivedNote, FormGoodsReceivedNoteEditOption editOption)
        {
            // Restarts the profiler the constructor created; the Stop call below ends this timing.
            this.myProfiler.Start();
            // Replaced on every call, so the edit option, database setting and registry always
            // belong to the note now being opened.
            this.myEditOption = editOption;
            this.myDBSetting = goodsReceivedNote.Command.DBSetting;
            this.myDBReg = goodsReceivedNote.Command.DBReg;
            // Runs again after myDBSetting and myDBReg have been replaced, so it reflects the new
            // note's database.
            this.SetUseLookupEditToInputItemCode();
            // Called only on this path, not in the constructor.
            this.LoadLocalSetting();
            this.myGoodsReceivedNoteListingReport = GoodsReceivedNoteListingReport.Create(this.myDBSetting);
            // The note is loaded only after the settings and listing report above are in place.
            this.SetGoodsReceivedNote(goodsReceivedNote);
            // Stops timing after the note is loaded, labelled with a localized string; the empty
            // object array means no format arguments.
            this.myProfiler.Stop(CYDETOR.Localization.Localizer.GetString(GoodsReceivedNoteStringId.Code_SubsequentOpenEditWindow, new object[0]));
            // Logged each time the form is reused, just as in the constructor.
            this.LogActivity(this.myDBSetting, goodsReceivedNote);
        }
    }
}
