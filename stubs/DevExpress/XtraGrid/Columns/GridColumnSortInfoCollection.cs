// Stand-in for DevExpress GridColumnSortInfoCollection: the sorted (and grouped) columns of a view in order; it is kept in step with the columns' SortOrder/SortIndex.
using System.Collections;
using DevExpress.Data;
using DevExpress.XtraGrid.Views.Base;

namespace DevExpress.XtraGrid.Columns
{
    public class GridColumnSortInfoCollection : CollectionBase
    {
        private readonly ColumnView myView;

        public GridColumnSortInfoCollection(ColumnView view)
        {
            myView = view;
        }

        public GridColumnSortInfo this[int index]
        {
            get { return (GridColumnSortInfo)List[index]; }
        }

        /// <summary>The entry of a column, or null.</summary>
        public GridColumnSortInfo this[GridColumn column]
        {
            get
            {
                foreach (GridColumnSortInfo info in List) if (info.Column == column) return info;
                return null;
            }
        }

        public int Add(GridColumnSortInfo info)
        {
            GridColumnSortInfo old = this[info.Column];
            if (old != null) List.Remove(old);
            return List.Add(info);
        }

        public GridColumnSortInfo Add(GridColumn column, ColumnSortOrder sortOrder)
        {
            GridColumnSortInfo info = new GridColumnSortInfo(column, sortOrder);
            Add(info);
            return info;
        }

        public void AddRange(GridColumnSortInfo[] infos)
        {
            foreach (GridColumnSortInfo info in infos) Add(info);
        }

        /// <summary>Replaces the whole sort order with the given columns, in that order.</summary>
        public void ClearAndAddRange(GridColumnSortInfo[] infos)
        {
            Clear();
            AddRange(infos);
        }

        /// <summary>Removes every sorted column, so the view shows its rows unsorted.</summary>
        public void ClearSorting()
        {
            Clear();
        }

        internal void List_Insert(int index, GridColumnSortInfo info)
        {
            List.Insert(index, info);
        }

        public void Remove(GridColumn column)
        {
            GridColumnSortInfo info = this[column];
            if (info != null) List.Remove(info);
        }

        public int IndexOf(GridColumn column)
        {
            for (int i = 0; i < List.Count; i++) if (((GridColumnSortInfo)List[i]).Column == column) return i;
            return -1;
        }

        protected override void OnInsertComplete(int index, object value) { Changed(); }
        protected override void OnRemoveComplete(int index, object value) { Changed(); }
        protected override void OnClearComplete() { Changed(); }

        private void Changed()
        {
            if (myView != null) myView.OnSortInfoChanged();
        }
    }
}
