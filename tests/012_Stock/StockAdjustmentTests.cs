/*
 * Builds a StockAdjustment without running its constructor, sets its Edit action, an empty detail
 * table and three serial rows through private fields, then checks that ClearDetails empties the
 * serial table.
 */
using System.Data;
using System.Reflection;
using System.Runtime.Serialization;
using CYDETOR.TelroNex.Stock.StockAdjustment;
using Xunit;

namespace Tests.Stock
{
	/// <summary>
	/// Stock adjustment document (part 012 StockAdjustment): clearing the details also clears the
	/// serial numbers entered for them, including ones not saved yet.
	/// </summary>
	public class StockAdjustmentTests
	{
		[Fact]
		public void ClearDetailsDeletesNewSerialNumberRows()
		{
			DataTable detail = new DataTable();
			detail.Columns.Add("Seq", typeof(int));
			DataTable serialNo = new DataTable();
			serialNo.Columns.Add("FromSerialNo");
			serialNo.Rows.Add("SN001");
			serialNo.Rows.Add("SN002");
			serialNo.Rows.Add("SN003");

			StockAdjustment adjustment = (StockAdjustment)FormatterServices.GetUninitializedObject(typeof(StockAdjustment));
			BindingFlags flags = BindingFlags.NonPublic | BindingFlags.Instance;
			typeof(StockAdjustment).GetField("myAction", flags).SetValue(adjustment, StockAdjustmentAction.Edit);
			typeof(StockAdjustment).GetField("myDetailTable", flags).SetValue(adjustment, detail);
			typeof(StockAdjustment).GetField("mySerialNoTable", flags).SetValue(adjustment, serialNo);

			adjustment.ClearDetails();
			// The three serial rows were never accepted, so they are Added; deleting an Added row
			// removes it from Rows, while a saved row would stay as Deleted, so the count falls
			// from 3 to 0.
			Assert.Equal(0, serialNo.Rows.Count);
		}
	}
}
