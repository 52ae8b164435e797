/*
 * Shows a read-only stock-level grid for one item code and UOM. Initialize must run first: it sets
 * the data source and database setting, loads the first item through Reload, and then sets up
 * quantity fields and module-dependent columns. Reload skips the load when the item and UOM match
 * the stored pair. SetFilterToBlank clears that pair so the next Reload fetches again. Each
 * StockStatus cell is coloured from its status text.
 */
#region Using Directives
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Grid;

using CYDETOR.Data;
using CYDETOR.Application;
using CYDETOR.Localization;
using CYDETOR.TelroNex.XtraUtils;
#endregion

namespace CYDETOR.TelroNex.Stock.StockLevel
{
    public class UCStockLevel : XtraUserControl
    {
        private StockLevel s1;
        private DBSetting myDBSetting;
        /// <summary>
        /// The item code and UOM last loaded, which Reload compares against. Both are empty when
        /// nothing is loaded or after a failed load.
        /// </summary>
        private string myItemCode;
        private string myUOM;
        private IContainer components;
        private DevExpress.XtraGrid.Columns.GridColumn colAfterCSGNBalQty;
        private DevExpress.XtraGrid.Columns.GridColumn colAO;
        private DevExpress.XtraGrid.Columns.GridColumn colAvailableQty;
        private DevExpress.XtraGrid.Columns.GridColumn colCSGNBalQty;
        private DevExpress.XtraGrid.Columns.GridColumn colLocation;
        private DevExpress.XtraGrid.Columns.GridColumn colOnHandQty;
        private DevExpress.XtraGrid.Columns.GridColumn colPO;
        private DevExpress.XtraGrid.Columns.GridColumn colPos;
        private DevExpress.XtraGrid.Columns.GridColumn colRate;
        private DevExpress.XtraGrid.Columns.GridColumn colSO;
        private DevExpress.XtraGrid.Columns.GridColumn colStockStatus;
        private DevExpress.XtraGrid.GridControl gctrStockLevel;
        private GridView gvStockLevel;

        /// <summary>
        /// If no item code is stored, the text is the no-item message. Otherwise the item code and
        /// UOM are formatted into the message.
        /// </summary>
        public string ToolTipInfo
        {
            get
            {
                string info = Localizer.GetString(UCStockLevelLocalizedId.ShowMessage_NoItemCodeAndUOM);
                if (myItemCode.Length != 0)
                {
                    info = Localizer.GetString(UCStockLevelLocalizedId.ShowMessage_ItemCodeAndUOM, myItemCode, myUOM);
                }
                return info;
            }
        }
        
        public UCStockLevel()
        {
            InitializeComponent();
            // Starting with empty strings, not null, lets ToolTipInfo read Length before any load.
            myItemCode = string.Empty;
            myUOM = string.Empty;
        }
        
        public void Initialize(DBSetting dbSetting, string itemCode, string UOM)
        {
            myDBSetting = dbSetting;
            // s1 must be assigned before Reload, because Reload returns without loading while
            // IsInitialize is false.
            s1 = StockLevel.Create(myDBSetting);
            // On this first call the stored pair is empty. So an empty itemCode and UOM load
            // nothing and leave the grid without a data source.
            this.Reload(itemCode, UOM);
            CustomizeGridLayout customGrid = new CustomizeGridLayout(myDBSetting, this.Name, gvStockLevel);
            this.InitializeFormControls();
            if (LicenseControl.ModuleControl.GetOrCreate(myDBSetting).ModuleController.MultiUOM.Enable)
            {
                // With multi-UOM enabled, the eight quantity columns get two extra decimals. Rate
                // is not included.
                ColumnViewUtils.SetExtraDecimal(2, this.colAfterCSGNBalQty, this.colAvailableQty, this.colCSGNBalQty, this.colOnHandQty, this.colPO,
                    this.colSO, this.colAO, this.colPos);
            }
            // Without the BOM module, the QtyInAO column is hidden.
            if (!LicenseControl.ModuleControl.GetOrCreate(myDBSetting).ModuleController.BOM.Enable)
            { this.colAO.Visible = false; }
        }
        private void InitializeFormControls()
        {
            FormControlUtil fc = new FormControlUtil(myDBSetting, false);
            // Nine grid fields are registered under "Quantity" before InitControls applies them to
            // this control.
            fc.AddField("Rate", "Quantity");
            fc.AddField("QtyInSO", "Quantity");
            fc.AddField("OnHandQty", "Quantity");
            fc.AddField("QtyInPO", "Quantity");
            fc.AddField("QtyInAO", "Quantity");
            fc.AddField("QtyInPos", "Quantity");
            fc.AddField("CSGNBalQty", "Quantity");
            fc.AddField("AfterCSGNBalQty", "Quantity");
            fc.AddField("AvailableQty", "Quantity");

            fc.InitControls(this);
        }

