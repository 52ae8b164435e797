// Stand-in for DevExpress RowFilterEventHandler: the handler of a view's CustomRowFilter.
namespace DevExpress.XtraGrid.Views.Base
{
    public delegate void RowFilterEventHandler(object sender, RowFilterEventArgs e);
}
