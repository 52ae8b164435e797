// Stand-in for DevExpress LinkPersistInfo: designer record of a link (item and group start) to place on a bar or submenu.
namespace DevExpress.XtraBars
{
    public class LinkPersistInfo
    {
        public LinkPersistInfo(BarItem item) : this(item, false) { }

        public LinkPersistInfo(BarItem item, bool beginGroup)
        {
            Item = item;
            BeginGroup = beginGroup;
        }

        public BarItem Item { get; private set; }
        public bool BeginGroup { get; private set; }

        /// <summary>A link whose caption (or other user-defined part) differs from its item's.</summary>
        public LinkPersistInfo(BarLinkUserDefines userDefines, BarItem item, string caption)
            : this(item, false)
        {
            UserDefines = userDefines;
            UserCaption = caption;
        }

        public LinkPersistInfo(BarLinkUserDefines userDefines, BarItem item, string caption, bool beginGroup,
            bool mostRecentlyUsed, bool visible, int width)
            : this(userDefines, item, caption, beginGroup, mostRecentlyUsed, visible, width, null, BarItemPaintStyle.Standard)
        {
        }

        public LinkPersistInfo(BarLinkUserDefines userDefines, BarItem item, string caption, bool beginGroup,
            bool mostRecentlyUsed, bool visible, int width, object glyph, BarItemPaintStyle paintStyle)
            : this(item, beginGroup)
        {
            UserDefines = userDefines;
            UserCaption = caption;
            Visible = visible;
            PaintStyle = paintStyle;
        }

        public BarLinkUserDefines UserDefines { get; private set; }
        public string UserCaption { get; private set; }
        public bool Visible { get; private set; } = true;
        public BarItemPaintStyle PaintStyle { get; private set; }
        /// <summary>The link made from this record once it is on a bar.</summary>
        public BarItemLink Link { get; internal set; }
    }
}
