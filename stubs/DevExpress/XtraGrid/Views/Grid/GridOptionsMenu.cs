// Stand-in for DevExpress GridOptionsMenu: which built-in popup menus a GridView shows.
namespace DevExpress.XtraGrid.Views.Grid
{
    public class GridOptionsMenu
    {
        public GridOptionsMenu()
        {
            EnableColumnMenu = true;
            EnableFooterMenu = true;
            EnableGroupPanelMenu = true;
        }

        public bool EnableColumnMenu { get; set; }
        public bool EnableFooterMenu { get; set; }
        public bool EnableGroupPanelMenu { get; set; }
    }
}
