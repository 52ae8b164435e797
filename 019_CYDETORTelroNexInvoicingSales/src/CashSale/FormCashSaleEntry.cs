/*
 * Holds the state of a partial DevExpress XtraForm for entering cash sales: settings, command and
 * CashSale objects, lookup-edit builders, undo managers, MRU helpers, flags and counters, running
 * decimal totals, saved column positions, and the controls of its header, footer, detail grid, bar
 * menus and payment buttons. The public constructor takes a CashSale and chains to a two-argument
 * overload, passing a new FormCashSaleEditOption. Every field initializer is a literal, so
 * building the form's fields calls no other code. Explicitly initialized references start null,
 * numbers start at zero, and all flags but one start false.
 */
#region Using Directives
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.XtraPrinting;
using DevExpress.Utils.Menu;
using DevExpress.XtraReports.UserDesigner;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraPivotGrid;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using CYDETOR.Application;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.TelroNex.DragDrop;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.XtraUtils;
using CYDETOR.TelroNex.XtraUtils.LookupEditBuilder;
using CYDETOR.Controls;
using CYDETOR.Data;
using CYDETOR.Misc;
using CYDETOR.TelroNex.Settings;
using CYDETOR.TelroNex.Document;
using CYDETOR.TelroNex.Inquiry.UserControls;
using CYDETOR.Utils;
using DevExpress.XtraBars;
using CYDETOR.TelroNex.Invoicing;
using DevExpress.XtraTab;
using CYDETOR.TelroNex.Scripting;
using System.IO;
using CYDETOR.TelroNex.UDF;
using CYDETOR.TelroNex.Stock.Item;
using CYDETOR.TelroNex.Controls;
using CYDETOR.TelroNex.GST;
using System.Threading;
using DevExpress.XtraEditors.Popup;
#endregion

namespace CYDETOR.TelroNex.Invoicing.Sales.CashSale
{
	public partial class FormCashSaleEntry : DevExpress.XtraEditors.XtraForm
	{
        #region Global Variable Declaration

        /// <summary>
        /// Explicitly null. Any use before it is assigned throws a NullReferenceException rather
        /// than quietly reading stale settings.
        /// </summary>
        DBRegistry myDBReg = null;
        /// <summary>
        /// Both flags start false, so anything they switch is off until code sets them.
        /// </summary>
        bool myUseLookupEditToInputItemCode = false;
        bool mySkipExecuteFormActivated = false;

        /// <summary>
        /// Null at construction, like the other option and command references below.
        /// </summary>
        CashOption myCashSaleOption = null;
        
        /// <summary>
        /// Declared internal, unlike the private fields around it, so other types in the same
        /// assembly can reach these two layout objects. The unqualified TelroNex resolves to
        /// CYDETOR.TelroNex because the code sits inside the CYDETOR.TelroNex namespace.
        /// </summary>
        internal TelroNex.XtraUtils.CustomizeGridLayout myGridLayout;
        internal TelroNex.XtraUtils.CustomizeGridLayout myPackageGridLayout;

        DBSetting myDBSetting = null;
        CashSaleListingReport myCashSaleListingCommand = null;
        CashSaleCommand myCashSaleCommand = null;
        /// <summary>
        /// Two separate CashSale references, both null at first, so they can point to different
        /// documents or to the same one.
        /// </summary>
        CashSale myCashSale = null;
        CashSale myPassInCashSale = null;

        // LookupEdit Builder
        ItemBatchLookupEditBuilder myBatchNoLookupEdit = null;
        /// <summary>
        /// Each builder field is null until it is created, so any code using a builder must run
        /// after that point.
        /// </summary>
        BranchAddressLookupEditBuilder myBranchAddressLookupEdit = null;
        SalesCurrencyLookupEditBuilder mySalesCurrencyLookupEditBuilder = null;
        PurchaseCurrencyLookupEditBuilder myPurchaseCurrencyLookupEditBuilder = null;
        MemberLookupEditBuilder myBonusPointLookupEdit = null;
        TaxDocNoFormatLookupEditBuilder myTaxDocNoFormatLookupEditBuilder = null;
        
        /// <summary>
        /// Starts false.
        /// </summary>
        bool myIsGetItemData = false;
        /// <summary>
        /// Three DataTable slots, one per transfer source named, each null until it is filled.
        /// </summary>
        DataTable myTransferedQTDataTable = null;
        DataTable myTransferedSODataTable = null;
        DataTable myTransferedDODataTable = null;

