/*
 * Declares the state shared by the POS cash sale entry form's partial halves: settings and command
 * objects, the edited CashSale, lookup editor builders, undo and most-recently-used helpers,
 * running decimal totals, recorded grid column positions, and the form's controls, grid columns
 * and bar items. The only member that runs code is the single-argument constructor, which chains
 * to the two-argument constructor with a fresh edit option object. Fields with initializers get
 * their values before any constructor body runs. Every other field starts at its type default of
 * null, false or 0 until assigned. Because the class is partial, every field here is one shared
 * instance field across the whole form, and the event argument classes nested in the form can read
 * even the private ones.
 */
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using CYDETOR.Application;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.Scripting;
using CYDETOR.TelroNex.Settings;
using CYDETOR.TelroNex.Stock;
using CYDETOR.TelroNex.Stock.Item;
using CYDETOR.TelroNex.XtraUtils;
using CYDETOR.TelroNex.XtraUtils.LookupEditBuilder;
using CYDETOR.Controls;
using CYDETOR.Data;
using CYDETOR.Misc;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraTab;
using MyFilterOption = CYDETOR.TelroNex.Invoicing.Sales.CashSale.FormCashSaleEntry.MyFilterOption;

namespace CYDETOR.TelroNex.Invoicing.Sales.CashSale
{
    public partial class FormPOSCashSaleEntry : DevExpress.XtraEditors.XtraForm
	{
        /// <summary>
        /// The full name fixes which DBRegistry is meant, whatever other namespaces the using
        /// directives bring in.
        /// </summary>
        private CYDETOR.Data.DBRegistry myDBReg;
        private bool myUseLookupEditToInputItemCode;
        /// <summary>
        /// Like the other bool flags with no initializer, it starts false when the form is built.
        /// </summary>
        private bool mySkipExecuteFormActivated;
        private CashOption myCashSaleOption;
        private CustomizeGridLayout myGridLayout;
        /// <summary>
        /// The main detail grid and the package grid each get their own layout field rather than
        /// sharing one.
        /// </summary>
        private CustomizeGridLayout myPackageGridLayout;
        /// <summary>
        /// FormEventArgs.DBSetting returns this field, so add-on handlers see the form's own
        /// setting object. A nested class may read a private field of its enclosing class.
        /// </summary>
        private DBSetting myDBSetting;
        private CashSaleListingReport myCaseSalesListingCommand;
        private CashSaleCommand myCashSaleCommand;
        /// <summary>
        /// The event argument classes take their CashSale through their constructors and do not
        /// read this field. The document they expose is whichever one their creator passes in.
        /// </summary>
        private CashSale myCashSale;
        /// <summary>
        /// A second CashSale reference kept in its own field. It reads null until assigned.
        /// </summary>
        private CashSale myPassInCashSale;
        /// <summary>
        /// Each lookup edit builder below is null until assigned, so any use of one before setup
        /// would meet null.
        /// </summary>
        private ItemBatchLookupEditBuilder myBatchNoLookupEdit;
        private BranchAddressLookupEditBuilder myBranchAddressLookupEdit;
        private SalesCurrencyLookupEditBuilder mySalesCurrencyLookupEditBuilder;
        private PurchaseCurrencyLookupEditBuilder myPurchaseCurrencyLookupEditBuilder;
        private MemberLookupEditBuilder myBonusPointLookupEdit;
        private TaxDocNoFormatLookupEditBuilder myTaxDocNoFormatLookupEditBuilder;
        private bool myIsGetItemData;
        /// <summary>
        /// A DataSet reference that stays null until something stores one here.
        /// </summary>
        private DataSet myLastDragDataSet;
        /// <summary>
        /// These visible indexes are plain ints and read 0 until assigned. Since 0 is also the
        /// first visible position, a zero here does not show that a position was never recorded.
        /// </summary>
        private int myColLocationVisibleIndex;
        private int myColProjNoVisibleIndex;
        private int myColDeptNoVisibleIndex;
        private int myColBatchNoVisibleIndex;
        private int myColBonusPointVisibleIndex;
        private int myColIsCalcBonusPointVisibleIndex;
        private int myColConsignmentVisibleIndex;
        /// <summary>
        /// These two remark fields read null until assigned, like every other reference field here
        /// without an initializer.
        /// </summary>
        private RemarkName myRemarkName;
        private RemarkNameEntity myRemarkNameEntity;
        /// <summary>
        /// Three undo managers are kept, one for each record area named here, rather than one
        /// shared history.
        /// </summary>
        private UndoManager myMasterRecordUndo;
        private UndoManager myDetailRecordUndo;
        private UndoManager myPackageDetailRecordUndo;
        private ItemController myItemController;
        /// <summary>
        /// There is one MRUHelper per MRU editor: description, reference and the four remarks. That
        /// makes six, matching the six MRUEdit controls declared further down.
        /// </summary>
        private MRUHelper myMRUHelperDescription;
        private MRUHelper myMRUHelperRef;
        private MRUHelper myMRUHelperRemark1;
        private MRUHelper myMRUHelperRemark2;
        private MRUHelper myMRUHelperRemark3;
        private MRUHelper myMRUHelperRemark4;
        private FormFontStylePreview myFontStylePreviewForm;
        private CYDETOR.TelroNex.Inquiry.UserControls.UCInquiryCSGN myUCInquiry;
        private CYDETOR.TelroNex.DragDrop.DocumentCarrier myDocCarrier;
        /// <summary>
        /// Holds the consignment carriers in one collection object rather than in separate fields.
        /// </summary>
        private ConsignmentCarrierCollection myConsignmentCollection;
        private bool myIsFinishLoadForm;
        private bool myHasDeactivated;
        /// <summary>
        /// The explicit false matches the bool default; the flag starts off.
        /// </summary>
        private bool myCanDrag = false;
        /// <summary>
        /// This is an int, not a bool, so it can hold values beyond on and off. It reads 0 until
        /// assigned.
        /// </summary>
        private int myInProcessTempDocument;
        /// <summary>
        /// The explicit false is the same as the bool default.
        /// </summary>
        private bool mySaveInKIV = false;
        /// <summary>
        /// These feature switches cover item packages, serial numbers, bonus points at master and
        /// at detail level, and bar codes. Each starts false until assigned.
        /// </summary>
        private bool myIsItemPackageEnable;
        private bool myIsSerialNoEnable;
        private bool myIsBonusPointEnable;
        private bool myIsDetailBonusPointEnable;
        private bool myEnableBarCode;
        /// <summary>
        /// Like the field above, this is an int rather than a bool, so it can hold a count. It
        /// starts at 0.
        /// </summary>
        private int myDisableAutoSaveCounter;
        /// <summary>
        /// Created by the field initializer, so it is non-null before any constructor body runs.
        /// Hashtable is non-generic: keys and values are object, and reading a missing key returns
        /// null rather than throwing.
        /// </summary>
        private Hashtable myDisplayColumnsHashTable = new Hashtable(); // remember which column(s) must be display
        /// <summary>
        /// Same rules as the table above: created at field initialization, object keys, null for a
        /// missing key.
        /// </summary>
        private Hashtable myNoCustomDrawCellColumnsHashTable = new Hashtable();
        /// <summary>
        /// Starts false. Code that checks it before anything sets it sees false.
        /// </summary>
        private bool myInFormLoading;
        /// <summary>
        /// MyFilterOption is the alias from the using directives and resolves to the type nested in
        /// FormCashSaleEntry, so this form holds the same filter option type as that form.
        /// </summary>
        private MyFilterOption myFilterOption;
        private Profiler myProfiler;
        /// <summary>
        /// Both flags here start false through explicit initializers that match the bool default.
        /// </summary>
        private bool myIsInstantInfoShown = false;
        private bool myFilterByLocation = false;
        // Scripting
        private ScriptObject myScriptObject;
        /// <summary>
        /// A flag with no initializer, so it starts false.
        /// </summary>
        private bool myIsBeforeStartDate;
        private FormItemSearch myFormItemSearch;
        private bool myAllowDifferentGSTCurrencyRate;
        /// <summary>
        /// Starts false through an explicit initializer, like the other serial-number-related flag
        /// above.
        /// </summary>
        private bool myLockSerialNumFormEvent = false;
        private bool myIsAllowRunTaxType;

