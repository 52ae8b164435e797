namespace CYDETOR.TelroNex.GL.AssetDisposal
{
    partial class FormGainLossOnAssetDisposal
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormGainLossOnAssetDisposal));
            DevExpress.XtraGrid.GridLevelNode gridLevelNode1 = new DevExpress.XtraGrid.GridLevelNode();
            this.gvAssetDisposal = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colFixedAssetAccNo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colTransDate = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDescription1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDisposalValue = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCurrencyRate = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colLocalDisposalValue = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gctrReport = new DevExpress.XtraGrid.GridControl();
            this.gvGLAssetDisposal = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colAccNo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDescription = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDesc2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCurrencyCode = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colBalBF = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colThisYearAcquired = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCost = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colThisYearAccDepre = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colBookValue = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colSold = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colGainLoss = new DevExpress.XtraGrid.Columns.GridColumn();
            this.barManager1 = new DevExpress.XtraBars.BarManager(this.components);
            this.bar1 = new DevExpress.XtraBars.Bar();
            this.barSubItem1 = new DevExpress.XtraBars.BarSubItem();
            this.barBtnDesignReport = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem2 = new DevExpress.XtraBars.BarButtonItem();
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.barSubItem2 = new DevExpress.XtraBars.BarSubItem();
            this.panWhole = new DevExpress.XtraEditors.PanelControl();
            this.panel2 = new DevExpress.XtraEditors.PanelControl();
            this.tabControl1 = new DevExpress.XtraTab.XtraTabControl();
            this.xtraTabPage1 = new DevExpress.XtraTab.XtraTabPage();
            this.xtraTabPage2 = new DevExpress.XtraTab.XtraTabPage();
            this.memoEditCriteria = new DevExpress.XtraEditors.MemoEdit();
            this.panel3 = new DevExpress.XtraEditors.PanelControl();
            this.previewButton = new CYDETOR.TelroNex.Controls.PreviewButton();
            this.printButton = new CYDETOR.TelroNex.Controls.PrintButton();
            this.sbtnToggleOptions = new DevExpress.XtraEditors.SimpleButton();
            this.sBtnInquiry = new DevExpress.XtraEditors.SimpleButton();
            this.sBtnClose = new DevExpress.XtraEditors.SimpleButton();
            this.panelCriteria = new DevExpress.XtraEditors.PanelControl();
            this.groupBoxReportOptions = new DevExpress.XtraEditors.GroupControl();
            this.chkedtShowCriteria = new DevExpress.XtraEditors.CheckEdit();
            this.cboSortBy = new DevExpress.XtraEditors.ComboBoxEdit();
            this.label8 = new System.Windows.Forms.Label();
            this.groupBoxFilterOptions = new DevExpress.XtraEditors.GroupControl();
            this.chkEdtLocalCurrency = new DevExpress.XtraEditors.CheckEdit();
            this.lblDateRange = new System.Windows.Forms.Label();
            this.dateEdtReportDate = new DevExpress.XtraEditors.DateEdit();
            this.gridColDocDate = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColType = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColInvDnNo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColTerms = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColDueDate = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColAge = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColAmountDue = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colSalesAgent1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColLocalCurrencyAmountDue = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColDebtorCode = new DevExpress.XtraGrid.Columns.GridColumn();
            this.panelHeader1 = new CYDETOR.TelroNex.Controls.PanelHeader();
            ((System.ComponentModel.ISupportInitialize)(this.gvAssetDisposal)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gctrReport)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvGLAssetDisposal)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panWhole)).BeginInit();
            this.panWhole.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panel2)).BeginInit();
            this.panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tabControl1)).BeginInit();
            this.tabControl1.SuspendLayout();
            this.xtraTabPage1.SuspendLayout();
            this.xtraTabPage2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.memoEditCriteria.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panel3)).BeginInit();
            this.panel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelCriteria)).BeginInit();
            this.panelCriteria.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.groupBoxReportOptions)).BeginInit();
            this.groupBoxReportOptions.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtShowCriteria.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboSortBy.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupBoxFilterOptions)).BeginInit();
            this.groupBoxFilterOptions.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkEdtLocalCurrency.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEdtReportDate.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEdtReportDate.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // gvAssetDisposal
            // 
            this.gvAssetDisposal.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colFixedAssetAccNo,
            this.colTransDate,
            this.colDescription1,
            this.colDisposalValue,
            this.colCurrencyRate,
            this.colLocalDisposalValue});
            this.gvAssetDisposal.GridControl = this.gctrReport;
            this.gvAssetDisposal.Name = "gvAssetDisposal";
            this.gvAssetDisposal.OptionsBehavior.Editable = false;
            this.gvAssetDisposal.OptionsView.ShowGroupPanel = false;
            // 
            // colFixedAssetAccNo
            // 
            resources.ApplyResources(this.colFixedAssetAccNo, "colFixedAssetAccNo");
            this.colFixedAssetAccNo.FieldName = "FixedAssetAccNo";
            this.colFixedAssetAccNo.Name = "colFixedAssetAccNo";
            this.colFixedAssetAccNo.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // colTransDate
            // 
            resources.ApplyResources(this.colTransDate, "colTransDate");
            this.colTransDate.FieldName = "TransDate";
            this.colTransDate.Name = "colTransDate";
            // 
            // colDescription1
            // 
            resources.ApplyResources(this.colDescription1, "colDescription1");
            this.colDescription1.FieldName = "Description";
            this.colDescription1.Name = "colDescription1";
            // 
            // colDisposalValue
            // 
            resources.ApplyResources(this.colDisposalValue, "colDisposalValue");
            this.colDisposalValue.FieldName = "DisposalValue";
            this.colDisposalValue.Name = "colDisposalValue";
            // 
            // colCurrencyRate
            // 
            resources.ApplyResources(this.colCurrencyRate, "colCurrencyRate");
            this.colCurrencyRate.FieldName = "CurrencyRate";
            this.colCurrencyRate.Name = "colCurrencyRate";
            // 
            // colLocalDisposalValue
            // 
            resources.ApplyResources(this.colLocalDisposalValue, "colLocalDisposalValue");
            this.colLocalDisposalValue.FieldName = "LocalDisposalValue";
            this.colLocalDisposalValue.Name = "colLocalDisposalValue";
            // 
            // gctrReport
            // 
            resources.ApplyResources(this.gctrReport, "gctrReport");
            this.gctrReport.EmbeddedNavigator.Buttons.Append.Visible = false;
            this.gctrReport.EmbeddedNavigator.Buttons.CancelEdit.Visible = false;
            this.gctrReport.EmbeddedNavigator.Buttons.Edit.Visible = false;
            this.gctrReport.EmbeddedNavigator.Buttons.EndEdit.Visible = false;
            this.gctrReport.EmbeddedNavigator.Buttons.Remove.Visible = false;
            gridLevelNode1.LevelTemplate = this.gvAssetDisposal;
            gridLevelNode1.RelationName = "Asset Disposal";
            this.gctrReport.LevelTree.Nodes.AddRange(new DevExpress.XtraGrid.GridLevelNode[] {
            gridLevelNode1});
            this.gctrReport.MainView = this.gvGLAssetDisposal;
            this.gctrReport.MenuManager = this.barManager1;
            this.gctrReport.Name = "gctrReport";
            this.gctrReport.UseEmbeddedNavigator = true;
            this.gctrReport.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvGLAssetDisposal,
            this.gvAssetDisposal});
            // 
            // gvGLAssetDisposal
            // 
            this.gvGLAssetDisposal.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colAccNo,
            this.colDescription,
            this.colDesc2,
            this.colCurrencyCode,
            this.colBalBF,
            this.colThisYearAcquired,
            this.colCost,
            this.colThisYearAccDepre,
            this.colBookValue,
            this.colSold,
            this.colGainLoss});
            this.gvGLAssetDisposal.GridControl = this.gctrReport;
            resources.ApplyResources(this.gvGLAssetDisposal, "gvGLAssetDisposal");
            this.gvGLAssetDisposal.GroupSummary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridGroupSummaryItem((DevExpress.Data.SummaryItemType)(resources.GetObject("gvGLAssetDisposal.GroupSummary")), resources.GetString("gvGLAssetDisposal.GroupSummary1"), this.colCost, resources.GetString("gvGLAssetDisposal.GroupSummary2")),
            new DevExpress.XtraGrid.GridGroupSummaryItem((DevExpress.Data.SummaryItemType)(resources.GetObject("gvGLAssetDisposal.GroupSummary3")), resources.GetString("gvGLAssetDisposal.GroupSummary4"), this.colThisYearAcquired, resources.GetString("gvGLAssetDisposal.GroupSummary5")),
            new DevExpress.XtraGrid.GridGroupSummaryItem((DevExpress.Data.SummaryItemType)(resources.GetObject("gvGLAssetDisposal.GroupSummary6")), resources.GetString("gvGLAssetDisposal.GroupSummary7"), this.colThisYearAccDepre, resources.GetString("gvGLAssetDisposal.GroupSummary8")),
            new DevExpress.XtraGrid.GridGroupSummaryItem((DevExpress.Data.SummaryItemType)(resources.GetObject("gvGLAssetDisposal.GroupSummary9")), resources.GetString("gvGLAssetDisposal.GroupSummary10"), this.colBookValue, resources.GetString("gvGLAssetDisposal.GroupSummary11")),
            new DevExpress.XtraGrid.GridGroupSummaryItem((DevExpress.Data.SummaryItemType)(resources.GetObject("gvGLAssetDisposal.GroupSummary12")), resources.GetString("gvGLAssetDisposal.GroupSummary13"), this.colBalBF, resources.GetString("gvGLAssetDisposal.GroupSummary14")),
            new DevExpress.XtraGrid.GridGroupSummaryItem((DevExpress.Data.SummaryItemType)(resources.GetObject("gvGLAssetDisposal.GroupSummary15")), resources.GetString("gvGLAssetDisposal.GroupSummary16"), this.colSold, resources.GetString("gvGLAssetDisposal.GroupSummary17")),
            new DevExpress.XtraGrid.GridGroupSummaryItem((DevExpress.Data.SummaryItemType)(resources.GetObject("gvGLAssetDisposal.GroupSummary18")), resources.GetString("gvGLAssetDisposal.GroupSummary19"), this.colGainLoss, resources.GetString("gvGLAssetDisposal.GroupSummary20"))});
            this.gvGLAssetDisposal.Name = "gvGLAssetDisposal";
            this.gvGLAssetDisposal.OptionsBehavior.AllowIncrementalSearch = true;
            this.gvGLAssetDisposal.OptionsBehavior.Editable = false;
            this.gvGLAssetDisposal.OptionsDetail.AllowZoomDetail = false;
            this.gvGLAssetDisposal.OptionsPrint.AutoWidth = false;
            this.gvGLAssetDisposal.OptionsPrint.ExpandAllDetails = true;
            this.gvGLAssetDisposal.OptionsPrint.PrintDetails = true;
            this.gvGLAssetDisposal.OptionsView.ColumnAutoWidth = false;
            this.gvGLAssetDisposal.OptionsView.GroupFooterShowMode = DevExpress.XtraGrid.Views.Grid.GroupFooterShowMode.VisibleAlways;
            this.gvGLAssetDisposal.OptionsView.ShowFooter = true;
            // 
            // colAccNo
            // 
            resources.ApplyResources(this.colAccNo, "colAccNo");
            this.colAccNo.FieldName = "AccNo";
            this.colAccNo.Name = "colAccNo";
            this.colAccNo.OptionsColumn.FixedWidth = true;
            // 
            // colDescription
            // 
            resources.ApplyResources(this.colDescription, "colDescription");
            this.colDescription.FieldName = "Description";
            this.colDescription.Name = "colDescription";
            this.colDescription.OptionsColumn.FixedWidth = true;
            // 
            // colDesc2
            // 
            resources.ApplyResources(this.colDesc2, "colDesc2");
            this.colDesc2.FieldName = "Desc2";
            this.colDesc2.Name = "colDesc2";
            this.colDesc2.OptionsColumn.FixedWidth = true;
            // 
            // colCurrencyCode
            // 
            resources.ApplyResources(this.colCurrencyCode, "colCurrencyCode");
            this.colCurrencyCode.FieldName = "CurrencyCode";
            this.colCurrencyCode.Name = "colCurrencyCode";
            // 
            // colBalBF
            // 
            resources.ApplyResources(this.colBalBF, "colBalBF");
            this.colBalBF.FieldName = "BalBF";
            this.colBalBF.Name = "colBalBF";
            this.colBalBF.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem((DevExpress.Data.SummaryItemType)(resources.GetObject("colBalBF.Summary")))});
            // 
            // colThisYearAcquired
            // 
            resources.ApplyResources(this.colThisYearAcquired, "colThisYearAcquired");
            this.colThisYearAcquired.FieldName = "ThisYearAcquired";
            this.colThisYearAcquired.MinWidth = 10;
            this.colThisYearAcquired.Name = "colThisYearAcquired";
            this.colThisYearAcquired.OptionsColumn.FixedWidth = true;
            this.colThisYearAcquired.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem((DevExpress.Data.SummaryItemType)(resources.GetObject("colThisYearAcquired.Summary")))});
            // 
            // colCost
            // 
            resources.ApplyResources(this.colCost, "colCost");
            this.colCost.FieldName = "Cost";
            this.colCost.Name = "colCost";
            this.colCost.OptionsColumn.FixedWidth = true;
            this.colCost.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem((DevExpress.Data.SummaryItemType)(resources.GetObject("colCost.Summary")))});
            // 
            // colThisYearAccDepre
            // 
            resources.ApplyResources(this.colThisYearAccDepre, "colThisYearAccDepre");
            this.colThisYearAccDepre.FieldName = "ThisYearAccDepre";
            this.colThisYearAccDepre.Name = "colThisYearAccDepre";
            this.colThisYearAccDepre.OptionsColumn.FixedWidth = true;
            this.colThisYearAccDepre.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem((DevExpress.Data.SummaryItemType)(resources.GetObject("colThisYearAccDepre.Summary")))});
            // 
            // colBookValue
            // 
            resources.ApplyResources(this.colBookValue, "colBookValue");
            this.colBookValue.FieldName = "BookValue";
            this.colBookValue.Name = "colBookValue";
            this.colBookValue.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem((DevExpress.Data.SummaryItemType)(resources.GetObject("colBookValue.Summary")))});
            // 
            // colSold
            // 
            resources.ApplyResources(this.colSold, "colSold");
            this.colSold.FieldName = "Sold";
            this.colSold.Name = "colSold";
            this.colSold.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem((DevExpress.Data.SummaryItemType)(resources.GetObject("colSold.Summary")))});
            // 
            // colGainLoss
            // 
            resources.ApplyResources(this.colGainLoss, "colGainLoss");
            this.colGainLoss.FieldName = "GainLoss";
            this.colGainLoss.Name = "colGainLoss";
            this.colGainLoss.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem((DevExpress.Data.SummaryItemType)(resources.GetObject("colGainLoss.Summary")))});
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
            this.barSubItem2,
            this.barSubItem1,
            this.barBtnDesignReport,
            this.barButtonItem2});
            this.barManager1.MainMenu = this.bar1;
            this.barManager1.MaxItemId = 4;
            // 
            // bar1
            // 
            this.bar1.BarName = "Custom 1";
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
            this.barSubItem1.Id = 1;
            this.barSubItem1.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barBtnDesignReport),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem2, true)});
            this.barSubItem1.MergeOrder = 1;
            this.barSubItem1.Name = "barSubItem1";
            // 
            // barBtnDesignReport
            // 
            resources.ApplyResources(this.barBtnDesignReport, "barBtnDesignReport");
            this.barBtnDesignReport.Enabled = false;
            this.barBtnDesignReport.Id = 2;
            this.barBtnDesignReport.Name = "barBtnDesignReport";
            this.barBtnDesignReport.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem1_ItemClick);
            // 
            // barButtonItem2
            // 
            resources.ApplyResources(this.barButtonItem2, "barButtonItem2");
            this.barButtonItem2.Id = 3;
            this.barButtonItem2.Name = "barButtonItem2";
            this.barButtonItem2.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem2_ItemClick);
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
            // barSubItem2
            // 
            resources.ApplyResources(this.barSubItem2, "barSubItem2");
            this.barSubItem2.Id = 0;
            this.barSubItem2.Name = "barSubItem2";
            // 
            // panWhole
            // 
            this.panWhole.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panWhole.Controls.Add(this.panel2);
            this.panWhole.Controls.Add(this.panelCriteria);
            resources.ApplyResources(this.panWhole, "panWhole");
            this.panWhole.Name = "panWhole";
            // 
            // panel2
            // 
            this.panel2.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panel2.Controls.Add(this.tabControl1);
            this.panel2.Controls.Add(this.panel3);
            resources.ApplyResources(this.panel2, "panel2");
            this.panel2.Name = "panel2";
            // 
            // tabControl1
            // 
            resources.ApplyResources(this.tabControl1, "tabControl1");
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedTabPage = this.xtraTabPage1;
            this.tabControl1.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.xtraTabPage1,
            this.xtraTabPage2});
            // 
            // xtraTabPage1
            // 
            this.xtraTabPage1.Controls.Add(this.gctrReport);
            this.xtraTabPage1.Name = "xtraTabPage1";
            resources.ApplyResources(this.xtraTabPage1, "xtraTabPage1");
            // 
            // xtraTabPage2
            // 
            this.xtraTabPage2.Controls.Add(this.memoEditCriteria);
            this.xtraTabPage2.Name = "xtraTabPage2";
            resources.ApplyResources(this.xtraTabPage2, "xtraTabPage2");
            // 
            // memoEditCriteria
            // 
            resources.ApplyResources(this.memoEditCriteria, "memoEditCriteria");
            this.memoEditCriteria.Name = "memoEditCriteria";
            this.memoEditCriteria.Properties.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("memoEditCriteria.Properties.Appearance.Font")));
            this.memoEditCriteria.Properties.Appearance.Options.UseFont = true;
            this.memoEditCriteria.Properties.ReadOnly = true;
            this.memoEditCriteria.UseOptimizedRendering = true;
            // 
            // panel3
            // 
            this.panel3.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panel3.Controls.Add(this.previewButton);
            this.panel3.Controls.Add(this.printButton);
            this.panel3.Controls.Add(this.sbtnToggleOptions);
            this.panel3.Controls.Add(this.sBtnInquiry);
            this.panel3.Controls.Add(this.sBtnClose);
            resources.ApplyResources(this.panel3, "panel3");
            this.panel3.Name = "panel3";
            // 
            // previewButton
            // 
            resources.ApplyResources(this.previewButton, "previewButton");
            this.previewButton.Name = "previewButton";
            this.previewButton.ReportType = "";
            this.previewButton.Preview += new CYDETOR.TelroNex.Controls.PrintEventHandler(this.previewButton_Preview);
            // 
            // printButton
            // 
            resources.ApplyResources(this.printButton, "printButton");
            this.printButton.Name = "printButton";
            this.printButton.ReportType = "";
            this.printButton.Print += new CYDETOR.TelroNex.Controls.PrintEventHandler(this.printButton_Print);
            // 
            // sbtnToggleOptions
            // 
            resources.ApplyResources(this.sbtnToggleOptions, "sbtnToggleOptions");
            this.sbtnToggleOptions.Name = "sbtnToggleOptions";
            this.sbtnToggleOptions.Click += new System.EventHandler(this.sbtnToggleOptions_Click);
            // 
            // sBtnInquiry
            // 
            resources.ApplyResources(this.sBtnInquiry, "sBtnInquiry");
            this.sBtnInquiry.Name = "sBtnInquiry";
            this.sBtnInquiry.Click += new System.EventHandler(this.sBtnInquiry_Click);
            // 
            // sBtnClose
            // 
            this.sBtnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.sBtnClose, "sBtnClose");
            this.sBtnClose.Name = "sBtnClose";
            this.sBtnClose.Click += new System.EventHandler(this.sBtnClose_Click);
            // 
            // panelCriteria
            // 
            this.panelCriteria.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelCriteria.Controls.Add(this.groupBoxReportOptions);
            this.panelCriteria.Controls.Add(this.groupBoxFilterOptions);
            resources.ApplyResources(this.panelCriteria, "panelCriteria");
            this.panelCriteria.Name = "panelCriteria";
            // 
            // groupBoxReportOptions
            // 
            this.groupBoxReportOptions.Controls.Add(this.chkedtShowCriteria);
            this.groupBoxReportOptions.Controls.Add(this.cboSortBy);
            this.groupBoxReportOptions.Controls.Add(this.label8);
            resources.ApplyResources(this.groupBoxReportOptions, "groupBoxReportOptions");
            this.groupBoxReportOptions.Name = "groupBoxReportOptions";
            // 
            // chkedtShowCriteria
            // 
            resources.ApplyResources(this.chkedtShowCriteria, "chkedtShowCriteria");
            this.chkedtShowCriteria.Name = "chkedtShowCriteria";
            this.chkedtShowCriteria.Properties.Caption = resources.GetString("chkedtShowCriteria.Properties.Caption");
            this.chkedtShowCriteria.CheckedChanged += new System.EventHandler(this.chkedtShowCriteria_CheckedChanged);
            // 
            // cboSortBy
            // 
            resources.ApplyResources(this.cboSortBy, "cboSortBy");
            this.cboSortBy.Name = "cboSortBy";
            this.cboSortBy.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cboSortBy.Properties.Buttons"))))});
            this.cboSortBy.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cboSortBy.SelectedIndexChanged += new System.EventHandler(this.cboSortBy_SelectedIndexChanged);
            // 
            // label8
            // 
            resources.ApplyResources(this.label8, "label8");
            this.label8.Name = "label8";
            // 
            // groupBoxFilterOptions
            // 
            this.groupBoxFilterOptions.Controls.Add(this.chkEdtLocalCurrency);
            this.groupBoxFilterOptions.Controls.Add(this.lblDateRange);
            this.groupBoxFilterOptions.Controls.Add(this.dateEdtReportDate);
            resources.ApplyResources(this.groupBoxFilterOptions, "groupBoxFilterOptions");
            this.groupBoxFilterOptions.Name = "groupBoxFilterOptions";
            // 
            // chkEdtLocalCurrency
            // 
            resources.ApplyResources(this.chkEdtLocalCurrency, "chkEdtLocalCurrency");
            this.chkEdtLocalCurrency.Name = "chkEdtLocalCurrency";
            this.chkEdtLocalCurrency.Properties.Caption = resources.GetString("chkEdtLocalCurrency.Properties.Caption");
            // 
            // lblDateRange
            // 
            resources.ApplyResources(this.lblDateRange, "lblDateRange");
            this.lblDateRange.Name = "lblDateRange";
            // 
            // dateEdtReportDate
            // 
            resources.ApplyResources(this.dateEdtReportDate, "dateEdtReportDate");
            this.dateEdtReportDate.Name = "dateEdtReportDate";
            this.dateEdtReportDate.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("dateEdtReportDate.Properties.Buttons"))))});
            this.dateEdtReportDate.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("dateEdtReportDate.Properties.CalendarTimeProperties.Buttons"))))});
            // 
            // gridColDocDate
            // 
            resources.ApplyResources(this.gridColDocDate, "gridColDocDate");
            this.gridColDocDate.FieldName = "DocDate";
            this.gridColDocDate.Name = "gridColDocDate";
            // 
            // gridColType
            // 
            resources.ApplyResources(this.gridColType, "gridColType");
            this.gridColType.FieldName = "Type";
            this.gridColType.Name = "gridColType";
            // 
            // gridColInvDnNo
            // 
            resources.ApplyResources(this.gridColInvDnNo, "gridColInvDnNo");
            this.gridColInvDnNo.FieldName = "DocNo";
            this.gridColInvDnNo.Name = "gridColInvDnNo";
            // 
            // gridColTerms
            // 
            resources.ApplyResources(this.gridColTerms, "gridColTerms");
            this.gridColTerms.FieldName = "DisplayTerm";
            this.gridColTerms.Name = "gridColTerms";
            // 
            // gridColDueDate
            // 
            resources.ApplyResources(this.gridColDueDate, "gridColDueDate");
            this.gridColDueDate.FieldName = "DueDate";
            this.gridColDueDate.Name = "gridColDueDate";
            // 
            // gridColAge
            // 
            resources.ApplyResources(this.gridColAge, "gridColAge");
            this.gridColAge.FieldName = "Age";
            this.gridColAge.Name = "gridColAge";
            // 
            // gridColAmountDue
            // 
            resources.ApplyResources(this.gridColAmountDue, "gridColAmountDue");
            this.gridColAmountDue.FieldName = "AmountDue";
            this.gridColAmountDue.Name = "gridColAmountDue";
            // 
            // colSalesAgent1
            // 
            resources.ApplyResources(this.colSalesAgent1, "colSalesAgent1");
            this.colSalesAgent1.FieldName = "SalesAgent";
            this.colSalesAgent1.Name = "colSalesAgent1";
            // 
            // gridColLocalCurrencyAmountDue
            // 
            resources.ApplyResources(this.gridColLocalCurrencyAmountDue, "gridColLocalCurrencyAmountDue");
            this.gridColLocalCurrencyAmountDue.FieldName = "LocalCurrencyAmountDue";
            this.gridColLocalCurrencyAmountDue.Name = "gridColLocalCurrencyAmountDue";
            // 
            // gridColDebtorCode
            // 
            resources.ApplyResources(this.gridColDebtorCode, "gridColDebtorCode");
            this.gridColDebtorCode.FieldName = "DebtorCode";
            this.gridColDebtorCode.Name = "gridColDebtorCode";
            // 
            // panelHeader1
            // 
            resources.ApplyResources(this.panelHeader1, "panelHeader1");
            this.panelHeader1.HelpTopicId = "Gain_Loss_on_Asset_Disposal_Re.htm";
            this.panelHeader1.Name = "panelHeader1";
            // 
            // FormGainLossOnAssetDisposal
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.CancelButton = this.sBtnClose;
            this.Controls.Add(this.panWhole);
            this.Controls.Add(this.panelHeader1);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.KeyPreview = true;
            this.Name = "FormGainLossOnAssetDisposal";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FormGainLossOnAssetDisposal_KeyDown);
            this.Load += new System.EventHandler(this.FormGainLossOnAssetDisposal_Loan);
            ((System.ComponentModel.ISupportInitialize)(this.gvAssetDisposal)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gctrReport)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvGLAssetDisposal)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panWhole)).EndInit();
            this.panWhole.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panel2)).EndInit();
            this.panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tabControl1)).EndInit();
            this.tabControl1.ResumeLayout(false);
            this.xtraTabPage1.ResumeLayout(false);
            this.xtraTabPage2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.memoEditCriteria.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panel3)).EndInit();
            this.panel3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelCriteria)).EndInit();
            this.panelCriteria.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.groupBoxReportOptions)).EndInit();
            this.groupBoxReportOptions.ResumeLayout(false);
            this.groupBoxReportOptions.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtShowCriteria.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboSortBy.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupBoxFilterOptions)).EndInit();
            this.groupBoxFilterOptions.ResumeLayout(false);
            this.groupBoxFilterOptions.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkEdtLocalCurrency.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEdtReportDate.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEdtReportDate.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraBars.BarManager barManager1;
        private DevExpress.XtraBars.BarSubItem barSubItem2;
        private DevExpress.XtraBars.Bar bar1;
        private DevExpress.XtraBars.BarSubItem barSubItem1;
        private DevExpress.XtraBars.BarButtonItem barBtnDesignReport;
        private DevExpress.XtraBars.BarButtonItem barButtonItem2;
        private DevExpress.XtraGrid.Columns.GridColumn gridColDocDate;
        private DevExpress.XtraGrid.Columns.GridColumn gridColType;
        private DevExpress.XtraGrid.Columns.GridColumn gridColInvDnNo;
        private DevExpress.XtraGrid.Columns.GridColumn gridColTerms;
        private DevExpress.XtraGrid.Columns.GridColumn gridColDueDate;
        private DevExpress.XtraGrid.Columns.GridColumn gridColAge;
        private DevExpress.XtraGrid.Columns.GridColumn gridColAmountDue;
        private DevExpress.XtraGrid.Columns.GridColumn colSalesAgent1;
        private DevExpress.XtraGrid.Columns.GridColumn gridColLocalCurrencyAmountDue;
        private DevExpress.XtraGrid.Columns.GridColumn gridColDebtorCode;
        private DevExpress.XtraGrid.Columns.GridColumn colAccNo;
        private DevExpress.XtraGrid.Columns.GridColumn colDesc2;
        private DevExpress.XtraGrid.Columns.GridColumn colCost;
        private DevExpress.XtraGrid.Columns.GridColumn colThisYearAccDepre;
        private DevExpress.XtraGrid.Columns.GridColumn colBookValue;
        private DevExpress.XtraGrid.Columns.GridColumn colDescription;
        private DevExpress.XtraGrid.Columns.GridColumn colCurrencyCode;
        private DevExpress.XtraGrid.Views.Grid.GridView gvGLAssetDisposal;
        private DevExpress.XtraGrid.Columns.GridColumn colThisYearAcquired;
        private DevExpress.XtraGrid.Columns.GridColumn colBalBF;
        private DevExpress.XtraGrid.Columns.GridColumn colSold;
        private DevExpress.XtraGrid.Columns.GridColumn colGainLoss;
        private DevExpress.XtraGrid.Views.Grid.GridView gvAssetDisposal;
        private DevExpress.XtraGrid.Columns.GridColumn colFixedAssetAccNo;
        private DevExpress.XtraGrid.Columns.GridColumn colTransDate;
        private DevExpress.XtraGrid.Columns.GridColumn colDescription1;
        private DevExpress.XtraGrid.Columns.GridColumn colDisposalValue;
        private DevExpress.XtraGrid.Columns.GridColumn colCurrencyRate;
        private DevExpress.XtraGrid.Columns.GridColumn colLocalDisposalValue;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private DevExpress.XtraEditors.PanelControl panWhole;
        private DevExpress.XtraEditors.PanelControl panelCriteria;
        private DevExpress.XtraEditors.GroupControl groupBoxReportOptions;
        private DevExpress.XtraEditors.CheckEdit chkedtShowCriteria;
        private DevExpress.XtraEditors.ComboBoxEdit cboSortBy;
        private System.Windows.Forms.Label label8;
        private DevExpress.XtraEditors.GroupControl groupBoxFilterOptions;
        private DevExpress.XtraEditors.PanelControl panel2;
        private DevExpress.XtraEditors.PanelControl panel3;
        private DevExpress.XtraEditors.SimpleButton sbtnToggleOptions;
        private DevExpress.XtraEditors.SimpleButton sBtnInquiry;
        private DevExpress.XtraEditors.SimpleButton sBtnClose;
        private DevExpress.XtraTab.XtraTabControl tabControl1;
        private DevExpress.XtraTab.XtraTabPage xtraTabPage1;
        private DevExpress.XtraGrid.GridControl gctrReport;
        private DevExpress.XtraTab.XtraTabPage xtraTabPage2;
        private DevExpress.XtraEditors.MemoEdit memoEditCriteria;
        private System.Windows.Forms.Label lblDateRange;
        private DevExpress.XtraEditors.DateEdit dateEdtReportDate;
        private DevExpress.XtraEditors.CheckEdit chkEdtLocalCurrency;
        private CYDETOR.TelroNex.Controls.PanelHeader panelHeader1;
        private CYDETOR.TelroNex.Controls.PreviewButton previewButton;
        private CYDETOR.TelroNex.Controls.PrintButton printButton;

    }
}
