// Stand-in for DevExpress BarListItem: a menu section listing Strings; GetItemData lets handlers refill it before it shows.
using System;
using System.Collections.Specialized;

namespace DevExpress.XtraBars
{
    public class BarListItem : BarItem
    {
        private readonly StringCollection myStrings = new StringCollection();
        private int myUpdateCount;

        public event ListItemClickEventHandler ListItemClick;
        public event EventHandler GetItemData;

        public StringCollection Strings { get { return myStrings; } }

        public int ItemIndex { get; set; } = -1;

        public bool IsUpdating { get { return myUpdateCount > 0; } }

        public void BeginUpdate() { myUpdateCount++; }

        public void EndUpdate()
        {
            if (myUpdateCount > 0) myUpdateCount--;
        }

        /// <summary>Raises GetItemData so handlers fill Strings; called before the list is shown.</summary>
        public void RefreshItemData()
        {
            if (GetItemData != null) GetItemData(this, EventArgs.Empty);
        }

        /// <summary>Chooses the string at index, as clicking it in the menu would.</summary>
        public void PerformListItemClick(int index)
        {
            if (!Enabled || index < 0 || index >= myStrings.Count) return;
            ItemIndex = index;
            if (ListItemClick != null) ListItemClick(this, new ListItemClickEventArgs(index));
        }
    }
}