        /// <summary>
        /// Null until a DataSet is stored, so a reader must treat null as having nothing stored.
        /// </summary>
        DataSet myLastDragDataSet = null;
        
        /// <summary>
        /// Each saved position starts at zero. In XtraGrid, a GridColumn.VisibleIndex of zero puts
        /// a column first and -1 hides it, so an index written back before it is set would move
        /// that column to the front.
        /// </summary>
        int myColLocationVisibleIndex = 0;

        int myColProjNoVisibleIndex = 0;
        int myColDeptNoVisibleIndex = 0;
        int myColBatchNoVisibleIndex = 0;
        int myColBonusPointVisibleIndex = 0;
        int myColIsCalcBonusPointVisibleIndex = 0;
        int myColConsignmentVisibleIndex = 0;

        /// <summary>
        /// Set to null explicitly. The entity field below has no initializer and takes its type's
        /// default.
        /// </summary>
        RemarkName myRemarkName = null;
        RemarkNameEntity myRemarkNameEntity;

        /// <summary>
        /// Three separate UndoManager references, each null until created, so each undo history is
        /// held apart from the others.
        /// </summary>
        UndoManager myMasterRecordUndo = null;
        UndoManager myDetailRecordUndo = null;
        UndoManager myPackageDetailRecordUndo = null;

        ItemController myItemController = null;

        /// <summary>
        /// Six helpers whose names match the six MRUEdit controls declared below:
        /// mruEditDescription, mruEdit_Ref and mruEdit_Remark1 to mruEdit_Remark4.
        /// </summary>
        MRUHelper myMRUHelperDescription = null;
        MRUHelper myMRUHelperRef = null;
        MRUHelper myMRUHelperRemark1 = null;
        MRUHelper myMRUHelperRemark2 = null;
        MRUHelper myMRUHelperRemark3 = null;
        MRUHelper myMRUHelperRemark4 = null;
        FormFontStylePreview myFontStylePreviewForm = null;

        UCInquiryCSGN myUCInquiry;

        /// <summary>
        /// Both carrier references start null.
        /// </summary>
        DocumentCarrier myDocCarrier = null;
        ConsignmentCarrierCollection myConsignmentCollection = null;
        bool myIsFinishLoadForm = false;
        bool myHasDeactivated = false;
        bool myCanDrag = false;
        /// <summary>
        /// An int rather than a bool, so it can count above one; zero means no count is held.
        /// </summary>
        int myInProcessTempDocument = 0;
        /// <summary>
        /// These feature flags all start false, so each feature they gate is off until a flag is
        /// set.
        /// </summary>
        bool mySaveInKIV = false;
        bool myIsItemPackageEnable = false;
        bool myIsSerialNoEnable = false;
        bool myIsBonusPointEnable = false;
        bool myIsDetailBonusPointEnable = false;
        bool myEnableBarCode = false;

        /// <summary>
        /// Declared int like myInProcessTempDocument, so it can count nested requests instead of
        /// holding a single on/off state; it starts at zero.
        /// </summary>
        private int myDisableAutoSaveCounter = 0;
        /// <summary>
        /// Non-generic Hashtables: keys and values are stored as object, so value types are boxed
        /// and reads need casts. Looking up a missing key returns null instead of throwing.
        /// </summary>
        Hashtable myDisplayColumnsHashTable = null;
        Hashtable myNoCustomDrawCellColumnsHashTable = null;
        /// <summary>
        /// Starts false.
        /// </summary>
        bool myInFormLoading = false;
        MyFilterOption myFilterOption = null;
        Profiler myProfiler;

        /// <summary>
        /// Starts false.
        /// </summary>
        bool myIsInstantInfoShown = false;
        bool myFilterByLocation = false;
        ScriptObject myScriptObject;
        bool myIsBeforeStartDate = false;
        /// <summary>
        /// Null until a search form is created.
        /// </summary>
        FormItemSearch myFormItemSearch = null;
        bool myAllowDifferentGSTCurrencyRate = false;
        bool myLockSerialNumFormEvent = false;
        /// <summary>
        /// The only bool field in this class that starts true, so whatever it gates is on by
        /// default and code must clear it to turn that off.
        /// </summary>
        bool myIsAllowRunTaxType = true;
        #endregion

