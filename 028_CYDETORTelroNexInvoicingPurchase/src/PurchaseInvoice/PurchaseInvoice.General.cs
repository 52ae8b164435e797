/*
 * Wraps the rows of a purchase invoice's master and detail tables in typed record classes, and
 * defines the event arguments handed to code that reacts to saving, editing or deleting the
 * invoice. Each property reads a column of the wrapped row through the Convert helpers and writes
 * it back the same way. Money and cost columns are rounded through myDecimalSetting when they are
 * written, not when they are read. PurchaseInvoiceRecord is built from a PurchaseInvoice document
 * and keeps a snapshot of its valid detail rows. That snapshot is refreshed only after a detail is
 * added or deleted through the record's own methods. Each event-args object holds the document and
 * builds a new PurchaseInvoiceRecord every time MasterRecord is read.
 */
using System;
using System.Data;
using CYDETOR.Data;
using CYDETOR.TelroNex.ARAP;
using CYDETOR.TelroNex.Invoicing;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.Document;
using CYDETOR.TelroNex.Settings;
using CYDETOR.TelroNex.Inquiry;
using CYDETOR.TelroNex.GL;
using Convert = CYDETOR.Data.Convert;

namespace CYDETOR.TelroNex.Invoicing.Purchase.PurchaseInvoice
{
    /// <summary>
    /// Detail wrapper that also hands out its underlying row; NewDetail uses DetailRow to build a
    /// PurchaseInvoiceDetailRecord for the row that the document's AddDetail created.
    /// </summary>
    public class PurchaseInvoiceDetail : PurchaseInvoiceDetailRecord
    {
        internal PurchaseInvoiceDetail(DataRow row, PurchaseInvoice doc)
            : base(row, doc)
        {
        }

        /// <summary>
        /// Returns the wrapped DataRow itself rather than a copy of its values, so any write
        /// through it changes the document's data directly.
        /// </summary>
        public DataRow DetailRow
        {
            get { return myRow; }
        }
    }

    /// <summary>
    /// Master-row fields shared by purchase invoice records; PurchaseInvoiceRecord adds detail
    /// access on top of these.
    /// </summary>
    public class PurchaseInvoiceCommonMasterRecord : PurchaseCommonMasterRecord
    {
        internal PurchaseInvoiceCommonMasterRecord(DBSetting dbSetting, DataRow row)
            : base(dbSetting, row)
        {
        }

        /// <summary>
        /// Boolean flags are kept as text in the row, and TextToBoolean and BooleanToText convert
        /// in each direction; the same pattern is used for every bool property in this file.
        /// </summary>
        public bool PostToStock
        {
            get { return Convert.TextToBoolean(myRow["PostToStock"]); }
            set { myRow["PostToStock"] = Convert.BooleanToText(value); }
        }

        public bool Transferable
        {
            get { return Convert.TextToBoolean(myRow["Transferable"]); }
            set { myRow["Transferable"] = Convert.BooleanToText(value); }
        }

        public bool PostToGL
        {
            get { return Convert.TextToBoolean(myRow["PostToGL"]); }
            set { myRow["PostToGL"] = Convert.BooleanToText(value); }
        }

        /// <summary>
        /// Maps the stored code to the enum: "0" is SubTotal, "1" is ItemWeight, DBNull is Default,
        /// and any other non-null value falls through to ItemVolume. For example, a stored "5"
        /// reads back as ItemVolume, so only the codes 0 to 2 survive a read-then-write round trip
        /// unchanged.
        /// </summary>
        public LandedCostOption LandedCostMethod
        {
            get
            {
                if (myRow["LandedCostMethod"] != DBNull.Value)
                {
                    if (myRow["LandedCostMethod"].ToString() == "0")
                        return LandedCostOption.SubTotal;
                    else if (myRow["LandedCostMethod"].ToString() == "1")
                        return LandedCostOption.ItemWeight;
                    else
                        return LandedCostOption.ItemVolume;
                }
                else
                    return LandedCostOption.Default;
            }
            // Writes the code that matches the getter. Default, or any enum value not listed here,
            // clears the column to DBNull, and that reads back as Default.
            set
            {
                if (value == LandedCostOption.SubTotal)
                    myRow["LandedCostMethod"] = "0";
                else if (value == LandedCostOption.ItemWeight)
                    myRow["LandedCostMethod"] = "1";
                else if (value == LandedCostOption.ItemVolume)
                    myRow["LandedCostMethod"] = "2";
                else
                    myRow["LandedCostMethod"] = DBNull.Value;
            }
        }

