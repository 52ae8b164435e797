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

        public void Remove(BarItemLink link)
        {
            List.Remove(link);
        }
    }
}
