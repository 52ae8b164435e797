// Stand-in for DevExpress TextEditStyles: whether a button editor's text box can be typed in.
namespace DevExpress.XtraEditors.Controls
{
    public enum TextEditStyles
    {
        Standard,
        DisableTextEditor,
        HideTextEditor
    }
}
