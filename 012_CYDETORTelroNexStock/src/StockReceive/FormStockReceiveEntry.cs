/*
 * Edits or views one stock receive document: header fields are bound to the document's master
 * table and the lines grid is bound to its detail table. The constructor checks its arguments and
 * builds the controls. It then reads database settings and registry flags, loads remark names
 * before the MRU helpers that consult them, and runs the script OnFormInitialize hooks. Finally it
 * hands the document to SetStockReceive. StartForm sends a later document down that same
 * SetStockReceive path, which does nothing when given the instance already shown. Separate undo
 * managers track the master and detail tables, and a timer started on each new document drives
 * periodic work at the configured auto-save interval.
 */
namespace CYDETOR.TelroNex.Stock.StockReceive
{
	using System;
	using System.ComponentModel;
	using System.Windows.Forms;
	using System.Data;
	
	using CYDETOR.Data;
	using CYDETOR.Controls;
	using CYDETOR.Application;
	using CYDETOR.TelroNex;
	using CYDETOR.TelroNex.Common;
	using CYDETOR.TelroNex.Controls;
	using CYDETOR.Localization;
    using System.IO;
    using CYDETOR.TelroNex.Scripting;
    using DevExpress.XtraBars;
    using DevExpress.XtraGrid.Columns;
    using CYDETOR.Utils;
    using DevExpress.XtraGrid.Views.Grid;
	
	public partial class FormStockReceiveEntry : DevExpress.XtraEditors.XtraForm
    {
        private CYDETOR.Data.DBRegistry myDBReg;
        /// <summary>
        /// Set from the registry by SetUseLookupEditToInputItemCode; when true the item code column
        /// edits through repItemLkEdt_ItemCode, otherwise through the grid's default editor.
        /// </summary>
        private bool myUseLookupEditToInputItemCode = false;
        private bool mySkipExecuteFormActivated = false;
		StockReceive myStockReceive;
		DBSetting myDBSetting;
		int myColLocationVisibleIndex = 0;
		int myColBatchNoVisibleIndex = 0;
		int myColProjNoVisibleIndex = 0;
		int myColDeptNoVisibleIndex = 0;
		System.Data.DataSet myLastDragDataSet;
		UndoManager myMasterRecordUndo;
		UndoManager myDetailRecordUndo;
		CYDETOR.TelroNex.DragDrop.DocumentCarrier myDropDocCarrier;
		bool myItemCodeFromPopup = false;
        bool myCanDrag = false;
		bool myHasDeactivated = false;
		
		CYDETOR.TelroNex.XtraUtils.CustomizeGridLayout myGridLayout;
		
		int myInProcessTempDocument = 0;
		/// <summary>
		/// Reset to false by SetStockReceive each time a different document is loaded.
		/// </summary>
		bool mySaveInKIV = false;
		
		CYDETOR.TelroNex.XtraUtils.MRUHelper myMRUHelper;
		CYDETOR.TelroNex.XtraUtils.MRUHelper myMRUHelperForRemark1;
		CYDETOR.TelroNex.XtraUtils.MRUHelper myMRUHelperForRemark2;
		CYDETOR.TelroNex.XtraUtils.MRUHelper myMRUHelperForRemark3;
		CYDETOR.TelroNex.XtraUtils.MRUHelper myMRUHelperForRemark4;

        CYDETOR.TelroNex.Common.RemarkName myRemarkName;
        CYDETOR.TelroNex.Common.RemarkNameEntity myRemarkNameEntity;

        bool myFilterByLocation;
        CYDETOR.TelroNex.Scripting.ScriptObject myScriptObject;
        bool myIsBeforeStartDate = false;
        int myDisableAutoSaveCounter = 0;

        /// <summary>
        /// Re-read from the registry in SetStockReceive for every new document, so a registry
        /// change takes effect on the next document loaded.
        /// </summary>
        private bool myIsAutomaticMergeSameItemCode;
        private CYDETOR.TelroNex.Stock.Item.FormItemSearch myFormItemSearch = null;

        protected CYDETOR.TelroNex.Settings.DecimalSetting myDecimalSetting;
        protected CYDETOR.TelroNex.Authentication.UserAuthentication myUserAuthentication;

