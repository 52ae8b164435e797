/*
 * Exposes a stock issue document through records: a master record built from the first master row
 * and the valid detail rows, and detail records that wrap single rows. The master record caches
 * its detail rows and refreshes that array after each add or delete. Indexes passed to
 * GetDetailRecord and DeleteDetailRecord refer to this cached array.
 */
using System;
using System.Data;
using CYDETOR.Localization;
using CYDETOR.Data;
using CYDETOR.Misc;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.Data;
using CYDETOR.TelroNex.RegistryID.PrimaryKeyID;
using CYDETOR.Application;

namespace CYDETOR.TelroNex.Stock.StockIssue
{
    #region StockIssueRecord
    [Serializable]
    public class StockIssueRecord : StockDocumentRecord
    {
        private StockIssue myStock;

        internal StockIssueRecord(StockIssue doc)
            : base(doc.DataTableMaster.Rows[0], doc.GetValidDetailRows())
        {
            myStock = doc;
        }
        public StockIssueDetailRecord GetDetailRecord(int index)
        {
            return new StockIssueDetailRecord(myStock.Command.DBSetting, myDetailRows[index]);
        }
        public StockIssueDetailRecord NewDetail()
        {
            StockIssueDetail dt = myStock.AddDetail();
            // Re-reading the rows after AddDetail puts the new detail into the cache so it can be
            // reached by index.
            myDetailRows = myStock.GetValidDetailRows();
            return new StockIssueDetailRecord(myStock.Command.DBSetting, dt.Row);
        }
        public bool DeleteDetailRecord(int index)
        {
            if (index < 0 || index >= myDetailRows.Length)
            {
                throw new ArgumentException("index not in valid range."); 
            }
            long key = CYDETOR.Data.Convert.ToInt64(myDetailRows[index]["DtlKey"]);
            if (myStock.DeleteDetail(key))
            {
                // After a delete the cache is rebuilt and later rows shift down: with three
                // details, deleting index 0 makes the former index 1 become index 0.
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
    #region StockIssueDetailRecord
    [Serializable]
    public class StockIssueDetailRecord : StockDetailRecord
    {
        internal StockIssueDetailRecord(DBSetting dbSetting, DataRow row)
            : base(dbSetting, row)
        {
        }
        #region Public Properties
        public DBString SerialNoList
        {
            get { return CYDETOR.Data.Convert.ToDBString(myRow["SerialNoList"]); }
        }
        #endregion
    }
    #endregion
}
