/*
 * Declares the private state of the item maintenance XtraForm. This includes the flags and
 * settings for the current edit session, builders for several lookup editors, and a set of
 * UndoManager fields. It also includes the DevExpress controls, grid views, columns, in-place
 * editors and toolbar items that make up the form's tabbed layout. Only field declarations appear
 * here, so every field starts at its default (false for the bools, null for references) until some
 * member of the class assigns it. Because the class is partial, every declaration of
 * FormItemMaintenance in the same namespace and assembly shares these same fields.
 */
using System.ComponentModel;
using System.Windows.Forms;
using CYDETOR.TelroNex;
using CYDETOR.Application;
using CYDETOR.TelroNex.Stock.Item;
using CYDETOR.Data;
using CYDETOR.TelroNex.Scripting;
using CYDETOR.TelroNex.XtraUtils.LookupEditBuilder;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraBars;
using DevExpress.XtraTab;




namespace CYDETOR.TelroNex.Stock.OldItem
{
    public partial class FormItemMaintenance : DevExpress.XtraEditors.XtraForm {
		/// <summary>
		/// A System.Windows.Forms.Timer raises Tick on the thread that runs the form's message
		/// loop, so a Tick handler can change controls directly without Invoke; the full namespace
		/// ties this field to the WinForms timer rather than the System.Threading or System.Timers
		/// timers.
		/// </summary>
		private System.Windows.Forms.Timer myUomBlinkTimer;

        private FormEntryAction myAction;
        /// <summary>
        /// The explicit false here and on myIsSaved and isJustFormLoad gives the same value as the
        /// C# default; a newly constructed form starts with all three false until a member sets
        /// them.
        /// </summary>
        private bool myIsNew = false;
        private bool myIsSaved = false;
        /// <summary>
        /// As instance fields, the database setting and stock helper are visible to every member of
        /// the partial class, so all of them work against the same objects once assigned.
        /// </summary>
        private DBSetting myDBSetting;
        private StockHelper myStockHelper;
        private bool isJustFormLoad = false;

		/// <summary>
		/// Each lookup-edit builder has its own field, so each can be set up for its own editor;
		/// the two TaxTypeLookupEditBuilder fields share a type but can hold separate instances.
		/// </summary>
		private DocNoFormatLookupEditBuilder mySNDocNoFormatLookupEdit;
        private TaxTypeLookupEditBuilder myTaxTypeLookupEdit;
        private TaxTypeLookupEditBuilder myPurchaseTaxTypeLookupEdit;
        private ReplacementItemLookupEditBuilder myItemReplacementLookupEdit;
        private BOMSubItemLookupEditBuilder myItemBOMLookupEdit;

        /// <summary>
        /// Keeping one UndoManager per field lets each history be created, reset or queried without
        /// touching the others, so undoing in one area need not disturb another.
        /// </summary>
        private UndoManager myItemUndo;
        private UndoManager myOpeningBalanceUndo;
        private UndoManager myPriceBookUndo;
        private UndoManager myCustomerUndo;
        private UndoManager mySupplierUndo;
        private UndoManager myItemReplacementUndo;
        private UndoManager myItemSubCodeUndo;
        private UndoManager myItemBatchUndo;
        private UndoManager myItemBOMUndo;

        private ItemMaintenanceEntrySetting myEntrySetting;
        private StockItemMaintenance myItemMaint;

        private ScriptObject myScriptObject;
        private FormItemMaintenanceEditOption myEditOption;

        /// <summary>
        /// A DevExpress CheckEdit is a check box editor whose state is read through Checked or
        /// EditValue; it is declared outside the Designer region, as are the three fields after
        /// components.
        /// </summary>
        private DevExpress.XtraEditors.CheckEdit chkedtBackOrderControl;
        /// <summary>
        /// IContainer comes from System.ComponentModel, which is why that namespace is imported;
        /// disposing a Container disposes every component that was added to it.
        /// </summary>
        private IContainer components;
        /// <summary>
        /// Starts false, so before any member sets it the form treats the lookup-edit event
        /// handlers as not yet unlinked.
        /// </summary>
        private bool myHasUnlinkLookupEditEventHandlers = false;
        private TextEdit txtStandardSellingPrice2;
        private Label label10;
        
