using CYDETOR.TelroNex.Controls;
namespace CYDETOR.TelroNex.Invoicing.Sales.ProfitLossOfDocument
{
    partial class FormProfitLossOfDocument
    {
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormProfitLossOfDocument));
            DevExpress.XtraGrid.GridLevelNode gridLevelNode1 = new DevExpress.XtraGrid.GridLevelNode();
            this.gvsummary = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colItemCode = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colUOM = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colBatchNo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colLocation = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDescription = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colQty = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDiscount = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colSubtotal1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colTotalCost1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colProfit1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colMargin1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colMarkup1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colLocalSubtotal1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colLocalTotalCost1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colLocalProfit1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colLocalMargin1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colLocalMarkup1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colProjectNo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDepartmentNo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colItemGroup = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gctrReport = new DevExpress.XtraGrid.GridControl();
            this.gvbalance = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colDocType = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDocNo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDocDate = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDebtorCode = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDebtorName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colSalesAgent = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colSalesAgentDescription = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colArea = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colAreaDescription = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDebtorType = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colSalesLocation = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDebtorTypeDescription = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCurrencyCode = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCurrencySymbol = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCurrencyWord = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colSubtotal = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colTotalCost = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colProfit = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colMargin = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colMarkup = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colLocalSubtotal = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colLocalTotalCost = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colLocalProfit = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colLocalMargin = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colLocalMarkup = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCurrrencyRate = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCancelled = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemTextEdit_Cancelled = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.colBranchCode = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colBranchName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.panelCriteria = new DevExpress.XtraEditors.PanelControl();
            this.gbReport = new DevExpress.XtraEditors.GroupControl();
            this.chkedtShowCriteria = new DevExpress.XtraEditors.CheckEdit();
            this.chkedtShowDetail = new DevExpress.XtraEditors.CheckEdit();
            this.colEditSortBy = new DevExpress.XtraEditors.ComboBoxEdit();
            this.colEditGroupBy = new DevExpress.XtraEditors.ComboBoxEdit();
            this.label9 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.gbOther = new DevExpress.XtraEditors.GroupControl();
            this.pnOtherBottom = new DevExpress.XtraEditors.PanelControl();
            this.chkedtShowOriginCurrency = new DevExpress.XtraEditors.CheckEdit();
            this.gbFilter = new DevExpress.XtraEditors.GroupControl();
            this.chkedtPOS = new System.Windows.Forms.CheckBox();
            this.ucPosDocNoSelector1 = new CYDETOR.TelroNex.POSFilterUI.UCPosDocNoSelector();
            this.ucCreditNoteSelector1 = new CYDETOR.TelroNex.FilterUI.UCCreditNoteSelector();
            this.ucDebitNoteSelector1 = new CYDETOR.TelroNex.FilterUI.UCDebitNoteSelector();
            this.ucCashSaleSelector1 = new CYDETOR.TelroNex.FilterUI.UCCashSaleSelector();
            this.ucInvoiceSelector1 = new CYDETOR.TelroNex.FilterUI.UCInvoiceSelector();
            this.chkedtCN = new System.Windows.Forms.CheckBox();
            this.chkedtDN = new System.Windows.Forms.CheckBox();
            this.chkedtCS = new System.Windows.Forms.CheckBox();
            this.chkedtIV = new System.Windows.Forms.CheckBox();
            this.ucLocationSelector1 = new CYDETOR.TelroNex.FilterUI.UCLocationSelector();
            this.lblSalesLocation = new System.Windows.Forms.Label();
            this.ucDepartmentSelector1 = new CYDETOR.TelroNex.FilterUI.UCAllDepartmentsSelector();
            this.ucProjectSelector1 = new CYDETOR.TelroNex.FilterUI.UCAllProjectsSelector();
            this.lblDeptNo = new System.Windows.Forms.Label();
            this.lblProjNo = new System.Windows.Forms.Label();
            this.dateEditTo = new DevExpress.XtraEditors.DateEdit();
            this.label8 = new System.Windows.Forms.Label();
            this.ucDebtorTypeSelector1 = new CYDETOR.TelroNex.FilterUI.UCDebtorTypeSelector();
            this.label1 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.ucDebtorSelector1 = new CYDETOR.TelroNex.FilterUI.UCDebtorSelector();
            this.label6 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.ucSalesAgentSelector1 = new CYDETOR.TelroNex.FilterUI.UCSalesAgentSelector();
            this.label3 = new System.Windows.Forms.Label();
            this.dateEditFrom = new DevExpress.XtraEditors.DateEdit();
            this.ucAreaSelector1 = new CYDETOR.TelroNex.FilterUI.UCAreaSelector();
            this.lblCurrency = new System.Windows.Forms.Label();
            this.ucCurrencySelector1 = new CYDETOR.TelroNex.FilterUI.UCCurrencySelector();
            this.lblCancelled = new System.Windows.Forms.Label();
            this.cbCancelledOption = new DevExpress.XtraEditors.ComboBoxEdit();
            this.barManager1 = new DevExpress.XtraBars.BarManager(this.components);
            this.bar1 = new DevExpress.XtraBars.Bar();
            this.barSubItem1 = new DevExpress.XtraBars.BarSubItem();
            this.barBtnDesignReport = new DevExpress.XtraBars.BarButtonItem();
            this.barReportOptions = new DevExpress.XtraBars.BarButtonItem();
            this.barbtnAdvancedFilter = new DevExpress.XtraBars.BarButtonItem();
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.barbtnViewSourceDocument = new DevExpress.XtraBars.BarButtonItem();
            this.panelBottom = new DevExpress.XtraEditors.PanelControl();
            this.printButton1 = new CYDETOR.TelroNex.Controls.PrintButton();
            this.previewButton1 = new CYDETOR.TelroNex.Controls.PreviewButton();
            this.sbtnToggleOptions = new DevExpress.XtraEditors.SimpleButton();
            this.sbtnInquiry = new DevExpress.XtraEditors.SimpleButton();
            this.sbtnClose = new DevExpress.XtraEditors.SimpleButton();
            this.panelbelow = new DevExpress.XtraEditors.PanelControl();
            this.xtraTabControl1 = new DevExpress.XtraTab.XtraTabControl();
            this.xtraTabPage1 = new DevExpress.XtraTab.XtraTabPage();
            this.xtraTabPage2 = new DevExpress.XtraTab.XtraTabPage();
            this.memoEditCriteria = new DevExpress.XtraEditors.MemoEdit();
            this.pnCriteriaBasic = new DevExpress.XtraEditors.PanelControl();
            this.sbtnAdvOptions = new DevExpress.XtraEditors.SimpleButton();
            this.groupControl2 = new DevExpress.XtraEditors.GroupControl();
            this.chkedtShowCriteria2 = new DevExpress.XtraEditors.CheckEdit();
            this.chkedtShowDetail2 = new DevExpress.XtraEditors.CheckEdit();
            this.colEditSortBy2 = new DevExpress.XtraEditors.ComboBoxEdit();
            this.colEditGroupBy2 = new DevExpress.XtraEditors.ComboBoxEdit();
            this.label12 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.groupControl1 = new DevExpress.XtraEditors.GroupControl();
            this.ucDebtorSelector2 = new CYDETOR.TelroNex.FilterUI.UCDebtorSelector();
            this.label13 = new System.Windows.Forms.Label();
            this.dateEditTo2 = new DevExpress.XtraEditors.DateEdit();
            this.dateEditFrom2 = new DevExpress.XtraEditors.DateEdit();
            this.label10 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.popupMenuReport = new DevExpress.XtraBars.PopupMenu(this.components);
            this.panelHeader1 = new CYDETOR.TelroNex.Controls.PanelHeader();
            ((System.ComponentModel.ISupportInitialize)(this.gvsummary)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gctrReport)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvbalance)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit_Cancelled)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelCriteria)).BeginInit();
            this.panelCriteria.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gbReport)).BeginInit();
            this.gbReport.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtShowCriteria.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtShowDetail.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.colEditSortBy.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.colEditGroupBy.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gbOther)).BeginInit();
            this.gbOther.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pnOtherBottom)).BeginInit();
            this.pnOtherBottom.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtShowOriginCurrency.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gbFilter)).BeginInit();
            this.gbFilter.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditTo.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditTo.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditFrom.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditFrom.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbCancelledOption.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelBottom)).BeginInit();
            this.panelBottom.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelbelow)).BeginInit();
            this.panelbelow.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl1)).BeginInit();
            this.xtraTabControl1.SuspendLayout();
            this.xtraTabPage1.SuspendLayout();
            this.xtraTabPage2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.memoEditCriteria.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnCriteriaBasic)).BeginInit();
            this.pnCriteriaBasic.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl2)).BeginInit();
            this.groupControl2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtShowCriteria2.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtShowDetail2.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.colEditSortBy2.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.colEditGroupBy2.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).BeginInit();
            this.groupControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditTo2.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditTo2.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditFrom2.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditFrom2.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenuReport)).BeginInit();
            this.SuspendLayout();
            // 
            // gvsummary
            // 
            resources.ApplyResources(this.gvsummary, "gvsummary");
            this.gvsummary.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colItemCode,
            this.colUOM,
            this.colBatchNo,
            this.colLocation,
            this.colDescription,
            this.colQty,
            this.colDiscount,
            this.colSubtotal1,
            this.colTotalCost1,
            this.colProfit1,
            this.colMargin1,
            this.colMarkup1,
            this.colLocalSubtotal1,
            this.colLocalTotalCost1,
            this.colLocalProfit1,
            this.colLocalMargin1,
            this.colLocalMarkup1,
            this.colProjectNo,
            this.colDepartmentNo,
            this.colItemGroup});
            this.gvsummary.GridControl = this.gctrReport;
            this.gvsummary.Name = "gvsummary";
            this.gvsummary.OptionsBehavior.Editable = false;
            this.gvsummary.OptionsDetail.AllowZoomDetail = false;
            this.gvsummary.OptionsPrint.ExpandAllDetails = true;
            this.gvsummary.OptionsPrint.PrintDetails = true;
            this.gvsummary.OptionsView.ShowGroupPanel = false;
            // 
            // colItemCode
            // 
            resources.ApplyResources(this.colItemCode, "colItemCode");
            this.colItemCode.FieldName = "ItemCode";
            this.colItemCode.Name = "colItemCode";
            // 
            // colUOM
            // 
            resources.ApplyResources(this.colUOM, "colUOM");
            this.colUOM.FieldName = "UOM";
            this.colUOM.Name = "colUOM";
            // 
            // colBatchNo
            // 
            resources.ApplyResources(this.colBatchNo, "colBatchNo");
            this.colBatchNo.FieldName = "BatchNo";
            this.colBatchNo.Name = "colBatchNo";
            // 
            // colLocation
            // 
            resources.ApplyResources(this.colLocation, "colLocation");
            this.colLocation.FieldName = "Location";
            this.colLocation.Name = "colLocation";
            // 
            // colDescription
            // 
            resources.ApplyResources(this.colDescription, "colDescription");
            this.colDescription.FieldName = "Description";
            this.colDescription.Name = "colDescription";
            // 
            // colQty
            // 
            resources.ApplyResources(this.colQty, "colQty");
            this.colQty.FieldName = "Qty";
            this.colQty.Name = "colQty";
            // 
            // colDiscount
            // 
            resources.ApplyResources(this.colDiscount, "colDiscount");
            this.colDiscount.FieldName = "Discount";
            this.colDiscount.Name = "colDiscount";
            // 
            // colSubtotal1
            // 
            resources.ApplyResources(this.colSubtotal1, "colSubtotal1");
            this.colSubtotal1.FieldName = "Subtotal";
            this.colSubtotal1.Name = "colSubtotal1";
            // 
            // colTotalCost1
            // 
            resources.ApplyResources(this.colTotalCost1, "colTotalCost1");
            this.colTotalCost1.FieldName = "TotalCost";
            this.colTotalCost1.Name = "colTotalCost1";
            // 
            // colProfit1
            // 
            resources.ApplyResources(this.colProfit1, "colProfit1");
            this.colProfit1.FieldName = "Profit";
            this.colProfit1.Name = "colProfit1";
            // 
            // colMargin1
            // 
            resources.ApplyResources(this.colMargin1, "colMargin1");
            this.colMargin1.FieldName = "Margin";
            this.colMargin1.Name = "colMargin1";
            // 
            // colMarkup1
            // 
            resources.ApplyResources(this.colMarkup1, "colMarkup1");
            this.colMarkup1.FieldName = "Markup";
            this.colMarkup1.Name = "colMarkup1";
            // 
            // colLocalSubtotal1
            // 
            resources.ApplyResources(this.colLocalSubtotal1, "colLocalSubtotal1");
            this.colLocalSubtotal1.FieldName = "LocalSubtotal";
            this.colLocalSubtotal1.Name = "colLocalSubtotal1";
            // 
            // colLocalTotalCost1
            // 
            resources.ApplyResources(this.colLocalTotalCost1, "colLocalTotalCost1");
            this.colLocalTotalCost1.FieldName = "LocalTotalCost";
            this.colLocalTotalCost1.Name = "colLocalTotalCost1";
            // 
            // colLocalProfit1
            // 
            resources.ApplyResources(this.colLocalProfit1, "colLocalProfit1");
            this.colLocalProfit1.FieldName = "LocalProfit";
            this.colLocalProfit1.Name = "colLocalProfit1";
            // 
            // colLocalMargin1
            // 
            resources.ApplyResources(this.colLocalMargin1, "colLocalMargin1");
            this.colLocalMargin1.FieldName = "LocalMargin";
            this.colLocalMargin1.Name = "colLocalMargin1";
            // 
            // colLocalMarkup1
            // 
            resources.ApplyResources(this.colLocalMarkup1, "colLocalMarkup1");
            this.colLocalMarkup1.FieldName = "LocalMarkup";
            this.colLocalMarkup1.Name = "colLocalMarkup1";
            // 
            // colProjectNo
            // 
            resources.ApplyResources(this.colProjectNo, "colProjectNo");
            this.colProjectNo.FieldName = "ProjNo";
            this.colProjectNo.Name = "colProjectNo";
            // 
            // colDepartmentNo
            // 
            resources.ApplyResources(this.colDepartmentNo, "colDepartmentNo");
            this.colDepartmentNo.FieldName = "DeptNo";
            this.colDepartmentNo.Name = "colDepartmentNo";
            // 
            // colItemGroup
            // 
            resources.ApplyResources(this.colItemGroup, "colItemGroup");
            this.colItemGroup.FieldName = "ItemGroup";
            this.colItemGroup.Name = "colItemGroup";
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
            gridLevelNode1.LevelTemplate = this.gvsummary;
            gridLevelNode1.RelationName = "Level1";
            this.gctrReport.LevelTree.Nodes.AddRange(new DevExpress.XtraGrid.GridLevelNode[] {
            gridLevelNode1});
            this.gctrReport.MainView = this.gvbalance;
            this.gctrReport.Name = "gctrReport";
            this.gctrReport.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemTextEdit_Cancelled});
            this.gctrReport.UseEmbeddedNavigator = true;
            this.gctrReport.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvbalance,
            this.gvsummary});
            // 
            // gvbalance
            // 
            resources.ApplyResources(this.gvbalance, "gvbalance");
            this.gvbalance.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colDocType,
            this.colDocNo,
            this.colDocDate,
            this.colDebtorCode,
            this.colDebtorName,
            this.colSalesAgent,
            this.colSalesAgentDescription,
            this.colArea,
            this.colAreaDescription,
            this.colDebtorType,
            this.colSalesLocation,
            this.colDebtorTypeDescription,
            this.colCurrencyCode,
            this.colCurrencySymbol,
            this.colCurrencyWord,
            this.colSubtotal,
            this.colTotalCost,
            this.colProfit,
            this.colMargin,
            this.colMarkup,
            this.colLocalSubtotal,
            this.colLocalTotalCost,
            this.colLocalProfit,
            this.colLocalMargin,
            this.colLocalMarkup,
            this.colCurrrencyRate,
            this.colCancelled,
            this.colBranchCode,
            this.colBranchName});
            this.gvbalance.GridControl = this.gctrReport;
            this.gvbalance.GroupSummary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridGroupSummaryItem(((DevExpress.Data.SummaryItemType)(resources.GetObject("gvbalance.GroupSummary"))), resources.GetString("gvbalance.GroupSummary1"), this.colLocalSubtotal, resources.GetString("gvbalance.GroupSummary2")),
            new DevExpress.XtraGrid.GridGroupSummaryItem(((DevExpress.Data.SummaryItemType)(resources.GetObject("gvbalance.GroupSummary3"))), resources.GetString("gvbalance.GroupSummary4"), this.colLocalTotalCost, resources.GetString("gvbalance.GroupSummary5")),
            new DevExpress.XtraGrid.GridGroupSummaryItem(((DevExpress.Data.SummaryItemType)(resources.GetObject("gvbalance.GroupSummary6"))), resources.GetString("gvbalance.GroupSummary7"), this.colLocalProfit, resources.GetString("gvbalance.GroupSummary8")),
            new DevExpress.XtraGrid.GridGroupSummaryItem(((DevExpress.Data.SummaryItemType)(resources.GetObject("gvbalance.GroupSummary9"))), resources.GetString("gvbalance.GroupSummary10"), this.colLocalMargin, resources.GetString("gvbalance.GroupSummary11")),
            new DevExpress.XtraGrid.GridGroupSummaryItem(((DevExpress.Data.SummaryItemType)(resources.GetObject("gvbalance.GroupSummary12"))), resources.GetString("gvbalance.GroupSummary13"), this.colSalesAgent, resources.GetString("gvbalance.GroupSummary14")),
            new DevExpress.XtraGrid.GridGroupSummaryItem(((DevExpress.Data.SummaryItemType)(resources.GetObject("gvbalance.GroupSummary15"))), resources.GetString("gvbalance.GroupSummary16"), this.colLocalMarkup, resources.GetString("gvbalance.GroupSummary17"))});
            this.gvbalance.Name = "gvbalance";
            this.gvbalance.OptionsBehavior.AllowIncrementalSearch = true;
            this.gvbalance.OptionsBehavior.Editable = false;
            this.gvbalance.OptionsDetail.AllowZoomDetail = false;
            this.gvbalance.OptionsPrint.ExpandAllDetails = true;
            this.gvbalance.OptionsPrint.PrintDetails = true;
            this.gvbalance.OptionsView.ShowChildrenInGroupPanel = true;
            this.gvbalance.OptionsView.ShowFooter = true;
            this.gvbalance.CustomSummaryCalculate += new DevExpress.Data.CustomSummaryEventHandler(this.gvbalance_CustomSummaryCalculate);
            this.gvbalance.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.gvbalance_FocusedRowChanged);
            this.gvbalance.DoubleClick += new System.EventHandler(this.gvbalance_DoubleClick);
            // 
            // colDocType
            // 
            resources.ApplyResources(this.colDocType, "colDocType");
            this.colDocType.FieldName = "DocType";
            this.colDocType.Name = "colDocType";
            // 
            // colDocNo
            // 
            resources.ApplyResources(this.colDocNo, "colDocNo");
            this.colDocNo.FieldName = "DocNo";
            this.colDocNo.Name = "colDocNo";
            // 
            // colDocDate
            // 
            resources.ApplyResources(this.colDocDate, "colDocDate");
            this.colDocDate.FieldName = "DocDate";
            this.colDocDate.Name = "colDocDate";
            // 
            // colDebtorCode
            // 
            resources.ApplyResources(this.colDebtorCode, "colDebtorCode");
            this.colDebtorCode.FieldName = "DebtorCode";
            this.colDebtorCode.Name = "colDebtorCode";
            // 
            // colDebtorName
            // 
            resources.ApplyResources(this.colDebtorName, "colDebtorName");
            this.colDebtorName.FieldName = "DebtorName";
            this.colDebtorName.Name = "colDebtorName";
            // 
            // colSalesAgent
            // 
            resources.ApplyResources(this.colSalesAgent, "colSalesAgent");
            this.colSalesAgent.FieldName = "SalesAgent";
            this.colSalesAgent.Name = "colSalesAgent";
            // 
            // colSalesAgentDescription
            // 
            resources.ApplyResources(this.colSalesAgentDescription, "colSalesAgentDescription");
            this.colSalesAgentDescription.FieldName = "SalesAgentDescription";
            this.colSalesAgentDescription.Name = "colSalesAgentDescription";
            // 
            // colArea
            // 
            resources.ApplyResources(this.colArea, "colArea");
            this.colArea.FieldName = "AreaCode";
            this.colArea.Name = "colArea";
            // 
            // colAreaDescription
            // 
            resources.ApplyResources(this.colAreaDescription, "colAreaDescription");
            this.colAreaDescription.FieldName = "AreaCodeDescription";
            this.colAreaDescription.Name = "colAreaDescription";
            // 
            // colDebtorType
            // 
            resources.ApplyResources(this.colDebtorType, "colDebtorType");
            this.colDebtorType.FieldName = "DebtorType";
            this.colDebtorType.Name = "colDebtorType";
            // 
            // colSalesLocation
            // 
            resources.ApplyResources(this.colSalesLocation, "colSalesLocation");
            this.colSalesLocation.FieldName = "SalesLocation";
            this.colSalesLocation.Name = "colSalesLocation";
            // 
            // colDebtorTypeDescription
            // 
            resources.ApplyResources(this.colDebtorTypeDescription, "colDebtorTypeDescription");
            this.colDebtorTypeDescription.FieldName = "DebtorTypeDescription";
            this.colDebtorTypeDescription.Name = "colDebtorTypeDescription";
            // 
            // colCurrencyCode
            // 
            resources.ApplyResources(this.colCurrencyCode, "colCurrencyCode");
            this.colCurrencyCode.FieldName = "CurrencyCode";
            this.colCurrencyCode.Name = "colCurrencyCode";
            // 
            // colCurrencySymbol
            // 
            resources.ApplyResources(this.colCurrencySymbol, "colCurrencySymbol");
            this.colCurrencySymbol.FieldName = "CurrencySymbol";
            this.colCurrencySymbol.Name = "colCurrencySymbol";
            // 
            // colCurrencyWord
            // 
            resources.ApplyResources(this.colCurrencyWord, "colCurrencyWord");
            this.colCurrencyWord.FieldName = "CurrencyWord";
            this.colCurrencyWord.Name = "colCurrencyWord";
            // 
            // colSubtotal
            // 
            resources.ApplyResources(this.colSubtotal, "colSubtotal");
            this.colSubtotal.FieldName = "Subtotal";
            this.colSubtotal.Name = "colSubtotal";
            // 
            // colTotalCost
            // 
            resources.ApplyResources(this.colTotalCost, "colTotalCost");
            this.colTotalCost.FieldName = "TotalCost";
            this.colTotalCost.Name = "colTotalCost";
            // 
            // colProfit
            // 
            resources.ApplyResources(this.colProfit, "colProfit");
            this.colProfit.FieldName = "Profit";
            this.colProfit.Name = "colProfit";
            // 
            // colMargin
            // 
            resources.ApplyResources(this.colMargin, "colMargin");
            this.colMargin.FieldName = "Margin";
            this.colMargin.Name = "colMargin";
            // 
            // colMarkup
            // 
            resources.ApplyResources(this.colMarkup, "colMarkup");
            this.colMarkup.FieldName = "Markup";
            this.colMarkup.Name = "colMarkup";
            // 
            // colLocalSubtotal
            // 
            resources.ApplyResources(this.colLocalSubtotal, "colLocalSubtotal");
            this.colLocalSubtotal.FieldName = "LocalSubtotal";
            this.colLocalSubtotal.Name = "colLocalSubtotal";
            this.colLocalSubtotal.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(((DevExpress.Data.SummaryItemType)(resources.GetObject("colLocalSubtotal.Summary"))))});
            // 
            // colLocalTotalCost
            // 
            resources.ApplyResources(this.colLocalTotalCost, "colLocalTotalCost");
            this.colLocalTotalCost.FieldName = "LocalTotalCost";
            this.colLocalTotalCost.Name = "colLocalTotalCost";
            this.colLocalTotalCost.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(((DevExpress.Data.SummaryItemType)(resources.GetObject("colLocalTotalCost.Summary"))))});
            // 
            // colLocalProfit
            // 
            resources.ApplyResources(this.colLocalProfit, "colLocalProfit");
            this.colLocalProfit.FieldName = "LocalProfit";
            this.colLocalProfit.Name = "colLocalProfit";
            this.colLocalProfit.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(((DevExpress.Data.SummaryItemType)(resources.GetObject("colLocalProfit.Summary"))))});
            // 
            // colLocalMargin
            // 
            resources.ApplyResources(this.colLocalMargin, "colLocalMargin");
            this.colLocalMargin.FieldName = "LocalMargin";
            this.colLocalMargin.Name = "colLocalMargin";
            this.colLocalMargin.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(((DevExpress.Data.SummaryItemType)(resources.GetObject("colLocalMargin.Summary"))))});
            // 
            // colLocalMarkup
            // 
            resources.ApplyResources(this.colLocalMarkup, "colLocalMarkup");
            this.colLocalMarkup.FieldName = "LocalMarkup";
            this.colLocalMarkup.Name = "colLocalMarkup";
            this.colLocalMarkup.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(((DevExpress.Data.SummaryItemType)(resources.GetObject("colLocalMarkup.Summary"))))});
            // 
            // colCurrrencyRate
            // 
            resources.ApplyResources(this.colCurrrencyRate, "colCurrrencyRate");
            this.colCurrrencyRate.FieldName = "CurrencyRate";
            this.colCurrrencyRate.Name = "colCurrrencyRate";
            // 
            // colCancelled
            // 
            resources.ApplyResources(this.colCancelled, "colCancelled");
            this.colCancelled.ColumnEdit = this.repositoryItemTextEdit_Cancelled;
            this.colCancelled.FieldName = "Cancelled";
            this.colCancelled.Name = "colCancelled";
            // 
            // repositoryItemTextEdit_Cancelled
            // 
            resources.ApplyResources(this.repositoryItemTextEdit_Cancelled, "repositoryItemTextEdit_Cancelled");
            this.repositoryItemTextEdit_Cancelled.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("repositoryItemTextEdit_Cancelled.Mask.AutoComplete")));
            this.repositoryItemTextEdit_Cancelled.Mask.BeepOnError = ((bool)(resources.GetObject("repositoryItemTextEdit_Cancelled.Mask.BeepOnError")));
            this.repositoryItemTextEdit_Cancelled.Mask.EditMask = resources.GetString("repositoryItemTextEdit_Cancelled.Mask.EditMask");
            this.repositoryItemTextEdit_Cancelled.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("repositoryItemTextEdit_Cancelled.Mask.IgnoreMaskBlank")));
            this.repositoryItemTextEdit_Cancelled.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("repositoryItemTextEdit_Cancelled.Mask.MaskType")));
            this.repositoryItemTextEdit_Cancelled.Mask.PlaceHolder = ((char)(resources.GetObject("repositoryItemTextEdit_Cancelled.Mask.PlaceHolder")));
            this.repositoryItemTextEdit_Cancelled.Mask.SaveLiteral = ((bool)(resources.GetObject("repositoryItemTextEdit_Cancelled.Mask.SaveLiteral")));
            this.repositoryItemTextEdit_Cancelled.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("repositoryItemTextEdit_Cancelled.Mask.ShowPlaceHolders")));
            this.repositoryItemTextEdit_Cancelled.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("repositoryItemTextEdit_Cancelled.Mask.UseMaskAsDisplayFormat")));
            this.repositoryItemTextEdit_Cancelled.Name = "repositoryItemTextEdit_Cancelled";
            this.repositoryItemTextEdit_Cancelled.FormatEditValue += new DevExpress.XtraEditors.Controls.ConvertEditValueEventHandler(this.repositoryItemTextEdit_Cancelled_FormatEditValue);
            // 
            // colBranchCode
            // 
            resources.ApplyResources(this.colBranchCode, "colBranchCode");
            this.colBranchCode.FieldName = "BranchCode";
            this.colBranchCode.Name = "colBranchCode";
            // 
            // colBranchName
            // 
            resources.ApplyResources(this.colBranchName, "colBranchName");
            this.colBranchName.FieldName = "BranchName";
            this.colBranchName.Name = "colBranchName";
            // 
            // panelCriteria
            // 
            resources.ApplyResources(this.panelCriteria, "panelCriteria");
            this.panelCriteria.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelCriteria.Controls.Add(this.gbReport);
            this.panelCriteria.Controls.Add(this.gbOther);
            this.panelCriteria.Controls.Add(this.gbFilter);
            this.panelCriteria.Name = "panelCriteria";

            // 
            // gbReport
            // 
            resources.ApplyResources(this.gbReport, "gbReport");
            this.gbReport.Controls.Add(this.chkedtShowCriteria);
            this.gbReport.Controls.Add(this.chkedtShowDetail);
            this.gbReport.Controls.Add(this.colEditSortBy);
            this.gbReport.Controls.Add(this.colEditGroupBy);
            this.gbReport.Controls.Add(this.label9);
            this.gbReport.Controls.Add(this.label7);
            this.gbReport.Name = "gbReport";
            // 
            // chkedtShowCriteria
            // 
            resources.ApplyResources(this.chkedtShowCriteria, "chkedtShowCriteria");
            this.chkedtShowCriteria.Name = "chkedtShowCriteria";
            this.chkedtShowCriteria.Properties.AccessibleDescription = resources.GetString("chkedtShowCriteria.Properties.AccessibleDescription");
            this.chkedtShowCriteria.Properties.AccessibleName = resources.GetString("chkedtShowCriteria.Properties.AccessibleName");
            this.chkedtShowCriteria.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("chkedtShowCriteria.Properties.Appearance.BackColor")));
            this.chkedtShowCriteria.Properties.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("chkedtShowCriteria.Properties.Appearance.GradientMode")));
            this.chkedtShowCriteria.Properties.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("chkedtShowCriteria.Properties.Appearance.Image")));
            this.chkedtShowCriteria.Properties.Appearance.Options.UseBackColor = true;
            this.chkedtShowCriteria.Properties.AutoHeight = ((bool)(resources.GetObject("chkedtShowCriteria.Properties.AutoHeight")));
            this.chkedtShowCriteria.Properties.Caption = resources.GetString("chkedtShowCriteria.Properties.Caption");
            this.chkedtShowCriteria.Properties.DisplayValueChecked = resources.GetString("chkedtShowCriteria.Properties.DisplayValueChecked");
            this.chkedtShowCriteria.Properties.DisplayValueGrayed = resources.GetString("chkedtShowCriteria.Properties.DisplayValueGrayed");
            this.chkedtShowCriteria.Properties.DisplayValueUnchecked = resources.GetString("chkedtShowCriteria.Properties.DisplayValueUnchecked");
            // 
            // chkedtShowDetail
            // 
            resources.ApplyResources(this.chkedtShowDetail, "chkedtShowDetail");
            this.chkedtShowDetail.Name = "chkedtShowDetail";
            this.chkedtShowDetail.Properties.AccessibleDescription = resources.GetString("chkedtShowDetail.Properties.AccessibleDescription");
            this.chkedtShowDetail.Properties.AccessibleName = resources.GetString("chkedtShowDetail.Properties.AccessibleName");
            this.chkedtShowDetail.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("chkedtShowDetail.Properties.Appearance.BackColor")));
            this.chkedtShowDetail.Properties.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("chkedtShowDetail.Properties.Appearance.GradientMode")));
            this.chkedtShowDetail.Properties.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("chkedtShowDetail.Properties.Appearance.Image")));
            this.chkedtShowDetail.Properties.Appearance.Options.UseBackColor = true;
            this.chkedtShowDetail.Properties.AutoHeight = ((bool)(resources.GetObject("chkedtShowDetail.Properties.AutoHeight")));
            this.chkedtShowDetail.Properties.Caption = resources.GetString("chkedtShowDetail.Properties.Caption");
            this.chkedtShowDetail.Properties.DisplayValueChecked = resources.GetString("chkedtShowDetail.Properties.DisplayValueChecked");
            this.chkedtShowDetail.Properties.DisplayValueGrayed = resources.GetString("chkedtShowDetail.Properties.DisplayValueGrayed");
            this.chkedtShowDetail.Properties.DisplayValueUnchecked = resources.GetString("chkedtShowDetail.Properties.DisplayValueUnchecked");
            // 
            // colEditSortBy
            // 
            resources.ApplyResources(this.colEditSortBy, "colEditSortBy");
            this.colEditSortBy.Name = "colEditSortBy";
            this.colEditSortBy.Properties.AccessibleDescription = resources.GetString("colEditSortBy.Properties.AccessibleDescription");
            this.colEditSortBy.Properties.AccessibleName = resources.GetString("colEditSortBy.Properties.AccessibleName");
            this.colEditSortBy.Properties.AutoHeight = ((bool)(resources.GetObject("colEditSortBy.Properties.AutoHeight")));
            this.colEditSortBy.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("colEditSortBy.Properties.Buttons"))))});
            this.colEditSortBy.Properties.DropDownRows = 9;
            this.colEditSortBy.Properties.NullValuePrompt = resources.GetString("colEditSortBy.Properties.NullValuePrompt");
            this.colEditSortBy.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("colEditSortBy.Properties.NullValuePromptShowForEmptyValue")));
            this.colEditSortBy.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.colEditSortBy.SelectedIndexChanged += new System.EventHandler(this.colEditSortBy_SelectedIndexChanged);
            // 
            // colEditGroupBy
            // 
            resources.ApplyResources(this.colEditGroupBy, "colEditGroupBy");
            this.colEditGroupBy.Name = "colEditGroupBy";
            this.colEditGroupBy.Properties.AccessibleDescription = resources.GetString("colEditGroupBy.Properties.AccessibleDescription");
            this.colEditGroupBy.Properties.AccessibleName = resources.GetString("colEditGroupBy.Properties.AccessibleName");
            this.colEditGroupBy.Properties.AutoHeight = ((bool)(resources.GetObject("colEditGroupBy.Properties.AutoHeight")));
            this.colEditGroupBy.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("colEditGroupBy.Properties.Buttons"))))});
            this.colEditGroupBy.Properties.DropDownRows = 10;
            this.colEditGroupBy.Properties.NullValuePrompt = resources.GetString("colEditGroupBy.Properties.NullValuePrompt");
            this.colEditGroupBy.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("colEditGroupBy.Properties.NullValuePromptShowForEmptyValue")));
            this.colEditGroupBy.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            // 
            // label9
            // 
            resources.ApplyResources(this.label9, "label9");
            this.label9.Name = "label9";
            // 
            // label7
            // 
            resources.ApplyResources(this.label7, "label7");
            this.label7.Name = "label7";
            // 
            // gbOther
            // 
            resources.ApplyResources(this.gbOther, "gbOther");
            this.gbOther.Controls.Add(this.pnOtherBottom);
            this.gbOther.Name = "gbOther";
            // 
            // pnOtherBottom
            // 
            resources.ApplyResources(this.pnOtherBottom, "pnOtherBottom");
            this.pnOtherBottom.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnOtherBottom.Controls.Add(this.chkedtShowOriginCurrency);
            this.pnOtherBottom.Name = "pnOtherBottom";
            // 
            // chkedtShowOriginCurrency
            // 
            resources.ApplyResources(this.chkedtShowOriginCurrency, "chkedtShowOriginCurrency");
            this.chkedtShowOriginCurrency.Name = "chkedtShowOriginCurrency";
            this.chkedtShowOriginCurrency.Properties.AccessibleDescription = resources.GetString("chkedtShowOriginCurrency.Properties.AccessibleDescription");
            this.chkedtShowOriginCurrency.Properties.AccessibleName = resources.GetString("chkedtShowOriginCurrency.Properties.AccessibleName");
            this.chkedtShowOriginCurrency.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("chkedtShowOriginCurrency.Properties.Appearance.BackColor")));
            this.chkedtShowOriginCurrency.Properties.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("chkedtShowOriginCurrency.Properties.Appearance.GradientMode")));
            this.chkedtShowOriginCurrency.Properties.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("chkedtShowOriginCurrency.Properties.Appearance.Image")));
            this.chkedtShowOriginCurrency.Properties.Appearance.Options.UseBackColor = true;
            this.chkedtShowOriginCurrency.Properties.AutoHeight = ((bool)(resources.GetObject("chkedtShowOriginCurrency.Properties.AutoHeight")));
            this.chkedtShowOriginCurrency.Properties.Caption = resources.GetString("chkedtShowOriginCurrency.Properties.Caption");
            this.chkedtShowOriginCurrency.Properties.DisplayValueChecked = resources.GetString("chkedtShowOriginCurrency.Properties.DisplayValueChecked");
            this.chkedtShowOriginCurrency.Properties.DisplayValueGrayed = resources.GetString("chkedtShowOriginCurrency.Properties.DisplayValueGrayed");
            this.chkedtShowOriginCurrency.Properties.DisplayValueUnchecked = resources.GetString("chkedtShowOriginCurrency.Properties.DisplayValueUnchecked");
            // 
            // gbFilter
            // 
            resources.ApplyResources(this.gbFilter, "gbFilter");
            this.gbFilter.Controls.Add(this.chkedtPOS);
            this.gbFilter.Controls.Add(this.ucPosDocNoSelector1);
            this.gbFilter.Controls.Add(this.ucCreditNoteSelector1);
            this.gbFilter.Controls.Add(this.ucDebitNoteSelector1);
            this.gbFilter.Controls.Add(this.ucCashSaleSelector1);
            this.gbFilter.Controls.Add(this.ucInvoiceSelector1);
            this.gbFilter.Controls.Add(this.chkedtCN);
            this.gbFilter.Controls.Add(this.chkedtDN);
            this.gbFilter.Controls.Add(this.chkedtCS);
            this.gbFilter.Controls.Add(this.chkedtIV);
            this.gbFilter.Controls.Add(this.ucLocationSelector1);
            this.gbFilter.Controls.Add(this.lblSalesLocation);
            this.gbFilter.Controls.Add(this.ucDepartmentSelector1);
            this.gbFilter.Controls.Add(this.ucProjectSelector1);
            this.gbFilter.Controls.Add(this.lblDeptNo);
            this.gbFilter.Controls.Add(this.lblProjNo);
            this.gbFilter.Controls.Add(this.dateEditTo);
            this.gbFilter.Controls.Add(this.label8);
            this.gbFilter.Controls.Add(this.ucDebtorTypeSelector1);
            this.gbFilter.Controls.Add(this.label1);
            this.gbFilter.Controls.Add(this.label4);
            this.gbFilter.Controls.Add(this.ucDebtorSelector1);
            this.gbFilter.Controls.Add(this.label6);
            this.gbFilter.Controls.Add(this.label2);
            this.gbFilter.Controls.Add(this.ucSalesAgentSelector1);
            this.gbFilter.Controls.Add(this.label3);
            this.gbFilter.Controls.Add(this.dateEditFrom);
            this.gbFilter.Controls.Add(this.ucAreaSelector1);
            this.gbFilter.Controls.Add(this.lblCurrency);
            this.gbFilter.Controls.Add(this.ucCurrencySelector1);
            this.gbFilter.Controls.Add(this.lblCancelled);
            this.gbFilter.Controls.Add(this.cbCancelledOption);
            this.gbFilter.Name = "gbFilter";

            // 
            // chkedtPOS
            // 
            resources.ApplyResources(this.chkedtPOS, "chkedtPOS");
            this.chkedtPOS.Name = "chkedtPOS";
            this.chkedtPOS.UseVisualStyleBackColor = true;
            this.chkedtPOS.CheckedChanged += new System.EventHandler(this.chkedtPOS_CheckedChanged);
            // 
            // ucPosDocNoSelector1
            // 
            resources.ApplyResources(this.ucPosDocNoSelector1, "ucPosDocNoSelector1");
            this.ucPosDocNoSelector1.Name = "ucPosDocNoSelector1";
            // 
            // ucCreditNoteSelector1
            // 
            resources.ApplyResources(this.ucCreditNoteSelector1, "ucCreditNoteSelector1");
            this.ucCreditNoteSelector1.Name = "ucCreditNoteSelector1";
            // 
            // ucDebitNoteSelector1
            // 
            resources.ApplyResources(this.ucDebitNoteSelector1, "ucDebitNoteSelector1");
            this.ucDebitNoteSelector1.Name = "ucDebitNoteSelector1";
            // 
            // ucCashSaleSelector1
            // 
            resources.ApplyResources(this.ucCashSaleSelector1, "ucCashSaleSelector1");
            this.ucCashSaleSelector1.Name = "ucCashSaleSelector1";
            // 
            // ucInvoiceSelector1
            // 
            resources.ApplyResources(this.ucInvoiceSelector1, "ucInvoiceSelector1");
            this.ucInvoiceSelector1.Name = "ucInvoiceSelector1";
            // 
            // chkedtCN
            // 
            resources.ApplyResources(this.chkedtCN, "chkedtCN");
            this.chkedtCN.Name = "chkedtCN";
            this.chkedtCN.UseVisualStyleBackColor = true;
            this.chkedtCN.CheckedChanged += new System.EventHandler(this.chkedtCN_CheckedChanged);
            // 
            // chkedtDN
            // 
            resources.ApplyResources(this.chkedtDN, "chkedtDN");
            this.chkedtDN.Name = "chkedtDN";
            this.chkedtDN.UseVisualStyleBackColor = true;
            this.chkedtDN.CheckedChanged += new System.EventHandler(this.chkedtDN_CheckedChanged);
            // 
            // chkedtCS
            // 
            resources.ApplyResources(this.chkedtCS, "chkedtCS");
            this.chkedtCS.Name = "chkedtCS";
            this.chkedtCS.UseVisualStyleBackColor = true;
            this.chkedtCS.CheckedChanged += new System.EventHandler(this.chkedtCS_CheckedChanged);
            // 
            // chkedtIV
            // 
            resources.ApplyResources(this.chkedtIV, "chkedtIV");
            this.chkedtIV.Name = "chkedtIV";
            this.chkedtIV.UseVisualStyleBackColor = true;
            this.chkedtIV.CheckedChanged += new System.EventHandler(this.chkedtIV_CheckedChanged);
            // 
            // ucLocationSelector1
            // 
            resources.ApplyResources(this.ucLocationSelector1, "ucLocationSelector1");
            this.ucLocationSelector1.LocationType = CYDETOR.TelroNex.FilterUI.UCLocationType.SalesLocation;
            this.ucLocationSelector1.Name = "ucLocationSelector1";
            // 
            // lblSalesLocation
            // 
            resources.ApplyResources(this.lblSalesLocation, "lblSalesLocation");
            this.lblSalesLocation.Name = "lblSalesLocation";
            // 
            // ucDepartmentSelector1
            // 
            resources.ApplyResources(this.ucDepartmentSelector1, "ucDepartmentSelector1");
            this.ucDepartmentSelector1.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("ucDepartmentSelector1.Appearance.BackColor")));
            this.ucDepartmentSelector1.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("ucDepartmentSelector1.Appearance.GradientMode")));
            this.ucDepartmentSelector1.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("ucDepartmentSelector1.Appearance.Image")));
            this.ucDepartmentSelector1.Appearance.Options.UseBackColor = true;
            this.ucDepartmentSelector1.Name = "ucDepartmentSelector1";
            // 
            // ucProjectSelector1
            // 
            resources.ApplyResources(this.ucProjectSelector1, "ucProjectSelector1");
            this.ucProjectSelector1.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("ucProjectSelector1.Appearance.BackColor")));
            this.ucProjectSelector1.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("ucProjectSelector1.Appearance.GradientMode")));
            this.ucProjectSelector1.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("ucProjectSelector1.Appearance.Image")));
            this.ucProjectSelector1.Appearance.Options.UseBackColor = true;
            this.ucProjectSelector1.Name = "ucProjectSelector1";
            // 
            // lblDeptNo
            // 
            resources.ApplyResources(this.lblDeptNo, "lblDeptNo");
            this.lblDeptNo.Name = "lblDeptNo";
            // 
            // lblProjNo
            // 
            resources.ApplyResources(this.lblProjNo, "lblProjNo");
            this.lblProjNo.Name = "lblProjNo";
            // 
            // dateEditTo
            // 
            resources.ApplyResources(this.dateEditTo, "dateEditTo");
            this.dateEditTo.Name = "dateEditTo";
            this.dateEditTo.Properties.AccessibleDescription = resources.GetString("dateEditTo.Properties.AccessibleDescription");
            this.dateEditTo.Properties.AccessibleName = resources.GetString("dateEditTo.Properties.AccessibleName");
            this.dateEditTo.Properties.AutoHeight = ((bool)(resources.GetObject("dateEditTo.Properties.AutoHeight")));
            this.dateEditTo.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("dateEditTo.Properties.Buttons"))))});
            this.dateEditTo.Properties.CalendarTimeProperties.AccessibleDescription = resources.GetString("dateEditTo.Properties.CalendarTimeProperties.AccessibleDescription");
            this.dateEditTo.Properties.CalendarTimeProperties.AccessibleName = resources.GetString("dateEditTo.Properties.CalendarTimeProperties.AccessibleName");
            this.dateEditTo.Properties.CalendarTimeProperties.AutoHeight = ((bool)(resources.GetObject("dateEditTo.Properties.CalendarTimeProperties.AutoHeight")));
            this.dateEditTo.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("dateEditTo.Properties.CalendarTimeProperties.Buttons"))))});
            this.dateEditTo.Properties.CalendarTimeProperties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("dateEditTo.Properties.CalendarTimeProperties.Mask.AutoComplete")));
            this.dateEditTo.Properties.CalendarTimeProperties.Mask.BeepOnError = ((bool)(resources.GetObject("dateEditTo.Properties.CalendarTimeProperties.Mask.BeepOnError")));
            this.dateEditTo.Properties.CalendarTimeProperties.Mask.EditMask = resources.GetString("dateEditTo.Properties.CalendarTimeProperties.Mask.EditMask");
            this.dateEditTo.Properties.CalendarTimeProperties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("dateEditTo.Properties.CalendarTimeProperties.Mask.IgnoreMaskBlank")));
            this.dateEditTo.Properties.CalendarTimeProperties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("dateEditTo.Properties.CalendarTimeProperties.Mask.MaskType")));
            this.dateEditTo.Properties.CalendarTimeProperties.Mask.PlaceHolder = ((char)(resources.GetObject("dateEditTo.Properties.CalendarTimeProperties.Mask.PlaceHolder")));
            this.dateEditTo.Properties.CalendarTimeProperties.Mask.SaveLiteral = ((bool)(resources.GetObject("dateEditTo.Properties.CalendarTimeProperties.Mask.SaveLiteral")));
            this.dateEditTo.Properties.CalendarTimeProperties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("dateEditTo.Properties.CalendarTimeProperties.Mask.ShowPlaceHolders")));
            this.dateEditTo.Properties.CalendarTimeProperties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("dateEditTo.Properties.CalendarTimeProperties.Mask.UseMaskAsDisplayFormat")));
            this.dateEditTo.Properties.CalendarTimeProperties.NullValuePrompt = resources.GetString("dateEditTo.Properties.CalendarTimeProperties.NullValuePrompt");
            this.dateEditTo.Properties.CalendarTimeProperties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("dateEditTo.Properties.CalendarTimeProperties.NullValuePromptShowForEmptyValue")));
            this.dateEditTo.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("dateEditTo.Properties.Mask.AutoComplete")));
            this.dateEditTo.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("dateEditTo.Properties.Mask.BeepOnError")));
            this.dateEditTo.Properties.Mask.EditMask = resources.GetString("dateEditTo.Properties.Mask.EditMask");
            this.dateEditTo.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("dateEditTo.Properties.Mask.IgnoreMaskBlank")));
            this.dateEditTo.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("dateEditTo.Properties.Mask.MaskType")));
            this.dateEditTo.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("dateEditTo.Properties.Mask.PlaceHolder")));
            this.dateEditTo.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("dateEditTo.Properties.Mask.SaveLiteral")));
            this.dateEditTo.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("dateEditTo.Properties.Mask.ShowPlaceHolders")));
            this.dateEditTo.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("dateEditTo.Properties.Mask.UseMaskAsDisplayFormat")));
            this.dateEditTo.Properties.NullValuePrompt = resources.GetString("dateEditTo.Properties.NullValuePrompt");
            this.dateEditTo.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("dateEditTo.Properties.NullValuePromptShowForEmptyValue")));
            // 
            // label8
            // 
            resources.ApplyResources(this.label8, "label8");
            this.label8.Name = "label8";
            // 
            // ucDebtorTypeSelector1
            // 
            resources.ApplyResources(this.ucDebtorTypeSelector1, "ucDebtorTypeSelector1");
            this.ucDebtorTypeSelector1.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("ucDebtorTypeSelector1.Appearance.BackColor")));
            this.ucDebtorTypeSelector1.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("ucDebtorTypeSelector1.Appearance.GradientMode")));
            this.ucDebtorTypeSelector1.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("ucDebtorTypeSelector1.Appearance.Image")));
            this.ucDebtorTypeSelector1.Appearance.Options.UseBackColor = true;
            this.ucDebtorTypeSelector1.Name = "ucDebtorTypeSelector1";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // ucDebtorSelector1
            // 
            resources.ApplyResources(this.ucDebtorSelector1, "ucDebtorSelector1");
            this.ucDebtorSelector1.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("ucDebtorSelector1.Appearance.BackColor")));
            this.ucDebtorSelector1.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("ucDebtorSelector1.Appearance.GradientMode")));
            this.ucDebtorSelector1.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("ucDebtorSelector1.Appearance.Image")));
            this.ucDebtorSelector1.Appearance.Options.UseBackColor = true;
            this.ucDebtorSelector1.Name = "ucDebtorSelector1";
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // ucSalesAgentSelector1
            // 
            resources.ApplyResources(this.ucSalesAgentSelector1, "ucSalesAgentSelector1");
            this.ucSalesAgentSelector1.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("ucSalesAgentSelector1.Appearance.BackColor")));
            this.ucSalesAgentSelector1.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("ucSalesAgentSelector1.Appearance.GradientMode")));
            this.ucSalesAgentSelector1.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("ucSalesAgentSelector1.Appearance.Image")));
            this.ucSalesAgentSelector1.Appearance.Options.UseBackColor = true;
            this.ucSalesAgentSelector1.Name = "ucSalesAgentSelector1";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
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
            // ucAreaSelector1
            // 
            resources.ApplyResources(this.ucAreaSelector1, "ucAreaSelector1");
            this.ucAreaSelector1.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("ucAreaSelector1.Appearance.BackColor")));
            this.ucAreaSelector1.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("ucAreaSelector1.Appearance.GradientMode")));
            this.ucAreaSelector1.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("ucAreaSelector1.Appearance.Image")));
            this.ucAreaSelector1.Appearance.Options.UseBackColor = true;
            this.ucAreaSelector1.Name = "ucAreaSelector1";
            // 
            // lblCurrency
            // 
            resources.ApplyResources(this.lblCurrency, "lblCurrency");
            this.lblCurrency.Name = "lblCurrency";
            // 
            // ucCurrencySelector1
            // 
            resources.ApplyResources(this.ucCurrencySelector1, "ucCurrencySelector1");
            this.ucCurrencySelector1.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("ucCurrencySelector1.Appearance.BackColor")));
            this.ucCurrencySelector1.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("ucCurrencySelector1.Appearance.GradientMode")));
            this.ucCurrencySelector1.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("ucCurrencySelector1.Appearance.Image")));
            this.ucCurrencySelector1.Appearance.Options.UseBackColor = true;
            this.ucCurrencySelector1.Name = "ucCurrencySelector1";
            // 
            // lblCancelled
            // 
            resources.ApplyResources(this.lblCancelled, "lblCancelled");
            this.lblCancelled.Name = "lblCancelled";
            // 
            // cbCancelledOption
            // 
            resources.ApplyResources(this.cbCancelledOption, "cbCancelledOption");
            this.cbCancelledOption.Name = "cbCancelledOption";
            this.cbCancelledOption.Properties.AccessibleDescription = resources.GetString("cbCancelledOption.Properties.AccessibleDescription");
            this.cbCancelledOption.Properties.AccessibleName = resources.GetString("cbCancelledOption.Properties.AccessibleName");
            this.cbCancelledOption.Properties.AutoHeight = ((bool)(resources.GetObject("cbCancelledOption.Properties.AutoHeight")));
            this.cbCancelledOption.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cbCancelledOption.Properties.Buttons"))))});
            this.cbCancelledOption.Properties.NullValuePrompt = resources.GetString("cbCancelledOption.Properties.NullValuePrompt");
            this.cbCancelledOption.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("cbCancelledOption.Properties.NullValuePromptShowForEmptyValue")));
            this.cbCancelledOption.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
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
            this.barReportOptions,
            this.barbtnViewSourceDocument,
            this.barbtnAdvancedFilter});
            this.barManager1.MainMenu = this.bar1;
            this.barManager1.MaxItemId = 11;
            this.barManager1.QueryShowPopupMenu += new DevExpress.XtraBars.QueryShowPopupMenuEventHandler(this.barManager1_QueryShowPopupMenu);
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
            this.barSubItem1.Id = 6;
            this.barSubItem1.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barBtnDesignReport),
            new DevExpress.XtraBars.LinkPersistInfo(this.barReportOptions, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.barbtnAdvancedFilter)});
            this.barSubItem1.MergeOrder = 1;
            this.barSubItem1.Name = "barSubItem1";
            // 
            // barBtnDesignReport
            // 
            resources.ApplyResources(this.barBtnDesignReport, "barBtnDesignReport");
            this.barBtnDesignReport.Id = 7;
            this.barBtnDesignReport.Name = "barBtnDesignReport";
            this.barBtnDesignReport.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barDesignReport_ItemClick);
            // 
            // barReportOptions
            // 
            resources.ApplyResources(this.barReportOptions, "barReportOptions");
            this.barReportOptions.Id = 8;
            this.barReportOptions.Name = "barReportOptions";
            this.barReportOptions.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barReportOptions_ItemClick);
            // 
            // barbtnAdvancedFilter
            // 
            resources.ApplyResources(this.barbtnAdvancedFilter, "barbtnAdvancedFilter");
            this.barbtnAdvancedFilter.Id = 10;
            this.barbtnAdvancedFilter.Name = "barbtnAdvancedFilter";
            this.barbtnAdvancedFilter.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barbtnAdvancedFilter_ItemClick);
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
            // barbtnViewSourceDocument
            // 
            resources.ApplyResources(this.barbtnViewSourceDocument, "barbtnViewSourceDocument");
            this.barbtnViewSourceDocument.Id = 9;
            this.barbtnViewSourceDocument.Name = "barbtnViewSourceDocument";
            this.barbtnViewSourceDocument.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barbtnViewSourceDocument_ItemClick);
            // 
            // panelBottom
            // 
            resources.ApplyResources(this.panelBottom, "panelBottom");
            this.panelBottom.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelBottom.Controls.Add(this.printButton1);
            this.panelBottom.Controls.Add(this.previewButton1);
            this.panelBottom.Controls.Add(this.sbtnToggleOptions);
            this.panelBottom.Controls.Add(this.sbtnInquiry);
            this.panelBottom.Controls.Add(this.sbtnClose);
            this.panelBottom.Name = "panelBottom";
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
            // sbtnToggleOptions
            // 
            resources.ApplyResources(this.sbtnToggleOptions, "sbtnToggleOptions");
            this.sbtnToggleOptions.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("sbtnToggleOptions.Appearance.BackColor")));
            this.sbtnToggleOptions.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("sbtnToggleOptions.Appearance.GradientMode")));
            this.sbtnToggleOptions.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("sbtnToggleOptions.Appearance.Image")));
            this.sbtnToggleOptions.Appearance.Options.UseBackColor = true;
            this.sbtnToggleOptions.Name = "sbtnToggleOptions";
            this.sbtnToggleOptions.Click += new System.EventHandler(this.sbtnToggleOption_Click);
            // 
            // sbtnInquiry
            // 
            resources.ApplyResources(this.sbtnInquiry, "sbtnInquiry");
            this.sbtnInquiry.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("sbtnInquiry.Appearance.BackColor")));
            this.sbtnInquiry.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("sbtnInquiry.Appearance.GradientMode")));
            this.sbtnInquiry.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("sbtnInquiry.Appearance.Image")));
            this.sbtnInquiry.Appearance.Options.UseBackColor = true;
            this.sbtnInquiry.Name = "sbtnInquiry";
            this.sbtnInquiry.Click += new System.EventHandler(this.sbtnInquiry_Click);
            // 
            // sbtnClose
            // 
            resources.ApplyResources(this.sbtnClose, "sbtnClose");
            this.sbtnClose.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("sbtnClose.Appearance.BackColor")));
            this.sbtnClose.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("sbtnClose.Appearance.GradientMode")));
            this.sbtnClose.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("sbtnClose.Appearance.Image")));
            this.sbtnClose.Appearance.Options.UseBackColor = true;
            this.sbtnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.sbtnClose.Name = "sbtnClose";
            this.sbtnClose.Click += new System.EventHandler(this.sbtnClose_Click);
            // 
            // panelbelow
            // 
            resources.ApplyResources(this.panelbelow, "panelbelow");
            this.panelbelow.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelbelow.Controls.Add(this.xtraTabControl1);
            this.panelbelow.Name = "panelbelow";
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
            this.xtraTabPage1.Controls.Add(this.gctrReport);
            this.xtraTabPage1.Name = "xtraTabPage1";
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
            // pnCriteriaBasic
            // 
            resources.ApplyResources(this.pnCriteriaBasic, "pnCriteriaBasic");
            this.pnCriteriaBasic.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnCriteriaBasic.Controls.Add(this.sbtnAdvOptions);
            this.pnCriteriaBasic.Controls.Add(this.groupControl2);
            this.pnCriteriaBasic.Controls.Add(this.groupControl1);
            this.pnCriteriaBasic.Name = "pnCriteriaBasic";
            // 
            // sbtnAdvOptions
            // 
            resources.ApplyResources(this.sbtnAdvOptions, "sbtnAdvOptions");
            this.sbtnAdvOptions.Name = "sbtnAdvOptions";
            this.sbtnAdvOptions.Click += new System.EventHandler(this.sbtnAdvOptions_Click);
            // 
            // groupControl2
            // 
            resources.ApplyResources(this.groupControl2, "groupControl2");
            this.groupControl2.Controls.Add(this.chkedtShowCriteria2);
            this.groupControl2.Controls.Add(this.chkedtShowDetail2);
            this.groupControl2.Controls.Add(this.colEditSortBy2);
            this.groupControl2.Controls.Add(this.colEditGroupBy2);
            this.groupControl2.Controls.Add(this.label12);
            this.groupControl2.Controls.Add(this.label11);
            this.groupControl2.Name = "groupControl2";
            // 
            // chkedtShowCriteria2
            // 
            resources.ApplyResources(this.chkedtShowCriteria2, "chkedtShowCriteria2");
            this.chkedtShowCriteria2.Name = "chkedtShowCriteria2";
            this.chkedtShowCriteria2.Properties.AccessibleDescription = resources.GetString("chkedtShowCriteria2.Properties.AccessibleDescription");
            this.chkedtShowCriteria2.Properties.AccessibleName = resources.GetString("chkedtShowCriteria2.Properties.AccessibleName");
            this.chkedtShowCriteria2.Properties.AutoHeight = ((bool)(resources.GetObject("chkedtShowCriteria2.Properties.AutoHeight")));
            this.chkedtShowCriteria2.Properties.Caption = resources.GetString("chkedtShowCriteria2.Properties.Caption");
            this.chkedtShowCriteria2.Properties.DisplayValueChecked = resources.GetString("chkedtShowCriteria2.Properties.DisplayValueChecked");
            this.chkedtShowCriteria2.Properties.DisplayValueGrayed = resources.GetString("chkedtShowCriteria2.Properties.DisplayValueGrayed");
            this.chkedtShowCriteria2.Properties.DisplayValueUnchecked = resources.GetString("chkedtShowCriteria2.Properties.DisplayValueUnchecked");
            // 
            // chkedtShowDetail2
            // 
            resources.ApplyResources(this.chkedtShowDetail2, "chkedtShowDetail2");
            this.chkedtShowDetail2.Name = "chkedtShowDetail2";
            this.chkedtShowDetail2.Properties.AccessibleDescription = resources.GetString("chkedtShowDetail2.Properties.AccessibleDescription");
            this.chkedtShowDetail2.Properties.AccessibleName = resources.GetString("chkedtShowDetail2.Properties.AccessibleName");
            this.chkedtShowDetail2.Properties.AutoHeight = ((bool)(resources.GetObject("chkedtShowDetail2.Properties.AutoHeight")));
            this.chkedtShowDetail2.Properties.Caption = resources.GetString("chkedtShowDetail2.Properties.Caption");
            this.chkedtShowDetail2.Properties.DisplayValueChecked = resources.GetString("chkedtShowDetail2.Properties.DisplayValueChecked");
            this.chkedtShowDetail2.Properties.DisplayValueGrayed = resources.GetString("chkedtShowDetail2.Properties.DisplayValueGrayed");
            this.chkedtShowDetail2.Properties.DisplayValueUnchecked = resources.GetString("chkedtShowDetail2.Properties.DisplayValueUnchecked");
            // 
            // colEditSortBy2
            // 
            resources.ApplyResources(this.colEditSortBy2, "colEditSortBy2");
            this.colEditSortBy2.Name = "colEditSortBy2";
            this.colEditSortBy2.Properties.AccessibleDescription = resources.GetString("colEditSortBy2.Properties.AccessibleDescription");
            this.colEditSortBy2.Properties.AccessibleName = resources.GetString("colEditSortBy2.Properties.AccessibleName");
            this.colEditSortBy2.Properties.AutoHeight = ((bool)(resources.GetObject("colEditSortBy2.Properties.AutoHeight")));
            this.colEditSortBy2.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("colEditSortBy2.Properties.Buttons"))))});
            this.colEditSortBy2.Properties.DropDownRows = 9;
            this.colEditSortBy2.Properties.NullValuePrompt = resources.GetString("colEditSortBy2.Properties.NullValuePrompt");
            this.colEditSortBy2.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("colEditSortBy2.Properties.NullValuePromptShowForEmptyValue")));
            this.colEditSortBy2.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.colEditSortBy2.SelectedIndexChanged += new System.EventHandler(this.colEditSortBy2_SelectedIndexChanged);
            // 
            // colEditGroupBy2
            // 
            resources.ApplyResources(this.colEditGroupBy2, "colEditGroupBy2");
            this.colEditGroupBy2.Name = "colEditGroupBy2";
            this.colEditGroupBy2.Properties.AccessibleDescription = resources.GetString("colEditGroupBy2.Properties.AccessibleDescription");
            this.colEditGroupBy2.Properties.AccessibleName = resources.GetString("colEditGroupBy2.Properties.AccessibleName");
            this.colEditGroupBy2.Properties.AutoHeight = ((bool)(resources.GetObject("colEditGroupBy2.Properties.AutoHeight")));
            this.colEditGroupBy2.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("colEditGroupBy2.Properties.Buttons"))))});
            this.colEditGroupBy2.Properties.DropDownRows = 10;
            this.colEditGroupBy2.Properties.NullValuePrompt = resources.GetString("colEditGroupBy2.Properties.NullValuePrompt");
            this.colEditGroupBy2.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("colEditGroupBy2.Properties.NullValuePromptShowForEmptyValue")));
            this.colEditGroupBy2.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            // 
            // label12
            // 
            resources.ApplyResources(this.label12, "label12");
            this.label12.Name = "label12";
            // 
            // label11
            // 
            resources.ApplyResources(this.label11, "label11");
            this.label11.Name = "label11";
            // 
            // groupControl1
            // 
            resources.ApplyResources(this.groupControl1, "groupControl1");
            this.groupControl1.Controls.Add(this.ucDebtorSelector2);
            this.groupControl1.Controls.Add(this.label13);
            this.groupControl1.Controls.Add(this.dateEditTo2);
            this.groupControl1.Controls.Add(this.dateEditFrom2);
            this.groupControl1.Controls.Add(this.label10);
            this.groupControl1.Controls.Add(this.label5);
            this.groupControl1.Name = "groupControl1";
            // 
            // ucDebtorSelector2
            // 
            resources.ApplyResources(this.ucDebtorSelector2, "ucDebtorSelector2");
            this.ucDebtorSelector2.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("ucDebtorSelector2.Appearance.BackColor")));
            this.ucDebtorSelector2.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("ucDebtorSelector2.Appearance.GradientMode")));
            this.ucDebtorSelector2.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("ucDebtorSelector2.Appearance.Image")));
            this.ucDebtorSelector2.Appearance.Options.UseBackColor = true;
            this.ucDebtorSelector2.Name = "ucDebtorSelector2";
            // 
            // label13
            // 
            resources.ApplyResources(this.label13, "label13");
            this.label13.Name = "label13";
            // 
            // dateEditTo2
            // 
            resources.ApplyResources(this.dateEditTo2, "dateEditTo2");
            this.dateEditTo2.Name = "dateEditTo2";
            this.dateEditTo2.Properties.AccessibleDescription = resources.GetString("dateEditTo2.Properties.AccessibleDescription");
            this.dateEditTo2.Properties.AccessibleName = resources.GetString("dateEditTo2.Properties.AccessibleName");
            this.dateEditTo2.Properties.AutoHeight = ((bool)(resources.GetObject("dateEditTo2.Properties.AutoHeight")));
            this.dateEditTo2.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("dateEditTo2.Properties.Buttons"))))});
            this.dateEditTo2.Properties.CalendarTimeProperties.AccessibleDescription = resources.GetString("dateEditTo2.Properties.CalendarTimeProperties.AccessibleDescription");
            this.dateEditTo2.Properties.CalendarTimeProperties.AccessibleName = resources.GetString("dateEditTo2.Properties.CalendarTimeProperties.AccessibleName");
            this.dateEditTo2.Properties.CalendarTimeProperties.AutoHeight = ((bool)(resources.GetObject("dateEditTo2.Properties.CalendarTimeProperties.AutoHeight")));
            this.dateEditTo2.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("dateEditTo2.Properties.CalendarTimeProperties.Buttons"))))});
            this.dateEditTo2.Properties.CalendarTimeProperties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("dateEditTo2.Properties.CalendarTimeProperties.Mask.AutoComplete")));
            this.dateEditTo2.Properties.CalendarTimeProperties.Mask.BeepOnError = ((bool)(resources.GetObject("dateEditTo2.Properties.CalendarTimeProperties.Mask.BeepOnError")));
            this.dateEditTo2.Properties.CalendarTimeProperties.Mask.EditMask = resources.GetString("dateEditTo2.Properties.CalendarTimeProperties.Mask.EditMask");
            this.dateEditTo2.Properties.CalendarTimeProperties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("dateEditTo2.Properties.CalendarTimeProperties.Mask.IgnoreMaskBlank")));
            this.dateEditTo2.Properties.CalendarTimeProperties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("dateEditTo2.Properties.CalendarTimeProperties.Mask.MaskType")));
            this.dateEditTo2.Properties.CalendarTimeProperties.Mask.PlaceHolder = ((char)(resources.GetObject("dateEditTo2.Properties.CalendarTimeProperties.Mask.PlaceHolder")));
            this.dateEditTo2.Properties.CalendarTimeProperties.Mask.SaveLiteral = ((bool)(resources.GetObject("dateEditTo2.Properties.CalendarTimeProperties.Mask.SaveLiteral")));
            this.dateEditTo2.Properties.CalendarTimeProperties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("dateEditTo2.Properties.CalendarTimeProperties.Mask.ShowPlaceHolders")));
            this.dateEditTo2.Properties.CalendarTimeProperties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("dateEditTo2.Properties.CalendarTimeProperties.Mask.UseMaskAsDisplayFormat")));
            this.dateEditTo2.Properties.CalendarTimeProperties.NullValuePrompt = resources.GetString("dateEditTo2.Properties.CalendarTimeProperties.NullValuePrompt");
            this.dateEditTo2.Properties.CalendarTimeProperties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("dateEditTo2.Properties.CalendarTimeProperties.NullValuePromptShowForEmptyValue")));
            this.dateEditTo2.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("dateEditTo2.Properties.Mask.AutoComplete")));
            this.dateEditTo2.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("dateEditTo2.Properties.Mask.BeepOnError")));
            this.dateEditTo2.Properties.Mask.EditMask = resources.GetString("dateEditTo2.Properties.Mask.EditMask");
            this.dateEditTo2.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("dateEditTo2.Properties.Mask.IgnoreMaskBlank")));
            this.dateEditTo2.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("dateEditTo2.Properties.Mask.MaskType")));
            this.dateEditTo2.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("dateEditTo2.Properties.Mask.PlaceHolder")));
            this.dateEditTo2.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("dateEditTo2.Properties.Mask.SaveLiteral")));
            this.dateEditTo2.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("dateEditTo2.Properties.Mask.ShowPlaceHolders")));
            this.dateEditTo2.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("dateEditTo2.Properties.Mask.UseMaskAsDisplayFormat")));
            this.dateEditTo2.Properties.NullValuePrompt = resources.GetString("dateEditTo2.Properties.NullValuePrompt");
            this.dateEditTo2.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("dateEditTo2.Properties.NullValuePromptShowForEmptyValue")));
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
            // label10
            // 
            resources.ApplyResources(this.label10, "label10");
            this.label10.Name = "label10";
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // popupMenuReport
            // 
            this.popupMenuReport.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barbtnViewSourceDocument)});
            this.popupMenuReport.Manager = this.barManager1;
            this.popupMenuReport.Name = "popupMenuReport";
            // 
            // panelHeader1
            // 
            resources.ApplyResources(this.panelHeader1, "panelHeader1");
            this.panelHeader1.HelpTopicId = "Profit__Loss_of_Document_Repor.htm";
            this.panelHeader1.Name = "panelHeader1";
            // 
            // FormProfitLossOfDocument
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.CancelButton = this.sbtnClose;
            this.Controls.Add(this.panelbelow);
            this.Controls.Add(this.panelBottom);
            this.Controls.Add(this.pnCriteriaBasic);
            this.Controls.Add(this.panelCriteria);
            this.Controls.Add(this.panelHeader1);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.KeyPreview = true;
            this.Name = "FormProfitLossOfDocument";
            this.Activated += new System.EventHandler(this.FormProfitLossOfDocument_Activated);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FormProfitLossOfDocument_FormClosed);
            this.Load += new System.EventHandler(this.FormProfitLossOfDocument_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FormProfitLossOfDocument_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.gvsummary)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gctrReport)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvbalance)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit_Cancelled)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelCriteria)).EndInit();
            this.panelCriteria.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gbReport)).EndInit();
            this.gbReport.ResumeLayout(false);
            this.gbReport.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtShowCriteria.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtShowDetail.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.colEditSortBy.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.colEditGroupBy.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gbOther)).EndInit();
            this.gbOther.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pnOtherBottom)).EndInit();
            this.pnOtherBottom.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.chkedtShowOriginCurrency.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gbFilter)).EndInit();
            this.gbFilter.ResumeLayout(false);
            this.gbFilter.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditTo.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditTo.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditFrom.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditFrom.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbCancelledOption.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelBottom)).EndInit();
            this.panelBottom.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelbelow)).EndInit();
            this.panelbelow.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl1)).EndInit();
            this.xtraTabControl1.ResumeLayout(false);
            this.xtraTabPage1.ResumeLayout(false);
            this.xtraTabPage2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.memoEditCriteria.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnCriteriaBasic)).EndInit();
            this.pnCriteriaBasic.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.groupControl2)).EndInit();
            this.groupControl2.ResumeLayout(false);
            this.groupControl2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtShowCriteria2.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtShowDetail2.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.colEditSortBy2.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.colEditGroupBy2.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).EndInit();
            this.groupControl1.ResumeLayout(false);
            this.groupControl1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditTo2.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditTo2.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditFrom2.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditFrom2.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenuReport)).EndInit();
            this.ResumeLayout(false);

        }
    }
}
