using System.Collections.Generic;
using System.Data;
using CYDETOR.TelroNex.Invoicing;
using CYDETOR.TelroNex.Stock;
using Xunit;

namespace Tests.Stock
{
	/// <summary>
	/// Range set of the stock documents' detail rows (adjustment, issue, receive, transfer,
	/// write-off) and the reallocate-by-project choice.
	/// </summary>
	public class StockDocumentRangeSetTests
	{
		private static DataTable Detail()
		{
			DataTable table = new DataTable("Detail");
			foreach (string column in new[] { "ItemCode", "Location", "UOM", "Description" })
				table.Columns.Add(column, typeof(string));
			table.Columns.Add("Qty", typeof(decimal));
			table.Rows.Add("A", "HQ", "PCS", "Apple", 1m);
			table.Rows.Add("B", "HQ", "PCS", "Box", 2m);
			return table;
		}

		[Fact]
		public void TickedValuesAreWrittenAndAUOMOnlyWhereTheItemHasIt()
		{
			DataTable table = Detail();
			Dictionary<string, object> values;
			Assert.Null(FormStockDocumentRangeSet.ParseValues(new Dictionary<string, string> { { "UOM", "CTN" }, { "Qty", "5" }, { "Remark1", "x" } }, out values));
			List<string> withoutUOM = new List<string>();
			foreach (DataRow row in table.Rows)
			{
				string[] changed = FormStockDocumentRangeSet.ApplyToRow(row, values, (item, uom) => item == "A", withoutUOM);
				Assert.DoesNotContain("Remark1", changed);
			}
			Assert.Equal("CTN", table.Rows[0]["UOM"]);
			Assert.Equal("PCS", table.Rows[1]["UOM"]);
			Assert.Equal(5m, table.Rows[1]["Qty"]);
			Assert.Equal(new[] { "B" }, withoutUOM.ToArray());
		}

		[Fact]
		public void NothingTickedOrNumbersThatAreNotNumbersAreRefused()
		{
			Dictionary<string, object> values;
			Assert.NotNull(FormStockDocumentRangeSet.ParseValues(new Dictionary<string, string>(), out values));
			Assert.Contains("Qty", FormStockDocumentRangeSet.ParseValues(new Dictionary<string, string> { { "Qty", "five" } }, out values));
			Assert.Contains("Unit Cost", FormStockDocumentRangeSet.ParseValues(new Dictionary<string, string> { { "UnitCost", "" } }, out values));
		}

		[Fact]
		public void ReallocatePurchaseProjectIsWrittenToTheMasterColumn()
		{
			DataTable master = new DataTable("Master");
			master.Columns.Add("ReallocatePurchaseByProjectNo", typeof(string));
			master.Rows.Add("P1");
			using (FormSelectReallocatePurchaseByProjectNo form = new FormSelectReallocatePurchaseByProjectNo(null, master, "ReallocatePurchaseByProjectNo"))
			{
				Assert.Equal("P1", form.ProjNo);
				form.ProjNo = "P2";
				form.Apply();
			}
			Assert.Equal("P2", master.Rows[0]["ReallocatePurchaseByProjectNo"]);
		}
	}
}