        private System.ComponentModel.IContainer components;
        private bool myHasUnlinkLookupEditEventHandlers;

        private DevExpress.XtraEditors.TextEdit textEdtRefDocNo;
        private DevExpress.XtraEditors.DateEdit dateEdtDate;
        private System.Windows.Forms.Label lblRefDocNo;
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
        private DevExpress.XtraTab.XtraTabPage tabPageExternalLink;
        private DevExpress.XtraEditors.CheckEdit chkedtNextRecord;
        private DevExpress.XtraEditors.PanelControl panel5;
        private CYDETOR.Controls.MemoEdit memoEdtNote;
        private CYDETOR.Controls.ExternalLinkBox externalLinkBox1;
        private DevExpress.XtraEditors.SimpleButton sbtnInsertBefore;
        private DevExpress.XtraEditors.SimpleButton sbtnAddDTL;
        private DevExpress.XtraEditors.SimpleButton sbtnDeleteDTL;
        private System.Windows.Forms.Label lblCancelled;
        private System.Windows.Forms.Label lblTotal;
        private DevExpress.XtraEditors.TextEdit textEdtTotal;
        private DevExpress.XtraEditors.PanelControl panelHeader;
        private DevExpress.XtraEditors.SimpleButton sbtnItemSearch;
        private BarDockControl barDockControlTop;
        private BarDockControl barDockControlBottom;
        private BarDockControl barDockControlLeft;
        private BarDockControl barDockControlRight;
        private DevExpress.XtraEditors.TextEdit txtEdtStockReceiveNo;
        private System.Windows.Forms.ImageList imageList1;
        private DevExpress.XtraEditors.SimpleButton sbtnSelectAll;
        private DevExpress.XtraEditors.SimpleButton sbtnUndo;
        private DevExpress.XtraEditors.SimpleButton sbtnRangeSet;
        private DevExpress.XtraEditors.MRUEdit mruEdtDescription;
        private DevExpress.XtraEditors.LookUpEdit luEdtDocNoFormat;
        private ScanBarcodeControl scanBarcodeControl1;
        private DevExpress.XtraEditors.PanelControl panelControl1;
        private DevExpress.XtraEditors.SimpleButton sbtnShowInstantInfo;
        private DevExpress.XtraEditors.PanelControl panelBottom;
        private CYDETOR.TelroNex.Inquiry.UserControls.UCInquiryStock ucInquiryStock;
        private DevExpress.XtraEditors.SimpleButton sbtnCancelDoc;
        private DevExpress.XtraEditors.SimpleButton sbtnDelete;
        private DevExpress.XtraEditors.SimpleButton sbtnEdit;
        private DevExpress.XtraEditors.SimpleButton sbtnSavePreview;
        private DevExpress.XtraEditors.SimpleButton sbtnSave;
        private DevExpress.XtraEditors.SimpleButton sbtnSavePrint;
        private System.Windows.Forms.Timer timer1;
        private CYDETOR.Controls.Navigator navigator;
        private DevExpress.XtraEditors.SimpleButton sbtnSerialNo;
        private CYDETOR.TelroNex.Controls.PrintButton btnPrint;
        private CYDETOR.TelroNex.Controls.PreviewButton btnPreview;
        private DevExpress.XtraEditors.SplitterControl splitterControl1;
        private DevExpress.XtraTab.XtraTabPage tabPageMoreHeader;
        private System.Windows.Forms.Label labelRemark4;
        private System.Windows.Forms.Label labelRemark3;
        private System.Windows.Forms.Label labelRemark2;
        private System.Windows.Forms.Label labelRemark1;
        private DevExpress.XtraEditors.MRUEdit mruEdtRemark1;
        private DevExpress.XtraEditors.MRUEdit mruEdtRemark2;
        private DevExpress.XtraEditors.MRUEdit mruEdtRemark3;
        private DevExpress.XtraEditors.MRUEdit mruEdtRemark4;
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
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repItemLkEdt_ItemCode;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repItemLkEdt_Location;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repItemLkEdt_ProjNo;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repItemLkEdt_Dept;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repItemLkEdt_ItemUOM;
        private GridColumn colBatchNo;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repItemLkEdt_ItemBatch;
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
        private DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit repItemBtnEdt_FurtherDescription;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repItemCkEdt_General;
        private BarButtonItem barBtnSaveInKIV;
        private GridColumn colSerialNoList;
        private BarSubItem barSubItem3;
        private BarButtonItem iEditRemark1MRU;
        private BarButtonItem iEditRemark2MRU;
        private BarButtonItem iEditRemark3MRU;
        private BarButtonItem iEditRemark4MRU;
        private BarButtonItem barItemCopyAsTabDelimitedText;
        private System.Windows.Forms.Timer timer2;

