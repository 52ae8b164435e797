// Stand-in for DevExpress CustomDrawEmptyAreaEventHandler: handler of TreeList.CustomDrawEmptyArea.
namespace DevExpress.XtraTreeList
{
    public delegate void CustomDrawEmptyAreaEventHandler(object sender, CustomDrawEmptyAreaEventArgs e);
}
