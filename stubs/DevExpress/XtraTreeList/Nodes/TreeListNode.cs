// Stand-in for DevExpress TreeListNode: a node of a TreeList holding one value per column and child nodes.
using System.Collections.Generic;
using DevExpress.XtraTreeList.Columns;

namespace DevExpress.XtraTreeList.Nodes
{
    public class TreeListNode
    {
        private readonly TreeListNodes myNodes;
        private readonly Dictionary<string, object> myValues = new Dictionary<string, object>();

        public TreeListNode(int id, TreeListNodes owner)
        {
            Id = id;
            Owner = owner;
            myNodes = new TreeListNodes(owner == null ? null : owner.TreeList, this);
            Visible = true;
        }

        public int Id { get; private set; }
        public TreeListNodes Owner { get; internal set; }
        public TreeListNodes Nodes { get { return myNodes; } }
        public TreeListNode ParentNode { get { return Owner == null ? null : Owner.ParentNode; } }
        public TreeList TreeList { get { return Owner == null ? null : Owner.TreeList; } }
        public bool Expanded { get; set; }
        public bool Visible { get; set; }
        public object Tag { get; set; }
        public bool HasChildren { get { return myNodes.Count > 0; } }

        public int Level
        {
            get { return ParentNode == null ? 0 : ParentNode.Level + 1; }
        }

        public object GetValue(string fieldName)
        {
            object v;
            return fieldName != null && myValues.TryGetValue(fieldName, out v) ? v : null;
        }

        public object GetValue(TreeListColumn column)
        {
            return column == null ? null : GetValue(column.FieldName);
        }

        public void SetValue(string fieldName, object value)
        {
            myValues[fieldName] = value;
        }

        public void SetValue(TreeListColumn column, object value)
        {
            if (column != null) SetValue(column.FieldName, value);
        }

        public object this[string fieldName]
        {
            get { return GetValue(fieldName); }
            set { SetValue(fieldName, value); }
        }

        public object this[TreeListColumn column]
        {
            get { return GetValue(column); }
            set { SetValue(column, value); }
        }
    }
}
