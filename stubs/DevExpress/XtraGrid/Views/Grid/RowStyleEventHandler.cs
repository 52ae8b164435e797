// Stand-in for DevExpress RowStyleEventHandler: handler of GridView.RowStyle.
namespace DevExpress.XtraGrid.Views.Grid
{
    public delegate void RowStyleEventHandler(object sender, RowStyleEventArgs e);
}
