// Stand-in for DevExpress RepositoryItemMemoExEdit: settings of a grid cell editor for long text with a drop-down memo.
namespace DevExpress.XtraEditors.Repository
{
    public class RepositoryItemMemoExEdit : RepositoryItemPopupBase
    {
    }
}
