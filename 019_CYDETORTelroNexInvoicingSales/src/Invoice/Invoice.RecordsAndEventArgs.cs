/*
 * Wraps the rows of a sales invoice's DataTables in typed record classes, and packages those
 * records into event arguments for handlers. Each getter converts the raw column value through
 * NativeConvert. Each setter converts back: booleans are stored as text, dates are cut to their
 * date part, null becomes DBNull, and costs and points are rounded through myDecimalSetting.
 * InvoiceRecord keeps a cached array of the invoice's valid detail rows and refreshes it after
 * each add or successful delete it performs through the Invoice. Event args that expose
 * MasterRecord build a new InvoiceRecord on every read, so each read takes a fresh copy of the
 * detail row list. Abort and cancel flags are internal fields, so handlers set them through the
 * public members and only code in this assembly can read them back.
 */
using System;
using System.Data;
using CYDETOR.Data;
using CYDETOR.TelroNex.Data;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.Settings;
using CYDETOR.TelroNex.Invoicing;
using CYDETOR.TelroNex.GeneralMaint;
using CYDETOR.TelroNex.CommonAccounting;
using CYDETOR.TelroNex.Inquiry;
using CYDETOR.TelroNex.ARAP;
using NativeConvert = CYDETOR.Data.Convert;

namespace CYDETOR.TelroNex.Invoicing.Sales.Invoice
{
    /// <summary>
    /// Detail wrapper that, unlike its base, exposes the DataRow it wraps; NewDetail uses that row
    /// to build the record it returns.
    /// </summary>
    public class InvoiceDetail : InvoiceDetailRecord
    {
        internal InvoiceDetail(DataRow row, Invoice doc)
            : base(row, doc)
        {
        }

        /// <summary>
        /// Returns the base class's row field itself rather than a copy, so writes through it
        /// change the invoice's detail table directly.
        /// </summary>
        public DataRow DetailRow { get { return myRow; } }
    }

    #region InvoiceRecord
    /// <summary>
    /// Adds master-row columns on top of the shared sales master record; the invoice record and the
    /// package master record build on this pattern.
    /// </summary>
    public class InvoiceCommonMasterRecord : SalesCommonMasterRecord
    {
        internal InvoiceCommonMasterRecord(DBSetting dbSetting, DataRow row)
            : base(dbSetting, row)
        {
        }

        public long ReferPaymentDocKey { get { return NativeConvert.ToInt64(myRow["ReferPaymentDocKey"]); } }
        public long ReferDocKey { get { return NativeConvert.ToInt64(myRow["ReferDocKey"]); } }
        public long CSGNDocKey { get { return NativeConvert.ToInt64(myRow["CSGNDocKey"]); } }
        /// <summary>
        /// Stored as text in the row: the setter writes BooleanToText(value), and the getter parses
        /// it back with TextToBoolean.
        /// </summary>
        public bool Transferable { get { return NativeConvert.TextToBoolean(myRow["Transferable"]); } set { myRow["Transferable"] = NativeConvert.BooleanToText(value); } }
        public DBString ToDocType { get { return NativeConvert.ToDBString(myRow["ToDocType"]); } }
        public bool PostToStock { get { return NativeConvert.TextToBoolean(myRow["PostToStock"]); } set { myRow["PostToStock"] = NativeConvert.BooleanToText(value); } }
        public bool PostToGL { get { return NativeConvert.TextToBoolean(myRow["PostToGL"]); } set { myRow["PostToGL"] = NativeConvert.BooleanToText(value); } }
        /// <summary>
        /// The setter rounds to cost precision before storing, so reading the value back can differ
        /// from what was assigned.
        /// </summary>
        public DBDecimal LocalTotalCost { get { return NativeConvert.ToDBDecimal(myRow["LocalTotalCost"]); } set { myRow["LocalTotalCost"] = myDecimalSetting.RoundToCostDBObject(value); } }
        public bool ReallocatePurchaseByProject { get { return NativeConvert.TextToBoolean(myRow["ReallocatePurchaseByProject"]); } set { myRow["ReallocatePurchaseByProject"] = NativeConvert.BooleanToText(value); } }
        /// <summary>
        /// Read-only key; there is no setter, so the row value can only be written through other
        /// code.
        /// </summary>
        public long ReallocatePurchaseByProjectJEDocKey { get { return NativeConvert.ToInt64(myRow["ReallocatePurchaseByProjectJEDocKey"]); } }
        public bool CalcDiscountOnUnitPrice { get { return NativeConvert.TextToBoolean(myRow["CalcDiscountOnUnitPrice"]); } set { myRow["CalcDiscountOnUnitPrice"] = NativeConvert.BooleanToText(value); } }
        public DBString TaxDocNo { get { return NativeConvert.ToDBString(myRow["TaxDocNo"]); } set { myRow["TaxDocNo"] = NativeConvert.ToDBObject(value); } }
    }

