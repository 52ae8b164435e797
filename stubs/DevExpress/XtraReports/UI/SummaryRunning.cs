// Stand-in for DevExpress SummaryRunning: over which rows a label's summary is computed.
namespace DevExpress.XtraReports.UI
{
    public enum SummaryRunning
    {
        None,
        Group,
        Page,
        Report
    }
}
