/*
 * Tests BudgetDetail on a three-account tree built in memory. Editing a child account's month
 * rolls up into the parent's same month and into each row's Total, and marks the budget as
 * changed; Cancel clears that. Stored period rows are placed into Month columns by their offset
 * from StartPeriodNo. BudgetFormHelper's report table gets one label column and one total column
 * for each month of the fiscal year.
 */
using System;
using System.Data;
using CYDETOR.TelroNex.GL.Budget;
using Xunit;

namespace Tests.GL
{
	public class BudgetTests
	{
		// An account tree: 500-000 (Expenses) holds 500-100 and 500-200; a month column per period.
		private static BudgetDetail Create(DataTable periods)
		{
			DataTable balance = new DataTable("BudgetPBalance");
			balance.Columns.Add("AccNo", typeof(string));
			balance.Columns.Add("ParentAccNo", typeof(string));
			for (int i = 1; i <= 12; i++)
				balance.Columns.Add("Month" + i, typeof(decimal));
			balance.Columns.Add("Total", typeof(decimal));
			balance.PrimaryKey = new[] { balance.Columns["AccNo"] };
			balance.Rows.Add("500-000", "");
			balance.Rows.Add("500-100", "500-000");
			balance.Rows.Add("500-200", "500-000");
			// AcceptChanges makes the empty tree the baseline, so HasChanges reflects only the
			// edits each test makes.
			balance.AcceptChanges();
			return new BudgetDetail(null, null, balance, new DataTable(), periods, 1, "", "");
		}

		[Fact]
		public void AMonthBudgetAddsUpToTheParentAccountAndTheTotals()
		{
			BudgetDetail budget = Create(new DataTable());
			DataTable t = budget.BudgetPBalanceTable;
			t.Rows.Find("500-100")["Month2"] = 130m;
			t.Rows.Find("500-200")["Month2"] = 20m;
			t.Rows.Find("500-100")["Month3"] = 50m;

			// 500-000 Month2 is 130 + 20 = 150, 500-100 Total is 130 + 50 = 180, and the parent
			// Total is 150 + 50 = 200.
			Assert.Equal(150m, t.Rows.Find("500-000")["Month2"]);
			Assert.Equal(180m, t.Rows.Find("500-100")["Total"]);
			Assert.Equal(200m, t.Rows.Find("500-000")["Total"]);
			Assert.True(budget.HasChanges);

			// A parent month that sums to nothing is left blank, not zero.
			t.Rows.Find("500-100")["Month3"] = 0m;
			Assert.Equal(DBNull.Value, t.Rows.Find("500-000")["Month3"]);
			// With Month3 blank, the parent total falls back to its Month2 sum of 150.
			Assert.Equal(150m, t.Rows.Find("500-000")["Total"]);

			budget.Cancel();
			Assert.False(budget.HasChanges);
		}

		[Fact]
		public void StoredPeriodsFillTheMonthColumnsOfTheBudgetYear()
		{
			DataTable periods = new DataTable();
			periods.Columns.Add("AccNo", typeof(string));
			periods.Columns.Add("PeriodNo", typeof(long));
			periods.Columns.Add("Amount", typeof(decimal));
			periods.Rows.Add("500-100", 15L, 70m);
			periods.Rows.Add("500-100", 12L, 99m);
			periods.Rows.Add("999-999", 14L, 5m);
			BudgetDetail budget = Create(periods);
			budget.StartPeriodNo = 13;
			budget.EndPeriodNo = 24;

			budget.GenerateBudgetPBalanceTable();

			DataRow row = budget.BudgetPBalanceTable.Rows.Find("500-100");
			// Period 15 with StartPeriodNo 13 lands in Month3 (15 - 13 + 1). No stored row falls
			// on period 24, so Month12 stays DBNull, and filling the table leaves HasChanges
			// false.
			Assert.Equal(70m, row["Month3"]);
			Assert.Equal(DBNull.Value, row["Month12"]);
			Assert.False(budget.HasChanges);
		}

		[Fact]
		public void TheBudgetReportHasAMonthColumnForEachPeriodOfTheFiscalYear()
		{
			BudgetFormHelper helper = new BudgetFormHelper(Tests.Core.OfflineBook.Create("Budget13"));
			DataTable twelve = helper.ReportOptions();
			Assert.True(twelve.Columns.Contains("TotalAmtMonth12"));
			Assert.False(twelve.Columns.Contains("TotalAmtMonth13"));

			// A thirteen-period fiscal year (as FormModifyBudget counts it) reports thirteen months.
			string[] labels = new string[13];
			for (int i = 0; i < 13; i++)
				labels[i] = new DateTime(2026, 1, 1).AddMonths(i).ToString("MMM yyyy");
			helper.TotalOfMonth = 13;
			helper.LabelMonth = labels;
			DataTable thirteen = helper.ReportOptions();

			Assert.Equal(labels[12], thirteen.Rows[0]["LabelMonth13"]);
			Assert.Equal(0m, thirteen.Rows[0]["TotalAmtMonth13"]);
			Assert.False(thirteen.Columns.Contains("LabelMonth14"));
		}
	}
}
