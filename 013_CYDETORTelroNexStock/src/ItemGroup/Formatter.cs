/*
 * Formats a report before printing by handing it to a ReportFormatter built from the DBSetting of
 * the report, read as a BaseReport.
 */
using DevExpress.XtraPrinting;
using DevExpress.XtraReports.UI;
using CYDETOR.Data;
using CYDETOR.Localization;
using CYDETOR.TelroNex.Report;

namespace CYDETOR.TelroNex.Stock.ItemGroup
{
    class Formatter
    {
        public static void ReportFormatter(XtraReport report)
        {
            new ReportFormatter((report as BaseReport).DBSetting).InitReport(report);
        }
    }
}
