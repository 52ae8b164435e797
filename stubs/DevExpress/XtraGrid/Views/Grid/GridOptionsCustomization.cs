// Stand-in for DevExpress GridOptionsCustomization: what the user may change in a GridView (sorting, grouping, filtering, columns).
namespace DevExpress.XtraGrid.Views.Grid
{
    public class GridOptionsCustomization
    {
        public GridOptionsCustomization()
        {
            AllowFilter = true;
            AllowSort = true;
            AllowGroup = true;
            AllowColumnMoving = true;
            AllowColumnResizing = true;
        }

        public bool AllowFilter { get; set; }
        public bool AllowSort { get; set; }
        public bool AllowGroup { get; set; }
        public bool AllowColumnMoving { get; set; }
        public bool AllowColumnResizing { get; set; }
        public bool AllowRowSizing { get; set; }
        public bool AllowQuickHideColumns { get; set; }
    }
}
