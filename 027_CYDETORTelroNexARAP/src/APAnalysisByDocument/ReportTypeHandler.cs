/*
 * Supplies the AP analysis-by-document report with designer sample data and with number and date
 * formats applied just before printing. GetDesignerDataSource builds a form helper for the given
 * database setting, gives it fresh criteria, runs the inquiry and returns the helper's designer
 * data source. BeforePrint registers a format for each named column on a ReportFormatter, then
 * applies them all to the report in one InitReport call.
 */
using System.Drawing.Printing;
using CYDETOR.Data;
using CYDETOR.TelroNex.Report;

namespace CYDETOR.TelroNex.ARAP.APAnalysisByDocument
{
    public class ReportTypeHandler : BaseReportTypeHandler
    {
        public override object GetDesignerDataSource(DBSetting dbSetting)
        {
            APAnalysisByDocumentFormHelper helper = APAnalysisByDocumentFormHelper.Create(dbSetting);
            // Criteria are assigned before InquireReportBuilder runs, and the data source is read
            // only after that call.
            helper.Criteria = new APAnalysisByDocumentFormCriteria(dbSetting);
            helper.InquireReportBuilder();
            return helper.GetReportDesignerDataSource();
        }

        public override void BeforePrint(DevExpress.XtraReports.UI.XtraReport report, PrintEventArgs e)
        {
            // The cast through object throws InvalidCastException if the report is not a
            // BaseReport, because its DBSetting is needed to build the formatter.
            ReportFormatter rptFormatter = new ReportFormatter(((BaseReport)(object)report).DBSetting);
            // Formats are keyed by column name: each foreign-currency amount and its Local
            // counterpart gets Currency.
            rptFormatter.AddColumnFormat("Invoice", FormatStringType.Currency);
            rptFormatter.AddColumnFormat("Payment", FormatStringType.Currency);
            rptFormatter.AddColumnFormat("Refund", FormatStringType.Currency);
            rptFormatter.AddColumnFormat("Contra", FormatStringType.Currency);
            rptFormatter.AddColumnFormat("CreditNote", FormatStringType.Currency);
            rptFormatter.AddColumnFormat("DebitNote", FormatStringType.Currency);
            rptFormatter.AddColumnFormat("BalanceBF", FormatStringType.Currency);
            rptFormatter.AddColumnFormat("BalanceCF", FormatStringType.Currency);
            rptFormatter.AddColumnFormat("CurrentBalance", FormatStringType.Currency);
            rptFormatter.AddColumnFormat("LocalInvoice", FormatStringType.Currency);
            rptFormatter.AddColumnFormat("LocalPayment", FormatStringType.Currency);
            rptFormatter.AddColumnFormat("LocalRefund", FormatStringType.Currency);
            rptFormatter.AddColumnFormat("LocalContra", FormatStringType.Currency);
            rptFormatter.AddColumnFormat("LocalCreditNote", FormatStringType.Currency);
            rptFormatter.AddColumnFormat("LocalDebitNote", FormatStringType.Currency);
            rptFormatter.AddColumnFormat("GainLoss", FormatStringType.Currency);
            rptFormatter.AddColumnFormat("LocalBalanceBF", FormatStringType.Currency);
            rptFormatter.AddColumnFormat("LocalBalanceCF", FormatStringType.Currency);
            rptFormatter.AddColumnFormat("LocalCurrentBalance", FormatStringType.Currency);
            // The exchange rate uses its own CurrencyRate format, not Currency.
            rptFormatter.AddColumnFormat("CurrencyRate", FormatStringType.CurrencyRate);
            rptFormatter.AddColumnFormat("DocDate", FormatStringType.Date);
            rptFormatter.AddColumnFormat("ToDate", FormatStringType.Date);
            rptFormatter.AddColumnFormat("FromDate", FormatStringType.Date);
            // InitReport comes last, so every format added above is in place when it runs.
            rptFormatter.InitReport(report);
        }
    }
}
