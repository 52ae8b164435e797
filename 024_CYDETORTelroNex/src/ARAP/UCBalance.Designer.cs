namespace CYDETOR.TelroNex.ARAP
{
    partial class UCBalance
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UCBalance));
            DevExpress.XtraGrid.GridLevelNode gridLevelNode1 = new DevExpress.XtraGrid.GridLevelNode();
            DevExpress.XtraGrid.GridLevelNode gridLevelNode2 = new DevExpress.XtraGrid.GridLevelNode();
            this.gvBalance = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colGroupDebtorCode = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDocKey = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDebtorCode1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDocNo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colSupplierDocNumber = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDescription = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDocDate = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colOrgDocDate = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDisplayTerm = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colSalesAgent1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDueDate = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDocType = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colAge = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colAmount1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colBalanceCF1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gctrReport = new DevExpress.XtraGrid.GridControl();
            this.gvDetail = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colDocKey2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDocNo2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDebtorCode2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDescription2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDocDate2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colOrgDocDate2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDocType2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colKnockOffDocKey = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colKnockOffDocType = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colAmount2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gvSummary = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colDebtorCode = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCompanyName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colSalesAgent = new DevExpress.XtraGrid.Columns.GridColumn();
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
            this.colCurrencySymbol = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colIsGroupCompany = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colBalanceBF = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCurrentBalance = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colBalanceCF = new DevExpress.XtraGrid.Columns.GridColumn();
            ((System.ComponentModel.ISupportInitialize)(this.gvBalance)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gctrReport)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvDetail)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvSummary)).BeginInit();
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
            this.colSupplierDocNumber,
            this.colDescription,
            this.colDocDate,
            this.colOrgDocDate,
            this.colDisplayTerm,
            this.colSalesAgent1,
            this.colDueDate,
            this.colDocType,
            this.colAge,
            this.colAmount1,
            this.colBalanceCF1});
            this.gvBalance.GridControl = this.gctrReport;
            this.gvBalance.Name = "gvBalance";
            this.gvBalance.OptionsBehavior.AllowIncrementalSearch = true;
            this.gvBalance.OptionsBehavior.Editable = false;
            this.gvBalance.OptionsDetail.AllowZoomDetail = false;
            this.gvBalance.OptionsDetail.ShowDetailTabs = false;
            this.gvBalance.OptionsPrint.ExpandAllDetails = true;
            this.gvBalance.OptionsPrint.PrintDetails = true;
            this.gvBalance.OptionsView.EnableAppearanceEvenRow = true;
            this.gvBalance.OptionsView.EnableAppearanceOddRow = true;
            this.gvBalance.OptionsView.ShowGroupPanel = false;
            this.gvBalance.RowCellStyle += new DevExpress.XtraGrid.Views.Grid.RowCellStyleEventHandler(this.gvBalance_RowCellStyle);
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
            // colSupplierDocNumber
            // 
            resources.ApplyResources(this.colSupplierDocNumber, "colSupplierDocNumber");
            this.colSupplierDocNumber.FieldName = "SupplierDocNo";
            this.colSupplierDocNumber.Name = "colSupplierDocNumber";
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
            // colOrgDocDate
            // 
            resources.ApplyResources(this.colOrgDocDate, "colOrgDocDate");
            this.colOrgDocDate.FieldName = "DocDate2";
            this.colOrgDocDate.Name = "colOrgDocDate";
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
            // colAmount1
            // 
            resources.ApplyResources(this.colAmount1, "colAmount1");
            this.colAmount1.FieldName = "Amount";
            this.colAmount1.Name = "colAmount1";
            // 
            // colBalanceCF1
            // 
            resources.ApplyResources(this.colBalanceCF1, "colBalanceCF1");
            this.colBalanceCF1.FieldName = "BalanceCF";
            this.colBalanceCF1.Name = "colBalanceCF1";
            // 
            // gctrReport
            // 
            resources.ApplyResources(this.gctrReport, "gctrReport");
            this.gctrReport.EmbeddedNavigator.Buttons.Append.Visible = false;
            this.gctrReport.EmbeddedNavigator.Buttons.CancelEdit.Visible = false;
            this.gctrReport.EmbeddedNavigator.Buttons.Edit.Visible = false;
            this.gctrReport.EmbeddedNavigator.Buttons.EndEdit.Visible = false;
            this.gctrReport.EmbeddedNavigator.Buttons.Remove.Visible = false;
            gridLevelNode1.LevelTemplate = this.gvBalance;
            gridLevelNode1.RelationName = "Level1";
            gridLevelNode2.LevelTemplate = this.gvDetail;
            gridLevelNode2.RelationName = "Level2";
            this.gctrReport.LevelTree.Nodes.AddRange(new DevExpress.XtraGrid.GridLevelNode[] {
            gridLevelNode1,
            gridLevelNode2});
            this.gctrReport.MainView = this.gvSummary;
            this.gctrReport.Name = "gctrReport";
            this.gctrReport.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvDetail,
            this.gvSummary,
            this.gvBalance});
            // 
            // gvDetail
            // 
            this.gvDetail.Appearance.ColumnFilterButton.BackColor = ((System.Drawing.Color)(resources.GetObject("gvDetail.Appearance.ColumnFilterButton.BackColor")));
            this.gvDetail.Appearance.ColumnFilterButton.BackColor2 = ((System.Drawing.Color)(resources.GetObject("gvDetail.Appearance.ColumnFilterButton.BackColor2")));
            this.gvDetail.Appearance.ColumnFilterButton.BorderColor = ((System.Drawing.Color)(resources.GetObject("gvDetail.Appearance.ColumnFilterButton.BorderColor")));
            this.gvDetail.Appearance.ColumnFilterButton.Font = ((System.Drawing.Font)(resources.GetObject("gvDetail.Appearance.ColumnFilterButton.Font")));
            this.gvDetail.Appearance.ColumnFilterButton.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvDetail.Appearance.ColumnFilterButton.ForeColor")));
            this.gvDetail.Appearance.ColumnFilterButton.Options.UseBackColor = true;
            this.gvDetail.Appearance.ColumnFilterButton.Options.UseBorderColor = true;
            this.gvDetail.Appearance.ColumnFilterButton.Options.UseFont = true;
            this.gvDetail.Appearance.ColumnFilterButton.Options.UseForeColor = true;
            this.gvDetail.Appearance.ColumnFilterButtonActive.BackColor = ((System.Drawing.Color)(resources.GetObject("gvDetail.Appearance.ColumnFilterButtonActive.BackColor")));
            this.gvDetail.Appearance.ColumnFilterButtonActive.BackColor2 = ((System.Drawing.Color)(resources.GetObject("gvDetail.Appearance.ColumnFilterButtonActive.BackColor2")));
            this.gvDetail.Appearance.ColumnFilterButtonActive.BorderColor = ((System.Drawing.Color)(resources.GetObject("gvDetail.Appearance.ColumnFilterButtonActive.BorderColor")));
            this.gvDetail.Appearance.ColumnFilterButtonActive.Font = ((System.Drawing.Font)(resources.GetObject("gvDetail.Appearance.ColumnFilterButtonActive.Font")));
            this.gvDetail.Appearance.ColumnFilterButtonActive.Options.UseBackColor = true;
            this.gvDetail.Appearance.ColumnFilterButtonActive.Options.UseBorderColor = true;
            this.gvDetail.Appearance.ColumnFilterButtonActive.Options.UseFont = true;
            this.gvDetail.Appearance.DetailTip.BackColor = ((System.Drawing.Color)(resources.GetObject("gvDetail.Appearance.DetailTip.BackColor")));
            this.gvDetail.Appearance.DetailTip.Font = ((System.Drawing.Font)(resources.GetObject("gvDetail.Appearance.DetailTip.Font")));
            this.gvDetail.Appearance.DetailTip.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvDetail.Appearance.DetailTip.ForeColor")));
            this.gvDetail.Appearance.DetailTip.Options.UseBackColor = true;
            this.gvDetail.Appearance.DetailTip.Options.UseFont = true;
            this.gvDetail.Appearance.DetailTip.Options.UseForeColor = true;
            this.gvDetail.Appearance.Empty.BackColor = ((System.Drawing.Color)(resources.GetObject("gvDetail.Appearance.Empty.BackColor")));
            this.gvDetail.Appearance.Empty.Font = ((System.Drawing.Font)(resources.GetObject("gvDetail.Appearance.Empty.Font")));
            this.gvDetail.Appearance.Empty.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvDetail.Appearance.Empty.ForeColor")));
            this.gvDetail.Appearance.Empty.Options.UseBackColor = true;
            this.gvDetail.Appearance.Empty.Options.UseFont = true;
            this.gvDetail.Appearance.Empty.Options.UseForeColor = true;
            this.gvDetail.Appearance.FilterCloseButton.BackColor = ((System.Drawing.Color)(resources.GetObject("gvDetail.Appearance.FilterCloseButton.BackColor")));
            this.gvDetail.Appearance.FilterCloseButton.BackColor2 = ((System.Drawing.Color)(resources.GetObject("gvDetail.Appearance.FilterCloseButton.BackColor2")));
            this.gvDetail.Appearance.FilterCloseButton.BorderColor = ((System.Drawing.Color)(resources.GetObject("gvDetail.Appearance.FilterCloseButton.BorderColor")));
            this.gvDetail.Appearance.FilterCloseButton.Font = ((System.Drawing.Font)(resources.GetObject("gvDetail.Appearance.FilterCloseButton.Font")));
            this.gvDetail.Appearance.FilterCloseButton.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvDetail.Appearance.FilterCloseButton.ForeColor")));
            this.gvDetail.Appearance.FilterCloseButton.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("gvDetail.Appearance.FilterCloseButton.GradientMode")));
            this.gvDetail.Appearance.FilterCloseButton.Options.UseBackColor = true;
            this.gvDetail.Appearance.FilterCloseButton.Options.UseBorderColor = true;
            this.gvDetail.Appearance.FilterCloseButton.Options.UseFont = true;
            this.gvDetail.Appearance.FilterCloseButton.Options.UseForeColor = true;
            this.gvDetail.Appearance.FilterPanel.BackColor = ((System.Drawing.Color)(resources.GetObject("gvDetail.Appearance.FilterPanel.BackColor")));
            this.gvDetail.Appearance.FilterPanel.BackColor2 = ((System.Drawing.Color)(resources.GetObject("gvDetail.Appearance.FilterPanel.BackColor2")));
            this.gvDetail.Appearance.FilterPanel.Font = ((System.Drawing.Font)(resources.GetObject("gvDetail.Appearance.FilterPanel.Font")));
            this.gvDetail.Appearance.FilterPanel.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvDetail.Appearance.FilterPanel.ForeColor")));
            this.gvDetail.Appearance.FilterPanel.Options.UseBackColor = true;
            this.gvDetail.Appearance.FilterPanel.Options.UseFont = true;
            this.gvDetail.Appearance.FilterPanel.Options.UseForeColor = true;
            this.gvDetail.Appearance.FixedLine.BackColor = ((System.Drawing.Color)(resources.GetObject("gvDetail.Appearance.FixedLine.BackColor")));
            this.gvDetail.Appearance.FixedLine.Font = ((System.Drawing.Font)(resources.GetObject("gvDetail.Appearance.FixedLine.Font")));
            this.gvDetail.Appearance.FixedLine.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvDetail.Appearance.FixedLine.ForeColor")));
            this.gvDetail.Appearance.FixedLine.Options.UseBackColor = true;
            this.gvDetail.Appearance.FixedLine.Options.UseFont = true;
            this.gvDetail.Appearance.FixedLine.Options.UseForeColor = true;
            this.gvDetail.Appearance.FocusedCell.BackColor = ((System.Drawing.Color)(resources.GetObject("gvDetail.Appearance.FocusedCell.BackColor")));
            this.gvDetail.Appearance.FocusedCell.Font = ((System.Drawing.Font)(resources.GetObject("gvDetail.Appearance.FocusedCell.Font")));
            this.gvDetail.Appearance.FocusedCell.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvDetail.Appearance.FocusedCell.ForeColor")));
            this.gvDetail.Appearance.FocusedCell.Options.UseBackColor = true;
            this.gvDetail.Appearance.FocusedCell.Options.UseFont = true;
            this.gvDetail.Appearance.FocusedCell.Options.UseForeColor = true;
            this.gvDetail.Appearance.FocusedRow.BackColor = ((System.Drawing.Color)(resources.GetObject("gvDetail.Appearance.FocusedRow.BackColor")));
            this.gvDetail.Appearance.FocusedRow.BackColor2 = ((System.Drawing.Color)(resources.GetObject("gvDetail.Appearance.FocusedRow.BackColor2")));
            this.gvDetail.Appearance.FocusedRow.Font = ((System.Drawing.Font)(resources.GetObject("gvDetail.Appearance.FocusedRow.Font")));
            this.gvDetail.Appearance.FocusedRow.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvDetail.Appearance.FocusedRow.ForeColor")));
            this.gvDetail.Appearance.FocusedRow.Options.UseBackColor = true;
            this.gvDetail.Appearance.FocusedRow.Options.UseFont = true;
            this.gvDetail.Appearance.FocusedRow.Options.UseForeColor = true;
            this.gvDetail.Appearance.FooterPanel.BackColor = ((System.Drawing.Color)(resources.GetObject("gvDetail.Appearance.FooterPanel.BackColor")));
            this.gvDetail.Appearance.FooterPanel.BorderColor = ((System.Drawing.Color)(resources.GetObject("gvDetail.Appearance.FooterPanel.BorderColor")));
            this.gvDetail.Appearance.FooterPanel.Font = ((System.Drawing.Font)(resources.GetObject("gvDetail.Appearance.FooterPanel.Font")));
            this.gvDetail.Appearance.FooterPanel.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvDetail.Appearance.FooterPanel.ForeColor")));
            this.gvDetail.Appearance.FooterPanel.Options.UseBackColor = true;
            this.gvDetail.Appearance.FooterPanel.Options.UseBorderColor = true;
            this.gvDetail.Appearance.FooterPanel.Options.UseFont = true;
            this.gvDetail.Appearance.FooterPanel.Options.UseForeColor = true;
            this.gvDetail.Appearance.GroupButton.BackColor = ((System.Drawing.Color)(resources.GetObject("gvDetail.Appearance.GroupButton.BackColor")));
            this.gvDetail.Appearance.GroupButton.BorderColor = ((System.Drawing.Color)(resources.GetObject("gvDetail.Appearance.GroupButton.BorderColor")));
            this.gvDetail.Appearance.GroupButton.Font = ((System.Drawing.Font)(resources.GetObject("gvDetail.Appearance.GroupButton.Font")));
            this.gvDetail.Appearance.GroupButton.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvDetail.Appearance.GroupButton.ForeColor")));
            this.gvDetail.Appearance.GroupButton.Options.UseBackColor = true;
            this.gvDetail.Appearance.GroupButton.Options.UseBorderColor = true;
            this.gvDetail.Appearance.GroupButton.Options.UseFont = true;
            this.gvDetail.Appearance.GroupButton.Options.UseForeColor = true;
            this.gvDetail.Appearance.GroupFooter.BackColor = ((System.Drawing.Color)(resources.GetObject("gvDetail.Appearance.GroupFooter.BackColor")));
            this.gvDetail.Appearance.GroupFooter.BorderColor = ((System.Drawing.Color)(resources.GetObject("gvDetail.Appearance.GroupFooter.BorderColor")));
            this.gvDetail.Appearance.GroupFooter.Font = ((System.Drawing.Font)(resources.GetObject("gvDetail.Appearance.GroupFooter.Font")));
            this.gvDetail.Appearance.GroupFooter.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvDetail.Appearance.GroupFooter.ForeColor")));
            this.gvDetail.Appearance.GroupFooter.Options.UseBackColor = true;
            this.gvDetail.Appearance.GroupFooter.Options.UseBorderColor = true;
            this.gvDetail.Appearance.GroupFooter.Options.UseFont = true;
            this.gvDetail.Appearance.GroupFooter.Options.UseForeColor = true;
            this.gvDetail.Appearance.GroupPanel.BackColor = ((System.Drawing.Color)(resources.GetObject("gvDetail.Appearance.GroupPanel.BackColor")));
            this.gvDetail.Appearance.GroupPanel.BackColor2 = ((System.Drawing.Color)(resources.GetObject("gvDetail.Appearance.GroupPanel.BackColor2")));
            this.gvDetail.Appearance.GroupPanel.Font = ((System.Drawing.Font)(resources.GetObject("gvDetail.Appearance.GroupPanel.Font")));
            this.gvDetail.Appearance.GroupPanel.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvDetail.Appearance.GroupPanel.ForeColor")));
            this.gvDetail.Appearance.GroupPanel.Options.UseBackColor = true;
            this.gvDetail.Appearance.GroupPanel.Options.UseFont = true;
            this.gvDetail.Appearance.GroupPanel.Options.UseForeColor = true;
            this.gvDetail.Appearance.GroupRow.BackColor = ((System.Drawing.Color)(resources.GetObject("gvDetail.Appearance.GroupRow.BackColor")));
            this.gvDetail.Appearance.GroupRow.Font = ((System.Drawing.Font)(resources.GetObject("gvDetail.Appearance.GroupRow.Font")));
            this.gvDetail.Appearance.GroupRow.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvDetail.Appearance.GroupRow.ForeColor")));
            this.gvDetail.Appearance.GroupRow.Options.UseBackColor = true;
            this.gvDetail.Appearance.GroupRow.Options.UseFont = true;
            this.gvDetail.Appearance.GroupRow.Options.UseForeColor = true;
            this.gvDetail.Appearance.HeaderPanel.BackColor = ((System.Drawing.Color)(resources.GetObject("gvDetail.Appearance.HeaderPanel.BackColor")));
            this.gvDetail.Appearance.HeaderPanel.BorderColor = ((System.Drawing.Color)(resources.GetObject("gvDetail.Appearance.HeaderPanel.BorderColor")));
            this.gvDetail.Appearance.HeaderPanel.Font = ((System.Drawing.Font)(resources.GetObject("gvDetail.Appearance.HeaderPanel.Font")));
            this.gvDetail.Appearance.HeaderPanel.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvDetail.Appearance.HeaderPanel.ForeColor")));
            this.gvDetail.Appearance.HeaderPanel.Options.UseBackColor = true;
            this.gvDetail.Appearance.HeaderPanel.Options.UseBorderColor = true;
            this.gvDetail.Appearance.HeaderPanel.Options.UseFont = true;
            this.gvDetail.Appearance.HeaderPanel.Options.UseForeColor = true;
            this.gvDetail.Appearance.HideSelectionRow.BackColor = ((System.Drawing.Color)(resources.GetObject("gvDetail.Appearance.HideSelectionRow.BackColor")));
            this.gvDetail.Appearance.HideSelectionRow.Font = ((System.Drawing.Font)(resources.GetObject("gvDetail.Appearance.HideSelectionRow.Font")));
            this.gvDetail.Appearance.HideSelectionRow.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvDetail.Appearance.HideSelectionRow.ForeColor")));
            this.gvDetail.Appearance.HideSelectionRow.Options.UseBackColor = true;
            this.gvDetail.Appearance.HideSelectionRow.Options.UseFont = true;
            this.gvDetail.Appearance.HideSelectionRow.Options.UseForeColor = true;
            this.gvDetail.Appearance.HorzLine.BackColor = ((System.Drawing.Color)(resources.GetObject("gvDetail.Appearance.HorzLine.BackColor")));
            this.gvDetail.Appearance.HorzLine.Font = ((System.Drawing.Font)(resources.GetObject("gvDetail.Appearance.HorzLine.Font")));
            this.gvDetail.Appearance.HorzLine.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvDetail.Appearance.HorzLine.ForeColor")));
            this.gvDetail.Appearance.HorzLine.Options.UseBackColor = true;
            this.gvDetail.Appearance.HorzLine.Options.UseFont = true;
            this.gvDetail.Appearance.HorzLine.Options.UseForeColor = true;
            this.gvDetail.Appearance.Preview.BackColor = ((System.Drawing.Color)(resources.GetObject("gvDetail.Appearance.Preview.BackColor")));
            this.gvDetail.Appearance.Preview.BackColor2 = ((System.Drawing.Color)(resources.GetObject("gvDetail.Appearance.Preview.BackColor2")));
            this.gvDetail.Appearance.Preview.Font = ((System.Drawing.Font)(resources.GetObject("gvDetail.Appearance.Preview.Font")));
            this.gvDetail.Appearance.Preview.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvDetail.Appearance.Preview.ForeColor")));
            this.gvDetail.Appearance.Preview.Options.UseBackColor = true;
            this.gvDetail.Appearance.Preview.Options.UseFont = true;
            this.gvDetail.Appearance.Preview.Options.UseForeColor = true;
            this.gvDetail.Appearance.Row.BackColor = ((System.Drawing.Color)(resources.GetObject("gvDetail.Appearance.Row.BackColor")));
            this.gvDetail.Appearance.Row.Font = ((System.Drawing.Font)(resources.GetObject("gvDetail.Appearance.Row.Font")));
            this.gvDetail.Appearance.Row.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvDetail.Appearance.Row.ForeColor")));
            this.gvDetail.Appearance.Row.Options.UseBackColor = true;
            this.gvDetail.Appearance.Row.Options.UseFont = true;
            this.gvDetail.Appearance.Row.Options.UseForeColor = true;
            this.gvDetail.Appearance.RowSeparator.BackColor = ((System.Drawing.Color)(resources.GetObject("gvDetail.Appearance.RowSeparator.BackColor")));
            this.gvDetail.Appearance.RowSeparator.BackColor2 = ((System.Drawing.Color)(resources.GetObject("gvDetail.Appearance.RowSeparator.BackColor2")));
            this.gvDetail.Appearance.RowSeparator.Font = ((System.Drawing.Font)(resources.GetObject("gvDetail.Appearance.RowSeparator.Font")));
            this.gvDetail.Appearance.RowSeparator.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvDetail.Appearance.RowSeparator.ForeColor")));
            this.gvDetail.Appearance.RowSeparator.Options.UseBackColor = true;
            this.gvDetail.Appearance.RowSeparator.Options.UseFont = true;
            this.gvDetail.Appearance.RowSeparator.Options.UseForeColor = true;
            this.gvDetail.Appearance.SelectedRow.BackColor = ((System.Drawing.Color)(resources.GetObject("gvDetail.Appearance.SelectedRow.BackColor")));
            this.gvDetail.Appearance.SelectedRow.Font = ((System.Drawing.Font)(resources.GetObject("gvDetail.Appearance.SelectedRow.Font")));
            this.gvDetail.Appearance.SelectedRow.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvDetail.Appearance.SelectedRow.ForeColor")));
            this.gvDetail.Appearance.SelectedRow.Options.UseBackColor = true;
            this.gvDetail.Appearance.SelectedRow.Options.UseFont = true;
            this.gvDetail.Appearance.SelectedRow.Options.UseForeColor = true;
            this.gvDetail.Appearance.VertLine.BackColor = ((System.Drawing.Color)(resources.GetObject("gvDetail.Appearance.VertLine.BackColor")));
            this.gvDetail.Appearance.VertLine.Font = ((System.Drawing.Font)(resources.GetObject("gvDetail.Appearance.VertLine.Font")));
            this.gvDetail.Appearance.VertLine.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvDetail.Appearance.VertLine.ForeColor")));
            this.gvDetail.Appearance.VertLine.Options.UseBackColor = true;
            this.gvDetail.Appearance.VertLine.Options.UseFont = true;
            this.gvDetail.Appearance.VertLine.Options.UseForeColor = true;
            this.gvDetail.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colDocKey2,
            this.colDocNo2,
            this.colDebtorCode2,
            this.colDescription2,
            this.colDocDate2,
            this.colOrgDocDate2,
            this.colDocType2,
            this.colKnockOffDocKey,
            this.colKnockOffDocType,
            this.colAmount2});
            this.gvDetail.GridControl = this.gctrReport;
            this.gvDetail.Name = "gvDetail";
            this.gvDetail.OptionsBehavior.AllowIncrementalSearch = true;
            this.gvDetail.OptionsBehavior.Editable = false;
            this.gvDetail.OptionsDetail.AllowZoomDetail = false;
            this.gvDetail.OptionsPrint.ExpandAllDetails = true;
            this.gvDetail.OptionsPrint.PrintDetails = true;
            this.gvDetail.OptionsView.ShowGroupPanel = false;
            this.gvDetail.RowCellStyle += new DevExpress.XtraGrid.Views.Grid.RowCellStyleEventHandler(this.gvDetail_RowCellStyle);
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
            // colOrgDocDate2
            // 
            resources.ApplyResources(this.colOrgDocDate2, "colOrgDocDate2");
            this.colOrgDocDate2.FieldName = "DocDate2";
            this.colOrgDocDate2.Name = "colOrgDocDate2";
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
            // colAmount2
            // 
            resources.ApplyResources(this.colAmount2, "colAmount2");
            this.colAmount2.FieldName = "Amount";
            this.colAmount2.Name = "colAmount2";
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
            this.colSalesAgent,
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
            this.colCurrencySymbol,
            this.colIsGroupCompany,
            this.colBalanceBF,
            this.colCurrentBalance,
            this.colBalanceCF});
            this.gvSummary.GridControl = this.gctrReport;
            this.gvSummary.Name = "gvSummary";
            this.gvSummary.OptionsBehavior.AllowIncrementalSearch = true;
            this.gvSummary.OptionsBehavior.Editable = false;
            this.gvSummary.OptionsCustomization.AllowFilter = false;
            this.gvSummary.OptionsDetail.AllowZoomDetail = false;
            this.gvSummary.OptionsDetail.ShowDetailTabs = false;
            this.gvSummary.OptionsPrint.ExpandAllDetails = true;
            this.gvSummary.OptionsPrint.PrintDetails = true;
            this.gvSummary.OptionsView.EnableAppearanceEvenRow = true;
            this.gvSummary.OptionsView.EnableAppearanceOddRow = true;
            this.gvSummary.OptionsView.ShowGroupPanel = false;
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
            // colSalesAgent
            // 
            resources.ApplyResources(this.colSalesAgent, "colSalesAgent");
            this.colSalesAgent.FieldName = "SalesAgent";
            this.colSalesAgent.Name = "colSalesAgent";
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
            // colCurrencySymbol
            // 
            resources.ApplyResources(this.colCurrencySymbol, "colCurrencySymbol");
            this.colCurrencySymbol.FieldName = "CurrencySymbol";
            this.colCurrencySymbol.Name = "colCurrencySymbol";
            // 
            // colIsGroupCompany
            // 
            resources.ApplyResources(this.colIsGroupCompany, "colIsGroupCompany");
            this.colIsGroupCompany.FieldName = "IsGroupCompany";
            this.colIsGroupCompany.Name = "colIsGroupCompany";
            // 
            // colBalanceBF
            // 
            resources.ApplyResources(this.colBalanceBF, "colBalanceBF");
            this.colBalanceBF.FieldName = "BalanceBF";
            this.colBalanceBF.Name = "colBalanceBF";
            // 
            // colCurrentBalance
            // 
            resources.ApplyResources(this.colCurrentBalance, "colCurrentBalance");
            this.colCurrentBalance.FieldName = "CurrentBalance";
            this.colCurrentBalance.Name = "colCurrentBalance";
            // 
            // colBalanceCF
            // 
            resources.ApplyResources(this.colBalanceCF, "colBalanceCF");
            this.colBalanceCF.FieldName = "BalanceCF";
            this.colBalanceCF.Name = "colBalanceCF";
            // 
            // UCBalance
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.gctrReport);
            this.Name = "UCBalance";
            ((System.ComponentModel.ISupportInitialize)(this.gvBalance)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gctrReport)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvDetail)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvSummary)).EndInit();
            this.ResumeLayout(false);
        }

        private DevExpress.XtraGrid.Columns.GridColumn colAge;
        private DevExpress.XtraGrid.Columns.GridColumn colAmount1;
        private DevExpress.XtraGrid.Columns.GridColumn colAmount2;
        private DevExpress.XtraGrid.Columns.GridColumn colAreaCode;
        private DevExpress.XtraGrid.Columns.GridColumn colBalanceBF;
        private DevExpress.XtraGrid.Columns.GridColumn colBalanceCF;
        private DevExpress.XtraGrid.Columns.GridColumn colBalanceCF1;
        private DevExpress.XtraGrid.Columns.GridColumn colCompanyName;
        private DevExpress.XtraGrid.Columns.GridColumn colCreditLimit;
        private DevExpress.XtraGrid.Columns.GridColumn colCurrencyCode;
        private DevExpress.XtraGrid.Columns.GridColumn colCurrencySymbol;
        private DevExpress.XtraGrid.Columns.GridColumn colCurrentBalance;
        private DevExpress.XtraGrid.Columns.GridColumn colDebtorCode;
        private DevExpress.XtraGrid.Columns.GridColumn colDebtorCode1;
        private DevExpress.XtraGrid.Columns.GridColumn colDebtorCode2;
        private DevExpress.XtraGrid.Columns.GridColumn colDebtorType;
        private DevExpress.XtraGrid.Columns.GridColumn colDesc2;
        private DevExpress.XtraGrid.Columns.GridColumn colDescription;
        private DevExpress.XtraGrid.Columns.GridColumn colDescription2;
        private DevExpress.XtraGrid.Columns.GridColumn colDisplayTerm;
        private DevExpress.XtraGrid.Columns.GridColumn colDisplayTerm0;
        private DevExpress.XtraGrid.Columns.GridColumn colDocDate;
        private DevExpress.XtraGrid.Columns.GridColumn colDocDate2;
        private DevExpress.XtraGrid.Columns.GridColumn colDocKey;
        private DevExpress.XtraGrid.Columns.GridColumn colDocKey2;
        private DevExpress.XtraGrid.Columns.GridColumn colDocNo;
        private DevExpress.XtraGrid.Columns.GridColumn colDocNo2;
        private DevExpress.XtraGrid.Columns.GridColumn colDocType;
        private DevExpress.XtraGrid.Columns.GridColumn colDocType2;
        private DevExpress.XtraGrid.Columns.GridColumn colDueDate;
        private DevExpress.XtraGrid.Columns.GridColumn colEmailAddress;
        private DevExpress.XtraGrid.Columns.GridColumn colGroupDebtorCode;
        private DevExpress.XtraGrid.Columns.GridColumn colIsGroupCompany;
        private DevExpress.XtraGrid.Columns.GridColumn colKnockOffDocKey;
        private DevExpress.XtraGrid.Columns.GridColumn colKnockOffDocType;
        private DevExpress.XtraGrid.Columns.GridColumn colNatureOfBusiness;
        private DevExpress.XtraGrid.Columns.GridColumn colOverdueLimit;
        private DevExpress.XtraGrid.Columns.GridColumn colPhone1;
        private DevExpress.XtraGrid.Columns.GridColumn colRegisterNo;
        private DevExpress.XtraGrid.Columns.GridColumn colSalesAgent;
        private DevExpress.XtraGrid.Columns.GridColumn colSalesAgent1;
        private DevExpress.XtraGrid.Columns.GridColumn colSupplierDocNumber;
        private DevExpress.XtraGrid.Columns.GridColumn colWebURL;
        private DevExpress.XtraGrid.GridControl gctrReport;
        private DevExpress.XtraGrid.Views.Grid.GridView gvBalance;
        private DevExpress.XtraGrid.Views.Grid.GridView gvDetail;
        private DevExpress.XtraGrid.Views.Grid.GridView gvSummary;
        private DevExpress.XtraGrid.Columns.GridColumn colOrgDocDate;
        private DevExpress.XtraGrid.Columns.GridColumn colOrgDocDate2;
    }
}
