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
	}
}
