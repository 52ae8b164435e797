/*
 * Supplies the "Purchase Agent Listing" report type. The designer gets sample listing data from
 * the report command with no criteria. Before printing, each report goes through the shared report
 * formatter, which uses the report's own database setting.
 */
using CYDETOR.TelroNex.GeneralMaint.PurchaseAgent;
using CYDETOR.TelroNex.Report;
using CYDETOR.Data;

namespace CYDETOR.TelroNex.GeneralMaint.PurchaseAgent
{
	#region Internal classes
	internal class Formatter
	{
		public static void ReportFormatter(DevExpress.XtraReports.UI.XtraReport report)
		{
			// The report must derive from BaseReport, because its DBSetting is what the formatter
			// is built from.
			CYDETOR.TelroNex.Report.ReportFormatter formatter = new CYDETOR.TelroNex.Report.ReportFormatter(((BaseReport)report).DBSetting);
			formatter.InitReport(report);
		}
	}
	#endregion

	public class PurchaseAgentListing : BaseReportTypeHandler
	{
		public override object GetDesignerDataSource(DBSetting dbSetting)
		{
			return PurchaseAgentReportCommand.Create(dbSetting).GetDocumentListingReportDesignerDataSource(null);
		}

		public override void BeforePrint(DevExpress.XtraReports.UI.XtraReport report, System.Drawing.Printing.PrintEventArgs e)
		{
			Formatter.ReportFormatter(report);
		}
	}
}
