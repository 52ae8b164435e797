// Stand-in for DevExpress ListItemClickEventArgs: index of the clicked string of a BarListItem.
using System;

namespace DevExpress.XtraBars
{
    public class ListItemClickEventArgs : EventArgs
    {
        public ListItemClickEventArgs(int index)
        {
            Index = index;
        }

        public int Index { get; private set; }
    }
}
