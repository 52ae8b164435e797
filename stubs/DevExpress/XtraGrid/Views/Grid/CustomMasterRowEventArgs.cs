// Stand-in for DevExpress CustomMasterRowEventArgs: the master row handle and relation index of a row expanded or collapsed.
using System;

namespace DevExpress.XtraGrid.Views.Grid
{
    public class CustomMasterRowEventArgs : EventArgs
    {
        public CustomMasterRowEventArgs(int rowHandle, int relationIndex)
        {
            RowHandle = rowHandle;
            RelationIndex = relationIndex;
        }

        public int RowHandle { get; private set; }
        public int RelationIndex { get; private set; }
    }
}
