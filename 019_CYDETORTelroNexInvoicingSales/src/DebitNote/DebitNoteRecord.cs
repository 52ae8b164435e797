/*
 * Gives typed access to debit note rows. DebitNoteCommonMasterRecord reads and writes master row
 * fields, and DebitNoteDetailRecord does the same for detail rows, rounding its numeric fields.
 * DebitNoteRecord pairs a DebitNote with a cached array of its valid detail rows. It routes adds
 * and deletes through the DebitNote and refreshes the cache after each success, so indexes refer
 * to the array as of the last refresh.
 */
#region Using Directives

using System;

using System.Data;
using CYDETOR.Data;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.Data;


using Convert = CYDETOR.Data.Convert;

#endregion

namespace CYDETOR.TelroNex.Invoicing.Sales.DebitNote
{
    /// <summary>
    /// Master-row view without document behaviour; its properties mirror those on DebitNote and
    /// write straight to the row.
    /// </summary>
    public class DebitNoteCommonMasterRecord : SalesCommonMasterRecord
    {
        internal DebitNoteCommonMasterRecord(DBSetting dbSetting, System.Data.DataRow row)
            : base(dbSetting, row)
        {
        }

        public long ReferDocKey
        {
            get { return Convert.ToInt64(this.myRow["ReferDocKey"]); }
        }
        public DBString DNType
        {
            get { return Convert.ToDBString(this.myRow["DNType"]); }
            set { this.myRow["DNType"] = Convert.ToDBObject(value); }
        }

        /// <summary>
        /// Stored as text and converted with TextToBoolean and BooleanToText.
        /// </summary>
        public bool PostToStock
        {
            get { return Convert.TextToBoolean(this.myRow["PostToStock"]); }
            set { this.myRow["PostToStock"] = Convert.BooleanToText(value); }
        }
        public bool PostToGL
        {
            get { return Convert.TextToBoolean(this.myRow["PostToGL"]); }
            set { this.myRow["PostToGL"] = Convert.BooleanToText(value); }
        }
        public DBString OurInvoiceNo
        {
            get { return Convert.ToDBString(this.myRow["OurInvoiceNo"]); }
            set { this.myRow["OurInvoiceNo"] = Convert.ToDBObject(value); }
        }
        public bool ReallocatePurchaseByProject
        {
            get { return Convert.TextToBoolean(this.myRow["ReallocatePurchaseByProject"]); }
            set { this.myRow["ReallocatePurchaseByProject"] = Convert.BooleanToText(value); }
        }
        public long ReallocatePurchaseByProjectJEDocKey
        {
            get { return Convert.ToInt64(this.myRow["ReallocatePurchaseByProjectJEDocKey"]); }
        }
        public bool CalcDiscountOnUnitPrice
        {
            get { return Convert.TextToBoolean(this.myRow["CalcDiscountOnUnitPrice"]); }
            set { this.myRow["CalcDiscountOnUnitPrice"] = Convert.BooleanToText(value); }
        }
        public DBString TaxDocNo
        {
            get { return Convert.ToDBString(this.myRow["TaxDocNo"]); }
            set { this.myRow["TaxDocNo"] = Convert.ToDBObject(value); }
        }
        public DBString Reason
        {
            get { return Convert.ToDBString(this.myRow["Reason"]); }
            set { this.myRow["Reason"] = Convert.ToDBObject(value); }
        }
    }

    /// <summary>
    /// Detail-row view used both as the base of DebitNoteDetail and by
    /// DebitNoteRecord.GetDetailRecord.
    /// </summary>
    public class DebitNoteDetailRecord : SalesWithStockCommonDetailRecord
    {
        internal DebitNoteDetailRecord(DataRow row, DebitNote doc)
            : base(row, doc)
        {
        }