        /// <summary>
        /// Uses a default edit option, so the proceed-to-new-record checkbox follows that default's
        /// ShowProceedNewStockReceive.
        /// </summary>
        public FormStockReceiveEntry(StockReceive stockReceive) 
            : this(stockReceive, new FormStockReceiveEditOption())
		{
        }

        private bool myLastValidationSuccess = true;
        /// <summary>
        /// Default height for the instant info panel; LoadLocalSetting may overwrite it and
        /// SaveLocalSetting persists it.
        /// </summary>
        private int myInstantInfoHeight = 156;
        private int myFooterHeight = 31;

        /// <summary>
        /// Read in SetStockReceive: its ShowProceedNewStockReceive decides, together with a New
        /// action, whether chkedtNextRecord is shown.
        /// </summary>
        private FormStockReceiveEditOption myEditOption;
        public FormStockReceiveEntry(StockReceive stockReceive, FormStockReceiveEditOption editOption)
        {
            // Both checks run before InitializeComponent, so a null argument fails before any
            // control is built.
            if (stockReceive == null)
                throw new ArgumentNullException("stockReceive");
            if (editOption == null)
                throw new ArgumentNullException("editOption");
            myEditOption = editOption;

            // Controls must exist before the lines below configure btnPreview, btnPrint,
            // memoEdtNote and the grid editors.
            InitializeComponent();
            this.AfterInitializeComponent();

            // DBSetting and DBReg come from the document's command and must be set before any
            // registry read, remark load or lookup setup that follows.
            myDBSetting = stockReceive.Command.DBSetting;
            myDBReg = stockReceive.Command.DBReg;

            myScriptObject = CYDETOR.TelroNex.Scripting.ScriptManager.CreateObject(myDBSetting, "StockReceiveEditForm");
            btnPreview.ReportType = "Stock Receive Document";
            btnPreview.SetDBSetting(myDBSetting);
            btnPrint.ReportType = "Stock Receive Document";
            btnPrint.SetDBSetting(myDBSetting);
            memoEdtNote.SetDBSetting(myDBSetting);

            myDecimalSetting = CYDETOR.TelroNex.Settings.DecimalSetting.GetOrCreate(myDBSetting);
            myUserAuthentication = CYDETOR.TelroNex.Authentication.UserAuthentication.GetOrCreate(myDBSetting);

			// Reads myDBReg and myDBSetting, so it has to follow the two assignments above.
			SetUseLookupEditToInputItemCode();

			// InitRemark must precede InitMRUHelper, which calls
			// myRemarkNameEntity.IsRemarkSupportMRU and would hit a null entity otherwise.
			this.InitRemark();
			this.InitMRUHelper();

			this.SetupLookupEdit();

            // Starts the inquiry panel with no item; SetStockReceive later reloads it with the
            // first detail line's item code and UOM.
            this.ucInquiryStock.Initialize(myDBSetting, "", "", "", "", CYDETOR.TelroNex.Inquiry.InquiryType.Stock);

            CYDETOR.TelroNex.Help.HelpProvider.SetHelpTopic(new HelpProvider(), this, "Stock_Receive.htm#stk030");
			
            // One event argument object goes first to the form-level script object and then to the
            // document's own script object, both before any data is bound.
            FormInitializeEventArgs eventArgs = new FormInitializeEventArgs(this, stockReceive);
            myScriptObject.RunMethod("OnFormInitialize", 
                new Type[] { eventArgs.GetType() }, new object[] { eventArgs });
            stockReceive.ScriptObject.RunMethod("OnFormInitialize",
                new Type[] { eventArgs.GetType() }, new object[] { eventArgs });

            // myStockReceive is still null here, so the inequality check in SetStockReceive passes
            // and the document is always bound.
            this.SetStockReceive(stockReceive);
            this.LogActivity(myDBSetting, stockReceive);
        }

