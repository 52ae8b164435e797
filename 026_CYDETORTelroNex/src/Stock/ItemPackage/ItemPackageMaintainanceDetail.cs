/*
 * Wraps one row of the package Detail table for ItemPackageMaintainance, which creates it in
 * InternalAddDetail and returns it from AddDetail. Numeric setters round values through the
 * DecimalSetting for the given database before writing them to the row, and the keys and Seq are
 * exposed read-only. Because the row belongs to the Detail table, each setter raises that table's
 * column-changed handler, which recalculates subtotals and package totals unless suppressed.
 */
using System;
using System.Data;
using System.Windows.Forms;

using CYDETOR.Data;
using CYDETOR.Misc;
using CYDETOR.TelroNex.Data;
using CYDETOR.TelroNex.Settings;
using Convert = CYDETOR.Data.Convert;

namespace CYDETOR.TelroNex.Stock.ItemPackage
{
    public  class ItemPackageMaintainanceDetail : BaseRecord
    {
        protected DecimalSetting myDecimalSetting;

        /// <summary>
        /// The DecimalSetting is taken from dbSetting once here and reused by every rounding
        /// setter.
        /// </summary>
        public ItemPackageMaintainanceDetail(DBSetting dbSetting, DataRow row)
            : base(row)
        {
            myDecimalSetting = DecimalSetting.GetOrCreate(dbSetting);
        }

        public DataRow DetailRow
        {
            get
            {
                return myRow;
            }
        }

        public long DtlKey
        {
            get
            {
                return Convert.ToInt64(myRow["DtlKey"]);
            }
        }

        public long DocKey
        {
            get
            {
                return Convert.ToInt64(myRow["DocKey"]);
            }
        }

        /// <summary>
        /// Read-only here; the position comes from AddDetail or InsertDetailBefore.
        /// </summary>
        public int Seq
        {
            get
            {
                return Convert.ToInt32(myRow["Seq"]);
            }
        }

        public DBString ItemCode
        {
            get
            {
                return Convert.ToDBString(myRow["ItemCode"]);
            }
            set
            {
                myRow["ItemCode"] = Convert.ToDBObject(value);
            }
        }

        public DBString Description
        {
            get
            {
                return Convert.ToDBString(myRow["Description"]);
            }
            set
            {
                myRow["Description"] = Convert.ToDBObject(value);
            }
        }

        /// <summary>
        /// Non-empty text is stored as Arial rich text; a null value goes through ToDBObject
        /// without conversion.
        /// </summary>
        public DBString FurtherDescription
        {
            get
            {
                return Convert.ToDBString(myRow["FurtherDescription"]);
            }
            set
            {
                if (value.HasValue)
                {
                    myRow["FurtherDescription"] = CYDETOR.Misc.Rtf.ToArialRichText((string)value);
                }
                else
                {
                    myRow["FurtherDescription"] = Convert.ToDBObject(value);
                }
            }
        }

        public DBString UOM
        {
            get
            {
                return Convert.ToDBString(myRow["UOM"]);
            }
            set
            {
                myRow["UOM"] = Convert.ToDBObject(value);
            }
        }

        /// <summary>
        /// Rounded to quantity precision; writing it makes the detail handler recalculate SubTotal
        /// and PurchaseSubTotal.
        /// </summary>
        public DBDecimal Qty
        {
            get
            {
                return Convert.ToDBDecimal(myRow["Qty"]);
            }
            set
            {
                myRow["Qty"] = myDecimalSetting.RoundToQuantityDBObject(value);
            }
        }

        /// <summary>
        /// UnitPrice and PurchasePrice are rounded to currency precision, and each write makes the
        /// handler recompute the matching subtotal from Qty.
        /// </summary>
        public DBDecimal UnitPrice
        {
            get
            {
                return Convert.ToDBDecimal(myRow["UnitPrice"]);
            }
            set
            {
                myRow["UnitPrice"] = myDecimalSetting.RoundToCurrencyDBObject(value);
            }
        }

        public DBDecimal PurchasePrice
        {
            get
            {
                return Convert.ToDBDecimal(myRow["PurchasePrice"]);
            }
            set
            {
                myRow["PurchasePrice"] = myDecimalSetting.RoundToCurrencyDBObject(value);
            }
        }

        /// <summary>
        /// A value set here is not checked against Qty times price; it stays until Qty or a price
        /// changes and the handler recomputes it.
        /// </summary>
        public DBDecimal SubTotal
        {
            get
            {
                return Convert.ToDBDecimal(myRow["SubTotal"]);
            }
            set
            {
                myRow["SubTotal"] = myDecimalSetting.RoundToCurrencyDBObject(value);
            }
        }

        public DBDecimal PurchaseSubTotal
        {
            get
            {
                return Convert.ToDBDecimal(myRow["PurchaseSubTotal"]);
            }
            set
            {
                myRow["PurchaseSubTotal"] = myDecimalSetting.RoundToCurrencyDBObject(value);
            }
        }

        


        /// <summary>
        /// Stored as text, matching the text form that InternalAddDetail writes as the default
        /// true.
        /// </summary>
        public bool PrintOut
        {
            get
            {
                return Convert.TextToBoolean(myRow["PrintOut"]);
            }
            set
            {
                myRow["PrintOut"] = Convert.BooleanToText(value);
            }
        }

    }
}
