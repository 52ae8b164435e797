// Stand-in for DevExpress Bar: a toolbar or main menu of a BarManager holding item links.
using System.ComponentModel;

namespace DevExpress.XtraBars
{
    public class Bar
    {
        private readonly BarItemLinkCollection myItemLinks;
        private readonly LinksInfo myLinksPersistInfo;
        private readonly OptionsBar myOptionsBar = new OptionsBar();

        public Bar()
        {
            myItemLinks = new BarItemLinkCollection(this);
            myLinksPersistInfo = new LinksInfo(myItemLinks);
            Visible = true;
            BarItemHorzIndent = -1;
        }

        public BarCanDockStyle CanDockStyle { get; set; } = BarCanDockStyle.All;

        public Bar(BarManager manager) : this()
        {
            if (manager != null) manager.Bars.Add(this);
        }

        public Bar(BarManager manager, string name) : this(manager)
        {
            BarName = name;
            Text = name;
        }

        public BarManager Manager { get; internal set; }
        public string BarName { get; set; }
        public string Text { get; set; }
        public bool Visible { get; set; }
        public int BarItemHorzIndent { get; set; }
        public int BarItemVertIndent { get; set; }
        public BarDockStyle DockStyle { get; set; }
        public int DockRow { get; set; }
        public int DockCol { get; set; }
        public System.Drawing.Point FloatLocation { get; set; }
        public int MergeOrder { get; set; }

        /// <summary>Adds links to the items of another bar that this bar lacks (as MDI bar merging does).</summary>
        public void Merge(Bar bar)
        {
            if (bar == null) return;
            foreach (BarItemLink link in bar.ItemLinks)
            {
                bool present = false;
                foreach (BarItemLink own in myItemLinks) if (own.Item == link.Item) { present = true; break; }
                if (!present) myItemLinks.Add(link.Item);
            }
        }

        /// <summary>
        /// Does nothing in this stub, so links added by Merge stay; DevExpress removes them.
        /// </summary>
        public void UnMerge() { }

        public BarItemLinkCollection ItemLinks { get { return myItemLinks; } }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public LinksInfo LinksPersistInfo { get { return myLinksPersistInfo; } }

        public OptionsBar OptionsBar { get { return myOptionsBar; } }

        public BarItemLink AddItem(BarItem item)
        {
            return myItemLinks.Add(item);
        }

        /// <summary>Places item in front of beforeLink (at the end when that link is not on this bar) and returns its link.</summary>
        public BarItemLink InsertItem(BarItemLink beforeLink, BarItem item)
        {
            int index = beforeLink == null ? -1 : myItemLinks.IndexOf(beforeLink);
            if (index < 0)
                return myLinksPersistInfo[myLinksPersistInfo.Add(new LinkPersistInfo(item))].Link;
            BarItemLink link = myItemLinks.Insert(index, item);
            int infoIndex = 0;
            while (infoIndex < myLinksPersistInfo.Count && myLinksPersistInfo[infoIndex].Link != beforeLink) infoIndex++;
            myLinksPersistInfo.Insert(infoIndex, new LinkPersistInfo(item) { Link = link });
            return link;
        }

        public void RemoveLink(BarItemLink link)
        {
            myItemLinks.Remove(link);
            myLinksPersistInfo.RemoveLink(link);
        }

        private readonly StateAppearances myBarAppearance = new StateAppearances();

        /// <summary>The bar's appearance in each state (kept, not painted).</summary>
        public StateAppearances BarAppearance { get { return myBarAppearance; } }
    }
}
