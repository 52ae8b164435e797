// Stand-in for DevExpress TabbedControlGroup: a layout item holding pages (LayoutControlGroups), one selected at a time.
using System.Collections;

namespace DevExpress.XtraLayout
{
    public class TabbedControlGroup : LayoutControlGroup
    {
        private readonly TabbedGroupsCollection myTabPages;
        private int mySelectedTabPageIndex;

        public TabbedControlGroup()
        {
            myTabPages = new TabbedGroupsCollection(this);
        }

        public TabbedGroupsCollection TabPages
        {
            get { return myTabPages; }
        }

        /// <summary>
        /// No tab headers are drawn in this stub, so the page changes only through this property,
        /// unlike DevExpress, which shows clickable tabs.
        /// </summary>
        public int SelectedTabPageIndex
        {
            get { return mySelectedTabPageIndex; }
            set { mySelectedTabPageIndex = value; OnChanged(); }
        }

        public LayoutControlGroup SelectedTabPage
        {
            get { return mySelectedTabPageIndex >= 0 && mySelectedTabPageIndex < myTabPages.Count ? myTabPages[mySelectedTabPageIndex] : null; }
            set { SelectedTabPageIndex = myTabPages.IndexOf(value); }
        }

        /// <summary>Appends a page and returns it.</summary>
        public LayoutControlGroup AddTabPage(LayoutControlGroup page)
        {
            if (page == null) return null;
            if (page.Parent != null) page.Parent.Remove(page);
            myTabPages.AddPage(page);
            page.Parent = this;
            OnChanged();
            return page;
        }

        public LayoutControlGroup AddTabPage(string text)
        {
            LayoutControlGroup page = new LayoutControlGroup();
            page.Text = text;
            return AddTabPage(page);
        }

        /// <summary>Takes a page (or an item) out of this group.</summary>
        public override void Remove(BaseLayoutItem item)
        {
            LayoutControlGroup page = item as LayoutControlGroup;
            if (page == null || myTabPages.IndexOf(page) < 0)
            {
                base.Remove(item);
                return;
            }
            LayoutControl owner = Owner;
            myTabPages.RemovePage(page);
            page.Parent = null;
            if (owner != null)
            {
                foreach (LayoutControlItem ci in EnumerateControlItems(page))
                    if (ci.Control != null) owner.Controls.Remove(ci.Control);
                owner.Relayout();
            }
        }
    }
}
