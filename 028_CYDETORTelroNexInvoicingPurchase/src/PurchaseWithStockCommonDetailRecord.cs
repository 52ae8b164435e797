using CYDETOR.TelroNex.Data;
using CYDETOR.TelroNex.SerialNumber2;
using CYDETOR.TelroNex.Stock;
using CYDETOR.Data;
using System.Data;
using CYDETOR.Localization;
using CYDETOR.Application;
using CYDETOR.TelroNex.RegistryID.PrimaryKeyID;

namespace CYDETOR.TelroNex.Invoicing.Purchase    
{
    /// <summary>
    /// Purchase With Stock Common Detail Record
    /// </summary>
    public class PurchaseWithStockCommonDetailRecord : PurchaseCommonDetailRecord
    {
        /// <summary>
        /// Owning document; its DataTableSerialNo holds the serial entries for every detail line,
        /// and each method filters by this row's DtlKey.
        /// </summary>
        private PurchaseWithStockDocument myPurchaseWithStockDocument;

        internal PurchaseWithStockCommonDetailRecord(DataRow row, PurchaseWithStockDocument doc)
            : base(doc.Command.DBSetting, row)
        {
            myPurchaseWithStockDocument = doc;
        }

        /// <summary>
        /// Get Serial Number Transaction Record Count
        /// </summary>
        /// <returns>Record Count</returns>
        public int GetSerialNumberTransactionRecordCount()
        {
            // The filter is built from the DtlKey value as text, so it relies on DtlKey being
            // numeric; an empty table gives 0.
            return myPurchaseWithStockDocument.DataTableSerialNo.Select("DtlKey = " + myRow["DtlKey"].ToString()).Length;
        }

        /// <summary>
        /// Get the Serial Number Transaction Record
        /// </summary>
        /// <param name="index">Record Index</param>
        /// <returns>Serial Number Transaction Record</returns>
        public SerialNumberTransactionRecord GetSerialNumberTransactionRecord(int index)
        {
            DataRow[] rows = myPurchaseWithStockDocument.DataTableSerialNo.Select("DtlKey = " +
                myRow["DtlKey"].ToString());

            // Only an index past the end returns null; a negative index throws from the array
            // access.
            if (index >= rows.Length)
                return null;

            return new SerialNumberTransactionRecord(rows[index]);
        }

        /// <summary>
        /// Get the Serial Number Transaction Record by Serial No.
        /// </summary>
        /// <param name="serialNo">Serial Number</param>
        /// <returns>Serial Number Transaction Record</returns>
        public SerialNumberTransactionRecord GetSerialNumberTransactionRecord(string serialNo)
        {
            DataRow[] rows = myPurchaseWithStockDocument.DataTableSerialNo.Select("DtlKey = " +
                myRow["DtlKey"].ToString());

            for (int i = 0; i < rows.Length; ++i)
            {
                // A single serial is stored with an empty ToSerialNo, so range entries whose start
                // matches are skipped. Comparison ignores case.
                if (string.Compare(rows[i]["FromSerialNo"].ToString(), serialNo, true) == 0 &&
                    rows[i]["ToSerialNo"].ToString().Length == 0)
                    return new SerialNumberTransactionRecord(rows[i]);
            }
            return null;
        }

        /// <summary>
        /// Get the Serial Number Transaction Record by From Serial No. and To Serial No.
        /// </summary>
        /// <param name="fromSerialNo">From Serial No.</param>
        /// <param name="toSerialNo">To Serial No.</param>
        /// <returns>Serial Number Transaction Record</returns>
        public SerialNumberTransactionRecord GetSerialNumberTransactionRecord(string fromSerialNo, string toSerialNo)
        {
            DataRow[] rows = myPurchaseWithStockDocument.DataTableSerialNo.Select("DtlKey = " +
                myRow["DtlKey"].ToString());

            for (int i = 0; i < rows.Length; ++i)
            {
                // Both ends must match, ignoring case; the first match wins if duplicates exist.
                if (string.Compare(rows[i]["FromSerialNo"].ToString(), fromSerialNo, true) == 0 &&
                    string.Compare(rows[i]["ToSerialNo"].ToString(), toSerialNo, true) == 0)
                    return new SerialNumberTransactionRecord(rows[i]);
            }
            return null;
        }

