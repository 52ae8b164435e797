/*
 * Gives the report designer its data from a bank book helper run on default criteria, and sets
 * money and date formats on named report columns before printing.
 */
using System.Drawing.Drawing2D;
using System.Drawing.Printing;
using System.IO;
using System.Windows.Forms;

using DevExpress.XtraReports.UI;

using CYDETOR;
using CYDETOR.Data;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.Report;
using CYDETOR.Localization;
using CYDETOR.TelroNex.Settings;
using CYDETOR.TelroNex.SearchFilter;

namespace CYDETOR.TelroNex.GL.BankBook {
	public class ReportTypeHandler : BaseReportTypeHandler {

		/// <summary>
		/// Builds a fresh helper with newly constructed criteria and runs its report query so that
		/// the designer receives a data source to bind to.
		/// </summary>
		public override object GetDesignerDataSource(DBSetting dbSetting) {
			BankBookManagerAnalysisFormHelper helper =
				BankBookManagerAnalysisFormHelper.Create(dbSetting);
			helper.Criteria = new BankBookManagerAnalysisFormCriteria();
			helper.InquireReportBuilder();
			return helper.GetReportDesignerDataSource();
		}

		/// <summary>
		/// The report must be a BaseReport, because its DBSetting configures the formatter; formats
		/// are registered by column name and then applied to the report by InitReport.
		/// </summary>
		public override void BeforePrint(DevExpress.XtraReports.UI.XtraReport report, PrintEventArgs e) {
			ReportFormatter formatter = new ReportFormatter(((BaseReport)report).DBSetting);
			formatter.AddColumnFormat("ODLimit", FormatStringType.MONEY);
			formatter.AddColumnFormat("LedgerBal", FormatStringType.MONEY);
			formatter.AddColumnFormat("AvailableBal", FormatStringType.MONEY);
			formatter.AddColumnFormat("PDChequeIssued", FormatStringType.MONEY);
			formatter.AddColumnFormat("PDChequeReceived", FormatStringType.MONEY);
			formatter.AddColumnFormat("FutureBal", FormatStringType.MONEY);
			formatter.AddColumnFormat("PaymentAmt", FormatStringType.MONEY);
			
			formatter.AddColumnFormat("DocDate", FormatStringType.DATE);
			formatter.AddColumnFormat("ToDate", FormatStringType.DATE);
			formatter.InitReport(report);
		}
	}
}
