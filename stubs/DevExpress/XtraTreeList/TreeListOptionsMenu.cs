// Stand-in for DevExpress TreeListOptionsMenu: which built-in popup menus a tree list shows.
namespace DevExpress.XtraTreeList
{
    public class TreeListOptionsMenu
    {
        public TreeListOptionsMenu()
        {
            EnableColumnMenu = true;
            EnableFooterMenu = true;
        }

        public bool EnableColumnMenu { get; set; }
        public bool EnableFooterMenu { get; set; }
    }
}