    public class InvoiceRecord : InvoiceCommonMasterRecord
    {
        /// <summary>
        /// The invoice this record reads from; detail add, delete, transfer checks and UserData all
        /// go through it.
        /// </summary>
        protected Invoice myInvoice;
        /// <summary>
        /// Cached result of GetValidDetailRows. Indexes passed to GetDetailRecord and
        /// DeleteDetailRecord refer to this array, which is refreshed only by this class's own add
        /// and delete calls.
        /// </summary>
        protected DataRow[] myDetailRows;

        /// <summary>
        /// Takes the master row and DB setting from the invoice, then copies its current valid
        /// detail rows.
        /// </summary>
        internal InvoiceRecord(Invoice doc)
            : base(doc.Command.DBSetting, doc.MasterRow)
        {
            myInvoice = doc;
            myDetailRows = doc.GetValidDetailRows();
        }

        /// <summary>
        /// No range check here: an index outside the cached array throws IndexOutOfRangeException.
        /// Each call makes a new wrapper over the same row, so two records for one index share
        /// data.
        /// </summary>
        public InvoiceDetailRecord GetDetailRecord(int index)
        {
            return new InvoiceDetailRecord(myDetailRows[index], myInvoice);
        }

        /// <summary>
        /// Returns null when the invoice's AddDetail returns null, and refreshes nothing in that
        /// case.
        /// </summary>
        public InvoiceDetailRecord NewDetail()
        {
            InvoiceDetail detail = myInvoice.AddDetail();
            if (detail == null)
                return null;
            // Re-read the valid rows so that DetailCount and the indexes include the row just
            // added.
            myDetailRows = myInvoice.GetValidDetailRows();
            // The row is wrapped again as a plain InvoiceDetailRecord, so callers never receive
            // the InvoiceDetail subtype.
            return new InvoiceDetailRecord(detail.DetailRow, myInvoice);
        }

        /// <summary>
        /// Index is checked against the cached array and rejected with ArgumentException. The row's
        /// DtlKey is then passed to the invoice, which decides whether the delete succeeds.
        /// </summary>
        public bool DeleteDetailRecord(int index)
        {
            if (index < 0 || index >= myDetailRows.Length)
                throw new ArgumentException("index not in valid range.");
            long dtlKey = NativeConvert.ToInt64(myDetailRows[index]["DtlKey"]);
            if (myInvoice.DeleteDetail(dtlKey))
            {
                // After a delete the array is rebuilt, so an index the caller cached before may
                // now point to a different row or be out of range.
                myDetailRows = myInvoice.GetValidDetailRows();
                return true;
            }
            else
                return false;
        }

        /// <summary>
        /// Same as the index form but with no range check; an unknown or refused key just yields
        /// false, and the cached rows stay as they were.
        /// </summary>
        public bool DeleteDetailRecordByDtlKey(long dtlKey)
        {
            if (myInvoice.DeleteDetail(dtlKey))
            {
                myDetailRows = myInvoice.GetValidDetailRows();
                return true;
            }
            else
                return false;
        }

        /// <summary>
        /// Writes straight through to the invoice; no value is kept on this record.
        /// </summary>
        public void SetDocNoFormatName(string formatName)
        {
            myInvoice.DocNoFormatName = formatName;
        }

        /// <summary>
        /// Counts the cached array, so detail rows added to the invoice outside this record are not
        /// counted until it refreshes.
        /// </summary>
        public int DetailCount
        {
            get { return myDetailRows.Length; }
        }

        public bool IsInPartialTransfer()
        {
            return myInvoice.IsInPartialTransfer();
        }

