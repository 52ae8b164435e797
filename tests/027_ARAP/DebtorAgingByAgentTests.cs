/*
 * Checks that sorting the debtor aging detail fills a Balance column that runs Outstanding per
 * debtor and sales agent in DocDate order. The rows themselves stay where they were added in the
 * table.
 */
using System;
using System.Data;
using CYDETOR.TelroNex.ARAP.DebtorAgingByAgent;
using Xunit;

namespace Tests.ARAP
{
	/// <summary>Debtor aging by agent: the detail's running balance per debtor and sales agent.</summary>
	public class DebtorAgingByAgentTests
	{
		/// <summary>
		/// The subclass only assigns the inherited result data set, so SortDetail works on rows
		/// built here without running a query.
		/// </summary>
		private class Aging : DebtorAgingByAgent
		{
			public Aging(DataSet result)
			{
				myResultDataSet = result;
			}
		}

		[Fact]
		public void TheDetailRunsABalancePerDebtorAndAgentInTheChosenOrder()
		{
			DataSet ds = new DataSet();
			DataTable detail = ds.Tables.Add(DebtorAgingByAgent.DETAILTABLENAME);
			detail.Columns.Add("GroupDebtorCode", typeof(string));
			detail.Columns.Add("SalesAgent", typeof(string));
			detail.Columns.Add("DocDate", typeof(DateTime));
			detail.Columns.Add("Outstanding", typeof(decimal));
			detail.Rows.Add("300-A001", "JOHN", new DateTime(2024, 1, 1), 100m);
			detail.Rows.Add("300-A001", "JOHN", new DateTime(2024, 3, 1), 25m);
			detail.Rows.Add("300-A001", "JOHN", new DateTime(2024, 2, 1), -40m);
			detail.Rows.Add("300-A001", "MARY", new DateTime(2024, 1, 5), 10m);
			detail.Rows.Add("300-B002", "JOHN", new DateTime(2024, 1, 9), 5m);

			// Balances follow date order but are read in insertion order. JOHN's Jan 100 gives
			// 100, Feb −40 gives 60, and Mar 25 gives 85. MARY and debtor B002 each start again
			// from their own amount.
			new Aging(ds).SortDetail(new[] { "DocDate" });

			decimal[] balances = new decimal[detail.Rows.Count];
			for (int i = 0; i < balances.Length; i++)
				balances[i] = (decimal)detail.Rows[i]["Balance"];
			Assert.Equal(new[] { 100m, 85m, 60m, 10m, 5m }, balances);
		}
	}
}
