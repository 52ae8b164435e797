namespace CYDETOR.TelroNex.GL.Ledger {
	partial class UCLedger {
		/// <summary> 
		/// 必要なデザイナ変数です。
		/// </summary>
		private System.ComponentModel.IContainer components;

		/// <summary> 
		/// 使用中のリソースをすべてクリーンアップします。
		/// </summary>
		/// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
		protected override void Dispose(bool disposing) {
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region コンポーネント デザイナで生成されたコード

		/// <summary> 
		/// デザイナ サポートに必要なメソッドです。このメソッドの内容を 
		/// コード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent() {
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CYDETOR.TelroNex.GL.Ledger.UCLedger));
			this.gridControl1 = new DevExpress.XtraGrid.GridControl();
			this.gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
			this.colJournalType = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colTransDate = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colAccNo = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colAccDesc = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colAccDesc2 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colDEAccNo = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colDEAccDesc = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colDEAccDesc2 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colProjNo = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colDeptNo = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colRefNo1 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colRefNo2 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colDescription = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colHomeDR = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colHomeCR = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colOrgDR = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colOrgCR = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colDR = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colCR = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colBalance = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colProjDescription = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colProjDesc2 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colDeptDescription = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colDeptDesc2 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colCurrencyCode = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colHomeBalance = new DevExpress.XtraGrid.Columns.GridColumn();
			((System.ComponentModel.ISupportInitialize)(this.gridControl1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
			this.SuspendLayout();
			// 
			// gridControl1
			// 
			resources.ApplyResources(this.gridControl1, "gridControl1");
			// 
			// gridControl1.EmbeddedNavigator
			// 
			this.gridControl1.EmbeddedNavigator.Buttons.Append.Visible = false;
			this.gridControl1.EmbeddedNavigator.Buttons.CancelEdit.Visible = false;
			this.gridControl1.EmbeddedNavigator.Buttons.Edit.Visible = false;
			this.gridControl1.EmbeddedNavigator.Buttons.EndEdit.Visible = false;
			this.gridControl1.EmbeddedNavigator.Buttons.Remove.Visible = false;
			this.gridControl1.MainView = this.gridView1;
			this.gridControl1.Name = "gridControl1";
			this.gridControl1.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView1});
			// 
			// gridView1
			// 
			this.gridView1.Appearance.ColumnFilterButton.BackColor = ((System.Drawing.Color)(resources.GetObject("gridView1.Appearance.ColumnFilterButton.BackColor")));
			this.gridView1.Appearance.ColumnFilterButton.BorderColor = ((System.Drawing.Color)(resources.GetObject("gridView1.Appearance.ColumnFilterButton.BorderColor")));
			this.gridView1.Appearance.ColumnFilterButton.ForeColor = ((System.Drawing.Color)(resources.GetObject("gridView1.Appearance.ColumnFilterButton.ForeColor")));
			this.gridView1.Appearance.ColumnFilterButton.Options.UseBackColor = true;
			this.gridView1.Appearance.ColumnFilterButton.Options.UseBorderColor = true;
			this.gridView1.Appearance.ColumnFilterButton.Options.UseForeColor = true;
			this.gridView1.Appearance.ColumnFilterButtonActive.BackColor = ((System.Drawing.Color)(resources.GetObject("gridView1.Appearance.ColumnFilterButtonActive.BackColor")));
			this.gridView1.Appearance.ColumnFilterButtonActive.BorderColor = ((System.Drawing.Color)(resources.GetObject("gridView1.Appearance.ColumnFilterButtonActive.BorderColor")));
			this.gridView1.Appearance.ColumnFilterButtonActive.ForeColor = ((System.Drawing.Color)(resources.GetObject("gridView1.Appearance.ColumnFilterButtonActive.ForeColor")));
			this.gridView1.Appearance.ColumnFilterButtonActive.Options.UseBackColor = true;
			this.gridView1.Appearance.ColumnFilterButtonActive.Options.UseBorderColor = true;
			this.gridView1.Appearance.ColumnFilterButtonActive.Options.UseForeColor = true;
			this.gridView1.Appearance.Empty.BackColor = ((System.Drawing.Color)(resources.GetObject("gridView1.Appearance.Empty.BackColor")));
			this.gridView1.Appearance.Empty.BackColor2 = ((System.Drawing.Color)(resources.GetObject("gridView1.Appearance.Empty.BackColor2")));
			this.gridView1.Appearance.Empty.Options.UseBackColor = true;
			this.gridView1.Appearance.EvenRow.BackColor = ((System.Drawing.Color)(resources.GetObject("gridView1.Appearance.EvenRow.BackColor")));
			this.gridView1.Appearance.EvenRow.BorderColor = ((System.Drawing.Color)(resources.GetObject("gridView1.Appearance.EvenRow.BorderColor")));
			this.gridView1.Appearance.EvenRow.ForeColor = ((System.Drawing.Color)(resources.GetObject("gridView1.Appearance.EvenRow.ForeColor")));
			this.gridView1.Appearance.EvenRow.Options.UseBackColor = true;
			this.gridView1.Appearance.EvenRow.Options.UseBorderColor = true;
			this.gridView1.Appearance.EvenRow.Options.UseForeColor = true;
			this.gridView1.Appearance.FilterCloseButton.BackColor = ((System.Drawing.Color)(resources.GetObject("gridView1.Appearance.FilterCloseButton.BackColor")));
			this.gridView1.Appearance.FilterCloseButton.BorderColor = ((System.Drawing.Color)(resources.GetObject("gridView1.Appearance.FilterCloseButton.BorderColor")));
			this.gridView1.Appearance.FilterCloseButton.ForeColor = ((System.Drawing.Color)(resources.GetObject("gridView1.Appearance.FilterCloseButton.ForeColor")));
			this.gridView1.Appearance.FilterCloseButton.Options.UseBackColor = true;
			this.gridView1.Appearance.FilterCloseButton.Options.UseBorderColor = true;
			this.gridView1.Appearance.FilterCloseButton.Options.UseForeColor = true;
			this.gridView1.Appearance.FilterPanel.BackColor = ((System.Drawing.Color)(resources.GetObject("gridView1.Appearance.FilterPanel.BackColor")));
			this.gridView1.Appearance.FilterPanel.BackColor2 = ((System.Drawing.Color)(resources.GetObject("gridView1.Appearance.FilterPanel.BackColor2")));
			this.gridView1.Appearance.FilterPanel.ForeColor = ((System.Drawing.Color)(resources.GetObject("gridView1.Appearance.FilterPanel.ForeColor")));
			this.gridView1.Appearance.FilterPanel.Options.UseBackColor = true;
			this.gridView1.Appearance.FilterPanel.Options.UseForeColor = true;
			this.gridView1.Appearance.FixedLine.BackColor = ((System.Drawing.Color)(resources.GetObject("gridView1.Appearance.FixedLine.BackColor")));
			this.gridView1.Appearance.FixedLine.Options.UseBackColor = true;
			this.gridView1.Appearance.FocusedCell.BackColor = ((System.Drawing.Color)(resources.GetObject("gridView1.Appearance.FocusedCell.BackColor")));
			this.gridView1.Appearance.FocusedCell.ForeColor = ((System.Drawing.Color)(resources.GetObject("gridView1.Appearance.FocusedCell.ForeColor")));
			this.gridView1.Appearance.FocusedCell.Options.UseBackColor = true;
			this.gridView1.Appearance.FocusedCell.Options.UseForeColor = true;
			this.gridView1.Appearance.FocusedRow.BackColor = ((System.Drawing.Color)(resources.GetObject("gridView1.Appearance.FocusedRow.BackColor")));
			this.gridView1.Appearance.FocusedRow.ForeColor = ((System.Drawing.Color)(resources.GetObject("gridView1.Appearance.FocusedRow.ForeColor")));
			this.gridView1.Appearance.FocusedRow.Options.UseBackColor = true;
			this.gridView1.Appearance.FocusedRow.Options.UseForeColor = true;
			this.gridView1.Appearance.FooterPanel.BackColor = ((System.Drawing.Color)(resources.GetObject("gridView1.Appearance.FooterPanel.BackColor")));
			this.gridView1.Appearance.FooterPanel.BorderColor = ((System.Drawing.Color)(resources.GetObject("gridView1.Appearance.FooterPanel.BorderColor")));
			this.gridView1.Appearance.FooterPanel.ForeColor = ((System.Drawing.Color)(resources.GetObject("gridView1.Appearance.FooterPanel.ForeColor")));
			this.gridView1.Appearance.FooterPanel.Options.UseBackColor = true;
			this.gridView1.Appearance.FooterPanel.Options.UseBorderColor = true;
			this.gridView1.Appearance.FooterPanel.Options.UseForeColor = true;
			this.gridView1.Appearance.GroupButton.BackColor = ((System.Drawing.Color)(resources.GetObject("gridView1.Appearance.GroupButton.BackColor")));
			this.gridView1.Appearance.GroupButton.BorderColor = ((System.Drawing.Color)(resources.GetObject("gridView1.Appearance.GroupButton.BorderColor")));
			this.gridView1.Appearance.GroupButton.Options.UseBackColor = true;
			this.gridView1.Appearance.GroupButton.Options.UseBorderColor = true;
			this.gridView1.Appearance.GroupFooter.BackColor = ((System.Drawing.Color)(resources.GetObject("gridView1.Appearance.GroupFooter.BackColor")));
			this.gridView1.Appearance.GroupFooter.BorderColor = ((System.Drawing.Color)(resources.GetObject("gridView1.Appearance.GroupFooter.BorderColor")));
			this.gridView1.Appearance.GroupFooter.ForeColor = ((System.Drawing.Color)(resources.GetObject("gridView1.Appearance.GroupFooter.ForeColor")));
			this.gridView1.Appearance.GroupFooter.Options.UseBackColor = true;
			this.gridView1.Appearance.GroupFooter.Options.UseBorderColor = true;
			this.gridView1.Appearance.GroupFooter.Options.UseForeColor = true;
			this.gridView1.Appearance.GroupPanel.BackColor = ((System.Drawing.Color)(resources.GetObject("gridView1.Appearance.GroupPanel.BackColor")));
			this.gridView1.Appearance.GroupPanel.BackColor2 = ((System.Drawing.Color)(resources.GetObject("gridView1.Appearance.GroupPanel.BackColor2")));
			this.gridView1.Appearance.GroupPanel.ForeColor = ((System.Drawing.Color)(resources.GetObject("gridView1.Appearance.GroupPanel.ForeColor")));
			this.gridView1.Appearance.GroupPanel.Options.UseBackColor = true;
			this.gridView1.Appearance.GroupPanel.Options.UseForeColor = true;
			this.gridView1.Appearance.GroupRow.BackColor = ((System.Drawing.Color)(resources.GetObject("gridView1.Appearance.GroupRow.BackColor")));
			this.gridView1.Appearance.GroupRow.BorderColor = ((System.Drawing.Color)(resources.GetObject("gridView1.Appearance.GroupRow.BorderColor")));
			this.gridView1.Appearance.GroupRow.ForeColor = ((System.Drawing.Color)(resources.GetObject("gridView1.Appearance.GroupRow.ForeColor")));
			this.gridView1.Appearance.GroupRow.Options.UseBackColor = true;
			this.gridView1.Appearance.GroupRow.Options.UseBorderColor = true;
			this.gridView1.Appearance.GroupRow.Options.UseForeColor = true;
			this.gridView1.Appearance.HeaderPanel.BackColor = ((System.Drawing.Color)(resources.GetObject("gridView1.Appearance.HeaderPanel.BackColor")));
			this.gridView1.Appearance.HeaderPanel.BorderColor = ((System.Drawing.Color)(resources.GetObject("gridView1.Appearance.HeaderPanel.BorderColor")));
			this.gridView1.Appearance.HeaderPanel.ForeColor = ((System.Drawing.Color)(resources.GetObject("gridView1.Appearance.HeaderPanel.ForeColor")));
			this.gridView1.Appearance.HeaderPanel.Options.UseBackColor = true;
			this.gridView1.Appearance.HeaderPanel.Options.UseBorderColor = true;
			this.gridView1.Appearance.HeaderPanel.Options.UseForeColor = true;
			this.gridView1.Appearance.HideSelectionRow.BackColor = ((System.Drawing.Color)(resources.GetObject("gridView1.Appearance.HideSelectionRow.BackColor")));
			this.gridView1.Appearance.HideSelectionRow.ForeColor = ((System.Drawing.Color)(resources.GetObject("gridView1.Appearance.HideSelectionRow.ForeColor")));
			this.gridView1.Appearance.HideSelectionRow.Options.UseBackColor = true;
			this.gridView1.Appearance.HideSelectionRow.Options.UseForeColor = true;
			this.gridView1.Appearance.HorzLine.BackColor = ((System.Drawing.Color)(resources.GetObject("gridView1.Appearance.HorzLine.BackColor")));
			this.gridView1.Appearance.HorzLine.BorderColor = ((System.Drawing.Color)(resources.GetObject("gridView1.Appearance.HorzLine.BorderColor")));
			this.gridView1.Appearance.HorzLine.Options.UseBackColor = true;
			this.gridView1.Appearance.HorzLine.Options.UseBorderColor = true;
			this.gridView1.Appearance.OddRow.BackColor = ((System.Drawing.Color)(resources.GetObject("gridView1.Appearance.OddRow.BackColor")));
			this.gridView1.Appearance.OddRow.BorderColor = ((System.Drawing.Color)(resources.GetObject("gridView1.Appearance.OddRow.BorderColor")));
			this.gridView1.Appearance.OddRow.ForeColor = ((System.Drawing.Color)(resources.GetObject("gridView1.Appearance.OddRow.ForeColor")));
			this.gridView1.Appearance.OddRow.Options.UseBackColor = true;
			this.gridView1.Appearance.OddRow.Options.UseBorderColor = true;
			this.gridView1.Appearance.OddRow.Options.UseForeColor = true;
			this.gridView1.Appearance.Preview.BackColor = ((System.Drawing.Color)(resources.GetObject("gridView1.Appearance.Preview.BackColor")));
			this.gridView1.Appearance.Preview.Font = ((System.Drawing.Font)(resources.GetObject("gridView1.Appearance.Preview.Font")));
			this.gridView1.Appearance.Preview.ForeColor = ((System.Drawing.Color)(resources.GetObject("gridView1.Appearance.Preview.ForeColor")));
			this.gridView1.Appearance.Preview.Options.UseBackColor = true;
			this.gridView1.Appearance.Preview.Options.UseFont = true;
			this.gridView1.Appearance.Preview.Options.UseForeColor = true;
			this.gridView1.Appearance.Row.BackColor = ((System.Drawing.Color)(resources.GetObject("gridView1.Appearance.Row.BackColor")));
			this.gridView1.Appearance.Row.ForeColor = ((System.Drawing.Color)(resources.GetObject("gridView1.Appearance.Row.ForeColor")));
			this.gridView1.Appearance.Row.Options.UseBackColor = true;
			this.gridView1.Appearance.Row.Options.UseForeColor = true;
			this.gridView1.Appearance.RowSeparator.BackColor = ((System.Drawing.Color)(resources.GetObject("gridView1.Appearance.RowSeparator.BackColor")));
			this.gridView1.Appearance.RowSeparator.BackColor2 = ((System.Drawing.Color)(resources.GetObject("gridView1.Appearance.RowSeparator.BackColor2")));
			this.gridView1.Appearance.RowSeparator.Options.UseBackColor = true;
			this.gridView1.Appearance.SelectedRow.BackColor = ((System.Drawing.Color)(resources.GetObject("gridView1.Appearance.SelectedRow.BackColor")));
			this.gridView1.Appearance.SelectedRow.ForeColor = ((System.Drawing.Color)(resources.GetObject("gridView1.Appearance.SelectedRow.ForeColor")));
			this.gridView1.Appearance.SelectedRow.Options.UseBackColor = true;
			this.gridView1.Appearance.SelectedRow.Options.UseForeColor = true;
			this.gridView1.Appearance.TopNewRow.BackColor = ((System.Drawing.Color)(resources.GetObject("gridView1.Appearance.TopNewRow.BackColor")));
			this.gridView1.Appearance.TopNewRow.Options.UseBackColor = true;
			this.gridView1.Appearance.VertLine.BackColor = ((System.Drawing.Color)(resources.GetObject("gridView1.Appearance.VertLine.BackColor")));
			this.gridView1.Appearance.VertLine.BorderColor = ((System.Drawing.Color)(resources.GetObject("gridView1.Appearance.VertLine.BorderColor")));
			this.gridView1.Appearance.VertLine.Options.UseBackColor = true;
			this.gridView1.Appearance.VertLine.Options.UseBorderColor = true;
			this.gridView1.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colJournalType,
            this.colTransDate,
            this.colAccNo,
            this.colAccDesc,
            this.colAccDesc2,
            this.colDEAccNo,
            this.colDEAccDesc,
            this.colDEAccDesc2,
            this.colProjNo,
            this.colDeptNo,
            this.colRefNo1,
            this.colRefNo2,
            this.colDescription,
            this.colHomeDR,
            this.colHomeCR,
            this.colOrgDR,
            this.colOrgCR,
            this.colDR,
            this.colCR,
            this.colBalance,
            this.colProjDescription,
            this.colProjDesc2,
            this.colDeptDescription,
            this.colDeptDesc2,
            this.colCurrencyCode,
            this.colHomeBalance});
			this.gridView1.CustomizationFormBounds = new System.Drawing.Rectangle(381, 120, 208, 158);
			this.gridView1.GridControl = this.gridControl1;
			resources.ApplyResources(this.gridView1, "gridView1");
			this.gridView1.Name = "gridView1";
			this.gridView1.OptionsBehavior.AllowIncrementalSearch = true;
			this.gridView1.OptionsBehavior.Editable = false;
			this.gridView1.OptionsCustomization.AllowFilter = false;
			this.gridView1.OptionsView.EnableAppearanceEvenRow = true;
			this.gridView1.OptionsView.EnableAppearanceOddRow = true;
			this.gridView1.OptionsView.ShowFooter = true;
			this.gridView1.SortInfo.AddRange(new DevExpress.XtraGrid.Columns.GridColumnSortInfo[] {
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.colTransDate, DevExpress.Data.ColumnSortOrder.Ascending)});
			this.gridView1.CustomDrawCell += new DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventHandler(this.gridView1_CustomDrawCell);
			this.gridView1.DoubleClick += new System.EventHandler(this.gridView1_DoubleClick);
			// 
			// colJournalType
			// 
			resources.ApplyResources(this.colJournalType, "colJournalType");
			this.colJournalType.FieldName = "JournalType";
			this.colJournalType.Name = "colJournalType";
			// 
			// colTransDate
			// 
			resources.ApplyResources(this.colTransDate, "colTransDate");
			this.colTransDate.FieldName = "TransDate";
			this.colTransDate.Name = "colTransDate";
			// 
			// colAccNo
			// 
			resources.ApplyResources(this.colAccNo, "colAccNo");
			this.colAccNo.FieldName = "AccNo";
			this.colAccNo.Name = "colAccNo";
			// 
			// colAccDesc
			// 
			resources.ApplyResources(this.colAccDesc, "colAccDesc");
			this.colAccDesc.FieldName = "AccDescription";
			this.colAccDesc.Name = "colAccDesc";
			// 
			// colAccDesc2
			// 
			resources.ApplyResources(this.colAccDesc2, "colAccDesc2");
			this.colAccDesc2.FieldName = "AccDesc2";
			this.colAccDesc2.Name = "colAccDesc2";
			// 
			// colDEAccNo
			// 
			resources.ApplyResources(this.colDEAccNo, "colDEAccNo");
			this.colDEAccNo.FieldName = "DEAccNo";
			this.colDEAccNo.Name = "colDEAccNo";
			// 
			// colDEAccDesc
			// 
			resources.ApplyResources(this.colDEAccDesc, "colDEAccDesc");
			this.colDEAccDesc.FieldName = "DEAccDescription";
			this.colDEAccDesc.Name = "colDEAccDesc";
			// 
			// colDEAccDesc2
			// 
			resources.ApplyResources(this.colDEAccDesc2, "colDEAccDesc2");
			this.colDEAccDesc2.FieldName = "DEAccDesc2";
			this.colDEAccDesc2.Name = "colDEAccDesc2";
			// 
			// colProjNo
			// 
			resources.ApplyResources(this.colProjNo, "colProjNo");
			this.colProjNo.FieldName = "ProjNo";
			this.colProjNo.Name = "colProjNo";
			// 
			// colDeptNo
			// 
			resources.ApplyResources(this.colDeptNo, "colDeptNo");
			this.colDeptNo.FieldName = "DeptNo";
			this.colDeptNo.Name = "colDeptNo";
			// 
			// colRefNo1
			// 
			resources.ApplyResources(this.colRefNo1, "colRefNo1");
			this.colRefNo1.FieldName = "RefNo1";
			this.colRefNo1.Name = "colRefNo1";
			// 
			// colRefNo2
			// 
			resources.ApplyResources(this.colRefNo2, "colRefNo2");
			this.colRefNo2.FieldName = "RefNo2";
			this.colRefNo2.Name = "colRefNo2";
			// 
			// colDescription
			// 
			resources.ApplyResources(this.colDescription, "colDescription");
			this.colDescription.FieldName = "Description";
			this.colDescription.Name = "colDescription";
			// 
			// colHomeDR
			// 
			resources.ApplyResources(this.colHomeDR, "colHomeDR");
			this.colHomeDR.FieldName = "HomeDR";
			this.colHomeDR.Name = "colHomeDR";
			this.colHomeDR.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(((DevExpress.Data.SummaryItemType)(resources.GetObject("colHomeDR.Summary"))))});
			// 
			// colHomeCR
			// 
			resources.ApplyResources(this.colHomeCR, "colHomeCR");
			this.colHomeCR.FieldName = "HomeCR";
			this.colHomeCR.Name = "colHomeCR";
			this.colHomeCR.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(((DevExpress.Data.SummaryItemType)(resources.GetObject("colHomeCR.Summary"))))});
			// 
			// colOrgDR
			// 
			resources.ApplyResources(this.colOrgDR, "colOrgDR");
			this.colOrgDR.FieldName = "OrgDR";
			this.colOrgDR.Name = "colOrgDR";
			// 
			// colOrgCR
			// 
			resources.ApplyResources(this.colOrgCR, "colOrgCR");
			this.colOrgCR.FieldName = "OrgCR";
			this.colOrgCR.Name = "colOrgCR";
			// 
			// colDR
			// 
			resources.ApplyResources(this.colDR, "colDR");
			this.colDR.FieldName = "DR";
			this.colDR.Name = "colDR";
			// 
			// colCR
			// 
			resources.ApplyResources(this.colCR, "colCR");
			this.colCR.FieldName = "CR";
			this.colCR.Name = "colCR";
			// 
			// colBalance
			// 
			resources.ApplyResources(this.colBalance, "colBalance");
			this.colBalance.FieldName = "Balance";
			this.colBalance.Name = "colBalance";
			this.colBalance.OptionsColumn.AllowEdit = false;
			this.colBalance.OptionsColumn.ReadOnly = true;
			// 
			// colProjDescription
			// 
			resources.ApplyResources(this.colProjDescription, "colProjDescription");
			this.colProjDescription.FieldName = "ProjDescription";
			this.colProjDescription.Name = "colProjDescription";
			// 
			// colProjDesc2
			// 
			resources.ApplyResources(this.colProjDesc2, "colProjDesc2");
			this.colProjDesc2.FieldName = "ProjDesc2";
			this.colProjDesc2.Name = "colProjDesc2";
			// 
			// colDeptDescription
			// 
			resources.ApplyResources(this.colDeptDescription, "colDeptDescription");
			this.colDeptDescription.FieldName = "DeptDescription";
			this.colDeptDescription.Name = "colDeptDescription";
			// 
			// colDeptDesc2
			// 
			resources.ApplyResources(this.colDeptDesc2, "colDeptDesc2");
			this.colDeptDesc2.FieldName = "DeptDesc2";
			this.colDeptDesc2.Name = "colDeptDesc2";
			// 
			// colCurrencyCode
			// 
			resources.ApplyResources(this.colCurrencyCode, "colCurrencyCode");
			this.colCurrencyCode.FieldName = "CurrencyCode";
			this.colCurrencyCode.Name = "colCurrencyCode";
			// 
			// colHomeBalance
			// 
			resources.ApplyResources(this.colHomeBalance, "colHomeBalance");
			this.colHomeBalance.FieldName = "HomeBalance";
			this.colHomeBalance.Name = "colHomeBalance";
			this.colHomeBalance.OptionsColumn.AllowEdit = false;
			this.colHomeBalance.OptionsColumn.ReadOnly = true;
			this.colHomeBalance.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(((DevExpress.Data.SummaryItemType)(resources.GetObject("colHomeBalance.Summary"))), resources.GetString("colHomeBalance.Summary1"), resources.GetString("colHomeBalance.Summary2"))});
			// 
			// UCLedger
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.Controls.Add(this.gridControl1);
			this.Name = "UCLedger";
			((System.ComponentModel.ISupportInitialize)(this.gridControl1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
			this.ResumeLayout(false);

		}

		#endregion

        private DevExpress.XtraGrid.GridControl gridControl1;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView1;
        private DevExpress.XtraGrid.Columns.GridColumn colTransDate;
        private DevExpress.XtraGrid.Columns.GridColumn colAccNo;
        private DevExpress.XtraGrid.Columns.GridColumn colAccDesc;
        private DevExpress.XtraGrid.Columns.GridColumn colAccDesc2;
        private DevExpress.XtraGrid.Columns.GridColumn colDEAccNo;
        private DevExpress.XtraGrid.Columns.GridColumn colDEAccDesc;
        private DevExpress.XtraGrid.Columns.GridColumn colDEAccDesc2;
        private DevExpress.XtraGrid.Columns.GridColumn colRefNo1;
        private DevExpress.XtraGrid.Columns.GridColumn colHomeDR;
        private DevExpress.XtraGrid.Columns.GridColumn colHomeCR;
        private DevExpress.XtraGrid.Columns.GridColumn colDescription;
        private DevExpress.XtraGrid.Columns.GridColumn colBalance;
        private DevExpress.XtraGrid.Columns.GridColumn colJournalType;
        private DevExpress.XtraGrid.Columns.GridColumn colOrgDR;
        private DevExpress.XtraGrid.Columns.GridColumn colOrgCR;
        private DevExpress.XtraGrid.Columns.GridColumn colDR;
        private DevExpress.XtraGrid.Columns.GridColumn colCR;
        private DevExpress.XtraGrid.Columns.GridColumn colRefNo2;
        private DevExpress.XtraGrid.Columns.GridColumn colProjNo;
        private DevExpress.XtraGrid.Columns.GridColumn colProjDescription;
        private DevExpress.XtraGrid.Columns.GridColumn colProjDesc2;
        private DevExpress.XtraGrid.Columns.GridColumn colDeptNo;
        private DevExpress.XtraGrid.Columns.GridColumn colDeptDescription;
        private DevExpress.XtraGrid.Columns.GridColumn colDeptDesc2;
        private DevExpress.XtraGrid.Columns.GridColumn colCurrencyCode;
        private DevExpress.XtraGrid.Columns.GridColumn colHomeBalance;
    }
}
