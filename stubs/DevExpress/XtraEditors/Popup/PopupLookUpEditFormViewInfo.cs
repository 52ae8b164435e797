// Stand-in for DevExpress PopupLookUpEditFormViewInfo: layout of a lookup drop-down: which column sorts and which is searched, and hit testing of its header and rows.
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.XtraEditors.Popup
{
    public class PopupLookUpEditFormViewInfo
    {
        private readonly PopupLookUpEditForm myForm;
        private int mySortHeaderIndex = -1;
        private int myAutoSearchHeaderIndex;

        public PopupLookUpEditFormViewInfo(PopupLookUpEditForm form)
        {
            myForm = form;
        }

        /// <summary>Index (in Properties.Columns) of the column the rows are sorted by; -1 for data-source order.</summary>
        public int SortHeaderIndex
        {
            get { return mySortHeaderIndex; }
            set
            {
                if (mySortHeaderIndex == value) return;
                mySortHeaderIndex = value;
                if (myForm != null) myForm.ApplySort();
            }
        }

        /// <summary>Index (in Properties.Columns) of the column that typed text is matched against.</summary>
        public int AutoSearchHeaderIndex
        {
            get { return myAutoSearchHeaderIndex; }
            set { myAutoSearchHeaderIndex = value; }
        }

        /// <summary>What lies under a point in the drop-down's client coordinates.</summary>
        public LookUpPopupHitTest GetHitTest(Point point)
        {
            if (myForm == null) return new LookUpPopupHitTest(LookUpPopupHitType.None, -1, point);
            return myForm.HitTest(point);
        }
    }
}
