// Stand-in for DevExpress GetCustomRowCellStyleEventHandler: handler of VGridControl.RecordCellStyle.
namespace DevExpress.XtraVerticalGrid.Events
{
    public delegate void GetCustomRowCellStyleEventHandler(object sender, GetCustomRowCellStyleEventArgs e);
}
