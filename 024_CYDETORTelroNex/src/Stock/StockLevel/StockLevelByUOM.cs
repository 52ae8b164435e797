/*
 * Builds a per-unit-of-measure stock picture for one item by running several grouped SQL queries
 * into separate DataTables and folding them into the item's ItemUOM rows. GetStockLevelByUOM
 * drives a fixed sequence: the SQL subclass fills the tables, UOM becomes the result table's
 * primary key, each source table is merged onto the matching UOM row, and available quantity and
 * stock status are computed per row. Rows whose tracked quantities are all zero are deleted and
 * committed away. The result table, item code and database settings then go to a script method
 * named OnLoadData. The BOM and consignment module switches and the POS-table check decide which
 * figures take part.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;

using CYDETOR.Data;
using CYDETOR.TelroNex.Scripting;
using CYDETOR.TelroNex.LicenseControl;
using Convert = CYDETOR.Data.Convert;

namespace CYDETOR.TelroNex.Stock.StockLevel
{
    public class StockLevelByUOM
    {
        #region Protected Variable
        /// <summary>
        /// Set once in Create. It decides whether the POS query is run and which filter text goes
        /// into it.
        /// </summary>
        protected bool myIsPosTableInstalled = false;
        protected DBSetting myDBSetting;

        /// <summary>
        /// Working tables, cleared and refilled on each query. myDtblItem receives on-hand totals
        /// per UOM. myDtblItemUOM receives the item's ItemUOM rows and is also the result table,
        /// carrying the computed columns added in the constructor.
        /// </summary>
        protected DataTable myDtblItem;
        protected DataTable myDtblItemUOM;
        protected DataTable myDtblCSGN;
        protected DataTable myDtblSO;
        protected DataTable myDtblPO;
        protected DataTable myDtblAO;
        protected DataTable myDtblAODtl;
        protected DataTable myDtblPos;

        protected ScriptObject myScriptObject = null;
        #endregion Protected Variable

        #region Public Function
        public bool IsPosTableInstalled
        {
            get { return myIsPosTableInstalled; }
        }

        /// <summary>
        /// Returns myDtblItemUOM, the merged result table, not myDtblItem.
        /// </summary>
        public DataTable dtblItem
        {
            get { return myDtblItemUOM; }
        }
        #endregion Public Function

        #region Proected Function

        /// <summary>
        /// Protected so that instances come from Create, which picks the database-specific
        /// subclass. The computed columns are added here, before any Fill, so later fills add the
        /// query's columns beside them. Clear only removes rows, so both sets of columns survive
        /// between calls.
        /// </summary>
        protected StockLevelByUOM()
        {
            myDtblItem = new DataTable();
            myDtblItemUOM = new DataTable();
            myDtblCSGN = new DataTable();
            myDtblSO = new DataTable();
            myDtblPO = new DataTable();
            myDtblAO = new DataTable();
            myDtblAODtl = new DataTable();
            myDtblPos = new DataTable();

            AddColumns();
        }

        /// <summary>
        /// Only the SQL server type produces an instance (StockLevelByUOMSQL); any other type goes
        /// to the setting's not-supported handler. The settings, the POS-table check and the script
        /// object are stored on the new instance and hold for every later GetStockLevelByUOM call.
        /// </summary>
        public static StockLevelByUOM Create(DBSetting dbSetting)
        {
            StockLevelByUOM result = null;
            if (dbSetting.ServerType == DBServerType.SQL)
                result = new StockLevelByUOMSQL();
            else
                dbSetting.ThrowServerTypeNotSupportedException();

            result.myDBSetting = dbSetting;
            result.myIsPosTableInstalled = POSHelper.IsPOSTableInstalledAndEnable(dbSetting);
            result.myScriptObject = ScriptManager.CreateObject(dbSetting, "StockLevelByUOM");

            return result;
        }

        public void GetStockLevelByUOM(string itemCode)
        {
            // The order matters: Rows.Find in MergeTable needs the UOM primary key, and
            // CalculateAvailableQty needs the merged figures. AcceptChanges then turns the rows
            // deleted for being all zero into real removals, so the script sees only rows with
            // stock activity.
            QueryStockLevel(itemCode);
            SetPrimaryKey();
            MergeTable();
            CalculateAvailableQty();
            myDtblItemUOM.AcceptChanges();

            StockLevelByUOMEventArgs args = new StockLevelByUOMEventArgs(myDtblItemUOM, itemCode, myDBSetting);

            // The script receives the same DataTable instance that the dtblItem property returns.
            myScriptObject.RunMethod("OnLoadData", new Type[] { args.GetType() }, new object[] { args });
        }

        /// <summary>
        /// Copies or accumulates each source table into the result row with the same UOM. On-hand,
        /// consignment and POS values are assigned. SO and PO values are added to a running total.
        /// The ASMOrder figure is assigned first, and the ASMOrderDtl figure is then subtracted
        /// from it.
        /// </summary>
        private void MergeTable()
        {
            for (Int32 i = 0; i < myDtblItem.Rows.Count; i++)
            {
                // Every UOM returned by the balance queries is looked up by primary key among the
                // ItemUOM rows for this item. Rows.Find returns null when no ItemUOM row carries
                // that UOM; such rows are skipped here and in the consignment, order and POS
                // loops below.
                DataRow row = myDtblItemUOM.Rows.Find(myDtblItem.Rows[i]["UOM"]);
                if (row == null)
                    continue;
                row.BeginEdit();
                row["OnHandQty"] = myDtblItem.Rows[i]["OnHandQty"];
                row.EndEdit();
            }

            for (Int32 i = 0; i < myDtblCSGN.Rows.Count; i++)
            {
                DataRow row = myDtblItemUOM.Rows.Find(myDtblCSGN.Rows[i]["UOM"]);
                if (row == null)
                    continue;
                row.BeginEdit();
                row["CSGNBalQty"] = myDtblCSGN.Rows[i]["CSGNBalQty"];
                row.EndEdit();
            }

            // Each SO row is added to the UOM's existing QtyInSO rather than overwriting it, so
            // rows for the same UOM at different rates combine.
            for (Int32 i = 0; i < myDtblSO.Rows.Count; i++)
            {
                DataRow row = myDtblItemUOM.Rows.Find(myDtblSO.Rows[i]["UOM"]);
                if (row == null)
                    continue;
                row.BeginEdit();
                row["QtyInSO"] = Convert.ToDecimal(row["QtyInSO"]) + Convert.ToDecimal(myDtblSO.Rows[i]["Qty"]);
                row.BeginEdit();
            }

            for (Int32 i = 0; i < myDtblPO.Rows.Count; i++)
            {
                DataRow row = myDtblItemUOM.Rows.Find(myDtblPO.Rows[i]["UOM"]);
                if (row == null)
                    continue;
                row.BeginEdit();
                row["QtyInPO"] = Convert.ToDecimal(row["QtyInPO"]) + Convert.ToDecimal(myDtblPO.Rows[i]["Qty"]);
                row.BeginEdit();
            }

            for (Int32 i = 0; i < myDtblAO.Rows.Count; i++)
            {
                DataRow row = myDtblItemUOM.Rows.Find(myDtblAO.Rows[i]["UOM"]);
                row.BeginEdit();
                row["QtyInAO"] = myDtblAO.Rows[i]["Qty"];
                row.BeginEdit();
            }

            // Example: 20 outstanding on ASMOrder and 5 outstanding on ASMOrderDtl for the base
            // UOM leave QtyInAO at 15.
            for (Int32 i = 0; i < myDtblAODtl.Rows.Count; i++)
            {
                DataRow row = myDtblItemUOM.Rows.Find(myDtblAODtl.Rows[i]["UOM"]);
                row.BeginEdit();
                row["QtyInAO"] = Convert.ToDecimal(row["QtyInAO"]) - Convert.ToDecimal(myDtblAODtl.Rows[i]["Qty"]);
                row.BeginEdit();
            }

            for (Int32 i = 0; i < myDtblPos.Rows.Count; i++)
            {
                DataRow row = myDtblItemUOM.Rows.Find(myDtblPos.Rows[i]["UOM"]);
                if (row == null)
                    continue;
                row.BeginEdit();
                row["QtyInPos"] = myDtblPos.Rows[i]["Qty"];
                row.BeginEdit();
            }
        }

        /// <summary>
        /// For each result row, available = on hand + PO outstanding − SO outstanding + QtyInAO −
        /// POS outstanding. Example: on hand 10, PO 5, SO 3, AO 2 and POS 1 give 13. With a
        /// consignment balance of 4, AfterCSGNBalQty is 9.
        /// </summary>
        private void CalculateAvailableQty()
        {
            decimal availableQty, onHandQty;
            decimal currCSGNBalQty, currQtyInPO, currQtyInSO, currQtyInAO, currQtyInPos;

            foreach (DataRow row in myDtblItemUOM.Rows)
            {
                onHandQty = Convert.ToDecimal(row["OnHandQty"]);
                currCSGNBalQty = Convert.ToDecimal(row["CSGNBalQty"]);
                currQtyInPO = Convert.ToDecimal(row["QtyInPO"]);
                currQtyInSO = Convert.ToDecimal(row["QtyInSO"]);
                // With the BOM module off, QtyInAO counts as zero here, matching the query step,
                // which leaves the ASMOrder tables empty in that case.
                if (ModuleControl.GetOrCreate(myDBSetting).ModuleController.BOM.Enable)
                    currQtyInAO = Convert.ToDecimal(row["QtyInAO"]);
                else
                    currQtyInAO = 0;

                currQtyInPos = Convert.ToDecimal(row["QtyInPos"]);

                // The consignment balance takes part in this zero test even though it is not part
                // of the available sum. Rows marked deleted here are removed by the AcceptChanges
                // call in GetStockLevelByUOM.
                if (onHandQty == decimal.Zero && currCSGNBalQty == decimal.Zero && currQtyInPO == decimal.Zero && currQtyInSO == decimal.Zero && currQtyInAO == decimal.Zero && currQtyInPos == decimal.Zero)
                    row.Delete();
                else
                {
                    availableQty = (onHandQty + currQtyInPO) - currQtyInSO + currQtyInAO - currQtyInPos;

                    row.BeginEdit();
                    row["AvailableQty"] = availableQty;
                    // The status is graded against MinQty, ReOLevel, NormalLevel and MaxQty from
                    // ItemUOM. With consignment enabled the quantity graded is available minus the
                    // consignment balance (9 in the example above); otherwise it is the available
                    // quantity (13).
                    row["StockStatus"] = StockHelper.StockLevelStatusToString(StockHelper.GetStockLevelStatus((ModuleControl.GetOrCreate(myDBSetting).ModuleController.Consignment.Enable ? availableQty - currCSGNBalQty : availableQty), Convert.ToDecimal(row["MinQty"]), Convert.ToDecimal(row["ReOLevel"]), Convert.ToDecimal(row["NormalLevel"]), Convert.ToDecimal(row["MaxQty"])));
                    row["AfterCSGNBalQty"] = availableQty - currCSGNBalQty;
                    row.EndEdit();
                }
            }
        }

        /// <summary>
        /// Every added column allows DBNull and defaults to it. The merge loops write only to UOMs
        /// that appear in a source table.
        /// </summary>
        private void AddColumns()
        {
            List<DataColumn> colList = new List<DataColumn>();
            colList.Add(AddNewColumn(typeof(decimal), true, "OnHandQty", System.DBNull.Value));
            colList.Add(AddNewColumn(typeof(decimal), true, "CSGNBalQty", System.DBNull.Value));
            colList.Add(AddNewColumn(typeof(decimal), true, "QtyInSO", System.DBNull.Value));
            colList.Add(AddNewColumn(typeof(decimal), true, "QtyInPO", System.DBNull.Value));
            colList.Add(AddNewColumn(typeof(decimal), true, "QtyInAO", System.DBNull.Value));
            colList.Add(AddNewColumn(typeof(decimal), true, "QtyInPos", System.DBNull.Value));
            colList.Add(AddNewColumn(typeof(decimal), true, "AvailableQty", System.DBNull.Value));
            colList.Add(AddNewColumn(typeof(string), true, "StockStatus", System.DBNull.Value));
            colList.Add(AddNewColumn(typeof(decimal), true, "AfterCSGNBalQty", System.DBNull.Value));

            myDtblItemUOM.Columns.AddRange(colList.ToArray());
        }

        private static DataColumn AddNewColumn(Type type, bool allowDBNull, string columnName, object defaultValue)
        {
            return new DataColumn(columnName, type)
            {
                AllowDBNull = allowDBNull,
                Caption = columnName,
                DefaultValue = defaultValue
            };
        }

        /// <summary>
        /// Guarded so the key is set only once per instance: it stays on the table across Clear and
        /// refill. DataRowCollection.Find throws when the table has no primary key.
        /// </summary>
        private void SetPrimaryKey()
        {
            if (myDtblItemUOM.PrimaryKey.Length == 0)
            {
                DataColumn[] pkcols = { myDtblItemUOM.Columns["UOM"] };
                myDtblItemUOM.PrimaryKey = pkcols;
            }
        }

        /// <summary>
        /// Empty in the base class; the SQL subclass fills the working tables for the given item
        /// code.
        /// </summary>
        protected virtual void QueryStockLevel(string itemCode)
        {
        }
        #endregion

    }

    /// <summary>
    /// SQL Server implementation that runs each query on one shared connection into its matching
    /// working table.
    /// </summary>
    internal class StockLevelByUOMSQL : StockLevelByUOM
    {
        protected override void QueryStockLevel(string itemCode)
        {
            //Get Current Stock Level
            string sqlOnhandQty = "SELECT A.UOM, SUM(A.BalQty) AS OnHandQty "
                               + "FROM ItemBalQty A "
                               + "WHERE A.ItemCode = @ItemCode "
                               + "GROUP BY A.UOM ";

            //Get Reorder Level, Normal Level
            string sqlReorderLevel = "SELECT A.UOM, A.Rate, A.NormalLevel, A.ReOLevel, A.ReOQty, A.MinQty, A.MaxQty, B.LeadTime "
                                  + "FROM ItemUOM A "
                                  + "INNER JOIN Item B ON A.ItemCode = B.ItemCode "
                                  + "WHERE A.ItemCode = @ItemCode ";

            //Get qty in CSGNItembalqty
            string sqlCSGNBalQty = "SELECT A.UOM, SUM(A.BalQty) AS CSGNBalQty "
                                + "FROM CSGNItemBalQty A "
                                + "WHERE A.ItemCode = @ItemCode "
                                + "GROUP BY A.UOM ";

            string sqlQtyInSO = "SELECT A.UOM, (SUM(COALESCE(A.SmallestQty, 0)) - SUM(COALESCE(A.TransferedQty, 0)) + SUM(COALESCE(A.FOCQty, 0)) - SUM(COALESCE(A.FOCTransferedQty, 0))) / COALESCE(A.Rate, 1) AS Qty "
                              + "FROM (SELECT B.UOM, B.SmallestQty, B.TransferedQty, B.FOCQty, B.FOCTransferedQty, B.Rate "
                              + "FROM SO A "
                              + "INNER JOIN SODTL B ON A.DocKey = B.DocKey "
                              + "WHERE B.ItemCode = @ItemCode "
                              + "AND (A.Cancelled = 'F' AND A.Transferable = 'T' AND A.ToDocType IS NULL) "
                              + "AND ((B.SmallestQty - B.TransferedQty) > 0  "
                              + "OR (B.FOCQty - COALESCE(B.FOCTransferedQty, 0)) > 0 ) "
                              + ") A "
                              + "GROUP BY A.UOM, A.Rate ";

            // Same outstanding formula as the sales order query. Grouping by UOM and Rate can
            // return more than one row for a UOM; MergeTable then adds each row in turn into that
            // UOM's total.
            string sqlQtyInPO = "SELECT A.UOM, (SUM(COALESCE(A.SmallestQty, 0)) - SUM(COALESCE(A.TransferedQty, 0)) + SUM(COALESCE(A.FOCQty, 0)) - SUM(COALESCE(A.FOCTransferedQty, 0))) / COALESCE(A.Rate, 1) AS Qty "
                             + "FROM (SELECT B.UOM, B.SmallestQty, B.TransferedQty, B.FOCQty, B.FOCTransferedQty, B.Rate "
                             + "FROM PO A "
                             + "INNER JOIN PODTL B ON A.DocKey = B.DocKey "
                             + "WHERE B.ItemCode = @ItemCode "
                             + "AND (A.Cancelled = 'F' AND A.Transferable = 'T' AND A.ToDocType IS NULL) "
                             + "AND ((B.SmallestQty - B.TransferedQty) > 0  "
                             + "OR (B.FOCQty - COALESCE(B.FOCTransferedQty, 0)) > 0 ) "
                             + ") A "
                             + "GROUP BY A.UOM, A.Rate ";

            // ASMOrder outstanding (Qty minus TransferedQty) for this item's uncancelled orders.
            // The ItemUOM join on Item.BaseUOM places the figure on the base UOM row.
            string sqlQtyInAO = "SELECT B.UOM, (SUM(COALESCE(A.Qty, 0)) - SUM(COALESCE(A.TransferedQty, 0))) AS Qty "
                              + "FROM ASMOrder A "
                              + "INNER JOIN Item ON A.ItemCode = Item.ItemCode "
                              + "INNER JOIN ItemUOM B ON A.ItemCode = B.ItemCode AND B.UOM = Item.BaseUOM "
                              + "WHERE A.ItemCode = @ItemCode AND A.Cancelled = 'F' "
                              + "GROUP BY B.UOM, B.Rate ";

            // ASMOrderDtl outstanding for this item's lines with IsBOMItem 'F' on uncancelled
            // orders, also placed on the base UOM. MergeTable subtracts it from the ASMOrder
            // figure.
            string sqlQtyInAODtl = "SELECT B.UOM, (SUM(COALESCE(A.Qty, 0)) - SUM(COALESCE(A.TransferedQty, 0))) AS Qty "
                                 + "FROM ASMOrderDtl A "
                                 + "INNER JOIN Item ON A.ItemCode = Item.ItemCode "
                                 + "INNER JOIN ItemUOM B ON A.ItemCode = B.ItemCode AND B.UOM = Item.BaseUOM "
                                 + "INNER JOIN ASMOrder C ON A.DocKey = C.DocKey "
                                 + "WHERE A.ItemCode = @ItemCode AND C.Cancelled = 'F' AND A.IsBOMItem = 'F' "
                                 + "GROUP BY B.UOM, B.Rate ";

            // POS lines on documents flagged SalesOrder 'T' and not cancelled, counted as Qty
            // minus VoidQty minus DeliveredQty. The inner join to PosTerminal keeps only documents
            // whose terminal exists there.
            string sqlPos = "SELECT B.UOM, SUM(COALESCE(B.Qty, 0)) - SUM(COALESCE(B.VoidQty, 0)) - SUM(COALESCE(B.DeliveredQty, 0)) AS Qty "
                          + "FROM Pos A "
                          + "INNER JOIN PosDtl B ON A.DocKey = B.DocKey "
                          + "INNER JOIN PosTerminal C ON A.TerminalID = C.TerminalID "
                          + "WHERE {0} B.ItemCode = @ItemCode AND A.SalesOrder = 'T' AND A.Cancelled = 'F' "
                          + "GROUP BY B.UOM ";

            SqlConnection connection = new SqlConnection(myDBSetting.ConnectionString);
            SqlCommand cmdReOnhandQty = new SqlCommand(sqlOnhandQty, connection);
            cmdReOnhandQty.Parameters.AddWithValue("@ItemCode", itemCode);

            SqlCommand cmdReorderLevel = new SqlCommand(sqlReorderLevel, connection);
            cmdReorderLevel.Parameters.AddWithValue("@ItemCode", itemCode);

            SqlCommand cmdCSGNBalQty = new SqlCommand(sqlCSGNBalQty, connection);
            cmdCSGNBalQty.Parameters.AddWithValue("@ItemCode", itemCode);

            SqlCommand cmdQtyInSO = new SqlCommand(sqlQtyInSO, connection);
            cmdQtyInSO.Parameters.AddWithValue("@ItemCode", itemCode);


            SqlCommand cmdQtyInPO = new SqlCommand(sqlQtyInPO, connection);
            cmdQtyInPO.Parameters.AddWithValue("@ItemCode", itemCode);

            SqlCommand cmdQtyInAO = new SqlCommand(sqlQtyInAO, connection);
            cmdQtyInAO.Parameters.AddWithValue("@ItemCode", itemCode);

            SqlCommand cmdQtyInAODtl = new SqlCommand(sqlQtyInAODtl, connection);
            cmdQtyInAODtl.Parameters.AddWithValue("@ItemCode", itemCode);

            // When POS tables are absent, the placeholder becomes "1=0 AND", a condition no row
            // meets. The Fill below is skipped in that case as well.
            SqlCommand cmdQtyInPos = new SqlCommand(string.Format(sqlPos, (myIsPosTableInstalled ? "" : "1=0 AND")), connection);
            cmdQtyInPos.Parameters.AddWithValue("@ItemCode", itemCode);

            SqlDataAdapter  adapReOnhandQty = new SqlDataAdapter(cmdReOnhandQty);
            SqlDataAdapter adapReorderLevel = new SqlDataAdapter(cmdReorderLevel);
            SqlDataAdapter adapCSGNBalQty = new SqlDataAdapter(cmdCSGNBalQty);
            SqlDataAdapter adapQtyInSO = new SqlDataAdapter(cmdQtyInSO);
            SqlDataAdapter adapQtyInPO = new SqlDataAdapter(cmdQtyInPO);
            SqlDataAdapter adapQtyInAO = new SqlDataAdapter(cmdQtyInAO);
            SqlDataAdapter adapQtyInAODtl = new SqlDataAdapter(cmdQtyInAODtl);
            SqlDataAdapter adapQtyInPos = new SqlDataAdapter(cmdQtyInPos);

            // These tables are cleared before the try. If a query fails after earlier fills, the
            // tables hold only what was loaded before the failure.
            myDtblItem.Clear();
            myDtblItemUOM.Clear();
            myDtblCSGN.Clear();
            myDtblSO.Clear();
            myDtblPO.Clear();
            myDtblAO.Clear();
            myDtblAODtl.Clear();
            myDtblPos.Clear();

            try
            {
                connection.Open();
                adapReOnhandQty.Fill(myDtblItem);
                adapReorderLevel.Fill(myDtblItemUOM);
                adapCSGNBalQty.Fill(myDtblCSGN);
                adapQtyInSO.Fill(myDtblSO);
                adapQtyInPO.Fill(myDtblPO);
                // The ASMOrder tables load only when the BOM module is on. Otherwise they stay
                // empty and MergeTable's ASMOrder loops do nothing.
                if (ModuleControl.GetOrCreate(myDBSetting).ModuleController.BOM.Enable)
                {
                    adapQtyInAO.Fill(myDtblAO);
                    adapQtyInAODtl.Fill(myDtblAODtl);
                }
                if (myIsPosTableInstalled)
                {
                    adapQtyInPos.Fill(myDtblPos);
                }
            }
            catch (SqlException e)
            {
                // SQL errors go to DataError.HandleSqlException. The finally block still closes
                // and disposes the connection.
                DataError.HandleSqlException(e);
            }
            finally
            {
                connection.Close();
                connection.Dispose();
            }
        }
    }

    #region ReOrder Class
    /// <summary>
    /// Passed to the OnLoadData script method. It holds references to the result table, the item
    /// code and the database settings, exposed through read-only properties.
    /// </summary>
    [Serializable]
    public class StockLevelByUOMEventArgs
    {
        private DataTable myDataTable;
        private string myItemCode;
        private DBSetting myDBSetting;

        internal StockLevelByUOMEventArgs(DataTable dataTable, string itemCode, DBSetting dbSetting)
        {
            this.myDataTable = dataTable;
            this.myItemCode = itemCode;
            this.myDBSetting = dbSetting;
        }

        #region Public Function
        public DBSetting DBSetting
        {
            get { return myDBSetting; }
        }

        public string ItemCode
        {
            get { return myItemCode; }
        }

        public DataTable DataTable
        {
            get { return myDataTable; }
        }
        #endregion
    }
    #endregion ReOrder Class
}