        [CYDETOR.Application.StartThreadForm]
        public void StartForm(StockReceive stockReceive)
        {
            // Same default as the one-argument constructor.
            StartForm(stockReceive, new FormStockReceiveEditOption());
        }

        [CYDETOR.Application.StartThreadForm]
        public void StartForm(StockReceive stockReceive, FormStockReceiveEditOption editOption)
        {
            // Unlike the constructor, this path neither null-checks its arguments nor rebuilds
            // remarks or MRU helpers, and it restores the saved local settings. If the same
            // document instance is passed again, SetStockReceive does nothing, but LogActivity
            // still logs.
            myEditOption = editOption;
            myDBSetting = stockReceive.Command.DBSetting;
            myDBReg = stockReceive.Command.DBReg;

            this.SetUseLookupEditToInputItemCode();
            this.LoadLocalSetting();

            this.SetStockReceive(stockReceive);
            this.LogActivity(myDBSetting, stockReceive);
        }

        private void SetUseLookupEditToInputItemCode()
        {
            // When the flag is on, lookup columns are built only if the repository editor has none
            // yet, so repeated calls through StartForm do not rebuild them.
            myUseLookupEditToInputItemCode = myDBReg.GetBoolean(new CYDETOR.TelroNex.RegistryID.Misc.UseLookupEditToInputItemCode()); ;
            if (myUseLookupEditToInputItemCode)
            {
                if (repItemLkEdt_ItemCode.Columns.Count == 0)
                {
                    CYDETOR.TelroNex.XtraUtils.DefaultLookupEditBuilder.GetOrCreate(myDBSetting).ItemLookupEditBuilder.BuildLookupEdit(repItemLkEdt_ItemCode, myDBSetting);
                }
                this.colItemCode.ColumnEdit = repItemLkEdt_ItemCode;
            }
            else
            {
                // Clearing ColumnEdit makes the item code column fall back to the grid's default
                // text editor.
                this.colItemCode.ColumnEdit = null;
            }
        }

        private void LogActivity(CYDETOR.Data.DBSetting dbSetting, StockReceive stockReceive)
        {
            // Only Edit and View actions are logged; any other action, such as New, writes no
            // activity entry. Each message is localized with the login user ID and the document
            // number.
            if (stockReceive.Action == StockReceiveAction.Edit)
                CYDETOR.TelroNex.ActivityStream.Activity.Log(dbSetting, "SR", stockReceive.DocKey, 0, Localizer.GetString(StockReceiveString.ViewStockReceiveInEditMode, myUserAuthentication.LoginUserID, stockReceive.DocNo.ToString()), "");
            else if (stockReceive.Action == StockReceiveAction.View)
                CYDETOR.TelroNex.ActivityStream.Activity.Log(dbSetting, "SR", stockReceive.DocKey, 0, Localizer.GetString(StockReceiveString.ViewStockReceive, myUserAuthentication.LoginUserID, stockReceive.DocNo.ToString()), "");
        }
        
        /// <summary>
        /// Persists the keep-after-save checkbox, the instant info height and whether the window is
        /// maximized to a per-user setting file. Any exception is written to the error log instead
        /// of being rethrown to the caller.
        /// </summary>
        private void SaveLocalSetting()
        {
            StockReceiveKeepAfterSave setting = new StockReceiveKeepAfterSave();
            setting.CheckKeepAfterSave = chkedtNextRecord.Checked;
            setting.InstantInfoHeight = myInstantInfoHeight;
            setting.MaximizeWindow = this.WindowState == FormWindowState.Maximized;
            try
            {
                CYDETOR.TelroNex.PersistenceUtil.SaveUserSetting(setting, "StockReceiveCondition.setting");
            }
            catch (Exception error)
            {
                StandardExceptionHandler.WriteExceptionToErrorLog(error);
            }
        }

