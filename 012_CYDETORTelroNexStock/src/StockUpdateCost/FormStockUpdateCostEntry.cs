/*
 * Provides the Windows Forms editor for one stock update cost document: a header bound to the
 * document's master table, a DevExpress grid bound to its detail table, and buttons to edit rows
 * and to save, print, cancel or delete the document. The document object is the shared state of
 * the form. SetStockUpdateCost binds every control, undo manager and script hook to it, and
 * Cleanup detaches them when the form closes. Row edits go through ExecuteWithPauseUndo so that
 * each action makes one undo snapshot, and save, close, copy and drag first call EndDocumentEdit
 * to push pending editor values into the tables. A timer writes a temp copy of the document while
 * auto-save is not suspended, and two script objects, one for the form and one for the document,
 * are called at initialize, bind, show, save and close.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.ComponentModel;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Reflection;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using CYDETOR.Application;
using CYDETOR.Data;
using CYDETOR.Misc;
using CYDETOR.Localization;
using CYDETOR.Controls;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.Invoicing;
using CYDETOR.TelroNex.XtraUtils;
using CYDETOR.TelroNex.DragDrop;
using CYDETOR.TelroNex.Help;
using CYDETOR.TelroNex.WinForms;
using CYDETOR.TelroNex.Document;
using CYDETOR.TelroNex.Stock.Item;
using CYDETOR.TelroNex.Invoicing.DocumentSetting;
using DevExpress.XtraBars;
using DevExpress.XtraEditors.Controls;
using CYDETOR.TelroNex.Invoicing.MRU;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.XtraUtils.LookupEditBuilder;
using CYDETOR.TelroNex.ActivityStream;
using CYDETOR.TelroNex.Report;
using CYDETOR.XtraUtils;
using CYDETOR.TelroNex.Data;
using CYDETOR.TelroNex.RegistryID;
using CYDETOR.TelroNex.Scripting;
using CYDETOR.TelroNex.Settings;
using System.Xml;
using DevExpress.XtraTab;
using CYDETOR.Application.EnterKeyMessageFilter;
using CYDETOR.TelroNex.UDF;
using DevExpress.XtraBars.Docking;

namespace CYDETOR.TelroNex.Stock.StockUpdateCost
{
	public class FormStockUpdateCostEntry : DevExpress.XtraEditors.XtraForm
	{
		private DBRegistry myDBReg;
		/// <summary>
		/// Read from the registry each time the form is activated or started. When true, the
		/// ItemCode column edits through a lookup; when false it is a plain text cell checked by
		/// partial-match validation.
		/// </summary>
		private bool myUseLookupEditToInputItemCode;
		/// <summary>
		/// Set while the grid validates an item code, because that validation can open a dialog
		/// whose closing re-activates this form. The Activated handler must not refresh lookups or
		/// move focus in the middle of that validation.
		/// </summary>
		private bool mySkipExecuteFormActivated;
		/// <summary>
		/// Makes Dispose unlink the lookup-edit event handlers only on its first call, even if
		/// Dispose runs more than once.
		/// </summary>
		private bool myHasUnlinkLookupEditEventHandlers;
		private StockUpdateCost myStockUpdateCost;
		private DBSetting myDBSetting;
		/// <summary>
		/// The dataset most recently handed to DoDragDrop from this form. The DragDrop handler
		/// compares against it by reference so that a drag started here is not pasted back into the
		/// same document.
		/// </summary>
		private DataSet myLastDragDataSet;
		private UndoManager myMasterRecordUndo;
		private UndoManager myDetailRecordUndo;
		private BarButtonItem iEditMRU;
		private MRUHelper myMRUHelper;
		/// <summary>
		/// The carrier taken from the last drop, kept in a field because Drop runs later as a
		/// parameterless MethodInvoker inside ExecuteWithPauseUndo.
		/// </summary>
		private DocumentCarrier myDropDocCarrier;
		/// <summary>
		/// Set by CloseUp when the user accepts a value from the item lookup popup, and cleared by
		/// the next EditValueChanged. Together they commit the grid edit right after a popup
		/// choice.
		/// </summary>
		private bool myItemCodeFromPopup;
		/// <summary>
		/// True only between a mouse-down inside a grid row and the next mouse-up or editor
		/// opening, so a drag starts only from a row and not while a cell is being edited.
		/// </summary>
		private bool myCanDrag;
		/// <summary>
		/// Becomes true on the first Deactivate and is never reset. From then on activation
		/// refreshes the lookups instead of focusing the description box.
		/// </summary>
		private bool myHasDeactivated;
		/// <summary>
		/// Counts temp-document writes or deletes in progress. SaveTempDocument returns false at
		/// once while it is above zero, so an auto-save tick cannot overlap a write that is still
		/// running.
		/// </summary>
		private int myInProcessTempDocument;
		/// <summary>
		/// Set once the document has been written as a temp document by SaveToKIVFolder. Closing
		/// then skips the save prompt, and Cleanup keeps the temp copy instead of deleting it.
		/// </summary>
		private bool mySaveInKIV;
		private ScriptObject myScriptObject;
		/// <summary>
		/// Nesting counter, not a flag. Each DisableAutoSave needs a matching EnableAutoSave, and
		/// auto-save and Save stay blocked while the count is above zero.
		/// </summary>
		private int myDisableAutoSaveCounter;
		/// <summary>
		/// The item search dialog is cached between searches. timer2 disposes it after a period
		/// with no search.
		/// </summary>
		private FormItemSearch myFormItemSearch;
		protected UserAuthentication myUserAuthentication;
		private FormStockUpdateCostEditOption myEditOption;
		private System.ComponentModel.IContainer components;
		private GridView gridViewStockDetail;
		private GridColumn colSeq;
		private GridColumn colItemCode;
		private GridColumn colUOM;
		private RepositoryItemLookUpEdit repItemLkEdt_ItemCode;
		private RepositoryItemLookUpEdit repItemLkEdt_ItemUOM;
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
		private GridColumn colOldCost;
		private GridColumn colNewCost;
		private GridColumn colDescription;
		private BarButtonItem iUndoMaster;
		private BarButtonItem barBtnSaveInKIV;
		private DateEdit dateEdtDate;
		private System.Windows.Forms.Label lblStockAdjNo;
		private System.Windows.Forms.Label lblDate;
		private System.Windows.Forms.Label lblDescription;
		private SimpleButton sbtnDown;
		private SimpleButton sbtnUp;
		private PanelControl panel2;
		private SimpleButton sbtnCancel;
		private XtraTabControl tabControl1;
		private XtraTabPage tabPageMain;
		private DevExpress.XtraGrid.GridControl myGridControl;
		private XtraTabPage tabPageNote;
		private CheckEdit chkedtNextRecord;
		private PanelControl panel5;
		private CYDETOR.Controls.MemoEdit memoEdtNote;
		private SimpleButton sbtnInsertBefore;
		private SimpleButton sbtnAddDTL;
		private SimpleButton sbtnDeleteDTL;
		private System.Windows.Forms.Label lblCancelled;
		private PanelControl panel3;
		private PanelControl panelHeader;
		private SimpleButton sbtnItemSearch;
		private BarDockControl barDockControlTop;
		private BarDockControl barDockControlBottom;
		private BarDockControl barDockControlLeft;
		private BarDockControl barDockControlRight;
		private TextEdit txtEdtStockUpdateCostNo;
		private System.Windows.Forms.ImageList imageList1;
		private SimpleButton sbtnSelectAll;
		private SimpleButton sbtnUndo;
		private SimpleButton sbtnRangeSet;
		private MRUEdit mruEdtDescription;
		private LookUpEdit luEdtDocNoFormat;
		private ScanBarcodeControl scanBarcodeControl1;
		private CheckEdit ckEdtUpdateToRealCost;
		private PanelControl panelControl1;
		private HyperLinkEdit hyperLinkEdit1;
		private HyperLinkEdit hyperLinkEdit2;
		private SimpleButton sbtnCancelDoc;
		private SimpleButton sbtnDelete;
		private SimpleButton sbtnEdit;
		private SimpleButton sbtnSavePreview;
		private SimpleButton sbtnSave;
		private SimpleButton sbtnSavePrint;
		/// <summary>
		/// Auto-save timer. Its interval is overwritten from the temp-document setting each time a
		/// document is bound.
		/// </summary>
		private System.Windows.Forms.Timer timer1;
		private CYDETOR.Controls.Navigator navigator;
		private CYDETOR.TelroNex.Controls.PrintButton btnPrint;
		private CYDETOR.TelroNex.Controls.PreviewButton btnPreview;
		private BarButtonItem barItemCopyAsTabDelimitedText;
		/// <summary>
		/// Idle timer: its 300000 ms interval is five minutes. It is restarted after each item
		/// search and disposes the cached search dialog when it fires.
		/// </summary>
		private System.Windows.Forms.Timer timer2;

		/// <summary>
		/// Argument type for the script hooks. It gives scripts the form's header panel, grid, tab
		/// control, DB setting and the document's master and detail tables.
		/// </summary>
		public class FormEventArgs
		{
			private FormStockUpdateCostEntry myForm;
			private StockUpdateCost myStockUpdateCost;

			public FormEventArgs(FormStockUpdateCostEntry form, StockUpdateCost doc)
			{
				myForm = form;
				myStockUpdateCost = doc;
			}

			public FormStockUpdateCostEntry Form
			{
				get { return myForm; }
			}

			public PanelControl HeaderPanel
			{
				get { return myForm.panelHeader; }
			}

			public DevExpress.XtraGrid.GridControl GridControl
			{
				get { return myForm.myGridControl; }
			}

			public XtraTabControl TabControl
			{
				get { return myForm.tabControl1; }
			}

			public StockUpdateCost StockUpdateCost
			{
				get { return this.myStockUpdateCost; }
			}

			public DataTable MasterTable
			{
				get { return this.myStockUpdateCost.DataTableMaster; }
			}

			public DataTable DetailTable
			{
				get { return this.myStockUpdateCost.DataTableDetail; }
			}

			/// <summary>
			/// Maps the document action to a window mode: New gives AddNewDocument, Edit gives
			/// EditDocument, and any other action, View included, gives ViewDocument.
			/// </summary>
			public EditWindowMode EditWindowMode
			{
				get
				{
					if (this.myStockUpdateCost.Action == StockUpdateCostAction.New)
						return EditWindowMode.AddNewDocument;
					if (this.myStockUpdateCost.Action == StockUpdateCostAction.Edit)
						return EditWindowMode.EditDocument;
					return EditWindowMode.ViewDocument;
				}
			}

			public DBSetting DBSetting
			{
				get { return this.myForm.myDBSetting; }
			}
		}

		public class FormInitializeEventArgs : FormStockUpdateCostEntry.FormEventArgs
        {
			public FormInitializeEventArgs(FormStockUpdateCostEntry form, StockUpdateCost doc) : base(form, doc) {
			}
        }

		public class FormDataBindingEventArgs : FormStockUpdateCostEntry.FormEventArgs
		{
			public FormDataBindingEventArgs(FormStockUpdateCostEntry form, StockUpdateCost doc) : base(form, doc) {
			}
		}

		public class FormShowEventArgs : FormStockUpdateCostEntry.FormEventArgs
		{
			public FormShowEventArgs(FormStockUpdateCostEntry form, StockUpdateCost doc) : base(form, doc) {
			}
		}

		public class FormClosedEventArgs : FormStockUpdateCostEntry.FormEventArgs
		{
			public FormClosedEventArgs(FormStockUpdateCostEntry form, StockUpdateCost doc) : base(form, doc) {
			}
		}

		public class FormBeforeSaveEventArgs : FormStockUpdateCostEntry.FormEventArgs
        {
			public FormBeforeSaveEventArgs(FormStockUpdateCostEntry form, StockUpdateCost doc) : base(form, doc) {
			}
		}

		/// <summary>
		/// Argument for the AfterCopyToNewDocument hook: the base holds the newly created document,
		/// and FromMasterRecord wraps the document it was copied from.
		/// </summary>
		public class AfterCopyToNewDocumentEventArgs : StockUpdateCostEventArgs {
			private StockUpdateCost myFromStock;

			internal AfterCopyToNewDocumentEventArgs(StockUpdateCost doc, StockUpdateCost fromDoc) : base(doc) {
				myFromStock = fromDoc;
			}

			public StockUpdateCostRecord FromMasterRecord
			{
				// Builds a new record wrapper on each read, so two reads do not return the same
				// instance.
				get { return new StockUpdateCostRecord(myFromStock); }
			}
		}

		/// <summary>
		/// Argument for the AfterCopyFromOtherDocument hook: the base holds the document being
		/// edited here, and FromMasterRecord wraps the source document that was imported.
		/// </summary>
		public class AfterCopyFromOtherDocumentEventArgs : StockUpdateCostEventArgs {
			private StockUpdateCost myFromStock;

			internal AfterCopyFromOtherDocumentEventArgs(StockUpdateCost doc, StockUpdateCost fromDoc) : base(doc) {
				myFromStock = fromDoc;
			}

			public StockUpdateCostRecord FromMasterRecord
			{
				get { return new StockUpdateCostRecord(myFromStock); }
			}
		}

		public FormStockUpdateCostEntry(StockUpdateCost stockUpdateCost)
			: this(stockUpdateCost, new FormStockUpdateCostEditOption())
		{
		}

		private bool myLastValidationSuccess = true;

		/// <summary>
		/// The order matters. The designer controls must exist before the DB setting, lookups and
		/// MRU list are set up, and the OnFormInitialize scripts run before SetStockUpdateCost. At
		/// that point the form's own document field is still null, so scripts must reach the
		/// document through the args and not through the form.
		/// </summary>
		public FormStockUpdateCostEntry(StockUpdateCost stockUpdateCost, FormStockUpdateCostEditOption editOption)
		{
			if (stockUpdateCost == null)
				throw new ArgumentNullException("stockUpdateCost");
			if (editOption == null)
				throw new ArgumentNullException("editOption");
			myEditOption = editOption;

			InitializeComponent();
			FormUtils.AfterInitializeComponent(this);

			myDBSetting = stockUpdateCost.Command.DBSetting;
			myDBReg = stockUpdateCost.Command.DBReg;
			myScriptObject = ScriptManager.CreateObject(myDBSetting, "StockUpdateCostEditForm");
			this.myUserAuthentication = UserAuthentication.GetOrCreate(myDBSetting);
			SetUseLookupEditToInputItemCode();
			InitMRUHelper();
			SetupLookupEdit();
			memoEdtNote.SetDBSetting(myDBSetting);

			CYDETOR.TelroNex.Help.HelpProvider.SetHelpTopic(new System.Windows.Forms.HelpProvider(), this, "Stock_Update_Cost.htm#stk037");

			// Restores the user's last choice for the "proceed to a new document after save"
			// checkbox. A missing setting file leaves the designer default.
			StockUpdateCostKeepAfterSave condition = (StockUpdateCostKeepAfterSave)PersistenceUtil.LoadUserSetting("StockUpdateCostCondition.setting");
			if (condition != null)
				this.chkedtNextRecord.Checked = condition.CheckKeepAfterSave;

			FormInitializeEventArgs args = new FormInitializeEventArgs(this, stockUpdateCost);
			myScriptObject.RunMethod("OnFormInitialize", new Type[] { args.GetType() }, new object[] { args });
			stockUpdateCost.ScriptObject.RunMethod("OnFormInitialize", new Type[] { args.GetType() }, new object[] { args });
			// LogActivity runs after binding, so a form opened on an existing document logs that
			// it was viewed or opened in edit mode. A new document logs nothing.
			SetStockUpdateCost(stockUpdateCost);

			LogActivity(myDBSetting, stockUpdateCost);
		}   

		[StartThreadFormAttribute()]
		private void StartForm(StockUpdateCost stockUpdateCost)
		{
			this.StartForm(stockUpdateCost, new FormStockUpdateCostEditOption());
		}

		/// <summary>
		/// Rebinds an already-built form to another document. Unlike the constructor, it does not
		/// rebuild the script object, MRU list or lookup edits. Those keep the instances the form
		/// was created with.
		/// </summary>
		[StartThreadFormAttribute()]
		public void StartForm(StockUpdateCost stockUpdateCost, FormStockUpdateCostEditOption editOption)
		{
			this.myEditOption = editOption;
			myDBSetting = stockUpdateCost.Command.DBSetting;
			myDBReg = stockUpdateCost.Command.DBReg;
			SetUseLookupEditToInputItemCode();
			SetStockUpdateCost(stockUpdateCost);

			LogActivity(myDBSetting, stockUpdateCost);
		}

		private void SetUseLookupEditToInputItemCode()
		{
			// The item code lookup is built only once, the first time the option is on, which is
			// detected by its empty column list. Turning the option off only detaches the editor
			// from the column, so later toggles reuse the built lookup.
			myUseLookupEditToInputItemCode = myDBReg.GetBoolean(new CYDETOR.TelroNex.RegistryID.Misc.UseLookupEditToInputItemCode());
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

		private void LogActivity(DBSetting dbSetting, StockUpdateCost stockUpdateCost)
		{
			// Only Edit and View are logged. Opening a form in New mode writes no activity entry.
			if (stockUpdateCost.Action == StockUpdateCostAction.Edit)
			{
				CYDETOR.TelroNex.ActivityStream.Activity.Log(dbSetting, "UT", stockUpdateCost.DocKey, 0, Localizer.GetString((StockUpdateCostString.ViewStockUpdateCostInEditMode), myUserAuthentication.LoginUserID, stockUpdateCost.DocNo.ToString()), "");
			}
			else if (stockUpdateCost.Action == StockUpdateCostAction.View)
			{
				CYDETOR.TelroNex.ActivityStream.Activity.Log(dbSetting, "UT", stockUpdateCost.DocKey, 0, Localizer.GetString((StockUpdateCostString.ViewStockUpdateCost), myUserAuthentication.LoginUserID, stockUpdateCost.DocNo.ToString()), "");
			}
		}

		/// <summary>
		/// Does nothing when the same document is passed again, so repeated calls do not stack
		/// bindings or undo handlers. Clearing the doc number format first stops the old document's
		/// format from carrying over to the new one.
		/// </summary>
		private void SetStockUpdateCost(StockUpdateCost newStockUpdateCost)
		{
			if (myStockUpdateCost != newStockUpdateCost)
			{
				luEdtDocNoFormat.EditValue = null;
				myStockUpdateCost = newStockUpdateCost;
				// Turns on the document's automatic loading of item detail, so entering an item
				// code in a row can fill in the rest of that row.
				myStockUpdateCost.EnableAutoLoadItemDetail = true;

				BindingMasterData();

				myGridControl.DataSource = myStockUpdateCost.DataTableDetail;
				// The grid is sorted by Seq so that rows show in document order. User sorting is
				// turned off in the designer, and move up/down changes only Seq.
				gridViewStockDetail.Columns["Seq"].SortOrder = DevExpress.Data.ColumnSortOrder.Ascending;

				// The "next record" checkbox is offered only when creating a new document and only
				// if the edit option allows it. CheckContinueToNewDocument reads its visibility,
				// so hiding it also turns off continuing to a new document.
				chkedtNextRecord.Visible = myStockUpdateCost.Action == StockUpdateCostAction.New && myEditOption.ShowProceedNewStockUpdateCost;

				SetControlState();
				RefreshLookupEdit();
				// Undo managers are recreated for each bound document. Snapshots from a previous
				// document can never be applied to this one's tables.
				InitUndoManager();
				InitDelegate();
				UDFUtil udfUtil = new UDFUtil(myDBSetting);
				udfUtil.SetupGrid(this.gridViewStockDetail, "UpdateCostDTL");
				udfUtil.SetupTabControl(this.tabControl1, "UpdateCost", myStockUpdateCost.DataTableMaster);
				mySaveInKIV = false;
				// AutoSaveSeconds is in seconds and Timer.Interval is in milliseconds. For
				// example, 60 seconds gives an interval of 60000.
				timer1.Interval = TempDocumentSetting.Default.AutoSaveSeconds * 1000;
				timer1.Enabled = true;

				MyFilterOption option = new MyFilterOption();
				option.Document = myStockUpdateCost;
				// The filter option stored in Tag carries the current document, so its CanDelete
				// can refuse row deletion while the document is in View mode.
				this.Tag = option;

				sbtnSavePreview.Enabled = myUserAuthentication.AccessRight.IsAccessible("STK_UCost_DOC_REPORT_PREVIEW");
				sbtnSavePrint.Enabled = myUserAuthentication.AccessRight.IsAccessible("STK_UCost_DOC_REPORT_PRINT");
				FormDataBindingEventArgs args = new FormDataBindingEventArgs(this, myStockUpdateCost);
				this.myScriptObject.RunMethod("OnDataBinding", new Type[] { args.GetType() }, new object[] { args });
				this.myStockUpdateCost.ScriptObject.RunMethod("OnDataBinding", new Type[] { args.GetType() }, new object[] { args });
			}
		}

		private void BindingMasterData()
		{
			// Existing bindings are cleared first. Binding a second document on top would
			// otherwise add a duplicate binding for the same property and throw.
			CYDETOR.TelroNex.Controls.ControlsHelper.ClearDataBinding(this.Controls);
			txtEdtStockUpdateCostNo.DataBindings.Add(new Binding("EditValue", myStockUpdateCost.DataTableMaster, "DocNo"));
			mruEdtDescription.DataBindings.Add(new Binding("EditValue", myStockUpdateCost.DataTableMaster, "Description"));
			// The note memo binds its "rtf" property, so the Note column holds rich text and not
			// plain text.
			memoEdtNote.DataBindings.Add(new Binding("rtf", myStockUpdateCost.DataTableMaster, "Note"));
			dateEdtDate.DataBindings.Add(new Binding("EditValue", myStockUpdateCost.DataTableMaster, "DocDate"));
		}

		private void InitMRUHelper()
		{
			// Sets up the most-recently-used list behind the description box. Save stores the new
			// entries only after the document has been written.
			myMRUHelper = MRUHelper.Create(myDBSetting, 19, this.mruEdtDescription.Properties);
		}

		private void InitUndoManager()
		{
			DataTable masterTable = myStockUpdateCost.DataTableMaster;
			DataTable detailTable = myStockUpdateCost.DataTableDetail;

			// The master manager is created with true and the detail manager with false for the
			// same constructor flag. Each gets a CanUndoChanged handler that enables its own undo
			// control.
			myMasterRecordUndo = new UndoManager(masterTable, true);
			myMasterRecordUndo.CanUndoChanged += new EventHandler(myMasterRecordUndo_CanUndoChanged);
			iUndoMaster.Enabled = myMasterRecordUndo.CanUndo;

			myDetailRecordUndo = new UndoManager(detailTable, false);
			myDetailRecordUndo.CanUndoChanged += new EventHandler(myDetailRecordUndo_CanUndoChanged);
			sbtnUndo.Enabled = myDetailRecordUndo.CanUndo;

			// A first snapshot is taken and the current contents are kept as the baseline, so rows
			// loaded with the document are not undone by the first click on Undo.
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

		/// <summary>
		/// The row buttons need an editable document and at least one row. Add is left out here
		/// because it needs no existing row, and SetControlState handles it.
		/// </summary>
		private void SetDetailButtonState()
		{
			bool isViewMode = myStockUpdateCost.Action == StockUpdateCostAction.View;
			bool hasRecord = gridViewStockDetail.RowCount > 0;
			sbtnDeleteDTL.Enabled = (!isViewMode) && hasRecord;
			sbtnUp.Enabled = (!isViewMode) && hasRecord;
			sbtnDown.Enabled = (!isViewMode) && hasRecord;
			sbtnInsertBefore.Enabled = (!isViewMode) && hasRecord;
			sbtnSelectAll.Enabled = (!isViewMode) && hasRecord;
		}

		/// <summary>
		/// Lays out the visible bottom buttons right to left in array order, each 4 pixels left of
		/// the one before, and skips hidden ones. For example, with a 600 px panel and two visible
		/// 75 px buttons, Cancel goes to 521 and Save &amp; Print to 442.
		/// </summary>
		private void AdjustBottomButtons()
		{
			Control[] buttons = new Control[] { sbtnCancel, sbtnSavePrint, sbtnSavePreview, sbtnSave, sbtnDelete, sbtnCancelDoc, sbtnEdit, btnPrint, btnPreview };
			int left = panel2.Width;
			foreach (Control btn in buttons)
			{
				if (btn.Visible)
				{
					left -= btn.Width;
					left -= 4;
					btn.Left = left;
				}
			}
		}

		/// <summary>
		/// Main switch between View mode and editing. It makes the inputs read-only, shows the
		/// navigator and print/preview/edit/delete buttons in View mode or the save buttons
		/// otherwise, then refreshes labels and the caption. It must be called again after any
		/// change of Action or of the cancelled state.
		/// </summary>
		private void SetControlState()
		{
			bool viewMode = myStockUpdateCost.Action == StockUpdateCostAction.View;
			CYDETOR.Controls.Utils.SetReadOnly(this.Controls, viewMode);
			this.navigator.Visible = viewMode;

			sbtnSavePreview.Enabled = myUserAuthentication.AccessRight.IsAccessible("STK_UCost_DOC_REPORT_PREVIEW");
			sbtnSavePrint.Enabled = myUserAuthentication.AccessRight.IsAccessible("STK_UCost_DOC_REPORT_PRINT");
			sbtnAddDTL.Enabled = !viewMode;
			sbtnItemSearch.Enabled = !viewMode;
			sbtnRangeSet.Enabled = (!viewMode) && gridViewStockDetail.SelectedRowsCount > 0;
			hyperLinkEdit1.Enabled = !viewMode;
			hyperLinkEdit2.Enabled = !viewMode;
			SetDetailButtonState();

			btnPreview.Visible = viewMode;
			btnPrint.Visible = viewMode;
			sbtnEdit.Visible = viewMode;
			sbtnCancelDoc.Visible = viewMode;
			sbtnDelete.Visible = viewMode;
			sbtnSave.Visible = !viewMode;
			sbtnSavePreview.Visible = !viewMode;
			sbtnSavePrint.Visible = !viewMode;

			if (viewMode)
				sbtnCancel.Text = Localizer.GetString(StockUpdateCostStringId.Code_Close);
			else
				sbtnCancel.Text = Localizer.GetString(StockUpdateCostStringId.Code_Cancel);

			lblCancelled.Visible = myStockUpdateCost.Cancelled;
			if (myStockUpdateCost.Cancelled)
				sbtnCancelDoc.Text = Localizer.GetString(StockUpdateCostStringId.Code_UncancelDocument);
			else
				sbtnCancelDoc.Text = Localizer.GetString(StockUpdateCostStringId.Code_CancelDocument);

			SetWindowCaption();
		}

		/// <summary>
		/// Access-right changes can be reported off the UI thread. BeginInvoke posts the refresh to
		/// the form's own thread.
		/// </summary>
		private void InvokeAccessRightChanged()
		{
			this.BeginInvoke(new MethodInvoker(ShowDocNoFormatLookupEdit));
		}

		/// <summary>
		/// The doc-number format picker is shown only while the number is still the literal
		/// "&lt;&lt;New&gt;&gt;" and the user may change the format. Editing the number box itself
		/// depends on a separate right.
		/// </summary>
		private void ShowDocNoFormatLookupEdit()
		{
			if (myStockUpdateCost == null)
				return;

			luEdtDocNoFormat.Visible = ((string)myStockUpdateCost.DocNo == "<<New>>") && myUserAuthentication.AccessRight.IsAccessible("STK_UCost_CHANGE_DOCNO_FORMAT");
			txtEdtStockUpdateCostNo.Enabled = myUserAuthentication.AccessRight.IsAccessible("STK_UCost_EDIT_DOCNO");
		}

		/// <summary>
		/// For an unsaved document the caption shows the next number the chosen format would
		/// produce for the document date. This is why changes to the date or the format call this
		/// method again.
		/// </summary>
		private void SetWindowCaption()
		{
			if (myStockUpdateCost == null)
				return;

			ShowDocNoFormatLookupEdit();
			string docNo;
			if ((string)myStockUpdateCost.DocNo == "<<New>>")
			{
				Document.Document doc = Document.Document.CreateDocument(myDBSetting);
				docNo = Localizer.GetString(StockUpdateCostStringId.Code_NextPossibleNo, doc.GetDocumentNo("UT", luEdtDocNoFormat.Text, (DateTime)myStockUpdateCost.DocDate));
			}
			else
				docNo = Localizer.GetString(StockUpdateCostStringId.Code_StockUpdateCostDocNo, myStockUpdateCost.DocNo);

			if (myStockUpdateCost.Action == StockUpdateCostAction.View)
				docNo = Localizer.GetString(StockUpdateCostStringId.Code_ViewStockUpdateCost) + docNo;
			else if (myStockUpdateCost.Action == StockUpdateCostAction.Edit)
				docNo = Localizer.GetString(StockUpdateCostStringId.Code_EditStockUpdateCost) + docNo;
			else
				docNo = Localizer.GetString(StockUpdateCostStringId.Code_NewStockUpdateCost) + docNo;
			// Appends the company name, product name and major.minor version to the caption.
			docNo = String.Format("{0} - {1} - {2} (Ver: {3})", docNo, myStockUpdateCost.Command.GeneralSetting.CompanyProfile.CompanyNameWithRemark, OEM.GetCurrentOEM().ProductName, CYDETOR.Application.ProductVersion.GetMajorMinorProductVersion());
			this.Text = FormHelper.SetUniqueWindowCaption(docNo, this);
		}

		/// <summary>
		/// Runs on the first show. The saved grid layout is applied first, so
		/// ReconnectGridColumnEdit can then put the lookup editors back on the ItemCode and UOM
		/// columns.
		/// </summary>
		private void FormStockUpdateCostEntry_Load(object sender, EventArgs e)
		{
			new CustomizeGridLayout(myDBSetting, this.Name, gridViewStockDetail);
			ReconnectGridColumnEdit();
			// Registers InvokeAccessRightChanged with the form passed as owner, so the doc-number
			// controls follow access-right changes while the form is open.
			myUserAuthentication.AccessRight.AddListener(new AccessRightListenerDelegate(InvokeAccessRightChanged), this);

			scanBarcodeControl1.Initialize(myDBSetting);

			InitFormControls();
			SetControlState();

			ckEdtUpdateToRealCost.Checked = myStockUpdateCost.UpdateRealCost;
		}

		private void ReconnectGridColumnEdit()
		{
			if (myUseLookupEditToInputItemCode)
			{
				colItemCode.ColumnEdit = repItemLkEdt_ItemCode;
			}
			else
			{
				colItemCode.ColumnEdit = null;
			}
			colUOM.ColumnEdit = repItemLkEdt_ItemUOM;
		}

		/// <summary>
		/// Builds the UOM and doc-number-format lookups always, and the item code lookup only when
		/// that mode is on and it is not built yet. The same Columns.Count test is used in
		/// SetUseLookupEditToInputItemCode and RefreshLookupEdit.
		/// </summary>
		private void SetupLookupEdit()
		{
			DefaultLookupEditBuilder.GetOrCreate(myDBSetting).ItemUOMLookupEditBuilder.BuildLookupEdit(repItemLkEdt_ItemUOM, myDBSetting);
			if (myUseLookupEditToInputItemCode && repItemLkEdt_ItemCode.Columns.Count == 0)
            {
				DefaultLookupEditBuilder.GetOrCreate(myDBSetting).ItemLookupEditBuilder.BuildLookupEdit(repItemLkEdt_ItemCode, myDBSetting);
            }
			DefaultLookupEditBuilder.GetOrCreate(myDBSetting).StockUpdateCostDocNoFormatLookupEditBuilder.BuildLookupEdit(luEdtDocNoFormat.Properties, myDBSetting);
		}

		/// <summary>
		/// Reverses the handler hookup done by the lookup builders. The item lookup is unlinked
		/// only if it was built, which its non-empty column list shows.
		/// </summary>
		private void UnlinkLookupEditEventHandlers()
		{
			DefaultLookupEditBuilder.GetOrCreate(myDBSetting).ItemUOMLookupEditBuilder.UnlinkEventHandlers(repItemLkEdt_ItemUOM);
			if (repItemLkEdt_ItemCode.Columns.Count > 0)
			{
				DefaultLookupEditBuilder.GetOrCreate(myDBSetting).ItemLookupEditBuilder.UnlinkEventHandlers(repItemLkEdt_ItemCode);
			}
			if (this.luEdtDocNoFormat != null)
			{
				DefaultLookupEditBuilder.GetOrCreate(myDBSetting).StockUpdateCostDocNoFormatLookupEditBuilder.UnlinkEventHandlers(luEdtDocNoFormat.Properties);
			}
		}

		/// <summary>
		/// Reloads lookup data, for example after the user has worked in another window. A
		/// data-access failure shows a message and leaves the old data, without stopping the form.
		/// </summary>
		private void RefreshLookupEdit()
		{
			try
			{
				DefaultLookupEditBuilder.GetOrCreate(myDBSetting).ItemUOMLookupEditBuilder.Refresh(repItemLkEdt_ItemUOM);
				if (myUseLookupEditToInputItemCode && repItemLkEdt_ItemCode.Columns.Count > 0)
				{
					DefaultLookupEditBuilder.GetOrCreate(myDBSetting).ItemLookupEditBuilder.Refresh(repItemLkEdt_ItemCode);
				}
				DefaultLookupEditBuilder.GetOrCreate(myDBSetting).StockUpdateCostDocNoFormatLookupEditBuilder.Refresh(luEdtDocNoFormat.Properties);
			}
			catch (DataAccessException ex)
			{
				AppMessage.ShowErrorMessage(ex.Message);
			}
		}

		private void InitFormControls()
		{
			// Registers OldCost and NewCost under the "Cost" field kind, so InitControls can apply
			// cost formatting to them.
			XtraUtils.FormControlUtil util = new XtraUtils.FormControlUtil(myDBSetting);
			util.AddField("OldCost", "Cost");
			util.AddField("NewCost", "Cost");
			util.InitControls(this);
			sbtnAddDTL.ToolTip = Localizer.GetString(BaseStringId.Code_AddNewRow);
			sbtnInsertBefore.ToolTip = Localizer.GetString(BaseStringId.Code_InsertBefore);
			sbtnDeleteDTL.ToolTip = Localizer.GetString(BaseStringId.Code_DeleteSelectedRow);
			sbtnUp.ToolTip = Localizer.GetString(BaseStringId.Code_MoveUp);
			sbtnDown.ToolTip = Localizer.GetString(BaseStringId.Code_MoveDown);
			sbtnUndo.ToolTip = Localizer.GetString(BaseStringId.Code_Undo);
			sbtnSelectAll.ToolTip = Localizer.GetString(BaseStringId.Code_SelectAll);
			sbtnRangeSet.ToolTip = Localizer.GetString(BaseStringId.Code_RangeSet);
			sbtnItemSearch.ToolTip = Localizer.GetString(BaseStringId.Code_ItemSearch);
			sbtnSave.ToolTip = Localizer.GetString(BaseStringId.Code_Save);
			sbtnSavePreview.ToolTip = Localizer.GetString(BaseStringId.Code_SavePreview);
			sbtnSavePrint.ToolTip = Localizer.GetString(BaseStringId.Code_SavePrint);
			sbtnCancel.ToolTip = Localizer.GetString(BaseStringId.Code_Close);
		}

		private void InitDelegate()
		{
			myStockUpdateCost.SetDocNoFormatEvent += new SetDocNoFormatEventHandler(SetDocNoFormatName);
		}

		/// <summary>
		/// Handler for the document's SetDocNoFormatEvent. It selects a format only if the lookup's
		/// table holds it and it differs from the current text. This also stops the loop with
		/// luEdtDocNoFormat_EditValueChanged, which writes the name back to the document.
		/// </summary>
		private void SetDocNoFormatName(string docNoFormatName)
		{
			DataTable docNoFormatTable = (DataTable)this.luEdtDocNoFormat.Properties.DataSource;
			if (docNoFormatTable == null)
				return;

			// With a primary key, Rows.Find looks the name up directly. Without one, a Select
			// filter on Name is used, and the name's quotes are escaped first so that a quote
			// inside a name does not break the filter.
			if (docNoFormatTable.PrimaryKey.Length > 0)
			{
				if (docNoFormatTable.Rows.Find(docNoFormatName) != null && this.luEdtDocNoFormat.Text != docNoFormatName)
				{
					this.luEdtDocNoFormat.EditValue = docNoFormatName;
				}
			}
			else
			{
				if (docNoFormatTable.Select("Name = '" + StringHelper.ToSingleQuoteString(docNoFormatName) + "'").Length > 0 && this.luEdtDocNoFormat.Text != docNoFormatName)
				{
					this.luEdtDocNoFormat.EditValue = docNoFormatName;
				}
			}
		}

		private void UnlinkDelegate()
		{
			myStockUpdateCost.SetDocNoFormatEvent -= new SetDocNoFormatEventHandler(SetDocNoFormatName);
		}

		private void FocusFirstControl()
		{
			mruEdtDescription.Focus();
		}

		/// <summary>
		/// The pending cell edit is committed first, because a row that fails validation would
		/// otherwise be left half-entered. The main tab is selected so the new row is visible, and
		/// the row is focused by its Seq.
		/// </summary>
		private void AddNewDetail()
		{
			if (!EndGridEdit())
				return;
			if (tabControl1.SelectedTabPage != tabPageMain)
				tabControl1.SelectedTabPage = tabPageMain;
			StockUpdateCostDetail detail = myStockUpdateCost.AddDetail();
			CYDETOR.TelroNex.XtraUtils.GridViewUtils.SelectRowBySeq(gridViewStockDetail, detail.Seq);
		}

		private void btnAdd_Click(object sender, System.EventArgs e)
		{
			ExecuteWithPauseUndo(new MethodInvoker(AddNewDetail));
		}

		/// <summary>
		/// Inserts a row in front of the focused one. Without a focused data row the handle is
		/// negative and nothing happens. Afterward the new row, which now has the old handle, is
		/// the only selected row and the first visible column gets focus.
		/// </summary>
		private void InsertDetailBefore()
		{
			if (!EndGridEdit())
				return;
			int beforeRowHandle = gridViewStockDetail.FocusedRowHandle;
			if (beforeRowHandle >= 0)
			{
				myStockUpdateCost.InsertDetailBefore(beforeRowHandle);
				this.gridViewStockDetail.FocusedRowHandle = beforeRowHandle;
				this.gridViewStockDetail.ClearSelection();
				this.gridViewStockDetail.SelectRow(beforeRowHandle);
				if (gridViewStockDetail.VisibleColumns.Count > 0)
				{
					gridViewStockDetail.FocusedColumn = gridViewStockDetail.VisibleColumns[0];
				}
			}
		}

		private void simpleButton1_Click(object sender, EventArgs e)
		{
			ExecuteWithPauseUndo(new MethodInvoker(InsertDetailBefore));
		}

		/// <summary>
		/// Returns false without saving in View mode, while auto-save is suspended, or when pending
		/// edits fail validation. An unmodified document skips the write but still prints or
		/// previews when asked. Any success returns true, which lets the caller close or move on to
		/// a new document.
		/// </summary>
		private bool Save(SaveDocumentAction saveAction)
		{
			if (myStockUpdateCost == null)
				return false;
			if (myStockUpdateCost.Action == StockUpdateCostAction.View)
				return false;
			if (IsAutoSaveDisabled())
				return false;
            if (!EndDocumentEdit())
				return false;
			// Lets queued UI messages run, so that edits committed just above are fully processed
			// before the scripts and the save read the tables.
			System.Windows.Forms.Application.DoEvents();
			bool success = false;
			// Suspends the auto-save timer's temp writes while saving. The finally block
			// re-enables it on every path, including the early returns in the try.
			DisableAutoSave();
			try
			{
				FormBeforeSaveEventArgs args = new FormBeforeSaveEventArgs(this, this.myStockUpdateCost);
				this.myScriptObject.RunMethod("BeforeSave", new Type[] { args.GetType() }, new object[] { args });
				this.myStockUpdateCost.ScriptObject.RunMethod("BeforeSave", new Type[] { args.GetType() }, new object[] { args });
				if (myStockUpdateCost.IsModified())
				{
					if (gridViewStockDetail.RowCount > 0)
					{
						// Check Last Row for empty
						DataRow lastRow = gridViewStockDetail.GetDataRow(gridViewStockDetail.RowCount - 1);
						// A blank trailing row, left by Insert or Add, is dropped so it is not
						// saved. Blank means no item code, empty description, and both costs zero.
						// A row with NewCost 5 and no item is kept.
						if ((lastRow != null)
							&& (lastRow["ItemCode"] == DBNull.Value)
							&& lastRow["Description"].ToString().Length == 0
							&& CYDETOR.Data.Convert.ToDecimal(lastRow["OldCost"]) == 0
							&& CYDETOR.Data.Convert.ToDecimal(lastRow["NewCost"]) == 0)
							lastRow.Delete();
					}

					if (!FormHelper.ValidateUDFRequiredPropertyForItemCodeBase(myDBSetting, myStockUpdateCost.DataTableMaster, myStockUpdateCost.DataTableDetail, "UpdateCost", "UpdateCostDTL", tabControl1, myStockUpdateCost.GetValidDetailRows(), gridViewStockDetail))
						return false;
					// An empty detail list is allowed only after the user confirms it. Declining
					// returns false so the form stays open.
					if (gridViewStockDetail.RowCount == 0 && !AppMessage.ShowConfirmMessage(this, Localizer.GetString(StockUpdateCostStringId.Code_Confirm), Localizer.GetString(StockUpdateCostStringId.ConfirmMessage_NoDetailItemWasSpecified)))
					{
						return false;
					}
					myStockUpdateCost.Save();
					myMRUHelper.SaveMRUItems();
				}
				if (saveAction != SaveDocumentAction.None)
					PrintPreviewAfterSave(saveAction);

				success = true;
			}
			catch (DBConcurrencyException)
			{
				DocumentEditHelper.HandleDBConcurrencyException(myDBSetting, "UPDATECOST", myStockUpdateCost.DocKey);
			}
			catch (AppException ex)
			{
				AppMessage.ShowErrorMessage(this, ex.Message);
			}
			finally
			{
				EnableAutoSave();
			}
			return success;
		}

		private void PrintPreviewAfterSave(SaveDocumentAction saveAction)
		{
			// Builds the report description. The print, export and print-count names let the
			// report tool check rights and increase UpdateCost's print count.
			ReportInfo reportInfo = new ReportInfo(Localizer.GetString(StockUpdateCostString.StockUpdateCost, myStockUpdateCost.DocNo), "STK_UCost_DOC_REPORT_PRINT", "STK_UCost_DOC_REPORT_EXPORT", "");
			reportInfo.DocType = "UT";
			reportInfo.DocKey = myStockUpdateCost.DocKey;
			reportInfo.UpdatePrintCountTableName = "UpdateCost";

			// Preview needs the preview right and, for an already printed document, the
			// printed-preview right. Scripts can then veto with AllowPreview. The args are kept in
			// Tag for CheckBeforePrint and CheckBeforeExport.
			if (saveAction == SaveDocumentAction.Preview && myUserAuthentication.AccessRight.IsAccessible("STK_UCost_DOC_REPORT_PREVIEW", this) && CheckPrintedDocument(saveAction))
			{
				reportInfo.CheckBeforePrintEvent += new CheckBeforeEventHandler(this.CheckBeforePrint);
				reportInfo.CheckBeforeExportEvent += new CheckBeforeEventHandler(this.CheckBeforeExport);
				BeforePreviewDocumentEventArgs args = new BeforePreviewDocumentEventArgs(reportInfo.EmailAndFaxInfo, reportInfo.DocKey, myDBSetting);
				myScriptObject.RunMethod("BeforePreviewDocument", new Type[] { args.GetType() }, new object[] { args });
				myStockUpdateCost.ScriptObject.RunMethod("BeforePreviewDocument", new Type[] { args.GetType() }, new object[] { args });
				reportInfo.Tag = args;

                if (args.AllowPreview)
                {
                    ReportTool.PreviewReport("Stock Update Cost Document", myStockUpdateCost.Command.GetReportDataSource(myStockUpdateCost.DocKey), myDBSetting, true, true, myStockUpdateCost.Command.ReportOption, reportInfo);
                }
			}
			else if (saveAction == SaveDocumentAction.SavePrint && myUserAuthentication.AccessRight.IsAccessible("STK_UCost_DOC_REPORT_PRINT", this) && CheckPrintedDocument(saveAction))
			{
				ReportTool.PrintReport("Stock Update Cost Document", myStockUpdateCost.Command.GetReportDataSource(myStockUpdateCost.DocKey), myDBSetting, true, myStockUpdateCost.Command.ReportOption, reportInfo);
			}
		}

		/// <summary>
		/// The extra printed-document rights apply only when the system option is on and the
		/// document has been printed at least once. Otherwise the result is true.
		/// </summary>
		private bool CheckPrintedDocument(SaveDocumentAction saveAction)
		{
			if (SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight && this.myStockUpdateCost.PrintCount > 0)
			{
				if (saveAction == SaveDocumentAction.Preview)
				{
					if (!this.myUserAuthentication.AccessRight.IsAccessible("STK_UCost_PRINTED_PREVIEW", this, Localizer.GetString(BaseStringId.ShowMessage_DocumentPrintedCannotPreview)))
						return false;
				}
				else if (!this.myUserAuthentication.AccessRight.IsAccessible("STK_UCost_PRINTED_PRINT", this, Localizer.GetString(BaseStringId.ShowMessage_DocumentPrintedCannotPrint)))
					return false;
			}
			return true;
		}

		/// <summary>
		/// Commits pending edits first. A failing editor keeps the form open, while unsaved changes
		/// are dealt with by the Closing handler.
		/// </summary>
		private void btnCancel_Click(object sender, EventArgs e)
		{
			if (!EndDocumentEdit())
				return;

			this.Close();
		}

		/// <summary>
		/// Switches a viewed document to editing. The Edit right is always needed, and the
		/// printed-edit right too when the option is on and the document was printed. If Edit
		/// throws, the form stays in View mode because SetControlState is skipped.
		/// </summary>
		private void btnEdit_Click(object sender, EventArgs e)
		{
			if (!myUserAuthentication.AccessRight.IsAccessible("STK_UCost_EDIT", this))
				return;

			if (SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight && myStockUpdateCost.PrintCount > 0 && !myUserAuthentication.AccessRight.IsAccessible("STK_UCost_PRINTED_EDIT", this, Localizer.GetString(BaseStringId.ShowMessage_DocumentPrintedCannotModified)))
				return;

			try
			{
				myStockUpdateCost.Edit();
				SwitchToEditMode();
				CYDETOR.TelroNex.ActivityStream.Activity.Log(myDBSetting, "UT", myStockUpdateCost.DocKey, 0, Localizer.GetString((StockUpdateCostString.EditedStockUpdateCost), myUserAuthentication.LoginUserID, myStockUpdateCost.DocNo.ToString()), "");
			}
			catch (AppException ex)
			{
				AppMessage.ShowErrorMessage(ex.Message);
				return;
			}
			SetControlState();
		}

		private void DeleteSelectedRows()
		{
			CYDETOR.TelroNex.XtraUtils.GridViewUtils.DeleteSelectedRows(gridViewStockDetail);
		}

		private void sbtnDeleteDTL_Click(object sender, EventArgs e)
		{
			ExecuteWithPauseUndo(new MethodInvoker(DeleteSelectedRows));
		}

		private void MoveUp()
		{        
			CYDETOR.XtraUtils.GridViewUtils.MoveUp(gridViewStockDetail);
		}

		private void sbtnUp_Click(object sender, EventArgs e)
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
		/// Needs the delete right, and for a printed document the printed-delete right, plus
		/// confirmation. Auto-save is held off so no temp copy is written while the document is
		/// being removed.
		/// </summary>
		private void btnDelete_Click(object sender, EventArgs e)
		{
			if (!myUserAuthentication.AccessRight.IsAccessible("STK_UCost_DELETE", this))
				return;

			if (SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight && myStockUpdateCost.PrintCount > 0 && !myUserAuthentication.AccessRight.IsAccessible("STK_UCost_PRINTED_DELETE", this, Localizer.GetString(BaseStringId.ShowMessage_DocumentPrintedCannotDelete)))
				return;

			if (AppMessage.ShowConfirmMessage(Localizer.GetString(StockUpdateCostStringId.ConfirmMessage_DeleteStockUpdateCost, myStockUpdateCost.DocNo)))
			{
				DisableAutoSave();
				try
				{
					long docKey = CYDETOR.Data.Convert.ToInt64(myStockUpdateCost.DataTableMaster.Rows[0]["DocKey"]);
					myStockUpdateCost.Delete();
					AppMessage.ShowMessage(this, Localizer.GetString(StockUpdateCostStringId.ShowMessage_DeleteSuccessfully));
					Close();
				}
				catch (DBConcurrencyException)
				{
					DocumentEditHelper.HandleDBConcurrencyExceptionWhenDeleteDocument();
				}
				catch (AppException ex)
				{
					AppMessage.ShowErrorMessage(this, ex.Message);
				}
				finally
				{
					EnableAutoSave();
				}
			}
		}

		/// <summary>
		/// In an editable, visible form not parked in K.I.V., unsaved changes prompt Yes/No/Cancel.
		/// Yes closes only if Save succeeds, No discards, and Cancel or any other result keeps the
		/// form open. The close scripts and Cleanup run only when the close goes ahead.
		/// </summary>
		private void FormStockUpdateCostEntry_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			if (myStockUpdateCost == null)
				return;

			if (myStockUpdateCost.Action != StockUpdateCostAction.View && this.Visible && (!mySaveInKIV))
			{
				if (!EndDocumentEdit())
				{
					e.Cancel = true;
					return;
				}
				if (myStockUpdateCost.IsModified())
				{
					this.Activate();
					DialogResult result = AppMessage.ShowConfirmSaveChangesMessage();
					if (result == DialogResult.Yes)
					{
						e.Cancel = !Save(SaveDocumentAction.None);
					}
					else
						e.Cancel = (result != DialogResult.No);
				}
			}

			if (!e.Cancel)
			{
				FormClosedEventArgs args = new FormClosedEventArgs(this, this.myStockUpdateCost);
				this.myScriptObject.RunMethod("OnFormClosed", new Type[] { args.GetType() }, new object[] { args });
				this.myStockUpdateCost.ScriptObject.RunMethod("OnFormClosed", new Type[] { args.GetType() }, new object[] { args });
				Cleanup();
			}
		}

		/// <summary>
		/// Releases everything SetStockUpdateCost and the constructor attached. Timers are stopped
		/// first so no auto-save tick runs on a half-torn-down form. The temp copy is deleted only
		/// for a visible editing form not saved to K.I.V., and a failure there is only logged so
		/// closing can finish.
		/// </summary>
		private void Cleanup()
		{
			timer1.Enabled = false;
			timer2.Enabled = false;
			if (this.Visible && !mySaveInKIV && myStockUpdateCost.Action != StockUpdateCostAction.View)
			{
				try
				{
					DeleteTempDocument();
				}
				catch (Exception ex)
				{
					StandardExceptionHandler.WriteExceptionToErrorLog(ex);
				}
			}
			if (myStockUpdateCost != null)
			{
				UnlinkDelegate();            
				// The document is released and the field set to null after its event handler is
				// unlinked. Handlers that test the field for null return early after this point.
				myStockUpdateCost.PrepareForDispose();
				myStockUpdateCost = null;
			}
			this.myGridControl.DataSource = null;
			CYDETOR.TelroNex.Controls.ControlsHelper.ClearAllDataBinding(this.Controls);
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
				timer1.Dispose();
			}

			if (this.timer2 != null)
			{
				timer2.Dispose();
			}

			if (myFormItemSearch != null)
			{
				myFormItemSearch.Dispose();
				myFormItemSearch = null;
			}
		}

		/// <summary>
		/// Stores the checkbox value at once, so the constructor of the next form can restore it.
		/// </summary>
		private void chkedtNextRecord_CheckedChanged(object sender, EventArgs e)
		{
			PersistenceUtil.SaveUserSetting(new StockUpdateCostKeepAfterSave() { CheckKeepAfterSave = chkedtNextRecord.Checked }, "StockUpdateCostCondition.setting");
		}

		/// <summary>
		/// KeyPreview is on, so these shortcuts reach the form before the focused control.
		/// Ctrl+Shift+M or N jumps to the grid or the note in any mode. Other keys depend on the
		/// mode: editing keys when not in View mode, and Edit/Preview/Print/Delete keys in View
		/// mode.
		/// </summary>
		private void FormStockUpdateCostEntry_KeyDown(object sender, KeyEventArgs e)
		{
			if (myStockUpdateCost == null)
				return;

			if (e.Shift && e.Control)
			{
				if (e.KeyCode == Keys.M)
				{
					if (tabControl1.SelectedTabPage != tabPageMain)
						tabControl1.SelectedTabPage = tabPageMain;
					myGridControl.Focus();
					e.Handled = true;
				}
				else if (e.KeyCode == Keys.N)
				{
					if (tabControl1.SelectedTabPage != tabPageNote)
						tabControl1.SelectedTabPage = tabPageNote;
					memoEdtNote.Focus();
					e.Handled = true;
				}
			}
			else if (myStockUpdateCost.Action != StockUpdateCostAction.View)
			{
				if (!e.Shift && !e.Control && !e.Alt)
				{
					if (e.KeyCode == Keys.Insert)
					{
						// Insert adds a row directly, without ExecuteWithPauseUndo, so unlike the
						// button it is captured by the undo managers as an ordinary change.
						AddNewDetail();
						myGridControl.Focus();
						e.Handled = true;
					}
					else if (e.KeyCode == Keys.F3)
					{
						sbtnSave.PerformClick();
						e.Handled = true;
					}
					else if (e.KeyCode == Keys.F8)
					{
						sbtnSavePreview.PerformClick();
						e.Handled = true;
					}
					else if (e.KeyCode == Keys.F7)
					{
						sbtnSavePrint.PerformClick();
						e.Handled = true;
					}
					else if (e.KeyCode == Keys.F9 && this.sbtnItemSearch.Enabled)
					{
						this.sbtnItemSearch.PerformClick();
						e.Handled = true;
					}
					else if (e.KeyCode == Keys.F12 && this.sbtnRangeSet.Enabled)
					{
						this.sbtnRangeSet.PerformClick();
						e.Handled = true;
					}
					else if (e.KeyCode == Keys.F6)
					{
						// F6 toggles between header and body. Walking up the parents shows whether
						// focus is inside a tab page. If it is not (focus is in the header), the
						// grid or note of the selected tab gets focus; if it is, the description
						// box does.
						Control ctrl = this.ActiveControl;
						while ((ctrl != null) && !(ctrl is DevExpress.XtraTab.XtraTabPage))
							ctrl = ctrl.Parent;
						if (ctrl == null)
						{
							if (tabControl1.SelectedTabPage == tabPageMain)
							{
								if (myGridControl.CanFocus)
									myGridControl.Focus();
							}
							else
							{
								if (memoEdtNote.CanFocus)
									memoEdtNote.Focus();
							}
						}
						else
						{
							if (mruEdtDescription.CanFocus)
								mruEdtDescription.Focus();
						}
					}
				}
				else if (e.Control && e.Alt)
				{
					if (e.KeyCode == Keys.A)
					{
						gridViewStockDetail.SelectAll();
						myGridControl.Focus();
						e.Handled = true;
					}
				}
				else if (e.Alt && e.Shift)
				{
					if (e.KeyCode == Keys.Up)
					{
						if (sbtnUp.Enabled)
						{
							sbtnUp.PerformClick();
							e.Handled = true;
						}
					}
					else if (e.KeyCode == Keys.Down)
					{
						if (sbtnDown.Enabled)
						{
							sbtnDown.PerformClick();
							e.Handled = true;
						}
					}
				}
				else if (e.Control)
				{
					if (e.KeyCode == Keys.Delete && sbtnDeleteDTL.Enabled)
					{
						sbtnDeleteDTL.PerformClick();
						e.Handled = true;
					}
					else if (e.KeyCode == Keys.Insert)
					{
						// Ctrl+Insert inserts before the focused row directly, without pausing
						// undo capture, unlike the toolbar button.
						InsertDetailBefore();
						myGridControl.Focus();
						e.Handled = true;
					}
					else if (e.KeyCode == Keys.Z && sbtnUndo.Enabled)
					{
						sbtnUndo.PerformClick();
						e.Handled = true;
					}
				}
			}
			else
			{
				if (e.KeyCode == Keys.F2 && sbtnEdit.Enabled)
				{
					sbtnEdit.PerformClick();
					e.Handled = true;
				}
				else if (e.KeyCode == Keys.F8 && btnPreview.Enabled)
				{
					btnPreview.PerformClick();
					e.Handled = true;
				}
				else if (e.KeyCode == Keys.F7 && btnPrint.Enabled)
				{
					btnPrint.PerformClick();
					e.Handled = true;
				}
				else if (e.KeyCode == Keys.Delete && sbtnDelete.Enabled)
				{
					sbtnDelete.PerformClick();
					e.Handled = true;
				}
			}
		}

		/// <summary>
		/// Skipped while an item-code validation dialog is open. The first activation only focuses
		/// the description box, and later ones refresh lookups that may have changed in other
		/// windows.
		/// </summary>
		private void FormStockUpdateCostEntry_Activated(object sender, EventArgs e)
		{
			if (mySkipExecuteFormActivated)
				return;

			SetUseLookupEditToInputItemCode();
			if (myHasDeactivated)
				RefreshLookupEdit();
			else
				FocusFirstControl();
		}

		/// <summary>
		/// Toggles the cancelled state. The same button cancels or uncancels, depending on
		/// Cancelled, with matching confirmation text and activity entry. SetControlState then
		/// updates the label and button caption.
		/// </summary>
		private void btnCancelDoc_Click(object sender, EventArgs e)
		{
			if (!myUserAuthentication.AccessRight.IsAccessible("STK_UCost_CANCEL", this))
				return;

			if (SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight && this.myStockUpdateCost.PrintCount > 0 && !myUserAuthentication.AccessRight.IsAccessible("STK_UCost_PRINTED_CANCEL", this, Localizer.GetString(BaseStringId.ShowMessage_DocumentPrintedCannotCancel)))
				return;

			string message;
			if (myStockUpdateCost.Cancelled)
				message = Localizer.GetString(StockUpdateCostStringId.ConfirmMessage_UncancelStockUpdateCostAction, this.myStockUpdateCost.DocNo);
			else
				message = Localizer.GetString(StockUpdateCostStringId.ConfirmMessage_CancelStockUpdateCostAction, this.myStockUpdateCost.DocNo);

			if (AppMessage.ShowConfirmMessage(message))
			{
				DisableAutoSave();
				try
				{
					if (myStockUpdateCost.Cancelled)
					{
						myStockUpdateCost.UncancelDocument(myUserAuthentication.LoginUserID);
						CYDETOR.TelroNex.ActivityStream.Activity.Log(myDBSetting, "UT", myStockUpdateCost.DocKey, 0, Localizer.GetString((StockUpdateCostString.UncancelStockUpdateCost), myUserAuthentication.LoginUserID, myStockUpdateCost.DocNo.ToString()), "");
					}
					else
					{
						myStockUpdateCost.CancelDocument(myUserAuthentication.LoginUserID);
						CYDETOR.TelroNex.ActivityStream.Activity.Log(myDBSetting, "UT", myStockUpdateCost.DocKey, 0, Localizer.GetString((StockUpdateCostString.CancelStockUpdateCost), myUserAuthentication.LoginUserID, myStockUpdateCost.DocNo.ToString()), "");
					}
					this.SetControlState();
				}
				catch (DBConcurrencyException)
				{
					DocumentEditHelper.HandleDBConcurrencyException(myDBSetting, "UPDATECOST", myStockUpdateCost.DocKey);
				}
				catch (AppException ex)
				{
					AppMessage.ShowErrorMessage(this, ex.Message);
				}
				finally
				{
					EnableAutoSave();
				}
			}
		}

		/// <summary>
		/// The idle timer is stopped while the search dialog is open, so the cached dialog cannot
		/// be disposed while in use. It is restarted at the end to count down to disposal again.
		/// </summary>
		private void ItemSearch()
		{
			timer2.Stop();
			if (myFormItemSearch == null)
			{
				myFormItemSearch = new FormItemSearch(myDBSetting, Item.Action.PurchaseOrder);
			}
			myFormItemSearch.ShowDialog(this);
			if (myFormItemSearch.DialogResult == DialogResult.OK)
			{
				int newSeqNo = -1;
				// Batch mode: the grid does not repaint, and the document's detail loading is set
				// aside while many rows are added. The finally block ends both even if a script
				// throws.
				gridViewStockDetail.BeginUpdate();
                myStockUpdateCost.BeginLoadDetailData();
				try
				{
					foreach (StockItemListElement element in myFormItemSearch.ResultList)
					{
						StockUpdateCostDetail detail = myStockUpdateCost.AddDetail();
						detail.ItemCode = element.ItemCode;					
						detail.UOM = element.UOM;
						if (element.Description != DBNull.Value)
							detail.Description = element.Description.ToString();
						// Cost is copied only when the search result has one. Otherwise the new
						// row keeps its default OldCost.
						if (element.Cost != DBNull.Value)
							detail.OldCost = element.Cost;
						// Lets the document script recalculate each row added from the search, the
						// same way a typed row would be handled.
						StockUpdateCostRecalculateDetailEventArgs udtArg = new StockUpdateCostRecalculateDetailEventArgs(myDBSetting, detail.Row);
						myStockUpdateCost.ScriptObject.RunMethod("OnRecalculateDetail",
							new Type[] { udtArg.GetType() }, new object[] { udtArg });

						newSeqNo = detail.Seq;
					}
				}
				finally
				{
                    myStockUpdateCost.EndLoadDetailData();
					gridViewStockDetail.EndUpdate();
				}
				// newSeqNo stays -1 when the search returned no items, and then the selection is
				// not moved.
				if (newSeqNo > -1)
					CYDETOR.TelroNex.XtraUtils.GridViewUtils.SelectRowBySeq(this.gridViewStockDetail, newSeqNo);
			}
			timer2.Start();
		}

		private void sbtnItemSearch_Click(object sender, EventArgs e)
		{
			ExecuteWithPauseUndo(new MethodInvoker(ItemSearch));
		}

		/// <summary>
		/// Commits the active grid cell and row. It returns false with no document, when the editor
		/// value fails validation, or when the row update fails or throws. In View mode nothing can
		/// be pending, so it returns true.
		/// </summary>
		private bool EndGridEdit()
		{
			if (myStockUpdateCost == null)
				return false;
			if (myStockUpdateCost.Action == StockUpdateCostAction.View)
				return true;
			if (myGridControl.FocusedView != null)
			{
				BaseView gridView = myGridControl.FocusedView;
				try
				{
					if (gridView.IsEditing)
					{
						if (!gridView.ValidateEditor())
							return false;
						gridView.CloseEditor();
					}
					return gridView.UpdateCurrentRow();
				}
				catch
				{
					return false;
				}
			}
			else
				return true;
		}

		/// <summary>
		/// Commits everything in order: the focused header editor's validation, the last date
		/// validation result, the master row's binding edit, and finally the grid. A false result
		/// means something failed validation and the caller should stop.
		/// </summary>
		private bool EndDocumentEdit()
		{
			if (myStockUpdateCost == null)
				return false;
			if (myStockUpdateCost.Action == StockUpdateCostAction.View)
				return true;
			Control ctrl = this.ActiveControl;
			// Walks up from the active control to find the enclosing editor. Focus can sit on an
			// editor's inner text box and not on the editor itself.
			while ((ctrl != null) && !(ctrl is BaseEdit))
				ctrl = ctrl.Parent;
			if ((ctrl is BaseEdit) && !(ctrl as BaseEdit).DoValidate())
				return false;
			// Stays false after a rejected date until the date validates again, so an invalid date
			// blocks save and close even after focus has moved off it.
			if (!myLastValidationSuccess)
				return false;
			CurrencyManager cm = (CurrencyManager)this.BindingContext[myStockUpdateCost.DataTableMaster];
			if (cm != null)
			{
				cm.EndCurrentEdit();
				cm.Refresh();
			}
			return EndGridEdit();
		}

		/// <summary>
		/// Serializes the selected rows with their schema, so the XML paste in ImportFromXml can
		/// rebuild the tables. With no selection it returns an empty string.
		/// </summary>
		private string GetSelectedDetailsXml()
		{
			DataSet dataSet = GetSelectedDetailsDataSet();
			if (dataSet != null)
			{
				StringWriter writer = new StringWriter();
				dataSet.WriteXml(writer, XmlWriteMode.WriteSchema);
				return writer.ToString();
			}
			return "";
		}

		/// <summary>
		/// Clone copies the dataset's schema with no rows. Only the selected detail rows are then
		/// imported into the second table, which this method assumes is the detail table. The
		/// master table stays empty, so a paste of this data carries rows only.
		/// </summary>
		private DataSet GetSelectedDetailsDataSet()
		{
			int[] selectedRows = gridViewStockDetail.GetSelectedRows();
			if (selectedRows == null)
				return null;

			DataSet dataSet = myStockUpdateCost.StockUpdateCostDataSet.Clone();
			DataTable dataTable = dataSet.Tables[1];
			for (int i = 0; i < selectedRows.Length; i++)
			{
				DataRow row = gridViewStockDetail.GetDataRow(selectedRows[i]);
				if (row != null)
					dataTable.ImportRow(row);
			}
			return dataSet;
		}

		/// <summary>
		/// Dragging from the header carries the whole document, marked to be accepted as a whole
		/// document on drop.
		/// </summary>
		private void panelHeader_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if (!EndDocumentEdit())
				return;

			myLastDragDataSet = myStockUpdateCost.StockUpdateCostDataSet;
			DoDragDrop(new DocumentCarrier(this.myLastDragDataSet, true), DragDropEffects.Copy);
		}

		private void gridViewStockDetail_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			DevExpress.XtraGrid.Views.Grid.ViewInfo.GridHitInfo hit = this.gridViewStockDetail.CalcHitInfo(new Point(e.X, e.Y));
			if (hit.InRow)
			{
				myCanDrag = true;
			}
		}

		private void gridViewStockDetail_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			myCanDrag = false;
		}

		/// <summary>
		/// A drag with no selected rows carries the whole dataset, and with a selection only those
		/// rows. Both are marked as details only.
		/// </summary>
		private void gridViewStockDetail_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if (((e.Button & MouseButtons.Left) == MouseButtons.Left) && myCanDrag)
			{
				if (!EndDocumentEdit())
					return;

				if (gridViewStockDetail.SelectedRowsCount == 0)
				{
					myLastDragDataSet = myStockUpdateCost.StockUpdateCostDataSet;
				}
				else
				{
					myLastDragDataSet = GetSelectedDetailsDataSet();
				}
				if (myLastDragDataSet != null)
					DoDragDrop(new DocumentCarrier(myLastDragDataSet, false), DragDropEffects.Copy);
			}
		}

		private void gridViewStockDetail_ShowingEditor(object sender, CancelEventArgs e)
		{
			myCanDrag = false;
		}

		/// <summary>
		/// Drops are refused in View mode and for data that is not a DocumentCarrier.
		/// </summary>
		private void FormStockUpdateCostEntry_DragOver(object sender, System.Windows.Forms.DragEventArgs e)
		{
			if (myStockUpdateCost.Action == StockUpdateCostAction.View)
			{
				e.Effect = DragDropEffects.None;
				return;
			}

			if (e.Data.GetDataPresent(typeof(DocumentCarrier)))
			{
				e.Effect = DragDropEffects.Copy;
			}
			else
				e.Effect = DragDropEffects.None;
		}

		/// <summary>
		/// Imports the dropped data with the grid's updates suspended, so many imported rows cause
		/// one repaint.
		/// </summary>
		private void Drop()
		{
			gridViewStockDetail.BeginUpdate();
			try
			{
				myStockUpdateCost.ImportFromDataSet(myDropDocCarrier.CarriedDataSet, myDropDocCarrier.AcceptWholeDocument);
			}
			finally
			{
				gridViewStockDetail.EndUpdate();
			}
		}

		private void FormStockUpdateCostEntry_DragDrop(object sender, System.Windows.Forms.DragEventArgs e)
		{
			if (e.Data.GetDataPresent(typeof(DocumentCarrier)))
			{
				myDropDocCarrier = (DocumentCarrier)e.Data.GetData(typeof(DocumentCarrier));
				// A drop of the dataset this form just dragged out is ignored. Dropping the form's
				// own rows back onto it would duplicate them.
				if (this.myLastDragDataSet != myDropDocCarrier.CarriedDataSet)
				{
					ExecuteWithPauseUndo(new MethodInvoker(Drop));
				}
			}
		}

		/// <summary>
		/// Menu items are enabled at popup time, so they follow the current mode and selection
		/// without being updated on each change.
		/// </summary>
		private void barSubItem1_Popup(object sender, EventArgs e)
		{
			this.barItemCopySelectedDetails.Enabled = gridViewStockDetail.SelectedRowsCount > 0;
			this.barItemPasteItemDetailOnly.Enabled = !(myStockUpdateCost.Action == StockUpdateCostAction.View);
			this.barItemPasteWholeDocument.Enabled = !(myStockUpdateCost.Action == StockUpdateCostAction.View);
			this.barBtnSaveInKIV.Enabled = !(myStockUpdateCost.Action == StockUpdateCostAction.View);
		}

		private void barItemCopyWholeDocument_ItemClick(object sender, ItemClickEventArgs e)
		{
			if (!EndDocumentEdit())
				return;

			ClipboardHelper.SetDataObject(myStockUpdateCost.ExportAsXml());
		}

		private void barItemCopySelectedDetails_ItemClick(object sender, ItemClickEventArgs e)
		{
			if (!EndGridEdit())
				return;

			ClipboardHelper.SetDataObject(GetSelectedDetailsXml());
		}

		/// <summary>
		/// The clipboard text is tried as XML first, the format this form copies. If it is not XML
		/// it is parsed as tab-delimited text, and false from that parse means neither format fits.
		/// Opening the clipboard can fail while another program holds it, so the user is asked to
		/// try again.
		/// </summary>
		private void PasteFromClipboard(bool wholeDocument)
		{
			IDataObject obj;
			try
			{
				obj = Clipboard.GetDataObject();
			}
			catch (Exception ex)
			{
				AppMessage.ShowErrorMessage(this, ex.Message + Localizer.GetString(StockUpdateCostStringId.ErrorMessage_TryAgain));
				return;
			}

			if (obj.GetDataPresent(DataFormats.UnicodeText))
			{
				string clip = (string)obj.GetData(DataFormats.UnicodeText);

				gridViewStockDetail.BeginUpdate();
				try
				{
					myStockUpdateCost.ImportFromXml(clip, wholeDocument);
				}
				catch (XmlException)
				{
					try
					{
						if (!myStockUpdateCost.ImportFromTabDelimitedText(clip, wholeDocument))
						{
							AppMessage.ShowMessage(this, Localizer.GetString(StockUpdateCostStringId.ShowMessage_InvalidTextFormat));
						}
					}
					catch (DataAccessException exTabDelimited)
					{
						AppMessage.ShowErrorMessage(this, exTabDelimited.Message);
					}
				}
				finally
				{
					gridViewStockDetail.EndUpdate();
				}
			}
		}

		private void PasteWholeDocument()
		{
			PasteFromClipboard(true);
		}

		private void barItemPasteWholeDocument_ItemClick(object sender, ItemClickEventArgs e)
		{
			if (!EndDocumentEdit())
				return;

			ExecuteWithPauseUndo(new MethodInvoker(PasteWholeDocument));
		}

		private void PasteItemDetailOnly()
		{
			PasteFromClipboard(false);
		}

		private void barItemPasteItemDetailOnly_ItemClick(object sender, ItemClickEventArgs e)
		{
			if (!EndGridEdit())
				return;

			ExecuteWithPauseUndo(new MethodInvoker(PasteItemDetailOnly));
		}

		private void barSubItem2_Popup(object sender, EventArgs e)
		{
			this.barItemCopyFrom.Enabled = !(myStockUpdateCost.Action == StockUpdateCostAction.View);
		}

		private void CopyFromStock()
		{
			// Only the first selected key is used, so copying merges one source document. The
			// source is opened through the command's Edit, and its whole dataset, master included,
			// is imported into this document.
			using (FormStockUpdateCostSearch form = new FormStockUpdateCostSearch(myStockUpdateCost.Command, myDBSetting, "Copy from other Stock Update Cost", false))
			{
				if (form.ShowDialog(this) == DialogResult.OK)
				{
					long docKey = (long)form.SelectedDocKeys[0];
					StockUpdateCost docFrom = myStockUpdateCost.Command.Edit(docKey);
					myStockUpdateCost.ImportFromDataSet(docFrom.StockUpdateCostDataSet, true);
					FormStockUpdateCostEntry.AfterCopyFromOtherDocumentEventArgs args = new FormStockUpdateCostEntry.AfterCopyFromOtherDocumentEventArgs(this.myStockUpdateCost, docFrom);
					this.myScriptObject.RunMethod("AfterCopyFromOtherDocument", new Type[] { args.GetType() }, new object[] { args });
					this.myStockUpdateCost.ScriptObject.RunMethod("AfterCopyFromOtherDocument", new Type[] { args.GetType() }, new object[] { args });
				}
			}
		}

		private void barItemCopyFrom_ItemClick(object sender, ItemClickEventArgs e)
		{
			if (!EndDocumentEdit())
				return;
			ExecuteWithPauseUndo(new MethodInvoker(CopyFromStock));
		}

		/// <summary>
		/// Needs the new-document right. A new document is created, filled from this one, passed to
		/// the copy scripts and opened in its own entry form. This form is left open and unchanged.
		/// </summary>
		private void barItemCopyTo_ItemClick(object sender, ItemClickEventArgs e)
		{
			if (!EndDocumentEdit())
				return;

			try
			{
				if (!myUserAuthentication.AccessRight.IsAccessible("STK_UCost_NEW", true))
					return;
				StockUpdateCost newDoc = myStockUpdateCost.Command.AddNew();
				if (newDoc != null)
				{
					newDoc.ImportFromDataSet(myStockUpdateCost.StockUpdateCostDataSet, true);
					FormStockUpdateCostEntry.AfterCopyToNewDocumentEventArgs args = new FormStockUpdateCostEntry.AfterCopyToNewDocumentEventArgs(newDoc, this.myStockUpdateCost);
					this.myScriptObject.RunMethod("AfterCopyToNewDocument", new Type[] { args.GetType() }, new object[] { args });
					this.myStockUpdateCost.ScriptObject.RunMethod("AfterCopyToNewDocument", new Type[] { args.GetType() }, new object[] { args });
					FormStockUpdateCostCmd.StartEntryForm(newDoc);
				}
			}
			catch (AppException ex)
			{
				AppMessage.ShowErrorMessage(ex.Message);
				return;
			}
		}

		/// <summary>
		/// Focus changes refresh the UOM filter for the row now focused, and the row buttons, which
		/// depend on the row count.
		/// </summary>
		private void gridViewStockDetail_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
		{
			this.FilterItemUOM();
			SetDetailButtonState();
		}

		private void gridViewStockDetail_FocusedColumnChanged(object sender, FocusedColumnChangedEventArgs e)
		{
			this.FilterItemUOM();
		}

		/// <summary>
		/// ItemCode and UOM cells show the stored code itself and not the lookup's display text, so
		/// a code not in the lookup still shows.
		/// </summary>
		private void gridViewStockDetail_CustomDrawCell(object sender, RowCellCustomDrawEventArgs e)
		{
			DataRow row = gridViewStockDetail.GetDataRow(e.RowHandle);
			if (row != null)
			{
				string[] fields = new string[] { "ItemCode", "UOM" };
				foreach (string field in fields)
				{
					if (e.Column.FieldName == field)
					{
						e.DisplayText = row[field].ToString();
						break;
					}
				}
			}
		}

		/// <summary>
		/// Range set needs an editable document and at least one selected row, so it follows the
		/// selection live.
		/// </summary>
		private void gridViewStockDetail_SelectionChanged(object sender, DevExpress.Data.SelectionChangedEventArgs e)
		{
			if (myStockUpdateCost == null)
				return;

			bool viewMode = (myStockUpdateCost.Action == StockUpdateCostAction.View);
			sbtnRangeSet.Enabled = (!viewMode) && gridViewStockDetail.SelectedRowsCount > 0;
		}

		/// <summary>
		/// Draws a placeholder message on the grid when it has no rows.
		/// </summary>
		private void gridViewStockDetail_CustomDrawEmptyForeground(object sender, CustomDrawEventArgs e)
		{
			CYDETOR.TelroNex.XtraUtils.GridViewUtils.DefaultDrawEmptyForeground(e, Localizer.GetString(StockUpdateCostStringId.Code_StockUpdateCost));
		}

		/// <summary>
		/// Undo is ignored in View mode. The wait cursor is always restored by the finally block,
		/// even if Undo throws.
		/// </summary>
		private void iUndoMaster_ItemClick(object sender, ItemClickEventArgs e)
		{
			if (myStockUpdateCost.Action == StockUpdateCostAction.View)
				return;
			Cursor currentCursor = Cursor.Current;
			Cursor.Current = Cursors.WaitCursor;
			try
			{
				myMasterRecordUndo.Undo();
			}
			finally
			{
				Cursor.Current = currentCursor;
			}
		}

		private void sbtnUndo_Click(object sender, EventArgs e)
		{
			if (myStockUpdateCost.Action == StockUpdateCostAction.View)
				return;
			Cursor currentCursor = Cursor.Current;
			Cursor.Current = Cursors.WaitCursor;
			try
			{
				// Updates are suspended while the detail undo rewrites rows, so the grid repaints
				// once.
				gridViewStockDetail.BeginUpdate();
				myDetailRecordUndo.Undo();
				gridViewStockDetail.EndUpdate();
			}
			finally
			{
				Cursor.Current = currentCursor;
			}
		}

		private void sbtnSelectAll_Click(object sender, EventArgs e)
		{
			gridViewStockDetail.SelectAll();
			myGridControl.Focus();
		}

		/// <summary>
		/// Opens the range-set dialog on the grid, so a value can be applied to the selected rows.
		/// The dialog works on the view directly.
		/// </summary>
		private void RangeSet()
		{
			FormStockUpdateCostRangeSet.RangeSet(this, gridViewStockDetail, myDBSetting);
		}

		private void sbtnRangeSet_Click(object sender, EventArgs e)
		{
			ExecuteWithPauseUndo(new MethodInvoker(RangeSet));
		}

		private void iEditMRU_ItemClick(object sender, ItemClickEventArgs e)
		{
			myMRUHelper.EditMRUItems();
		}

		/// <summary>
		/// Runs a grid or data action as one undoable step. Capture is paused for both managers so
		/// the action's many changes are not recorded one by one, then a snapshot is taken only if
		/// capture is no longer paused afterward. A DataAccessException is shown as a message and
		/// not rethrown.
		/// </summary>
		private void ExecuteWithPauseUndo(MethodInvoker sDelegate)
		{
			Cursor currentCursor = Cursor.Current;
			Cursor.Current = Cursors.WaitCursor;
			if (myMasterRecordUndo != null)
				myMasterRecordUndo.PauseCapture();
			if (myDetailRecordUndo != null)
				myDetailRecordUndo.PauseCapture();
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
				if (myMasterRecordUndo != null)
				{
					myMasterRecordUndo.ResumeCapture();
					if (!myMasterRecordUndo.IsPauseCapture())
						myMasterRecordUndo.SaveState();
				}
				if (myDetailRecordUndo != null)
				{
					myDetailRecordUndo.ResumeCapture();
					if (!myDetailRecordUndo.IsPauseCapture())
						myDetailRecordUndo.SaveState();
				}
				Cursor.Current = currentCursor;
			}
		}

		/// <summary>
		/// Runs when the item lookup value changes. Only a change that comes from accepting the
		/// popup commits the row at once, so typing in the cell does not commit on each key.
		/// </summary>
		private void repositoryItemLookUpEditItem_EditValueChanged(object sender, EventArgs e)
		{
			if (myItemCodeFromPopup)
			{
				EndGridEdit();
				myItemCodeFromPopup = false;
			}
		}

		/// <summary>
		/// Stores the chosen format on the document and refreshes the caption, whose "next possible
		/// number" depends on the format.
		/// </summary>
		private void luEdtDocNoFormat_EditValueChanged(object sender, EventArgs e)
		{
			if (myStockUpdateCost != null)
				myStockUpdateCost.DocNoFormatName = this.luEdtDocNoFormat.Text;
			this.SetWindowCaption();
		}

		/// <summary>
		/// Computes a NewCost from the item's stock costing for a quantity of 1. Rows without an
		/// item code are skipped. A new row uses the new-entry cost. A saved row uses the edit cost
		/// based on its FIFO data and the original NewCost, which is read from the row's Original
		/// version because a saved row keeps it.
		/// </summary>
		private void UpdateUnitCost(DataRow selectedRow)
		{
			if (selectedRow["ItemCode"] == DBNull.Value)
				return;
			decimal quantity = 1m;
			UTDCosting costing = UTDCosting.Create(myDBSetting);
			ComputedCost computedCost = null;
			UTDCostHelper helper = UTDCostHelper.Create(myDBSetting, selectedRow["ItemCode"].ToString(), selectedRow["UOM"].ToString(), myUserAuthentication.MainLocation, DBNull.Value, (DateTime)myStockUpdateCost.DocDate);
			if (selectedRow.RowState == DataRowState.Added)
				computedCost = costing.GetNewUTDCost(helper, quantity, false);
			else if (selectedRow.RowState == DataRowState.Modified || selectedRow.RowState == DataRowState.Unchanged)
			{
				FIFOCost fifoCost = StockCosting.Create(myDBSetting).GetFIFOCostForDtlKey(CYDETOR.Data.Convert.ToInt64(selectedRow["DtlKey"]));
				computedCost = costing.GetEditUTDCost(helper, quantity, quantity, CYDETOR.Data.Convert.ToDecimal(selectedRow["NewCost", DataRowVersion.Original]), fifoCost, false);
			}
			if (computedCost != null)
			{
				// The computed total is negated and divided by the quantity of 1. For example, a
				// TotalCost of -12.5 gives a NewCost of 12.5. Deleted or detached rows leave
				// computedCost null and are not changed.
				selectedRow["NewCost"] = -computedCost.TotalCost / quantity;
				selectedRow.EndEdit();
			}
		}

		private void repositoryItemLookUpEditItem_CloseUp(object sender, DevExpress.XtraEditors.Controls.CloseUpEventArgs e)
		{
			if (e.AcceptValue)
			{
				myItemCodeFromPopup = true;
			}
		}

		/// <summary>
		/// The checkbox writes straight to the document. It is loaded from the document only in
		/// Load, so binding a different document later does not reload the checkbox.
		/// </summary>
		private void ckEdtUpdateToRealCost_CheckedChanged(object sender, EventArgs e)
		{
			myStockUpdateCost.UpdateRealCost = ckEdtUpdateToRealCost.Checked;
		}

		private void hyperLinkEdit1_OpenLink(object sender, OpenLinkEventArgs e)
		{
			myStockUpdateCost.FillBlankNewCost();
		}

		private void hyperLinkEdit2_OpenLink(object sender, OpenLinkEventArgs e)
		{
			// Recomputes NewCost for every current detail row, in Seq order. Select with
			// CurrentRows leaves out deleted rows.
			DataRow[] rows = myStockUpdateCost.DataTableDetail.Select("", "Seq", DataViewRowState.CurrentRows);
			foreach (DataRow row in rows)
			{
				UpdateUnitCost(row);
			}
		}

		private void FormStockUpdateCostEntry_Deactivate(object sender, EventArgs e)
		{
			this.myHasDeactivated = true;
		}

		/// <summary>
		/// The designer gives the save buttons DialogResult OK. On failure the form's DialogResult
		/// is reset to None so a modal form stays open.
		/// </summary>
		private void sbtnSave_Click(object sender, EventArgs e)
		{
			if (this.Save(SaveDocumentAction.None))
			{
				CheckContinueToNewDocument();
			}
			else
				this.DialogResult = System.Windows.Forms.DialogResult.None;
		}

		private void sbtnSavePreview_Click(object sender, EventArgs e)
		{
			if (this.Save(SaveDocumentAction.Preview))
			{
				CheckContinueToNewDocument();
			}
			else
				this.DialogResult = System.Windows.Forms.DialogResult.None;
		}

		private void sbtnSavePrint_Click(object sender, EventArgs e)
		{
			if (this.Save(SaveDocumentAction.SavePrint))
			{
				CheckContinueToNewDocument();
			}
			else
				this.DialogResult = System.Windows.Forms.DialogResult.None;
		}

		/// <summary>
		/// Continues into a new document only when the checkbox is shown and ticked and AddNew
		/// returns a document. Otherwise, including when AddNew returns null, the form closes.
		/// </summary>
		private void CheckContinueToNewDocument()
		{
			if (chkedtNextRecord.Visible && chkedtNextRecord.Checked == true)
			{
				StockUpdateCost newDoc = myStockUpdateCost.Command.AddNew();
				if (newDoc != null)
				{
					SetStockUpdateCost(newDoc);
					FocusFirstControl();
					return;
				}
			}
			this.Close();
		}

		/// <summary>
		/// Writes the document as a temp document with the given reason and marks the form, so that
		/// Closing neither prompts nor deletes that temp copy.
		/// </summary>
		public bool SaveToKIVFolder(string saveReason)
		{
			if (!EndDocumentEdit())
				return false;

			try
			{
				bool success = SaveTempDocument(saveReason);
				if (success)
					mySaveInKIV = true;
				return success;
			}
			catch (AppException ex)
			{
				AppMessage.ShowErrorMessage(ex.Message);
				return false;
			}
		}

		/// <summary>
		/// Returns false without writing if another temp write or delete is in progress. The
		/// counter is raised inside the lock and lowered in finally, so an exception from the write
		/// cannot leave it stuck above zero.
		/// </summary>
		private bool SaveTempDocument(string saveReason)
		{
			if (myInProcessTempDocument > 0)
				return false;

			lock (this)
			{
				System.Threading.Interlocked.Increment(ref myInProcessTempDocument);
				try
				{
					myStockUpdateCost.SaveToTempDocument(saveReason);
				}
				finally
				{
					if (myInProcessTempDocument > 0)
						System.Threading.Interlocked.Decrement(ref myInProcessTempDocument);
				}
			}
			return true;
		}

		/// <summary>
		/// Unlike SaveTempDocument there is no early return here. The counter is raised only to
		/// make a concurrent auto-save skip while the delete runs.
		/// </summary>
		private void DeleteTempDocument()
		{
			lock (this)
			{
				System.Threading.Interlocked.Increment(ref myInProcessTempDocument);
				try
				{
					TempDocument.Delete(myDBSetting, myStockUpdateCost.DocKey);
				}
				finally
				{
					if (myInProcessTempDocument > 0)
						System.Threading.Interlocked.Decrement(ref myInProcessTempDocument);
				}
			}
		}

		private void barBtnSaveInKIV_ItemClick(object sender, ItemClickEventArgs e)
		{
			if (SaveToKIVFolder("K.I.V."))
				this.Close();
		}

		/// <summary>
		/// Skipped when the form is hidden, in View mode, auto-save is off in the settings, or a
		/// save, delete or cancel holds auto-save off. An error is only logged so that a timer tick
		/// never shows a dialog.
		/// </summary>
		private void timer1_Tick(object sender, EventArgs e)
		{
			if (Visible && myStockUpdateCost.Action != StockUpdateCostAction.View &&
				TempDocumentSetting.Default.EnableAutoSave && !IsAutoSaveDisabled())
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
		/// Next and previous step from the current document number. A null result, for example past
		/// the last document, leaves the current document shown.
		/// </summary>
		private void navigator_ButtonClick(object sender, CYDETOR.Controls.NavigatorButtonClickEventArgs e)
		{
			StockUpdateCost doc = null;
			try
			{
				if (e.ButtonType == CYDETOR.Controls.NavigatorButtonType.First)
					doc = myStockUpdateCost.Command.ViewFirst();
				else if (e.ButtonType == CYDETOR.Controls.NavigatorButtonType.Previous)
					doc = myStockUpdateCost.Command.ViewPrev((string)myStockUpdateCost.DocNo);
				else if (e.ButtonType == CYDETOR.Controls.NavigatorButtonType.Next)
					doc = myStockUpdateCost.Command.ViewNext((string)myStockUpdateCost.DocNo);
				else if (e.ButtonType == CYDETOR.Controls.NavigatorButtonType.Last)
					doc = myStockUpdateCost.Command.ViewLast();
			}
			catch (AppException ex)
			{
				AppMessage.ShowErrorMessage(ex.Message);
				return;
			}
			if (doc != null)
				SetStockUpdateCost(doc);
		}

		/// <summary>
		/// Same rights checks as the preview after save. This path also loads the email/fax info
		/// and passes the button's DefaultReport choice.
		/// </summary>
		private void previewButton_Preview(object sender, CYDETOR.TelroNex.Controls.PrintEventArgs e)
		{
			if (!myUserAuthentication.AccessRight.IsAccessible("STK_UCost_DOC_REPORT_PREVIEW", this))
				return;

			if (SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight && this.myStockUpdateCost.PrintCount > 0)
			{
				if (!this.myUserAuthentication.AccessRight.IsAccessible("STK_UCost_PRINTED_PREVIEW", this, Localizer.GetString(BaseStringId.ShowMessage_DocumentPrintedCannotPreview)))
					return;
			}

			ReportInfo reportInfo = new ReportInfo(Localizer.GetString(StockUpdateCostString.StockUpdateCost, myStockUpdateCost.DocNo), "STK_UCost_DOC_REPORT_PRINT", "STK_UCost_DOC_REPORT_EXPORT", "");
			reportInfo.DocType = "UT";
			reportInfo.DocKey = myStockUpdateCost.DocKey;
			reportInfo.UpdatePrintCountTableName = "UpdateCost";
			reportInfo.CheckBeforePrintEvent += new CheckBeforeEventHandler(this.CheckBeforePrint);
			reportInfo.CheckBeforeExportEvent += new CheckBeforeEventHandler(this.CheckBeforeExport);
			reportInfo.EmailAndFaxInfo = StockUpdateCostCommand.GetEmailAndFaxInfo(myStockUpdateCost.DocKey, myDBSetting);
			BeforePreviewDocumentEventArgs args = new BeforePreviewDocumentEventArgs(reportInfo.EmailAndFaxInfo, reportInfo.DocKey, myDBSetting);
			myScriptObject.RunMethod("BeforePreviewDocument", new Type[] { args.GetType() }, new object[] { args });
			myStockUpdateCost.ScriptObject.RunMethod("BeforePreviewDocument", new Type[] { args.GetType() }, new object[] { args });
			reportInfo.Tag = args;
			ReportTool.PreviewReport("Stock Update Cost Document", myStockUpdateCost.Command.GetReportDataSource(myStockUpdateCost.DocKey), myDBSetting, e.DefaultReport, false, myStockUpdateCost.Command.ReportOption, reportInfo);
		}

		/// <summary>
		/// Print checks only rights. It runs no BeforePreviewDocument script and attaches no
		/// per-print checks.
		/// </summary>
		private void printButton_Print(object sender, CYDETOR.TelroNex.Controls.PrintEventArgs e)
		{
			if (!myUserAuthentication.AccessRight.IsAccessible("STK_UCost_DOC_REPORT_PRINT", this))
				return;

			if (SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight && this.myStockUpdateCost.PrintCount > 0)
			{
				if (!this.myUserAuthentication.AccessRight.IsAccessible("STK_UCost_PRINTED_PRINT", this, Localizer.GetString(BaseStringId.ShowMessage_DocumentPrintedCannotPrint)))
					return;
			}

			ReportInfo reportInfo = new ReportInfo(Localizer.GetString(StockUpdateCostString.StockUpdateCost, myStockUpdateCost.DocNo), "STK_UCost_DOC_REPORT_PRINT", "STK_UCost_DOC_REPORT_EXPORT", "");
			reportInfo.DocType = "UT";
			reportInfo.DocKey = myStockUpdateCost.DocKey;
			reportInfo.UpdatePrintCountTableName = "UpdateCost";
			reportInfo.EmailAndFaxInfo = StockUpdateCostCommand.GetEmailAndFaxInfo(myStockUpdateCost.DocKey, myDBSetting);
			ReportTool.PrintReport("Stock Update Cost Document", myStockUpdateCost.Command.GetReportDataSource(myStockUpdateCost.DocKey), myDBSetting, e.DefaultReport, myStockUpdateCost.Command.ReportOption, reportInfo);
		}

		private void txtEdtStockUpdateCostNo_Validated(object sender, EventArgs e)
		{
			SetWindowCaption();
		}

		/// <summary>
		/// A scanned barcode adds a row through the Add button. If the row count did not change,
		/// for example because the pending edit failed to commit, the scan is dropped. Otherwise
		/// the item, UOM and price present in the scan are written into the focused new row, with
		/// the price going to NewCost.
		/// </summary>
		private void scanBarcodeControl1_OnBarCodeInput(object sender, BarCodeInputEventArgs e)
		{
			int detailCount = this.myStockUpdateCost.DataTableDetail.Rows.Count;
			this.sbtnAddDTL.PerformClick();
			if (this.myStockUpdateCost.DataTableDetail.Rows.Count == detailCount)
				return;
			if (e.ItemCode.HasValue)
				this.gridViewStockDetail.SetFocusedRowCellValue(this.colItemCode, e.ItemCode.ToString());
			if (e.UOM.HasValue)
				this.gridViewStockDetail.SetFocusedRowCellValue(this.colUOM, e.UOM.ToString());
			if (e.UnitPrice.HasValue)
				this.gridViewStockDetail.SetFocusedRowCellValue(this.colNewCost, (decimal)e.UnitPrice);
		}

		private void txtEdtStockUpdateCostNo_KeyDown(object sender, KeyEventArgs e)
		{
			// && binds tighter than ||, so Ctrl+Down or F4 on its own, with or without modifiers,
			// opens the format picker when it is visible.
			if (e.Control && e.KeyCode == Keys.Down || e.KeyCode == Keys.F4)
			{
				if (luEdtDocNoFormat.Visible)
				{
					luEdtDocNoFormat.ShowPopup();
					luEdtDocNoFormat.Focus();
					e.Handled = true;
				}
			}
		}

		/// <summary>
		/// Called after Edit has switched the document to edit mode, so the scripts can adjust the
		/// form for editing.
		/// </summary>
		private void SwitchToEditMode()
		{
			if (this.myStockUpdateCost != null)
			{
				FormEventArgs args = new FormEventArgs(this, this.myStockUpdateCost);
				this.myScriptObject.RunMethod("OnSwitchToEditMode", new Type[] { args.GetType() }, new object[] { args });
				this.myStockUpdateCost.ScriptObject.RunMethod("OnSwitchToEditMode", new Type[] { args.GetType() }, new object[] { args });
			}
		}

		/// <summary>
		/// Visibility is used as the show event: buttons are laid out by their final visibility and
		/// the OnFormShow scripts run each time the form becomes visible.
		/// </summary>
		private void FormStockUpdateCostEntry_VisibleChanged(object sender, EventArgs e)
		{
			if (this.Visible)
			{
				AdjustBottomButtons();
				FormShowEventArgs args = new FormShowEventArgs(this, this.myStockUpdateCost);
				this.myScriptObject.RunMethod("OnFormShow", new Type[] { args.GetType() }, new object[] { args });
				this.myStockUpdateCost.ScriptObject.RunMethod("OnFormShow", new Type[] { args.GetType() }, new object[] { args });
			}
		}

		/// <summary>
		/// Only when the UOM column is focused, the UOM lookup is limited to the units of the
		/// focused row's item, so each row offers its own item's units.
		/// </summary>
		private void FilterItemUOM()
		{
			if (gridViewStockDetail.FocusedColumn != null && gridViewStockDetail.FocusedColumn.FieldName == "UOM")
			{
				DataRow row = gridViewStockDetail.GetDataRow(gridViewStockDetail.FocusedRowHandle);
				if (row != null)
				{
					DefaultLookupEditBuilder.GetOrCreate(myDBSetting).ItemUOMLookupEditBuilder.FilterItemCode(row["ItemCode"].ToString());
				}
			}
		}

		/// <summary>
		/// Per-print check from the preview window: the script's AllowPrint comes first, then the
		/// printed-print right if the print count read from the database is above zero.
		/// </summary>
		private bool CheckBeforePrint(ReportInfo reportInfo)
		{
			if (!((BeforePreviewDocumentEventArgs)reportInfo.Tag).AllowPrint)
				return false;
			if (SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight && DocumentHelper.GetDocumentPrintCount(myDBSetting, "UpdateCost", reportInfo.DocKey) > 0)
			{
				if (!this.myUserAuthentication.AccessRight.IsAccessible("STK_UCost_PRINTED_PRINT", this, Localizer.GetString(BaseStringId.ShowMessage_DocumentPrintedCannotPrint)))
					return false;
			}
			return true;
		}

		/// <summary>
		/// Same as CheckBeforePrint for export, using AllowExport and the printed-export right.
		/// </summary>
		private bool CheckBeforeExport(ReportInfo reportInfo)
		{
			if (!((BeforePreviewDocumentEventArgs)reportInfo.Tag).AllowExport)
				return false;
			if (SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight && DocumentHelper.GetDocumentPrintCount(myDBSetting, "UpdateCost", reportInfo.DocKey) > 0)
			{
				if (!this.myUserAuthentication.AccessRight.IsAccessible("STK_UCost_PRINTED_EXPORT", this, Localizer.GetString(BaseStringId.ShowMessage_DocumentPrintedCannotExport)))
					return false;
			}
			return true;
		}

		private void DisableAutoSave()
		{
			this.myDisableAutoSaveCounter++;
		}

		/// <summary>
		/// Never goes below zero, so an extra Enable cannot leave later Disable calls ineffective.
		/// </summary>
		private void EnableAutoSave()
		{
			if (this.myDisableAutoSaveCounter > 0)
				this.myDisableAutoSaveCounter--;
		}

		private bool IsAutoSaveDisabled()
		{
			return this.myDisableAutoSaveCounter > 0;
		}

		/// <summary>
		/// With the plain text item-code editor, a code that is not a valid active item is replaced
		/// by a partial match. No match rejects it with a message, one match is used directly, and
		/// several open a picker where Cancel rejects the value. Empty and null values pass
		/// unchecked.
		/// </summary>
		private void gridViewStockDetail_ValidatingEditor(object sender, BaseContainerValidateEditorEventArgs e)
		{
			if (sender == null)
				return;

			if (e.Value == null || e.Value == DBNull.Value)
				return;

			GridView gridView = sender as GridView;

			// The flag is cleared in finally, so an exception from the match lookup cannot leave
			// the Activated handler switched off for good.
			mySkipExecuteFormActivated = true;
			try
			{
				if ((gridView.FocusedColumn.FieldName == "ItemCode") && (!myUseLookupEditToInputItemCode) && (e.Value.ToString().Length > 0) && (!FormPartialMatchItemCode.IsValidAndActiveItemCode(myDBSetting, e.Value.ToString())))
				{
					DataTable result = FormPartialMatchItemCode.GetPartialMatchItemCode(myDBSetting, e.Value.ToString());
					if ((result == null) || (result.Rows.Count == 0))
					{
						e.ErrorText = Localizer.GetString(FormPartialMatchItemCodeStringId.ErrorMessage_NoPartialMatch);
						AppMessage.ShowErrorMessage(e.ErrorText);
						e.Valid = false;
					}
					else if (result.Rows.Count == 1)
					{
						e.Value = result.Rows[0]["ItemCode"].ToString();
					}
					else
					{
						using (FormPartialMatchItemCode form = new FormPartialMatchItemCode(myDBSetting, result, e.Value.ToString(), true))
						{
							if (form.ShowDialog() == DialogResult.OK)
							{
								e.Value = form.SelectedItemCode;
							}
							else
							{
								e.ErrorText = Localizer.GetString(FormPartialMatchItemCodeStringId.ErrorMessage_NoPartialMatch);
								e.Valid = false;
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
		/// The date must fall in a valid transaction range of the fiscal year. On failure the
		/// editor keeps focus with an error that names the range when one is known, and the result
		/// is kept for EndDocumentEdit.
		/// </summary>
		private void dateEdtDate_Validating(object sender, CancelEventArgs e)
		{
			if (myStockUpdateCost.Command == null)
				return;

			DateEdit edit = sender as DateEdit;
			FiscalYear fiscalYear = FiscalYear.GetOrCreate(myDBSetting);
			if (!fiscalYear.IsValidTransactionDate(edit.DateTime))
			{
				DateTime begin, end;
				if (fiscalYear.GetValidTransactionDateRange(out begin, out end))
				{
					edit.ErrorText = Localizer.GetString(InvoicingStringId.ErrorMessage_InvalidTransactionDateWithValidRange, myStockUpdateCost.Command.GeneralSetting.FormatDate(begin), myStockUpdateCost.Command.GeneralSetting.FormatDate(end));
				}
				else
				{
					edit.ErrorText = Localizer.GetString(InvoicingStringId.ErrorMessage_InvalidTransactionDate);
				}
				e.Cancel = true;
				myLastValidationSuccess = false;
			}
			else
				myLastValidationSuccess = true;
		}

		/// <summary>
		/// Copies the document as tab-delimited text, a format spreadsheet programs can paste, and
		/// tells the user to switch to one.
		/// </summary>
		private void barItemCopyAsTabDelimitedText_ItemClick(object sender, ItemClickEventArgs e)
		{
			if (!EndGridEdit())
				return;

			ClipboardHelper.SetDataObject(myStockUpdateCost.ExportAsTabDelimiterText());
			AppMessage.ShowInformationMessage(Localizer.GetString(StockUpdateCostStringId.InfoMessage_SwitchToExcelToPaste));
		}

		/// <summary>
		/// Fires once after five idle minutes and stops itself. The next search builds a new
		/// dialog.
		/// </summary>
		private void timer2_Tick(object sender, EventArgs e)
		{
			timer2.Stop();
			if (myFormItemSearch != null)
			{
				myFormItemSearch.Dispose();
				myFormItemSearch = null;
			}
		}

        /// <summary>
        /// Unlinks the lookup-builder handlers before the components are disposed. The flag stops a
        /// second Dispose from unlinking them again.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
			if (!this.myHasUnlinkLookupEditEventHandlers)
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
		/// Designer-generated layout and event wiring. It must run before any code that uses the
		/// controls, as it does at the top of the constructor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new ComponentResourceManager(typeof(FormStockUpdateCostEntry));
			this.panelHeader = new PanelControl();
			this.ckEdtUpdateToRealCost = new CheckEdit();
			this.lblCancelled = new Label();
			this.dateEdtDate = new DateEdit();
			this.txtEdtStockUpdateCostNo = new TextEdit();
			this.lblStockAdjNo = new Label();
			this.lblDate = new Label();
			this.lblDescription = new Label();
			this.mruEdtDescription = new MRUEdit();
			this.luEdtDocNoFormat = new LookUpEdit();
			this.sbtnInsertBefore = new SimpleButton();
			this.imageList1 = new ImageList(this.components);
			this.sbtnAddDTL = new SimpleButton();
			this.sbtnDeleteDTL = new SimpleButton();
			this.sbtnDown = new SimpleButton();
			this.sbtnUp = new SimpleButton();
			this.panel2 = new PanelControl();
			this.sbtnSavePreview = new SimpleButton();
			this.sbtnCancel = new SimpleButton();
			this.sbtnSave = new SimpleButton();
			this.sbtnSavePrint = new SimpleButton();
			this.btnPrint = new CYDETOR.TelroNex.Controls.PrintButton();
			this.navigator = new CYDETOR.Controls.Navigator();
			this.chkedtNextRecord = new CheckEdit();
			this.btnPreview = new CYDETOR.TelroNex.Controls.PreviewButton();
			this.sbtnDelete = new SimpleButton();
			this.sbtnEdit = new SimpleButton();
			this.sbtnCancelDoc = new SimpleButton();
			this.tabControl1 = new XtraTabControl();
			this.tabPageMain = new XtraTabPage();
			this.myGridControl = new DevExpress.XtraGrid.GridControl();
			this.gridViewStockDetail = new GridView();
			this.colSeq = new GridColumn();
			this.colItemCode = new GridColumn();
			this.repItemLkEdt_ItemCode = new RepositoryItemLookUpEdit();
			this.colDescription = new GridColumn();
			this.colUOM = new GridColumn();
			this.repItemLkEdt_ItemUOM = new RepositoryItemLookUpEdit();
			this.colOldCost = new GridColumn();
			this.colNewCost = new GridColumn();
			this.panel3 = new PanelControl();
			this.panel5 = new PanelControl();
			this.hyperLinkEdit2 = new HyperLinkEdit();
			this.hyperLinkEdit1 = new HyperLinkEdit();
			this.sbtnSelectAll = new SimpleButton();
			this.sbtnUndo = new SimpleButton();
			this.sbtnRangeSet = new SimpleButton();
			this.sbtnItemSearch = new SimpleButton();
			this.scanBarcodeControl1 = new ScanBarcodeControl();
			this.tabPageNote = new XtraTabPage();
			this.memoEdtNote = new CYDETOR.Controls.MemoEdit();
			this.panelControl1 = new PanelControl();
			this.barManager1 = new BarManager(this.components);
			this.bar1 = new Bar();
			this.barSubItem1 = new BarSubItem();
			this.barItemCopyWholeDocument = new BarButtonItem();
			this.barItemCopySelectedDetails = new BarButtonItem();
			this.barItemCopyAsTabDelimitedText = new BarButtonItem();
			this.barItemPasteWholeDocument = new BarButtonItem();
			this.barItemPasteItemDetailOnly = new BarButtonItem();
			this.iUndoMaster = new BarButtonItem();
			this.iEditMRU = new BarButtonItem();
			this.barBtnSaveInKIV = new BarButtonItem();
			this.barSubItem2 = new BarSubItem();
			this.barItemCopyFrom = new BarButtonItem();
			this.barItemCopyTo = new BarButtonItem();
			this.barDockControlTop = new BarDockControl();
			this.barDockControlBottom = new BarDockControl();
			this.barDockControlLeft = new BarDockControl();
			this.barDockControlRight = new BarDockControl();
			this.timer1 = new System.Windows.Forms.Timer(this.components);
			this.timer2 = new System.Windows.Forms.Timer(this.components);
			((System.ComponentModel.ISupportInitialize)(this.panelHeader)).BeginInit();
			this.panelHeader.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.ckEdtUpdateToRealCost.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dateEdtDate.Properties.CalendarTimeProperties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dateEdtDate.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtEdtStockUpdateCostNo.Properties)).BeginInit();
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
			((System.ComponentModel.ISupportInitialize)(this.repItemLkEdt_ItemUOM)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.panel3)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.panel5)).BeginInit();
			this.panel5.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.hyperLinkEdit2.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.hyperLinkEdit1.Properties)).BeginInit();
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
			this.panelHeader.Controls.Add(this.ckEdtUpdateToRealCost);
			this.panelHeader.Controls.Add(this.lblCancelled);
			this.panelHeader.Controls.Add(this.dateEdtDate);
			this.panelHeader.Controls.Add(this.txtEdtStockUpdateCostNo);
			this.panelHeader.Controls.Add(this.lblStockAdjNo);
			this.panelHeader.Controls.Add(this.lblDate);
			this.panelHeader.Controls.Add(this.lblDescription);
			this.panelHeader.Controls.Add(this.mruEdtDescription);
			this.panelHeader.Controls.Add(this.luEdtDocNoFormat);
			this.panelHeader.Name = "panelHeader";
			this.panelHeader.MouseDown += new System.Windows.Forms.MouseEventHandler(this.panelHeader_MouseDown);
			// 
			// ckEdtUpdateToRealCost
			// 
			resources.ApplyResources(this.ckEdtUpdateToRealCost, "ckEdtUpdateToRealCost");
			this.ckEdtUpdateToRealCost.Name = "ckEdtUpdateToRealCost";
			this.ckEdtUpdateToRealCost.Properties.Caption = resources.GetString("ckEdtUpdateToRealCost.Properties.Caption");
			this.ckEdtUpdateToRealCost.CheckedChanged += new System.EventHandler(this.ckEdtUpdateToRealCost_CheckedChanged);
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
			this.dateEdtDate.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new EditorButton((DevExpress.XtraEditors.Controls.ButtonPredefines)resources.GetObject("dateEdtDate.Properties.Buttons")) });
			this.dateEdtDate.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new EditorButton((DevExpress.XtraEditors.Controls.ButtonPredefines)resources.GetObject("dateEdtDate.Properties.CalendarTimeProperties.Buttons")) });
			this.dateEdtDate.Properties.NullDate = "";
			this.dateEdtDate.Validating += new System.ComponentModel.CancelEventHandler(this.dateEdtDate_Validating);
			this.dateEdtDate.Validated += new System.EventHandler(this.txtEdtStockUpdateCostNo_Validated);
			// 
			// txtEdtStockUpdateCostNo
			// 
			resources.ApplyResources(this.txtEdtStockUpdateCostNo, "txtEdtStockUpdateCostNo");
			this.txtEdtStockUpdateCostNo.Name = "txtEdtStockUpdateCostNo";
			this.txtEdtStockUpdateCostNo.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtEdtStockUpdateCostNo_KeyDown);
			this.txtEdtStockUpdateCostNo.Validated += new System.EventHandler(this.txtEdtStockUpdateCostNo_Validated);
			// 
			// lblStockAdjNo
			// 
			resources.ApplyResources(this.lblStockAdjNo, "lblStockAdjNo");
			this.lblStockAdjNo.BackColor = System.Drawing.Color.Transparent;
			this.lblStockAdjNo.Name = "lblStockAdjNo";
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
			this.mruEdtDescription.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new EditorButton((DevExpress.XtraEditors.Controls.ButtonPredefines)resources.GetObject("mruEdtDescription.Properties.Buttons")) });
			// 
			// luEdtDocNoFormat
			// 
			resources.ApplyResources(this.luEdtDocNoFormat, "luEdtDocNoFormat");
			this.luEdtDocNoFormat.Name = "luEdtDocNoFormat";
			this.luEdtDocNoFormat.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new EditorButton((DevExpress.XtraEditors.Controls.ButtonPredefines)resources.GetObject("luEdtDocNoFormat.Properties.Buttons")) });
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
			this.panel2.Controls.Add(this.sbtnSavePreview);
			this.panel2.Controls.Add(this.sbtnCancel);
			this.panel2.Controls.Add(this.sbtnSave);
			this.panel2.Controls.Add(this.sbtnSavePrint);
			this.panel2.Controls.Add(this.btnPrint);
			this.panel2.Controls.Add(this.navigator);
			this.panel2.Controls.Add(this.chkedtNextRecord);
			this.panel2.Controls.Add(this.btnPreview);
			this.panel2.Controls.Add(this.sbtnDelete);
			this.panel2.Controls.Add(this.sbtnEdit);
			this.panel2.Controls.Add(this.sbtnCancelDoc);
			resources.ApplyResources(this.panel2, "panel2");
			this.panel2.Name = "panel2";
			// 
			// sbtnSavePreview
			// 
			resources.ApplyResources(this.sbtnSavePreview, "sbtnSavePreview");
			this.sbtnSavePreview.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.sbtnSavePreview.Name = "sbtnSavePreview";
			this.sbtnSavePreview.Click += new System.EventHandler(this.sbtnSavePreview_Click);
			// 
			// sbtnCancel
			// 
			resources.ApplyResources(this.sbtnCancel, "sbtnCancel");
			this.sbtnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.sbtnCancel.Name = "sbtnCancel";
			this.sbtnCancel.Click += new System.EventHandler(this.btnCancel_Click);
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
			// btnPrint
			// 
			resources.ApplyResources(this.btnPrint, "btnPrint");
			this.btnPrint.Name = "btnPrint";
			this.btnPrint.ReportType = "";
			this.btnPrint.Print += new CYDETOR.TelroNex.Controls.PrintEventHandler(this.printButton_Print);
			// 
			// navigator
			// 
			resources.ApplyResources(this.navigator, "navigator");
			this.navigator.Name = "navigator";
			this.navigator.ButtonClick += new CYDETOR.Controls.NavigatorButtonClickEventHandler(this.navigator_ButtonClick);
			// 
			// chkedtNextRecord
			// 
			resources.ApplyResources(this.chkedtNextRecord, "chkedtNextRecord");
			this.chkedtNextRecord.Name = "chkedtNextRecord";
			this.chkedtNextRecord.Properties.Caption = resources.GetString("chkedtNextRecord.Properties.Caption");
			this.chkedtNextRecord.CheckedChanged += new System.EventHandler(this.chkedtNextRecord_CheckedChanged);
			// 
			// btnPreview
			// 
			resources.ApplyResources(this.btnPreview, "btnPreview");
			this.btnPreview.Name = "btnPreview";
			this.btnPreview.ReportType = "";
			this.btnPreview.Preview += new CYDETOR.TelroNex.Controls.PrintEventHandler(this.previewButton_Preview);
			// 
			// sbtnDelete
			// 
			resources.ApplyResources(this.sbtnDelete, "sbtnDelete");
			this.sbtnDelete.Appearance.ForeColor = ((System.Drawing.Color)(resources.GetObject("sbtnDelete.Appearance.ForeColor")));
			this.sbtnDelete.Appearance.Options.UseForeColor = true;
			this.sbtnDelete.Name = "sbtnDelete";
			this.sbtnDelete.Click += new System.EventHandler(this.btnDelete_Click);
			// 
			// sbtnEdit
			// 
			resources.ApplyResources(this.sbtnEdit, "sbtnEdit");
			this.sbtnEdit.Name = "sbtnEdit";
			this.sbtnEdit.Click += new System.EventHandler(this.btnEdit_Click);
			// 
			// sbtnCancelDoc
			// 
			resources.ApplyResources(this.sbtnCancelDoc, "sbtnCancelDoc");
			this.sbtnCancelDoc.Name = "sbtnCancelDoc";
			this.sbtnCancelDoc.Click += new System.EventHandler(this.btnCancelDoc_Click);
			// 
			// tabControl1
			// 
			resources.ApplyResources(this.tabControl1, "tabControl1");
			this.tabControl1.Name = "tabControl1";
			this.tabControl1.SelectedTabPage = this.tabPageMain;
			this.tabControl1.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] { this.tabPageMain, this.tabPageNote });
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
			this.myGridControl.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] { this.repItemLkEdt_ItemCode, this.repItemLkEdt_ItemUOM });
			this.myGridControl.UseEmbeddedNavigator = true;
			this.myGridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { this.gridViewStockDetail });
			// 
			// gridViewStockDetail
			// 
			this.gridViewStockDetail.Columns.AddRange(new GridColumn[] { this.colSeq, this.colItemCode, this.colDescription, this.colUOM, this.colOldCost, this.colNewCost });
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
			this.gridViewStockDetail.MouseUp += new System.Windows.Forms.MouseEventHandler(this.gridViewStockDetail_MouseUp);
			this.gridViewStockDetail.MouseMove += new System.Windows.Forms.MouseEventHandler(this.gridViewStockDetail_MouseMove);
			this.gridViewStockDetail.ValidatingEditor += new DevExpress.XtraEditors.Controls.BaseContainerValidateEditorEventHandler(this.gridViewStockDetail_ValidatingEditor);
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
			resources.ApplyResources(this.repItemLkEdt_ItemCode, "repItemLkEdt_ItemCode");
			this.repItemLkEdt_ItemCode.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new EditorButton((DevExpress.XtraEditors.Controls.ButtonPredefines)resources.GetObject("repItemLkEdt_ItemCode.Buttons")) });
			this.repItemLkEdt_ItemCode.Name = "repItemLkEdt_ItemCode";
			this.repItemLkEdt_ItemCode.ValidateOnEnterKey = true;
			this.repItemLkEdt_ItemCode.CloseUp += new DevExpress.XtraEditors.Controls.CloseUpEventHandler(this.repositoryItemLookUpEditItem_CloseUp);
			this.repItemLkEdt_ItemCode.EditValueChanged += new System.EventHandler(this.repositoryItemLookUpEditItem_EditValueChanged);
			// 
			// colDescription
			// 
			resources.ApplyResources(this.colDescription, "colDescription");
			this.colDescription.FieldName = "Description";
			this.colDescription.Name = "colDescription";
			this.colDescription.OptionsColumn.AllowEdit = false;
			this.colDescription.OptionsColumn.ReadOnly = true;
			// 
			// colUOM
			// 
			resources.ApplyResources(this.colUOM, "colUOM");
			this.colUOM.ColumnEdit = this.repItemLkEdt_ItemUOM;
			this.colUOM.FieldName = "UOM";
			this.colUOM.Name = "colUOM";
			// 
			// repItemLkEdt_ItemUOM
			// 
			resources.ApplyResources(this.repItemLkEdt_ItemUOM, "repItemLkEdt_ItemUOM");
			this.repItemLkEdt_ItemUOM.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new EditorButton((DevExpress.XtraEditors.Controls.ButtonPredefines)resources.GetObject("repItemLkEdt_ItemUOM.Buttons")) });
			this.repItemLkEdt_ItemUOM.Name = "repItemLkEdt_ItemUOM";
			// 
			// colOldCost
			// 
			resources.ApplyResources(this.colOldCost, "colOldCost");
			this.colOldCost.FieldName = "OldCost";
			this.colOldCost.Name = "colOldCost";
			// 
			// colNewCost
			// 
			resources.ApplyResources(this.colNewCost, "colNewCost");
			this.colNewCost.FieldName = "NewCost";
			this.colNewCost.Name = "colNewCost";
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
			this.panel5.Controls.Add(this.hyperLinkEdit2);
			this.panel5.Controls.Add(this.hyperLinkEdit1);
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
			// hyperLinkEdit2
			// 
			resources.ApplyResources(this.hyperLinkEdit2, "hyperLinkEdit2");
			this.hyperLinkEdit2.Name = "hyperLinkEdit2";
			this.hyperLinkEdit2.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("hyperLinkEdit2.Properties.Appearance.BackColor")));
			this.hyperLinkEdit2.Properties.Appearance.Options.UseBackColor = true;
			this.hyperLinkEdit2.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.hyperLinkEdit2.OpenLink += new DevExpress.XtraEditors.Controls.OpenLinkEventHandler(this.hyperLinkEdit2_OpenLink);
			// 
			// hyperLinkEdit1
			// 
			resources.ApplyResources(this.hyperLinkEdit1, "hyperLinkEdit1");
			this.hyperLinkEdit1.Name = "hyperLinkEdit1";
			this.hyperLinkEdit1.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("hyperLinkEdit1.Properties.Appearance.BackColor")));
			this.hyperLinkEdit1.Properties.Appearance.Options.UseBackColor = true;
			this.hyperLinkEdit1.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.hyperLinkEdit1.OpenLink += new DevExpress.XtraEditors.Controls.OpenLinkEventHandler(this.hyperLinkEdit1_OpenLink);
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
			this.scanBarcodeControl1.OnBarCodeInput += new BarCodeInputEventHandler(this.scanBarcodeControl1_OnBarCodeInput);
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
			this.barManager1.Bars.AddRange(new Bar[] { this.bar1 });
			this.barManager1.DockControls.Add(this.barDockControlTop);
			this.barManager1.DockControls.Add(this.barDockControlBottom);
			this.barManager1.DockControls.Add(this.barDockControlLeft);
			this.barManager1.DockControls.Add(this.barDockControlRight);
			this.barManager1.Form = this;
			this.barManager1.Items.AddRange(new BarItem[] { this.barSubItem1, this.barItemCopyWholeDocument, this.barItemPasteWholeDocument, this.barItemPasteItemDetailOnly, this.barSubItem2, this.barItemCopyFrom, this.barItemCopyTo, this.barItemCopySelectedDetails, this.iUndoMaster, this.iEditMRU, this.barBtnSaveInKIV, this.barItemCopyAsTabDelimitedText });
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
			this.bar1.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] { new LinkPersistInfo(this.barSubItem1), new LinkPersistInfo(this.barSubItem2) });
			this.bar1.OptionsBar.AllowQuickCustomization = false;
			this.bar1.OptionsBar.DrawDragBorder = false;
			this.bar1.OptionsBar.MultiLine = true;
			this.bar1.OptionsBar.UseWholeRow = true;
			resources.ApplyResources(this.bar1, "bar1");
			// 
			// barSubItem1
			// 
			resources.ApplyResources(this.barSubItem1, "barSubItem1");
			this.barSubItem1.Id = 0;
			this.barSubItem1.LinksPersistInfo.AddRange(new LinkPersistInfo[] { new LinkPersistInfo(this.barItemCopyWholeDocument), new LinkPersistInfo(this.barItemCopySelectedDetails), new LinkPersistInfo(this.barItemCopyAsTabDelimitedText), new LinkPersistInfo(this.barItemPasteWholeDocument, true), new LinkPersistInfo(this.barItemPasteItemDetailOnly), new LinkPersistInfo(this.iUndoMaster, true), new LinkPersistInfo(this.iEditMRU, true), new LinkPersistInfo(this.barBtnSaveInKIV, true) });
			this.barSubItem1.Name = "barSubItem1";
			this.barSubItem1.Popup += new System.EventHandler(this.barSubItem1_Popup);
			// 
			// barItemCopyWholeDocument
			// 
			resources.ApplyResources(this.barItemCopyWholeDocument, "barItemCopyWholeDocument");
			this.barItemCopyWholeDocument.Id = 1;
			this.barItemCopyWholeDocument.Name = "barItemCopyWholeDocument";
			this.barItemCopyWholeDocument.ItemClick += new ItemClickEventHandler(this.barItemCopyWholeDocument_ItemClick);
			// 
			// barItemCopySelectedDetails
			// 
			resources.ApplyResources(this.barItemCopySelectedDetails, "barItemCopySelectedDetails");
			this.barItemCopySelectedDetails.Id = 7;
			this.barItemCopySelectedDetails.Name = "barItemCopySelectedDetails";
			this.barItemCopySelectedDetails.ItemClick += new ItemClickEventHandler(this.barItemCopySelectedDetails_ItemClick);
			// 
			// barItemCopyAsTabDelimitedText
			// 
			resources.ApplyResources(this.barItemCopyAsTabDelimitedText, "barItemCopyAsTabDelimitedText");
			this.barItemCopyAsTabDelimitedText.Id = 12;
			this.barItemCopyAsTabDelimitedText.Name = "barItemCopyAsTabDelimitedText";
			this.barItemCopyAsTabDelimitedText.ItemClick += new ItemClickEventHandler(this.barItemCopyAsTabDelimitedText_ItemClick);
			// 
			// barItemPasteWholeDocument
			// 
			resources.ApplyResources(this.barItemPasteWholeDocument, "barItemPasteWholeDocument");
			this.barItemPasteWholeDocument.Id = 2;
			this.barItemPasteWholeDocument.Name = "barItemPasteWholeDocument";
			this.barItemPasteWholeDocument.ItemClick += new ItemClickEventHandler(this.barItemPasteWholeDocument_ItemClick);
			// 
			// barItemPasteItemDetailOnly
			// 
			resources.ApplyResources(this.barItemPasteItemDetailOnly, "barItemPasteItemDetailOnly");
			this.barItemPasteItemDetailOnly.Id = 3;
			this.barItemPasteItemDetailOnly.Name = "barItemPasteItemDetailOnly";
			this.barItemPasteItemDetailOnly.ItemClick += new ItemClickEventHandler(this.barItemPasteItemDetailOnly_ItemClick);
			// 
			// iUndoMaster
			// 
			resources.ApplyResources(this.iUndoMaster, "iUndoMaster");
			this.iUndoMaster.Id = 8;
			this.iUndoMaster.Name = "iUndoMaster";
			this.iUndoMaster.ItemClick += new ItemClickEventHandler(this.iUndoMaster_ItemClick);
			// 
			// iEditMRU
			// 
			resources.ApplyResources(this.iEditMRU, "iEditMRU");
			this.iEditMRU.Id = 10;
			this.iEditMRU.Name = "iEditMRU";
			this.iEditMRU.ItemClick += new ItemClickEventHandler(this.iEditMRU_ItemClick);
			// 
			// barBtnSaveInKIV
			// 
			resources.ApplyResources(this.barBtnSaveInKIV, "barBtnSaveInKIV");
			this.barBtnSaveInKIV.Id = 11;
			this.barBtnSaveInKIV.Name = "barBtnSaveInKIV";
			this.barBtnSaveInKIV.ItemClick += new ItemClickEventHandler(this.barBtnSaveInKIV_ItemClick);
			// 
			// barSubItem2
			// 
			resources.ApplyResources(this.barSubItem2, "barSubItem2");
			this.barSubItem2.Id = 4;
			this.barSubItem2.LinksPersistInfo.AddRange(new LinkPersistInfo[] { new LinkPersistInfo(this.barItemCopyFrom), new LinkPersistInfo(this.barItemCopyTo) });
			this.barSubItem2.Name = "barSubItem2";
			this.barSubItem2.Popup += new System.EventHandler(this.barSubItem2_Popup);
			// 
			// barItemCopyFrom
			// 
			resources.ApplyResources(this.barItemCopyFrom, "barItemCopyFrom");
			this.barItemCopyFrom.Id = 5;
			this.barItemCopyFrom.Name = "barItemCopyFrom";
			this.barItemCopyFrom.ItemClick += new ItemClickEventHandler(this.barItemCopyFrom_ItemClick);
			// 
			// barItemCopyTo
			// 
			resources.ApplyResources(this.barItemCopyTo, "barItemCopyTo");
			this.barItemCopyTo.Id = 6;
			this.barItemCopyTo.Name = "barItemCopyTo";
			this.barItemCopyTo.ItemClick += new ItemClickEventHandler(this.barItemCopyTo_ItemClick);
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
			// FormStockUpdateCostEntry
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
			this.Name = "FormStockUpdateCostEntry";
			this.Activated += new System.EventHandler(this.FormStockUpdateCostEntry_Activated);
			this.Closing += new System.ComponentModel.CancelEventHandler(this.FormStockUpdateCostEntry_Closing);
			this.Deactivate += new System.EventHandler(this.FormStockUpdateCostEntry_Deactivate);
			this.Load += new System.EventHandler(this.FormStockUpdateCostEntry_Load);
			this.VisibleChanged += new System.EventHandler(this.FormStockUpdateCostEntry_VisibleChanged);
			this.DragDrop += new System.Windows.Forms.DragEventHandler(this.FormStockUpdateCostEntry_DragDrop);
			this.DragOver += new System.Windows.Forms.DragEventHandler(this.FormStockUpdateCostEntry_DragOver);
			this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FormStockUpdateCostEntry_KeyDown);
			((System.ComponentModel.ISupportInitialize)(this.panelHeader)).EndInit();
			this.panelHeader.ResumeLayout(false);
			this.panelHeader.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.ckEdtUpdateToRealCost.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dateEdtDate.Properties.CalendarTimeProperties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dateEdtDate.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtEdtStockUpdateCostNo.Properties)).EndInit();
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
			((System.ComponentModel.ISupportInitialize)(this.repItemLkEdt_ItemUOM)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.panel3)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.panel5)).EndInit();
			this.panel5.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.hyperLinkEdit2.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.hyperLinkEdit1.Properties)).EndInit();
			this.tabPageNote.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
			this.panelControl1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		/// <summary>
		/// Filter option stored in the form's Tag. It registers the detail grid, excludes the named
		/// tab pages from filtering, and decides which grid rows may be deleted.
		/// </summary>
		private class MyFilterOption : FilterOption
		{
			private StockUpdateCost myDocument;

			public StockUpdateCost Document
			{
				get { return myDocument; }
				set { myDocument = value; }
			}

			public MyFilterOption()
				: base()
			{
				AddGridControl("myGridControl");
				SetNoFilterTabPage("tabPageExternalLink");
				SetNoFilterTabPage("tabPageNote");
			}

			/// <summary>
			/// Deletion is refused for a document in View mode, and otherwise allowed only for a
			/// blank row. Blank uses the same test as the trailing-row trim in Save: no item code,
			/// empty description, and both costs zero.
			/// </summary>
			protected override bool CanDelete(DataRow row)
			{
				if (myDocument != null && myDocument.Action == StockUpdateCostAction.View)
					return false;
				return (row["ItemCode"] == DBNull.Value
							&& row["Description"].ToString().Length == 0
							&& CYDETOR.Data.Convert.ToDecimal(row["OldCost"]) == 0
							&& CYDETOR.Data.Convert.ToDecimal(row["NewCost"]) == 0);
			}
		}
	}   
}
