/*
 * Checks that changing an opening row's item code moves its DocKey to the new item's key and
 * carries both values to the serial number row linked to it. The item filter table maps item code
 * to DocKey. The opening and serial tables are attached after that private table is set, and
 * EndLoadItemOpeningData ends the load before the item code is edited.
 */
using System.Data;
using System.Reflection;
using System.Runtime.Serialization;
using CYDETOR.TelroNex.Stock.Item;
using Xunit;

namespace Tests.Stock
{
	/// <summary>Item opening balance entry (part 013 Item/ItemOpeningEntities).</summary>
	public class ItemOpeningTests
	{
		[Fact]
		public void SerialNumbersFollowTheItemOfTheirOpeningRow()
		{
			ItemOpeningEntities openings = (ItemOpeningEntities)FormatterServices.GetUninitializedObject(typeof(ItemOpeningEntities));
			DataTable items = new DataTable("ItemFilterTable");
			items.Columns.Add("DocKey", typeof(long));
			items.Columns.Add("ItemCode", typeof(string));
			// ItemCode is the primary key, so a code can be looked up to its DocKey: NUT gives 20
			// and BOLT gives 10.
			items.PrimaryKey = new DataColumn[] { items.Columns["ItemCode"] };
			items.Rows.Add(10L, "BOLT");
			items.Rows.Add(20L, "NUT");
			typeof(ItemOpeningEntities).GetField("myItemFilterTable", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(openings, items);

			DataTable rows = new DataTable("ItemOpeningTable");
			rows.Columns.Add("ItemOpeningKey", typeof(long));
			rows.Columns.Add("DocKey", typeof(long));
			rows.Columns.Add("ItemCode", typeof(string));
			rows.Columns.Add("UOM", typeof(string));
			rows.Columns.Add("Location", typeof(string));
			rows.Columns.Add("Seq", typeof(int));
			DataRow row = rows.Rows.Add(-5L, 10L, "BOLT", "PCS", "HQ", 0);
			DataTable serials = new DataTable("SerialNoTransTable");
			serials.Columns.Add("DtlKey", typeof(long));
			serials.Columns.Add("DocKey", typeof(long));
			serials.Columns.Add("ItemCode", typeof(string));
			// The serial row's DtlKey of -5 ties it to the opening row whose ItemOpeningKey is -5.
			DataRow serial = serials.Rows.Add(-5L, 10L, "BOLT");
			openings.ItemOpeningTable = rows;
			openings.ItemSerialNoTable = serials;
			openings.EndLoadItemOpeningData();

			// The new code is expected to give the row DocKey 20 and to give the serial row both
			// NUT and 20.
			row["ItemCode"] = "NUT";

			Assert.Equal(20L, (long)row["DocKey"]);
			Assert.Equal("NUT", serial["ItemCode"]);
			Assert.Equal(20L, (long)serial["DocKey"]);
		}
	}
}
