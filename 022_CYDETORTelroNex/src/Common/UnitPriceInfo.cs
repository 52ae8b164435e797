/*
 * Carries a unit price and a discount string together with the kind of source the price came from.
 * Price and discount start as database null and IsReferencePrice as false; PriceType is not set in
 * the constructor, so it starts at the first enum member, ReferencePrice.
 */
namespace CYDETOR.TelroNex.Common
{
    using CYDETOR.Data;
    using System;

    public class UnitPriceInfo
    {
        private DBDecimal myUnitPrice;
        private DBString myDiscount;
        private bool myIsReferencePrice;
        private UnitPriceType myPriceType;

        public UnitPriceInfo()
        {
            this.myUnitPrice = DBNull.Value;
            this.myDiscount = DBNull.Value;
            this.myIsReferencePrice = false;
        }

        public DBDecimal UnitPrice
        {
            get
            {
                return this.myUnitPrice;
            }
            set
            {
                this.myUnitPrice = value;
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

        /// <summary>
        /// Kept as a separate flag: setting it does not change PriceType, and setting PriceType
        /// does not change it.
        /// </summary>
        [Obsolete("Use PriceType instead.")]
        public bool IsReferencePrice
        {
            get
            {
                return this.myIsReferencePrice;
            }
            set
            {
                this.myIsReferencePrice = value;
            }
        }

        public UnitPriceType PriceType
        {
            get
            {
                return this.myPriceType;
            }
            set
            {
                this.myPriceType = value;
            }
        }

        /// <summary>
        /// The members after ItemCurrencyPrice add no values of their own, each equals PriceBook or
        /// ReferencePrice, so comparisons and switches cannot tell them apart from those, and
        /// ToString of such a value may print any of the equal names.
        /// </summary>
        public enum UnitPriceType
        {
            ReferencePrice,
            PriceBook,
            LastInvoice,
            LastSO,
            LastQuotation,
            LastPO,
            LastPI,
            ItemCurrencyPrice,
            // Names the sales document reads for the same values: the item's price book price
            // and its UOM reference price.
            ItemPrice = PriceBook,
            ItemUOMPrice = ReferencePrice,
            Pricing = PriceBook,
            ItemMasterDetail = ReferencePrice,
            // Names the purchase document reads: a price book price, and the reference cost
            // that falls back on the creditor's discount.
            ItemPriceBook = PriceBook,
            GeneralSetting = ReferencePrice
        }
    }
}
