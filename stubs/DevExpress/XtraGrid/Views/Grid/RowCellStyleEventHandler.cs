// Stand-in for DevExpress RowCellStyleEventHandler: handler of GridView.RowCellStyle.
namespace DevExpress.XtraGrid.Views.Grid
{
    public delegate void RowCellStyleEventHandler(object sender, RowCellStyleEventArgs e);
}
