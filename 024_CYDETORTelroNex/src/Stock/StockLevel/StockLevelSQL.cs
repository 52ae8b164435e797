/*
 * Loads stock-level figures for one item code and UOM into inherited tables: on-hand balance,
 * consignment balance, and outstanding sales-order, purchase-order, assembly-order and POS
 * quantities, as rows per location. QueryStockLevel reads current balances. QueryStockLevelByDate
 * rebuilds on-hand and consignment from dated detail rows and keeps only documents dated on or
 * before a given date. Both methods follow one sequence: optionally restrict the per-location
 * queries to the logged-in user's location, build parameterised commands on one SqlConnection,
 * clear the seven tables, open the connection and fill them, then read the item's max, normal,
 * reorder and min levels into inherited fields. SQL errors go to DataError.HandleSqlException, and
 * the connection is closed and disposed on every path.
 */
namespace CYDETOR.TelroNex.Stock.StockLevel
{
    using System;
    using System.Data;
    using CYDETOR.Data;
    using CYDETOR.TelroNex;
    using CYDETOR.TelroNex.RegistryID.SystemOptionPolicy;
    using CYDETOR.TelroNex.LicenseControl;
    using System.Data.SqlClient;

    /// <summary>
    /// Overrides the two query hooks of StockLevel. It keeps no state of its own and writes only
    /// into the tables and level fields it inherits.
    /// </summary>
    internal class StockLevelSQL : StockLevel {
        /// <summary>
        /// Current-balance variant: on-hand and consignment come from the balance tables, and
        /// outstanding documents are counted regardless of their date.
        /// </summary>
        protected override void QueryStockLevel(string itemCode, string UOM) {
            string locationWhere = "";
            string locationQuery = "";

            // Filtering needs both the user's SYS_BHV_FILTER_BY_LOCATION right and the registry
            // option. Otherwise both strings stay empty and every query spans all locations.
            // locationQuery is a template: string.Format(locationQuery, "Location", "A") gives
            // "AND A.Location = @Location ", while formatting the empty string gives an empty
            // string, so the same concatenations work either way.
            if ((myUserAuthentication.AccessRight.IsAccessible("SYS_BHV_FILTER_BY_LOCATION")) && (DBRegistry.Create(myDBSetting).GetBoolean(new EnableFilterByCurrentUserLocationAccessRight()))) {
                locationWhere = myDBSetting.ExecuteScalar("SELECT Location FROM Users WHERE UserID = ?", myUserAuthentication.LoginUserID).ToString();
                locationQuery = "AND {1}.{0} = @Location ";
            }

            #region Query String    
            // Returns one row per matching ItemBalQty row, with no grouping, each carrying the
            // UOM's conversion Rate from ItemUOM.
            string sqlOnHand = "SELECT A.Location, A.BalQty AS OnHandQty, B.Rate FROM ItemBalQty A INNER JOIN ItemUOM B " +
                                    "ON A.ItemCode = B.ItemCode AND A.UOM = B.UOM " +
                                    "WHERE A.ItemCode = @ItemCode AND A.UOM = @UOM " + string.Format(locationQuery, "Location", "A");

            // Consignment balance summed to one row per location.
            string sqlCSGN = "SELECT A.Location, SUM(A.BalQty) AS CSGNBalQty " +
                                    "FROM CSGNItemBalQty A WHERE A.ItemCode = @ItemCode AND A.UOM = @UOM " + string.Format(locationQuery, "Location", "A") +
                                    "GROUP BY A.Location ";

            string sqlSO = "SELECT A.Location, (SUM(COALESCE(A.SmallestQty, 0)) - SUM(COALESCE(A.TransferedQty, 0)) + SUM(COALESCE(A.FOCQty, 0)) - SUM(COALESCE(A.FOCTransferedQty, 0))) / COALESCE(A.Rate, 1) AS Qty " +
                                    "FROM (SELECT B.Location, B.SmallestQty, B.TransferedQty, B.FOCQty, B.FOCTransferedQty, B.Rate FROM SO A " +
                                    "INNER JOIN SODTL B ON A.DocKey = B.DocKey WHERE B.ItemCode = @ItemCode AND B.UOM = @UOM " +
                                    "AND (A.Cancelled = 'F' AND A.Transferable = 'T' AND A.ToDocType IS NULL) " +
                                    "AND ((B.SmallestQty - B.TransferedQty) > 0  OR (B.FOCQty - COALESCE(B.FOCTransferedQty, 0)) > 0 ) " + string.Format(locationQuery, "Location", "B") + ") A GROUP BY A.Location, A.Rate ";

            // Same formula and header and line filters as the sales-order query, applied to PO and
            // PODTL.
            string sqlPO = "SELECT A.Location, (SUM(COALESCE(A.SmallestQty, 0)) - SUM(COALESCE(A.TransferedQty, 0)) + SUM(COALESCE(A.FOCQty, 0)) - SUM(COALESCE(A.FOCTransferedQty, 0))) / COALESCE(A.Rate, 1) AS Qty " +
                                    "FROM (SELECT B.Location, B.SmallestQty, B.TransferedQty, B.FOCQty, B.FOCTransferedQty, B.Rate FROM PO A " +
                                    "INNER JOIN PODTL B ON A.DocKey = B.DocKey WHERE B.ItemCode = @ItemCode AND B.UOM = @UOM " +
                                    "AND (A.Cancelled = 'F' AND A.Transferable = 'T' AND A.ToDocType IS NULL) " +
                                    "AND ((B.SmallestQty - B.TransferedQty) > 0  OR (B.FOCQty - COALESCE(B.FOCTransferedQty, 0)) > 0 ) " + string.Format(locationQuery, "Location", "B") + ") A GROUP BY A.Location, A.Rate ";

            // The joins require B.UOM to be both @UOM and the item's BaseUOM, so assembly-order
            // rows come back only when the requested UOM is the item's base UOM. Quantity is
            // ordered minus transferred per location, with no rate division.
            string sqlAO = "SELECT A.Location, (SUM(COALESCE(A.Qty, 0)) - SUM(COALESCE(A.TransferedQty, 0))) AS Qty FROM ASMOrder A " +
                                "INNER JOIN Item ON A.ItemCode = Item.ItemCode " +
                                "INNER JOIN ItemUOM B ON A.ItemCode = B.ItemCode AND B.UOM = Item.BaseUOM " +
                                "WHERE A.ItemCode = @ItemCode AND B.UOM = @UOM AND A.Cancelled = 'F' " + string.Format(locationQuery, "Location", "A") + "GROUP BY A.Location ";

            // Detail lines of assembly orders, skipping lines flagged IsBOMItem. Cancellation is
            // read from the ASMOrder header C, and the same base-UOM restriction as the header
            // query applies.
            string sqlAODtl = "SELECT A.Location, (SUM(COALESCE(A.Qty, 0)) - SUM(COALESCE(A.TransferedQty, 0))) AS Qty FROM ASMOrderDtl A " +
                                "INNER JOIN Item ON A.ItemCode = Item.ItemCode " +
                                "INNER JOIN ItemUOM B ON A.ItemCode = B.ItemCode AND B.UOM = Item.BaseUOM " +
                                "INNER JOIN ASMOrder C ON A.DocKey = C.DocKey " +
                                "WHERE A.ItemCode = @ItemCode AND B.UOM = @UOM AND C.Cancelled = 'F' AND A.IsBOMItem='F' " + string.Format(locationQuery, "Location", "A") + "GROUP BY A.Location ";

            // POS location is the terminal's Outlet, which is why the location filter is formatted
            // with "Outlet" and alias "C". Only sales-order POS documents that are not cancelled
            // count, as quantity minus voided minus delivered.
            string sqlPos = "SELECT C.Outlet AS Location, SUM(COALESCE(B.Qty, 0)) - SUM(COALESCE(B.VoidQty, 0)) - SUM(COALESCE(B.DeliveredQty, 0)) AS Qty FROM Pos A " +
                                "INNER JOIN PosDtl B ON A.DocKey = B.DocKey INNER JOIN PosTerminal C ON A.TerminalID = C.TerminalID " +
                                "WHERE B.ItemCode = @ItemCode AND B.UOM = @UOM AND A.SalesOrder = 'T' AND A.Cancelled = 'F' " + string.Format(locationQuery, "Outlet", "C") + "GROUP BY C.Outlet ";

            #endregion

            // All eight commands share this one connection. @Location is added only when the
            // filter text was put into the query, so parameters and placeholders always match.
            SqlConnection sqlConnection = new SqlConnection(myDBSetting.ConnectionString);
            SqlCommand sqlCommandOnHand = new SqlCommand(sqlOnHand, sqlConnection);
            sqlCommandOnHand.Parameters.AddWithValue("@ItemCode", itemCode);
            sqlCommandOnHand.Parameters.AddWithValue("@UOM", UOM);
            if (locationQuery.Length > 0) sqlCommandOnHand.Parameters.AddWithValue("@Location", locationWhere);

            SqlCommand sqlCommandCSGN = new SqlCommand(sqlCSGN, sqlConnection);
            sqlCommandCSGN.Parameters.AddWithValue("@ItemCode", itemCode);
            sqlCommandCSGN.Parameters.AddWithValue("@UOM", UOM);
            if (locationQuery.Length > 0) sqlCommandCSGN.Parameters.AddWithValue("@Location", locationWhere);

            SqlCommand sqlCommandSO = new SqlCommand(sqlSO, sqlConnection);
            sqlCommandSO.Parameters.AddWithValue("@ItemCode", itemCode);
            sqlCommandSO.Parameters.AddWithValue("@UOM", UOM);
            if (locationQuery.Length > 0) sqlCommandSO.Parameters.AddWithValue("@Location", locationWhere);

            SqlCommand sqlCommandPO = new SqlCommand(sqlPO, sqlConnection);
            sqlCommandPO.Parameters.AddWithValue("@ItemCode", itemCode);
            sqlCommandPO.Parameters.AddWithValue("@UOM", UOM);
            if (locationQuery.Length > 0) sqlCommandPO.Parameters.AddWithValue("@Location", locationWhere);

            SqlCommand sqlCommandAO = new SqlCommand(sqlAO, sqlConnection);
            sqlCommandAO.Parameters.AddWithValue("@ItemCode", itemCode);
            sqlCommandAO.Parameters.AddWithValue("@UOM", UOM);
            if (locationQuery.Length > 0) sqlCommandAO.Parameters.AddWithValue("@Location", locationWhere);

            SqlCommand sqlCommandAODtl = new SqlCommand(sqlAODtl, sqlConnection);
            sqlCommandAODtl.Parameters.AddWithValue("@ItemCode", itemCode);
            sqlCommandAODtl.Parameters.AddWithValue("@UOM", UOM);
            if (locationQuery.Length > 0) sqlCommandAODtl.Parameters.AddWithValue("@Location", locationWhere);

            SqlCommand sqlCommandPos = new SqlCommand(string.Format(sqlPos, myIsPosTableInstalled? "" : "1=0 AND"), sqlConnection);
            sqlCommandPos.Parameters.AddWithValue("@ItemCode", itemCode);
            sqlCommandPos.Parameters.AddWithValue("@UOM", UOM);
            if (locationQuery.Length > 0) sqlCommandPos.Parameters.AddWithValue("@Location", locationWhere);

            SqlDataAdapter sqldataAdapterOnHand = new SqlDataAdapter(sqlCommandOnHand);
            SqlDataAdapter sqldataAdapterCSGN = new SqlDataAdapter(sqlCommandCSGN);
            SqlDataAdapter sqldataAdapterSO = new SqlDataAdapter(sqlCommandSO);
            SqlDataAdapter sqldataAdapterPO = new SqlDataAdapter(sqlCommandPO);
            SqlDataAdapter sqldataAdapterAO = new SqlDataAdapter(sqlCommandAO);
            SqlDataAdapter sqldataAdapterAODtl = new SqlDataAdapter(sqlCommandAODtl);
            SqlDataAdapter sqldataAdapterPos = new SqlDataAdapter(sqlCommandPos);

            // Fill adds rows to whatever a table already holds, so each table is emptied first.
            // Without this, repeated calls would mix rows from earlier items. Tables skipped below
            // stay empty.
            myDtblItem.Clear();
            myDtblCSGN.Clear();
            myDtblSO.Clear();
            myDtblPO.Clear();
            myDtblAO.Clear();
            myDtblAODtl.Clear();
            myDtblPos.Clear();

            // The level query has no location filter; it reads the single ItemUOM row for this
            // item and UOM.
            SqlCommand cmdItemUOM = new SqlCommand("SELECT MaxQty, NormalLevel, ReOLevel, MinQty FROM ItemUOM WHERE ItemCode = @ItemCode AND UOM = @UOM", sqlConnection);
            cmdItemUOM.Parameters.AddWithValue("@ItemCode", itemCode);
            cmdItemUOM.Parameters.AddWithValue("@UOM", UOM);
            SqlDataReader sqlQueryResult = null;
            try {
                // The connection is opened once before the fills. A SqlDataAdapter leaves an
                // already-open connection open, so every Fill reuses it instead of opening and
                // closing its own.
                sqlConnection.Open();

                sqldataAdapterOnHand.Fill(myDtblItem);
                sqldataAdapterCSGN.Fill(myDtblCSGN);
                sqldataAdapterSO.Fill(myDtblSO);
                sqldataAdapterPO.Fill(myDtblPO);
                // Assembly-order tables are filled only when the BOM module is enabled; otherwise
                // they keep zero rows after the Clear above.
                if (ModuleControl.GetOrCreate(myDBSetting).ModuleController.BOM.Enable) {
                    sqldataAdapterAO.Fill(myDtblAO);
                    sqldataAdapterAODtl.Fill(myDtblAODtl);
                }

                // POS outstanding quantities are loaded only when the POS tables are installed;
                // otherwise myDtblPos stays empty.
                if (myIsPosTableInstalled) {
                    sqldataAdapterPos.Fill(myDtblPos);
                }

                // CommandBehavior.CloseConnection makes closing the reader also close the
                // connection. The finally block closes and disposes the connection regardless of
                // what happens.
                sqlQueryResult = cmdItemUOM.ExecuteReader(CommandBehavior.CloseConnection);
                // Only the first row is read. If ItemUOM has no row, maxQty, normalLevel, reOLevel
                // and minQty keep whatever values they held before this call. A NULL column
                // becomes 0.
                if (sqlQueryResult.HasRows) {
                    sqlQueryResult.Read();
                    if (!(sqlQueryResult.IsDBNull(0))) maxQty = sqlQueryResult.GetDecimal(0);
                    else maxQty = 0;
                    if (!(sqlQueryResult.IsDBNull(1))) normalLevel = sqlQueryResult.GetDecimal(1);
                    else normalLevel = 0;
                    if (!(sqlQueryResult.IsDBNull(2))) reOLevel = sqlQueryResult.GetDecimal(2);
                    else reOLevel = 0;
                    if (!(sqlQueryResult.IsDBNull(3))) minQty = sqlQueryResult.GetDecimal(3);
                    else minQty = 0;
                }
            } catch (SqlException sqlException) {
                // Only SqlException is caught here. Any other exception propagates after the
                // finally block has closed the connection, and tables filled before a failure keep
                // their rows.
                DataError.HandleSqlException(sqlException);
                sqlQueryResult = null;
            } finally {
                sqlConnection.Close();
                sqlConnection.Dispose();
            }
        }

