/*
 * Opens and edits one stock issue document in a form. The constructor checks its arguments, reads
 * database settings, the script object, decimal and user settings and remark names, builds the MRU
 * lists and lookups, runs the OnFormInitialize script hooks, and then hands the document to
 * SetStockIssue. SetStockIssue does the per-document work: it binds the master fields and the
 * detail grid, creates the undo managers, subscribes to the document's events, reloads the stock
 * inquiry panel, sets up user-defined fields, starts the auto-save timer and runs the
 * OnDataBinding hooks. StartForm reuses an open form for another document through the same
 * SetStockIssue path. InitRemark has to run before InitMRUHelper, SaveMRUHelper and SetupRemark,
 * because all three read myRemarkNameEntity.
 */
namespace CYDETOR.TelroNex.Stock.StockIssue
{
    using CYDETOR.TelroNex;
    using CYDETOR.TelroNex.ActivityStream;
    using CYDETOR.TelroNex.Authentication;
    using CYDETOR.TelroNex.Common;
    using CYDETOR.TelroNex.DragDrop;
    using CYDETOR.TelroNex.Help;
    using CYDETOR.TelroNex.Invoicing;
    using CYDETOR.TelroNex.Inquiry.UserControls;
    using CYDETOR.TelroNex.RegistryID;
    using CYDETOR.TelroNex.Scripting;
    using CYDETOR.TelroNex.SerialNumber2;
    using CYDETOR.TelroNex.Settings;
    using CYDETOR.TelroNex.Stock;
    using CYDETOR.TelroNex.Stock.Item;
    using CYDETOR.TelroNex.UDF;
    using CYDETOR.TelroNex.Controls;
    using CYDETOR.TelroNex.XtraUtils;
    using CYDETOR.Application;
    using CYDETOR.Data;
    using CYDETOR.Localization;
    using CYDETOR.Misc;
    using DevExpress.XtraBars;
    using DevExpress.XtraEditors;
    using DevExpress.XtraEditors.Controls;
    using DevExpress.XtraEditors.Repository;
    using DevExpress.XtraGrid;
    using DevExpress.XtraGrid.Views.Base;
    using DevExpress.XtraGrid.Views.Grid;
    using DevExpress.XtraTab;
    using System;
    using System.ComponentModel;
    using System.Data;
    using System.Windows.Forms;

