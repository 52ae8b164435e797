// Stand-in for DevExpress InitNewRowEventHandler: handler of ColumnView.InitNewRow.
namespace DevExpress.XtraGrid.Views.Grid
{
    public delegate void InitNewRowEventHandler(object sender, InitNewRowEventArgs e);
}
