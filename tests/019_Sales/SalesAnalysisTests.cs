/*
 * Two tests generate grouping SQL through the form helpers and read the private joinSQL back to
 * check that no table alias is joined twice. Two other tests fill the per-document-type totals
 * tables by hand and inject them through LoadedAnalysis. They then call SumUpAllTables, which
 * merges those tables into the temporary sales table keyed by GroupID1 and CurrencyCode;
 * SummaryTable then turns that table into net sales figures.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Reflection;
using System.Runtime.Serialization;
using System.Text.RegularExpressions;
using CYDETOR.TelroNex.Invoicing.Sales.MonthlySalesAnalysis;
using CYDETOR.TelroNex.Invoicing.Sales.SalesAnalysisByDocument;
using Tests.Core;
using Xunit;

namespace Tests.Sales
{
	/// <summary>
	/// Sales analysis by document: the per-document-type totals that the queries return are summed
	/// into one row per group and currency, credit notes counting against sales.
	/// </summary>
	public class SalesAnalysisTests
	{
		/// <summary>
		/// Sets the protected dataset directly, so the sums work on the tables a test built.
		/// </summary>
		private class LoadedAnalysis : SalesAnalysisByDocument
		{
			public LoadedAnalysis(DataSet ds)
			{
				mySalesAnalysisByDocumentDataSet = ds;
			}

			public LoadedAnalysis(DataSet ds, bool includePointOfSale) : this(ds)
			{
				// Marks the point of sale table as installed and included, so the OS totals are
				// read.
				myIsPOSTableInstalled = includePointOfSale;
				myIsIncludeOS = includePointOfSale;
			}
		}

		/// <summary>
		/// Adds a totals table with the six columns the sums read; each row's values are given in
		/// column order.
		/// </summary>
		private static DataTable Totals(DataSet ds, string name, params object[][] rows)
		{
			DataTable table = ds.Tables.Add(name);
			table.Columns.Add("GroupID1", typeof(string));
			table.Columns.Add("GroupIDDescription1", typeof(string));
			table.Columns.Add("GroupIDName1", typeof(string));
			table.Columns.Add("CurrencyCode", typeof(string));
			table.Columns.Add("TotalAmount", typeof(decimal));
			table.Columns.Add("BalanceCFQty", typeof(decimal));
			foreach (object[] row in rows)
				table.Rows.Add(row);
			return table;
		}

		/// <summary>The table aliases the helper's built joins use, one per join.</summary>
		private static List<string> JoinAliases(object helper)
		{
			string joins = (string)helper.GetType().GetField("joinSQL", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(helper);
			List<string> aliases = new List<string>();
			// Captures the word between the joined table and ON, which is the alias; a join
			// written in another form, such as with AS, is not counted.
			foreach (Match m in Regex.Matches(joins, @"JOIN \w+ (\w+) ON"))
				aliases.Add(m.Groups[1].Value);
			return aliases;
		}

		[Fact]
		public void MonthlyAnalysisByItemLocationThenSalesLocationJoinsEachOnceWithBranchDetail()
		{
			// The helper works on a fresh offline book with a unique name on each run.
			MonthlySalesAnalysisFormHelper helper = new MonthlySalesAnalysisFormHelper(OfflineBook.Create("r9sales-msa-" + Guid.NewGuid().ToString("N")));
			helper.Criteria.GroupLevel1 = 8;	// item location
			helper.Criteria.GroupLevel2 = 5;	// sales location, shifted by the leading None
			helper.Criteria.ShowDetail2 = true;
			helper.Criteria.IncludeEmpty2 = true;

			helper.GenerateAllGroupSQLs();

			List<string> aliases = JoinAliases(helper);
			// Equal counts with and without duplicates mean that no alias was joined twice.
			Assert.Equal(new HashSet<string>(aliases).Count, aliases.Count);
			// A debtor-side level 2 shows branches.
			Assert.Contains("b", aliases);
			// The branch table is joined once, under the alias b.
			Assert.DoesNotContain("b1", aliases);
		}

		[Fact]
		public void ItemGroupThenItemCodeWithBothDetailsJoinsTheBatchOnce()
		{
			// Made without its constructor, which asks the server for the user's rights.
			SalesAnalysisByDocumentFormHelper helper = (SalesAnalysisByDocumentFormHelper)FormatterServices.GetUninitializedObject(typeof(SalesAnalysisByDocumentFormHelper));
			// The skipped constructor leaves GridColName null, so it gets an empty list; the
			// criteria is also made without its constructor.
			typeof(SalesAnalysisByDocumentFormHelper).GetField("GridColName", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(helper, new ArrayList());
			helper.Criteria = (SalesAnalysisByDocumentCriteria)FormatterServices.GetUninitializedObject(typeof(SalesAnalysisByDocumentCriteria));
			helper.Criteria.GroupLevel1 = SalesAnalysisByDocumentGroupBy1Option.ItemGroup;
			helper.Criteria.GroupLevel2 = SalesAnalysisByDocumentGroupBy2Option.ItemCode;
			helper.Criteria.ShowDetail1 = true;
			helper.Criteria.ShowDetail2 = true;

			// This grouping with both details is expected to select SQL type 5.
			Assert.Equal(5, helper.GetSQLType());
			helper.GenerateAllGroupSQLs();

			List<string> aliases = JoinAliases(helper);
			Assert.Equal(new HashSet<string>(aliases).Count, aliases.Count);
		}

		[Fact]
		public void InvoicesAndCreditNotesAreSummedPerDebtorAndCurrency()
		{
			DataSet ds = new DataSet();
			// Brought forward: two rows of the same debtor merge into one.
			Totals(ds, SalesAnalysisByDocument.BALANCEBFTABLENAME,
				new object[] { "D1", "Debtor 1", "Debtor", "MYR", 30m, 3m },
				new object[] { "D1", "Debtor 1", "Debtor", "MYR", 20m, 2m });
			Totals(ds, SalesAnalysisByDocument.IVTABLENAME,
				new object[] { "D1", "Debtor 1", "Debtor", "MYR", 500m, 10m },
				new object[] { "D1", "Debtor 1", "Debtor", "USD", 70m, 1m },
				new object[] { "D2", "Debtor 2", "Debtor", "MYR", 200m, 4m });
			Totals(ds, SalesAnalysisByDocument.CNTABLENAME,
				new object[] { "D1", "Debtor 1", "Debtor", "MYR", 100m, 2m },
				new object[] { "D3", "Debtor 3", "Debtor", "MYR", 40m, 1m });

			new LoadedAnalysis(ds).SumUpAllTables(true, false, true, false, 1, false);

			DataTable sales = ds.Tables[SalesAnalysisByDocument.TEMPSALESTABLENAME];
			// The four rows are D1 MYR, D1 USD, D2 MYR and D3 MYR, and Rows.Find with two values
			// relies on the group and currency key. D1 MYR is 30 + 20 = 50 brought forward, plus
			// 500 invoiced, less 100 credited, giving 450; its quantity is 3 + 2 + 10 − 2 = 13.
			Assert.Equal(4, sales.Rows.Count);
			Assert.Equal(450m, sales.Rows.Find(new object[] { "D1", "MYR" })["TotalAmount"]);
			Assert.Equal(13m, sales.Rows.Find(new object[] { "D1", "MYR" })["BalanceCFQty"]);
			Assert.Equal(70m, sales.Rows.Find(new object[] { "D1", "USD" })["TotalAmount"]);
			Assert.Equal(200m, sales.Rows.Find(new object[] { "D2", "MYR" })["TotalAmount"]);
			// A debtor with only a credit note shows a negative total.
			Assert.Equal(-40m, sales.Rows.Find(new object[] { "D3", "MYR" })["TotalAmount"]);
			// The brought-forward rows were merged in place, leaving a single row.
			Assert.Equal(1, ds.Tables[SalesAnalysisByDocument.BALANCEBFTABLENAME].Rows.Count);
		}

		[Fact]
		public void CreditNotesStillCountWhenPointOfSaleIsIncluded()
		{
			DataSet ds = new DataSet();
			Totals(ds, SalesAnalysisByDocument.BALANCEBFTABLENAME);
			Totals(ds, SalesAnalysisByDocument.IVTABLENAME, new object[] { "D1", "Debtor 1", "Debtor", "MYR", 500m, 10m });
			Totals(ds, SalesAnalysisByDocument.CNTABLENAME, new object[] { "D1", "Debtor 1", "Debtor", "MYR", 100m, 2m });
			Totals(ds, SalesAnalysisByDocument.OSTABLENAME, new object[] { "D1", "Debtor 1", "Debtor", "MYR", 60m, 1m });
			LoadedAnalysis analysis = new LoadedAnalysis(ds, true);

			analysis.SumUpAllTables(true, false, true, false, 1, false);
			analysis.SummaryTable(true, false, true, false, 1);

			// IV 500 less CN 100 plus POS 60.
			DataRow row = ds.Tables[SalesAnalysisByDocument.SALESANALYSISTABLENAME].Rows[0];
			Assert.Equal(460m, row["NetSales"]);
			// The quantity follows the same signs: 10 less 2 plus 1 is 9.
			Assert.Equal(9m, row["NetSalesQty"]);
		}
	}
}