        protected override void QueryStockLevelByDate(string itemCode, string UOM, DateTime docDate) {
            string locationWhere = "";
            string locationQuery = "";

            if ((myUserAuthentication.AccessRight.IsAccessible("SYS_BHV_FILTER_BY_LOCATION")) && (DBRegistry.Create(myDBSetting).GetBoolean(new EnableFilterByCurrentUserLocationAccessRight()))) {
                locationWhere = myDBSetting.ExecuteScalar("SELECT Location FROM Users WHERE UserID = ?", myUserAuthentication.LoginUserID).ToString();
                locationQuery = "AND {1}.{0} = @Location ";
            }

            #region Query String    
            // On-hand is rebuilt by summing StockDtl quantities per location and rate up to
            // docDate. Example: rows of 10, 4 and NULL dated on or before docDate give OnHandQty
            // 14, and a row dated later is ignored.
            string sqlOnHand = "SELECT A.Location, sum(IsNull(A.Qty, 0)) AS OnHandQty, B.Rate FROM StockDtl A INNER JOIN ItemUOM B " +
                                    "ON A.ItemCode = B.ItemCode AND A.UOM = B.UOM " +
                                    "WHERE A.ItemCode = @ItemCode AND A.UOM = @UOM " + string.Format(locationQuery, "Location", "A") + " AND A.DocDate <= @DocDate Group By A.Location, B.Rate";

            // Sums dated CSGN detail and SupplierCSGN detail per location separately, skipping
            // cancelled headers, then UNION ALL merges both sets and sums them again. A location
            // present in both gets one combined row.
            string sqlCSGN = "SELECT t.Location, Sum(t.BalQty) AS CSGNBalQty from " +
                            "(SELECT IsNull(sum(d.Qty), 0) as BalQty, d.Location from CSGN h Join CSGNDtl d on h.DocKey = d.DocKey where d.ItemCode = @ItemCode AND d.UOM = @UOM " + string.Format(locationQuery, "Location", "d") +
                            " AND h.DocDate <= @DocDate AND h.Cancelled = 'F' group by d.Location " +
                            "UNION ALL " +
                            "SELECT IsNull(sum(d.Qty), 0) as BalQty, d.Location from SupplierCSGN h Join SupplierCSGNDtl d on h.DocKey = d.DocKey where d.ItemCode = @ItemCode AND d.UOM = @UOM " + string.Format(locationQuery, "Location", "d") +
                            " AND h.DocDate <= @DocDate AND h.Cancelled = 'F' group by d.Location ) as t group by t.Location";

            // Two branches feed the same formula as the current query. The first takes top-level
            // lines (no ParentDtlKey) from qualifying documents dated up to docDate. The second
            // adds child lines whose parent is an outstanding line with a PackageDocKey; these
            // child rows take FOCTransferedQty from the parent line rather than their own.
            string sqlSO = "SELECT A.Location, (SUM(COALESCE(A.SmallestQty, 0)) - SUM(COALESCE(A.TransferedQty, 0)) + SUM(COALESCE(A.FOCQty, 0)) - SUM(COALESCE(A.FOCTransferedQty, 0))) / COALESCE(A.Rate, 1) AS Qty " +
                                "FROM (SELECT B.Location, B.SmallestQty, B.TransferedQty, B.FOCQty, B.FOCTransferedQty, B.Rate FROM SO A " +
                                "INNER JOIN SODTL B ON A.DocKey = B.DocKey WHERE B.ItemCode = @ItemCode AND B.UOM = @UOM " +
                                "AND (A.Cancelled = 'F' AND A.Transferable = 'T' AND A.ToDocType IS NULL) " +
                                "AND ((B.SmallestQty - B.TransferedQty) > 0  OR (B.FOCQty - COALESCE(B.FOCTransferedQty, 0)) > 0 ) AND B.ParentDtlKey IS NULL AND A.DocDate <= @DocDate " + string.Format(locationQuery, "Location", "B") +
                                " UNION ALL " +
                                "SELECT B.Location, B.SmallestQty, TransferedQty, B.FOCQty, (SELECT FOCTransferedQty FROM SODTL WHERE DtlKey=B.ParentDtlKey) AS FOCTransferedQty, B.Rate FROM SO A " +
                                "INNER JOIN SODTL B ON A.DocKey = B.DocKey WHERE B.ItemCode = @ItemCode AND B.UOM = @UOM " +
                                "AND B.ParentDtlKey IN (SELECT B.DtlKey FROM SO A INNER JOIN SODTL B ON A.DocKey = B.DocKey WHERE (A.Cancelled = 'F' AND A.Transferable = 'T' AND A.ToDocType IS NULL AND A.DocDate <= @DocDate) " +
                                "AND ((B.SmallestQty - B.TransferedQty) > 0  OR (B.FOCQty - COALESCE(B.FOCTransferedQty, 0)) > 0 ) AND B.PackageDocKey IS NOT NULL) AND A.DocDate <= @DocDate " + string.Format(locationQuery, "Location", "B") +
                                ") A GROUP BY A.Location, A.Rate ";

            // Purchase-order counterpart of the dated sales-order query, with the same two
            // branches over PO and PODTL.
            string sqlPO = "SELECT A.Location, (SUM(COALESCE(A.SmallestQty, 0)) - SUM(COALESCE(A.TransferedQty, 0)) + SUM(COALESCE(A.FOCQty, 0)) - SUM(COALESCE(A.FOCTransferedQty, 0))) / COALESCE(A.Rate, 1) AS Qty " +
                                    "FROM (SELECT B.Location, B.SmallestQty, B.TransferedQty, B.FOCQty, B.FOCTransferedQty, B.Rate FROM PO A " +
                                    "INNER JOIN PODTL B ON A.DocKey = B.DocKey WHERE B.ItemCode = @ItemCode AND B.UOM = @UOM " +
                                    "AND (A.Cancelled = 'F' AND A.Transferable = 'T' AND A.ToDocType IS NULL) " +
                                    "AND ((B.SmallestQty - B.TransferedQty) > 0  OR (B.FOCQty - COALESCE(B.FOCTransferedQty, 0)) > 0 ) AND B.ParentDtlKey IS NULL AND A.DocDate <= @DocDate " + string.Format(locationQuery, "Location", "B") +
                                    " UNION ALL " +
                                    "SELECT B.Location, B.SmallestQty, TransferedQty, B.FOCQty, (SELECT FOCTransferedQty FROM PODTL WHERE DtlKey=B.ParentDtlKey) AS FOCTransferedQty, B.Rate FROM PO A " +
                                    "INNER JOIN PODTL B ON A.DocKey = B.DocKey WHERE B.ItemCode = @ItemCode AND B.UOM = @UOM " +
                                    "AND B.ParentDtlKey IN (SELECT B.DtlKey FROM PO A INNER JOIN PODTL B ON A.DocKey = B.DocKey WHERE (A.Cancelled = 'F' AND A.Transferable = 'T' AND A.ToDocType IS NULL AND A.DocDate <= @DocDate) " +
                                    "AND ((B.SmallestQty - B.TransferedQty) > 0  OR (B.FOCQty - COALESCE(B.FOCTransferedQty, 0)) > 0 ) AND B.PackageDocKey IS NOT NULL) AND A.DocDate <= @DocDate " + string.Format(locationQuery, "Location", "B") +
                                    ") A GROUP BY A.Location, A.Rate ";

            // Same as the current assembly-order query, limited to orders dated on or before
            // docDate; the base-UOM restriction still applies.
            string sqlAO = "SELECT A.Location, (SUM(COALESCE(A.Qty, 0)) - SUM(COALESCE(A.TransferedQty, 0))) AS Qty FROM ASMOrder A " +
                                "INNER JOIN Item ON A.ItemCode = Item.ItemCode " +
                                "INNER JOIN ItemUOM B ON A.ItemCode = B.ItemCode AND B.UOM = Item.BaseUOM " +
                                "WHERE A.ItemCode = @ItemCode AND B.UOM = @UOM AND A.Cancelled = 'F' AND A.DocDate <= @DocDate " + string.Format(locationQuery, "Location", "A") + "GROUP BY A.Location ";

            // The date check uses the ASMOrder header C, since detail lines are filtered through
            // their header's DocDate and cancellation flag.
            string sqlAODtl = "SELECT A.Location, (SUM(COALESCE(A.Qty, 0)) - SUM(COALESCE(A.TransferedQty, 0))) AS Qty FROM ASMOrderDtl A " +
                                "INNER JOIN Item ON A.ItemCode = Item.ItemCode " +
                                "INNER JOIN ItemUOM B ON A.ItemCode = B.ItemCode AND B.UOM = Item.BaseUOM " +
                                "INNER JOIN ASMOrder C ON A.DocKey = C.DocKey " +
                                "WHERE A.ItemCode = @ItemCode AND B.UOM = @UOM AND C.Cancelled = 'F' AND A.IsBOMItem='F' AND C.DocDate <= @DocDate " + string.Format(locationQuery, "Location", "A") + "GROUP BY A.Location ";

            // Dated POS sales orders only; the location filter again targets the terminal's
            // Outlet.
            string sqlPos = "SELECT C.Outlet AS Location, SUM(COALESCE(B.Qty, 0)) - SUM(COALESCE(B.VoidQty, 0)) - SUM(COALESCE(B.DeliveredQty, 0)) AS Qty FROM Pos A " +
                                "INNER JOIN PosDtl B ON A.DocKey = B.DocKey INNER JOIN PosTerminal C ON A.TerminalID = C.TerminalID " +
                                "WHERE B.ItemCode = @ItemCode AND B.UOM = @UOM AND A.SalesOrder = 'T' AND A.Cancelled = 'F' AND A.DocDate <= @DocDate " + string.Format(locationQuery, "Outlet", "C") + "GROUP BY C.Outlet ";

            #endregion

            // Built like the current variant, with @DocDate added to each of the seven
            // per-location commands. The ItemUOM command needs only item and UOM.
            SqlConnection sqlConnection = new SqlConnection(myDBSetting.ConnectionString);
            SqlCommand sqlCommandOnHand = new SqlCommand(sqlOnHand, sqlConnection);
            sqlCommandOnHand.Parameters.AddWithValue("@ItemCode", itemCode);
            sqlCommandOnHand.Parameters.AddWithValue("@UOM", UOM);
            sqlCommandOnHand.Parameters.AddWithValue("@DocDate", docDate);
            if (locationQuery.Length > 0) sqlCommandOnHand.Parameters.AddWithValue("@Location", locationWhere);

            SqlCommand sqlCommandCSGN = new SqlCommand(sqlCSGN, sqlConnection);
            sqlCommandCSGN.Parameters.AddWithValue("@ItemCode", itemCode);
            sqlCommandCSGN.Parameters.AddWithValue("@UOM", UOM);
            sqlCommandCSGN.Parameters.AddWithValue("@DocDate", docDate);
            if (locationQuery.Length > 0) sqlCommandCSGN.Parameters.AddWithValue("@Location", locationWhere);

            SqlCommand sqlCommandSO = new SqlCommand(sqlSO, sqlConnection);
            sqlCommandSO.Parameters.AddWithValue("@ItemCode", itemCode);
            sqlCommandSO.Parameters.AddWithValue("@UOM", UOM);
            sqlCommandSO.Parameters.AddWithValue("@DocDate", docDate);
            if (locationQuery.Length > 0) sqlCommandSO.Parameters.AddWithValue("@Location", locationWhere);

            SqlCommand sqlCommandPO = new SqlCommand(sqlPO, sqlConnection);
            sqlCommandPO.Parameters.AddWithValue("@ItemCode", itemCode);
            sqlCommandPO.Parameters.AddWithValue("@UOM", UOM);
            sqlCommandPO.Parameters.AddWithValue("@DocDate", docDate);
            if (locationQuery.Length > 0) sqlCommandPO.Parameters.AddWithValue("@Location", locationWhere);

            SqlCommand sqlCommandAO = new SqlCommand(sqlAO, sqlConnection);
            sqlCommandAO.Parameters.AddWithValue("@ItemCode", itemCode);
            sqlCommandAO.Parameters.AddWithValue("@UOM", UOM);
            sqlCommandAO.Parameters.AddWithValue("@DocDate", docDate);
            if (locationQuery.Length > 0) sqlCommandAO.Parameters.AddWithValue("@Location", locationWhere);

            SqlCommand sqlCommandAODtl = new SqlCommand(sqlAODtl, sqlConnection);
            sqlCommandAODtl.Parameters.AddWithValue("@ItemCode", itemCode);
            sqlCommandAODtl.Parameters.AddWithValue("@UOM", UOM);
            sqlCommandAODtl.Parameters.AddWithValue("@DocDate", docDate);
            if (locationQuery.Length > 0) sqlCommandAODtl.Parameters.AddWithValue("@Location", locationWhere);

            SqlCommand sqlCommandPos = new SqlCommand(string.Format(sqlPos, myIsPosTableInstalled ? "" : "1=0 AND"), sqlConnection);
            sqlCommandPos.Parameters.AddWithValue("@ItemCode", itemCode);
            sqlCommandPos.Parameters.AddWithValue("@UOM", UOM);
            sqlCommandPos.Parameters.AddWithValue("@DocDate", docDate);
            if (locationQuery.Length > 0) sqlCommandPos.Parameters.AddWithValue("@Location", locationWhere);

            SqlDataAdapter sqldataAdapterOnHand = new SqlDataAdapter(sqlCommandOnHand);
            SqlDataAdapter sqldataAdapterCSGN = new SqlDataAdapter(sqlCommandCSGN);
            SqlDataAdapter sqldataAdapterSO = new SqlDataAdapter(sqlCommandSO);
            SqlDataAdapter sqldataAdapterPO = new SqlDataAdapter(sqlCommandPO);
            SqlDataAdapter sqldataAdapterAO = new SqlDataAdapter(sqlCommandAO);
            SqlDataAdapter sqldataAdapterAODtl = new SqlDataAdapter(sqlCommandAODtl);
            SqlDataAdapter sqldataAdapterPos = new SqlDataAdapter(sqlCommandPos);

            // Emptied for the same reason as in QueryStockLevel: Fill would otherwise append to
            // earlier results.
            myDtblItem.Clear();
            myDtblCSGN.Clear();
            myDtblSO.Clear();
            myDtblPO.Clear();
            myDtblAO.Clear();
            myDtblAODtl.Clear();
            myDtblPos.Clear();

            SqlCommand cmdItemUOM = new SqlCommand("SELECT MaxQty, NormalLevel, ReOLevel, MinQty FROM ItemUOM WHERE ItemCode = @ItemCode AND UOM = @UOM", sqlConnection);
            cmdItemUOM.Parameters.AddWithValue("@ItemCode", itemCode);
            cmdItemUOM.Parameters.AddWithValue("@UOM", UOM);
            SqlDataReader sqlQueryResult = null;
            try {
                // One open connection serves all fills, as in the current variant. The BOM and POS
                // checks below decide which tables get rows.
                sqlConnection.Open();

                sqldataAdapterOnHand.Fill(myDtblItem);
                sqldataAdapterCSGN.Fill(myDtblCSGN);
                sqldataAdapterSO.Fill(myDtblSO);
                sqldataAdapterPO.Fill(myDtblPO);
                if (ModuleControl.GetOrCreate(myDBSetting).ModuleController.BOM.Enable) {
                    sqldataAdapterAO.Fill(myDtblAO);
                    sqldataAdapterAODtl.Fill(myDtblAODtl);
                }

                if (myIsPosTableInstalled) {
                    sqldataAdapterPos.Fill(myDtblPos);
                }

                // The levels come from ItemUOM exactly as in QueryStockLevel, so docDate has no
                // effect on max, normal, reorder or min.
                sqlQueryResult = cmdItemUOM.ExecuteReader(CommandBehavior.CloseConnection);
                if (sqlQueryResult.HasRows) {
                    sqlQueryResult.Read();
                    if (!(sqlQueryResult.IsDBNull(0))) maxQty = sqlQueryResult.GetDecimal(0);
                    else maxQty = 0;
                    if (!(sqlQueryResult.IsDBNull(1))) normalLevel = sqlQueryResult.GetDecimal(1);
                    else normalLevel = 0;
                    if (!(sqlQueryResult.IsDBNull(2))) reOLevel = sqlQueryResult.GetDecimal(2);
                    else reOLevel = 0;
                    if (!(sqlQueryResult.IsDBNull(3))) minQty = sqlQueryResult.GetDecimal(3);
                    else minQty = 0;
                }
            } catch (SqlException sqlException) {
                // Only SQL errors are handled; others propagate after the connection is closed and
                // disposed.
                DataError.HandleSqlException(sqlException);
                sqlQueryResult = null;
            } finally {
                sqlConnection.Close();
                sqlConnection.Dispose();
            }
        }
    }
}
