// Stand-in for DevExpress TextEditStyles: whether the text box of a button/popup editor can be typed into.
namespace DevExpress.XtraEditors.Controls
{
    public enum TextEditStyles
    {
        Standard,
        DisableTextEditor,
        HideTextEditor
    }
}
