/*
 * Connects the journal summary report to the report framework. It supplies a data source for the
 * report designer, and before printing it applies amount, exchange-rate and short-date formats to
 * named columns.
 */
using CYDETOR.TelroNex.Report;
using System.Data;
using DevExpress.XtraReports.UI;
using System.Drawing.Printing;

namespace CYDETOR.TelroNex.GL.JournalSummary
{
    public class ReportTypeHandler : BaseReportTypeHandler
    {
        public override object GetDesignerDataSource(CYDETOR.Data.DBSetting dbSetting)
        {
            // Builds this from the account balance inquiry's transaction-details form, passing an
            // empty string, a null GLTrans and null tables.
            return new CYDETOR.TelroNex.GL.AccountBalanceInquiry.FormTransactionDetails(dbSetting, "", (GLTrans)null).GetReportDataSource((DataTable)null, (DataTable)null);
        }

        public override void BeforePrint(XtraReport report, PrintEventArgs e)
        {            
            // The cast requires the report to be a BaseReport; the formatter takes its database
            // setting from it.
            ReportFormatter formatter = new ReportFormatter(((BaseReport)report).DBSetting);

            // Amount formatting covers the original, plain and home debit and credit columns.
            formatter.AddColumnFormat("OrgDR", FormatStringType.Amount);
            formatter.AddColumnFormat("OrgCR", FormatStringType.Amount);
            formatter.AddColumnFormat("DR", FormatStringType.Amount);
            formatter.AddColumnFormat("CR", FormatStringType.Amount);
            formatter.AddColumnFormat("HomeDR", FormatStringType.Amount);
            formatter.AddColumnFormat("HomeCR", FormatStringType.Amount);
            formatter.AddColumnFormat("CurrencyRate", FormatStringType.ExchangeRate);
            formatter.AddColumnFormat("ToHomeRate", FormatStringType.ExchangeRate);
            formatter.AddColumnFormat("TransDate", FormatStringType.ShortDate);

            // Called last, after every column format has been registered.
            formatter.InitReport(report);
        }
    }
}
