// Stand-in for DevExpress ShowDropDown: when a popup editor opens its drop-down.
namespace DevExpress.XtraEditors.Controls
{
    public enum ShowDropDown
    {
        SingleClick,
        DoubleClick,
        Never
    }
}
