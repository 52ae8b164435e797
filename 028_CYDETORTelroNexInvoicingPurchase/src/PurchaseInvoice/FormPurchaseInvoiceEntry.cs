/*
 * Holds the fields of a DevExpress XtraForm used for purchase invoice entry, plus a one-argument
 * constructor. Most reference fields start null and most flags start false, so the form holds no
 * state until those fields are assigned. A few fields get explicit starting values: the default
 * grid visible indexes, the zero footer totals and an eagerly created filter option. The designer
 * fields cover header editors, footer total editors, two sets of grid columns (plain col names and
 * colDetail names), DevExpress bar items and two WinForms timers. The constructor passes the
 * invoice on together with a newly built FormPurchaseInvoiceEditOption.
 */
#region Using Directives

using System.ComponentModel;
using System.Data;
using System.Drawing.Printing;
using System.Windows.Forms;

using DevExpress.XtraEditors.Repository;
using DevExpress.XtraPrinting;

using CYDETOR.Data;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.Invoicing;
using CYDETOR.TelroNex.XtraUtils;
using CYDETOR.TelroNex.XtraUtils.LookupEditBuilder;
using DevExpress.XtraEditors.Controls;
using System.Data.SqlClient;

#endregion

namespace CYDETOR.TelroNex.Invoicing.Purchase.PurchaseInvoice
{
    public partial class FormPurchaseInvoiceEntry : DevExpress.XtraEditors.XtraForm
    {
        #region Private Members

        /// <summary>
        /// Has no initializer, so it starts as null, like the other reference fields below that
        /// omit one.
        /// </summary>
        private DBRegistry myDBReg;
        /// <summary>
        /// Item codes are not entered through the lookup editor unless this is turned on.
        /// </summary>
        /// <summary>
        /// The activated handler's work is not skipped unless this is set.
        /// </summary>
        private bool mySkipExecuteFormActivated = false;

        #region Customize Gridview Layout
        /// <summary>
        /// Two separate CustomizeGridLayout references that start null, so each must be assigned
        /// before any call is made through it.
        /// </summary>
        private CYDETOR.TelroNex.XtraUtils.CustomizeGridLayout myGridLayout = null;
        private CYDETOR.TelroNex.XtraUtils.CustomizeGridLayout myPackageGridLayout = null;
        #endregion
        /// <summary>
        /// Starts null and holds a PurchaseInvoiceListingReport only once one is assigned.
        /// </summary>
        private PurchaseInvoiceListingReport myPurchaseInvoiceListingReport = null;



        /// <summary>
        /// A DataSet reference that starts null, so any read of it has to allow for null until it
        /// has been set.
        /// </summary>
        private DataSet myLastDragDataSet = null;
        /// <summary>
        /// Default DevExpress grid VisibleIndex values, which are zero-based positions among the
        /// visible columns. With these defaults Location is the third visible column (index 2),
        /// BatchNo the fourth (3), ProjNo the sixth (5) and DeptNo the seventh (6).
        /// </summary>
        private int myColLocationVisibleIndex = 2;//Default
        private int myColProjNoVisibleIndex = 5; //Default
        private int myColDeptNoVisibleIndex = 6; //Default
        private int myColBatchNoVisibleIndex = 3; //Default
        /// <summary>
        /// LocalCharges 18, ForeignCharges 19, Duty 20 and Consignment 21 are consecutive values,
        /// so with these defaults those four columns sit next to each other in that order near the
        /// right of the grid.
        /// </summary>
        private int myLocalChargesVisibleIndex = 18;  //Default
        private int myForeignChargesVisibleIndex = 19; //Default
        private int myDutyVisibleIndex = 20;  //Default
        private int myColConsignmentVisibleIndex = 21; //Default

        /// <summary>
        /// Starts null and holds a FormFontStylePreview form only once one is assigned.
        /// </summary>
        private FormFontStylePreview myFontStylePreviewForm = null;

        #region Inquiry
        /// <summary>
        /// Inquiry user control of type UCInquiryCSGN, null at start.
        /// </summary>
        private CYDETOR.TelroNex.Inquiry.UserControls.UCInquiryCSGN myUCInquiry = null;
        #endregion
        /// <summary>
        /// RemarkName and RemarkNameEntity are held as two separate references, both null at start.
        /// </summary>
        private CYDETOR.TelroNex.Common.RemarkName myRemarkName = null;
        private CYDETOR.TelroNex.Common.RemarkNameEntity myRemarkNameEntity = null;

