// Stand-in for DevExpress BarSubItem: a menu item opening a submenu of links.
namespace DevExpress.XtraBars
{
    public class BarSubItem : BarItem
    {
        private readonly BarItemLinkCollection myItemLinks;
        private readonly LinksInfo myLinksPersistInfo;

        public BarSubItem()
        {
            myItemLinks = new BarItemLinkCollection(this);
            myLinksPersistInfo = new LinksInfo(myItemLinks);
        }

        public BarItemLinkCollection ItemLinks { get { return myItemLinks; } }
        public LinksInfo LinksPersistInfo { get { return myLinksPersistInfo; } }

        public BarItemLink AddItem(BarItem item)
        {
            return myItemLinks.Add(item);
        }

        /// <summary>Takes the link off the submenu.</summary>
        public void RemoveLink(BarItemLink link)
        {
            myItemLinks.Remove(link);
        }

        /// <summary>Raised before the submenu opens so handlers can set its items up.</summary>
        public event System.EventHandler Popup;

        protected virtual void OnPopup()
        {
            if (Popup != null) Popup(this, System.EventArgs.Empty);
        }
    }
}
