// Stand-in for DevExpress TreeListNodesIterator: visits every node of a TreeList, parents before children.
namespace DevExpress.XtraTreeList.Nodes.Operations
{
    public class TreeListNodesIterator
    {
        private readonly TreeList myTreeList;

        public TreeListNodesIterator(TreeList treeList)
        {
            myTreeList = treeList;
        }

        public void DoOperation(TreeListOperation operation)
        {
            DoOperation(myTreeList.Nodes, operation);
        }

        private static void DoOperation(TreeListNodes nodes, TreeListOperation operation)
        {
            // This stub visits every node and ignores the operation's NeedsVisitChildren and
            // CanContinueIteration, which DevExpress checks to skip children or stop early.
            for (int i = 0; i < nodes.Count; i++)
            {
                operation.Execute(nodes[i]);
                DoOperation(nodes[i].Nodes, operation);
            }
        }
    }
}
