/*
 * Editing form for a stock assembly order: it shows the order's master row in header controls and
 * its detail table in a tree list. Both the constructor and StartForm read the database setting
 * and registry from the order's Command and then pass the order to SetStockAssemblyOrder, the one
 * place that binds data, sets control state, starts the auto-save timer and runs the script hooks.
 * The constructor also does one-time setup: it builds the form, loads remark names, MRU helpers,
 * lookup edits and saved user settings, so StartForm depends on a form that was already built.
 * Script objects receive OnFormInitialize before binding and OnDataBinding after it. LogActivity
 * reads the form's current order, so it has to run after SetStockAssemblyOrder.
 */
#region Using Directives

using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraPrinting;
using System;
using System.ComponentModel;
using System.Drawing.Text;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using CYDETOR.TelroNex;
using DevExpress.Utils;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList;
using DevExpress.Skins;
using DevExpress.LookAndFeel;
using DevExpress.XtraEditors.Repository;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.ActivityStream;

using DevExpress.XtraEditors.Controls;
using DevExpress.Data;
using CYDETOR.TelroNex.Invoicing;

using CYDETOR.TelroNex.XtraUtils.LookupEditBuilder;
using System.Threading;
using CYDETOR.TelroNex.DragDrop;
using CYDETOR.TelroNex.Stock.Item;
using CYDETOR.Controls;
using CYDETOR.TelroNex.Stock;
using CYDETOR.Application;
using CYDETOR.Data;
using CYDETOR.Localization;

#endregion Using Directives

namespace CYDETOR.TelroNex.Manufacturing.StockAssemblyOrder
{
	public partial class FormStockAssemblyOrderEntry : DevExpress.XtraEditors.XtraForm
	{
		#region Protected Member Variables

