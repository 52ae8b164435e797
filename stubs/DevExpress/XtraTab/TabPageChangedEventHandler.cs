// Stand-in for DevExpress TabPageChangedEventHandler: handler of XtraTabControl.SelectedPageChanged.
namespace DevExpress.XtraTab
{
    public delegate void TabPageChangedEventHandler(object sender, TabPageChangedEventArgs e);
}
