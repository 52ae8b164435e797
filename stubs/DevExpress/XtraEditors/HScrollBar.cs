// Stand-in for DevExpress HScrollBar: a horizontal scroll bar (System.Windows.Forms.HScrollBar).
namespace DevExpress.XtraEditors
{
    public class HScrollBar : System.Windows.Forms.HScrollBar
    {
    }
}
