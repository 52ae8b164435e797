/*
 * Drives the entry window for one stock adjustment document: it binds the document's master table
 * to header controls, its detail table to the item grid, and runs the document's script hooks
 * around that binding. The constructor checks its arguments, builds the designer controls, takes
 * the database setting and registry from the document's command, sets up remarks, recent-entry
 * lists, lookup edits and the stock inquiry panel, and then binds the document. StartForm reuses
 * an existing window for another document, rereading the registry flag and the per-user window
 * settings first. SetStockAdjustment is the shared binding path for both, and the rest of the form
 * relies on myStockAdjustment, myDBSetting and myDBReg that it and its callers set.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using CYDETOR.Application;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.Controls;
using CYDETOR.TelroNex.DragDrop;
using CYDETOR.TelroNex.Inquiry;
using CYDETOR.TelroNex.Inquiry.UserControls;
using CYDETOR.TelroNex.Scripting;
using CYDETOR.TelroNex.Settings;
using CYDETOR.TelroNex.Stock.Item;
using CYDETOR.TelroNex.XtraUtils;
using CYDETOR.Controls;
using CYDETOR.Data;
using CYDETOR.Localization;
using CYDETOR.Misc;
using DevExpress.LookAndFeel;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraPrinting;
using DevExpress.XtraTab;
namespace CYDETOR.TelroNex.Stock.StockAdjustment
{
	public partial class FormStockAdjustmentEntry : XtraForm
	{
		private DBRegistry myDBReg;

		private bool myUseLookupEditToInputItemCode;

		private bool mySkipExecuteFormActivated;

		private StockAdjustment myStockAdjustment;

		private DBSetting myDBSetting;

		private int myColLocationVisibleIndex;

		private int myColBatchNoVisibleIndex;

		private int myColProjNoVisibleIndex;

		private int myColDeptNoVisibleIndex;

		private DataSet myLastDragDataSet;

		/// <summary>
		/// Tracks edits to the master table, with the computed Total column excluded. It is
		/// replaced whenever a new document is bound.
		/// </summary>
		private UndoManager myMasterRecordUndo;

		/// <summary>
		/// Tracks edits to the detail table, with SubTotal excluded. It uses CalcSubTotal to refill
		/// row values.
		/// </summary>
		private UndoManager myDetailRecordUndo;

		private MRUHelper myMRUHelper;

		private MRUHelper myMRUHelperForRemark1;

		private MRUHelper myMRUHelperForRemark2;

		private MRUHelper myMRUHelperForRemark3;

		private MRUHelper myMRUHelperForRemark4;

		private DocumentCarrier myDropDocCarrier;

		private bool myItemCodeFromPopup;

		private bool myCanDrag;

		private bool myHasDeactivated;

		private bool myLastValidationSuccess = true;

		private CustomizeGridLayout myGridLayout;

		private int myInProcessTempDocument;

		private bool mySaveInKIV;

		/// <summary>
		/// Default height of the instant info area; LoadLocalSetting may overwrite it and
		/// SaveLocalSetting persists it.
		/// </summary>
		private int myInstantInfoHeight = 156;

		private int myFooterHeight = 31;

		private RemarkName myRemarkName;

		/// <summary>
		/// Supplies the label text and the per-remark recent-entry support flag for remarks 1 to 4.
		/// It must be set by InitRemark before InitMRUHelper or SetupRemark reads it.
		/// </summary>
		private RemarkNameEntity myRemarkNameEntity;

		private Profiler myProfiler;

		private bool myFilterByLocation = false;

		/// <summary>
		/// This object is also exposed as the form's Tag, and its Document is repointed each time a
		/// new document is bound.
		/// </summary>
		private FormStockAdjustmentEntry.MyFilterOption myFilterOption = new FormStockAdjustmentEntry.MyFilterOption();

		private ScriptObject myScriptObject;

		private bool myIsBeforeStartDate = false;

		private int myDisableAutoSaveCounter;

		private FormItemSearch myFormItemSearch;

		protected DecimalSetting myDecimalSetting;

		protected UserAuthentication myUserAuthentication;

		private FormStockAdjustmentEditOption myEditOption;

		private IContainer components = null;

		private bool myHasUnlinkLookupEditEventHandlers;

		private TextEdit textEdtRefDocNo;

		private DateEdit dateEdtDate;

		private Label lblRefDocNo;

		private Label lblStockAdjNo;

		private Label lblDate;

		private Label lblDescription;

		private SimpleButton sbtnDown;

		private SimpleButton sbtnUp;

		private PanelControl panel2;

		private SimpleButton sbtnCancel;

		private SimpleButton sbtnDelete;

		private SimpleButton sbtnEdit;

		private XtraTabControl tabControl1;

		private XtraTabPage tabPageMain;

		private GridControl myGridControl;

		private XtraTabPage tabPageNote;

		private XtraTabPage tabPageExternalLink;

		private DevExpress.XtraGrid.Views.Grid.GridView gridViewStockDetail;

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

		private CheckEdit chkedtNextRecord;

		private PanelControl panel5;

		private Label lblCancelled;

		private Label lblTotal;

		private TextEdit textEdtTotal;

		private PanelControl panelHeader;

		private GridColumn colBatchNo;

		private RepositoryItemLookUpEdit repItemLkEdt_ItemBatch;

		private RepositoryItemLookUpEdit repItemLkEdt_ItemUOM;

		private CYDETOR.Controls.MemoEdit memoEdtNote;

		private ExternalLinkBox externalLinkBox1;

		private ImageList imageList1;

		private BarManager barManager1;

		private Bar bar1;

		private BarSubItem barSubItem1;

		private BarButtonItem barItemCopyWholeDocument;

		private BarButtonItem barItemPasteWholeDocument;

		private BarButtonItem barItemPasteItemDetailOnly;

		private BarDockControl barDockControlTop;

		private BarDockControl barDockControlBottom;

		private BarDockControl barDockControlLeft;

		private BarDockControl barDockControlRight;

		private BarSubItem barSubItem2;

		private BarButtonItem barItemCopyFrom;

		private BarButtonItem barItemCopyTo;

		private BarButtonItem barItemCopySelectedDetails;

		private BarStaticItem barStaticItem1;

		private RepositoryItemTextEdit repositoryItemTextEdit1;

		private RepositoryItemTextEdit repositoryItemTextEdit2;

		private BarButtonItem iUndoMaster;

		private SimpleButton sbtnInsertBefore;

		private SimpleButton sbtnAddDTL;

		private SimpleButton sbtnDeleteDTL;

		private SimpleButton sbtnUndo;

		private SimpleButton sbtnCancelDoc;

		private SimpleButton sbtnRangeSet;

		private SimpleButton sbtnSelectAll;

		private MRUEdit mruEdtDescription;

		private BarButtonItem iEditMRU;

		private GridColumn colFurtherDescription;

		private RepositoryItemButtonEdit repItemBtnEdt_FurtherDescription;

		private LookUpEdit luEdtDocNoFormat;

		private ScanBarcodeControl scanBarcodeControl1;

		private PanelControl panelControl1;

		private TextEdit txtEdtStockAdjustmentNo;

		private SimpleButton sbtnItemSearch;

		private RepositoryItemCheckEdit repItemCkEdt_General;

		private PanelControl panelBottom;

		private SimpleButton sbtnShowInstantInfo;

		private SimpleButton sbtnSavePrint;

		private SimpleButton sbtnSave;

		private SimpleButton sbtnSavePreview;

		private BarButtonItem barBtnSaveInKIV;

		private Timer timer1;

		private Navigator navigator;

		private UCInquiryStock ucInquiryStock;

		private SimpleButton sbtnSerialNo;

		private GridColumn colSerialNoList;

		private PrintButton btnPrint;

		private PreviewButton btnPreview;

		private SplitterControl splitterControl1;

		private XtraTabPage tabPageMoreHeader;

		protected Label labelRemark4;

		protected Label labelRemark3;

		protected Label labelRemark2;

		protected Label labelRemark1;

		private MRUEdit mruEdtRemark1;

		private MRUEdit mruEdtRemark2;

		private MRUEdit mruEdtRemark3;

		private MRUEdit mruEdtRemark4;

		private BarSubItem barSubItem3;

		private BarButtonItem iEditRemark1MRU;

		private BarButtonItem iEditRemark2MRU;

		private BarButtonItem iEditRemark3MRU;

		private BarButtonItem iEditRemark4MRU;

		private BarButtonItem barItemCopyAsTabDelimitedText;

		private Timer timer2;

		/// <summary>
		/// Opens the document with a default edit option.
		/// </summary>
		public FormStockAdjustmentEntry(StockAdjustment stockAdjustment) : this(stockAdjustment, new FormStockAdjustmentEditOption())
		{
		}

		public FormStockAdjustmentEntry(StockAdjustment stockAdjustment, FormStockAdjustmentEditOption editOption)
		{
			// The profiler log path comes from the document's own general setting, and timing
			// starts before anything else is built.
			this.myProfiler = new Profiler("Stock Adjustment", stockAdjustment.GeneralSetting.GetProfilerLogPath());
			this.myProfiler.Start();
			if (stockAdjustment == null)
			{
				throw new ArgumentNullException("stockAdjustment");
			}
			if (editOption == null)
			{
				throw new ArgumentNullException("editOption");
			}
			this.myEditOption = editOption;
			// Designer controls must exist before any line below touches them; FormUtils then
			// post-processes the freshly built form.
			this.InitializeComponent();
			System.Windows.Forms.FormUtils.AfterInitializeComponent(this);
			// Every database-bound helper created below reads these two fields, so they are
			// assigned first.
			this.myDBSetting = stockAdjustment.Command.DBSetting;
			this.myDBReg = stockAdjustment.Command.DBReg;
			this.myScriptObject = ScriptManager.CreateObject(this.myDBSetting, "StockAdjustmentEditForm");
			this.btnPreview.ReportType = "Stock Adjustment Document";
			this.btnPreview.SetDBSetting(this.myDBSetting);
			this.btnPrint.ReportType = "Stock Adjustment Document";
			this.btnPrint.SetDBSetting(this.myDBSetting);
			this.memoEdtNote.SetDBSetting(this.myDBSetting);
			this.myDecimalSetting = DecimalSetting.GetOrCreate(this.myDBSetting);
			this.myUserAuthentication = UserAuthentication.GetOrCreate(this.myDBSetting);
			// Reads myDBReg, so it has to follow the assignment above.
			this.SetUseLookupEditToInputItemCode();
			// InitRemark must come before InitMRUHelper, which calls
			// myRemarkNameEntity.IsRemarkSupportMRU and would fail on a null entity.
			this.InitRemark();
			this.InitMRUHelper();
			this.SetupLookupEdit();
			// The inquiry panel starts with no item. SetStockAdjustment reloads it with the first
			// detail row's item and UOM.
			this.ucInquiryStock.Initialize(this.myDBSetting, "", "", "", "", InquiryType.Stock);
			base.Tag = this.myFilterOption;
			CYDETOR.TelroNex.Help.HelpProvider.SetHelpTopic(new System.Windows.Forms.HelpProvider(), this, "Stock_Adjustment.htm#stk024");
			// The same initialize hook runs first on the form-level script object and then on the
			// document's own script object. Both runs happen before any data is bound.
			FormStockAdjustmentEntry.FormInitializeEventArgs formInitializeEventArgs = new FormStockAdjustmentEntry.FormInitializeEventArgs(this, stockAdjustment);
			this.myScriptObject.RunMethod("OnFormInitialize", new Type[]
			{
				formInitializeEventArgs.GetType()
			}, new object[]
			{
				formInitializeEventArgs
			});
			stockAdjustment.ScriptObject.RunMethod("OnFormInitialize", new Type[]
			{
				formInitializeEventArgs.GetType()
			}, new object[]
			{
				formInitializeEventArgs
			});
			// myStockAdjustment is still null here, so the instance check in SetStockAdjustment
			// passes and the full binding runs.
			this.SetStockAdjustment(stockAdjustment);
			this.LogActivity(this.myDBSetting, stockAdjustment);
		}

		/// <summary>
		/// Reuses an already built window for another document with a default edit option.
		/// </summary>
		[StartThreadForm]
		public void StartForm(StockAdjustment stockAdjustment)
		{
			this.StartForm(stockAdjustment, new FormStockAdjustmentEditOption());
		}

		[StartThreadForm]
		public void StartForm(StockAdjustment stockAdjustment, FormStockAdjustmentEditOption editOption)
		{
			// Unlike the constructor, this path reloads the saved window settings before binding.
			// It also closes the profiler timing with a subsequent-open message.
			this.myProfiler.Start();
			this.myEditOption = editOption;
			this.myDBSetting = stockAdjustment.Command.DBSetting;
			this.myDBReg = stockAdjustment.Command.DBReg;
			this.SetUseLookupEditToInputItemCode();
			this.LoadLocalSetting();
			// If the same document instance is passed again, SetStockAdjustment does nothing, so
			// only the edit option and settings change.
			this.SetStockAdjustment(stockAdjustment);
			this.myProfiler.Stop(Localizer.GetString(StockAdjustmentStringId.ShowMessage_SubsequentOpenEditWindow, new object[0]));
			this.LogActivity(this.myDBSetting, stockAdjustment);
		}

		/// <summary>
		/// Chooses between a lookup dropdown and the grid's default editor for the item code
		/// column, based on a registry flag.
		/// </summary>
		private void SetUseLookupEditToInputItemCode()
		{
			this.myUseLookupEditToInputItemCode = this.myDBReg.GetBoolean(new CYDETOR.TelroNex.RegistryID.Misc.UseLookupEditToInputItemCode());
			if (this.myUseLookupEditToInputItemCode)
			{
				// The lookup columns are built only once. Later calls from StartForm find
				// Columns.Count above zero and keep the existing layout.
				if (this.repItemLkEdt_ItemCode.Columns.Count == 0)
				{
					DefaultLookupEditBuilder.GetOrCreate(this.myDBSetting).ItemLookupEditBuilder.BuildLookupEdit(this.repItemLkEdt_ItemCode, this.myDBSetting);
				}
				this.colItemCode.ColumnEdit = this.repItemLkEdt_ItemCode;
				return;
			}
			this.colItemCode.ColumnEdit = null;
		}

		/// <summary>
		/// Writes an activity entry only for Edit and View actions. Any other action, such as New,
		/// logs nothing.
		/// </summary>
		private void LogActivity(DBSetting dbSetting, StockAdjustment stockAdjustment)
		{
			if (stockAdjustment.Action == StockAdjustmentAction.Edit)
			{
				// The message carries the login user ID and the document number. The entry is
				// tagged "SA" with the document key.
				ActivityStream.Activity.Log(dbSetting, "SA", stockAdjustment.DocKey, 0L, Localizer.GetString(StockAdjustmentString.ViewStockAdjustmentInEditMode, new object[]
				{
					this.myUserAuthentication.LoginUserID,
					stockAdjustment.DocNo.ToString()
				}), "");
				return;
			}
			if (stockAdjustment.Action == StockAdjustmentAction.View)
			{
				ActivityStream.Activity.Log(dbSetting, "SA", stockAdjustment.DocKey, 0L, Localizer.GetString(StockAdjustmentString.ViewStockAdjustment, new object[]
				{
					this.myUserAuthentication.LoginUserID,
					stockAdjustment.DocNo.ToString()
				}), "");
			}
		}

		/// <summary>
		/// Persists the keep-after-save checkbox, the instant info height and whether the window is
		/// maximized to a per-user file.
		/// </summary>
		private void SaveLocalSetting()
		{
			StockAdjustmentKeepAfterSave stockAdjustmentKeepAfterSave = new StockAdjustmentKeepAfterSave();
			stockAdjustmentKeepAfterSave.CheckKeepAfterSave = this.chkedtNextRecord.Checked;
			stockAdjustmentKeepAfterSave.InstantInfoHeight = this.myInstantInfoHeight;
			stockAdjustmentKeepAfterSave.MaximizeWindow = (base.WindowState == FormWindowState.Maximized);
			try
			{
				PersistenceUtil.SaveUserSetting(stockAdjustmentKeepAfterSave, "StockAdjustmentCondition.setting");
			}
			catch (Exception ex)
			{
				// A failed save goes to the error log and is not rethrown to the caller.
				StandardExceptionHandler.WriteExceptionToErrorLog(ex);
			}
		}

		/// <summary>
		/// Restores the values written by SaveLocalSetting. When no saved file is returned, the
		/// current control values stay.
		/// </summary>
		private void LoadLocalSetting()
		{
			StockAdjustmentKeepAfterSave stockAdjustmentKeepAfterSave = (StockAdjustmentKeepAfterSave)PersistenceUtil.LoadUserSetting("StockAdjustmentCondition.setting");
			if (stockAdjustmentKeepAfterSave != null)
			{
				this.chkedtNextRecord.Checked = stockAdjustmentKeepAfterSave.CheckKeepAfterSave;
				this.myInstantInfoHeight = stockAdjustmentKeepAfterSave.InstantInfoHeight;
				// Only maximizing is applied; a false flag does not change a window that is
				// already maximized.
				if (stockAdjustmentKeepAfterSave.MaximizeWindow)
				{
					base.WindowState = FormWindowState.Maximized;
				}
			}
		}

		/// <summary>
		/// Binds a document to the form. The whole body runs only when the instance differs from
		/// the one already bound, so rebinding the same object is a no-op.
		/// </summary>
		private void SetStockAdjustment(StockAdjustment newStockAdjustment)
		{
			if (this.myStockAdjustment != newStockAdjustment)
			{
				// Clears any document number format chosen for the previous document.
				this.luEdtDocNoFormat.EditValue = null;
				this.myStockAdjustment = newStockAdjustment;
				this.myStockAdjustment.EnableAutoLoadItemDetail = true;
				this.BindingMasterData();
				this.myGridControl.DataSource = this.myStockAdjustment.DataTableDetail;
				// Detail rows are shown in Seq order regardless of their order in the table.
				this.gridViewStockDetail.Columns["Seq"].SortOrder = DevExpress.Data.ColumnSortOrder.Ascending;
				// The keep-after-save checkbox is offered only when creating a new document and
				// the edit option allows proceeding to another one.
				this.chkedtNextRecord.Visible = (this.myStockAdjustment.Action == StockAdjustmentAction.New && this.myEditOption.ShowProceedNewStockAdjustment);
				this.SetControlState();
				this.RefreshLookupEdit();
				// The undo managers are rebuilt against the new tables after the detail grid is
				// bound.
				this.InitUndoManager();
				this.InitDelegate();
				string itemCode;
				string uOM;
				// The first detail row feeds the inquiry panel. With no rows, both values are
				// empty strings.
				if (this.myStockAdjustment.DetailCount > 0)
				{
					DataRow dataRow = this.myStockAdjustment.DataTableDetail.Rows[0];
					itemCode = dataRow["ItemCode"].ToString();
					uOM = dataRow["UOM"].ToString();
				}
				else
				{
					itemCode = "";
					uOM = "";
				}
				// Calls the focus handler directly so the dependent UI reflects the initial row.
				// With exactly one row it passes handle 0 as both the old and new row; otherwise
				// it passes the current focused handle for both.
				if (this.gridViewStockDetail.DataRowCount == 1)
				{
					this.gridViewStockDetail_FocusedRowChanged(this.gridViewStockDetail, new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs(0, 0));
				}
				else
				{
					this.gridViewStockDetail_FocusedRowChanged(this.gridViewStockDetail, new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs(this.gridViewStockDetail.FocusedRowHandle, this.gridViewStockDetail.FocusedRowHandle));
				}
				this.ucInquiryStock.Reload(itemCode, uOM, "", "");
				// Adds user-defined fields: "ADJDTL" columns go to the detail grid and "ADJ"
				// fields go to the tab control bound to the master table.
				UDF.UDFUtil uDFUtil = new UDF.UDFUtil(this.myDBSetting);
				uDFUtil.SetupGrid(this.gridViewStockDetail, "ADJDTL");
				uDFUtil.SetupTabControl(this.tabControl1, "ADJ", this.myStockAdjustment.DataTableMaster);
				this.mySaveInKIV = false;
				// The setting is in seconds and the timer wants milliseconds; for example, 30
				// seconds becomes 30000.
				this.timer1.Interval = TempDocumentSetting.Default.AutoSaveSeconds * 1000;
				this.timer1.Enabled = true;
				this.myFilterOption.Document = this.myStockAdjustment;
				// Save-and-preview and save-and-print are enabled only when the login user holds
				// the matching report access right.
				this.sbtnSavePreview.Enabled = this.myUserAuthentication.AccessRight.IsAccessible("STK_ADJ_DOC_REPORT_PREVIEW");
				this.sbtnSavePrint.Enabled = this.myUserAuthentication.AccessRight.IsAccessible("STK_ADJ_DOC_REPORT_PRINT");
				this.FormInitialize();
				// Data binding scripts run after all binding and UI setup. The form-level script
				// object runs first, then the document's own.
				FormStockAdjustmentEntry.FormDataBindingEventArgs formDataBindingEventArgs = new FormStockAdjustmentEntry.FormDataBindingEventArgs(this, this.myStockAdjustment);
				this.myScriptObject.RunMethod("OnDataBinding", new Type[]
				{
					formDataBindingEventArgs.GetType()
				}, new object[]
				{
					formDataBindingEventArgs
				});
				this.myStockAdjustment.ScriptObject.RunMethod("OnDataBinding", new Type[]
				{
					formDataBindingEventArgs.GetType()
				}, new object[]
				{
					formDataBindingEventArgs
				});
			}
		}

		/// <summary>
		/// Gives the document's script the header panel, detail grid and tab control. It calls with
		/// a sender plus event-args signature, unlike the single-argument hook in the constructor.
		/// </summary>
		private void FormInitialize()
		{
			if (this.myStockAdjustment != null)
			{
				global::CYDETOR.TelroNex.Stock.StockAdjustment.FormInitializeEventArgs formInitializeEventArgs = new global::CYDETOR.TelroNex.Stock.StockAdjustment.FormInitializeEventArgs(this.myStockAdjustment, this.panelHeader, this.myGridControl, this.tabControl1);
				this.myStockAdjustment.ScriptObject.RunMethod("OnFormInitialize", new Type[]
				{
					typeof(object),
					formInitializeEventArgs.GetType()
				}, new object[]
				{
					this,
					formInitializeEventArgs
				});
			}
		}

		/// <summary>
		/// Rebinds header controls to the current master table.
		/// </summary>
		private void BindingMasterData()
		{
			// Existing bindings are removed first, because Control.DataBindings.Add throws when a
			// property is already bound, which would happen on each later document.
			ControlsHelper.ClearDataBinding(this.Controls);
			this.txtEdtStockAdjustmentNo.DataBindings.Add(new Binding("EditValue", this.myStockAdjustment.DataTableMaster, "DocNo"));
			this.textEdtRefDocNo.DataBindings.Add(new Binding("EditValue", this.myStockAdjustment.DataTableMaster, "RefDocNo"));
			this.mruEdtDescription.DataBindings.Add(new Binding("EditValue", this.myStockAdjustment.DataTableMaster, "Description"));
			// The note editor binds its rtf property and the link box binds Links, not EditValue
			// like the other controls.
			this.memoEdtNote.DataBindings.Add(new Binding("rtf", this.myStockAdjustment.DataTableMaster, "Note"));
			this.textEdtTotal.DataBindings.Add(new Binding("EditValue", this.myStockAdjustment.DataTableMaster, "Total"));
			this.dateEdtDate.DataBindings.Add(new Binding("EditValue", this.myStockAdjustment.DataTableMaster, "DocDate"));
			this.externalLinkBox1.DataBindings.Add(new Binding("Links", this.myStockAdjustment.DataTableMaster, "ExternalLink"));
			this.mruEdtRemark1.DataBindings.Add(new Binding("EditValue", this.myStockAdjustment.DataTableMaster, "Remark1"));
			this.mruEdtRemark2.DataBindings.Add(new Binding("EditValue", this.myStockAdjustment.DataTableMaster, "Remark2"));
			this.mruEdtRemark3.DataBindings.Add(new Binding("EditValue", this.myStockAdjustment.DataTableMaster, "Remark3"));
			this.mruEdtRemark4.DataBindings.Add(new Binding("EditValue", this.myStockAdjustment.DataTableMaster, "Remark4"));
		}

		/// <summary>
		/// Gives the description and each remark editor its own recent-entry helper, each created
		/// with a different numeric ID.
		/// </summary>
		private void InitMRUHelper()
		{
			this.myMRUHelper = MRUHelper.Create(this.myDBSetting, 10, this.mruEdtDescription.Properties);
			this.myMRUHelperForRemark1 = MRUHelper.Create(this.myDBSetting, 26, this.mruEdtRemark1.Properties);
			// A helper is still created for a remark that lacks recent-entry support, but its
			// dropdown list is emptied.
			if (!this.myRemarkNameEntity.IsRemarkSupportMRU(1))
			{
				this.mruEdtRemark1.Properties.Items.Clear();
			}
			this.myMRUHelperForRemark2 = MRUHelper.Create(this.myDBSetting, 27, this.mruEdtRemark2.Properties);
			if (!this.myRemarkNameEntity.IsRemarkSupportMRU(2))
			{
				this.mruEdtRemark2.Properties.Items.Clear();
			}
			this.myMRUHelperForRemark3 = MRUHelper.Create(this.myDBSetting, 28, this.mruEdtRemark3.Properties);
			if (!this.myRemarkNameEntity.IsRemarkSupportMRU(3))
			{
				this.mruEdtRemark3.Properties.Items.Clear();
			}
			this.myMRUHelperForRemark4 = MRUHelper.Create(this.myDBSetting, 29, this.mruEdtRemark4.Properties);
			if (!this.myRemarkNameEntity.IsRemarkSupportMRU(4))
			{
				this.mruEdtRemark4.Properties.Items.Clear();
			}
		}

		/// <summary>
		/// The description list is always saved. A remark list is saved only when that remark
		/// supports recent entries and its helper exists.
		/// </summary>
		private void SaveMRUHelper()
		{
			this.myMRUHelper.SaveMRUItems();
			if (this.myRemarkNameEntity.IsRemarkSupportMRU(1) && this.myMRUHelperForRemark1 != null)
			{
				this.myMRUHelperForRemark1.SaveMRUItems();
			}
			if (this.myRemarkNameEntity.IsRemarkSupportMRU(2) && this.myMRUHelperForRemark2 != null)
			{
				this.myMRUHelperForRemark2.SaveMRUItems();
			}
			if (this.myRemarkNameEntity.IsRemarkSupportMRU(3) && this.myMRUHelperForRemark3 != null)
			{
				this.myMRUHelperForRemark3.SaveMRUItems();
			}
			if (this.myRemarkNameEntity.IsRemarkSupportMRU(4) && this.myMRUHelperForRemark4 != null)
			{
				this.myMRUHelperForRemark4.SaveMRUItems();
			}
		}

		private void InitRemark()
		{
			this.myRemarkName = RemarkName.Create(this.myDBSetting);
			this.myRemarkNameEntity = this.myRemarkName.GetRemarkName("SA");
		}

		/// <summary>
		/// Sets the remark labels from the remark names. Each remark's "edit recent items" menu
		/// entry is either hidden or captioned with that label.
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
				this.iEditRemark1MRU.Caption = Localizer.GetString(StockStringId.EditRemarkMRUItems, new object[]
				{
					this.labelRemark1.Text
				});
			}
			if (!this.myRemarkNameEntity.IsRemarkSupportMRU(2))
			{
				this.iEditRemark2MRU.Visibility = BarItemVisibility.Never;
			}
			else
			{
				this.iEditRemark2MRU.Caption = Localizer.GetString(StockStringId.EditRemarkMRUItems, new object[]
				{
					this.labelRemark2.Text
				});
			}
			if (!this.myRemarkNameEntity.IsRemarkSupportMRU(3))
			{
				this.iEditRemark3MRU.Visibility = BarItemVisibility.Never;
			}
			else
			{
				this.iEditRemark3MRU.Caption = Localizer.GetString(StockStringId.EditRemarkMRUItems, new object[]
				{
					this.labelRemark3.Text
				});
			}
			if (!this.myRemarkNameEntity.IsRemarkSupportMRU(4))
			{
				this.iEditRemark4MRU.Visibility = BarItemVisibility.Never;
				// The early return ends the method after hiding the fourth menu entry, so its
				// caption is never set.
				return;
			}
			this.iEditRemark4MRU.Caption = Localizer.GetString(StockStringId.EditRemarkMRUItems, new object[]
			{
				this.labelRemark4.Text
			});
		}

		/// <summary>
		/// Creates fresh undo managers for the current master and detail tables. The master manager
		/// is constructed with true; the detail one is constructed with false plus CalcSubTotal as
		/// the row fill delegate.
		/// </summary>
		private void InitUndoManager()
		{
			DataTable dataTableMaster = this.myStockAdjustment.DataTableMaster;
			DataTable dataTableDetail = this.myStockAdjustment.DataTableDetail;
			this.myMasterRecordUndo = new UndoManager(dataTableMaster, true);
			this.myMasterRecordUndo.ExcludeFields.Add("Total");
			this.myMasterRecordUndo.CanUndoChanged += new EventHandler(this.myMasterRecordUndo_CanUndoChanged);
			// Button states are synced to CanUndo at creation. The CanUndoChanged handlers keep
			// them in step afterward.
			this.iUndoMaster.Enabled = this.myMasterRecordUndo.CanUndo;
			this.myDetailRecordUndo = new UndoManager(dataTableDetail, false, new FillRowValueDelegate(this.CalcSubTotal));
			this.myDetailRecordUndo.ExcludeFields.Add("SubTotal");
			this.myDetailRecordUndo.CanUndoChanged += new EventHandler(this.myDetailRecordUndo_CanUndoChanged);
			this.sbtnUndo.Enabled = this.myDetailRecordUndo.CanUndo;
			// Both managers record their state and keep current changes right after creation,
			// before the user edits the bound document.
			this.myMasterRecordUndo.SaveState();
			this.myMasterRecordUndo.KeepCurrentChanges();
			this.myDetailRecordUndo.SaveState();
			this.myDetailRecordUndo.KeepCurrentChanges();
		}

		private void myMasterRecordUndo_CanUndoChanged(object sender, EventArgs e)
		{
			this.iUndoMaster.Enabled = this.myMasterRecordUndo.CanUndo;
		}

		private void myDetailRecordUndo_CanUndoChanged(object sender, EventArgs e)
		{
			this.sbtnUndo.Enabled = this.myDetailRecordUndo.CanUndo;
		}

		/// <summary>
		/// Enables delete, up, down, insert-before and select-all detail buttons under the same
		/// rule. They are enabled only when the document is not in View mode and the grid has at
		/// least one row; for example, an Edit document with no rows disables all five. The add
		/// button is not touched here.
		/// </summary>
		private void SetDetailButtonState()
		{
			bool isViewMode = this.myStockAdjustment.Action == StockAdjustmentAction.View;
			bool hasRows = this.gridViewStockDetail.RowCount > 0;
			this.sbtnDeleteDTL.Enabled = (!isViewMode && hasRows);
			this.sbtnUp.Enabled = (!isViewMode && hasRows);
			this.sbtnDown.Enabled = (!isViewMode && hasRows);
			this.sbtnInsertBefore.Enabled = (!isViewMode && hasRows);
			this.sbtnSelectAll.Enabled = (!isViewMode && hasRows);
		}

		/// <summary>
		/// Lays out the visible bottom buttons from the panel's right edge leftward, in the array's
		/// order. Hidden buttons are skipped, so they leave no gap.
		/// </summary>
		private void AdjustBottomButtons()
		{
			Control[] bottomButtons = new Control[]
			{
				this.sbtnCancel,
				this.sbtnSavePrint,
				this.sbtnSavePreview,
				this.sbtnSave,
				this.sbtnDelete,
				this.sbtnCancelDoc,
				this.sbtnEdit,
				this.btnPrint,
				this.btnPreview
			};
			int rightEdge = this.panel2.Width;
			foreach (Control control in bottomButtons)
			{
				if (control.Visible)
				{
					// Each visible button moves left by its width plus a 4-pixel gap. For example,
					// with an 800-pixel panel and a visible 75-pixel cancel button, the edge
					// becomes 721 and cancel sits at 721. A 90-pixel save-and-print button then
					// goes to 627.
					rightEdge -= control.Width;
					rightEdge -= 4;
					control.Left = rightEdge;
				}
			}
		}
	}
}