        /// <summary>
        /// A null result leaves the current defaults in place. The window is only ever switched to
        /// maximized here, never back to normal.
        /// </summary>
        private void LoadLocalSetting()
        {
            StockReceiveKeepAfterSave setting = (StockReceiveKeepAfterSave)CYDETOR.TelroNex.PersistenceUtil.LoadUserSetting(
                "StockReceiveCondition.setting");
            if (setting != null)
            {
                chkedtNextRecord.Checked = setting.CheckKeepAfterSave;
                myInstantInfoHeight = setting.InstantInfoHeight;
                if (setting.MaximizeWindow)
                {
                    this.WindowState = FormWindowState.Maximized;
                }
            }
        }

        private void SetStockReceive(StockReceive newStockReceive)
        {
            // Acts only when a different instance is passed; handing in the document already shown
            // rebinds nothing and restarts nothing.
            if (myStockReceive != newStockReceive)
            {
                myIsAutomaticMergeSameItemCode = myDBReg.GetBoolean(new CYDETOR.TelroNex.RegistryID.BarCode.AutomaticMergeSameItemCode());

                // Clears any document number format chosen for the previous document.
                luEdtDocNoFormat.EditValue = null;

                myStockReceive = newStockReceive;
                myStockReceive.EnableAutoLoadItemDetail = true;

                // Rebinds the header controls to the new master table; this must happen before
                // script hooks and undo managers see the data.
                BindingMasterData();

                myGridControl.DataSource = myStockReceive.DataTableDetail;

                // Sorting on Seq ascending makes the grid show lines in their stored sequence,
                // whatever order they have in the DataTable.
                gridViewStockDetail.Columns["Seq"].SortOrder = DevExpress.Data.ColumnSortOrder.Ascending;

                // The checkbox shows only for a New document and only when the edit option allows
                // it; in Edit or View it is always hidden.
                chkedtNextRecord.Visible = (myStockReceive.Action == StockReceiveAction.New && myEditOption.ShowProceedNewStockReceive);

                this.SetControlState();

                this.RefreshLookupEdit();

                this.InitUndoManager();
                this.InitDelegate();

                string itemCode;
                string uom;

                // The inquiry panel follows the first detail row. With no details both values are
                // empty strings, so the panel is reloaded with no item.
                if (myStockReceive.DetailCount > 0)
                {
                    System.Data.DataRow row = myStockReceive.DataTableDetail.Rows[0];
                    itemCode = row["ItemCode"].ToString();
                    uom = row["UOM"].ToString();
                }
                else
                {
                    itemCode = "";
                    uom = "";
                }

                // The focused-row handler is called directly because binding does not guarantee it
                // fires. With exactly one row it gets handles (0, 0), so row 0 is treated as
                // focused. Otherwise the current focused handle is passed as both the old and new
                // handle.
                if (gridViewStockDetail.DataRowCount == 1)
                {
                    this.gridViewStockDetail_FocusedRowChanged(gridViewStockDetail, new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs(0, 0));
                }
                else
                {
                    this.gridViewStockDetail_FocusedRowChanged(gridViewStockDetail, new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs(gridViewStockDetail.FocusedRowHandle, gridViewStockDetail.FocusedRowHandle));
                }
                ucInquiryStock.Reload(itemCode, uom, "", "");

                // User-defined fields are added to the detail grid under the "RCVDTL" key and to
                // the tab control under "RCV", using the master table.
                CYDETOR.TelroNex.UDF.UDFUtil udfUtil = new CYDETOR.TelroNex.UDF.UDFUtil(myDBSetting);
                udfUtil.SetupGrid(gridViewStockDetail, "RCVDTL");
                udfUtil.SetupTabControl(tabControl1, "RCV", myStockReceive.DataTableMaster);

                mySaveInKIV = false;
                // Seconds are converted to milliseconds, so 30 seconds gives 30000; the int cast
                // drops any fraction of a millisecond. The setting must be positive, because a
                // Windows Forms timer rejects an interval below 1.
                timer1.Interval = (int)(CYDETOR.TelroNex.Settings.TempDocumentSetting.Default.AutoSaveSeconds * 1000);
                timer1.Enabled = true;

                // The form's Tag carries a filter option that holds the current document.
                MyFilterOption filterCond = new MyFilterOption();
                filterCond.Document = myStockReceive;
                base.Tag = filterCond;

                // The save-and-preview and save-and-print buttons are enabled only when the login
                // user has the matching access right.
                this.sbtnSavePreview.Enabled = myUserAuthentication.AccessRight.IsAccessible("STK_RCV_DOC_REPORT_PREVIEW");
                this.sbtnSavePrint.Enabled = myUserAuthentication.AccessRight.IsAccessible("STK_RCV_DOC_REPORT_PRINT");

                // This second OnFormInitialize call goes only to the document's script object,
                // with a (sender, args) signature and access to the header panel, grid and tab
                // control.
                FormInitialize();

                // OnDataBinding runs last, after binding, grid setup, UDFs and button states,
                // again first on the form script and then on the document script.
                FormDataBindingEventArgs eventArgs = new FormDataBindingEventArgs(this, myStockReceive);
                myScriptObject.RunMethod("OnDataBinding", 
                    new Type[] { eventArgs.GetType() }, new object[] { eventArgs });
                myStockReceive.ScriptObject.RunMethod("OnDataBinding", 
                    new Type[] { eventArgs.GetType() }, new object[] { eventArgs });
            }
        }

