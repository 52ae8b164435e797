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

        /// <summary>Expands this node and every node below it.</summary>
        public void ExpandAll()
        {
            Expanded = true;
            foreach (TreeListNode child in myNodes) child.ExpandAll();
        }
        public bool Visible { get; set; }
        public object Tag { get; set; }
        public bool HasChildren { get { return myNodes.Count > 0; } }

        public int Level
        {
            get { return ParentNode == null ? 0 : ParentNode.Level + 1; }
        }

        /// <summary>The data source row the node stands for (a DataRowView for tables); null for unbound nodes.</summary>
        internal object DataRecord { get; set; }

        public bool Selected
        {
            get { return TreeList != null && TreeList.Selection.Contains(this); }
            set
            {
                if (TreeList == null) return;
                if (value) TreeList.Selection.Add(this); else TreeList.Selection.Remove(this);
            }
        }

        public object GetValue(string fieldName)
        {
            if (fieldName == null) return null;
            if (DataRecord != null)
            {
                System.Data.DataRowView view = DataRecord as System.Data.DataRowView;
                if (view != null && view.Row.Table.Columns.Contains(fieldName))
                    return view.Row.RowState == System.Data.DataRowState.Deleted ? null : view[fieldName];
                System.ComponentModel.PropertyDescriptor pd = System.ComponentModel.TypeDescriptor.GetProperties(DataRecord).Find(fieldName, true);
                if (pd != null) return pd.GetValue(DataRecord);
            }
            object v;
            return myValues.TryGetValue(fieldName, out v) ? v : null;
        }

        public object GetValue(TreeListColumn column)
        {
            return column == null ? null : GetValue(column.FieldName);
        }

        /// <summary>The value in the tree list's column at that index.</summary>
        public object GetValue(int columnIndex)
        {
            return TreeList == null || columnIndex < 0 || columnIndex >= TreeList.Columns.Count ? null : GetValue(TreeList.Columns[columnIndex]);
        }

        public void SetValue(string fieldName, object value)
        {
            if (DataRecord != null)
            {
                System.Data.DataRowView view = DataRecord as System.Data.DataRowView;
                if (view != null && view.Row.Table.Columns.Contains(fieldName))
                {
                    view.Row[fieldName] = value ?? System.DBNull.Value;
                    return;
                }
                System.ComponentModel.PropertyDescriptor pd = System.ComponentModel.TypeDescriptor.GetProperties(DataRecord).Find(fieldName, true);
                if (pd != null && !pd.IsReadOnly) { pd.SetValue(DataRecord, value); return; }
            }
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

        /// <summary>The value in the tree list's column at that index.</summary>
        public object this[int columnIndex]
        {
            get { return TreeList == null ? null : GetValue(TreeList.Columns[columnIndex]); }
            set { if (TreeList != null) SetValue(TreeList.Columns[columnIndex], value); }
        }

        /// <summary>The cell's value as text (empty for null).</summary>
        public string GetDisplayText(TreeListColumn column)
        {
            // This stub uses plain ToString; DevExpress returns the text as formatted by the
            // column's display format and editor.
            object v = GetValue(column);
            return v == null || v is System.DBNull ? "" : v.ToString();
        }

        public string GetDisplayText(string fieldName)
        {
            object v = GetValue(fieldName);
            return v == null || v is System.DBNull ? "" : v.ToString();
        }

        public string GetDisplayText(int columnIndex)
        {
            return TreeList == null ? "" : GetDisplayText(TreeList.Columns[columnIndex]);
        }

        /// <summary>The next node shown (children of expanded nodes first, hidden nodes skipped), or null at the end.</summary>
        public TreeListNode NextVisibleNode
        {
            get
            {
                System.Collections.Generic.List<TreeListNode> list = VisibleNodes();
                int i = list.IndexOf(this);
                return i < 0 || i + 1 >= list.Count ? null : list[i + 1];
            }
        }

        /// <summary>The node shown just before this one, or null at the top.</summary>
        public TreeListNode PrevVisibleNode
        {
            get
            {
                System.Collections.Generic.List<TreeListNode> list = VisibleNodes();
                int i = list.IndexOf(this);
                return i <= 0 ? null : list[i - 1];
            }
        }

        private System.Collections.Generic.List<TreeListNode> VisibleNodes()
        {
            System.Collections.Generic.List<TreeListNode> list = new System.Collections.Generic.List<TreeListNode>();
            if (TreeList != null) AddVisible(TreeList.Nodes, list);
            return list;
        }

        private static void AddVisible(TreeListNodes nodes, System.Collections.Generic.List<TreeListNode> list)
        {
            foreach (TreeListNode node in nodes)
            {
                if (!node.Visible) continue;
                list.Add(node);
                if (node.Expanded) AddVisible(node.Nodes, list);
            }
        }
    }
}
