// Stand-in for DevExpress VScrollBar: a vertical scroll bar (System.Windows.Forms.VScrollBar).
namespace DevExpress.XtraEditors
{
    public class VScrollBar : System.Windows.Forms.VScrollBar
    {
    }
}
