namespace CYDETOR.TelroNex.Common
{
    using CYDETOR.Data;
    using CYDETOR.TelroNex.RegistryID.AutoPriceID;
    using System;
    using System.Data;
    using Convert = CYDETOR.Data.Convert;

    /// <summary>
    /// The pricing engine: finds the unit price and discount of an item line from the price book
    /// (ItemPrice, by account then by price category), the last document prices (IPHIST), the
    /// item's currency price and its reference price, in the order of the enabled auto price rules
    /// (AutoPrice table, by Seq, one list for sales and one for purchase). The data access is in
    /// StockPriceSQL.
    /// </summary>
    public abstract class StockPrice
    {
        protected DBSetting myDBSetting;
        private DataTable mySalesAutoPriceTable;
        private DataTable myPurchaseAutoPriceTable;

        // IPHIST document types of each last-price rule.
        private const string SalesDocTypeSQL = "DocType IN ('IV', 'CS')";
        private const string SalesOrderDocTypeSQL = "DocType = 'SO'";
        private const string QuotationDocTypeSQL = "DocType = 'QT'";
        private const string PurchaseDocTypeSQL = "DocType IN ('PI', 'CP')";
        private const string PurchaseOrderDocTypeSQL = "DocType = 'PO'";

        internal StockPrice()
        {
        }

        /// <summary>
        /// Only DBServerType.SQL is accepted, as AutoPrice.Create does.
        /// </summary>
        public static StockPrice Create(DBSetting dbSetting)
        {
            StockPrice stockPrice;
            if (dbSetting.ServerType == DBServerType.SQL)
                stockPrice = new StockPriceSQL();
            else
                throw new ArgumentException("Server type: " + dbSetting.ServerType + " not supported.");
            stockPrice.myDBSetting = dbSetting;
            return stockPrice;
        }

        #region Data access (StockPriceSQL)
        /// <summary>
        /// The price book entry of the account for this item and UOM, else that of the account's
        /// price category; null when there is none.
        /// </summary>
        public abstract ItemPrice GetItemPrice(string accNo, string itemCode, string UOM);

        /// <summary>
        /// The FOC level and quantity of the item's UOM; false when the UOM is not found.
        /// </summary>
        protected abstract bool GetItemFOCInfo(string itemCode, string UOM, ref decimal focLevel, ref decimal focQty);

        /// <summary>
        /// The latest IPHIST line of the item and UOM among the documents docTypeSQL selects, for the
        /// account (any account when accNo is empty); null when there is none.
        /// </summary>
        protected abstract LastPriceInfo GetLastPrice(string accNo, string itemCode, string UOM, string docTypeSQL);

        /// <summary>
        /// The enabled auto price rules for sales or purchase, ordered by Seq.
        /// </summary>
        protected abstract DataTable LoadAutoPriceTable(bool isSales);

        public abstract DiscountInfo GetPurchaseDiscountInfo(string accNo);
        public abstract DiscountInfo GetSalesDiscountInfo(string accNo);
        public abstract DBDecimal GetReferenceCost(string itemCode, string UOM);
        public abstract object GetItemCurrencyPrice(string itemCode, string UOM, string currencyCode);
        public abstract DBDecimal GetReferencePrice(string itemCode, string UOM);
        public abstract DBDecimal GetReferencePrice2(string itemCode, string UOM);
        #endregion

        #region Last prices
        public LastPriceInfo GetLastSalesPrice(string accNo, string itemCode, string UOM)
        {
            return GetLastPrice(accNo, itemCode, UOM, SalesDocTypeSQL);
        }

        public LastPriceInfo GetLastSalesOrderPrice(string accNo, string itemCode, string UOM)
        {
            return GetLastPrice(accNo, itemCode, UOM, SalesOrderDocTypeSQL);
        }

        public LastPriceInfo GetLastQuotationPrice(string accNo, string itemCode, string UOM)
        {
            return GetLastPrice(accNo, itemCode, UOM, QuotationDocTypeSQL);
        }

        public LastPriceInfo GetLastPurchasePrice(string accNo, string itemCode, string UOM)
        {
            return GetLastPrice(accNo, itemCode, UOM, PurchaseDocTypeSQL);
        }

