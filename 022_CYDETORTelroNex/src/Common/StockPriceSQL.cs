/*
 * Answers price, discount and cost questions on SQL Server by querying ItemPrice, ItemUOM, IPHIST,
 * AutoPrice, ItemCurrencyPrice and the Debtor, Creditor and PriceCategory tables through the
 * inherited myDBSetting. Single rows are wrapped in ItemPrice, LastPriceInfo or DiscountInfo, and
 * a missing row gives null or database null rather than an exception. Lookups with a fallback try
 * the account's own data first and then its price category.
 */
namespace CYDETOR.TelroNex.Common
{
    using CYDETOR.TelroNex.Common.Exceptions;
    using CYDETOR.Data;
    using System;
    using System.Data;
    using Convert = CYDETOR.Data.Convert;

    public class StockPriceSQL : StockPrice
    {
        /// <summary>
        /// Tries up to three queries and keeps the first row found: a price set for the account
        /// itself, then the price of the debtor's price category, then the creditor's. Because the
        /// debtor query runs first, an account number present in both tables with priced categories
        /// takes the debtor's category price. Returns null when none match.
        /// </summary>
        public override ItemPrice GetItemPrice(string accNo, string itemCode, string UOM)
        {
            DataRow firstDataRow = base.myDBSetting.GetFirstDataRow("SELECT * FROM ItemPrice WHERE AccNo=? AND ItemCode=? AND UOM=?", new object[] { accNo, itemCode, UOM });
            if (firstDataRow == null)
            {
                firstDataRow = base.myDBSetting.GetFirstDataRow("SELECT A.* FROM ItemPrice A, Debtor B WHERE B.AccNo=? AND B.PriceCategory=A.PriceCategory AND A.ItemCode=? AND A.UOM=?", new object[] { accNo, itemCode, UOM });
            }
            if (firstDataRow == null)
            {
                firstDataRow = base.myDBSetting.GetFirstDataRow("SELECT A.* FROM ItemPrice A, Creditor B WHERE B.AccNo=? AND B.PriceCategory=A.PriceCategory AND A.ItemCode=? AND A.UOM=?", new object[] { accNo, itemCode, UOM });
            }
            if (firstDataRow != null)
            {
                return new ItemPrice(firstDataRow);
            }
            return null;
        }

        /// <summary>
        /// Returns true and fills both ref values from the item UOM row; with no row it returns
        /// false and leaves the caller's values as they were.
        /// </summary>
        protected override bool GetItemFOCInfo(string itemCode, string UOM, ref decimal focLevel, ref decimal focQty)
        {
            DataRow firstDataRow = base.myDBSetting.GetFirstDataRow("SELECT FOCLevel, FOCQty FROM ItemUOM WHERE ItemCode=? AND UOM=?", new object[] { itemCode, UOM });
            if (firstDataRow != null)
            {
                focLevel = Convert.ToDecimal(firstDataRow["FOCLevel"]);
                focQty = Convert.ToDecimal(firstDataRow["FOCQty"]);
                return true;
            }
            return false;
        }

        /// <summary>
        /// docTypeSQL is placed into the WHERE clause as written, so it must be a complete
        /// condition. An empty accNo searches the history of every account. Ordering by DocDate
        /// then DtlKey, both descending, picks the newest line, and among lines of the same date
        /// the one with the highest DtlKey.
        /// </summary>
        protected override LastPriceInfo GetLastPrice(string accNo, string itemCode, string UOM, string docTypeSQL)
        {
            DataRow firstDataRow;
            if (accNo.Length == 0)
            {
                firstDataRow = base.myDBSetting.GetFirstDataRow(string.Format("SELECT TOP 1 DocKey, DtlKey, DocType, DocNo, DocDate, Qty, UnitPrice, Discount FROM IPHIST WHERE {0} AND ItemCode=? AND UOM=? ORDER BY DocDate DESC, DtlKey DESC", docTypeSQL), new object[] { itemCode, UOM });
            }
            else
            {
                firstDataRow = base.myDBSetting.GetFirstDataRow(string.Format("SELECT TOP 1 DocKey, DtlKey, DocType, DocNo, DocDate, Qty, UnitPrice, Discount FROM IPHIST WHERE {0} AND AccNo=? AND ItemCode=? AND UOM=? ORDER BY DocDate DESC, DtlKey DESC", docTypeSQL), new object[] { accNo, itemCode, UOM });
            }
            if (firstDataRow != null)
            {
                return new LastPriceInfo(firstDataRow);
            }
            return null;
        }

