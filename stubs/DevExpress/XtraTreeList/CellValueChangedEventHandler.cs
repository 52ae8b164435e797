// Stand-in for DevExpress XtraTreeList.CellValueChangedEventHandler: handler of TreeList.CellValueChanged.
namespace DevExpress.XtraTreeList
{
    public delegate void CellValueChangedEventHandler(object sender, CellValueChangedEventArgs e);
}