        public DBString AccNo
        {
            get { return Convert.ToDBString(this.myRow["AccNo"]); }
            set { this.myRow["AccNo"] = Convert.ToDBObject(value); }
        }
        /// <summary>
        /// Written values are rounded to the member-point precision of the decimal setting before
        /// being stored.
        /// </summary>
        public DBDecimal BonusPoint
        {
            get { return Convert.ToDBDecimal(this.myRow["BonusPoint"]); }
            set { this.myRow["BonusPoint"] = this.myDecimalSetting.RoundToMemberPointDBObject(value); }
        }
        /// <summary>
        /// Both cost fields are rounded to cost precision before being stored.
        /// </summary>
        public DBDecimal LocalFOCTotalCost
        {
            get { return Convert.ToDBDecimal(this.myRow["LocalFOCTotalCost"]); }
            set { this.myRow["LocalFOCTotalCost"] = this.myDecimalSetting.RoundToCostDBObject(value); }
        }
        public DBDecimal LocalTotalCost
        {
            get { return Convert.ToDBDecimal(this.myRow["LocalTotalCost"]); }
            set { this.myRow["LocalTotalCost"] = this.myDecimalSetting.RoundToCostDBObject(value); }
        }
        public DBString YourPONo
        {
            get { return Convert.ToDBString(this.myRow["YourPONo"]); }
            set { this.myRow["YourPONo"] = Convert.ToDBObject(value); }
        }
        /// <summary>
        /// Only the date part is stored, so any time of day is dropped; a value without HasValue
        /// writes DBNull.
        /// </summary>
        public DBDateTime YourPODate
        {
            get { return Convert.ToDBDateTime(this.myRow["YourPODate"]); }
            set
            {
                if (value.HasValue)
                    this.myRow["YourPODate"] = Convert.ToDBObject((DBDateTime)((DateTime)value).Date);
                else
                    this.myRow["YourPODate"] = DBNull.Value;
            }
        }
        public DBString BatchNo
        {
            get { return Convert.ToDBString(this.myRow["BatchNo"]); }
            set { this.myRow["BatchNo"] = Convert.ToDBObject(value); }
        }
        /// <summary>
        /// Read-only here; there is no setter.
        /// </summary>
        public DBString SerialNoList
        {
            get { return Convert.ToDBString(myRow["SerialNoList"]); }
        }
        public DBString SupplyPurchase
        {
            get { return Convert.ToDBString(this.myRow["SupplyPurchase"]); }
            set { this.myRow["SupplyPurchase"] = Convert.ToDBObject(value); }
        }
        public DBString TaxExportCountry
        {
            get { return Convert.ToDBString(this.myRow["TaxExportCountry"]); }
            set { this.myRow["TaxExportCountry"] = Convert.ToDBObject(value); }
        }
        public DBString TaxPermitNo
        {
            get { return Convert.ToDBString(this.myRow["TaxPermitNo"]); }
            set { this.myRow["TaxPermitNo"] = Convert.ToDBObject(value); }
        }
    }

    /// <summary>
    /// Index-based facade over a DebitNote. Its detail array is a snapshot refreshed only by
    /// NewDetail and by successful deletes made through this object.
    /// </summary>
    public class DebitNoteRecord : DebitNoteCommonMasterRecord
    {
        DebitNote myDebitNote;
        /// <summary>
        /// Valid detail rows as of the last refresh; DetailCount and GetDetailRecord index into
        /// this array.
        /// </summary>
        protected DataRow[] myDetailRows;

        internal DebitNoteRecord(DebitNote doc)
            : base(doc.Command.DBSetting, doc.MasterRow)
        {
            myDebitNote = doc;
            myDetailRows = doc.GetValidDetailRows();
        }

        /// <summary>
        /// The index is applied to the cached array without the range check that DeleteDetailRecord
        /// performs.
        /// </summary>
        public DebitNoteDetailRecord GetDetailRecord(int index)
        {
            return new DebitNoteDetailRecord(myDetailRows[index], myDebitNote);
        }
        /// <summary>
        /// Adds a normal row through DebitNote.AddDetail, refreshes the cache and returns a plain
        /// detail record for it. When nothing was added it returns null and leaves the cache
        /// unchanged.
        /// </summary>
        public DebitNoteDetailRecord NewDetail()
        {
            DebitNoteDetail d = myDebitNote.AddDetail();
            if (d == null)
                return null;
            myDetailRows = myDebitNote.GetValidDetailRows();
            return new DebitNoteDetailRecord(d.DetailRow, myDebitNote);
        }
        /// <summary>
        /// Checks index against the cached array, then deletes by that row's DtlKey; with 3 cached
        /// rows, index 3 throws ArgumentException. The cache is refreshed only when DeleteDetail
        /// reports success.
        /// </summary>
        public bool DeleteDetailRecord(int index)
        {
            if (index < 0 || index >= myDetailRows.Length)
            {
                throw new ArgumentException("index not in valid range.");
            }

            Int64 dtlKey = Convert.ToInt64(myDetailRows[index]["DtlKey"]);
            if (myDebitNote.DeleteDetail(dtlKey))
            {
                myDetailRows = myDebitNote.GetValidDetailRows();
                return true;
            }

            return false;
        }
        /// <summary>
        /// Deletes by key without consulting the cache; the cache is refreshed only on success.
        /// </summary>
        public bool DeleteDetailRecordByDtlKey(Int64 dtlKey)
        {
            if (myDebitNote.DeleteDetail(dtlKey))
            {
                myDetailRows = myDebitNote.GetValidDetailRows();
                return true;
            }

            return false;
        }

        public int DetailCount
        {
            get { return myDetailRows.Length; }
        }

        public void SetDocNoFormatName(string formatName)
        {
            myDebitNote.DocNoFormatName = formatName;
        }

        /// <summary>
        /// Reads and writes the wrapped document's UserData, so a value set here is also seen
        /// through the DebitNote.
        /// </summary>
        public object UserData
        {
            get { return myDebitNote.UserData; }
            set { myDebitNote.UserData = value; }
        }
    }
}
