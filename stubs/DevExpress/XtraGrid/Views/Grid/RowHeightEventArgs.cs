// Stand-in for DevExpress RowHeightEventArgs: the row handle and the height a CalcRowHeight handler may set.
using System;

namespace DevExpress.XtraGrid.Views.Grid
{
    public class RowHeightEventArgs : EventArgs
    {
        public RowHeightEventArgs(int rowHandle, int rowHeight)
        {
            RowHandle = rowHandle;
            RowHeight = rowHeight;
        }

        public int RowHandle { get; private set; }
        public int RowHeight { get; set; }
    }
}
