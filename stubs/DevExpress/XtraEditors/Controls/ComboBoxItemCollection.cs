// Stand-in for DevExpress ComboBoxItemCollection: the list items of a combo-box editor; owners listen to CollectionChanged.
using System;
using System.Collections;

namespace DevExpress.XtraEditors.Controls
{
    public class ComboBoxItemCollection : CollectionBase
    {
        private int myUpdateCount;

        public event EventHandler CollectionChanged;

        public object this[int index]
        {
            get { return List[index]; }
            set { List[index] = value; }
        }

        public int Add(object item)
        {
            return List.Add(item);
        }

        public void AddRange(object[] items)
        {
            BeginUpdate();
            try
            {
                foreach (object o in items) List.Add(o);
            }
            finally
            {
                EndUpdate();
            }
        }

        public void Insert(int index, object item)
        {
            List.Insert(index, item);
        }

        public void Remove(object item)
        {
            List.Remove(item);
        }

        public bool Contains(object item)
        {
            return List.Contains(item);
        }

        public int IndexOf(object item)
        {
            return List.IndexOf(item);
        }

        public void BeginUpdate()
        {
            myUpdateCount++;
        }

        public void EndUpdate()
        {
            if (myUpdateCount > 0 && --myUpdateCount == 0) OnChanged();
        }

        protected override void OnClearComplete() { OnChanged(); }
        protected override void OnInsertComplete(int index, object value) { OnChanged(); }
        protected override void OnRemoveComplete(int index, object value) { OnChanged(); }
        protected override void OnSetComplete(int index, object oldValue, object newValue) { OnChanged(); }

        private void OnChanged()
        {
            if (myUpdateCount == 0 && CollectionChanged != null) CollectionChanged(this, EventArgs.Empty);
        }
    
        /// <summary>Replaces the items with those of another collection.</summary>
        public void Assign(ComboBoxItemCollection source)
        {
            BeginUpdate();
            try
            {
                Clear();
                if (source != null)
                    foreach (object item in source)
                        Add(item);
            }
            finally
            {
                EndUpdate();
            }
        }
    }
}
