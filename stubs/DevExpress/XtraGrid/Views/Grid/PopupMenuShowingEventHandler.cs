// Stand-in for DevExpress PopupMenuShowingEventHandler: handler of GridView.PopupMenuShowing.
namespace DevExpress.XtraGrid.Views.Grid
{
    public delegate void PopupMenuShowingEventHandler(object sender, PopupMenuShowingEventArgs e);
}
