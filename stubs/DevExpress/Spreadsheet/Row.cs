// Stand-in for DevExpress Spreadsheet Row: a sheet row's height (points).
namespace DevExpress.Spreadsheet
{
    public class Row
    {
        private readonly Worksheet mySheet;
        private readonly int myIndex;

        internal Row(Worksheet sheet, int index) { mySheet = sheet; myIndex = index; }

        public double Height
        {
            get { double h; return mySheet.RowHeights.TryGetValue(myIndex, out h) ? h : 0; }
            set { mySheet.RowHeights[myIndex] = value; }
        }
    }
}
