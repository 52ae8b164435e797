/*
 * Holds one consignment detail DataRow together with the decimal settings for its database, and
 * exposes the line's columns as typed properties. Numeric setters round through DecimalSetting
 * before storing: quantity to quantity precision, unit price to price precision, and discount
 * amount and subtotal to currency precision. Getters return the stored value unchanged. The class
 * keeps the row itself instead of deriving from BaseRecord, and exposes it through Row so callers
 * can wrap the same line in other record types.
 */
using CYDETOR.TelroNex.Settings;
using CYDETOR.Data;
using CYDETOR.Misc;
using System.Data;

namespace CYDETOR.TelroNex.Invoicing.Sales.Consignment
{
    public class ConsignmentDetail
    {
        /// <summary>
        /// This is the live detail row; all properties read and write it directly, so an edit
        /// changes the row's data at once.
        /// </summary>
        private DataRow myRow;
        /// <summary>
        /// Obtained once per instance from DecimalSetting.GetOrCreate; the rounding setters depend
        /// on it.
        /// </summary>
        protected DecimalSetting myDecimalSetting;

        public DataRow Row
        {
            get { return this.myRow; }
        }

        public long DtlKey
        {
            get { return Convert.ToInt32(this.myRow["DtlKey"]); }
        }

        public int Seq
        {
            // Convert here resolves to CYDETOR.Data.Convert because the file imports CYDETOR.Data
            // and not System; Seq and DtlKey have no setters.
            get { return Convert.ToInt32(this.myRow["Seq"]); }
        }

        public DBString ItemCode
        {
            get { return Convert.ToDBString(this.myRow["ItemCode"]); }
            set { this.myRow["ItemCode"] = Convert.ToDBObject(value); }
        }

        public DBString UOM
        {
            get { return Convert.ToDBString(this.myRow["UOM"]); }
            set { this.myRow["UOM"] = Convert.ToDBObject(value); }
        }

        public DBString Location
        {
            get { return Convert.ToDBString(this.myRow["Location"]); }
            set { this.myRow["Location"] = Convert.ToDBObject(value); }
        }

        public DBString BatchNo
        {
            get { return Convert.ToDBString(this.myRow["BatchNo"]); }
            set { this.myRow["BatchNo"] = Convert.ToDBObject(value); }
        }

        public DBString Description
        {
            get { return Convert.ToDBString(this.myRow["Description"]); }
            set { this.myRow["Description"] = Convert.ToDBObject(value); }
        }

        public DBString Remark
        {
            get { return Convert.ToDBString(this.myRow["Remark"]); }
            set { this.myRow["Remark"] = Convert.ToDBObject(value); }
        }

        public DBString FurtherDescription
        {
            get { return Convert.ToDBString(this.myRow["FurtherDescription"]); }
            // Works like the master Note: text with a value becomes Arial rich text, and a
            // DBString with no value goes through ToDBObject.
            set
            {
                if (value.HasValue)
                    this.myRow["FurtherDescription"] = (object)Rtf.ToArialRichText((string)value);
                else
                    this.myRow["FurtherDescription"] = Convert.ToDBObject(value);
            }
        }

        public DBString ProjNo
        {
            get { return Convert.ToDBString(this.myRow["ProjNo"]); }
            set { this.myRow["ProjNo"] = Convert.ToDBObject(value); }
        }

        public DBString DeptNo
        {
            get { return Convert.ToDBString(this.myRow["DeptNo"]); }
            set { this.myRow["DeptNo"] = Convert.ToDBObject(value); }
        }

        public DBDecimal Qty
        {
            get { return Convert.ToDBDecimal(this.myRow["Qty"]); }
            // Rounding happens on write, so the stored value can differ from the one assigned when
            // it has more decimals than the quantity setting allows.
            set { this.myRow["Qty"] = this.myDecimalSetting.RoundToQuantityDBObject(value); }
        }

        public DBDecimal UnitPrice
        {
            get { return Convert.ToDBDecimal(this.myRow["UnitPrice"]); }
            set { this.myRow["UnitPrice"] = this.myDecimalSetting.RoundToPriceDBObject(value); }
        }

        /// <summary>
        /// Discount is kept as text, unlike DiscountAmt; nothing here computes DiscountAmt or
        /// SubTotal from Qty, UnitPrice or Discount.
        /// </summary>
        public DBString Discount
        {
            get { return Convert.ToDBString(this.myRow["Discount"]); }
            set { this.myRow["Discount"] = Convert.ToDBObject(value); }
        }

        public DBDecimal DiscountAmt
        {
            get { return Convert.ToDBDecimal(this.myRow["DiscountAmt"]); }
            set { this.myRow["DiscountAmt"] = this.myDecimalSetting.RoundToCurrencyDBObject(value); }
        }

        public DBDecimal SubTotal
        {
            get { return Convert.ToDBDecimal(this.myRow["SubTotal"]); }
            set { this.myRow["SubTotal"] = this.myDecimalSetting.RoundToCurrencyDBObject(value); }
        }

        /// <summary>
        /// Get/Set Lost
        /// </summary>		
        public bool Lost
        {
            get
            { return Convert.TextToBoolean(this.myRow["Lost"]); }
            // Lost uses the same text encoding of a boolean as CanSync on the master record.
            set
            { this.myRow["Lost"] = Convert.BooleanToText(value); }
        }

        internal ConsignmentDetail(DBSetting dbSetting, DataRow row)
        {
            this.myRow = row;
            this.myDecimalSetting = DecimalSetting.GetOrCreate(dbSetting);
        }
    }
}