    public partial class FormStockIssueEntry : XtraForm
    {
        private int myColBatchNoVisibleIndex;
        private int myColDeptNoVisibleIndex;
        private int myColLocationVisibleIndex;
        private int myColProjNoVisibleIndex;
        private IContainer components;
        private bool myCanDrag;
        /// <summary>
        /// Registry of the document's command, read for the merge-same-item-code and
        /// lookup-edit-for-item-code flags.
        /// </summary>
        private DBRegistry myDBReg;
        private DBSetting myDBSetting;
        private DocumentCarrier myDropDocCarrier;
        private FormItemSearch myFormItemSearch;
        private bool myHasDeactivated;
        private bool myHasUnlinkLookupEditEventHandlers;
        /// <summary>
        /// Options passed in by the caller; SetStockIssue reads ShowProceedNewStockIssue from it to
        /// decide whether the keep-after-save checkbox is shown.
        /// </summary>
        private FormStockIssueEditOption myEditOption;
        private bool myFilterByLocation;
        private CustomizeGridLayout myGridLayout;
        private int myDisableAutoSaveCounter;
        /// <summary>
        /// Re-read from the registry each time a different document is set.
        /// </summary>
        private bool myIsAutomaticMergeSameItemCode;
        private bool myIsBeforeStartDate;
        private bool myItemCodeFromPopup;
        private int myInProcessTempDocument;
        private System.Data.DataSet myLastDragDataSet;
        private bool myLastValidationSuccess = true;
        /// <summary>
        /// Detail and master undo managers, rebuilt by InitUndoManager for every new document. They
        /// drive the enabled state of sbtnUndo and iUndoMaster.
        /// </summary>
        private UndoManager myDetailRecordUndo;
        private UndoManager myMasterRecordUndo;
        /// <summary>
        /// One MRU helper for the description and one for each of the four remarks. The remark
        /// helpers are saved only when the remark supports MRU.
        /// </summary>
        private MRUHelper myMRUHelper;
        private MRUHelper myMRUHelperForRemark1;
        private MRUHelper myMRUHelperForRemark2;
        private MRUHelper myMRUHelperForRemark3;
        private MRUHelper myMRUHelperForRemark4;
        private RemarkName myRemarkName;
        /// <summary>
        /// Remark settings for the "SI" key, set by InitRemark. They give the label text and tell
        /// whether a remark keeps an MRU list.
        /// </summary>
        private RemarkNameEntity myRemarkNameEntity;
        protected DecimalSetting myDecimalSetting;
        /// <summary>
        /// Default height of the instant info area. LoadLocalSetting replaces it with the saved
        /// value, and SaveLocalSetting writes it back.
        /// </summary>
        private int myInstantInfoHeight = 0x9c;
        private int myFooterHeight = 0x1f;
        private ScriptObject myScriptObject;
        /// <summary>
        /// Reset to false whenever a new document is set.
        /// </summary>
        private bool mySaveInKIV;
        private bool mySkipExecuteFormActivated;
        /// <summary>
        /// The document being edited. SetStockIssue compares a new document with it by reference,
        /// and only a different instance causes a rebind.
        /// </summary>
        private StockIssue myStockIssue;
        protected CYDETOR.TelroNex.Authentication.UserAuthentication myUserAuthentication;
        private bool myUseLookupEditToInputItemCode;
        private DevExpress.XtraBars.BarButtonItem barBtnSaveInKIV;
        private DevExpress.XtraBars.BarButtonItem barItemCopyAsTabDelimitedText;
        private DevExpress.XtraBars.BarButtonItem barItemCopyFrom;
        private DevExpress.XtraBars.BarButtonItem barItemCopySelectedDetails;
        private DevExpress.XtraBars.BarButtonItem barItemCopyTo;
        private DevExpress.XtraBars.BarButtonItem barItemCopyWholeDocument;
        private DevExpress.XtraBars.BarButtonItem barItemPasteItemDetailOnly;
        private DevExpress.XtraBars.BarButtonItem barItemPasteWholeDocument;
        private DevExpress.XtraGrid.Columns.GridColumn colBatchNo;
        private DevExpress.XtraGrid.Columns.GridColumn colDeptNo;
        private DevExpress.XtraGrid.Columns.GridColumn colDescription;
        private DevExpress.XtraGrid.Columns.GridColumn colFurtherDescription;
        private DevExpress.XtraGrid.Columns.GridColumn colItemCode;
        private DevExpress.XtraGrid.Columns.GridColumn colLocation;
        private DevExpress.XtraGrid.Columns.GridColumn colNumbering;
        private DevExpress.XtraGrid.Columns.GridColumn colPrintOut;
        private DevExpress.XtraGrid.Columns.GridColumn colProjNo;
        private DevExpress.XtraGrid.Columns.GridColumn colQty;
        private DevExpress.XtraGrid.Columns.GridColumn colSeq;
        private DevExpress.XtraGrid.Columns.GridColumn colSerialNoList;
        private DevExpress.XtraGrid.Columns.GridColumn colSubTotal;
        private DevExpress.XtraGrid.Columns.GridColumn colUnitCost;
        private DevExpress.XtraGrid.Columns.GridColumn colUOM;
        private DevExpress.XtraGrid.Views.Grid.GridView gridViewStockDetail;
        private DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit repItemBtnEdt_FurtherDescription;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repItemCkEdt_General;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repItemLkEdt_Dept;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repItemLkEdt_ItemBatch;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repItemLkEdt_ItemCode;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repItemLkEdt_ItemUOM;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repItemLkEdt_Location;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repItemLkEdt_ProjNo;
        private BarSubItem barSubItem1;
        private BarSubItem barSubItem2;
        private BarSubItem barSubItem3;
        private DevExpress.XtraBars.BarCheckItem barCheckReallocatePurchaseByProject;
        private Bar bar1;
        private BarDockControl barDockControlBottom;
        private BarDockControl barDockControlLeft;
        private BarDockControl barDockControlRight;
        private BarDockControl barDockControlTop;
        private BarManager barManager1;
        private PreviewButton btnPreview;
        private PrintButton btnPrint;
        private CheckEdit chkedtNextRecord;
        private DateEdit dateEdtDate;
        private CYDETOR.Controls.ExternalLinkBox externalLinkBox1;
        private HyperLinkEdit hylinkEditUpdateRealCost;
        private HyperLinkEdit hylinkEditUpdateReferenceCost;
        private BarButtonItem iEditMRU;
        private BarButtonItem iEditRemark1MRU;
        private BarButtonItem iEditRemark2MRU;
        private BarButtonItem iEditRemark3MRU;
        private BarButtonItem iEditRemark4MRU;
        private BarButtonItem iUndoMaster;
        private ImageList imageList1;
        private System.Windows.Forms.Label labelRemark1;
        private System.Windows.Forms.Label labelRemark2;
        private System.Windows.Forms.Label labelRemark3;
        private System.Windows.Forms.Label labelRemark4;
        private System.Windows.Forms.Label lblCancelled;
        private System.Windows.Forms.Label lblDate;
        private System.Windows.Forms.Label lblDescription;
        private System.Windows.Forms.Label lblRefDocNo;
        private System.Windows.Forms.Label lblStockAdjNo;
        private System.Windows.Forms.Label lblTotal;
        private LookUpEdit luEdtDocNoFormat;
        private CYDETOR.Controls.MemoEdit memoEdtNote;
        private MRUEdit mruEdtDescription;
        private MRUEdit mruEdtRemark1;
        private MRUEdit mruEdtRemark2;
        private MRUEdit mruEdtRemark3;
        private MRUEdit mruEdtRemark4;
        private GridControl myGridControl;
        private DevExpress.XtraEditors.PanelControl panel2;
        private DevExpress.XtraEditors.PanelControl panel5;
        private DevExpress.XtraEditors.PanelControl panelBottom;
        private DevExpress.XtraEditors.PanelControl panelControl1;
        private DevExpress.XtraEditors.PanelControl panelHeader;
        private SimpleButton sbtnAddDTL;
        private SimpleButton sbtnCancel;
        private SimpleButton sbtnCancelDoc;
        private SimpleButton sbtnDelete;
        private SimpleButton sbtnDeleteDTL;
        private SimpleButton sbtnDown;
        private SimpleButton sbtnEdit;
        private SimpleButton sbtnInsertBefore;
        private SimpleButton sbtnItemSearch;
        private SimpleButton sbtnRangeSet;
        private SimpleButton sbtnSave;
        private SimpleButton sbtnSavePreview;
        private SimpleButton sbtnSavePrint;
        private SimpleButton sbtnSelectAll;
        private SimpleButton sbtnSerialNo;
        private SimpleButton sbtnShowInstantInfo;
        private SimpleButton sbtnUndo;
        private SimpleButton sbtnUp;
        private ScanBarcodeControl scanBarcodeControl1;
        private SplitterControl splitterControl1;
        private XtraTabControl tabControl1;
        private XtraTabPage tabPageMain;
        private XtraTabPage tabPageMoreHeader;
        private XtraTabPage tabPageNote;
        private XtraTabPage tabPageExternalLink;
        private TextEdit textEdtRefDocNo;
        private TextEdit textEdtTotal;
        private System.Windows.Forms.Timer timer1;
        private System.Windows.Forms.Timer timer2;
        private TextEdit txtEdtStockIssueNo;
        private UCInquiryStock ucInquiryStock;
        private CYDETOR.Controls.Navigator navigator;

