/*
 * Wraps one stock document detail row as typed properties, each reading or writing a single column
 * of the row held by the base record through CYDETOR.Data.Convert. The constructor fetches a
 * DecimalSetting for the given DBSetting. The quantity, cost and subtotal setters then round
 * through it before storing, while the getters return the stored value unchanged. DtlKey and Seq
 * are read-only here. FurtherDescription alters its text on write, so what is read back is not
 * always what was assigned.
 */
using System;
using System.Data;
using CYDETOR.Data;
using CYDETOR.TelroNex.Settings;
using DevExpress.XtraReports.UI;
using Convert = CYDETOR.Data.Convert;

namespace CYDETOR.TelroNex.Stock
{
    public abstract class StockDetailRecord : CYDETOR.TelroNex.Data.BaseRecord
    {
        /// <summary>
        /// Set once in the constructor and used only by the Qty, UnitCost and SubTotal setters,
        /// which cast it to BaseDecimalSetting to reach the rounding methods.
        /// </summary>
        protected DecimalSetting myDecimalSetting;

        internal StockDetailRecord(DBSetting dbSetting, DataRow row)
            : base(row)
        {
            // This runs before any property can be used, so the decimal setters below always find
            // the setting in place.
            myDecimalSetting = DecimalSetting.GetOrCreate(dbSetting);
        }

        public long DtlKey { get { return Convert.ToInt64(myRow["DtlKey"]); } }
        public int Seq { get { return Convert.ToInt32(myRow["Seq"]); } }
        public DBString Numbering { get { return Convert.ToDBString(myRow["Numbering"]); } set { myRow["Numbering"] = Convert.ToDBObject(value); } }
        public DBString ItemCode { get { return Convert.ToDBString(myRow["ItemCode"]); } set { myRow["ItemCode"] = Convert.ToDBObject(value); } }
        public DBString UOM { get { return Convert.ToDBString(myRow["UOM"]); } set { myRow["UOM"] = Convert.ToDBObject(value); } }
        public DBString Location { get { return Convert.ToDBString(myRow["Location"]); } set { myRow["Location"] = Convert.ToDBObject(value); } }
        public DBString BatchNo { get { return Convert.ToDBString(myRow["BatchNo"]); } set { myRow["BatchNo"] = Convert.ToDBObject(value); } }
        public DBString Description { get { return Convert.ToDBString(myRow["Description"]); } set { myRow["Description"] = Convert.ToDBObject(value); } }
        public DBString FurtherDescription
        {
            get { return Convert.ToDBString(myRow["FurtherDescription"]); }
            set
            {
                // A non-null value is passed through Rtf.ToArialRichText before it is stored, so
                // the getter returns that converted text rather than the plain string assigned. A
                // null value is stored the same way as the other string columns.
                if (value.HasValue)
                    myRow["FurtherDescription"] = CYDETOR.Misc.Rtf.ToArialRichText((string)value);
                else
                    myRow["FurtherDescription"] = Convert.ToDBObject(value);
            }
        } 
        public DBString ProjNo { get { return Convert.ToDBString(myRow["ProjNo"]); } set { myRow["ProjNo"] = Convert.ToDBObject(value); } }
        public DBString DeptNo { get { return Convert.ToDBString(myRow["DeptNo"]); } set { myRow["DeptNo"] = Convert.ToDBObject(value); } }
        /// <summary>
        /// Each decimal column rounds with its own rule: Qty uses quantity rounding, UnitCost uses
        /// cost rounding and SubTotal uses currency rounding. Reading a value back gives the
        /// rounded figure.
        /// </summary>
        public DBDecimal Qty { get { return Convert.ToDBDecimal(myRow["Qty"]); } set { myRow["Qty"] = ((BaseDecimalSetting)myDecimalSetting).RoundToQuantityDBObject(value); } }
        public DBDecimal UnitCost { get { return Convert.ToDBDecimal(myRow["UnitCost"]); } set { myRow["UnitCost"] = ((BaseDecimalSetting)myDecimalSetting).RoundToCostDBObject(value); } }
        public DBDecimal SubTotal { get { return Convert.ToDBDecimal(myRow["SubTotal"]); } set { myRow["SubTotal"] = ((BaseDecimalSetting)myDecimalSetting).RoundToCurrencyDBObject(value); } }
        /// <summary>
        /// The column holds a text flag, not a bit. The TextToBoolean and BooleanToText pair
        /// converts in both directions.
        /// </summary>
        public bool PrintOut { get { return Convert.TextToBoolean(myRow["PrintOut"]); } set { myRow["PrintOut"] = Convert.BooleanToText(value); } }
    }
}
