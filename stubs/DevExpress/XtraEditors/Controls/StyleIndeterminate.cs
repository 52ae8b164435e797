// Stand-in for DevExpress StyleIndeterminate: how a check editor shows a value that is neither checked nor unchecked.
namespace DevExpress.XtraEditors.Controls
{
    public enum StyleIndeterminate
    {
        Grayed,
        Unchecked,
        Inactive
    }
}
