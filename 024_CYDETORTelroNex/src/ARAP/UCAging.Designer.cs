namespace CYDETOR.TelroNex.ARAP {
    partial class UCAging {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UCAging));
            DevExpress.XtraGrid.GridLevelNode gridLevelNode1 = new DevExpress.XtraGrid.GridLevelNode();
            DevExpress.XtraGrid.GridLevelNode gridLevelNode2 = new DevExpress.XtraGrid.GridLevelNode();
            this.gvDetail = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colGroupAccNo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colAccNo2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDocDate = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colOrgDocDate = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDueDate = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colAgingDate = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDocNo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colSupplierDocNumber = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDocType = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDisplayTerm = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colSalesAgent1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDetailBalance = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colOutstanding = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDetailAging0 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDetailAging1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDetailAging2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDetailAging3 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDetailAging4 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDetailAging5 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDetailAging6 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDetailAging7 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDetailAging8 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDetailAging9 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDetailAging10 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDetailAging11 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDetailAging12 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDetailAging13 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDetailAging14 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDetailAging15 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDetailAging16 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDetailAging17 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDetailAging18 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDetailAging19 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDetailAging20 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDetailAging21 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDetailAging22 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDetailAging23 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDetailAging1AndOver = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDetailAging2AndOver = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDetailAging3AndOver = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDetailAging4AndOver = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDetailAging5AndOver = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDetailAging6AndOver = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDetailAging7AndOver = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDetailAging8AndOver = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDetailAging9AndOver = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDetailAging10AndOver = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDetailAging11AndOver = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDetailAging12AndOver = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDetailAging13AndOver = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDetailAging14AndOver = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDetailAging15AndOver = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDetailAging16AndOver = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDetailAging17AndOver = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDetailAging18AndOver = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDetailAging19AndOver = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDetailAging20AndOver = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDetailAging21AndOver = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDetailAging22AndOver = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDetailAging23AndOver = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colIsOverDue = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemCheckEdit5 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.gctrAging = new DevExpress.XtraGrid.GridControl();
            this.gvPDCPayment = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colAccNo3 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDocNo3 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDocDate3 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCurrCode3 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colSalesAgent3 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCurrSymbol3 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colChequeNo3 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colPaymentAmt3 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gvMaster = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colAccNo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCompanyName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDesc2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colRegisterNo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colAddress1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colAddress2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colAddress3 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colAddress4 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDeliverAddr1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDeliverAddr2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDeliverAddr3 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDeliverAddr4 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colAttention = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colPhone1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colPhone2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colFax1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colFax2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colAreaCode = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colSalesAgent = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDebtorType = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colNatureOfBusiness = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colWebURL = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colEmailAddress = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDisplayTerm1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCreditLimit = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colAgingOn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colStatementType = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCurrencyCode = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colAllowExceedCreditLimit = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemCheckEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.colNote = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colExemptNo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colExpiryDate = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colPriceCategory = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colTaxType = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDiscountPercent = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colOverdueLimit = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colHasBonusPoint = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemCheckEdit2 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.colOpeningBonusPoint = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colIsGroupCompany = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemCheckEdit3 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.colIsActive = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemCheckEdit4 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.colAging0 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colAging1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colAging2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colAging3 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colAging4 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colAging5 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colAging6 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colAging7 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colAging8 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colAging9 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colAging10 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colAging11 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colAging12 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colAging13 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colAging14 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colAging15 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colAging16 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colAging17 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colAging18 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colAging19 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colAging20 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colAging21 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colAging22 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colAging23 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colAging1AndOver = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colAging2AndOver = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colAging3AndOver = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colAging4AndOver = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colAging5AndOver = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colAging6AndOver = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colAging7AndOver = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colAging8AndOver = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colAging9AndOver = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colAging10AndOver = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colAging11AndOver = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colAging12AndOver = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colAging13AndOver = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colAging14AndOver = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colAging15AndOver = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colAging16AndOver = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colAging17AndOver = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colAging18AndOver = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colAging19AndOver = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colAging20AndOver = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colAging21AndOver = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colAging22AndOver = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colAging23AndOver = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colAging24AndOver = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colBalance = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colTotalOverDue = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colSupplierDocNo = new DevExpress.XtraGrid.Columns.GridColumn();
            ((System.ComponentModel.ISupportInitialize)(this.gvDetail)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gctrAging)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvPDCPayment)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvMaster)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit4)).BeginInit();
            this.SuspendLayout();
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
            this.gvDetail.Appearance.FocusedRow.BorderColor = ((System.Drawing.Color)(resources.GetObject("gvDetail.Appearance.FocusedRow.BorderColor")));
            this.gvDetail.Appearance.FocusedRow.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvDetail.Appearance.FocusedRow.ForeColor")));
            this.gvDetail.Appearance.FocusedRow.Options.UseBackColor = true;
            this.gvDetail.Appearance.FocusedRow.Options.UseBorderColor = true;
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
            this.gvDetail.Appearance.HideSelectionRow.BorderColor = ((System.Drawing.Color)(resources.GetObject("gvDetail.Appearance.HideSelectionRow.BorderColor")));
            this.gvDetail.Appearance.HideSelectionRow.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvDetail.Appearance.HideSelectionRow.ForeColor")));
            this.gvDetail.Appearance.HideSelectionRow.Options.UseBackColor = true;
            this.gvDetail.Appearance.HideSelectionRow.Options.UseBorderColor = true;
            this.gvDetail.Appearance.HideSelectionRow.Options.UseForeColor = true;
            this.gvDetail.Appearance.HorzLine.BackColor = ((System.Drawing.Color)(resources.GetObject("gvDetail.Appearance.HorzLine.BackColor")));
            this.gvDetail.Appearance.HorzLine.Options.UseBackColor = true;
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
            this.gvDetail.Appearance.SelectedRow.BorderColor = ((System.Drawing.Color)(resources.GetObject("gvDetail.Appearance.SelectedRow.BorderColor")));
            this.gvDetail.Appearance.SelectedRow.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvDetail.Appearance.SelectedRow.ForeColor")));
            this.gvDetail.Appearance.SelectedRow.Options.UseBackColor = true;
            this.gvDetail.Appearance.SelectedRow.Options.UseBorderColor = true;
            this.gvDetail.Appearance.SelectedRow.Options.UseForeColor = true;
            this.gvDetail.Appearance.TopNewRow.BackColor = ((System.Drawing.Color)(resources.GetObject("gvDetail.Appearance.TopNewRow.BackColor")));
            this.gvDetail.Appearance.TopNewRow.Options.UseBackColor = true;
            this.gvDetail.Appearance.VertLine.BackColor = ((System.Drawing.Color)(resources.GetObject("gvDetail.Appearance.VertLine.BackColor")));
            this.gvDetail.Appearance.VertLine.Options.UseBackColor = true;
            this.gvDetail.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colGroupAccNo,
            this.colAccNo2,
            this.colDocDate,
            this.colOrgDocDate,
            this.colDueDate,
            this.colAgingDate,
            this.colDocNo,
            this.colSupplierDocNumber,
            this.colDocType,
            this.colDisplayTerm,
            this.colSalesAgent1,
            this.colDetailBalance,
            this.colOutstanding,
            this.colDetailAging0,
            this.colDetailAging1,
            this.colDetailAging2,
            this.colDetailAging3,
            this.colDetailAging4,
            this.colDetailAging5,
            this.colDetailAging6,
            this.colDetailAging7,
            this.colDetailAging8,
            this.colDetailAging9,
            this.colDetailAging10,
            this.colDetailAging11,
            this.colDetailAging12,
            this.colDetailAging13,
            this.colDetailAging14,
            this.colDetailAging15,
            this.colDetailAging16,
            this.colDetailAging17,
            this.colDetailAging18,
            this.colDetailAging19,
            this.colDetailAging20,
            this.colDetailAging21,
            this.colDetailAging22,
            this.colDetailAging23,
            this.colDetailAging1AndOver,
            this.colDetailAging2AndOver,
            this.colDetailAging3AndOver,
            this.colDetailAging4AndOver,
            this.colDetailAging5AndOver,
            this.colDetailAging6AndOver,
            this.colDetailAging7AndOver,
            this.colDetailAging8AndOver,
            this.colDetailAging9AndOver,
            this.colDetailAging10AndOver,
            this.colDetailAging11AndOver,
            this.colDetailAging12AndOver,
            this.colDetailAging13AndOver,
            this.colDetailAging14AndOver,
            this.colDetailAging15AndOver,
            this.colDetailAging16AndOver,
            this.colDetailAging17AndOver,
            this.colDetailAging18AndOver,
            this.colDetailAging19AndOver,
            this.colDetailAging20AndOver,
            this.colDetailAging21AndOver,
            this.colDetailAging22AndOver,
            this.colDetailAging23AndOver,
            this.colIsOverDue});
            this.gvDetail.GridControl = this.gctrAging;
            this.gvDetail.Name = "gvDetail";
            this.gvDetail.OptionsBehavior.AllowIncrementalSearch = true;
            this.gvDetail.OptionsBehavior.Editable = false;
            this.gvDetail.OptionsView.EnableAppearanceEvenRow = true;
            this.gvDetail.OptionsView.EnableAppearanceOddRow = true;
            this.gvDetail.OptionsView.ShowGroupPanel = false;
            this.gvDetail.RowCellStyle += new DevExpress.XtraGrid.Views.Grid.RowCellStyleEventHandler(this.gvDetail_RowCellStyle);
            this.gvDetail.EndSorting += new System.EventHandler(this.gvDetail_EndSorting);
            this.gvDetail.DoubleClick += new System.EventHandler(this.gvDetail_DoubleClick);
            // 
            // colGroupAccNo
            // 
            resources.ApplyResources(this.colGroupAccNo, "colGroupAccNo");
            this.colGroupAccNo.FieldName = "GroupDebtorCode";
            this.colGroupAccNo.Name = "colGroupAccNo";
            this.colGroupAccNo.OptionsColumn.AllowEdit = false;
            this.colGroupAccNo.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.colGroupAccNo.OptionsColumn.ReadOnly = true;
            this.colGroupAccNo.OptionsFilter.AllowFilter = false;
            // 
            // colAccNo2
            // 
            resources.ApplyResources(this.colAccNo2, "colAccNo2");
            this.colAccNo2.FieldName = "DebtorCode";
            this.colAccNo2.Name = "colAccNo2";
            this.colAccNo2.OptionsColumn.AllowEdit = false;
            this.colAccNo2.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.colAccNo2.OptionsColumn.ReadOnly = true;
            this.colAccNo2.OptionsFilter.AllowFilter = false;
            // 
            // colDocDate
            // 
            resources.ApplyResources(this.colDocDate, "colDocDate");
            this.colDocDate.FieldName = "DocDate";
            this.colDocDate.Name = "colDocDate";
            this.colDocDate.OptionsColumn.AllowEdit = false;
            this.colDocDate.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.colDocDate.OptionsColumn.ReadOnly = true;
            this.colDocDate.OptionsFilter.AllowFilter = false;
            // 
            // colOrgDocDate
            // 
            resources.ApplyResources(this.colOrgDocDate, "colOrgDocDate");
            this.colOrgDocDate.FieldName = "DocDate2";
            this.colOrgDocDate.Name = "colOrgDocDate";
            this.colOrgDocDate.OptionsColumn.AllowEdit = false;
            this.colOrgDocDate.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.colOrgDocDate.OptionsColumn.ReadOnly = true;
            this.colOrgDocDate.OptionsFilter.AllowFilter = false;
            // 
            // colDueDate
            // 
            resources.ApplyResources(this.colDueDate, "colDueDate");
            this.colDueDate.FieldName = "DueDate";
            this.colDueDate.Name = "colDueDate";
            this.colDueDate.OptionsColumn.AllowEdit = false;
            this.colDueDate.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.colDueDate.OptionsColumn.ReadOnly = true;
            this.colDueDate.OptionsFilter.AllowFilter = false;
            // 
            // colAgingDate
            // 
            resources.ApplyResources(this.colAgingDate, "colAgingDate");
            this.colAgingDate.FieldName = "AgingDate";
            this.colAgingDate.Name = "colAgingDate";
            // 
            // colDocNo
            // 
            resources.ApplyResources(this.colDocNo, "colDocNo");
            this.colDocNo.FieldName = "DocNo";
            this.colDocNo.Name = "colDocNo";
            this.colDocNo.OptionsColumn.AllowEdit = false;
            this.colDocNo.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.colDocNo.OptionsColumn.ReadOnly = true;
            this.colDocNo.OptionsFilter.AllowFilter = false;
            // 
            // colSupplierDocNumber
            // 
            resources.ApplyResources(this.colSupplierDocNumber, "colSupplierDocNumber");
            this.colSupplierDocNumber.FieldName = "SupplierDocNo";
            this.colSupplierDocNumber.Name = "colSupplierDocNumber";
            // 
            // colDocType
            // 
            resources.ApplyResources(this.colDocType, "colDocType");
            this.colDocType.FieldName = "DocType";
            this.colDocType.Name = "colDocType";
            this.colDocType.OptionsColumn.AllowEdit = false;
            this.colDocType.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.colDocType.OptionsColumn.ReadOnly = true;
            this.colDocType.OptionsFilter.AllowFilter = false;
            // 
            // colDisplayTerm
            // 
            resources.ApplyResources(this.colDisplayTerm, "colDisplayTerm");
            this.colDisplayTerm.FieldName = "DisplayTerm";
            this.colDisplayTerm.Name = "colDisplayTerm";
            this.colDisplayTerm.OptionsColumn.AllowEdit = false;
            this.colDisplayTerm.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.colDisplayTerm.OptionsColumn.ReadOnly = true;
            this.colDisplayTerm.OptionsFilter.AllowFilter = false;
            // 
            // colSalesAgent1
            // 
            resources.ApplyResources(this.colSalesAgent1, "colSalesAgent1");
            this.colSalesAgent1.FieldName = "SalesAgent";
            this.colSalesAgent1.Name = "colSalesAgent1";
            this.colSalesAgent1.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.colSalesAgent1.OptionsFilter.AllowFilter = false;
            // 
            // colDetailBalance
            // 
            resources.ApplyResources(this.colDetailBalance, "colDetailBalance");
            this.colDetailBalance.FieldName = "Balance";
            this.colDetailBalance.Name = "colDetailBalance";
            this.colDetailBalance.OptionsColumn.AllowEdit = false;
            this.colDetailBalance.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.colDetailBalance.OptionsColumn.ReadOnly = true;
            this.colDetailBalance.OptionsFilter.AllowFilter = false;
            // 
            // colOutstanding
            // 
            resources.ApplyResources(this.colOutstanding, "colOutstanding");
            this.colOutstanding.FieldName = "Outstanding";
            this.colOutstanding.Name = "colOutstanding";
            this.colOutstanding.OptionsColumn.AllowEdit = false;
            this.colOutstanding.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.colOutstanding.OptionsColumn.ReadOnly = true;
            this.colOutstanding.OptionsFilter.AllowFilter = false;
            // 
            // colDetailAging0
            // 
            resources.ApplyResources(this.colDetailAging0, "colDetailAging0");
            this.colDetailAging0.FieldName = "Aging0";
            this.colDetailAging0.Name = "colDetailAging0";
            this.colDetailAging0.OptionsColumn.AllowEdit = false;
            this.colDetailAging0.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.colDetailAging0.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.colDetailAging0.OptionsColumn.ReadOnly = true;
            this.colDetailAging0.OptionsFilter.AllowFilter = false;
            // 
            // colDetailAging1
            // 
            resources.ApplyResources(this.colDetailAging1, "colDetailAging1");
            this.colDetailAging1.FieldName = "Aging1";
            this.colDetailAging1.Name = "colDetailAging1";
            this.colDetailAging1.OptionsColumn.AllowEdit = false;
            this.colDetailAging1.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.colDetailAging1.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.colDetailAging1.OptionsColumn.ReadOnly = true;
            this.colDetailAging1.OptionsFilter.AllowFilter = false;
            // 
            // colDetailAging2
            // 
            resources.ApplyResources(this.colDetailAging2, "colDetailAging2");
            this.colDetailAging2.FieldName = "Aging2";
            this.colDetailAging2.Name = "colDetailAging2";
            this.colDetailAging2.OptionsColumn.AllowEdit = false;
            this.colDetailAging2.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.colDetailAging2.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.colDetailAging2.OptionsColumn.ReadOnly = true;
            this.colDetailAging2.OptionsFilter.AllowFilter = false;
            // 
            // colDetailAging3
            // 
            resources.ApplyResources(this.colDetailAging3, "colDetailAging3");
            this.colDetailAging3.FieldName = "Aging3";
            this.colDetailAging3.Name = "colDetailAging3";
            this.colDetailAging3.OptionsColumn.AllowEdit = false;
            this.colDetailAging3.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.colDetailAging3.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.colDetailAging3.OptionsColumn.ReadOnly = true;
            this.colDetailAging3.OptionsFilter.AllowFilter = false;
            // 
            // colDetailAging4
            // 
            resources.ApplyResources(this.colDetailAging4, "colDetailAging4");
            this.colDetailAging4.FieldName = "Aging4";
            this.colDetailAging4.Name = "colDetailAging4";
            this.colDetailAging4.OptionsColumn.AllowEdit = false;
            this.colDetailAging4.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.colDetailAging4.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.colDetailAging4.OptionsColumn.ReadOnly = true;
            this.colDetailAging4.OptionsFilter.AllowFilter = false;
            // 
            // colDetailAging5
            // 
            resources.ApplyResources(this.colDetailAging5, "colDetailAging5");
            this.colDetailAging5.FieldName = "Aging5";
            this.colDetailAging5.Name = "colDetailAging5";
            this.colDetailAging5.OptionsColumn.AllowEdit = false;
            this.colDetailAging5.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.colDetailAging5.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.colDetailAging5.OptionsColumn.ReadOnly = true;
            this.colDetailAging5.OptionsFilter.AllowFilter = false;
            // 
            // colDetailAging6
            // 
            resources.ApplyResources(this.colDetailAging6, "colDetailAging6");
            this.colDetailAging6.FieldName = "Aging6";
            this.colDetailAging6.Name = "colDetailAging6";
            this.colDetailAging6.OptionsColumn.AllowEdit = false;
            this.colDetailAging6.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.colDetailAging6.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.colDetailAging6.OptionsColumn.ReadOnly = true;
            this.colDetailAging6.OptionsFilter.AllowFilter = false;
            // 
            // colDetailAging7
            // 
            resources.ApplyResources(this.colDetailAging7, "colDetailAging7");
            this.colDetailAging7.FieldName = "Aging7";
            this.colDetailAging7.Name = "colDetailAging7";
            this.colDetailAging7.OptionsColumn.AllowEdit = false;
            this.colDetailAging7.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.colDetailAging7.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.colDetailAging7.OptionsColumn.ReadOnly = true;
            this.colDetailAging7.OptionsFilter.AllowFilter = false;
            // 
            // colDetailAging8
            // 
            resources.ApplyResources(this.colDetailAging8, "colDetailAging8");
            this.colDetailAging8.FieldName = "Aging8";
            this.colDetailAging8.Name = "colDetailAging8";
            this.colDetailAging8.OptionsColumn.AllowEdit = false;
            this.colDetailAging8.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.colDetailAging8.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.colDetailAging8.OptionsColumn.ReadOnly = true;
            this.colDetailAging8.OptionsFilter.AllowFilter = false;
            // 
            // colDetailAging9
            // 
            resources.ApplyResources(this.colDetailAging9, "colDetailAging9");
            this.colDetailAging9.FieldName = "Aging9";
            this.colDetailAging9.Name = "colDetailAging9";
            this.colDetailAging9.OptionsColumn.AllowEdit = false;
            this.colDetailAging9.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.colDetailAging9.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.colDetailAging9.OptionsColumn.ReadOnly = true;
            this.colDetailAging9.OptionsFilter.AllowFilter = false;
            // 
            // colDetailAging10
            // 
            resources.ApplyResources(this.colDetailAging10, "colDetailAging10");
            this.colDetailAging10.FieldName = "Aging10";
            this.colDetailAging10.Name = "colDetailAging10";
            this.colDetailAging10.OptionsColumn.AllowEdit = false;
            this.colDetailAging10.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.colDetailAging10.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.colDetailAging10.OptionsColumn.ReadOnly = true;
            this.colDetailAging10.OptionsFilter.AllowFilter = false;
            // 
            // colDetailAging11
            // 
            resources.ApplyResources(this.colDetailAging11, "colDetailAging11");
            this.colDetailAging11.FieldName = "Aging11";
            this.colDetailAging11.Name = "colDetailAging11";
            this.colDetailAging11.OptionsColumn.AllowEdit = false;
            this.colDetailAging11.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.colDetailAging11.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.colDetailAging11.OptionsColumn.ReadOnly = true;
            this.colDetailAging11.OptionsFilter.AllowFilter = false;
            // 
            // colDetailAging12
            // 
            resources.ApplyResources(this.colDetailAging12, "colDetailAging12");
            this.colDetailAging12.FieldName = "Aging12";
            this.colDetailAging12.Name = "colDetailAging12";
            this.colDetailAging12.OptionsColumn.AllowEdit = false;
            this.colDetailAging12.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.colDetailAging12.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.colDetailAging12.OptionsColumn.ReadOnly = true;
            this.colDetailAging12.OptionsFilter.AllowFilter = false;
            // 
            // colDetailAging13
            // 
            resources.ApplyResources(this.colDetailAging13, "colDetailAging13");
            this.colDetailAging13.FieldName = "Aging13";
            this.colDetailAging13.Name = "colDetailAging13";
            this.colDetailAging13.OptionsColumn.AllowEdit = false;
            this.colDetailAging13.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.colDetailAging13.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.colDetailAging13.OptionsColumn.ReadOnly = true;
            this.colDetailAging13.OptionsFilter.AllowFilter = false;
            // 
            // colDetailAging14
            // 
            resources.ApplyResources(this.colDetailAging14, "colDetailAging14");
            this.colDetailAging14.FieldName = "Aging14";
            this.colDetailAging14.Name = "colDetailAging14";
            this.colDetailAging14.OptionsColumn.AllowEdit = false;
            this.colDetailAging14.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.colDetailAging14.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.colDetailAging14.OptionsColumn.ReadOnly = true;
            this.colDetailAging14.OptionsFilter.AllowFilter = false;
            // 
            // colDetailAging15
            // 
            resources.ApplyResources(this.colDetailAging15, "colDetailAging15");
            this.colDetailAging15.FieldName = "Aging15";
            this.colDetailAging15.Name = "colDetailAging15";
            this.colDetailAging15.OptionsColumn.AllowEdit = false;
            this.colDetailAging15.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.colDetailAging15.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.colDetailAging15.OptionsColumn.ReadOnly = true;
            this.colDetailAging15.OptionsFilter.AllowFilter = false;
            // 
            // colDetailAging16
            // 
            resources.ApplyResources(this.colDetailAging16, "colDetailAging16");
            this.colDetailAging16.FieldName = "Aging16";
            this.colDetailAging16.Name = "colDetailAging16";
            this.colDetailAging16.OptionsColumn.AllowEdit = false;
            this.colDetailAging16.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.colDetailAging16.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.colDetailAging16.OptionsColumn.ReadOnly = true;
            this.colDetailAging16.OptionsFilter.AllowFilter = false;
            // 
            // colDetailAging17
            // 
            resources.ApplyResources(this.colDetailAging17, "colDetailAging17");
            this.colDetailAging17.FieldName = "Aging17";
            this.colDetailAging17.Name = "colDetailAging17";
            this.colDetailAging17.OptionsColumn.AllowEdit = false;
            this.colDetailAging17.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.colDetailAging17.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.colDetailAging17.OptionsColumn.ReadOnly = true;
            this.colDetailAging17.OptionsFilter.AllowFilter = false;
            // 
            // colDetailAging18
            // 
            resources.ApplyResources(this.colDetailAging18, "colDetailAging18");
            this.colDetailAging18.FieldName = "Aging18";
            this.colDetailAging18.Name = "colDetailAging18";
            this.colDetailAging18.OptionsColumn.AllowEdit = false;
            this.colDetailAging18.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.colDetailAging18.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.colDetailAging18.OptionsColumn.ReadOnly = true;
            this.colDetailAging18.OptionsFilter.AllowFilter = false;
            // 
            // colDetailAging19
            // 
            resources.ApplyResources(this.colDetailAging19, "colDetailAging19");
            this.colDetailAging19.FieldName = "Aging19";
            this.colDetailAging19.Name = "colDetailAging19";
            this.colDetailAging19.OptionsColumn.AllowEdit = false;
            this.colDetailAging19.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.colDetailAging19.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.colDetailAging19.OptionsColumn.ReadOnly = true;
            this.colDetailAging19.OptionsFilter.AllowFilter = false;
            // 
            // colDetailAging20
            // 
            resources.ApplyResources(this.colDetailAging20, "colDetailAging20");
            this.colDetailAging20.FieldName = "Aging20";
            this.colDetailAging20.Name = "colDetailAging20";
            this.colDetailAging20.OptionsColumn.AllowEdit = false;
            this.colDetailAging20.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.colDetailAging20.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.colDetailAging20.OptionsColumn.ReadOnly = true;
            this.colDetailAging20.OptionsFilter.AllowFilter = false;
            // 
            // colDetailAging21
            // 
            resources.ApplyResources(this.colDetailAging21, "colDetailAging21");
            this.colDetailAging21.FieldName = "Aging21";
            this.colDetailAging21.Name = "colDetailAging21";
            this.colDetailAging21.OptionsColumn.AllowEdit = false;
            this.colDetailAging21.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.colDetailAging21.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.colDetailAging21.OptionsColumn.ReadOnly = true;
            this.colDetailAging21.OptionsFilter.AllowFilter = false;
            // 
            // colDetailAging22
            // 
            resources.ApplyResources(this.colDetailAging22, "colDetailAging22");
            this.colDetailAging22.FieldName = "Aging22";
            this.colDetailAging22.Name = "colDetailAging22";
            this.colDetailAging22.OptionsColumn.AllowEdit = false;
            this.colDetailAging22.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.colDetailAging22.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.colDetailAging22.OptionsColumn.ReadOnly = true;
            this.colDetailAging22.OptionsFilter.AllowFilter = false;
            // 
            // colDetailAging23
            // 
            resources.ApplyResources(this.colDetailAging23, "colDetailAging23");
            this.colDetailAging23.FieldName = "Aging23";
            this.colDetailAging23.Name = "colDetailAging23";
            this.colDetailAging23.OptionsColumn.AllowEdit = false;
            this.colDetailAging23.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.colDetailAging23.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.colDetailAging23.OptionsColumn.ReadOnly = true;
            this.colDetailAging23.OptionsFilter.AllowFilter = false;
            // 
            // colDetailAging1AndOver
            // 
            resources.ApplyResources(this.colDetailAging1AndOver, "colDetailAging1AndOver");
            this.colDetailAging1AndOver.FieldName = "Aging1AndOver";
            this.colDetailAging1AndOver.Name = "colDetailAging1AndOver";
            this.colDetailAging1AndOver.OptionsColumn.AllowEdit = false;
            this.colDetailAging1AndOver.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.colDetailAging1AndOver.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.colDetailAging1AndOver.OptionsColumn.ReadOnly = true;
            this.colDetailAging1AndOver.OptionsFilter.AllowFilter = false;
            // 
            // colDetailAging2AndOver
            // 
            resources.ApplyResources(this.colDetailAging2AndOver, "colDetailAging2AndOver");
            this.colDetailAging2AndOver.FieldName = "Aging2AndOver";
            this.colDetailAging2AndOver.Name = "colDetailAging2AndOver";
            this.colDetailAging2AndOver.OptionsColumn.AllowEdit = false;
            this.colDetailAging2AndOver.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.colDetailAging2AndOver.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.colDetailAging2AndOver.OptionsColumn.ReadOnly = true;
            this.colDetailAging2AndOver.OptionsFilter.AllowFilter = false;
            // 
            // colDetailAging3AndOver
            // 
            resources.ApplyResources(this.colDetailAging3AndOver, "colDetailAging3AndOver");
            this.colDetailAging3AndOver.FieldName = "Aging3AndOver";
            this.colDetailAging3AndOver.Name = "colDetailAging3AndOver";
            this.colDetailAging3AndOver.OptionsColumn.AllowEdit = false;
            this.colDetailAging3AndOver.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.colDetailAging3AndOver.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.colDetailAging3AndOver.OptionsColumn.ReadOnly = true;
            this.colDetailAging3AndOver.OptionsFilter.AllowFilter = false;
            // 
            // colDetailAging4AndOver
            // 
            resources.ApplyResources(this.colDetailAging4AndOver, "colDetailAging4AndOver");
            this.colDetailAging4AndOver.FieldName = "Aging4AndOver";
            this.colDetailAging4AndOver.Name = "colDetailAging4AndOver";
            this.colDetailAging4AndOver.OptionsColumn.AllowEdit = false;
            this.colDetailAging4AndOver.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.colDetailAging4AndOver.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.colDetailAging4AndOver.OptionsColumn.ReadOnly = true;
            this.colDetailAging4AndOver.OptionsFilter.AllowFilter = false;
            // 
            // colDetailAging5AndOver
            // 
            resources.ApplyResources(this.colDetailAging5AndOver, "colDetailAging5AndOver");
            this.colDetailAging5AndOver.FieldName = "Aging5AndOver";
            this.colDetailAging5AndOver.Name = "colDetailAging5AndOver";
            this.colDetailAging5AndOver.OptionsColumn.AllowEdit = false;
            this.colDetailAging5AndOver.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.colDetailAging5AndOver.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.colDetailAging5AndOver.OptionsColumn.ReadOnly = true;
            this.colDetailAging5AndOver.OptionsFilter.AllowFilter = false;
            // 
            // colDetailAging6AndOver
            // 
            resources.ApplyResources(this.colDetailAging6AndOver, "colDetailAging6AndOver");
            this.colDetailAging6AndOver.FieldName = "Aging6AndOver";
            this.colDetailAging6AndOver.Name = "colDetailAging6AndOver";
            this.colDetailAging6AndOver.OptionsColumn.AllowEdit = false;
            this.colDetailAging6AndOver.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.colDetailAging6AndOver.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.colDetailAging6AndOver.OptionsColumn.ReadOnly = true;
            this.colDetailAging6AndOver.OptionsFilter.AllowFilter = false;
            // 
            // colDetailAging7AndOver
            // 
            resources.ApplyResources(this.colDetailAging7AndOver, "colDetailAging7AndOver");
            this.colDetailAging7AndOver.FieldName = "Aging7AndOver";
            this.colDetailAging7AndOver.Name = "colDetailAging7AndOver";
            this.colDetailAging7AndOver.OptionsColumn.AllowEdit = false;
            this.colDetailAging7AndOver.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.colDetailAging7AndOver.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.colDetailAging7AndOver.OptionsColumn.ReadOnly = true;
            this.colDetailAging7AndOver.OptionsFilter.AllowFilter = false;
            // 
            // colDetailAging8AndOver
            // 
            resources.ApplyResources(this.colDetailAging8AndOver, "colDetailAging8AndOver");
            this.colDetailAging8AndOver.FieldName = "Aging8AndOver";
            this.colDetailAging8AndOver.Name = "colDetailAging8AndOver";
            this.colDetailAging8AndOver.OptionsColumn.AllowEdit = false;
            this.colDetailAging8AndOver.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.colDetailAging8AndOver.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.colDetailAging8AndOver.OptionsColumn.ReadOnly = true;
            this.colDetailAging8AndOver.OptionsFilter.AllowFilter = false;
            // 
            // colDetailAging9AndOver
            // 
            resources.ApplyResources(this.colDetailAging9AndOver, "colDetailAging9AndOver");
            this.colDetailAging9AndOver.FieldName = "Aging9AndOver";
            this.colDetailAging9AndOver.Name = "colDetailAging9AndOver";
            this.colDetailAging9AndOver.OptionsColumn.AllowEdit = false;
            this.colDetailAging9AndOver.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.colDetailAging9AndOver.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.colDetailAging9AndOver.OptionsColumn.ReadOnly = true;
            this.colDetailAging9AndOver.OptionsFilter.AllowFilter = false;
            // 
            // colDetailAging10AndOver
            // 
            resources.ApplyResources(this.colDetailAging10AndOver, "colDetailAging10AndOver");
            this.colDetailAging10AndOver.FieldName = "Aging10AndOver";
            this.colDetailAging10AndOver.Name = "colDetailAging10AndOver";
            this.colDetailAging10AndOver.OptionsColumn.AllowEdit = false;
            this.colDetailAging10AndOver.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.colDetailAging10AndOver.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.colDetailAging10AndOver.OptionsColumn.ReadOnly = true;
            this.colDetailAging10AndOver.OptionsFilter.AllowFilter = false;
            // 
            // colDetailAging11AndOver
            // 
            resources.ApplyResources(this.colDetailAging11AndOver, "colDetailAging11AndOver");
            this.colDetailAging11AndOver.FieldName = "Aging11AndOver";
            this.colDetailAging11AndOver.Name = "colDetailAging11AndOver";
            this.colDetailAging11AndOver.OptionsColumn.AllowEdit = false;
            this.colDetailAging11AndOver.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.colDetailAging11AndOver.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.colDetailAging11AndOver.OptionsColumn.ReadOnly = true;
            this.colDetailAging11AndOver.OptionsFilter.AllowFilter = false;
            // 
            // colDetailAging12AndOver
            // 
            resources.ApplyResources(this.colDetailAging12AndOver, "colDetailAging12AndOver");
            this.colDetailAging12AndOver.FieldName = "Aging12AndOver";
            this.colDetailAging12AndOver.Name = "colDetailAging12AndOver";
            this.colDetailAging12AndOver.OptionsColumn.AllowEdit = false;
            this.colDetailAging12AndOver.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.colDetailAging12AndOver.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.colDetailAging12AndOver.OptionsColumn.ReadOnly = true;
            this.colDetailAging12AndOver.OptionsFilter.AllowFilter = false;
            // 
            // colDetailAging13AndOver
            // 
            resources.ApplyResources(this.colDetailAging13AndOver, "colDetailAging13AndOver");
            this.colDetailAging13AndOver.FieldName = "Aging13AndOver";
            this.colDetailAging13AndOver.Name = "colDetailAging13AndOver";
            this.colDetailAging13AndOver.OptionsColumn.AllowEdit = false;
            this.colDetailAging13AndOver.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.colDetailAging13AndOver.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.colDetailAging13AndOver.OptionsColumn.ReadOnly = true;
            this.colDetailAging13AndOver.OptionsFilter.AllowFilter = false;
            // 
            // colDetailAging14AndOver
            // 
            resources.ApplyResources(this.colDetailAging14AndOver, "colDetailAging14AndOver");
            this.colDetailAging14AndOver.FieldName = "Aging14AndOver";
            this.colDetailAging14AndOver.Name = "colDetailAging14AndOver";
            this.colDetailAging14AndOver.OptionsColumn.AllowEdit = false;
            this.colDetailAging14AndOver.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.colDetailAging14AndOver.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.colDetailAging14AndOver.OptionsColumn.ReadOnly = true;
            this.colDetailAging14AndOver.OptionsFilter.AllowFilter = false;
            // 
            // colDetailAging15AndOver
            // 
            resources.ApplyResources(this.colDetailAging15AndOver, "colDetailAging15AndOver");
            this.colDetailAging15AndOver.FieldName = "Aging15AndOver";
            this.colDetailAging15AndOver.Name = "colDetailAging15AndOver";
            this.colDetailAging15AndOver.OptionsColumn.AllowEdit = false;
            this.colDetailAging15AndOver.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.colDetailAging15AndOver.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.colDetailAging15AndOver.OptionsColumn.ReadOnly = true;
            this.colDetailAging15AndOver.OptionsFilter.AllowFilter = false;
            // 
            // colDetailAging16AndOver
            // 
            resources.ApplyResources(this.colDetailAging16AndOver, "colDetailAging16AndOver");
            this.colDetailAging16AndOver.FieldName = "Aging16AndOver";
            this.colDetailAging16AndOver.Name = "colDetailAging16AndOver";
            this.colDetailAging16AndOver.OptionsColumn.AllowEdit = false;
            this.colDetailAging16AndOver.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.colDetailAging16AndOver.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.colDetailAging16AndOver.OptionsColumn.ReadOnly = true;
            this.colDetailAging16AndOver.OptionsFilter.AllowFilter = false;
            // 
            // colDetailAging17AndOver
            // 
            resources.ApplyResources(this.colDetailAging17AndOver, "colDetailAging17AndOver");
            this.colDetailAging17AndOver.FieldName = "Aging17AndOver";
            this.colDetailAging17AndOver.Name = "colDetailAging17AndOver";
            this.colDetailAging17AndOver.OptionsColumn.AllowEdit = false;
            this.colDetailAging17AndOver.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.colDetailAging17AndOver.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.colDetailAging17AndOver.OptionsColumn.ReadOnly = true;
            this.colDetailAging17AndOver.OptionsFilter.AllowFilter = false;
            // 
            // colDetailAging18AndOver
            // 
            resources.ApplyResources(this.colDetailAging18AndOver, "colDetailAging18AndOver");
            this.colDetailAging18AndOver.FieldName = "Aging18AndOver";
            this.colDetailAging18AndOver.Name = "colDetailAging18AndOver";
            this.colDetailAging18AndOver.OptionsColumn.AllowEdit = false;
            this.colDetailAging18AndOver.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.colDetailAging18AndOver.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.colDetailAging18AndOver.OptionsColumn.ReadOnly = true;
            this.colDetailAging18AndOver.OptionsFilter.AllowFilter = false;
            // 
            // colDetailAging19AndOver
            // 
            resources.ApplyResources(this.colDetailAging19AndOver, "colDetailAging19AndOver");
            this.colDetailAging19AndOver.FieldName = "Aging19AndOver";
            this.colDetailAging19AndOver.Name = "colDetailAging19AndOver";
            this.colDetailAging19AndOver.OptionsColumn.AllowEdit = false;
            this.colDetailAging19AndOver.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.colDetailAging19AndOver.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.colDetailAging19AndOver.OptionsColumn.ReadOnly = true;
            this.colDetailAging19AndOver.OptionsFilter.AllowFilter = false;
            // 
            // colDetailAging20AndOver
            // 
            resources.ApplyResources(this.colDetailAging20AndOver, "colDetailAging20AndOver");
            this.colDetailAging20AndOver.FieldName = "Aging20AndOver";
            this.colDetailAging20AndOver.Name = "colDetailAging20AndOver";
            this.colDetailAging20AndOver.OptionsColumn.AllowEdit = false;
            this.colDetailAging20AndOver.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.colDetailAging20AndOver.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.colDetailAging20AndOver.OptionsColumn.ReadOnly = true;
            this.colDetailAging20AndOver.OptionsFilter.AllowFilter = false;
            // 
            // colDetailAging21AndOver
            // 
            resources.ApplyResources(this.colDetailAging21AndOver, "colDetailAging21AndOver");
            this.colDetailAging21AndOver.FieldName = "Aging21AndOver";
            this.colDetailAging21AndOver.Name = "colDetailAging21AndOver";
            this.colDetailAging21AndOver.OptionsColumn.AllowEdit = false;
            this.colDetailAging21AndOver.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.colDetailAging21AndOver.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.colDetailAging21AndOver.OptionsColumn.ReadOnly = true;
            this.colDetailAging21AndOver.OptionsFilter.AllowFilter = false;
            // 
            // colDetailAging22AndOver
            // 
            resources.ApplyResources(this.colDetailAging22AndOver, "colDetailAging22AndOver");
            this.colDetailAging22AndOver.FieldName = "Aging22AndOver";
            this.colDetailAging22AndOver.Name = "colDetailAging22AndOver";
            this.colDetailAging22AndOver.OptionsColumn.AllowEdit = false;
            this.colDetailAging22AndOver.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.colDetailAging22AndOver.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.colDetailAging22AndOver.OptionsColumn.ReadOnly = true;
            this.colDetailAging22AndOver.OptionsFilter.AllowFilter = false;
            // 
            // colDetailAging23AndOver
            // 
            resources.ApplyResources(this.colDetailAging23AndOver, "colDetailAging23AndOver");
            this.colDetailAging23AndOver.FieldName = "Aging23AndOver";
            this.colDetailAging23AndOver.Name = "colDetailAging23AndOver";
            this.colDetailAging23AndOver.OptionsColumn.AllowEdit = false;
            this.colDetailAging23AndOver.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.colDetailAging23AndOver.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.colDetailAging23AndOver.OptionsColumn.ReadOnly = true;
            this.colDetailAging23AndOver.OptionsFilter.AllowFilter = false;
            // 
            // colIsOverDue
            // 
            resources.ApplyResources(this.colIsOverDue, "colIsOverDue");
            this.colIsOverDue.ColumnEdit = this.repositoryItemCheckEdit5;
            this.colIsOverDue.FieldName = "IsOverDue";
            this.colIsOverDue.Name = "colIsOverDue";
            // 
            // repositoryItemCheckEdit5
            // 
            resources.ApplyResources(this.repositoryItemCheckEdit5, "repositoryItemCheckEdit5");
            this.repositoryItemCheckEdit5.Name = "repositoryItemCheckEdit5";
            this.repositoryItemCheckEdit5.NullStyle = DevExpress.XtraEditors.Controls.StyleIndeterminate.Unchecked;
            this.repositoryItemCheckEdit5.ValueChecked = "T";
            this.repositoryItemCheckEdit5.ValueUnchecked = "F";
            // 
            // gctrAging
            // 
            resources.ApplyResources(this.gctrAging, "gctrAging");
            gridLevelNode1.LevelTemplate = this.gvDetail;
            gridLevelNode1.RelationName = "Level1";
            gridLevelNode2.LevelTemplate = this.gvPDCPayment;
            gridLevelNode2.RelationName = "Level2";
            this.gctrAging.LevelTree.Nodes.AddRange(new DevExpress.XtraGrid.GridLevelNode[] {
            gridLevelNode1,
            gridLevelNode2});
            this.gctrAging.MainView = this.gvMaster;
            this.gctrAging.Name = "gctrAging";
            this.gctrAging.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemCheckEdit1,
            this.repositoryItemCheckEdit2,
            this.repositoryItemCheckEdit3,
            this.repositoryItemCheckEdit4,
            this.repositoryItemCheckEdit5});
            this.gctrAging.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvPDCPayment,
            this.gvMaster,
            this.gvDetail});
            // 
            // gvPDCPayment
            // 
            this.gvPDCPayment.Appearance.ColumnFilterButton.BackColor = ((System.Drawing.Color)(resources.GetObject("gvPDCPayment.Appearance.ColumnFilterButton.BackColor")));
            this.gvPDCPayment.Appearance.ColumnFilterButton.BorderColor = ((System.Drawing.Color)(resources.GetObject("gvPDCPayment.Appearance.ColumnFilterButton.BorderColor")));
            this.gvPDCPayment.Appearance.ColumnFilterButton.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvPDCPayment.Appearance.ColumnFilterButton.ForeColor")));
            this.gvPDCPayment.Appearance.ColumnFilterButton.Options.UseBackColor = true;
            this.gvPDCPayment.Appearance.ColumnFilterButton.Options.UseBorderColor = true;
            this.gvPDCPayment.Appearance.ColumnFilterButton.Options.UseForeColor = true;
            this.gvPDCPayment.Appearance.ColumnFilterButtonActive.BackColor = ((System.Drawing.Color)(resources.GetObject("gvPDCPayment.Appearance.ColumnFilterButtonActive.BackColor")));
            this.gvPDCPayment.Appearance.ColumnFilterButtonActive.BorderColor = ((System.Drawing.Color)(resources.GetObject("gvPDCPayment.Appearance.ColumnFilterButtonActive.BorderColor")));
            this.gvPDCPayment.Appearance.ColumnFilterButtonActive.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvPDCPayment.Appearance.ColumnFilterButtonActive.ForeColor")));
            this.gvPDCPayment.Appearance.ColumnFilterButtonActive.Options.UseBackColor = true;
            this.gvPDCPayment.Appearance.ColumnFilterButtonActive.Options.UseBorderColor = true;
            this.gvPDCPayment.Appearance.ColumnFilterButtonActive.Options.UseForeColor = true;
            this.gvPDCPayment.Appearance.Empty.BackColor = ((System.Drawing.Color)(resources.GetObject("gvPDCPayment.Appearance.Empty.BackColor")));
            this.gvPDCPayment.Appearance.Empty.BackColor2 = ((System.Drawing.Color)(resources.GetObject("gvPDCPayment.Appearance.Empty.BackColor2")));
            this.gvPDCPayment.Appearance.Empty.Options.UseBackColor = true;
            this.gvPDCPayment.Appearance.EvenRow.BackColor = ((System.Drawing.Color)(resources.GetObject("gvPDCPayment.Appearance.EvenRow.BackColor")));
            this.gvPDCPayment.Appearance.EvenRow.BorderColor = ((System.Drawing.Color)(resources.GetObject("gvPDCPayment.Appearance.EvenRow.BorderColor")));
            this.gvPDCPayment.Appearance.EvenRow.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvPDCPayment.Appearance.EvenRow.ForeColor")));
            this.gvPDCPayment.Appearance.EvenRow.Options.UseBackColor = true;
            this.gvPDCPayment.Appearance.EvenRow.Options.UseBorderColor = true;
            this.gvPDCPayment.Appearance.EvenRow.Options.UseForeColor = true;
            this.gvPDCPayment.Appearance.FilterCloseButton.BackColor = ((System.Drawing.Color)(resources.GetObject("gvPDCPayment.Appearance.FilterCloseButton.BackColor")));
            this.gvPDCPayment.Appearance.FilterCloseButton.BorderColor = ((System.Drawing.Color)(resources.GetObject("gvPDCPayment.Appearance.FilterCloseButton.BorderColor")));
            this.gvPDCPayment.Appearance.FilterCloseButton.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvPDCPayment.Appearance.FilterCloseButton.ForeColor")));
            this.gvPDCPayment.Appearance.FilterCloseButton.Options.UseBackColor = true;
            this.gvPDCPayment.Appearance.FilterCloseButton.Options.UseBorderColor = true;
            this.gvPDCPayment.Appearance.FilterCloseButton.Options.UseForeColor = true;
            this.gvPDCPayment.Appearance.FilterPanel.BackColor = ((System.Drawing.Color)(resources.GetObject("gvPDCPayment.Appearance.FilterPanel.BackColor")));
            this.gvPDCPayment.Appearance.FilterPanel.BackColor2 = ((System.Drawing.Color)(resources.GetObject("gvPDCPayment.Appearance.FilterPanel.BackColor2")));
            this.gvPDCPayment.Appearance.FilterPanel.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvPDCPayment.Appearance.FilterPanel.ForeColor")));
            this.gvPDCPayment.Appearance.FilterPanel.Options.UseBackColor = true;
            this.gvPDCPayment.Appearance.FilterPanel.Options.UseForeColor = true;
            this.gvPDCPayment.Appearance.FixedLine.BackColor = ((System.Drawing.Color)(resources.GetObject("gvPDCPayment.Appearance.FixedLine.BackColor")));
            this.gvPDCPayment.Appearance.FixedLine.Options.UseBackColor = true;
            this.gvPDCPayment.Appearance.FocusedCell.BackColor = ((System.Drawing.Color)(resources.GetObject("gvPDCPayment.Appearance.FocusedCell.BackColor")));
            this.gvPDCPayment.Appearance.FocusedCell.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvPDCPayment.Appearance.FocusedCell.ForeColor")));
            this.gvPDCPayment.Appearance.FocusedCell.Options.UseBackColor = true;
            this.gvPDCPayment.Appearance.FocusedCell.Options.UseForeColor = true;
            this.gvPDCPayment.Appearance.FocusedRow.BackColor = ((System.Drawing.Color)(resources.GetObject("gvPDCPayment.Appearance.FocusedRow.BackColor")));
            this.gvPDCPayment.Appearance.FocusedRow.BorderColor = ((System.Drawing.Color)(resources.GetObject("gvPDCPayment.Appearance.FocusedRow.BorderColor")));
            this.gvPDCPayment.Appearance.FocusedRow.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvPDCPayment.Appearance.FocusedRow.ForeColor")));
            this.gvPDCPayment.Appearance.FocusedRow.Options.UseBackColor = true;
            this.gvPDCPayment.Appearance.FocusedRow.Options.UseBorderColor = true;
            this.gvPDCPayment.Appearance.FocusedRow.Options.UseForeColor = true;
            this.gvPDCPayment.Appearance.FooterPanel.BackColor = ((System.Drawing.Color)(resources.GetObject("gvPDCPayment.Appearance.FooterPanel.BackColor")));
            this.gvPDCPayment.Appearance.FooterPanel.BorderColor = ((System.Drawing.Color)(resources.GetObject("gvPDCPayment.Appearance.FooterPanel.BorderColor")));
            this.gvPDCPayment.Appearance.FooterPanel.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvPDCPayment.Appearance.FooterPanel.ForeColor")));
            this.gvPDCPayment.Appearance.FooterPanel.Options.UseBackColor = true;
            this.gvPDCPayment.Appearance.FooterPanel.Options.UseBorderColor = true;
            this.gvPDCPayment.Appearance.FooterPanel.Options.UseForeColor = true;
            this.gvPDCPayment.Appearance.GroupButton.BackColor = ((System.Drawing.Color)(resources.GetObject("gvPDCPayment.Appearance.GroupButton.BackColor")));
            this.gvPDCPayment.Appearance.GroupButton.BorderColor = ((System.Drawing.Color)(resources.GetObject("gvPDCPayment.Appearance.GroupButton.BorderColor")));
            this.gvPDCPayment.Appearance.GroupButton.Options.UseBackColor = true;
            this.gvPDCPayment.Appearance.GroupButton.Options.UseBorderColor = true;
            this.gvPDCPayment.Appearance.GroupFooter.BackColor = ((System.Drawing.Color)(resources.GetObject("gvPDCPayment.Appearance.GroupFooter.BackColor")));
            this.gvPDCPayment.Appearance.GroupFooter.BorderColor = ((System.Drawing.Color)(resources.GetObject("gvPDCPayment.Appearance.GroupFooter.BorderColor")));
            this.gvPDCPayment.Appearance.GroupFooter.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvPDCPayment.Appearance.GroupFooter.ForeColor")));
            this.gvPDCPayment.Appearance.GroupFooter.Options.UseBackColor = true;
            this.gvPDCPayment.Appearance.GroupFooter.Options.UseBorderColor = true;
            this.gvPDCPayment.Appearance.GroupFooter.Options.UseForeColor = true;
            this.gvPDCPayment.Appearance.GroupPanel.BackColor = ((System.Drawing.Color)(resources.GetObject("gvPDCPayment.Appearance.GroupPanel.BackColor")));
            this.gvPDCPayment.Appearance.GroupPanel.BackColor2 = ((System.Drawing.Color)(resources.GetObject("gvPDCPayment.Appearance.GroupPanel.BackColor2")));
            this.gvPDCPayment.Appearance.GroupPanel.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvPDCPayment.Appearance.GroupPanel.ForeColor")));
            this.gvPDCPayment.Appearance.GroupPanel.Options.UseBackColor = true;
            this.gvPDCPayment.Appearance.GroupPanel.Options.UseForeColor = true;
            this.gvPDCPayment.Appearance.GroupRow.BackColor = ((System.Drawing.Color)(resources.GetObject("gvPDCPayment.Appearance.GroupRow.BackColor")));
            this.gvPDCPayment.Appearance.GroupRow.BorderColor = ((System.Drawing.Color)(resources.GetObject("gvPDCPayment.Appearance.GroupRow.BorderColor")));
            this.gvPDCPayment.Appearance.GroupRow.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvPDCPayment.Appearance.GroupRow.ForeColor")));
            this.gvPDCPayment.Appearance.GroupRow.Options.UseBackColor = true;
            this.gvPDCPayment.Appearance.GroupRow.Options.UseBorderColor = true;
            this.gvPDCPayment.Appearance.GroupRow.Options.UseForeColor = true;
            this.gvPDCPayment.Appearance.HeaderPanel.BackColor = ((System.Drawing.Color)(resources.GetObject("gvPDCPayment.Appearance.HeaderPanel.BackColor")));
            this.gvPDCPayment.Appearance.HeaderPanel.BorderColor = ((System.Drawing.Color)(resources.GetObject("gvPDCPayment.Appearance.HeaderPanel.BorderColor")));
            this.gvPDCPayment.Appearance.HeaderPanel.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvPDCPayment.Appearance.HeaderPanel.ForeColor")));
            this.gvPDCPayment.Appearance.HeaderPanel.Options.UseBackColor = true;
            this.gvPDCPayment.Appearance.HeaderPanel.Options.UseBorderColor = true;
            this.gvPDCPayment.Appearance.HeaderPanel.Options.UseForeColor = true;
            this.gvPDCPayment.Appearance.HideSelectionRow.BackColor = ((System.Drawing.Color)(resources.GetObject("gvPDCPayment.Appearance.HideSelectionRow.BackColor")));
            this.gvPDCPayment.Appearance.HideSelectionRow.BorderColor = ((System.Drawing.Color)(resources.GetObject("gvPDCPayment.Appearance.HideSelectionRow.BorderColor")));
            this.gvPDCPayment.Appearance.HideSelectionRow.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvPDCPayment.Appearance.HideSelectionRow.ForeColor")));
            this.gvPDCPayment.Appearance.HideSelectionRow.Options.UseBackColor = true;
            this.gvPDCPayment.Appearance.HideSelectionRow.Options.UseBorderColor = true;
            this.gvPDCPayment.Appearance.HideSelectionRow.Options.UseForeColor = true;
            this.gvPDCPayment.Appearance.HorzLine.BackColor = ((System.Drawing.Color)(resources.GetObject("gvPDCPayment.Appearance.HorzLine.BackColor")));
            this.gvPDCPayment.Appearance.HorzLine.Options.UseBackColor = true;
            this.gvPDCPayment.Appearance.OddRow.BackColor = ((System.Drawing.Color)(resources.GetObject("gvPDCPayment.Appearance.OddRow.BackColor")));
            this.gvPDCPayment.Appearance.OddRow.BorderColor = ((System.Drawing.Color)(resources.GetObject("gvPDCPayment.Appearance.OddRow.BorderColor")));
            this.gvPDCPayment.Appearance.OddRow.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvPDCPayment.Appearance.OddRow.ForeColor")));
            this.gvPDCPayment.Appearance.OddRow.Options.UseBackColor = true;
            this.gvPDCPayment.Appearance.OddRow.Options.UseBorderColor = true;
            this.gvPDCPayment.Appearance.OddRow.Options.UseForeColor = true;
            this.gvPDCPayment.Appearance.Preview.BackColor = ((System.Drawing.Color)(resources.GetObject("gvPDCPayment.Appearance.Preview.BackColor")));
            this.gvPDCPayment.Appearance.Preview.Font = ((System.Drawing.Font)(resources.GetObject("gvPDCPayment.Appearance.Preview.Font")));
            this.gvPDCPayment.Appearance.Preview.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvPDCPayment.Appearance.Preview.ForeColor")));
            this.gvPDCPayment.Appearance.Preview.Options.UseBackColor = true;
            this.gvPDCPayment.Appearance.Preview.Options.UseFont = true;
            this.gvPDCPayment.Appearance.Preview.Options.UseForeColor = true;
            this.gvPDCPayment.Appearance.Row.BackColor = ((System.Drawing.Color)(resources.GetObject("gvPDCPayment.Appearance.Row.BackColor")));
            this.gvPDCPayment.Appearance.Row.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvPDCPayment.Appearance.Row.ForeColor")));
            this.gvPDCPayment.Appearance.Row.Options.UseBackColor = true;
            this.gvPDCPayment.Appearance.Row.Options.UseForeColor = true;
            this.gvPDCPayment.Appearance.RowSeparator.BackColor = ((System.Drawing.Color)(resources.GetObject("gvPDCPayment.Appearance.RowSeparator.BackColor")));
            this.gvPDCPayment.Appearance.RowSeparator.BackColor2 = ((System.Drawing.Color)(resources.GetObject("gvPDCPayment.Appearance.RowSeparator.BackColor2")));
            this.gvPDCPayment.Appearance.RowSeparator.Options.UseBackColor = true;
            this.gvPDCPayment.Appearance.SelectedRow.BackColor = ((System.Drawing.Color)(resources.GetObject("gvPDCPayment.Appearance.SelectedRow.BackColor")));
            this.gvPDCPayment.Appearance.SelectedRow.BorderColor = ((System.Drawing.Color)(resources.GetObject("gvPDCPayment.Appearance.SelectedRow.BorderColor")));
            this.gvPDCPayment.Appearance.SelectedRow.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvPDCPayment.Appearance.SelectedRow.ForeColor")));
            this.gvPDCPayment.Appearance.SelectedRow.Options.UseBackColor = true;
            this.gvPDCPayment.Appearance.SelectedRow.Options.UseBorderColor = true;
            this.gvPDCPayment.Appearance.SelectedRow.Options.UseForeColor = true;
            this.gvPDCPayment.Appearance.TopNewRow.BackColor = ((System.Drawing.Color)(resources.GetObject("gvPDCPayment.Appearance.TopNewRow.BackColor")));
            this.gvPDCPayment.Appearance.TopNewRow.Options.UseBackColor = true;
            this.gvPDCPayment.Appearance.VertLine.BackColor = ((System.Drawing.Color)(resources.GetObject("gvPDCPayment.Appearance.VertLine.BackColor")));
            this.gvPDCPayment.Appearance.VertLine.Options.UseBackColor = true;
            this.gvPDCPayment.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colAccNo3,
            this.colDocNo3,
            this.colDocDate3,
            this.colCurrCode3,
            this.colSalesAgent3,
            this.colCurrSymbol3,
            this.colChequeNo3,
            this.colPaymentAmt3});
            this.gvPDCPayment.GridControl = this.gctrAging;
            this.gvPDCPayment.Name = "gvPDCPayment";
            this.gvPDCPayment.OptionsBehavior.AllowIncrementalSearch = true;
            this.gvPDCPayment.OptionsBehavior.Editable = false;
            this.gvPDCPayment.OptionsDetail.AllowZoomDetail = false;
            this.gvPDCPayment.OptionsPrint.ExpandAllDetails = true;
            this.gvPDCPayment.OptionsPrint.PrintDetails = true;
            this.gvPDCPayment.OptionsView.EnableAppearanceEvenRow = true;
            this.gvPDCPayment.OptionsView.EnableAppearanceOddRow = true;
            this.gvPDCPayment.OptionsView.ShowGroupPanel = false;
            // 
            // colAccNo3
            // 
            resources.ApplyResources(this.colAccNo3, "colAccNo3");
            this.colAccNo3.FieldName = "DebtorCode";
            this.colAccNo3.Name = "colAccNo3";
            // 
            // colDocNo3
            // 
            resources.ApplyResources(this.colDocNo3, "colDocNo3");
            this.colDocNo3.FieldName = "DocNo";
            this.colDocNo3.Name = "colDocNo3";
            // 
            // colDocDate3
            // 
            resources.ApplyResources(this.colDocDate3, "colDocDate3");
            this.colDocDate3.FieldName = "DocDate";
            this.colDocDate3.Name = "colDocDate3";
            // 
            // colCurrCode3
            // 
            resources.ApplyResources(this.colCurrCode3, "colCurrCode3");
            this.colCurrCode3.FieldName = "CurrencyCode";
            this.colCurrCode3.Name = "colCurrCode3";
            // 
            // colSalesAgent3
            // 
            resources.ApplyResources(this.colSalesAgent3, "colSalesAgent3");
            this.colSalesAgent3.FieldName = "SalesAgent";
            this.colSalesAgent3.Name = "colSalesAgent3";
            // 
            // colCurrSymbol3
            // 
            resources.ApplyResources(this.colCurrSymbol3, "colCurrSymbol3");
            this.colCurrSymbol3.FieldName = "CurrencySymbol";
            this.colCurrSymbol3.Name = "colCurrSymbol3";
            // 
            // colChequeNo3
            // 
            resources.ApplyResources(this.colChequeNo3, "colChequeNo3");
            this.colChequeNo3.FieldName = "ChequeNo";
            this.colChequeNo3.Name = "colChequeNo3";
            // 
            // colPaymentAmt3
            // 
            resources.ApplyResources(this.colPaymentAmt3, "colPaymentAmt3");
            this.colPaymentAmt3.FieldName = "PaymentAmt";
            this.colPaymentAmt3.Name = "colPaymentAmt3";
            // 
            // gvMaster
            // 
            this.gvMaster.Appearance.ColumnFilterButton.BackColor = ((System.Drawing.Color)(resources.GetObject("gvMaster.Appearance.ColumnFilterButton.BackColor")));
            this.gvMaster.Appearance.ColumnFilterButton.BorderColor = ((System.Drawing.Color)(resources.GetObject("gvMaster.Appearance.ColumnFilterButton.BorderColor")));
            this.gvMaster.Appearance.ColumnFilterButton.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvMaster.Appearance.ColumnFilterButton.ForeColor")));
            this.gvMaster.Appearance.ColumnFilterButton.Options.UseBackColor = true;
            this.gvMaster.Appearance.ColumnFilterButton.Options.UseBorderColor = true;
            this.gvMaster.Appearance.ColumnFilterButton.Options.UseForeColor = true;
            this.gvMaster.Appearance.ColumnFilterButtonActive.BackColor = ((System.Drawing.Color)(resources.GetObject("gvMaster.Appearance.ColumnFilterButtonActive.BackColor")));
            this.gvMaster.Appearance.ColumnFilterButtonActive.BorderColor = ((System.Drawing.Color)(resources.GetObject("gvMaster.Appearance.ColumnFilterButtonActive.BorderColor")));
            this.gvMaster.Appearance.ColumnFilterButtonActive.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvMaster.Appearance.ColumnFilterButtonActive.ForeColor")));
            this.gvMaster.Appearance.ColumnFilterButtonActive.Options.UseBackColor = true;
            this.gvMaster.Appearance.ColumnFilterButtonActive.Options.UseBorderColor = true;
            this.gvMaster.Appearance.ColumnFilterButtonActive.Options.UseForeColor = true;
            this.gvMaster.Appearance.Empty.BackColor = ((System.Drawing.Color)(resources.GetObject("gvMaster.Appearance.Empty.BackColor")));
            this.gvMaster.Appearance.Empty.BackColor2 = ((System.Drawing.Color)(resources.GetObject("gvMaster.Appearance.Empty.BackColor2")));
            this.gvMaster.Appearance.Empty.Options.UseBackColor = true;
            this.gvMaster.Appearance.EvenRow.BackColor = ((System.Drawing.Color)(resources.GetObject("gvMaster.Appearance.EvenRow.BackColor")));
            this.gvMaster.Appearance.EvenRow.BorderColor = ((System.Drawing.Color)(resources.GetObject("gvMaster.Appearance.EvenRow.BorderColor")));
            this.gvMaster.Appearance.EvenRow.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvMaster.Appearance.EvenRow.ForeColor")));
            this.gvMaster.Appearance.EvenRow.Options.UseBackColor = true;
            this.gvMaster.Appearance.EvenRow.Options.UseBorderColor = true;
            this.gvMaster.Appearance.EvenRow.Options.UseForeColor = true;
            this.gvMaster.Appearance.FilterCloseButton.BackColor = ((System.Drawing.Color)(resources.GetObject("gvMaster.Appearance.FilterCloseButton.BackColor")));
            this.gvMaster.Appearance.FilterCloseButton.BorderColor = ((System.Drawing.Color)(resources.GetObject("gvMaster.Appearance.FilterCloseButton.BorderColor")));
            this.gvMaster.Appearance.FilterCloseButton.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvMaster.Appearance.FilterCloseButton.ForeColor")));
            this.gvMaster.Appearance.FilterCloseButton.Options.UseBackColor = true;
            this.gvMaster.Appearance.FilterCloseButton.Options.UseBorderColor = true;
            this.gvMaster.Appearance.FilterCloseButton.Options.UseForeColor = true;
            this.gvMaster.Appearance.FilterPanel.BackColor = ((System.Drawing.Color)(resources.GetObject("gvMaster.Appearance.FilterPanel.BackColor")));
            this.gvMaster.Appearance.FilterPanel.BackColor2 = ((System.Drawing.Color)(resources.GetObject("gvMaster.Appearance.FilterPanel.BackColor2")));
            this.gvMaster.Appearance.FilterPanel.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvMaster.Appearance.FilterPanel.ForeColor")));
            this.gvMaster.Appearance.FilterPanel.Options.UseBackColor = true;
            this.gvMaster.Appearance.FilterPanel.Options.UseForeColor = true;
            this.gvMaster.Appearance.FixedLine.BackColor = ((System.Drawing.Color)(resources.GetObject("gvMaster.Appearance.FixedLine.BackColor")));
            this.gvMaster.Appearance.FixedLine.Options.UseBackColor = true;
            this.gvMaster.Appearance.FocusedCell.BackColor = ((System.Drawing.Color)(resources.GetObject("gvMaster.Appearance.FocusedCell.BackColor")));
            this.gvMaster.Appearance.FocusedCell.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvMaster.Appearance.FocusedCell.ForeColor")));
            this.gvMaster.Appearance.FocusedCell.Options.UseBackColor = true;
            this.gvMaster.Appearance.FocusedCell.Options.UseForeColor = true;
            this.gvMaster.Appearance.FocusedRow.BackColor = ((System.Drawing.Color)(resources.GetObject("gvMaster.Appearance.FocusedRow.BackColor")));
            this.gvMaster.Appearance.FocusedRow.BorderColor = ((System.Drawing.Color)(resources.GetObject("gvMaster.Appearance.FocusedRow.BorderColor")));
            this.gvMaster.Appearance.FocusedRow.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvMaster.Appearance.FocusedRow.ForeColor")));
            this.gvMaster.Appearance.FocusedRow.Options.UseBackColor = true;
            this.gvMaster.Appearance.FocusedRow.Options.UseBorderColor = true;
            this.gvMaster.Appearance.FocusedRow.Options.UseForeColor = true;
            this.gvMaster.Appearance.FooterPanel.BackColor = ((System.Drawing.Color)(resources.GetObject("gvMaster.Appearance.FooterPanel.BackColor")));
            this.gvMaster.Appearance.FooterPanel.BorderColor = ((System.Drawing.Color)(resources.GetObject("gvMaster.Appearance.FooterPanel.BorderColor")));
            this.gvMaster.Appearance.FooterPanel.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvMaster.Appearance.FooterPanel.ForeColor")));
            this.gvMaster.Appearance.FooterPanel.Options.UseBackColor = true;
            this.gvMaster.Appearance.FooterPanel.Options.UseBorderColor = true;
            this.gvMaster.Appearance.FooterPanel.Options.UseForeColor = true;
            this.gvMaster.Appearance.GroupButton.BackColor = ((System.Drawing.Color)(resources.GetObject("gvMaster.Appearance.GroupButton.BackColor")));
            this.gvMaster.Appearance.GroupButton.BorderColor = ((System.Drawing.Color)(resources.GetObject("gvMaster.Appearance.GroupButton.BorderColor")));
            this.gvMaster.Appearance.GroupButton.Options.UseBackColor = true;
            this.gvMaster.Appearance.GroupButton.Options.UseBorderColor = true;
            this.gvMaster.Appearance.GroupFooter.BackColor = ((System.Drawing.Color)(resources.GetObject("gvMaster.Appearance.GroupFooter.BackColor")));
            this.gvMaster.Appearance.GroupFooter.BorderColor = ((System.Drawing.Color)(resources.GetObject("gvMaster.Appearance.GroupFooter.BorderColor")));
            this.gvMaster.Appearance.GroupFooter.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvMaster.Appearance.GroupFooter.ForeColor")));
            this.gvMaster.Appearance.GroupFooter.Options.UseBackColor = true;
            this.gvMaster.Appearance.GroupFooter.Options.UseBorderColor = true;
            this.gvMaster.Appearance.GroupFooter.Options.UseForeColor = true;
            this.gvMaster.Appearance.GroupPanel.BackColor = ((System.Drawing.Color)(resources.GetObject("gvMaster.Appearance.GroupPanel.BackColor")));
            this.gvMaster.Appearance.GroupPanel.BackColor2 = ((System.Drawing.Color)(resources.GetObject("gvMaster.Appearance.GroupPanel.BackColor2")));
            this.gvMaster.Appearance.GroupPanel.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvMaster.Appearance.GroupPanel.ForeColor")));
            this.gvMaster.Appearance.GroupPanel.Options.UseBackColor = true;
            this.gvMaster.Appearance.GroupPanel.Options.UseForeColor = true;
            this.gvMaster.Appearance.GroupRow.BackColor = ((System.Drawing.Color)(resources.GetObject("gvMaster.Appearance.GroupRow.BackColor")));
            this.gvMaster.Appearance.GroupRow.BorderColor = ((System.Drawing.Color)(resources.GetObject("gvMaster.Appearance.GroupRow.BorderColor")));
            this.gvMaster.Appearance.GroupRow.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvMaster.Appearance.GroupRow.ForeColor")));
            this.gvMaster.Appearance.GroupRow.Options.UseBackColor = true;
            this.gvMaster.Appearance.GroupRow.Options.UseBorderColor = true;
            this.gvMaster.Appearance.GroupRow.Options.UseForeColor = true;
            this.gvMaster.Appearance.HeaderPanel.BackColor = ((System.Drawing.Color)(resources.GetObject("gvMaster.Appearance.HeaderPanel.BackColor")));
            this.gvMaster.Appearance.HeaderPanel.BorderColor = ((System.Drawing.Color)(resources.GetObject("gvMaster.Appearance.HeaderPanel.BorderColor")));
            this.gvMaster.Appearance.HeaderPanel.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvMaster.Appearance.HeaderPanel.ForeColor")));
            this.gvMaster.Appearance.HeaderPanel.Options.UseBackColor = true;
            this.gvMaster.Appearance.HeaderPanel.Options.UseBorderColor = true;
            this.gvMaster.Appearance.HeaderPanel.Options.UseForeColor = true;
            this.gvMaster.Appearance.HideSelectionRow.BackColor = ((System.Drawing.Color)(resources.GetObject("gvMaster.Appearance.HideSelectionRow.BackColor")));
            this.gvMaster.Appearance.HideSelectionRow.BorderColor = ((System.Drawing.Color)(resources.GetObject("gvMaster.Appearance.HideSelectionRow.BorderColor")));
            this.gvMaster.Appearance.HideSelectionRow.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvMaster.Appearance.HideSelectionRow.ForeColor")));
            this.gvMaster.Appearance.HideSelectionRow.Options.UseBackColor = true;
            this.gvMaster.Appearance.HideSelectionRow.Options.UseBorderColor = true;
            this.gvMaster.Appearance.HideSelectionRow.Options.UseForeColor = true;
            this.gvMaster.Appearance.HorzLine.BackColor = ((System.Drawing.Color)(resources.GetObject("gvMaster.Appearance.HorzLine.BackColor")));
            this.gvMaster.Appearance.HorzLine.Options.UseBackColor = true;
            this.gvMaster.Appearance.OddRow.BackColor = ((System.Drawing.Color)(resources.GetObject("gvMaster.Appearance.OddRow.BackColor")));
            this.gvMaster.Appearance.OddRow.BorderColor = ((System.Drawing.Color)(resources.GetObject("gvMaster.Appearance.OddRow.BorderColor")));
            this.gvMaster.Appearance.OddRow.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvMaster.Appearance.OddRow.ForeColor")));
            this.gvMaster.Appearance.OddRow.Options.UseBackColor = true;
            this.gvMaster.Appearance.OddRow.Options.UseBorderColor = true;
            this.gvMaster.Appearance.OddRow.Options.UseForeColor = true;
            this.gvMaster.Appearance.Preview.Font = ((System.Drawing.Font)(resources.GetObject("gvMaster.Appearance.Preview.Font")));
            this.gvMaster.Appearance.Preview.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvMaster.Appearance.Preview.ForeColor")));
            this.gvMaster.Appearance.Preview.Options.UseFont = true;
            this.gvMaster.Appearance.Preview.Options.UseForeColor = true;
            this.gvMaster.Appearance.Row.BackColor = ((System.Drawing.Color)(resources.GetObject("gvMaster.Appearance.Row.BackColor")));
            this.gvMaster.Appearance.Row.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvMaster.Appearance.Row.ForeColor")));
            this.gvMaster.Appearance.Row.Options.UseBackColor = true;
            this.gvMaster.Appearance.Row.Options.UseForeColor = true;
            this.gvMaster.Appearance.RowSeparator.BackColor = ((System.Drawing.Color)(resources.GetObject("gvMaster.Appearance.RowSeparator.BackColor")));
            this.gvMaster.Appearance.RowSeparator.BackColor2 = ((System.Drawing.Color)(resources.GetObject("gvMaster.Appearance.RowSeparator.BackColor2")));
            this.gvMaster.Appearance.RowSeparator.Options.UseBackColor = true;
            this.gvMaster.Appearance.SelectedRow.BackColor = ((System.Drawing.Color)(resources.GetObject("gvMaster.Appearance.SelectedRow.BackColor")));
            this.gvMaster.Appearance.SelectedRow.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvMaster.Appearance.SelectedRow.ForeColor")));
            this.gvMaster.Appearance.SelectedRow.Options.UseBackColor = true;
            this.gvMaster.Appearance.SelectedRow.Options.UseForeColor = true;
            this.gvMaster.Appearance.TopNewRow.BackColor = ((System.Drawing.Color)(resources.GetObject("gvMaster.Appearance.TopNewRow.BackColor")));
            this.gvMaster.Appearance.TopNewRow.Options.UseBackColor = true;
            this.gvMaster.Appearance.VertLine.BackColor = ((System.Drawing.Color)(resources.GetObject("gvMaster.Appearance.VertLine.BackColor")));
            this.gvMaster.Appearance.VertLine.Options.UseBackColor = true;
            this.gvMaster.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colAccNo,
            this.colCompanyName,
            this.colDesc2,
            this.colRegisterNo,
            this.colAddress1,
            this.colAddress2,
            this.colAddress3,
            this.colAddress4,
            this.colDeliverAddr1,
            this.colDeliverAddr2,
            this.colDeliverAddr3,
            this.colDeliverAddr4,
            this.colAttention,
            this.colPhone1,
            this.colPhone2,
            this.colFax1,
            this.colFax2,
            this.colAreaCode,
            this.colSalesAgent,
            this.colDebtorType,
            this.colNatureOfBusiness,
            this.colWebURL,
            this.colEmailAddress,
            this.colDisplayTerm1,
            this.colCreditLimit,
            this.colAgingOn,
            this.colStatementType,
            this.colCurrencyCode,
            this.colAllowExceedCreditLimit,
            this.colNote,
            this.colExemptNo,
            this.colExpiryDate,
            this.colPriceCategory,
            this.colTaxType,
            this.colDiscountPercent,
            this.colOverdueLimit,
            this.colHasBonusPoint,
            this.colOpeningBonusPoint,
            this.colIsGroupCompany,
            this.colIsActive,
            this.colAging0,
            this.colAging1,
            this.colAging2,
            this.colAging3,
            this.colAging4,
            this.colAging5,
            this.colAging6,
            this.colAging7,
            this.colAging8,
            this.colAging9,
            this.colAging10,
            this.colAging11,
            this.colAging12,
            this.colAging13,
            this.colAging14,
            this.colAging15,
            this.colAging16,
            this.colAging17,
            this.colAging18,
            this.colAging19,
            this.colAging20,
            this.colAging21,
            this.colAging22,
            this.colAging23,
            this.colAging1AndOver,
            this.colAging2AndOver,
            this.colAging3AndOver,
            this.colAging4AndOver,
            this.colAging5AndOver,
            this.colAging6AndOver,
            this.colAging7AndOver,
            this.colAging8AndOver,
            this.colAging9AndOver,
            this.colAging10AndOver,
            this.colAging11AndOver,
            this.colAging12AndOver,
            this.colAging13AndOver,
            this.colAging14AndOver,
            this.colAging15AndOver,
            this.colAging16AndOver,
            this.colAging17AndOver,
            this.colAging18AndOver,
            this.colAging19AndOver,
            this.colAging20AndOver,
            this.colAging21AndOver,
            this.colAging22AndOver,
            this.colAging23AndOver,
            this.colAging24AndOver,
            this.colBalance,
            this.colTotalOverDue});
            this.gvMaster.GridControl = this.gctrAging;
            this.gvMaster.Name = "gvMaster";
            this.gvMaster.OptionsBehavior.AllowIncrementalSearch = true;
            this.gvMaster.OptionsBehavior.Editable = false;
            this.gvMaster.OptionsCustomization.AllowFilter = false;
            this.gvMaster.OptionsDetail.AllowZoomDetail = false;
            this.gvMaster.OptionsPrint.ExpandAllDetails = true;
            this.gvMaster.OptionsPrint.PrintDetails = true;
            this.gvMaster.OptionsView.EnableAppearanceEvenRow = true;
            this.gvMaster.OptionsView.EnableAppearanceOddRow = true;
            this.gvMaster.OptionsView.ShowGroupPanel = false;
            // 
            // colAccNo
            // 
            resources.ApplyResources(this.colAccNo, "colAccNo");
            this.colAccNo.FieldName = "AccNo";
            this.colAccNo.Name = "colAccNo";
            this.colAccNo.OptionsColumn.AllowEdit = false;
            this.colAccNo.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.colAccNo.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.colAccNo.OptionsColumn.ReadOnly = true;
            this.colAccNo.OptionsFilter.AllowFilter = false;
            // 
            // colCompanyName
            // 
            resources.ApplyResources(this.colCompanyName, "colCompanyName");
            this.colCompanyName.FieldName = "CompanyName";
            this.colCompanyName.Name = "colCompanyName";
            this.colCompanyName.OptionsColumn.AllowEdit = false;
            this.colCompanyName.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.colCompanyName.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.colCompanyName.OptionsColumn.ReadOnly = true;
            this.colCompanyName.OptionsFilter.AllowFilter = false;
            // 
            // colDesc2
            // 
            resources.ApplyResources(this.colDesc2, "colDesc2");
            this.colDesc2.FieldName = "Desc2";
            this.colDesc2.Name = "colDesc2";
            this.colDesc2.OptionsColumn.AllowEdit = false;
            this.colDesc2.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.colDesc2.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.colDesc2.OptionsColumn.ReadOnly = true;
            this.colDesc2.OptionsFilter.AllowFilter = false;
            // 
            // colRegisterNo
            // 
            resources.ApplyResources(this.colRegisterNo, "colRegisterNo");
            this.colRegisterNo.FieldName = "RegisterNo";
            this.colRegisterNo.Name = "colRegisterNo";
            this.colRegisterNo.OptionsColumn.AllowEdit = false;
            this.colRegisterNo.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.colRegisterNo.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.colRegisterNo.OptionsColumn.ReadOnly = true;
            this.colRegisterNo.OptionsFilter.AllowFilter = false;
            // 
            // colAddress1
            // 
            resources.ApplyResources(this.colAddress1, "colAddress1");
            this.colAddress1.FieldName = "Address1";
            this.colAddress1.Name = "colAddress1";
            this.colAddress1.OptionsColumn.AllowEdit = false;
            this.colAddress1.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.colAddress1.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.colAddress1.OptionsColumn.ReadOnly = true;
            this.colAddress1.OptionsFilter.AllowFilter = false;
            // 
            // colAddress2
            // 
            resources.ApplyResources(this.colAddress2, "colAddress2");
            this.colAddress2.FieldName = "Address2";
            this.colAddress2.Name = "colAddress2";
            this.colAddress2.OptionsColumn.AllowEdit = false;
            this.colAddress2.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.colAddress2.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.colAddress2.OptionsColumn.ReadOnly = true;
            this.colAddress2.OptionsFilter.AllowFilter = false;
            // 
            // colAddress3
            // 
            resources.ApplyResources(this.colAddress3, "colAddress3");
            this.colAddress3.FieldName = "Address3";
            this.colAddress3.Name = "colAddress3";
            this.colAddress3.OptionsColumn.AllowEdit = false;
            this.colAddress3.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.colAddress3.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.colAddress3.OptionsColumn.ReadOnly = true;
            this.colAddress3.OptionsFilter.AllowFilter = false;
            // 
            // colAddress4
            // 
            resources.ApplyResources(this.colAddress4, "colAddress4");
            this.colAddress4.FieldName = "Address4";
            this.colAddress4.Name = "colAddress4";
            this.colAddress4.OptionsColumn.AllowEdit = false;
            this.colAddress4.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.colAddress4.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.colAddress4.OptionsColumn.ReadOnly = true;
            this.colAddress4.OptionsFilter.AllowFilter = false;
            // 
            // colDeliverAddr1
            // 
            resources.ApplyResources(this.colDeliverAddr1, "colDeliverAddr1");
            this.colDeliverAddr1.FieldName = "DeliverAddr1";
            this.colDeliverAddr1.Name = "colDeliverAddr1";
            this.colDeliverAddr1.OptionsColumn.AllowEdit = false;
            this.colDeliverAddr1.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.colDeliverAddr1.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.colDeliverAddr1.OptionsColumn.ReadOnly = true;
            this.colDeliverAddr1.OptionsFilter.AllowFilter = false;
            // 
            // colDeliverAddr2
            // 
            resources.ApplyResources(this.colDeliverAddr2, "colDeliverAddr2");
            this.colDeliverAddr2.FieldName = "DeliverAddr2";
            this.colDeliverAddr2.Name = "colDeliverAddr2";
            this.colDeliverAddr2.OptionsColumn.AllowEdit = false;
            this.colDeliverAddr2.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.colDeliverAddr2.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.colDeliverAddr2.OptionsColumn.ReadOnly = true;
            this.colDeliverAddr2.OptionsFilter.AllowFilter = false;
            // 
            // colDeliverAddr3
            // 
            resources.ApplyResources(this.colDeliverAddr3, "colDeliverAddr3");
            this.colDeliverAddr3.FieldName = "DeliverAddr3";
            this.colDeliverAddr3.Name = "colDeliverAddr3";
            this.colDeliverAddr3.OptionsColumn.AllowEdit = false;
            this.colDeliverAddr3.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.colDeliverAddr3.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.colDeliverAddr3.OptionsColumn.ReadOnly = true;
            this.colDeliverAddr3.OptionsFilter.AllowFilter = false;
            // 
            // colDeliverAddr4
            // 
            resources.ApplyResources(this.colDeliverAddr4, "colDeliverAddr4");
            this.colDeliverAddr4.FieldName = "DeliverAddr4";
            this.colDeliverAddr4.Name = "colDeliverAddr4";
            this.colDeliverAddr4.OptionsColumn.AllowEdit = false;
            this.colDeliverAddr4.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.colDeliverAddr4.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.colDeliverAddr4.OptionsColumn.ReadOnly = true;
            this.colDeliverAddr4.OptionsFilter.AllowFilter = false;
            // 
            // colAttention
            // 
            resources.ApplyResources(this.colAttention, "colAttention");
            this.colAttention.FieldName = "Attention";
            this.colAttention.Name = "colAttention";
            this.colAttention.OptionsColumn.AllowEdit = false;
            this.colAttention.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.colAttention.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.colAttention.OptionsColumn.ReadOnly = true;
            this.colAttention.OptionsFilter.AllowFilter = false;
            // 
            // colPhone1
            // 
            resources.ApplyResources(this.colPhone1, "colPhone1");
            this.colPhone1.FieldName = "Phone1";
            this.colPhone1.Name = "colPhone1";
            this.colPhone1.OptionsColumn.AllowEdit = false;
            this.colPhone1.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.colPhone1.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.colPhone1.OptionsColumn.ReadOnly = true;
            this.colPhone1.OptionsFilter.AllowFilter = false;
            // 
            // colPhone2
            // 
            resources.ApplyResources(this.colPhone2, "colPhone2");
            this.colPhone2.FieldName = "Phone2";
            this.colPhone2.Name = "colPhone2";
            this.colPhone2.OptionsColumn.AllowEdit = false;
            this.colPhone2.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.colPhone2.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.colPhone2.OptionsColumn.ReadOnly = true;
            this.colPhone2.OptionsFilter.AllowFilter = false;
            // 
            // colFax1
            // 
            resources.ApplyResources(this.colFax1, "colFax1");
            this.colFax1.FieldName = "Fax1";
            this.colFax1.Name = "colFax1";
            this.colFax1.OptionsColumn.AllowEdit = false;
            this.colFax1.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.colFax1.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.colFax1.OptionsColumn.ReadOnly = true;
            this.colFax1.OptionsFilter.AllowFilter = false;
            // 
            // colFax2
            // 
            resources.ApplyResources(this.colFax2, "colFax2");
            this.colFax2.FieldName = "Fax2";
            this.colFax2.Name = "colFax2";
            this.colFax2.OptionsColumn.AllowEdit = false;
            this.colFax2.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.colFax2.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.colFax2.OptionsColumn.ReadOnly = true;
            this.colFax2.OptionsFilter.AllowFilter = false;
            // 
            // colAreaCode
            // 
            resources.ApplyResources(this.colAreaCode, "colAreaCode");
            this.colAreaCode.FieldName = "AreaCode";
            this.colAreaCode.Name = "colAreaCode";
            this.colAreaCode.OptionsColumn.AllowEdit = false;
            this.colAreaCode.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.colAreaCode.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.colAreaCode.OptionsColumn.ReadOnly = true;
            this.colAreaCode.OptionsFilter.AllowFilter = false;
            // 
            // colSalesAgent
            // 
            resources.ApplyResources(this.colSalesAgent, "colSalesAgent");
            this.colSalesAgent.FieldName = "SalesAgent";
            this.colSalesAgent.Name = "colSalesAgent";
            this.colSalesAgent.OptionsColumn.AllowEdit = false;
            this.colSalesAgent.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.colSalesAgent.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.colSalesAgent.OptionsColumn.ReadOnly = true;
            this.colSalesAgent.OptionsFilter.AllowFilter = false;
            // 
            // colDebtorType
            // 
            resources.ApplyResources(this.colDebtorType, "colDebtorType");
            this.colDebtorType.FieldName = "DebtorType";
            this.colDebtorType.Name = "colDebtorType";
            this.colDebtorType.OptionsColumn.AllowEdit = false;
            this.colDebtorType.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.colDebtorType.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.colDebtorType.OptionsColumn.ReadOnly = true;
            this.colDebtorType.OptionsFilter.AllowFilter = false;
            // 
            // colNatureOfBusiness
            // 
            resources.ApplyResources(this.colNatureOfBusiness, "colNatureOfBusiness");
            this.colNatureOfBusiness.FieldName = "NatureOfBusiness";
            this.colNatureOfBusiness.Name = "colNatureOfBusiness";
            this.colNatureOfBusiness.OptionsColumn.AllowEdit = false;
            this.colNatureOfBusiness.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.colNatureOfBusiness.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.colNatureOfBusiness.OptionsColumn.ReadOnly = true;
            this.colNatureOfBusiness.OptionsFilter.AllowFilter = false;
            // 
            // colWebURL
            // 
            resources.ApplyResources(this.colWebURL, "colWebURL");
            this.colWebURL.FieldName = "WebURL";
            this.colWebURL.Name = "colWebURL";
            this.colWebURL.OptionsColumn.AllowEdit = false;
            this.colWebURL.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.colWebURL.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.colWebURL.OptionsColumn.ReadOnly = true;
            this.colWebURL.OptionsFilter.AllowFilter = false;
            // 
            // colEmailAddress
            // 
            resources.ApplyResources(this.colEmailAddress, "colEmailAddress");
            this.colEmailAddress.FieldName = "EmailAddress";
            this.colEmailAddress.Name = "colEmailAddress";
            this.colEmailAddress.OptionsColumn.AllowEdit = false;
            this.colEmailAddress.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.colEmailAddress.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.colEmailAddress.OptionsColumn.ReadOnly = true;
            this.colEmailAddress.OptionsFilter.AllowFilter = false;
            // 
            // colDisplayTerm1
            // 
            resources.ApplyResources(this.colDisplayTerm1, "colDisplayTerm1");
            this.colDisplayTerm1.FieldName = "DisplayTerm";
            this.colDisplayTerm1.Name = "colDisplayTerm1";
            this.colDisplayTerm1.OptionsColumn.AllowEdit = false;
            this.colDisplayTerm1.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.colDisplayTerm1.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.colDisplayTerm1.OptionsColumn.ReadOnly = true;
            this.colDisplayTerm1.OptionsFilter.AllowFilter = false;
            // 
            // colCreditLimit
            // 
            resources.ApplyResources(this.colCreditLimit, "colCreditLimit");
            this.colCreditLimit.FieldName = "CreditLimit";
            this.colCreditLimit.Name = "colCreditLimit";
            this.colCreditLimit.OptionsColumn.AllowEdit = false;
            this.colCreditLimit.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.colCreditLimit.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.colCreditLimit.OptionsColumn.ReadOnly = true;
            this.colCreditLimit.OptionsFilter.AllowFilter = false;
            // 
            // colAgingOn
            // 
            resources.ApplyResources(this.colAgingOn, "colAgingOn");
            this.colAgingOn.FieldName = "AgingOn";
            this.colAgingOn.Name = "colAgingOn";
            this.colAgingOn.OptionsColumn.AllowEdit = false;
            this.colAgingOn.OptionsColumn.AllowMove = false;
            this.colAgingOn.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.colAgingOn.OptionsColumn.ReadOnly = true;
            this.colAgingOn.OptionsFilter.AllowFilter = false;
            // 
            // colStatementType
            // 
            resources.ApplyResources(this.colStatementType, "colStatementType");
            this.colStatementType.FieldName = "StatementType";
            this.colStatementType.Name = "colStatementType";
            this.colStatementType.OptionsColumn.AllowEdit = false;
            this.colStatementType.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.colStatementType.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.colStatementType.OptionsColumn.ReadOnly = true;
            this.colStatementType.OptionsFilter.AllowFilter = false;
            // 
            // colCurrencyCode
            // 
            resources.ApplyResources(this.colCurrencyCode, "colCurrencyCode");
            this.colCurrencyCode.FieldName = "CurrencyCode";
            this.colCurrencyCode.Name = "colCurrencyCode";
            this.colCurrencyCode.OptionsColumn.AllowEdit = false;
            this.colCurrencyCode.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.colCurrencyCode.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.colCurrencyCode.OptionsColumn.ReadOnly = true;
            this.colCurrencyCode.OptionsFilter.AllowFilter = false;
            // 
            // colAllowExceedCreditLimit
            // 
            resources.ApplyResources(this.colAllowExceedCreditLimit, "colAllowExceedCreditLimit");
            this.colAllowExceedCreditLimit.ColumnEdit = this.repositoryItemCheckEdit1;
            this.colAllowExceedCreditLimit.FieldName = "AllowExceedCreditLimit";
            this.colAllowExceedCreditLimit.Name = "colAllowExceedCreditLimit";
            this.colAllowExceedCreditLimit.OptionsColumn.AllowEdit = false;
            this.colAllowExceedCreditLimit.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.colAllowExceedCreditLimit.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.colAllowExceedCreditLimit.OptionsColumn.ReadOnly = true;
            this.colAllowExceedCreditLimit.OptionsFilter.AllowFilter = false;
            // 
            // repositoryItemCheckEdit1
            // 
            resources.ApplyResources(this.repositoryItemCheckEdit1, "repositoryItemCheckEdit1");
            this.repositoryItemCheckEdit1.Name = "repositoryItemCheckEdit1";
            this.repositoryItemCheckEdit1.ValueChecked = "T";
            this.repositoryItemCheckEdit1.ValueUnchecked = "F";
            // 
            // colNote
            // 
            resources.ApplyResources(this.colNote, "colNote");
            this.colNote.FieldName = "Note";
            this.colNote.Name = "colNote";
            this.colNote.OptionsColumn.AllowEdit = false;
            this.colNote.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.colNote.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.colNote.OptionsColumn.ReadOnly = true;
            this.colNote.OptionsFilter.AllowFilter = false;
            // 
            // colExemptNo
            // 
            resources.ApplyResources(this.colExemptNo, "colExemptNo");
            this.colExemptNo.FieldName = "ExemptNo";
            this.colExemptNo.Name = "colExemptNo";
            this.colExemptNo.OptionsColumn.AllowEdit = false;
            this.colExemptNo.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.colExemptNo.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.colExemptNo.OptionsColumn.ReadOnly = true;
            this.colExemptNo.OptionsFilter.AllowFilter = false;
            // 
            // colExpiryDate
            // 
            resources.ApplyResources(this.colExpiryDate, "colExpiryDate");
            this.colExpiryDate.FieldName = "ExpiryDate";
            this.colExpiryDate.Name = "colExpiryDate";
            this.colExpiryDate.OptionsColumn.AllowEdit = false;
            this.colExpiryDate.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.colExpiryDate.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.colExpiryDate.OptionsColumn.ReadOnly = true;
            this.colExpiryDate.OptionsFilter.AllowFilter = false;
            // 
            // colPriceCategory
            // 
            resources.ApplyResources(this.colPriceCategory, "colPriceCategory");
            this.colPriceCategory.FieldName = "PriceCategory";
            this.colPriceCategory.Name = "colPriceCategory";
            this.colPriceCategory.OptionsColumn.AllowEdit = false;
            this.colPriceCategory.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.colPriceCategory.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.colPriceCategory.OptionsColumn.ReadOnly = true;
            this.colPriceCategory.OptionsFilter.AllowFilter = false;
            // 
            // colTaxType
            // 
            resources.ApplyResources(this.colTaxType, "colTaxType");
            this.colTaxType.FieldName = "TaxType";
            this.colTaxType.Name = "colTaxType";
            this.colTaxType.OptionsColumn.AllowEdit = false;
            this.colTaxType.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.colTaxType.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.colTaxType.OptionsColumn.ReadOnly = true;
            this.colTaxType.OptionsFilter.AllowFilter = false;
            // 
            // colDiscountPercent
            // 
            resources.ApplyResources(this.colDiscountPercent, "colDiscountPercent");
            this.colDiscountPercent.FieldName = "DiscountPercent";
            this.colDiscountPercent.Name = "colDiscountPercent";
            this.colDiscountPercent.OptionsColumn.AllowEdit = false;
            this.colDiscountPercent.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.colDiscountPercent.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.colDiscountPercent.OptionsColumn.ReadOnly = true;
            this.colDiscountPercent.OptionsFilter.AllowFilter = false;
            // 
            // colOverdueLimit
            // 
            resources.ApplyResources(this.colOverdueLimit, "colOverdueLimit");
            this.colOverdueLimit.FieldName = "OverdueLimit";
            this.colOverdueLimit.Name = "colOverdueLimit";
            this.colOverdueLimit.OptionsColumn.AllowEdit = false;
            this.colOverdueLimit.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.colOverdueLimit.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.colOverdueLimit.OptionsColumn.ReadOnly = true;
            this.colOverdueLimit.OptionsFilter.AllowFilter = false;
            // 
            // colHasBonusPoint
            // 
            resources.ApplyResources(this.colHasBonusPoint, "colHasBonusPoint");
            this.colHasBonusPoint.ColumnEdit = this.repositoryItemCheckEdit2;
            this.colHasBonusPoint.FieldName = "HasBonusPoint";
            this.colHasBonusPoint.Name = "colHasBonusPoint";
            this.colHasBonusPoint.OptionsColumn.AllowEdit = false;
            this.colHasBonusPoint.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.colHasBonusPoint.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.colHasBonusPoint.OptionsColumn.ReadOnly = true;
            this.colHasBonusPoint.OptionsFilter.AllowFilter = false;
            // 
            // repositoryItemCheckEdit2
            // 
            resources.ApplyResources(this.repositoryItemCheckEdit2, "repositoryItemCheckEdit2");
            this.repositoryItemCheckEdit2.Name = "repositoryItemCheckEdit2";
            this.repositoryItemCheckEdit2.ValueChecked = "T";
            this.repositoryItemCheckEdit2.ValueUnchecked = "F";
            // 
            // colOpeningBonusPoint
            // 
            resources.ApplyResources(this.colOpeningBonusPoint, "colOpeningBonusPoint");
            this.colOpeningBonusPoint.FieldName = "OpeningBonusPoint";
            this.colOpeningBonusPoint.Name = "colOpeningBonusPoint";
            this.colOpeningBonusPoint.OptionsColumn.AllowEdit = false;
            this.colOpeningBonusPoint.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.colOpeningBonusPoint.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.colOpeningBonusPoint.OptionsColumn.ReadOnly = true;
            this.colOpeningBonusPoint.OptionsFilter.AllowFilter = false;
            // 
            // colIsGroupCompany
            // 
            resources.ApplyResources(this.colIsGroupCompany, "colIsGroupCompany");
            this.colIsGroupCompany.ColumnEdit = this.repositoryItemCheckEdit3;
            this.colIsGroupCompany.FieldName = "IsGroupCompany";
            this.colIsGroupCompany.Name = "colIsGroupCompany";
            this.colIsGroupCompany.OptionsColumn.AllowEdit = false;
            this.colIsGroupCompany.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.colIsGroupCompany.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.colIsGroupCompany.OptionsColumn.ReadOnly = true;
            this.colIsGroupCompany.OptionsFilter.AllowFilter = false;
            // 
            // repositoryItemCheckEdit3
            // 
            resources.ApplyResources(this.repositoryItemCheckEdit3, "repositoryItemCheckEdit3");
            this.repositoryItemCheckEdit3.Name = "repositoryItemCheckEdit3";
            this.repositoryItemCheckEdit3.ValueChecked = "T";
            this.repositoryItemCheckEdit3.ValueUnchecked = "F";
            // 
            // colIsActive
            // 
            resources.ApplyResources(this.colIsActive, "colIsActive");
            this.colIsActive.ColumnEdit = this.repositoryItemCheckEdit4;
            this.colIsActive.FieldName = "IsActive";
            this.colIsActive.Name = "colIsActive";
            this.colIsActive.OptionsColumn.AllowEdit = false;
            this.colIsActive.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.colIsActive.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.colIsActive.OptionsColumn.ReadOnly = true;
            this.colIsActive.OptionsFilter.AllowFilter = false;
            // 
            // repositoryItemCheckEdit4
            // 
            resources.ApplyResources(this.repositoryItemCheckEdit4, "repositoryItemCheckEdit4");
            this.repositoryItemCheckEdit4.Name = "repositoryItemCheckEdit4";
            this.repositoryItemCheckEdit4.ValueChecked = "T";
            this.repositoryItemCheckEdit4.ValueUnchecked = "F";
            // 
            // colAging0
            // 
            resources.ApplyResources(this.colAging0, "colAging0");
            this.colAging0.FieldName = "Aging0";
            this.colAging0.Name = "colAging0";
            this.colAging0.OptionsColumn.AllowEdit = false;
            this.colAging0.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.colAging0.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.colAging0.OptionsColumn.ReadOnly = true;
            this.colAging0.OptionsFilter.AllowFilter = false;
            // 
            // colAging1
            // 
            resources.ApplyResources(this.colAging1, "colAging1");
            this.colAging1.FieldName = "Aging1";
            this.colAging1.Name = "colAging1";
            this.colAging1.OptionsColumn.AllowEdit = false;
            this.colAging1.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.colAging1.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.colAging1.OptionsColumn.ReadOnly = true;
            this.colAging1.OptionsFilter.AllowFilter = false;
            // 
            // colAging2
            // 
            resources.ApplyResources(this.colAging2, "colAging2");
            this.colAging2.FieldName = "Aging2";
            this.colAging2.Name = "colAging2";
            this.colAging2.OptionsColumn.AllowEdit = false;
            this.colAging2.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.colAging2.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.colAging2.OptionsColumn.ReadOnly = true;
            this.colAging2.OptionsFilter.AllowFilter = false;
            // 
            // colAging3
            // 
            resources.ApplyResources(this.colAging3, "colAging3");
            this.colAging3.FieldName = "Aging3";
            this.colAging3.Name = "colAging3";
            this.colAging3.OptionsColumn.AllowEdit = false;
            this.colAging3.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.colAging3.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.colAging3.OptionsColumn.ReadOnly = true;
            this.colAging3.OptionsFilter.AllowFilter = false;
            // 
            // colAging4
            // 
            resources.ApplyResources(this.colAging4, "colAging4");
            this.colAging4.FieldName = "Aging4";
            this.colAging4.Name = "colAging4";
            this.colAging4.OptionsColumn.AllowEdit = false;
            this.colAging4.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.colAging4.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.colAging4.OptionsColumn.ReadOnly = true;
            this.colAging4.OptionsFilter.AllowFilter = false;
            // 
            // colAging5
            // 
            resources.ApplyResources(this.colAging5, "colAging5");
            this.colAging5.FieldName = "Aging5";
            this.colAging5.Name = "colAging5";
            this.colAging5.OptionsColumn.AllowEdit = false;
            this.colAging5.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.colAging5.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.colAging5.OptionsColumn.ReadOnly = true;
            this.colAging5.OptionsFilter.AllowFilter = false;
            // 
            // colAging6
            // 
            resources.ApplyResources(this.colAging6, "colAging6");
            this.colAging6.FieldName = "Aging6";
            this.colAging6.Name = "colAging6";
            this.colAging6.OptionsColumn.AllowEdit = false;
            this.colAging6.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.colAging6.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.colAging6.OptionsColumn.ReadOnly = true;
            this.colAging6.OptionsFilter.AllowFilter = false;
            // 
            // colAging7
            // 
            resources.ApplyResources(this.colAging7, "colAging7");
            this.colAging7.FieldName = "Aging7";
            this.colAging7.Name = "colAging7";
            this.colAging7.OptionsColumn.AllowEdit = false;
            this.colAging7.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.colAging7.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.colAging7.OptionsColumn.ReadOnly = true;
            this.colAging7.OptionsFilter.AllowFilter = false;
            // 
            // colAging8
            // 
            resources.ApplyResources(this.colAging8, "colAging8");
            this.colAging8.FieldName = "Aging8";
            this.colAging8.Name = "colAging8";
            this.colAging8.OptionsColumn.AllowEdit = false;
            this.colAging8.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.colAging8.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.colAging8.OptionsColumn.ReadOnly = true;
            this.colAging8.OptionsFilter.AllowFilter = false;
            // 
            // colAging9
            // 
            resources.ApplyResources(this.colAging9, "colAging9");
            this.colAging9.FieldName = "Aging9";
            this.colAging9.Name = "colAging9";
            this.colAging9.OptionsColumn.AllowEdit = false;
            this.colAging9.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.colAging9.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.colAging9.OptionsColumn.ReadOnly = true;
            this.colAging9.OptionsFilter.AllowFilter = false;
            // 
            // colAging10
            // 
            resources.ApplyResources(this.colAging10, "colAging10");
            this.colAging10.FieldName = "Aging10";
            this.colAging10.Name = "colAging10";
            this.colAging10.OptionsColumn.AllowEdit = false;
            this.colAging10.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.colAging10.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.colAging10.OptionsColumn.ReadOnly = true;
            this.colAging10.OptionsFilter.AllowFilter = false;
            // 
            // colAging11
            // 
            resources.ApplyResources(this.colAging11, "colAging11");
            this.colAging11.FieldName = "Aging11";
            this.colAging11.Name = "colAging11";
            this.colAging11.OptionsColumn.AllowEdit = false;
            this.colAging11.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.colAging11.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.colAging11.OptionsColumn.ReadOnly = true;
            this.colAging11.OptionsFilter.AllowFilter = false;
            // 
            // colAging12
            // 
            resources.ApplyResources(this.colAging12, "colAging12");
            this.colAging12.FieldName = "Aging12";
            this.colAging12.Name = "colAging12";
            this.colAging12.OptionsColumn.AllowEdit = false;
            this.colAging12.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.colAging12.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.colAging12.OptionsColumn.ReadOnly = true;
            this.colAging12.OptionsFilter.AllowFilter = false;
            // 
            // colAging13
            // 
            resources.ApplyResources(this.colAging13, "colAging13");
            this.colAging13.FieldName = "Aging13";
            this.colAging13.Name = "colAging13";
            this.colAging13.OptionsColumn.AllowEdit = false;
            this.colAging13.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.colAging13.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.colAging13.OptionsColumn.ReadOnly = true;
            this.colAging13.OptionsFilter.AllowFilter = false;
            // 
            // colAging14
            // 
            resources.ApplyResources(this.colAging14, "colAging14");
            this.colAging14.FieldName = "Aging14";
            this.colAging14.Name = "colAging14";
            this.colAging14.OptionsColumn.AllowEdit = false;
            this.colAging14.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.colAging14.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.colAging14.OptionsColumn.ReadOnly = true;
            this.colAging14.OptionsFilter.AllowFilter = false;
            // 
            // colAging15
            // 
            resources.ApplyResources(this.colAging15, "colAging15");
            this.colAging15.FieldName = "Aging15";
            this.colAging15.Name = "colAging15";
            this.colAging15.OptionsColumn.AllowEdit = false;
            this.colAging15.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.colAging15.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.colAging15.OptionsColumn.ReadOnly = true;
            this.colAging15.OptionsFilter.AllowFilter = false;
            // 
            // colAging16
            // 
            resources.ApplyResources(this.colAging16, "colAging16");
            this.colAging16.FieldName = "Aging16";
            this.colAging16.Name = "colAging16";
            this.colAging16.OptionsColumn.AllowEdit = false;
            this.colAging16.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.colAging16.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.colAging16.OptionsColumn.ReadOnly = true;
            this.colAging16.OptionsFilter.AllowFilter = false;
            // 
            // colAging17
            // 
            resources.ApplyResources(this.colAging17, "colAging17");
            this.colAging17.FieldName = "Aging17";
            this.colAging17.Name = "colAging17";
            this.colAging17.OptionsColumn.AllowEdit = false;
            this.colAging17.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.colAging17.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.colAging17.OptionsColumn.ReadOnly = true;
            this.colAging17.OptionsFilter.AllowFilter = false;
            // 
            // colAging18
            // 
            resources.ApplyResources(this.colAging18, "colAging18");
            this.colAging18.FieldName = "Aging18";
            this.colAging18.Name = "colAging18";
            this.colAging18.OptionsColumn.AllowEdit = false;
            this.colAging18.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.colAging18.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.colAging18.OptionsColumn.ReadOnly = true;
            this.colAging18.OptionsFilter.AllowFilter = false;
            // 
            // colAging19
            // 
            resources.ApplyResources(this.colAging19, "colAging19");
            this.colAging19.FieldName = "Aging19";
            this.colAging19.Name = "colAging19";
            this.colAging19.OptionsColumn.AllowEdit = false;
            this.colAging19.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.colAging19.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.colAging19.OptionsColumn.ReadOnly = true;
            this.colAging19.OptionsFilter.AllowFilter = false;
            // 
            // colAging20
            // 
            resources.ApplyResources(this.colAging20, "colAging20");
            this.colAging20.FieldName = "Aging20";
            this.colAging20.Name = "colAging20";
            this.colAging20.OptionsColumn.AllowEdit = false;
            this.colAging20.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.colAging20.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.colAging20.OptionsColumn.ReadOnly = true;
            this.colAging20.OptionsFilter.AllowFilter = false;
            // 
            // colAging21
            // 
            resources.ApplyResources(this.colAging21, "colAging21");
            this.colAging21.FieldName = "Aging21";
            this.colAging21.Name = "colAging21";
            this.colAging21.OptionsColumn.AllowEdit = false;
            this.colAging21.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.colAging21.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.colAging21.OptionsColumn.ReadOnly = true;
            this.colAging21.OptionsFilter.AllowFilter = false;
            // 
            // colAging22
            // 
            resources.ApplyResources(this.colAging22, "colAging22");
            this.colAging22.FieldName = "Aging22";
            this.colAging22.Name = "colAging22";
            this.colAging22.OptionsColumn.AllowEdit = false;
            this.colAging22.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.colAging22.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.colAging22.OptionsColumn.ReadOnly = true;
            this.colAging22.OptionsFilter.AllowFilter = false;
            // 
            // colAging23
            // 
            resources.ApplyResources(this.colAging23, "colAging23");
            this.colAging23.FieldName = "Aging23";
            this.colAging23.Name = "colAging23";
            this.colAging23.OptionsColumn.AllowEdit = false;
            this.colAging23.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.colAging23.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.colAging23.OptionsColumn.ReadOnly = true;
            this.colAging23.OptionsFilter.AllowFilter = false;
            // 
            // colAging1AndOver
            // 
            resources.ApplyResources(this.colAging1AndOver, "colAging1AndOver");
            this.colAging1AndOver.FieldName = "Aging1AndOver";
            this.colAging1AndOver.Name = "colAging1AndOver";
            this.colAging1AndOver.OptionsColumn.AllowEdit = false;
            this.colAging1AndOver.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.colAging1AndOver.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.colAging1AndOver.OptionsColumn.ReadOnly = true;
            this.colAging1AndOver.OptionsFilter.AllowFilter = false;
            // 
            // colAging2AndOver
            // 
            resources.ApplyResources(this.colAging2AndOver, "colAging2AndOver");
            this.colAging2AndOver.FieldName = "Aging2AndOver";
            this.colAging2AndOver.Name = "colAging2AndOver";
            this.colAging2AndOver.OptionsColumn.AllowEdit = false;
            this.colAging2AndOver.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.colAging2AndOver.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.colAging2AndOver.OptionsColumn.ReadOnly = true;
            this.colAging2AndOver.OptionsFilter.AllowFilter = false;
            // 
            // colAging3AndOver
            // 
            resources.ApplyResources(this.colAging3AndOver, "colAging3AndOver");
            this.colAging3AndOver.FieldName = "Aging3AndOver";
            this.colAging3AndOver.Name = "colAging3AndOver";
            this.colAging3AndOver.OptionsColumn.AllowEdit = false;
            this.colAging3AndOver.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.colAging3AndOver.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.colAging3AndOver.OptionsColumn.ReadOnly = true;
            this.colAging3AndOver.OptionsFilter.AllowFilter = false;
            // 
            // colAging4AndOver
            // 
            resources.ApplyResources(this.colAging4AndOver, "colAging4AndOver");
            this.colAging4AndOver.FieldName = "Aging4AndOver";
            this.colAging4AndOver.Name = "colAging4AndOver";
            this.colAging4AndOver.OptionsColumn.AllowEdit = false;
            this.colAging4AndOver.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.colAging4AndOver.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.colAging4AndOver.OptionsColumn.ReadOnly = true;
            this.colAging4AndOver.OptionsFilter.AllowFilter = false;
            // 
            // colAging5AndOver
            // 
            resources.ApplyResources(this.colAging5AndOver, "colAging5AndOver");
            this.colAging5AndOver.FieldName = "Aging5AndOver";
            this.colAging5AndOver.Name = "colAging5AndOver";
            this.colAging5AndOver.OptionsColumn.AllowEdit = false;
            this.colAging5AndOver.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.colAging5AndOver.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.colAging5AndOver.OptionsColumn.ReadOnly = true;
            this.colAging5AndOver.OptionsFilter.AllowFilter = false;
            // 
            // colAging6AndOver
            // 
            resources.ApplyResources(this.colAging6AndOver, "colAging6AndOver");
            this.colAging6AndOver.FieldName = "Aging6AndOver";
            this.colAging6AndOver.Name = "colAging6AndOver";
            this.colAging6AndOver.OptionsColumn.AllowEdit = false;
            this.colAging6AndOver.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.colAging6AndOver.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.colAging6AndOver.OptionsColumn.ReadOnly = true;
            this.colAging6AndOver.OptionsFilter.AllowFilter = false;
            // 
            // colAging7AndOver
            // 
            resources.ApplyResources(this.colAging7AndOver, "colAging7AndOver");
            this.colAging7AndOver.FieldName = "Aging7AndOver";
            this.colAging7AndOver.Name = "colAging7AndOver";
            this.colAging7AndOver.OptionsColumn.AllowEdit = false;
            this.colAging7AndOver.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.colAging7AndOver.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.colAging7AndOver.OptionsColumn.ReadOnly = true;
            this.colAging7AndOver.OptionsFilter.AllowFilter = false;
            // 
            // colAging8AndOver
            // 
            resources.ApplyResources(this.colAging8AndOver, "colAging8AndOver");
            this.colAging8AndOver.FieldName = "Aging8AndOver";
            this.colAging8AndOver.Name = "colAging8AndOver";
            this.colAging8AndOver.OptionsColumn.AllowEdit = false;
            this.colAging8AndOver.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.colAging8AndOver.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.colAging8AndOver.OptionsColumn.ReadOnly = true;
            this.colAging8AndOver.OptionsFilter.AllowFilter = false;
            // 
            // colAging9AndOver
            // 
            resources.ApplyResources(this.colAging9AndOver, "colAging9AndOver");
            this.colAging9AndOver.FieldName = "Aging9AndOver";
            this.colAging9AndOver.Name = "colAging9AndOver";
            this.colAging9AndOver.OptionsColumn.AllowEdit = false;
            this.colAging9AndOver.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.colAging9AndOver.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.colAging9AndOver.OptionsColumn.ReadOnly = true;
            this.colAging9AndOver.OptionsFilter.AllowFilter = false;
            // 
            // colAging10AndOver
            // 
            resources.ApplyResources(this.colAging10AndOver, "colAging10AndOver");
            this.colAging10AndOver.FieldName = "Aging10AndOver";
            this.colAging10AndOver.Name = "colAging10AndOver";
            this.colAging10AndOver.OptionsColumn.AllowEdit = false;
            this.colAging10AndOver.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.colAging10AndOver.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.colAging10AndOver.OptionsColumn.ReadOnly = true;
            this.colAging10AndOver.OptionsFilter.AllowFilter = false;
            // 
            // colAging11AndOver
            // 
            resources.ApplyResources(this.colAging11AndOver, "colAging11AndOver");
            this.colAging11AndOver.FieldName = "Aging11AndOver";
            this.colAging11AndOver.Name = "colAging11AndOver";
            this.colAging11AndOver.OptionsColumn.AllowEdit = false;
            this.colAging11AndOver.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.colAging11AndOver.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.colAging11AndOver.OptionsColumn.ReadOnly = true;
            this.colAging11AndOver.OptionsFilter.AllowFilter = false;
            // 
            // colAging12AndOver
            // 
            resources.ApplyResources(this.colAging12AndOver, "colAging12AndOver");
            this.colAging12AndOver.FieldName = "Aging12AndOver";
            this.colAging12AndOver.Name = "colAging12AndOver";
            this.colAging12AndOver.OptionsColumn.AllowEdit = false;
            this.colAging12AndOver.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.colAging12AndOver.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.colAging12AndOver.OptionsColumn.ReadOnly = true;
            this.colAging12AndOver.OptionsFilter.AllowFilter = false;
            // 
            // colAging13AndOver
            // 
            resources.ApplyResources(this.colAging13AndOver, "colAging13AndOver");
            this.colAging13AndOver.FieldName = "Aging13AndOver";
            this.colAging13AndOver.Name = "colAging13AndOver";
            this.colAging13AndOver.OptionsColumn.AllowEdit = false;
            this.colAging13AndOver.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.colAging13AndOver.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.colAging13AndOver.OptionsColumn.ReadOnly = true;
            this.colAging13AndOver.OptionsFilter.AllowFilter = false;
            // 
            // colAging14AndOver
            // 
            resources.ApplyResources(this.colAging14AndOver, "colAging14AndOver");
            this.colAging14AndOver.FieldName = "Aging14AndOver";
            this.colAging14AndOver.Name = "colAging14AndOver";
            this.colAging14AndOver.OptionsColumn.AllowEdit = false;
            this.colAging14AndOver.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.colAging14AndOver.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.colAging14AndOver.OptionsColumn.ReadOnly = true;
            this.colAging14AndOver.OptionsFilter.AllowFilter = false;
            // 
            // colAging15AndOver
            // 
            resources.ApplyResources(this.colAging15AndOver, "colAging15AndOver");
            this.colAging15AndOver.FieldName = "Aging15AndOver";
            this.colAging15AndOver.Name = "colAging15AndOver";
            this.colAging15AndOver.OptionsColumn.AllowEdit = false;
            this.colAging15AndOver.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.colAging15AndOver.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.colAging15AndOver.OptionsColumn.ReadOnly = true;
            this.colAging15AndOver.OptionsFilter.AllowFilter = false;
            // 
            // colAging16AndOver
            // 
            resources.ApplyResources(this.colAging16AndOver, "colAging16AndOver");
            this.colAging16AndOver.FieldName = "Aging16AndOver";
            this.colAging16AndOver.Name = "colAging16AndOver";
            this.colAging16AndOver.OptionsColumn.AllowEdit = false;
            this.colAging16AndOver.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.colAging16AndOver.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.colAging16AndOver.OptionsColumn.ReadOnly = true;
            this.colAging16AndOver.OptionsFilter.AllowFilter = false;
            // 
            // colAging17AndOver
            // 
            resources.ApplyResources(this.colAging17AndOver, "colAging17AndOver");
            this.colAging17AndOver.FieldName = "Aging17AndOver";
            this.colAging17AndOver.Name = "colAging17AndOver";
            this.colAging17AndOver.OptionsColumn.AllowEdit = false;
            this.colAging17AndOver.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.colAging17AndOver.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.colAging17AndOver.OptionsColumn.ReadOnly = true;
            this.colAging17AndOver.OptionsFilter.AllowFilter = false;
            // 
            // colAging18AndOver
            // 
            resources.ApplyResources(this.colAging18AndOver, "colAging18AndOver");
            this.colAging18AndOver.FieldName = "Aging18AndOver";
            this.colAging18AndOver.Name = "colAging18AndOver";
            this.colAging18AndOver.OptionsColumn.AllowEdit = false;
            this.colAging18AndOver.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.colAging18AndOver.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.colAging18AndOver.OptionsColumn.ReadOnly = true;
            this.colAging18AndOver.OptionsFilter.AllowFilter = false;
            // 
            // colAging19AndOver
            // 
            resources.ApplyResources(this.colAging19AndOver, "colAging19AndOver");
            this.colAging19AndOver.FieldName = "Aging19AndOver";
            this.colAging19AndOver.Name = "colAging19AndOver";
            this.colAging19AndOver.OptionsColumn.AllowEdit = false;
            this.colAging19AndOver.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.colAging19AndOver.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.colAging19AndOver.OptionsColumn.ReadOnly = true;
            this.colAging19AndOver.OptionsFilter.AllowFilter = false;
            // 
            // colAging20AndOver
            // 
            resources.ApplyResources(this.colAging20AndOver, "colAging20AndOver");
            this.colAging20AndOver.FieldName = "Aging20AndOver";
            this.colAging20AndOver.Name = "colAging20AndOver";
            this.colAging20AndOver.OptionsColumn.AllowEdit = false;
            this.colAging20AndOver.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.colAging20AndOver.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.colAging20AndOver.OptionsColumn.ReadOnly = true;
            this.colAging20AndOver.OptionsFilter.AllowFilter = false;
            // 
            // colAging21AndOver
            // 
            resources.ApplyResources(this.colAging21AndOver, "colAging21AndOver");
            this.colAging21AndOver.FieldName = "Aging21AndOver";
            this.colAging21AndOver.Name = "colAging21AndOver";
            this.colAging21AndOver.OptionsColumn.AllowEdit = false;
            this.colAging21AndOver.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.colAging21AndOver.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.colAging21AndOver.OptionsColumn.ReadOnly = true;
            this.colAging21AndOver.OptionsFilter.AllowFilter = false;
            // 
            // colAging22AndOver
            // 
            resources.ApplyResources(this.colAging22AndOver, "colAging22AndOver");
            this.colAging22AndOver.FieldName = "Aging22AndOver";
            this.colAging22AndOver.Name = "colAging22AndOver";
            this.colAging22AndOver.OptionsColumn.AllowEdit = false;
            this.colAging22AndOver.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.colAging22AndOver.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.colAging22AndOver.OptionsColumn.ReadOnly = true;
            this.colAging22AndOver.OptionsFilter.AllowFilter = false;
            // 
            // colAging23AndOver
            // 
            resources.ApplyResources(this.colAging23AndOver, "colAging23AndOver");
            this.colAging23AndOver.FieldName = "Aging23AndOver";
            this.colAging23AndOver.Name = "colAging23AndOver";
            this.colAging23AndOver.OptionsColumn.AllowEdit = false;
            this.colAging23AndOver.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.colAging23AndOver.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.colAging23AndOver.OptionsColumn.ReadOnly = true;
            this.colAging23AndOver.OptionsFilter.AllowFilter = false;
            // 
            // colAging24AndOver
            // 
            resources.ApplyResources(this.colAging24AndOver, "colAging24AndOver");
            this.colAging24AndOver.FieldName = "Aging24AndOver";
            this.colAging24AndOver.Name = "colAging24AndOver";
            this.colAging24AndOver.OptionsColumn.AllowEdit = false;
            this.colAging24AndOver.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.colAging24AndOver.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.colAging24AndOver.OptionsColumn.ReadOnly = true;
            this.colAging24AndOver.OptionsFilter.AllowFilter = false;
            // 
            // colBalance
            // 
            resources.ApplyResources(this.colBalance, "colBalance");
            this.colBalance.FieldName = "Balance";
            this.colBalance.Name = "colBalance";
            this.colBalance.OptionsColumn.AllowEdit = false;
            this.colBalance.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.colBalance.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.colBalance.OptionsColumn.ReadOnly = true;
            this.colBalance.OptionsFilter.AllowFilter = false;
            // 
            // colTotalOverDue
            // 
            resources.ApplyResources(this.colTotalOverDue, "colTotalOverDue");
            this.colTotalOverDue.FieldName = "TotalOverDue";
            this.colTotalOverDue.Name = "colTotalOverDue";
            // 
            // colSupplierDocNo
            // 
            resources.ApplyResources(this.colSupplierDocNo, "colSupplierDocNo");
            this.colSupplierDocNo.FieldName = "SupplierDocNo";
            this.colSupplierDocNo.Name = "colSupplierDocNo";
            // 
            // UCAging
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.gctrAging);
            this.Name = "UCAging";
            ((System.ComponentModel.ISupportInitialize)(this.gvDetail)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gctrAging)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvPDCPayment)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvMaster)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit4)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraGrid.GridControl gctrAging;
        private DevExpress.XtraGrid.Views.Grid.GridView gvMaster;
        private DevExpress.XtraGrid.Columns.GridColumn colAgingOn;
        private DevExpress.XtraGrid.Columns.GridColumn colGroupAccNo;
        private DevExpress.XtraGrid.Columns.GridColumn colAccNo;
        private DevExpress.XtraGrid.Columns.GridColumn colAccNo2;
        private DevExpress.XtraGrid.Columns.GridColumn colCompanyName;
        private DevExpress.XtraGrid.Columns.GridColumn colDesc2;
        private DevExpress.XtraGrid.Columns.GridColumn colRegisterNo;
        private DevExpress.XtraGrid.Columns.GridColumn colAddress1;
        private DevExpress.XtraGrid.Columns.GridColumn colAddress2;
        private DevExpress.XtraGrid.Columns.GridColumn colAddress3;
        private DevExpress.XtraGrid.Columns.GridColumn colAddress4;
        private DevExpress.XtraGrid.Columns.GridColumn colDeliverAddr1;
        private DevExpress.XtraGrid.Columns.GridColumn colDeliverAddr2;
        private DevExpress.XtraGrid.Columns.GridColumn colDeliverAddr3;
        private DevExpress.XtraGrid.Columns.GridColumn colDeliverAddr4;
        private DevExpress.XtraGrid.Columns.GridColumn colAttention;
        private DevExpress.XtraGrid.Columns.GridColumn colPhone1;
        private DevExpress.XtraGrid.Columns.GridColumn colPhone2;
        private DevExpress.XtraGrid.Columns.GridColumn colFax1;
        private DevExpress.XtraGrid.Columns.GridColumn colFax2;
        private DevExpress.XtraGrid.Columns.GridColumn colAreaCode;
        private DevExpress.XtraGrid.Columns.GridColumn colSalesAgent;
        private DevExpress.XtraGrid.Columns.GridColumn colDebtorType;
        private DevExpress.XtraGrid.Columns.GridColumn colNatureOfBusiness;
        private DevExpress.XtraGrid.Columns.GridColumn colWebURL;
        private DevExpress.XtraGrid.Columns.GridColumn colEmailAddress;
        private DevExpress.XtraGrid.Columns.GridColumn colDisplayTerm1;
        private DevExpress.XtraGrid.Columns.GridColumn colCreditLimit;
        private DevExpress.XtraGrid.Columns.GridColumn colStatementType;
        private DevExpress.XtraGrid.Columns.GridColumn colCurrencyCode;
        private DevExpress.XtraGrid.Columns.GridColumn colAllowExceedCreditLimit;
        private DevExpress.XtraGrid.Columns.GridColumn colNote;
        private DevExpress.XtraGrid.Columns.GridColumn colExemptNo;
        private DevExpress.XtraGrid.Columns.GridColumn colExpiryDate;
        private DevExpress.XtraGrid.Columns.GridColumn colPriceCategory;
        private DevExpress.XtraGrid.Columns.GridColumn colTaxType;
        private DevExpress.XtraGrid.Columns.GridColumn colDiscountPercent;
        private DevExpress.XtraGrid.Columns.GridColumn colOverdueLimit;
        private DevExpress.XtraGrid.Columns.GridColumn colHasBonusPoint;
        private DevExpress.XtraGrid.Columns.GridColumn colOpeningBonusPoint;
        private DevExpress.XtraGrid.Columns.GridColumn colIsGroupCompany;
        private DevExpress.XtraGrid.Columns.GridColumn colIsActive;
        private DevExpress.XtraGrid.Columns.GridColumn colAging0;
        private DevExpress.XtraGrid.Columns.GridColumn colAging1;
        private DevExpress.XtraGrid.Columns.GridColumn colAging2;
        private DevExpress.XtraGrid.Columns.GridColumn colAging3;
        private DevExpress.XtraGrid.Columns.GridColumn colAging4;
        private DevExpress.XtraGrid.Columns.GridColumn colAging5;
        private DevExpress.XtraGrid.Columns.GridColumn colAging6;
        private DevExpress.XtraGrid.Columns.GridColumn colAging7;
        private DevExpress.XtraGrid.Columns.GridColumn colAging8;
        private DevExpress.XtraGrid.Columns.GridColumn colAging9;
        private DevExpress.XtraGrid.Columns.GridColumn colAging10;
        private DevExpress.XtraGrid.Columns.GridColumn colAging11;
        private DevExpress.XtraGrid.Columns.GridColumn colAging12;
        private DevExpress.XtraGrid.Columns.GridColumn colAging13;
        private DevExpress.XtraGrid.Columns.GridColumn colAging14;
        private DevExpress.XtraGrid.Columns.GridColumn colAging15;
        private DevExpress.XtraGrid.Columns.GridColumn colAging16;
        private DevExpress.XtraGrid.Columns.GridColumn colAging17;
        private DevExpress.XtraGrid.Columns.GridColumn colAging18;
        private DevExpress.XtraGrid.Columns.GridColumn colAging19;
        private DevExpress.XtraGrid.Columns.GridColumn colAging20;
        private DevExpress.XtraGrid.Columns.GridColumn colAging21;
        private DevExpress.XtraGrid.Columns.GridColumn colAging22;
        private DevExpress.XtraGrid.Columns.GridColumn colAging23;
        private DevExpress.XtraGrid.Columns.GridColumn colAging1AndOver;
        private DevExpress.XtraGrid.Columns.GridColumn colAging2AndOver;
        private DevExpress.XtraGrid.Columns.GridColumn colAging3AndOver;
        private DevExpress.XtraGrid.Columns.GridColumn colAging4AndOver;
        private DevExpress.XtraGrid.Columns.GridColumn colAging5AndOver;
        private DevExpress.XtraGrid.Columns.GridColumn colAging6AndOver;
        private DevExpress.XtraGrid.Columns.GridColumn colAging7AndOver;
        private DevExpress.XtraGrid.Columns.GridColumn colAging8AndOver;
        private DevExpress.XtraGrid.Columns.GridColumn colAging9AndOver;
        private DevExpress.XtraGrid.Columns.GridColumn colAging10AndOver;
        private DevExpress.XtraGrid.Columns.GridColumn colAging11AndOver;
        private DevExpress.XtraGrid.Columns.GridColumn colAging12AndOver;
        private DevExpress.XtraGrid.Columns.GridColumn colAging13AndOver;
        private DevExpress.XtraGrid.Columns.GridColumn colAging14AndOver;
        private DevExpress.XtraGrid.Columns.GridColumn colAging15AndOver;
        private DevExpress.XtraGrid.Columns.GridColumn colAging16AndOver;
        private DevExpress.XtraGrid.Columns.GridColumn colAging17AndOver;
        private DevExpress.XtraGrid.Columns.GridColumn colAging18AndOver;
        private DevExpress.XtraGrid.Columns.GridColumn colAging19AndOver;
        private DevExpress.XtraGrid.Columns.GridColumn colAging20AndOver;
        private DevExpress.XtraGrid.Columns.GridColumn colAging21AndOver;
        private DevExpress.XtraGrid.Columns.GridColumn colAging22AndOver;
        private DevExpress.XtraGrid.Columns.GridColumn colAging23AndOver;
        private DevExpress.XtraGrid.Columns.GridColumn colAging24AndOver;
        private DevExpress.XtraGrid.Columns.GridColumn colBalance;
        private DevExpress.XtraGrid.Columns.GridColumn colTotalOverDue;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit1;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit2;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit3;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit4;
        private DevExpress.XtraGrid.Views.Grid.GridView gvDetail;
        private DevExpress.XtraGrid.Views.Grid.GridView gvPDCPayment;
        private DevExpress.XtraGrid.Columns.GridColumn colAccNo3;
        private DevExpress.XtraGrid.Columns.GridColumn colDocNo3;
        private DevExpress.XtraGrid.Columns.GridColumn colDocDate3;
        private DevExpress.XtraGrid.Columns.GridColumn colCurrCode3;
        private DevExpress.XtraGrid.Columns.GridColumn colSalesAgent3;
        private DevExpress.XtraGrid.Columns.GridColumn colCurrSymbol3;
        private DevExpress.XtraGrid.Columns.GridColumn colChequeNo3;
        private DevExpress.XtraGrid.Columns.GridColumn colPaymentAmt3;
        private DevExpress.XtraGrid.Columns.GridColumn colSupplierDocNo;
        private DevExpress.XtraGrid.Columns.GridColumn colDocDate;
        private DevExpress.XtraGrid.Columns.GridColumn colOrgDocDate;
        private DevExpress.XtraGrid.Columns.GridColumn colDueDate;
        private DevExpress.XtraGrid.Columns.GridColumn colAgingDate;
        private DevExpress.XtraGrid.Columns.GridColumn colDocNo;
        private DevExpress.XtraGrid.Columns.GridColumn colSupplierDocNumber;
        private DevExpress.XtraGrid.Columns.GridColumn colDocType;
        private DevExpress.XtraGrid.Columns.GridColumn colDisplayTerm;
        private DevExpress.XtraGrid.Columns.GridColumn colSalesAgent1;
        private DevExpress.XtraGrid.Columns.GridColumn colDetailBalance;
        private DevExpress.XtraGrid.Columns.GridColumn colOutstanding;
        private DevExpress.XtraGrid.Columns.GridColumn colDetailAging0;
        private DevExpress.XtraGrid.Columns.GridColumn colDetailAging1;
        private DevExpress.XtraGrid.Columns.GridColumn colDetailAging2;
        private DevExpress.XtraGrid.Columns.GridColumn colDetailAging3;
        private DevExpress.XtraGrid.Columns.GridColumn colDetailAging4;
        private DevExpress.XtraGrid.Columns.GridColumn colDetailAging5;
        private DevExpress.XtraGrid.Columns.GridColumn colDetailAging6;
        private DevExpress.XtraGrid.Columns.GridColumn colDetailAging7;
        private DevExpress.XtraGrid.Columns.GridColumn colDetailAging8;
        private DevExpress.XtraGrid.Columns.GridColumn colDetailAging9;
        private DevExpress.XtraGrid.Columns.GridColumn colDetailAging10;
        private DevExpress.XtraGrid.Columns.GridColumn colDetailAging11;
        private DevExpress.XtraGrid.Columns.GridColumn colDetailAging12;
        private DevExpress.XtraGrid.Columns.GridColumn colDetailAging13;
        private DevExpress.XtraGrid.Columns.GridColumn colDetailAging14;
        private DevExpress.XtraGrid.Columns.GridColumn colDetailAging15;
        private DevExpress.XtraGrid.Columns.GridColumn colDetailAging16;
        private DevExpress.XtraGrid.Columns.GridColumn colDetailAging17;
        private DevExpress.XtraGrid.Columns.GridColumn colDetailAging18;
        private DevExpress.XtraGrid.Columns.GridColumn colDetailAging19;
        private DevExpress.XtraGrid.Columns.GridColumn colDetailAging20;
        private DevExpress.XtraGrid.Columns.GridColumn colDetailAging21;
        private DevExpress.XtraGrid.Columns.GridColumn colDetailAging22;
        private DevExpress.XtraGrid.Columns.GridColumn colDetailAging23;
        private DevExpress.XtraGrid.Columns.GridColumn colDetailAging1AndOver;
        private DevExpress.XtraGrid.Columns.GridColumn colDetailAging2AndOver;
        private DevExpress.XtraGrid.Columns.GridColumn colDetailAging3AndOver;
        private DevExpress.XtraGrid.Columns.GridColumn colDetailAging4AndOver;
        private DevExpress.XtraGrid.Columns.GridColumn colDetailAging5AndOver;
        private DevExpress.XtraGrid.Columns.GridColumn colDetailAging6AndOver;
        private DevExpress.XtraGrid.Columns.GridColumn colDetailAging7AndOver;
        private DevExpress.XtraGrid.Columns.GridColumn colDetailAging8AndOver;
        private DevExpress.XtraGrid.Columns.GridColumn colDetailAging9AndOver;
        private DevExpress.XtraGrid.Columns.GridColumn colDetailAging10AndOver;
        private DevExpress.XtraGrid.Columns.GridColumn colDetailAging11AndOver;
        private DevExpress.XtraGrid.Columns.GridColumn colDetailAging12AndOver;
        private DevExpress.XtraGrid.Columns.GridColumn colDetailAging13AndOver;
        private DevExpress.XtraGrid.Columns.GridColumn colDetailAging14AndOver;
        private DevExpress.XtraGrid.Columns.GridColumn colDetailAging15AndOver;
        private DevExpress.XtraGrid.Columns.GridColumn colDetailAging16AndOver;
        private DevExpress.XtraGrid.Columns.GridColumn colDetailAging17AndOver;
        private DevExpress.XtraGrid.Columns.GridColumn colDetailAging18AndOver;
        private DevExpress.XtraGrid.Columns.GridColumn colDetailAging19AndOver;
        private DevExpress.XtraGrid.Columns.GridColumn colDetailAging20AndOver;
        private DevExpress.XtraGrid.Columns.GridColumn colDetailAging21AndOver;
        private DevExpress.XtraGrid.Columns.GridColumn colDetailAging22AndOver;
        private DevExpress.XtraGrid.Columns.GridColumn colDetailAging23AndOver;
        private DevExpress.XtraGrid.Columns.GridColumn colIsOverDue;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit5;
    }
}
