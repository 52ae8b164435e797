// Stand-in for DevExpress LayoutControl: a container laying its items' controls out in rows (caption at left, control at right); saves and restores item captions and visibility as XML; right-click shows a context menu.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using DevExpress.Utils.Menu;

namespace DevExpress.XtraLayout
{
    /// <summary>
    /// Stacks each visible control item in its own row under the previous one, with a caption
    /// column of fixed width at the left, and derives from Panel. This differs from the DevExpress
    /// LayoutControl, which arranges sized items freely. An item change or a resize runs the layout
    /// again unless a BeginUpdate is still pending.
    /// </summary>
    public class LayoutControl : Panel
    {
        private const int RowGap = 4;
        private const int CaptionWidth = 110;
        private readonly LayoutControlGroup myRoot;
        private readonly Dictionary<Control, Rectangle> myCaptionBounds = new Dictionary<Control, Rectangle>();
        private bool myLayingOut;
        private int myUpdateCount;

        public LayoutControl()
        {
            myRoot = new LayoutControlGroup(this);
            myRoot.Name = "Root";
            AutoScroll = true;
        }

        /// <summary>Raised before the context menu shows, so handlers can add items.</summary>
        public event PopupMenuShowingEventHandler PopupMenuShowing;

        /// <summary>The top group holding every item.</summary>
        public LayoutControlGroup Root
        {
            get { return myRoot; }
        }

        public void BeginUpdate() { myUpdateCount++; }

        public void EndUpdate()
        {
            if (myUpdateCount > 0 && --myUpdateCount == 0) Relayout();
        }

        /// <summary>Every item (groups and control items) under Root, depth first.</summary>
        public List<BaseLayoutItem> GetAllItems()
        {
            List<BaseLayoutItem> result = new List<BaseLayoutItem>();
            Collect(myRoot, result);
            return result;
        }

        private static void Collect(LayoutControlGroup group, List<BaseLayoutItem> result)
        {
            List<BaseLayoutItem> children = new List<BaseLayoutItem>();
            foreach (BaseLayoutItem i in group.Items) children.Add(i);
            TabbedControlGroup tabbed = group as TabbedControlGroup;
            if (tabbed != null) foreach (LayoutControlGroup p in tabbed.TabPages) children.Add(p);
            foreach (BaseLayoutItem child in children)
            {
                result.Add(child);
                LayoutControlGroup g = child as LayoutControlGroup;
                if (g != null) Collect(g, result);
            }
        }

        /// <summary>Places the visible items' controls in rows; items on unselected tab pages are hidden.</summary>
        internal void Relayout()
        {
            if (myLayingOut || myUpdateCount > 0) return;
            myLayingOut = true;
            SuspendLayout();
            try
            {
                myCaptionBounds.Clear();
                int y = RowGap;
                PlaceGroup(myRoot, 0, ref y, true);
            }
            finally
            {
                ResumeLayout();
                myLayingOut = false;
                Invalidate();
            }
        }

        private void PlaceGroup(LayoutControlGroup group, int indent, ref int y, bool shown)
        {
            foreach (BaseLayoutItem item in group.Items) PlaceItem(item, indent, ref y, shown);
            TabbedControlGroup tabbed = group as TabbedControlGroup;
            if (tabbed == null) return;
            for (int i = 0; i < tabbed.TabPages.Count; i++)
                PlaceGroup(tabbed.TabPages[i], indent, ref y, shown && tabbed.Visible && i == Math.Max(0, tabbed.SelectedTabPageIndex));
        }

