// Stand-in for DevExpress LookUpPopupHitTest: what a point of a lookup drop-down is over.
using System.Drawing;

namespace DevExpress.XtraEditors.Popup
{
    public class LookUpPopupHitTest
    {
        public Point Point { get; set; }
        public LookUpPopupHitType HitType { get; set; }
        public int Index { get; set; } = -1;
    }
}
