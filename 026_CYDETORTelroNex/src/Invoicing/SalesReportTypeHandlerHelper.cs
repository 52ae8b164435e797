/*
 * Before printing a sales report, runs the shared formatter with isSales true, giving unit price
 * and sales footer formats.
 */
using CYDETOR.TelroNex.Report;

namespace CYDETOR.TelroNex.Invoicing
{
    public abstract class SalesReportTypeHandlerHelper : InvoicingReportTypeHandlerHelper
    {
        public override void BeforePrint(DevExpress.XtraReports.UI.XtraReport report, System.Drawing.Printing.PrintEventArgs e)
        {
            ReportFormatter(report, true);
        }
    }
}
