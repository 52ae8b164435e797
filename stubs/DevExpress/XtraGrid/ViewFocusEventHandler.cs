// Stand-in for DevExpress ViewFocusEventHandler: handler of GridControl.FocusedViewChanged.
namespace DevExpress.XtraGrid
{
    public delegate void ViewFocusEventHandler(object sender, ViewFocusEventArgs e);
}
