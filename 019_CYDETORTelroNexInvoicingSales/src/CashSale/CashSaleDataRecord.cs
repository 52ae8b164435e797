/*
 * Exposes the columns of a cash sale's master, detail and item-package rows as typed properties.
 * Each getter reads one column of the wrapped DataRow through CYDETOR.Data.Convert. Setters write
 * back, with decimals rounded through myDecimalSetting, date columns cut to the date part and
 * boolean flags stored as text. CashSaleRecord ties the master row to its CashSale document. It
 * keeps an array of the document's valid detail rows and refreshes it after each add or delete it
 * performs, so its index-based methods stay aligned with the document. Detail and package records
 * are built on demand as fresh wrappers over existing rows, so writes through any wrapper land in
 * the same shared row.
 */
using System;
using System.Data;
using CYDETOR.Data;
using CYDETOR.TelroNex.Data;
using Convert = CYDETOR.Data.Convert;

namespace CYDETOR.TelroNex.Invoicing.Sales.CashSale
{
    /// <summary>
    /// Detail record that also hands out its underlying DataRow; CashSaleRecord.NewDetail relies on
    /// DetailRow to wrap the row that CashSale.AddDetail produced.
    /// </summary>
    public class CashSaleDetail : CashSaleDetailRecord
    {
        internal CashSaleDetail(DataRow row, CashSale doc)
            : base(row, doc)
        {
            // Stores the constructor's row in myRow after the base constructor has run, so
            // DetailRow returns exactly the row this object was created over.
            myRow = row;
        }

        public DataRow DetailRow
        {
            get
            {
                return myRow;
            }
        }
    }

    /// <summary>
    /// Master-level columns of a cash sale. Nothing is cached: every get reads the row at that
    /// moment and every set writes it straight away.
    /// </summary>
    public class CashSaleCommonMasterRecord : SalesCommonMasterRecord
    {
        internal CashSaleCommonMasterRecord(CYDETOR.Data.DBSetting dbSetting, DataRow row)
            : base(dbSetting, row)
        {
        }

        /// <summary>
        /// Exposed read-only here, as are CSGNDocKey and ReallocatePurchaseByProjectJEDocKey; this
        /// class gives no way to change them.
        /// </summary>
        public Int64 ReferDocKey
        {
            get
            {
                return Convert.ToInt64(myRow["ReferDocKey"]);
            }
        }

        public Int64 ReferPaymentDocKey
        {
            get
            {
                return Convert.ToInt64(myRow["ReferPaymentDocKey"]);
            }
            set
            {
                // The raw Int64 is stored as given, with no conversion, unlike the nullable DB*
                // properties.
                myRow["ReferPaymentDocKey"] = value;
            }
        }

        public Int64 CSGNDocKey
        {
            get
            {
                return Convert.ToInt64(myRow["CSGNDocKey"]);
            }
        }

        /// <summary>
        /// Stored as a DBInt16. The setter passes the value through Convert.ToDBObject before
        /// writing it to the column.
        /// </summary>
        public DBInt16 PaymentMode
        {
            get
            {
                return Convert.ToDBInt16(myRow["PaymentMode"]);
            }
            set
            {
                myRow["PaymentMode"] = Convert.ToDBObject(value);
            }
        }

        /// <summary>
        /// Maps the stored mode code to display text: 1 cash, 2 credit card, 3 multi-payment, 4
        /// credit sales. For example, a stored 3 yields "Multi-Payment", and any code outside 1–4
        /// falls to the default and yields an empty string.
        /// </summary>
        public string PaymentModeDescription
        {
            get
            {
                switch (Convert.ToInt16(myRow["PaymentMode"]))
                {
                    case 1:
                        return "Cash Payment";
                    case 2:
                        return "Credit Card Payment";
                    case 3:
                        return "Multi-Payment";
                    case 4:
                        return "Credit Sales";
                    default:
                        return "";
                }
            }
        }

        /// <summary>
        /// The setter rounds to currency precision with RoundToCurrencyDBObject before storing, so
        /// reading back may differ from the value assigned. The getter returns the column as
        /// stored.
        /// </summary>
        public DBDecimal CashPayment
        {
            get
            {
                return Convert.ToDBDecimal(myRow["CashPayment"]);
            }
            set
            {
                myRow["CashPayment"] = myDecimalSetting.RoundToCurrencyDBObject(value);
            }
        }