        /// <summary>
        /// Delete the Serial Number Transaction Record
        /// </summary>
        /// <param name="serialNo">Serial Number</param>
        /// <returns>Operation Succeeded</returns>
        public bool DeleteSerialNumberTransactionRecord(string serialNo)
        {
            // An empty To value is how a single serial is stored, so this removes only
            // single-serial entries.
            return DeleteSerialNumberTransactionRecord(serialNo, "");
        }

        /// <summary>
        /// Delete the Serial Number Transaction Record
        /// </summary>
        /// <param name="fromSerialNo">From Serial No.</param>
        /// <param name="toSerialNo">To Serial No.</param>
        /// <returns>Operation Succeeded</returns>
        public bool DeleteSerialNumberTransactionRecord(string fromSerialNo, string toSerialNo)
        {
            DataRow[] rows = myPurchaseWithStockDocument.DataTableSerialNo.Select("DtlKey = " +
                myRow["DtlKey"].ToString());

            for (int i = 0; i < rows.Length; ++i)
            {
                // A DBNull ToSerialNo reads as empty text here, so it matches an empty toSerialNo.
                if (string.Compare(rows[i]["FromSerialNo"].ToString(), fromSerialNo, true) == 0 &&
                    string.Compare(rows[i]["ToSerialNo"].ToString(), toSerialNo, true) == 0)
                {
                    // Delete marks the row as deleted instead of removing it. Only the first match
                    // is deleted.
                    rows[i].Delete();
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Add a Serial Number Transaction Record
        /// </summary>
        /// <param name="serialNo">Serial Number</param>
        /// <returns>Serial Number Transaction Record</returns>
        public SerialNumberTransactionRecord AddSerialNumberTransactionRecord(string serialNo)
        {
            // Passes an empty To value, which the overload below turns into a single entry with
            // Count 1.
            return AddSerialNumberTransactionRecord(serialNo, "");
        }


        /// <summary>
        /// Add a Serial Number Transaction Record
        /// </summary>
        /// <param name="fromSerialNo">From Serial No.</param>
        /// <param name="toSerialNo">To Serial No.</param>
        /// <returns>Serial Number Transaction Record</returns>
        public SerialNumberTransactionRecord AddSerialNumberTransactionRecord(string fromSerialNo, string toSerialNo)
        {
            // These checks run before the registry key is taken, so bad input uses up no TransKey.
            if (fromSerialNo == null)
                throw new System.ArgumentNullException("fromSerialNo");
            if (fromSerialNo.Length == 0)
                throw new System.ArgumentException("fromSerialNo cannot be empty string.", "fromSerialNo");
            if (!this.ItemCode.HasValue)
                throw new AppException(Localizer.GetString(PurchaseCommonStringId.ErrorMessage_UnableAddSerialNum));

            // Items without serial number control are rejected before any row is created.
            if (StockHelper.Create(myPurchaseWithStockDocument.Command.DBSetting).HasSerialNumberControl(
                this.ItemCode.Value) == false)
                throw new AppException(Localizer.GetString(PurchaseCommonStringId.ErrorMessage_NoSerialNumControl));

            DataRow row = myPurchaseWithStockDocument.DataTableSerialNo.NewRow();
            DBRegistry reg = DBRegistry.Create(myPurchaseWithStockDocument.Command.DBSetting);
            // Each entry gets a new key from the registry counter; the counter is advanced even if
            // the row is never added.
            row["TransKey"] = reg.IncOne(new GlobalUniqueKey());
            row["DocType"] = myPurchaseWithStockDocument.DocType;
            row["DtlKey"] = myRow["DtlKey"];
            row["DocKey"] = myRow["DocKey"];
            row["ItemCode"] = myRow["ItemCode"];
            row["FromSerialNo"] = fromSerialNo;
            // A null or empty toSerialNo leaves the column at its default, which counts as a
            // single serial below.
            if (toSerialNo != null && toSerialNo.Length > 0)
                row["ToSerialNo"] = toSerialNo;
            // Whitespace-only To values also count as one serial. A range is counted by
            // SerialNumberHelper.GetCount.
            if (row["ToSerialNo"].ToString().Trim().Length == 0)
                row["Count"] = 1;
            else
                row["Count"] = SerialNumberHelper.GetCount(row["FromSerialNo"].ToString(),
                    row["ToSerialNo"].ToString(), true);

            // The row joins the document's table only here; the returned record wraps that same
            // row.
            myPurchaseWithStockDocument.DataTableSerialNo.Rows.Add(row);
            return new SerialNumberTransactionRecord(row);
        }
    }
}