        /// <summary>
        /// Returns the enabled AutoPrice rules for sales when isSales is true, otherwise for
        /// purchases, in Seq order; the flag is written as text to match the ForSale column.
        /// </summary>
        protected override DataTable LoadAutoPriceTable(bool isSales)
        {
            string commandText = string.Format("SELECT * FROM AutoPrice WHERE ForSale = '{0}' AND Enable='T' ORDER BY Seq", Convert.BooleanToText(isSales));
            return base.myDBSetting.GetDataTable(commandText, false, new object[0]);
        }

        /// <summary>
        /// The creditor's own discount is used when its percent is nonzero or its detail discount
        /// is not empty. Otherwise the price category's discount is returned if its percent is
        /// above zero or it has a detail discount. Null results when the creditor is missing or
        /// neither level sets a discount: percent 0 and empty detail on both creditor and category
        /// gives null.
        /// </summary>
        public override DiscountInfo GetPurchaseDiscountInfo(string accNo)
        {
            DataRow firstDataRow = base.myDBSetting.GetFirstDataRow("SELECT DiscountPercent, DetailDiscount FROM Creditor WHERE AccNo=?", new object[] { accNo });
            if (firstDataRow != null)
            {
                decimal discountPercent = Convert.ToDecimal(firstDataRow["DiscountPercent"]);
                string detailDiscount = firstDataRow["DetailDiscount"].ToString();
                if ((discountPercent == 0M) && (detailDiscount.Length == 0))
                {
                    firstDataRow = base.myDBSetting.GetFirstDataRow("SELECT A.DiscountPercent, A.DetailDiscount FROM PriceCategory A, Creditor B WHERE A.PriceCategory=B.PriceCategory AND B.AccNo=?", new object[] { accNo });
                    if (firstDataRow != null)
                    {
                        decimal categoryDiscountPercent = Convert.ToDecimal(firstDataRow["DiscountPercent"]);
                        detailDiscount = firstDataRow["DetailDiscount"].ToString();
                        if ((categoryDiscountPercent > 0M) || (detailDiscount.Length > 0))
                        {
                            DiscountInfo categoryDiscountInfo = new DiscountInfo();
                            categoryDiscountInfo.FooterDiscount = Convert.ToDBDecimal(firstDataRow["DiscountPercent"]);
                            categoryDiscountInfo.Discount = Convert.ToDBString(firstDataRow["DetailDiscount"]);
                            return categoryDiscountInfo;
                        }
                    }
                }
                else
                {
                    DiscountInfo accountDiscountInfo = new DiscountInfo();
                    accountDiscountInfo.FooterDiscount = Convert.ToDBDecimal(firstDataRow["DiscountPercent"]);
                    accountDiscountInfo.Discount = Convert.ToDBString(firstDataRow["DetailDiscount"]);
                    return accountDiscountInfo;
                }
            }
            return null;
        }