        /// <summary>
        /// Does nothing when no document is set.
        /// </summary>
        private void FormInitialize()
        {
            if (myStockReceive != null)
            {
                CYDETOR.TelroNex.Stock.StockReceive.FormInitializeEventArgs eventArgs = new CYDETOR.TelroNex.Stock.StockReceive.FormInitializeEventArgs(
                    myStockReceive,
                    this.panelHeader,
                    this.myGridControl,
                    this.tabControl1);
                myStockReceive.ScriptObject.RunMethod("OnFormInitialize", new Type[] { typeof(Object), eventArgs.GetType() },
                    new object[] { this, eventArgs });
            }
        }

        /// <summary>
        /// ClearDataBinding is called on the form's controls before any binding is added. Windows
        /// Forms throws if a property is bound twice, so rebinding for another document relies on
        /// the old bindings being gone.
        /// </summary>
        private void BindingMasterData()
        {
            ControlsHelper.ClearDataBinding(base.Controls);
            txtEdtStockReceiveNo.DataBindings.Add(new Binding("EditValue", myStockReceive.DataTableMaster, "DocNo"));
            textEdtRefDocNo.DataBindings.Add(new Binding("EditValue", myStockReceive.DataTableMaster, "RefDocNo"));
            mruEdtDescription.DataBindings.Add(new Binding("EditValue", myStockReceive.DataTableMaster, "Description"));
            // The note is bound through the rtf property, so the Note column holds rich text
            // rather than plain text.
            memoEdtNote.DataBindings.Add(new System.Windows.Forms.Binding("rtf", myStockReceive.DataTableMaster, "Note"));
            textEdtTotal.DataBindings.Add(new Binding("EditValue", myStockReceive.DataTableMaster, "Total"));
            dateEdtDate.DataBindings.Add(new Binding("EditValue", myStockReceive.DataTableMaster, "DocDate"));
            this.externalLinkBox1.DataBindings.Add(new Binding("Links", myStockReceive.DataTableMaster, "ExternalLink"));

            mruEdtRemark1.DataBindings.Add(new System.Windows.Forms.Binding(
                "EditValue", myStockReceive.DataTableMaster, "Remark1"));
            mruEdtRemark2.DataBindings.Add(new System.Windows.Forms.Binding(
                "EditValue", myStockReceive.DataTableMaster, "Remark2"));
            mruEdtRemark3.DataBindings.Add(new System.Windows.Forms.Binding(
                "EditValue", myStockReceive.DataTableMaster, "Remark3"));
            mruEdtRemark4.DataBindings.Add(new System.Windows.Forms.Binding(
                "EditValue", myStockReceive.DataTableMaster, "Remark4"));
        }

