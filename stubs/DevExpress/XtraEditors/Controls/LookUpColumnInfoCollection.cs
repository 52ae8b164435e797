// Stand-in for DevExpress LookUpColumnInfoCollection: the drop-down columns of a LookUpEdit.
using System;
using System.Collections;

namespace DevExpress.XtraEditors.Controls
{
    public class LookUpColumnInfoCollection : CollectionBase
    {
        public event EventHandler CollectionChanged;

        public LookUpColumnInfo this[int index]
        {
            get { return (LookUpColumnInfo)List[index]; }
        }

        /// <summary>The column bound to a field, or null.</summary>
        public LookUpColumnInfo this[string fieldName]
        {
            get
            {
                foreach (LookUpColumnInfo c in List)
                    if (string.Equals(c.FieldName, fieldName, StringComparison.OrdinalIgnoreCase)) return c;
                return null;
            }
        }

        public int Add(LookUpColumnInfo column)
        {
            return List.Add(column);
        }

        public void AddRange(LookUpColumnInfo[] columns)
        {
            foreach (LookUpColumnInfo c in columns) List.Add(c);
        }

        public void Insert(int index, LookUpColumnInfo column)
        {
            List.Insert(index, column);
        }

        public void Remove(LookUpColumnInfo column)
        {
            List.Remove(column);
        }

        public int IndexOf(LookUpColumnInfo column)
        {
            return List.IndexOf(column);
        }

        public bool Contains(LookUpColumnInfo column)
        {
            return List.Contains(column);
        }

        public int VisibleCount
        {
            get
            {
                int n = 0;
                foreach (LookUpColumnInfo c in List) if (c.Visible) n++;
                return n;
            }
        }

        protected override void OnInsertComplete(int index, object value)
        {
            ((LookUpColumnInfo)value).Collection = this;
            OnChanged();
        }

        protected override void OnRemoveComplete(int index, object value)
        {
            ((LookUpColumnInfo)value).Collection = null;
            OnChanged();
        }

        protected override void OnClearComplete()
        {
            OnChanged();
        }

        private void OnChanged()
        {
            if (CollectionChanged != null) CollectionChanged(this, EventArgs.Empty);
        }
    }
}
