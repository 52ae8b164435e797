// Stand-in for DevExpress ColumnFilterMode: whether a column filters on its values or its display text.
namespace DevExpress.XtraGrid
{
    public enum ColumnFilterMode
    {
        Value,
        DisplayText
    }
}