        /// <summary>
        /// Master-level charges are rounded to currency precision when written. The detail and
        /// package records round the same column names to cost precision instead, so master and
        /// detail totals can differ in their last digits.
        /// </summary>
        public DBDecimal ForeignCharges
        {
            get { return Convert.ToDBDecimal(myRow["ForeignCharges"]); }
            set { myRow["ForeignCharges"] = myDecimalSetting.RoundToCurrencyDBObject(value); }
        }

        public DBDecimal LocalCharges
        {
            get { return Convert.ToDBDecimal(myRow["LocalCharges"]); }
            set { myRow["LocalCharges"] = myDecimalSetting.RoundToCurrencyDBObject(value); }
        }

        /// <summary>
        /// Supplier reference strings go through ToDBString and ToDBObject, so the row keeps
        /// whatever those helpers produce for an unset DBString.
        /// </summary>
        public DBString SupplierInvoiceNo
        {
            get { return Convert.ToDBString(myRow["SupplierInvoiceNo"]); }
            set { myRow["SupplierInvoiceNo"] = Convert.ToDBObject(value); }
        }

        public DBString SupplierDONo
        {
            get { return Convert.ToDBString(myRow["SupplierDONo"]); }
            set { myRow["SupplierDONo"] = Convert.ToDBObject(value); }
        }

        /// <summary>
        /// Read-only from this class. The key is read as a long, and no setter exists here to
        /// change it.
        /// </summary>
        public long ReferDocKey
        {
            get { return Convert.ToInt64(myRow["ReferDocKey"]); }
        }

        public long CSGNDocKey
        {
            get { return Convert.ToInt64(myRow["CSGNDocKey"]); }
        }

        /// <summary>
        /// Unlike the other properties, the setter stores the raw long with no conversion helper.
        /// </summary>
        public long ReferPaymentDocKey
        {
            get { return Convert.ToInt64(myRow["ReferPaymentDocKey"]); }
            set { myRow["ReferPaymentDocKey"] = value; }
        }

        public bool CalcDiscountOnUnitPrice
        {
            get { return Convert.TextToBoolean(myRow["CalcDiscountOnUnitPrice"]); }
            set { myRow["CalcDiscountOnUnitPrice"] = Convert.BooleanToText(value); }
        }
    }

    public class PurchaseInvoiceRecord : PurchaseInvoiceCommonMasterRecord
    {
        #region Private Members

        /// <summary>
        /// The document whose rows this record wraps; detail changes and the calls below all go
        /// through it.
        /// </summary>
        protected PurchaseInvoice myPurchaseInvoice;
        /// <summary>
        /// Snapshot of the document's valid detail rows. DetailCount and the index-based methods
        /// all use it, so it must be refreshed after every detail add or delete.
        /// </summary>
        protected DataRow[] myDetailRows;

        #endregion

        #region Internal Constructor

        /// <summary>
        /// Takes the DBSetting from the document's Command and the master row from the document.
        /// The detail snapshot is taken once here and refreshed only by NewDetail and the delete
        /// methods.
        /// </summary>
        internal PurchaseInvoiceRecord(PurchaseInvoice doc)
            :
            base(doc.Command.DBSetting, doc.MasterRow)
        {
            myPurchaseInvoice = doc;
            myDetailRows = doc.GetValidDetailRows();
        }

        #endregion

        #region Public Methods
        /// <summary>
        /// Indexes the snapshot with no range check, so an out-of-range index fails at the array
        /// access. Each call builds a new wrapper over the same row, so two records for one index
        /// share their data.
        /// </summary>
        public PurchaseInvoiceDetailRecord GetDetailRecord(int index)
        {
            return new PurchaseInvoiceDetailRecord(myDetailRows[index], myPurchaseInvoice);
        }

