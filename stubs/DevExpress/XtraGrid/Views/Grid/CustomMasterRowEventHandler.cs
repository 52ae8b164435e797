// Stand-in for DevExpress CustomMasterRowEventHandler: handler of GridView.MasterRowExpanded and MasterRowCollapsed.
namespace DevExpress.XtraGrid.Views.Grid
{
    public delegate void CustomMasterRowEventHandler(object sender, CustomMasterRowEventArgs e);
}
