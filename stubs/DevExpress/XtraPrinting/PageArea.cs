// Stand-in for DevExpress PageArea: the left/center/right texts, font and alignment of a page header or footer.
using System.Collections.Specialized;
using System.Drawing;

namespace DevExpress.XtraPrinting
{
    public class PageArea
    {
        private readonly StringCollection myContent = new StringCollection();

        public PageArea() { }

        public PageArea(string[] content, Font font, BrickAlignment lineAlignment)
        {
            if (content != null) myContent.AddRange(content);
            Font = font;
            LineAlignment = lineAlignment;
        }

        /// <summary>Up to three texts: left, center and right.</summary>
        public StringCollection Content { get { return myContent; } }
        public Font Font { get; set; }
        public BrickAlignment LineAlignment { get; set; }
    }
}
