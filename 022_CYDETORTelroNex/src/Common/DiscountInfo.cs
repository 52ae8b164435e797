/*
 * Holds a footer discount percentage and a detail discount string for one account, as filled in by
 * the discount lookups in StockPriceSQL from a Creditor, Debtor or PriceCategory row.
 */
namespace CYDETOR.TelroNex.Common
{
    using CYDETOR.Data;
    using System;

    public class DiscountInfo
    {
        private DBDecimal myFooterDiscount;
        private DBString myDiscount;

        /// <summary>
        /// Both values start as database null, so a caller can tell a discount that was never set
        /// from one set to zero.
        /// </summary>
        public DiscountInfo()
        {
            this.myFooterDiscount = DBNull.Value;
            this.myDiscount = DBNull.Value;
        }

        public DBDecimal FooterDiscount
        {
            get
            {
                return this.myFooterDiscount;
            }
            set
            {
                this.myFooterDiscount = value;
            }
        }

        public DBString Discount
        {
            get
            {
                return this.myDiscount;
            }
            set
            {
                this.myDiscount = value;
            }
        }
    }
}
