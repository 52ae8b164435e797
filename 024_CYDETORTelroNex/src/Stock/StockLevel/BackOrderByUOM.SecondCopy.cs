/*
 * Builds a back-order ledger for one item in smallest units. One query loads each UOM's on-hand
 * and consignment quantity. A second query loads remaining sales-order, purchase-order and
 * assembly-order quantities, plus POS sales-order rows when enabled, into a single table.
 * DetailStockBalance runs fixed steps: QueryBackOrder fills myDtblItem and myDtblSOPO, MergeTable
 * adds the balance columns and prepends an on-hand row summed across UOMs, and CalculateSOPO walks
 * the rows by date carrying a running balance. The finished table then goes to the script object's
 * OnLoadData method. Instances come from Create, which sets the database setting, POS flag and
 * script object the later steps read.
 */
using System;
using CYDETOR.Data;
using System.Data.SqlClient;
using System.Data;
using CYDETOR.TelroNex.Scripting;

namespace CYDETOR.TelroNex.Stock.StockLevel
{
    /// <summary>
    /// Base class holding the two result tables; a database-specific subclass supplies
    /// QueryBackOrder, whose base body leaves both tables untouched.
    /// </summary>
    public class BackOrderByUOM
    {
        /// <summary>
        /// Set by Create; when true the SQL subclass appends POS sales-order rows, typed "OS", to
        /// the document query.
        /// </summary>
        protected bool myIsPosTableInstalled;

        protected CYDETOR.Data.DBSetting myDBSetting;

        /// <summary>
        /// One row per UOM of the item with BalQty, Rate and CSGNBalQty, which MergeTable reads to
        /// build the on-hand total.
        /// </summary>
        protected System.Data.DataTable myDtblItem;

        /// <summary>
        /// Document rows plus, after MergeTable, the on-hand row at index 0; the same instance is
        /// exposed through dtblSOPO and passed to the script hook, so changes made there are
        /// visible to callers.
        /// </summary>
        protected System.Data.DataTable myDtblSOPO;

        protected CYDETOR.TelroNex.Scripting.ScriptObject myScriptObject;

        public bool IsPosTableInstalled
        {
            get
            {
                return myIsPosTableInstalled;
            }
        }

        public System.Data.DataTable dtblItem
        {
            get
            {
                return myDtblItem;
            }
        }

        public System.Data.DataTable dtblSOPO
        {
            get
            {
                return myDtblSOPO;
            }
        }

        /// <summary>
        /// Protected so instances are built through Create; both tables start empty and are reused
        /// across calls, keeping their columns after Clear.
        /// </summary>
        protected BackOrderByUOM()
        {
            myDtblItem = new DataTable();
            myDtblSOPO = new DataTable();
        }

        /// <summary>
        /// Only the SQL server type gets a concrete object. The fields are assigned after
        /// construction, and DetailStockBalance depends on all three: QueryBackOrder reads the
        /// connection string and the POS flag, and the hook runs on the script object.
        /// </summary>
        public static BackOrderByUOM Create(CYDETOR.Data.DBSetting dbSetting)
        {
            BackOrderByUOM obj = null;
            if (dbSetting.ServerType == DBServerType.SQL)
            {
                obj = new BackOrderByUomSql();
            }
            else
            {
                dbSetting.ThrowServerTypeNotSupportedException();
            }

            obj.myDBSetting = dbSetting;
            obj.myIsPosTableInstalled = POSHelper.IsPOSTableInstalledAndEnable(dbSetting);
            obj.myScriptObject = CYDETOR.TelroNex.Scripting.ScriptManager.CreateObject(dbSetting, "BackOrderByUOM");

            return obj;
        }

