/*
 * Loads back-order data for one item in one UOM from SQL Server. It returns a single on-hand row
 * with consignment and after-consignment quantities, and a union of remaining sales, purchase,
 * assembly and optional POS sales-order rows. Both queries filter on @UOM, and sales and purchase
 * quantities are divided by Rate, so the figures stay in the requested UOM. BackOrderEventArgs
 * carries the resulting table, item code and database setting.
 */
using System;
using CYDETOR.Data;
using CYDETOR.TelroNex.Scripting;

namespace CYDETOR.TelroNex.Stock.StockLevel
{
    /// <summary>
    /// Fills the inherited myDtblItem and myDtblSOPO; myIsPosTableInstalled decides whether POS
    /// rows are included.
    /// </summary>
    class BackOrderSQL : BackOrder
    {
        protected override void QueryBackOrder(string itemCode, string uom)
        {
            // The LEFT JOIN keeps the item row when no consignment rows exist; SUM is then NULL
            // and COALESCE counts it as 0. Example: BalQty 20 with consignment rows 3 and 2 gives
            // CSGNBalQty 5 and AfterCSGNBalQty 15; with none, CSGNBalQty is NULL and
            // AfterCSGNBalQty 20. GROUP BY A.BalQty collapses the joined consignment rows into one
            // result row.
            string sqlCmd_GetItemBalQty =
@"SELECT 
    'ON HAND QUANTITY' AS CompanyName, 
    A.BalQty, 
    SUM(C.BalQty) AS CSGNBalQty, 
    (COALESCE(A.BalQty, 0) - COALESCE(SUM(C.BalQty), 0)) AS AfterCSGNBalQty 
FROM ItemUOM A 
LEFT OUTER JOIN CSGNItemBalQty C ON C.ItemCode = A.ItemCode AND C.UOM = A.UOM 
WHERE A.ItemCode = @ItemCode AND A.UOM = @UOM 
GROUP BY A.BalQty 
";

            // The remaining quantity is SmallestQty minus transferred, plus free-of-charge minus
            // its transferred, divided by Rate to give the requested UOM; a NULL Rate divides by
            // 1. The assembly branches join ItemUOM on the item's base UOM, so AO rows appear only
            // when @UOM is the base UOM, and ASMOrderDtl lines enter as negative quantities.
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
    (COALESCE(B.SmallestQty, 0) - COALESCE(B.TransferedQty, 0) + COALESCE(B.FOCQty, 0) - COALESCE(FOCTransferedQty, 0)) / COALESCE(B.Rate, 1) AS SOQty,
    NULL AS POQty,
    NULL AS AOQty 
    , NULL AS PosQty
FROM SO A
INNER JOIN SODTL B ON A.DocKey = B.DocKey
WHERE B.ItemCode = @ItemCode AND B.UOM = @UOM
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
    NULL AS YourPONO,
    NULL AS SOQty,
    (COALESCE(B.SmallestQty, 0) - COALESCE(B.TransferedQty, 0) + COALESCE(B.FOCQty, 0) - COALESCE(FOCTransferedQty, 0)) / COALESCE(B.Rate, 1) AS POQty,
    NULL AS AOQty 
    , NULL AS PosQty
FROM PO A
INNER JOIN PODTL B ON A.DocKey = B.DocKey
WHERE B.ItemCode = @ItemCode AND B.UOM = @UOM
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
    NULL AS YourPONO,
    NULL AS SOQty,
    NULL AS POQty,
    (COALESCE(A.Qty, 0) - COALESCE(A.TransferedQty, 0)) AS AOQty
    , NULL AS PosQty
FROM ASMOrder A
INNER JOIN Item ON A.ItemCode = Item.ItemCode
INNER JOIN ItemUOM B ON A.ItemCode = B.ItemCode AND B.UOM = Item.BaseUOM
WHERE B.ItemCode = @ItemCode AND B.UOM = @UOM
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
    NULL AS YourPONO,
    NULL AS SOQty,
    NULL AS POQty,
    - (COALESCE(A.Qty, 0) - COALESCE(A.TransferedQty, 0)) AS AOQty
    , NULL AS PosQty
FROM ASMOrderDtl A
INNER JOIN Item ON A.ItemCode = Item.ItemCode
INNER JOIN ItemUOM B ON A.ItemCode = B.ItemCode AND B.UOM = Item.BaseUOM
INNER JOIN ASMOrder C ON A.DocKey = C.DocKey
WHERE B.ItemCode = @ItemCode AND B.UOM = @UOM AND C.Cancelled = 'F' 
	AND A.IsBOMItem = 'F'
    AND (COALESCE(A.Qty, 0) - COALESCE(A.TransferedQty, 0)) > 0

{0}

ORDER BY A.DocDate ASC, Type DESC
";
			// Empty when POS tables are absent, which makes the {0} slot vanish; the POS branch
			// must match the other branches' 14 columns in order.
			string sqlCmd_GetPOSSales = "";
			if (myIsPosTableInstalled)
			{
                // PosQty here is Qty minus VoidQty in the line's own UOM, with no rate conversion,
                // and rows are limited to @UOM.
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
    NULL AS SOQty,
    NULL AS POQty,
    NULL AS AOQty,
    COALESCE(B.Qty, 0) - COALESCE(B.VoidQty, 0) AS PosQty
FROM Pos A
INNER JOIN PosDtl B ON A.DocKey = B.DocKey
LEFT OUTER JOIN Debtor C ON A.DebtorCode = C.AccNo
INNER JOIN ItemUOM D ON B.ItemCode = D.ItemCode AND B.UOM = D.UOM 
WHERE B.ItemCode = @ItemCode AND B.UOM = @UOM
    AND A.SalesOrder = 'T' 
    AND A.Cancelled = 'F'  
    AND (COALESCE(B.Qty, 0) - COALESCE(B.VoidQty, 0)) > 0
";
			}

			string sqlCmd_SOPO = string.Format(sqlCmd_GetSOPO, sqlCmd_GetPOSSales);

			System.Data.SqlClient.SqlConnection sqlConn = new System.Data.SqlClient.SqlConnection(this.myDBSetting.ConnectionString);
			System.Data.SqlClient.SqlCommand sqlCmd = new System.Data.SqlClient.SqlCommand(sqlCmd_GetItemBalQty, sqlConn);
            sqlCmd.Parameters.AddWithValue("@ItemCode", itemCode);
            sqlCmd.Parameters.AddWithValue("@UOM", uom);

            System.Data.SqlClient.SqlCommand sqlCmd2 = new System.Data.SqlClient.SqlCommand(sqlCmd_SOPO, sqlConn);
            sqlCmd2.Parameters.AddWithValue("@ItemCode", itemCode);
            sqlCmd2.Parameters.AddWithValue("@UOM", uom);

			System.Data.SqlClient.SqlDataAdapter sqlDA = new System.Data.SqlClient.SqlDataAdapter(sqlCmd);
			System.Data.SqlClient.SqlDataAdapter sqlDA2 = new System.Data.SqlClient.SqlDataAdapter(sqlCmd2);

            // Clear drops rows from any earlier call but keeps the columns.
            myDtblItem.Clear();
            myDtblSOPO.Clear();
			try
			{
				sqlConn.Open();

				sqlDA.Fill(myDtblItem);
				sqlDA2.Fill(myDtblSOPO);
			}
			catch (System.Data.SqlClient.SqlException ex)
			{
				// A SqlException is routed to DataError.HandleSqlException; other exceptions
				// propagate after the cleanup below.
				DataError.HandleSqlException(ex);
			}
			finally
			{
				// The adapters, the commands and the connection are all disposed here, on success
				// or failure.
				sqlDA2.Dispose();
				sqlDA.Dispose();
				sqlCmd.Dispose();
                sqlCmd2.Dispose();
				sqlConn.Close();
				sqlConn.Dispose();
			}
        }
    }

    /// <summary>
    /// Carries the back-order table, item code and database setting as read-only values; the table
    /// is held by reference, not copied.
    /// </summary>
    [Serializable]
    public class BackOrderEventArgs
    {
        private System.Data.DataTable myDataTable;
        private string myItemCode;
        private CYDETOR.Data.DBSetting myDBSetting;

        internal BackOrderEventArgs(System.Data.DataTable dataTable, string itemCode, CYDETOR.Data.DBSetting dbSetting)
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