		/// <summary>
		/// Controls that InitializeComponent creates and wires up; each one stays null until the
		/// constructor calls InitializeComponent, so no setup step may touch them before that call.
		/// </summary>
		private DevExpress.XtraBars.Bar bar1;
		private DevExpress.XtraBars.BarButtonItem barbtnCheckTransferredToStatus;
		private DevExpress.XtraBars.BarButtonItem barBtnSaveInKIVFolder;
		private DevExpress.XtraBars.BarButtonItem barbtnTransferFromSO;
		private DevExpress.XtraBars.BarButtonItem barButtonItem1;
		private DevExpress.XtraBars.BarButtonItem barItemCopyFrom;
		private DevExpress.XtraBars.BarButtonItem barItemCopySelectedDetails;
		private DevExpress.XtraBars.BarButtonItem barItemCopyTo;
		private DevExpress.XtraBars.BarButtonItem barItemCopyWholeDocument;
		private DevExpress.XtraBars.BarButtonItem barItemPasteItemDetailOnly;
		private DevExpress.XtraBars.BarButtonItem barItemPasteWholeDocument;
		private DevExpress.XtraBars.BarButtonItem iEditDescriptionMRU;
		private DevExpress.XtraBars.BarButtonItem iUndoMaster;
		private DevExpress.XtraBars.BarDockControl barDockControlBottom;
		private DevExpress.XtraBars.BarDockControl barDockControlLeft;
		private DevExpress.XtraBars.BarDockControl barDockControlRight;
		private DevExpress.XtraBars.BarDockControl barDockControlTop;
		private DevExpress.XtraBars.BarManager barManager1;
		private DevExpress.XtraBars.BarSubItem barSubItem1;
		private DevExpress.XtraBars.BarSubItem barSubItem2;
		private DevExpress.XtraBars.BarSubItem barSubItem3;
		private DevExpress.XtraEditors.CheckEdit chkedtChildItem;
		private DevExpress.XtraEditors.CheckEdit chkedtNextRecord;
		private DevExpress.XtraEditors.DateEdit dateEdtDate;
		private DevExpress.XtraEditors.GroupControl grboxItemStock;
		private DevExpress.XtraEditors.LookUpEdit luAssemblyItem;
		private DevExpress.XtraEditors.LookUpEdit luBatchNo;
		private DevExpress.XtraEditors.LookUpEdit luDeptNo;
		private DevExpress.XtraEditors.LookUpEdit luEdtDocNoFormat;
		private DevExpress.XtraEditors.LookUpEdit luLocation;
		private DevExpress.XtraEditors.LookUpEdit luProject;
		private DevExpress.XtraEditors.MRUEdit mruEdtDescription;
		private DevExpress.XtraEditors.PanelControl panBatch;
		private DevExpress.XtraEditors.PanelControl panBOMOptional;
		private DevExpress.XtraEditors.PanelControl panBottom;
		private DevExpress.XtraEditors.PanelControl panDept;
		private DevExpress.XtraEditors.PanelControl panel2;
		private DevExpress.XtraEditors.PanelControl panelControl1;
		private DevExpress.XtraEditors.PanelControl panelHeader;
		private DevExpress.XtraEditors.PanelControl panLocation;
		private DevExpress.XtraEditors.PanelControl panProject;
		private DevExpress.XtraEditors.PanelControl panTop;
		private DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit repBtnedtFurtherDesc;
		private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit1;
		private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repLuedtBatchNo;
		private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repLuedtDeptNo;
		private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repLuedtItem;
		private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repLuedtLocation;
		private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repLuedtProjNo;
		private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repositoryItemLookUpEdit1;
		private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repositoryItemLookUpEdit2;
		private DevExpress.XtraEditors.SimpleButton sBtnAdd;
		private DevExpress.XtraEditors.SimpleButton sBtnApplyBOMOptional;
		private DevExpress.XtraEditors.SimpleButton sbtnCancel;
		private DevExpress.XtraEditors.SimpleButton sbtnCancelDoc;
		private DevExpress.XtraEditors.SimpleButton sbtnDelete;
		private DevExpress.XtraEditors.SimpleButton sbtnEdit;
		private DevExpress.XtraEditors.SimpleButton sBtnInsert;
		private DevExpress.XtraEditors.SimpleButton sBtnMoveDown;
		private DevExpress.XtraEditors.SimpleButton sBtnMoveUp;
		private DevExpress.XtraEditors.SimpleButton sBtnRangeSetting;
		private DevExpress.XtraEditors.SimpleButton sBtnRemove;
		private DevExpress.XtraEditors.SimpleButton sbtnSave;
		private DevExpress.XtraEditors.SimpleButton sbtnSavePreview;
		private DevExpress.XtraEditors.SimpleButton sbtnSavePrint;
		private DevExpress.XtraEditors.SimpleButton sBtnSearch;
		private DevExpress.XtraEditors.SimpleButton sBtnSelectAllMain;
		private DevExpress.XtraEditors.SimpleButton sBtnShowInstant;
		private DevExpress.XtraEditors.SimpleButton sBtnUndoTree;
		private DevExpress.XtraEditors.TextEdit textEdtExpectedCompletedDate;
		private DevExpress.XtraEditors.TextEdit textEdtRefDocNo;
		private DevExpress.XtraEditors.TextEdit textEdtTotal;
		private DevExpress.XtraEditors.TextEdit txtedtAssemblyCost;
		private DevExpress.XtraEditors.TextEdit txtedtNetTotal;
		private DevExpress.XtraEditors.TextEdit txtedtQuantity;
		private DevExpress.XtraEditors.TextEdit txtEdtStockAssemblyNo;
		private DevExpress.XtraGrid.Columns.GridColumn colAvailableBal;
		private DevExpress.XtraGrid.Columns.GridColumn colAvailableQty;
		private DevExpress.XtraGrid.Columns.GridColumn colBatchNo;
		private DevExpress.XtraGrid.Columns.GridColumn colDescription;
		private DevExpress.XtraGrid.Columns.GridColumn colItemCode;
		private DevExpress.XtraGrid.Columns.GridColumn colLocation;
		private DevExpress.XtraGrid.Columns.GridColumn colOnHandBal;
		private DevExpress.XtraGrid.Columns.GridColumn colOnHandQty;
		private DevExpress.XtraGrid.Columns.GridColumn colReqQty;
		private DevExpress.XtraGrid.Columns.GridColumn colUOM;
		private DevExpress.XtraGrid.GridControl gctlRawMaterial;
		private DevExpress.XtraGrid.Views.Grid.GridView gridView1;
		private DevExpress.XtraGrid.Views.Grid.GridView gvRawMaterial;
		private DevExpress.XtraTab.XtraTabControl tabControl1;
		private DevExpress.XtraTab.XtraTabPage tabPageExternalLink;
		private DevExpress.XtraTab.XtraTabPage tabPageMainTree;
		private DevExpress.XtraTab.XtraTabPage tabPageNote;
		private DevExpress.XtraTab.XtraTabPage tabPageRawMaterialStatus;
		private DevExpress.XtraTreeList.Columns.TreeListColumn tlBatchNo;
		private DevExpress.XtraTreeList.Columns.TreeListColumn tlDeptNo;
		private DevExpress.XtraTreeList.Columns.TreeListColumn tlDesc;
		private DevExpress.XtraTreeList.Columns.TreeListColumn tlFurtherDescription;
		private DevExpress.XtraTreeList.Columns.TreeListColumn tlIsBOMItem;
		private DevExpress.XtraTreeList.Columns.TreeListColumn tlItemCode;
		private DevExpress.XtraTreeList.Columns.TreeListColumn tlItemCost;
		private DevExpress.XtraTreeList.Columns.TreeListColumn tlLocation;
		private DevExpress.XtraTreeList.Columns.TreeListColumn tlNumbering;
		private DevExpress.XtraTreeList.Columns.TreeListColumn tlOverheadCost;
		private DevExpress.XtraTreeList.Columns.TreeListColumn tlPrintOut;
		private DevExpress.XtraTreeList.Columns.TreeListColumn tlProjNo;
		private DevExpress.XtraTreeList.Columns.TreeListColumn tlQty;
		private DevExpress.XtraTreeList.Columns.TreeListColumn tlRate;
		private DevExpress.XtraTreeList.Columns.TreeListColumn tlRemark;
		private DevExpress.XtraTreeList.Columns.TreeListColumn tlSeq;
		private DevExpress.XtraTreeList.Columns.TreeListColumn tlSubTotal;
		private DevExpress.XtraTreeList.TreeList treeListDetail;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label labelAssemblyItemDescription;
		private System.Windows.Forms.Label lblBatch;
		private System.Windows.Forms.Label lblDept;
		private System.Windows.Forms.Label lblLocation;
		private System.Windows.Forms.Label lblProj;
        private System.Windows.Forms.ImageList imageList1;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label lblCancelled;
        private System.Windows.Forms.Label lblDate;
        private System.Windows.Forms.Label lblDescription;
        private System.Windows.Forms.Label lblRefDocNo;
        private System.Windows.Forms.Label lblStockAdjNo;
        private System.Windows.Forms.Timer timer1;
        private DevExpress.XtraBars.BarButtonItem barItemCopyAsTabDelimitedText;
        private CYDETOR.Controls.ExternalLinkBox externalLinkBox1;
        private CYDETOR.Controls.MemoEdit memoEdtNote;
        private CYDETOR.Controls.Navigator navigator;
        private DevExpress.XtraTab.XtraTabPage tabPageMoreHeader;
        private DevExpress.XtraBars.BarSubItem barSubItem4;
        private DevExpress.XtraBars.BarButtonItem iEditRemark1MRU;
        private DevExpress.XtraBars.BarButtonItem iEditRemark2MRU;
        private DevExpress.XtraBars.BarButtonItem iEditRemark3MRU;
        private DevExpress.XtraBars.BarButtonItem iEditRemark4MRU;
        private System.Windows.Forms.Label labelRemark4;
        private System.Windows.Forms.Label labelRemark3;
        private System.Windows.Forms.Label labelRemark2;
        private System.Windows.Forms.Label labelRemark1;
        private DevExpress.XtraEditors.MRUEdit mruEdtRemark1;
        private DevExpress.XtraEditors.MRUEdit mruEdtRemark2;
        private DevExpress.XtraEditors.MRUEdit mruEdtRemark3;
        private DevExpress.XtraEditors.MRUEdit mruEdtRemark4;
        private DevExpress.XtraBars.BarButtonItem barBtnConvertLevel;
        private System.Windows.Forms.Timer timer2;
        private CYDETOR.TelroNex.Controls.PreviewButton btnPreview;
        private CYDETOR.TelroNex.Controls.PrintButton btnPrint;
        private DevExpress.XtraEditors.SplitterControl splitterControl1;
        private Inquiry.UserControls.UCInquiryStock ucInquiryStock1;
        /// <summary>
        /// Container for the designer's non-visual components, such as the two timers and the image
        /// list.
        /// </summary>
        private System.ComponentModel.IContainer components;

