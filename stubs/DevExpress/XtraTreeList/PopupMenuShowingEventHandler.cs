// Stand-in for DevExpress TreeList PopupMenuShowingEventHandler: handler of TreeList.PopupMenuShowing.
namespace DevExpress.XtraTreeList
{
    public delegate void PopupMenuShowingEventHandler(object sender, PopupMenuShowingEventArgs e);
}
