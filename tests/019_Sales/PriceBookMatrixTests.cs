using System;
using System.Data;
using CYDETOR.TelroNex.Invoicing.Sales;
using CYDETOR.TelroNex.SearchFilter;
using Xunit;

namespace Tests.Sales
{
	/// <summary>
	/// A multi-dimensional price book matrix (items down, one price column) saved in memory: how
	/// the grid's cells become price rules.
	/// </summary>
	public class PriceBookMatrixTests
	{
		/// <summary>A matrix whose grid the test builds itself; nothing is read or written.</summary>
		private class OfflineMatrix : PriceBookMatrix
		{
			public override void GetMatrixDetailInfo(DataSet ds, Filter YFilter, Filter XFilter) { }
		}

		private static readonly DateTime From = new DateTime(2024, 1, 1);

		/// <summary>
		/// Item A (unit PCS at rate 1) has a stored rule whose UOM is empty, as the base unit's rule
		/// may be.
		/// </summary>
		private static PriceBookMatrixEntity Matrix()
		{
			DataSet ds = new DataSet();
			DataTable master = ds.Tables.Add("Master");
			foreach (string name in new[] { "MatrixName", "Y", "X", "YCriteria", "XCriteria", "UnitPrice", "Discount", "IsActive" })
				master.Columns.Add(name, typeof(string));
			master.Columns.Add("MatrixKey", typeof(long));
			master.Columns.Add("FromDate", typeof(DateTime));
			master.Columns.Add("ToDate", typeof(DateTime));
			master.Columns.Add("GEQty", typeof(decimal));
			master.Columns.Add("Priority", typeof(int));
			master.Rows.Add("Promotion", "Item", DBNull.Value, "", "", "T", "F", "T", 1L, From, new DateTime(2024, 12, 31), 10m, 1);

			DataTable rules = ds.Tables.Add("DetailSource");
			foreach (string name in new[] { "FromItemCode", "ToItemCode", "UOM", "Discount", "IsActive" })
				rules.Columns.Add(name, typeof(string));
			rules.Columns.Add("UnitPrice", typeof(decimal));
			rules.Columns.Add("MatrixKey", typeof(long));
			rules.Columns.Add("FromDate", typeof(DateTime));
			rules.Columns.Add("ToDate", typeof(DateTime));
			rules.Columns.Add("GEQty", typeof(decimal));
			rules.Columns.Add("Priority", typeof(int));
			rules.Rows.Add("A", "A", DBNull.Value, DBNull.Value, "T", 5m, 1L, From, new DateTime(2024, 12, 31), 10m, 1);

			DataTable y = ds.Tables.Add("Y");
			y.Columns.Add("Name", typeof(string));
			y.Columns.Add("uom", typeof(string));
			y.Columns.Add("rate", typeof(decimal));
			y.Rows.Add("A", "PCS", 1m);
			DataTable x = ds.Tables.Add("X");
			x.Columns.Add("Name", typeof(string));
			x.Rows.Add(" ");

			DataTable grid = ds.Tables.Add("Detail");
			grid.Columns.Add("Y", typeof(string));
			grid.Columns.Add("YUom", typeof(string));
			grid.Columns.Add("YUomRate", typeof(string));
			grid.Columns.Add("Price0", typeof(decimal));
			grid.Rows.Add("A", "PCS", "1", 5m);
			ds.AcceptChanges();
			return new PriceBookMatrixEntity(new OfflineMatrix(), ds, PriceBookMatrix.Action.Edit);
		}

		[Fact]
		public void TheBaseUnitsRuleStoredWithoutAUnitIsKeptOnSave()
		{
			PriceBookMatrixEntity matrix = Matrix();

			matrix.Save(false);

			DataRow rule = matrix.DataSetPriceBookMatrix.Tables["DetailSource"].Rows[0];
			Assert.NotEqual(DataRowState.Deleted, rule.RowState);
		}
	}
}
