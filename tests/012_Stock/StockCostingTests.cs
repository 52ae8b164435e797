using System.Data;
using System.Reflection;
using CYDETOR.TelroNex.Stock;
using Xunit;

namespace Tests.Stock
{
	/// <summary>
	/// Posting the stock documents' lines (part 012 StockCosting, used by adjustment, issue,
	/// receive, transfer, write-off, update cost and UOM conversion): a line that refers to
	/// another takes that line's cost, converted between their UOMs.
	/// </summary>
	public class StockCostingTests
	{
		[Fact]
		public void ReferredCostFollowsTheUOMRates()
		{
			// A carton of 12 costing 12 gives a unit cost of 1, and back.
			Assert.Equal(1m, StockCosting.ConvertCost(12m, 12m, 1m, false));
			Assert.Equal(24m, StockCosting.ConvertCost(2m, 1m, 12m, false));
			Assert.Equal(12m, StockCosting.ConvertCost(12m, 12m, 1m, true));
			Assert.Equal(12m, StockCosting.ConvertCost(12m, 0m, 1m, false));
		}

		[Fact]
		public void LineOfTheSameDocumentIsReferredByMinusItsDtlKey()
		{
			DataTable posted = new DataTable();
			posted.Columns.Add("DtlKey", typeof(long));
			posted.Columns.Add("StockDTLKey", typeof(long));
			posted.Rows.Add(new object[] { 7L, 501L });
			MethodInfo resolve = typeof(StockCosting).GetMethod("ResolveReferTo", BindingFlags.NonPublic | BindingFlags.Static);
			// The transfer's incoming line names its outgoing line 7 as -7: it becomes the movement posted for it.
			Assert.Equal(501L, (long)resolve.Invoke(null, new object[] { -7L, posted }));
			// A line not posted yet refers to nothing; a movement key of an earlier document stays.
			Assert.Equal(0L, (long)resolve.Invoke(null, new object[] { -8L, posted }));
			Assert.Equal(42L, (long)resolve.Invoke(null, new object[] { 42L, posted }));
		}

		/// <summary>One weighted-average running cost row held in memory instead of UTDStockCost.</summary>
		private class InMemoryUTDCosting : UTDCosting
		{
			public readonly DataRow Row;

			public InMemoryUTDCosting(decimal qty, decimal cost)
			{
				foreach (string column in new[] { "UTDQty", "UTDCost", "AverageCost", "AdjustedCost" })
					myUTDStockCostTable.Columns.Add(column, typeof(decimal));
				Row = myUTDStockCostTable.Rows.Add(qty, cost, cost / qty, 0m);
			}

			protected override void LoadUTDCostingTable(UTDCostHelper param)
			{
				myUTDStockCostRow = Row;
			}
		}

		private class WeightedAverageItem : UTDCostHelper
		{
			public WeightedAverageItem()
			{
				myCostingMethod = CostingMethod.WeightedAverage;
			}
		}

		[Fact]
		public void RemovingAValueOnlyAdjustmentTakesItsAmountOut()
		{
			// 10 units worth 100; a value-only line (qty 0) adds 50 to the value, and removing
			// that document takes the 50 out again.
			InMemoryUTDCosting utd = new InMemoryUTDCosting(10m, 100m);
			utd.AddInQty(new WeightedAverageItem(), 0m, 50m);
			Assert.Equal(150m, (decimal)utd.Row["UTDCost"]);
			utd.DeleteInQty(new WeightedAverageItem(), 0m, 50m);
			Assert.Equal(100m, (decimal)utd.Row["UTDCost"]);
			Assert.Equal(10m, (decimal)utd.Row["AverageCost"]);
		}
	}
}
