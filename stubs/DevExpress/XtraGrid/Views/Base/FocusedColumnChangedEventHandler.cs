// Stand-in for DevExpress FocusedColumnChangedEventHandler: handler of ColumnView.FocusedColumnChanged.
namespace DevExpress.XtraGrid.Views.Base
{
    public delegate void FocusedColumnChangedEventHandler(object sender, FocusedColumnChangedEventArgs e);
}