        public DBString CCApprovalCode
        {
            get
            {
                return Convert.ToDBString(myRow["CCApprovalCode"]);
            }
            set
            {
                myRow["CCApprovalCode"] = Convert.ToDBObject(value);
            }
        }

        /// <summary>
        /// Boolean flags live in the row as text. TextToBoolean and BooleanToText convert each way,
        /// so assigning a bool straight to the column would skip that text form; the same pattern
        /// holds for every bool property in this file.
        /// </summary>
        public bool PostToStock
        {
            get
            {
                return Convert.TextToBoolean(myRow["PostToStock"]);
            }
            set
            {
                myRow["PostToStock"] = Convert.BooleanToText(value);
            }
        }

        public bool PostToGL
        {
            get
            {
                return Convert.TextToBoolean(myRow["PostToGL"]);
            }
            set
            {
                myRow["PostToGL"] = Convert.BooleanToText(value);
            }
        }

        public bool ReallocatePurchaseByProject
        {
            get
            {
                return Convert.TextToBoolean(myRow["ReallocatePurchaseByProject"]);
            }
            set
            {
                myRow["ReallocatePurchaseByProject"] = Convert.BooleanToText(value);
            }
        }

        public Int64 ReallocatePurchaseByProjectJEDocKey
        {
            get
            {
                return Convert.ToInt64(myRow["ReallocatePurchaseByProjectJEDocKey"]);
            }
        }

        /// <summary>
        /// Only stored here; nothing in this class applies this flag to a price.
        /// </summary>
        public bool CalcDiscountOnUnitPrice
        {
            get
            {
                return Convert.TextToBoolean(myRow["CalcDiscountOnUnitPrice"]);
            }
            set
            {
                myRow["CalcDiscountOnUnitPrice"] = Convert.BooleanToText(value);
            }
        }

        public DBString TaxDocNo
        {
            get
            {
                return Convert.ToDBString(myRow["TaxDocNo"]);
            }
            set
            {
                myRow["TaxDocNo"] = Convert.ToDBObject(value);
            }
        }
    }

    /// <summary>
    /// Master record bound to a live CashSale document, adding detail-row management on top of the
    /// master columns.
    /// </summary>
    public class CashSaleRecord : CashSaleCommonMasterRecord
    {
        /// <summary>
        /// The document this record reads from and forwards to; detail add and delete, transfer
        /// checks and UserData all go through it.
        /// </summary>
        private CashSale myCashSale;

        /// <summary>
        /// Cached result of GetValidDetailRows. Indexes given to GetDetailRecord and
        /// DeleteDetailRecord refer to this array, not to the document's table. Changes made on the
        /// CashSale directly show up only after an add or delete through this class refreshes it.
        /// </summary>
        protected DataRow[] myDetailRows;

        /// <summary>
        /// The base constructor binds the document's master row and DB setting first; then the
        /// valid detail rows are read once to fill the cache.
        /// </summary>
        internal CashSaleRecord(CashSale doc)
            : base(doc.Command.DBSetting, doc.MasterRow)
        {
            myCashSale = doc;
            myDetailRows = doc.GetValidDetailRows();
        }

        public void SetDocNoFormatName(string formatName)
        {
            // Sets the format name on the document itself, so every wrapper over the same CashSale
            // sees it.
            myCashSale.DocNoFormatName = formatName;
        }

        /// <summary>
        /// Indexes the cached array, so an index at or beyond DetailCount throws
        /// IndexOutOfRangeException. Each call returns a new wrapper over the same row.
        /// </summary>
        public CashSaleDetailRecord GetDetailRecord(int index)
        {
            return new CashSaleDetailRecord(myDetailRows[index], myCashSale);
        }

        /// <summary>
        /// AddDetail may return null; the method then returns null and leaves the cache as it was.
        /// </summary>
        public CashSaleDetailRecord NewDetail()
        {
            CashSaleDetail detail = myCashSale.AddDetail();
            if (detail == null)
                return null;
            // Refreshes the cache so DetailCount and the indexes include the new row. The returned
            // wrapper is a plain CashSaleDetailRecord over the new row, not the CashSaleDetail
            // itself.
            myDetailRows = myCashSale.GetValidDetailRows();
            return new CashSaleDetailRecord(detail.DetailRow, myCashSale);
        }