        public bool IsInFullTransfer()
        {
            return myInvoice.IsInFullTransfer();
        }

        /// <summary>
        /// Kept on the invoice, not on this wrapper, so every InvoiceRecord built over the same
        /// invoice sees the same value.
        /// </summary>
        public object UserData
        {
            get { return myInvoice.UserData; }
            set { myInvoice.UserData = value; }
        }
    }

    /// <summary>
    /// Typed access to one invoice detail row, adding delivery, PO, transfer, cost and tax fields
    /// to the shared sales detail columns.
    /// </summary>
    public class InvoiceDetailRecord : SalesWithStockCommonDetailRecord
    {
        internal InvoiceDetailRecord(DataRow row, Invoice doc)
            : base(row, doc)
        {
        }

        public DBString YourPONo { get { return NativeConvert.ToDBString(myRow["YourPONo"]); } set { myRow["YourPONo"] = NativeConvert.ToDBObject(value); } }
        /// <summary>
        /// The time of day is dropped before storing: a value at 14:30 on some day is saved as
        /// midnight of that day. A value without HasValue stores DBNull.
        /// </summary>
        public DBDateTime YourPODate { get { return NativeConvert.ToDBDateTime(myRow["YourPODate"]); } set { if (value.HasValue) myRow["YourPODate"] = NativeConvert.ToDBObject(((DateTime)value).Date); else myRow["YourPODate"] = DBNull.Value; } }
        public DBDateTime DeliveryDate { get { return NativeConvert.ToDBDateTime(myRow["DeliveryDate"]); } set { if (value.HasValue) myRow["DeliveryDate"] = NativeConvert.ToDBObject(((DateTime)value).Date); else myRow["DeliveryDate"] = DBNull.Value; } }
        public DBString EstimatedDeliveryDate { get { return NativeConvert.ToDBString(myRow["EstimatedDeliveryDate"]); } set { myRow["EstimatedDeliveryDate"] = NativeConvert.ToDBObject(value); } }
        public DBString BatchNo { get { return NativeConvert.ToDBString(myRow["BatchNo"]); } set { myRow["BatchNo"] = NativeConvert.ToDBObject(value); } }
        /// <summary>
        /// Read-only here; this record gives no way to change the serial list.
        /// </summary>
        public DBString SerialNoList { get { return NativeConvert.ToDBString(myRow["SerialNoList"]); } }
        public bool Transferable { get { return NativeConvert.TextToBoolean(myRow["Transferable"]); } set { myRow["Transferable"] = NativeConvert.BooleanToText(value); } }
        public DBString FromDocType { get { return NativeConvert.ToDBString(myRow["FromDocType"]); } }
        public DBString FromDocNo { get { return NativeConvert.ToDBString(myRow["FromDocNo"]); } }
        public long FromDocDtlKey { get { return NativeConvert.ToInt64(myRow["FromDocDtlKey"]); } }
        /// <summary>
        /// Transfer quantities and source document fields are read-only on this record.
        /// </summary>
        public DBDecimal TransferedQty { get { return NativeConvert.ToDBDecimal(myRow["TransferedQty"]); } }
        public DBDecimal FOCTransferedQty { get { return NativeConvert.ToDBDecimal(myRow["FOCTransferedQty"]); } }
        public DBString AccNo { get { return NativeConvert.ToDBString(myRow["AccNo"]); } set { myRow["AccNo"] = NativeConvert.ToDBObject(value); } }
        /// <summary>
        /// Rounded to member point precision on write, unlike the integer BonusPoint on the package
        /// master record, which is stored as given.
        /// </summary>
        public DBDecimal BonusPoint { get { return NativeConvert.ToDBDecimal(myRow["BonusPoint"]); } set { myRow["BonusPoint"] = myDecimalSetting.RoundToMemberPointDBObject(value); } }
        public DBDecimal LocalTotalCost { get { return NativeConvert.ToDBDecimal(myRow["LocalTotalCost"]); } set { myRow["LocalTotalCost"] = myDecimalSetting.RoundToCostDBObject(value); } }
        /// <summary>
        /// Like LocalTotalCost, the FOC cost is rounded to cost precision on write.
        /// </summary>
        public DBDecimal LocalFOCTotalCost { get { return NativeConvert.ToDBDecimal(myRow["LocalFOCTotalCost"]); } set { myRow["LocalFOCTotalCost"] = myDecimalSetting.RoundToCostDBObject(value); } }
        public long ValueXferSODocKey { get { return NativeConvert.ToInt64(myRow["ValueXferSODocKey"]); } }

