/*
 * Supplies the AR payment listing report with its designer data and its print-time formatting. The
 * designer gets listing data from a report command bound to the given database setting, built with
 * default criteria. Before printing, a formatter built from the report's own database setting is
 * given a display format for each named date, rate and amount column. It is then applied to the
 * report in one final step.
 */
using System.IO;
using System.Drawing.Printing;
using CYDETOR.Data;
using CYDETOR.TelroNex.Report;

namespace CYDETOR.TelroNex.ARAP.ARPayment
{
    public class ARPaymentListingReportTypeHandler : BaseReportTypeHandler
    {
        /// <summary>
        /// Uses a freshly constructed criteria object, so the designer sees the listing produced
        /// under default criteria rather than any user-chosen filter.
        /// </summary>
        public override object GetDesignerDataSource(DBSetting dbSetting)
        {
            return ARPaymentReportCommand.Create(dbSetting).GetDocumentListingReportDesignerDataSource(new ARPaymentReportingCriteria());
        }

        public override void BeforePrint(DevExpress.XtraReports.UI.XtraReport report, System.Drawing.Printing.PrintEventArgs e)
        {
            // The cast to BaseReport throws InvalidCastException if a report of another type is
            // passed. The formatter takes its database setting from the report, not from the
            // handler.
            ReportFormatter formatter = new ReportFormatter(((BaseReport)report).DBSetting);
            // Columns from here through KnockOffDate are registered with the date format.
            formatter.AddColumnFormat("DocDate", FormatStringType.Date);
            formatter.AddColumnFormat("FromDate", FormatStringType.Date);
            formatter.AddColumnFormat("ToDate", FormatStringType.Date);
            formatter.AddColumnFormat("RCHQDate", FormatStringType.Date);
            formatter.AddColumnFormat("TransDate", FormatStringType.Date);
            formatter.AddColumnFormat("KnockOffDate", FormatStringType.Date);
            // CurrencyRate, ToAccountRate and ToHomeRate get the rate format. Every other column
            // registered here gets the amount format.
            formatter.AddColumnFormat("CurrencyRate", FormatStringType.Rate);
            formatter.AddColumnFormat("Total", FormatStringType.Amount);
            formatter.AddColumnFormat("LocalTotal", FormatStringType.Amount);
            formatter.AddColumnFormat("NetTotal", FormatStringType.Amount);
            formatter.AddColumnFormat("LocalNetTotal", FormatStringType.Amount);
            formatter.AddColumnFormat("Tax", FormatStringType.Amount);
            formatter.AddColumnFormat("LocalTax", FormatStringType.Amount);
            formatter.AddColumnFormat("KnockOffAmt", FormatStringType.Amount);
            formatter.AddColumnFormat("RefundAmt", FormatStringType.Amount);
            formatter.AddColumnFormat("CR", FormatStringType.Amount);
            formatter.AddColumnFormat("DR", FormatStringType.Amount);
            formatter.AddColumnFormat("HomeCR", FormatStringType.Amount);
            formatter.AddColumnFormat("HomeDR", FormatStringType.Amount);
            formatter.AddColumnFormat("OrgCR", FormatStringType.Amount);
            formatter.AddColumnFormat("OrgDR", FormatStringType.Amount);
            formatter.AddColumnFormat("Amount", FormatStringType.Amount);
            formatter.AddColumnFormat("LocalAmount", FormatStringType.Amount);
            formatter.AddColumnFormat("NetAmount", FormatStringType.Amount);
            formatter.AddColumnFormat("LocalNetAmount", FormatStringType.Amount);
            formatter.AddColumnFormat("KnockOffAmount", FormatStringType.Amount);
            formatter.AddColumnFormat("UnappliedAmount", FormatStringType.Amount);
            formatter.AddColumnFormat("PaymentAmt", FormatStringType.Amount);
            formatter.AddColumnFormat("LocalPaymentAmt", FormatStringType.Amount);
            formatter.AddColumnFormat("LocalUnappliedAmount", FormatStringType.Amount);
            formatter.AddColumnFormat("ToAccountRate", FormatStringType.Rate);
            formatter.AddColumnFormat("ToHomeRate", FormatStringType.Rate);
            formatter.AddColumnFormat("OrgAmount", FormatStringType.Amount);
            formatter.AddColumnFormat("Outstanding", FormatStringType.Amount);
            formatter.AddColumnFormat("PaidAmount", FormatStringType.Amount);
            // Runs after every column format has been registered, so the report is initialised
            // with the complete list.
            formatter.InitReport(report);
        }
    }
}
