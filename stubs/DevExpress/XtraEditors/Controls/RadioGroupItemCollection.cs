// Stand-in for DevExpress RadioGroupItemCollection: the options of a radio group; owners listen to CollectionChanged.
using System;
using System.Collections;

namespace DevExpress.XtraEditors.Controls
{
    public class RadioGroupItemCollection : CollectionBase
    {
        public event EventHandler CollectionChanged;

        public RadioGroupItem this[int index]
        {
            get { return (RadioGroupItem)List[index]; }
            set { List[index] = value; }
        }

        public int Add(RadioGroupItem item)
        {
            return List.Add(item);
        }

        public void AddRange(RadioGroupItem[] items)
        {
            foreach (RadioGroupItem item in items) List.Add(item);
        }

        /// <summary>Index of the item standing for value (by Equals, or by text for differently typed values), or -1.</summary>
        public int GetItemIndexByValue(object value)
        {
            for (int i = 0; i < List.Count; i++)
            {
                object v = this[i].Value;
                if (Equals(v, value)) return i;
                if (v != null && value != null && !(value is DBNull) && Convert.ToString(v) == Convert.ToString(value)) return i;
            }
            return -1;
        }

        /// <summary>Adds one item per value of the enum, in declaration order, described by its name.</summary>
        public void AddEnum(Type enumType)
        {
            foreach (object value in Enum.GetValues(enumType)) List.Add(new RadioGroupItem(value, value.ToString()));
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
