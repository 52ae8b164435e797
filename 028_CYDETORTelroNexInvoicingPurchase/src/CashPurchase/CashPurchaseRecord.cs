/*
 * Wraps the DataRows of a cash purchase document in typed records, where each property reads or
 * writes one column through the CYDETOR.Data converters, storing flags as text and dates without
 * time. CashPurchaseCommonMasterRecord maps the master row, and CashPurchaseRecord extends it with
 * detail access backed by an array of the document's valid detail rows taken at construction.
 * Adding or deleting details goes through the owning CashPurchase, and the array is re-read after
 * each success so that indexes and DetailCount match the document. Detail and package records map
 * line-level columns the same way, each a view over a row rather than a copy.
 */
using CYDETOR.Data;
using System;
using System.Data;
using System.Windows.Forms;
using Convert = CYDETOR.Data.Convert;

namespace CYDETOR.TelroNex.Invoicing.Purchase.CashPurchase
{
    /// <summary>
    /// Exposes its wrapped row so that NewDetail can rewrap a freshly added line as a
    /// CashPurchaseDetailRecord.
    /// </summary>
    public class CashPurchaseDetail : CashPurchaseDetailRecord
    {
        internal CashPurchaseDetail(DataRow row, CashPurchase doc)
            : base(row, doc) 
        {
        }

        public DataRow DetailRow { get { return myRow; } }
    }

    public class CashPurchaseCommonMasterRecord : PurchaseCommonMasterRecord
    {
        internal CashPurchaseCommonMasterRecord(DBSetting dbSetting, DataRow row)
            : base(dbSetting, row)
        {
        }

        /// <summary>
        /// Flags are kept as text in the row and converted both ways by TextToBoolean and
        /// BooleanToText.
        /// </summary>
        public bool PostToStock { get { return Convert.TextToBoolean(myRow["PostToStock"]); } set { myRow["PostToStock"] = Convert.BooleanToText(value); } }
        public bool PostToGL { get { return Convert.TextToBoolean(myRow["PostToGL"]); } set { myRow["PostToGL"] = Convert.BooleanToText(value); } }
        /// <summary>
        /// ReferDocKey and CSGNDocKey are read-only here, and this class never writes them.
        /// </summary>
        public long ReferDocKey { get { return Convert.ToInt64(myRow["ReferDocKey"]); } }
        public long CSGNDocKey { get { return Convert.ToInt64(myRow["CSGNDocKey"]); } }
        /// <summary>
        /// Stored as text codes: "0" is SubTotal, "1" is ItemWeight, "2" is ItemVolume, and DBNull
        /// is Default.
        /// </summary>
        public LandedCostOption LandedCostMethod
        {
            get
            {

                if (myRow["LandedCostMethod"] != System.DBNull.Value)
                {
                    if (myRow["LandedCostMethod"].ToString() == "0")
                    {
                        return LandedCostOption.SubTotal;
                    }
                    else if (myRow["LandedCostMethod"].ToString() == "1")
                    {
                        return LandedCostOption.ItemWeight;
                    }
                    else
                    {
                        // Any other non-null code, such as "2" or an unexpected "7", reads back as
                        // ItemVolume.
                        return LandedCostOption.ItemVolume;
                    }

                }
                else
                {
                    return LandedCostOption.Default;
                    
                }
            }
            set
            {
                if (value == LandedCostOption.SubTotal)
                {
                    myRow["LandedCostMethod"] = "0";
                }
                else if (value == LandedCostOption.ItemWeight)
                {
                    myRow["LandedCostMethod"] = "1";
                }
                else if (value == LandedCostOption.ItemVolume)
                {
                    myRow["LandedCostMethod"] = "2";
                }
                else
                {
                    // Default, or any value outside the three named options, clears the column, so
                    // Default round-trips through DBNull.
                    myRow["LandedCostMethod"] = System.DBNull.Value;
                }

            }
        }
        /// <summary>
        /// Master charges are rounded to currency precision by the inherited decimal setting before
        /// being stored, whereas the detail and package charge columns below are stored as given.
        /// </summary>
        public DBDecimal ForeignCharges { get { return Convert.ToDBDecimal(myRow["ForeignCharges"]); } set { myRow["ForeignCharges"] = myDecimalSetting.RoundToCurrencyDBObject(value); } }
        public DBDecimal LocalCharges { get { return Convert.ToDBDecimal(myRow["LocalCharges"]); } set { myRow["LocalCharges"] = myDecimalSetting.RoundToCurrencyDBObject(value); } }
        public DBString SupplierInvoiceNo { get { return Convert.ToDBString(myRow["SupplierInvoiceNo"]); } set { myRow["SupplierInvoiceNo"] = Convert.ToDBObject(value); } }
        public DBString SupplierDONo { get { return Convert.ToDBString(myRow["SupplierDONo"]); } set { myRow["SupplierDONo"] = Convert.ToDBObject(value); } }
        public long ReferPaymentDocKey { get { return Convert.ToInt64(myRow["ReferPaymentDocKey"]); } set { myRow["ReferPaymentDocKey"] = value; } }
        public bool CalcDiscountOnUnitPrice { get { return Convert.TextToBoolean(myRow["CalcDiscountOnUnitPrice"]); } set { myRow["CalcDiscountOnUnitPrice"] = Convert.BooleanToText(value); } }
    }

