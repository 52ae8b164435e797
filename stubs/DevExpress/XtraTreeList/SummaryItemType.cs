// Stand-in for DevExpress XtraTreeList SummaryItemType: the aggregate a tree list footer summary computes.
namespace DevExpress.XtraTreeList
{
    public enum SummaryItemType
    {
        Sum,
        Min,
        Max,
        Count,
        Average,
        Custom,
        None
    }
}
