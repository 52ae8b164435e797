/*
 * Exposes the columns of one serial-number transaction row as object properties. Each getter
 * returns the DataRow value by column name and each setter writes it back, with no conversion, so
 * DBNull comes through unchanged. Writes go straight into the row held by BaseRecord, so they
 * appear in the owning DataSet's changes. Each column name must exist in the row's table, because
 * the DataRow indexer throws ArgumentException for an unknown name.
 */
using System;
using System.Data;
using CYDETOR.TelroNex.Data;

namespace CYDETOR.TelroNex.Tools.ChangeCode
{
    public class SerialNumberTransRecord : BaseRecord
    {
        /// <summary>
        /// The row is passed to BaseRecord, which keeps it as myRow; SerialNumberTransEntity builds
        /// one from its DataSet's first row.
        /// </summary>
        internal SerialNumberTransRecord(DataRow row)
            : base(row)
        {
        }

        /// <summary>
        /// Identifies the stored row; the command's save matches rows on this value and issues an
        /// UPDATE for keys that already exist.
        /// </summary>
        public object TransKey
        {
            get
            {
                return myRow["TransKey"];
            }
            set
            {
                myRow["TransKey"] = value;
            }
        }

        public object DocType
        {
            get
            {
                return myRow["DocType"];
            }
            set
            {
                myRow["DocType"] = value;
            }
        }

        public object DocKey
        {
            get
            {
                return myRow["DocKey"];
            }
            set
            {
                myRow["DocKey"] = value;
            }
        }

        public object DtlKey
        {
            get
            {
                return myRow["DtlKey"];
            }
            set
            {
                myRow["DtlKey"] = value;
            }
        }

        /// <summary>
        /// FromSerialNo and Count together define a range: the command expands Count serial numbers
        /// starting at FromSerialNo and treats a Count of exactly 1 as a single number.
        /// </summary>
        public object FromSerialNo
        {
            get
            {
                return myRow["FromSerialNo"];
            }
            set
            {
                myRow["FromSerialNo"] = value;
            }
        }

        /// <summary>
        /// Empty on the rows the command adds for a changed single number.
        /// </summary>
        public object ToSerialNo
        {
            get
            {
                return myRow["ToSerialNo"];
            }
            set
            {
                myRow["ToSerialNo"] = value;
            }
        }

        public object Count
        {
            get
            {
                return myRow["Count"];
            }
            set
            {
                myRow["Count"] = value;
            }
        }

        public object ItemCode
        {
            get
            {
                return myRow["ItemCode"];
            }
            set
            {
                myRow["ItemCode"] = value;
            }
        }

        /// <summary>
        /// A comma-separated list of serials, which the command matches against a changed number
        /// entry by entry without trimming.
        /// </summary>
        public object TransferedSN
        {
            get
            {
                return myRow["TransferedSN"];
            }
            set
            {
                myRow["TransferedSN"] = value;
            }
        }

        public object FormDocDtlKey
        {
            get
            {
                return myRow["FormDocDtlKey"];
            }
            set
            {
                myRow["FormDocDtlKey"] = value;
            }
        }

        public object ManufacturedDate
        {
            get
            {
                return myRow["ManufacturedDate"];
            }
            set
            {
                myRow["ManufacturedDate"] = value;
            }
        }

        public object ExpiryDate
        {
            get
            {
                return myRow["ExpiryDate"];
            }
            set
            {
                myRow["ExpiryDate"] = value;
            }
        }

        public object LastSalesDate
        {
            get
            {
                return myRow["LastSalesDate"];
            }
            set
            {
                myRow["LastSalesDate"] = value;
            }
        }

        public object Remarks
        {
            get
            {
                return myRow["Remarks"];
            }
            set
            {
                myRow["Remarks"] = value;
            }
        }

        public object Cancelled
        {
            get
            {
                return myRow["Cancelled"];
            }
            set
            {
                myRow["Cancelled"] = value;
            }
        }

        /// <summary>
        /// Rows the command adds get a fresh Guid here, alongside a new TransKey.
        /// </summary>
        public object Guid
        {
            get
            {
                return myRow["Guid"];
            }
            set
            {
                myRow["Guid"] = value;
            }
        }

        public object Note
        {
            get
            {
                return myRow["Note"];
            }
            set
            {
                myRow["Note"] = value;
            }
        }
    }
}