        /// <summary>
        /// Counts the snapshot, not the live table, so it goes out of date if details are added or
        /// removed on the document outside this record.
        /// </summary>
        public int DetailCount
        {
            get { return myDetailRows.Length; }
        }

        /// <summary>
        /// If the document's AddDetail returns null, null is returned and the snapshot is left as
        /// it was. Otherwise the snapshot is refreshed before the wrapper is built, so DetailCount
        /// and the indexes reflect the document's valid detail rows after the add.
        /// </summary>
        public PurchaseInvoiceDetailRecord NewDetail()
        {
            PurchaseInvoiceDetail detail = myPurchaseInvoice.AddDetail();
            if (detail == null)
                return null;
            myDetailRows = myPurchaseInvoice.GetValidDetailRows();
            return new PurchaseInvoiceDetailRecord(detail.DetailRow, myPurchaseInvoice);
        }

        /// <summary>
        /// Rejects any index outside the snapshot; with three rows, index 3 throws
        /// ArgumentException. The DtlKey is read from the snapshot row and the delete is done by
        /// key. The snapshot is refreshed only when the delete succeeds, and after that later
        /// indexes shift down by one.
        /// </summary>
        public bool DeleteDetailRecord(int index)
        {
            if (index < 0 || index >= myDetailRows.Length)
                throw new ArgumentException("index not in valid range.");
            long dtlKey = Convert.ToInt64(myDetailRows[index]["DtlKey"]);
            if (myPurchaseInvoice.DeleteDetail(dtlKey))
            {
                myDetailRows = myPurchaseInvoice.GetValidDetailRows();
                return true;
            }
            else
                return false;
        }

        /// <summary>
        /// Deletes by detail key with no check against the snapshot. It returns false whenever the
        /// document's DeleteDetail does, and refreshes the snapshot only on success.
        /// </summary>
        public bool DeleteDetailRecordByDtlKey(long dtlKey)
        {
            if (myPurchaseInvoice.DeleteDetail(dtlKey))
            {
                myDetailRows = myPurchaseInvoice.GetValidDetailRows();
                return true;
            }
            else
                return false;
        }

        /// <summary>
        /// Passes the format name straight to the document.
        /// </summary>
        public void SetDocNoFormatName(string formatName)
        {
            myPurchaseInvoice.DocNoFormatName = formatName;
        }

        /// <summary>
        /// Both transfer checks are answered by the document; this record adds no logic of its own.
        /// </summary>
        public bool IsInPartialTransfer()
        {
            return myPurchaseInvoice.IsInPartialTransfer();
        }

        public bool IsInFullTransfer()
        {
            return myPurchaseInvoice.IsInFullTransfer();
        }

        /// <summary>
        /// Stored on the document rather than on this record, so every record and event-args object
        /// built over the same document sees the same value.
        /// </summary>
        public object UserData
        {
            get { return myPurchaseInvoice.UserData; }
            set { myPurchaseInvoice.UserData = value; }
        }
        #endregion
    }

    /// <summary>
    /// Invoice detail fields that are added on top of the common stock-purchase detail fields of
    /// the base class.
    /// </summary>
    public class PurchaseInvoiceDetailRecord : PurchaseWithStockCommonDetailRecord
    {
        #region Internal Constructor

        internal PurchaseInvoiceDetailRecord(DataRow row, PurchaseInvoice doc)
            :
            base(row, doc)
        {
        }

        #endregion

        #region Public Methods

        public DBString BatchNo
        {
            get { return Convert.ToDBString(myRow["BatchNo"]); }
            set { myRow["BatchNo"] = Convert.ToDBObject(value); }
        }

        public DBString SerialNoList
        {
            get { return Convert.ToDBString(myRow["SerialNoList"]); }
            set { myRow["SerialNoList"] = Convert.ToDBObject(value); }
        }

        public DBString AccNo
        {
            get { return Convert.ToDBString(myRow["AccNo"]); }
            set { myRow["AccNo"] = Convert.ToDBObject(value); }
        }

        public DBString OurPONo
        {
            get { return Convert.ToDBString(myRow["OurPONo"]); }
            set { myRow["OurPONo"] = Convert.ToDBObject(value); }
        }

