/*
 * Builds an in-memory assembly order with one finished-goods master row and one material row, then
 * runs ProcessStockStatus against a stock table keyed by item and location. The first test checks
 * that each row picks up the unit, the quantities and the status of its own stock row, and that
 * the material row stays Unchanged. The second test gives GeneratePRPSummary an open request with
 * an empty lines table and checks the summary text it writes. Each test calls Order() or builds
 * its own tables, so no state is shared between tests.
 */
using System.Data;
using CYDETOR.TelroNex.BusinessFlow.AOProcessing;
using Tests.Core;
using Xunit;

namespace Tests.BusinessFlow
{
	/// <summary>
	/// Assembly-order processing (part 003 AOProcessingEntities): the order and its materials are
	/// given their stock status from the stock table, with the quantity available after consignment,
	/// and the filling counts as no change to the order.
	/// </summary>
	public class AOProcessingTests
	{
		private static AOProcessingEntities Order()
		{
			DataSet ds = new DataSet();
			DataTable ao = ds.Tables.Add(AOProcessingEntities.ASMORDERTABLENAME);
			ao.Columns.Add("DocKey", typeof(long));
			ao.Columns.Add("ItemCode");
			ao.Columns.Add("Location");
			ao.Columns.Add("AssemblyStatus", typeof(short));
			ao.Rows.Add(1L, "FG-1", "HQ", (short)1);
			DataTable dtl = ds.Tables.Add(AOProcessingEntities.ASMORDERDTLTABLENAME);
			dtl.Columns.Add("DtlKey", typeof(long));
			dtl.Columns.Add("DocKey", typeof(long));
			dtl.Columns.Add("ItemCode");
			dtl.Columns.Add("Location");
			dtl.Rows.Add(2L, 1L, "RAW-1", "HQ");
			// The four processing tables are created under their expected names with only a DocKey
			// column and no rows, so the stock fill has nothing to work on beyond the master and
			// detail rows.
			foreach (string name in new[] { AOProcessingEntities.PRPROCESSINGTABLENAME, AOProcessingEntities.ARPROCESSINGTABLENAME,
				AOProcessingEntities.AORPROCESSINGTABLENAME, AOProcessingEntities.PRPROCESSINGPOTABLENAME })
				ds.Tables.Add(name).Columns.Add("DocKey", typeof(long));
			// Accepting here makes every row start Unchanged, which is what the RowState check
			// later relies on.
			ds.AcceptChanges();
			return new AOProcessingEntities(ds, OfflineBook.Create("AOProcessing"));
		}

		private static DataTable Stock()
		{
			DataTable stock = new DataTable();
			stock.Columns.Add("ItemCode");
			stock.Columns.Add("Location");
			stock.Columns.Add("UOM");
			stock.Columns.Add("StockStatus");
			stock.Columns.Add("AvailableQtyAfterCSGN", typeof(decimal));
			stock.Columns.Add("OnHandQty", typeof(decimal));
			// The compound key pairs FG-1/HQ with the master row and RAW-1/HQ with the material
			// row.
			stock.PrimaryKey = new[] { stock.Columns["ItemCode"], stock.Columns["Location"] };
			stock.Rows.Add("FG-1", "HQ", "UNIT", "Healthy Level", 4m, 6m);
			stock.Rows.Add("RAW-1", "HQ", "KG", "Reorder Level", 7m, 9m);
			return stock;
		}

		[Fact]
		public void OrderAndMaterialsTakeTheirStockStatus()
		{
			AOProcessingEntities order = Order();
			order.ProcessStockStatus(Stock());

			DataRow master = order.AsmOrderTable.Rows[0];
			DataRow material = order.AsmOrderDtlTable.Rows[0];
			Assert.Equal("UNIT", master["SmallestUOM"]);
			// The master row takes 4 from AvailableQtyAfterCSGN, not the on-hand 6.
			Assert.Equal(4m, master["AvailableQty"]);
			Assert.Equal("KG", material["SmallestUOM"]);
			Assert.Equal(7m, material["AvailableQty"]);
			Assert.Equal(9m, material["OnHandQty"]);
			// The text "Reorder Level" ends up as the integer of StockLevelStatus.ReorderLevel, so
			// the expected value is cast to int to match the boxed column value.
			Assert.Equal((int)CYDETOR.TelroNex.Stock.StockLevelStatus.ReorderLevel, material["StockStatusID"]);
			Assert.Equal(DataRowState.Unchanged, material.RowState);
			Assert.Equal(AOPStatus.AssemblyProcessingRequested, order.AssemblyStatus);
		}

		[Fact]
		public void AnOpenRequestWithNoOrderLinesIsPending()
		{
			DataTable requests = new DataTable();
			requests.Columns.Add("DocKey", typeof(long));
			requests.Columns.Add("IsAllowOPEdit");
			requests.Columns.Add("Summary");
			// No row in the lines table refers to DocKey 1.
			requests.Rows.Add(1L, "T", "");
			DataTable lines = new DataTable();
			lines.Columns.Add("PRPKey", typeof(long));
			lines.Columns.Add("RefDocKey", typeof(long));

			AOProcessingDataAccess.GeneratePRPSummary(requests, lines);

			// The expected text comes from the localizer, so the check holds under any culture.
			Assert.Equal(CYDETOR.Localization.Localizer.GetString(CYDETOR.TelroNex.BusinessFlow.BusinessFlowStringId.Pending), requests.Rows[0]["Summary"]);
		}
	}
}