        /// <summary>
        /// Three separate UndoManager instances for the master record, the detail records and the
        /// package detail records, so each level keeps its own undo history; all three start null.
        /// </summary>
        private CYDETOR.Application.UndoManager myMasterRecordUndo = null;
        private CYDETOR.Application.UndoManager myDetailRecordUndo = null;
        private CYDETOR.Application.UndoManager myPackageDetailRecordUndo = null;

        /// <summary>
        /// ItemController reference, null at start.
        /// </summary>
        private ItemController myItemController = null;

        /// <summary>
        /// Six MRUHelper fields whose names match the six MRUEdit controls declared below
        /// (description, ref and remarks 1 to 4); all start null.
        /// </summary>
        private MRUHelper myMRUHelperDescription = null;
        private MRUHelper myMRUHelperRef = null;
        private MRUHelper myMRUHelperRemark1 = null;
        private MRUHelper myMRUHelperRemark2 = null;
        private MRUHelper myMRUHelperRemark3 = null;
        private MRUHelper myMRUHelperRemark4 = null;

        /// <summary>
        /// The drag-and-drop document carrier and the consignment carrier collection both start
        /// null.
        /// </summary>
        private CYDETOR.TelroNex.DragDrop.DocumentCarrier myDocCarrier = null;
        private ConsignmentCarrierCollection myConsignmentCollection = null;

        /// <summary>
        /// Starts false.
        /// </summary>
        private bool myIsGetItemData = false;

        /// <summary>
        /// These form state flags start false; myHasClosed below gets the same false through the
        /// bool default rather than an initializer.
        /// </summary>
        private bool myHasDeactivated = false;
        private bool myCanDrag = false;
        private bool myIsFinishLoadForm = false;
        private int myInProcessTempDocument = 0;//0-Not In Process Temp Document,1- In Process Document,2 - Finish process temp document
        private bool mySaveInKIV = false;
        private bool myHasClosed;
        private bool myIsSerialNoEnable = false;
        /// <summary>
        /// Same PurchaseInvoice type as the constructor parameter; starts null.
        /// </summary>
        private PurchaseInvoice myPassInPurchaseInvoice = null;

        /// <summary>
        /// An int rather than a bool, so it can hold a count above 1; starts at 0.
        /// </summary>
        private int myDisableAutoSaveCounter = 0;
        /// <summary>
        /// Non-generic Hashtables type their keys and values as object, so every read needs a cast.
        /// The indexer returns null for an absent key instead of throwing. Both fields start null,
        /// so each table has to be created before use.
        /// </summary>
        private System.Collections.Hashtable myDisplayColumnsHashTable = null;
        private System.Collections.Hashtable myNoCustomDrawCellColumnsHashTable = null;

        /// <summary>
        /// Starts false.
        /// </summary>
        private bool myInFormLoading = false;

        /// <summary>
        /// Created at declaration, unlike most references here, so it already exists once the form
        /// object is constructed.
        /// </summary>
        private MyFilterOption myFilterOption = new MyFilterOption();
        /// <summary>
        /// Profiler reference, null at start.
        /// </summary>
        private CYDETOR.Misc.Profiler myProfiler = null;

        /// <summary>
        /// Both flags start false.
        /// </summary>
        private bool myIsInstantInfoShown = false;
        private bool myFilterByLocation = false;

        /// <summary>
        /// The script object starts as null.
        /// </summary>
        /// <summary>
        /// Starts false.
        /// </summary>
        private bool myIsBeforeStartDate = false;

        /// <summary>
        /// Item search form reference, null at start.
        /// </summary>
        private CYDETOR.TelroNex.Stock.Item.FormItemSearch myFormItemSearch = null;

        /// <summary>
        /// These option flags each start false.
        /// </summary>
        private bool myAllowDifferentGSTCurrencyRate = false;
        private bool myLockSerialNumFormEvent = false;

        private bool myIsAllowRunTaxType = false;

        #endregion

