/*
 * Subclasses AccountInquiry with loaders that return fixed tables, then checks how accounts are
 * chosen with their sub-accounts and how cash flow adds up over an account tree. Only the chart
 * and the bank transactions hold rows; every other lookup table comes back empty.
 */
using System;
using System.Data;
using CYDETOR.TelroNex.GL;
using CYDETOR.TelroNex.GL.FinancialReport;
using Xunit;

namespace Tests.FinancialReport
{
	public class AccountInquiryTests
	{
		// A chart of accounts held in memory: 300 (bank and cash) with 310 and 320; 310 has 311.
		private class Book : AccountInquiry
		{
			/// <summary>
			/// Counts the calls to LoadBankTransaction so a test can show that repeated queries
			/// over one period and dimension pair reuse a single load.
			/// </summary>
			public int BankLoads;

			protected override DataTable LoadGLMastTable()
			{
				DataTable t = new DataTable("GLMast");
				t.Columns.Add("AccNo", typeof(string));
				t.Columns.Add("ParentAccNo", typeof(string));
				t.Columns.Add("AccType", typeof(string));
				t.PrimaryKey = new[] { t.Columns["AccNo"] };
				t.Rows.Add("300-000", null, "BA");
				t.Rows.Add("310-000", "300-000", "BA");
				t.Rows.Add("311-000", "310-000", "BA");
				t.Rows.Add("320-000", "300-000", "BA");
				t.Rows.Add("500-000", null, "EP");
				return t;
			}

			/// <summary>
			/// Account 300 has no transactions of its own, and 500 lies outside the 300 tree, so
			/// its large amounts would show up in any total that wrongly included it.
			/// </summary>
			protected override DataTable LoadBankTransaction(Dimension project, Dimension department, DateTime startDate, DateTime endDate)
			{
				BankLoads++;
				DataTable t = new DataTable();
				t.Columns.Add("AccNo", typeof(string));
				foreach (string c in new[] { "DR", "CR", "HomeDR", "HomeCR" })
					t.Columns.Add(c, typeof(decimal));
				t.PrimaryKey = new[] { t.Columns["AccNo"] };
				t.Rows.Add("310-000", 100m, 30m, 400m, 120m);
				t.Rows.Add("311-000", 10m, 50m, 40m, 200m);
				t.Rows.Add("500-000", 999m, 0m, 999m, 0m);
				return t;
			}

			protected override DataTable LoadAccTypeTable() { return new DataTable(); }
			protected override DataTable LoadReportCategoryTable() { return new DataTable(); }
			protected override DataTable LoadAssetLinkTable() { return new DataTable(); }
			protected override DataTable LoadProjectTable() { return new DataTable(); }
			protected override DataTable LoadDepartmentTable() { return new DataTable(); }
		}

		[Fact]
		public void ARowOfAccountsTakesEachChosenAccountOnceWithItsSubAccounts()
		{
			Book book = new Book();
			// 311 is already under the chosen 310, so it comes in once, as 310's sub-account.
			DataTable accounts = book.GetAccounts(new[] { "311-000", "310-000", "999-999" });
			Assert.Equal(new[] { "310-000", "311-000" }, Column(accounts));
			// 310's parent in the chart is 300, but in the result the chosen top account's
			// ParentAccNo is DBNull.
			Assert.Equal(DBNull.Value, accounts.Rows[0]["ParentAccNo"]);

			accounts = book.GetAccounts("300-000", "399-999");
			// The range takes 300, 310, 311 and 320, but not 500. Excluding 310 then also removes
			// its sub-account 311.
			Assert.Equal(4, accounts.Rows.Count);
			book.ExcludeAccounts(accounts, new[] { "310-000" });
			Assert.Equal(new[] { "300-000", "320-000" }, Column(accounts));
		}

		[Fact]
		public void CashFlowOfAnAccountAddsUpItsSubAccountsBankTransactions()
		{
			Book book = new Book();
			Dimension all = new Dimension();
			DateTime from = new DateTime(2024, 1, 1), to = new DateTime(2024, 12, 31);

			Money net = book.GetNetCashFlow("300-000", all, all, from, to);
			// Net is credits minus debits over 310 and 311: CR 30+50=80, DR 100+10=110, giving
			// -30. For home amounts, 120+200=320 and 400+40=440, giving -120.
			Assert.Equal(80m - 110m, net.Value);
			Assert.Equal(320m - 440m, net.LocalValue);
			// Positive is the summed CR of 310 and its sub 311 (30+50=80). Negative is the DR of
			// 311 alone (10).
			Assert.Equal(80m, book.GetPositiveCashFlow("310-000", all, all, from, to).Value);
			Assert.Equal(10m, book.GetNegativeCashFlow("311-000", all, all, from, to).Value);
			// The same period and dimensions read the bank transactions once.
			Assert.Equal(1, book.BankLoads);
			// A null project dimension is refused outright instead of being read as "all".
			Assert.Throws<ArgumentNullException>(() => book.GetNetCashFlow("300-000", null, all, from, to));
		}

		private static string[] Column(DataTable t)
		{
			string[] result = new string[t.Rows.Count];
			for (int i = 0; i < result.Length; i++) result[i] = t.Rows[i]["AccNo"].ToString();
			return result;
		}
	}
}