        #region Protected Read-/Write-Only Properties
        /// <summary>
        /// Protected rather than private, so forms derived from this one can read and replace these
        /// settings objects.
        /// </summary>
        protected DecimalSetting myDecimalSetting;
        /// <summary>
        /// Both fields start null until assigned and, being protected, can be read by derived
        /// forms.
        /// </summary>
        protected GeneralSetting myGeneralSetting;
        protected CYDETOR.TelroNex.Authentication.UserAuthentication myUserAuthentication;
        #endregion

        #region Constructor, Destructor
        /// <summary>
        /// Chains to the two-argument constructor with a newly created edit option object, so a
        /// form built this way receives its own instance rather than one passed in by the caller.
        /// </summary>
        public FormPOSCashSaleEntry(CashSale cashSale)
            : this(cashSale, new FormPOSCashSaleEditOption())
		{
		}		
		#endregion

        #region Private Properties
        /// <summary>
        /// Assigned through the constructor chain rather than by a field initializer, so it has no
        /// value of its own before a constructor runs.
        /// </summary>
        private FormPOSCashSaleEditOption myEditOption;
        /// <summary>
        /// Running totals are decimal so sums of money stay exact in base ten. For example, 0.1m +
        /// 0.2m is exactly 0.3m, where double gives 0.30000000000000004. Each total reads zero
        /// until something assigns it, so an empty document also reads zero.
        /// </summary>
        private decimal myTotalOfTax = 0;
        /// <summary>
        /// Local tax is totalled beside myTotalOfTax, in the same way as the local-currency totals
        /// further down.
        /// </summary>
        private decimal myTotalOfLocalTax = 0;
        private decimal myTotalOfSubTotalExTax = 0;
        /// <summary>
        /// Kept apart from the ex-tax total above so both figures are available without deriving
        /// one from the other.
        /// </summary>
        private decimal myTotalOfSubTotalWithTax = 0;
        /// <summary>
        /// Starts at zero. A document with no detail rows therefore reads a quantity total of 0.
        /// </summary>
        private decimal myTotalOfQty = 0;
        /// <summary>
        /// Free quantity is totalled separately from the ordinary quantity total above it.
        /// </summary>
        private decimal myTotalOfFOCQty = 0;
        /// <summary>
        /// The quantity in the smallest unit has its own total. The grid likewise has separate
        /// colQty and colSmallestQty columns.
        /// </summary>
        private decimal myTotalOfSmallestQty = 0;
        /// <summary>
        /// The taxable amount is its own running total and is not folded into any other total here.
        /// </summary>
        private decimal myTotalOfTaxableAmt = 0;
        private decimal myTotalOfSubTotal = 0;
        /// <summary>
        /// Local-currency totals sit beside the document-currency ones, so each can be read without
        /// applying the currency rate again.
        /// </summary>
        private decimal myTotalOfLocalSubTotal = 0;
        private decimal myTotalOfLocalTotalCost = 0;
        /// <summary>
        /// This is the last of the running totals. Like the others, it is a decimal that starts at
        /// zero.
        /// </summary>
        private decimal myTotalOfDiscountAmt = 0;

