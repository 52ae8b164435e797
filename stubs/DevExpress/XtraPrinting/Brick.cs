// Stand-in for DevExpress Brick: one element placed on a document page, at a rectangle in hundredths of an inch from the page's top left.
using System.Drawing;

namespace DevExpress.XtraPrinting
{
    public class Brick
    {
        public RectangleF Rect { get; set; }
    }
}
