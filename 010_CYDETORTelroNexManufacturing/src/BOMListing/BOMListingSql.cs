/*
 * Builds and runs SQL Server batches that list bill-of-materials sub-items with their stock and
 * work out how many finished units each item can be built from them. Each of the four variants
 * first writes sub-item rows into the session temp table #TempSubItem. It then selects detail rows
 * from that table and appends the header query from GetCmdTxt4. ExecuteSQL sends the whole batch
 * as one command and fills its result sets into myBOMListingDataSet. Filter, sort and grouping
 * text is spliced in from myWhereSQL, myDetailSortBy and myGroupBySQL.
 */
using System.Data.SqlClient;
using CYDETOR.Data;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.Settings;

namespace CYDETOR.TelroNex.Manufacturing.BOMListing {
    public class BOMListingSql : BOMListing {

        /// <summary>
        /// Internal, so instances can only be created from within this assembly.
        /// </summary>
        internal BOMListingSql() {
        }

        /// <summary>
        /// Counts stock in the base UOM only. The UNION ALL splits rows on b.Qty so that a zero
        /// required quantity is never a divisor; such rows take the balance itself as Ratio. For
        /// example, balance 25 and required 4 give 25/4 = 6.25, which CAST to BIGINT truncates to 6
        /// whole units.
        /// </summary>
        public override void GetBOMItem_1() {
            string part1 = @"(SELECT " + ReportBuilderString() + @"b.ItemCode, b.SubItemCode, b.Seq, s.Description AS SubItemDesc, s.Desc2 AS SubItemDesc2, u.UOM, b.Qty AS RequiredQty, b.OverheadCost, u.BalQty AS AvailableQty, ISNULL(u.Cost,0) AS Cost, CAST((u.BalQty/b.Qty) AS BIGINT) AS Ratio, CAST((u.BalQty/b.Qty) AS BIGINT) AS TotalUnitQty INTO #TempSubItem
FROM ItemBOM b
INNER JOIN ItemUOM u ON u.ItemCode = b.SubItemCode
LEFT OUTER JOIN Item i ON i.ItemCode = b.ItemCode 
LEFT OUTER JOIN Item s On s.ItemCode = b.SubItemCode 
WHERE i.StockControl = 'T' AND u.UOM = s.BaseUOM AND b.Qty<>0" + myWhereSQL
+ @") 
UNION ALL
(SELECT " + ReportBuilderString() + @"b.ItemCode, b.SubItemCode, b.Seq, s.Description AS SubItemDesc, s.Desc2 AS SubItemDesc2, u.UOM, b.Qty AS RequiredQty, b.OverheadCost, u.BalQty AS AvailableQty, ISNULL(u.Cost,0) AS Cost, CAST(u.BalQty AS INT) AS Ratio, CAST(u.BalQty AS INT) AS TotalUnitQty
FROM ItemBOM b
INNER JOIN ItemUOM u ON u.ItemCode = b.SubItemCode
LEFT OUTER JOIN Item i ON i.ItemCode = b.ItemCode 
LEFT OUTER JOIN Item s On s.ItemCode = b.SubItemCode 
WHERE i.StockControl = 'T' AND u.UOM = s.BaseUOM AND b.Qty=0" + myWhereSQL
+ @")";
            // TotalCost is unit cost times required quantity plus overhead; cost 2.50, quantity 4
            // and overhead 1 give 11.
            string part2 = "SELECT ItemCode, SubItemCode, Seq, SubItemDesc, SubItemDesc2, UOM, OverheadCost, RequiredQty, AvailableQty, Cost, Ratio, (Cost*RequiredQty+OverheadCost) AS TotalCost" + myDetailSortBy + @"
FROM #TempSubItem";
            string part3 = GetCmdTxt4("#TempSubItem");
            var cmdTxt = part1 + "\n" + part2 + "\n" + part3;
            ExecuteSQL(cmdTxt);
        }

        /// <summary>
        /// Reads the sub-item's balance in every UOM and converts each to base units with Rate into
        /// #Temp. The self-join keeps only the base-UOM row as b, which supplies the reported UOM
        /// and cost, and the balances are summed per item and sub-item. For example, BOX rate 12
        /// with balance 2 plus PCS rate 1 with balance 5 gives 29; with 4 required, Ratio is 7.
        /// </summary>
        public override void GetBOMItem_2() {
            string part1 = "SELECT " + ReportBuilderString() + @"b.ItemCode, b.SubItemCode, b.Seq, s.Description AS SubItemDesc, s.Desc2 AS SubItemDesc2, u.UOM, u.Rate, b.Qty AS RequiredQty, b.OverheadCost, (u.BalQty*u.Rate) AS AvailableQty, ISNULL(u.Cost,0) AS Cost, s.BaseUOM INTO #Temp
FROM ITEMBOM b
INNER JOIN ItemUOM u ON u.ItemCode = b.SubItemCode
LEFT OUTER JOIN Item i ON i.ItemCode = b.ItemCode 
LEFT OUTER JOIN Item s On s.ItemCode = b.SubItemCode 
WHERE i.StockControl = 'T'" + myWhereSQL;
            string part2 = @"(SELECT a.ItemCode, a.SubItemCode, a.Seq, a.SubItemDesc, a.SubItemDesc2, b.UOM, b.Cost, a.RequiredQty, a.OverheadCost, SUM(a.AvailableQty) AS AvailableQty, CAST((SUM(a.AvailableQty)/a.RequiredQty) AS BIGINT) AS Ratio, CAST((SUM(a.AvailableQty)/a.RequiredQty) AS BIGINT) AS TotalUnitQty INTO #TempSubItem
FROM #Temp a
LEFT OUTER JOIN #Temp b ON b.ItemCode = a.ItemCode AND b.SubItemCode = a.SubItemCode
WHERE a.RequiredQty<>0 AND b.UOM = b.BaseUOM
GROUP BY a.ItemCode, a.SubItemCode, a.Seq, a.SubItemDesc, a.SubItemDesc2, b.UOM, b.Cost, a.RequiredQty, a.OverheadCost)
UNION ALL
(SELECT a.ItemCode, a.SubItemCode, a.Seq, a.SubItemDesc, a.SubItemDesc2, b.UOM, b.Cost, a.RequiredQty, a.OverheadCost, SUM(a.AvailableQty) AS AvailableQty, CAST(SUM(a.AvailableQty) AS INT) AS Ratio, CAST(SUM(a.AvailableQty) AS INT) AS TotalUnitQty
FROM #Temp a
LEFT OUTER JOIN #Temp b ON b.ItemCode = a.ItemCode AND b.SubItemCode = a.SubItemCode
WHERE a.RequiredQty=0 AND b.UOM = b.BaseUOM
GROUP BY a.ItemCode, a.SubItemCode, a.Seq, a.SubItemDesc, a.SubItemDesc2, b.UOM, b.Cost, a.RequiredQty, a.OverheadCost)";
            // RequiredQty is rounded to six decimals as decimal(10,6), and that same rounded value
            // feeds TotalCost.
            string part3 = "SELECT ItemCode, SubItemCode, Seq, SubItemDesc, SubItemDesc2, UOM, Cost, CAST(ROUND(RequiredQty,6) AS decimal(10,6)) AS RequiredQty, AvailableQty, Ratio, OverheadCost, (Cost*CAST(ROUND(RequiredQty,6) AS decimal(10,6)) + OverheadCost) AS TotalCost" + myDetailSortBy + @"
FROM #TempSubItem";
            string part4 = GetCmdTxt4("#TempSubItem");
            var cmdTxt = part1 + "\n" + part2 + "\n" + part3 + "\n" + part4;
            ExecuteSQL(cmdTxt);
        }

