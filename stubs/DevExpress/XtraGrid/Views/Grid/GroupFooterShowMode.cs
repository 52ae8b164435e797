// Stand-in for DevExpress GroupFooterShowMode: when a GridView shows its group footers.
namespace DevExpress.XtraGrid.Views.Grid
{
    public enum GroupFooterShowMode
    {
        Hidden,
        VisibleIfExpanded,
        VisibleAlways
    }
}
