/*
 * Exercises the static helpers behind the statement option dialogs. FormEditColumns turns a
 * BaseReportOption's columns into a DataTable and back, FormCustomText lists one statement's
 * caption IDs with their localized defaults, and FormLoadCriteria maps statement codes to the
 * names automatically loaded criteria are kept under. The column tests edit the table the way the
 * dialog would, then apply it back to the option.
 */
using System;
using System.Data;
using CYDETOR.TelroNex.GL.FinancialReport;
using CYDETOR.TelroNex.GL.FinancialReport.Model;
using CYDETOR.TelroNex.GL.FinancialReport.Util;
using Xunit;

namespace Tests.FinancialReport
{
	/// <summary>
	/// What the statement windows' option dialogs (columns, captions, saved criteria) rest on.
	/// </summary>
	public class ReportWindowOptionTests
	{
		/// <summary>
		/// Option adds nothing to BaseReportOption; the tests use it as a plain holder for the
		/// column list.
		/// </summary>
		private class Option : BaseReportOption
		{
		}

		[Fact]
		public void EditedColumnsReplaceTheStatementsColumnsInTheirNewOrder()
		{
			Option option = new Option();
			CustomColumn ytd = new CustomColumn();
			ytd.Header = "YTD";
			ytd.PeriodType = PeriodType.YTD;
			ytd.PeriodValue = 0;
			ytd.ProjOrDeptList.Add("P1");
			ytd.ProjOrDeptList.Add(null);
			CustomColumn fixedDate = new CustomColumn();
			fixedDate.Header = "FY";
			fixedDate.PeriodType = PeriodType.FixedDate;
			fixedDate.FromDate = new DateTime(2026, 1, 1);
			fixedDate.ToDate = new DateTime(2026, 12, 31);
			fixedDate.Budget = "B2026";
			option.Columns.Add(ytd);
			option.Columns.Add(fixedDate);

			DataTable table = FormEditColumns.BuildColumnTable(option);
			// The project and department list is joined with "\n", and a null entry is shown as
			// "(null)".
			Assert.Equal("P1\n(null)", table.Rows[0]["ProjOrDeptList"]);
			// An expression column is added, the YTD column removed, and the fixed-date one kept.
			table.Rows.Add("Diff", "", FormEditColumns.ExpressionType, "C1-C2", DBNull.Value, true, true, "", "");
			// Delete only marks the YTD row as deleted, so ApplyColumnTable has to skip deleted
			// rows rather than turn them back into columns.
			table.Rows[0].Delete();
			FormEditColumns.ApplyColumnTable(option, table);

			// The remaining rows become the new columns in table order. The kept fixed-date column
			// comes first and the added expression column second, and the expression column has no
			// budget.
			Assert.Equal(2, option.Columns.Count);
			CustomColumn first = (CustomColumn)option.Columns[0];
			Assert.Equal(PeriodType.FixedDate, first.PeriodType);
			Assert.Equal(new DateTime(2026, 12, 31), first.ToDate);
			Assert.Equal("B2026", first.Budget);
			CustomColumn second = (CustomColumn)option.Columns[1];
			Assert.True(second.ExpressionColumn);
			Assert.Equal("C1-C2", second.Expression);
			Assert.True(second.Percent);
			Assert.Null(second.Budget);
		}

		[Fact]
		public void AColumnOfAnUnknownPeriodTypeIsRefusedAndTheOldColumnsStay()
		{
			Option option = new Option();
			CustomColumn mtd = new CustomColumn();
			mtd.Header = "MTD";
			option.Columns.Add(mtd);
			DataTable table = FormEditColumns.BuildColumnTable(option);
			// "Fortnight" is not a known period type, so applying the table throws. The same
			// column object is still in place afterwards, so a refused edit leaves the old list
			// untouched.
			table.Rows[0]["Type"] = "Fortnight";

			Assert.ThrowsAny<ArgumentException>(() => FormEditColumns.ApplyColumnTable(option, table));
			Assert.Same(mtd, option.Columns[0]);
		}

		[Fact]
		public void EachStatementEditsOnlyItsOwnCaptionsAndShowsTheirDefaults()
		{
			// Built with a null second argument, every caption's Text1 is empty and only the
			// Default column carries the localized text.
			DataTable captions = FormCustomText.BuildTextTable("BS", null);

			Assert.Contains("BS_TITLE", FormCustomText.GetTextIds("BS"));
			Assert.DoesNotContain("PL_TITLE", FormCustomText.GetTextIds("BS"));
			// There is one row per caption ID of the BS statement, and PL captions are absent.
			Assert.Equal(FormCustomText.GetTextIds("BS").Length, captions.Rows.Count);
			DataRow title = captions.Select("ID = 'BS_TITLE'")[0];
			Assert.Equal(CYDETOR.Localization.Localizer.GetString(FinancialReportStringId.BS_TITLE), title["Default"]);
			Assert.Equal("", title["Text1"]);
		}

		[Fact]
		public void CriteriaLoadedAutomaticallyAreKeptUnderTheirStatementsDefaultName()
		{
			// The name is "__$" plus the statement code, with B becoming BS and P2 becoming PL2.
			// An unknown code gives null.
			Assert.Equal("__$BS", FormLoadCriteria.GetDefaultReportName("B"));
			Assert.Equal("__$PL2", FormLoadCriteria.GetDefaultReportName("P2"));
			Assert.Null(FormLoadCriteria.GetDefaultReportName("X"));
		}
	}
}
