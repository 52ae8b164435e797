/*
 * Supplies a debtor collection report with the data source that the report designer binds to, and
 * sets display formats on its columns just before printing. The designer source comes from running
 * the helper's inquiry over a new criteria object. Print formats are built from the report's own
 * database settings.
 */
using DevExpress.XtraReports.UI;
using CYDETOR.Data;
using CYDETOR.TelroNex.Report;

namespace CYDETOR.TelroNex.ARAP.DebtorCollection
{
    public class ReportTypeHandler:BaseReportTypeHandler
    {
        public override object GetDesignerDataSource(DBSetting dbSetting)
        {
            DebtorCollectionHelper helper = DebtorCollectionHelper.Create(dbSetting);
            // Criteria is assigned before the inquiry call so that the helper already holds it
            // when InquireReportBuilder runs.
            helper.Criteria = new DebtorCollectionCriteria(dbSetting);
            helper.InquireReportBuilder();
            return helper.GetReportDesignerDataSource();
        }

        public override void BeforePrint(DevExpress.XtraReports.UI.XtraReport report, System.Drawing.Printing.PrintEventArgs e)
        {
            // The cast requires every report handled here to derive from BaseReport; any other
            // report type throws InvalidCastException.
            ReportFormatter formatter = new ReportFormatter(((BaseReport)report).DBSetting);
            // Each call maps a column name to an amount, rate or date format; registrations only
            // take effect when InitReport is called.
            formatter.AddColumnFormat("Prepayment", FormatStringType.Amount);
            formatter.AddColumnFormat("LocalPrepayment", FormatStringType.Amount);
            formatter.AddColumnFormat("PaymentAmt", FormatStringType.Amount);
            formatter.AddColumnFormat("LocalPaymentAmt", FormatStringType.Amount);
            formatter.AddColumnFormat("LocalInvoiceAmt", FormatStringType.Amount);
            formatter.AddColumnFormat("Amount", FormatStringType.Amount);
            formatter.AddColumnFormat("LocalAmount", FormatStringType.Amount);
            formatter.AddColumnFormat("Outstanding", FormatStringType.Amount);
            formatter.AddColumnFormat("LocalOutstanding", FormatStringType.Amount);
            formatter.AddColumnFormat("GainLossAmount", FormatStringType.Amount);
            formatter.AddColumnFormat("ToHomeRate", FormatStringType.Rate);
            formatter.AddColumnFormat("ToDebtorRate", FormatStringType.Rate);
            formatter.AddColumnFormat("CurrencyRate", FormatStringType.Rate);
            formatter.AddColumnFormat("DocDate", FormatStringType.Date);
            formatter.AddColumnFormat("DueDate", FormatStringType.Date);
            formatter.AddColumnFormat("FromDate", FormatStringType.Date);
            formatter.AddColumnFormat("ToDate", FormatStringType.Date);
            // Runs last, so all formats registered above are applied to the report together.
            formatter.InitReport(report);
        }
    }
}