		#endregion Protected Member Variables

		#region Constructor

		/// <summary>
		/// Opens the order with default edit options by chaining to the two-argument constructor,
		/// so both paths share the same null checks and setup.
		/// </summary>
		public FormStockAssemblyOrderEntry(StockAssemblyOrder stockAssemblyOrder) :
			this(stockAssemblyOrder, new FormStockAssemblyOrderEditOption())
		{
		}
		
		/// <summary>
		/// Registry read by SetUseLookupEditToInputItemCode; it must come from the order's Command
		/// before that method runs, or the registry lookup fails.
		/// </summary>
		private DBRegistry myDBReg;
		/// <summary>
		/// True when the registry setting asks for item codes to be typed through a lookup edit in
		/// the tree list's item code column instead of a plain text editor.
		/// </summary>
		private bool myUseLookupEditToInputItemCode;
		private bool myLastValidationSuccess = true;
		/// <summary>
		/// Item code and UOM last passed to the instant stock inquiry; both start empty, so the
		/// first reload queries with empty values.
		/// </summary>
		private string myLastInquiryItemCode = "";
		private string myLastInquiryUOM = "";
		private bool mySkipExecuteFormActivated = false;
		private TelroNex.XtraUtils.CustomizeGridLayout myGridLayout;
		private int myInProcessTempDocument = 0;
		private StockHelper myStockHelper;
		private bool myHasDeactivated = false;
		private bool myItemCodeFromPopup = false;
		private bool myCanDrag;
		private RemarkName myRemarkName;
		private RemarkNameEntity myRemarkNameEntity;
		
