/*
 * Applies the shared report formatting, built from the report's database setting. The report must
 * be a BaseReport, or the cast throws.
 */
using DevExpress.XtraReports.UI;
using CYDETOR.TelroNex.Report;
using CYDETOR;

namespace CYDETOR.TelroNex.GeneralMaint.DebtorType
{
    class Formatter
    {
        public static void ReportFormatter(XtraReport report)
        {
            ReportFormatter reportFormatter = new ReportFormatter(((BaseReport)report).DBSetting);
            reportFormatter.InitReport(report);
        }
    }
}
