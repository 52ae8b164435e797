// Stand-in for DevExpress ColumnSortOrder: the sort direction of a column.
namespace DevExpress.Data
{
    public enum ColumnSortOrder
    {
        None,
        Ascending,
        Descending
    }
}
