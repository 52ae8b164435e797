/*
 * Adds batch number, delivery date, charge, duty and purchase order reference accessors on top of
 * the shared detail wrapper, and is the parent of the "GR", "CP" and "PI" wrappers. It passes its
 * subclass's type code to the base constructor unchanged, so all source lookup, checking and
 * copying happens there. The date setters store only the date part. The charge and duty setters
 * store values as given, without the rounding the base applies to its amount setters.
 */
namespace CYDETOR.TelroNex.Invoicing.Purchase
{
    using CYDETOR.Data;
    using System;
    using System.Data;

    /// <summary>
    /// The constructor is internal, so code outside this assembly can neither create this class nor
    /// derive from it.
    /// </summary>
    public class PartialTransferDetailWithBatchNoInfo : GeneralPurchasePartialTransferDetail
    {
        /// <summary>
        /// docType comes from the subclass, such as "GR", "CP" or "PI", and goes straight to the
        /// base, which uses it for UDF tables and Transferable.
        /// </summary>
        internal PartialTransferDetailWithBatchNoInfo(System.Data.DataTable masterTable, System.Data.DataRow detailRow, string docType, CYDETOR.Data.DBSetting dbSetting, bool transferMaster) : base(masterTable, detailRow, docType, dbSetting, transferMaster)
        {
        }

        public CYDETOR.Data.DBString BatchNo
        {
            get
            {
                return CYDETOR.Data.Convert.ToDBString(this.myRow["BatchNo"]);
            }
            set
            {
                this.myRow["BatchNo"] = CYDETOR.Data.Convert.ToDBObject(value);
            }
        }

        public CYDETOR.Data.DBDateTime DeliveryDate
        {
            get
            {
                return CYDETOR.Data.Convert.ToDBDateTime(this.myRow["DeliveryDate"]);
            }
            set
            {
                // Example: 5 March 14:30 is stored as 5 March 00:00. A value with no content
                // stores DBNull, not a default date.
                if (value.HasValue)
                {
                    this.myRow["DeliveryDate"] = CYDETOR.Data.Convert.ToDBObject((CYDETOR.Data.DBDateTime) ((DateTime) value).Date);
                }
                else
                {
                    this.myRow["DeliveryDate"] = DBNull.Value;
                }
            }
        }

        public CYDETOR.Data.DBString EstimatedDeliveryDate
        {
            get
            {
                return CYDETOR.Data.Convert.ToDBString(this.myRow["EstimatedDeliveryDate"]);
            }
            set
            {
                this.myRow["EstimatedDeliveryDate"] = CYDETOR.Data.Convert.ToDBObject(value);
            }
        }

        /// <summary>
        /// The base Init does not copy ForeignCharges, LocalCharges or Duty from the source row
        /// directly. These setters pass the value to ToDBObject without any rounding.
        /// </summary>
        public CYDETOR.Data.DBDecimal ForeignCharges
        {
            get
            {
                return CYDETOR.Data.Convert.ToDBDecimal(this.myRow["ForeignCharges"]);
            }
            set
            {
                this.myRow["ForeignCharges"] = CYDETOR.Data.Convert.ToDBObject(value);
            }
        }

        public CYDETOR.Data.DBDecimal LocalCharges
        {
            get
            {
                return CYDETOR.Data.Convert.ToDBDecimal(this.myRow["LocalCharges"]);
            }
            set
            {
                this.myRow["LocalCharges"] = CYDETOR.Data.Convert.ToDBObject(value);
            }
        }

        public CYDETOR.Data.DBDecimal Duty
        {
            get
            {
                return CYDETOR.Data.Convert.ToDBDecimal(this.myRow["Duty"]);
            }
            set
            {
                this.myRow["Duty"] = CYDETOR.Data.Convert.ToDBObject(value);
            }
        }

        /// <summary>
        /// The base Init fills this column from a "PO" source's DocNo, or from a "GR" or "PI"
        /// source's own OurPONo.
        /// </summary>
        public CYDETOR.Data.DBString OurPONo
        {
            get
            {
                return CYDETOR.Data.Convert.ToDBString(this.myRow["OurPONo"]);
            }
            set
            {
                this.myRow["OurPONo"] = CYDETOR.Data.Convert.ToDBObject(value);
            }
        }

        public CYDETOR.Data.DBDateTime OurPODate
        {
            get
            {
                return CYDETOR.Data.Convert.ToDBDateTime(this.myRow["OurPODate"]);
            }
            set
            {
                // Same date-only rule as DeliveryDate, so a time of day is dropped and a value
                // with no content is stored as DBNull.
                if (value.HasValue)
                {
                    this.myRow["OurPODate"] = CYDETOR.Data.Convert.ToDBObject((CYDETOR.Data.DBDateTime) ((DateTime) value).Date);
                }
                else
                {
                    this.myRow["OurPODate"] = DBNull.Value;
                }
            }
        }
    }
}
