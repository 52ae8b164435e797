// Stand-in for DevExpress SuperToolTip: a rich tool tip (only named by ToolTipController.SetSuperTip; shown plain).
namespace DevExpress.Utils
{
    public class SuperToolTip
    {
    }
}
