// Stand-in for DevExpress RowAllowEventArgs: a row about to be left; Allow = false keeps the focus on it.
using System;

namespace DevExpress.XtraGrid.Views.Base
{
    public class RowAllowEventArgs : EventArgs
    {
        public RowAllowEventArgs(int rowHandle, object row)
        {
            RowHandle = rowHandle;
            Row = row;
            Allow = true;
        }

        public int RowHandle { get; private set; }
        public object Row { get; private set; }
        public bool Allow { get; set; }
    }
}
