// Stand-in for DevExpress PageFooterArea: the footer texts printed at the bottom of every page.
using System.Drawing;

namespace DevExpress.XtraPrinting
{
    public class PageFooterArea : PageArea
    {
        public PageFooterArea() { }
        public PageFooterArea(string[] content, Font font, BrickAlignment lineAlignment) : base(content, font, lineAlignment) { }
    }
}
