// Stand-in for DevExpress CheckedListBoxControl: a list with check boxes (System.Windows.Forms.CheckedListBox).
using System.Windows.Forms;

namespace DevExpress.XtraEditors
{
    public class CheckedListBoxControl : CheckedListBox, System.ComponentModel.ISupportInitialize
    {
        private int myChangingIndex = -1;
        private CheckState myChangingState;

        public void BeginInit() { }
        public void EndInit() { }

        public CheckedListBoxControl()
        {
            CheckOnClick = true;
        }

        /// <summary>The number of items in the list.</summary>
        public int ItemCount { get { return Items.Count; } }

        /// <summary>The item at the index.</summary>
        public object GetItem(int index)
        {
            return Items[index];
        }

        /// <summary>Raised once an item's check state has changed (the WinForms event comes before).</summary>
        public new event DevExpress.XtraEditors.Controls.ItemCheckEventHandler ItemCheck;

        protected override void OnItemCheck(System.Windows.Forms.ItemCheckEventArgs ice)
        {
            base.OnItemCheck(ice);
            if (ItemCheck == null) return;
            // The list box stores the new state after this call; handlers read it already.
            myChangingIndex = ice.Index;
            myChangingState = ice.NewValue;
            try { ItemCheck(this, new DevExpress.XtraEditors.Controls.ItemCheckEventArgs(ice.Index, ice.NewValue)); }
            finally { myChangingIndex = -1; }
        }

        public new CheckState GetItemCheckState(int index)
        {
            return index == myChangingIndex ? myChangingState : base.GetItemCheckState(index);
        }

        public new bool GetItemChecked(int index)
        {
            return GetItemCheckState(index) != CheckState.Unchecked;
        }

        /// <summary>The value of the item at index (a CheckedListBoxItem's Value, else the item itself).</summary>
        public object GetItemValue(int index)
        {
            DevExpress.XtraEditors.Controls.CheckedListBoxItem item = Items[index] as DevExpress.XtraEditors.Controls.CheckedListBoxItem;
            return item != null ? item.Value : Items[index];
        }

        /// <summary>Ascending or descending both keep the list sorted; None leaves the items in the order added.</summary>
        public SortOrder SortOrder
        {
            get { return Sorted ? SortOrder.Ascending : SortOrder.None; }
            set { Sorted = value != SortOrder.None; }
        }
    }
}
