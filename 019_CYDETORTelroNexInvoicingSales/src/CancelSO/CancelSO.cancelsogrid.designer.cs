namespace CYDETOR.TelroNex.Invoicing.Sales.CancelSO {
    
    
    /// <summary>
    /// Summary description for CancelSOGrid.
    /// </summary>
    public partial class CancelSOGrid : System.Windows.Forms.UserControl {
        
        private System.ComponentModel.IContainer components;
        
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit_CalcDiscountOnUnitPrice;
        
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit_Cancel;
        
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit1;
        
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemTextEdit_Cancelled;
        
        private DevExpress.XtraGrid.Columns.GridColumn colAgent;
        
        private DevExpress.XtraGrid.Columns.GridColumn colAreaCode;
        
        private DevExpress.XtraGrid.Columns.GridColumn colAttention;
        
        private DevExpress.XtraGrid.Columns.GridColumn colBranchCode;
        
        private DevExpress.XtraGrid.Columns.GridColumn colCalcDiscountOnUnitPrice;
        
        private DevExpress.XtraGrid.Columns.GridColumn colCancelled;
        
        private DevExpress.XtraGrid.Columns.GridColumn colCheck;
        
        private DevExpress.XtraGrid.Columns.GridColumn colCreatedTimeStamp;
        
        private DevExpress.XtraGrid.Columns.GridColumn colCreatedUserID;
        
        private DevExpress.XtraGrid.Columns.GridColumn colCurrencyCode;
        
        private DevExpress.XtraGrid.Columns.GridColumn colCurrencyRate;
        
        private DevExpress.XtraGrid.Columns.GridColumn colDebtorCode;
        
        private DevExpress.XtraGrid.Columns.GridColumn colDebtorName;
        
        private DevExpress.XtraGrid.Columns.GridColumn colDebtorType;
        
        private DevExpress.XtraGrid.Columns.GridColumn colDeliverAddr1;
        
        private DevExpress.XtraGrid.Columns.GridColumn colDeliverAddr2;
        
        private DevExpress.XtraGrid.Columns.GridColumn colDeliverAddr3;
        
        private DevExpress.XtraGrid.Columns.GridColumn colDeliverAddr4;
        
        private DevExpress.XtraGrid.Columns.GridColumn colDeliverContact;
        
        private DevExpress.XtraGrid.Columns.GridColumn colDeliverFax1;
        
        private DevExpress.XtraGrid.Columns.GridColumn colDeliverPhone1;
        
        private DevExpress.XtraGrid.Columns.GridColumn colDescription;
        
        private DevExpress.XtraGrid.Columns.GridColumn colDisplayTerm;
        
        private DevExpress.XtraGrid.Columns.GridColumn colDocDate;
        
        private DevExpress.XtraGrid.Columns.GridColumn colDocNo;
        
        private DevExpress.XtraGrid.Columns.GridColumn colExTax;
        
        private DevExpress.XtraGrid.Columns.GridColumn colFax1;
        
        private DevExpress.XtraGrid.Columns.GridColumn colFooter1Amt;
        
        private DevExpress.XtraGrid.Columns.GridColumn colFooter2Amt;
        
        private DevExpress.XtraGrid.Columns.GridColumn colFooter3Amt;
        
        private DevExpress.XtraGrid.Columns.GridColumn colInvAddr1;
        
        private DevExpress.XtraGrid.Columns.GridColumn colInvAddr2;
        
        private DevExpress.XtraGrid.Columns.GridColumn colInvAddr3;
        
        private DevExpress.XtraGrid.Columns.GridColumn colInvAddr4;
        
        private DevExpress.XtraGrid.Columns.GridColumn colLastModified;
        
        private DevExpress.XtraGrid.Columns.GridColumn colLastModifiedUserID;
        
        private DevExpress.XtraGrid.Columns.GridColumn colLocalExTax;
        
        private DevExpress.XtraGrid.Columns.GridColumn colLocalNetTotal;
        
        private DevExpress.XtraGrid.Columns.GridColumn colLocalTax;
        
        private DevExpress.XtraGrid.Columns.GridColumn colMonth;
        
        private DevExpress.XtraGrid.Columns.GridColumn colNetTotal;
        
        private DevExpress.XtraGrid.Columns.GridColumn colParentAccNo;
        
        private DevExpress.XtraGrid.Columns.GridColumn colPhone1;
        
        private DevExpress.XtraGrid.Columns.GridColumn colPrintCount;
        
        private DevExpress.XtraGrid.Columns.GridColumn colRef;
        
        private DevExpress.XtraGrid.Columns.GridColumn colRefDocNo;
        
        private DevExpress.XtraGrid.Columns.GridColumn colRemark1;
        
        private DevExpress.XtraGrid.Columns.GridColumn colRemark2;
        
        private DevExpress.XtraGrid.Columns.GridColumn colRemark3;
        
        private DevExpress.XtraGrid.Columns.GridColumn colRemark4;
        
        private DevExpress.XtraGrid.Columns.GridColumn colSalesExemptionExpiryDate;
        
        private DevExpress.XtraGrid.Columns.GridColumn colSalesExemptionNo;
        
        private DevExpress.XtraGrid.Columns.GridColumn colSalesLocation;
        
        private DevExpress.XtraGrid.Columns.GridColumn colTax;
        
        private DevExpress.XtraGrid.Columns.GridColumn colTotalExTax;
        
        private DevExpress.XtraGrid.Columns.GridColumn colTransferFrom;
        
        private DevExpress.XtraGrid.Columns.GridColumn colYear;
        
        private DevExpress.XtraGrid.GridControl myGridControl;
        
        private DevExpress.XtraGrid.Views.Grid.GridView myGridView;
        
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn1;
        
        private DevExpress.XtraGrid.Columns.GridColumn colInclusive;
        
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemTextEdit_YesNo;
        
        #region Component Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CancelSOGrid));
            this.myGridControl = new DevExpress.XtraGrid.GridControl();
            this.myGridView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colCheck = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemCheckEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.colDocNo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDocDate = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDebtorCode = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDebtorName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colPhone1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colFax1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colAttention = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colRef = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDescription = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDisplayTerm = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colAgent = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colBranchCode = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colInvAddr1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colInvAddr2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colInvAddr3 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colInvAddr4 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDeliverAddr1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDeliverAddr2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDeliverAddr3 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDeliverAddr4 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDeliverPhone1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDeliverFax1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDeliverContact = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colSalesExemptionNo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colSalesExemptionExpiryDate = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colTotalExTax = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colFooter1Amt = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colFooter2Amt = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colFooter3Amt = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCurrencyCode = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCurrencyRate = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colNetTotal = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colLocalNetTotal = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colTax = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colRemark1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colRemark2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colRemark3 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colRemark4 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colPrintCount = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCancelled = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemTextEdit_Cancelled = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.colLastModified = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCreatedTimeStamp = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCreatedUserID = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colLastModifiedUserID = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colRefDocNo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colMonth = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colYear = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colSalesLocation = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colAreaCode = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDebtorType = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colParentAccNo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colLocalExTax = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colExTax = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colLocalTax = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colTransferFrom = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCalcDiscountOnUnitPrice = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemCheckEdit_CalcDiscountOnUnitPrice = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.gridColumn1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colInclusive = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemTextEdit_YesNo = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.repositoryItemCheckEdit_Cancel = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            ((System.ComponentModel.ISupportInitialize)(this.myGridControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.myGridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit_Cancelled)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit_CalcDiscountOnUnitPrice)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit_YesNo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit_Cancel)).BeginInit();
            this.SuspendLayout();
            // 
            // myGridControl
            // 
            resources.ApplyResources(this.myGridControl, "myGridControl");
            this.myGridControl.EmbeddedNavigator.Buttons.Append.Enabled = false;
            this.myGridControl.EmbeddedNavigator.Buttons.Append.Visible = false;
            this.myGridControl.EmbeddedNavigator.Buttons.CancelEdit.Enabled = false;
            this.myGridControl.EmbeddedNavigator.Buttons.CancelEdit.Visible = false;
            this.myGridControl.EmbeddedNavigator.Buttons.Edit.Enabled = false;
            this.myGridControl.EmbeddedNavigator.Buttons.Edit.Visible = false;
            this.myGridControl.EmbeddedNavigator.Buttons.EndEdit.Enabled = false;
            this.myGridControl.EmbeddedNavigator.Buttons.EndEdit.Visible = false;
            this.myGridControl.EmbeddedNavigator.Buttons.Remove.Enabled = false;
            this.myGridControl.EmbeddedNavigator.Buttons.Remove.Visible = false;
            this.myGridControl.MainView = this.myGridView;
            this.myGridControl.Name = "myGridControl";
            this.myGridControl.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
                        this.repositoryItemCheckEdit1,
                        this.repositoryItemCheckEdit_Cancel,
                        this.repositoryItemTextEdit_Cancelled,
                        this.repositoryItemCheckEdit_CalcDiscountOnUnitPrice,
                        this.repositoryItemTextEdit_YesNo});
            this.myGridControl.UseEmbeddedNavigator = true;
            this.myGridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
                        this.myGridView});
            // 
            // myGridView
            // 
            this.myGridView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
                        this.colCheck,
                        this.colDocNo,
                        this.colDocDate,
                        this.colDebtorCode,
                        this.colDebtorName,
                        this.colPhone1,
                        this.colFax1,
                        this.colAttention,
                        this.colRef,
                        this.colDescription,
                        this.colDisplayTerm,
                        this.colAgent,
                        this.colBranchCode,
                        this.colInvAddr1,
                        this.colInvAddr2,
                        this.colInvAddr3,
                        this.colInvAddr4,
                        this.colDeliverAddr1,
                        this.colDeliverAddr2,
                        this.colDeliverAddr3,
                        this.colDeliverAddr4,
                        this.colDeliverPhone1,
                        this.colDeliverFax1,
                        this.colDeliverContact,
                        this.colSalesExemptionNo,
                        this.colSalesExemptionExpiryDate,
                        this.colTotalExTax,
                        this.colFooter1Amt,
                        this.colFooter2Amt,
                        this.colFooter3Amt,
                        this.colCurrencyCode,
                        this.colCurrencyRate,
                        this.colNetTotal,
                        this.colLocalNetTotal,
                        this.colTax,
                        this.colRemark1,
                        this.colRemark2,
                        this.colRemark3,
                        this.colRemark4,
                        this.colPrintCount,
                        this.colCancelled,
                        this.colLastModified,
                        this.colCreatedTimeStamp,
                        this.colCreatedUserID,
                        this.colLastModifiedUserID,
                        this.colRefDocNo,
                        this.colMonth,
                        this.colYear,
                        this.colSalesLocation,
                        this.colAreaCode,
                        this.colDebtorType,
                        this.colParentAccNo,
                        this.colLocalExTax,
                        this.colExTax,
                        this.colLocalTax,
                        this.colTransferFrom,
                        this.colCalcDiscountOnUnitPrice,
                        this.gridColumn1,
                        this.colInclusive});
            this.myGridView.GridControl = this.myGridControl;
            resources.ApplyResources(this.myGridView, "myGridView");
            this.myGridView.Name = "myGridView";
            this.myGridView.OptionsBehavior.AllowIncrementalSearch = true;
            this.myGridView.OptionsView.ShowFooter = true;
            this.myGridView.SortInfo.AddRange(new DevExpress.XtraGrid.Columns.GridColumnSortInfo[] {
                        new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.colDocDate, DevExpress.Data.ColumnSortOrder.Descending)});
            this.myGridView.CustomDrawGroupPanel += new DevExpress.XtraGrid.Views.Base.CustomDrawEventHandler(this.CustomDrawGroupPanel);
            this.myGridView.SelectionChanged += new DevExpress.Data.SelectionChangedEventHandler(this.myGridView_SelectionChanged);
            this.myGridView.Layout += new System.EventHandler(this.myGridView_Layout);
            // 
            // colCheck
            // 
            this.colCheck.ColumnEdit = this.repositoryItemCheckEdit1;
            this.colCheck.Name = "colCheck";
            this.colCheck.OptionsColumn.ShowInCustomizationForm = false;
            resources.ApplyResources(this.colCheck, "colCheck");
            // 
            // repositoryItemCheckEdit1
            // 
            resources.ApplyResources(this.repositoryItemCheckEdit1, "repositoryItemCheckEdit1");
            this.repositoryItemCheckEdit1.Name = "repositoryItemCheckEdit1";
            this.repositoryItemCheckEdit1.NullStyle = DevExpress.XtraEditors.Controls.StyleIndeterminate.Unchecked;
            // 
            // colDocNo
            // 
            this.colDocNo.FieldName = "DocNo";
            this.colDocNo.Name = "colDocNo";
            this.colDocNo.OptionsColumn.AllowEdit = false;
            this.colDocNo.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.colDocNo.OptionsColumn.ShowInCustomizationForm = false;
            resources.ApplyResources(this.colDocNo, "colDocNo");
            // 
            // colDocDate
            // 
            this.colDocDate.FieldName = "DocDate";
            this.colDocDate.Name = "colDocDate";
            this.colDocDate.OptionsColumn.AllowEdit = false;
            resources.ApplyResources(this.colDocDate, "colDocDate");
            // 
            // colDebtorCode
            // 
            this.colDebtorCode.FieldName = "DebtorCode";
            this.colDebtorCode.Name = "colDebtorCode";
            this.colDebtorCode.OptionsColumn.AllowEdit = false;
            resources.ApplyResources(this.colDebtorCode, "colDebtorCode");
            // 
            // colDebtorName
            // 
            this.colDebtorName.FieldName = "DebtorName";
            this.colDebtorName.Name = "colDebtorName";
            this.colDebtorName.OptionsColumn.AllowEdit = false;
            resources.ApplyResources(this.colDebtorName, "colDebtorName");
            // 
            // colPhone1
            // 
            this.colPhone1.FieldName = "Phone1";
            this.colPhone1.Name = "colPhone1";
            this.colPhone1.OptionsColumn.AllowEdit = false;
            resources.ApplyResources(this.colPhone1, "colPhone1");
            // 
            // colFax1
            // 
            this.colFax1.FieldName = "Fax1";
            this.colFax1.Name = "colFax1";
            this.colFax1.OptionsColumn.AllowEdit = false;
            resources.ApplyResources(this.colFax1, "colFax1");
            // 
            // colAttention
            // 
            this.colAttention.FieldName = "Attention";
            this.colAttention.Name = "colAttention";
            this.colAttention.OptionsColumn.AllowEdit = false;
            resources.ApplyResources(this.colAttention, "colAttention");
            // 
            // colRef
            // 
            this.colRef.FieldName = "Ref";
            this.colRef.Name = "colRef";
            this.colRef.OptionsColumn.AllowEdit = false;
            resources.ApplyResources(this.colRef, "colRef");
            // 
            // colDescription
            // 
            this.colDescription.FieldName = "Description";
            this.colDescription.Name = "colDescription";
            this.colDescription.OptionsColumn.AllowEdit = false;
            resources.ApplyResources(this.colDescription, "colDescription");
            // 
            // colDisplayTerm
            // 
            this.colDisplayTerm.FieldName = "DisplayTerm";
            this.colDisplayTerm.Name = "colDisplayTerm";
            this.colDisplayTerm.OptionsColumn.AllowEdit = false;
            resources.ApplyResources(this.colDisplayTerm, "colDisplayTerm");
            // 
            // colAgent
            // 
            this.colAgent.FieldName = "SalesAgent";
            this.colAgent.Name = "colAgent";
            this.colAgent.OptionsColumn.AllowEdit = false;
            resources.ApplyResources(this.colAgent, "colAgent");
            // 
            // colBranchCode
            // 
            this.colBranchCode.FieldName = "BranchCode";
            this.colBranchCode.Name = "colBranchCode";
            this.colBranchCode.OptionsColumn.AllowEdit = false;
            resources.ApplyResources(this.colBranchCode, "colBranchCode");
            // 
            // colInvAddr1
            // 
            this.colInvAddr1.FieldName = "InvAddr1";
            this.colInvAddr1.Name = "colInvAddr1";
            this.colInvAddr1.OptionsColumn.AllowEdit = false;
            resources.ApplyResources(this.colInvAddr1, "colInvAddr1");
            // 
            // colInvAddr2
            // 
            this.colInvAddr2.FieldName = "InvAddr2";
            this.colInvAddr2.Name = "colInvAddr2";
            this.colInvAddr2.OptionsColumn.AllowEdit = false;
            resources.ApplyResources(this.colInvAddr2, "colInvAddr2");
            // 
            // colInvAddr3
            // 
            this.colInvAddr3.FieldName = "InvAddr3";
            this.colInvAddr3.Name = "colInvAddr3";
            this.colInvAddr3.OptionsColumn.AllowEdit = false;
            resources.ApplyResources(this.colInvAddr3, "colInvAddr3");
            // 
            // colInvAddr4
            // 
            this.colInvAddr4.FieldName = "InvAddr4";
            this.colInvAddr4.Name = "colInvAddr4";
            this.colInvAddr4.OptionsColumn.AllowEdit = false;
            resources.ApplyResources(this.colInvAddr4, "colInvAddr4");
            // 
            // colDeliverAddr1
            // 
            this.colDeliverAddr1.FieldName = "DeliverAddr1";
            this.colDeliverAddr1.Name = "colDeliverAddr1";
            this.colDeliverAddr1.OptionsColumn.AllowEdit = false;
            resources.ApplyResources(this.colDeliverAddr1, "colDeliverAddr1");
            // 
            // colDeliverAddr2
            // 
            this.colDeliverAddr2.FieldName = "DeliverAddr2";
            this.colDeliverAddr2.Name = "colDeliverAddr2";
            this.colDeliverAddr2.OptionsColumn.AllowEdit = false;
            resources.ApplyResources(this.colDeliverAddr2, "colDeliverAddr2");
            // 
            // colDeliverAddr3
            // 
            this.colDeliverAddr3.FieldName = "DeliverAddr3";
            this.colDeliverAddr3.Name = "colDeliverAddr3";
            this.colDeliverAddr3.OptionsColumn.AllowEdit = false;
            resources.ApplyResources(this.colDeliverAddr3, "colDeliverAddr3");
            // 
            // colDeliverAddr4
            // 
            this.colDeliverAddr4.FieldName = "DeliverAddr4";
            this.colDeliverAddr4.Name = "colDeliverAddr4";
            this.colDeliverAddr4.OptionsColumn.AllowEdit = false;
            resources.ApplyResources(this.colDeliverAddr4, "colDeliverAddr4");
            // 
            // colDeliverPhone1
            // 
            this.colDeliverPhone1.FieldName = "DeliverPhone1";
            this.colDeliverPhone1.Name = "colDeliverPhone1";
            this.colDeliverPhone1.OptionsColumn.AllowEdit = false;
            resources.ApplyResources(this.colDeliverPhone1, "colDeliverPhone1");
            // 
            // colDeliverFax1
            // 
            this.colDeliverFax1.FieldName = "DeliverFax1";
            this.colDeliverFax1.Name = "colDeliverFax1";
            this.colDeliverFax1.OptionsColumn.AllowEdit = false;
            resources.ApplyResources(this.colDeliverFax1, "colDeliverFax1");
            // 
            // colDeliverContact
            // 
            this.colDeliverContact.FieldName = "DeliverContact";
            this.colDeliverContact.Name = "colDeliverContact";
            this.colDeliverContact.OptionsColumn.AllowEdit = false;
            resources.ApplyResources(this.colDeliverContact, "colDeliverContact");
            // 
            // colSalesExemptionNo
            // 
            this.colSalesExemptionNo.FieldName = "SalesExemptionNo";
            this.colSalesExemptionNo.Name = "colSalesExemptionNo";
            this.colSalesExemptionNo.OptionsColumn.AllowEdit = false;
            resources.ApplyResources(this.colSalesExemptionNo, "colSalesExemptionNo");
            // 
            // colSalesExemptionExpiryDate
            // 
            this.colSalesExemptionExpiryDate.FieldName = "SalesExemptionExpiryDate";
            this.colSalesExemptionExpiryDate.Name = "colSalesExemptionExpiryDate";
            this.colSalesExemptionExpiryDate.OptionsColumn.AllowEdit = false;
            resources.ApplyResources(this.colSalesExemptionExpiryDate, "colSalesExemptionExpiryDate");
            // 
            // colTotalExTax
            // 
            this.colTotalExTax.FieldName = "TotalExTax";
            this.colTotalExTax.Name = "colTotalExTax";
            this.colTotalExTax.OptionsColumn.AllowEdit = false;
            this.colTotalExTax.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
                        new DevExpress.XtraGrid.GridColumnSummaryItem(((DevExpress.Data.SummaryItemType)(resources.GetObject("colTotalExTax.Summary"))))});
            resources.ApplyResources(this.colTotalExTax, "colTotalExTax");
            // 
            // colFooter1Amt
            // 
            this.colFooter1Amt.FieldName = "Footer1Amt";
            this.colFooter1Amt.Name = "colFooter1Amt";
            this.colFooter1Amt.OptionsColumn.AllowEdit = false;
            this.colFooter1Amt.OptionsColumn.ShowInCustomizationForm = false;
            resources.ApplyResources(this.colFooter1Amt, "colFooter1Amt");
            // 
            // colFooter2Amt
            // 
            this.colFooter2Amt.FieldName = "Footer2Amt";
            this.colFooter2Amt.Name = "colFooter2Amt";
            this.colFooter2Amt.OptionsColumn.AllowEdit = false;
            this.colFooter2Amt.OptionsColumn.ShowInCustomizationForm = false;
            resources.ApplyResources(this.colFooter2Amt, "colFooter2Amt");
            // 
            // colFooter3Amt
            // 
            this.colFooter3Amt.FieldName = "Footer3Amt";
            this.colFooter3Amt.Name = "colFooter3Amt";
            this.colFooter3Amt.OptionsColumn.AllowEdit = false;
            this.colFooter3Amt.OptionsColumn.ShowInCustomizationForm = false;
            resources.ApplyResources(this.colFooter3Amt, "colFooter3Amt");
            // 
            // colCurrencyCode
            // 
            this.colCurrencyCode.FieldName = "CurrencyCode";
            this.colCurrencyCode.Name = "colCurrencyCode";
            this.colCurrencyCode.OptionsColumn.AllowEdit = false;
            resources.ApplyResources(this.colCurrencyCode, "colCurrencyCode");
            // 
            // colCurrencyRate
            // 
            this.colCurrencyRate.FieldName = "CurrencyRate";
            this.colCurrencyRate.Name = "colCurrencyRate";
            this.colCurrencyRate.OptionsColumn.AllowEdit = false;
            resources.ApplyResources(this.colCurrencyRate, "colCurrencyRate");
            // 
            // colNetTotal
            // 
            this.colNetTotal.FieldName = "NetTotal";
            this.colNetTotal.Name = "colNetTotal";
            this.colNetTotal.OptionsColumn.AllowEdit = false;
            this.colNetTotal.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
                        new DevExpress.XtraGrid.GridColumnSummaryItem(((DevExpress.Data.SummaryItemType)(resources.GetObject("colNetTotal.Summary"))))});
            resources.ApplyResources(this.colNetTotal, "colNetTotal");
            // 
            // colLocalNetTotal
            // 
            this.colLocalNetTotal.FieldName = "LocalNetTotal";
            this.colLocalNetTotal.Name = "colLocalNetTotal";
            this.colLocalNetTotal.OptionsColumn.AllowEdit = false;
            this.colLocalNetTotal.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
                        new DevExpress.XtraGrid.GridColumnSummaryItem(((DevExpress.Data.SummaryItemType)(resources.GetObject("colLocalNetTotal.Summary"))))});
            resources.ApplyResources(this.colLocalNetTotal, "colLocalNetTotal");
            // 
            // colTax
            // 
            this.colTax.FieldName = "Tax";
            this.colTax.Name = "colTax";
            this.colTax.OptionsColumn.AllowEdit = false;
            this.colTax.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
                        new DevExpress.XtraGrid.GridColumnSummaryItem(((DevExpress.Data.SummaryItemType)(resources.GetObject("colTax.Summary"))))});
            resources.ApplyResources(this.colTax, "colTax");
            // 
            // colRemark1
            // 
            this.colRemark1.FieldName = "Remark1";
            this.colRemark1.Name = "colRemark1";
            this.colRemark1.OptionsColumn.AllowEdit = false;
            resources.ApplyResources(this.colRemark1, "colRemark1");
            // 
            // colRemark2
            // 
            this.colRemark2.FieldName = "Remark2";
            this.colRemark2.Name = "colRemark2";
            this.colRemark2.OptionsColumn.AllowEdit = false;
            resources.ApplyResources(this.colRemark2, "colRemark2");
            // 
            // colRemark3
            // 
            this.colRemark3.FieldName = "Remark3";
            this.colRemark3.Name = "colRemark3";
            this.colRemark3.OptionsColumn.AllowEdit = false;
            resources.ApplyResources(this.colRemark3, "colRemark3");
            // 
            // colRemark4
            // 
            this.colRemark4.FieldName = "Remark4";
            this.colRemark4.Name = "colRemark4";
            this.colRemark4.OptionsColumn.AllowEdit = false;
            resources.ApplyResources(this.colRemark4, "colRemark4");
            // 
            // colPrintCount
            // 
            this.colPrintCount.FieldName = "PrintCount";
            this.colPrintCount.Name = "colPrintCount";
            this.colPrintCount.OptionsColumn.AllowEdit = false;
            resources.ApplyResources(this.colPrintCount, "colPrintCount");
            // 
            // colCancelled
            // 
            this.colCancelled.ColumnEdit = this.repositoryItemTextEdit_Cancelled;
            this.colCancelled.FieldName = "Cancelled";
            this.colCancelled.Name = "colCancelled";
            this.colCancelled.OptionsColumn.AllowEdit = false;
            resources.ApplyResources(this.colCancelled, "colCancelled");
            // 
            // repositoryItemTextEdit_Cancelled
            // 
            resources.ApplyResources(this.repositoryItemTextEdit_Cancelled, "repositoryItemTextEdit_Cancelled");
            this.repositoryItemTextEdit_Cancelled.Name = "repositoryItemTextEdit_Cancelled";
            this.repositoryItemTextEdit_Cancelled.FormatEditValue += new DevExpress.XtraEditors.Controls.ConvertEditValueEventHandler(this.repositoryItemTextEdit_Cancelled_FormatEditValue);
            // 
            // colLastModified
            // 
            this.colLastModified.FieldName = "LastModified";
            this.colLastModified.Name = "colLastModified";
            this.colLastModified.OptionsColumn.AllowEdit = false;
            resources.ApplyResources(this.colLastModified, "colLastModified");
            // 
            // colCreatedTimeStamp
            // 
            this.colCreatedTimeStamp.FieldName = "CreatedTimeStamp";
            this.colCreatedTimeStamp.Name = "colCreatedTimeStamp";
            this.colCreatedTimeStamp.OptionsColumn.AllowEdit = false;
            resources.ApplyResources(this.colCreatedTimeStamp, "colCreatedTimeStamp");
            // 
            // colCreatedUserID
            // 
            this.colCreatedUserID.FieldName = "CreatedUserID";
            this.colCreatedUserID.Name = "colCreatedUserID";
            this.colCreatedUserID.OptionsColumn.AllowEdit = false;
            resources.ApplyResources(this.colCreatedUserID, "colCreatedUserID");
            // 
            // colLastModifiedUserID
            // 
            this.colLastModifiedUserID.FieldName = "LastModifiedUserID";
            this.colLastModifiedUserID.Name = "colLastModifiedUserID";
            this.colLastModifiedUserID.OptionsColumn.AllowEdit = false;
            resources.ApplyResources(this.colLastModifiedUserID, "colLastModifiedUserID");
            // 
            // colRefDocNo
            // 
            this.colRefDocNo.FieldName = "RefDocNo";
            this.colRefDocNo.Name = "colRefDocNo";
            this.colRefDocNo.OptionsColumn.AllowEdit = false;
            resources.ApplyResources(this.colRefDocNo, "colRefDocNo");
            // 
            // colMonth
            // 
            this.colMonth.FieldName = "Month";
            this.colMonth.Name = "colMonth";
            this.colMonth.OptionsColumn.AllowEdit = false;
            resources.ApplyResources(this.colMonth, "colMonth");
            // 
            // colYear
            // 
            this.colYear.FieldName = "Year";
            this.colYear.Name = "colYear";
            this.colYear.OptionsColumn.AllowEdit = false;
            resources.ApplyResources(this.colYear, "colYear");
            // 
            // colSalesLocation
            // 
            this.colSalesLocation.FieldName = "SalesLocation";
            this.colSalesLocation.Name = "colSalesLocation";
            resources.ApplyResources(this.colSalesLocation, "colSalesLocation");
            // 
            // colAreaCode
            // 
            this.colAreaCode.FieldName = "AreaCode";
            this.colAreaCode.Name = "colAreaCode";
            this.colAreaCode.OptionsColumn.AllowEdit = false;
            resources.ApplyResources(this.colAreaCode, "colAreaCode");
            // 
            // colDebtorType
            // 
            this.colDebtorType.FieldName = "DebtorType";
            this.colDebtorType.Name = "colDebtorType";
            this.colDebtorType.OptionsColumn.AllowEdit = false;
            resources.ApplyResources(this.colDebtorType, "colDebtorType");
            // 
            // colParentAccNo
            // 
            this.colParentAccNo.FieldName = "ParentAccNo";
            this.colParentAccNo.Name = "colParentAccNo";
            this.colParentAccNo.OptionsColumn.AllowEdit = false;
            resources.ApplyResources(this.colParentAccNo, "colParentAccNo");
            // 
            // colLocalExTax
            // 
            this.colLocalExTax.FieldName = "LocalExTax";
            this.colLocalExTax.Name = "colLocalExTax";
            this.colLocalExTax.OptionsColumn.AllowEdit = false;
            resources.ApplyResources(this.colLocalExTax, "colLocalExTax");
            // 
            // colExTax
            // 
            this.colExTax.FieldName = "ExTax";
            this.colExTax.Name = "colExTax";
            this.colExTax.OptionsColumn.AllowEdit = false;
            resources.ApplyResources(this.colExTax, "colExTax");
            // 
            // colLocalTax
            // 
            this.colLocalTax.FieldName = "LocalTax";
            this.colLocalTax.Name = "colLocalTax";
            this.colLocalTax.OptionsColumn.AllowEdit = false;
            this.colLocalTax.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
                        new DevExpress.XtraGrid.GridColumnSummaryItem(((DevExpress.Data.SummaryItemType)(resources.GetObject("colLocalTax.Summary"))))});
            resources.ApplyResources(this.colLocalTax, "colLocalTax");
            // 
            // colTransferFrom
            // 
            this.colTransferFrom.FieldName = "TransferFrom";
            this.colTransferFrom.Name = "colTransferFrom";
            this.colTransferFrom.OptionsColumn.AllowEdit = false;
            resources.ApplyResources(this.colTransferFrom, "colTransferFrom");
            // 
            // colCalcDiscountOnUnitPrice
            // 
            this.colCalcDiscountOnUnitPrice.ColumnEdit = this.repositoryItemCheckEdit_CalcDiscountOnUnitPrice;
            this.colCalcDiscountOnUnitPrice.FieldName = "CalcDiscountOnUnitPrice";
            this.colCalcDiscountOnUnitPrice.Name = "colCalcDiscountOnUnitPrice";
            this.colCalcDiscountOnUnitPrice.OptionsColumn.AllowEdit = false;
            resources.ApplyResources(this.colCalcDiscountOnUnitPrice, "colCalcDiscountOnUnitPrice");
            // 
            // repositoryItemCheckEdit_CalcDiscountOnUnitPrice
            // 
            resources.ApplyResources(this.repositoryItemCheckEdit_CalcDiscountOnUnitPrice, "repositoryItemCheckEdit_CalcDiscountOnUnitPrice");
            this.repositoryItemCheckEdit_CalcDiscountOnUnitPrice.Name = "repositoryItemCheckEdit_CalcDiscountOnUnitPrice";
            this.repositoryItemCheckEdit_CalcDiscountOnUnitPrice.NullStyle = DevExpress.XtraEditors.Controls.StyleIndeterminate.Unchecked;
            this.repositoryItemCheckEdit_CalcDiscountOnUnitPrice.ValueChecked = "T";
            this.repositoryItemCheckEdit_CalcDiscountOnUnitPrice.ValueUnchecked = "F";
            // 
            // gridColumn1
            // 
            this.gridColumn1.FieldName = "BranchName";
            this.gridColumn1.Name = "gridColumn1";
            this.gridColumn1.OptionsColumn.AllowEdit = false;
            resources.ApplyResources(this.gridColumn1, "gridColumn1");
            // 
            // colInclusive
            // 
            this.colInclusive.ColumnEdit = this.repositoryItemTextEdit_YesNo;
            this.colInclusive.FieldName = "InclusiveTax";
            this.colInclusive.Name = "colInclusive";
            this.colInclusive.OptionsColumn.AllowEdit = false;
            resources.ApplyResources(this.colInclusive, "colInclusive");
            // 
            // repositoryItemTextEdit_YesNo
            // 
            resources.ApplyResources(this.repositoryItemTextEdit_YesNo, "repositoryItemTextEdit_YesNo");
            this.repositoryItemTextEdit_YesNo.Name = "repositoryItemTextEdit_YesNo";
            this.repositoryItemTextEdit_YesNo.FormatEditValue += new DevExpress.XtraEditors.Controls.ConvertEditValueEventHandler(this.repositoryItemTextEdit_YesNo_FormatEditValue);
            // 
            // repositoryItemCheckEdit_Cancel
            // 
            this.repositoryItemCheckEdit_Cancel.AllowFocused = false;
            resources.ApplyResources(this.repositoryItemCheckEdit_Cancel, "repositoryItemCheckEdit_Cancel");
            this.repositoryItemCheckEdit_Cancel.Name = "repositoryItemCheckEdit_Cancel";
            this.repositoryItemCheckEdit_Cancel.NullStyle = DevExpress.XtraEditors.Controls.StyleIndeterminate.Unchecked;
            this.repositoryItemCheckEdit_Cancel.ValueChecked = "T";
            this.repositoryItemCheckEdit_Cancel.ValueUnchecked = "F";
            // 
            // CancelSOGrid
            // 
            this.Controls.Add(this.myGridControl);
            this.Name = "CancelSOGrid";
            resources.ApplyResources(this, "$this");
            ((System.ComponentModel.ISupportInitialize)(this.myGridControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.myGridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit_Cancelled)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit_CalcDiscountOnUnitPrice)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit_YesNo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit_Cancel)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion
    }
}
