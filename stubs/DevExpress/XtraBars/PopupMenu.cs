// Stand-in for DevExpress PopupMenu: a context menu of bar item links, shown as a WinForms ContextMenuStrip.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.XtraBars
{
    public class PopupMenu : Component, ISupportInitialize
    {
        private readonly BarItemLinkCollection myItemLinks;
        private ContextMenuStrip myStrip;

        public PopupMenu()
        {
            myItemLinks = new BarItemLinkCollection(this);
        }

        public PopupMenu(BarManager manager) : this()
        {
            Manager = manager;
        }

        public PopupMenu(IContainer container) : this()
        {
            if (container != null) container.Add(this);
        }

        private LinksInfo myLinksPersistInfo;

        public string Name { get; set; }

        /// <summary>The designer brackets its settings with these; nothing waits on them.</summary>
        public void BeginInit() { }
        public void EndInit() { }

        /// <summary>Designer form of the links: adding an entry adds a link to the item.</summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public LinksInfo LinksPersistInfo { get { return myLinksPersistInfo ?? (myLinksPersistInfo = new LinksInfo(myItemLinks)); } }

        /// <summary>Raised before the menu shows; Cancel stops it.</summary>
        public event CancelEventHandler BeforePopup;

        public event EventHandler Popup;
        public event EventHandler CloseUp;

        public BarManager Manager { get; set; }

        public BarItemLinkCollection ItemLinks { get { return myItemLinks; } }

        public bool Opened { get { return myStrip != null && myStrip.Visible; } }

        public BarItemLink AddItem(BarItem item)
        {
            if (Manager != null && item.Manager == null) Manager.Items.Add(item);
            return myItemLinks.Add(item);
        }

        public void AddItems(BarItem[] items)
        {
            foreach (BarItem item in items) AddItem(item);
        }

        /// <summary>Shows the menu at a screen point.</summary>
        public void ShowPopup(Point screenPoint)
        {
            HidePopup();
            if (BeforePopup != null)
            {
                CancelEventArgs args = new CancelEventArgs();
                BeforePopup(this, args);
                if (args.Cancel) return;
            }
            myStrip = new ContextMenuStrip();
            // Only a Windows Forms ImageList is used as the image source here, while the real
            // BarManager.Images also takes a DevExpress ImageCollection; with an ImageCollection
            // set, this stub shows no indexed images.
            ImageList images = Manager == null ? null : Manager.Images as ImageList;
            if (images != null) myStrip.ImageList = images;
            Fill(myStrip.Items, myItemLinks, images);
            myStrip.Closed += Strip_Closed;
            if (Popup != null) Popup(this, EventArgs.Empty);
            myStrip.Show(screenPoint);
        }

        public void HidePopup()
        {
            if (myStrip != null) myStrip.Close();
        }

        private static void Fill(ToolStripItemCollection target, BarItemLinkCollection links, ImageList images)
        {
            foreach (BarItemLink link in links)
            {
                if (!link.Visible) continue;
                if (link.BeginGroup && target.Count > 0) target.Add(new ToolStripSeparator());
                BarItem item = link.Item;
                BarListItem list = item as BarListItem;
                if (list != null)
                {
                    list.RefreshItemData();
                    for (int i = 0; i < list.Strings.Count; i++)
                    {
                        int index = i;
                        ToolStripMenuItem li = new ToolStripMenuItem(list.Strings[i]);
                        li.Click += delegate { list.PerformListItemClick(index); };
                        target.Add(li);
                    }
                    continue;
                }
                ToolStripMenuItem mi = new ToolStripMenuItem(item.Caption);
                mi.Enabled = item.Enabled;
                BarCheckItem check = item as BarCheckItem;
                if (check != null) mi.Checked = check.Checked;
                if (item.Glyph != null) mi.Image = item.Glyph;
                else if (images != null && item.ImageIndex >= 0 && item.ImageIndex < images.Images.Count) mi.ImageIndex = item.ImageIndex;
                BarSubItem sub = item as BarSubItem;
                if (sub != null)
                {
                    Fill(mi.DropDownItems, sub.ItemLinks, images);
                }
                else
                {
                    BarItemLink captured = link;
                    mi.Click += delegate { captured.Item.OnClick(captured); };
                }
                target.Add(mi);
            }
        }

        private void Strip_Closed(object sender, ToolStripDropDownClosedEventArgs e)
        {
            ContextMenuStrip strip = (ContextMenuStrip)sender;
            strip.Closed -= Strip_Closed;
            if (myStrip == strip) myStrip = null;
            // Disposed later so that a click being dispatched from the strip can finish.
            if (strip.IsHandleCreated) strip.BeginInvoke(new MethodInvoker(strip.Dispose));
            if (CloseUp != null) CloseUp(this, EventArgs.Empty);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && myStrip != null)
            {
                myStrip.Closed -= Strip_Closed;
                ContextMenuStrip strip = myStrip;
                myStrip = null;
                if (strip.IsHandleCreated) strip.BeginInvoke(new MethodInvoker(strip.Dispose));
            }
            base.Dispose(disposing);
        }
    }
}