        /// <summary>
        /// Checks the index against the cached array before anything else: with 3 cached rows,
        /// index 3 or -1 throws ArgumentException. It then deletes by the row's DtlKey. The cache
        /// is refreshed only when DeleteDetail reports success, so after a failure the indexes stay
        /// as they were.
        /// </summary>
        public bool DeleteDetailRecord(int index)
        {
            if (index < 0 || index >= myDetailRows.Length)
                throw new ArgumentException("index not in valid range.");
            Int64 dtlKey = Convert.ToInt64(myDetailRows[index]["DtlKey"]);
            if (myCashSale.DeleteDetail(dtlKey))
            {
                myDetailRows = myCashSale.GetValidDetailRows();
                return true;
            }
            else
                return false;
        }

        /// <summary>
        /// Same delete path keyed directly by DtlKey, with no range check. For an unknown key, the
        /// result is whatever DeleteDetail returns.
        /// </summary>
        public bool DeleteDetailRecordByDtlKey(Int64 dtlKey)
        {
            if (myCashSale.DeleteDetail(dtlKey))
            {
                myDetailRows = myCashSale.GetValidDetailRows();
                return true;
            }
            else
                return false;
        }

        /// <summary>
        /// Counts the cached rows, which can lag behind the document if it was changed without
        /// going through this record.
        /// </summary>
        public int DetailCount
        {
            get
            {
                return myDetailRows.Length;
            }
        }

        public bool IsInPartialTransfer()
        {
            return myCashSale.IsInPartialTransfer();
        }

        public bool IsInFullTransfer()
        {
            return myCashSale.IsInFullTransfer();
        }

        /// <summary>
        /// Held on the CashSale rather than on this wrapper, so every CashSaleRecord over the same
        /// document shares one value.
        /// </summary>
        public object UserData
        {
            get
            {
                return myCashSale.UserData;
            }
            set
            {
                myCashSale.UserData = value;
            }
        }
    }

    /// <summary>
    /// Cash-sale detail line, adding its own columns to the shared sales-with-stock detail fields.
    /// </summary>
    public class CashSaleDetailRecord : SalesWithStockCommonDetailRecord
    {
        internal CashSaleDetailRecord(DataRow row, CashSale doc)
            : base(row, doc)
        {
        }

        public DBString AccNo
        {
            get
            {
                return Convert.ToDBString(myRow["AccNo"]);
            }
            set
            {
                myRow["AccNo"] = Convert.ToDBObject(value);
            }
        }

        public DBDecimal BonusPoint
        {
            get
            {
                return Convert.ToDBDecimal(myRow["BonusPoint"]);
            }
            set
            {
                // Rounded to member-point precision with RoundToMemberPointDBObject; the package
                // master's BonusPoint is a plain int with no rounding.
                myRow["BonusPoint"] = myDecimalSetting.RoundToMemberPointDBObject(value);
            }
        }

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

        public DBDateTime YourPODate
        {
            get
            {
                return Convert.ToDBDateTime(myRow["YourPODate"]);
            }
            set
            {
                // A value with no date is written as DBNull. Otherwise only the date part is kept,
                // so a value at 15:30 is stored at midnight of the same day; DeliveryDate and
                // OurDODate follow the same rule.
                if (!value.HasValue)
                    myRow["YourPODate"] = DBNull.Value;
                else
                    myRow["YourPODate"] = Convert.ToDBObject(((DateTime)value).Date);
            }
        }

        public DBDateTime DeliveryDate
        {
            get
            {
                return Convert.ToDBDateTime(myRow["DeliveryDate"]);
            }
            set
            {
                if (!value.HasValue)
                    myRow["DeliveryDate"] = DBNull.Value;
                else
                    myRow["DeliveryDate"] = Convert.ToDBObject(((DateTime)value).Date);
            }
        }

        /// <summary>
        /// A string column, not a date, so no date truncation applies here.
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

        public DBString BatchNo
        {
            get
            {
                return Convert.ToDBString(myRow["BatchNo"]);
            }
            set
            {
                myRow["BatchNo"] = Convert.ToDBObject(value);
            }
        }

