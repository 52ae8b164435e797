/*
 * Wraps one detail row of a stock adjustment, giving typed access to its columns and managing the
 * serial-number transaction rows kept in the owning adjustment's DataTableSerialNo. Every
 * serial-number method filters that shared table by this row's DtlKey, so the records it reads,
 * adds or deletes are tied to this detail only through that key. Numeric setters round values
 * through a DecimalSetting taken from the owning document's DBSetting. FurtherDescription stores
 * text as rich text. Adding a serial number needs an item code that has serial-number control, and
 * each new row takes a fresh TransKey from the registry.
 */
using System;
using System.Linq;
using System.Text;
using System.Data;
using CYDETOR.Application;
using System.ComponentModel;
using System.IO;
using CYDETOR.Data;
using CYDETOR.Localization;
using CYDETOR.Misc;
using CYDETOR.TelroNex.Data;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.Settings;
using CYDETOR.TelroNex.RegistryID.PrimaryKeyID;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.TelroNex.SerialNumber2;
using CYDETOR.Utils;
using Convert = CYDETOR.Data.Convert;

namespace CYDETOR.TelroNex.Stock.StockAdjustment
{
    [Serializable()]
    public class StockAdjustmentDetail : BaseRecord
    {
        /// <summary>
        /// Owning document, set once in the constructor. The serial-number table and the DBSetting
        /// used for rounding and registry calls are both reached through it.
        /// </summary>
        private StockAdjustment myStockAdjustment;
        /// <summary>
        /// Taken from DecimalSetting.GetOrCreate for the document's DBSetting. Only the Qty,
        /// UnitCost and SubTotal setters use it.
        /// </summary>
        protected DecimalSetting myDecimalSetting;

        /// <summary>
        /// The row goes to BaseRecord, and every accessor below reads and writes it as myRow. The
        /// constructor is internal, so only this assembly creates details.
        /// </summary>
        internal StockAdjustmentDetail(DataRow row, StockAdjustment stockAdjustment) :
            base(row)
        {
            myStockAdjustment = stockAdjustment;
            myDecimalSetting = DecimalSetting.GetOrCreate(stockAdjustment.Command.DBSetting);
        }

        #region Serial Number

        /// <summary>
        /// Returns transaction record count of this stock adjustment item
        /// </summary>
        public int GetSerialNumberTransactionRecordCount()
        {
            // DataTable.Select skips rows in the Deleted state, so rows removed by
            // DeleteSerialNumberTransactionRecord no longer count. For example, a filter of
            // "DtlKey = 7" counts only the live rows of detail 7.
            return myStockAdjustment.DataTableSerialNo.Select("DtlKey = " + this.myRow["DtlKey"].ToString()).Length;
        }

        /// <summary>
        /// Returns an SerialNumberTransactionRecord with specific index of this stock adjustment item
        /// </summary>
        /// <param name="index">index to get the specific sntr</param>
        public SerialNumberTransactionRecord GetSerialNumberTransactionRecord(int index)
        {
            // Indexes follow the order in which Select returns the rows. An index at or past the
            // end returns null instead of throwing.
            DataRow[] rows = myStockAdjustment.DataTableSerialNo.Select("DtlKey = " + this.myRow["DtlKey"].ToString());
            if (index >= rows.Length)
                return null;

            return new SerialNumberTransactionRecord(rows[index]);
        }

        /// <summary>
        /// Returns an SerialNumberTransactionRecord with specific serialNo of this stock adjustment item
        /// </summary>
        /// <param name="serialNo">serial no to get the specific sntr</param>
        public SerialNumberTransactionRecord GetSerialNumberTransactionRecord(string serialNo)
        {
            DataRow[] rows = myStockAdjustment.DataTableSerialNo.Select("DtlKey = " + this.myRow["DtlKey"].ToString());
            for (int i = 0; i < rows.Length; i++)
            {
                // The match ignores case and needs an empty ToSerialNo, so only single-serial rows
                // are found, never ranges. A DBNull ToSerialNo gives "" from ToString and
                // therefore counts as empty.
                if ((string.Compare(rows[i]["FromSerialNo"].ToString(), serialNo, true) == 0 &&
                    (rows[i]["ToSerialNo"].ToString().Length == 0)))
                    return new SerialNumberTransactionRecord(rows[i]);
            }

            // Null means no single-serial row with that number exists for this detail.
            return null;
        }

