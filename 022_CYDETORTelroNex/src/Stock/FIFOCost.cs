using System;
using System.Data;

using CYDETOR.Data;

namespace CYDETOR.TelroNex.Stock {
	/// <summary>
	/// The FIFO/LIFO cost layers recorded for one stock detail row (table FIFOCost: StockDTLKey,
	/// Qty, Cost, CostType, in FIFOCostKey order). Outgoing stock has negative Qty. Edits are made
	/// on the rows in memory and written back by Save.
	/// </summary>
	public class FIFOCost {
		private DBSetting myDBSetting;
		private long myStockDTLKey;
		private DataTable myTable;

		private FIFOCost(DBSetting dbSetting, long stockDTLKey) {
			myDBSetting = dbSetting;
			myStockDTLKey = stockDTLKey;
			myTable = ComputedCost.CreateFIFOTable();
			DataTable data = dbSetting.GetDataTable("SELECT Qty, Cost, CostType FROM FIFOCost WHERE StockDTLKey=? ORDER BY FIFOCostKey", false, stockDTLKey);
			foreach (DataRow row in data.Rows)
				myTable.Rows.Add(new object[] { CYDETOR.Data.Convert.ToDecimal(row["Qty"]), CYDETOR.Data.Convert.ToDecimal(row["Cost"]), row["CostType"].ToString() });
			myTable.AcceptChanges();
		}

		public static FIFOCost Create(DBSetting dbSetting, long stockDTLKey) {
			if (dbSetting == null) throw new ArgumentNullException("dbSetting");
			return new FIFOCost(dbSetting, stockDTLKey);
		}

		public long StockDTLKey {
			get { return myStockDTLKey; }
		}

		/// <summary>
		/// Columns Qty, Cost and CostType, as ComputedCost.CreateFIFOTable.
		/// </summary>
		public DataTable FIFOTable {
			get { return myTable; }
		}

		/// <summary>
		/// The layers in the order they were recorded.
		/// </summary>
		public DataRow[] GetFIFODataRowList() {
			DataRow[] rows = new DataRow[myTable.Rows.Count];
			myTable.Rows.CopyTo(rows, 0);
			return rows;
		}

		/// <summary>
		/// The layers latest first.
		/// </summary>
		public DataRow[] GetLIFODataRowList() {
			DataRow[] rows = GetFIFODataRowList();
			Array.Reverse(rows);
			return rows;
		}

		/// <summary>
		/// Replaces the layers with a copy of the given table's rows (Qty, Cost, CostType); null
		/// leaves none.
		/// </summary>
		public void CopyFIFOTable(DataTable table) {
			myTable.Clear();
			if (table == null)
				return;
			foreach (DataRow row in table.Rows) {
				if (row.RowState == DataRowState.Deleted)
					continue;
				myTable.Rows.Add(new object[] { row["Qty"], row["Cost"], row["CostType"] });
			}
		}

		/// <summary>
		/// The cost of the layers, the sum of Qty times Cost: negative for stock issued, as
		/// ComputedCost.TotalCost counts it.
		/// </summary>
		public decimal TotalCost {
			get {
				decimal total = 0;
				foreach (DataRow row in myTable.Rows) {
					if (row.RowState == DataRowState.Deleted)
						continue;
					total += CYDETOR.Data.Convert.ToDecimal(row["Qty"]) * CYDETOR.Data.Convert.ToDecimal(row["Cost"]);
				}
				return total;
			}
		}

		/// <summary>
		/// Adds a layer of qty at cost after the others, with no cost type; a negative qty takes
		/// stock back out, as an edited line's old quantity is reversed before its cost is worked
		/// out again.
		/// </summary>
		public void AppendCost(decimal qty, decimal cost) {
			myTable.Rows.Add(new object[] { qty, cost, "" });
		}

		/// <summary>
		/// Drops the layers a change used up (Qty 0), keeping the others in their order; the total
		/// cost stays the same.
		/// </summary>
		public void Rearrange() {
			for (int i = myTable.Rows.Count - 1; i >= 0; i--) {
				DataRow row = myTable.Rows[i];
				if (row.RowState != DataRowState.Deleted && CYDETOR.Data.Convert.ToDecimal(row["Qty"]) == 0)
					myTable.Rows.Remove(row);
			}
		}

		/// <summary>
		/// Rewrites this detail row's layers in one transaction.
		/// </summary>
		public void Save() {
			DBSetting tran = myDBSetting.StartTransaction();
			try {
				tran.ExecuteNonQuery("DELETE FROM FIFOCost WHERE StockDTLKey=?", myStockDTLKey);
				foreach (DataRow row in myTable.Rows) {
					if (row.RowState == DataRowState.Deleted)
						continue;
					tran.ExecuteNonQuery("INSERT INTO FIFOCost (StockDTLKey, Qty, Cost, CostType) VALUES (?, ?, ?, ?)",
						myStockDTLKey, row["Qty"], row["Cost"], row["CostType"]);
				}
				tran.Commit();
			} finally {
				tran.EndTransaction();
			}
			myTable.AcceptChanges();
		}
	}
}
