/*
 * Provides the entry form for creating, editing or viewing a single stock write-off document,
 * built on DevExpress editors and a detail grid. The constructor or StartForm passes the document
 * to SetStockWriteOff, which binds the header controls to the master table and the grid to the
 * detail table. It also resets undo tracking, the auto-save timer, access-right buttons and
 * user-defined fields, then runs the script hooks. Remark labels and MRU lists come from
 * per-database settings, and window preferences are kept in a per-user settings file. Helper
 * methods lay out the bottom buttons and enable the detail buttons from the document's action and
 * row count.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;

using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraTab;

using CYDETOR.Data;
using CYDETOR.Localization;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.Application;
using CYDETOR.TelroNex.Scripting;
using CYDETOR.Controls;
using CYDETOR.TelroNex.XtraUtils;
using CYDETOR.TelroNex.UDF;
using CYDETOR.TelroNex.Controls;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.Settings;
using CYDETOR.TelroNex.DragDrop;
using CYDETOR.TelroNex.Inquiry;
using CYDETOR.TelroNex.Inquiry.UserControls;
using CYDETOR.TelroNex.RegistryID.BarCode;
using CYDETOR.TelroNex.RegistryID.Misc;
using CYDETOR.TelroNex.Stock.Item;

namespace CYDETOR.TelroNex.Stock.StockWriteOff
{
    public partial class FormStockWriteOffEntry : DevExpress.XtraEditors.XtraForm
    {
        #region Declarations

        /// <summary>
        /// Registry read for per-database switches, such as whether item codes use a lookup editor
        /// and whether rows with the same item code are merged; it is taken from the document's
        /// command.
        /// </summary>
        CYDETOR.Data.DBRegistry myDBReg;
        bool myUseLookupEditToInputItemCode;
        private bool mySkipExecuteFormActivated = false;
        private StockWriteOff myStockWriteOff;
        private DBSetting myDBSetting;
        private int myColLocationVisibleIndex;
        private int myColBatchNoVisibleIndex;
        private int myColProjNoVisibleIndex;
        private int myColDeptNoVisibleIndex;
        private DataSet myLastDragDataSet;
        private UndoManager myMasterRecordUndo;
        private UndoManager myDetailRecordUndo;
        private DocumentCarrier myDropDocCarrier;
        private bool myItemCodeFromPopup;
        private bool myCanDrag;
        private bool myHasDeactivated;
        private CustomizeGridLayout myGridLayout;
        /// <summary>
        /// Save flag that SetStockWriteOff sets back to false for each newly bound document.
        /// </summary>
        private int myInProcessTempDocument;
        private bool mySaveInKIV;        
        MRUHelper myMRUHelper;
        MRUHelper myMRUHelperForRemark1;
        MRUHelper myMRUHelperForRemark2;
        MRUHelper myMRUHelperForRemark3;
        MRUHelper myMRUHelperForRemark4;
        RemarkName myRemarkName;
        RemarkNameEntity myRemarkNameEntity;
        private bool myFilterByLocation;
        private ScriptObject myScriptObject;
        private bool myIsBeforeStartDate = false;        
        private int myDisableAutoSaveCounter;
        private bool myIsAutomaticMergeSameItemCode;
        private FormItemSearch myFormItemSearch = null;
        protected DecimalSetting myDecimalSetting;
        protected UserAuthentication myUserAuthentication;
        private bool myLastValidationSuccess = true;
        private FormStockWriteOffEditOption myEditOption;
        /// <summary>
        /// Height in pixels of the instant-info area; it starts at 156 and is saved to and loaded
        /// from the per-user settings file.
        /// </summary>
        private int myInstantInfoHeight = 156;
        private int myFooterHeight = 31;
        private System.ComponentModel.IContainer components;
        private bool myHasUnlinkLookupEditEventHandlers;

        private GridView gridViewStockDetail;
        private GridColumn colSeq;
        private GridColumn colNumbering;
        private GridColumn colItemCode;
        private GridColumn colLocation;
        private GridColumn colDescription;
        private GridColumn colProjNo;
        private GridColumn colDeptNo;
        private GridColumn colQty;
        private GridColumn colUOM;
        private GridColumn colUnitCost;
        private GridColumn colSubTotal;
        private GridColumn colPrintOut;
        private RepositoryItemLookUpEdit repItemLkEdt_ItemCode;
        private RepositoryItemLookUpEdit repItemLkEdt_Location;
        private RepositoryItemLookUpEdit repItemLkEdt_ProjNo;
        private RepositoryItemLookUpEdit repItemLkEdt_Dept;
        private RepositoryItemLookUpEdit repItemLkEdt_ItemUOM;
        private GridColumn colBatchNo;
        private RepositoryItemLookUpEdit repItemLkEdt_ItemBatch;
        private BarManager barManager1;
        private Bar bar1;
        private BarSubItem barSubItem1;
        private BarButtonItem barItemCopyWholeDocument;
        private BarButtonItem barItemPasteWholeDocument;
        private BarButtonItem barItemPasteItemDetailOnly;
        private BarSubItem barSubItem2;
        private BarButtonItem barItemCopyFrom;
        private BarButtonItem barItemCopyTo;
        private BarButtonItem barItemCopySelectedDetails;
        private BarButtonItem iUndoMaster;
        private BarButtonItem iEditMRU;
        private GridColumn colFurtherDescription;
        private RepositoryItemButtonEdit repItemBtnEdt_FurtherDescription;
        private RepositoryItemCheckEdit repItemChkEdt_General;
        private BarButtonItem barBtnSaveInKIV;
        private GridColumn colSerialNoList;
        private BarSubItem barSubItem3;
        private BarButtonItem iEditRemark1MRU;
        private BarButtonItem iEditRemark2MRU;
        private BarButtonItem iEditRemark3MRU;
        private BarButtonItem iEditRemark4MRU;
        private DevExpress.XtraEditors.TextEdit textEdtRefDocNo;
        private DevExpress.XtraEditors.DateEdit dateEdtDate;
        private System.Windows.Forms.Label lblRefDocNo;
        private System.Windows.Forms.Label lblDate;
        private System.Windows.Forms.Label lblDescription;
        private SimpleButton sbtnDown;
        private SimpleButton sbtnUp;
        private PanelControl panel2;
        private SimpleButton sbtnCancel;
        private XtraTabControl tabControl1;
        private XtraTabPage tabPageMain;
        private GridControl myGridControl;
        private XtraTabPage tabPageNote;
        private XtraTabPage tabPageExternalLink;
        private DevExpress.XtraEditors.CheckEdit chkedtNextRecord;
        private PanelControl panel5;
        private CYDETOR.Controls.MemoEdit memoEdtNote;
        private ExternalLinkBox externalLinkBox1;
        private SimpleButton sbtnInsertBefore;
        private SimpleButton sbtnAddDTL;
        private SimpleButton sbtnDeleteDTL;
        private System.Windows.Forms.Label lblCancelled;
        private System.Windows.Forms.Label lblTotal;
        private DevExpress.XtraEditors.TextEdit textEdtTotal;
        private PanelControl panelHeader;
        private SimpleButton sbtnItemSearch;
        private BarDockControl barDockControlTop;
        private BarDockControl barDockControlBottom;
        private BarDockControl barDockControlLeft;
        private BarDockControl barDockControlRight;
        private DevExpress.XtraEditors.TextEdit txtEdtStockWriteOffNo;
        private System.Windows.Forms.Label lblStockWriteOffNo;
        private System.Windows.Forms.ImageList imageList1;
        private SimpleButton sbtnSelectAll;
        private SimpleButton sbtnUndo;
        private SimpleButton sbtnRangeSet;
        private DevExpress.XtraEditors.MRUEdit mruEdtDescription;
        private DevExpress.XtraEditors.LookUpEdit luEdtDocNoFormat;
        private ScanBarcodeControl scanBarcodeControl1;
        private PanelControl panelControl1;
        private PanelControl panelBottom;
        private SimpleButton sbtnShowInstantInfo;
        private UCInquiryStock ucInquiryStock;
        private SimpleButton sbtnCancelDoc;
        private SimpleButton sbtnDelete;
        private SimpleButton sbtnEdit;
        private SimpleButton sbtnSavePreview;
        private SimpleButton sbtnSave;
        private SimpleButton sbtnSavePrint;
        private System.Windows.Forms.Timer timer1;
        private CYDETOR.Controls.Navigator navigator;
        private SimpleButton sbtnSerialNo;
        private CYDETOR.TelroNex.Controls.PrintButton btnPrint;
        private CYDETOR.TelroNex.Controls.PreviewButton btnPreview;
        private SplitterControl splitterControl1;
        private XtraTabPage tabPageMoreHeader;
        private System.Windows.Forms.Label labelRemark4;
        private System.Windows.Forms.Label labelRemark3;
        private System.Windows.Forms.Label labelRemark2;
        private System.Windows.Forms.Label labelRemark1;
        private DevExpress.XtraEditors.MRUEdit mruEdtRemark1;
        private DevExpress.XtraEditors.MRUEdit mruEdtRemark2;
        private DevExpress.XtraEditors.MRUEdit mruEdtRemark3;
        private DevExpress.XtraEditors.MRUEdit mruEdtRemark4;
        private BarButtonItem barItemCopyAsTabDelimitedText;
        private System.Windows.Forms.Timer timer2;

        #endregion

        #region Constructors & Destructors

        public FormStockWriteOffEntry(StockWriteOff stockWriteOff)
            : this(stockWriteOff, new FormStockWriteOffEditOption())
        {
        }

        /// <summary>
        /// Throws ArgumentNullException for either argument before any control is created, so a
        /// failed call builds no UI.
        /// </summary>
        public FormStockWriteOffEntry(StockWriteOff stockWriteOff, FormStockWriteOffEditOption editOption)
        {
            if (stockWriteOff == null)
            {
                throw new ArgumentNullException("stockWriteOff");
            }

            if (editOption == null)
            {
                throw new ArgumentNullException("editOption");
            }

            myEditOption = editOption;

            // InitializeComponent must run first, because every later step touches
            // designer-created controls such as btnPreview, memoEdtNote and repItemLkEdt_ItemCode.
            InitializeComponent();
            System.Windows.Forms.FormUtils.AfterInitializeComponent(this);
            // The database setting and registry come from the document's command, so the form
            // always works against the same database as the document it shows.
            myDBSetting = stockWriteOff.Command.DBSetting;
            myDBReg = stockWriteOff.Command.DBReg;
            // Creates the form-level script object, whose hooks run before the document's own
            // script object at each hook point below.
            myScriptObject = ScriptManager.CreateObject(myDBSetting, "StockWriteOffEditForm");

            // Preview and print buttons share the same report type string and database setting, so
            // both list the same report designs.
            btnPreview.ReportType = "Stock Write Off Document";
            btnPreview.SetDBSetting(myDBSetting);
            btnPrint.ReportType = "Stock Write Off Document";
            btnPrint.SetDBSetting(myDBSetting);

            memoEdtNote.SetDBSetting(myDBSetting);
            myDecimalSetting = DecimalSetting.GetOrCreate(myDBSetting);
            myUserAuthentication = UserAuthentication.GetOrCreate(myDBSetting);

            // Order matters: this needs myDBReg from above, and InitRemark must run before
            // InitMRUHelper because InitMRUHelper reads myRemarkNameEntity.
            SetUseLookupEditToInputItemCode();
            InitRemark();
            InitMRUHelper();
            SetupLookupEdit();

            // The stock inquiry panel starts with empty item and UOM filters; SetStockWriteOff
            // reloads it with the first detail row's values.
            ucInquiryStock.Initialize(myDBSetting, "", "", "", "", InquiryType.Stock);

            CYDETOR.TelroNex.Help.HelpProvider.SetHelpTopic(
            new System.Windows.Forms.HelpProvider(), this, "Stock_Write_Off.htm#stk033");

            // Runs the OnFormInitialize hook on the form script, then on the document's script,
            // before any data is bound, so scripts see unbound controls.
            FormInitializeEventArgs e = new FormInitializeEventArgs(this, stockWriteOff);
            this.myScriptObject.RunMethod("OnFormInitialize", new Type[] { e.GetType() }, new object[] { e });
            stockWriteOff.ScriptObject.RunMethod("OnFormInitialize", new Type[] { e.GetType() }, new object[] { e });

            // The field is still null at this point, so this first call always passes the change
            // check in SetStockWriteOff and binds everything.
            SetStockWriteOff(stockWriteOff);

            LogActivity(myDBSetting, stockWriteOff);


        }

        /// <summary>
        /// Reuses an already constructed form for another document; it does not check for null and
        /// does not repeat the constructor's remark, MRU or script setup.
        /// </summary>
        [StartThreadForm]
        public void StartForm(StockWriteOff stockWriteOff)
        {
            StartForm(stockWriteOff, new FormStockWriteOffEditOption());
        }

        [StartThreadForm]
        public void StartForm(StockWriteOff stockWriteOff, FormStockWriteOffEditOption editOption)
        {


            myEditOption = editOption;
            myDBSetting = stockWriteOff.Command.DBSetting;
            myDBReg = stockWriteOff.Command.DBReg;

            // Re-reads the registry switch, because the new document's command may supply a
            // different registry.
            SetUseLookupEditToInputItemCode();

            // Window and checkbox preferences are loaded here only, before binding, so that
            // SetStockWriteOff can still change the checkbox's visibility.
            LoadLocalSetting();
            SetStockWriteOff(stockWriteOff);
            LogActivity(myDBSetting, stockWriteOff);
        }

        /// <summary>
        /// Switches the item code column between a lookup editor and plain text entry according to
        /// the registry. The lookup columns are built only while the editor has none, so repeated
        /// calls from StartForm do not build them again.
        /// </summary>
        private void SetUseLookupEditToInputItemCode() {
            myUseLookupEditToInputItemCode = myDBReg.GetBoolean(new UseLookupEditToInputItemCode());
            if (myUseLookupEditToInputItemCode) {

                if (repItemLkEdt_ItemCode.Columns.Count == 0) {
                    DefaultLookupEditBuilder.GetOrCreate(myDBSetting).ItemLookupEditBuilder.BuildLookupEdit(repItemLkEdt_ItemCode, myDBSetting);
                }
                colItemCode.ColumnEdit = repItemLkEdt_ItemCode;
            } else {
                colItemCode.ColumnEdit = null;
            }
        }

        /// <summary>
        /// Writes an activity entry under the "WO" code only for Edit and View actions; any other
        /// action, such as New, logs nothing.
        /// </summary>
        private void LogActivity(DBSetting dbSetting, StockWriteOff stockWriteOff)
        {
            if (stockWriteOff.Action == StockWriteOffAction.Edit)
            {

                ActivityStream.Activity.Log(
                    dbSetting,
                    "WO",
                    stockWriteOff.DocKey,
                    0,
                    Localizer.GetString(StockWriteOffString.ViewStockWriteOffInEditMode,
                    myUserAuthentication.LoginUserID, stockWriteOff.DocNo.ToString()),
                    "");
            }
            else if (stockWriteOff.Action == StockWriteOffAction.View)
            {
                ActivityStream.Activity.Log(
                    dbSetting,
                    "WO",
                    stockWriteOff.DocKey,
                    0,
                    Localizer.GetString(StockWriteOffString.ViewStockWriteOff,
                    myUserAuthentication.LoginUserID, stockWriteOff.DocNo.ToString()),
                    "");
            }

        }


        #region Local Settings

        /// <summary>
        /// Persists the next-record checkbox, the instant-info height and whether the window is
        /// maximized. A failed write is only written to the error log and never stops the form.
        /// </summary>
        private void SaveLocalSetting()
        {
            StockWriteOffKeepAfterSave keep = new StockWriteOffKeepAfterSave();
            keep.CheckKeepAfterSave = this.chkedtNextRecord.Checked;
            keep.InstantInfoHeight = myInstantInfoHeight;
            keep.MaximizeWindow = base.WindowState == FormWindowState.Maximized;
            try
            {
                PersistenceUtil.SaveUserSetting(keep, "StockWriteOffCondition.setting");
            }
            catch (Exception ex)
            {
                StandardExceptionHandler.WriteExceptionToErrorLog(ex);
            }
        }

        /// <summary>
        /// When no settings file exists, or it loads as null, the designer defaults stay. A saved
        /// maximized state maximizes the window, but a saved normal state never restores it.
        /// </summary>
        private void LoadLocalSetting()
        {
            StockWriteOffKeepAfterSave o = (StockWriteOffKeepAfterSave)PersistenceUtil.LoadUserSetting("StockWriteOffCondition.setting");
            if (o != null)
            {
                chkedtNextRecord.Checked = o.CheckKeepAfterSave;
                myInstantInfoHeight = o.InstantInfoHeight;
                if (o.MaximizeWindow)
                {
                    base.WindowState = FormWindowState.Maximized;
                }
            }
        }

        #endregion

        /// <summary>
        /// Rebinds the whole form only when a different document is passed; passing the current one
        /// again changes nothing. The steps run in order: master binding, then grid source, control
        /// state, lookups, undo managers and delegates, then the focus handler, inquiry panel,
        /// user-defined fields, timer and scripts.
        /// </summary>
        private void SetStockWriteOff(StockWriteOff newStockWriteOff)
        {
            if (this.myStockWriteOff != newStockWriteOff)
            {
                // Re-read for every document, so a registry change takes effect on the next
                // document shown in this form.
                myIsAutomaticMergeSameItemCode = myDBReg.GetBoolean(new AutomaticMergeSameItemCode());
                // Clears the document number format choice so that a format picked for the
                // previous document does not carry over.
                this.luEdtDocNoFormat.EditValue = null;
                myStockWriteOff = newStockWriteOff;
                myStockWriteOff.EnableAutoLoadItemDetail = true;
                this.BindingMasterData();
                myGridControl.DataSource = myStockWriteOff.DataTableDetail;
                // Sorting the view by Seq makes the grid follow Seq values, not the physical order
                // of rows in the detail table.
                this.gridViewStockDetail.Columns["Seq"].SortOrder = DevExpress.Data.ColumnSortOrder.Ascending;
                // The checkbox shows only for a new document when the caller's option allows it;
                // both sides are always evaluated with the non-short-circuit &.
                this.chkedtNextRecord.Visible = myStockWriteOff.Action == StockWriteOffAction.New & myEditOption.ShowProceedNewStockWriteOff;
                this.SetControlState();
                RefreshLookupEdit();
                // Undo managers are created only after binding, so they wrap the tables of the
                // document now shown and not the previous one.
                this.InitUndoManager();
                this.InitDelegate();
                string itemCode, UOM;
                // The inquiry panel uses DataTableDetail.Rows[0], which is the first row in table
                // order and need not be the grid's first row by Seq. With no details, empty
                // strings are passed.
                if (this.myStockWriteOff.DetailCount > 0)
                {
                    DataRow row = this.myStockWriteOff.DataTableDetail.Rows[0];
                    itemCode = row["ItemCode"].ToString();
                    UOM = row["UOM"].ToString();
                }
                else
                {
                    itemCode = "";
                    UOM = "";
                }
                // With exactly one row the handler is told that focus moved to row 0. Otherwise
                // the current focused handle is passed as both old and new, so the focus-dependent
                // state is refreshed without moving focus.
                if (this.gridViewStockDetail.DataRowCount == 1)
                {
                    this.gridViewStockDetail_FocusedRowChanged(this.gridViewStockDetail,
                    new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs(0, 0));
                }
                else
                {
                    this.gridViewStockDetail_FocusedRowChanged(this.gridViewStockDetail,
                    new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs(
                    this.gridViewStockDetail.FocusedRowHandle, this.gridViewStockDetail.FocusedRowHandle));
                }
                this.ucInquiryStock.Reload(itemCode, UOM, "", "");

                
                // Adds user-defined field columns to the grid under the "WOFFDTL" key and
                // user-defined field tabs bound to the master table under the "WOFF" key.
                UDFUtil udfUtil = new UDFUtil(myDBSetting);
                udfUtil.SetupGrid(gridViewStockDetail, "WOFFDTL");
                udfUtil.SetupTabControl(tabControl1, "WOFF", this.myStockWriteOff.DataTableMaster);

                
                this.mySaveInKIV = false;

                
                // Auto-save seconds from the temp document setting are converted to milliseconds,
                // for example 30 seconds gives an interval of 30000; the timer restarts for each
                // bound document.
                timer1.Interval = TempDocumentSetting.Default.AutoSaveSeconds * 1000;
                timer1.Enabled = true;

                //Filter Option
                MyFilterOption option = new MyFilterOption();
                // The filter option holding the current document is stored in the form's Tag,
                // where code that receives only the form can read it.
                option.Document = myStockWriteOff;
                base.Tag = option;

                // Save-and-preview and save-and-print are enabled only when the logged-in user
                // holds the matching report access right, checked again for each document.
                sbtnSavePreview.Enabled = myUserAuthentication.AccessRight.IsAccessible("STK_WOFF_DOC_REPORT_PREVIEW");
                sbtnSavePrint.Enabled = myUserAuthentication.AccessRight.IsAccessible("STK_WOFF_DOC_REPORT_PRINT");

                // Runs the document script's OnFormInitialize overload that takes the form and the
                // header panel, grid and tab control, after binding and before OnDataBinding.
                FormInitialize();

                //Script - DataBinding
                FormDataBindingEventArgs args = new FormDataBindingEventArgs(this, myStockWriteOff);
                // Both OnDataBinding hooks run last, after all bindings and grid setup, so scripts
                // can adjust controls that are already bound.
                this.myScriptObject.RunMethod("OnDataBinding", new Type[] { args.GetType() }, new object[] { args });
                myStockWriteOff.ScriptObject.RunMethod("OnDataBinding", new Type[] { args.GetType() }, new object[] { args });
            }
        }

        /// <summary>
        /// Does nothing while no document is set. The (object, FormInitializeEventArgs) signature
        /// differs from the single-argument OnFormInitialize the constructor runs.
        /// </summary>
        private void FormInitialize() {
            if (this.myStockWriteOff != null) {
                CYDETOR.TelroNex.Stock.StockWriteOff.FormInitializeEventArgs e = new CYDETOR.TelroNex.Stock.StockWriteOff.FormInitializeEventArgs(this.myStockWriteOff, this.panelHeader, this.myGridControl, this.tabControl1);
                this.myStockWriteOff.ScriptObject.RunMethod("OnFormInitialize", new Type[] { typeof(object), e.GetType() }, new object[] { this, e });
            }
        }

        private void BindingMasterData()
        {
            // Existing bindings are cleared first, because a WinForms control throws when a second
            // binding is added for a property that is already bound, and old bindings would still
            // point at the previous document's table.
            ControlsHelper.ClearDataBinding(this.Controls);
            txtEdtStockWriteOffNo.DataBindings.Add(new Binding("EditValue", this.myStockWriteOff.DataTableMaster, "DocNo"));
            textEdtRefDocNo.DataBindings.Add(new Binding("EditValue", this.myStockWriteOff.DataTableMaster, "RefDocNo"));
            mruEdtDescription.DataBindings.Add(new Binding("EditValue", this.myStockWriteOff.DataTableMaster, "Description"));
            // The note editor binds its rtf property, so the Note column holds rich text and not
            // plain text.
            memoEdtNote.DataBindings.Add(new Binding("rtf", this.myStockWriteOff.DataTableMaster, "Note"));
            // Total is bound for display; the master undo manager excludes it from tracking.
            textEdtTotal.DataBindings.Add(new Binding("EditValue", this.myStockWriteOff.DataTableMaster, "Total"));
            dateEdtDate.DataBindings.Add(new Binding("EditValue", myStockWriteOff.DataTableMaster, "DocDate"));
            externalLinkBox1.DataBindings.Add(new Binding("Links", this.myStockWriteOff.DataTableMaster, "ExternalLink"));
            mruEdtRemark1.DataBindings.Add(new Binding("EditValue", this.myStockWriteOff.DataTableMaster, "Remark1"));
            mruEdtRemark2.DataBindings.Add(new Binding("EditValue", this.myStockWriteOff.DataTableMaster, "Remark2"));
            mruEdtRemark3.DataBindings.Add(new Binding("EditValue", this.myStockWriteOff.DataTableMaster, "Remark3"));
            mruEdtRemark4.DataBindings.Add(new Binding("EditValue", this.myStockWriteOff.DataTableMaster, "Remark4"));
        }

        #region MRU

        /// <summary>
        /// Creates one MRU helper for the description and one for each of the four remarks. For a
        /// remark whose setting does not support MRU, the helper is still created, but its dropdown
        /// items are cleared right away.
        /// </summary>
        private void InitMRUHelper()
        {
            myMRUHelper = MRUHelper.Create(myDBSetting, MRUEntryID.WriteOffDescription, mruEdtDescription.Properties);

            myMRUHelperForRemark1 = MRUHelper.Create(myDBSetting, MRUEntryID.WriteOffRemark1, mruEdtRemark1.Properties);
            if (!myRemarkNameEntity.IsRemarkSupportMRU(1)) mruEdtRemark1.Properties.Items.Clear();

            myMRUHelperForRemark2 = MRUHelper.Create(myDBSetting, MRUEntryID.WriteOffRemark2, mruEdtRemark2.Properties);
            if (!myRemarkNameEntity.IsRemarkSupportMRU(2)) mruEdtRemark2.Properties.Items.Clear();

            myMRUHelperForRemark3 = MRUHelper.Create(myDBSetting, MRUEntryID.WriteOffRemark3, mruEdtRemark3.Properties);
            if (!myRemarkNameEntity.IsRemarkSupportMRU(3)) mruEdtRemark3.Properties.Items.Clear();

            myMRUHelperForRemark4 = MRUHelper.Create(myDBSetting, MRUEntryID.WriteOffRemark4, mruEdtRemark4.Properties);
            if (!myRemarkNameEntity.IsRemarkSupportMRU(4)) mruEdtRemark4.Properties.Items.Clear();
        }

        /// <summary>
        /// The description's MRU items are always saved; a remark's items are saved only when that
        /// remark supports MRU and its helper exists.
        /// </summary>
        private void SaveMRUHelper()
        {
            myMRUHelper.SaveMRUItems();

            if (myRemarkNameEntity.IsRemarkSupportMRU(1))
                if (myMRUHelperForRemark1 != null) myMRUHelperForRemark1.SaveMRUItems();

            if (myRemarkNameEntity.IsRemarkSupportMRU(2))
                if (myMRUHelperForRemark2 != null) myMRUHelperForRemark2.SaveMRUItems();

            if (myRemarkNameEntity.IsRemarkSupportMRU(3))
                if (myMRUHelperForRemark3 != null) myMRUHelperForRemark3.SaveMRUItems();

            if (myRemarkNameEntity.IsRemarkSupportMRU(4))
                if (myMRUHelperForRemark4 != null) myMRUHelperForRemark4.SaveMRUItems();
        }

        #endregion

        #region Remark

        /// <summary>
        /// Loads the remark names configured for the "WO" document type; InitMRUHelper and
        /// SetupRemark both depend on the entity set here.
        /// </summary>
        private void InitRemark()
        {
            myRemarkName = RemarkName.Create(myDBSetting);
            myRemarkNameEntity = myRemarkName.GetRemarkName("WO");
        }

        /// <summary>
        /// Sets the four remark labels from configuration. For each remark without MRU support, its
        /// edit-MRU menu item is hidden; otherwise its caption is built from the label just set, so
        /// the labels must be set first.
        /// </summary>
        private void SetupRemark()
        {
            this.labelRemark1.Text = myRemarkNameEntity.GetRemarkName(1);
            this.labelRemark2.Text = myRemarkNameEntity.GetRemarkName(2);
            this.labelRemark3.Text = myRemarkNameEntity.GetRemarkName(3);
            this.labelRemark4.Text = myRemarkNameEntity.GetRemarkName(4);

            if (!myRemarkNameEntity.IsRemarkSupportMRU(1))
                iEditRemark1MRU.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            else
                iEditRemark1MRU.Caption = Localizer.GetString(StockStringId.EditRemarkMRUItems, this.labelRemark1.Text);

            if (!myRemarkNameEntity.IsRemarkSupportMRU(2))
                iEditRemark2MRU.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            else
                iEditRemark2MRU.Caption = Localizer.GetString(StockStringId.EditRemarkMRUItems, this.labelRemark2.Text);

            if (!myRemarkNameEntity.IsRemarkSupportMRU(3))
                iEditRemark3MRU.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            else
                iEditRemark3MRU.Caption = Localizer.GetString(StockStringId.EditRemarkMRUItems, this.labelRemark3.Text);

            if (!myRemarkNameEntity.IsRemarkSupportMRU(4))
                iEditRemark4MRU.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            else
                iEditRemark4MRU.Caption = Localizer.GetString(StockStringId.EditRemarkMRUItems, this.labelRemark4.Text);
        }

        #endregion       

        #region UndoManager

        /// <summary>
        /// Builds one undo manager for the master table and one for the detail table, each with a
        /// flag passed as true for the master and false for the detail, and each drives its own
        /// undo button through CanUndoChanged.
        /// </summary>
        private void InitUndoManager()
        {
            DataTable MasterTable = myStockWriteOff.DataTableMaster;
            DataTable DetailTable = myStockWriteOff.DataTableDetail;

            myMasterRecordUndo = new UndoManager(MasterTable, true);
            // Total is excluded from master undo tracking, as it is the bound document total and
            // not typed in by the user.
            myMasterRecordUndo.ExcludeFields.Add("Total");
            myMasterRecordUndo.CanUndoChanged += new EventHandler(myMasterRecordUndo_CanUndoChanged);
            iUndoMaster.Enabled = myMasterRecordUndo.CanUndo;

            // The detail manager receives CalcSubTotal as a callback, and SubTotal is excluded
            // from tracking, because SubTotal is recalculated and not entered.
            myDetailRecordUndo = new UndoManager(DetailTable, false, this.CalcSubTotal);
            myDetailRecordUndo.ExcludeFields.Add("SubTotal");
            myDetailRecordUndo.CanUndoChanged += new EventHandler(myDetailRecordUndo_CanUndoChanged);
            sbtnUndo.Enabled = myDetailRecordUndo.CanUndo;

            // SaveState followed by KeepCurrentChanges runs for both managers on the freshly bound
            // tables, before the user has edited anything.
            myMasterRecordUndo.SaveState();
            myMasterRecordUndo.KeepCurrentChanges();
            myDetailRecordUndo.SaveState();
            myDetailRecordUndo.KeepCurrentChanges();
        }

        private void myMasterRecordUndo_CanUndoChanged(object sender, EventArgs e)
        {
            iUndoMaster.Enabled = myMasterRecordUndo.CanUndo;
        }

        private void myDetailRecordUndo_CanUndoChanged(object sender, EventArgs e)
        {
            sbtnUndo.Enabled = myDetailRecordUndo.CanUndo;
        }

        #endregion

        /// <summary>
        /// Row buttons are enabled only when the document is not in View mode and the grid shows at
        /// least one row. For example, View mode with 3 rows disables them all, and Edit mode with
        /// 0 rows does too.
        /// </summary>
        private void SetDetailButtonState()
        {
            bool viewAction = myStockWriteOff.Action == StockWriteOffAction.View;
            // RowCount is taken from the grid view, not the data table, so it counts the rows the
            // view currently shows.
            bool gridHasData = this.gridViewStockDetail.RowCount > 0;

            sbtnDeleteDTL.Enabled = !viewAction & gridHasData;
            sbtnUp.Enabled = !viewAction & gridHasData;
            sbtnDown.Enabled = !viewAction & gridHasData;
            sbtnInsertBefore.Enabled = !viewAction & gridHasData;
            sbtnSelectAll.Enabled = !viewAction & gridHasData;
        }

        /// <summary>
        /// Lays out the bottom buttons from the right edge of panel2, in array order, leaving 4
        /// pixels after each one. Hidden buttons are skipped and leave no gap.
        /// </summary>
        private void AdjustBottomButtons()
        {
            Control[] buttons = new Control[] { this.sbtnCancel, this.sbtnSavePrint, this.sbtnSavePreview, this.sbtnSave, this.sbtnDelete, this.sbtnCancelDoc, this.sbtnEdit, this.btnPrint, this.btnPreview };

            // Example: if panel2 is 600 wide and Cancel is 75 wide, Cancel's Left becomes 521. A
            // visible Save Print 90 wide is then placed at 427.
            int x = this.panel2.Width;
            foreach (Control control in buttons)
            {
                if (control.Visible)
                {
                    x -= control.Width;
                    x -= 4;
                    control.Left = x;
                }
            }
        }

        #endregion
    }

    /// <summary>
    /// Options passed by the caller of the entry form. With the defaults, the "proceed with a new
    /// write-off" checkbox stays hidden.
    /// </summary>
    // FormStockWriteOffEditOption is built from FormStockWriteOffEditOption.cs.
}
