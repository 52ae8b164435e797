// Stand-in for DevExpress XRTableCellCollection: the cells of a table row, kept in the row's Controls.
using System.Collections;
using System.Collections.Generic;

namespace DevExpress.XtraReports.UI
{
    public class XRTableCellCollection : IEnumerable
    {
        private readonly XRTableRow myRow;

        public XRTableCellCollection(XRTableRow row)
        {
            myRow = row;
        }

        private List<XRTableCell> Items
        {
            get
            {
                List<XRTableCell> cells = new List<XRTableCell>();
                foreach (XRControl c in myRow.Controls)
                    if (c is XRTableCell) cells.Add((XRTableCell)c);
                return cells;
            }
        }

        public int Count { get { return Items.Count; } }
        public XRTableCell this[int index] { get { return Items[index]; } }

        public int Add(XRTableCell cell) { myRow.Controls.Add(cell); return Count - 1; }

        public void AddRange(XRTableCell[] cells)
        {
            foreach (XRTableCell c in cells) Add(c);
        }

        public void Remove(XRTableCell cell) { myRow.Controls.Remove(cell); }

        public IEnumerator GetEnumerator() { return Items.GetEnumerator(); }
    }
}
