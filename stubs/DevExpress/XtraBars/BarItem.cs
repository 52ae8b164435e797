// Stand-in for DevExpress BarItem: a command of a BarManager (caption, image, enabled/visibility); links place it on bars and menus.
using System;
using System.ComponentModel;

namespace DevExpress.XtraBars
{
    public class BarItem : Component
    {
        private BarManager myManager;
        private string myCaption = string.Empty;

        public BarItem()
        {
            Enabled = true;
            ImageIndex = -1;
            Visibility = BarItemVisibility.Always;
            Name = string.Empty;
        }

        public event ItemClickEventHandler ItemClick;

        /// <summary>The manager whose Items hold this item (set when added to BarManager.Items).</summary>
        public BarManager Manager
        {
            get { return myManager; }
            set { myManager = value; }
        }

        public string Caption
        {
            get { return myCaption; }
            set { myCaption = value ?? string.Empty; }
        }

        public string Name { get; set; }
        public int Id { get; set; }
        public bool Enabled { get; set; }
        public BarItemVisibility Visibility { get; set; }
        public int ImageIndex { get; set; }
        public System.Drawing.Image Glyph { get; set; }
        public string Hint { get; set; }
        public object Tag { get; set; }
        public int MergeOrder { get; set; }
        public BarShortcut ItemShortcut { get; set; }
        public Guid CategoryGuid { get; set; }

        /// <summary>Clicks the item from code, as choosing it from a menu would.</summary>
        public void PerformClick()
        {
            OnClick(null);
        }

        /// <summary>Raises ItemClick on the item and then on its manager, if the item is enabled.</summary>
        protected internal virtual void OnClick(BarItemLink link)
        {
            if (!Enabled) return;
            ItemClickEventArgs e = new ItemClickEventArgs(this, link);
            if (ItemClick != null) ItemClick(this, e);
            if (myManager != null) myManager.RaiseItemClick(e);
        }

        public override string ToString()
        {
            return myCaption;
        }

        private readonly StateAppearances myItemAppearance = new StateAppearances();

        /// <summary>The item's appearance in each state (kept, not painted).</summary>
        public StateAppearances ItemAppearance { get { return myItemAppearance; } }
    }
}
