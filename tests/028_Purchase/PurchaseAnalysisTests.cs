/*
 * Checks purchase report pieces on data already in memory. LoadedAnalysis puts hand-made PI, CP
 * and PR tables into the monthly analysis's data set. SumUpAllTables and SummaryTable then merge
 * these into one row per supplier, with a local amount column per month. A bare report data set
 * checks the detail listing's transfer-to-status link. The supplier price list criteria's header
 * lines and its saved settings are checked last.
 */
using System.Collections;
using System.Data;
using CYDETOR.TelroNex.Invoicing.Purchase;
using CYDETOR.TelroNex.Invoicing.Purchase.MonthlyPurchaseAnalysis;
using CYDETOR.TelroNex.Invoicing.Purchase.SupplierPriceList;
using CYDETOR.TelroNex.SearchFilter;
using Xunit;

namespace Tests.Purchase
{
	/// <summary>
	/// The purchase analysis and report windows after their queries have run: the monthly
	/// analysis merges the invoice, cash purchase and return rows, and the supplier price list
	/// prints its criteria.
	/// </summary>
	public class PurchaseAnalysisTests
	{
		/// <summary>The analysis holding the rows its PI, CP and PR queries return.</summary>
		private class LoadedAnalysis : MonthlyPurchaseAnalysis
		{
			/// <summary>
			/// The inherited data set field is filled directly, so the analysis holds only these
			/// tables and no query runs.
			/// </summary>
			public LoadedAnalysis(params DataTable[] tables)
			{
				myMonthlyPurchaseAnalysisDataSet = new DataSet();
				foreach (DataTable table in tables)
					myMonthlyPurchaseAnalysisDataSet.Tables.Add(table);
			}
		}

		/// <summary>
		/// Every row has the same supplier, description and currency, so the merge sees one
		/// supplier. Each row carries a month key in Date and a TotalAmount.
		/// </summary>
		private static DataTable Rows(string name, params object[][] rows)
		{
			DataTable table = new DataTable(name);
			foreach (string column in new[] { "GroupID1", "GroupIDDescription1", "GroupIDName1", "CurrencyCode", "Date" })
				table.Columns.Add(column, typeof(string));
			table.Columns.Add("TotalAmount", typeof(decimal));
			foreach (object[] row in rows)
				table.Rows.Add("400-A001", "Supplier A", "Creditor", "MYR", row[0], row[1]);
			return table;
		}

		[Fact]
		public void MonthlyAnalysisAddsPurchasesTakesOffReturnsAndSpreadsMonthsIntoColumns()
		{
			LoadedAnalysis analysis = new LoadedAnalysis(
				Rows(MonthlyPurchaseAnalysis.PITABLENAME, new object[] { "2026-01", 100m }, new object[] { "2026-02", 50m }),
				Rows(MonthlyPurchaseAnalysis.CPTABLENAME, new object[] { "2026-01", 30m }),
				Rows(MonthlyPurchaseAnalysis.PRTABLENAME, new object[] { "2026-02", 50m }, new object[] { "2026-03", 20m }));

			analysis.SumUpAllTables(true, 1, false);
			// The three month captions map to LocalMonth1 to LocalMonth3 in list order.
			analysis.SummaryTable(new ArrayList { "Jan-2026", "Feb-2026", "Mar-2026" });

			DataRow row = (DataRow)Assert.Single(analysis.MonthlyPurchaseAnalysisDataSet.Tables[MonthlyPurchaseAnalysis.PURCHASEANALYSISTABLENAME].Rows);
			Assert.Equal("400-A001", row["GroupID1"]);
			// Jan is PI 100 + CP 30 = 130, Feb is PI 50 − PR 50 = 0, and Mar is −20 from returns
			// alone. The total is 130 + 0 − 20 = 110.
			Assert.Equal(130m, row["LocalMonth1"]);
			// A month the returns cancel out shows blank rather than 0.
			Assert.Equal(System.DBNull.Value, row["LocalMonth2"]);
			Assert.Equal(-20m, row["LocalMonth3"]);
			Assert.Equal(110m, row["TotalPurchase"]);
		}

		/// <summary>A report data set with no data dictionary, holding the tables given.</summary>
		private class BareReportDataSet : CYDETOR.TelroNex.Report.DocumentReportDataSet
		{
		}

		[Fact]
		public void DetailListingWithLineKeysAndADetailTableLinksTheLineStatusOnce()
		{
			BareReportDataSet report = new BareReportDataSet();
			DataTable master = report.Tables.Add("Master");
			foreach (string column in new[] { "DocKey", "ToDocKey", "DtlKey" })
				master.Columns.Add(column, typeof(long));
			report.Tables.Add("Detail").Columns.Add("DtlKey", typeof(long));

			// The status link is generated for the "PO" document type.
			new PurchaseReportHelper(report, null).GenerateTransferToStatusForDetailListing("PO");

			// The status table is added under its spaced name and is related to Master, not to
			// Detail.
			Assert.True(report.Tables.Contains("Detail Transfer To Status"));
			Assert.Equal("Master", report.Relations["DetailTransferToStatusRelation"].ParentTable.TableName);
		}

		[Fact]
		public void SupplierPriceListPrintsItsFiltersAndOrdering()
		{
			SupplierPriceListFormCriteria criteria = new SupplierPriceListFormCriteria();
			// With no filter set, the first line states that there is no filter.
			Assert.Equal("Filter Options: No Filter", criteria.ReadableTextArray[0]);

			criteria.ItemGroupFilter.Type = FilterType.ByIndividual;
			criteria.ItemGroupFilter.Add("HW");
			criteria.GroupBy = SupplierPriceListGroupByOption.Area;
			string[] lines = criteria.ReadableTextArray;
			Assert.StartsWith("Filter Options: Stock Group", lines[0]);
			Assert.Contains("HW", lines[0]);
			// Item Code is the default sort, and the group by comes at the end of the third line.
			Assert.Equal("Report Options: Sort By: Item Code", lines[1]);
			Assert.EndsWith("Group By: Area", lines[2]);
		}

		[Fact]
		public void SupplierPriceListReopensOnTheCriteriaItSavedLast()
		{
			// A fresh book name on each run keeps settings saved by earlier runs out of this one.
			CYDETOR.Data.DBSetting book = Tests.Invoicing.InvoicingFixWindowTests.Book("r46-supplier-price-list-" + System.Guid.NewGuid().ToString("N"), "ADMIN");
			SupplierPriceListFormHelper helper = SupplierPriceListFormHelper.Create(book);
			helper.Criteria.GroupBy = SupplierPriceListGroupByOption.Area;
			helper.SaveSetting();

			// A second helper made on the same book reads back what SaveSetting stored.
			Assert.Equal(SupplierPriceListGroupByOption.Area, SupplierPriceListFormHelper.Create(book).Criteria.GroupBy);
		}
	}
}
