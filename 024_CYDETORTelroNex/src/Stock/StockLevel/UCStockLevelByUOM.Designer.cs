using CYDETOR.TelroNex.LicenseControl;
using CYDETOR.TelroNex.XtraUtils;
using CYDETOR.Data;
using CYDETOR.Localization;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using System.Windows.Forms;
namespace CYDETOR.TelroNex.Stock.StockLevel
{
	public class UCStockLevelByUOM : DevExpress.XtraEditors.XtraUserControl
	{
		public string ToolTipInfo
		{
			get
			{
				string result = Localizer.GetString(UCStockLevelByUOMLocalizedId.ShowMessage_NoItemCode);
				if (this.myItemCode.Length > 0)
				{
					result = Localizer.GetString(UCStockLevelByUOMLocalizedId.ShowMessage_ItemCode, new object[]
					{
						this.myItemCode
					});
				}
				return result;
			}
		}
		public UCStockLevelByUOM()
		{
			this.InitializeComponent();
			this.myItemCode = string.Empty;
		}
		public void Initialize(DBSetting dbSetting, string itemCode)
		{
			this.myDBSetting = dbSetting;
			this.s1 = StockLevelByUOM.Create(this.myDBSetting);
			this.Reload(itemCode);
			new CustomizeGridLayout(this.myDBSetting, base.Name, this.gvStockLevel);
			this.InitializeFormControls();
			if (ModuleControl.GetOrCreate(this.myDBSetting).ModuleController.MultiUOM.Enable)
			{
				GridColumn[] columns = new GridColumn[]
				{
					this.colAfterCSGNBalQty,
					this.colAvailableQty,
					this.colCSGNBalQty,
					this.colOnHandQty,
					this.colPO,
					this.colSO,
					this.colAO,
					this.colPos
				};
				ColumnViewUtils.SetExtraDecimal(2, columns);
			}
			if (!ModuleControl.GetOrCreate(this.myDBSetting).ModuleController.BOM.Enable)
			{
				this.colAO.Visible = false;
			}
		}
		private void InitializeFormControls()
		{
			FormControlUtil formControlUtil = new FormControlUtil(this.myDBSetting, false);
			formControlUtil.AddField("Rate", "Quantity");
			formControlUtil.AddField("OnHandQty", "Quantity");
			formControlUtil.AddField("QtyInSO", "Quantity");
			formControlUtil.AddField("QtyInPO", "Quantity");
			formControlUtil.AddField("QtyInAO", "Quantity");
			formControlUtil.AddField("QtyInPos", "Quantity");
			formControlUtil.AddField("CSGNBalQty", "Quantity");
			formControlUtil.AddField("AfterCSGNBalQty", "Quantity");
			formControlUtil.AddField("AvailableQty", "Quantity");
			formControlUtil.AddField("MinQty", "Quantity");
			formControlUtil.AddField("MaxQty", "Quantity");
			formControlUtil.AddField("ReOQty", "Quantity");
			formControlUtil.AddField("ReOLevel", "Quantity");
			formControlUtil.AddField("NormalLevel", "Quantity");
			formControlUtil.InitControls(this);
		}
		public bool IsInitialize
		{
			get
			{
				return this.s1 != null;
			}
		}
		public void SetFilterToBlank()
		{
			this.myItemCode = string.Empty;
		}
		private void gvStockLevel_RowCellStyle(object sender, RowCellStyleEventArgs e)
		{
			if (e.Column.FieldName == "StockStatus")
			{
				e.Appearance.BackColor = StockHelper.StockLevelStatusStringToColor(this.gvStockLevel.GetRowCellValue(e.RowHandle, e.Column).ToString());
				e.Appearance.ForeColor = CYDETOR.Misc.RgbHsl.GetOppositeColor(e.Appearance.BackColor);
			}
		}
		public void Reload(string itemCode)
		{
			if (!this.IsInitialize)
			{
				return;
			}
			if (itemCode == this.myItemCode)
			{
				return;
			}
			this.myItemCode = itemCode;
			try
			{
				this.s1.GetStockLevelByUOM(this.myItemCode);
			}
			catch (DataAccessException ex)
			{
				CYDETOR.Application.AppMessage.ShowErrorMessage(ex.Message);
				this.myItemCode = string.Empty;
				return;
			}
			this.gctrStockLevel.DataSource = this.s1.dtblItem;
		}
		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UCStockLevelByUOM));
            this.gctrStockLevel = new DevExpress.XtraGrid.GridControl();
            this.gvStockLevel = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colUOM = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colRate = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colOnHandQty = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCSGNBalQty = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colPO = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colSO = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colAO = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colPos = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colAvailableQty = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colAfterCSGNBalQty = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colStockStatus = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colMinQty = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colMaxQty = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colNormalLevel = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colReOLevel = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colReOQty = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colLeadTime = new DevExpress.XtraGrid.Columns.GridColumn();
            ((System.ComponentModel.ISupportInitialize)(this.gctrStockLevel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvStockLevel)).BeginInit();
            this.SuspendLayout();
            // 
            // gctrStockLevel
            // 
            resources.ApplyResources(this.gctrStockLevel, "gctrStockLevel");
            this.gctrStockLevel.MainView = this.gvStockLevel;
            this.gctrStockLevel.Name = "gctrStockLevel";
            this.gctrStockLevel.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvStockLevel});
            // 
            // gvStockLevel
            // 
            this.gvStockLevel.Appearance.ColumnFilterButton.BackColor = ((System.Drawing.Color)(resources.GetObject("gvStockLevel.Appearance.ColumnFilterButton.BackColor")));
            this.gvStockLevel.Appearance.ColumnFilterButton.BorderColor = ((System.Drawing.Color)(resources.GetObject("gvStockLevel.Appearance.ColumnFilterButton.BorderColor")));
            this.gvStockLevel.Appearance.ColumnFilterButton.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvStockLevel.Appearance.ColumnFilterButton.ForeColor")));
            this.gvStockLevel.Appearance.ColumnFilterButton.Options.UseBackColor = true;
            this.gvStockLevel.Appearance.ColumnFilterButton.Options.UseBorderColor = true;
            this.gvStockLevel.Appearance.ColumnFilterButton.Options.UseForeColor = true;
            this.gvStockLevel.Appearance.ColumnFilterButtonActive.BackColor = ((System.Drawing.Color)(resources.GetObject("gvStockLevel.Appearance.ColumnFilterButtonActive.BackColor")));
            this.gvStockLevel.Appearance.ColumnFilterButtonActive.BorderColor = ((System.Drawing.Color)(resources.GetObject("gvStockLevel.Appearance.ColumnFilterButtonActive.BorderColor")));
            this.gvStockLevel.Appearance.ColumnFilterButtonActive.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvStockLevel.Appearance.ColumnFilterButtonActive.ForeColor")));
            this.gvStockLevel.Appearance.ColumnFilterButtonActive.Options.UseBackColor = true;
            this.gvStockLevel.Appearance.ColumnFilterButtonActive.Options.UseBorderColor = true;
            this.gvStockLevel.Appearance.ColumnFilterButtonActive.Options.UseForeColor = true;
            this.gvStockLevel.Appearance.Empty.BackColor = ((System.Drawing.Color)(resources.GetObject("gvStockLevel.Appearance.Empty.BackColor")));
            this.gvStockLevel.Appearance.Empty.BackColor2 = ((System.Drawing.Color)(resources.GetObject("gvStockLevel.Appearance.Empty.BackColor2")));
            this.gvStockLevel.Appearance.Empty.Options.UseBackColor = true;
            this.gvStockLevel.Appearance.EvenRow.BackColor = ((System.Drawing.Color)(resources.GetObject("gvStockLevel.Appearance.EvenRow.BackColor")));
            this.gvStockLevel.Appearance.EvenRow.BorderColor = ((System.Drawing.Color)(resources.GetObject("gvStockLevel.Appearance.EvenRow.BorderColor")));
            this.gvStockLevel.Appearance.EvenRow.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvStockLevel.Appearance.EvenRow.ForeColor")));
            this.gvStockLevel.Appearance.EvenRow.Options.UseBackColor = true;
            this.gvStockLevel.Appearance.EvenRow.Options.UseBorderColor = true;
            this.gvStockLevel.Appearance.EvenRow.Options.UseForeColor = true;
            this.gvStockLevel.Appearance.FilterCloseButton.BackColor = ((System.Drawing.Color)(resources.GetObject("gvStockLevel.Appearance.FilterCloseButton.BackColor")));
            this.gvStockLevel.Appearance.FilterCloseButton.BorderColor = ((System.Drawing.Color)(resources.GetObject("gvStockLevel.Appearance.FilterCloseButton.BorderColor")));
            this.gvStockLevel.Appearance.FilterCloseButton.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvStockLevel.Appearance.FilterCloseButton.ForeColor")));
            this.gvStockLevel.Appearance.FilterCloseButton.Options.UseBackColor = true;
            this.gvStockLevel.Appearance.FilterCloseButton.Options.UseBorderColor = true;
            this.gvStockLevel.Appearance.FilterCloseButton.Options.UseForeColor = true;
            this.gvStockLevel.Appearance.FilterPanel.BackColor = ((System.Drawing.Color)(resources.GetObject("gvStockLevel.Appearance.FilterPanel.BackColor")));
            this.gvStockLevel.Appearance.FilterPanel.BackColor2 = ((System.Drawing.Color)(resources.GetObject("gvStockLevel.Appearance.FilterPanel.BackColor2")));
            this.gvStockLevel.Appearance.FilterPanel.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvStockLevel.Appearance.FilterPanel.ForeColor")));
            this.gvStockLevel.Appearance.FilterPanel.Options.UseBackColor = true;
            this.gvStockLevel.Appearance.FilterPanel.Options.UseForeColor = true;
            this.gvStockLevel.Appearance.FixedLine.BackColor = ((System.Drawing.Color)(resources.GetObject("gvStockLevel.Appearance.FixedLine.BackColor")));
            this.gvStockLevel.Appearance.FixedLine.Options.UseBackColor = true;
            this.gvStockLevel.Appearance.FocusedCell.BackColor = ((System.Drawing.Color)(resources.GetObject("gvStockLevel.Appearance.FocusedCell.BackColor")));
            this.gvStockLevel.Appearance.FocusedCell.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvStockLevel.Appearance.FocusedCell.ForeColor")));
            this.gvStockLevel.Appearance.FocusedCell.Options.UseBackColor = true;
            this.gvStockLevel.Appearance.FocusedCell.Options.UseForeColor = true;
            this.gvStockLevel.Appearance.FocusedRow.BackColor = ((System.Drawing.Color)(resources.GetObject("gvStockLevel.Appearance.FocusedRow.BackColor")));
            this.gvStockLevel.Appearance.FocusedRow.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvStockLevel.Appearance.FocusedRow.ForeColor")));
            this.gvStockLevel.Appearance.FocusedRow.Options.UseBackColor = true;
            this.gvStockLevel.Appearance.FocusedRow.Options.UseForeColor = true;
            this.gvStockLevel.Appearance.FooterPanel.BackColor = ((System.Drawing.Color)(resources.GetObject("gvStockLevel.Appearance.FooterPanel.BackColor")));
            this.gvStockLevel.Appearance.FooterPanel.BorderColor = ((System.Drawing.Color)(resources.GetObject("gvStockLevel.Appearance.FooterPanel.BorderColor")));
            this.gvStockLevel.Appearance.FooterPanel.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvStockLevel.Appearance.FooterPanel.ForeColor")));
            this.gvStockLevel.Appearance.FooterPanel.Options.UseBackColor = true;
            this.gvStockLevel.Appearance.FooterPanel.Options.UseBorderColor = true;
            this.gvStockLevel.Appearance.FooterPanel.Options.UseForeColor = true;
            this.gvStockLevel.Appearance.GroupButton.BackColor = ((System.Drawing.Color)(resources.GetObject("gvStockLevel.Appearance.GroupButton.BackColor")));
            this.gvStockLevel.Appearance.GroupButton.BorderColor = ((System.Drawing.Color)(resources.GetObject("gvStockLevel.Appearance.GroupButton.BorderColor")));
            this.gvStockLevel.Appearance.GroupButton.Options.UseBackColor = true;
            this.gvStockLevel.Appearance.GroupButton.Options.UseBorderColor = true;
            this.gvStockLevel.Appearance.GroupFooter.BackColor = ((System.Drawing.Color)(resources.GetObject("gvStockLevel.Appearance.GroupFooter.BackColor")));
            this.gvStockLevel.Appearance.GroupFooter.BorderColor = ((System.Drawing.Color)(resources.GetObject("gvStockLevel.Appearance.GroupFooter.BorderColor")));
            this.gvStockLevel.Appearance.GroupFooter.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvStockLevel.Appearance.GroupFooter.ForeColor")));
            this.gvStockLevel.Appearance.GroupFooter.Options.UseBackColor = true;
            this.gvStockLevel.Appearance.GroupFooter.Options.UseBorderColor = true;
            this.gvStockLevel.Appearance.GroupFooter.Options.UseForeColor = true;
            this.gvStockLevel.Appearance.GroupPanel.BackColor = ((System.Drawing.Color)(resources.GetObject("gvStockLevel.Appearance.GroupPanel.BackColor")));
            this.gvStockLevel.Appearance.GroupPanel.BackColor2 = ((System.Drawing.Color)(resources.GetObject("gvStockLevel.Appearance.GroupPanel.BackColor2")));
            this.gvStockLevel.Appearance.GroupPanel.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvStockLevel.Appearance.GroupPanel.ForeColor")));
            this.gvStockLevel.Appearance.GroupPanel.Options.UseBackColor = true;
            this.gvStockLevel.Appearance.GroupPanel.Options.UseForeColor = true;
            this.gvStockLevel.Appearance.GroupRow.BackColor = ((System.Drawing.Color)(resources.GetObject("gvStockLevel.Appearance.GroupRow.BackColor")));
            this.gvStockLevel.Appearance.GroupRow.BorderColor = ((System.Drawing.Color)(resources.GetObject("gvStockLevel.Appearance.GroupRow.BorderColor")));
            this.gvStockLevel.Appearance.GroupRow.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvStockLevel.Appearance.GroupRow.ForeColor")));
            this.gvStockLevel.Appearance.GroupRow.Options.UseBackColor = true;
            this.gvStockLevel.Appearance.GroupRow.Options.UseBorderColor = true;
            this.gvStockLevel.Appearance.GroupRow.Options.UseForeColor = true;
            this.gvStockLevel.Appearance.HeaderPanel.BackColor = ((System.Drawing.Color)(resources.GetObject("gvStockLevel.Appearance.HeaderPanel.BackColor")));
            this.gvStockLevel.Appearance.HeaderPanel.BorderColor = ((System.Drawing.Color)(resources.GetObject("gvStockLevel.Appearance.HeaderPanel.BorderColor")));
            this.gvStockLevel.Appearance.HeaderPanel.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvStockLevel.Appearance.HeaderPanel.ForeColor")));
            this.gvStockLevel.Appearance.HeaderPanel.Options.UseBackColor = true;
            this.gvStockLevel.Appearance.HeaderPanel.Options.UseBorderColor = true;
            this.gvStockLevel.Appearance.HeaderPanel.Options.UseForeColor = true;
            this.gvStockLevel.Appearance.HideSelectionRow.BackColor = ((System.Drawing.Color)(resources.GetObject("gvStockLevel.Appearance.HideSelectionRow.BackColor")));
            this.gvStockLevel.Appearance.HideSelectionRow.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvStockLevel.Appearance.HideSelectionRow.ForeColor")));
            this.gvStockLevel.Appearance.HideSelectionRow.Options.UseBackColor = true;
            this.gvStockLevel.Appearance.HideSelectionRow.Options.UseForeColor = true;
            this.gvStockLevel.Appearance.HorzLine.BackColor = ((System.Drawing.Color)(resources.GetObject("gvStockLevel.Appearance.HorzLine.BackColor")));
            this.gvStockLevel.Appearance.HorzLine.BorderColor = ((System.Drawing.Color)(resources.GetObject("gvStockLevel.Appearance.HorzLine.BorderColor")));
            this.gvStockLevel.Appearance.HorzLine.Options.UseBackColor = true;
            this.gvStockLevel.Appearance.HorzLine.Options.UseBorderColor = true;
            this.gvStockLevel.Appearance.OddRow.BackColor = ((System.Drawing.Color)(resources.GetObject("gvStockLevel.Appearance.OddRow.BackColor")));
            this.gvStockLevel.Appearance.OddRow.BorderColor = ((System.Drawing.Color)(resources.GetObject("gvStockLevel.Appearance.OddRow.BorderColor")));
            this.gvStockLevel.Appearance.OddRow.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvStockLevel.Appearance.OddRow.ForeColor")));
            this.gvStockLevel.Appearance.OddRow.Options.UseBackColor = true;
            this.gvStockLevel.Appearance.OddRow.Options.UseBorderColor = true;
            this.gvStockLevel.Appearance.OddRow.Options.UseForeColor = true;
            this.gvStockLevel.Appearance.Preview.BackColor = ((System.Drawing.Color)(resources.GetObject("gvStockLevel.Appearance.Preview.BackColor")));
            this.gvStockLevel.Appearance.Preview.Font = ((System.Drawing.Font)(resources.GetObject("gvStockLevel.Appearance.Preview.Font")));
            this.gvStockLevel.Appearance.Preview.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvStockLevel.Appearance.Preview.ForeColor")));
            this.gvStockLevel.Appearance.Preview.Options.UseBackColor = true;
            this.gvStockLevel.Appearance.Preview.Options.UseFont = true;
            this.gvStockLevel.Appearance.Preview.Options.UseForeColor = true;
            this.gvStockLevel.Appearance.Row.BackColor = ((System.Drawing.Color)(resources.GetObject("gvStockLevel.Appearance.Row.BackColor")));
            this.gvStockLevel.Appearance.Row.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvStockLevel.Appearance.Row.ForeColor")));
            this.gvStockLevel.Appearance.Row.Options.UseBackColor = true;
            this.gvStockLevel.Appearance.Row.Options.UseForeColor = true;
            this.gvStockLevel.Appearance.RowSeparator.BackColor = ((System.Drawing.Color)(resources.GetObject("gvStockLevel.Appearance.RowSeparator.BackColor")));
            this.gvStockLevel.Appearance.RowSeparator.BackColor2 = ((System.Drawing.Color)(resources.GetObject("gvStockLevel.Appearance.RowSeparator.BackColor2")));
            this.gvStockLevel.Appearance.RowSeparator.Options.UseBackColor = true;
            this.gvStockLevel.Appearance.SelectedRow.BackColor = ((System.Drawing.Color)(resources.GetObject("gvStockLevel.Appearance.SelectedRow.BackColor")));
            this.gvStockLevel.Appearance.SelectedRow.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvStockLevel.Appearance.SelectedRow.ForeColor")));
            this.gvStockLevel.Appearance.SelectedRow.Options.UseBackColor = true;
            this.gvStockLevel.Appearance.SelectedRow.Options.UseForeColor = true;
            this.gvStockLevel.Appearance.TopNewRow.BackColor = ((System.Drawing.Color)(resources.GetObject("gvStockLevel.Appearance.TopNewRow.BackColor")));
            this.gvStockLevel.Appearance.TopNewRow.Options.UseBackColor = true;
            this.gvStockLevel.Appearance.VertLine.BackColor = ((System.Drawing.Color)(resources.GetObject("gvStockLevel.Appearance.VertLine.BackColor")));
            this.gvStockLevel.Appearance.VertLine.BorderColor = ((System.Drawing.Color)(resources.GetObject("gvStockLevel.Appearance.VertLine.BorderColor")));
            this.gvStockLevel.Appearance.VertLine.Options.UseBackColor = true;
            this.gvStockLevel.Appearance.VertLine.Options.UseBorderColor = true;
            this.gvStockLevel.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colUOM,
            this.colRate,
            this.colOnHandQty,
            this.colCSGNBalQty,
            this.colPO,
            this.colSO,
            this.colAO,
            this.colPos,
            this.colAvailableQty,
            this.colAfterCSGNBalQty,
            this.colStockStatus,
            this.colMinQty,
            this.colMaxQty,
            this.colNormalLevel,
            this.colReOLevel,
            this.colReOQty,
            this.colLeadTime});
            this.gvStockLevel.GridControl = this.gctrStockLevel;
            this.gvStockLevel.Name = "gvStockLevel";
            this.gvStockLevel.OptionsBehavior.AllowIncrementalSearch = true;
            this.gvStockLevel.OptionsBehavior.Editable = false;
            this.gvStockLevel.OptionsView.EnableAppearanceEvenRow = true;
            this.gvStockLevel.OptionsView.EnableAppearanceOddRow = true;
            this.gvStockLevel.OptionsView.ShowGroupPanel = false;
            this.gvStockLevel.RowCellStyle += new DevExpress.XtraGrid.Views.Grid.RowCellStyleEventHandler(this.gvStockLevel_RowCellStyle);
            // 
            // colUOM
            // 
            resources.ApplyResources(this.colUOM, "colUOM");
            this.colUOM.FieldName = "UOM";
            this.colUOM.Name = "colUOM";
            // 
            // colRate
            // 
            resources.ApplyResources(this.colRate, "colRate");
            this.colRate.FieldName = "Rate";
            this.colRate.Name = "colRate";
            // 
            // colOnHandQty
            // 
            resources.ApplyResources(this.colOnHandQty, "colOnHandQty");
            this.colOnHandQty.FieldName = "OnHandQty";
            this.colOnHandQty.Name = "colOnHandQty";
            // 
            // colCSGNBalQty
            // 
            resources.ApplyResources(this.colCSGNBalQty, "colCSGNBalQty");
            this.colCSGNBalQty.FieldName = "CSGNBalQty";
            this.colCSGNBalQty.Name = "colCSGNBalQty";
            // 
            // colPO
            // 
            resources.ApplyResources(this.colPO, "colPO");
            this.colPO.FieldName = "QtyInPO";
            this.colPO.Name = "colPO";
            // 
            // colSO
            // 
            resources.ApplyResources(this.colSO, "colSO");
            this.colSO.FieldName = "QtyInSO";
            this.colSO.Name = "colSO";
            // 
            // colAO
            // 
            resources.ApplyResources(this.colAO, "colAO");
            this.colAO.FieldName = "QtyInAO";
            this.colAO.Name = "colAO";
            // 
            // colPos
            // 
            resources.ApplyResources(this.colPos, "colPos");
            this.colPos.FieldName = "QtyInPos";
            this.colPos.Name = "colPos";
            // 
            // colAvailableQty
            // 
            resources.ApplyResources(this.colAvailableQty, "colAvailableQty");
            this.colAvailableQty.FieldName = "AvailableQty";
            this.colAvailableQty.Name = "colAvailableQty";
            // 
            // colAfterCSGNBalQty
            // 
            resources.ApplyResources(this.colAfterCSGNBalQty, "colAfterCSGNBalQty");
            this.colAfterCSGNBalQty.FieldName = "AfterCSGNBalQty";
            this.colAfterCSGNBalQty.Name = "colAfterCSGNBalQty";
            // 
            // colStockStatus
            // 
            resources.ApplyResources(this.colStockStatus, "colStockStatus");
            this.colStockStatus.FieldName = "StockStatus";
            this.colStockStatus.Name = "colStockStatus";
            this.colStockStatus.OptionsColumn.AllowFocus = false;
            // 
            // colMinQty
            // 
            resources.ApplyResources(this.colMinQty, "colMinQty");
            this.colMinQty.FieldName = "MinQty";
            this.colMinQty.Name = "colMinQty";
            // 
            // colMaxQty
            // 
            resources.ApplyResources(this.colMaxQty, "colMaxQty");
            this.colMaxQty.FieldName = "MaxQty";
            this.colMaxQty.Name = "colMaxQty";
            // 
            // colNormalLevel
            // 
            resources.ApplyResources(this.colNormalLevel, "colNormalLevel");
            this.colNormalLevel.FieldName = "NormalLevel";
            this.colNormalLevel.Name = "colNormalLevel";
            // 
            // colReOLevel
            // 
            resources.ApplyResources(this.colReOLevel, "colReOLevel");
            this.colReOLevel.FieldName = "ReOLevel";
            this.colReOLevel.Name = "colReOLevel";
            // 
            // colReOQty
            // 
            resources.ApplyResources(this.colReOQty, "colReOQty");
            this.colReOQty.FieldName = "ReOQty";
            this.colReOQty.Name = "colReOQty";
            // 
            // colLeadTime
            // 
            resources.ApplyResources(this.colLeadTime, "colLeadTime");
            this.colLeadTime.FieldName = "LeadTime";
            this.colLeadTime.Name = "colLeadTime";
            // 
            // UCStockLevelByUOM
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.gctrStockLevel);
            this.Name = "UCStockLevelByUOM";
            ((System.ComponentModel.ISupportInitialize)(this.gctrStockLevel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvStockLevel)).EndInit();
            this.ResumeLayout(false);
        }
		private StockLevelByUOM s1;
		private DBSetting myDBSetting;
		private string myItemCode;
		private System.ComponentModel.IContainer components;
		private GridColumn colAfterCSGNBalQty;
		private GridColumn colAO;
		private GridColumn colAvailableQty;
		private GridColumn colCSGNBalQty;
		private GridColumn colLeadTime;
		private GridColumn colMaxQty;
		private GridColumn colMinQty;
		private GridColumn colNormalLevel;
		private GridColumn colOnHandQty;
		private GridColumn colPO;
		private GridColumn colPos;
		private GridColumn colRate;
		private GridColumn colReOLevel;
		private GridColumn colReOQty;
		private GridColumn colSO;
		private GridColumn colStockStatus;
		private GridColumn colUOM;
		private DevExpress.XtraGrid.GridControl gctrStockLevel;
		private DevExpress.XtraGrid.Views.Grid.GridView gvStockLevel;
	}
}
