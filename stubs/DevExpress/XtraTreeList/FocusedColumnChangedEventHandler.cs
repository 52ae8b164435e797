// Stand-in for DevExpress XtraTreeList FocusedColumnChangedEventHandler: handles TreeList.FocusedColumnChanged.
namespace DevExpress.XtraTreeList
{
    public delegate void FocusedColumnChangedEventHandler(object sender, FocusedColumnChangedEventArgs e);
}
