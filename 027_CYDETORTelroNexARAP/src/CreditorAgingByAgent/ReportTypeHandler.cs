/*
 * Plugs the creditor aging-by-agent report into the report framework. For the designer it runs a
 * report-builder inquiry with fresh criteria and returns the helper's data source. Before printing
 * it registers a display format for each known column name, including the numbered and monthly
 * aging buckets in foreign and local currency, and then applies them all to the report in one
 * step.
 */
using System;
using DevExpress.XtraReports.Parameters;

using CYDETOR.Data;
using CYDETOR.TelroNex.Report;
using DevExpress.XtraReports.UI;

namespace CYDETOR.TelroNex.ARAP.CreditorAgingByAgent
{
	public class ReportTypeHandler : BaseReportTypeHandler
	{
		/// <summary>
		/// Each call builds new criteria from the database setting instead of using saved ones, so
		/// the designer always sees the same sample query.
		/// </summary>
		public override object GetDesignerDataSource(DBSetting dbSetting)
		{
			CreditorAgingByAgentHelper crAgeHelper = CreditorAgingByAgentHelper.Create(dbSetting);
			crAgeHelper.Criteria = new CreditorAgingByAgentCriteria(dbSetting);
			crAgeHelper.InquireReportBuilder();
			return crAgeHelper.GetReportDesignerDataSource();
		}

		/// <summary>
		/// The report must be a BaseReport, because its DBSetting is needed to build the formatter.
		/// </summary>
		public override void BeforePrint(DevExpress.XtraReports.UI.XtraReport report, System.Drawing.Printing.PrintEventArgs e)
		{
			ReportFormatter formatter = new ReportFormatter(((BaseReport)report).DBSetting);

			formatter.AddColumnFormat("FromDate", FormatStringType.LongDatePattern);
			formatter.AddColumnFormat("ToDate", FormatStringType.LongDatePattern);

			// Balances use the currency format, while payment, overdue, limit and outstanding
			// figures below use the plain amount format.
			formatter.AddColumnFormat("Balance", FormatStringType.Currency);
			formatter.AddColumnFormat("LocalBalance", FormatStringType.Currency);
			formatter.AddColumnFormat("LocalBalanceAfterGL", FormatStringType.Currency);

			formatter.AddColumnFormat("PaymentAmt", FormatStringType.Amount);
			formatter.AddColumnFormat("LocalPaymentAmt", FormatStringType.Amount);

			formatter.AddColumnFormat("TotalOverDue", FormatStringType.Amount);
			formatter.AddColumnFormat("LocalTotalOverDue", FormatStringType.Amount);

			formatter.AddColumnFormat("CreditLimit", FormatStringType.Amount);
			formatter.AddColumnFormat("OverdueLimit", FormatStringType.Amount);
			formatter.AddColumnFormat("ExpiryDate", FormatStringType.LongDatePattern);
			formatter.AddColumnFormat("DocDate", FormatStringType.LongDatePattern);
			formatter.AddColumnFormat("DocDate2", FormatStringType.LongDatePattern);
			formatter.AddColumnFormat("DueDate", FormatStringType.LongDatePattern);
			formatter.AddColumnFormat("AgingDate", FormatStringType.LongDatePattern);
			formatter.AddColumnFormat("Outstanding", FormatStringType.Amount);
			formatter.AddColumnFormat("LocalOutstanding", FormatStringType.Amount);
			formatter.AddColumnFormat("MTDPay", FormatStringType.Amount);
			formatter.AddColumnFormat("PDCheque", FormatStringType.Amount);
			formatter.AddColumnFormat("MTDSPA", FormatStringType.Amount);
			formatter.AddColumnFormat("YTDSPA", FormatStringType.Amount);
			formatter.AddColumnFormat("LastPayDate", FormatStringType.LongDatePattern);
			formatter.AddColumnFormat("LastPayAmount", FormatStringType.Amount);
			formatter.AddColumnFormat("LastPayLocalAmount", FormatStringType.Amount);
			formatter.AddColumnFormat("TotalGainLoss", FormatStringType.Amount);
			formatter.AddColumnFormat("ReportDate", FormatStringType.LongDatePattern);

			// Covers indexes 0 to 23 inclusive, that is 24 indexes, each with four variants:
			// foreign and local, plain and "AndOver". That gives 96 names, such as "Aging5",
			// "Aging5AndOver", "LocalAging5" and "LocalAging5AndOver". The invariant culture keeps
			// the digits in those names the same on every locale.
			for (int i = 0; i <= 23; i++)
			{
				string indexStr = i.ToString(System.Globalization.CultureInfo.InvariantCulture);

				formatter.AddColumnFormat(String.Format("Aging{0}", indexStr), FormatStringType.Qty);
				formatter.AddColumnFormat(String.Format("Aging{0}AndOver", indexStr), FormatStringType.Qty);
				formatter.AddColumnFormat(String.Format("LocalAging{0}", indexStr), FormatStringType.Qty);
				formatter.AddColumnFormat(String.Format("LocalAging{0}AndOver", indexStr), FormatStringType.Qty);
			}

			// Month-named aging columns, foreign then local, use the same Qty format as the
			// numbered buckets.
			formatter.AddColumnFormat("AgingJan", FormatStringType.Qty);
			formatter.AddColumnFormat("AgingFeb", FormatStringType.Qty);
			formatter.AddColumnFormat("AgingMar", FormatStringType.Qty);
			formatter.AddColumnFormat("AgingApr", FormatStringType.Qty);
			formatter.AddColumnFormat("AgingMay", FormatStringType.Qty);
			formatter.AddColumnFormat("AgingJun", FormatStringType.Qty);
			formatter.AddColumnFormat("AgingJul", FormatStringType.Qty);
			formatter.AddColumnFormat("AgingAug", FormatStringType.Qty);
			formatter.AddColumnFormat("AgingSep", FormatStringType.Qty);
			formatter.AddColumnFormat("AgingOct", FormatStringType.Qty);
			formatter.AddColumnFormat("AgingNov", FormatStringType.Qty);
			formatter.AddColumnFormat("AgingDec", FormatStringType.Qty);
			formatter.AddColumnFormat("LocalAgingJan", FormatStringType.Qty);
			formatter.AddColumnFormat("LocalAgingFeb", FormatStringType.Qty);
			formatter.AddColumnFormat("LocalAgingMar", FormatStringType.Qty);
			formatter.AddColumnFormat("LocalAgingApr", FormatStringType.Qty);
			formatter.AddColumnFormat("LocalAgingMay", FormatStringType.Qty);
			formatter.AddColumnFormat("LocalAgingJun", FormatStringType.Qty);
			formatter.AddColumnFormat("LocalAgingJul", FormatStringType.Qty);
			formatter.AddColumnFormat("LocalAgingAug", FormatStringType.Qty);
			formatter.AddColumnFormat("LocalAgingSep", FormatStringType.Qty);
			formatter.AddColumnFormat("LocalAgingOct", FormatStringType.Qty);
			formatter.AddColumnFormat("LocalAgingNov", FormatStringType.Qty);
			formatter.AddColumnFormat("LocalAgingDec", FormatStringType.Qty);

			// Called last, after every column format has been registered on the formatter.
			formatter.InitReport(report);
		}
	}
}
