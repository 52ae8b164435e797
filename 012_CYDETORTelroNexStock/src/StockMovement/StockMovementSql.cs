/*
 * Runs the SQL Server queries behind a stock movement inquiry and fills tables of the inherited
 * dataset, one override per table. QueryItem lists distinct item, UOM, batch and location rows in
 * range, and QuerySumStock sums quantities per document type. QueryBF sums quantities before
 * @FromDate as brought-forward. QueryNonTransactionItem adds combinations with no stock rows into
 * that same brought-forward table. All queries run on the caller's command and reuse its
 * parameters.
 */
using System;
using System.Linq;
using CYDETOR.Data;
using System.Data.SqlClient;
using CYDETOR.TelroNex.Settings;

namespace CYDETOR.TelroNex.Stock.StockMovement
{
    public class StockMovementSql : StockMovement
    {
        protected GeneralSetting myGeneralSetting;
        /// <summary>
        /// These document types are inlined into IN lists, and QuerySumStock treats them apart from
        /// all other types.
        /// </summary>
        private string stockType2 = "'AS', 'SA', 'ST', 'UC'";
        internal StockMovementSql(DBSetting dbSetting)
            : base(dbSetting)
        {
            myGeneralSetting = GeneralSetting.GetOrCreate(myDBSetting);
        }

        /// <summary>
        /// Filtering on i.StockControl in WHERE drops stock rows that have no matching item despite
        /// the LEFT JOIN. The date and where fragments are joined directly, which expects the date
        /// fragment to end with " AND " whenever a where fragment follows, as
        /// StockMovementFormHelper.Inquire builds it.
        /// </summary>
        protected override void QueryItem(SqlCommand cmd)
        {
            string sql = "select DISTINCT " + this.ReportBuilderString() + @"s.ItemCode, i.Description AS ItemDesc, i.Desc2 AS ItemDesc2, 
            s.UOM, s.BatchNo, b.ExpiryDate, s.Location, l.Description As LocationDesc, i.ItemGroup, i.ItemType,
            g.Description AS ItemGroupDesc, t.Description AS ItemTypeDesc, u.Rate, i.ReportUOM, r.Rate AS ReportUOMRate, i.BaseUOM AS SmallestUOM, "
            + this.myGroupingSQL +
            @" FROM StockDtl s LEFT OUTER JOIN Item i ON i.ItemCode = s.ItemCode
                LEFT OUTER JOIN Location l ON s.Location = l.Location
                LEFT OUTER JOIN ItemGroup g ON i.ItemGroup = g.ItemGroup
                LEFT OUTER JOIN ItemType t ON i.ItemType = t.ItemType
                LEFT OUTER JOIN ItemUOM u ON u.ItemCode = s.ItemCode AND u.UOM = s.UOM
                LEFT OUTER JOIN ItemBatch b ON b.ItemCode = s.ItemCode AND b.BatchNo = s.BatchNo
                LEFT OUTER JOIN ItemUOM r ON r.ItemCode = s.ItemCode AND r.UOM = i.reportUOM
                WHERE i.StockControl='T' AND " + myDateSQL + myWhereSQL;

            ExecuteSQL(cmd, sql, ITEMTABLENAME);
        }

