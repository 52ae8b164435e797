// Stand-in for DevExpress NodeEventHandler: handler of TreeList.AfterFocusNode.
namespace DevExpress.XtraTreeList
{
    public delegate void NodeEventHandler(object sender, NodeEventArgs e);
}
