// Stand-in for DevExpress ShowButtonModeEnum: when a view shows its cells' editor buttons (buttons are not painted here).
namespace DevExpress.XtraGrid.Views.Base
{
    public enum ShowButtonModeEnum
    {
        Default,
        ShowAlways,
        ShowForFocusedRow,
        ShowForFocusedCell,
        ShowOnlyInEditor
    }
}
