// Stand-in for DevExpress LookUpPopupHitTest: what lies under a point of a lookup drop-down (kind, column or row index, the point).
using System.Drawing;

namespace DevExpress.XtraEditors.Popup
{
    public class LookUpPopupHitTest
    {
        public LookUpPopupHitTest() : this(LookUpPopupHitType.None, -1, Point.Empty) { }

        public LookUpPopupHitTest(LookUpPopupHitType hitType, int index, Point point)
        {
            HitType = hitType;
            Index = index;
            Point = point;
        }

        public LookUpPopupHitType HitType { get; set; }
        public int Index { get; set; }
        public Point Point { get; set; }
    }
}
