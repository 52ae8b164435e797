/*
 * Runs the worksheet query against SQL Server as one batch of statements. GetItemQty first selects
 * into a temp table from items, UOMs and the fragments built by the form helper. Outside multi-UOM
 * mode, a second statement aggregates that detail per item into #TempBalQty, and a third joins the
 * totals back to the detail into #TempInventory. myFinalizeSQL follows, and the rows are filled
 * into the data set under INVENTORYITEMQTY.
 */
using System.Data.SqlClient;
using CYDETOR.TelroNex.Settings;

namespace CYDETOR.TelroNex.Stock.InventoryPhysicalWorksheet
{
    public class InventoryPhysicalWorksheetSql : InventoryPhysicalWorksheet
    {
        protected GeneralSetting myGeneralSetting;

        internal InventoryPhysicalWorksheetSql(CYDETOR.Data.DBSetting dbSetting) : base(dbSetting)
		{
            myGeneralSetting = GeneralSetting.GetOrCreate(myDBSetting);
		}

        public override void GetItemQty()
        {
			string selectQuery;
			string SelectQuery1;
			string finalSelectQuery;
			string query;

			// Multi-UOM keeps one unconverted row per UOM, so it writes straight to #TempInventory
			// and skips both aggregation statements.
			if (myUOMOption == ShowUOMOption.ShowMultiUOM)
			{
                if (!myIncludeNonTransactionItem)
                {
					// DISTINCT removes identical rows that the joins in myJoinSQL may produce.
					selectQuery = "SELECT DISTINCT " + ReportBuilderString() + "i.ItemCode, u.UOM, i.Description AS ItemDesc, i.Desc2 AS ItemDesc2, i.ItemGroup, g.Description AS ItemGroupDesc, i.ItemType, t.Description AS ItemTypeDesc" +
                                      mySelectedColSQL + " INTO #TempInventory FROM Item i " + myJoinSQL + " WHERE  i.StockControl = 'T'" + myWhereSQL;
                }
                else
                {
                    // Including items without transactions starts from every UOM paired with each
                    // batch of its item, plus one null-batch row per UOM; by location, each of
                    // these rows is repeated for every location. Example: 2 UOMs, 1 batch and 3
                    // locations give 2*1*3 + 2*3 = 12 rows.
                    string itemqry = "";
                    if (myByLocation)
                    {
                        itemqry = "(SELECT x.ItemCode, x.UOM, ba.BatchNo, l.Location from location l, itemuom x, itembatch ba where x.itemcode=ba.itemcode union all SELECT x.ItemCode, x.UOM, null as BatchNo, l.Location from Location l, ItemUom x)";
                    }
                    else
                    {
                        itemqry = "(SELECT x.ItemCode, x.UOM, ba.BatchNo from itemuom x, itembatch ba where x.itemcode=ba.itemcode union all SELECT x.ItemCode, x.UOM, null as BatchNo from ItemUom x)";
                    }

                    selectQuery = "SELECT u.*, i.Description AS ItemDesc, i.Desc2 AS ItemDesc2, i.ItemGroup, g.Description AS ItemGroupDesc, i.ItemType, t.Description AS ItemTypeDesc" +
                                     mySelectedColSQL + " INTO #TempInventory FROM " + itemqry + " u LEFT OUTER JOIN Item i ON i.ItemCode=u.ItemCode LEFT OUTER JOIN ItemGroup g ON g.ItemGroup = i.ItemGroup LEFT OUTER JOIN ItemType t ON t.ItemType = i.ItemType " +
                                      " WHERE  i.StockControl = 'T'" + myWhereSQL;
                }
                SelectQuery1 = "";
                finalSelectQuery = "";
			}
			else
			{
				if (!myIncludeNonTransactionItem)
				{
					// UOMRate, ReportUOMRate and BasicUOM are carried into #TempItemDtl because
					// the aggregation statement converts quantities with them.
					selectQuery = "SELECT DISTINCT " + ReportBuilderString() + "i.ItemCode, u.UOM, u.Rate AS UOMRate, i.Description AS ItemDesc, i.Desc2 AS ItemDesc2, i.ItemGroup, g.Description AS ItemGroupDesc, i.ItemType, t.Description AS ItemTypeDesc, " +
                                      "i.ReportUOM AS ReportUOM, r.Rate AS ReportUOMRate, i.BaseUOM AS BasicUOM" + mySelectedColSQL + " INTO #TempItemDtl FROM Item i " +
							          myJoinSQL + " WHERE  i.StockControl = 'T'" + myWhereSQL;
                }
                else
                {
                    string itemqry = "";
                    if (myByLocation)
                    {
                        itemqry = "(SELECT x.ItemCode, x.UOM, x.Rate AS UOMRate, ba.BatchNo, l.Location from location l, itemuom x, itembatch ba where x.itemcode=ba.itemcode union all SELECT x.ItemCode, x.UOM, x.Rate AS UOMRate, null as BatchNo, l.Location from Location l, ItemUom x)";
                    }
                    else
                    {
                        itemqry = "(SELECT x.ItemCode, x.UOM, x.Rate AS UOMRate, ba.BatchNo from itemuom x, itembatch ba where x.itemcode=ba.itemcode union all SELECT x.ItemCode, x.UOM, x.Rate AS UOMRate, null as BatchNo from ItemUom x)";
                    }

                    selectQuery = "SELECT u.*, i.Description AS ItemDesc, i.Desc2 AS ItemDesc2, i.ItemGroup, g.Description AS ItemGroupDesc, i.ItemType, t.Description AS ItemTypeDesc, " +
                                     "i.ReportUOM AS ReportUOM, r.Rate AS ReportUOMRate, i.BaseUOM AS BasicUOM" + mySelectedColSQL + " INTO #TempItemDtl FROM " + itemqry + " u LEFT OUTER JOIN Item i ON i.ItemCode=u.ItemCode LEFT OUTER JOIN ItemGroup g ON g.ItemGroup = i.ItemGroup LEFT OUTER JOIN ItemType t ON t.ItemType = i.ItemType LEFT OUTER JOIN ItemUOM r ON r.ItemCode = i.ItemCode AND r.UOM = i.ReportUOM" +
                                      " WHERE  i.StockControl = 'T'" + myWhereSQL;
                }

				// Without non-transaction items, rows whose AvailableQty subquery found no
				// movement are NULL and are left out; otherwise every detail row is aggregated.
				if (!myIncludeNonTransactionItem)
				{
					SelectQuery1 = "SELECT " + ReportBuilderString() + mySelectedColSQL1 + " INTO #TempBalQty FROM #TempItemDtl WHERE " +
								   "AvailableQty IS NOT NULL GROUP BY " + myGroupBySQL;
				}
				else
				{
					SelectQuery1 = "SELECT " + ReportBuilderString() + mySelectedColSQL1 + " INTO #TempBalQty FROM #TempItemDtl GROUP BY " + myGroupBySQL;
				}

				// Here b is the aggregated #TempBalQty and d the detail; myJoinKeySQL matches them
				// on item, UOM and, when shown, batch and location.
				finalSelectQuery = "SELECT " + myFinalSelectCol + ", b.AvailableQty, b.ConsignQty" +
							                    " INTO #TempInventory FROM #TempBalQty b " +
							                    "LEFT OUTER JOIN #TempItemDtl d ON " + myJoinKeySQL;
			}

			// All statements go in one command on one connection because # temp tables exist only
			// for that session.
			query = selectQuery + "\n" + SelectQuery1 + "\n" + finalSelectQuery + "\n" + myFinalizeSQL;
			// A new connection is opened for each run, with the search timeout from general
			// settings, and is closed and disposed in finally even when the query fails.
			SqlConnection conn = new SqlConnection(myDBSetting.ConnectionString);
			myCmd.Connection = conn;
			myCmd.CommandTimeout = myGeneralSetting.SearchCommandTimeout;

			try
			{
				conn.Open();
				myCmd.CommandText = query;
				SqlDataAdapter da = new SqlDataAdapter(myCmd);
				da.Fill(myInventoryPhysicalWorksheetDataSet, INVENTORYITEMQTY);
			}
			catch (SqlException e)
			{
				// SQL errors go to the shared data-error handler instead of propagating from here.
				CYDETOR.Data.DataError.HandleSqlException(e);
			}
			finally
			{
				conn.Close();
				conn.Dispose();
			}
		}
    }
}
