// Stand-in for DevExpress QueryShowPopupMenuEventHandler: handler of BarManager.QueryShowPopupMenu.
namespace DevExpress.XtraBars
{
    public delegate void QueryShowPopupMenuEventHandler(object sender, QueryShowPopupMenuEventArgs e);
}
