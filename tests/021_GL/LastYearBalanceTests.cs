/*
 * Tests PBalanceDetail over a two-account tree that has amount and home-amount columns for two
 * months. Stored period rows fill their month as DR minus CR in both currencies, without marking
 * any change. Editing a child's month rolls up into the parent, a parent that sums to zero is
 * blanked, and Cancel discards the edits.
 */
using System;
using System.Data;
using CYDETOR.TelroNex.GL.LastYearBalance;
using Xunit;

namespace Tests.GL
{
	public class LastYearBalanceTests
	{
		// 300-000 holds 310-000; two months of last year's balances, in amount and home amount.
		private static PBalanceDetail Create(DataTable periods)
		{
			DataTable t = new DataTable("FinalizePBalance");
			t.Columns.Add("AccNo", typeof(string));
			t.Columns.Add("ParentAccNo", typeof(string));
			for (int i = 1; i <= 2; i++)
			{
				t.Columns.Add("Month" + i + "Amt", typeof(decimal));
				t.Columns.Add("Month" + i + "HomeAmt", typeof(decimal));
			}
			t.PrimaryKey = new[] { t.Columns["AccNo"] };
			t.Rows.Add("300-000", "");
			t.Rows.Add("310-000", "300-000");
			t.AcceptChanges();
			return new PBalanceDetail(null, null, t, new DataTable(), periods, "", "", 2);
		}

		[Fact]
		public void StoredPeriodsFillTheirMonthsAsDebitLessCredit()
		{
			DataTable periods = new DataTable();
			periods.Columns.Add("AccNo", typeof(string));
			periods.Columns.Add("PeriodNo", typeof(long));
			foreach (string c in new[] { "DR", "CR", "HomeDR", "HomeCR" })
				periods.Columns.Add(c, typeof(decimal));
			periods.Rows.Add("310-000", 101L, 100m, 30m, 400m, 120m);
			PBalanceDetail detail = Create(periods);
			detail.StartPeriodNo = 100;

			detail.GeneratePBalanceTable();

			DataRow row = detail.FinalizePBalanceTable.Rows.Find("310-000");
			// Period 101 with StartPeriodNo 100 is Month2, so the amounts are 100 - 30 = 70 and
			// 400 - 120 = 280.
			Assert.Equal(70m, row["Month2Amt"]);
			Assert.Equal(280m, row["Month2HomeAmt"]);
			Assert.False(detail.HasChanges);
		}

		[Fact]
		public void AnEditedBalanceRollsUpToItsParentAndCancelDropsIt()
		{
			PBalanceDetail detail = Create(new DataTable());
			DataTable t = detail.FinalizePBalanceTable;
			t.Rows.Find("310-000")["Month1Amt"] = 50m;
			// The second assignment replaces the first, so the parent holds 80, not 130.
			t.Rows.Find("310-000")["Month1Amt"] = 80m;
			t.Rows.Find("310-000")["Month1HomeAmt"] = 320m;
			Assert.Equal(80m, t.Rows.Find("300-000")["Month1Amt"]);
			Assert.Equal(320m, t.Rows.Find("300-000")["Month1HomeAmt"]);

			// A parent that sums to nothing is left blank.
			t.Rows.Find("310-000")["Month1Amt"] = 0m;
			Assert.Equal(DBNull.Value, t.Rows.Find("300-000")["Month1Amt"]);

			detail.Cancel();
			Assert.False(detail.HasChanges);
		}
	}
}
