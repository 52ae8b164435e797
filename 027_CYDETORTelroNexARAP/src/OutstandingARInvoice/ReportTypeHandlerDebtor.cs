/*
 * Builds the same outstanding AR invoice report, grouped by debtor code. The debtor-code option is
 * set on the criteria and also passed to the report builder. Print-time formatting reuses
 * ReportTypeHandler.AddColumnFormat, so columns are formatted as in the ungrouped report.
 */
using CYDETOR.TelroNex.Report;
using CYDETOR.Data;
using System.Drawing.Printing;
using DevExpress.XtraReports.UI;
using DevExpress.XtraReports.Parameters;
using System.IO;

namespace CYDETOR.TelroNex.ARAP.OutstandingARInvoice
{
    public class ReportTypeHandlerDebtor : BaseReportTypeHandler
    {
        public override object GetDesignerDataSource(DBSetting dbSetting)
        {
            OutstandingARInvoiceHelper helper = OutstandingARInvoiceHelper.Create(dbSetting);
            helper.Criteria = new OutstandingARInvoiceCriteria(dbSetting);
            // The grouping is set on Criteria.GroupBy as well as passed to InquireReportBuilder
            // below, and both use DebtorCode.
            helper.Criteria.GroupBy = OutstandingARInvoiceGroupOption.DebtorCode;
            helper.InquireReportBuilder(OutstandingARInvoiceGroupOption.DebtorCode);

            return helper.GetReportDesignerDataSource();       
        }

        public override void BeforePrint(DevExpress.XtraReports.UI.XtraReport report, System.Drawing.Printing.PrintEventArgs e)
        {
            // The report must be a BaseReport, or this cast throws.
            ReportFormatter formatter = new ReportFormatter(((BaseReport)report).DBSetting);
            ReportTypeHandler.AddColumnFormat(formatter);
            formatter.InitReport(report);
        }
    }
}
