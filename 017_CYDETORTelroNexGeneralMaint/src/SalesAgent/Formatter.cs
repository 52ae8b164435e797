/*
 * Applies the shared report formatting to a report before it prints. It casts the report to
 * BaseReport to get its database setting, then runs a ReportFormatter's InitReport on the report.
 */
using System.Windows.Forms;
using CYDETOR.Localization;
using CYDETOR.Data;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.Data;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.TelroNex.Settings;
using CYDETOR.TelroNex.Report;
using CYDETOR.TelroNex.UDF;
using CYDETOR.TelroNex.Document;
using CYDETOR.TelroNex.Controls;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.ARAP;

namespace CYDETOR.TelroNex.GeneralMaint.SalesAgent
{
    internal class Formatter
    {
        public static void ReportFormatter(DevExpress.XtraReports.UI.XtraReport report)
        {
            // The cast throws InvalidCastException for a report that does not derive from
            // BaseReport.
            new CYDETOR.TelroNex.Report.ReportFormatter(((BaseReport)report).DBSetting).InitReport(report);
        }
    }
}
