/*
 * Runs the editor window for one stock UOM conversion document. A header is bound to the
 * document's master table and a grid to its detail table, where each row holds an item, a from-UOM
 * with its quantity and a to-UOM. SetStockUOMConversion is the hub: the constructor, StartForm,
 * the navigator and save-and-continue all pass a document through it, and it rebinds controls,
 * rebuilds the undo managers and resets auto-save. Most grid-editing commands run through
 * ExecuteWithPauseUndo so undo capture is paused while they run, and save, delete, cancel and
 * close first commit pending edits through EndDocumentEdit. Script hooks run on a form-level
 * script object and then on the document's own script object, and a counter keeps the auto-save
 * timer from writing while a save, delete or cancel is running.
 */
#region Imports

using System;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.Data.SqlTypes;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using System.IO;

using CYDETOR.Application;
using CYDETOR.Data;
using CYDETOR.Misc;
using CYDETOR.Localization;

using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraTab;

using CYDETOR.Controls;
using CYDETOR.TelroNex.Help;
using CYDETOR.TelroNex.Document;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.Report;
using CYDETOR.TelroNex.XtraUtils;
using CYDETOR.TelroNex.Scripting;
using CYDETOR.TelroNex.Invoicing;

using ExceptionXm = System.Xml.XmlException;

using AppConstType = CYDETOR.TelroNex.Settings.TempDocumentSetting;
#endregion

namespace CYDETOR.TelroNex.Stock.StockUOMConversion
{
	/// <summary>
	/// Holds one document at a time in myStockUOMConversion. The nested argument classes at the end
	/// hand this form's private controls and data to scripts.
	/// </summary>
	public class FormStockUOMConversionEntry : DevExpress.XtraEditors.XtraForm
    {
        //Registry Key
        private DBRegistry myDBReg;
        /// <summary>
        /// Read from the database registry in the constructor, in StartForm and on every
        /// activation. When true the ItemCode column uses a lookup editor; when false it takes
        /// typed text, which gridViewStockDetail_ValidatingEditor checks.
        /// </summary>
        private bool myUseLookupEditToInputItemCode;
        //End Registry Key

        private bool mySkipExecuteFormActivated;

		/// <summary>
		/// The document being edited. Cleanup sets it to null, which is why several handlers test
		/// for null before touching it.
		/// </summary>
		private StockUOMConversion myStockUOMConversion;
        private DBSetting myDBSetting;


        /// <summary>
        /// These fields hold each optional column's visible index from before SetModuleFeature
        /// hides it by setting -1, so that re-enabling the module can put the column back in its
        /// former position.
        /// </summary>
        private int myColLocationVisibleIndex;
        private int myColBatchNoVisibleIndex;
        private int myColProjNoVisibleIndex;
        private int myColDeptNoVisibleIndex;

        /// <summary>
        /// Dataset this form last handed to DoDragDrop. The drop handler compares the dropped
        /// dataset against it and ignores a document dropped onto its own window.
        /// </summary>
        private DataSet myLastDragDataSet;

        private DevExpress.XtraGrid.Columns.GridColumn colBatchNo;
        private DevExpress.XtraGrid.Columns.GridColumn colDeptNo;
        private DevExpress.XtraGrid.Columns.GridColumn colDescription;
        private DevExpress.XtraGrid.Columns.GridColumn colFromQty;
        private DevExpress.XtraGrid.Columns.GridColumn colFromUOM;
        private DevExpress.XtraGrid.Columns.GridColumn colItemCode;
        private DevExpress.XtraGrid.Columns.GridColumn colLocation;
        private DevExpress.XtraGrid.Columns.GridColumn colProjNo;
        private DevExpress.XtraGrid.Columns.GridColumn colSeq;
        private DevExpress.XtraGrid.Columns.GridColumn colToQty;
        private DevExpress.XtraGrid.Columns.GridColumn colToUOM;
        private DevExpress.XtraGrid.GridControl myGridControl;
        private DevExpress.XtraGrid.Views.Grid.GridView gridViewStockDetail;
        private DevExpress.XtraTab.XtraTabControl tabControl1;
        private DevExpress.XtraTab.XtraTabPage tabPageMain;
        private DevExpress.XtraTab.XtraTabPage tabPageNote;

        //undo
        private UndoManager myMasterRecordUndo;
        /// <summary>
        /// There are two undo managers. The master one covers the header table and drives the
        /// iUndoMaster menu item; the detail one covers the grid's table and drives sbtnUndo.
        /// </summary>
        private UndoManager myDetailRecordUndo;
        //end undo

        private MRUHelper myMRUHelper;
        /// <summary>
        /// Holds the carrier from the latest drop in a field, because Drop runs as a parameterless
        /// MethodInvoker through ExecuteWithPauseUndo.
        /// </summary>
        private DragDrop.DocumentCarrier myDropDocCarrier;
        /// <summary>
        /// Set by CallFromSales. While it is set, no print or preview runs after a save and the
        /// form never switches to a new document after saving.
        /// </summary>
        private bool callFromSales;
        /// <summary>
        /// Raised when the item code popup closes with an accepted value, so that the
        /// EditValueChanged that follows commits the grid row at once.
        /// </summary>
        private bool myItemCodeFromPopup;
        /// <summary>
        /// True only between a mouse press on a grid row and the next mouse release or editor
        /// opening; MouseMove starts a drag only while it is set.
        /// </summary>
        private bool myCanDrag;
        /// <summary>
        /// Once the form has lost activation, later activations refresh the lookup data instead of
        /// moving focus to the description box.
        /// </summary>
        private bool myHasDeactivated;

        private System.Windows.Forms.ImageList imageList1;
        private System.Windows.Forms.Label labelDocTypeCreated;
        private System.Windows.Forms.Label lblCancelled;
        private System.Windows.Forms.Label lblDate;
        private System.Windows.Forms.Label lblDescription;
        private System.Windows.Forms.Label lblStockUOMConversionNo;

        private XtraUtils.CustomizeGridLayout myGridLayout;

        /// <summary>
        /// Count of temp-document saves or deletes in progress. SaveTempDocument refuses to start
        /// while it is above zero.
        /// </summary>
        private int myInProcessTempDocument;
        /// <summary>
        /// Auto-save timer. Its interval is reset from the temp document settings each time a
        /// document is loaded.
        /// </summary>
        private System.Windows.Forms.Timer timer1;
        /// <summary>
        /// Set once the document has been parked through SaveToKIVFolder. Closing then skips the
        /// save prompt and does not delete the temp copy.
        /// </summary>
        private bool mySaveInKIV;
        private ScriptObject myScriptObject;
        private IContainer components;

        private CYDETOR.TelroNex.Controls.PreviewButton btnPreview;
        private CYDETOR.TelroNex.Controls.PrintButton btnPrint;
        private CYDETOR.TelroNex.Stock.StockUOMConversion.ScanBarcodeControl scanBarcodeControl1;
        private CYDETOR.Controls.MemoEdit memoEdtNote;
        private CYDETOR.Controls.Navigator navigator;

        /// <summary>
        /// Nesting counter for DisableAutoSave and EnableAutoSave. Both the auto-save tick and Save
        /// do nothing while it is above zero.
        /// </summary>
        private int myDisableAutoSaveCounter;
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
        private BarDockControl barDockControlTop;
        private BarDockControl barDockControlBottom;
        private BarDockControl barDockControlLeft;
        private BarDockControl barDockControlRight;
        private BarButtonItem iUndoMaster;
        private DevExpress.XtraEditors.CheckEdit chkedtNextRecord;
        private DevExpress.XtraEditors.DateEdit dateEdtDate;
        private DevExpress.XtraEditors.LookUpEdit luEdtDocNoFormat;
        private DevExpress.XtraEditors.MRUEdit mruEdtDescription;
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
        private BarButtonItem iEditMRU;
        private BarButtonItem barBtnSaveInKIV;

        /// <summary>
        /// Item search dialog kept between uses. timer2 disposes it once no search has run for its
        /// interval.
        /// </summary>
        private Item.FormItemSearch myFormItemSearch;
        private BarButtonItem barItemCopyAsTabDelimitedText;
        /// <summary>
        /// Restarted after each item search. When it fires, the cached search form is released.
        /// </summary>
        private System.Windows.Forms.Timer timer2;
        protected UserAuthentication myUserAuthentication;

        /// <summary>
        /// Options supplied by the caller. ShowProceedNewStockUOMConversion decides whether the
        /// save-and-new checkbox can appear for new documents.
        /// </summary>
        private FormStockUOMConversionEditOption myEditOption;

        /// <summary>
        /// Opens the form with default edit options.
        /// </summary>
        public FormStockUOMConversionEntry(StockUOMConversion stockUOMConversion)
            :this(stockUOMConversion, new FormStockUOMConversionEditOption())
        {
        }

        /// <summary>
        /// Result of the last document date validation. EndDocumentEdit refuses to commit while it
        /// is false, even after focus has left the date editor.
        /// </summary>
        private bool myLastValidationSuccess = true;
        /// <summary>
        /// Both arguments are required. The order of steps matters: the designer controls must
        /// exist before the registry setting attaches the item code editor, the lookups are built
        /// before a document is bound, and the OnFormInitialize scripts run before
        /// SetStockUOMConversion, so they see the form before any data is bound to it.
        /// </summary>
        public FormStockUOMConversionEntry(StockUOMConversion stockUOMConversion,FormStockUOMConversionEditOption editOption)
        {
            if (stockUOMConversion == null)
                throw new ArgumentNullException("stockUOMConversion");

            if (editOption == null)
                throw new ArgumentNullException("editOption");
            
            // Stored before any other step, because SetStockUOMConversion reads it to decide
            // whether the save-and-new checkbox is shown.
            myEditOption = editOption;
            InitializeComponent();
            FormUtils.AfterInitializeComponent(this);

            // The database and registry settings come from the document's command, so the form
            // works against the same database its document was loaded from.
            myDBSetting = stockUOMConversion.Command.DBSetting;
            myDBReg = stockUOMConversion.Command.DBReg;
            // Form-level script object. Every hook in this class runs on it first and then on the
            // document's own script object.
            myScriptObject = ScriptManager.CreateObject(myDBSetting, "StockUOMConversionEditForm");
            this.Icon = CYDETOR.TelroNex.Application.Icon;
			
			// Shared authentication object for this database. It supplies the rights checks, the
			// login user ID and the main location used throughout the form.
			myUserAuthentication = UserAuthentication.GetOrCreate(myDBSetting);

            //initialize Registry Key
            SetUseLookupEditToInputItemCode();

            // Created before any binding, because Save later calls SaveMRUItems on it and iEditMRU
            // opens its editor.
            InitMRUHelper();
            // Lookups are filled here, after the registry setting is known, so the item code
            // lookup is built only when that setting asks for it.
            SetupLookupEdit();
            btnPrint.ReportType = "Stock UOM Conversion Document";
            btnPrint.SetDBSetting(myDBSetting);
            btnPreview.ReportType = "Stock UOM Conversion Document";
            btnPreview.SetDBSetting(myDBSetting);
            this.memoEdtNote.SetDBSetting(myDBSetting);

            // Attaches a help topic to this form through a new help provider.
            CYDETOR.TelroNex.Help.HelpProvider.SetHelpTopic(new System.Windows.Forms.HelpProvider(), this, "Advanced_Multi_UOM.htm");

            // Restores the user's last choice for the keep-after-save checkbox. A null result
            // leaves the designer default in place.
            StockUOMConversionKeepAfterSave keepAfterSave = (StockUOMConversionKeepAfterSave) PersistenceUtil.LoadUserSetting("StockUOMConversionCondition.setting");

            if (keepAfterSave != null)
                this.chkedtNextRecord.Checked = keepAfterSave.CheckKeepAfterSave;

            // The same argument object goes to both scripts, so a change the form script makes to
            // it is visible to the document script.
            FormInitializeEventArgs e = new FormInitializeEventArgs(this, stockUOMConversion);
            myScriptObject.RunMethod("OnFormInitialize", new Type[] { e.GetType() }, new object[] { e });
            stockUOMConversion.ScriptObject.RunMethod("OnFormInitialize", new Type[] { e.GetType() }, new object[] { e });

            // Binds the document and then logs the open. The log is written only for existing
            // documents opened in edit or view mode.
            SetStockUOMConversion(stockUOMConversion);
            LogActivity(myDBSetting, stockUOMConversion);

            
        }

        /// <summary>
        /// Reuses an existing form instance for another document, with default options.
        /// </summary>
        [StartThreadFormAttribute]
        private void StartForm(StockUOMConversion stockUOMConversion)
        {
            StartForm(stockUOMConversion, new FormStockUOMConversionEditOption());
        }

        /// <summary>
        /// Entry point for the thread-start mechanism. It resets the settings from the given
        /// document and binds it, but unlike the constructor it neither rebuilds the lookups nor
        /// reruns the initialize scripts.
        /// </summary>
        [StartThreadFormAttribute]
        public void StartForm(StockUOMConversion stockUOMConversion, FormStockUOMConversionEditOption editOption)
        {
            // The options are replaced before binding, because SetStockUOMConversion reads
            // ShowProceedNewStockUOMConversion.
            myEditOption = editOption;            
            myDBSetting = stockUOMConversion.Command.DBSetting;
            myDBReg = stockUOMConversion.Command.DBReg;

            //initialize Registry Key
            SetUseLookupEditToInputItemCode();

            SetStockUOMConversion(stockUOMConversion);
            LogActivity(myDBSetting, stockUOMConversion);
        }

        #region Initialize Registry Key

        /// <summary>
        /// Use Look Up Edit to input Item Code
        /// </summary>
        private void SetUseLookupEditToInputItemCode()
        {
            // The item lookup is built at most once; an empty column list means it has not been
            // built yet. Turning the setting off detaches the editor, so the column takes plain
            // text.
            myUseLookupEditToInputItemCode = myDBReg.GetBoolean(new TelroNex.RegistryID.Misc.UseLookupEditToInputItemCode());
            if (myUseLookupEditToInputItemCode)
            {
                if (repItemLkEdt_ItemCode.Columns.Count == 0)
                    XtraUtils.DefaultLookupEditBuilder.GetOrCreate(myDBSetting).ItemLookupEditBuilder.BuildLookupEdit(this.repItemLkEdt_ItemCode, myDBSetting);

                colItemCode.ColumnEdit = repItemLkEdt_ItemCode;
            }
            else
                colItemCode.ColumnEdit = null;
        }
        #endregion

