// Stand-in for DevExpress TreeListOperation: work done on each node that TreeListNodesIterator.DoOperation visits.
namespace DevExpress.XtraTreeList.Nodes.Operations
{
    public abstract class TreeListOperation
    {
        public abstract void Execute(TreeListNode node);
    }
}
