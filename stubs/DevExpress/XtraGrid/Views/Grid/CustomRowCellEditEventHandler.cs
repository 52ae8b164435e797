// Stand-in for DevExpress CustomRowCellEditEventHandler: handler of GridView.CustomRowCellEdit.
namespace DevExpress.XtraGrid.Views.Grid
{
    public delegate void CustomRowCellEditEventHandler(object sender, CustomRowCellEditEventArgs e);
}
