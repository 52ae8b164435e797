// Stand-in for DevExpress CustomColumnDisplayTextEventHandler: handler of ColumnView.CustomColumnDisplayText.
namespace DevExpress.XtraGrid.Views.Base
{
    public delegate void CustomColumnDisplayTextEventHandler(object sender, CustomColumnDisplayTextEventArgs e);
}
