// Stand-in for DevExpress DXMenuCheckItem: a menu item with a check mark that toggles when clicked.
using System;

namespace DevExpress.Utils.Menu
{
    public class DXMenuCheckItem : DXMenuItem
    {
        private bool myChecked;

        public DXMenuCheckItem() { }
        public DXMenuCheckItem(string caption) : base(caption) { }
        public DXMenuCheckItem(string caption, bool check) : base(caption) { myChecked = check; }

        public event EventHandler CheckedChanged;

        public bool Checked
        {
            get { return myChecked; }
            set
            {
                if (myChecked != value)
                {
                    myChecked = value;
                    if (CheckedChanged != null) CheckedChanged(this, EventArgs.Empty);
                }
            }
        }

        protected internal override void OnClick()
        {
            Checked = !Checked;
            base.OnClick();
        }
    }
}
