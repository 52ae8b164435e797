// Stand-in for DevExpress LayoutControlItem: places one control, with its caption, in a LayoutControl.
using System.Windows.Forms;

namespace DevExpress.XtraLayout
{
    public class LayoutControlItem : BaseLayoutItem
    {
        private Control myControl;

        public LayoutControlItem() { }

        public LayoutControlItem(LayoutControl layoutControl, Control control)
        {
            myControl = control;
            if (layoutControl != null) layoutControl.Root.AddItem(this);
        }

        /// <summary>The control this item shows.</summary>
        public Control Control
        {
            get { return myControl; }
            set
            {
                if (myControl == value) return;
                LayoutControl owner = Owner;
                if (myControl != null && owner != null) owner.Controls.Remove(myControl);
                myControl = value;
                OnChanged();
            }
        }
    }
}
