namespace CYDETOR.TelroNex.SerialNumber2.CheckSerialNumberQuantity {
    partial class FormSerialNoQtyNotMatch {
        private System.ComponentModel.IContainer components;

        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormSerialNoQtyNotMatch));
            this.barManager1 = new DevExpress.XtraBars.BarManager(this.components);
            this.bar1 = new DevExpress.XtraBars.Bar();
            this.barSubItem1 = new DevExpress.XtraBars.BarSubItem();
            this.barBtnDesignReport = new DevExpress.XtraBars.BarButtonItem();
            this.barBtnReportOption = new DevExpress.XtraBars.BarButtonItem();
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.panelHeader1 = new CYDETOR.TelroNex.Controls.PanelHeader();
            this.pnlCtrlCriteria = new DevExpress.XtraEditors.PanelControl();
            this.groupControlReportOption = new DevExpress.XtraEditors.GroupControl();
            this.chkedtShowCriteria = new DevExpress.XtraEditors.CheckEdit();
            this.groupControlFilterByDocument = new DevExpress.XtraEditors.GroupControl();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.chdListBoxOpeningBalanceDocType = new DevExpress.XtraEditors.CheckedListBoxControl();
            this.chkListBoxStockDocType = new DevExpress.XtraEditors.CheckedListBoxControl();
            this.chkListBoxPurchaseDocType = new DevExpress.XtraEditors.CheckedListBoxControl();
            this.chkListBoxSalesDocType = new DevExpress.XtraEditors.CheckedListBoxControl();
            this.groupControlFilterOptions = new DevExpress.XtraEditors.GroupControl();
            this.label5 = new System.Windows.Forms.Label();
            this.ucItemSelector1 = new CYDETOR.TelroNex.FilterUI.UCItemSelector();
            this.pnlCtrlCenter = new DevExpress.XtraEditors.PanelControl();
            this.sBtnClose = new DevExpress.XtraEditors.SimpleButton();
            this.printButton1 = new CYDETOR.TelroNex.Controls.PrintButton();
            this.previewButton1 = new CYDETOR.TelroNex.Controls.PreviewButton();
            this.sBtnInquiry = new DevExpress.XtraEditors.SimpleButton();
            this.pnlCntrlGrid = new DevExpress.XtraEditors.PanelControl();
            this.xtraTabControl1 = new DevExpress.XtraTab.XtraTabControl();
            this.xtraTabPage1 = new DevExpress.XtraTab.XtraTabPage();
            this.gridCtrlSerialNoQty = new DevExpress.XtraGrid.GridControl();
            this.gvSerialNo = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colDocType = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDocNo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDocDate = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colItemCode = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colQty = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colSerialNoQty = new DevExpress.XtraGrid.Columns.GridColumn();
            this.xtraTabPage2 = new DevExpress.XtraTab.XtraTabPage();
            this.memoEditCriteria = new DevExpress.XtraEditors.MemoEdit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlCtrlCriteria)).BeginInit();
            this.pnlCtrlCriteria.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.groupControlReportOption)).BeginInit();
            this.groupControlReportOption.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtShowCriteria.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControlFilterByDocument)).BeginInit();
            this.groupControlFilterByDocument.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chdListBoxOpeningBalanceDocType)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkListBoxStockDocType)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkListBoxPurchaseDocType)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkListBoxSalesDocType)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControlFilterOptions)).BeginInit();
            this.groupControlFilterOptions.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pnlCtrlCenter)).BeginInit();
            this.pnlCtrlCenter.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pnlCntrlGrid)).BeginInit();
            this.pnlCntrlGrid.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl1)).BeginInit();
            this.xtraTabControl1.SuspendLayout();
            this.xtraTabPage1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridCtrlSerialNoQty)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvSerialNo)).BeginInit();
            this.xtraTabPage2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.memoEditCriteria.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // barManager1
            // 
            this.barManager1.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
            this.bar1});
            this.barManager1.DockControls.Add(this.barDockControlTop);
            this.barManager1.DockControls.Add(this.barDockControlBottom);
            this.barManager1.DockControls.Add(this.barDockControlLeft);
            this.barManager1.DockControls.Add(this.barDockControlRight);
            this.barManager1.Form = this;
            this.barManager1.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.barSubItem1,
            this.barBtnDesignReport,
            this.barBtnReportOption});
            this.barManager1.MainMenu = this.bar1;
            this.barManager1.MaxItemId = 3;
            // 
            // bar1
            // 
            this.bar1.BarName = "Custom 2";
            this.bar1.DockCol = 0;
            this.bar1.DockRow = 0;
            this.bar1.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.bar1.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barSubItem1, true)});
            this.bar1.OptionsBar.AllowQuickCustomization = false;
            this.bar1.OptionsBar.DrawDragBorder = false;
            this.bar1.OptionsBar.MultiLine = true;
            this.bar1.OptionsBar.UseWholeRow = true;
            resources.ApplyResources(this.bar1, "bar1");
            // 
            // barSubItem1
            // 
            resources.ApplyResources(this.barSubItem1, "barSubItem1");
            this.barSubItem1.Id = 0;
            this.barSubItem1.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barBtnDesignReport),
            new DevExpress.XtraBars.LinkPersistInfo(this.barBtnReportOption, true)});
            this.barSubItem1.MergeOrder = 1;
            this.barSubItem1.Name = "barSubItem1";
            // 
            // barBtnDesignReport
            // 
            resources.ApplyResources(this.barBtnDesignReport, "barBtnDesignReport");
            this.barBtnDesignReport.Id = 1;
            this.barBtnDesignReport.Name = "barBtnDesignReport";
            this.barBtnDesignReport.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barBtnDesignReport_ItemClick);
            // 
            // barBtnReportOption
            // 
            resources.ApplyResources(this.barBtnReportOption, "barBtnReportOption");
            this.barBtnReportOption.Id = 2;
            this.barBtnReportOption.Name = "barBtnReportOption";
            this.barBtnReportOption.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barBtnReportOption_ItemClick);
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
            this.panelHeader1.Name = "panelHeader1";
            // 
            // pnlCtrlCriteria
            // 
            resources.ApplyResources(this.pnlCtrlCriteria, "pnlCtrlCriteria");
            this.pnlCtrlCriteria.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnlCtrlCriteria.Controls.Add(this.groupControlReportOption);
            this.pnlCtrlCriteria.Controls.Add(this.groupControlFilterByDocument);
            this.pnlCtrlCriteria.Controls.Add(this.groupControlFilterOptions);
            this.pnlCtrlCriteria.Name = "pnlCtrlCriteria";
            // 
            // groupControlReportOption
            // 
            resources.ApplyResources(this.groupControlReportOption, "groupControlReportOption");
            this.groupControlReportOption.Controls.Add(this.chkedtShowCriteria);
            this.groupControlReportOption.Name = "groupControlReportOption";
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
            this.chkedtShowCriteria.CheckedChanged += new System.EventHandler(this.chkedtShowCriteria_CheckedChanged);
            // 
            // groupControlFilterByDocument
            // 
            resources.ApplyResources(this.groupControlFilterByDocument, "groupControlFilterByDocument");
            this.groupControlFilterByDocument.Controls.Add(this.label4);
            this.groupControlFilterByDocument.Controls.Add(this.label3);
            this.groupControlFilterByDocument.Controls.Add(this.label2);
            this.groupControlFilterByDocument.Controls.Add(this.label1);
            this.groupControlFilterByDocument.Controls.Add(this.chdListBoxOpeningBalanceDocType);
            this.groupControlFilterByDocument.Controls.Add(this.chkListBoxStockDocType);
            this.groupControlFilterByDocument.Controls.Add(this.chkListBoxPurchaseDocType);
            this.groupControlFilterByDocument.Controls.Add(this.chkListBoxSalesDocType);
            this.groupControlFilterByDocument.Name = "groupControlFilterByDocument";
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
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // chdListBoxOpeningBalanceDocType
            // 
            resources.ApplyResources(this.chdListBoxOpeningBalanceDocType, "chdListBoxOpeningBalanceDocType");
            this.chdListBoxOpeningBalanceDocType.ItemHeight = 16;
            this.chdListBoxOpeningBalanceDocType.Name = "chdListBoxOpeningBalanceDocType";
            this.chdListBoxOpeningBalanceDocType.ItemCheck += new DevExpress.XtraEditors.Controls.ItemCheckEventHandler(this.chdListBoxOpeningBalanceDocType_ItemCheck);
            // 
            // chkListBoxStockDocType
            // 
            resources.ApplyResources(this.chkListBoxStockDocType, "chkListBoxStockDocType");
            this.chkListBoxStockDocType.ItemHeight = 16;
            this.chkListBoxStockDocType.Name = "chkListBoxStockDocType";
            this.chkListBoxStockDocType.ItemCheck += new DevExpress.XtraEditors.Controls.ItemCheckEventHandler(this.chkListBoxStockDocType_ItemCheck);
            // 
            // chkListBoxPurchaseDocType
            // 
            resources.ApplyResources(this.chkListBoxPurchaseDocType, "chkListBoxPurchaseDocType");
            this.chkListBoxPurchaseDocType.ItemHeight = 16;
            this.chkListBoxPurchaseDocType.Name = "chkListBoxPurchaseDocType";
            this.chkListBoxPurchaseDocType.ItemCheck += new DevExpress.XtraEditors.Controls.ItemCheckEventHandler(this.chkListBoxPurchaseDocType_ItemCheck);
            // 
            // chkListBoxSalesDocType
            // 
            resources.ApplyResources(this.chkListBoxSalesDocType, "chkListBoxSalesDocType");
            this.chkListBoxSalesDocType.ItemHeight = 16;
            this.chkListBoxSalesDocType.Name = "chkListBoxSalesDocType";
            this.chkListBoxSalesDocType.ItemCheck += new DevExpress.XtraEditors.Controls.ItemCheckEventHandler(this.chkListBoxSalesDocType_ItemCheck);
            // 
            // groupControlFilterOptions
            // 
            resources.ApplyResources(this.groupControlFilterOptions, "groupControlFilterOptions");
            this.groupControlFilterOptions.Controls.Add(this.label5);
            this.groupControlFilterOptions.Controls.Add(this.ucItemSelector1);
            this.groupControlFilterOptions.Name = "groupControlFilterOptions";
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // ucItemSelector1
            // 
            resources.ApplyResources(this.ucItemSelector1, "ucItemSelector1");
            this.ucItemSelector1.Name = "ucItemSelector1";
            // 
            // pnlCtrlCenter
            // 
            resources.ApplyResources(this.pnlCtrlCenter, "pnlCtrlCenter");
            this.pnlCtrlCenter.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnlCtrlCenter.Controls.Add(this.sBtnClose);
            this.pnlCtrlCenter.Controls.Add(this.printButton1);
            this.pnlCtrlCenter.Controls.Add(this.previewButton1);
            this.pnlCtrlCenter.Controls.Add(this.sBtnInquiry);
            this.pnlCtrlCenter.Name = "pnlCtrlCenter";
            // 
            // sBtnClose
            // 
            resources.ApplyResources(this.sBtnClose, "sBtnClose");
            this.sBtnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.sBtnClose.Name = "sBtnClose";
            this.sBtnClose.Click += new System.EventHandler(this.sBtnClose_Click);
            // 
            // printButton1
            // 
            resources.ApplyResources(this.printButton1, "printButton1");
            this.printButton1.Name = "printButton1";
            this.printButton1.ReportType = "";
            this.printButton1.Print += new CYDETOR.TelroNex.Controls.PrintEventHandler(this.printButton1_Print);
            // 
            // previewButton1
            // 
            resources.ApplyResources(this.previewButton1, "previewButton1");
            this.previewButton1.Name = "previewButton1";
            this.previewButton1.ReportType = "";
            this.previewButton1.Preview += new CYDETOR.TelroNex.Controls.PrintEventHandler(this.previewButton1_Preview);
            // 
            // sBtnInquiry
            // 
            resources.ApplyResources(this.sBtnInquiry, "sBtnInquiry");
            this.sBtnInquiry.Name = "sBtnInquiry";
            this.sBtnInquiry.Click += new System.EventHandler(this.sBtnInquiry_Click);
            // 
            // pnlCntrlGrid
            // 
            resources.ApplyResources(this.pnlCntrlGrid, "pnlCntrlGrid");
            this.pnlCntrlGrid.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnlCntrlGrid.Controls.Add(this.xtraTabControl1);
            this.pnlCntrlGrid.Name = "pnlCntrlGrid";
            // 
            // xtraTabControl1
            // 
            resources.ApplyResources(this.xtraTabControl1, "xtraTabControl1");
            this.xtraTabControl1.Name = "xtraTabControl1";
            this.xtraTabControl1.SelectedTabPage = this.xtraTabPage1;
            this.xtraTabControl1.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.xtraTabPage1,
            this.xtraTabPage2});
            // 
            // xtraTabPage1
            // 
            resources.ApplyResources(this.xtraTabPage1, "xtraTabPage1");
            this.xtraTabPage1.Controls.Add(this.gridCtrlSerialNoQty);
            this.xtraTabPage1.Name = "xtraTabPage1";
            // 
            // gridCtrlSerialNoQty
            // 
            resources.ApplyResources(this.gridCtrlSerialNoQty, "gridCtrlSerialNoQty");
            this.gridCtrlSerialNoQty.EmbeddedNavigator.AccessibleDescription = resources.GetString("gridCtrlSerialNoQty.EmbeddedNavigator.AccessibleDescription");
            this.gridCtrlSerialNoQty.EmbeddedNavigator.AccessibleName = resources.GetString("gridCtrlSerialNoQty.EmbeddedNavigator.AccessibleName");
            this.gridCtrlSerialNoQty.EmbeddedNavigator.AllowHtmlTextInToolTip = ((DevExpress.Utils.DefaultBoolean)(resources.GetObject("gridCtrlSerialNoQty.EmbeddedNavigator.AllowHtmlTextInToolTip")));
            this.gridCtrlSerialNoQty.EmbeddedNavigator.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("gridCtrlSerialNoQty.EmbeddedNavigator.Anchor")));
            this.gridCtrlSerialNoQty.EmbeddedNavigator.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("gridCtrlSerialNoQty.EmbeddedNavigator.BackgroundImage")));
            this.gridCtrlSerialNoQty.EmbeddedNavigator.BackgroundImageLayout = ((System.Windows.Forms.ImageLayout)(resources.GetObject("gridCtrlSerialNoQty.EmbeddedNavigator.BackgroundImageLayout")));
            this.gridCtrlSerialNoQty.EmbeddedNavigator.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("gridCtrlSerialNoQty.EmbeddedNavigator.ImeMode")));
            this.gridCtrlSerialNoQty.EmbeddedNavigator.MaximumSize = ((System.Drawing.Size)(resources.GetObject("gridCtrlSerialNoQty.EmbeddedNavigator.MaximumSize")));
            this.gridCtrlSerialNoQty.EmbeddedNavigator.TextLocation = ((DevExpress.XtraEditors.NavigatorButtonsTextLocation)(resources.GetObject("gridCtrlSerialNoQty.EmbeddedNavigator.TextLocation")));
            this.gridCtrlSerialNoQty.EmbeddedNavigator.ToolTip = resources.GetString("gridCtrlSerialNoQty.EmbeddedNavigator.ToolTip");
            this.gridCtrlSerialNoQty.EmbeddedNavigator.ToolTipIconType = ((DevExpress.Utils.ToolTipIconType)(resources.GetObject("gridCtrlSerialNoQty.EmbeddedNavigator.ToolTipIconType")));
            this.gridCtrlSerialNoQty.EmbeddedNavigator.ToolTipTitle = resources.GetString("gridCtrlSerialNoQty.EmbeddedNavigator.ToolTipTitle");
            this.gridCtrlSerialNoQty.MainView = this.gvSerialNo;
            this.gridCtrlSerialNoQty.Name = "gridCtrlSerialNoQty";
            this.gridCtrlSerialNoQty.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvSerialNo});
            // 
            // gvSerialNo
            // 
            resources.ApplyResources(this.gvSerialNo, "gvSerialNo");
            this.gvSerialNo.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colDocType,
            this.colDocNo,
            this.colDocDate,
            this.colItemCode,
            this.colQty,
            this.colSerialNoQty});
            this.gvSerialNo.GridControl = this.gridCtrlSerialNoQty;
            this.gvSerialNo.Name = "gvSerialNo";
            this.gvSerialNo.OptionsBehavior.AllowIncrementalSearch = true;
            this.gvSerialNo.DoubleClick += new System.EventHandler(this.gvSerialNo_DoubleClick);
            // 
            // colDocType
            // 
            resources.ApplyResources(this.colDocType, "colDocType");
            this.colDocType.FieldName = "DocType";
            this.colDocType.Name = "colDocType";
            this.colDocType.OptionsColumn.AllowEdit = false;
            // 
            // colDocNo
            // 
            resources.ApplyResources(this.colDocNo, "colDocNo");
            this.colDocNo.FieldName = "DocNo";
            this.colDocNo.Name = "colDocNo";
            this.colDocNo.OptionsColumn.AllowEdit = false;
            // 
            // colDocDate
            // 
            resources.ApplyResources(this.colDocDate, "colDocDate");
            this.colDocDate.FieldName = "DocDate";
            this.colDocDate.Name = "colDocDate";
            this.colDocDate.OptionsColumn.AllowEdit = false;
            // 
            // colItemCode
            // 
            resources.ApplyResources(this.colItemCode, "colItemCode");
            this.colItemCode.FieldName = "ItemCode";
            this.colItemCode.Name = "colItemCode";
            this.colItemCode.OptionsColumn.AllowEdit = false;
            // 
            // colQty
            // 
            resources.ApplyResources(this.colQty, "colQty");
            this.colQty.FieldName = "Qty";
            this.colQty.Name = "colQty";
            this.colQty.OptionsColumn.AllowEdit = false;
            // 
            // colSerialNoQty
            // 
            resources.ApplyResources(this.colSerialNoQty, "colSerialNoQty");
            this.colSerialNoQty.FieldName = "SerialNoQty";
            this.colSerialNoQty.Name = "colSerialNoQty";
            this.colSerialNoQty.OptionsColumn.AllowEdit = false;
            // 
            // xtraTabPage2
            // 
            resources.ApplyResources(this.xtraTabPage2, "xtraTabPage2");
            this.xtraTabPage2.Controls.Add(this.memoEditCriteria);
            this.xtraTabPage2.Name = "xtraTabPage2";
            // 
            // memoEditCriteria
            // 
            resources.ApplyResources(this.memoEditCriteria, "memoEditCriteria");
            this.memoEditCriteria.Name = "memoEditCriteria";
            this.memoEditCriteria.Properties.AccessibleDescription = resources.GetString("memoEditCriteria.Properties.AccessibleDescription");
            this.memoEditCriteria.Properties.AccessibleName = resources.GetString("memoEditCriteria.Properties.AccessibleName");
            this.memoEditCriteria.Properties.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("memoEditCriteria.Properties.Appearance.Font")));
            this.memoEditCriteria.Properties.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("memoEditCriteria.Properties.Appearance.GradientMode")));
            this.memoEditCriteria.Properties.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("memoEditCriteria.Properties.Appearance.Image")));
            this.memoEditCriteria.Properties.Appearance.Options.UseFont = true;
            this.memoEditCriteria.Properties.NullValuePrompt = resources.GetString("memoEditCriteria.Properties.NullValuePrompt");
            this.memoEditCriteria.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("memoEditCriteria.Properties.NullValuePromptShowForEmptyValue")));
            this.memoEditCriteria.Properties.ReadOnly = true;
            this.memoEditCriteria.UseOptimizedRendering = true;
            // 
            // FormSerialNoQtyNotMatch
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.CancelButton = this.sBtnClose;
            this.Controls.Add(this.pnlCntrlGrid);
            this.Controls.Add(this.pnlCtrlCenter);
            this.Controls.Add(this.pnlCtrlCriteria);
            this.Controls.Add(this.panelHeader1);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.KeyPreview = true;
            this.Name = "FormSerialNoQtyNotMatch";
            this.Activated += new System.EventHandler(this.FormSerialNoQtyNotMatch_Activated);
            this.Load += new System.EventHandler(this.FormSerialNoQtyNotMatch_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FormSerialNoQtyMatch_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlCtrlCriteria)).EndInit();
            this.pnlCtrlCriteria.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.groupControlReportOption)).EndInit();
            this.groupControlReportOption.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.chkedtShowCriteria.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControlFilterByDocument)).EndInit();
            this.groupControlFilterByDocument.ResumeLayout(false);
            this.groupControlFilterByDocument.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chdListBoxOpeningBalanceDocType)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkListBoxStockDocType)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkListBoxPurchaseDocType)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkListBoxSalesDocType)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControlFilterOptions)).EndInit();
            this.groupControlFilterOptions.ResumeLayout(false);
            this.groupControlFilterOptions.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pnlCtrlCenter)).EndInit();
            this.pnlCtrlCenter.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pnlCntrlGrid)).EndInit();
            this.pnlCntrlGrid.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl1)).EndInit();
            this.xtraTabControl1.ResumeLayout(false);
            this.xtraTabPage1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridCtrlSerialNoQty)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvSerialNo)).EndInit();
            this.xtraTabPage2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.memoEditCriteria.Properties)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion

        private CYDETOR.TelroNex.Controls.PanelHeader panelHeader1;
        private CYDETOR.TelroNex.Controls.PreviewButton previewButton1;
        private CYDETOR.TelroNex.Controls.PrintButton printButton1;
        private CYDETOR.TelroNex.FilterUI.UCItemSelector ucItemSelector1;
        private DevExpress.XtraEditors.CheckEdit chkedtShowCriteria;
        private DevExpress.XtraEditors.CheckedListBoxControl chdListBoxOpeningBalanceDocType;
        private DevExpress.XtraEditors.CheckedListBoxControl chkListBoxPurchaseDocType;
        private DevExpress.XtraEditors.CheckedListBoxControl chkListBoxSalesDocType;
        private DevExpress.XtraEditors.CheckedListBoxControl chkListBoxStockDocType;
        private DevExpress.XtraBars.Bar bar1;
        private DevExpress.XtraBars.BarButtonItem barBtnDesignReport;
        private DevExpress.XtraBars.BarButtonItem barBtnReportOption;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarManager barManager1;
        private DevExpress.XtraBars.BarSubItem barSubItem1;
        private DevExpress.XtraGrid.Columns.GridColumn colDocDate;
        private DevExpress.XtraGrid.Columns.GridColumn colDocNo;
        private DevExpress.XtraGrid.Columns.GridColumn colDocType;
        private DevExpress.XtraGrid.Columns.GridColumn colItemCode;
        private DevExpress.XtraGrid.Columns.GridColumn colQty;
        private DevExpress.XtraGrid.Columns.GridColumn colSerialNoQty;
        private DevExpress.XtraGrid.GridControl gridCtrlSerialNoQty;
        private DevExpress.XtraGrid.Views.Grid.GridView gvSerialNo;
        private DevExpress.XtraTab.XtraTabControl xtraTabControl1;
        private DevExpress.XtraTab.XtraTabPage xtraTabPage1;
        private DevExpress.XtraTab.XtraTabPage xtraTabPage2;
        private DevExpress.XtraEditors.GroupControl groupControlFilterByDocument;
        private DevExpress.XtraEditors.GroupControl groupControlFilterOptions;
        private DevExpress.XtraEditors.GroupControl groupControlReportOption;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private DevExpress.XtraEditors.MemoEdit memoEditCriteria;
        private DevExpress.XtraEditors.PanelControl pnlCntrlGrid;
        private DevExpress.XtraEditors.PanelControl pnlCtrlCenter;
        private DevExpress.XtraEditors.PanelControl pnlCtrlCriteria;
        private DevExpress.XtraEditors.SimpleButton sBtnClose;
        private DevExpress.XtraEditors.SimpleButton sBtnInquiry;
    }
}
