namespace CYDETOR.TelroNex.Stock.StockBalance {
	partial class UCStockBalance {
		private System.ComponentModel.IContainer components = null;

		protected override void Dispose(bool disposing) {
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent() {
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UCStockBalance));
			this.gctrReport = new DevExpress.XtraGrid.GridControl();
			this.gvMaster = new DevExpress.XtraGrid.Views.Grid.GridView();
			this.colItemCode1 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colLocation1 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colBatchNo1 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colUOM1 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colItemGroup1 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colItemType1 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colDescription1 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colDesc21 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colCostingMethodString1 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colBalance1 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colTotalCost1 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colAvgCost1 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colLocationDesc = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colLocationDesc2 = new DevExpress.XtraGrid.Columns.GridColumn();
			((System.ComponentModel.ISupportInitialize)(this.gctrReport)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.gvMaster)).BeginInit();
			this.SuspendLayout();
			// 
			// gctrReport
			// 
			resources.ApplyResources(this.gctrReport, "gctrReport");
			this.gctrReport.EmbeddedNavigator.Buttons.Append.Visible = false;
			this.gctrReport.EmbeddedNavigator.Buttons.CancelEdit.Visible = false;
			this.gctrReport.EmbeddedNavigator.Buttons.Edit.Visible = false;
			this.gctrReport.EmbeddedNavigator.Buttons.EndEdit.Visible = false;
			this.gctrReport.EmbeddedNavigator.Buttons.Remove.Visible = false;
			this.gctrReport.MainView = this.gvMaster;
			this.gctrReport.Name = "gctrReport";
			this.gctrReport.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
				this.gvMaster});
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
			this.gvMaster.Appearance.FocusedRow.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvMaster.Appearance.FocusedRow.ForeColor")));
			this.gvMaster.Appearance.FocusedRow.Options.UseBackColor = true;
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
			this.gvMaster.Appearance.HideSelectionRow.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvMaster.Appearance.HideSelectionRow.ForeColor")));
			this.gvMaster.Appearance.HideSelectionRow.Options.UseBackColor = true;
			this.gvMaster.Appearance.HideSelectionRow.Options.UseForeColor = true;
			this.gvMaster.Appearance.HorzLine.BackColor = ((System.Drawing.Color)(resources.GetObject("gvMaster.Appearance.HorzLine.BackColor")));
			this.gvMaster.Appearance.HorzLine.BorderColor = ((System.Drawing.Color)(resources.GetObject("gvMaster.Appearance.HorzLine.BorderColor")));
			this.gvMaster.Appearance.HorzLine.Options.UseBackColor = true;
			this.gvMaster.Appearance.HorzLine.Options.UseBorderColor = true;
			this.gvMaster.Appearance.OddRow.BackColor = ((System.Drawing.Color)(resources.GetObject("gvMaster.Appearance.OddRow.BackColor")));
			this.gvMaster.Appearance.OddRow.BorderColor = ((System.Drawing.Color)(resources.GetObject("gvMaster.Appearance.OddRow.BorderColor")));
			this.gvMaster.Appearance.OddRow.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvMaster.Appearance.OddRow.ForeColor")));
			this.gvMaster.Appearance.OddRow.Options.UseBackColor = true;
			this.gvMaster.Appearance.OddRow.Options.UseBorderColor = true;
			this.gvMaster.Appearance.OddRow.Options.UseForeColor = true;
			this.gvMaster.Appearance.Preview.BackColor = ((System.Drawing.Color)(resources.GetObject("gvMaster.Appearance.Preview.BackColor")));
			this.gvMaster.Appearance.Preview.Font = ((System.Drawing.Font)(resources.GetObject("gvMaster.Appearance.Preview.Font")));
			this.gvMaster.Appearance.Preview.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvMaster.Appearance.Preview.ForeColor")));
			this.gvMaster.Appearance.Preview.Options.UseBackColor = true;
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
			this.gvMaster.Appearance.VertLine.BorderColor = ((System.Drawing.Color)(resources.GetObject("gvMaster.Appearance.VertLine.BorderColor")));
			this.gvMaster.Appearance.VertLine.Options.UseBackColor = true;
			this.gvMaster.Appearance.VertLine.Options.UseBorderColor = true;
			this.gvMaster.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
				this.colItemCode1,
				this.colLocation1,
				this.colBatchNo1,
				this.colUOM1,
				this.colItemGroup1,
				this.colItemType1,
				this.colDescription1,
				this.colDesc21,
				this.colCostingMethodString1,
				this.colBalance1,
				this.colTotalCost1,
				this.colAvgCost1,
				this.colLocationDesc,
				this.colLocationDesc2});
			this.gvMaster.GridControl = this.gctrReport;
			this.gvMaster.GroupSummary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
				new DevExpress.XtraGrid.GridGroupSummaryItem(((DevExpress.Data.SummaryItemType)(resources.GetObject("gvMaster.GroupSummary"))), resources.GetString("gvMaster.GroupSummary1"), ((DevExpress.XtraGrid.Columns.GridColumn)(resources.GetObject("gvMaster.GroupSummary2"))), resources.GetString("gvMaster.GroupSummary3")),
				new DevExpress.XtraGrid.GridGroupSummaryItem(((DevExpress.Data.SummaryItemType)(resources.GetObject("gvMaster.GroupSummary4"))), resources.GetString("gvMaster.GroupSummary5"), ((DevExpress.XtraGrid.Columns.GridColumn)(resources.GetObject("gvMaster.GroupSummary6"))), resources.GetString("gvMaster.GroupSummary7")),
				new DevExpress.XtraGrid.GridGroupSummaryItem(((DevExpress.Data.SummaryItemType)(resources.GetObject("gvMaster.GroupSummary8"))), resources.GetString("gvMaster.GroupSummary9"), ((DevExpress.XtraGrid.Columns.GridColumn)(resources.GetObject("gvMaster.GroupSummary10"))), resources.GetString("gvMaster.GroupSummary11"))});
			this.gvMaster.Name = "gvMaster";
			this.gvMaster.OptionsBehavior.AllowIncrementalSearch = true;
			this.gvMaster.OptionsBehavior.Editable = false;
			this.gvMaster.OptionsCustomization.AllowFilter = false;
			this.gvMaster.OptionsDetail.AllowZoomDetail = false;
			this.gvMaster.OptionsPrint.ExpandAllDetails = true;
			this.gvMaster.OptionsPrint.PrintDetails = true;
			this.gvMaster.OptionsView.EnableAppearanceEvenRow = true;
			this.gvMaster.OptionsView.EnableAppearanceOddRow = true;
			this.gvMaster.OptionsView.ShowFooter = true;
			this.gvMaster.OptionsView.ShowGroupPanel = false;
			this.gvMaster.SortInfo.AddRange(new DevExpress.XtraGrid.Columns.GridColumnSortInfo[] {
				new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.colItemCode1, DevExpress.Data.ColumnSortOrder.Ascending),
				new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.colLocation1, DevExpress.Data.ColumnSortOrder.Ascending),
				new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.colBatchNo1, DevExpress.Data.ColumnSortOrder.Ascending),
				new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.colUOM1, DevExpress.Data.ColumnSortOrder.Ascending)});
			// 
			// colItemCode1
			// 
			resources.ApplyResources(this.colItemCode1, "colItemCode1");
			this.colItemCode1.FieldName = "ItemCode";
			this.colItemCode1.Name = "colItemCode1";
			// 
			// colLocation1
			// 
			resources.ApplyResources(this.colLocation1, "colLocation1");
			this.colLocation1.FieldName = "Location";
			this.colLocation1.Name = "colLocation1";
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
			// colDescription1
			// 
			resources.ApplyResources(this.colDescription1, "colDescription1");
			this.colDescription1.FieldName = "Description";
			this.colDescription1.Name = "colDescription1";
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
			// colBalance1
			// 
			resources.ApplyResources(this.colBalance1, "colBalance1");
			this.colBalance1.FieldName = "Balance";
			this.colBalance1.Name = "colBalance1";
			this.colBalance1.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
				new DevExpress.XtraGrid.GridColumnSummaryItem(((DevExpress.Data.SummaryItemType)(resources.GetObject("colBalance1.Summary"))))});
			// 
			// colTotalCost1
			// 
			resources.ApplyResources(this.colTotalCost1, "colTotalCost1");
			this.colTotalCost1.FieldName = "TotalCost";
			this.colTotalCost1.Name = "colTotalCost1";
			this.colTotalCost1.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
				new DevExpress.XtraGrid.GridColumnSummaryItem(((DevExpress.Data.SummaryItemType)(resources.GetObject("colTotalCost1.Summary"))))});
			// 
			// colAvgCost1
			// 
			resources.ApplyResources(this.colAvgCost1, "colAvgCost1");
			this.colAvgCost1.FieldName = "AverageCost";
			this.colAvgCost1.Name = "colAvgCost1";
			// 
			// colLocationDesc
			// 
			resources.ApplyResources(this.colLocationDesc, "colLocationDesc");
			this.colLocationDesc.FieldName = "LocationDesc";
			this.colLocationDesc.Name = "colLocationDesc";
			// 
			// colLocationDesc2
			// 
			resources.ApplyResources(this.colLocationDesc2, "colLocationDesc2");
			this.colLocationDesc2.FieldName = "LocationDesc2";
			this.colLocationDesc2.Name = "colLocationDesc2";
			// 
			// UCStockBalance
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.Controls.Add(this.gctrReport);
			this.Name = "UCStockBalance";
			((System.ComponentModel.ISupportInitialize)(this.gctrReport)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.gvMaster)).EndInit();
			this.ResumeLayout(false);
		}

		private DevExpress.XtraGrid.Columns.GridColumn colAvgCost1;
		private DevExpress.XtraGrid.Columns.GridColumn colBalance1;
		private DevExpress.XtraGrid.Columns.GridColumn colBatchNo1;
		private DevExpress.XtraGrid.Columns.GridColumn colCostingMethodString1;
		private DevExpress.XtraGrid.Columns.GridColumn colDesc21;
		private DevExpress.XtraGrid.Columns.GridColumn colDescription1;
		private DevExpress.XtraGrid.Columns.GridColumn colItemCode1;
		private DevExpress.XtraGrid.Columns.GridColumn colItemGroup1;
		private DevExpress.XtraGrid.Columns.GridColumn colItemType1;
		private DevExpress.XtraGrid.Columns.GridColumn colLocation1;
		private DevExpress.XtraGrid.Columns.GridColumn colLocationDesc;
		private DevExpress.XtraGrid.Columns.GridColumn colLocationDesc2;
		private DevExpress.XtraGrid.Columns.GridColumn colTotalCost1;
		private DevExpress.XtraGrid.Columns.GridColumn colUOM1;
		private DevExpress.XtraGrid.GridControl gctrReport;
		private DevExpress.XtraGrid.Views.Grid.GridView gvMaster;
	}
}
