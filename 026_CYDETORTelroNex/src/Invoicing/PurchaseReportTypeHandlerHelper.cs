/*
 * Before printing a purchase report, runs the shared formatter with isSales false, giving unit
 * cost and purchase footer formats.
 */
using CYDETOR.TelroNex.Report;

namespace CYDETOR.TelroNex.Invoicing
{
    public abstract class PurchaseReportTypeHandlerHelper : InvoicingReportTypeHandlerHelper
    {
        public override void BeforePrint(DevExpress.XtraReports.UI.XtraReport report, System.Drawing.Printing.PrintEventArgs e)
        {
            ReportFormatter(report, false);
        }
    }
}
