// Stand-in for DevExpress ItemClickEventHandler: handler of BarItem.ItemClick and BarManager.ItemClick.
namespace DevExpress.XtraBars
{
    public delegate void ItemClickEventHandler(object sender, ItemClickEventArgs e);
}
