/*
 * Edits one stock transfer document on a DevExpress form. Master fields are data-bound to the
 * document's master table, and the detail grid is bound to its detail table. Separate undo
 * managers track each table. The constructor builds the controls, loads per-database settings,
 * remark names, MRU lists and lookup edits, runs the script hooks, and then hands the document to
 * SetStockTransfer. StartForm points an existing form instance at another document.
 * SetStockTransfer rebinds only when the document instance changes, and it runs binding, control
 * state, undo, grid focus, UDF setup, auto-save and the OnDataBinding hooks in a fixed order.
 */
#region Using Directives

using System;
using System.Data;
using System.Windows.Forms;
using System.IO;
using DevExpress.XtraEditors;
using DevExpress.XtraBars;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraTab;
using DevExpress.XtraEditors.Repository;
using CYDETOR.Localization;
using CYDETOR.Data;
using CYDETOR.Application;
using CYDETOR.Misc;
using CYDETOR.TelroNex.RegistryID;
using CYDETOR.TelroNex.XtraUtils;
using DevExpress.XtraEditors.Controls;

#endregion

namespace CYDETOR.TelroNex.Stock.StockTransfer
{
    public partial class FormStockTransferEntry : DevExpress.XtraEditors.XtraForm
	{
        private bool myLastValidationSuccess = true;
        /// <summary>
        /// Height of the instant-info area. It starts at 156, is written to the per-user setting
        /// file by SaveLocalSetting and is replaced by LoadLocalSetting when a saved setting
        /// exists.
        /// </summary>
        private int myInstantInfoHeight = 156;
        private int myFooterHeight = 31;
        private DBRegistry myDBReg;
        private bool myUseLookupEditToInputItemCode;
        private bool mySkipExecuteFormActivated = false;
        /// <summary>
        /// The document currently shown. SetStockTransfer compares against it by reference to
        /// decide whether rebinding is needed.
        /// </summary>
        private StockTransfer myStockTransfer;
        private DBSetting myDBSetting;
        private int myColBatchNoVisibleIndex;
        private int myColProjNoVisibleIndex;
        private int myColDeptNoVisibleIndex;
        private BarButtonItem iUndoMaster;
        private DataSet myLastDragDataSet;
        /// <summary>
        /// Tracks changes to the master table (excluding Total). It drives the enabled state of
        /// iUndoMaster and is rebuilt each time a new document is assigned.
        /// </summary>
        private UndoManager myMasterRecordUndo;
        /// <summary>
        /// Tracks changes to the detail table (excluding SubTotal) and drives sbtnUndo. It is
        /// rebuilt with CalcSubTotal as its row fill delegate.
        /// </summary>
        private UndoManager myDetailRecordUndo;
        private MRUHelper myMRUHelperForDescription;
        private MRUHelper myMRUHelperForReason;
        private MRUHelper myMRUHelperForRef;
        private MRUHelper myMRUHelperForRemark1;
        private MRUHelper myMRUHelperForRemark2;
        private MRUHelper myMRUHelperForRemark3;
        private MRUHelper myMRUHelperForRemark4;        

