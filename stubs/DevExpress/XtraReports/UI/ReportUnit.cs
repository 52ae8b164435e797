// Stand-in for DevExpress ReportUnit: the measurement unit of a report's sizes.
namespace DevExpress.XtraReports.UI
{
    public enum ReportUnit
    {
        HundredthsOfAnInch,
        TenthsOfAMillimeter,
        Pixels
    }
}
