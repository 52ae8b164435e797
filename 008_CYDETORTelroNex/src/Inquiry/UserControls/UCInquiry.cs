/*
 * Hosts a tabbed item and account inquiry panel whose tabs (price history, nested stock balance
 * views, item info with pricing, aging, item replacement, up-to-date cost, account note, purchase
 * price history) each wrap a child control. Initialize stores the database setting and inquiry
 * type, sets tab visibility from access rights and enabled modules, subscribes to access-right
 * changes, runs the "OnInitialize" script and then calls Reload. Reload keeps the current item,
 * UOM, account, branch and package keys and, when the control is visible, routes through the outer
 * tab-change handler. That handler only initializes or reloads the child on the selected tab and
 * copies that child's tooltip text to the info button. Every load path returns early or does
 * nothing until Initialize has run.
 */
namespace CYDETOR.TelroNex.Inquiry.UserControls
{
    using CYDETOR.TelroNex;
    using CYDETOR.TelroNex.ARAP;
    using CYDETOR.TelroNex.Authentication;
    using CYDETOR.TelroNex.Inquiry;
    using CYDETOR.TelroNex.Invoicing.PriceHistory;
    using CYDETOR.TelroNex.LicenseControl;
    using CYDETOR.TelroNex.Scripting;
    using CYDETOR.TelroNex.Stock.Item;
    using CYDETOR.TelroNex.Stock.StockLevel;
    using CYDETOR.TelroNex.UDF;
    using CYDETOR.Controls;
    using CYDETOR.Data;
    using CYDETOR.Localization;
    using DevExpress.Utils;
    using DevExpress.XtraEditors;
    using DevExpress.XtraEditors.Controls;
    using DevExpress.XtraGrid;
    using DevExpress.XtraGrid.Views.Base;
    using DevExpress.XtraGrid.Views.Grid;
    using DevExpress.XtraTab;
    using System;
    using System.Collections;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    /// Child controls are loaded lazily. Only the child on the selected tab is queried, and only
    /// after the IsInitialize flag is set.
    /// </summary>
    public class UCInquiry : XtraUserControl
    {
        /// <summary>
        /// Each child control below is created in InitializeComponent and placed on one tab page.
        /// ucStockImage1 and ucPricing1 both sit on tabStockImage.
        /// </summary>
        private CYDETOR.TelroNex.ARAP.UCAging ucAging1;
        private CYDETOR.TelroNex.Inquiry.UCItemReplacement ucItemReplacement1;
        private UCItemBatchBalance ucItemBatchBalance1;
        private UCPricing ucPricing1;
        private UCStockImage ucStockImage1;
        private CYDETOR.TelroNex.Invoicing.PriceHistory.UCPriceHistory ucPriceHistory1;
        private CYDETOR.TelroNex.Invoicing.PriceHistory.UCPurchasePriceHistory ucPurchasePriceHistory1;
        private CYDETOR.TelroNex.Stock.Item.UCUtdCost ucUtdCost1;
        private CYDETOR.TelroNex.Stock.StockLevel.UCBackOrderByUOM ucBackOrderByUOM1;
        private CYDETOR.TelroNex.Stock.StockLevel.UCBackOrderDetail ucBackOrderDetail1;
        private CYDETOR.TelroNex.Stock.StockLevel.UCStockLevel ucStockLevel1;
        private CYDETOR.TelroNex.Stock.StockLevel.UCStockLevelByUOM ucStockLevelByUOM1;
        private DevExpress.Utils.ToolTipController toolTipController1;
        private DevExpress.XtraEditors.PanelControl pnMiddle;
        private DevExpress.XtraEditors.SimpleButton sbtnInfo;
        private DevExpress.XtraEditors.SimpleButton sbtnRefresh;
        /// <summary>
        /// tabctrInquiry is the outer tab control. tabctrStockBalance is nested inside its
        /// tabStockBalance page and has its own change handler.
        /// </summary>
        private DevExpress.XtraTab.XtraTabControl tabctrInquiry;
        private DevExpress.XtraTab.XtraTabControl tabctrStockBalance;
        private DevExpress.XtraTab.XtraTabPage tabAccountNote;
        private DevExpress.XtraTab.XtraTabPage tabAging;
        private DevExpress.XtraTab.XtraTabPage tabAvailableStock;
        private DevExpress.XtraTab.XtraTabPage tabAvailableStockInMultiUOM;
        private DevExpress.XtraTab.XtraTabPage tabItemBatchBalance;
        private DevExpress.XtraTab.XtraTabPage tabItemBatchBalanceByLocation;
        private DevExpress.XtraTab.XtraTabPage tabItemReplacement;
        private DevExpress.XtraTab.XtraTabPage tabPriceHistory;
        private DevExpress.XtraTab.XtraTabPage tabPurchasePriceHistory;
        private DevExpress.XtraTab.XtraTabPage tabStockBalance;
        private DevExpress.XtraTab.XtraTabPage tabStockImage;
        private DevExpress.XtraTab.XtraTabPage tabStockLevel;
        private DevExpress.XtraTab.XtraTabPage tabStockLevelByUOM;
        private DevExpress.XtraTab.XtraTabPage tabUpToDateCost;
        private CYDETOR.TelroNex.Inquiry.UCArApNote ucArApNote1;
        private UCItemBatchBalanceByLocation ucItemBatchBalanceByLocation1;

        /// <summary>
        /// myIsInitialize stays false here, so tab-change and VisibleChanged events raised before
        /// Initialize load nothing.
        /// </summary>
        public UCInquiry()
        {
            this.InitializeComponent();
            this.myIsInitialize = false;
        }