        private MRUHelper myMRUHelperForAuthorisedBy; 
        private CYDETOR.TelroNex.DragDrop.DocumentCarrier myDropDocCarrier;
        private bool myItemCodeFromPopup = false;
        private bool myCanDrag = false;
        private bool myHasDeactivated = false;
        private CYDETOR.TelroNex.XtraUtils.CustomizeGridLayout myGridLayout;
        private int myInProcessTempDocument = 0;
        private bool mySaveInKIV;
        private CYDETOR.TelroNex.Common.RemarkName myRemarkName;
        private CYDETOR.TelroNex.Common.RemarkNameEntity myRemarkNameEntity;
        private Profiler myProfiler;
        private CYDETOR.TelroNex.Scripting.ScriptObject myScriptObject;
        private bool myIsBeforeStartDate = false;
        private int myDisableAutoSaveCounter = 0;
        /// <summary>
        /// Re-read from the registry each time a different document is assigned, so a changed
        /// setting takes effect on the next document.
        /// </summary>
        private bool myIsAutomaticMergeSameItemCode;
        private Stock.Item.FormItemSearch myFormItemSearch;
        protected CYDETOR.TelroNex.Settings.DecimalSetting myDecimalSetting;
        protected CYDETOR.TelroNex.Authentication.UserAuthentication myUserAuthentication;
        /// <summary>
        /// Edit options for the current session. Its ShowProceedNewStockTransfer flag decides
        /// whether the keep-after-save checkbox can appear.
        /// </summary>
        private FormStockTransferEditOption myEditOption;
        private System.ComponentModel.IContainer components;
        private bool myHasUnlinkLookupEditEventHandlers;
        private GridView gridViewStockDetail;
        private GridColumn colSeq;
        private GridColumn colNumbering;
        private GridColumn colItemCode;
        private GridColumn colDescription;
        private GridColumn colProjNo;
        private GridColumn colDeptNo;
        private GridColumn colQty;
        private GridColumn colUOM;
        private GridColumn colUnitCost;
        private GridColumn colSubTotal;
        private GridColumn colPrintOut;
        private RepositoryItemLookUpEdit repItemLkEdt_ItemCode;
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
        private BarButtonItem iEditDescriptionMRU;
        private BarButtonItem iEditReasonMRU;
        private BarButtonItem iEditRefMRU;
        private BarButtonItem iEditAuthorisedByMRU;
        private GridColumn colFurtherDescription;
        private RepositoryItemButtonEdit repItemBtnEdt_FurtherDescription;
        private RepositoryItemCheckEdit repItemCkEdt_General;
        private BarButtonItem barBtnSaveInKIV;
        private GridColumn colSerialNoList;
        private BarButtonItem iEditRemark1MRU;
        private BarButtonItem iEditRemark2MRU;
        private BarButtonItem iEditRemark3MRU;
        private BarSubItem barSubItem3;
        private BarButtonItem iEditRemark4MRU;
        private TextEdit textEdtRefDocNo;
        private DateEdit dateEdtDate;
        private System.Windows.Forms.Label lblRefDocNo;
        private System.Windows.Forms.Label lblStockAdjNo;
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
        private CheckEdit chkedtNextRecord;
        private PanelControl panel5;
        private CYDETOR.Controls.MemoEdit memoEdtNote;
        private CYDETOR.Controls.ExternalLinkBox externalLinkBox1;
        private SimpleButton sbtnInsertBefore;
        private SimpleButton sbtnAddDTL;
        private SimpleButton sbtnDeleteDTL;
        private System.Windows.Forms.Label lblCancelled;
        private System.Windows.Forms.Label lblTotal;
        private TextEdit textEdtTotal;
        private PanelControl panelHeader;
        private SimpleButton sbtnItemSearch;
        private BarDockControl barDockControlTop;
        private BarDockControl barDockControlBottom;
        private BarDockControl barDockControlLeft;
        private BarDockControl barDockControlRight;
        private TextEdit txtEdtStockTransferNo;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private LookUpEdit leToLoc;
        private LookUpEdit leFromLoc;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label3;
        private ImageList imageList1;
        private SimpleButton sbtnSelectAll;
        private SimpleButton sbtnUndo;
        private SimpleButton sbtnRangeSet;
        private MRUEdit mruEdtDescription;
        private MRUEdit mruEdtReason;
        private MRUEdit mruEdtRef;
        private MRUEdit mruEdtAuthorisedBy;
        private LookUpEdit luEdtDocNoFormat;
        private ScanBarcodeControl scanBarcodeControl1;
        private PanelControl panelControl1;
        private PanelControl panelBottom;
        private CYDETOR.TelroNex.Inquiry.UserControls.UCInquiryStock ucInquiryStock;
        private SimpleButton sbtnShowInstantInfo;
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
        private MRUEdit mruEdtRemark1;
        private MRUEdit mruEdtRemark2;
        private MRUEdit mruEdtRemark3;
        private MRUEdit mruEdtRemark4;
        private BarButtonItem barItemCopyAsTabDelimitedText;
        private System.Windows.Forms.Timer timer2;
        
