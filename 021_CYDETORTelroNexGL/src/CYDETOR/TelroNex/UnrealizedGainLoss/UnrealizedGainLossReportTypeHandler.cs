/*
 * Before a revaluation report prints, registers a short-date format, amount formats and rate
 * formats for its columns, then applies them through ReportFormatter.InitReport. The designer's
 * sample data comes from a command created for the given database setting.
 */
using System.Drawing.Printing;

using DevExpress.XtraReports.UI;

using CYDETOR.Localization;
using CYDETOR.Application;
using CYDETOR.Data;
using CYDETOR.TelroNex.Report;

namespace CYDETOR.TelroNex.UnrealizedGainLoss {
	public class UnrealizedGainLossReportTypeHandler : BaseReportTypeHandler {
		public override void BeforePrint(XtraReport report, PrintEventArgs e) {
			// The report must be a BaseReport, because the formatter needs its DBSetting.
			ReportFormatter formatter = new ReportFormatter(((BaseReport)report).DBSetting);
			formatter.AddColumnFormat("DocDate", FormatStringType.ShortDate);
			formatter.AddColumnFormat("TotalGainLoss", FormatStringType.Amount);
			formatter.AddColumnFormat("Outstanding", FormatStringType.Amount);
			formatter.AddColumnFormat("GainLoss", FormatStringType.Amount);
			formatter.AddColumnFormat("CurrencyRate", FormatStringType.Rate);
			formatter.AddColumnFormat("RevalueRate", FormatStringType.Rate);
			formatter.AddColumnFormat("BankBuyRate", FormatStringType.Rate);
			formatter.AddColumnFormat("BankSellRate", FormatStringType.Rate);
			formatter.InitReport(report);
		}

		public override object GetDesignerDataSource(DBSetting dbSetting) {
			return UnrealizedGainLossCommand.Create(dbSetting).GetReportDesignerDataSource();
		}
	}
}
