// Stand-in for DevExpress CheckStyles: the look of a check editor (kept, not drawn).
namespace DevExpress.XtraEditors.Controls
{
    public enum CheckStyles
    {
        Standard,
        Radio
    }
}
