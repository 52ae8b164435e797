/*
 * Supplies the report framework with outstanding AP deposit data for the designer, and with column
 * formatting before printing. The designer source comes from a form helper given a newly created
 * criteria object. BeforePrint registers formats by column name on a ReportFormatter, then applies
 * them to the report in one step.
 */
using CYDETOR.TelroNex.Report;
using CYDETOR.Data;
using DevExpress.XtraReports.UI;
using System.Drawing.Printing;
using CYDETOR.TelroNex.ARAP.OutstandingAPDeposit;

namespace CYDETOR.TelroNex.ARAP.OutstandingAPDeposit
{
    public class ReportTypeHandler : BaseReportTypeHandler
    {
        public override object GetDesignerDataSource(DBSetting dbSetting)
        {
            OutstandingAPDepositFormHelper helper = OutstandingAPDepositFormHelper.Create(dbSetting);
            // Criteria is set before InquireReportBuilder and GetReportDesignerDataSource run, so
            // both work from this new criteria object rather than from one filled in on a form.
            helper.Criteria = new OutstandingAPDepositFormCriteria(dbSetting);

            helper.InquireReportBuilder();

            return helper.GetReportDesignerDataSource();
        }

        public override void BeforePrint(XtraReport report, PrintEventArgs e)
        {
            // The cast means the report must derive from BaseReport; any other XtraReport type
            // throws InvalidCastException here.
            ReportFormatter formatter = new ReportFormatter(((BaseReport)report).DBSetting);

            // Amount and rate columns get C and date columns get Date. LocalRefundAmt alone uses
            // CSymbol. All formats are registered before InitReport applies the formatter to the
            // report.
            formatter.AddColumnFormat("CurrentDeposit", FormatStringType.C);         
            formatter.AddColumnFormat("DocDate", FormatStringType.Date);
            formatter.AddColumnFormat("DueDate", FormatStringType.Date);
            formatter.AddColumnFormat("RefundDate", FormatStringType.Date);
            formatter.AddColumnFormat("ForfeitedDate", FormatStringType.Date);
            formatter.AddColumnFormat("Outstanding", FormatStringType.C);
            formatter.AddColumnFormat("ToDepositRate", FormatStringType.C);
            formatter.AddColumnFormat("PaymentAmt", FormatStringType.C);
            formatter.AddColumnFormat("ToHomeRate", FormatStringType.C);
            formatter.AddColumnFormat("TransferedAmt", FormatStringType.C);
            formatter.AddColumnFormat("ForfeitedAmt", FormatStringType.C);
            formatter.AddColumnFormat("RefundAmt", FormatStringType.C);
            formatter.AddColumnFormat("LocalPaymentAmt", FormatStringType.C);
            formatter.AddColumnFormat("LocalOutstanding", FormatStringType.C);
            formatter.AddColumnFormat("LocalRefundAmt", FormatStringType.CSymbol);
            formatter.AddColumnFormat("LocalTransferedAmt", FormatStringType.C);
            formatter.AddColumnFormat("LocalForfeitedAmt", FormatStringType.C);
            formatter.AddColumnFormat("ToDate", FormatStringType.Date);

            formatter.InitReport(report);
        }
    }
}
