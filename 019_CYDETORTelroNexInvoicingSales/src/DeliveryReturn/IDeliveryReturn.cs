/*
 * Defines record wrappers over a delivery return's data rows. DeliveryReturnDetail exposes its raw
 * row. The master record classes read and write master columns. DeliveryReturnRecord pairs the
 * master row with a cached array of the document's valid detail rows. Successful adds and deletes
 * through DeliveryReturnRecord go to the document and then refresh that array, so indexes stay in
 * step. DeliveryReturnDetailRecord maps detail columns to DB-typed properties, rounding costs and
 * trimming dates to the day.
 */
using System;
using CYDETOR.TelroNex.Data;
using CYDETOR.Data;
using System.Data;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.Invoicing;
using CYDETOR.TelroNex.Document;
using Convert = CYDETOR.Data.Convert;

namespace CYDETOR.TelroNex.Invoicing.Sales.DeliveryReturn
{
    public class DeliveryReturnDetail : DeliveryReturnDetailRecord
    {
        internal DeliveryReturnDetail(DBSetting dbSetting, DataRow row)
            : base(dbSetting, row)
        {
        }

        /// <summary>
        /// Raw row access, used by DeliveryReturnRecord.NewDetail to build its own detail record
        /// over the same row.
        /// </summary>
        public DataRow DetailRow
        {
            get { return myRow; }
        }
    }

    public class DeliveryReturnCommonMasterRecord : SalesCommonMasterRecord
    {
        internal DeliveryReturnCommonMasterRecord(DBSetting dbSetting, DataRow row)
            : base(dbSetting, row)
        {
        }

        /// <summary>
        /// Same text-flag mapping as the document's own PostToStock, applied to the wrapped master
        /// row.
        /// </summary>
        public bool PostToStock
        {
            get { return Convert.TextToBoolean(myRow["PostToStock"]); }
            set { myRow["PostToStock"] = Convert.BooleanToText(value); }
        }

        public bool CalcDiscountOnUnitPrice
        {
            get { return Convert.TextToBoolean(myRow["CalcDiscountOnUnitPrice"]); }
            set { myRow["CalcDiscountOnUnitPrice"] = Convert.BooleanToText(value); }
        }
    }
    
    public class DeliveryReturnRecord : DeliveryReturnCommonMasterRecord
    {
        private DeliveryReturn myDeliveryReturn;
        /// <summary>
        /// Snapshot of valid detail rows that the index-based members read. It is refreshed only
        /// after a successful add or delete made through this record.
        /// </summary>
        protected DataRow[] myDetailRows;

        internal DeliveryReturnRecord(DeliveryReturn doc)
            : base(doc.Command.DBSetting, doc.MasterRow)
        {
            myDeliveryReturn = doc;
            myDetailRows = doc.GetValidDetailRows();
        }

        /// <summary>
        /// An index outside the snapshot throws IndexOutOfRangeException from the array access.
        /// </summary>
        public DeliveryReturnDetailRecord GetDetailRecord(int index)
        {
            return new DeliveryReturnDetailRecord(DBSetting, myDetailRows[index]);
        }

        /// <summary>
        /// Returns null if the document added no row. Otherwise it refreshes the snapshot and wraps
        /// the same row the document created.
        /// </summary>
        public DeliveryReturnDetailRecord NewDetail()
        {
            DeliveryReturnDetail detail = myDeliveryReturn.AddDetail();
            if (detail == null)
                return null;
            myDetailRows = myDeliveryReturn.GetValidDetailRows();
            return new DeliveryReturnDetailRecord(DBSetting, detail.DetailRow);
        }

        /// <summary>
        /// Maps the index to its DtlKey and deletes by key. For example, index 0 on a 3-row
        /// snapshot removes the first row and leaves 2. An out-of-range index throws
        /// ArgumentException before anything is deleted.
        /// </summary>
        public bool DeleteDetailRecord(int index)
        {
            if (index < 0 || index >= myDetailRows.Length)
                throw new ArgumentException("index not in valid range.");
            long dtlKey = Convert.ToInt64(myDetailRows[index]["DtlKey"]);
            if (myDeliveryReturn.DeleteDetail(dtlKey))
            {
                myDetailRows = myDeliveryReturn.GetValidDetailRows();
                return true;
            }
            return false;
        }