        /// <summary>
        /// The setter keeps only the date part of the value. For example, 14:30 on a given day is
        /// stored as midnight of that day, and an empty value writes DBNull.
        /// </summary>
        public DBDateTime OurPODate
        {
            get { return Convert.ToDBDateTime(myRow["OurPODate"]); }
            set
            {
                if (value.HasValue)
                    myRow["OurPODate"] = Convert.ToDBObject((DBDateTime)value.Value.Date);
                else
                    myRow["OurPODate"] = DBNull.Value;
            }
        }

        /// <summary>
        /// Same date-only handling as OurPODate.
        /// </summary>
        public DBDateTime DeliveryDate
        {
            get { return Convert.ToDBDateTime(myRow["DeliveryDate"]); }
            set
            {
                if (value.HasValue)
                    myRow["DeliveryDate"] = Convert.ToDBObject((DBDateTime)value.Value.Date);
                else
                    myRow["DeliveryDate"] = DBNull.Value;
            }
        }

        /// <summary>
        /// Stored as free text rather than a date, so no date normalisation is applied.
        /// </summary>
        public DBString EstimatedDeliveryDate
        {
            get { return Convert.ToDBString(myRow["EstimatedDeliveryDate"]); }
            set { myRow["EstimatedDeliveryDate"] = Convert.ToDBObject(value); }
        }

        public bool Transferable
        {
            get { return Convert.TextToBoolean(myRow["Transferable"]); }
            set { myRow["Transferable"] = Convert.BooleanToText(value); }
        }

        /// <summary>
        /// The source-document fields and transferred quantities are read-only here; this class
        /// gives no way to change them.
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

        public DBDecimal TransferedQty
        {
            get { return Convert.ToDBDecimal(myRow["TransferedQty"]); }
        }

        public DBDecimal FOCTransferedQty
        {
            get { return Convert.ToDBDecimal(myRow["FOCTransferedQty"]); }
        }

        /// <summary>
        /// Detail charges and duty are rounded to cost precision on write, not to currency
        /// precision as on the master.
        /// </summary>
        public DBDecimal ForeignCharges
        {
            get { return Convert.ToDBDecimal(myRow["ForeignCharges"]); }
            set { myRow["ForeignCharges"] = myDecimalSetting.RoundToCostDBObject(value); }
        }

        public DBDecimal LocalCharges
        {
            get { return Convert.ToDBDecimal(myRow["LocalCharges"]); }
            set { myRow["LocalCharges"] = myDecimalSetting.RoundToCostDBObject(value); }
        }

        public DBDecimal Duty
        {
            get { return Convert.ToDBDecimal(myRow["Duty"]); }
            set { myRow["Duty"] = myDecimalSetting.RoundToCostDBObject(value); }
        }

        /// <summary>
        /// Written without rounding, unlike the neighbouring amount columns.
        /// </summary>
        public DBDecimal CNAmt
        {
            get { return Convert.ToDBDecimal(myRow["CNAmt"]); }
            set { myRow["CNAmt"] = Convert.ToDBObject(value); }
        }

        public bool ForConsignment
        {
            get { return Convert.TextToBoolean(myRow["ForConsignment"]); }
            set { myRow["ForConsignment"] = Convert.BooleanToText(value); }
        }

        public DBString TaxPermitNo
        {
            get { return Convert.ToDBString(myRow["TaxPermitNo"]); }
            set { myRow["TaxPermitNo"] = Convert.ToDBObject(value); }
        }
        #endregion
    }

    /// <summary>
    /// Package master rows expose the same purchase fields as an invoice detail, with the same
    /// rounding rules (cost precision for charges and duty, none for CNAmt) and the same date-only
    /// handling.
    /// </summary>
    public class PurchaseInvoicePackageMasterRecord : InvoicingPackageMasterRecord
    {
        #region Internal Constructor

        internal PurchaseInvoicePackageMasterRecord(DBSetting dbSetting, DataRow row)
            : base(dbSetting, row)
        {
        }

        #endregion

        #region Public Methods

