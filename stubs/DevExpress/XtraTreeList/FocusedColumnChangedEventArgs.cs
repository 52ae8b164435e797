// Stand-in for DevExpress XtraTreeList FocusedColumnChangedEventArgs: the tree list column that lost and the column that got the focus (either may be null).
using System;
using DevExpress.XtraTreeList.Columns;

namespace DevExpress.XtraTreeList
{
    public class FocusedColumnChangedEventArgs : EventArgs
    {
        public FocusedColumnChangedEventArgs(TreeListColumn oldColumn, TreeListColumn column)
        {
            OldColumn = oldColumn;
            Column = column;
        }

        public TreeListColumn OldColumn { get; private set; }
        public TreeListColumn Column { get; private set; }
    }
}
