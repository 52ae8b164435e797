namespace CYDETOR.TelroNex.GL.CashBook
{
    partial class CashBookGrid
    {
        private System.ComponentModel.IContainer components = null;
        private DevExpress.XtraGrid.GridControl myCashBookGridControl;
        private DevExpress.XtraGrid.Views.Grid.GridView gridViewCashBook;
        private DevExpress.XtraGrid.Columns.GridColumn colTick;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEditDelete;
        private DevExpress.XtraGrid.Columns.GridColumn colDocNo;
        private DevExpress.XtraGrid.Columns.GridColumn colDocDate;
        private DevExpress.XtraGrid.Columns.GridColumn colDocNo2;
        private DevExpress.XtraGrid.Columns.GridColumn colDocType;
        private DevExpress.XtraGrid.Columns.GridColumn colDealWith;
        private DevExpress.XtraGrid.Columns.GridColumn colCurrencyCode;
        private DevExpress.XtraGrid.Columns.GridColumn colCurrencyRate;
        private DevExpress.XtraGrid.Columns.GridColumn colNetTotal;
        private DevExpress.XtraGrid.Columns.GridColumn colLocalNetTotal;
        private DevExpress.XtraGrid.Columns.GridColumn colCancelled;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemTextEdit1;
        private DevExpress.XtraGrid.Columns.GridColumn colTax;
        private DevExpress.XtraGrid.Columns.GridColumn colPrintCount;
        private DevExpress.XtraGrid.Columns.GridColumn colLastModified;
        private DevExpress.XtraGrid.Columns.GridColumn colLastModifiedUserID;
        private DevExpress.XtraGrid.Columns.GridColumn colCreatedTimeStamp;
        private DevExpress.XtraGrid.Columns.GridColumn colCreatedUserID;
        private DevExpress.XtraGrid.Columns.GridColumn colPostDetailDesc;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit1;
        private DevExpress.XtraGrid.Columns.GridColumn colDescription;
        private DevExpress.XtraGrid.Columns.GridColumn colTaxDate;
        private DevExpress.XtraGrid.Columns.GridColumn colLocalTotal;

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CashBookGrid));
            this.myCashBookGridControl = new DevExpress.XtraGrid.GridControl();
            this.gridViewCashBook = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colTick = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemCheckEditDelete = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.colDocNo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDocDate = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDocNo2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDocType = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDealWith = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDescription = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCurrencyCode = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCurrencyRate = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colNetTotal = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colLocalNetTotal = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCancelled = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemTextEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.colTax = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colLocalTotal = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colPrintCount = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colLastModified = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colLastModifiedUserID = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCreatedTimeStamp = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCreatedUserID = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colPostDetailDesc = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemCheckEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.colTaxDate = new DevExpress.XtraGrid.Columns.GridColumn();
            ((System.ComponentModel.ISupportInitialize)(this.myCashBookGridControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewCashBook)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEditDelete)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).BeginInit();
            this.SuspendLayout();
            // 
            // myCashBookGridControl
            // 
            resources.ApplyResources(this.myCashBookGridControl, "myCashBookGridControl");
            this.myCashBookGridControl.EmbeddedNavigator.Buttons.Append.Enabled = false;
            this.myCashBookGridControl.EmbeddedNavigator.Buttons.Append.Visible = false;
            this.myCashBookGridControl.EmbeddedNavigator.Buttons.CancelEdit.Enabled = false;
            this.myCashBookGridControl.EmbeddedNavigator.Buttons.CancelEdit.Visible = false;
            this.myCashBookGridControl.EmbeddedNavigator.Buttons.Edit.Enabled = false;
            this.myCashBookGridControl.EmbeddedNavigator.Buttons.Edit.Visible = false;
            this.myCashBookGridControl.EmbeddedNavigator.Buttons.EndEdit.Enabled = false;
            this.myCashBookGridControl.EmbeddedNavigator.Buttons.EndEdit.Visible = false;
            this.myCashBookGridControl.EmbeddedNavigator.Buttons.Remove.Enabled = false;
            this.myCashBookGridControl.EmbeddedNavigator.Buttons.Remove.Visible = false;
            this.myCashBookGridControl.MainView = this.gridViewCashBook;
            this.myCashBookGridControl.Name = "myCashBookGridControl";
            this.myCashBookGridControl.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemCheckEditDelete,
            this.repositoryItemTextEdit1,
            this.repositoryItemCheckEdit1});
            this.myCashBookGridControl.UseEmbeddedNavigator = true;
            this.myCashBookGridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridViewCashBook});
            // 
            // gridViewCashBook
            // 
            this.gridViewCashBook.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colTick,
            this.colDocNo,
            this.colDocDate,
            this.colDocNo2,
            this.colDocType,
            this.colDealWith,
            this.colDescription,
            this.colCurrencyCode,
            this.colCurrencyRate,
            this.colNetTotal,
            this.colLocalNetTotal,
            this.colCancelled,
            this.colTax,
            this.colLocalTotal,
            this.colPrintCount,
            this.colLastModified,
            this.colLastModifiedUserID,
            this.colCreatedTimeStamp,
            this.colCreatedUserID,
            this.colPostDetailDesc,
            this.colTaxDate});
            this.gridViewCashBook.GridControl = this.myCashBookGridControl;
            resources.ApplyResources(this.gridViewCashBook, "gridViewCashBook");
            this.gridViewCashBook.Name = "gridViewCashBook";
            this.gridViewCashBook.OptionsBehavior.AllowIncrementalSearch = true;
            this.gridViewCashBook.OptionsSelection.MultiSelect = true;
            this.gridViewCashBook.OptionsView.ShowFooter = true;
            this.gridViewCashBook.CustomDrawGroupPanel += new DevExpress.XtraGrid.Views.Base.CustomDrawEventHandler(this.gridViewCashBook_CustomDrawGroupPanel);
            this.gridViewCashBook.SelectionChanged += new DevExpress.Data.SelectionChangedEventHandler(this.gridViewStockMain_SelectionChanged);
            this.gridViewCashBook.Layout += new System.EventHandler(this.gridViewStockMain_Layout);
            // 
            // colTick
            // 
            this.colTick.ColumnEdit = this.repositoryItemCheckEditDelete;
            this.colTick.FieldName = "Tick";
            this.colTick.Name = "colTick";
            this.colTick.OptionsColumn.ShowInCustomizationForm = false;
            resources.ApplyResources(this.colTick, "colTick");
            // 
            // repositoryItemCheckEditDelete
            // 
            resources.ApplyResources(this.repositoryItemCheckEditDelete, "repositoryItemCheckEditDelete");
            this.repositoryItemCheckEditDelete.Name = "repositoryItemCheckEditDelete";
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
            // colDocNo2
            // 
            resources.ApplyResources(this.colDocNo2, "colDocNo2");
            this.colDocNo2.FieldName = "DocNo2";
            this.colDocNo2.Name = "colDocNo2";
            this.colDocNo2.OptionsColumn.AllowEdit = false;
            // 
            // colDocType
            // 
            resources.ApplyResources(this.colDocType, "colDocType");
            this.colDocType.FieldName = "DocType";
            this.colDocType.Name = "colDocType";
            this.colDocType.OptionsColumn.AllowEdit = false;
            // 
            // colDealWith
            // 
            resources.ApplyResources(this.colDealWith, "colDealWith");
            this.colDealWith.FieldName = "DealWith";
            this.colDealWith.Name = "colDealWith";
            this.colDealWith.OptionsColumn.AllowEdit = false;
            // 
            // colDescription
            // 
            resources.ApplyResources(this.colDescription, "colDescription");
            this.colDescription.FieldName = "Description";
            this.colDescription.Name = "colDescription";
            this.colDescription.OptionsColumn.AllowEdit = false;
            // 
            // colCurrencyCode
            // 
            resources.ApplyResources(this.colCurrencyCode, "colCurrencyCode");
            this.colCurrencyCode.FieldName = "CurrencyCode";
            this.colCurrencyCode.Name = "colCurrencyCode";
            this.colCurrencyCode.OptionsColumn.AllowEdit = false;
            // 
            // colCurrencyRate
            // 
            resources.ApplyResources(this.colCurrencyRate, "colCurrencyRate");
            this.colCurrencyRate.FieldName = "CurrencyRate";
            this.colCurrencyRate.Name = "colCurrencyRate";
            this.colCurrencyRate.OptionsColumn.AllowEdit = false;
            // 
            // colNetTotal
            // 
            resources.ApplyResources(this.colNetTotal, "colNetTotal");
            this.colNetTotal.FieldName = "NetTotal";
            this.colNetTotal.Name = "colNetTotal";
            this.colNetTotal.OptionsColumn.AllowEdit = false;
            this.colNetTotal.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(((DevExpress.Data.SummaryItemType)(resources.GetObject("colNetTotal.Summary"))))});
            // 
            // colLocalNetTotal
            // 
            resources.ApplyResources(this.colLocalNetTotal, "colLocalNetTotal");
            this.colLocalNetTotal.FieldName = "LocalNetTotal";
            this.colLocalNetTotal.Name = "colLocalNetTotal";
            this.colLocalNetTotal.OptionsColumn.AllowEdit = false;
            this.colLocalNetTotal.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(((DevExpress.Data.SummaryItemType)(resources.GetObject("colLocalNetTotal.Summary"))))});
            // 
            // colCancelled
            // 
            resources.ApplyResources(this.colCancelled, "colCancelled");
            this.colCancelled.ColumnEdit = this.repositoryItemTextEdit1;
            this.colCancelled.FieldName = "Cancelled";
            this.colCancelled.Name = "colCancelled";
            this.colCancelled.OptionsColumn.AllowEdit = false;
            // 
            // repositoryItemTextEdit1
            // 
            resources.ApplyResources(this.repositoryItemTextEdit1, "repositoryItemTextEdit1");
            this.repositoryItemTextEdit1.Name = "repositoryItemTextEdit1";
            this.repositoryItemTextEdit1.FormatEditValue += new DevExpress.XtraEditors.Controls.ConvertEditValueEventHandler(this.repositoryItemTextEdit1_FormatEditValue);
            // 
            // colTax
            // 
            resources.ApplyResources(this.colTax, "colTax");
            this.colTax.FieldName = "Tax";
            this.colTax.Name = "colTax";
            this.colTax.OptionsColumn.AllowEdit = false;
            this.colTax.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(((DevExpress.Data.SummaryItemType)(resources.GetObject("colTax.Summary"))))});
            // 
            // colLocalTotal
            // 
            resources.ApplyResources(this.colLocalTotal, "colLocalTotal");
            this.colLocalTotal.FieldName = "LocalTotal";
            this.colLocalTotal.Name = "colLocalTotal";
            this.colLocalTotal.OptionsColumn.AllowEdit = false;
            this.colLocalTotal.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(((DevExpress.Data.SummaryItemType)(resources.GetObject("colLocalTotal.Summary"))))});
            // 
            // colPrintCount
            // 
            resources.ApplyResources(this.colPrintCount, "colPrintCount");
            this.colPrintCount.FieldName = "PrintCount";
            this.colPrintCount.Name = "colPrintCount";
            this.colPrintCount.OptionsColumn.AllowEdit = false;
            // 
            // colLastModified
            // 
            resources.ApplyResources(this.colLastModified, "colLastModified");
            this.colLastModified.FieldName = "LastModified";
            this.colLastModified.Name = "colLastModified";
            this.colLastModified.OptionsColumn.AllowEdit = false;
            // 
            // colLastModifiedUserID
            // 
            resources.ApplyResources(this.colLastModifiedUserID, "colLastModifiedUserID");
            this.colLastModifiedUserID.FieldName = "LastModifiedUserID";
            this.colLastModifiedUserID.Name = "colLastModifiedUserID";
            this.colLastModifiedUserID.OptionsColumn.AllowEdit = false;
            // 
            // colCreatedTimeStamp
            // 
            resources.ApplyResources(this.colCreatedTimeStamp, "colCreatedTimeStamp");
            this.colCreatedTimeStamp.FieldName = "CreatedTimeStamp";
            this.colCreatedTimeStamp.Name = "colCreatedTimeStamp";
            this.colCreatedTimeStamp.OptionsColumn.AllowEdit = false;
            // 
            // colCreatedUserID
            // 
            resources.ApplyResources(this.colCreatedUserID, "colCreatedUserID");
            this.colCreatedUserID.FieldName = "CreatedUserID";
            this.colCreatedUserID.Name = "colCreatedUserID";
            this.colCreatedUserID.OptionsColumn.AllowEdit = false;
            // 
            // colPostDetailDesc
            // 
            resources.ApplyResources(this.colPostDetailDesc, "colPostDetailDesc");
            this.colPostDetailDesc.ColumnEdit = this.repositoryItemCheckEdit1;
            this.colPostDetailDesc.FieldName = "PostDetailDesc";
            this.colPostDetailDesc.Name = "colPostDetailDesc";
            this.colPostDetailDesc.OptionsColumn.AllowEdit = false;
            // 
            // repositoryItemCheckEdit1
            // 
            resources.ApplyResources(this.repositoryItemCheckEdit1, "repositoryItemCheckEdit1");
            this.repositoryItemCheckEdit1.Name = "repositoryItemCheckEdit1";
            this.repositoryItemCheckEdit1.ValueChecked = "T";
            this.repositoryItemCheckEdit1.ValueUnchecked = "F";
            // 
            // colTaxDate
            // 
            resources.ApplyResources(this.colTaxDate, "colTaxDate");
            this.colTaxDate.FieldName = "TaxDate";
            this.colTaxDate.Name = "colTaxDate";
            this.colTaxDate.OptionsColumn.AllowEdit = false;
            // 
            // CashBookGrid
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.myCashBookGridControl);
            this.Name = "CashBookGrid";
            ((System.ComponentModel.ISupportInitialize)(this.myCashBookGridControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewCashBook)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEditDelete)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
