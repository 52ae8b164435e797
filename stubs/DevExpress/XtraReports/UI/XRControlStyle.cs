// Stand-in for DevExpress XRControlStyle: a named font and colours controls print with (StyleName).
using System.Drawing;

namespace DevExpress.XtraReports.UI
{
    public class XRControlStyle
    {
        public string Name { get; set; }
        public Font Font { get; set; }
        public Color ForeColor { get; set; }
        public Color BackColor { get; set; }
    }
}
