// Stand-in for DevExpress SummaryItemType: the aggregate a summary item computes.
namespace DevExpress.Data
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
