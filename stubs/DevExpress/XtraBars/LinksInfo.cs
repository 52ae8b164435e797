// Stand-in for DevExpress LinksInfo: designer link records of a bar or submenu; each record added becomes a link in its ItemLinks.
using System.Collections;

namespace DevExpress.XtraBars
{
    public class LinksInfo : CollectionBase
    {
        private readonly BarItemLinkCollection myTarget;

        public LinksInfo(BarItemLinkCollection target)
        {
            myTarget = target;
        }

        public LinkPersistInfo this[int index]
        {
            get { return (LinkPersistInfo)List[index]; }
        }

        public int Add(LinkPersistInfo info)
        {
            info.Link = myTarget.Add(info.Item, info.BeginGroup);
            return List.Add(info);
        }

        /// <summary>Puts a record (its link already made) at index, keeping records in link order.</summary>
        internal void Insert(int index, LinkPersistInfo info)
        {
            List.Insert(index, info);
        }

        /// <summary>Drops the record of a link that was removed.</summary>
        internal void RemoveLink(BarItemLink link)
        {
            for (int i = List.Count - 1; i >= 0; i--)
                if (this[i].Link == link) List.RemoveAt(i);
        }

        public void AddRange(LinkPersistInfo[] infos)
        {
            foreach (LinkPersistInfo info in infos) Add(info);
        }
    }
}