    /// <summary>
    /// A live view of the document: column edits go straight into its master row, but the detail
    /// list is a snapshot refreshed only by this record's own add and delete methods.
    /// </summary>
    public class CashPurchaseRecord : CashPurchaseCommonMasterRecord
    {
        private CashPurchase myCashPurchase;
        protected DataRow[] myDetailRows;

        /// <summary>
        /// Takes the DBSetting from the document's Command and wraps the document's current master
        /// row.
        /// </summary>
        internal CashPurchaseRecord(CashPurchase doc)
            : base(doc.Command.DBSetting, doc.MasterRow)
        {
            myCashPurchase = doc;
            // Details added or removed on the document by other means are not seen here until a
            // new record is built.
            myDetailRows = doc.GetValidDetailRows();
        }

        /// <summary>
        /// Indexes into the snapshot without a range check, so an index outside 0 to DetailCount-1
        /// raises the array's IndexOutOfRangeException. Each call returns a new wrapper over the
        /// same row.
        /// </summary>
        public CashPurchaseDetailRecord GetDetailRecord(int index)
        {
            return new CashPurchaseDetailRecord(myDetailRows[index], myCashPurchase);
        }

        public CashPurchaseDetailRecord NewDetail()
        {

            // The document decides whether a line can be added. A null result is passed on and the
            // snapshot is left untouched.
            CashPurchaseDetail detail = myCashPurchase.AddDetail();
            if (detail == null)
                return null;


            // Re-read so that DetailCount includes the new line, for example growing from two to
            // three, and the line can be reached through GetDetailRecord.
            myDetailRows = myCashPurchase.GetValidDetailRows();
            return new CashPurchaseDetailRecord(detail.DetailRow, myCashPurchase);
        }

        public bool DeleteDetailRecord(int index)
        {
            // Unlike GetDetailRecord, a bad index here raises ArgumentException. With three lines,
            // the valid indexes are 0, 1 and 2.
            if (index < 0 || index >= myDetailRows.Length)
                throw new ArgumentException("index not in valid range.");

            // Deletion goes through the document by DtlKey, so the index only picks the row out of
            // the snapshot.
            long dtlKey = Convert.ToInt64(myDetailRows[index]["DtlKey"]);
            // On success the snapshot is rebuilt and later rows shift down: deleting index 0 of
            // three lines makes the former index 1 the new index 0 and DetailCount 2. On failure
            // the snapshot stays as it was.
            if (myCashPurchase.DeleteDetail(dtlKey))
            {
                // 刷新detail rows
                myDetailRows = myCashPurchase.GetValidDetailRows();
                return true;
            }
            else
                return false;
        }

        /// <summary>
        /// Skips any range check and passes the key straight to the document. The snapshot is
        /// rebuilt only when the document reports a deletion.
        /// </summary>
        public bool DeleteDetailRecordByDtlKey(long dtlKey)
        {
            if (myCashPurchase.DeleteDetail(dtlKey))
            {
                // 刷新detail rows
                myDetailRows = myCashPurchase.GetValidDetailRows();
                return true;
            }
            else
                return false;
        }

