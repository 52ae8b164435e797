using CYDETOR.TelroNex.Manufacturing.StockAssembly;
using Xunit;

namespace Tests.Manufacturing
{
	/// <summary>
	/// Stock assembly (part 010 StockAssembly): an assembly copied or imported over another keeps its
	/// own key, number, date, total and audit stamps, and its lines their keys and order, while the
	/// assembled item and its materials come across.
	/// </summary>
	public class StockAssemblyTests
	{
		[Fact]
		public void CopyKeepsIdentityAndTakesTheAssembly()
		{
			foreach (string column in new[] { "DocKey", "DOCNO", "DocDate", "Total", "Cancelled", "LastUpdate" })
				Assert.False(StockAssembly.CanCopyMasterField(column), column);
			foreach (string column in new[] { "DtlKey", "Seq", "OldDtlKey" })
				Assert.False(StockAssembly.CanCopyDetailField(column), column);

			Assert.True(StockAssembly.CanCopyMasterField("ItemCode"));
			Assert.True(StockAssembly.CanCopyMasterField("Qty"));
			Assert.True(StockAssembly.CanCopyDetailField("ItemCode"));
			Assert.True(StockAssembly.CanCopyDetailField("Qty"));
		}
	}
}
