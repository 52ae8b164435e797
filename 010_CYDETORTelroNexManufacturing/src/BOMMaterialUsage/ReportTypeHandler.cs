/*
 * Supplies the BOM material usage report with its designer data source and with print-time column
 * formatting.
 */
using System.Windows.Forms;
using System.Drawing.Printing;

using CYDETOR.Data;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.Manufacturing.BOMMaterialUsage;
using CYDETOR.TelroNex.Inquiry;
using CYDETOR.TelroNex.Report;

namespace CYDETOR.TelroNex.Manufacturing.BOMMaterialUsage {
	public class ReportTypeHandler : BaseReportTypeHandler {
		public override object GetDesignerDataSource(CYDETOR.Data.DBSetting dbSetting) {
			BOMMaterialUsageFormHelper helper = new BOMMaterialUsageFormHelper(dbSetting);
			helper.InquireReportBuilder();
			return helper.GetReportDesignerDataSource();
		}
		public override void BeforePrint(DevExpress.XtraReports.UI.XtraReport report, PrintEventArgs e) {
			// The report must be a BaseReport, because its DBSetting decides the quantity format
			// applied to the Qty column.
			ReportFormatter formatter = new ReportFormatter(((BaseReport) report).DBSetting);
			formatter.AddColumnFormat("Qty", FormatStringType.Qty);
			formatter.InitReport(report);
		}
	}
}
