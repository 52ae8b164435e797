// Stand-in for DevExpress ToolTipIconType: the icon a tool tip shows (tool tips are plain here).
namespace DevExpress.Utils
{
    public enum ToolTipIconType
    {
        None,
        Application,
        Asterisk,
        Error,
        Exclamation,
        Hand,
        Information,
        Question,
        Warning,
        WindLogo
    }
}