        /// <summary>
        /// The access-right listener is only registered by Initialize, so a non-null delegate means
        /// there is a subscription to remove. Removing it stops the authentication object from
        /// calling back into a disposed control.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (this.myAccessRightDelegate != null)
            {
                UserAuthentication.GetOrCreate(this.myDBSetting).AccessRight.RemoveListener(this.myAccessRightDelegate);
            }
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Walks the given controls and makes them read-only. Edits become ReadOnly, grids get a
        /// non-editable main view, and buttons are disabled. It recurses only into tab controls,
        /// tab pages, group controls and panel controls. A MemoEdit is handled by the else-if
        /// chain, so nothing inside it is visited, and children of any other container type are
        /// left unchanged.
        /// </summary>
        private void DisableControls(IEnumerable controls)
        {
            foreach (Control control in controls)
            {
                if (control is BaseEdit)
                {
                    ((BaseEdit) control).Properties.ReadOnly = true;
                }
                if (control is GridControl)
                {
                    ((GridView) ((GridControl) control).MainView).OptionsBehavior.Editable = false;
                }
                if (control is SimpleButton)
                {
                    ((SimpleButton) control).Enabled = false;
                }
                if (control is CYDETOR.Controls.MemoEdit)
                {
                    ((CYDETOR.Controls.MemoEdit) control).ReadOnly = true;
                }
                else if (((control is XtraTabControl) || (control is XtraTabPage)) || ((control is GroupControl) || (control is PanelControl)))
                {
                    this.DisableControls(control.Controls);
                }
            }
        }