        /// <summary>
        /// Writes an activity entry when an existing document is opened in edit or view mode. A new
        /// document writes nothing.
        /// </summary>
        private void LogActivity(DBSetting dbSetting, StockUOMConversion stockUOMConversion)
        {
            if (stockUOMConversion.Action == StockUOMConversionAction.Edit)
                ActivityStream.Activity.Log(dbSetting, "UC", stockUOMConversion.DocKey, 0, Localizer.GetString(StockUOMConversionString.ViewStockUOMConversionInEditMode, myUserAuthentication.LoginUserID, stockUOMConversion.DocNo.ToString()), "");
            else if (stockUOMConversion.Action == StockUOMConversionAction.View)
                ActivityStream.Activity.Log(dbSetting, "UC", stockUOMConversion.DocKey, 0, Localizer.GetString(StockUOMConversionString.ViewStockUOMConversion, myUserAuthentication.LoginUserID, stockUOMConversion.DocNo.ToString()), "");
        }

        /// <summary>
        /// Records the source document on the document, hides the save-and-new option and shows the
        /// form modally; the call returns when the dialog closes. A document must already be bound,
        /// because the fields are set on it.
        /// </summary>
        public void CallFromSales(string fromDocType, long fromDocKey, string fromDocNo)
        {
            callFromSales = true;
            myStockUOMConversion.FromDocKey = fromDocKey;
            myStockUOMConversion.FromDocType = fromDocType;
            myStockUOMConversion.FromDocNo = fromDocNo;
            this.chkedtNextRecord.Visible = false;
            // Modal display means the caller waits here until the user saves or cancels.
            ShowDialog();
        }

        /// <summary>
        /// Does nothing when the same document is passed again. Otherwise it rebinds in this order:
        /// master bindings, grid source sorted by Seq, control state, lookups, undo baseline,
        /// document event hook, user-defined fields, auto-save, then scripts.
        /// </summary>
        private void SetStockUOMConversion(StockUOMConversion newStockUOMConversion)
        {
            if (myStockUOMConversion != newStockUOMConversion)
            {
                // The format picker is cleared before the field switches, so the EditValueChanged
                // this raises writes into the old document, not into the new one.
                this.luEdtDocNoFormat.EditValue = null;
                myStockUOMConversion = newStockUOMConversion;
                myStockUOMConversion.EnableAutoLoadItemDetail = true;
                BindingMasterData();

                // The grid shows the detail table directly, so grid edits change the document's
                // rows.
                myGridControl.DataSource = myStockUOMConversion.DataTableDetail;
                // Rows are shown in ascending Seq order. The designer turns off user sorting, so
                // this order stays in place.
                gridViewStockDetail.Columns["Seq"].SortOrder = DevExpress.Data.ColumnSortOrder.Ascending;
                // The save-and-new checkbox is offered only for new documents, and only when the
                // edit options allow it.
                this.chkedtNextRecord.Visible = (myStockUOMConversion.Action == StockUOMConversionAction.New && myEditOption.ShowProceedNewStockUOMConversion);
                SetControlState();
                RefreshLookupEdit();
                // Undo managers are rebuilt after the grid is bound, so they start from the
                // document just loaded.
                InitUndoManager();
                InitDelegate();

                // User-defined fields are added to the detail grid and to the tab control for the
                // master table, using the table names passed here.
                UDF.UDFUtil udfUtil = new UDF.UDFUtil(myDBSetting);
                udfUtil.SetupGrid(gridViewStockDetail, "UOMConvDTL");
                udfUtil.SetupTabControl(tabControl1, "UOMConv", myStockUOMConversion.DataTableMaster);

                // A newly loaded document starts out not parked, so closing it prompts and cleans
                // up again.
                mySaveInKIV = false;
                // AutoSaveSeconds is turned into milliseconds; for example, 30 seconds gives an
                // interval of 30000. This replaces the designer's interval of 10000.
                timer1.Interval = (int)AppConstType.Default.AutoSaveSeconds * 1000;
                timer1.Enabled = true;

                MyFilterOption filterOption = new MyFilterOption();
                filterOption.Document = myStockUOMConversion;
                // The form's Tag carries an Enter-key filter option tied to the current document;
                // see MyFilterOption.
                this.Tag = filterOption;
                this.sbtnSavePreview.Enabled = myUserAuthentication.AccessRight.IsAccessible("STK_UConv_DOC_REPORT_PREVIEW");
                this.sbtnSavePrint.Enabled = myUserAuthentication.AccessRight.IsAccessible("STK_UConv_DOC_REPORT_PRINT");

                // The created-from label is shown only for saved documents whose master row
                // records both a source type and a source number. Its text is set every time, even
                // when the label stays hidden.
                if (myStockUOMConversion.Action != StockUOMConversionAction.New && myStockUOMConversion.DataTableMaster.Rows[0]["FromDocType"] != DBNull.Value && myStockUOMConversion.DataTableMaster.Rows[0]["FromDocNo"] != DBNull.Value)
                    labelDocTypeCreated.Visible = true;
                else
                    labelDocTypeCreated.Visible = false;
                labelDocTypeCreated.Text = Localizer.GetString(StockUOMConversionStringId.DocTypeCreated, myStockUOMConversion.DataTableMaster.Rows[0]["FromDocType"].ToString(), myStockUOMConversion.DataTableMaster.Rows[0]["FromDocNo"].ToString());

                // OnDataBinding scripts run last, after the controls, grid and user-defined fields
                // are all in place.
                FormDataBindingEventArgs e = new FormDataBindingEventArgs(this, myStockUOMConversion);
                myScriptObject.RunMethod("OnDataBinding", new Type[] { e.GetType() }, new object[] { e });
                myStockUOMConversion.ScriptObject.RunMethod("OnDataBinding", new Type[] { e.GetType() }, new object[] { e });
            }
        }

        /// <summary>
        /// Removes every existing binding first, so that switching documents leaves no control
        /// bound to the previous master table.
        /// </summary>
        private void BindingMasterData()
        {
            CYDETOR.TelroNex.Controls.ControlsHelper.ClearDataBinding(this.Controls);

            txtEdtStockUOMConversionNo.DataBindings.Add(new Binding("EditValue", myStockUOMConversion.DataTableMaster, "DocNo"));
            mruEdtDescription.DataBindings.Add(new Binding("EditValue", myStockUOMConversion.DataTableMaster, "Description"));
            // The note editor binds its rtf property, so the Note column receives the editor's
            // rich text.
            memoEdtNote.DataBindings.Add(new Binding("rtf", myStockUOMConversion.DataTableMaster, "Note"));
            dateEdtDate.DataBindings.Add(new Binding("EditValue", myStockUOMConversion.DataTableMaster, "DocDate"));
        }

        #region MRU Helper
        /// <summary>
        /// MRU list for the description box, keyed by this module. Its items are saved after a
        /// successful save and edited from the menu.
        /// </summary>
        private void InitMRUHelper()
        {
            myMRUHelper = XtraUtils.MRUHelper.Create(myDBSetting, TelroNex.Common.AppModule.StockUOMConversion, mruEdtDescription.Properties);
        }
        #endregion