        #region Protected Data members
        /// <summary>
        /// Protected rather than private, so a class derived from this form can read and replace
        /// these three settings objects.
        /// </summary>
        protected DecimalSetting myDecimalSetting;
        protected GeneralSetting myGeneralSetting;
        protected UserAuthentication myUserAuthentication;
        #endregion

        #region Property
        /// <summary>
        /// Null at its declaration. The one-argument constructor below hands a new option object to
        /// the overload, so callers of that constructor never pass a null edit option themselves.
        /// </summary>
        private FormCashSaleEditOption myEditOption = null;

        #endregion

        #region Constructor & Destructor
        /// <summary>
        /// Constructor chaining runs the two-argument overload first and then this empty body. The
        /// cashSale argument is passed on unchanged, including when it is null, and the default
        /// edit options come from a new FormCashSaleEditOption.
        /// </summary>
        public FormCashSaleEntry(CashSale cashSale)
            : this(cashSale, new FormCashSaleEditOption())
        {
        }

        #endregion
        /// <summary>
        /// Running totals are decimal and start at zero. Decimal holds base-10 values exactly, so
        /// 0.1m + 0.2m equals 0.3m, while with double the sum is 0.30000000000000004. Decimal
        /// arithmetic that goes past about ±7.9e28 throws OverflowException instead of wrapping.
        /// </summary>
        decimal myTotalOfTax = 0;
        decimal myTotalOfLocalTax = 0;
        decimal myTotalOfSubTotalExTax = 0;
        decimal myTotalOfSubTotalWithTax = 0;        
        decimal myTotalOfQty = 0;
        decimal myTotalOfFOCQty = 0;
        decimal myTotalOfSmallestQty = 0;
        decimal myTotalOfTaxableAmt = 0;
        decimal myTotalOfSubTotal = 0;
        decimal myTotalOfLocalSubTotal = 0;
        decimal myTotalOfLocalTotalCost = 0;
        decimal myTotalOfDiscountAmt = 0;

        /// <summary>
        /// An IContainer keeps a set of IComponent objects, and disposing it disposes each one. The
        /// field is null until a container is assigned.
        /// </summary>
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// No initializer, so it takes the bool default, false.
        /// </summary>
        private bool myHasUnlinkLookupEditEventHandlers;