        /// <summary>
        /// Returns an SerialNumberTransactionRecord with specific fromSerialNo and toSerialNo
        /// </summary>
        public SerialNumberTransactionRecord GetSerialNumberTransactionRecord(string fromSerialNo, string toSerialNo)
        {
            DataRow[] rows = myStockAdjustment.DataTableSerialNo.Select("DtlKey = " + this.myRow["DtlKey"].ToString());
            for (int i = 0; i < rows.Length; i++)
            {
                // Both ends are compared without regard to case. Passing "" for toSerialNo matches
                // rows whose ToSerialNo is empty or DBNull.
                if (string.Compare(rows[i]["FromSerialNo"].ToString(), fromSerialNo, true) == 0 &&
                    string.Compare(rows[i]["ToSerialNo"].ToString(), toSerialNo, true) == 0)
                    return new SerialNumberTransactionRecord(rows[i]);
            }

            return null;
        }

        /// <summary>
        /// Delete a transaction record of this stock adjustment item
        /// </summary>
        public bool DeleteSerialNumberTransactionRecord(string serialNo)
        {
            // An empty toSerialNo targets the single-serial row, which matches how the
            // one-argument Add leaves ToSerialNo unset.
            return DeleteSerialNumberTransactionRecord(serialNo, "");
        }