        #region Undo
        /// <summary>
        /// Creates new managers on every document switch. Both CanUndoChanged handlers are wired
        /// before SaveState and KeepCurrentChanges are called, so any change in undo availability
        /// from those calls reaches the buttons.
        /// </summary>
        private void InitUndoManager()
        {
            DataTable masterTable = myStockUOMConversion.DataTableMaster;
            DataTable detailTable = myStockUOMConversion.DataTableDetail;

            myMasterRecordUndo = new UndoManager(masterTable, true);
            myMasterRecordUndo.CanUndoChanged += new EventHandler(myMasterRecordUndo_CanUndoChanged);
            iUndoMaster.Enabled = myMasterRecordUndo.CanUndo;

            myDetailRecordUndo = new UndoManager(detailTable, false);
            myDetailRecordUndo.CanUndoChanged += new EventHandler(myDetailRecordUndo_CanUndoChanged);
            sbtnUndo.Enabled = myDetailRecordUndo.CanUndo;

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
        /// Row-level buttons need an editable document and at least one grid row. Add and item
        /// search are set in SetControlState, because they do not need rows.
        /// </summary>
        private void SetDetailButtonState()
        {
            bool isView = (myStockUOMConversion.Action == StockUOMConversionAction.View);

            bool rowExist = gridViewStockDetail.RowCount > 0;

            this.sbtnDeleteDTL.Enabled = !isView && rowExist;
            this.sbtnUp.Enabled = !isView && rowExist;
            this.sbtnDown.Enabled = !isView && rowExist;
            this.sbtnInsertBefore.Enabled = !isView && rowExist;
            this.sbtnSelectAll.Enabled = !isView && rowExist;
        }
        /// <summary>
        /// Lays out the visible bottom buttons from the right edge of panel2, right to left, with a
        /// 4-pixel gap, in array order. For example, with a panel 600 wide and buttons 75 wide,
        /// Cancel goes to 521 and the next visible button to 442. Hidden buttons keep their
        /// position and take up no space.
        /// </summary>
        private void AdjustBottomButtons()
        {
            Control[] buttons = new Control[] { sbtnCancel, sbtnSavePrint, sbtnSavePreview, sbtnSave, sbtnDelete, sbtnCancelDoc, sbtnEdit, btnPrint, btnPreview };
            int x = panel2.Width;

            foreach (Control button in buttons)
            {
                if (button.Visible)
                {
                    x -= button.Width;
                    x -= 4;
                    button.Left = x;
                }
            }
        }

        /// <summary>
        /// Switches the form between view and edit. In view mode every control goes read-only, the
        /// navigator appears, and edit, cancel-document, delete, print and preview replace the save
        /// buttons. It runs after loading, editing and cancelling, so it also refreshes the
        /// cancelled label and the caption.
        /// </summary>
        private void SetControlState()
        {
            bool isView = (myStockUOMConversion.Action == StockUOMConversionAction.View);

            // Read-only state is set through the whole control tree in one call.
            CYDETOR.Controls.Utils.SetReadOnly(Controls, isView);

            this.navigator.Visible = isView;
            // Save-with-preview and save-with-print stay disabled without the matching report
            // rights, whatever the mode.
            this.sbtnSavePreview.Enabled = myUserAuthentication.AccessRight.IsAccessible("STK_UConv_DOC_REPORT_PREVIEW");
            this.sbtnSavePrint.Enabled = myUserAuthentication.AccessRight.IsAccessible("STK_UConv_DOC_REPORT_PRINT");
            this.sbtnAddDTL.Enabled = !isView;
            this.sbtnItemSearch.Enabled = !isView;
            // Range set also needs selected rows. gridViewStockDetail_SelectionChanged keeps this
            // up to date later.
            this.sbtnRangeSet.Enabled = !isView && gridViewStockDetail.SelectedRowsCount > 0;

            SetDetailButtonState();

            this.btnPreview.Visible = isView;
            this.btnPrint.Visible = isView;
            this.sbtnEdit.Visible = isView;
            this.sbtnCancelDoc.Visible = isView;
            this.sbtnDelete.Visible = isView;

            this.sbtnSave.Visible = !isView;
            this.sbtnSavePreview.Visible = !isView;
            this.sbtnSavePrint.Visible = !isView;

            // The cancel button reads Close in view mode and Cancel in edit mode.
            if (isView)
                this.sbtnCancel.Text = Localizer.GetString(StockUOMConversionStringId.Code_Close);
            else
                this.sbtnCancel.Text = Localizer.GetString(StockUOMConversionStringId.Code_Cancel);

            // The red cancelled label and the cancel-document button text both follow the
            // document's Cancelled flag.
            lblCancelled.Visible = myStockUOMConversion.Cancelled;
            if (myStockUOMConversion.Cancelled)
                this.sbtnCancelDoc.Text = Localizer.GetString(StockUOMConversionStringId.Code_UncancelDocument);
            else
                this.sbtnCancelDoc.Text = Localizer.GetString(StockUOMConversionStringId.Code_CancelDocument);
            SetWindowCaption();
        }

        /// <summary>
        /// Access-right listener. BeginInvoke queues the update on the form's UI thread, so it runs
        /// after the current message.
        /// </summary>
        private void InvokeAccessRightChanged()
        {
            BeginInvoke(new MethodInvoker(ShowDocNoFormatLookupEdit));
        }
        /// <summary>
        /// The number format picker appears only while the document number is still
        /// &lt;&lt;New&gt;&gt; and the user has the change-format right. Editing the number box
        /// itself needs its own right.
        /// </summary>
        private void ShowDocNoFormatLookupEdit()
        {
            if (myStockUOMConversion == null)
                return;

            this.luEdtDocNoFormat.Visible = (string)myStockUOMConversion.DocNo == "<<New>>" && myUserAuthentication.AccessRight.IsAccessible("STK_UConv_CHANGE_DOCNO_FORMAT");
            this.txtEdtStockUOMConversionNo.Enabled = myUserAuthentication.AccessRight.IsAccessible("STK_UConv_EDIT_DOCNO");
        }

        /// <summary>
        /// For a document still numbered &lt;&lt;New&gt;&gt;, asks the document numbering for the
        /// number the chosen format would give on the document date and shows it as the next
        /// possible number. The caption gets a mode prefix, then the company, product name and
        /// version, and is made unique among the open windows.
        /// </summary>
        private void SetWindowCaption()
        {
            if (myStockUOMConversion == null)
                return;

            ShowDocNoFormatLookupEdit();
            string caption;
            // The literal <<New>> marks a document that has not been numbered yet; the same test
            // controls the format picker.
            if ((string)myStockUOMConversion.DocNo == "<<New>>")
            {
                Document.Document doc = Document.Document.CreateDocument(myDBSetting);
                caption = Localizer.GetString(StockUOMConversionStringId.Code_NextPossibleNo, doc.GetDocumentNo("UC", this.luEdtDocNoFormat.Text, (DateTime)myStockUOMConversion.DocDate));
            }
            else
                caption = Localizer.GetString(StockUOMConversionStringId.Code_StockUOMConversionDocNo, myStockUOMConversion.DocNo);

            if (myStockUOMConversion.Action == StockUOMConversionAction.View)
                caption = Localizer.GetString(StockUOMConversionStringId.Code_ViewStockUOMConversion) + caption;
            else if (myStockUOMConversion.Action == StockUOMConversionAction.Edit)
                caption = Localizer.GetString(StockUOMConversionStringId.Code_EditStockUOMConversion) + caption;
            else
                caption = Localizer.GetString(StockUOMConversionStringId.Code_NewStockUOMConversion) + caption;

            // Caption pattern: mode and number, company name with remark, product name, then the
            // major and minor version in brackets.
            caption = String.Format("{0} - {1} - {2} (Ver: {3})", caption, myStockUOMConversion.Command.GeneralSetting.CompanyProfile.CompanyNameWithRemark, OEM.GetCurrentOEM().ProductName, ProductVersion.GetMajorMinorProductVersion());
            this.Text = WinForms.FormHelper.SetUniqueWindowCaption(caption, this);
        }

        /// <summary>
        /// Module licence listener. It hands the work to SetModuleFeature through BeginInvoke, so
        /// it runs on the UI thread.
        /// </summary>
        private void InvokeModuleFeature(CYDETOR.TelroNex.Controller.ModuleController controller)
        {
            BeginInvoke(new MethodInvoker(SetModuleFeature));
        }

        /// <summary>
        /// For each optional module (multi-location, batch number, project, department), a disabled
        /// module saves the column's current index, hides the column and removes it from the
        /// customization form; an enabled module restores the saved index. The layout's default is
        /// then saved again, so it matches the licensed columns.
        /// </summary>
        private void SetModuleFeature()
        {
            CYDETOR.TelroNex.Controller.ModuleController controller = CYDETOR.TelroNex.LicenseControl.ModuleControl.GetOrCreate(myDBSetting).ModuleController;

            // Disable Multi-Location Stock module feature
            if (!controller.MultiLocationStock.Enable)
            {
                myColLocationVisibleIndex = colLocation.VisibleIndex;
                colLocation.VisibleIndex = -1;
            }
            else
            {
                colLocation.VisibleIndex = myColLocationVisibleIndex;
            }
            colLocation.OptionsColumn.ShowInCustomizationForm = controller.MultiLocationStock.Enable;

            // Disable Batch No Columns
            if (!controller.BatchNo.Enable)
            {
                myColBatchNoVisibleIndex = colBatchNo.VisibleIndex;
                colBatchNo.VisibleIndex = -1;
            }
            else
            {
                colBatchNo.VisibleIndex = myColBatchNoVisibleIndex;
                
            }
            colBatchNo.OptionsColumn.ShowInCustomizationForm = controller.BatchNo.Enable;
            

            // Disable Project Columns
            if (!controller.Project.Enable)
            {
                myColProjNoVisibleIndex = colProjNo.VisibleIndex;
                colProjNo.VisibleIndex = -1;
            }
            else
            {
                colProjNo.VisibleIndex = myColProjNoVisibleIndex;
            }
            colProjNo.OptionsColumn.ShowInCustomizationForm = controller.Project.Enable;

            if (!controller.Department.Enable)
            {
                myColDeptNoVisibleIndex = colDeptNo.VisibleIndex;
                colDeptNo.VisibleIndex = -1;
            }
            else
                colDeptNo.VisibleIndex = myColDeptNoVisibleIndex;
            colDeptNo.OptionsColumn.ShowInCustomizationForm = controller.Department.Enable;

            // myGridLayout is still null during the first call from Load, which runs before the
            // layout helper is created.
            if (myGridLayout != null)
                myGridLayout.SaveDefaultLayout();
        }

        #region Form Events
        /// <summary>
        /// Captures the designer's column positions before SetModuleFeature may hide any, then
        /// creates the layout helper and reattaches the column editors after it.
        /// </summary>
        private void FormStockIssueEntry_Load(object sender, System.EventArgs e)
        {
            myColLocationVisibleIndex = colLocation.VisibleIndex;
            myColBatchNoVisibleIndex = colBatchNo.VisibleIndex;
            myColProjNoVisibleIndex = colProjNo.VisibleIndex;
            myColDeptNoVisibleIndex = colDeptNo.VisibleIndex;

            SetModuleFeature();

            myGridLayout = new XtraUtils.CustomizeGridLayout(myDBSetting, this.Name, gridViewStockDetail);


            ReconnectGridColumnEdit();

            // Both listeners are registered with this form as their owner.
            CYDETOR.TelroNex.LicenseControl.ModuleControl.GetOrCreate(myDBSetting).ModuleController.AddListener(new CYDETOR.TelroNex.Controller.ModuleControllerListenerDelegate(InvokeModuleFeature), this);

            myUserAuthentication.AccessRight.AddListener(new AccessRightListenerDelegate(InvokeAccessRightChanged), this);

            // The barcode control needs the database setting before it can raise OnBarCodeInput.
            scanBarcodeControl1.Initialize(myDBSetting);

            // Tooltips and quantity fields are set up before the final SetControlState pass.
            this.InitFormControls();
            this.SetControlState();

        }

		/// <summary>
		/// Reassigns the editor of every lookup column. Both UOM columns share one editor, which
		/// FilterItemBatch narrows to the focused row's item.
		/// </summary>
		private void ReconnectGridColumnEdit()
		{
            if (myUseLookupEditToInputItemCode)
                colItemCode.ColumnEdit = repItemLkEdt_ItemCode;
            else
                colItemCode.ColumnEdit = null;

			colLocation.ColumnEdit = repItemLkEdt_Location;
			colProjNo.ColumnEdit = repItemLkEdt_ProjNo;
			colBatchNo.ColumnEdit = repItemLkEdt_ItemBatch;
			colDeptNo.ColumnEdit = repItemLkEdt_Dept;
			colDeptNo.ColumnEdit = repItemLkEdt_Dept;
			colFromUOM.ColumnEdit = repItemLkEdt_ItemUOM;
			colToUOM.ColumnEdit = repItemLkEdt_ItemUOM;
		}


		/// <summary>
		/// Fills each repository lookup with its data and columns through the shared builders. The
		/// item code lookup is built only when the registry setting asks for it and it is still
		/// empty.
		/// </summary>
		private void SetupLookupEdit()
		{
			XtraUtils.DefaultLookupEditBuilder.GetOrCreate(myDBSetting).ItemUOMLookupEditBuilder.BuildLookupEdit(repItemLkEdt_ItemUOM, myDBSetting);
			XtraUtils.DefaultLookupEditBuilder.GetOrCreate(myDBSetting).ItemBatchLookupEditBuilder.BuildLookupEdit(repItemLkEdt_ItemBatch, myDBSetting);
			if (myUseLookupEditToInputItemCode && repItemLkEdt_ItemCode.Columns.Count == 0)
				XtraUtils.DefaultLookupEditBuilder.GetOrCreate(myDBSetting).ItemLookupEditBuilder.BuildLookupEdit(this.repItemLkEdt_ItemCode, myDBSetting);
			XtraUtils.DefaultLookupEditBuilder.GetOrCreate(myDBSetting).LocationLookupEditBuilder.BuildLookupEdit(repItemLkEdt_Location, myDBSetting);
			XtraUtils.DefaultLookupEditBuilder.GetOrCreate(myDBSetting).ProjectLookupEditBuilder.BuildLookupEdit(repItemLkEdt_ProjNo, myDBSetting);
			XtraUtils.DefaultLookupEditBuilder.GetOrCreate(myDBSetting).DepartmentLookupEditBuilder.BuildLookupEdit(repItemLkEdt_Dept, myDBSetting);
            XtraUtils.DefaultLookupEditBuilder.GetOrCreate(myDBSetting).StockUOMConversionDocNoFormatLookupEditBuilder.BuildLookupEdit(this.luEdtDocNoFormat.Properties, myDBSetting);
		}

        //Advance Unlink LookupEdit
        private bool myHasUnlinkLookupEditEventHandlers;

        /// <summary>
        /// Detaches the shared builders' handlers from this form's editors. The item code lookup is
        /// skipped when it was never built, which an empty column list shows.
        /// </summary>
        private void UnlinkLookupEditEventHandlers()
        {
            XtraUtils.DefaultLookupEditBuilder.GetOrCreate(myDBSetting).ItemUOMLookupEditBuilder.UnlinkEventHandlers(repItemLkEdt_ItemUOM);
            XtraUtils.DefaultLookupEditBuilder.GetOrCreate(myDBSetting).ItemBatchLookupEditBuilder.UnlinkEventHandlers(repItemLkEdt_ItemBatch);
            if (repItemLkEdt_ItemCode.Columns.Count > 0)
                XtraUtils.DefaultLookupEditBuilder.GetOrCreate(myDBSetting).ItemLookupEditBuilder.UnlinkEventHandlers(this.repItemLkEdt_ItemCode);
            XtraUtils.DefaultLookupEditBuilder.GetOrCreate(myDBSetting).LocationLookupEditBuilder.UnlinkEventHandlers(repItemLkEdt_Location);
            XtraUtils.DefaultLookupEditBuilder.GetOrCreate(myDBSetting).ProjectLookupEditBuilder.UnlinkEventHandlers(repItemLkEdt_ProjNo);
            XtraUtils.DefaultLookupEditBuilder.GetOrCreate(myDBSetting).DepartmentLookupEditBuilder.UnlinkEventHandlers(repItemLkEdt_Dept);

            if (luEdtDocNoFormat != null)
                XtraUtils.DefaultLookupEditBuilder.GetOrCreate(myDBSetting).StockUOMConversionDocNoFormatLookupEditBuilder.UnlinkEventHandlers(this.luEdtDocNoFormat.Properties);
        }

		/// <summary>
		/// Reloads the lookup data. A data access error is shown as a message instead of being
		/// thrown, so loading or activation goes on.
		/// </summary>
		private void RefreshLookupEdit()
		{
			try
			{
				XtraUtils.DefaultLookupEditBuilder.GetOrCreate(myDBSetting).ItemUOMLookupEditBuilder.Refresh(repItemLkEdt_ItemUOM);
				XtraUtils.DefaultLookupEditBuilder.GetOrCreate(myDBSetting).ItemBatchLookupEditBuilder.Refresh(repItemLkEdt_ItemBatch);
				if (myUseLookupEditToInputItemCode && repItemLkEdt_ItemCode.Columns.Count > 0)
					XtraUtils.DefaultLookupEditBuilder.GetOrCreate(myDBSetting).ItemLookupEditBuilder.Refresh(repItemLkEdt_ItemCode);
				XtraUtils.DefaultLookupEditBuilder.GetOrCreate(myDBSetting).LocationLookupEditBuilder.Refresh(repItemLkEdt_Location);
				XtraUtils.DefaultLookupEditBuilder.GetOrCreate(myDBSetting).ProjectLookupEditBuilder.Refresh(repItemLkEdt_ProjNo);
				XtraUtils.DefaultLookupEditBuilder.GetOrCreate(myDBSetting).DepartmentLookupEditBuilder.Refresh(repItemLkEdt_Dept);
                XtraUtils.DefaultLookupEditBuilder.GetOrCreate(myDBSetting).StockUOMConversionDocNoFormatLookupEditBuilder.Refresh(this.luEdtDocNoFormat.Properties);
			}
			catch (DataAccessException ex)
			{
				AppMessage.ShowErrorMessage(ex.Message);
			}
		}

        /// <summary>
        /// Registers both quantity columns as quantity fields with the form control helper before
        /// it initializes the form, then sets the localized tooltips on the grid and bottom
        /// buttons.
        /// </summary>
        private void InitFormControls()
        {
            FormControlUtil formControlUtil = new FormControlUtil(myDBSetting);
            formControlUtil.AddField("FromQty", "Quantity");
            formControlUtil.AddField("ToQty", "Quantity");
            formControlUtil.InitControls(this);

            sbtnAddDTL.ToolTip = Localizer.GetString(BaseStringId.Code_AddNewLine);
            sbtnInsertBefore.ToolTip = Localizer.GetString(BaseStringId.Code_InsertBeforeLine);
            sbtnDeleteDTL.ToolTip = Localizer.GetString(BaseStringId.Code_DeleteSelectedLine);
            sbtnUp.ToolTip = Localizer.GetString(BaseStringId.Code_MoveSelectedLinesUp);
            sbtnDown.ToolTip = Localizer.GetString(BaseStringId.Code_MoveSelectedLinesDown);
            sbtnUndo.ToolTip = Localizer.GetString(BaseStringId.Code_UndoLastGridEditingChanges);
            sbtnSelectAll.ToolTip = Localizer.GetString(BaseStringId.Code_SelectAllGridLines);
            sbtnRangeSet.ToolTip = Localizer.GetString(BaseStringId.Code_SetNumericValueToSelectedLines);
            sbtnItemSearch.ToolTip = Localizer.GetString(BaseStringId.Code_SearchItemAndInsertToGrid);
            sbtnSave.ToolTip = Localizer.GetString(BaseStringId.Code_SaveWithShortcut);
            sbtnSavePreview.ToolTip = Localizer.GetString(BaseStringId.Code_SavePreviewWithShortcut);
            sbtnSavePrint.ToolTip = Localizer.GetString(BaseStringId.Code_SavePrintWithShortcut);
            sbtnCancel.ToolTip = Localizer.GetString(BaseStringId.Code_CancelWithShortcut);
        }

        /// <summary>
        /// Subscribes to the document's request to show a number format. UnlinkDelegate removes
        /// this subscription in Cleanup.
        /// </summary>
        private void InitDelegate()
        {
            myStockUOMConversion.SetDocNoFormatEvent += new SetDocNoFormatEventHandler(SetDocNoFormatName);
        }

        /// <summary>
        /// Selects the named format only when the lookup has data, contains that name and does not
        /// already show it; this avoids a needless EditValueChanged that would write the format
        /// back into the document.
        /// </summary>
        private void SetDocNoFormatName(string docNoFormatName)
        {
            DataTable dt = (DataTable)this.luEdtDocNoFormat.Properties.DataSource;
            if (dt == null)
                return;

            // A table with a primary key is searched by key. Otherwise it is searched with a Name
            // filter, with the name passed through ToSingleQuoteString.
            if (dt.PrimaryKey.Length != 0)
            {
                if (dt.Rows.Find(docNoFormatName) != null && this.luEdtDocNoFormat.Text != docNoFormatName)
                    this.luEdtDocNoFormat.EditValue = docNoFormatName;
            }
            else
            {
                if (dt.Select("Name = '" + StringHelper.ToSingleQuoteString(docNoFormatName) + "'").Length != 0 && this.luEdtDocNoFormat.Text != docNoFormatName)
                    this.luEdtDocNoFormat.EditValue = docNoFormatName;
            }
        }

        private void UnlinkDelegate()
        {
            myStockUOMConversion.SetDocNoFormatEvent -= new SetDocNoFormatEventHandler(SetDocNoFormatName);
        }

        private void FocusFirstControl()
        {
            mruEdtDescription.Focus();
        }

		/// <summary>
		/// Commits the row being edited and stops if that fails. It then switches to the main tab
		/// so the new row can be seen, appends a detail and selects it by its Seq.
		/// </summary>
		private void AddNewDetail()
		{
            if (!EndGridEdit())
                return;

			if (tabControl1.SelectedTabPage != tabPageMain)
				tabControl1.SelectedTabPage = tabPageMain;

			StockUOMConversionDetail detail = myStockUOMConversion.AddDetail();
			GridViewUtils.SelectRowBySeq(gridViewStockDetail, detail.Seq);
		}


		/// <summary>
		/// Runs through ExecuteWithPauseUndo, so undo capture is paused during the add and the
		/// state is saved once afterwards.
		/// </summary>
		private void btnAdd_Click(object sender, System.EventArgs e)
		{
            ExecuteWithPauseUndo(new MethodInvoker(AddNewDetail));
		}


		/// <summary>
		/// Inserts at the focused row handle, then keeps focus and selection on that handle and
		/// moves to the first visible column. Nothing happens when no data row is focused, that is,
		/// when the handle is negative.
		/// </summary>
		private void InsertDetailBefore()
		{
            if (!EndGridEdit())
                return;

			int rowHandle = gridViewStockDetail.FocusedRowHandle;

            if (rowHandle >= 0)
			{
				myStockUOMConversion.InsertDetailBefore(rowHandle);
				gridViewStockDetail.FocusedRowHandle = rowHandle;
                gridViewStockDetail.ClearSelection();
                gridViewStockDetail.SelectRow(rowHandle); 
                if (gridViewStockDetail.VisibleColumns.Count > 0)
                    gridViewStockDetail.FocusedColumn = gridViewStockDetail.VisibleColumns[0]; 
			}
		}

		/// <summary>
		/// Click handler of the insert-before button.
		/// </summary>
		private void simpleButton1_Click(object sender, System.EventArgs e)
		{
            ExecuteWithPauseUndo(new MethodInvoker(InsertDetailBefore));
		}

		/// <summary>
		/// Returns true when the document was saved or had no changes. Returns false when it is
		/// view-only, another save, delete or cancel is running, edits cannot be committed,
		/// validation fails, the user declines, or an error occurs. The BeforeSave scripts run even
		/// when nothing has changed.
		/// </summary>
		private bool Save(SaveDocumentAction saveAction)
		{
			if (myStockUOMConversion == null)
				return false;

			if (myStockUOMConversion.Action == StockUOMConversionAction.View)
				return false;

			if (IsAutoSaveDisabled())
				return false;

			if (!EndDocumentEdit())
				return false;

            // Processes pending window messages before the save starts.
            System.Windows.Forms.Application.DoEvents();

            bool returnValue = false;

            // Disable auto save because saving document to database take some time to complete.
            // If auto save event triggered before saving complete, it may cause ConcurrentException.
            DisableAutoSave();

            try
            {
                FormBeforeSaveEventArgs e = new FormBeforeSaveEventArgs(this, myStockUOMConversion);
                myScriptObject.RunMethod("BeforeSave", new Type[] { e.GetType() }, new object[] { e });
                myStockUOMConversion.ScriptObject.RunMethod("BeforeSave", new Type[] { e.GetType() }, new object[] { e });

                // Only a modified document goes through validation and the database save; an
                // unchanged one still gets the print or preview step.
                if (myStockUOMConversion.IsModified())
                {
                    //delete padding row
                    if (gridViewStockDetail.RowCount > 0)
                    {
                        // A trailing blank row, with no item code and an empty description, is
                        // deleted before validation, so it is neither validated nor saved.
                        DataRow dr = gridViewStockDetail.GetDataRow(gridViewStockDetail.RowCount - 1);
                        if (dr != null && dr["ItemCode"] == DBNull.Value && dr["Description"].ToString().Length == 0)
                            dr.Delete();
                    }
                    // Required user-defined fields are checked on the master table and on the
                    // valid detail rows; a failure returns false and keeps the form open.
                    if (!WinForms.FormHelper.ValidateUDFRequiredPropertyForItemCodeBase(myDBSetting, myStockUOMConversion.DataTableMaster, myStockUOMConversion.DataTableDetail, "UOMConv", "UOMConvDTL", tabControl1, myStockUOMConversion.GetValidDetailRows(), gridViewStockDetail))
                        return false;

                    // An empty grid is saved only after the user confirms.
                    if (gridViewStockDetail.RowCount == 0 && !AppMessage.ShowConfirmMessage(this, Localizer.GetString(StockUOMConversionStringId.Code_Confirm), Localizer.GetString(StockUOMConversionStringId.ConfirmMessage_NoDetailItemWasSpecified)))
                        return false;

                    // Batch check on the detail rows. A false result stops the save.
                    if (!ItemBatchHelper.CheckEmptyItemBatch(myDBSetting, myStockUOMConversion.DataTableDetail))
                        return false;

                    myStockUOMConversion.Save();

                    // MRU description entries are stored only after the document itself has been
                    // saved.
                    myMRUHelper.SaveMRUItems();
                }

                // A print or preview follows only a save started with that action, and never when
                // the form was opened from sales.
                if (!callFromSales && saveAction != SaveDocumentAction.None)
                    PrintPreviewAfterSave(saveAction);

                returnValue = true;
            }

            catch (DBConcurrencyException)
            {
                // A concurrency conflict goes to the shared helper with the table name and the
                // key, and Save returns false.
                DocumentEditHelper.HandleDBConcurrencyException(myDBSetting, "UOMConv", myStockUOMConversion.DocKey);
            }
            catch (AppException ex)
            {
                AppMessage.ShowErrorMessage(this, ex.Message);
            }
            finally
            {
                EnableAutoSave();
            }

            return returnValue;
        }

        /// <summary>
        /// Builds report info that names the print and export rights for the saved document.
        /// Preview needs the preview right and the printed-document check, registers the print and
        /// export checks, and lets the scripts block it through AllowPreview. Print needs only the
        /// print right and the printed-document check.
        /// </summary>
        private void PrintPreviewAfterSave(SaveDocumentAction saveAction)
        {
            ReportInfo reportInfo = new ReportInfo(Localizer.GetString(StockUOMConversionString.StockUOMConversion, myStockUOMConversion.DocNo), "STK_UConv_DOC_REPORT_PRINT", "STK_UConv_DOC_REPORT_EXPORT", "");
            reportInfo.DocType = "UC";
            reportInfo.DocKey = myStockUOMConversion.DocKey;
            reportInfo.UpdatePrintCountTableName = "UOMConv";

            if (saveAction == SaveDocumentAction.Preview)
            {
                if (myUserAuthentication.AccessRight.IsAccessible("STK_UConv_DOC_REPORT_PREVIEW", this) && CheckPrintedDocument(saveAction))
                {
                    reportInfo.CheckBeforePrintEvent += new CheckBeforeEventHandler(CheckBeforePrint);
                    reportInfo.CheckBeforeExportEvent += new CheckBeforeEventHandler(CheckBeforeExport);

                    BeforePreviewDocumentEventArgs e = new BeforePreviewDocumentEventArgs(reportInfo.EmailAndFaxInfo, reportInfo.DocKey, myDBSetting);
                    myScriptObject.RunMethod("BeforePreviewDocument", new Type[] { e.GetType() }, new object[] { e });
                    myStockUOMConversion.ScriptObject.RunMethod("BeforePreviewDocument", new Type[] { e.GetType() }, new object[] { e });
                    // Tag keeps the script arguments, so CheckBeforePrint and CheckBeforeExport
                    // can later read AllowPrint and AllowExport from them.
                    reportInfo.Tag = e;
                    if (e.AllowPreview)
                        ReportTool.PreviewReport("Stock UOM Conversion Document", myStockUOMConversion.Command.GetReportDataSource(myStockUOMConversion.DocKey), myDBSetting, true, true, myStockUOMConversion.Command.ReportOption, reportInfo);
                }
            }
            else if (saveAction == SaveDocumentAction.Print)
            {
                if (myUserAuthentication.AccessRight.IsAccessible("STK_UConv_DOC_REPORT_PRINT", this) && CheckPrintedDocument(saveAction))
                    ReportTool.PrintReport("Stock UOM Conversion Document", myStockUOMConversion.Command.GetReportDataSource(myStockUOMConversion.DocKey), myDBSetting, true, myStockUOMConversion.Command.ReportOption, reportInfo);
            }
        }

        /// <summary>
        /// Applies only when the printed-document policy is on and the document has been printed at
        /// least once. In that case previewing or printing again needs the extra printed right,
        /// which is asked for with a proceed prompt.
        /// </summary>
        private bool CheckPrintedDocument(SaveDocumentAction saveAction)
        {
            if (SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight)
            {
                if (myStockUOMConversion.PrintCount > 0)
                {
                    if (saveAction == SaveDocumentAction.Preview)
                    {
                        if (!myUserAuthentication.AccessRight.IsAccessible("STK_UConv_PRINTED_PREVIEW", this, Localizer.GetString(BaseStringId.ProceedToPreviewTheDocument)))
                            return false;
                    }
                    else
                    {
                        if (!myUserAuthentication.AccessRight.IsAccessible("STK_UConv_PRINTED_PRINT", this, Localizer.GetString(BaseStringId.ProceedToPrintTheDocument)))
                            return false;
                    }
                }
            }

            return true;
        }

		/// <summary>
		/// Refuses to close while the current edit fails validation. Otherwise it calls Close,
		/// whose Closing handler asks whether to save changes.
		/// </summary>
		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			if (!EndDocumentEdit())
				return;

			Close();
		}

