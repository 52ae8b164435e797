// Stand-in for DevExpress XtraLayout PopupMenuShowingEventArgs: the context menu a LayoutControl is about to show; handlers add items or set Allow=false.
using System;
using System.Drawing;
using DevExpress.Utils.Menu;

namespace DevExpress.XtraLayout
{
    public class PopupMenuShowingEventArgs : EventArgs
    {
        public PopupMenuShowingEventArgs(DXPopupMenu menu, Point point, BaseLayoutItem item)
        {
            Menu = menu;
            Point = point;
            Item = item;
            Allow = true;
        }

        public DXPopupMenu Menu { get; private set; }
        public Point Point { get; private set; }
        /// <summary>The layout item under the mouse, or null.</summary>
        public BaseLayoutItem Item { get; private set; }
        public bool Allow { get; set; }
    }
}
