/*
 * Gives typed, read-only access to one ItemPrice table row, as returned by
 * StockPriceSQL.GetItemPrice for an account itself or for its debtor or creditor price category.
 * Each property reads its column from the wrapped DataRow at the moment it is called and converts
 * it, nothing is cached. A later change to the row therefore shows on the next read, and a column
 * missing from the row throws only when its property is read.
 */
namespace CYDETOR.TelroNex.Common
{
    using CYDETOR.Data;
    using System;
    using System.Data;
    using Convert = CYDETOR.Data.Convert;

    public class ItemPrice
    {
        private DataRow myRow;

        /// <summary>
        /// Internal, so instances come only from code in this assembly; the row reference is kept
        /// as given, and its table must contain every column read below.
        /// </summary>
        internal ItemPrice(DataRow r)
        {
            this.myRow = r;
        }

        public DBString AccNo
        {
            get
            {
                return Convert.ToDBString(this.myRow["AccNo"]);
            }
        }

        /// <summary>
        /// Read as a 32-bit DB integer, while BonusPointQty beside it is read as a decimal.
        /// </summary>
        public DBInt32 BonusPoint
        {
            get
            {
                return Convert.ToDBInt32(this.myRow["BonusPoint"]);
            }
        }

        public DBDecimal BonusPointQty
        {
            get
            {
                return Convert.ToDBDecimal(this.myRow["BonusPointQty"]);
            }
        }

        /// <summary>
        /// The four detail discounts are returned as strings, not numbers; this class passes them
        /// on without parsing them.
        /// </summary>
        public DBString DetailDiscount1
        {
            get
            {
                return Convert.ToDBString(this.myRow["DetailDiscount1"]);
            }
        }

        public DBString DetailDiscount2
        {
            get
            {
                return Convert.ToDBString(this.myRow["DetailDiscount2"]);
            }
        }

        public DBString DetailDiscount3
        {
            get
            {
                return Convert.ToDBString(this.myRow["DetailDiscount3"]);
            }
        }

        public DBString DetailDiscount4
        {
            get
            {
                return Convert.ToDBString(this.myRow["DetailDiscount4"]);
            }
        }

        public DBString FixedDetailDiscount
        {
            get
            {
                return Convert.ToDBString(this.myRow["FixedDetailDiscount"]);
            }
        }

        /// <summary>
        /// FixedPrice is returned as stored whatever UseFixedPrice holds; choosing between it and
        /// the numbered prices is left to the caller.
        /// </summary>
        public DBDecimal FixedPrice
        {
            get
            {
                return Convert.ToDBDecimal(this.myRow["FixedPrice"]);
            }
        }

        public DBDecimal FOCLevel
        {
            get
            {
                return Convert.ToDBDecimal(this.myRow["FOCLevel"]);
            }
        }

        public DBDecimal FOCQty
        {
            get
            {
                return Convert.ToDBDecimal(this.myRow["FOCQty"]);
            }
        }

        /// <summary>
        /// Price1 to Price4 and Qty1 to Qty4 are separate columns, each read on its own; this class
        /// does not pair, order or compare them.
        /// </summary>
        public DBDecimal Price1
        {
            get
            {
                return Convert.ToDBDecimal(this.myRow["Price1"]);
            }
        }

        public DBDecimal Price2
        {
            get
            {
                return Convert.ToDBDecimal(this.myRow["Price2"]);
            }
        }

        public DBDecimal Price3
        {
            get
            {
                return Convert.ToDBDecimal(this.myRow["Price3"]);
            }
        }

        public DBDecimal Price4
        {
            get
            {
                return Convert.ToDBDecimal(this.myRow["Price4"]);
            }
        }

        public DBDecimal Qty1
        {
            get
            {
                return Convert.ToDBDecimal(this.myRow["Qty1"]);
            }
        }

        public DBDecimal Qty2
        {
            get
            {
                return Convert.ToDBDecimal(this.myRow["Qty2"]);
            }
        }

        public DBDecimal Qty3
        {
            get
            {
                return Convert.ToDBDecimal(this.myRow["Qty3"]);
            }
        }

        public DBDecimal Qty4
        {
            get
            {
                return Convert.ToDBDecimal(this.myRow["Qty4"]);
            }
        }

        public DBString Ref
        {
            get
            {
                return Convert.ToDBString(this.myRow["Ref"]);
            }
        }

        public DBString SuppCustItemCode
        {
            get
            {
                return Convert.ToDBString(this.myRow["SuppCustItemCode"]);
            }
        }

        /// <summary>
        /// Unlike the other properties this returns a plain bool, converted from the column's text
        /// by TextToBoolean, so it has no null state.
        /// </summary>
        public bool UseFixedPrice
        {
            get
            {
                return Convert.TextToBoolean(this.myRow["UseFixedPrice"]);
            }
        }
    }
}
