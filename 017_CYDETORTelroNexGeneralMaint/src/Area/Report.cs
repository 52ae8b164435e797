/*
 * Connects the area listing to the report framework. The designer receives the sample data set
 * from GetDocumentListingReportDataSource(null, null), and each report is formatted with its own
 * database setting before printing.
 */
using System;
using System.Windows.Forms;
using System.Drawing.Printing;
using DevExpress.XtraReports.UI;

using CYDETOR.TelroNex.Settings;
using CYDETOR.TelroNex.Report;

namespace CYDETOR.TelroNex.GeneralMaint.Area
{
	//report formatter
	class Formatter
	{
		public static void ReportFormatter(XtraReport report)
		{
			// The cast assumes the report derives from BaseReport, since that is where the
			// database setting is read from.
			new ReportFormatter(((BaseReport)report).DBSetting).InitReport(report);
		}
	}

	#region Area report Type Handler

	public class AreaReportTypeHandler : BaseReportTypeHandler
	{
		public override object GetDesignerDataSource(CYDETOR.Data.DBSetting dbSetting)
		{
			// Both arguments are null, so the data is the TOP 100 sample with the default "Report
			// Option" row.
			return AreaReportCommand.Create(dbSetting).GetDocumentListingReportDataSource(null, null);
		}

		public override void BeforePrint(XtraReport report, PrintEventArgs e)
		{
			Formatter.ReportFormatter(report);
		}
	}

	#endregion
}
