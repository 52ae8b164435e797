/*
 * Gives the check BOM material report its designer data and number formats. Each
 * GetDesignerDataSource call creates a new helper and queries it again. BeforePrint registers
 * quantity formats for named columns and then has InitReport apply them.
 */
using System.Drawing.Printing;
using CYDETOR.TelroNex.Report;
using CYDETOR.Data;
using DevExpress.XtraReports.UI;

namespace CYDETOR.TelroNex.Manufacturing.CheckBOMMaterial
{
	#region CheckBOMMaterial Report

	public class ReportTypeHandler : BaseReportTypeHandler
	{
		public override object GetDesignerDataSource(DBSetting dbSetting)
		{
			CheckBOMMaterialFormHelper helper = new CheckBOMMaterialFormHelper(dbSetting);
			helper.InquireReportBuilder();
			return helper.GetReportDesignerDataSource();
		}

		public override void BeforePrint(XtraReport report, PrintEventArgs e)
		{
			// The cast to BaseReport throws if the report is of another type.
			ReportFormatter formatter = new ReportFormatter(((BaseReport)report).DBSetting);

			formatter.AddColumnFormat("RequiredQty", FormatStringType.Quantity);
            formatter.AddColumnFormat("OnHandQty", FormatStringType.Quantity);
            formatter.AddColumnFormat("POQty", FormatStringType.Quantity);
            formatter.AddColumnFormat("SOQty", FormatStringType.Quantity);
            formatter.AddColumnFormat("AvailableQty", FormatStringType.Quantity);
            formatter.AddColumnFormat("TotalRequiredQty", FormatStringType.Quantity);
            formatter.AddColumnFormat("BalanceQty", FormatStringType.Quantity);
            formatter.AddColumnFormat("AOQty1", FormatStringType.Quantity);
            formatter.AddColumnFormat("QtyToBeManufactured", FormatStringType.Quantity);

			// Formats added after this call would not be applied, so all AddColumnFormat calls
			// come before it.
			formatter.InitReport(report);
		}
	}

	#endregion
}