        public DBString OurDONo { get { return NativeConvert.ToDBString(myRow["OurDONo"]); } set { myRow["OurDONo"] = NativeConvert.ToDBObject(value); } }
        public DBDateTime OurDODate { get { return NativeConvert.ToDBDateTime(myRow["OurDODate"]); } set { if (value.HasValue) myRow["OurDODate"] = NativeConvert.ToDBObject(((DateTime)value).Date); else myRow["OurDODate"] = DBNull.Value; } }
        public bool ForConsignment { get { return NativeConvert.TextToBoolean(myRow["ForConsignment"]); } set { myRow["ForConsignment"] = NativeConvert.BooleanToText(value); } }
        public DBString TaxExportCountry { get { return NativeConvert.ToDBString(myRow["TaxExportCountry"]); } set { myRow["TaxExportCountry"] = NativeConvert.ToDBObject(value); } }
        public DBString TaxPermitNo { get { return NativeConvert.ToDBString(myRow["TaxPermitNo"]); } set { myRow["TaxPermitNo"] = NativeConvert.ToDBObject(value); } }
    }

    /// <summary>
    /// Package master record. The package event args build it over the invoice detail row, so its
    /// properties read and write that row's columns.
    /// </summary>
    public class InvoicePackageMasterRecord : InvoicingPackageMasterRecord
    {
        internal InvoicePackageMasterRecord(DBSetting dbSetting, DataRow row)
            : base(dbSetting, row)
        {
        }

        public DBString YourPONo { get { return NativeConvert.ToDBString(myRow["YourPONo"]); } set { myRow["YourPONo"] = NativeConvert.ToDBObject(value); } }
        public DBDateTime YourPODate { get { return NativeConvert.ToDBDateTime(myRow["YourPODate"]); } set { if (value.HasValue) myRow["YourPODate"] = NativeConvert.ToDBObject(((DateTime)value).Date); else myRow["YourPODate"] = DBNull.Value; } }
        public DBDateTime DeliveryDate { get { return NativeConvert.ToDBDateTime(myRow["DeliveryDate"]); } set { if (value.HasValue) myRow["DeliveryDate"] = NativeConvert.ToDBObject(((DateTime)value).Date); else myRow["DeliveryDate"] = DBNull.Value; } }
        public DBString EstimatedDeliveryDate { get { return NativeConvert.ToDBString(myRow["EstimatedDeliveryDate"]); } set { myRow["EstimatedDeliveryDate"] = NativeConvert.ToDBObject(value); } }
        public bool Transferable { get { return NativeConvert.TextToBoolean(myRow["Transferable"]); } set { myRow["Transferable"] = NativeConvert.BooleanToText(value); } }
        public DBString FromDocType { get { return NativeConvert.ToDBString(myRow["FromDocType"]); } }
        public DBString FromDocNo { get { return NativeConvert.ToDBString(myRow["FromDocNo"]); } }
        public long FromDocDtlKey { get { return NativeConvert.ToInt64(myRow["FromDocDtlKey"]); } }
        public DBDecimal TransferedQty { get { return NativeConvert.ToDBDecimal(myRow["TransferedQty"]); } }
        public DBDecimal FOCTransferedQty { get { return NativeConvert.ToDBDecimal(myRow["FOCTransferedQty"]); } }
        public DBString AccNo { get { return NativeConvert.ToDBString(myRow["AccNo"]); } set { myRow["AccNo"] = NativeConvert.ToDBObject(value); } }
        /// <summary>
        /// Int32 here and written without rounding, while the detail record's decimal version is
        /// rounded through myDecimalSetting.
        /// </summary>
        public int BonusPoint { get { return NativeConvert.ToInt32(myRow["BonusPoint"]); } set { myRow["BonusPoint"] = value; } }
        public DBDecimal LocalTotalCost { get { return NativeConvert.ToDBDecimal(myRow["LocalTotalCost"]); } set { myRow["LocalTotalCost"] = myDecimalSetting.RoundToCostDBObject(value); } }
        public DBDecimal LocalFOCTotalCost { get { return NativeConvert.ToDBDecimal(myRow["LocalFOCTotalCost"]); } set { myRow["LocalFOCTotalCost"] = myDecimalSetting.RoundToCostDBObject(value); } }
        public long ValueXferSODocKey { get { return NativeConvert.ToInt64(myRow["ValueXferSODocKey"]); } }

