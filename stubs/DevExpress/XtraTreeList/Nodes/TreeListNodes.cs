// Stand-in for DevExpress TreeListNodes: the child nodes of a TreeList or of a node.
using System.Collections;

namespace DevExpress.XtraTreeList.Nodes
{
    public class TreeListNodes : CollectionBase
    {
        public TreeListNodes(TreeList treeList, TreeListNode parentNode)
        {
            TreeList = treeList;
            ParentNode = parentNode;
        }

        /// <summary>
        /// A free list of nodes of treeList (the stock assembly's range setting collects the selected
        /// nodes in one): adding a node to it leaves the node where it is in the tree.
        /// </summary>
        public TreeListNodes(TreeList treeList)
        {
            TreeList = treeList;
            myIsFreeList = true;
        }

        private readonly bool myIsFreeList;

        public TreeList TreeList { get; private set; }
        public TreeListNode ParentNode { get; private set; }

        public TreeListNode this[int index]
        {
            get { return (TreeListNode)List[index]; }
        }

        public TreeListNode FirstNode { get { return Count == 0 ? null : this[0]; } }
        public TreeListNode LastNode { get { return Count == 0 ? null : this[Count - 1]; } }

        public int Add(TreeListNode node)
        {
            if (!myIsFreeList)
                node.Owner = this;
            return List.Add(node);
        }

        /// <summary>Adds a node with values given in column order (as TreeList.AppendNode).</summary>
        public TreeListNode Add(object nodeData)
        {
            return TreeList == null ? null : TreeList.AppendNode(nodeData, ParentNode);
        }

        public void Remove(TreeListNode node)
        {
            List.Remove(node);
        }

        public int IndexOf(TreeListNode node)
        {
            return List.IndexOf(node);
        }
    }
}