        #region Designer

        /// <summary>
        /// An ImageList stores images that controls pick by index or key; it is a component rather
        /// than a control, so it has no place in the visual layout.
        /// </summary>
        private System.Windows.Forms.ImageList imageList1;
        /// <summary>
        /// Each GridColumn belongs to one GridView and binds to a data field through its FieldName,
        /// so a change to a column name in the data source needs the matching FieldName changed
        /// too, or the column shows empty cells.
        /// </summary>
        private GridColumn colCustCompanyName;
        private GridColumn colSuppCompanyName;
        private GridColumn colDetailDiscount1;
        private GridColumn colDetailDiscount2;
        private GridColumn colDetailDiscount3;
        private GridColumn colDetailDiscount4;
        private GridColumn colFOCLevel;
        private GridColumn colFOCQty;
        private GridColumn colBonusPointQty;
        private GridColumn colBonusPoint;
        private GridColumn colFixedDetailDiscount;
        private GridColumn colCustFixedDetailDiscount;
        private GridColumn colCustFixedPrice;
        private GridColumn colCustUseFixedPrice;
        private GridColumn colCustDetailDiscount1;
        private GridColumn colCustDetailDiscount2;
        private GridColumn colCustDetailDiscount3;
        private GridColumn colCustDetailDiscount4;
        private GridColumn colCustFOCLevel;
        private GridColumn colCustFOCQty;
        private GridColumn colCustBonusPointQty;
        private GridColumn colCustBonusPoint;
        /// <summary>
        /// A RepositoryItemCheckEdit is an editor setting, not a control: a column uses it through
        /// ColumnEdit, and one repository item can serve several columns, so a change to its
        /// properties affects every column that uses it.
        /// </summary>
        private RepositoryItemCheckEdit repositoryItemCheckEdit2;
        private GridColumn colSuppFixedDetailDiscount;
        private GridColumn colSuppFixedPrice;
        private GridColumn colSuppUseFixedPrice;
        private GridColumn colSuppDetailDiscount1;
        private GridColumn colSuppDetailDiscount2;
        private GridColumn colSuppDetailDiscount3;
        private GridColumn colSuppDetailDiscount4;
        private GridColumn colSuppFOCLevel;
        private GridColumn colSuppFOCQty;
        private GridColumn colSuppBonusPointQty;
        private GridColumn colSuppBonusPoint;
        private RepositoryItemCheckEdit repositoryItemCheckEdit3;
        private GridColumn colCustCurrencyCode;
        private GridColumn colSuppCurrencyCode;
        /// <summary>
        /// A BarSubItem is a drop-down menu whose links show BarButtonItem entries; a button's
        /// action runs from its ItemClick event, and all of these items are owned by the BarManager
        /// declared further down.
        /// </summary>
        private BarSubItem barSubItem2;
        private BarButtonItem barbtnCopyFromOtherItem;
        private BarButtonItem barbtnCopytoNewItem;
        private BarButtonItem barbtnCopyFromOtherUOM;
        private GridColumn gridColumnLocation;
        private GridColumn gridColumnQty;
        private GridColumn gridColumnCost;
        private GridColumn colPriceCategory;
        private GridColumn colUseFixedPrice;
        private GridColumn colFixedPrice;
        private GridColumn colPrice1;
        private GridColumn colQty1;
        private GridColumn colPrice2;
        private GridColumn colQty2;
        private GridColumn colPrice3;
        private GridColumn colQty3;
        private GridColumn colPrice4;
        private GridColumn colQty4;
        private GridColumn colAccNo;
        private GridColumn colAccNoCust;
        private RepositoryItemCheckEdit repositoryItemCheckEdit1;
        private GridColumn colSuppCustItemCode1;
        private GridColumn colRef1;
        private GridColumn colSuppCustItemCode2;
        private GridColumn colRef2;
        private GridColumn colUOM;
        private GridColumn colRate;
        private GridColumn colPrice1Supp;
        private GridColumn colQty1Supp;
        private GridColumn colPrice2Supp;
        private GridColumn colQty2Supp;
        private GridColumn colPrice3Supp;
        private GridColumn colQty3Supp;
        private GridColumn colPrice4Supp;
        private GridColumn colQty4Supp;
        private GridColumn colPrice1Cust;
        private GridColumn colQty1Cust;
        private GridColumn colPrice2Cust;
        private GridColumn colQty2Cust;
        private GridColumn colPrice3Cust;
        private GridColumn colQty3Cust;
        private GridColumn colPrice4Cust;
        private GridColumn colQty4Cust;
        private GridColumn gridColumnSeq;
        private GridColumn gridColumnBatchNo;
        /// <summary>
        /// A RepositoryItemLookUpEdit shows a drop-down bound to its own DataSource; the cell
        /// stores the row's ValueMember and displays its DisplayMember, so the stored value and the
        /// text the user sees can differ.
        /// </summary>
        private RepositoryItemLookUpEdit rluedLocation;
        private RepositoryItemLookUpEdit rluedItemBatch;
        /// <summary>
        /// The BarManager owns every bar and bar item on the form and docks bars into the four
        /// BarDockControl fields near the end of this region.
        /// </summary>
        private BarManager barManager1;
        private Bar bar1;
        private BarSubItem barSubItem1;
        private BarButtonItem barbtnItem;
        private BarButtonItem barbtnItemUOM;
        private BarButtonItem barbtnOpeningBalance;
        private BarButtonItem barbtnPriceBook;
        private BarButtonItem barbtnCustomer;
        private BarButtonItem barbtnSupplier;
        private BarButtonItem barbtnItemReplacement;
        private BarButtonItem barbtnItemBatch;
        private BarButtonItem barbtnItemBOM;
        private GridColumn colLastSaleDate;
        private BarButtonItem barbtnItemSubCode;
        /// <summary>
        /// Each GridView is the layout shown by a GridControl through its MainView; columns hang
        /// off a view, not off the GridControl, so a column must be added to the right view to
        /// appear.
        /// </summary>
        private GridView gvSubCode;
        private GridColumn colSubCode;
        private RepositoryItemLookUpEdit repositoryItemLookUpEditItemSubCode;
        private RepositoryItemButtonEdit repositoryItemButtonEdit1;
        private GridColumn gridColumnDocDate;
        /// <summary>
        /// Date repository items give cells a calendar drop-down; their EditValue holds a DateTime,
        /// or null when the cell is cleared.
        /// </summary>
        private RepositoryItemDateEdit repositoryItemDateEditDocDate;
        private GridView gvItemUOM;
        private GridView gvOBal;
        private GridView gvItemPrice;
        private GridView gvCust;
        private GridView gvSupplier;
        private GridView gvItemBatch;
        private GridColumn colBatchNo;
        private GridColumn colDescription;
        private GridColumn colManufacturedDate;
        private GridColumn colExpiryDate;
        private GridColumn colItemBatchBalQty;
        private GridView gvReplacement;
        private GridColumn colReplacementItemCode;
        private GridColumn colReplacementDegree;
        private GridColumn colNote;
        /// <summary>
        /// A RepositoryItemButtonEdit places buttons inside the cell editor, and pressing one
        /// raises ButtonClick rather than changing the value by itself.
        /// </summary>
        private RepositoryItemButtonEdit repositorybtnNote;
        private RepositoryItemLookUpEdit repositoryItemLookUpEditReplacementItem;
        private GridColumn colSubItemCode;
        private RepositoryItemLookUpEdit repositoryluedtBOMItemCode;
        private GridColumn colQty;
        private GridColumn colOverheadCost;
        private GridView gvItemBOM;
        /// <summary>
        /// A calc edit takes numbers typed or entered through a drop-down calculator, so the cell
        /// value arrives as a number rather than free text.
        /// </summary>
        private RepositoryItemCalcEdit repositorycalcedtQty;
        private RepositoryItemDateEdit repositoryItemDateEditManufacturedDate;
        private RepositoryItemDateEdit repositoryItemDateEditExpiryDate;
        private RepositoryItemDateEdit repositoryItemDateEditLastSaleDate;
        private GridColumn colSeq;
        /// <summary>
        /// The item code box is a ButtonEdit, a text editor with embedded buttons that raise
        /// ButtonClick, unlike the plain TextEdit fields around it.
        /// </summary>
        private ButtonEdit txtItemCode;
        private Label label4;
        /// <summary>
        /// A LookUpEdit's EditValue holds the ValueMember of the chosen row, or null when nothing
        /// is chosen, so readers of it must allow for the empty case.
        /// </summary>
        private LookUpEdit luedtSNFormat;
        private PanelControl pnSNFormatBack;
        private PanelControl pnBomSNFormatFront;
        private SimpleButton sbtnOBalSerialNo;
        /// <summary>
        /// A TextEdit exposes its content as EditValue, an object that can be null or DBNull, or as
        /// Text, a string; a value meant for arithmetic needs converting first, and an empty box
        /// gives an empty string, not zero.
        /// </summary>
        private TextEdit txtTotalBalQty;
        private Label label5;
        private Label label7;
        private TextEdit txtUOMRedeemBonusPoint;
        private CheckEdit chkedtIsCalcBonusPoint;
        private UCUtdCost ucUtdCost1;
        /// <summary>
        /// A GroupControl is a captioned container; setting its Enabled or Visible to false also
        /// disables or hides every control placed inside it.
        /// </summary>
        private GroupControl gcUpToDateCost;
        private SimpleButton sbtnBomDown;
        private SimpleButton sbtnBomUp;
        private CheckEdit chkedtHasPromoter;
        private CheckEdit chkedtAutoUOMConversion;
        private Label label49;
        private Label label50;
        private Label label52;
        private TextEdit txtFOCQty;
        private TextEdit txtFOCLevel;
        private TextEdit txtDiscount4;
        private TextEdit txtDiscount3;
        private TextEdit txtDiscount2;
        private TextEdit txtDiscount1;
        private LookUpEdit luEdtPriceCategory;
        private Label label1;
        private CheckEdit chkedtUseFixedPrice;
        private Label label58;
        private Label label59;
        private Label label61;
        private TextEdit txtFixedDiscount;
        private Label label66;
        private Label label67;
        private Label label68;
        private Label label69;
        private Label label70;
        private Label label71;
        private CheckEdit chkedtCustUseFixedPrice;
        private TextEdit txtCustFixedPrice;
        private TextEdit txtCustFOCLevel;
        private TextEdit txtCustFixedDiscount;
        private TextEdit txtCustFOCQty;
        private TextEdit txtCustDiscount4;
        private TextEdit txtCustDiscount3;
        private TextEdit txtCustDiscount2;
        private TextEdit txtCustDiscount1;
        private TextEdit txtSuppDiscount4;
        private TextEdit txtSuppDiscount3;
        private TextEdit txtSuppDiscount2;
        private TextEdit txtSuppDiscount1;
        private TextEdit txtSuppBonusPoint;
        private TextEdit txtSuppBonusPointQty;
        private TextEdit txtSuppFOCQty;
        private TextEdit txtSuppFixedDiscount;
        private TextEdit txtSuppFixedPrice;
        private CheckEdit chkedtSuppUseFixedPrice;
        private TextEdit txtSuppFOCLevel;
        private Label lblPriceByQty;
        private Label lblLarger4;
        private Label lblLarger3;
        private Label lblLarger2;
        private Label lblLarger1;
        private Label lblFixedDiscount;
        private Label lblFixedPrice;
        private Label lblDiscount;
        private Label lblQty;
        private Label lblPrice;
        private Label lblCustFixedDiscount;
        private Label lblCustFixedPrice;
        private Label lblCustPriceByQty;
        private Label lblCustDiscount;
        private Label lblCustLarger4;
        private Label lblCustLarger3;
        private Label lblCustLarger2;
        private Label lblCustLarger1;
        private Label lblCustPrice;
        private Label lblSuppFixedDiscount;
        private Label lblSuppFixedPrice;
        private Label lblSuppDiscount;
        private Label lblSuppPriceByQty;
        private Label lblSuppLarger2;
        private Label lblSuppLarger1;
        private Label lblSuppPrice;
        private Label lblSuppQty;
        private Label lblSuppLarger4;
        private Label lblSuppLarger3;
        private Label lblCustQty;
        private Label label47;
        private Label label48;
        private TextEdit txtBonusPoint;
        private TextEdit txtBonusPointQty;
        private Label label51;
        /// <summary>
        /// A PanelControl is a plain container, so each panel with its child labels and editors can
        /// be shown, hidden or disabled as one block through the panel alone.
        /// </summary>
        private PanelControl pnFOC;
        private PanelControl pnBonusPoint;
        private Label label56;
        private Label label57;
        private TextEdit txtCustBonusPoint;
        private TextEdit txtCustBonusPointQty;
        private Label label60;
        private PanelControl pnCustFOC;
        private PanelControl pnCustBonusPoint;
        private PanelControl pnSuppFOC;
        private PanelControl pnSuppBonusPoint;
        private GroupControl groupBoxBOMCost;
        private GroupControl groupBox6;
        private Label label8;
        /// <summary>
        /// A ComboBoxEdit lists fixed choices in Properties.Items; its TextEditStyle decides
        /// whether the user is limited to those items or may type other text.
        /// </summary>
        private ComboBoxEdit cbAutoUpdateBOM;
        private GroupControl grpctrManuallyUpdateBOM;
        private Label label3;
        private Label label2;
        private SimpleButton sbtnUpToDateCost;
        private SimpleButton sbtnUpdateCost;
        private SimpleButton sbtnRecalculate;
        private PanelControl panelControl1;
        
