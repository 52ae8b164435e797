/*
 * Wraps one detail row of a stock issue and manages the serial number rows tied to it. Those rows
 * live in the parent document's DataTableSerialNo and link to this detail by a matching DtlKey, so
 * every lookup, delete and add goes through that shared table. Typed properties read and write the
 * detail row's columns, and the quantity, cost and subtotal setters round values through the
 * decimal setting loaded for the document's database.
 */
using System;
using System.Text;
using System.Data;
using CYDETOR.Data;
using CYDETOR.TelroNex.Data;
using CYDETOR.TelroNex.Stock;
using CYDETOR.TelroNex.RegistryID.PrimaryKeyID;
using CYDETOR.TelroNex.SerialNumber2;
using CYDETOR.Application;
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.Stock.StockIssue
{
    public class StockIssueDetail : BaseRecord
    {
        private StockIssue myStockIssue;
        /// <summary>
        /// Loaded once in the constructor for the document command's DBSetting and used by the Qty,
        /// UnitCost and SubTotal setters.
        /// </summary>
        protected Settings.DecimalSetting myDecimalSetting;

        internal StockIssueDetail(DataRow row, StockIssue stockIssue)
            : base(row)
        {
            myStockIssue = stockIssue;
            myDecimalSetting = CYDETOR.TelroNex.Settings.DecimalSetting.GetOrCreate(stockIssue.Command.DBSetting);
        }
        #region Serial Number Methods
        public int GetSerialNumberTransactionRecordCount()
        {
            DataRow[] rows = myStockIssue.DataTableSerialNo.Select("DtlKey = " + myRow["DtlKey"]);
            return rows.Length;
        }
        public SerialNumberTransactionRecord GetSerialNumberTransactionRecord(int index)
        {
            DataRow[] rows = myStockIssue.DataTableSerialNo.Select("DtlKey = " + myRow["DtlKey"]);
            // An index equal to or past the count of this detail's serial rows yields null instead
            // of throwing.
            if (index >= rows.Length)
            {
                return null;
            }
            else
            {
                return new SerialNumberTransactionRecord(rows[index]);
            }
        }
        public SerialNumberTransactionRecord GetSerialNumberTransactionRecord(string serialNo)
        {
            DataRow[] rows = myStockIssue.DataTableSerialNo.Select("DtlKey = " + myRow["DtlKey"]);
            for (int i = 0; i < rows.Length; i++)
            {
                // A single serial number is a row whose ToSerialNo is empty, and a DBNull value
                // reads as an empty string through ToString. The comparison ignores case, so
                // "a100" finds a row stored as "A100".
                if (string.Compare(rows[i]["FromSerialNo"].ToString(), serialNo, true) == 0 && rows[i]["ToSerialNo"].ToString().Length == 0)
                {
                    return new SerialNumberTransactionRecord(rows[i]);
                }
            }
            return null;
        }
        public SerialNumberTransactionRecord GetSerialNumberTransactionRecord(string fromSerialNo, string toSerialNo)
        {
            DataRow[] rows = myStockIssue.DataTableSerialNo.Select("DtlKey = " + myRow["DtlKey"]);
            for (int i = 0; i < rows.Length; i++)
            {
                // Both ends of the range must match, each compared without regard to case, and the
                // first matching row is returned.
                if (string.Compare(rows[i]["FromSerialNo"].ToString(), fromSerialNo, true) == 0 && string.Compare(rows[i]["ToSerialNo"].ToString(), toSerialNo, true) == 0)
                {
                    return new SerialNumberTransactionRecord(rows[i]);
                }
            }
            return null;
        }
        public bool DeleteSerialNumberTransactionRecord(string serialNo)
        {
            // An empty toSerialNo targets single-serial rows, because an unset ToSerialNo reads
            // back as an empty string in the comparison.
            return DeleteSerialNumberTransactionRecord(serialNo, "");
        }
        public bool DeleteSerialNumberTransactionRecord(string fromSerialNo, string toSerialNo)
        {
            DataRow[] rows = myStockIssue.DataTableSerialNo.Select("DtlKey = " + myRow["DtlKey"]);
            for (int i = 0; i < rows.Length; i++)
            {
                if (string.Compare(rows[i]["FromSerialNo"].ToString(), fromSerialNo, true) == 0 && string.Compare(rows[i]["ToSerialNo"].ToString(), toSerialNo, true) == 0)
                {
                    // DataRow.Delete drops an added row that was never accepted and otherwise
                    // marks the row deleted; either way, later Select calls on current rows no
                    // longer return it. Only the first matching row is removed.
                    rows[i].Delete();
                    return true;
                }
            }
            return false;
        }
        public SerialNumberTransactionRecord AddSerialNumberTransactionRecord(string serialNo)
        {
            return AddSerialNumberTransactionRecord(serialNo, "");
        }
        public SerialNumberTransactionRecord AddSerialNumberTransactionRecord(string fromSerialNo, string toSerialNo)
        {
            // Checks run in this order: null or empty serial, then a set item code, then serial
            // number control on the item. Each failure throws before any row is created.
            if (fromSerialNo == null)
            {
                throw new ArgumentNullException("fromSerialNo");
            }
            if (fromSerialNo.Length == 0)
            {
                throw new ArgumentException("fromSerialNo cannot empty string.", "fromSerialNo");
            }
            if (!ItemCode.HasValue)
            {
                throw new AppException(Localizer.GetString(StockIssueStringId.ErrorMessage_UnableAddSerialNum)); 
            }
            if (StockHelper.Create(myStockIssue.Command.DBSetting).HasSerialNumberControl((string)ItemCode) == false)
            {
                throw new AppException(Localizer.GetString(StockIssueStringId.ErrorMessage_NoSerialNumControl)); 
            }
            DataRow row = myStockIssue.DataTableSerialNo.NewRow();
            DBRegistry registry = DBRegistry.Create(myStockIssue.Command.DBSetting);
            // Each new serial row takes its TransKey from the database registry through IncOne on
            // a GlobalUniqueKey.
            row["TransKey"] = registry.IncOne(new GlobalUniqueKey());
            row["DocType"] = "SR";
            // The copied DtlKey is what ties this serial row back to the detail in every Select
            // above.
            row["DtlKey"] = myRow["DtlKey"];
            row["DocKey"] = myRow["DocKey"];
            row["ItemCode"] = myRow["ItemCode"];
            row["FromSerialNo"] = fromSerialNo;
            // ToSerialNo stays unset for a single serial, so
            // AddSerialNumberTransactionRecord("A100") creates a row that the one-argument lookup
            // and delete methods can find.
            if (toSerialNo != null && toSerialNo.Length > 0)
            {
                row["ToSerialNo"] = toSerialNo;
            }
            myStockIssue.DataTableSerialNo.Rows.Add(row);
            return new SerialNumberTransactionRecord(row);
        }
        #endregion
        #region Public Properties
        public DataRow Row
        {
            get { return myRow; }
        }
        public int Seq
        {
            get { return CYDETOR.Data.Convert.ToInt32(myRow["Seq"]); }
        }
        public DBString Numbering
        {
            get { return CYDETOR.Data.Convert.ToDBString(myRow["Numbering"]); }
            set { myRow["Numbering"] = CYDETOR.Data.Convert.ToDBObject(value); }
        }
        public DBString ItemCode
        {
            get { return CYDETOR.Data.Convert.ToDBString(myRow["ItemCode"]); }
            set { myRow["ItemCode"] = CYDETOR.Data.Convert.ToDBObject(value); }
        }
        public DBString UOM
        {
            get { return CYDETOR.Data.Convert.ToDBString(myRow["UOM"]); }
            set { myRow["UOM"] = CYDETOR.Data.Convert.ToDBObject(value); }
        }
        public DBString Location
        {
            get { return CYDETOR.Data.Convert.ToDBString(myRow["Location"]); }
            set { myRow["Location"] = CYDETOR.Data.Convert.ToDBObject(value); }
        }
        public DBString BatchNo
        {
            get { return CYDETOR.Data.Convert.ToDBString(myRow["BatchNo"]); }
            set { myRow["BatchNo"] = CYDETOR.Data.Convert.ToDBObject(value); }
        }
        public DBString Description
        {
            get { return CYDETOR.Data.Convert.ToDBString(myRow["Description"]); }
            set { myRow["Description"] = CYDETOR.Data.Convert.ToDBObject(value); }
        }
        public DBString FurtherDescription
        {
            get { return CYDETOR.Data.Convert.ToDBString(myRow["FurtherDescription"]); }
            set
            {
                // A non-null description is converted to Arial rich text before it is stored,
                // while a null value is written through ToDBObject.
                if (value.HasValue)
                {
                    myRow["FurtherDescription"] = CYDETOR.Misc.Rtf.ToArialRichText((string)value);
                }
                else
                {
                    myRow["FurtherDescription"] = CYDETOR.Data.Convert.ToDBObject(value);
                }
            }
        }
        public DBString ProjNo
        {
            get { return CYDETOR.Data.Convert.ToDBString(myRow["ProjNo"]); }
            set { myRow["ProjNo"] = CYDETOR.Data.Convert.ToDBObject(value); }
        }
        public DBString DeptNo
        {
            get { return CYDETOR.Data.Convert.ToDBString(myRow["DeptNo"]); }
            set { myRow["DeptNo"] = CYDETOR.Data.Convert.ToDBObject(value); }
        }
        public DBDecimal Qty
        {
            get { return CYDETOR.Data.Convert.ToDBDecimal(myRow["Qty"]); }
            // The value is rounded by the quantity rule before it is stored, so reading it back
            // can return a value different from the one assigned.
            set { myRow["Qty"] = myDecimalSetting.RoundToQuantityDBObject(value); }
        }
        public DBDecimal UnitCost
        {
            get { return CYDETOR.Data.Convert.ToDBDecimal(myRow["UnitCost"]); }
            // Unit cost uses the cost rule and SubTotal below uses the currency rule; neither
            // setter derives the other value.
            set { myRow["UnitCost"] = myDecimalSetting.RoundToCostDBObject(value); }
        }
        public DBDecimal SubTotal
        {
            get { return CYDETOR.Data.Convert.ToDBDecimal(myRow["SubTotal"]); }
            set { myRow["SubTotal"] = myDecimalSetting.RoundToCurrencyDBObject(value); }
        }
        public bool PrintOut
        {
            // The flag is kept in the row as text and is converted on each read and write.
            get { return CYDETOR.Data.Convert.TextToBoolean(myRow["PrintOut"]); }
            set { myRow["PrintOut"] = CYDETOR.Data.Convert.BooleanToText(value); }
        }
        public DBString SerialNoList
        {
            // There is only a getter; adding or deleting serial rows in this class does not update
            // this column.
            get { return CYDETOR.Data.Convert.ToDBString(myRow["SerialNoList"]); }
        }
        #endregion
    }
}
