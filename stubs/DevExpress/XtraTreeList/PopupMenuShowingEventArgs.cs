// Stand-in for DevExpress TreeList PopupMenuShowingEventArgs: the menu a tree list is about to show; handlers add items or set Allow to false.
using System;
using System.Drawing;
using DevExpress.XtraTreeList.Menu;

namespace DevExpress.XtraTreeList
{
    public class PopupMenuShowingEventArgs : EventArgs
    {
        public PopupMenuShowingEventArgs(TreeListMenu menu, Point point)
        {
            Menu = menu;
            Point = point;
            Allow = true;
        }

        public TreeListMenu Menu { get; private set; }
        /// <summary>Where the menu shows, in tree list client coordinates.</summary>
        public Point Point { get; private set; }
        public bool Allow { get; set; }
    }
}
