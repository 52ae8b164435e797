// Stand-in for DevExpress GridOptionsView: display options of a GridView.
namespace DevExpress.XtraGrid.Views.Grid
{
    public class GridOptionsView
    {
        public GridOptionsView()
        {
            ColumnAutoWidth = true;
            ShowGroupPanel = true;
            ShowIndicator = true;
        }

        /// <summary>When true, columns are stretched to fill the view's width.</summary>
        public bool ColumnAutoWidth { get; set; }
        public bool ShowGroupPanel { get; set; }
        public bool ShowIndicator { get; set; }

        public bool ShowDetailButtons { get; set; } = true;
    }
}
