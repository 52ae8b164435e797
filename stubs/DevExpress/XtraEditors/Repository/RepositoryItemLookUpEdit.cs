// Stand-in for DevExpress RepositoryItemLookUpEdit: settings of a LookUpEdit (lookup data source, value and display members).
namespace DevExpress.XtraEditors.Repository
{
    public class RepositoryItemLookUpEdit : RepositoryItemLookUpEditBase
    {
        /// <summary>Rows shown at once in the drop-down.</summary>
        public int DropDownRows { get; set; } = 7;
    }
}
