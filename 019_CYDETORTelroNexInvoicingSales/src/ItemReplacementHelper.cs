/*
 * Static stock and replacement lookups for sales items. ItemHasReplacement and GetItemReplacement
 * read ItemReplacement rows for one item code. CheckIsEnoughStock calls GetItemBalQty, which sums
 * an item's batch balance at one location in smallest units through each UOM's rate, and compares
 * the requested quantity with that sum.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using CYDETOR.Data;
using CYDETOR.Utils;
using CYDETOR.TelroNex.RegistryID;
using CYDETOR.TelroNex.Invoicing.Sales.MultiDimensionalPriceBook;
using System.Windows.Forms;
using Convert = CYDETOR.Data.Convert;

namespace CYDETOR.TelroNex.Invoicing.Sales
{
    public class ItemReplacementHelper
    {
        /// <summary>
        /// 检查库存是否足够，只检查第一笔
        /// </summary>
        public static bool CheckIsEnoughStock(string itemCode, string location, string batchNo, decimal smallestQty, DBSetting dbSetting)
        {
            DataTable itemQtyDT = GetItemBalQty(itemCode, location, batchNo, dbSetting);
            if (itemQtyDT.Rows.Count == 0)
            {
                return false;
            }
            else
            {
                // Both sides are in smallest units. For example, 2 boxes at rate 12 plus 5 pieces
                // at rate 1 give 29, so a request of 29 passes and 30 fails.
                decimal balQty = Convert.ToDecimal(itemQtyDT.Rows[0]["SmallestBalQty"]);
                return ((smallestQty <= balQty));
            }
        }

        public static bool ItemHasReplacement(string itemCode, DBSetting myDBSetting)
        {
            // Only existence matters, so one row is enough.
            string sql = "SELECT TOP 1 * FROM ItemReplacement WHERE ItemCode = @ItemCode";

            return (myDBSetting.GetDataTable(sql, false, new SqlParameter("@ItemCode", itemCode)).Rows.Count > 0);
        }

        public static DataTable GetItemReplacement(string itemCode, DBSetting myDBSetting)
        {
            string sql = "SELECT * FROM ItemReplacement WHERE ItemCode = @ItemCode";

            return myDBSetting.GetDataTable(sql, false, new SqlParameter("@ItemCode", itemCode));
        }

        public static DataTable GetItemBalQty(string itemCode, string location, string batchNo, DBSetting dbSetting)
        {
            // Each balance is multiplied by its UOM rate to express it in the smallest unit. Rows
            // whose converted balance is zero or negative are left out, so negative balances don't
            // lower the sum.
            string sqlStatement = "Select Sum((A.BalQty * B.Rate)) As SmallestBalQty "
                                    + " From ItemBatchBalQty A,  ItemUOM B"
                                    + " Where A.ItemCode = B.ItemCode"
                                    + " And  A.UOM = B.UOM "
                                    + " And  A.Location = @Location"
                                    + " And A.ItemCode = @ItemCode"
                                    + " AND  (A.BalQty * B.Rate) > 0"
                                    + " AND  A.BatchNo = @BatchNo ";

            return dbSetting.GetDataTable(sqlStatement, false,
                new SqlParameter("@ItemCode", itemCode),
                new SqlParameter("@Location", location),
                new SqlParameter("@BatchNo", batchNo));
        }
    }
}