        public DBString AccNo
        {
            get { return Convert.ToDBString(myRow["AccNo"]); }
            set { myRow["AccNo"] = Convert.ToDBObject(value); }
        }

        public DBString OurPONo
        {
            get { return Convert.ToDBString(myRow["OurPONo"]); }
            set { myRow["OurPONo"] = Convert.ToDBObject(value); }
        }

        /// <summary>
        /// Keeps only the date part of the value, or writes DBNull when it has none.
        /// </summary>
        public DBDateTime OurPODate
        {
            get { return Convert.ToDBDateTime(myRow["OurPODate"]); }
            set
            {
                if (value.HasValue)
                    myRow["OurPODate"] = Convert.ToDBObject((DBDateTime)value.Value.Date);
                else
                    myRow["OurPODate"] = DBNull.Value;
            }
        }

        public DBDateTime DeliveryDate
        {
            get { return Convert.ToDBDateTime(myRow["DeliveryDate"]); }
            set
            {
                if (value.HasValue)
                    myRow["DeliveryDate"] = Convert.ToDBObject((DBDateTime)value.Value.Date);
                else
                    myRow["DeliveryDate"] = DBNull.Value;
            }
        }

        public DBString EstimatedDeliveryDate
        {
            get { return Convert.ToDBString(myRow["EstimatedDeliveryDate"]); }
            set { myRow["EstimatedDeliveryDate"] = Convert.ToDBObject(value); }
        }

        public bool Transferable
        {
            get { return Convert.TextToBoolean(myRow["Transferable"]); }
            set { myRow["Transferable"] = Convert.BooleanToText(value); }
        }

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

        public DBDecimal TransferedQty
        {
            get { return Convert.ToDBDecimal(myRow["TransferedQty"]); }
        }

        public DBDecimal FOCTransferedQty
        {
            get { return Convert.ToDBDecimal(myRow["FOCTransferedQty"]); }
        }

        /// <summary>
        /// Cost-precision rounding on write, as on the invoice detail record.
        /// </summary>
        public DBDecimal ForeignCharges
        {
            get { return Convert.ToDBDecimal(myRow["ForeignCharges"]); }
            set { myRow["ForeignCharges"] = myDecimalSetting.RoundToCostDBObject(value); }
        }

        public DBDecimal LocalCharges
        {
            get { return Convert.ToDBDecimal(myRow["LocalCharges"]); }
            set { myRow["LocalCharges"] = myDecimalSetting.RoundToCostDBObject(value); }
        }

        public DBDecimal Duty
        {
            get { return Convert.ToDBDecimal(myRow["Duty"]); }
            set { myRow["Duty"] = myDecimalSetting.RoundToCostDBObject(value); }
        }

        public DBDecimal CNAmt
        {
            get { return Convert.ToDBDecimal(myRow["CNAmt"]); }
            set { myRow["CNAmt"] = Convert.ToDBObject(value); }
        }

        public bool ForConsignment
        {
            get { return Convert.TextToBoolean(myRow["ForConsignment"]); }
            set { myRow["ForConsignment"] = Convert.BooleanToText(value); }
        }

        public DBString TaxPermitNo
        {
            get { return Convert.ToDBString(myRow["TaxPermitNo"]); }
            set { myRow["TaxPermitNo"] = Convert.ToDBObject(value); }
        }
        #endregion
    }

    /// <summary>
    /// Package detail rows use the invoice detail field set without CNAmt or TaxPermitNo. The
    /// charge and duty rounding rules are unchanged.
    /// </summary>
    public class PurchaseInvoicePackageDetailRecord : InvoicingPackageDetailRecord
    {
        #region Internal Constructor

        internal PurchaseInvoicePackageDetailRecord(DBSetting dbSetting, DataRow row)
            : base(dbSetting, row)
        {
        }

        #endregion

        #region Public Methods

        public DBString BatchNo
        {
            get { return Convert.ToDBString(myRow["BatchNo"]); }
            set { myRow["BatchNo"] = Convert.ToDBObject(value); }
        }

        public DBString SerialNoList
        {
            get { return Convert.ToDBString(myRow["SerialNoList"]); }
            set { myRow["SerialNoList"] = Convert.ToDBObject(value); }
        }

