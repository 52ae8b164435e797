namespace CYDETOR.TelroNex.ARAP.DebtorBalance
{
    partial class FormDebtorBalance
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormDebtorBalance));
            DevExpress.XtraGrid.GridLevelNode gridLevelNode1 = new DevExpress.XtraGrid.GridLevelNode();
            DevExpress.XtraGrid.GridLevelNode gridLevelNode2 = new DevExpress.XtraGrid.GridLevelNode();
            this.gvBalance = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colGroupDebtorCode = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDocKey = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDebtorCode1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDocNo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDescription = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDocDate = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDisplayTerm = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colSalesAgent1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDueDate = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDocType = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colAge = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colLocalCurrencyRate1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colAmount1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colLocalAmount1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colBalanceCF1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colLocalBalanceCF1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colGainLossAmount1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gctrReport = new DevExpress.XtraGrid.GridControl();
            this.gvSummary = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colDebtorCode = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCompanyName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDebtorAgent = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDebtorType = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colPhone1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDesc2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colRegisterNo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colNatureOfBusiness = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colWebURL = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colEmailAddress = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colAreaCode = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDisplayTerm0 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCreditLimit = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colOverdueLimit = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCurrencyCode = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colLocalCurrencyCode = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCurrencySymbol = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colLocalCurrencySymbol = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colIsGroupCompany = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colLocalCurrencyRate = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colBalanceBFGainLoss = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colBalanceBF = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colLocalBalanceBF = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCurrentBalance = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colLocalCurrentBalance = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colBalanceCF = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colLocalBalanceCF = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCurrentBalanceGainLoss = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colAttention = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gvDetail = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colDocKey2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDocNo2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDebtorCode2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDescription2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDocDate2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDocType2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colKnockOffDocKey = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colKnockOffDocType = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCurrencyCode2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCurrencySymbol2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colLocalCurrencyCode2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colLocalCurrencySymbol2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colLocalCurrencyRate2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colAmount2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colLocalAmount2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridColumn1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.pnAdvancedCriteria = new DevExpress.XtraEditors.PanelControl();
            this.gbReport = new DevExpress.XtraEditors.GroupControl();
            this.cbGroupBy = new DevExpress.XtraEditors.ComboBoxEdit();
            this.lblGroupBy = new System.Windows.Forms.Label();
            this.chkedtShowCriteria = new DevExpress.XtraEditors.CheckEdit();
            this.cbDetailSorting = new DevExpress.XtraEditors.ComboBoxEdit();
            this.cbSortBy = new DevExpress.XtraEditors.ComboBoxEdit();
            this.label9 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.gbOther = new DevExpress.XtraEditors.GroupControl();
            this.pnOtherBottom = new DevExpress.XtraEditors.PanelControl();
            this.chkedtDebtorCurrency = new DevExpress.XtraEditors.CheckEdit();
            this.chkedtLocalCurrencyByDoc = new DevExpress.XtraEditors.CheckEdit();
            this.chkedtLocalCurrencyByUserDefine = new DevExpress.XtraEditors.CheckEdit();
            this.ucLocalCurrency1 = new CYDETOR.TelroNex.Inquiry.UserControls.UCLocalCurrency();
            this.chkedtShowGroupCompany = new DevExpress.XtraEditors.CheckEdit();
            this.chkedtShowSubCompany = new DevExpress.XtraEditors.CheckEdit();
            this.chkedtZeroBalance = new DevExpress.XtraEditors.CheckEdit();
            this.gbFilter = new DevExpress.XtraEditors.GroupControl();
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
            this.sbtnInquiry = new DevExpress.XtraEditors.SimpleButton();
            this.tabControl1 = new DevExpress.XtraTab.XtraTabControl();
            this.tabResult = new DevExpress.XtraTab.XtraTabPage();
            this.tabCriteria = new DevExpress.XtraTab.XtraTabPage();
            this.memoEditCriteria = new DevExpress.XtraEditors.MemoEdit();
            this.sbtnToggleOptions = new DevExpress.XtraEditors.SimpleButton();
            this.popupMenuReport = new DevExpress.XtraBars.PopupMenu(this.components);
            this.barbtnViewSourceDoc = new DevExpress.XtraBars.BarButtonItem();
            this.barManager1 = new DevExpress.XtraBars.BarManager(this.components);
            this.bar1 = new DevExpress.XtraBars.Bar();
            this.barSubItem1 = new DevExpress.XtraBars.BarSubItem();
            this.barBtnDesignReport = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem5 = new DevExpress.XtraBars.BarButtonItem();
            this.barbtnSwitchOptions = new DevExpress.XtraBars.BarButtonItem();
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.panelMiddle = new DevExpress.XtraEditors.PanelControl();
            this.panelBottom = new DevExpress.XtraEditors.PanelControl();
            this.sbtnPrint = new CYDETOR.TelroNex.Controls.PrintButton();
            this.sbtnPreview = new CYDETOR.TelroNex.Controls.PreviewButton();
            this.sbtnClose = new DevExpress.XtraEditors.SimpleButton();
            this.pnBasicCriteria = new DevExpress.XtraEditors.PanelControl();
            this.sbtnMoreOptions = new DevExpress.XtraEditors.SimpleButton();
            this.groupControl2 = new DevExpress.XtraEditors.GroupControl();
            this.cbGroupBy2 = new DevExpress.XtraEditors.ComboBoxEdit();
            this.label10 = new System.Windows.Forms.Label();
            this.chkedtShowCriteria2 = new DevExpress.XtraEditors.CheckEdit();
            this.cbDetailSorting2 = new DevExpress.XtraEditors.ComboBoxEdit();
            this.cbSortBy2 = new DevExpress.XtraEditors.ComboBoxEdit();
            this.label11 = new System.Windows.Forms.Label();
            this.label14 = new System.Windows.Forms.Label();
            this.groupControl1 = new DevExpress.XtraEditors.GroupControl();
            this.dateEditTo2 = new DevExpress.XtraEditors.DateEdit();
            this.label5 = new System.Windows.Forms.Label();
            this.ucDebtorSelector2 = new CYDETOR.TelroNex.FilterUI.UCDebtorSelector();
            this.label12 = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.dateEditFrom2 = new DevExpress.XtraEditors.DateEdit();
            this.panelHeader1 = new CYDETOR.TelroNex.Controls.PanelHeader();
            ((System.ComponentModel.ISupportInitialize)(this.gvBalance)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gctrReport)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvSummary)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvDetail)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnAdvancedCriteria)).BeginInit();
            this.pnAdvancedCriteria.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gbReport)).BeginInit();
            this.gbReport.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbGroupBy.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtShowCriteria.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbDetailSorting.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbSortBy.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gbOther)).BeginInit();
            this.gbOther.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pnOtherBottom)).BeginInit();
            this.pnOtherBottom.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtDebtorCurrency.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtLocalCurrencyByDoc.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtLocalCurrencyByUserDefine.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtShowGroupCompany.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtShowSubCompany.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtZeroBalance.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gbFilter)).BeginInit();
            this.gbFilter.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditTo.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditTo.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditFrom.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditFrom.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabControl1)).BeginInit();
            this.tabControl1.SuspendLayout();
            this.tabResult.SuspendLayout();
            this.tabCriteria.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.memoEditCriteria.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenuReport)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelMiddle)).BeginInit();
            this.panelMiddle.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelBottom)).BeginInit();
            this.panelBottom.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pnBasicCriteria)).BeginInit();
            this.pnBasicCriteria.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl2)).BeginInit();
            this.groupControl2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbGroupBy2.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtShowCriteria2.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbDetailSorting2.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbSortBy2.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).BeginInit();
            this.groupControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditTo2.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditTo2.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditFrom2.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditFrom2.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // gvBalance
            // 
            this.gvBalance.Appearance.ColumnFilterButton.BackColor = ((System.Drawing.Color)(resources.GetObject("gvBalance.Appearance.ColumnFilterButton.BackColor")));
            this.gvBalance.Appearance.ColumnFilterButton.BorderColor = ((System.Drawing.Color)(resources.GetObject("gvBalance.Appearance.ColumnFilterButton.BorderColor")));
            this.gvBalance.Appearance.ColumnFilterButton.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvBalance.Appearance.ColumnFilterButton.ForeColor")));
            this.gvBalance.Appearance.ColumnFilterButton.Options.UseBackColor = true;
            this.gvBalance.Appearance.ColumnFilterButton.Options.UseBorderColor = true;
            this.gvBalance.Appearance.ColumnFilterButton.Options.UseForeColor = true;
            this.gvBalance.Appearance.ColumnFilterButtonActive.BackColor = ((System.Drawing.Color)(resources.GetObject("gvBalance.Appearance.ColumnFilterButtonActive.BackColor")));
            this.gvBalance.Appearance.ColumnFilterButtonActive.BorderColor = ((System.Drawing.Color)(resources.GetObject("gvBalance.Appearance.ColumnFilterButtonActive.BorderColor")));
            this.gvBalance.Appearance.ColumnFilterButtonActive.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvBalance.Appearance.ColumnFilterButtonActive.ForeColor")));
            this.gvBalance.Appearance.ColumnFilterButtonActive.Options.UseBackColor = true;
            this.gvBalance.Appearance.ColumnFilterButtonActive.Options.UseBorderColor = true;
            this.gvBalance.Appearance.ColumnFilterButtonActive.Options.UseForeColor = true;
            this.gvBalance.Appearance.Empty.BackColor = ((System.Drawing.Color)(resources.GetObject("gvBalance.Appearance.Empty.BackColor")));
            this.gvBalance.Appearance.Empty.BackColor2 = ((System.Drawing.Color)(resources.GetObject("gvBalance.Appearance.Empty.BackColor2")));
            this.gvBalance.Appearance.Empty.Options.UseBackColor = true;
            this.gvBalance.Appearance.EvenRow.BackColor = ((System.Drawing.Color)(resources.GetObject("gvBalance.Appearance.EvenRow.BackColor")));
            this.gvBalance.Appearance.EvenRow.BorderColor = ((System.Drawing.Color)(resources.GetObject("gvBalance.Appearance.EvenRow.BorderColor")));
            this.gvBalance.Appearance.EvenRow.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvBalance.Appearance.EvenRow.ForeColor")));
            this.gvBalance.Appearance.EvenRow.Options.UseBackColor = true;
            this.gvBalance.Appearance.EvenRow.Options.UseBorderColor = true;
            this.gvBalance.Appearance.EvenRow.Options.UseForeColor = true;
            this.gvBalance.Appearance.FilterCloseButton.BackColor = ((System.Drawing.Color)(resources.GetObject("gvBalance.Appearance.FilterCloseButton.BackColor")));
            this.gvBalance.Appearance.FilterCloseButton.BorderColor = ((System.Drawing.Color)(resources.GetObject("gvBalance.Appearance.FilterCloseButton.BorderColor")));
            this.gvBalance.Appearance.FilterCloseButton.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvBalance.Appearance.FilterCloseButton.ForeColor")));
            this.gvBalance.Appearance.FilterCloseButton.Options.UseBackColor = true;
            this.gvBalance.Appearance.FilterCloseButton.Options.UseBorderColor = true;
            this.gvBalance.Appearance.FilterCloseButton.Options.UseForeColor = true;
            this.gvBalance.Appearance.FilterPanel.BackColor = ((System.Drawing.Color)(resources.GetObject("gvBalance.Appearance.FilterPanel.BackColor")));
            this.gvBalance.Appearance.FilterPanel.BackColor2 = ((System.Drawing.Color)(resources.GetObject("gvBalance.Appearance.FilterPanel.BackColor2")));
            this.gvBalance.Appearance.FilterPanel.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvBalance.Appearance.FilterPanel.ForeColor")));
            this.gvBalance.Appearance.FilterPanel.Options.UseBackColor = true;
            this.gvBalance.Appearance.FilterPanel.Options.UseForeColor = true;
            this.gvBalance.Appearance.FixedLine.BackColor = ((System.Drawing.Color)(resources.GetObject("gvBalance.Appearance.FixedLine.BackColor")));
            this.gvBalance.Appearance.FixedLine.Options.UseBackColor = true;
            this.gvBalance.Appearance.FocusedCell.BackColor = ((System.Drawing.Color)(resources.GetObject("gvBalance.Appearance.FocusedCell.BackColor")));
            this.gvBalance.Appearance.FocusedCell.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvBalance.Appearance.FocusedCell.ForeColor")));
            this.gvBalance.Appearance.FocusedCell.Options.UseBackColor = true;
            this.gvBalance.Appearance.FocusedCell.Options.UseForeColor = true;
            this.gvBalance.Appearance.FocusedRow.BackColor = ((System.Drawing.Color)(resources.GetObject("gvBalance.Appearance.FocusedRow.BackColor")));
            this.gvBalance.Appearance.FocusedRow.BorderColor = ((System.Drawing.Color)(resources.GetObject("gvBalance.Appearance.FocusedRow.BorderColor")));
            this.gvBalance.Appearance.FocusedRow.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvBalance.Appearance.FocusedRow.ForeColor")));
            this.gvBalance.Appearance.FocusedRow.Options.UseBackColor = true;
            this.gvBalance.Appearance.FocusedRow.Options.UseBorderColor = true;
            this.gvBalance.Appearance.FocusedRow.Options.UseForeColor = true;
            this.gvBalance.Appearance.FooterPanel.BackColor = ((System.Drawing.Color)(resources.GetObject("gvBalance.Appearance.FooterPanel.BackColor")));
            this.gvBalance.Appearance.FooterPanel.BorderColor = ((System.Drawing.Color)(resources.GetObject("gvBalance.Appearance.FooterPanel.BorderColor")));
            this.gvBalance.Appearance.FooterPanel.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvBalance.Appearance.FooterPanel.ForeColor")));
            this.gvBalance.Appearance.FooterPanel.Options.UseBackColor = true;
            this.gvBalance.Appearance.FooterPanel.Options.UseBorderColor = true;
            this.gvBalance.Appearance.FooterPanel.Options.UseForeColor = true;
            this.gvBalance.Appearance.GroupButton.BackColor = ((System.Drawing.Color)(resources.GetObject("gvBalance.Appearance.GroupButton.BackColor")));
            this.gvBalance.Appearance.GroupButton.BorderColor = ((System.Drawing.Color)(resources.GetObject("gvBalance.Appearance.GroupButton.BorderColor")));
            this.gvBalance.Appearance.GroupButton.Options.UseBackColor = true;
            this.gvBalance.Appearance.GroupButton.Options.UseBorderColor = true;
            this.gvBalance.Appearance.GroupFooter.BackColor = ((System.Drawing.Color)(resources.GetObject("gvBalance.Appearance.GroupFooter.BackColor")));
            this.gvBalance.Appearance.GroupFooter.BorderColor = ((System.Drawing.Color)(resources.GetObject("gvBalance.Appearance.GroupFooter.BorderColor")));
            this.gvBalance.Appearance.GroupFooter.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvBalance.Appearance.GroupFooter.ForeColor")));
            this.gvBalance.Appearance.GroupFooter.Options.UseBackColor = true;
            this.gvBalance.Appearance.GroupFooter.Options.UseBorderColor = true;
            this.gvBalance.Appearance.GroupFooter.Options.UseForeColor = true;
            this.gvBalance.Appearance.GroupPanel.BackColor = ((System.Drawing.Color)(resources.GetObject("gvBalance.Appearance.GroupPanel.BackColor")));
            this.gvBalance.Appearance.GroupPanel.BackColor2 = ((System.Drawing.Color)(resources.GetObject("gvBalance.Appearance.GroupPanel.BackColor2")));
            this.gvBalance.Appearance.GroupPanel.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvBalance.Appearance.GroupPanel.ForeColor")));
            this.gvBalance.Appearance.GroupPanel.Options.UseBackColor = true;
            this.gvBalance.Appearance.GroupPanel.Options.UseForeColor = true;
            this.gvBalance.Appearance.GroupRow.BackColor = ((System.Drawing.Color)(resources.GetObject("gvBalance.Appearance.GroupRow.BackColor")));
            this.gvBalance.Appearance.GroupRow.BorderColor = ((System.Drawing.Color)(resources.GetObject("gvBalance.Appearance.GroupRow.BorderColor")));
            this.gvBalance.Appearance.GroupRow.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvBalance.Appearance.GroupRow.ForeColor")));
            this.gvBalance.Appearance.GroupRow.Options.UseBackColor = true;
            this.gvBalance.Appearance.GroupRow.Options.UseBorderColor = true;
            this.gvBalance.Appearance.GroupRow.Options.UseForeColor = true;
            this.gvBalance.Appearance.HeaderPanel.BackColor = ((System.Drawing.Color)(resources.GetObject("gvBalance.Appearance.HeaderPanel.BackColor")));
            this.gvBalance.Appearance.HeaderPanel.BorderColor = ((System.Drawing.Color)(resources.GetObject("gvBalance.Appearance.HeaderPanel.BorderColor")));
            this.gvBalance.Appearance.HeaderPanel.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvBalance.Appearance.HeaderPanel.ForeColor")));
            this.gvBalance.Appearance.HeaderPanel.Options.UseBackColor = true;
            this.gvBalance.Appearance.HeaderPanel.Options.UseBorderColor = true;
            this.gvBalance.Appearance.HeaderPanel.Options.UseForeColor = true;
            this.gvBalance.Appearance.HideSelectionRow.BackColor = ((System.Drawing.Color)(resources.GetObject("gvBalance.Appearance.HideSelectionRow.BackColor")));
            this.gvBalance.Appearance.HideSelectionRow.BorderColor = ((System.Drawing.Color)(resources.GetObject("gvBalance.Appearance.HideSelectionRow.BorderColor")));
            this.gvBalance.Appearance.HideSelectionRow.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvBalance.Appearance.HideSelectionRow.ForeColor")));
            this.gvBalance.Appearance.HideSelectionRow.Options.UseBackColor = true;
            this.gvBalance.Appearance.HideSelectionRow.Options.UseBorderColor = true;
            this.gvBalance.Appearance.HideSelectionRow.Options.UseForeColor = true;
            this.gvBalance.Appearance.HorzLine.BackColor = ((System.Drawing.Color)(resources.GetObject("gvBalance.Appearance.HorzLine.BackColor")));
            this.gvBalance.Appearance.HorzLine.Options.UseBackColor = true;
            this.gvBalance.Appearance.OddRow.BackColor = ((System.Drawing.Color)(resources.GetObject("gvBalance.Appearance.OddRow.BackColor")));
            this.gvBalance.Appearance.OddRow.BorderColor = ((System.Drawing.Color)(resources.GetObject("gvBalance.Appearance.OddRow.BorderColor")));
            this.gvBalance.Appearance.OddRow.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvBalance.Appearance.OddRow.ForeColor")));
            this.gvBalance.Appearance.OddRow.Options.UseBackColor = true;
            this.gvBalance.Appearance.OddRow.Options.UseBorderColor = true;
            this.gvBalance.Appearance.OddRow.Options.UseForeColor = true;
            this.gvBalance.Appearance.Preview.BackColor = ((System.Drawing.Color)(resources.GetObject("gvBalance.Appearance.Preview.BackColor")));
            this.gvBalance.Appearance.Preview.Font = ((System.Drawing.Font)(resources.GetObject("gvBalance.Appearance.Preview.Font")));
            this.gvBalance.Appearance.Preview.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvBalance.Appearance.Preview.ForeColor")));
            this.gvBalance.Appearance.Preview.Options.UseBackColor = true;
            this.gvBalance.Appearance.Preview.Options.UseFont = true;
            this.gvBalance.Appearance.Preview.Options.UseForeColor = true;
            this.gvBalance.Appearance.Row.BackColor = ((System.Drawing.Color)(resources.GetObject("gvBalance.Appearance.Row.BackColor")));
            this.gvBalance.Appearance.Row.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvBalance.Appearance.Row.ForeColor")));
            this.gvBalance.Appearance.Row.Options.UseBackColor = true;
            this.gvBalance.Appearance.Row.Options.UseForeColor = true;
            this.gvBalance.Appearance.RowSeparator.BackColor = ((System.Drawing.Color)(resources.GetObject("gvBalance.Appearance.RowSeparator.BackColor")));
            this.gvBalance.Appearance.RowSeparator.BackColor2 = ((System.Drawing.Color)(resources.GetObject("gvBalance.Appearance.RowSeparator.BackColor2")));
            this.gvBalance.Appearance.RowSeparator.Options.UseBackColor = true;
            this.gvBalance.Appearance.SelectedRow.BackColor = ((System.Drawing.Color)(resources.GetObject("gvBalance.Appearance.SelectedRow.BackColor")));
            this.gvBalance.Appearance.SelectedRow.BorderColor = ((System.Drawing.Color)(resources.GetObject("gvBalance.Appearance.SelectedRow.BorderColor")));
            this.gvBalance.Appearance.SelectedRow.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvBalance.Appearance.SelectedRow.ForeColor")));
            this.gvBalance.Appearance.SelectedRow.Options.UseBackColor = true;
            this.gvBalance.Appearance.SelectedRow.Options.UseBorderColor = true;
            this.gvBalance.Appearance.SelectedRow.Options.UseForeColor = true;
            this.gvBalance.Appearance.TopNewRow.BackColor = ((System.Drawing.Color)(resources.GetObject("gvBalance.Appearance.TopNewRow.BackColor")));
            this.gvBalance.Appearance.TopNewRow.Options.UseBackColor = true;
            this.gvBalance.Appearance.VertLine.BackColor = ((System.Drawing.Color)(resources.GetObject("gvBalance.Appearance.VertLine.BackColor")));
            this.gvBalance.Appearance.VertLine.Options.UseBackColor = true;
            this.gvBalance.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colGroupDebtorCode,
            this.colDocKey,
            this.colDebtorCode1,
            this.colDocNo,
            this.colDescription,
            this.colDocDate,
            this.colDisplayTerm,
            this.colSalesAgent1,
            this.colDueDate,
            this.colDocType,
            this.colAge,
            this.colLocalCurrencyRate1,
            this.colAmount1,
            this.colLocalAmount1,
            this.colBalanceCF1,
            this.colLocalBalanceCF1,
            this.colGainLossAmount1});
            this.gvBalance.GridControl = this.gctrReport;
            this.gvBalance.Name = "gvBalance";
            this.gvBalance.OptionsBehavior.Editable = false;
            this.gvBalance.OptionsDetail.AllowZoomDetail = false;
            this.gvBalance.OptionsDetail.ShowDetailTabs = false;
            this.gvBalance.OptionsPrint.ExpandAllDetails = true;
            this.gvBalance.OptionsPrint.PrintDetails = true;
            this.gvBalance.OptionsView.EnableAppearanceEvenRow = true;
            this.gvBalance.OptionsView.EnableAppearanceOddRow = true;
            this.gvBalance.OptionsView.ShowGroupPanel = false;
            this.gvBalance.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.gvBalance_FocusedRowChanged);
            this.gvBalance.DoubleClick += new System.EventHandler(this.gvBalance_DoubleClick);
            // 
            // colGroupDebtorCode
            // 
            resources.ApplyResources(this.colGroupDebtorCode, "colGroupDebtorCode");
            this.colGroupDebtorCode.FieldName = "GroupDebtorCode";
            this.colGroupDebtorCode.Name = "colGroupDebtorCode";
            // 
            // colDocKey
            // 
            resources.ApplyResources(this.colDocKey, "colDocKey");
            this.colDocKey.FieldName = "DocKey";
            this.colDocKey.Name = "colDocKey";
            // 
            // colDebtorCode1
            // 
            resources.ApplyResources(this.colDebtorCode1, "colDebtorCode1");
            this.colDebtorCode1.FieldName = "DebtorCode";
            this.colDebtorCode1.Name = "colDebtorCode1";
            // 
            // colDocNo
            // 
            resources.ApplyResources(this.colDocNo, "colDocNo");
            this.colDocNo.FieldName = "DocNo";
            this.colDocNo.Name = "colDocNo";
            // 
            // colDescription
            // 
            resources.ApplyResources(this.colDescription, "colDescription");
            this.colDescription.FieldName = "Description";
            this.colDescription.Name = "colDescription";
            // 
            // colDocDate
            // 
            resources.ApplyResources(this.colDocDate, "colDocDate");
            this.colDocDate.FieldName = "DocDate";
            this.colDocDate.Name = "colDocDate";
            // 
            // colDisplayTerm
            // 
            resources.ApplyResources(this.colDisplayTerm, "colDisplayTerm");
            this.colDisplayTerm.FieldName = "DisplayTerm";
            this.colDisplayTerm.Name = "colDisplayTerm";
            // 
            // colSalesAgent1
            // 
            resources.ApplyResources(this.colSalesAgent1, "colSalesAgent1");
            this.colSalesAgent1.FieldName = "SalesAgent";
            this.colSalesAgent1.Name = "colSalesAgent1";
            // 
            // colDueDate
            // 
            resources.ApplyResources(this.colDueDate, "colDueDate");
            this.colDueDate.FieldName = "DueDate";
            this.colDueDate.Name = "colDueDate";
            // 
            // colDocType
            // 
            resources.ApplyResources(this.colDocType, "colDocType");
            this.colDocType.FieldName = "DocType";
            this.colDocType.Name = "colDocType";
            // 
            // colAge
            // 
            resources.ApplyResources(this.colAge, "colAge");
            this.colAge.FieldName = "Age";
            this.colAge.Name = "colAge";
            // 
            // colLocalCurrencyRate1
            // 
            resources.ApplyResources(this.colLocalCurrencyRate1, "colLocalCurrencyRate1");
            this.colLocalCurrencyRate1.FieldName = "LocalCurrencyRate";
            this.colLocalCurrencyRate1.Name = "colLocalCurrencyRate1";
            // 
            // colAmount1
            // 
            resources.ApplyResources(this.colAmount1, "colAmount1");
            this.colAmount1.FieldName = "Amount";
            this.colAmount1.Name = "colAmount1";
            // 
            // colLocalAmount1
            // 
            resources.ApplyResources(this.colLocalAmount1, "colLocalAmount1");
            this.colLocalAmount1.FieldName = "LocalAmount";
            this.colLocalAmount1.Name = "colLocalAmount1";
            // 
            // colBalanceCF1
            // 
            resources.ApplyResources(this.colBalanceCF1, "colBalanceCF1");
            this.colBalanceCF1.FieldName = "BalanceCF";
            this.colBalanceCF1.Name = "colBalanceCF1";
            // 
            // colLocalBalanceCF1
            // 
            resources.ApplyResources(this.colLocalBalanceCF1, "colLocalBalanceCF1");
            this.colLocalBalanceCF1.FieldName = "LocalBalanceCF";
            this.colLocalBalanceCF1.Name = "colLocalBalanceCF1";
            // 
            // colGainLossAmount1
            // 
            resources.ApplyResources(this.colGainLossAmount1, "colGainLossAmount1");
            this.colGainLossAmount1.FieldName = "GainLossAmount";
            this.colGainLossAmount1.Name = "colGainLossAmount1";
            // 
            // gctrReport
            // 
            resources.ApplyResources(this.gctrReport, "gctrReport");
            // 
            // 
            // 
            this.gctrReport.EmbeddedNavigator.Buttons.Append.Visible = false;
            this.gctrReport.EmbeddedNavigator.Buttons.CancelEdit.Visible = false;
            this.gctrReport.EmbeddedNavigator.Buttons.Edit.Visible = false;
            this.gctrReport.EmbeddedNavigator.Buttons.EndEdit.Visible = false;
            this.gctrReport.EmbeddedNavigator.Buttons.Remove.Visible = false;
            gridLevelNode1.LevelTemplate = this.gvBalance;
            gridLevelNode2.LevelTemplate = this.gvDetail;
            gridLevelNode2.RelationName = "Level2";
            gridLevelNode1.Nodes.AddRange(new DevExpress.XtraGrid.GridLevelNode[] {
            gridLevelNode2});
            gridLevelNode1.RelationName = "Level1";
            this.gctrReport.LevelTree.Nodes.AddRange(new DevExpress.XtraGrid.GridLevelNode[] {
            gridLevelNode1});
            this.gctrReport.MainView = this.gvSummary;
            this.gctrReport.Name = "gctrReport";
            this.gctrReport.UseEmbeddedNavigator = true;
            this.gctrReport.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvSummary,
            this.gvDetail,
            this.gridView1,
            this.gvBalance});
            // 
            // gvSummary
            // 
            this.gvSummary.Appearance.ColumnFilterButton.BackColor = ((System.Drawing.Color)(resources.GetObject("gvSummary.Appearance.ColumnFilterButton.BackColor")));
            this.gvSummary.Appearance.ColumnFilterButton.BorderColor = ((System.Drawing.Color)(resources.GetObject("gvSummary.Appearance.ColumnFilterButton.BorderColor")));
            this.gvSummary.Appearance.ColumnFilterButton.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvSummary.Appearance.ColumnFilterButton.ForeColor")));
            this.gvSummary.Appearance.ColumnFilterButton.Options.UseBackColor = true;
            this.gvSummary.Appearance.ColumnFilterButton.Options.UseBorderColor = true;
            this.gvSummary.Appearance.ColumnFilterButton.Options.UseForeColor = true;
            this.gvSummary.Appearance.ColumnFilterButtonActive.BackColor = ((System.Drawing.Color)(resources.GetObject("gvSummary.Appearance.ColumnFilterButtonActive.BackColor")));
            this.gvSummary.Appearance.ColumnFilterButtonActive.BorderColor = ((System.Drawing.Color)(resources.GetObject("gvSummary.Appearance.ColumnFilterButtonActive.BorderColor")));
            this.gvSummary.Appearance.ColumnFilterButtonActive.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvSummary.Appearance.ColumnFilterButtonActive.ForeColor")));
            this.gvSummary.Appearance.ColumnFilterButtonActive.Options.UseBackColor = true;
            this.gvSummary.Appearance.ColumnFilterButtonActive.Options.UseBorderColor = true;
            this.gvSummary.Appearance.ColumnFilterButtonActive.Options.UseForeColor = true;
            this.gvSummary.Appearance.Empty.BackColor = ((System.Drawing.Color)(resources.GetObject("gvSummary.Appearance.Empty.BackColor")));
            this.gvSummary.Appearance.Empty.BackColor2 = ((System.Drawing.Color)(resources.GetObject("gvSummary.Appearance.Empty.BackColor2")));
            this.gvSummary.Appearance.Empty.Options.UseBackColor = true;
            this.gvSummary.Appearance.EvenRow.BackColor = ((System.Drawing.Color)(resources.GetObject("gvSummary.Appearance.EvenRow.BackColor")));
            this.gvSummary.Appearance.EvenRow.BorderColor = ((System.Drawing.Color)(resources.GetObject("gvSummary.Appearance.EvenRow.BorderColor")));
            this.gvSummary.Appearance.EvenRow.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvSummary.Appearance.EvenRow.ForeColor")));
            this.gvSummary.Appearance.EvenRow.Options.UseBackColor = true;
            this.gvSummary.Appearance.EvenRow.Options.UseBorderColor = true;
            this.gvSummary.Appearance.EvenRow.Options.UseForeColor = true;
            this.gvSummary.Appearance.FilterCloseButton.BackColor = ((System.Drawing.Color)(resources.GetObject("gvSummary.Appearance.FilterCloseButton.BackColor")));
            this.gvSummary.Appearance.FilterCloseButton.BorderColor = ((System.Drawing.Color)(resources.GetObject("gvSummary.Appearance.FilterCloseButton.BorderColor")));
            this.gvSummary.Appearance.FilterCloseButton.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvSummary.Appearance.FilterCloseButton.ForeColor")));
            this.gvSummary.Appearance.FilterCloseButton.Options.UseBackColor = true;
            this.gvSummary.Appearance.FilterCloseButton.Options.UseBorderColor = true;
            this.gvSummary.Appearance.FilterCloseButton.Options.UseForeColor = true;
            this.gvSummary.Appearance.FilterPanel.BackColor = ((System.Drawing.Color)(resources.GetObject("gvSummary.Appearance.FilterPanel.BackColor")));
            this.gvSummary.Appearance.FilterPanel.BackColor2 = ((System.Drawing.Color)(resources.GetObject("gvSummary.Appearance.FilterPanel.BackColor2")));
            this.gvSummary.Appearance.FilterPanel.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvSummary.Appearance.FilterPanel.ForeColor")));
            this.gvSummary.Appearance.FilterPanel.Options.UseBackColor = true;
            this.gvSummary.Appearance.FilterPanel.Options.UseForeColor = true;
            this.gvSummary.Appearance.FixedLine.BackColor = ((System.Drawing.Color)(resources.GetObject("gvSummary.Appearance.FixedLine.BackColor")));
            this.gvSummary.Appearance.FixedLine.Options.UseBackColor = true;
            this.gvSummary.Appearance.FocusedCell.BackColor = ((System.Drawing.Color)(resources.GetObject("gvSummary.Appearance.FocusedCell.BackColor")));
            this.gvSummary.Appearance.FocusedCell.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvSummary.Appearance.FocusedCell.ForeColor")));
            this.gvSummary.Appearance.FocusedCell.Options.UseBackColor = true;
            this.gvSummary.Appearance.FocusedCell.Options.UseForeColor = true;
            this.gvSummary.Appearance.FocusedRow.BackColor = ((System.Drawing.Color)(resources.GetObject("gvSummary.Appearance.FocusedRow.BackColor")));
            this.gvSummary.Appearance.FocusedRow.BorderColor = ((System.Drawing.Color)(resources.GetObject("gvSummary.Appearance.FocusedRow.BorderColor")));
            this.gvSummary.Appearance.FocusedRow.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvSummary.Appearance.FocusedRow.ForeColor")));
            this.gvSummary.Appearance.FocusedRow.Options.UseBackColor = true;
            this.gvSummary.Appearance.FocusedRow.Options.UseBorderColor = true;
            this.gvSummary.Appearance.FocusedRow.Options.UseForeColor = true;
            this.gvSummary.Appearance.FooterPanel.BackColor = ((System.Drawing.Color)(resources.GetObject("gvSummary.Appearance.FooterPanel.BackColor")));
            this.gvSummary.Appearance.FooterPanel.BorderColor = ((System.Drawing.Color)(resources.GetObject("gvSummary.Appearance.FooterPanel.BorderColor")));
            this.gvSummary.Appearance.FooterPanel.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvSummary.Appearance.FooterPanel.ForeColor")));
            this.gvSummary.Appearance.FooterPanel.Options.UseBackColor = true;
            this.gvSummary.Appearance.FooterPanel.Options.UseBorderColor = true;
            this.gvSummary.Appearance.FooterPanel.Options.UseForeColor = true;
            this.gvSummary.Appearance.GroupButton.BackColor = ((System.Drawing.Color)(resources.GetObject("gvSummary.Appearance.GroupButton.BackColor")));
            this.gvSummary.Appearance.GroupButton.BorderColor = ((System.Drawing.Color)(resources.GetObject("gvSummary.Appearance.GroupButton.BorderColor")));
            this.gvSummary.Appearance.GroupButton.Options.UseBackColor = true;
            this.gvSummary.Appearance.GroupButton.Options.UseBorderColor = true;
            this.gvSummary.Appearance.GroupFooter.BackColor = ((System.Drawing.Color)(resources.GetObject("gvSummary.Appearance.GroupFooter.BackColor")));
            this.gvSummary.Appearance.GroupFooter.BorderColor = ((System.Drawing.Color)(resources.GetObject("gvSummary.Appearance.GroupFooter.BorderColor")));
            this.gvSummary.Appearance.GroupFooter.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvSummary.Appearance.GroupFooter.ForeColor")));
            this.gvSummary.Appearance.GroupFooter.Options.UseBackColor = true;
            this.gvSummary.Appearance.GroupFooter.Options.UseBorderColor = true;
            this.gvSummary.Appearance.GroupFooter.Options.UseForeColor = true;
            this.gvSummary.Appearance.GroupPanel.BackColor = ((System.Drawing.Color)(resources.GetObject("gvSummary.Appearance.GroupPanel.BackColor")));
            this.gvSummary.Appearance.GroupPanel.BackColor2 = ((System.Drawing.Color)(resources.GetObject("gvSummary.Appearance.GroupPanel.BackColor2")));
            this.gvSummary.Appearance.GroupPanel.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvSummary.Appearance.GroupPanel.ForeColor")));
            this.gvSummary.Appearance.GroupPanel.Options.UseBackColor = true;
            this.gvSummary.Appearance.GroupPanel.Options.UseForeColor = true;
            this.gvSummary.Appearance.GroupRow.BackColor = ((System.Drawing.Color)(resources.GetObject("gvSummary.Appearance.GroupRow.BackColor")));
            this.gvSummary.Appearance.GroupRow.BorderColor = ((System.Drawing.Color)(resources.GetObject("gvSummary.Appearance.GroupRow.BorderColor")));
            this.gvSummary.Appearance.GroupRow.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvSummary.Appearance.GroupRow.ForeColor")));
            this.gvSummary.Appearance.GroupRow.Options.UseBackColor = true;
            this.gvSummary.Appearance.GroupRow.Options.UseBorderColor = true;
            this.gvSummary.Appearance.GroupRow.Options.UseForeColor = true;
            this.gvSummary.Appearance.HeaderPanel.BackColor = ((System.Drawing.Color)(resources.GetObject("gvSummary.Appearance.HeaderPanel.BackColor")));
            this.gvSummary.Appearance.HeaderPanel.BorderColor = ((System.Drawing.Color)(resources.GetObject("gvSummary.Appearance.HeaderPanel.BorderColor")));
            this.gvSummary.Appearance.HeaderPanel.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvSummary.Appearance.HeaderPanel.ForeColor")));
            this.gvSummary.Appearance.HeaderPanel.Options.UseBackColor = true;
            this.gvSummary.Appearance.HeaderPanel.Options.UseBorderColor = true;
            this.gvSummary.Appearance.HeaderPanel.Options.UseForeColor = true;
            this.gvSummary.Appearance.HideSelectionRow.BackColor = ((System.Drawing.Color)(resources.GetObject("gvSummary.Appearance.HideSelectionRow.BackColor")));
            this.gvSummary.Appearance.HideSelectionRow.BorderColor = ((System.Drawing.Color)(resources.GetObject("gvSummary.Appearance.HideSelectionRow.BorderColor")));
            this.gvSummary.Appearance.HideSelectionRow.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvSummary.Appearance.HideSelectionRow.ForeColor")));
            this.gvSummary.Appearance.HideSelectionRow.Options.UseBackColor = true;
            this.gvSummary.Appearance.HideSelectionRow.Options.UseBorderColor = true;
            this.gvSummary.Appearance.HideSelectionRow.Options.UseForeColor = true;
            this.gvSummary.Appearance.HorzLine.BackColor = ((System.Drawing.Color)(resources.GetObject("gvSummary.Appearance.HorzLine.BackColor")));
            this.gvSummary.Appearance.HorzLine.Options.UseBackColor = true;
            this.gvSummary.Appearance.OddRow.BackColor = ((System.Drawing.Color)(resources.GetObject("gvSummary.Appearance.OddRow.BackColor")));
            this.gvSummary.Appearance.OddRow.BorderColor = ((System.Drawing.Color)(resources.GetObject("gvSummary.Appearance.OddRow.BorderColor")));
            this.gvSummary.Appearance.OddRow.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvSummary.Appearance.OddRow.ForeColor")));
            this.gvSummary.Appearance.OddRow.Options.UseBackColor = true;
            this.gvSummary.Appearance.OddRow.Options.UseBorderColor = true;
            this.gvSummary.Appearance.OddRow.Options.UseForeColor = true;
            this.gvSummary.Appearance.Preview.Font = ((System.Drawing.Font)(resources.GetObject("gvSummary.Appearance.Preview.Font")));
            this.gvSummary.Appearance.Preview.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvSummary.Appearance.Preview.ForeColor")));
            this.gvSummary.Appearance.Preview.Options.UseFont = true;
            this.gvSummary.Appearance.Preview.Options.UseForeColor = true;
            this.gvSummary.Appearance.Row.BackColor = ((System.Drawing.Color)(resources.GetObject("gvSummary.Appearance.Row.BackColor")));
            this.gvSummary.Appearance.Row.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvSummary.Appearance.Row.ForeColor")));
            this.gvSummary.Appearance.Row.Options.UseBackColor = true;
            this.gvSummary.Appearance.Row.Options.UseForeColor = true;
            this.gvSummary.Appearance.RowSeparator.BackColor = ((System.Drawing.Color)(resources.GetObject("gvSummary.Appearance.RowSeparator.BackColor")));
            this.gvSummary.Appearance.RowSeparator.BackColor2 = ((System.Drawing.Color)(resources.GetObject("gvSummary.Appearance.RowSeparator.BackColor2")));
            this.gvSummary.Appearance.RowSeparator.Options.UseBackColor = true;
            this.gvSummary.Appearance.SelectedRow.BackColor = ((System.Drawing.Color)(resources.GetObject("gvSummary.Appearance.SelectedRow.BackColor")));
            this.gvSummary.Appearance.SelectedRow.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvSummary.Appearance.SelectedRow.ForeColor")));
            this.gvSummary.Appearance.SelectedRow.Options.UseBackColor = true;
            this.gvSummary.Appearance.SelectedRow.Options.UseForeColor = true;
            this.gvSummary.Appearance.TopNewRow.BackColor = ((System.Drawing.Color)(resources.GetObject("gvSummary.Appearance.TopNewRow.BackColor")));
            this.gvSummary.Appearance.TopNewRow.Options.UseBackColor = true;
            this.gvSummary.Appearance.VertLine.BackColor = ((System.Drawing.Color)(resources.GetObject("gvSummary.Appearance.VertLine.BackColor")));
            this.gvSummary.Appearance.VertLine.Options.UseBackColor = true;
            this.gvSummary.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colDebtorCode,
            this.colCompanyName,
            this.colDebtorAgent,
            this.colDebtorType,
            this.colPhone1,
            this.colDesc2,
            this.colRegisterNo,
            this.colNatureOfBusiness,
            this.colWebURL,
            this.colEmailAddress,
            this.colAreaCode,
            this.colDisplayTerm0,
            this.colCreditLimit,
            this.colOverdueLimit,
            this.colCurrencyCode,
            this.colLocalCurrencyCode,
            this.colCurrencySymbol,
            this.colLocalCurrencySymbol,
            this.colIsGroupCompany,
            this.colLocalCurrencyRate,
            this.colBalanceBFGainLoss,
            this.colBalanceBF,
            this.colLocalBalanceBF,
            this.colCurrentBalance,
            this.colLocalCurrentBalance,
            this.colBalanceCF,
            this.colLocalBalanceCF,
            this.colCurrentBalanceGainLoss,
            this.colAttention});
            this.gvSummary.GridControl = this.gctrReport;
            this.gvSummary.Name = "gvSummary";
            this.gvSummary.OptionsBehavior.AllowIncrementalSearch = true;
            this.gvSummary.OptionsBehavior.Editable = false;
            this.gvSummary.OptionsDetail.AllowZoomDetail = false;
            this.gvSummary.OptionsDetail.ShowDetailTabs = false;
            this.gvSummary.OptionsPrint.ExpandAllDetails = true;
            this.gvSummary.OptionsPrint.PrintDetails = true;
            this.gvSummary.OptionsView.EnableAppearanceEvenRow = true;
            this.gvSummary.OptionsView.EnableAppearanceOddRow = true;
            this.gvSummary.OptionsView.ShowFooter = true;
            this.gvSummary.Layout += new System.EventHandler(this.gvReport_Layout);
            // 
            // colDebtorCode
            // 
            resources.ApplyResources(this.colDebtorCode, "colDebtorCode");
            this.colDebtorCode.FieldName = "DebtorCode";
            this.colDebtorCode.Name = "colDebtorCode";
            // 
            // colCompanyName
            // 
            resources.ApplyResources(this.colCompanyName, "colCompanyName");
            this.colCompanyName.FieldName = "CompanyName";
            this.colCompanyName.Name = "colCompanyName";
            // 
            // colDebtorAgent
            // 
            resources.ApplyResources(this.colDebtorAgent, "colDebtorAgent");
            this.colDebtorAgent.FieldName = "SalesAgent";
            this.colDebtorAgent.Name = "colDebtorAgent";
            // 
            // colDebtorType
            // 
            resources.ApplyResources(this.colDebtorType, "colDebtorType");
            this.colDebtorType.FieldName = "DebtorType";
            this.colDebtorType.Name = "colDebtorType";
            // 
            // colPhone1
            // 
            resources.ApplyResources(this.colPhone1, "colPhone1");
            this.colPhone1.FieldName = "Phone1";
            this.colPhone1.Name = "colPhone1";
            // 
            // colDesc2
            // 
            resources.ApplyResources(this.colDesc2, "colDesc2");
            this.colDesc2.FieldName = "Desc2";
            this.colDesc2.Name = "colDesc2";
            // 
            // colRegisterNo
            // 
            resources.ApplyResources(this.colRegisterNo, "colRegisterNo");
            this.colRegisterNo.FieldName = "RegisterNo";
            this.colRegisterNo.Name = "colRegisterNo";
            // 
            // colNatureOfBusiness
            // 
            resources.ApplyResources(this.colNatureOfBusiness, "colNatureOfBusiness");
            this.colNatureOfBusiness.FieldName = "NatureOfBusiness";
            this.colNatureOfBusiness.Name = "colNatureOfBusiness";
            // 
            // colWebURL
            // 
            resources.ApplyResources(this.colWebURL, "colWebURL");
            this.colWebURL.FieldName = "WebURL";
            this.colWebURL.Name = "colWebURL";
            // 
            // colEmailAddress
            // 
            resources.ApplyResources(this.colEmailAddress, "colEmailAddress");
            this.colEmailAddress.FieldName = "EmailAddress";
            this.colEmailAddress.Name = "colEmailAddress";
            // 
            // colAreaCode
            // 
            resources.ApplyResources(this.colAreaCode, "colAreaCode");
            this.colAreaCode.FieldName = "AreaCode";
            this.colAreaCode.Name = "colAreaCode";
            // 
            // colDisplayTerm0
            // 
            resources.ApplyResources(this.colDisplayTerm0, "colDisplayTerm0");
            this.colDisplayTerm0.FieldName = "DisplayTerm";
            this.colDisplayTerm0.Name = "colDisplayTerm0";
            // 
            // colCreditLimit
            // 
            resources.ApplyResources(this.colCreditLimit, "colCreditLimit");
            this.colCreditLimit.FieldName = "CreditLimit";
            this.colCreditLimit.Name = "colCreditLimit";
            // 
            // colOverdueLimit
            // 
            resources.ApplyResources(this.colOverdueLimit, "colOverdueLimit");
            this.colOverdueLimit.FieldName = "OverdueLimit";
            this.colOverdueLimit.Name = "colOverdueLimit";
            // 
            // colCurrencyCode
            // 
            resources.ApplyResources(this.colCurrencyCode, "colCurrencyCode");
            this.colCurrencyCode.FieldName = "CurrencyCode";
            this.colCurrencyCode.Name = "colCurrencyCode";
            // 
            // colLocalCurrencyCode
            // 
            resources.ApplyResources(this.colLocalCurrencyCode, "colLocalCurrencyCode");
            this.colLocalCurrencyCode.FieldName = "LocalCurrencyCode";
            this.colLocalCurrencyCode.Name = "colLocalCurrencyCode";
            // 
            // colCurrencySymbol
            // 
            resources.ApplyResources(this.colCurrencySymbol, "colCurrencySymbol");
            this.colCurrencySymbol.FieldName = "CurrencySymbol";
            this.colCurrencySymbol.Name = "colCurrencySymbol";
            // 
            // colLocalCurrencySymbol
            // 
            resources.ApplyResources(this.colLocalCurrencySymbol, "colLocalCurrencySymbol");
            this.colLocalCurrencySymbol.FieldName = "LocalCurrencySymbol";
            this.colLocalCurrencySymbol.Name = "colLocalCurrencySymbol";
            // 
            // colIsGroupCompany
            // 
            resources.ApplyResources(this.colIsGroupCompany, "colIsGroupCompany");
            this.colIsGroupCompany.FieldName = "IsGroupCompany";
            this.colIsGroupCompany.Name = "colIsGroupCompany";
            // 
            // colLocalCurrencyRate
            // 
            resources.ApplyResources(this.colLocalCurrencyRate, "colLocalCurrencyRate");
            this.colLocalCurrencyRate.FieldName = "LocalCurrencyRate";
            this.colLocalCurrencyRate.Name = "colLocalCurrencyRate";
            // 
            // colBalanceBFGainLoss
            // 
            resources.ApplyResources(this.colBalanceBFGainLoss, "colBalanceBFGainLoss");
            this.colBalanceBFGainLoss.FieldName = "TotalBFGainLoss";
            this.colBalanceBFGainLoss.Name = "colBalanceBFGainLoss";
            // 
            // colBalanceBF
            // 
            resources.ApplyResources(this.colBalanceBF, "colBalanceBF");
            this.colBalanceBF.FieldName = "BalanceBF";
            this.colBalanceBF.Name = "colBalanceBF";
            // 
            // colLocalBalanceBF
            // 
            resources.ApplyResources(this.colLocalBalanceBF, "colLocalBalanceBF");
            this.colLocalBalanceBF.FieldName = "LocalBalanceBF";
            this.colLocalBalanceBF.Name = "colLocalBalanceBF";
            // 
            // colCurrentBalance
            // 
            resources.ApplyResources(this.colCurrentBalance, "colCurrentBalance");
            this.colCurrentBalance.FieldName = "CurrentBalance";
            this.colCurrentBalance.Name = "colCurrentBalance";
            // 
            // colLocalCurrentBalance
            // 
            resources.ApplyResources(this.colLocalCurrentBalance, "colLocalCurrentBalance");
            this.colLocalCurrentBalance.FieldName = "LocalCurrentBalance";
            this.colLocalCurrentBalance.Name = "colLocalCurrentBalance";
            // 
            // colBalanceCF
            // 
            resources.ApplyResources(this.colBalanceCF, "colBalanceCF");
            this.colBalanceCF.FieldName = "BalanceCF";
            this.colBalanceCF.Name = "colBalanceCF";
            // 
            // colLocalBalanceCF
            // 
            resources.ApplyResources(this.colLocalBalanceCF, "colLocalBalanceCF");
            this.colLocalBalanceCF.FieldName = "LocalBalanceCF";
            this.colLocalBalanceCF.Name = "colLocalBalanceCF";
            // 
            // colCurrentBalanceGainLoss
            // 
            resources.ApplyResources(this.colCurrentBalanceGainLoss, "colCurrentBalanceGainLoss");
            this.colCurrentBalanceGainLoss.FieldName = "TotalCurrentBalanceGainLoss";
            this.colCurrentBalanceGainLoss.Name = "colCurrentBalanceGainLoss";
            // 
            // colAttention
            // 
            resources.ApplyResources(this.colAttention, "colAttention");
            this.colAttention.FieldName = "Attention";
            this.colAttention.Name = "colAttention";
            // 
            // gvDetail
            // 
            this.gvDetail.Appearance.ColumnFilterButton.BackColor = ((System.Drawing.Color)(resources.GetObject("gvDetail.Appearance.ColumnFilterButton.BackColor")));
            this.gvDetail.Appearance.ColumnFilterButton.BorderColor = ((System.Drawing.Color)(resources.GetObject("gvDetail.Appearance.ColumnFilterButton.BorderColor")));
            this.gvDetail.Appearance.ColumnFilterButton.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvDetail.Appearance.ColumnFilterButton.ForeColor")));
            this.gvDetail.Appearance.ColumnFilterButton.Options.UseBackColor = true;
            this.gvDetail.Appearance.ColumnFilterButton.Options.UseBorderColor = true;
            this.gvDetail.Appearance.ColumnFilterButton.Options.UseForeColor = true;
            this.gvDetail.Appearance.ColumnFilterButtonActive.BackColor = ((System.Drawing.Color)(resources.GetObject("gvDetail.Appearance.ColumnFilterButtonActive.BackColor")));
            this.gvDetail.Appearance.ColumnFilterButtonActive.BorderColor = ((System.Drawing.Color)(resources.GetObject("gvDetail.Appearance.ColumnFilterButtonActive.BorderColor")));
            this.gvDetail.Appearance.ColumnFilterButtonActive.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvDetail.Appearance.ColumnFilterButtonActive.ForeColor")));
            this.gvDetail.Appearance.ColumnFilterButtonActive.Options.UseBackColor = true;
            this.gvDetail.Appearance.ColumnFilterButtonActive.Options.UseBorderColor = true;
            this.gvDetail.Appearance.ColumnFilterButtonActive.Options.UseForeColor = true;
            this.gvDetail.Appearance.Empty.BackColor = ((System.Drawing.Color)(resources.GetObject("gvDetail.Appearance.Empty.BackColor")));
            this.gvDetail.Appearance.Empty.BackColor2 = ((System.Drawing.Color)(resources.GetObject("gvDetail.Appearance.Empty.BackColor2")));
            this.gvDetail.Appearance.Empty.Options.UseBackColor = true;
            this.gvDetail.Appearance.EvenRow.BackColor = ((System.Drawing.Color)(resources.GetObject("gvDetail.Appearance.EvenRow.BackColor")));
            this.gvDetail.Appearance.EvenRow.BorderColor = ((System.Drawing.Color)(resources.GetObject("gvDetail.Appearance.EvenRow.BorderColor")));
            this.gvDetail.Appearance.EvenRow.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvDetail.Appearance.EvenRow.ForeColor")));
            this.gvDetail.Appearance.EvenRow.Options.UseBackColor = true;
            this.gvDetail.Appearance.EvenRow.Options.UseBorderColor = true;
            this.gvDetail.Appearance.EvenRow.Options.UseForeColor = true;
            this.gvDetail.Appearance.FilterCloseButton.BackColor = ((System.Drawing.Color)(resources.GetObject("gvDetail.Appearance.FilterCloseButton.BackColor")));
            this.gvDetail.Appearance.FilterCloseButton.BorderColor = ((System.Drawing.Color)(resources.GetObject("gvDetail.Appearance.FilterCloseButton.BorderColor")));
            this.gvDetail.Appearance.FilterCloseButton.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvDetail.Appearance.FilterCloseButton.ForeColor")));
            this.gvDetail.Appearance.FilterCloseButton.Options.UseBackColor = true;
            this.gvDetail.Appearance.FilterCloseButton.Options.UseBorderColor = true;
            this.gvDetail.Appearance.FilterCloseButton.Options.UseForeColor = true;
            this.gvDetail.Appearance.FilterPanel.BackColor = ((System.Drawing.Color)(resources.GetObject("gvDetail.Appearance.FilterPanel.BackColor")));
            this.gvDetail.Appearance.FilterPanel.BackColor2 = ((System.Drawing.Color)(resources.GetObject("gvDetail.Appearance.FilterPanel.BackColor2")));
            this.gvDetail.Appearance.FilterPanel.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvDetail.Appearance.FilterPanel.ForeColor")));
            this.gvDetail.Appearance.FilterPanel.Options.UseBackColor = true;
            this.gvDetail.Appearance.FilterPanel.Options.UseForeColor = true;
            this.gvDetail.Appearance.FixedLine.BackColor = ((System.Drawing.Color)(resources.GetObject("gvDetail.Appearance.FixedLine.BackColor")));
            this.gvDetail.Appearance.FixedLine.Options.UseBackColor = true;
            this.gvDetail.Appearance.FocusedCell.BackColor = ((System.Drawing.Color)(resources.GetObject("gvDetail.Appearance.FocusedCell.BackColor")));
            this.gvDetail.Appearance.FocusedCell.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvDetail.Appearance.FocusedCell.ForeColor")));
            this.gvDetail.Appearance.FocusedCell.Options.UseBackColor = true;
            this.gvDetail.Appearance.FocusedCell.Options.UseForeColor = true;
            this.gvDetail.Appearance.FocusedRow.BackColor = ((System.Drawing.Color)(resources.GetObject("gvDetail.Appearance.FocusedRow.BackColor")));
            this.gvDetail.Appearance.FocusedRow.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvDetail.Appearance.FocusedRow.ForeColor")));
            this.gvDetail.Appearance.FocusedRow.Options.UseBackColor = true;
            this.gvDetail.Appearance.FocusedRow.Options.UseForeColor = true;
            this.gvDetail.Appearance.FooterPanel.BackColor = ((System.Drawing.Color)(resources.GetObject("gvDetail.Appearance.FooterPanel.BackColor")));
            this.gvDetail.Appearance.FooterPanel.BorderColor = ((System.Drawing.Color)(resources.GetObject("gvDetail.Appearance.FooterPanel.BorderColor")));
            this.gvDetail.Appearance.FooterPanel.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvDetail.Appearance.FooterPanel.ForeColor")));
            this.gvDetail.Appearance.FooterPanel.Options.UseBackColor = true;
            this.gvDetail.Appearance.FooterPanel.Options.UseBorderColor = true;
            this.gvDetail.Appearance.FooterPanel.Options.UseForeColor = true;
            this.gvDetail.Appearance.GroupButton.BackColor = ((System.Drawing.Color)(resources.GetObject("gvDetail.Appearance.GroupButton.BackColor")));
            this.gvDetail.Appearance.GroupButton.BorderColor = ((System.Drawing.Color)(resources.GetObject("gvDetail.Appearance.GroupButton.BorderColor")));
            this.gvDetail.Appearance.GroupButton.Options.UseBackColor = true;
            this.gvDetail.Appearance.GroupButton.Options.UseBorderColor = true;
            this.gvDetail.Appearance.GroupFooter.BackColor = ((System.Drawing.Color)(resources.GetObject("gvDetail.Appearance.GroupFooter.BackColor")));
            this.gvDetail.Appearance.GroupFooter.BorderColor = ((System.Drawing.Color)(resources.GetObject("gvDetail.Appearance.GroupFooter.BorderColor")));
            this.gvDetail.Appearance.GroupFooter.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvDetail.Appearance.GroupFooter.ForeColor")));
            this.gvDetail.Appearance.GroupFooter.Options.UseBackColor = true;
            this.gvDetail.Appearance.GroupFooter.Options.UseBorderColor = true;
            this.gvDetail.Appearance.GroupFooter.Options.UseForeColor = true;
            this.gvDetail.Appearance.GroupPanel.BackColor = ((System.Drawing.Color)(resources.GetObject("gvDetail.Appearance.GroupPanel.BackColor")));
            this.gvDetail.Appearance.GroupPanel.BackColor2 = ((System.Drawing.Color)(resources.GetObject("gvDetail.Appearance.GroupPanel.BackColor2")));
            this.gvDetail.Appearance.GroupPanel.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvDetail.Appearance.GroupPanel.ForeColor")));
            this.gvDetail.Appearance.GroupPanel.Options.UseBackColor = true;
            this.gvDetail.Appearance.GroupPanel.Options.UseForeColor = true;
            this.gvDetail.Appearance.GroupRow.BackColor = ((System.Drawing.Color)(resources.GetObject("gvDetail.Appearance.GroupRow.BackColor")));
            this.gvDetail.Appearance.GroupRow.BorderColor = ((System.Drawing.Color)(resources.GetObject("gvDetail.Appearance.GroupRow.BorderColor")));
            this.gvDetail.Appearance.GroupRow.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvDetail.Appearance.GroupRow.ForeColor")));
            this.gvDetail.Appearance.GroupRow.Options.UseBackColor = true;
            this.gvDetail.Appearance.GroupRow.Options.UseBorderColor = true;
            this.gvDetail.Appearance.GroupRow.Options.UseForeColor = true;
            this.gvDetail.Appearance.HeaderPanel.BackColor = ((System.Drawing.Color)(resources.GetObject("gvDetail.Appearance.HeaderPanel.BackColor")));
            this.gvDetail.Appearance.HeaderPanel.BorderColor = ((System.Drawing.Color)(resources.GetObject("gvDetail.Appearance.HeaderPanel.BorderColor")));
            this.gvDetail.Appearance.HeaderPanel.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvDetail.Appearance.HeaderPanel.ForeColor")));
            this.gvDetail.Appearance.HeaderPanel.Options.UseBackColor = true;
            this.gvDetail.Appearance.HeaderPanel.Options.UseBorderColor = true;
            this.gvDetail.Appearance.HeaderPanel.Options.UseForeColor = true;
            this.gvDetail.Appearance.HideSelectionRow.BackColor = ((System.Drawing.Color)(resources.GetObject("gvDetail.Appearance.HideSelectionRow.BackColor")));
            this.gvDetail.Appearance.HideSelectionRow.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvDetail.Appearance.HideSelectionRow.ForeColor")));
            this.gvDetail.Appearance.HideSelectionRow.Options.UseBackColor = true;
            this.gvDetail.Appearance.HideSelectionRow.Options.UseForeColor = true;
            this.gvDetail.Appearance.HorzLine.BackColor = ((System.Drawing.Color)(resources.GetObject("gvDetail.Appearance.HorzLine.BackColor")));
            this.gvDetail.Appearance.HorzLine.BorderColor = ((System.Drawing.Color)(resources.GetObject("gvDetail.Appearance.HorzLine.BorderColor")));
            this.gvDetail.Appearance.HorzLine.Options.UseBackColor = true;
            this.gvDetail.Appearance.HorzLine.Options.UseBorderColor = true;
            this.gvDetail.Appearance.OddRow.BackColor = ((System.Drawing.Color)(resources.GetObject("gvDetail.Appearance.OddRow.BackColor")));
            this.gvDetail.Appearance.OddRow.BorderColor = ((System.Drawing.Color)(resources.GetObject("gvDetail.Appearance.OddRow.BorderColor")));
            this.gvDetail.Appearance.OddRow.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvDetail.Appearance.OddRow.ForeColor")));
            this.gvDetail.Appearance.OddRow.Options.UseBackColor = true;
            this.gvDetail.Appearance.OddRow.Options.UseBorderColor = true;
            this.gvDetail.Appearance.OddRow.Options.UseForeColor = true;
            this.gvDetail.Appearance.Preview.BackColor = ((System.Drawing.Color)(resources.GetObject("gvDetail.Appearance.Preview.BackColor")));
            this.gvDetail.Appearance.Preview.Font = ((System.Drawing.Font)(resources.GetObject("gvDetail.Appearance.Preview.Font")));
            this.gvDetail.Appearance.Preview.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvDetail.Appearance.Preview.ForeColor")));
            this.gvDetail.Appearance.Preview.Options.UseBackColor = true;
            this.gvDetail.Appearance.Preview.Options.UseFont = true;
            this.gvDetail.Appearance.Preview.Options.UseForeColor = true;
            this.gvDetail.Appearance.Row.BackColor = ((System.Drawing.Color)(resources.GetObject("gvDetail.Appearance.Row.BackColor")));
            this.gvDetail.Appearance.Row.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvDetail.Appearance.Row.ForeColor")));
            this.gvDetail.Appearance.Row.Options.UseBackColor = true;
            this.gvDetail.Appearance.Row.Options.UseForeColor = true;
            this.gvDetail.Appearance.RowSeparator.BackColor = ((System.Drawing.Color)(resources.GetObject("gvDetail.Appearance.RowSeparator.BackColor")));
            this.gvDetail.Appearance.RowSeparator.BackColor2 = ((System.Drawing.Color)(resources.GetObject("gvDetail.Appearance.RowSeparator.BackColor2")));
            this.gvDetail.Appearance.RowSeparator.Options.UseBackColor = true;
            this.gvDetail.Appearance.SelectedRow.BackColor = ((System.Drawing.Color)(resources.GetObject("gvDetail.Appearance.SelectedRow.BackColor")));
            this.gvDetail.Appearance.SelectedRow.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvDetail.Appearance.SelectedRow.ForeColor")));
            this.gvDetail.Appearance.SelectedRow.Options.UseBackColor = true;
            this.gvDetail.Appearance.SelectedRow.Options.UseForeColor = true;
            this.gvDetail.Appearance.TopNewRow.BackColor = ((System.Drawing.Color)(resources.GetObject("gvDetail.Appearance.TopNewRow.BackColor")));
            this.gvDetail.Appearance.TopNewRow.Options.UseBackColor = true;
            this.gvDetail.Appearance.VertLine.BackColor = ((System.Drawing.Color)(resources.GetObject("gvDetail.Appearance.VertLine.BackColor")));
            this.gvDetail.Appearance.VertLine.BorderColor = ((System.Drawing.Color)(resources.GetObject("gvDetail.Appearance.VertLine.BorderColor")));
            this.gvDetail.Appearance.VertLine.Options.UseBackColor = true;
            this.gvDetail.Appearance.VertLine.Options.UseBorderColor = true;
            this.gvDetail.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colDocKey2,
            this.colDocNo2,
            this.colDebtorCode2,
            this.colDescription2,
            this.colDocDate2,
            this.colDocType2,
            this.colKnockOffDocKey,
            this.colKnockOffDocType,
            this.colCurrencyCode2,
            this.colCurrencySymbol2,
            this.colLocalCurrencyCode2,
            this.colLocalCurrencySymbol2,
            this.colLocalCurrencyRate2,
            this.colAmount2,
            this.colLocalAmount2});
            this.gvDetail.GridControl = this.gctrReport;
            this.gvDetail.Name = "gvDetail";
            this.gvDetail.OptionsBehavior.Editable = false;
            this.gvDetail.OptionsDetail.AllowZoomDetail = false;
            this.gvDetail.OptionsDetail.ShowDetailTabs = false;
            this.gvDetail.OptionsPrint.ExpandAllDetails = true;
            this.gvDetail.OptionsPrint.PrintDetails = true;
            this.gvDetail.OptionsView.EnableAppearanceEvenRow = true;
            this.gvDetail.OptionsView.EnableAppearanceOddRow = true;
            this.gvDetail.OptionsView.ShowGroupPanel = false;
            this.gvDetail.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.gvDetail_FocusedRowChanged);
            this.gvDetail.DoubleClick += new System.EventHandler(this.gvDetail_DoubleClick);
            // 
            // colDocKey2
            // 
            resources.ApplyResources(this.colDocKey2, "colDocKey2");
            this.colDocKey2.FieldName = "DocKey";
            this.colDocKey2.Name = "colDocKey2";
            // 
            // colDocNo2
            // 
            resources.ApplyResources(this.colDocNo2, "colDocNo2");
            this.colDocNo2.FieldName = "DocNo";
            this.colDocNo2.Name = "colDocNo2";
            // 
            // colDebtorCode2
            // 
            resources.ApplyResources(this.colDebtorCode2, "colDebtorCode2");
            this.colDebtorCode2.FieldName = "DebtorCode";
            this.colDebtorCode2.Name = "colDebtorCode2";
            // 
            // colDescription2
            // 
            resources.ApplyResources(this.colDescription2, "colDescription2");
            this.colDescription2.FieldName = "Description";
            this.colDescription2.Name = "colDescription2";
            // 
            // colDocDate2
            // 
            resources.ApplyResources(this.colDocDate2, "colDocDate2");
            this.colDocDate2.FieldName = "DocDate";
            this.colDocDate2.Name = "colDocDate2";
            // 
            // colDocType2
            // 
            resources.ApplyResources(this.colDocType2, "colDocType2");
            this.colDocType2.FieldName = "DocType";
            this.colDocType2.Name = "colDocType2";
            // 
            // colKnockOffDocKey
            // 
            resources.ApplyResources(this.colKnockOffDocKey, "colKnockOffDocKey");
            this.colKnockOffDocKey.FieldName = "KnockOffDocKey";
            this.colKnockOffDocKey.Name = "colKnockOffDocKey";
            // 
            // colKnockOffDocType
            // 
            resources.ApplyResources(this.colKnockOffDocType, "colKnockOffDocType");
            this.colKnockOffDocType.FieldName = "KnockOffDocType";
            this.colKnockOffDocType.Name = "colKnockOffDocType";
            // 
            // colCurrencyCode2
            // 
            resources.ApplyResources(this.colCurrencyCode2, "colCurrencyCode2");
            this.colCurrencyCode2.FieldName = "CurrencyCode";
            this.colCurrencyCode2.Name = "colCurrencyCode2";
            // 
            // colCurrencySymbol2
            // 
            resources.ApplyResources(this.colCurrencySymbol2, "colCurrencySymbol2");
            this.colCurrencySymbol2.FieldName = "CurrencySymbol";
            this.colCurrencySymbol2.Name = "colCurrencySymbol2";
            // 
            // colLocalCurrencyCode2
            // 
            resources.ApplyResources(this.colLocalCurrencyCode2, "colLocalCurrencyCode2");
            this.colLocalCurrencyCode2.FieldName = "LocalCurrencyCode";
            this.colLocalCurrencyCode2.Name = "colLocalCurrencyCode2";
            // 
            // colLocalCurrencySymbol2
            // 
            resources.ApplyResources(this.colLocalCurrencySymbol2, "colLocalCurrencySymbol2");
            this.colLocalCurrencySymbol2.FieldName = "LocalCurrencySymbol";
            this.colLocalCurrencySymbol2.Name = "colLocalCurrencySymbol2";
            // 
            // colLocalCurrencyRate2
            // 
            resources.ApplyResources(this.colLocalCurrencyRate2, "colLocalCurrencyRate2");
            this.colLocalCurrencyRate2.FieldName = "LocalCurrencyRate";
            this.colLocalCurrencyRate2.Name = "colLocalCurrencyRate2";
            // 
            // colAmount2
            // 
            resources.ApplyResources(this.colAmount2, "colAmount2");
            this.colAmount2.FieldName = "Amount";
            this.colAmount2.Name = "colAmount2";
            // 
            // colLocalAmount2
            // 
            resources.ApplyResources(this.colLocalAmount2, "colLocalAmount2");
            this.colLocalAmount2.FieldName = "LocalAmount";
            this.colLocalAmount2.Name = "colLocalAmount2";
            // 
            // gridView1
            // 
            this.gridView1.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gridColumn1});
            this.gridView1.GridControl = this.gctrReport;
            this.gridView1.Name = "gridView1";
            // 
            // gridColumn1
            // 
            resources.ApplyResources(this.gridColumn1, "gridColumn1");
            this.gridColumn1.FieldName = "DocNo";
            this.gridColumn1.Name = "gridColumn1";
            // 
            // pnAdvancedCriteria
            // 
            this.pnAdvancedCriteria.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnAdvancedCriteria.Controls.Add(this.gbReport);
            this.pnAdvancedCriteria.Controls.Add(this.gbOther);
            this.pnAdvancedCriteria.Controls.Add(this.gbFilter);
            resources.ApplyResources(this.pnAdvancedCriteria, "pnAdvancedCriteria");
            this.pnAdvancedCriteria.Name = "pnAdvancedCriteria";
            // 
            // gbReport
            // 
            this.gbReport.Controls.Add(this.cbGroupBy);
            this.gbReport.Controls.Add(this.lblGroupBy);
            this.gbReport.Controls.Add(this.chkedtShowCriteria);
            this.gbReport.Controls.Add(this.cbDetailSorting);
            this.gbReport.Controls.Add(this.cbSortBy);
            this.gbReport.Controls.Add(this.label9);
            this.gbReport.Controls.Add(this.label7);
            resources.ApplyResources(this.gbReport, "gbReport");
            this.gbReport.Name = "gbReport";
            // 
            // cbGroupBy
            // 
            resources.ApplyResources(this.cbGroupBy, "cbGroupBy");
            this.cbGroupBy.Name = "cbGroupBy";
            this.cbGroupBy.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cbGroupBy.Properties.Buttons"))))});
            this.cbGroupBy.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            // 
            // lblGroupBy
            // 
            resources.ApplyResources(this.lblGroupBy, "lblGroupBy");
            this.lblGroupBy.Name = "lblGroupBy";
            // 
            // chkedtShowCriteria
            // 
            resources.ApplyResources(this.chkedtShowCriteria, "chkedtShowCriteria");
            this.chkedtShowCriteria.Name = "chkedtShowCriteria";
            this.chkedtShowCriteria.Properties.Caption = resources.GetString("chkedtShowCriteria.Properties.Caption");
            // 
            // cbDetailSorting
            // 
            resources.ApplyResources(this.cbDetailSorting, "cbDetailSorting");
            this.cbDetailSorting.Name = "cbDetailSorting";
            this.cbDetailSorting.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cbDetailSorting.Properties.Buttons"))))});
            this.cbDetailSorting.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cbDetailSorting.SelectedIndexChanged += new System.EventHandler(this.cbDetailSorting_SelectedIndexChanged);
            // 
            // cbSortBy
            // 
            resources.ApplyResources(this.cbSortBy, "cbSortBy");
            this.cbSortBy.Name = "cbSortBy";
            this.cbSortBy.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cbSortBy.Properties.Buttons"))))});
            this.cbSortBy.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cbSortBy.SelectedIndexChanged += new System.EventHandler(this.cbSortBy_SelectedIndexChanged);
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
            this.gbOther.Controls.Add(this.pnOtherBottom);
            this.gbOther.Controls.Add(this.chkedtShowGroupCompany);
            this.gbOther.Controls.Add(this.chkedtShowSubCompany);
            this.gbOther.Controls.Add(this.chkedtZeroBalance);
            resources.ApplyResources(this.gbOther, "gbOther");
            this.gbOther.Name = "gbOther";
            // 
            // pnOtherBottom
            // 
            this.pnOtherBottom.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnOtherBottom.Controls.Add(this.chkedtDebtorCurrency);
            this.pnOtherBottom.Controls.Add(this.chkedtLocalCurrencyByDoc);
            this.pnOtherBottom.Controls.Add(this.chkedtLocalCurrencyByUserDefine);
            this.pnOtherBottom.Controls.Add(this.ucLocalCurrency1);
            resources.ApplyResources(this.pnOtherBottom, "pnOtherBottom");
            this.pnOtherBottom.Name = "pnOtherBottom";
            // 
            // chkedtDebtorCurrency
            // 
            resources.ApplyResources(this.chkedtDebtorCurrency, "chkedtDebtorCurrency");
            this.chkedtDebtorCurrency.Name = "chkedtDebtorCurrency";
            this.chkedtDebtorCurrency.Properties.Caption = resources.GetString("chkedtDebtorCurrency.Properties.Caption");
            this.chkedtDebtorCurrency.Properties.RadioGroupIndex = 0;
            this.chkedtDebtorCurrency.TabStop = false;
            // 
            // chkedtLocalCurrencyByDoc
            // 
            resources.ApplyResources(this.chkedtLocalCurrencyByDoc, "chkedtLocalCurrencyByDoc");
            this.chkedtLocalCurrencyByDoc.Name = "chkedtLocalCurrencyByDoc";
            this.chkedtLocalCurrencyByDoc.Properties.Caption = resources.GetString("chkedtLocalCurrencyByDoc.Properties.Caption");
            this.chkedtLocalCurrencyByDoc.Properties.RadioGroupIndex = 0;
            this.chkedtLocalCurrencyByDoc.TabStop = false;
            // 
            // chkedtLocalCurrencyByUserDefine
            // 
            resources.ApplyResources(this.chkedtLocalCurrencyByUserDefine, "chkedtLocalCurrencyByUserDefine");
            this.chkedtLocalCurrencyByUserDefine.Name = "chkedtLocalCurrencyByUserDefine";
            this.chkedtLocalCurrencyByUserDefine.Properties.Caption = resources.GetString("chkedtLocalCurrencyByUserDefine.Properties.Caption");
            this.chkedtLocalCurrencyByUserDefine.Properties.RadioGroupIndex = 0;
            this.chkedtLocalCurrencyByUserDefine.TabStop = false;
            this.chkedtLocalCurrencyByUserDefine.CheckedChanged += new System.EventHandler(this.chkedtShowLocalCurrency_CheckedChanged);
            // 
            // ucLocalCurrency1
            // 
            this.ucLocalCurrency1.IsSaveSetting = true;
            resources.ApplyResources(this.ucLocalCurrency1, "ucLocalCurrency1");
            this.ucLocalCurrency1.Name = "ucLocalCurrency1";
            // 
            // chkedtShowGroupCompany
            // 
            resources.ApplyResources(this.chkedtShowGroupCompany, "chkedtShowGroupCompany");
            this.chkedtShowGroupCompany.Name = "chkedtShowGroupCompany";
            this.chkedtShowGroupCompany.Properties.Caption = resources.GetString("chkedtShowGroupCompany.Properties.Caption");
            this.chkedtShowGroupCompany.CheckedChanged += new System.EventHandler(this.chkedtShowGroupCompany_CheckedChanged);
            // 
            // chkedtShowSubCompany
            // 
            resources.ApplyResources(this.chkedtShowSubCompany, "chkedtShowSubCompany");
            this.chkedtShowSubCompany.Name = "chkedtShowSubCompany";
            this.chkedtShowSubCompany.Properties.Caption = resources.GetString("chkedtShowSubCompany.Properties.Caption");
            // 
            // chkedtZeroBalance
            // 
            resources.ApplyResources(this.chkedtZeroBalance, "chkedtZeroBalance");
            this.chkedtZeroBalance.Name = "chkedtZeroBalance";
            this.chkedtZeroBalance.Properties.Caption = resources.GetString("chkedtZeroBalance.Properties.Caption");
            // 
            // gbFilter
            // 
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
            resources.ApplyResources(this.gbFilter, "gbFilter");
            this.gbFilter.Name = "gbFilter";
            // 
            // dateEditTo
            // 
            resources.ApplyResources(this.dateEditTo, "dateEditTo");
            this.dateEditTo.Name = "dateEditTo";
            this.dateEditTo.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("dateEditTo.Properties.Buttons"))))});
            this.dateEditTo.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("dateEditTo.Properties.CalendarTimeProperties.Buttons"))))});
            // 
            // label8
            // 
            resources.ApplyResources(this.label8, "label8");
            this.label8.Name = "label8";
            // 
            // ucDebtorTypeSelector1
            // 
            resources.ApplyResources(this.ucDebtorTypeSelector1, "ucDebtorTypeSelector1");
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
            this.dateEditFrom.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("dateEditFrom.Properties.Buttons"))))});
            this.dateEditFrom.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("dateEditFrom.Properties.CalendarTimeProperties.Buttons"))))});
            // 
            // ucAreaSelector1
            // 
            resources.ApplyResources(this.ucAreaSelector1, "ucAreaSelector1");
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
            this.ucCurrencySelector1.Name = "ucCurrencySelector1";
            // 
            // sbtnInquiry
            // 
            resources.ApplyResources(this.sbtnInquiry, "sbtnInquiry");
            this.sbtnInquiry.Name = "sbtnInquiry";
            this.sbtnInquiry.Click += new System.EventHandler(this.sbtnInquiry_Click);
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
            this.tabResult.Controls.Add(this.gctrReport);
            this.tabResult.Name = "tabResult";
            resources.ApplyResources(this.tabResult, "tabResult");
            // 
            // tabCriteria
            // 
            this.tabCriteria.Controls.Add(this.memoEditCriteria);
            this.tabCriteria.Name = "tabCriteria";
            resources.ApplyResources(this.tabCriteria, "tabCriteria");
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
            // sbtnToggleOptions
            // 
            resources.ApplyResources(this.sbtnToggleOptions, "sbtnToggleOptions");
            this.sbtnToggleOptions.Name = "sbtnToggleOptions";
            this.sbtnToggleOptions.Click += new System.EventHandler(this.sbtnToggleOption_Click);
            // 
            // popupMenuReport
            // 
            this.popupMenuReport.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barbtnViewSourceDoc)});
            this.popupMenuReport.Manager = this.barManager1;
            this.popupMenuReport.Name = "popupMenuReport";
            // 
            // barbtnViewSourceDoc
            // 
            resources.ApplyResources(this.barbtnViewSourceDoc, "barbtnViewSourceDoc");
            this.barbtnViewSourceDoc.Id = 8;
            this.barbtnViewSourceDoc.Name = "barbtnViewSourceDoc";
            this.barbtnViewSourceDoc.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barbtnViewSourceDocument_ItemClick);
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
            this.barButtonItem5,
            this.barbtnViewSourceDoc,
            this.barbtnSwitchOptions});
            this.barManager1.MainMenu = this.bar1;
            this.barManager1.MaxItemId = 10;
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
            this.bar1.OptionsBar.MultiLine = true;
            this.bar1.OptionsBar.UseWholeRow = true;
            resources.ApplyResources(this.bar1, "bar1");
            // 
            // barSubItem1
            // 
            resources.ApplyResources(this.barSubItem1, "barSubItem1");
            this.barSubItem1.Id = 5;
            this.barSubItem1.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barBtnDesignReport, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem5, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.barbtnSwitchOptions, true)});
            this.barSubItem1.MergeOrder = 1;
            this.barSubItem1.Name = "barSubItem1";
            // 
            // barBtnDesignReport
            // 
            resources.ApplyResources(this.barBtnDesignReport, "barBtnDesignReport");
            this.barBtnDesignReport.Id = 6;
            this.barBtnDesignReport.Name = "barBtnDesignReport";
            this.barBtnDesignReport.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem4_ItemClick);
            // 
            // barButtonItem5
            // 
            resources.ApplyResources(this.barButtonItem5, "barButtonItem5");
            this.barButtonItem5.Id = 7;
            this.barButtonItem5.Name = "barButtonItem5";
            this.barButtonItem5.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem5_ItemClick);
            // 
            // barbtnSwitchOptions
            // 
            resources.ApplyResources(this.barbtnSwitchOptions, "barbtnSwitchOptions");
            this.barbtnSwitchOptions.Id = 9;
            this.barbtnSwitchOptions.Name = "barbtnSwitchOptions";
            this.barbtnSwitchOptions.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barbtnSwitchOptions_ItemClick);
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
            // panelMiddle
            // 
            this.panelMiddle.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelMiddle.Controls.Add(this.tabControl1);
            this.panelMiddle.Controls.Add(this.panelBottom);
            this.panelMiddle.Controls.Add(this.pnBasicCriteria);
            resources.ApplyResources(this.panelMiddle, "panelMiddle");
            this.panelMiddle.Name = "panelMiddle";
            // 
            // panelBottom
            // 
            this.panelBottom.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelBottom.Controls.Add(this.sbtnPrint);
            this.panelBottom.Controls.Add(this.sbtnPreview);
            this.panelBottom.Controls.Add(this.sbtnClose);
            this.panelBottom.Controls.Add(this.sbtnInquiry);
            this.panelBottom.Controls.Add(this.sbtnToggleOptions);
            resources.ApplyResources(this.panelBottom, "panelBottom");
            this.panelBottom.Name = "panelBottom";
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
            this.sbtnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.sbtnClose, "sbtnClose");
            this.sbtnClose.Name = "sbtnClose";
            this.sbtnClose.Click += new System.EventHandler(this.sbtnClose_Click);
            // 
            // pnBasicCriteria
            // 
            this.pnBasicCriteria.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnBasicCriteria.Controls.Add(this.sbtnMoreOptions);
            this.pnBasicCriteria.Controls.Add(this.groupControl2);
            this.pnBasicCriteria.Controls.Add(this.groupControl1);
            resources.ApplyResources(this.pnBasicCriteria, "pnBasicCriteria");
            this.pnBasicCriteria.Name = "pnBasicCriteria";
            // 
            // sbtnMoreOptions
            // 
            resources.ApplyResources(this.sbtnMoreOptions, "sbtnMoreOptions");
            this.sbtnMoreOptions.Name = "sbtnMoreOptions";
            this.sbtnMoreOptions.Click += new System.EventHandler(this.sbtnMoreOptions_Click);
            // 
            // groupControl2
            // 
            this.groupControl2.Controls.Add(this.cbGroupBy2);
            this.groupControl2.Controls.Add(this.label10);
            this.groupControl2.Controls.Add(this.chkedtShowCriteria2);
            this.groupControl2.Controls.Add(this.cbDetailSorting2);
            this.groupControl2.Controls.Add(this.cbSortBy2);
            this.groupControl2.Controls.Add(this.label11);
            this.groupControl2.Controls.Add(this.label14);
            resources.ApplyResources(this.groupControl2, "groupControl2");
            this.groupControl2.Name = "groupControl2";
            // 
            // cbGroupBy2
            // 
            resources.ApplyResources(this.cbGroupBy2, "cbGroupBy2");
            this.cbGroupBy2.Name = "cbGroupBy2";
            this.cbGroupBy2.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cbGroupBy2.Properties.Buttons"))))});
            this.cbGroupBy2.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            // 
            // label10
            // 
            resources.ApplyResources(this.label10, "label10");
            this.label10.Name = "label10";
            // 
            // chkedtShowCriteria2
            // 
            resources.ApplyResources(this.chkedtShowCriteria2, "chkedtShowCriteria2");
            this.chkedtShowCriteria2.Name = "chkedtShowCriteria2";
            this.chkedtShowCriteria2.Properties.Caption = resources.GetString("chkedtShowCriteria2.Properties.Caption");
            // 
            // cbDetailSorting2
            // 
            resources.ApplyResources(this.cbDetailSorting2, "cbDetailSorting2");
            this.cbDetailSorting2.Name = "cbDetailSorting2";
            this.cbDetailSorting2.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cbDetailSorting2.Properties.Buttons"))))});
            this.cbDetailSorting2.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cbDetailSorting2.SelectedIndexChanged += new System.EventHandler(this.cbDetailSorting_SelectedIndexChanged);
            // 
            // cbSortBy2
            // 
            resources.ApplyResources(this.cbSortBy2, "cbSortBy2");
            this.cbSortBy2.Name = "cbSortBy2";
            this.cbSortBy2.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cbSortBy2.Properties.Buttons"))))});
            this.cbSortBy2.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cbSortBy2.SelectedIndexChanged += new System.EventHandler(this.cbSortBy_SelectedIndexChanged);
            // 
            // label11
            // 
            resources.ApplyResources(this.label11, "label11");
            this.label11.Name = "label11";
            // 
            // label14
            // 
            resources.ApplyResources(this.label14, "label14");
            this.label14.Name = "label14";
            // 
            // groupControl1
            // 
            this.groupControl1.Controls.Add(this.dateEditTo2);
            this.groupControl1.Controls.Add(this.label5);
            this.groupControl1.Controls.Add(this.ucDebtorSelector2);
            this.groupControl1.Controls.Add(this.label12);
            this.groupControl1.Controls.Add(this.label13);
            this.groupControl1.Controls.Add(this.dateEditFrom2);
            resources.ApplyResources(this.groupControl1, "groupControl1");
            this.groupControl1.Name = "groupControl1";
            // 
            // dateEditTo2
            // 
            resources.ApplyResources(this.dateEditTo2, "dateEditTo2");
            this.dateEditTo2.Name = "dateEditTo2";
            this.dateEditTo2.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("dateEditTo2.Properties.Buttons"))))});
            this.dateEditTo2.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("dateEditTo2.Properties.CalendarTimeProperties.Buttons"))))});
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // ucDebtorSelector2
            // 
            resources.ApplyResources(this.ucDebtorSelector2, "ucDebtorSelector2");
            this.ucDebtorSelector2.Name = "ucDebtorSelector2";
            // 
            // label12
            // 
            resources.ApplyResources(this.label12, "label12");
            this.label12.Name = "label12";
            // 
            // label13
            // 
            resources.ApplyResources(this.label13, "label13");
            this.label13.Name = "label13";
            // 
            // dateEditFrom2
            // 
            resources.ApplyResources(this.dateEditFrom2, "dateEditFrom2");
            this.dateEditFrom2.Name = "dateEditFrom2";
            this.dateEditFrom2.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("dateEditFrom2.Properties.Buttons"))))});
            this.dateEditFrom2.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("dateEditFrom2.Properties.CalendarTimeProperties.Buttons"))))});
            // 
            // panelHeader1
            // 
            resources.ApplyResources(this.panelHeader1, "panelHeader1");
            this.panelHeader1.HelpNavigator = System.Windows.Forms.HelpNavigator.AssociateIndex;
            this.panelHeader1.HelpTopicId = "Debtor_Balance_Report.htm";
            this.panelHeader1.Name = "panelHeader1";
            // 
            // FormDebtorBalance
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.CancelButton = this.sbtnClose;
            this.Controls.Add(this.panelMiddle);
            this.Controls.Add(this.pnAdvancedCriteria);
            this.Controls.Add(this.panelHeader1);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.KeyPreview = true;
            this.Name = "FormDebtorBalance";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Activated += new System.EventHandler(this.FormDebtorBalance_Activated);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FormDebtorBalance_FormClosed);
            this.Load += new System.EventHandler(this.FormDebtorBalance_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FormDebtorBalance_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.gvBalance)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gctrReport)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvSummary)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvDetail)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnAdvancedCriteria)).EndInit();
            this.pnAdvancedCriteria.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gbReport)).EndInit();
            this.gbReport.ResumeLayout(false);
            this.gbReport.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbGroupBy.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtShowCriteria.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbDetailSorting.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbSortBy.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gbOther)).EndInit();
            this.gbOther.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pnOtherBottom)).EndInit();
            this.pnOtherBottom.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.chkedtDebtorCurrency.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtLocalCurrencyByDoc.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtLocalCurrencyByUserDefine.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtShowGroupCompany.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtShowSubCompany.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtZeroBalance.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gbFilter)).EndInit();
            this.gbFilter.ResumeLayout(false);
            this.gbFilter.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditTo.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditTo.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditFrom.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditFrom.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabControl1)).EndInit();
            this.tabControl1.ResumeLayout(false);
            this.tabResult.ResumeLayout(false);
            this.tabCriteria.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.memoEditCriteria.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenuReport)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelMiddle)).EndInit();
            this.panelMiddle.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelBottom)).EndInit();
            this.panelBottom.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pnBasicCriteria)).EndInit();
            this.pnBasicCriteria.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.groupControl2)).EndInit();
            this.groupControl2.ResumeLayout(false);
            this.groupControl2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbGroupBy2.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtShowCriteria2.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbDetailSorting2.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbSortBy2.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).EndInit();
            this.groupControl1.ResumeLayout(false);
            this.groupControl1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditTo2.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditTo2.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditFrom2.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditFrom2.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label6;

        private DevExpress.XtraTab.XtraTabControl tabControl1;
        private DevExpress.XtraTab.XtraTabPage tabResult;
        private DevExpress.XtraEditors.SimpleButton sbtnToggleOptions;
        private DevExpress.XtraGrid.GridControl gctrReport;
        private DevExpress.XtraTab.XtraTabPage tabCriteria;
        private FilterUI.UCDebtorSelector ucDebtorSelector1;
        private FilterUI.UCSalesAgentSelector ucSalesAgentSelector1;
        private FilterUI.UCAreaSelector ucAreaSelector1;
        private FilterUI.UCCurrencySelector ucCurrencySelector1;
        private DevExpress.XtraEditors.CheckEdit chkedtZeroBalance;
        private DevExpress.XtraEditors.CheckEdit chkedtShowGroupCompany;
        private DevExpress.XtraEditors.CheckEdit chkedtShowSubCompany;
        private System.Windows.Forms.Label label1;
        private FilterUI.UCDebtorTypeSelector ucDebtorTypeSelector1;
        private Inquiry.UserControls.UCLocalCurrency ucLocalCurrency1;
        private DevExpress.XtraEditors.SimpleButton sbtnInquiry;
        private DevExpress.XtraEditors.MemoEdit memoEditCriteria;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private DevExpress.XtraEditors.PanelControl panelMiddle;
        private DevExpress.XtraEditors.DateEdit dateEditFrom;
        private System.Windows.Forms.Label label8;
        private DevExpress.XtraEditors.DateEdit dateEditTo;
        private DevExpress.XtraEditors.PanelControl panelBottom;
        private DevExpress.XtraEditors.SimpleButton sbtnClose;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label9;
        private DevExpress.XtraEditors.ComboBoxEdit cbSortBy;
        private DevExpress.XtraEditors.CheckEdit chkedtShowCriteria;
        private DevExpress.XtraEditors.ComboBoxEdit cbDetailSorting;
        private System.Windows.Forms.Label lblCurrency;
        private DevExpress.XtraEditors.PanelControl pnOtherBottom;
        private DevExpress.XtraEditors.GroupControl gbReport;
        private DevExpress.XtraEditors.GroupControl gbOther;
        private DevExpress.XtraEditors.GroupControl gbFilter;
        private DevExpress.XtraEditors.ComboBoxEdit cbGroupBy;
        private System.Windows.Forms.Label lblGroupBy;
        private DevExpress.XtraEditors.PanelControl pnAdvancedCriteria;
        private DevExpress.XtraEditors.PanelControl pnBasicCriteria;
        private DevExpress.XtraEditors.GroupControl groupControl1;
        private System.Windows.Forms.Label label5;
        private FilterUI.UCDebtorSelector ucDebtorSelector2;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Label label13;
        private DevExpress.XtraEditors.GroupControl groupControl2;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label label14;
        private DevExpress.XtraEditors.DateEdit dateEditTo2;
        private DevExpress.XtraEditors.DateEdit dateEditFrom2;
        private DevExpress.XtraEditors.ComboBoxEdit cbGroupBy2;
        private DevExpress.XtraEditors.CheckEdit chkedtShowCriteria2;
        private DevExpress.XtraEditors.ComboBoxEdit cbDetailSorting2;
        private DevExpress.XtraEditors.ComboBoxEdit cbSortBy2;
        private Controls.PanelHeader panelHeader1;
        private DevExpress.XtraEditors.SimpleButton sbtnMoreOptions;
        private Controls.PrintButton sbtnPrint;
        private Controls.PreviewButton sbtnPreview;
        private DevExpress.XtraEditors.CheckEdit chkedtDebtorCurrency;
        private DevExpress.XtraEditors.CheckEdit chkedtLocalCurrencyByDoc;
        private DevExpress.XtraEditors.CheckEdit chkedtLocalCurrencyByUserDefine;
        private DevExpress.XtraBars.PopupMenu popupMenuReport;
        private DevExpress.XtraBars.BarManager barManager1;
        private DevExpress.XtraBars.Bar bar1;
        private DevExpress.XtraGrid.Views.Grid.GridView gvSummary;
        private DevExpress.XtraGrid.Columns.GridColumn colDebtorCode;
        private DevExpress.XtraGrid.Columns.GridColumn colCompanyName;
        private DevExpress.XtraGrid.Columns.GridColumn colCurrencyCode;
        private DevExpress.XtraGrid.Columns.GridColumn colBalanceBF;
        private DevExpress.XtraGrid.Columns.GridColumn colCurrentBalance;
        private DevExpress.XtraGrid.Columns.GridColumn colBalanceCF;
        private DevExpress.XtraGrid.Views.Grid.GridView gvBalance;
        private DevExpress.XtraGrid.Columns.GridColumn colDocKey;
        private DevExpress.XtraGrid.Columns.GridColumn colDocNo;
        private DevExpress.XtraGrid.Columns.GridColumn colDebtorCode1;
        private DevExpress.XtraGrid.Columns.GridColumn colDocDate;
        private DevExpress.XtraGrid.Columns.GridColumn colDisplayTerm;
        private DevExpress.XtraGrid.Columns.GridColumn colDueDate;
        private DevExpress.XtraGrid.Columns.GridColumn colDocType;
        private DevExpress.XtraGrid.Columns.GridColumn colBalanceCF1;
        private DevExpress.XtraGrid.Columns.GridColumn colAge;
        private DevExpress.XtraGrid.Columns.GridColumn colGroupDebtorCode;
        private DevExpress.XtraGrid.Views.Grid.GridView gvDetail;
        private DevExpress.XtraGrid.Columns.GridColumn colDocKey2;
        private DevExpress.XtraGrid.Columns.GridColumn colDocNo2;
        private DevExpress.XtraGrid.Columns.GridColumn colDebtorCode2;
        private DevExpress.XtraGrid.Columns.GridColumn colDocDate2;
        private DevExpress.XtraGrid.Columns.GridColumn colKnockOffDocKey;
        private DevExpress.XtraGrid.Columns.GridColumn colKnockOffDocType;
        private DevExpress.XtraGrid.Columns.GridColumn colAmount2;
        private DevExpress.XtraGrid.Columns.GridColumn colDocType2;
        private DevExpress.XtraGrid.Columns.GridColumn colPhone1;
        private DevExpress.XtraGrid.Columns.GridColumn colDebtorType;
        private DevExpress.XtraGrid.Columns.GridColumn colDebtorAgent;
        private DevExpress.XtraGrid.Columns.GridColumn colIsGroupCompany;
        private DevExpress.XtraGrid.Columns.GridColumn colCurrencySymbol;
        private DevExpress.XtraGrid.Columns.GridColumn colOverdueLimit;
        private DevExpress.XtraGrid.Columns.GridColumn colCreditLimit;
        private DevExpress.XtraGrid.Columns.GridColumn colDisplayTerm0;
        private DevExpress.XtraGrid.Columns.GridColumn colAreaCode;
        private DevExpress.XtraGrid.Columns.GridColumn colEmailAddress;
        private DevExpress.XtraGrid.Columns.GridColumn colWebURL;
        private DevExpress.XtraGrid.Columns.GridColumn colNatureOfBusiness;
        private DevExpress.XtraGrid.Columns.GridColumn colRegisterNo;
        private DevExpress.XtraGrid.Columns.GridColumn colDesc2;
        private DevExpress.XtraGrid.Columns.GridColumn colDescription;
        private DevExpress.XtraGrid.Columns.GridColumn colDescription2;
        private DevExpress.XtraGrid.Columns.GridColumn colLocalCurrencyRate;
        private DevExpress.XtraGrid.Columns.GridColumn colLocalCurrencySymbol;
        private DevExpress.XtraGrid.Columns.GridColumn colAmount1;
        private DevExpress.XtraGrid.Columns.GridColumn colLocalBalanceBF;
        private DevExpress.XtraGrid.Columns.GridColumn colLocalCurrentBalance;
        private DevExpress.XtraGrid.Columns.GridColumn colLocalBalanceCF;
        private DevExpress.XtraGrid.Columns.GridColumn colLocalBalanceCF1;
        private DevExpress.XtraGrid.Columns.GridColumn colLocalAmount1;
        private DevExpress.XtraGrid.Columns.GridColumn colLocalAmount2;
        private DevExpress.XtraGrid.Columns.GridColumn colLocalCurrencyCode;
        private DevExpress.XtraBars.BarSubItem barSubItem1;
        private DevExpress.XtraBars.BarButtonItem barBtnDesignReport;
        private DevExpress.XtraBars.BarButtonItem barButtonItem5;
        private DevExpress.XtraGrid.Columns.GridColumn colSalesAgent1;
        private DevExpress.XtraBars.BarButtonItem barbtnViewSourceDoc;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView1;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn1;
        private DevExpress.XtraGrid.Columns.GridColumn colAttention;
        private DevExpress.XtraBars.BarButtonItem barbtnSwitchOptions;
        private DevExpress.XtraGrid.Columns.GridColumn colBalanceBFGainLoss;
        private DevExpress.XtraGrid.Columns.GridColumn colCurrentBalanceGainLoss;
        private DevExpress.XtraGrid.Columns.GridColumn colCurrencyCode2;
        private DevExpress.XtraGrid.Columns.GridColumn colCurrencySymbol2;
        private DevExpress.XtraGrid.Columns.GridColumn colLocalCurrencyCode2;
        private DevExpress.XtraGrid.Columns.GridColumn colLocalCurrencySymbol2;
        private DevExpress.XtraGrid.Columns.GridColumn colLocalCurrencyRate1;
        private DevExpress.XtraGrid.Columns.GridColumn colLocalCurrencyRate2;
        private DevExpress.XtraGrid.Columns.GridColumn colGainLossAmount1;
    }
}
