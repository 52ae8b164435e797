namespace CYDETOR.TelroNex.Inquiry.UserControls
{
    partial class UCInquiryCSGN
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UCInquiryCSGN));
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.sbtnRefresh = new DevExpress.XtraEditors.SimpleButton();
            this.sbtnInfo = new DevExpress.XtraEditors.SimpleButton();
            this.toolTipController1 = new DevExpress.Utils.ToolTipController();
            this.ucStockLevel1 = new CYDETOR.TelroNex.Stock.StockLevel.UCStockLevel();
            this.ucStockLevelByUOM1 = new CYDETOR.TelroNex.Stock.StockLevel.UCStockLevelByUOM();
            this.ucBackOrderDetail1 = new CYDETOR.TelroNex.Stock.StockLevel.UCBackOrderDetail(this.components);
            this.uccsgn1 = new CYDETOR.TelroNex.Invoicing.UCCSGN();
            this.ucAging1 = new CYDETOR.TelroNex.ARAP.UCAging();
            this.ucPriceHistory1 = new CYDETOR.TelroNex.Invoicing.PriceHistory.UCPriceHistory();
            this.ucStockImage1 = new CYDETOR.TelroNex.Inquiry.UserControls.UCStockImage();
            this.ucPricing1 = new CYDETOR.TelroNex.Inquiry.UserControls.UCPricing();
            this.ucItemBatchBalance1 = new CYDETOR.TelroNex.Inquiry.UserControls.UCItemBatchBalance();
            this.ucBackOrderByUOM1 = new CYDETOR.TelroNex.Stock.StockLevel.UCBackOrderByUOM();
            this.ucItemReplacement1 = new CYDETOR.TelroNex.Inquiry.UCItemReplacement();
            this.ucItemBatchBalanceByLocation1 = new CYDETOR.TelroNex.Inquiry.UserControls.UCItemBatchBalanceByLocation();
            this.ucUtdCost1 = new CYDETOR.TelroNex.Stock.Item.UCUtdCost();
            this.ucArApNote1 = new CYDETOR.TelroNex.Inquiry.UCArApNote(this.components);
            this.ucPurchasePriceHistory1 = new CYDETOR.TelroNex.Invoicing.PriceHistory.UCPurchasePriceHistory();
            this.tabctrInquiry = new DevExpress.XtraTab.XtraTabControl();
            this.tabStockBalance = new DevExpress.XtraTab.XtraTabPage();
            this.tabctrStockBalance = new DevExpress.XtraTab.XtraTabControl();
            this.tabStockLevel = new DevExpress.XtraTab.XtraTabPage();
            this.tabStockLevelByUOM = new DevExpress.XtraTab.XtraTabPage();
            this.tabAvailableStock = new DevExpress.XtraTab.XtraTabPage();
            this.tabAvailableStockInMultiUOM = new DevExpress.XtraTab.XtraTabPage();
            this.tabItemBatchBalance = new DevExpress.XtraTab.XtraTabPage();
            this.tabItemBatchBalanceByLocation = new DevExpress.XtraTab.XtraTabPage();
            this.tabPriceHistory = new DevExpress.XtraTab.XtraTabPage();
            this.tabStockImage = new DevExpress.XtraTab.XtraTabPage();
            this.tabAging = new DevExpress.XtraTab.XtraTabPage();
            this.tabCSGN = new DevExpress.XtraTab.XtraTabPage();
            this.tabItemReplacement = new DevExpress.XtraTab.XtraTabPage();
            this.tabUpToDateCost = new DevExpress.XtraTab.XtraTabPage();
            this.tabAccountNote = new DevExpress.XtraTab.XtraTabPage();
            this.tabPurchasePriceHistory = new DevExpress.XtraTab.XtraTabPage();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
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
            this.tabPriceHistory.SuspendLayout();
            this.tabStockImage.SuspendLayout();
            this.tabAging.SuspendLayout();
            this.tabCSGN.SuspendLayout();
            this.tabItemReplacement.SuspendLayout();
            this.tabUpToDateCost.SuspendLayout();
            this.tabAccountNote.SuspendLayout();
            this.tabPurchasePriceHistory.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelControl1
            // 
            resources.ApplyResources(this.panelControl1, "panelControl1");
            this.panelControl1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl1.Controls.Add(this.sbtnRefresh);
            this.panelControl1.Controls.Add(this.sbtnInfo);
            this.panelControl1.Controls.Add(this.tabctrInquiry);
            this.panelControl1.Name = "panelControl1";
            this.toolTipController1.SetSuperTip(this.panelControl1, ((DevExpress.Utils.SuperToolTip)(resources.GetObject("panelControl1.SuperTip"))));
            this.toolTipController1.SetTitle(this.panelControl1, resources.GetString("panelControl1.Title"));
            this.toolTipController1.SetToolTip(this.panelControl1, resources.GetString("panelControl1.ToolTip"));
            this.toolTipController1.SetToolTipIconType(this.panelControl1, ((DevExpress.Utils.ToolTipIconType)(resources.GetObject("panelControl1.ToolTipIconType"))));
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
            // uccsgn1
            // 
            resources.ApplyResources(this.uccsgn1, "uccsgn1");
            this.uccsgn1.Name = "uccsgn1";
            this.toolTipController1.SetSuperTip(this.uccsgn1, ((DevExpress.Utils.SuperToolTip)(resources.GetObject("uccsgn1.SuperTip"))));
            this.toolTipController1.SetTitle(this.uccsgn1, resources.GetString("uccsgn1.Title"));
            this.toolTipController1.SetToolTip(this.uccsgn1, resources.GetString("uccsgn1.ToolTip"));
            this.toolTipController1.SetToolTipIconType(this.uccsgn1, ((DevExpress.Utils.ToolTipIconType)(resources.GetObject("uccsgn1.ToolTipIconType"))));
            // 
            // ucAging1
            // 
            resources.ApplyResources(this.ucAging1, "ucAging1");
            this.ucAging1.Name = "ucAging1";
            this.toolTipController1.SetSuperTip(this.ucAging1, ((DevExpress.Utils.SuperToolTip)(resources.GetObject("ucAging1.SuperTip"))));
            this.toolTipController1.SetTitle(this.ucAging1, resources.GetString("ucAging1.Title"));
            this.toolTipController1.SetToolTip(this.ucAging1, resources.GetString("ucAging1.ToolTip"));
            this.toolTipController1.SetToolTipIconType(this.ucAging1, ((DevExpress.Utils.ToolTipIconType)(resources.GetObject("ucAging1.ToolTipIconType"))));
            // 
            // ucPriceHistory1
            // 
            resources.ApplyResources(this.ucPriceHistory1, "ucPriceHistory1");
            this.ucPriceHistory1.Name = "ucPriceHistory1";
            this.toolTipController1.SetSuperTip(this.ucPriceHistory1, ((DevExpress.Utils.SuperToolTip)(resources.GetObject("ucPriceHistory1.SuperTip"))));
            this.toolTipController1.SetTitle(this.ucPriceHistory1, resources.GetString("ucPriceHistory1.Title"));
            this.toolTipController1.SetToolTip(this.ucPriceHistory1, resources.GetString("ucPriceHistory1.ToolTip"));
            this.toolTipController1.SetToolTipIconType(this.ucPriceHistory1, ((DevExpress.Utils.ToolTipIconType)(resources.GetObject("ucPriceHistory1.ToolTipIconType"))));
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
            // ucItemReplacement1
            // 
            resources.ApplyResources(this.ucItemReplacement1, "ucItemReplacement1");
            this.ucItemReplacement1.ItemCodeChangedEventHandle = null;
            this.ucItemReplacement1.Name = "ucItemReplacement1";
            this.toolTipController1.SetSuperTip(this.ucItemReplacement1, ((DevExpress.Utils.SuperToolTip)(resources.GetObject("ucItemReplacement1.SuperTip"))));
            this.toolTipController1.SetTitle(this.ucItemReplacement1, resources.GetString("ucItemReplacement1.Title"));
            this.toolTipController1.SetToolTip(this.ucItemReplacement1, resources.GetString("ucItemReplacement1.ToolTip"));
            this.toolTipController1.SetToolTipIconType(this.ucItemReplacement1, ((DevExpress.Utils.ToolTipIconType)(resources.GetObject("ucItemReplacement1.ToolTipIconType"))));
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
            // ucUtdCost1
            // 
            resources.ApplyResources(this.ucUtdCost1, "ucUtdCost1");
            this.ucUtdCost1.Name = "ucUtdCost1";
            this.toolTipController1.SetSuperTip(this.ucUtdCost1, ((DevExpress.Utils.SuperToolTip)(resources.GetObject("ucUtdCost1.SuperTip"))));
            this.toolTipController1.SetTitle(this.ucUtdCost1, resources.GetString("ucUtdCost1.Title"));
            this.toolTipController1.SetToolTip(this.ucUtdCost1, resources.GetString("ucUtdCost1.ToolTip"));
            this.toolTipController1.SetToolTipIconType(this.ucUtdCost1, ((DevExpress.Utils.ToolTipIconType)(resources.GetObject("ucUtdCost1.ToolTipIconType"))));
            // 
            // ucArApNote1
            // 
            resources.ApplyResources(this.ucArApNote1, "ucArApNote1");
            this.ucArApNote1.Name = "ucArApNote1";
            this.toolTipController1.SetSuperTip(this.ucArApNote1, ((DevExpress.Utils.SuperToolTip)(resources.GetObject("ucArApNote1.SuperTip"))));
            this.toolTipController1.SetTitle(this.ucArApNote1, resources.GetString("ucArApNote1.Title"));
            this.toolTipController1.SetToolTip(this.ucArApNote1, resources.GetString("ucArApNote1.ToolTip"));
            this.toolTipController1.SetToolTipIconType(this.ucArApNote1, ((DevExpress.Utils.ToolTipIconType)(resources.GetObject("ucArApNote1.ToolTipIconType"))));
            // 
            // ucPurchasePriceHistory1
            // 
            resources.ApplyResources(this.ucPurchasePriceHistory1, "ucPurchasePriceHistory1");
            this.ucPurchasePriceHistory1.Name = "ucPurchasePriceHistory1";
            this.toolTipController1.SetSuperTip(this.ucPurchasePriceHistory1, ((DevExpress.Utils.SuperToolTip)(resources.GetObject("ucPurchasePriceHistory1.SuperTip"))));
            this.toolTipController1.SetTitle(this.ucPurchasePriceHistory1, resources.GetString("ucPurchasePriceHistory1.Title"));
            this.toolTipController1.SetToolTip(this.ucPurchasePriceHistory1, resources.GetString("ucPurchasePriceHistory1.ToolTip"));
            this.toolTipController1.SetToolTipIconType(this.ucPurchasePriceHistory1, ((DevExpress.Utils.ToolTipIconType)(resources.GetObject("ucPurchasePriceHistory1.ToolTipIconType"))));
            // 
            // tabctrInquiry
            // 
            resources.ApplyResources(this.tabctrInquiry, "tabctrInquiry");
            this.tabctrInquiry.Name = "tabctrInquiry";
            this.tabctrInquiry.SelectedTabPage = this.tabStockBalance;
            this.tabctrInquiry.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.tabPriceHistory,
            this.tabStockBalance,
            this.tabStockImage,
            this.tabAging,
            this.tabCSGN,
            this.tabItemReplacement,
            this.tabUpToDateCost,
            this.tabAccountNote,
            this.tabPurchasePriceHistory});
            this.tabctrInquiry.SelectedPageChanged += new DevExpress.XtraTab.TabPageChangedEventHandler(this.tabctrInquiry_SelectedIndexChanged);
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
            // tabPriceHistory
            // 
            resources.ApplyResources(this.tabPriceHistory, "tabPriceHistory");
            this.tabPriceHistory.Controls.Add(this.ucPriceHistory1);
            this.tabPriceHistory.Name = "tabPriceHistory";
            // 
            // tabStockImage
            // 
            resources.ApplyResources(this.tabStockImage, "tabStockImage");
            this.tabStockImage.Controls.Add(this.ucStockImage1);
            this.tabStockImage.Controls.Add(this.ucPricing1);
            this.tabStockImage.Name = "tabStockImage";
            // 
            // tabAging
            // 
            resources.ApplyResources(this.tabAging, "tabAging");
            this.tabAging.Controls.Add(this.ucAging1);
            this.tabAging.Name = "tabAging";
            // 
            // tabCSGN
            // 
            resources.ApplyResources(this.tabCSGN, "tabCSGN");
            this.tabCSGN.Controls.Add(this.uccsgn1);
            this.tabCSGN.Name = "tabCSGN";
            // 
            // tabItemReplacement
            // 
            resources.ApplyResources(this.tabItemReplacement, "tabItemReplacement");
            this.tabItemReplacement.Controls.Add(this.ucItemReplacement1);
            this.tabItemReplacement.Name = "tabItemReplacement";
            // 
            // tabUpToDateCost
            // 
            resources.ApplyResources(this.tabUpToDateCost, "tabUpToDateCost");
            this.tabUpToDateCost.Controls.Add(this.ucUtdCost1);
            this.tabUpToDateCost.Name = "tabUpToDateCost";
            // 
            // tabAccountNote
            // 
            resources.ApplyResources(this.tabAccountNote, "tabAccountNote");
            this.tabAccountNote.Controls.Add(this.ucArApNote1);
            this.tabAccountNote.Name = "tabAccountNote";
            // 
            // tabPurchasePriceHistory
            // 
            resources.ApplyResources(this.tabPurchasePriceHistory, "tabPurchasePriceHistory");
            this.tabPurchasePriceHistory.Controls.Add(this.ucPurchasePriceHistory1);
            this.tabPurchasePriceHistory.Name = "tabPurchasePriceHistory";
            // 
            // UCInquiryCSGN
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.panelControl1);
            this.Name = "UCInquiryCSGN";
            this.toolTipController1.SetSuperTip(this, ((DevExpress.Utils.SuperToolTip)(resources.GetObject("$this.SuperTip"))));
            this.toolTipController1.SetTitle(this, resources.GetString("$this.Title"));
            this.toolTipController1.SetToolTip(this, resources.GetString("$this.ToolTip"));
            this.toolTipController1.SetToolTipIconType(this, ((DevExpress.Utils.ToolTipIconType)(resources.GetObject("$this.ToolTipIconType"))));
            this.VisibleChanged += new System.EventHandler(this.UCInquiryCSGN_VisibleChanged);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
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
            this.tabPriceHistory.ResumeLayout(false);
            this.tabStockImage.ResumeLayout(false);
            this.tabAging.ResumeLayout(false);
            this.tabCSGN.ResumeLayout(false);
            this.tabItemReplacement.ResumeLayout(false);
            this.tabUpToDateCost.ResumeLayout(false);
            this.tabAccountNote.ResumeLayout(false);
            this.tabPurchasePriceHistory.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraEditors.PanelControl panelControl1;
        private DevExpress.XtraTab.XtraTabControl tabctrInquiry;
        private DevExpress.XtraTab.XtraTabPage tabAccountNote;
        private DevExpress.XtraTab.XtraTabPage tabAging;
        private DevExpress.XtraTab.XtraTabPage tabAvailableStock;
        private DevExpress.XtraTab.XtraTabPage tabAvailableStockInMultiUOM;
        private DevExpress.XtraTab.XtraTabPage tabCSGN;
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
        private DevExpress.Utils.ToolTipController toolTipController1;
        private CYDETOR.TelroNex.ARAP.UCAging ucAging1;
        private CYDETOR.TelroNex.Inquiry.UCItemReplacement ucItemReplacement1;
        private UCItemBatchBalance ucItemBatchBalance1;
        private UCPricing ucPricing1;
        private UCStockImage ucStockImage1;
        private CYDETOR.TelroNex.Invoicing.PriceHistory.UCPriceHistory ucPriceHistory1;
        private CYDETOR.TelroNex.Invoicing.PriceHistory.UCPurchasePriceHistory ucPurchasePriceHistory1;
        private CYDETOR.TelroNex.Invoicing.UCCSGN uccsgn1;
        private CYDETOR.TelroNex.Stock.Item.UCUtdCost ucUtdCost1;
        private CYDETOR.TelroNex.Stock.StockLevel.UCBackOrderByUOM ucBackOrderByUOM1;
        private CYDETOR.TelroNex.Stock.StockLevel.UCBackOrderDetail ucBackOrderDetail1;
        private CYDETOR.TelroNex.Stock.StockLevel.UCStockLevel ucStockLevel1;
        private CYDETOR.TelroNex.Stock.StockLevel.UCStockLevelByUOM ucStockLevelByUOM1;
        private DevExpress.XtraEditors.SimpleButton sbtnInfo;
        private DevExpress.XtraEditors.SimpleButton sbtnRefresh;
        private DevExpress.XtraTab.XtraTabControl tabctrStockBalance;
        private CYDETOR.TelroNex.Inquiry.UCArApNote ucArApNote1;
        private UCItemBatchBalanceByLocation ucItemBatchBalanceByLocation1;

    }
}
