// Stand-in for DevExpress Spreadsheet CellCollection: a sheet's cells by reference ("B3").
namespace DevExpress.Spreadsheet
{
    public class CellCollection
    {
        private readonly Worksheet mySheet;

        internal CellCollection(Worksheet sheet) { mySheet = sheet; }

        public Cell this[string reference]
        {
            get
            {
                Range r = mySheet.Range[reference];
                return new Cell(mySheet, r.TopRowIndex, r.LeftColumnIndex);
            }
        }

        public Cell this[int rowIndex, int columnIndex] { get { return new Cell(mySheet, rowIndex, columnIndex); } }
    }
}
