// Stand-in for DevExpress BarItemLink: one placement of a BarItem on a bar, submenu or popup menu.
namespace DevExpress.XtraBars
{
    public class BarItemLink
    {
        public BarItemLink(BarItem item, bool beginGroup, object owner)
        {
            Item = item;
            BeginGroup = beginGroup;
            Owner = owner;
        }

        public BarItem Item { get; private set; }
        public bool BeginGroup { get; set; }
        /// <summary>The bar, submenu or popup menu holding this link.</summary>
        public object Owner { get; private set; }
        /// <summary>The bar holding this link; null on a submenu or popup menu.</summary>
        public Bar Bar { get { return Owner as Bar; } }

        public BarManager Manager
        {
            get { return Item == null ? null : Item.Manager; }
        }

        public string Caption
        {
            get { return Item == null ? string.Empty : Item.Caption; }
        }

        public bool Visible
        {
            get { return Item != null && Item.Visibility != BarItemVisibility.Never && Item.Visibility != BarItemVisibility.OnlyInCustomizing; }
        }
    }
}
