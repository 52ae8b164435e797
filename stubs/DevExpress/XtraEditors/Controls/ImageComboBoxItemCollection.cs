// Stand-in for DevExpress ImageComboBoxItemCollection: the items of an image combo box, found by the value they stand for.
using System;
using System.Collections;

namespace DevExpress.XtraEditors.Controls
{
    public class ImageComboBoxItemCollection : CollectionBase
    {
        public event EventHandler CollectionChanged;

        public ImageComboBoxItem this[int index]
        {
            get { return (ImageComboBoxItem)List[index]; }
            set { List[index] = value; }
        }

        public int Add(ImageComboBoxItem item)
        {
            return List.Add(item);
        }

        public void AddRange(ImageComboBoxItem[] items)
        {
            foreach (ImageComboBoxItem item in items) List.Add(item);
        }

        /// <summary>The item whose Value equals value (by Equals, or by text for differently typed values), or null.</summary>
        public ImageComboBoxItem GetItem(object value)
        {
            foreach (ImageComboBoxItem item in List)
            {
                if (Equals(item.Value, value)) return item;
                if (item.Value != null && value != null && !(value is DBNull) && Convert.ToString(item.Value) == Convert.ToString(value)) return item;
            }
            return null;
        }

        protected override void OnClearComplete() { base.OnClearComplete(); Changed(); }
        protected override void OnInsertComplete(int index, object value) { base.OnInsertComplete(index, value); Changed(); }
        protected override void OnRemoveComplete(int index, object value) { base.OnRemoveComplete(index, value); Changed(); }
        protected override void OnSetComplete(int index, object oldValue, object newValue) { base.OnSetComplete(index, oldValue, newValue); Changed(); }

        private void Changed()
        {
            if (CollectionChanged != null) CollectionChanged(this, EventArgs.Empty);
        }
    }
}