        public DBString OurDONo { get { return NativeConvert.ToDBString(myRow["OurDONo"]); } set { myRow["OurDONo"] = NativeConvert.ToDBObject(value); } }
        public DBDateTime OurDODate { get { return NativeConvert.ToDBDateTime(myRow["OurDODate"]); } set { if (value.HasValue) myRow["OurDODate"] = NativeConvert.ToDBObject(((DateTime)value).Date); else myRow["OurDODate"] = DBNull.Value; } }
        /// <summary>
        /// Read-only on the package record, although the detail record lets callers set it.
        /// </summary>
        public bool ForConsignment { get { return NativeConvert.TextToBoolean(myRow["ForConsignment"]); } }
        public DBString TaxExportCountry { get { return NativeConvert.ToDBString(myRow["TaxExportCountry"]); } set { myRow["TaxExportCountry"] = NativeConvert.ToDBObject(value); } }
        public DBString TaxPermitNo { get { return NativeConvert.ToDBString(myRow["TaxPermitNo"]); } set { myRow["TaxPermitNo"] = NativeConvert.ToDBObject(value); } }
    }

    /// <summary>
    /// Wraps one package detail row for batch, serial list and account columns.
    /// </summary>
    public class InvoicePackageDetailRecord : InvoicingPackageDetailRecord
    {
        internal InvoicePackageDetailRecord(DBSetting dbSetting, DataRow row)
            : base(dbSetting, row)
        {
        }

        public DBString BatchNo { get { return NativeConvert.ToDBString(myRow["BatchNo"]); } set { myRow["BatchNo"] = NativeConvert.ToDBObject(value); } }
        public DBString SerialNoList { get { return NativeConvert.ToDBString(myRow["SerialNoList"]); } }
        public DBString AccNo { get { return NativeConvert.ToDBString(myRow["AccNo"]); } set { myRow["AccNo"] = NativeConvert.ToDBObject(value); } }
    }
    #endregion

    #region Event Args
    /// <summary>
    /// Base event argument that gives handlers the DB setting and a master record for the invoice.
    /// </summary>
    [Serializable]
    public class InvoiceEventArgs
    {
        private Invoice myInvoice;

        internal InvoiceEventArgs(Invoice doc)
        {
            myInvoice = doc;
        }

        /// <summary>
        /// Read from the invoice's command on each access, not captured when the args are built.
        /// </summary>
        public DBSetting DBSetting { get { return myInvoice.InvoiceCommand.DBSetting; } }
        /// <summary>
        /// A new InvoiceRecord is built on each read, so each read takes a fresh copy of the detail
        /// row list.
        /// </summary>
        public InvoiceRecord MasterRecord { get { return new InvoiceRecord(myInvoice); } }
    }

    /// <summary>
    /// Passed to handlers before a save. A handler can stop the save by calling AbortSave and can
    /// set ErrorMessage.
    /// </summary>
    [Serializable]
    public class InvoiceBeforeSaveEventArgs : InvoiceEventArgs
    {
        /// <summary>
        /// The setting passed to the constructor; the DBSetting property below returns it instead
        /// of the one on the invoice's command.
        /// </summary>
        private DBSetting myDBSetting;
        /// <summary>
        /// Starts false and only AbortSave sets it; handlers have no way to clear it back to false.
        /// </summary>
        internal bool myAbort = false;
        /// <summary>
        /// Starts as an empty string rather than null.
        /// </summary>
        private string myErrorMessage = "";

        internal InvoiceBeforeSaveEventArgs(Invoice doc, DBSetting dbSetting)
            : base(doc)
        {
            this.myDBSetting = dbSetting;
        }

        public DBSetting DBSetting { get { return myDBSetting; } }
        public string ErrorMessage { get { return myErrorMessage; } set { myErrorMessage = value; } }

        /// <summary>
        /// One-way switch: once called, the abort flag stays true for the rest of this args
        /// instance's life.
        /// </summary>
        public void AbortSave()
        {
            myAbort = true;
        }
    }