        /// <summary>
        /// Has three UNION ALL parts with identical columns: other document types summed per key,
        /// then listed types with positive quantities, then listed types with negative quantities.
        /// Inflows and outflows of listed types are therefore not netted. For example, +5 and -3
        /// under one listed type give rows 5 and -3, not 2. The final ORDER BY sorts the whole
        /// union.
        /// </summary>
        protected override void QuerySumStock(SqlCommand cmd)
        {
            string sql = "SELECT " + this.ReportBuilderString() + @"s.ItemCode, s.UOM, s.DocType, s.Location, s.BatchNo, SUM(s.Qty) AS Qty FROM StockDTL s 
                                LEFT OUTER JOIN Item i ON i.ItemCode = s.ItemCode LEFT OUTER JOIN ItemBatch b 
                                ON b.ItemCode = s.ItemCode AND b.BatchNo = s.BatchNo WHERE i.StockControl='T' AND " + myDateSQL + myWhereSQL
                + " AND s.DocType NOT IN(" + stockType2 + ") GROUP BY s.ITEMCODE, s.UOM, s.DocType, S.Location, s.BatchNo";
            string sql2 = "SELECT " + this.ReportBuilderString() + @"s.ItemCode, s.UOM, s.DocType, s.Location, s.BatchNo, SUM(s.Qty) AS Qty FROM StockDTL s 
                                LEFT OUTER JOIN Item i ON i.ItemCode = s.ItemCode LEFT OUTER JOIN ItemBatch b 
                                ON b.ItemCode = s.ItemCode AND b.BatchNo = s.BatchNo WHERE i.StockControl='T' AND " + myDateSQL + myWhereSQL
                + " AND s.DocType IN(" + stockType2 + ") AND s.Qty > 0 GROUP BY s.ITEMCODE, s.UOM, s.DocType, S.Location, s.BatchNo";
            string sql3 = "SELECT " + this.ReportBuilderString() + @"s.ItemCode, s.UOM, s.DocType, s.Location, s.BatchNo, SUM(s.Qty) AS Qty FROM StockDTL s 
                                LEFT OUTER JOIN Item i ON i.ItemCode = s.ItemCode LEFT OUTER JOIN ItemBatch b 
                                ON b.ItemCode = s.ItemCode AND b.BatchNo = s.BatchNo WHERE i.StockControl='T' AND " + myDateSQL + myWhereSQL
                + " AND s.DocType IN(" + stockType2 + ") AND s.Qty < 0 GROUP BY s.ITEMCODE, s.UOM, s.DocType, S.Location, s.BatchNo";
            string sqlAlt = sql + " UNION ALL " + sql2 + " UNION ALL " + sql3 + " ORDER BY s.ItemCode, s.Location, s.UOM, s.BatchNo";
            ExecuteSQL(cmd, sqlAlt, SUMSTOCKTEMPTABLENAME);
        }

        protected override void QueryBF(SqlCommand cmd)
        {
            string sql = @"select " + this.ReportBuilderString() + @"s.ItemCode, SUM(s.Qty) AS BFQty, i.Description AS ItemDesc, i.Desc2 AS ItemDesc2, 
            s.UOM, s.BatchNo, b.ExpiryDate, s.Location, l.Description As LocationDesc, i.ItemGroup, i.ItemType,
            g.Description AS ItemGroupDesc, t.Description AS ItemTypeDesc, u.Rate, i.ReportUOM, r.Rate AS ReportUOMRate ,i.BaseUOM AS SmallestUOM, "
            + this.myGroupingSQL +
            @" FROM StockDtl s LEFT OUTER JOIN Item i ON i.ItemCode = s.ItemCode
                LEFT OUTER JOIN Location l ON s.Location = l.Location
                LEFT OUTER JOIN ItemGroup g ON i.ItemGroup = g.ItemGroup
                LEFT OUTER JOIN ItemType t ON i.ItemType = t.ItemType
                LEFT OUTER JOIN ItemUOM u ON u.ItemCode = s.ItemCode AND u.UOM = s.UOM
                LEFT OUTER JOIN ItemBatch b ON b.ItemCode = s.ItemCode AND b.BatchNo = s.BatchNo
                LEFT OUTER JOIN ItemUOM r ON r.ItemCode = s.ItemCode AND r.UOM = i.reportUOM  
                WHERE s.DocDate < @FromDate AND i.StockControl='T'";
            if (myWhereSQL != "")
            {
                sql = sql + " AND " + this.myWhereSQL;
            }
            sql = sql + " GROUP BY s.ItemCode, i.Description, i.Desc2, s.UOM, s.Location, s.BatchNo, b.ExpiryDate, l.Description" +
                ", i.ItemGroup, i.ItemType, g.Description, t.Description, u.Rate, i.ReportUOM, r.Rate, i.BaseUOM, " + this.myGroupByFields;
            ExecuteSQL(cmd, sql, STOCKBFTABLENAME);
        }

