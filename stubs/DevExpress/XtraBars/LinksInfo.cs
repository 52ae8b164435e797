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
            myTarget.Add(info.Item, info.BeginGroup);
            return List.Add(info);
        }

        public void AddRange(LinkPersistInfo[] infos)
        {
            foreach (LinkPersistInfo info in infos) Add(info);
        }
    }
}
