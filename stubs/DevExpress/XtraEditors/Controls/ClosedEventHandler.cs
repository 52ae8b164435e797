// Stand-in for DevExpress ClosedEventHandler: handler of a popup editor's Closed event.
namespace DevExpress.XtraEditors.Controls
{
    public delegate void ClosedEventHandler(object sender, ClosedEventArgs e);
}