		private TelroNex.XtraUtils.MRUHelper myMRUHelper;
		private TelroNex.XtraUtils.MRUHelper myMRUHelperRemark1;
		private TelroNex.XtraUtils.MRUHelper myMRUHelperRemark2;
		private TelroNex.XtraUtils.MRUHelper myMRUHelperRemark3;
		private TelroNex.XtraUtils.MRUHelper myMRUHelperRemark4;
        private DataSet myLastDragDataSet;
					

		#endregion Constructor

		#region Variables

		/// <summary>
		/// Order currently shown. SetStockAssemblyOrder compares it by reference, so passing the
		/// same instance again skips every rebinding step.
		/// </summary>
		private StockAssemblyOrder myStockAssemblyOrder;
		private bool mySaveInKIV;
		private bool myIsLoadForm;
		private Scripting.ScriptObject myScriptObject;
		private ItemBatchForReceiveLookupEditBuilder myMasterItemBatchLookupEditBuilder;
		private int myColLocationVisibleIndex;
		private int myColLocationVisibleIndex1;
		private int myColBatchNoVisibleIndex;
		private int myColBatchNoVisibleIndex1;
		private int myColProjNoVisibleIndex;
		private int myColDeptNoVisibleIndex;
		private CYDETOR.Application.UndoManager myDetailRecordUndo;
		private DocumentCarrier myDropDocCarrier;
		private int myDisableAutoSaveCounter;
		private bool myFilterByLocation;
		private bool myIsInstantInfoShown;
		private TelroNex.Inquiry.UserControls.UCInquiryStock myUCInquiry;
		private FormItemSearch myFormItemSearch;
		/// <summary>
		/// Options given by the caller; SetStockAssemblyOrder reads them to decide whether the
		/// next-record checkbox is shown.
		/// </summary>
		private FormStockAssemblyOrderEditOption myEditOption;
		private bool myHasUnlinkLookupEditEventHandlers;

		#endregion Variables

		#region Methods
		DBSetting myDBSetting;
        CYDETOR.Application.UndoManager myMasterRecordUndo;

