/*
 * Builds and runs the SQL Server batch behind GetReorderItem from fragments and flags held by the
 * ReorderAdvice base. The first statement fills #TempItemDtl with item details and reorder levels.
 * The second fills #TempBalQty with grouped balance quantities, and the third fills #TempResultTbl
 * with available quantity divided by the purchase UOM rate. The base's finalize SQL follows. All
 * of this runs as one command text on one connection, so later statements can read the temp tables
 * created earlier, and the returned rows fill the dataset's reorder item table.
 */
using CYDETOR.Data;
using CYDETOR.TelroNex.Settings;
using System.Data.SqlClient;

namespace CYDETOR.TelroNex.Stock.ReorderAdvice
{
    public class ReorderAdviceSql : ReorderAdvice
    {
        protected GeneralSetting myGeneralSetting;

        internal ReorderAdviceSql(DBSetting dbSetting)
            : base(dbSetting)
        {
            // Read once here; its search timeout is applied to the command below.
            this.myGeneralSetting = GeneralSetting.GetOrCreate(this.myDBSetting);
        }
        public override void GetReorderItem()
        {
            string sqlItem
                = "SELECT DISTINCT " + ReportBuilderString() + "i.ItemCode, " + myUOMType + " AS UOM, i.ItemGroup, g.Description AS ItemGroupDesc, i.ItemType, t.Description AS ItemTypeDesc, i.Description AS ItemDesc, i.Desc2 AS ItemDesc2 {0}"
                + "," + mySelectedColSQL + " INTO #TempItemDtl "
                + "FROM Item i " + myJoinSQL
                + " WHERE  i.StockControl = 'T'" + myWhereSQL;
            // The placeholder is replaced with the reorder level columns from ItemUOM alias u.
            sqlItem = string.Format(sqlItem, ", u.MinQty, u.MaxQty, u.NormalLevel, u.ReOLevel, u.ReOQty");

            string sqlBalQty
                = "SELECT " + ReportBuilderString() + mySelectedColSQL1 + myBalQtySQL + " INTO #TempBalQty "
                + "FROM Item i " + myJoinSQL1
                + " WHERE  i.StockControl = 'T'" + myWhereSQL
                + " GROUP BY " + myGroupBySQL;

            string sqlResultTbl = "";
            // When all UOMs are calculated, no result-table statement is built and only the
            // finalize SQL is appended.
            if (myCalculateAllUOM == false)
            {
                if (myIncludePOSO == true)
                {
                    // Each term is wrapped in COALESCE so a NULL PO, SO or other quantity does not
                    // make the whole sum NULL. Dividing by PurchaseUOMRate turns 24 with a rate of
                    // 12 into 2.
                    if (myByLocation)
                        sqlResultTbl = "SELECT d.ItemCode, d.UOM, d.Location, SUM((COALESCE(a.AvailableQty,0) + COALESCE(a.POQty,0) - COALESCE(a.SOQty,0) + COALESCE(a.AOQty,0) + COALESCE(a.AODtlQty,0))/d.PurchaseUOMRate) AS AvailableQty " +
                                        "INTO #TempResultTbl " +
                                        "FROM #TempItemDtl d, #TempBalQty a " +
                                        "WHERE d.ItemCode = a.ItemCode AND ISNULL(d.Location,'') = ISNULL(a.Location,'') " +
                                        "GROUP BY d.ItemCode, d.UOM, d.Location\n";
                    else
                        sqlResultTbl = "SELECT d.ItemCode, d.UOM, SUM((COALESCE(a.AvailableQty,0) + COALESCE(a.POQty,0) - COALESCE(a.SOQty,0) + COALESCE(a.AOQty,0) + COALESCE(a.AODtlQty,0))/d.PurchaseUOMRate) AS AvailableQty " +
                                        "INTO #TempResultTbl " +
                                        "FROM #TempItemDtl d, #TempBalQty a " +
                                        "WHERE d.ItemCode = a.ItemCode " +
                                        "GROUP BY d.ItemCode, d.UOM\n";
                }
                else
                {
                    // ISNULL on both sides lets rows with no location match each other, since NULL
                    // = NULL is not true in SQL.
                    if (myByLocation)
                        sqlResultTbl = "SELECT d.ItemCode, d.UOM, d.Location, SUM(a.AvailableQty/d.PurchaseUOMRate) AS AvailableQty " +
                                        "INTO #TempResultTbl " +
                                        "FROM #TempItemDtl d, #TempBalQty a " +
                                        "WHERE d.ItemCode = a.ItemCode AND ISNULL(d.Location,'') = ISNULL(a.Location,'') " +
                                        "GROUP BY d.ItemCode, d.UOM, d.Location\n";
                    else
                        sqlResultTbl = "SELECT d.ItemCode, d.UOM, SUM(a.AvailableQty/d.PurchaseUOMRate) AS AvailableQty " +
                                        "INTO #TempResultTbl " +
                                        "FROM #TempItemDtl d, #TempBalQty a " +
                                        "WHERE d.ItemCode = a.ItemCode " +
                                        "GROUP BY d.ItemCode, d.UOM\n";
                }
            }

            sqlResultTbl += myFinalizeSQL;

            string SQLselectPrint = sqlItem + "\n" + sqlBalQty + "\n" + sqlResultTbl;

            SqlConnection con = new SqlConnection(myDBSetting.ConnectionString);
            myCmd.Connection = con;
            myCmd.CommandTimeout = this.myGeneralSetting.SearchCommandTimeout;

            try
            {
                con.Open();
                myCmd.CommandText = SQLselectPrint;
                SqlDataAdapter adapter = new SqlDataAdapter(myCmd);
                // The data adapter reads whatever rows the batch returns into the dataset table
                // named by REORDERITEMTABLENAME.
                adapter.Fill(myReorderAdviceDataSet, REORDERITEMTABLENAME);
            }
            catch (SqlException e)
            {
                // Only SqlException is handled here; other exceptions propagate. The finally block
                // closes and disposes the connection on both paths.
                DataError.HandleSqlException(e);
            }
            finally
            {
                con.Close();
                con.Dispose();
            }
        }
    }
}
