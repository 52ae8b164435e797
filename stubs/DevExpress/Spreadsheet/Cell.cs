// Stand-in for DevExpress Spreadsheet Cell: a range of one cell.
namespace DevExpress.Spreadsheet
{
    public class Cell : Range
    {
        internal Cell(Worksheet sheet, int rowIndex, int columnIndex)
            : base(sheet, rowIndex, columnIndex, rowIndex, columnIndex)
        {
        }

        public int RowIndex { get { return TopRowIndex; } }
        public int ColumnIndex { get { return LeftColumnIndex; } }
    }
}
