using CYDETOR.TelroNex.Controls;
namespace CYDETOR.TelroNex.Stock.StockBalanceByLocation
{
    partial class FormStockBalanceByLocation
    {
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormStockBalanceByLocation));
            DevExpress.XtraGrid.GridLevelNode gridLevelNode1 = new DevExpress.XtraGrid.GridLevelNode();
            this.gvItemSN = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colSerialNo2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colItemCode2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colBatchNo2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colManufacturedDate2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colExpiryDate2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colLastSalesDate = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colRemark = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colQty = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colLocation = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCSGNQty = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gctrReport = new DevExpress.XtraGrid.GridControl();
            this.gvMaster = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridView();
            this.gridBand1 = new DevExpress.XtraGrid.Views.BandedGrid.GridBand();
            this.colItemCode1 = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.colDescription1 = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.colBatchNo1 = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.colUOM1 = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.colRate1 = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.colShelf1 = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.colItemGroup1 = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.colItemType1 = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.colExpiryDate = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.colDesc21 = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.colCostingMethodString1 = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.barManager1 = new DevExpress.XtraBars.BarManager(this.components);
            this.bar1 = new DevExpress.XtraBars.Bar();
            this.barSubItem1 = new DevExpress.XtraBars.BarSubItem();
            this.barBtnDesignReport = new DevExpress.XtraBars.BarButtonItem();
            this.barbtnReportOptions = new DevExpress.XtraBars.BarButtonItem();
            this.barbtnAdvancedOptions = new DevExpress.XtraBars.BarButtonItem();
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.pnCriteriaAdvanced = new DevExpress.XtraEditors.PanelControl();
            this.groupControl1 = new DevExpress.XtraEditors.GroupControl();
            this.pnLocation = new DevExpress.XtraEditors.PanelControl();
            this.gCtlStockLocation = new DevExpress.XtraGrid.GridControl();
            this.gvLocation = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colTick = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemCheckEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.colStockLocation = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDescription = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDesc2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.chkedtAll = new DevExpress.XtraEditors.CheckEdit();
            this.label3 = new System.Windows.Forms.Label();
            this.gbReportOptions = new DevExpress.XtraEditors.GroupControl();
            this.chkedtShowCriteria = new DevExpress.XtraEditors.CheckEdit();
            this.cbGroupBy = new DevExpress.XtraEditors.ComboBoxEdit();
            this.label9 = new System.Windows.Forms.Label();
            this.gbOtherOptions = new DevExpress.XtraEditors.GroupControl();
            this.pnOptionTop = new DevExpress.XtraEditors.PanelControl();
            this.chkIncludeNoTransactionItem = new DevExpress.XtraEditors.CheckEdit();
            this.chkedtUseDesc = new DevExpress.XtraEditors.CheckEdit();
            this.chkedtShowAllRecords = new DevExpress.XtraEditors.CheckEdit();
            this.chkedtDoNotShowZeroBalanceQtyAndCost = new DevExpress.XtraEditors.CheckEdit();
            this.chkedtDoNotShowZeroBalanceQty = new DevExpress.XtraEditors.CheckEdit();
            this.pnOptionBottom = new DevExpress.XtraEditors.PanelControl();
            this.label7 = new System.Windows.Forms.Label();
            this.cbUOMOption = new DevExpress.XtraEditors.ComboBoxEdit();
            this.gbFilter = new DevExpress.XtraEditors.GroupControl();
            this.panLeft = new System.Windows.Forms.Panel();
            this.pnFilterBottom = new DevExpress.XtraEditors.PanelControl();
            this.chkedtInactiveItem = new DevExpress.XtraEditors.CheckEdit();
            this.chkedtActiveItem = new DevExpress.XtraEditors.CheckEdit();
            this.label2 = new System.Windows.Forms.Label();
            this.pnBatch = new DevExpress.XtraEditors.PanelControl();
            this.label8 = new System.Windows.Forms.Label();
            this.cbBatchNo = new DevExpress.XtraEditors.ComboBoxEdit();
            this.pnFilterTop = new DevExpress.XtraEditors.PanelControl();
            this.dateEditFrom = new DevExpress.XtraEditors.DateEdit();
            this.label1 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.ucItemTypeSelector1 = new CYDETOR.TelroNex.FilterUI.UCItemTypeSelector();
            this.ucItemGroupSelector1 = new CYDETOR.TelroNex.FilterUI.UCItemGroupSelector();
            this.ucItemSelector1 = new CYDETOR.TelroNex.FilterUI.UCItemSelector();
            this.pnCriteriaBasic = new DevExpress.XtraEditors.PanelControl();
            this.groupBox1 = new DevExpress.XtraEditors.GroupControl();
            this.ucItemSelector2 = new CYDETOR.TelroNex.FilterUI.UCItemSelector();
            this.dateEditFrom2 = new DevExpress.XtraEditors.DateEdit();
            this.label13 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.sbtnAdvOptions = new DevExpress.XtraEditors.SimpleButton();
            this.pnBottom = new DevExpress.XtraEditors.PanelControl();
            this.sbtnPrint = new PrintButton();
            this.sbtnPreview = new PreviewButton();
            this.sbtnClose = new DevExpress.XtraEditors.SimpleButton();
            this.sbtnInquiry = new DevExpress.XtraEditors.SimpleButton();
            this.sbtnToggleOptions = new DevExpress.XtraEditors.SimpleButton();
            this.tabControl1 = new DevExpress.XtraTab.XtraTabControl();
            this.tabPageResult = new DevExpress.XtraTab.XtraTabPage();
            this.tabPageCriteria = new DevExpress.XtraTab.XtraTabPage();
            this.memoEditCriteria = new DevExpress.XtraEditors.MemoEdit();
            this.panelHeader1 = new CYDETOR.TelroNex.Controls.PanelHeader();
            ((System.ComponentModel.ISupportInitialize)(this.gvItemSN)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gctrReport)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvMaster)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnCriteriaAdvanced)).BeginInit();
            this.pnCriteriaAdvanced.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).BeginInit();
            this.groupControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pnLocation)).BeginInit();
            this.pnLocation.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gCtlStockLocation)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvLocation)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtAll.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gbReportOptions)).BeginInit();
            this.gbReportOptions.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtShowCriteria.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbGroupBy.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gbOtherOptions)).BeginInit();
            this.gbOtherOptions.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pnOptionTop)).BeginInit();
            this.pnOptionTop.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkIncludeNoTransactionItem.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtUseDesc.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtShowAllRecords.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtDoNotShowZeroBalanceQtyAndCost.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtDoNotShowZeroBalanceQty.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnOptionBottom)).BeginInit();
            this.pnOptionBottom.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbUOMOption.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gbFilter)).BeginInit();
            this.gbFilter.SuspendLayout();
            this.panLeft.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pnFilterBottom)).BeginInit();
            this.pnFilterBottom.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtInactiveItem.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtActiveItem.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnBatch)).BeginInit();
            this.pnBatch.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbBatchNo.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnFilterTop)).BeginInit();
            this.pnFilterTop.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditFrom.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditFrom.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnCriteriaBasic)).BeginInit();
            this.pnCriteriaBasic.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.groupBox1)).BeginInit();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditFrom2.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditFrom2.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnBottom)).BeginInit();
            this.pnBottom.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tabControl1)).BeginInit();
            this.tabControl1.SuspendLayout();
            this.tabPageResult.SuspendLayout();
            this.tabPageCriteria.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.memoEditCriteria.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // gvItemSN
            // 
            this.gvItemSN.Appearance.ColumnFilterButtonActive.BackColor = ((System.Drawing.Color)(resources.GetObject("gvItemSN.Appearance.ColumnFilterButtonActive.BackColor")));
            this.gvItemSN.Appearance.ColumnFilterButtonActive.BackColor2 = ((System.Drawing.Color)(resources.GetObject("gvItemSN.Appearance.ColumnFilterButtonActive.BackColor2")));
            this.gvItemSN.Appearance.ColumnFilterButtonActive.BorderColor = ((System.Drawing.Color)(resources.GetObject("gvItemSN.Appearance.ColumnFilterButtonActive.BorderColor")));
            this.gvItemSN.Appearance.ColumnFilterButtonActive.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("gvItemSN.Appearance.ColumnFilterButtonActive.GradientMode")));
            this.gvItemSN.Appearance.ColumnFilterButtonActive.Image = ((System.Drawing.Image)(resources.GetObject("gvItemSN.Appearance.ColumnFilterButtonActive.Image")));
            this.gvItemSN.Appearance.ColumnFilterButtonActive.Options.UseBackColor = true;
            this.gvItemSN.Appearance.ColumnFilterButtonActive.Options.UseBorderColor = true;
            this.gvItemSN.Appearance.DetailTip.BackColor = ((System.Drawing.Color)(resources.GetObject("gvItemSN.Appearance.DetailTip.BackColor")));
            this.gvItemSN.Appearance.DetailTip.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvItemSN.Appearance.DetailTip.ForeColor")));
            this.gvItemSN.Appearance.DetailTip.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("gvItemSN.Appearance.DetailTip.GradientMode")));
            this.gvItemSN.Appearance.DetailTip.Image = ((System.Drawing.Image)(resources.GetObject("gvItemSN.Appearance.DetailTip.Image")));
            this.gvItemSN.Appearance.DetailTip.Options.UseBackColor = true;
            this.gvItemSN.Appearance.DetailTip.Options.UseForeColor = true;
            this.gvItemSN.Appearance.Empty.BackColor = ((System.Drawing.Color)(resources.GetObject("gvItemSN.Appearance.Empty.BackColor")));
            this.gvItemSN.Appearance.Empty.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvItemSN.Appearance.Empty.ForeColor")));
            this.gvItemSN.Appearance.Empty.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("gvItemSN.Appearance.Empty.GradientMode")));
            this.gvItemSN.Appearance.Empty.Image = ((System.Drawing.Image)(resources.GetObject("gvItemSN.Appearance.Empty.Image")));
            this.gvItemSN.Appearance.Empty.Options.UseBackColor = true;
            this.gvItemSN.Appearance.Empty.Options.UseForeColor = true;
            this.gvItemSN.Appearance.EvenRow.BackColor = ((System.Drawing.Color)(resources.GetObject("gvItemSN.Appearance.EvenRow.BackColor")));
            this.gvItemSN.Appearance.EvenRow.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("gvItemSN.Appearance.EvenRow.GradientMode")));
            this.gvItemSN.Appearance.EvenRow.Image = ((System.Drawing.Image)(resources.GetObject("gvItemSN.Appearance.EvenRow.Image")));
            this.gvItemSN.Appearance.EvenRow.Options.UseBackColor = true;
            this.gvItemSN.Appearance.FilterCloseButton.BackColor = ((System.Drawing.Color)(resources.GetObject("gvItemSN.Appearance.FilterCloseButton.BackColor")));
            this.gvItemSN.Appearance.FilterCloseButton.BackColor2 = ((System.Drawing.Color)(resources.GetObject("gvItemSN.Appearance.FilterCloseButton.BackColor2")));
            this.gvItemSN.Appearance.FilterCloseButton.BorderColor = ((System.Drawing.Color)(resources.GetObject("gvItemSN.Appearance.FilterCloseButton.BorderColor")));
            this.gvItemSN.Appearance.FilterCloseButton.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvItemSN.Appearance.FilterCloseButton.ForeColor")));
            this.gvItemSN.Appearance.FilterCloseButton.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("gvItemSN.Appearance.FilterCloseButton.GradientMode")));
            this.gvItemSN.Appearance.FilterCloseButton.Image = ((System.Drawing.Image)(resources.GetObject("gvItemSN.Appearance.FilterCloseButton.Image")));
            this.gvItemSN.Appearance.FilterCloseButton.Options.UseBackColor = true;
            this.gvItemSN.Appearance.FilterCloseButton.Options.UseBorderColor = true;
            this.gvItemSN.Appearance.FilterCloseButton.Options.UseForeColor = true;
            this.gvItemSN.Appearance.FilterPanel.BackColor = ((System.Drawing.Color)(resources.GetObject("gvItemSN.Appearance.FilterPanel.BackColor")));
            this.gvItemSN.Appearance.FilterPanel.BackColor2 = ((System.Drawing.Color)(resources.GetObject("gvItemSN.Appearance.FilterPanel.BackColor2")));
            this.gvItemSN.Appearance.FilterPanel.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvItemSN.Appearance.FilterPanel.ForeColor")));
            this.gvItemSN.Appearance.FilterPanel.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("gvItemSN.Appearance.FilterPanel.GradientMode")));
            this.gvItemSN.Appearance.FilterPanel.Image = ((System.Drawing.Image)(resources.GetObject("gvItemSN.Appearance.FilterPanel.Image")));
            this.gvItemSN.Appearance.FilterPanel.Options.UseBackColor = true;
            this.gvItemSN.Appearance.FilterPanel.Options.UseForeColor = true;
            this.gvItemSN.Appearance.FixedLine.BackColor = ((System.Drawing.Color)(resources.GetObject("gvItemSN.Appearance.FixedLine.BackColor")));
            this.gvItemSN.Appearance.FixedLine.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvItemSN.Appearance.FixedLine.ForeColor")));
            this.gvItemSN.Appearance.FixedLine.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("gvItemSN.Appearance.FixedLine.GradientMode")));
            this.gvItemSN.Appearance.FixedLine.Image = ((System.Drawing.Image)(resources.GetObject("gvItemSN.Appearance.FixedLine.Image")));
            this.gvItemSN.Appearance.FixedLine.Options.UseBackColor = true;
            this.gvItemSN.Appearance.FixedLine.Options.UseForeColor = true;
            this.gvItemSN.Appearance.FocusedCell.BackColor = ((System.Drawing.Color)(resources.GetObject("gvItemSN.Appearance.FocusedCell.BackColor")));
            this.gvItemSN.Appearance.FocusedCell.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvItemSN.Appearance.FocusedCell.ForeColor")));
            this.gvItemSN.Appearance.FocusedCell.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("gvItemSN.Appearance.FocusedCell.GradientMode")));
            this.gvItemSN.Appearance.FocusedCell.Image = ((System.Drawing.Image)(resources.GetObject("gvItemSN.Appearance.FocusedCell.Image")));
            this.gvItemSN.Appearance.FocusedCell.Options.UseBackColor = true;
            this.gvItemSN.Appearance.FocusedCell.Options.UseForeColor = true;
            this.gvItemSN.Appearance.FocusedRow.BackColor = ((System.Drawing.Color)(resources.GetObject("gvItemSN.Appearance.FocusedRow.BackColor")));
            this.gvItemSN.Appearance.FocusedRow.BackColor2 = ((System.Drawing.Color)(resources.GetObject("gvItemSN.Appearance.FocusedRow.BackColor2")));
            this.gvItemSN.Appearance.FocusedRow.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvItemSN.Appearance.FocusedRow.ForeColor")));
            this.gvItemSN.Appearance.FocusedRow.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("gvItemSN.Appearance.FocusedRow.GradientMode")));
            this.gvItemSN.Appearance.FocusedRow.Image = ((System.Drawing.Image)(resources.GetObject("gvItemSN.Appearance.FocusedRow.Image")));
            this.gvItemSN.Appearance.FocusedRow.Options.UseBackColor = true;
            this.gvItemSN.Appearance.FocusedRow.Options.UseForeColor = true;
            this.gvItemSN.Appearance.FooterPanel.BackColor = ((System.Drawing.Color)(resources.GetObject("gvItemSN.Appearance.FooterPanel.BackColor")));
            this.gvItemSN.Appearance.FooterPanel.BackColor2 = ((System.Drawing.Color)(resources.GetObject("gvItemSN.Appearance.FooterPanel.BackColor2")));
            this.gvItemSN.Appearance.FooterPanel.BorderColor = ((System.Drawing.Color)(resources.GetObject("gvItemSN.Appearance.FooterPanel.BorderColor")));
            this.gvItemSN.Appearance.FooterPanel.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvItemSN.Appearance.FooterPanel.ForeColor")));
            this.gvItemSN.Appearance.FooterPanel.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("gvItemSN.Appearance.FooterPanel.GradientMode")));
            this.gvItemSN.Appearance.FooterPanel.Image = ((System.Drawing.Image)(resources.GetObject("gvItemSN.Appearance.FooterPanel.Image")));
            this.gvItemSN.Appearance.FooterPanel.Options.UseBackColor = true;
            this.gvItemSN.Appearance.FooterPanel.Options.UseBorderColor = true;
            this.gvItemSN.Appearance.FooterPanel.Options.UseForeColor = true;
            this.gvItemSN.Appearance.GroupButton.BackColor = ((System.Drawing.Color)(resources.GetObject("gvItemSN.Appearance.GroupButton.BackColor")));
            this.gvItemSN.Appearance.GroupButton.BorderColor = ((System.Drawing.Color)(resources.GetObject("gvItemSN.Appearance.GroupButton.BorderColor")));
            this.gvItemSN.Appearance.GroupButton.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvItemSN.Appearance.GroupButton.ForeColor")));
            this.gvItemSN.Appearance.GroupButton.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("gvItemSN.Appearance.GroupButton.GradientMode")));
            this.gvItemSN.Appearance.GroupButton.Image = ((System.Drawing.Image)(resources.GetObject("gvItemSN.Appearance.GroupButton.Image")));
            this.gvItemSN.Appearance.GroupButton.Options.UseBackColor = true;
            this.gvItemSN.Appearance.GroupButton.Options.UseBorderColor = true;
            this.gvItemSN.Appearance.GroupButton.Options.UseForeColor = true;
            this.gvItemSN.Appearance.GroupFooter.BackColor = ((System.Drawing.Color)(resources.GetObject("gvItemSN.Appearance.GroupFooter.BackColor")));
            this.gvItemSN.Appearance.GroupFooter.BackColor2 = ((System.Drawing.Color)(resources.GetObject("gvItemSN.Appearance.GroupFooter.BackColor2")));
            this.gvItemSN.Appearance.GroupFooter.BorderColor = ((System.Drawing.Color)(resources.GetObject("gvItemSN.Appearance.GroupFooter.BorderColor")));
            this.gvItemSN.Appearance.GroupFooter.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvItemSN.Appearance.GroupFooter.ForeColor")));
            this.gvItemSN.Appearance.GroupFooter.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("gvItemSN.Appearance.GroupFooter.GradientMode")));
            this.gvItemSN.Appearance.GroupFooter.Image = ((System.Drawing.Image)(resources.GetObject("gvItemSN.Appearance.GroupFooter.Image")));
            this.gvItemSN.Appearance.GroupFooter.Options.UseBackColor = true;
            this.gvItemSN.Appearance.GroupFooter.Options.UseBorderColor = true;
            this.gvItemSN.Appearance.GroupFooter.Options.UseForeColor = true;
            this.gvItemSN.Appearance.GroupPanel.BackColor = ((System.Drawing.Color)(resources.GetObject("gvItemSN.Appearance.GroupPanel.BackColor")));
            this.gvItemSN.Appearance.GroupPanel.BackColor2 = ((System.Drawing.Color)(resources.GetObject("gvItemSN.Appearance.GroupPanel.BackColor2")));
            this.gvItemSN.Appearance.GroupPanel.Font = ((System.Drawing.Font)(resources.GetObject("gvItemSN.Appearance.GroupPanel.Font")));
            this.gvItemSN.Appearance.GroupPanel.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvItemSN.Appearance.GroupPanel.ForeColor")));
            this.gvItemSN.Appearance.GroupPanel.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("gvItemSN.Appearance.GroupPanel.GradientMode")));
            this.gvItemSN.Appearance.GroupPanel.Image = ((System.Drawing.Image)(resources.GetObject("gvItemSN.Appearance.GroupPanel.Image")));
            this.gvItemSN.Appearance.GroupPanel.Options.UseBackColor = true;
            this.gvItemSN.Appearance.GroupPanel.Options.UseFont = true;
            this.gvItemSN.Appearance.GroupPanel.Options.UseForeColor = true;
            this.gvItemSN.Appearance.GroupRow.BackColor = ((System.Drawing.Color)(resources.GetObject("gvItemSN.Appearance.GroupRow.BackColor")));
            this.gvItemSN.Appearance.GroupRow.BackColor2 = ((System.Drawing.Color)(resources.GetObject("gvItemSN.Appearance.GroupRow.BackColor2")));
            this.gvItemSN.Appearance.GroupRow.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvItemSN.Appearance.GroupRow.ForeColor")));
            this.gvItemSN.Appearance.GroupRow.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("gvItemSN.Appearance.GroupRow.GradientMode")));
            this.gvItemSN.Appearance.GroupRow.Image = ((System.Drawing.Image)(resources.GetObject("gvItemSN.Appearance.GroupRow.Image")));
            this.gvItemSN.Appearance.GroupRow.Options.UseBackColor = true;
            this.gvItemSN.Appearance.GroupRow.Options.UseForeColor = true;
            this.gvItemSN.Appearance.HeaderPanel.BackColor = ((System.Drawing.Color)(resources.GetObject("gvItemSN.Appearance.HeaderPanel.BackColor")));
            this.gvItemSN.Appearance.HeaderPanel.BackColor2 = ((System.Drawing.Color)(resources.GetObject("gvItemSN.Appearance.HeaderPanel.BackColor2")));
            this.gvItemSN.Appearance.HeaderPanel.BorderColor = ((System.Drawing.Color)(resources.GetObject("gvItemSN.Appearance.HeaderPanel.BorderColor")));
            this.gvItemSN.Appearance.HeaderPanel.Font = ((System.Drawing.Font)(resources.GetObject("gvItemSN.Appearance.HeaderPanel.Font")));
            this.gvItemSN.Appearance.HeaderPanel.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvItemSN.Appearance.HeaderPanel.ForeColor")));
            this.gvItemSN.Appearance.HeaderPanel.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("gvItemSN.Appearance.HeaderPanel.GradientMode")));
            this.gvItemSN.Appearance.HeaderPanel.Image = ((System.Drawing.Image)(resources.GetObject("gvItemSN.Appearance.HeaderPanel.Image")));
            this.gvItemSN.Appearance.HeaderPanel.Options.UseBackColor = true;
            this.gvItemSN.Appearance.HeaderPanel.Options.UseBorderColor = true;
            this.gvItemSN.Appearance.HeaderPanel.Options.UseFont = true;
            this.gvItemSN.Appearance.HeaderPanel.Options.UseForeColor = true;
            this.gvItemSN.Appearance.HideSelectionRow.BackColor = ((System.Drawing.Color)(resources.GetObject("gvItemSN.Appearance.HideSelectionRow.BackColor")));
            this.gvItemSN.Appearance.HideSelectionRow.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvItemSN.Appearance.HideSelectionRow.ForeColor")));
            this.gvItemSN.Appearance.HideSelectionRow.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("gvItemSN.Appearance.HideSelectionRow.GradientMode")));
            this.gvItemSN.Appearance.HideSelectionRow.Image = ((System.Drawing.Image)(resources.GetObject("gvItemSN.Appearance.HideSelectionRow.Image")));
            this.gvItemSN.Appearance.HideSelectionRow.Options.UseBackColor = true;
            this.gvItemSN.Appearance.HideSelectionRow.Options.UseForeColor = true;
            this.gvItemSN.Appearance.HorzLine.BackColor = ((System.Drawing.Color)(resources.GetObject("gvItemSN.Appearance.HorzLine.BackColor")));
            this.gvItemSN.Appearance.HorzLine.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvItemSN.Appearance.HorzLine.ForeColor")));
            this.gvItemSN.Appearance.HorzLine.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("gvItemSN.Appearance.HorzLine.GradientMode")));
            this.gvItemSN.Appearance.HorzLine.Image = ((System.Drawing.Image)(resources.GetObject("gvItemSN.Appearance.HorzLine.Image")));
            this.gvItemSN.Appearance.HorzLine.Options.UseBackColor = true;
            this.gvItemSN.Appearance.HorzLine.Options.UseForeColor = true;
            this.gvItemSN.Appearance.OddRow.BackColor = ((System.Drawing.Color)(resources.GetObject("gvItemSN.Appearance.OddRow.BackColor")));
            this.gvItemSN.Appearance.OddRow.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvItemSN.Appearance.OddRow.ForeColor")));
            this.gvItemSN.Appearance.OddRow.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("gvItemSN.Appearance.OddRow.GradientMode")));
            this.gvItemSN.Appearance.OddRow.Image = ((System.Drawing.Image)(resources.GetObject("gvItemSN.Appearance.OddRow.Image")));
            this.gvItemSN.Appearance.OddRow.Options.UseBackColor = true;
            this.gvItemSN.Appearance.OddRow.Options.UseForeColor = true;
            this.gvItemSN.Appearance.Preview.BackColor = ((System.Drawing.Color)(resources.GetObject("gvItemSN.Appearance.Preview.BackColor")));
            this.gvItemSN.Appearance.Preview.BackColor2 = ((System.Drawing.Color)(resources.GetObject("gvItemSN.Appearance.Preview.BackColor2")));
            this.gvItemSN.Appearance.Preview.Font = ((System.Drawing.Font)(resources.GetObject("gvItemSN.Appearance.Preview.Font")));
            this.gvItemSN.Appearance.Preview.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvItemSN.Appearance.Preview.ForeColor")));
            this.gvItemSN.Appearance.Preview.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("gvItemSN.Appearance.Preview.GradientMode")));
            this.gvItemSN.Appearance.Preview.Image = ((System.Drawing.Image)(resources.GetObject("gvItemSN.Appearance.Preview.Image")));
            this.gvItemSN.Appearance.Preview.Options.UseBackColor = true;
            this.gvItemSN.Appearance.Preview.Options.UseFont = true;
            this.gvItemSN.Appearance.Preview.Options.UseForeColor = true;
            this.gvItemSN.Appearance.Row.BackColor = ((System.Drawing.Color)(resources.GetObject("gvItemSN.Appearance.Row.BackColor")));
            this.gvItemSN.Appearance.Row.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvItemSN.Appearance.Row.ForeColor")));
            this.gvItemSN.Appearance.Row.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("gvItemSN.Appearance.Row.GradientMode")));
            this.gvItemSN.Appearance.Row.Image = ((System.Drawing.Image)(resources.GetObject("gvItemSN.Appearance.Row.Image")));
            this.gvItemSN.Appearance.Row.Options.UseBackColor = true;
            this.gvItemSN.Appearance.Row.Options.UseForeColor = true;
            this.gvItemSN.Appearance.RowSeparator.BackColor = ((System.Drawing.Color)(resources.GetObject("gvItemSN.Appearance.RowSeparator.BackColor")));
            this.gvItemSN.Appearance.RowSeparator.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvItemSN.Appearance.RowSeparator.ForeColor")));
            this.gvItemSN.Appearance.RowSeparator.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("gvItemSN.Appearance.RowSeparator.GradientMode")));
            this.gvItemSN.Appearance.RowSeparator.Image = ((System.Drawing.Image)(resources.GetObject("gvItemSN.Appearance.RowSeparator.Image")));
            this.gvItemSN.Appearance.RowSeparator.Options.UseBackColor = true;
            this.gvItemSN.Appearance.RowSeparator.Options.UseForeColor = true;
            this.gvItemSN.Appearance.SelectedRow.BackColor = ((System.Drawing.Color)(resources.GetObject("gvItemSN.Appearance.SelectedRow.BackColor")));
            this.gvItemSN.Appearance.SelectedRow.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvItemSN.Appearance.SelectedRow.ForeColor")));
            this.gvItemSN.Appearance.SelectedRow.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("gvItemSN.Appearance.SelectedRow.GradientMode")));
            this.gvItemSN.Appearance.SelectedRow.Image = ((System.Drawing.Image)(resources.GetObject("gvItemSN.Appearance.SelectedRow.Image")));
            this.gvItemSN.Appearance.SelectedRow.Options.UseBackColor = true;
            this.gvItemSN.Appearance.SelectedRow.Options.UseForeColor = true;
            this.gvItemSN.Appearance.VertLine.BackColor = ((System.Drawing.Color)(resources.GetObject("gvItemSN.Appearance.VertLine.BackColor")));
            this.gvItemSN.Appearance.VertLine.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvItemSN.Appearance.VertLine.ForeColor")));
            this.gvItemSN.Appearance.VertLine.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("gvItemSN.Appearance.VertLine.GradientMode")));
            this.gvItemSN.Appearance.VertLine.Image = ((System.Drawing.Image)(resources.GetObject("gvItemSN.Appearance.VertLine.Image")));
            this.gvItemSN.Appearance.VertLine.Options.UseBackColor = true;
            this.gvItemSN.Appearance.VertLine.Options.UseForeColor = true;
            resources.ApplyResources(this.gvItemSN, "gvItemSN");
            this.gvItemSN.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colSerialNo2,
            this.colItemCode2,
            this.colBatchNo2,
            this.colManufacturedDate2,
            this.colExpiryDate2,
            this.colLastSalesDate,
            this.colRemark,
            this.colQty,
            this.colLocation,
            this.colCSGNQty});
            this.gvItemSN.GridControl = this.gctrReport;
            this.gvItemSN.Name = "gvItemSN";
            this.gvItemSN.OptionsBehavior.Editable = false;
            this.gvItemSN.OptionsView.EnableAppearanceEvenRow = true;
            this.gvItemSN.OptionsView.EnableAppearanceOddRow = true;
            this.gvItemSN.OptionsView.ShowGroupPanel = false;
            this.gvItemSN.SortInfo.AddRange(new DevExpress.XtraGrid.Columns.GridColumnSortInfo[] {
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.colSerialNo2, DevExpress.Data.ColumnSortOrder.Ascending)});
            // 
            // colSerialNo2
            // 
            resources.ApplyResources(this.colSerialNo2, "colSerialNo2");
            this.colSerialNo2.FieldName = "SerialNumber";
            this.colSerialNo2.Name = "colSerialNo2";
            // 
            // colItemCode2
            // 
            resources.ApplyResources(this.colItemCode2, "colItemCode2");
            this.colItemCode2.FieldName = "ItemCode";
            this.colItemCode2.Name = "colItemCode2";
            // 
            // colBatchNo2
            // 
            resources.ApplyResources(this.colBatchNo2, "colBatchNo2");
            this.colBatchNo2.FieldName = "BatchNo";
            this.colBatchNo2.Name = "colBatchNo2";
            // 
            // colManufacturedDate2
            // 
            resources.ApplyResources(this.colManufacturedDate2, "colManufacturedDate2");
            this.colManufacturedDate2.FieldName = "ManufacturedDate";
            this.colManufacturedDate2.Name = "colManufacturedDate2";
            // 
            // colExpiryDate2
            // 
            resources.ApplyResources(this.colExpiryDate2, "colExpiryDate2");
            this.colExpiryDate2.FieldName = "ExpiryDate";
            this.colExpiryDate2.Name = "colExpiryDate2";
            // 
            // colLastSalesDate
            // 
            resources.ApplyResources(this.colLastSalesDate, "colLastSalesDate");
            this.colLastSalesDate.FieldName = "LastSalesDate";
            this.colLastSalesDate.Name = "colLastSalesDate";
            // 
            // colRemark
            // 
            resources.ApplyResources(this.colRemark, "colRemark");
            this.colRemark.FieldName = "Remarks";
            this.colRemark.Name = "colRemark";
            // 
            // colQty
            // 
            resources.ApplyResources(this.colQty, "colQty");
            this.colQty.FieldName = "Qty";
            this.colQty.Name = "colQty";
            // 
            // colLocation
            // 
            resources.ApplyResources(this.colLocation, "colLocation");
            this.colLocation.FieldName = "Location";
            this.colLocation.Name = "colLocation";
            // 
            // colCSGNQty
            // 
            resources.ApplyResources(this.colCSGNQty, "colCSGNQty");
            this.colCSGNQty.FieldName = "CSGNQty";
            this.colCSGNQty.Name = "colCSGNQty";
            // 
            // gctrReport
            // 
            resources.ApplyResources(this.gctrReport, "gctrReport");
            this.gctrReport.EmbeddedNavigator.AccessibleDescription = resources.GetString("gctrReport.EmbeddedNavigator.AccessibleDescription");
            this.gctrReport.EmbeddedNavigator.AccessibleName = resources.GetString("gctrReport.EmbeddedNavigator.AccessibleName");
            this.gctrReport.EmbeddedNavigator.AllowHtmlTextInToolTip = ((DevExpress.Utils.DefaultBoolean)(resources.GetObject("gctrReport.EmbeddedNavigator.AllowHtmlTextInToolTip")));
            this.gctrReport.EmbeddedNavigator.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("gctrReport.EmbeddedNavigator.Anchor")));
            this.gctrReport.EmbeddedNavigator.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("gctrReport.EmbeddedNavigator.BackgroundImage")));
            this.gctrReport.EmbeddedNavigator.BackgroundImageLayout = ((System.Windows.Forms.ImageLayout)(resources.GetObject("gctrReport.EmbeddedNavigator.BackgroundImageLayout")));
            this.gctrReport.EmbeddedNavigator.Buttons.Append.Hint = resources.GetString("gctrReport.EmbeddedNavigator.Buttons.Append.Hint");
            this.gctrReport.EmbeddedNavigator.Buttons.Append.Visible = false;
            this.gctrReport.EmbeddedNavigator.Buttons.CancelEdit.Hint = resources.GetString("gctrReport.EmbeddedNavigator.Buttons.CancelEdit.Hint");
            this.gctrReport.EmbeddedNavigator.Buttons.CancelEdit.Visible = false;
            this.gctrReport.EmbeddedNavigator.Buttons.Edit.Hint = resources.GetString("gctrReport.EmbeddedNavigator.Buttons.Edit.Hint");
            this.gctrReport.EmbeddedNavigator.Buttons.Edit.Visible = false;
            this.gctrReport.EmbeddedNavigator.Buttons.EndEdit.Hint = resources.GetString("gctrReport.EmbeddedNavigator.Buttons.EndEdit.Hint");
            this.gctrReport.EmbeddedNavigator.Buttons.EndEdit.Visible = false;
            this.gctrReport.EmbeddedNavigator.Buttons.Remove.Hint = resources.GetString("gctrReport.EmbeddedNavigator.Buttons.Remove.Hint");
            this.gctrReport.EmbeddedNavigator.Buttons.Remove.Visible = false;
            this.gctrReport.EmbeddedNavigator.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("gctrReport.EmbeddedNavigator.ImeMode")));
            this.gctrReport.EmbeddedNavigator.MaximumSize = ((System.Drawing.Size)(resources.GetObject("gctrReport.EmbeddedNavigator.MaximumSize")));
            this.gctrReport.EmbeddedNavigator.TextLocation = ((DevExpress.XtraEditors.NavigatorButtonsTextLocation)(resources.GetObject("gctrReport.EmbeddedNavigator.TextLocation")));
            this.gctrReport.EmbeddedNavigator.ToolTip = resources.GetString("gctrReport.EmbeddedNavigator.ToolTip");
            this.gctrReport.EmbeddedNavigator.ToolTipIconType = ((DevExpress.Utils.ToolTipIconType)(resources.GetObject("gctrReport.EmbeddedNavigator.ToolTipIconType")));
            this.gctrReport.EmbeddedNavigator.ToolTipTitle = resources.GetString("gctrReport.EmbeddedNavigator.ToolTipTitle");
            gridLevelNode1.LevelTemplate = this.gvItemSN;
            gridLevelNode1.RelationName = "Level1";
            this.gctrReport.LevelTree.Nodes.AddRange(new DevExpress.XtraGrid.GridLevelNode[] {
            gridLevelNode1});
            this.gctrReport.MainView = this.gvMaster;
            this.gctrReport.Name = "gctrReport";
            this.gctrReport.UseEmbeddedNavigator = true;
            this.gctrReport.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvMaster,
            this.gvItemSN});
            // 
            // gvMaster
            // 
            this.gvMaster.Appearance.ColumnFilterButtonActive.BackColor = ((System.Drawing.Color)(resources.GetObject("gvMaster.Appearance.ColumnFilterButtonActive.BackColor")));
            this.gvMaster.Appearance.ColumnFilterButtonActive.BackColor2 = ((System.Drawing.Color)(resources.GetObject("gvMaster.Appearance.ColumnFilterButtonActive.BackColor2")));
            this.gvMaster.Appearance.ColumnFilterButtonActive.BorderColor = ((System.Drawing.Color)(resources.GetObject("gvMaster.Appearance.ColumnFilterButtonActive.BorderColor")));
            this.gvMaster.Appearance.ColumnFilterButtonActive.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("gvMaster.Appearance.ColumnFilterButtonActive.GradientMode")));
            this.gvMaster.Appearance.ColumnFilterButtonActive.Image = ((System.Drawing.Image)(resources.GetObject("gvMaster.Appearance.ColumnFilterButtonActive.Image")));
            this.gvMaster.Appearance.ColumnFilterButtonActive.Options.UseBackColor = true;
            this.gvMaster.Appearance.ColumnFilterButtonActive.Options.UseBorderColor = true;
            this.gvMaster.Appearance.DetailTip.BackColor = ((System.Drawing.Color)(resources.GetObject("gvMaster.Appearance.DetailTip.BackColor")));
            this.gvMaster.Appearance.DetailTip.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvMaster.Appearance.DetailTip.ForeColor")));
            this.gvMaster.Appearance.DetailTip.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("gvMaster.Appearance.DetailTip.GradientMode")));
            this.gvMaster.Appearance.DetailTip.Image = ((System.Drawing.Image)(resources.GetObject("gvMaster.Appearance.DetailTip.Image")));
            this.gvMaster.Appearance.DetailTip.Options.UseBackColor = true;
            this.gvMaster.Appearance.DetailTip.Options.UseForeColor = true;
            this.gvMaster.Appearance.Empty.BackColor = ((System.Drawing.Color)(resources.GetObject("gvMaster.Appearance.Empty.BackColor")));
            this.gvMaster.Appearance.Empty.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvMaster.Appearance.Empty.ForeColor")));
            this.gvMaster.Appearance.Empty.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("gvMaster.Appearance.Empty.GradientMode")));
            this.gvMaster.Appearance.Empty.Image = ((System.Drawing.Image)(resources.GetObject("gvMaster.Appearance.Empty.Image")));
            this.gvMaster.Appearance.Empty.Options.UseBackColor = true;
            this.gvMaster.Appearance.Empty.Options.UseForeColor = true;
            this.gvMaster.Appearance.EvenRow.BackColor = ((System.Drawing.Color)(resources.GetObject("gvMaster.Appearance.EvenRow.BackColor")));
            this.gvMaster.Appearance.EvenRow.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("gvMaster.Appearance.EvenRow.GradientMode")));
            this.gvMaster.Appearance.EvenRow.Image = ((System.Drawing.Image)(resources.GetObject("gvMaster.Appearance.EvenRow.Image")));
            this.gvMaster.Appearance.EvenRow.Options.UseBackColor = true;
            this.gvMaster.Appearance.FilterCloseButton.BackColor = ((System.Drawing.Color)(resources.GetObject("gvMaster.Appearance.FilterCloseButton.BackColor")));
            this.gvMaster.Appearance.FilterCloseButton.BackColor2 = ((System.Drawing.Color)(resources.GetObject("gvMaster.Appearance.FilterCloseButton.BackColor2")));
            this.gvMaster.Appearance.FilterCloseButton.BorderColor = ((System.Drawing.Color)(resources.GetObject("gvMaster.Appearance.FilterCloseButton.BorderColor")));
            this.gvMaster.Appearance.FilterCloseButton.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvMaster.Appearance.FilterCloseButton.ForeColor")));
            this.gvMaster.Appearance.FilterCloseButton.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("gvMaster.Appearance.FilterCloseButton.GradientMode")));
            this.gvMaster.Appearance.FilterCloseButton.Image = ((System.Drawing.Image)(resources.GetObject("gvMaster.Appearance.FilterCloseButton.Image")));
            this.gvMaster.Appearance.FilterCloseButton.Options.UseBackColor = true;
            this.gvMaster.Appearance.FilterCloseButton.Options.UseBorderColor = true;
            this.gvMaster.Appearance.FilterCloseButton.Options.UseForeColor = true;
            this.gvMaster.Appearance.FilterPanel.BackColor = ((System.Drawing.Color)(resources.GetObject("gvMaster.Appearance.FilterPanel.BackColor")));
            this.gvMaster.Appearance.FilterPanel.BackColor2 = ((System.Drawing.Color)(resources.GetObject("gvMaster.Appearance.FilterPanel.BackColor2")));
            this.gvMaster.Appearance.FilterPanel.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvMaster.Appearance.FilterPanel.ForeColor")));
            this.gvMaster.Appearance.FilterPanel.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("gvMaster.Appearance.FilterPanel.GradientMode")));
            this.gvMaster.Appearance.FilterPanel.Image = ((System.Drawing.Image)(resources.GetObject("gvMaster.Appearance.FilterPanel.Image")));
            this.gvMaster.Appearance.FilterPanel.Options.UseBackColor = true;
            this.gvMaster.Appearance.FilterPanel.Options.UseForeColor = true;
            this.gvMaster.Appearance.FixedLine.BackColor = ((System.Drawing.Color)(resources.GetObject("gvMaster.Appearance.FixedLine.BackColor")));
            this.gvMaster.Appearance.FixedLine.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvMaster.Appearance.FixedLine.ForeColor")));
            this.gvMaster.Appearance.FixedLine.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("gvMaster.Appearance.FixedLine.GradientMode")));
            this.gvMaster.Appearance.FixedLine.Image = ((System.Drawing.Image)(resources.GetObject("gvMaster.Appearance.FixedLine.Image")));
            this.gvMaster.Appearance.FixedLine.Options.UseBackColor = true;
            this.gvMaster.Appearance.FixedLine.Options.UseForeColor = true;
            this.gvMaster.Appearance.FocusedCell.BackColor = ((System.Drawing.Color)(resources.GetObject("gvMaster.Appearance.FocusedCell.BackColor")));
            this.gvMaster.Appearance.FocusedCell.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvMaster.Appearance.FocusedCell.ForeColor")));
            this.gvMaster.Appearance.FocusedCell.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("gvMaster.Appearance.FocusedCell.GradientMode")));
            this.gvMaster.Appearance.FocusedCell.Image = ((System.Drawing.Image)(resources.GetObject("gvMaster.Appearance.FocusedCell.Image")));
            this.gvMaster.Appearance.FocusedCell.Options.UseBackColor = true;
            this.gvMaster.Appearance.FocusedCell.Options.UseForeColor = true;
            this.gvMaster.Appearance.FocusedRow.BackColor = ((System.Drawing.Color)(resources.GetObject("gvMaster.Appearance.FocusedRow.BackColor")));
            this.gvMaster.Appearance.FocusedRow.BackColor2 = ((System.Drawing.Color)(resources.GetObject("gvMaster.Appearance.FocusedRow.BackColor2")));
            this.gvMaster.Appearance.FocusedRow.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvMaster.Appearance.FocusedRow.ForeColor")));
            this.gvMaster.Appearance.FocusedRow.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("gvMaster.Appearance.FocusedRow.GradientMode")));
            this.gvMaster.Appearance.FocusedRow.Image = ((System.Drawing.Image)(resources.GetObject("gvMaster.Appearance.FocusedRow.Image")));
            this.gvMaster.Appearance.FocusedRow.Options.UseBackColor = true;
            this.gvMaster.Appearance.FocusedRow.Options.UseForeColor = true;
            this.gvMaster.Appearance.FooterPanel.BackColor = ((System.Drawing.Color)(resources.GetObject("gvMaster.Appearance.FooterPanel.BackColor")));
            this.gvMaster.Appearance.FooterPanel.BackColor2 = ((System.Drawing.Color)(resources.GetObject("gvMaster.Appearance.FooterPanel.BackColor2")));
            this.gvMaster.Appearance.FooterPanel.BorderColor = ((System.Drawing.Color)(resources.GetObject("gvMaster.Appearance.FooterPanel.BorderColor")));
            this.gvMaster.Appearance.FooterPanel.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvMaster.Appearance.FooterPanel.ForeColor")));
            this.gvMaster.Appearance.FooterPanel.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("gvMaster.Appearance.FooterPanel.GradientMode")));
            this.gvMaster.Appearance.FooterPanel.Image = ((System.Drawing.Image)(resources.GetObject("gvMaster.Appearance.FooterPanel.Image")));
            this.gvMaster.Appearance.FooterPanel.Options.UseBackColor = true;
            this.gvMaster.Appearance.FooterPanel.Options.UseBorderColor = true;
            this.gvMaster.Appearance.FooterPanel.Options.UseForeColor = true;
            this.gvMaster.Appearance.GroupButton.BackColor = ((System.Drawing.Color)(resources.GetObject("gvMaster.Appearance.GroupButton.BackColor")));
            this.gvMaster.Appearance.GroupButton.BorderColor = ((System.Drawing.Color)(resources.GetObject("gvMaster.Appearance.GroupButton.BorderColor")));
            this.gvMaster.Appearance.GroupButton.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvMaster.Appearance.GroupButton.ForeColor")));
            this.gvMaster.Appearance.GroupButton.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("gvMaster.Appearance.GroupButton.GradientMode")));
            this.gvMaster.Appearance.GroupButton.Image = ((System.Drawing.Image)(resources.GetObject("gvMaster.Appearance.GroupButton.Image")));
            this.gvMaster.Appearance.GroupButton.Options.UseBackColor = true;
            this.gvMaster.Appearance.GroupButton.Options.UseBorderColor = true;
            this.gvMaster.Appearance.GroupButton.Options.UseForeColor = true;
            this.gvMaster.Appearance.GroupFooter.BackColor = ((System.Drawing.Color)(resources.GetObject("gvMaster.Appearance.GroupFooter.BackColor")));
            this.gvMaster.Appearance.GroupFooter.BackColor2 = ((System.Drawing.Color)(resources.GetObject("gvMaster.Appearance.GroupFooter.BackColor2")));
            this.gvMaster.Appearance.GroupFooter.BorderColor = ((System.Drawing.Color)(resources.GetObject("gvMaster.Appearance.GroupFooter.BorderColor")));
            this.gvMaster.Appearance.GroupFooter.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvMaster.Appearance.GroupFooter.ForeColor")));
            this.gvMaster.Appearance.GroupFooter.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("gvMaster.Appearance.GroupFooter.GradientMode")));
            this.gvMaster.Appearance.GroupFooter.Image = ((System.Drawing.Image)(resources.GetObject("gvMaster.Appearance.GroupFooter.Image")));
            this.gvMaster.Appearance.GroupFooter.Options.UseBackColor = true;
            this.gvMaster.Appearance.GroupFooter.Options.UseBorderColor = true;
            this.gvMaster.Appearance.GroupFooter.Options.UseForeColor = true;
            this.gvMaster.Appearance.GroupPanel.BackColor = ((System.Drawing.Color)(resources.GetObject("gvMaster.Appearance.GroupPanel.BackColor")));
            this.gvMaster.Appearance.GroupPanel.BackColor2 = ((System.Drawing.Color)(resources.GetObject("gvMaster.Appearance.GroupPanel.BackColor2")));
            this.gvMaster.Appearance.GroupPanel.Font = ((System.Drawing.Font)(resources.GetObject("gvMaster.Appearance.GroupPanel.Font")));
            this.gvMaster.Appearance.GroupPanel.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvMaster.Appearance.GroupPanel.ForeColor")));
            this.gvMaster.Appearance.GroupPanel.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("gvMaster.Appearance.GroupPanel.GradientMode")));
            this.gvMaster.Appearance.GroupPanel.Image = ((System.Drawing.Image)(resources.GetObject("gvMaster.Appearance.GroupPanel.Image")));
            this.gvMaster.Appearance.GroupPanel.Options.UseBackColor = true;
            this.gvMaster.Appearance.GroupPanel.Options.UseFont = true;
            this.gvMaster.Appearance.GroupPanel.Options.UseForeColor = true;
            this.gvMaster.Appearance.GroupRow.BackColor = ((System.Drawing.Color)(resources.GetObject("gvMaster.Appearance.GroupRow.BackColor")));
            this.gvMaster.Appearance.GroupRow.BackColor2 = ((System.Drawing.Color)(resources.GetObject("gvMaster.Appearance.GroupRow.BackColor2")));
            this.gvMaster.Appearance.GroupRow.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvMaster.Appearance.GroupRow.ForeColor")));
            this.gvMaster.Appearance.GroupRow.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("gvMaster.Appearance.GroupRow.GradientMode")));
            this.gvMaster.Appearance.GroupRow.Image = ((System.Drawing.Image)(resources.GetObject("gvMaster.Appearance.GroupRow.Image")));
            this.gvMaster.Appearance.GroupRow.Options.UseBackColor = true;
            this.gvMaster.Appearance.GroupRow.Options.UseForeColor = true;
            this.gvMaster.Appearance.HeaderPanel.BackColor = ((System.Drawing.Color)(resources.GetObject("gvMaster.Appearance.HeaderPanel.BackColor")));
            this.gvMaster.Appearance.HeaderPanel.BackColor2 = ((System.Drawing.Color)(resources.GetObject("gvMaster.Appearance.HeaderPanel.BackColor2")));
            this.gvMaster.Appearance.HeaderPanel.BorderColor = ((System.Drawing.Color)(resources.GetObject("gvMaster.Appearance.HeaderPanel.BorderColor")));
            this.gvMaster.Appearance.HeaderPanel.Font = ((System.Drawing.Font)(resources.GetObject("gvMaster.Appearance.HeaderPanel.Font")));
            this.gvMaster.Appearance.HeaderPanel.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvMaster.Appearance.HeaderPanel.ForeColor")));
            this.gvMaster.Appearance.HeaderPanel.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("gvMaster.Appearance.HeaderPanel.GradientMode")));
            this.gvMaster.Appearance.HeaderPanel.Image = ((System.Drawing.Image)(resources.GetObject("gvMaster.Appearance.HeaderPanel.Image")));
            this.gvMaster.Appearance.HeaderPanel.Options.UseBackColor = true;
            this.gvMaster.Appearance.HeaderPanel.Options.UseBorderColor = true;
            this.gvMaster.Appearance.HeaderPanel.Options.UseFont = true;
            this.gvMaster.Appearance.HeaderPanel.Options.UseForeColor = true;
            this.gvMaster.Appearance.HideSelectionRow.BackColor = ((System.Drawing.Color)(resources.GetObject("gvMaster.Appearance.HideSelectionRow.BackColor")));
            this.gvMaster.Appearance.HideSelectionRow.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvMaster.Appearance.HideSelectionRow.ForeColor")));
            this.gvMaster.Appearance.HideSelectionRow.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("gvMaster.Appearance.HideSelectionRow.GradientMode")));
            this.gvMaster.Appearance.HideSelectionRow.Image = ((System.Drawing.Image)(resources.GetObject("gvMaster.Appearance.HideSelectionRow.Image")));
            this.gvMaster.Appearance.HideSelectionRow.Options.UseBackColor = true;
            this.gvMaster.Appearance.HideSelectionRow.Options.UseForeColor = true;
            this.gvMaster.Appearance.HorzLine.BackColor = ((System.Drawing.Color)(resources.GetObject("gvMaster.Appearance.HorzLine.BackColor")));
            this.gvMaster.Appearance.HorzLine.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvMaster.Appearance.HorzLine.ForeColor")));
            this.gvMaster.Appearance.HorzLine.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("gvMaster.Appearance.HorzLine.GradientMode")));
            this.gvMaster.Appearance.HorzLine.Image = ((System.Drawing.Image)(resources.GetObject("gvMaster.Appearance.HorzLine.Image")));
            this.gvMaster.Appearance.HorzLine.Options.UseBackColor = true;
            this.gvMaster.Appearance.HorzLine.Options.UseForeColor = true;
            this.gvMaster.Appearance.OddRow.BackColor = ((System.Drawing.Color)(resources.GetObject("gvMaster.Appearance.OddRow.BackColor")));
            this.gvMaster.Appearance.OddRow.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvMaster.Appearance.OddRow.ForeColor")));
            this.gvMaster.Appearance.OddRow.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("gvMaster.Appearance.OddRow.GradientMode")));
            this.gvMaster.Appearance.OddRow.Image = ((System.Drawing.Image)(resources.GetObject("gvMaster.Appearance.OddRow.Image")));
            this.gvMaster.Appearance.OddRow.Options.UseBackColor = true;
            this.gvMaster.Appearance.OddRow.Options.UseForeColor = true;
            this.gvMaster.Appearance.Preview.BackColor = ((System.Drawing.Color)(resources.GetObject("gvMaster.Appearance.Preview.BackColor")));
            this.gvMaster.Appearance.Preview.BackColor2 = ((System.Drawing.Color)(resources.GetObject("gvMaster.Appearance.Preview.BackColor2")));
            this.gvMaster.Appearance.Preview.Font = ((System.Drawing.Font)(resources.GetObject("gvMaster.Appearance.Preview.Font")));
            this.gvMaster.Appearance.Preview.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvMaster.Appearance.Preview.ForeColor")));
            this.gvMaster.Appearance.Preview.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("gvMaster.Appearance.Preview.GradientMode")));
            this.gvMaster.Appearance.Preview.Image = ((System.Drawing.Image)(resources.GetObject("gvMaster.Appearance.Preview.Image")));
            this.gvMaster.Appearance.Preview.Options.UseBackColor = true;
            this.gvMaster.Appearance.Preview.Options.UseFont = true;
            this.gvMaster.Appearance.Preview.Options.UseForeColor = true;
            this.gvMaster.Appearance.Row.BackColor = ((System.Drawing.Color)(resources.GetObject("gvMaster.Appearance.Row.BackColor")));
            this.gvMaster.Appearance.Row.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvMaster.Appearance.Row.ForeColor")));
            this.gvMaster.Appearance.Row.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("gvMaster.Appearance.Row.GradientMode")));
            this.gvMaster.Appearance.Row.Image = ((System.Drawing.Image)(resources.GetObject("gvMaster.Appearance.Row.Image")));
            this.gvMaster.Appearance.Row.Options.UseBackColor = true;
            this.gvMaster.Appearance.Row.Options.UseForeColor = true;
            this.gvMaster.Appearance.RowSeparator.BackColor = ((System.Drawing.Color)(resources.GetObject("gvMaster.Appearance.RowSeparator.BackColor")));
            this.gvMaster.Appearance.RowSeparator.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvMaster.Appearance.RowSeparator.ForeColor")));
            this.gvMaster.Appearance.RowSeparator.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("gvMaster.Appearance.RowSeparator.GradientMode")));
            this.gvMaster.Appearance.RowSeparator.Image = ((System.Drawing.Image)(resources.GetObject("gvMaster.Appearance.RowSeparator.Image")));
            this.gvMaster.Appearance.RowSeparator.Options.UseBackColor = true;
            this.gvMaster.Appearance.RowSeparator.Options.UseForeColor = true;
            this.gvMaster.Appearance.SelectedRow.BackColor = ((System.Drawing.Color)(resources.GetObject("gvMaster.Appearance.SelectedRow.BackColor")));
            this.gvMaster.Appearance.SelectedRow.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvMaster.Appearance.SelectedRow.ForeColor")));
            this.gvMaster.Appearance.SelectedRow.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("gvMaster.Appearance.SelectedRow.GradientMode")));
            this.gvMaster.Appearance.SelectedRow.Image = ((System.Drawing.Image)(resources.GetObject("gvMaster.Appearance.SelectedRow.Image")));
            this.gvMaster.Appearance.SelectedRow.Options.UseBackColor = true;
            this.gvMaster.Appearance.SelectedRow.Options.UseForeColor = true;
            this.gvMaster.Appearance.VertLine.BackColor = ((System.Drawing.Color)(resources.GetObject("gvMaster.Appearance.VertLine.BackColor")));
            this.gvMaster.Appearance.VertLine.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvMaster.Appearance.VertLine.ForeColor")));
            this.gvMaster.Appearance.VertLine.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("gvMaster.Appearance.VertLine.GradientMode")));
            this.gvMaster.Appearance.VertLine.Image = ((System.Drawing.Image)(resources.GetObject("gvMaster.Appearance.VertLine.Image")));
            this.gvMaster.Appearance.VertLine.Options.UseBackColor = true;
            this.gvMaster.Appearance.VertLine.Options.UseForeColor = true;
            this.gvMaster.Bands.AddRange(new DevExpress.XtraGrid.Views.BandedGrid.GridBand[] {
            this.gridBand1});
            resources.ApplyResources(this.gvMaster, "gvMaster");
            this.gvMaster.Columns.AddRange(new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn[] {
            this.colItemCode1,
            this.colDescription1,
            this.colBatchNo1,
            this.colUOM1,
            this.colRate1,
            this.colShelf1,
            this.colItemGroup1,
            this.colItemType1,
            this.colExpiryDate,
            this.colDesc21,
            this.colCostingMethodString1});
            this.gvMaster.GridControl = this.gctrReport;
            this.gvMaster.GroupSummary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridGroupSummaryItem(((DevExpress.Data.SummaryItemType)(resources.GetObject("gvMaster.GroupSummary"))), resources.GetString("gvMaster.GroupSummary1"), ((DevExpress.XtraGrid.Columns.GridColumn)(resources.GetObject("gvMaster.GroupSummary2"))), resources.GetString("gvMaster.GroupSummary3")),
            new DevExpress.XtraGrid.GridGroupSummaryItem(((DevExpress.Data.SummaryItemType)(resources.GetObject("gvMaster.GroupSummary4"))), resources.GetString("gvMaster.GroupSummary5"), ((DevExpress.XtraGrid.Columns.GridColumn)(resources.GetObject("gvMaster.GroupSummary6"))), resources.GetString("gvMaster.GroupSummary7")),
            new DevExpress.XtraGrid.GridGroupSummaryItem(((DevExpress.Data.SummaryItemType)(resources.GetObject("gvMaster.GroupSummary8"))), resources.GetString("gvMaster.GroupSummary9"), ((DevExpress.XtraGrid.Columns.GridColumn)(resources.GetObject("gvMaster.GroupSummary10"))), resources.GetString("gvMaster.GroupSummary11"))});
            this.gvMaster.Name = "gvMaster";
            this.gvMaster.OptionsBehavior.AllowIncrementalSearch = true;
            this.gvMaster.OptionsBehavior.Editable = false;
            this.gvMaster.OptionsDetail.AllowZoomDetail = false;
            this.gvMaster.OptionsDetail.ShowDetailTabs = false;
            this.gvMaster.OptionsPrint.ExpandAllDetails = true;
            this.gvMaster.OptionsPrint.PrintDetails = true;
            this.gvMaster.OptionsView.ColumnAutoWidth = false;
            this.gvMaster.OptionsView.EnableAppearanceEvenRow = true;
            this.gvMaster.OptionsView.EnableAppearanceOddRow = true;
            this.gvMaster.OptionsView.ShowFooter = true;
            this.gvMaster.SortInfo.AddRange(new DevExpress.XtraGrid.Columns.GridColumnSortInfo[] {
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.colItemCode1, DevExpress.Data.ColumnSortOrder.Ascending),
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.colBatchNo1, DevExpress.Data.ColumnSortOrder.Ascending),
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.colUOM1, DevExpress.Data.ColumnSortOrder.Ascending)});
            // 
            // gridBand1
            // 
            resources.ApplyResources(this.gridBand1, "gridBand1");
            this.gridBand1.Columns.Add(this.colItemCode1);
            this.gridBand1.Columns.Add(this.colDescription1);
            this.gridBand1.Columns.Add(this.colBatchNo1);
            this.gridBand1.Columns.Add(this.colUOM1);
            this.gridBand1.Columns.Add(this.colRate1);
            this.gridBand1.Columns.Add(this.colShelf1);
            this.gridBand1.Columns.Add(this.colItemGroup1);
            this.gridBand1.Columns.Add(this.colItemType1);
            this.gridBand1.Columns.Add(this.colExpiryDate);
            this.gridBand1.Columns.Add(this.colDesc21);
            this.gridBand1.Columns.Add(this.colCostingMethodString1);
            this.gridBand1.VisibleIndex = 0;
            // 
            // colItemCode1
            // 
            resources.ApplyResources(this.colItemCode1, "colItemCode1");
            this.colItemCode1.FieldName = "ItemCode";
            this.colItemCode1.Name = "colItemCode1";
            // 
            // colDescription1
            // 
            resources.ApplyResources(this.colDescription1, "colDescription1");
            this.colDescription1.FieldName = "Description";
            this.colDescription1.Name = "colDescription1";
            // 
            // colBatchNo1
            // 
            resources.ApplyResources(this.colBatchNo1, "colBatchNo1");
            this.colBatchNo1.FieldName = "BatchNo";
            this.colBatchNo1.Name = "colBatchNo1";
            // 
            // colUOM1
            // 
            resources.ApplyResources(this.colUOM1, "colUOM1");
            this.colUOM1.FieldName = "UOM";
            this.colUOM1.Name = "colUOM1";
            this.colUOM1.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // colRate1
            // 
            resources.ApplyResources(this.colRate1, "colRate1");
            this.colRate1.FieldName = "Rate";
            this.colRate1.Name = "colRate1";
            // 
            // colShelf1
            // 
            resources.ApplyResources(this.colShelf1, "colShelf1");
            this.colShelf1.FieldName = "Shelf";
            this.colShelf1.Name = "colShelf1";
            // 
            // colItemGroup1
            // 
            resources.ApplyResources(this.colItemGroup1, "colItemGroup1");
            this.colItemGroup1.FieldName = "ItemGroup";
            this.colItemGroup1.Name = "colItemGroup1";
            // 
            // colItemType1
            // 
            resources.ApplyResources(this.colItemType1, "colItemType1");
            this.colItemType1.FieldName = "ItemType";
            this.colItemType1.Name = "colItemType1";
            // 
            // colExpiryDate
            // 
            resources.ApplyResources(this.colExpiryDate, "colExpiryDate");
            this.colExpiryDate.FieldName = "ExpiryDate";
            this.colExpiryDate.Name = "colExpiryDate";
            // 
            // colDesc21
            // 
            resources.ApplyResources(this.colDesc21, "colDesc21");
            this.colDesc21.FieldName = "Desc2";
            this.colDesc21.Name = "colDesc21";
            // 
            // colCostingMethodString1
            // 
            resources.ApplyResources(this.colCostingMethodString1, "colCostingMethodString1");
            this.colCostingMethodString1.FieldName = "CostingMethodString";
            this.colCostingMethodString1.Name = "colCostingMethodString1";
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
            this.barbtnReportOptions,
            this.barbtnAdvancedOptions});
            this.barManager1.MainMenu = this.bar1;
            this.barManager1.MaxItemId = 4;
            // 
            // bar1
            // 
            this.bar1.BarName = "Tools";
            this.bar1.DockCol = 0;
            this.bar1.DockRow = 0;
            this.bar1.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.bar1.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barSubItem1, true)});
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
            new DevExpress.XtraBars.LinkPersistInfo(this.barbtnReportOptions, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.barbtnAdvancedOptions, true)});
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
            // barbtnReportOptions
            // 
            resources.ApplyResources(this.barbtnReportOptions, "barbtnReportOptions");
            this.barbtnReportOptions.Id = 2;
            this.barbtnReportOptions.Name = "barbtnReportOptions";
            this.barbtnReportOptions.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barbtnReportOptions_ItemClick);
            // 
            // barbtnAdvancedOptions
            // 
            resources.ApplyResources(this.barbtnAdvancedOptions, "barbtnAdvancedOptions");
            this.barbtnAdvancedOptions.Id = 3;
            this.barbtnAdvancedOptions.Name = "barbtnAdvancedOptions";
            this.barbtnAdvancedOptions.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barbtnAdvancedOptions_ItemClick);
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
            // pnCriteriaAdvanced
            // 
            resources.ApplyResources(this.pnCriteriaAdvanced, "pnCriteriaAdvanced");
            this.pnCriteriaAdvanced.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnCriteriaAdvanced.Controls.Add(this.groupControl1);
            this.pnCriteriaAdvanced.Controls.Add(this.gbReportOptions);
            this.pnCriteriaAdvanced.Controls.Add(this.gbOtherOptions);
            this.pnCriteriaAdvanced.Controls.Add(this.gbFilter);
            this.pnCriteriaAdvanced.Name = "pnCriteriaAdvanced";
            // 
            // groupControl1
            // 
            resources.ApplyResources(this.groupControl1, "groupControl1");
            this.groupControl1.Controls.Add(this.pnLocation);
            this.groupControl1.Controls.Add(this.chkedtAll);
            this.groupControl1.Controls.Add(this.label3);
            this.groupControl1.Name = "groupControl1";
            // 
            // pnLocation
            // 
            resources.ApplyResources(this.pnLocation, "pnLocation");
            this.pnLocation.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnLocation.Controls.Add(this.gCtlStockLocation);
            this.pnLocation.Name = "pnLocation";
            // 
            // gCtlStockLocation
            // 
            resources.ApplyResources(this.gCtlStockLocation, "gCtlStockLocation");
            this.gCtlStockLocation.EmbeddedNavigator.AccessibleDescription = resources.GetString("gCtlStockLocation.EmbeddedNavigator.AccessibleDescription");
            this.gCtlStockLocation.EmbeddedNavigator.AccessibleName = resources.GetString("gCtlStockLocation.EmbeddedNavigator.AccessibleName");
            this.gCtlStockLocation.EmbeddedNavigator.AllowHtmlTextInToolTip = ((DevExpress.Utils.DefaultBoolean)(resources.GetObject("gCtlStockLocation.EmbeddedNavigator.AllowHtmlTextInToolTip")));
            this.gCtlStockLocation.EmbeddedNavigator.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("gCtlStockLocation.EmbeddedNavigator.Anchor")));
            this.gCtlStockLocation.EmbeddedNavigator.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("gCtlStockLocation.EmbeddedNavigator.BackgroundImage")));
            this.gCtlStockLocation.EmbeddedNavigator.BackgroundImageLayout = ((System.Windows.Forms.ImageLayout)(resources.GetObject("gCtlStockLocation.EmbeddedNavigator.BackgroundImageLayout")));
            this.gCtlStockLocation.EmbeddedNavigator.Buttons.Append.Hint = resources.GetString("gCtlStockLocation.EmbeddedNavigator.Buttons.Append.Hint");
            this.gCtlStockLocation.EmbeddedNavigator.Buttons.Append.Visible = false;
            this.gCtlStockLocation.EmbeddedNavigator.Buttons.CancelEdit.Hint = resources.GetString("gCtlStockLocation.EmbeddedNavigator.Buttons.CancelEdit.Hint");
            this.gCtlStockLocation.EmbeddedNavigator.Buttons.CancelEdit.Visible = false;
            this.gCtlStockLocation.EmbeddedNavigator.Buttons.Edit.Hint = resources.GetString("gCtlStockLocation.EmbeddedNavigator.Buttons.Edit.Hint");
            this.gCtlStockLocation.EmbeddedNavigator.Buttons.Edit.Visible = false;
            this.gCtlStockLocation.EmbeddedNavigator.Buttons.EndEdit.Hint = resources.GetString("gCtlStockLocation.EmbeddedNavigator.Buttons.EndEdit.Hint");
            this.gCtlStockLocation.EmbeddedNavigator.Buttons.EndEdit.Visible = false;
            this.gCtlStockLocation.EmbeddedNavigator.Buttons.Remove.Hint = resources.GetString("gCtlStockLocation.EmbeddedNavigator.Buttons.Remove.Hint");
            this.gCtlStockLocation.EmbeddedNavigator.Buttons.Remove.Visible = false;
            this.gCtlStockLocation.EmbeddedNavigator.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("gCtlStockLocation.EmbeddedNavigator.ImeMode")));
            this.gCtlStockLocation.EmbeddedNavigator.MaximumSize = ((System.Drawing.Size)(resources.GetObject("gCtlStockLocation.EmbeddedNavigator.MaximumSize")));
            this.gCtlStockLocation.EmbeddedNavigator.TextLocation = ((DevExpress.XtraEditors.NavigatorButtonsTextLocation)(resources.GetObject("gCtlStockLocation.EmbeddedNavigator.TextLocation")));
            this.gCtlStockLocation.EmbeddedNavigator.ToolTip = resources.GetString("gCtlStockLocation.EmbeddedNavigator.ToolTip");
            this.gCtlStockLocation.EmbeddedNavigator.ToolTipIconType = ((DevExpress.Utils.ToolTipIconType)(resources.GetObject("gCtlStockLocation.EmbeddedNavigator.ToolTipIconType")));
            this.gCtlStockLocation.EmbeddedNavigator.ToolTipTitle = resources.GetString("gCtlStockLocation.EmbeddedNavigator.ToolTipTitle");
            this.gCtlStockLocation.MainView = this.gvLocation;
            this.gCtlStockLocation.Name = "gCtlStockLocation";
            this.gCtlStockLocation.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemCheckEdit1});
            this.gCtlStockLocation.UseEmbeddedNavigator = true;
            this.gCtlStockLocation.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvLocation});
            // 
            // gvLocation
            // 
            resources.ApplyResources(this.gvLocation, "gvLocation");
            this.gvLocation.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colTick,
            this.colStockLocation,
            this.colDescription,
            this.colDesc2});
            this.gvLocation.GridControl = this.gCtlStockLocation;
            this.gvLocation.Name = "gvLocation";
            this.gvLocation.OptionsView.ShowGroupPanel = false;
            this.gvLocation.RowStyle += new DevExpress.XtraGrid.Views.Grid.RowStyleEventHandler(this.gvLocation_RowStyle);
            // 
            // colTick
            // 
            resources.ApplyResources(this.colTick, "colTick");
            this.colTick.ColumnEdit = this.repositoryItemCheckEdit1;
            this.colTick.FieldName = "Tick";
            this.colTick.Name = "colTick";
            // 
            // repositoryItemCheckEdit1
            // 
            resources.ApplyResources(this.repositoryItemCheckEdit1, "repositoryItemCheckEdit1");
            this.repositoryItemCheckEdit1.Name = "repositoryItemCheckEdit1";
            this.repositoryItemCheckEdit1.NullStyle = DevExpress.XtraEditors.Controls.StyleIndeterminate.Unchecked;
            this.repositoryItemCheckEdit1.ValueChecked = "T";
            this.repositoryItemCheckEdit1.ValueUnchecked = "F";
            // 
            // colStockLocation
            // 
            resources.ApplyResources(this.colStockLocation, "colStockLocation");
            this.colStockLocation.FieldName = "Location";
            this.colStockLocation.Name = "colStockLocation";
            this.colStockLocation.OptionsColumn.AllowEdit = false;
            // 
            // colDescription
            // 
            resources.ApplyResources(this.colDescription, "colDescription");
            this.colDescription.FieldName = "Description";
            this.colDescription.Name = "colDescription";
            this.colDescription.OptionsColumn.AllowEdit = false;
            // 
            // colDesc2
            // 
            resources.ApplyResources(this.colDesc2, "colDesc2");
            this.colDesc2.FieldName = "Desc2";
            this.colDesc2.Name = "colDesc2";
            this.colDesc2.OptionsColumn.AllowEdit = false;
            // 
            // chkedtAll
            // 
            resources.ApplyResources(this.chkedtAll, "chkedtAll");
            this.chkedtAll.Name = "chkedtAll";
            this.chkedtAll.Properties.AccessibleDescription = resources.GetString("chkedtAll.Properties.AccessibleDescription");
            this.chkedtAll.Properties.AccessibleName = resources.GetString("chkedtAll.Properties.AccessibleName");
            this.chkedtAll.Properties.AutoHeight = ((bool)(resources.GetObject("chkedtAll.Properties.AutoHeight")));
            this.chkedtAll.Properties.Caption = resources.GetString("chkedtAll.Properties.Caption");
            this.chkedtAll.Properties.DisplayValueChecked = resources.GetString("chkedtAll.Properties.DisplayValueChecked");
            this.chkedtAll.Properties.DisplayValueGrayed = resources.GetString("chkedtAll.Properties.DisplayValueGrayed");
            this.chkedtAll.Properties.DisplayValueUnchecked = resources.GetString("chkedtAll.Properties.DisplayValueUnchecked");
            this.chkedtAll.CheckedChanged += new System.EventHandler(this.chkedtAll_CheckedChanged);
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // gbReportOptions
            // 
            resources.ApplyResources(this.gbReportOptions, "gbReportOptions");
            this.gbReportOptions.Controls.Add(this.chkedtShowCriteria);
            this.gbReportOptions.Controls.Add(this.cbGroupBy);
            this.gbReportOptions.Controls.Add(this.label9);
            this.gbReportOptions.Name = "gbReportOptions";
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
            // cbGroupBy
            // 
            resources.ApplyResources(this.cbGroupBy, "cbGroupBy");
            this.cbGroupBy.Name = "cbGroupBy";
            this.cbGroupBy.Properties.AccessibleDescription = resources.GetString("cbGroupBy.Properties.AccessibleDescription");
            this.cbGroupBy.Properties.AccessibleName = resources.GetString("cbGroupBy.Properties.AccessibleName");
            this.cbGroupBy.Properties.AutoHeight = ((bool)(resources.GetObject("cbGroupBy.Properties.AutoHeight")));
            this.cbGroupBy.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cbGroupBy.Properties.Buttons"))))});
            this.cbGroupBy.Properties.NullValuePrompt = resources.GetString("cbGroupBy.Properties.NullValuePrompt");
            this.cbGroupBy.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("cbGroupBy.Properties.NullValuePromptShowForEmptyValue")));
            this.cbGroupBy.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            // 
            // label9
            // 
            resources.ApplyResources(this.label9, "label9");
            this.label9.Name = "label9";
            // 
            // gbOtherOptions
            // 
            resources.ApplyResources(this.gbOtherOptions, "gbOtherOptions");
            this.gbOtherOptions.Controls.Add(this.pnOptionTop);
            this.gbOtherOptions.Controls.Add(this.pnOptionBottom);
            this.gbOtherOptions.Name = "gbOtherOptions";
            // 
            // pnOptionTop
            // 
            resources.ApplyResources(this.pnOptionTop, "pnOptionTop");
            this.pnOptionTop.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnOptionTop.Controls.Add(this.chkIncludeNoTransactionItem);
            this.pnOptionTop.Controls.Add(this.chkedtUseDesc);
            this.pnOptionTop.Controls.Add(this.chkedtShowAllRecords);
            this.pnOptionTop.Controls.Add(this.chkedtDoNotShowZeroBalanceQtyAndCost);
            this.pnOptionTop.Controls.Add(this.chkedtDoNotShowZeroBalanceQty);
            this.pnOptionTop.Name = "pnOptionTop";
            // 
            // chkIncludeNoTransactionItem
            // 
            resources.ApplyResources(this.chkIncludeNoTransactionItem, "chkIncludeNoTransactionItem");
            this.chkIncludeNoTransactionItem.Name = "chkIncludeNoTransactionItem";
            this.chkIncludeNoTransactionItem.Properties.AccessibleDescription = resources.GetString("chkIncludeNoTransactionItem.Properties.AccessibleDescription");
            this.chkIncludeNoTransactionItem.Properties.AccessibleName = resources.GetString("chkIncludeNoTransactionItem.Properties.AccessibleName");
            this.chkIncludeNoTransactionItem.Properties.AutoHeight = ((bool)(resources.GetObject("chkIncludeNoTransactionItem.Properties.AutoHeight")));
            this.chkIncludeNoTransactionItem.Properties.Caption = resources.GetString("chkIncludeNoTransactionItem.Properties.Caption");
            this.chkIncludeNoTransactionItem.Properties.DisplayValueChecked = resources.GetString("chkIncludeNoTransactionItem.Properties.DisplayValueChecked");
            this.chkIncludeNoTransactionItem.Properties.DisplayValueGrayed = resources.GetString("chkIncludeNoTransactionItem.Properties.DisplayValueGrayed");
            this.chkIncludeNoTransactionItem.Properties.DisplayValueUnchecked = resources.GetString("chkIncludeNoTransactionItem.Properties.DisplayValueUnchecked");
            this.chkIncludeNoTransactionItem.CheckedChanged += new System.EventHandler(this.chkIncludeNoTransactionItem_CheckedChanged);
            // 
            // chkedtUseDesc
            // 
            resources.ApplyResources(this.chkedtUseDesc, "chkedtUseDesc");
            this.chkedtUseDesc.Name = "chkedtUseDesc";
            this.chkedtUseDesc.Properties.AccessibleDescription = resources.GetString("chkedtUseDesc.Properties.AccessibleDescription");
            this.chkedtUseDesc.Properties.AccessibleName = resources.GetString("chkedtUseDesc.Properties.AccessibleName");
            this.chkedtUseDesc.Properties.AutoHeight = ((bool)(resources.GetObject("chkedtUseDesc.Properties.AutoHeight")));
            this.chkedtUseDesc.Properties.Caption = resources.GetString("chkedtUseDesc.Properties.Caption");
            this.chkedtUseDesc.Properties.DisplayValueChecked = resources.GetString("chkedtUseDesc.Properties.DisplayValueChecked");
            this.chkedtUseDesc.Properties.DisplayValueGrayed = resources.GetString("chkedtUseDesc.Properties.DisplayValueGrayed");
            this.chkedtUseDesc.Properties.DisplayValueUnchecked = resources.GetString("chkedtUseDesc.Properties.DisplayValueUnchecked");
            // 
            // chkedtShowAllRecords
            // 
            resources.ApplyResources(this.chkedtShowAllRecords, "chkedtShowAllRecords");
            this.chkedtShowAllRecords.Name = "chkedtShowAllRecords";
            this.chkedtShowAllRecords.Properties.AccessibleDescription = resources.GetString("chkedtShowAllRecords.Properties.AccessibleDescription");
            this.chkedtShowAllRecords.Properties.AccessibleName = resources.GetString("chkedtShowAllRecords.Properties.AccessibleName");
            this.chkedtShowAllRecords.Properties.AutoHeight = ((bool)(resources.GetObject("chkedtShowAllRecords.Properties.AutoHeight")));
            this.chkedtShowAllRecords.Properties.Caption = resources.GetString("chkedtShowAllRecords.Properties.Caption");
            this.chkedtShowAllRecords.Properties.DisplayValueChecked = resources.GetString("chkedtShowAllRecords.Properties.DisplayValueChecked");
            this.chkedtShowAllRecords.Properties.DisplayValueGrayed = resources.GetString("chkedtShowAllRecords.Properties.DisplayValueGrayed");
            this.chkedtShowAllRecords.Properties.DisplayValueUnchecked = resources.GetString("chkedtShowAllRecords.Properties.DisplayValueUnchecked");
            this.chkedtShowAllRecords.Properties.RadioGroupIndex = 0;
            this.chkedtShowAllRecords.TabStop = false;
            this.chkedtShowAllRecords.CheckedChanged += new System.EventHandler(this.chkedtShowAllRecords_CheckedChanged);
            // 
            // chkedtDoNotShowZeroBalanceQtyAndCost
            // 
            resources.ApplyResources(this.chkedtDoNotShowZeroBalanceQtyAndCost, "chkedtDoNotShowZeroBalanceQtyAndCost");
            this.chkedtDoNotShowZeroBalanceQtyAndCost.Name = "chkedtDoNotShowZeroBalanceQtyAndCost";
            this.chkedtDoNotShowZeroBalanceQtyAndCost.Properties.AccessibleDescription = resources.GetString("chkedtDoNotShowZeroBalanceQtyAndCost.Properties.AccessibleDescription");
            this.chkedtDoNotShowZeroBalanceQtyAndCost.Properties.AccessibleName = resources.GetString("chkedtDoNotShowZeroBalanceQtyAndCost.Properties.AccessibleName");
            this.chkedtDoNotShowZeroBalanceQtyAndCost.Properties.AutoHeight = ((bool)(resources.GetObject("chkedtDoNotShowZeroBalanceQtyAndCost.Properties.AutoHeight")));
            this.chkedtDoNotShowZeroBalanceQtyAndCost.Properties.Caption = resources.GetString("chkedtDoNotShowZeroBalanceQtyAndCost.Properties.Caption");
            this.chkedtDoNotShowZeroBalanceQtyAndCost.Properties.DisplayValueChecked = resources.GetString("chkedtDoNotShowZeroBalanceQtyAndCost.Properties.DisplayValueChecked");
            this.chkedtDoNotShowZeroBalanceQtyAndCost.Properties.DisplayValueGrayed = resources.GetString("chkedtDoNotShowZeroBalanceQtyAndCost.Properties.DisplayValueGrayed");
            this.chkedtDoNotShowZeroBalanceQtyAndCost.Properties.DisplayValueUnchecked = resources.GetString("chkedtDoNotShowZeroBalanceQtyAndCost.Properties.DisplayValueUnchecked");
            this.chkedtDoNotShowZeroBalanceQtyAndCost.Properties.RadioGroupIndex = 0;
            this.chkedtDoNotShowZeroBalanceQtyAndCost.TabStop = false;
            this.chkedtDoNotShowZeroBalanceQtyAndCost.CheckedChanged += new System.EventHandler(this.chkedtDoNotShowZeroBalanceQtyAndCost_CheckedChanged);
            // 
            // chkedtDoNotShowZeroBalanceQty
            // 
            resources.ApplyResources(this.chkedtDoNotShowZeroBalanceQty, "chkedtDoNotShowZeroBalanceQty");
            this.chkedtDoNotShowZeroBalanceQty.Name = "chkedtDoNotShowZeroBalanceQty";
            this.chkedtDoNotShowZeroBalanceQty.Properties.AccessibleDescription = resources.GetString("chkedtDoNotShowZeroBalanceQty.Properties.AccessibleDescription");
            this.chkedtDoNotShowZeroBalanceQty.Properties.AccessibleName = resources.GetString("chkedtDoNotShowZeroBalanceQty.Properties.AccessibleName");
            this.chkedtDoNotShowZeroBalanceQty.Properties.AutoHeight = ((bool)(resources.GetObject("chkedtDoNotShowZeroBalanceQty.Properties.AutoHeight")));
            this.chkedtDoNotShowZeroBalanceQty.Properties.Caption = resources.GetString("chkedtDoNotShowZeroBalanceQty.Properties.Caption");
            this.chkedtDoNotShowZeroBalanceQty.Properties.DisplayValueChecked = resources.GetString("chkedtDoNotShowZeroBalanceQty.Properties.DisplayValueChecked");
            this.chkedtDoNotShowZeroBalanceQty.Properties.DisplayValueGrayed = resources.GetString("chkedtDoNotShowZeroBalanceQty.Properties.DisplayValueGrayed");
            this.chkedtDoNotShowZeroBalanceQty.Properties.DisplayValueUnchecked = resources.GetString("chkedtDoNotShowZeroBalanceQty.Properties.DisplayValueUnchecked");
            this.chkedtDoNotShowZeroBalanceQty.Properties.RadioGroupIndex = 0;
            this.chkedtDoNotShowZeroBalanceQty.TabStop = false;
            this.chkedtDoNotShowZeroBalanceQty.CheckedChanged += new System.EventHandler(this.chkedtDoNotShowZeroBalanceQty_CheckedChanged);
            // 
            // pnOptionBottom
            // 
            resources.ApplyResources(this.pnOptionBottom, "pnOptionBottom");
            this.pnOptionBottom.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnOptionBottom.Controls.Add(this.label7);
            this.pnOptionBottom.Controls.Add(this.cbUOMOption);
            this.pnOptionBottom.Name = "pnOptionBottom";
            // 
            // label7
            // 
            resources.ApplyResources(this.label7, "label7");
            this.label7.Name = "label7";
            // 
            // cbUOMOption
            // 
            resources.ApplyResources(this.cbUOMOption, "cbUOMOption");
            this.cbUOMOption.Name = "cbUOMOption";
            this.cbUOMOption.Properties.AccessibleDescription = resources.GetString("cbUOMOption.Properties.AccessibleDescription");
            this.cbUOMOption.Properties.AccessibleName = resources.GetString("cbUOMOption.Properties.AccessibleName");
            this.cbUOMOption.Properties.AutoHeight = ((bool)(resources.GetObject("cbUOMOption.Properties.AutoHeight")));
            this.cbUOMOption.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cbUOMOption.Properties.Buttons"))))});
            this.cbUOMOption.Properties.NullText = resources.GetString("cbUOMOption.Properties.NullText");
            this.cbUOMOption.Properties.NullValuePrompt = resources.GetString("cbUOMOption.Properties.NullValuePrompt");
            this.cbUOMOption.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("cbUOMOption.Properties.NullValuePromptShowForEmptyValue")));
            this.cbUOMOption.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            // 
            // gbFilter
            // 
            resources.ApplyResources(this.gbFilter, "gbFilter");
            this.gbFilter.Controls.Add(this.panLeft);
            this.gbFilter.Name = "gbFilter";
            // 
            // panLeft
            // 
            resources.ApplyResources(this.panLeft, "panLeft");
            this.panLeft.Controls.Add(this.pnFilterBottom);
            this.panLeft.Controls.Add(this.pnBatch);
            this.panLeft.Controls.Add(this.pnFilterTop);
            this.panLeft.Name = "panLeft";
            // 
            // pnFilterBottom
            // 
            resources.ApplyResources(this.pnFilterBottom, "pnFilterBottom");
            this.pnFilterBottom.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnFilterBottom.Controls.Add(this.chkedtInactiveItem);
            this.pnFilterBottom.Controls.Add(this.chkedtActiveItem);
            this.pnFilterBottom.Controls.Add(this.label2);
            this.pnFilterBottom.Name = "pnFilterBottom";
            // 
            // chkedtInactiveItem
            // 
            resources.ApplyResources(this.chkedtInactiveItem, "chkedtInactiveItem");
            this.chkedtInactiveItem.Name = "chkedtInactiveItem";
            this.chkedtInactiveItem.Properties.AccessibleDescription = resources.GetString("chkedtInactiveItem.Properties.AccessibleDescription");
            this.chkedtInactiveItem.Properties.AccessibleName = resources.GetString("chkedtInactiveItem.Properties.AccessibleName");
            this.chkedtInactiveItem.Properties.AutoHeight = ((bool)(resources.GetObject("chkedtInactiveItem.Properties.AutoHeight")));
            this.chkedtInactiveItem.Properties.Caption = resources.GetString("chkedtInactiveItem.Properties.Caption");
            this.chkedtInactiveItem.Properties.DisplayValueChecked = resources.GetString("chkedtInactiveItem.Properties.DisplayValueChecked");
            this.chkedtInactiveItem.Properties.DisplayValueGrayed = resources.GetString("chkedtInactiveItem.Properties.DisplayValueGrayed");
            this.chkedtInactiveItem.Properties.DisplayValueUnchecked = resources.GetString("chkedtInactiveItem.Properties.DisplayValueUnchecked");
            // 
            // chkedtActiveItem
            // 
            resources.ApplyResources(this.chkedtActiveItem, "chkedtActiveItem");
            this.chkedtActiveItem.Name = "chkedtActiveItem";
            this.chkedtActiveItem.Properties.AccessibleDescription = resources.GetString("chkedtActiveItem.Properties.AccessibleDescription");
            this.chkedtActiveItem.Properties.AccessibleName = resources.GetString("chkedtActiveItem.Properties.AccessibleName");
            this.chkedtActiveItem.Properties.AutoHeight = ((bool)(resources.GetObject("chkedtActiveItem.Properties.AutoHeight")));
            this.chkedtActiveItem.Properties.Caption = resources.GetString("chkedtActiveItem.Properties.Caption");
            this.chkedtActiveItem.Properties.DisplayValueChecked = resources.GetString("chkedtActiveItem.Properties.DisplayValueChecked");
            this.chkedtActiveItem.Properties.DisplayValueGrayed = resources.GetString("chkedtActiveItem.Properties.DisplayValueGrayed");
            this.chkedtActiveItem.Properties.DisplayValueUnchecked = resources.GetString("chkedtActiveItem.Properties.DisplayValueUnchecked");
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // pnBatch
            // 
            resources.ApplyResources(this.pnBatch, "pnBatch");
            this.pnBatch.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnBatch.Controls.Add(this.label8);
            this.pnBatch.Controls.Add(this.cbBatchNo);
            this.pnBatch.Name = "pnBatch";
            // 
            // label8
            // 
            resources.ApplyResources(this.label8, "label8");
            this.label8.Name = "label8";
            // 
            // cbBatchNo
            // 
            resources.ApplyResources(this.cbBatchNo, "cbBatchNo");
            this.cbBatchNo.Name = "cbBatchNo";
            this.cbBatchNo.Properties.AccessibleDescription = resources.GetString("cbBatchNo.Properties.AccessibleDescription");
            this.cbBatchNo.Properties.AccessibleName = resources.GetString("cbBatchNo.Properties.AccessibleName");
            this.cbBatchNo.Properties.AutoHeight = ((bool)(resources.GetObject("cbBatchNo.Properties.AutoHeight")));
            this.cbBatchNo.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cbBatchNo.Properties.Buttons"))))});
            this.cbBatchNo.Properties.NullValuePrompt = resources.GetString("cbBatchNo.Properties.NullValuePrompt");
            this.cbBatchNo.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("cbBatchNo.Properties.NullValuePromptShowForEmptyValue")));
            this.cbBatchNo.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            // 
            // pnFilterTop
            // 
            resources.ApplyResources(this.pnFilterTop, "pnFilterTop");
            this.pnFilterTop.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnFilterTop.Controls.Add(this.dateEditFrom);
            this.pnFilterTop.Controls.Add(this.label1);
            this.pnFilterTop.Controls.Add(this.label6);
            this.pnFilterTop.Controls.Add(this.label5);
            this.pnFilterTop.Controls.Add(this.label4);
            this.pnFilterTop.Controls.Add(this.ucItemTypeSelector1);
            this.pnFilterTop.Controls.Add(this.ucItemGroupSelector1);
            this.pnFilterTop.Controls.Add(this.ucItemSelector1);
            this.pnFilterTop.Name = "pnFilterTop";
            // 
            // dateEditFrom
            // 
            resources.ApplyResources(this.dateEditFrom, "dateEditFrom");
            this.dateEditFrom.Name = "dateEditFrom";
            this.dateEditFrom.Properties.AccessibleDescription = resources.GetString("dateEditFrom.Properties.AccessibleDescription");
            this.dateEditFrom.Properties.AccessibleName = resources.GetString("dateEditFrom.Properties.AccessibleName");
            this.dateEditFrom.Properties.AutoHeight = ((bool)(resources.GetObject("dateEditFrom.Properties.AutoHeight")));
            this.dateEditFrom.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("dateEditFrom.Properties.Buttons"))))});
            this.dateEditFrom.Properties.CalendarTimeProperties.AccessibleDescription = resources.GetString("dateEditFrom.Properties.CalendarTimeProperties.AccessibleDescription");
            this.dateEditFrom.Properties.CalendarTimeProperties.AccessibleName = resources.GetString("dateEditFrom.Properties.CalendarTimeProperties.AccessibleName");
            this.dateEditFrom.Properties.CalendarTimeProperties.AutoHeight = ((bool)(resources.GetObject("dateEditFrom.Properties.CalendarTimeProperties.AutoHeight")));
            this.dateEditFrom.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("dateEditFrom.Properties.CalendarTimeProperties.Buttons"))))});
            this.dateEditFrom.Properties.CalendarTimeProperties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("dateEditFrom.Properties.CalendarTimeProperties.Mask.AutoComplete")));
            this.dateEditFrom.Properties.CalendarTimeProperties.Mask.BeepOnError = ((bool)(resources.GetObject("dateEditFrom.Properties.CalendarTimeProperties.Mask.BeepOnError")));
            this.dateEditFrom.Properties.CalendarTimeProperties.Mask.EditMask = resources.GetString("dateEditFrom.Properties.CalendarTimeProperties.Mask.EditMask");
            this.dateEditFrom.Properties.CalendarTimeProperties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("dateEditFrom.Properties.CalendarTimeProperties.Mask.IgnoreMaskBlank")));
            this.dateEditFrom.Properties.CalendarTimeProperties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("dateEditFrom.Properties.CalendarTimeProperties.Mask.MaskType")));
            this.dateEditFrom.Properties.CalendarTimeProperties.Mask.PlaceHolder = ((char)(resources.GetObject("dateEditFrom.Properties.CalendarTimeProperties.Mask.PlaceHolder")));
            this.dateEditFrom.Properties.CalendarTimeProperties.Mask.SaveLiteral = ((bool)(resources.GetObject("dateEditFrom.Properties.CalendarTimeProperties.Mask.SaveLiteral")));
            this.dateEditFrom.Properties.CalendarTimeProperties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("dateEditFrom.Properties.CalendarTimeProperties.Mask.ShowPlaceHolders")));
            this.dateEditFrom.Properties.CalendarTimeProperties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("dateEditFrom.Properties.CalendarTimeProperties.Mask.UseMaskAsDisplayFormat")));
            this.dateEditFrom.Properties.CalendarTimeProperties.NullValuePrompt = resources.GetString("dateEditFrom.Properties.CalendarTimeProperties.NullValuePrompt");
            this.dateEditFrom.Properties.CalendarTimeProperties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("dateEditFrom.Properties.CalendarTimeProperties.NullValuePromptShowForEmptyValue")));
            this.dateEditFrom.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("dateEditFrom.Properties.Mask.AutoComplete")));
            this.dateEditFrom.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("dateEditFrom.Properties.Mask.BeepOnError")));
            this.dateEditFrom.Properties.Mask.EditMask = resources.GetString("dateEditFrom.Properties.Mask.EditMask");
            this.dateEditFrom.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("dateEditFrom.Properties.Mask.IgnoreMaskBlank")));
            this.dateEditFrom.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("dateEditFrom.Properties.Mask.MaskType")));
            this.dateEditFrom.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("dateEditFrom.Properties.Mask.PlaceHolder")));
            this.dateEditFrom.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("dateEditFrom.Properties.Mask.SaveLiteral")));
            this.dateEditFrom.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("dateEditFrom.Properties.Mask.ShowPlaceHolders")));
            this.dateEditFrom.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("dateEditFrom.Properties.Mask.UseMaskAsDisplayFormat")));
            this.dateEditFrom.Properties.NullValuePrompt = resources.GetString("dateEditFrom.Properties.NullValuePrompt");
            this.dateEditFrom.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("dateEditFrom.Properties.NullValuePromptShowForEmptyValue")));
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // ucItemTypeSelector1
            // 
            resources.ApplyResources(this.ucItemTypeSelector1, "ucItemTypeSelector1");
            this.ucItemTypeSelector1.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("ucItemTypeSelector1.Appearance.BackColor")));
            this.ucItemTypeSelector1.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("ucItemTypeSelector1.Appearance.GradientMode")));
            this.ucItemTypeSelector1.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("ucItemTypeSelector1.Appearance.Image")));
            this.ucItemTypeSelector1.Appearance.Options.UseBackColor = true;
            this.ucItemTypeSelector1.Name = "ucItemTypeSelector1";
            // 
            // ucItemGroupSelector1
            // 
            resources.ApplyResources(this.ucItemGroupSelector1, "ucItemGroupSelector1");
            this.ucItemGroupSelector1.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("ucItemGroupSelector1.Appearance.BackColor")));
            this.ucItemGroupSelector1.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("ucItemGroupSelector1.Appearance.GradientMode")));
            this.ucItemGroupSelector1.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("ucItemGroupSelector1.Appearance.Image")));
            this.ucItemGroupSelector1.Appearance.Options.UseBackColor = true;
            this.ucItemGroupSelector1.Name = "ucItemGroupSelector1";
            // 
            // ucItemSelector1
            // 
            resources.ApplyResources(this.ucItemSelector1, "ucItemSelector1");
            this.ucItemSelector1.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("ucItemSelector1.Appearance.BackColor")));
            this.ucItemSelector1.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("ucItemSelector1.Appearance.GradientMode")));
            this.ucItemSelector1.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("ucItemSelector1.Appearance.Image")));
            this.ucItemSelector1.Appearance.Options.UseBackColor = true;
            this.ucItemSelector1.Name = "ucItemSelector1";
            // 
            // pnCriteriaBasic
            // 
            resources.ApplyResources(this.pnCriteriaBasic, "pnCriteriaBasic");
            this.pnCriteriaBasic.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnCriteriaBasic.Controls.Add(this.groupBox1);
            this.pnCriteriaBasic.Controls.Add(this.sbtnAdvOptions);
            this.pnCriteriaBasic.Name = "pnCriteriaBasic";
            // 
            // groupBox1
            // 
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Controls.Add(this.ucItemSelector2);
            this.groupBox1.Controls.Add(this.dateEditFrom2);
            this.groupBox1.Controls.Add(this.label13);
            this.groupBox1.Controls.Add(this.label11);
            this.groupBox1.Name = "groupBox1";
            // 
            // ucItemSelector2
            // 
            resources.ApplyResources(this.ucItemSelector2, "ucItemSelector2");
            this.ucItemSelector2.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("ucItemSelector2.Appearance.BackColor")));
            this.ucItemSelector2.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("ucItemSelector2.Appearance.GradientMode")));
            this.ucItemSelector2.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("ucItemSelector2.Appearance.Image")));
            this.ucItemSelector2.Appearance.Options.UseBackColor = true;
            this.ucItemSelector2.Name = "ucItemSelector2";
            // 
            // dateEditFrom2
            // 
            resources.ApplyResources(this.dateEditFrom2, "dateEditFrom2");
            this.dateEditFrom2.Name = "dateEditFrom2";
            this.dateEditFrom2.Properties.AccessibleDescription = resources.GetString("dateEditFrom2.Properties.AccessibleDescription");
            this.dateEditFrom2.Properties.AccessibleName = resources.GetString("dateEditFrom2.Properties.AccessibleName");
            this.dateEditFrom2.Properties.AutoHeight = ((bool)(resources.GetObject("dateEditFrom2.Properties.AutoHeight")));
            this.dateEditFrom2.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("dateEditFrom2.Properties.Buttons"))))});
            this.dateEditFrom2.Properties.CalendarTimeProperties.AccessibleDescription = resources.GetString("dateEditFrom2.Properties.CalendarTimeProperties.AccessibleDescription");
            this.dateEditFrom2.Properties.CalendarTimeProperties.AccessibleName = resources.GetString("dateEditFrom2.Properties.CalendarTimeProperties.AccessibleName");
            this.dateEditFrom2.Properties.CalendarTimeProperties.AutoHeight = ((bool)(resources.GetObject("dateEditFrom2.Properties.CalendarTimeProperties.AutoHeight")));
            this.dateEditFrom2.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("dateEditFrom2.Properties.CalendarTimeProperties.Buttons"))))});
            this.dateEditFrom2.Properties.CalendarTimeProperties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("dateEditFrom2.Properties.CalendarTimeProperties.Mask.AutoComplete")));
            this.dateEditFrom2.Properties.CalendarTimeProperties.Mask.BeepOnError = ((bool)(resources.GetObject("dateEditFrom2.Properties.CalendarTimeProperties.Mask.BeepOnError")));
            this.dateEditFrom2.Properties.CalendarTimeProperties.Mask.EditMask = resources.GetString("dateEditFrom2.Properties.CalendarTimeProperties.Mask.EditMask");
            this.dateEditFrom2.Properties.CalendarTimeProperties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("dateEditFrom2.Properties.CalendarTimeProperties.Mask.IgnoreMaskBlank")));
            this.dateEditFrom2.Properties.CalendarTimeProperties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("dateEditFrom2.Properties.CalendarTimeProperties.Mask.MaskType")));
            this.dateEditFrom2.Properties.CalendarTimeProperties.Mask.PlaceHolder = ((char)(resources.GetObject("dateEditFrom2.Properties.CalendarTimeProperties.Mask.PlaceHolder")));
            this.dateEditFrom2.Properties.CalendarTimeProperties.Mask.SaveLiteral = ((bool)(resources.GetObject("dateEditFrom2.Properties.CalendarTimeProperties.Mask.SaveLiteral")));
            this.dateEditFrom2.Properties.CalendarTimeProperties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("dateEditFrom2.Properties.CalendarTimeProperties.Mask.ShowPlaceHolders")));
            this.dateEditFrom2.Properties.CalendarTimeProperties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("dateEditFrom2.Properties.CalendarTimeProperties.Mask.UseMaskAsDisplayFormat")));
            this.dateEditFrom2.Properties.CalendarTimeProperties.NullValuePrompt = resources.GetString("dateEditFrom2.Properties.CalendarTimeProperties.NullValuePrompt");
            this.dateEditFrom2.Properties.CalendarTimeProperties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("dateEditFrom2.Properties.CalendarTimeProperties.NullValuePromptShowForEmptyValue")));
            this.dateEditFrom2.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("dateEditFrom2.Properties.Mask.AutoComplete")));
            this.dateEditFrom2.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("dateEditFrom2.Properties.Mask.BeepOnError")));
            this.dateEditFrom2.Properties.Mask.EditMask = resources.GetString("dateEditFrom2.Properties.Mask.EditMask");
            this.dateEditFrom2.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("dateEditFrom2.Properties.Mask.IgnoreMaskBlank")));
            this.dateEditFrom2.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("dateEditFrom2.Properties.Mask.MaskType")));
            this.dateEditFrom2.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("dateEditFrom2.Properties.Mask.PlaceHolder")));
            this.dateEditFrom2.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("dateEditFrom2.Properties.Mask.SaveLiteral")));
            this.dateEditFrom2.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("dateEditFrom2.Properties.Mask.ShowPlaceHolders")));
            this.dateEditFrom2.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("dateEditFrom2.Properties.Mask.UseMaskAsDisplayFormat")));
            this.dateEditFrom2.Properties.NullValuePrompt = resources.GetString("dateEditFrom2.Properties.NullValuePrompt");
            this.dateEditFrom2.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("dateEditFrom2.Properties.NullValuePromptShowForEmptyValue")));
            // 
            // label13
            // 
            resources.ApplyResources(this.label13, "label13");
            this.label13.Name = "label13";
            // 
            // label11
            // 
            resources.ApplyResources(this.label11, "label11");
            this.label11.Name = "label11";
            // 
            // sbtnAdvOptions
            // 
            resources.ApplyResources(this.sbtnAdvOptions, "sbtnAdvOptions");
            this.sbtnAdvOptions.Name = "sbtnAdvOptions";
            this.sbtnAdvOptions.Click += new System.EventHandler(this.sbtnAdvOptions_Click);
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
            this.tabControl1.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("tabControl1.Appearance.BackColor")));
            this.tabControl1.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("tabControl1.Appearance.GradientMode")));
            this.tabControl1.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("tabControl1.Appearance.Image")));
            this.tabControl1.Appearance.Options.UseBackColor = true;
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedTabPage = this.tabPageResult;
            this.tabControl1.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.tabPageResult,
            this.tabPageCriteria});
            // 
            // tabPageResult
            // 
            resources.ApplyResources(this.tabPageResult, "tabPageResult");
            this.tabPageResult.Controls.Add(this.gctrReport);
            this.tabPageResult.Name = "tabPageResult";
            // 
            // tabPageCriteria
            // 
            resources.ApplyResources(this.tabPageCriteria, "tabPageCriteria");
            this.tabPageCriteria.Controls.Add(this.memoEditCriteria);
            this.tabPageCriteria.Name = "tabPageCriteria";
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
            this.memoEditCriteria.UseOptimizedRendering = true;
            // 
            // panelHeader1
            // 
            resources.ApplyResources(this.panelHeader1, "panelHeader1");
            this.panelHeader1.HelpTopicId = "Multi_Location_Stock.htm";
            this.panelHeader1.Name = "panelHeader1";
            // 
            // FormStockBalanceByLocation
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.CancelButton = this.sbtnClose;
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.pnBottom);
            this.Controls.Add(this.pnCriteriaBasic);
            this.Controls.Add(this.pnCriteriaAdvanced);
            this.Controls.Add(this.panelHeader1);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.Name = "FormStockBalanceByLocation";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FormStockBalanceByLocation_FormClosed);
            this.Load += new System.EventHandler(this.XtraFormStockBalanceByLocation_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.XtraFormStockBalanceByLocation_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.gvItemSN)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gctrReport)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvMaster)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnCriteriaAdvanced)).EndInit();
            this.pnCriteriaAdvanced.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).EndInit();
            this.groupControl1.ResumeLayout(false);
            this.groupControl1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pnLocation)).EndInit();
            this.pnLocation.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gCtlStockLocation)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvLocation)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtAll.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gbReportOptions)).EndInit();
            this.gbReportOptions.ResumeLayout(false);
            this.gbReportOptions.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtShowCriteria.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbGroupBy.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gbOtherOptions)).EndInit();
            this.gbOtherOptions.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pnOptionTop)).EndInit();
            this.pnOptionTop.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.chkIncludeNoTransactionItem.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtUseDesc.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtShowAllRecords.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtDoNotShowZeroBalanceQtyAndCost.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtDoNotShowZeroBalanceQty.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnOptionBottom)).EndInit();
            this.pnOptionBottom.ResumeLayout(false);
            this.pnOptionBottom.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbUOMOption.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gbFilter)).EndInit();
            this.gbFilter.ResumeLayout(false);
            this.panLeft.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pnFilterBottom)).EndInit();
            this.pnFilterBottom.ResumeLayout(false);
            this.pnFilterBottom.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtInactiveItem.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtActiveItem.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnBatch)).EndInit();
            this.pnBatch.ResumeLayout(false);
            this.pnBatch.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbBatchNo.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnFilterTop)).EndInit();
            this.pnFilterTop.ResumeLayout(false);
            this.pnFilterTop.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditFrom.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditFrom.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnCriteriaBasic)).EndInit();
            this.pnCriteriaBasic.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.groupBox1)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditFrom2.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditFrom2.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnBottom)).EndInit();
            this.pnBottom.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tabControl1)).EndInit();
            this.tabControl1.ResumeLayout(false);
            this.tabPageResult.ResumeLayout(false);
            this.tabPageCriteria.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.memoEditCriteria.Properties)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
