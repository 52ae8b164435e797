// Stand-in for DevExpress ItemCheckEventHandler: handler of CheckedListBoxControl.ItemCheck.
namespace DevExpress.XtraEditors.Controls
{
    public delegate void ItemCheckEventHandler(object sender, ItemCheckEventArgs e);
}
