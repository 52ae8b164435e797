/*
 * Supplies report behaviour for the creditor statement. GetDesignerDataSource builds a
 * CreditorStatement from the database settings and returns its designer data source. BeforePrint
 * registers a display format for each known report column name on a ReportFormatter, then applies
 * them all to the report with one InitReport call at the end. The format list is grouped into
 * amount and limit columns, date columns, day-based aging buckets, month-based aging columns, and
 * local copies of the day and month aging groups.
 */
using CYDETOR.Data;
using CYDETOR.TelroNex.Report;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.Controller;
using DevExpress.XtraGrid.Columns;
using CreditorStatementRpt = CYDETOR.TelroNex.ARAP.CreditorStatement;

namespace CYDETOR.TelroNex.ARAP.CreditorStatement
{
	/// <summary>
	/// Overrides two hooks of BaseReportTypeHandler. It keeps no state, so each call starts from
	/// nothing but its arguments.
	/// </summary>
	public class ReportTypeHandler : BaseReportTypeHandler
	{
		/// <summary>
		/// Creates a fresh CreditorStatement for the given settings on every call, so each designer
		/// request gets its own data source object.
		/// </summary>
		public override object GetDesignerDataSource(DBSetting dbSetting)
		{
			return CreditorStatementRpt.CreditorStatement.Create(dbSetting).GetReportDesignerDataSource();
		}

