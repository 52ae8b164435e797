// Stand-in for DevExpress StyleIndeterminate: how a check editor shows its third (indeterminate) state.
namespace DevExpress.XtraEditors.Controls
{
    public enum StyleIndeterminate
    {
        Grayed,
        Unchecked,
        Inactive
    }
}