		/// <summary>
		/// Needs the edit right, and also the printed-edit right when the policy is on and the
		/// document has been printed. The document switches to edit before the scripts and the
		/// activity log run, and SetControlState runs only if the switch succeeds.
		/// </summary>
		private void btnEdit_Click(object sender, System.EventArgs e)
		{
            if (!myUserAuthentication.AccessRight.IsAccessible("STK_UConv_EDIT", this))
                return;

            if (SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight && myStockUOMConversion.PrintCount > 0)
            {
                if (!myUserAuthentication.AccessRight.IsAccessible("STK_UConv_PRINTED_EDIT", this, Localizer.GetString(BaseStringId.ProceedToEditPrintedDocument)))
                    return;
            }

			try 
			{
				// An error raised by Edit is shown, and the form stays in view mode.
				myStockUOMConversion.Edit();

                SwitchToEditMode();
                ActivityStream.Activity.Log(myDBSetting, "UC", myStockUOMConversion.DocKey, 0, Localizer.GetString(StockUOMConversionString.EditedStockUOMConversion, myUserAuthentication.LoginUserID, myStockUOMConversion.DocNo.ToString()), "");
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
			// The shared grid helper removes the selected rows.
			XtraUtils.GridViewUtils.DeleteSelectedRows(gridViewStockDetail);
		}

		private void sbtnDeleteDTL_Click(object sender, System.EventArgs e)
		{
            ExecuteWithPauseUndo(new MethodInvoker(DeleteSelectedRows));
		}

		private void MoveUp()
		{
			CYDETOR.XtraUtils.GridViewUtils.MoveUp(gridViewStockDetail);
		}

		private void sbtnUp_Click(object sender, System.EventArgs e)
		{
            // Moving rows up and down goes through ExecuteWithPauseUndo like the other grid
            // commands.
            ExecuteWithPauseUndo(new MethodInvoker(MoveUp));
		}

		private void MoveDown()
		{
			CYDETOR.XtraUtils.GridViewUtils.MoveDown(gridViewStockDetail);
		}

		private void sbtnDown_Click(object sender, System.EventArgs e)
		{
            ExecuteWithPauseUndo(new MethodInvoker(MoveDown));
		}

		/// <summary>
		/// Needs the delete right, and for a printed document under the policy also the
		/// printed-delete right. After confirmation, auto-save is paused so the timer cannot write
		/// a temp copy during the delete, and the form closes once the delete succeeds.
		/// </summary>
		private void btnDelete_Click(object sender, System.EventArgs e)
		{
            if (!myUserAuthentication.AccessRight.IsAccessible("STK_UConv_DELETE", this))
                return;

            if (SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight && myStockUOMConversion.PrintCount > 0)
            {
                if (!myUserAuthentication.AccessRight.IsAccessible("STK_UConv_PRINTED_DELETE", this, Localizer.GetString(BaseStringId.ProceedToDeletePrintedDocument)))
                    return;
            }

            if (AppMessage.ShowConfirmMessage(Localizer.GetString(StockUOMConversionStringId.ConfirmMessage_DeleteStockUOMConversion, myStockUOMConversion.DocNo)))
            {
                // Disable the auto save
                DisableAutoSave();
                
                try
                {
                    CYDETOR.Data.Convert.ToInt64(myStockUOMConversion.DataTableMaster.Rows[0]["DocKey"]);
                    myStockUOMConversion.Delete();
                    AppMessage.ShowMessage(this, Localizer.GetString(StockUOMConversionStringId.ShowMessage_DeleteSuccessfully));
                    Close();
                }
                catch (DBConcurrencyException)
                {
                    // The concurrency helper used here takes no document key, unlike the one used
                    // on save.
                    DocumentEditHelper.HandleDBConcurrencyExceptionWhenDeleteDocument();
                }
                catch (AppException ex)
                {
                    AppMessage.ShowErrorMessage(this, ex.Message);
                }
                finally
                {
                    // Allow the auto save
                    EnableAutoSave();
                }
            }
		}

		/// <summary>
		/// For an editable, visible document that has not been parked, commits the edits and asks
		/// whether to save changes. Yes saves and keeps the form open if the save fails, No
		/// discards the changes, and any other answer cancels the close. The OnFormClosed scripts
		/// and Cleanup run only when closing goes ahead.
		/// </summary>
		private void FormStockIssueEntry_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
            if (myStockUOMConversion == null)
                return;

            if (myStockUOMConversion.Action != StockUOMConversionAction.View && this.Visible && !mySaveInKIV)
			{
				if (!EndDocumentEdit())
				{
					e.Cancel = true;
					return;
				}

				if (myStockUOMConversion.IsModified())
				{
					// Brings the form to the front, so the prompt appears over it.
					Activate();
					DialogResult result = AppMessage.ShowConfirmSaveChangesMessage();
					if (result == DialogResult.Yes)
						e.Cancel = !Save(SaveDocumentAction.None);
					else
						e.Cancel = (result != DialogResult.No);
                }
			}

            if (!e.Cancel)
            {
                FormClosedEventArgs eFormClosed = new FormClosedEventArgs(this, myStockUOMConversion);
                myScriptObject.RunMethod("OnFormClosed", new Type[] { eFormClosed.GetType() }, new object[] { eFormClosed });
                myStockUOMConversion.ScriptObject.RunMethod("OnFormClosed", new Type[] { eFormClosed.GetType() }, new object[] { eFormClosed });
                Cleanup();
            }
		}

