/*
 * Report hooks for the member listing. Before printing, the DOB column is formatted as a date and
 * OpeningPoints as a quantity, using the report's own DBSetting. For the designer, a fresh command
 * queries with the saved criteria and returns the assembled report data source.
 */
using System.Drawing.Printing;

using DevExpress.XtraReports.UI;


using CYDETOR.TelroNex.Report;
using CYDETOR.Data;

namespace CYDETOR.TelroNex.GeneralMaint.MemberMaintenance.MemberListing
{
    public class ReportTypeHandler : BaseReportTypeHandler
    {
        public override void BeforePrint(XtraReport report, System.Drawing.Printing.PrintEventArgs e)
        {
            ReportFormatter formatter = new ReportFormatter(((BaseReport)report).DBSetting);
            formatter.AddColumnFormat("DOB", FormatStringType.Date);
            formatter.AddColumnFormat("OpeningPoints", FormatStringType.Quantity);
            formatter.InitReport(report);
        }

        public override object GetDesignerDataSource(CYDETOR.Data.DBSetting dbSetting)
        {
            // Create loads the saved criteria, which InquireReportBuilder then uses to fill the
            // data before the source is built.
            MemberListingReportCommand rpt = MemberListingReportCommand.Create(dbSetting);
            rpt.InquireReportBuilder();
            return rpt.GetReportDataSource();
        }
    }
}