		/// <summary>
		/// Builds the formatter again on every print, so format registrations do not carry over
		/// from one print to the next.
		/// </summary>
		public override void BeforePrint(DevExpress.XtraReports.UI.XtraReport report, System.Drawing.Printing.PrintEventArgs e)
		{
			// Casting through object lets any report type compile here, but at run time a report
			// that is not a BaseReport throws InvalidCastException before any formatting. The
			// formatter takes the report's DBSetting.
			ReportFormatter formatter = new ReportFormatter(((BaseReport)(object)report).DBSetting);

			#region Credit - CreditLimit, Overdue
			// Column names are plain strings, so renaming a data field does not fail at compile
			// time. The matching entry here has to be renamed by hand. This group registers 11
			// amount, balance and limit columns as Numeric.
			formatter.AddColumnFormat("Balance", FormatStringType.Numeric);
			formatter.AddColumnFormat("Debit", FormatStringType.Numeric);
			formatter.AddColumnFormat("Credit", FormatStringType.Numeric);
			formatter.AddColumnFormat("Amount", FormatStringType.Numeric);
			formatter.AddColumnFormat("PaymentAmt", FormatStringType.Numeric);
			formatter.AddColumnFormat("LocalPaymentAmt", FormatStringType.Numeric);
			formatter.AddColumnFormat("LocalBalance", FormatStringType.Numeric);
			formatter.AddColumnFormat("LocalDebit", FormatStringType.Numeric);
			formatter.AddColumnFormat("LocalCredit", FormatStringType.Numeric);
			formatter.AddColumnFormat("CreditLimit", FormatStringType.Numeric);
			formatter.AddColumnFormat("OverdueLimit", FormatStringType.Numeric);
			#endregion

			#region AgeingDate
			// The six date columns use ShortDate, while every other column registered in this
			// method uses Numeric.
			formatter.AddColumnFormat("DocDate", FormatStringType.ShortDate);
			formatter.AddColumnFormat("DocDate2", FormatStringType.ShortDate);
			formatter.AddColumnFormat("DueDate", FormatStringType.ShortDate);
			formatter.AddColumnFormat("AgingDate", FormatStringType.ShortDate);
			formatter.AddColumnFormat("FromDate", FormatStringType.ShortDate);
			formatter.AddColumnFormat("ToDate", FormatStringType.ShortDate);
			#endregion

			#region day
			// Day buckets run Aging0 to Aging23, which is 24 columns. Adding a bucket number above
			// 23 means registering it here too.
			formatter.AddColumnFormat("Aging0", FormatStringType.Numeric);
			formatter.AddColumnFormat("Aging1", FormatStringType.Numeric);
			formatter.AddColumnFormat("Aging2", FormatStringType.Numeric);
			formatter.AddColumnFormat("Aging3", FormatStringType.Numeric);
			formatter.AddColumnFormat("Aging4", FormatStringType.Numeric);
			formatter.AddColumnFormat("Aging5", FormatStringType.Numeric);
			formatter.AddColumnFormat("Aging6", FormatStringType.Numeric);
			formatter.AddColumnFormat("Aging7", FormatStringType.Numeric);
			formatter.AddColumnFormat("Aging8", FormatStringType.Numeric);
			formatter.AddColumnFormat("Aging9", FormatStringType.Numeric);
			formatter.AddColumnFormat("Aging10", FormatStringType.Numeric);
			formatter.AddColumnFormat("Aging11", FormatStringType.Numeric);
			formatter.AddColumnFormat("Aging12", FormatStringType.Numeric);
			formatter.AddColumnFormat("Aging13", FormatStringType.Numeric);
			formatter.AddColumnFormat("Aging14", FormatStringType.Numeric);
			formatter.AddColumnFormat("Aging15", FormatStringType.Numeric);
			formatter.AddColumnFormat("Aging16", FormatStringType.Numeric);
			formatter.AddColumnFormat("Aging17", FormatStringType.Numeric);
			formatter.AddColumnFormat("Aging18", FormatStringType.Numeric);
			formatter.AddColumnFormat("Aging19", FormatStringType.Numeric);
			formatter.AddColumnFormat("Aging20", FormatStringType.Numeric);
			formatter.AddColumnFormat("Aging21", FormatStringType.Numeric);
			formatter.AddColumnFormat("Aging22", FormatStringType.Numeric);
			formatter.AddColumnFormat("Aging23", FormatStringType.Numeric);
			// The AndOver series mirrors the same 0 to 23 numbering, so each bucket index has two
			// entries: for example Aging5 and Aging5AndOver. That gives 48 day columns in total.
			formatter.AddColumnFormat("Aging0AndOver", FormatStringType.Numeric);
			formatter.AddColumnFormat("Aging1AndOver", FormatStringType.Numeric);
			formatter.AddColumnFormat("Aging2AndOver", FormatStringType.Numeric);
			formatter.AddColumnFormat("Aging3AndOver", FormatStringType.Numeric);
			formatter.AddColumnFormat("Aging4AndOver", FormatStringType.Numeric);
			formatter.AddColumnFormat("Aging5AndOver", FormatStringType.Numeric);
			formatter.AddColumnFormat("Aging6AndOver", FormatStringType.Numeric);
			formatter.AddColumnFormat("Aging7AndOver", FormatStringType.Numeric);
			formatter.AddColumnFormat("Aging8AndOver", FormatStringType.Numeric);
			formatter.AddColumnFormat("Aging9AndOver", FormatStringType.Numeric);
			formatter.AddColumnFormat("Aging10AndOver", FormatStringType.Numeric);
			formatter.AddColumnFormat("Aging11AndOver", FormatStringType.Numeric);
			formatter.AddColumnFormat("Aging12AndOver", FormatStringType.Numeric);
			formatter.AddColumnFormat("Aging13AndOver", FormatStringType.Numeric);
			formatter.AddColumnFormat("Aging14AndOver", FormatStringType.Numeric);
			formatter.AddColumnFormat("Aging15AndOver", FormatStringType.Numeric);
			formatter.AddColumnFormat("Aging16AndOver", FormatStringType.Numeric);
			formatter.AddColumnFormat("Aging17AndOver", FormatStringType.Numeric);
			formatter.AddColumnFormat("Aging18AndOver", FormatStringType.Numeric);
			formatter.AddColumnFormat("Aging19AndOver", FormatStringType.Numeric);
			formatter.AddColumnFormat("Aging20AndOver", FormatStringType.Numeric);
			formatter.AddColumnFormat("Aging21AndOver", FormatStringType.Numeric);
			formatter.AddColumnFormat("Aging22AndOver", FormatStringType.Numeric);
			formatter.AddColumnFormat("Aging23AndOver", FormatStringType.Numeric);
			#endregion

			#region Month
			// One Numeric column for each calendar month, twelve in all, named by three-letter
			// English month abbreviations.
			formatter.AddColumnFormat("AgingJan", FormatStringType.Numeric);
			formatter.AddColumnFormat("AgingFeb", FormatStringType.Numeric);
			formatter.AddColumnFormat("AgingMar", FormatStringType.Numeric);
			formatter.AddColumnFormat("AgingApr", FormatStringType.Numeric);
			formatter.AddColumnFormat("AgingMay", FormatStringType.Numeric);
			formatter.AddColumnFormat("AgingJun", FormatStringType.Numeric);
			formatter.AddColumnFormat("AgingJul", FormatStringType.Numeric);
			formatter.AddColumnFormat("AgingAug", FormatStringType.Numeric);
			formatter.AddColumnFormat("AgingSep", FormatStringType.Numeric);
			formatter.AddColumnFormat("AgingOct", FormatStringType.Numeric);
			formatter.AddColumnFormat("AgingNov", FormatStringType.Numeric);
			formatter.AddColumnFormat("AgingDec", FormatStringType.Numeric);
			#endregion

			#region Local day
			// The local day group repeats the day group with a Local prefix: 24 bucket columns
			// first, then 24 AndOver columns.
			formatter.AddColumnFormat("LocalAging0", FormatStringType.Numeric);
			formatter.AddColumnFormat("LocalAging1", FormatStringType.Numeric);
			formatter.AddColumnFormat("LocalAging2", FormatStringType.Numeric);
			formatter.AddColumnFormat("LocalAging3", FormatStringType.Numeric);
			formatter.AddColumnFormat("LocalAging4", FormatStringType.Numeric);
			formatter.AddColumnFormat("LocalAging5", FormatStringType.Numeric);
			formatter.AddColumnFormat("LocalAging6", FormatStringType.Numeric);
			formatter.AddColumnFormat("LocalAging7", FormatStringType.Numeric);
			formatter.AddColumnFormat("LocalAging8", FormatStringType.Numeric);
			formatter.AddColumnFormat("LocalAging9", FormatStringType.Numeric);
			formatter.AddColumnFormat("LocalAging10", FormatStringType.Numeric);
			formatter.AddColumnFormat("LocalAging11", FormatStringType.Numeric);
			formatter.AddColumnFormat("LocalAging12", FormatStringType.Numeric);
			formatter.AddColumnFormat("LocalAging13", FormatStringType.Numeric);
			formatter.AddColumnFormat("LocalAging14", FormatStringType.Numeric);
			formatter.AddColumnFormat("LocalAging15", FormatStringType.Numeric);
			formatter.AddColumnFormat("LocalAging16", FormatStringType.Numeric);
			formatter.AddColumnFormat("LocalAging17", FormatStringType.Numeric);
			formatter.AddColumnFormat("LocalAging18", FormatStringType.Numeric);
			formatter.AddColumnFormat("LocalAging19", FormatStringType.Numeric);
			formatter.AddColumnFormat("LocalAging20", FormatStringType.Numeric);
			formatter.AddColumnFormat("LocalAging21", FormatStringType.Numeric);
			formatter.AddColumnFormat("LocalAging22", FormatStringType.Numeric);
			formatter.AddColumnFormat("LocalAging23", FormatStringType.Numeric);
			// These AndOver names must stay in step with the non-local list above. A bucket added
			// to only one of the two groups leaves the other group's matching column without a
			// format.
			formatter.AddColumnFormat("LocalAging0AndOver", FormatStringType.Numeric);
			formatter.AddColumnFormat("LocalAging1AndOver", FormatStringType.Numeric);
			formatter.AddColumnFormat("LocalAging2AndOver", FormatStringType.Numeric);
			formatter.AddColumnFormat("LocalAging3AndOver", FormatStringType.Numeric);
			formatter.AddColumnFormat("LocalAging4AndOver", FormatStringType.Numeric);
			formatter.AddColumnFormat("LocalAging5AndOver", FormatStringType.Numeric);
			formatter.AddColumnFormat("LocalAging6AndOver", FormatStringType.Numeric);
			formatter.AddColumnFormat("LocalAging7AndOver", FormatStringType.Numeric);
			formatter.AddColumnFormat("LocalAging8AndOver", FormatStringType.Numeric);
			formatter.AddColumnFormat("LocalAging9AndOver", FormatStringType.Numeric);
			formatter.AddColumnFormat("LocalAging10AndOver", FormatStringType.Numeric);
			formatter.AddColumnFormat("LocalAging11AndOver", FormatStringType.Numeric);
			formatter.AddColumnFormat("LocalAging12AndOver", FormatStringType.Numeric);
			formatter.AddColumnFormat("LocalAging13AndOver", FormatStringType.Numeric);
			formatter.AddColumnFormat("LocalAging14AndOver", FormatStringType.Numeric);
			formatter.AddColumnFormat("LocalAging15AndOver", FormatStringType.Numeric);
			formatter.AddColumnFormat("LocalAging16AndOver", FormatStringType.Numeric);
			formatter.AddColumnFormat("LocalAging17AndOver", FormatStringType.Numeric);
			formatter.AddColumnFormat("LocalAging18AndOver", FormatStringType.Numeric);
			formatter.AddColumnFormat("LocalAging19AndOver", FormatStringType.Numeric);
			formatter.AddColumnFormat("LocalAging20AndOver", FormatStringType.Numeric);
			formatter.AddColumnFormat("LocalAging21AndOver", FormatStringType.Numeric);
			formatter.AddColumnFormat("LocalAging22AndOver", FormatStringType.Numeric);
			formatter.AddColumnFormat("LocalAging23AndOver", FormatStringType.Numeric);
			#endregion

			#region Local Month
			// Local month columns mirror the twelve month columns above with the Local prefix.
			// Across all groups the method registers 137 column formats: 131 Numeric and 6
			// ShortDate.
			formatter.AddColumnFormat("LocalAgingJan", FormatStringType.Numeric);
			formatter.AddColumnFormat("LocalAgingFeb", FormatStringType.Numeric);
			formatter.AddColumnFormat("LocalAgingMar", FormatStringType.Numeric);
			formatter.AddColumnFormat("LocalAgingApr", FormatStringType.Numeric);
			formatter.AddColumnFormat("LocalAgingMay", FormatStringType.Numeric);
			formatter.AddColumnFormat("LocalAgingJun", FormatStringType.Numeric);
			formatter.AddColumnFormat("LocalAgingJul", FormatStringType.Numeric);
			formatter.AddColumnFormat("LocalAgingAug", FormatStringType.Numeric);
			formatter.AddColumnFormat("LocalAgingSep", FormatStringType.Numeric);
			formatter.AddColumnFormat("LocalAgingOct", FormatStringType.Numeric);
			formatter.AddColumnFormat("LocalAgingNov", FormatStringType.Numeric);
			formatter.AddColumnFormat("LocalAgingDec", FormatStringType.Numeric);
			#endregion

			// Runs once, after all registrations, so it is given the complete list. Any
			// AddColumnFormat call placed after this line would not be part of this call.
			formatter.InitReport(report);
		}
	}
}
