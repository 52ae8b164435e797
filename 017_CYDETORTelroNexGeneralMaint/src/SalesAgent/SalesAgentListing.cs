/*
 * Report type handler for the sales agent listing. The designer gets listing data from vSalesAgent
 * built with null criteria, so it shows the default report options. Each report is run through the
 * shared formatter before printing.
 */
using DevExpress.XtraReports.UI;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using CYDETOR.Data;
using CYDETOR.Localization;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.ARAP;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.Report;

namespace CYDETOR.TelroNex.GeneralMaint.SalesAgent
{
    using GeneralMaint;

    public class SalesAgentListing : BaseReportTypeHandler
    {

        public override object GetDesignerDataSource(DBSetting dbSetting)
        {
            return SalesAgentReportCommand.Create(dbSetting).GetDocumentListingReportDesignerDataSource(null);
        }

        public override void BeforePrint(XtraReport report, System.Drawing.Printing.PrintEventArgs e)
        {
            Formatter.ReportFormatter(report);
        }

    }
}