        public LastPriceInfo GetLastPurchaseOrderPrice(string accNo, string itemCode, string UOM)
        {
            return GetLastPrice(accNo, itemCode, UOM, PurchaseOrderDocTypeSQL);
        }
        #endregion

        #region Price book
        /// <summary>
        /// The price book price of the item for this quantity: the fixed price when the entry uses
        /// one, else the price of the highest quantity level (Qty1..Qty4) the quantity reaches.
        /// Prices of a price category are in local currency and are converted by currencyRate when
        /// AutoConvertPriceBasedOnCurrencyRate is on. With withDiscount the entry's discount of that
        /// level comes too. Null when the account (or its category) has no entry for the item, or
        /// no level applies. isSales tells which rule list the caller works for; the entry is the
        /// account's either way.
        /// </summary>
        public UnitPriceInfo GetPriceBookUnitPriceInfo(string accNo, string itemCode, string UOM, decimal qty, decimal currencyRate, bool isSales, bool withDiscount)
        {
            ItemPrice itemPrice = GetItemPrice(accNo, itemCode, UOM);
            if (itemPrice == null)
                return null;

            DBDecimal price;
            DBString discount;
            if (itemPrice.UseFixedPrice)
            {
                price = itemPrice.FixedPrice;
                discount = itemPrice.FixedDetailDiscount;
            }
            else
            {
                DBDecimal[] qtys = { itemPrice.Qty1, itemPrice.Qty2, itemPrice.Qty3, itemPrice.Qty4 };
                DBDecimal[] prices = { itemPrice.Price1, itemPrice.Price2, itemPrice.Price3, itemPrice.Price4 };
                DBString[] discounts = { itemPrice.DetailDiscount1, itemPrice.DetailDiscount2, itemPrice.DetailDiscount3, itemPrice.DetailDiscount4 };
                price = DBNull.Value;
                discount = DBNull.Value;
                for (int i = 0; i < prices.Length; i++)
                {
                    if (!prices[i].HasValue)
                        continue;
                    decimal levelQty = qtys[i].HasValue ? (decimal) qtys[i] : 0M;
                    if (qty >= levelQty)
                    {
                        price = prices[i];
                        discount = discounts[i];
                    }
                }
            }
            if (!price.HasValue)
                return null;

            UnitPriceInfo info = new UnitPriceInfo();
            info.PriceType = UnitPriceInfo.UnitPriceType.PriceBook;
            info.UnitPrice = itemPrice.AccNo.HasValue ? price : ToDocumentCurrency(price, currencyRate);
            if (withDiscount)
                info.Discount = discount;
            return info;
        }

        /// <summary>
        /// As GetPriceBookUnitPriceInfo, for documents that take the second price (cash sales with
        /// UsePrice2InCashSale): when the price book has no price for the item, the item's second
        /// reference price (Price2) comes instead, as a reference price. Null when neither exists.
        /// </summary>
        public UnitPriceInfo GetPriceBookUnitPriceInfoEx(string accNo, string itemCode, string UOM, decimal qty, decimal currencyRate, bool isSales, bool withDiscount)
        {
            UnitPriceInfo info = GetPriceBookUnitPriceInfo(accNo, itemCode, UOM, qty, currencyRate, isSales, withDiscount);
            if (info != null)
                return info;
            DBDecimal price2 = GetReferencePrice2(itemCode, UOM);
            if (!price2.HasValue)
                return null;
            info = new UnitPriceInfo();
            info.PriceType = UnitPriceInfo.UnitPriceType.ReferencePrice;
            info.UnitPrice = ToDocumentCurrency(price2, currencyRate);
            return info;
        }
        #endregion

