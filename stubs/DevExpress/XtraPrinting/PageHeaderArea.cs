// Stand-in for DevExpress PageHeaderArea: the header texts printed at the top of every page.
using System.Drawing;

namespace DevExpress.XtraPrinting
{
    public class PageHeaderArea : PageArea
    {
        public PageHeaderArea() { }
        public PageHeaderArea(string[] content, Font font, BrickAlignment lineAlignment) : base(content, font, lineAlignment) { }
    }
}