        /// <summary>
        /// Available stock is on hand minus open sales orders plus open purchase orders. Each
        /// correlated subquery sums ordered minus transferred plus FOC minus FOC transferred over
        /// lines in the same UOM, and counts only documents that are not cancelled and are
        /// transferable at both header and line. COALESCE turns a sub-item with no such lines into
        /// 0. For example, on hand 10, SO 3 and PO 5 give 12, and with 5 required, Ratio is 2.
        /// </summary>
        public override void GetBOMItem_3() {
            string part1 = @"(SELECT " + ReportBuilderString() + @"b.ItemCode, b.SubItemCode, b.Seq, s.Description AS SubItemDesc, s.Desc2 AS SubItemDesc2, u.UOM, b.Qty AS RequiredQty, b.OverheadCost, u.BalQty AS OnHandQty, ISNULL(u.Cost,0) AS Cost, (SELECT COALESCE(SUM(COALESCE(p.Qty, 0)) - SUM(COALESCE(p.TransferedQty, 0)) + SUM(COALESCE(p.FOCQty, 0)) - SUM(COALESCE(p.FOCTransferedQty, 0)),0) AS POQty FROM PO INNER JOIN PODTL p ON p.DocKey = PO.DocKey WHERE p.ItemCode = b.SubItemCode AND p.UOM = u.UOM AND PO.Transferable = 'T' And p.Transferable = 'T' AND PO.Cancelled = 'F') AS POQty, (SELECT COALESCE(SUM(COALESCE(s.Qty, 0)) - SUM(COALESCE(s.TransferedQty, 0)) + SUM(COALESCE(s.FOCQty, 0)) - SUM(COALESCE(s.FOCTransferedQty, 0)),0) AS SOQty FROM SO INNER JOIN SODTL s ON s.DocKey = SO.DocKey WHERE s.ItemCode = b.SubItemCode AND s.UOM = u.UOM AND SO.Transferable = 'T' And s.Transferable = 'T' AND SO.Cancelled = 'F') AS SOQty INTO #Temp
FROM ITEMBOM b
INNER JOIN ItemUOM u ON u.ItemCode = b.SubItemCode 
LEFT OUTER JOIN Item i ON i.ItemCode = b.ItemCode 
LEFT OUTER JOIN Item s On s.ItemCode = b.SubItemCode 
WHERE i.StockControl = 'T' AND u.UOM=s.BaseUOM" + myWhereSQL
+ ")";
            string part2 = @"(SELECT ItemCode, SubItemCode, Seq, SubItemDesc, SubItemDesc2, UOM, Cost, RequiredQty, OnHandQty, POQty, SOQty, (OnHandQty-SOQty+POQty) AS AvailableQty, CAST((OnHandQty-SOQty+POQty)/RequiredQty AS BIGINT) AS Ratio, OverheadCost, CAST((OnHandQty-SOQty+POQty)/RequiredQty AS BIGINT) AS TotalUnitQty INTO #TempSubItem
FROM #Temp
WHERE RequiredQty<>0)
UNION ALL
(SELECT ItemCode, SubItemCode, Seq, SubItemDesc, SubItemDesc2, UOM, Cost, RequiredQty, OnHandQty, POQty, SOQty, (OnHandQty-SOQty+POQty) AS AvailableQty, CAST(OnHandQty-SOQty+POQty AS BIGINT) AS Ratio, OverheadCost, CAST(OnHandQty-SOQty+POQty AS BIGINT) AS TotalUnitQty
FROM #Temp
WHERE RequiredQty=0)";
            string part3 = "SELECT ItemCode, SubItemCode, Seq, SubItemDesc, SubItemDesc2, UOM, Cost, RequiredQty, OnHandQty, POQty, SOQty, AvailableQty, Ratio, OverheadCost, (Cost*RequiredQty+OverheadCost) AS TotalCost" + myDetailSortBy + @"
FROM #TempSubItem";
            string part4 = GetCmdTxt4("#TempSubItem");
            var cmdTxt = part1 + "\n" + part2 + "\n" + part3 + "\n" + part4;
            ExecuteSQL(cmdTxt);
        }

