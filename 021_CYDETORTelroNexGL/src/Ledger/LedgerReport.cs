/*
 * Connects one Ledger and its database setting to the shared report tool under the "Ledger" report
 * type. Designing uses the ledger's designer data source. Printing and previewing use its report
 * data source plus a ReportInfo built from a localized title, two fixed keys and the criteria's
 * readable text.
 */
using System.Text;
using CYDETOR.TelroNex.Report;
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.GL.Ledger
{
    public class LedgerReport
    {
        /// <summary>
        /// The designer, print and preview calls all pass this one name, so they resolve the same
        /// report.
        /// </summary>
        public const string ReportType = "Ledger";

        private CYDETOR.Data.DBSetting myDBSetting;
        private Ledger myLedger;

        public LedgerReport(Ledger inquiryLedger, CYDETOR.Data.DBSetting dbSetting)
        {
            myLedger = inquiryLedger;
            myDBSetting = dbSetting;
        }

        public void DesignReport()
        {
            CYDETOR.TelroNex.Report.ReportTool.DesignReport(ReportType, myLedger.GetReportDesignerDataSource(), myDBSetting);
        }

        public void PrintReport(bool useDefaultReport, BasicReportOption reportOption, InternalLedgerCriteria criteria)
        {
            // The criteria must not be null, since its readable text is read here.
            ReportInfo reportInfo = new ReportInfo(Localizer.GetString(LedgerString.LedgerReport), "GL_REPORT_LEDGER_PRINT", "GL_REPORT_LEDGER_EXPORT", criteria.ReadableText);
            ReportTool.PrintReport(ReportType, myLedger.GetReportDataSource(), myDBSetting, useDefaultReport, reportOption, reportInfo);
        }

        public void PreviewReport(bool useDefaultReport, BasicReportOption reportOption, InternalLedgerCriteria criteria)
        {
            ReportInfo reportInfo = new ReportInfo(Localizer.GetString(LedgerString.LedgerReport), "GL_REPORT_LEDGER_PRINT", "GL_REPORT_LEDGER_EXPORT", criteria.ReadableText);
            // Unlike printing, preview passes an extra false argument to the tool.
            ReportTool.PreviewReport(ReportType, myLedger.GetReportDataSource(), myDBSetting, useDefaultReport, false, reportOption, reportInfo);
        }
    }
}