        #region Auto price
        /// <summary>
        /// The sales unit price and discount by the enabled sales auto price rules, in order: the
        /// first rule that finds a price gives it. When none does, the item's reference price
        /// (Price2 with usePrice2) with the debtor's discount. Never null.
        /// </summary>
        public UnitPriceInfo GetSalesUnitPriceInfo(string accNo, string itemCode, string UOM, decimal qty, string currencyCode, decimal currencyRate, bool usePrice2)
        {
            foreach (DataRow rule in GetAutoPriceTable(true).Rows)
            {
                UnitPriceInfo info = null;
                switch (rule["AutoPriceType"].ToString())
                {
                    case "PriceBook":
                        info = GetPriceBookUnitPriceInfo(accNo, itemCode, UOM, qty, currencyRate, true, true);
                        break;
                    case "LastInvoice":
                        info = FromLastPrice(GetLastSalesPrice(accNo, itemCode, UOM), UnitPriceInfo.UnitPriceType.LastInvoice);
                        break;
                    case "LastSO":
                        info = FromLastPrice(GetLastSalesOrderPrice(accNo, itemCode, UOM), UnitPriceInfo.UnitPriceType.LastSO);
                        break;
                    case "LastQuotation":
                        info = FromLastPrice(GetLastQuotationPrice(accNo, itemCode, UOM), UnitPriceInfo.UnitPriceType.LastQuotation);
                        break;
                    case "ItemCurrencyPrice":
                        info = GetItemCurrencyUnitPriceInfo(accNo, itemCode, UOM, currencyCode);
                        break;
                    case "ReferencePrice":
                        info = GetSalesReferenceUnitPriceInfo(accNo, itemCode, UOM, currencyRate, usePrice2);
                        break;
                }
                if (info != null)
                    return info;
            }
            UnitPriceInfo reference = GetSalesReferenceUnitPriceInfo(accNo, itemCode, UOM, currencyRate, usePrice2);
            if (reference == null)
            {
                reference = new UnitPriceInfo();
                reference.PriceType = UnitPriceInfo.UnitPriceType.ReferencePrice;
                reference.Discount = DiscountOf(GetSalesDiscountInfo(accNo));
            }
            return reference;
        }

        /// <summary>
        /// The purchase unit price and discount by the enabled purchase auto price rules, in order.
        /// When none finds a price, the item's reference cost with the creditor's discount. Never
        /// null.
        /// </summary>
        public UnitPriceInfo GetPurchaseUnitPriceInfo(string accNo, string itemCode, string UOM, decimal qty, decimal currencyRate)
        {
            foreach (DataRow rule in GetAutoPriceTable(false).Rows)
            {
                UnitPriceInfo info = null;
                switch (rule["AutoPriceType"].ToString())
                {
                    case "PriceBook":
                        info = GetPriceBookUnitPriceInfo(accNo, itemCode, UOM, qty, currencyRate, false, true);
                        break;
                    case "LastPI":
                        info = FromLastPrice(GetLastPurchasePrice(accNo, itemCode, UOM), UnitPriceInfo.UnitPriceType.LastPI);
                        break;
                    case "LastPO":
                        info = FromLastPrice(GetLastPurchaseOrderPrice(accNo, itemCode, UOM), UnitPriceInfo.UnitPriceType.LastPO);
                        break;
                    case "ReferencePrice":
                        info = GetPurchaseReferenceUnitPriceInfo(accNo, itemCode, UOM, currencyRate);
                        break;
                }
                if (info != null)
                    return info;
            }
            UnitPriceInfo reference = GetPurchaseReferenceUnitPriceInfo(accNo, itemCode, UOM, currencyRate);
            if (reference == null)
            {
                reference = new UnitPriceInfo();
                reference.PriceType = UnitPriceInfo.UnitPriceType.ReferencePrice;
                reference.Discount = DiscountOf(GetPurchaseDiscountInfo(accNo));
            }
            return reference;
        }

        /// <summary>
        /// The free-of-charge quantity for qty: every full FOC level gives the FOC quantity, by the
        /// account's price book entry when it sets a level, else by the item's UOM. DBNull when
        /// neither sets one.
        /// </summary>
        public DBDecimal GetFOCQty(string accNo, string itemCode, string UOM, decimal qty)
        {
            decimal focLevel = 0M, focQty = 0M;
            ItemPrice itemPrice = GetItemPrice(accNo, itemCode, UOM);
            if (itemPrice != null && itemPrice.FOCLevel.HasValue && (decimal) itemPrice.FOCLevel > 0M)
            {
                focLevel = itemPrice.FOCLevel;
                focQty = itemPrice.FOCQty.HasValue ? (decimal) itemPrice.FOCQty : 0M;
            }
            else if (!GetItemFOCInfo(itemCode, UOM, ref focLevel, ref focQty))
            {
                return DBNull.Value;
            }
            if (focLevel <= 0M || focQty <= 0M)
                return DBNull.Value;
            return Math.Floor(qty / focLevel) * focQty;
        }
        #endregion

