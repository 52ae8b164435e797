// Stand-in for DevExpress Spreadsheet Range: a block of cells of one sheet. Setting a value,
// formula, format, font or alignment sets it on every cell; range[i] is the i-th cell counted
// along the rows.
using System;

namespace DevExpress.Spreadsheet
{
    public class Range
    {
        internal Range(Worksheet sheet, int top, int left, int bottom, int right)
        {
            Worksheet = sheet;
            TopRowIndex = top;
            LeftColumnIndex = left;
            BottomRowIndex = bottom;
            RightColumnIndex = right;
        }

        public Worksheet Worksheet { get; private set; }
        public int TopRowIndex { get; private set; }
        public int LeftColumnIndex { get; private set; }
        public int BottomRowIndex { get; private set; }
        public int RightColumnIndex { get; private set; }
        public int RowCount { get { return BottomRowIndex - TopRowIndex + 1; } }
        public int ColumnCount { get { return RightColumnIndex - LeftColumnIndex + 1; } }

        public Cell this[int index]
        {
            get
            {
                if (index < 0 || index >= RowCount * ColumnCount)
                    throw new ArgumentOutOfRangeException("index");
                return new Cell(Worksheet, TopRowIndex + index / ColumnCount, LeftColumnIndex + index % ColumnCount);
            }
        }

        public object Value
        {
            get { return First.Value; }
            set { ForEach(c => { c.Value = value; c.Formula = null; }); }
        }

        public string Formula
        {
            get { return First.Formula; }
            set { ForEach(c => { c.Formula = value; c.Value = null; }); }
        }

        public string NumberFormat
        {
            get { return First.NumberFormat; }
            set { ForEach(c => c.NumberFormat = value); }
        }

        public double ColumnWidthInCharacters
        {
            // A column that was never set gives 0 here, not the default width that DevExpress
            // reports.
            get { double w; return Worksheet.ColumnWidths.TryGetValue(LeftColumnIndex, out w) ? w : 0; }
            set
            {
                for (int c = LeftColumnIndex; c <= RightColumnIndex; c++)
                    Worksheet.ColumnWidths[c] = value;
            }
        }

        public Alignment Alignment { get { return new Alignment(this); } }
        public Borders Borders { get { return new Borders(this); } }

        public Font Font
        {
            get
            {
                // Only Bold reaches the cells here. Name and Size set on this font are dropped,
                // and the font starts as Calibri 11 rather than the cells' own font, unlike
                // DevExpress, which applies and reads the range's real font.
                Font font = new Font(f => ForEach(c => c.Bold = f.Bold));
                return font;
            }
        }

        public string GetReferenceA1()
        {
            string first = RangeProvider.ColumnHeading(LeftColumnIndex) + (TopRowIndex + 1);
            if (RowCount == 1 && ColumnCount == 1)
                return first;
            return first + ":" + RangeProvider.ColumnHeading(RightColumnIndex) + (BottomRowIndex + 1);
        }

        internal CellData First { get { return Worksheet.Data(TopRowIndex, LeftColumnIndex); } }

        internal void ForEach(Action<CellData> action)
        {
            for (int r = TopRowIndex; r <= BottomRowIndex; r++)
                for (int c = LeftColumnIndex; c <= RightColumnIndex; c++)
                    action(Worksheet.Data(r, c));
        }
    }
}