        /// <summary>
        /// Convenience overload that uses a default FormStockTransferEditOption.
        /// </summary>
        public FormStockTransferEntry(StockTransfer stockTransfer) : this(stockTransfer, new FormStockTransferEditOption()) 
        { 
        }

        public FormStockTransferEntry(StockTransfer stockTransfer, FormStockTransferEditOption editOption)
        {
            myProfiler = new Profiler("Stock Transfer", stockTransfer.GeneralSetting.GetProfilerLogPath());
            myProfiler.Start();

            if (stockTransfer == null) throw new ArgumentNullException("stockTransfer");
            if (editOption == null) throw new ArgumentNullException("editOption");
            
            myEditOption = editOption;
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
            System.Windows.Forms.FormUtils.AfterInitializeComponent(this);
            // DBSetting and DBReg come from the document's command. They must be set before
            // SetUseLookupEditToInputItemCode, which reads myDBReg, and before any of the setup
            // calls below that take myDBSetting.
            myDBSetting = stockTransfer.Command.DBSetting;
            myDBReg = stockTransfer.Command.DBReg;
            // Form-level script object. Its OnFormInitialize and OnDataBinding hooks run before
            // the document's own script hooks.
            myScriptObject = CYDETOR.TelroNex.Scripting.ScriptManager.CreateObject(myDBSetting, "StockTransferEditForm");

            btnPreview.ReportType = "Stock Transfer Document";
            btnPreview.SetDBSetting(myDBSetting);
            btnPrint.ReportType = "Stock Transfer Document";
            btnPrint.SetDBSetting(myDBSetting);
            memoEdtNote.SetDBSetting(myDBSetting);
            // Shared per-database settings are fetched with GetOrCreate rather than built per
            // form.
            myDecimalSetting = TelroNex.Settings.DecimalSetting.GetOrCreate(myDBSetting);
            myUserAuthentication = TelroNex.Authentication.UserAuthentication.GetOrCreate(myDBSetting);

            SetUseLookupEditToInputItemCode();
            // InitRemark has to run before InitMRUHelper. InitMRUHelper calls
            // myRemarkNameEntity.IsRemarkSupportMRU, which would fail with a null entity.
            InitRemark();               
            InitMRUHelper();
            SetupLookupEdit();
            // Starts with empty item codes. SetStockTransfer reloads it with the first detail
            // row's item and UOM.
            ucInquiryStock.Initialize(myDBSetting, "", "", "", "", TelroNex.Inquiry.InquiryType.Stock);
            TelroNex.Help.HelpProvider.SetHelpTopic(new System.Windows.Forms.HelpProvider(), this, "Multi_Location_Stock.htm");

            // The same event argument, carrying this form and the document, is passed to both
            // script hooks so both see the same objects.
            FormInitializeEventArgs arg = new FormInitializeEventArgs(this, stockTransfer);

            //::Loosely coupled event triggering
            myScriptObject.RunMethod("OnFormInitialize", new Type[] { arg.GetType() }, new Object[] { arg });
            //::Loosely coupled event triggering

            //Module developer can custom the Layout with module object script, the event is fired after assign Stock Transfer object
            stockTransfer.ScriptObject.RunMethod("OnFormInitialize", new Type[] { arg.GetType() }, new Object[] { arg });

            // myStockTransfer is still null here, so the reference check in SetStockTransfer
            // passes and a full binding happens.
            SetStockTransfer(stockTransfer);
            LogActivity(myDBSetting, stockTransfer);
        }

        /// <summary>
        /// Uses a default edit option, like the one-argument constructor.
        /// </summary>
        [StartThreadForm]
        public void StartForm(StockTransfer stockTransfer)
        {
            StartForm(stockTransfer, new FormStockTransferEditOption());
        }

