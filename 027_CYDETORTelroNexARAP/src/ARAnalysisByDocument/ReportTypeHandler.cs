/*
 * Supplies the AR analysis by document report type with its designer data and print formatting.
 * GetDesignerDataSource builds a helper with fresh default criteria, runs its report-builder
 * inquiry and returns the helper's designer data source. BeforePrint registers amount formats for
 * the document-currency and local-currency amount columns, a rate format for CurrencyRate and date
 * formats for the three date columns, then applies them through InitReport.
 */
using System.Drawing.Printing;

using DevExpress.XtraReports.UI;
using DevExpress.XtraPrinting;
using DevExpress.XtraPrintingLinks;

using CYDETOR.TelroNex.Report;

namespace CYDETOR.TelroNex.ARAP.ARAnalysisByDocument
{
    public class ReportTypeHandler : BaseReportTypeHandler
    {
        public override object GetDesignerDataSource(CYDETOR.Data.DBSetting dbSetting)
        {
            ARAnalysisByDocumentFormHelper helper = ARAnalysisByDocumentFormHelper.Create(dbSetting);
            // Uses new criteria in place of whatever the helper holds, so the designer data comes
            // from default settings.
            helper.Criteria = new ARAnalysisByDocumentFormCriteria(dbSetting);
            helper.InquireReportBuilder();
            return helper.GetReportDesignerDataSource();
        }

        public override void BeforePrint(DevExpress.XtraReports.UI.XtraReport report, PrintEventArgs e)
        {
            // The report is read as a BaseReport to get the DBSetting the formatter needs.
            ReportFormatter formatter = new ReportFormatter((report as BaseReport).DBSetting);

            formatter.AddColumnFormat("Invoice", FormatStringType.AmountStringFormat);
            formatter.AddColumnFormat("Payment", FormatStringType.AmountStringFormat);
            formatter.AddColumnFormat("Refund", FormatStringType.AmountStringFormat);
            formatter.AddColumnFormat("Contra", FormatStringType.AmountStringFormat);
            formatter.AddColumnFormat("CreditNote", FormatStringType.AmountStringFormat);
            formatter.AddColumnFormat("DebitNote", FormatStringType.AmountStringFormat);
            formatter.AddColumnFormat("BalanceBF", FormatStringType.AmountStringFormat);
            formatter.AddColumnFormat("BalanceCF", FormatStringType.AmountStringFormat);
            formatter.AddColumnFormat("CurrentBalance", FormatStringType.AmountStringFormat);
            formatter.AddColumnFormat("LocalInvoice", FormatStringType.AmountStringFormat);
            formatter.AddColumnFormat("LocalPayment", FormatStringType.AmountStringFormat);
            formatter.AddColumnFormat("LocalRefund", FormatStringType.AmountStringFormat);
            formatter.AddColumnFormat("LocalContra", FormatStringType.AmountStringFormat);
            formatter.AddColumnFormat("LocalCreditNote", FormatStringType.AmountStringFormat);
            formatter.AddColumnFormat("LocalDebitNote", FormatStringType.AmountStringFormat);
            formatter.AddColumnFormat("GainLoss", FormatStringType.AmountStringFormat);
            formatter.AddColumnFormat("LocalBalanceBF", FormatStringType.AmountStringFormat);
            formatter.AddColumnFormat("LocalBalanceCF", FormatStringType.AmountStringFormat);
            formatter.AddColumnFormat("LocalCurrentBalance", FormatStringType.AmountStringFormat);
            formatter.AddColumnFormat("CurrencyRate", FormatStringType.RateStringFormat);
            formatter.AddColumnFormat("DocDate", FormatStringType.DateTimeString);
            formatter.AddColumnFormat("ToDate", FormatStringType.DateTimeString);
            formatter.AddColumnFormat("FromDate", FormatStringType.DateTimeString); 

            // Runs after every AddColumnFormat call, so all the registered formats are in place
            // when the report is initialized.
            formatter.InitReport(report);
        }
    }
}