        /// <summary>
        /// Builds the form for the given order; either argument being null throws
        /// ArgumentNullException before any control is created.
        /// </summary>
        public FormStockAssemblyOrderEntry(StockAssemblyOrder stockAssemblyOrder, FormStockAssemblyOrderEditOption editOption)
		{
			if (stockAssemblyOrder == null)
				throw new ArgumentNullException("stockAssemblyOrder");
			if (editOption == null)
				throw new ArgumentNullException("editOption");

			// The edit option is stored before any later step reads it, including the visibility
			// check in SetStockAssemblyOrder.
			myEditOption = editOption;
			InitializeComponent();
			this.AfterInitializeComponent();

            // The setting and registry come from the order's Command and must be set before the
            // script object, the stock helper, the lookup-edit choice and the print buttons use
            // them.
            myDBSetting = stockAssemblyOrder.Command.DBSetting;
            myDBReg = stockAssemblyOrder.Command.DBReg;
			myScriptObject = Scripting.ScriptManager.CreateObject(myDBSetting, "StockAssemblyOrderEditForm");
			
			SetUseLookupEditToInputItemCode ();
			myStockHelper = StockHelper.Create(myDBSetting);

            btnPreview.ReportType = "Stock Assembly Order Document";
            btnPreview.SetDBSetting(myDBSetting);
            btnPrint.ReportType = "Stock Assembly Order Document";
            btnPrint.SetDBSetting(myDBSetting);

			InitRemark ();

			this.InitMRUHelper();

			this.SetupLookupEdit();

            memoEdtNote.SetDBSetting(myDBSetting);

			// Reads the user's saved preferences; any failure while loading is swallowed and
			// leaves the setting null, so the designer defaults stay in place.
			StockAssemblyKeepAfterSave setting = null;
			try
			{
				setting = PersistenceUtil.LoadUserSetting("StockAssemblyOrderCondition.setting") as StockAssemblyKeepAfterSave;
			}
			catch
			{
			}

			if (setting != null)
			{
				this.chkedtNextRecord.Checked = setting.CheckKeepAfterSave;
				// The footer height is restored only when the toggle button still shows the
				// localized show-footer text, the same test SetStockAssemblyOrder uses for the
				// splitter.
				if (this.sBtnShowInstant.Text == Localizer.GetString(StockAssemblyOrderStringId.Code_ShowFooter))
					panBottom.Height = setting.InstantInfoHeight;
				if (setting.MaximizeWindow)
					this.WindowState = FormWindowState.Maximized;
			}
			
			// Grid layout customisation for the raw material grid, keyed by this form's Name.
			myGridLayout = new TelroNex.XtraUtils.CustomizeGridLayout(myDBSetting, this.Name, this.gvRawMaterial);

			Help.HelpProvider.SetHelpTopic(new System.Windows.Forms.HelpProvider(), this, "Stock_Assembly_Order.htm");

			// Runs the form-level script and then the order's own script with the same arguments,
			// before any data is bound, so scripts can adjust the form while it is still empty.
			FormInitializeEventArgs args = new FormInitializeEventArgs(this, stockAssemblyOrder);
			myScriptObject.RunMethod("OnFormInitialize", new Type[] { args.GetType() }, new object[] { args });
			stockAssemblyOrder.ScriptObject.RunMethod("OnFormInitialize", new Type[] { args.GetType() }, new object[] { args });

			// Binds the order only once the scripts have run, so that OnDataBinding, which
			// SetStockAssemblyOrder fires, always follows OnFormInitialize.
			this.SetStockAssemblyOrder(stockAssemblyOrder);

			this.LogActivity(myDBSetting, stockAssemblyOrder);
		}
        

        /// <summary>
        /// Entry point marked with StartThreadForm; it opens another order on this form using
        /// default edit options.
        /// </summary>
        [CYDETOR.Application.StartThreadForm]
        public void StartForm(StockAssemblyOrder stockAssemblyOrder)
        {
            this.StartForm(stockAssemblyOrder, new FormStockAssemblyOrderEditOption());
        }

        /// <summary>
        /// Loads another order into a form that is already built. It refreshes the edit option,
        /// setting, registry and lookup-edit choice, but leaves remarks, MRU helpers, lookup setup
        /// and saved user settings as the constructor set them. If the same order instance is
        /// passed, SetStockAssemblyOrder does nothing and only the activity log runs.
        /// </summary>
        [CYDETOR.Application.StartThreadForm]
        public void StartForm(StockAssemblyOrder stockAssemblyOrder, FormStockAssemblyOrderEditOption editOption)
        {
            myEditOption = editOption;
            myDBSetting = stockAssemblyOrder.Command.DBSetting;
            myDBReg = stockAssemblyOrder.Command.DBReg;

            SetUseLookupEditToInputItemCode();

            this.SetStockAssemblyOrder(stockAssemblyOrder);

            this.LogActivity(myDBSetting, stockAssemblyOrder);
        }

        /// <summary>
        /// Builds the item lookup columns only when the repository item has none yet, so calling
        /// this from both the constructor and StartForm does not add the columns twice. When the
        /// setting is off, ColumnEdit is cleared and the tree list falls back to its default
        /// editor.
        /// </summary>
        private void SetUseLookupEditToInputItemCode()
        {
            myUseLookupEditToInputItemCode = myDBReg.GetBoolean(new CYDETOR.TelroNex.RegistryID.Misc.UseLookupEditToInputItemCode());

            if (myUseLookupEditToInputItemCode == true)
            {
                if (repLuedtItem.Columns.Count == 0)
                {
                    CYDETOR.TelroNex.XtraUtils.DefaultLookupEditBuilder.GetOrCreate(myDBSetting).ItemLookupEditBuilder.BuildLookupEdit(repLuedtItem, myDBSetting);
                }
                tlItemCode.ColumnEdit = repLuedtItem;
            }
            else
                tlItemCode.ColumnEdit = null;
        }

