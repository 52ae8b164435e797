/*
 * Runs the entry window for one stock UOM conversion document, and lets the user create, edit,
 * view, save, print, cancel or delete it. The constructor checks its arguments and builds the
 * controls, then loads per-user settings and runs the OnFormInitialize script hooks;
 * SetStockUOMConversion then binds the document's master row to the header editors and its detail
 * table to the grid. Every script stage runs the form-level script object first and then the
 * document's own script object. Bulk grid changes go through ExecuteWithPauseUndo so each undo
 * manager records them as one step. An auto-save timer writes temp copies, guarded by a disable
 * counter and an in-progress counter, and closing either prompts to save or cleans up and releases
 * bindings, handlers and timers.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Printing;

using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;

using CYDETOR.Data;
using CYDETOR.Misc;
using CYDETOR.Application;
using CYDETOR.TelroNex.XtraUtils;
using CYDETOR.Localization;
using CYDETOR.TelroNex.Data;
using CYDETOR.TelroNex.Document;
using CYDETOR.TelroNex.ActivityStream;
using CYDETOR.TelroNex.CommonAccounting;
using CYDETOR.TelroNex.Invoicing;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.LicenseControl;
using CYDETOR.TelroNex.Controller;
using CYDETOR.TelroNex.DragDrop;
using CYDETOR.TelroNex.GL;
using CYDETOR.TelroNex.Settings;
using CYDETOR.TelroNex.Common;
using CYDETOR.Controls;
using CYDETOR.TelroNex.WinForms;
using CYDETOR.TelroNex.Help;
using CYDETOR.TelroNex.Stock.Item;
using CYDETOR.TelroNex.Report;
using CYDETOR.TelroNex.RegistryID.Misc;
using CYDETOR.TelroNex.Scripting;
using CYDETOR.TelroNex.UDF;

namespace CYDETOR.TelroNex.Stock.StockUOMConversion
{
    /// <summary>
    /// Edits one StockUOMConversion at a time; the current document sits in myStockUOMConversion
    /// and is swapped through SetStockUOMConversion, which the constructor, StartForm, the
    /// navigator and continue-to-new all call.
    /// </summary>
    public class FormStockUOMConversionEntry : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Registry handle taken from the document's command; SetUseLookupEditToInputItemCode reads
        /// the item-code input mode from it on every call.
        /// </summary>
        private DBRegistry myDBReg;
        /// <summary>
        /// When true, the ItemCode column uses the item lookup editor; when false, typed codes are
        /// checked in gridViewStockDetail_ValidatingEditor with partial matching instead.
        /// </summary>
        private bool myUseLookupEditToInputItemCode = false;
        /// <summary>
        /// Set only while gridViewStockDetail_ValidatingEditor runs, so the Activated handler
        /// returns at once when its message box or match dialog closes.
        /// </summary>
        private bool mySkipExecuteFormActivated;
        private StockUOMConversion myStockUOMConversion;

        private DBSetting myDBSetting;
        /// <summary>
        /// Saved visible position of the Location column; SetModuleFeature hides the column with -1
        /// and restores this position when the module is switched back on. The three fields below
        /// do the same for the batch, project and department columns.
        /// </summary>
        private int myColLocationVisibleIndex;
        private int myColBatchNoVisibleIndex;
        private int myColProjNoVisibleIndex;
        private int myColDeptNoVisibleIndex;

        /// <summary>
        /// DataSet most recently handed to DoDragDrop from this form; the DragDrop handler compares
        /// against it to ignore drops of the form's own data.
        /// </summary>
        private DataSet myLastDragDataSet;
        /// <summary>
        /// Tracks the master table and drives the master undo menu item through its CanUndoChanged
        /// event.
        /// </summary>
        private UndoManager myMasterRecordUndo;
        /// <summary>
        /// Tracks the detail table and drives the detail undo button; both managers are rebuilt for
        /// every newly bound document.
        /// </summary>
        private UndoManager myDetailRecordUndo;
        
        private MRUHelper myMRUHelper;
        /// <summary>
        /// Carrier taken from the last accepted drop; Drop reads its data set and whole-document
        /// flag.
        /// </summary>
        private DocumentCarrier myDropDocCarrier;
        /// <summary>
        /// Set by CallFromSales; once true, Save skips print or preview and
        /// CheckContinueToNewDocument always closes instead of starting a new document.
        /// </summary>
        private bool callFromSales = false;
        /// <summary>
        /// Set by the item-code popup's CloseUp when a value is accepted, then consumed by the next
        /// EditValueChanged.
        /// </summary>
        private bool myItemCodeFromPopup = false;
        /// <summary>
        /// True between a mouse-down on a grid row and the following mouse-up or editor opening;
        /// MouseMove starts a drag only while it is set.
        /// </summary>
        private bool myCanDrag = false;
        /// <summary>
        /// Becomes true at the first Deactivate and never resets, which switches the Activated
        /// handler from focusing the description to refreshing lookups.
        /// </summary>
        private bool myHasDeactivated = false;
        private CustomizeGridLayout myGridLayout;
        /// <summary>
        /// Count of temp-document writes or deletes in progress; SaveTempDocument declines to run
        /// while it is above zero.
        /// </summary>
        private int myInProcessTempDocument;
        /// <summary>
        /// True after a successful save to the KIV folder; Closing then skips the save prompt and
        /// Cleanup keeps the temp document. Reset for each new document.
        /// </summary>
        private bool mySaveInKIV;
        private ScriptObject myScriptObject;
        /// <summary>
        /// Nesting counter read by IsAutoSaveDisabled; Save, delete and cancel raise it around
        /// their work so the auto-save timer and a second Save cannot run meanwhile.
        /// </summary>
        private int myDisableAutoSaveCounter = 0;

        /// <summary>
        /// Item search dialog kept between searches; timer2 disposes it after its interval passes
        /// without a new search.
        /// </summary>
        private FormItemSearch myFormItemSearch;
        protected UserAuthentication myUserAuthentication;

        private FormStockUOMConversionEditOption myEditOption;

        private IContainer components;
        /// <summary>
        /// Makes Dispose unlink the lookup edit handlers only once, even when Dispose runs more
        /// than once.
        /// </summary>
        private bool myHasUnlinkLookupEditEventHandlers;
        private CYDETOR.TelroNex.Controls.PreviewButton btnPreview;
        private CYDETOR.TelroNex.Controls.PrintButton btnPrint;
        private ScanBarcodeControl scanBarcodeControl1;
        private CYDETOR.Controls.MemoEdit memoEdtNote;
        private CYDETOR.Controls.Navigator navigator;
        private Bar bar1;
        private BarButtonItem barBtnSaveInKIV;
        private BarButtonItem barItemCopyFrom;
        private BarButtonItem barItemCopySelectedDetails;
        private BarButtonItem barItemCopyTo;
        private BarButtonItem barItemCopyWholeDocument;
        private BarButtonItem barItemPasteItemDetailOnly;
        private BarButtonItem barItemPasteWholeDocument;
        private BarButtonItem iEditMRU;
        private BarButtonItem iUndoMaster;
        private BarDockControl barDockControlBottom;
        private BarDockControl barDockControlLeft;
        private BarDockControl barDockControlRight;
        private BarDockControl barDockControlTop;
        private BarManager barManager1;
        private BarSubItem barSubItem1;
        private BarSubItem barSubItem2;
        private CheckEdit chkedtNextRecord;
        private DateEdit dateEdtDate;
        private LookUpEdit luEdtDocNoFormat;
        private MRUEdit mruEdtDescription;
        private PanelControl panel2;
        private PanelControl panel3;
        private PanelControl panel5;
        private PanelControl panelControl1;
        private PanelControl panelHeader;
        private RepositoryItemLookUpEdit repItemLkEdt_Dept;
        private RepositoryItemLookUpEdit repItemLkEdt_ItemBatch;
        private RepositoryItemLookUpEdit repItemLkEdt_ItemCode;
        private RepositoryItemLookUpEdit repItemLkEdt_ItemUOM;
        private RepositoryItemLookUpEdit repItemLkEdt_Location;
        private RepositoryItemLookUpEdit repItemLkEdt_ProjNo;
        private SimpleButton sbtnCancel;
        private SimpleButton sbtnCancelDoc;
        private SimpleButton sbtnDelete;
        private SimpleButton sbtnEdit;
        private SimpleButton sbtnAddDTL;
        private SimpleButton sbtnDeleteDTL;
        private SimpleButton sbtnDown;
        private SimpleButton sbtnInsertBefore;
        private SimpleButton sbtnItemSearch;
        private SimpleButton sbtnRangeSet;
        private SimpleButton sbtnSave;
        private SimpleButton sbtnSavePreview;
        private SimpleButton sbtnSavePrint;
        private SimpleButton sbtnSelectAll;
        private SimpleButton sbtnUndo;
        private SimpleButton sbtnUp;
        private TextEdit txtEdtStockUOMConversionNo;
        private GridColumn colBatchNo;
        private GridColumn colDeptNo;
        private GridColumn colDescription;
        private GridColumn colFromQty;
        private GridColumn colFromUOM;
        private GridColumn colItemCode;
        private GridColumn colLocation;
        private GridColumn colProjNo;
        private GridColumn colSeq;
        private GridColumn colToQty;
        private GridColumn colToUOM;
        private GridControl myGridControl;
        private GridView gridViewStockDetail;
        private DevExpress.XtraTab.XtraTabControl tabControl1;
        private DevExpress.XtraTab.XtraTabPage tabPageMain;
        private DevExpress.XtraTab.XtraTabPage tabPageNote;
        private ImageList imageList1;
        private System.Windows.Forms.Label labelDocTypeCreated;
        private System.Windows.Forms.Label lblCancelled;
        private System.Windows.Forms.Label lblDate;
        private System.Windows.Forms.Label lblDescription;
        private System.Windows.Forms.Label lblStockUOMConversionNo;
        /// <summary>
        /// Auto-save timer; its interval is replaced in SetStockUOMConversion with the configured
        /// seconds times 1000, so 30 seconds becomes 30000 ms.
        /// </summary>
        private System.Windows.Forms.Timer timer1;
        private BarButtonItem barItemCopyAsTabDelimitedText;
        /// <summary>
        /// One-shot timer restarted after each item search; its tick releases the cached search
        /// dialog.
        /// </summary>
        private System.Windows.Forms.Timer timer2;

        /// <summary>
        /// Uses a default edit option, so the keep-after-save checkbox follows whatever that
        /// default's ShowProceedNewStockUOMConversion holds.
        /// </summary>
        public FormStockUOMConversionEntry(StockUOMConversion stockUOMConversion)
            : this(stockUOMConversion, new FormStockUOMConversionEditOption())
        {
        }

        /// <summary>
        /// Result of the last date validation; EndDocumentEdit refuses to finish while it is false,
        /// so an out-of-range date blocks saving and dragging.
        /// </summary>
        private bool myLastValidationSuccess = true;

        /// <summary>
        /// The order matters here: controls must exist before settings touch them, the item-code
        /// mode must be known before lookups are built, and scripts see the form before the
        /// document is bound.
        /// </summary>
        public FormStockUOMConversionEntry(StockUOMConversion stockUOMConversion,
            FormStockUOMConversionEditOption editOption)
        {
            // Both arguments are required; null stops construction before any control is created.
            if (stockUOMConversion == null)
            {
                throw new ArgumentNullException("stockUOMConversion");
            }
            if (editOption == null)
            {
                throw new ArgumentNullException("editOption");
            }

            myEditOption = editOption;

            this.InitializeComponent();
            this.AfterInitializeComponent();

            // Database setting and registry come from the document's command, so every later
            // lookup and access check uses the same database as the document.
            myDBSetting = stockUOMConversion.Command.DBSetting;
            myDBReg = stockUOMConversion.Command.DBReg;
            // Form-level script object keyed by this form type; its hooks run alongside the
            // document's own script object at each stage.
            myScriptObject = ScriptManager.CreateObject(myDBSetting, "StockUOMConversionEditForm");
            this.Icon = Application.Icon;
            myUserAuthentication = UserAuthentication.GetOrCreate(myDBSetting);

            // Must run before SetupLookupEdit, which builds the item-code lookup only when this
            // flag is true.
            SetUseLookupEditToInputItemCode();
            InitMRUHelper();
            SetupLookupEdit();

            btnPrint.ReportType = "Stock UOM Conversion Document";
            btnPrint.SetDBSetting(myDBSetting);

            btnPreview.ReportType = "Stock UOM Conversion Document";
            btnPreview.SetDBSetting(myDBSetting);

            memoEdtNote.SetDBSetting(myDBSetting);

            CYDETOR.TelroNex.Help.HelpProvider.SetHelpTopic(new System.Windows.Forms.HelpProvider(), this, "Advanced_Multi_UOM.htm");

            // Restores the user's keep-after-save choice; with no saved setting the checkbox keeps
            // its default. Setting Checked here can raise CheckedChanged, which saves the same
            // value back.
            StockUOMConversionKeepAfterSave setting = (StockUOMConversionKeepAfterSave)PersistenceUtil.LoadUserSetting("StockUOMConversionCondition.setting");
            if (setting != null)
            {
                chkedtNextRecord.Checked = setting.CheckKeepAfterSave;
            }

            // OnFormInitialize runs before SetStockUOMConversion, so scripts can adjust controls
            // before the first binding and the OnDataBinding hooks.
            FormInitializeEventArgs e = new FormInitializeEventArgs(this, stockUOMConversion);
            myScriptObject.RunMethod("OnFormInitialize", new Type[] { e.GetType() }, new object[] { e });
            stockUOMConversion.ScriptObject.RunMethod("OnFormInitialize", new Type[] { e.GetType() }, new object[] { e });

            SetStockUOMConversion(stockUOMConversion);
            LogActivity(myDBSetting, stockUOMConversion);
        }

        /// <summary>
        /// Overload that supplies a default edit option.
        /// </summary>
        [StartThreadForm]
        private void StartForm(StockUOMConversion stockUOMConversion)
        {
            StartForm(stockUOMConversion, new FormStockUOMConversionEditOption());
        }

        /// <summary>
        /// Reuses an existing window for another document; unlike the constructor it does not rerun
        /// the initialize scripts, MRU or lookup setup, and the rebinding in SetStockUOMConversion
        /// is skipped when the same document instance is passed again.
        /// </summary>
        [StartThreadForm]
        public void StartForm(StockUOMConversion stockUOMConversion,
            FormStockUOMConversionEditOption editOption)
        {
            myEditOption = editOption;
            myDBSetting = stockUOMConversion.Command.DBSetting;
            myDBReg = stockUOMConversion.Command.DBReg;
            SetUseLookupEditToInputItemCode();
            SetStockUOMConversion(stockUOMConversion);
            LogActivity(myDBSetting, stockUOMConversion);
        }

        /// <summary>
        /// Re-read from the registry on every activation, so a changed setting takes effect the
        /// next time the window is activated. The item lookup columns are built only once, guarded
        /// by an empty column count.
        /// </summary>
        private void SetUseLookupEditToInputItemCode()
        {
            myUseLookupEditToInputItemCode = myDBReg.GetBoolean(new UseLookupEditToInputItemCode());
            if (myUseLookupEditToInputItemCode)
            {
                if (repItemLkEdt_ItemCode.Columns.Count == 0)
                {
                    DefaultLookupEditBuilder.GetOrCreate(myDBSetting).ItemLookupEditBuilder.BuildLookupEdit(repItemLkEdt_ItemCode, myDBSetting);
                }
                colItemCode.ColumnEdit = repItemLkEdt_ItemCode;
            }
            else
            {
                colItemCode.ColumnEdit = null;
            }
        }

        /// <summary>
        /// Writes an activity entry for opening in Edit or View mode; New documents are not logged
        /// here.
        /// </summary>
        private void LogActivity(DBSetting dbSetting, StockUOMConversion stockUOMConversion)
        {
            if (stockUOMConversion.Action == StockUOMConversionAction.Edit)
            {
                Activity.Log(dbSetting, "UC", stockUOMConversion.DocKey, 0,
                    StockUOMConversionString.ViewStockUOMConversionInEditMode.Text(myUserAuthentication.LoginUserID, stockUOMConversion.DocNo.ToString()), "");
            }
            else if (stockUOMConversion.Action == StockUOMConversionAction.View)
            {
                Activity.Log(dbSetting, "UC", stockUOMConversion.DocKey, 0,
                    StockUOMConversionString.ViewStockUOMConversion.Text(myUserAuthentication.LoginUserID, stockUOMConversion.DocNo.ToString()), "");
            }
        }

        /// <summary>
        /// Links the current document to a source document and opens the form modally; ShowDialog
        /// blocks until the form closes. The keep-after-save checkbox is hidden because continuing
        /// to a new document is suppressed when the form is opened this way.
        /// </summary>
        public void CallFromSales(string fromDocType, long fromDocKey, string fromDocNo)
        {
            callFromSales = true;
            this.myStockUOMConversion.FromDocKey = fromDocKey;
            myStockUOMConversion.FromDocType = fromDocType;
            myStockUOMConversion.FromDocNo = fromDocNo;

            this.chkedtNextRecord.Visible = false;
            this.ShowDialog();
        }

        /// <summary>
        /// Does nothing when handed the document that is already bound. Otherwise it rebinds the
        /// header and grid, recomputes control state, rebuilds undo tracking and the doc-number
        /// event link, applies user-defined fields, restarts auto-save and runs the OnDataBinding
        /// hooks.
        /// </summary>
        private void SetStockUOMConversion(StockUOMConversion newStockUOMConversion)
        {
            if (this.myStockUOMConversion != newStockUOMConversion)
            {
                // Cleared before the new document is assigned, so the EditValueChanged handler
                // writes the empty format name to the outgoing document, not the incoming one.
                luEdtDocNoFormat.EditValue = null;

                this.myStockUOMConversion = newStockUOMConversion;
                // Detail rows start a fresh load for the new document.
                myStockUOMConversion.EnableAutoLoadItemDetail = true;

                BindingMasterData();
                myGridControl.DataSource = myStockUOMConversion.DataTableDetail;
                // Sorting by Seq keeps grid row order equal to sequence order, which
                // SelectRowBySeq and the trailing-empty-row check in Save rely on.
                gridViewStockDetail.Columns["Seq"].SortOrder = DevExpress.Data.ColumnSortOrder.Ascending;

                // Keep-after-save is offered only for new documents, and only when the edit option
                // allows it.
                this.chkedtNextRecord.Visible = myStockUOMConversion.Action == StockUOMConversionAction.New && myEditOption.ShowProceedNewStockUOMConversion;

                // SetControlState runs before the undo managers exist, so the undo buttons get
                // their state later from InitUndoManager.
                SetControlState();
                RefreshLookupEdit();
                InitUndoManager();
                InitDelegate();

                // User-defined fields are added to the grid for the detail table and to the tab
                // control for the master table.
                UDFUtil util = new UDFUtil(myDBSetting);
                util.SetupGrid(gridViewStockDetail, "UOMConvDTL");
                util.SetupTabControl(tabControl1, "UOMConv", myStockUOMConversion.DataTableMaster);

                // A new document starts outside the KIV state, so closing it prompts again and
                // deletes its temp copy.
                mySaveInKIV = false;
                timer1.Interval = TempDocumentSetting.Default.AutoSaveSeconds * 1000;
                timer1.Enabled = true;

                // The filter option stored in Tag carries the current document, so its CanDelete
                // can refuse deletions in View mode.
                MyFilterOption filterOption = new MyFilterOption();
                filterOption.Document = myStockUOMConversion;
                this.Tag = filterOption;

                //Verify access right for saving-n-printing or saving-n-previewing action
                sbtnSavePreview.Enabled = myUserAuthentication.AccessRight.IsAccessible("STK_UConv_DOC_REPORT_PREVIEW");
                sbtnSavePrint.Enabled = myUserAuthentication.AccessRight.IsAccessible("STK_UConv_DOC_REPORT_PRINT");

                // Rows[0] is the single master row. The created-from label shows only for saved
                // documents whose FromDocType and FromDocNo are both filled.
                if (myStockUOMConversion.Action != StockUOMConversionAction.New
                    && myStockUOMConversion.DataTableMaster.Rows[0]["FromDocType"] != DBNull.Value
                    && myStockUOMConversion.DataTableMaster.Rows[0]["FromDocNo"] != DBNull.Value)
                {
                    labelDocTypeCreated.Visible = true;
                }
                else
                {
                    labelDocTypeCreated.Visible = false;
                }
                // The text is set even when the label is hidden; empty database values format as
                // empty strings.
                this.labelDocTypeCreated.Text = StockUOMConversionStringId.DocTypeCreated.Text
                            (myStockUOMConversion.DataTableMaster.Rows[0]["FromDocType"].ToString(), myStockUOMConversion.DataTableMaster.Rows[0]["FromDocNo"].ToString());

                // Both OnDataBinding hooks run after all bindings and control states are in place,
                // so scripts see the final layout.
                FormDataBindingEventArgs e = new FormDataBindingEventArgs(this, myStockUOMConversion);
                myScriptObject.RunMethod("OnDataBinding", new Type[] { e.GetType() }, new object[] { e });
                myStockUOMConversion.ScriptObject.RunMethod("OnDataBinding", new Type[] { e.GetType() }, new object[] { e });
            }
        }

        /// <summary>
        /// Existing bindings are cleared first, because binding the same control property twice
        /// raises an ArgumentException.
        /// </summary>
        private void BindingMasterData()
        {
            CYDETOR.TelroNex.Controls.ControlsHelper.ClearDataBinding(this.Controls);
            txtEdtStockUOMConversionNo.DataBindings.Add("EditValue", myStockUOMConversion.DataTableMaster, "DocNo");
            mruEdtDescription.DataBindings.Add("EditValue", myStockUOMConversion.DataTableMaster, "Description");
            // The note editor binds its rtf property, so the Note column holds rich text.
            memoEdtNote.DataBindings.Add("rtf", myStockUOMConversion.DataTableMaster, "Note");
            dateEdtDate.DataBindings.Add("EditValue", myStockUOMConversion.DataTableMaster, "DocDate");
        }

        /// <summary>
        /// Creates the history list used by the description editor; SaveMRUItems after a save and
        /// EditMRUItems from the menu both use this helper.
        /// </summary>
        private void InitMRUHelper()
        {
            myMRUHelper = MRUHelper.Create(myDBSetting, 18, mruEdtDescription.Properties);
        }

        /// <summary>
        /// Called for each newly bound document, so the undo history never spans two documents. The
        /// buttons take their enabled state from CanUndo at once and then follow the CanUndoChanged
        /// events.
        /// </summary>
        private void InitUndoManager()
        {
            DataTable masterTable = myStockUOMConversion.DataTableMaster;
            DataTable detailTable = myStockUOMConversion.DataTableDetail;

            myMasterRecordUndo = new UndoManager(masterTable, true);
            myMasterRecordUndo.CanUndoChanged += new EventHandler(myMasterRecordUndo_CanUndoChanged);
            this.iUndoMaster.Enabled = myMasterRecordUndo.CanUndo;

            myDetailRecordUndo = new UndoManager(detailTable, false);
            myDetailRecordUndo.CanUndoChanged += new EventHandler(myDetailRecordUndo_CanUndoChanged);
            this.sbtnUndo.Enabled = myDetailRecordUndo.CanUndo;

            // Saves the current state of each table right after binding, before any user edit is
            // captured.
            this.myMasterRecordUndo.SaveState();
            this.myMasterRecordUndo.KeepCurrentChanges();
            this.myDetailRecordUndo.SaveState();
            this.myDetailRecordUndo.KeepCurrentChanges();
        }

        private void myMasterRecordUndo_CanUndoChanged(object sender, EventArgs e)
        {
            this.iUndoMaster.Enabled = myMasterRecordUndo.CanUndo;
        }

        private void myDetailRecordUndo_CanUndoChanged(object sender, EventArgs e)
        {
            this.sbtnUndo.Enabled = myDetailRecordUndo.CanUndo;
        }

        /// <summary>
        /// Each of the five detail buttons needs both edit mode and at least one row; for example
        /// View mode, or an empty grid in New mode, disables them all.
        /// </summary>
        private void SetDetailButtonState()
        {
            bool isViewMode = myStockUOMConversion.Action == StockUOMConversionAction.View;
            bool hasRow = this.gridViewStockDetail.RowCount > 0;

            this.sbtnDeleteDTL.Enabled = !isViewMode & hasRow;
            this.sbtnUp.Enabled = !isViewMode & hasRow;
            this.sbtnDown.Enabled = !isViewMode & hasRow;
            this.sbtnInsertBefore.Enabled = !isViewMode & hasRow;
            this.sbtnSelectAll.Enabled = !isViewMode & hasRow;
        }

        //4 pixels spacing for adjacent buttons
        private void AdjustBottomButtons()
        {
            Control[] buttons = new Control[] { sbtnCancel, sbtnSavePrint, sbtnSavePreview, sbtnSave, 
                sbtnDelete, sbtnCancelDoc, sbtnEdit, btnPrint, btnPreview };
            int layoutWidth = this.panel2.Width;
            foreach (Control button in buttons)
            {
                if (button.Visible)
                {
                    layoutWidth -= button.Width;
                    layoutWidth -= 4;
                    button.Left = layoutWidth;
                }
            }
        }

        /// <summary>
        /// View mode makes every control read-only, shows the navigator and the view-only buttons
        /// (preview, print, edit, cancel document, delete) and hides the save buttons; edit and new
        /// modes do the reverse.
        /// </summary>
        private void SetControlState()
        {
            bool isViewMode = myStockUOMConversion.Action == StockUOMConversionAction.View;

            CYDETOR.Controls.Utils.SetReadOnly(this.Controls, isViewMode);
            this.navigator.Visible = isViewMode;

            //Verify access right for saving-n-printing or saving-n-previewing action
            this.sbtnSavePreview.Enabled = myUserAuthentication.AccessRight.IsAccessible("STK_UConv_DOC_REPORT_PREVIEW");
            this.sbtnSavePrint.Enabled = myUserAuthentication.AccessRight.IsAccessible("STK_UConv_DOC_REPORT_PRINT");

            this.sbtnAddDTL.Enabled = !isViewMode;
            this.sbtnItemSearch.Enabled = !isViewMode;
            // Range set also needs at least one selected row; the SelectionChanged handler keeps
            // this in step afterwards.
            this.sbtnRangeSet.Enabled = !isViewMode && gridViewStockDetail.SelectedRowsCount > 0;
            SetDetailButtonState();

            this.btnPreview.Visible = isViewMode;
            this.btnPrint.Visible = isViewMode;
            this.sbtnEdit.Visible = isViewMode;
            this.sbtnCancelDoc.Visible = isViewMode;
            this.sbtnDelete.Visible = isViewMode;

            this.sbtnSave.Visible = !isViewMode;
            this.sbtnSavePreview.Visible = !isViewMode;
            this.sbtnSavePrint.Visible = !isViewMode;

            if (isViewMode)
            {
                sbtnCancel.Text = StockUOMConversionStringId.Code_Close.Text();
            }
            else
            {
                sbtnCancel.Text = StockUOMConversionStringId.Code_Cancel.Text();
            }

            // The cancelled label and the toggle button's text both follow the document's
            // Cancelled flag.
            lblCancelled.Visible = myStockUOMConversion.Cancelled;
            if (myStockUOMConversion.Cancelled)
            {
                sbtnCancelDoc.Text = StockUOMConversionStringId.Code_UncancelDocument.Text();
            }
            else
            {
                sbtnCancelDoc.Text = StockUOMConversionStringId.Code_CancelDocument.Text();
            }

            // The caption is rebuilt last so it reflects the mode set above.
            SetWindowCaption();
        }
        
        /// <summary>
        /// Access-right listener; BeginInvoke runs the update on the thread that owns the form,
        /// after the current message has been handled.
        /// </summary>
        private void InvokeAccessRightChanged()
        {
            this.BeginInvoke(new MethodInvoker(ShowDocNoFormatLookupEdit));
        }

        /// <summary>
        /// Returns at once when no document is bound, which also covers calls after Cleanup. The
        /// format lookup is shown only while DocNo still holds "&lt;&lt;New&gt;&gt;" and the user
        /// may change the format; editing the number needs a separate right.
        /// </summary>
        private void ShowDocNoFormatLookupEdit()
        {
            if (myStockUOMConversion == null) return;

            luEdtDocNoFormat.Visible = ((string)myStockUOMConversion.DocNo == "<<New>>" && myUserAuthentication.AccessRight.IsAccessible("STK_UConv_CHANGE_DOCNO_FORMAT"));
            txtEdtStockUOMConversionNo.Enabled = myUserAuthentication.AccessRight.IsAccessible("STK_UConv_EDIT_DOCNO");
        }

        /// <summary>
        /// For an unsaved document the caption previews the next number from the selected format
        /// and the document date. A mode prefix (view, edit or new) is added, then company, product
        /// and version are appended, and the helper makes the caption unique among open windows.
        /// </summary>
        private void SetWindowCaption()
        {
            if (myStockUOMConversion == null) return;
            ShowDocNoFormatLookupEdit();
            string caption;
            if ((string)myStockUOMConversion.DocNo == "<<New>>")
            {
                Document.Document doc = Document.Document.CreateDocument(myDBSetting);
                // Depends on the format text and DocDate, which is why the format change handler
                // and the date editor's Validated handler both call this method.
                caption = StockUOMConversionStringId.Code_NextPossibleNo.Text(doc.GetDocumentNo("UC", luEdtDocNoFormat.Text, myStockUOMConversion.DocDate));
            }
            else
            {
                caption = StockUOMConversionStringId.Code_StockUOMConversionDocNo.Text(myStockUOMConversion.DocNo);
            }
            if (myStockUOMConversion.Action == StockUOMConversionAction.View)
            {
                caption = StockUOMConversionStringId.Code_ViewStockUOMConversion.Text() + caption;
            }
            else if (myStockUOMConversion.Action == StockUOMConversionAction.Edit)
            {
                caption = StockUOMConversionStringId.Code_EditStockUOMConversion.Text() + caption;
            }
            else
            {
                caption = StockUOMConversionStringId.Code_NewStockUOMConversion.Text() + caption;
            }

            // Gives a result such as "<prefix + number> - <company with remark> - <product> (Ver:
            // <major.minor>)".
            caption = string.Format("{0} - {1} - {2} (Ver: {3})", caption,
                myStockUOMConversion.Command.GeneralSetting.CompanyProfile.CompanyNameWithRemark, OEM.GetCurrentOEM().ProductName,
                CYDETOR.Application.ProductVersion.GetMajorMinorProductVersion());
            this.Text = FormHelper.SetUniqueWindowCaption(caption, this);
        }

        /// <summary>
        /// The controller argument is not used; SetModuleFeature reads the current controller again
        /// after BeginInvoke moves the call to the UI thread.
        /// </summary>
        private void InvokeModuleFeature(ModuleController controller)
        {
            this.BeginInvoke(new MethodInvoker(SetModuleFeature));
        }

        /// <summary>
        /// For each of the location, batch, project and department modules, a disabled module hides
        /// its column (VisibleIndex -1) after saving its position and removes it from the
        /// customization form; an enabled module puts the column back at its saved position.
        /// </summary>
        private void SetModuleFeature()
        {
            ModuleController controller = ModuleControl.GetOrCreate(myDBSetting).ModuleController;

            if (!controller.MultiLocationStock.Enable)
            {
                myColLocationVisibleIndex = colLocation.VisibleIndex;
                colLocation.VisibleIndex = -1;
            }
            else
                colLocation.VisibleIndex = myColLocationVisibleIndex;
            colLocation.OptionsColumn.ShowInCustomizationForm = controller.MultiLocationStock.Enable;

            if (!controller.BatchNo.Enable)
            {
                myColBatchNoVisibleIndex = colBatchNo.VisibleIndex;
                colBatchNo.VisibleIndex = -1;
            }
            else
                colBatchNo.VisibleIndex = myColBatchNoVisibleIndex;
            colBatchNo.OptionsColumn.ShowInCustomizationForm = controller.BatchNo.Enable;

            if (!controller.Project.Enable)
            {
                myColProjNoVisibleIndex = colProjNo.VisibleIndex;
                colProjNo.VisibleIndex = -1;
            }
            else
                colProjNo.VisibleIndex = myColProjNoVisibleIndex;
            colProjNo.OptionsColumn.ShowInCustomizationForm = controller.Project.Enable;

            if (!controller.Department.Enable)
            {
                myColDeptNoVisibleIndex = colDeptNo.VisibleIndex;
                colDeptNo.VisibleIndex = -1;
            }
            else
                colDeptNo.VisibleIndex = myColDeptNoVisibleIndex;
            colDeptNo.OptionsColumn.ShowInCustomizationForm = controller.Department.Enable;

            // During Load this runs before the layout object exists, so the default layout is
            // saved only for module changes that arrive later.
            if (myGridLayout != null)
            {
                myGridLayout.SaveDefaultLayout();
            }
        }

        #region "Event"
        /// <summary>
        /// Column positions are recorded before SetModuleFeature can set any of them to -1.
        /// Listeners are registered with the form as owner, and control state is recomputed last,
        /// after the field formats are applied.
        /// </summary>
        private void FormStockIssueEntry_Load(object sender, EventArgs e)
        {
            myColLocationVisibleIndex = this.colLocation.VisibleIndex;
            myColBatchNoVisibleIndex = this.colBatchNo.VisibleIndex;
            myColProjNoVisibleIndex = this.colProjNo.VisibleIndex;
            myColDeptNoVisibleIndex = this.colDeptNo.VisibleIndex;

            SetModuleFeature();
            // The grid layout object is created after the module columns have been hidden or
            // shown.
            myGridLayout = new CustomizeGridLayout(myDBSetting, this.Name, this.gridViewStockDetail);
            // Column editors are assigned again after the layout object is created.
            ReconnectGridColumnEdit();

            ModuleControl.GetOrCreate(myDBSetting).ModuleController.AddListener(new ModuleControllerListenerDelegate(InvokeModuleFeature), this);

            myUserAuthentication.AccessRight.AddListener(new AccessRightListenerDelegate(InvokeAccessRightChanged), this);

            scanBarcodeControl1.Initialize(myDBSetting);

            InitFormControls();
            SetControlState();
        }

        /// <summary>
        /// Item code uses the lookup only in lookup mode; both UOM columns share one repository
        /// item, so a UOM filter set for one applies to the other.
        /// </summary>
        private void ReconnectGridColumnEdit()
        {
            if (myUseLookupEditToInputItemCode)
            {
                this.colItemCode.ColumnEdit = repItemLkEdt_ItemCode;
            }
            else
            {
                this.colItemCode.ColumnEdit= null;
            }

            this.colLocation.ColumnEdit = repItemLkEdt_Location;
            this.colProjNo.ColumnEdit = repItemLkEdt_ProjNo;
            this.colBatchNo.ColumnEdit = repItemLkEdt_ItemBatch;
            this.colDeptNo.ColumnEdit = repItemLkEdt_Dept;
            this.colDeptNo.ColumnEdit = repItemLkEdt_Dept;
            this.colFromUOM.ColumnEdit = repItemLkEdt_ItemUOM;
            this.colToUOM.ColumnEdit = repItemLkEdt_ItemUOM;
        }

        /// <summary>
        /// Each lookup is built from the shared builder for this database. The item-code lookup is
        /// built only in lookup mode and only when it has no columns yet, so repeated calls do not
        /// rebuild it.
        /// </summary>
        private void SetupLookupEdit()
        {
            DefaultLookupEditBuilder.GetOrCreate(myDBSetting).ItemUOMLookupEditBuilder.BuildLookupEdit(repItemLkEdt_ItemUOM, myDBSetting);
            DefaultLookupEditBuilder.GetOrCreate(myDBSetting).ItemBatchLookupEditBuilder.BuildLookupEdit(repItemLkEdt_ItemBatch, myDBSetting);
            if (myUseLookupEditToInputItemCode)
            {
                if (repItemLkEdt_ItemCode.Columns.Count == 0)
                {
                    DefaultLookupEditBuilder.GetOrCreate(myDBSetting).ItemLookupEditBuilder.BuildLookupEdit(repItemLkEdt_ItemCode, myDBSetting);
                }
            }
            DefaultLookupEditBuilder.GetOrCreate(myDBSetting).LocationLookupEditBuilder.BuildLookupEdit(repItemLkEdt_Location, myDBSetting);
            DefaultLookupEditBuilder.GetOrCreate(myDBSetting).ProjectLookupEditBuilder.BuildLookupEdit(repItemLkEdt_ProjNo, myDBSetting);
            DefaultLookupEditBuilder.GetOrCreate(myDBSetting).DepartmentLookupEditBuilder.BuildLookupEdit(repItemLkEdt_Dept, myDBSetting);
            DefaultLookupEditBuilder.GetOrCreate(myDBSetting).StockUOMConversionDocNoFormatLookupEditBuilder.BuildLookupEdit(luEdtDocNoFormat.Properties, myDBSetting);
        }

        /// <summary>
        /// Mirrors SetupLookupEdit. The item-code handlers are unlinked only when its lookup was
        /// built, which is shown by a non-zero column count.
        /// </summary>
        private void UnlinkLookupEditEventHandlers()
        {
            DefaultLookupEditBuilder.GetOrCreate(myDBSetting).ItemUOMLookupEditBuilder.UnlinkEventHandlers(repItemLkEdt_ItemUOM);
            DefaultLookupEditBuilder.GetOrCreate(myDBSetting).ItemBatchLookupEditBuilder.UnlinkEventHandlers(repItemLkEdt_ItemBatch);
            if (repItemLkEdt_ItemCode.Columns.Count > 0)
            {
                DefaultLookupEditBuilder.GetOrCreate(myDBSetting).ItemLookupEditBuilder.UnlinkEventHandlers(repItemLkEdt_ItemCode);
            }
            DefaultLookupEditBuilder.GetOrCreate(myDBSetting).LocationLookupEditBuilder.UnlinkEventHandlers(repItemLkEdt_Location);
            DefaultLookupEditBuilder.GetOrCreate(myDBSetting).ProjectLookupEditBuilder.UnlinkEventHandlers(repItemLkEdt_ProjNo);
            DefaultLookupEditBuilder.GetOrCreate(myDBSetting).DepartmentLookupEditBuilder.UnlinkEventHandlers(repItemLkEdt_Dept);
            if (luEdtDocNoFormat != null)
            {
                DefaultLookupEditBuilder.GetOrCreate(myDBSetting).StockUOMConversionDocNoFormatLookupEditBuilder.UnlinkEventHandlers(luEdtDocNoFormat.Properties);
            }
        }

        /// <summary>
        /// Reloads every built lookup list; a DataAccessException is shown to the user and stops
        /// the remaining refreshes, while any other exception propagates to the caller.
        /// </summary>
        private void RefreshLookupEdit()
        {
            try
            {
                DefaultLookupEditBuilder.GetOrCreate(myDBSetting).ItemUOMLookupEditBuilder.Refresh(repItemLkEdt_ItemUOM);
                DefaultLookupEditBuilder.GetOrCreate(myDBSetting).ItemBatchLookupEditBuilder.Refresh(repItemLkEdt_ItemBatch);
                if (myUseLookupEditToInputItemCode && this.repItemLkEdt_ItemCode.Columns.Count > 0)
                {
                    DefaultLookupEditBuilder.GetOrCreate(myDBSetting).ItemLookupEditBuilder.Refresh(repItemLkEdt_ItemCode);
                }
                DefaultLookupEditBuilder.GetOrCreate(myDBSetting).LocationLookupEditBuilder.Refresh(repItemLkEdt_Location);
                DefaultLookupEditBuilder.GetOrCreate(myDBSetting).ProjectLookupEditBuilder.Refresh(repItemLkEdt_ProjNo);
                DefaultLookupEditBuilder.GetOrCreate(myDBSetting).DepartmentLookupEditBuilder.Refresh(repItemLkEdt_Dept);
                DefaultLookupEditBuilder.GetOrCreate(myDBSetting).StockUOMConversionDocNoFormatLookupEditBuilder.Refresh(luEdtDocNoFormat.Properties);
            }
            catch (DataAccessException ex)
            {
                AppMessage.ShowErrorMessage(ex.Message);
            }
        }

        /// <summary>
        /// Registers both quantity columns under the "Quantity" kind before InitControls applies
        /// the field settings to the form, then sets localized tooltips on the detail and save
        /// buttons.
        /// </summary>
        private void InitFormControls()
        {
            FormControlUtil ctlUtil = new FormControlUtil(myDBSetting);
            ctlUtil.AddField("FromQty", "Quantity");
            ctlUtil.AddField("ToQty", "Quantity");
            ctlUtil.InitControls(this);

            this.sbtnAddDTL.ToolTip = BaseStringId.ItemDetail_AddNewItemDetail.Text();
            this.sbtnInsertBefore.ToolTip = BaseStringId.ItemDetail_InsertItemDetailBefore.Text();
            this.sbtnDeleteDTL.ToolTip = BaseStringId.ItemDetail_DeleteSelectedItemDetail.Text();
            this.sbtnUp.ToolTip = BaseStringId.ItemDetail_MoveItemDetailUp.Text();
            this.sbtnDown.ToolTip = BaseStringId.ItemDetail_MoveItemDetailDown.Text();
            this.sbtnUndo.ToolTip = BaseStringId.ItemDetail_UndoItemDetailChange.Text();
            this.sbtnSelectAll.ToolTip = BaseStringId.ItemDetail_SelectAllItemDetail.Text();
            this.sbtnRangeSet.ToolTip = BaseStringId.ItemDetail_BatchEditItemDetail.Text();
            this.sbtnItemSearch.ToolTip = BaseStringId.ItemDetail_SearchItem.Text();

            this.sbtnSave.ToolTip = BaseStringId.CommonMessage_SaveAndClose.Text();
            this.sbtnSavePreview.ToolTip = BaseStringId.CommonMessage_SaveAndPreview.Text();
            this.sbtnSavePrint.ToolTip = BaseStringId.CommonMessage_SaveAndPrint.Text();
            this.sbtnCancel.ToolTip = BaseStringId.CommonMessage_CancelAndClose.Text();
        }

        /// <summary>
        /// Subscribed for each newly bound document and removed in Cleanup through UnlinkDelegate.
        /// </summary>
        private void InitDelegate()
        {
            myStockUOMConversion.SetDocNoFormatEvent += new CYDETOR.TelroNex.Invoicing.SetDocNoFormatEventHandler(SetDocNoFormatName);
        }
        
        /// <summary>
        /// Keeps the format lookup in step when the document announces a format name. It does
        /// nothing without a data source, looks the name up by primary key when the table has one
        /// and by a quoted Name filter otherwise, and assigns only a name that exists and differs
        /// from the shown text, which avoids a redundant EditValueChanged writing the name back to
        /// the document.
        /// </summary>
        private void SetDocNoFormatName(string docNoFormatName)
        {
            DataTable docNoFormatTable = (DataTable)luEdtDocNoFormat.Properties.DataSource;
            if (docNoFormatTable == null)
            {
                return;
            }

            if (docNoFormatTable.PrimaryKey.Length > 0)
            {
                if (docNoFormatTable.Rows.Find(docNoFormatName) != null
                    && luEdtDocNoFormat.Text != docNoFormatName)
                {
                    luEdtDocNoFormat.EditValue = docNoFormatName;
                }
            }
            else if (docNoFormatTable.Select("Name = '" + docNoFormatName.ToSingleQuoteString() + "'").Length > 0
                && luEdtDocNoFormat.Text != docNoFormatName)
            {
                luEdtDocNoFormat.EditValue = docNoFormatName;
            }
        }

        /// <summary>
        /// A new delegate built from the same target and method compares equal, so this removes the
        /// handler added by InitDelegate.
        /// </summary>
        private void UnlinkDelegate()
        {
            myStockUOMConversion.SetDocNoFormatEvent -= new CYDETOR.TelroNex.Invoicing.SetDocNoFormatEventHandler(SetDocNoFormatName);
        }

        private void FocusFirstControl()
        {
            this.mruEdtDescription.Focus();
        }

        /// <summary>
        /// Stops when the current grid edit fails validation, so an invalid cell is never left
        /// behind. The main tab is selected so the new row can be seen, and the row is found by its
        /// Seq because grid row handles follow Seq order.
        /// </summary>
        private void AddNewDetail()
        {
            if (!EndGridEdit())
            {
                return;
            }

            if (tabControl1.SelectedTabPage != tabPageMain)
            {
                tabControl1.SelectedTabPage = tabPageMain;
            }

            StockUOMConversionDetail newDetail = myStockUOMConversion.AddDetail();

            GridViewUtils.SelectRowBySeq(gridViewStockDetail, newDetail.Seq);
        }

        private void btnAdd_Click(object sender, EventArgs e)
        {
            ExecuteWithPauseUndo(new MethodInvoker(AddNewDetail));
        }

        /// <summary>
        /// Works only on a focused data row; a negative handle means no data row is focused, so
        /// nothing is inserted. After inserting, the same handle is focused and made the only
        /// selection, and the first visible column gets focus so typing starts at the left of the
        /// new row.
        /// </summary>
        private void InsertDetailBefore()
        {
            if (!EndGridEdit())
            {
                return;
            }

            int currentRow = gridViewStockDetail.FocusedRowHandle;
            if (currentRow >= 0)
            {
                myStockUOMConversion.InsertDetailBefore(currentRow);
                gridViewStockDetail.FocusedRowHandle = currentRow;//for refreshing row shifting
                gridViewStockDetail.ClearSelection();
                gridViewStockDetail.SelectRow(currentRow);

                if (gridViewStockDetail.VisibleColumns.Count > 0)
                    gridViewStockDetail.FocusedColumn = gridViewStockDetail.VisibleColumns[0];
            }
        }

        private void simpleButton1_Click(object sender, EventArgs e)
        {
            ExecuteWithPauseUndo(new MethodInvoker(InsertDetailBefore));
        }

        /// <summary>
        /// Returns true when the document was saved or had nothing to save, and false for View
        /// mode, a running auto-save block, failed edit validation, a refused check or a handled
        /// exception. Auto-save is blocked for the whole attempt and released in finally, even on
        /// an early return.
        /// </summary>
        private bool Save(SaveDocumentAction saveAction)
        {
            if (myStockUOMConversion == null) return false;

            if (myStockUOMConversion.Action == StockUOMConversionAction.View)
            {
                return false;
            }

            if (IsAutoSaveDisabled())
            {
                return false;
            }

            if (!EndDocumentEdit())
            {
                return false;
            }

            // Lets pending UI messages run before saving, after edits have been committed.
            System.Windows.Forms.Application.DoEvents();
            
            bool saveSucceed = false;
            DisableAutoSave();

            try
            {
                // BeforeSave hooks run even when nothing is modified, and before any detail
                // cleanup or validation.
                FormBeforeSaveEventArgs e = new FormBeforeSaveEventArgs(this, myStockUOMConversion);
                myScriptObject.RunMethod("BeforeSave", new Type[] { e.GetType() }, new object[] { e });
                myStockUOMConversion.ScriptObject.RunMethod("BeforeSave", new Type[] { e.GetType() }, new object[] { e });

                if (myStockUOMConversion.IsModified())
                {
                    //Lastest detail row (when is valid) may contain empty ItemCode -> because a detail row
                    //is created each time Insert Key is pressed.
                    //Therefore it is necessary to delete the detail row when it's member column are not filled up.
                    if (this.gridViewStockDetail.RowCount > 0)
                    {
                        // The last grid handle is the highest Seq because of the sort; for example
                        // a row added by Insert and left with no item code and an empty
                        // description is removed here rather than saved.
                        DataRow detailRow = gridViewStockDetail.GetDataRow(gridViewStockDetail.RowCount - 1);
                        if (detailRow != null && detailRow["ItemCode"] == DBNull.Value
                            && detailRow["Description"].ToString().Length == 0)
                        {
                            detailRow.Delete();
                        }
                    }

                    // Required user-defined fields on the master and on valid detail rows must be
                    // filled; the helper receives the tab control and the grid, and a false result
                    // stops the save.
                    if (!FormHelper.ValidateUDFRequiredPropertyForItemCodeBase(myDBSetting, myStockUOMConversion.DataTableMaster, myStockUOMConversion.DataTableDetail,
                        "UOMConv", "UOMConvDTL", tabControl1, myStockUOMConversion.GetValidDetailRows(), gridViewStockDetail))
                    {
                        return false;
                    }

                    // Checked after the trailing blank row is removed, so a document whose only
                    // row was blank asks for confirmation here.
                    if (this.gridViewStockDetail.RowCount == 0)
                    {
                        if (!AppMessage.ShowConfirmMessage(this, StockUOMConversionStringId.Code_Confirm.Text(), StockUOMConversionStringId.ConfirmMessage_NoDetailItemWasSpecified.Text()))
                        {
                            return false;
                        }
                    }

                    if (!ItemBatchHelper.CheckEmptyItemBatch(myDBSetting, myStockUOMConversion.DataTableDetail))
                    {
                        return false;
                    }

                    // The MRU list is saved only after the document saved without an exception.
                    this.myStockUOMConversion.Save();
                    this.myMRUHelper.SaveMRUItems();
                }
                
                // Print or preview follows a normal save only outside the call-from-sales path,
                // and also after a save that had nothing to write.
                if (!callFromSales && saveAction != SaveDocumentAction.Normal)
                {
                    PrintPreviewAfterSave(saveAction);
                }
                saveSucceed = true;
            }
            catch (DBConcurrencyException)
            {
                DocumentEditHelper.HandleDBConcurrencyException(myDBSetting, "UOMConv", myStockUOMConversion.DocKey); 
                return saveSucceed;
            }
            catch (AppException ex)
            {
                AppMessage.ShowErrorMessage(this, ex.Message);
                return saveSucceed;
            }
            finally
            {
                EnableAutoSave();
            }
            
            return saveSucceed;
        }

        /// <summary>
        /// Preview and print each check the report right and the printed-document rule before
        /// building output. Preview also runs the BeforePreviewDocument hooks, and a script can
        /// clear AllowPreview to stop the preview.
        /// </summary>
        private void PrintPreviewAfterSave(SaveDocumentAction saveAction)
        {
            ReportInfo reportInfo = new ReportInfo
            (
                StockUOMConversionString.StockUOMConversion.Text(this.myStockUOMConversion.DocNo),
                "STK_UConv_DOC_REPORT_PRINT",
                "STK_UConv_DOC_REPORT_EXPORT",
                ""
            );
            reportInfo.DocType = "UC";
            reportInfo.DocKey = myStockUOMConversion.DocKey;
            reportInfo.UpdatePrintCountTableName = "UOMConv";

            if (saveAction == SaveDocumentAction.Preview)
            {
                if (this.myUserAuthentication.AccessRight.IsAccessible("STK_UConv_DOC_REPORT_PREVIEW", this)
                    && CheckPrintedDocument(saveAction))
                {
                    reportInfo.CheckBeforePrintEvent += new CheckBeforeEventHandler(CheckBeforePrint);
                    reportInfo.CheckBeforeExportEvent += new CheckBeforeEventHandler(CheckBeforeExport);

                    BeforePreviewDocumentEventArgs e = new BeforePreviewDocumentEventArgs(reportInfo.EmailAndFaxInfo, reportInfo.DocKey, myDBSetting);
                    myScriptObject.RunMethod("BeforePreviewDocument", new Type[] { e.GetType() }, new object[] { e });
                    myStockUOMConversion.ScriptObject.RunMethod("BeforePreviewDocument", new Type[] { e.GetType() }, new object[] { e });

                    // The hook arguments go into Tag, because CheckBeforePrint and
                    // CheckBeforeExport cast Tag to read AllowPrint and AllowExport.
                    reportInfo.Tag = e;
                    if (e.AllowPreview)
                    {
                        ReportTool.PreviewReport
                        (
                            "Stock UOM Conversion Document",
                            myStockUOMConversion.Command.GetReportDataSource(myStockUOMConversion.DocKey),
                            myDBSetting,
                            true,
                            true,
                            this.myStockUOMConversion.Command.ReportOption,
                            reportInfo
                        );
                    }
                }
            }
            else if (saveAction == SaveDocumentAction.Print)
            {
                if (this.myUserAuthentication.AccessRight.IsAccessible("STK_UConv_DOC_REPORT_PRINT", this)
                    && CheckPrintedDocument(saveAction))
                {
                    ReportTool.PrintReport
                    (
                        "Stock UOM Conversion Document",
                        myStockUOMConversion.Command.GetReportDataSource(myStockUOMConversion.DocKey),
                        myDBSetting,
                        true,
                        this.myStockUOMConversion.Command.ReportOption,
                        reportInfo
                    );
                }
            }
        }

        /// <summary>
        /// Applies only when the policy is on and the document has been printed before: PrintCount
        /// 0 returns true without asking, while PrintCount 1 requires the printed-preview or
        /// printed-print right, which may prompt for an admin password.
        /// </summary>
        private bool CheckPrintedDocument(SaveDocumentAction saveAction)
        {
            if (SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight)
            {
                if (myStockUOMConversion.PrintCount > 0)
                {
                    if (saveAction == SaveDocumentAction.Preview)
                    {
                        if (!myUserAuthentication.AccessRight.IsAccessible("STK_UConv_PRINTED_PREVIEW", this, BaseStringId.PromptToEnterAdminPassword_PrintPreviewPrintedDocument.Text()))
                        {
                            return false;
                        }
                    }
                    else
                    {
                        if (!myUserAuthentication.AccessRight.IsAccessible("STK_UConv_PRINTED_PRINT", this, BaseStringId.PromptToEnterAdminPassword_PrintPrintedDocument.Text()))
                        {
                            return false;
                        }
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// Closes only if pending edits validate; the Closing handler then decides about saving
        /// changes.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            if (!EndDocumentEdit())
            {
                return;
            }
            this.Close();
        }

        /// <summary>
        /// Needs the edit right, plus the printed-edit right when the policy applies and the
        /// document was printed. On an AppException the form stays in View mode; on success the
        /// OnSwitchToEditMode hooks run, the edit is logged, and the controls switch to edit mode.
        /// </summary>
        private void btnEdit_Click(object sender, EventArgs e)
        {
            if (!myUserAuthentication.AccessRight.IsAccessible("STK_UConv_EDIT", this))
            {
                return;
            }

            if (SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight
                && myStockUOMConversion.PrintCount > 0)
            {
                if (!myUserAuthentication.AccessRight.IsAccessible("STK_UConv_PRINTED_EDIT", this, BaseStringId.PromptToEnterAdminPassword_EditPrintedDocument.Text()))
                {
                    return;
                }
            }

            try
            {
                myStockUOMConversion.Edit();
                SwitchToEditMode();
                Activity.Log(myDBSetting, "UC", myStockUOMConversion.DocKey, 0,
                    StockUOMConversionString.EditedStockUOMConversion.Text(myUserAuthentication.LoginUserID, myStockUOMConversion.DocNo.ToString()), "");

            }
            catch (AppException ex)
            {
                AppMessage.ShowErrorMessage(ex.Message);
                return;
            }

            this.SetControlState();
        }

        /// <summary>
        /// The following wrappers run through ExecuteWithPauseUndo so each click becomes one undo
        /// step.
        /// </summary>
        private void DeleteSelectedRows()
        {
            GridViewUtils.DeleteSelectedRows(gridViewStockDetail);
        }

        private void sbtnDeleteDTL_Click(object sender, EventArgs e)
        {
            ExecuteWithPauseUndo(new MethodInvoker(DeleteSelectedRows));
        }

        private void MoveUp()
        {
            CYDETOR.XtraUtils.GridViewUtils.MoveUp(gridViewStockDetail);
        }

        private void sbtnUp_Click(object sender, System.EventArgs e)
        {
            ExecuteWithPauseUndo(new MethodInvoker(MoveUp));
        }

        private void MoveDown()
        {
            CYDETOR.XtraUtils.GridViewUtils.MoveDown(gridViewStockDetail);
        }

        private void sbtnDown_Click(object sender, EventArgs e)
        {
            ExecuteWithPauseUndo(new MethodInvoker(MoveDown));
        }

        /// <summary>
        /// Needs the delete right, plus the printed-delete right for a printed document, and the
        /// user's confirmation. Auto-save is blocked during the delete, and the form closes only
        /// after a successful delete and message.
        /// </summary>
        private void btnDelete_Click(object sender, System.EventArgs e)
        {
            if (!myUserAuthentication.AccessRight.IsAccessible("STK_UConv_DELETE", this))
            {
                return;
            }

            if (SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight
                && myStockUOMConversion.PrintCount > 0)
            {
                if (!myUserAuthentication.AccessRight.IsAccessible("STK_UConv_PRINTED_DELETE", this, BaseStringId.PromptToEnterAdminPassword_DeletePrintedDocument.Text()))
                {
                    return;
                }
            }

            if (AppMessage.ShowConfirmMessage(StockUOMConversionStringId.ConfirmMessage_DeleteStockUOMConversion.Text(myStockUOMConversion.DocNo)))
            {
                DisableAutoSave();
                
                try
                {
                    CYDETOR.Data.Convert.ToInt64(myStockUOMConversion.DataTableMaster.Rows[0]["DocKey"]);
                    this.myStockUOMConversion.Delete();
                    AppMessage.ShowMessage(this, StockUOMConversionStringId.ShowMessage_DeleteSuccessfully.Text());
                    this.Close();
                }
                catch (DBConcurrencyException)
                {
                    DocumentEditHelper.HandleDBConcurrencyExceptionWhenDeleteDocument();
                    return;
                }
                catch (AppException ex)
                {
                    AppMessage.ShowErrorMessage(this, ex.Message);
                    return;
                }
                finally
                {
                    EnableAutoSave();
                }
            }
        }

        /// <summary>
        /// Prompts only when the document is editable, the form is visible and it was not just
        /// saved to KIV. Yes saves and cancels the close if the save fails, No closes without
        /// saving, and any other answer keeps the form open. When the close goes ahead, the
        /// OnFormClosed hooks run and Cleanup releases resources.
        /// </summary>
        private void FormStockIssueEntry_Closing(object sender, CancelEventArgs e)
        {
            if (myStockUOMConversion == null) return;

            if (myStockUOMConversion.Action != StockUOMConversionAction.View
                && this.Visible
                && !mySaveInKIV)
            {
                if (!EndDocumentEdit())
                {
                    e.Cancel = true;
                    return;
                }

                if (myStockUOMConversion.IsModified())
                {
                    // Brings the window to the front before showing the save prompt.
                    this.Activate();
                    DialogResult result = AppMessage.ShowConfirmSaveChangesMessage();
                    if (result == DialogResult.Yes)
                    {
                        e.Cancel = !Save(SaveDocumentAction.Normal);
                    }
                    else
                    {
                        if (result == DialogResult.No)
                        {
                            e.Cancel = false;
                        }
                        else
                        {
                            e.Cancel = true;
                        }
                    }
                }
            }

            if (!e.Cancel)
            {
                FormClosedEventArgs ex = new FormClosedEventArgs(this, myStockUOMConversion);
                myScriptObject.RunMethod("OnFormClosed", new Type[] { ex.GetType() }, new object[] { ex });
                myStockUOMConversion.ScriptObject.RunMethod("OnFormClosed", new Type[] { ex.GetType() }, new object[] { ex });

                this.Cleanup();
            }
        }

        /// <summary>
        /// Timers stop first so no auto-save tick runs while the form is being torn down.
        /// Afterwards myStockUOMConversion is null, which the null guards in other handlers rely
        /// on.
        /// </summary>
        private void Cleanup()
        {
            this.timer1.Enabled = false;
            this.timer2.Enabled = false;

            //if editing an exist document while deleting it will let form visible = false, in this case do not delete temp doc
            if (this.Visible && !mySaveInKIV && myStockUOMConversion.Action != StockUOMConversionAction.View)
            {
                try
                {
                    // A failure here is written to the error log and not shown, so closing always
                    // continues.
                    DeleteTempDocument();
                }
                catch (Exception ex)
                {
                    StandardExceptionHandler.WriteExceptionToErrorLog(ex);
                }
            }

            if (myStockUOMConversion != null)
            {
                // The event link is removed before PrepareForDispose, and the field is cleared so
                // later handlers see no document.
                UnlinkDelegate();
                myStockUOMConversion.PrepareForDispose();
                myStockUOMConversion = null;
            }

            this.myGridControl.DataSource = null;
            // The grid source and all bindings are cleared after the document is released, so no
            // control keeps references to its tables.
            CYDETOR.TelroNex.Controls.ControlsHelper.ClearAllDataBinding(this.Controls);

            // Handlers are removed before each undo manager is disposed, so a late CanUndoChanged
            // cannot reach a disposed button.
            if (myMasterRecordUndo != null)
            {
                myMasterRecordUndo.CanUndoChanged -= new EventHandler(myMasterRecordUndo_CanUndoChanged);
                myMasterRecordUndo.Dispose();
                myMasterRecordUndo = null;
            }

            if (myDetailRecordUndo != null)
            {
                myDetailRecordUndo.CanUndoChanged -= new EventHandler(myDetailRecordUndo_CanUndoChanged);
                myDetailRecordUndo.Dispose();
                myDetailRecordUndo = null;
            }

            if (this.timer1 != null)
            {
                this.timer1.Dispose();
            }

            if (this.timer2 != null)
            {
                this.timer2.Dispose();
            }

            if (myFormItemSearch != null)
            {
                this.myFormItemSearch.Dispose();
                this.myFormItemSearch = null;
            }
        }

        /// <summary>
        /// Saves the choice on every toggle, so it applies to the next window even if this one is
        /// never saved.
        /// </summary>
        private void chkedtNextRecord_CheckedChanged(object sender, System.EventArgs e)
        {
            PersistenceUtil.SaveUserSetting
            (
                new StockUOMConversionKeepAfterSave { CheckKeepAfterSave = this.chkedtNextRecord.Checked },
                "StockUOMConversionCondition.setting"
            );
        }

        /// <summary>
        /// KeyPreview is on, so these shortcuts are seen before the focused control. Ctrl+Shift+M
        /// and N jump to the grid or the note in any mode. Edit and New map Insert, F3, F8, F7, F9,
        /// F12 and F6 plus Ctrl/Alt combinations to detail and save actions, and View maps F2, F8,
        /// F7 and Delete to edit, preview, print and delete.
        /// </summary>
        private void FormStockIssueEntry_KeyDown(object sender, KeyEventArgs e)
        {
            if (myStockUOMConversion == null) return;

            if (e.Shift && e.Control)
            {
                if (e.KeyCode == Keys.M)
                {
                    if (this.tabControl1.SelectedTabPage != this.tabPageMain)
                    {
                        this.tabControl1.SelectedTabPage = this.tabPageMain;
                    }
                    myGridControl.Focus();
                    e.Handled = true;
                    return;
                }
                else if (e.KeyCode == Keys.N)
                {
                    if (this.tabControl1.SelectedTabPage != this.tabPageNote)
                    {
                        this.tabControl1.SelectedTabPage = this.tabPageNote;
                    }
                    memoEdtNote.Focus();
                    e.Handled = true;
                    return;
                }
            }
            else if (myStockUOMConversion.Action != StockUOMConversionAction.View)
            {
                if (!e.Shift && !e.Control && !e.Alt)
                {
                    if (e.KeyCode == Keys.Insert)
                    {
                        AddNewDetail();
                        this.myGridControl.Focus();
                        e.Handled = true;
                        return;
                    }
                    else if (e.KeyCode == Keys.F3)
                    {
                        this.sbtnSave.PerformClick();
                        e.Handled = true;
                        return;
                    }
                    else if (e.KeyCode == Keys.F8)
                    {
                        sbtnSavePreview.PerformClick();
                        e.Handled = true;
                        return;
                    }
                    else if (e.KeyCode == Keys.F7)
                    {
                        sbtnSavePrint.PerformClick();
                        e.Handled = true;
                        return;
                    }
                    else if (e.KeyCode == Keys.F9 && this.sbtnItemSearch.Enabled)
                    {
                        this.sbtnItemSearch.PerformClick();
                        e.Handled = true;
                        return;
                    }
                    else if (e.KeyCode == Keys.F12 && this.sbtnRangeSet.Enabled)
                    {
                        this.sbtnRangeSet.PerformClick();
                        e.Handled = true;
                        return;
                    }
                    else if (e.KeyCode == Keys.F6)
                    {
                        Control control = this.ActiveControl;
                        while (control != null && !(control is DevExpress.XtraTab.XtraTabPage))
                        {
                            control = control.Parent;
                        }
                        if (control != null)
                        {
                            if (this.mruEdtDescription.CanFocus)
                            {
                                this.mruEdtDescription.Focus();
                                return;
                            }
                        }
                        else
                        {
                            if (this.tabControl1.SelectedTabPage == this.tabPageMain)
                            {
                                if (this.myGridControl.CanFocus)
                                {
                                    this.myGridControl.Focus();
                                    return;
                                }
                            }
                            else
                            {
                                if (this.memoEdtNote.CanFocus)
                                {
                                    this.memoEdtNote.Focus();
                                    return;
                                }
                            }
                        }
                    }
                }
                else if (e.Control && e.Alt)
                {
                    if (e.KeyCode == Keys.A)
                    {
                        this.gridViewStockDetail.SelectAll();
                        this.myGridControl.Focus();
                        e.Handled = true;
                        return;
                    }
                }
                else if (e.Alt && e.Shift)
                {
                    if (e.KeyCode == Keys.Up)
                    {
                        if (this.sbtnUp.Enabled)
                        {
                            this.sbtnUp.PerformClick();
                            e.Handled = true;
                            return;
                        }
                    }
                    else if (e.KeyCode == Keys.Down)
                    {
                        if (this.sbtnDown.Enabled)
                        {
                            this.sbtnDown.PerformClick();
                            e.Handled = true;
                            return;
                        }
                    }
                }
                else if (e.Control)
                {
                    if (e.KeyCode == Keys.Delete)
                    {
                        if (this.sbtnDeleteDTL.Enabled)
                        {
                            this.sbtnDeleteDTL.PerformClick();
                            e.Handled = true;
                            return;
                        }
                    }
                    else if (e.KeyCode == Keys.Insert)
                    {
                        InsertDetailBefore();
                        this.myGridControl.Focus();
                        e.Handled = true;
                        return;
                    }
                    else if (e.KeyCode == Keys.Z)
                    {
                        if (this.sbtnUndo.Enabled)
                        {
                            this.sbtnUndo.PerformClick();
                            e.Handled = true;
                            return;
                        }
                    }
                }
            }
            else
            {
                if (e.KeyCode == Keys.F2)
                {
                    if (this.sbtnEdit.Enabled)
                    {
                        this.sbtnEdit.PerformClick();
                        e.Handled = true;
                        return;
                    }
                }
                else if (e.KeyCode == Keys.F8)
                {
                    if (this.btnPreview.Enabled)
                    {
                        this.btnPreview.PerformClick();
                        e.Handled = true;
                        return;
                    }
                }
                else if (e.KeyCode == Keys.F7)
                {
                    if (this.btnPrint.Enabled)
                    {
                        this.btnPrint.PerformClick();
                        e.Handled = true;
                        return;
                    }
                }
                else if (e.KeyCode == Keys.Delete)
                {
                    if (this.sbtnDelete.Enabled)
                    {
                        this.sbtnDelete.PerformClick();
                        e.Handled = true;
                        return;
                    }
                }
            }
        }

        /// <summary>
        /// Skipped while a cell is being validated. Otherwise the item-code mode is re-read, and
        /// each activation after the first deactivation refreshes all lookups; before that,
        /// activation only focuses the description.
        /// </summary>
        private void FormStockIssueEntry_Activated(object sender, EventArgs e)
        {
            if (mySkipExecuteFormActivated)
            {
                return;
            }

            SetUseLookupEditToInputItemCode();
            if (myHasDeactivated)
            {
                RefreshLookupEdit();
            }
            else
            {
                FocusFirstControl();
            }
        }

        /// <summary>
        /// For the code-based columns the cell shows the stored value, not the lookup's display
        /// text; for example an item code missing from the lookup list still appears as typed.
        /// </summary>
        private void gridViewStockDetail_CustomDrawCell(object sender, DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventArgs e)
        {
            DataRow detailRow = gridViewStockDetail.GetDataRow(e.RowHandle);
            if (detailRow == null)//insert new detail row but not input any character
            {
                return;
            }

            string[] fieldNames = new string[] { "ItemCode", "FromUOM", "ToUOM", "Location", "ProjNo", "DeptNo", "BatchNo" };
            foreach (string fieldName in fieldNames)
            {
                if (e.Column.FieldName == fieldName)
                {
                    e.DisplayText = detailRow[fieldName].ToString();
                    break;
                }
            }
        }

        /// <summary>
        /// Toggles between cancelled and uncancelled. It checks the cancel right and, for printed
        /// documents, the printed-cancel right, and the confirmation text depends on the current
        /// state. Auto-save is blocked during the change, and on success the controls are refreshed
        /// so the label and button text flip.
        /// </summary>
        private void btnCancelDoc_Click(object sender, EventArgs e)
        {
            if (!myUserAuthentication.AccessRight.IsAccessible("STK_UConv_CANCEL", this))
            {
                return;
            }

            if (SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight
                && myStockUOMConversion.PrintCount > 0)
            {
                if (!myUserAuthentication.AccessRight.IsAccessible("STK_UConv_PRINTED_CANCEL", this, BaseStringId.PromptToEnterAdminPassword_CancelPrintedDocument.Text()))
                {
                    return;
                }
            }

            string message;
            if (myStockUOMConversion.Cancelled)
            {
                message = StockUOMConversionStringId.ConfirmMessage_UncancelStockUOMConversionAction.Text(myStockUOMConversion.DocNo);
            }
            else
            {
                message = StockUOMConversionStringId.ConfirmMessage_CancelStockUOMConversionAction.Text(myStockUOMConversion.DocNo);
            }
            if (AppMessage.ShowConfirmMessage(message))
            {
                DisableAutoSave();

                try
                {
                    if (myStockUOMConversion.Cancelled)
                    {
                        myStockUOMConversion.UncancelDocument(myUserAuthentication.LoginUserID);
                        Activity.Log(myDBSetting, "UC", myStockUOMConversion.DocKey, 0,
                            StockUOMConversionString.UncancelStockUOMConversion.Text(myUserAuthentication.LoginUserID, myStockUOMConversion.DocNo.ToString()), "");
                    }
                    else
                    {
                        myStockUOMConversion.CancelDocument(myUserAuthentication.LoginUserID);
                        Activity.Log(myDBSetting, "UC", myStockUOMConversion.DocKey, 0,
                            StockUOMConversionString.CancelStockUOMConversion.Text(myUserAuthentication.LoginUserID, myStockUOMConversion.DocNo.ToString()), "");
                    }

                    SetControlState();
                }
                catch (DBConcurrencyException)
                {
                    DocumentEditHelper.HandleDBConcurrencyException(myDBSetting, "UOMConv", myStockUOMConversion.DocKey);
                    return;
                }
                catch (AppException ex)
                {
                    AppMessage.ShowErrorMessage(this, ex.Message);
                    return;
                }
                finally
                {
                    EnableAutoSave();
                }
            }
        }

        /// <summary>
        /// Reuses one search dialog between calls. timer2 is stopped while the dialog is open so
        /// the dialog cannot be disposed mid-search, and restarted afterwards to release it later.
        /// </summary>
        private void ItemSearch()
        {
            timer2.Stop();

            if (myFormItemSearch == null)
            {
                myFormItemSearch = new FormItemSearch(myDBSetting, CYDETOR.TelroNex.Stock.Item.Action.Find);
            }
            myFormItemSearch.ShowDialog(this);
            if (myFormItemSearch.DialogResult == DialogResult.OK)
            {
                int? lastSeq = null;

                //improve performance when add many items
                this.gridViewStockDetail.BeginUpdate();
                // Updates are batched on both the grid and the document, and both are closed in
                // finally even if a script throws.
                myStockUOMConversion.BeginLoadDetailData();
                try
                {
                    foreach (StockItemListElement listElement in myFormItemSearch.ResultList)
                    {
                        // Each result becomes a new row with its code, its description when one
                        // exists and the user's main location, then the OnRecalculateDetail hook
                        // runs on that row.
                        StockUOMConversionDetail newDetail = myStockUOMConversion.AddDetail();
                        newDetail.ItemCode = listElement.ItemCode;

                        if (listElement.Description != DBNull.Value)
                        {
                            newDetail.Description = listElement.Description.ToString();
                        }

                        newDetail.Location = myUserAuthentication.MainLocation;

                        StockUOMConversionRecalculateDetailEventArgs e = new StockUOMConversionRecalculateDetailEventArgs(myDBSetting, newDetail.Row);
                        myStockUOMConversion.ScriptObject.RunMethod("OnRecalculateDetail", new Type[] { e.GetType() }, new object[] { e });

                        lastSeq = newDetail.Seq;
                    }
                }
                finally
                {
                    myStockUOMConversion.EndLoadDetailData();
                    this.gridViewStockDetail.EndUpdate();
                }

                // With no results lastSeq stays null, and a null nullable compares false with -1,
                // so no row is selected; otherwise the last added row is selected.
                if (lastSeq > -1)
                {
                    GridViewUtils.SelectRowBySeq(gridViewStockDetail, lastSeq.Value);
                }
            }

            timer2.Start();
        }

        private void sbtnItemSearch_Click(object sender, EventArgs e)
        {
            ExecuteWithPauseUndo(new MethodInvoker(ItemSearch));
        }

        /// <summary>
        /// Narrows the shared batch or UOM lookup to the focused row's item before its list is
        /// used. Batch filtering also passes the document date; because both UOM columns share one
        /// repository item, this one filter serves both.
        /// </summary>
        private void FilterItemBatch()
        {
            if (gridViewStockDetail.FocusedColumn != null)
            {
                if (gridViewStockDetail.FocusedColumn.FieldName == "BatchNo"
                    || gridViewStockDetail.FocusedColumn.FieldName == "FromUOM"
                    || gridViewStockDetail.FocusedColumn.FieldName == "ToUOM")
                {
                    DataRow drvDetail = gridViewStockDetail.GetDataRow(gridViewStockDetail.FocusedRowHandle);
                    if (drvDetail != null)
                    {
                        if (gridViewStockDetail.FocusedColumn.FieldName == "BatchNo")
                        {
                            DefaultLookupEditBuilder.GetOrCreate(myDBSetting).ItemBatchLookupEditBuilder.FilterItemCode(drvDetail["ItemCode"].ToString(), myStockUOMConversion.DocDate);
                        }
                        else
                        {
                            DefaultLookupEditBuilder.GetOrCreate(myDBSetting).ItemUOMLookupEditBuilder.FilterItemCode(drvDetail["ItemCode"].ToString());
                        }
                    }
                }
            }
        }

        private void gridViewStockDetail_FocusedColumnChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedColumnChangedEventArgs e)
        {
            FilterItemBatch();
        }

        private void gridViewStockDetail_FocusedRowChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs e)
        {
            FilterItemBatch();
            SetDetailButtonState();
        }

        /// <summary>
        /// Returns false when no document is bound, true in View mode, and true when no grid view
        /// has focus. Otherwise it validates and closes any open editor, then returns the result of
        /// committing the focused row; any exception is swallowed and gives false.
        /// </summary>
        private bool EndGridEdit()
        {
            if (myStockUOMConversion == null) return false;

            if (myStockUOMConversion.Action == StockUOMConversionAction.View)
            {
                return true;
            }

            if (myGridControl.FocusedView != null)
            {
                DevExpress.XtraGrid.Views.Base.BaseView view = myGridControl.FocusedView;
                try
                {
                    if (view.IsEditing)
                    {
                        if (!view.ValidateEditor())
                        {
                            return false;
                        }
                        view.CloseEditor();
                    }
                    return view.UpdateCurrentRow();
                }
                catch
                {
                }
                return false;
            }
            else
            {
                return true;
            }
        }

        /// <summary>
        /// Validates the nearest editor above the active control, refuses while the last date check
        /// failed, then commits the master row through its CurrencyManager and finally commits the
        /// grid through EndGridEdit.
        /// </summary>
        private bool EndDocumentEdit()
        {
            if (myStockUOMConversion == null) return false;

            if (myStockUOMConversion.Action == StockUOMConversionAction.View)
            {
                return true;
            }

            Control control = this.ActiveControl;
            while (control != null && !(control is BaseEdit))
            {
                control = control.Parent;
            }
            if (control is BaseEdit && !((BaseEdit)control).DoValidate())
            {
                return false;
            }
            if (!myLastValidationSuccess)
            {
                return false;
            }

            CurrencyManager bindingManager = (CurrencyManager)this.BindingContext[myStockUOMConversion.DataTableMaster];
            if (bindingManager != null)
            {
                bindingManager.EndCurrentEdit();
                bindingManager.Refresh();
            }

            return EndGridEdit();
        }

        /// <summary>
        /// The schema is written with the XML so ImportFromXml can rebuild the tables; without a
        /// data set the text is empty.
        /// </summary>
        private string GetSelectedDetailsXml()
        {
            DataSet selectedDetails = GetSelectedDetailsDataSet();
            if (selectedDetails != null)
            {
                System.IO.StringWriter stringWriter = new System.IO.StringWriter();
                selectedDetails.WriteXml(stringWriter, XmlWriteMode.WriteSchema);
                return stringWriter.ToString();
            }
            else
            {
                return "";
            }
        }

        /// <summary>
        /// Clone copies the structure of the document's data set but no rows, then only the
        /// selected detail rows are imported into its second table, which holds the details.
        /// </summary>
        private DataSet GetSelectedDetailsDataSet()
        {
            int[] rows = gridViewStockDetail.GetSelectedRows();
            if (rows == null) return null;

            DataSet dataSet = myStockUOMConversion.StockUOMConversionDataSet.Clone();
            DataTable table = dataSet.Tables[1];
            for (int i = 0; i < rows.Length; i++)
            {
                DataRow dr = gridViewStockDetail.GetDataRow(rows[i]);
                if (dr != null)
                    table.ImportRow(dr);
            }
            return dataSet;
        }

        /// <summary>
        /// A drag from the header carries the whole document with the whole-document flag set. It
        /// is remembered as the last drag so dropping it on this same form is ignored.
        /// </summary>
        private void panelHeader_MouseDown(object sender, MouseEventArgs e)
        {
            if (!EndDocumentEdit())
            {
                return;
            }

            myLastDragDataSet = myStockUOMConversion.StockUOMConversionDataSet;
            this.DoDragDrop(new DocumentCarrier(myLastDragDataSet, true), DragDropEffects.Copy);
        }

        private void gridViewStockDetail_MouseDown(object sender, MouseEventArgs e)
        {
            DevExpress.XtraGrid.Views.Grid.ViewInfo.GridHitInfo hitInfo = this.gridViewStockDetail.CalcHitInfo(new Point(e.X, e.Y));
            if (hitInfo.InRow)
            {
                this.myCanDrag = true;
            }
        }

        private void gridViewStockDetail_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            this.myCanDrag = false;
        }

        /// <summary>
        /// Needs the left button and a drag started on a row. With no selection the whole data set
        /// is sent with the whole-document flag off, so a drop imports details only; with a
        /// selection only the selected rows are sent.
        /// </summary>
        private void gridViewStockDetail_MouseMove(object sender, MouseEventArgs e)
        {
            if ((e.Button & MouseButtons.Left) == MouseButtons.Left && myCanDrag)
            {
                if (!EndDocumentEdit())
                {
                    return;
                }
                if (this.gridViewStockDetail.SelectedRowsCount == 0)
                {
                    myLastDragDataSet = myStockUOMConversion.StockUOMConversionDataSet;
                }
                else
                {
                    myLastDragDataSet = GetSelectedDetailsDataSet();
                }
                if (myLastDragDataSet != null)
                {
                    this.DoDragDrop(new DocumentCarrier(myLastDragDataSet, false), DragDropEffects.Copy);
                }
            }
        }

        private void gridViewStockDetail_ShowingEditor(object sender, CancelEventArgs e)
        {
            this.myCanDrag = false;
        }

        /// <summary>
        /// View mode refuses every drop; otherwise only DocumentCarrier data is accepted, as a
        /// copy.
        /// </summary>
        private void FormStockIssueEntry_DragOver(object sender, DragEventArgs e)
        {
            if (myStockUOMConversion.Action == StockUOMConversionAction.View)
            {
                e.Effect = DragDropEffects.None;
                return;
            }

            if (e.Data.GetDataPresent(typeof(DocumentCarrier)))
            {
                e.Effect = DragDropEffects.Copy;
            }
            else
            {
                e.Effect = DragDropEffects.None;
            }
        }

        /// <summary>
        /// Imports the carried data with grid redraw suspended, and resumes redraw in finally.
        /// </summary>
        private void Drop()
        {
            this.gridViewStockDetail.BeginUpdate();
            try
            {
                myStockUOMConversion.ImportFromDataSet(myDropDocCarrier.CarriedDataSet, myDropDocCarrier.AcceptWholeDocument);
            }
            finally
            {
                this.gridViewStockDetail.EndUpdate();
            }
        }

        /// <summary>
        /// References are compared, so a drag started here and released on this same form is
        /// ignored, while data from another window is imported as one undo step.
        /// </summary>
        private void FormStockIssueEntry_DragDrop(object sender, DragEventArgs e)
        {
            if (e.Data.GetDataPresent(typeof(DocumentCarrier)))
            {
                myDropDocCarrier = (DocumentCarrier)e.Data.GetData(typeof(DocumentCarrier));
                if (myLastDragDataSet != myDropDocCarrier.CarriedDataSet)
                {
                    ExecuteWithPauseUndo(new MethodInvoker(Drop));
                }
            }
        }

        /// <summary>
        /// Copying selected details needs a selection, and pasting or saving to KIV needs edit
        /// mode.
        /// </summary>
        private void barSubItem1_Popup(object sender, EventArgs e)
        {
            this.barItemCopySelectedDetails.Enabled = this.gridViewStockDetail.SelectedRowsCount > 0;
            this.barItemPasteItemDetailOnly.Enabled = myStockUOMConversion.Action != StockUOMConversionAction.View;
            this.barItemPasteWholeDocument.Enabled = myStockUOMConversion.Action != StockUOMConversionAction.View;
            this.barBtnSaveInKIV.Enabled = myStockUOMConversion.Action != StockUOMConversionAction.View;
        }

        /// <summary>
        /// Pending edits are committed first so the copied XML matches what is on screen.
        /// </summary>
        private void barItemCopyWholeDocument_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (!EndDocumentEdit())
            {
                return;
            }
            ClipboardHelper.SetDataObject(myStockUOMConversion.ExportAsXml());
        }

        private void barItemCopySelectedDetails_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (!EndGridEdit())
            {
                return;
            }
            ClipboardHelper.SetDataObject(GetSelectedDetailsXml());
        }

        /// <summary>
        /// Reading the clipboard can fail while another program holds it, and the user is then
        /// asked to try again. Only Unicode text is read: it is tried as XML first, and on an
        /// XmlException as tab-delimited text. A false result shows an invalid-format message, and
        /// other formats are ignored.
        /// </summary>
        private void PasteFromClipboard(bool wholeDocument)
        {
            IDataObject dataObject;
            try
            {
                dataObject = Clipboard.GetDataObject();
            }
            catch (Exception ex)
            {
                AppMessage.ShowErrorMessage(this, ex.Message + StockUOMConversionStringId.ErrorMessage_TryAgain.Text());
                return;
            }

            if (dataObject.GetDataPresent(DataFormats.UnicodeText))
            {
                string text = (string)dataObject.GetData(DataFormats.UnicodeText);
                this.gridViewStockDetail.BeginUpdate();
                try
                {
                    myStockUOMConversion.ImportFromXml(text, wholeDocument);
                }
                catch (System.Xml.XmlException)
                {
                    try
                    {
                        if (!myStockUOMConversion.ImportFromTabDelimitedText(text, wholeDocument))
                        {
                            AppMessage.ShowMessage(this, StockUOMConversionStringId.ShowMessage_InvalidTextFormat.Text());
                        }
                    }
                    catch (DataAccessException ex)
                    {
                        AppMessage.ShowErrorMessage(this, ex.Message);
                    }
                }
                finally
                {
                    this.gridViewStockDetail.EndUpdate();
                }
            }
        }

        private void PasteWholeDocument()
        {
            this.PasteFromClipboard(true);
        }

        private void barItemPasteWholeDocument_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (!EndDocumentEdit())
            {
                return;
            }
            ExecuteWithPauseUndo(new MethodInvoker(PasteWholeDocument));
        }

        private void PasteItemDetailOnly()
        {
            this.PasteFromClipboard(false);
        }

        private void barItemPasteItemDetailOnly_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (!EndGridEdit())
            {
                return;
            }
            ExecuteWithPauseUndo(new MethodInvoker(PasteItemDetailOnly));
        }

        private void barSubItem2_Popup(object sender, EventArgs e)
        {
            this.barItemCopyFrom.Enabled = myStockUOMConversion.Action != StockUOMConversionAction.View;
        }

        /// <summary>
        /// Loads the document picked in the search window and imports all of it into the current
        /// document, then runs the AfterCopyFromOtherDocument hooks with both documents. Cancelling
        /// the search changes nothing.
        /// </summary>
        private void CopyFromStock()
        {
            StockUOMConversion fromDoc;

            using (FormStockUOMConversionSearch searchForm = new FormStockUOMConversionSearch(myStockUOMConversion.Command, myDBSetting, "Copy from other Stock UOM Conversion", false))
            {
                if (searchForm.ShowDialog(this) == DialogResult.OK)
                {
                    long fromDocKey = searchForm.SelectedDocKeys[0];
                    fromDoc = myStockUOMConversion.Command.Edit(fromDocKey);
                    myStockUOMConversion.ImportFromDataSet(fromDoc.StockUOMConversionDataSet, true);

                    AfterCopyFromOtherDocumentEventArgs e = new AfterCopyFromOtherDocumentEventArgs(myStockUOMConversion, fromDoc);
                    myScriptObject.RunMethod("AfterCopyFromOtherDocument", new Type[] { e.GetType() }, new object[] { e });
                    myStockUOMConversion.ScriptObject.RunMethod("AfterCopyFromOtherDocument", new Type[] { e.GetType() }, new object[] { e });
                }
            }
        }

        private void barItemCopyFrom_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (!EndDocumentEdit())
            {
                return;
            }
            ExecuteWithPauseUndo(new MethodInvoker(CopyFromStock));
        }

        /// <summary>
        /// Needs the new-document right. AddNew can return null, in which case nothing happens.
        /// Otherwise the current document's data is imported into the new one, the hooks run, and a
        /// separate entry window opens for it while this window stays unchanged.
        /// </summary>
        private void barItemCopyTo_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (!EndDocumentEdit())
            {
                return;
            }
            try
            {
                if (!myUserAuthentication.AccessRight.IsAccessible("STK_UConv_NEW", true))
                {
                    return;
                }

                StockUOMConversion doc = myStockUOMConversion.Command.AddNew();
                if (doc != null)
                {
                    doc.ImportFromDataSet(this.myStockUOMConversion.StockUOMConversionDataSet, true);

                    AfterCopyToNewDocumentEventArgs ex = new AfterCopyToNewDocumentEventArgs(doc, myStockUOMConversion);
                    myScriptObject.RunMethod("AfterCopyToNewDocument", new Type[] { ex.GetType() }, new object[] { ex });
                    myStockUOMConversion.ScriptObject.RunMethod("AfterCopyToNewDocument", new Type[] { ex.GetType() }, new object[] { ex });

                    FormStockUOMConversionCmd.StartEntryForm(doc);
                }
            }
            catch (AppException ex)
            {
                AppMessage.ShowErrorMessage(ex.Message);
            }
        }

        /// <summary>
        /// Does nothing in View mode; the wait cursor is restored in finally whatever the undo
        /// does.
        /// </summary>
        private void iUndoMaster_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (myStockUOMConversion.Action == StockUOMConversionAction.View)
            {
                return;
            }

            Cursor previousCurosr = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                myMasterRecordUndo.Undo();
            }
            finally
            {
                Cursor.Current = previousCurosr;
            }
        }

        /// <summary>
        /// Grid redraw is suspended around the undo so the restored rows repaint once.
        /// </summary>
        private void sbtnUndo_Click(object sender, EventArgs e)
        {
            if (myStockUOMConversion.Action == StockUOMConversionAction.View)
            {
                return;
            }

            Cursor previousCurosr = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                this.gridViewStockDetail.BeginUpdate();
                myDetailRecordUndo.Undo();
                this.gridViewStockDetail.EndUpdate();
            }
            finally
            {
                Cursor.Current = previousCurosr;
            }
        }

        private void sbtnSelectAll_Click(object sender, EventArgs e)
        {
            this.gridViewStockDetail.SelectAll();
            this.myGridControl.Focus();
        }

        private void RangeSet()
        {
            FormStockUOMConversionRangeSet.RangeSet(this, gridViewStockDetail, myDBSetting);
        }

        private void sbtnRangeSet_Click(object sender, EventArgs e)
        {
            ExecuteWithPauseUndo(new MethodInvoker(RangeSet));
        }

        private void gridViewStockDetail_SelectionChanged(object sender, DevExpress.Data.SelectionChangedEventArgs e)
        {
            if (myStockUOMConversion == null) return;

            bool isViewMode = myStockUOMConversion.Action == StockUOMConversionAction.View;
            sbtnRangeSet.Enabled = !isViewMode && gridViewStockDetail.SelectedRowsCount > 0;
        }

        private void iEditMRU_ItemClick(object sender, ItemClickEventArgs e)
        {
            myMRUHelper.EditMRUItems();
        }

        /// <summary>
        /// Pauses capture on both undo managers, runs the action, then resumes. A state is saved
        /// only when capture is actually running again after the resume, so a change made while
        /// capture is still paused is not saved as its own step. DataAccessException is shown; any
        /// other exception propagates after the cleanup.
        /// </summary>
        private void ExecuteWithPauseUndo(MethodInvoker sDelegate)
        {
            Cursor previousCurosr = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;
            if (this.myMasterRecordUndo != null)
            {
                myMasterRecordUndo.PauseCapture();
            }
            if (this.myDetailRecordUndo != null)
            {
                myDetailRecordUndo.PauseCapture();
            }
            try
            {
                sDelegate();
            }
            catch (DataAccessException ex)
            {
                AppMessage.ShowErrorMessage(this, ex.Message);
            }
            finally
            {
                if (this.myMasterRecordUndo != null)
                {
                    myMasterRecordUndo.ResumeCapture();
                    if (!myMasterRecordUndo.IsPauseCapture())
                    {
                        myMasterRecordUndo.SaveState();
                    }
                }
                if (this.myDetailRecordUndo != null)
                {
                    myDetailRecordUndo.ResumeCapture();
                    if (!myDetailRecordUndo.IsPauseCapture())
                    {
                        myDetailRecordUndo.SaveState();
                    }
                }
                Cursor.Current = previousCurosr;
            }
        }

        /// <summary>
        /// Runs only right after a popup choice was accepted: the grid edit is committed at once,
        /// so the row takes the code without the user leaving the cell, and the flag is cleared.
        /// </summary>
        private void repItemLkEdt_ItemCode_EditValueChanged(object sender, EventArgs e)
        {
            if (myItemCodeFromPopup)
            {
                this.EndGridEdit();
                myItemCodeFromPopup = false;
            }
        }

        /// <summary>
        /// Stores the chosen format on the document, then rebuilds the caption because the
        /// next-number preview depends on the format.
        /// </summary>
        private void luEdtDocNoFormat_EditValueChanged(object sender, EventArgs e)
        {
            if (myStockUOMConversion != null)
            {
                myStockUOMConversion.DocNoFormatName = luEdtDocNoFormat.Text;
            }
            SetWindowCaption();
        }

        private void repItemLkEdt_ItemCode_CloseUp(object sender, DevExpress.XtraEditors.Controls.CloseUpEventArgs e)
        {
            if (e.AcceptValue)
            {
                myItemCodeFromPopup = true;
            }
        }

        private void FormStockUOMConversionEntry_Deactivate(object sender, EventArgs e)
        {
            myHasDeactivated = true;
        }

        private void repItemLkEdt_ItemBatch_QueryPopUp(object sender, CancelEventArgs e)
        {
            FilterItemBatch();
        }

        /// <summary>
        /// The save buttons carry DialogResult OK, so a failed save resets DialogResult to None to
        /// keep a modal window open; a successful save either starts a new document or closes.
        /// </summary>
        private void sbtnSave_Click(object sender, EventArgs e)
        {
            if (Save(SaveDocumentAction.Normal))
            {
                CheckContinueToNewDocument();
            }
            else
            {
                this.DialogResult = DialogResult.None;
            }
        }

        private void sbtnSavePreview_Click(object sender, EventArgs e)
        {
            if (Save(SaveDocumentAction.Preview))
            {
                CheckContinueToNewDocument();
            }
            else
            {
                this.DialogResult = DialogResult.None;
            }
        }

        private void sbtnSavePrint_Click(object sender, EventArgs e)
        {
            if (Save(SaveDocumentAction.Print))
            {
                CheckContinueToNewDocument();
            }
            else
            {
                this.DialogResult = DialogResult.None;
            }
        }

        /// <summary>
        /// Starts a new document only when the checkbox is shown and checked and the form was not
        /// opened from sales. If AddNew returns null, the form stays open on the saved document;
        /// otherwise the new document is bound in place and the description gets focus.
        /// </summary>
        private void CheckContinueToNewDocument()
        {
            if (this.chkedtNextRecord.Visible && this.chkedtNextRecord.Checked && !this.callFromSales)
            {
                StockUOMConversion newStockUOMConversion = myStockUOMConversion.Command.AddNew();
                if (newStockUOMConversion != null)
                {
                    this.SetStockUOMConversion(newStockUOMConversion);
                    this.FocusFirstControl();
                }
            }
            else
            {
                this.Close();
            }
        }

        /// <summary>
        /// Draws a hint text in the grid when it has no rows.
        /// </summary>
        private void gridViewStockDetail_CustomDrawEmptyForeground(object sender, DevExpress.XtraGrid.Views.Base.CustomDrawEventArgs e)
        {
            GridViewUtils.DefaultDrawEmptyForeground(e, StockUOMConversionStringId.Code_StockUOMConversion.Text());
        }

        /// <summary>
        /// Commits edits, then writes a temp copy with the given reason. On success the KIV flag
        /// makes the next close skip the prompt and keep the temp copy; it returns false when edits
        /// fail, another temp write is running, or an AppException occurs.
        /// </summary>
        public bool SaveToKIVFolder(string saveReason)
        {
            if (!EndDocumentEdit())
            {
                return false;
            }
            try
            {
                bool saveSucceed = SaveTempDocument(saveReason);
                if (saveSucceed)
                {
                    mySaveInKIV = true;
                }
                return saveSucceed;
            }
            catch (AppException ex)
            {
                AppMessage.ShowErrorMessage(ex.Message);
                return false;
            }
        }

        /// <summary>
        /// Declines and returns false while another temp-document operation is counted. The counter
        /// is raised around the write and lowered in finally without going below zero, and the
        /// write itself can still throw to the caller.
        /// </summary>
        private bool SaveTempDocument(string saveReason)
        {
            if (myInProcessTempDocument > 0)
            {
                return false;
            }

            lock (this)
            {
                myInProcessTempDocument++;
                try
                {
                    myStockUOMConversion.SaveToTempDocument(saveReason);
                }
                finally
                {
                    if (myInProcessTempDocument > 0)
                    {
                        myInProcessTempDocument--;
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Raises the same counter, so an auto-save tick that arrives during the delete is refused.
        /// </summary>
        private void DeleteTempDocument()
        {
            lock (this)
            {
                myInProcessTempDocument++;
                try
                {
                    TempDocument.Delete(myDBSetting, myStockUOMConversion.DocKey);
                }
                finally
                {
                    if (myInProcessTempDocument > 0)
                    {
                        myInProcessTempDocument--;
                    }
                }
            }
        }

        /// <summary>
        /// Closing right after the save goes through Closing with the KIV flag set, so no save
        /// prompt appears.
        /// </summary>
        private void barBtnSaveInKIV_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (SaveToKIVFolder("K.I.V."))
            {
                this.Close();
            }
        }

        /// <summary>
        /// Saves a temp copy only when the form is visible, editable, auto-save is enabled in the
        /// settings and not blocked by the counter. Failures are written to the error log and never
        /// shown, so auto-save does not interrupt the user.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            if (this.Visible
                    && myStockUOMConversion.Action != StockUOMConversionAction.View
                    && TempDocumentSetting.Default.EnableAutoSave
                    && !IsAutoSaveDisabled())
            {
                try
                {
                    SaveTempDocument("Auto-save");
                }
                catch (Exception ex)
                {
                    StandardExceptionHandler.WriteExceptionToErrorLog(ex);
                }
            }
        }

        /// <summary>
        /// Moves through saved documents in View mode by DocNo. A null result, for example Next on
        /// the last document, leaves the current one in place, and an AppException is shown without
        /// changing anything.
        /// </summary>
        private void navigator_ButtonClick(object sender, CYDETOR.Controls.NavigatorButtonClickEventArgs e)
        {
            StockUOMConversion newDocument = null;
            try
            {
                if (e.ButtonType == CYDETOR.Controls.NavigatorButtonType.First)
                {
                    newDocument = myStockUOMConversion.Command.ViewFirst();
                }
                else if (e.ButtonType == CYDETOR.Controls.NavigatorButtonType.Prev)
                {
                    newDocument = myStockUOMConversion.Command.ViewPrev((string)myStockUOMConversion.DocNo);
                }
                else if (e.ButtonType == CYDETOR.Controls.NavigatorButtonType.Next)
                {
                    newDocument = myStockUOMConversion.Command.ViewNext((string)myStockUOMConversion.DocNo);
                }
                else if (e.ButtonType == CYDETOR.Controls.NavigatorButtonType.Last)
                {
                    newDocument = myStockUOMConversion.Command.ViewLast();
                }
            }
            catch (AppException ex)
            {
                AppMessage.ShowErrorMessage(ex.Message);
                return;
            }

            if (newDocument != null)
            {
                this.SetStockUOMConversion(newDocument);
            }
        }

        /// <summary>
        /// Uses the same right and printed-document checks as save-and-preview, but also fills the
        /// email and fax info and passes the button's default report. Tag gets the hook arguments
        /// before the preview, so the print and export checks can read them.
        /// </summary>
        private void previewButton_Preview(object sender, CYDETOR.TelroNex.Controls.PrintEventArgs e)
        {
            if (!myUserAuthentication.AccessRight.IsAccessible("STK_UConv_DOC_REPORT_PREVIEW", this))
            {
                return;
            }

            if (SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight
                && myStockUOMConversion.PrintCount > 0)
            {
                if (!myUserAuthentication.AccessRight.IsAccessible("STK_UConv_PRINTED_PREVIEW", this, BaseStringId.PromptToEnterAdminPassword_PrintPreviewPrintedDocument.Text()))
                {
                    return;
                }
            }

            ReportInfo reportInfo = new ReportInfo
            (
                StockUOMConversionString.StockUOMConversion.Text(this.myStockUOMConversion.DocNo),
                "STK_UConv_DOC_REPORT_PRINT",
                "STK_UConv_DOC_REPORT_EXPORT",
                ""
            );
            reportInfo.DocType = "UC";
            reportInfo.DocKey = myStockUOMConversion.DocKey;
            reportInfo.UpdatePrintCountTableName = "UOMConv";
            reportInfo.CheckBeforePrintEvent += new CheckBeforeEventHandler(CheckBeforePrint);
            reportInfo.CheckBeforeExportEvent += new CheckBeforeEventHandler(CheckBeforeExport);
            reportInfo.EmailAndFaxInfo = StockUOMConversionCommand.GetEmailAndFaxInfo(myStockUOMConversion.DocKey, myDBSetting);

            BeforePreviewDocumentEventArgs ex = new BeforePreviewDocumentEventArgs(reportInfo.EmailAndFaxInfo, reportInfo.DocKey, myDBSetting);
            myScriptObject.RunMethod("BeforePreviewDocument", new Type[] { ex.GetType() }, new object[] { ex });
            myStockUOMConversion.ScriptObject.RunMethod("BeforePreviewDocument", new Type[] { ex.GetType() }, new object[] { ex });

            reportInfo.Tag = ex;
            ReportTool.PreviewReport
            (
                "Stock UOM Conversion Document",
                myStockUOMConversion.Command.GetReportDataSource(myStockUOMConversion.DocKey),
                myDBSetting,
                e.DefaultReport,
                false,
                this.myStockUOMConversion.Command.ReportOption,
                reportInfo
            );

        }

        /// <summary>
        /// Prints with the same right and printed-document checks; unlike preview, no script hook
        /// runs before printing.
        /// </summary>
        private void printButton_Print(object sender, CYDETOR.TelroNex.Controls.PrintEventArgs e)
        {
            if (!myUserAuthentication.AccessRight.IsAccessible("STK_UConv_DOC_REPORT_PRINT", this))
            {
                return;
            }

            if (SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight
                && myStockUOMConversion.PrintCount > 0)
            {
                if (!myUserAuthentication.AccessRight.IsAccessible("STK_UConv_PRINTED_PRINT", this, BaseStringId.PromptToEnterAdminPassword_PrintPrintedDocument.Text()))
                {
                    return;
                }
            }

            ReportInfo reportInfo = new ReportInfo
            (
                StockUOMConversionString.StockUOMConversion.Text(this.myStockUOMConversion.DocNo),
                "STK_UConv_DOC_REPORT_PRINT",
                "STK_UConv_DOC_REPORT_EXPORT",
                ""
            );
            reportInfo.DocType = "UC";
            reportInfo.DocKey = myStockUOMConversion.DocKey;
            reportInfo.UpdatePrintCountTableName = "UOMConv";
            reportInfo.EmailAndFaxInfo = StockUOMConversionCommand.GetEmailAndFaxInfo(myStockUOMConversion.DocKey, myDBSetting);

            ReportTool.PrintReport
            (
                "Stock UOM Conversion Document",
                myStockUOMConversion.Command.GetReportDataSource(myStockUOMConversion.DocKey),
                myDBSetting,
                e.DefaultReport,
                this.myStockUOMConversion.Command.ReportOption,
                reportInfo
            );
        }

        /// <summary>
        /// Also wired to the date editor's Validated event, since the caption depends on both the
        /// number and the date.
        /// </summary>
        private void txtEdtStockUOMConversionNo_Validated(object sender, EventArgs e)
        {
            SetWindowCaption();
        }

        /// <summary>
        /// Adds a row through the add button; if the row count did not change, for example because
        /// the current edit failed validation, the scan is ignored. Otherwise each scanned value
        /// that is present is written into the focused new row, with the quantity going into
        /// FromQty as a decimal.
        /// </summary>
        private void scanBarcodeControl1_OnBarCodeInput(object sender, BarCodeInputEventArgs e)
        {
            int detailCount = this.myStockUOMConversion.DataTableDetail.Rows.Count;
            this.sbtnAddDTL.PerformClick();
            if (this.myStockUOMConversion.DataTableDetail.Rows.Count == detailCount)
            {
                return;
            }

            if (e.ItemCode != null)
            {
                this.gridViewStockDetail.SetFocusedRowCellValue(this.colItemCode, e.ItemCode.ToString());
            }

            if (e.UOM != null)
            {
                this.gridViewStockDetail.SetFocusedRowCellValue(this.colFromUOM, e.UOM.ToString());
            }

            if (e.BatchNo != null)
            {
                this.gridViewStockDetail.SetFocusedRowCellValue(colBatchNo, e.BatchNo.ToString());
            }

            if (e.Qty != null)
            {
                this.gridViewStockDetail.SetFocusedRowCellValue(colFromQty, (decimal)e.Qty);
            }
        }

        /// <summary>
        /// Ctrl+Down or F4 opens the number-format list, but only while that lookup is visible.
        /// </summary>
        private void txtEdtStockUOMConversionNo_KeyDown(object sender, KeyEventArgs e)
        {
            if ((e.Control && e.KeyCode == Keys.Down) || e.KeyCode == Keys.F4)
            {
                if (this.luEdtDocNoFormat.Visible)
                {
                    this.luEdtDocNoFormat.ShowPopup();
                    this.luEdtDocNoFormat.Focus();
                    e.Handled = true;
                }
            }
        }

        /// <summary>
        /// Runs each time the form becomes visible: the bottom buttons are arranged for the current
        /// visibility, then the OnFormShow hooks run.
        /// </summary>
        private void FormStockUOMConversionEntry_VisibleChanged(object sender, EventArgs e)
        {
            if (Visible)
            {
                AdjustBottomButtons();

                FormShowEventArgs ex = new FormShowEventArgs(this, myStockUOMConversion);
                myScriptObject.RunMethod("OnFormShow", new Type[] { ex.GetType() }, new object[] { ex });
                myStockUOMConversion.ScriptObject.RunMethod("OnFormShow", new Type[] { ex.GetType() }, new object[] { ex });
            }
        }

        /// <summary>
        /// Runs only the OnSwitchToEditMode hooks; the control changes happen in SetControlState.
        /// </summary>
        private void SwitchToEditMode()
        {
            if (myStockUOMConversion != null)
            {
                FormEventArgs ex = new FormEventArgs(this, myStockUOMConversion);
                myScriptObject.RunMethod("OnSwitchToEditMode", new Type[] { ex.GetType() }, new object[] { ex });
                myStockUOMConversion.ScriptObject.RunMethod("OnSwitchToEditMode", new Type[] { ex.GetType() }, new object[] { ex });
            }
        }

        /// <summary>
        /// Needs Tag to hold the preview hook arguments, since a script may refuse printing through
        /// AllowPrint. The print count is read from the database by DocKey, not from the document's
        /// in-memory PrintCount.
        /// </summary>
        private bool CheckBeforePrint(ReportInfo reportInfo)
        {
            if (!((BeforePreviewDocumentEventArgs)reportInfo.Tag).AllowPrint)
            {
                return false;
            }

            if (SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight
                && DocumentHelper.GetDocumentPrintCount(myDBSetting, "UOMConv", reportInfo.DocKey) > 0)
            {
                if (!myUserAuthentication.AccessRight.IsAccessible("STK_UConv_PRINTED_PRINT", this, BaseStringId.PromptToEnterAdminPassword_PrintPrintedDocument.Text()))
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Same pattern as CheckBeforePrint, using AllowExport and the printed-export right.
        /// </summary>
        private bool CheckBeforeExport(ReportInfo reportInfo)
        {
            if (!((BeforePreviewDocumentEventArgs)reportInfo.Tag).AllowExport)
            {
                return false;
            }

            if (SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight
                && DocumentHelper.GetDocumentPrintCount(myDBSetting, "UOMConv", reportInfo.DocKey) > 0)
            {
                if (!myUserAuthentication.AccessRight.IsAccessible("STK_UConv_PRINTED_EXPORT", this, BaseStringId.PromptToEnterAdminPassword_ExportPrintedDocument.Text()))
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Nested blocking works by counting: for example Save raises the counter to 1, a timer
        /// tick sees auto-save as disabled, and the finally block lowers it back to 0.
        /// </summary>
        private void DisableAutoSave()
        {
            myDisableAutoSaveCounter++;
        }

        /// <summary>
        /// Never lowers the counter below zero, so an extra enable call does no harm.
        /// </summary>
        private void EnableAutoSave()
        {
            if (myDisableAutoSaveCounter > 0)
            {
                myDisableAutoSaveCounter--;
            }
        }

        private bool IsAutoSaveDisabled()
        {
            return myDisableAutoSaveCounter > 0;
        }

        #endregion

        /// <summary>
        /// Checks typed item codes only when the lookup editor is off; null, DBNull and empty
        /// values pass unchecked. A code that is valid and active is accepted as is. Otherwise no
        /// partial match is an error, exactly one match replaces the typed text with that full
        /// code, and several matches open a chooser whose cancel leaves the cell invalid.
        /// </summary>
        private void gridViewStockDetail_ValidatingEditor(object sender, DevExpress.XtraEditors.Controls.BaseContainerValidateEditorEventArgs e)
        {
            if (sender == null)
            {
                return;
            }

            if (e.Value == null || e.Value == DBNull.Value)
            {
                return;
            }

            GridView gridView = sender as GridView;
            mySkipExecuteFormActivated = true;//Prevent the form being re-activated after the MsgBox being closed, but skip reseting LookupEdit UOM
            try
            {
                if (gridView.FocusedColumn.FieldName == "ItemCode" && !myUseLookupEditToInputItemCode)
                {
                    if (e.Value.ToString().Length > 0 && !FormPartialMatchItemCode.IsValidAndActiveItemCode(myDBSetting, e.Value.ToString()))
                    {
                        DataTable matchTable = FormPartialMatchItemCode.GetPartialMatchItemCode(myDBSetting, e.Value.ToString());
                        if (matchTable == null ||  matchTable.Rows.Count == 0)
                        {
                            e.ErrorText = FormPartialMatchItemCodeStringId.ErrorMessage_InvalidOrInactiveItemCode.Text();
                            AppMessage.ShowErrorMessage(e.ErrorText);
                            e.Valid = false;
                        }
                        else if (matchTable.Rows.Count == 1)
                        {
                            e.Value = matchTable.Rows[0]["ItemCode"].ToString();
                        }
                        else
                        {
                            using (FormPartialMatchItemCode formPartialMatchItemCode = new FormPartialMatchItemCode(myDBSetting, matchTable, e.Value.ToString(), true))
                            {
                                if (formPartialMatchItemCode.ShowDialog() == DialogResult.OK)
                                {
                                    e.Value = formPartialMatchItemCode.SelectedItemCode;
                                }
                                else
                                {
                                    e.ErrorText = FormPartialMatchItemCodeStringId.ErrorMessage_InvalidOrInactiveItemCode.Text();
                                    e.Valid = false;
                                }
                            }
                        }
                    }
                }
            }
            finally
            {
                mySkipExecuteFormActivated = false;
            }
        }

        /// <summary>
        /// A date outside the open fiscal range sets an error showing the allowed range, or a
        /// no-open-fiscal-year message when no range exists. It cancels leaving the editor and
        /// records the failure so EndDocumentEdit also refuses.
        /// </summary>
        private void dateEdtDate_Validating(object sender, CancelEventArgs e)
        {
            if (myStockUOMConversion.Command == null) return;

            DevExpress.XtraEditors.DateEdit edit = sender as DevExpress.XtraEditors.DateEdit;
            FiscalYear fiscalYear = FiscalYear.GetOrCreate(myDBSetting);
            if (!fiscalYear.IsValidTransactionDate(edit.DateTime))
            {
                DateTime minDate, maxDate;
                if (fiscalYear.GetValidTransactionDateRange(out minDate, out maxDate))
                {
                    edit.ErrorText = InvoicingStringId.FormInvoiceEntry_DateMustBeWithinRange.Text(myStockUOMConversion.Command.GeneralSetting.FormatDate(minDate),
                        myStockUOMConversion.Command.GeneralSetting.FormatDate(maxDate));
                }
                else
                {
                    edit.ErrorText = InvoicingStringId.FormInvoiceEntry_NoFiscalYearIsOpened.Text();
                }
                e.Cancel = true;
                myLastValidationSuccess = false;
            }
            else
            {
                myLastValidationSuccess = true;
            }
        }

        /// <summary>
        /// Copies the document as tab-delimited text after committing the current grid edit, then
        /// tells the user it can be pasted in a spreadsheet program.
        /// </summary>
        private void barItemCopyAsTabDelimitedText_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (!EndGridEdit())
            {
                return;
            }
            ClipboardHelper.SetDataObject(myStockUOMConversion.ExportAsTabDelimiterText());
            AppMessage.ShowInformationMessage(StockUOMConversionStringId.InfoMessage_SwitchToExcelToPaste.Text());
        }

        /// <summary>
        /// Filter option stored in the form's Tag; it names the grid to handle and the tab pages to
        /// skip, and decides which rows may be removed.
        /// </summary>
        private class MyFilterOption : CYDETOR.Application.EnterKeyMessageFilter.FilterOption
        {
            private StockUOMConversion myDocument;

            public StockUOMConversion Document
            {
                get { return myDocument; }
                set { myDocument = value; }
            }

            public MyFilterOption()
                : base()
            {
                this.AddGridControl("myGridControl");
                this.SetNoFilterTabPage("tabPageExternalLink");
                this.SetNoFilterTabPage("tabPageNote");
            }

            /// <summary>
            /// Never allows deletion in View mode; otherwise only rows with no item code and an
            /// empty description qualify, the same test Save uses to drop a trailing blank row.
            /// </summary>
            protected override bool CanDelete(DataRow row)
            {
                if (myDocument != null && myDocument.Action == StockUOMConversionAction.View)
                {
                    return false;
                }

                return row["ItemCode"] == DBNull.Value && row["Description"].ToString().Length == 0;
            }
        }

        /// <summary>
        /// The timer stops itself, so it fires once per completed search.
        /// </summary>
        private void timer2_Tick(object sender, EventArgs e)
        {
            //Release Item Search UI because the cache may has changed and need reload
            timer2.Stop();

            if (myFormItemSearch != null)
            {
                this.myFormItemSearch.Dispose();
                this.myFormItemSearch = null;
            }
        }

        /// <summary>
        /// Lookup handlers are unlinked before the components container is disposed; the flag stops
        /// a second Dispose from unlinking again.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (!myHasUnlinkLookupEditEventHandlers)
            {
                UnlinkLookupEditEventHandlers();
                myHasUnlinkLookupEditEventHandlers = true;
            }

            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates every control, applies localized resources and wires the event handlers. Notable
        /// settings: key preview and drops are enabled on the form, the cancel button is the form's
        /// CancelButton, the save buttons return OK, the grid allows multi-select without sorting
        /// or filtering, Description and ToQty cannot be edited, timer1 starts at 10000 ms until
        /// replaced, and timer2 runs 300000 ms.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormStockUOMConversionEntry));
            this.panelHeader = new DevExpress.XtraEditors.PanelControl();
            this.labelDocTypeCreated = new System.Windows.Forms.Label();
            this.lblCancelled = new System.Windows.Forms.Label();
            this.dateEdtDate = new DevExpress.XtraEditors.DateEdit();
            this.txtEdtStockUOMConversionNo = new DevExpress.XtraEditors.TextEdit();
            this.lblStockUOMConversionNo = new System.Windows.Forms.Label();
            this.lblDate = new System.Windows.Forms.Label();
            this.lblDescription = new System.Windows.Forms.Label();
            this.mruEdtDescription = new DevExpress.XtraEditors.MRUEdit();
            this.luEdtDocNoFormat = new DevExpress.XtraEditors.LookUpEdit();
            this.sbtnInsertBefore = new DevExpress.XtraEditors.SimpleButton();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.sbtnAddDTL = new DevExpress.XtraEditors.SimpleButton();
            this.sbtnDeleteDTL = new DevExpress.XtraEditors.SimpleButton();
            this.sbtnDown = new DevExpress.XtraEditors.SimpleButton();
            this.sbtnUp = new DevExpress.XtraEditors.SimpleButton();
            this.panel2 = new DevExpress.XtraEditors.PanelControl();
            this.btnPrint = new CYDETOR.TelroNex.Controls.PrintButton();
            this.btnPreview = new CYDETOR.TelroNex.Controls.PreviewButton();
            this.sbtnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.sbtnEdit = new DevExpress.XtraEditors.SimpleButton();
            this.sbtnSavePreview = new DevExpress.XtraEditors.SimpleButton();
            this.sbtnCancelDoc = new DevExpress.XtraEditors.SimpleButton();
            this.navigator = new CYDETOR.Controls.Navigator();
            this.sbtnDelete = new DevExpress.XtraEditors.SimpleButton();
            this.sbtnSave = new DevExpress.XtraEditors.SimpleButton();
            this.sbtnSavePrint = new DevExpress.XtraEditors.SimpleButton();
            this.chkedtNextRecord = new DevExpress.XtraEditors.CheckEdit();
            this.tabControl1 = new DevExpress.XtraTab.XtraTabControl();
            this.tabPageMain = new DevExpress.XtraTab.XtraTabPage();
            this.myGridControl = new DevExpress.XtraGrid.GridControl();
            this.gridViewStockDetail = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colSeq = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colItemCode = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repItemLkEdt_ItemCode = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.colDescription = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colLocation = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repItemLkEdt_Location = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.colBatchNo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repItemLkEdt_ItemBatch = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.colProjNo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repItemLkEdt_ProjNo = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.colDeptNo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repItemLkEdt_Dept = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.colFromQty = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colFromUOM = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repItemLkEdt_ItemUOM = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.colToUOM = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colToQty = new DevExpress.XtraGrid.Columns.GridColumn();
            this.panel3 = new DevExpress.XtraEditors.PanelControl();
            this.panel5 = new DevExpress.XtraEditors.PanelControl();
            this.sbtnSelectAll = new DevExpress.XtraEditors.SimpleButton();
            this.sbtnUndo = new DevExpress.XtraEditors.SimpleButton();
            this.sbtnRangeSet = new DevExpress.XtraEditors.SimpleButton();
            this.sbtnItemSearch = new DevExpress.XtraEditors.SimpleButton();
            this.scanBarcodeControl1 = new ScanBarcodeControl();
            this.tabPageNote = new DevExpress.XtraTab.XtraTabPage();
            this.memoEdtNote = new CYDETOR.Controls.MemoEdit();
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.barManager1 = new DevExpress.XtraBars.BarManager(this.components);
            this.bar1 = new DevExpress.XtraBars.Bar();
            this.barSubItem1 = new DevExpress.XtraBars.BarSubItem();
            this.barItemCopyWholeDocument = new DevExpress.XtraBars.BarButtonItem();
            this.barItemCopySelectedDetails = new DevExpress.XtraBars.BarButtonItem();
            this.barItemCopyAsTabDelimitedText = new DevExpress.XtraBars.BarButtonItem();
            this.barItemPasteWholeDocument = new DevExpress.XtraBars.BarButtonItem();
            this.barItemPasteItemDetailOnly = new DevExpress.XtraBars.BarButtonItem();
            this.iUndoMaster = new DevExpress.XtraBars.BarButtonItem();
            this.iEditMRU = new DevExpress.XtraBars.BarButtonItem();
            this.barBtnSaveInKIV = new DevExpress.XtraBars.BarButtonItem();
            this.barSubItem2 = new DevExpress.XtraBars.BarSubItem();
            this.barItemCopyFrom = new DevExpress.XtraBars.BarButtonItem();
            this.barItemCopyTo = new DevExpress.XtraBars.BarButtonItem();
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.timer2 = new System.Windows.Forms.Timer(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.panelHeader)).BeginInit();
            this.panelHeader.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dateEdtDate.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEdtDate.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtEdtStockUOMConversionNo.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mruEdtDescription.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.luEdtDocNoFormat.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panel2)).BeginInit();
            this.panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtNextRecord.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabControl1)).BeginInit();
            this.tabControl1.SuspendLayout();
            this.tabPageMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.myGridControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewStockDetail)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repItemLkEdt_ItemCode)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repItemLkEdt_Location)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repItemLkEdt_ItemBatch)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repItemLkEdt_ProjNo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repItemLkEdt_Dept)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repItemLkEdt_ItemUOM)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panel3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panel5)).BeginInit();
            this.panel5.SuspendLayout();
            this.tabPageNote.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).BeginInit();
            this.SuspendLayout();
            // 
            // panelHeader
            // 
            resources.ApplyResources(this.panelHeader, "panelHeader");
            this.panelHeader.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelHeader.Controls.Add(this.labelDocTypeCreated);
            this.panelHeader.Controls.Add(this.lblCancelled);
            this.panelHeader.Controls.Add(this.dateEdtDate);
            this.panelHeader.Controls.Add(this.txtEdtStockUOMConversionNo);
            this.panelHeader.Controls.Add(this.lblStockUOMConversionNo);
            this.panelHeader.Controls.Add(this.lblDate);
            this.panelHeader.Controls.Add(this.lblDescription);
            this.panelHeader.Controls.Add(this.mruEdtDescription);
            this.panelHeader.Controls.Add(this.luEdtDocNoFormat);
            this.panelHeader.Name = "panelHeader";
            this.panelHeader.MouseDown += new System.Windows.Forms.MouseEventHandler(this.panelHeader_MouseDown);
            // 
            // labelDocTypeCreated
            // 
            resources.ApplyResources(this.labelDocTypeCreated, "labelDocTypeCreated");
            this.labelDocTypeCreated.BackColor = System.Drawing.Color.Transparent;
            this.labelDocTypeCreated.Name = "labelDocTypeCreated";
            // 
            // lblCancelled
            // 
            resources.ApplyResources(this.lblCancelled, "lblCancelled");
            this.lblCancelled.BackColor = System.Drawing.Color.Transparent;
            this.lblCancelled.ForeColor = System.Drawing.Color.Red;
            this.lblCancelled.Name = "lblCancelled";
            // 
            // dateEdtDate
            // 
            resources.ApplyResources(this.dateEdtDate, "dateEdtDate");
            this.dateEdtDate.Name = "dateEdtDate";
            this.dateEdtDate.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("dateEdtDate.Properties.Buttons"))))});
            this.dateEdtDate.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("dateEdtDate.Properties.CalendarTimeProperties.Buttons"))))});
            this.dateEdtDate.Properties.NullDate = "";
            this.dateEdtDate.Validated += new System.EventHandler(this.txtEdtStockUOMConversionNo_Validated);
            // 
            // txtEdtStockUOMConversionNo
            // 
            resources.ApplyResources(this.txtEdtStockUOMConversionNo, "txtEdtStockUOMConversionNo");
            this.txtEdtStockUOMConversionNo.Name = "txtEdtStockUOMConversionNo";
            this.txtEdtStockUOMConversionNo.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtEdtStockUOMConversionNo_KeyDown);
            this.txtEdtStockUOMConversionNo.Validated += new System.EventHandler(this.txtEdtStockUOMConversionNo_Validated);
            // 
            // lblStockUOMConversionNo
            // 
            resources.ApplyResources(this.lblStockUOMConversionNo, "lblStockUOMConversionNo");
            this.lblStockUOMConversionNo.BackColor = System.Drawing.Color.Transparent;
            this.lblStockUOMConversionNo.Name = "lblStockUOMConversionNo";
            // 
            // lblDate
            // 
            resources.ApplyResources(this.lblDate, "lblDate");
            this.lblDate.BackColor = System.Drawing.Color.Transparent;
            this.lblDate.Name = "lblDate";
            // 
            // lblDescription
            // 
            resources.ApplyResources(this.lblDescription, "lblDescription");
            this.lblDescription.BackColor = System.Drawing.Color.Transparent;
            this.lblDescription.Name = "lblDescription";
            // 
            // mruEdtDescription
            // 
            resources.ApplyResources(this.mruEdtDescription, "mruEdtDescription");
            this.mruEdtDescription.Name = "mruEdtDescription";
            this.mruEdtDescription.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("mruEdtDescription.Properties.Buttons"))))});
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
            // sbtnInsertBefore
            // 
            this.sbtnInsertBefore.ImageIndex = 2;
            this.sbtnInsertBefore.ImageList = this.imageList1;
            this.sbtnInsertBefore.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            resources.ApplyResources(this.sbtnInsertBefore, "sbtnInsertBefore");
            this.sbtnInsertBefore.Name = "sbtnInsertBefore";
            this.sbtnInsertBefore.TabStop = false;
            this.sbtnInsertBefore.Click += new System.EventHandler(this.simpleButton1_Click);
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
            // sbtnAddDTL
            // 
            this.sbtnAddDTL.ImageIndex = 0;
            this.sbtnAddDTL.ImageList = this.imageList1;
            this.sbtnAddDTL.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            resources.ApplyResources(this.sbtnAddDTL, "sbtnAddDTL");
            this.sbtnAddDTL.Name = "sbtnAddDTL";
            this.sbtnAddDTL.TabStop = false;
            this.sbtnAddDTL.Click += new System.EventHandler(this.btnAdd_Click);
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
            // panel2
            // 
            this.panel2.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panel2.Controls.Add(this.btnPrint);
            this.panel2.Controls.Add(this.btnPreview);
            this.panel2.Controls.Add(this.sbtnCancel);
            this.panel2.Controls.Add(this.sbtnEdit);
            this.panel2.Controls.Add(this.sbtnSavePreview);
            this.panel2.Controls.Add(this.sbtnCancelDoc);
            this.panel2.Controls.Add(this.navigator);
            this.panel2.Controls.Add(this.sbtnDelete);
            this.panel2.Controls.Add(this.sbtnSave);
            this.panel2.Controls.Add(this.sbtnSavePrint);
            this.panel2.Controls.Add(this.chkedtNextRecord);
            resources.ApplyResources(this.panel2, "panel2");
            this.panel2.Name = "panel2";
            // 
            // btnPrint
            // 
            resources.ApplyResources(this.btnPrint, "btnPrint");
            this.btnPrint.Name = "btnPrint";
            this.btnPrint.ReportType = "";
            this.btnPrint.Print += new CYDETOR.TelroNex.Controls.PrintEventHandler(this.printButton_Print);
            // 
            // btnPreview
            // 
            resources.ApplyResources(this.btnPreview, "btnPreview");
            this.btnPreview.Name = "btnPreview";
            this.btnPreview.ReportType = "";
            this.btnPreview.Preview += new CYDETOR.TelroNex.Controls.PrintEventHandler(this.previewButton_Preview);
            // 
            // sbtnCancel
            // 
            resources.ApplyResources(this.sbtnCancel, "sbtnCancel");
            this.sbtnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.sbtnCancel.Name = "sbtnCancel";
            this.sbtnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // sbtnEdit
            // 
            resources.ApplyResources(this.sbtnEdit, "sbtnEdit");
            this.sbtnEdit.Name = "sbtnEdit";
            this.sbtnEdit.Click += new System.EventHandler(this.btnEdit_Click);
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
            // navigator
            // 
            resources.ApplyResources(this.navigator, "navigator");
            this.navigator.Name = "navigator";
            this.navigator.ButtonClick += new CYDETOR.Controls.NavigatorButtonClickEventHandler(this.navigator_ButtonClick);
            // 
            // sbtnDelete
            // 
            resources.ApplyResources(this.sbtnDelete, "sbtnDelete");
            this.sbtnDelete.Appearance.ForeColor = ((System.Drawing.Color)(resources.GetObject("sbtnDelete.Appearance.ForeColor")));
            this.sbtnDelete.Appearance.Options.UseForeColor = true;
            this.sbtnDelete.Name = "sbtnDelete";
            this.sbtnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            // 
            // sbtnSave
            // 
            resources.ApplyResources(this.sbtnSave, "sbtnSave");
            this.sbtnSave.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.sbtnSave.Name = "sbtnSave";
            this.sbtnSave.Click += new System.EventHandler(this.sbtnSave_Click);
            // 
            // sbtnSavePrint
            // 
            resources.ApplyResources(this.sbtnSavePrint, "sbtnSavePrint");
            this.sbtnSavePrint.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.sbtnSavePrint.Name = "sbtnSavePrint";
            this.sbtnSavePrint.Click += new System.EventHandler(this.sbtnSavePrint_Click);
            // 
            // chkedtNextRecord
            // 
            resources.ApplyResources(this.chkedtNextRecord, "chkedtNextRecord");
            this.chkedtNextRecord.Name = "chkedtNextRecord";
            this.chkedtNextRecord.Properties.Caption = resources.GetString("chkedtNextRecord.Properties.Caption");
            this.chkedtNextRecord.CheckedChanged += new System.EventHandler(this.chkedtNextRecord_CheckedChanged);
            // 
            // tabControl1
            // 
            resources.ApplyResources(this.tabControl1, "tabControl1");
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedTabPage = this.tabPageMain;
            this.tabControl1.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.tabPageMain,
            this.tabPageNote});
            // 
            // tabPageMain
            // 
            this.tabPageMain.Appearance.PageClient.BackColor = ((System.Drawing.Color)(resources.GetObject("tabPageMain.Appearance.PageClient.BackColor")));
            this.tabPageMain.Appearance.PageClient.Options.UseBackColor = true;
            this.tabPageMain.Controls.Add(this.myGridControl);
            this.tabPageMain.Controls.Add(this.panel3);
            this.tabPageMain.Controls.Add(this.panel5);
            this.tabPageMain.Controls.Add(this.scanBarcodeControl1);
            this.tabPageMain.Name = "tabPageMain";
            resources.ApplyResources(this.tabPageMain, "tabPageMain");
            // 
            // myGridControl
            // 
            resources.ApplyResources(this.myGridControl, "myGridControl");
            this.myGridControl.EmbeddedNavigator.Buttons.Append.Visible = false;
            this.myGridControl.EmbeddedNavigator.Buttons.CancelEdit.Visible = false;
            this.myGridControl.EmbeddedNavigator.Buttons.Edit.Visible = false;
            this.myGridControl.EmbeddedNavigator.Buttons.EndEdit.Visible = false;
            this.myGridControl.EmbeddedNavigator.Buttons.Remove.Visible = false;
            this.myGridControl.MainView = this.gridViewStockDetail;
            this.myGridControl.Name = "myGridControl";
            this.myGridControl.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repItemLkEdt_ItemCode,
            this.repItemLkEdt_Location,
            this.repItemLkEdt_ProjNo,
            this.repItemLkEdt_Dept,
            this.repItemLkEdt_ItemUOM,
            this.repItemLkEdt_ItemBatch});
            this.myGridControl.UseEmbeddedNavigator = true;
            this.myGridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridViewStockDetail});
            // 
            // gridViewStockDetail
            // 
            this.gridViewStockDetail.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colSeq,
            this.colItemCode,
            this.colDescription,
            this.colLocation,
            this.colBatchNo,
            this.colProjNo,
            this.colDeptNo,
            this.colFromQty,
            this.colFromUOM,
            this.colToUOM,
            this.colToQty});
            this.gridViewStockDetail.GridControl = this.myGridControl;
            this.gridViewStockDetail.Name = "gridViewStockDetail";
            this.gridViewStockDetail.OptionsCustomization.AllowFilter = false;
            this.gridViewStockDetail.OptionsCustomization.AllowSort = false;
            this.gridViewStockDetail.OptionsSelection.InvertSelection = true;
            this.gridViewStockDetail.OptionsSelection.MultiSelect = true;
            this.gridViewStockDetail.OptionsView.ShowFilterPanelMode = DevExpress.XtraGrid.Views.Base.ShowFilterPanelMode.Never;
            this.gridViewStockDetail.OptionsView.ShowGroupPanel = false;
            this.gridViewStockDetail.CustomDrawCell += new DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventHandler(this.gridViewStockDetail_CustomDrawCell);
            this.gridViewStockDetail.SelectionChanged += new DevExpress.Data.SelectionChangedEventHandler(this.gridViewStockDetail_SelectionChanged);
            this.gridViewStockDetail.CustomDrawEmptyForeground += new DevExpress.XtraGrid.Views.Base.CustomDrawEventHandler(this.gridViewStockDetail_CustomDrawEmptyForeground);
            this.gridViewStockDetail.ShowingEditor += new System.ComponentModel.CancelEventHandler(this.gridViewStockDetail_ShowingEditor);
            this.gridViewStockDetail.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.gridViewStockDetail_FocusedRowChanged);
            this.gridViewStockDetail.FocusedColumnChanged += new DevExpress.XtraGrid.Views.Base.FocusedColumnChangedEventHandler(this.gridViewStockDetail_FocusedColumnChanged);
            this.gridViewStockDetail.MouseDown += new System.Windows.Forms.MouseEventHandler(this.gridViewStockDetail_MouseDown);
            this.gridViewStockDetail.MouseMove += new System.Windows.Forms.MouseEventHandler(this.gridViewStockDetail_MouseMove);
            this.gridViewStockDetail.MouseUp += new System.Windows.Forms.MouseEventHandler(this.gridViewStockDetail_MouseUp);
            // 
            // colSeq
            // 
            resources.ApplyResources(this.colSeq, "colSeq");
            this.colSeq.FieldName = "Seq";
            this.colSeq.Name = "colSeq";
            this.colSeq.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // colItemCode
            // 
            resources.ApplyResources(this.colItemCode, "colItemCode");
            this.colItemCode.ColumnEdit = this.repItemLkEdt_ItemCode;
            this.colItemCode.FieldName = "ItemCode";
            this.colItemCode.Name = "colItemCode";
            // 
            // repItemLkEdt_ItemCode
            // 
            this.repItemLkEdt_ItemCode.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repItemLkEdt_ItemCode.Buttons"))))});
            this.repItemLkEdt_ItemCode.Name = "repItemLkEdt_ItemCode";
            this.repItemLkEdt_ItemCode.ValidateOnEnterKey = true;
            this.repItemLkEdt_ItemCode.CloseUp += new DevExpress.XtraEditors.Controls.CloseUpEventHandler(this.repItemLkEdt_ItemCode_CloseUp);
            this.repItemLkEdt_ItemCode.EditValueChanged += new System.EventHandler(this.repItemLkEdt_ItemCode_EditValueChanged);
            // 
            // colDescription
            // 
            resources.ApplyResources(this.colDescription, "colDescription");
            this.colDescription.FieldName = "Description";
            this.colDescription.Name = "colDescription";
            this.colDescription.OptionsColumn.AllowEdit = false;
            this.colDescription.OptionsColumn.ReadOnly = true;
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
            this.repItemLkEdt_Location.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repItemLkEdt_Location.Buttons"))))});
            this.repItemLkEdt_Location.Name = "repItemLkEdt_Location";
            // 
            // colBatchNo
            // 
            resources.ApplyResources(this.colBatchNo, "colBatchNo");
            this.colBatchNo.ColumnEdit = this.repItemLkEdt_ItemBatch;
            this.colBatchNo.FieldName = "BatchNo";
            this.colBatchNo.Name = "colBatchNo";
            // 
            // repItemLkEdt_ItemBatch
            // 
            this.repItemLkEdt_ItemBatch.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repItemLkEdt_ItemBatch.Buttons"))))});
            this.repItemLkEdt_ItemBatch.Name = "repItemLkEdt_ItemBatch";
            this.repItemLkEdt_ItemBatch.QueryPopUp += new System.ComponentModel.CancelEventHandler(this.repItemLkEdt_ItemBatch_QueryPopUp);
            // 
            // colProjNo
            // 
            resources.ApplyResources(this.colProjNo, "colProjNo");
            this.colProjNo.ColumnEdit = this.repItemLkEdt_ProjNo;
            this.colProjNo.FieldName = "ProjNo";
            this.colProjNo.Name = "colProjNo";
            // 
            // repItemLkEdt_ProjNo
            // 
            this.repItemLkEdt_ProjNo.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repItemLkEdt_ProjNo.Buttons"))))});
            this.repItemLkEdt_ProjNo.Name = "repItemLkEdt_ProjNo";
            // 
            // colDeptNo
            // 
            resources.ApplyResources(this.colDeptNo, "colDeptNo");
            this.colDeptNo.ColumnEdit = this.repItemLkEdt_Dept;
            this.colDeptNo.FieldName = "DeptNo";
            this.colDeptNo.Name = "colDeptNo";
            // 
            // repItemLkEdt_Dept
            // 
            this.repItemLkEdt_Dept.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repItemLkEdt_Dept.Buttons"))))});
            this.repItemLkEdt_Dept.Name = "repItemLkEdt_Dept";
            // 
            // colFromQty
            // 
            resources.ApplyResources(this.colFromQty, "colFromQty");
            this.colFromQty.FieldName = "FromQty";
            this.colFromQty.Name = "colFromQty";
            // 
            // colFromUOM
            // 
            resources.ApplyResources(this.colFromUOM, "colFromUOM");
            this.colFromUOM.ColumnEdit = this.repItemLkEdt_ItemUOM;
            this.colFromUOM.FieldName = "FromUOM";
            this.colFromUOM.Name = "colFromUOM";
            // 
            // repItemLkEdt_ItemUOM
            // 
            this.repItemLkEdt_ItemUOM.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repItemLkEdt_ItemUOM.Buttons"))))});
            this.repItemLkEdt_ItemUOM.Name = "repItemLkEdt_ItemUOM";
            // 
            // colToUOM
            // 
            resources.ApplyResources(this.colToUOM, "colToUOM");
            this.colToUOM.ColumnEdit = this.repItemLkEdt_ItemUOM;
            this.colToUOM.FieldName = "ToUOM";
            this.colToUOM.Name = "colToUOM";
            // 
            // colToQty
            // 
            resources.ApplyResources(this.colToQty, "colToQty");
            this.colToQty.FieldName = "ToQty";
            this.colToQty.Name = "colToQty";
            this.colToQty.OptionsColumn.AllowEdit = false;
            // 
            // panel3
            // 
            this.panel3.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            resources.ApplyResources(this.panel3, "panel3");
            this.panel3.Name = "panel3";
            // 
            // panel5
            // 
            this.panel5.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panel5.Controls.Add(this.sbtnSelectAll);
            this.panel5.Controls.Add(this.sbtnUndo);
            this.panel5.Controls.Add(this.sbtnRangeSet);
            this.panel5.Controls.Add(this.sbtnItemSearch);
            this.panel5.Controls.Add(this.sbtnAddDTL);
            this.panel5.Controls.Add(this.sbtnDeleteDTL);
            this.panel5.Controls.Add(this.sbtnDown);
            this.panel5.Controls.Add(this.sbtnUp);
            this.panel5.Controls.Add(this.sbtnInsertBefore);
            resources.ApplyResources(this.panel5, "panel5");
            this.panel5.Name = "panel5";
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
            // sbtnItemSearch
            // 
            this.sbtnItemSearch.ImageIndex = 6;
            this.sbtnItemSearch.ImageList = this.imageList1;
            this.sbtnItemSearch.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            resources.ApplyResources(this.sbtnItemSearch, "sbtnItemSearch");
            this.sbtnItemSearch.Name = "sbtnItemSearch";
            this.sbtnItemSearch.TabStop = false;
            this.sbtnItemSearch.Click += new System.EventHandler(this.sbtnItemSearch_Click);
            // 
            // scanBarcodeControl1
            // 
            resources.ApplyResources(this.scanBarcodeControl1, "scanBarcodeControl1");
            this.scanBarcodeControl1.Name = "scanBarcodeControl1";
            this.scanBarcodeControl1.OnBarCodeInput += new CYDETOR.TelroNex.Stock.BarCodeInputEventHandler(this.scanBarcodeControl1_OnBarCodeInput);
            // 
            // tabPageNote
            // 
            this.tabPageNote.Controls.Add(this.memoEdtNote);
            this.tabPageNote.Name = "tabPageNote";
            resources.ApplyResources(this.tabPageNote, "tabPageNote");
            // 
            // memoEdtNote
            // 
            resources.ApplyResources(this.memoEdtNote, "memoEdtNote");
            this.memoEdtNote.Name = "memoEdtNote";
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
            this.barSubItem1,
            this.barItemCopyWholeDocument,
            this.barItemPasteWholeDocument,
            this.barItemPasteItemDetailOnly,
            this.barSubItem2,
            this.barItemCopyFrom,
            this.barItemCopyTo,
            this.barItemCopySelectedDetails,
            this.iUndoMaster,
            this.iEditMRU,
            this.barBtnSaveInKIV,
            this.barItemCopyAsTabDelimitedText});
            this.barManager1.MainMenu = this.bar1;
            this.barManager1.MaxItemId = 13;
            // 
            // bar1
            // 
            this.bar1.BarName = "Custom 1";
            this.bar1.CanDockStyle = DevExpress.XtraBars.BarCanDockStyle.Top;
            this.bar1.DockCol = 0;
            this.bar1.DockRow = 0;
            this.bar1.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.bar1.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barSubItem1),
            new DevExpress.XtraBars.LinkPersistInfo(this.barSubItem2)});
            this.bar1.OptionsBar.AllowQuickCustomization = false;
            this.bar1.OptionsBar.DrawDragBorder = false;
            this.bar1.OptionsBar.MultiLine = true;
            this.bar1.OptionsBar.UseWholeRow = true;
            resources.ApplyResources(this.bar1, "bar1");
            // 
            // barSubItem1
            // 
            this.barSubItem1.Id = 0;
            this.barSubItem1.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barItemCopyWholeDocument),
            new DevExpress.XtraBars.LinkPersistInfo(this.barItemCopySelectedDetails),
            new DevExpress.XtraBars.LinkPersistInfo(this.barItemCopyAsTabDelimitedText),
            new DevExpress.XtraBars.LinkPersistInfo(this.barItemPasteWholeDocument, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.barItemPasteItemDetailOnly),
            new DevExpress.XtraBars.LinkPersistInfo(this.iUndoMaster, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.iEditMRU, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.barBtnSaveInKIV, true)});
            this.barSubItem1.Name = "barSubItem1";
            resources.ApplyResources(this.barSubItem1, "barSubItem1");
            this.barSubItem1.Popup += new System.EventHandler(this.barSubItem1_Popup);
            // 
            // barItemCopyWholeDocument
            // 
            this.barItemCopyWholeDocument.Id = 1;
            this.barItemCopyWholeDocument.Name = "barItemCopyWholeDocument";
            resources.ApplyResources(this.barItemCopyWholeDocument, "barItemCopyWholeDocument");
            this.barItemCopyWholeDocument.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barItemCopyWholeDocument_ItemClick);
            // 
            // barItemCopySelectedDetails
            // 
            this.barItemCopySelectedDetails.Id = 7;
            this.barItemCopySelectedDetails.Name = "barItemCopySelectedDetails";
            resources.ApplyResources(this.barItemCopySelectedDetails, "barItemCopySelectedDetails");
            this.barItemCopySelectedDetails.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barItemCopySelectedDetails_ItemClick);
            // 
            // barItemCopyAsTabDelimitedText
            // 
            this.barItemCopyAsTabDelimitedText.Id = 12;
            this.barItemCopyAsTabDelimitedText.Name = "barItemCopyAsTabDelimitedText";
            resources.ApplyResources(this.barItemCopyAsTabDelimitedText, "barItemCopyAsTabDelimitedText");
            this.barItemCopyAsTabDelimitedText.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barItemCopyAsTabDelimitedText_ItemClick);
            // 
            // barItemPasteWholeDocument
            // 
            this.barItemPasteWholeDocument.Id = 2;
            this.barItemPasteWholeDocument.Name = "barItemPasteWholeDocument";
            resources.ApplyResources(this.barItemPasteWholeDocument, "barItemPasteWholeDocument");
            this.barItemPasteWholeDocument.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barItemPasteWholeDocument_ItemClick);
            // 
            // barItemPasteItemDetailOnly
            // 
            this.barItemPasteItemDetailOnly.Id = 3;
            this.barItemPasteItemDetailOnly.Name = "barItemPasteItemDetailOnly";
            resources.ApplyResources(this.barItemPasteItemDetailOnly, "barItemPasteItemDetailOnly");
            this.barItemPasteItemDetailOnly.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barItemPasteItemDetailOnly_ItemClick);
            // 
            // iUndoMaster
            // 
            this.iUndoMaster.Id = 8;
            this.iUndoMaster.Name = "iUndoMaster";
            resources.ApplyResources(this.iUndoMaster, "iUndoMaster");
            this.iUndoMaster.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.iUndoMaster_ItemClick);
            // 
            // iEditMRU
            // 
            this.iEditMRU.Id = 10;
            this.iEditMRU.Name = "iEditMRU";
            resources.ApplyResources(this.iEditMRU, "iEditMRU");
            this.iEditMRU.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.iEditMRU_ItemClick);
            // 
            // barBtnSaveInKIV
            // 
            this.barBtnSaveInKIV.Id = 11;
            this.barBtnSaveInKIV.Name = "barBtnSaveInKIV";
            resources.ApplyResources(this.barBtnSaveInKIV, "barBtnSaveInKIV");
            this.barBtnSaveInKIV.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barBtnSaveInKIV_ItemClick);
            // 
            // barSubItem2
            // 
            this.barSubItem2.Id = 4;
            this.barSubItem2.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barItemCopyFrom),
            new DevExpress.XtraBars.LinkPersistInfo(this.barItemCopyTo)});
            this.barSubItem2.Name = "barSubItem2";
            resources.ApplyResources(this.barSubItem2, "barSubItem2");
            this.barSubItem2.Popup += new System.EventHandler(this.barSubItem2_Popup);
            // 
            // barItemCopyFrom
            // 
            this.barItemCopyFrom.Id = 5;
            this.barItemCopyFrom.Name = "barItemCopyFrom";
            resources.ApplyResources(this.barItemCopyFrom, "barItemCopyFrom");
            this.barItemCopyFrom.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barItemCopyFrom_ItemClick);
            // 
            // barItemCopyTo
            // 
            this.barItemCopyTo.Id = 6;
            this.barItemCopyTo.Name = "barItemCopyTo";
            resources.ApplyResources(this.barItemCopyTo, "barItemCopyTo");
            this.barItemCopyTo.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barItemCopyTo_ItemClick);
            // 
            // barDockControlTop
            // 
            this.barDockControlTop.CausesValidation = false;
            resources.ApplyResources(this.barDockControlTop, "barDockControlTop");
            // 
            // barDockControlBottom
            // 
            this.barDockControlBottom.CausesValidation = false;
            resources.ApplyResources(this.barDockControlBottom, "barDockControlBottom");
            // 
            // barDockControlLeft
            // 
            this.barDockControlLeft.CausesValidation = false;
            resources.ApplyResources(this.barDockControlLeft, "barDockControlLeft");
            // 
            // barDockControlRight
            // 
            this.barDockControlRight.CausesValidation = false;
            resources.ApplyResources(this.barDockControlRight, "barDockControlRight");
            // 
            // timer1
            // 
            this.timer1.Interval = 10000;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // timer2
            // 
            this.timer2.Interval = 300000;
            this.timer2.Tick += new System.EventHandler(this.timer2_Tick);
            // 
            // FormStockUOMConversionEntry
            // 
            this.AllowDrop = true;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.CancelButton = this.sbtnCancel;
            this.Controls.Add(this.panelControl1);
            this.Controls.Add(this.panelHeader);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.KeyPreview = true;
            this.Name = "FormStockUOMConversionEntry";
            this.Activated += new System.EventHandler(this.FormStockIssueEntry_Activated);
            this.Closing += new System.ComponentModel.CancelEventHandler(this.FormStockIssueEntry_Closing);
            this.Deactivate += new System.EventHandler(this.FormStockUOMConversionEntry_Deactivate);
            this.Load += new System.EventHandler(this.FormStockIssueEntry_Load);
            this.VisibleChanged += new System.EventHandler(this.FormStockUOMConversionEntry_VisibleChanged);
            this.DragDrop += new System.Windows.Forms.DragEventHandler(this.FormStockIssueEntry_DragDrop);
            this.DragOver += new System.Windows.Forms.DragEventHandler(this.FormStockIssueEntry_DragOver);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FormStockIssueEntry_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.panelHeader)).EndInit();
            this.panelHeader.ResumeLayout(false);
            this.panelHeader.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dateEdtDate.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEdtDate.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtEdtStockUOMConversionNo.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mruEdtDescription.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.luEdtDocNoFormat.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panel2)).EndInit();
            this.panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.chkedtNextRecord.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabControl1)).EndInit();
            this.tabControl1.ResumeLayout(false);
            this.tabPageMain.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.myGridControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewStockDetail)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repItemLkEdt_ItemCode)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repItemLkEdt_Location)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repItemLkEdt_ItemBatch)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repItemLkEdt_ProjNo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repItemLkEdt_Dept)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repItemLkEdt_ItemUOM)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panel3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panel5)).EndInit();
            this.panel5.ResumeLayout(false);
            this.tabPageNote.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #region event args

        /// <summary>
        /// Arguments handed to the form-level scripts. They expose the form, its header panel, grid
        /// and tab control, the document with its master and detail tables, and the database
        /// setting.
        /// </summary>
        public class FormEventArgs
        {
            private FormStockUOMConversionEntry myForm;
            private StockUOMConversion myStockUOMConversion;

            public FormEventArgs(FormStockUOMConversionEntry form, StockUOMConversion doc)
            {
                myForm = form;
                myStockUOMConversion = doc;
            }

            public FormStockUOMConversionEntry Form
            {
                get { return myForm; }
            }

            public PanelControl HeaderPanel
            {
                get { return myForm.panelHeader; }
            }

            public GridControl GridControl
            {
                get { return myForm.myGridControl; }
            }

            public DevExpress.XtraTab.XtraTabControl TabControl
            {
                get { return myForm.tabControl1; }
            }

            public StockUOMConversion StockUOMConversion
            {
                get { return myStockUOMConversion; }
            }

            public DataTable MasterTable
            {
                get { return myStockUOMConversion.DataTableMaster; }
            }

            public DataTable DetailTable
            {
                get { return myStockUOMConversion.DataTableDetail; }
            }

            /// <summary>
            /// New maps to New and Edit to Edit; every other action, including View, maps to View.
            /// </summary>
            public EditWindowMode EditWindowMode
            {
                get
                {
                    if (myStockUOMConversion.Action == StockUOMConversionAction.New)
                    {
                        return EditWindowMode.New;
                    }
                    else if (myStockUOMConversion.Action == StockUOMConversionAction.Edit)
                    {
                        return EditWindowMode.Edit;
                    }
                    else
                    {
                        return EditWindowMode.View;
                    }
                }
            }

            public DBSetting DBSetting
            {
                get { return myForm.myDBSetting; }
            }
        }

        /// <summary>
        /// Passed to the OnFormInitialize hooks from the constructor, before the document is bound.
        /// </summary>
        public class FormInitializeEventArgs : FormEventArgs
        {
            public FormInitializeEventArgs(FormStockUOMConversionEntry form, StockUOMConversion doc) :
                base(form, doc)
            {
            }
        }

        /// <summary>
        /// Passed to the OnDataBinding hooks each time a different document is bound.
        /// </summary>
        public class FormDataBindingEventArgs : FormEventArgs
        {
            public FormDataBindingEventArgs(FormStockUOMConversionEntry form, StockUOMConversion doc) :
                base(form, doc)
            {
            }
        }

        /// <summary>
        /// Passed to the OnFormShow hooks whenever the form becomes visible.
        /// </summary>
        public class FormShowEventArgs : FormEventArgs
        {
            public FormShowEventArgs(FormStockUOMConversionEntry form, StockUOMConversion doc) :
                base(form, doc)
            {
            }
        }

        /// <summary>
        /// Passed to the OnFormClosed hooks only when the close was not cancelled, just before
        /// Cleanup.
        /// </summary>
        public class FormClosedEventArgs : FormEventArgs
        {
            public FormClosedEventArgs(FormStockUOMConversionEntry form, StockUOMConversion doc) :
                base(form, doc)
            {
            }
        }

        /// <summary>
        /// Passed to the BeforeSave hooks, which run before the modified check and before any
        /// validation.
        /// </summary>
        public class FormBeforeSaveEventArgs : FormEventArgs
        {
            public FormBeforeSaveEventArgs(FormStockUOMConversionEntry form, StockUOMConversion doc) :
                base(form, doc)
            {
            }
        }

        /// <summary>
        /// The base holds the new document and this class keeps the source; the constructor is
        /// internal, so only this assembly creates it.
        /// </summary>
        public class AfterCopyToNewDocumentEventArgs : StockUOMConversionEventArgs
        {
            private StockUOMConversion myFromStock;

            internal AfterCopyToNewDocumentEventArgs(StockUOMConversion doc, StockUOMConversion fromDoc) :
                base(doc)
            {
                myFromStock = fromDoc;
            }

            /// <summary>
            /// Builds a fresh record wrapper around the source document on every read.
            /// </summary>
            public StockUOMConversionRecord FromMasterRecord
            {
                get { return new StockUOMConversionRecord(myFromStock); }
            }
        }

        /// <summary>
        /// The base holds the document being filled and this class keeps the document loaded from
        /// the search window.
        /// </summary>
        public class AfterCopyFromOtherDocumentEventArgs : StockUOMConversionEventArgs
        {
            private StockUOMConversion myFromStock;

            internal AfterCopyFromOtherDocumentEventArgs(StockUOMConversion doc, StockUOMConversion fromDoc) :
                base(doc)
            {
                myFromStock = fromDoc;
            }

            public StockUOMConversionRecord FromMasterRecord
            {
                get { return new StockUOMConversionRecord(myFromStock); }
            }
        }
        #endregion
    }
}
