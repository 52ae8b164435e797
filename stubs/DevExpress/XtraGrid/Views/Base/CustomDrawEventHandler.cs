// Stand-in for DevExpress CustomDrawEventHandler: handler of the CustomDraw* events of views.
namespace DevExpress.XtraGrid.Views.Base
{
    public delegate void CustomDrawEventHandler(object sender, CustomDrawEventArgs e);
}
