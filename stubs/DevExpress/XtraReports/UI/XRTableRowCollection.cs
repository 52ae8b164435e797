// Stand-in for DevExpress XRTableRowCollection: the rows of a table, kept in the table's Controls.
using System.Collections;
using System.Collections.Generic;

namespace DevExpress.XtraReports.UI
{
    public class XRTableRowCollection : IEnumerable
    {
        private readonly XRTable myTable;

        public XRTableRowCollection(XRTable table)
        {
            myTable = table;
        }

        private List<XRTableRow> Items
        {
            get
            {
                List<XRTableRow> rows = new List<XRTableRow>();
                foreach (XRControl c in myTable.Controls)
                    if (c is XRTableRow) rows.Add((XRTableRow)c);
                return rows;
            }
        }

        public int Count { get { return Items.Count; } }
        public XRTableRow this[int index] { get { return Items[index]; } }

        public int Add(XRTableRow row) { myTable.Controls.Add(row); return Count - 1; }

        public void AddRange(XRTableRow[] rows)
        {
            foreach (XRTableRow r in rows) Add(r);
        }

        public void Remove(XRTableRow row) { myTable.Controls.Remove(row); }

        public IEnumerator GetEnumerator() { return Items.GetEnumerator(); }
    }
}
