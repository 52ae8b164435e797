// Stand-in for DevExpress Spreadsheet Borders: a range's outside border (kept on its cells).
using System.Drawing;

namespace DevExpress.Spreadsheet
{
    public class Borders
    {
        private readonly Range myRange;

        internal Borders(Range range) { myRange = range; }

        public void SetOutsideBorders(Color color, BorderLineStyle style)
        {
            myRange.ForEach(c =>
            {
                c.Border = style;
                c.BorderColor = color;
            });
        }
    }
}