		/// <summary>
		/// Stops both timers first, so no tick fires on a half-released form. The temp document is
		/// deleted only when a visible, editable form closes without having been parked; a failure
		/// there is logged and not shown. It then releases the document, bindings, undo managers,
		/// timers and the cached search form.
		/// </summary>
		private void Cleanup()
		{
			timer1.Enabled = false;
            timer2.Enabled = false;
            if (this.Visible && !mySaveInKIV && myStockUOMConversion.Action != StockUOMConversionAction.View)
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

            if (myStockUOMConversion != null)
            {
                // The document event is unhooked before the document is released and the field set
                // to null.
                UnlinkDelegate();
                myStockUOMConversion.PrepareForDispose();
                myStockUOMConversion = null;
            }
            this.myGridControl.DataSource = null;

            // All data bindings are cleared after the grid source is removed, so no control stays
            // bound to the released tables.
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

            if (timer1 != null)
                timer1.Dispose();

            if (timer2 != null)
                timer2.Dispose();

            if (myFormItemSearch != null)
            {
                myFormItemSearch.Dispose();
                myFormItemSearch = null;
            }
		}

		/// <summary>
		/// Saves the checkbox state at once, so the next form opens with the same choice.
		/// </summary>
		private void chkedtNextRecord_CheckedChanged(object sender, System.EventArgs e)
		{
			PersistenceUtil.SaveUserSetting(new StockUOMConversionKeepAfterSave() { CheckKeepAfterSave = this.chkedtNextRecord.Checked }, "StockUOMConversionCondition.setting");
		}

		/// <summary>
		/// KeyPreview is on, so these shortcuts work wherever focus is. Ctrl+Shift+M and
		/// Ctrl+Shift+N jump to the grid and to the note in any mode; the other keys depend on
		/// whether the document can be edited. A key is marked handled only when its action ran.
		/// </summary>
		private void FormStockIssueEntry_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
            if (myStockUOMConversion == null)
                return;

            if (e.Shift && e.Control)
            {
                if (e.KeyCode == Keys.M)
                {
                    if (tabControl1.SelectedTabPage != tabPageMain)
                        tabControl1.SelectedTabPage = tabPageMain;
                    myGridControl.Focus();
                    e.Handled = true;
                    return;
                }
                else if (e.KeyCode == Keys.N)
                {
                    if (tabControl1.SelectedTabPage != tabPageNote)
                        tabControl1.SelectedTabPage = tabPageNote;
                    memoEdtNote.Focus();
                    e.Handled = true;
                    return;
                }
            }
			else if (myStockUOMConversion.Action != StockUOMConversionAction.View)
			{
				if (!e.Shift && !e.Control && !e.Alt)
				{
					// Insert adds a line and moves focus to the grid. F3, F8 and F7 press the
					// save, save-and-preview and save-and-print buttons, so the button handlers
					// decide what follows.
					if (e.KeyCode == Keys.Insert)
					{
						AddNewDetail();
						myGridControl.Focus();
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
						this.sbtnSavePreview.PerformClick();
						e.Handled = true;
						return;
					}
					else if (e.KeyCode == Keys.F7)
					{
						this.sbtnSavePrint.PerformClick();
						e.Handled = true;
						return;
					}
                    else if (e.KeyCode == Keys.F9)
                    {
                        // F9 and F12 act only when their buttons are enabled, so they follow the
                        // same rules as a click.
                        if (this.sbtnItemSearch.Enabled)
                        {
                            this.sbtnItemSearch.PerformClick();
                            e.Handled = true;
                            return;
                        }
                    }
					else if (e.KeyCode == Keys.F12)
					{
						if (this.sbtnRangeSet.Enabled)
						{
							this.sbtnRangeSet.PerformClick();
							e.Handled = true;
							return;
						}
					}
					else if (e.KeyCode == Keys.F6)
					{
						System.Windows.Forms.Control ctrl = this.ActiveControl;
                        // F6 switches focus. The empty loop climbs the parents to find an
                        // enclosing tab page: from inside a tab page focus goes to the description
                        // box, and from anywhere else it goes to the current tab's grid or note.
                        for (; ctrl != null && !(ctrl is XtraTabPage); ctrl = ctrl.Parent) 
						{
						}

                        if (ctrl == null)
                        {
                            if (tabControl1.SelectedTabPage == tabPageMain)
                            {
                                if (myGridControl.CanFocus)
                                {
                                    myGridControl.Focus();
                                    return;
                                }
                            }
                            else
                            {
                                if (memoEdtNote.CanFocus)
                                {
                                    memoEdtNote.Focus();
                                    return;
                                }
                            }
                        }
                        else
                        {
                            if (mruEdtDescription.CanFocus)
                            {
                                mruEdtDescription.Focus();
                                return;
                            }
                        }
					}
				}
				else if (e.Control && e.Alt)
				{
					if (e.KeyCode == Keys.A)
					{
						// Ctrl+Alt+A selects every grid line and focuses the grid.
						gridViewStockDetail.SelectAll();
						myGridControl.Focus();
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
						// Ctrl+Insert inserts a line before the focused one and focuses the grid.
						InsertDetailBefore();
						myGridControl.Focus();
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
				// In view mode F2 edits, F8 previews, F7 prints and Delete deletes, each only when
				// its button is enabled.
				if (e.KeyCode == Keys.F2)
				{
					if (this.sbtnEdit.Enabled)
					{
						this.sbtnEdit.PerformClick();
						e.Handled = true;
						return;
					}
				}
				if (e.KeyCode == Keys.F8)
				{
					if (this.btnPreview.Enabled)
					{
						this.btnPreview.PerformClick();
						e.Handled = true;
						return;
					}
				}
				if (e.KeyCode == Keys.F7)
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
		/// Re-reads the registry setting on every activation, so a change made elsewhere takes
		/// effect here. The first activation focuses the description box; activations after the
		/// form has been deactivated refresh the lookup data instead.
		/// </summary>
		private void FormStockIssueEntry_Activated(object sender, System.EventArgs e)
		{
            if (mySkipExecuteFormActivated)
                return;

            SetUseLookupEditToInputItemCode();

            if (myHasDeactivated)
            {
                RefreshLookupEdit();
                return;
            }

			FocusFirstControl();
		}

		/// <summary>
		/// For the lookup-backed columns, draws the stored cell value as text, so the stored code
		/// is shown whatever the lookup contains.
		/// </summary>
		private void gridViewStockDetail_CustomDrawCell(object sender, DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventArgs e)
        {
            DataRow dr = gridViewStockDetail.GetDataRow(e.RowHandle);
            if (dr != null)
            {
                foreach (string name in new string[] { "ItemCode", "FromUOM", "ToUOM", "Location", "ProjNo", "DeptNo","BatchNo" })
                {
                    if (e.Column.FieldName == name)
                    {
                        e.DisplayText = dr[name].ToString();
                        return;
                    }
                }
            }
		}

		/// <summary>
		/// Switches the cancelled state. Needs the cancel right, and for a printed document under
		/// the policy also the printed-cancel right. After confirmation auto-save is paused during
		/// the change, the activity log records which way it went, and SetControlState updates the
		/// label and the button text.
		/// </summary>
		private void btnCancelDoc_Click(object sender, System.EventArgs e)
		{
            if (!myUserAuthentication.AccessRight.IsAccessible("STK_UConv_CANCEL", this))
                return;

            if (SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight && myStockUOMConversion.PrintCount > 0)
            {
                if (!myUserAuthentication.AccessRight.IsAccessible("STK_UConv_PRINTED_CANCEL", this, Localizer.GetString(BaseStringId.ProceedToCancelUncancelPrintedDocument)))
                    return;
            }

			string msg;
			if (myStockUOMConversion.Cancelled)
				msg = Localizer.GetString(StockUOMConversionStringId.ConfirmMessage_UncancelStockUOMConversionAction, myStockUOMConversion.DocNo);
			else
				msg = Localizer.GetString(StockUOMConversionStringId.ConfirmMessage_CancelStockUOMConversionAction, myStockUOMConversion.DocNo);

			if (AppMessage.ShowConfirmMessage(msg))
			{
				// Disable the auto save
				DisableAutoSave();

				try 
				{
					if (myStockUOMConversion.Cancelled)
					{
						myStockUOMConversion.UncancelDocument(myUserAuthentication.LoginUserID);
                        ActivityStream.Activity.Log(myDBSetting, "UC", myStockUOMConversion.DocKey, 0, Localizer.GetString(StockUOMConversionString.UncancelStockUOMConversion, myUserAuthentication.LoginUserID, myStockUOMConversion.DocNo.ToString()), "");
					}
					else
					{
						myStockUOMConversion.CancelDocument(myUserAuthentication.LoginUserID);
                        ActivityStream.Activity.Log(myDBSetting, "UC", myStockUOMConversion.DocKey, 0, Localizer.GetString(StockUOMConversionString.CancelStockUOMConversion, myUserAuthentication.LoginUserID, myStockUOMConversion.DocNo.ToString()), "");
					}
					SetControlState();
				}
				catch (DBConcurrencyException)
				{
                    DocumentEditHelper.HandleDBConcurrencyException(myDBSetting, "UOMConv", myStockUOMConversion.DocKey);
				}
				catch (AppException ex) 
				{
					AppMessage.ShowErrorMessage(this, ex.Message);
				}
                finally
                {
                    // Allow the auto save
                    EnableAutoSave();
                }
			}
		}

        /// <summary>
        /// Stops timer2 so the cached search form is not disposed while it is shown. Each result
        /// adds a detail with its item code, its description when one is present and the user's
        /// main location, then runs the document's OnRecalculateDetail script for that row.
        /// </summary>
        private void ItemSearch()
        {
            timer2.Stop();

            if (myFormItemSearch == null)
                myFormItemSearch = new Item.FormItemSearch(myDBSetting, Item.Action.ConsignmentSales);

            myFormItemSearch.ShowDialog(this);

            if (myFormItemSearch.DialogResult == DialogResult.OK)
            {
                // Stays -1 when the dialog returns no rows, in which case no row is selected
                // afterwards.
                int lastSeq = -1;
                // Grid redraws and document detail loading are both suspended for the whole batch
                // and resumed in finally, even if a row fails.
                gridViewStockDetail.BeginUpdate();
                myStockUOMConversion.BeginLoadDetailData();
                try
                {
                    foreach (Item.StockItemListElement stockItem in myFormItemSearch.ResultList)
                    {
                        StockUOMConversionDetail detail = myStockUOMConversion.AddDetail();
                        detail.ItemCode = stockItem.ItemCode;
                        if (stockItem.Description != DBNull.Value)
                            detail.Description = stockItem.Description.ToString();

                        detail.Location = myUserAuthentication.MainLocation;
                        StockUOMConversionRecalculateDetailEventArgs e = new StockUOMConversionRecalculateDetailEventArgs(myDBSetting, detail.Row);
                        myStockUOMConversion.ScriptObject.RunMethod("OnRecalculateDetail", new Type[] { e.GetType() }, new object[] { e });

                        lastSeq = detail.Seq;
                    }
                }
                finally
                {
                    myStockUOMConversion.EndLoadDetailData();
                    gridViewStockDetail.EndUpdate();
                }

                if (lastSeq > -1)
                {
                    GridViewUtils.SelectRowBySeq(gridViewStockDetail, lastSeq);
                }
            }

            // Restarting timer2 starts the idle countdown after which the search form is released.
            timer2.Start();
        }
        #endregion

		private void sbtnItemSearch_Click(object sender, System.EventArgs e)
		{
            ExecuteWithPauseUndo(new MethodInvoker(ItemSearch));
		}

        /// <summary>
        /// When focus is on BatchNo, FromUOM or ToUOM, narrows the shared builders to the focused
        /// row's item: batches by item and document date, UOMs by item only. It runs on every focus
        /// change and before the batch popup opens.
        /// </summary>
        private void FilterItemBatch()
        {
            if (gridViewStockDetail.FocusedColumn != null && 
                (gridViewStockDetail.FocusedColumn.FieldName == "BatchNo" ||
                gridViewStockDetail.FocusedColumn.FieldName == "FromUOM" ||
                gridViewStockDetail.FocusedColumn.FieldName == "ToUOM"))
            {
                DataRow dr = gridViewStockDetail.GetDataRow(gridViewStockDetail.FocusedRowHandle);
                if (dr != null)
                {
                    if (gridViewStockDetail.FocusedColumn.FieldName == "BatchNo")
                        DefaultLookupEditBuilder.GetOrCreate(myDBSetting).ItemBatchLookupEditBuilder.FilterItemCode(dr["ItemCode"].ToString(), (DateTime)myStockUOMConversion.DocDate);
                    else
                        DefaultLookupEditBuilder.GetOrCreate(myDBSetting).ItemUOMLookupEditBuilder.FilterItemCode(dr["ItemCode"].ToString());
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
        /// Returns false when there is no document and true at once in view mode. Otherwise it
        /// validates and closes any open cell editor, then commits the focused row; any exception
        /// from the grid counts as a failure.
        /// </summary>
        private bool EndGridEdit()
        {
            if (myStockUOMConversion == null)
                return false;

            if (myStockUOMConversion.Action == StockUOMConversionAction.View)
                return true;

            if (myGridControl.FocusedView != null)
            {
                DevExpress.XtraGrid.Views.Base.BaseView view = myGridControl.FocusedView;
                try
                {
                    if (view.IsEditing)
                    {
                        if (!view.ValidateEditor())
                            return false;
                        view.CloseEditor();
                    }
                    return view.UpdateCurrentRow();
                }
                catch { return false; }
            }
            else
                return true;
        }

        /// <summary>
        /// Climbs from the active control to the nearest editor and validates it, then checks the
        /// stored date result, ends the master row's binding edit so header values reach the table,
        /// and finally commits the grid. A false result tells the caller to stop.
        /// </summary>
        private bool EndDocumentEdit()
		{
            if (myStockUOMConversion == null)
                return false;

			if (myStockUOMConversion.Action == StockUOMConversionAction.View)
				return true;

            Control ctrl = this.ActiveControl;
            for (; ctrl != null && !(ctrl is DevExpress.XtraEditors.BaseEdit); ctrl = ctrl.Parent) { }

            if (ctrl is BaseEdit)
            {
                if (!(ctrl as BaseEdit).DoValidate())
                    return false;
            }

            if (!myLastValidationSuccess)
                return false;

            // EndCurrentEdit pushes pending header edits into the master DataRow, and Refresh
            // redraws the bound controls.
            CurrencyManager cm = (CurrencyManager)this.BindingContext[myStockUOMConversion.DataTableMaster];
            if (cm != null)
            {
                cm.EndCurrentEdit();
                cm.Refresh();
            }
			return EndGridEdit();
        }

        /// <summary>
        /// Writes the selected rows as XML together with the schema. Returns an empty string when
        /// there is no selection data.
        /// </summary>
        private string GetSelectedDetailsXml()
        {
            DataSet ds = GetSelectedDetailsDataSet();
            if (ds != null)
            {
                StringWriter sw = new StringWriter();
                ds.WriteXml(sw, XmlWriteMode.WriteSchema);
                return sw.ToString();
            }
            else
                return "";
        }

        /// <summary>
        /// Clones the structure of the document's dataset without data and imports the selected
        /// rows into its second table, treated here as the detail table; the master table stays
        /// empty. Returns null only when the grid gives no selection array.
        /// </summary>
        private DataSet GetSelectedDetailsDataSet()
        {
            int[] rows = gridViewStockDetail.GetSelectedRows();
            if (rows == null)
                return null;

            DataSet ds = myStockUOMConversion.StockUOMConversionDataSet.Clone();
            DataTable dtStockUOMConversionDetail = ds.Tables[1];

            for (int i = 0; i < rows.Length; i++)
            {
                DataRow dr = gridViewStockDetail.GetDataRow(rows[i]);
                if (dr != null)
                    dtStockUOMConversionDetail.ImportRow(dr);
            }
            return ds;
        }

		/// <summary>
		/// A press on the header starts a whole-document drag, with the carrier flag set to true,
		/// once the edits have been committed.
		/// </summary>
		private void panelHeader_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
            if (!EndDocumentEdit())
                return;

			myLastDragDataSet = myStockUOMConversion.StockUOMConversionDataSet;
            DoDragDrop(new DragDrop.DocumentCarrier(myLastDragDataSet, true), DragDropEffects.Copy);
		}

		private void gridViewStockDetail_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if (gridViewStockDetail.CalcHitInfo(new Point(e.X, e.Y)).InRow)
				myCanDrag = true;
		}

		private void gridViewStockDetail_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
		    myCanDrag = false;
        }

		/// <summary>
		/// Starts a drag only while the left button is held after a press on a row. With no rows
		/// selected it carries the whole dataset with the carrier flag false; with a selection it
		/// carries only those rows.
		/// </summary>
		private void gridViewStockDetail_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if ((e.Button & MouseButtons.Left) == MouseButtons.Left && myCanDrag)
			{
                if (!EndDocumentEdit())
                    return;

				if (gridViewStockDetail.SelectedRowsCount == 0)
					myLastDragDataSet = myStockUOMConversion.StockUOMConversionDataSet;
				else
					myLastDragDataSet = GetSelectedDetailsDataSet();
				
				if (myLastDragDataSet != null)
					DoDragDrop(new DragDrop.DocumentCarrier(myLastDragDataSet, false), DragDropEffects.Copy);
			}
		}
		/// <summary>
		/// Opening a cell editor cancels any pending drag.
		/// </summary>
		private void gridViewStockDetail_ShowingEditor(object sender, System.ComponentModel.CancelEventArgs e)
		{
			myCanDrag = false;
		}

		/// <summary>
		/// Accepts only document carriers, and only into an editable document.
		/// </summary>
		private void FormStockIssueEntry_DragOver(object sender, System.Windows.Forms.DragEventArgs e)
		{
			if (myStockUOMConversion.Action == StockUOMConversionAction.View)
			{
				e.Effect = DragDropEffects.None;
				return;
			}

			if (e.Data.GetDataPresent(typeof(DragDrop.DocumentCarrier)))
				e.Effect = DragDropEffects.Copy;
			else
				e.Effect = DragDropEffects.None;
		}


		/// <summary>
		/// Imports the carried dataset into this document, as a whole document or as details only
		/// depending on the carrier; grid redraws are suspended meanwhile.
		/// </summary>
		private void Drop()
		{
			gridViewStockDetail.BeginUpdate();
			try
			{
				myStockUOMConversion.ImportFromDataSet(myDropDocCarrier.CarriedDataSet, myDropDocCarrier.AcceptWholeDocument);
			}
			finally
			{
				gridViewStockDetail.EndUpdate();
			}
		}

		/// <summary>
		/// A drop whose dataset is the one this form itself dragged is ignored, so dropping back
		/// onto the source window does nothing.
		/// </summary>
		private void FormStockIssueEntry_DragDrop(object sender, System.Windows.Forms.DragEventArgs e)
		{
			if (e.Data.GetDataPresent(typeof(DragDrop.DocumentCarrier)))
			{
				myDropDocCarrier = (DragDrop.DocumentCarrier)e.Data.GetData(typeof(DragDrop.DocumentCarrier));
					
				// If not dragging on source document
				if (myLastDragDataSet != myDropDocCarrier.CarriedDataSet)
                    ExecuteWithPauseUndo(new MethodInvoker(Drop));
			}
		}

		#region Module #Copy #Paste
		/// <summary>
		/// Sets the menu items when the menu opens: copy-selected needs a selection, while paste
		/// and KIV need an editable document.
		/// </summary>
		private void barSubItem1_Popup(object sender, System.EventArgs e)
		{
			barItemCopySelectedDetails.Enabled = gridViewStockDetail.SelectedRowsCount > 0;
			barItemPasteItemDetailOnly.Enabled = !(myStockUOMConversion.Action == StockUOMConversionAction.View);
			barItemPasteWholeDocument.Enabled = !(myStockUOMConversion.Action == StockUOMConversionAction.View);
            barBtnSaveInKIV.Enabled = !(myStockUOMConversion.Action == StockUOMConversionAction.View);
        }

		/// <summary>
		/// Edits are committed first, so the exported XML includes them.
		/// </summary>
		private void barItemCopyWholeDocument_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			if (!EndDocumentEdit())
				return;

			WinForms.ClipboardHelper.SetDataObject(myStockUOMConversion.ExportAsXml());
		}

		private void barItemCopySelectedDetails_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
            if (!EndGridEdit())
                return;

			WinForms.ClipboardHelper.SetDataObject(GetSelectedDetailsXml());
		}

