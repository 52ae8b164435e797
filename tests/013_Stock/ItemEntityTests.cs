/*
 * Loads a UOM table into an item built without its constructor, then looks up UOMs by rate while
 * the thread culture uses a comma as its decimal separator. The lookup must still match exactly
 * one row for the fractional rate 2.5.
 */
using System.Data;
using System.Globalization;
using System.Runtime.Serialization;
using System.Threading;
using CYDETOR.TelroNex.Stock.Item;
using Xunit;

namespace Tests.Stock
{
	/// <summary>An item's UOM rows in the item entry (part 013 Item/ItemEntity).</summary>
	public class ItemEntityTests
	{
		[Fact]
		public void UomIsFoundByAFractionalRateUnderACommaCulture()
		{
			ItemEntity item = (ItemEntity)FormatterServices.GetUninitializedObject(typeof(ItemEntity));
			DataTable uoms = new DataTable("ItemUomTable");
			uoms.Columns.Add("UOM", typeof(string));
			uoms.Columns.Add("Rate", typeof(decimal));
			uoms.Rows.Add("PCS", 1m);
			uoms.Rows.Add("PACK", 2.5m);
			item.ItemUomTable = uoms;
			CultureInfo culture = Thread.CurrentThread.CurrentCulture;
			// The current culture is saved first and restored in finally, so later tests on this
			// thread keep their culture even if an assertion fails.
			Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");
			try
			{
				ItemUomEntity[] found = item.GetUomByRate(2.5m);
				Assert.Single(found);
				Assert.Equal("PACK", found[0].Uom);
			}
			finally
			{
				Thread.CurrentThread.CurrentCulture = culture;
			}
		}
	}
}
