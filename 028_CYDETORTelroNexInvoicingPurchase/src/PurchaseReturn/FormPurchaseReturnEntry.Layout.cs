/*
 * Builds the purchase return entry form: a header panel of creditor and document fields, a tab
 * control whose main page holds the item detail grid, line-edit buttons and a footer of totals, a
 * bottom row of save, print and navigation buttons, and a top menu bar. Captions, sizes and
 * positions come from the form's resource file through ApplyResources, and every interactive
 * control is wired to a handler on this form. All fields here are null until InitializeComponent
 * has run, so no handler or other code may touch them before then.
 */
namespace CYDETOR.TelroNex.Invoicing.Purchase.PurchaseReturn
{
    using CYDETOR.TelroNex;
    using CYDETOR.TelroNex.ARAP;
    using CYDETOR.TelroNex.Authentication;
    using CYDETOR.TelroNex.Common;
    using CYDETOR.TelroNex.GeneralMaint;
    using CYDETOR.TelroNex.Invoicing.Purchase;
    using CYDETOR.TelroNex.SearchFilter;
    using CYDETOR.Data;
    using CYDETOR.XtraUtils;
    using DevExpress.Utils;
    using DevExpress.XtraBars;
    using DevExpress.XtraEditors;
    using DevExpress.XtraEditors.Controls;
    using DevExpress.XtraEditors.Repository;
    using DevExpress.XtraGrid;
    using DevExpress.XtraGrid.Columns;
    using DevExpress.XtraGrid.Views.Base;
    using DevExpress.XtraGrid.Views.Grid;
    using DevExpress.XtraGrid.Views.Grid.ViewInfo;
    using DevExpress.XtraTab;
    using System;
    using System.ComponentModel;
    using System.Data;
    using System.Drawing;
    using System.Drawing.Printing;
    using System.Runtime.Serialization.Formatters.Binary;
    using System.Windows.Forms;

    public partial class FormPurchaseReturnEntry : XtraForm
    {
        /// <summary>
        /// Child view of gridControlDetail, used for rows reached through the relation named
        /// "Level1" in the data bound to the main view. Like gvDetail, it blocks filtering,
        /// grouping and sorting and allows multi-select, so the row order on screen always matches
        /// the data order.
        /// </summary>
        private GridView gvPackageDetail;
        private GridColumn colDetailItemCode;
        /// <summary>
        /// Shared by colDetailItemCode and colItemCode, so its CloseUp and EditValueChanged
        /// handlers fire for edits in either grid view.
        /// </summary>
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repItemLkEdt_ItemCode;
        private GridColumn colDetailDescription;
        private GridColumn colDetailFurtherDescription;
        /// <summary>
        /// Its text editor is disabled, so the cell cannot be typed into. The button's
        /// ButtonPressed handler is the only way to change FurtherDescription from the grid.
        /// </summary>
        private DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit repItemBtnEdt_FurtherDescription;
        private GridColumn colDetailUOM;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repItemLkEdt_UOM;
        private GridColumn colDetailSubQty;
        private GridColumn colDetailUnitPrice;
        private GridColumn colDetailSeq;
        private GridColumn colDetailBatchNo;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repItemLkEdt_BatchNo;
        private GridColumn colDetailPrintOut;
        /// <summary>
        /// One check editor serves PrintOut, GoodsReturn, MainItem and AddToSubTotal in both views.
        /// It stores the strings "T" and "F" rather than booleans, and shows null as unchecked, so
        /// a change to these settings affects all of those columns at once.
        /// </summary>
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repItemCkEdt_General;
        private GridColumn colDetailAccNo;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repItemLkEdt_AccNo;
        private GridColumn colDetailGoodsReturn;
        private GridColumn colDetailTaxableAmt;
        private GridColumn colDetailSupplyPurchase;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repItemLkEdt_SupplyPurchase;
        private GridColumn colDetailTaxType;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repItemLkEdt_TaxType;
        private GridColumn colDetailTaxRate;
        private GridColumn colDetailTaxPermitNo;
        private GridColumn colDetailTax;
        private GridColumn colDetailLocalTax;
        private GridColumn colDetailTaxAdjustment;
        private GridColumn colDetailLocalTaxAdjustment;
        private GridColumn colDetailProjNo;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repItemLkEdt_ProjNo;
        private GridColumn colDetailDeptNo;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repItemLkEdt_DeptNo;
        private GridColumn colDetailExtraDiscountAmt;
        /// <summary>
        /// The embedded navigator's append, remove and edit buttons are disabled and hidden. Rows
        /// are therefore added, removed and moved only through the buttons in panel1. Every
        /// repository editor is registered here, so both views can share it.
        /// </summary>
        private GridControl gridControlDetail;
        /// <summary>
        /// Main view of the detail grid. It shows a footer whose summary types for quantity and
        /// amount columns are read from resources, and it handles cell changes, editor validation,
        /// custom drawing, row height and mouse events on this form.
        /// </summary>
        private GridView gvDetail;
        private GridColumn colMainItem;
        private GridColumn colNumbering;
        private GridColumn colItemCode;
        private GridColumn colLocation;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repItemLkEdt_Location;
        private GridColumn colDescription;
        private GridColumn colFurtherDescription;
        private GridColumn colOurPONo;
        private GridColumn colOurPODate;
        private GridColumn colProjNo;
        private GridColumn colDeptNo;
        private GridColumn colUOM;
        private GridColumn colQty;
        /// <summary>
        /// Rate, DiscountAmt, SubTotal, TaxableAmt, Tax, LocalTax, both tax adjustment columns,
        /// SmallestUnitPrice and SubTotalExTax have AllowEdit off. The grid never opens an editor
        /// on them, so their values must be written by code.
        /// </summary>
        private GridColumn colRate;
        private GridColumn colSmallestQty;
        private GridColumn colUnitPrice;
        private GridColumn colDiscount;
        private GridColumn colDiscountAmt;
        private GridColumn colSubTotal;
        private GridColumn colTaxableAmt;
        private GridColumn colSupplyPurchase;
        private GridColumn colTaxType;
        private GridColumn colTaxRate;
        private GridColumn colTaxPermitNo;
        private GridColumn colTax;
        private GridColumn colTaxAdjustment;
        private GridColumn colLocalTaxAdjustment;
        private GridColumn colLocalTax;
        private GridColumn colPrintOut;
        private GridColumn colAddToSubTotal;
        /// <summary>
        /// FromDocType, FromDocNo and FullTransferOption are both non-editable and read-only.
        /// FromDocDtlKey and Seq are editable in principle but are left out of the column
        /// customization form.
        /// </summary>
        private GridColumn colFromDocType;
        private GridColumn colFromDocNo;
        private GridColumn colFromDocDtlKey;
        private GridColumn colSeq;
        private GridColumn colLocalSubTotal;
        private GridColumn colFOCQty;
        private GridColumn colBatchNo;
        private GridColumn colAccNo;
        private GridColumn colYourDONo;
        private GridColumn colYourDODate;
        private GridColumn colSmallestUnitPrice;
        private GridColumn colUserUOM;
        /// <summary>
        /// Read-only and left out of the customization form. Users can neither edit this column nor
        /// add it back through the column chooser.
        /// </summary>
        private GridColumn colSerialNoList;
        private GridColumn colSubTotalExTax;
        private GridColumn colSubTotalWithTax;
        private GridColumn colGoodsReturn;
        private GridColumn colFullTransferOption;
        private GridColumn colExtraDiscountAmt;
        private Label labelCreditor;
        private Label label;
        /// <summary>
        /// Limited to 80 characters. The address lines below take 40 each.
        /// </summary>
        private TextEdit textEditCreditorName;
        private Label label2;
        private TextEdit textEditInvAddr1;
        private TextEdit textEditInvAddr2;
        private TextEdit textEditInvAddr3;
        private TextEdit textEditInvAddr4;
        private LookUpEdit lookUpEditCreditorCode;
        /// <summary>
        /// Limited to 20 characters. KeyDown and Validated handlers both run on this field.
        /// </summary>
        private TextEdit textEditDocNo;
        private LookUpEdit lookUpEditDisplayTerm;
        private LookUpEdit lookUpEditAgent;
        /// <summary>
        /// The Validating handler can cancel the change and keep focus in the date, and it runs
        /// before Validated. EditValueChanged fires on every change, including changes made from
        /// code.
        /// </summary>
        private DateEdit dateEditDocDate;
        private Label label3;
        private Label label5;
        private Label label6;
        private Label label7;
        private XtraTabControl tabControl1;
        private XtraTabPage tabPageMain;
        private SplitterControl splitterControl1;
        private PanelControl panel1;
        private SimpleButton sbtnItemPackage;
        private SimpleButton sbtnFontStyle;
        private ImageList imageList_notePadIcon;
        private SimpleButton sbtnLeftIndent;
        private SimpleButton sbtnShowInstantInfo;
        private SimpleButton sbtnItemSearch;
        private ImageList imageList1;
        private SimpleButton sbtnDiscount;
        private SimpleButton sbtnGroupTotal;
        private SimpleButton sbtnDown;
        private SimpleButton sbtnUp;
        private SimpleButton sbtnAddDTL;
        private SimpleButton sbtnDeleteDTL;
        private SimpleButton sbtnInsertBefore;
        private SimpleButton sbtnRightIndent;
        private SimpleButton sbtnSelectAll;
        private SimpleButton sbtnUndo;
        private SimpleButton sbtnRangeSet;
        private SimpleButton sbtnSerialNo;
        private PanelControl panelFooter_Parent;
        private PanelControl panelToTaxCurrencyRate;
        private Label labelTaxCurrency;
        private Label labelToTaxCurrency;
        /// <summary>
        /// Shows eight decimal places, the same precision as calcEditCurrencyRate.
        /// </summary>
        private CalcEdit calcEditToTaxCurrencyRate;
        private Label labelToTaxCurrencyRate;
        private PanelControl panelFooter_Right;
        private PanelControl panelTotal;
        /// <summary>
        /// Stores "T" or "F", and shows null as unchecked. Its CheckedChanged handler also fires
        /// when code sets the value.
        /// </summary>
        private CheckEdit ckEdtIsRoundAdj;
        private Label labelTotal;
        private CalcEdit calcEditTotal;
        /// <summary>
        /// panelFooter1 to panelFooter3 have the same layout: caption, parameter text, tax type
        /// lookup, tax rate and a read-only amount.
        /// </summary>
        private PanelControl panelFooter1;
        private Label labelTaxRateFooter1;
        private TextEdit textEditFooter1TaxRate;
        private Label labelTaxTypeFooter1;
        private LookUpEdit lookUpEdit_TaxTypeFooter1;
        private Label labelCaptionFooter1;
        private TextEdit textEditFooter1Param;
        private Label labelParamCaption1;
        private CalcEdit calcEditFooter1Amt;
        private PanelControl panelFooter2;
        private Label labelTaxRateFooter2;
        private TextEdit textEditFooter2TaxRate;
        private Label labelTaxTypeFooter2;
        private LookUpEdit lookUpEdit_TaxTypeFooter2;
        private Label labelCaptionFooter2;
        private TextEdit textEditFooter2Param;
        private Label labelParamCaption2;
        private CalcEdit calcEditFooter2Amt;
        private PanelControl panelFooter3;
        private Label labelTaxRateFooter3;
        private TextEdit textEditFooter3TaxRate;
        private Label labelTaxTypeFooter3;
        private LookUpEdit lookUpEdit_TaxTypeFooter3;
        private Label labelCaptionFooter3;
        private TextEdit textEditFooter3Param;
        private Label labelParamCaption3;
        private CalcEdit calcEditFooter3Amt;
        private PanelControl panelFooter4_Tax;
        /// <summary>
        /// Stores "T" or "F" like ckEdtIsRoundAdj. Its CheckedChanged handler also fires when code
        /// sets the value.
        /// </summary>
        private CheckEdit ckEdtInclusiveTax;
        private Label label_MasterTotalTax;
        private CalcEdit calcEditTaxableAmt;
        private Label labelTax;
        private CalcEdit calcEditTax;
        private PanelControl panelNetTotal;
        private PanelControl panelLocalNetTotal;
        private CalcEdit calcEditLocalNetTotal;
        /// <summary>
        /// Unlike the totals around it, this rate is editable. It keeps eight decimal places.
        /// </summary>
        private CalcEdit calcEditCurrencyRate;
        private Label labelLocalNetTotal;
        private Label labelCurrency;
        private TextEdit textEditCurrencyCode;
        /// <summary>
        /// Typing is disabled, so the currency can only be picked from the list. Its
        /// EditValueChanged handler then runs.
        /// </summary>
        private LookUpEdit lookUpEditCurrency;
        private Label labelRate;
        private Label labelNetTotal;
        /// <summary>
        /// This total, like the total, taxable amount, tax, rounding, final and local totals, is
        /// read-only and out of the tab order. Code must set these values.
        /// </summary>
        private CalcEdit calcEditNetTotal;
        private PanelControl panelFinalTotal;
        private Label label14;
        private CalcEdit calcEditRoundAdj;
        private Label label10;
        private CalcEdit calcEditFinalTotal;
        private XtraTabPage tabPageMoreHeader;
        /// <summary>
        /// Item package handling is turned off here. Scanned codes reach the form through
        /// OnBarCodeInput.
        /// </summary>
        private CYDETOR.TelroNex.Stock.ScanBarcodeControl scanBarcodeControl1;
        private GroupControl groupBoxCusInfo;
        private Label labelFax;
        private TextEdit textEditFax1;
        private TextEdit textEditPhone1;
        private Label labelPhone;
        private TextEdit textEditAttention;
        private Label labelAttention;
        private GroupControl groupBoxDocInfo;
        private MRUEdit mruEditDescription;
        private MRUEdit mruEdit_Ref;
        private MRUEdit mruEdit_Remark1;
        private MRUEdit mruEdit_Remark2;
        private MRUEdit mruEdit_Remark3;
        private MRUEdit mruEdit_Remark4;
        private TextEdit textEditRefDocNo;
        private Label labelRemark4;
        private Label labelRemark3;
        private Label labelRefDoc;
        private Label labelRemark2;
        private Label labelRemark1;
        private Label labelRef;
        private Label labelDescription;
        private XtraTabPage tabPageExtLink;
        private CYDETOR.Controls.ExternalLinkBox externalLinkBox1;
        private XtraTabPage tabPageNote;
        private CYDETOR.Controls.MemoEdit memoEditNote;
        private PanelControl panelHeader;
        private Label lblDocDate2Display;
        private Label lblTaxDateDisplay;
        /// <summary>
        /// Accepts drag and drop, as the form itself does.
        /// </summary>
        private MRUEdit mruEditReason;
        private Label label8;
        private TextEdit textEditSupplierInvoiceNo;
        private Label label9;
        private TextEdit txtEditSuppCNNo;
        private Label label4;
        private LookUpEdit lookUpEdit_Branch;
        private Label label1;
        private Label lblCancelled;
        /// <summary>
        /// Its null text comes from resources, and it is skipped by Tab.
        /// </summary>
        private LookUpEdit luEdtDocNoFormat;
        private SimpleButton sbtnFindCreditor;
        private LookUpEdit lookUpEdit_PurchaseLocation;
        private Label lblPurchaseLocation;
        private PanelControl panelBottom;
        private CYDETOR.TelroNex.Controls.PreviewButton btnPreview;
        private CYDETOR.TelroNex.Controls.PrintButton btnPrint;
        /// <summary>
        /// Set as the form's CancelButton, so pressing Escape clicks it.
        /// </summary>
        private SimpleButton sbtnCancel;
        private SimpleButton sbtnSavePreview;
        private SimpleButton sbtnCancelDoc;
        private CYDETOR.Controls.Navigator navigator1;
        /// <summary>
        /// Save, Save and Print, and Save and Preview carry DialogResult OK. When the form is shown
        /// modally, a click closes it with OK unless the click handler resets DialogResult.
        /// </summary>
        private SimpleButton sbtnSave;
        private SimpleButton sbtnDelete;
        private SimpleButton sbtnSavePrint;
        private CheckEdit chkedtSaveNew;
        private SimpleButton sbtnEdit;
        private PanelControl panelControl1;
        /// <summary>
        /// Menu customization is off. MaxItemId 53 is one above the highest item Id (52), so any
        /// new bar item needs an Id of 53 or more, and MaxItemId must be raised to match.
        /// </summary>
        private BarManager barManager1;
        private Bar bar1;
        /// <summary>
        /// Its Popup handler runs before the menu opens. Links created with a true second argument
        /// start a new group behind a separator.
        /// </summary>
        private BarSubItem barSubItem5;
        private BarButtonItem barItemCopyWholeDocument;
        private BarButtonItem barItemCopySelectedDetails;
        private BarButtonItem barItemCopyAsTabDelimitedText;
        private BarButtonItem barItemPasteWholeDocument;
        private BarButtonItem barItemPasteItemDetailOnly;
        private BarButtonItem iUndoMaster;
        private BarButtonItem barBtnItem_ApplyAddress;
        private BarSubItem barSubItem6;
        private BarButtonItem barButtonItem4;
        private BarButtonItem barButtonItem7;
        private BarButtonItem barButtonItem10;
        private BarButtonItem barButtonItem11;
        private BarButtonItem barButtonItem12;
        private BarButtonItem barButtonItem13;
        private BarButtonItem barButtonItem6;
        private BarButtonItem iSetDocDate2;
        private BarButtonItem iSetTaxDate;
        private BarSubItem barSubItemRoundingMethod;
        /// <summary>
        /// The five rounding-method items all use barChkItmCalcFormat_CheckedChanged. That handler
        /// must tell them apart by the item in the event arguments.
        /// </summary>
        private BarCheckItem barChkItmWholeDocument_Ver1;
        private BarCheckItem barChkItmWholeDocument_Ver2;
        private BarCheckItem barChkItmWholeDocument_Ver3;
        private BarCheckItem barChkItmLineByLine_Ver1;
        private BarCheckItem barChkItmLineByLine_Ver2;
        /// <summary>
        /// CloseSubMenuOnClick is off, so the menu stays open after toggling, as it does for
        /// bChkItmPostToStock.
        /// </summary>
        private BarCheckItem bChkItmPostToGL;
        private BarCheckItem bChkItmPostToStock;
        private BarCheckItem bChkItmCalcDiscountOnUnitPrice;
        private BarButtonItem barBtnSaveInKIV;
        private BarSubItem barSubItem2;
        private BarButtonItem bbiCopyFromOtherPurchaseReturn;
        private BarButtonItem bbiCopyToNewPurchaseReturn;
        private BarSubItem barSubItem3;
        /// <summary>
        /// Also reachable by Ctrl+Alt+I. In the same way, barButtonItem14 uses Ctrl+Alt+F,
        /// bbiPastEntry Ctrl+E and barBtnShowTaxSummary Ctrl+T.
        /// </summary>
        private BarButtonItem barBtnTransferFromPI;
        private BarSubItem barSubItem1;
        private BarButtonItem barButtonItem14;
        private BarButtonItem bbiPastEntry;
        private BarButtonItem barBtnShowTaxSummary;
        /// <summary>
        /// None of the four dock controls causes validation, so clicking the menu does not trigger
        /// validation of the field being edited.
        /// </summary>
        private BarDockControl barDockControlTop;
        private BarDockControl barDockControlBottom;
        private BarDockControl barDockControlLeft;
        private BarDockControl barDockControlRight;
        private BarButtonItem barButtonItem2;
        private BarButtonItem barButtonItem3;
        private BarButtonItem barButtonItem1;
        private BarButtonItem barButtonItem5;
        private BarButtonItem barButtonItem8;
        private BarButtonItem barButtonItem9;
        /// <summary>
        /// Left at the default interval and not enabled here. Nothing ticks until code starts it.
        /// </summary>
        private Timer timer1;
        /// <summary>
        /// Ticks every 300000 ms, which is five minutes, once started. It is not enabled here
        /// either.
        /// </summary>
        private Timer timer2;