        #region Designer File
        /// <summary>
        /// Declared internal, so these labels can be reached from other types in the assembly; the
        /// labels further down are private.
        /// </summary>
        internal System.Windows.Forms.Label labelDebtor;
        internal System.Windows.Forms.Label label;
        internal System.Windows.Forms.Label label2;
        internal System.Windows.Forms.Label label3;       
        internal System.Windows.Forms.Label label5;
        internal System.Windows.Forms.Label label6;
        internal System.Windows.Forms.Label label7;
        /// <summary>
        /// One tab control with several XtraTabPage fields declared below (tabPageMain,
        /// tabPageMoreHeader, tabPageMoreHeader2, tabPageNote, tabPageExtLink).
        /// </summary>
        private XtraTabControl tabControl1;
        internal System.Windows.Forms.Label labelExpiryDate;
        private DevExpress.XtraEditors.GroupControl groupBox3;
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
        private DevExpress.XtraEditors.GroupControl groupBoxCusInfo;
        private DevExpress.XtraEditors.GroupControl groupBoxSalesTaxExemp;
        private DevExpress.XtraEditors.GroupControl groupBoxDocInfo;
        private XtraTabPage tabPageMain;
        private XtraTabPage tabPageMoreHeader;
        private DevExpress.XtraEditors.PanelControl panelHeader;
        private DevExpress.XtraEditors.PanelControl panelFooter_Parent;
        private DevExpress.XtraEditors.PanelControl panelFooter_Right;
        private DevExpress.XtraEditors.PanelControl panelFooter2;
        private DevExpress.XtraEditors.PanelControl panelFooter3;
        private DevExpress.XtraEditors.PanelControl panelFooter1;
        private DevExpress.XtraEditors.PanelControl panelTotal;
        private System.Windows.Forms.Label labelTotal;
        private DevExpress.XtraEditors.PanelControl panelBottom;
        private DevExpress.XtraEditors.SimpleButton sbtnDown;
        private DevExpress.XtraEditors.SimpleButton sbtnUp;
        private System.Windows.Forms.Label labelNetTotal;
        private System.Windows.Forms.Label labelRate;
        private System.Windows.Forms.Label labelCurrency;
        private System.Windows.Forms.Label labelLocalNetTotal;
        private System.Windows.Forms.Label labelCaptionFooter3;
        private System.Windows.Forms.Label labelCaptionFooter2;
        private System.Windows.Forms.Label labelCaptionFooter1;
        private XtraTabPage tabPageNote;
        private XtraTabPage tabPageExtLink;
        private DevExpress.XtraEditors.TextEdit textEditDebtorName;
        private DevExpress.XtraEditors.TextEdit textEditInvAddr1;
        private DevExpress.XtraEditors.TextEdit textEditInvAddr2;
        private DevExpress.XtraEditors.TextEdit textEditInvAddr3;
        private DevExpress.XtraEditors.TextEdit textEditInvAddr4;
        /// <summary>
        /// LookUpEdit editors show a dropdown list of rows and take their edit value from a chosen
        /// row.
        /// </summary>
        private DevExpress.XtraEditors.LookUpEdit lookUpEditDebtorCode;
        private DevExpress.XtraEditors.TextEdit textEditDocNo;
        private DevExpress.XtraEditors.LookUpEdit lookUpEditDisplayTerm;
        private DevExpress.XtraEditors.LookUpEdit lookUpEditAgent;
        private DevExpress.XtraEditors.DateEdit dateEditDocDate;
        /// <summary>
        /// CalcEdit is a numeric editor with a calculator dropdown, so these amount and rate fields
        /// hold numbers rather than free text.
        /// </summary>
        private DevExpress.XtraEditors.CalcEdit calcEditLocalNetTotal;
        private DevExpress.XtraEditors.CalcEdit calcEditCurrencyRate;
        private DevExpress.XtraEditors.CalcEdit calcEditNetTotal;
        private DevExpress.XtraEditors.CalcEdit calcEditFooter3Amt;
        private DevExpress.XtraEditors.CalcEdit calcEditFooter2Amt;
        private DevExpress.XtraEditors.CalcEdit calcEditFooter1Amt;
        private DevExpress.XtraEditors.CalcEdit calcEditTotal;
        private DevExpress.XtraEditors.TextEdit textEditSalesExemptionNo;
        private DevExpress.XtraEditors.DateEdit dateEditSalesExemptionExpiryDate;
        private DevExpress.XtraEditors.TextEdit textEditDeliverFax1;
        private DevExpress.XtraEditors.TextEdit textEditDeliverPhone1;
        private DevExpress.XtraEditors.TextEdit textEditDeliverAddr4;
        private DevExpress.XtraEditors.TextEdit textEditDeliverAddr3;
        private DevExpress.XtraEditors.TextEdit textEditDeliverAddr2;
        private DevExpress.XtraEditors.TextEdit textEditDeliverAddr1;
        private DevExpress.XtraEditors.TextEdit textEditDeliverContact;
        private DevExpress.XtraEditors.TextEdit textEditFax1;
        private DevExpress.XtraEditors.TextEdit textEditPhone1;
        private DevExpress.XtraEditors.TextEdit textEditAttention;
        private DevExpress.XtraEditors.TextEdit textEditRefDocNo;
        private DevExpress.XtraEditors.TextEdit textEditCurrencyCode;
        private DevExpress.XtraEditors.SimpleButton sbtnDiscount;
        private DevExpress.XtraEditors.SimpleButton sbtnGroupTotal;
        private System.Windows.Forms.Label labelParamCaption1;
        private System.Windows.Forms.Label labelParamCaption2;
        private System.Windows.Forms.Label labelParamCaption3;
        private System.Windows.Forms.Label labelTaxTypeFooter1;
        private System.Windows.Forms.Label labelTaxTypeFooter2;
        private System.Windows.Forms.Label labelTaxTypeFooter3;
        private DevExpress.XtraEditors.PanelControl panelFooter4_Tax;
        private System.Windows.Forms.Label label_MasterTax;
        private DevExpress.XtraEditors.LookUpEdit lookUpEdit_TaxTypeFooter2;
        private DevExpress.XtraEditors.LookUpEdit lookUpEdit_TaxTypeFooter3;
        private DevExpress.XtraEditors.LookUpEdit lookUpEdit_TaxTypeFooter1;
        private DevExpress.XtraEditors.CalcEdit calcEditTax;
        private DevExpress.XtraEditors.CheckEdit chkedtSaveNew;
        /// <summary>
        /// Fully qualified because both imported namespaces, DevExpress.XtraEditors and
        /// CYDETOR.Controls, supply a MemoEdit type; the qualification picks the CYDETOR.Controls
        /// type.
        /// </summary>
        private CYDETOR.Controls.MemoEdit memoEditNote;
        private DevExpress.XtraEditors.SimpleButton sbtnCancel;
        private System.Windows.Forms.Label lblCancelled;
        private DevExpress.XtraEditors.SimpleButton sbtnItemSearch;
        private DevExpress.XtraEditors.SimpleButton sbtnInsertBefore;
        private ExternalLinkBox externalLinkBox1;
        private DevExpress.XtraEditors.PanelControl panel1;
        private DevExpress.XtraEditors.PanelControl panelNetTotal;
        private DevExpress.XtraEditors.PanelControl panelLocalNetTotal;
        private DevExpress.XtraEditors.SimpleButton sbtnDeleteDTL;
        private DevExpress.XtraEditors.SimpleButton sbtnAddDTL;
        /// <summary>
        /// A DevExpress BarManager uses four BarDockControl edges (top, bottom, left and right) to
        /// host bars docked on those sides.
        /// </summary>
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;

