/*
 * Builds a date-ordered view of one item's stock in one UOM: the on-hand and consignment balances
 * first, then each outstanding sales order, purchase order and assembly order line and, when the
 * POS tables are enabled, each POS sales order line, each row showing the running balance after
 * it. Create picks the SQL Server subclass and fills in the database setting, the POS flag and a
 * script object. DetailStockBalance then runs QueryBackOrder to fill both tables, MergeTable to
 * put the on-hand row first, and CalculateSOPO to accumulate balances. Last, it hands the result
 * table to the script's OnLoadData method.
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
    /// Base class holding the shared merge and running-balance logic; only the query step is left
    /// to a subclass, and instances come from Create.
    /// </summary>
    public class BackOrder : IDisposable
    {
        /// <summary>
        /// Set once in Create; decides whether QueryBackOrder adds the POS sales order union.
        /// </summary>
        protected bool myIsPosTableInstalled;
        protected DBSetting myDBSetting;
        /// <summary>
        /// Holds the single stock balance row for the item and UOM that QueryBackOrder reads;
        /// MergeTable copies it into the on-hand row.
        /// </summary>
        protected DataTable myDtblItem;
        /// <summary>
        /// Holds the document rows plus the prepended on-hand row; this same table is shown through
        /// dtblSOPO and passed to the script.
        /// </summary>
        protected DataTable myDtblSOPO;
        private bool myIsDisposed;
        /// <summary>
        /// Script object created under the name "BackOrder"; DetailStockBalance calls its
        /// OnLoadData method after each calculation.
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

        /// <summary>
        /// Internal, so outside code gets instances only through Create, which sets the fields the
        /// constructor leaves unset.
        /// </summary>
        internal BackOrder()
        {
            this.myDtblItem = new DataTable();
            this.myDtblSOPO = new DataTable();
        }

        /// <summary>
        /// Only DBServerType.SQL leads to an instance here (BackOrderSQL). The database setting and
        /// POS flag must be set before any DetailStockBalance call, because QueryBackOrder reads
        /// both.
        /// </summary>
        public static BackOrder Create(DBSetting dbSetting)
        {
            BackOrder backOrder = null;

            if (dbSetting.ServerType == DBServerType.SQL)
                backOrder = new BackOrderSQL();
            else
                dbSetting.ThrowServerTypeNotSupportedException();

            backOrder.myDBSetting = dbSetting;			
			// The POS check runs once per instance, so a change to the POS setup is seen only by
			// objects created after it.
			backOrder.myIsPosTableInstalled = POSHelper.IsPOSTableInstalledAndEnable(dbSetting);
            backOrder.myScriptObject = ScriptManager.CreateObject(dbSetting, "BackOrder");
            return backOrder;
        }

        #region IDisposable Members

        ~BackOrder()
        {
            this.Dispose(false);
        }

        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// With disposing true it releases and nulls both tables, so dtblItem and dtblSOPO return
        /// null afterwards. The finalizer path passes false and frees nothing.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (myIsDisposed)
                return ;

            if (disposing)
            {
                if (this.myDtblItem != null)
                {
                    this.myDtblItem.Dispose();
                    this.myDtblItem = null;
                }
                if (this.myDtblSOPO != null)
                {
                    this.myDtblSOPO.Dispose();
                    this.myDtblSOPO = null;
                }
            }
        }

        #endregion

        /// <summary>
        /// The order of calls matters. MergeTable needs the columns the query produced, and
        /// CalculateSOPO reads the on-hand row that MergeTable inserts at position 0. That row is
        /// what keeps Rows[0] valid even when the query returns no documents.
        /// </summary>
        public void DetailStockBalance(string itemCode, string UOM)
        {
            this.QueryBackOrder(itemCode, UOM);
            this.MergeTable();
            this.CalculateSOPO();

            // Marks the computed balances as unchanged rows before the script receives the table.
            this.myDtblSOPO.AcceptChanges();
			// The event args keep a reference to myDtblSOPO rather than a copy, so changes made in
			// OnLoadData show through dtblSOPO.
			BackOrderEventArgs args = new BackOrderEventArgs(this.myDtblSOPO, itemCode, this.myDBSetting);
			this.myScriptObject.RunMethod("OnLoadData", new Type[] { args.GetType() }, new object[] { args });
        }

        /// <summary>
        /// Walks the rows in date order and keeps two running totals that start from the on-hand
        /// row. SO and OS quantities are subtracted; PO and AO quantities are added. Example:
        /// BalQty 100 and AfterCSGNBalQty 80, then an SO of 30 gives 70/50, and a later PO of 50
        /// gives 120/100. CSGNBalQty is copied unchanged onto every row.
        /// </summary>
        private void CalculateSOPO()
        {
            // Within one date, Type DESC puts SO before PO, OS and AO, so demand on a day is
            // subtracted before supply that day is added. DocKey DESC breaks ties.
            this.myDtblSOPO.DefaultView.Sort = "DocDate ASC, Type DESC, DocKey DESC";
            // The seeds come from Rows[0], the on-hand row inserted by MergeTable, not from the
            // sorted view.
            decimal balQty = CYDETOR.Data.Convert.ToDecimal(this.myDtblSOPO.Rows[0]["BalQty"]);
            decimal CSGNBalQty = CYDETOR.Data.Convert.ToDecimal(this.myDtblSOPO.Rows[0]["CSGNBalQty"]);
            decimal decAfterCSGNBalQty = CYDETOR.Data.Convert.ToDecimal(this.myDtblSOPO.Rows[0]["AfterCSGNBalQty"]);
            DataView dv = this.myDtblSOPO.DefaultView;
            // Starts at 1 to skip the first view row. The on-hand row has a null DocDate, so it
            // sorts ahead of the dated document rows.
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
                    decimal dec = CYDETOR.Data.Convert.ToDecimal(dv[i]["PosQty"]);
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
        /// Adds the three balance columns on the first call only, because the query does not return
        /// them for document rows. It then builds one "ON HAND QUANTITY" row and inserts it at
        /// index 0.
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

            // An empty item result, such as an unknown item or UOM, leaves CSGNBalQty unset and
            // starts BalQty and AfterCSGNBalQty at 0.
            if (this.myDtblItem.Rows.Count > 0)
            {
                newRow["BalQty"] = this.myDtblItem.Rows[0]["BalQty"];
                newRow["CSGNBalQty"] = this.myDtblItem.Rows[0]["CSGNBalQty"];
                newRow["AfterCSGNBalQty"] = this.myDtblItem.Rows[0]["AfterCSGNBalQty"];
            }
            else
            {
                newRow["BalQty"] = 0;
                newRow["AfterCSGNBalQty"] = 0;
            }

            // A null Type matches none of the branches in CalculateSOPO, so this row's values are
            // never overwritten.
            newRow["Type"] = DBNull.Value;
            newRow.EndEdit();
            this.myDtblSOPO.Rows.InsertAt(newRow, 0);
        }

        private void AddColumn(string columnName, string columnType, bool allowDBNull, DataTable table)
        {
            AddColumn(columnName, columnType, allowDBNull, null, table);
        }

        /// <summary>
        /// Type.GetType resolves the type from its full name string, such as "System.Decimal".
        /// DefaultValue is assigned only when a non-null value is given.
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
        /// Subclasses must clear and fill myDtblItem and myDtblSOPO for the item and UOM. The base
        /// version does nothing.
        /// </summary>
        protected virtual void QueryBackOrder(string itemCode, string uom)
        {
        }
    }

    /// <summary>
    /// SQL Server implementation of the query step, reading the ItemUOM, consignment, SO, PO,
    /// assembly order and optional POS tables.
    /// </summary>
    internal class BackOrderSQL : BackOrder
    {
        protected override void QueryBackOrder(string itemCode, string uom)
        {
            // The LEFT JOIN keeps the item when it has no consignment rows. COALESCE then treats
            // the missing sum as 0, so AfterCSGNBalQty equals BalQty in that case. Grouping by
            // BalQty collapses the consignment rows into one sum.
            string stockBalSql = @"SELECT 'ON HAND QUANTITY' AS CompanyName, A.BalQty, SUM(C.BalQty) AS CSGNBalQty, (COALESCE(A.BalQty, 0) - COALESCE(SUM(C.BalQty), 0)) AS AfterCSGNBalQty FROM ItemUOM A LEFT OUTER JOIN CSGNItemBalQty C ON C.ItemCode = A.ItemCode AND C.UOM = A.UOM WHERE A.ItemCode = @ItemCode AND A.UOM = @UOM GROUP BY A.BalQty ";


            // SO and PO rows count the untransferred quantity plus the untransferred free
            // quantity, divided by Rate to turn smallest units into this UOM. Example: 24 smallest
            // units at Rate 12 gives 2. AO rows add the open assembly order quantity and subtract
            // the open non-BOM component quantities. The {0} placeholder takes the POS union.
            string weekSql = "SELECT A.DocKey, A.DocNo, A.DebtorCode AS AccNo, A.DebtorName AS CompanyName, A.DocDate, B.DeliveryDate, B.EstimatedDeliveryDate, 'SO' AS Type, B.Rate, B.YourPONo, (COALESCE(B.SmallestQty, 0) - COALESCE(B.TransferedQty, 0) + COALESCE(B.FOCQty, 0) - COALESCE(FOCTransferedQty, 0)) / COALESCE(B.Rate, 1) AS SOQty, NULL AS POQty, NULL AS AOQty, NULL AS PosQty FROM SO A INNER JOIN SODTL B ON A.DocKey = B.DocKey WHERE B.ItemCode = @ItemCode AND B.UOM = @UOM AND (A.Cancelled = 'F' AND A.Transferable = 'T' AND A.ToDocType IS NULL) AND ((B.SmallestQty - B.TransferedQty) > 0  OR (B.FOCQty - COALESCE(B.FOCTransferedQty, 0)) > 0 ) UNION ALL SELECT A.DocKey, A.DocNo, A.CreditorCode AS AccNo, A.CreditorName AS CompanyName, A.DocDate, B.DeliveryDate, B.EstimatedDeliveryDate, 'PO' AS Type, B.Rate, NULL AS YourPONo, NULL AS SOQty, (COALESCE(B.SmallestQty, 0) - COALESCE(B.TransferedQty, 0) + COALESCE(B.FOCQty, 0) - COALESCE(FOCTransferedQty, 0)) / COALESCE(B.Rate, 1) AS POQty, NULL AS AOQty, NULL AS PosQty FROM PO A INNER JOIN PODTL B ON A.DocKey = B.DocKey WHERE B.ItemCode = @ItemCode AND B.UOM = @UOM AND (A.Cancelled = 'F' AND A.Transferable = 'T' AND A.ToDocType IS NULL) AND ((B.SmallestQty - B.TransferedQty) > 0  OR (B.FOCQty - COALESCE(B.FOCTransferedQty, 0)) > 0 ) UNION ALL SELECT A.DocKey, A.DocNo, '' AS AccNo, '' AS CompanyName, A.DocDate, '' AS DeliveryDate, '' AS EstimatedDeliveryDate, 'AO' AS Type, B.Rate, NULL AS YourPONo, NULL AS SOQty, NULL AS POQty, (COALESCE(A.Qty, 0) - COALESCE(A.TransferedQty, 0)) AS AOQty, NULL AS PosQty FROM ASMOrder A INNER JOIN Item ON A.ItemCode = Item.ItemCode INNER JOIN ItemUOM B ON A.ItemCode = B.ItemCode AND B.UOM = Item.BaseUOM WHERE B.ItemCode = @ItemCode AND B.UOM = @UOM AND A.Cancelled = 'F' AND (COALESCE(A.Qty, 0) - COALESCE(A.TransferedQty, 0)) > 0 UNION ALL SELECT C.DocKey, C.DocNo, '' AS AccNo, '' AS CompanyName, C.DocDate, '' AS DeliveryDate, '' AS EstimatedDeliveryDate, 'AO' AS Type, B.Rate, NULL AS YourPONo, NULL AS SOQty, NULL AS POQty, -(COALESCE(A.Qty, 0) - COALESCE(A.TransferedQty, 0)) AS AOQty, NULL AS PosQty FROM ASMOrderDtl A INNER JOIN Item ON A.ItemCode = Item.ItemCode INNER JOIN ItemUOM B ON A.ItemCode = B.ItemCode AND B.UOM = Item.BaseUOM INNER JOIN ASMOrder C ON A.DocKey = C.DocKey WHERE B.ItemCode = @ItemCode AND B.UOM = @UOM AND C.Cancelled = 'F' AND A.IsBOMItem = 'F' AND (COALESCE(A.Qty, 0) - COALESCE(A.TransferedQty, 0)) > 0 {0} ORDER BY A.DocDate ASC, Type DESC ";
            string posSql = "";

            // POS rows use CreatedTime as their DocDate and count the quantity less voided
            // quantity. They are included only when the POS tables are installed and enabled.
            if (this.myIsPosTableInstalled)
                posSql = "UNION ALL SELECT A.DocKey, A.DocNo, A.DebtorCode AS AccNo, C.CompanyName, A.CreatedTime AS DocDate, NULL AS DeliveryDate, NULL AS EstimatedDeliveryDate, 'OS' AS Type, D.Rate, NULL AS YourPONO, NULL AS SOQty, NULL AS POQty, NULL AS AOQty, COALESCE(B.Qty, 0) - COALESCE(B.VoidQty, 0) AS PosQty FROM Pos A INNER JOIN PosDtl B ON A.DocKey = B.DocKey LEFT OUTER JOIN Debtor C ON A.DebtorCode = C.AccNo INNER JOIN ItemUOM D ON B.ItemCode = D.ItemCode AND B.UOM = D.UOM WHERE B.ItemCode = @ItemCode AND B.UOM = @UOM AND A.SalesOrder = 'T' AND A.Cancelled = 'F' AND (COALESCE(B.Qty, 0) - COALESCE(B.VoidQty, 0)) > 0 ";
            // When POS is off, posSql is empty and the placeholder adds nothing before ORDER BY.
            weekSql = string.Format(weekSql, posSql);


            SqlConnection conn = new SqlConnection(this.myDBSetting.ConnectionString);
            SqlCommand stockBalCmd = new SqlCommand(stockBalSql, conn);
            stockBalCmd.Parameters.AddWithValue("@ItemCode", itemCode);
            stockBalCmd.Parameters.AddWithValue("@UOM", uom);

            SqlCommand weekCmd = new SqlCommand(weekSql, conn);
            weekCmd.Parameters.AddWithValue("@ItemCode", itemCode);
            weekCmd.Parameters.AddWithValue("@UOM", uom);

            SqlDataAdapter ad1 = new SqlDataAdapter(stockBalCmd);
            SqlDataAdapter ad2 = new SqlDataAdapter(weekCmd);
            // Fill appends rows, so both tables are cleared first to drop the previous item's
            // results.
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
                // A SqlException is passed to DataError.HandleSqlException, and the finally block
                // still releases the adapters, commands and connection.
                DataError.HandleSqlException(ex);
                
            }
            finally
            {
                ad2.Dispose();
                ad1.Dispose();
                stockBalCmd.Dispose();
                weekCmd.Dispose();
                conn.Close() ;
                conn.Dispose() ;
            }
            
        }
    }

    /// <summary>
    /// Carries the result table, item code and database setting to the script's OnLoadData method.
    /// </summary>
    [Serializable]
    public class BackOrderEventArgs
    {
        private DataTable myDataTable;
        private string myItemCode;
        private DBSetting myDBSetting;

        internal BackOrderEventArgs(DataTable dataTable, string itemCode, DBSetting dbSetting)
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
