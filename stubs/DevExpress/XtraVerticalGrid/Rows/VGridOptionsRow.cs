// Stand-in for DevExpress VGridOptionsRow: per-row focus and edit permissions of a vertical grid.
namespace DevExpress.XtraVerticalGrid.Rows
{
    public class VGridOptionsRow
    {
        public VGridOptionsRow()
        {
            AllowFocus = true;
            AllowEdit = true;
        }

        public bool AllowFocus { get; set; }
        public bool AllowEdit { get; set; }
    }
}
