/*
 * Hooks the Receipt & Payment report into the reporting framework: it supplies sample data for the
 * designer and sets date and amount formats before printing.
 */
using CYDETOR.TelroNex.Report;
using CYDETOR.Data;
using DevExpress.XtraEditors;
using DevExpress.XtraReports.UI;
using System.Drawing.Printing;
using CYDETOR.TelroNex.GL.ReceiptPayment;

namespace CYDETOR.TelroNex.GL.ReceiptPayment
{
    public class ReportTypeHandler : BaseReportTypeHandler
    {
        public override object GetDesignerDataSource(DBSetting dbSetting)
        {
            ReceiptPaymentFormHelper myHelper = new ReceiptPaymentFormHelper(dbSetting);
            // Replaces the criteria loaded by the constructor with defaults, so the sample does
            // not depend on saved settings.
            myHelper.Criteria = new ReceiptPaymentCriteria();
            myHelper.InquireReportBuilder();
            return myHelper.GetReportDesignerDataSource();
        }

        public override void BeforePrint(DevExpress.XtraReports.UI.XtraReport report, PrintEventArgs e)
        {
            ReportFormatter myFormatter = new ReportFormatter(((BaseReport)report).DBSetting);
            myFormatter.AddColumnFormat("FromDate", FormatStringType.Date);
            myFormatter.AddColumnFormat("ToDate", FormatStringType.Date);
            myFormatter.AddColumnFormat("Total", FormatStringType.Amount);
            // Covers the ten bank slots that the helper uses, each with amount, brought-forward
            // and carried-forward columns.
            for (int i = 0; i < 10; i++)
            {
                myFormatter.AddColumnFormat("Bank" + i, FormatStringType.Amount);
                myFormatter.AddColumnFormat("Bank" + i + " Balance BF", FormatStringType.Amount);
                myFormatter.AddColumnFormat("Bank" + i + " Balance CF", FormatStringType.Amount);
            }
            myFormatter.AddColumnFormat("Bank Total Balance BF", FormatStringType.Amount);
            myFormatter.AddColumnFormat("Bank Total Balance CF", FormatStringType.Amount);
            myFormatter.InitReport(report);
        }
    }
}
