/*
 * Shows stock inquiry details for one item, UOM, account and branch in a two-level tab layout, and
 * loads each child view only when its tab is the one shown. Initialize stores the settings,
 * applies tab visibility from access rights and enabled modules, runs the script hook OnInitialize
 * and then calls Reload. Reload caches the four keys. When they change and the control is visible,
 * it goes through tabctrInquiry_SelectedIndexChanged, which runs the script hook OnReload and then
 * either passes to tabctrStockBalance_SelectedIndexChanged or loads the pricing and image pair.
 * Each child view is initialized the first time it is shown and reloaded after that, and
 * sbtnInfo's tooltip follows whichever view was loaded last.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using CYDETOR.Data;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.Scripting;
using CYDETOR.TelroNex.LicenseControl;
using DevExpress.Utils;
using DevExpress.XtraTab;
using DevExpress.XtraEditors;

namespace CYDETOR.TelroNex.Inquiry.UserControls
{
    public class UCInquiryStock : DevExpress.XtraEditors.XtraUserControl
    {
        private CYDETOR.Data.DBSetting myDBSetting;
        /// <summary>
        /// Stays false until Initialize has stored the settings; Reload and the tab handler return
        /// early while it is false.
        /// </summary>
        private bool myIsInitialize;
        /// <summary>
        /// These four keys are the last values Reload accepted; Reload compares against them to
        /// skip loading when nothing has changed.
        /// </summary>
        private string myItemCode;
        private string myUOM;
        private string myAccNo;
        private string myBranchCode;
        private InquiryType myInquiryType;
        /// <summary>
        /// Kept so that Dispose can remove the same delegate instance that Initialize registered.
        /// </summary>
        private CYDETOR.TelroNex.Authentication.AccessRightListenerDelegate myAccessRightDelegate;
        private CYDETOR.TelroNex.Scripting.ScriptObject myScriptObject;
        protected CYDETOR.TelroNex.Authentication.UserAuthentication myUserAuthentication;

        private IContainer components;
        private UCItemBatchBalance ucItemBatchBalance1;
        private UCPricing ucPricing1;
        private UCStockImage ucStockImage1;
        private CYDETOR.TelroNex.Stock.StockLevel.UCBackOrderByUOM ucBackOrderByUOM1;
        private CYDETOR.TelroNex.Stock.StockLevel.UCBackOrderDetail ucBackOrderDetail1;
        private CYDETOR.TelroNex.Stock.StockLevel.UCStockLevel ucStockLevel1;
        private CYDETOR.TelroNex.Stock.StockLevel.UCStockLevelByUOM ucStockLevelByUOM1;
        private ToolTipController toolTipController1;
        private PanelControl pnMiddle;
        private SimpleButton sbtnInfo;
        private SimpleButton sbtnRefresh;
        private XtraTabControl tabctrInquiry;
        private XtraTabControl tabctrStockBalance;
        private XtraTabPage tabAvailableStock;
        private XtraTabPage tabAvailableStockInMultiUOM;
        private XtraTabPage tabItemBatchBalance;
        private XtraTabPage tabItemBatchBalanceByLocation;
        private XtraTabPage tabStockBalance;
        private XtraTabPage tabStockImage;
        private XtraTabPage tabStockLevel;
        private XtraTabPage tabStockLevelByUOM;
        private UCItemBatchBalanceByLocation ucItemBatchBalanceByLocation1;

        /// <summary>
        /// The control does nothing useful until Initialize is called, because every load path
        /// checks IsInitialize first.
        /// </summary>
        public UCInquiryStock()
        {
            InitializeComponent();

            this.myIsInitialize = false;
        }

        private void InvokeAccessRightFeature()
        {
            // BeginInvoke queues the update on the control's UI thread instead of running it
            // inline, whichever thread raises the access-right listener.
            this.BeginInvoke(new MethodInvoker(SetAccessRightFeature));
        }

        private void SetAccessRightFeature()
        {
            tabctrInquiry.BeginUpdate();
            // EndUpdate sits in finally so the tab control is unlocked even if an access check
            // throws.
            try
            {
                // For any other InquiryType, both tabs keep their current visibility.
                if (myInquiryType == InquiryType.Sales)
                {
                    tabStockImage.PageVisible = this.myUserAuthentication.AccessRight.IsAccessible("INV_SALES_IINFO_ITEM_INFO");
                    tabStockBalance.PageVisible = this.myUserAuthentication.AccessRight.IsAccessible("INV_SALES_IINFO_STOCK_BALANCE");
                }
                else if (myInquiryType == InquiryType.Purchase)
                {
                    tabStockImage.PageVisible = this.myUserAuthentication.AccessRight.IsAccessible("INV_PURCHASE_IINFO_ITEM_INFO");
                    tabStockBalance.PageVisible = this.myUserAuthentication.AccessRight.IsAccessible("INV_PURCHASE_IINFO_STOCK_BALANCE");
                }
                else if (myInquiryType == InquiryType.Stock)
                {
                    tabStockImage.PageVisible = this.myUserAuthentication.AccessRight.IsAccessible("STK_IINFO_ITEM_INFO");
                    tabStockBalance.PageVisible = this.myUserAuthentication.AccessRight.IsAccessible("STK_IINFO_STOCK_BALANCE");
                }
            }
            finally
            {
                tabctrInquiry.EndUpdate();
            }
        }

        public void Initialize(CYDETOR.Data.DBSetting dbSetting, string itemCode, string UOM, string accNo, string branchCode, InquiryType inquiryType)
        {
            this.myDBSetting = dbSetting;
            // This must be assigned before SetAccessRightFeature runs below, which reads it.
            this.myUserAuthentication = UserAuthentication.GetOrCreate(dbSetting);
            this.myInquiryType = inquiryType;
            this.myScriptObject = ScriptManager.CreateObject(dbSetting, "UCInquiryStock");
            this.SetAccessRightFeature();
            // Each later access-right change reapplies tab visibility through the UI-thread queue.
            this.myAccessRightDelegate = delegate() { this.InvokeAccessRightFeature(); };
            this.myUserAuthentication.AccessRight.AddListener(myAccessRightDelegate);

            // Module flags hide the UOM and batch sub-tabs; the main-tab visibility set above
            // comes from access rights.
            this.tabStockLevelByUOM.PageVisible = ModuleControl.GetOrCreate(this.myDBSetting).ModuleController.MultiUOM.Enable;
            this.tabAvailableStockInMultiUOM.PageVisible = ModuleControl.GetOrCreate(this.myDBSetting).ModuleController.MultiUOM.Enable;
            this.tabItemBatchBalance.PageVisible = ModuleControl.GetOrCreate(this.myDBSetting).ModuleController.BatchNo.Enable;
            this.tabItemBatchBalanceByLocation.PageVisible = ModuleControl.GetOrCreate(this.myDBSetting).ModuleController.BatchNo.Enable;

            UCInquiryInitializeEventArgs e = new UCInquiryInitializeEventArgs(this.tabctrInquiry);
            // The Type array gives the parameter types that match the argument array. A script
            // receives the tab control and can adjust pages before the first load.
            this.myScriptObject.RunMethod("OnInitialize", new Type[] { typeof(object), e.GetType() }, new object[] { this, e });

            // This is set before Reload because Reload returns immediately while it is false.
            this.myIsInitialize = true;
            // The cached keys start as null, so any non-null argument counts as a change. If all
            // four arguments are null, Reload sees no change and loads nothing until the values
            // differ, the refresh button is clicked or the visibility changes.
            this.Reload(itemCode, UOM, accNo, branchCode);
        }

        public bool IsInitialize
        {
            get
            {
                return this.myIsInitialize;
            }
        }

        public void Reload(string itemCode, string UOM, string accNo, string branchCode)
        {
            if (!this.IsInitialize) return;
            // Example: calling Reload("A", "PCS", x, y) twice runs the second call as a no-op.
            // sbtnRefresh gets around this by calling the tab handler directly.
            if (itemCode == this.myItemCode && UOM == this.myUOM && accNo == this.myAccNo && branchCode == this.myBranchCode) return;
            this.myItemCode = itemCode; this.myUOM = UOM; this.myAccNo = accNo; this.myBranchCode = branchCode;

            // The keys are stored even when the control is hidden; the VisibleChanged handler
            // loads them once it is shown again.
            if (!this.Visible) return;

            // Calling the handler directly with empty event args reloads whichever main tab is
            // currently selected.
            tabctrInquiry_SelectedIndexChanged(tabctrInquiry, new DevExpress.XtraTab.TabPageChangedEventArgs(null, null));
        }

        private void tabctrInquiry_SelectedIndexChanged(object sender, DevExpress.XtraTab.TabPageChangedEventArgs e)
        {
            if (!this.IsInitialize) return;

            // The last argument is passed as null here.
            UCInquiryReloadEventArgs event2 = new UCInquiryReloadEventArgs(this.tabctrInquiry, this.myItemCode, this.myUOM, this.myAccNo, this.myBranchCode, null);
            this.myScriptObject.RunMethod("OnReload", new Type[] { typeof(object), event2.GetType() }, new object[] { this, event2 });
            // The stock balance page delegates to its inner tab control. Every other main page is
            // treated as the page that holds both pricing and image.
            if (this.tabctrInquiry.SelectedTabPage == this.tabStockBalance)
            {
                this.tabctrStockBalance_SelectedIndexChanged(this.tabctrStockBalance, new DevExpress.XtraTab.TabPageChangedEventArgs(null, null));
            }
            else
            {
                // The first showing calls Initialize, which needs the DB setting; later showings
                // only pass the new keys to Reload.
                if (!this.ucPricing1.IsInitialize)
                {
                    // accNo is passed to pricing, but branchCode is used only in the script hooks
                    // and FormInfo.
                    this.ucPricing1.Initialize(this.myDBSetting, this.myItemCode, this.myUOM, this.myAccNo);
                }
                else
                {
                    this.ucPricing1.Reload(this.myItemCode, this.myUOM, this.myAccNo);
                }
                if (!this.ucStockImage1.IsInitialize)
                {
                    this.ucStockImage1.Initialize(this.myDBSetting, this.myItemCode, this.myUOM, this.myAccNo, myInquiryType);
                }
                else
                {
                    this.ucStockImage1.Reload(this.myItemCode, this.myUOM, this.myAccNo);
                }
                // The info button's tooltip describes the view just loaded, so it changes with
                // each tab switch.
                this.sbtnInfo.ToolTip = ucStockImage1.ToolTipInfo;
            }
        }

        /// <summary>
        /// This is reached either directly when the sub-tab changes, or from
        /// tabctrInquiry_SelectedIndexChanged after that handler's IsInitialize check.
        /// </summary>
        private void tabctrStockBalance_SelectedIndexChanged(object sender, DevExpress.XtraTab.TabPageChangedEventArgs e)
        {
            if (this.tabctrStockBalance.SelectedTabPage == this.tabStockLevel)
            {
                if (!this.ucStockLevel1.IsInitialize)
                {
                    // Stock level is the only sub-view that receives the UOM; the per-UOM and
                    // batch views receive only the item code.
                    this.ucStockLevel1.Initialize(this.myDBSetting, this.myItemCode, this.myUOM);
                }
                else
                {
                    this.ucStockLevel1.Reload(this.myItemCode, this.myUOM);
                }
                this.sbtnInfo.ToolTip = ucStockLevel1.ToolTipInfo;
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
                this.sbtnInfo.ToolTip = ucBackOrderDetail1.ToolTipInfo;
            }
            else if (this.tabctrStockBalance.SelectedTabPage == this.tabStockLevelByUOM)
            {
                if (!this.ucStockLevelByUOM1.IsInitialize)
                {
                    this.ucStockLevelByUOM1.Initialize(this.myDBSetting, this.myItemCode);
                }
                else
                {
                    this.ucStockLevelByUOM1.Reload(this.myItemCode);
                }
                this.sbtnInfo.ToolTip = ucStockLevelByUOM1.ToolTipInfo;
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
                this.sbtnInfo.ToolTip = ucBackOrderByUOM1.ToolTipInfo;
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
                this.sbtnInfo.ToolTip = ucItemBatchBalance1.ToolTipInfo;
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
                this.sbtnInfo.ToolTip = ucItemBatchBalanceByLocation1.ToolTipInfo;
            }
        }

        private void sbtnInfo_Click(object sender, EventArgs e)
        {
            // The using block disposes the dialog as soon as ShowDialog returns.
            using (FormInfo frmInfo = new FormInfo())
            {
                frmInfo.Initialize(this.myDBSetting, this.myItemCode, this.myUOM, this.myAccNo, this.myBranchCode);
                frmInfo.ShowInTaskbar = false;
                // Passing this sets the owner, so the modal dialog stays above the inquiry's
                // window.
                frmInfo.ShowDialog(this);
            }
        }

        private void sbtnRefresh_Click(object sender, EventArgs e)
        {
            // Filters are cleared on these views whether or not each one has been initialized yet.
            ucBackOrderDetail1.SetFilterToBlank();
            ucPricing1.SetFilterToBlank();
            ucStockImage1.SetFilterToBlank();
            ucStockLevel1.SetFilterToBlank();
            ucStockLevelByUOM1.SetFilterToBlank();
            ucItemBatchBalance1.SetFilterToBlank();
            ucItemBatchBalanceByLocation1.SetFilterToBlank();

            // This calls the tab handler directly, skipping Reload's unchanged-keys check, so the
            // same item is queried again. The handler ignores the null sender and event args.
            this.tabctrInquiry_SelectedIndexChanged(null, null);
        }

        /// <summary>
        /// InitializeComponent attaches this handler to tabctrInquiry.VisibleChanged, but it checks
        /// the visibility of this control itself.
        /// </summary>
        private void UCInquiryStock_VisibleChanged(object sender, EventArgs e)
        {
            if (IsInitialize && this.Visible)
            {
                tabctrInquiry_SelectedIndexChanged(tabctrInquiry, new DevExpress.XtraTab.TabPageChangedEventArgs(null, null));
            }
        }

        protected override void Dispose(bool disposing)
        {
            // The delegate is null when Initialize never ran, so nothing is removed in that case.
            if (this.myAccessRightDelegate != null)
            {
                // This runs whatever the value of disposing is, so the authentication object does
                // not keep calling back into a disposed control.
                UserAuthentication.GetOrCreate(this.myDBSetting).AccessRight.RemoveListener(this.myAccessRightDelegate);
            }
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The main tabs start on tabStockBalance and the sub-tabs on tabStockLevel, so the first
        /// load shows stock level. tabStockImage hosts both the image and pricing views, which is
        /// why they always load together.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UCInquiryStock));
            this.pnMiddle = new DevExpress.XtraEditors.PanelControl();
            this.sbtnRefresh = new DevExpress.XtraEditors.SimpleButton();
            this.sbtnInfo = new DevExpress.XtraEditors.SimpleButton();
            this.toolTipController1 = new DevExpress.Utils.ToolTipController();
            this.ucStockLevel1 = new CYDETOR.TelroNex.Stock.StockLevel.UCStockLevel();
            this.ucStockLevelByUOM1 = new CYDETOR.TelroNex.Stock.StockLevel.UCStockLevelByUOM();
            this.ucBackOrderDetail1 = new CYDETOR.TelroNex.Stock.StockLevel.UCBackOrderDetail(this.components);
            this.ucStockImage1 = new CYDETOR.TelroNex.Inquiry.UserControls.UCStockImage();
            this.ucPricing1 = new CYDETOR.TelroNex.Inquiry.UserControls.UCPricing();
            this.ucItemBatchBalance1 = new CYDETOR.TelroNex.Inquiry.UserControls.UCItemBatchBalance();
            this.ucBackOrderByUOM1 = new CYDETOR.TelroNex.Stock.StockLevel.UCBackOrderByUOM();
            this.ucItemBatchBalanceByLocation1 = new CYDETOR.TelroNex.Inquiry.UserControls.UCItemBatchBalanceByLocation();
            this.tabctrInquiry = new DevExpress.XtraTab.XtraTabControl();
            this.tabStockBalance = new DevExpress.XtraTab.XtraTabPage();
            this.tabctrStockBalance = new DevExpress.XtraTab.XtraTabControl();
            this.tabStockLevel = new DevExpress.XtraTab.XtraTabPage();
            this.tabStockLevelByUOM = new DevExpress.XtraTab.XtraTabPage();
            this.tabAvailableStock = new DevExpress.XtraTab.XtraTabPage();
            this.tabAvailableStockInMultiUOM = new DevExpress.XtraTab.XtraTabPage();
            this.tabItemBatchBalance = new DevExpress.XtraTab.XtraTabPage();
            this.tabItemBatchBalanceByLocation = new DevExpress.XtraTab.XtraTabPage();
            this.tabStockImage = new DevExpress.XtraTab.XtraTabPage();
            ((System.ComponentModel.ISupportInitialize)(this.pnMiddle)).BeginInit();
            this.pnMiddle.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tabctrInquiry)).BeginInit();
            this.tabctrInquiry.SuspendLayout();
            this.tabStockBalance.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tabctrStockBalance)).BeginInit();
            this.tabctrStockBalance.SuspendLayout();
            this.tabStockLevel.SuspendLayout();
            this.tabStockLevelByUOM.SuspendLayout();
            this.tabAvailableStock.SuspendLayout();
            this.tabAvailableStockInMultiUOM.SuspendLayout();
            this.tabItemBatchBalance.SuspendLayout();
            this.tabItemBatchBalanceByLocation.SuspendLayout();
            this.tabStockImage.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnMiddle
            // 
            resources.ApplyResources(this.pnMiddle, "pnMiddle");
            this.pnMiddle.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnMiddle.Controls.Add(this.sbtnRefresh);
            this.pnMiddle.Controls.Add(this.sbtnInfo);
            this.pnMiddle.Controls.Add(this.tabctrInquiry);
            this.pnMiddle.Name = "pnMiddle";
            this.toolTipController1.SetSuperTip(this.pnMiddle, ((DevExpress.Utils.SuperToolTip)(resources.GetObject("pnMiddle.SuperTip"))));
            this.toolTipController1.SetTitle(this.pnMiddle, resources.GetString("pnMiddle.Title"));
            this.toolTipController1.SetToolTip(this.pnMiddle, resources.GetString("pnMiddle.ToolTip"));
            this.toolTipController1.SetToolTipIconType(this.pnMiddle, ((DevExpress.Utils.ToolTipIconType)(resources.GetObject("pnMiddle.ToolTipIconType"))));
            // 
            // sbtnRefresh
            // 
            resources.ApplyResources(this.sbtnRefresh, "sbtnRefresh");
            this.sbtnRefresh.Appearance.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.sbtnRefresh.Appearance.Options.UseFont = true;
            this.sbtnRefresh.Name = "sbtnRefresh";
            this.sbtnRefresh.TabStop = false;
            this.sbtnRefresh.Click += new System.EventHandler(this.sbtnRefresh_Click);
            // 
            // sbtnInfo
            // 
            resources.ApplyResources(this.sbtnInfo, "sbtnInfo");
            this.sbtnInfo.Appearance.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.sbtnInfo.Appearance.Options.UseFont = true;
            this.sbtnInfo.Name = "sbtnInfo";
            this.sbtnInfo.TabStop = false;
            this.sbtnInfo.ToolTipController = this.toolTipController1;
            this.sbtnInfo.Click += new System.EventHandler(this.sbtnInfo_Click);
            // 
            // toolTipController1
            // 
            this.toolTipController1.AutoPopDelay = 2500;
            this.toolTipController1.InitialDelay = 1;
            // 
            // ucStockLevel1
            // 
            resources.ApplyResources(this.ucStockLevel1, "ucStockLevel1");
            this.ucStockLevel1.Name = "ucStockLevel1";
            this.toolTipController1.SetSuperTip(this.ucStockLevel1, ((DevExpress.Utils.SuperToolTip)(resources.GetObject("ucStockLevel1.SuperTip"))));
            this.toolTipController1.SetTitle(this.ucStockLevel1, resources.GetString("ucStockLevel1.Title"));
            this.toolTipController1.SetToolTip(this.ucStockLevel1, resources.GetString("ucStockLevel1.ToolTip"));
            this.toolTipController1.SetToolTipIconType(this.ucStockLevel1, ((DevExpress.Utils.ToolTipIconType)(resources.GetObject("ucStockLevel1.ToolTipIconType"))));
            // 
            // ucStockLevelByUOM1
            // 
            resources.ApplyResources(this.ucStockLevelByUOM1, "ucStockLevelByUOM1");
            this.ucStockLevelByUOM1.Name = "ucStockLevelByUOM1";
            this.toolTipController1.SetSuperTip(this.ucStockLevelByUOM1, ((DevExpress.Utils.SuperToolTip)(resources.GetObject("ucStockLevelByUOM1.SuperTip"))));
            this.toolTipController1.SetTitle(this.ucStockLevelByUOM1, resources.GetString("ucStockLevelByUOM1.Title"));
            this.toolTipController1.SetToolTip(this.ucStockLevelByUOM1, resources.GetString("ucStockLevelByUOM1.ToolTip"));
            this.toolTipController1.SetToolTipIconType(this.ucStockLevelByUOM1, ((DevExpress.Utils.ToolTipIconType)(resources.GetObject("ucStockLevelByUOM1.ToolTipIconType"))));
            // 
            // ucBackOrderDetail1
            // 
            resources.ApplyResources(this.ucBackOrderDetail1, "ucBackOrderDetail1");
            this.ucBackOrderDetail1.Name = "ucBackOrderDetail1";
            this.toolTipController1.SetSuperTip(this.ucBackOrderDetail1, ((DevExpress.Utils.SuperToolTip)(resources.GetObject("ucBackOrderDetail1.SuperTip"))));
            this.toolTipController1.SetTitle(this.ucBackOrderDetail1, resources.GetString("ucBackOrderDetail1.Title"));
            this.toolTipController1.SetToolTip(this.ucBackOrderDetail1, resources.GetString("ucBackOrderDetail1.ToolTip"));
            this.toolTipController1.SetToolTipIconType(this.ucBackOrderDetail1, ((DevExpress.Utils.ToolTipIconType)(resources.GetObject("ucBackOrderDetail1.ToolTipIconType"))));
            // 
            // ucStockImage1
            // 
            resources.ApplyResources(this.ucStockImage1, "ucStockImage1");
            this.ucStockImage1.Name = "ucStockImage1";
            this.toolTipController1.SetSuperTip(this.ucStockImage1, ((DevExpress.Utils.SuperToolTip)(resources.GetObject("ucStockImage1.SuperTip"))));
            this.toolTipController1.SetTitle(this.ucStockImage1, resources.GetString("ucStockImage1.Title"));
            this.toolTipController1.SetToolTip(this.ucStockImage1, resources.GetString("ucStockImage1.ToolTip"));
            this.toolTipController1.SetToolTipIconType(this.ucStockImage1, ((DevExpress.Utils.ToolTipIconType)(resources.GetObject("ucStockImage1.ToolTipIconType"))));
            // 
            // ucPricing1
            // 
            resources.ApplyResources(this.ucPricing1, "ucPricing1");
            this.ucPricing1.Name = "ucPricing1";
            this.toolTipController1.SetSuperTip(this.ucPricing1, ((DevExpress.Utils.SuperToolTip)(resources.GetObject("ucPricing1.SuperTip"))));
            this.toolTipController1.SetTitle(this.ucPricing1, resources.GetString("ucPricing1.Title"));
            this.toolTipController1.SetToolTip(this.ucPricing1, resources.GetString("ucPricing1.ToolTip"));
            this.toolTipController1.SetToolTipIconType(this.ucPricing1, ((DevExpress.Utils.ToolTipIconType)(resources.GetObject("ucPricing1.ToolTipIconType"))));
            // 
            // ucItemBatchBalance1
            // 
            resources.ApplyResources(this.ucItemBatchBalance1, "ucItemBatchBalance1");
            this.ucItemBatchBalance1.Name = "ucItemBatchBalance1";
            this.toolTipController1.SetSuperTip(this.ucItemBatchBalance1, ((DevExpress.Utils.SuperToolTip)(resources.GetObject("ucItemBatchBalance1.SuperTip"))));
            this.toolTipController1.SetTitle(this.ucItemBatchBalance1, resources.GetString("ucItemBatchBalance1.Title"));
            this.toolTipController1.SetToolTip(this.ucItemBatchBalance1, resources.GetString("ucItemBatchBalance1.ToolTip"));
            this.toolTipController1.SetToolTipIconType(this.ucItemBatchBalance1, ((DevExpress.Utils.ToolTipIconType)(resources.GetObject("ucItemBatchBalance1.ToolTipIconType"))));
            // 
            // ucBackOrderByUOM1
            // 
            resources.ApplyResources(this.ucBackOrderByUOM1, "ucBackOrderByUOM1");
            this.ucBackOrderByUOM1.Name = "ucBackOrderByUOM1";
            this.toolTipController1.SetSuperTip(this.ucBackOrderByUOM1, ((DevExpress.Utils.SuperToolTip)(resources.GetObject("ucBackOrderByUOM1.SuperTip"))));
            this.toolTipController1.SetTitle(this.ucBackOrderByUOM1, resources.GetString("ucBackOrderByUOM1.Title"));
            this.toolTipController1.SetToolTip(this.ucBackOrderByUOM1, resources.GetString("ucBackOrderByUOM1.ToolTip"));
            this.toolTipController1.SetToolTipIconType(this.ucBackOrderByUOM1, ((DevExpress.Utils.ToolTipIconType)(resources.GetObject("ucBackOrderByUOM1.ToolTipIconType"))));
            // 
            // ucItemBatchBalanceByLocation1
            // 
            resources.ApplyResources(this.ucItemBatchBalanceByLocation1, "ucItemBatchBalanceByLocation1");
            this.ucItemBatchBalanceByLocation1.Name = "ucItemBatchBalanceByLocation1";
            this.toolTipController1.SetSuperTip(this.ucItemBatchBalanceByLocation1, ((DevExpress.Utils.SuperToolTip)(resources.GetObject("ucItemBatchBalanceByLocation1.SuperTip"))));
            this.toolTipController1.SetTitle(this.ucItemBatchBalanceByLocation1, resources.GetString("ucItemBatchBalanceByLocation1.Title"));
            this.toolTipController1.SetToolTip(this.ucItemBatchBalanceByLocation1, resources.GetString("ucItemBatchBalanceByLocation1.ToolTip"));
            this.toolTipController1.SetToolTipIconType(this.ucItemBatchBalanceByLocation1, ((DevExpress.Utils.ToolTipIconType)(resources.GetObject("ucItemBatchBalanceByLocation1.ToolTipIconType"))));
            // 
            // tabctrInquiry
            // 
            resources.ApplyResources(this.tabctrInquiry, "tabctrInquiry");
            this.tabctrInquiry.Name = "tabctrInquiry";
            this.tabctrInquiry.SelectedTabPage = this.tabStockBalance;
            this.tabctrInquiry.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.tabStockBalance,
            this.tabStockImage});
            this.tabctrInquiry.SelectedPageChanged += new DevExpress.XtraTab.TabPageChangedEventHandler(this.tabctrInquiry_SelectedIndexChanged);
            this.tabctrInquiry.VisibleChanged += new System.EventHandler(this.UCInquiryStock_VisibleChanged);
            // 
            // tabStockBalance
            // 
            resources.ApplyResources(this.tabStockBalance, "tabStockBalance");
            this.tabStockBalance.Controls.Add(this.tabctrStockBalance);
            this.tabStockBalance.Name = "tabStockBalance";
            // 
            // tabctrStockBalance
            // 
            resources.ApplyResources(this.tabctrStockBalance, "tabctrStockBalance");
            this.tabctrStockBalance.Name = "tabctrStockBalance";
            this.tabctrStockBalance.SelectedTabPage = this.tabStockLevel;
            this.tabctrStockBalance.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.tabStockLevel,
            this.tabStockLevelByUOM,
            this.tabAvailableStock,
            this.tabAvailableStockInMultiUOM,
            this.tabItemBatchBalance,
            this.tabItemBatchBalanceByLocation});
            this.tabctrStockBalance.SelectedPageChanged += new DevExpress.XtraTab.TabPageChangedEventHandler(this.tabctrStockBalance_SelectedIndexChanged);
            // 
            // tabStockLevel
            // 
            resources.ApplyResources(this.tabStockLevel, "tabStockLevel");
            this.tabStockLevel.Controls.Add(this.ucStockLevel1);
            this.tabStockLevel.Name = "tabStockLevel";
            // 
            // tabStockLevelByUOM
            // 
            resources.ApplyResources(this.tabStockLevelByUOM, "tabStockLevelByUOM");
            this.tabStockLevelByUOM.Controls.Add(this.ucStockLevelByUOM1);
            this.tabStockLevelByUOM.Name = "tabStockLevelByUOM";
            // 
            // tabAvailableStock
            // 
            resources.ApplyResources(this.tabAvailableStock, "tabAvailableStock");
            this.tabAvailableStock.Controls.Add(this.ucBackOrderDetail1);
            this.tabAvailableStock.Name = "tabAvailableStock";
            // 
            // tabAvailableStockInMultiUOM
            // 
            resources.ApplyResources(this.tabAvailableStockInMultiUOM, "tabAvailableStockInMultiUOM");
            this.tabAvailableStockInMultiUOM.Controls.Add(this.ucBackOrderByUOM1);
            this.tabAvailableStockInMultiUOM.Name = "tabAvailableStockInMultiUOM";
            // 
            // tabItemBatchBalance
            // 
            resources.ApplyResources(this.tabItemBatchBalance, "tabItemBatchBalance");
            this.tabItemBatchBalance.Controls.Add(this.ucItemBatchBalance1);
            this.tabItemBatchBalance.Name = "tabItemBatchBalance";
            // 
            // tabItemBatchBalanceByLocation
            // 
            resources.ApplyResources(this.tabItemBatchBalanceByLocation, "tabItemBatchBalanceByLocation");
            this.tabItemBatchBalanceByLocation.Controls.Add(this.ucItemBatchBalanceByLocation1);
            this.tabItemBatchBalanceByLocation.Name = "tabItemBatchBalanceByLocation";
            // 
            // tabStockImage
            // 
            resources.ApplyResources(this.tabStockImage, "tabStockImage");
            this.tabStockImage.Controls.Add(this.ucStockImage1);
            this.tabStockImage.Controls.Add(this.ucPricing1);
            this.tabStockImage.Name = "tabStockImage";
            // 
            // UCInquiryStock
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.pnMiddle);
            this.Name = "UCInquiryStock";
            this.toolTipController1.SetSuperTip(this, ((DevExpress.Utils.SuperToolTip)(resources.GetObject("$this.SuperTip"))));
            this.toolTipController1.SetTitle(this, resources.GetString("$this.Title"));
            this.toolTipController1.SetToolTip(this, resources.GetString("$this.ToolTip"));
            this.toolTipController1.SetToolTipIconType(this, ((DevExpress.Utils.ToolTipIconType)(resources.GetObject("$this.ToolTipIconType"))));
            ((System.ComponentModel.ISupportInitialize)(this.pnMiddle)).EndInit();
            this.pnMiddle.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tabctrInquiry)).EndInit();
            this.tabctrInquiry.ResumeLayout(false);
            this.tabStockBalance.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tabctrStockBalance)).EndInit();
            this.tabctrStockBalance.ResumeLayout(false);
            this.tabStockLevel.ResumeLayout(false);
            this.tabStockLevelByUOM.ResumeLayout(false);
            this.tabAvailableStock.ResumeLayout(false);
            this.tabAvailableStockInMultiUOM.ResumeLayout(false);
            this.tabItemBatchBalance.ResumeLayout(false);
            this.tabItemBatchBalanceByLocation.ResumeLayout(false);
            this.tabStockImage.ResumeLayout(false);
            this.ResumeLayout(false);

        }
    }
}
