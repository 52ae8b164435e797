// Stand-in for DevExpress BarCheckItem: a bar item with a checked state that a click toggles.
namespace DevExpress.XtraBars
{
    public class BarCheckItem : BarItem
    {
        private bool myChecked;

        public BarCheckItem() { }

        public BarCheckItem(BarManager manager, bool check) : this()
        {
            myChecked = check;
            if (manager != null) manager.Items.Add(this);
        }

        /// <summary>Raised after Checked changes (by code or a click).</summary>
        public event ItemClickEventHandler CheckedChanged;

        public bool Checked
        {
            get { return myChecked; }
            set
            {
                if (myChecked == value) return;
                myChecked = value;
                if (CheckedChanged != null) CheckedChanged(this, new ItemClickEventArgs(this, null));
            }
        }

        /// <summary>Group of mutually exclusive check items (0: none).</summary>
        public int GroupIndex { get; set; }

        /// <summary>A click toggles Checked, then raises ItemClick.</summary>
        protected internal override void OnClick(BarItemLink link)
        {
            if (!Enabled) return;
            Checked = !Checked;
            base.OnClick(link);
        }

        /// <summary>Whether a click on the item closes the submenu it sits in.</summary>
        public bool CloseSubMenuOnClick { get; set; } = true;
    }
}
