// Stand-in for DevExpress PopupLookUpEditFormViewInfo: layout of a lookup drop-down (hit testing, search and sort header).
using System.Drawing;

namespace DevExpress.XtraEditors.Popup
{
    public class PopupLookUpEditFormViewInfo
    {
        public int AutoSearchHeaderIndex { get; set; } = -1;
        public int SortHeaderIndex { get; set; } = -1;

        public LookUpPopupHitTest GetHitTest(Point pt)
        {
            return new LookUpPopupHitTest { Point = pt, HitType = LookUpPopupHitType.None, Index = -1 };
        }
    }
}
