/*
 * Checks that typing a discount on a row marked Delete clears that mark and reports the bad
 * discount text through InvalidDiscountFormatEventHandle exactly once.
 */
using System.Collections.Generic;
using System.Data;
using CYDETOR.TelroNex.Stock.Item;
using Xunit;

namespace Tests.Stock
{
	/// <summary>The price book entry (part 013 Item/ItemPriceSystem).</summary>
	public class ItemPriceTests
	{
		[Fact]
		public void DiscountTypedOnAGeneratedRowIsChecked()
		{
			DataSet data = new DataSet();
			DataTable prices = data.Tables.Add(ItemPriceEntities.ItemPriceTableName);
			prices.Columns.Add("Delete", typeof(bool));
			prices.Columns.Add("DetailDiscount1", typeof(string));
			// The generated row starts with Delete set and an empty discount.
			DataRow generated = prices.Rows.Add(true, "");
			ItemPriceEntities entities = new ItemPriceEntities(data, null, "", "", "", "", "", null, "", "", "", false, false, false, false);
			List<string> errors = new List<string>();
			entities.InvalidDiscountFormatEventHandle = message => errors.Add(message);

			// The text 10x is expected to be refused as an invalid discount format.
			generated["DetailDiscount1"] = "10x";

			Assert.False((bool)generated["Delete"]);
			Assert.Single(errors);
		}
	}
}