        /// <summary>
        /// Reuses an already-built form for another document. It refreshes only the settings that
        /// can differ per document or user, and does not rebuild remarks, MRU helpers or lookup
        /// edits. If the same StockTransfer instance is passed again, SetStockTransfer does
        /// nothing, but the activity is still logged.
        /// </summary>
        [StartThreadForm]
        public void StartForm(StockTransfer stockTransfer, FormStockTransferEditOption editOption)
        {
            myProfiler.Start();
            myEditOption = editOption;

            myDBSetting = stockTransfer.Command.DBSetting;
            myDBReg = stockTransfer.Command.DBReg;
            // Re-read before SetStockTransfer so the item code column's editor matches the current
            // registry value when the grid is rebound.
            SetUseLookupEditToInputItemCode();    //Load the Setting first.
            LoadLocalSetting();

            SetStockTransfer(stockTransfer);
            // Here the profiler is stopped with the localized subsequent-open label, measuring the
            // time from StartForm to the end of binding.
            myProfiler.Stop(Localizer.GetString((StockTransferStringId.Code_SubsequentOpenEditWindow)));
            LogActivity(myDBSetting, stockTransfer);
        }

        /// <summary>
        /// Chooses the item code editor from the registry flag. The lookup columns are built only
        /// when the repository item has no columns yet, so repeated calls from StartForm do not
        /// rebuild them. When the flag is false, ColumnEdit is set to null and the column falls
        /// back to the grid's default editor.
        /// </summary>
        private void SetUseLookupEditToInputItemCode()
        {
            myUseLookupEditToInputItemCode = myDBReg.GetBoolean(new CYDETOR.TelroNex.RegistryID.Misc.UseLookupEditToInputItemCode());
            if (myUseLookupEditToInputItemCode)
            {
                if (repItemLkEdt_ItemCode.Columns.Count == 0)
                    TelroNex.XtraUtils.DefaultLookupEditBuilder.GetOrCreate(myDBSetting).ItemLookupEditBuilder.BuildLookupEdit(repItemLkEdt_ItemCode, myDBSetting);
                colItemCode.ColumnEdit = repItemLkEdt_ItemCode;
            }
            else
            {
                colItemCode.ColumnEdit = null;
            }
        }

        /// <summary>
        /// Writes an activity stream entry under type "ST" with the document key, only for Edit and
        /// View actions. Any other action, such as a new document, is not logged.
        /// </summary>
        private void LogActivity(CYDETOR.Data.DBSetting dbSetting, StockTransfer stockTransfer)
        {
            if (stockTransfer.Action == StockTransferAction.Edit)
                CYDETOR.TelroNex.ActivityStream.Activity.Log(dbSetting, "ST", stockTransfer.DocKey, 0, Localizer.GetString(StockTransferString.ViewStockTransferInEditMode, myUserAuthentication.LoginUserID, stockTransfer.DocNo.ToString()), "");
            else if (stockTransfer.Action == StockTransferAction.View)
                CYDETOR.TelroNex.ActivityStream.Activity.Log(dbSetting, "ST", stockTransfer.DocKey, 0, Localizer.GetString(StockTransferString.ViewStockTransfer, myUserAuthentication.LoginUserID, stockTransfer.DocNo.ToString()), "");
        }

        /// <summary>
        /// Persists three values to the per-user file "StockTransferCondition.setting": the
        /// keep-after-save checkbox, the instant-info height, and whether the window is maximized.
        /// </summary>
        private void SaveLocalSetting()
        {
            StockTransferKeepAfterSave setting = new StockTransferKeepAfterSave();
            setting.CheckKeepAfterSave = chkedtNextRecord.Checked;
            setting.InstantInfoHeight = myInstantInfoHeight;   
            setting.MaximizeWindow = this.WindowState == FormWindowState.Maximized;
            try
            {
                TelroNex.PersistenceUtil.SaveUserSetting(setting, "StockTransferCondition.setting");
            }
            catch (Exception exp) { CYDETOR.Application.StandardExceptionHandler.WriteExceptionToErrorLog(exp); }    //saving local setting not important, if error silently ingore.
        }

