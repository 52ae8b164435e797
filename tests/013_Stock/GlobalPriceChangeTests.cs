using System.Data;
using System.Reflection;
using System.Runtime.Serialization;
using CYDETOR.TelroNex.Stock.GlobalPriceChange;
using Xunit;

namespace Tests.Stock
{
	/// <summary>
	/// Global price change (part 013 GlobalPriceChange): the markup an item gets, the same
	/// percentage for all before the item code, group or type lists, and in a list only ticked
	/// rows; the old price is the first price the change updates.
	/// </summary>
	public class GlobalPriceChangeTests
	{
		private static decimal Markup(GlobalPriceChange change, string itemCode, string itemGroup, GlobalPriceChangeFormCriteria criteria)
		{
			MethodInfo method = typeof(GlobalPriceChange).GetMethod("GetMarkupRatio", BindingFlags.NonPublic | BindingFlags.Instance);
			return (decimal)method.Invoke(change, new object[] { itemCode, "", itemGroup, criteria });
		}

		private static GlobalPriceChange WithItems()
		{
			GlobalPriceChange change = (GlobalPriceChange)FormatterServices.GetUninitializedObject(typeof(GlobalPriceChange));
			DataTable items = new DataTable();
			items.Columns.Add("ItemCode");
			items.Columns.Add("ToBeUpdate", typeof(bool));
			items.Columns.Add("MarkupRatio", typeof(decimal));
			items.Rows.Add("BOLT", true, 25m);
			items.Rows.Add("NUT", false, 40m);
			DataTable groups = items.Clone();
			groups.Columns["ItemCode"].ColumnName = "ItemGroup";
			groups.Rows.Add("HARDWARE", true, 10m);
			FieldInfo itemField = typeof(GlobalPriceChange).GetField("myItemTable", BindingFlags.NonPublic | BindingFlags.Instance);
			itemField.SetValue(change, items);
			typeof(GlobalPriceChange).GetField("myItemGroupTable", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(change, groups);
			return change;
		}

		[Fact]
		public void MarkupComesFromTheTickedItemOnly()
		{
			GlobalPriceChangeFormCriteria criteria = new GlobalPriceChangeFormCriteria();
			criteria.ByItemCode = true;
			criteria.ByItemGroup = true;
			GlobalPriceChange change = WithItems();
			// The same percentage for all (the default) comes before any list.
			criteria.BySamePercentageStandardPriceValue = "5";
			Assert.Equal(5m, Markup(change, "BOLT", "HARDWARE", criteria));
			criteria.BySamePercentageStandardPrice = false;
			Assert.Equal(25m, Markup(change, "BOLT", "HARDWARE", criteria));
			// An unticked item gets no markup, and the group list is not tried in item code mode.
			Assert.Equal(0m, Markup(change, "NUT", "HARDWARE", criteria));
			criteria.ByItemCode = false;
			Assert.Equal(10m, Markup(change, "NUT", "HARDWARE", criteria));
		}

		[Fact]
		public void OldPriceIsTheFirstPriceUpdated()
		{
			DataTable table = new DataTable();
			foreach (string name in new[] { "Price", "Price2", "MinSalePrice", "MaxSalePrice", "MinPurchasePrice", "MaxPurchasePrice" })
				table.Columns.Add(name, typeof(decimal));
			DataRow row = table.Rows.Add(10m, 12m, 8m, 15m, 5m, 9m);
			GlobalPriceChangeFormCriteria criteria = new GlobalPriceChangeFormCriteria();
			Assert.Equal(10m, (decimal)typeof(GlobalPriceChange).GetMethod("GetPrice", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, new object[] { row, criteria }));
			criteria.UpdateStandardPrice = false;
			criteria.UpdateMinSalePrice = true;
			criteria.UpdateMaxPurchasePrice = true;
			MethodInfo getPrice = typeof(GlobalPriceChange).GetMethod("GetPrice", BindingFlags.NonPublic | BindingFlags.Static);
			Assert.Equal(8m, (decimal)getPrice.Invoke(null, new object[] { row, criteria }));
		}
	}
}