        public DBString AccNo
        {
            get { return Convert.ToDBString(myRow["AccNo"]); }
            set { myRow["AccNo"] = Convert.ToDBObject(value); }
        }

        public DBString OurPONo
        {
            get { return Convert.ToDBString(myRow["OurPONo"]); }
            set { myRow["OurPONo"] = Convert.ToDBObject(value); }
        }

        /// <summary>
        /// Same date-only rule: the time of day is removed and an empty value writes DBNull.
        /// </summary>
        public DBDateTime OurPODate
        {
            get { return Convert.ToDBDateTime(myRow["OurPODate"]); }
            set
            {
                if (value.HasValue)
                    myRow["OurPODate"] = Convert.ToDBObject((DBDateTime)value.Value.Date);
                else
                    myRow["OurPODate"] = DBNull.Value;
            }
        }

        public DBDateTime DeliveryDate
        {
            get { return Convert.ToDBDateTime(myRow["DeliveryDate"]); }
            set
            {
                if (value.HasValue)
                    myRow["DeliveryDate"] = Convert.ToDBObject((DBDateTime)value.Value.Date);
                else
                    myRow["DeliveryDate"] = DBNull.Value;
            }
        }

        public DBString EstimatedDeliveryDate
        {
            get { return Convert.ToDBString(myRow["EstimatedDeliveryDate"]); }
            set { myRow["EstimatedDeliveryDate"] = Convert.ToDBObject(value); }
        }

        public bool Transferable
        {
            get { return Convert.TextToBoolean(myRow["Transferable"]); }
            set { myRow["Transferable"] = Convert.BooleanToText(value); }
        }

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

        public DBDecimal TransferedQty
        {
            get { return Convert.ToDBDecimal(myRow["TransferedQty"]); }
        }

        public DBDecimal FOCTransferedQty
        {
            get { return Convert.ToDBDecimal(myRow["FOCTransferedQty"]); }
        }

        /// <summary>
        /// Charges and duty are rounded to cost precision when written.
        /// </summary>
        public DBDecimal ForeignCharges
        {
            get { return Convert.ToDBDecimal(myRow["ForeignCharges"]); }
            set { myRow["ForeignCharges"] = myDecimalSetting.RoundToCostDBObject(value); }
        }

        public DBDecimal LocalCharges
        {
            get { return Convert.ToDBDecimal(myRow["LocalCharges"]); }
            set { myRow["LocalCharges"] = myDecimalSetting.RoundToCostDBObject(value); }
        }

        public DBDecimal Duty
        {
            get { return Convert.ToDBDecimal(myRow["Duty"]); }
            set { myRow["Duty"] = myDecimalSetting.RoundToCostDBObject(value); }
        }

        public bool ForConsignment
        {
            get { return Convert.TextToBoolean(myRow["ForConsignment"]); }
            set { myRow["ForConsignment"] = Convert.BooleanToText(value); }
        }
        #endregion
    }

    /// <summary>
    /// Base for the invoice event arguments. It holds only the document, so everything it returns
    /// is read from that document at the time of the call.
    /// </summary>
    [Serializable]
    public class PurchaseInvoiceEventArgs
    {
        #region Private Members
        private PurchaseInvoice myPurchaseInvoice;
        #endregion

        internal PurchaseInvoiceEventArgs(PurchaseInvoice doc)
        {
            myPurchaseInvoice = doc;
        }

        public DBSetting DBSetting
        {
            // Reads the setting from the document's PurchaseInvoiceCommand. Subclasses that
            // declare their own DBSetting hide this property, so the value a caller gets depends
            // on the static type it uses.
            get { return myPurchaseInvoice.PurchaseInvoiceCommand.DBSetting; }
        }

        /// <summary>
        /// Builds a new record, with a new detail snapshot, on every read. A handler should read it
        /// once and keep the instance if it iterates details or adds and deletes them.
        /// </summary>
        public PurchaseInvoiceRecord MasterRecord
        {
            get { return new PurchaseInvoiceRecord(myPurchaseInvoice); }
        }
    }

