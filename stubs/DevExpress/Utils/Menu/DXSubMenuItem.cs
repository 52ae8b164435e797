// Stand-in for DevExpress DXSubMenuItem: a menu item holding child items.
using System;

namespace DevExpress.Utils.Menu
{
    public class DXSubMenuItem : DXMenuItem
    {
        private readonly DXMenuItemCollection myItems;

        public DXSubMenuItem() : this(string.Empty) { }

        public DXSubMenuItem(string caption) : base(caption)
        {
            myItems = new DXMenuItemCollection(this);
        }

        /// <summary>Raised just before the submenu is shown, so handlers can fill Items.</summary>
        public event EventHandler BeforePopup;

        public DXMenuItemCollection Items
        {
            get { return myItems; }
        }

        protected internal virtual void OnBeforePopup()
        {
            if (BeforePopup != null) BeforePopup(this, EventArgs.Empty);
        }
    }
}