        /// <summary>
        /// Restores the values saved by SaveLocalSetting. When no setting exists (null), the
        /// current values such as the 156 default height stay as they are.
        /// </summary>
        private void LoadLocalSetting()
        {
            StockTransferKeepAfterSave setting = (StockTransferKeepAfterSave)TelroNex.PersistenceUtil.LoadUserSetting("StockTransferCondition.setting");
            if (setting != null)
            {
                chkedtNextRecord.Checked = setting.CheckKeepAfterSave;
                myInstantInfoHeight = setting.InstantInfoHeight;   
                // The window is only ever switched to maximized here. A false value leaves the
                // current window state unchanged rather than restoring it.
                if (setting.MaximizeWindow)
                {
                    this.WindowState = FormWindowState.Maximized;
                }
            }
        }

        private void SetStockTransfer(StockTransfer newStockTransfer)
		{
			// Reference comparison: passing the instance already on the form skips all rebinding,
			// grid setup and script hooks.
			if (myStockTransfer != newStockTransfer)
			{
                myIsAutomaticMergeSameItemCode = myDBReg.GetBoolean(new CYDETOR.TelroNex.RegistryID.BarCode.AutomaticMergeSameItemCode());
                // Clears the document number format selection so a value chosen for the previous
                // document does not carry over.
                luEdtDocNoFormat.EditValue = null;
                myStockTransfer = newStockTransfer;
                myStockTransfer.EnableAutoLoadItemDetail = true;
				// Master bindings are rebuilt before the grid's data source is switched, so header
				// controls and grid both point at the new document.
				BindingMasterData();

                myGridControl.DataSource = myStockTransfer.DataTableDetail;
                // Forces the grid to display rows in ascending Seq order whatever the row order in
                // the underlying table.
                gridViewStockDetail.Columns["Seq"].SortOrder = DevExpress.Data.ColumnSortOrder.Ascending;

                // The keep-after-save checkbox only appears for a new document, and only when the
                // edit option allows proceeding to a new transfer.
                chkedtNextRecord.Visible = myStockTransfer.Action == StockTransferAction.New && myEditOption.ShowProceedNewStockTransfer;

                SetControlState();

                RefreshLookupEdit();    
                    
                // The undo managers are created against the new document's tables, so undo history
                // never spans two documents.
                InitUndoManager();

                InitDelegate();

                string itemCode, UOM;
                // The first detail row supplies the item and UOM for the stock inquiry panel. With
                // no details, both are empty strings.
                if (myStockTransfer.DetailCount > 0)
                {
                    DataRow dtlRow = myStockTransfer.DataTableDetail.Rows[0];
                    itemCode = dtlRow["ItemCode"].ToString();
                    UOM = dtlRow["UOM"].ToString();
                }
                else
                {
                    itemCode = "";
                    UOM = "";
                }

                // With exactly one data row, the focus handler is called as if moving from row 0
                // to row 0. Otherwise it receives the current focused handle as both old and new,
                // so the handler refreshes for whatever row is focused.
                if (gridViewStockDetail.DataRowCount == 1)
                {
                    gridViewStockDetail_FocusedRowChanged(gridViewStockDetail, new FocusedRowChangedEventArgs(0, 0));
                }
                else
                {
                    gridViewStockDetail_FocusedRowChanged(gridViewStockDetail, new FocusedRowChangedEventArgs(gridViewStockDetail.FocusedRowHandle, gridViewStockDetail.FocusedRowHandle));
                }
                
                
                ucInquiryStock.Reload(itemCode, UOM, "", "");

                // User-defined fields are added to the detail grid under "XFERDTL" and to the tab
                // control under "XFER", using the master table.
                TelroNex.UDF.UDFUtil udfUtil = new TelroNex.UDF.UDFUtil(myDBSetting);
                udfUtil.SetupGrid(gridViewStockDetail, "XFERDTL");
                udfUtil.SetupTabControl(tabControl1, "XFER", myStockTransfer.DataTableMaster);

                mySaveInKIV = false;

                // AutoSaveSeconds is converted to the timer's milliseconds; for example, 30
                // seconds gives an interval of 30000. The timer restarts for every newly assigned
                // document.
                timer1.Interval = TelroNex.Settings.TempDocumentSetting.Default.AutoSaveSeconds * 1000;             
                timer1.Enabled = true;
              
                // The form's Tag carries a filter option holding the current document.
                MyFilterOption mfo = new MyFilterOption();
                mfo.Document = myStockTransfer;
                this.Tag = mfo;

                // The save-and-preview and save-and-print buttons are enabled only when the
                // logged-in user has the matching report access right.
                sbtnSavePreview.Enabled = myUserAuthentication.AccessRight.IsAccessible("STK_XFER_DOC_REPORT_PREVIEW");
                sbtnSavePrint.Enabled = myUserAuthentication.AccessRight.IsAccessible("STK_XFER_DOC_REPORT_PRINT");

                // Runs the document script's OnFormInitialize with the header panel, grid and
                // tabs, after all standard setup, so a script can adjust the finished layout.
                FormInitialize();

                //::Loosely coupled event triggering
                FormDataBindingEventArgs arg = new FormDataBindingEventArgs(this, myStockTransfer);
                // OnDataBinding fires last, after all bindings and UDF setup. The form-level
                // script runs first, then the document's script, both with the same argument.
                myScriptObject.RunMethod("OnDataBinding", new Type[] { arg.GetType() }, new Object[] { arg });
                //::Loosely coupled event triggering

                myStockTransfer.ScriptObject.RunMethod("OnDataBinding", new Type[] { arg.GetType() }, new Object[] { arg });                
            }
        }

