// Stand-in for DevExpress Spreadsheet WorksheetCollection: a workbook's sheets (a new workbook has
// one, "Sheet1").
using System.Collections.Generic;

namespace DevExpress.Spreadsheet
{
    public class WorksheetCollection
    {
        private readonly List<Worksheet> mySheets = new List<Worksheet>();

        public WorksheetCollection() { mySheets.Add(new Worksheet("Sheet1")); }

        public Worksheet this[int index] { get { return mySheets[index]; } }
        public int Count { get { return mySheets.Count; } }
    }
}
