/*
 * Exposes CancelSO detail columns as typed properties over one DataRow; reads and writes go
 * straight to that row.
 */
using System;

using System.Data;
using CYDETOR.Data;
using Convert = CYDETOR.Data.Convert;

namespace CYDETOR.TelroNex.Invoicing.Sales.CancelSO
{
    public class CancelSODetailRecord : SalesCommonDetailRecord
    {
        internal CancelSODetailRecord(DBSetting dbSetting, DataRow row)
            : base(dbSetting, row)
        {
        }

        /// <summary>
        /// Reads and writes convert through the DB types, so an empty value is stored in the
        /// DataRow as whatever ToDBObject produces, not converted separately.
        /// </summary>
        public DBString YourPONo
        {
            get
            {
                return Convert.ToDBString(myRow["YourPONo"]);
            }
            set
            {
                myRow["YourPONo"] = Convert.ToDBObject(value);
            }
        }

        /// <summary>
        /// Only the date part is stored, so 14:30 on a given day is saved as midnight of that day.
        /// An unset value stores DBNull.
        /// </summary>
        public DBDateTime YourPODate
        {
            get
            {
                return Convert.ToDBDateTime(myRow["YourPODate"]);
            }
            set
            {
                if (value.HasValue)
                {
                    // .Date to ensure it has no time part.
                    myRow["YourPODate"] = Convert.ToDBObject(((DateTime)value).Date);
                }
                else
                {
                    myRow["YourPODate"] = DBNull.Value;
                }
            }
        }

        /// <summary>
        /// Stored the same way as YourPODate: date part only, or DBNull when unset.
        /// </summary>
        public DBDateTime DeliveryDate
        {
            get
            {
                return Convert.ToDBDateTime(myRow["DeliveryDate"]);
            }
            set
            {
                if (value.HasValue)
                {
                    // .Date to ensure it has no time part.
                    myRow["DeliveryDate"] = Convert.ToDBObject(((DateTime)value).Date);
                }
                else
                {
                    myRow["DeliveryDate"] = DBNull.Value;
                }
            }
        }

        /// <summary>
        /// Held as free text, not as a date.
        /// </summary>
        public DBString EstimatedDeliveryDate
        {
            get
            {
                return Convert.ToDBString(myRow["EstimatedDeliveryDate"]);
            }
            set
            {
                myRow["EstimatedDeliveryDate"] = Convert.ToDBObject(value);
            }
        }

        /// <summary>
        /// The transfer-source fields are read-only here; their values are set when the line is
        /// created by a transfer.
        /// </summary>
        public DBString FromDocType
        {
            get
            {
                return Convert.ToDBString(myRow["FromDocType"]);
            }
        }

        public DBString FromDocNo
        {
            get
            {
                return Convert.ToDBString(myRow["FromDocNo"]);
            }
        }

        /// <summary>
        /// Converted to Int64 without a null check in this getter.
        /// </summary>
        public long FromDocDtlKey
        {
            get
            {
                return Convert.ToInt64(myRow["FromDocDtlKey"]);
            }
        }
    }
}
