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

        public BarItemLinkCollection ItemLinks { get { return myItemLinks; } }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public LinksInfo LinksPersistInfo { get { return myLinksPersistInfo; } }

        public OptionsBar OptionsBar { get { return myOptionsBar; } }

        public BarItemLink AddItem(BarItem item)
        {
            return myItemLinks.Add(item);
        }
    }
}