        /// <summary>
        /// Protected rather than private, so subclasses of this form can read the general setting
        /// and the user authentication directly; both start null.
        /// </summary>
        protected CYDETOR.TelroNex.Settings.GeneralSetting myGeneralSetting = null;
        protected CYDETOR.TelroNex.Authentication.UserAuthentication myUserAuthentication = null;
        /// <summary>
        /// Same FormPurchaseInvoiceEditOption type that the constructor creates; starts null.
        /// </summary>
        private FormPurchaseInvoiceEditOption myEditOption = null;

        #region Footer Total Field

        /// <summary>
        /// Twelve decimal footer totals, all starting at 0. Decimal keeps base-10 amounts exact, so
        /// adding 0.10 ten times gives exactly 1.00, where double would give 0.9999999999999999.
        /// </summary>
        private decimal myTotalOfTax = 0;
        private decimal myTotalOfLocalTax = 0;
        private decimal myTotalOfSubTotalExTax = 0;
        private decimal myTotalOfSubTotalWithTax = 0;
        /// <summary>
        /// The quantity totals (Qty, FOCQty, SmallestQty) are decimal as well, so fractional
        /// quantities total without binary rounding.
        /// </summary>
        private decimal myTotalOfQty = 0;
        private decimal myTotalOfFOCQty = 0;
        private decimal myTotalOfSmallestQty = 0;
        private decimal myTotalOfTaxableAmt = 0;
        /// <summary>
        /// Local amounts have their own totals beside the non-local ones, such as SubTotal with
        /// LocalSubTotal and Tax with LocalTax, so the two sums stay separate.
        /// </summary>
        private decimal myTotalOfSubTotal = 0;
        private decimal myTotalOfLocalSubTotal = 0;
        private decimal myTotalOfLocalTotalCost = 0;
        private decimal myTotalOfDiscountAmt = 0;

        #endregion

        #region Designer Fields

