/*
 * Typed accessors over a single DataRow for two kinds of capital goods detail line: cost lines and
 * disposal lines. Each property reads or writes one named column through CYDETOR.Data.Convert.
 * Date setters drop the time of day. Boolean flags are stored as text. Free-text notes are stored
 * as Arial rich text.
 */
using System;

using CYDETOR.TelroNex.Data;
using CYDETOR.Misc;
using CYDETOR.Data;
using Convert = CYDETOR.Data.Convert;

namespace CYDETOR.TelroNex.GSTProcessor
{
    public class GSTCapitalGoodsDetailRecord : BaseRecord
    {
        /// <summary>
        /// Internal constructor, so only code in this assembly can wrap a row.
        /// </summary>
        internal GSTCapitalGoodsDetailRecord(System.Data.DataRow row)
            : base(row)
        {
        }

        public DBString Description
        {
            get { return Convert.ToDBString(myRow["Description"]); }
            set { myRow["Description"] = Convert.ToDBString(value); }
        }

        public DateTime IncurredDate
        {
            get { return Convert.ToDateTime(myRow["IncurredDate"]); }
            // Only the date part is stored, so 14:30 on a given day is saved as midnight of that
            // day.
            set { myRow["IncurredDate"] = value.Date; }
        }

        public decimal Amount
        {
            get { return Convert.ToDecimal(myRow["Amount"]); }
            set { myRow["Amount"] = Convert.ToDecimal(value); }
        }

        public decimal Tax
        {
            get { return Convert.ToDecimal(myRow["Tax"]); }
            set { myRow["Tax"] = Convert.ToDecimal(value); }
        }

        public DBString FurtherDescription
        {
            get { return Convert.ToDBString(myRow["FurtherDescription"]); }
            // A present value is turned into Arial rich text before it is stored; an absent value
            // goes through ToDBObject instead, so no rich text is made.
            set
            {
                if (value.HasValue)
                    myRow["FurtherDescription"] = Misc.Rtf.ToArialRichText((string)value);
                else
                    myRow["FurtherDescription"] = Convert.ToDBObject(value);
            }
        }

        public int Seq
        {
            get { return Convert.ToInt32(myRow["Seq"]); }
            set { myRow["Seq"] = Convert.ToInt32(value); }
        }
    }

    public class GSTCapitalGoodsDisposalDetailRecord : BaseRecord
    {
        internal GSTCapitalGoodsDisposalDetailRecord(System.Data.DataRow row)
            : base(row)
        {
        }


        public DateTime DisposalDate
        {
            get { return Convert.ToDateTime(myRow["DisposalDate"]); }
            set { myRow["DisposalDate"] = value.Date; }
        }

        public bool IsLost
        {
            get { return Convert.TextToBoolean(myRow["IsLost"]); }
            // The column holds the text form from BooleanToText, and the getter reads it back with
            // TextToBoolean; both must use the same pair.
            set { myRow["IsLost"] = Convert.BooleanToText(value); }
        }

        public decimal Amount
        {
            get { return Convert.ToDecimal(myRow["Amount"]); }
            set { myRow["Amount"] = Convert.ToDecimal(value); }
        }

        public decimal Tax
        {
            get { return Convert.ToDecimal(myRow["Tax"]); }
            set { myRow["Tax"] = Convert.ToDecimal(value); }
        }

        public int Seq
        {
            get { return Convert.ToInt32(myRow["Seq"]); }
            set { myRow["Seq"] = Convert.ToInt32(value); }
        }
    }
}