        private PanelControl pnUOMBonusPoint;
        private Label label36;
        private Label label37;
        private TextEdit txtUOMBonusPoint;
        private TextEdit txtUOMBonusPointQty;
        private Label label40;
        private PanelControl pnUOMFOC;
        private Label label41;
        private TextEdit txtUOMFOCLevel;
        private Label label38;
        private Label label39;
        private TextEdit txtUOMFOCQty;
        private GroupControl grpBoxMeas;
        private TextEdit txtWeight;
        private TextEdit txtVolumeUOM;
        private TextEdit txtWeightUOM;
        private TextEdit txtVolume;
        private Label lblWeight;
        private Label lblVolume;
        private Label lblWeightUOM;
        private Label lblVolumnUOM;
        private TextEdit txtBarCode;
        private Label label25;
        private Label lblShelf;
        private TextEdit txtShelf;
        private Label lblItemCode;
        private Label lblDesc;
        private Label lblGrp;
        private Label lblLeadTime;
        private Label lblTaxType;
        private TextEdit txtLeadTime;
        private TextEdit txtDesc1;
        private TextEdit txtDesc2;

        /// <summary>
        /// Each XtraTabPage belongs to one XtraTabControl; setting PageVisible to false hides the
        /// tab while keeping the page and its controls in place.
        /// </summary>
        private XtraTabPage tabImg;
        private XtraTabPage tabFurtDesc;
        private XtraTabPage tabNote;
        private CheckEdit chkEdtStkCtl;
        private LookUpEdit lUEdtGrp;
        private LookUpEdit lUEdtTaxType;
        private CheckEdit chkEdtActive;
        private System.Windows.Forms.Label label6;
        private CheckEdit chkedtHasSerialNo;
        private TextEdit txtImgFileName;
        /// <summary>
        /// A PictureEdit shows an image held in its EditValue, and its SizeMode property decides
        /// whether the image is clipped, stretched or zoomed to fit.
        /// </summary>
        private PictureEdit picedtImg;
        private XtraTabPage tabUOM;
        private XtraTabPage tabOpenBal;
        /// <summary>
        /// Each GridControl displays the rows of its DataSource through its MainView; the GridView
        /// fields above are the views these grid controls use.
        /// </summary>
        private GridControl gridctrOBal;
        private XtraTabPage tabPriceBook;
        private GridControl gridctrPriceBook;
        private TextEdit txtFixedPrice;
        private TextEdit txtPrice4;
        private TextEdit txtQty4;
        private TextEdit txtPrice3;
        private TextEdit txtQty3;
        private TextEdit txtPrice2;
        private TextEdit txtQty2;
        private TextEdit txtPrice1;
        private TextEdit txtQty1;
        private XtraTabPage tabSupplier;
        private GridControl gridctrSupplier;
        private XtraTabPage tabCustomer;
        private GridControl gridctrCust;
        private TextEdit txtBalQty;
        private TextEdit txtReOQty;
        private TextEdit txtReOLvl;
        private TextEdit txtNormLvl;
        private TextEdit txtMaxQty;
        private TextEdit txtMinQty;
        private Label lblBalQty;
        private Label lblReOQty;
        private Label lblReOLvl;
        private Label lblNormLvl;
        private Label lblMaxQty;
        private Label lblMinQty;
        private GridControl gridctrItemUOM;
        /// <summary>
        /// SimpleButton is the DevExpress push button; its action runs from the Click event, and
        /// setting Enabled to false stops that event from being raised by the user.
        /// </summary>
        private SimpleButton sbtnAdd;
        private SimpleButton sbtnCancel;
        private SimpleButton sbtnDelete;
        private Label label15;
        private Label label22;
        private Label label23;
        private Label label24;
        private TextEdit txtSuppPrice4;
        private TextEdit txtSuppQty4;
        private TextEdit txtSuppPrice3;
        private TextEdit txtSuppQty3;
        private TextEdit txtSuppPrice2;
        private TextEdit txtSuppQty2;
        private TextEdit txtSuppPrice1;
        private TextEdit txtSuppQty1;
        private TextEdit txtCustQty4;
        private TextEdit txtCustQty3;
        private TextEdit txtCustPrice2;
        private TextEdit txtCustQty2;
        private TextEdit txtCustPrice1;
        private TextEdit txtCustQty1;

