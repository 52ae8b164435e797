// Stand-in for DevExpress RowHeightEventHandler: handler of GridView.CalcRowHeight.
namespace DevExpress.XtraGrid.Views.Grid
{
    public delegate void RowHeightEventHandler(object sender, RowHeightEventArgs e);
}
