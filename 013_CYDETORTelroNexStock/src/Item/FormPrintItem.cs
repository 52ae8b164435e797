/*
 * Lets the user filter stock items, list them in a grid with a tick column, and preview or print
 * the "Stock Item Listing" report for the ticked items. The constructor loads saved criteria into
 * the combo boxes and filter selectors, sets up numeric field formats, user-defined columns, grid
 * layout customization and access-right-driven menu visibility. An inquiry builds a column list
 * from the grid, runs ItemSearch.SearchItem with the criteria filters, binds ItemTable and ticks
 * every row. Preview and print run an inquiry first if nothing is bound, check an access right,
 * collect the ticked item codes, copy the combo values into the criteria and hand the codes to
 * ItemPrinting. myItemPrinting.Criteria and myItemSearch.ItemTable are shared by most handlers.
 * The script object gets OnFormInitialize, OnFormLoadData and OnFormClosed calls at the matching
 * points.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using CYDETOR.TelroNex;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using CYDETOR.Data;
using CYDETOR.TelroNex.XtraUtils;
using CYDETOR.XtraUtils;
using DevExpress.XtraEditors.Repository;
using CYDETOR.TelroNex.Scripting;
using CYDETOR.TelroNex.Authentication;
using DevExpress.Data;
using CYDETOR.TelroNex.UDF;
using CYDETOR.TelroNex.ActivityStream;
using CYDETOR.TelroNex.Controller;
using CYDETOR.TelroNex.LicenseControl;
using CYDETOR.TelroNex.Report;
using CYDETOR.Localization;
using CYDETOR.Application;

namespace CYDETOR.TelroNex.Stock.Item
{
	[SingleInstanceThreadFormAttribute]
	public class FormPrintItem : DevExpress.XtraEditors.XtraForm
	{
		#region Private Fields
		DBSetting myDBSetting;
		/// <summary>
		/// Holds the Criteria object read and written by the inquiry, advanced search, preview and
		/// print handlers; loaded in LoadCriteria, saved and then set to null in
		/// FormPrintItem_FormClosed.
		/// </summary>
		ItemPrinting myItemPrinting;
		/// <summary>
		/// Owns ItemTable, which the grid binds to and GetCheckedItemCode reads the Tick values
		/// from.
		/// </summary>
		ItemSearch myItemSearch;
		/// <summary>
		/// Created on the first advanced-search click and reused afterwards; ReloadAllColumns uses
		/// it on the branch where AdvCriteria is set, which sbtnAdvOptions_Click does only after
		/// creating it.
		/// </summary>
		FormItemAdvSearch myFormItemAdvSearch;
		/// <summary>
		/// Script object created for "ItemListing"; it receives the form lifecycle calls through
		/// RunMethod with the nested event-argument classes below.
		/// </summary>
		internal ScriptObject myScriptObject;
        UserAuthentication myUserAuthentication;
        #endregion

        #region Style Form Elements
        private PanelControl pnTop;
		private GroupControl groupBox2;
		private CheckEdit chkedtShowCriteria;
		private Label label4;
		private Label label5;
		private GroupControl groupBox1;
		private CYDETOR.TelroNex.FilterUI.UCItemTypeSelector ucItemTypeSelector1;
		private CYDETOR.TelroNex.FilterUI.UCItemGroupSelector ucItemGroupSelector1;
		private Label label3;
		private Label label2;
		private Label label1;
		private CYDETOR.TelroNex.FilterUI.UCItemSelector ucItemSelector1;
		private PanelControl pnBottom;
		private SimpleButton sbtnClose;
		private SimpleButton sbtnInquiry;
		private SimpleButton sbtnToggleOptions;
		private SimpleButton sbtnAdvOptions;
		private ComboBoxEdit cbSortBy;
		private ComboBoxEdit cbGroupBy;
		private DevExpress.XtraTab.XtraTabControl tabControl1;
		private DevExpress.XtraTab.XtraTabPage tabResult;
		private DevExpress.XtraTab.XtraTabPage tabCriteria;
		private DevExpress.XtraGrid.GridControl gctrItem;
		private DevExpress.XtraGrid.Views.Grid.GridView gridView1;
		private GridColumn colTick;
		private RepositoryItemCheckEdit repositoryItemCheckEdit4;
		private GridColumn colItemCode;
		private GridColumn colItemDescription;
		private GridColumn colItemDesc2;
		private GridColumn colItemType;
		private GridColumn colItemGroup;
		private GridColumn colLeadTime;
		private GridColumn colStockControl;
		private RepositoryItemCheckEdit repositoryItemCheckEdit1;
		private GridColumn colHasSerialNo;
		private RepositoryItemCheckEdit repositoryItemCheckEdit2;
		private GridColumn colHasBatchNo;
		private RepositoryItemCheckEdit repositoryItemCheckEdit6;
		private GridColumn colTaxType;
		private GridColumn colIsActive;
		private RepositoryItemCheckEdit repositoryItemCheckEdit3;
		private GridColumn colIsBOM;
		private RepositoryItemCheckEdit repositoryItemCheckEdit5;
		private GridColumn colUOM;
		private GridColumn colPrice;
		private GridColumn colShelf;
		private GridColumn colCost;
		private GridColumn colRealCost;
		private GridColumn colBalQty;
		private GridColumn colMinQty;
		private GridColumn colMaxQty;
		private GridColumn colNormalLevel;
		private GridColumn colReOLevel;
		private GridColumn colReOQty;
		private GridColumn colWeight;
		private GridColumn colWeightUOM;
		private GridColumn colVolume;
		private GridColumn colVolumeUOM;
		private GridColumn colBarCode;
		private CYDETOR.TelroNex.FilterUI.UCSearchResult ucSearchResult1;
		private DevExpress.XtraEditors.MemoEdit memoEdit1;
		private DevExpress.XtraEditors.PanelControl panelControl1;
		private CYDETOR.TelroNex.Controls.PrintButton sbtnPrint;
		private CYDETOR.TelroNex.Controls.PreviewButton sbtnPreview;
		private DevExpress.XtraBars.BarManager barManager1;
		private DevExpress.XtraBars.BarDockControl barDockControlTop;
		private DevExpress.XtraBars.BarDockControl barDockControlBottom;
		private DevExpress.XtraBars.BarDockControl barDockControlLeft;
		private DevExpress.XtraBars.BarDockControl barDockControlRight;
		private DevExpress.XtraBars.Bar bar2;
		private DevExpress.XtraBars.BarSubItem barSubItem1;
		private DevExpress.XtraBars.BarButtonItem barBtnDesignListingStyleReport;
		private CYDETOR.TelroNex.Controls.PanelHeader panelHeader1;
		private GridColumn colMinSalePrice;
		private GridColumn colMaxSalePrice;
		private GridColumn colMinPurchasePrice;
		private GridColumn colMaxPurchasePrice;
		private GridColumn colPrice2;
		private GridColumn colHasPromoter;
		private GridColumn colDiscontinued;
		private GridColumn colPurchaseTaxType;
		private System.ComponentModel.IContainer components;
        #endregion

        #region Constructor
        public FormPrintItem(DBSetting dbSetting)
		{
			// Controls must exist before anything below touches them.
			InitializeComponent();
			
			System.Windows.Forms.FormUtils.AfterInitializeComponent(this);
			myScriptObject = ScriptManager.CreateObject (dbSetting, "ItemListing");
			myDBSetting = dbSetting;
			myUserAuthentication = UserAuthentication.GetOrCreate(dbSetting);
			myItemPrinting = ItemPrinting.Create(myDBSetting);
			myItemSearch = ItemSearch.Create(myDBSetting);
			// Ties the result control to the grid's "Tick" field, the same field CheckAll sets and
			// GetCheckedItemCode filters on.
			ucSearchResult1.Initialize(gridView1, "Tick");
			// Preview and print share one report type string, the same one passed to
			// ReportTool.DesignReport from the design menu item.
			sbtnPreview.ReportType = "Stock Item Listing";
			sbtnPreview.SetDBSetting(dbSetting);
			sbtnPrint.ReportType = "Stock Item Listing";
			sbtnPrint.SetDBSetting(dbSetting);
			// Runs before InitializeUserControls so the selectors receive the filter objects as
			// they stand after LoadSetting.
			LoadCriteria();
			InitializeUserControls();	
			InitFormControls();

			// Group Summary
			gridView1.GroupSummary.Add(DevExpress.Data.SummaryItemType.Count, "ItemCode", null, Localizer.GetString(GridGroupSummaryItemStringId.Count, "{0}"));		
			
			// Customize Grid Layout
			new	CustomizeGridLayout(
				myDBSetting, 
				this.Name, 
				gridView1, 
				new EventHandler(ReloadAllColumns));

			// Applied once now and again through the access-right listener registered below
			// whenever rights change.
			RefreshDesignReport();
			// Called after all controls, summaries and layout are set up, so the script sees the
			// finished form.
			FormInitialize();
			myUserAuthentication.AccessRight.AddListener(new AccessRightListenerDelegate(RefreshDesignReport), this);
			
			//Help
			CYDETOR.TelroNex.Help.HelpProvider.SetHelpTopic(this.panelHeader1, "Stock_Item_Maintenance.htm#stk011");
			
			// Activity Log
			Activity.Log(myDBSetting, "", 0, 0, Localizer.GetString(ItemPrintingString.OpenedItemPrintingWindow, myUserAuthentication.LoginUserID), "");
		}
		#endregion

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormPrintItem));
            this.pnTop = new DevExpress.XtraEditors.PanelControl();
            this.sbtnAdvOptions = new DevExpress.XtraEditors.SimpleButton();
            this.groupBox2 = new DevExpress.XtraEditors.GroupControl();
            this.cbSortBy = new DevExpress.XtraEditors.ComboBoxEdit();
            this.cbGroupBy = new DevExpress.XtraEditors.ComboBoxEdit();
            this.chkedtShowCriteria = new DevExpress.XtraEditors.CheckEdit();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.groupBox1 = new DevExpress.XtraEditors.GroupControl();
            this.ucItemTypeSelector1 = new CYDETOR.TelroNex.FilterUI.UCItemTypeSelector();
            this.ucItemGroupSelector1 = new CYDETOR.TelroNex.FilterUI.UCItemGroupSelector();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.ucItemSelector1 = new CYDETOR.TelroNex.FilterUI.UCItemSelector();
            this.pnBottom = new DevExpress.XtraEditors.PanelControl();
            this.sbtnPrint = new CYDETOR.TelroNex.Controls.PrintButton();
            this.sbtnPreview = new CYDETOR.TelroNex.Controls.PreviewButton();
            this.sbtnClose = new DevExpress.XtraEditors.SimpleButton();
            this.sbtnInquiry = new DevExpress.XtraEditors.SimpleButton();
            this.sbtnToggleOptions = new DevExpress.XtraEditors.SimpleButton();
            this.tabControl1 = new DevExpress.XtraTab.XtraTabControl();
            this.tabResult = new DevExpress.XtraTab.XtraTabPage();
            this.gctrItem = new DevExpress.XtraGrid.GridControl();
            this.gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colTick = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemCheckEdit4 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.colItemCode = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colItemDescription = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colItemDesc2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colItemType = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colItemGroup = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colLeadTime = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colStockControl = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemCheckEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.colHasSerialNo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemCheckEdit2 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.colHasBatchNo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemCheckEdit6 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.colTaxType = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colPurchaseTaxType = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colIsActive = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemCheckEdit3 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.colIsBOM = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemCheckEdit5 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.colUOM = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colPrice = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colShelf = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCost = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colRealCost = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colBalQty = new DevExpress.XtraGrid.Columns.GridColumn();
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
            this.colMinSalePrice = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colMaxSalePrice = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colMinPurchasePrice = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colMaxPurchasePrice = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colPrice2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colHasPromoter = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDiscontinued = new DevExpress.XtraGrid.Columns.GridColumn();
            this.ucSearchResult1 = new CYDETOR.TelroNex.FilterUI.UCSearchResult();
            this.tabCriteria = new DevExpress.XtraTab.XtraTabPage();
            this.memoEdit1 = new DevExpress.XtraEditors.MemoEdit();
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.barManager1 = new DevExpress.XtraBars.BarManager(this.components);
            this.bar2 = new DevExpress.XtraBars.Bar();
            this.barSubItem1 = new DevExpress.XtraBars.BarSubItem();
            this.barBtnDesignListingStyleReport = new DevExpress.XtraBars.BarButtonItem();
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.panelHeader1 = new CYDETOR.TelroNex.Controls.PanelHeader();
            ((System.ComponentModel.ISupportInitialize)(this.pnTop)).BeginInit();
            this.pnTop.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.groupBox2)).BeginInit();
            this.groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbSortBy.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbGroupBy.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtShowCriteria.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupBox1)).BeginInit();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pnBottom)).BeginInit();
            this.pnBottom.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tabControl1)).BeginInit();
            this.tabControl1.SuspendLayout();
            this.tabResult.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gctrItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit5)).BeginInit();
            this.tabCriteria.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.memoEdit1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).BeginInit();
            this.SuspendLayout();
            // 
            // pnTop
            // 
            resources.ApplyResources(this.pnTop, "pnTop");
            this.pnTop.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnTop.Controls.Add(this.sbtnAdvOptions);
            this.pnTop.Controls.Add(this.groupBox2);
            this.pnTop.Controls.Add(this.groupBox1);
            this.pnTop.Name = "pnTop";
            // 
            // sbtnAdvOptions
            // 
            resources.ApplyResources(this.sbtnAdvOptions, "sbtnAdvOptions");
            this.sbtnAdvOptions.Name = "sbtnAdvOptions";
            this.sbtnAdvOptions.Click += new System.EventHandler(this.sbtnAdvOptions_Click);
            // 
            // groupBox2
            // 
            resources.ApplyResources(this.groupBox2, "groupBox2");
            this.groupBox2.Controls.Add(this.cbSortBy);
            this.groupBox2.Controls.Add(this.cbGroupBy);
            this.groupBox2.Controls.Add(this.chkedtShowCriteria);
            this.groupBox2.Controls.Add(this.label4);
            this.groupBox2.Controls.Add(this.label5);
            this.groupBox2.Name = "groupBox2";
            // 
            // cbSortBy
            // 
            resources.ApplyResources(this.cbSortBy, "cbSortBy");
            this.cbSortBy.Name = "cbSortBy";
            this.cbSortBy.Properties.AccessibleDescription = resources.GetString("cbSortBy.Properties.AccessibleDescription");
            this.cbSortBy.Properties.AccessibleName = resources.GetString("cbSortBy.Properties.AccessibleName");
            this.cbSortBy.Properties.AutoHeight = ((bool)(resources.GetObject("cbSortBy.Properties.AutoHeight")));
            this.cbSortBy.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cbSortBy.Properties.Buttons"))))});
            this.cbSortBy.Properties.Items.AddRange(new object[] {
            resources.GetString("cbSortBy.Properties.Items"),
            resources.GetString("cbSortBy.Properties.Items1"),
            resources.GetString("cbSortBy.Properties.Items2")});
            this.cbSortBy.Properties.NullValuePrompt = resources.GetString("cbSortBy.Properties.NullValuePrompt");
            this.cbSortBy.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("cbSortBy.Properties.NullValuePromptShowForEmptyValue")));
            this.cbSortBy.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            // 
            // cbGroupBy
            // 
            resources.ApplyResources(this.cbGroupBy, "cbGroupBy");
            this.cbGroupBy.Name = "cbGroupBy";
            this.cbGroupBy.Properties.AccessibleDescription = resources.GetString("cbGroupBy.Properties.AccessibleDescription");
            this.cbGroupBy.Properties.AccessibleName = resources.GetString("cbGroupBy.Properties.AccessibleName");
            this.cbGroupBy.Properties.AutoHeight = ((bool)(resources.GetObject("cbGroupBy.Properties.AutoHeight")));
            this.cbGroupBy.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cbGroupBy.Properties.Buttons"))))});
            this.cbGroupBy.Properties.Items.AddRange(new object[] {
            resources.GetString("cbGroupBy.Properties.Items"),
            resources.GetString("cbGroupBy.Properties.Items1"),
            resources.GetString("cbGroupBy.Properties.Items2")});
            this.cbGroupBy.Properties.NullValuePrompt = resources.GetString("cbGroupBy.Properties.NullValuePrompt");
            this.cbGroupBy.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("cbGroupBy.Properties.NullValuePromptShowForEmptyValue")));
            this.cbGroupBy.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            // 
            // chkedtShowCriteria
            // 
            resources.ApplyResources(this.chkedtShowCriteria, "chkedtShowCriteria");
            this.chkedtShowCriteria.Name = "chkedtShowCriteria";
            this.chkedtShowCriteria.Properties.AccessibleDescription = resources.GetString("chkedtShowCriteria.Properties.AccessibleDescription");
            this.chkedtShowCriteria.Properties.AccessibleName = resources.GetString("chkedtShowCriteria.Properties.AccessibleName");
            this.chkedtShowCriteria.Properties.AutoHeight = ((bool)(resources.GetObject("chkedtShowCriteria.Properties.AutoHeight")));
            this.chkedtShowCriteria.Properties.Caption = resources.GetString("chkedtShowCriteria.Properties.Caption");
            this.chkedtShowCriteria.Properties.DisplayValueChecked = resources.GetString("chkedtShowCriteria.Properties.DisplayValueChecked");
            this.chkedtShowCriteria.Properties.DisplayValueGrayed = resources.GetString("chkedtShowCriteria.Properties.DisplayValueGrayed");
            this.chkedtShowCriteria.Properties.DisplayValueUnchecked = resources.GetString("chkedtShowCriteria.Properties.DisplayValueUnchecked");
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // groupBox1
            // 
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Controls.Add(this.ucItemTypeSelector1);
            this.groupBox1.Controls.Add(this.ucItemGroupSelector1);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.ucItemSelector1);
            this.groupBox1.Name = "groupBox1";
            // 
            // ucItemTypeSelector1
            // 
            resources.ApplyResources(this.ucItemTypeSelector1, "ucItemTypeSelector1");
            this.ucItemTypeSelector1.Name = "ucItemTypeSelector1";
            // 
            // ucItemGroupSelector1
            // 
            resources.ApplyResources(this.ucItemGroupSelector1, "ucItemGroupSelector1");
            this.ucItemGroupSelector1.Name = "ucItemGroupSelector1";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // ucItemSelector1
            // 
            resources.ApplyResources(this.ucItemSelector1, "ucItemSelector1");
            this.ucItemSelector1.Name = "ucItemSelector1";
            // 
            // pnBottom
            // 
            resources.ApplyResources(this.pnBottom, "pnBottom");
            this.pnBottom.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnBottom.Controls.Add(this.sbtnPrint);
            this.pnBottom.Controls.Add(this.sbtnPreview);
            this.pnBottom.Controls.Add(this.sbtnClose);
            this.pnBottom.Controls.Add(this.sbtnInquiry);
            this.pnBottom.Controls.Add(this.sbtnToggleOptions);
            this.pnBottom.Name = "pnBottom";
            // 
            // sbtnPrint
            // 
            resources.ApplyResources(this.sbtnPrint, "sbtnPrint");
            this.sbtnPrint.Name = "sbtnPrint";
            this.sbtnPrint.ReportType = "";
            this.sbtnPrint.Print += new CYDETOR.TelroNex.Controls.PrintEventHandler(this.sbtnPrint_Print);
            // 
            // sbtnPreview
            // 
            resources.ApplyResources(this.sbtnPreview, "sbtnPreview");
            this.sbtnPreview.Name = "sbtnPreview";
            this.sbtnPreview.ReportType = "";
            this.sbtnPreview.Preview += new CYDETOR.TelroNex.Controls.PrintEventHandler(this.sbtnPreview_Preview);
            // 
            // sbtnClose
            // 
            resources.ApplyResources(this.sbtnClose, "sbtnClose");
            this.sbtnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.sbtnClose.Name = "sbtnClose";
            this.sbtnClose.Click += new System.EventHandler(this.sbtnClose_Click);
            // 
            // sbtnInquiry
            // 
            resources.ApplyResources(this.sbtnInquiry, "sbtnInquiry");
            this.sbtnInquiry.Name = "sbtnInquiry";
            this.sbtnInquiry.Click += new System.EventHandler(this.sbtnInquiry_Click);
            // 
            // sbtnToggleOptions
            // 
            resources.ApplyResources(this.sbtnToggleOptions, "sbtnToggleOptions");
            this.sbtnToggleOptions.Name = "sbtnToggleOptions";
            this.sbtnToggleOptions.Click += new System.EventHandler(this.sbtnToggleOptions_Click);
            // 
            // tabControl1
            // 
            resources.ApplyResources(this.tabControl1, "tabControl1");
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedTabPage = this.tabResult;
            this.tabControl1.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.tabResult,
            this.tabCriteria});
            // 
            // tabResult
            // 
            resources.ApplyResources(this.tabResult, "tabResult");
            this.tabResult.Controls.Add(this.gctrItem);
            this.tabResult.Controls.Add(this.ucSearchResult1);
            this.tabResult.Name = "tabResult";
            // 
            // gctrItem
            // 
            resources.ApplyResources(this.gctrItem, "gctrItem");
            this.gctrItem.EmbeddedNavigator.AccessibleDescription = resources.GetString("gctrItem.EmbeddedNavigator.AccessibleDescription");
            this.gctrItem.EmbeddedNavigator.AccessibleName = resources.GetString("gctrItem.EmbeddedNavigator.AccessibleName");
            this.gctrItem.EmbeddedNavigator.AllowHtmlTextInToolTip = ((DevExpress.Utils.DefaultBoolean)(resources.GetObject("gctrItem.EmbeddedNavigator.AllowHtmlTextInToolTip")));
            this.gctrItem.EmbeddedNavigator.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("gctrItem.EmbeddedNavigator.Anchor")));
            this.gctrItem.EmbeddedNavigator.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("gctrItem.EmbeddedNavigator.BackgroundImage")));
            this.gctrItem.EmbeddedNavigator.BackgroundImageLayout = ((System.Windows.Forms.ImageLayout)(resources.GetObject("gctrItem.EmbeddedNavigator.BackgroundImageLayout")));
            this.gctrItem.EmbeddedNavigator.Buttons.Append.Hint = resources.GetString("gctrItem.EmbeddedNavigator.Buttons.Append.Hint");
            this.gctrItem.EmbeddedNavigator.Buttons.Append.Visible = false;
            this.gctrItem.EmbeddedNavigator.Buttons.CancelEdit.Hint = resources.GetString("gctrItem.EmbeddedNavigator.Buttons.CancelEdit.Hint");
            this.gctrItem.EmbeddedNavigator.Buttons.CancelEdit.Visible = false;
            this.gctrItem.EmbeddedNavigator.Buttons.Edit.Hint = resources.GetString("gctrItem.EmbeddedNavigator.Buttons.Edit.Hint");
            this.gctrItem.EmbeddedNavigator.Buttons.Edit.Visible = false;
            this.gctrItem.EmbeddedNavigator.Buttons.EndEdit.Hint = resources.GetString("gctrItem.EmbeddedNavigator.Buttons.EndEdit.Hint");
            this.gctrItem.EmbeddedNavigator.Buttons.EndEdit.Visible = false;
            this.gctrItem.EmbeddedNavigator.Buttons.Remove.Hint = resources.GetString("gctrItem.EmbeddedNavigator.Buttons.Remove.Hint");
            this.gctrItem.EmbeddedNavigator.Buttons.Remove.Visible = false;
            this.gctrItem.EmbeddedNavigator.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("gctrItem.EmbeddedNavigator.ImeMode")));
            this.gctrItem.EmbeddedNavigator.MaximumSize = ((System.Drawing.Size)(resources.GetObject("gctrItem.EmbeddedNavigator.MaximumSize")));
            this.gctrItem.EmbeddedNavigator.TextLocation = ((DevExpress.XtraEditors.NavigatorButtonsTextLocation)(resources.GetObject("gctrItem.EmbeddedNavigator.TextLocation")));
            this.gctrItem.EmbeddedNavigator.ToolTip = resources.GetString("gctrItem.EmbeddedNavigator.ToolTip");
            this.gctrItem.EmbeddedNavigator.ToolTipIconType = ((DevExpress.Utils.ToolTipIconType)(resources.GetObject("gctrItem.EmbeddedNavigator.ToolTipIconType")));
            this.gctrItem.EmbeddedNavigator.ToolTipTitle = resources.GetString("gctrItem.EmbeddedNavigator.ToolTipTitle");
            this.gctrItem.MainView = this.gridView1;
            this.gctrItem.Name = "gctrItem";
            this.gctrItem.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemCheckEdit1,
            this.repositoryItemCheckEdit2,
            this.repositoryItemCheckEdit3,
            this.repositoryItemCheckEdit4,
            this.repositoryItemCheckEdit5,
            this.repositoryItemCheckEdit6});
            this.gctrItem.UseEmbeddedNavigator = true;
            this.gctrItem.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView1});
            // 
            // gridView1
            // 
            this.gridView1.Appearance.FocusedCell.BackColor = ((System.Drawing.Color)(resources.GetObject("gridView1.Appearance.FocusedCell.BackColor")));
            this.gridView1.Appearance.FocusedCell.BackColor2 = ((System.Drawing.Color)(resources.GetObject("gridView1.Appearance.FocusedCell.BackColor2")));
            this.gridView1.Appearance.FocusedCell.ForeColor = ((System.Drawing.Color)(resources.GetObject("gridView1.Appearance.FocusedCell.ForeColor")));
            this.gridView1.Appearance.FocusedCell.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("gridView1.Appearance.FocusedCell.GradientMode")));
            this.gridView1.Appearance.FocusedCell.Image = ((System.Drawing.Image)(resources.GetObject("gridView1.Appearance.FocusedCell.Image")));
            this.gridView1.Appearance.FocusedCell.Options.UseBackColor = true;
            this.gridView1.Appearance.FocusedCell.Options.UseForeColor = true;
            resources.ApplyResources(this.gridView1, "gridView1");
            this.gridView1.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colTick,
            this.colItemCode,
            this.colItemDescription,
            this.colItemDesc2,
            this.colItemType,
            this.colItemGroup,
            this.colLeadTime,
            this.colStockControl,
            this.colHasSerialNo,
            this.colHasBatchNo,
            this.colTaxType,
            this.colPurchaseTaxType,
            this.colIsActive,
            this.colIsBOM,
            this.colUOM,
            this.colPrice,
            this.colShelf,
            this.colCost,
            this.colRealCost,
            this.colBalQty,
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
            this.colMinSalePrice,
            this.colMaxSalePrice,
            this.colMinPurchasePrice,
            this.colMaxPurchasePrice,
            this.colPrice2,
            this.colHasPromoter,
            this.colDiscontinued});
            this.gridView1.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
            this.gridView1.GridControl = this.gctrItem;
            this.gridView1.Name = "gridView1";
            this.gridView1.OptionsBehavior.AllowIncrementalSearch = true;
            this.gridView1.OptionsSelection.MultiSelect = true;
            this.gridView1.SortInfo.AddRange(new DevExpress.XtraGrid.Columns.GridColumnSortInfo[] {
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.colItemCode, DevExpress.Data.ColumnSortOrder.Ascending)});
            this.gridView1.SelectionChanged += new DevExpress.Data.SelectionChangedEventHandler(this.gridView1_SelectionChanged);
            this.gridView1.Layout += new System.EventHandler(this.gridView1_Layout);
            // 
            // colTick
            // 
            resources.ApplyResources(this.colTick, "colTick");
            this.colTick.ColumnEdit = this.repositoryItemCheckEdit4;
            this.colTick.FieldName = "Tick";
            this.colTick.Name = "colTick";
            this.colTick.OptionsColumn.AllowMove = false;
            this.colTick.OptionsColumn.AllowSize = false;
            this.colTick.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // repositoryItemCheckEdit4
            // 
            resources.ApplyResources(this.repositoryItemCheckEdit4, "repositoryItemCheckEdit4");
            this.repositoryItemCheckEdit4.Name = "repositoryItemCheckEdit4";
            // 
            // colItemCode
            // 
            resources.ApplyResources(this.colItemCode, "colItemCode");
            this.colItemCode.FieldName = "ItemCode";
            this.colItemCode.Name = "colItemCode";
            this.colItemCode.OptionsColumn.AllowEdit = false;
            this.colItemCode.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.colItemCode.OptionsColumn.AllowMove = false;
            this.colItemCode.OptionsColumn.ReadOnly = true;
            // 
            // colItemDescription
            // 
            resources.ApplyResources(this.colItemDescription, "colItemDescription");
            this.colItemDescription.FieldName = "Description";
            this.colItemDescription.Name = "colItemDescription";
            this.colItemDescription.OptionsColumn.AllowEdit = false;
            this.colItemDescription.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.colItemDescription.OptionsColumn.ReadOnly = true;
            // 
            // colItemDesc2
            // 
            resources.ApplyResources(this.colItemDesc2, "colItemDesc2");
            this.colItemDesc2.FieldName = "Desc2";
            this.colItemDesc2.Name = "colItemDesc2";
            this.colItemDesc2.OptionsColumn.AllowEdit = false;
            this.colItemDesc2.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.colItemDesc2.OptionsColumn.ReadOnly = true;
            // 
            // colItemType
            // 
            resources.ApplyResources(this.colItemType, "colItemType");
            this.colItemType.FieldName = "ItemType";
            this.colItemType.Name = "colItemType";
            this.colItemType.OptionsColumn.AllowEdit = false;
            this.colItemType.OptionsColumn.ReadOnly = true;
            // 
            // colItemGroup
            // 
            resources.ApplyResources(this.colItemGroup, "colItemGroup");
            this.colItemGroup.FieldName = "ItemGroup";
            this.colItemGroup.Name = "colItemGroup";
            this.colItemGroup.OptionsColumn.AllowEdit = false;
            this.colItemGroup.OptionsColumn.ReadOnly = true;
            // 
            // colLeadTime
            // 
            resources.ApplyResources(this.colLeadTime, "colLeadTime");
            this.colLeadTime.FieldName = "LeadTime";
            this.colLeadTime.Name = "colLeadTime";
            this.colLeadTime.OptionsColumn.AllowEdit = false;
            this.colLeadTime.OptionsColumn.ReadOnly = true;
            // 
            // colStockControl
            // 
            resources.ApplyResources(this.colStockControl, "colStockControl");
            this.colStockControl.ColumnEdit = this.repositoryItemCheckEdit1;
            this.colStockControl.FieldName = "StockControl";
            this.colStockControl.Name = "colStockControl";
            this.colStockControl.OptionsColumn.AllowEdit = false;
            this.colStockControl.OptionsColumn.ReadOnly = true;
            // 
            // repositoryItemCheckEdit1
            // 
            resources.ApplyResources(this.repositoryItemCheckEdit1, "repositoryItemCheckEdit1");
            this.repositoryItemCheckEdit1.Name = "repositoryItemCheckEdit1";
            this.repositoryItemCheckEdit1.ValueChecked = "T";
            this.repositoryItemCheckEdit1.ValueUnchecked = "F";
            // 
            // colHasSerialNo
            // 
            resources.ApplyResources(this.colHasSerialNo, "colHasSerialNo");
            this.colHasSerialNo.ColumnEdit = this.repositoryItemCheckEdit2;
            this.colHasSerialNo.FieldName = "HasSerialNo";
            this.colHasSerialNo.Name = "colHasSerialNo";
            this.colHasSerialNo.OptionsColumn.AllowEdit = false;
            this.colHasSerialNo.OptionsColumn.ReadOnly = true;
            // 
            // repositoryItemCheckEdit2
            // 
            resources.ApplyResources(this.repositoryItemCheckEdit2, "repositoryItemCheckEdit2");
            this.repositoryItemCheckEdit2.Name = "repositoryItemCheckEdit2";
            this.repositoryItemCheckEdit2.ValueChecked = "T";
            this.repositoryItemCheckEdit2.ValueUnchecked = "F";
            // 
            // colHasBatchNo
            // 
            resources.ApplyResources(this.colHasBatchNo, "colHasBatchNo");
            this.colHasBatchNo.ColumnEdit = this.repositoryItemCheckEdit6;
            this.colHasBatchNo.FieldName = "HasBatchNo";
            this.colHasBatchNo.Name = "colHasBatchNo";
            this.colHasBatchNo.OptionsColumn.AllowEdit = false;
            this.colHasBatchNo.OptionsColumn.ReadOnly = true;
            // 
            // repositoryItemCheckEdit6
            // 
            resources.ApplyResources(this.repositoryItemCheckEdit6, "repositoryItemCheckEdit6");
            this.repositoryItemCheckEdit6.Name = "repositoryItemCheckEdit6";
            this.repositoryItemCheckEdit6.ValueChecked = "T";
            this.repositoryItemCheckEdit6.ValueUnchecked = "F";
            // 
            // colTaxType
            // 
            resources.ApplyResources(this.colTaxType, "colTaxType");
            this.colTaxType.FieldName = "TaxType";
            this.colTaxType.Name = "colTaxType";
            this.colTaxType.OptionsColumn.AllowEdit = false;
            this.colTaxType.OptionsColumn.ReadOnly = true;
            // 
            // colPurchaseTaxType
            // 
            resources.ApplyResources(this.colPurchaseTaxType, "colPurchaseTaxType");
            this.colPurchaseTaxType.FieldName = "PurchaseTaxType";
            this.colPurchaseTaxType.Name = "colPurchaseTaxType";
            this.colPurchaseTaxType.OptionsColumn.AllowEdit = false;
            this.colPurchaseTaxType.OptionsColumn.ReadOnly = true;
            // 
            // colIsActive
            // 
            resources.ApplyResources(this.colIsActive, "colIsActive");
            this.colIsActive.ColumnEdit = this.repositoryItemCheckEdit3;
            this.colIsActive.FieldName = "IsActive";
            this.colIsActive.Name = "colIsActive";
            this.colIsActive.OptionsColumn.AllowEdit = false;
            this.colIsActive.OptionsColumn.ReadOnly = true;
            // 
            // repositoryItemCheckEdit3
            // 
            resources.ApplyResources(this.repositoryItemCheckEdit3, "repositoryItemCheckEdit3");
            this.repositoryItemCheckEdit3.Name = "repositoryItemCheckEdit3";
            this.repositoryItemCheckEdit3.ValueChecked = "T";
            this.repositoryItemCheckEdit3.ValueUnchecked = "F";
            // 
            // colIsBOM
            // 
            resources.ApplyResources(this.colIsBOM, "colIsBOM");
            this.colIsBOM.ColumnEdit = this.repositoryItemCheckEdit5;
            this.colIsBOM.FieldName = "IsBOM";
            this.colIsBOM.Name = "colIsBOM";
            this.colIsBOM.OptionsColumn.AllowEdit = false;
            this.colIsBOM.OptionsColumn.ReadOnly = true;
            // 
            // repositoryItemCheckEdit5
            // 
            resources.ApplyResources(this.repositoryItemCheckEdit5, "repositoryItemCheckEdit5");
            this.repositoryItemCheckEdit5.Name = "repositoryItemCheckEdit5";
            this.repositoryItemCheckEdit5.ValueChecked = "T";
            this.repositoryItemCheckEdit5.ValueUnchecked = "F";
            // 
            // colUOM
            // 
            resources.ApplyResources(this.colUOM, "colUOM");
            this.colUOM.FieldName = "UOM";
            this.colUOM.Name = "colUOM";
            this.colUOM.OptionsColumn.AllowEdit = false;
            this.colUOM.OptionsColumn.ReadOnly = true;
            // 
            // colPrice
            // 
            resources.ApplyResources(this.colPrice, "colPrice");
            this.colPrice.FieldName = "Price";
            this.colPrice.Name = "colPrice";
            this.colPrice.OptionsColumn.AllowEdit = false;
            this.colPrice.OptionsColumn.ReadOnly = true;
            // 
            // colShelf
            // 
            resources.ApplyResources(this.colShelf, "colShelf");
            this.colShelf.FieldName = "Shelf";
            this.colShelf.Name = "colShelf";
            this.colShelf.OptionsColumn.AllowEdit = false;
            this.colShelf.OptionsColumn.ReadOnly = true;
            // 
            // colCost
            // 
            resources.ApplyResources(this.colCost, "colCost");
            this.colCost.FieldName = "Cost";
            this.colCost.Name = "colCost";
            this.colCost.OptionsColumn.AllowEdit = false;
            this.colCost.OptionsColumn.ReadOnly = true;
            // 
            // colRealCost
            // 
            resources.ApplyResources(this.colRealCost, "colRealCost");
            this.colRealCost.FieldName = "RealCost";
            this.colRealCost.Name = "colRealCost";
            this.colRealCost.OptionsColumn.AllowEdit = false;
            this.colRealCost.OptionsColumn.ReadOnly = true;
            // 
            // colBalQty
            // 
            resources.ApplyResources(this.colBalQty, "colBalQty");
            this.colBalQty.FieldName = "BalQty";
            this.colBalQty.Name = "colBalQty";
            this.colBalQty.OptionsColumn.AllowEdit = false;
            this.colBalQty.OptionsColumn.ReadOnly = true;
            // 
            // colMinQty
            // 
            resources.ApplyResources(this.colMinQty, "colMinQty");
            this.colMinQty.FieldName = "MinQty";
            this.colMinQty.Name = "colMinQty";
            this.colMinQty.OptionsColumn.AllowEdit = false;
            this.colMinQty.OptionsColumn.ReadOnly = true;
            // 
            // colMaxQty
            // 
            resources.ApplyResources(this.colMaxQty, "colMaxQty");
            this.colMaxQty.FieldName = "MaxQty";
            this.colMaxQty.Name = "colMaxQty";
            this.colMaxQty.OptionsColumn.AllowEdit = false;
            this.colMaxQty.OptionsColumn.ReadOnly = true;
            // 
            // colNormalLevel
            // 
            resources.ApplyResources(this.colNormalLevel, "colNormalLevel");
            this.colNormalLevel.FieldName = "NormalLevel";
            this.colNormalLevel.Name = "colNormalLevel";
            this.colNormalLevel.OptionsColumn.AllowEdit = false;
            this.colNormalLevel.OptionsColumn.ReadOnly = true;
            // 
            // colReOLevel
            // 
            resources.ApplyResources(this.colReOLevel, "colReOLevel");
            this.colReOLevel.FieldName = "ReOLevel";
            this.colReOLevel.Name = "colReOLevel";
            this.colReOLevel.OptionsColumn.AllowEdit = false;
            this.colReOLevel.OptionsColumn.ReadOnly = true;
            // 
            // colReOQty
            // 
            resources.ApplyResources(this.colReOQty, "colReOQty");
            this.colReOQty.FieldName = "ReOQty";
            this.colReOQty.Name = "colReOQty";
            this.colReOQty.OptionsColumn.AllowEdit = false;
            this.colReOQty.OptionsColumn.ReadOnly = true;
            // 
            // colWeight
            // 
            resources.ApplyResources(this.colWeight, "colWeight");
            this.colWeight.FieldName = "Weight";
            this.colWeight.Name = "colWeight";
            this.colWeight.OptionsColumn.AllowEdit = false;
            this.colWeight.OptionsColumn.ReadOnly = true;
            // 
            // colWeightUOM
            // 
            resources.ApplyResources(this.colWeightUOM, "colWeightUOM");
            this.colWeightUOM.FieldName = "WeightUOM";
            this.colWeightUOM.Name = "colWeightUOM";
            this.colWeightUOM.OptionsColumn.AllowEdit = false;
            this.colWeightUOM.OptionsColumn.ReadOnly = true;
            // 
            // colVolume
            // 
            resources.ApplyResources(this.colVolume, "colVolume");
            this.colVolume.FieldName = "Volume";
            this.colVolume.Name = "colVolume";
            this.colVolume.OptionsColumn.AllowEdit = false;
            this.colVolume.OptionsColumn.ReadOnly = true;
            // 
            // colVolumeUOM
            // 
            resources.ApplyResources(this.colVolumeUOM, "colVolumeUOM");
            this.colVolumeUOM.FieldName = "VolumeUOM";
            this.colVolumeUOM.Name = "colVolumeUOM";
            this.colVolumeUOM.OptionsColumn.AllowEdit = false;
            this.colVolumeUOM.OptionsColumn.ReadOnly = true;
            // 
            // colBarCode
            // 
            resources.ApplyResources(this.colBarCode, "colBarCode");
            this.colBarCode.FieldName = "BarCode";
            this.colBarCode.Name = "colBarCode";
            this.colBarCode.OptionsColumn.AllowEdit = false;
            this.colBarCode.OptionsColumn.ReadOnly = true;
            // 
            // colMinSalePrice
            // 
            resources.ApplyResources(this.colMinSalePrice, "colMinSalePrice");
            this.colMinSalePrice.FieldName = "MinSalePrice";
            this.colMinSalePrice.Name = "colMinSalePrice";
            this.colMinSalePrice.OptionsColumn.AllowEdit = false;
            this.colMinSalePrice.OptionsColumn.ReadOnly = true;
            // 
            // colMaxSalePrice
            // 
            resources.ApplyResources(this.colMaxSalePrice, "colMaxSalePrice");
            this.colMaxSalePrice.FieldName = "MaxSalePrice";
            this.colMaxSalePrice.Name = "colMaxSalePrice";
            this.colMaxSalePrice.OptionsColumn.AllowEdit = false;
            this.colMaxSalePrice.OptionsColumn.ReadOnly = true;
            // 
            // colMinPurchasePrice
            // 
            resources.ApplyResources(this.colMinPurchasePrice, "colMinPurchasePrice");
            this.colMinPurchasePrice.FieldName = "MinPurchasePrice";
            this.colMinPurchasePrice.Name = "colMinPurchasePrice";
            this.colMinPurchasePrice.OptionsColumn.AllowEdit = false;
            this.colMinPurchasePrice.OptionsColumn.ReadOnly = true;
            // 
            // colMaxPurchasePrice
            // 
            resources.ApplyResources(this.colMaxPurchasePrice, "colMaxPurchasePrice");
            this.colMaxPurchasePrice.FieldName = "MaxPurchasePrice";
            this.colMaxPurchasePrice.Name = "colMaxPurchasePrice";
            this.colMaxPurchasePrice.OptionsColumn.AllowEdit = false;
            this.colMaxPurchasePrice.OptionsColumn.ReadOnly = true;
            // 
            // colPrice2
            // 
            resources.ApplyResources(this.colPrice2, "colPrice2");
            this.colPrice2.FieldName = "Price2";
            this.colPrice2.Name = "colPrice2";
            this.colPrice2.OptionsColumn.AllowEdit = false;
            this.colPrice2.OptionsColumn.ReadOnly = true;
            // 
            // colHasPromoter
            // 
            resources.ApplyResources(this.colHasPromoter, "colHasPromoter");
            this.colHasPromoter.FieldName = "HasPromoter";
            this.colHasPromoter.Name = "colHasPromoter";
            this.colHasPromoter.OptionsColumn.AllowEdit = false;
            this.colHasPromoter.OptionsColumn.ReadOnly = true;
            // 
            // colDiscontinued
            // 
            resources.ApplyResources(this.colDiscontinued, "colDiscontinued");
            this.colDiscontinued.FieldName = "Discontinued";
            this.colDiscontinued.Name = "colDiscontinued";
            this.colDiscontinued.OptionsColumn.AllowEdit = false;
            this.colDiscontinued.OptionsColumn.ReadOnly = true;
            // 
            // ucSearchResult1
            // 
            resources.ApplyResources(this.ucSearchResult1, "ucSearchResult1");
            this.ucSearchResult1.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("ucSearchResult1.Appearance.BackColor")));
            this.ucSearchResult1.Appearance.BackColor2 = ((System.Drawing.Color)(resources.GetObject("ucSearchResult1.Appearance.BackColor2")));
            this.ucSearchResult1.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("ucSearchResult1.Appearance.GradientMode")));
            this.ucSearchResult1.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("ucSearchResult1.Appearance.Image")));
            this.ucSearchResult1.Appearance.Options.UseBackColor = true;
            this.ucSearchResult1.ClearAllUncheckRecords = false;
            this.ucSearchResult1.KeepSearchResultVisible = false;
            this.ucSearchResult1.LookAndFeel.UseDefaultLookAndFeel = false;
            this.ucSearchResult1.Name = "ucSearchResult1";
            // 
            // tabCriteria
            // 
            resources.ApplyResources(this.tabCriteria, "tabCriteria");
            this.tabCriteria.Controls.Add(this.memoEdit1);
            this.tabCriteria.Name = "tabCriteria";
            // 
            // memoEdit1
            // 
            resources.ApplyResources(this.memoEdit1, "memoEdit1");
            this.memoEdit1.Name = "memoEdit1";
            this.memoEdit1.Properties.AccessibleDescription = resources.GetString("memoEdit1.Properties.AccessibleDescription");
            this.memoEdit1.Properties.AccessibleName = resources.GetString("memoEdit1.Properties.AccessibleName");
            this.memoEdit1.Properties.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("memoEdit1.Properties.Appearance.Font")));
            this.memoEdit1.Properties.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("memoEdit1.Properties.Appearance.GradientMode")));
            this.memoEdit1.Properties.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("memoEdit1.Properties.Appearance.Image")));
            this.memoEdit1.Properties.Appearance.Options.UseFont = true;
            this.memoEdit1.Properties.NullValuePrompt = resources.GetString("memoEdit1.Properties.NullValuePrompt");
            this.memoEdit1.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("memoEdit1.Properties.NullValuePromptShowForEmptyValue")));
            this.memoEdit1.Properties.ReadOnly = true;
            this.memoEdit1.UseOptimizedRendering = true;
            // 
            // panelControl1
            // 
            resources.ApplyResources(this.panelControl1, "panelControl1");
            this.panelControl1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl1.Controls.Add(this.tabControl1);
            this.panelControl1.Name = "panelControl1";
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
            this.barManager1.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.barSubItem1,
            this.barBtnDesignListingStyleReport});
            this.barManager1.MainMenu = this.bar2;
            this.barManager1.MaxItemId = 2;
            // 
            // bar2
            // 
            this.bar2.BarName = "Custom 3";
            this.bar2.DockCol = 0;
            this.bar2.DockRow = 0;
            this.bar2.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.bar2.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barSubItem1, true)});
            this.bar2.OptionsBar.DrawDragBorder = false;
            this.bar2.OptionsBar.MultiLine = true;
            this.bar2.OptionsBar.UseWholeRow = true;
            resources.ApplyResources(this.bar2, "bar2");
            // 
            // barSubItem1
            // 
            resources.ApplyResources(this.barSubItem1, "barSubItem1");
            this.barSubItem1.Id = 0;
            this.barSubItem1.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barBtnDesignListingStyleReport)});
            this.barSubItem1.MergeOrder = 1;
            this.barSubItem1.Name = "barSubItem1";
            // 
            // barBtnDesignListingStyleReport
            // 
            resources.ApplyResources(this.barBtnDesignListingStyleReport, "barBtnDesignListingStyleReport");
            this.barBtnDesignListingStyleReport.Id = 1;
            this.barBtnDesignListingStyleReport.Name = "barBtnDesignListingStyleReport";
            this.barBtnDesignListingStyleReport.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barBtnDesignListingStyleReport_ItemClick);
            // 
            // barDockControlTop
            // 
            resources.ApplyResources(this.barDockControlTop, "barDockControlTop");
            this.barDockControlTop.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("barDockControlTop.Appearance.GradientMode")));
            this.barDockControlTop.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("barDockControlTop.Appearance.Image")));
            this.barDockControlTop.CausesValidation = false;
            // 
            // barDockControlBottom
            // 
            resources.ApplyResources(this.barDockControlBottom, "barDockControlBottom");
            this.barDockControlBottom.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("barDockControlBottom.Appearance.GradientMode")));
            this.barDockControlBottom.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("barDockControlBottom.Appearance.Image")));
            this.barDockControlBottom.CausesValidation = false;
            // 
            // barDockControlLeft
            // 
            resources.ApplyResources(this.barDockControlLeft, "barDockControlLeft");
            this.barDockControlLeft.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("barDockControlLeft.Appearance.GradientMode")));
            this.barDockControlLeft.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("barDockControlLeft.Appearance.Image")));
            this.barDockControlLeft.CausesValidation = false;
            // 
            // barDockControlRight
            // 
            resources.ApplyResources(this.barDockControlRight, "barDockControlRight");
            this.barDockControlRight.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("barDockControlRight.Appearance.GradientMode")));
            this.barDockControlRight.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("barDockControlRight.Appearance.Image")));
            this.barDockControlRight.CausesValidation = false;
            // 
            // panelHeader1
            // 
            resources.ApplyResources(this.panelHeader1, "panelHeader1");
            this.panelHeader1.HelpTopicId = "Stock_Item_Maintenance.htm#stk011";
            this.panelHeader1.Name = "panelHeader1";
            // 
            // FormPrintItem
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.CancelButton = this.sbtnClose;
            this.Controls.Add(this.panelControl1);
            this.Controls.Add(this.pnBottom);
            this.Controls.Add(this.pnTop);
            this.Controls.Add(this.panelHeader1);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.Name = "FormPrintItem";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Activated += new System.EventHandler(this.FormPrintItem_Activated);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FormPrintItem_FormClosed);
            this.Load += new System.EventHandler(this.FormPrintItem_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FormPrintItem_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.pnTop)).EndInit();
            this.pnTop.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.groupBox2)).EndInit();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbSortBy.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbGroupBy.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtShowCriteria.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupBox1)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pnBottom)).EndInit();
            this.pnBottom.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tabControl1)).EndInit();
            this.tabControl1.ResumeLayout(false);
            this.tabResult.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gctrItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit5)).EndInit();
            this.tabCriteria.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.memoEdit1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
            this.ResumeLayout(false);

		}
		#endregion

        #region Load/ Initial Criteria
        /// <summary>
        /// Restores saved settings; GroupBy and SortBy are used directly as SelectedIndex, so they
        /// are indices into the three resource-defined items each combo holds.
        /// </summary>
        private void LoadCriteria()
		{
			myItemPrinting.LoadSetting();					
			// Group By
			cbGroupBy.SelectedIndex = myItemPrinting.Criteria.GroupBy;				
			// Sort By
			cbSortBy.SelectedIndex = myItemPrinting.Criteria.SortBy;
			// Show Criteria
			chkedtShowCriteria.Checked = myItemPrinting.Criteria.ShowCriteria;
		}

		/// <summary>
		/// Each selector gets the filter object from Criteria; the inquiry copies nothing from
		/// these selectors and passes these same filter objects to SearchItem.
		/// </summary>
		private void InitializeUserControls()
		{
			ucItemSelector1.Initialize(myDBSetting, myItemPrinting.Criteria.ItemCodeFilter);
			ucItemGroupSelector1.Initialize(myDBSetting, myItemPrinting.Criteria.ItemGroupFilter);
			ucItemTypeSelector1.Initialize(myDBSetting, myItemPrinting.Criteria.ItemTypeFilter);
		}

		/// <summary>
		/// Registers each numeric grid field under a category name (Quantity, Price, Cost, Weight,
		/// Volume); InitControls then applies the registrations to this form's controls.
		/// </summary>
		private void InitFormControls()
		{
			FormControlUtil fctlUtil = new FormControlUtil(myDBSetting, false);
			fctlUtil.AddField("BalQty", "Quantity");
			fctlUtil.AddField("Rate", "Quantity");
			fctlUtil.AddField("Price", "Price");
			fctlUtil.AddField("Price2", "Price");
			fctlUtil.AddField("Cost", "Cost");
			fctlUtil.AddField("RealCost", "Cost");
			fctlUtil.AddField("MinQty", "Quantity");
			fctlUtil.AddField("MaxQty", "Quantity");
			fctlUtil.AddField("NormalLevel", "Quantity");
			fctlUtil.AddField("ReOLevel", "Quantity");
			fctlUtil.AddField("ReOQty", "Quantity");
			fctlUtil.AddField("Weight", "Weight");
			fctlUtil.AddField("Volume", "Volume");
			fctlUtil.AddField("MinSalePrice", "Price");
			fctlUtil.AddField("MaxSalePrice", "Price");
			fctlUtil.AddField("MinPurchasePrice", "Price");
            fctlUtil.AddField("MaxPurchasePrice", "Price");
			fctlUtil.InitControls(this);

			// Adds user-defined "Item" fields to the grid as read-only columns.
			UDFUtil udfUtil = new UDFUtil(myDBSetting);
            udfUtil.SetupReadOnlyGrid(gridView1, "Item", false);
        }
        #endregion
        #region sbtnInquiry_Click, sbtnAdvOptions_Click, sbtnClose_Click
        /// <summary>
        /// Runs a criteria-based search: stores the combo values, clears any advanced criteria,
        /// searches, binds the result, ticks every row, fills the criteria memo, logs the activity
        /// and lets the script see the loaded table.
        /// </summary>
        private void sbtnInquiry_Click(object sender, System.EventArgs e)
		{
			Cursor oldCursor = Cursor.Current;
			Cursor.Current = Cursors.WaitCursor;			
			// Property Assignment
			myItemPrinting.Criteria.GroupBy = cbGroupBy.SelectedIndex;
			// Kept in Criteria so ReadableTextArray and the saved settings reflect the current
			// combo choices.
			myItemPrinting.Criteria.SortBy = cbSortBy.SelectedIndex;
			myItemPrinting.Criteria.ShowCriteria = chkedtShowCriteria.Checked;			
			// Clear Advanced Criteria 
			myItemPrinting.Criteria.AdvCriteria = null;
			// Search
			ArrayList	inputs = new ArrayList();
			// Eleven empty strings, passed together with empty options and "AND" to SearchItem.
			inputs.Add("");
            inputs.Add("");
            inputs.Add("");
            inputs.Add("");
            inputs.Add("");
            inputs.Add("");
            inputs.Add("");
            inputs.Add("");
            inputs.Add("");
            inputs.Add("");
            inputs.Add("");
            Hashtable		options = new Hashtable();
            string          qoQtyFieldName = string.Empty;
			// The column list comes from the grid view's columns, so layout changes alter what the
			// search selects; ReloadAllColumns relies on this.
			string columns = Common.BuildItemSqlStatement(this.gridView1.Columns.View);
			myItemSearch.SearchItem(inputs, options, qoQtyFieldName, columns, "AND", ucSearchResult1.KeepSearchResult, myItemPrinting.Criteria.ItemGroupFilter, myItemPrinting.Criteria.ItemCodeFilter, myItemPrinting.Criteria.ItemTypeFilter, true, ItemSearchUOMType.BaseUOM, false);
			// Rebinding also makes DataSource non-null, which preview, print and ToggleGridButtons
			// check.
			gctrItem.DataSource = myItemSearch.ItemTable;
			// Ticks every found row, so an immediate preview or print covers the whole result.
			ucSearchResult1.CheckAll();
			// Criteria	
			memoEdit1.Lines = myItemPrinting.Criteria.ReadableTextArray;
			// Activity Log
			Activity.Log(myDBSetting, "", 0, 0, Localizer.GetString(ItemPrintingString.InquiredItemPrinting, myUserAuthentication.LoginUserID), memoEdit1.Text);
			Cursor.Current = oldCursor;
			// Enabled unconditionally here; later grid Layout events re-evaluate it in
			// ToggleGridButtons.
			sbtnToggleOptions.Enabled = true;

			FormLoadDataEventArgs arg = new FormLoadDataEventArgs(this, myItemSearch.ItemTable);
			// The script receives the same ItemTable the grid is bound to.
			myScriptObject.RunMethod("OnFormLoadData", new System.Type[] {arg.GetType()}, new object[] {arg});
		}

		/// <summary>
		/// Opens the advanced search dialog built on the shared myItemSearch; on OK the grid is
		/// rebound and the dialog's criteria become part of the printed criteria text.
		/// </summary>
		private void sbtnAdvOptions_Click(object sender, System.EventArgs e)
		{
			string columns = Common.BuildItemSqlStatement(this.gridView1.Columns.View);
			if (myFormItemAdvSearch == null)
			{
				// The dialog is given myItemSearch itself, so the grid rebinds to
				// myItemSearch.ItemTable after OK.
				myFormItemAdvSearch = new FormItemAdvSearch(myItemSearch, columns, myDBSetting);
			}
			else
			{
				// On reuse only the column list is refreshed, since the grid layout may have
				// changed since the last opening.
				myFormItemAdvSearch.Columns = columns;
			}
			// The keep-result flag is synced into the dialog here and copied back only when the
			// dialog returns OK.
			myFormItemAdvSearch.SetChkKeepResult.Checked = ucSearchResult1.KeepSearchResult;
			if (DialogResult.OK == myFormItemAdvSearch.ShowDialog(this))
			{
				ucSearchResult1.KeepSearchResult = myFormItemAdvSearch.SetChkKeepResult.Checked;
				gctrItem.DataSource = myItemSearch.ItemTable;			
				myItemPrinting.Criteria.AdvCriteria = myFormItemAdvSearch.Criteria;
				// Criteria	
				memoEdit1.Lines = myItemPrinting.Criteria.ReadableTextArray;
            }
        }


        private void sbtnClose_Click(object sender, System.EventArgs e)
        {
            Close();
        }
		
		/// <summary>
		/// Returns the ItemCode of every row whose Tick is true, as strings; rows whose Tick is
		/// false or null are left out, and the list is empty when nothing is ticked.
		/// </summary>
		private System.Collections.ArrayList GetCheckedItemCode()
		{
			// Commits pending edits, resetting every row state to Unchanged before the filter
			// runs.
			myItemSearch.ItemTable.AcceptChanges();
			System.Data.DataRow[] checkedItemRows = myItemSearch.ItemTable.Select("Tick = true");
			System.Collections.ArrayList itemCodes = new ArrayList();
			foreach (System.Data.DataRow checkedItemRow in checkedItemRows) {				
				itemCodes.Add(checkedItemRow["ItemCode"].ToString());
			}
			return itemCodes;	
		}
		#endregion

        #region sbtnPreview_Preview, sbtnPrint_Print
        /// <summary>
        /// If nothing is bound yet an inquiry is run first; the second check stops when that still
        /// leaves no data source.
        /// </summary>
        private void sbtnPreview_Preview(object sender, CYDETOR.TelroNex.Controls.PrintEventArgs e)
		{
			if (gctrItem.DataSource == null) 
			{
				sbtnInquiry.PerformClick();
			}
			if (gctrItem.DataSource == null) 
			{
				return;
			}
			
			// Stops without previewing when the user lacks the "STK_ITEM_REPORT_PREVIEW" right.
			if (myUserAuthentication.AccessRight.IsAccessible("STK_ITEM_REPORT_PREVIEW",	this) == false)
			{
				return;
			}
			
			System.Collections.ArrayList itemCodes = GetCheckedItemCode();
			// At least one ticked row is required; otherwise an error message is shown and nothing
			// is previewed.
			if (itemCodes.Count == 0) 
			{
				AppMessage.ShowErrorMessage(this, Localizer.GetString(ItemPrintingStringId.ErrorMessage_RecordsNotSelected));
				return;
			}
			
			// Copied again because the combos may have changed after the last inquiry without it
			// being rerun.
			myItemPrinting.Criteria.GroupBy = cbGroupBy.SelectedIndex;
			myItemPrinting.Criteria.SortBy = cbSortBy.SelectedIndex;
			myItemPrinting.Criteria.ShowCriteria = chkedtShowCriteria.Checked;
			// Only the ticked codes are passed, so unticked rows in the grid never reach the
			// report.
			myItemPrinting.Inquire(itemCodes, false);
			myItemPrinting.PreviewReport(e.DefaultReport);
		}

		/// <summary>
		/// Same sequence as sbtnPreview_Preview, but checks "STK_ITEM_REPORT_PRINT" and ends with
		/// PrintReport.
		/// </summary>
		private void sbtnPrint_Print(object sender, CYDETOR.TelroNex.Controls.PrintEventArgs e)
		{
			if (gctrItem.DataSource == null) 
			{
				sbtnInquiry.PerformClick();
			}
			if (gctrItem.DataSource == null) 
			{				
				return;
			}
			
			if (myUserAuthentication.AccessRight.IsAccessible("STK_ITEM_REPORT_PRINT", this) == false)
			{
				return;
			}
			
			System.Collections.ArrayList itemCodes = GetCheckedItemCode();
			if (itemCodes.Count == 0)
			{
				AppMessage.ShowErrorMessage(this, Localizer.GetString(ItemPrintingStringId.ErrorMessage_RecordsNotSelected));
				return;
			}
			
			myItemPrinting.Criteria.GroupBy = cbGroupBy.SelectedIndex; 			
			myItemPrinting.Criteria.SortBy = cbSortBy.SelectedIndex;
			myItemPrinting.Criteria.ShowCriteria = chkedtShowCriteria.Checked;
			myItemPrinting.Inquire(itemCodes, false);
			myItemPrinting.PrintReport(e.DefaultReport);
		}
		#endregion

		#region sbtnToggleOptions_Click
		/// <summary>
		/// Flips the filter panel's visibility and sets the button caption to the action now
		/// available.
		/// </summary>
		private void sbtnToggleOptions_Click(object sender, System.EventArgs e)					
		{
			pnTop.Visible = !pnTop.Visible;	
			if (pnTop.Visible)
				sbtnToggleOptions.Text = Localizer.GetString(ItemPrintingStringId.Code_HideOptions);
			else
				sbtnToggleOptions.Text = Localizer.GetString(ItemPrintingStringId.Code_ShowOptions);
		}
		#endregion
        #region gridView1_Layout, ToggleGridButtons       
        private void gridView1_Layout(object sender, System.EventArgs e)
		{
			ToggleGridButtons();
		}

		/// <summary>
		/// Enabled only while the group panel is shown and data is bound; called on every grid
		/// Layout event.
		/// </summary>
		private void ToggleGridButtons()
		{			
			if (gridView1.OptionsView.ShowGroupPanel == true && gctrItem.DataSource != null)
				sbtnToggleOptions.Enabled = true;
			else
				sbtnToggleOptions.Enabled = false;			
		}
		#endregion

		#region FormPrintItem_KeyDown
		/// <summary>
		/// Shortcuts: F9 inquiry, F8 preview, F7 print, F6 toggle options, each only if its button
		/// is enabled; Alt+A opens advanced search without an enabled check.
		/// </summary>
		private void FormPrintItem_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if (e.KeyCode == Keys.F9)
			{
				if (sbtnInquiry.Enabled)
				{
					sbtnInquiry.PerformClick();
				}
			}
			else if (e.KeyCode == Keys.F8)
			{
				if (sbtnPreview.Enabled)
				{
					sbtnPreview.PerformClick();
				}
			}
			else if (e.KeyCode == Keys.F7)
			{
				if (sbtnPrint.Enabled)
				{
					sbtnPrint.PerformClick();
				}
			}	
			else if (e.KeyCode == Keys.F6)
			{
				if (sbtnToggleOptions.Enabled)
				{
					sbtnToggleOptions.PerformClick();
				}
			}	
			else if (e.Alt && e.KeyCode == Keys.A)
			{
				sbtnAdvOptions.PerformClick();
			}
		}
		#endregion
		#region FormPrintItem_Activated
		/// <summary>
		/// Rebuilds the selectors' lookups each time the form is activated.
		/// </summary>
		private void FormPrintItem_Activated(object sender, System.EventArgs e)
		{
			// Filter by Selectors
			ucItemSelector1.RefreshLookupEditBuilder();
			ucItemGroupSelector1.RefreshLookupEditBuilder();
			ucItemTypeSelector1.RefreshLookupEditBuilder();
		}
		#endregion
		#region FormPrintItem_Load
		/// <summary>
		/// Applies the module settings once on load, then registers for changes.
		/// </summary>
		private void FormPrintItem_Load(object sender, System.EventArgs e)
		{
			SetModuleFeature();		
			
			ModuleControl.GetOrCreate(myDBSetting).ModuleController.AddListener(new ModuleControllerListenerDelegate(InvokeModuleFeature), this);
		}

		private void InvokeModuleFeature(CYDETOR.TelroNex.Controller.ModuleController controller)
		{
			// BeginInvoke queues SetModuleFeature onto the thread that owns the form's handle and
			// returns without waiting.
			BeginInvoke(new System.Windows.Forms.MethodInvoker(SetModuleFeature));
		}
				
		/// <summary>
		/// When BOM is enabled the IsBOM column is shown at visible index 8 and offered in the
		/// customization form; otherwise it is hidden with index -1 and removed from that form.
		/// </summary>
		private void SetModuleFeature()
		{
			if (ModuleControl.GetOrCreate(myDBSetting).ModuleController.BOM.Enable)
			{
				this.colIsBOM.VisibleIndex = 8;
				this.colIsBOM.OptionsColumn.ShowInCustomizationForm = true;
			}
			else
			{
				this.colIsBOM.VisibleIndex = -1;
				this.colIsBOM.OptionsColumn.ShowInCustomizationForm = false;
			}
		}
		#endregion

		/// <summary>
		/// With two or more rows selected, each selected row is ticked; zero or one selected row
		/// changes nothing, and this handler never unticks. Example: selecting rows 3 to 5 ticks
		/// those three.
		/// </summary>
		private void gridView1_SelectionChanged(object sender, DevExpress.Data.SelectionChangedEventArgs e)
		{
			int[] selectedRows = gridView1.GetSelectedRows();
			if (selectedRows.Length == 0 || selectedRows.Length == 1)	return;	

			for (int j = 0; j < selectedRows.Length; j++)
			{
				DataRow dataRow = gridView1.GetDataRow(selectedRows[j]);
				// Rows with no data row, such as group rows, are skipped.
				if (dataRow != null)
					dataRow["Tick"] = true;
			}
		}

		/// <summary>
		/// Layout-change callback given to CustomizeGridLayout: with advanced criteria active the
		/// new column list goes to the dialog and it reloads; otherwise a fresh inquiry runs, which
		/// also clears AdvCriteria.
		/// </summary>
		private void ReloadAllColumns(object sender, System.EventArgs e)
		{
			if (myItemPrinting.Criteria.AdvCriteria != null) 
			{
				string columns = Common.BuildItemSqlStatement(this.gridView1.Columns.View);
				myFormItemAdvSearch.Columns = columns;
				myFormItemAdvSearch.ReloadColumn();				
			}
			else
			{
				sbtnInquiry.PerformClick();
			}
		}

		private void barBtnDesignListingStyleReport_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			// Opens the designer for the same report type the preview and print buttons use.
			ReportTool.DesignReport ("Stock Item Listing", myDBSetting);
		}

		/// <summary>
		/// Shows or hides the design menu item by the "TOOLS_RPT_SHOW" right; called at
		/// construction and from the access-right listener.
		/// </summary>
		public virtual void RefreshDesignReport()
		{
			bool isAccessible = myUserAuthentication.AccessRight.IsAccessible("TOOLS_RPT_SHOW");
			barBtnDesignListingStyleReport.Visibility = XtraBarsUtils.ToBarItemVisibility(isAccessible);
		}

		private void FormInitialize()
		{
			FormInitializeEventArgs arg = new FormInitializeEventArgs(this);
			myScriptObject.RunMethod("OnFormInitialize", new System.Type[] {arg.GetType()}, new object[] {arg});
		}

		/// <summary>
		/// Saves settings, swallowing any exception so the script's OnFormClosed call still runs,
		/// then drops myItemPrinting.
		/// </summary>
		private void FormPrintItem_FormClosed(object sender, System.Windows.Forms.FormClosedEventArgs e)
		{
			if (myItemPrinting != null)
			{
				try
				{
					myItemPrinting.SaveSetting();
				}
				catch {};
			}
			FormClosedEventArgs arg = new FormClosedEventArgs(this);
			myScriptObject.RunMethod("OnFormClosed", new System.Type[] {arg.GetType()}, new object[] {arg});

			// Cleared last, after the script hook has run.
			myItemPrinting = null;
		}

        #region Core FormEventArgs
        /// <summary>
        /// Exposes the form's filter, grid and button panels, grid view and DBSetting to scripts;
        /// as a nested class it reads the form's private fields directly.
        /// </summary>
        public class FormEventArgs
        {
            private FormPrintItem myForm;

            public FormEventArgs(FormPrintItem form)
            {
                myForm = form;
            }

            public DevExpress.XtraEditors.PanelControl PanelFilter
            {
                get { return myForm.pnTop; }
            }

            public DevExpress.XtraEditors.PanelControl PanelGrid
            {
                get { return myForm.panelControl1; }
            }

            public DevExpress.XtraEditors.PanelControl PanelButton
            {
                get { return myForm.pnBottom; }
            }

            public DevExpress.XtraGrid.Views.Grid.GridView GridView
            {
                get { return myForm.gridView1; }
            }

            public FormPrintItem Form
            {
                get { return myForm; }
            }

            public DBSetting DBSetting
            {
                get { return myForm.myDBSetting; }
            }
        }

        public class FormInitializeEventArgs : FormEventArgs
        {
            public FormInitializeEventArgs(FormPrintItem form)
                : base(form)
            {
            }
        }

        public class FormClosedEventArgs : FormEventArgs
        {
            public FormClosedEventArgs(FormPrintItem form)
                : base(form)
            {
            }
        }

        /// <summary>
        /// Adds the table the grid was just bound to, passed in by sbtnInquiry_Click.
        /// </summary>
        public class FormLoadDataEventArgs : FormEventArgs
        {
            private DataTable myGridDataTable;

            public FormLoadDataEventArgs(FormPrintItem form, DataTable gridDataTable)
                : base(form)
            {
                myGridDataTable = gridDataTable;
            }

            public DataTable GridDataTable
            {
                get { return myGridDataTable; }
            }
        }
        #endregion
	}
}
