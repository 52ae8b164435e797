// Stand-in for DevExpress ListItemClickEventHandler: handler of BarListItem.ListItemClick.
namespace DevExpress.XtraBars
{
    public delegate void ListItemClickEventHandler(object sender, ListItemClickEventArgs e);
}
