using CYDETOR.TelroNex.Manufacturing.StockAssemblyOrder;
using Xunit;

namespace Tests.Manufacturing
{
	/// <summary>
	/// Stock assembly order (part 010 StockAssemblyOrder): an order copied or imported over another
	/// keeps its own key, number, date, audit stamps and transfer links, and its lines their own keys
	/// and transferred quantities, while the assembly's content comes across.
	/// </summary>
	public class StockAssemblyOrderTests
	{
		[Theory]
		[InlineData("DocKey")]
		[InlineData("docno")]
		[InlineData("DocDate")]
		[InlineData("LastModified")]
		[InlineData("CreatedUserID")]
		[InlineData("TransferedQty")]
		[InlineData("FromDocType")]
		public void CopyKeepsTheOrdersIdentityAndTransfers(string column)
		{
			Assert.False(StockAssemblyOrder.CanCopyMasterField(column));
		}

		[Fact]
		public void CopyTakesTheAssemblyAndLinesButNotTheirKeys()
		{
			Assert.True(StockAssemblyOrder.CanCopyMasterField(DALStockAssemblyOrder.ItemCode));
			Assert.True(StockAssemblyOrder.CanCopyMasterField(DALStockAssemblyOrder.Qty));
			Assert.True(StockAssemblyOrder.CanCopyDetailField(DALStockAssemblyOrderDtl.ItemCode));
			Assert.True(StockAssemblyOrder.CanCopyDetailField(DALStockAssemblyOrderDtl.Rate));
			Assert.False(StockAssemblyOrder.CanCopyDetailField(DALStockAssemblyOrderDtl.DtlKey));
			Assert.False(StockAssemblyOrder.CanCopyDetailField("TransferedQty"));
			Assert.False(StockAssemblyOrder.CanCopyDetailField("OldDtlKey"));
		}
	}
}
