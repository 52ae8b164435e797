// Stand-in for DevExpress CustomDrawEmptyAreaEventArgs: the empty area of a tree list about to be painted; Handled skips the default painting.
using System;
using System.Drawing;

namespace DevExpress.XtraTreeList
{
    public class CustomDrawEmptyAreaEventArgs : EventArgs
    {
        public CustomDrawEmptyAreaEventArgs(Graphics graphics, Rectangle bounds)
        {
            Graphics = graphics;
            Bounds = bounds;
        }

        public Graphics Graphics { get; private set; }
        public Rectangle Bounds { get; private set; }
        public bool Handled { get; set; }
    }
}