        public override void GetBOMItem_4() {
            // Combines the order-based availability of GetBOMItem_3 with the all-UOM handling of
            // GetBOMItem_2. On-hand, PO and SO quantities are each multiplied by Rate, so every
            // UOM row is in base units before summing.
            string part1 = @"SELECT " + ReportBuilderString() + @"b.ItemCode, b.SubItemCode, b.Seq, s.Description AS SubItemDesc, s.Desc2 AS SubItemDesc2, u.UOM, u.Rate, s.BaseUOM, ISNULL(u.Cost,0) AS Cost, b.Qty AS RequiredQty, b.OverheadCost, (u.BalQty*u.Rate) AS OnHandQty, (SELECT COALESCE(SUM(COALESCE(p.Qty, 0)) - SUM(COALESCE(p.TransferedQty, 0)) + SUM(COALESCE(p.FOCQty, 0)) - SUM(COALESCE(p.FOCTransferedQty, 0)),0) AS POQty FROM PO INNER JOIN PODTL p ON p.DocKey = PO.DocKey WHERE p.ItemCode = b.SubItemCode AND p.UOM = u.UOM AND PO.Transferable = 'T' And p.Transferable = 'T' AND PO.Cancelled = 'F')*u.Rate AS POQty, (SELECT COALESCE(SUM(COALESCE(s.Qty, 0)) - SUM(COALESCE(s.TransferedQty, 0)) + SUM(COALESCE(s.FOCQty, 0)) - SUM(COALESCE(s.FOCTransferedQty, 0)),0) AS SOQty FROM SO INNER JOIN SODTL s ON s.DocKey = SO.DocKey WHERE s.ItemCode = b.SubItemCode AND s.UOM = u.UOM AND SO.Transferable = 'T' And s.Transferable = 'T' AND SO.Cancelled = 'F')*u.Rate AS SOQty INTO #Temp
FROM ITEMBOM b
INNER JOIN ItemUOM u ON u.ItemCode = b.SubItemCode 
LEFT OUTER JOIN Item i ON i.ItemCode = b.ItemCode 
LEFT OUTER JOIN Item s On s.ItemCode = b.SubItemCode 
WHERE i.StockControl = 'T'" + myWhereSQL;
            // Here Ratio is the sum of each UOM row's quotient, truncated after summing. Rows with
            // zero required quantity again use the summed availability directly.
            string part2 = @"(SELECT a.ItemCode, a.SubItemCode, a.Seq, a.SubItemDesc, a.SubItemDesc2, b.UOM, b.Cost, a.RequiredQty, a.OverheadCost, SUM(a.OnHandQty) AS OnHandQty, SUM(a.POQty) AS POQty, SUM(a.SOQty) AS SOQty, SUM(a.OnHandQty-a.SOQty+a.POQty) AS AvailableQty, CAST(SUM((a.OnHandQty-a.SOQty+a.POQty)/a.RequiredQty) AS BIGINT) AS Ratio, CAST(SUM((a.OnHandQty-a.SOQty+a.POQty)/a.RequiredQty) AS BIGINT) AS TotalUnitQty INTO #TempSubItem
FROM #Temp a
LEFT OUTER JOIN #Temp b ON b.ItemCode = a.ItemCode AND b.SubItemCode = a.SubItemCode
WHERE a.RequiredQty<>0 AND b.UOM = b.BaseUOM
GROUP BY a.ItemCode, a.SubItemCode, a.Seq, a.SubItemDesc, a.SubItemDesc2, b.UOM, b.Cost, a.RequiredQty, a.OverheadCost)
UNION ALL
(SELECT a.ItemCode, a.SubItemCode, a.Seq, a.SubItemDesc, a.SubItemDesc2, b.UOM, b.Cost, a.RequiredQty, a.OverheadCost, SUM(a.OnHandQty) AS OnHandQty, SUM(a.POQty) AS POQty, SUM(a.SOQty) AS SOQty, SUM(a.OnHandQty-a.SOQty+a.POQty) AS AvailableQty, CAST(SUM(a.OnHandQty-a.SOQty+a.POQty) AS BIGINT) AS Ratio, CAST(SUM(a.OnHandQty-a.SOQty+a.POQty) AS BIGINT) AS TotalUnitQty
FROM #Temp a
LEFT OUTER JOIN #Temp b ON b.ItemCode = a.ItemCode AND b.SubItemCode = a.SubItemCode
WHERE a.RequiredQty=0 AND b.UOM = b.BaseUOM
GROUP BY a.ItemCode, a.SubItemCode, a.Seq, a.SubItemDesc, a.SubItemDesc2, b.UOM, b.Cost, a.RequiredQty, a.OverheadCost)";
            string part3 = "SELECT ItemCode, SubItemCode, Seq, SubItemDesc, SubItemDesc2, UOM, Cost, CAST(ROUND(RequiredQty,6) AS decimal(10,6)) AS RequiredQty, OnHandQty, POQty, SOQty, AvailableQty, Ratio, OverheadCost, (Cost*CAST(ROUND(RequiredQty,6) AS decimal(10,6))+OverheadCost) AS TotalCost" + myDetailSortBy + @"
FROM #TempSubItem";
            string part4 = GetCmdTxt4("#TempSubItem");
            var cmdTxt = part1 + "\n" + part2 + "\n" + part3 + "\n" + part4;
            ExecuteSQL(cmdTxt);
        }

        /// <summary>
        /// Returns the header query: one row per distinct ItemCode with its item, group and type
        /// descriptions. MaxManufacturedQty is the smallest TotalUnitQty among the item's
        /// sub-items, because the scarcest component limits the build. For example, sub-items
        /// allowing 6 and 3 units give 3. myGroupBySQL follows a comma in the select list, so it
        /// must start with a column expression.
        /// </summary>
        public string GetCmdTxt4(string tempTableName) {
            return @"SELECT DISTINCT a.ItemCode, i.Description AS ItemDesc, i.Desc2 As ItemDesc2, i.ItemGroup, g.Description AS ItemGroupDesc, i.ItemType, t.Description AS ItemTypeDesc, ISNULL(i.AssemblyCost,0) AS AssemblyCost, (SELECT MIN(b.TotalUnitQty) FROM "
    + tempTableName + @" b WHERE b.ItemCode = a.ItemCode GROUP BY b.ItemCode) AS MaxManufacturedQty, " + myGroupBySQL
    + @" FROM " + tempTableName + @" a
LEFT OUTER JOIN Item i ON i.ItemCode = a.ItemCode 
LEFT OUTER JOIN ItemGroup g ON g.ItemGroup = i.ItemGroup 
LEFT OUTER JOIN ItemType t ON t.ItemType = i.ItemType ";

        }

        /// <summary>
        /// Opens a fresh connection for each call but reuses the shared myCmd. The temp tables
        /// exist only in this connection's session, so every part must run inside this one command.
        /// SqlDataAdapter.Fill names the first result set BOMITEMTABLENAME, which holds the detail
        /// rows, and the next one BOMITEMTABLENAME1, which holds the header rows.
        /// </summary>
        private void ExecuteSQL(string cmdTxt) {
            SqlConnection cnn = new SqlConnection(myDBSetting.ConnectionString);
            myCmd.Connection = cnn;
            myCmd.CommandText = cmdTxt;
            // The timeout comes from the search command timeout in the general settings for this
            // database.
            myCmd.CommandTimeout = GeneralSetting.GetOrCreate(myDBSetting).SearchCommandTimeout;
            try {
                cnn.Open();
                myCmd.CommandText = cmdTxt;
                SqlDataAdapter DA = new SqlDataAdapter(myCmd);
                DA.Fill(myBOMListingDataSet, BOMITEMTABLENAME);
            } catch (SqlException e) {
                // Only SqlException is routed to DataError; any other exception propagates after
                // the finally block closes the connection.
                DataError.HandleSqlException(e);
            } finally {
                cnn.Close();
                cnn.Dispose();
            }
        }
    }
}