		/// <summary>
		/// Reads Unicode text from the clipboard and tries to import it as XML. If XML parsing
		/// throws, it tries tab-delimited text and shows an invalid-format message when that
		/// returns false. A failure to read the clipboard is shown with a try-again hint, and
		/// non-text clipboard content is ignored.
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
				AppMessage.ShowErrorMessage(this, ex.Message + Localizer.GetString(StockUOMConversionStringId.ErrorMessage_TryAgain));
				return;
			}
			
			if (dataObject.GetDataPresent(DataFormats.UnicodeText))
			{
				string xml = (string)dataObject.GetData(DataFormats.UnicodeText);

				gridViewStockDetail.BeginUpdate();
				try
				{
					myStockUOMConversion.ImportFromXml(xml, wholeDocument);
				}
				catch (ExceptionXm)
				{
					try
					{
						if (!myStockUOMConversion.ImportFromTabDelimitedText(xml, wholeDocument))
							AppMessage.ShowMessage(this, Localizer.GetString(StockUOMConversionStringId.ShowMessage_InvalidTextFormat));
					}
					catch (DataAccessException ex)
					{
						AppMessage.ShowErrorMessage(this, ex.Message);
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

		private void barItemPasteWholeDocument_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
            if (!EndDocumentEdit())
                return;

            ExecuteWithPauseUndo(new MethodInvoker(PasteWholeDocument));
		}

		private void PasteItemDetailOnly()
		{
			PasteFromClipboard(false);
		}

		/// <summary>
		/// Commits only the grid before pasting, while the whole-document paste commits the header
		/// as well.
		/// </summary>
		private void barItemPasteItemDetailOnly_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
            if (!EndGridEdit())
                return;

			ExecuteWithPauseUndo(new MethodInvoker(PasteItemDetailOnly));
		}

		private void barSubItem2_Popup(object sender, System.EventArgs e)
		{
            barItemCopyFrom.Enabled = !(myStockUOMConversion.Action == StockUOMConversionAction.View);
		}

		/// <summary>
		/// Lets the user pick another document, loads the first selected key through the command's
		/// Edit, imports its whole dataset into this document, then runs the
		/// AfterCopyFromOtherDocument scripts with both documents. The search form is disposed by
		/// the using block.
		/// </summary>
		private void CopyFromStock()
		{
			using (FormStockUOMConversionSearch search = new FormStockUOMConversionSearch(myStockUOMConversion.Command, myDBSetting, "Copy from other Stock UOM Conversion", false))
			{
				if (search.ShowDialog(this) == DialogResult.OK)
				{
					StockUOMConversion stock = myStockUOMConversion.Command.Edit(search.SelectedDocKeys[0]);
					myStockUOMConversion.ImportFromDataSet(stock.StockUOMConversionDataSet, true);
                    AfterCopyFromOtherDocumentEventArgs e = new AfterCopyFromOtherDocumentEventArgs(myStockUOMConversion, stock);
                    myScriptObject.RunMethod("AfterCopyFromOtherDocument", new Type[] { e.GetType() }, new object[] { e });
                    myStockUOMConversion.ScriptObject.RunMethod("AfterCopyFromOtherDocument", new Type[] { e.GetType() }, new object[] { e });
				}
			}
		}

		private void barItemCopyFrom_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
            if (!EndDocumentEdit())
                return;

            ExecuteWithPauseUndo(new MethodInvoker(CopyFromStock));
		}

		/// <summary>
		/// Commits the edits, checks the new-document right, creates a new document, imports this
		/// document's whole dataset into it, runs the scripts and opens it in its own entry form.
		/// This form stays open and unchanged; a null new document does nothing.
		/// </summary>
		private void barItemCopyTo_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			if (!EndDocumentEdit())
				return;