        /// <summary>
        /// Passes this form as sender plus an argument holding the document, header panel, grid and
        /// tab control. The parameter types are {Object, argument type}, unlike the constructor's
        /// single-argument call. It does nothing when no document is set.
        /// </summary>
        private void FormInitialize()
        {
            if (myStockTransfer != null)
            {
                CYDETOR.TelroNex.Stock.StockTransfer.FormInitializeEventArgs arg = new CYDETOR.TelroNex.Stock.StockTransfer.FormInitializeEventArgs(myStockTransfer, panelHeader, myGridControl, tabControl1);
                myStockTransfer.ScriptObject.RunMethod("OnFormInitialize", new Type[] { typeof(Object), arg.GetType() }, new Object[] { this, arg });
            }
        }
        
        private void BindingMasterData()
        {
            // Existing bindings are cleared first. Adding a second binding for the same control
            // property would throw in WinForms when a new document is bound.
            TelroNex.Controls.ControlsHelper.ClearDataBinding(this.Controls);

            this.txtEdtStockTransferNo.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.myStockTransfer.DataTableMaster, "DocNo"));
            this.textEdtRefDocNo.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.myStockTransfer.DataTableMaster, "RefDocNo"));
            this.mruEdtDescription.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.myStockTransfer.DataTableMaster, "Description"));
            // The note editor binds to its "rtf" property, so the Note column holds rich text.
            this.memoEdtNote.DataBindings.Add(new System.Windows.Forms.Binding("rtf", this.myStockTransfer.DataTableMaster, "Note"));
            this.textEdtTotal.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.myStockTransfer.DataTableMaster, "Total"));
            this.dateEdtDate.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.myStockTransfer.DataTableMaster, "DocDate"));
            // The external link box binds its "Links" property to the ExternalLink column.
            this.externalLinkBox1.DataBindings.Add(new System.Windows.Forms.Binding("Links", myStockTransfer.DataTableMaster, "ExternalLink"));
            this.mruEdtReason.DataBindings.Add("EditValue", this.myStockTransfer.DataTableMaster, "Reason");
            this.mruEdtRef.DataBindings.Add("EditValue", this.myStockTransfer.DataTableMaster, "Ref");
            this.mruEdtAuthorisedBy.DataBindings.Add("EditValue", this.myStockTransfer.DataTableMaster, "AuthorisedBy");
            this.leFromLoc.DataBindings.Add(new Binding("EditValue", myStockTransfer.DataTableMaster, "FromLocation"));
            this.leToLoc.DataBindings.Add(new Binding("EditValue", myStockTransfer.DataTableMaster, "ToLocation"));
            this.mruEdtRemark1.DataBindings.Add("EditValue", this.myStockTransfer.DataTableMaster, "Remark1");
            this.mruEdtRemark2.DataBindings.Add("EditValue", this.myStockTransfer.DataTableMaster, "Remark2");
            this.mruEdtRemark3.DataBindings.Add("EditValue", this.myStockTransfer.DataTableMaster, "Remark3");
            this.mruEdtRemark4.DataBindings.Add("EditValue", this.myStockTransfer.DataTableMaster, "Remark4");            
        }

        /// <summary>
        /// Attaches one MRU helper to each MRU editor's properties. For the four remarks, the
        /// helper is created first, and the drop-down items are then cleared when the remark name
        /// entity says that remark does not support MRU.
        /// </summary>
        private void InitMRUHelper()
        {
            myMRUHelperForDescription = MRUHelper.Create(this.myDBSetting, TelroNex.MRUHelperType.TransfferDescription, this.mruEdtDescription.Properties);
            myMRUHelperForReason = MRUHelper.Create(this.myDBSetting, TelroNex.MRUHelperType.TransferReason, this.mruEdtReason.Properties);            
            myMRUHelperForRef = MRUHelper.Create(this.myDBSetting, TelroNex.MRUHelperType.TransferRef, this.mruEdtRef.Properties);
            myMRUHelperForAuthorisedBy = MRUHelper.Create(this.myDBSetting, TelroNex.MRUHelperType.TransferAuthorisedBy, this.mruEdtAuthorisedBy.Properties);                                  
            myMRUHelperForRemark1 = MRUHelper.Create(this.myDBSetting, TelroNex.MRUHelperType.TransferRemark1, this.mruEdtRemark1.Properties);
            if (myRemarkNameEntity.IsRemarkSupportMRU(1) == false) mruEdtRemark1.Properties.Items.Clear();
            myMRUHelperForRemark2 = MRUHelper.Create(this.myDBSetting, TelroNex.MRUHelperType.TransferRemark2, this.mruEdtRemark2.Properties);
            if (myRemarkNameEntity.IsRemarkSupportMRU(2) == false) mruEdtRemark2.Properties.Items.Clear();
            myMRUHelperForRemark3 = MRUHelper.Create(this.myDBSetting, TelroNex.MRUHelperType.TransferRemark3, this.mruEdtRemark3.Properties);
            if (myRemarkNameEntity.IsRemarkSupportMRU(3) == false) mruEdtRemark3.Properties.Items.Clear();
            myMRUHelperForRemark4 = MRUHelper.Create(this.myDBSetting, TelroNex.MRUHelperType.TransferRemark4, this.mruEdtRemark4.Properties);
            if (myRemarkNameEntity.IsRemarkSupportMRU(4) == false) mruEdtRemark4.Properties.Items.Clear();
        }

        /// <summary>
        /// Description, reason, ref and authorised-by lists are saved unconditionally. A remark
        /// list is saved only when that remark supports MRU and its helper exists, matching how
        /// InitMRUHelper treats remarks.
        /// </summary>
        private void SaveMRUHelper()
        {
            myMRUHelperForDescription.SaveMRUItems();
            myMRUHelperForReason.SaveMRUItems();
            myMRUHelperForRef.SaveMRUItems();
            myMRUHelperForAuthorisedBy.SaveMRUItems();
            if (myRemarkNameEntity.IsRemarkSupportMRU(1) == true && myMRUHelperForRemark1 != null) myMRUHelperForRemark1.SaveMRUItems();
            if (myRemarkNameEntity.IsRemarkSupportMRU(2) == true && myMRUHelperForRemark2 != null) myMRUHelperForRemark2.SaveMRUItems();
            if (myRemarkNameEntity.IsRemarkSupportMRU(3) == true && myMRUHelperForRemark3 != null) myMRUHelperForRemark3.SaveMRUItems();
            if (myRemarkNameEntity.IsRemarkSupportMRU(4) == true && myMRUHelperForRemark4 != null) myMRUHelperForRemark4.SaveMRUItems();
        }

        /// <summary>
        /// Loads the remark names for document type "ST". The result is read by InitMRUHelper,
        /// SaveMRUHelper and SetupRemark.
        /// </summary>
        private void InitRemark()
        {
            myRemarkName = TelroNex.Common.RemarkName.Create(myDBSetting);
            myRemarkNameEntity = myRemarkName.GetRemarkName("ST");
        }

        /// <summary>
        /// Copies the four remark captions onto their labels. The labels must be set first, because
        /// each MRU menu caption is built from the label text.
        /// </summary>
        private void SetupRemark()
        {
            labelRemark1.Text = myRemarkNameEntity.GetRemarkName(1);
            labelRemark2.Text = myRemarkNameEntity.GetRemarkName(2);
            labelRemark3.Text = myRemarkNameEntity.GetRemarkName(3);
            labelRemark4.Text = myRemarkNameEntity.GetRemarkName(4);

            // Initialize MRU menu item for Remark
            if (myRemarkNameEntity.IsRemarkSupportMRU(1) == false)
            {
                iEditRemark1MRU.Visibility = BarItemVisibility.Never;
            }
            else
            {
                iEditRemark1MRU.Caption = Localizer.GetString(StockStringId.EditRemarkMRUItems, labelRemark1.Text);
            }

            if (myRemarkNameEntity.IsRemarkSupportMRU(2) == false)
            {
                iEditRemark2MRU.Visibility = BarItemVisibility.Never;
            }
            else
            {
                iEditRemark2MRU.Caption = Localizer.GetString(StockStringId.EditRemarkMRUItems, labelRemark2.Text);
            }

            if (myRemarkNameEntity.IsRemarkSupportMRU(3) == false)
            {
                iEditRemark3MRU.Visibility = BarItemVisibility.Never;
            }
            else
            {
                iEditRemark3MRU.Caption = Localizer.GetString(StockStringId.EditRemarkMRUItems, labelRemark3.Text);
            }

            if (myRemarkNameEntity.IsRemarkSupportMRU(4) == false)
            {
                iEditRemark4MRU.Visibility = BarItemVisibility.Never;
            }
            else
            {
                iEditRemark4MRU.Caption = Localizer.GetString(StockStringId.EditRemarkMRUItems, labelRemark4.Text);
            }
        }
       
        /// <summary>
        /// Builds one undo manager per table. The master uses a true flag and the detail a false
        /// flag plus CalcSubTotal as its row fill delegate. Total and SubTotal are excluded from
        /// tracking on their respective tables.
        /// </summary>
        private void InitUndoManager()
        {
            DataTable stAdjMaster = myStockTransfer.DataTableMaster;
            DataTable stAdjDetails = myStockTransfer.DataTableDetail;
            myMasterRecordUndo = new UndoManager(stAdjMaster, true);
            myMasterRecordUndo.ExcludeFields.Add("Total");
            // The handler is attached and the button state set from CanUndo before SaveState runs,
            // so any later CanUndoChanged keeps the menu item in step.
            myMasterRecordUndo.CanUndoChanged += new EventHandler(myMasterRecordUndo_CanUndoChanged);
            iUndoMaster.Enabled = myMasterRecordUndo.CanUndo;

            myDetailRecordUndo = new UndoManager(stAdjDetails, false, new FillRowValueDelegate(CalcSubTotal));
            myDetailRecordUndo.ExcludeFields.Add("SubTotal");
            myDetailRecordUndo.CanUndoChanged += new EventHandler(myDetailRecordUndo_CanUndoChanged);
            sbtnUndo.Enabled = myDetailRecordUndo.CanUndo;

            // SaveState and then KeepCurrentChanges are called on the master first, then on the
            // detail, after both managers and their handlers are set up.
            myMasterRecordUndo.SaveState();
            myMasterRecordUndo.KeepCurrentChanges();
            myDetailRecordUndo.SaveState();
            myDetailRecordUndo.KeepCurrentChanges();
        }

        /// <summary>
        /// Keeps the master undo menu item's enabled state in step with myMasterRecordUndo.CanUndo
        /// whenever it changes.
        /// </summary>
        private void myMasterRecordUndo_CanUndoChanged(object sender, EventArgs e)
        {
            iUndoMaster.Enabled = myMasterRecordUndo.CanUndo;
        }
    }
}
