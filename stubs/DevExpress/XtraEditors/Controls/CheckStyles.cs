// Stand-in for DevExpress CheckStyles: the glyph a check editor shows (a check box or radio button; drawn plain).
namespace DevExpress.XtraEditors.Controls
{
    public enum CheckStyles
    {
        Standard,
        Radio,
        UserDefined
    }
}