        /// <summary>
        /// Uses a default FormStockIssueEditOption when the caller gives none.
        /// </summary>
        public FormStockIssueEntry(StockIssue stockIssue) : this(stockIssue, new FormStockIssueEditOption())
        {
        }

        public FormStockIssueEntry(StockIssue stockIssue, FormStockIssueEditOption editOption)
        {
            // Both arguments are checked before InitializeComponent, so no controls are built for
            // invalid input.
            if (stockIssue == null)
            {
                throw new ArgumentNullException("stockIssue");
            }
            if (editOption == null)
            {
                throw new ArgumentNullException("editOption");
            }
            // Stored before SetStockIssue runs, because SetStockIssue reads the edit option.
            this.myEditOption = editOption;
            this.InitializeComponent();
            System.Windows.Forms.FormUtils.AfterInitializeComponent(this);
            // Settings and registry come from the document's own command, so the form works
            // against the same database as the document.
            this.myDBSetting = stockIssue.Command.DBSetting;
            this.myDBReg = stockIssue.Command.DBReg;
            // Form-level script object, used below for OnFormInitialize and later in SetStockIssue
            // for OnDataBinding.
            this.myScriptObject = ScriptManager.CreateObject(this.myDBSetting, "StockIssueEditForm");
            this.myDecimalSetting = DecimalSetting.GetOrCreate(this.myDBSetting);
            this.myUserAuthentication = CYDETOR.TelroNex.Authentication.UserAuthentication.GetOrCreate(this.myDBSetting);
            // Needs myDBReg, which is set just above, and the item-code lookup editor created by
            // InitializeComponent.
            this.SetUseLookupEditToInputItemCode();
            this.btnPreview.ReportType = "Stock Issue Document";
            this.btnPreview.SetDBSetting(this.myDBSetting);
            this.btnPrint.ReportType = "Stock Issue Document";
            this.btnPrint.SetDBSetting(this.myDBSetting);
            this.memoEdtNote.SetDBSetting(this.myDBSetting);
            // InitRemark must come before InitMRUHelper, which calls IsRemarkSupportMRU on the
            // remark entity that InitRemark creates.
            this.InitRemark();
            this.InitMRUHelper();
            this.SetupLookupEdit();
            // Starts with empty filters. SetStockIssue later reloads the panel with the item and
            // UOM of the first detail row.
            this.ucInquiryStock.Initialize(this.myDBSetting, "", "", "", "", CYDETOR.TelroNex.Inquiry.InquiryType.Stock);
            CYDETOR.TelroNex.Help.HelpProvider.SetHelpTopic(new System.Windows.Forms.HelpProvider(), this, "Stock_Issue.htm#stk027");
            // The same event args go first to the form's script and then to the document's script.
            // Both run before the document is bound to any control.
            FormInitializeEventArgs e = new FormInitializeEventArgs(this, stockIssue);
            this.myScriptObject.RunMethod("OnFormInitialize", new Type[] { e.GetType() }, new object[] { e });
            stockIssue.ScriptObject.RunMethod("OnFormInitialize", new Type[] { e.GetType() }, new object[] { e });
            this.SetStockIssue(stockIssue);
            this.LogActivity(this.myDBSetting, stockIssue);
        }