        /// <summary>
        /// Builds the layout with layout suspended. It wires the two button Click handlers, both
        /// tab SelectedPageChanged handlers and VisibleChanged. It sets the outer tab page order so
        /// that index 0 is tabPriceHistory. 0x9c4 is 2500, so info tooltips hide after 2.5 seconds
        /// and appear after 1 ms.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(UCInquiry));
            this.pnMiddle = new PanelControl();
            this.sbtnRefresh = new SimpleButton();
            this.sbtnInfo = new SimpleButton();
            this.toolTipController1 = new ToolTipController(this.components);
            this.ucStockLevel1 = new UCStockLevel();
            this.ucStockLevelByUOM1 = new UCStockLevelByUOM();
            this.ucBackOrderDetail1 = new UCBackOrderDetail(this.components);
            this.ucAging1 = new CYDETOR.TelroNex.ARAP.UCAging();
            this.ucPriceHistory1 = new CYDETOR.TelroNex.Invoicing.PriceHistory.UCPriceHistory();
            this.ucStockImage1 = new UCStockImage();
            this.ucPricing1 = new UCPricing();
            this.ucItemBatchBalance1 = new UCItemBatchBalance();
            this.ucBackOrderByUOM1 = new UCBackOrderByUOM();
            this.ucItemReplacement1 = new CYDETOR.TelroNex.Inquiry.UCItemReplacement();
            this.ucItemBatchBalanceByLocation1 = new UCItemBatchBalanceByLocation();
            this.ucUtdCost1 = new CYDETOR.TelroNex.Stock.Item.UCUtdCost();
            this.ucArApNote1 = new CYDETOR.TelroNex.Inquiry.UCArApNote(this.components);
            this.ucPurchasePriceHistory1 = new CYDETOR.TelroNex.Invoicing.PriceHistory.UCPurchasePriceHistory();
            this.tabctrInquiry = new XtraTabControl();
            this.tabStockBalance = new XtraTabPage();
            this.tabctrStockBalance = new XtraTabControl();
            this.tabStockLevel = new XtraTabPage();
            this.tabStockLevelByUOM = new XtraTabPage();
            this.tabAvailableStock = new XtraTabPage();
            this.tabAvailableStockInMultiUOM = new XtraTabPage();
            this.tabItemBatchBalance = new XtraTabPage();
            this.tabItemBatchBalanceByLocation = new XtraTabPage();
            this.tabPriceHistory = new XtraTabPage();
            this.tabStockImage = new XtraTabPage();
            this.tabAging = new XtraTabPage();
            this.tabItemReplacement = new XtraTabPage();
            this.tabUpToDateCost = new XtraTabPage();
            this.tabAccountNote = new XtraTabPage();
            this.tabPurchasePriceHistory = new XtraTabPage();
            this.pnMiddle.BeginInit();
            this.pnMiddle.SuspendLayout();
            this.tabctrInquiry.BeginInit();
            this.tabctrInquiry.SuspendLayout();
            this.tabStockBalance.SuspendLayout();
            this.tabctrStockBalance.BeginInit();
            this.tabctrStockBalance.SuspendLayout();
            this.tabStockLevel.SuspendLayout();
            this.tabStockLevelByUOM.SuspendLayout();
            this.tabAvailableStock.SuspendLayout();
            this.tabAvailableStockInMultiUOM.SuspendLayout();
            this.tabItemBatchBalance.SuspendLayout();
            this.tabItemBatchBalanceByLocation.SuspendLayout();
            this.tabPriceHistory.SuspendLayout();
            this.tabStockImage.SuspendLayout();
            this.tabAging.SuspendLayout();
            this.tabItemReplacement.SuspendLayout();
            this.tabUpToDateCost.SuspendLayout();
            this.tabAccountNote.SuspendLayout();
            this.tabPurchasePriceHistory.SuspendLayout();
            base.SuspendLayout();
            this.pnMiddle.BorderStyle = BorderStyles.NoBorder;
            this.pnMiddle.Controls.Add(this.sbtnRefresh);
            this.pnMiddle.Controls.Add(this.sbtnInfo);
            this.pnMiddle.Controls.Add(this.tabctrInquiry);
            resources.ApplyResources(this.pnMiddle, "pnMiddle");
            this.pnMiddle.Name = "pnMiddle";
            this.toolTipController1.SetSuperTip(this.pnMiddle, null);
            resources.ApplyResources(this.sbtnRefresh, "sbtnRefresh");
            this.sbtnRefresh.Appearance.Font = new Font("Verdana", 8.25f, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.sbtnRefresh.Appearance.Options.UseFont = true;
            this.sbtnRefresh.Name = "sbtnRefresh";
            this.sbtnRefresh.TabStop = false;
            this.sbtnRefresh.Click += new EventHandler(this.sbtnRefresh_Click);
            resources.ApplyResources(this.sbtnInfo, "sbtnInfo");
            this.sbtnInfo.Appearance.Font = new Font("Verdana", 8.25f, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.sbtnInfo.Appearance.Options.UseFont = true;
            this.sbtnInfo.Name = "sbtnInfo";
            this.sbtnInfo.TabStop = false;
            this.sbtnInfo.ToolTipController = this.toolTipController1;
            this.sbtnInfo.Click += new EventHandler(this.sbtnInfo_Click);
            this.toolTipController1.AutoPopDelay = 0x9c4;
            this.toolTipController1.InitialDelay = 1;
            resources.ApplyResources(this.ucStockLevel1, "ucStockLevel1");
            this.ucStockLevel1.Name = "ucStockLevel1";
            this.toolTipController1.SetSuperTip(this.ucStockLevel1, null);
            resources.ApplyResources(this.ucStockLevelByUOM1, "ucStockLevelByUOM1");
            this.ucStockLevelByUOM1.Name = "ucStockLevelByUOM1";
            this.toolTipController1.SetSuperTip(this.ucStockLevelByUOM1, null);
            resources.ApplyResources(this.ucBackOrderDetail1, "ucBackOrderDetail1");
            this.ucBackOrderDetail1.Name = "ucBackOrderDetail1";
            this.toolTipController1.SetSuperTip(this.ucBackOrderDetail1, null);
            resources.ApplyResources(this.ucAging1, "ucAging1");
            this.ucAging1.Name = "ucAging1";
            this.toolTipController1.SetSuperTip(this.ucAging1, null);
            resources.ApplyResources(this.ucPriceHistory1, "ucPriceHistory1");
            this.ucPriceHistory1.Name = "ucPriceHistory1";
            this.toolTipController1.SetSuperTip(this.ucPriceHistory1, null);
            resources.ApplyResources(this.ucStockImage1, "ucStockImage1");
            this.ucStockImage1.Name = "ucStockImage1";
            this.toolTipController1.SetSuperTip(this.ucStockImage1, null);
            resources.ApplyResources(this.ucPricing1, "ucPricing1");
            this.ucPricing1.Name = "ucPricing1";
            this.toolTipController1.SetSuperTip(this.ucPricing1, null);
            resources.ApplyResources(this.ucItemBatchBalance1, "ucItemBatchBalance1");
            this.ucItemBatchBalance1.Name = "ucItemBatchBalance1";
            this.toolTipController1.SetSuperTip(this.ucItemBatchBalance1, null);
            resources.ApplyResources(this.ucBackOrderByUOM1, "ucBackOrderByUOM1");
            this.ucBackOrderByUOM1.Name = "ucBackOrderByUOM1";
            this.toolTipController1.SetSuperTip(this.ucBackOrderByUOM1, null);
            resources.ApplyResources(this.ucItemReplacement1, "ucItemReplacement1");
            this.ucItemReplacement1.ItemCodeChangedEventHandle = null;
            this.ucItemReplacement1.Name = "ucItemReplacement1";
            this.toolTipController1.SetSuperTip(this.ucItemReplacement1, null);
            resources.ApplyResources(this.ucItemBatchBalanceByLocation1, "ucItemBatchBalanceByLocation1");
            this.ucItemBatchBalanceByLocation1.Name = "ucItemBatchBalanceByLocation1";
            this.toolTipController1.SetSuperTip(this.ucItemBatchBalanceByLocation1, null);
            resources.ApplyResources(this.ucUtdCost1, "ucUtdCost1");
            this.ucUtdCost1.Name = "ucUtdCost1";
            this.toolTipController1.SetSuperTip(this.ucUtdCost1, null);
            resources.ApplyResources(this.ucArApNote1, "ucArApNote1");
            this.ucArApNote1.Name = "ucArApNote1";
            this.toolTipController1.SetSuperTip(this.ucArApNote1, null);
            resources.ApplyResources(this.ucPurchasePriceHistory1, "ucPurchasePriceHistory1");
            this.ucPurchasePriceHistory1.Name = "ucPurchasePriceHistory1";
            this.toolTipController1.SetSuperTip(this.ucPurchasePriceHistory1, null);
            resources.ApplyResources(this.tabctrInquiry, "tabctrInquiry");
            this.tabctrInquiry.Name = "tabctrInquiry";
            this.tabctrInquiry.SelectedTabPage = this.tabStockBalance;
            this.tabctrInquiry.TabPages.AddRange(new XtraTabPage[] { this.tabPriceHistory, this.tabStockBalance, this.tabStockImage, this.tabAging, this.tabItemReplacement, this.tabUpToDateCost, this.tabAccountNote, this.tabPurchasePriceHistory });
            this.tabctrInquiry.SelectedPageChanged += new TabPageChangedEventHandler(this.tabctrInquiry_SelectedIndexChanged);
            this.tabStockBalance.Controls.Add(this.tabctrStockBalance);
            this.tabStockBalance.Name = "tabStockBalance";
            resources.ApplyResources(this.tabStockBalance, "tabStockBalance");
            resources.ApplyResources(this.tabctrStockBalance, "tabctrStockBalance");
            this.tabctrStockBalance.Name = "tabctrStockBalance";
            this.tabctrStockBalance.SelectedTabPage = this.tabStockLevel;
            this.tabctrStockBalance.TabPages.AddRange(new XtraTabPage[] { this.tabStockLevel, this.tabStockLevelByUOM, this.tabAvailableStock, this.tabAvailableStockInMultiUOM, this.tabItemBatchBalance, this.tabItemBatchBalanceByLocation });
            this.tabctrStockBalance.SelectedPageChanged += new TabPageChangedEventHandler(this.tabctrStockBalance_SelectedIndexChanged);
            this.tabStockLevel.Controls.Add(this.ucStockLevel1);
            this.tabStockLevel.Name = "tabStockLevel";
            resources.ApplyResources(this.tabStockLevel, "tabStockLevel");
            this.tabStockLevelByUOM.Controls.Add(this.ucStockLevelByUOM1);
            this.tabStockLevelByUOM.Name = "tabStockLevelByUOM";
            resources.ApplyResources(this.tabStockLevelByUOM, "tabStockLevelByUOM");
            this.tabAvailableStock.Controls.Add(this.ucBackOrderDetail1);
            this.tabAvailableStock.Name = "tabAvailableStock";
            resources.ApplyResources(this.tabAvailableStock, "tabAvailableStock");
            this.tabAvailableStockInMultiUOM.Controls.Add(this.ucBackOrderByUOM1);
            this.tabAvailableStockInMultiUOM.Name = "tabAvailableStockInMultiUOM";
            resources.ApplyResources(this.tabAvailableStockInMultiUOM, "tabAvailableStockInMultiUOM");
            this.tabItemBatchBalance.Controls.Add(this.ucItemBatchBalance1);
            this.tabItemBatchBalance.Name = "tabItemBatchBalance";
            resources.ApplyResources(this.tabItemBatchBalance, "tabItemBatchBalance");
            this.tabItemBatchBalanceByLocation.Controls.Add(this.ucItemBatchBalanceByLocation1);
            this.tabItemBatchBalanceByLocation.Name = "tabItemBatchBalanceByLocation";
            resources.ApplyResources(this.tabItemBatchBalanceByLocation, "tabItemBatchBalanceByLocation");
            this.tabPriceHistory.Controls.Add(this.ucPriceHistory1);
            this.tabPriceHistory.Name = "tabPriceHistory";
            resources.ApplyResources(this.tabPriceHistory, "tabPriceHistory");
            this.tabStockImage.Controls.Add(this.ucStockImage1);
            this.tabStockImage.Controls.Add(this.ucPricing1);
            this.tabStockImage.Name = "tabStockImage";
            resources.ApplyResources(this.tabStockImage, "tabStockImage");
            this.tabAging.Controls.Add(this.ucAging1);
            this.tabAging.Name = "tabAging";
            resources.ApplyResources(this.tabAging, "tabAging");
            this.tabItemReplacement.Controls.Add(this.ucItemReplacement1);
            this.tabItemReplacement.Name = "tabItemReplacement";
            resources.ApplyResources(this.tabItemReplacement, "tabItemReplacement");
            this.tabUpToDateCost.Controls.Add(this.ucUtdCost1);
            this.tabUpToDateCost.Name = "tabUpToDateCost";
            resources.ApplyResources(this.tabUpToDateCost, "tabUpToDateCost");
            this.tabAccountNote.Controls.Add(this.ucArApNote1);
            this.tabAccountNote.Name = "tabAccountNote";
            resources.ApplyResources(this.tabAccountNote, "tabAccountNote");
            this.tabPurchasePriceHistory.Controls.Add(this.ucPurchasePriceHistory1);
            this.tabPurchasePriceHistory.Name = "tabPurchasePriceHistory";
            resources.ApplyResources(this.tabPurchasePriceHistory, "tabPurchasePriceHistory");
            base.Controls.Add(this.pnMiddle);
            base.Name = "UCInquiry";
            resources.ApplyResources(this, "$this");
            this.toolTipController1.SetSuperTip(this, null);
            this.VisibleChanged += new EventHandler(this.UCInquiry_VisibleChanged);
            this.pnMiddle.EndInit();
            this.pnMiddle.ResumeLayout(false);
            this.tabctrInquiry.EndInit();
            this.tabctrInquiry.ResumeLayout(false);
            this.tabStockBalance.ResumeLayout(false);
            this.tabctrStockBalance.EndInit();
            this.tabctrStockBalance.ResumeLayout(false);
            this.tabStockLevel.ResumeLayout(false);
            this.tabStockLevelByUOM.ResumeLayout(false);
            this.tabAvailableStock.ResumeLayout(false);
            this.tabAvailableStockInMultiUOM.ResumeLayout(false);
            this.tabItemBatchBalance.ResumeLayout(false);
            this.tabItemBatchBalanceByLocation.ResumeLayout(false);
            this.tabPriceHistory.ResumeLayout(false);
            this.tabStockImage.ResumeLayout(false);
            this.tabAging.ResumeLayout(false);
            this.tabItemReplacement.ResumeLayout(false);
            this.tabUpToDateCost.ResumeLayout(false);
            this.tabAccountNote.ResumeLayout(false);
            this.tabPurchasePriceHistory.ResumeLayout(false);
            base.ResumeLayout(false);
        }

        /// <summary>
        /// The access-right listener calls this. BeginInvoke queues SetAccessRightFeature on the
        /// control's UI thread and returns at once, so tab visibility is only changed on that
        /// thread. It needs the control's window handle to exist.
        /// </summary>
        private void InvokeAccessRightFeature()
        {
            base.BeginInvoke(new MethodInvoker(this.SetAccessRightFeature));
        }

        /// <summary>
        /// The order of steps matters. Rights are applied once directly and then kept current
        /// through the listener. The script sees the tab control before any data loads. The flag is
        /// set just before Reload, because Reload does nothing while the flag is false.
        /// </summary>
        public void Initialize(DBSetting dbSetting, string itemCode, string UOM, string accNo, string branchCode, InquiryType inquiryType)
        {
            this.myDBSetting = dbSetting;
            this.myUserAuthentication = UserAuthentication.GetOrCreate(dbSetting);
            this.myInquiryType = inquiryType;
            // This selects tabPriceHistory, not the designer's tabStockBalance. The flag is still
            // false, so the SelectedPageChanged handler loads nothing here.
            this.tabctrInquiry.SelectedTabPageIndex = 0;
            this.myScriptObject = ScriptManager.CreateObject(dbSetting, "UCInquiry");
            this.SetAccessRightFeature();
            this.myAccessRightDelegate = new AccessRightListenerDelegate(this.InvokeAccessRightFeature);
            this.myUserAuthentication.AccessRight.AddListener(this.myAccessRightDelegate);
            // The multi-UOM and batch tabs are shown only when their modules are enabled. Access
            // rights do not change them.
            this.tabStockLevelByUOM.PageVisible = ModuleControl.GetOrCreate(this.myDBSetting).ModuleController.MultiUOM.Enable;
            this.tabAvailableStockInMultiUOM.PageVisible = ModuleControl.GetOrCreate(this.myDBSetting).ModuleController.MultiUOM.Enable;
            this.tabItemBatchBalance.PageVisible = ModuleControl.GetOrCreate(this.myDBSetting).ModuleController.BatchNo.Enable;
            this.tabItemBatchBalanceByLocation.PageVisible = ModuleControl.GetOrCreate(this.myDBSetting).ModuleController.BatchNo.Enable;
            // The script's OnInitialize receives the outer tab control, so it can change or add
            // tabs before the first load.
            UCInquiryInitializeEventArgs e = new UCInquiryInitializeEventArgs(this.tabctrInquiry);
            this.myScriptObject.RunMethod("OnInitialize", new Type[] { typeof(object), e.GetType() }, new object[] { this, e });
            this.myIsInitialize = true;
            // packageDocKey starts as null. If itemCode, UOM, accNo and branchCode are also null,
            // they equal the still-unset fields, so Reload returns before loading anything.
            this.Reload(itemCode, UOM, accNo, branchCode, null);
        }

        /// <summary>
        /// BeginUpdate/EndUpdate wrap all the visibility changes into one update, and the finally
        /// block ends the update even if a rights check throws. Each inquiry type controls its own
        /// set of tabs. Tabs a branch does not touch keep their current visibility.
        /// </summary>
        private void SetAccessRightFeature()
        {
            this.tabctrInquiry.BeginUpdate();
            try
            {
                if (this.myInquiryType == InquiryType.Sale)
                {
                    this.tabAging.PageVisible = this.myUserAuthentication.AccessRight.IsAccessible("INV_SALES_IINFO_AGING");
                    this.tabStockImage.PageVisible = this.myUserAuthentication.AccessRight.IsAccessible("INV_SALES_IINFO_ITEM_INFO");
                    this.tabPriceHistory.PageVisible = this.myUserAuthentication.AccessRight.IsAccessible("INV_SALES_IINFO_PRICE_HISTORY");
                    this.tabStockBalance.PageVisible = this.myUserAuthentication.AccessRight.IsAccessible("INV_SALES_IINFO_STOCK_BALANCE");
                    this.tabAccountNote.PageVisible = this.myUserAuthentication.AccessRight.IsAccessible("INV_SALES_IINFO_NOTE");
                    // The purchase price history tab needs the right, a non-Express edition, and
                    // either POS disabled or Stock enabled. For example, with POS enabled and
                    // Stock disabled the tab is hidden even when the right is granted.
                    this.tabPurchasePriceHistory.PageVisible = (this.myUserAuthentication.AccessRight.IsAccessible("INV_SALES_IINFO_PURCHASE_PRICE_HISTORY") && !ModuleControl.GetOrCreate(this.myDBSetting).ModuleController.ExpressEdition.Has) && (!ModuleControl.GetOrCreate(this.myDBSetting).ModuleController.POS.Enable || ModuleControl.GetOrCreate(this.myDBSetting).ModuleController.Stock.Enable);
                    this.tabAccountNote.Text = Localizer.GetString(UCInquiryStringId.DebtorNote);
                }
                else if (this.myInquiryType == InquiryType.Purchase)
                {
                    this.tabAging.PageVisible = this.myUserAuthentication.AccessRight.IsAccessible("INV_PURCHASE_IINFO_AGING");
                    this.tabStockImage.PageVisible = this.myUserAuthentication.AccessRight.IsAccessible("INV_PURCHASE_IINFO_ITEM_INFO");
                    this.tabPriceHistory.PageVisible = this.myUserAuthentication.AccessRight.IsAccessible("INV_PURCHASE_IINFO_PRICE_HISTORY");
                    this.tabStockBalance.PageVisible = this.myUserAuthentication.AccessRight.IsAccessible("INV_PURCHASE_IINFO_STOCK_BALANCE");
                    this.tabAccountNote.PageVisible = this.myUserAuthentication.AccessRight.IsAccessible("INV_PURCHASE_IINFO_NOTE");
                    this.tabPurchasePriceHistory.PageVisible = false;
                    // For purchases the note tab is relabelled as the creditor note. For sales it
                    // is labelled as the debtor note.
                    this.tabAccountNote.Text = Localizer.GetString(UCInquiryStringId.CreditorNote);
                }
                else if (this.myInquiryType == InquiryType.Stock)
                {
                    // The Stock type sets only item info and stock balance from rights. Aging and
                    // price history keep whatever visibility they already had.
                    this.tabStockImage.PageVisible = this.myUserAuthentication.AccessRight.IsAccessible("STK_IINFO_ITEM_INFO");
                    this.tabStockBalance.PageVisible = this.myUserAuthentication.AccessRight.IsAccessible("STK_IINFO_STOCK_BALANCE");
                    this.tabAccountNote.PageVisible = false;
                    this.tabPurchasePriceHistory.PageVisible = false;
                }
                // This applies to every inquiry type. The item replacement tab is never changed by
                // this method.
                this.tabUpToDateCost.PageVisible = this.myUserAuthentication.AccessRight.IsAccessible("SYS_BHV_VIEW_COST");
            }
            finally
            {
                this.tabctrInquiry.EndUpdate();
            }
        }

        /// <summary>
        /// Shows the info form modally with the current keys. The using block disposes it after the
        /// dialog closes.
        /// </summary>
        private void sbtnInfo_Click(object sender, EventArgs e)
        {
            using (FormInfo info = new FormInfo())
            {
                info.Initialize(this.myDBSetting, this.myItemCode, this.myUOM, this.myAccNo, this.myBranchCode);
                info.ShowInTaskbar = false;
                info.ShowDialog(this);
            }
        }

        /// <summary>
        /// Blanks the filters of each child control (ucItemReplacement1 is not among them), then
        /// reloads the selected outer tab. The handler ignores its sender and args, so null is
        /// accepted.
        /// </summary>
        private void sbtnRefresh_Click(object sender, EventArgs e)
        {
            this.ucAging1.SetFilterToBlank();
            this.ucBackOrderDetail1.SetFilterToBlank();
            this.ucPriceHistory1.SetFilterToBlank();
            this.ucPurchasePriceHistory1.SetFilterToBlank();
            this.ucPricing1.SetFilterToBlank();
            this.ucStockImage1.SetFilterToBlank();
            this.ucStockLevel1.SetFilterToBlank();
            this.ucStockLevelByUOM1.SetFilterToBlank();
            this.ucBackOrderByUOM1.SetFilterToBlank();
            this.ucItemBatchBalance1.SetFilterToBlank();
            this.ucItemBatchBalanceByLocation1.SetFilterToBlank();
            this.ucUtdCost1.SetFilterToBlank();
            this.ucArApNote1.SetFilterToBlank();
            this.tabctrInquiry_SelectedIndexChanged(null, null);
        }

        /// <summary>
        /// Does nothing until Initialize has run. It raises the script's "OnReload" with the
        /// current keys before loading the child for the selected tab. A tab with no branch here,
        /// such as a UDF page, loads nothing and leaves the info tooltip unchanged.
        /// </summary>
        private void tabctrInquiry_SelectedIndexChanged(object sender, TabPageChangedEventArgs e)
        {
            if (this.IsInitialize)
            {
                UCInquiryReloadEventArgs args = new UCInquiryReloadEventArgs(this.tabctrInquiry, this.myItemCode, this.myUOM, this.myAccNo, this.myBranchCode, this.myPackageDocKey);
                this.myScriptObject.RunMethod("OnReload", new Type[] { typeof(object), args.GetType() }, new object[] { this, args });
                if (this.tabctrInquiry.SelectedTabPage == this.tabStockBalance)
                {
                    // For the stock balance tab, the work is handed to the nested handler, which
                    // picks the child from the inner tab's selection.
                    this.tabctrStockBalance_SelectedIndexChanged(this.tabctrStockBalance, new TabPageChangedEventArgs(null, null));
                }
                else if (this.tabctrInquiry.SelectedTabPage == this.tabPriceHistory)
                {
                    // The first visit calls Initialize with the database setting. Later visits
                    // call Reload with the latest keys, so a child is queried only when its tab is
                    // actually shown.
                    if (!this.ucPriceHistory1.IsInitialize)
                    {
                        this.ucPriceHistory1.Initialize(this.myDBSetting, this.myItemCode, this.myAccNo, this.myBranchCode);
                    }
                    else
                    {
                        this.ucPriceHistory1.Reload(this.myItemCode, this.myAccNo, this.myBranchCode, "", this.myPackageDocKey);
                    }
                    // The price history tabs replace the info tooltip only when their text is
                    // non-empty, so an empty result keeps the previous tab's tooltip. The other
                    // tabs always overwrite it.
                    if (this.ucPriceHistory1.ToolTipInfo.Length != 0)
                    {
                        this.sbtnInfo.ToolTip = this.ucPriceHistory1.ToolTipInfo;
                    }
                }
                else if (this.tabctrInquiry.SelectedTabPage == this.tabPurchasePriceHistory)
                {
                    if (!this.ucPurchasePriceHistory1.IsInitialize)
                    {
                        this.ucPurchasePriceHistory1.Initialize(this.myDBSetting, this.myItemCode, this.myBranchCode);
                    }
                    else
                    {
                        this.ucPurchasePriceHistory1.Reload(this.myItemCode, this.myBranchCode, "", this.myPackageDocKey);
                    }
                    if (this.ucPurchasePriceHistory1.ToolTipInfo.Length != 0)
                    {
                        this.sbtnInfo.ToolTip = this.ucPurchasePriceHistory1.ToolTipInfo;
                    }
                }
                else if (this.tabctrInquiry.SelectedTabPage == this.tabAging)
                {
                    if (!this.ucAging1.IsInitialize)
                    {
                        this.ucAging1.Initialize(this.myDBSetting, this.myAccNo);
                    }
                    else
                    {
                        this.ucAging1.Reload(this.myAccNo);
                    }
                    this.sbtnInfo.ToolTip = this.ucAging1.ToolTipInfo;
                }
                else if (this.tabctrInquiry.SelectedTabPage == this.tabStockImage)
                {
                    // Both controls on this tab are loaded. The tooltip comes from ucStockImage1
                    // only.
                    if (!this.ucPricing1.IsInitialize)
                    {
                        this.ucPricing1.Initialize(this.myDBSetting, this.myItemCode, this.myUOM, this.myAccNo);
                    }
                    else
                    {
                        this.ucPricing1.Reload(this.myItemCode, this.myUOM, this.myAccNo);
                    }
                    if (!this.ucStockImage1.IsInitialize)
                    {
                        this.ucStockImage1.Initialize(this.myDBSetting, this.myItemCode, this.myUOM, this.myAccNo, this.myInquiryType);
                    }
                    else
                    {
                        this.ucStockImage1.Reload(this.myItemCode, this.myUOM, this.myAccNo);
                    }
                    this.sbtnInfo.ToolTip = this.ucStockImage1.ToolTipInfo;
                }
                else if (this.tabctrInquiry.SelectedTabPage == this.tabItemReplacement)
                {
                    if (!this.ucItemReplacement1.IsInitialize)
                    {
                        this.ucItemReplacement1.Initialize(this.myDBSetting, this.myItemCode);
                    }
                    else
                    {
                        this.ucItemReplacement1.Reload(this.myItemCode);
                    }
                    this.sbtnInfo.ToolTip = this.ucItemReplacement1.ToolTipInfo;
                }
                else if (this.tabctrInquiry.SelectedTabPage == this.tabUpToDateCost)
                {
                    if (!this.ucUtdCost1.IsInitialize)
                    {
                        this.ucUtdCost1.Initialize(this.myDBSetting, this.myItemCode, this.myUOM);
                    }
                    else
                    {
                        this.ucUtdCost1.Reload(this.myItemCode, this.myUOM);
                    }
                    this.sbtnInfo.ToolTip = this.ucUtdCost1.ToolTipInfo;
                }
                else if (this.tabctrInquiry.SelectedTabPage == this.tabAccountNote)
                {
                    if (!this.ucArApNote1.IsInitialize)
                    {
                        this.ucArApNote1.Initialize(this.myDBSetting, this.myAccNo);
                    }
                    else
                    {
                        this.ucArApNote1.Reload(this.myAccNo);
                    }
                    this.sbtnInfo.ToolTip = this.ucArApNote1.ToolTipInfo;
                }
            }
        }

        /// <summary>
        /// Called by the outer handler and directly by the inner tab's SelectedPageChanged event.
        /// Unlike the outer handler, it does not check IsInitialize itself.
        /// </summary>
        private void tabctrStockBalance_SelectedIndexChanged(object sender, TabPageChangedEventArgs e)
        {
            if (this.tabctrStockBalance.SelectedTabPage == this.tabStockLevel)
            {
                if (!this.ucStockLevel1.IsInitialize)
                {
                    this.ucStockLevel1.Initialize(this.myDBSetting, this.myItemCode, this.myUOM);
                }
                else
                {
                    this.ucStockLevel1.Reload(this.myItemCode, this.myUOM);
                }
                this.sbtnInfo.ToolTip = this.ucStockLevel1.ToolTipInfo;
            }
            else if (this.tabctrStockBalance.SelectedTabPage == this.tabAvailableStock)
            {
                if (!this.ucBackOrderDetail1.IsInitialize)
                {
                    this.ucBackOrderDetail1.Initialize(this.myDBSetting, this.myItemCode, this.myUOM);
                }
                else
                {
                    this.ucBackOrderDetail1.Reload(this.myItemCode, this.myUOM);
                }
                this.sbtnInfo.ToolTip = this.ucBackOrderDetail1.ToolTipInfo;
            }
            else if (this.tabctrStockBalance.SelectedTabPage == this.tabStockLevelByUOM)
            {
                // The UOM views receive only the item code, not the current UOM.
                if (!this.ucStockLevelByUOM1.IsInitialize)
                {
                    this.ucStockLevelByUOM1.Initialize(this.myDBSetting, this.myItemCode);
                }
                else
                {
                    this.ucStockLevelByUOM1.Reload(this.myItemCode);
                }
                this.sbtnInfo.ToolTip = this.ucStockLevelByUOM1.ToolTipInfo;
            }
            else if (this.tabctrStockBalance.SelectedTabPage == this.tabAvailableStockInMultiUOM)
            {
                if (!this.ucBackOrderByUOM1.IsInitialize)
                {
                    this.ucBackOrderByUOM1.Initialize(this.myDBSetting, this.myItemCode);
                }
                else
                {
                    this.ucBackOrderByUOM1.Reload(this.myItemCode);
                }
                this.sbtnInfo.ToolTip = this.ucBackOrderByUOM1.ToolTipInfo;
            }
            else if (this.tabctrStockBalance.SelectedTabPage == this.tabItemBatchBalance)
            {
                if (!this.ucItemBatchBalance1.IsInitialize)
                {
                    this.ucItemBatchBalance1.Initialize(this.myDBSetting, this.myItemCode);
                }
                else
                {
                    this.ucItemBatchBalance1.Reload(this.myItemCode);
                }
                this.sbtnInfo.ToolTip = this.ucItemBatchBalance1.ToolTipInfo;
            }
            else
            {
                if (!this.ucItemBatchBalanceByLocation1.IsInitialize)
                {
                    this.ucItemBatchBalanceByLocation1.Initialize(this.myDBSetting, this.myItemCode);
                }
                else
                {
                    this.ucItemBatchBalanceByLocation1.Reload(this.myItemCode);
                }
                this.sbtnInfo.ToolTip = this.ucItemBatchBalanceByLocation1.ToolTipInfo;
            }
        }

        /// <summary>
        /// Reload skips loading while the control is hidden. Showing the control loads the selected
        /// tab here, and it does so on every show, even if the keys have not changed.
        /// </summary>
        private void UCInquiry_VisibleChanged(object sender, EventArgs e)
        {
            if (this.IsInitialize && base.Visible)
            {
                this.tabctrInquiry_SelectedIndexChanged(this.tabctrInquiry, new TabPageChangedEventArgs(null, null));
            }
        }

        /// <summary>
        /// True once Initialize has run. It never returns to false.
        /// </summary>
        public bool IsInitialize
        {
            get
            {
                return this.myIsInitialize;
            }
        }

        /// <summary>
        /// Passes through to the item replacement control's handler, which InitializeComponent sets
        /// to null.
        /// </summary>
        public UCItemReplacement.ItemCodeChanged ItemCodeChangeEventHandle
        {
            get
            {
                return this.ucItemReplacement1.ItemCodeChangedEventHandle;
            }
            set
            {
                this.ucItemReplacement1.ItemCodeChangedEventHandle = value;
            }
        }

        /// <summary>
        /// Rebuilds the UDF tabs from the item row and locks them. Loading is skipped when none of
        /// the five keys changed, and deferred while the control is hidden.
        /// </summary>
        public void Reload(string itemCode, string UOM, string accNo, string branchCode, object packageDocKey)
        {
            if (!this.IsInitialize)
            {
                return;
            }
            // If a page named "UDF_Page1" is selected, its index is remembered so that the
            // selection survives the rebuild. For example, if it is at index 8, index 8 is
            // selected again afterwards. Index 0 is never restored because of the num > 0 test.
            int num = -1;
            UDFUtil util = new UDFUtil(this.myDBSetting);
            if (this.tabctrInquiry.SelectedTabPage.Name == "UDF_Page1")
            {
                num = this.tabctrInquiry.SelectedTabPageIndex;
            }
            util.SetupTabControl(this.tabctrInquiry, "Item", this.myDBSetting.GetDataTable("Select * From Item Where ItemCode=?", true, new object[] { itemCode }));
            if (num > 0)
            {
                this.tabctrInquiry.SelectedTabPageIndex = num;
            }
            // This runs on every Reload, including calls whose keys are unchanged. It passes only
            // the outer tab control's children, so the two buttons in pnMiddle are not reached.
            if (this.tabctrInquiry.TabPages[this.tabctrInquiry.TabPages.Count - 1].Name == "UDF_Page1")
            {
                this.DisableControls(this.tabctrInquiry.Controls);
            }
            // Strings compare by value, but packageDocKey is an object, so == compares references.
            // A newly boxed value equal to the stored one still counts as a change.
            if ((itemCode == this.myItemCode) && (UOM == this.myUOM) && (accNo == this.myAccNo) && (branchCode == this.myBranchCode) && (packageDocKey == this.myPackageDocKey))
            {
                return;
            }
            this.myItemCode = itemCode;
            this.myUOM = UOM;
            this.myAccNo = accNo;
            this.myBranchCode = branchCode;
            this.myPackageDocKey = packageDocKey;
            // The new keys are already stored, so UCInquiry_VisibleChanged loads them when the
            // control is shown.
            if (!base.Visible)
            {
                return;
            }
            this.tabctrInquiry_SelectedIndexChanged(this.tabctrInquiry, new TabPageChangedEventArgs(null, null));
        }

        /// <summary>
        /// This is passed to the price history reloads and to the script's OnReload arguments.
        /// </summary>
        private object myPackageDocKey;
        private DBSetting myDBSetting;
        private bool myIsInitialize;
        private string myItemCode;
        private string myUOM;
        private string myAccNo;
        private string myBranchCode;
        private InquiryType myInquiryType;
        /// <summary>
        /// Kept so that Dispose can remove the same delegate instance that Initialize added.
        /// </summary>
        private AccessRightListenerDelegate myAccessRightDelegate;
        private ScriptObject myScriptObject;
        protected UserAuthentication myUserAuthentication;
        /// <summary>
        /// Owns the tooltip controller, ucBackOrderDetail1 and ucArApNote1, which were built with
        /// it. Dispose disposes them when disposing is true.
        /// </summary>
        private IContainer components;
    }
}
