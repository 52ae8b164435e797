/*
 * Editable wrappers over the detail rows of the capital goods maintenance document, one for cost
 * lines and one for disposal lines. Each takes a DBSetting and gets a DecimalSetting from it. That
 * DecimalSetting rounds Amount and Tax to currency precision whenever they are written, so the
 * stored values are already rounded. The key and sequence columns are exposed read-only. DetailRow
 * hands out the underlying row so other code can wrap it in a different record type.
 */
using System;

using CYDETOR.Data;
using CYDETOR.TelroNex.Settings;
using CYDETOR.Misc;
using Convert = CYDETOR.Data.Convert;

namespace CYDETOR.TelroNex.GSTProcessor
{
    public class GSTCapitalGoodsMaintainanceDetail : Data.BaseRecord
    {
        /// <summary>
        /// Set once in the constructor and used only by the Amount and Tax setters for currency
        /// rounding.
        /// </summary>
        protected DecimalSetting myDecimalSetting;

        public GSTCapitalGoodsMaintainanceDetail(DBSetting dbSetting, System.Data.DataRow row)
            : base(row)
        {
            myDecimalSetting = DecimalSetting.GetOrCreate(dbSetting);
        }

        /// <summary>
        /// The same DataRow this object edits, not a copy; changes made through either object are
        /// visible through both.
        /// </summary>
        public System.Data.DataRow DetailRow
        {
            get { return myRow; }
        }

        /// <summary>
        /// No setter: DtlKey, DocKey and Seq cannot be changed through this wrapper.
        /// </summary>
        public long DtlKey
        {
            get { return Convert.ToInt64(myRow["DtlKey"]); }
        }

        public long DocKey
        {
            get { return Convert.ToInt64(myRow["DocKey"]); }
        }

        public Int32 Seq
        {
            get { return Convert.ToInt32(myRow["Seq"]); }
        }

        public DBString Description
        {
            get { return Convert.ToDBString(myRow["Description"]); }
            // Unlike the detail record class, the setter uses ToDBObject, which lets an absent
            // value be written as a database object.
            set { myRow["Description"] = Convert.ToDBObject(value); }
        }

        public DateTime IncurredDate
        {
            get { return Convert.ToDateTime(myRow["IncurredDate"]); }
            set { myRow["IncurredDate"] = Convert.ToDateTime(value); }
        }

        public DBDecimal Amount
        {
            get { return Convert.ToDBDecimal(myRow["Amount"]); }
            // Rounding happens on write, so reading back can return a different value than the one
            // assigned when it had more decimals than the currency setting allows.
            set { myRow["Amount"] = myDecimalSetting.RoundToCurrencyDBObject(value); }
        }

        public DBDecimal Tax
        {
            get { return Convert.ToDBDecimal(myRow["Tax"]); }
            set { myRow["Tax"] = myDecimalSetting.RoundToCurrencyDBObject(value); }
        }

        /// <summary>
        /// A present value is stored as Arial rich text; an absent one is written through
        /// ToDBObject.
        /// </summary>
        public DBString FurtherDescription
        {
            get { return Convert.ToDBString(myRow["FurtherDescription"]); }
            set
            {
                if (value.HasValue)
                    myRow["FurtherDescription"] = Misc.Rtf.ToArialRichText((string)value);
                else
                    myRow["FurtherDescription"] = Convert.ToDBObject(value);
            }
        }


    }

    public class GSTCapitalGoodsMaintainanceDisposalDetail : Data.BaseRecord
    {
        protected DecimalSetting myDecimalSetting;

        public GSTCapitalGoodsMaintainanceDisposalDetail(DBSetting dbSetting, System.Data.DataRow row)
            : base(row)
        {
            myDecimalSetting = DecimalSetting.GetOrCreate(dbSetting);
        }

        public System.Data.DataRow DetailRow
        {
            get { return myRow; }
        }


        public long DtlKey
        {
            get { return Convert.ToInt64(myRow["DtlKey"]); }
        }

        public long DocKey
        {
            get { return Convert.ToInt64(myRow["DocKey"]); }
        }

        public Int32 Seq
        {
            get { return Convert.ToInt32(myRow["Seq"]); }
        }

        /// <summary>
        /// Nullable date: a present value is stored without its time of day, and an absent value
        /// writes DBNull.Value to clear the column.
        /// </summary>
        public DBDateTime DisposalDate
        {
            get { return Convert.ToDBDateTime(myRow["DisposalDate"]); }
            set { if (value.HasValue) myRow["DisposalDate"] = Convert.ToDBObject((DBDateTime)((DateTime)value).Date); 
                  else myRow["DisposalDate"] = DBNull.Value; }
        }

        public bool IsLost
        {
            get { return Convert.TextToBoolean(myRow["IsLost"]); }
            // Stored as text via BooleanToText, and read back through TextToBoolean.
            set { myRow["IsLost"] = Convert.BooleanToText(value); }
        }

        public DBDecimal Amount
        {
            get { return Convert.ToDBDecimal(myRow["Amount"]); }
            // Rounded to currency precision on write, just like the cost detail line.
            set { myRow["Amount"] = myDecimalSetting.RoundToCurrencyDBObject(value); }
        }

        public DBDecimal Tax
        {
            get { return Convert.ToDBDecimal(myRow["Tax"]); }
            set { myRow["Tax"] = myDecimalSetting.RoundToCurrencyDBObject(value); }
        }
    }


}
