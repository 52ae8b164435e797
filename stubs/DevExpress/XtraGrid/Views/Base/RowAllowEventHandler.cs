// Stand-in for DevExpress RowAllowEventHandler: handler of ColumnView.BeforeLeaveRow.
namespace DevExpress.XtraGrid.Views.Base
{
    public delegate void RowAllowEventHandler(object sender, RowAllowEventArgs e);
}
