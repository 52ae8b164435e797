// Stand-in for DevExpress QueryShowPopupMenuEventArgs: a context menu a BarManager is about to show for a control; Cancel stops it.
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.XtraBars
{
    public class QueryShowPopupMenuEventArgs : CancelEventArgs
    {
        public QueryShowPopupMenuEventArgs(PopupMenu menu, Control control, Point position)
        {
            Menu = menu;
            Control = control;
            Position = position;
        }

        public PopupMenu Menu { get; private set; }
        /// <summary>The control the menu belongs to.</summary>
        public Control Control { get; private set; }
        /// <summary>Screen point where the menu will show.</summary>
        public Point Position { get; private set; }
    }
}
