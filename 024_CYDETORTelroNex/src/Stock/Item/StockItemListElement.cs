/*
 * Wraps one System.Data.DataRow and exposes its item fields as read-only properties. Each get
 * reads the row again and converts the value with Convert.ToDBString or Convert.ToDBDecimal. The
 * row comes from the internal constructor, so instances are made only inside the assembly, and
 * later changes to the row show up in later reads.
 */
using CYDETOR.Data;

namespace CYDETOR.TelroNex.Stock.Item
{
    public class StockItemListElement
    {
        /// <summary>
        /// Every property indexes this row by column name, so the row's table must contain each
        /// column read below, or the get throws.
        /// </summary>
        private System.Data.DataRow myRow;

        internal StockItemListElement(System.Data.DataRow row)
        {
            myRow = row;
        }

        public DBString ItemCode
        {
            get { return Convert.ToDBString(myRow["ItemCode"]); }
        }

        public DBString Description
        {
            get { return Convert.ToDBString(myRow["Description"]); }
        }

        public DBString FurtherDescription
        {
            get { return Convert.ToDBString(myRow["FurtherDescription"]); }
        }

        public DBString UOM
        {
            get { return Convert.ToDBString(myRow["UOM"]); }
        }

        /// <summary>
        /// Cost and Price are read as DBDecimal. All the other properties are read as DBString.
        /// </summary>
        public DBDecimal Cost
        {
            get { return Convert.ToDBDecimal(myRow["Cost"]); }
        }

        public DBDecimal Price
        {
            get { return Convert.ToDBDecimal(myRow["Price"]); }
        }

        /// <summary>
        /// The account properties read columns whose names end in Code rather than AccNo. SaleAccNo
        /// reads SalesCode, CashSaleAccNo reads CashSalesCode, and so on.
        /// </summary>
        public DBString SaleAccNo
        {
            get { return Convert.ToDBString(myRow["SalesCode"]); }
        }

        public DBString CashSaleAccNo
        {
            get { return Convert.ToDBString(myRow["CashSalesCode"]); }
        }

        public DBString SaleReturnAccNo
        {
            get { return Convert.ToDBString(myRow["SalesReturnCode"]); }
        }

        public DBString SalesDiscountAccNo
        {
            get { return Convert.ToDBString(myRow["SalesDiscountCode"]); }
        }

        public DBString PurchaseAccNo
        {
            get { return Convert.ToDBString(myRow["PurchaseCode"]); }
        }

        public DBString PurchaseReturnAccNo
        {
            get { return Convert.ToDBString(myRow["PurchaseReturnCode"]); }
        }

        public DBString PurchaseDiscountAccNo
        {
            get { return Convert.ToDBString(myRow["PurchaseDiscountCode"]); }
        }        
    }
}
