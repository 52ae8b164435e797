namespace CYDETOR.TelroNex.Stock.ItemInquiry {
    partial class FormItemInquiry {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormItemInquiry));
            this.pnTop1 = new DevExpress.XtraEditors.PanelControl();
            this.textEditItemCode = new DevExpress.XtraEditors.TextEdit();
            this.sbtnItemSearch = new DevExpress.XtraEditors.SimpleButton();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.sbtnReInquiry = new DevExpress.XtraEditors.SimpleButton();
            this.sbtnClose = new DevExpress.XtraEditors.SimpleButton();
            this.luedtItemCode = new DevExpress.XtraEditors.LookUpEdit();
            this.label1 = new System.Windows.Forms.Label();
            this.pnTop2 = new DevExpress.XtraEditors.PanelControl();
            this.gbBasicInfo = new DevExpress.XtraEditors.GroupControl();
            this.lblDisplayTotalQty = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.txtItemType = new DevExpress.XtraEditors.TextEdit();
            this.label5 = new System.Windows.Forms.Label();
            this.txtItemGroup = new DevExpress.XtraEditors.TextEdit();
            this.txtDesc2 = new DevExpress.XtraEditors.TextEdit();
            this.txtDesc = new DevExpress.XtraEditors.TextEdit();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.pnMiddle = new DevExpress.XtraEditors.PanelControl();
            this.tabctrMaster = new DevExpress.XtraTab.XtraTabControl();
            this.tabUomDetail = new DevExpress.XtraTab.XtraTabPage();
            this.tabctrDetail = new DevExpress.XtraTab.XtraTabControl();
            this.tabStockLevel = new DevExpress.XtraTab.XtraTabPage();
            this.ucStockLevel1 = new CYDETOR.TelroNex.Stock.StockLevel.UCStockLevel();
            this.pnStockLevelBottom = new DevExpress.XtraEditors.PanelControl();
            this.lblReOQty = new System.Windows.Forms.Label();
            this.label23 = new System.Windows.Forms.Label();
            this.lblReOLvl = new System.Windows.Forms.Label();
            this.label14 = new System.Windows.Forms.Label();
            this.lblNormLvl = new System.Windows.Forms.Label();
            this.label17 = new System.Windows.Forms.Label();
            this.lblMaxQty = new System.Windows.Forms.Label();
            this.label19 = new System.Windows.Forms.Label();
            this.lblMinQty = new System.Windows.Forms.Label();
            this.label21 = new System.Windows.Forms.Label();
            this.tabPricing = new DevExpress.XtraTab.XtraTabPage();
            this.pnPricingTopMiddle = new DevExpress.XtraEditors.PanelControl();
            this.gctrPricing = new DevExpress.XtraGrid.GridControl();
            this.gvPricing = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colPriceCategory = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colAccNo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colSuppCustItemCode = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colUseFixedPrice = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemCheckEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.colFixedPrice = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colPrice1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colQty1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colPrice2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colQty2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colPrice3 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colQty3 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colPrice4 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colQty4 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colFixedDetailDiscount = new DevExpress.XtraGrid.Columns.GridColumn();
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.lblMaxSalePrice = new System.Windows.Forms.Label();
            this.pnPricingTopRight = new DevExpress.XtraEditors.PanelControl();
            this.lblStandardPrice2 = new System.Windows.Forms.Label();
            this.label15 = new System.Windows.Forms.Label();
            this.lblEncodedCost = new System.Windows.Forms.Label();
            this.labelEncodedCost = new System.Windows.Forms.Label();
            this.lblPriceCategory = new System.Windows.Forms.Label();
            this.lblPrice4 = new System.Windows.Forms.Label();
            this.lblQty4 = new System.Windows.Forms.Label();
            this.lblPrice3 = new System.Windows.Forms.Label();
            this.lblQty3 = new System.Windows.Forms.Label();
            this.lblPrice2 = new System.Windows.Forms.Label();
            this.lblQty2 = new System.Windows.Forms.Label();
            this.lblPrice1 = new System.Windows.Forms.Label();
            this.lblQty1 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.lblStandardPrice = new System.Windows.Forms.Label();
            this.label16 = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.label24 = new System.Windows.Forms.Label();
            this.label20 = new System.Windows.Forms.Label();
            this.lblMinSalePrice = new System.Windows.Forms.Label();
            this.tabPriceHistory = new DevExpress.XtraTab.XtraTabPage();
            this.splitterControl1 = new DevExpress.XtraEditors.SplitterControl();
            this.ucPriceHistory1 = new CYDETOR.TelroNex.Invoicing.PriceHistory.UCPriceHistory();
            this.ucInquiryAging1 = new CYDETOR.TelroNex.Inquiry.UserControls.UCInquiryAging();
            this.tabItemReplacement = new DevExpress.XtraTab.XtraTabPage();
            this.ucItemReplacement1 = new CYDETOR.TelroNex.Inquiry.UCItemReplacement();
            this.tabUpToDateCost = new DevExpress.XtraTab.XtraTabPage();
            this.ucUtdCost1 = new CYDETOR.TelroNex.Stock.Item.UCUtdCost();
            this.pnUomLeft = new DevExpress.XtraEditors.PanelControl();
            this.gctrUOM = new DevExpress.XtraGrid.GridControl();
            this.gvUOM = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colUOM = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemTextEditUOM = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.colRate = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemTextEditRate = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.colShelf = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemTextEditShelf = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.pnMiddleTop = new System.Windows.Forms.Panel();
            this.lblUOM = new System.Windows.Forms.Label();
            this.tabNote = new DevExpress.XtraTab.XtraTabPage();
            this.memoNote = new CYDETOR.Controls.MemoEdit();
            this.tabFurtDesc = new DevExpress.XtraTab.XtraTabPage();
            this.memoFurtDesc = new CYDETOR.Controls.MemoEdit();
            this.tabStockImage = new DevExpress.XtraTab.XtraTabPage();
            this.ucStockImage1 = new CYDETOR.TelroNex.Inquiry.UserControls.UCStockImageFullSize();
            this.tabStockCard = new DevExpress.XtraTab.XtraTabPage();
            this.ucStockCard1 = new CYDETOR.TelroNex.Stock.StockCard.UCStockCard();
            this.tabItemBatchBalance = new DevExpress.XtraTab.XtraTabPage();
            this.ucItemBatchBalance1 = new CYDETOR.TelroNex.Inquiry.UserControls.UCItemBatchBalance();
            this.tabBOM = new DevExpress.XtraTab.XtraTabPage();
            this.ucItemBom1 = new CYDETOR.TelroNex.Inquiry.UCItemBom();
            this.panelHeader1 = new CYDETOR.TelroNex.Controls.PanelHeader();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.pnTop1)).BeginInit();
            this.pnTop1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.textEditItemCode.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.luedtItemCode.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnTop2)).BeginInit();
            this.pnTop2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gbBasicInfo)).BeginInit();
            this.gbBasicInfo.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtItemType.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtItemGroup.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDesc2.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDesc.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnMiddle)).BeginInit();
            this.pnMiddle.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tabctrMaster)).BeginInit();
            this.tabctrMaster.SuspendLayout();
            this.tabUomDetail.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tabctrDetail)).BeginInit();
            this.tabctrDetail.SuspendLayout();
            this.tabStockLevel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pnStockLevelBottom)).BeginInit();
            this.pnStockLevelBottom.SuspendLayout();
            this.tabPricing.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pnPricingTopMiddle)).BeginInit();
            this.pnPricingTopMiddle.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gctrPricing)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvPricing)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pnPricingTopRight)).BeginInit();
            this.pnPricingTopRight.SuspendLayout();
            this.tabPriceHistory.SuspendLayout();
            this.tabItemReplacement.SuspendLayout();
            this.tabUpToDateCost.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pnUomLeft)).BeginInit();
            this.pnUomLeft.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gctrUOM)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvUOM)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEditUOM)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEditRate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEditShelf)).BeginInit();
            this.pnMiddleTop.SuspendLayout();
            this.tabNote.SuspendLayout();
            this.tabFurtDesc.SuspendLayout();
            this.tabStockImage.SuspendLayout();
            this.tabStockCard.SuspendLayout();
            this.tabItemBatchBalance.SuspendLayout();
            this.tabBOM.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnTop1
            // 
            this.pnTop1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnTop1.Controls.Add(this.textEditItemCode);
            this.pnTop1.Controls.Add(this.sbtnItemSearch);
            this.pnTop1.Controls.Add(this.sbtnReInquiry);
            this.pnTop1.Controls.Add(this.sbtnClose);
            this.pnTop1.Controls.Add(this.luedtItemCode);
            this.pnTop1.Controls.Add(this.label1);
            resources.ApplyResources(this.pnTop1, "pnTop1");
            this.pnTop1.Name = "pnTop1";
            // 
            // textEditItemCode
            // 
            resources.ApplyResources(this.textEditItemCode, "textEditItemCode");
            this.textEditItemCode.Name = "textEditItemCode";
            this.textEditItemCode.Validating += new System.ComponentModel.CancelEventHandler(this.textEditItemCode_Validating);
            this.textEditItemCode.Validated += new System.EventHandler(this.textEditItemCode_Validated);
            // 
            // sbtnItemSearch
            // 
            this.sbtnItemSearch.ImageIndex = 0;
            this.sbtnItemSearch.ImageList = this.imageList1;
            resources.ApplyResources(this.sbtnItemSearch, "sbtnItemSearch");
            this.sbtnItemSearch.Name = "sbtnItemSearch";
            this.sbtnItemSearch.TabStop = false;
            this.sbtnItemSearch.Click += new System.EventHandler(this.sbtnItemSearch_Click);
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Magenta;
            this.imageList1.Images.SetKeyName(0, "");
            // 
            // sbtnReInquiry
            // 
            resources.ApplyResources(this.sbtnReInquiry, "sbtnReInquiry");
            this.sbtnReInquiry.Name = "sbtnReInquiry";
            this.sbtnReInquiry.Click += new System.EventHandler(this.sbtnReInquiry_Click);
            // 
            // sbtnClose
            // 
            resources.ApplyResources(this.sbtnClose, "sbtnClose");
            this.sbtnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.sbtnClose.Name = "sbtnClose";
            this.sbtnClose.Click += new System.EventHandler(this.sbtnClose_Click);
            // 
            // luedtItemCode
            // 
            resources.ApplyResources(this.luedtItemCode, "luedtItemCode");
            this.luedtItemCode.Name = "luedtItemCode";
            this.luedtItemCode.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("luedtItemCode.Properties.Buttons"))))});
            this.luedtItemCode.Closed += new DevExpress.XtraEditors.Controls.ClosedEventHandler(this.luedtItemCode_Closed);
            this.luedtItemCode.Validated += new System.EventHandler(this.luedtItemCode_Validated);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // pnTop2
            // 
            this.pnTop2.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnTop2.Controls.Add(this.gbBasicInfo);
            resources.ApplyResources(this.pnTop2, "pnTop2");
            this.pnTop2.Name = "pnTop2";
            // 
            // gbBasicInfo
            // 
            resources.ApplyResources(this.gbBasicInfo, "gbBasicInfo");
            this.gbBasicInfo.Controls.Add(this.lblDisplayTotalQty);
            this.gbBasicInfo.Controls.Add(this.label6);
            this.gbBasicInfo.Controls.Add(this.txtItemType);
            this.gbBasicInfo.Controls.Add(this.label5);
            this.gbBasicInfo.Controls.Add(this.txtItemGroup);
            this.gbBasicInfo.Controls.Add(this.txtDesc2);
            this.gbBasicInfo.Controls.Add(this.txtDesc);
            this.gbBasicInfo.Controls.Add(this.label4);
            this.gbBasicInfo.Controls.Add(this.label3);
            this.gbBasicInfo.Controls.Add(this.label2);
            this.gbBasicInfo.Name = "gbBasicInfo";
            // 
            // lblDisplayTotalQty
            // 
            resources.ApplyResources(this.lblDisplayTotalQty, "lblDisplayTotalQty");
            this.lblDisplayTotalQty.Name = "lblDisplayTotalQty";
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            // 
            // txtItemType
            // 
            resources.ApplyResources(this.txtItemType, "txtItemType");
            this.txtItemType.Name = "txtItemType";
            this.txtItemType.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.txtItemType.Properties.ReadOnly = true;
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // txtItemGroup
            // 
            resources.ApplyResources(this.txtItemGroup, "txtItemGroup");
            this.txtItemGroup.Name = "txtItemGroup";
            this.txtItemGroup.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.txtItemGroup.Properties.ReadOnly = true;
            // 
            // txtDesc2
            // 
            resources.ApplyResources(this.txtDesc2, "txtDesc2");
            this.txtDesc2.Name = "txtDesc2";
            this.txtDesc2.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.txtDesc2.Properties.ReadOnly = true;
            // 
            // txtDesc
            // 
            resources.ApplyResources(this.txtDesc, "txtDesc");
            this.txtDesc.Name = "txtDesc";
            this.txtDesc.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.txtDesc.Properties.ReadOnly = true;
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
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
            // pnMiddle
            // 
            this.pnMiddle.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnMiddle.Controls.Add(this.tabctrMaster);
            resources.ApplyResources(this.pnMiddle, "pnMiddle");
            this.pnMiddle.Name = "pnMiddle";
            // 
            // tabctrMaster
            // 
            resources.ApplyResources(this.tabctrMaster, "tabctrMaster");
            this.tabctrMaster.Name = "tabctrMaster";
            this.tabctrMaster.SelectedTabPage = this.tabUomDetail;
            this.tabctrMaster.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.tabUomDetail,
            this.tabNote,
            this.tabFurtDesc,
            this.tabStockImage,
            this.tabStockCard,
            this.tabItemBatchBalance,
            this.tabBOM});
            this.tabctrMaster.SelectedPageChanged += new DevExpress.XtraTab.TabPageChangedEventHandler(this.tabctrMaster_SelectedIndexChanged);
            // 
            // tabUomDetail
            // 
            this.tabUomDetail.Controls.Add(this.tabctrDetail);
            this.tabUomDetail.Controls.Add(this.pnUomLeft);
            this.tabUomDetail.Controls.Add(this.pnMiddleTop);
            this.tabUomDetail.Name = "tabUomDetail";
            resources.ApplyResources(this.tabUomDetail, "tabUomDetail");
            // 
            // tabctrDetail
            // 
            resources.ApplyResources(this.tabctrDetail, "tabctrDetail");
            this.tabctrDetail.Name = "tabctrDetail";
            this.tabctrDetail.SelectedTabPage = this.tabStockLevel;
            this.tabctrDetail.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.tabStockLevel,
            this.tabPricing,
            this.tabPriceHistory,
            this.tabItemReplacement,
            this.tabUpToDateCost});
            this.tabctrDetail.SelectedPageChanged += new DevExpress.XtraTab.TabPageChangedEventHandler(this.tabctrDetail_SelectedIndexChanged);
            // 
            // tabStockLevel
            // 
            this.tabStockLevel.Controls.Add(this.ucStockLevel1);
            this.tabStockLevel.Controls.Add(this.pnStockLevelBottom);
            this.tabStockLevel.Name = "tabStockLevel";
            resources.ApplyResources(this.tabStockLevel, "tabStockLevel");
            // 
            // ucStockLevel1
            // 
            resources.ApplyResources(this.ucStockLevel1, "ucStockLevel1");
            this.ucStockLevel1.Name = "ucStockLevel1";
            // 
            // pnStockLevelBottom
            // 
            this.pnStockLevelBottom.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnStockLevelBottom.Controls.Add(this.lblReOQty);
            this.pnStockLevelBottom.Controls.Add(this.label23);
            this.pnStockLevelBottom.Controls.Add(this.lblReOLvl);
            this.pnStockLevelBottom.Controls.Add(this.label14);
            this.pnStockLevelBottom.Controls.Add(this.lblNormLvl);
            this.pnStockLevelBottom.Controls.Add(this.label17);
            this.pnStockLevelBottom.Controls.Add(this.lblMaxQty);
            this.pnStockLevelBottom.Controls.Add(this.label19);
            this.pnStockLevelBottom.Controls.Add(this.lblMinQty);
            this.pnStockLevelBottom.Controls.Add(this.label21);
            resources.ApplyResources(this.pnStockLevelBottom, "pnStockLevelBottom");
            this.pnStockLevelBottom.Name = "pnStockLevelBottom";
            // 
            // lblReOQty
            // 
            this.lblReOQty.ForeColor = System.Drawing.Color.Blue;
            resources.ApplyResources(this.lblReOQty, "lblReOQty");
            this.lblReOQty.Name = "lblReOQty";
            // 
            // label23
            // 
            resources.ApplyResources(this.label23, "label23");
            this.label23.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label23.Name = "label23";
            // 
            // lblReOLvl
            // 
            this.lblReOLvl.ForeColor = System.Drawing.Color.Blue;
            resources.ApplyResources(this.lblReOLvl, "lblReOLvl");
            this.lblReOLvl.Name = "lblReOLvl";
            // 
            // label14
            // 
            resources.ApplyResources(this.label14, "label14");
            this.label14.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label14.Name = "label14";
            // 
            // lblNormLvl
            // 
            this.lblNormLvl.ForeColor = System.Drawing.Color.Blue;
            resources.ApplyResources(this.lblNormLvl, "lblNormLvl");
            this.lblNormLvl.Name = "lblNormLvl";
            // 
            // label17
            // 
            resources.ApplyResources(this.label17, "label17");
            this.label17.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label17.Name = "label17";
            // 
            // lblMaxQty
            // 
            this.lblMaxQty.ForeColor = System.Drawing.Color.Blue;
            resources.ApplyResources(this.lblMaxQty, "lblMaxQty");
            this.lblMaxQty.Name = "lblMaxQty";
            // 
            // label19
            // 
            resources.ApplyResources(this.label19, "label19");
            this.label19.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label19.Name = "label19";
            // 
            // lblMinQty
            // 
            this.lblMinQty.ForeColor = System.Drawing.Color.Blue;
            resources.ApplyResources(this.lblMinQty, "lblMinQty");
            this.lblMinQty.Name = "lblMinQty";
            // 
            // label21
            // 
            resources.ApplyResources(this.label21, "label21");
            this.label21.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label21.Name = "label21";
            // 
            // tabPricing
            // 
            this.tabPricing.Controls.Add(this.pnPricingTopMiddle);
            this.tabPricing.Controls.Add(this.panelControl1);
            this.tabPricing.Name = "tabPricing";
            resources.ApplyResources(this.tabPricing, "tabPricing");
            // 
            // pnPricingTopMiddle
            // 
            this.pnPricingTopMiddle.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnPricingTopMiddle.Controls.Add(this.gctrPricing);
            resources.ApplyResources(this.pnPricingTopMiddle, "pnPricingTopMiddle");
            this.pnPricingTopMiddle.Name = "pnPricingTopMiddle";
            // 
            // gctrPricing
            // 
            resources.ApplyResources(this.gctrPricing, "gctrPricing");
            this.gctrPricing.EmbeddedNavigator.Buttons.Append.Enabled = false;
            this.gctrPricing.EmbeddedNavigator.Buttons.Append.Visible = false;
            this.gctrPricing.EmbeddedNavigator.Buttons.CancelEdit.Visible = false;
            this.gctrPricing.EmbeddedNavigator.Buttons.Edit.Visible = false;
            this.gctrPricing.EmbeddedNavigator.Buttons.EndEdit.Visible = false;
            this.gctrPricing.EmbeddedNavigator.Buttons.Remove.Visible = false;
            this.gctrPricing.MainView = this.gvPricing;
            this.gctrPricing.Name = "gctrPricing";
            this.gctrPricing.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemCheckEdit1});
            this.gctrPricing.UseEmbeddedNavigator = true;
            this.gctrPricing.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvPricing});
            // 
            // gvPricing
            // 
            this.gvPricing.Appearance.ColumnFilterButton.BackColor = ((System.Drawing.Color)(resources.GetObject("gvPricing.Appearance.ColumnFilterButton.BackColor")));
            this.gvPricing.Appearance.ColumnFilterButton.BorderColor = ((System.Drawing.Color)(resources.GetObject("gvPricing.Appearance.ColumnFilterButton.BorderColor")));
            this.gvPricing.Appearance.ColumnFilterButton.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvPricing.Appearance.ColumnFilterButton.ForeColor")));
            this.gvPricing.Appearance.ColumnFilterButton.Options.UseBackColor = true;
            this.gvPricing.Appearance.ColumnFilterButton.Options.UseBorderColor = true;
            this.gvPricing.Appearance.ColumnFilterButton.Options.UseForeColor = true;
            this.gvPricing.Appearance.ColumnFilterButtonActive.BackColor = ((System.Drawing.Color)(resources.GetObject("gvPricing.Appearance.ColumnFilterButtonActive.BackColor")));
            this.gvPricing.Appearance.ColumnFilterButtonActive.BorderColor = ((System.Drawing.Color)(resources.GetObject("gvPricing.Appearance.ColumnFilterButtonActive.BorderColor")));
            this.gvPricing.Appearance.ColumnFilterButtonActive.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvPricing.Appearance.ColumnFilterButtonActive.ForeColor")));
            this.gvPricing.Appearance.ColumnFilterButtonActive.Options.UseBackColor = true;
            this.gvPricing.Appearance.ColumnFilterButtonActive.Options.UseBorderColor = true;
            this.gvPricing.Appearance.ColumnFilterButtonActive.Options.UseForeColor = true;
            this.gvPricing.Appearance.Empty.BackColor = ((System.Drawing.Color)(resources.GetObject("gvPricing.Appearance.Empty.BackColor")));
            this.gvPricing.Appearance.Empty.BackColor2 = ((System.Drawing.Color)(resources.GetObject("gvPricing.Appearance.Empty.BackColor2")));
            this.gvPricing.Appearance.Empty.Options.UseBackColor = true;
            this.gvPricing.Appearance.EvenRow.BackColor = ((System.Drawing.Color)(resources.GetObject("gvPricing.Appearance.EvenRow.BackColor")));
            this.gvPricing.Appearance.EvenRow.BorderColor = ((System.Drawing.Color)(resources.GetObject("gvPricing.Appearance.EvenRow.BorderColor")));
            this.gvPricing.Appearance.EvenRow.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvPricing.Appearance.EvenRow.ForeColor")));
            this.gvPricing.Appearance.EvenRow.Options.UseBackColor = true;
            this.gvPricing.Appearance.EvenRow.Options.UseBorderColor = true;
            this.gvPricing.Appearance.EvenRow.Options.UseForeColor = true;
            this.gvPricing.Appearance.FilterCloseButton.BackColor = ((System.Drawing.Color)(resources.GetObject("gvPricing.Appearance.FilterCloseButton.BackColor")));
            this.gvPricing.Appearance.FilterCloseButton.BorderColor = ((System.Drawing.Color)(resources.GetObject("gvPricing.Appearance.FilterCloseButton.BorderColor")));
            this.gvPricing.Appearance.FilterCloseButton.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvPricing.Appearance.FilterCloseButton.ForeColor")));
            this.gvPricing.Appearance.FilterCloseButton.Options.UseBackColor = true;
            this.gvPricing.Appearance.FilterCloseButton.Options.UseBorderColor = true;
            this.gvPricing.Appearance.FilterCloseButton.Options.UseForeColor = true;
            this.gvPricing.Appearance.FilterPanel.BackColor = ((System.Drawing.Color)(resources.GetObject("gvPricing.Appearance.FilterPanel.BackColor")));
            this.gvPricing.Appearance.FilterPanel.BackColor2 = ((System.Drawing.Color)(resources.GetObject("gvPricing.Appearance.FilterPanel.BackColor2")));
            this.gvPricing.Appearance.FilterPanel.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvPricing.Appearance.FilterPanel.ForeColor")));
            this.gvPricing.Appearance.FilterPanel.Options.UseBackColor = true;
            this.gvPricing.Appearance.FilterPanel.Options.UseForeColor = true;
            this.gvPricing.Appearance.FixedLine.BackColor = ((System.Drawing.Color)(resources.GetObject("gvPricing.Appearance.FixedLine.BackColor")));
            this.gvPricing.Appearance.FixedLine.Options.UseBackColor = true;
            this.gvPricing.Appearance.FocusedCell.BackColor = ((System.Drawing.Color)(resources.GetObject("gvPricing.Appearance.FocusedCell.BackColor")));
            this.gvPricing.Appearance.FocusedCell.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvPricing.Appearance.FocusedCell.ForeColor")));
            this.gvPricing.Appearance.FocusedCell.Options.UseBackColor = true;
            this.gvPricing.Appearance.FocusedCell.Options.UseForeColor = true;
            this.gvPricing.Appearance.FocusedRow.BackColor = ((System.Drawing.Color)(resources.GetObject("gvPricing.Appearance.FocusedRow.BackColor")));
            this.gvPricing.Appearance.FocusedRow.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvPricing.Appearance.FocusedRow.ForeColor")));
            this.gvPricing.Appearance.FocusedRow.Options.UseBackColor = true;
            this.gvPricing.Appearance.FocusedRow.Options.UseForeColor = true;
            this.gvPricing.Appearance.FooterPanel.BackColor = ((System.Drawing.Color)(resources.GetObject("gvPricing.Appearance.FooterPanel.BackColor")));
            this.gvPricing.Appearance.FooterPanel.BorderColor = ((System.Drawing.Color)(resources.GetObject("gvPricing.Appearance.FooterPanel.BorderColor")));
            this.gvPricing.Appearance.FooterPanel.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvPricing.Appearance.FooterPanel.ForeColor")));
            this.gvPricing.Appearance.FooterPanel.Options.UseBackColor = true;
            this.gvPricing.Appearance.FooterPanel.Options.UseBorderColor = true;
            this.gvPricing.Appearance.FooterPanel.Options.UseForeColor = true;
            this.gvPricing.Appearance.GroupButton.BackColor = ((System.Drawing.Color)(resources.GetObject("gvPricing.Appearance.GroupButton.BackColor")));
            this.gvPricing.Appearance.GroupButton.BorderColor = ((System.Drawing.Color)(resources.GetObject("gvPricing.Appearance.GroupButton.BorderColor")));
            this.gvPricing.Appearance.GroupButton.Options.UseBackColor = true;
            this.gvPricing.Appearance.GroupButton.Options.UseBorderColor = true;
            this.gvPricing.Appearance.GroupFooter.BackColor = ((System.Drawing.Color)(resources.GetObject("gvPricing.Appearance.GroupFooter.BackColor")));
            this.gvPricing.Appearance.GroupFooter.BorderColor = ((System.Drawing.Color)(resources.GetObject("gvPricing.Appearance.GroupFooter.BorderColor")));
            this.gvPricing.Appearance.GroupFooter.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvPricing.Appearance.GroupFooter.ForeColor")));
            this.gvPricing.Appearance.GroupFooter.Options.UseBackColor = true;
            this.gvPricing.Appearance.GroupFooter.Options.UseBorderColor = true;
            this.gvPricing.Appearance.GroupFooter.Options.UseForeColor = true;
            this.gvPricing.Appearance.GroupPanel.BackColor = ((System.Drawing.Color)(resources.GetObject("gvPricing.Appearance.GroupPanel.BackColor")));
            this.gvPricing.Appearance.GroupPanel.BackColor2 = ((System.Drawing.Color)(resources.GetObject("gvPricing.Appearance.GroupPanel.BackColor2")));
            this.gvPricing.Appearance.GroupPanel.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvPricing.Appearance.GroupPanel.ForeColor")));
            this.gvPricing.Appearance.GroupPanel.Options.UseBackColor = true;
            this.gvPricing.Appearance.GroupPanel.Options.UseForeColor = true;
            this.gvPricing.Appearance.GroupRow.BackColor = ((System.Drawing.Color)(resources.GetObject("gvPricing.Appearance.GroupRow.BackColor")));
            this.gvPricing.Appearance.GroupRow.BorderColor = ((System.Drawing.Color)(resources.GetObject("gvPricing.Appearance.GroupRow.BorderColor")));
            this.gvPricing.Appearance.GroupRow.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvPricing.Appearance.GroupRow.ForeColor")));
            this.gvPricing.Appearance.GroupRow.Options.UseBackColor = true;
            this.gvPricing.Appearance.GroupRow.Options.UseBorderColor = true;
            this.gvPricing.Appearance.GroupRow.Options.UseForeColor = true;
            this.gvPricing.Appearance.HeaderPanel.BackColor = ((System.Drawing.Color)(resources.GetObject("gvPricing.Appearance.HeaderPanel.BackColor")));
            this.gvPricing.Appearance.HeaderPanel.BorderColor = ((System.Drawing.Color)(resources.GetObject("gvPricing.Appearance.HeaderPanel.BorderColor")));
            this.gvPricing.Appearance.HeaderPanel.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvPricing.Appearance.HeaderPanel.ForeColor")));
            this.gvPricing.Appearance.HeaderPanel.Options.UseBackColor = true;
            this.gvPricing.Appearance.HeaderPanel.Options.UseBorderColor = true;
            this.gvPricing.Appearance.HeaderPanel.Options.UseForeColor = true;
            this.gvPricing.Appearance.HideSelectionRow.BackColor = ((System.Drawing.Color)(resources.GetObject("gvPricing.Appearance.HideSelectionRow.BackColor")));
            this.gvPricing.Appearance.HideSelectionRow.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvPricing.Appearance.HideSelectionRow.ForeColor")));
            this.gvPricing.Appearance.HideSelectionRow.Options.UseBackColor = true;
            this.gvPricing.Appearance.HideSelectionRow.Options.UseForeColor = true;
            this.gvPricing.Appearance.HorzLine.BackColor = ((System.Drawing.Color)(resources.GetObject("gvPricing.Appearance.HorzLine.BackColor")));
            this.gvPricing.Appearance.HorzLine.BorderColor = ((System.Drawing.Color)(resources.GetObject("gvPricing.Appearance.HorzLine.BorderColor")));
            this.gvPricing.Appearance.HorzLine.Options.UseBackColor = true;
            this.gvPricing.Appearance.HorzLine.Options.UseBorderColor = true;
            this.gvPricing.Appearance.OddRow.BackColor = ((System.Drawing.Color)(resources.GetObject("gvPricing.Appearance.OddRow.BackColor")));
            this.gvPricing.Appearance.OddRow.BorderColor = ((System.Drawing.Color)(resources.GetObject("gvPricing.Appearance.OddRow.BorderColor")));
            this.gvPricing.Appearance.OddRow.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvPricing.Appearance.OddRow.ForeColor")));
            this.gvPricing.Appearance.OddRow.Options.UseBackColor = true;
            this.gvPricing.Appearance.OddRow.Options.UseBorderColor = true;
            this.gvPricing.Appearance.OddRow.Options.UseForeColor = true;
            this.gvPricing.Appearance.Preview.BackColor = ((System.Drawing.Color)(resources.GetObject("gvPricing.Appearance.Preview.BackColor")));
            this.gvPricing.Appearance.Preview.Font = ((System.Drawing.Font)(resources.GetObject("gvPricing.Appearance.Preview.Font")));
            this.gvPricing.Appearance.Preview.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvPricing.Appearance.Preview.ForeColor")));
            this.gvPricing.Appearance.Preview.Options.UseBackColor = true;
            this.gvPricing.Appearance.Preview.Options.UseFont = true;
            this.gvPricing.Appearance.Preview.Options.UseForeColor = true;
            this.gvPricing.Appearance.Row.BackColor = ((System.Drawing.Color)(resources.GetObject("gvPricing.Appearance.Row.BackColor")));
            this.gvPricing.Appearance.Row.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvPricing.Appearance.Row.ForeColor")));
            this.gvPricing.Appearance.Row.Options.UseBackColor = true;
            this.gvPricing.Appearance.Row.Options.UseForeColor = true;
            this.gvPricing.Appearance.RowSeparator.BackColor = ((System.Drawing.Color)(resources.GetObject("gvPricing.Appearance.RowSeparator.BackColor")));
            this.gvPricing.Appearance.RowSeparator.BackColor2 = ((System.Drawing.Color)(resources.GetObject("gvPricing.Appearance.RowSeparator.BackColor2")));
            this.gvPricing.Appearance.RowSeparator.Options.UseBackColor = true;
            this.gvPricing.Appearance.SelectedRow.BackColor = ((System.Drawing.Color)(resources.GetObject("gvPricing.Appearance.SelectedRow.BackColor")));
            this.gvPricing.Appearance.SelectedRow.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvPricing.Appearance.SelectedRow.ForeColor")));
            this.gvPricing.Appearance.SelectedRow.Options.UseBackColor = true;
            this.gvPricing.Appearance.SelectedRow.Options.UseForeColor = true;
            this.gvPricing.Appearance.TopNewRow.BackColor = ((System.Drawing.Color)(resources.GetObject("gvPricing.Appearance.TopNewRow.BackColor")));
            this.gvPricing.Appearance.TopNewRow.Options.UseBackColor = true;
            this.gvPricing.Appearance.VertLine.BackColor = ((System.Drawing.Color)(resources.GetObject("gvPricing.Appearance.VertLine.BackColor")));
            this.gvPricing.Appearance.VertLine.BorderColor = ((System.Drawing.Color)(resources.GetObject("gvPricing.Appearance.VertLine.BorderColor")));
            this.gvPricing.Appearance.VertLine.Options.UseBackColor = true;
            this.gvPricing.Appearance.VertLine.Options.UseBorderColor = true;
            this.gvPricing.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colPriceCategory,
            this.colAccNo,
            this.colSuppCustItemCode,
            this.colUseFixedPrice,
            this.colFixedPrice,
            this.colFixedDetailDiscount,
            this.colPrice1,
            this.colQty1,
            this.colPrice2,
            this.colQty2,
            this.colPrice3,
            this.colQty3,
            this.colPrice4,
            this.colQty4});
            this.gvPricing.GridControl = this.gctrPricing;
            this.gvPricing.Name = "gvPricing";
            this.gvPricing.OptionsBehavior.Editable = false;
            this.gvPricing.OptionsCustomization.AllowFilter = false;
            this.gvPricing.OptionsView.EnableAppearanceEvenRow = true;
            this.gvPricing.OptionsView.EnableAppearanceOddRow = true;
            this.gvPricing.OptionsView.ShowGroupPanel = false;
            this.gvPricing.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.gvPricing_FocusedRowChanged);
            this.gvPricing.EndSorting += new System.EventHandler(this.gvPricing_EndSorting);
            // 
            // colPriceCategory
            // 
            resources.ApplyResources(this.colPriceCategory, "colPriceCategory");
            this.colPriceCategory.FieldName = "PriceCategory";
            this.colPriceCategory.Name = "colPriceCategory";
            // 
            // colAccNo
            // 
            resources.ApplyResources(this.colAccNo, "colAccNo");
            this.colAccNo.FieldName = "AccNo";
            this.colAccNo.Name = "colAccNo";
            // 
            // colSuppCustItemCode
            // 
            resources.ApplyResources(this.colSuppCustItemCode, "colSuppCustItemCode");
            this.colSuppCustItemCode.FieldName = "SuppCustItemCode";
            this.colSuppCustItemCode.Name = "colSuppCustItemCode";
            // 
            // colUseFixedPrice
            // 
            resources.ApplyResources(this.colUseFixedPrice, "colUseFixedPrice");
            this.colUseFixedPrice.ColumnEdit = this.repositoryItemCheckEdit1;
            this.colUseFixedPrice.FieldName = "UseFixedPrice";
            this.colUseFixedPrice.Name = "colUseFixedPrice";
            // 
            // repositoryItemCheckEdit1
            // 
            resources.ApplyResources(this.repositoryItemCheckEdit1, "repositoryItemCheckEdit1");
            this.repositoryItemCheckEdit1.Name = "repositoryItemCheckEdit1";
            this.repositoryItemCheckEdit1.ValueChecked = "T";
            this.repositoryItemCheckEdit1.ValueUnchecked = "F";
            // 
            // colFixedPrice
            // 
            resources.ApplyResources(this.colFixedPrice, "colFixedPrice");
            this.colFixedPrice.FieldName = "FixedPrice";
            this.colFixedPrice.Name = "colFixedPrice";
            // 
            // colPrice1
            // 
            resources.ApplyResources(this.colPrice1, "colPrice1");
            this.colPrice1.FieldName = "Price1";
            this.colPrice1.Name = "colPrice1";
            // 
            // colQty1
            // 
            resources.ApplyResources(this.colQty1, "colQty1");
            this.colQty1.FieldName = "Qty1";
            this.colQty1.Name = "colQty1";
            // 
            // colPrice2
            // 
            resources.ApplyResources(this.colPrice2, "colPrice2");
            this.colPrice2.FieldName = "Price2";
            this.colPrice2.Name = "colPrice2";
            // 
            // colQty2
            // 
            resources.ApplyResources(this.colQty2, "colQty2");
            this.colQty2.FieldName = "Qty2";
            this.colQty2.Name = "colQty2";
            // 
            // colPrice3
            // 
            resources.ApplyResources(this.colPrice3, "colPrice3");
            this.colPrice3.FieldName = "Price3";
            this.colPrice3.Name = "colPrice3";
            // 
            // colQty3
            // 
            resources.ApplyResources(this.colQty3, "colQty3");
            this.colQty3.FieldName = "Qty3";
            this.colQty3.Name = "colQty3";
            // 
            // colPrice4
            // 
            resources.ApplyResources(this.colPrice4, "colPrice4");
            this.colPrice4.FieldName = "Price4";
            this.colPrice4.Name = "colPrice4";
            // 
            // colQty4
            // 
            resources.ApplyResources(this.colQty4, "colQty4");
            this.colQty4.FieldName = "Qty4";
            this.colQty4.Name = "colQty4";
            // 
            // colFixedDetailDiscount
            // 
            resources.ApplyResources(this.colFixedDetailDiscount, "colFixedDetailDiscount");
            this.colFixedDetailDiscount.FieldName = "FixedDetailDiscount";
            this.colFixedDetailDiscount.Name = "colFixedDetailDiscount";
            // 
            // panelControl1
            // 
            this.panelControl1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl1.Controls.Add(this.lblMaxSalePrice);
            this.panelControl1.Controls.Add(this.pnPricingTopRight);
            this.panelControl1.Controls.Add(this.label24);
            this.panelControl1.Controls.Add(this.label20);
            this.panelControl1.Controls.Add(this.lblMinSalePrice);
            resources.ApplyResources(this.panelControl1, "panelControl1");
            this.panelControl1.Name = "panelControl1";
            // 
            // lblMaxSalePrice
            // 
            this.lblMaxSalePrice.ForeColor = System.Drawing.Color.Blue;
            resources.ApplyResources(this.lblMaxSalePrice, "lblMaxSalePrice");
            this.lblMaxSalePrice.Name = "lblMaxSalePrice";
            // 
            // pnPricingTopRight
            // 
            this.pnPricingTopRight.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnPricingTopRight.Controls.Add(this.lblStandardPrice2);
            this.pnPricingTopRight.Controls.Add(this.label15);
            this.pnPricingTopRight.Controls.Add(this.lblEncodedCost);
            this.pnPricingTopRight.Controls.Add(this.labelEncodedCost);
            this.pnPricingTopRight.Controls.Add(this.lblPriceCategory);
            this.pnPricingTopRight.Controls.Add(this.lblPrice4);
            this.pnPricingTopRight.Controls.Add(this.lblQty4);
            this.pnPricingTopRight.Controls.Add(this.lblPrice3);
            this.pnPricingTopRight.Controls.Add(this.lblQty3);
            this.pnPricingTopRight.Controls.Add(this.lblPrice2);
            this.pnPricingTopRight.Controls.Add(this.lblQty2);
            this.pnPricingTopRight.Controls.Add(this.lblPrice1);
            this.pnPricingTopRight.Controls.Add(this.lblQty1);
            this.pnPricingTopRight.Controls.Add(this.label7);
            this.pnPricingTopRight.Controls.Add(this.label8);
            this.pnPricingTopRight.Controls.Add(this.label9);
            this.pnPricingTopRight.Controls.Add(this.label10);
            this.pnPricingTopRight.Controls.Add(this.label11);
            this.pnPricingTopRight.Controls.Add(this.label12);
            this.pnPricingTopRight.Controls.Add(this.lblStandardPrice);
            this.pnPricingTopRight.Controls.Add(this.label16);
            this.pnPricingTopRight.Controls.Add(this.label13);
            resources.ApplyResources(this.pnPricingTopRight, "pnPricingTopRight");
            this.pnPricingTopRight.Name = "pnPricingTopRight";
            // 
            // lblStandardPrice2
            // 
            resources.ApplyResources(this.lblStandardPrice2, "lblStandardPrice2");
            this.lblStandardPrice2.Name = "lblStandardPrice2";
            // 
            // label15
            // 
            resources.ApplyResources(this.label15, "label15");
            this.label15.Name = "label15";
            // 
            // lblEncodedCost
            // 
            resources.ApplyResources(this.lblEncodedCost, "lblEncodedCost");
            this.lblEncodedCost.Name = "lblEncodedCost";
            // 
            // labelEncodedCost
            // 
            resources.ApplyResources(this.labelEncodedCost, "labelEncodedCost");
            this.labelEncodedCost.Name = "labelEncodedCost";
            // 
            // lblPriceCategory
            // 
            resources.ApplyResources(this.lblPriceCategory, "lblPriceCategory");
            this.lblPriceCategory.Name = "lblPriceCategory";
            // 
            // lblPrice4
            // 
            this.lblPrice4.ForeColor = System.Drawing.Color.Blue;
            resources.ApplyResources(this.lblPrice4, "lblPrice4");
            this.lblPrice4.Name = "lblPrice4";
            // 
            // lblQty4
            // 
            this.lblQty4.ForeColor = System.Drawing.Color.Blue;
            resources.ApplyResources(this.lblQty4, "lblQty4");
            this.lblQty4.Name = "lblQty4";
            // 
            // lblPrice3
            // 
            this.lblPrice3.ForeColor = System.Drawing.Color.Blue;
            resources.ApplyResources(this.lblPrice3, "lblPrice3");
            this.lblPrice3.Name = "lblPrice3";
            // 
            // lblQty3
            // 
            this.lblQty3.ForeColor = System.Drawing.Color.Blue;
            resources.ApplyResources(this.lblQty3, "lblQty3");
            this.lblQty3.Name = "lblQty3";
            // 
            // lblPrice2
            // 
            this.lblPrice2.ForeColor = System.Drawing.Color.Blue;
            resources.ApplyResources(this.lblPrice2, "lblPrice2");
            this.lblPrice2.Name = "lblPrice2";
            // 
            // lblQty2
            // 
            this.lblQty2.ForeColor = System.Drawing.Color.Blue;
            resources.ApplyResources(this.lblQty2, "lblQty2");
            this.lblQty2.Name = "lblQty2";
            // 
            // lblPrice1
            // 
            this.lblPrice1.ForeColor = System.Drawing.Color.Blue;
            resources.ApplyResources(this.lblPrice1, "lblPrice1");
            this.lblPrice1.Name = "lblPrice1";
            // 
            // lblQty1
            // 
            this.lblQty1.ForeColor = System.Drawing.Color.Blue;
            resources.ApplyResources(this.lblQty1, "lblQty1");
            this.lblQty1.Name = "lblQty1";
            // 
            // label7
            // 
            this.label7.BackColor = System.Drawing.Color.DarkGoldenrod;
            resources.ApplyResources(this.label7, "label7");
            this.label7.ForeColor = System.Drawing.Color.White;
            this.label7.Name = "label7";
            // 
            // label8
            // 
            this.label8.BackColor = System.Drawing.Color.DarkGoldenrod;
            resources.ApplyResources(this.label8, "label8");
            this.label8.ForeColor = System.Drawing.Color.White;
            this.label8.Name = "label8";
            // 
            // label9
            // 
            this.label9.BackColor = System.Drawing.Color.DarkGoldenrod;
            resources.ApplyResources(this.label9, "label9");
            this.label9.ForeColor = System.Drawing.Color.White;
            this.label9.Name = "label9";
            // 
            // label10
            // 
            this.label10.BackColor = System.Drawing.Color.DarkGoldenrod;
            resources.ApplyResources(this.label10, "label10");
            this.label10.ForeColor = System.Drawing.Color.White;
            this.label10.Name = "label10";
            // 
            // label11
            // 
            this.label11.BackColor = System.Drawing.Color.DarkGoldenrod;
            resources.ApplyResources(this.label11, "label11");
            this.label11.ForeColor = System.Drawing.Color.White;
            this.label11.Name = "label11";
            // 
            // label12
            // 
            this.label12.BackColor = System.Drawing.Color.DarkGoldenrod;
            resources.ApplyResources(this.label12, "label12");
            this.label12.ForeColor = System.Drawing.Color.White;
            this.label12.Name = "label12";
            // 
            // lblStandardPrice
            // 
            resources.ApplyResources(this.lblStandardPrice, "lblStandardPrice");
            this.lblStandardPrice.Name = "lblStandardPrice";
            // 
            // label16
            // 
            resources.ApplyResources(this.label16, "label16");
            this.label16.Name = "label16";
            // 
            // label13
            // 
            resources.ApplyResources(this.label13, "label13");
            this.label13.Name = "label13";
            // 
            // label24
            // 
            resources.ApplyResources(this.label24, "label24");
            this.label24.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label24.Name = "label24";
            // 
            // label20
            // 
            resources.ApplyResources(this.label20, "label20");
            this.label20.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label20.Name = "label20";
            // 
            // lblMinSalePrice
            // 
            this.lblMinSalePrice.ForeColor = System.Drawing.Color.Blue;
            resources.ApplyResources(this.lblMinSalePrice, "lblMinSalePrice");
            this.lblMinSalePrice.Name = "lblMinSalePrice";
            // 
            // tabPriceHistory
            // 
            this.tabPriceHistory.Controls.Add(this.splitterControl1);
            this.tabPriceHistory.Controls.Add(this.ucPriceHistory1);
            this.tabPriceHistory.Controls.Add(this.ucInquiryAging1);
            this.tabPriceHistory.Name = "tabPriceHistory";
            resources.ApplyResources(this.tabPriceHistory, "tabPriceHistory");
            // 
            // splitterControl1
            // 
            resources.ApplyResources(this.splitterControl1, "splitterControl1");
            this.splitterControl1.Name = "splitterControl1";
            this.splitterControl1.TabStop = false;
            // 
            // ucPriceHistory1
            // 
            resources.ApplyResources(this.ucPriceHistory1, "ucPriceHistory1");
            this.ucPriceHistory1.Name = "ucPriceHistory1";
            // 
            // ucInquiryAging1
            // 
            resources.ApplyResources(this.ucInquiryAging1, "ucInquiryAging1");
            this.ucInquiryAging1.Name = "ucInquiryAging1";
            // 
            // tabItemReplacement
            // 
            this.tabItemReplacement.Controls.Add(this.ucItemReplacement1);
            this.tabItemReplacement.Name = "tabItemReplacement";
            resources.ApplyResources(this.tabItemReplacement, "tabItemReplacement");
            // 
            // ucItemReplacement1
            // 
            this.ucItemReplacement1.ItemCodeChangedEventHandle = null;
            resources.ApplyResources(this.ucItemReplacement1, "ucItemReplacement1");
            this.ucItemReplacement1.Name = "ucItemReplacement1";
            // 
            // tabUpToDateCost
            // 
            this.tabUpToDateCost.Controls.Add(this.ucUtdCost1);
            this.tabUpToDateCost.Name = "tabUpToDateCost";
            resources.ApplyResources(this.tabUpToDateCost, "tabUpToDateCost");
            // 
            // ucUtdCost1
            // 
            resources.ApplyResources(this.ucUtdCost1, "ucUtdCost1");
            this.ucUtdCost1.Name = "ucUtdCost1";
            // 
            // pnUomLeft
            // 
            this.pnUomLeft.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnUomLeft.Controls.Add(this.gctrUOM);
            resources.ApplyResources(this.pnUomLeft, "pnUomLeft");
            this.pnUomLeft.Name = "pnUomLeft";
            // 
            // gctrUOM
            // 
            resources.ApplyResources(this.gctrUOM, "gctrUOM");
            this.gctrUOM.MainView = this.gvUOM;
            this.gctrUOM.Name = "gctrUOM";
            this.gctrUOM.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemTextEditUOM,
            this.repositoryItemTextEditRate,
            this.repositoryItemTextEditShelf});
            this.gctrUOM.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvUOM});
            // 
            // gvUOM
            // 
            this.gvUOM.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colUOM,
            this.colRate,
            this.colShelf});
            this.gvUOM.GridControl = this.gctrUOM;
            this.gvUOM.Name = "gvUOM";
            this.gvUOM.OptionsBehavior.Editable = false;
            this.gvUOM.OptionsCustomization.AllowFilter = false;
            this.gvUOM.OptionsCustomization.AllowGroup = false;
            this.gvUOM.OptionsView.ShowGroupPanel = false;
            this.gvUOM.SortInfo.AddRange(new DevExpress.XtraGrid.Columns.GridColumnSortInfo[] {
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.colRate, DevExpress.Data.ColumnSortOrder.Descending)});
            this.gvUOM.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.gvUOM_FocusedRowChanged);
            this.gvUOM.EndSorting += new System.EventHandler(this.gvUOM_EndSorting);
            // 
            // colUOM
            // 
            this.colUOM.ColumnEdit = this.repositoryItemTextEditUOM;
            resources.ApplyResources(this.colUOM, "colUOM");
            this.colUOM.FieldName = "UOM";
            this.colUOM.Name = "colUOM";
            // 
            // repositoryItemTextEditUOM
            // 
            resources.ApplyResources(this.repositoryItemTextEditUOM, "repositoryItemTextEditUOM");
            this.repositoryItemTextEditUOM.Name = "repositoryItemTextEditUOM";
            this.repositoryItemTextEditUOM.ReadOnly = true;
            // 
            // colRate
            // 
            this.colRate.ColumnEdit = this.repositoryItemTextEditRate;
            resources.ApplyResources(this.colRate, "colRate");
            this.colRate.FieldName = "Rate";
            this.colRate.Name = "colRate";
            // 
            // repositoryItemTextEditRate
            // 
            resources.ApplyResources(this.repositoryItemTextEditRate, "repositoryItemTextEditRate");
            this.repositoryItemTextEditRate.Name = "repositoryItemTextEditRate";
            this.repositoryItemTextEditRate.ReadOnly = true;
            // 
            // colShelf
            // 
            this.colShelf.ColumnEdit = this.repositoryItemTextEditShelf;
            resources.ApplyResources(this.colShelf, "colShelf");
            this.colShelf.FieldName = "Shelf";
            this.colShelf.Name = "colShelf";
            // 
            // repositoryItemTextEditShelf
            // 
            resources.ApplyResources(this.repositoryItemTextEditShelf, "repositoryItemTextEditShelf");
            this.repositoryItemTextEditShelf.Name = "repositoryItemTextEditShelf";
            this.repositoryItemTextEditShelf.ReadOnly = true;
            // 
            // pnMiddleTop
            // 
            this.pnMiddleTop.BackColor = System.Drawing.Color.Transparent;
            this.pnMiddleTop.Controls.Add(this.lblUOM);
            resources.ApplyResources(this.pnMiddleTop, "pnMiddleTop");
            this.pnMiddleTop.Name = "pnMiddleTop";
            // 
            // lblUOM
            // 
            this.lblUOM.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.lblUOM, "lblUOM");
            this.lblUOM.ForeColor = System.Drawing.Color.DarkGreen;
            this.lblUOM.Name = "lblUOM";
            // 
            // tabNote
            // 
            this.tabNote.Controls.Add(this.memoNote);
            this.tabNote.Name = "tabNote";
            resources.ApplyResources(this.tabNote, "tabNote");
            // 
            // memoNote
            // 
            resources.ApplyResources(this.memoNote, "memoNote");
            this.memoNote.Name = "memoNote";
            this.memoNote.ReadOnly = true;
            // 
            // tabFurtDesc
            // 
            this.tabFurtDesc.Controls.Add(this.memoFurtDesc);
            this.tabFurtDesc.Name = "tabFurtDesc";
            resources.ApplyResources(this.tabFurtDesc, "tabFurtDesc");
            // 
            // memoFurtDesc
            // 
            resources.ApplyResources(this.memoFurtDesc, "memoFurtDesc");
            this.memoFurtDesc.Name = "memoFurtDesc";
            this.memoFurtDesc.ReadOnly = true;
            // 
            // tabStockImage
            // 
            this.tabStockImage.Controls.Add(this.ucStockImage1);
            this.tabStockImage.Name = "tabStockImage";
            resources.ApplyResources(this.tabStockImage, "tabStockImage");
            // 
            // ucStockImage1
            // 
            resources.ApplyResources(this.ucStockImage1, "ucStockImage1");
            this.ucStockImage1.Name = "ucStockImage1";
            // 
            // tabStockCard
            // 
            this.tabStockCard.Controls.Add(this.ucStockCard1);
            this.tabStockCard.Name = "tabStockCard";
            resources.ApplyResources(this.tabStockCard, "tabStockCard");
            // 
            // ucStockCard1
            // 
            resources.ApplyResources(this.ucStockCard1, "ucStockCard1");
            this.ucStockCard1.Name = "ucStockCard1";
            // 
            // tabItemBatchBalance
            // 
            this.tabItemBatchBalance.Controls.Add(this.ucItemBatchBalance1);
            this.tabItemBatchBalance.Name = "tabItemBatchBalance";
            resources.ApplyResources(this.tabItemBatchBalance, "tabItemBatchBalance");
            // 
            // ucItemBatchBalance1
            // 
            resources.ApplyResources(this.ucItemBatchBalance1, "ucItemBatchBalance1");
            this.ucItemBatchBalance1.Name = "ucItemBatchBalance1";
            // 
            // tabBOM
            // 
            this.tabBOM.Controls.Add(this.ucItemBom1);
            this.tabBOM.Name = "tabBOM";
            resources.ApplyResources(this.tabBOM, "tabBOM");
            // 
            // ucItemBom1
            // 
            resources.ApplyResources(this.ucItemBom1, "ucItemBom1");
            this.ucItemBom1.Name = "ucItemBom1";
            // 
            // panelHeader1
            // 
            resources.ApplyResources(this.panelHeader1, "panelHeader1");
            this.panelHeader1.HelpNavigator = System.Windows.Forms.HelpNavigator.AssociateIndex;
            this.panelHeader1.HelpTopicId = "Stock_Item_Inquiry.htm";
            this.panelHeader1.Name = "panelHeader1";
            // 
            // timer1
            // 
            this.timer1.Interval = 300000;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // FormItemInquiry
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.CancelButton = this.sbtnClose;
            this.Controls.Add(this.pnMiddle);
            this.Controls.Add(this.pnTop2);
            this.Controls.Add(this.pnTop1);
            this.Controls.Add(this.panelHeader1);
            this.KeyPreview = true;
            this.Name = "FormItemInquiry";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Activated += new System.EventHandler(this.FormItemInquiry_Activated);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormItemInquiry_FormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FormItemInquiry_FormClosed);
            this.Load += new System.EventHandler(this.FormItemInquiry_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FormItemInquiry_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.pnTop1)).EndInit();
            this.pnTop1.ResumeLayout(false);
            this.pnTop1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.textEditItemCode.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.luedtItemCode.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnTop2)).EndInit();
            this.pnTop2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gbBasicInfo)).EndInit();
            this.gbBasicInfo.ResumeLayout(false);
            this.gbBasicInfo.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtItemType.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtItemGroup.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDesc2.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDesc.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnMiddle)).EndInit();
            this.pnMiddle.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tabctrMaster)).EndInit();
            this.tabctrMaster.ResumeLayout(false);
            this.tabUomDetail.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tabctrDetail)).EndInit();
            this.tabctrDetail.ResumeLayout(false);
            this.tabStockLevel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pnStockLevelBottom)).EndInit();
            this.pnStockLevelBottom.ResumeLayout(false);
            this.pnStockLevelBottom.PerformLayout();
            this.tabPricing.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pnPricingTopMiddle)).EndInit();
            this.pnPricingTopMiddle.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gctrPricing)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvPricing)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            this.panelControl1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pnPricingTopRight)).EndInit();
            this.pnPricingTopRight.ResumeLayout(false);
            this.pnPricingTopRight.PerformLayout();
            this.tabPriceHistory.ResumeLayout(false);
            this.tabItemReplacement.ResumeLayout(false);
            this.tabUpToDateCost.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pnUomLeft)).EndInit();
            this.pnUomLeft.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gctrUOM)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvUOM)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEditUOM)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEditRate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEditShelf)).EndInit();
            this.pnMiddleTop.ResumeLayout(false);
            this.tabNote.ResumeLayout(false);
            this.tabFurtDesc.ResumeLayout(false);
            this.tabStockImage.ResumeLayout(false);
            this.tabStockCard.ResumeLayout(false);
            this.tabItemBatchBalance.ResumeLayout(false);
            this.tabBOM.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private CYDETOR.TelroNex.Controls.PanelHeader panelHeader1;
        private DevExpress.XtraEditors.PanelControl pnTop1;
        private DevExpress.XtraEditors.TextEdit textEditItemCode;
        private DevExpress.XtraEditors.SimpleButton sbtnItemSearch;
        private DevExpress.XtraEditors.SimpleButton sbtnReInquiry;
        private DevExpress.XtraEditors.SimpleButton sbtnClose;
        private DevExpress.XtraEditors.LookUpEdit luedtItemCode;
        private System.Windows.Forms.Label label1;
        private DevExpress.XtraEditors.PanelControl pnTop2;
        private DevExpress.XtraEditors.GroupControl gbBasicInfo;
        private System.Windows.Forms.Label label6;
        private DevExpress.XtraEditors.TextEdit txtItemType;
        private System.Windows.Forms.Label label5;
        private DevExpress.XtraEditors.TextEdit txtItemGroup;
        private DevExpress.XtraEditors.TextEdit txtDesc2;
        private DevExpress.XtraEditors.TextEdit txtDesc;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label2;
        private DevExpress.XtraEditors.PanelControl pnMiddle;
        private DevExpress.XtraTab.XtraTabControl tabctrDetail;
        private DevExpress.XtraTab.XtraTabPage tabStockLevel;
        private CYDETOR.TelroNex.Stock.StockLevel.UCStockLevel ucStockLevel1;
        private DevExpress.XtraEditors.PanelControl pnStockLevelBottom;
        private System.Windows.Forms.Label lblReOQty;
        private System.Windows.Forms.Label label23;
        private System.Windows.Forms.Label lblReOLvl;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.Label lblNormLvl;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.Label lblMaxQty;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.Label lblMinQty;
        private System.Windows.Forms.Label label21;
        private DevExpress.XtraTab.XtraTabPage tabPricing;
        private DevExpress.XtraEditors.PanelControl pnPricingTopMiddle;
        private DevExpress.XtraGrid.GridControl gctrPricing;
        private DevExpress.XtraGrid.Views.Grid.GridView gvPricing;
        private DevExpress.XtraGrid.Columns.GridColumn colPriceCategory;
        private DevExpress.XtraGrid.Columns.GridColumn colAccNo;
        private DevExpress.XtraGrid.Columns.GridColumn colSuppCustItemCode;
        private DevExpress.XtraGrid.Columns.GridColumn colFixedPrice;
        private DevExpress.XtraGrid.Columns.GridColumn colPrice1;
        private DevExpress.XtraGrid.Columns.GridColumn colQty1;
        private DevExpress.XtraGrid.Columns.GridColumn colPrice2;
        private DevExpress.XtraGrid.Columns.GridColumn colQty2;
        private DevExpress.XtraGrid.Columns.GridColumn colPrice3;
        private DevExpress.XtraGrid.Columns.GridColumn colQty3;
        private DevExpress.XtraGrid.Columns.GridColumn colPrice4;
        private DevExpress.XtraGrid.Columns.GridColumn colQty4;
        private DevExpress.XtraEditors.PanelControl panelControl1;
        private DevExpress.XtraEditors.PanelControl pnPricingTopRight;
        private System.Windows.Forms.Label lblStandardPrice2;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.Label lblEncodedCost;
        private System.Windows.Forms.Label labelEncodedCost;
        private System.Windows.Forms.Label lblPriceCategory;
        private System.Windows.Forms.Label lblPrice4;
        private System.Windows.Forms.Label lblQty4;
        private System.Windows.Forms.Label lblPrice3;
        private System.Windows.Forms.Label lblQty3;
        private System.Windows.Forms.Label lblPrice2;
        private System.Windows.Forms.Label lblQty2;
        private System.Windows.Forms.Label lblPrice1;
        private System.Windows.Forms.Label lblQty1;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Label lblStandardPrice;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Label label24;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.Label lblMinSalePrice;
        private System.Windows.Forms.Label lblMaxSalePrice;
        private DevExpress.XtraTab.XtraTabPage tabPriceHistory;
        private DevExpress.XtraEditors.SplitterControl splitterControl1;
        private CYDETOR.TelroNex.Invoicing.PriceHistory.UCPriceHistory ucPriceHistory1;
        private CYDETOR.TelroNex.Inquiry.UserControls.UCInquiryAging ucInquiryAging1;
        private DevExpress.XtraTab.XtraTabPage tabItemReplacement;
        private CYDETOR.TelroNex.Inquiry.UCItemReplacement ucItemReplacement1;
        private DevExpress.XtraTab.XtraTabPage tabUpToDateCost;
        private CYDETOR.TelroNex.Stock.Item.UCUtdCost ucUtdCost1;
        private DevExpress.XtraEditors.PanelControl pnUomLeft;
        private DevExpress.XtraGrid.GridControl gctrUOM;
        private DevExpress.XtraGrid.Views.Grid.GridView gvUOM;
        private DevExpress.XtraGrid.Columns.GridColumn colUOM;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemTextEditUOM;
        private DevExpress.XtraGrid.Columns.GridColumn colRate;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemTextEditRate;
        private DevExpress.XtraGrid.Columns.GridColumn colShelf;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemTextEditShelf;
        private System.Windows.Forms.Panel pnMiddleTop;
        private System.Windows.Forms.Label lblUOM;
        private DevExpress.XtraTab.XtraTabControl tabctrMaster;
        private DevExpress.XtraTab.XtraTabPage tabUomDetail;
        private DevExpress.XtraTab.XtraTabPage tabNote;
        private DevExpress.XtraTab.XtraTabPage tabFurtDesc;
        private DevExpress.XtraTab.XtraTabPage tabStockImage;
        private DevExpress.XtraTab.XtraTabPage tabStockCard;
        private DevExpress.XtraTab.XtraTabPage tabItemBatchBalance;
        private DevExpress.XtraTab.XtraTabPage tabBOM;
        private CYDETOR.Controls.MemoEdit memoNote;
        private CYDETOR.Controls.MemoEdit memoFurtDesc;
        private CYDETOR.TelroNex.Inquiry.UserControls.UCStockImageFullSize ucStockImage1;
        private CYDETOR.TelroNex.Inquiry.UserControls.UCItemBatchBalance ucItemBatchBalance1;
        private CYDETOR.TelroNex.Inquiry.UCItemBom ucItemBom1;
        private CYDETOR.TelroNex.Stock.StockCard.UCStockCard ucStockCard1;
        private System.Windows.Forms.ImageList imageList1;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit1;
        private DevExpress.XtraGrid.Columns.GridColumn colUseFixedPrice;
        private System.Windows.Forms.Label lblDisplayTotalQty;
        private System.Windows.Forms.Timer timer1;
        private DevExpress.XtraGrid.Columns.GridColumn colFixedDetailDiscount;
    }
}