    /// <summary>
    /// Save-time args that only add the DB setting passed in by the caller.
    /// </summary>
    [Serializable]
    public class InvoiceOnSaveEventArgs : InvoiceEventArgs
    {
        private DBSetting myDBSetting;

        internal InvoiceOnSaveEventArgs(Invoice doc, DBSetting dbSetting)
            : base(doc)
        {
            this.myDBSetting = dbSetting;
        }

        public DBSetting DBSetting { get { return myDBSetting; } }
    }

    /// <summary>
    /// Pre-edit args; unlike the abort flags, Cancel can be set back to false by a later handler.
    /// </summary>
    [Serializable]
    public class InvoiceBeforeEditEventArgs : InvoiceEventArgs
    {
        internal bool myCancel = false;

        internal InvoiceBeforeEditEventArgs(Invoice doc)
            : base(doc)
        {
        }

        public bool Cancel { get { return myCancel; } set { myCancel = value; } }
    }

    /// <summary>
    /// Before-delete args; they work like the before-save ones, with AbortDelete setting the
    /// one-way abort flag.
    /// </summary>
    [Serializable]
    public class InvoiceBeforeDeleteEventArgs : InvoiceEventArgs
    {
        private DBSetting myDBSetting;
        internal bool myAbort = false;
        private string myErrorMessage = "";

        internal InvoiceBeforeDeleteEventArgs(Invoice doc, DBSetting dbSetting)
            : base(doc)
        {
            this.myDBSetting = dbSetting;
        }

        public DBSetting DBSetting { get { return myDBSetting; } }
        public string ErrorMessage { get { return myErrorMessage; } set { myErrorMessage = value; } }

        public void AbortDelete()
        {
            myAbort = true;
        }
    }

    /// <summary>
    /// Delete-time args that only add the DB setting passed in by the caller.
    /// </summary>
    [Serializable]
    public class InvoiceOnDeleteEventArgs : InvoiceEventArgs
    {
        private DBSetting myDBSetting;

        internal InvoiceOnDeleteEventArgs(Invoice doc, DBSetting dbSetting)
            : base(doc)
        {
            this.myDBSetting = dbSetting;
        }

        public DBSetting DBSetting { get { return myDBSetting; } }
    }

    /// <summary>
    /// Column-change args for the master row. They do not inherit InvoiceEventArgs but expose the
    /// same DBSetting and MasterRecord, plus the changed column name.
    /// </summary>
    [Serializable]
    public class InvoiceMasterColumnChangedEventArgs
    {
        private Invoice myInvoice;
        private string myColumnName;

        internal InvoiceMasterColumnChangedEventArgs(string columnName, Invoice doc)
        {
            myInvoice = doc;
            myColumnName = columnName;
        }

        public DBSetting DBSetting { get { return myInvoice.InvoiceCommand.DBSetting; } }
        public string ChangedColumnName { get { return myColumnName; } }
        public InvoiceRecord MasterRecord { get { return new InvoiceRecord(myInvoice); } }
    }

    /// <summary>
    /// Lets handlers set Cancel before a detail row is added; the field starts false.
    /// </summary>
    [Serializable]
    public class InvoiceBeforeNewDetailEventArgs
    {
        private Invoice myInvoice;
        private bool myCancel;

        internal InvoiceBeforeNewDetailEventArgs(Invoice doc)
        {
            myInvoice = doc;
        }

        public DBSetting DBSetting { get { return myInvoice.InvoiceCommand.DBSetting; } }
        public InvoiceRecord MasterRecord { get { return new InvoiceRecord(myInvoice); } }
        public bool Cancel { get { return myCancel; } set { myCancel = value; } }
    }

    /// <summary>
    /// Carries the detail row in question. Its subclasses reuse the same row wrapper for deleting,
    /// recalculating and subtotal events.
    /// </summary>
    [Serializable]
    public class InvoiceNewDetailEventArgs
    {
        private Invoice myInvoice;
        private DataRow myDetailRow;

        internal InvoiceNewDetailEventArgs(Invoice doc, DataRow detailRow)
        {
            myInvoice = doc;
            myDetailRow = detailRow;
        }