    [Serializable]
    public class PurchaseInvoiceBeforeSaveEventArgs : PurchaseInvoiceEventArgs
    {
        #region Private Members
        /// <summary>
        /// Setting passed in by whoever raises the event; it is returned by this class's own
        /// DBSetting property.
        /// </summary>
        private DBSetting myDBSetting;
        /// <summary>
        /// Starts false and can only be set to true through AbortSave; nothing in this class clears
        /// it again. It is internal so that the code raising the event can read it.
        /// </summary>
        internal bool myAbort = false;
        /// <summary>
        /// Starts empty, so the message is a blank string rather than null if a handler aborts
        /// without setting one.
        /// </summary>
        private string myErrorMessage = "";
        #endregion

        internal PurchaseInvoiceBeforeSaveEventArgs(PurchaseInvoice doc, DBSetting dbSetting)
            : base(doc)
        {
            myDBSetting = dbSetting;
        }

        public DBSetting DBSetting
        {
            get { return myDBSetting; }
        }

        public string ErrorMessage
        {
            get { return myErrorMessage; }
            set { myErrorMessage = value; }
        }

        /// <summary>
        /// One-way switch: once called, the abort flag stays set for the life of this object.
        /// </summary>
        public void AbortSave()
        {
            myAbort = true;
        }
    }

    [Serializable]
    public class PurchaseInvoiceOnSaveEventArgs : PurchaseInvoiceEventArgs
    {
        #region Private Members
        /// <summary>
        /// Setting passed in at construction; the DBSetting property below returns it.
        /// </summary>
        private DBSetting myDBSetting;
        #endregion

        internal PurchaseInvoiceOnSaveEventArgs(PurchaseInvoice doc, DBSetting dbSetting)
            : base(doc)
        {
            myDBSetting = dbSetting;
        }

        public DBSetting DBSetting
        {
            get { return myDBSetting; }
        }
    }

    [Serializable]
    public class PurchaseInvoiceBeforeEditEventArgs : PurchaseInvoiceEventArgs
    {
        #region Internal Members
        /// <summary>
        /// Unlike the abort flags, this one can be set and cleared freely through Cancel, so a
        /// later handler can undo an earlier handler's cancel.
        /// </summary>
        internal bool myCancel = false;
        #endregion

        internal PurchaseInvoiceBeforeEditEventArgs(PurchaseInvoice doc)
            : base(doc)
        {
        }

        public bool Cancel
        {
            get { return myCancel; }
            set { myCancel = value; }
        }
    }

    [Serializable]
    public class PurchaseInvoiceBeforeDeleteEventArgs : PurchaseInvoiceEventArgs
    {
        #region Private Members
        private DBSetting myDBSetting;
        /// <summary>
        /// Same one-way abort flag as in the before-save arguments, set only through AbortDelete.
        /// </summary>
        internal bool myAbort = false;
        /// <summary>
        /// Starts empty, as in the before-save arguments.
        /// </summary>
        private string myErrorMessage = "";
        #endregion

        internal PurchaseInvoiceBeforeDeleteEventArgs(PurchaseInvoice doc, DBSetting dbSetting)
            : base(doc)
        {
            myDBSetting = dbSetting;
        }

        public DBSetting DBSetting
        {
            get { return myDBSetting; }
        }

        public string ErrorMessage
        {
            get { return myErrorMessage; }
            set { myErrorMessage = value; }
        }

        /// <summary>
        /// Sets the flag and leaves it set; there is no call that reverses it.
        /// </summary>
        public void AbortDelete()
        {
            myAbort = true;
        }
    }

    [Serializable]
    public class PurchaseInvoiceOnDeleteEventArgs : PurchaseInvoiceEventArgs
    {
        #region Private Members
        /// <summary>
        /// Supplied by the code raising the delete event, and returned by this class's DBSetting in
        /// place of the base class's command setting.
        /// </summary>
        private DBSetting myDBSetting;
        #endregion

        internal PurchaseInvoiceOnDeleteEventArgs(PurchaseInvoice doc, DBSetting dbSetting)
            : base(doc)
        {
            myDBSetting = dbSetting;
        }

        public DBSetting DBSetting
        {
            get { return myDBSetting; }
        }
    }
}
