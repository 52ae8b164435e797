// Stand-in for DevExpress Brick: one element placed on a document page, at a rectangle in hundredths of an inch from the page's top left.
using System.Drawing;

namespace DevExpress.XtraPrinting
{
    public class Brick
    {
        public RectangleF Rect { get; set; }

        /// <summary>A value kept with the brick; report controls put their Tag here.</summary>
        public object Value { get; set; }
    }
}
