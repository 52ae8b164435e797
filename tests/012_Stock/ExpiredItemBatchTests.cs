using System.Reflection;
using CYDETOR.Data;
using CYDETOR.TelroNex.Stock;
using CYDETOR.TelroNex.Stock.ExpiredItemBatch;
using Xunit;

namespace Tests.Stock
{
	/// <summary>
	/// Expired item batches (part 012 ExpiredItemBatch): the query picks batches by expiry or by
	/// last sale date, and shows balances in the UOM the report asks for.
	/// </summary>
	public class ExpiredItemBatchTests
	{
		private static string Part(string method, ShowUOMOption uom, ExpiryItemBy by)
		{
			ExpiredItemBatch batch = ExpiredItemBatch.Create(new DBSetting(DBServerType.SQL, "Data Source=offline"));
			BindingFlags flags = BindingFlags.NonPublic | BindingFlags.Instance;
			typeof(ExpiredItemBatch).GetField("myUOMOption", flags).SetValue(batch, uom);
			typeof(ExpiredItemBatch).GetField("myExpiryItemBy", flags).SetValue(batch, by);
			return (string)typeof(ExpiredItemBatchSQL).GetMethod(method, flags).Invoke(batch, null);
		}

		[Fact]
		public void BatchesArePickedByTheChosenDate()
		{
			Assert.Equal("A.ExpiryDate>=@FromDate AND A.ExpiryDate<=@ToDate ", Part("ExpiryByItem", ShowUOMOption.ShowMultiUOM, ExpiryItemBy.ExpiryDate));
			Assert.Equal("A.LastSaleDate>=@FromDate AND A.LastSaleDate<=@ToDate ", Part("ExpiryByItem", ShowUOMOption.ShowMultiUOM, ExpiryItemBy.LastSaleDate));
		}

		[Fact]
		public void BalanceFollowsTheUOMOption()
		{
			Assert.Equal("SUM(B.BalQty)AS BalQty ", Part("GetSelection", ShowUOMOption.ShowMultiUOM, ExpiryItemBy.ExpiryDate));
			// The report UOM divides by its rate, guarded against a missing or zero rate.
			Assert.StartsWith("CASE When (J.Rate IS Null) OR (J.Rate = 0) Then 0", Part("GetSelection", ShowUOMOption.ShowDefaultReportUOM, ExpiryItemBy.ExpiryDate));
			Assert.Equal("(SUM(B.BalQty) * I.Rate) AS BalQty ", Part("GetSelection", ShowUOMOption.ShowSmallestUOM, ExpiryItemBy.ExpiryDate));
			// The UOM shown is the one grouped by.
			Assert.Equal("Item.ReportUOM AS UOM, ", Part("GetUOM", ShowUOMOption.ShowDefaultReportUOM, ExpiryItemBy.ExpiryDate));
			Assert.Equal(",Item.ReportUOM ", Part("GroupUOM", ShowUOMOption.ShowDefaultReportUOM, ExpiryItemBy.ExpiryDate));
		}
	}
}
