/*
 * Prints, previews or designs the "Debtor Statement" report for one DebtorStatement, using the
 * database setting it was given. Each of the three paths asks the statement for a fresh data
 * source through GetReportDataSource and passes it to ReportTool. Print and preview also build the
 * same ReportInfo, with a localised title and two fixed identifier strings.
 */
using System.Text;
using CYDETOR.TelroNex.Controls;
using CYDETOR.TelroNex.Report;
using CYDETOR.Data;
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.ARAP.DebtorStatement
{
    public class DebtorStatementReport
    {
        private DBSetting myDBSetting;
        DebtorStatement myDebtorStatement;

        public DebtorStatementReport(DebtorStatement aDebtorStatement, DBSetting dbSetting)
        {
            myDebtorStatement = aDebtorStatement;
            myDBSetting = dbSetting;
        }
        /// <summary>
        /// This key picks the report layout type in all three ReportTool calls below.
        /// </summary>
        public const string ReportType = "Debtor Statement";

        public void PrintReport(PrintEventArgs e, BasicReportOption aReportOption)
        {
            // This ReportInfo matches the one in PreviewReport, so a change to either should be
            // made in both.
            ReportInfo reportInfo = new ReportInfo(
              Localizer.GetString(ARAPStringId.DebtorStatementReport),
              "AR_REPORT_STATEMENT_PRINT",
              "AR_REPORT_STATEMENT_EXPORT",
              "");

            ReportTool.PrintReport(ReportType, myDebtorStatement.GetReportDataSource(), myDBSetting, e.DefaultReport, aReportOption, reportInfo);
        }

        public void PreviewReport(PrintEventArgs e, BasicReportOption aReportOption)
        {
            ReportInfo reportInfo = new ReportInfo(
              Localizer.GetString(ARAPStringId.DebtorStatementReport),
              "AR_REPORT_STATEMENT_PRINT",
              "AR_REPORT_STATEMENT_EXPORT",
              "");

            // Unlike printing, this call passes an extra false argument before the report option.
            ReportTool.PreviewReport(ReportType, myDebtorStatement.GetReportDataSource(), myDBSetting, e.DefaultReport, false, aReportOption, reportInfo);
        }

        public void DesignReport()
        {
            // The designer gets only the data source and database setting, with no ReportInfo or
            // report option.
            ReportTool.DesignReport(ReportType, myDebtorStatement.GetReportDataSource(), myDBSetting);
        }
    }
}
