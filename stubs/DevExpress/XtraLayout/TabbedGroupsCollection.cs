// Stand-in for DevExpress TabbedGroupsCollection: the pages of a TabbedControlGroup.
using System.Collections;

namespace DevExpress.XtraLayout
{
    public class TabbedGroupsCollection : ReadOnlyCollectionBase
    {
        internal TabbedGroupsCollection(TabbedControlGroup owner)
        {
        }

        public LayoutControlGroup this[int index]
        {
            get { return (LayoutControlGroup)InnerList[index]; }
        }

        public int IndexOf(LayoutControlGroup page)
        {
            return InnerList.IndexOf(page);
        }

        internal void AddPage(LayoutControlGroup page) { InnerList.Add(page); }
        internal void RemovePage(LayoutControlGroup page) { InnerList.Remove(page); }
    }
}
