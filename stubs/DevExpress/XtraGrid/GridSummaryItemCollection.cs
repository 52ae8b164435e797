// Stand-in for DevExpress GridSummaryItemCollection: summary items of a view or column.
using System.Collections;
using DevExpress.XtraGrid.Views.Grid;

namespace DevExpress.XtraGrid
{
    public class GridSummaryItemCollection : CollectionBase
    {
        private GridView myView;

        public GridSummaryItemCollection() { }

        public GridSummaryItemCollection(GridView view)
        {
            myView = view;
        }

        public GridView View
        {
            get { return myView; }
            internal set
            {
                myView = value;
                foreach (GridSummaryItem item in List) item.View = value;
            }
        }

        public GridSummaryItem this[int index]
        {
            get { return (GridSummaryItem)List[index]; }
        }

        public int Add(GridSummaryItem item)
        {
            return List.Add(item);
        }

        public void AddRange(GridSummaryItem[] items)
        {
            foreach (GridSummaryItem item in items) Add(item);
        }

        public void Remove(GridSummaryItem item)
        {
            List.Remove(item);
        }

        public bool Contains(GridSummaryItem item)
        {
            return List.Contains(item);
        }

        public int IndexOf(GridSummaryItem item)
        {
            return List.IndexOf(item);
        }

        protected override void OnInsertComplete(int index, object value)
        {
            ((GridSummaryItem)value).View = myView;
            if (myView != null) myView.Invalidate();
        }

        protected override void OnRemoveComplete(int index, object value)
        {
            ((GridSummaryItem)value).View = null;
            if (myView != null) myView.Invalidate();
        }

        protected override void OnClearComplete()
        {
            if (myView != null) myView.Invalidate();
        }
    }
}