        /// <summary>
        /// Each MRU helper is attached to one editor's Properties. For a remark whose MRU is off,
        /// the editor's items are cleared right after the helper is created, so no history list is
        /// offered. InitRemark must already have run.
        /// </summary>
        private void InitMRUHelper()
        {
			myMRUHelper = 
				CYDETOR.TelroNex.XtraUtils.MRUHelper.Create(myDBSetting, 
				12, 
				this.mruEdtDescription.Properties);

            myMRUHelperForRemark1 =
                CYDETOR.TelroNex.XtraUtils.MRUHelper.Create(myDBSetting,
                34,
                this.mruEdtRemark1.Properties);
            if (!myRemarkNameEntity.IsRemarkSupportMRU(1))
            {
                this.mruEdtRemark1.Properties.Items.Clear();
            }

            myMRUHelperForRemark2 =
                CYDETOR.TelroNex.XtraUtils.MRUHelper.Create(myDBSetting,
                35,
                this.mruEdtRemark2.Properties);
            if (!myRemarkNameEntity.IsRemarkSupportMRU(2))
            {
                this.mruEdtRemark2.Properties.Items.Clear();
            }

            myMRUHelperForRemark3 =
                CYDETOR.TelroNex.XtraUtils.MRUHelper.Create(myDBSetting,
                36,
                this.mruEdtRemark3.Properties);
            if (!myRemarkNameEntity.IsRemarkSupportMRU(3))
            {
                this.mruEdtRemark3.Properties.Items.Clear();
            }

            myMRUHelperForRemark4 =
                CYDETOR.TelroNex.XtraUtils.MRUHelper.Create(myDBSetting,
                37,
                this.mruEdtRemark4.Properties);
            if (!myRemarkNameEntity.IsRemarkSupportMRU(4))
            {
                this.mruEdtRemark4.Properties.Items.Clear();
            }   
        }

        /// <summary>
        /// The description helper is always saved without a null check. Each remark helper is saved
        /// only when its remark supports MRU and the helper exists.
        /// </summary>
        private void SaveMRUHelper()
        {
            myMRUHelper.SaveMRUItems();

            if (myRemarkNameEntity.IsRemarkSupportMRU(1) && myMRUHelperForRemark1 != null)
            {
                myMRUHelperForRemark1.SaveMRUItems();
            }

            if (myRemarkNameEntity.IsRemarkSupportMRU(2) && myMRUHelperForRemark2 != null)
            {
                myMRUHelperForRemark2.SaveMRUItems();
            }

            if (myRemarkNameEntity.IsRemarkSupportMRU(3) && myMRUHelperForRemark3 != null)
            {
                myMRUHelperForRemark3.SaveMRUItems();
            }
 
            if (myRemarkNameEntity.IsRemarkSupportMRU(4) && myMRUHelperForRemark4 != null)
            {
                myMRUHelperForRemark4.SaveMRUItems();
            }
        }
		
		/// <summary>
		/// Loads the remark name settings for the "SR" key; InitMRUHelper and SetupRemark both read
		/// the resulting entity.
		/// </summary>
		private void InitRemark()
        {
            myRemarkName = CYDETOR.TelroNex.Common.RemarkName.Create(myDBSetting);
            myRemarkNameEntity = myRemarkName.GetRemarkName("SR");
        }