        /// <summary>
        /// Reuses an already constructed form for a new document. It does not recreate the script
        /// object, remarks, MRU helpers or lookups; it only refreshes the settings that depend on
        /// the document, then binds and logs.
        /// </summary>
        [StartThreadForm]
        public void StartForm(StockIssue stockIssue)
        {
            this.StartForm(stockIssue, new FormStockIssueEditOption());
        }

        [StartThreadForm]
        public void StartForm(StockIssue stockIssue, FormStockIssueEditOption editOption)
        {
            this.myEditOption = editOption;
            this.myDBSetting = stockIssue.Command.DBSetting;
            this.myDBReg = stockIssue.Command.DBReg;
            this.SetUseLookupEditToInputItemCode();
            // Saved user settings (keep-after-save, instant info height, maximized state) are
            // applied before the document is bound.
            this.LoadLocalSetting();
            this.SetStockIssue(stockIssue);
            this.LogActivity(this.myDBSetting, stockIssue);
        }

        /// <summary>
        /// Binds the master header controls to columns of the document's master table. Because this
        /// runs again for every new document, and WinForms rejects a second binding of the same
        /// property on a control, ClearDataBinding runs before any Add.
        /// </summary>
        private void BindingMasterData()
        {
            ControlsHelper.ClearDataBinding(base.Controls);
            this.txtEdtStockIssueNo.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.myStockIssue.DataTableMaster, "DocNo"));
            this.textEdtRefDocNo.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.myStockIssue.DataTableMaster, "RefDocNo"));
            this.mruEdtDescription.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.myStockIssue.DataTableMaster, "Description"));
            // The note editor binds its "rtf" property, so the Note column holds rich text rather
            // than plain text.
            this.memoEdtNote.DataBindings.Add(new System.Windows.Forms.Binding("rtf", this.myStockIssue.DataTableMaster, "Note"));
            this.textEdtTotal.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.myStockIssue.DataTableMaster, "Total"));
            this.dateEdtDate.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.myStockIssue.DataTableMaster, "DocDate"));
            // The external link box binds its Links property to the ExternalLink column.
            this.externalLinkBox1.DataBindings.Add(new System.Windows.Forms.Binding("Links", this.myStockIssue.DataTableMaster, "ExternalLink"));
            this.mruEdtRemark1.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.myStockIssue.DataTableMaster, "Remark1"));
            this.mruEdtRemark2.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.myStockIssue.DataTableMaster, "Remark2"));
            this.mruEdtRemark3.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.myStockIssue.DataTableMaster, "Remark3"));
            this.mruEdtRemark4.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.myStockIssue.DataTableMaster, "Remark4"));
        }

        /// <summary>
        /// Runs a second OnFormInitialize hook, on the document's script, with a (sender, args)
        /// signature whose args carry the header panel, the grid and the tab control. It does
        /// nothing when no document is set.
        /// </summary>
        private void FormInitialize()
        {
            if (this.myStockIssue != null)
            {
                CYDETOR.TelroNex.Stock.StockIssue.FormInitializeEventArgs e = new CYDETOR.TelroNex.Stock.StockIssue.FormInitializeEventArgs(this.myStockIssue, this.panelHeader, this.myGridControl, this.tabControl1);
                this.myStockIssue.ScriptObject.RunMethod("OnFormInitialize", new Type[] { typeof(object), e.GetType() }, new object[] { this, e });
            }
        }

        /// <summary>
        /// Connects the document's confirmation, numbering and serial-number events to this form.
        /// SetStockIssue calls it once for each new document.
        /// </summary>
        private void InitDelegate()
        {
            this.myStockIssue.ConfirmChangingItemCodeEvent += new ConfirmChangingItemCodeEventHandler(this.ItemCodeChanged);
            // The serial-number quantity mismatch is confirmed by a static handler on
            // FormSerialNumberNotMatch, not by this form.
            this.myStockIssue.ConfirmSerialNumberQuantityNotMatchEvent += new ConfirmSerialNumberQuantityNotMatchEventHandler(FormSerialNumberNotMatch.ConfirmSerialNumberQuantityNotMatchEvent);
            this.myStockIssue.SetDocNoFormatEvent += new SetDocNoFormatEventHandler(this.SetDocNoFormatName);
            this.myStockIssue.ShowSerialNumberEntryFormEvent += new ShowSerialNumberEntryFormEventHandler(this.myStockIssue_ShowSerialNumberEntryFormEvent);
        }

        /// <summary>
        /// Each MRU editor gets its own helper, created with a different numeric id. When a remark
        /// does not support MRU, its item list is cleared after the helper is created, so no
        /// entries appear in it.
        /// </summary>
        private void InitMRUHelper()
        {
            this.myMRUHelper = MRUHelper.Create(this.myDBSetting, 11, this.mruEdtDescription.Properties);
            this.myMRUHelperForRemark1 = MRUHelper.Create(this.myDBSetting, 30, this.mruEdtRemark1.Properties);
            if (!this.myRemarkNameEntity.IsRemarkSupportMRU(1))
            {
                this.mruEdtRemark1.Properties.Items.Clear();
            }
            this.myMRUHelperForRemark2 = MRUHelper.Create(this.myDBSetting, 0x1f, this.mruEdtRemark2.Properties);
            if (!this.myRemarkNameEntity.IsRemarkSupportMRU(2))
            {
                this.mruEdtRemark2.Properties.Items.Clear();
            }
            this.myMRUHelperForRemark3 = MRUHelper.Create(this.myDBSetting, 0x20, this.mruEdtRemark3.Properties);
            if (!this.myRemarkNameEntity.IsRemarkSupportMRU(3))
            {
                this.mruEdtRemark3.Properties.Items.Clear();
            }
            this.myMRUHelperForRemark4 = MRUHelper.Create(this.myDBSetting, 0x21, this.mruEdtRemark4.Properties);
            if (!this.myRemarkNameEntity.IsRemarkSupportMRU(4))
            {
                this.mruEdtRemark4.Properties.Items.Clear();
            }
        }

        /// <summary>
        /// Loads remark names for the "SI" key. Labels and MRU support per remark number (1 to 4)
        /// are then read from myRemarkNameEntity.
        /// </summary>
        private void InitRemark()
        {
            this.myRemarkName = RemarkName.Create(this.myDBSetting);
            this.myRemarkNameEntity = this.myRemarkName.GetRemarkName("SI");
        }

        /// <summary>
        /// Creates undo tracking for the master and detail tables. Total and SubTotal are left out
        /// of tracking, and CalcSubTotal is given to the detail manager as its row fill callback.
        /// Right after creation, each manager calls SaveState and then KeepCurrentChanges, before
        /// the user edits anything. The enabled state of the undo buttons starts from CanUndo and
        /// then follows the CanUndoChanged handlers.
        /// </summary>
        private void InitUndoManager()
        {
            System.Data.DataTable dataTableMaster = this.myStockIssue.DataTableMaster;
            System.Data.DataTable dataTableDetail = this.myStockIssue.DataTableDetail;
            this.myMasterRecordUndo = new UndoManager(dataTableMaster, true);
            this.myMasterRecordUndo.ExcludeFields.Add("Total");
            this.myMasterRecordUndo.CanUndoChanged += new EventHandler(this.myMasterRecordUndo_CanUndoChanged);
            this.iUndoMaster.Enabled = this.myMasterRecordUndo.CanUndo;
            this.myDetailRecordUndo = new UndoManager(dataTableDetail, false, new FillRowValueDelegate(this.CalcSubTotal));
            this.myDetailRecordUndo.ExcludeFields.Add("SubTotal");
            this.myDetailRecordUndo.CanUndoChanged += new EventHandler(this.myDetailRecordUndo_CanUndoChanged);
            this.sbtnUndo.Enabled = this.myDetailRecordUndo.CanUndo;
            this.myMasterRecordUndo.SaveState();
            this.myMasterRecordUndo.KeepCurrentChanges();
            this.myDetailRecordUndo.SaveState();
            this.myDetailRecordUndo.KeepCurrentChanges();
        }

        /// <summary>
        /// A null result, such as when no setting has been saved, leaves the checkbox, the default
        /// height and the window state unchanged.
        /// </summary>
        private void LoadLocalSetting()
        {
            StockIssueKeepAfterSave save = (StockIssueKeepAfterSave) PersistenceUtil.LoadUserSetting("StockIssueCondition.setting");
            if (save != null)
            {
                this.chkedtNextRecord.Checked = save.CheckKeepAfterSave;
                this.myInstantInfoHeight = save.InstantInfoHeight;
                if (save.MaximizeWindow)
                {
                    base.WindowState = FormWindowState.Maximized;
                }
            }
        }

        /// <summary>
        /// Writes an activity entry only for the Edit and View actions; any other action, such as
        /// New, writes nothing. The message contains the login user id and the document number, and
        /// the detail key passed is 0.
        /// </summary>
        private void LogActivity(DBSetting dbSetting, StockIssue stockIssue)
        {
            if (stockIssue.Action == StockIssueAction.Edit)
            {
                Activity.Log(dbSetting, "SI", stockIssue.DocKey, 0L, Localizer.GetString(StockIssueString.ViewStockIssueInEditMode, new object[] { this.myUserAuthentication.LoginUserID, stockIssue.DocNo.ToString() }), "");
            }
            else if (stockIssue.Action == StockIssueAction.View)
            {
                Activity.Log(dbSetting, "SI", stockIssue.DocKey, 0L, Localizer.GetString(StockIssueString.ViewStockIssue, new object[] { this.myUserAuthentication.LoginUserID, stockIssue.DocNo.ToString() }), "");
            }
        }

        /// <summary>
        /// BeginInvoke posts the call to the form's message queue. The serial number entry form
        /// therefore opens on the UI thread, after the handler that raised the event has returned.
        /// </summary>
        private void myStockIssue_ShowSerialNumberEntryFormEvent(long dtlKey)
        {
            base.BeginInvoke(new ShowSerialNumberEntryFormEventHandler(this.ShowSerialNumberEntryFormEvent), new object[] { dtlKey });
        }

        /// <summary>
        /// Saves the keep-after-save flag, the instant info height and whether the window is
        /// maximized.
        /// </summary>
        private void SaveLocalSetting()
        {
            StockIssueKeepAfterSave save = new StockIssueKeepAfterSave();
            save.CheckKeepAfterSave = this.chkedtNextRecord.Checked;
            save.InstantInfoHeight = this.myInstantInfoHeight;
            save.MaximizeWindow = base.WindowState == FormWindowState.Maximized;
            try
            {
                PersistenceUtil.SaveUserSetting(save, "StockIssueCondition.setting");
            }
            catch (Exception exception)
            {
                StandardExceptionHandler.WriteExceptionToErrorLog(exception);
            }
        }

        /// <summary>
        /// The description MRU list is always saved. Each remark list is saved only when that
        /// remark supports MRU and its helper exists.
        /// </summary>
        private void SaveMRUHelper()
        {
            this.myMRUHelper.SaveMRUItems();
            if (this.myRemarkNameEntity.IsRemarkSupportMRU(1) && (this.myMRUHelperForRemark1 != null))
            {
                this.myMRUHelperForRemark1.SaveMRUItems();
            }
            if (this.myRemarkNameEntity.IsRemarkSupportMRU(2) && (this.myMRUHelperForRemark2 != null))
            {
                this.myMRUHelperForRemark2.SaveMRUItems();
            }
            if (this.myRemarkNameEntity.IsRemarkSupportMRU(3) && (this.myMRUHelperForRemark3 != null))
            {
                this.myMRUHelperForRemark3.SaveMRUItems();
            }
            if (this.myRemarkNameEntity.IsRemarkSupportMRU(4) && (this.myMRUHelperForRemark4 != null))
            {
                this.myMRUHelperForRemark4.SaveMRUItems();
            }
        }

        /// <summary>
        /// Shows a modal dialog bound to the ReallocatePurchaseByProjectNo column of the master
        /// table. The using block disposes the dialog after it closes.
        /// </summary>
        private void SelectReallocatePurchaseByProjectNo()
        {
            using (FormSelectReallocatePurchaseByProjectNo o = new FormSelectReallocatePurchaseByProjectNo(this.myDBSetting, this.myStockIssue.DataTableMaster, "ReallocatePurchaseByProjectNo"))
            {
                o.ShowDialog(this);
            }
        }

        /// <summary>
        /// Handles the document's SetDocNoFormatEvent. It selects the named format in the lookup
        /// only when the name exists in the lookup's data table and differs from the text shown.
        /// For example, a name not found in the table leaves the selection unchanged. It returns
        /// early when the lookup has no data source.
        /// </summary>
        private void SetDocNoFormatName(string docNoFormatName)
        {
            System.Data.DataTable dataSource = (System.Data.DataTable) this.luEdtDocNoFormat.Properties.DataSource;
            if (dataSource == null)
            {
                return;
            }
            // When the table has a primary key, Rows.Find searches by that key; otherwise a filter
            // on the Name column is used, with the name's quotes escaped by ToSingleQuoteString.
            if (dataSource.PrimaryKey.Length != 0)
            {
                if ((dataSource.Rows.Find(docNoFormatName) != null) && (this.luEdtDocNoFormat.Text != docNoFormatName))
                {
                    this.luEdtDocNoFormat.EditValue = docNoFormatName;
                }
            }
            else if ((dataSource.Select("Name = '" + StringHelper.ToSingleQuoteString(docNoFormatName) + "'").Length != 0) && (this.luEdtDocNoFormat.Text != docNoFormatName))
            {
                this.luEdtDocNoFormat.EditValue = docNoFormatName;
            }
        }

        /// <summary>
        /// Binds a new document to the form. When the same instance is passed again, nothing
        /// happens. Steps run in order: the reference is stored, master and detail data are bound,
        /// then state, lookups, undo, events, inquiry panel, user-defined fields, timer, access
        /// rights and script hooks.
        /// </summary>
        private void SetStockIssue(StockIssue newStockIssue)
        {
            if (!ReferenceEquals(this.myStockIssue, newStockIssue))
            {
                this.myIsAutomaticMergeSameItemCode = this.myDBReg.GetBoolean(new CYDETOR.TelroNex.RegistryID.BarCode.AutomaticMergeSameItemCode());
                // Clears the number format selection, so the new document's SetDocNoFormatEvent
                // can select its own.
                this.luEdtDocNoFormat.EditValue = null;
                this.myStockIssue = newStockIssue;
                this.myStockIssue.EnableAutoLoadItemDetail = true;
                this.BindingMasterData();
                this.myGridControl.DataSource = this.myStockIssue.DataTableDetail;
                // Sorts the grid ascending by Seq, so rows appear in sequence order whatever their
                // order in the table.
                this.gridViewStockDetail.Columns["Seq"].SortOrder = DevExpress.Data.ColumnSortOrder.Ascending;
                // The keep-after-save checkbox is shown only for new documents, and only when the
                // edit option allows it.
                this.chkedtNextRecord.Visible = (this.myStockIssue.Action == StockIssueAction.New) && this.myEditOption.ShowProceedNewStockIssue;
                this.SetControlState();
                this.RefreshLookupEdit();
                this.InitUndoManager();
                this.InitDelegate();
                string strItemCode;
                string strUOM;
                // Item code and UOM come from the first row of the detail table, not the first
                // grid row. With no detail rows, both are empty strings.
                if (this.myStockIssue.DetailCount > 0)
                {
                    System.Data.DataRow cur = this.myStockIssue.DataTableDetail.Rows[0];
                    strItemCode = cur["ItemCode"].ToString();
                    strUOM = cur["UOM"].ToString();
                }
                else
                {
                    strItemCode = "";
                    strUOM = "";
                }
                // Raises the focused-row handler directly so the UI that depends on the current
                // row matches the initial state. With exactly one row, handle 0 is passed as both
                // the old and the new focus; otherwise the current focused handle is passed twice.
                if (this.gridViewStockDetail.DataRowCount == 1)
                {
                    this.gridViewStockDetail_FocusedRowChanged(this.gridViewStockDetail, new FocusedRowChangedEventArgs(0, 0));
                }
                else
                {
                    this.gridViewStockDetail_FocusedRowChanged(this.gridViewStockDetail, new FocusedRowChangedEventArgs(this.gridViewStockDetail.FocusedRowHandle, this.gridViewStockDetail.FocusedRowHandle));
                }
                this.ucInquiryStock.Reload(strItemCode, strUOM, "", "");
                // Adds user-defined fields to the detail grid under "ISSDTL" and to the tab
                // control under "ISS", the latter bound to the master table.
                UDFUtil localUDF = new UDFUtil(this.myDBSetting);
                localUDF.SetupGrid(this.gridViewStockDetail, "ISSDTL");
                localUDF.SetupTabControl(this.tabControl1, "ISS", this.myStockIssue.DataTableMaster);
                this.mySaveInKIV = false;
                // AutoSaveSeconds is multiplied by 1000 because Timer.Interval is in milliseconds;
                // for example, 30 seconds gives 30000. The setting must be at least 1, since a
                // WinForms Timer rejects an Interval below 1.
                this.timer1.Interval = TempDocumentSetting.Default.AutoSaveSeconds * 0x3e8;
                this.timer1.Enabled = true;
                // The form's Tag holds a filter option that wraps the current document.
                MyFilterOption option = new MyFilterOption();
                option.Document = this.myStockIssue;
                base.Tag = option;
                // The save-and-preview and save-and-print buttons follow the user's report access
                // rights.
                this.sbtnSavePreview.Enabled = this.myUserAuthentication.AccessRight.IsAccessible("STK_ISS_DOC_REPORT_PREVIEW");
                this.sbtnSavePrint.Enabled = this.myUserAuthentication.AccessRight.IsAccessible("STK_ISS_DOC_REPORT_PRINT");
                this.FormInitialize();
                // The reallocation dialog opens only for a new document with
                // ReallocatePurchaseByProject set, and only once the window handle exists. During
                // construction the handle usually does not exist yet, so the dialog is skipped
                // there.
                if (((this.myStockIssue.Action == StockIssueAction.New) && this.myStockIssue.ReallocatePurchaseByProject) && base.IsHandleCreated)
                {
                    this.SelectReallocatePurchaseByProjectNo();
                }
                // Runs last, after all binding: first the form's script, then the document's
                // script, with the same args.
                FormDataBindingEventArgs e = new FormDataBindingEventArgs(this, this.myStockIssue);
                this.myScriptObject.RunMethod("OnDataBinding", new Type[] { e.GetType() }, new object[] { e });
                this.myStockIssue.ScriptObject.RunMethod("OnDataBinding", new Type[] { e.GetType() }, new object[] { e });
            }
        }

        /// <summary>
        /// Reads the registry flag that decides whether item codes are entered through a lookup
        /// editor. Lookup columns are built only when the editor has none, so repeated calls from
        /// StartForm do not build them twice. When the flag is off, ColumnEdit is set to null and
        /// the grid falls back to its default editor.
        /// </summary>
        private void SetUseLookupEditToInputItemCode()
        {
            this.myUseLookupEditToInputItemCode = this.myDBReg.GetBoolean(new CYDETOR.TelroNex.RegistryID.Misc.UseLookupEditToInputItemCode());
            if (this.myUseLookupEditToInputItemCode)
            {
                if (this.repItemLkEdt_ItemCode.Columns.Count == 0)
                {
                    DefaultLookupEditBuilder.GetOrCreate(this.myDBSetting).ItemLookupEditBuilder.BuildLookupEdit(this.repItemLkEdt_ItemCode, this.myDBSetting);
                }
                this.colItemCode.ColumnEdit = this.repItemLkEdt_ItemCode;
            }
            else
            {
                this.colItemCode.ColumnEdit = null;
            }
        }

        /// <summary>
        /// Sets the four remark labels from the remark entity. For each remark, the menu item for
        /// editing its MRU list is hidden when the remark has no MRU support. Otherwise its caption
        /// is built from the label text, so the labels have to be set before the captions.
        /// </summary>
        private void SetupRemark()
        {
            this.labelRemark1.Text = this.myRemarkNameEntity.GetRemarkName(1);
            this.labelRemark2.Text = this.myRemarkNameEntity.GetRemarkName(2);
            this.labelRemark3.Text = this.myRemarkNameEntity.GetRemarkName(3);
            this.labelRemark4.Text = this.myRemarkNameEntity.GetRemarkName(4);
            if (!this.myRemarkNameEntity.IsRemarkSupportMRU(1))
            {
                this.iEditRemark1MRU.Visibility = BarItemVisibility.Never;
            }
            else
            {
                this.iEditRemark1MRU.Caption = Localizer.GetString((Enum) StockStringId.EditRemarkMRUItems, new object[] { this.labelRemark1.Text });
            }
            if (!this.myRemarkNameEntity.IsRemarkSupportMRU(2))
            {
                this.iEditRemark2MRU.Visibility = BarItemVisibility.Never;
            }
            else
            {
                this.iEditRemark2MRU.Caption = Localizer.GetString((Enum) StockStringId.EditRemarkMRUItems, new object[] { this.labelRemark2.Text });
            }
            if (!this.myRemarkNameEntity.IsRemarkSupportMRU(3))
            {
                this.iEditRemark3MRU.Visibility = BarItemVisibility.Never;
            }
            else
            {
                this.iEditRemark3MRU.Caption = Localizer.GetString((Enum) StockStringId.EditRemarkMRUItems, new object[] { this.labelRemark3.Text });
            }
            if (!this.myRemarkNameEntity.IsRemarkSupportMRU(4))
            {
                this.iEditRemark4MRU.Visibility = BarItemVisibility.Never;
            }
            else
            {
                this.iEditRemark4MRU.Caption = Localizer.GetString((Enum) StockStringId.EditRemarkMRUItems, new object[] { this.labelRemark4.Text });
            }
        }
    }
}
