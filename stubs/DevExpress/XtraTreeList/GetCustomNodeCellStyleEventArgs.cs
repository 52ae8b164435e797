// Stand-in for DevExpress GetCustomNodeCellStyleEventArgs: the appearance a tree list cell will be painted with; handlers change it per node and column.
using System;
using DevExpress.Utils;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;

namespace DevExpress.XtraTreeList
{
    public class GetCustomNodeCellStyleEventArgs : EventArgs
    {
        public GetCustomNodeCellStyleEventArgs(TreeListColumn column, TreeListNode node, AppearanceObject appearance)
        {
            Column = column;
            Node = node;
            Appearance = appearance;
        }

        public TreeListColumn Column { get; private set; }
        public TreeListNode Node { get; private set; }
        public AppearanceObject Appearance { get; private set; }
    }
}