        protected override void QueryNonTransactionItem(SqlCommand cmd)
        {
            string sql = @"SELECT a.ItemCode, a.UOM, a.Rate, a.BatchNo, a.ExpiryDate, a.Location, a.ItemDesc, a.ItemDesc2, a.ItemGroup, a.ItemType, a.ItemGroupDesc, 
                a.ItemTypeDesc, a.ReportUOM, a.ReportUOMRate, a.SmallestUOM, a.SortID, l.LocationDescription As LocationDesc, null As BFQty, ' ' AS GroupID, 
                'None' AS GroupIDName, ' ' AS GroupIDDescription FROM
                (SELECT u.*, i.Description AS ItemDesc, i.Desc2 AS ItemDesc2, i.ItemGroup, i.ReportUOM, i.IsActive, r.Rate AS ReportUOMRate, i.BaseUOM AS SmallestUOM, 
                g.Description AS ItemGroupDesc, i.ItemType, t.Description AS ItemTypeDesc, i.itemCode AS SortID,
                (SELECT SUM(s.Qty) FROM StockDtl s LEFT OUTER JOIN ItemBatch bc ON bc.ItemCode = s.ItemCode AND bc.BatchNo = s.BatchNo 
                WHERE s.DocDate<=@FromDate AND s.ItemCode = i.ItemCode AND s.UOM = u.UOM AND ISNULL(s.BatchNo,'') = ISNULL(u.BatchNo,'') 
                AND s.Location = u.Location GROUP BY s.ItemCode, s.UOM, s.BatchNo, s.Location) AS AvailableQty
                FROM
                (SELECT x.ItemCode, x.UOM, x.Rate, ba.BatchNo, ba.ExpiryDate, l.Location
                from location l, itemuom x, itembatch ba
                where x.itemcode=ba.itemcode
                union all
                SELECT x.ItemCode, x.UOM, x.Rate, null as BatchNo, null as ExpiryDate, l.Location
                from Location l, ItemUom x)  
                u LEFT OUTER JOIN Item i ON i.ItemCode=u.ItemCode
                LEFT OUTER JOIN ItemGroup g ON g.ItemGroup = i.ItemGroup
                LEFT OUTER JOIN ItemUOM r ON r.ItemCode = i.ItemCode AND r.UOM = i.reportUOM 
                LEFT OUTER JOIN ItemType t ON t.ItemType = i.ItemType 
                WHERE  i.StockControl = 'T')a LEFT OUTER JOIN vLocation l ON l.Location = a.Location
                LEFT OUTER JOIN item i ON i.ItemCode = a.ItemCode Where a.AvailableQty is NULL ";

            if (myWhereSQL != "")
            {
                // The where fragment is re-aliased to the derived table a and stored back into
                // myWhereSQL, so any later query on this instance sees the rewritten text.
                myWhereSQL = myWhereSQL.Replace("s.", "a.");
                myWhereSQL = myWhereSQL.Replace("b.ExpiryDate", "a.ExpiryDate");
                myWhereSQL = myWhereSQL.Replace("i.IsActive", "a.IsActive");
                sql = sql + " AND " + myWhereSQL;
            }
            ExecuteSQL(cmd, sql, STOCKBFTABLENAME);
        }

        /// <summary>
        /// Opens a new connection per query on the shared command, so earlier parameters stay
        /// bound. SqlExceptions go to DataError.HandleSqlException, and the connection is closed
        /// and disposed in every case.
        /// </summary>
        private void ExecuteSQL(SqlCommand cmd, string cmdTxt, string dataTableName)
        {
            SqlConnection dbConnection = new SqlConnection(myDBSetting.ConnectionString);
            cmd.Connection = dbConnection;
            cmd.CommandText = cmdTxt;
            cmd.CommandTimeout = myGeneralSetting.SearchCommandTimeout;
            try
            {
                dbConnection.Open();
                SqlDataAdapter selectAdapter = new SqlDataAdapter(cmd);

                // Fill creates the named table on first use and appends rows on later calls, which
                // is how QueryNonTransactionItem adds to QueryBF's table.
                selectAdapter.Fill(myStockMovementDataSet, dataTableName);
            }
            catch (SqlException ex)
            {
                DataError.HandleSqlException(ex);
            }
            finally
            {
                dbConnection.Close();
                dbConnection.Dispose();
            }
        }
    }
}