        /// <summary>
        /// Order matters: MergeTable needs the filled tables and adds the balance columns
        /// CalculateSOPO writes into, and CalculateSOPO starts from the on-hand row that MergeTable
        /// puts first.
        /// </summary>
        public void DetailStockBalance(string itemCode)
        {
            QueryBackOrder(itemCode);
            MergeTable();
            CalculateSOPO();
            // Marks the inserted row and every balance edit as unchanged, so the table handed to
            // the script and to callers carries no pending changes.
            myDtblSOPO.AcceptChanges();

            BackOrderByUOMEventArgs args = new BackOrderByUOMEventArgs(myDtblSOPO, itemCode, this.myDBSetting);
            // The script receives the same table instance, so edits it makes show up in dtblSOPO.
            this.myScriptObject.RunMethod("OnLoadData", new Type[] { args.GetType() }, new object[] { args });
        }

        /// <summary>
        /// Running balance: starting from the on-hand row, each SO or OS row subtracts its quantity
        /// and each PO or AO row adds it. CSGNBalQty is copied forward unchanged, so
        /// AfterCSGNBalQty stays BalQty minus the consignment figure. Example: on hand 29,
        /// consignment 4, after 25; an SO of 10 gives 19/4/15, then a PO of 6 gives 25/4/21.
        /// </summary>
        private void CalculateSOPO()
        {
            // Sort by DocDate ascending for SO and PO
            myDtblSOPO.DefaultView.Sort = "DocDate ASC, Type DESC, DocKey";

            // The on-hand row has a null DocDate, and DataView sorts DBNull ahead of other values
            // in ascending order, so it is view index 0 as well as Rows[0] and the loop starts at
            // 1. Within one date, Type DESC orders SO, PO, OS, then AO, and DocKey breaks the
            // remaining ties.
            decimal curBalQty = CYDETOR.Data.Convert.ToDecimal(myDtblSOPO.Rows[0]["BalQty"]);
            decimal curCSGNBalQty = CYDETOR.Data.Convert.ToDecimal(myDtblSOPO.Rows[0]["CSGNBalQty"]);
            decimal curAfterCSGNBalQty = CYDETOR.Data.Convert.ToDecimal(myDtblSOPO.Rows[0]["AfterCSGNBalQty"]);

            DataView dv = myDtblSOPO.DefaultView;

            for (int i = 1; i < dv.Count; i++)
            {
                dv[i].BeginEdit();

                // A row whose Type matches none of the four codes keeps its values and does not
                // move the running totals.
                if (dv[i]["Type"].ToString() == "SO")
                {
                    decimal SOQty = CYDETOR.Data.Convert.ToDecimal(dv[i]["SOQty"]);
                    curBalQty -= SOQty;
                    curAfterCSGNBalQty -= SOQty;

                    dv[i]["BalQty"] = curBalQty;
                    dv[i]["CSGNBalQty"] = curCSGNBalQty;
                    dv[i]["AfterCSGNBalQty"] = curAfterCSGNBalQty;
                }
                else if (dv[i]["Type"].ToString() == "PO")
                {
                    decimal POQty = CYDETOR.Data.Convert.ToDecimal(dv[i]["POQty"]);
                    curBalQty += POQty;
                    curAfterCSGNBalQty += POQty;

                    dv[i]["BalQty"] = curBalQty;
                    dv[i]["CSGNBalQty"] = curCSGNBalQty;
                    dv[i]["AfterCSGNBalQty"] = curAfterCSGNBalQty;
                }
                else if (dv[i]["Type"].ToString() == "AO")
                {
                    decimal AOQty = CYDETOR.Data.Convert.ToDecimal(dv[i]["AOQty"]);
                    curBalQty += AOQty;
                    curAfterCSGNBalQty += AOQty;

                    dv[i]["BalQty"] = curBalQty;
                    dv[i]["CSGNBalQty"] = curCSGNBalQty;
                    dv[i]["AfterCSGNBalQty"] = curAfterCSGNBalQty;
                }
                else if (dv[i]["Type"].ToString() == "OS")
                {
                    // The query names this column PosQty; the lookup still finds it because
                    // DataTable column names fall back to a case-insensitive match. In this class
                    // PosQty is Qty minus VoidQty multiplied by the UOM rate.
                    decimal POSQty = CYDETOR.Data.Convert.ToDecimal(dv[i]["POSQty"]);
                    curBalQty -= POSQty;
                    curAfterCSGNBalQty -= POSQty;

                    dv[i]["BalQty"] = curBalQty;
                    dv[i]["CSGNBalQty"] = curCSGNBalQty;
                    dv[i]["AfterCSGNBalQty"] = curAfterCSGNBalQty;
                }

                dv[i].EndEdit();
            }
        }