        /// <summary>
        /// Wraps all property setup between BeginInit/SuspendLayout and EndInit/ResumeLayout.
        /// Controls and grids then apply their settings once at the end rather than after each
        /// assignment. KeyPreview lets the form's KeyDown see keys before the focused control.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormPurchaseReturnEntry));
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject1 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.XtraGrid.GridLevelNode gridLevelNode1 = new DevExpress.XtraGrid.GridLevelNode();
            this.gvPackageDetail = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colDetailItemCode = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repItemLkEdt_ItemCode = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.colDetailDescription = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDetailFurtherDescription = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repItemBtnEdt_FurtherDescription = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
            this.colDetailUOM = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repItemLkEdt_UOM = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.colDetailSubQty = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDetailUnitPrice = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDetailSeq = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDetailBatchNo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repItemLkEdt_BatchNo = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.colDetailPrintOut = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repItemCkEdt_General = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.colDetailAccNo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repItemLkEdt_AccNo = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.colDetailGoodsReturn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDetailTaxableAmt = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDetailSupplyPurchase = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repItemLkEdt_SupplyPurchase = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.colDetailTaxType = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repItemLkEdt_TaxType = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.colDetailTaxRate = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDetailTaxPermitNo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDetailTax = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDetailLocalTax = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDetailTaxAdjustment = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDetailLocalTaxAdjustment = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDetailProjNo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repItemLkEdt_ProjNo = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.colDetailDeptNo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repItemLkEdt_DeptNo = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.colDetailExtraDiscountAmt = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridControlDetail = new DevExpress.XtraGrid.GridControl();
            this.gvDetail = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colMainItem = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colNumbering = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colItemCode = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colLocation = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repItemLkEdt_Location = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.colDescription = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colFurtherDescription = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colOurPONo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colOurPODate = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colProjNo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDeptNo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colUOM = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colQty = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colRate = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colSmallestQty = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colUnitPrice = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDiscount = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDiscountAmt = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colSubTotal = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colTaxableAmt = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colSupplyPurchase = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colTaxType = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colTaxRate = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colTaxPermitNo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colTax = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colTaxAdjustment = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colLocalTaxAdjustment = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colLocalTax = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colPrintOut = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colAddToSubTotal = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colFromDocType = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colFromDocNo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colFromDocDtlKey = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colSeq = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colLocalSubTotal = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colFOCQty = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colBatchNo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colAccNo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colYourDONo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colYourDODate = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colSmallestUnitPrice = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colUserUOM = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colSerialNoList = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colSubTotalExTax = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colSubTotalWithTax = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colGoodsReturn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colFullTransferOption = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colExtraDiscountAmt = new DevExpress.XtraGrid.Columns.GridColumn();
            this.labelCreditor = new System.Windows.Forms.Label();
            this.label = new System.Windows.Forms.Label();
            this.textEditCreditorName = new DevExpress.XtraEditors.TextEdit();
            this.label2 = new System.Windows.Forms.Label();
            this.textEditInvAddr1 = new DevExpress.XtraEditors.TextEdit();
            this.textEditInvAddr2 = new DevExpress.XtraEditors.TextEdit();
            this.textEditInvAddr3 = new DevExpress.XtraEditors.TextEdit();
            this.textEditInvAddr4 = new DevExpress.XtraEditors.TextEdit();
            this.lookUpEditCreditorCode = new DevExpress.XtraEditors.LookUpEdit();
            this.textEditDocNo = new DevExpress.XtraEditors.TextEdit();
            this.lookUpEditDisplayTerm = new DevExpress.XtraEditors.LookUpEdit();
            this.lookUpEditAgent = new DevExpress.XtraEditors.LookUpEdit();
            this.dateEditDocDate = new DevExpress.XtraEditors.DateEdit();
            this.label3 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.tabControl1 = new DevExpress.XtraTab.XtraTabControl();
            this.tabPageMain = new DevExpress.XtraTab.XtraTabPage();
            this.splitterControl1 = new DevExpress.XtraEditors.SplitterControl();
            this.panel1 = new DevExpress.XtraEditors.PanelControl();
            this.sbtnItemPackage = new DevExpress.XtraEditors.SimpleButton();
            this.sbtnFontStyle = new DevExpress.XtraEditors.SimpleButton();
            this.imageList_notePadIcon = new System.Windows.Forms.ImageList();
            this.sbtnLeftIndent = new DevExpress.XtraEditors.SimpleButton();
            this.sbtnShowInstantInfo = new DevExpress.XtraEditors.SimpleButton();
            this.sbtnItemSearch = new DevExpress.XtraEditors.SimpleButton();
            this.imageList1 = new System.Windows.Forms.ImageList();
            this.sbtnDiscount = new DevExpress.XtraEditors.SimpleButton();
            this.sbtnGroupTotal = new DevExpress.XtraEditors.SimpleButton();
            this.sbtnDown = new DevExpress.XtraEditors.SimpleButton();
            this.sbtnUp = new DevExpress.XtraEditors.SimpleButton();
            this.sbtnAddDTL = new DevExpress.XtraEditors.SimpleButton();
            this.sbtnDeleteDTL = new DevExpress.XtraEditors.SimpleButton();
            this.sbtnInsertBefore = new DevExpress.XtraEditors.SimpleButton();
            this.sbtnRightIndent = new DevExpress.XtraEditors.SimpleButton();
            this.sbtnSelectAll = new DevExpress.XtraEditors.SimpleButton();
            this.sbtnUndo = new DevExpress.XtraEditors.SimpleButton();
            this.sbtnRangeSet = new DevExpress.XtraEditors.SimpleButton();
            this.sbtnSerialNo = new DevExpress.XtraEditors.SimpleButton();
            this.panelFooter_Parent = new DevExpress.XtraEditors.PanelControl();
            this.panelToTaxCurrencyRate = new DevExpress.XtraEditors.PanelControl();
            this.labelTaxCurrency = new System.Windows.Forms.Label();
            this.labelToTaxCurrency = new System.Windows.Forms.Label();
            this.calcEditToTaxCurrencyRate = new DevExpress.XtraEditors.CalcEdit();
            this.labelToTaxCurrencyRate = new System.Windows.Forms.Label();
            this.panelFooter_Right = new DevExpress.XtraEditors.PanelControl();
            this.panelTotal = new DevExpress.XtraEditors.PanelControl();
            this.ckEdtIsRoundAdj = new DevExpress.XtraEditors.CheckEdit();
            this.labelTotal = new System.Windows.Forms.Label();
            this.calcEditTotal = new DevExpress.XtraEditors.CalcEdit();
            this.panelFooter1 = new DevExpress.XtraEditors.PanelControl();
            this.labelTaxRateFooter1 = new System.Windows.Forms.Label();
            this.textEditFooter1TaxRate = new DevExpress.XtraEditors.TextEdit();
            this.labelTaxTypeFooter1 = new System.Windows.Forms.Label();
            this.lookUpEdit_TaxTypeFooter1 = new DevExpress.XtraEditors.LookUpEdit();
            this.labelCaptionFooter1 = new System.Windows.Forms.Label();
            this.textEditFooter1Param = new DevExpress.XtraEditors.TextEdit();
            this.labelParamCaption1 = new System.Windows.Forms.Label();
            this.calcEditFooter1Amt = new DevExpress.XtraEditors.CalcEdit();
            this.panelFooter2 = new DevExpress.XtraEditors.PanelControl();
            this.labelTaxRateFooter2 = new System.Windows.Forms.Label();
            this.textEditFooter2TaxRate = new DevExpress.XtraEditors.TextEdit();
            this.labelTaxTypeFooter2 = new System.Windows.Forms.Label();
            this.lookUpEdit_TaxTypeFooter2 = new DevExpress.XtraEditors.LookUpEdit();
            this.labelCaptionFooter2 = new System.Windows.Forms.Label();
            this.textEditFooter2Param = new DevExpress.XtraEditors.TextEdit();
            this.labelParamCaption2 = new System.Windows.Forms.Label();
            this.calcEditFooter2Amt = new DevExpress.XtraEditors.CalcEdit();
            this.panelFooter3 = new DevExpress.XtraEditors.PanelControl();
            this.labelTaxRateFooter3 = new System.Windows.Forms.Label();
            this.textEditFooter3TaxRate = new DevExpress.XtraEditors.TextEdit();
            this.labelTaxTypeFooter3 = new System.Windows.Forms.Label();
            this.lookUpEdit_TaxTypeFooter3 = new DevExpress.XtraEditors.LookUpEdit();
            this.labelCaptionFooter3 = new System.Windows.Forms.Label();
            this.textEditFooter3Param = new DevExpress.XtraEditors.TextEdit();
            this.labelParamCaption3 = new System.Windows.Forms.Label();
            this.calcEditFooter3Amt = new DevExpress.XtraEditors.CalcEdit();
            this.panelFooter4_Tax = new DevExpress.XtraEditors.PanelControl();
            this.ckEdtInclusiveTax = new DevExpress.XtraEditors.CheckEdit();
            this.label_MasterTotalTax = new System.Windows.Forms.Label();
            this.calcEditTaxableAmt = new DevExpress.XtraEditors.CalcEdit();
            this.labelTax = new System.Windows.Forms.Label();
            this.calcEditTax = new DevExpress.XtraEditors.CalcEdit();
            this.panelNetTotal = new DevExpress.XtraEditors.PanelControl();
            this.panelLocalNetTotal = new DevExpress.XtraEditors.PanelControl();
            this.calcEditLocalNetTotal = new DevExpress.XtraEditors.CalcEdit();
            this.calcEditCurrencyRate = new DevExpress.XtraEditors.CalcEdit();
            this.labelLocalNetTotal = new System.Windows.Forms.Label();
            this.labelCurrency = new System.Windows.Forms.Label();
            this.textEditCurrencyCode = new DevExpress.XtraEditors.TextEdit();
            this.lookUpEditCurrency = new DevExpress.XtraEditors.LookUpEdit();
            this.labelRate = new System.Windows.Forms.Label();
            this.labelNetTotal = new System.Windows.Forms.Label();
            this.calcEditNetTotal = new DevExpress.XtraEditors.CalcEdit();
            this.panelFinalTotal = new DevExpress.XtraEditors.PanelControl();
            this.label14 = new System.Windows.Forms.Label();
            this.calcEditRoundAdj = new DevExpress.XtraEditors.CalcEdit();
            this.label10 = new System.Windows.Forms.Label();
            this.calcEditFinalTotal = new DevExpress.XtraEditors.CalcEdit();
            this.scanBarcodeControl1 = new CYDETOR.TelroNex.Stock.ScanBarcodeControl();
            this.tabPageMoreHeader = new DevExpress.XtraTab.XtraTabPage();
            this.groupBoxCusInfo = new DevExpress.XtraEditors.GroupControl();
            this.labelFax = new System.Windows.Forms.Label();
            this.textEditFax1 = new DevExpress.XtraEditors.TextEdit();
            this.textEditPhone1 = new DevExpress.XtraEditors.TextEdit();
            this.labelPhone = new System.Windows.Forms.Label();
            this.textEditAttention = new DevExpress.XtraEditors.TextEdit();
            this.labelAttention = new System.Windows.Forms.Label();
            this.groupBoxDocInfo = new DevExpress.XtraEditors.GroupControl();
            this.mruEditDescription = new DevExpress.XtraEditors.MRUEdit();
            this.mruEdit_Ref = new DevExpress.XtraEditors.MRUEdit();
            this.mruEdit_Remark1 = new DevExpress.XtraEditors.MRUEdit();
            this.mruEdit_Remark2 = new DevExpress.XtraEditors.MRUEdit();
            this.mruEdit_Remark3 = new DevExpress.XtraEditors.MRUEdit();
            this.mruEdit_Remark4 = new DevExpress.XtraEditors.MRUEdit();
            this.textEditRefDocNo = new DevExpress.XtraEditors.TextEdit();
            this.labelRemark4 = new System.Windows.Forms.Label();
            this.labelRemark3 = new System.Windows.Forms.Label();
            this.labelRefDoc = new System.Windows.Forms.Label();
            this.labelRemark2 = new System.Windows.Forms.Label();
            this.labelRemark1 = new System.Windows.Forms.Label();
            this.labelRef = new System.Windows.Forms.Label();
            this.labelDescription = new System.Windows.Forms.Label();
            this.tabPageExtLink = new DevExpress.XtraTab.XtraTabPage();
            this.externalLinkBox1 = new CYDETOR.Controls.ExternalLinkBox();
            this.tabPageNote = new DevExpress.XtraTab.XtraTabPage();
            this.memoEditNote = new CYDETOR.Controls.MemoEdit();
            this.panelHeader = new DevExpress.XtraEditors.PanelControl();
            this.lblDocDate2Display = new System.Windows.Forms.Label();
            this.lblTaxDateDisplay = new System.Windows.Forms.Label();
            this.mruEditReason = new DevExpress.XtraEditors.MRUEdit();
            this.label8 = new System.Windows.Forms.Label();
            this.textEditSupplierInvoiceNo = new DevExpress.XtraEditors.TextEdit();
            this.label9 = new System.Windows.Forms.Label();
            this.txtEditSuppCNNo = new DevExpress.XtraEditors.TextEdit();
            this.label4 = new System.Windows.Forms.Label();
            this.lookUpEdit_Branch = new DevExpress.XtraEditors.LookUpEdit();
            this.label1 = new System.Windows.Forms.Label();
            this.lblCancelled = new System.Windows.Forms.Label();
            this.luEdtDocNoFormat = new DevExpress.XtraEditors.LookUpEdit();
            this.sbtnFindCreditor = new DevExpress.XtraEditors.SimpleButton();
            this.lookUpEdit_PurchaseLocation = new DevExpress.XtraEditors.LookUpEdit();
            this.lblPurchaseLocation = new System.Windows.Forms.Label();
            this.panelBottom = new DevExpress.XtraEditors.PanelControl();
            this.btnPreview = new CYDETOR.TelroNex.Controls.PreviewButton();
            this.btnPrint = new CYDETOR.TelroNex.Controls.PrintButton();
            this.sbtnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.sbtnSavePreview = new DevExpress.XtraEditors.SimpleButton();
            this.sbtnCancelDoc = new DevExpress.XtraEditors.SimpleButton();
            this.navigator1 = new CYDETOR.Controls.Navigator();
            this.sbtnSave = new DevExpress.XtraEditors.SimpleButton();
            this.sbtnDelete = new DevExpress.XtraEditors.SimpleButton();
            this.sbtnSavePrint = new DevExpress.XtraEditors.SimpleButton();
            this.chkedtSaveNew = new DevExpress.XtraEditors.CheckEdit();
            this.sbtnEdit = new DevExpress.XtraEditors.SimpleButton();
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.barManager1 = new DevExpress.XtraBars.BarManager();
            this.bar1 = new DevExpress.XtraBars.Bar();
            this.barSubItem5 = new DevExpress.XtraBars.BarSubItem();
            this.barItemCopyWholeDocument = new DevExpress.XtraBars.BarButtonItem();
            this.barItemCopySelectedDetails = new DevExpress.XtraBars.BarButtonItem();
            this.barItemCopyAsTabDelimitedText = new DevExpress.XtraBars.BarButtonItem();
            this.barItemPasteWholeDocument = new DevExpress.XtraBars.BarButtonItem();
            this.barItemPasteItemDetailOnly = new DevExpress.XtraBars.BarButtonItem();
            this.iUndoMaster = new DevExpress.XtraBars.BarButtonItem();
            this.barBtnItem_ApplyAddress = new DevExpress.XtraBars.BarButtonItem();
            this.barSubItem6 = new DevExpress.XtraBars.BarSubItem();
            this.barButtonItem4 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem7 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem10 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem11 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem12 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem13 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem6 = new DevExpress.XtraBars.BarButtonItem();
            this.iSetDocDate2 = new DevExpress.XtraBars.BarButtonItem();
            this.iSetTaxDate = new DevExpress.XtraBars.BarButtonItem();
            this.barSubItemRoundingMethod = new DevExpress.XtraBars.BarSubItem();
            this.barChkItmWholeDocument_Ver1 = new DevExpress.XtraBars.BarCheckItem();
            this.barChkItmWholeDocument_Ver2 = new DevExpress.XtraBars.BarCheckItem();
            this.barChkItmWholeDocument_Ver3 = new DevExpress.XtraBars.BarCheckItem();
            this.barChkItmLineByLine_Ver1 = new DevExpress.XtraBars.BarCheckItem();
            this.barChkItmLineByLine_Ver2 = new DevExpress.XtraBars.BarCheckItem();
            this.bChkItmPostToGL = new DevExpress.XtraBars.BarCheckItem();
            this.bChkItmPostToStock = new DevExpress.XtraBars.BarCheckItem();
            this.bChkItmCalcDiscountOnUnitPrice = new DevExpress.XtraBars.BarCheckItem();
            this.barBtnSaveInKIV = new DevExpress.XtraBars.BarButtonItem();
            this.barSubItem2 = new DevExpress.XtraBars.BarSubItem();
            this.bbiCopyFromOtherPurchaseReturn = new DevExpress.XtraBars.BarButtonItem();
            this.bbiCopyToNewPurchaseReturn = new DevExpress.XtraBars.BarButtonItem();
            this.barSubItem3 = new DevExpress.XtraBars.BarSubItem();
            this.barBtnTransferFromPI = new DevExpress.XtraBars.BarButtonItem();
            this.barSubItem1 = new DevExpress.XtraBars.BarSubItem();
            this.barButtonItem14 = new DevExpress.XtraBars.BarButtonItem();
            this.bbiPastEntry = new DevExpress.XtraBars.BarButtonItem();
            this.barBtnShowTaxSummary = new DevExpress.XtraBars.BarButtonItem();
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.barButtonItem2 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem3 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem1 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem5 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem8 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem9 = new DevExpress.XtraBars.BarButtonItem();
            this.timer1 = new System.Windows.Forms.Timer();
            this.timer2 = new System.Windows.Forms.Timer();
            ((System.ComponentModel.ISupportInitialize)(this.gvPackageDetail)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repItemLkEdt_ItemCode)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repItemBtnEdt_FurtherDescription)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repItemLkEdt_UOM)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repItemLkEdt_BatchNo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repItemCkEdt_General)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repItemLkEdt_AccNo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repItemLkEdt_SupplyPurchase)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repItemLkEdt_TaxType)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repItemLkEdt_ProjNo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repItemLkEdt_DeptNo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridControlDetail)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvDetail)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repItemLkEdt_Location)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditCreditorName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditInvAddr1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditInvAddr2.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditInvAddr3.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditInvAddr4.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEditCreditorCode.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditDocNo.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEditDisplayTerm.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEditAgent.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditDocDate.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditDocDate.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabControl1)).BeginInit();
            this.tabControl1.SuspendLayout();
            this.tabPageMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panel1)).BeginInit();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelFooter_Parent)).BeginInit();
            this.panelFooter_Parent.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelToTaxCurrencyRate)).BeginInit();
            this.panelToTaxCurrencyRate.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.calcEditToTaxCurrencyRate.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelFooter_Right)).BeginInit();
            this.panelFooter_Right.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelTotal)).BeginInit();
            this.panelTotal.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ckEdtIsRoundAdj.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.calcEditTotal.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelFooter1)).BeginInit();
            this.panelFooter1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.textEditFooter1TaxRate.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEdit_TaxTypeFooter1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditFooter1Param.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.calcEditFooter1Amt.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelFooter2)).BeginInit();
            this.panelFooter2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.textEditFooter2TaxRate.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEdit_TaxTypeFooter2.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditFooter2Param.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.calcEditFooter2Amt.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelFooter3)).BeginInit();
            this.panelFooter3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.textEditFooter3TaxRate.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEdit_TaxTypeFooter3.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditFooter3Param.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.calcEditFooter3Amt.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelFooter4_Tax)).BeginInit();
            this.panelFooter4_Tax.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ckEdtInclusiveTax.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.calcEditTaxableAmt.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.calcEditTax.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelNetTotal)).BeginInit();
            this.panelNetTotal.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelLocalNetTotal)).BeginInit();
            this.panelLocalNetTotal.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.calcEditLocalNetTotal.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.calcEditCurrencyRate.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditCurrencyCode.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEditCurrency.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.calcEditNetTotal.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelFinalTotal)).BeginInit();
            this.panelFinalTotal.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.calcEditRoundAdj.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.calcEditFinalTotal.Properties)).BeginInit();
            this.tabPageMoreHeader.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.groupBoxCusInfo)).BeginInit();
            this.groupBoxCusInfo.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.textEditFax1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditPhone1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditAttention.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupBoxDocInfo)).BeginInit();
            this.groupBoxDocInfo.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mruEditDescription.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mruEdit_Ref.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mruEdit_Remark1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mruEdit_Remark2.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mruEdit_Remark3.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mruEdit_Remark4.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditRefDocNo.Properties)).BeginInit();
            this.tabPageExtLink.SuspendLayout();
            this.tabPageNote.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelHeader)).BeginInit();
            this.panelHeader.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mruEditReason.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditSupplierInvoiceNo.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtEditSuppCNNo.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEdit_Branch.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.luEdtDocNoFormat.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEdit_PurchaseLocation.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelBottom)).BeginInit();
            this.panelBottom.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtSaveNew.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).BeginInit();
            this.SuspendLayout();
            // 
            // gvPackageDetail
            // 
            this.gvPackageDetail.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colDetailItemCode,
            this.colDetailDescription,
            this.colDetailFurtherDescription,
            this.colDetailUOM,
            this.colDetailSubQty,
            this.colDetailUnitPrice,
            this.colDetailSeq,
            this.colDetailBatchNo,
            this.colDetailPrintOut,
            this.colDetailAccNo,
            this.colDetailGoodsReturn,
            this.colDetailTaxableAmt,
            this.colDetailSupplyPurchase,
            this.colDetailTaxType,
            this.colDetailTaxRate,
            this.colDetailTaxPermitNo,
            this.colDetailTax,
            this.colDetailLocalTax,
            this.colDetailTaxAdjustment,
            this.colDetailLocalTaxAdjustment,
            this.colDetailProjNo,
            this.colDetailDeptNo,
            this.colDetailExtraDiscountAmt});
            this.gvPackageDetail.GridControl = this.gridControlDetail;
            this.gvPackageDetail.IndicatorWidth = 5;
            this.gvPackageDetail.Name = "gvPackageDetail";
            this.gvPackageDetail.OptionsCustomization.AllowFilter = false;
            this.gvPackageDetail.OptionsCustomization.AllowGroup = false;
            this.gvPackageDetail.OptionsCustomization.AllowSort = false;
            this.gvPackageDetail.OptionsSelection.InvertSelection = true;
            this.gvPackageDetail.OptionsSelection.MultiSelect = true;
            this.gvPackageDetail.OptionsView.ShowGroupPanel = false;
            this.gvPackageDetail.CustomDrawCell += new DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventHandler(this.gridViewPackage_CustomDrawCell);
            this.gvPackageDetail.SelectionChanged += new DevExpress.Data.SelectionChangedEventHandler(this.gvPackageDetail_SelectionChanged);
            this.gvPackageDetail.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.gridViewPackage_FocusedRowChanged);
            this.gvPackageDetail.FocusedColumnChanged += new DevExpress.XtraGrid.Views.Base.FocusedColumnChangedEventHandler(this.gridViewPackage_FocusedColumnChanged);
            // 
            // colDetailItemCode
            // 
            resources.ApplyResources(this.colDetailItemCode, "colDetailItemCode");
            this.colDetailItemCode.ColumnEdit = this.repItemLkEdt_ItemCode;
            this.colDetailItemCode.FieldName = "ItemCode";
            this.colDetailItemCode.Name = "colDetailItemCode";
            // 
            // repItemLkEdt_ItemCode
            // 
            resources.ApplyResources(this.repItemLkEdt_ItemCode, "repItemLkEdt_ItemCode");
            this.repItemLkEdt_ItemCode.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repItemLkEdt_ItemCode.Buttons"))))});
            this.repItemLkEdt_ItemCode.Name = "repItemLkEdt_ItemCode";
            this.repItemLkEdt_ItemCode.CloseUp += new DevExpress.XtraEditors.Controls.CloseUpEventHandler(this.repositoryItemLookUpEdit_ItemCode_CloseUp);
            this.repItemLkEdt_ItemCode.EditValueChanged += new System.EventHandler(this.repositoryItemLookUpEdit_ItemCode_EditValueChanged);
            // 
            // colDetailDescription
            // 
            resources.ApplyResources(this.colDetailDescription, "colDetailDescription");
            this.colDetailDescription.FieldName = "Description";
            this.colDetailDescription.Name = "colDetailDescription";
            // 
            // colDetailFurtherDescription
            // 
            resources.ApplyResources(this.colDetailFurtherDescription, "colDetailFurtherDescription");
            this.colDetailFurtherDescription.ColumnEdit = this.repItemBtnEdt_FurtherDescription;
            this.colDetailFurtherDescription.FieldName = "FurtherDescription";
            this.colDetailFurtherDescription.Name = "colDetailFurtherDescription";
            // 
            // repItemBtnEdt_FurtherDescription
            // 
            resources.ApplyResources(this.repItemBtnEdt_FurtherDescription, "repItemBtnEdt_FurtherDescription");
            this.repItemBtnEdt_FurtherDescription.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repItemBtnEdt_FurtherDescription.Buttons"))), resources.GetString("repItemBtnEdt_FurtherDescription.Buttons1"), ((int)(resources.GetObject("repItemBtnEdt_FurtherDescription.Buttons2"))), ((bool)(resources.GetObject("repItemBtnEdt_FurtherDescription.Buttons3"))), ((bool)(resources.GetObject("repItemBtnEdt_FurtherDescription.Buttons4"))), ((bool)(resources.GetObject("repItemBtnEdt_FurtherDescription.Buttons5"))), ((DevExpress.XtraEditors.ImageLocation)(resources.GetObject("repItemBtnEdt_FurtherDescription.Buttons6"))), ((System.Drawing.Image)(resources.GetObject("repItemBtnEdt_FurtherDescription.Buttons7"))), new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject1, resources.GetString("repItemBtnEdt_FurtherDescription.Buttons8"), resources.GetObject("repItemBtnEdt_FurtherDescription.Buttons9"), ((DevExpress.Utils.SuperToolTip)(resources.GetObject("repItemBtnEdt_FurtherDescription.Buttons10"))), ((bool)(resources.GetObject("repItemBtnEdt_FurtherDescription.Buttons11"))))});
            this.repItemBtnEdt_FurtherDescription.DisplayFormat.FormatString = "BLOB";
            this.repItemBtnEdt_FurtherDescription.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Custom;
            this.repItemBtnEdt_FurtherDescription.Name = "repItemBtnEdt_FurtherDescription";
            this.repItemBtnEdt_FurtherDescription.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.repItemBtnEdt_FurtherDescription.ButtonPressed += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.repItemBtnEdt_FurtherDescription_ButtonPressed);
            // 
            // colDetailUOM
            // 
            resources.ApplyResources(this.colDetailUOM, "colDetailUOM");
            this.colDetailUOM.ColumnEdit = this.repItemLkEdt_UOM;
            this.colDetailUOM.FieldName = "UOM";
            this.colDetailUOM.Name = "colDetailUOM";
            // 
            // repItemLkEdt_UOM
            // 
            resources.ApplyResources(this.repItemLkEdt_UOM, "repItemLkEdt_UOM");
            this.repItemLkEdt_UOM.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repItemLkEdt_UOM.Buttons"))))});
            this.repItemLkEdt_UOM.Name = "repItemLkEdt_UOM";
            // 
            // colDetailSubQty
            // 
            resources.ApplyResources(this.colDetailSubQty, "colDetailSubQty");
            this.colDetailSubQty.FieldName = "SubQty";
            this.colDetailSubQty.Name = "colDetailSubQty";
            // 
            // colDetailUnitPrice
            // 
            resources.ApplyResources(this.colDetailUnitPrice, "colDetailUnitPrice");
            this.colDetailUnitPrice.FieldName = "UnitPrice";
            this.colDetailUnitPrice.Name = "colDetailUnitPrice";
            // 
            // colDetailSeq
            // 
            resources.ApplyResources(this.colDetailSeq, "colDetailSeq");
            this.colDetailSeq.FieldName = "Seq";
            this.colDetailSeq.Name = "colDetailSeq";
            this.colDetailSeq.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // colDetailBatchNo
            // 
            resources.ApplyResources(this.colDetailBatchNo, "colDetailBatchNo");
            this.colDetailBatchNo.ColumnEdit = this.repItemLkEdt_BatchNo;
            this.colDetailBatchNo.FieldName = "BatchNo";
            this.colDetailBatchNo.Name = "colDetailBatchNo";
            // 
            // repItemLkEdt_BatchNo
            // 
            resources.ApplyResources(this.repItemLkEdt_BatchNo, "repItemLkEdt_BatchNo");
            this.repItemLkEdt_BatchNo.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repItemLkEdt_BatchNo.Buttons"))))});
            this.repItemLkEdt_BatchNo.Name = "repItemLkEdt_BatchNo";
            // 
            // colDetailPrintOut
            // 
            resources.ApplyResources(this.colDetailPrintOut, "colDetailPrintOut");
            this.colDetailPrintOut.ColumnEdit = this.repItemCkEdt_General;
            this.colDetailPrintOut.FieldName = "PrintOut";
            this.colDetailPrintOut.Name = "colDetailPrintOut";
            // 
            // repItemCkEdt_General
            // 
            resources.ApplyResources(this.repItemCkEdt_General, "repItemCkEdt_General");
            this.repItemCkEdt_General.Name = "repItemCkEdt_General";
            this.repItemCkEdt_General.NullStyle = DevExpress.XtraEditors.Controls.StyleIndeterminate.Unchecked;
            this.repItemCkEdt_General.ValueChecked = "T";
            this.repItemCkEdt_General.ValueUnchecked = "F";
            // 
            // colDetailAccNo
            // 
            resources.ApplyResources(this.colDetailAccNo, "colDetailAccNo");
            this.colDetailAccNo.ColumnEdit = this.repItemLkEdt_AccNo;
            this.colDetailAccNo.FieldName = "AccNo";
            this.colDetailAccNo.Name = "colDetailAccNo";
            // 
            // repItemLkEdt_AccNo
            // 
            resources.ApplyResources(this.repItemLkEdt_AccNo, "repItemLkEdt_AccNo");
            this.repItemLkEdt_AccNo.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repItemLkEdt_AccNo.Buttons"))))});
            this.repItemLkEdt_AccNo.Name = "repItemLkEdt_AccNo";
            // 
            // colDetailGoodsReturn
            // 
            resources.ApplyResources(this.colDetailGoodsReturn, "colDetailGoodsReturn");
            this.colDetailGoodsReturn.ColumnEdit = this.repItemCkEdt_General;
            this.colDetailGoodsReturn.FieldName = "GoodsReturn";
            this.colDetailGoodsReturn.Name = "colDetailGoodsReturn";
            // 
            // colDetailTaxableAmt
            // 
            resources.ApplyResources(this.colDetailTaxableAmt, "colDetailTaxableAmt");
            this.colDetailTaxableAmt.FieldName = "TaxableAmt";
            this.colDetailTaxableAmt.Name = "colDetailTaxableAmt";
            // 
            // colDetailSupplyPurchase
            // 
            resources.ApplyResources(this.colDetailSupplyPurchase, "colDetailSupplyPurchase");
            this.colDetailSupplyPurchase.ColumnEdit = this.repItemLkEdt_SupplyPurchase;
            this.colDetailSupplyPurchase.FieldName = "SupplyPurchase";
            this.colDetailSupplyPurchase.Name = "colDetailSupplyPurchase";
            // 
            // repItemLkEdt_SupplyPurchase
            // 
            resources.ApplyResources(this.repItemLkEdt_SupplyPurchase, "repItemLkEdt_SupplyPurchase");
            this.repItemLkEdt_SupplyPurchase.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repItemLkEdt_SupplyPurchase.Buttons"))))});
            this.repItemLkEdt_SupplyPurchase.Name = "repItemLkEdt_SupplyPurchase";
            // 
            // colDetailTaxType
            // 
            resources.ApplyResources(this.colDetailTaxType, "colDetailTaxType");
            this.colDetailTaxType.ColumnEdit = this.repItemLkEdt_TaxType;
            this.colDetailTaxType.FieldName = "TaxType";
            this.colDetailTaxType.Name = "colDetailTaxType";
            // 
            // repItemLkEdt_TaxType
            // 
            resources.ApplyResources(this.repItemLkEdt_TaxType, "repItemLkEdt_TaxType");
            this.repItemLkEdt_TaxType.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repItemLkEdt_TaxType.Buttons"))))});
            this.repItemLkEdt_TaxType.Name = "repItemLkEdt_TaxType";
            // 
            // colDetailTaxRate
            // 
            resources.ApplyResources(this.colDetailTaxRate, "colDetailTaxRate");
            this.colDetailTaxRate.FieldName = "TaxRate";
            this.colDetailTaxRate.Name = "colDetailTaxRate";
            // 
            // colDetailTaxPermitNo
            // 
            resources.ApplyResources(this.colDetailTaxPermitNo, "colDetailTaxPermitNo");
            this.colDetailTaxPermitNo.FieldName = "TaxPermitNo";
            this.colDetailTaxPermitNo.Name = "colDetailTaxPermitNo";
            // 
            // colDetailTax
            // 
            resources.ApplyResources(this.colDetailTax, "colDetailTax");
            this.colDetailTax.FieldName = "Tax";
            this.colDetailTax.Name = "colDetailTax";
            // 
            // colDetailLocalTax
            // 
            resources.ApplyResources(this.colDetailLocalTax, "colDetailLocalTax");
            this.colDetailLocalTax.FieldName = "LocalTax";
            this.colDetailLocalTax.Name = "colDetailLocalTax";
            // 
            // colDetailTaxAdjustment
            // 
            resources.ApplyResources(this.colDetailTaxAdjustment, "colDetailTaxAdjustment");
            this.colDetailTaxAdjustment.FieldName = "TaxAdjustment";
            this.colDetailTaxAdjustment.Name = "colDetailTaxAdjustment";
            // 
            // colDetailLocalTaxAdjustment
            // 
            resources.ApplyResources(this.colDetailLocalTaxAdjustment, "colDetailLocalTaxAdjustment");
            this.colDetailLocalTaxAdjustment.FieldName = "LocalTaxAdjustment";
            this.colDetailLocalTaxAdjustment.Name = "colDetailLocalTaxAdjustment";
            // 
            // colDetailProjNo
            // 
            resources.ApplyResources(this.colDetailProjNo, "colDetailProjNo");
            this.colDetailProjNo.ColumnEdit = this.repItemLkEdt_ProjNo;
            this.colDetailProjNo.FieldName = "ProjNo";
            this.colDetailProjNo.Name = "colDetailProjNo";
            // 
            // repItemLkEdt_ProjNo
            // 
            resources.ApplyResources(this.repItemLkEdt_ProjNo, "repItemLkEdt_ProjNo");
            this.repItemLkEdt_ProjNo.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repItemLkEdt_ProjNo.Buttons"))))});
            this.repItemLkEdt_ProjNo.Name = "repItemLkEdt_ProjNo";
            // 
            // colDetailDeptNo
            // 
            resources.ApplyResources(this.colDetailDeptNo, "colDetailDeptNo");
            this.colDetailDeptNo.ColumnEdit = this.repItemLkEdt_DeptNo;
            this.colDetailDeptNo.FieldName = "DeptNo";
            this.colDetailDeptNo.Name = "colDetailDeptNo";
            // 
            // repItemLkEdt_DeptNo
            // 
            resources.ApplyResources(this.repItemLkEdt_DeptNo, "repItemLkEdt_DeptNo");
            this.repItemLkEdt_DeptNo.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repItemLkEdt_DeptNo.Buttons"))))});
            this.repItemLkEdt_DeptNo.Name = "repItemLkEdt_DeptNo";
            // 
            // colDetailExtraDiscountAmt
            // 
            resources.ApplyResources(this.colDetailExtraDiscountAmt, "colDetailExtraDiscountAmt");
            this.colDetailExtraDiscountAmt.FieldName = "ExtraDiscountAmt";
            this.colDetailExtraDiscountAmt.Name = "colDetailExtraDiscountAmt";
            // 
            // gridControlDetail
            // 
            resources.ApplyResources(this.gridControlDetail, "gridControlDetail");
            this.gridControlDetail.EmbeddedNavigator.Buttons.Append.Enabled = false;
            this.gridControlDetail.EmbeddedNavigator.Buttons.Append.Visible = false;
            this.gridControlDetail.EmbeddedNavigator.Buttons.CancelEdit.Enabled = false;
            this.gridControlDetail.EmbeddedNavigator.Buttons.CancelEdit.Visible = false;
            this.gridControlDetail.EmbeddedNavigator.Buttons.Edit.Enabled = false;
            this.gridControlDetail.EmbeddedNavigator.Buttons.Edit.Visible = false;
            this.gridControlDetail.EmbeddedNavigator.Buttons.EndEdit.Enabled = false;
            this.gridControlDetail.EmbeddedNavigator.Buttons.EndEdit.Visible = false;
            this.gridControlDetail.EmbeddedNavigator.Buttons.Remove.Enabled = false;
            this.gridControlDetail.EmbeddedNavigator.Buttons.Remove.Visible = false;
            gridLevelNode1.LevelTemplate = this.gvPackageDetail;
            gridLevelNode1.RelationName = "Level1";
            this.gridControlDetail.LevelTree.Nodes.AddRange(new DevExpress.XtraGrid.GridLevelNode[] {
            gridLevelNode1});
            this.gridControlDetail.MainView = this.gvDetail;
            this.gridControlDetail.Name = "gridControlDetail";
            this.gridControlDetail.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repItemLkEdt_ItemCode,
            this.repItemLkEdt_ProjNo,
            this.repItemLkEdt_DeptNo,
            this.repItemLkEdt_Location,
            this.repItemLkEdt_TaxType,
            this.repItemLkEdt_UOM,
            this.repItemBtnEdt_FurtherDescription,
            this.repItemLkEdt_BatchNo,
            this.repItemLkEdt_AccNo,
            this.repItemCkEdt_General,
            this.repItemLkEdt_SupplyPurchase});
            this.gridControlDetail.UseEmbeddedNavigator = true;
            this.gridControlDetail.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvDetail,
            this.gvPackageDetail});
            this.gridControlDetail.FocusedViewChanged += new DevExpress.XtraGrid.ViewFocusEventHandler(this.gridControlDetail_FocusedViewChanged);
            // 
            // gvDetail
            // 
            this.gvDetail.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colMainItem,
            this.colNumbering,
            this.colItemCode,
            this.colLocation,
            this.colDescription,
            this.colFurtherDescription,
            this.colOurPONo,
            this.colOurPODate,
            this.colProjNo,
            this.colDeptNo,
            this.colUOM,
            this.colQty,
            this.colRate,
            this.colSmallestQty,
            this.colUnitPrice,
            this.colDiscount,
            this.colDiscountAmt,
            this.colSubTotal,
            this.colTaxableAmt,
            this.colSupplyPurchase,
            this.colTaxType,
            this.colTaxRate,
            this.colTaxPermitNo,
            this.colTax,
            this.colTaxAdjustment,
            this.colLocalTaxAdjustment,
            this.colLocalTax,
            this.colPrintOut,
            this.colAddToSubTotal,
            this.colFromDocType,
            this.colFromDocNo,
            this.colFromDocDtlKey,
            this.colSeq,
            this.colLocalSubTotal,
            this.colFOCQty,
            this.colBatchNo,
            this.colAccNo,
            this.colYourDONo,
            this.colYourDODate,
            this.colSmallestUnitPrice,
            this.colUserUOM,
            this.colSerialNoList,
            this.colSubTotalExTax,
            this.colSubTotalWithTax,
            this.colGoodsReturn,
            this.colFullTransferOption,
            this.colExtraDiscountAmt});
            this.gvDetail.GridControl = this.gridControlDetail;
            this.gvDetail.IndicatorWidth = 5;
            this.gvDetail.Name = "gvDetail";
            this.gvDetail.OptionsCustomization.AllowFilter = false;
            this.gvDetail.OptionsCustomization.AllowGroup = false;
            this.gvDetail.OptionsCustomization.AllowSort = false;
            this.gvDetail.OptionsSelection.InvertSelection = true;
            this.gvDetail.OptionsSelection.MultiSelect = true;
            this.gvDetail.OptionsView.ShowFooter = true;
            this.gvDetail.OptionsView.ShowGroupPanel = false;
            this.gvDetail.CustomDrawCell += new DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventHandler(this.gvDetail_CustomDrawCell);
            this.gvDetail.CalcRowHeight += new DevExpress.XtraGrid.Views.Grid.RowHeightEventHandler(this.gvDetail_CalcRowHeight);
            this.gvDetail.CustomSummaryCalculate += new DevExpress.Data.CustomSummaryEventHandler(this.gvDetail_CustomSummaryCalculate);
            this.gvDetail.SelectionChanged += new DevExpress.Data.SelectionChangedEventHandler(this.gvDetail_SelectionChanged);
            this.gvDetail.CustomDrawEmptyForeground += new DevExpress.XtraGrid.Views.Base.CustomDrawEventHandler(this.gvDetail_CustomDrawEmptyForeground);
            this.gvDetail.ShownEditor += new System.EventHandler(this.gvDetail_ShownEditor);
            this.gvDetail.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.gvDetail_FocusedRowChanged);
            this.gvDetail.FocusedColumnChanged += new DevExpress.XtraGrid.Views.Base.FocusedColumnChangedEventHandler(this.gvDetail_FocusedColumnChanged);
            this.gvDetail.CellValueChanged += new DevExpress.XtraGrid.Views.Base.CellValueChangedEventHandler(this.gvDetail_CellValueChanged);
            this.gvDetail.MouseDown += new System.Windows.Forms.MouseEventHandler(this.gvDetail_MouseDown);
            this.gvDetail.MouseUp += new System.Windows.Forms.MouseEventHandler(this.gvDetail_MouseUp);
            this.gvDetail.MouseMove += new System.Windows.Forms.MouseEventHandler(this.gvDetail_MouseMove);
            this.gvDetail.ValidatingEditor += new DevExpress.XtraEditors.Controls.BaseContainerValidateEditorEventHandler(this.gvDetail_ValidatingEditor);
            // 
            // colMainItem
            // 
            resources.ApplyResources(this.colMainItem, "colMainItem");
            this.colMainItem.ColumnEdit = this.repItemCkEdt_General;
            this.colMainItem.FieldName = "MainItem";
            this.colMainItem.Name = "colMainItem";
            this.colMainItem.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // colNumbering
            // 
            resources.ApplyResources(this.colNumbering, "colNumbering");
            this.colNumbering.FieldName = "Numbering";
            this.colNumbering.Name = "colNumbering";
            // 
            // colItemCode
            // 
            resources.ApplyResources(this.colItemCode, "colItemCode");
            this.colItemCode.ColumnEdit = this.repItemLkEdt_ItemCode;
            this.colItemCode.FieldName = "ItemCode";
            this.colItemCode.Name = "colItemCode";
            // 
            // colLocation
            // 
            resources.ApplyResources(this.colLocation, "colLocation");
            this.colLocation.ColumnEdit = this.repItemLkEdt_Location;
            this.colLocation.FieldName = "Location";
            this.colLocation.Name = "colLocation";
            // 
            // repItemLkEdt_Location
            // 
            resources.ApplyResources(this.repItemLkEdt_Location, "repItemLkEdt_Location");
            this.repItemLkEdt_Location.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repItemLkEdt_Location.Buttons"))))});
            this.repItemLkEdt_Location.Name = "repItemLkEdt_Location";
            // 
            // colDescription
            // 
            resources.ApplyResources(this.colDescription, "colDescription");
            this.colDescription.FieldName = "Description";
            this.colDescription.Name = "colDescription";
            // 
            // colFurtherDescription
            // 
            resources.ApplyResources(this.colFurtherDescription, "colFurtherDescription");
            this.colFurtherDescription.ColumnEdit = this.repItemBtnEdt_FurtherDescription;
            this.colFurtherDescription.DisplayFormat.FormatString = "BLOB";
            this.colFurtherDescription.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Custom;
            this.colFurtherDescription.FieldName = "FurtherDescription";
            this.colFurtherDescription.Name = "colFurtherDescription";
            // 
            // colOurPONo
            // 
            resources.ApplyResources(this.colOurPONo, "colOurPONo");
            this.colOurPONo.FieldName = "OurPONo";
            this.colOurPONo.Name = "colOurPONo";
            // 
            // colOurPODate
            // 
            resources.ApplyResources(this.colOurPODate, "colOurPODate");
            this.colOurPODate.FieldName = "OurPODate";
            this.colOurPODate.Name = "colOurPODate";
            // 
            // colProjNo
            // 
            resources.ApplyResources(this.colProjNo, "colProjNo");
            this.colProjNo.ColumnEdit = this.repItemLkEdt_ProjNo;
            this.colProjNo.FieldName = "ProjNo";
            this.colProjNo.Name = "colProjNo";
            // 
            // colDeptNo
            // 
            resources.ApplyResources(this.colDeptNo, "colDeptNo");
            this.colDeptNo.ColumnEdit = this.repItemLkEdt_DeptNo;
            this.colDeptNo.FieldName = "DeptNo";
            this.colDeptNo.Name = "colDeptNo";
            // 
            // colUOM
            // 
            resources.ApplyResources(this.colUOM, "colUOM");
            this.colUOM.ColumnEdit = this.repItemLkEdt_UOM;
            this.colUOM.FieldName = "UOM";
            this.colUOM.Name = "colUOM";
            // 
            // colQty
            // 
            resources.ApplyResources(this.colQty, "colQty");
            this.colQty.FieldName = "Qty";
            this.colQty.Name = "colQty";
            this.colQty.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(((DevExpress.Data.SummaryItemType)(resources.GetObject("colQty.Summary"))))});
            // 
            // colRate
            // 
            resources.ApplyResources(this.colRate, "colRate");
            this.colRate.FieldName = "Rate";
            this.colRate.Name = "colRate";
            this.colRate.OptionsColumn.AllowEdit = false;
            // 
            // colSmallestQty
            // 
            resources.ApplyResources(this.colSmallestQty, "colSmallestQty");
            this.colSmallestQty.FieldName = "SmallestQty";
            this.colSmallestQty.Name = "colSmallestQty";
            this.colSmallestQty.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(((DevExpress.Data.SummaryItemType)(resources.GetObject("colSmallestQty.Summary"))))});
            // 
            // colUnitPrice
            // 
            resources.ApplyResources(this.colUnitPrice, "colUnitPrice");
            this.colUnitPrice.FieldName = "UnitPrice";
            this.colUnitPrice.Name = "colUnitPrice";
            // 
            // colDiscount
            // 
            resources.ApplyResources(this.colDiscount, "colDiscount");
            this.colDiscount.FieldName = "Discount";
            this.colDiscount.Name = "colDiscount";
            // 
            // colDiscountAmt
            // 
            resources.ApplyResources(this.colDiscountAmt, "colDiscountAmt");
            this.colDiscountAmt.FieldName = "DiscountAmt";
            this.colDiscountAmt.Name = "colDiscountAmt";
            this.colDiscountAmt.OptionsColumn.AllowEdit = false;
            this.colDiscountAmt.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(((DevExpress.Data.SummaryItemType)(resources.GetObject("colDiscountAmt.Summary"))))});
            // 
            // colSubTotal
            // 
            resources.ApplyResources(this.colSubTotal, "colSubTotal");
            this.colSubTotal.FieldName = "SubTotal";
            this.colSubTotal.Name = "colSubTotal";
            this.colSubTotal.OptionsColumn.AllowEdit = false;
            this.colSubTotal.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(((DevExpress.Data.SummaryItemType)(resources.GetObject("colSubTotal.Summary"))))});
            // 
            // colTaxableAmt
            // 
            resources.ApplyResources(this.colTaxableAmt, "colTaxableAmt");
            this.colTaxableAmt.FieldName = "TaxableAmt";
            this.colTaxableAmt.Name = "colTaxableAmt";
            this.colTaxableAmt.OptionsColumn.AllowEdit = false;
            this.colTaxableAmt.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(((DevExpress.Data.SummaryItemType)(resources.GetObject("colTaxableAmt.Summary"))))});
            // 
            // colSupplyPurchase
            // 
            resources.ApplyResources(this.colSupplyPurchase, "colSupplyPurchase");
            this.colSupplyPurchase.ColumnEdit = this.repItemLkEdt_SupplyPurchase;
            this.colSupplyPurchase.FieldName = "SupplyPurchase";
            this.colSupplyPurchase.Name = "colSupplyPurchase";
            // 
            // colTaxType
            // 
            resources.ApplyResources(this.colTaxType, "colTaxType");
            this.colTaxType.ColumnEdit = this.repItemLkEdt_TaxType;
            this.colTaxType.FieldName = "TaxType";
            this.colTaxType.Name = "colTaxType";
            // 
            // colTaxRate
            // 
            resources.ApplyResources(this.colTaxRate, "colTaxRate");
            this.colTaxRate.FieldName = "TaxRate";
            this.colTaxRate.Name = "colTaxRate";
            // 
            // colTaxPermitNo
            // 
            resources.ApplyResources(this.colTaxPermitNo, "colTaxPermitNo");
            this.colTaxPermitNo.FieldName = "TaxPermitNo";
            this.colTaxPermitNo.Name = "colTaxPermitNo";
            // 
            // colTax
            // 
            resources.ApplyResources(this.colTax, "colTax");
            this.colTax.FieldName = "Tax";
            this.colTax.Name = "colTax";
            this.colTax.OptionsColumn.AllowEdit = false;
            this.colTax.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(((DevExpress.Data.SummaryItemType)(resources.GetObject("colTax.Summary"))))});
            // 
            // colTaxAdjustment
            // 
            resources.ApplyResources(this.colTaxAdjustment, "colTaxAdjustment");
            this.colTaxAdjustment.FieldName = "TaxAdjustment";
            this.colTaxAdjustment.Name = "colTaxAdjustment";
            this.colTaxAdjustment.OptionsColumn.AllowEdit = false;
            // 
            // colLocalTaxAdjustment
            // 
            resources.ApplyResources(this.colLocalTaxAdjustment, "colLocalTaxAdjustment");
            this.colLocalTaxAdjustment.FieldName = "LocalTaxAdjustment";
            this.colLocalTaxAdjustment.Name = "colLocalTaxAdjustment";
            this.colLocalTaxAdjustment.OptionsColumn.AllowEdit = false;
            // 
            // colLocalTax
            // 
            resources.ApplyResources(this.colLocalTax, "colLocalTax");
            this.colLocalTax.FieldName = "LocalTax";
            this.colLocalTax.Name = "colLocalTax";
            this.colLocalTax.OptionsColumn.AllowEdit = false;
            this.colLocalTax.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(((DevExpress.Data.SummaryItemType)(resources.GetObject("colLocalTax.Summary"))))});
            // 
            // colPrintOut
            // 
            resources.ApplyResources(this.colPrintOut, "colPrintOut");
            this.colPrintOut.ColumnEdit = this.repItemCkEdt_General;
            this.colPrintOut.FieldName = "PrintOut";
            this.colPrintOut.Name = "colPrintOut";
            // 
            // colAddToSubTotal
            // 
            resources.ApplyResources(this.colAddToSubTotal, "colAddToSubTotal");
            this.colAddToSubTotal.ColumnEdit = this.repItemCkEdt_General;
            this.colAddToSubTotal.FieldName = "AddToSubTotal";
            this.colAddToSubTotal.Name = "colAddToSubTotal";
            // 
            // colFromDocType
            // 
            resources.ApplyResources(this.colFromDocType, "colFromDocType");
            this.colFromDocType.FieldName = "FromDocType";
            this.colFromDocType.Name = "colFromDocType";
            this.colFromDocType.OptionsColumn.AllowEdit = false;
            this.colFromDocType.OptionsColumn.ReadOnly = true;
            // 
            // colFromDocNo
            // 
            resources.ApplyResources(this.colFromDocNo, "colFromDocNo");
            this.colFromDocNo.FieldName = "FromDocNo";
            this.colFromDocNo.Name = "colFromDocNo";
            this.colFromDocNo.OptionsColumn.AllowEdit = false;
            this.colFromDocNo.OptionsColumn.ReadOnly = true;
            // 
            // colFromDocDtlKey
            // 
            resources.ApplyResources(this.colFromDocDtlKey, "colFromDocDtlKey");
            this.colFromDocDtlKey.FieldName = "FromDocDtlKey";
            this.colFromDocDtlKey.Name = "colFromDocDtlKey";
            this.colFromDocDtlKey.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // colSeq
            // 
            resources.ApplyResources(this.colSeq, "colSeq");
            this.colSeq.FieldName = "Seq";
            this.colSeq.Name = "colSeq";
            this.colSeq.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // colLocalSubTotal
            // 
            resources.ApplyResources(this.colLocalSubTotal, "colLocalSubTotal");
            this.colLocalSubTotal.FieldName = "LocalSubTotal";
            this.colLocalSubTotal.Name = "colLocalSubTotal";
            this.colLocalSubTotal.OptionsColumn.ShowInCustomizationForm = false;
            this.colLocalSubTotal.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(((DevExpress.Data.SummaryItemType)(resources.GetObject("colLocalSubTotal.Summary"))))});
            // 
            // colFOCQty
            // 
            resources.ApplyResources(this.colFOCQty, "colFOCQty");
            this.colFOCQty.FieldName = "FOCQty";
            this.colFOCQty.Name = "colFOCQty";
            this.colFOCQty.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(((DevExpress.Data.SummaryItemType)(resources.GetObject("colFOCQty.Summary"))))});
            // 
            // colBatchNo
            // 
            resources.ApplyResources(this.colBatchNo, "colBatchNo");
            this.colBatchNo.ColumnEdit = this.repItemLkEdt_BatchNo;
            this.colBatchNo.FieldName = "BatchNo";
            this.colBatchNo.Name = "colBatchNo";
            // 
            // colAccNo
            // 
            resources.ApplyResources(this.colAccNo, "colAccNo");
            this.colAccNo.ColumnEdit = this.repItemLkEdt_AccNo;
            this.colAccNo.FieldName = "AccNo";
            this.colAccNo.Name = "colAccNo";
            // 
            // colYourDONo
            // 
            resources.ApplyResources(this.colYourDONo, "colYourDONo");
            this.colYourDONo.FieldName = "YourDONo";
            this.colYourDONo.Name = "colYourDONo";
            // 
            // colYourDODate
            // 
            resources.ApplyResources(this.colYourDODate, "colYourDODate");
            this.colYourDODate.FieldName = "YourDODate";
            this.colYourDODate.Name = "colYourDODate";
            // 
            // colSmallestUnitPrice
            // 
            resources.ApplyResources(this.colSmallestUnitPrice, "colSmallestUnitPrice");
            this.colSmallestUnitPrice.FieldName = "SmallestUnitPrice";
            this.colSmallestUnitPrice.Name = "colSmallestUnitPrice";
            this.colSmallestUnitPrice.OptionsColumn.AllowEdit = false;
            this.colSmallestUnitPrice.OptionsColumn.ReadOnly = true;
            // 
            // colUserUOM
            // 
            resources.ApplyResources(this.colUserUOM, "colUserUOM");
            this.colUserUOM.FieldName = "UserUOM";
            this.colUserUOM.Name = "colUserUOM";
            // 
            // colSerialNoList
            // 
            resources.ApplyResources(this.colSerialNoList, "colSerialNoList");
            this.colSerialNoList.FieldName = "SerialNoList";
            this.colSerialNoList.Name = "colSerialNoList";
            this.colSerialNoList.OptionsColumn.AllowEdit = false;
            this.colSerialNoList.OptionsColumn.ReadOnly = true;
            this.colSerialNoList.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // colSubTotalExTax
            // 
            resources.ApplyResources(this.colSubTotalExTax, "colSubTotalExTax");
            this.colSubTotalExTax.FieldName = "SubTotalExTax";
            this.colSubTotalExTax.Name = "colSubTotalExTax";
            this.colSubTotalExTax.OptionsColumn.AllowEdit = false;
            this.colSubTotalExTax.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(((DevExpress.Data.SummaryItemType)(resources.GetObject("colSubTotalExTax.Summary"))))});
            // 
            // colSubTotalWithTax
            // 
            resources.ApplyResources(this.colSubTotalWithTax, "colSubTotalWithTax");
            this.colSubTotalWithTax.FieldName = "SubTotalWithTax";
            this.colSubTotalWithTax.Name = "colSubTotalWithTax";
            this.colSubTotalWithTax.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(((DevExpress.Data.SummaryItemType)(resources.GetObject("colSubTotalWithTax.Summary"))))});
            // 
            // colGoodsReturn
            // 
            resources.ApplyResources(this.colGoodsReturn, "colGoodsReturn");
            this.colGoodsReturn.ColumnEdit = this.repItemCkEdt_General;
            this.colGoodsReturn.FieldName = "GoodsReturn";
            this.colGoodsReturn.Name = "colGoodsReturn";
            // 
            // colFullTransferOption
            // 
            resources.ApplyResources(this.colFullTransferOption, "colFullTransferOption");
            this.colFullTransferOption.FieldName = "FullTransferOption";
            this.colFullTransferOption.Name = "colFullTransferOption";
            this.colFullTransferOption.OptionsColumn.AllowEdit = false;
            this.colFullTransferOption.OptionsColumn.ReadOnly = true;
            // 
            // colExtraDiscountAmt
            // 
            resources.ApplyResources(this.colExtraDiscountAmt, "colExtraDiscountAmt");
            this.colExtraDiscountAmt.FieldName = "ExtraDiscountAmt";
            this.colExtraDiscountAmt.Name = "colExtraDiscountAmt";
            // 
            // labelCreditor
            // 
            resources.ApplyResources(this.labelCreditor, "labelCreditor");
            this.labelCreditor.BackColor = System.Drawing.Color.Transparent;
            this.labelCreditor.Name = "labelCreditor";
            // 
            // label
            // 
            resources.ApplyResources(this.label, "label");
            this.label.BackColor = System.Drawing.Color.Transparent;
            this.label.Name = "label";
            // 
            // textEditCreditorName
            // 
            resources.ApplyResources(this.textEditCreditorName, "textEditCreditorName");
            this.textEditCreditorName.Name = "textEditCreditorName";
            this.textEditCreditorName.Properties.MaxLength = 80;
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.BackColor = System.Drawing.Color.Transparent;
            this.label2.Name = "label2";
            // 
            // textEditInvAddr1
            // 
            resources.ApplyResources(this.textEditInvAddr1, "textEditInvAddr1");
            this.textEditInvAddr1.Name = "textEditInvAddr1";
            this.textEditInvAddr1.Properties.MaxLength = 40;
            this.textEditInvAddr1.Validated += new System.EventHandler(this.textEditInvAddr1_Validated);
            // 
            // textEditInvAddr2
            // 
            resources.ApplyResources(this.textEditInvAddr2, "textEditInvAddr2");
            this.textEditInvAddr2.Name = "textEditInvAddr2";
            this.textEditInvAddr2.Properties.MaxLength = 40;
            this.textEditInvAddr2.Validated += new System.EventHandler(this.textEditInvAddr1_Validated);
            // 
            // textEditInvAddr3
            // 
            resources.ApplyResources(this.textEditInvAddr3, "textEditInvAddr3");
            this.textEditInvAddr3.Name = "textEditInvAddr3";
            this.textEditInvAddr3.Properties.MaxLength = 40;
            this.textEditInvAddr3.Validated += new System.EventHandler(this.textEditInvAddr1_Validated);
            // 
            // textEditInvAddr4
            // 
            resources.ApplyResources(this.textEditInvAddr4, "textEditInvAddr4");
            this.textEditInvAddr4.Name = "textEditInvAddr4";
            this.textEditInvAddr4.Properties.MaxLength = 40;
            this.textEditInvAddr4.Validated += new System.EventHandler(this.textEditInvAddr1_Validated);
            // 
            // lookUpEditCreditorCode
            // 
            resources.ApplyResources(this.lookUpEditCreditorCode, "lookUpEditCreditorCode");
            this.lookUpEditCreditorCode.Name = "lookUpEditCreditorCode";
            this.lookUpEditCreditorCode.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("lookUpEditCreditorCode.Properties.Buttons"))))});
            this.lookUpEditCreditorCode.QueryPopUp += new System.ComponentModel.CancelEventHandler(this.lookUpEditCreditorCode_QueryPopUp);
            // 
            // textEditDocNo
            // 
            resources.ApplyResources(this.textEditDocNo, "textEditDocNo");
            this.textEditDocNo.Name = "textEditDocNo";
            this.textEditDocNo.Properties.MaxLength = 20;
            this.textEditDocNo.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textEditDocNo_KeyDown);
            this.textEditDocNo.Validated += new System.EventHandler(this.textEditDocNo_Validated);
            // 
            // lookUpEditDisplayTerm
            // 
            resources.ApplyResources(this.lookUpEditDisplayTerm, "lookUpEditDisplayTerm");
            this.lookUpEditDisplayTerm.Name = "lookUpEditDisplayTerm";
            this.lookUpEditDisplayTerm.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("lookUpEditDisplayTerm.Properties.Buttons"))))});
            // 
            // lookUpEditAgent
            // 
            resources.ApplyResources(this.lookUpEditAgent, "lookUpEditAgent");
            this.lookUpEditAgent.Name = "lookUpEditAgent";
            this.lookUpEditAgent.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("lookUpEditAgent.Properties.Buttons"))))});
            // 
            // dateEditDocDate
            // 
            resources.ApplyResources(this.dateEditDocDate, "dateEditDocDate");
            this.dateEditDocDate.Name = "dateEditDocDate";
            this.dateEditDocDate.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("dateEditDocDate.Properties.Buttons"))))});
            this.dateEditDocDate.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("dateEditDocDate.Properties.CalendarTimeProperties.Buttons"))))});
            this.dateEditDocDate.EditValueChanged += new System.EventHandler(this.dateEditDocDate_EditValueChanged);
            this.dateEditDocDate.Validating += new System.ComponentModel.CancelEventHandler(this.dateEditDocDate_Validating);
            this.dateEditDocDate.Validated += new System.EventHandler(this.dateEditDocDate_Validated);
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.BackColor = System.Drawing.Color.Transparent;
            this.label3.Name = "label3";
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.BackColor = System.Drawing.Color.Transparent;
            this.label5.Name = "label5";
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.BackColor = System.Drawing.Color.Transparent;
            this.label6.Name = "label6";
            // 
            // label7
            // 
            resources.ApplyResources(this.label7, "label7");
            this.label7.BackColor = System.Drawing.Color.Transparent;
            this.label7.Name = "label7";
            // 
            // tabControl1
            // 
            resources.ApplyResources(this.tabControl1, "tabControl1");
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedTabPage = this.tabPageMain;
            this.tabControl1.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.tabPageMain,
            this.tabPageMoreHeader,
            this.tabPageExtLink,
            this.tabPageNote});
            this.tabControl1.SelectedPageChanged += new DevExpress.XtraTab.TabPageChangedEventHandler(this.tabControl1_SelectedPageChanged);
            // 
            // tabPageMain
            // 
            this.tabPageMain.Appearance.PageClient.BackColor = ((System.Drawing.Color)(resources.GetObject("tabPageMain.Appearance.PageClient.BackColor")));
            this.tabPageMain.Appearance.PageClient.Options.UseBackColor = true;
            this.tabPageMain.Controls.Add(this.splitterControl1);
            this.tabPageMain.Controls.Add(this.gridControlDetail);
            this.tabPageMain.Controls.Add(this.panel1);
            this.tabPageMain.Controls.Add(this.panelFooter_Parent);
            this.tabPageMain.Controls.Add(this.scanBarcodeControl1);
            this.tabPageMain.Name = "tabPageMain";
            resources.ApplyResources(this.tabPageMain, "tabPageMain");
            // 
            // splitterControl1
            // 
            resources.ApplyResources(this.splitterControl1, "splitterControl1");
            this.splitterControl1.Name = "splitterControl1";
            this.splitterControl1.TabStop = false;
            // 
            // panel1
            // 
            this.panel1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panel1.Controls.Add(this.sbtnItemPackage);
            this.panel1.Controls.Add(this.sbtnFontStyle);
            this.panel1.Controls.Add(this.sbtnLeftIndent);
            this.panel1.Controls.Add(this.sbtnShowInstantInfo);
            this.panel1.Controls.Add(this.sbtnItemSearch);
            this.panel1.Controls.Add(this.sbtnDiscount);
            this.panel1.Controls.Add(this.sbtnGroupTotal);
            this.panel1.Controls.Add(this.sbtnDown);
            this.panel1.Controls.Add(this.sbtnUp);
            this.panel1.Controls.Add(this.sbtnAddDTL);
            this.panel1.Controls.Add(this.sbtnDeleteDTL);
            this.panel1.Controls.Add(this.sbtnInsertBefore);
            this.panel1.Controls.Add(this.sbtnRightIndent);
            this.panel1.Controls.Add(this.sbtnSelectAll);
            this.panel1.Controls.Add(this.sbtnUndo);
            this.panel1.Controls.Add(this.sbtnRangeSet);
            this.panel1.Controls.Add(this.sbtnSerialNo);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            // 
            // sbtnItemPackage
            // 
            resources.ApplyResources(this.sbtnItemPackage, "sbtnItemPackage");
            this.sbtnItemPackage.Name = "sbtnItemPackage";
            this.sbtnItemPackage.TabStop = false;
            this.sbtnItemPackage.Click += new System.EventHandler(this.sbtnPackage_Click);
            // 
            // sbtnFontStyle
            // 
            this.sbtnFontStyle.ImageIndex = 5;
            this.sbtnFontStyle.ImageList = this.imageList_notePadIcon;
            this.sbtnFontStyle.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            resources.ApplyResources(this.sbtnFontStyle, "sbtnFontStyle");
            this.sbtnFontStyle.Name = "sbtnFontStyle";
            this.sbtnFontStyle.TabStop = false;
            this.sbtnFontStyle.Click += new System.EventHandler(this.sbtnFontStyle_Click);
            // 
            // imageList_notePadIcon
            // 
            this.imageList_notePadIcon.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList_notePadIcon.ImageStream")));
            this.imageList_notePadIcon.TransparentColor = System.Drawing.Color.Magenta;
            this.imageList_notePadIcon.Images.SetKeyName(0, "");
            this.imageList_notePadIcon.Images.SetKeyName(1, "");
            this.imageList_notePadIcon.Images.SetKeyName(2, "");
            this.imageList_notePadIcon.Images.SetKeyName(3, "");
            this.imageList_notePadIcon.Images.SetKeyName(4, "");
            this.imageList_notePadIcon.Images.SetKeyName(5, "");
            this.imageList_notePadIcon.Images.SetKeyName(6, "");
            this.imageList_notePadIcon.Images.SetKeyName(7, "");
            this.imageList_notePadIcon.Images.SetKeyName(8, "");
            this.imageList_notePadIcon.Images.SetKeyName(9, "");
            this.imageList_notePadIcon.Images.SetKeyName(10, "");
            this.imageList_notePadIcon.Images.SetKeyName(11, "");
            this.imageList_notePadIcon.Images.SetKeyName(12, "");
            this.imageList_notePadIcon.Images.SetKeyName(13, "");
            this.imageList_notePadIcon.Images.SetKeyName(14, "");
            this.imageList_notePadIcon.Images.SetKeyName(15, "");
            this.imageList_notePadIcon.Images.SetKeyName(16, "");
            this.imageList_notePadIcon.Images.SetKeyName(17, "");
            this.imageList_notePadIcon.Images.SetKeyName(18, "");
            this.imageList_notePadIcon.Images.SetKeyName(19, "");
            this.imageList_notePadIcon.Images.SetKeyName(20, "");
            this.imageList_notePadIcon.Images.SetKeyName(21, "");
            this.imageList_notePadIcon.Images.SetKeyName(22, "");
            this.imageList_notePadIcon.Images.SetKeyName(23, "");
            // 
            // sbtnLeftIndent
            // 
            this.sbtnLeftIndent.ImageIndex = 22;
            this.sbtnLeftIndent.ImageList = this.imageList_notePadIcon;
            this.sbtnLeftIndent.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            resources.ApplyResources(this.sbtnLeftIndent, "sbtnLeftIndent");
            this.sbtnLeftIndent.Name = "sbtnLeftIndent";
            this.sbtnLeftIndent.TabStop = false;
            this.sbtnLeftIndent.Click += new System.EventHandler(this.sbtnLeftIndent_Click);
            // 
            // sbtnShowInstantInfo
            // 
            resources.ApplyResources(this.sbtnShowInstantInfo, "sbtnShowInstantInfo");
            this.sbtnShowInstantInfo.Name = "sbtnShowInstantInfo";
            this.sbtnShowInstantInfo.TabStop = false;
            this.sbtnShowInstantInfo.Click += new System.EventHandler(this.simpleButton_ShowInstantInfo_Click);
            // 
            // sbtnItemSearch
            // 
            this.sbtnItemSearch.ImageIndex = 6;
            this.sbtnItemSearch.ImageList = this.imageList1;
            this.sbtnItemSearch.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            resources.ApplyResources(this.sbtnItemSearch, "sbtnItemSearch");
            this.sbtnItemSearch.Name = "sbtnItemSearch";
            this.sbtnItemSearch.TabStop = false;
            this.sbtnItemSearch.Click += new System.EventHandler(this.simpleButtonAdvItemSearch_Click);
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Magenta;
            this.imageList1.Images.SetKeyName(0, "");
            this.imageList1.Images.SetKeyName(1, "");
            this.imageList1.Images.SetKeyName(2, "");
            this.imageList1.Images.SetKeyName(3, "");
            this.imageList1.Images.SetKeyName(4, "");
            this.imageList1.Images.SetKeyName(5, "");
            this.imageList1.Images.SetKeyName(6, "");
            // 
            // sbtnDiscount
            // 
            resources.ApplyResources(this.sbtnDiscount, "sbtnDiscount");
            this.sbtnDiscount.Name = "sbtnDiscount";
            this.sbtnDiscount.TabStop = false;
            this.sbtnDiscount.Click += new System.EventHandler(this.simpleButtonInsertDiscountRow_Click);
            // 
            // sbtnGroupTotal
            // 
            resources.ApplyResources(this.sbtnGroupTotal, "sbtnGroupTotal");
            this.sbtnGroupTotal.Name = "sbtnGroupTotal";
            this.sbtnGroupTotal.TabStop = false;
            this.sbtnGroupTotal.Click += new System.EventHandler(this.simpleButtonNewSubTotalRow_Click);
            // 
            // sbtnDown
            // 
            this.sbtnDown.Image = ((System.Drawing.Image)(resources.GetObject("sbtnDown.Image")));
            this.sbtnDown.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            resources.ApplyResources(this.sbtnDown, "sbtnDown");
            this.sbtnDown.Name = "sbtnDown";
            this.sbtnDown.TabStop = false;
            this.sbtnDown.Click += new System.EventHandler(this.sbtnDown_Click);
            // 
            // sbtnUp
            // 
            this.sbtnUp.Image = ((System.Drawing.Image)(resources.GetObject("sbtnUp.Image")));
            this.sbtnUp.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            resources.ApplyResources(this.sbtnUp, "sbtnUp");
            this.sbtnUp.Name = "sbtnUp";
            this.sbtnUp.TabStop = false;
            this.sbtnUp.Click += new System.EventHandler(this.sbtnUp_Click);
            // 
            // sbtnAddDTL
            // 
            this.sbtnAddDTL.ImageIndex = 0;
            this.sbtnAddDTL.ImageList = this.imageList1;
            this.sbtnAddDTL.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            resources.ApplyResources(this.sbtnAddDTL, "sbtnAddDTL");
            this.sbtnAddDTL.Name = "sbtnAddDTL";
            this.sbtnAddDTL.TabStop = false;
            this.sbtnAddDTL.Click += new System.EventHandler(this.sbtnAddDTL_Click);
            // 
            // sbtnDeleteDTL
            // 
            this.sbtnDeleteDTL.ImageIndex = 1;
            this.sbtnDeleteDTL.ImageList = this.imageList1;
            this.sbtnDeleteDTL.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            resources.ApplyResources(this.sbtnDeleteDTL, "sbtnDeleteDTL");
            this.sbtnDeleteDTL.Name = "sbtnDeleteDTL";
            this.sbtnDeleteDTL.TabStop = false;
            this.sbtnDeleteDTL.Click += new System.EventHandler(this.sbtnDeleteDTL_Click);
            // 
            // sbtnInsertBefore
            // 
            this.sbtnInsertBefore.Image = ((System.Drawing.Image)(resources.GetObject("sbtnInsertBefore.Image")));
            this.sbtnInsertBefore.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            resources.ApplyResources(this.sbtnInsertBefore, "sbtnInsertBefore");
            this.sbtnInsertBefore.Name = "sbtnInsertBefore";
            this.sbtnInsertBefore.TabStop = false;
            this.sbtnInsertBefore.Click += new System.EventHandler(this.sbtnInsertBefore_Click);
            // 
            // sbtnRightIndent
            // 
            this.sbtnRightIndent.ImageIndex = 23;
            this.sbtnRightIndent.ImageList = this.imageList_notePadIcon;
            this.sbtnRightIndent.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            resources.ApplyResources(this.sbtnRightIndent, "sbtnRightIndent");
            this.sbtnRightIndent.Name = "sbtnRightIndent";
            this.sbtnRightIndent.TabStop = false;
            this.sbtnRightIndent.Click += new System.EventHandler(this.sbtnRightIndent_Click);
            // 
            // sbtnSelectAll
            // 
            this.sbtnSelectAll.ImageIndex = 4;
            this.sbtnSelectAll.ImageList = this.imageList1;
            this.sbtnSelectAll.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            resources.ApplyResources(this.sbtnSelectAll, "sbtnSelectAll");
            this.sbtnSelectAll.Name = "sbtnSelectAll";
            this.sbtnSelectAll.TabStop = false;
            this.sbtnSelectAll.Click += new System.EventHandler(this.sbtnSelectAll_Click);
            // 
            // sbtnUndo
            // 
            this.sbtnUndo.ImageIndex = 3;
            this.sbtnUndo.ImageList = this.imageList1;
            this.sbtnUndo.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            resources.ApplyResources(this.sbtnUndo, "sbtnUndo");
            this.sbtnUndo.Name = "sbtnUndo";
            this.sbtnUndo.TabStop = false;
            this.sbtnUndo.Click += new System.EventHandler(this.sbtnUndo_Click);
            // 
            // sbtnRangeSet
            // 
            this.sbtnRangeSet.ImageIndex = 5;
            this.sbtnRangeSet.ImageList = this.imageList1;
            this.sbtnRangeSet.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            resources.ApplyResources(this.sbtnRangeSet, "sbtnRangeSet");
            this.sbtnRangeSet.Name = "sbtnRangeSet";
            this.sbtnRangeSet.TabStop = false;
            this.sbtnRangeSet.Click += new System.EventHandler(this.sbtnRangeSet_Click);
            // 
            // sbtnSerialNo
            // 
            resources.ApplyResources(this.sbtnSerialNo, "sbtnSerialNo");
            this.sbtnSerialNo.Name = "sbtnSerialNo";
            this.sbtnSerialNo.TabStop = false;
            this.sbtnSerialNo.Click += new System.EventHandler(this.sbtnSerialNo_Click);
            // 
            // panelFooter_Parent
            // 
            this.panelFooter_Parent.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelFooter_Parent.Controls.Add(this.panelToTaxCurrencyRate);
            this.panelFooter_Parent.Controls.Add(this.panelFooter_Right);
            resources.ApplyResources(this.panelFooter_Parent, "panelFooter_Parent");
            this.panelFooter_Parent.Name = "panelFooter_Parent";
            // 
            // panelToTaxCurrencyRate
            // 
            resources.ApplyResources(this.panelToTaxCurrencyRate, "panelToTaxCurrencyRate");
            this.panelToTaxCurrencyRate.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelToTaxCurrencyRate.Controls.Add(this.labelTaxCurrency);
            this.panelToTaxCurrencyRate.Controls.Add(this.labelToTaxCurrency);
            this.panelToTaxCurrencyRate.Controls.Add(this.calcEditToTaxCurrencyRate);
            this.panelToTaxCurrencyRate.Controls.Add(this.labelToTaxCurrencyRate);
            this.panelToTaxCurrencyRate.Name = "panelToTaxCurrencyRate";
            // 
            // labelTaxCurrency
            // 
            this.labelTaxCurrency.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            resources.ApplyResources(this.labelTaxCurrency, "labelTaxCurrency");
            this.labelTaxCurrency.Name = "labelTaxCurrency";
            // 
            // labelToTaxCurrency
            // 
            resources.ApplyResources(this.labelToTaxCurrency, "labelToTaxCurrency");
            this.labelToTaxCurrency.BackColor = System.Drawing.Color.Transparent;
            this.labelToTaxCurrency.Name = "labelToTaxCurrency";
            // 
            // calcEditToTaxCurrencyRate
            // 
            resources.ApplyResources(this.calcEditToTaxCurrencyRate, "calcEditToTaxCurrencyRate");
            this.calcEditToTaxCurrencyRate.Name = "calcEditToTaxCurrencyRate";
            this.calcEditToTaxCurrencyRate.Properties.Precision = 8;
            // 
            // labelToTaxCurrencyRate
            // 
            resources.ApplyResources(this.labelToTaxCurrencyRate, "labelToTaxCurrencyRate");
            this.labelToTaxCurrencyRate.Name = "labelToTaxCurrencyRate";
            // 
            // panelFooter_Right
            // 
            this.panelFooter_Right.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelFooter_Right.Controls.Add(this.panelTotal);
            this.panelFooter_Right.Controls.Add(this.panelFooter1);
            this.panelFooter_Right.Controls.Add(this.panelFooter2);
            this.panelFooter_Right.Controls.Add(this.panelFooter3);
            this.panelFooter_Right.Controls.Add(this.panelFooter4_Tax);
            this.panelFooter_Right.Controls.Add(this.panelNetTotal);
            this.panelFooter_Right.Controls.Add(this.panelFinalTotal);
            resources.ApplyResources(this.panelFooter_Right, "panelFooter_Right");
            this.panelFooter_Right.Name = "panelFooter_Right";
            // 
            // panelTotal
            // 
            this.panelTotal.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelTotal.Controls.Add(this.ckEdtIsRoundAdj);
            this.panelTotal.Controls.Add(this.labelTotal);
            this.panelTotal.Controls.Add(this.calcEditTotal);
            resources.ApplyResources(this.panelTotal, "panelTotal");
            this.panelTotal.Name = "panelTotal";
            // 
            // ckEdtIsRoundAdj
            // 
            resources.ApplyResources(this.ckEdtIsRoundAdj, "ckEdtIsRoundAdj");
            this.ckEdtIsRoundAdj.Name = "ckEdtIsRoundAdj";
            this.ckEdtIsRoundAdj.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("ckEdtIsRoundAdj.Properties.Appearance.BackColor")));
            this.ckEdtIsRoundAdj.Properties.Appearance.Options.UseBackColor = true;
            this.ckEdtIsRoundAdj.Properties.Caption = resources.GetString("ckEdtIsRoundAdj.Properties.Caption");
            this.ckEdtIsRoundAdj.Properties.NullStyle = DevExpress.XtraEditors.Controls.StyleIndeterminate.Unchecked;
            this.ckEdtIsRoundAdj.Properties.ValueChecked = "T";
            this.ckEdtIsRoundAdj.Properties.ValueUnchecked = "F";
            this.ckEdtIsRoundAdj.CheckedChanged += new System.EventHandler(this.ckEdtIsRoundAdj_CheckedChanged);
            // 
            // labelTotal
            // 
            resources.ApplyResources(this.labelTotal, "labelTotal");
            this.labelTotal.BackColor = System.Drawing.Color.Transparent;
            this.labelTotal.Name = "labelTotal";
            // 
            // calcEditTotal
            // 
            resources.ApplyResources(this.calcEditTotal, "calcEditTotal");
            this.calcEditTotal.Name = "calcEditTotal";
            this.calcEditTotal.Properties.ReadOnly = true;
            this.calcEditTotal.TabStop = false;
            // 
            // panelFooter1
            // 
            this.panelFooter1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelFooter1.Controls.Add(this.labelTaxRateFooter1);
            this.panelFooter1.Controls.Add(this.textEditFooter1TaxRate);
            this.panelFooter1.Controls.Add(this.labelTaxTypeFooter1);
            this.panelFooter1.Controls.Add(this.lookUpEdit_TaxTypeFooter1);
            this.panelFooter1.Controls.Add(this.labelCaptionFooter1);
            this.panelFooter1.Controls.Add(this.textEditFooter1Param);
            this.panelFooter1.Controls.Add(this.labelParamCaption1);
            this.panelFooter1.Controls.Add(this.calcEditFooter1Amt);
            resources.ApplyResources(this.panelFooter1, "panelFooter1");
            this.panelFooter1.Name = "panelFooter1";
            // 
            // labelTaxRateFooter1
            // 
            resources.ApplyResources(this.labelTaxRateFooter1, "labelTaxRateFooter1");
            this.labelTaxRateFooter1.BackColor = System.Drawing.Color.Transparent;
            this.labelTaxRateFooter1.Name = "labelTaxRateFooter1";
            // 
            // textEditFooter1TaxRate
            // 
            resources.ApplyResources(this.textEditFooter1TaxRate, "textEditFooter1TaxRate");
            this.textEditFooter1TaxRate.Name = "textEditFooter1TaxRate";
            // 
            // labelTaxTypeFooter1
            // 
            resources.ApplyResources(this.labelTaxTypeFooter1, "labelTaxTypeFooter1");
            this.labelTaxTypeFooter1.BackColor = System.Drawing.Color.Transparent;
            this.labelTaxTypeFooter1.Name = "labelTaxTypeFooter1";
            // 
            // lookUpEdit_TaxTypeFooter1
            // 
            resources.ApplyResources(this.lookUpEdit_TaxTypeFooter1, "lookUpEdit_TaxTypeFooter1");
            this.lookUpEdit_TaxTypeFooter1.Name = "lookUpEdit_TaxTypeFooter1";
            this.lookUpEdit_TaxTypeFooter1.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("lookUpEdit_TaxTypeFooter1.Properties.Buttons"))))});
            // 
            // labelCaptionFooter1
            // 
            resources.ApplyResources(this.labelCaptionFooter1, "labelCaptionFooter1");
            this.labelCaptionFooter1.BackColor = System.Drawing.Color.Transparent;
            this.labelCaptionFooter1.Name = "labelCaptionFooter1";
            // 
            // textEditFooter1Param
            // 
            resources.ApplyResources(this.textEditFooter1Param, "textEditFooter1Param");
            this.textEditFooter1Param.Name = "textEditFooter1Param";
            // 
            // labelParamCaption1
            // 
            resources.ApplyResources(this.labelParamCaption1, "labelParamCaption1");
            this.labelParamCaption1.BackColor = System.Drawing.Color.Transparent;
            this.labelParamCaption1.Name = "labelParamCaption1";
            // 
            // calcEditFooter1Amt
            // 
            resources.ApplyResources(this.calcEditFooter1Amt, "calcEditFooter1Amt");
            this.calcEditFooter1Amt.Name = "calcEditFooter1Amt";
            this.calcEditFooter1Amt.Properties.ReadOnly = true;
            // 
            // panelFooter2
            // 
            this.panelFooter2.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelFooter2.Controls.Add(this.labelTaxRateFooter2);
            this.panelFooter2.Controls.Add(this.textEditFooter2TaxRate);
            this.panelFooter2.Controls.Add(this.labelTaxTypeFooter2);
            this.panelFooter2.Controls.Add(this.lookUpEdit_TaxTypeFooter2);
            this.panelFooter2.Controls.Add(this.labelCaptionFooter2);
            this.panelFooter2.Controls.Add(this.textEditFooter2Param);
            this.panelFooter2.Controls.Add(this.labelParamCaption2);
            this.panelFooter2.Controls.Add(this.calcEditFooter2Amt);
            resources.ApplyResources(this.panelFooter2, "panelFooter2");
            this.panelFooter2.Name = "panelFooter2";
            // 
            // labelTaxRateFooter2
            // 
            resources.ApplyResources(this.labelTaxRateFooter2, "labelTaxRateFooter2");
            this.labelTaxRateFooter2.BackColor = System.Drawing.Color.Transparent;
            this.labelTaxRateFooter2.Name = "labelTaxRateFooter2";
            // 
            // textEditFooter2TaxRate
            // 
            resources.ApplyResources(this.textEditFooter2TaxRate, "textEditFooter2TaxRate");
            this.textEditFooter2TaxRate.Name = "textEditFooter2TaxRate";
            // 
            // labelTaxTypeFooter2
            // 
            resources.ApplyResources(this.labelTaxTypeFooter2, "labelTaxTypeFooter2");
            this.labelTaxTypeFooter2.BackColor = System.Drawing.Color.Transparent;
            this.labelTaxTypeFooter2.Name = "labelTaxTypeFooter2";
            // 
            // lookUpEdit_TaxTypeFooter2
            // 
            resources.ApplyResources(this.lookUpEdit_TaxTypeFooter2, "lookUpEdit_TaxTypeFooter2");
            this.lookUpEdit_TaxTypeFooter2.Name = "lookUpEdit_TaxTypeFooter2";
            this.lookUpEdit_TaxTypeFooter2.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("lookUpEdit_TaxTypeFooter2.Properties.Buttons"))))});
            // 
            // labelCaptionFooter2
            // 
            resources.ApplyResources(this.labelCaptionFooter2, "labelCaptionFooter2");
            this.labelCaptionFooter2.BackColor = System.Drawing.Color.Transparent;
            this.labelCaptionFooter2.Name = "labelCaptionFooter2";
            // 
            // textEditFooter2Param
            // 
            resources.ApplyResources(this.textEditFooter2Param, "textEditFooter2Param");
            this.textEditFooter2Param.Name = "textEditFooter2Param";
            // 
            // labelParamCaption2
            // 
            resources.ApplyResources(this.labelParamCaption2, "labelParamCaption2");
            this.labelParamCaption2.BackColor = System.Drawing.Color.Transparent;
            this.labelParamCaption2.Name = "labelParamCaption2";
            // 
            // calcEditFooter2Amt
            // 
            resources.ApplyResources(this.calcEditFooter2Amt, "calcEditFooter2Amt");
            this.calcEditFooter2Amt.Name = "calcEditFooter2Amt";
            this.calcEditFooter2Amt.Properties.ReadOnly = true;
            // 
            // panelFooter3
            // 
            this.panelFooter3.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelFooter3.Controls.Add(this.labelTaxRateFooter3);
            this.panelFooter3.Controls.Add(this.textEditFooter3TaxRate);
            this.panelFooter3.Controls.Add(this.labelTaxTypeFooter3);
            this.panelFooter3.Controls.Add(this.lookUpEdit_TaxTypeFooter3);
            this.panelFooter3.Controls.Add(this.labelCaptionFooter3);
            this.panelFooter3.Controls.Add(this.textEditFooter3Param);
            this.panelFooter3.Controls.Add(this.labelParamCaption3);
            this.panelFooter3.Controls.Add(this.calcEditFooter3Amt);
            resources.ApplyResources(this.panelFooter3, "panelFooter3");
            this.panelFooter3.Name = "panelFooter3";
            // 
            // labelTaxRateFooter3
            // 
            resources.ApplyResources(this.labelTaxRateFooter3, "labelTaxRateFooter3");
            this.labelTaxRateFooter3.BackColor = System.Drawing.Color.Transparent;
            this.labelTaxRateFooter3.Name = "labelTaxRateFooter3";
            // 
            // textEditFooter3TaxRate
            // 
            resources.ApplyResources(this.textEditFooter3TaxRate, "textEditFooter3TaxRate");
            this.textEditFooter3TaxRate.Name = "textEditFooter3TaxRate";
            // 
            // labelTaxTypeFooter3
            // 
            resources.ApplyResources(this.labelTaxTypeFooter3, "labelTaxTypeFooter3");
            this.labelTaxTypeFooter3.BackColor = System.Drawing.Color.Transparent;
            this.labelTaxTypeFooter3.Name = "labelTaxTypeFooter3";
            // 
            // lookUpEdit_TaxTypeFooter3
            // 
            resources.ApplyResources(this.lookUpEdit_TaxTypeFooter3, "lookUpEdit_TaxTypeFooter3");
            this.lookUpEdit_TaxTypeFooter3.Name = "lookUpEdit_TaxTypeFooter3";
            this.lookUpEdit_TaxTypeFooter3.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("lookUpEdit_TaxTypeFooter3.Properties.Buttons"))))});
            // 
            // labelCaptionFooter3
            // 
            resources.ApplyResources(this.labelCaptionFooter3, "labelCaptionFooter3");
            this.labelCaptionFooter3.BackColor = System.Drawing.Color.Transparent;
            this.labelCaptionFooter3.Name = "labelCaptionFooter3";
            // 
            // textEditFooter3Param
            // 
            resources.ApplyResources(this.textEditFooter3Param, "textEditFooter3Param");
            this.textEditFooter3Param.Name = "textEditFooter3Param";
            // 
            // labelParamCaption3
            // 
            resources.ApplyResources(this.labelParamCaption3, "labelParamCaption3");
            this.labelParamCaption3.BackColor = System.Drawing.Color.Transparent;
            this.labelParamCaption3.Name = "labelParamCaption3";
            // 
            // calcEditFooter3Amt
            // 
            resources.ApplyResources(this.calcEditFooter3Amt, "calcEditFooter3Amt");
            this.calcEditFooter3Amt.Name = "calcEditFooter3Amt";
            this.calcEditFooter3Amt.Properties.ReadOnly = true;
            // 
            // panelFooter4_Tax
            // 
            this.panelFooter4_Tax.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelFooter4_Tax.Controls.Add(this.ckEdtInclusiveTax);
            this.panelFooter4_Tax.Controls.Add(this.label_MasterTotalTax);
            this.panelFooter4_Tax.Controls.Add(this.calcEditTaxableAmt);
            this.panelFooter4_Tax.Controls.Add(this.labelTax);
            this.panelFooter4_Tax.Controls.Add(this.calcEditTax);
            resources.ApplyResources(this.panelFooter4_Tax, "panelFooter4_Tax");
            this.panelFooter4_Tax.Name = "panelFooter4_Tax";
            // 
            // ckEdtInclusiveTax
            // 
            resources.ApplyResources(this.ckEdtInclusiveTax, "ckEdtInclusiveTax");
            this.ckEdtInclusiveTax.Name = "ckEdtInclusiveTax";
            this.ckEdtInclusiveTax.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("ckEdtInclusiveTax.Properties.Appearance.BackColor")));
            this.ckEdtInclusiveTax.Properties.Appearance.Options.UseBackColor = true;
            this.ckEdtInclusiveTax.Properties.Caption = resources.GetString("ckEdtInclusiveTax.Properties.Caption");
            this.ckEdtInclusiveTax.Properties.NullStyle = DevExpress.XtraEditors.Controls.StyleIndeterminate.Unchecked;
            this.ckEdtInclusiveTax.Properties.ValueChecked = "T";
            this.ckEdtInclusiveTax.Properties.ValueUnchecked = "F";
            this.ckEdtInclusiveTax.CheckedChanged += new System.EventHandler(this.ckEdtInclusiveTax_CheckedChanged);
            // 
            // label_MasterTotalTax
            // 
            resources.ApplyResources(this.label_MasterTotalTax, "label_MasterTotalTax");
            this.label_MasterTotalTax.BackColor = System.Drawing.Color.Transparent;
            this.label_MasterTotalTax.Name = "label_MasterTotalTax";
            // 
            // calcEditTaxableAmt
            // 
            resources.ApplyResources(this.calcEditTaxableAmt, "calcEditTaxableAmt");
            this.calcEditTaxableAmt.Name = "calcEditTaxableAmt";
            this.calcEditTaxableAmt.Properties.ReadOnly = true;
            this.calcEditTaxableAmt.TabStop = false;
            // 
            // labelTax
            // 
            resources.ApplyResources(this.labelTax, "labelTax");
            this.labelTax.BackColor = System.Drawing.Color.Transparent;
            this.labelTax.Name = "labelTax";
            // 
            // calcEditTax
            // 
            resources.ApplyResources(this.calcEditTax, "calcEditTax");
            this.calcEditTax.Name = "calcEditTax";
            this.calcEditTax.Properties.ReadOnly = true;
            this.calcEditTax.TabStop = false;
            // 
            // panelNetTotal
            // 
            this.panelNetTotal.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelNetTotal.Controls.Add(this.panelLocalNetTotal);
            this.panelNetTotal.Controls.Add(this.labelNetTotal);
            this.panelNetTotal.Controls.Add(this.calcEditNetTotal);
            resources.ApplyResources(this.panelNetTotal, "panelNetTotal");
            this.panelNetTotal.Name = "panelNetTotal";
            // 
            // panelLocalNetTotal
            // 
            this.panelLocalNetTotal.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelLocalNetTotal.Controls.Add(this.calcEditLocalNetTotal);
            this.panelLocalNetTotal.Controls.Add(this.calcEditCurrencyRate);
            this.panelLocalNetTotal.Controls.Add(this.labelLocalNetTotal);
            this.panelLocalNetTotal.Controls.Add(this.labelCurrency);
            this.panelLocalNetTotal.Controls.Add(this.textEditCurrencyCode);
            this.panelLocalNetTotal.Controls.Add(this.lookUpEditCurrency);
            this.panelLocalNetTotal.Controls.Add(this.labelRate);
            resources.ApplyResources(this.panelLocalNetTotal, "panelLocalNetTotal");
            this.panelLocalNetTotal.Name = "panelLocalNetTotal";
            // 
            // calcEditLocalNetTotal
            // 
            resources.ApplyResources(this.calcEditLocalNetTotal, "calcEditLocalNetTotal");
            this.calcEditLocalNetTotal.Name = "calcEditLocalNetTotal";
            this.calcEditLocalNetTotal.Properties.ReadOnly = true;
            this.calcEditLocalNetTotal.TabStop = false;
            // 
            // calcEditCurrencyRate
            // 
            resources.ApplyResources(this.calcEditCurrencyRate, "calcEditCurrencyRate");
            this.calcEditCurrencyRate.Name = "calcEditCurrencyRate";
            this.calcEditCurrencyRate.Properties.Precision = 8;
            // 
            // labelLocalNetTotal
            // 
            resources.ApplyResources(this.labelLocalNetTotal, "labelLocalNetTotal");
            this.labelLocalNetTotal.BackColor = System.Drawing.Color.Transparent;
            this.labelLocalNetTotal.Name = "labelLocalNetTotal";
            // 
            // labelCurrency
            // 
            resources.ApplyResources(this.labelCurrency, "labelCurrency");
            this.labelCurrency.BackColor = System.Drawing.Color.Transparent;
            this.labelCurrency.Name = "labelCurrency";
            // 
            // textEditCurrencyCode
            // 
            resources.ApplyResources(this.textEditCurrencyCode, "textEditCurrencyCode");
            this.textEditCurrencyCode.Name = "textEditCurrencyCode";
            this.textEditCurrencyCode.EditValueChanged += new System.EventHandler(this.textEditCurrencyCode_EditValueChanged);
            // 
            // lookUpEditCurrency
            // 
            resources.ApplyResources(this.lookUpEditCurrency, "lookUpEditCurrency");
            this.lookUpEditCurrency.Name = "lookUpEditCurrency";
            this.lookUpEditCurrency.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("lookUpEditCurrency.Properties.Buttons"))))});
            this.lookUpEditCurrency.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.lookUpEditCurrency.EditValueChanged += new System.EventHandler(this.lookUpEditCurrency_EditValueChanged);
            // 
            // labelRate
            // 
            resources.ApplyResources(this.labelRate, "labelRate");
            this.labelRate.BackColor = System.Drawing.Color.Transparent;
            this.labelRate.Name = "labelRate";
            // 
            // labelNetTotal
            // 
            resources.ApplyResources(this.labelNetTotal, "labelNetTotal");
            this.labelNetTotal.BackColor = System.Drawing.Color.Transparent;
            this.labelNetTotal.Name = "labelNetTotal";
            // 
            // calcEditNetTotal
            // 
            resources.ApplyResources(this.calcEditNetTotal, "calcEditNetTotal");
            this.calcEditNetTotal.Name = "calcEditNetTotal";
            this.calcEditNetTotal.Properties.ReadOnly = true;
            this.calcEditNetTotal.TabStop = false;
            // 
            // panelFinalTotal
            // 
            this.panelFinalTotal.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelFinalTotal.Controls.Add(this.label14);
            this.panelFinalTotal.Controls.Add(this.calcEditRoundAdj);
            this.panelFinalTotal.Controls.Add(this.label10);
            this.panelFinalTotal.Controls.Add(this.calcEditFinalTotal);
            resources.ApplyResources(this.panelFinalTotal, "panelFinalTotal");
            this.panelFinalTotal.Name = "panelFinalTotal";
            // 
            // label14
            // 
            resources.ApplyResources(this.label14, "label14");
            this.label14.BackColor = System.Drawing.Color.Transparent;
            this.label14.Name = "label14";
            // 
            // calcEditRoundAdj
            // 
            resources.ApplyResources(this.calcEditRoundAdj, "calcEditRoundAdj");
            this.calcEditRoundAdj.Name = "calcEditRoundAdj";
            this.calcEditRoundAdj.Properties.ReadOnly = true;
            this.calcEditRoundAdj.TabStop = false;
            // 
            // label10
            // 
            resources.ApplyResources(this.label10, "label10");
            this.label10.BackColor = System.Drawing.Color.Transparent;
            this.label10.Name = "label10";
            // 
            // calcEditFinalTotal
            // 
            resources.ApplyResources(this.calcEditFinalTotal, "calcEditFinalTotal");
            this.calcEditFinalTotal.Name = "calcEditFinalTotal";
            this.calcEditFinalTotal.Properties.ReadOnly = true;
            this.calcEditFinalTotal.TabStop = false;
            // 
            // scanBarcodeControl1
            // 
            resources.ApplyResources(this.scanBarcodeControl1, "scanBarcodeControl1");
            this.scanBarcodeControl1.EnableItemPackage = false;
            this.scanBarcodeControl1.Name = "scanBarcodeControl1";
            this.scanBarcodeControl1.OnBarCodeInput += new CYDETOR.TelroNex.Stock.BarCodeInputEventHandler(this.scanBarcodeControl1_OnBarCodeInput);
            // 
            // tabPageMoreHeader
            // 
            this.tabPageMoreHeader.Appearance.PageClient.BackColor = ((System.Drawing.Color)(resources.GetObject("tabPageMoreHeader.Appearance.PageClient.BackColor")));
            this.tabPageMoreHeader.Appearance.PageClient.Options.UseBackColor = true;
            this.tabPageMoreHeader.Controls.Add(this.groupBoxCusInfo);
            this.tabPageMoreHeader.Controls.Add(this.groupBoxDocInfo);
            this.tabPageMoreHeader.Name = "tabPageMoreHeader";
            resources.ApplyResources(this.tabPageMoreHeader, "tabPageMoreHeader");
            // 
            // groupBoxCusInfo
            // 
            this.groupBoxCusInfo.Controls.Add(this.labelFax);
            this.groupBoxCusInfo.Controls.Add(this.textEditFax1);
            this.groupBoxCusInfo.Controls.Add(this.textEditPhone1);
            this.groupBoxCusInfo.Controls.Add(this.labelPhone);
            this.groupBoxCusInfo.Controls.Add(this.textEditAttention);
            this.groupBoxCusInfo.Controls.Add(this.labelAttention);
            resources.ApplyResources(this.groupBoxCusInfo, "groupBoxCusInfo");
            this.groupBoxCusInfo.Name = "groupBoxCusInfo";
            // 
            // labelFax
            // 
            resources.ApplyResources(this.labelFax, "labelFax");
            this.labelFax.BackColor = System.Drawing.Color.Transparent;
            this.labelFax.Name = "labelFax";
            // 
            // textEditFax1
            // 
            resources.ApplyResources(this.textEditFax1, "textEditFax1");
            this.textEditFax1.Name = "textEditFax1";
            this.textEditFax1.Properties.MaxLength = 25;
            // 
            // textEditPhone1
            // 
            resources.ApplyResources(this.textEditPhone1, "textEditPhone1");
            this.textEditPhone1.Name = "textEditPhone1";
            this.textEditPhone1.Properties.MaxLength = 25;
            // 
            // labelPhone
            // 
            resources.ApplyResources(this.labelPhone, "labelPhone");
            this.labelPhone.BackColor = System.Drawing.Color.Transparent;
            this.labelPhone.Name = "labelPhone";
            // 
            // textEditAttention
            // 
            resources.ApplyResources(this.textEditAttention, "textEditAttention");
            this.textEditAttention.Name = "textEditAttention";
            this.textEditAttention.Properties.MaxLength = 40;
            // 
            // labelAttention
            // 
            resources.ApplyResources(this.labelAttention, "labelAttention");
            this.labelAttention.BackColor = System.Drawing.Color.Transparent;
            this.labelAttention.Name = "labelAttention";
            // 
            // groupBoxDocInfo
            // 
            this.groupBoxDocInfo.Controls.Add(this.mruEditDescription);
            this.groupBoxDocInfo.Controls.Add(this.mruEdit_Ref);
            this.groupBoxDocInfo.Controls.Add(this.mruEdit_Remark1);
            this.groupBoxDocInfo.Controls.Add(this.mruEdit_Remark2);
            this.groupBoxDocInfo.Controls.Add(this.mruEdit_Remark3);
            this.groupBoxDocInfo.Controls.Add(this.mruEdit_Remark4);
            this.groupBoxDocInfo.Controls.Add(this.textEditRefDocNo);
            this.groupBoxDocInfo.Controls.Add(this.labelRemark4);
            this.groupBoxDocInfo.Controls.Add(this.labelRemark3);
            this.groupBoxDocInfo.Controls.Add(this.labelRefDoc);
            this.groupBoxDocInfo.Controls.Add(this.labelRemark2);
            this.groupBoxDocInfo.Controls.Add(this.labelRemark1);
            this.groupBoxDocInfo.Controls.Add(this.labelRef);
            this.groupBoxDocInfo.Controls.Add(this.labelDescription);
            resources.ApplyResources(this.groupBoxDocInfo, "groupBoxDocInfo");
            this.groupBoxDocInfo.Name = "groupBoxDocInfo";
            // 
            // mruEditDescription
            // 
            resources.ApplyResources(this.mruEditDescription, "mruEditDescription");
            this.mruEditDescription.Name = "mruEditDescription";
            this.mruEditDescription.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("mruEditDescription.Properties.Buttons"))))});
            this.mruEditDescription.Properties.Items.AddRange(new object[] {
            resources.GetString("mruEditDescription.Properties.Items")});
            // 
            // mruEdit_Ref
            // 
            resources.ApplyResources(this.mruEdit_Ref, "mruEdit_Ref");
            this.mruEdit_Ref.Name = "mruEdit_Ref";
            this.mruEdit_Ref.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("mruEdit_Ref.Properties.Buttons"))))});
            // 
            // mruEdit_Remark1
            // 
            resources.ApplyResources(this.mruEdit_Remark1, "mruEdit_Remark1");
            this.mruEdit_Remark1.Name = "mruEdit_Remark1";
            this.mruEdit_Remark1.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("mruEdit_Remark1.Properties.Buttons"))))});
            // 
            // mruEdit_Remark2
            // 
            resources.ApplyResources(this.mruEdit_Remark2, "mruEdit_Remark2");
            this.mruEdit_Remark2.Name = "mruEdit_Remark2";
            this.mruEdit_Remark2.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("mruEdit_Remark2.Properties.Buttons"))))});
            // 
            // mruEdit_Remark3
            // 
            resources.ApplyResources(this.mruEdit_Remark3, "mruEdit_Remark3");
            this.mruEdit_Remark3.Name = "mruEdit_Remark3";
            this.mruEdit_Remark3.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("mruEdit_Remark3.Properties.Buttons"))))});
            this.mruEdit_Remark3.Properties.Items.AddRange(new object[] {
            resources.GetString("mruEdit_Remark3.Properties.Items")});
            // 
            // mruEdit_Remark4
            // 
            resources.ApplyResources(this.mruEdit_Remark4, "mruEdit_Remark4");
            this.mruEdit_Remark4.Name = "mruEdit_Remark4";
            this.mruEdit_Remark4.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("mruEdit_Remark4.Properties.Buttons"))))});
            this.mruEdit_Remark4.Properties.Items.AddRange(new object[] {
            resources.GetString("mruEdit_Remark4.Properties.Items")});
            // 
            // textEditRefDocNo
            // 
            resources.ApplyResources(this.textEditRefDocNo, "textEditRefDocNo");
            this.textEditRefDocNo.Name = "textEditRefDocNo";
            this.textEditRefDocNo.Properties.MaxLength = 20;
            // 
            // labelRemark4
            // 
            resources.ApplyResources(this.labelRemark4, "labelRemark4");
            this.labelRemark4.BackColor = System.Drawing.Color.Transparent;
            this.labelRemark4.Name = "labelRemark4";
            // 
            // labelRemark3
            // 
            resources.ApplyResources(this.labelRemark3, "labelRemark3");
            this.labelRemark3.BackColor = System.Drawing.Color.Transparent;
            this.labelRemark3.Name = "labelRemark3";
            // 
            // labelRefDoc
            // 
            resources.ApplyResources(this.labelRefDoc, "labelRefDoc");
            this.labelRefDoc.BackColor = System.Drawing.Color.Transparent;
            this.labelRefDoc.Name = "labelRefDoc";
            // 
            // labelRemark2
            // 
            resources.ApplyResources(this.labelRemark2, "labelRemark2");
            this.labelRemark2.BackColor = System.Drawing.Color.Transparent;
            this.labelRemark2.Name = "labelRemark2";
            // 
            // labelRemark1
            // 
            resources.ApplyResources(this.labelRemark1, "labelRemark1");
            this.labelRemark1.BackColor = System.Drawing.Color.Transparent;
            this.labelRemark1.Name = "labelRemark1";
            // 
            // labelRef
            // 
            resources.ApplyResources(this.labelRef, "labelRef");
            this.labelRef.BackColor = System.Drawing.Color.Transparent;
            this.labelRef.Name = "labelRef";
            // 
            // labelDescription
            // 
            resources.ApplyResources(this.labelDescription, "labelDescription");
            this.labelDescription.BackColor = System.Drawing.Color.Transparent;
            this.labelDescription.Name = "labelDescription";
            // 
            // tabPageExtLink
            // 
            this.tabPageExtLink.Controls.Add(this.externalLinkBox1);
            this.tabPageExtLink.Name = "tabPageExtLink";
            resources.ApplyResources(this.tabPageExtLink, "tabPageExtLink");
            // 
            // externalLinkBox1
            // 
            resources.ApplyResources(this.externalLinkBox1, "externalLinkBox1");
            this.externalLinkBox1.Name = "externalLinkBox1";
            // 
            // tabPageNote
            // 
            this.tabPageNote.Controls.Add(this.memoEditNote);
            this.tabPageNote.Name = "tabPageNote";
            resources.ApplyResources(this.tabPageNote, "tabPageNote");
            // 
            // memoEditNote
            // 
            resources.ApplyResources(this.memoEditNote, "memoEditNote");
            this.memoEditNote.Name = "memoEditNote";
            // 
            // panelHeader
            // 
            resources.ApplyResources(this.panelHeader, "panelHeader");
            this.panelHeader.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelHeader.Controls.Add(this.lblDocDate2Display);
            this.panelHeader.Controls.Add(this.lblTaxDateDisplay);
            this.panelHeader.Controls.Add(this.mruEditReason);
            this.panelHeader.Controls.Add(this.label8);
            this.panelHeader.Controls.Add(this.textEditSupplierInvoiceNo);
            this.panelHeader.Controls.Add(this.label9);
            this.panelHeader.Controls.Add(this.txtEditSuppCNNo);
            this.panelHeader.Controls.Add(this.label4);
            this.panelHeader.Controls.Add(this.lookUpEdit_Branch);
            this.panelHeader.Controls.Add(this.label1);
            this.panelHeader.Controls.Add(this.textEditInvAddr4);
            this.panelHeader.Controls.Add(this.textEditInvAddr3);
            this.panelHeader.Controls.Add(this.textEditInvAddr2);
            this.panelHeader.Controls.Add(this.lblCancelled);
            this.panelHeader.Controls.Add(this.lookUpEditCreditorCode);
            this.panelHeader.Controls.Add(this.labelCreditor);
            this.panelHeader.Controls.Add(this.textEditDocNo);
            this.panelHeader.Controls.Add(this.lookUpEditDisplayTerm);
            this.panelHeader.Controls.Add(this.label);
            this.panelHeader.Controls.Add(this.dateEditDocDate);
            this.panelHeader.Controls.Add(this.label3);
            this.panelHeader.Controls.Add(this.label5);
            this.panelHeader.Controls.Add(this.label2);
            this.panelHeader.Controls.Add(this.label6);
            this.panelHeader.Controls.Add(this.label7);
            this.panelHeader.Controls.Add(this.lookUpEditAgent);
            this.panelHeader.Controls.Add(this.textEditCreditorName);
            this.panelHeader.Controls.Add(this.textEditInvAddr1);
            this.panelHeader.Controls.Add(this.luEdtDocNoFormat);
            this.panelHeader.Controls.Add(this.sbtnFindCreditor);
            this.panelHeader.Controls.Add(this.lookUpEdit_PurchaseLocation);
            this.panelHeader.Controls.Add(this.lblPurchaseLocation);
            this.panelHeader.Name = "panelHeader";
            this.panelHeader.MouseDown += new System.Windows.Forms.MouseEventHandler(this.panelHeader_MouseDown);
            // 
            // lblDocDate2Display
            // 
            resources.ApplyResources(this.lblDocDate2Display, "lblDocDate2Display");
            this.lblDocDate2Display.ForeColor = System.Drawing.Color.Red;
            this.lblDocDate2Display.Name = "lblDocDate2Display";
            // 
            // lblTaxDateDisplay
            // 
            resources.ApplyResources(this.lblTaxDateDisplay, "lblTaxDateDisplay");
            this.lblTaxDateDisplay.ForeColor = System.Drawing.Color.Red;
            this.lblTaxDateDisplay.Name = "lblTaxDateDisplay";
            // 
            // mruEditReason
            // 
            this.mruEditReason.AllowDrop = true;
            resources.ApplyResources(this.mruEditReason, "mruEditReason");
            this.mruEditReason.Name = "mruEditReason";
            this.mruEditReason.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("mruEditReason.Properties.Buttons"))))});
            this.mruEditReason.Properties.Items.AddRange(new object[] {
            resources.GetString("mruEditReason.Properties.Items")});
            // 
            // label8
            // 
            resources.ApplyResources(this.label8, "label8");
            this.label8.BackColor = System.Drawing.Color.Transparent;
            this.label8.Name = "label8";
            // 
            // textEditSupplierInvoiceNo
            // 
            resources.ApplyResources(this.textEditSupplierInvoiceNo, "textEditSupplierInvoiceNo");
            this.textEditSupplierInvoiceNo.Name = "textEditSupplierInvoiceNo";
            this.textEditSupplierInvoiceNo.Properties.MaxLength = 40;
            // 
            // label9
            // 
            resources.ApplyResources(this.label9, "label9");
            this.label9.BackColor = System.Drawing.Color.Transparent;
            this.label9.Name = "label9";
            // 
            // txtEditSuppCNNo
            // 
            resources.ApplyResources(this.txtEditSuppCNNo, "txtEditSuppCNNo");
            this.txtEditSuppCNNo.Name = "txtEditSuppCNNo";
            this.txtEditSuppCNNo.Properties.MaxLength = 20;
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.BackColor = System.Drawing.Color.Transparent;
            this.label4.Name = "label4";
            // 
            // lookUpEdit_Branch
            // 
            resources.ApplyResources(this.lookUpEdit_Branch, "lookUpEdit_Branch");
            this.lookUpEdit_Branch.Name = "lookUpEdit_Branch";
            this.lookUpEdit_Branch.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("lookUpEdit_Branch.Properties.Buttons"))))});
            this.lookUpEdit_Branch.EditValueChanged += new System.EventHandler(this.lookUpEdit_Branch_EditValueChanged);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.Name = "label1";
            // 
            // lblCancelled
            // 
            resources.ApplyResources(this.lblCancelled, "lblCancelled");
            this.lblCancelled.BackColor = System.Drawing.Color.Transparent;
            this.lblCancelled.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lblCancelled.ForeColor = System.Drawing.Color.Red;
            this.lblCancelled.Name = "lblCancelled";
            // 
            // luEdtDocNoFormat
            // 
            resources.ApplyResources(this.luEdtDocNoFormat, "luEdtDocNoFormat");
            this.luEdtDocNoFormat.Name = "luEdtDocNoFormat";
            this.luEdtDocNoFormat.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("luEdtDocNoFormat.Properties.Buttons"))))});
            this.luEdtDocNoFormat.Properties.NullText = resources.GetString("luEdtDocNoFormat.Properties.NullText");
            this.luEdtDocNoFormat.TabStop = false;
            this.luEdtDocNoFormat.EditValueChanged += new System.EventHandler(this.luEdtDocNoFormat_EditValueChanged);
            // 
            // sbtnFindCreditor
            // 
            this.sbtnFindCreditor.ImageIndex = 6;
            this.sbtnFindCreditor.ImageList = this.imageList1;
            this.sbtnFindCreditor.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            resources.ApplyResources(this.sbtnFindCreditor, "sbtnFindCreditor");
            this.sbtnFindCreditor.Name = "sbtnFindCreditor";
            this.sbtnFindCreditor.TabStop = false;
            this.sbtnFindCreditor.Click += new System.EventHandler(this.sbtnFindCreditor_Click);
            // 
            // lookUpEdit_PurchaseLocation
            // 
            resources.ApplyResources(this.lookUpEdit_PurchaseLocation, "lookUpEdit_PurchaseLocation");
            this.lookUpEdit_PurchaseLocation.Name = "lookUpEdit_PurchaseLocation";
            this.lookUpEdit_PurchaseLocation.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("lookUpEdit_PurchaseLocation.Properties.Buttons"))))});
            // 
            // lblPurchaseLocation
            // 
            resources.ApplyResources(this.lblPurchaseLocation, "lblPurchaseLocation");
            this.lblPurchaseLocation.BackColor = System.Drawing.Color.Transparent;
            this.lblPurchaseLocation.Name = "lblPurchaseLocation";
            // 
            // panelBottom
            // 
            this.panelBottom.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelBottom.Controls.Add(this.btnPreview);
            this.panelBottom.Controls.Add(this.btnPrint);
            this.panelBottom.Controls.Add(this.sbtnCancel);
            this.panelBottom.Controls.Add(this.sbtnSavePreview);
            this.panelBottom.Controls.Add(this.sbtnCancelDoc);
            this.panelBottom.Controls.Add(this.navigator1);
            this.panelBottom.Controls.Add(this.sbtnSave);
            this.panelBottom.Controls.Add(this.sbtnDelete);
            this.panelBottom.Controls.Add(this.sbtnSavePrint);
            this.panelBottom.Controls.Add(this.chkedtSaveNew);
            this.panelBottom.Controls.Add(this.sbtnEdit);
            resources.ApplyResources(this.panelBottom, "panelBottom");
            this.panelBottom.Name = "panelBottom";
            // 
            // btnPreview
            // 
            resources.ApplyResources(this.btnPreview, "btnPreview");
            this.btnPreview.Name = "btnPreview";
            this.btnPreview.ReportType = "";
            this.btnPreview.Preview += new CYDETOR.TelroNex.Controls.PrintEventHandler(this.previewButton1_Preview);
            // 
            // btnPrint
            // 
            resources.ApplyResources(this.btnPrint, "btnPrint");
            this.btnPrint.Name = "btnPrint";
            this.btnPrint.ReportType = "";
            this.btnPrint.Print += new CYDETOR.TelroNex.Controls.PrintEventHandler(this.printButton1_Print);
            // 
            // sbtnCancel
            // 
            resources.ApplyResources(this.sbtnCancel, "sbtnCancel");
            this.sbtnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.sbtnCancel.Name = "sbtnCancel";
            this.sbtnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // sbtnSavePreview
            // 
            resources.ApplyResources(this.sbtnSavePreview, "sbtnSavePreview");
            this.sbtnSavePreview.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.sbtnSavePreview.Name = "sbtnSavePreview";
            this.sbtnSavePreview.Click += new System.EventHandler(this.sbtnSavePreview_Click);
            // 
            // sbtnCancelDoc
            // 
            resources.ApplyResources(this.sbtnCancelDoc, "sbtnCancelDoc");
            this.sbtnCancelDoc.Name = "sbtnCancelDoc";
            this.sbtnCancelDoc.Click += new System.EventHandler(this.btnCancelDoc_Click);
            // 
            // navigator1
            // 
            resources.ApplyResources(this.navigator1, "navigator1");
            this.navigator1.Name = "navigator1";
            this.navigator1.TabStop = false;
            this.navigator1.ButtonClick += new CYDETOR.Controls.NavigatorButtonClickEventHandler(this.navigator1_ButtonClick);
            // 
            // sbtnSave
            // 
            resources.ApplyResources(this.sbtnSave, "sbtnSave");
            this.sbtnSave.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.sbtnSave.Name = "sbtnSave";
            this.sbtnSave.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // sbtnDelete
            // 
            this.sbtnDelete.Appearance.ForeColor = ((System.Drawing.Color)(resources.GetObject("sbtnDelete.Appearance.ForeColor")));
            this.sbtnDelete.Appearance.Options.UseForeColor = true;
            resources.ApplyResources(this.sbtnDelete, "sbtnDelete");
            this.sbtnDelete.Name = "sbtnDelete";
            this.sbtnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            // 
            // sbtnSavePrint
            // 
            resources.ApplyResources(this.sbtnSavePrint, "sbtnSavePrint");
            this.sbtnSavePrint.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.sbtnSavePrint.Name = "sbtnSavePrint";
            this.sbtnSavePrint.Click += new System.EventHandler(this.sbtnSavePrint_Click);
            // 
            // chkedtSaveNew
            // 
            resources.ApplyResources(this.chkedtSaveNew, "chkedtSaveNew");
            this.chkedtSaveNew.Name = "chkedtSaveNew";
            this.chkedtSaveNew.Properties.Caption = resources.GetString("chkedtSaveNew.Properties.Caption");
            this.chkedtSaveNew.TabStop = false;
            this.chkedtSaveNew.CheckedChanged += new System.EventHandler(this.chkedtSaveNew_CheckedChanged);
            // 
            // sbtnEdit
            // 
            resources.ApplyResources(this.sbtnEdit, "sbtnEdit");
            this.sbtnEdit.Name = "sbtnEdit";
            this.sbtnEdit.Click += new System.EventHandler(this.btnEdit_Click);
            // 
            // panelControl1
            // 
            this.panelControl1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl1.Controls.Add(this.tabControl1);
            resources.ApplyResources(this.panelControl1, "panelControl1");
            this.panelControl1.Name = "panelControl1";
            // 
            // barManager1
            // 
            this.barManager1.AllowCustomization = false;
            this.barManager1.AllowQuickCustomization = false;
            this.barManager1.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
            this.bar1});
            this.barManager1.DockControls.Add(this.barDockControlTop);
            this.barManager1.DockControls.Add(this.barDockControlBottom);
            this.barManager1.DockControls.Add(this.barDockControlLeft);
            this.barManager1.DockControls.Add(this.barDockControlRight);
            this.barManager1.Form = this;
            this.barManager1.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.barButtonItem2,
            this.barButtonItem3,
            this.barSubItem2,
            this.bbiCopyFromOtherPurchaseReturn,
            this.bbiCopyToNewPurchaseReturn,
            this.barSubItem3,
            this.barButtonItem1,
            this.barButtonItem5,
            this.barSubItem5,
            this.barItemCopyWholeDocument,
            this.barItemCopySelectedDetails,
            this.barButtonItem8,
            this.barButtonItem9,
            this.barItemPasteWholeDocument,
            this.barItemPasteItemDetailOnly,
            this.barBtnTransferFromPI,
            this.iUndoMaster,
            this.barSubItem6,
            this.barButtonItem4,
            this.barButtonItem7,
            this.barButtonItem10,
            this.barButtonItem11,
            this.barButtonItem12,
            this.barButtonItem13,
            this.barBtnItem_ApplyAddress,
            this.bChkItmPostToStock,
            this.bChkItmPostToGL,
            this.barSubItem1,
            this.barButtonItem14,
            this.barBtnSaveInKIV,
            this.bbiPastEntry,
            this.bChkItmCalcDiscountOnUnitPrice,
            this.barBtnShowTaxSummary,
            this.barButtonItem6,
            this.iSetTaxDate,
            this.barSubItemRoundingMethod,
            this.barChkItmWholeDocument_Ver1,
            this.barChkItmWholeDocument_Ver2,
            this.barChkItmLineByLine_Ver1,
            this.barChkItmWholeDocument_Ver3,
            this.barChkItmLineByLine_Ver2,
            this.iSetDocDate2,
            this.barItemCopyAsTabDelimitedText});
            this.barManager1.MainMenu = this.bar1;
            this.barManager1.MaxItemId = 53;
            // 
            // bar1
            // 
            this.bar1.BarName = "Custom 1";
            this.bar1.DockCol = 0;
            this.bar1.DockRow = 0;
            this.bar1.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.bar1.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barSubItem5, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.barSubItem2),
            new DevExpress.XtraBars.LinkPersistInfo(this.barSubItem3),
            new DevExpress.XtraBars.LinkPersistInfo(this.barSubItem1)});
            this.bar1.OptionsBar.MultiLine = true;
            this.bar1.OptionsBar.UseWholeRow = true;
            resources.ApplyResources(this.bar1, "bar1");
            // 
            // barSubItem5
            // 
            resources.ApplyResources(this.barSubItem5, "barSubItem5");
            this.barSubItem5.Id = 16;
            this.barSubItem5.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barItemCopyWholeDocument),
            new DevExpress.XtraBars.LinkPersistInfo(this.barItemCopySelectedDetails),
            new DevExpress.XtraBars.LinkPersistInfo(this.barItemCopyAsTabDelimitedText),
            new DevExpress.XtraBars.LinkPersistInfo(this.barItemPasteWholeDocument, true),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.Caption, this.barItemPasteItemDetailOnly, "Paste Item Detail Only From Clipboard"),
            new DevExpress.XtraBars.LinkPersistInfo(this.iUndoMaster, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.barBtnItem_ApplyAddress, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.barSubItem6, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.iSetDocDate2),
            new DevExpress.XtraBars.LinkPersistInfo(this.iSetTaxDate),
            new DevExpress.XtraBars.LinkPersistInfo(this.barSubItemRoundingMethod),
            new DevExpress.XtraBars.LinkPersistInfo(this.bChkItmPostToGL),
            new DevExpress.XtraBars.LinkPersistInfo(this.bChkItmPostToStock),
            new DevExpress.XtraBars.LinkPersistInfo(this.bChkItmCalcDiscountOnUnitPrice),
            new DevExpress.XtraBars.LinkPersistInfo(this.barBtnSaveInKIV)});
            this.barSubItem5.Name = "barSubItem5";
            this.barSubItem5.Popup += new System.EventHandler(this.barSubItem5_Popup);
            // 
            // barItemCopyWholeDocument
            // 
            resources.ApplyResources(this.barItemCopyWholeDocument, "barItemCopyWholeDocument");
            this.barItemCopyWholeDocument.Id = 17;
            this.barItemCopyWholeDocument.Name = "barItemCopyWholeDocument";
            this.barItemCopyWholeDocument.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barItemCopyWholeDocument_ItemClick);
            // 
            // barItemCopySelectedDetails
            // 
            resources.ApplyResources(this.barItemCopySelectedDetails, "barItemCopySelectedDetails");
            this.barItemCopySelectedDetails.Id = 18;
            this.barItemCopySelectedDetails.Name = "barItemCopySelectedDetails";
            this.barItemCopySelectedDetails.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barItemCopySelectedDetails_ItemClick);
            // 
            // barItemCopyAsTabDelimitedText
            // 
            resources.ApplyResources(this.barItemCopyAsTabDelimitedText, "barItemCopyAsTabDelimitedText");
            this.barItemCopyAsTabDelimitedText.Id = 52;
            this.barItemCopyAsTabDelimitedText.Name = "barItemCopyAsTabDelimitedText";
            this.barItemCopyAsTabDelimitedText.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barItemCopyAsTabDelimitedText_ItemClick);
            // 
            // barItemPasteWholeDocument
            // 
            resources.ApplyResources(this.barItemPasteWholeDocument, "barItemPasteWholeDocument");
            this.barItemPasteWholeDocument.Id = 21;
            this.barItemPasteWholeDocument.Name = "barItemPasteWholeDocument";
            this.barItemPasteWholeDocument.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barItemPasteWholeDocument_ItemClick);
            // 
            // barItemPasteItemDetailOnly
            // 
            resources.ApplyResources(this.barItemPasteItemDetailOnly, "barItemPasteItemDetailOnly");
            this.barItemPasteItemDetailOnly.Id = 22;
            this.barItemPasteItemDetailOnly.Name = "barItemPasteItemDetailOnly";
            this.barItemPasteItemDetailOnly.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barItemPasteItemDetailOnly_ItemClick);
            // 
            // iUndoMaster
            // 
            resources.ApplyResources(this.iUndoMaster, "iUndoMaster");
            this.iUndoMaster.Id = 25;
            this.iUndoMaster.Name = "iUndoMaster";
            this.iUndoMaster.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.iUndoMaster_ItemClick);
            // 
            // barBtnItem_ApplyAddress
            // 
            resources.ApplyResources(this.barBtnItem_ApplyAddress, "barBtnItem_ApplyAddress");
            this.barBtnItem_ApplyAddress.Id = 34;
            this.barBtnItem_ApplyAddress.Name = "barBtnItem_ApplyAddress";
            this.barBtnItem_ApplyAddress.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barBtnItem_ApplyAddress_ItemClick);
            // 
            // barSubItem6
            // 
            resources.ApplyResources(this.barSubItem6, "barSubItem6");
            this.barSubItem6.Id = 27;
            this.barSubItem6.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem4),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem7),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem10),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem11),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem12),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem13),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem6)});
            this.barSubItem6.Name = "barSubItem6";
            // 
            // barButtonItem4
            // 
            resources.ApplyResources(this.barButtonItem4, "barButtonItem4");
            this.barButtonItem4.Id = 28;
            this.barButtonItem4.Name = "barButtonItem4";
            this.barButtonItem4.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem4_ItemClick);
            // 
            // barButtonItem7
            // 
            resources.ApplyResources(this.barButtonItem7, "barButtonItem7");
            this.barButtonItem7.Id = 29;
            this.barButtonItem7.Name = "barButtonItem7";
            this.barButtonItem7.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem7_ItemClick);
            // 
            // barButtonItem10
            // 
            resources.ApplyResources(this.barButtonItem10, "barButtonItem10");
            this.barButtonItem10.Id = 30;
            this.barButtonItem10.Name = "barButtonItem10";
            this.barButtonItem10.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem10_ItemClick);
            // 
            // barButtonItem11
            // 
            resources.ApplyResources(this.barButtonItem11, "barButtonItem11");
            this.barButtonItem11.Id = 31;
            this.barButtonItem11.Name = "barButtonItem11";
            this.barButtonItem11.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem11_ItemClick);
            // 
            // barButtonItem12
            // 
            resources.ApplyResources(this.barButtonItem12, "barButtonItem12");
            this.barButtonItem12.Id = 32;
            this.barButtonItem12.Name = "barButtonItem12";
            this.barButtonItem12.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem12_ItemClick);
            // 
            // barButtonItem13
            // 
            resources.ApplyResources(this.barButtonItem13, "barButtonItem13");
            this.barButtonItem13.Id = 33;
            this.barButtonItem13.Name = "barButtonItem13";
            this.barButtonItem13.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem13_ItemClick);
            // 
            // barButtonItem6
            // 
            resources.ApplyResources(this.barButtonItem6, "barButtonItem6");
            this.barButtonItem6.Id = 43;
            this.barButtonItem6.Name = "barButtonItem6";
            this.barButtonItem6.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem6_ItemClick);
            // 
            // iSetDocDate2
            // 
            resources.ApplyResources(this.iSetDocDate2, "iSetDocDate2");
            this.iSetDocDate2.Id = 51;
            this.iSetDocDate2.Name = "iSetDocDate2";
            this.iSetDocDate2.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.iSetDocDate2_ItemClick);
            // 
            // iSetTaxDate
            // 
            resources.ApplyResources(this.iSetTaxDate, "iSetTaxDate");
            this.iSetTaxDate.Id = 44;
            this.iSetTaxDate.Name = "iSetTaxDate";
            this.iSetTaxDate.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.iSetTaxDate_ItemClick);
            // 
            // barSubItemRoundingMethod
            // 
            resources.ApplyResources(this.barSubItemRoundingMethod, "barSubItemRoundingMethod");
            this.barSubItemRoundingMethod.Id = 45;
            this.barSubItemRoundingMethod.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barChkItmWholeDocument_Ver1),
            new DevExpress.XtraBars.LinkPersistInfo(this.barChkItmWholeDocument_Ver2),
            new DevExpress.XtraBars.LinkPersistInfo(this.barChkItmWholeDocument_Ver3),
            new DevExpress.XtraBars.LinkPersistInfo(this.barChkItmLineByLine_Ver1),
            new DevExpress.XtraBars.LinkPersistInfo(this.barChkItmLineByLine_Ver2)});
            this.barSubItemRoundingMethod.Name = "barSubItemRoundingMethod";
            this.barSubItemRoundingMethod.Popup += new System.EventHandler(this.barSubItemRoundingMethod_Popup);
            // 
            // barChkItmWholeDocument_Ver1
            // 
            resources.ApplyResources(this.barChkItmWholeDocument_Ver1, "barChkItmWholeDocument_Ver1");
            this.barChkItmWholeDocument_Ver1.Id = 46;
            this.barChkItmWholeDocument_Ver1.Name = "barChkItmWholeDocument_Ver1";
            this.barChkItmWholeDocument_Ver1.CheckedChanged += new DevExpress.XtraBars.ItemClickEventHandler(this.barChkItmCalcFormat_CheckedChanged);
            // 
            // barChkItmWholeDocument_Ver2
            // 
            resources.ApplyResources(this.barChkItmWholeDocument_Ver2, "barChkItmWholeDocument_Ver2");
            this.barChkItmWholeDocument_Ver2.Id = 47;
            this.barChkItmWholeDocument_Ver2.Name = "barChkItmWholeDocument_Ver2";
            this.barChkItmWholeDocument_Ver2.CheckedChanged += new DevExpress.XtraBars.ItemClickEventHandler(this.barChkItmCalcFormat_CheckedChanged);
            // 
            // barChkItmWholeDocument_Ver3
            // 
            resources.ApplyResources(this.barChkItmWholeDocument_Ver3, "barChkItmWholeDocument_Ver3");
            this.barChkItmWholeDocument_Ver3.Id = 49;
            this.barChkItmWholeDocument_Ver3.Name = "barChkItmWholeDocument_Ver3";
            this.barChkItmWholeDocument_Ver3.CheckedChanged += new DevExpress.XtraBars.ItemClickEventHandler(this.barChkItmCalcFormat_CheckedChanged);
            // 
            // barChkItmLineByLine_Ver1
            // 
            resources.ApplyResources(this.barChkItmLineByLine_Ver1, "barChkItmLineByLine_Ver1");
            this.barChkItmLineByLine_Ver1.Id = 48;
            this.barChkItmLineByLine_Ver1.Name = "barChkItmLineByLine_Ver1";
            this.barChkItmLineByLine_Ver1.CheckedChanged += new DevExpress.XtraBars.ItemClickEventHandler(this.barChkItmCalcFormat_CheckedChanged);
            // 
            // barChkItmLineByLine_Ver2
            // 
            resources.ApplyResources(this.barChkItmLineByLine_Ver2, "barChkItmLineByLine_Ver2");
            this.barChkItmLineByLine_Ver2.Id = 50;
            this.barChkItmLineByLine_Ver2.Name = "barChkItmLineByLine_Ver2";
            this.barChkItmLineByLine_Ver2.CheckedChanged += new DevExpress.XtraBars.ItemClickEventHandler(this.barChkItmCalcFormat_CheckedChanged);
            // 
            // bChkItmPostToGL
            // 
            resources.ApplyResources(this.bChkItmPostToGL, "bChkItmPostToGL");
            this.bChkItmPostToGL.CloseSubMenuOnClick = false;
            this.bChkItmPostToGL.Id = 36;
            this.bChkItmPostToGL.Name = "bChkItmPostToGL";
            this.bChkItmPostToGL.CheckedChanged += new DevExpress.XtraBars.ItemClickEventHandler(this.bChkItmPostToGL_CheckedChanged);
            // 
            // bChkItmPostToStock
            // 
            resources.ApplyResources(this.bChkItmPostToStock, "bChkItmPostToStock");
            this.bChkItmPostToStock.CloseSubMenuOnClick = false;
            this.bChkItmPostToStock.Id = 35;
            this.bChkItmPostToStock.Name = "bChkItmPostToStock";
            this.bChkItmPostToStock.CheckedChanged += new DevExpress.XtraBars.ItemClickEventHandler(this.bChkItmPostToStock_CheckedChanged);
            // 
            // bChkItmCalcDiscountOnUnitPrice
            // 
            resources.ApplyResources(this.bChkItmCalcDiscountOnUnitPrice, "bChkItmCalcDiscountOnUnitPrice");
            this.bChkItmCalcDiscountOnUnitPrice.Id = 41;
            this.bChkItmCalcDiscountOnUnitPrice.Name = "bChkItmCalcDiscountOnUnitPrice";
            this.bChkItmCalcDiscountOnUnitPrice.CheckedChanged += new DevExpress.XtraBars.ItemClickEventHandler(this.bChkItmCalcDiscountOnUnitPrice_CheckedChanged);
            // 
            // barBtnSaveInKIV
            // 
            resources.ApplyResources(this.barBtnSaveInKIV, "barBtnSaveInKIV");
            this.barBtnSaveInKIV.Id = 39;
            this.barBtnSaveInKIV.Name = "barBtnSaveInKIV";
            this.barBtnSaveInKIV.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barBtnSaveInKIV_ItemClick);
            // 
            // barSubItem2
            // 
            resources.ApplyResources(this.barSubItem2, "barSubItem2");
            this.barSubItem2.Id = 6;
            this.barSubItem2.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.bbiCopyFromOtherPurchaseReturn),
            new DevExpress.XtraBars.LinkPersistInfo(this.bbiCopyToNewPurchaseReturn)});
            this.barSubItem2.Name = "barSubItem2";
            // 
            // bbiCopyFromOtherPurchaseReturn
            // 
            resources.ApplyResources(this.bbiCopyFromOtherPurchaseReturn, "bbiCopyFromOtherPurchaseReturn");
            this.bbiCopyFromOtherPurchaseReturn.Id = 7;
            this.bbiCopyFromOtherPurchaseReturn.Name = "bbiCopyFromOtherPurchaseReturn";
            this.bbiCopyFromOtherPurchaseReturn.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbiCopyFromOtherPurchaseReturn_ItemClick);
            // 
            // bbiCopyToNewPurchaseReturn
            // 
            resources.ApplyResources(this.bbiCopyToNewPurchaseReturn, "bbiCopyToNewPurchaseReturn");
            this.bbiCopyToNewPurchaseReturn.Id = 8;
            this.bbiCopyToNewPurchaseReturn.Name = "bbiCopyToNewPurchaseReturn";
            this.bbiCopyToNewPurchaseReturn.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbiCopyToNewPurchaseReturn_ItemClick);
            // 
            // barSubItem3
            // 
            resources.ApplyResources(this.barSubItem3, "barSubItem3");
            this.barSubItem3.Id = 9;
            this.barSubItem3.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barBtnTransferFromPI)});
            this.barSubItem3.Name = "barSubItem3";
            // 
            // barBtnTransferFromPI
            // 
            resources.ApplyResources(this.barBtnTransferFromPI, "barBtnTransferFromPI");
            this.barBtnTransferFromPI.Id = 23;
            this.barBtnTransferFromPI.ItemShortcut = new DevExpress.XtraBars.BarShortcut(((System.Windows.Forms.Keys)(((System.Windows.Forms.Keys.Alt | System.Windows.Forms.Keys.Control) 
            | System.Windows.Forms.Keys.I))));
            this.barBtnTransferFromPI.Name = "barBtnTransferFromPI";
            this.barBtnTransferFromPI.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barBtnTransferFromPI_ItemClick);
            // 
            // barSubItem1
            // 
            resources.ApplyResources(this.barSubItem1, "barSubItem1");
            this.barSubItem1.Id = 37;
            this.barSubItem1.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem14),
            new DevExpress.XtraBars.LinkPersistInfo(this.bbiPastEntry),
            new DevExpress.XtraBars.LinkPersistInfo(this.barBtnShowTaxSummary)});
            this.barSubItem1.Name = "barSubItem1";
            // 
            // barButtonItem14
            // 
            resources.ApplyResources(this.barButtonItem14, "barButtonItem14");
            this.barButtonItem14.Id = 38;
            this.barButtonItem14.ItemShortcut = new DevExpress.XtraBars.BarShortcut(((System.Windows.Forms.Keys)(((System.Windows.Forms.Keys.Alt | System.Windows.Forms.Keys.Control) 
            | System.Windows.Forms.Keys.F))));
            this.barButtonItem14.Name = "barButtonItem14";
            this.barButtonItem14.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem14_ItemClick);
            // 
            // bbiPastEntry
            // 
            resources.ApplyResources(this.bbiPastEntry, "bbiPastEntry");
            this.bbiPastEntry.Id = 40;
            this.bbiPastEntry.ItemShortcut = new DevExpress.XtraBars.BarShortcut((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.E));
            this.bbiPastEntry.Name = "bbiPastEntry";
            this.bbiPastEntry.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbiPastEntry_ItemClick);
            // 
            // barBtnShowTaxSummary
            // 
            resources.ApplyResources(this.barBtnShowTaxSummary, "barBtnShowTaxSummary");
            this.barBtnShowTaxSummary.Id = 42;
            this.barBtnShowTaxSummary.ItemShortcut = new DevExpress.XtraBars.BarShortcut((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.T));
            this.barBtnShowTaxSummary.Name = "barBtnShowTaxSummary";
            this.barBtnShowTaxSummary.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barBtnShowTaxSummary_ItemClick);
            // 
            // barDockControlTop
            // 
            resources.ApplyResources(this.barDockControlTop, "barDockControlTop");
            this.barDockControlTop.CausesValidation = false;
            // 
            // barDockControlBottom
            // 
            resources.ApplyResources(this.barDockControlBottom, "barDockControlBottom");
            this.barDockControlBottom.CausesValidation = false;
            // 
            // barDockControlLeft
            // 
            resources.ApplyResources(this.barDockControlLeft, "barDockControlLeft");
            this.barDockControlLeft.CausesValidation = false;
            // 
            // barDockControlRight
            // 
            resources.ApplyResources(this.barDockControlRight, "barDockControlRight");
            this.barDockControlRight.CausesValidation = false;
            // 
            // barButtonItem2
            // 
            resources.ApplyResources(this.barButtonItem2, "barButtonItem2");
            this.barButtonItem2.Id = 4;
            this.barButtonItem2.Name = "barButtonItem2";
            // 
            // barButtonItem3
            // 
            resources.ApplyResources(this.barButtonItem3, "barButtonItem3");
            this.barButtonItem3.Id = 5;
            this.barButtonItem3.Name = "barButtonItem3";
            // 
            // barButtonItem1
            // 
            resources.ApplyResources(this.barButtonItem1, "barButtonItem1");
            this.barButtonItem1.Id = 12;
            this.barButtonItem1.Name = "barButtonItem1";
            // 
            // barButtonItem5
            // 
            resources.ApplyResources(this.barButtonItem5, "barButtonItem5");
            this.barButtonItem5.Id = 15;
            this.barButtonItem5.Name = "barButtonItem5";
            this.barButtonItem5.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem5_ItemClick);
            // 
            // barButtonItem8
            // 
            resources.ApplyResources(this.barButtonItem8, "barButtonItem8");
            this.barButtonItem8.Id = 19;
            this.barButtonItem8.Name = "barButtonItem8";
            // 
            // barButtonItem9
            // 
            resources.ApplyResources(this.barButtonItem9, "barButtonItem9");
            this.barButtonItem9.Id = 20;
            this.barButtonItem9.Name = "barButtonItem9";
            // 
            // timer1
            // 
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // timer2
            // 
            this.timer2.Interval = 300000;
            this.timer2.Tick += new System.EventHandler(this.timer2_Tick);
            // 
            // FormPurchaseReturnEntry
            // 
            this.AllowDrop = true;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.CancelButton = this.sbtnCancel;
            this.Controls.Add(this.panelControl1);
            this.Controls.Add(this.panelBottom);
            this.Controls.Add(this.panelHeader);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.KeyPreview = true;
            this.Name = "FormPurchaseReturnEntry";
            this.Activated += new System.EventHandler(this.FormPurchaseReturn_Activated);
            this.Closing += new System.ComponentModel.CancelEventHandler(this.FormPurchaseReturn_Closing);
            this.Deactivate += new System.EventHandler(this.FormPurchaseReturn_Deactivate);
            this.Load += new System.EventHandler(this.FormPurchaseReturn_Load);
            this.VisibleChanged += new System.EventHandler(this.FormPurchaseReturn_VisibleChanged);
            this.DragDrop += new System.Windows.Forms.DragEventHandler(this.FormPurchaseReturn_DragDrop);
            this.DragOver += new System.Windows.Forms.DragEventHandler(this.FormPurchaseReturn_DragOver);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FormPurchaseReturn_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.gvPackageDetail)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repItemLkEdt_ItemCode)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repItemBtnEdt_FurtherDescription)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repItemLkEdt_UOM)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repItemLkEdt_BatchNo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repItemCkEdt_General)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repItemLkEdt_AccNo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repItemLkEdt_SupplyPurchase)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repItemLkEdt_TaxType)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repItemLkEdt_ProjNo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repItemLkEdt_DeptNo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridControlDetail)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvDetail)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repItemLkEdt_Location)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditCreditorName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditInvAddr1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditInvAddr2.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditInvAddr3.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditInvAddr4.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEditCreditorCode.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditDocNo.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEditDisplayTerm.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEditAgent.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditDocDate.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditDocDate.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabControl1)).EndInit();
            this.tabControl1.ResumeLayout(false);
            this.tabPageMain.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panel1)).EndInit();
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelFooter_Parent)).EndInit();
            this.panelFooter_Parent.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelToTaxCurrencyRate)).EndInit();
            this.panelToTaxCurrencyRate.ResumeLayout(false);
            this.panelToTaxCurrencyRate.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.calcEditToTaxCurrencyRate.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelFooter_Right)).EndInit();
            this.panelFooter_Right.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelTotal)).EndInit();
            this.panelTotal.ResumeLayout(false);
            this.panelTotal.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ckEdtIsRoundAdj.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.calcEditTotal.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelFooter1)).EndInit();
            this.panelFooter1.ResumeLayout(false);
            this.panelFooter1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.textEditFooter1TaxRate.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEdit_TaxTypeFooter1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditFooter1Param.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.calcEditFooter1Amt.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelFooter2)).EndInit();
            this.panelFooter2.ResumeLayout(false);
            this.panelFooter2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.textEditFooter2TaxRate.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEdit_TaxTypeFooter2.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditFooter2Param.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.calcEditFooter2Amt.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelFooter3)).EndInit();
            this.panelFooter3.ResumeLayout(false);
            this.panelFooter3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.textEditFooter3TaxRate.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEdit_TaxTypeFooter3.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditFooter3Param.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.calcEditFooter3Amt.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelFooter4_Tax)).EndInit();
            this.panelFooter4_Tax.ResumeLayout(false);
            this.panelFooter4_Tax.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ckEdtInclusiveTax.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.calcEditTaxableAmt.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.calcEditTax.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelNetTotal)).EndInit();
            this.panelNetTotal.ResumeLayout(false);
            this.panelNetTotal.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelLocalNetTotal)).EndInit();
            this.panelLocalNetTotal.ResumeLayout(false);
            this.panelLocalNetTotal.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.calcEditLocalNetTotal.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.calcEditCurrencyRate.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditCurrencyCode.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEditCurrency.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.calcEditNetTotal.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelFinalTotal)).EndInit();
            this.panelFinalTotal.ResumeLayout(false);
            this.panelFinalTotal.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.calcEditRoundAdj.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.calcEditFinalTotal.Properties)).EndInit();
            this.tabPageMoreHeader.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.groupBoxCusInfo)).EndInit();
            this.groupBoxCusInfo.ResumeLayout(false);
            this.groupBoxCusInfo.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.textEditFax1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditPhone1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditAttention.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupBoxDocInfo)).EndInit();
            this.groupBoxDocInfo.ResumeLayout(false);
            this.groupBoxDocInfo.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mruEditDescription.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mruEdit_Ref.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mruEdit_Remark1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mruEdit_Remark2.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mruEdit_Remark3.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mruEdit_Remark4.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditRefDocNo.Properties)).EndInit();
            this.tabPageExtLink.ResumeLayout(false);
            this.tabPageNote.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelHeader)).EndInit();
            this.panelHeader.ResumeLayout(false);
            this.panelHeader.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mruEditReason.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditSupplierInvoiceNo.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtEditSuppCNNo.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEdit_Branch.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.luEdtDocNoFormat.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEdit_PurchaseLocation.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelBottom)).EndInit();
            this.panelBottom.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.chkedtSaveNew.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
