/*
 * Runs the batch balance query for one item without a location breakdown. It optionally filters
 * out batches past their last sale date, fills the shared table, and passes it to the
 * ItemBatchBalance script's OnLoadData method.
 */
using System;
using System.Windows.Forms;
using System.Data.SqlClient;
using CYDETOR.Data;

namespace CYDETOR.TelroNex.Inquiry {
  internal class ItemBatchBalanceSql : ItemBatchBalance {
    public override void QueryItemBatchBalance(String itemcode, bool includeExpiredBatch, bool showMultiUOM) {
      String s;
      if (showMultiUOM) {
        // Sums balances across all locations, giving one row per batch and UOM, ordered by batch
        // and then by rate. SmallestBatchQty is the rate times that sum.
        s = "SELECT A.ItemCode, A.BatchNo, A.Description, A.ManufacturedDate, A.ExpiryDate, A.LastSaleDate, B.UOM, B.Rate, SUM(C.BalQty) AS BatchQty, B.Rate * SUM(C.BalQty) AS SmallestBatchQty FROM ItemBatch A, ItemUOM B, ItemBatchBalQty C WHERE A.ItemCode=B.ItemCode AND B.ItemCode=C.ItemCode AND B.UOM=C.UOM AND A.BatchNo=C.BatchNo AND A.ItemCode = @ItemCode {0} GROUP BY A.ItemCode, A.BatchNo, A.Description, A.ManufacturedDate, A.ExpiryDate, A.LastSaleDate, B.UOM, B.Rate ORDER BY A.BatchNo, B.Rate ";
      } else {
        // Base-UOM mode reads the batch total A.BalQty straight from ItemBatch instead of summing
        // ItemBatchBalQty, and puts it in both quantity columns. The left join keeps a batch even
        // when no ItemUOM row exists for the item's base UOM; UOM and Rate then come back NULL.
        s = "SELECT A.ItemCode, A.BatchNo, A.Description, A.ManufacturedDate, A.ExpiryDate, A.LastSaleDate, B.UOM, B.Rate, A.BalQty AS BatchQty, A.BalQty AS SmallestBatchQty FROM ItemBatch A INNER JOIN Item ON A.ItemCode = Item.ItemCode LEFT OUTER JOIN ItemUOM B ON A.ItemCode=B.ItemCode AND B.UOM = Item.BaseUOM WHERE A.ItemCode = @ItemCode {0} ORDER BY A.BatchNo ";
      }
      if (includeExpiredBatch) {
        s = String.Format(s, "");
      } else {
        s = String.Format(s, "AND ((A.LastSaleDate IS NULL) OR (A.LastSaleDate >= @DocDate))");
      }
      SqlConnection con = new SqlConnection(myDBSetting.ConnectionString);
      SqlCommand command = new SqlCommand(s, con);
      command.Parameters.AddWithValue("@ItemCode", itemcode);
      if (!includeExpiredBatch) {
        command.Parameters.AddWithValue("@DocDate", DateTime.Today);
      }
      SqlDataAdapter adapter = new SqlDataAdapter(command);
      // Clearing before Fill stops the previous item's rows from staying in the reused table.
      myItemBatchTable.Clear();

      try {
        con.Open();
        adapter.Fill(myItemBatchTable);
        ItemBatchBalanceEventArgs e = new ItemBatchBalanceEventArgs(myItemBatchTable, myDBSetting);
        // The script runs only after a successful Fill and can change the rows in place.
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
