/*
 * Shows a stock item list window: a grid of items loaded through ItemSearch, with commands to
 * create, edit, view, delete, find, print and preview items. A MaintenanceCommandFormController
 * routes menu, link and button clicks to the private handlers, and most handlers check an access
 * right first. The grid's SELECT column list is built from the grid's own visible or customizable
 * columns. Entry forms open on their own threads via ThreadForm, and the static RecordUpdated and
 * RecordDeleted methods patch the grid table of every open instance in the shared myInstance list.
 * An ItemCommand script object receives OnFormInitialize, OnFormLoadData and OnFormClosed calls so
 * scripts can extend the form.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Collections;
using DevExpress.XtraEditors;
using DevExpress.Data;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.UDF;
using CYDETOR.TelroNex.Scripting;
using CYDETOR.TelroNex.CommonForms;
using CYDETOR.TelroNex.Report;
using CYDETOR.Application;
using CYDETOR.TelroNex.Controller;
using CYDETOR.TelroNex.Controls;
using CYDETOR.TelroNex.XtraUtils;
using CYDETOR.TelroNex.LicenseControl;
using CYDETOR.Data;
using CYDETOR.XtraUtils;
using CYDETOR.Misc;
using CYDETOR.Localization;
using System.Drawing;
using DevExpress.XtraBars;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Columns;
using CYDETOR.TelroNex.ActivityStream;
using CYDETOR.TelroNex.RegistryID;
using CYDETOR.TelroNex.Authentication;


namespace CYDETOR.TelroNex.Stock.Item 
{
	[SingleInstanceThreadForm]
	public class FormItemCmd : DevExpress.XtraEditors.XtraForm
	{
		/// <summary>
		/// Creates the list shared by all instances before any constructor runs, so the static
		/// RecordUpdated and RecordDeleted methods always have a list to walk.
		/// </summary>
		static FormItemCmd()
		{
			myInstance = new ArrayList() ;
		}

		public FormItemCmd(DBSetting dbSetting)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			System.Windows.Forms.FormUtils.AfterInitializeComponent(this) ;

			// The script object is created before anything else can raise the script hooks;
			// FormInitialize, FormLoadData and FormClosed all call into it.
			myScriptObject = ScriptManager.CreateObject(dbSetting, "ItemCommand");
			myDBSetting =dbSetting;
			myModuleControl = ModuleControl.GetOrCreate(dbSetting);
			myUserAuthentication = UserAuthentication.GetOrCreate(dbSetting);

			myItemDataAccess = ItemDataAccess.Create(myDBSetting);

			// Wires the controller to this form's menu bar, links and buttons; it needs the
			// controls built by InitializeComponent above.
			InitCommandFormController(barManager1);

			myMouseDownHelper = new MouseDownHelper() ;
			// Registers the links and the grid with the mouse helper; GeneralPrint reads
			// IsLeftMouseDown from it to decide whether to proceed.
			myMouseDownHelper.Init(new Control[] { lblNew, lblPrint, lblFind, lblShowAll});
			myMouseDownHelper.Init(gridView1) ;

			// Lets a right click select the row under the mouse, so commands act on the clicked
			// item.
			CYDETOR.XtraUtils.GridViewUtils.EnableRightMouseDownAsRowSelect(gridView1) ;
			// Registering here means every open item list gets the static update and delete
			// broadcasts until Dispose removes it.
			myInstance.Add(this) ;

			// Any failure while reading the saved report option is swallowed; the null check below
			// then falls back to a new default option.
			try
			{
				myReportOption = (BasicReportOption)PersistenceUtil.LoadUserSetting("StockItemListingReportOption.setting") ;
			}
			catch(Exception)
			{
			
			}

			if(myReportOption == null)
			{
				myReportOption = new BasicReportOption() ;
			}
				
			// Express edition counts as the basic barcode case. The basic UOM case is either
			// Express edition or POS enabled without Stock.
			bool bBasicBarcodeModule = myModuleControl.ModuleController.ExpressEdition.Has;
			bool bBasicUOMModule = myModuleControl.ModuleController.ExpressEdition.Has 
				|| (myModuleControl.ModuleController.POS.Enable && !myModuleControl.ModuleController.Stock.Enable);
			
			// Columns for disabled modules are hidden and also removed from the customization
			// form. BuildItemSqlStatementForCommandForm skips columns that are neither visible nor
			// offered there, so these fields are never queried.
			if (!myModuleControl.ModuleController.AdvancedMultiUOM.Enable)
			{
				colAutoUOMConversion.Visible = false;
				colAutoUOMConversion.OptionsColumn.ShowInCustomizationForm = false;
			}

			if (!myModuleControl.ModuleController.BatchNo.Enable)
			{
				colHasBatchNo.Visible = false;
				colHasBatchNo.OptionsColumn.ShowInCustomizationForm = false;
			}

			if (!myModuleControl.ModuleController.SerialNo.Enable)
			{
				colHasSerialNo.Visible = false;
				colHasSerialNo.OptionsColumn.ShowInCustomizationForm = false;
			}

			// The basic barcode case hides more columns than the single module checks above.
			// colHasBatchNo, colHasSerialNo and colAutoUOMConversion can be hidden by either path,
			// and hiding them twice is harmless.
			if (bBasicBarcodeModule == true)
			{
				colBarCode.Visible = false;
				colBarCode.OptionsColumn.ShowInCustomizationForm = false;
				
				colHasBatchNo.Visible = false;
				colHasBatchNo.OptionsColumn.ShowInCustomizationForm = false;
				
				colHasSerialNo.Visible = false;
				colHasSerialNo.OptionsColumn.ShowInCustomizationForm = false;

				colHasPromoter.Visible = false;
				colHasPromoter.OptionsColumn.ShowInCustomizationForm = false;

				colAutoUOMConversion.Visible = false;
				colAutoUOMConversion.OptionsColumn.ShowInCustomizationForm = false;

				colShelf.Visible = false;
				colShelf.OptionsColumn.ShowInCustomizationForm = false;
			}

			if (bBasicUOMModule == true)
			{
				colDiscontinued.Visible = false;
				colDiscontinued.OptionsColumn.ShowInCustomizationForm = false;

				colBackOrderControl.Visible = false;
				colBackOrderControl.OptionsColumn.ShowInCustomizationForm = false;

				colWeight.Visible = false;
				colWeight.OptionsColumn.ShowInCustomizationForm = false;

				colWeightUOM.Visible = false;
				colWeightUOM.OptionsColumn.ShowInCustomizationForm = false;

				colVolume.Visible = false;
				colVolume.OptionsColumn.ShowInCustomizationForm = false;

				colVolumeUOM.Visible = false;
				colVolumeUOM.OptionsColumn.ShowInCustomizationForm = false;

				colRealCost.Visible = false;
				colRealCost.OptionsColumn.ShowInCustomizationForm = false;
			}

			Help.HelpProvider.SetHelpTopic(this.panelHeader1, "Stock_Item_Maintenance.htm");


			// Records in the activity stream that the current login user opened this window.
			ActivityStream.Activity.Log(dbSetting, "", 0, 0, Localizer.GetString(StockItemString.OpenedStockItemWindow, (string)myUserAuthentication.LoginUserID), "");
		}
		private DBSetting myDBSetting;

		/// <summary>
		/// Forwards to the ItemSearch created in ShowAllRecords; the static update methods use it
		/// as the table to patch.
		/// </summary>
		public DataTable GridDataTable
		{
			get
			{
				return myItemSearch.ItemTable;
			}
			set
			{
				myItemSearch.ItemTable = value;
			}
		}

		/// <summary>
		/// Holds the loaded item table; stays null until records are first shown.
		/// </summary>
		private ItemSearch myItemSearch;
		/// <summary>
		/// Cached search dialog, reused between Find calls and disposed by the timer or on close.
		/// </summary>
		private FormItemSearch myItemSearchForm;
		private ItemDataAccess myItemDataAccess;
		private MouseDownHelper myMouseDownHelper;
		/// <summary>
		/// Per-user listing report option, loaded in the constructor and saved by SaveReportOption.
		/// </summary>
		private BasicReportOption myReportOption;
		private MaintenanceCommandFormController myCommandFormController;
		
		
		/// <summary>
		/// Every live instance of this form, shared across threads. Entries are added in the
		/// constructor and removed in Dispose.
		/// </summary>
		private static System.Collections.ArrayList myInstance;

		private ScriptObject myScriptObject;
		private ModuleControl myModuleControl;
		private UserAuthentication myUserAuthentication;

		private DevExpress.XtraEditors.PanelControl panelGrid;
		private DevExpress.XtraGrid.Views.Grid.GridView gridView1;
		private DevExpress.XtraGrid.GridControl gctrItem;
		private DevExpress.XtraGrid.Columns.GridColumn colItemCode;
		private DevExpress.XtraGrid.Columns.GridColumn colBaseUOM;
		private DevExpress.XtraGrid.Columns.GridColumn colPrice;
		private DevExpress.XtraGrid.Columns.GridColumn colShelf;
		private DevExpress.XtraGrid.Columns.GridColumn colCost;
		private DevExpress.XtraGrid.Columns.GridColumn colRealCost;
		private DevExpress.XtraGrid.Columns.GridColumn colMinQty;
		private DevExpress.XtraGrid.Columns.GridColumn colMaxQty;
		private DevExpress.XtraGrid.Columns.GridColumn colNormalLevel;
		private DevExpress.XtraGrid.Columns.GridColumn colReOLevel;
		private DevExpress.XtraGrid.Columns.GridColumn colReOQty;
		private DevExpress.XtraGrid.Columns.GridColumn colWeight;
		private DevExpress.XtraGrid.Columns.GridColumn colWeightUOM;
		private DevExpress.XtraGrid.Columns.GridColumn colVolume;
		private DevExpress.XtraGrid.Columns.GridColumn colVolumeUOM;
		private DevExpress.XtraGrid.Columns.GridColumn colBarCode;
		private DevExpress.XtraGrid.Columns.GridColumn colItemDescription;
		private DevExpress.XtraGrid.Columns.GridColumn colItemDesc2;
		private DevExpress.XtraGrid.Columns.GridColumn colItemGroup;
		private DevExpress.XtraGrid.Columns.GridColumn colLeadTime;
		private DevExpress.XtraGrid.Columns.GridColumn colStockControl;
		private DevExpress.XtraGrid.Columns.GridColumn colHasSerialNo;
		private DevExpress.XtraGrid.Columns.GridColumn colTaxType;
		private DevExpress.XtraGrid.Columns.GridColumn colIsActive;
		private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit1;
		private DevExpress.XtraBars.Bar bar1;
		private DevExpress.XtraGrid.Columns.GridColumn colItemType;
		private DevExpress.XtraGrid.Columns.GridColumn colHasBatchNo;
		private DevExpress.XtraGrid.Columns.GridColumn colLastModified;
		private DevExpress.XtraGrid.Columns.GridColumn colLastModifiedUserID;
		private DevExpress.XtraGrid.Columns.GridColumn colCreatedTimeStamp;
		private DevExpress.XtraGrid.Columns.GridColumn colCreatedUserID;
		private DevExpress.XtraEditors.PanelControl panelControl1;
		private DevExpress.XtraEditors.HyperLinkEdit lblFind;
		private System.Windows.Forms.Label label3;
		private DevExpress.XtraEditors.HyperLinkEdit lblPrint;
		private DevExpress.XtraEditors.HyperLinkEdit lblNew;
		private DevExpress.XtraEditors.CheckEdit chkEdtShowAtStartup;
		private DevExpress.XtraEditors.SimpleButton sbtnRefresh;
		private DevExpress.XtraEditors.SimpleButton sbtnView;
		private DevExpress.XtraEditors.SimpleButton sbtnDel;
		private DevExpress.XtraEditors.SimpleButton sbtnEdit;
		private System.Windows.Forms.Label lblShowAll;
		private DevExpress.XtraBars.BarManager barManager1;
		private DevExpress.XtraBars.BarDockControl barDockControlTop;
		private DevExpress.XtraBars.BarDockControl barDockControlBottom;
		private DevExpress.XtraBars.BarDockControl barDockControlLeft;
		private DevExpress.XtraBars.BarDockControl barDockControlRight;
		private DevExpress.XtraBars.Bar bar2;
		private DevExpress.XtraEditors.PanelControl panelControl2;
		private DevExpress.XtraGrid.Columns.GridColumn colTotalBalQty;
		private DevExpress.XtraGrid.Columns.GridColumn colCostingMethod;
		private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemTextEditCostingMethod;
		private DevExpress.XtraGrid.Columns.GridColumn colAutoUOMConversion;
		private CYDETOR.TelroNex.Controls.PanelHeader panelHeader1;
		private DevExpress.XtraGrid.Columns.GridColumn colMinSalePrice;
		private DevExpress.XtraGrid.Columns.GridColumn colMaxSalePrice;
		private DevExpress.XtraGrid.Columns.GridColumn colMinPurchasePrice;
		private DevExpress.XtraGrid.Columns.GridColumn colMaxPurchasePrice;
		private DevExpress.XtraGrid.Columns.GridColumn colEncodedCost;
		private DevExpress.XtraGrid.Columns.GridColumn colSalesUOM;
		private DevExpress.XtraGrid.Columns.GridColumn colPurchaseUOM;
		private DevExpress.XtraGrid.Columns.GridColumn colReportUOM;
		private DevExpress.XtraGrid.Columns.GridColumn colUOMCount;
		private DevExpress.XtraGrid.Columns.GridColumn colDiscontinued;
		private DevExpress.XtraGrid.Columns.GridColumn colBackOrderControl;
		private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit2;
		private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit3;
		private DevExpress.XtraGrid.Columns.GridColumn colPrice2;
		private DevExpress.XtraGrid.Columns.GridColumn colHasPromoter;
		private System.Windows.Forms.Timer timer1;
		private DevExpress.XtraGrid.Columns.GridColumn colPurchaseTaxType;
		private System.ComponentModel.IContainer components;

		/// <summary>
		/// Gives script handlers access to this form's action panel, grid panel, grid view and
		/// database setting without exposing the private fields directly.
		/// </summary>
		public class FormEventArgs
		{
			public FormEventArgs(FormItemCmd form)
			{
				myForm = form;
			}

			public PanelControl PanelAction
			{
				get { return myForm.panelControl1; }
			}

			public PanelControl PanelGrid
			{
				get { return myForm.panelGrid; }
			}

			public GridView GridView
			{
				get { return myForm.gridView1; }
			}

			public FormItemCmd Form
			{
				get { return myForm; }
			}

			public DBSetting DBSetting
			{
				get { return myForm.myDBSetting; }
			}
		
			private FormItemCmd myForm;
		}

		public class FormInitializeEventArgs : FormEventArgs
		{
			public FormInitializeEventArgs(FormItemCmd form)
				: base(form)
			{
			}
		}

		public class FormClosedEventArgs : FormEventArgs
		{
			public FormClosedEventArgs(FormItemCmd form)
				: base(form)
			{
			}
		}

		/// <summary>
		/// Carries the freshly loaded grid table to the script's OnFormLoadData handler.
		/// </summary>
		public class FormLoadDataEventArgs : FormEventArgs
		{
			public FormLoadDataEventArgs(FormItemCmd form, DataTable gridDataTable)
				: base(form)
			{
				myGridDataTable = gridDataTable;
			}

			public DataTable GridDataTable
			{
				get { return myGridDataTable; }
			}

			private DataTable myGridDataTable;
		}

		/// <summary>
		/// Delegate signatures used with Control.Invoke so the static broadcast methods can run the
		/// row changes on the thread that owns each form.
		/// </summary>
		private delegate void OnRecordDeleteDelegate(string[] itemCodeList, DataTable cmdTable, GridControl gridctrCmd);
		private delegate void OnRecordUpdatedDelegate(DataSet entryDataSet, DataTable cmdTable, ItemEntryAction itemEntryAction, GridControl gridctrCmd);

		/// <summary>
		/// Removing the instance first stops later broadcasts from reaching a disposed form. The
		/// controller is then cleaned up and cleared so a second Dispose call skips it.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				myInstance.Remove(this);
				if (myCommandFormController != null)
				{
					myCommandFormController.Cleanup();
					myCommandFormController = null;
				}
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormItemCmd));
			this.panelGrid = new DevExpress.XtraEditors.PanelControl();
			this.chkEdtShowAtStartup = new DevExpress.XtraEditors.CheckEdit();
			this.sbtnRefresh = new DevExpress.XtraEditors.SimpleButton();
			this.sbtnView = new DevExpress.XtraEditors.SimpleButton();
			this.sbtnDel = new DevExpress.XtraEditors.SimpleButton();
			this.sbtnEdit = new DevExpress.XtraEditors.SimpleButton();
			this.gctrItem = new DevExpress.XtraGrid.GridControl();
			this.gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
			this.colItemCode = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colItemDescription = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colItemDesc2 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colItemGroup = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colLeadTime = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colStockControl = new DevExpress.XtraGrid.Columns.GridColumn();
			this.repositoryItemCheckEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
			this.colCostingMethod = new DevExpress.XtraGrid.Columns.GridColumn();
			this.repositoryItemTextEditCostingMethod = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
			this.colHasSerialNo = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colTaxType = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colPurchaseTaxType = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colIsActive = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colDiscontinued = new DevExpress.XtraGrid.Columns.GridColumn();
			this.repositoryItemCheckEdit2 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
			this.colBackOrderControl = new DevExpress.XtraGrid.Columns.GridColumn();
			this.repositoryItemCheckEdit3 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
			this.colBaseUOM = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colSalesUOM = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colPurchaseUOM = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colReportUOM = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colUOMCount = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colPrice = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colShelf = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colCost = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colEncodedCost = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colRealCost = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colTotalBalQty = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colMinQty = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colMaxQty = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colNormalLevel = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colReOLevel = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colReOQty = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colWeight = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colWeightUOM = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colVolume = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colVolumeUOM = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colBarCode = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colItemType = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colHasBatchNo = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colHasPromoter = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colLastModified = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colLastModifiedUserID = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colCreatedTimeStamp = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colCreatedUserID = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colAutoUOMConversion = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colMinSalePrice = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colMaxSalePrice = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colMinPurchasePrice = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colMaxPurchasePrice = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colPrice2 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.bar1 = new DevExpress.XtraBars.Bar();
			this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
			this.lblFind = new DevExpress.XtraEditors.HyperLinkEdit();
			this.lblPrint = new DevExpress.XtraEditors.HyperLinkEdit();
			this.lblNew = new DevExpress.XtraEditors.HyperLinkEdit();
			this.lblShowAll = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.barManager1 = new DevExpress.XtraBars.BarManager();
			this.bar2 = new DevExpress.XtraBars.Bar();
			this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
			this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
			this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
			this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
			this.panelControl2 = new DevExpress.XtraEditors.PanelControl();
			this.panelHeader1 = new CYDETOR.TelroNex.Controls.PanelHeader();
			this.timer1 = new System.Windows.Forms.Timer();
			((System.ComponentModel.ISupportInitialize)(this.panelGrid)).BeginInit();
			this.panelGrid.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.chkEdtShowAtStartup.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.gctrItem)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEditCostingMethod)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit2)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit3)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
			this.panelControl1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.lblFind.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.lblPrint.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.lblNew.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.barManager1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.panelControl2)).BeginInit();
			this.panelControl2.SuspendLayout();
			this.SuspendLayout();
			// 
			// panelGrid
			// 
			this.panelGrid.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("panelGrid.Appearance.BackColor")));
			this.panelGrid.Appearance.Options.UseBackColor = true;
			this.panelGrid.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.panelGrid.Controls.Add(this.chkEdtShowAtStartup);
			this.panelGrid.Controls.Add(this.sbtnRefresh);
			this.panelGrid.Controls.Add(this.sbtnView);
			this.panelGrid.Controls.Add(this.sbtnDel);
			this.panelGrid.Controls.Add(this.sbtnEdit);
			this.panelGrid.Controls.Add(this.gctrItem);
			resources.ApplyResources(this.panelGrid, "panelGrid");
			this.panelGrid.Name = "panelGrid";
			// 
			// chkEdtShowAtStartup
			// 
			resources.ApplyResources(this.chkEdtShowAtStartup, "chkEdtShowAtStartup");
			this.chkEdtShowAtStartup.Name = "chkEdtShowAtStartup";
			this.chkEdtShowAtStartup.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("chkEdtShowAtStartup.Properties.Appearance.BackColor")));
			this.chkEdtShowAtStartup.Properties.Appearance.Options.UseBackColor = true;
			this.chkEdtShowAtStartup.Properties.Caption = resources.GetString("chkEdtShowAtStartup.Properties.Caption");
			// 
			// sbtnRefresh
			// 
			resources.ApplyResources(this.sbtnRefresh, "sbtnRefresh");
			this.sbtnRefresh.Name = "sbtnRefresh";
			// 
			// sbtnView
			// 
			resources.ApplyResources(this.sbtnView, "sbtnView");
			this.sbtnView.Name = "sbtnView";
			// 
			// sbtnDel
			// 
			this.sbtnDel.Appearance.ForeColor = ((System.Drawing.Color)(resources.GetObject("sbtnDel.Appearance.ForeColor")));
			this.sbtnDel.Appearance.Options.UseForeColor = true;
			resources.ApplyResources(this.sbtnDel, "sbtnDel");
			this.sbtnDel.Name = "sbtnDel";
			// 
			// sbtnEdit
			// 
			resources.ApplyResources(this.sbtnEdit, "sbtnEdit");
			this.sbtnEdit.Name = "sbtnEdit";
			// 
			// gctrItem
			// 
			resources.ApplyResources(this.gctrItem, "gctrItem");
			this.gctrItem.EmbeddedNavigator.Buttons.Append.Visible = false;
			this.gctrItem.EmbeddedNavigator.Buttons.CancelEdit.Visible = false;
			this.gctrItem.EmbeddedNavigator.Buttons.Edit.Visible = false;
			this.gctrItem.EmbeddedNavigator.Buttons.EndEdit.Visible = false;
			this.gctrItem.EmbeddedNavigator.Buttons.Remove.Visible = false;
			this.gctrItem.MainView = this.gridView1;
			this.gctrItem.Name = "gctrItem";
			this.gctrItem.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
				this.repositoryItemCheckEdit1,
				this.repositoryItemTextEditCostingMethod,
				this.repositoryItemCheckEdit2,
				this.repositoryItemCheckEdit3});
			this.gctrItem.UseEmbeddedNavigator = true;
			this.gctrItem.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
				this.gridView1});
			// 
			// gridView1
			// 
			this.gridView1.Appearance.FocusedCell.BackColor = ((System.Drawing.Color)(resources.GetObject("gridView1.Appearance.FocusedCell.BackColor")));
			this.gridView1.Appearance.FocusedCell.BackColor2 = ((System.Drawing.Color)(resources.GetObject("gridView1.Appearance.FocusedCell.BackColor2")));
			this.gridView1.Appearance.FocusedCell.ForeColor = ((System.Drawing.Color)(resources.GetObject("gridView1.Appearance.FocusedCell.ForeColor")));
			this.gridView1.Appearance.FocusedCell.Options.UseBackColor = true;
			this.gridView1.Appearance.FocusedCell.Options.UseForeColor = true;
			this.gridView1.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
				this.colItemCode,
				this.colItemDescription,
				this.colItemDesc2,
				this.colItemGroup,
				this.colLeadTime,
				this.colStockControl,
				this.colCostingMethod,
				this.colHasSerialNo,
				this.colTaxType,
				this.colPurchaseTaxType,
				this.colIsActive,
				this.colDiscontinued,
				this.colBackOrderControl,
				this.colBaseUOM,
				this.colSalesUOM,
				this.colPurchaseUOM,
				this.colReportUOM,
				this.colUOMCount,
				this.colPrice,
				this.colShelf,
				this.colCost,
				this.colEncodedCost,
				this.colRealCost,
				this.colTotalBalQty,
				this.colMinQty,
				this.colMaxQty,
				this.colNormalLevel,
				this.colReOLevel,
				this.colReOQty,
				this.colWeight,
				this.colWeightUOM,
				this.colVolume,
				this.colVolumeUOM,
				this.colBarCode,
				this.colItemType,
				this.colHasBatchNo,
				this.colHasPromoter,
				this.colLastModified,
				this.colLastModifiedUserID,
				this.colCreatedTimeStamp,
				this.colCreatedUserID,
				this.colAutoUOMConversion,
				this.colMinSalePrice,
				this.colMaxSalePrice,
				this.colMinPurchasePrice,
				this.colMaxPurchasePrice,
				this.colPrice2});
			this.gridView1.GridControl = this.gctrItem;
			resources.ApplyResources(this.gridView1, "gridView1");
			this.gridView1.Name = "gridView1";
			this.gridView1.OptionsBehavior.AllowIncrementalSearch = true;
			this.gridView1.OptionsBehavior.Editable = false;
			this.gridView1.ShowButtonMode = DevExpress.XtraGrid.Views.Base.ShowButtonModeEnum.ShowForFocusedCell;
			this.gridView1.SortInfo.AddRange(new DevExpress.XtraGrid.Columns.GridColumnSortInfo[] {
				new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.colItemCode, DevExpress.Data.ColumnSortOrder.Ascending)});
			this.gridView1.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.gridView1_FocusedRowChanged);
			// 
			// colItemCode
			// 
			resources.ApplyResources(this.colItemCode, "colItemCode");
			this.colItemCode.FieldName = "ItemCode";
			this.colItemCode.Name = "colItemCode";
			this.colItemCode.OptionsColumn.AllowEdit = false;
			this.colItemCode.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
			// 
			// colItemDescription
			// 
			resources.ApplyResources(this.colItemDescription, "colItemDescription");
			this.colItemDescription.FieldName = "Description";
			this.colItemDescription.Name = "colItemDescription";
			this.colItemDescription.OptionsColumn.AllowEdit = false;
			// 
			// colItemDesc2
			// 
			resources.ApplyResources(this.colItemDesc2, "colItemDesc2");
			this.colItemDesc2.FieldName = "Desc2";
			this.colItemDesc2.Name = "colItemDesc2";
			this.colItemDesc2.OptionsColumn.AllowEdit = false;
			// 
			// colItemGroup
			// 
			resources.ApplyResources(this.colItemGroup, "colItemGroup");
			this.colItemGroup.FieldName = "ItemGroup";
			this.colItemGroup.Name = "colItemGroup";
			this.colItemGroup.OptionsColumn.AllowEdit = false;
			// 
			// colLeadTime
			// 
			resources.ApplyResources(this.colLeadTime, "colLeadTime");
			this.colLeadTime.FieldName = "LeadTime";
			this.colLeadTime.Name = "colLeadTime";
			this.colLeadTime.OptionsColumn.AllowEdit = false;
			// 
			// colStockControl
			// 
			resources.ApplyResources(this.colStockControl, "colStockControl");
			this.colStockControl.ColumnEdit = this.repositoryItemCheckEdit1;
			this.colStockControl.FieldName = "StockControl";
			this.colStockControl.Name = "colStockControl";
			this.colStockControl.OptionsColumn.AllowEdit = false;
			// 
			// repositoryItemCheckEdit1
			// 
			resources.ApplyResources(this.repositoryItemCheckEdit1, "repositoryItemCheckEdit1");
			this.repositoryItemCheckEdit1.Name = "repositoryItemCheckEdit1";
			this.repositoryItemCheckEdit1.ValueChecked = "T";
			this.repositoryItemCheckEdit1.ValueUnchecked = "F";
			// 
			// colCostingMethod
			// 
			resources.ApplyResources(this.colCostingMethod, "colCostingMethod");
			this.colCostingMethod.ColumnEdit = this.repositoryItemTextEditCostingMethod;
			this.colCostingMethod.FieldName = "CostingMethod";
			this.colCostingMethod.Name = "colCostingMethod";
			this.colCostingMethod.OptionsColumn.AllowEdit = false;
			// 
			// repositoryItemTextEditCostingMethod
			// 
			resources.ApplyResources(this.repositoryItemTextEditCostingMethod, "repositoryItemTextEditCostingMethod");
			this.repositoryItemTextEditCostingMethod.Name = "repositoryItemTextEditCostingMethod";
			// 
			// colHasSerialNo
			// 
			resources.ApplyResources(this.colHasSerialNo, "colHasSerialNo");
			this.colHasSerialNo.ColumnEdit = this.repositoryItemCheckEdit1;
			this.colHasSerialNo.FieldName = "HasSerialNo";
			this.colHasSerialNo.Name = "colHasSerialNo";
			this.colHasSerialNo.OptionsColumn.AllowEdit = false;
			// 
			// colTaxType
			// 
			resources.ApplyResources(this.colTaxType, "colTaxType");
			this.colTaxType.FieldName = "TaxType";
			this.colTaxType.Name = "colTaxType";
			this.colTaxType.OptionsColumn.AllowEdit = false;
			// 
			// colPurchaseTaxType
			// 
			resources.ApplyResources(this.colPurchaseTaxType, "colPurchaseTaxType");
			this.colPurchaseTaxType.FieldName = "PurchaseTaxType";
			this.colPurchaseTaxType.Name = "colPurchaseTaxType";
			this.colPurchaseTaxType.OptionsColumn.AllowEdit = false;
			// 
			// colIsActive
			// 
			resources.ApplyResources(this.colIsActive, "colIsActive");
			this.colIsActive.ColumnEdit = this.repositoryItemCheckEdit1;
			this.colIsActive.FieldName = "IsActive";
			this.colIsActive.Name = "colIsActive";
			this.colIsActive.OptionsColumn.AllowEdit = false;
			// 
			// colDiscontinued
			// 
			resources.ApplyResources(this.colDiscontinued, "colDiscontinued");
			this.colDiscontinued.ColumnEdit = this.repositoryItemCheckEdit2;
			this.colDiscontinued.FieldName = "Discontinued";
			this.colDiscontinued.Name = "colDiscontinued";
			// 
			// repositoryItemCheckEdit2
			// 
			resources.ApplyResources(this.repositoryItemCheckEdit2, "repositoryItemCheckEdit2");
			this.repositoryItemCheckEdit2.Name = "repositoryItemCheckEdit2";
			this.repositoryItemCheckEdit2.ValueChecked = "T";
			this.repositoryItemCheckEdit2.ValueUnchecked = "F";
			// 
			// colBackOrderControl
			// 
			resources.ApplyResources(this.colBackOrderControl, "colBackOrderControl");
			this.colBackOrderControl.ColumnEdit = this.repositoryItemCheckEdit3;
			this.colBackOrderControl.FieldName = "BackOrderControl";
			this.colBackOrderControl.Name = "colBackOrderControl";
			// 
			// repositoryItemCheckEdit3
			// 
			resources.ApplyResources(this.repositoryItemCheckEdit3, "repositoryItemCheckEdit3");
			this.repositoryItemCheckEdit3.Name = "repositoryItemCheckEdit3";
			this.repositoryItemCheckEdit3.NullStyle = DevExpress.XtraEditors.Controls.StyleIndeterminate.Unchecked;
			this.repositoryItemCheckEdit3.ValueChecked = "T";
			this.repositoryItemCheckEdit3.ValueUnchecked = "F";
			// 
			// colBaseUOM
			// 
			resources.ApplyResources(this.colBaseUOM, "colBaseUOM");
			this.colBaseUOM.FieldName = "BaseUOM";
			this.colBaseUOM.Name = "colBaseUOM";
			this.colBaseUOM.OptionsColumn.AllowEdit = false;
			// 
			// colSalesUOM
			// 
			resources.ApplyResources(this.colSalesUOM, "colSalesUOM");
			this.colSalesUOM.FieldName = "SalesUOM";
			this.colSalesUOM.Name = "colSalesUOM";
			this.colSalesUOM.OptionsColumn.AllowEdit = false;
			// 
			// colPurchaseUOM
			// 
			resources.ApplyResources(this.colPurchaseUOM, "colPurchaseUOM");
			this.colPurchaseUOM.FieldName = "PurchaseUOM";
			this.colPurchaseUOM.Name = "colPurchaseUOM";
			this.colPurchaseUOM.OptionsColumn.AllowEdit = false;
			// 
			// colReportUOM
			// 
			resources.ApplyResources(this.colReportUOM, "colReportUOM");
			this.colReportUOM.FieldName = "ReportUOM";
			this.colReportUOM.Name = "colReportUOM";
			this.colReportUOM.OptionsColumn.AllowEdit = false;
			// 
			// colUOMCount
			// 
			resources.ApplyResources(this.colUOMCount, "colUOMCount");
			this.colUOMCount.FieldName = "UOMCount";
			this.colUOMCount.Name = "colUOMCount";
			// 
			// colPrice
			// 
			resources.ApplyResources(this.colPrice, "colPrice");
			this.colPrice.FieldName = "Price";
			this.colPrice.Name = "colPrice";
			this.colPrice.OptionsColumn.AllowEdit = false;
			// 
			// colShelf
			// 
			resources.ApplyResources(this.colShelf, "colShelf");
			this.colShelf.FieldName = "Shelf";
			this.colShelf.Name = "colShelf";
			this.colShelf.OptionsColumn.AllowEdit = false;
			// 
			// colCost
			// 
			resources.ApplyResources(this.colCost, "colCost");
			this.colCost.FieldName = "Cost";
			this.colCost.Name = "colCost";
			this.colCost.OptionsColumn.AllowEdit = false;
			// 
			// colEncodedCost
			// 
			this.colEncodedCost.AppearanceCell.Options.UseTextOptions = true;
			this.colEncodedCost.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
			resources.ApplyResources(this.colEncodedCost, "colEncodedCost");
			this.colEncodedCost.FieldName = "EncodedCost";
			this.colEncodedCost.Name = "colEncodedCost";
			// 
			// colRealCost
			// 
			resources.ApplyResources(this.colRealCost, "colRealCost");
			this.colRealCost.FieldName = "RealCost";
			this.colRealCost.Name = "colRealCost";
			this.colRealCost.OptionsColumn.AllowEdit = false;
			// 
			// colTotalBalQty
			// 
			this.colTotalBalQty.AppearanceCell.BackColor = ((System.Drawing.Color)(resources.GetObject("colTotalBalQty.AppearanceCell.BackColor")));
			this.colTotalBalQty.AppearanceCell.Options.UseBackColor = true;
			resources.ApplyResources(this.colTotalBalQty, "colTotalBalQty");
			this.colTotalBalQty.FieldName = "BalQty";
			this.colTotalBalQty.Name = "colTotalBalQty";
			this.colTotalBalQty.OptionsColumn.AllowEdit = false;
			// 
			// colMinQty
			// 
			resources.ApplyResources(this.colMinQty, "colMinQty");
			this.colMinQty.FieldName = "MinQty";
			this.colMinQty.Name = "colMinQty";
			this.colMinQty.OptionsColumn.AllowEdit = false;
			// 
			// colMaxQty
			// 
			resources.ApplyResources(this.colMaxQty, "colMaxQty");
			this.colMaxQty.FieldName = "MaxQty";
			this.colMaxQty.Name = "colMaxQty";
			this.colMaxQty.OptionsColumn.AllowEdit = false;
			// 
			// colNormalLevel
			// 
			resources.ApplyResources(this.colNormalLevel, "colNormalLevel");
			this.colNormalLevel.FieldName = "NormalLevel";
			this.colNormalLevel.Name = "colNormalLevel";
			this.colNormalLevel.OptionsColumn.AllowEdit = false;
			// 
			// colReOLevel
			// 
			resources.ApplyResources(this.colReOLevel, "colReOLevel");
			this.colReOLevel.FieldName = "ReOLevel";
			this.colReOLevel.Name = "colReOLevel";
			this.colReOLevel.OptionsColumn.AllowEdit = false;
			// 
			// colReOQty
			// 
			resources.ApplyResources(this.colReOQty, "colReOQty");
			this.colReOQty.FieldName = "ReOQty";
			this.colReOQty.Name = "colReOQty";
			this.colReOQty.OptionsColumn.AllowEdit = false;
			// 
			// colWeight
			// 
			resources.ApplyResources(this.colWeight, "colWeight");
			this.colWeight.FieldName = "Weight";
			this.colWeight.Name = "colWeight";
			this.colWeight.OptionsColumn.AllowEdit = false;
			// 
			// colWeightUOM
			// 
			resources.ApplyResources(this.colWeightUOM, "colWeightUOM");
			this.colWeightUOM.FieldName = "WeightUOM";
			this.colWeightUOM.Name = "colWeightUOM";
			this.colWeightUOM.OptionsColumn.AllowEdit = false;
			// 
			// colVolume
			// 
			resources.ApplyResources(this.colVolume, "colVolume");
			this.colVolume.FieldName = "Volume";
			this.colVolume.Name = "colVolume";
			this.colVolume.OptionsColumn.AllowEdit = false;
			// 
			// colVolumeUOM
			// 
			resources.ApplyResources(this.colVolumeUOM, "colVolumeUOM");
			this.colVolumeUOM.FieldName = "VolumeUOM";
			this.colVolumeUOM.Name = "colVolumeUOM";
			this.colVolumeUOM.OptionsColumn.AllowEdit = false;
			// 
			// colBarCode
			// 
			resources.ApplyResources(this.colBarCode, "colBarCode");
			this.colBarCode.FieldName = "BarCode";
			this.colBarCode.Name = "colBarCode";
			this.colBarCode.OptionsColumn.AllowEdit = false;
			// 
			// colItemType
			// 
			resources.ApplyResources(this.colItemType, "colItemType");
			this.colItemType.FieldName = "ItemType";
			this.colItemType.Name = "colItemType";
			this.colItemType.OptionsColumn.AllowEdit = false;
			// 
			// colHasBatchNo
			// 
			resources.ApplyResources(this.colHasBatchNo, "colHasBatchNo");
			this.colHasBatchNo.ColumnEdit = this.repositoryItemCheckEdit1;
			this.colHasBatchNo.FieldName = "HasBatchNo";
			this.colHasBatchNo.Name = "colHasBatchNo";
			this.colHasBatchNo.OptionsColumn.AllowEdit = false;
			// 
			// colHasPromoter
			// 
			resources.ApplyResources(this.colHasPromoter, "colHasPromoter");
			this.colHasPromoter.ColumnEdit = this.repositoryItemCheckEdit1;
			this.colHasPromoter.FieldName = "HasPromoter";
			this.colHasPromoter.Name = "colHasPromoter";
			this.colHasPromoter.OptionsColumn.AllowEdit = false;
			// 
			// colLastModified
			// 
			resources.ApplyResources(this.colLastModified, "colLastModified");
			this.colLastModified.FieldName = "LastModified";
			this.colLastModified.Name = "colLastModified";
			this.colLastModified.OptionsColumn.AllowEdit = false;
			// 
			// colLastModifiedUserID
			// 
			resources.ApplyResources(this.colLastModifiedUserID, "colLastModifiedUserID");
			this.colLastModifiedUserID.FieldName = "LastModifiedUserID";
			this.colLastModifiedUserID.Name = "colLastModifiedUserID";
			this.colLastModifiedUserID.OptionsColumn.AllowEdit = false;
			// 
			// colCreatedTimeStamp
			// 
			resources.ApplyResources(this.colCreatedTimeStamp, "colCreatedTimeStamp");
			this.colCreatedTimeStamp.FieldName = "CreatedTimeStamp";
			this.colCreatedTimeStamp.Name = "colCreatedTimeStamp";
			this.colCreatedTimeStamp.OptionsColumn.AllowEdit = false;
			// 
			// colCreatedUserID
			// 
			resources.ApplyResources(this.colCreatedUserID, "colCreatedUserID");
			this.colCreatedUserID.FieldName = "CreatedUserID";
			this.colCreatedUserID.Name = "colCreatedUserID";
			this.colCreatedUserID.OptionsColumn.AllowEdit = false;
			// 
			// colAutoUOMConversion
			// 
			resources.ApplyResources(this.colAutoUOMConversion, "colAutoUOMConversion");
			this.colAutoUOMConversion.ColumnEdit = this.repositoryItemCheckEdit1;
			this.colAutoUOMConversion.FieldName = "AutoUOMConversion";
			this.colAutoUOMConversion.Name = "colAutoUOMConversion";
			// 
			// colMinSalePrice
			// 
			resources.ApplyResources(this.colMinSalePrice, "colMinSalePrice");
			this.colMinSalePrice.FieldName = "MinSalePrice";
			this.colMinSalePrice.Name = "colMinSalePrice";
			this.colMinSalePrice.OptionsColumn.AllowEdit = false;
			// 
			// colMaxSalePrice
			// 
			resources.ApplyResources(this.colMaxSalePrice, "colMaxSalePrice");
			this.colMaxSalePrice.FieldName = "MaxSalePrice";
			this.colMaxSalePrice.Name = "colMaxSalePrice";
			this.colMaxSalePrice.OptionsColumn.AllowEdit = false;
			// 
			// colMinPurchasePrice
			// 
			resources.ApplyResources(this.colMinPurchasePrice, "colMinPurchasePrice");
			this.colMinPurchasePrice.FieldName = "MinPurchasePrice";
			this.colMinPurchasePrice.Name = "colMinPurchasePrice";
			this.colMinPurchasePrice.OptionsColumn.AllowEdit = false;
			// 
			// colMaxPurchasePrice
			// 
			resources.ApplyResources(this.colMaxPurchasePrice, "colMaxPurchasePrice");
			this.colMaxPurchasePrice.FieldName = "MaxPurchasePrice";
			this.colMaxPurchasePrice.Name = "colMaxPurchasePrice";
			this.colMaxPurchasePrice.OptionsColumn.AllowEdit = false;
			// 
			// colPrice2
			// 
			resources.ApplyResources(this.colPrice2, "colPrice2");
			this.colPrice2.FieldName = "Price2";
			this.colPrice2.Name = "colPrice2";
			this.colPrice2.OptionsColumn.AllowEdit = false;
			// 
			// bar1
			// 
			this.bar1.BarName = "Custom 1";
			this.bar1.DockCol = 0;
			this.bar1.DockRow = 0;
			this.bar1.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
			this.bar1.OptionsBar.MultiLine = true;
			this.bar1.OptionsBar.UseWholeRow = true;
			resources.ApplyResources(this.bar1, "bar1");
			// 
			// panelControl1
			// 
			this.panelControl1.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("panelControl1.Appearance.BackColor")));
			this.panelControl1.Appearance.ForeColor = ((System.Drawing.Color)(resources.GetObject("panelControl1.Appearance.ForeColor")));
			this.panelControl1.Appearance.Options.UseBackColor = true;
			this.panelControl1.Appearance.Options.UseForeColor = true;
			this.panelControl1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.panelControl1.Controls.Add(this.lblFind);
			this.panelControl1.Controls.Add(this.lblPrint);
			this.panelControl1.Controls.Add(this.lblNew);
			this.panelControl1.Controls.Add(this.lblShowAll);
			this.panelControl1.Controls.Add(this.label3);
			resources.ApplyResources(this.panelControl1, "panelControl1");
			this.panelControl1.Name = "panelControl1";
			// 
			// lblFind
			// 
			resources.ApplyResources(this.lblFind, "lblFind");
			this.lblFind.Name = "lblFind";
			this.lblFind.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("lblFind.Properties.Appearance.BackColor")));
			this.lblFind.Properties.Appearance.Options.UseBackColor = true;
			this.lblFind.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.lblFind.Properties.LinkColor = System.Drawing.Color.Black;
			// 
			// lblPrint
			// 
			resources.ApplyResources(this.lblPrint, "lblPrint");
			this.lblPrint.Name = "lblPrint";
			this.lblPrint.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("lblPrint.Properties.Appearance.BackColor")));
			this.lblPrint.Properties.Appearance.Options.UseBackColor = true;
			this.lblPrint.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.lblPrint.Properties.LinkColor = System.Drawing.Color.Black;
			// 
			// lblNew
			// 
			resources.ApplyResources(this.lblNew, "lblNew");
			this.lblNew.Name = "lblNew";
			this.lblNew.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("lblNew.Properties.Appearance.BackColor")));
			this.lblNew.Properties.Appearance.Options.UseBackColor = true;
			this.lblNew.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.lblNew.Properties.LinkColor = System.Drawing.Color.DarkGoldenrod;
			// 
			// lblShowAll
			// 
			resources.ApplyResources(this.lblShowAll, "lblShowAll");
			this.lblShowAll.Cursor = System.Windows.Forms.Cursors.Hand;
			this.lblShowAll.ForeColor = System.Drawing.Color.Black;
			this.lblShowAll.Name = "lblShowAll";
			// 
			// label3
			// 
			resources.ApplyResources(this.label3, "label3");
			this.label3.ForeColor = System.Drawing.Color.FromArgb(56, 115, 250);
			this.label3.Name = "label3";
			// 
			// barManager1
			// 
			this.barManager1.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
				this.bar2});
			this.barManager1.DockControls.Add(this.barDockControlTop);
			this.barManager1.DockControls.Add(this.barDockControlBottom);
			this.barManager1.DockControls.Add(this.barDockControlLeft);
			this.barManager1.DockControls.Add(this.barDockControlRight);
			this.barManager1.Form = this;
			this.barManager1.MainMenu = this.bar2;
			this.barManager1.MaxItemId = 0;
			// 
			// bar2
			// 
			this.bar2.BarName = "Custom 1";
			this.bar2.DockCol = 0;
			this.bar2.DockRow = 0;
			this.bar2.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
			this.bar2.OptionsBar.MultiLine = true;
			this.bar2.OptionsBar.UseWholeRow = true;
			resources.ApplyResources(this.bar2, "bar2");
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
			// panelControl2
			// 
			this.panelControl2.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.panelControl2.Controls.Add(this.panelGrid);
			resources.ApplyResources(this.panelControl2, "panelControl2");
			this.panelControl2.Name = "panelControl2";
			// 
			// panelHeader1
			// 
			resources.ApplyResources(this.panelHeader1, "panelHeader1");
			this.panelHeader1.HelpTopicId = "Stock_Item_Maintenance.htm";
			this.panelHeader1.Name = "panelHeader1";
			// 
			// timer1
			// 
			this.timer1.Interval = 300000;
			this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
			// 
			// FormItemCmd
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.Controls.Add(this.panelControl2);
			this.Controls.Add(this.panelControl1);
			this.Controls.Add(this.panelHeader1);
			this.Controls.Add(this.barDockControlLeft);
			this.Controls.Add(this.barDockControlRight);
			this.Controls.Add(this.barDockControlBottom);
			this.Controls.Add(this.barDockControlTop);
			this.KeyPreview = true;
			this.Name = "FormItemCmd";
			this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
			this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FormItemCmd_FormClosed);
			this.Load += new System.EventHandler(this.FormItemCmd_Load);
			((System.ComponentModel.ISupportInitialize)(this.panelGrid)).EndInit();
			this.panelGrid.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.chkEdtShowAtStartup.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.gctrItem)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEditCostingMethod)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit2)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit3)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
			this.panelControl1.ResumeLayout(false);
			this.panelControl1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.lblFind.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.lblPrint.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.lblNew.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.panelControl2)).EndInit();
			this.panelControl2.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion

		/// <summary>
		/// Assigns a number or date format category to each field name, so quantity, price, cost,
		/// weight, volume and timestamp columns display with the formats configured for the
		/// database. It also adds an item count to each group row.
		/// </summary>
		private void InitFormControls()
		{
			FormControlUtil formUtil = new FormControlUtil(myDBSetting, false);
			formUtil.AddField("BalQty","Quantity");
			formUtil.AddField("Rate","Quantity");
			formUtil.AddField("Price","Price");
			formUtil.AddField("Price2","Price");			
			formUtil.AddField("Cost","Cost");
			formUtil.AddField("RealCost", "Cost");
			formUtil.AddField("MinQty","Quantity");
			formUtil.AddField("MaxQty","Quantity");
			formUtil.AddField("NormalLevel","Quantity");
			formUtil.AddField("ReOLevel","Quantity");
			formUtil.AddField("ReOQty","Quantity");
			formUtil.AddField("Weight","Weight");
			formUtil.AddField("Volume","Volume");
			formUtil.AddField("LastModified","DateTime");
			formUtil.AddField("CreatedTimeStamp","DateTime");
			formUtil.AddField("MinSalePrice","Price");
			formUtil.AddField("MaxSalePrice","Price");
			formUtil.AddField("MinPurchasePrice","Price");
			formUtil.AddField("MaxPurchasePrice","Price");
			
			formUtil.InitControls(this);

			//group summary
			gridView1.GroupSummary.Add(SummaryItemType.Count, "ItemCode", null, Localizer.GetString(GridGroupSummaryItemStringId.Count, "{0}"));
			
		}

		#region Initialization

		/// <summary>
		/// Each controller event is bound to a handler in this form, and each Set*Control call
		/// tells the controller which link or button triggers which command.
		/// </summary>
		private void InitCommandFormController(BarManager mainMenu)
		{
			myCommandFormController = new MaintenanceCommandFormController(myDBSetting, this, mainMenu);
			myCommandFormController.NewDocumentEvent = new MethodInvoker(NewDocument);
			myCommandFormController.EditDocumentEvent = new MethodInvoker(EditDocument);
			myCommandFormController.ViewDocumentEvent = new MethodInvoker(ViewDocument);
			myCommandFormController.DeleteDocumentEvent = new MethodInvoker(DeleteDocument);
			myCommandFormController.PrintWithDefaultReportEvent = new PrintWithDefaultReportMethodInvoker(PrintDocument);
			myCommandFormController.PreviewWithDefaultReportEvent = new PrintWithDefaultReportMethodInvoker(PreviewDocument);
			myCommandFormController.FindEvent = new MethodInvoker(Find);
			myCommandFormController.GeneralPrintEvent = new MethodInvoker(GeneralPrint);
			myCommandFormController.RefreshGridEvent = new MethodInvoker(RefreshGrid);
			myCommandFormController.ShowAllRecordsEvent = new ShowAllRecordsDelegate(ShowAllRecords);
			myCommandFormController.DesignListingStyleReportEvent = new MethodInvoker(DesignListingStyleReportEvent);
			myCommandFormController.ReportOptionEvent = new MethodInvoker(ReportOption);

			myCommandFormController.SetNewControl(lblNew);
			myCommandFormController.SetFindControl(lblFind);
			myCommandFormController.SetPrintControl(lblPrint);
			myCommandFormController.SetShowAllControl(lblShowAll);
			myCommandFormController.SetMainGridView(gridView1);
			myCommandFormController.SetEditDocumentControl(sbtnEdit);
			myCommandFormController.SetViewDocumentControl(sbtnView);
			myCommandFormController.SetDeleteDocumentControl(sbtnDel);
			myCommandFormController.SetRefreshGridControl(sbtnRefresh);
			CYDETOR.Controls.Utils.SetHottrackControls(new Control[] {lblNew, lblFind, lblPrint, lblShowAll});
		}

		/// <summary>
		/// Hides or shows the grid panel. The item data is loaded only once, the first time this
		/// runs with myItemSearch still null. That first load uses loadAll false, so only currently
		/// visible columns are selected. Later calls just toggle visibility and never reload.
		/// </summary>
		private void ShowAllRecords(bool show)
		{
			panelGrid.Visible = show;
				
			if (myItemSearch == null)
			{
				try
				{
					myItemSearch = ItemSearch.Create(myDBSetting);
					string newSQL = BuildItemSqlStatementForCommandForm(gridView1.Columns.View, false);

					myItemSearch.OnFormLoaded(newSQL);
					gctrItem.DataSource = myItemSearch.ItemTable;

					// The table is bound to the grid before the script hook runs, so
					// OnFormLoadData sees the same table the grid shows.
					FormLoadData();
				}
				catch(AppException AE)
				{
					AppMessage.ShowErrorMessage(AE.Message);
				}
			}
		}

		/// <summary>
		/// UDF columns are added to the grid before CustomizeGridLayout, so a saved layout can
		/// include them.
		/// </summary>
		private void FormItemCmd_Load(object sender, System.EventArgs e)
		{
			UDFUtil tmpUDFUtil = new UDFUtil(myDBSetting);
			tmpUDFUtil.SetupDetailListingReportGrid(gridView1, "Item", "ItemUOM");

			new CustomizeGridLayout(myDBSetting, this.Name, gridView1, new EventHandler(ReloadAllColumns));

			DBRegistry dbReg = DBRegistry.Create(myDBSetting);
			bool showItem = dbReg.GetBoolean(new RegistryID.CommandFormStartupID.ItemCommandFormStartupID());
			this.chkEdtShowAtStartup.Checked = showItem;
			// The handler is attached only after Checked is set from the registry, so loading the
			// stored value does not write it straight back.
			this.chkEdtShowAtStartup.CheckedChanged += new System.EventHandler(this.checkEdit1_CheckedChanged);

			FormInitialize();
			gctrItem.ForceInitialize() ;
			// Passes the stored startup choice to the controller, whose ShowAllRecordsEvent is
			// ShowAllRecords. When it is true, the item table may load before InitFormControls
			// applies formats.
			myCommandFormController.ShowAll(showItem);
			
			InitFormControls();
		}
		#endregion

		#region Event hanlder for Edit, View and Delete
		
		/// <summary>
		/// Each command checks its own access right code before doing anything; a denied check
		/// returns silently here.
		/// </summary>
		private void NewDocument()
		{
			if (!myUserAuthentication.AccessRight.IsAccessible("STK_ITEM_NEW", this)) return;
			StartEntryFormForNewItem(myDBSetting);
		}

		private void EditDocument()
		{
			if (!myUserAuthentication.AccessRight.IsAccessible("STK_ITEM_EDIT", this)) return;
			// A negative focused handle means no data row is focused, for example no rows or a
			// group row, so the user is asked to select an item.
			if (gridView1.FocusedRowHandle >= 0)
			{
				DataRow rowView = gridView1.GetDataRow(gridView1.FocusedRowHandle) ;
				StartEntryFormForEditView(myDBSetting, rowView["ItemCode"].ToString(), ItemEntryAction.Edit);	
			}
			else
			{
				AppMessage.ShowErrorMessage(this, Localizer.GetString(ItemCommandFormStringId.SelectAnItem));
			}
		}

		private void ViewDocument()
		{
			if (!myUserAuthentication.AccessRight.IsAccessible("STK_ITEM_VIEW", this)) return;
			if (gridView1.FocusedRowHandle >= 0)
			{
				DataRow rowView = gridView1.GetDataRow(gridView1.FocusedRowHandle) ;
				StartEntryFormForEditView(myDBSetting, rowView["ItemCode"].ToString(), ItemEntryAction.View);	
			}
			else
			{
				AppMessage.ShowErrorMessage(this, Localizer.GetString(ItemCommandFormStringId.SelectAnItem));
			}
		}

		/// <summary>
		/// Keeps Edit, View and Delete enabled only while a real data row has focus.
		/// </summary>
		private void gridView1_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
		{
			if (e.FocusedRowHandle >= 0)
			{
				sbtnEdit.Enabled = true;
				sbtnView.Enabled = true;
				sbtnDel.Enabled = true;
			}
			else
			{
				sbtnEdit.Enabled = false;
				sbtnView.Enabled = false;
				sbtnDel.Enabled = false;
			}
		}
		#endregion

		#region GeneralPrint
		private void GeneralPrint()
		{
			// Runs only when the mouse helper reports a left mouse down.
			if (!myMouseDownHelper.IsLeftMouseDown)
				return;
			ThreadForm f = new ThreadForm(typeof(FormPrintItem).AssemblyQualifiedName, 
				new Type[] {myDBSetting.GetType()}, 
				new object[] {myDBSetting},
				ThreadForm.DefaultInitFormFunc);
			f.Show();
		}
		#endregion

		/// <summary>
		/// Saves the "show at startup" choice to the database registry as soon as the check box
		/// changes; FormItemCmd_Load reads the same ID.
		/// </summary>
		private void checkEdit1_CheckedChanged(object sender, System.EventArgs e)
		{
			DBRegistry dbReg = DBRegistry.Create(myDBSetting);
			RegistryID.CommandFormStartupID.ItemCommandFormStartupID id = new RegistryID.CommandFormStartupID.ItemCommandFormStartupID();
			id.NewValue = chkEdtShowAtStartup.Checked;
			dbReg.SetValue(id);
		}

		/// <summary>
		/// Reloads with loadAll true, so hidden but customizable columns are also fetched. It
		/// expects myItemSearch to exist already from ShowAllRecords. Unlike ReloadAllColumns, it
		/// does not reassign the grid's DataSource.
		/// </summary>
		private void RefreshGrid()
		{
			try
			{
				string newSQL = BuildItemSqlStatementForCommandForm(gridView1.Columns.View, true);

				myItemSearch.OnFormLoaded(newSQL);
				FormLoadData();
			}
			catch(AppException AE)
			{
				AppMessage.ShowErrorMessage(AE.Message);
			}
		}

		/// <summary>
		/// Prints only the focused item, even when several rows are selected. Nothing happens when
		/// no data row is focused.
		/// </summary>
		private void PrintDocument(bool useDefaultReport)
		{
			if (!myUserAuthentication.AccessRight.IsAccessible("STK_ITEM_REPORT_PRINT", this)) return;
			if (gridView1.FocusedRowHandle < 0)
			{
				return;
			}
			DataRow r = gridView1.GetDataRow(gridView1.FocusedRowHandle);
			ArrayList alItemCode = new ArrayList();
			alItemCode.Add(r["ItemCode"]);

			ItemPrinting itemPrint = ItemPrinting.Create(myDBSetting);
			itemPrint.Inquire(alItemCode, false);
			itemPrint.PrintReport(useDefaultReport);
		}

		/// <summary>
		/// Same flow as PrintDocument but shows a preview. It checks its own preview access right.
		/// </summary>
		private void PreviewDocument(bool useDefaultReport)
		{
			if (!myUserAuthentication.AccessRight.IsAccessible("STK_ITEM_REPORT_PREVIEW", this)) return;
			if (gridView1.FocusedRowHandle < 0)
			{
				return;
			}
			DataRow r = gridView1.GetDataRow(gridView1.FocusedRowHandle);
			ArrayList alItemCode = new ArrayList();
			alItemCode.Add(r["ItemCode"]);

			ItemPrinting itemPrint = ItemPrinting.Create(myDBSetting);
			itemPrint.Inquire(alItemCode, false);
			itemPrint.PreviewReport(useDefaultReport);
		}

		/// <summary>
		/// Raised by CustomizeGridLayout when the column set changes. It rebuilds the SELECT with
		/// all customizable columns and rebinds the grid to the reloaded table.
		/// </summary>
		private void ReloadAllColumns(object sender, EventArgs e)
		{
			string newSQL = BuildItemSqlStatementForCommandForm(gridView1.Columns.View, true);

			myItemSearch.OnFormLoaded(newSQL);
			gctrItem.DataSource = myItemSearch.ItemTable;

			FormLoadData();
		}

		/// <summary>
		/// Hands the current item table to the script's OnFormLoadData. This runs after every load
		/// or reload.
		/// </summary>
		private void FormLoadData()
		{
			FormLoadDataEventArgs eventArgs = new FormLoadDataEventArgs(this, myItemSearch.ItemTable);
			myScriptObject.RunMethod("OnFormLoadData", new Type[] { eventArgs.GetType()}, new object[] {eventArgs});
		}

		private void DesignListingStyleReportEvent()
		{
			ReportTool.DesignReport("Stock Item Listing", myDBSetting);
		}

		/// <summary>
		/// The option dialog edits myReportOption directly, and the result is saved after the
		/// dialog closes.
		/// </summary>
		private void ReportOption()
		{
			FormBasicReportOption.ShowReportOption(myReportOption);
			SaveReportOption();
		}

		private void SaveReportOption()
		{
			PersistenceUtil.SaveUserSetting(myReportOption, "StockItemListingReportOption.setting");
		}

		#region Search

		/// <summary>
		/// The timer is stopped while the search dialog is open and restarted afterwards. The
		/// cached dialog can only be disposed when the interval passes with no Find running. The
		/// designer sets that interval to 300000 ms, which is five minutes.
		/// </summary>
		private void Find()
		{
			timer1.Stop();
			if (myItemSearchForm == null)
			{
				myItemSearchForm = new FormItemSearch(myDBSetting, Action.GeneralSearch);
			}

			// Edit and View open one entry form per returned code. Delete goes straight to
			// DeleteItem, which only asks again when item openings exist. Any other action type
			// opens the multi-item EasyEdit form.
			if (DialogResult.OK == myItemSearchForm.ShowDialog(this))
			{
				if (myItemSearchForm.ActionType == ActionType.Edit)
				{
					foreach (string itemCode in myItemSearchForm.ItemCodeList)
					{
						StartEntryFormForEditView(myDBSetting, itemCode, ItemEntryAction.Edit);
					}
				}
				else if (myItemSearchForm.ActionType == ActionType.View)
				{
					foreach (string itemCode in myItemSearchForm.ItemCodeList)
					{
						StartEntryFormForEditView(myDBSetting, itemCode, ItemEntryAction.View);
					}

				}
				else if (myItemSearchForm.ActionType == ActionType.Delete)
				{
					DeleteItem(myItemSearchForm.ItemCodeList);
				}
				else
				{
					EasyEdit(myItemSearchForm.ItemCodeList);
				}
			}

			timer1.Start();
		}

		/// <summary>
		/// Loads all requested items in one call and opens FormAllStockItem on its own thread. A
		/// load failure shows the error and opens nothing.
		/// </summary>
		public void EasyEdit(string[] ItemCodeList)
		{
			ItemEntities itemEntities;
			try
			{
				itemEntities = myItemDataAccess.LoadAllItem(ItemCodeList);
			}
			catch (Exception e)
			{
				AppMessage.ShowErrorMessage((IWin32Window) null, e.Message);
				itemEntities = null;
			}

			if (itemEntities != null)
			{
				ThreadForm f = new ThreadForm(typeof(FormAllStockItem).AssemblyQualifiedName,
					new Type[]{itemEntities.GetType(), myDBSetting.GetType()},
					new object[]{itemEntities, myDBSetting});
				f.Show();
			}
		}

		/// <summary>
		/// Disposes the cached search dialog so the next Find builds a fresh one; the timer stays
		/// stopped until Find restarts it.
		/// </summary>
		private void timer1_Tick(object sender, EventArgs e)
		{
			timer1.Stop();
			if (myItemSearchForm != null)
			{
				myItemSearchForm.Dispose();
				myItemSearchForm = null;
			}
		}
		#endregion

		#region Update Record
		/// <summary>
		/// Walks every registered instance. When a form belongs to another thread, the update is
		/// marshalled with Invoke, which blocks until that form's thread has applied it. Otherwise
		/// it runs directly. Instances whose GridDataTable is null are skipped.
		/// </summary>
		public static void RecordUpdated(DataSet entryDataSet, ItemEntryAction itemEntryAction)
		{
			for (int i = 0; i < myInstance.Count; i++)
			{
				FormItemCmd Obj = (FormItemCmd) myInstance[i];
				if (Obj.GridDataTable != null)
				{
					if (Obj.InvokeRequired)
						Obj.Invoke(new OnRecordUpdatedDelegate(OnRecordUpdated), new object[] {entryDataSet, Obj.GridDataTable, itemEntryAction, Obj.gctrItem}) ;
					else
						OnRecordUpdated(entryDataSet, Obj.GridDataTable, itemEntryAction, Obj.gctrItem);
				}
			}
		}

		/// <summary>
		/// Same pattern as RecordUpdated. DeleteItem calls this once per successfully deleted code,
		/// so every open item list drops the row.
		/// </summary>
		public static void RecordDeleted(string[] itemCodeList)
		{
			for (int i = 0; i < myInstance.Count; i++)
			{
				FormItemCmd Obj = (FormItemCmd) myInstance[i];
				if (Obj.GridDataTable != null)
				{
					if (Obj.InvokeRequired) 
						Obj.Invoke(new OnRecordDeleteDelegate(OnRecordDeleted), new object[] {itemCodeList, Obj.GridDataTable, Obj.gctrItem}) ;
					else
						OnRecordDeleted(itemCodeList, Obj.GridDataTable, Obj.gctrItem);
				}
			}
		}

		private static void OnRecordDeleted(string[] itemCodeList, DataTable cmdTable, GridControl gridctrCmd)
		{
			foreach(string itemCode in itemCodeList)
			{
				// The item code is passed through StringHelper.ToSingleQuoteString before being
				// embedded in the quoted filter. Matching rows are marked deleted in the
				// DataTable, so the grid stops showing them.
				DataRow[] itemRows = cmdTable.Select("ItemCode = '" + StringHelper.ToSingleQuoteString(itemCode) + "'") ;
				foreach (DataRow rItem in itemRows)
				{
					rItem.Delete();
				}
			}
		}
		
		/// <summary>
		/// Takes the first row of ItemTable as the item and the ItemUomTable rows whose UOM equals
		/// the item's BaseUom. CopyUpdateRecord reads the first of those UOM rows, so at least one
		/// must exist. New appends a row, Edit rewrites every matching row, and View only copies
		/// IsActive; each case then focuses the item.
		/// </summary>
		private static void OnRecordUpdated(DataSet entryDataSet, DataTable cmdTable, ItemEntryAction itemEntryAction,GridControl gridctrCmd)
		{
			DataRow rItem = entryDataSet.Tables["ItemTable"].Rows[0] ;
			DataRow[] rItemUOM = entryDataSet.Tables["ItemUomTable"].Select(string.Format("UOM = '{0}'", StringHelper.ToSingleQuoteString(rItem["BaseUom"].ToString()))); 
			if (itemEntryAction == ItemEntryAction.New)
			{
				DataRow rUpdate = cmdTable.NewRow() ;
				rUpdate.BeginEdit() ;
				CopyUpdateRecord(cmdTable, rItem, rItemUOM, rUpdate) ;
				rUpdate.EndEdit() ;
				cmdTable.Rows.Add(rUpdate) ;
				
				// Passing the entry row works because FocusUpdateRecord only reads its ItemCode.
				FocusUpdateRecord(gridctrCmd, rItem);
			}
			else if (itemEntryAction == ItemEntryAction.Edit)
			{
				DataRow[] itemRows = cmdTable.Select("ItemCode = '" + StringHelper.ToSingleQuoteString(rItem["ItemCode"].ToString()) + "'") ;
				foreach (DataRow rUpdate in itemRows)
				{
					rUpdate.BeginEdit() ;
					CopyUpdateRecord(cmdTable, rItem, rItemUOM, rUpdate) ;
					rUpdate.EndEdit() ;
				}
				
				if (itemRows.Length > 0)
				{
					FocusUpdateRecord(gridctrCmd, itemRows[0]);
				}
			}
			else if (itemEntryAction == ItemEntryAction.View)
			{
				DataRow[] itemRows = cmdTable.Select("ItemCode = '" + StringHelper.ToSingleQuoteString(rItem["ItemCode"].ToString()) + "'") ;
				
				// A view can still change IsActive, so only that field is synced, and only when
				// the grid table has such a column.
				if (cmdTable.Columns.Contains("IsActive"))
				{
					foreach (DataRow rUpdate in itemRows)
					{
						rUpdate.BeginEdit();
						rUpdate["IsActive"] = rItem["IsActive"];
						rUpdate.EndEdit();
					}
				}

				if (itemRows.Length > 0)
				{
					FocusUpdateRecord(gridctrCmd, itemRows[0]);
				}
			}
		}

		/// <summary>
		/// Finds the first grid row, searching from row 0, whose ItemCode display text matches. It
		/// clears other selections, focuses and selects that row, then moves keyboard focus to the
		/// grid.
		/// </summary>
		private static void FocusUpdateRecord(GridControl gridctrCmd, DataRow rItem)
		{
			GridView viewCmd = (GridView) gridctrCmd.MainView;
			int rowHandle = viewCmd.LocateByDisplayText(0, viewCmd.Columns["ItemCode"], rItem["ItemCode"].ToString());
			viewCmd.ClearSelection();
			viewCmd.FocusedRowHandle = rowHandle; 
			viewCmd.SelectRow(rowHandle);
			viewCmd.FocusedColumn = viewCmd.Columns["ItemCode"];
			gridctrCmd.Focus();
		}

		/// <summary>
		/// Fills every grid column that exists in the item table, then overwrites from the base-UOM
		/// row. When both tables have the same column name, the UOM value wins. For example, if
		/// both have Cost, rUpdate ends with the UOM row's Cost. The reverse loop order does not
		/// change which value wins.
		/// </summary>
		private static void CopyUpdateRecord(DataTable cmdTable, DataRow rItem, DataRow[] rItemUom, DataRow rUpdate)
		{
			string[] columnList = new string[cmdTable.Columns.Count] ;
			for(int i = 0 ; i < cmdTable.Columns.Count ; i++)
			{
				columnList[i] = cmdTable.Columns[i].ColumnName ;
			}
			
			for(int i = 0 ; i < columnList.Length ; i++)
			{
				if (rItem.Table.Columns.Contains(columnList[i]))
				{
					rUpdate[columnList[i]] = rItem[columnList[i]] ;
				}
			}

			for (int i = columnList.Length - 1 ; i >= 0 ; i--)
			{
				if (rItemUom[0].Table.Columns.Contains(columnList[i]))
				{
					rUpdate[columnList[i]] = rItemUom[0][columnList[i]] ;
				}
			}
		}

		#endregion

		#region Deleting Document
		/// <summary>
		/// The focused row only gates the action. All selected rows are deleted, and their codes
		/// are joined into one confirmation message.
		/// </summary>
		private void DeleteDocument()
		{
			if (!myUserAuthentication.AccessRight.IsAccessible("STK_ITEM_DELETE", this)) return;
			if (gridView1.FocusedRowHandle < 0) 
			{
				AppMessage.ShowErrorMessage(this, Localizer.GetString(ItemCommandFormStringId.SelectAnItem));
			}
			else
			{
				int[] rowsSelected = gridView1.GetSelectedRows();

				string[] itemCodeCollection = new string[rowsSelected.Length];
				int i = 0;
				foreach(int currentRow in rowsSelected)
				{
					DataRow rItem = gridView1.GetDataRow(currentRow);
					itemCodeCollection[i] = rItem["ItemCode"].ToString();
					i++;
				}

				string itemCode = Common.GenerateString(new ArrayList(itemCodeCollection));
				if (AppMessage.ShowConfirmMessage(this, 
					Localizer.GetString(ItemCommandFormStringId.ConfirmDeleteItem, itemCode)))
				{
					DeleteItem(itemCodeCollection);
				}
			}
		}

		/// <summary>
		/// Items found in item opening need a second confirmation that lists them; declining
		/// cancels the whole batch. Items are then deleted one at a time. An AppException stops the
		/// loop at the failing item, and items already deleted stay deleted and broadcast.
		/// </summary>
		private void DeleteItem(string[] itemCodeCollection)
		{
			string itemCodeDeleteList = Common.GenerateString(new ArrayList(itemCodeCollection));
			ArrayList hasItemOpeningList = new ArrayList();
			foreach(string itemCode in itemCodeCollection)
			{
				if(myItemDataAccess.IsItemCodeInItemOpening(itemCode))
				{
					hasItemOpeningList.Add(itemCode);
				}
			}

			string hasItemOpeningItemCodeList = Common.GenerateString(hasItemOpeningList);
			if (hasItemOpeningList.Count > 0
				&& !AppMessage.ShowConfirmMessage(this,
				Localizer.GetString(ItemCommandFormStringId.ConfirmDeleteMultipleItemWithItemOpening, itemCodeDeleteList, hasItemOpeningItemCodeList))
				)
			{
				return;
			}

			// The wait cursor is restored in finally, so an exception cannot leave it set.
			Cursor formCursor = Cursor.Current;
			this.Cursor = Cursors.WaitCursor;
			try
			{
				foreach(string itemCode in itemCodeCollection)
				{
					if(myItemDataAccess.Delete(itemCode))
					{
						RecordDeleted(new string[] {itemCode});
					}
				}
			}
			catch(AppException AE)
			{
				AppMessage.ShowErrorMessage(this, AE.Message);
			}
			finally
			{
				this.Cursor = formCursor;
			}
		}
		#endregion

		#region "Build Item Sql Statement"

		/// <summary>
		/// Builds only the column list of a SELECT. It always starts with ItemCode, BaseUOM and
		/// Cost, then adds each grid column that is visible, or hidden but customizable when
		/// loadAll is true. Columns tagged Exclude (case-insensitive) and computed or
		/// already-included fields are skipped. Item fields and Item UDFs get "Item.", listed UOM
		/// fields get "ItemUOM.", and other fields stay unprefixed.
		/// </summary>
		private string BuildItemSqlStatementForCommandForm(DevExpress.XtraGrid.Views.Base.ColumnView colView,
			bool loadAll)
		{
			string colPrefix;

			//Always Get ItemCode. ItemCode used as key 
			string newSQL = "Item.ItemCode, Item.BaseUOM, ItemUOM.Cost";

			UDFUtil udfItemUtil = new UDFUtil(myDBSetting);
			UDFColumn[] udfItemColumn = udfItemUtil.GetUDF("Item");

			foreach (GridColumn col in colView.Columns)
			{
				if (col.VisibleIndex > -1 || (loadAll && col.OptionsColumn.ShowInCustomizationForm))
				{
					if (col.Tag != null && string.Compare(col.Tag.ToString(), "Exclude", true) == 0)
						continue;

					if (col.FieldName == "Delete" 
						|| col.FieldName == "TotalBalQty" 
						|| col.FieldName == "BalQty" 
						|| col.FieldName == "CostingMethod" 
						|| col.FieldName == "ItemCode" 
						|| col.FieldName == "EncodedCost"
						|| col.FieldName == "UOMCount"
						)
						continue;

					// getting alias prefix
					if (col.FieldName == "Description" ||
						col.FieldName == "ItemGroup" ||
						col.FieldName == "Desc2" ||
						col.FieldName == "IsActive" ||
						HaveUDFColumn(col.FieldName, udfItemColumn))
					{
						colPrefix = "Item.";
					}
					else if (col.FieldName == "Price" || 
						col.FieldName == "Price2" ||
						col.FieldName == "Shelf" || 
						col.FieldName == "RealCost" || 
						col.FieldName == "MinQty" ||
						col.FieldName == "MaxQty" || 
						col.FieldName == "NormalLevel" ||
						col.FieldName == "ReOLevel" ||
						col.FieldName == "ReOQty" ||
						col.FieldName == "Weight" ||
						col.FieldName == "WeightUOM" ||
						col.FieldName == "Volume" ||
						col.FieldName == "VolumeUOM" ||
						col.FieldName == "BarCode" ||
						col.FieldName == "Rate" ||
						col.FieldName == "MinSalePrice" ||
						col.FieldName == "MaxSalePrice" ||
						col.FieldName == "MinPurchasePrice" ||
						col.FieldName == "MaxPurchasePrice")
					{
						colPrefix = "ItemUOM.";
					}
					else
					{
						colPrefix = "";
					}

					// newSQL starts with the three key columns, so each added field is preceded by
					// a comma.
					if (newSQL != "")
					{
						newSQL += ", ";
					}

					if (colPrefix != "")
					{
						newSQL = newSQL + colPrefix + col.FieldName;
					}
					else
					{
						// Prefixed UDF names are mapped back to the table columns. For example,
						// ItemUDF_Color becomes "Item.UDF_Color AS ItemUDF_Color", and
						// ItemUOMUDF_Size becomes "ItemUOM.UDF_Size AS ItemUOMUDF_Size", because 4
						// and 7 characters are removed.
						if (col.FieldName.StartsWith("ItemUDF_"))
						{
							newSQL = newSQL + "Item." + col.FieldName.Remove(0, 4) + " AS " + col.FieldName;
						}
						else if (col.FieldName.StartsWith("ItemUOMUDF_"))
						{
							newSQL = newSQL + "ItemUOM." + col.FieldName.Remove(0, 7) + " AS " + col.FieldName;
						}
						else
						{
							newSQL += col.FieldName;
						}
					}
				}
			}
			return newSQL;
		}
			
		/// <summary>
		/// Exact, case-sensitive match of the grid field name against the Item UDF definitions; an
		/// empty array returns false.
		/// </summary>
		private bool HaveUDFColumn(string fieldName, UDFColumn[] colUDF)
		{
			foreach(UDFColumn u in colUDF)
			{
				if (u.FieldName == fieldName)
					return true;
			}
			return false;
		}
		#endregion

		#region Start Entry Form Static Functions (NEW, VIEW, EDIT)
		/// <summary>
		/// Public entry point for other modules; it checks the right through the user
		/// authentication for dbSetting instead of a form instance.
		/// </summary>
		public static void NewItem(DBSetting dbSetting)
		{
			if (!UserAuthentication.GetOrCreate(dbSetting).AccessRight.IsAccessible("STK_ITEM_NEW", true)) return;
			StartEntryFormForNewItem(dbSetting);
		}
		
		/// <summary>
		/// Creates a blank item and opens FormStockItem on its own thread. A failure while creating
		/// it shows the error and opens no form.
		/// </summary>
		private static void StartEntryFormForNewItem(DBSetting dbSetting)
		{
			ItemEntity itemEntity;
			try
			{
				ItemDataAccess itemDataAccess = ItemDataAccess.Create(dbSetting) ;
				itemEntity = itemDataAccess.NewItem() ;
			}
			catch (Exception e)
			{
				AppMessage.ShowErrorMessage((IWin32Window) null, e.Message) ;
				itemEntity = null ;	
			}

			if (itemEntity != null)
			{
				ThreadForm f = new ThreadForm(typeof(FormStockItem).AssemblyQualifiedName, 
					new Type[]{itemEntity.GetType(), dbSetting.GetType()}, 
					new object[]{itemEntity, dbSetting});
				f.Show();
			}
		}
		
		/// <summary>
		/// Opens the item entry form modally instead of on a new thread. A non-empty itemCode is
		/// preset on the new item. Returns the saved item code on OK, and "" when access is denied,
		/// creation fails or the dialog is cancelled.
		/// </summary>
		public static string NewSingleItem(DBSetting dbSetting, string itemCode)
		{
			if (!UserAuthentication.GetOrCreate(dbSetting).AccessRight.IsAccessible("STK_ITEM_NEW", true)) return "";
			ItemEntity itemEntity;
			try
			{
				ItemDataAccess itemDataAccess = ItemDataAccess.Create(dbSetting) ;
				itemEntity = itemDataAccess.NewItem() ;
			}
			catch (Exception e)
			{
				AppMessage.ShowErrorMessage((IWin32Window)null, e.Message) ;
				itemEntity = null ;	
			}

			if (itemEntity != null)
			{
				if(itemCode.Length > 0)
				{
					itemEntity.ItemCode = itemCode;
				}

				FormStockItemEditOption frmOption = new FormStockItemEditOption();
				frmOption.ShowProceedNewStockItem = false;

				using(FormStockItem frm= new FormStockItem(itemEntity, dbSetting, frmOption))
				{
					if(frm.ShowDialog() == DialogResult.OK)
					{
						return frm.ItemCode;
					}
				}
			}
			return "";
		}
		
		/// <summary>
		/// Loads the item for the given action. A null result shows a not-found message, and an
		/// exception shows its error. Only a loaded item opens FormStockItem on its own thread.
		/// </summary>
		private static void StartEntryFormForEditView(DBSetting aDBSetting, string aItemCode, ItemEntryAction aAction)
		{
			ItemEntity item;
			
			try
			{
				ItemDataAccess itemDataAccess = ItemDataAccess.Create(aDBSetting) ;
				item =  itemDataAccess.LoadItem(aItemCode, aAction) ;

				if (item == null)
				{
					AppMessage.ShowMessage((IWin32Window) null, Localizer.GetString(ItemCommandFormStringId.ItemNotFound));
				}
			}

			catch (Exception e)
			{
				AppMessage.ShowErrorMessage((IWin32Window) null, e.Message) ;
				item = null ;
			}

			if (item!= null)
			{
				ThreadForm f = new ThreadForm(typeof(FormStockItem).AssemblyQualifiedName, 
					new Type[]{item.GetType(), aDBSetting.GetType()}, 
					new object[]{item, aDBSetting});
				f.Show();
			}
		}

		public static void EditItem(DBSetting dbSetting, string itemCode)
		{
			if (!UserAuthentication.GetOrCreate(dbSetting).AccessRight.IsAccessible("STK_ITEM_EDIT", true)) return;
			StartEntryFormForEditView(dbSetting, itemCode, ItemEntryAction.Edit);
		}
		
		public static void ViewItem(DBSetting dbSetting, string itemCode)
		{
			if (!UserAuthentication.GetOrCreate(dbSetting).AccessRight.IsAccessible("STK_ITEM_VIEW", true)) return;
			StartEntryFormForEditView(dbSetting, itemCode, ItemEntryAction.View);
		}

		/// <summary>
		/// Runs the script's OnFormInitialize during Load, after the UDF columns and the layout are
		/// set up and before records are shown.
		/// </summary>
		private void FormInitialize()
		{
			FormInitializeEventArgs eventArgs = new FormInitializeEventArgs(this);
			myScriptObject.RunMethod("OnFormInitialize", new Type[] {eventArgs.GetType()}, new object[] { eventArgs });
		}

		/// <summary>
		/// Releases the timer and the cached search dialog, then gives the script its OnFormClosed
		/// call. Removal from myInstance happens later, in Dispose.
		/// </summary>
		private void FormItemCmd_FormClosed(object sender, System.Windows.Forms.FormClosedEventArgs e)
		{
			if (timer1 != null)
				timer1.Dispose();

			if (myItemSearchForm != null)
			{
				myItemSearchForm.Dispose();
			}
	
			FormClosedEventArgs eventArgs = new FormClosedEventArgs(this);
			myScriptObject.RunMethod("OnFormClosed", new Type[] {eventArgs.GetType()}, new object[] { eventArgs });
		}
		#endregion
	}
}