        /// <summary>
        /// Converts every UOM's stock to smallest units and sums it. Rows (BalQty 5, Rate 1) and
        /// (BalQty 2, Rate 12) give 5 + 24 = 29; CSGNBalQty is summed the same way, and
        /// AfterCSGNBalQty is BalQty minus CSGNBalQty.
        /// </summary>
        private void MergeTable()
        {
            // The query results lack the balance columns, so they are added on the first call;
            // Clear keeps columns, and this check stops a second Add of the same names on later
            // calls.
            if (!myDtblSOPO.Columns.Contains("CSGNBalQty"))
            {
                AddColumn("CSGNBalQty", "System.Decimal", true, myDtblSOPO);
                AddColumn("AfterCSGNBalQty", "System.Decimal", true, myDtblSOPO);
                AddColumn("BalQty", "System.Decimal", true, myDtblSOPO);
            }

            System.Data.DataRow dr = myDtblSOPO.NewRow();
            dr.BeginEdit();

            dr["CompanyName"] = "ON HAND QUANTITY";

            if (myDtblItem.Rows.Count > 0)
            {
                decimal BalQtyValue = 0;
                decimal CSGNBalQtyValue = 0;

                foreach (DataRow dtr in myDtblItem.Rows)
                {
                    BalQtyValue += CYDETOR.Data.Convert.ToDecimal(dtr["BalQty"]) * CYDETOR.Data.Convert.ToDecimal(dtr["Rate"]);
                    CSGNBalQtyValue += CYDETOR.Data.Convert.ToDecimal(dtr["CSGNBalQty"]) * CYDETOR.Data.Convert.ToDecimal(dtr["Rate"]);  
                }

                dr["BalQty"] = BalQtyValue;
                dr["CSGNBalQty"] = CSGNBalQtyValue;
                dr["AfterCSGNBalQty"] = BalQtyValue - CSGNBalQtyValue;
            }
            else
            {
                // With no ItemUOM rows the balances start at zero and CSGNBalQty stays DBNull.
                dr["BalQty"] = 0;
                dr["AfterCSGNBalQty"] = 0;
            }

            // Insert ON HAND QUANTITY row at the top
            dr["Type"] = System.DBNull.Value;

            dr.EndEdit();
            // Position 0 of Rows is what CalculateSOPO reads as the starting balance.
            myDtblSOPO.Rows.InsertAt(dr, 0);
        }

        private void AddColumn(string columnName, string columnType, bool allowDBNull, DataTable table)
        {
            AddColumn(columnName, columnType, allowDBNull, null, table);
        }

        /// <summary>
        /// The type is resolved by name through Type.GetType, so columnType must be a name it can
        /// find, such as "System.Decimal"; a null defaultValue leaves the column's default as it
        /// is.
        /// </summary>
        private void AddColumn(string columnName, string columnType, bool allowDBNull, object defaultValue, DataTable table)
        {
            DataColumn myDataColumn = new DataColumn();
            myDataColumn.DataType = System.Type.GetType(columnType);
            myDataColumn.AllowDBNull = allowDBNull;
            if (defaultValue != null)
            {
                myDataColumn.DefaultValue = defaultValue;
            }
            myDataColumn.Caption = columnName;
            myDataColumn.ColumnName = columnName;
            table.Columns.Add(myDataColumn);
        }

