/*
 * Runs the batch balance query for one item, broken down by location, in multi-UOM or base-UOM
 * form. It can leave out batches whose last sale date has passed, then fills the shared table and
 * lets the ItemBatchBalanceByLocation script adjust it.
 */
using System;
using System.Windows.Forms;
using System.Data.SqlClient;
using CYDETOR.Data;
using CYDETOR.TelroNex.Scripting;

namespace CYDETOR.TelroNex.Inquiry {
  internal class ItemBatchBalanceByLocationSql : ItemBatchBalanceByLocation {
    public override void QueryItemBatchBalance(String itemcode, bool includeExpiredBatch, bool showMultiUOM) {
      String s;
      if (showMultiUOM) {
        // Multi-UOM mode gives one row per batch, location and UOM. SmallestBatchQty scales the
        // summed balance by that UOM's rate, so balances of 3 and 2 in a UOM with rate 12 give
        // BatchQty 5 and SmallestBatchQty 60.
        s = "SELECT A.ItemCode, A.BatchNo, C.Location, A.Description, A.ManufacturedDate, A.ExpiryDate, A.LastSaleDate, B.UOM, B.Rate, SUM(C.BalQty) AS BatchQty, B.Rate * SUM(C.BalQty) AS SmallestBatchQty FROM ItemBatch A, ItemUOM B, ItemBatchBalQty C WHERE A.ItemCode=B.ItemCode AND B.ItemCode=C.ItemCode AND B.UOM=C.UOM AND A.BatchNo=C.BatchNo AND A.ItemCode = @ItemCode {0} GROUP BY A.ItemCode, A.BatchNo, C.Location, A.Description, A.ManufacturedDate, A.ExpiryDate, A.LastSaleDate, B.UOM, B.Rate ORDER BY A.BatchNo, C.Location, B.Rate ";
      } else {
        // Base-UOM mode converts every UOM balance to the smallest unit and labels the row with
        // the base UOM D. The converted balances are summed, so each batch and location gives
        // one row.
        s = "SELECT A.ItemCode, A.BatchNo, C.Location, A.Description, A.ManufacturedDate, A.ExpiryDate, A.LastSaleDate, D.UOM, D.Rate, SUM(B.Rate * C.BalQty) AS BatchQty, SUM(B.Rate * C.BalQty) AS SmallestBatchQty FROM ItemBatch A, Item, ItemUOM B, ItemBatchBalQty C, ItemUOM D WHERE A.ItemCode = Item.ItemCode AND A.ItemCode=B.ItemCode AND B.ItemCode=C.ItemCode AND B.UOM=C.UOM AND A.BatchNo=C.BatchNo AND C.ItemCode=D.ItemCode AND D.UOM = Item.BaseUOM AND A.ItemCode = @ItemCode {0} GROUP BY A.ItemCode, A.BatchNo, C.Location, A.Description, A.ManufacturedDate, A.ExpiryDate, A.LastSaleDate, D.UOM, D.Rate ORDER BY A.BatchNo, C.Location ";
      }
      if (includeExpiredBatch) {
        // The {0} slot is the only brace pair in either query, so String.Format just inserts the
        // optional filter text.
        s = String.Format(s, "");
      } else {
        // Keeps batches with no last sale date or one on or after today. DateTime.Today is
        // midnight, so any time on today's date passes.
        s = String.Format(s, "AND ((A.LastSaleDate IS NULL) OR (A.LastSaleDate >= @DocDate))");
      }
      SqlConnection con = new SqlConnection(myDBSetting.ConnectionString);
      SqlCommand command = new SqlCommand(s, con);
      command.Parameters.AddWithValue("@ItemCode", itemcode);
      // @DocDate is added only when the filter text refers to it.
      if (!includeExpiredBatch) {
        command.Parameters.AddWithValue("@DocDate", DateTime.Today);
      }
      SqlDataAdapter adapter = new SqlDataAdapter(command);
      // Fill adds rows to whatever the table already holds, so clearing first keeps the previous
      // item's rows out; the columns stay.
      myItemBatchTable.Clear();

      try {
        con.Open();
        adapter.Fill(myItemBatchTable);
        ItemBatchBalanceByLocationEventArgs e = new ItemBatchBalanceByLocationEventArgs(myItemBatchTable, myDBSetting);
        // The script runs only after a successful Fill and is skipped when a SqlException is
        // caught.
        myScriptObject.RunMethod("OnLoadData", new Type[] { e.GetType() }, new object[] { e });
      } catch (SqlException ex) {
        DataError.HandleSqlException(ex);
      } finally {
        con.Close();
        con.Dispose();
      }
    }
  }
}
