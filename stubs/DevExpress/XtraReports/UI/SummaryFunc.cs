// Stand-in for DevExpress SummaryFunc: the function of a label's summary.
namespace DevExpress.XtraReports.UI
{
    public enum SummaryFunc
    {
        Sum,
        Avg,
        Count,
        Min,
        Max,
        RecordNumber
    }
}
