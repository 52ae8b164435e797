/*
 * A user control that shows stock UOM conversion documents in a DevExpress grid and hands its
 * grid, view and data source to the hosting form. After the constructor builds the layout,
 * Initialize must be called with a DBSetting to apply date formats, a group count summary, UDF
 * columns and the layout customizer. BuildSQLColumns derives a SQL column list from the view's
 * columns. Showing the tick column also turns on multi-select, and selecting several rows ticks
 * each of them. Reload and group-panel draw events are passed on to the host through public
 * events.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Text;
using System.Windows.Forms;
using CYDETOR.TelroNex.XtraUtils;
using CYDETOR.Data;
using CYDETOR.Localization;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using CYDETOR.TelroNex.UDF;

namespace CYDETOR.TelroNex.Stock.StockUOMConversion
{
    public partial class StockUOMConversionGrid : UserControl
    {
        #region Constructor

        public StockUOMConversionGrid()
        {
            InitializeComponent();
        }

        public void Initialize(DBSetting dbSetting)
        {
            // Forces the grid to build its views and columns now, so the field formats, summary
            // and UDF setup below act on a live view.
            myStockUOMConversionGridControl.ForceInitialize();

            var fieldUtil = new FormControlUtil(dbSetting);
            fieldUtil.AddField("DocDate", "Date");
            fieldUtil.AddField("LastModified", "DateTime");
            fieldUtil.AddField("CreatedTimeStamp", "DateTime");
            fieldUtil.InitControls(this);

            // Group rows show a count of DocNo values; the count fills the {0} placeholder of the
            // localized format string.
            gridViewStockUOMConversion.GroupSummary.Add(DevExpress.Data.SummaryItemType.Count, "DocNo", null, Localizer.GetString(GridGroupSummaryItemStringId.Count, "{0}"));

            var udfUtil = new UDFUtil(dbSetting);
            udfUtil.SetupGrid(gridViewStockUOMConversion
                , "UOMCONV", false);

            // The customizer is not kept in a field; it is given ReloadAllColumns as its callback,
            // so its notices reach ReloadAllColumnsEvent.
            var customizeGirdLayout = new CustomizeGridLayout(dbSetting, this.Name, gridViewStockUOMConversion, ReloadAllColumns);
            customizeGirdLayout.PageHeader = Localizer.GetString(StockUOMConversionStringId.Code_StockUOMConversionListing);
        }

        public string BuildSQLColumns(bool allColumns)
        {
            // The allColumns flag is passed through unchanged; DocKey goes in one name list, and
            // the tick field name with Month and Year goes in the other.
            return ColumnViewUtils.BuildSQLColumnListFromColumnView(gridViewStockUOMConversion.Columns.View,
                "", allColumns, new string[] { "DocKey" }, new string[] { TickColumnFieldName, "Month", "Year" });
        }
        #endregion

        private void gridViewStockMain_SelectionChanged(object sender, DevExpress.Data.SelectionChangedEventArgs e)
        {
            // Rows are ticked only while the tick column is visible.
            if (colTick.Visible)
            {
                GridView view = (GridView)sender;
                int[] selectedRows = view.GetSelectedRows();
                if (selectedRows == null) return;
                // A single selection ticks nothing, so a plain click does not tick a row;
                // shift-selecting rows 2 to 4 gives three handles and sets all three ticks to
                // true. This handler never clears a tick.
                if (selectedRows.Length == 1) return;
                for (int i = 0; i < selectedRows.Length; i++)
                {
                    // GetDataRow gives null for handles with no data row, such as group rows, and
                    // those handles are skipped.
                    DataRow row = view.GetDataRow(selectedRows[i]);
                    if (row != null)
                        row[TickColumnFieldName] = true;
                }
            }
        }

        private void ReloadAllColumns(object sender, EventArgs e)
        {
            if (ReloadAllColumnsEvent != null)
                ReloadAllColumnsEvent(sender, e);
        }
        [Description("Occurs whenever there is a new column appears on the grid."), Category("User Control")]
        public event EventHandler ReloadAllColumnsEvent;
        [Description("Occurs whenever there is a manually custom draw string on the grid group panel."), Category("User Control")]
        public event CustomDrawEventHandler DrawGroupPanelEvent;
        private void gridViewStockUOMConversion_CustomDrawGroupPanel(object sender, CustomDrawEventArgs e)
        {
            if (DrawGroupPanelEvent != null)
                DrawGroupPanelEvent(sender, e);
        }

        private void repositoryItemTextEdit1_FormatEditValue(object sender, ConvertEditValueEventArgs e)
        {
            // A null value is left as it is.
            if (e.Value == null)
                return;
            else
            {
                // A stored "T" shows the localized Cancelled text; any other value shows as blank.
                if (e.Value.ToString() == "T")
                    e.Value = Localizer.GetString(StockStringId.Cancelled);
                else
                    e.Value = "";
            }
        }

        #region Public Properties

        [Description("The DataSource of the GridControl"), Category("User Control"), DefaultValue(null)]
        public object DataSource
        {
            get { return myStockUOMConversionGridControl.DataSource; }
            set { myStockUOMConversionGridControl.DataSource = value; }
        }

        [Description("The Main GridControl"), Category("User Control")]
        public GridControl GridControl
        {
            get { return myStockUOMConversionGridControl; }
        }

        [Description("The Main GridView"), Category("User Control")]
        public GridView GridView
        {
            get { return gridViewStockUOMConversion; }
        }

        [Description("Specify the FieldName of the Tick Column, this property will be used if the ShowTickColumn is True."), Category("User Control"), DefaultValue("Tick")]
        public string TickColumnFieldName
        {
            get { return colTick.FieldName; }
            // The caption is a single space, so the header looks empty.
            set { colTick.FieldName = value; colTick.Caption = " "; }
        }

        [Description("Specify whether the Tick Column will be show or hide, default is hide."), Category("User Control"), DefaultValue(false)]
        public bool ShowTickColumn
        {
            get { return colTick.Visible; }
            set
            {
                colTick.Visible = value;
                // Multi-select follows the tick column, because ticking several rows relies on
                // selecting several rows.
                gridViewStockUOMConversion.OptionsSelection.MultiSelect = value;
                if (value)
                {
                    // The tick column is moved to the first position whenever it is shown.
                    colTick.VisibleIndex = 0;
                }
            }
        }

        #endregion
    }
}
