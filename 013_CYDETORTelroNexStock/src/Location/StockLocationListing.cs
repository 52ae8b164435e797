/*
 * Connects the stock location listing to the report framework. The handler gets designer data from
 * a StockLocationReportCommand with no criteria. Before printing, it passes the report to a
 * ReportFormatter built from the report's DBSetting.
 */
using System.Data.SqlClient;
using System.Drawing.Printing;

using DevExpress.XtraReports.UI;

using CYDETOR.Data;
using CYDETOR.Misc;
using CYDETOR.Localization;
using CYDETOR.TelroNex.Document;
using CYDETOR.TelroNex.Settings;
using CYDETOR.TelroNex.Report;
using CYDETOR.TelroNex.Stock;

namespace CYDETOR.TelroNex.Stock.Location
{
    internal class Formatter
    {
        public static void ReportFormatter(XtraReport report)
        {
            // The cast requires every report handled here to derive from BaseReport; any other
            // XtraReport makes it throw InvalidCastException.
            ReportFormatter formatter = new ReportFormatter(((BaseReport)report).DBSetting);
            formatter.InitReport(report);
        }
    }

    #region Document Report
    public class StockLocationListing : BaseReportTypeHandler
    {
        public override object GetDesignerDataSource(DBSetting dbSetting)
        {
            StockLocationReportCommand command = StockLocationReportCommand.Create(dbSetting);
            // Null criteria makes the listing data set carry its default option row (Location
            // sort, criteria shown).
            return command.GetDocumentListingReportDesignerDataSource(null);
        }

        public override void BeforePrint(XtraReport report, PrintEventArgs e)
        {
            Formatter.ReportFormatter(report);
        }
    }
    #endregion
}
