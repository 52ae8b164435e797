// Stand-in for DevExpress RepositoryItemMRUEdit: combo settings whose list keeps the most recently entered values first.
using DevExpress.XtraEditors.Controls;

namespace DevExpress.XtraEditors.Repository
{
    public class RepositoryItemMRUEdit : RepositoryItemComboBox
    {
        private int myMaxItemCount = 10;

        public event AddingMRUItemEventHandler AddingMRUItem;

        /// <summary>0 means no limit.</summary>
        public int MaxItemCount
        {
            get { return myMaxItemCount; }
            set { myMaxItemCount = value; }
        }

        /// <summary>
        /// Puts an entered value at the top of Items: an existing equal entry moves up, a new one is
        /// offered to AddingMRUItem first and dropped if a handler cancels.
        /// </summary>
        public virtual void AddMRUItem(object item)
        {
            string text = System.Convert.ToString(item);
            if (string.IsNullOrEmpty(text)) return;
            int index = FindItemIndex(text);
            if (index == 0) return;
            if (index > 0)
            {
                object existing = Items[index];
                Items.RemoveAt(index);
                Items.Insert(0, existing);
                return;
            }
            AddingMRUItemEventArgs e = new AddingMRUItemEventArgs(item);
            if (AddingMRUItem != null) AddingMRUItem(this, e);
            if (e.Cancel) return;
            Items.Insert(0, e.Item);
            while (myMaxItemCount > 0 && Items.Count > myMaxItemCount)
                Items.RemoveAt(Items.Count - 1);
        }
    }
}