        /// <summary>
        /// Sets the document-number format on the owning document, not on the master row.
        /// </summary>
        public void SetDocNoFormatName(string formatName)
        {
            myCashPurchase.DocNoFormatName = formatName;
        }

        /// <summary>
        /// Counts the snapshot, not the document's rows.
        /// </summary>
        public int DetailCount
        {
            get { return myDetailRows.Length; }
        }
        /// <summary>
        /// The transfer checks and UserData below delegate to the owning document, so every record
        /// built on the same document shares them.
        /// </summary>
        public bool IsInPartialTransfer()
        {
            return myCashPurchase.IsInPartialTransfer();
        }

        public bool IsInFullTransfer()
        {
            return myCashPurchase.IsInFullTransfer();
        }

        public Object UserData
        {
            get { return myCashPurchase.UserData; }
            set { myCashPurchase.UserData = value; }
        }
    }

    /// <summary>
    /// Maps one detail line. Unlike the master charges, the charge, duty and CN amounts here are
    /// stored unrounded.
    /// </summary>
    public class CashPurchaseDetailRecord : PurchaseWithStockCommonDetailRecord
    {
        internal CashPurchaseDetailRecord(DataRow row, CashPurchase doc)
            : base(row, doc)
        {
        }

        
        public DBString OurPONo { get { return Convert.ToDBString(myRow["OurPONo"]); } set { myRow["OurPONo"] = Convert.ToDBObject(value); } }
        /// <summary>
        /// Stores only the date part, so a value at 15:30 is written as midnight of that day, and a
        /// value without a date clears the column to DBNull.
        /// </summary>
        public DBDateTime OurPODate { get { return Convert.ToDBDateTime(myRow["OurPODate"]); } set { if (value.HasValue) myRow["OurPODate"] = Convert.ToDBObject((DBDateTime)value.Value.Date); else myRow["OurPODate"] = DBNull.Value; } }
        public DBDateTime DeliveryDate { get { return Convert.ToDBDateTime(myRow["DeliveryDate"]); } set { if (value.HasValue) myRow["DeliveryDate"] = Convert.ToDBObject((DBDateTime)value.Value.Date); else myRow["DeliveryDate"] = DBNull.Value; } }
        /// <summary>
        /// EstimatedDeliveryDate is free text rather than a date, so it keeps whatever string is
        /// set.
        /// </summary>
        public DBString EstimatedDeliveryDate { get { return Convert.ToDBString(myRow["EstimatedDeliveryDate"]); } set { myRow["EstimatedDeliveryDate"] = Convert.ToDBObject(value); } }

        public bool Transferable { get { return Convert.TextToBoolean(myRow["Transferable"]); } set { myRow["Transferable"] = Convert.BooleanToText(value); } }
        /// <summary>
        /// The source-document link and the transferred quantities are read-only through this
        /// record.
        /// </summary>
        public DBString FromDocType { get { return Convert.ToDBString(myRow["FromDocType"]); } }
        public DBString FromDocNo { get { return Convert.ToDBString(myRow["FromDocNo"]); } }
        public long FromDocDtlKey { get { return Convert.ToInt64(myRow["FromDocDtlKey"]); } }
        public DBDecimal TransferedQty { get { return Convert.ToDBDecimal(myRow["TransferedQty"]); } }
        public DBDecimal FOCTransferedQty { get { return Convert.ToDBDecimal(myRow["FOCTransferedQty"]); } }

        public DBString BatchNo { get { return Convert.ToDBString(myRow["BatchNo"]); } set { myRow["BatchNo"] = Convert.ToDBObject(value); } }
        public DBString SerialNoList { get { return Convert.ToDBString(myRow["SerialNoList"]); } set { myRow["SerialNoList"] = Convert.ToDBObject(value); } }

        public DBString AccNo { get { return Convert.ToDBString(myRow["AccNo"]); } set { myRow["AccNo"] = Convert.ToDBObject(value); } }