        private DevExpress.XtraEditors.TextEdit textEditFooter1Param;
        private DevExpress.XtraEditors.TextEdit textEditFooter3Param;
        private DevExpress.XtraEditors.TextEdit textEditFooter2Param;
        private DevExpress.XtraEditors.LookUpEdit lookUpEdit_Branch;
        private System.Windows.Forms.Label label1;
        private DevExpress.XtraEditors.CheckEdit checkEdit_Transferable;
        private DevExpress.XtraEditors.TextEdit textEdit_TotalBonusPoint;
        private DevExpress.XtraEditors.SimpleButton sbtnShowInstantInfo;
        private System.Windows.Forms.ImageList imageList_notePadIcon;
        private System.Windows.Forms.ImageList imageList1;
        private DevExpress.XtraEditors.SimpleButton sbtnRangeSet;
        private DevExpress.XtraEditors.SimpleButton sbtnSelectAll;
        private DevExpress.XtraEditors.SimpleButton sbtnUndo;
        /// <summary>
        /// MRUEdit keeps recently entered values in its dropdown.
        /// </summary>
        private DevExpress.XtraEditors.MRUEdit mruEditDescription;
        private DevExpress.XtraEditors.MRUEdit mruEdit_Ref;
        private DevExpress.XtraEditors.MRUEdit mruEdit_Remark1;
        private DevExpress.XtraEditors.MRUEdit mruEdit_Remark2;
        private DevExpress.XtraEditors.MRUEdit mruEdit_Remark3;
        private DevExpress.XtraEditors.MRUEdit mruEdit_Remark4;
        private SimpleButton sbtnTotalCost;
        private DevExpress.XtraEditors.LookUpEdit luEdtDocNoFormat;
        /// <summary>
        /// Resolves to CYDETOR.TelroNex.Stock.ScanBarcodeControl through the enclosing
        /// CYDETOR.TelroNex namespace.
        /// </summary>
        private TelroNex.Stock.ScanBarcodeControl scanBarcodeControl1;
        private PanelControl panelControl1;
        private Label label8;
        private Label label9;
        private LookUpEdit lkpEdtShipVia;
        private TextEdit txtEdtShipInfo;
        private SimpleButton sbtnCancelDoc;
        private SimpleButton sbtnDelete;
        private SimpleButton sbtnEdit;
        private XtraTabPage tabPageMoreHeader2;
        private LookUpEdit lkpEdtBonusPointAccNo;
        private Label label10;
        /// <summary>
        /// Written as System.Windows.Forms.Timer because System.Threading is also imported and has
        /// its own Timer, so the short name would be ambiguous. This timer raises Tick on the UI
        /// thread, so its handlers can touch controls directly.
        /// </summary>
        private System.Windows.Forms.Timer timer1;

        private Navigator navigator1;