        private TextEdit txtSuppItemCode;
        private TextEdit txtSuppRef;
        private TextEdit txtCustRef;
        private TextEdit txtCustItemCode;
        private TextEdit txtCustPrice4;
        private TextEdit txtCustPrice3;
        private Label label27;
        private TextEdit txtUOM;
        private PanelControl pnMultiUOM;
        private PanelControl pnUOM;
        private PanelControl pnBottom;
        private PanelControl pnGtrCtrOBal;
        private PanelControl pnOBalAdd;
        private PanelControl pnGrdCtrPriceBook;
        private PanelControl pnPriceBookAdd;
        private PanelControl pnGtrCtrSupp;
        private PanelControl pnSuppAdd;
        private PanelControl pnGtrCtrCust;
        private PanelControl pnCustAdd;
        private PanelControl pnGrdCtrMultiUOM;
        private PanelControl pnMultiUOMAdd;
        private PanelControl pnImg;
        private PanelControl pnImgOption;
        private PanelControl pnImgDir;
        private PanelControl pnCenter;
        private PanelControl pnTab2;
        private SimpleButton sbtnDel;
        private SimpleButton sbtInactive;
        private SimpleButton sbtnEdt;
        private SimpleButton sbtnImage;
        private SimpleButton sbtnOK;
        private SimpleButton sbtnUp;
        private SimpleButton sbtnDown;
        private LookUpEdit luedtSuppAccNo;
        private Label label28;
        private Label label29;
        private LookUpEdit luedtCustAccNo;
        private PanelControl pnTop;
        private PanelControl pnEdt;
        /// <summary>
        /// Each XtraTabControl owns its own set of pages, and SelectedTabPage reports which one is
        /// showing, so the two controls can sit on different pages independently.
        /// </summary>
        private PanelControl pnOK;
        private XtraTabControl tabCtrDtlItem;
        private XtraTabControl tabCtrDtlUOM;
        private CheckEdit chkedtSaveNew;
        /// <summary>
        /// The full name picks the MemoEdit from CYDETOR.Controls rather than the MemoEdit in the
        /// imported DevExpress.XtraEditors namespace, which an unqualified name would bring in.
        /// </summary>
        private CYDETOR.Controls.MemoEdit memoedtFurtDesc;
        private CYDETOR.Controls.MemoEdit memoedtNote;
        private SimpleButton sbtnPriceBookDel;
        private SimpleButton sbtnPriceBookAdd;
        private SimpleButton sbtnCustDel;
        private SimpleButton sbtnCustAdd;
        private SimpleButton sbtnSuppDel;
        private SimpleButton sbtnSuppAdd;
        private CheckEdit chkedtHasBatchNo;
        private XtraTabPage tabItemBatch;
        private XtraTabPage tabReplacementItem;
        private XtraTabPage tabBOM;
        private SimpleButton sbtnOpenBalDel;
        private SimpleButton sbtnOpenBalAdd;
        private PanelControl pnItemBatchUp;
		private TextEdit txtAssemblyCost;
        private SimpleButton sbtnItemBatchDel;
        private SimpleButton sbtnItemBatchAdd;
        private PanelControl pnItemBatchMiddle;
        private GridControl grdctrItemBatch;
        private PanelControl pnReplamentUp;
        private SimpleButton sbtnReplacementDel;
        private SimpleButton sbtnReplacementAdd;
        private PanelControl pnReplacementMiddle;
        private GridControl grdctrReplacementItem;
        private PanelControl pnBomTop;
        private PanelControl pnBOMLeft;
        private Label lblCost;
        private TextEdit txtBOMCost;
        private GridControl grdctrItemBOM;
        private SimpleButton sbtnBOMDel;
        private SimpleButton sbtnBOMAdd;
        private SimpleButton sbtnCopyFromOtherBOM;
        private PanelControl pnPriceBookUp;
        private PanelControl pnCustomerUp;  
        private PanelControl pnSupplierUp;
        private XtraTabPage tabCostAndPrice;
        private Label lblUOM;
        private TextEdit txtStandardCost;
        private Label lblRealCost;
        private TextEdit txtRealCost;
        private Label lblMaxPurchasePrice;
        private TextEdit txtMaxPurchasePrice;
        private TextEdit txtMinPurchasePrice;
        private TextEdit txtMaxSalePrice;
        private TextEdit txtMinSalePrice;
        private Label lblMinPurchasePrice;
        private Label label34;
        private Label label35;
        private TextEdit txtUOMPrice;
        private Label label26;
        private GroupControl groupBoxStockLevel;
        private PanelControl pnDetailDetailMiddle;
        private PanelControl pnDetailDetailTop;
        private PanelControl pnlblUOMStatus;
        /// <summary>
        /// A LabelControl is the DevExpress label, whose appearance follows the DevExpress skin
        /// rather than the WinForms Label styling used by the Label fields.
        /// </summary>
        private LabelControl lblUOMStatus;
        /// <summary>
        /// These four BarDockControl fields are the top, bottom, left and right docking areas that
        /// the BarManager uses when it places bars along the form's edges.
        /// </summary>
        private BarDockControl barDockControlTop;
        private BarDockControl barDockControlBottom;
        private BarDockControl barDockControlLeft;
        private BarDockControl barDockControlRight;
        private SimpleButton sbtnOpenBalUndo;
        private SimpleButton sbtnPriceBookUndo;
        private SimpleButton sbtnCustUndo;
        private SimpleButton sbtnSuppUndo;
        private SimpleButton sbtnReplamentUndo;
        private SimpleButton sbtnItemBatchUndo;
        private SimpleButton sbtnBOMUndo;
        private TextEdit txtDutyRate;
        private Label label42;
        private Label label43;
        private Label label44;
        private GroupControl groupBox1;
        private ComboBoxEdit cbEditCostingMethod;
        private LookUpEdit luEdtSalesUOM;
        private LookUpEdit luEdtPurchaseUOM;
        private LookUpEdit luEdtReportUOM;
        private Label lblReportUOM;
        private Label lblPurchaseUOM;
        private Label lblSalesUOM;
        private XtraTabPage tabOthers;
        private LookUpEdit lUEdtItemType;
        private Label label45;
        private XtraTabPage tabStockLevel;
        private GroupControl groupBox3;
        private GroupControl gcUomCost;
        private ComboBoxEdit cbAlignment;
        private ComboBoxEdit cbSizeMode;
        private LabelControl labelControl2;
        private LabelControl labelControl1;
        private CheckEdit chkedtDiscontinued;
        private XtraTabPage tabExternalLink;
        /// <summary>
        /// ExternalLinkBox comes from CYDETOR.Controls, which is named in full because that
        /// namespace is not among the using directives.
        /// </summary>
        private CYDETOR.Controls.ExternalLinkBox externalLinkBox1;
        private XtraTabPage tabSubCode;
        private GridControl gridctrSubCode;
        private PanelControl panelControl2;
        private SimpleButton sbtnSubCodeUndo;
        private SimpleButton sbtnSubCodeDel;
        private SimpleButton sbtnSubCodeAdd;
        private LookUpEdit luEdtBaseUOM;
        private Label label9;
        /// <summary>
        /// The project and department columns each pair with a lookup repository item below; a
        /// column shows the lookup only when that item is set as its ColumnEdit.
        /// </summary>
        private GridColumn gridColumnProjNo;
        private RepositoryItemLookUpEdit rluedItemProjNo;
        private GridColumn gridColumnDeptNo;
        private RepositoryItemLookUpEdit rluedItemDeptNo;
        private LookUpEdit lUEdtPurchaseTaxType;
        private Label lblPurchaseTaxType;
        private XtraTabPage tabPOSPricePlan;
        /// <summary>
        /// UCPOSPricePlan is named by its full namespace, which is not among the using directives;
        /// as a user control it carries its own layout and behaviour inside this tab page.
        /// </summary>
        private CYDETOR.TelroNex.CommonAccounting.Stock.UCPOSPricePlan ucposPricePlan1;
        private CYDETOR.Controls.Navigator navigator1;
        /// <summary>
        /// These lookup repository items for price category, debtor code and creditor code, like
        /// the others, attach to grid columns through ColumnEdit and can be shared between columns,
        /// so one DataSource change shows in every column that uses them.
        /// </summary>
        private RepositoryItemLookUpEdit repositoryItemLookUpEditPriceCategory;
        private RepositoryItemLookUpEdit repositoryItemLookUpEditDebtorCode;
        private RepositoryItemLookUpEdit repositoryItemLookUpEditCreditorCode;
        #endregion
    }
}
