// Part of the DevExpress Spreadsheet stand-in (no DevExpress type): what one cell holds.
using System.Drawing;

namespace DevExpress.Spreadsheet
{
    internal class CellData
    {
        public object Value;
        public string Formula;
        public string NumberFormat;
        public bool Bold;
        public bool WrapText;
        public HorizontalAlignment Horizontal;
        public BorderLineStyle Border;
        public Color BorderColor;
    }
}
