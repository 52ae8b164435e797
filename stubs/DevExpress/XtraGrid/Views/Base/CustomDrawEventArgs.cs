// Stand-in for DevExpress CustomDrawEventArgs: lets a handler paint a view element itself (bounds, appearance, graphics); Handled skips the default painting.
using System;
using System.Drawing;
using DevExpress.Utils;

namespace DevExpress.XtraGrid.Views.Base
{
    public class CustomDrawEventArgs : EventArgs
    {
        private readonly Graphics myGraphics;

        public CustomDrawEventArgs(Graphics graphics, Rectangle bounds, AppearanceObject appearance)
        {
            myGraphics = graphics;
            Bounds = bounds;
            Appearance = appearance ?? new AppearanceObject();
        }

        public Graphics Graphics { get { return myGraphics; } }
        public Rectangle Bounds { get; private set; }
        public AppearanceObject Appearance { get; private set; }
        /// <summary>Set by a handler that painted the element; the view then skips its own painting.</summary>
        public bool Handled { get; set; }

        private DevExpress.Utils.Drawing.GraphicsCache myCache;
        /// <summary>A GraphicsCache over Graphics, made on first use.</summary>
        public DevExpress.Utils.Drawing.GraphicsCache Cache
        {
            get { return myCache ?? (myCache = new DevExpress.Utils.Drawing.GraphicsCache(myGraphics)); }
        }
    }
}
