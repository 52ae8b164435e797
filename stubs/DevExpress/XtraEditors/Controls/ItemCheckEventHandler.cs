// Stand-in for DevExpress XtraEditors.Controls.ItemCheckEventHandler: handler of CheckedListBoxControl.ItemCheck.
namespace DevExpress.XtraEditors.Controls
{
    public delegate void ItemCheckEventHandler(object sender, ItemCheckEventArgs e);
}
