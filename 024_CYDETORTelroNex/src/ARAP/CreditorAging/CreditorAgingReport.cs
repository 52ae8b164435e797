/*
 * Prints, previews or opens the designer for the creditor aging report layout. Each action takes a
 * fresh data source from the wrapped CreditorAging object and passes it to ReportTool. The
 * DBSetting given at construction and the "Creditor Aging" type name pick the connection and the
 * stored layout.
 */
using System.Text;
using CYDETOR.Data;
using CYDETOR.TelroNex.ARAP.Report;
using CYDETOR.TelroNex.Report;
using DevExpress.XtraReports.UI;
using CYDETOR.Localization;
using CYDETOR.TelroNex.Controls;

namespace CYDETOR.TelroNex.ARAP.CreditorAging
{
    public class CreditorAgingReport
    {
        /// <summary>
        /// ReportTool uses this name to find the saved report layout, so every action below must
        /// pass the same value.
        /// </summary>
        public const string ReportType = "Creditor Aging";
        private DBSetting myDBSetting;
        private CreditorAging myCreditorAging;

        public CreditorAgingReport(CreditorAging aCreditorAging, DBSetting dbSetting)
        {
            myCreditorAging = aCreditorAging;
            myDBSetting = dbSetting;
        }

        public void PrintReport(PrintEventArgs e, BasicReportOption aReportOption)
        {
            // Print and preview build identical ReportInfo values: the localized report title plus
            // the same code strings.
            ReportInfo reportInfo = new ReportInfo(Localizer.GetString(ARAPStringId2.CreditorAgingReport), "AP_REPORT_AGING_PRINT", "AP_REPORT_AGING_EXPORT", "");
            // GetReportDataSource is called again for each action, so every print reflects the
            // current state of the CreditorAging object.
            ReportTool.PrintReport(ReportType, myCreditorAging.GetReportDataSource(), myDBSetting, e.DefaultReport, aReportOption, reportInfo);
        }

        public void PreviewReport(PrintEventArgs e, BasicReportOption aReportOption)
        {
            ReportInfo reportInfo = new ReportInfo(Localizer.GetString(ARAPStringId2.CreditorAgingReport), "AP_REPORT_AGING_PRINT", "AP_REPORT_AGING_EXPORT", "");
            ReportTool.PreviewReport(ReportType, myCreditorAging.GetReportDataSource(), myDBSetting, e.DefaultReport, false, aReportOption, reportInfo);
        }

        public void DesignReport()
        {
            // The designer gets the same data source as printing, so fields added in the designer
            // match the fields that print.
            ReportTool.DesignReport(ReportType, myCreditorAging.GetReportDataSource(), myDBSetting);
        }
    }
}
