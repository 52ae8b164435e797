/*
 * Runs the SQL Server queries behind the package detail report: a package header lookup by code or
 * DocKey, and four item-level queries. Each item query lists the lines of one package with the
 * quantity required per package, how much is available, and MaxQty, which is available divided by
 * required. The four vary in two ways: whether stock is read from the base UOM only or summed over
 * all UOMs, and whether outstanding PO, SO and ASM order quantities are folded into availability.
 * The multi-statement variants build #Temp tables in one batch, and all four run through
 * ExecuteSQL, which returns a table named SubItem.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Data.SqlClient;
using CYDETOR.TelroNex.Settings;
using CYDETOR.Misc;
using CYDETOR.Data;

namespace CYDETOR.TelroNex.Stock.CheckItemPackageDetail
{
    internal class ItemInquirySql : CheckItemPackageDetailInquiry
    {
        public override DataTable QueryPackageCode(string packageCode)
        {
            DataTable result = new DataTable();
            string sql = "";
            // With an empty code the query holds a literal empty-string match and adds no
            // parameter; any other code is bound as an NVarChar(30) @PackageCode.
            if (packageCode == "")
                sql = "SELECT PackageCode, Description, CONVERT(VARCHAR(10), ExpiryDate, 103) AS ExpiryDate, UserUOM FROM Package WHERE PackageCode = ''";
            else
                sql = "SELECT PackageCode, Description, CONVERT(VARCHAR(10), ExpiryDate, 103) AS ExpiryDate, UserUOM FROM Package WHERE PackageCode = @PackageCode";
            SqlConnection conn = new SqlConnection(myDBSetting.ConnectionString);
            try
            {
                conn.Open();
                SqlDataAdapter da = new SqlDataAdapter(
                    new SqlCommand(sql, conn));

                if (packageCode != "")
                {
                    da.SelectCommand.Parameters.Add("@PackageCode", SqlDbType.NVarChar, 30).Value = packageCode;
                }
                da.Fill(result);
            }
            catch (SqlException sqlex)
            {
                // If HandleSqlException returns instead of throwing, the method goes on to return
                // the table as filled so far.
                DataError.HandleSqlException(sqlex);
            }
            finally
            {
                // The finally block closes and disposes the connection on success and on error
                // alike.
                conn.Close();
                conn.Dispose();
            }
            return result;
        }

        public override DataTable QueryDocKey(long docKey)
        {
            DataTable result = new DataTable();
            // ExpiryDate is returned as the raw column here, not converted to text.
            string sql = "SELECT PackageCode, Description, ExpiryDate, UserUOM FROM Package WHERE DocKey = @DocKey";

            SqlConnection conn = new SqlConnection(myDBSetting.ConnectionString);
            try
            {
                conn.Open();
                SqlDataAdapter da = new SqlDataAdapter(
                    new SqlCommand(sql, conn));

                
                da.SelectCommand.Parameters.Add("@DocKey", SqlDbType.NVarChar, 30).Value = docKey;
                
                da.Fill(result);
            }
            catch (SqlException sqlex)
            {
                DataError.HandleSqlException(sqlex);
            }
            finally
            {
                conn.Close();
                conn.Dispose();
            }
            return result;
        }

        public override DataTable GetItemPackage1(string packageCode)
        {
            // Base-UOM-only variant: the inner join to ItemUOM on Item.BaseUOM keeps just the base
            // unit row, so AvailableQty is that row's BalQty; for BalQty 50 and a required Qty of
            // 5, MaxQty is 10.
            string sql = @"SELECT a.ItemCode, u.UOM, a.Description, a.Qty AS RequiredQty, a.UnitPrice, a.SubTotal, u.BalQty AS AvailableQty, 
                (u.BalQty / a.Qty) AS MaxQty FROM PackageDTL a INNER JOIN Item ON a.ItemCode = Item.ItemCode 
                INNER JOIN ItemUOM u ON u.ItemCode = a.ItemCode AND u.UOM = Item.BaseUOM LEFT OUTER JOIN Package b ON a.DocKey = b.DocKey
				WHERE b.PackageCode =@PackageCode";

            return ExecuteSQL(sql, packageCode);
        }

        public override DataTable GetItemPackage2(string packageCode)
        {
            // All-UOM variant: each UOM row's BalQty is multiplied by that UOM's Rate before
            // grouping. For example, an item with 10 at rate 1 and 2 at rate 12 gives 10 + 24 =
            // 34.
            string sql1 = @"SELECT a.ItemCode, a.Description, u.UOM, u.Rate, a.Qty AS RequiredQty, a.UnitPrice, a.SubTotal, (u.BalQty*u.Rate) AS AvailableQty INTO #Temp 
                FROM PackageDTL a INNER JOIN ItemUOM u ON u.ItemCode = a.ItemCode LEFT OUTER JOIN Package b ON a.DocKey = b.DocKey
				WHERE b.PackageCode =@PackageCode";

            // Each item's rows are grouped and their scaled quantities summed, and the left
            // self-join on #Temp supplies the base UOM name for the grouped row. b.UOM is null
            // when the item has no base UOM row in #Temp.
            string sql2 = @"SELECT a.ItemCode, a.Description, b.UOM, a.RequiredQty, a.UnitPrice, a.SubTotal, SUM(a.AvailableQty) AS AvailableQty INTO #Temp1 
                FROM #Temp a INNER JOIN Item ON a.ItemCode = Item.ItemCode LEFT OUTER JOIN #Temp b ON b.ItemCode = a.ItemCode AND b.UOM = Item.BaseUOM GROUP BY a.ItemCode, 
				a.Description, b.UOM, a.RequiredQty, a.UnitPrice, a.SubTotal";

            // With the 34 from the earlier example and a RequiredQty of 4, MaxQty is 8.5.
            string sql3 = @"SELECT ItemCode, UOM, Description, RequiredQty, UnitPrice, SubTotal, AvailableQty, AvailableQty/RequiredQty AS MaxQty FROM #Temp1";

            // All three statements run as one batch on one connection, so #Temp and #Temp1 exist
            // for the later statements; the SELECT INTO steps return no rows, and the final SELECT
            // is the result set that ExecuteSQL fills.
            string fullSql = sql1 + "\n" + sql2 + "\n" + sql3;

            return ExecuteSQL(fullSql, packageCode);
        }

        public override DataTable GetItemPackage3(string packageCode)
        {
            // Base-UOM variant with outstanding orders. POQty and SOQty sum ordered plus FOC
            // quantity, minus what has already been transferred, over open, uncancelled,
            // transferable lines in this UOM; COALESCE turns no match into 0. AOQty is the
            // outstanding ASMOrder quantity for the item and is not filtered by UOM. AODtlQty is
            // the outstanding ASMOrderDtl quantity, negated.
            string subsql = @"SELECT a.ItemCode, a.Description, u.UOM, a.Qty AS RequiredQty, a.UnitPrice, a.SubTotal, u.BalQty AS OnHandQty, 
                               (SELECT COALESCE(SUM(COALESCE(p.SmallestQty, 0)) - SUM(COALESCE(p.TransferedQty, 0)) + SUM(COALESCE(p.FOCQty, 0)) 
                               - SUM(COALESCE(p.FOCTransferedQty, 0)),0) FROM PO 
                               INNER JOIN PODTL p ON p.DocKey = PO.DocKey 
                               WHERE p.ItemCode = a.ItemCode AND p.UOM = u.UOM AND (PO.Transferable = 'T' And PO.Cancelled = 'F' AND PO.ToDocType IS NULL) 
                               AND ((p.SmallestQty - p.TransferedQty) > 0 OR  (p.FOCQty - p.FOCTransferedQty) > 0)
                               AND PO.Transferable = 'T' And p.Transferable = 'T' AND PO.Cancelled = 'F') AS POQty, 
                               (SELECT COALESCE(SUM(COALESCE(s.SmallestQty, 0)) - SUM(COALESCE(s.TransferedQty, 0)) + SUM(COALESCE(s.FOCQty, 0)) 
                               - SUM(COALESCE(s.FOCTransferedQty, 0)),0) FROM SO 
                               INNER JOIN SODTL s ON s.DocKey = SO.DocKey 
                               WHERE s.ItemCode = a.ItemCode AND s.UOM = u.UOM AND (SO.Transferable = 'T' And SO.Cancelled = 'F' AND SO.ToDocType IS NULL) 
                               AND ((s.SmallestQty - s.TransferedQty) > 0 OR (s.FOCQty - s.FOCTransferedQty) > 0)
                               AND SO.Transferable = 'T' And s.Transferable = 'T' AND SO.Cancelled = 'F') AS SOQty,
                               (SELECT SUM(COALESCE(a1.Qty,0) - COALESCE(a1.TransferedQty,0)) FROM ASMOrder a1 WHERE a1.ItemCode = a.ItemCode)AS AOQty,
                               (-(COALESCE((SELECT SUM(COALESCE(a2.Qty,0) - COALESCE(a2.TransferedQty,0)) FROM ASMOrderDtl a2 WHERE a2.ItemCode = a.ItemCode),0))) AS AODtlQty
                               INTO #Temp FROM PackageDTL a 
                               INNER JOIN Item ON a.ItemCode = Item.ItemCode
                               INNER JOIN ItemUOM u ON u.ItemCode = a.ItemCode AND u.UOM = Item.BaseUOM 
                               LEFT OUTER JOIN Package b ON a.DocKey = b.DocKey
                               WHERE b.PackageCode =@PackageCode ";

            // AvailableQty is on hand minus SO plus PO plus ASM order plus the already negated
            // detail amount. For example, OnHand 20, SO 5, PO 10, AOQty 3 and AODtlQty -2 give 26,
            // and a RequiredQty of 2 gives a MaxQty of 13.
            string sql = @"SELECT ItemCode, Description, UOM, RequiredQty, UnitPrice, SubTotal, OnHandQty, POQty, SOQty, (COALESCE(AOQty,0)+AODtlQty) AS AOQty1,
                           (OnHandQty-SOQty+POQty+COALESCE(AOQty,0)+AODtlQty) AS AvailableQty, (OnHandQty-SOQty+POQty+COALESCE(AOQty,0)+AODtlQty) / RequiredQty AS MaxQty FROM #Temp";

            string fullSql = subsql + "\n" + sql;

            return ExecuteSQL(fullSql, packageCode);
        }

        public override DataTable GetItemPackage4(string packageCode)
        {
            // All-UOM variant with outstanding orders. Each UOM row scales OnHandQty by Rate, and
            // the outstanding PO and SO totals are divided by the order line's Rate and then
            // multiplied by this UOM's Rate. The ASM order and detail quantities count only on the
            // row whose UOM is the item's base UOM, so other UOM rows get null AOQty and 0
            // AODtlQty.
            string sql1 = @"SELECT a.ItemCode, a.Description, u.UOM, u.Rate, a.Qty AS RequiredQty, a.UnitPrice, a.SubTotal, (u.BalQty*u.Rate) AS OnHandQty, 
                (SELECT (SUM(COALESCE(p.SmallestQty, 0)) - SUM(COALESCE(p.TransferedQty, 0)) + 
                SUM(COALESCE(p.FOCQty, 0)) - SUM(COALESCE(p.FOCTransferedQty, 0)))/COALESCE(p.Rate,1) FROM PO
				INNER JOIN PODTL p ON p.DocKey = PO.DocKey 
				WHERE p.ItemCode = a.ItemCode AND p.UOM = u.UOM AND (PO.Transferable = 'T' AND PO.Cancelled = 'F' AND PO.ToDocType IS NULL) AND (PO.Cancelled = 'F' AND PO.Transferable = 'T' AND PO.ToDocType IS NULL)
                AND ((p.SmallestQty - p.TransferedQty) > 0 OR (p.FOCQty - p.FOCTransferedQty) > 0) AND PO.Transferable = 'T' AND p.Transferable = 'T' AND PO.Cancelled = 'F' GROUP BY p.Rate)*u.Rate AS POQty,
				(SELECT (SUM(COALESCE(s.SmallestQty, 0)) - SUM(COALESCE(s.TransferedQty, 0)) + 
				SUM(COALESCE(s.FOCQty, 0)) - SUM(COALESCE(s.FOCTransferedQty, 0)))/COALESCE(s.Rate,1) FROM SO 
				INNER JOIN SODTL s ON s.DocKey = SO.DocKey 
				WHERE s.ItemCode = a.ItemCode AND s.UOM = u.UOM AND (SO.Transferable = 'T' And SO.Cancelled = 'F' AND SO.ToDocType IS NULL) 
				AND ((s.SmallestQty - s.TransferedQty) > 0 OR (s.FOCQty - s.FOCTransferedQty) > 0) AND SO.Transferable = 'T' And s.Transferable = 'T' AND SO.Cancelled = 'F' GROUP BY s.Rate)*u.Rate AS SOQty,
                (SELECT SUM(COALESCE(a1.Qty,0) - COALESCE(a1.TransferedQty,0)) FROM ASMOrder a1 
                INNER JOIN Item ON a1.ItemCode = Item.ItemCode
                LEFT OUTER JOIN ItemUOM uA1 ON uA1.ItemCode = a1.ItemCode AND uA1.UOM = Item.BaseUOM
                WHERE a1.ItemCode = a.ItemCode AND uA1.UOM = u.UOM)AS AOQty,
                (-(COALESCE((SELECT SUM(COALESCE(a2.Qty,0) - COALESCE(a2.TransferedQty,0)) FROM ASMOrderDtl a2 
                    INNER JOIN Item ON a2.ItemCode = Item.ItemCode
                    LEFT OUTER JOIN ItemUOM uA2 ON uA2.ItemCode = a2.ItemCode AND uA2.UOM = Item.BaseUOM
                    WHERE a2.ItemCode = a.ItemCode AND uA2.UOM = u.UOM),0))) AS AODtlQty
                INTO #Temp FROM PackageDTL a INNER JOIN ItemUOM u ON u.ItemCode = a.ItemCode
                LEFT OUTER JOIN Package b ON a.DocKey = b.DocKey
				WHERE b.PackageCode =@PackageCode ";

            // Per item, the scaled quantities are summed with nulls treated as 0, and AvailableQty
            // uses the same formula as GetItemPackage3. The self-join to #Temp again supplies the
            // base UOM name.
            string sql2 = @"SELECT a.ItemCode, a.Description, b.UOM, a.RequiredQty, a.UnitPrice, a.SubTotal, SUM(a.OnHandQty) AS OnHandQty, SUM(COALESCE(a.POQty,0)) AS POQty, SUM(COALESCE(a.SOQty,0)) AS SOQty,
                (SUM(COALESCE(a.AOQty,0))+ SUM(COALESCE(a.AODtlQty,0))) AS AOQty1,SUM(a.OnHandQty-COALESCE(a.SOQty,0)+COALESCE(a.POQty,0)+COALESCE(a.AOQty,0)+COALESCE(a.AODtlQty,0)) AS AvailableQty 
                INTO #Temp1 
                FROM #Temp a INNER JOIN Item ON a.ItemCode = Item.ItemCode 
				LEFT OUTER JOIN #Temp b 
                ON b.ItemCode = a.ItemCode AND b.UOM = Item.BaseUOM 
                GROUP BY a.ItemCode, a.Description, b.UOM, a.RequiredQty, a.UnitPrice, a.SubTotal ";

            string sql3 = @"SELECT ItemCode, Description, UOM, RequiredQty, UnitPrice, SubTotal ,OnHandQty, POQty, SOQty, AOQty1, AvailableQty, AvailableQty/RequiredQty AS MaxQty FROM #Temp1";

            string fullSql = sql1 + "\n" + sql2 + "\n" + sql3;

            return ExecuteSQL(fullSql, packageCode);
        }

        private DataTable ExecuteSQL(string cmdTxt, string packageCode)
        {
            SqlConnection conn = new SqlConnection(myDBSetting.ConnectionString);
            SqlCommand itemCmd = new SqlCommand(cmdTxt, conn);
            // The timeout comes from the general SearchCommandTimeout setting, since these batches
            // can run longer than the default.
            itemCmd.CommandTimeout = GeneralSetting.GetOrCreate(myDBSetting).SearchCommandTimeout;
            if (myResultDataSet.Tables.Contains("SubItem"))
                myResultDataSet.Tables.Remove("SubItem");

            try
            {
                // The table is named SubItem, the name the helper's GetReportDataSource later
                // reads from its dataset.
                DataTable tb = new DataTable("SubItem");
                conn.Open();
                itemCmd.CommandText = cmdTxt;
                SqlDataAdapter da = new SqlDataAdapter(itemCmd);
                da.SelectCommand.Parameters.Add("@PackageCode", SqlDbType.NVarChar, 30).Value = packageCode;

                da.Fill(tb);

                return tb;
            }
            catch (SqlException sqlex)
            {
                // A handled SqlException falls through to return null, so callers receive null
                // rather than an empty table.
                DataError.HandleSqlException(sqlex);
            }
            finally
            {
                conn.Close();
                conn.Dispose();
            }
            return null;
        }
    }
}
