namespace CYDETOR.TelroNex.ARAP.APRefund
{
    partial class APRefundGrid
    {
        private System.ComponentModel.IContainer components = null;

        #region Component Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(APRefundGrid));
            this.gridControl1 = new DevExpress.XtraGrid.GridControl();
            this.gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridColumnAmount = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnCancelled = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemBoolean = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.gridColumnCompanyName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnCreatedTimeStamp = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnCreatedUserID = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnCreditor = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnCurrencyCode = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnDate = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnDeptNo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnDescription = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnKnockOffAmt = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnLastModified = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnLastModifiedUserID = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnLocalAmount = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnORNo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnProjNo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnToCreditorRate = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnToHomeRate = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnUnappliedAmount = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnYearMonth = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnSelect = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemCheckEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.gridColumnDetailBankCharge = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnDetailChequeNo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnDetailFloatDay = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnDetailIsRCHQ = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnDetailPaymentAmt = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnDetailPaymentBy = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnDetailPaymentMethod = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnDetailRCHQDate = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnDetailToBankRate = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnBankCharge = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnDocNo2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.panel1 = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            this.gridControl2 = new DevExpress.XtraGrid.GridControl();
            this.gridView2 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridColumnDate2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnNo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnSupplierDocNo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnUnappliedAmt = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnOutstanding = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnRefundAmount = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnType = new DevExpress.XtraGrid.Columns.GridColumn();
            this.splitter1 = new System.Windows.Forms.Splitter();
            this.panel2 = new System.Windows.Forms.Panel();
            this.gridColumnDeptDesc = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnProjDesc = new DevExpress.XtraGrid.Columns.GridColumn();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemBoolean)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).BeginInit();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView2)).BeginInit();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // gridControl1
            // 
            resources.ApplyResources(this.gridControl1, "gridControl1");
            this.gridControl1.EmbeddedNavigator.Buttons.Append.Visible = false;
            this.gridControl1.EmbeddedNavigator.Buttons.CancelEdit.Visible = false;
            this.gridControl1.EmbeddedNavigator.Buttons.Edit.Visible = false;
            this.gridControl1.EmbeddedNavigator.Buttons.EndEdit.Visible = false;
            this.gridControl1.EmbeddedNavigator.Buttons.Remove.Visible = false;
            this.gridControl1.MainView = this.gridView1;
            this.gridControl1.Name = "gridControl1";
            this.gridControl1.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemBoolean,
            this.repositoryItemCheckEdit1});
            this.gridControl1.UseEmbeddedNavigator = true;
            this.gridControl1.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView1});
            this.gridControl1.DataSourceChanged += new System.EventHandler(this.gridControl1_DataSourceChanged);
            // 
            // gridView1
            // 
            this.gridView1.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gridColumnAmount,
            this.gridColumnCancelled,
            this.gridColumnCompanyName,
            this.gridColumnCreatedTimeStamp,
            this.gridColumnCreatedUserID,
            this.gridColumnCreditor,
            this.gridColumnCurrencyCode,
            this.gridColumnDate,
            this.gridColumnDeptNo,
            this.gridColumnDeptDesc,
            this.gridColumnDescription,
            this.gridColumnKnockOffAmt,
            this.gridColumnLastModified,
            this.gridColumnLastModifiedUserID,
            this.gridColumnLocalAmount,
            this.gridColumnORNo,
            this.gridColumnProjNo,
            this.gridColumnProjDesc,
            this.gridColumnToCreditorRate,
            this.gridColumnToHomeRate,
            this.gridColumnUnappliedAmount,
            this.gridColumnYearMonth,
            this.gridColumnSelect,
            this.gridColumnDetailBankCharge,
            this.gridColumnDetailChequeNo,
            this.gridColumnDetailFloatDay,
            this.gridColumnDetailIsRCHQ,
            this.gridColumnDetailPaymentAmt,
            this.gridColumnDetailPaymentBy,
            this.gridColumnDetailPaymentMethod,
            this.gridColumnDetailRCHQDate,
            this.gridColumnDetailToBankRate,
            this.gridColumnBankCharge,
            this.gridColumnDocNo2});
            this.gridView1.GridControl = this.gridControl1;
            resources.ApplyResources(this.gridView1, "gridView1");
            this.gridView1.Name = "gridView1";
            this.gridView1.OptionsBehavior.AllowIncrementalSearch = true;
            this.gridView1.OptionsBehavior.Editable = false;
            this.gridView1.OptionsView.ShowFooter = true;
            this.gridView1.SortInfo.AddRange(new DevExpress.XtraGrid.Columns.GridColumnSortInfo[] {
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.gridColumnDate, DevExpress.Data.ColumnSortOrder.Descending)});
            this.gridView1.CustomDrawGroupPanel += new DevExpress.XtraGrid.Views.Base.CustomDrawEventHandler(this.gridView1_CustomDrawGroupPanel);
            this.gridView1.RowCellStyle += new DevExpress.XtraGrid.Views.Grid.RowCellStyleEventHandler(this.gridView1_RowCellStyle);
            this.gridView1.SelectionChanged += new DevExpress.Data.SelectionChangedEventHandler(this.gridView1_SelectionChanged);
            this.gridView1.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.gridView1_FocusedRowChanged);
            this.gridView1.Layout += new System.EventHandler(this.gridView1_Layout);
            // 
            // gridColumnAmount
            // 
            resources.ApplyResources(this.gridColumnAmount, "gridColumnAmount");
            this.gridColumnAmount.FieldName = "PaymentAmt";
            this.gridColumnAmount.Name = "gridColumnAmount";
            this.gridColumnAmount.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(((DevExpress.Data.SummaryItemType)(resources.GetObject("gridColumnAmount.Summary"))))});
            // 
            // gridColumnCancelled
            // 
            resources.ApplyResources(this.gridColumnCancelled, "gridColumnCancelled");
            this.gridColumnCancelled.ColumnEdit = this.repositoryItemBoolean;
            this.gridColumnCancelled.FieldName = "Cancelled";
            this.gridColumnCancelled.Name = "gridColumnCancelled";
            // 
            // repositoryItemBoolean
            // 
            resources.ApplyResources(this.repositoryItemBoolean, "repositoryItemBoolean");
            this.repositoryItemBoolean.Name = "repositoryItemBoolean";
            this.repositoryItemBoolean.ValueChecked = "T";
            this.repositoryItemBoolean.ValueUnchecked = "F";
            // 
            // gridColumnCompanyName
            // 
            resources.ApplyResources(this.gridColumnCompanyName, "gridColumnCompanyName");
            this.gridColumnCompanyName.FieldName = "CompanyName";
            this.gridColumnCompanyName.Name = "gridColumnCompanyName";
            // 
            // gridColumnCreatedTimeStamp
            // 
            resources.ApplyResources(this.gridColumnCreatedTimeStamp, "gridColumnCreatedTimeStamp");
            this.gridColumnCreatedTimeStamp.FieldName = "CreatedTimeStamp";
            this.gridColumnCreatedTimeStamp.Name = "gridColumnCreatedTimeStamp";
            // 
            // gridColumnCreatedUserID
            // 
            resources.ApplyResources(this.gridColumnCreatedUserID, "gridColumnCreatedUserID");
            this.gridColumnCreatedUserID.FieldName = "CreatedUserID";
            this.gridColumnCreatedUserID.Name = "gridColumnCreatedUserID";
            // 
            // gridColumnCreditor
            // 
            resources.ApplyResources(this.gridColumnCreditor, "gridColumnCreditor");
            this.gridColumnCreditor.FieldName = "CreditorCode";
            this.gridColumnCreditor.Name = "gridColumnCreditor";
            // 
            // gridColumnCurrencyCode
            // 
            resources.ApplyResources(this.gridColumnCurrencyCode, "gridColumnCurrencyCode");
            this.gridColumnCurrencyCode.FieldName = "CurrencyCode";
            this.gridColumnCurrencyCode.Name = "gridColumnCurrencyCode";
            // 
            // gridColumnDate
            // 
            resources.ApplyResources(this.gridColumnDate, "gridColumnDate");
            this.gridColumnDate.FieldName = "DocDate";
            this.gridColumnDate.Name = "gridColumnDate";
            // 
            // gridColumnDeptNo
            // 
            resources.ApplyResources(this.gridColumnDeptNo, "gridColumnDeptNo");
            this.gridColumnDeptNo.FieldName = "DeptNo";
            this.gridColumnDeptNo.Name = "gridColumnDeptNo";
            // 
            // gridColumnDescription
            // 
            resources.ApplyResources(this.gridColumnDescription, "gridColumnDescription");
            this.gridColumnDescription.FieldName = "Description";
            this.gridColumnDescription.Name = "gridColumnDescription";
            // 
            // gridColumnKnockOffAmt
            // 
            resources.ApplyResources(this.gridColumnKnockOffAmt, "gridColumnKnockOffAmt");
            this.gridColumnKnockOffAmt.FieldName = "KnockOffAmt";
            this.gridColumnKnockOffAmt.Name = "gridColumnKnockOffAmt";
            this.gridColumnKnockOffAmt.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(((DevExpress.Data.SummaryItemType)(resources.GetObject("gridColumnKnockOffAmt.Summary"))))});
            // 
            // gridColumnLastModified
            // 
            resources.ApplyResources(this.gridColumnLastModified, "gridColumnLastModified");
            this.gridColumnLastModified.FieldName = "LastModified";
            this.gridColumnLastModified.Name = "gridColumnLastModified";
            // 
            // gridColumnLastModifiedUserID
            // 
            resources.ApplyResources(this.gridColumnLastModifiedUserID, "gridColumnLastModifiedUserID");
            this.gridColumnLastModifiedUserID.FieldName = "LastModifiedUserID";
            this.gridColumnLastModifiedUserID.Name = "gridColumnLastModifiedUserID";
            // 
            // gridColumnLocalAmount
            // 
            resources.ApplyResources(this.gridColumnLocalAmount, "gridColumnLocalAmount");
            this.gridColumnLocalAmount.FieldName = "LocalPaymentAmt";
            this.gridColumnLocalAmount.Name = "gridColumnLocalAmount";
            this.gridColumnLocalAmount.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(((DevExpress.Data.SummaryItemType)(resources.GetObject("gridColumnLocalAmount.Summary"))))});
            // 
            // gridColumnORNo
            // 
            resources.ApplyResources(this.gridColumnORNo, "gridColumnORNo");
            this.gridColumnORNo.FieldName = "DocNo";
            this.gridColumnORNo.Name = "gridColumnORNo";
            // 
            // gridColumnProjNo
            // 
            resources.ApplyResources(this.gridColumnProjNo, "gridColumnProjNo");
            this.gridColumnProjNo.FieldName = "ProjNo";
            this.gridColumnProjNo.Name = "gridColumnProjNo";
            // 
            // gridColumnToCreditorRate
            // 
            resources.ApplyResources(this.gridColumnToCreditorRate, "gridColumnToCreditorRate");
            this.gridColumnToCreditorRate.FieldName = "ToCreditorRate";
            this.gridColumnToCreditorRate.Name = "gridColumnToCreditorRate";
            // 
            // gridColumnToHomeRate
            // 
            resources.ApplyResources(this.gridColumnToHomeRate, "gridColumnToHomeRate");
            this.gridColumnToHomeRate.FieldName = "ToHomeRate";
            this.gridColumnToHomeRate.Name = "gridColumnToHomeRate";
            // 
            // gridColumnUnappliedAmount
            // 
            resources.ApplyResources(this.gridColumnUnappliedAmount, "gridColumnUnappliedAmount");
            this.gridColumnUnappliedAmount.FieldName = "UnappliedAmt";
            this.gridColumnUnappliedAmount.Name = "gridColumnUnappliedAmount";
            this.gridColumnUnappliedAmount.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(((DevExpress.Data.SummaryItemType)(resources.GetObject("gridColumnUnappliedAmount.Summary"))))});
            // 
            // gridColumnYearMonth
            // 
            resources.ApplyResources(this.gridColumnYearMonth, "gridColumnYearMonth");
            this.gridColumnYearMonth.FieldName = "YearMonth";
            this.gridColumnYearMonth.Name = "gridColumnYearMonth";
            // 
            // gridColumnSelect
            // 
            this.gridColumnSelect.ColumnEdit = this.repositoryItemCheckEdit1;
            this.gridColumnSelect.FieldName = "Select";
            this.gridColumnSelect.Name = "gridColumnSelect";
            this.gridColumnSelect.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.gridColumnSelect.OptionsColumn.AllowMove = false;
            this.gridColumnSelect.OptionsColumn.AllowSize = false;
            this.gridColumnSelect.OptionsColumn.FixedWidth = true;
            this.gridColumnSelect.OptionsColumn.ShowInCustomizationForm = false;
            this.gridColumnSelect.OptionsFilter.AllowFilter = false;
            resources.ApplyResources(this.gridColumnSelect, "gridColumnSelect");
            // 
            // repositoryItemCheckEdit1
            // 
            resources.ApplyResources(this.repositoryItemCheckEdit1, "repositoryItemCheckEdit1");
            this.repositoryItemCheckEdit1.Name = "repositoryItemCheckEdit1";
            // 
            // gridColumnDetailBankCharge
            // 
            resources.ApplyResources(this.gridColumnDetailBankCharge, "gridColumnDetailBankCharge");
            this.gridColumnDetailBankCharge.FieldName = "BankCharge";
            this.gridColumnDetailBankCharge.Name = "gridColumnDetailBankCharge";
            this.gridColumnDetailBankCharge.OptionsColumn.ShowInCustomizationForm = false;
            this.gridColumnDetailBankCharge.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(((DevExpress.Data.SummaryItemType)(resources.GetObject("gridColumnDetailBankCharge.Summary"))))});
            // 
            // gridColumnDetailChequeNo
            // 
            resources.ApplyResources(this.gridColumnDetailChequeNo, "gridColumnDetailChequeNo");
            this.gridColumnDetailChequeNo.FieldName = "ChequeNo";
            this.gridColumnDetailChequeNo.Name = "gridColumnDetailChequeNo";
            this.gridColumnDetailChequeNo.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // gridColumnDetailFloatDay
            // 
            resources.ApplyResources(this.gridColumnDetailFloatDay, "gridColumnDetailFloatDay");
            this.gridColumnDetailFloatDay.FieldName = "FloatDay";
            this.gridColumnDetailFloatDay.Name = "gridColumnDetailFloatDay";
            this.gridColumnDetailFloatDay.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // gridColumnDetailIsRCHQ
            // 
            resources.ApplyResources(this.gridColumnDetailIsRCHQ, "gridColumnDetailIsRCHQ");
            this.gridColumnDetailIsRCHQ.ColumnEdit = this.repositoryItemBoolean;
            this.gridColumnDetailIsRCHQ.FieldName = "IsRCHQ";
            this.gridColumnDetailIsRCHQ.Name = "gridColumnDetailIsRCHQ";
            this.gridColumnDetailIsRCHQ.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // gridColumnDetailPaymentAmt
            // 
            resources.ApplyResources(this.gridColumnDetailPaymentAmt, "gridColumnDetailPaymentAmt");
            this.gridColumnDetailPaymentAmt.FieldName = "PaymentAmt2";
            this.gridColumnDetailPaymentAmt.Name = "gridColumnDetailPaymentAmt";
            this.gridColumnDetailPaymentAmt.OptionsColumn.ShowInCustomizationForm = false;
            this.gridColumnDetailPaymentAmt.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(((DevExpress.Data.SummaryItemType)(resources.GetObject("gridColumnDetailPaymentAmt.Summary"))))});
            // 
            // gridColumnDetailPaymentBy
            // 
            resources.ApplyResources(this.gridColumnDetailPaymentBy, "gridColumnDetailPaymentBy");
            this.gridColumnDetailPaymentBy.FieldName = "PaymentBy";
            this.gridColumnDetailPaymentBy.Name = "gridColumnDetailPaymentBy";
            this.gridColumnDetailPaymentBy.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // gridColumnDetailPaymentMethod
            // 
            resources.ApplyResources(this.gridColumnDetailPaymentMethod, "gridColumnDetailPaymentMethod");
            this.gridColumnDetailPaymentMethod.FieldName = "PaymentMethod";
            this.gridColumnDetailPaymentMethod.Name = "gridColumnDetailPaymentMethod";
            this.gridColumnDetailPaymentMethod.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // gridColumnDetailRCHQDate
            // 
            resources.ApplyResources(this.gridColumnDetailRCHQDate, "gridColumnDetailRCHQDate");
            this.gridColumnDetailRCHQDate.FieldName = "RCHQDate";
            this.gridColumnDetailRCHQDate.Name = "gridColumnDetailRCHQDate";
            this.gridColumnDetailRCHQDate.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // gridColumnDetailToBankRate
            // 
            resources.ApplyResources(this.gridColumnDetailToBankRate, "gridColumnDetailToBankRate");
            this.gridColumnDetailToBankRate.FieldName = "ToBankRate";
            this.gridColumnDetailToBankRate.Name = "gridColumnDetailToBankRate";
            this.gridColumnDetailToBankRate.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // gridColumnBankCharge
            // 
            resources.ApplyResources(this.gridColumnBankCharge, "gridColumnBankCharge");
            this.gridColumnBankCharge.FieldName = "BankCharge2";
            this.gridColumnBankCharge.Name = "gridColumnBankCharge";
            // 
            // gridColumnDocNo2
            // 
            resources.ApplyResources(this.gridColumnDocNo2, "gridColumnDocNo2");
            this.gridColumnDocNo2.FieldName = "DocNo2";
            this.gridColumnDocNo2.Name = "gridColumnDocNo2";
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.gridControl2);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.BackColor = System.Drawing.SystemColors.ControlDark;
            this.label1.ForeColor = System.Drawing.SystemColors.ControlLightLight;
            this.label1.Name = "label1";
            // 
            // gridControl2
            // 
            resources.ApplyResources(this.gridControl2, "gridControl2");
            this.gridControl2.MainView = this.gridView2;
            this.gridControl2.Name = "gridControl2";
            this.gridControl2.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView2});
            // 
            // gridView2
            // 
            this.gridView2.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gridColumnDate2,
            this.gridColumnNo,
            this.gridColumnSupplierDocNo,
            this.gridColumnUnappliedAmt,
            this.gridColumnOutstanding,
            this.gridColumnRefundAmount,
            this.gridColumnType});
            this.gridView2.GridControl = this.gridControl2;
            this.gridView2.Name = "gridView2";
            this.gridView2.OptionsBehavior.Editable = false;
            this.gridView2.OptionsView.ShowGroupPanel = false;
            this.gridView2.DoubleClick += new System.EventHandler(this.gridView2_DoubleClick);
            // 
            // gridColumnDate2
            // 
            resources.ApplyResources(this.gridColumnDate2, "gridColumnDate2");
            this.gridColumnDate2.FieldName = "DocDate";
            this.gridColumnDate2.Name = "gridColumnDate2";
            // 
            // gridColumnNo
            // 
            resources.ApplyResources(this.gridColumnNo, "gridColumnNo");
            this.gridColumnNo.FieldName = "DocNo";
            this.gridColumnNo.Name = "gridColumnNo";
            // 
            // gridColumnSupplierDocNo
            // 
            resources.ApplyResources(this.gridColumnSupplierDocNo, "gridColumnSupplierDocNo");
            this.gridColumnSupplierDocNo.FieldName = "SupplierDocNo";
            this.gridColumnSupplierDocNo.Name = "gridColumnSupplierDocNo";
            // 
            // gridColumnUnappliedAmt
            // 
            resources.ApplyResources(this.gridColumnUnappliedAmt, "gridColumnUnappliedAmt");
            this.gridColumnUnappliedAmt.FieldName = "UnappliedAmt";
            this.gridColumnUnappliedAmt.Name = "gridColumnUnappliedAmt";
            // 
            // gridColumnOutstanding
            // 
            resources.ApplyResources(this.gridColumnOutstanding, "gridColumnOutstanding");
            this.gridColumnOutstanding.FieldName = "Outstanding";
            this.gridColumnOutstanding.Name = "gridColumnOutstanding";
            // 
            // gridColumnRefundAmount
            // 
            resources.ApplyResources(this.gridColumnRefundAmount, "gridColumnRefundAmount");
            this.gridColumnRefundAmount.FieldName = "RefundAmt";
            this.gridColumnRefundAmount.Name = "gridColumnRefundAmount";
            // 
            // gridColumnType
            // 
            resources.ApplyResources(this.gridColumnType, "gridColumnType");
            this.gridColumnType.FieldName = "Type";
            this.gridColumnType.Name = "gridColumnType";
            // 
            // splitter1
            // 
            this.splitter1.BackColor = System.Drawing.SystemColors.ControlDark;
            resources.ApplyResources(this.splitter1, "splitter1");
            this.splitter1.Name = "splitter1";
            this.splitter1.TabStop = false;
            this.splitter1.SplitterMoved += new System.Windows.Forms.SplitterEventHandler(this.splitter1_SplitterMoved);
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.gridControl1);
            resources.ApplyResources(this.panel2, "panel2");
            this.panel2.Name = "panel2";
            // 
            // gridColumnDeptDesc
            // 
            resources.ApplyResources(this.gridColumnDeptDesc, "gridColumnDeptDesc");
            this.gridColumnDeptDesc.FieldName = "DeptDesc";
            this.gridColumnDeptDesc.Name = "gridColumnDeptDesc";
            // 
            // gridColumnProjDesc
            // 
            resources.ApplyResources(this.gridColumnProjDesc, "gridColumnProjDesc");
            this.gridColumnProjDesc.FieldName = "ProjDesc";
            this.gridColumnProjDesc.Name = "gridColumnProjDesc";
            // 
            // APRefundGrid
            // 
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.splitter1);
            this.Controls.Add(this.panel1);
            this.Name = "APRefundGrid";
            resources.ApplyResources(this, "$this");
            this.Resize += new System.EventHandler(this.APRefundGrid_Resize);
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemBoolean)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).EndInit();
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridControl2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView2)).EndInit();
            this.panel2.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemBoolean;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit1;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnAmount;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnCancelled;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnCompanyName;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnCreatedTimeStamp;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnCreatedUserID;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnCreditor;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnCurrencyCode;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnDate;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnDate2;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnDeptNo;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnDescription;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnDetailBankCharge;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnDetailChequeNo;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnDetailFloatDay;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnDetailIsRCHQ;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnDetailPaymentAmt;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnDetailPaymentBy;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnDetailPaymentMethod;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnDetailRCHQDate;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnDetailToBankRate;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnKnockOffAmt;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnLastModified;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnLastModifiedUserID;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnLocalAmount;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnNo;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnORNo;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnOutstanding;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnProjNo;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnRefundAmount;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnSelect;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnToCreditorRate;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnToHomeRate;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnType;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnUnappliedAmount;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnUnappliedAmt;
        private DevExpress.XtraGrid.GridControl gridControl1;
        private DevExpress.XtraGrid.GridControl gridControl2;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView1;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView2;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnBankCharge;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnDocNo2;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnSupplierDocNo;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnYearMonth;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Splitter splitter1;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnDeptDesc;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnProjDesc;
    }
}
