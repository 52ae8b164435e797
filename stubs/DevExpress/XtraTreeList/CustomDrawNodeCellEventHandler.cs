// Stand-in for DevExpress CustomDrawNodeCellEventHandler: handler of TreeList.CustomDrawNodeCell.
namespace DevExpress.XtraTreeList
{
    public delegate void CustomDrawNodeCellEventHandler(object sender, CustomDrawNodeCellEventArgs e);
}