        private void PlaceItem(BaseLayoutItem item, int indent, ref int y, bool shown)
        {
            bool visible = shown && item.Visible;
            LayoutControlItem ci = item as LayoutControlItem;
            if (ci != null)
            {
                Control c = ci.Control;
                if (c == null) return;
                if (!Controls.Contains(c)) Controls.Add(c);
                c.Visible = visible;
                if (!visible) return;
                int left = RowGap + indent + (ci.TextVisible && ci.Text.Length > 0 ? CaptionWidth : 0);
                c.Location = new Point(left, y);
                c.Width = Math.Max(40, ClientSize.Width - left - RowGap);
                if (ci.TextVisible && ci.Text.Length > 0) myCaptionBounds[c] = new Rectangle(RowGap + indent, y, CaptionWidth - RowGap, c.Height);
                y += c.Height + RowGap;
                return;
            }
            LayoutControlGroup g = item as LayoutControlGroup;
            if (g != null) PlaceGroup(g, indent + (g.Text.Length > 0 ? 8 : 0), ref y, visible);
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            Relayout();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            foreach (KeyValuePair<Control, Rectangle> pair in myCaptionBounds)
            {
                LayoutControlItem item = FindItem(pair.Key);
                if (item == null) continue;
                Rectangle r = pair.Value;
                r.Offset(AutoScrollPosition);
                TextRenderer.DrawText(e.Graphics, item.Text, item.AppearanceItemCaption.GetFont(Font), r,
                    item.AppearanceItemCaption.GetForeColor(ForeColor), TextFormatFlags.Left | TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis);
            }
        }

        private LayoutControlItem FindItem(Control control)
        {
            foreach (BaseLayoutItem item in GetAllItems())
            {
                LayoutControlItem ci = item as LayoutControlItem;
                if (ci != null && ci.Control == control) return ci;
            }
            return null;
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            if (e.Button != MouseButtons.Right) return;
            // The menu starts empty and shows only if a handler adds items, unlike DevExpress,
            // whose right-click shows its built-in layout customization menu.
            DXPopupMenu menu = new DXPopupMenu();
            PopupMenuShowingEventArgs args = new PopupMenuShowingEventArgs(menu, e.Location, null);
            if (PopupMenuShowing != null) PopupMenuShowing(this, args);
            if (args.Allow && menu.Items.Count > 0) menu.ShowPopup(this, e.Location);
        }

        /// <summary>Writes each item's name, caption and visibility as XML.</summary>
        public void SaveLayoutToStream(Stream stream)
        {
            // Only names, captions, visibility and the selected tab index are written, in this
            // stub's own XML shape, while DevExpress also saves item sizes and positions.
            XmlWriterSettings settings = new XmlWriterSettings();
            settings.CloseOutput = false;
            using (XmlWriter w = XmlWriter.Create(stream, settings))
            {
                w.WriteStartElement("LayoutControl");
                foreach (BaseLayoutItem item in GetAllItems())
                {
                    if (string.IsNullOrEmpty(item.Name)) continue;
                    w.WriteStartElement("Item");
                    w.WriteAttributeString("Name", item.Name);
                    w.WriteAttributeString("Text", item.Text);
                    w.WriteAttributeString("Visible", item.Visible ? "true" : "false");
                    TabbedControlGroup t = item as TabbedControlGroup;
                    if (t != null) w.WriteAttributeString("SelectedTabPageIndex", t.SelectedTabPageIndex.ToString(System.Globalization.CultureInfo.InvariantCulture));
                    w.WriteEndElement();
                }
                w.WriteEndElement();
            }
        }

        /// <summary>Applies captions and visibility saved by SaveLayoutToStream to the items of the same names; unknown names are skipped.</summary>
        public void RestoreLayoutFromStream(Stream stream)
        {
            // Only captions, visibility and selected tab are applied, unlike DevExpress, which
            // also restores item sizes and positions.
            XmlDocument doc = new XmlDocument();
            doc.Load(stream);
            Dictionary<string, BaseLayoutItem> byName = new Dictionary<string, BaseLayoutItem>();
            foreach (BaseLayoutItem item in GetAllItems())
                if (!string.IsNullOrEmpty(item.Name)) byName[item.Name] = item;
            BeginUpdate();
            try
            {
                foreach (XmlElement el in doc.DocumentElement.SelectNodes("Item"))
                {
                    BaseLayoutItem item;
                    if (!byName.TryGetValue(el.GetAttribute("Name"), out item)) continue;
                    item.Text = el.GetAttribute("Text");
                    item.Visible = el.GetAttribute("Visible") != "false";
                    TabbedControlGroup t = item as TabbedControlGroup;
                    int index;
                    if (t != null && int.TryParse(el.GetAttribute("SelectedTabPageIndex"), out index)) t.SelectedTabPageIndex = index;
                }
            }
            finally
            {
                EndUpdate();
            }
        }
    }
}
