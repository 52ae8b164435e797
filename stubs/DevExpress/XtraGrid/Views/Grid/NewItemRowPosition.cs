// Stand-in for DevExpress NewItemRowPosition: where a GridView shows the row for adding records.
namespace DevExpress.XtraGrid.Views.Grid
{
    public enum NewItemRowPosition
    {
        None,
        Top,
        Bottom
    }
}
