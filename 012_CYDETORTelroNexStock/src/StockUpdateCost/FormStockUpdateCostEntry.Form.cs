/*
 * Hosts the entry window for one stock update cost document, whose header row and detail rows live
 * in the StockUpdateCost object's DataTableMaster and DataTableDetail. SetStockUpdateCost binds
 * the header editors and the grid to those tables and rebuilds the undo managers and control
 * state. It runs again whenever the navigator, or proceed-to-new after a save, swaps in another
 * document. Paths that save, close, copy or drag first push pending editor input into the tables
 * through EndDocumentEdit or EndGridEdit. Most grid-changing actions run inside
 * ExecuteWithPauseUndo, so each one becomes a single undo step. A timer writes periodic temp
 * copies, which Cleanup deletes on close unless the user kept them with the KIV save, and
 * lifecycle points call the same hook on the form's script object and then on the document's own
 * script object.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.Data;
using System.Drawing;
using System.ComponentModel;
using System.IO;
using System.Xml;

using CYDETOR.Localization;
using CYDETOR.Data;
using CYDETOR.Misc;
using CYDETOR.Application;
using CYDETOR.TelroNex.Controls;
using CYDETOR.Controls;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.XtraUtils;
using CYDETOR.TelroNex.Document;
using CYDETOR.TelroNex.Invoicing;
using CYDETOR.TelroNex.ActivityStream;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.Settings;
using CYDETOR.TelroNex.UDF;
using CYDETOR.TelroNex.Report;
using CYDETOR.TelroNex.Data;
using CYDETOR.TelroNex.WinForms;
using CYDETOR.TelroNex.Scripting;
using CYDETOR.TelroNex.Stock.Item;

namespace CYDETOR.TelroNex.Stock.StockUpdateCost
{
    /// <summary>
    /// Holds exactly one current document in myStockUpdateCost. Most handlers read its Action (New,
    /// Edit or View) to decide what is allowed, and Cleanup sets it to null when the form closes.
    /// </summary>
    public class FormStockUpdateCostEntry : DevExpress.XtraEditors.XtraForm
    {
        private DBRegistry myDBReg;
        /// <summary>
        /// Copy of a registry setting. When true, the ItemCode column uses a lookup editor. When
        /// false, it takes typed text that gridViewStockDetail_ValidatingEditor resolves by partial
        /// match.
        /// </summary>
        private bool myUseLookupEditToInputItemCode;
        /// <summary>
        /// Set while the typed item code check runs, so dialogs it opens do not trigger the
        /// Activated handler's refocus or lookup refresh when the form regains focus.
        /// </summary>
        private bool mySkipExecuteFormActivated;
        private StockUpdateCost myStockUpdateCost;
        private DBSetting myDBSetting;
        /// <summary>
        /// Data set most recently handed to DoDragDrop from this form. The drop handler compares
        /// the dropped data set against it by reference, so a drag released back onto the same form
        /// adds nothing.
        /// </summary>
        private DataSet myLastDragDataSet;
        /// <summary>
        /// Undo over the master table. Its CanUndo state drives the Undo item in the first menu.
        /// </summary>
        private UndoManager myMasterRecordUndo;
        /// <summary>
        /// Undo over the detail table. Its CanUndo state drives sbtnUndo.
        /// </summary>
        private UndoManager myDetailRecordUndo;
        private DevExpress.XtraBars.BarButtonItem iEditMRU;
        private MRUHelper myMRUHelper;
        /// <summary>
        /// Carrier taken from the last accepted drop. It is held in a field because Drop runs later
        /// through ExecuteWithPauseUndo as a parameterless MethodInvoker.
        /// </summary>
        private CYDETOR.TelroNex.DragDrop.DocumentCarrier myDropDocCarrier;
        /// <summary>
        /// Set when the item lookup popup closes with an accepted value. The next EditValueChanged
        /// then commits the grid edit at once and clears the flag.
        /// </summary>
        private bool myItemCodeFromPopup;
        /// <summary>
        /// True from a mouse press on a grid data row until mouse up or until a cell editor opens.
        /// Only while it is true does mouse movement start a row drag.
        /// </summary>
        private bool myCanDrag;
        /// <summary>
        /// Becomes true on the first Deactivate and is never reset. From then on, Activated
        /// refreshes lookups instead of focusing the description.
        /// </summary>
        private bool myHasDeactivated;
        /// <summary>
        /// Count of temp document saves or deletes in progress. SaveTempDocument returns false
        /// without work while it is above zero.
        /// </summary>
        private int myInProcessTempDocument;
        /// <summary>
        /// Set after a successful KIV save. Closing then skips the save prompt and Cleanup keeps
        /// the temp document. SetStockUpdateCost resets it for each newly bound document.
        /// </summary>
        private bool mySaveInKIV;
        private ScriptObject myScriptObject;
        /// <summary>
        /// Nesting counter behind DisableAutoSave and EnableAutoSave. The auto-save tick and Save
        /// both refuse to run while it is above zero.
        /// </summary>
        private int myDisableAutoSaveCounter;
        /// <summary>
        /// Item search dialog kept and reused between searches. timer2 disposes it after the idle
        /// interval, and Cleanup disposes it on close.
        /// </summary>
        private FormItemSearch myFormItemSearch;
        protected UserAuthentication myUserAuthentication;
        /// <summary>
        /// Options from the caller. Only ShowProceedNewStockUpdateCost is read here, and it decides
        /// whether the proceed-to-new check box may show.
        /// </summary>
        private FormStockUpdateCostEditOption myEditOption;
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Guards Dispose, so the lookup editor handlers are unlinked only once even if Dispose
        /// runs again.
        /// </summary>
        private bool myHasUnlinkLookupEditEventHandlers;
        private DevExpress.XtraGrid.Views.Grid.GridView gridViewStockDetail;
        private DevExpress.XtraGrid.Columns.GridColumn colSeq;
        private DevExpress.XtraGrid.Columns.GridColumn colItemCode;
        private DevExpress.XtraGrid.Columns.GridColumn colUOM;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repItemLkEdt_ItemCode;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repItemLkEdt_ItemUOM;
        private DevExpress.XtraBars.BarManager barManager1;
        private DevExpress.XtraBars.Bar bar1;
        private DevExpress.XtraBars.BarSubItem barSubItem1;
        private DevExpress.XtraBars.BarButtonItem barItemCopyWholeDocument;
        private DevExpress.XtraBars.BarButtonItem barItemPasteWholeDocument;
        private DevExpress.XtraBars.BarButtonItem barItemPasteItemDetailOnly;
        private DevExpress.XtraBars.BarSubItem barSubItem2;
        private DevExpress.XtraBars.BarButtonItem barItemCopyFrom;
        private DevExpress.XtraBars.BarButtonItem barItemCopyTo;
        private DevExpress.XtraBars.BarButtonItem barItemCopySelectedDetails;
        private DevExpress.XtraGrid.Columns.GridColumn colOldCost;
        private DevExpress.XtraGrid.Columns.GridColumn colNewCost;
        private DevExpress.XtraGrid.Columns.GridColumn colDescription;
        private DevExpress.XtraBars.BarButtonItem iUndoMaster;
        private DevExpress.XtraBars.BarButtonItem barBtnSaveInKIV;
        private DevExpress.XtraEditors.DateEdit dateEdtDate;
        private System.Windows.Forms.Label lblStockAdjNo;
        private System.Windows.Forms.Label lblDate;
        private System.Windows.Forms.Label lblDescription;
        private DevExpress.XtraEditors.SimpleButton sbtnDown;
        private DevExpress.XtraEditors.SimpleButton sbtnUp;
        private DevExpress.XtraEditors.PanelControl panel2;
        private DevExpress.XtraEditors.SimpleButton sbtnCancel;
        private DevExpress.XtraTab.XtraTabControl tabControl1;
        private DevExpress.XtraTab.XtraTabPage tabPageMain;
        private DevExpress.XtraGrid.GridControl myGridControl;
        private DevExpress.XtraTab.XtraTabPage tabPageNote;
        private DevExpress.XtraEditors.CheckEdit chkedtNextRecord;
        private DevExpress.XtraEditors.PanelControl panel5;
        private CYDETOR.Controls.MemoEdit memoEdtNote;
        private DevExpress.XtraEditors.SimpleButton sbtnInsertBefore;
        private DevExpress.XtraEditors.SimpleButton sbtnAddDTL;
        private DevExpress.XtraEditors.SimpleButton sbtnDeleteDTL;
        private System.Windows.Forms.Label lblCancelled;
        private DevExpress.XtraEditors.PanelControl panel3;
        private DevExpress.XtraEditors.PanelControl panelHeader;
        private DevExpress.XtraEditors.SimpleButton sbtnItemSearch;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private DevExpress.XtraEditors.TextEdit txtEdtStockUpdateCostNo;
        private System.Windows.Forms.ImageList imageList1;
        private DevExpress.XtraEditors.SimpleButton sbtnSelectAll;
        private DevExpress.XtraEditors.SimpleButton sbtnUndo;
        private DevExpress.XtraEditors.SimpleButton sbtnRangeSet;
        private DevExpress.XtraEditors.MRUEdit mruEdtDescription;
        private DevExpress.XtraEditors.LookUpEdit luEdtDocNoFormat;
        private ScanBarcodeControl scanBarcodeControl1;
        private DevExpress.XtraEditors.CheckEdit ckEdtUpdateToRealCost;
        private DevExpress.XtraEditors.PanelControl panelControl1;
        private DevExpress.XtraEditors.HyperLinkEdit hyperLinkEdit1;
        private DevExpress.XtraEditors.HyperLinkEdit hyperLinkEdit2;
        private DevExpress.XtraEditors.SimpleButton sbtnCancelDoc;
        private DevExpress.XtraEditors.SimpleButton sbtnDelete;
        private DevExpress.XtraEditors.SimpleButton sbtnEdit;
        private DevExpress.XtraEditors.SimpleButton sbtnSavePreview;
        private DevExpress.XtraEditors.SimpleButton sbtnSave;
        private DevExpress.XtraEditors.SimpleButton sbtnSavePrint;
        private System.Windows.Forms.Timer timer1;
        private CYDETOR.Controls.Navigator navigator;
        private CYDETOR.TelroNex.Controls.PrintButton btnPrint;
        private CYDETOR.TelroNex.Controls.PreviewButton btnPreview;
        private DevExpress.XtraBars.BarButtonItem barItemCopyAsTabDelimitedText;
        private System.Windows.Forms.Timer timer2;

        /// <summary>
        /// Uses default edit options.
        /// </summary>
        public FormStockUpdateCostEntry(StockUpdateCost stockUpdateCost)
            : this(stockUpdateCost, new FormStockUpdateCostEditOption())
        {
        }
        /// <summary>
        /// Outcome of the last date validation. EndDocumentEdit refuses while it is false, so an
        /// out-of-range date blocks save, close, copy and drag until it is corrected.
        /// </summary>
        private bool myLastValidationSuccess = true;		
        /// <summary>
        /// Order matters here. InitializeComponent must run before anything touches controls.
        /// Settings, the script object, access rights and lookups are set up from the document's
        /// command before SetStockUpdateCost binds data. The OnFormInitialize hooks run before
        /// binding, so scripts see the form before any data is shown. A null document or null
        /// options throws ArgumentNullException.
        /// </summary>
        public FormStockUpdateCostEntry(StockUpdateCost stockUpdateCost, FormStockUpdateCostEditOption editOption)
        {
            if (stockUpdateCost == null)
            {
                throw new ArgumentNullException("stockUpdateCost");
            }

            if (editOption == null)
            {
                throw new ArgumentNullException("editOption");
            }

            myEditOption = editOption;
            this.InitializeComponent();
            System.Windows.Forms.FormUtils.AfterInitializeComponent(this);

            // Database and registry settings come from the document's command, so the form works
            // against the same database and registry that the document was loaded from.
            myDBSetting = stockUpdateCost.Command.DBSetting;
            myDBReg = stockUpdateCost.Command.DBReg;
            myScriptObject = ScriptManager.CreateObject(myDBSetting, "StockUpdateCostEditForm");
            myUserAuthentication = UserAuthentication.GetOrCreate(myDBSetting);
            // Must come before SetupLookupEdit, which builds the item lookup only when this flag
            // is set.
            this.SetUseLookupEditToInputItemCode();
            InitMRUHelper();
            SetupLookupEdit();

            memoEdtNote.SetDBSetting(myDBSetting);
            
            CYDETOR.TelroNex.Help.HelpProvider.SetHelpTopic(new HelpProvider(), this, "Stock_Update_Cost.htm#stk037");
            
            // Restores the user's last choice for proceeding to a new document after a save. A
            // missing setting leaves the check box at its designer default.
            StockUpdateCostKeepAfterSave keepSetting = (StockUpdateCostKeepAfterSave)PersistenceUtil.LoadUserSetting("StockUpdateCostCondition.setting");
            if (keepSetting != null)
            {
                chkedtNextRecord.Checked = keepSetting.CheckKeepAfterSave;
            }
            
            FormInitializeEventArgs e = new FormInitializeEventArgs(this, stockUpdateCost);
            // The form-level script runs first, then the document's own script, with the same
            // argument object. The same pairing repeats at every script hook in this class.
            myScriptObject.RunMethod("OnFormInitialize", new Type[] { e.GetType() }, new object[] { e });
            stockUpdateCost.ScriptObject.RunMethod("OnFormInitialize", new Type[] { e.GetType() }, new object[] { e });
            SetStockUpdateCost(stockUpdateCost);
            LogActivity(myDBSetting, stockUpdateCost);
        }

        
        /// <summary>
        /// Uses default edit options.
        /// </summary>
        [StartThreadForm]
        private void StartForm(StockUpdateCost stockUpdateCost)
        {
            StartForm(stockUpdateCost, new FormStockUpdateCostEditOption());
        }

        /// <summary>
        /// Reinitialises an existing form instance for another document. Controls, lookups and the
        /// script object are not rebuilt; only the edit options, the settings, the item code input
        /// mode, the binding and the activity log entry are redone.
        /// </summary>
        [StartThreadForm]
        public void StartForm(StockUpdateCost stockUpdateCost, FormStockUpdateCostEditOption editOption)
        {
            myEditOption = editOption;
            myDBSetting = stockUpdateCost.Command.DBSetting;
            myDBReg = stockUpdateCost.Command.DBReg;
            this.SetUseLookupEditToInputItemCode();
            SetStockUpdateCost(stockUpdateCost);
            LogActivity(myDBSetting, stockUpdateCost);
        }

        /// <summary>
        /// Reads the registry flag on every call, including every activation, so a changed setting
        /// applies when the user returns to the form. The item lookup is built only the first time
        /// it is needed, which is detected by its empty column list.
        /// </summary>
        private void SetUseLookupEditToInputItemCode()
        {
            this.myUseLookupEditToInputItemCode = myDBReg.GetBoolean(new TelroNex.RegistryID.Misc.UseLookupEditToInputItemCode());
            if (this.myUseLookupEditToInputItemCode)
            {
                if (this.repItemLkEdt_ItemCode.Columns.Count == 0)
                {
                    DefaultLookupEditBuilder.GetOrCreate(myDBSetting).ItemLookupEditBuilder.BuildLookupEdit(this.repItemLkEdt_ItemCode, myDBSetting);
                }

                this.colItemCode.ColumnEdit = this.repItemLkEdt_ItemCode;
            }
            else
            {
                // A null ColumnEdit leaves ItemCode as a plain text cell. Typed codes are then
                // resolved in gridViewStockDetail_ValidatingEditor.
                this.colItemCode.ColumnEdit = null;
            }
        }

        /// <summary>
        /// Logs the opening of a document in Edit or View mode against its DocKey. Any other
        /// action, such as New, writes no entry.
        /// </summary>
        private void LogActivity(DBSetting dbSetting, StockUpdateCost stockUpdateCost)
        {
            if (stockUpdateCost.Action == StockUpdateCostAction.Edit)
            {
                Activity.Log(dbSetting, "UT", stockUpdateCost.DocKey, 0, Localizer.GetString(StockUpdateCostString.ViewStockUpdateCostInEditMode, myUserAuthentication.LoginUserID, stockUpdateCost.DocNo.ToString()), "");
            }
            else if (stockUpdateCost.Action == StockUpdateCostAction.View)
            {
                Activity.Log(dbSetting, "UT", stockUpdateCost.DocKey, 0, Localizer.GetString(StockUpdateCostString.ViewStockUpdateCost, myUserAuthentication.LoginUserID, stockUpdateCost.DocNo.ToString()), "");
            }
        }
        #region Binding, Display, Setup and Init
        /// <summary>
        /// Rebinds the whole form to a document. Passing the document already shown returns without
        /// doing anything. The number format picker is cleared before the switch, so the previous
        /// document's format does not carry over.
        /// </summary>
        private void SetStockUpdateCost(StockUpdateCost newStockUpdateCost)
        {
            if (myStockUpdateCost != newStockUpdateCost)
            {
                luEdtDocNoFormat.EditValue = null;
                myStockUpdateCost = newStockUpdateCost;
                myStockUpdateCost.EnableAutoLoadItemDetail = true;

                // Header editors are bound before the grid gets its source. The undo managers are
                // created only after both, so they wrap the tables now in use.
                this.BindingMasterData();
                this.myGridControl.DataSource = myStockUpdateCost.DataTableDetail;
                // Users cannot sort the grid (AllowSort is false in InitializeComponent), so this
                // ascending Seq order is the only row order.
                this.gridViewStockDetail.Columns["Seq"].SortOrder = DevExpress.Data.ColumnSortOrder.Ascending;
                
                // Proceed-to-new is offered only for new documents and only when the caller allows
                // it. CheckContinueToNewDocument reads this visibility.
                chkedtNextRecord.Visible = myStockUpdateCost.Action == StockUpdateCostAction.New && myEditOption.ShowProceedNewStockUpdateCost;
                this.SetControlState();
                this.RefreshLookupEdit();

                this.InitUndoManager();
                this.InitDelegate();
                UDFUtil udfUtil = new UDFUtil(myDBSetting);
                // UDFUtil adds its extra columns to the detail grid and its fields to the tab
                // control, keyed by the UpdateCostDTL and UpdateCost table names.
                udfUtil.SetupGrid(this.gridViewStockDetail, "UpdateCostDTL");
                udfUtil.SetupTabControl(this.tabControl1, "UpdateCost", myStockUpdateCost.DataTableMaster);

                mySaveInKIV = false;
                // The auto-save interval is configured in seconds. For example, 30 seconds gives
                // 30000 ms, replacing the 10000 ms set in InitializeComponent.
                this.timer1.Interval = TempDocumentSetting.Default.AutoSaveSeconds * 1000;
                this.timer1.Enabled = true;

                // The filter option stored in Tag carries the current document, so its CanDelete
                // can refuse deletions in View mode.
                MyFilterOption filterOption = new MyFilterOption();
                filterOption.Document = myStockUpdateCost;
                this.Tag = filterOption;

                this.sbtnSavePreview.Enabled = myUserAuthentication.AccessRight.IsAccessible("STK_UCost_DOC_REPORT_PREVIEW");
                this.sbtnSavePrint.Enabled = myUserAuthentication.AccessRight.IsAccessible("STK_UCost_DOC_REPORT_PRINT");

                // OnDataBinding runs last, so scripts see the fully bound form.
                FormDataBindingEventArgs e1 = new FormDataBindingEventArgs(this, myStockUpdateCost);
                myScriptObject.RunMethod("OnDataBinding", new Type[] { e1.GetType() }, new object[] { e1 });
                myStockUpdateCost.ScriptObject.RunMethod("OnDataBinding", new Type[] { e1.GetType() }, new object[] { e1 });
            }
        }

        /// <summary>
        /// Clears earlier bindings first. Windows Forms throws if a second binding is added to the
        /// same property, and this method runs again for every new document.
        /// </summary>
        private void BindingMasterData()
        {
            ControlsHelper.ClearDataBinding(this.Controls);
            this.txtEdtStockUpdateCostNo.DataBindings.Add(new Binding("EditValue", myStockUpdateCost.DataTableMaster, "DocNo"));
            this.mruEdtDescription.DataBindings.Add(new Binding("EditValue", myStockUpdateCost.DataTableMaster, "Description"));
            // The note is bound through the memo editor's rtf property rather than EditValue.
            this.memoEdtNote.DataBindings.Add(new Binding("rtf", myStockUpdateCost.DataTableMaster, "Note"));
            this.dateEdtDate.DataBindings.Add(new Binding("EditValue", myStockUpdateCost.DataTableMaster, "DocDate"));            
        }

        private void InitMRUHelper()
        {
            myMRUHelper = MRUHelper.Create(myDBSetting, 19, this.mruEdtDescription.Properties);
        }

        /// <summary>
        /// Creates one undo manager per table, so header and detail changes are undone separately.
        /// The CanUndo handlers are attached before SaveState and KeepCurrentChanges run, so the
        /// two undo controls follow every later change.
        /// </summary>
        private void InitUndoManager()
        {
            DataTable masterTable = myStockUpdateCost.DataTableMaster;
            DataTable detailTable = myStockUpdateCost.DataTableDetail;

            myMasterRecordUndo = new UndoManager(masterTable, true);
            myMasterRecordUndo.CanUndoChanged += new EventHandler(myMasterRecordUndo_CanUndoChanged);
            this.iUndoMaster.Enabled = myMasterRecordUndo.CanUndo;
            myDetailRecordUndo = new UndoManager(detailTable, false);
            myDetailRecordUndo.CanUndoChanged += new EventHandler(myDetailRecordUndo_CanUndoChanged);
            this.sbtnUndo.Enabled = myDetailRecordUndo.CanUndo;

            myMasterRecordUndo.SaveState();
            myMasterRecordUndo.KeepCurrentChanges();
            myDetailRecordUndo.SaveState();
            myDetailRecordUndo.KeepCurrentChanges();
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
        /// Row-level buttons need an editable document and at least one detail row. The Add button
        /// is governed only by SetControlState.
        /// </summary>
        private void SetDetailButtonState()
        {
            bool isView = myStockUpdateCost.Action == StockUpdateCostAction.View;
            bool hasDetailRecord = this.gridViewStockDetail.RowCount > 0;

            this.sbtnDeleteDTL.Enabled = !isView & hasDetailRecord;
            this.sbtnUp.Enabled = !isView & hasDetailRecord;
            this.sbtnDown.Enabled = !isView & hasDetailRecord;
            this.sbtnInsertBefore.Enabled = !isView & hasDetailRecord;
            this.sbtnSelectAll.Enabled = !isView & hasDetailRecord;
        }

        //Ajust for hide buttons.
        private void AdjustBottomButtons()
        {
            // Buttons are placed right to left in this array order, so Cancel ends up rightmost.
            // Hidden buttons take no space.
            Control[] buttons = new Control[] { this.sbtnCancel, this.sbtnSavePrint, this.sbtnSavePreview, this.sbtnSave, this.sbtnDelete, this.sbtnCancelDoc, this.sbtnEdit, btnPrint, btnPreview };


            // Worked example: for a panel 800 wide with visible Cancel and Save, each 75 wide,
            // Cancel is placed at 800 - 75 - 4 = 721 and Save at 721 - 75 - 4 = 642.
            int rightPos = this.panel2.Width;
            foreach (Control button in buttons)
            {
                if (button.Visible)
                {
                    rightPos -= button.Width;
                    rightPos -= 4; //padding :)
                    button.Left = rightPos;
                }
            }
        }

        /// <summary>
        /// Applies View versus New or Edit mode to the whole form. It runs again on load, after
        /// Edit, after cancel or uncancel, and on each rebind, because Action and Cancelled change
        /// then. In View mode the navigator, print, preview, Edit, cancel-document and Delete
        /// buttons show, the save buttons hide, and Cancel reads Close. In the other modes it is
        /// the reverse.
        /// </summary>
        private void SetControlState()
        {
            bool isView = myStockUpdateCost.Action == StockUpdateCostAction.View;
            // Read-only state is applied to all controls first. The individual Enabled and Visible
            // settings below then override specific buttons.
            CYDETOR.Controls.Utils.SetReadOnly(this.Controls, isView);
            this.navigator.Visible = isView;
            this.sbtnSavePreview.Enabled = myUserAuthentication.AccessRight.IsAccessible("STK_UCost_DOC_REPORT_PREVIEW");
            this.sbtnSavePrint.Enabled = myUserAuthentication.AccessRight.IsAccessible("STK_UCost_DOC_REPORT_PRINT");

            this.sbtnAddDTL.Enabled = !isView;
            this.btnPreview.Visible = isView;
            this.btnPrint.Visible = isView;
            this.sbtnItemSearch.Enabled = !isView;
            // Range set acts on selected rows, so it also needs a selection. The SelectionChanged
            // handler keeps this in step afterwards.
            this.sbtnRangeSet.Enabled = !isView && this.gridViewStockDetail.SelectedRowsCount > 0;
            this.hyperLinkEdit1.Enabled = !isView;
            this.hyperLinkEdit2.Enabled = !isView;

            SetDetailButtonState();

            sbtnEdit.Visible = isView;
            sbtnCancelDoc.Visible = isView;
            sbtnDelete.Visible = isView;

            if (isView)
            {
                this.sbtnCancel.Text = Localizer.GetString(StockUpdateCostStringId.Code_Close);
                this.sbtnSave.Visible = false;
                this.sbtnSavePreview.Visible = false;
                this.sbtnSavePrint.Visible = false;
            }
            else
            {
                this.sbtnCancel.Text = Localizer.GetString(StockUpdateCostStringId.Code_Cancel);
                this.sbtnSave.Visible = true;
                this.sbtnSavePreview.Visible = true;
                this.sbtnSavePrint.Visible = true;
            }

            lblCancelled.Visible = (myStockUpdateCost.Cancelled == true);

            // The same button both cancels and uncancels, so its caption follows the current
            // Cancelled state.
            if (myStockUpdateCost.Cancelled == true)
            {
                this.sbtnCancelDoc.Text = Localizer.GetString(StockUpdateCostStringId.Code_UncancelDocument);
            }
            else
            {
                this.sbtnCancelDoc.Text = Localizer.GetString(StockUpdateCostStringId.Code_CancelDocument);
            }

            SetWindowCaption();
        }

        /// <summary>
        /// Registered as the access right listener in Load. The update is queued with BeginInvoke,
        /// so it runs on the form's UI thread after the current message, whichever thread raised
        /// the change.
        /// </summary>
        private void InvokeAccessRightChanged()
        {
            this.BeginInvoke(new MethodInvoker(ShowDocNoFormatLookupEdit));
        }

        /// <summary>
        /// The format picker shows only while the document still carries the placeholder number
        /// &lt;&lt;New&gt;&gt; and the user may change formats. The number box itself is enabled
        /// only with the right to edit document numbers.
        /// </summary>
        private void ShowDocNoFormatLookupEdit()
        {
            if (myStockUpdateCost == null)
            {
                return;
            }

            luEdtDocNoFormat.Visible = (string)myStockUpdateCost.DocNo == "<<New>>" && myUserAuthentication.AccessRight.IsAccessible("STK_UCost_CHANGE_DOCNO_FORMAT");

            this.txtEdtStockUpdateCostNo.Enabled = myUserAuthentication.AccessRight.IsAccessible("STK_UCost_EDIT_DOCNO");
        }
        
        private void SetWindowCaption()
        {
            if (myStockUpdateCost == null)
            {
                return;
            }

            ShowDocNoFormatLookupEdit();

            string caption;
            // For an unsaved document, the caption previews the number that the selected format
            // and the document date would produce. It is rebuilt when the format changes
            // (luEdtDocNoFormat_EditValueChanged) and when the date editor validates, since that
            // event shares the number box's Validated handler.
            if ((string)myStockUpdateCost.DocNo == "<<New>>")
            {
                Document.Document document = Document.Document.CreateDocument(myDBSetting);
                caption = Localizer.GetString(StockUpdateCostStringId.Code_NextPossibleNo, document.GetDocumentNo("UT", luEdtDocNoFormat.Text, (DateTime)myStockUpdateCost.DocDate));
            }
            else
            {
                caption = Localizer.GetString(StockUpdateCostStringId.Code_StockUpdateCostDocNo, myStockUpdateCost.DocNo);
            }

            if (myStockUpdateCost.Action == StockUpdateCostAction.View)
            {
                caption = Localizer.GetString(StockUpdateCostStringId.Code_ViewStockUpdateCost) + caption;
            }
            else if (myStockUpdateCost.Action == StockUpdateCostAction.Edit)
            {
                caption = Localizer.GetString(StockUpdateCostStringId.Code_EditStockUpdateCost) + caption;
            }
            else
            {
                caption = Localizer.GetString(StockUpdateCostStringId.Code_NewStockUpdateCost) + caption;
            }

            // The result has the mode prefix and number, then the company name with remark, the
            // product name and the major.minor version. It goes through
            // FormHelper.SetUniqueWindowCaption before being used as the window text.
            caption = string.Format("{0} - {1} - {2} (Ver: {3})", caption, myStockUpdateCost.Command.GeneralSetting.CompanyProfile.CompanyNameWithRemark, OEM.GetCurrentOEM().ProductName, CYDETOR.Application.ProductVersion.GetMajorMinorProductVersion());
            this.Text = FormHelper.SetUniqueWindowCaption(caption, this);
        }
        #endregion

        /// <summary>
        /// Runs once when the form first loads. It applies the saved grid layout, restores the
        /// column editors, subscribes to access right changes for this form, initialises barcode
        /// scanning and tooltips, reapplies control state, and copies UpdateRealCost into its check
        /// box.
        /// </summary>
        private void FormStockUpdateCostEntry_Load(object sender, EventArgs e)
        {
            // The CustomizeGridLayout object is created for its effect on gridViewStockDetail
            // under this form's name; the reference is not kept.
            CustomizeGridLayout customGridControl = new CustomizeGridLayout(this.myDBSetting, this.Name, this.gridViewStockDetail);
            this.ReconnectGridColumnEdit();
            myUserAuthentication.AccessRight.AddListener(new AccessRightListenerDelegate(InvokeAccessRightChanged), this);
            scanBarcodeControl1.Initialize(myDBSetting);
            this.InitFormControls();
            this.SetControlState();
            // The check box starts from the document's UpdateRealCost. Its CheckedChanged handler
            // writes later changes back to the document.
            ckEdtUpdateToRealCost.Checked = myStockUpdateCost.UpdateRealCost;
        }

        /// <summary>
        /// Reassigns column editors after the layout step. ItemCode follows the same rule as in
        /// SetUseLookupEditToInputItemCode, and UOM always uses its lookup.
        /// </summary>
        private void ReconnectGridColumnEdit()
        {
            if (this.myUseLookupEditToInputItemCode)
            {
                this.colItemCode.ColumnEdit = this.repItemLkEdt_ItemCode;
            }
            else
            {
                this.colItemCode.ColumnEdit = null;
            }
            this.colUOM.ColumnEdit = this.repItemLkEdt_ItemUOM;
        }
        
        #region LookupEdit
        /// <summary>
        /// Builds the UOM, item and number format lookups. The item lookup is built only when
        /// lookup input is on and it has no columns yet, the same guard
        /// SetUseLookupEditToInputItemCode uses, so it is not built twice.
        /// </summary>
        private void SetupLookupEdit()
        {
            DefaultLookupEditBuilder.GetOrCreate(myDBSetting).ItemUOMLookupEditBuilder.BuildLookupEdit(this.repItemLkEdt_ItemUOM, myDBSetting);

            if (myUseLookupEditToInputItemCode)
            {
                if (this.repItemLkEdt_ItemCode.Columns.Count == 0)
                {
                    DefaultLookupEditBuilder.GetOrCreate(myDBSetting).ItemLookupEditBuilder.BuildLookupEdit(this.repItemLkEdt_ItemCode, myDBSetting);
                }
            }

            DefaultLookupEditBuilder.GetOrCreate(myDBSetting).StockUpdateCostDocNoFormatLookupEditBuilder.BuildLookupEdit(this.luEdtDocNoFormat.Properties, myDBSetting);
        }

        /// <summary>
        /// Reverse of SetupLookupEdit, called once from Dispose. The item lookup is unlinked only
        /// if it was built, which is shown by it having columns.
        /// </summary>
        private void UnlinkLookupEditEventHandlers()
        {
            DefaultLookupEditBuilder.GetOrCreate(myDBSetting).ItemUOMLookupEditBuilder.UnlinkEventHandlers(repItemLkEdt_ItemUOM);

            if (this.repItemLkEdt_ItemCode.Columns.Count > 0)
            {
                DefaultLookupEditBuilder.GetOrCreate(myDBSetting).ItemLookupEditBuilder.UnlinkEventHandlers(repItemLkEdt_ItemCode);
            }

            if (this.luEdtDocNoFormat != null)
            {
                DefaultLookupEditBuilder.GetOrCreate(myDBSetting).StockUpdateCostDocNoFormatLookupEditBuilder.UnlinkEventHandlers(this.luEdtDocNoFormat.Properties);
            }
        }

        /// <summary>
        /// Reloads data for the three lookups. A DataAccessException is shown as a message instead
        /// of being thrown, so activation and rebinding carry on.
        /// </summary>
        private void RefreshLookupEdit()
        {
            try
            {
                DefaultLookupEditBuilder.GetOrCreate(myDBSetting).ItemUOMLookupEditBuilder.Refresh(repItemLkEdt_ItemUOM);
                if (this.myUseLookupEditToInputItemCode && this.repItemLkEdt_ItemCode.Columns.Count > 0)
                {
                    DefaultLookupEditBuilder.GetOrCreate(myDBSetting).ItemLookupEditBuilder.Refresh(repItemLkEdt_ItemCode);
                }

                DefaultLookupEditBuilder.GetOrCreate(myDBSetting).StockUpdateCostDocNoFormatLookupEditBuilder.Refresh(this.luEdtDocNoFormat.Properties);
            }
            catch (DataAccessException ex)
            {
                AppMessage.ShowErrorMessage(ex.Message);               
            }
        }
        #endregion

        #region InitControls
        /// <summary>
        /// OldCost and NewCost are registered with FormControlUtil under the Cost kind before
        /// InitControls applies its settings to the whole form.
        /// </summary>
        private void InitFormControls()
        {
            FormControlUtil formControlUtil = new FormControlUtil(myDBSetting);
            formControlUtil.AddField("OldCost", "Cost");
            formControlUtil.AddField("NewCost", "Cost");
            formControlUtil.InitControls(this);

            this.sbtnAddDTL.ToolTip = Localizer.GetString(BaseStringId.FormStockAdjustment_AddDetail);
            this.sbtnInsertBefore.ToolTip = Localizer.GetString(BaseStringId.FormStockAdjustment_InsertDetailItem);
            this.sbtnDeleteDTL.ToolTip = Localizer.GetString(BaseStringId.FormStockAdjustment_DeleteDetail);
            this.sbtnUp.ToolTip = Localizer.GetString(BaseStringId.FormStockAdjustment_DetailUp);
            this.sbtnDown.ToolTip = Localizer.GetString(BaseStringId.FormStockAdjustment_DetailDown);
            this.sbtnUndo.ToolTip = Localizer.GetString(BaseStringId.FormStockAdjustment_UndoDetail);
            this.sbtnSelectAll.ToolTip = Localizer.GetString(BaseStringId.FormStockAdjustment_SelectAllDetail);
            this.sbtnRangeSet.ToolTip = Localizer.GetString(BaseStringId.FormStockAdjustment_BatchChangeDetail);
            this.sbtnItemSearch.ToolTip = Localizer.GetString(BaseStringId.FormStockAdjustment_AdvancedSearchItem);
            this.sbtnSave.ToolTip = Localizer.GetString(BaseStringId.FormStockAdjustment_Save);
            this.sbtnSavePreview.ToolTip = Localizer.GetString(BaseStringId.FormStockAdjustment_SavePreview);
            this.sbtnSavePrint.ToolTip = Localizer.GetString(BaseStringId.FormStockAdjustment_SavePrint);
            this.sbtnCancel.ToolTip = Localizer.GetString(BaseStringId.FormStockAdjustment_Cancel);
        }

        /// <summary>
        /// Subscribes to the document, so a format name the document announces is shown in the
        /// picker. UnlinkDelegate in Cleanup removes the subscription.
        /// </summary>
        private void InitDelegate()
        {
            myStockUpdateCost.SetDocNoFormatEvent += new SetDocNoFormatEventHandler(this.SetDocNoFormatName);
        }

        /// <summary>
        /// Selects docNoFormatName in the picker only if the lookup table contains it and the
        /// picker does not already show it. A table with a primary key is searched with Rows.Find.
        /// Otherwise a Select on Name is used, with quotes escaped by
        /// StringHelper.ToSingleQuoteString so a name containing an apostrophe still forms a valid
        /// filter. An unbound picker or an unknown name leaves the picker unchanged.
        /// </summary>
        private void SetDocNoFormatName(string docNoFormatName)
        {
            DataTable lkDV = (DataTable)this.luEdtDocNoFormat.Properties.DataSource;
            if (lkDV == null)
            {
                return;
            }

            if (lkDV.PrimaryKey.Length > 0)
            {
                if (lkDV.Rows.Find((object)docNoFormatName) != null && this.luEdtDocNoFormat.Text != docNoFormatName)
                {
                    // Setting EditValue raises luEdtDocNoFormat_EditValueChanged, which writes the
                    // name back to the document and rebuilds the caption.
                    this.luEdtDocNoFormat.EditValue = docNoFormatName;
                }
            }
            else
            {
                DataRow[] rows = lkDV.Select("Name = '" + StringHelper.ToSingleQuoteString(docNoFormatName) + "'");
                if (rows.Length > 0 && this.luEdtDocNoFormat.Text != docNoFormatName)
                {
                    this.luEdtDocNoFormat.EditValue = docNoFormatName;
                }
            }
        }

        private void UnlinkDelegate()
        {
            myStockUpdateCost.SetDocNoFormatEvent -= new SetDocNoFormatEventHandler(this.SetDocNoFormatName);
        }
        #endregion

        #region Gui events
        private void FocusFirstControl()
        {
            this.mruEdtDescription.Focus();
        }
        #endregion

        #region Buttons
        /// <summary>
        /// Commits any open cell edit first; if that fails validation, nothing is added. It then
        /// shows the Main tab so the new row is visible, appends a detail through the document, and
        /// selects the new row by its Seq rather than by row handle.
        /// </summary>
        private void AddNewDetail()
        {
            if (!this.EndGridEdit())
            {
                return;
            }

            if (this.tabControl1.SelectedTabPage != this.tabPageMain)
            {
                this.tabControl1.SelectedTabPage = this.tabPageMain;
            }
            StockUpdateCostDetail detail = myStockUpdateCost.AddDetail();
            CYDETOR.TelroNex.XtraUtils.GridViewUtils.SelectRowBySeq(this.gridViewStockDetail, detail.Seq);
        }

        private void btnAdd_Click(object sender, EventArgs e)
        {
            ExecuteWithPauseUndo(new MethodInvoker(AddNewDetail));
        }

        /// <summary>
        /// Needs a focused data row; a negative row handle does nothing. After the document inserts
        /// a detail before that position, the same handle is focused and made the only selected
        /// row, and focus moves to the first visible column.
        /// </summary>
        private void InsertDetailBefore()
        {
            if (!this.EndGridEdit())
            {
                return;
            }

            int currentRowHandle = this.gridViewStockDetail.FocusedRowHandle;
            if (currentRowHandle >= 0)
            {
                myStockUpdateCost.InsertDetailBefore(currentRowHandle);

                this.gridViewStockDetail.FocusedRowHandle = currentRowHandle;
                this.gridViewStockDetail.ClearSelection();
                this.gridViewStockDetail.SelectRow(currentRowHandle);

                if (this.gridViewStockDetail.VisibleColumns.Count > 0)
                {
                    this.gridViewStockDetail.FocusedColumn = this.gridViewStockDetail.VisibleColumns[0];
                }
            }
        }

        /// <summary>
        /// This is the Click handler of sbtnInsertBefore, as wired in InitializeComponent.
        /// </summary>
        private void simpleButton1_Click(object sender, EventArgs e)
        {
            ExecuteWithPauseUndo(new MethodInvoker(InsertDetailBefore));
        }

        /// <summary>
        /// Returns true when the document was saved or needed no save, and false whenever anything
        /// stops it. It refuses in View mode, commits editors, and lets pending window messages run
        /// with DoEvents. It then blocks auto-save for the duration and runs the BeforeSave scripts
        /// before writing.
        /// </summary>
        private bool Save(SaveDocumentAction saveAction)
        {
            if (myStockUpdateCost == null)
            {
                return false;
            }

            if (myStockUpdateCost.Action == StockUpdateCostAction.View)
            {
                return false;
            }

            // The disable counter also acts as a reentrancy guard. A Save started while another
            // save, a delete or a cancel is running returns false.
            if (this.IsAutoSaveDisabled())
            {
                return false;
            }

            if (!this.EndDocumentEdit())
            {
                return false;
            }
            System.Windows.Forms.Application.DoEvents();

            bool saved = false;
            this.DisableAutoSave();

            try
            {
                FormBeforeSaveEventArgs e = new FormBeforeSaveEventArgs(this, myStockUpdateCost);
                myScriptObject.RunMethod("BeforeSave", new Type[] { e.GetType() }, new object[] { e });
                myStockUpdateCost.ScriptObject.RunMethod("BeforeSave", new Type[] { e.GetType() }, new object[] { e });

                // An unmodified document skips validation and the database write, but still counts
                // as saved and still previews or prints.
                if (myStockUpdateCost.IsModified())
                {
                    // A trailing blank row is removed before validation. Blank means no item code,
                    // an empty description and both costs zero, for example a row added with
                    // Insert and left untouched. Only the last grid row is checked, so blank rows
                    // elsewhere stay.
                    if (this.gridViewStockDetail.RowCount > 0)
                    {
                        DataRow row = this.gridViewStockDetail.GetDataRow(this.gridViewStockDetail.RowCount - 1);
                        if (row != null && row["ItemCode"] == DBNull.Value && row["Description"].ToString().Length == 0 && CYDETOR.Data.Convert.ToDecimal(row["OldCost"]) == decimal.Zero && CYDETOR.Data.Convert.ToDecimal(row["NewCost"]) == decimal.Zero)
                        {
                            row.Delete();
                        }					
                    }

                    // Required user-defined field checks run over the master row and the
                    // document's valid detail rows. The tab control and grid are passed to the
                    // helper, and a failed check stops the save.
                    if (!FormHelper.ValidateUDFRequiredPropertyForItemCodeBase(myDBSetting, myStockUpdateCost.DataTableMaster, myStockUpdateCost.DataTableDetail, "UpdateCost", "UpdateCostDTL", this.tabControl1, myStockUpdateCost.GetValidDetailRows(), this.gridViewStockDetail))
                    {
                        return false;
                    }

                    // An empty detail list is saved only after the user confirms it.
                    if (this.gridViewStockDetail.RowCount == 0)
                    {
                        if (!AppMessage.ShowConfirmMessage(this, Localizer.GetString(StockUpdateCostStringId.Code_Confirm), Localizer.GetString(StockUpdateCostStringId.ConfirmMessage_NoDetailItemWasSpecified)))
                        {
                            return false;
                        }
                    }

                    // Description history entries are stored only after a successful save, so
                    // descriptions from abandoned edits are not kept.
                    myStockUpdateCost.Save();
                    this.myMRUHelper.SaveMRUItems();
                }

                if (saveAction != SaveDocumentAction.Save)
                {
                    PrintPreviewAfterSave(saveAction);
                }

                saved = true;
            }
            catch (System.Data.DBConcurrencyException)
            {
                DocumentEditHelper.HandleDBConcurrencyException(myDBSetting, "UPDATECOST", myStockUpdateCost.DocKey);
            }
            catch (AppException ae)
            {
                AppMessage.ShowErrorMessage(this, ae.Message);
            }
            finally
            {
                // The finally block also runs on the early returns inside try, so the counter
                // always returns to its value before this call.
                this.EnableAutoSave();
            }

            return saved;
        }

        /// <summary>
        /// Previews or prints the just-saved document from report data fetched by DocKey. Each path
        /// needs the report right and, for an already printed document under the printed-document
        /// policy, the printed right. Preview also lets scripts veto through AllowPreview, and
        /// stores the argument object in reportInfo.Tag, where CheckBeforePrint and
        /// CheckBeforeExport read it.
        /// </summary>
        private void PrintPreviewAfterSave(SaveDocumentAction saveAction)
        {
            ReportInfo reportInfo = new ReportInfo(Localizer.GetString(StockUpdateCostString.StockUpdateCost, myStockUpdateCost.DocNo), "STK_UCost_DOC_REPORT_PRINT", "STK_UCost_DOC_REPORT_EXPORT", "");
            reportInfo.DocType = "UT";
            reportInfo.DocKey = myStockUpdateCost.DocKey;
            reportInfo.UpdatePrintCountTableName = "UpdateCost";

            if (saveAction == SaveDocumentAction.SaveAndPreview)
            {
                if (myUserAuthentication.AccessRight.IsAccessible("STK_UCost_DOC_REPORT_PREVIEW", this) && this.CheckPrintedDocument(saveAction))
                {
                    reportInfo.CheckBeforePrintEvent += new CheckBeforeEventHandler(CheckBeforePrint);
                    reportInfo.CheckBeforeExportEvent += new CheckBeforeEventHandler(CheckBeforeExport);

                    BeforePreviewDocumentEventArgs e = new BeforePreviewDocumentEventArgs(reportInfo.EmailAndFaxInfo, reportInfo.DocKey, myDBSetting);
                    myScriptObject.RunMethod("BeforePreviewDocument", new Type[] { e.GetType() }, new object[] { e });
                    myStockUpdateCost.ScriptObject.RunMethod("BeforePreviewDocument", new Type[] { e.GetType() }, new object[] { e });
                    reportInfo.Tag = e;
                    if (e.AllowPreview)
                    {
                        ReportTool.PreviewReport("Stock Update Cost Document", myStockUpdateCost.Command.GetReportDataSource(myStockUpdateCost.DocKey), myDBSetting, true, true, myStockUpdateCost.Command.ReportOption, reportInfo);
                    }
                }
            }
            else if (saveAction == SaveDocumentAction.SaveAndPrint)
            {
                if (myUserAuthentication.AccessRight.IsAccessible("STK_UCost_DOC_REPORT_PRINT", this) && this.CheckPrintedDocument(saveAction))
                {
                    ReportTool.PrintReport("Stock Update Cost Document", myStockUpdateCost.Command.GetReportDataSource(myStockUpdateCost.DocKey), myDBSetting, true, myStockUpdateCost.Command.ReportOption, reportInfo);
                }
            }
        }
        
        /// <summary>
        /// Applies only when the printed-document policy is on and PrintCount is above zero;
        /// otherwise it returns true. Preview then needs STK_UCost_PRINTED_PREVIEW and any other
        /// action needs STK_UCost_PRINTED_PRINT, each check showing its own refusal message.
        /// </summary>
        private bool CheckPrintedDocument(SaveDocumentAction saveAction)
        {
            if (SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight && myStockUpdateCost.PrintCount > 0)
            {
                if (saveAction == SaveDocumentAction.SaveAndPreview)
                {
                    if (!myUserAuthentication.AccessRight.IsAccessible("STK_UCost_PRINTED_PREVIEW", this, Localizer.GetString(BaseStringId.YouCannotPreviewThePrintedDocument)))
                    {
                        return false;
                    }
                }
                else
                {
                    if (!myUserAuthentication.AccessRight.IsAccessible("STK_UCost_PRINTED_PRINT", this, Localizer.GetString(BaseStringId.YouCannotPrintThePrintedDocument)))
                    {
                        return false;
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// Commits editors first, so the Closing handler sees every pending change through
        /// IsModified. An invalid editor value keeps the form open.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            if (!this.EndDocumentEdit())
            {
                return;
            }
            this.Close();
        }

        /// <summary>
        /// Switching from View to Edit needs the edit right, plus the printed-edit right when the
        /// policy is on and the document was printed. The document switches first, then the
        /// OnSwitchToEditMode scripts run and the action is logged. On an AppException the message
        /// is shown and SetControlState is skipped.
        /// </summary>
        private void btnEdit_Click(object sender, EventArgs e)
        {
            if (!myUserAuthentication.AccessRight.IsAccessible("STK_UCost_EDIT", this))
            {
                return;
            }

            if (SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight && myStockUpdateCost.PrintCount > 0)
            {
                if (!myUserAuthentication.AccessRight.IsAccessible("STK_UCost_PRINTED_EDIT", this, Localizer.GetString(BaseStringId.YouCannotEditThePrintedDocument)))
                {
                    return;
                }
            }

            try
            {
                myStockUpdateCost.Edit();
                SwitchToEditMode();
                Activity.Log(myDBSetting, "UT", myStockUpdateCost.DocKey, 0, 
                    Localizer.GetString(StockUpdateCostString.EditedStockUpdateCost, myUserAuthentication.LoginUserID, myStockUpdateCost.DocNo.ToString()), "");
            }
            catch (AppException ex)
            {
                AppMessage.ShowErrorMessage(ex.Message);
                return;
            }

            // Reapplies control state, so editors unlock and the save buttons appear for Edit
            // mode.
            this.SetControlState();
        }

        private void DeleteSelectedRows()
        {
            CYDETOR.TelroNex.XtraUtils.GridViewUtils.DeleteSelectedRows(this.gridViewStockDetail);
        }

        private void sbtnDeleteDTL_Click(object sender, EventArgs e)
        {
            ExecuteWithPauseUndo(new MethodInvoker(DeleteSelectedRows));
        }

        private void MoveUp()
        {
            CYDETOR.XtraUtils.GridViewUtils.MoveUp(this.gridViewStockDetail);
        }

        private void sbtnUp_Click(object sender, EventArgs e)
        {
            ExecuteWithPauseUndo(new MethodInvoker(MoveUp));
        }

        private void MoveDown()
        {
            CYDETOR.XtraUtils.GridViewUtils.MoveDown(this.gridViewStockDetail);
        }

        private void sbtnDown_Click(object sender, EventArgs e)
        {
            ExecuteWithPauseUndo(new MethodInvoker(MoveDown));
        }

        /// <summary>
        /// Deleting needs the delete right, the printed-delete right under the same
        /// printed-document rule, and a confirmation. Auto-save is blocked while the delete runs,
        /// so a timer tick cannot write a temp copy meanwhile. On success the form closes; on a
        /// concurrency conflict or AppException it stays open.
        /// </summary>
        private void btnDelete_Click(object sender, EventArgs e)
        {
            if (!myUserAuthentication.AccessRight.IsAccessible("STK_UCost_DELETE", this))
            {
                return;
            }

            if (SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight && myStockUpdateCost.PrintCount > 0)
            {
                if (!myUserAuthentication.AccessRight.IsAccessible("STK_UCost_PRINTED_DELETE", this, Localizer.GetString(BaseStringId.YouCannotDeleteThePrintedDocument)))
                {
                    return;
                }
            }

            if (AppMessage.ShowConfirmMessage(Localizer.GetString(StockUpdateCostStringId.ConfirmMessage_DeleteStockUpdateCost, myStockUpdateCost.DocNo)))
            {
                this.DisableAutoSave();
                try
                {
                    long docKey = CYDETOR.Data.Convert.ToInt64(myStockUpdateCost.DataTableMaster.Rows[0]["DocKey"]);
                    myStockUpdateCost.Delete();
                    AppMessage.ShowMessage(this, Localizer.GetString(StockUpdateCostStringId.ShowMessage_DeleteSuccessfully));
                    // This button shows only in View mode, so the Closing handler raises no save
                    // prompt here.
                    this.Close();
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
                    this.EnableAutoSave();
                }
            }
        }
        #endregion

        #region OnFormClosing
        /// <summary>
        /// Only an editable, visible form can prompt. After editors are committed, a modified
        /// document asks to save: Yes closes only if the save succeeds, No discards, and any other
        /// answer cancels the close. A KIV-saved form skips the prompt. When closing goes ahead,
        /// the OnFormClosed scripts run and Cleanup releases resources.
        /// </summary>
        private void FormStockUpdateCostEntry_Closing(object sender, CancelEventArgs e)
        {
            if (myStockUpdateCost == null)
            {
                return;
            }

            if (myStockUpdateCost.Action != StockUpdateCostAction.View && this.Visible)
            {
                if (!mySaveInKIV)
                {
                    // An editor holding an invalid value cancels the close, so the user can
                    // correct it.
                    if (!this.EndDocumentEdit())
                    {
                        e.Cancel = true;
                        return;
                    }

                    if (myStockUpdateCost.IsModified())
                    {
                        // Brings this form to the front before the prompt, so the prompt appears
                        // over the document it asks about.
                        this.Activate();

                        DialogResult dialogResult = AppMessage.ShowConfirmSaveChangesMessage();
                        if (dialogResult == DialogResult.Yes)
                        {
                            e.Cancel = !this.Save(SaveDocumentAction.Save);
                        }
                        else if (dialogResult == DialogResult.No)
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
                FormClosedEventArgs e1 = new FormClosedEventArgs(this, myStockUpdateCost);
                myScriptObject.RunMethod("OnFormClosed", new Type[] { e1.GetType() }, new object[] { e1 });
                myStockUpdateCost.ScriptObject.RunMethod("OnFormClosed", new Type[] { e1.GetType() }, new object[] { e1 });

                Cleanup();
            }
        }

        /// <summary>
        /// Stops both timers first, so no tick runs against a document being torn down. For an
        /// editable, visible form not kept by a KIV save, the auto-saved temp copy is deleted; a
        /// failure is only logged. The document is then detached and prepared for disposal, data
        /// sources and bindings are cleared, the undo managers are unhooked and disposed, and the
        /// timers and cached search dialog are disposed.
        /// </summary>
        private void Cleanup()
        {
            this.timer1.Enabled = false;
            this.timer2.Enabled = false;
            if (this.Visible && !mySaveInKIV && myStockUpdateCost.Action != StockUpdateCostAction.View)
            {
                try
                {
                    this.DeleteTempDocument();
                }
                catch (Exception ex)
                {
                    StandardExceptionHandler.WriteExceptionToErrorLog(ex);
                }
            }
            // Cleanup
            if (myStockUpdateCost != null)
            {
                this.UnlinkDelegate();
                myStockUpdateCost.PrepareForDispose();
                // From here myStockUpdateCost is null, and any handler that runs afterwards finds
                // no document.
                myStockUpdateCost = null;
            }
            this.myGridControl.DataSource = null;
            ControlsHelper.ClearAllDataBinding(this.Controls);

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

            if (timer1 != null)
            {
                timer1.Dispose();
            }

            if (timer2 != null)
            {
                timer2.Dispose();
            }

            if (myFormItemSearch != null)
            {
                myFormItemSearch.Dispose();
                myFormItemSearch = null;
            }
        }
        #endregion

        /// <summary>
        /// Each toggle is saved at once under the same setting name the constructor reads.
        /// </summary>
        private void chkedtNextRecord_CheckedChanged(object sender, EventArgs e)
        {
            StockUpdateCostKeepAfterSave keepSetting = new StockUpdateCostKeepAfterSave();
            keepSetting.CheckKeepAfterSave = this.chkedtNextRecord.Checked;
            PersistenceUtil.SaveUserSetting(keepSetting, "StockUpdateCostCondition.setting");
        }

        #region Functional Key
        /// <summary>
        /// KeyPreview is on, so the form sees these keys before the focused control. In editable
        /// modes: Insert adds a row; F3, F8 and F7 save, save and preview, and save and print; F9
        /// opens item search; F12 runs range set; F6 toggles focus. Ctrl+Alt+A selects all rows,
        /// Alt+Shift+Up and Down move rows, and Ctrl+Delete, Ctrl+Insert and Ctrl+Z delete, insert
        /// before and undo. In View mode, F2 edits, F8 previews, F7 prints and Delete deletes.
        /// </summary>
        private void FormStockUpdateCostEntry_KeyDown(object sender, KeyEventArgs e)
        {
            if (myStockUpdateCost == null)
            {
                return;
            }

            // Checked before the mode branch, so Ctrl+Shift+M (grid) and Ctrl+Shift+N (note) also
            // work in View mode. Any other Ctrl+Shift key does nothing here.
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

                if (e.KeyCode == Keys.N)
                {
                    if (this.tabControl1.SelectedTabPage != this.tabPageNote)
                    {
                        this.tabControl1.SelectedTabPage = this.tabPageNote;
                    }
                    this.memoEdtNote.Focus();
                    e.Handled = true;
                    return;
                }

            }
            else if (myStockUpdateCost.Action != StockUpdateCostAction.View)
            {
                if (!e.Shift && !e.Control && !e.Alt)
                {
                    if (e.KeyCode == Keys.Insert)
                    {
                        // Calls AddNewDetail directly, not through the Add button's Click handler.
                        AddNewDetail();
                        myGridControl.Focus();
                        e.Handled = true;
                        return;
                    }

                    if (e.KeyCode == Keys.F3)
                    {
                        // PerformClick raises the button's Click, so the same save handler runs as
                        // for a mouse click, with its own checks.
                        this.sbtnSave.PerformClick();
                        e.Handled = true;
                        return;
                    }

                    if (e.KeyCode == Keys.F8)
                    {
                        this.sbtnSavePreview.PerformClick();
                        e.Handled = true;
                        return;
                    }

                    if (e.KeyCode == Keys.F7)
                    {
                        this.sbtnSavePrint.PerformClick();
                        e.Handled = true;
                        return;
                    }

                    if (e.KeyCode == Keys.F9 && this.sbtnItemSearch.Enabled)
                    {
                        this.sbtnItemSearch.PerformClick();
                        e.Handled = true;
                        return;
                    }

                    if (e.KeyCode == Keys.F12 && this.sbtnRangeSet.Enabled)
                    {
                        this.sbtnRangeSet.PerformClick();
                        e.Handled = true;
                        return;
                    }

                    // Walks up from the focused control to find an enclosing tab page. Outside any
                    // tab page, in the header, focus goes to the grid or the memo, whichever tab
                    // is selected. Inside a tab page, focus goes back to the description.
                    if (e.KeyCode == Keys.F6)
                    {
                        Control activeControl = this.ActiveControl;
                        while (activeControl != null && !(activeControl is DevExpress.XtraTab.XtraTabPage))
                        {
                            activeControl = activeControl.Parent;
                        }
                        if (activeControl == null)
                        {
                            if (this.tabControl1.SelectedTabPage == this.tabPageMain)
                            {
                                if (this.myGridControl.CanFocus)
                                {
                                    this.myGridControl.Focus();
                                }
                            }
                            else  
                            {
                                if (this.memoEdtNote.CanFocus)
                                {
                                    this.memoEdtNote.Focus();
                                }
                            }
                        }
                        else
                        {
                            if (this.mruEdtDescription.CanFocus)
                            {
                                this.mruEdtDescription.Focus();
                            }
                        }
                    }
                }

                else if (e.Control && e.Alt)
                {
                    if (e.KeyCode == Keys.A)
                    {                        
                        this.gridViewStockDetail.SelectAll();
                        myGridControl.Focus();
                        e.Handled = true;
                        return;
                    }
                }

                else if (e.Alt && e.Shift)
                {
                    // When the move button is disabled, the handler returns without setting
                    // Handled, so the key still reaches the focused control.
                    if (e.KeyCode == Keys.Up)
                    {
                        if (this.sbtnUp.Enabled)
                        {
                            this.sbtnUp.PerformClick();
                            e.Handled = true;
                        }
                        return;
                    }
                    else if (e.KeyCode == Keys.Down)
                    {
                        if (this.sbtnDown.Enabled)
                        {
                            this.sbtnDown.PerformClick();
                            e.Handled = true;
                        }
                        return;
                    }
                }

                else if (e.Control)
                {
                    if (e.KeyCode == Keys.Delete && this.sbtnDeleteDTL.Enabled)
                    {
                        this.sbtnDeleteDTL.PerformClick();
                        e.Handled = true;
                        return;
                    }

                    if (e.KeyCode == Keys.Insert)
                    {
                        InsertDetailBefore();
                        myGridControl.Focus();
                        e.Handled = true;
                        return;
                    }

                    if (e.KeyCode == Keys.Z && this.sbtnUndo.Enabled)
                    {
                        this.sbtnUndo.PerformClick();
                        e.Handled = true;
                        return;
                    }
                }
            }
            else
            {
                if (e.KeyCode == Keys.F2 && this.sbtnEdit.Enabled)
                {
                    this.sbtnEdit.PerformClick();
                    e.Handled = true;
                    return;
                }

                if (e.KeyCode == Keys.F8 && this.btnPreview.Enabled)
                {
                    this.btnPreview.PerformClick();
                    e.Handled = true;
                    return;
                }

                if (e.KeyCode == Keys.F7 && this.btnPrint.Enabled)
                {                   
                    this.btnPrint.PerformClick();
                    e.Handled = true;
                    return;
                }

                // In View mode, Delete removes the whole document through the Delete button, with
                // its rights checks and confirmation.
                if (e.KeyCode == Keys.Delete && this.sbtnDelete.Enabled)
                {
                    this.sbtnDelete.PerformClick();
                    e.Handled = true;
                }
            }
        }
        #endregion

        private void FormStockUpdateCostEntry_Activated(object sender, EventArgs e)
        {
            if (this.mySkipExecuteFormActivated)
            {
                return;
            }

            // Rereads the item code input setting on every activation, so a change made in another
            // window applies here.
            this.SetUseLookupEditToInputItemCode();
            // After the form has been deactivated once, activation only refreshes the lookups and
            // leaves focus where it was. Only the first activation focuses the description.
            if (myHasDeactivated)
            {
                this.RefreshLookupEdit();
                return;
            }

            this.FocusFirstControl();
        }

        #region Cancel Functions
        /// <summary>
        /// Cancel the document, or uncancel it when it is already cancelled.
        /// </summary>
        private void btnCancelDoc_Click(object sender, EventArgs e)
        {
            // Requires the cancel right and, for a printed document under the policy, the
            // printed-cancel right. The same rights cover uncancelling.
            if (!myUserAuthentication.AccessRight.IsAccessible("STK_UCost_CANCEL", this))
            {
                return;
            }

            if (SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight && myStockUpdateCost.PrintCount > 0)
            {
                if (!myUserAuthentication.AccessRight.IsAccessible("STK_UCost_PRINTED_CANCEL", this, Localizer.GetString(BaseStringId.YouCannotCancelThePrintedDocument)))
                {
                    return;
                }
            }

            string message;
            // Both the confirmation text and the action follow the current Cancelled state.
            if (myStockUpdateCost.Cancelled)
            {
                message = Localizer.GetString(StockUpdateCostStringId.ConfirmMessage_UncancelStockUpdateCostAction, myStockUpdateCost.DocNo);                
            }
            else
            {
                message = Localizer.GetString(StockUpdateCostStringId.ConfirmMessage_CancelStockUpdateCostAction, myStockUpdateCost.DocNo);
            }

            if (AppMessage.ShowConfirmMessage(message))
            {
                // Auto-save is blocked during the status change, as in delete. SetControlState
                // afterwards updates the Cancelled label and the button caption.
                this.DisableAutoSave();
                try
                {
                    if (myStockUpdateCost.Cancelled)
                    {
                        myStockUpdateCost.UncancelDocument(myUserAuthentication.LoginUserID);
                        Activity.Log(myDBSetting, "UT", myStockUpdateCost.DocKey, 0, 
                            Localizer.GetString(StockUpdateCostString.UncancelStockUpdateCost, myUserAuthentication.LoginUserID, myStockUpdateCost.DocNo.ToString()), "");
                    }
                    else
                    {
                        myStockUpdateCost.CancelDocument(myUserAuthentication.LoginUserID);
                        Activity.Log(myDBSetting, "UT", myStockUpdateCost.DocKey, 0, 
                            Localizer.GetString(StockUpdateCostString.CancelStockUpdateCost, myUserAuthentication.LoginUserID, myStockUpdateCost.DocNo.ToString()), "");
                    }

                    this.SetControlState();
                }
                catch (System.Data.DBConcurrencyException)
                {
                    DocumentEditHelper.HandleDBConcurrencyException(myDBSetting, "UPDATECOST", myStockUpdateCost.DocKey);
                }
                catch (AppException ex)
                {
                    AppMessage.ShowErrorMessage(this, ex.Message);
                }
                finally
                {
                    this.EnableAutoSave();
                }
            }
        }
        #endregion

        #region ItemSearch
        /// <summary>
        /// Stops the idle timer so the cached dialog is not disposed while in use, then shows it
        /// modally. On OK, each result becomes a new detail with its item code and UOM. The
        /// description and the cost, stored as OldCost, are copied when present. The document's
        /// OnRecalculateDetail script runs for each row. The timer restarts afterwards, so the
        /// dialog is freed 300000 ms (five minutes) after the last search unless another search
        /// stops the timer first.
        /// </summary>
        private void ItemSearch()
        {
            timer2.Stop();

            if (myFormItemSearch == null)
            {
                myFormItemSearch = new FormItemSearch(myDBSetting, Item.Action.Find);
            }

            myFormItemSearch.ShowDialog(this);
            if (myFormItemSearch.DialogResult == DialogResult.OK)
            {
                int newSeq = -1;

                gridViewStockDetail.BeginUpdate();

                // BeginLoadDetailData and EndLoadDetailData bracket the bulk add, and the finally
                // block ends both this and the grid update even if a row throws.
                myStockUpdateCost.BeginLoadDetailData();

                try
                {

                    foreach (StockItemListElement element in myFormItemSearch.ResultList)
                    {
                        StockUpdateCostDetail detail = myStockUpdateCost.AddDetail();
                        detail.ItemCode = element.ItemCode;
                        detail.UOM = element.UOM;

                        if (element.Description != DBNull.Value)
                        {
                            detail.Description = (DBString)element.Description.ToString();
                        }

                        if (element.Cost != DBNull.Value)
                        {
                            detail.OldCost = element.Cost;
                        }

                        StockUpdateCostRecalculateDetailEventArgs ev = new StockUpdateCostRecalculateDetailEventArgs(myDBSetting, detail.Row);
                        myStockUpdateCost.ScriptObject.RunMethod("OnRecalculateDetail", new Type[] { ev.GetType() }, new object[] { ev });                        
                        newSeq = detail.Seq;
                    }
                }
                finally
                {

                    myStockUpdateCost.EndLoadDetailData();

                    gridViewStockDetail.EndUpdate();
                }

                // newSeq stays -1 when the result list is empty, so no row is selected.
                if (newSeq > -1)
                {
                    CYDETOR.TelroNex.XtraUtils.GridViewUtils.SelectRowBySeq(this.gridViewStockDetail, newSeq); 

                }
            }

            timer2.Start();
        }

        private void sbtnItemSearch_Click(object sender, EventArgs e)
        {
            this.ExecuteWithPauseUndo(new MethodInvoker(ItemSearch));
        }
        #endregion

        #region Utils
        /// <summary>
        /// Commits the focused grid view's pending cell and row. It returns false when there is no
        /// document, when the active editor fails validation, when UpdateCurrentRow refuses the
        /// row, or on any exception. View mode and having no focused view count as success.
        /// </summary>
        private bool EndGridEdit()
        {
            if (myStockUpdateCost == null)
            {
                return false;
            }

            if (myStockUpdateCost.Action == StockUpdateCostAction.View)
            {
                return true;
            }

            if (myGridControl.FocusedView != null)
            {
                DevExpress.XtraGrid.Views.Base.BaseView currentView = myGridControl.FocusedView;
                try
                {
                    if (currentView.IsEditing)
                    {
                        // ValidateEditor raises the view's ValidatingEditor event, so the typed
                        // item code check runs before the editor closes.
                        if (!currentView.ValidateEditor())
                        {
                            return false;
                        }
                        else
                        {
                            currentView.CloseEditor();
                        }
                    }

                    return currentView.UpdateCurrentRow();
                }
                catch
                {
                    return false;
                }
            }
            else
            {
                return true;
            }
        }

        /// <summary>
        /// Commits the whole document. It validates the editor enclosing the focused control,
        /// requires the last date validation to have passed, pushes bound header values into the
        /// master table, and finishes with EndGridEdit. For example, a description typed but not
        /// yet left reaches DataTableMaster only through the EndCurrentEdit step here.
        /// </summary>
        private bool EndDocumentEdit()
        {
            if (myStockUpdateCost == null)
            {
                return false;
            }

            if (myStockUpdateCost.Action == StockUpdateCostAction.View)
            {
                return true;
            }

            Control c = this.ActiveControl;
            // The focused control can be an inner part of an editor, so the loop walks up to the
            // BaseEdit that contains it.
            while (c != null && !(c is DevExpress.XtraEditors.BaseEdit))
            {
                c = c.Parent;
            }

            if (c is DevExpress.XtraEditors.BaseEdit && !((c as DevExpress.XtraEditors.BaseEdit).DoValidate()))
            {
                return false;
            }
			
            // Set by dateEdtDate_Validating. A rejected date blocks here even after focus has left
            // the date editor.
            if (!myLastValidationSuccess)
            {
                return false;
            }

            // EndCurrentEdit writes the editors' values into the bound master row, and Refresh
            // then repaints the bound controls from the table.
            CurrencyManager cm = (CurrencyManager)this.BindingContext[myStockUpdateCost.DataTableMaster];
            if (cm != null)
            {
                cm.EndCurrentEdit();
                cm.Refresh();
            }

            return this.EndGridEdit();
        }
        #endregion

        #region Copy, Paste from document and clipboard

        /// <summary>
        /// Serialises the selected rows as XML including the schema. It returns an empty string
        /// when no data set is built.
        /// </summary>
        private string GetSelectedDetailsXml()
        {
            DataSet ds = this.GetSelectedDetailsDataSet();

            if (ds != null)
            {
                StringWriter sw = new StringWriter();
                ds.WriteXml(sw, XmlWriteMode.WriteSchema);
                return sw.ToString();
            }

            return "";
        }

        /// <summary>
        /// Builds a data set with the document's schema that holds only the selected detail rows,
        /// leaving the master table empty. Tables[1] is used as the detail table. Handles with no
        /// data row behind them are skipped.
        /// </summary>
        private DataSet GetSelectedDetailsDataSet()
        {
            int[] rowHandles = this.gridViewStockDetail.GetSelectedRows();
            if (rowHandles == null)
            {
                return null;
            }

            // DataSet.Clone copies the structure only, without rows.
            DataSet ds = myStockUpdateCost.StockUpdateCostDataSet.Clone();
            DataTable destDetail = ds.Tables[1];
            for (int i = 0; i < rowHandles.Length; i++)
            {
                DataRow row = gridViewStockDetail.GetDataRow(rowHandles[i]);
                if (row != null)
                {
                    // ImportRow copies the row's values and its row state into the new table.
                    destDetail.ImportRow(row);
                }
            }

            return ds;
        }

        /// <summary>
        /// A mouse press on the header panel starts a drag of the whole document's data set,
        /// passing true as the carrier's second argument, while grid drags pass false.
        /// </summary>
        private void panelHeader_MouseDown(object sender, MouseEventArgs e)
        {
            if (!this.EndDocumentEdit())
            {
                return;
            }

            myLastDragDataSet = myStockUpdateCost.StockUpdateCostDataSet;
            this.DoDragDrop(new CYDETOR.TelroNex.DragDrop.DocumentCarrier(myLastDragDataSet, true), DragDropEffects.Copy);
        }

        /// <summary>
        /// Only a press that lands on a data row arms dragging. Presses on headers or empty space
        /// do not.
        /// </summary>
        private void gridViewStockDetail_MouseDown(object sender, MouseEventArgs e)
        {
            DevExpress.XtraGrid.Views.Grid.ViewInfo.GridHitInfo hI = this.gridViewStockDetail.CalcHitInfo(new Point(e.X, e.Y));

            if (hI.InRow) myCanDrag = true;
        }

        private void gridViewStockDetail_MouseUp(object sender, MouseEventArgs e)
        {
            myCanDrag = false;
        }

        /// <summary>
        /// Runs while the left button is held after arming. With no selected rows the whole
        /// document's data set is dragged; otherwise only the selected details are. EndDocumentEdit
        /// runs first, so the dragged data includes pending edits.
        /// </summary>
        private void gridViewStockDetail_MouseMove(object sender, MouseEventArgs e)
        {
            if ((e.Button & MouseButtons.Left) == MouseButtons.Left && this.myCanDrag)
            {
                if (!this.EndDocumentEdit())
                {
                    return;
                }

                if (this.gridViewStockDetail.SelectedRowsCount == 0)
                {
                    myLastDragDataSet = myStockUpdateCost.StockUpdateCostDataSet;
                }
                else
                {
                    myLastDragDataSet = GetSelectedDetailsDataSet();
                }

                if (myLastDragDataSet != null)
                {
                    this.DoDragDrop(new CYDETOR.TelroNex.DragDrop.DocumentCarrier(myLastDragDataSet, false), DragDropEffects.Copy);
                }
            }
        }

        /// <summary>
        /// Opening a cell editor disarms dragging, so selecting text with the mouse inside the cell
        /// does not start a drag.
        /// </summary>
        private void gridViewStockDetail_ShowingEditor(object sender, CancelEventArgs e)
        {
            this.myCanDrag = false;
        }

        /// <summary>
        /// Accepts only DocumentCarrier data, and never in View mode. Anything else shows the
        /// no-drop cursor.
        /// </summary>
        private void FormStockUpdateCostEntry_DragOver(object sender, DragEventArgs e)
        {
            if (myStockUpdateCost.Action == StockUpdateCostAction.View)
            {
                e.Effect = DragDropEffects.None;
                return;
            }

            if (e.Data.GetDataPresent(typeof(CYDETOR.TelroNex.DragDrop.DocumentCarrier)))
            {
                e.Effect = DragDropEffects.Copy;
            }
            else
            {
                e.Effect = DragDropEffects.None;
            }
        }

        /// <summary>
        /// Called through ExecuteWithPauseUndo. Grid updates are suspended during the import and
        /// resumed in finally, even if the import throws.
        /// </summary>
        private void Drop()
        {
            this.gridViewStockDetail.BeginUpdate();
            try
            {
                myStockUpdateCost.ImportFromDataSet(myDropDocCarrier.CarriedDataSet, myDropDocCarrier.AcceptWholeDocument);
            }
            finally
            {
                this.gridViewStockDetail.EndUpdate();
            }
        }

        private void FormStockUpdateCostEntry_DragDrop(object sender, DragEventArgs e)
        {
            if (e.Data.GetDataPresent(typeof(CYDETOR.TelroNex.DragDrop.DocumentCarrier)))
            {
                myDropDocCarrier = (CYDETOR.TelroNex.DragDrop.DocumentCarrier)e.Data.GetData(typeof(CYDETOR.TelroNex.DragDrop.DocumentCarrier));
                // Reference comparison with the last data set this form dragged. Releasing a drag
                // on the form it started from imports nothing.
                if (myLastDragDataSet != myDropDocCarrier.CarriedDataSet)
                {
                    ExecuteWithPauseUndo(new MethodInvoker(Drop));
                }
            }
        }

        /// <summary>
        /// Menu items are enabled when the menu opens rather than kept in step. Copying selected
        /// details needs a selection; the pastes and the KIV save need an editable document.
        /// </summary>
        private void barSubItem1_Popup(object sender, EventArgs e)
        {
            barItemCopySelectedDetails.Enabled = this.gridViewStockDetail.SelectedRowsCount > 0;

            barItemPasteItemDetailOnly.Enabled = !(myStockUpdateCost.Action == StockUpdateCostAction.View);
            barItemPasteWholeDocument.Enabled = !(myStockUpdateCost.Action == StockUpdateCostAction.View);
            barBtnSaveInKIV.Enabled = !(myStockUpdateCost.Action == StockUpdateCostAction.View);
        }

        /// <summary>
        /// Commits edits first, so the XML copy holds what is on screen.
        /// </summary>
        private void barItemCopyWholeDocument_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (!this.EndDocumentEdit())
            {
                return;
            }

            ClipboardHelper.SetDataObject(myStockUpdateCost.ExportAsXml());
        }

        private void barItemCopySelectedDetails_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (!this.EndGridEdit())
            {
                return;
            }

            ClipboardHelper.SetDataObject(this.GetSelectedDetailsXml());
        }

        /// <summary>
        /// Reads Unicode text from the clipboard and first imports it as XML. If XML parsing throws
        /// XmlException, it retries the text as tab-delimited data. wholeDocument goes to both
        /// importers. A failure to read the clipboard is reported with a try-again hint, and
        /// clipboard content without Unicode text is ignored.
        /// </summary>
        private void PasteFromClipboard(bool wholeDocument)
        {
            IDataObject ido;

            try
            {
                ido = Clipboard.GetDataObject();
            }
            catch (Exception ex)
            {
                AppMessage.ShowErrorMessage(this, ex.Message + Localizer.GetString(StockUpdateCostStringId.ErrorMessage_TryAgain));
                return;
            }

            if (ido.GetDataPresent(DataFormats.UnicodeText))
            {
                string str = (string)ido.GetData(DataFormats.UnicodeText);

                this.gridViewStockDetail.BeginUpdate();

                try
                {
                    myStockUpdateCost.ImportFromXml(str, wholeDocument);
                }
                catch (XmlException)
                {
                    try
                    {
                        // False from the text importer means the text could not be read in that
                        // format, so the user gets an invalid format message. A
                        // DataAccessException from it is shown as an error.
                        if (!myStockUpdateCost.ImportFromTabDelimitedText(str, wholeDocument))
                        {
                            AppMessage.ShowMessage(this, Localizer.GetString(StockUpdateCostStringId.ShowMessage_InvalidTextFormat));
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

        /// <summary>
        /// A whole-document paste commits header edits first. The detail-only paste further down
        /// commits only the grid.
        /// </summary>
        private void barItemPasteWholeDocument_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (!this.EndDocumentEdit())
            {
                return;
            }

            ExecuteWithPauseUndo(new MethodInvoker(PasteWholeDocument));
        }

        private void PasteItemDetailOnly()
        {
            this.PasteFromClipboard(false);
        }

        private void barItemPasteItemDetailOnly_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (!this.EndGridEdit())
            {
                return;
            }

            ExecuteWithPauseUndo(new MethodInvoker(PasteItemDetailOnly));
        }

        private void barSubItem2_Popup(object sender, EventArgs e)
        {
            barItemCopyFrom.Enabled = !(myStockUpdateCost.Action == StockUpdateCostAction.View);
        }

        /// <summary>
        /// Only the first selected document of the search is used. It is loaded through
        /// Command.Edit and its full data set is imported with the whole-document flag set. The
        /// AfterCopyFromOtherDocument scripts then run with both documents.
        /// </summary>
        private void CopyFromStock()
        {

            using (FormStockUpdateCostSearch formStockUpdateCostSearch = new FormStockUpdateCostSearch(myStockUpdateCost.Command, myDBSetting, "Copy from other Stock Update Cost", false))
            {
                if (formStockUpdateCostSearch.ShowDialog(this) == DialogResult.OK)
                {
                    long docKey = formStockUpdateCostSearch.SelectedDocKeys[0];
                    StockUpdateCost otherStockUpdateCost = myStockUpdateCost.Command.Edit(docKey);
                    myStockUpdateCost.ImportFromDataSet(otherStockUpdateCost.StockUpdateCostDataSet, true);

                    AfterCopyFromOtherDocumentEventArgs e = new AfterCopyFromOtherDocumentEventArgs(myStockUpdateCost, otherStockUpdateCost);
                    myScriptObject.RunMethod("AfterCopyFromOtherDocument", new Type[] { e.GetType() }, new object[] { e });
                    myStockUpdateCost.ScriptObject.RunMethod("AfterCopyFromOtherDocument", new Type[] { e.GetType() }, new object[] { e });
                }
            }
        }

        private void barItemCopyFrom_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (!this.EndDocumentEdit())
            {
                return;
            }

            ExecuteWithPauseUndo(new MethodInvoker(CopyFromStock));
        }

        /// <summary>
        /// Needs the new-document right. A new document receives this document's full data set, the
        /// AfterCopyToNewDocument scripts run with both documents, and the copy opens in its own
        /// entry form while this one stays open.
        /// </summary>
        private void barItemCopyTo_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (!this.EndDocumentEdit())
            {
                return;
            }

            try
            {
                if (!myUserAuthentication.AccessRight.IsAccessible("STK_UCost_NEW", true))
                {
                    return;
                }

                StockUpdateCost newStockUpdateCost = myStockUpdateCost.Command.AddNew();
                if (newStockUpdateCost != null)
                {
                    newStockUpdateCost.ImportFromDataSet(myStockUpdateCost.StockUpdateCostDataSet, true);

                    AfterCopyToNewDocumentEventArgs e1 = new AfterCopyToNewDocumentEventArgs(newStockUpdateCost, myStockUpdateCost);
                    myScriptObject.RunMethod("AfterCopyToNewDocument", new Type[] { e1.GetType() }, new object[] { e1 });
                    myStockUpdateCost.ScriptObject.RunMethod("AfterCopyToNewDocument", new Type[] { e1.GetType() }, new object[] { e1 });

                    FormStockUpdateCostCmd.StartEntryForm(newStockUpdateCost);
                }
            }
            catch (AppException ex)
            {
                AppMessage.ShowErrorMessage(ex.Message);
            }
        }
        #endregion

        /// <summary>
        /// A focus change refilters the UOM lookup to the focused row's item and refreshes the row
        /// buttons.
        /// </summary>
        private void gridViewStockDetail_FocusedRowChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs e)
        {
            this.FilterItemUOM();
            SetDetailButtonState();
        }

        private void gridViewStockDetail_FocusedColumnChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedColumnChangedEventArgs e)
        {
            this.FilterItemUOM();
        }

        /// <summary>
        /// ItemCode and UOM cells show the stored value as text rather than a lookup's display
        /// text.
        /// </summary>
        private void gridViewStockDetail_CustomDrawCell(object sender, DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventArgs e)
        {
            DataRow currentRow = this.gridViewStockDetail.GetDataRow(e.RowHandle);
            if (currentRow != null)
            {
                string[] columnList = new string[] { "ItemCode", "UOM" };
                foreach (string columnName in columnList)
                {
                    if (e.Column.FieldName == columnName)
                    {
                        e.DisplayText = currentRow[columnName].ToString();
                    }
                }
            }
        }


        #region SelectionChanged

        /// <summary>
        /// Keeps the range set button in step with the selection between full SetControlState runs.
        /// </summary>
        private void gridViewStockDetail_SelectionChanged(object sender, DevExpress.Data.SelectionChangedEventArgs e)
        {
            if (myStockUpdateCost == null)
            {
                return;
            }

            bool isView = myStockUpdateCost.Action == StockUpdateCostAction.View;
            this.sbtnRangeSet.Enabled = !isView && this.gridViewStockDetail.SelectedRowsCount > 0;
        }
        #endregion

        private void gridViewStockDetail_CustomDrawEmptyForeground(object sender, DevExpress.XtraGrid.Views.Base.CustomDrawEventArgs e)
        {
            CYDETOR.TelroNex.XtraUtils.GridViewUtils.DefaultDrawEmptyForeground(e, Localizer.GetString(StockUpdateCostStringId.Code_StockUpdateCost));
        }
        #region Undo/Restore/SelectAll
        /// <summary>
        /// Reverts the master table one step; the wait cursor is restored in finally.
        /// </summary>
        private void iUndoMaster_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (myStockUpdateCost.Action == StockUpdateCostAction.View)
            {
                return;
            }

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

        /// <summary>
        /// Grid updates are suspended while the detail table reverts, then resumed.
        /// </summary>
        private void sbtnUndo_Click(object sender, EventArgs e)
        {
            if (myStockUpdateCost.Action == StockUpdateCostAction.View)
            {
                return;
            }

            Cursor currentCursor = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                this.gridViewStockDetail.BeginUpdate();
                myDetailRecordUndo.Undo();
                this.gridViewStockDetail.EndUpdate();
            }
            finally
            {
                Cursor.Current = currentCursor;
            }
        }

        private void sbtnSelectAll_Click(object sender, EventArgs e)
        {
            this.gridViewStockDetail.SelectAll();
            this.myGridControl.Focus();
        }

        private void RangeSet()
        {
            FormStockUpdateCostRangeSet.RangeSet(this, this.gridViewStockDetail, myDBSetting);
        }
        #endregion

        private void sbtnRangeSet_Click(object sender, EventArgs e)
        {
            ExecuteWithPauseUndo(new MethodInvoker(RangeSet));
        }

        private void iEditMRU_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            myMRUHelper.EditMRUItems();
        }

        /// <summary>
        /// Runs sDelegate as one undo step. Capture pauses on both managers, the action runs, then
        /// capture resumes and one state is saved on each manager. A DataAccessException from the
        /// action is shown instead of thrown; other exceptions propagate after the finally restores
        /// capture and the cursor.
        /// </summary>
        private void ExecuteWithPauseUndo(MethodInvoker sDelegate)
        {
            Cursor currentCursor = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;
            if (myMasterRecordUndo != null)
            {
                myMasterRecordUndo.PauseCapture();
            }
            if (myDetailRecordUndo != null)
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
                if (myMasterRecordUndo != null)
                {
                    myMasterRecordUndo.ResumeCapture();
                    // A manager that still reports paused after ResumeCapture does not save a
                    // state here.
                    if (!myMasterRecordUndo.IsPauseCapture())
                    {
                        myMasterRecordUndo.SaveState();
                    }
                }
                if (myDetailRecordUndo != null)
                {
                    myDetailRecordUndo.ResumeCapture();
                    if (!myDetailRecordUndo.IsPauseCapture())
                    {
                        myDetailRecordUndo.SaveState();
                    }
                }
                Cursor.Current = currentCursor;
            }
        }

        /// <summary>
        /// After a pick from the popup, the cell is committed at once, so the row updates without
        /// leaving the cell. Typed changes are not committed here.
        /// </summary>
        private void repositoryItemLookUpEditItem_EditValueChanged(object sender, EventArgs e)
        {
            if (myItemCodeFromPopup)
            {
                this.EndGridEdit();
                myItemCodeFromPopup = false;
            }
        }

        /// <summary>
        /// The picker's text, which is the format name, is copied to the document, and the caption
        /// recomputes the next possible number with it.
        /// </summary>
        private void luEdtDocNoFormat_EditValueChanged(object sender, EventArgs e)
        {
            if (myStockUpdateCost != null)
            {
                myStockUpdateCost.DocNoFormatName = this.luEdtDocNoFormat.Text;
            }

            SetWindowCaption();
        }

        /// <summary>
        /// Sets NewCost for one detail row from the costing helpers, using the row's item and UOM,
        /// the user's main location, the document date and a quantity of 1. Rows without an item
        /// are left alone. A newly added row uses GetNewUTDCost. A saved row (modified or
        /// unchanged) uses GetEditUTDCost with its FIFO cost looked up by DtlKey and its original
        /// NewCost. Other row states get no result and stay unchanged.
        /// </summary>
        private void UpdateUnitCost(DataRow currentRow)
        {
            if (currentRow["ItemCode"] == DBNull.Value)
            {
                return;
            }

            decimal accQty = 1;
            UTDCosting utdCosting = UTDCosting.Create(myDBSetting);
            ComputedCost computeCost = null;
            UTDCostHelper utdCostHelper = UTDCostHelper.Create(myDBSetting, currentRow["ItemCode"].ToString(), currentRow["UOM"].ToString(), myUserAuthentication.MainLocation, DBNull.Value, (DateTime)myStockUpdateCost.DocDate);
            if (currentRow.RowState == DataRowState.Added)
            {
                computeCost = utdCosting.GetNewUTDCost(utdCostHelper, accQty, false);
            }
            else if (currentRow.RowState == DataRowState.Modified ||
                     currentRow.RowState == DataRowState.Unchanged)
            {
                FIFOCost fifoCost = StockCosting.Create(myDBSetting).GetFIFOCostForDtlKey(CYDETOR.Data.Convert.ToInt64(currentRow["DtlKey"]));
                computeCost = utdCosting.GetEditUTDCost(utdCostHelper, accQty, accQty, CYDETOR.Data.Convert.ToDecimal(currentRow["NewCost", DataRowVersion.Original]), fifoCost, false);
            }

            if (computeCost != null)
            {
                // Worked example: with accQty 1, a computed TotalCost of -12.50 stores NewCost
                // 12.50, because the sign of TotalCost is flipped before dividing.
                currentRow["NewCost"] = -computeCost.TotalCost / accQty;
                currentRow.EndEdit();
            }
        }

        /// <summary>
        /// Only an accepted popup close marks the next value change as a pick. A cancelled popup
        /// leaves the flag clear.
        /// </summary>
        private void repositoryItemLookUpEditItem_CloseUp(object sender, DevExpress.XtraEditors.Controls.CloseUpEventArgs e)
        {
            if (e.AcceptValue)
            {
                this.myItemCodeFromPopup = true;
            }
        }

        private void ckEdtUpdateToRealCost_CheckedChanged(object sender, EventArgs e)
        {
            myStockUpdateCost.UpdateRealCost = ckEdtUpdateToRealCost.Checked;
        }

        /// <summary>
        /// The first link hands all work to the document's FillBlankNewCost.
        /// </summary>
        private void hyperLinkEdit1_OpenLink(object sender, DevExpress.XtraEditors.Controls.OpenLinkEventArgs e)
        {
            myStockUpdateCost.FillBlankNewCost();
        }

        /// <summary>
        /// The second link recalculates NewCost for every current detail row in Seq order through
        /// UpdateUnitCost. CurrentRows leaves out deleted rows.
        /// </summary>
        private void hyperLinkEdit2_OpenLink(object sender, DevExpress.XtraEditors.Controls.OpenLinkEventArgs e)
        {
            DataRow[] currentRows = myStockUpdateCost.DataTableDetail.Select("", "Seq", DataViewRowState.CurrentRows);

            foreach (DataRow currentRow in currentRows)
            {
                this.UpdateUnitCost(currentRow);
            }
        }

		private void FormStockUpdateCostEntry_Deactivate(object sender, EventArgs e)
        {
            this.myHasDeactivated = true;
        }

        /// <summary>
        /// The save buttons carry DialogResult OK, which would close a modally shown form. Setting
        /// None after a failed save keeps it open. After a successful save,
        /// CheckContinueToNewDocument either loads a new document or closes.
        /// </summary>
        private void sbtnSave_Click(object sender, EventArgs e)
        {
            if (this.Save(SaveDocumentAction.Save))
            {
                this.CheckContinueToNewDocument();
            }
            else
            {
                this.DialogResult = DialogResult.None;
            }
        }

        private void sbtnSavePreview_Click(object sender, EventArgs e)
        {
            if (this.Save(SaveDocumentAction.SaveAndPreview))
            {
                this.CheckContinueToNewDocument();
            }
            else
            {
                this.DialogResult = DialogResult.None;
            }
        }

        private void sbtnSavePrint_Click(object sender, EventArgs e)
        {
            if (this.Save(SaveDocumentAction.SaveAndPrint))
            {
                this.CheckContinueToNewDocument();
            }
            else
            {
                this.DialogResult = DialogResult.None;
            }
        }

        /// <summary>
        /// Proceeding needs the check box to be both visible (a new document with the option
        /// allowed) and checked. A null from AddNew falls through to closing the form.
        /// </summary>
        private void CheckContinueToNewDocument()
        {
            if (chkedtNextRecord.Visible && chkedtNextRecord.Checked)
            {
                StockUpdateCost newStockUpdateCost = myStockUpdateCost.Command.AddNew();
                if (newStockUpdateCost != null)
                {
                    this.SetStockUpdateCost(newStockUpdateCost);
                    this.FocusFirstControl();
                    return;
                }
            }

            this.Close();
        }

        #region KIV Save
        // save in KIV foler, skip checking/confirming.
        public bool SaveToKIVFolder(string saveReason)
        {
            // Commits editors, then writes a temp copy with the given reason, and success sets
            // mySaveInKIV. An AppException is shown and gives false, and false also comes back
            // when another temp operation is already in progress.
            if (!this.EndDocumentEdit())
            {
                return false;
            }

            try
            {
                bool ok = this.SaveTempDocument(saveReason);
                if (ok)
                {
                    mySaveInKIV = true;
                }
                return ok;
            }
            catch (AppException ex)
            {
                AppMessage.ShowErrorMessage(ex.Message);
                return false;
            }
        }

        /// <summary>
        /// The counter is checked before the lock is taken, so a busy counter makes this return
        /// false at once instead of waiting.
        /// </summary>
        private bool SaveTempDocument(string saveReason)
        {
            if (myInProcessTempDocument > 0)
            {
                return false;
            }

            // To make sure when auto save in progress and user save in KIV,
            // it will not save when the auto save is running.
            lock (this)
            {
                myInProcessTempDocument++;
                try
                {
                    myStockUpdateCost.SaveToTempDocument(saveReason);
                }
                finally
                {
                    // Decremented in finally, so an exception from SaveToTempDocument does not
                    // leave later temp saves blocked.
                    if (myInProcessTempDocument > 0)
                    {
                        myInProcessTempDocument--;
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Removes the temp copy keyed by DocKey. It raises the same counter as SaveTempDocument,
        /// so an auto-save that starts during the delete finds the counter busy and skips.
        /// </summary>
        private void DeleteTempDocument()
        {
            // To make sure when auto save in progress and form close,
            // it will not delete kiv when the auto save is running.
            lock (this)
            {
                myInProcessTempDocument++;
                try
                {
                    TempDocument.Delete(myDBSetting, myStockUpdateCost.DocKey);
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
        /// The reason text is stored with the temp copy. On success the form closes, and the
        /// closing path sees mySaveInKIV set.
        /// </summary>
        private void barBtnSaveInKIV_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (this.SaveToKIVFolder("K.I.V."))
            {
                this.Close();
            }
        }
        #endregion

        #region Auto Temp Document
        // Routine to check should the form save to kiv folder.
        private void timer1_Tick(object sender, EventArgs e)
        {
            // Writes a temp copy only for a visible, editable form when auto-save is enabled in
            // the temp document settings and no save, delete or cancel holds the disable counter.
            // Exceptions are logged, not shown, so a tick never interrupts the user with a
            // message.
            if (this.Visible && myStockUpdateCost.Action != StockUpdateCostAction.View && TempDocumentSetting.Default.EnableAutoSave)
            {
                if (!this.IsAutoSaveDisabled())
                {
                    try
                    {
                        this.SaveTempDocument("Auto-save");
                    }
                    catch (Exception ex)
                    {
                        StandardExceptionHandler.WriteExceptionToErrorLog(ex);
                    }
                }
            }
        }
        #endregion

        #region Navigator
        /// <summary>
        /// Moves to the first, previous, next or last document relative to the current DocNo. A
        /// null result keeps the current document, and a found one is rebound through
        /// SetStockUpdateCost. An AppException is shown and nothing changes.
        /// </summary>
        private void navigator_ButtonClick(object sender, NavigatorButtonClickEventArgs e)
        {
            StockUpdateCost doc = null;
            try
            {
                if (e.ButtonType == NavigatorButtonType.First)
                {
                    doc = myStockUpdateCost.Command.ViewFirst();
                }
                else if (e.ButtonType == NavigatorButtonType.Prev)
                {
                    doc = myStockUpdateCost.Command.ViewPrev((string)myStockUpdateCost.DocNo);
                }
                else if (e.ButtonType == NavigatorButtonType.Next)
                {
                    doc = myStockUpdateCost.Command.ViewNext((string)myStockUpdateCost.DocNo);
                }
                else if (e.ButtonType == NavigatorButtonType.Last)
                {
                    doc = myStockUpdateCost.Command.ViewLast();
                }
            }
            catch (AppException ex)
            {
                AppMessage.ShowErrorMessage(ex.Message);
                return;
            }

            if (doc != null)
            {
                SetStockUpdateCost(doc);
            }
        }
        #endregion

        /// <summary>
        /// Preview button in View mode. It applies the same rights as the after-save preview, loads
        /// the e-mail and fax details for the document, runs the BeforePreviewDocument scripts, and
        /// stores their argument object in Tag for the print and export checks. e.DefaultReport
        /// from the button is passed through to PreviewReport.
        /// </summary>
        private void previewButton_Preview(object sender, PrintEventArgs e)
        {
            if (!myUserAuthentication.AccessRight.IsAccessible("STK_UCost_DOC_REPORT_PREVIEW", this))
            {
                return;
            }

            if (SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight && myStockUpdateCost.PrintCount > 0)
            {
                if (!myUserAuthentication.AccessRight.IsAccessible("STK_UCost_PRINTED_PREVIEW", this, Localizer.GetString(BaseStringId.YouCannotPreviewThePrintedDocument)))
                {
                    return;
                }
            }

            ReportInfo reportInfo = new ReportInfo(Localizer.GetString(StockUpdateCostString.StockUpdateCost, myStockUpdateCost.DocNo), "STK_UCost_DOC_REPORT_PRINT", "STK_UCost_DOC_REPORT_EXPORT", "");
            reportInfo.DocType = "UT";
            reportInfo.DocKey = myStockUpdateCost.DocKey;
            reportInfo.UpdatePrintCountTableName = "UpdateCost";

            reportInfo.CheckBeforePrintEvent += new CheckBeforeEventHandler(CheckBeforePrint);
            reportInfo.CheckBeforeExportEvent += new CheckBeforeEventHandler(CheckBeforeExport);

            reportInfo.EmailAndFaxInfo = StockUpdateCostCommand.GetEmailAndFaxInfo(myStockUpdateCost.DocKey, myDBSetting);
            BeforePreviewDocumentEventArgs e1 = new BeforePreviewDocumentEventArgs(reportInfo.EmailAndFaxInfo, reportInfo.DocKey, myDBSetting);
            myScriptObject.RunMethod("BeforePreviewDocument", new Type[] { e1.GetType() }, new object[] { e1 });
            myStockUpdateCost.ScriptObject.RunMethod("BeforePreviewDocument", new Type[] { e1.GetType() }, new object[] { e1 });

            reportInfo.Tag = e1;
            ReportTool.PreviewReport("Stock Update Cost Document", myStockUpdateCost.Command.GetReportDataSource(myStockUpdateCost.DocKey), myDBSetting, e.DefaultReport, false, myStockUpdateCost.Command.ReportOption, reportInfo);
        }

        /// <summary>
        /// Print button in View mode. It needs the print right and, for a printed document under
        /// the policy, the printed-print right, then prints with e.DefaultReport and the e-mail and
        /// fax details.
        /// </summary>
        private void printButton_Print(object sender, PrintEventArgs e)
        {
            if (!myUserAuthentication.AccessRight.IsAccessible("STK_UCost_DOC_REPORT_PRINT", this))
            {
                return;
            }

            if (SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight && myStockUpdateCost.PrintCount > 0)
            {
                if (!myUserAuthentication.AccessRight.IsAccessible("STK_UCost_PRINTED_PRINT", this, Localizer.GetString(BaseStringId.YouCannotPrintThePrintedDocument)))
                {
                    return;
                }
            }

            ReportInfo reportInfo = new ReportInfo(Localizer.GetString(StockUpdateCostString.StockUpdateCost, myStockUpdateCost.DocNo), "STK_UCost_DOC_REPORT_PRINT", "STK_UCost_DOC_REPORT_EXPORT", "");
            reportInfo.DocType = "UT";
            reportInfo.DocKey = myStockUpdateCost.DocKey;
            reportInfo.UpdatePrintCountTableName = "UpdateCost";
            reportInfo.EmailAndFaxInfo = StockUpdateCostCommand.GetEmailAndFaxInfo(myStockUpdateCost.DocKey, myDBSetting);

            ReportTool.PrintReport("Stock Update Cost Document", myStockUpdateCost.Command.GetReportDataSource(myStockUpdateCost.DocKey), myDBSetting, e.DefaultReport, myStockUpdateCost.Command.ReportOption, reportInfo);
        }



        /// <summary>
        /// Also wired to the date editor's Validated event, so a new date refreshes the next
        /// possible number in the caption.
        /// </summary>
        private void txtEdtStockUpdateCostNo_Validated(object sender, EventArgs e)
        {
            SetWindowCaption();
        }

        private void scanBarcodeControl1_OnBarCodeInput(object sender, BarCodeInputEventArgs e)
        {
            // A scan adds a line through the Add button, so it goes through the undo pause, and
            // then writes into the focused line. A scanned unit price goes to NewCost. When the
            // add is refused, nothing is written.
            int detailCount = myStockUpdateCost.DataTableDetail.Rows.Count;
            sbtnAddDTL.PerformClick();
            if (myStockUpdateCost.DataTableDetail.Rows.Count == detailCount)
            {
                return;
            }

            if (e.ItemCode.HasValue)
            {
                this.gridViewStockDetail.SetFocusedRowCellValue(colItemCode, e.ItemCode.ToString());
            }

            if (e.UOM.HasValue)
            {
                this.gridViewStockDetail.SetFocusedRowCellValue(colUOM, e.UOM.ToString());
            }

            if (e.UnitPrice.HasValue)
            {
                this.gridViewStockDetail.SetFocusedRowCellValue(colNewCost, (decimal)e.UnitPrice);
            }
        }

        /// <summary>
        /// &amp;&amp; binds tighter than ||, so this matches Ctrl+Down, or F4 with any modifiers.
        /// Either opens the format picker when it is shown.
        /// </summary>
        private void txtEdtStockUpdateCostNo_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Control && e.KeyCode == Keys.Down || e.KeyCode == Keys.F4)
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
        /// Only raises the script hooks; callers update control state themselves.
        /// </summary>
        private void SwitchToEditMode()
        {
            if (myStockUpdateCost != null)
            {
                FormEventArgs e = new FormEventArgs(this, myStockUpdateCost);
                myScriptObject.RunMethod("OnSwitchToEditMode", new Type[] { e.GetType() }, new object[] { e });
                myStockUpdateCost.ScriptObject.RunMethod("OnSwitchToEditMode", new Type[] { e.GetType() }, new object[] { e });
            }
        }

        /// <summary>
        /// Each time the form becomes visible, the bottom buttons are repacked for their current
        /// visibility and the OnFormShow scripts run.
        /// </summary>
        private void FormStockUpdateCostEntry_VisibleChanged(object sender, EventArgs e)
        {
            if (this.Visible)
            {
                this.AdjustBottomButtons();

                FormShowEventArgs e1 = new FormShowEventArgs(this, myStockUpdateCost);
                myScriptObject.RunMethod("OnFormShow", new Type[] { e1.GetType() }, new object[] { e1 });
                myStockUpdateCost.ScriptObject.RunMethod("OnFormShow", new Type[] { e1.GetType() }, new object[] { e1 });
            }
        }

        /// <summary>
        /// Acts only while the UOM column is focused. It filters the UOM lookup by the focused
        /// row's item code, which becomes an empty string when the code is DBNull.
        /// </summary>
        private void FilterItemUOM()
        {
            if (this.gridViewStockDetail.FocusedColumn != null && this.gridViewStockDetail.FocusedColumn.FieldName == "UOM")
            {
                DataRow row = this.gridViewStockDetail.GetDataRow(this.gridViewStockDetail.FocusedRowHandle);

                if (row != null)
                    DefaultLookupEditBuilder.GetOrCreate(myDBSetting).ItemUOMLookupEditBuilder.FilterItemCode(row["ItemCode"].ToString());
            }
        }

        #region Report Access Rights

        /// <summary>
        /// Checked before printing from a preview. Scripts can forbid printing through AllowPrint
        /// on the argument object stored in Tag. The printed-document rule then uses a print count
        /// read from the UpdateCost table, which reflects prints made after the document was
        /// loaded.
        /// </summary>
        private bool CheckBeforePrint(ReportInfo reportInfo)
        {
            if (!((BeforePreviewDocumentEventArgs)reportInfo.Tag).AllowPrint)
            {
                return false;
            }

            if (SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight && DocumentHelper.GetDocumentPrintCount(myDBSetting, "UpdateCost", reportInfo.DocKey) > 0)
            {
                if (!myUserAuthentication.AccessRight.IsAccessible("STK_UCost_PRINTED_PRINT", this, Localizer.GetString(BaseStringId.YouCannotPrintThePrintedDocument)))
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Same as CheckBeforePrint, for export, with AllowExport and the printed-export right.
        /// </summary>
        private bool CheckBeforeExport(ReportInfo reportInfo)
        {
            if (!((BeforePreviewDocumentEventArgs)reportInfo.Tag).AllowExport)
            {
                return false;
            }

            if (SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight && DocumentHelper.GetDocumentPrintCount(myDBSetting, "UpdateCost", reportInfo.DocKey) > 0)
            {
                if (!myUserAuthentication.AccessRight.IsAccessible("STK_UCost_PRINTED_EXPORT", this, Localizer.GetString(BaseStringId.YouCannotExportThePrintedDocument)))
                {
                    return false;
                }
            }

            return true;
        }

        #endregion

        #region DisableAutoSave
        /// <summary>
        /// Each call is paired with EnableAutoSave in a finally block. Example: a delete raises the
        /// counter from 0 to 1, a tick during it sees auto-save disabled, and the finally returns
        /// the counter to 0. EnableAutoSave never takes it below zero.
        /// </summary>
        private void DisableAutoSave()
        {
            myDisableAutoSaveCounter++;
        }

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
        /// Resolves a typed item code when the plain text editor is in use. A valid, active code
        /// passes unchanged. Otherwise partial matches are fetched: none rejects the value with an
        /// error, exactly one replaces the typed text with that code, and several open a picker
        /// where OK takes the chosen code and cancel rejects. Null, DBNull and empty values, other
        /// columns and lookup input mode are not checked.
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

            DevExpress.XtraGrid.Views.Grid.GridView gridView = sender as DevExpress.XtraGrid.Views.Grid.GridView;
            // Reset in finally, so an exception from the lookups still lets later activations run.
            mySkipExecuteFormActivated = true;
            try
            {
                if (gridView.FocusedColumn.FieldName == "ItemCode" && this.myUseLookupEditToInputItemCode == false && e.Value.ToString().Length > 0)
                {
                    if (FormPartialMatchItemCode.IsValidAndActiveItemCode(myDBSetting, e.Value.ToString()) == false)
                    {
                        DataTable dt = FormPartialMatchItemCode.GetPartialMatchItemCode(myDBSetting, e.Value.ToString());

                        if (dt == null || dt.Rows.Count == 0)
                        {
                            e.ErrorText = Localizer.GetString(FormPartialMatchItemCodeStringId.ErrorMessage_InvalidOrInactiveItemCode);
                            // Only the no-match path shows a message box itself. The picker's
                            // cancel path sets just ErrorText and Valid.
                            AppMessage.ShowErrorMessage(e.ErrorText);
                            e.Valid = false;
                        }
                        else if (dt.Rows.Count == 1)
                        {
                            e.Value = dt.Rows[0]["ItemCode"].ToString();
                        }
                        else
                        {
                            using (FormPartialMatchItemCode f = new FormPartialMatchItemCode(myDBSetting, dt, e.Value.ToString(), true))
                            {
                                if (f.ShowDialog() == DialogResult.OK)
                                {
                                    e.Value = f.SelectedItemCode;
                                }
                                else
                                {
                                    e.ErrorText = Localizer.GetString(FormPartialMatchItemCodeStringId.ErrorMessage_InvalidOrInactiveItemCode);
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
        /// Rejects dates outside the fiscal year's valid transaction range. The error names that
        /// range, or a separate message is used when no range can be found. The result is recorded
        /// for EndDocumentEdit. Without a command, the check is skipped and the previous result
        /// stands.
        /// </summary>
        private void dateEdtDate_Validating(object sender, CancelEventArgs e)
        {

            if (this.myStockUpdateCost.Command == null)
            {
                return;
            }

            DevExpress.XtraEditors.DateEdit dateEdit = sender as DevExpress.XtraEditors.DateEdit;

            FiscalYear fy = FiscalYear.GetOrCreate(this.myDBSetting);
            if (!fy.IsValidTransactionDate(dateEdit.DateTime))
            {
                DateTime minDate;
                DateTime maxDate;
		  
		        if (fy.GetValidTransactionDateRange(out minDate, out maxDate))
                {
                    dateEdit.ErrorText = Localizer.GetString(InvoicingStringId.InvalidTransactionDate, this.myStockUpdateCost.Command.GeneralSetting.FormatDate(minDate), this.myStockUpdateCost.Command.GeneralSetting.FormatDate(maxDate)); 
                }
                else
                {
                    dateEdit.ErrorText = Localizer.GetString(InvoicingStringId.InvalidTransactionDateNoAccountBook);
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
        /// Copies the whole document as tab-delimited text after committing only the grid, then
        /// shows an information message about where to paste it.
        /// </summary>
        private void barItemCopyAsTabDelimitedText_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (!this.EndGridEdit())
            {
                return;
            }

            ClipboardHelper.SetDataObject(myStockUpdateCost.ExportAsTabDelimiterText());
            AppMessage.ShowInformationMessage(Localizer.GetString(StockUpdateCostStringId.InfoMessage_SwitchToExcelToPaste));

        }

        /// <summary>
        /// Runs once per start: it stops itself and disposes the cached search dialog. ItemSearch
        /// restarts it after each search.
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

        #region Dispose
        /// <summary>
        /// Unlinks the lookup editors' handlers from the DefaultLookupEditBuilder builders once,
        /// guarded by the flag, before disposing components.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (!this.myHasUnlinkLookupEditEventHandlers)
            {
                this.UnlinkLookupEditEventHandlers();
                myHasUnlinkLookupEditEventHandlers = true;
            }

            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        
        #endregion

        #region Windows Form Designer generated code
        /// <summary>
        /// Creates and lays out the controls and wires the event handlers this class relies on. The
        /// three save buttons return DialogResult OK and Cancel returns Cancel. sbtnCancel is the
        /// form's CancelButton, so Escape triggers it. KeyPreview sends keys to the form's KeyDown
        /// first, and AllowDrop enables the drag handlers. The date editor's Validated reuses the
        /// number box handler, and sbtnInsertBefore uses simpleButton1_Click. timer1 starts at
        /// 10000 ms and timer2 waits 300000 ms.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormStockUpdateCostEntry));
            this.panelHeader = new DevExpress.XtraEditors.PanelControl();
            this.ckEdtUpdateToRealCost = new DevExpress.XtraEditors.CheckEdit();
            this.lblCancelled = new System.Windows.Forms.Label();
            this.dateEdtDate = new DevExpress.XtraEditors.DateEdit();
            this.txtEdtStockUpdateCostNo = new DevExpress.XtraEditors.TextEdit();
            this.lblStockAdjNo = new System.Windows.Forms.Label();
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
            this.sbtnSavePreview = new DevExpress.XtraEditors.SimpleButton();
            this.sbtnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.sbtnSave = new DevExpress.XtraEditors.SimpleButton();
            this.sbtnSavePrint = new DevExpress.XtraEditors.SimpleButton();
            this.btnPrint = new CYDETOR.TelroNex.Controls.PrintButton();
            this.navigator = new CYDETOR.Controls.Navigator();
            this.chkedtNextRecord = new DevExpress.XtraEditors.CheckEdit();
            this.btnPreview = new CYDETOR.TelroNex.Controls.PreviewButton();
            this.sbtnDelete = new DevExpress.XtraEditors.SimpleButton();
            this.sbtnEdit = new DevExpress.XtraEditors.SimpleButton();
            this.sbtnCancelDoc = new DevExpress.XtraEditors.SimpleButton();
            this.tabControl1 = new DevExpress.XtraTab.XtraTabControl();
            this.tabPageMain = new DevExpress.XtraTab.XtraTabPage();
            this.myGridControl = new DevExpress.XtraGrid.GridControl();
            this.gridViewStockDetail = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colSeq = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colItemCode = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repItemLkEdt_ItemCode = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.colDescription = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colUOM = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repItemLkEdt_ItemUOM = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.colOldCost = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colNewCost = new DevExpress.XtraGrid.Columns.GridColumn();
            this.panel3 = new DevExpress.XtraEditors.PanelControl();
            this.panel5 = new DevExpress.XtraEditors.PanelControl();
            this.hyperLinkEdit2 = new DevExpress.XtraEditors.HyperLinkEdit();
            this.hyperLinkEdit1 = new DevExpress.XtraEditors.HyperLinkEdit();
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
            this.dateEdtDate.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("dateEdtDate.Properties.Buttons"))))});
            this.dateEdtDate.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("dateEdtDate.Properties.CalendarTimeProperties.Buttons"))))});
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
            this.repItemLkEdt_ItemUOM});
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
            this.colUOM,
            this.colOldCost,
            this.colNewCost});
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
            this.repItemLkEdt_ItemCode.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repItemLkEdt_ItemCode.Buttons"))))});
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
            this.repItemLkEdt_ItemUOM.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repItemLkEdt_ItemUOM.Buttons"))))});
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
            resources.ApplyResources(this.barSubItem1, "barSubItem1");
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
            this.barSubItem1.Popup += new System.EventHandler(this.barSubItem1_Popup);
            // 
            // barItemCopyWholeDocument
            // 
            resources.ApplyResources(this.barItemCopyWholeDocument, "barItemCopyWholeDocument");
            this.barItemCopyWholeDocument.Id = 1;
            this.barItemCopyWholeDocument.Name = "barItemCopyWholeDocument";
            this.barItemCopyWholeDocument.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barItemCopyWholeDocument_ItemClick);
            // 
            // barItemCopySelectedDetails
            // 
            resources.ApplyResources(this.barItemCopySelectedDetails, "barItemCopySelectedDetails");
            this.barItemCopySelectedDetails.Id = 7;
            this.barItemCopySelectedDetails.Name = "barItemCopySelectedDetails";
            this.barItemCopySelectedDetails.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barItemCopySelectedDetails_ItemClick);
            // 
            // barItemCopyAsTabDelimitedText
            // 
            resources.ApplyResources(this.barItemCopyAsTabDelimitedText, "barItemCopyAsTabDelimitedText");
            this.barItemCopyAsTabDelimitedText.Id = 12;
            this.barItemCopyAsTabDelimitedText.Name = "barItemCopyAsTabDelimitedText";
            this.barItemCopyAsTabDelimitedText.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barItemCopyAsTabDelimitedText_ItemClick);
            // 
            // barItemPasteWholeDocument
            // 
            resources.ApplyResources(this.barItemPasteWholeDocument, "barItemPasteWholeDocument");
            this.barItemPasteWholeDocument.Id = 2;
            this.barItemPasteWholeDocument.Name = "barItemPasteWholeDocument";
            this.barItemPasteWholeDocument.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barItemPasteWholeDocument_ItemClick);
            // 
            // barItemPasteItemDetailOnly
            // 
            resources.ApplyResources(this.barItemPasteItemDetailOnly, "barItemPasteItemDetailOnly");
            this.barItemPasteItemDetailOnly.Id = 3;
            this.barItemPasteItemDetailOnly.Name = "barItemPasteItemDetailOnly";
            this.barItemPasteItemDetailOnly.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barItemPasteItemDetailOnly_ItemClick);
            // 
            // iUndoMaster
            // 
            resources.ApplyResources(this.iUndoMaster, "iUndoMaster");
            this.iUndoMaster.Id = 8;
            this.iUndoMaster.Name = "iUndoMaster";
            this.iUndoMaster.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.iUndoMaster_ItemClick);
            // 
            // iEditMRU
            // 
            resources.ApplyResources(this.iEditMRU, "iEditMRU");
            this.iEditMRU.Id = 10;
            this.iEditMRU.Name = "iEditMRU";
            this.iEditMRU.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.iEditMRU_ItemClick);
            // 
            // barBtnSaveInKIV
            // 
            resources.ApplyResources(this.barBtnSaveInKIV, "barBtnSaveInKIV");
            this.barBtnSaveInKIV.Id = 11;
            this.barBtnSaveInKIV.Name = "barBtnSaveInKIV";
            this.barBtnSaveInKIV.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barBtnSaveInKIV_ItemClick);
            // 
            // barSubItem2
            // 
            resources.ApplyResources(this.barSubItem2, "barSubItem2");
            this.barSubItem2.Id = 4;
            this.barSubItem2.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barItemCopyFrom),
            new DevExpress.XtraBars.LinkPersistInfo(this.barItemCopyTo)});
            this.barSubItem2.Name = "barSubItem2";
            this.barSubItem2.Popup += new System.EventHandler(this.barSubItem2_Popup);
            // 
            // barItemCopyFrom
            // 
            resources.ApplyResources(this.barItemCopyFrom, "barItemCopyFrom");
            this.barItemCopyFrom.Id = 5;
            this.barItemCopyFrom.Name = "barItemCopyFrom";
            this.barItemCopyFrom.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barItemCopyFrom_ItemClick);
            // 
            // barItemCopyTo
            // 
            resources.ApplyResources(this.barItemCopyTo, "barItemCopyTo");
            this.barItemCopyTo.Id = 6;
            this.barItemCopyTo.Name = "barItemCopyTo";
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
        #endregion

        #region Classes
        /// <summary>
        /// Options stored in the form's Tag for EnterKeyMessageFilter. It registers myGridControl
        /// by name and names the tab pages to exclude. CanDelete allows removing a row only outside
        /// View mode and only when the row is blank, using the same blank test Save applies to the
        /// trailing row.
        /// </summary>
        private class MyFilterOption : EnterKeyMessageFilter.FilterOption
        {
            private StockUpdateCost myDocument;
            public StockUpdateCost Document
            {
                get { return myDocument; }
                set { myDocument = value; }
            }

            public MyFilterOption()
            {
                this.AddGridControl("myGridControl");
                this.SetNoFilterTabPage("tabPageExternalLink");
                this.SetNoFilterTabPage("tabPageNote");
            }

            protected override bool CanDelete(DataRow row)
            {
                if (myDocument != null && myDocument.Action == StockUpdateCostAction.View)
                {
                    return false;
                }
                // Example: a row with ItemCode DBNull, an empty Description and both costs 0 can
                // be deleted; a row whose only value is NewCost 5 cannot.
                return row["ItemCode"] == System.DBNull.Value && 
                       row["Description"].ToString().Length == 0 && 
                       CYDETOR.Data.Convert.ToDecimal(row["OldCost"]) == decimal.Zero && 
                       CYDETOR.Data.Convert.ToDecimal(row["NewCost"]) == decimal.Zero;
            }
        }
        #endregion

        #region Script Support
        /// <summary>
        /// Base argument object handed to script hooks. It exposes the form, its header panel, grid
        /// and tab control, the document and its two tables, and the DB setting. Properties read
        /// the form and the document on each access, so a script sees current values.
        /// </summary>
        public class FormEventArgs
        {
            FormStockUpdateCostEntry myForm;
            StockUpdateCost myStockUpdateCost;

            public FormEventArgs(FormStockUpdateCostEntry form, StockUpdateCost doc)
            {
                myForm = form;
                myStockUpdateCost = doc;
            }

            public FormStockUpdateCostEntry Form
            {
                get { return myForm; }
            }

            public DevExpress.XtraEditors.PanelControl HeaderPanel
            {
                get { return myForm.panelHeader; }
            }

            public DevExpress.XtraGrid.GridControl GridControl
            {
                get { return myForm.myGridControl; }
            }

            public DevExpress.XtraTab.XtraTabControl TabControl
            {
                get { return myForm.tabControl1; }
            }

            public StockUpdateCost StockUpdateCost
            {
                get { return myStockUpdateCost; }
            }

            public DataTable MasterTable
            {
                get { return myStockUpdateCost.DataTableMaster; }
            }

            public DataTable DetailTable
            {
                get { return myStockUpdateCost.DataTableDetail; }
            }

            /// <summary>
            /// Maps the document's action to the window mode; any action other than New or Edit
            /// reports View.
            /// </summary>
            public EditWindowMode EditWindowMode
            {
                get
                {
                    if (myStockUpdateCost.Action == StockUpdateCostAction.New)
                    {
                        return EditWindowMode.New;
                    }
                    else if (myStockUpdateCost.Action == StockUpdateCostAction.Edit)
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
        /// Adds nothing to FormEventArgs; the constructor passes it to OnFormInitialize.
        /// </summary>
        public class FormInitializeEventArgs : FormEventArgs
        {
            public FormInitializeEventArgs(FormStockUpdateCostEntry form, StockUpdateCost doc)
                : base(form, doc)
            {
            }
        }       

        /// <summary>
        /// Adds nothing to FormEventArgs; SetStockUpdateCost passes it to OnDataBinding.
        /// </summary>
        public class FormDataBindingEventArgs : FormEventArgs
        {
            public FormDataBindingEventArgs(FormStockUpdateCostEntry form, StockUpdateCost doc)
                : base(form, doc)
            {
            }
        }


        /// <summary>
        /// Adds nothing to FormEventArgs; the VisibleChanged handler passes it to OnFormShow.
        /// </summary>
        public class FormShowEventArgs : FormEventArgs
        {
            public FormShowEventArgs(FormStockUpdateCostEntry form, StockUpdateCost doc)
                : base(form, doc)
            {
            }
        }


        /// <summary>
        /// Adds nothing to FormEventArgs; the Closing handler passes it to OnFormClosed.
        /// </summary>
        public class FormClosedEventArgs : FormEventArgs
        {
            public FormClosedEventArgs(FormStockUpdateCostEntry form, StockUpdateCost doc)
                : base(form, doc)
            {
            }
        }


        /// <summary>
        /// Adds nothing to FormEventArgs; Save passes it to BeforeSave.
        /// </summary>
        public class FormBeforeSaveEventArgs : FormEventArgs
        {
            public FormBeforeSaveEventArgs(FormStockUpdateCostEntry form, StockUpdateCost doc)
                : base(form, doc)
            {
            }
        }

        /// <summary>
        /// Arguments for AfterCopyToNewDocument. The base holds the new document, and
        /// FromMasterRecord wraps the source document in a new StockUpdateCostRecord on every read.
        /// </summary>
        public class AfterCopyToNewDocumentEventArgs : StockUpdateCostEventArgs
        {
            StockUpdateCost myFromStock;

            internal AfterCopyToNewDocumentEventArgs(StockUpdateCost doc, StockUpdateCost fromDoc)
                : base(doc)
            {
                myFromStock = fromDoc;
            }

            public StockUpdateCostRecord FromMasterRecord
            {
                get { return new StockUpdateCostRecord(myFromStock); }
            }
        }

        /// <summary>
        /// Arguments for AfterCopyFromOtherDocument. The base holds this form's document, and
        /// FromMasterRecord wraps the document that was copied from, built anew on every read.
        /// </summary>
        public class AfterCopyFromOtherDocumentEventArgs : StockUpdateCostEventArgs
        {
            StockUpdateCost myFromStock;

            internal AfterCopyFromOtherDocumentEventArgs(StockUpdateCost doc, StockUpdateCost fromDoc)
                : base(doc)
            {
                myFromStock = fromDoc;
            }

            public StockUpdateCostRecord FromMasterRecord
            {
                get { return new StockUpdateCostRecord(myFromStock); }
            }
        }
        #endregion
    }
}
