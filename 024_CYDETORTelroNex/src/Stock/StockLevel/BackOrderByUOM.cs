/*
 * Builds the same date-ordered running stock balance as the single-UOM version, but across every
 * UOM of an item, in smallest units. On-hand and consignment balances are multiplied by each UOM's
 * Rate and summed. Document quantities come from the query already scaled: smallest quantities for
 * SO and PO, Qty times Rate for POS, and base-UOM quantities for assembly orders. Create picks the
 * SQL Server subclass and sets the database, POS flag and script object. DetailStockBalance then
 * queries, prepends the on-hand row, accumulates balances and passes the table to the script's
 * OnLoadData method.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using CYDETOR.TelroNex.Scripting;
using CYDETOR.Localization;
using CYDETOR.Data;
using CYDETOR.TelroNex.Controls;
using CYDETOR.Data;

namespace CYDETOR.TelroNex.Stock.StockLevel
{
    /// <summary>
    /// Unlike BackOrder, this class holds its tables without IDisposable, so they are released only
    /// with the object.
    /// </summary>
    public class BackOrderByUOM
    {
        protected bool myIsPosTableInstalled;
        protected DBSetting myDBSetting;
        /// <summary>
        /// Gets one row per UOM of the item, each with BalQty, Rate and CSGNBalQty; MergeTable
        /// converts and totals them.
        /// </summary>
        protected DataTable myDtblItem;
        protected DataTable myDtblSOPO;
        /// <summary>
        /// Created under the script name "BackOrderByUOM" and called after each calculation.
        /// </summary>
        protected ScriptObject myScriptObject;

        public bool IsPosTableInstalled
        {
            get { return this.myIsPosTableInstalled; }
        }

        public DataTable dtblItem
        {
            get { return this.myDtblItem; }
        }

        public DataTable dtblSOPO
        {
            get { return this.myDtblSOPO; }
        }

        protected BackOrderByUOM()
        {
            this.myDtblItem = new DataTable();
            this.myDtblSOPO = new DataTable();
        }

        /// <summary>
        /// Only a SQL server type produces an instance here (BackOrderByUomSql). The setting and
        /// POS flag must be set before QueryBackOrder runs.
        /// </summary>
        public static BackOrderByUOM Create(DBSetting dbSetting)
        {
            BackOrderByUOM backOrderByUOM = null;
			
			if (dbSetting.ServerType == DBServerType.SQL)
				backOrderByUOM = new BackOrderByUomSql();
			else
				dbSetting.ThrowServerTypeNotSupportedException();

			backOrderByUOM.myDBSetting = dbSetting ;
			backOrderByUOM.myIsPosTableInstalled = POSHelper.IsPOSTableInstalledAndEnable(dbSetting);
            backOrderByUOM.myScriptObject = ScriptManager.CreateObject(dbSetting, "BackOrderByUOM");
            return backOrderByUOM;
        }

        /// <summary>
        /// Takes only the item code because every UOM is included. The query must run first, and
        /// MergeTable must run before CalculateSOPO, which reads the on-hand row at Rows[0].
        /// </summary>
        public void DetailStockBalance(string itemCode)
        {
            this.QueryBackOrder(itemCode);
            this.MergeTable();
            this.CalculateSOPO();

            // The computed balances are committed so the script receives a table with no pending
            // changes. The event args keep a reference to the same table.
            this.myDtblSOPO.AcceptChanges();
            BackOrderByUOMEventArgs args = new BackOrderByUOMEventArgs(this.myDtblSOPO, itemCode, this.myDBSetting);
            this.myScriptObject.RunMethod("OnLoadData", new Type[] { args.GetType() }, new object[] { args });
        }

        /// <summary>
        /// Subtracts SO and OS quantities and adds PO and AO quantities, starting from the totals
        /// in the on-hand row. All values are in smallest units, because the query already scaled
        /// the document quantities. DocKey ascending breaks ties within one date and type.
        /// </summary>
        private void CalculateSOPO()
        {
            this.myDtblSOPO.DefaultView.Sort = "DocDate ASC, Type DESC, DocKey";
            decimal balQty = CYDETOR.Data.Convert.ToDecimal(this.myDtblSOPO.Rows[0]["BalQty"]);
            decimal CSGNBalQty = CYDETOR.Data.Convert.ToDecimal(this.myDtblSOPO.Rows[0]["CSGNBalQty"]);
            decimal decAfterCSGNBalQty = CYDETOR.Data.Convert.ToDecimal(this.myDtblSOPO.Rows[0]["AfterCSGNBalQty"]);
            DataView dv = this.myDtblSOPO.DefaultView;
            // Index 0 of the view is skipped: the on-hand row has a null DocDate and sorts first.
            for (int i = 1; i < dv.Count; i++)
            {
                dv[i].BeginEdit();
                if (dv[i]["Type"].ToString() == "SO")
                {
                    decimal dec = CYDETOR.Data.Convert.ToDecimal(dv[i]["SOQty"]);
                    balQty -= dec;
                    decAfterCSGNBalQty -= dec;
                    dv[i]["BalQty"] = balQty;
                    dv[i]["CSGNBalQty"] = CSGNBalQty;
                    dv[i]["AfterCSGNBalQty"] = decAfterCSGNBalQty;
                }
                else if (dv[i]["Type"].ToString() == "PO")
                {
                    decimal dec = CYDETOR.Data.Convert.ToDecimal(dv[i]["POQty"]);
                    balQty += dec;
                    decAfterCSGNBalQty += dec;
                    dv[i]["BalQty"] = balQty;
                    dv[i]["CSGNBalQty"] = CSGNBalQty;
                    dv[i]["AfterCSGNBalQty"] = decAfterCSGNBalQty;
                }
                else if (dv[i]["Type"].ToString() == "AO")
                {
                    decimal dec = CYDETOR.Data.Convert.ToDecimal(dv[i]["AOQty"]);
                    balQty += dec;
                    decAfterCSGNBalQty += dec;
                    dv[i]["BalQty"] = balQty;
                    dv[i]["CSGNBalQty"] = CSGNBalQty;
                    dv[i]["AfterCSGNBalQty"] = decAfterCSGNBalQty;
                }
                else if (dv[i]["Type"].ToString() == "OS")
                {
                    // Reads the POS column, which the query fills with Qty less VoidQty, times
                    // Rate.
                    decimal dec = CYDETOR.Data.Convert.ToDecimal(dv[i]["POSQty"]);
                    balQty -= dec;
                    decAfterCSGNBalQty -= dec; ;
                    dv[i]["BalQty"] = balQty;
                    dv[i]["CSGNBalQty"] = CSGNBalQty;
                    dv[i]["AfterCSGNBalQty"] = decAfterCSGNBalQty;
                }
                dv[i].EndEdit();
            }
        }

        /// <summary>
        /// Adds the balance columns on the first call only, then inserts one on-hand row at
        /// position 0 holding the converted totals.
        /// </summary>
        private void MergeTable()
        {
            if (!this.myDtblSOPO.Columns.Contains("CSGNBalQty"))
            {
                this.AddColumn("CSGNBalQty", "System.Decimal", true, this.myDtblSOPO);
                this.AddColumn("AfterCSGNBalQty", "System.Decimal", true, this.myDtblSOPO);
                this.AddColumn("BalQty", "System.Decimal", true, this.myDtblSOPO);
            }

            DataRow newRow = this.myDtblSOPO.NewRow();
            newRow.BeginEdit();
            newRow["CompanyName"] = "ON HAND QUANTITY";

            if (this.myDtblItem.Rows.Count > 0)
            {
                decimal decTotalBalQty, decTotalCSGNBalQty;
                decTotalBalQty = decTotalCSGNBalQty = 0m;
                // Each UOM's balance is multiplied by its Rate before summing. Example: 2 cartons
                // at Rate 12 and 5 units at Rate 1 give BalQty 29. Consignment is converted the
                // same way, and AfterCSGNBalQty is the difference of the two totals.
                foreach (DataRow row in this.myDtblItem.Rows)
                {
                    decTotalBalQty += (CYDETOR.Data.Convert.ToDecimal(row["BalQty"]) * CYDETOR.Data.Convert.ToDecimal(row["Rate"]));
                    decTotalCSGNBalQty += (CYDETOR.Data.Convert.ToDecimal(row["CSGNBalQty"]) * CYDETOR.Data.Convert.ToDecimal(row["Rate"]));
                }
                newRow["BalQty"] = decTotalBalQty;
                newRow["CSGNBalQty"] = decTotalCSGNBalQty;
                newRow["AfterCSGNBalQty"] = (decTotalBalQty - decTotalCSGNBalQty);
            }
            else
            {
                newRow["BalQty"] = 0;
                newRow["AfterCSGNBalQty"] = 0;
            }

            newRow["Type"] = DBNull.Value;
            newRow.EndEdit();
            this.myDtblSOPO.Rows.InsertAt(newRow, 0);
        }

        private void AddColumn(string columnName, string columnType, bool allowDBNull, DataTable table)
        {
            AddColumn(columnName, columnType, allowDBNull, null, table);
        }

        /// <summary>
        /// Creates the column from a full type name string. DefaultValue is assigned only when one
        /// is given.
        /// </summary>
        private void AddColumn(string columnName, string columnType, bool allowDBNull, object defaultValue, DataTable table)
        {
            DataColumn newColumn = new DataColumn();
            newColumn.DataType = Type.GetType(columnType);
            newColumn.AllowDBNull = allowDBNull;

            if (defaultValue != null)
                newColumn.DefaultValue = defaultValue;

            newColumn.Caption = columnName;
            newColumn.ColumnName = columnName;
            table.Columns.Add(newColumn);
        }

        /// <summary>
        /// Subclasses must clear and fill both tables for the item code. The base version leaves
        /// them untouched.
        /// </summary>
        protected virtual void QueryBackOrder(string itemCode)
        {
        }
    }

    internal class BackOrderByUomSql : BackOrderByUOM
    {
        protected override void QueryBackOrder(string itemCode)
        {
            // Returns one row per ItemUOM entry. The correlated subquery sums consignment balances
            // for that UOM and gives null when there are none.
            string stockBalSql = @"SELECT A.BalQty AS BalQty, A.Rate, (SELECT SUM(A2.BalQty) FROM CSGNItemBalQty A2 WHERE A2.ItemCode = A.ItemCode AND A2.UOM = A.UOM )AS CSGNBalQty FROM ItemUOM A WHERE A.ItemCode = @ItemCode";

            // Each quantity appears twice. Original* columns are in the line's own UOM, divided by
            // Rate for SO and PO. The plain columns are in smallest units and are the ones
            // CalculateSOPO uses. There is no UOM filter, so lines in every UOM of the item are
            // included. {0} takes the POS union.
            string weekSql = "SELECT A.DocKey, A.DocNo, A.DebtorCode AS AccNo, A.DebtorName AS CompanyName, A.DocDate, B.DeliveryDate, B.EstimatedDeliveryDate, 'SO' AS Type, B.Rate, B.YourPONo, (COALESCE(B.SmallestQty, 0) - COALESCE(B.TransferedQty, 0) + COALESCE(B.FOCQty, 0) - COALESCE(FOCTransferedQty, 0)) / COALESCE(B.Rate, 1) AS OriginalSOQty, (COALESCE(B.SmallestQty, 0) - COALESCE(B.TransferedQty, 0) + COALESCE(B.FOCQty, 0) - COALESCE(FOCTransferedQty, 0)) AS SOQty, NULL AS OriginalPOQty, NULL AS POQty, NULL AS OriginalAOQty, NULL AS AOQty, NULL AS OriginalPosQty, NULL AS PosQty FROM SO A INNER JOIN SODTL B ON A.DocKey = B.DocKey WHERE B.ItemCode = @ItemCode AND (A.Cancelled = 'F' AND A.Transferable = 'T' AND A.ToDocType IS NULL) AND ((B.SmallestQty - B.TransferedQty) > 0  OR (B.FOCQty - COALESCE(B.FOCTransferedQty, 0)) > 0 ) UNION ALL SELECT A.DocKey, A.DocNo, A.CreditorCode AS AccNo, A.CreditorName AS CompanyName, A.DocDate, B.DeliveryDate, B.EstimatedDeliveryDate, 'PO' AS Type, B.Rate, NULL AS YourPONo, NULL AS OriginalSOQty, NULL AS SOQty, (COALESCE(B.SmallestQty, 0) - COALESCE(B.TransferedQty, 0) + COALESCE(B.FOCQty, 0) - COALESCE(FOCTransferedQty, 0)) / COALESCE(B.Rate, 1) AS OriginalPOQty, (COALESCE(B.SmallestQty, 0) - COALESCE(B.TransferedQty, 0) + COALESCE(B.FOCQty, 0) - COALESCE(FOCTransferedQty, 0)) AS POQty, NULL AS OriginalAOQty, NULL AS AOQty, NULL AS OriginalPosQty, NULL AS PosQty FROM PO A INNER JOIN PODTL B ON A.DocKey = B.DocKey WHERE B.ItemCode = @ItemCode AND (A.Cancelled = 'F' AND A.Transferable = 'T' AND A.ToDocType IS NULL) AND ((B.SmallestQty - B.TransferedQty) > 0  OR (B.FOCQty - COALESCE(B.FOCTransferedQty, 0)) > 0 ) UNION ALL SELECT A.DocKey, A.DocNo, '' AS AccNo, '' AS CompanyName, A.DocDate, '' AS DeliveryDate, '' AS EstimatedDeliveryDate, 'AO' AS Type, B.Rate, NULL AS YourPONo, NULL AS OriginalSOQty, NULL AS SOQty, NULL AS OriginalPOQty, NULL AS POQty, (COALESCE(A.Qty, 0) - COALESCE(A.TransferedQty, 0)) AS OriginalAOQty, (COALESCE(A.Qty, 0) - COALESCE(A.TransferedQty, 0)) AS AOQty, NULL AS OriginalPosQty, NULL AS PosQty FROM ASMOrder A INNER JOIN Item ON A.ItemCode = Item.ItemCode INNER JOIN ItemUOM B ON A.ItemCode = B.ItemCode AND B.UOM = Item.BaseUOM WHERE B.ItemCode = @ItemCode AND A.Cancelled = 'F' AND (COALESCE(A.Qty, 0) - COALESCE(A.TransferedQty, 0)) > 0 UNION ALL SELECT C.DocKey, C.DocNo, '' AS AccNo, '' AS CompanyName, C.DocDate, '' AS DeliveryDate, '' AS EstimatedDeliveryDate, 'AO' AS Type, B.Rate, NULL AS YourPONo, NULL AS OriginalSOQty, NULL AS SOQty, NULL AS OriginalPOQty, NULL AS POQty, -(COALESCE(A.Qty, 0) - COALESCE(A.TransferedQty, 0)) AS OriginalAOQty, -(COALESCE(A.Qty, 0) - COALESCE(A.TransferedQty, 0)) AS AOQty, NULL AS OriginalPosQty, NULL AS PosQty FROM ASMOrderDtl A INNER JOIN Item ON A.ItemCode = Item.ItemCode INNER JOIN ItemUOM B ON A.ItemCode = B.ItemCode AND B.UOM = Item.BaseUOM INNER JOIN ASMOrder C ON A.DocKey = C.DocKey WHERE B.ItemCode = @ItemCode AND C.Cancelled = 'F' AND A.IsBOMItem = 'F' AND (COALESCE(A.Qty, 0) - COALESCE(A.TransferedQty, 0)) > 0 {0} ORDER BY A.DocDate ASC, Type DESC ";
            string posSql = "";

            // The POS branch scales the quantity less voided quantity by the ItemUOM Rate into
            // PosQty, and keeps the unscaled value in OriginalPosQty.
            if (this.myIsPosTableInstalled)
                posSql = "UNION ALL SELECT A.DocKey, A.DocNo, A.DebtorCode AS AccNo, C.CompanyName, A.CreatedTime AS DocDate, NULL AS DeliveryDate, NULL AS EstimatedDeliveryDate, 'OS' AS Type, D.Rate, NULL AS YourPONO, NULL AS OriginalSOQty, NULL AS SOQty, NULL AS OriginalPOQty, NULL AS POQty, NULL AS OriginalAOQty, NULL AS AOQty, COALESCE(B.Qty, 0) - COALESCE(B.VoidQty, 0) AS OriginalPosQty, ((COALESCE(B.Qty, 0) - COALESCE(B.VoidQty, 0)) * D.Rate) AS PosQty FROM Pos A INNER JOIN PosDtl B ON A.DocKey = B.DocKey LEFT OUTER JOIN Debtor C ON A.DebtorCode = C.AccNo INNER JOIN ItemUOM D ON B.ItemCode = D.ItemCode AND B.UOM = D.UOM WHERE B.ItemCode = @ItemCode AND A.SalesOrder = 'T' AND A.Cancelled = 'F' AND (COALESCE(B.Qty, 0) - COALESCE(B.VoidQty, 0)) > 0 ";

            // When POS is disabled, the empty posSql leaves the union ending at the assembly order
            // branches.
            weekSql = string.Format(weekSql, posSql);


            SqlConnection conn = new SqlConnection(this.myDBSetting.ConnectionString);
            SqlCommand stockBalCmd = new SqlCommand(stockBalSql, conn);
            stockBalCmd.Parameters.AddWithValue("@ItemCode", itemCode);

            SqlCommand weekCmd = new SqlCommand(weekSql, conn);
            weekCmd.Parameters.AddWithValue("@ItemCode", itemCode);

            SqlDataAdapter ad1 = new SqlDataAdapter(stockBalCmd);
            SqlDataAdapter ad2 = new SqlDataAdapter(weekCmd);
            // Both tables are cleared because Fill appends, and the previous item's rows would
            // otherwise remain.
            this.myDtblItem.Clear();
            this.myDtblSOPO.Clear();
            try
            {
                conn.Open();
                ad1.Fill(this.myDtblItem);
                ad2.Fill(this.myDtblSOPO);
            }
            catch (SqlException ex)
            {
                // Errors are handed to DataError.HandleSqlException, and the connection is closed
                // and disposed in finally.
                DataError.HandleSqlException(ex);
            }
            finally
            {
                conn.Close();
                conn.Dispose();
            }
        }
    }

    /// <summary>
    /// Passes the result table, item code and database setting to the BackOrderByUOM script's
    /// OnLoadData method.
    /// </summary>
    [Serializable]
    public class BackOrderByUOMEventArgs
    {
        private DataTable myDataTable;
        private string myItemCode;
        private DBSetting myDBSetting;

        internal BackOrderByUOMEventArgs(DataTable dataTable, string itemCode, DBSetting dbSetting)
        {
            myDataTable = dataTable;
            myItemCode = itemCode;
            myDBSetting = dbSetting;
        }

        public DBSetting DBSetting
        {
            get { return this.myDBSetting; }
        }

        public string ItemCode
        {
            get { return this.myItemCode; }
        }

        public DataTable DataTable
        {
            get { return this.myDataTable; }
        }
    }
}