        /// <summary>
        /// One GridControl with two GridView fields. XtraGrid lets a single GridControl own several
        /// views, with one set as its MainView at a time.
        /// </summary>
        private GridControl gridControlDetail;
        private GridView gvPackageDetail;
        private GridView gvDetail;
        /// <summary>
        /// Columns with a Detail prefix match many of the col* columns declared further down, such
        /// as ItemCode, Description, UOM, Qty, Tax and TaxType, so each of those names exists twice
        /// as separate GridColumn objects.
        /// </summary>
        private GridColumn colDetailItemCode;
        private GridColumn colDetailDescription;
        private GridColumn colDetailFurtherDescription;
        private GridColumn colDetailUOM;
        private GridColumn colDetailQty;
        private GridColumn colDetailUnitPrice;
        private GridColumn colDetailTaxableAmt;
        private GridColumn colDetailTaxAdjustment;
        private GridColumn colDetailLocalTaxAdjustment;
        private GridColumn colDetailSeq;
        private GridColumn colDetailBatchNo;
        private GridColumn colDetailPrintOut;
        private GridColumn colDetailDeptNo;
        private GridColumn colDetailProjNo;
        private GridColumn colDetailAccNo;
        /// <summary>
        /// DevExpress repository items hold editor settings; grid columns point at them, and the
        /// grid builds an in-place editor from them when a cell is edited. One repository item can
        /// serve several columns.
        /// </summary>
        private RepositoryItemLookUpEdit repItemLkEdt_UOM;
        private RepositoryItemLookUpEdit repItemLkEdt_BatchNo;
        private RepositoryItemLookUpEdit repItemLkEdt_ProjNo;
        private RepositoryItemLookUpEdit repItemLkEdt_DeptNo;
        private RepositoryItemLookUpEdit repItemLkEdt_Location;
        private RepositoryItemCheckEdit repItemCkEdt_General;
        private RepositoryItemButtonEdit repItemBtnEdt_FurtherDescription;
        private RepositoryItemLookUpEdit repItemLkEdt_AccNo;
        private RepositoryItemLookUpEdit repItemLkEdt_ItemCode;
        private SimpleButton sbtnSerialNo;
        private SimpleButton sbtnItemPackage;
        private SimpleButton sbtnFindDebtor;
        /// <summary>
        /// Print and preview buttons from CYDETOR.TelroNex.Controls, found through the enclosing
        /// namespace.
        /// </summary>
        private TelroNex.Controls.PrintButton printButton1;

        private TelroNex.Controls.PreviewButton previewButton1;
        private LookUpEdit lookUpEditCurrency;

        #endregion
        /// <summary>
        /// The second set of grid columns. Together with the Detail-prefixed set above, it gives
        /// two separate column objects for each shared name.
        /// </summary>
        private GridColumn colMainItem;
        private GridColumn colNumbering;
        private GridColumn colItemCode;
        private GridColumn colLocation;
        private GridColumn colDescription;
        private GridColumn colFontStyle;
        private GridColumn colFurtherDescription;
        private GridColumn colYourPONo;
        private GridColumn colYourPODate;
        private GridColumn colDeliveryDate;
        private GridColumn colEstimatedDeliveryDate;
        private GridColumn colProjNo;
        private GridColumn colDeptNo;
        private GridColumn colUOM;
        private GridColumn colQty;
        private GridColumn colRate;
        private GridColumn colSmallestQty;
        private GridColumn colUnitPrice;
        private GridColumn colDiscount;
        private GridColumn colDiscountAmt;
        private GridColumn colSubTotal;
        private GridColumn colTaxableAmt;
        private GridColumn colTaxType;
        private GridColumn colTax;

        /// <summary>
        /// Tax columns come in plain and Local-prefixed pairs, matching the pairing of myTotalOfTax
        /// and myTotalOfLocalTax.
        /// </summary>
        private GridColumn colLocalTax;
        private GridColumn colTaxAdjustment;
        private GridColumn colLocalTaxAdjustment;
        private GridColumn colTransferable;
        private GridColumn colPrintOut;
        private GridColumn colAddToSubTotal;
        private GridColumn colFromDocType;
        private GridColumn colFromDocNo;
        private GridColumn colFromDocDtlKey;
        private GridColumn colSeq;