        /// <summary>
        /// The usual WinForms designer container for non-visual components; starts null.
        /// </summary>
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// A bool with no initializer, so it starts false.
        /// </summary>
        private bool myHasUnlinkLookupEditEventHandlers;
        private System.Windows.Forms.Label labelCreditor;
        private System.Windows.Forms.Label label;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label7;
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
        private DevExpress.XtraEditors.GroupControl groupBoxCusInfo;
        private DevExpress.XtraEditors.GroupControl groupBoxDocInfo;
        /// <summary>
        /// One of four XtraTabPage fields, the others being MoreHeader, Note and ExtLink.
        /// </summary>
        private DevExpress.XtraTab.XtraTabPage tabPageMain;
        private DevExpress.XtraTab.XtraTabPage tabPageMoreHeader;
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
        private DevExpress.XtraTab.XtraTabPage tabPageNote;
        private DevExpress.XtraTab.XtraTabPage tabPageExtLink;
        private DevExpress.XtraEditors.TextEdit textEditCreditorName;
        private DevExpress.XtraEditors.TextEdit textEditInvAddr1;
        private DevExpress.XtraEditors.TextEdit textEditInvAddr2;
        private DevExpress.XtraEditors.TextEdit textEditInvAddr3;
        private DevExpress.XtraEditors.TextEdit textEditInvAddr4;
        private DevExpress.XtraEditors.TextEdit textEditDocNo;
        private DevExpress.XtraEditors.DateEdit dateEditDocDate;
        /// <summary>
        /// CalcEdit is the DevExpress numeric editor with a drop-down calculator. These hold the
        /// local net total, the currency rate, the net total, three footer amounts and the total.
        /// </summary>
        private DevExpress.XtraEditors.CalcEdit calcEditLocalNetTotal;
        private DevExpress.XtraEditors.CalcEdit calcEditCurrencyRate;
        private DevExpress.XtraEditors.CalcEdit calcEditNetTotal;
        private DevExpress.XtraEditors.CalcEdit calcEditFooter3Amt;
        private DevExpress.XtraEditors.CalcEdit calcEditFooter2Amt;
        private DevExpress.XtraEditors.CalcEdit calcEditFooter1Amt;
        private DevExpress.XtraEditors.CalcEdit calcEditTotal;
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
        private System.Windows.Forms.Label labelTax;
        private DevExpress.XtraEditors.CalcEdit calcEditTax;
        private DevExpress.XtraEditors.CheckEdit chkedtSaveNew;
        /// <summary>
        /// MemoEdit from CYDETOR.Controls, not the DevExpress MemoEdit.
        /// </summary>
        private CYDETOR.Controls.MemoEdit memoEditNote;
        private DevExpress.XtraEditors.SimpleButton sbtnCancel;
        private System.Windows.Forms.Label lblCancelled;
        private DevExpress.XtraEditors.SimpleButton sbtnItemSearch;
        private DevExpress.XtraEditors.SimpleButton sbtnInsertBefore;
        /// <summary>
        /// ExternalLinkBox is a CYDETOR.Controls control.
        /// </summary>
        private CYDETOR.Controls.ExternalLinkBox externalLinkBox1;
        private DevExpress.XtraEditors.PanelControl panel1;
        private DevExpress.XtraEditors.PanelControl panelNetTotal;
        private DevExpress.XtraEditors.PanelControl panelLocalNetTotal;
        private DevExpress.XtraEditors.CheckEdit checkEdit_Transferable;
        private DevExpress.XtraEditors.SimpleButton sbtnDeleteDTL;
        private DevExpress.XtraEditors.SimpleButton sbtnAddDTL;
        /// <summary>
        /// The four BarDockControl fields are the areas at the top, bottom, left and right edges of
        /// the form where a DevExpress BarManager docks its bars.
        /// </summary>
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        /// <summary>
        /// Three footer parameter editors, numbered to match the footer labels and footer amount
        /// CalcEdits 1 to 3.
        /// </summary>
        private DevExpress.XtraEditors.TextEdit textEditFooter1Param;
        private DevExpress.XtraEditors.TextEdit textEditFooter2Param;
        private DevExpress.XtraEditors.TextEdit textEditFooter3Param;
        private DevExpress.XtraEditors.SimpleButton sbtnShowInstantInfo;
        /// <summary>
        /// Two ImageList components.
        /// </summary>
        private System.Windows.Forms.ImageList imageList_notePadIcon;
        private System.Windows.Forms.ImageList imageList1;
        private DevExpress.XtraEditors.SimpleButton sbtnRangeSet;
        private DevExpress.XtraEditors.SimpleButton sbtnSelectAll;
        private DevExpress.XtraEditors.SimpleButton sbtnUndo;
        /// <summary>
        /// MRUEdit is a DevExpress text editor with a drop-down list of recently used entries. Six
        /// are declared: description, ref and remarks 1 to 4.
        /// </summary>
        private DevExpress.XtraEditors.MRUEdit mruEditDescription;
        private DevExpress.XtraEditors.MRUEdit mruEdit_Ref;
        private DevExpress.XtraEditors.MRUEdit mruEdit_Remark1;
        private DevExpress.XtraEditors.MRUEdit mruEdit_Remark2;
        private DevExpress.XtraEditors.MRUEdit mruEdit_Remark3;
        private DevExpress.XtraEditors.MRUEdit mruEdit_Remark4;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label4;
        private DevExpress.XtraEditors.TextEdit textEdit_SupplierInvoiceNo;
        private DevExpress.XtraEditors.TextEdit textEdit_SupplierDONo;
        private System.Windows.Forms.Label label8;
        private DevExpress.XtraEditors.SimpleButton sbtnLandedCost;
        private DevExpress.XtraEditors.PanelControl panelControl1;
        private DevExpress.XtraEditors.SimpleButton sbtnCancelDoc;
        private DevExpress.XtraEditors.SimpleButton sbtnDelete;
        private DevExpress.XtraEditors.SimpleButton sbtnEdit;
        private DevExpress.XtraEditors.SimpleButton sbtnSavePreview;
        private DevExpress.XtraEditors.SimpleButton sbtnSave;
        private DevExpress.XtraEditors.SimpleButton sbtnSavePrint;
        private System.Windows.Forms.Label lblShipInfo;
        private DevExpress.XtraEditors.TextEdit txtEdtShipInfo;
        private System.Windows.Forms.Label label12;
        private DevExpress.XtraEditors.SplitterControl splitterControl1;
        /// <summary>
        /// A System.Windows.Forms.Timer raises Tick on the UI thread, so its handler can touch
        /// controls directly without Invoke.
        /// </summary>
        private System.Windows.Forms.Timer timer1;
        /// <summary>
        /// Navigator control from CYDETOR.Controls.
        /// </summary>
        private CYDETOR.Controls.Navigator navigator1;
        private DevExpress.XtraEditors.SimpleButton sbtnSerialNo;
        private DevExpress.XtraEditors.SimpleButton sbtnFindCreditor;
        /// <summary>
        /// PrintButton and PreviewButton are controls from CYDETOR.TelroNex.Controls, not plain
        /// SimpleButtons.
        /// </summary>
        private CYDETOR.TelroNex.Controls.PrintButton btnPrint;
        private CYDETOR.TelroNex.Controls.PreviewButton btnPreview;
        private DevExpress.XtraEditors.SimpleButton sbtnItemPackage;
        /// <summary>
        /// ScanBarcodeControl comes from the CYDETOR.TelroNex.Stock namespace.
        /// </summary>
        private CYDETOR.TelroNex.Stock.ScanBarcodeControl scanBarcodeControl1;
        private System.Windows.Forms.Label lblPurchaseLocation;
        private DevExpress.XtraEditors.SimpleButton sbtnFontStyle;
        private DevExpress.XtraEditors.SimpleButton sbtnLeftIndent;
        private DevExpress.XtraEditors.SimpleButton sbtnRightIndent;
        private DevExpress.XtraEditors.CalcEdit edtOutstanding;
        private System.Windows.Forms.Label lblOutstanding;
        /// <summary>
        /// Panel for the to-tax-currency rate, holding its labels and a CalcEdit.
        /// </summary>
        private DevExpress.XtraEditors.PanelControl panelToTaxCurrencyRate;
        private System.Windows.Forms.Label labelTaxCurrency;
        private System.Windows.Forms.Label labelToTaxCurrency;
        private DevExpress.XtraEditors.CalcEdit calcEditToTaxCurrencyRate;
        private System.Windows.Forms.Label labelToTaxCurrencyRate;
        private System.Windows.Forms.Label labelTaxableAmt;
        private DevExpress.XtraEditors.CalcEdit calcEditTaxableAmt;
        /// <summary>
        /// The col fields form one set of GridColumns. The colDetail fields declared further down
        /// form a second set with parallel names, such as colDetailUOM beside colUOM.
        /// </summary>
        private DevExpress.XtraGrid.Columns.GridColumn colMainItem;
        private DevExpress.XtraGrid.Columns.GridColumn colNumbering;
        private DevExpress.XtraGrid.Columns.GridColumn colItemCode;
        private DevExpress.XtraGrid.Columns.GridColumn colLocation;
        private DevExpress.XtraGrid.Columns.GridColumn colDescription;
        private DevExpress.XtraGrid.Columns.GridColumn colFurtherDescription;
        private DevExpress.XtraGrid.Columns.GridColumn colDeliveryDate;
        private DevExpress.XtraGrid.Columns.GridColumn colProjNo;
        private DevExpress.XtraGrid.Columns.GridColumn colDeptNo;
        private DevExpress.XtraGrid.Columns.GridColumn colUOM;
        private DevExpress.XtraGrid.Columns.GridColumn colQty;
        private DevExpress.XtraGrid.Columns.GridColumn colRate;
        private DevExpress.XtraGrid.Columns.GridColumn colSmallestQty;
        private DevExpress.XtraGrid.Columns.GridColumn colUnitPrice;
        private DevExpress.XtraGrid.Columns.GridColumn colDiscount;
        private DevExpress.XtraGrid.Columns.GridColumn colDiscountAmt;
        private DevExpress.XtraGrid.Columns.GridColumn colTaxType;
        private DevExpress.XtraGrid.Columns.GridColumn colTax;
        private DevExpress.XtraGrid.Columns.GridColumn colSubTotal;
        private DevExpress.XtraGrid.Columns.GridColumn colTransferable;
        private DevExpress.XtraGrid.Columns.GridColumn colPrintOut;
        private DevExpress.XtraGrid.Columns.GridColumn colAddToSubTotal;
        private DevExpress.XtraGrid.Columns.GridColumn colFromDocType;
        private DevExpress.XtraGrid.Columns.GridColumn colFromDocNo;
        private DevExpress.XtraGrid.Columns.GridColumn colFromDocDtlKey;
        private DevExpress.XtraGrid.Columns.GridColumn colSeq;
        /// <summary>
        /// A RepositoryItemButtonEdit is a DevExpress in-place editor with buttons; one repository
        /// item can be assigned to several columns.
        /// </summary>
        private RepositoryItemButtonEdit repItemBtnEdt_FurtherDescription;
        /// <summary>
        /// A BarManager and a single Bar. The BarButtonItem, BarSubItem and BarCheckItem fields
        /// below are DevExpress bar items of the kind a BarManager manages.
        /// </summary>
        private DevExpress.XtraBars.BarManager barManager1;
        private DevExpress.XtraBars.Bar bar1;
        private DevExpress.XtraBars.BarButtonItem barButtonItem2;
        private DevExpress.XtraBars.BarButtonItem barButtonItem3;
        private DevExpress.XtraBars.BarSubItem barSubItem2;
        private DevExpress.XtraBars.BarButtonItem bbiCopyFromOtherPurchaseInvoice;
        private DevExpress.XtraBars.BarButtonItem bbiCopyToNewPurchaseInvoice;
        private DevExpress.XtraBars.BarSubItem barSubItem3;
        private DevExpress.XtraBars.BarButtonItem barButtonItem1;
        private DevExpress.XtraBars.BarButtonItem barBtnTransferFromRQ;
        private DevExpress.XtraBars.BarButtonItem barButtonItem5;
        private DevExpress.XtraBars.BarSubItem barSubItem5;
        private DevExpress.XtraBars.BarButtonItem barButtonItem8;
        private DevExpress.XtraBars.BarButtonItem barButtonItem9;
        private DevExpress.XtraBars.BarButtonItem barItemCopyWholeDocument;
        private DevExpress.XtraBars.BarButtonItem barItemCopySelectedDetails;
        private DevExpress.XtraBars.BarButtonItem barItemPasteWholeDocument;
        private DevExpress.XtraBars.BarButtonItem barItemPasteItemDetailOnly;
        private DevExpress.XtraGrid.Columns.GridColumn colFOCQty;
        private DevExpress.XtraBars.BarButtonItem barBtnTransferFromPO;
        private DevExpress.XtraGrid.Columns.GridColumn colOurPONo;
        private DevExpress.XtraGrid.Columns.GridColumn colOurPODate;
        private DevExpress.XtraGrid.Columns.GridColumn colBatchNo;
        private DevExpress.XtraBars.BarButtonItem barBtnTransferFromGR;
        private DevExpress.XtraBars.BarButtonItem iUndoMaster;
        private DevExpress.XtraBars.BarSubItem barSubItem6;
        private DevExpress.XtraBars.BarButtonItem barButtonItem10;
        private DevExpress.XtraBars.BarButtonItem barButtonItem11;
        private DevExpress.XtraBars.BarButtonItem barButtonItem12;
        private DevExpress.XtraBars.BarButtonItem barButtonItem13;
        private DevExpress.XtraBars.BarButtonItem barButtonItem14;
        private DevExpress.XtraBars.BarButtonItem barButtonItem15;
        private DevExpress.XtraGrid.Columns.GridColumn colAccNo;
        private DevExpress.XtraGrid.Columns.GridColumn colLocalSubTotal;
        private DevExpress.XtraGrid.Columns.GridColumn colLocalCharges;
        private DevExpress.XtraGrid.Columns.GridColumn colForeignCharges;
        private DevExpress.XtraGrid.Columns.GridColumn colDuty;
        private DevExpress.XtraGrid.Columns.GridColumn colForConsignment;
        private DevExpress.XtraBars.BarButtonItem barBtnItem_ApplyAddress;
        /// <summary>
        /// A BarCheckItem keeps a Checked state that toggles on click, unlike a BarButtonItem.
        /// </summary>
        private DevExpress.XtraBars.BarCheckItem bChkItmPostToGL;
        private DevExpress.XtraBars.BarCheckItem bChkItmPostToStock;
        private DevExpress.XtraGrid.Columns.GridColumn colSmallestUnitPrice;
        private DevExpress.XtraGrid.Columns.GridColumn colUserUOM;
        private DevExpress.XtraBars.BarSubItem barSubItem1;
        private DevExpress.XtraBars.BarButtonItem barBtnCheckTransferToStatus;
        private DevExpress.XtraBars.BarSubItem barSubItem4;
        private DevExpress.XtraBars.BarButtonItem barButtonItem17;
        private DevExpress.XtraBars.BarButtonItem barBtnSaveInKIV;
        private DevExpress.XtraGrid.Columns.GridColumn colSerialNoList;
        private DevExpress.XtraBars.BarSubItem barSubItem7;
        private DevExpress.XtraBars.BarButtonItem barButtonItem18;
        private DevExpress.XtraGrid.Columns.GridColumn colDetailItemCode;
        private DevExpress.XtraGrid.Columns.GridColumn colDetailDescription;
        private DevExpress.XtraGrid.Columns.GridColumn colDetailFurtherDescription;
        private DevExpress.XtraGrid.Columns.GridColumn colDetailUOM;
        private DevExpress.XtraGrid.Columns.GridColumn colDetailSubQty;
        private DevExpress.XtraGrid.Columns.GridColumn colDetailUnitPrice;
        private DevExpress.XtraGrid.Columns.GridColumn colDetailSeq;
        private DevExpress.XtraGrid.Columns.GridColumn colDetailBatchNo;
        private DevExpress.XtraGrid.Columns.GridColumn colDetailPrintOut;
        private DevExpress.XtraGrid.Columns.GridColumn colDetailLocalCharges;
        private DevExpress.XtraGrid.Columns.GridColumn colDetailForeignCharges;
        private DevExpress.XtraGrid.Columns.GridColumn colDetailDuty;
        /// <summary>
        /// A RepositoryItemCheckEdit is an in-place check box editor; one repository item can be
        /// assigned to several columns.
        /// </summary>
        private RepositoryItemCheckEdit repItemCkEdt_General;
        private DevExpress.XtraGrid.Columns.GridColumn colDetailAccNo;
        private DevExpress.XtraGrid.Columns.GridColumn colLocalTax;
        private DevExpress.XtraBars.BarButtonItem bbiPastEntry;
        private DevExpress.XtraGrid.Columns.GridColumn colSubTotalExTax;
        private DevExpress.XtraGrid.Columns.GridColumn colEstimatedDeliveryDate;
        private DevExpress.XtraGrid.Columns.GridColumn colDetailCNAmt;
        private DevExpress.XtraGrid.Columns.GridColumn colCNAmt;
        private DevExpress.XtraGrid.Columns.GridColumn colTaxPermitNo;
        private DevExpress.XtraGrid.Columns.GridColumn colTaxableAmt;
        private DevExpress.XtraGrid.Columns.GridColumn colTaxAdjustment;
        private DevExpress.XtraGrid.Columns.GridColumn colFullTransferOption;
        private DevExpress.XtraGrid.Columns.GridColumn colDetailTaxableAmt;
        private DevExpress.XtraGrid.Columns.GridColumn colDetailTaxAdjustment;
        private DevExpress.XtraBars.BarButtonItem barItemCopyAsTabDelimitedText;
        private DevExpress.XtraGrid.Columns.GridColumn colExtraDiscountAmt;
        /// <summary>
        /// Another BarCheckItem, so it carries a Checked state.
        /// </summary>
        private DevExpress.XtraBars.BarCheckItem bChkItmCalcDiscountOnUnitPrice;
        private System.Windows.Forms.Label labelAccountSuspended;
        /// <summary>
        /// A second WinForms timer, separate from timer1, with its own interval and Tick.
        /// </summary>
        private System.Windows.Forms.Timer timer2;
        private DevExpress.XtraGrid.Columns.GridColumn colDetailProjNo;
        private DevExpress.XtraGrid.Columns.GridColumn colDetailDeptNo;
        private DevExpress.XtraGrid.Columns.GridColumn colSubTotalWithTax;
        private DevExpress.XtraBars.BarButtonItem barBtnShowTaxSummary;
        /// <summary>
        /// CheckEdit toggle for inclusive tax, kept beside the footer editors.
        /// </summary>
        private DevExpress.XtraEditors.CheckEdit ckEdtInclusiveTax;
        private DevExpress.XtraGrid.Columns.GridColumn colDetailExtraDiscountAmt;
        private DevExpress.XtraGrid.Columns.GridColumn colDetailTaxType;
        private DevExpress.XtraGrid.Columns.GridColumn colDetailTaxPermitNo;
        private DevExpress.XtraGrid.Columns.GridColumn colDetailTax;
        private DevExpress.XtraGrid.Columns.GridColumn colDetailLocalTax;
        /// <summary>
        /// Tax rate text edits and labels for footers 3, 2 and 1, matching the numbering of the
        /// footer amounts.
        /// </summary>
        private System.Windows.Forms.Label labelTaxRateFooter3;
        private DevExpress.XtraEditors.TextEdit textEditFooter3TaxRate;
        private System.Windows.Forms.Label labelTaxRateFooter2;
        private DevExpress.XtraEditors.TextEdit textEditFooter2TaxRate;
        private System.Windows.Forms.Label labelTaxRateFooter1;
        private DevExpress.XtraEditors.TextEdit textEditFooter1TaxRate;
        private DevExpress.XtraGrid.Columns.GridColumn colDetailTaxRate;
        private DevExpress.XtraGrid.Columns.GridColumn colTaxRate;
        private DevExpress.XtraBars.BarButtonItem iSetTaxDate;
        /// <summary>
        /// Panel holding the rounding adjustment and final total CalcEdits with their labels.
        /// </summary>
        private DevExpress.XtraEditors.PanelControl panelFinalTotal;
        private System.Windows.Forms.Label label14;
        private DevExpress.XtraEditors.CalcEdit calcEditRoundAdj;
        private System.Windows.Forms.Label label9;
        private DevExpress.XtraEditors.CalcEdit calcEditFinalTotal;
        /// <summary>
        /// CheckEdit toggle for the rounding adjustment, next to calcEditRoundAdj.
        /// </summary>
        private DevExpress.XtraEditors.CheckEdit ckEdtIsRoundAdj;
        private DevExpress.XtraEditors.TextEdit textEditSelfBilledApprovalNo;
        private System.Windows.Forms.Label labelSelfBilledApprovalNo;
        private DevExpress.XtraGrid.Columns.GridColumn colDetailLocalTaxAdjustment;
        private DevExpress.XtraGrid.Columns.GridColumn colLocalTaxAdjustment;
        /// <summary>
        /// A BarSubItem plus five BarCheckItems named for rounding methods: WholeDocument Ver1 to
        /// Ver3 and LineByLine Ver1 and Ver2.
        /// </summary>
        private DevExpress.XtraBars.BarSubItem barSubItemRoundingMethod;
        private DevExpress.XtraBars.BarCheckItem barChkItmWholeDocument_Ver1;
        private DevExpress.XtraBars.BarCheckItem barChkItmWholeDocument_Ver2;
        private DevExpress.XtraBars.BarCheckItem barChkItmLineByLine_Ver1;
        /// <summary>
        /// Display labels for the tax date and DocDate2, declared alongside the iSetTaxDate and
        /// iSetDocDate2 bar items.
        /// </summary>
        private System.Windows.Forms.Label lblTaxDateDisplay;
        private DevExpress.XtraBars.BarCheckItem barChkItmWholeDocument_Ver3;
        private DevExpress.XtraBars.BarCheckItem barChkItmLineByLine_Ver2;
        private System.Windows.Forms.Label lblDocDate2Display;
        private DevExpress.XtraBars.BarButtonItem iSetDocDate2;

        #endregion

        #region Methods

        /// <summary>
        /// Chains through : this(...) to the two-argument constructor, so all setup runs there.
        /// Each call creates a new FormPurchaseInvoiceEditOption, so forms built this way never
        /// share an option object. The invoice argument is passed on as given, null included, and
        /// the empty body adds nothing after the chained constructor returns.
        /// </summary>
        public FormPurchaseInvoiceEntry(PurchaseInvoice purchaseInvoice)
            : this(purchaseInvoice, new FormPurchaseInvoiceEditOption())
        {
        }
        #endregion
    }
}
