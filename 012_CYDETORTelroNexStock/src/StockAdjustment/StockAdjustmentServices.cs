/*
 * Presents a stock adjustment to callers as a master record and detail records.
 * StockAdjustmentRecord caches the document's valid detail rows in myDetailRows and re-reads them
 * after each add or successful delete, so the index positions of later rows shift after a delete.
 * StockAdjustmentDetailRecord wraps one DataRow together with a DBSetting.
 */
using System;
using System.Data;
using CYDETOR.Data;
using CYDETOR.TelroNex.Document;
using Convert = CYDETOR.Data.Convert;

namespace CYDETOR.TelroNex.Stock.StockAdjustment
{
    #region Stock Adjustment Record
    [Serializable()]
    public class StockAdjustmentRecord : StockDocumentRecord
    {
        private readonly StockAdjustment myStock;

        /// <summary>
        /// The base receives master row 0 and the current valid detail rows, so the document must
        /// already have a master row.
        /// </summary>
        internal StockAdjustmentRecord(StockAdjustment doc)
            : base(doc.DataTableMaster.Rows[0], doc.GetValidDetailRows())
        {
            myStock = doc;
        }

        public StockAdjustmentDetailRecord GetDetailRecord(int index)
        {
            // Indexes into the cached array with no range check of its own.
            return new StockAdjustmentDetailRecord(myStock.Command.DBSetting, myDetailRows[index]);
        }

        public StockAdjustmentDetailRecord NewDetail()
        {
            StockAdjustmentDetail detail = myStock.AddDetail();
            // The cache is refreshed so that the new detail's row appears in later index lookups.
            myDetailRows = myStock.GetValidDetailRows();

            return new StockAdjustmentDetailRecord(myStock.Command.DBSetting, detail.Row);
        }

        public Boolean DeleteDetailRecord(int index)
        {
            if (index < 0 || index >= myDetailRows.Length)
            {
                throw new ArgumentException("index not in valid range.");
            }

            // The key is taken before the delete. After the refresh, index 2 may point at a
            // different row.
            long dtlKeyToDelete = Convert.ToInt64(myDetailRows[index]["DtlKey"]);

            if (myStock.DeleteDetail(dtlKeyToDelete))
            {
                myDetailRows = myStock.GetValidDetailRows();
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Deleting by key avoids the index shifts that follow earlier deletes.
        /// </summary>
        public Boolean DeleteDetailRecordByDtlKey(long dtlKey)
        {
            if (myStock.DeleteDetail(dtlKey))
            {
                myDetailRows = myStock.GetValidDetailRows();
                return true;
            }
            else
            {
                return false;
            }
        }

        public void SetDocNoFormatName(string formatName)
        {
            myStock.DocNoFormatName = formatName;
        }

        public object UserData
        {
            get { return myStock.UserData; }
            set { myStock.UserData = value; }
        }

    }
    #endregion

    #region Stock Adjustment Detail Record
    [Serializable()]
    public class StockAdjustmentDetailRecord : StockDetailRecord
    {
        internal StockAdjustmentDetailRecord(DBSetting dbSetting, DataRow row)
            : base(dbSetting, row)
        {
        }

        public DBString SerialNoList
        {
            get { return Convert.ToDBString(myRow["SerialNoList"]); }
        }

    }
    #endregion
}
