// Stand-in for DevExpress DrawFocusRectStyle: how a GridView marks the focused cell or row.
namespace DevExpress.XtraGrid.Views.Grid
{
    public enum DrawFocusRectStyle
    {
        None,
        CellFocus,
        RowFocus,
        RowFullFocus
    }
}
