/*
 * Checks the cash purchase range set, which writes one typed value into one field of the grid's
 * selected rows. A detached GridView over a DataTable serves as the detail grid, and SetRows is
 * called once per field.
 */
using System.Collections.Generic;
using System.Data;
using CYDETOR.TelroNex.Invoicing.Purchase.CashPurchase;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using Xunit;

namespace Tests.Purchase
{
	/// <summary>
	/// The cash purchase entry's range set: one field set on every selected item line at once.
	/// </summary>
	public class CashPurchaseTests
	{
		[Fact]
		public void RangeSetWritesTheValueIntoTheSelectedItemLinesOnly()
		{
			DataTable detail = new DataTable("Detail");
			detail.Columns.Add("DtlType", typeof(string));
			detail.Columns.Add("ItemCode", typeof(string));
			detail.Columns.Add("ProjNo", typeof(string));
			detail.Columns.Add("Qty", typeof(decimal));
			detail.Rows.Add("N", "PEN", "P1", 1m);
			// Row 1 is an 'S' line with no item. It is selected but must keep its nulls, because
			// only the 'N' item lines take the value.
			detail.Rows.Add("S", "", System.DBNull.Value, System.DBNull.Value);
			detail.Rows.Add("N", "INK", "P1", 3m);
			detail.Rows.Add("N", "PAD", "P1", 5m);
			GridView view = new GridView();
			GridControl grid = new GridControl { DataSource = detail, MainView = view };
			// Rows 0 to 2 are selected. PAD on row 3 is not, so it keeps 5 and P1.
			view.SelectRow(0);
			view.SelectRow(1);
			view.SelectRow(2);

			List<string> noUOM = new List<string>();
			// The value arrives as text: "2.5" is stored as the decimal 2.5, and an empty string
			// clears ProjNo to DBNull.
			FormCashPurchaseRangeSet.SetRows(null, view, "Qty", "2.5", noUOM);
			FormCashPurchaseRangeSet.SetRows(null, view, "ProjNo", "", noUOM);

			Assert.Equal(new object[] { 2.5m, System.DBNull.Value, 2.5m, 5m }, Column(detail, "Qty"));
			Assert.Equal(new object[] { System.DBNull.Value, System.DBNull.Value, System.DBNull.Value, "P1" }, Column(detail, "ProjNo"));
			Assert.Empty(noUOM);
			// Disposing the grid also releases the view it owns.
			grid.Dispose();
		}

		private static object[] Column(DataTable table, string name)
		{
			List<object> values = new List<object>();
			foreach (DataRow row in table.Rows)
				values.Add(row[name]);
			return values.ToArray();
		}
	}
}