        /// <summary>
        /// Delete a transaction record of this stock adjustment item
        /// </summary>
        public bool DeleteSerialNumberTransactionRecord(string fromSerialNo, string toSerialNo)
        {
            DataRow[] rows = myStockAdjustment.DataTableSerialNo.Select("DtlKey = " + this.myRow["DtlKey"].ToString());
            for (int i = 0; i < rows.Length; i++)
            {
                if (string.Compare(rows[i]["FromSerialNo"].ToString(), fromSerialNo, true) == 0 &&
                   string.Compare(rows[i]["ToSerialNo"].ToString(), toSerialNo, true) == 0)
                {
                    // DataRow.Delete removes a row that was added and never accepted, and marks
                    // any other row Deleted. Only the first match is removed.
                    rows[i].Delete();
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Add a transaction record of this stock adj item
        /// </summary>
        public SerialNumberTransactionRecord AddSerialNumberTransactionRecord(string serialNo)
        {
            // An empty toSerialNo makes the row a single serial number, not a range.
            return AddSerialNumberTransactionRecord(serialNo, "");
        }

        /// <summary>
        /// Add a transaction record of this stock adj item
        /// </summary>
        public SerialNumberTransactionRecord AddSerialNumberTransactionRecord(string fromSerialNo, string toSerialNo)
        {
            // Arguments are checked before the item checks, so a null or empty fromSerialNo fails
            // without any database lookup.
            if (fromSerialNo == null)
                throw new ArgumentNullException("fromSerialNo");
            if (fromSerialNo.Length == 0)
                throw new ArgumentException("fromSerialNo cannot empty string.", "fromSerialNo");

            // The new row copies ItemCode from this detail, so a detail with no item code cannot
            // take serial numbers.
            if (!this.ItemCode.HasValue)
                throw new AppException(Localizer.GetString(StockAdjustmentStringId.ErrorMessage_UnableAddSerialNum));
            if (!(StockHelper.Create(myStockAdjustment.Command.DBSetting).HasSerialNumberControl((string)this.ItemCode)))
                throw new AppException(Localizer.GetString(StockAdjustmentStringId.ErrorMessage_NoSerialNumControl));

            DataRow row = myStockAdjustment.DataTableSerialNo.NewRow();
            DBRegistry registry = DBRegistry.Create(myStockAdjustment.Command.DBSetting);

            // Each call draws a new key from the registry before the row is added to the table.
            row["TransKey"] = registry.IncOne(new GlobalUniqueKey());
            row["DocType"] = "SA";
            // DtlKey is the link that every Select in this region filters on. DocKey ties the row
            // to the master document.
            row["DtlKey"] = this.myRow["DtlKey"];
            row["DocKey"] = this.myRow["DocKey"];
            row["ItemCode"] = this.myRow["ItemCode"];
            row["FromSerialNo"] = fromSerialNo;

            // When toSerialNo is null or empty, ToSerialNo keeps its column default, which the
            // single-serial lookups treat as empty.
            if ((toSerialNo != null) && (toSerialNo.Length > 0))
                row["ToSerialNo"] = toSerialNo;

            // Adding the row to the shared table makes it visible to later DtlKey lookups and to
            // the count at once.
            myStockAdjustment.DataTableSerialNo.Rows.Add(row);
            return new SerialNumberTransactionRecord(row);
        }

        #endregion

        /// <summary>
        /// Exposes the underlying row. StockAdjustmentRecord.NewDetail uses it to build a detail
        /// record over the same row.
        /// </summary>
        public DataRow Row
        {
            get { return myRow; }
        }
        public int Seq
        {
            get { return Convert.ToInt32(myRow["Seq"]); }
        }
        public DBString Numbering
        {
            get { return Convert.ToDBString(myRow["Numbering"]); }
            set { myRow["Numbering"] = Convert.ToDBObject(value); }
        }
        public DBString ItemCode
        {
            get { return Convert.ToDBString(myRow["ItemCode"]); }
            set { myRow["ItemCode"] = Convert.ToDBObject(value); }
        }
        public DBString UOM
        {
            get { return Convert.ToDBString(myRow["UOM"]); }
            set { myRow["UOM"] = Convert.ToDBObject(value); }
        }
        public DBString Location
        {
            get { return Convert.ToDBString(myRow["Location"]); }
            set { myRow["Location"] = Convert.ToDBObject(value); }
        }
        public DBString BatchNo
        {
            get { return Convert.ToDBString(myRow["BatchNo"]); }
            set { myRow["BatchNo"] = Convert.ToDBObject(value); }
        }
        public DBString Description
        {
            get { return Convert.ToDBString(myRow["Description"]); }
            set { myRow["Description"] = Convert.ToDBObject(value); }
        }
        public DBString FurtherDescription
        {
            get { return Convert.ToDBString(myRow["FurtherDescription"]); }
            set { 
                // Plain text goes through Rtf.ToArialRichText before it is stored. A value without
                // HasValue is stored through ToDBObject unchanged.
                myRow["FurtherDescription"] = (value.HasValue) ? (object)Rtf.ToArialRichText((string)value) : Convert.ToDBObject(value); 
            }
        }

        public DBString ProjNo
        {
            get { return Convert.ToDBString(myRow["ProjNo"]); }
            set { myRow["ProjNo"] = Convert.ToDBObject(value); }
        }
        public DBString DeptNo
        {
            get { return Convert.ToDBString(myRow["DeptNo"]); }
            set { myRow["DeptNo"] = Convert.ToDBObject(value); }
        }
        public DBDecimal Qty
        {
            get { return Convert.ToDBDecimal(myRow["Qty"]); }
            // The value is rounded to the quantity precision set in DecimalSetting before it is
            // stored.
            set { myRow["Qty"] = myDecimalSetting.RoundToQuantityDBObject(value); }
        }
        public DBDecimal UnitCost
        {
            get { return Convert.ToDBDecimal(myRow["UnitCost"]); }
            // The value is rounded to cost precision, which can differ from the quantity and
            // currency precision.
            set { myRow["UnitCost"] = myDecimalSetting.RoundToCostDBObject(value); }
        }
        public DBDecimal SubTotal
        {
            get { return Convert.ToDBDecimal(myRow["SubTotal"]); }
            // The value is rounded to currency precision. Nothing here recomputes it from Qty and
            // UnitCost.
            set { myRow["SubTotal"] = myDecimalSetting.RoundToCurrencyDBObject(value); }
        }
        public bool PrintOut
        {
            // The flag is stored as text and converted in both directions by TextToBoolean and
            // BooleanToText.
            get { return Convert.TextToBoolean(myRow["PrintOut"]); }
            set { myRow["PrintOut"] = Convert.BooleanToText(value); }
        }
        /// <summary>
        /// This property is read-only, and nothing in this class writes the column.
        /// </summary>
        public DBString SerialNoList
        {
            get { return Convert.ToDBString(myRow["SerialNoList"]); }
        }
    }
}