        /// <summary>
        /// Labels are set first because each menu caption is built from its label's text. A remark
        /// without MRU support has its edit-MRU menu item hidden instead of captioned.
        /// </summary>
        private void SetupRemark()
        {
            this.labelRemark1.Text = myRemarkNameEntity.GetRemarkName(1);
            this.labelRemark2.Text = myRemarkNameEntity.GetRemarkName(2);
            this.labelRemark3.Text = myRemarkNameEntity.GetRemarkName(3);
            this.labelRemark4.Text = myRemarkNameEntity.GetRemarkName(4);

            if (!myRemarkNameEntity.IsRemarkSupportMRU(1))
            {
                this.iEditRemark1MRU.Visibility = BarItemVisibility.Never;
            }
            else
            {
                this.iEditRemark1MRU.Caption = Localizer.GetString(StockStringId.EditRemarkMRUItems, this.labelRemark1.Text);
            }

            if (!myRemarkNameEntity.IsRemarkSupportMRU(2))
            {
                this.iEditRemark2MRU.Visibility = BarItemVisibility.Never;
            }
            else
            {
                this.iEditRemark2MRU.Caption = Localizer.GetString(StockStringId.EditRemarkMRUItems, this.labelRemark2.Text);
            }

            if (!myRemarkNameEntity.IsRemarkSupportMRU(3))
            {
                this.iEditRemark3MRU.Visibility = BarItemVisibility.Never;
            }
            else
            {
                this.iEditRemark3MRU.Caption = Localizer.GetString(StockStringId.EditRemarkMRUItems, this.labelRemark3.Text);
            }

            if (!myRemarkNameEntity.IsRemarkSupportMRU(4))
            {
                this.iEditRemark4MRU.Visibility = BarItemVisibility.Never;
            }
            else
            {
                this.iEditRemark4MRU.Caption = Localizer.GetString(StockStringId.EditRemarkMRUItems, this.labelRemark4.Text);
            }
        }

        /// <summary>
        /// New managers are created for every document. Master undo ignores Total and detail undo
        /// ignores SubTotal. The detail manager also receives CalcSubTotal as its fill delegate.
        /// Both buttons start from CanUndo and stay in sync through the CanUndoChanged handlers.
        /// </summary>
        private void InitUndoManager()
        {
            System.Data.DataTable masterTable = myStockReceive.DataTableMaster;
            System.Data.DataTable detailTable = myStockReceive.DataTableDetail;

            myMasterRecordUndo = new UndoManager(masterTable, true);
            myMasterRecordUndo.ExcludeFields.Add("Total");
            myMasterRecordUndo.CanUndoChanged += new EventHandler(myMasterRecordUndo_CanUndoChanged);
            this.iUndoMaster.Enabled = myMasterRecordUndo.CanUndo;

            myDetailRecordUndo = new UndoManager(detailTable, false, new FillRowValueDelegate(CalcSubTotal));
            myDetailRecordUndo.ExcludeFields.Add("SubTotal");
            myDetailRecordUndo.CanUndoChanged += new EventHandler(myDetailRecordUndo_CanUndoChanged);
            this.sbtnUndo.Enabled = myDetailRecordUndo.CanUndo;

            // SaveState and then KeepCurrentChanges run on both managers right after the new
            // document is bound.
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
        /// In View every listed button is disabled. Otherwise they are enabled only when the grid
        /// has rows, so Edit with zero lines also disables all five. The add-line button is not
        /// touched here.
        /// </summary>
        private void SetDetailButtonState()
        {
            bool readOnly = myStockReceive.Action == StockReceiveAction.View;
            bool hasDataInDetailGrid = this.gridViewStockDetail.RowCount > 0;
            this.sbtnDeleteDTL.Enabled = !readOnly && hasDataInDetailGrid;
            this.sbtnUp.Enabled = !readOnly && hasDataInDetailGrid;
            this.sbtnDown.Enabled = !readOnly && hasDataInDetailGrid;
            this.sbtnInsertBefore.Enabled = !readOnly && hasDataInDetailGrid;
            this.sbtnSelectAll.Enabled = !readOnly && hasDataInDetailGrid;
        }

        /// <summary>
        /// Right-aligns the visible buttons inside panel2 in array order, leaving a 4-pixel gap
        /// before each one. For example, with panel width 800, a visible 75-wide Cancel lands at
        /// Left 721, and a visible 75-wide Save after a hidden Save-Print and Save-Preview lands at
        /// 642. Hidden buttons leave no gap.
        /// </summary>
        private void AdjustBottomButtons()
        {
            Control[] buttons = new Control[] { sbtnCancel, sbtnSavePrint, sbtnSavePreview, sbtnSave, sbtnDelete, sbtnCancelDoc, sbtnEdit, 
                btnPrint, btnPreview };
            int nextLeft = this.panel2.Width;
            foreach (Control button in buttons)
            {
                if (button.Visible)
                {
                    nextLeft -= button.Width;
                    nextLeft -= 4;
                    button.Left = nextLeft;
                }
            }
        }
    }
}
