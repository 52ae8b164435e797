// Stand-in for DevExpress LayoutControlGroup: a captioned group of layout items (also a page of a TabbedControlGroup).
using System.Collections.Generic;

namespace DevExpress.XtraLayout
{
    public class LayoutControlGroup : BaseLayoutItem
    {
        private readonly LayoutGroupItemCollection myItems = new LayoutGroupItemCollection();
        private LayoutControl myRootOwner;

        public LayoutControlGroup() { }

        internal LayoutControlGroup(LayoutControl rootOwner)
        {
            myRootOwner = rootOwner;
        }

        public LayoutGroupItemCollection Items
        {
            get { return myItems; }
        }

        /// <summary>
        /// This stub draws no group borders or captions, unlike DevExpress, where this property
        /// shows or hides them.
        /// </summary>
        public bool GroupBordersVisible { get; set; } = true;

        public override LayoutControl Owner
        {
            get { return myRootOwner ?? base.Owner; }
        }

        /// <summary>Appends an item (taking it from its former group) and returns it.</summary>
        public BaseLayoutItem AddItem(BaseLayoutItem item)
        {
            if (item == null) return null;
            if (item.Parent != null) item.Parent.Remove(item);
            myItems.Add(item);
            item.Parent = this;
            OnChanged();
            return item;
        }

        public LayoutControlItem AddItem(string text, System.Windows.Forms.Control control)
        {
            LayoutControlItem item = new LayoutControlItem();
            item.Text = text;
            item.Control = control;
            AddItem(item);
            return item;
        }

        public LayoutControlGroup AddGroup(string text)
        {
            LayoutControlGroup group = new LayoutControlGroup();
            group.Text = text;
            AddItem(group);
            return group;
        }

        /// <summary>Takes an item out of this group (its control leaves the LayoutControl).</summary>
        public virtual void Remove(BaseLayoutItem item)
        {
            if (item == null || !myItems.Contains(item)) return;
            LayoutControl owner = Owner;
            myItems.Remove(item);
            item.Parent = null;
            if (owner != null)
            {
                foreach (LayoutControlItem ci in EnumerateControlItems(item))
                    if (ci.Control != null) owner.Controls.Remove(ci.Control);
                owner.Relayout();
            }
        }

        /// <summary>The control items under an item (the item itself, or all items of a group, recursively).</summary>
        internal static IEnumerable<LayoutControlItem> EnumerateControlItems(BaseLayoutItem item)
        {
            LayoutControlItem ci = item as LayoutControlItem;
            if (ci != null)
            {
                yield return ci;
                yield break;
            }
            LayoutControlGroup g = item as LayoutControlGroup;
            if (g != null)
            {
                foreach (BaseLayoutItem child in g.Items)
                    foreach (LayoutControlItem c in EnumerateControlItems(child)) yield return c;
            }
            TabbedControlGroup t = item as TabbedControlGroup;
            if (t != null)
            {
                foreach (LayoutControlGroup page in t.TabPages)
                    foreach (LayoutControlItem c in EnumerateControlItems(page)) yield return c;
            }
        }
    }
}
