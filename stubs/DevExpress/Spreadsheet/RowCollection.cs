// Stand-in for DevExpress Spreadsheet RowCollection: a sheet's rows by their heading ("1", "2", ...).
namespace DevExpress.Spreadsheet
{
    public class RowCollection
    {
        private readonly Worksheet mySheet;

        internal RowCollection(Worksheet sheet) { mySheet = sheet; }

        public Row this[string heading] { get { return new Row(mySheet, int.Parse(heading) - 1); } }
        public Row this[int index] { get { return new Row(mySheet, index); } }
    }
}
