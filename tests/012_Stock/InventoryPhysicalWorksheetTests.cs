/*
 * Tests how the inventory physical worksheet assembles its final SQL from the criteria flags, and
 * how the by-consignment variant builds its batch filter. CapturingWorksheet overrides GetItemQty
 * to record the built SQL fields instead of querying, so an Inquire with an empty SqlCommand
 * yields only text. ConsignmentBatchProbe sets the protected batch option and calls the private
 * WhereMasterSql through reflection.
 */
using System.Data.SqlClient;
using System.Reflection;
using CYDETOR.Data;
using CYDETOR.TelroNex.Stock;
using CYDETOR.TelroNex.Stock.InventoryPhysicalWorksheet;
using CYDETOR.TelroNex.Stock.InventoryPhysicalWorksheetByConsignment;
using Xunit;

namespace Tests.Stock
{
	/// <summary>
	/// Inventory physical worksheet (part 012 InventoryPhysicalWorksheet): the final select keeps
	/// items without movements or with a zero balance only when asked, and splits rows per
	/// location (and batch) when the worksheet is by location. The by-consignment worksheet
	/// filters batches by expiry as its batch option names.
	/// </summary>
	public class InventoryPhysicalWorksheetTests
	{
		private class CapturingWorksheet : InventoryPhysicalWorksheet
		{
			public CapturingWorksheet() : base(new DBSetting(DBServerType.SQL, "Data Source=offline")) { }
			public string FinalizeSql, FinalSelectCol;
			/// <summary>
			/// Inquire is expected to have built myFinalizeSQL and myFinalSelectCol by the time
			/// GetItemQty runs, so copying them here captures the finished text.
			/// </summary>
			public override void GetItemQty() { FinalizeSql = myFinalizeSQL; FinalSelectCol = myFinalSelectCol; }
		}

		private static CapturingWorksheet Inquire(bool includeNonTransaction, bool includeZero, bool byLocation, bool batch)
		{
			// Both the criteria and the worksheet get an SQL Server setting with an offline data
			// source. No connection is needed because GetItemQty is replaced.
			InventoryPhysicalWorksheetCriteria criteria = new InventoryPhysicalWorksheetCriteria(new DBSetting(DBServerType.SQL, "Data Source=offline"));
			criteria.IncludeNonTransactionItem = includeNonTransaction;
			criteria.IncludeZeroBalance = includeZero;
			criteria.ByLocation = byLocation;
			criteria.BatchVisible = batch;
			CapturingWorksheet sheet = new CapturingWorksheet();
			sheet.Inquire(new SqlCommand(), "", "", "", "", "", "", criteria, false);
			return sheet;
		}

		[Fact]
		public void ItemsWithoutStockAreLeftOutUnlessAskedFor()
		{
			// With neither flag, rows with a null or zero available quantity are dropped.
			// Including non-transaction items keeps the nulls but still drops zero. Adding zero
			// balance drops the WHERE clause entirely.
			Assert.EndsWith(" WHERE t.AvailableQty IS NOT NULL AND t.AvailableQty<>0", Inquire(false, false, false, false).FinalizeSql);
			Assert.EndsWith("ON i.ItemCode = t.ItemCode WHERE t.AvailableQty<>0", Inquire(true, false, false, false).FinalizeSql);
			Assert.EndsWith("ON i.ItemCode = t.ItemCode", Inquire(true, true, false, false).FinalizeSql);
		}

		[Fact]
		public void ByLocationJoinsTheLocationAndKeepsTheBatch()
		{
			CapturingWorksheet sheet = Inquire(true, true, true, true);
			Assert.Contains("LEFT OUTER JOIN vLocation l ON l.Location = t.Location", sheet.FinalizeSql);
			// By location with batches visible, the select list ends with location and batch
			// number. Without location, no Location column appears at all.
			Assert.EndsWith("b.Location, b.BatchNo", sheet.FinalSelectCol);
			Assert.DoesNotContain("Location", Inquire(true, true, false, false).FinalSelectCol);
		}

		private class ConsignmentBatchProbe : InventoryPhysicalWorksheetByConsignmentSQL
		{
			public string BatchCondition(PrintBatchOption option)
			{
				// The option is stored before the call because WhereMasterSql takes no arguments
				// and reads it from the field.
				myBatchOption = option;
				return (string)typeof(InventoryPhysicalWorksheetByConsignmentSQL).GetMethod("WhereMasterSql", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(this, null);
			}
		}

		[Fact]
		public void ByConsignmentBatchOptionFiltersAsNamed()
		{
			ConsignmentBatchProbe probe = new ConsignmentBatchProbe();
			// All batches adds no condition. Active and expired compare expiry with @ToDate in
			// opposite directions, and empty tests for a null expiry.
			Assert.Equal("", probe.BatchCondition(PrintBatchOption.PrintAllBatch));
			Assert.Contains("O.ExpiryDate >= @ToDate", probe.BatchCondition(PrintBatchOption.PrintActiveBatch));
			Assert.Contains("O.ExpiryDate IS NULL", probe.BatchCondition(PrintBatchOption.PrintEmptyBatch));
			Assert.Contains("O.ExpiryDate < @ToDate", probe.BatchCondition(PrintBatchOption.PrintExpiredBatch));
		}
	}
}
