/*
 * Connects the outstanding AR deposit report to the report framework by supplying designer data
 * and print formats. The designer source comes from a helper run with default criteria. The print
 * formats are registered by column name and applied in one InitReport call.
 */
using CYDETOR.Data;
using CYDETOR.TelroNex.Report;
using DevExpress.XtraReports.UI;
using System.Drawing.Printing;

namespace CYDETOR.TelroNex.ARAP.OutstandingARDeposit
{
    public class ReportTypeHandler : BaseReportTypeHandler
    {
        /// <summary>
        /// Order matters: Criteria must be set before InquireReportBuilder runs, and the data
        /// source is read only after the inquiry.
        /// </summary>
        public override object GetDesignerDataSource(DBSetting dbSetting)
        {
            OutstandingARDepositFormHelper helper = OutstandingARDepositFormHelper.Create(dbSetting);
            helper.Criteria = new OutstandingARDepositFormCriteria(dbSetting);
            helper.InquireReportBuilder();
            return helper.GetReportDesignerDataSource();
        }

        public override void BeforePrint(XtraReport report, PrintEventArgs e)
        {
            // The cast needs report to be a BaseReport to reach its DBSetting; any other report
            // type throws InvalidCastException.
            ReportFormatter formatter = new ReportFormatter(((CYDETOR.TelroNex.Report.BaseReport)report).DBSetting);
            formatter.AddColumnFormat("CurrentDeposit", FormatStringType.Numeric);
            formatter.AddColumnFormat("DocDate", FormatStringType.Date);
            formatter.AddColumnFormat("DueDate", FormatStringType.Date);
            formatter.AddColumnFormat("RefundDate", FormatStringType.Date);
            formatter.AddColumnFormat("ForfeitedDate", FormatStringType.Date);
            formatter.AddColumnFormat("Outstanding", FormatStringType.Numeric);
            formatter.AddColumnFormat("ForfeitedAmt", FormatStringType.Numeric);
            formatter.AddColumnFormat("ToDepositRate", FormatStringType.Numeric);
            formatter.AddColumnFormat("PaymentAmt", FormatStringType.Numeric);
            formatter.AddColumnFormat("ToHomeRate", FormatStringType.Numeric);
            formatter.AddColumnFormat("TransferedAmt", FormatStringType.Numeric);
            formatter.AddColumnFormat("RefundAmt", FormatStringType.Numeric);
            formatter.AddColumnFormat("LocalPaymentAmt", FormatStringType.Numeric);
            formatter.AddColumnFormat("LocalOutstanding", FormatStringType.Numeric);
            // LocalRefundAmt uses FourPlaceDigits, while the other amounts use Numeric.
            formatter.AddColumnFormat("LocalRefundAmt", FormatStringType.FourPlaceDigits);
            formatter.AddColumnFormat("LocalTransferedAmt", FormatStringType.Numeric);
            formatter.AddColumnFormat("LocalForfeitedAmt", FormatStringType.Numeric);
            formatter.AddColumnFormat("ToDate", FormatStringType.Date);
            formatter.AddColumnFormat("FromDate", FormatStringType.Date);

            // Registered formats take effect only when InitReport runs, so new columns must be
            // added before this call.
            formatter.InitReport(report);
        }
    }
}
