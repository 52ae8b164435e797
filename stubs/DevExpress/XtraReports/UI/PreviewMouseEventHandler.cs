// Stand-in for DevExpress PreviewMouseEventHandler: handler of the preview mouse events of a report control.
namespace DevExpress.XtraReports.UI
{
    public delegate void PreviewMouseEventHandler(object sender, PreviewMouseEventArgs e);
}
