// Stand-in for DevExpress PivotArea: the area of a pivot grid a field is placed in.
namespace DevExpress.XtraPivotGrid
{
    public enum PivotArea
    {
        RowArea,
        ColumnArea,
        FilterArea,
        DataArea
    }
}
