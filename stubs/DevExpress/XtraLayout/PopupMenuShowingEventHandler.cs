// Stand-in for DevExpress XtraLayout PopupMenuShowingEventHandler: handler of LayoutControl.PopupMenuShowing.
namespace DevExpress.XtraLayout
{
    public delegate void PopupMenuShowingEventHandler(object sender, PopupMenuShowingEventArgs e);
}