			try
			{                
				if (!myUserAuthentication.AccessRight.IsAccessible("STK_UConv_NEW", true))
					return;

				StockUOMConversion newStockUOMConversion = myStockUOMConversion.Command.AddNew();
				if (newStockUOMConversion != null)
				{
					newStockUOMConversion.ImportFromDataSet(myStockUOMConversion.StockUOMConversionDataSet, true);
                    AfterCopyToNewDocumentEventArgs e2 = new AfterCopyToNewDocumentEventArgs(newStockUOMConversion, myStockUOMConversion);
                    myScriptObject.RunMethod("AfterCopyToNewDocument", new Type[] { e2.GetType() }, new object[] { e2 });
                    myStockUOMConversion.ScriptObject.RunMethod("AfterCopyToNewDocument", new Type[] { e2.GetType() }, new object[] { e2 });
					FormStockUOMConversionCmd.StartEntryForm(newStockUOMConversion);
				}
			}
			catch (AppException ex)
			{
				AppMessage.ShowErrorMessage(ex.Message);
			}
		}
		#endregion

		#region Undo
		/// <summary>
		/// Undoes the last header change under a wait cursor; ignored in view mode.
		/// </summary>
		private void iUndoMaster_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			if (myStockUOMConversion.Action == StockUOMConversionAction.View)
				return;

			Cursor cursor = Cursor.Current;
			Cursor.Current = Cursors.WaitCursor;
			try
			{
				myMasterRecordUndo.Undo();
			}
			finally
			{
				Cursor.Current = cursor;
			}
		}

		/// <summary>
		/// Undoes the last grid change with grid redraws suspended and a wait cursor shown; ignored
		/// in view mode.
		/// </summary>
		private void sbtnUndo_Click(object sender, System.EventArgs e)
		{
			if (myStockUOMConversion.Action == StockUOMConversionAction.View)
				return;

			Cursor cursor = Cursor.Current;
			Cursor.Current = Cursors.WaitCursor;
			try
			{
				gridViewStockDetail.BeginUpdate();
				myDetailRecordUndo.Undo();
				gridViewStockDetail.EndUpdate();
			}
			finally
			{
				Cursor.Current = cursor;
			}
		}
		#endregion

		private void sbtnSelectAll_Click(object sender, System.EventArgs e)
		{
			gridViewStockDetail.SelectAll();
			myGridControl.Focus();
		}

		private void RangeSet()
		{
			// Range set acts on the selected grid lines through the range-set form.
			FormStockUOMConversionRangeSet.RangeSet(this, gridViewStockDetail, myDBSetting);
		}

		private void sbtnRangeSet_Click(object sender, System.EventArgs e)
		{
            ExecuteWithPauseUndo(new MethodInvoker(RangeSet));
		}

		private void gridViewStockDetail_SelectionChanged(object sender, DevExpress.Data.SelectionChangedEventArgs e)
		{
			if (myStockUOMConversion == null)
				return;

			bool isView = (myStockUOMConversion.Action == StockUOMConversionAction.View);
			this.sbtnRangeSet.Enabled = !isView && gridViewStockDetail.SelectedRowsCount > 0;
		}

		private void iEditMRU_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			myMRUHelper.EditMRUItems();
		}

        /// <summary>
        /// Runs an editing command with undo capture paused on both managers and a wait cursor
        /// shown. Afterwards capture resumes on each manager, and a state is saved only when
        /// IsPauseCapture reports that manager no longer paused. Data access errors are shown;
        /// other exceptions pass on after the finally block restores the cursor.
        /// </summary>
        private void ExecuteWithPauseUndo(MethodInvoker sDelegate)
        {
            Cursor bakCursor = Cursor.Current;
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

                Cursor.Current = bakCursor;
            }
        }

		private void repItemLkEdt_ItemCode_EditValueChanged(object sender, System.EventArgs e)
		{
			// If item code close from popup, end grid edit
			if (myItemCodeFromPopup)
			{
                EndGridEdit();
				// Cleared, so that typing in the cell does not trigger the commit.
				myItemCodeFromPopup = false;
			}
		}

		/// <summary>
		/// Copies the chosen format name into the document and refreshes the caption, which
		/// previews the next number for that format.
		/// </summary>
		private void luEdtDocNoFormat_EditValueChanged(object sender, EventArgs e)
		{
            if (myStockUOMConversion != null)
                myStockUOMConversion.DocNoFormatName = this.luEdtDocNoFormat.Text;
			SetWindowCaption();
		}

		private void repItemLkEdt_ItemCode_CloseUp(object sender, DevExpress.XtraEditors.Controls.CloseUpEventArgs e)
		{
			// Only an accepted popup value raises the flag; closing the popup without a choice
			// leaves the row in edit.
			if (e.AcceptValue)
				myItemCodeFromPopup = true;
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
        /// The save buttons have DialogResult OK in the designer. On failure the form's
        /// DialogResult is reset to None so a modal form stays open; on success the form either
        /// loads a new document or closes.
        /// </summary>
        private void sbtnSave_Click(object sender, EventArgs e)
        {
            if (Save(SaveDocumentAction.None))
                CheckContinueToNewDocument();
            else
                this.DialogResult = DialogResult.None;
        }

        private void sbtnSavePreview_Click(object sender, EventArgs e)
        {
            if (Save(SaveDocumentAction.Preview))
                CheckContinueToNewDocument();
            else
                this.DialogResult = DialogResult.None;
        }

        private void sbtnSavePrint_Click(object sender, EventArgs e)
        {
            if (Save(SaveDocumentAction.Print))
                CheckContinueToNewDocument();
            else
                this.DialogResult = DialogResult.None;
        }

        /// <summary>
        /// Loads a fresh document into this same form when the save-and-new box is visible and
        /// checked and the form was not opened from sales. Otherwise, or when no new document is
        /// created, the form closes.
        /// </summary>
        private void CheckContinueToNewDocument()
        {
            if (this.chkedtNextRecord.Visible && this.chkedtNextRecord.Checked && !callFromSales)
            {
                StockUOMConversion stockDOConverison = myStockUOMConversion.Command.AddNew();
                if (stockDOConverison != null)
                {
                    SetStockUOMConversion(stockDOConverison);
                    FocusFirstControl();
                    return;
                }
            }

            Close();
        }

        private void gridViewStockDetail_CustomDrawEmptyForeground(object sender, DevExpress.XtraGrid.Views.Base.CustomDrawEventArgs e)
        {
            XtraUtils.GridViewUtils.DefaultDrawEmptyForeground(e, Localizer.GetString(StockUOMConversionStringId.Code_StockUOMConversion));
        }

        /// <summary>
        /// Commits the edits and stores the document as a temp document with the given reason. On
        /// success it marks the document as parked, so closing neither prompts nor deletes the temp
        /// copy. Returns false if the edits fail, a temp operation is already running, or the save
        /// raises an application error.
        /// </summary>
        public bool SaveToKIVFolder(string saveReason)
        {
            
            if (!EndDocumentEdit())
                return false;

            try
            {
                bool result = SaveTempDocument(saveReason);
                if (result)
                    mySaveInKIV = true;
                return result;
            }
            catch (AppException ex)
            {
                AppMessage.ShowErrorMessage(ex.Message);
                return false;
            }
        }

		/// <summary>
		/// Returns false at once while another temp operation holds the counter. The counter is
		/// raised inside a lock on the form and lowered in finally, so an exception does not leave
		/// temp saving blocked.
		/// </summary>
		private bool SaveTempDocument(string saveReason)
		{
			if (myInProcessTempDocument > 0)
				return false;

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
						myInProcessTempDocument--;
				} 
			}
			return true;
		}

		/// <summary>
		/// Deletes the temp copy by document key, raising the same counter so an auto-save cannot
		/// start during the delete.
		/// </summary>
		private void DeleteTempDocument()
		{
			lock (this)
			{
				myInProcessTempDocument++;
				try
				{
					Common.TempDocument.Delete(myDBSetting, myStockUOMConversion.DocKey);
				}
				finally
				{
					if (myInProcessTempDocument > 0)
						myInProcessTempDocument--;
				} 
			}
		}

        private void barBtnSaveInKIV_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Parks the document with the reason text K.I.V. and closes the form on success.
            if (SaveToKIVFolder("K.I.V."))
                this.Close();
        }

        /// <summary>
        /// Writes a temp copy only when the form is visible and editable, auto-save is enabled in
        /// the temp document settings, and no save, delete or cancel is running. Errors are logged
        /// and not shown.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            if (Visible && myStockUOMConversion.Action != StockUOMConversionAction.View && AppConstType.Default.EnableAutoSave)
            {
                if (!IsAutoSaveDisabled())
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
        }

        /// <summary>
        /// Loads the first, previous, next or last document relative to the current number and
        /// shows it in this form. An error is shown and the current document kept; a null result
        /// also keeps it.
        /// </summary>
        private void navigator_ButtonClick(object sender, CYDETOR.Controls.NavigatorButtonClickEventArgs e)
        {
            StockUOMConversion newStockUOMConversion = null;

            try
            {
                if (e.ButtonType == CYDETOR.Controls.NavigatorButtonType.First)
                    newStockUOMConversion = myStockUOMConversion.Command.ViewFirst();
                else if (e.ButtonType == CYDETOR.Controls.NavigatorButtonType.Prev)
                    newStockUOMConversion = myStockUOMConversion.Command.ViewPrev((string)myStockUOMConversion.DocNo);
                else if (e.ButtonType == CYDETOR.Controls.NavigatorButtonType.Next)
                    newStockUOMConversion = myStockUOMConversion.Command.ViewNext((string)myStockUOMConversion.DocNo);
                else if (e.ButtonType == CYDETOR.Controls.NavigatorButtonType.Last)
                    newStockUOMConversion = myStockUOMConversion.Command.ViewLast();
            }
            catch (AppException ex)
            {
                AppMessage.ShowErrorMessage(ex.Message);
                return;
            }

            if (newStockUOMConversion != null)
                SetStockUOMConversion(newStockUOMConversion);
        }

        /// <summary>
        /// Preview from the view-mode button. It checks the preview right and the printed-preview
        /// right, attaches email and fax info and the print and export checks, runs the
        /// BeforePreviewDocument scripts, and stores their arguments in Tag for those checks.
        /// </summary>
        private void previewButton_Preview(object sender, CYDETOR.TelroNex.Controls.PrintEventArgs e)
        {
            if (!myUserAuthentication.AccessRight.IsAccessible("STK_UConv_DOC_REPORT_PREVIEW", this))
                return;

            if (SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight && myStockUOMConversion.PrintCount > 0)
            {
                if (!myUserAuthentication.AccessRight.IsAccessible("STK_UConv_PRINTED_PREVIEW", this, Localizer.GetString(BaseStringId.ProceedToPreviewTheDocument)))
                    return;
            }

            ReportInfo reportInfo = new ReportInfo(Localizer.GetString(StockUOMConversionString.StockUOMConversion, myStockUOMConversion.DocNo), "STK_UConv_DOC_REPORT_PRINT", "STK_UConv_DOC_REPORT_EXPORT", "");

            reportInfo.DocType = "UC";
            reportInfo.DocKey = myStockUOMConversion.DocKey;
            reportInfo.UpdatePrintCountTableName = "UOMConv";
            reportInfo.CheckBeforePrintEvent += new CheckBeforeEventHandler(CheckBeforePrint);
            reportInfo.CheckBeforeExportEvent += new CheckBeforeEventHandler(CheckBeforeExport);
            reportInfo.EmailAndFaxInfo = StockUOMConversionCommand.GetEmailAndFaxInfo(myStockUOMConversion.DocKey, myDBSetting);
            BeforePreviewDocumentEventArgs eReport = new BeforePreviewDocumentEventArgs(reportInfo.EmailAndFaxInfo, reportInfo.DocKey, myDBSetting);
            myScriptObject.RunMethod("BeforePreviewDocument", new Type[] { eReport.GetType() }, new object[] { eReport });
            myStockUOMConversion.ScriptObject.RunMethod("BeforePreviewDocument", new Type[] { eReport.GetType() }, new object[] { eReport });
            reportInfo.Tag = eReport;

            ReportTool.PreviewReport("Stock UOM Conversion Document", myStockUOMConversion.Command.GetReportDataSource(myStockUOMConversion.DocKey), myDBSetting, e.DefaultReport, false, myStockUOMConversion.Command.ReportOption, reportInfo);
        }

        /// <summary>
        /// Print from the view-mode button. It checks the print right and the printed-print right,
        /// then prints with email and fax info attached.
        /// </summary>
        private void printButton_Print(object sender, CYDETOR.TelroNex.Controls.PrintEventArgs e)
        {
            if (!myUserAuthentication.AccessRight.IsAccessible("STK_UConv_DOC_REPORT_PRINT", this))
                return;

            if (SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight && myStockUOMConversion.PrintCount > 0)
            {
                if (!myUserAuthentication.AccessRight.IsAccessible("STK_UConv_PRINTED_PRINT", this, Localizer.GetString(BaseStringId.ProceedToPrintTheDocument)))
                    return;
            }
            ReportInfo reportInfo = new ReportInfo(Localizer.GetString(StockUOMConversionString.StockUOMConversion, myStockUOMConversion.DocNo), "STK_UConv_DOC_REPORT_PRINT", "STK_UConv_DOC_REPORT_EXPORT", "");
            reportInfo.DocType = "UC";
            reportInfo.DocKey = myStockUOMConversion.DocKey;
            reportInfo.UpdatePrintCountTableName = "UOMConv";
            reportInfo.EmailAndFaxInfo = StockUOMConversionCommand.GetEmailAndFaxInfo(myStockUOMConversion.DocKey, myDBSetting);
            ReportTool.PrintReport("Stock UOM Conversion Document", myStockUOMConversion.Command.GetReportDataSource(myStockUOMConversion.DocKey), myDBSetting, e.DefaultReport, myStockUOMConversion.Command.ReportOption, reportInfo);
        }

        /// <summary>
        /// Shared by the number box and the date editor, since a change to either alters the number
        /// or the next-number preview in the caption.
        /// </summary>
        private void txtEdtStockUOMConversionNo_Validated(object sender, EventArgs e)
        {
            SetWindowCaption();
        }

        /// <summary>
        /// Adds a line through the add button and stops if no row was added, for example when the
        /// current edit fails validation. It then writes each scanned value that is present into
        /// the new focused row: item code, from-UOM, batch and from-quantity.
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
                this.gridViewStockDetail.SetFocusedRowCellValue(colItemCode, e.ItemCode.ToString());
            }
            if (e.UOM != null)
            {
                this.gridViewStockDetail.SetFocusedRowCellValue(colFromUOM, e.UOM.ToString());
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
        /// Ctrl+Down or F4 in the number box opens the format picker when it is shown.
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
        /// Each time the form becomes visible, it lays out the bottom buttons again for the current
        /// mode and runs the OnFormShow scripts.
        /// </summary>
        private void FormStockUOMConversionEntry_VisibleChanged(object sender, EventArgs e)
        {
            if (this.Visible)
            {
                AdjustBottomButtons();

                FormShowEventArgs e2 = new FormShowEventArgs(this, myStockUOMConversion);
                myScriptObject.RunMethod("OnFormShow", new Type[] { e2.GetType() }, new object[] { e2 });
                myStockUOMConversion.ScriptObject.RunMethod("OnFormShow", new Type[] { e2.GetType() }, new object[] { e2 });
            }
        }
        /// <summary>
        /// Runs the OnSwitchToEditMode scripts after the document has entered edit mode; does
        /// nothing once the document has been released.
        /// </summary>
        private void SwitchToEditMode()
        {
            if (myStockUOMConversion != null)
            {
                FormEventArgs e = new FormEventArgs(this, myStockUOMConversion);
                myScriptObject.RunMethod("OnSwitchToEditMode", new Type[] { e.GetType() }, new object[] { e });
                myStockUOMConversion.ScriptObject.RunMethod("OnSwitchToEditMode", new Type[] { e.GetType() }, new object[] { e });
            }
        }

        /// <summary>
        /// Called from the report window before printing. The scripts can forbid printing through
        /// AllowPrint, and under the printed-document policy a document with a print count above
        /// zero needs the printed-print right. The count is read by key through DocumentHelper, not
        /// taken from the loaded document.
        /// </summary>
        private bool CheckBeforePrint(ReportInfo reportInfo)
        {
            if (!((BeforePreviewDocumentEventArgs)reportInfo.Tag).AllowPrint)
                return false;
            if (SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight)
            {
                if (TelroNex.Data.DocumentHelper.GetDocumentPrintCount(myDBSetting, "UOMConv", reportInfo.DocKey) > 0)
                {
                    if (!myUserAuthentication.AccessRight.IsAccessible("STK_UConv_PRINTED_PRINT", this, Localizer.GetString(BaseStringId.ProceedToPrintTheDocument)))
                        return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Same pattern as CheckBeforePrint, for export: AllowExport from the scripts, then the
        /// printed-export right for a document that has already been printed.
        /// </summary>
        private bool CheckBeforeExport(ReportInfo reportInfo)
        {
            if (!((BeforePreviewDocumentEventArgs)reportInfo.Tag).AllowExport)
                return false;
            if (SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight)
            {
                if (TelroNex.Data.DocumentHelper.GetDocumentPrintCount(myDBSetting, "UOMConv", reportInfo.DocKey) > 0)
                {
                    if (!myUserAuthentication.AccessRight.IsAccessible("STK_UConv_PRINTED_EXPORT", this, Localizer.GetString(BaseStringId.ProceedToExportThePrintedDocument)))
                        return false;
                }
            }

            return true;
        }

        private void DisableAutoSave()
        {
            myDisableAutoSaveCounter++;
        }

        /// <summary>
        /// Never lets the counter drop below zero, so an extra enable does no harm.
        /// </summary>
        private void EnableAutoSave()
        {
            if (myDisableAutoSaveCounter > 0)
                myDisableAutoSaveCounter--;
        }

        private bool IsAutoSaveDisabled()
        {
            return myDisableAutoSaveCounter > 0;
        }

        /// <summary>
        /// Only the ItemCode column is checked, and only when typing is used instead of the lookup;
        /// null, DBNull and empty values pass. A code that is not a valid active item is treated as
        /// a pattern: no match rejects it with a message, one match replaces it with that code, and
        /// several matches open a chooser, where cancelling rejects the value.
        /// </summary>
        private void gridViewStockDetail_ValidatingEditor(object sender, BaseContainerValidateEditorEventArgs e)
        {
            if (sender == null)
                return;
            if (e.Value == null || e.Value == DBNull.Value)
                return;
            DevExpress.XtraGrid.Views.Grid.GridView view = sender as DevExpress.XtraGrid.Views.Grid.GridView;
            // Held for the whole check and cleared in finally, so the dialogs' activations never
            // trigger the form's Activated work.
            mySkipExecuteFormActivated = true;
            try
            {
                if (view.FocusedColumn.FieldName == "ItemCode")
                {
                    if (!myUseLookupEditToInputItemCode)
                    {
                        string pattern = e.Value.ToString();
                        if (pattern.Length > 0)
                        {
                            if (!Invoicing.FormPartialMatchItemCode.IsValidAndActiveItemCode(myDBSetting, pattern))
                            {
                                DataTable dt = Invoicing.FormPartialMatchItemCode.GetPartialMatchItemCode(myDBSetting, pattern);
                                if (dt == null || dt.Rows.Count == 0)
                                {
                                    e.ErrorText = Localizer.GetString(Invoicing.FormPartialMatchItemCodeStringId.UnableToFindMatchingItem);
                                    AppMessage.ShowErrorMessage(e.ErrorText);
                                    e.Valid = false;
                                    return;
                                }
                                else if (dt.Rows.Count == 1)
                                {
                                    e.Value = dt.Rows[0]["ItemCode"].ToString();
                                    return;
                                }
                                else
                                {
                                    using (Invoicing.FormPartialMatchItemCode formPartialMatchItemCode = new Invoicing.FormPartialMatchItemCode(myDBSetting, dt, pattern, true))
                                    {
                                        if (formPartialMatchItemCode.ShowDialog() == DialogResult.OK)
                                            e.Value = formPartialMatchItemCode.SelectedItemCode;
                                        else
                                        {
                                            e.ErrorText = Localizer.GetString(Invoicing.FormPartialMatchItemCodeStringId.UnableToFindMatchingItem);
                                            e.Valid = false;
                                        }
                                    }
                                    return;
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
		/// Rejects a date outside the fiscal year's valid transaction range. The error shows that
		/// range when one is available and a closed-date message otherwise, and the result is
		/// stored in myLastValidationSuccess for EndDocumentEdit.
		/// </summary>
		private void dateEdtDate_Validating(object sender, CancelEventArgs e)
		{
            if (myStockUOMConversion.Command == null)
                return;
            DevExpress.XtraEditors.DateEdit dateEdtDate = sender as DevExpress.XtraEditors.DateEdit;
            FiscalYear fy = FiscalYear.GetOrCreate(myDBSetting);
            if (!fy.IsValidTransactionDate(dateEdtDate.DateTime))
            {
                DateTime fromDate;
                DateTime toDate;
                if (fy.GetValidTransactionDateRange(out fromDate, out toDate))
                    dateEdtDate.ErrorText = Localizer.GetString(Invoicing.InvoicingStringId.TransactionDateMustBeBetween, myStockUOMConversion.Command.GeneralSetting.FormatDate(fromDate), myStockUOMConversion.Command.GeneralSetting.FormatDate(toDate));
                else
                    dateEdtDate.ErrorText = Localizer.GetString(Invoicing.InvoicingStringId.DateClosed);
                e.Cancel = true;
                myLastValidationSuccess = false;
            }
            else
                myLastValidationSuccess = true;
		}

        private void barItemCopyAsTabDelimitedText_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (!EndGridEdit())
                return;

            // Commits the grid edit, then puts the document on the clipboard as tab-delimited text
            // and tells the user to paste it into Excel.
            WinForms.ClipboardHelper.SetDataObject(myStockUOMConversion.ExportAsTabDelimiterText());
            AppMessage.ShowInformationMessage(Localizer.GetString(StockUOMConversionStringId.InfoMessage_SwitchToExcelToPaste));
        }

        /// <summary>
        /// Fires once: it stops itself and releases the cached search form after the designer
        /// interval of 300000 ms, which is five minutes.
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

		#region Windows Form Designer generated code

        /// <summary>
        /// Unlinks the lookup builders' handlers once, for both Dispose(true) and Dispose(false),
        /// then disposes the designer components when disposing is true.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            //Advance Unlink LookupEdit
            if (!myHasUnlinkLookupEditEventHandlers)
            {
                UnlinkLookupEditEventHandlers();
                myHasUnlinkLookupEditEventHandlers = true;
            }

            if( disposing )
            {
                if(components != null)
                    components.Dispose();
            }

            base.Dispose(disposing);
        }

		/// <summary>
		/// Designer layout. It wires every event handler used above, sets timer1 to 10000 ms until
		/// a document sets its real interval and timer2 to 300000 ms, turns on form-wide drag and
		/// drop and KeyPreview, and makes sbtnCancel the form's cancel button.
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
            this.scanBarcodeControl1 = new CYDETOR.TelroNex.Stock.StockUOMConversion.ScanBarcodeControl();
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
            this.gridViewStockDetail.MouseUp += new System.Windows.Forms.MouseEventHandler(this.gridViewStockDetail_MouseUp);
            this.gridViewStockDetail.MouseMove += new System.Windows.Forms.MouseEventHandler(this.gridViewStockDetail_MouseMove);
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
            this.scanBarcodeControl1.OnBarCodeInput += new CYDETOR.TelroNex.Stock.StockUOMConversion.BarCodeInputEventHandler(this.scanBarcodeControl1_OnBarCodeInput);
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
            this.barSubItem1.Popup += new System.EventHandler(this.barSubItem1_Popup);
            resources.ApplyResources(this.barSubItem1, "barSubItem1");
            // 
            // barItemCopyWholeDocument
            // 
            this.barItemCopyWholeDocument.Id = 1;
            this.barItemCopyWholeDocument.Name = "barItemCopyWholeDocument";
            this.barItemCopyWholeDocument.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barItemCopyWholeDocument_ItemClick);
            resources.ApplyResources(this.barItemCopyWholeDocument, "barItemCopyWholeDocument");
            // 
            // barItemCopySelectedDetails
            // 
            this.barItemCopySelectedDetails.Id = 7;
            this.barItemCopySelectedDetails.Name = "barItemCopySelectedDetails";
            this.barItemCopySelectedDetails.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barItemCopySelectedDetails_ItemClick);
            resources.ApplyResources(this.barItemCopySelectedDetails, "barItemCopySelectedDetails");
            // 
            // barItemCopyAsTabDelimitedText
            // 
            this.barItemCopyAsTabDelimitedText.Id = 12;
            this.barItemCopyAsTabDelimitedText.Name = "barItemCopyAsTabDelimitedText";
            this.barItemCopyAsTabDelimitedText.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barItemCopyAsTabDelimitedText_ItemClick);
            resources.ApplyResources(this.barItemCopyAsTabDelimitedText, "barItemCopyAsTabDelimitedText");
            // 
            // barItemPasteWholeDocument
            // 
            this.barItemPasteWholeDocument.Id = 2;
            this.barItemPasteWholeDocument.Name = "barItemPasteWholeDocument";
            this.barItemPasteWholeDocument.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barItemPasteWholeDocument_ItemClick);
            resources.ApplyResources(this.barItemPasteWholeDocument, "barItemPasteWholeDocument");
            // 
            // barItemPasteItemDetailOnly
            // 
            this.barItemPasteItemDetailOnly.Id = 3;
            this.barItemPasteItemDetailOnly.Name = "barItemPasteItemDetailOnly";
            this.barItemPasteItemDetailOnly.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barItemPasteItemDetailOnly_ItemClick);
            resources.ApplyResources(this.barItemPasteItemDetailOnly, "barItemPasteItemDetailOnly");
            // 
            // iUndoMaster
            // 
            this.iUndoMaster.Id = 8;
            this.iUndoMaster.Name = "iUndoMaster";
            this.iUndoMaster.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.iUndoMaster_ItemClick);
            resources.ApplyResources(this.iUndoMaster, "iUndoMaster");
            // 
            // iEditMRU
            // 
            this.iEditMRU.Id = 10;
            this.iEditMRU.Name = "iEditMRU";
            this.iEditMRU.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.iEditMRU_ItemClick);
            resources.ApplyResources(this.iEditMRU, "iEditMRU");
            // 
            // barBtnSaveInKIV
            // 
            this.barBtnSaveInKIV.Id = 11;
            this.barBtnSaveInKIV.Name = "barBtnSaveInKIV";
            this.barBtnSaveInKIV.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barBtnSaveInKIV_ItemClick);
            resources.ApplyResources(this.barBtnSaveInKIV, "barBtnSaveInKIV");
            // 
            // barSubItem2
            // 
            this.barSubItem2.Id = 4;
            this.barSubItem2.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barItemCopyFrom),
            new DevExpress.XtraBars.LinkPersistInfo(this.barItemCopyTo)});
            this.barSubItem2.Name = "barSubItem2";
            this.barSubItem2.Popup += new System.EventHandler(this.barSubItem2_Popup);
            resources.ApplyResources(this.barSubItem2, "barSubItem2");
            // 
            // barItemCopyFrom
            // 
            this.barItemCopyFrom.Id = 5;
            this.barItemCopyFrom.Name = "barItemCopyFrom";
            this.barItemCopyFrom.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barItemCopyFrom_ItemClick);
            resources.ApplyResources(this.barItemCopyFrom, "barItemCopyFrom");
            // 
            // barItemCopyTo
            // 
            this.barItemCopyTo.Id = 6;
            this.barItemCopyTo.Name = "barItemCopyTo";
            this.barItemCopyTo.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barItemCopyTo_ItemClick);
            resources.ApplyResources(this.barItemCopyTo, "barItemCopyTo");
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

        #region EventArgs
        /// <summary>
        /// Argument handed to form scripts. It gives access to the form, its header panel, grid and
        /// tab control, the document with its master and detail tables, the database setting and
        /// the window mode.
        /// </summary>
        public class FormEventArgs
        {
            private FormStockUOMConversionEntry myForm;
            private StockUOMConversion myStockUOMConversion;

            public FormEventArgs(FormStockUOMConversionEntry form, StockUOMConversion doc)
            {
                this.myForm = form;
                this.myStockUOMConversion = doc;
            }

            public FormStockUOMConversionEntry Form
            {
                get
                {
                    return myForm;
                }
            }

            public DevExpress.XtraEditors.PanelControl HeaderPanel
            {
                get
                {
                    return myForm.panelHeader;
                }
            }

            public DevExpress.XtraGrid.GridControl GridControl
            {
                get
                {
                    return myForm.myGridControl;
                }
            }

            public DevExpress.XtraTab.XtraTabControl TabControl
            {
                get
                {
                    return myForm.tabControl1;
                }
            }

            public StockUOMConversion StockUOMConversion
            {
                get
                {
                    return myStockUOMConversion;
                }
            }

            public DataTable MasterTable
            {
                get
                {
                    return myStockUOMConversion.DataTableMaster;
                }
            }

            public DataTable DetailTable
            {
                get
                {
                    return myStockUOMConversion.DataTableDetail;
                }
            }

            /// <summary>
            /// Maps the document action to a window mode: New gives AddNew, Edit gives Edit, and
            /// anything else gives View.
            /// </summary>
            public Document.EditWindowMode EditWindowMode
            {
                get
                {
                    if (myStockUOMConversion.Action == StockUOMConversionAction.New)
                        return Document.EditWindowMode.AddNew;
                    if (myStockUOMConversion.Action == StockUOMConversionAction.Edit)
                        return Document.EditWindowMode.Edit;
                    else
                        return Document.EditWindowMode.View;
                }
            }

            public DBSetting DBSetting
            {
                get
                {
                    return myForm.myDBSetting;
                }
            }
        }

        /// <summary>
        /// The subclasses add no members; each gives one hook its own argument type.
        /// </summary>
        public class FormInitializeEventArgs : FormEventArgs
        {
            public FormInitializeEventArgs(FormStockUOMConversionEntry form, StockUOMConversion doc)
                : base(form, doc)
            {

            }
        }

        public class FormDataBindingEventArgs : FormEventArgs
        {
            public FormDataBindingEventArgs(FormStockUOMConversionEntry form, StockUOMConversion doc)
                : base(form, doc)
            {
            }
        }

        public class FormShowEventArgs : FormEventArgs
        {
            public FormShowEventArgs(FormStockUOMConversionEntry form, StockUOMConversion doc)
                : base(form, doc)
            {
            }
        }

        public class FormClosedEventArgs : FormEventArgs
        {
            public FormClosedEventArgs(FormStockUOMConversionEntry form, StockUOMConversion doc)
                : base(form, doc)
            {
            }
        }
        public class FormBeforeSaveEventArgs : FormEventArgs
        {
            public FormBeforeSaveEventArgs(FormStockUOMConversionEntry form, StockUOMConversion doc)
                : base(form, doc)
            {
            }
        }

        /// <summary>
        /// FromMasterRecord wraps the source document in a new record object on every read.
        /// </summary>
        public class AfterCopyToNewDocumentEventArgs : StockUOMConversionEventArgs
        {
            private StockUOMConversion myFromStock;

            internal AfterCopyToNewDocumentEventArgs(StockUOMConversion doc, StockUOMConversion fromDoc)
                : base(doc)
            {
                myFromStock = fromDoc;
            }
            public StockUOMConversionRecord FromMasterRecord
            {
                get
                {
                    return (new StockUOMConversionRecord(myFromStock));
                }
            }
        }

        /// <summary>
        /// Same shape as AfterCopyToNewDocumentEventArgs, passed after importing from a document
        /// chosen in the search.
        /// </summary>
        public class AfterCopyFromOtherDocumentEventArgs : StockUOMConversionEventArgs
        {
            private StockUOMConversion myFromStock;
            internal AfterCopyFromOtherDocumentEventArgs(StockUOMConversion doc, StockUOMConversion fromDoc)
                : base(doc)
            {
                myFromStock = fromDoc;
            }
            public StockUOMConversionRecord FromMasterRecord
            {
                get
                {
                    return (new StockUOMConversionRecord(myFromStock));
                }
            }
        }
        #endregion EventArgs

        /// <summary>
        /// Enter-key filter settings for this form. It registers the grid by control name and
        /// excludes the note tab and a tab named tabPageExternalLink.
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
            {
				this.AddGridControl("myGridControl");

                this.SetNoFilterTabPage("tabPageExternalLink");
                this.SetNoFilterTabPage("tabPageNote");
            }

            /// <summary>
            /// Allows only a blank row to be removed, one with no item code and an empty
            /// description, and never while the document is in view mode.
            /// </summary>
            protected override bool CanDelete(DataRow row)
            {
                bool returnValue = row["ItemCode"] == DBNull.Value && row["Description"].ToString().Length == 0;
                if (myDocument != null && myDocument.Action == StockUOMConversionAction.View)
                    returnValue = false;
                return returnValue;
            }
        }
		#endregion
    }
}
