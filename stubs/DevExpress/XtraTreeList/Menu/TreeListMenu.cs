// Stand-in for DevExpress TreeListMenu: a popup menu shown by a TreeList.
using DevExpress.Utils.Menu;

namespace DevExpress.XtraTreeList.Menu
{
    public class TreeListMenu : DXPopupMenu
    {
        public TreeListMenu(TreeList treeList)
        {
            TreeList = treeList;
        }

        public TreeList TreeList { get; private set; }
    }
}
