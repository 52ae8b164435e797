/*
 * Fills the stock aging dataset with a single SQL batch. The batch first collects item details for
 * stock-controlled items into #TempItemDtl, with one row per item UOM. It then runs the inherited
 * balance SQL, which must create #TempBalTable, and finally joins the balances to the details,
 * dropping zero balances. Grouping, location, batch, join and order fragments all come from the
 * base class state.
 */
using CYDETOR.Data;
using System.Data.SqlClient;
using CYDETOR.TelroNex.SearchFilter;

namespace CYDETOR.TelroNex.Stock.StockAging
{
    public class StockAgingSql: StockAging
    {
        #region Member Variables
        protected Settings.GeneralSetting myGeneralSetting;
        #endregion

        #region Constructor
        internal StockAgingSql(DBSetting dbSetting)
            : base(dbSetting)
        {
            myGeneralSetting = Settings.GeneralSetting.GetOrCreate(myDBSetting);
        }
        #endregion	

        public override void GetStockAging()
        {
            // LEFT joins keep items that have no group, type or UOM rows; the second ItemUOM join,
            // aliased r, picks the rate of the item's report UOM.
            string sItemDtlSQL = @"SELECT i.ItemCode, u.UOM, u.Rate AS UOMRate, i.Description AS ItemDesc, i.Desc2 AS ItemDesc2,
									i.FurtherDescription AS ItemFurtherDesc, i.ItemGroup AS ItemGroup, g.Description AS ItemGroupDesc,
									i.ItemType AS ItemType, t.Description AS ItemTypeDesc, " + myItemGroupBySQL + @", i.ReportUOM, r.Rate AS ReportUOMRate, i.BaseUOM AS BasicUOM
								INTO #TempItemDtl
								FROM Item i
								LEFT OUTER JOIN ItemUOM u
								ON u.ItemCode = i.ItemCode
								LEFT OUTER JOIN ItemGroup g
								ON g.ItemGroup = i.ItemGroup
								LEFT OUTER JOIN ItemType t
								ON t.ItemType = i.ItemType			
								LEFT OUTER JOIN ItemUOM r
								ON r.ItemCode = i.ItemCode
								AND r.UOM = i.ReportUOM
								WHERE i.StockControl = 'T'";

            string sBalSQL = myBalSQL;

            // Rows are matched on both ItemCode and UOM, so each balance row gets the details for
            // its own UOM.
            string sMainSQL = @"SELECT " + ReportBuilderString() + "b.*, d.ItemDesc, d.ItemDesc2, d.ItemFurtherDesc, d.ItemGroup, d.ItemGroupDesc, d.ItemType, d.ItemTypeDesc, d.GroupID, d.GroupIDName, d.GroupIDDescription, d.SortID, d.UOMRate, d.ReportUOM, d.ReportUOMRate, d.BasicUOM" +
                                myLocationInfo + myBatchInfo + @"
								FROM #TempBalTable b
								LEFT OUTER JOIN #TempItemDtl d
								ON d.ItemCode = b.ItemCode
								AND d.UOM = b.UOM " + myJoinSQL + @"
								WHERE b.BalanceQty<>0 
								ORDER BY " + myOrderBySQL; 

            // The three statements are sent as one batch on one connection so the temp tables stay
            // alive for the final select.
            string sSQL = sItemDtlSQL + "\n" + sBalSQL + "\n" + sMainSQL;

            // A new connection is used for each call and closed in finally; SQL errors go to
            // DataError.HandleSqlException and other exceptions propagate.
            SqlConnection oConnection = new SqlConnection(myDBSetting.ConnectionString);
            myCmd.Connection = oConnection;
            myCmd.CommandTimeout = myGeneralSetting.SearchCommandTimeout;
            try
            {
                oConnection.Open();
                myCmd.CommandText = sSQL;

                SqlDataAdapter oDataAdapter = new SqlDataAdapter(myCmd);
                oDataAdapter.Fill(myStockAgingDataSet, StockAging.TEMPSTOCKAGINGTABLENAME);
            }
            catch (SqlException oSqlExp)
            {
                DataError.HandleSqlException(oSqlExp);
            }
            finally
            {
                oConnection.Close();
                oConnection.Dispose();
            }           
        }        
    }
}
