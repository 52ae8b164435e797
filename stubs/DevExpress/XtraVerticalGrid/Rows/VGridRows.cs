// Stand-in for DevExpress VGridRows: the top-level rows of a vertical grid or the child rows of a row.
using System.Collections;

namespace DevExpress.XtraVerticalGrid.Rows
{
    public class VGridRows : CollectionBase
    {
        private readonly BaseRow myParentRow;
        private VGridControl myGrid;

        public VGridRows(BaseRow parentRow)
        {
            myParentRow = parentRow;
        }

        public VGridRows(VGridControl grid)
        {
            myGrid = grid;
        }

        public BaseRow ParentRow { get { return myParentRow; } }

        public BaseRow this[int index]
        {
            get { return (BaseRow)List[index]; }
        }

        public BaseRow this[string name]
        {
            get
            {
                foreach (BaseRow r in List) if (r.Name == name) return r;
                return null;
            }
        }

        public int Add(BaseRow row)
        {
            return List.Add(row);
        }

        public void AddRange(BaseRow[] rows)
        {
            foreach (BaseRow r in rows) Add(r);
        }

        public void Remove(BaseRow row)
        {
            List.Remove(row);
        }

        public int IndexOf(BaseRow row)
        {
            return List.IndexOf(row);
        }

        protected override void OnInsertComplete(int index, object value)
        {
            BaseRow row = (BaseRow)value;
            row.ParentRow = myParentRow;
            row.Grid = myGrid ?? (myParentRow == null ? null : myParentRow.Grid);
        }
    }
}