        protected virtual void QueryBackOrder(string itemCode)
        {
        }
    }

    /// <summary>
    /// SQL Server implementation; ItemUOM is not filtered by UOM, so every UOM of the item
    /// contributes to the on-hand total.
    /// </summary>
    class BackOrderByUomSql : BackOrderByUOM
    {
        protected override void QueryBackOrder(string itemCode)
        {
			// The scalar subquery sums the consignment balance for the same ItemCode and UOM and
			// yields NULL when no consignment rows exist.
			string sqlCmd_GetBalQty =
@"SELECT 
	A.BalQty AS BalQty, 
    A.Rate,
    (
        SELECT SUM(A2.BalQty) 
            FROM CSGNItemBalQty A2 
        WHERE A2.ItemCode = A.ItemCode 
			AND A2.UOM = A.UOM 
    )AS CSGNBalQty 
FROM ItemUOM A 
WHERE A.ItemCode = @ItemCode";

            // Four branches share one 18-column layout. SO and PO rows carry the remaining
            // quantity (SmallestQty minus transferred, plus free-of-charge minus its transferred),
            // with an Original figure divided by Rate. ASMOrder headers add the remaining assembly
            // quantity, and non-BOM ASMOrderDtl lines subtract it as a negative AOQty. The {0}
            // slot takes the POS branch, which must keep the same columns in the same order.
            string sqlCmd_GetSOPO =
@"SELECT
    A.DocKey,
    A.DocNo,
    A.DebtorCode AS AccNo,
    A.DebtorName AS CompanyName,
    A.DocDate,
    B.DeliveryDate,
    B.EstimatedDeliveryDate,
    'SO' AS Type,
    B.Rate,
    B.YourPONo,
    (COALESCE(B.SmallestQty, 0) - COALESCE(B.TransferedQty, 0) + COALESCE(B.FOCQty, 0) - COALESCE(FOCTransferedQty, 0)) / COALESCE(B.Rate, 1) AS OriginalSOQty,
    (COALESCE(B.SmallestQty, 0) - COALESCE(B.TransferedQty, 0) + COALESCE(B.FOCQty, 0) - COALESCE(FOCTransferedQty, 0)) AS SOQty,
    NULL AS OriginalPOQty,
    NULL AS POQty,
    NULL AS OriginalAOQty,
    NULL AS AOQty,
    NULL AS OriginalPosQty,
    NULL AS PosQty
FROM SO A
INNER JOIN SODTL B ON A.DocKey = B.DocKey
WHERE B.ItemCode = @ItemCode
    AND (A.Cancelled = 'F' AND A.Transferable = 'T' AND A.ToDocType IS NULL) 
    AND ((B.SmallestQty - B.TransferedQty) > 0 
        OR (B.FOCQty - COALESCE(B.FOCTransferedQty, 0)) > 0 
        )
UNION ALL
SELECT
    A.DocKey,
    A.DocNo,
    A.CreditorCode AS AccNo,
    A.CreditorName AS CompanyName,
    A.DocDate,
    B.DeliveryDate,
    B.EstimatedDeliveryDate,
    'PO' AS Type,
    B.Rate,
    NULL AS YourPONo,
    NULL AS OriginalSOQty,
    NULL AS SOQty,
    (COALESCE(B.SmallestQty, 0) - COALESCE(B.TransferedQty, 0) + COALESCE(B.FOCQty, 0) - COALESCE(FOCTransferedQty, 0)) / COALESCE(B.Rate, 1) AS OriginalPOQty,
    (COALESCE(B.SmallestQty, 0) - COALESCE(B.TransferedQty, 0) + COALESCE(B.FOCQty, 0) - COALESCE(FOCTransferedQty, 0)) AS POQty,
    NULL AS OriginalAOQty,
    NULL AS AOQty,
    NULL AS OriginalPosQty,
    NULL AS PosQty
FROM PO A
INNER JOIN PODTL B ON A.DocKey = B.DocKey
WHERE B.ItemCode = @ItemCode
    AND (A.Cancelled = 'F' AND A.Transferable = 'T' AND A.ToDocType IS NULL) 
    AND ((B.SmallestQty - B.TransferedQty) > 0 
        OR (B.FOCQty - COALESCE(B.FOCTransferedQty, 0)) > 0 
        )
UNION ALL
SELECT
    A.DocKey,
    A.DocNo,
    '' AS AccNo,
    '' AS CompanyName,
    A.DocDate,
    '' AS DeliveryDate,
    '' AS EstimatedDeliveryDate,
    'AO' AS Type,
    B.Rate,
    NULL AS YourPONo,
    NULL AS OriginalSOQty,
    NULL AS SOQty,
    NULL AS OriginalPOQty,
    NULL AS POQty,
    (COALESCE(A.Qty, 0) - COALESCE(A.TransferedQty, 0)) AS OriginalAOQty,
    (COALESCE(A.Qty, 0) - COALESCE(A.TransferedQty, 0)) AS AOQty,
    NULL AS OriginalPosQty,
    NULL AS PosQty
FROM ASMOrder A
INNER JOIN Item ON A.ItemCode = Item.ItemCode
INNER JOIN ItemUOM B ON A.ItemCode = B.ItemCode AND B.UOM = Item.BaseUOM
WHERE B.ItemCode = @ItemCode
    AND A.Cancelled = 'F' 
    AND (COALESCE(A.Qty, 0) - COALESCE(A.TransferedQty, 0)) > 0
UNION ALL
SELECT
    C.DocKey,
    C.DocNo,
    '' AS AccNo,
    '' AS CompanyName,
    C.DocDate,
    '' AS DeliveryDate,
    '' AS EstimatedDeliveryDate,
    'AO' AS Type,
    B.Rate,
    NULL AS YourPONo,
    NULL AS OriginalSOQty,
    NULL AS SOQty,
    NULL AS OriginalPOQty,
    NULL AS POQty,
    - (COALESCE(A.Qty, 0) - COALESCE(A.TransferedQty, 0)) AS OriginalAOQty,
    - (COALESCE(A.Qty, 0) - COALESCE(A.TransferedQty, 0)) AS AOQty,
    NULL AS OriginalPosQty,
    NULL AS PosQty
FROM ASMOrderDtl A
INNER JOIN Item ON A.ItemCode = Item.ItemCode
INNER JOIN ItemUOM B ON A.ItemCode = B.ItemCode AND B.UOM = Item.BaseUOM
INNER JOIN ASMOrder C ON A.DocKey = C.DocKey
WHERE B.ItemCode = @ItemCode AND C.Cancelled = 'F' 
	AND A.IsBOMItem = 'F'
    AND (COALESCE(A.Qty, 0) - COALESCE(A.TransferedQty, 0)) > 0

{0}

ORDER BY A.DocDate ASC, Type DESC
";
			// Stays empty when POS tables are not installed, so string.Format removes the
			// placeholder and the union ends at the assembly branch.
			string sqlCmd_GetPOSSales = "";
			if (myIsPosTableInstalled)
			{
				// OS rows use the POS creation time as DocDate and convert the remaining quantity
				// (Qty minus VoidQty) to smallest units by multiplying by the UOM rate.
				sqlCmd_GetPOSSales =
	@"UNION ALL
SELECT
    A.DocKey,
    A.DocNo,
    A.DebtorCode AS AccNo,
    C.CompanyName,
    A.CreatedTime AS DocDate,
    NULL AS DeliveryDate,
    NULL AS EstimatedDeliveryDate,
    'OS' AS Type,
    D.Rate,
    NULL AS YourPONO,
    NULL AS OriginalSOQty,
    NULL AS SOQty,
    NULL AS OriginalPOQty,
    NULL AS POQty,
    NULL AS OriginalAOQty,
    NULL AS AOQty,
    COALESCE(B.Qty, 0) - COALESCE(B.VoidQty, 0) AS OriginalPosQty,
    ((COALESCE(B.Qty, 0) - COALESCE(B.VoidQty, 0)) * D.Rate) AS PosQty
FROM Pos A
INNER JOIN PosDtl B ON A.DocKey = B.DocKey
LEFT OUTER JOIN Debtor C ON A.DebtorCode = C.AccNo
INNER JOIN ItemUOM D ON B.ItemCode = D.ItemCode AND B.UOM = D.UOM 
WHERE B.ItemCode = @ItemCode
    AND A.SalesOrder = 'T' 
    AND A.Cancelled = 'F'  
    AND (COALESCE(B.Qty, 0) - COALESCE(B.VoidQty, 0)) > 0
";
			}

			// string.Format fills {0}; any literal brace added to the SQL text would have to be
			// doubled.
			string sqlCmd_SOPO = string.Format(sqlCmd_GetSOPO, sqlCmd_GetPOSSales);

			System.Data.SqlClient.SqlConnection sqlConn = new System.Data.SqlClient.SqlConnection(this.myDBSetting.ConnectionString);
			System.Data.SqlClient.SqlCommand sqlCmd = new System.Data.SqlClient.SqlCommand(sqlCmd_GetBalQty, sqlConn);
            sqlCmd.Parameters.AddWithValue("@ItemCode", itemCode);

            System.Data.SqlClient.SqlCommand sqlCmd2 = new System.Data.SqlClient.SqlCommand(sqlCmd_SOPO, sqlConn);
            sqlCmd2.Parameters.AddWithValue("@ItemCode", itemCode);

			System.Data.SqlClient.SqlDataAdapter sqlDA = new System.Data.SqlClient.SqlDataAdapter(sqlCmd);
			System.Data.SqlClient.SqlDataAdapter sqlDA2 = new System.Data.SqlClient.SqlDataAdapter(sqlCmd2);

            // Clearing before the fill stops rows from an earlier call from mixing with this
            // item's rows, while the columns stay.
            myDtblItem.Clear();
            myDtblSOPO.Clear();
			try
			{
				sqlConn.Open();

				sqlDA.Fill(myDtblItem);
				// Both fills run on the connection opened here; the finally block closes and
				// disposes it whether or not a fill throws.
				sqlDA2.Fill(myDtblSOPO);
			}
			catch (System.Data.SqlClient.SqlException ex)
			{
				// A SqlException goes to DataError.HandleSqlException; other exception types pass
				// to the caller after the finally block runs.
				DataError.HandleSqlException(ex);
			}
			finally
			{
				sqlConn.Close();
				sqlConn.Dispose();
			}
        }
    }

    /// <summary>
    /// Arguments for the OnLoadData script hook: the back-order table, held by reference rather
    /// than copied, plus the item code and database setting, with read-only accessors.
    /// </summary>
    [Serializable]
    public class BackOrderByUOMEventArgs
    {
        private System.Data.DataTable myDataTable;
        private string myItemCode;
        private CYDETOR.Data.DBSetting myDBSetting;

        internal BackOrderByUOMEventArgs(System.Data.DataTable dataTable, string itemCode, CYDETOR.Data.DBSetting dbSetting)
        {
            myDataTable = dataTable;
            myItemCode = itemCode;
            myDBSetting = dbSetting;
        }

        public CYDETOR.Data.DBSetting DBSetting
        {
            get
            {
                return myDBSetting;
            }
        }

        public string ItemCode
        {
            get
            {
                return myItemCode;
            }
        }

        public System.Data.DataTable DataTable
        {
            get
            {
                return myDataTable;
            }
        }

    }

}
