// Stand-in for DevExpress ShowFilterPanelMode: when a view shows its filter panel (no filter panel here).
namespace DevExpress.XtraGrid.Views.Base
{
    public enum ShowFilterPanelMode
    {
        Default,
        ShowAlways,
        Never
    }
}
