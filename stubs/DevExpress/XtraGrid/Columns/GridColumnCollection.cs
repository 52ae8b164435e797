// Stand-in for DevExpress GridColumnCollection: the columns of a view, looked up by index, field name or name.
using System.Collections;
using DevExpress.XtraGrid.Views.Base;

namespace DevExpress.XtraGrid.Columns
{
    /// <summary>
    /// Keeps a view's columns in a list and ties each one to that view. Inserting a column attaches
    /// it, places it at the VisibleIndex it asked for and applies any sort it was waiting to apply.
    /// Removing one drops its sort entry, hides it and detaches it, and clearing detaches every
    /// column and then lays the view out again.
    /// </summary>
    public class GridColumnCollection : CollectionBase
    {
        private readonly ColumnView myView;

        public GridColumnCollection(ColumnView view)
        {
            myView = view;
        }

        public ColumnView View { get { return myView; } }

        public GridColumn this[int index]
        {
            get { return (GridColumn)List[index]; }
        }

        /// <summary>The column bound to this field, or null.</summary>
        public GridColumn this[string fieldName]
        {
            get { return ColumnByFieldName(fieldName); }
        }

        protected virtual GridColumn CreateColumn()
        {
            return new GridColumn();
        }

        public int Add(GridColumn column)
        {
            return List.Add(column);
        }

        /// <summary>Creates, adds and returns a hidden column bound to a field.</summary>
        public GridColumn AddField(string fieldName)
        {
            GridColumn c = CreateColumn();
            c.FieldName = fieldName;
            c.Name = "col" + fieldName;
            Add(c);
            return c;
        }

        /// <summary>Creates, adds and returns a visible column bound to a field.</summary>
        public GridColumn AddVisible(string fieldName, string caption)
        {
            GridColumn c = AddField(fieldName);
            c.Caption = caption;
            c.Visible = true;
            return c;
        }

        public void AddRange(GridColumn[] columns)
        {
            foreach (GridColumn c in columns) Add(c);
        }

        public void Insert(int index, GridColumn column)
        {
            List.Insert(index, column);
        }

        public void Remove(GridColumn column)
        {
            List.Remove(column);
        }

        public bool Contains(GridColumn column)
        {
            return List.Contains(column);
        }

        public int IndexOf(GridColumn column)
        {
            return List.IndexOf(column);
        }

        public GridColumn ColumnByFieldName(string fieldName)
        {
            foreach (GridColumn c in List)
                if (string.Equals(c.FieldName, fieldName, System.StringComparison.OrdinalIgnoreCase)) return c;
            return null;
        }

        public GridColumn ColumnByName(string name)
        {
            foreach (GridColumn c in List)
                if (c.Name == name) return c;
            return null;
        }

        protected override void OnInsertComplete(int index, object value)
        {
            GridColumn c = (GridColumn)value;
            // The index is read before it is reset to -1, so the view can place the column where
            // it asked to be.
            int requested = c.VisibleIndex;
            c.View = myView;
            c.SetVisibleIndexCore(-1);
            if (requested >= 0) myView.SetColumnVisibleIndex(c, requested);
            c.ApplyPendingSort();
        }

        protected override void OnRemoveComplete(int index, object value)
        {
            GridColumn c = (GridColumn)value;
            myView.SortInfo.Remove(c);
            if (c.Visible) myView.SetColumnVisibleIndex(c, -1);
            c.View = null;
        }

        protected override void OnClear()
        {
            foreach (GridColumn c in List)
            {
                c.SetVisibleIndexCore(-1);
                c.View = null;
            }
        }

        protected override void OnClearComplete()
        {
            myView.LayoutChanged();
        }
    }
}