        /// <summary>
        /// The snapshot is refreshed only when the document reports a successful delete.
        /// </summary>
        public bool DeleteDetailRecordByDtlKey(long dtlKey)
        {
            if (myDeliveryReturn.DeleteDetail(dtlKey))
            {
                myDetailRows = myDeliveryReturn.GetValidDetailRows();
                return true;
            }
            return false;
        }

        /// <summary>
        /// Sets the format name on the document itself, not on this record.
        /// </summary>
        public void SetDocNoFormatName(string formatName)
        {
            myDeliveryReturn.DocNoFormatName = formatName;
        }
        
        public int DetailCount
        {
            get
            {
                return myDetailRows.Length;
            }
        }

        public bool IsInPartialTransfer()
        {
            return myDeliveryReturn.IsInPartialTransfer();
        }

        public bool IsInFullTransfer()
        {
            return myDeliveryReturn.IsInFullTransfer();
        }

        /// <summary>
        /// Passes through to the document's UserData, so a value set here is the same value the
        /// document holds.
        /// </summary>
        public object UserData
        {
            get
            {
                return myDeliveryReturn.UserData;
            }
            set
            {
                myDeliveryReturn.UserData = value;
            }
        }
    }

    public class DeliveryReturnDetailRecord : SalesCommonDetailRecord
    {
        internal DeliveryReturnDetailRecord(DBSetting dbSetting, DataRow row)
            : base(dbSetting, row)
        {
        }

        public DBString BatchNo
        {
            get { return Convert.ToDBString(myRow["BatchNo"]); }
            set { myRow["BatchNo"] = Convert.ToDBObject(value); }
        }

        /// <summary>
        /// Read-only here, unlike BatchNo.
        /// </summary>
        public DBString SerialNoList
        {
            get { return Convert.ToDBString(myRow["SerialNoList"]); }
        }

        public DBString YourPONo
        {
            get { return Convert.ToDBString(myRow["YourPONo"]); }
            set { myRow["YourPONo"] = Convert.ToDBObject(value); }
        }

        /// <summary>
        /// Only the date part is stored; a time of 14:30 is saved as midnight of the same day. A
        /// value without HasValue clears the column to DBNull.
        /// </summary>
        public DBDateTime YourPODate
        {
            get { return Convert.ToDBDateTime(myRow["YourPODate"]); }
            set 
            { 
                if (value.HasValue)
                    myRow["YourPODate"] = Convert.ToDBObject(((DateTime)value).Date);
                else
                    myRow["YourPODate"] = DBNull.Value;
            }
        }

        /// <summary>
        /// Same day-trimming and DBNull rule as YourPODate.
        /// </summary>
        public DBDateTime DeliveryDate
        {
            get { return Convert.ToDBDateTime(myRow["DeliveryDate"]); }
            set
            {
                if (value.HasValue)
                    myRow["DeliveryDate"] = Convert.ToDBObject(((DateTime)value).Date);
                else
                    myRow["DeliveryDate"] = DBNull.Value;
            }
        }

        public DBString EstimatedDeliveryDate
        {
            get { return Convert.ToDBString(myRow["EstimatedDeliveryDate"]); }
            set { myRow["EstimatedDeliveryDate"] = Convert.ToDBObject(value); }
        }

        /// <summary>
        /// The source fields are read-only through this record.
        /// </summary>
        public DBString FromDocType
        {
            get { return Convert.ToDBString(myRow["FromDocType"]); }
        }

        public DBString FromDocNo
        {
            get { return Convert.ToDBString(myRow["FromDocNo"]); }
        }

        public long FromDocDtlKey
        {
            get { return Convert.ToInt64(myRow["FromDocDtlKey"]); }
        }

        /// <summary>
        /// The setter rounds to cost precision through RoundToCostDBObject, the same cost rounding
        /// InternalSave applies before totalling.
        /// </summary>
        public DBDecimal LocalFOCTotalCost
        {
            get { return Convert.ToDBDecimal(myRow["LocalFOCTotalCost"]); }
            set { myRow["LocalFOCTotalCost"] = myDecimalSetting.RoundToCostDBObject(value); }
        }

        public DBDecimal LocalTotalCost
        {
            get { return Convert.ToDBDecimal(myRow["LocalTotalCost"]); }
            set { myRow["LocalTotalCost"] = myDecimalSetting.RoundToCostDBObject(value); }
        }
    }
}
