/*
 * Exposes CancelSO columns on a package master row as typed properties: PO number and date,
 * delivery dates, and transfer source. It uses the same conversions as the detail and
 * package-detail records. Dates are stored without a time part, and the source fields cannot be
 * set here.
 */
using System;

using System.Data;
using CYDETOR.Data;
using Convert = CYDETOR.Data.Convert;

namespace CYDETOR.TelroNex.Invoicing.Sales.CancelSO
{
    public class CancelSOPackageMasterRecord : InvoicingPackageMasterRecord
    {
        internal CancelSOPackageMasterRecord(DBSetting dbSetting, DataRow row)
            : base(dbSetting, row)
        {
        }

        /// <summary>
        /// Converted through the DB string type in both directions; writes land in the live package
        /// master row.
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
        /// Only the date part is kept; for example 23:59 on a day is stored as midnight of that
        /// day. An unset value stores DBNull.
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
        /// Read-only here, matching the detail record's transfer-source fields.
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
