// Stand-in for DevExpress CustomDrawNodeCellEventArgs: a tree list cell about to be painted; handlers may change its Appearance or CellText, Handled skips the default painting.
using System;
using DevExpress.Utils;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;

namespace DevExpress.XtraTreeList
{
    public class CustomDrawNodeCellEventArgs : EventArgs
    {
        public CustomDrawNodeCellEventArgs(TreeListNode node, TreeListColumn column, AppearanceObject appearance, object cellValue, string cellText)
        {
            Node = node;
            Column = column;
            Appearance = appearance;
            CellValue = cellValue;
            CellText = cellText;
        }

        public TreeListNode Node { get; private set; }
        public TreeListColumn Column { get; private set; }
        public AppearanceObject Appearance { get; private set; }
        public object CellValue { get; private set; }
        public string CellText { get; set; }
        public bool Handled { get; set; }
    }
}
