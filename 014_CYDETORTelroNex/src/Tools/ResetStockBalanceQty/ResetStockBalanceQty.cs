/*
 * Finds stock balances that are negative as of a given date and offsets them with one stock
 * adjustment document. Create picks the SQL subclass, whose LoadBrowseTable fills a shared browse
 * table with negative per-batch totals, each marked "T". The caller can deselect rows, then passes
 * the table to CreateStockAdjustment. That method adds one detail per selected row and saves the
 * document.
 */
using System;
using System.Data;
using CYDETOR.Data;
using CYDETOR.TelroNex.Stock;
using CYDETOR.TelroNex.Stock.StockAdjustment;
using CYDETOR.Application;
using CYDETOR.TelroNex.Authentication;

namespace CYDETOR.TelroNex.Tools.ResetStockBalanceQty
{
    public class ResetStockBalanceQty
    {
        /// <summary>
        /// Assigned by Create, so instances made directly by the constructor have no connection
        /// settings.
        /// </summary>
        protected DBSetting myDBSetting;
        /// <summary>
        /// One table is reused across loads and handed out through BrowseTable, so callers see each
        /// reload.
        /// </summary>
        private System.Data.DataTable myBrowseTable;
        public System.Data.DataTable BrowseTable { get { return myBrowseTable; } }
        #region Constructor
        internal ResetStockBalanceQty() {
            myBrowseTable = new DataTable();
        }

        /// <summary>
        /// Only SQL servers get a command. Other server types go to
        /// ThrowServerTypeNotSupportedException.
        /// </summary>
        public static ResetStockBalanceQty Create(DBSetting dbSetting) {
            ResetStockBalanceQty command = null;
            if (dbSetting.ServerType == DBServerType.SQL) {
                command = new ResetStockBalanceQtySQL();
            }
            else {
                dbSetting.ThrowServerTypeNotSupportedException();
            }
            command.myDBSetting = dbSetting;
            return command;
        }
        #endregion

        public bool CreateStockAdjustment(DataTable selectedTable, DateTime toDate, out object docKey)
        {
            StockAdjustment cmd = StockAdjustmentCommand.Create(myDBSetting).AddNew();
            // The key is set before Save, so it is returned even when saving fails and the method
            // returns false.
            docKey = cmd.DocKey;
            cmd.DocDate = toDate;
            foreach (DataRow r in selectedTable.Rows)
            {
                if (r["Selected"].Equals("T"))
                {
                    StockAdjustmentDetail dtl = cmd.AddDetail();
                    dtl.ItemCode = r["ItemCode"].ToString();
                    dtl.UOM = r["UOM"].ToString();
                    dtl.Description = r["Description"].ToString();
                    dtl.Location = r["Location"].ToString();
                    // An empty or null batch is stored as DBNull so the detail carries no batch.
                    if (r["BatchNo"].Equals("") || r["BatchNo"] == DBNull.Value)
                        dtl.BatchNo = DBNull.Value;
                    else
                        dtl.BatchNo = r["BatchNo"].ToString();
                    // Negating the summed balance cancels it: a total of -5 becomes an adjustment
                    // of +5, leaving 0.
                    dtl.Qty = -(decimal)CYDETOR.Data.Convert.ToDBDecimal(r["Qty"]);
                }
            }

            try
            {
                cmd.Save(UserAuthentication.GetOrCreate(myDBSetting).LoginUserID);
                return true;
            }
            catch (AppException e)
            {
                AppMessage.ShowErrorMessage(e.Message);
                return false;
            }
        }

        /// <summary>
        /// The base class returns null; only the SQL subclass runs a query.
        /// </summary>
        public virtual DataTable LoadBrowseTable(DateTime toDate) { return null; }

        #region Command implementations
        #region SQLCommand
        public class ResetStockBalanceQtySQL : ResetStockBalanceQty
        {
            public override DataTable LoadBrowseTable(DateTime toDate)
            {
                // Movements up to @ToDate are summed per item, UOM, location and batch. The outer
                // filter keeps only negative totals.
                string commandText = "SELECT A.* "
                    + "FROM ( "
                    + "SELECT A.ItemCode, B.Description, A.UOM, A.Location, A.BatchNo, SUM(A.Qty) AS Qty, 'T' AS Selected "
                    + "FROM StockDTL A INNER JOIN Item B ON A.ItemCode = B.ItemCode "
                    + "WHERE A.Qty <> 0 AND A.DocDate<=@ToDate "
                    + "GROUP BY A.ItemCode, B.Description, A.UOM, A.Location, A.BatchNo ) A "
                    + "WHERE A.Qty < 0";
                // Clearing first stops rows from an earlier date from piling up.
                myBrowseTable.Clear();
                myDBSetting.LoadDataTable(myBrowseTable, commandText, false,
                    new System.Data.SqlClient.SqlParameter("@ToDate", toDate));

                return myBrowseTable;
            }
        }
        #endregion
        #endregion
   
    }
}