        #region Helpers
        private DataTable GetAutoPriceTable(bool isSales)
        {
            // Read once per StockPrice: the rules of one pricing run stay the same.
            if (isSales)
            {
                if (mySalesAutoPriceTable == null)
                    mySalesAutoPriceTable = LoadAutoPriceTable(true);
                return mySalesAutoPriceTable;
            }
            if (myPurchaseAutoPriceTable == null)
                myPurchaseAutoPriceTable = LoadAutoPriceTable(false);
            return myPurchaseAutoPriceTable;
        }

        private static UnitPriceInfo FromLastPrice(LastPriceInfo lastPrice, UnitPriceInfo.UnitPriceType priceType)
        {
            if (lastPrice == null || !lastPrice.UnitPrice.HasValue)
                return null;
            UnitPriceInfo info = new UnitPriceInfo();
            info.PriceType = priceType;
            info.UnitPrice = lastPrice.UnitPrice;
            info.Discount = lastPrice.Discount;
            return info;
        }

        private UnitPriceInfo GetItemCurrencyUnitPriceInfo(string accNo, string itemCode, string UOM, string currencyCode)
        {
            if (currencyCode == null || currencyCode.Length == 0)
                return null;
            object price = GetItemCurrencyPrice(itemCode, UOM, currencyCode);
            if (price == null || price == DBNull.Value)
                return null;
            UnitPriceInfo info = new UnitPriceInfo();
            info.PriceType = UnitPriceInfo.UnitPriceType.ItemCurrencyPrice;
            info.UnitPrice = Convert.ToDBDecimal(price);
            info.Discount = DiscountOf(GetSalesDiscountInfo(accNo));
            return info;
        }

        private UnitPriceInfo GetSalesReferenceUnitPriceInfo(string accNo, string itemCode, string UOM, decimal currencyRate, bool usePrice2)
        {
            DBDecimal price = usePrice2 ? GetReferencePrice2(itemCode, UOM) : GetReferencePrice(itemCode, UOM);
            if (!price.HasValue)
                return null;
            UnitPriceInfo info = new UnitPriceInfo();
            info.PriceType = UnitPriceInfo.UnitPriceType.ReferencePrice;
            info.UnitPrice = ToDocumentCurrency(price, currencyRate);
            info.Discount = DiscountOf(GetSalesDiscountInfo(accNo));
            return info;
        }

        private UnitPriceInfo GetPurchaseReferenceUnitPriceInfo(string accNo, string itemCode, string UOM, decimal currencyRate)
        {
            DBDecimal cost = GetReferenceCost(itemCode, UOM);
            if (!cost.HasValue)
                return null;
            UnitPriceInfo info = new UnitPriceInfo();
            info.PriceType = UnitPriceInfo.UnitPriceType.ReferencePrice;
            info.UnitPrice = ToDocumentCurrency(cost, currencyRate);
            info.Discount = DiscountOf(GetPurchaseDiscountInfo(accNo));
            return info;
        }

        private static DBString DiscountOf(DiscountInfo discountInfo)
        {
            return discountInfo == null ? (DBString) DBNull.Value : discountInfo.Discount;
        }

        /// <summary>
        /// A local currency price in the document's currency: divided by the rate when
        /// AutoConvertPriceBasedOnCurrencyRate is on and the rate is not 1 (nor 0).
        /// </summary>
        private DBDecimal ToDocumentCurrency(DBDecimal localPrice, decimal currencyRate)
        {
            if (!localPrice.HasValue || currencyRate == 0M || currencyRate == 1M)
                return localPrice;
            if (!DBRegistry.Create(myDBSetting).GetBoolean(new AutoConvertPriceBasedOnCurrencyRate()))
                return localPrice;
            return (decimal) localPrice / currencyRate;
        }
        #endregion
    }
}
