/*
 * Reads an item UOM's minimum and maximum sale or purchase price from ItemUOM and classifies a
 * proposed price against them. GetSalesPriceStatus and GetPurchasePriceStatus each fetch the
 * limits for one item code and UOM, then pass them to the shared GetPriceStatus check.
 */
namespace CYDETOR.TelroNex.Common
{
    using CYDETOR.Data;
    using System.Data;

    public class PriceStatusHelper
    {
        public static MinMaxPrice GetMinMaxSalesPrice(DBSetting dbSetting, string itemCode, string uom)
        {
            MinMaxPrice price = default(MinMaxPrice);
            DataRow firstDataRow = dbSetting.GetFirstDataRow("SELECT MinSalePrice, MaxSalePrice FROM ItemUOM WHERE ItemCode=? AND UOM=?", new object[] { itemCode, uom });
            // With no matching ItemUOM row the limits stay at default(MinMaxPrice) and are
            // returned unchanged.
            if (firstDataRow != null)
            {
                price.MinPrice = Convert.ToDecimal(firstDataRow[0]);
                price.MaxPrice = Convert.ToDecimal(firstDataRow[1]);
            }
            return price;
        }

        public static MinMaxPrice GetMinMaxPurchasePrice(DBSetting dbSetting, string itemCode, string uom)
        {
            MinMaxPrice price = default(MinMaxPrice);
            DataRow firstDataRow = dbSetting.GetFirstDataRow("SELECT MinPurchasePrice, MaxPurchasePrice FROM ItemUOM WHERE ItemCode=? AND UOM=?", new object[] { itemCode, uom });
            if (firstDataRow != null)
            {
                price.MinPrice = Convert.ToDecimal(firstDataRow[0]);
                price.MaxPrice = Convert.ToDecimal(firstDataRow[1]);
            }
            return price;
        }

        /// <summary>
        /// A limit counts only when it is above zero, and the maximum is tested first. With min 5
        /// and max 10: price 12 gives AboveMaximumPrice, 3 gives BelowMinimumPrice, 7 gives
        /// NormalPrice; with max 0 any price not below the minimum is normal.
        /// </summary>
        private static PriceStatus GetPriceStatus(MinMaxPrice mmPrice, decimal price)
        {
            if ((mmPrice.MaxPrice > 0M) && (price > mmPrice.MaxPrice))
            {
                return PriceStatus.AboveMaximumPrice;
            }
            if ((mmPrice.MinPrice > 0M) && (price < mmPrice.MinPrice))
            {
                return PriceStatus.BelowMinimumPrice;
            }
            return PriceStatus.NormalPrice;
        }

        public static PriceStatus GetSalesPriceStatus(DBSetting dbSetting, string itemCode, string uom, decimal price)
        {
            return GetPriceStatus(GetMinMaxSalesPrice(dbSetting, itemCode, uom), price);
        }

        public static PriceStatus GetPurchasePriceStatus(DBSetting dbSetting, string itemCode, string uom, decimal price)
        {
            return GetPriceStatus(GetMinMaxPurchasePrice(dbSetting, itemCode, uom), price);
        }
    }
}