        #endregion

        #region Private Properties

        /// <summary>
        /// Control fields are private to this form; because the class is partial, every part of it
        /// shares them.
        /// </summary>
        private XtraTabControl tabControl1;
        private System.Windows.Forms.Label labelDebtor;
        private System.Windows.Forms.Label label;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label labelExpiryDate;
        private XtraTabPage tabPageMain;
        private XtraTabPage tabPageMoreHeader;
        private System.Windows.Forms.Label labelFax;
        private System.Windows.Forms.Label labelPhone;
        private System.Windows.Forms.Label labelNo;
        private System.Windows.Forms.Label labelFax2;
        private System.Windows.Forms.Label labelPhone2;
        private System.Windows.Forms.Label labelContact;
        private System.Windows.Forms.Label labelDeliveryAddress;
        private System.Windows.Forms.Label labelAttention;
        private System.Windows.Forms.Label labelRemark4;
        private System.Windows.Forms.Label labelRemark3;
        private System.Windows.Forms.Label labelRefDoc;
        private System.Windows.Forms.Label labelRemark2;
        private System.Windows.Forms.Label labelRemark1;
        private System.Windows.Forms.Label labelRef;
        private System.Windows.Forms.Label labelDescription;
        private XtraTabPage tabPageNote;
        private XtraTabPage tabPageExtLink;
        private GroupControl groupBox3;
        private GroupControl groupBoxCusInfo;
        private GroupControl groupBoxSalesTaxExemp;
        private GroupControl groupBoxDocInfo;
        private TextEdit textEditDebtorName;
        private LookUpEdit lookUpEditDebtorCode;
        private TextEdit textEditDocNo;
        private DateEdit dateEditDocDate;
        /// <summary>
        /// The amount boxes are CalcEdit controls, which offer a calculator dropdown, while the
        /// text boxes around them are TextEdit.
        /// </summary>
        private CalcEdit calcEditLocalNetTotal;
        private CalcEdit calcEditCurrencyRate;
        private CalcEdit calcEditNetTotal;
        private CalcEdit calcEditFooter3Amt;
        private CalcEdit calcEditFooter2Amt;
        private CalcEdit calcEditFooter1Amt;
        private CalcEdit calcEditTotal;
        private TextEdit textEditSalesExemptionNo;
        private DateEdit dateEditSalesExemptionExpiryDate;
        private TextEdit textEditDeliverFax1;
        private TextEdit textEditDeliverPhone1;
        private TextEdit textEditDeliverAddr4;
        private TextEdit textEditDeliverAddr3;
        private TextEdit textEditDeliverAddr2;
        private TextEdit textEditDeliverAddr1;
        private TextEdit textEditDeliverContact;
        private TextEdit textEditFax1;
        private TextEdit textEditPhone1;
        private TextEdit textEditAttention;
        private TextEdit textEditRefDocNo;
        /// <summary>
        /// FormEventArgs.GridControl returns this field, so handlers work on the same grid object
        /// the user sees.
        /// </summary>
        private GridControl gridControlDetail;
        private TextEdit textEditCurrencyCode;
        /// <summary>
        /// FormEventArgs.HeaderPanel returns this panel, so add-on code can place or read header
        /// controls on the live form.
        /// </summary>
        private PanelControl panelHeader;
        private PanelControl panelFooter_Parent;
        private PanelControl panelFooter_Right;
        private PanelControl panelFooter2;
        private PanelControl panelFooter3;
        private PanelControl panelFooter1;
        private PanelControl panelTotal;
        private System.Windows.Forms.Label labelTotal;
        private PanelControl panelBottom;
        private SimpleButton sbtnDiscount;
        private SimpleButton sbtnGroupTotal;
        private System.Windows.Forms.Label labelParamCaption1;
        private System.Windows.Forms.Label labelParamCaption2;
        private System.Windows.Forms.Label labelParamCaption3;
        private System.Windows.Forms.Label labelTaxTypeFooter1;
        private System.Windows.Forms.Label labelTaxTypeFooter2;
        private System.Windows.Forms.Label labelTaxTypeFooter3;
        private PanelControl panelFooter4_Tax;
        private System.Windows.Forms.Label label_MasterTax;
        private LookUpEdit lookUpEdit_TaxTypeFooter2;
        private LookUpEdit lookUpEdit_TaxTypeFooter3;
        private LookUpEdit lookUpEdit_TaxTypeFooter1;
        private CalcEdit calcEditTax;
        /// <summary>
        /// A check box whose state is kept by the control itself, not by a separate bool field.
        /// </summary>
        private CheckEdit chkedtSaveNew;
        private CYDETOR.Controls.MemoEdit memoEditNote;
        private SimpleButton sbtnCancel;
        private System.Windows.Forms.Label lblCancelled;
        private System.Windows.Forms.Label labelRate;
        private System.Windows.Forms.Label labelCurrency;
        private System.Windows.Forms.Label labelLocalNetTotal;
        private System.Windows.Forms.Label labelCaptionFooter3;
        private System.Windows.Forms.Label labelCaptionFooter2;
        private System.Windows.Forms.Label labelCaptionFooter1;
        private SimpleButton sbtnItemSearch;
        private SimpleButton sbtnInsertBefore;
        private SimpleButton sbtnUp;
        private SimpleButton sbtnDown;
        private ExternalLinkBox externalLinkBox1;
        private PanelControl panel1;
        private PanelControl panelNetTotal;
        private PanelControl panelLocalNetTotal;
        private SimpleButton sbtnDeleteDTL;
        private SimpleButton sbtnAddDTL;
        /// <summary>
        /// Four dock controls, one for each side of the form. They are the areas where barManager1
        /// can dock its bars.
        /// </summary>
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private TextEdit textEditFooter1Param;
        private TextEdit textEditFooter3Param;
        private TextEdit textEditFooter2Param;
        private TextEdit textEdit_TotalBonusPoint;
        private SimpleButton sbtnShowInstantInfo;
        /// <summary>
        /// Two image lists are kept as separate fields, each with its own image collection.
        /// </summary>
        private System.Windows.Forms.ImageList imageList_notePadIcon;
        private System.Windows.Forms.ImageList imageList1;
        private SimpleButton sbtnRangeSet;
        private SimpleButton sbtnSelectAll;
        private SimpleButton sbtnUndo;
        private MRUEdit mruEditDescription;
        private MRUEdit mruEdit_Ref;
        private MRUEdit mruEdit_Remark1;
        private MRUEdit mruEdit_Remark2;
        private MRUEdit mruEdit_Remark3;
        private MRUEdit mruEdit_Remark4;
        private SimpleButton sbtnTotalCost;
        private LookUpEdit luEdtDocNoFormat;
        /// <summary>
        /// A barcode scanning control, held beside myEnableBarCode, which starts false.
        /// </summary>
        private ScanBarcodeControl scanBarcodeControl1;
        private PanelControl panelControl1;
        private SimpleButton sbtnCancelDoc;
        private SimpleButton sbtnDelete;
        private SimpleButton sbtnEdit;
        private XtraTabPage tabPageMoreHeader2;
        private LookUpEdit lkpEdtBonusPointAccNo;
        private System.Windows.Forms.Label lblBonusPointAccNo;
        /// <summary>
        /// A splitter control that lets the user resize the areas on either side of it at run time.
        /// </summary>
        private SplitterControl splitterControl1;
        /// <summary>
        /// System.Windows.Forms.Timer raises Tick on the UI thread, so its handler can touch
        /// controls directly without marshalling.
        /// </summary>
        private System.Windows.Forms.Timer timer1;
        private Navigator navigator1;
        private SimpleButton sbtnSerialNo;
        private SimpleButton sbtnItemPackage;
        private SimpleButton sbtnFindDebtor;
        /// <summary>
        /// The print and preview buttons use fully qualified names, so they resolve to the
        /// project's control types and not to any same-named types from the imports.
        /// </summary>
        private CYDETOR.TelroNex.Controls.PrintButton printButton1;
        private CYDETOR.TelroNex.Controls.PreviewButton previewButton1;
        private LookUpEdit lookUpEditCurrency;
        /// <summary>
        /// Payment buttons for cash, credit card and multiple payments. Each is its own
        /// SimpleButton field, and sbtnCreditSale further down is another.
        /// </summary>
        private SimpleButton sbtnCash;
        private SimpleButton sbtnCreditCard;
        private SimpleButton sbtnMultiPayment;
        private PanelControl panelControl2;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label label12;
        private TextEdit textEditChanges;
        private TextEdit textEditFinalTotal;
        private SimpleButton sbtnCreditSale;
        private System.Windows.Forms.Label labelTotalBonusPoint;
        private SimpleButton sbtnLeftIndent;
        private SimpleButton sbtnRightIndent;
        private SimpleButton sbtnFontStyle;
        private LookUpEdit lookUpEdit_SalesLocation;
        private System.Windows.Forms.Label lblSalesLocation;
        private System.Windows.Forms.Label label8;
        private TextEdit txtEdtShipInfo;
        private System.Windows.Forms.Label label9;
        private LookUpEdit lkpEdtShipVia;
        private LookUpEdit lookUpEdit_Branch;
        private System.Windows.Forms.Label label1;
        private TextEdit textEditInvAddr4;
        private TextEdit textEditInvAddr3;
        private TextEdit textEditInvAddr2;
        private LookUpEdit lookUpEditDisplayTerm;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label7;
        private LookUpEdit lookUpEditAgent;
        private TextEdit textEditInvAddr1;
        private GroupControl groupControlNetTotal;
        private GroupControl groupControlUnitPrice;
        private GroupControl groupControlItemDescription;
        /// <summary>
        /// These three editors show values for the item line apart from the grid: its description,
        /// its unit price and an outstanding amount.
        /// </summary>
        private TextEdit edtItemDescription;
        private TextEdit edtUnitPrice;
        private CalcEdit edtOutstanding;
        private System.Windows.Forms.Label lblOutstanding;
        private PanelControl panelFinalTotal;
        private System.Windows.Forms.Label label14;
        /// <summary>
        /// The rounding adjustment box sits next to the final total box. The ckEdtIsRoundAdj check
        /// box further down is declared separately.
        /// </summary>
        private CalcEdit calcEditRoundAdj;
        private System.Windows.Forms.Label label4;
        private CalcEdit calcEditFinalTotal;
        private PanelControl panelToTaxCurrencyRate;
        private System.Windows.Forms.Label labelTaxCurrency;
        private System.Windows.Forms.Label labelToTaxCurrency;
        private CalcEdit calcEditToTaxCurrencyRate;
        private System.Windows.Forms.Label labelToTaxCurrencyRate;
        private System.Windows.Forms.Label label_MasterTotalTax;        
        /// <summary>
        /// This is the main detail grid view. Its columns are the col fields that follow, without
        /// the Detail prefix.
        /// </summary>
        private GridView gvDetail;
        private GridColumn colMainItem;
        private GridColumn colNumbering;
        private GridColumn colPrintOut;
        private GridColumn colItemCode;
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
        private GridColumn colDescription;
        private GridColumn colLocation;
        private GridColumn colFurtherDescription;
        private GridColumn colProjNo;
        private GridColumn colYourPONo;
        private GridColumn colYourPODate;
        private GridColumn colDeliveryDate;
        private GridColumn colDeptNo;
        private GridColumn colTransferable;
        private GridColumn colAddToSubTotal;
        private GridColumn colFromDocType;
        private GridColumn colFromDocNo;
        private GridColumn colFromDocDtlKey;
        /// <summary>
        /// The tariff code lookup item and the tariff and sales exemption columns are declared with
        /// the event argument classes, not in this list.
        /// </summary>
        private RepositoryItemLookUpEdit repItemLkEdt_ItemCode;
        private RepositoryItemLookUpEdit repItemLkEdt_ProjNo;
        private RepositoryItemLookUpEdit repItemLkEdt_DeptNo;
        private RepositoryItemLookUpEdit repItemLkEdt_Location;
        /// <summary>
        /// In DevExpress, a repository item holds shared editor settings that a grid column uses as
        /// its in-place editor. One item can serve several columns.
        /// </summary>
        private RepositoryItemLookUpEdit repItemLkEdt_TaxType;
        private GridColumn colSeq;
        private RepositoryItemLookUpEdit repItemLkEdt_UOM;
        private RepositoryItemButtonEdit repItemBtnEdt_FurtherDescription;
        /// <summary>
        /// The bar manager owns the bars and bar items declared around it. Items such as
        /// bbiCopyToNewCashSale are fields so code can reach them directly.
        /// </summary>
        private DevExpress.XtraBars.BarManager barManager1;
        private DevExpress.XtraBars.Bar bar1;
        private DevExpress.XtraBars.BarButtonItem barButtonItem2;
        private DevExpress.XtraBars.BarButtonItem barButtonItem3;
        private DevExpress.XtraBars.BarSubItem barSubItem2;
        /// <summary>
        /// These two copy items share the CashSale names used by
        /// AfterCopyFromOtherDocumentEventArgs and AfterCopyToNewDocumentEventArgs, each of which
        /// holds the source CashSale.
        /// </summary>
        private DevExpress.XtraBars.BarButtonItem bbiCopyFromOtherCashSale;
        private DevExpress.XtraBars.BarButtonItem bbiCopyToNewCashSale;
        private DevExpress.XtraBars.BarSubItem barSubItem3;
        private DevExpress.XtraBars.BarButtonItem barButtonItem1;
        private DevExpress.XtraBars.BarButtonItem bbiTransferFromQuotation;
        private DevExpress.XtraBars.BarButtonItem barButtonItem5;
        private DevExpress.XtraBars.BarSubItem barSubItem5;
        private DevExpress.XtraBars.BarButtonItem barButtonItem8;
        private DevExpress.XtraBars.BarButtonItem barButtonItem9;
        private DevExpress.XtraBars.BarButtonItem bbiCopyWholeDocument;
        private DevExpress.XtraBars.BarButtonItem bbiCopySelectedDetails;
        private DevExpress.XtraBars.BarButtonItem bbiPasteWholeDocument;
        private DevExpress.XtraBars.BarButtonItem bbiPasteItemDetailOnly;
        private DevExpress.XtraBars.BarButtonItem bbiTransferFromSalesOrder;
        private GridColumn colLocalSubTotal;
        private GridColumn colBatchNo;
        private RepositoryItemLookUpEdit repItemLkEdt_BatchNo;
        private DevExpress.XtraBars.BarButtonItem bbiTransferFromDeliveryOrder;
        private GridColumn colAccNo;
        private GridColumn colFOCQty;
        private GridColumn colBonusPoint;
        private DevExpress.XtraBars.BarButtonItem bbiUndoMaster;
        private DevExpress.XtraBars.BarSubItem barSubItem6;
        private DevExpress.XtraBars.BarButtonItem barButtonItem7;
        private DevExpress.XtraBars.BarButtonItem barButtonItem10;
        /// <summary>
        /// Unlike the BarButtonItem fields, each BarCheckItem carries a Checked state of its own.
        /// </summary>
        private DevExpress.XtraBars.BarCheckItem barCheckItem1;
        private DevExpress.XtraBars.BarButtonItem barButtonItem11;
        private DevExpress.XtraBars.BarButtonItem barButtonItem12;
        private DevExpress.XtraBars.BarButtonItem barButtonItem13;
        private DevExpress.XtraBars.BarButtonItem barButtonItem14;
        private RepositoryItemLookUpEdit repItemLkEdt_AccNo;
        private GridColumn colForConsignment;
        /// <summary>
        /// A single check editor repository item. A RepositoryItemCheckEdit can be set as the
        /// editor of more than one column.
        /// </summary>
        private RepositoryItemCheckEdit repItemCkEdt_General;
        private DevExpress.XtraBars.BarButtonItem bbiApplyAddress;
        /// <summary>
        /// Posting to the general ledger and posting to stock are separate check items, so their
        /// Checked states are independent.
        /// </summary>
        private DevExpress.XtraBars.BarCheckItem bChkItmPostToGL;
        private DevExpress.XtraBars.BarCheckItem bChkItmPostToStock;
        private GridColumn colSmallestUnitPrice;
        private GridColumn colUserUOM;
        private DevExpress.XtraBars.BarSubItem barSubItem4;
        private DevExpress.XtraBars.BarButtonItem bbiRefreshAccNo;
		private DevExpress.XtraBars.BarButtonItem bbiProfitCalculator;
        private GridColumn colOurDONo;
        private GridColumn colOurDoDate;
        private DevExpress.XtraBars.BarButtonItem barBtnSaveInKIV;
        private DevExpress.XtraBars.BarCheckItem bchkReallocateByProject;
        private GridColumn colSerialNoList;
        /// <summary>
        /// The package grid view has its own colDetail columns, separate from the columns of
        /// gvDetail. A GridColumn belongs to a single view's column collection, so settings on a
        /// main-grid column do not carry over to the package grid.
        /// </summary>
        private GridView gvPackageDetail;
        private GridColumn colDetailItemCode;
        private GridColumn colDetailDescription;
        private GridColumn colDetailFurtherDescription;
        private GridColumn colDetailUOM;
        private GridColumn colDetailQty;
        private GridColumn colDetailUnitPrice;
        private GridColumn colDetailSeq;
        private GridColumn colDetailBatchNo;
        private GridColumn colDetailPrintOut;
        private DevExpress.XtraBars.BarButtonItem bbiShowPriceBookRules;
        /// <summary>
        /// This local-currency cost column sits beside the myTotalOfLocalTotalCost running total.
        /// </summary>
        private GridColumn colLocalTotalCost;        
        private DevExpress.XtraBars.BarButtonItem bbiOpenDrawer;
        private DevExpress.XtraBars.BarButtonItem bbiCashSaleOption;
        private GridColumn colDetailAccNo;
        private GridColumn colLocalTax;
        private GridColumn colIsCalcBonusPoint;
        private DevExpress.XtraBars.BarButtonItem bbiChangeUnitPrice;
        private DevExpress.XtraBars.BarButtonItem bbiPastEntry;
        private GridColumn colSubTotalExTax;

