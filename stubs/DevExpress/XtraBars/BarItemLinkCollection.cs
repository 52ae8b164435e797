// Stand-in for DevExpress BarItemLinkCollection: the ordered links of a bar, submenu or popup menu.
using System.Collections;

namespace DevExpress.XtraBars
{
    public class BarItemLinkCollection : CollectionBase
    {
        private readonly object myOwner;

        public BarItemLinkCollection(object owner)
        {
            myOwner = owner;
        }

        public BarItemLink this[int index]
        {
            get { return (BarItemLink)List[index]; }
        }

        public BarItemLink Add(BarItem item)
        {
            return Add(item, false);
        }

        public BarItemLink Add(BarItem item, bool beginGroup)
        {
            BarItemLink link = new BarItemLink(item, beginGroup, myOwner);
            List.Add(link);
            return link;
        }

        public BarItemLink Insert(int index, BarItem item)
        {
            BarItemLink link = new BarItemLink(item, false, myOwner);
            List.Insert(index, link);
            return link;
        }

        public int IndexOf(BarItemLink link)
        {
            return List.IndexOf(link);
        }

        public void Remove(BarItemLink link)
        {
            List.Remove(link);
        }
    }
}
