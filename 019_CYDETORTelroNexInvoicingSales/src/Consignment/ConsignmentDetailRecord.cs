/*
 * Gives a BaseRecord view of a consignment detail row with fewer columns than ConsignmentDetail.
 * It covers item, UOM, location, batch, descriptions, project, department and quantity, but has no
 * price, discount or subtotal. It is what ConsignmentRecord and the detail event args hand out, so
 * code that reaches a line through them can change quantity and text columns but not amounts.
 * Quantity is rounded on write using the database's DecimalSetting; the other setters only
 * convert.
 */
using CYDETOR.TelroNex.Data;
using CYDETOR.TelroNex.Settings;
using CYDETOR.Data;
using CYDETOR.Misc;
using System.Data;

namespace CYDETOR.TelroNex.Invoicing.Sales.Consignment
{
    /// <summary>
    /// Instances are light wrappers, and several may exist over one row at once; none of the
    /// properties here caches a value, so each sees the others' writes.
    /// </summary>
    public class ConsignmentDetailRecord : BaseRecord
    {
        /// <summary>
        /// Resolved from the DBSetting in the constructor and used only by the Qty setter.
        /// </summary>
        protected DecimalSetting myDecimalSetting;

        /// <summary>
        /// Get Seq
        /// </summary>		
        public int Seq
        {
            get
            { return  CYDETOR.Data.Convert.ToInt32(this.myRow["Seq"]); }
        }

        /// <summary>
        /// Get/Set ItemCode
        /// </summary>		
        public DBString ItemCode
        {
            get
            { return CYDETOR.Data.Convert.ToDBString(this.myRow["ItemCode"]); }
            set
            { this.myRow["ItemCode"] = CYDETOR.Data.Convert.ToDBObject(value); }
        }

        /// <summary>
        /// Get/Set UOM
        /// </summary>		
        public DBString UOM
        {
            get
            { return  CYDETOR.Data.Convert.ToDBString(this.myRow["UOM"]); }
            set
            { this.myRow["UOM"] = CYDETOR.Data.Convert.ToDBObject(value); }
        }

        /// <summary>
        /// Get/Set Location
        /// </summary>		
        public DBString Location
        {
            get
            { return  CYDETOR.Data.Convert.ToDBString(this.myRow["Location"]); }
            set
            { this.myRow["Location"] = CYDETOR.Data.Convert.ToDBObject(value); }
        }

        /// <summary>
        /// Get/Set BatchNo
        /// </summary>		
        public DBString BatchNo
        {
            get
            { return  CYDETOR.Data.Convert.ToDBString(this.myRow["BatchNo"]); }
            set
            { this.myRow["BatchNo"] =  CYDETOR.Data.Convert.ToDBObject(value); }
        }

        /// <summary>
        /// Get/Set Description
        /// </summary>		
        public DBString Description
        {
            get
            { return  CYDETOR.Data.Convert.ToDBString(this.myRow["Description"]); }
            set
            { this.myRow["Description"] =  CYDETOR.Data.Convert.ToDBObject(value); }
        }

        /// <summary>
        /// Get/Set Remark
        /// </summary>		
        public DBString Remark
        {
            get
            { return  CYDETOR.Data.Convert.ToDBString(this.myRow["Remark"]); }
            set
            { this.myRow["Remark"] =  CYDETOR.Data.Convert.ToDBObject(value); }
        }

        /// <summary>
        /// Get/Set FurtherDescription
        /// </summary>		
        public DBString FurtherDescription
        {
            get
            { return  CYDETOR.Data.Convert.ToDBString(this.myRow["FurtherDescription"]); }
            // Text with a value is stored as Arial rich text, so the getter returns rich text
            // rather than the string that was assigned.
            set
            {
                if (value.HasValue)
                    this.myRow["FurtherDescription"] = (object)Rtf.ToArialRichText((string)value);
                else
                    this.myRow["FurtherDescription"] = CYDETOR.Data.Convert.ToDBObject(value);
            }
        }

        /// <summary>
        /// Get/Set ProjNo
        /// </summary>		
        public DBString ProjNo
        {
            get
            { return  CYDETOR.Data.Convert.ToDBString(this.myRow["ProjNo"]); }
            set
            { this.myRow["ProjNo"] =  CYDETOR.Data.Convert.ToDBObject(value); }
        }

        /// <summary>
        /// Get/Set DeptNo
        /// </summary>		
        public DBString DeptNo
        {
            get
            { return CYDETOR.Data.Convert.ToDBString(this.myRow["DeptNo"]); }
            set
            { this.myRow["DeptNo"] =  CYDETOR.Data.Convert.ToDBObject(value); }
        }

        /// <summary>
        /// Get/Set Qty
        /// </summary>		
        public DBDecimal Qty
        {
            get
            { return  CYDETOR.Data.Convert.ToDBDecimal(this.myRow["Qty"]); }
            // For example, if the quantity setting allows fewer decimals than 1.2345 has, the row
            // stores the rounded value, and reading Qty back returns that rounded figure rather
            // than 1.2345.
            set
            { this.myRow["Qty"] = this.myDecimalSetting.RoundToQuantityDBObject(value); }
        }

        /// <summary>
        /// Get DtlKey
        /// </summary>		
        public long DtlKey
        {
            // Read as a 64-bit key with no setter; this is the key ConsignmentRecord passes to
            // DeleteDetail when it removes a line.
            get
            { return  CYDETOR.Data.Convert.ToInt64(this.myRow["DtlKey"]); }
        }

        /// <summary>
        /// Internal; the row goes to BaseRecord, and dbSetting is used only to look up the decimal
        /// settings.
        /// </summary>
        internal ConsignmentDetailRecord(DBSetting dbSetting, DataRow row)
            : base(row)
        {
            this.myDecimalSetting = DecimalSetting.GetOrCreate(dbSetting);
        }
    }
}