        public DBSetting DBSetting { get { return myInvoice.InvoiceCommand.DBSetting; } }
        public InvoiceRecord MasterRecord { get { return new InvoiceRecord(myInvoice); } }
        /// <summary>
        /// Each read makes a new wrapper over the stored row, so all of them write to the same
        /// DataRow.
        /// </summary>
        public InvoiceDetailRecord CurrentDetailRecord { get { return new InvoiceDetailRecord(myDetailRow, myInvoice); } }
    }

    /// <summary>
    /// Raised with the detail row still present, so CurrentDetailRecord can still read its columns.
    /// </summary>
    [Serializable]
    public class InvoiceDetailDeletingEventArgs : InvoiceNewDetailEventArgs
    {
        internal InvoiceDetailDeletingEventArgs(Invoice doc, DataRow detailRow)
            : base(doc, detailRow)
        {
        }
    }

    /// <summary>
    /// After a deletion only the master side is available; no detail row is carried.
    /// </summary>
    [Serializable]
    public class InvoiceDetailDeletedEventArgs : InvoiceEventArgs
    {
        internal InvoiceDetailDeletedEventArgs(Invoice doc)
            : base(doc)
        {
        }
    }

    /// <summary>
    /// Detail column-change args; apart from the records, they also expose the Invoice object
    /// itself.
    /// </summary>
    [Serializable]
    public class InvoiceDetailColumnChangedEventArgs
    {
        private Invoice myInvoice;
        private string myColumnName;
        private DataRow myDetailRow;

        internal InvoiceDetailColumnChangedEventArgs(string columnName, Invoice doc, DataRow detailRow)
        {
            myInvoice = doc;
            myColumnName = columnName;
            myDetailRow = detailRow;
        }

        public DBSetting DBSetting { get { return myInvoice.InvoiceCommand.DBSetting; } }
        public string ChangedColumnName { get { return myColumnName; } }
        public InvoiceRecord MasterRecord { get { return new InvoiceRecord(myInvoice); } }
        public Invoice Invoice { get { return myInvoice; } }
        public InvoiceDetailRecord CurrentDetailRecord { get { return new InvoiceDetailRecord(myDetailRow, myInvoice); } }
    }

    [Serializable]
    public class InvoiceRecalculateDetailEventArgs : InvoiceNewDetailEventArgs
    {
        internal InvoiceRecalculateDetailEventArgs(Invoice doc, DataRow detailRow)
            : base(doc, detailRow)
        {
        }
    }

    /// <summary>
    /// Subtotal args with a Handled flag a handler can set; it starts false.
    /// </summary>
    [Serializable]
    public class InvoiceCalcSubTotalEventArgs : InvoiceNewDetailEventArgs
    {
        private bool myHandled;

        internal InvoiceCalcSubTotalEventArgs(Invoice doc, DataRow detailRow)
            : base(doc, detailRow)
        {
        }

        public bool Handled { get { return myHandled; } set { myHandled = value; } }
    }

    /// <summary>
    /// Args for an item package added on a detail line: the detail row acts as the package master,
    /// and the array holds its package detail rows.
    /// </summary>
    [Serializable]
    public class InvoiceNewItemPackageEventArgs
    {
        private Invoice myInvoice;
        private DataRow myDetailRow;
        private DataRow[] myPackageDetailRows;

        internal InvoiceNewItemPackageEventArgs(Invoice doc, DataRow detailRow, DataRow[] packageDetailRows)
        {
            myInvoice = doc;
            myDetailRow = detailRow;
            myPackageDetailRows = packageDetailRows;
        }

        public DBSetting DBSetting { get { return myInvoice.InvoiceCommand.DBSetting; } }
        /// <summary>
        /// Wraps the detail row in a package master record, building a new wrapper on each read.
        /// </summary>
        public InvoicePackageMasterRecord PackageMasterRecord { get { return new InvoicePackageMasterRecord(DBSetting, myDetailRow); } }
        /// <summary>
        /// No range check: an index outside the array throws IndexOutOfRangeException.
        /// </summary>
        public InvoicePackageDetailRecord GetPackageDetailRecord(int index) { return new InvoicePackageDetailRecord(DBSetting, myPackageDetailRows[index]); }
        public int PackageDetailCount { get { return myPackageDetailRows.Length; } }
    }
    #endregion
}
