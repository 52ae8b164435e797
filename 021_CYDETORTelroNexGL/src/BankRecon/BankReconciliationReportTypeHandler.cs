/*
 * Supplies the bank reconciliation report's design-time data and sets its print formatting. The
 * designer source comes from a BankReconciliationReport built with only the database setting, and
 * BeforePrint registers the balance and amount columns as currency and the two date columns as
 * dates before InitReport applies them.
 */
using System.Drawing.Printing;

using DevExpress.XtraReports.UI;

using CYDETOR.Data;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.Report;

namespace CYDETOR.TelroNex.GL.BankRecon
{
    public class BankReconciliationReportTypeHandler : BaseReportTypeHandler
    {
        public override object GetDesignerDataSource(DBSetting dbSetting)
        {
            BankReconciliationReport report = new BankReconciliationReport(dbSetting, null);
            return report.GetReportDesignerDataSource();
        }

        /// <summary>
        /// The report must be a BaseReport, because the formatter needs its DBSetting, and every
        /// column format must be added before InitReport runs.
        /// </summary>
        public override void BeforePrint(DevExpress.XtraReports.UI.XtraReport report, PrintEventArgs e)
        {
            ReportFormatter formatter = new ReportFormatter(((BaseReport)report).DBSetting);
            formatter.AddColumnFormat("BankAccBalance", FormatStringType.Currency);
            formatter.AddColumnFormat("BankStatementBalance", FormatStringType.Currency);
            formatter.AddColumnFormat("ActualBankStatementBalance", FormatStringType.Currency);
            formatter.AddColumnFormat("PaymentAmt", FormatStringType.Currency);
            formatter.AddColumnFormat("BankStatementDate", FormatStringType.Date);
            formatter.AddColumnFormat("DocDate", FormatStringType.Date);
            formatter.InitReport(report);
        }
    }
}
