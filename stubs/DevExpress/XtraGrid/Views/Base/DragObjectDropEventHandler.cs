// Stand-in for DevExpress DragObjectDropEventHandler: handler of DragObjectDrop.
namespace DevExpress.XtraGrid.Views.Base
{
    public delegate void DragObjectDropEventHandler(object sender, DragObjectDropEventArgs e);
}