        /// <summary>
        /// Writes an activity entry only for Edit and View actions; any other action, such as New,
        /// logs nothing. The login user ID comes from the form's current order rather than the
        /// parameter, which is why this runs after SetStockAssemblyOrder.
        /// </summary>
        private void LogActivity(DBSetting dbSetting, StockAssemblyOrder stockAssemblyOrder)
        {
            if (stockAssemblyOrder.Action == StockAssemblyOrderAction.Edit)
            {
                Activity.Log(dbSetting, "AO", stockAssemblyOrder.DocKey, 0L, Localizer.GetString(StockAssemblyOrderString.ViewStockAssemblyOrderInEditMode, myStockAssemblyOrder.Command.UserAuthentication.LoginUserID, stockAssemblyOrder.DocNo.ToString()), "");
            }
            else if (stockAssemblyOrder.Action == StockAssemblyOrderAction.View)
            {
                Activity.Log(dbSetting, "AO", stockAssemblyOrder.DocKey, 0L, Localizer.GetString(StockAssemblyOrderString.ViewStockAssemblyOrder, myStockAssemblyOrder.Command.UserAuthentication.LoginUserID, stockAssemblyOrder.DocNo.ToString()), "");
            }
        }


        
        /// <summary>
        /// Central rebinding step. It runs only when the new order is a different instance from the
        /// current one, and it then resets bindings, control state, lookups, undo, script hooks and
        /// the auto-save timer for that order.
        /// </summary>
        private void SetStockAssemblyOrder(StockAssemblyOrder newStockAssemblyOrder)
        {

            if (myStockAssemblyOrder != newStockAssemblyOrder)
            {

                myStockAssemblyOrder = newStockAssemblyOrder;
                // The caption offers the opposite structure: a multilevel order shows a convert-to
                // "Single" caption and any other order shows "Multi". The caption is only changed
                // while the button is set to always be visible.
                if (barBtnConvertLevel.Visibility == DevExpress.XtraBars.BarItemVisibility.Always)
                {
                    if (myStockAssemblyOrder.IsMultilevel)
                        barBtnConvertLevel.Caption = CYDETOR.Localization.Localizer.GetString(StockAssemblyStringId.ConvertToLevel, "Single");
                    else
                        barBtnConvertLevel.Caption = CYDETOR.Localization.Localizer.GetString(StockAssemblyStringId.ConvertToLevel, "Multi");
                }

                // Auto-loading of item details is switched on before the master and detail tables
                // are bound, so edits made through the bound controls trigger it.
                myStockAssemblyOrder.EnableAutoLoadItemDetail = true;

                BindingMasterData();
                treeListDetail.DataSource = myStockAssemblyOrder.DataTableDetail;
                // The keep-open-for-next-record checkbox appears only for a new order, and only
                // when the edit option allows it.
                this.chkedtNextRecord.Visible = myStockAssemblyOrder.Action == StockAssemblyOrderAction.New && myEditOption.ShowProceedNewStockAssemblyOrder;
                SetControlState();
                FooterHeightAdjustment();

                this.RefreshLookupEdit();
                // Undo managers and pause/resume handlers are set up after binding, so they attach
                // to the tables of the new order.
                this.InitUndoManager();
                this.InitDelegate();

                string itemCode;
                // When the detail table has at least one row, the base UOM of the first row's item
                // code is looked up through the stock helper; with no rows the item code stays
                // empty.
                if (myStockAssemblyOrder.DetailCount > 0)
                {
                    itemCode = myStockAssemblyOrder.DataTableDetail.Rows[0]["ItemCode"].ToString();
                    myStockHelper.GetBaseUOM(itemCode);
                }
                else
                {
                    itemCode = "";

                }

                // Adds user-defined fields: columns for the "ASMORDERDTL" key go to the detail
                // tree list, and tabs for the "ASMORDER" key go to the tab control, bound to the
                // master table.
                UDF.UDFUtil udfUtil = new UDF.UDFUtil(myDBSetting);
                udfUtil.SetupTreeListControl(treeListDetail, "ASMORDERDTL");            
                udfUtil.SetupTabControl(tabControl1, "ASMORDER", myStockAssemblyOrder.DataTableMaster);

                // The splitter is shown under the same button-text test the constructor uses to
                // restore the footer height.
                splitterControl1.Visible = (this.sBtnShowInstant.Text == CYDETOR.Localization.Localizer.GetString(StockAssemblyOrderStringId.Code_ShowFooter));
                
                mySaveInKIV = false;
                // AutoSaveSeconds is cast to int before it is multiplied into milliseconds; for
                // example 30 seconds gives an interval of 30000. mySaveInKIV is cleared first, so
                // each newly bound order starts outside the KIV save mode.
                timer1.Interval = (int)(CYDETOR.TelroNex.Settings.TempDocumentSetting.Default.AutoSaveSeconds) * 1000;
                timer1.Enabled = true;
                // The form's Tag carries a filter option that points at the current document, so
                // code holding only the form can reach the order.
                MyFilterOption myOption = new MyFilterOption();
                myOption.Document = myStockAssemblyOrder;
                this.Tag = myOption;

                // The document-level OnFormInitialize runs before both OnDataBinding calls, so
                // scripts see the header panel, tree list and tabs before the binding event.
                FormInitialize();
                FormDataBindingEventArgs args = new FormDataBindingEventArgs(this, myStockAssemblyOrder);
                myScriptObject.RunMethod("OnDataBinding", new Type[] { args.GetType() }, new object[] { args });
                this.myStockAssemblyOrder.ScriptObject.RunMethod("OnDataBinding", new Type[] { args.GetType() }, new object[] { args });
            }
        }

