/*
 * Sets up the bank reconciliation report type: it supplies a data source for the report designer
 * and, just before printing, registers amount and short-date formats for the balance, amount and
 * date columns and applies them to the report.
 */
using CYDETOR.TelroNex.Report;
using DevExpress.XtraReports.UI;
using System.Drawing.Printing;
using CYDETOR.Data;
using CYDETOR.Application;
using System.Windows.Forms;

namespace CYDETOR.TelroNex.GL.BankRecon {
    public class BankReconciliationReportTypeHandler : CYDETOR.TelroNex.Report.BaseReportTypeHandler {
        /// <summary>
        /// Builds a report object from the database setting alone, with no data set, only to reuse
        /// its designer data source.
        /// </summary>
        public override object GetDesignerDataSource(CYDETOR.Data.DBSetting dbSetting) {
            BankReconciliationReport r = new BankReconciliationReport(dbSetting, null);
            return r.GetReportDesignerDataSource();
        }

        public override void BeforePrint(XtraReport report, PrintEventArgs e) {
            // The report must be a BaseReport, because the formatter takes its DBSetting; any
            // other report type makes this cast throw.
            ReportFormatter formatter = new ReportFormatter(((BaseReport)report).DBSetting);
            formatter.AddColumnFormat("BankAccBalance", FormatStringType.Amount);
            formatter.AddColumnFormat("BankStatementBalance", FormatStringType.Amount);
            formatter.AddColumnFormat("ActualBankStatementBalance", FormatStringType.Amount);
            formatter.AddColumnFormat("PaymentAmt", FormatStringType.Amount);
            formatter.AddColumnFormat("BankStatementDate", FormatStringType.ShortDate);
            formatter.AddColumnFormat("DocDate", FormatStringType.ShortDate);

            // Runs after all AddColumnFormat calls, so every format registered above is in place
            // when the report is initialised.
            formatter.InitReport(report);
        }
    }
}
