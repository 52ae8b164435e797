/*
 * Report type handler for the stock group listing: it supplies designer sample data through
 * StockGroupReportCommand and formats the report just before it prints.
 */
using System.Drawing.Printing;

using CYDETOR.Data;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.Report;
using DevExpress.XtraReports.UI;

namespace CYDETOR.TelroNex.Stock.ItemGroup
{
    public class StockGroupListing : BaseReportTypeHandler
    {
        public override object GetDesignerDataSource(DBSetting dbSetting)
        {
            StockGroupReportCommand aDocumentListingReportCommand = StockGroupReportCommand.Create(dbSetting);
            // Passing null criteria makes the Report Option table use its default values.
            return aDocumentListingReportCommand.GetDocumentListingReportDesignerDataSource(null);
        }

        public override void BeforePrint(XtraReport report, PrintEventArgs e)
        {
            Formatter.ReportFormatter(report);
        }

    }
}