        /// <summary>
        /// Subscribes the form's undo pause and resume handlers to the current order's events;
        /// UnlinkDelegate removes exactly these two.
        /// </summary>
        private void InitDelegate()
		{
			myStockAssemblyOrder.PauseUndoEvent += new PauseUndoDelegate(PauseUndo);
			myStockAssemblyOrder.ResumeUndoEvent += new ResumeUndoDelegate(ResumeUndo);
		}

		private void UnlinkDelegate()
		{
			// Removal works with new delegate instances because delegates compare equal when their
			// target and method match.
			myStockAssemblyOrder.PauseUndoEvent -= new PauseUndoDelegate(PauseUndo);
			myStockAssemblyOrder.ResumeUndoEvent -= new ResumeUndoDelegate(ResumeUndo);
		}

		/// <summary>
		/// Passes the order, header panel, detail tree list and tab control to the order's script,
		/// with the form as sender. It does nothing when no order is set.
		/// </summary>
		private void FormInitialize()
		{
			if (myStockAssemblyOrder != null)
			{
				global::CYDETOR.TelroNex.Manufacturing.StockAssemblyOrder.FormInitializeEventArgs args = new global::CYDETOR.TelroNex.Manufacturing.StockAssemblyOrder.FormInitializeEventArgs(myStockAssemblyOrder, panelHeader, treeListDetail, tabControl1);
				myStockAssemblyOrder.ScriptObject.RunMethod("OnFormInitialize", new Type[] { typeof(object), args.GetType() }, new object[] { this, args });
			}
		}
        
