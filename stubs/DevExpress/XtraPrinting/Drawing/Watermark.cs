// Stand-in for DevExpress Watermark: a text drawn across every page of a document (previewed, printed and put in PDF exports).
using System.Drawing;

namespace DevExpress.XtraPrinting.Drawing
{
    public class Watermark
    {
        public Watermark()
        {
            Text = string.Empty;
            ForeColor = Color.LightGray;
            Font = new Font("Tahoma", 48f, FontStyle.Bold);
        }

        public string Text { get; set; }
        public Color ForeColor { get; set; }
        public Font Font { get; set; }
        /// <summary>True: drawn before (under) the page's bricks.</summary>
        public bool ShowBehind { get; set; }
    }
}
