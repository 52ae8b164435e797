/*
 * Checks how the BOM material inquiry walks a bill of materials into a tree and sums it, using
 * in-memory tables instead of a server. OfflineInquiry answers the sub-BOM query for SUB-A alone,
 * and Lines, AddLine and ResultTable build the column layouts the inquiry reads and writes.
 * AddSubDetail appends one result row per line, each with a Key, ParentKey and Level, and expands
 * the codes listed as BOM items. BuildSummary then reduces that tree to one row per leaf material.
 */
using System.Data;
using CYDETOR.TelroNex.Manufacturing.CheckBOMMaterial;
using Tests.Core;
using Xunit;

namespace Tests.Manufacturing
{
	/// <summary>
	/// Check BOM material (part 010 CheckBOMMaterialItemInquiry): the BOM is walked depth first into
	/// one result tree, then the leaf materials are summed, sharing each material's stock between its uses.
	/// </summary>
	public class CheckBOMMaterialTests
	{
		/// <summary>The inquiry with the sub-BOM queries answered from memory instead of a server.</summary>
		private class OfflineInquiry : CheckBOMMaterialItemInquiry
		{
			/// <summary>
			/// SUB-A expands to RAW-1 at 1 each and RAW-2 at 4 each; any other code gets an empty
			/// table, so the walk stops there. The qty argument is the parent's quantity: the test
			/// expects it to be 2, since 2 of SUB-A are needed for 1 built.
			/// </summary>
			public override DataTable GetBOMItem_1(string itemCode, decimal qty)
			{
				DataTable table = Lines();
				if (itemCode == "SUB-A")
				{
					AddLine(table, "RAW-1", 1m, qty, 8m);
					AddLine(table, "RAW-2", 4m, qty, 50m);
				}
				return table;
			}
		}

		/// <summary>
		/// The six text columns come first and the four decimal columns after them, so AddLine's
		/// positional Rows.Add depends on this order.
		/// </summary>
		private static DataTable Lines()
		{
			DataTable table = new DataTable();
			foreach (string name in new[] { "SubItemCode", "SubItemDesc", "SubItemDesc2", "ItemType", "ItemGroup", "UOM" })
				table.Columns.Add(name);
			foreach (string name in new[] { "RequiredQty", "TotalRequiredQty", "BalanceQty", "AvailableQty" })
				table.Columns.Add(name, typeof(decimal));
			return table;
		}

		private static void AddLine(DataTable table, string code, decimal required, decimal qty, decimal balance)
		{
			// TotalRequiredQty is required times qty, and the balance fills both BalanceQty and
			// AvailableQty.
			table.Rows.Add(code, code, "", "", "", "UNIT", required, required * qty, balance, balance);
		}

		/// <summary>
		/// Adds the tree columns after the line columns, so one table holds both the line data and
		/// its place in the tree.
		/// </summary>
		private static DataTable ResultTable()
		{
			DataTable table = Lines();
			table.Columns.Add("Key", typeof(int));
			table.Columns.Add("ParentKey", typeof(int));
			table.Columns.Add("Level", typeof(int));
			table.Columns.Add("IsBomItem");
			return table;
		}

		[Fact]
		public void SubAssembliesAreExpandedAndOnlyMaterialsAreSummed()
		{
			CheckBOMMaterialFormHelper helper = new CheckBOMMaterialFormHelper(OfflineBook.Create("CheckBOM"));
			OfflineInquiry inquiry = new OfflineInquiry();
			// The finished good takes 2 of the assembly SUB-A and 3 of RAW-1, and 1 is built.
			DataTable finished = Lines();
			AddLine(finished, "SUB-A", 2m, 1m, 0m);
			AddLine(finished, "RAW-1", 3m, 1m, 5m);
			// Only codes listed here are expanded, so RAW-1 stays a leaf even though it comes from
			// the same source.
			DataTable bomItems = new DataTable();
			bomItems.Columns.Add("ItemCode");
			bomItems.Rows.Add("SUB-A");

			DataTable result = ResultTable();
			// Passed by ref, so keys run on across recursive calls in the order the rows are
			// appended.
			int nextKey = 1;
			inquiry.AddSubDetail(result, finished.Select(), bomItems, 0, ref nextKey, 1m, helper, 0);

			// Depth first: SUB-A gets key 1, its children get keys 2 and 3 at level 2 under parent
			// 1, and only then does the sibling RAW-1 get key 4. RAW-2 totals 4 × 2 = 8.
			Assert.Equal(4, result.Rows.Count);
			Assert.Equal(new object[] { "SUB-A", 1, 0, 1, "T" }, Tree(result.Rows[0]));
			Assert.Equal(new object[] { "RAW-1", 2, 1, 2, "" }, Tree(result.Rows[1]));
			Assert.Equal(new object[] { "RAW-2", 3, 1, 2, "" }, Tree(result.Rows[2]));
			Assert.Equal(new object[] { "RAW-1", 4, 0, 1, "" }, Tree(result.Rows[3]));
			Assert.Equal(8m, result.Rows[2]["TotalRequiredQty"]);

			// SUB-A is left out, so there are two rows. RAW-1 totals 1 × 2 from SUB-A plus 3
			// directly, which is 5.
			DataTable summary = inquiry.BuildSummary(result, helper);
			Assert.Equal(2, summary.Rows.Count);
			DataRow raw1 = summary.Select("SubItemCode = 'RAW-1'")[0];
			Assert.Equal(5m, raw1["TotalRequiredQty"]);
			Assert.Equal(5m, raw1["BalanceQty"]);
			Assert.Equal(8m, summary.Select("SubItemCode = 'RAW-2'")[0]["TotalRequiredQty"]);
		}

		/// <summary>The inquiry whose sub-BOM query fails, as ExecuteSQL's null after a too-large quantity.</summary>
		private class FailedInquiry : CheckBOMMaterialItemInquiry
		{
		}

		[Fact]
		public void FailedSubBomQueryKeepsTheLines()
		{
			CheckBOMMaterialFormHelper helper = new CheckBOMMaterialFormHelper(OfflineBook.Create("CheckBOMFailed"));
			DataTable finished = Lines();
			AddLine(finished, "SUB-A", 2m, 1m, 0m);
			AddLine(finished, "RAW-1", 3m, 1m, 5m);
			DataTable bomItems = new DataTable();
			bomItems.Columns.Add("ItemCode");
			bomItems.Rows.Add("SUB-A");

			DataTable result = ResultTable();
			int nextKey = 1;
			// The test expects the assembly row to stay without children, so RAW-1 takes key 2 at
			// level 1 under parent 0.
			new FailedInquiry().AddSubDetail(result, finished.Select(), bomItems, 0, ref nextKey, 1m, helper, 0);

			Assert.Equal(2, result.Rows.Count);
			Assert.Equal(new object[] { "RAW-1", 2, 0, 1, "" }, Tree(result.Rows[1]));
		}

		private static object[] Tree(DataRow row)
		{
			// ToString turns a DBNull IsBomItem into an empty string, which is how non-assembly
			// rows compare.
			return new object[] { row["SubItemCode"], row["Key"], row["ParentKey"], row["Level"], row["IsBomItem"].ToString() };
		}
	}
}
