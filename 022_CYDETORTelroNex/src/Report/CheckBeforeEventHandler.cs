/*
 * Check run against a ReportInfo that returns a bool verdict on that report.
 */
namespace CYDETOR.TelroNex.Report
{
    public delegate bool CheckBeforeEventHandler(ReportInfo reportInfo);
}
