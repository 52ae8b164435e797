/*
 * Checks that StockMovementFormHelper.FilterByReportOption rewrites the rows of each table it is
 * given when the criteria's sort differs from the one recorded at inquiry time. The helper is
 * built without its constructor, and its private inquiry-time sort and grouping fields are set by
 * reflection. The filter is then invoked on two fresh copies of the same rows, and both must have
 * SortID changed from the item code to the item description.
 */
using System.Data;
using System.Reflection;
using System.Runtime.Serialization;
using CYDETOR.TelroNex.Stock;
using CYDETOR.TelroNex.Stock.StockMovement;
using Xunit;

namespace Tests.Stock
{
	/// <summary>
	/// Stock movement report (part 012 StockMovementFormHelper): a sort chosen after the inquiry is
	/// applied to every report copy of the inquired rows, not only to the first.
	/// </summary>
	public class StockMovementTests
	{
		private static DataTable InquiredRows()
		{
			DataTable table = new DataTable();
			foreach (string name in new[] { "ItemCode", "ItemDesc", "SortID", "GroupID", "GroupIDName", "GroupIDDescription" })
				table.Columns.Add(name);
			table.Rows.Add("B-100", "Anchor bolt", "B-100", "", "None", "");
			table.Rows.Add("A-200", "Washer", "A-200", "", "None", "");
			return table;
		}

		[Fact]
		public void EveryReportCopyTakesTheSortChosenAfterTheInquiry()
		{
			StockMovementFormHelper helper = (StockMovementFormHelper)FormatterServices.GetUninitializedObject(typeof(StockMovementFormHelper));
			helper.Criteria = new StockMovementCriteria();
			BindingFlags flags = BindingFlags.NonPublic | BindingFlags.Instance;
			// The recorded inquiry sort is item code while the criteria now ask for item
			// description, so the filter sees a changed sort.
			typeof(StockMovementFormHelper).GetField("mySortIDWhenInquiry", flags).SetValue(helper, InventorySortByOption.ItemCode);
			typeof(StockMovementFormHelper).GetField("myGroupingIDWhenInquiry", flags).SetValue(helper, GroupByItemGroupTypeLocationOption.None);
			helper.Criteria.SortBy = InventorySortByOption.ItemDescription;
			helper.Criteria.GroupBy = GroupByItemGroupTypeLocationOption.None;
			MethodInfo filter = typeof(StockMovementFormHelper).GetMethod("FilterByReportOption", flags);

			DataTable firstCopy = InquiredRows();
			filter.Invoke(helper, new object[] { firstCopy });
			DataTable secondCopy = InquiredRows();
			filter.Invoke(helper, new object[] { secondCopy });

			// Both copies are checked, since the second report copy must get the same rewrite as
			// the first.
			Assert.Equal("Anchor bolt", firstCopy.Rows[0]["SortID"]);
			Assert.Equal("Anchor bolt", secondCopy.Rows[0]["SortID"]);
		}
	}
}
