// Stand-in for DevExpress AddingMRUItemEventHandler: handler of RepositoryItemMRUEdit.AddingMRUItem.
namespace DevExpress.XtraEditors.Controls
{
    public delegate void AddingMRUItemEventHandler(object sender, AddingMRUItemEventArgs e);
}