        /// <summary>
        /// Creates the instant stock inquiry control inside the bottom panel. It starts hidden and
        /// is anchored on all four sides so it resizes with the panel.
        /// </summary>
        private void CreateUCInquiry()
        {
            myUCInquiry = new TelroNex.Inquiry.UserControls.UCInquiryStock();
            myUCInquiry.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Bottom) 
                        | AnchorStyles.Left)) 
                        | AnchorStyles.Right;
            myUCInquiry.Location = new System.Drawing.Point(0, 0);
            myUCInquiry.Name = "myUCInquiry";
            // The width stops two pixels short of label11 so the control ends before the footer
            // labels; for example, label11 at Left 600 gives a width of 598. The height matches
            // the bottom panel.
            myUCInquiry.Size = new System.Drawing.Size((label11.Left - 2), panBottom.Height);
            myUCInquiry.TabIndex = 6;
            myUCInquiry.TabStop = false;
            myUCInquiry.Visible = false;
            panBottom.Controls.Add(myUCInquiry);

            // Initialized with empty filters for the StockTransfer inquiry type; the real item
            // code and UOM arrive later through ReloadInquiryUserControl.
            myUCInquiry.Initialize(myDBSetting, "", "", "", "", TelroNex.Inquiry.InquiryType.StockTransfer);

            ReloadInquiryUserControl();

        }

        /// <summary>
        /// Does nothing until the inquiry control exists and instant info is shown; otherwise it
        /// reloads with the last item code and UOM.
        /// </summary>
        private void ReloadInquiryUserControl()
        {
            if (myUCInquiry == null || !myIsInstantInfoShown)
                return;
            myUCInquiry.Reload(myLastInquiryItemCode, myLastInquiryUOM, "", "");
        }

        /// <summary>
        /// Rebinds every header control to a column of the master table, ending with an update of
        /// the assembly item description label.
        /// </summary>
        private void BindingMasterData()
        {

            // Existing bindings are cleared first because Windows Forms rejects a second binding
            // to the same property of a control, which would happen whenever a different order is
            // loaded.
            CYDETOR.TelroNex.Controls.ControlsHelper.ClearDataBinding(this.Controls);

            this.txtEdtStockAssemblyNo.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", myStockAssemblyOrder.DataTableMaster, "DocNo"));

            this.textEdtRefDocNo.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", myStockAssemblyOrder.DataTableMaster, "RefDocNo"));

            this.textEdtExpectedCompletedDate.DataBindings.Add(new Binding("EditValue", myStockAssemblyOrder.DataTableMaster, "ExpectedCompletedDate"));

            this.mruEdtDescription.DataBindings.Add(new Binding("EditValue", myStockAssemblyOrder.DataTableMaster, "Description"));

            // The note editor binds its rtf property, so the Note column holds rich text rather
            // than plain text.
            this.memoEdtNote.DataBindings.Add(new System.Windows.Forms.Binding("rtf", myStockAssemblyOrder.DataTableMaster, "Note"));

            this.textEdtTotal.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", myStockAssemblyOrder.DataTableMaster, "Total"));

            this.txtedtAssemblyCost.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", myStockAssemblyOrder.DataTableMaster, "AssemblyCost"));

            this.txtedtNetTotal.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", myStockAssemblyOrder.DataTableMaster, "NetTotal"));

            this.txtedtQuantity.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", myStockAssemblyOrder.DataTableMaster, "Qty"));

            this.dateEdtDate.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", myStockAssemblyOrder.DataTableMaster, "DocDate"));

            this.luProject.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", myStockAssemblyOrder.DataTableMaster, "ProjNo"));

            this.luAssemblyItem.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", myStockAssemblyOrder.DataTableMaster, "ItemCode"));

            this.luDeptNo.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", myStockAssemblyOrder.DataTableMaster, "DeptNo"));

            this.luBatchNo.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", myStockAssemblyOrder.DataTableMaster, "BatchNo"));

            this.luLocation.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", myStockAssemblyOrder.DataTableMaster, "Location"));

            // The external link box binds its Links property to the ExternalLink column instead of
            // an EditValue.
            this.externalLinkBox1.DataBindings.Add(new System.Windows.Forms.Binding("Links", myStockAssemblyOrder.DataTableMaster, "ExternalLink"));

            this.mruEdtRemark1.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", myStockAssemblyOrder.DataTableMaster, "Remark1"));

            this.mruEdtRemark2.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", myStockAssemblyOrder.DataTableMaster, "Remark2"));
            
            this.mruEdtRemark3.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", myStockAssemblyOrder.DataTableMaster, "Remark3"));
            
            this.mruEdtRemark4.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", myStockAssemblyOrder.DataTableMaster, "Remark4"));

            UpdateAssemblyItemDescription();
        }
		#endregion Methods
		
			
        #region Desc.
        /// <summary>
        /// Loads the remark definitions under the "AS" key once per form. SetupRemark reads
        /// myRemarkNameEntity, so this has to run first.
        /// </summary>
        private void InitRemark()
        {
            myRemarkName = RemarkName.Create(myDBSetting);
            myRemarkNameEntity = myRemarkName.GetRemarkName("AS");
        }
        
        /// <summary>
        /// Sets the four remark captions from the loaded definitions and disables the MRU edit item
        /// for any remark that does not support MRU. Nothing here enables an item again, so an item
        /// disabled by this method stays disabled.
        /// </summary>
        private void SetupRemark()
        {
            labelRemark1.Text = myRemarkNameEntity.GetRemarkName(1);
            labelRemark2.Text = myRemarkNameEntity.GetRemarkName(2);
            labelRemark3.Text = myRemarkNameEntity.GetRemarkName(3);
            labelRemark4.Text = myRemarkNameEntity.GetRemarkName(4);

            if (myRemarkNameEntity.IsRemarkSupportMRU(1) == false)
                iEditRemark1MRU.Enabled = false;
            if (myRemarkNameEntity.IsRemarkSupportMRU(2) == false)
                iEditRemark2MRU.Enabled = false;
            if (myRemarkNameEntity.IsRemarkSupportMRU(3) == false)
                iEditRemark3MRU.Enabled = false;
            if (myRemarkNameEntity.IsRemarkSupportMRU(4) == false)
                iEditRemark4MRU.Enabled = false;
        }
        #endregion Desc.

    }
}