        public DBDecimal ForeignCharges { get { return Convert.ToDBDecimal(myRow["ForeignCharges"]); } set { myRow["ForeignCharges"] = Convert.ToDBObject(value); } }
        public DBDecimal LocalCharges { get { return Convert.ToDBDecimal(myRow["LocalCharges"]); } set { myRow["LocalCharges"] = Convert.ToDBObject(value); } }
        public DBDecimal Duty { get { return Convert.ToDBDecimal(myRow["Duty"]); } set { myRow["Duty"] = Convert.ToDBObject(value); } }

        public DBDecimal CNAmt { get { return Convert.ToDBDecimal(myRow["CNAmt"]); } set { myRow["CNAmt"] = Convert.ToDBObject(value); } }
        public bool ForConsignment { get { return Convert.TextToBoolean(myRow["ForConsignment"]); } set { myRow["ForConsignment"] = Convert.BooleanToText(value); } }
        
        public DBString TaxPermitNo { get { return Convert.ToDBString(myRow["TaxPermitNo"]); } set { myRow["TaxPermitNo"] = Convert.ToDBObject(value); } }
    }

    /// <summary>
    /// Carries the same line-level columns as CashPurchaseDetailRecord except BatchNo and
    /// SerialNoList, and is built from a DBSetting and a row rather than from a document.
    /// </summary>
    public class CashPurchasePackageMasterRecord : InvoicingPackageMasterRecord
    {
        internal CashPurchasePackageMasterRecord(DBSetting dbSetting, DataRow row)
            : base(dbSetting, row)
        {
        }

        public DBString OurPONo { get { return Convert.ToDBString(myRow["OurPONo"]); } set { myRow["OurPONo"] = Convert.ToDBObject(value); } }
        /// <summary>
        /// Uses the same date handling as the detail record: the time part is dropped and an empty
        /// value writes DBNull.
        /// </summary>
        public DBDateTime OurPODate { get { return Convert.ToDBDateTime(myRow["OurPODate"]); } set { if (value.HasValue) myRow["OurPODate"] = Convert.ToDBObject((DBDateTime)value.Value.Date); else myRow["OurPODate"] = DBNull.Value; } }
        public DBDateTime DeliveryDate { get { return Convert.ToDBDateTime(myRow["DeliveryDate"]); } set { if (value.HasValue) myRow["DeliveryDate"] = Convert.ToDBObject((DBDateTime)value.Value.Date); else myRow["DeliveryDate"] = DBNull.Value; } }
        public DBString EstimatedDeliveryDate { get { return Convert.ToDBString(myRow["EstimatedDeliveryDate"]); } set { myRow["EstimatedDeliveryDate"] = Convert.ToDBObject(value); } }
        public bool Transferable { get { return Convert.TextToBoolean(myRow["Transferable"]); } set { myRow["Transferable"] = Convert.BooleanToText(value); } }
        public DBString FromDocType { get { return Convert.ToDBString(myRow["FromDocType"]); } }
        public DBString FromDocNo { get { return Convert.ToDBString(myRow["FromDocNo"]); } }
        public long FromDocDtlKey { get { return Convert.ToInt64(myRow["FromDocDtlKey"]); } }
        public DBDecimal TransferedQty { get { return Convert.ToDBDecimal(myRow["TransferedQty"]); } }
        public DBDecimal FOCTransferedQty { get { return Convert.ToDBDecimal(myRow["FOCTransferedQty"]); } }
        public DBString AccNo { get { return Convert.ToDBString(myRow["AccNo"]); } set { myRow["AccNo"] = Convert.ToDBObject(value); } }
        public DBDecimal ForeignCharges { get { return Convert.ToDBDecimal(myRow["ForeignCharges"]); } set { myRow["ForeignCharges"] = Convert.ToDBObject(value); } }
        public DBDecimal LocalCharges { get { return Convert.ToDBDecimal(myRow["LocalCharges"]); } set { myRow["LocalCharges"] = Convert.ToDBObject(value); } }
        public DBDecimal Duty { get { return Convert.ToDBDecimal(myRow["Duty"]); } set { myRow["Duty"] = Convert.ToDBObject(value); } }
        public DBDecimal CNAmt { get { return Convert.ToDBDecimal(myRow["CNAmt"]); } set { myRow["CNAmt"] = Convert.ToDBObject(value); } }
        public bool ForConsignment { get { return Convert.TextToBoolean(myRow["ForConsignment"]); } set { myRow["ForConsignment"] = Convert.BooleanToText(value); } }
        public DBString TaxPermitNo { get { return Convert.ToDBString(myRow["TaxPermitNo"]); } set { myRow["TaxPermitNo"] = Convert.ToDBObject(value); } }
    }