        #endregion

        /// <summary>
        /// Holds the designer component container; it reads null until assigned, so code that uses
        /// it has to allow for null.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// The column fields from here on are declared after the components container but belong to
        /// the same sets of grid columns as those above.
        /// </summary>
        private GridColumn colEstimatedDeliveryDate;
        private GridColumn colTaxableAmt;
        private GridColumn colTaxAdjustment;
        private GridColumn colFullTransferOption;
        /// <summary>
        /// These carry the colDetail prefix used by the columns listed after gvPackageDetail. They
        /// are separate column objects from colTaxableAmt and colTaxAdjustment.
        /// </summary>
        private GridColumn colDetailTaxableAmt;
        private GridColumn colDetailTaxAdjustment;
        private DevExpress.XtraBars.BarButtonItem bbiCopyAsTabDelimitedText;
        private GridColumn colTaxExportCountry;
        private GridColumn colExtraDiscountAmt;
        private DevExpress.XtraBars.BarCheckItem bChkItmCalcDiscountOnUnitPrice;
        private System.Windows.Forms.Label labelAccountSuspended;
        /// <summary>
        /// The tax document number has its own text box, format lookup and label. The format lookup
        /// is set apart from luEdtDocNoFormat, which is for the main document number.
        /// </summary>
        private TextEdit textEditTaxDocNo;
        private LookUpEdit lookUpEdit_TaxDocNoFormat;
        private System.Windows.Forms.Label lblTaxDocNo;
        /// <summary>
        /// Also a Windows Forms timer, so its Tick runs on the UI thread like the one above and the
        /// two never run their handlers at the same time.
        /// </summary>
        private System.Windows.Forms.Timer timer2;
        /// <summary>
        /// Project and department columns carry the same prefix. The matching main-grid columns are
        /// colProjNo and colDeptNo, whose visible indexes have fields of their own.
        /// </summary>
        private GridColumn colDetailProjNo;
        private GridColumn colDetailDeptNo;
        private GridColumn colSubTotalWithTax;
        private DevExpress.XtraBars.BarButtonItem barButtonItem_ShowTaxSummary;
        /// <summary>
        /// A taxable amount box for the footer. It is separate from the taxable amount columns in
        /// the two grids.
        /// </summary>
        private CalcEdit calcEditTaxableAmt;
        private System.Windows.Forms.Label labelNetTotal;
        /// <summary>
        /// A check box for inclusive tax. Its checked state belongs to the control, since no bool
        /// field for it is declared here.
        /// </summary>
        private CheckEdit ckEdtInclusiveTax;
        private GridColumn colDetailExtraDiscountAmt;
        private GridColumn colDetailTaxType;
        private GridColumn colDetailTax;
        private GridColumn colDetailLocalTax;
        private GridColumn colDetailTaxExportCountry;
        /// <summary>
        /// Tax rate columns exist for both the package grid and the main grid, declared one after
        /// the other.
        /// </summary>
        private GridColumn colDetailTaxRate;
        private GridColumn colTaxRate;
        /// <summary>
        /// Each of the three footer slots has a caption label, a tax type lookup and label, a
        /// parameter caption and text box, an amount box, and this tax rate label and text box.
        /// </summary>
        private System.Windows.Forms.Label labelTaxRateFooter1;
        private TextEdit textEditFooter1TaxRate;
        private System.Windows.Forms.Label labelTaxRateFooter2;
        private TextEdit textEditFooter2TaxRate;
        private System.Windows.Forms.Label labelTaxRateFooter3;
        private TextEdit textEditFooter3TaxRate;
        /// <summary>
        /// A bar button item whose name does not follow the bbi prefix of the others. Use it as
        /// named.
        /// </summary>
        private DevExpress.XtraBars.BarButtonItem iSetTaxDate;
        private CheckEdit ckEdtIsRoundAdj;
        /// <summary>
        /// Each rounding method entry is a separate BarCheckItem and holds its own Checked state.
        /// </summary>
        private DevExpress.XtraBars.BarSubItem barSubItemRoundingMethod;
        /// <summary>
        /// There are five rounding method items: three whole-document variants and two line-by-line
        /// variants.
        /// </summary>
        private DevExpress.XtraBars.BarCheckItem barChkItmWholeDocument_Ver1;
        private DevExpress.XtraBars.BarCheckItem barChkItmWholeDocument_Ver2;
        /// <summary>
        /// Tax adjustment in local currency has a column in both grids, as tax itself does with
        /// colDetailLocalTax and colLocalTax.
        /// </summary>
        private GridColumn colDetailLocalTaxAdjustment;
        private GridColumn colLocalTaxAdjustment;
        private DevExpress.XtraBars.BarCheckItem barChkItmLineByLine_Ver1;
        /// <summary>
        /// A label that shows the tax date. It is separate from iSetTaxDate, the bar item declared
        /// above.
        /// </summary>
        private System.Windows.Forms.Label lblTaxDateDisplay;
        private DevExpress.XtraBars.BarCheckItem barChkItmWholeDocument_Ver3;
        private DevExpress.XtraBars.BarCheckItem barChkItmLineByLine_Ver2;
        /// <summary>
        /// The tax permit number also has a column in both grids, the package grid's one declared
        /// first.
        /// </summary>
        private GridColumn colDetailTaxPermitNo;
        private GridColumn colTaxPermitNo;

        /// <summary>
        /// Starts true, while every other bool flag in this class starts false or at the bool
        /// default. Code that reads it before any assignment sees true.
        /// </summary>
        private bool myHasUnlinkLookupEditEventHandlers = true;
    }
}
