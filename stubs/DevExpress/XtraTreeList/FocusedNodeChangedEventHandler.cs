// Stand-in for DevExpress FocusedNodeChangedEventHandler: handler of TreeList.FocusedNodeChanged.
namespace DevExpress.XtraTreeList
{
    public delegate void FocusedNodeChangedEventHandler(object sender, FocusedNodeChangedEventArgs e);
}