        /// <summary>
        /// Read-only here; this class offers no setter for the serial list.
        /// </summary>
        public DBString SerialNoList
        {
            get
            {
                return Convert.ToDBString(myRow["SerialNoList"]);
            }
        }

        public bool Transferable
        {
            get
            {
                return Convert.TextToBoolean(myRow["Transferable"]);
            }
            set
            {
                myRow["Transferable"] = Convert.BooleanToText(value);
            }
        }

        /// <summary>
        /// FromDocType, FromDocNo and FromDocDtlKey are read-only links to a source document line,
        /// exposed for reading only.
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

        public Int64 FromDocDtlKey
        {
            get
            {
                return Convert.ToInt64(myRow["FromDocDtlKey"]);
            }
        }

        /// <summary>
        /// Transferred quantities are read-only here; this class never writes them.
        /// </summary>
        public DBDecimal TransferedQty
        {
            get
            {
                return Convert.ToDBDecimal(myRow["TransferedQty"]);
            }
        }

        public DBDecimal FOCTransferedQty
        {
            get
            {
                return Convert.ToDBDecimal(myRow["FOCTransferedQty"]);
            }
        }

        public DBDecimal LocalFOCTotalCost
        {
            get
            {
                return Convert.ToDBDecimal(myRow["LocalFOCTotalCost"]);
            }
            set
            {
                // Rounded with RoundToCostDBObject; LocalTotalCost uses the same cost rounding.
                myRow["LocalFOCTotalCost"] = myDecimalSetting.RoundToCostDBObject(value);
            }
        }

        public DBDecimal LocalTotalCost
        {
            get
            {
                return Convert.ToDBDecimal(myRow["LocalTotalCost"]);
            }
            set
            {
                myRow["LocalTotalCost"] = myDecimalSetting.RoundToCostDBObject(value);
            }
        }

        public DBString OurDONo
        {
            get
            {
                return Convert.ToDBString(myRow["OurDONo"]);
            }
            set
            {
                myRow["OurDONo"] = Convert.ToDBObject(value);
            }
        }

        public DBDateTime OurDODate
        {
            get
            {
                return Convert.ToDBDateTime(myRow["OurDODate"]);
            }
            set
            {
                if (!value.HasValue)
                    myRow["OurDODate"] = DBNull.Value;
                else
                    myRow["OurDODate"] = Convert.ToDBObject(((DateTime)value).Date);
            }
        }

        public bool ForConsignment
        {
            get
            {
                return Convert.TextToBoolean(myRow["ForConsignment"]);
            }
            set
            {
                myRow["ForConsignment"] = Convert.BooleanToText(value);
            }
        }

        public DBString TaxExportCountry
        {
            get
            {
                return Convert.ToDBString(myRow["TaxExportCountry"]);
            }
            set
            {
                myRow["TaxExportCountry"] = Convert.ToDBObject(value);
            }
        }

        public DBString TaxPermitNo
        {
            get
            {
                return Convert.ToDBString(myRow["TaxPermitNo"]);
            }
            set
            {
                myRow["TaxPermitNo"] = Convert.ToDBObject(value);
            }
        }
    }

    /// <summary>
    /// Wraps a single row as an item package's master. CashSaleNewItemPackageEventArgs builds it
    /// over a detail row.
    /// </summary>
    public class CashSalePackageMasterRecord : InvoicingPackageMasterRecord
    {
        internal CashSalePackageMasterRecord(CYDETOR.Data.DBSetting dbSetting, DataRow row)
            : base(dbSetting, row)
        {
        }

        public DBString AccNo
        {
            get
            {
                return Convert.ToDBString(myRow["AccNo"]);
            }
            set
            {
                myRow["AccNo"] = Convert.ToDBObject(value);
            }
        }

        /// <summary>
        /// Unlike the detail record's DBDecimal, this is read with ToInt32 and written as the raw
        /// int, with no rounding or DBNull handling.
        /// </summary>
        public int BonusPoint
        {
            get
            {
                return Convert.ToInt32(myRow["BonusPoint"]);
            }
            set
            {
                myRow["BonusPoint"] = value;
            }
        }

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