    /// <summary>
    /// Matches the columns of CashPurchaseDetailRecord except CNAmt and TaxPermitNo, and like the
    /// package master it is built from a DBSetting and a row.
    /// </summary>
    public class CashPurchasePackageDetailRecord : InvoicingPackageDetailRecord
    {
        internal CashPurchasePackageDetailRecord(DBSetting dbSetting, DataRow row)
            : base(dbSetting, row)
        {
        }

        public DBString OurPONo { get { return Convert.ToDBString(myRow["OurPONo"]); } set { myRow["OurPONo"] = Convert.ToDBObject(value); } }
        public DBDateTime OurPODate { get { return Convert.ToDBDateTime(myRow["OurPODate"]); } set { if (value.HasValue) myRow["OurPODate"] = Convert.ToDBObject((DBDateTime)value.Value.Date); else myRow["OurPODate"] = DBNull.Value; } }
        public DBDateTime DeliveryDate { get { return Convert.ToDBDateTime(myRow["DeliveryDate"]); } set { if (value.HasValue) myRow["DeliveryDate"] = Convert.ToDBObject((DBDateTime)value.Value.Date); else myRow["DeliveryDate"] = DBNull.Value; } }
        public DBString EstimatedDeliveryDate { get { return Convert.ToDBString(myRow["EstimatedDeliveryDate"]); } set { myRow["EstimatedDeliveryDate"] = Convert.ToDBObject(value); } }
        /// <summary>
        /// Transferable uses the same text-flag encoding as the master flags.
        /// </summary>
        public bool Transferable { get { return Convert.TextToBoolean(myRow["Transferable"]); } set { myRow["Transferable"] = Convert.BooleanToText(value); } }
        public DBString FromDocType { get { return Convert.ToDBString(myRow["FromDocType"]); } }
        public DBString FromDocNo { get { return Convert.ToDBString(myRow["FromDocNo"]); } }
        public long FromDocDtlKey { get { return Convert.ToInt64(myRow["FromDocDtlKey"]); } }
        public DBDecimal TransferedQty { get { return Convert.ToDBDecimal(myRow["TransferedQty"]); } }
        public DBDecimal FOCTransferedQty { get { return Convert.ToDBDecimal(myRow["FOCTransferedQty"]); } }
        public DBString BatchNo { get { return Convert.ToDBString(myRow["BatchNo"]); } set { myRow["BatchNo"] = Convert.ToDBObject(value); } }
        public DBString SerialNoList { get { return Convert.ToDBString(myRow["SerialNoList"]); } set { myRow["SerialNoList"] = Convert.ToDBObject(value); } }
        public DBString AccNo { get { return Convert.ToDBString(myRow["AccNo"]); } set { myRow["AccNo"] = Convert.ToDBObject(value); } }
        public DBDecimal ForeignCharges { get { return Convert.ToDBDecimal(myRow["ForeignCharges"]); } set { myRow["ForeignCharges"] = Convert.ToDBObject(value); } }
        public DBDecimal LocalCharges { get { return Convert.ToDBDecimal(myRow["LocalCharges"]); } set { myRow["LocalCharges"] = Convert.ToDBObject(value); } }
        public DBDecimal Duty { get { return Convert.ToDBDecimal(myRow["Duty"]); } set { myRow["Duty"] = Convert.ToDBObject(value); } }
        public bool ForConsignment { get { return Convert.TextToBoolean(myRow["ForConsignment"]); } set { myRow["ForConsignment"] = Convert.BooleanToText(value); } }
    }   
}