        /// <summary>
        /// Same two-level rule as GetPurchaseDiscountInfo, read from the Debtor table and the
        /// debtor's price category instead of the Creditor.
        /// </summary>
        public override DiscountInfo GetSalesDiscountInfo(string accNo)
        {
            DataRow firstDataRow = base.myDBSetting.GetFirstDataRow("SELECT DiscountPercent, DetailDiscount FROM Debtor WHERE AccNo=?", new object[] { accNo });
            if (firstDataRow != null)
            {
                decimal discountPercent = Convert.ToDecimal(firstDataRow["DiscountPercent"]);
                string detailDiscount = firstDataRow["DetailDiscount"].ToString();
                if ((discountPercent == 0M) && (detailDiscount.Length == 0))
                {
                    firstDataRow = base.myDBSetting.GetFirstDataRow("SELECT A.DiscountPercent, A.DetailDiscount FROM PriceCategory A, Debtor B WHERE A.PriceCategory=B.PriceCategory AND B.AccNo=?", new object[] { accNo });
                    if (firstDataRow != null)
                    {
                        decimal categoryDiscountPercent = Convert.ToDecimal(firstDataRow["DiscountPercent"]);
                        detailDiscount = firstDataRow["DetailDiscount"].ToString();
                        if ((categoryDiscountPercent > 0M) || (detailDiscount.Length > 0))
                        {
                            DiscountInfo categoryDiscountInfo = new DiscountInfo();
                            categoryDiscountInfo.FooterDiscount = Convert.ToDBDecimal(firstDataRow["DiscountPercent"]);
                            categoryDiscountInfo.Discount = Convert.ToDBString(firstDataRow["DetailDiscount"]);
                            return categoryDiscountInfo;
                        }
                    }
                }
                else
                {
                    DiscountInfo accountDiscountInfo = new DiscountInfo();
                    accountDiscountInfo.FooterDiscount = Convert.ToDBDecimal(firstDataRow["DiscountPercent"]);
                    accountDiscountInfo.Discount = Convert.ToDBString(firstDataRow["DetailDiscount"]);
                    return accountDiscountInfo;
                }
            }
            return null;
        }

        /// <summary>
        /// ExecuteScalar gives null when no ItemUOM row matches, which becomes database null; any
        /// value found, including a stored NULL, goes through ToDBDecimal.
        /// </summary>
        public override DBDecimal GetReferenceCost(string itemCode, string UOM)
        {
            object cost = base.myDBSetting.ExecuteScalar("SELECT Cost FROM ItemUOM WHERE ItemCode=? AND UOM=?", new object[] { itemCode, UOM });
            if (cost == null)
            {
                return DBNull.Value;
            }
            return Convert.ToDBDecimal(cost);
        }

        /// <summary>
        /// Returns the raw scalar without conversion, so the caller receives null when no currency
        /// price row exists and must convert the value itself.
        /// </summary>
        public override object GetItemCurrencyPrice(string itemCode, string UOM, string currencyCode)
        {
            return base.myDBSetting.ExecuteScalar("SELECT Price FROM ItemCurrencyPrice WHERE ItemCode=? AND UOM=? AND CurrencyCode=?", new object[] { itemCode, UOM, currencyCode });
        }

        /// <summary>
        /// Same null handling as GetReferenceCost, reading the Price column of the item UOM.
        /// </summary>
        public override DBDecimal GetReferencePrice(string itemCode, string UOM)
        {
            object price = base.myDBSetting.ExecuteScalar("SELECT Price FROM ItemUOM WHERE ItemCode=? AND UOM=?", new object[] { itemCode, UOM });
            if (price == null)
            {
                return DBNull.Value;
            }
            return Convert.ToDBDecimal(price);
        }

        /// <summary>
        /// Same null handling again, reading the Price2 column.
        /// </summary>
        public override DBDecimal GetReferencePrice2(string itemCode, string UOM)
        {
            object price2 = base.myDBSetting.ExecuteScalar("SELECT Price2 FROM ItemUOM WHERE ItemCode=? AND UOM=?", new object[] { itemCode, UOM });
            if (price2 == null)
            {
                return DBNull.Value;
            }
            return Convert.ToDBDecimal(price2);
        }
    }
}
