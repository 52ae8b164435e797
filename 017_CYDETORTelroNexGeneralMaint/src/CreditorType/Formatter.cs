/*
 * Applies the shared report formatting to a creditor type report, building the formatter from the
 * report's database setting. The report must be a BaseReport, or the cast throws.
 */
using System.Windows.Forms;
using DevExpress.XtraReports.UI;
using CYDETOR.TelroNex.Report;
using CYDETOR.Controls;
using CYDETOR.TelroNex.Controls;
using CYDETOR.TelroNex.XtraUtils;

namespace CYDETOR.TelroNex.GeneralMaint.CreditorType
{
	class Formatter
	{
		#region Report
		public static void ReportFormatter(XtraReport report)
		{
			ReportFormatter reportFormatter = new ReportFormatter(((BaseReport)report).DBSetting);
			reportFormatter.InitReport(report);
		}
		#endregion
	}
}
