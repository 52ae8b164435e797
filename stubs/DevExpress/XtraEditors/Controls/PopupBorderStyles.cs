// Stand-in for DevExpress PopupBorderStyles: border of a drop-down window.
namespace DevExpress.XtraEditors.Controls
{
    public enum PopupBorderStyles
    {
        Default,
        Simple,
        Flat,
        Style3D,
        NoBorder
    }
}
