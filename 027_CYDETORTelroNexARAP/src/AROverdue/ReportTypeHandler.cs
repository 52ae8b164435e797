/*
 * Gives the AR overdue letter report a data source for the report designer, and sets column
 * display formats just before printing. The designer source comes from a form helper built from
 * the database setting and given default-constructed criteria. The print step registers each
 * format by column name, then passes them to the report in one call.
 */
using CYDETOR.TelroNex.Report;
using DevExpress.XtraPrinting;
using CYDETOR.Data;
using System.Drawing.Printing;
using DevExpress.XtraReports.UI;

namespace CYDETOR.TelroNex.ARAP.AROverdue
{
    public class ReportTypeHandler:BaseReportTypeHandler
    {
        public override object GetDesignerDataSource(DBSetting dbSetting)
        {
            AROverdueLetterFormHelper formHelper = AROverdueLetterFormHelper.Create(dbSetting);
            formHelper.Criteria = new AROverdueLetterCriteria();
            // Runs after Criteria is assigned and before the data source is read.
            formHelper.InquireReportBuilder();
            return formHelper.GetReportDesignerDataSource();
        }

        public override void BeforePrint(DevExpress.XtraReports.UI.XtraReport report, System.Drawing.Printing.PrintEventArgs e)
        {
            // The report must be a BaseReport, or this cast throws InvalidCastException.
            ReportFormatter _ReportFormatter = new ReportFormatter(((BaseReport)report).DBSetting);

            // Formats are keyed by column name strings.
            _ReportFormatter.AddColumnFormat("CreditLimit", FormatStringType.Currency);
            _ReportFormatter.AddColumnFormat("OverdueLimit", FormatStringType.Currency);
            _ReportFormatter.AddColumnFormat("DiscountPercent", FormatStringType.Percent);
            _ReportFormatter.AddColumnFormat("ExpiryDate", FormatStringType.Date);
            _ReportFormatter.AddColumnFormat("DocumentDate", FormatStringType.Date);
            _ReportFormatter.AddColumnFormat("DocumentDueDate", FormatStringType.Date);
            _ReportFormatter.AddColumnFormat("AmountDue", FormatStringType.Currency);
            _ReportFormatter.AddColumnFormat("PaymentAmt", FormatStringType.Currency);
            _ReportFormatter.AddColumnFormat("LocalCurrencyTotalAmountDue", FormatStringType.Currency);
            _ReportFormatter.AddColumnFormat("TotalAmountDue", FormatStringType.Currency);
            _ReportFormatter.AddColumnFormat("DueDate", FormatStringType.Date);
            _ReportFormatter.AddColumnFormat("DocDate", FormatStringType.Date);
            _ReportFormatter.AddColumnFormat("LocalCurrencyAmountDue", FormatStringType.Currency);
            _ReportFormatter.AddColumnFormat("ReportDate", FormatStringType.Date);
            // Runs last, after every format has been registered.
            _ReportFormatter.InitReport(report);
        }
    }
}