        public DBDateTime YourPODate
        {
            get
            {
                return Convert.ToDBDateTime(myRow["YourPODate"]);
            }
            set
            {
                // No date gives DBNull; otherwise the time of day is dropped before storing, as
                // for the other date columns in this class.
                if (!value.HasValue)
                    myRow["YourPODate"] = DBNull.Value;
                else
                    myRow["YourPODate"] = Convert.ToDBObject(((DateTime)value).Date);
            }
        }

        public DBDateTime DeliveryDate
        {
            get
            {
                return Convert.ToDBDateTime(myRow["DeliveryDate"]);
            }
            set
            {
                if (!value.HasValue)
                    myRow["DeliveryDate"] = DBNull.Value;
                else
                    myRow["DeliveryDate"] = Convert.ToDBObject(((DateTime)value).Date);
            }
        }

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

        public bool Transferable
        {
            get
            {
                return Convert.TextToBoolean(myRow["Transferable"]);
            }
            set
            {
                myRow["Transferable"] = Convert.BooleanToText(value);
            }
        }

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

        public Int64 FromDocDtlKey
        {
            get
            {
                return Convert.ToInt64(myRow["FromDocDtlKey"]);
            }
        }

        public DBDecimal TransferedQty
        {
            get
            {
                return Convert.ToDBDecimal(myRow["TransferedQty"]);
            }
        }

        public DBDecimal FOCTransferedQty
        {
            get
            {
                return Convert.ToDBDecimal(myRow["FOCTransferedQty"]);
            }
        }

        /// <summary>
        /// Cost columns here use the same RoundToCostDBObject rounding as the cash-sale detail
        /// record.
        /// </summary>
        public DBDecimal LocalFOCTotalCost
        {
            get
            {
                return Convert.ToDBDecimal(myRow["LocalFOCTotalCost"]);
            }
            set
            {
                myRow["LocalFOCTotalCost"] = myDecimalSetting.RoundToCostDBObject(value);
            }
        }

        public DBDecimal LocalTotalCost
        {
            get
            {
                return Convert.ToDBDecimal(myRow["LocalTotalCost"]);
            }
            set
            {
                myRow["LocalTotalCost"] = myDecimalSetting.RoundToCostDBObject(value);
            }
        }

        public DBString OurDONo
        {
            get
            {
                return Convert.ToDBString(myRow["OurDONo"]);
            }
            set
            {
                myRow["OurDONo"] = Convert.ToDBObject(value);
            }
        }

        public DBDateTime OurDODate
        {
            get
            {
                return Convert.ToDBDateTime(myRow["OurDODate"]);
            }
            set
            {
                if (!value.HasValue)
                    myRow["OurDODate"] = DBNull.Value;
                else
                    myRow["OurDODate"] = Convert.ToDBObject(((DateTime)value).Date);
            }
        }

        public bool ForConsignment
        {
            get
            {
                return Convert.TextToBoolean(myRow["ForConsignment"]);
            }
            set
            {
                myRow["ForConsignment"] = Convert.BooleanToText(value);
            }
        }

        public DBString TaxExportCountry
        {
            get
            {
                return Convert.ToDBString(myRow["TaxExportCountry"]);
            }
            set
            {
                myRow["TaxExportCountry"] = Convert.ToDBObject(value);
            }
        }

        public DBString TaxPermitNo
        {
            get
            {
                return Convert.ToDBString(myRow["TaxPermitNo"]);
            }
            set
            {
                myRow["TaxPermitNo"] = Convert.ToDBObject(value);
            }
        }
    }

    /// <summary>
    /// Wraps a single row of an item package's detail rows, adding batch, serial list and account
    /// columns.
    /// </summary>
    public class CashSalePackageDetailRecord : InvoicingPackageDetailRecord
    {
        internal CashSalePackageDetailRecord(CYDETOR.Data.DBSetting dbSetting, DataRow row)
            : base(dbSetting, row)
        {
        }

        public DBString BatchNo
        {
            get
            {
                return Convert.ToDBString(myRow["BatchNo"]);
            }
            set
            {
                myRow["BatchNo"] = Convert.ToDBObject(value);
            }
        }

        public DBString SerialNoList
        {
            get
            {
                return Convert.ToDBString(myRow["SerialNoList"]);
            }
        }

        public DBString AccNo
        {
            get
            {
                return Convert.ToDBString(myRow["AccNo"]);
            }
            set
            {
                myRow["AccNo"] = Convert.ToDBObject(value);
            }
        }
    }
}
