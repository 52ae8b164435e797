/*
 * FormItemCode.Validate takes a code, a UOM, the loaded item table and a callback that reports a
 * code as taken; a null result means the item is accepted and any other result is a message.
 */
using System.Data;
using CYDETOR.TelroNex.Stock.Item;
using Xunit;

namespace Tests.Stock
{
	/// <summary>A new item's code and UOM in the all-stock-item window (item maintenance).</summary>
	public class ItemCodeTests
	{
		[Fact]
		public void NewItemNeedsAFreeCodeAndAUOM()
		{
			DataTable items = new DataTable("Item");
			items.Columns.Add("ItemCode", typeof(string));
			items.Rows.Add("APPLE");
			Assert.Null(FormItemCode.Validate("PEAR", "PCS", items, code => false));
			Assert.NotNull(FormItemCode.Validate(" ", "PCS", items, null));
			Assert.NotNull(FormItemCode.Validate("PEAR", "", items, null));
			// Lower-case apple is refused against APPLE with no callback given, so the table
			// lookup ignores case.
			Assert.NotNull(FormItemCode.Validate("apple", "PCS", items, null));
			Assert.NotNull(FormItemCode.Validate("PLUM", "PCS", items, code => code == "PLUM"));
		}
	}
}
