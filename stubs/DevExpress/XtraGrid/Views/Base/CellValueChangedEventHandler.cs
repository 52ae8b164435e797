// Stand-in for DevExpress CellValueChangedEventHandler: handler of ColumnView.CellValueChanged.
namespace DevExpress.XtraGrid.Views.Base
{
    public delegate void CellValueChangedEventHandler(object sender, CellValueChangedEventArgs e);
}
