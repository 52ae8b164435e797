// Stand-in for DevExpress TreeListMultiSelection: the selected nodes of a tree list, in selection order.
using System.Collections;
using DevExpress.XtraTreeList.Nodes;

namespace DevExpress.XtraTreeList
{
    /// <summary>
    /// Keeps selected nodes in insertion order, skipping nulls and duplicates, and tells the owning
    /// tree list through OnSelectionChanged after each change; Add, Remove and Clear stay silent
    /// when nothing changes, both Set overloads always notify, and ClearSilently never does.
    /// </summary>
    public class TreeListMultiSelection : IEnumerable
    {
        private readonly TreeList myTreeList;
        private readonly ArrayList myNodes = new ArrayList();

        public TreeListMultiSelection(TreeList treeList)
        {
            myTreeList = treeList;
        }

        public int Count { get { return myNodes.Count; } }

        public TreeListNode this[int index]
        {
            get { return (TreeListNode)myNodes[index]; }
        }

        public bool Contains(TreeListNode node)
        {
            return myNodes.Contains(node);
        }

        public void Add(TreeListNode node)
        {
            if (node == null || myNodes.Contains(node)) return;
            myNodes.Add(node);
            myTreeList.OnSelectionChanged();
        }

        public void Remove(TreeListNode node)
        {
            if (!myNodes.Contains(node)) return;
            myNodes.Remove(node);
            myTreeList.OnSelectionChanged();
        }

        public void Set(TreeListNode node)
        {
            myNodes.Clear();
            if (node != null) myNodes.Add(node);
            myTreeList.OnSelectionChanged();
        }

        /// <summary>Selects the given nodes (any list of TreeListNode) in place of the selection.</summary>
        public void Set(IEnumerable nodes)
        {
            myNodes.Clear();
            if (nodes != null)
                foreach (object node in nodes)
                    if (node is TreeListNode && !myNodes.Contains(node)) myNodes.Add(node);
            myTreeList.OnSelectionChanged();
        }

        public void Clear()
        {
            if (myNodes.Count == 0) return;
            myNodes.Clear();
            myTreeList.OnSelectionChanged();
        }

        internal void ClearSilently()
        {
            myNodes.Clear();
        }

        public IEnumerator GetEnumerator()
        {
            return myNodes.GetEnumerator();
        }
    }
}