        public bool IsInitialize
        {
            get
            {
                return s1 != null;
            }
        }

        /// <summary>
        /// Clearing the stored pair makes a later Reload with the same item and UOM fetch again
        /// instead of returning early.
        /// </summary>
        public void SetFilterToBlank()
        {
            this.myItemCode = string.Empty;
            this.myUOM = string.Empty;
        }

        /// <summary>
        /// Only the StockStatus column is restyled. Its text picks the back colour, and the fore
        /// colour is derived from that back colour.
        /// </summary>
        private void gvStockLevel_RowCellStyle(object sender, RowCellStyleEventArgs e)
        {
            if (e.Column.FieldName == "StockStatus")
            {
                e.Appearance.BackColor = StockHelper.StockLevelStatusStringToColor(gvStockLevel.GetRowCellValue(e.RowHandle, e.Column).ToString());
                e.Appearance.ForeColor = CYDETOR.Misc.RgbHsl.GetOppositeColor(e.Appearance.BackColor);
            }
        }

        public void Reload(string itemCode, string UOM)
        {
            if (!this.IsInitialize)
            { return; }
            // An unchanged item and UOM skip the fetch. For example, Reload("A","PCS") twice loads
            // only once.
            if (itemCode == myItemCode && UOM == myUOM)
            { return; }
            myItemCode = itemCode;
            myUOM = UOM;
            try
            {
                s1.GetStockLevel(myItemCode, myUOM);
            }
            catch (DataAccessException ex)
            {
                AppMessage.ShowErrorMessage(ex.Message);
                // Resetting the pair means a retry with the same arguments is not skipped. The
                // grid keeps its previous data source.
                myItemCode = string.Empty;
                myUOM = string.Empty;
                return;
            }

            // The grid binds to the table's default view, so the view's sort or filter applies.
            gctrStockLevel.DataSource = s1.dtblItem.DefaultView;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates the grid, its view and eleven columns. It loads the appearance colours from
        /// resources and attaches the RowCellStyle handler.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(UCStockLevel));
            this.gctrStockLevel = new DevExpress.XtraGrid.GridControl();
            this.gvStockLevel = new GridView();
            this.colRate = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colLocation = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colOnHandQty = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCSGNBalQty = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colPO = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colSO = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colAO = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colPos = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colAvailableQty = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colAfterCSGNBalQty = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colStockStatus = new DevExpress.XtraGrid.Columns.GridColumn();
            ((ISupportInitialize)this.gctrStockLevel).BeginInit();
            ((ISupportInitialize)this.gvStockLevel).BeginInit();
            this.SuspendLayout();
            // 
            // gctrStockLevel
            // 
            resources.ApplyResources(this.gctrStockLevel, "gctrStockLevel");
            this.gctrStockLevel.MainView = this.gvStockLevel;
            this.gctrStockLevel.Name = "gctrStockLevel";
            this.gctrStockLevel.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { this.gvStockLevel });
            // 
            // gvStockLevel
            // 
            this.gvStockLevel.Appearance.ColumnFilterButton.BackColor = (Color)resources.GetObject("gvStockLevel.Appearance.ColumnFilterButton.BackColor");
            this.gvStockLevel.Appearance.ColumnFilterButton.BorderColor = (Color)resources.GetObject("gvStockLevel.Appearance.ColumnFilterButton.BorderColor");
            this.gvStockLevel.Appearance.ColumnFilterButton.ForeColor = (Color)resources.GetObject("gvStockLevel.Appearance.ColumnFilterButton.ForeColor");
            this.gvStockLevel.Appearance.ColumnFilterButton.Options.UseBackColor = true;
            this.gvStockLevel.Appearance.ColumnFilterButton.Options.UseBorderColor = true;
            this.gvStockLevel.Appearance.ColumnFilterButton.Options.UseForeColor = true;
            this.gvStockLevel.Appearance.ColumnFilterButtonActive.BackColor = (Color)resources.GetObject("gvStockLevel.Appearance.ColumnFilterButtonActive.BackColor");
            this.gvStockLevel.Appearance.ColumnFilterButtonActive.BorderColor = (Color)resources.GetObject("gvStockLevel.Appearance.ColumnFilterButtonActive.BorderColor");
            this.gvStockLevel.Appearance.ColumnFilterButtonActive.ForeColor = (Color)resources.GetObject("gvStockLevel.Appearance.ColumnFilterButtonActive.ForeColor");
            this.gvStockLevel.Appearance.ColumnFilterButtonActive.Options.UseBackColor = true;
            this.gvStockLevel.Appearance.ColumnFilterButtonActive.Options.UseBorderColor = true;
            this.gvStockLevel.Appearance.ColumnFilterButtonActive.Options.UseForeColor = true;
            this.gvStockLevel.Appearance.Empty.BackColor = (Color)resources.GetObject("gvStockLevel.Appearance.Empty.BackColor");
            this.gvStockLevel.Appearance.Empty.BackColor2 = (Color)resources.GetObject("gvStockLevel.Appearance.Empty.BackColor2");
            this.gvStockLevel.Appearance.Empty.Options.UseBackColor = true;
            this.gvStockLevel.Appearance.EvenRow.BackColor = (Color)resources.GetObject("gvStockLevel.Appearance.EvenRow.BackColor");
            this.gvStockLevel.Appearance.EvenRow.BorderColor = (Color)resources.GetObject("gvStockLevel.Appearance.EvenRow.BorderColor");
            this.gvStockLevel.Appearance.EvenRow.ForeColor = (Color)resources.GetObject("gvStockLevel.Appearance.EvenRow.ForeColor");
            this.gvStockLevel.Appearance.EvenRow.Options.UseBackColor = true;
            this.gvStockLevel.Appearance.EvenRow.Options.UseBorderColor = true;
            this.gvStockLevel.Appearance.EvenRow.Options.UseForeColor = true;
            this.gvStockLevel.Appearance.FilterCloseButton.BackColor = (Color)resources.GetObject("gvStockLevel.Appearance.FilterCloseButton.BackColor");
            this.gvStockLevel.Appearance.FilterCloseButton.BorderColor = (Color)resources.GetObject("gvStockLevel.Appearance.FilterCloseButton.BorderColor");
            this.gvStockLevel.Appearance.FilterCloseButton.ForeColor = (Color)resources.GetObject("gvStockLevel.Appearance.FilterCloseButton.ForeColor");
            this.gvStockLevel.Appearance.FilterCloseButton.Options.UseBackColor = true;
            this.gvStockLevel.Appearance.FilterCloseButton.Options.UseBorderColor = true;
            this.gvStockLevel.Appearance.FilterCloseButton.Options.UseForeColor = true;
            this.gvStockLevel.Appearance.FilterPanel.BackColor = (Color)resources.GetObject("gvStockLevel.Appearance.FilterPanel.BackColor");
            this.gvStockLevel.Appearance.FilterPanel.BackColor2 = (Color)resources.GetObject("gvStockLevel.Appearance.FilterPanel.BackColor2");
            this.gvStockLevel.Appearance.FilterPanel.ForeColor = (Color)resources.GetObject("gvStockLevel.Appearance.FilterPanel.ForeColor");
            this.gvStockLevel.Appearance.FilterPanel.Options.UseBackColor = true;
            this.gvStockLevel.Appearance.FilterPanel.Options.UseForeColor = true;
            this.gvStockLevel.Appearance.FixedLine.BackColor = (Color)resources.GetObject("gvStockLevel.Appearance.FixedLine.BackColor");
            this.gvStockLevel.Appearance.FixedLine.Options.UseBackColor = true;
            this.gvStockLevel.Appearance.FocusedCell.BackColor = (Color)resources.GetObject("gvStockLevel.Appearance.FocusedCell.BackColor");
            this.gvStockLevel.Appearance.FocusedCell.ForeColor = (Color)resources.GetObject("gvStockLevel.Appearance.FocusedCell.ForeColor");
            this.gvStockLevel.Appearance.FocusedCell.Options.UseBackColor = true;
            this.gvStockLevel.Appearance.FocusedCell.Options.UseForeColor = true;
            this.gvStockLevel.Appearance.FocusedRow.BackColor = (Color)resources.GetObject("gvStockLevel.Appearance.FocusedRow.BackColor");
            this.gvStockLevel.Appearance.FocusedRow.ForeColor = (Color)resources.GetObject("gvStockLevel.Appearance.FocusedRow.ForeColor");
            this.gvStockLevel.Appearance.FocusedRow.Options.UseBackColor = true;
            this.gvStockLevel.Appearance.FocusedRow.Options.UseForeColor = true;
            this.gvStockLevel.Appearance.FooterPanel.BackColor = (Color)resources.GetObject("gvStockLevel.Appearance.FooterPanel.BackColor");
            this.gvStockLevel.Appearance.FooterPanel.BorderColor = (Color)resources.GetObject("gvStockLevel.Appearance.FooterPanel.BorderColor");
            this.gvStockLevel.Appearance.FooterPanel.ForeColor = (Color)resources.GetObject("gvStockLevel.Appearance.FooterPanel.ForeColor");
            this.gvStockLevel.Appearance.FooterPanel.Options.UseBackColor = true;
            this.gvStockLevel.Appearance.FooterPanel.Options.UseBorderColor = true;
            this.gvStockLevel.Appearance.FooterPanel.Options.UseForeColor = true;
            this.gvStockLevel.Appearance.GroupButton.BackColor = (Color)resources.GetObject("gvStockLevel.Appearance.GroupButton.BackColor");
            this.gvStockLevel.Appearance.GroupButton.BorderColor = (Color)resources.GetObject("gvStockLevel.Appearance.GroupButton.BorderColor");
            this.gvStockLevel.Appearance.GroupButton.Options.UseBackColor = true;
            this.gvStockLevel.Appearance.GroupButton.Options.UseBorderColor = true;
            this.gvStockLevel.Appearance.GroupFooter.BackColor = (Color)resources.GetObject("gvStockLevel.Appearance.GroupFooter.BackColor");
            this.gvStockLevel.Appearance.GroupFooter.BorderColor = (Color)resources.GetObject("gvStockLevel.Appearance.GroupFooter.BorderColor");
            this.gvStockLevel.Appearance.GroupFooter.ForeColor = (Color)resources.GetObject("gvStockLevel.Appearance.GroupFooter.ForeColor");
            this.gvStockLevel.Appearance.GroupFooter.Options.UseBackColor = true;
            this.gvStockLevel.Appearance.GroupFooter.Options.UseBorderColor = true;
            this.gvStockLevel.Appearance.GroupFooter.Options.UseForeColor = true;
            this.gvStockLevel.Appearance.GroupPanel.BackColor = (Color)resources.GetObject("gvStockLevel.Appearance.GroupPanel.BackColor");
            this.gvStockLevel.Appearance.GroupPanel.BackColor2 = (Color)resources.GetObject("gvStockLevel.Appearance.GroupPanel.BackColor2");
            this.gvStockLevel.Appearance.GroupPanel.ForeColor = (Color)resources.GetObject("gvStockLevel.Appearance.GroupPanel.ForeColor");
            this.gvStockLevel.Appearance.GroupPanel.Options.UseBackColor = true;
            this.gvStockLevel.Appearance.GroupPanel.Options.UseForeColor = true;
            this.gvStockLevel.Appearance.GroupRow.BackColor = (Color)resources.GetObject("gvStockLevel.Appearance.GroupRow.BackColor");
            this.gvStockLevel.Appearance.GroupRow.BorderColor = (Color)resources.GetObject("gvStockLevel.Appearance.GroupRow.BorderColor");
            this.gvStockLevel.Appearance.GroupRow.ForeColor = (Color)resources.GetObject("gvStockLevel.Appearance.GroupRow.ForeColor");
            this.gvStockLevel.Appearance.GroupRow.Options.UseBackColor = true;
            this.gvStockLevel.Appearance.GroupRow.Options.UseBorderColor = true;
            this.gvStockLevel.Appearance.GroupRow.Options.UseForeColor = true;
            this.gvStockLevel.Appearance.HeaderPanel.BackColor = (Color)resources.GetObject("gvStockLevel.Appearance.HeaderPanel.BackColor");
            this.gvStockLevel.Appearance.HeaderPanel.BorderColor = (Color)resources.GetObject("gvStockLevel.Appearance.HeaderPanel.BorderColor");
            this.gvStockLevel.Appearance.HeaderPanel.ForeColor = (Color)resources.GetObject("gvStockLevel.Appearance.HeaderPanel.ForeColor");
            this.gvStockLevel.Appearance.HeaderPanel.Options.UseBackColor = true;
            this.gvStockLevel.Appearance.HeaderPanel.Options.UseBorderColor = true;
            this.gvStockLevel.Appearance.HeaderPanel.Options.UseForeColor = true;
            this.gvStockLevel.Appearance.HideSelectionRow.BackColor = (Color)resources.GetObject("gvStockLevel.Appearance.HideSelectionRow.BackColor");
            this.gvStockLevel.Appearance.HideSelectionRow.ForeColor = (Color)resources.GetObject("gvStockLevel.Appearance.HideSelectionRow.ForeColor");
            this.gvStockLevel.Appearance.HideSelectionRow.Options.UseBackColor = true;
            this.gvStockLevel.Appearance.HideSelectionRow.Options.UseForeColor = true;
            this.gvStockLevel.Appearance.HorzLine.BackColor = (Color)resources.GetObject("gvStockLevel.Appearance.HorzLine.BackColor");
            this.gvStockLevel.Appearance.HorzLine.BorderColor = (Color)resources.GetObject("gvStockLevel.Appearance.HorzLine.BorderColor");
            this.gvStockLevel.Appearance.HorzLine.Options.UseBackColor = true;
            this.gvStockLevel.Appearance.HorzLine.Options.UseBorderColor = true;
            this.gvStockLevel.Appearance.OddRow.BackColor = (Color)resources.GetObject("gvStockLevel.Appearance.OddRow.BackColor");
            this.gvStockLevel.Appearance.OddRow.BorderColor = (Color)resources.GetObject("gvStockLevel.Appearance.OddRow.BorderColor");
            this.gvStockLevel.Appearance.OddRow.ForeColor = (Color)resources.GetObject("gvStockLevel.Appearance.OddRow.ForeColor");
            this.gvStockLevel.Appearance.OddRow.Options.UseBackColor = true;
            this.gvStockLevel.Appearance.OddRow.Options.UseBorderColor = true;
            this.gvStockLevel.Appearance.OddRow.Options.UseForeColor = true;
            this.gvStockLevel.Appearance.Preview.BackColor = (Color)resources.GetObject("gvStockLevel.Appearance.Preview.BackColor");
            this.gvStockLevel.Appearance.Preview.Font = (Font)resources.GetObject("gvStockLevel.Appearance.Preview.Font");
            this.gvStockLevel.Appearance.Preview.ForeColor = (Color)resources.GetObject("gvStockLevel.Appearance.Preview.ForeColor");
            this.gvStockLevel.Appearance.Preview.Options.UseBackColor = true;
            this.gvStockLevel.Appearance.Preview.Options.UseFont = true;
            this.gvStockLevel.Appearance.Preview.Options.UseForeColor = true;
            this.gvStockLevel.Appearance.Row.BackColor = (Color)resources.GetObject("gvStockLevel.Appearance.Row.BackColor");
            this.gvStockLevel.Appearance.Row.ForeColor = (Color)resources.GetObject("gvStockLevel.Appearance.Row.ForeColor");
            this.gvStockLevel.Appearance.Row.Options.UseBackColor = true;
            this.gvStockLevel.Appearance.Row.Options.UseForeColor = true;
            this.gvStockLevel.Appearance.RowSeparator.BackColor = (Color)resources.GetObject("gvStockLevel.Appearance.RowSeparator.BackColor");
            this.gvStockLevel.Appearance.RowSeparator.BackColor2 = (Color)resources.GetObject("gvStockLevel.Appearance.RowSeparator.BackColor2");
            this.gvStockLevel.Appearance.RowSeparator.Options.UseBackColor = true;
            this.gvStockLevel.Appearance.SelectedRow.BackColor = (Color)resources.GetObject("gvStockLevel.Appearance.SelectedRow.BackColor");
            this.gvStockLevel.Appearance.SelectedRow.ForeColor = (Color)resources.GetObject("gvStockLevel.Appearance.SelectedRow.ForeColor");
            this.gvStockLevel.Appearance.SelectedRow.Options.UseBackColor = true;
            this.gvStockLevel.Appearance.SelectedRow.Options.UseForeColor = true;
            this.gvStockLevel.Appearance.TopNewRow.BackColor = (Color)resources.GetObject("gvStockLevel.Appearance.TopNewRow.BackColor");
            this.gvStockLevel.Appearance.TopNewRow.Options.UseBackColor = true;
            this.gvStockLevel.Appearance.VertLine.BackColor = (Color)resources.GetObject("gvStockLevel.Appearance.VertLine.BackColor");
            this.gvStockLevel.Appearance.VertLine.BorderColor = (Color)resources.GetObject("gvStockLevel.Appearance.VertLine.BorderColor");
            this.gvStockLevel.Appearance.VertLine.Options.UseBackColor = true;
            this.gvStockLevel.Appearance.VertLine.Options.UseBorderColor = true;
            this.gvStockLevel.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colRate,
            this.colLocation,
            this.colOnHandQty,
            this.colCSGNBalQty,
            this.colPO,
            this.colSO,
            this.colAO,
            this.colPos,
            this.colAvailableQty,
            this.colAfterCSGNBalQty,
            this.colStockStatus});
            this.gvStockLevel.GridControl = this.gctrStockLevel;
            this.gvStockLevel.Name = "gvStockLevel";
            this.gvStockLevel.OptionsBehavior.AllowIncrementalSearch = true;
            this.gvStockLevel.OptionsBehavior.Editable = false;
            this.gvStockLevel.OptionsView.EnableAppearanceEvenRow = true;
            this.gvStockLevel.OptionsView.EnableAppearanceOddRow = true;
            this.gvStockLevel.OptionsView.ShowGroupPanel = false;
            this.gvStockLevel.RowCellStyle += new RowCellStyleEventHandler(this.gvStockLevel_RowCellStyle);
            // 
            // colRate
            // 
            resources.ApplyResources(this.colRate, "colRate");
            this.colRate.FieldName = "Rate";
            this.colRate.Name = "colRate";
            // 
            // colLocation
            // 
            resources.ApplyResources(this.colLocation, "colLocation");
            this.colLocation.FieldName = "Location";
            this.colLocation.Name = "colLocation";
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
            // UCStockLevel
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Dpi;
            this.Controls.Add(this.gctrStockLevel);
            this.Name = "UCStockLevel";
            ((ISupportInitialize)this.gctrStockLevel).EndInit();
            ((ISupportInitialize)this.gvStockLevel).EndInit();
            this.ResumeLayout(false);
        }
    }
}