        private GridColumn colLocalSubTotal;
        private GridColumn colBatchNo;
        private GridColumn colAccNo;
        private GridColumn colFOCQty;
        private GridColumn colBonusPoint;
        private GridColumn colForConsignment;
        private GridColumn colSmallestUnitPrice;
        private GridColumn colUserUOM;
        private GridColumn colOurDONo;
        private GridColumn colOurDoDate;
        private GridColumn colSerialNoList;
        private GridColumn colLocalTotalCost;
        private GridColumn colIsCalcBonusPoint;
        private GridColumn colSubTotalExTax;
        private GridColumn colFullTransferOption;
        private GridColumn colTaxExportCountry;
        /// <summary>
        /// Sales location lookup and its caption label.
        /// </summary>
        private LookUpEdit lookUpEdit_SalesLocation;
        private Label lblSalesLocation;
        private GridColumn colExtraDiscountAmt;
        /// <summary>
        /// A repository lookup for tax type, kept apart from the UOM, batch, project, department,
        /// location, account and item-code lookups above.
        /// </summary>
        private RepositoryItemLookUpEdit repItemLkEdt_TaxType;
        private GridColumn colSubTotalWithTax;
        /// <summary>
        /// A SplitterControl lets the user drag to resize the controls docked beside it.
        /// </summary>
        private SplitterControl splitterControl1;
        private BarButtonItem barButtonItem_ShowTaxSummary;
        private CheckEdit ckEdtInclusiveTax;
        private SimpleButton sbtnLeftIndent;
        private SimpleButton sbtnRightIndent;
        private SimpleButton sbtnFontStyle;
        private GridColumn colDetailExtraDiscountAmt;
        private GridColumn colDetailTaxType;
        private GridColumn colDetailTax;
        private GridColumn colDetailLocalTax;
        private GridColumn colDetailTaxExportCountry;
        private GridColumn colDetailTaxRate;
        private GridColumn colTaxRate;
        /// <summary>
        /// Outstanding amount, held in a numeric CalcEdit like the other totals.
        /// </summary>
        private CalcEdit edtOutstanding;
        private Label lblOutstanding;
        private PanelControl panelFinalTotal;
        private Label label4;
        /// <summary>
        /// calcEditFinalTotal is a CalcEdit, while textEditFinalTotal further down is a TextEdit,
        /// so two controls of different editor types have final-total names.
        /// </summary>
        private CalcEdit calcEditFinalTotal;
        private Label label14;
        private CalcEdit calcEditRoundAdj;
        /// <summary>
        /// The panel groups the to-tax-currency rate editor with its caption labels.
        /// </summary>
        private PanelControl panelToTaxCurrencyRate;
        private Label labelTaxCurrency;
        private Label labelToTaxCurrency;
        private CalcEdit calcEditToTaxCurrencyRate;
        private Label labelToTaxCurrencyRate;
        /// <summary>
        /// Each footer has a tax-type label, a tax-type lookup and a tax-rate text box, numbered 1
        /// to 3.
        /// </summary>
        private Label labelTaxRateFooter1;
        private TextEdit textEditFooter1TaxRate;
        private Label labelTaxRateFooter2;
        private TextEdit textEditFooter2TaxRate;
        private Label labelTaxRateFooter3;
        private TextEdit textEditFooter3TaxRate;
        private Label label_MasterTotalTax;
        private CalcEdit calcEditTaxableAmt;
        /// <summary>
        /// The BarManager owns bar1 and the bar items below; items appear on bars or submenus
        /// through links.
        /// </summary>
        private DevExpress.XtraBars.BarManager barManager1;
        private DevExpress.XtraBars.Bar bar1;
        private DevExpress.XtraBars.BarButtonItem barButtonItem2;
        private BarButtonItem barButtonItem3;
        private BarSubItem barSubItem2;
        private BarButtonItem bbiCopyFromOtherCashSale;
        private BarButtonItem bbiCopyToNewCashSale;
        private BarSubItem barSubItem3;
        private BarButtonItem barButtonItem1;
        private BarButtonItem bbiTransferFromQuotation;
        private BarButtonItem barButtonItem5;
        private BarSubItem barSubItem5;
        private BarButtonItem barButtonItem8;
        private BarButtonItem barButtonItem9;
        private BarButtonItem barItemCopyWholeDocument;
        private BarButtonItem barItemCopySelectedDetails;
        private BarButtonItem barItemPasteWholeDocument;
        private BarButtonItem barItemPasteItemDetailOnly;
        private BarButtonItem bbiTransferFromSalesOrder;
        private BarButtonItem bbiTransferFromDeliveryOrder;
        private BarButtonItem iUndoMaster;
        private BarButtonItem iSetTaxDate;
        /// <summary>
        /// BarSubItem opens a submenu of item links, so these entries group other bar items rather
        /// than running an action themselves.
        /// </summary>
        private BarSubItem barSubItemRoundingMethod;
        private BarSubItem barSubItem6;
        private BarButtonItem barButtonItem7;
        private BarButtonItem barButtonItem10;
        /// <summary>
        /// Each BarCheckItem keeps its own Checked state, toggled on click. The Ver1, Ver2 and Ver3
        /// items act as one exclusive choice only if they share a nonzero GroupIndex.
        /// </summary>
        private BarCheckItem barChkItmWholeDocument_Ver1;
        private BarCheckItem barChkItmWholeDocument_Ver2;
        private BarCheckItem barChkItmLineByLine_Ver1;
        private BarCheckItem barCheckItem1;
        private BarButtonItem barButtonItem11;
        private BarButtonItem barButtonItem12;
        private BarButtonItem barButtonItem13;
        private BarButtonItem barButtonItem14;	
		private BarButtonItem barBtnItem_ApplyAddress;
        private CheckEdit ckEdtIsRoundAdj;
        /// <summary>
        /// Two check items whose Checked states are independent of each other.
        /// </summary>
        private BarCheckItem bChkItmPostToGL;
        private BarCheckItem bChkItmPostToStock;
        private BarSubItem barSubItem4;
        private BarButtonItem barButtonItem16;
        private BarButtonItem bbiProfitCalculator;
        private Label lblTaxDateDisplay;
        /// <summary>
        /// A bar button alongside the mySaveInKIV flag declared above.
        /// </summary>
        private BarButtonItem barBtnSaveInKIV;
        private BarCheckItem barChkItmWholeDocument_Ver3;
        private BarCheckItem barChkItmLineByLine_Ver2;
        private BarCheckItem bchkReallocateByProject;       
        private BarButtonItem barButtonItem18;
        private BarButtonItem bbiOpenDrawer;
        private BarButtonItem bbiOption;
        /// <summary>
        /// A check item whose Checked state can be read as an on/off switch.
        /// </summary>
        private BarCheckItem bChkItmCalcDiscountOnUnitPrice;
        private BarButtonItem bbiChangeUnitPrice;
        private BarButtonItem bbiPastEntry;
        private BarButtonItem barItemCopyAsTabDelimitedText;
        /// <summary>
        /// A label named after an account suspension state.
        /// </summary>
        private Label labelAccountSuspended;
        /// <summary>
        /// A tax document number box with a format lookup, paired with
        /// myTaxDocNoFormatLookupEditBuilder by name.
        /// </summary>
        private TextEdit textEditTaxDocNo;
        private LookUpEdit lookUpEdit_TaxDocNoFormat;
        private Label lblTaxDocNo;
        /// <summary>
        /// Qualified the same way as timer1 to avoid the clash with System.Threading.Timer; its
        /// Tick also runs on the UI thread.
        /// </summary>
        private System.Windows.Forms.Timer timer2;
        private GridColumn colTaxPermitNo;
        private GridColumn colDetailTaxPermitNo;

        /// <summary>
        /// A panel with its own net-total controls, separate from panelNetTotal.
        /// </summary>
        private PanelControl panelControlBigNetTotal;
        private SimpleButton sbtnCreditSale;
        private Label labelTotalBonusPoint;
        private PanelControl panelControl2;
        private Label label11;
        private Label label12;
        private Label label13;
        /// <summary>
        /// Change and final total are shown in TextEdit controls here, not CalcEdit, so they hold
        /// text rather than a numeric edit value.
        /// </summary>
        private TextEdit textEditChanges;
        private TextEdit textEditFinalTotal;
        /// <summary>
        /// Four payment-style buttons: credit card, multi-payment, cash, and sbtnCreditSale
        /// declared above.
        /// </summary>
        private SimpleButton sbtnCreditCard;
        private SimpleButton sbtnMultiPayment;
        private SimpleButton sbtnCash;
        #region Private functions
        #endregion
    }
}
