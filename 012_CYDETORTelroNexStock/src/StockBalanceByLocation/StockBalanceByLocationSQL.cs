/*
 * Supplies the SQL Server queries behind the three overridable steps of StockBalanceByLocation.
 * These are the stock balance per item, UOM, batch and location up to FromDate, the item, UOM,
 * batch and location combinations with no movement, and the serial numbers of the items found.
 * Each query gets its own transaction from myDBSetting, and its rows are filled into the inherited
 * myDsResult under the base class's table names. The item, item group and item type filters from
 * the criteria are joined into one condition the same way in both balance queries. A SqlException
 * goes to DataError.HandleSqlException, and EndTransaction always runs in finally.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using CYDETOR.Data;

namespace CYDETOR.TelroNex.Stock.StockBalanceByLocation
{
    public class StockBalanceByLocationSQL : StockBalanceByLocation
    {
        #region Overridable method

        /// <summary>
        /// The placeholders are filled by String.Format below. {0} is the join condition that picks
        /// the report UOM row u1, {1} is the extra WHERE text, and {2} is the HAVING clause.
        /// </summary>
        protected override void GetStockBalance(string whereSQL, string UOMOptionWhereSQL, string stockLocation)
        {
            // TotalQty converts each movement from its own UOM to the chosen UOM. For example, Qty
            // 2 in a UOM with Rate 12, shown in a UOM with Rate 6, gives 2*12/6 = 4. For
            // CostingMethod 0 the cost is the movement UOM cost times Qty; otherwise it is
            // TotalCost less AdjustedCost.
            string sql = @"SELECT s.ItemCode, u1.UOM, u1.Rate, u1.Shelf, ISNULL(s.BatchNo,'') AS BatchNo, i.Description, i.Desc2, i.ItemGroup, i.ItemType, s.Location, CostingMethodString = CASE WHEN i.CostingMethod = 0 THEN 'Fixed Cost' WHEN i.CostingMethod = 1 THEN 'Weighted Average' WHEN i.CostingMethod = 2 THEN 'FIFO' WHEN i.CostingMethod = 3 THEN 'LIFO' ELSE 'Most Recently' END, b.ExpiryDate, SUM(s.Qty*u.Rate/u1.Rate) AS TotalQty, TotalCost = CASE WHEN i.CostingMethod = 0 THEN SUM(ISNULL(u.Cost, 0) * s.Qty) ELSE SUM(s.TotalCost - s.AdjustedCost) END FROM StockDtl s INNER JOIN Item i ON i.ItemCode=s.ItemCode LEFT OUTER JOIN ItemUOM u ON u.ItemCode=s.ItemCode AND u.UOM=s.UOM LEFT OUTER JOIN ItemUOM u1 ON u1.ItemCode=s.ItemCode AND {0} LEFT OUTER JOIN ItemBatch b ON b.ItemCode=s.ItemCode AND b.BatchNo=s.BatchNo WHERE s.DocDate<=@FromDate AND i.StockControl='T'{1} GROUP BY s.ItemCode,u1.UOM, u1.Rate, u1.Shelf, ISNULL(s.BatchNo,''), i.Description, i.Desc2, i.ItemGroup, i.ItemType, s.Location, i.CostingMethod, b.ExpiryDate{2}";

            DBSetting dbSetting = myDBSetting.StartTransaction();
            try
            {
                SqlCommand cmd = dbSetting.CreateCommand();

                // BuildSQL receives cmd, so each filter can add its own parameters to the same
                // command.
                string stockItemSearch = myCriteria.StockItemFilter.BuildSQL(cmd) ;
                if (stockItemSearch != "")
                    stockItemSearch = stockItemSearch + " AND " ;
                stockItemSearch = stockItemSearch + myCriteria.StockGroupFilter.BuildSQL(cmd) ;
                // The separator is appended unless the text already ends with one. For example, an
                // item filter "A" with an empty group filter gives "A AND ", which is left as it
                // is, and a type filter "T" then makes "A AND T".
                if (!stockItemSearch.EndsWith(" AND "))
                    stockItemSearch = stockItemSearch + " AND " ;
                stockItemSearch = stockItemSearch + myCriteria.StockItemTypeFilter.BuildSQL(cmd);

                // A leftover separator is trimmed. With all three filters empty, the text is " AND
                // ", which the EndsWith branch reduces to "".
                if (stockItemSearch.EndsWith(" AND "))
                    stockItemSearch = stockItemSearch.Substring(0, stockItemSearch.Length - " AND ".Length);
                else if (stockItemSearch.StartsWith(" AND "))
                    stockItemSearch = stockItemSearch.Substring(" AND ".Length, stockItemSearch.Length - " AND ".Length);

                if (stockItemSearch != "")
                {
                    // whereSQL lands right after "i.StockControl='T'" in the query, so it has to
                    // be empty or start with an operator, and the filter is appended with its own
                    // " AND ".
                    whereSQL = whereSQL + " AND " + stockItemSearch;
                }

                string havingSql = "";
                // ShowAllRecords and any other option add no HAVING clause, so zero balances are
                // kept.
                if (myCriteria.ZeroBalanceOption == ZeroBalanceOptions.DoNotShowZeroTotalQty)
                {
                    havingSql = " having (SUM(s.Qty*u.Rate/u1.Rate)!=0) ";
                }
                else if (myCriteria.ZeroBalanceOption == ZeroBalanceOptions.DoNotShowZeroTotalQtyCost)
                {
                    // For fixed cost items the cost is the movement UOM cost times the movement
                    // quantity, as in the shown total cost; other costing methods use the summed
                    // total cost less adjusted cost.
                    havingSql = " having (SUM(s.Qty*u.Rate/u1.Rate)!=0 AND ((i.CostingMethod=0 AND SUM(ISNULL(u.Cost, 0) * s.Qty)!=0) OR (i.CostingMethod>0 AND SUM(s.TotalCost - s.AdjustedCost)!=0))) ";
                }

                // The three fragments are inserted in order into {0}, {1} and {2}.
                sql = String.Format(sql, UOMOptionWhereSQL, whereSQL, havingSql);
                                
                cmd.CommandText = sql;
                cmd.Parameters.AddWithValue("@FromDate", myCriteria.FromDate);
                // @LocationList is bound only when locations are selected. With no locations,
                // stockLocation is not passed at all.
                if (myCriteria.StockLocationList.Count != 0)
                {
                    cmd.Parameters.AddWithValue("@LocationList", stockLocation);
                }

                SqlDataAdapter dataAdapter = new SqlDataAdapter(cmd);
                // Fill adds rows to the MASTERTABLENAME table of myDsResult and creates it if
                // missing. GetStockNonTransaction fills the same table name.
                dataAdapter.Fill(myDsResult, MASTERTABLENAME);

                dbSetting.Commit();
            }
            catch (SqlException sqlEx)
            {
                CYDETOR.Data.DataError.HandleSqlException(sqlEx);
            }
            finally
            {
                // Runs whether the transaction committed or HandleSqlException handled an error.
                dbSetting.EndTransaction();
            }
        }

        /// <summary>
        /// Lists stock-controlled item, UOM, batch and location combinations that have no StockDtl
        /// movement up to FromDate. Candidates come from cross joins with every Location, and a row
        /// is kept only where the correlated sum AvailableQty is NULL. The rows have no TotalQty or
        /// TotalCost columns.
        /// </summary>
        protected override void GetStockNonTransaction(string whereSQL, string stockLocation)
        {
            String u1UOM = String.Empty;
            String uomOption = String.Empty;
            // Each UOM mode sets both the u1 condition of the correlated sum and the candidate
            // list. The modes are the item's report UOM, every UOM, or by default the base UOM.
            if (myCriteria.UOMOption == TelroNex.Stock.ShowUOMOption.ShowDefaultReportUOM)
            {
                u1UOM = "u1.UOM=Item.ReportUOM";
                // Each candidate list is a UNION ALL of per-batch rows and one row with a null
                // batch for each item, UOM and location, so items with no batch are also checked.
                uomOption = "SELECT x.ItemCode, x.UOM, x.Rate, x.Shelf, ba.BatchNo, ba.ExpiryDate, l.Location from location l, itemuom x, itembatch ba, Item i where x.itemcode=ba.itemcode and x.itemcode=i.itemcode and x.uom=i.reportuom union all SELECT x.ItemCode, x.UOM, x.Rate, x.Shelf, null as BatchNo, null as ExpiryDate, l.Location from Location l, ItemUom x, Item i Where x.itemcode=i.itemcode and x.uom=i.reportuom";
            }
            else if (myCriteria.UOMOption == TelroNex.Stock.ShowUOMOption.ShowMultiUOM)
            {
                u1UOM = "u1.UOM=sd.UOM";
                uomOption = "SELECT x.ItemCode, x.UOM, x.Rate, x.Shelf, ba.BatchNo, ba.ExpiryDate, l.Location from location l, itemuom x, itembatch ba where x.itemcode=ba.itemcode union all SELECT x.ItemCode, x.UOM, x.Rate, x.Shelf, null as BatchNo, null as ExpiryDate, l.Location from Location l, ItemUom x";
            }
            else
            {
                u1UOM = "u1.UOM=Item.BaseUOM";
                uomOption = "SELECT x.ItemCode, x.UOM, x.Rate, x.Shelf, ba.BatchNo, ba.ExpiryDate, l.Location from location l, itemuom x, itembatch ba, Item i where x.itemcode=ba.itemcode and x.itemcode=i.itemcode and x.uom=i.baseuom union all SELECT x.ItemCode, x.UOM, x.Rate, x.Shelf, null as BatchNo, null as ExpiryDate, l.Location from Location l, ItemUom x, Item i Where x.itemcode=i.itemcode and x.uom=i.baseuom";
            }

            //Only Shows WHERE AvailableQty is NULL
            string sql = @"SELECT s.ItemCode, s.UOM, s.Rate, s.Shelf, ISNULL(s.BatchNo,'') AS BatchNo, i.Description, i.Desc2, i.ItemGroup, i.ItemType, s.Location, CostingMethodString = CASE WHEN i.CostingMethod = 0 THEN 'Fixed Cost' WHEN i.CostingMethod = 1 THEN 'Weighted Average' WHEN i.CostingMethod = 2 THEN 'FIFO' WHEN i.CostingMethod = 3 THEN 'LIFO' ELSE 'Most Recently' END, s.ExpiryDate
                           FROM (Select u.*, (SELECT SUM(sd.Qty*u0.Rate/u1.Rate) FROM StockDtl sd LEFT OUTER JOIN ItemBatch bc ON bc.ItemCode = sd.ItemCode AND bc.BatchNo = sd.BatchNo 
	                           LEFT OUTER JOIN Item on sd.itemcode=Item.itemcode LEFT OUTER JOIN ItemUOM u0 ON u0.ItemCode=sd.ItemCode AND u0.UOM=sd.UOM
	                           LEFT OUTER JOIN ItemUOM u1 ON u1.ItemCode=sd.ItemCode AND {0} WHERE sd.DocDate <= @FromDate And sd.ItemCode = k.ItemCode AND u1.UOM = u.UOM 
                               AND ISNULL(sd.BatchNo,'') = ISNULL(u.BatchNo,'') AND sd.Location = u.Location GROUP BY sd.ItemCode, u1.UOM, sd.BatchNo, sd.Location) AS AvailableQty
                               FROM (" + uomOption + @")u LEFT OUTER JOIN Item k ON k.ItemCode=u.ItemCode WHERE k.StockControl = 'T') s
                           LEFT OUTER JOIN Location ON Location.Location = s.Location LEFT OUTER JOIN Item i ON i.ItemCode = s.ItemCode Where s.AvailableQty is NULL{1}";
            
            DBSetting dbSetting = myDBSetting.StartTransaction();
            try
            {
                SqlCommand cmd = dbSetting.CreateCommand();

                // The filters are joined exactly as in GetStockBalance, and whereSQL again follows
                // an existing condition, here "s.AvailableQty is NULL".
                string stockItemSearch = myCriteria.StockItemFilter.BuildSQL(cmd);
                if (stockItemSearch != "")
                    stockItemSearch = stockItemSearch + " AND ";
                stockItemSearch = stockItemSearch + myCriteria.StockGroupFilter.BuildSQL(cmd);
                if (!stockItemSearch.EndsWith(" AND "))
                    stockItemSearch = stockItemSearch + " AND ";
                stockItemSearch = stockItemSearch + myCriteria.StockItemTypeFilter.BuildSQL(cmd);

                if (stockItemSearch.EndsWith(" AND "))
                    stockItemSearch = stockItemSearch.Substring(0, stockItemSearch.Length - " AND ".Length);
                else if (stockItemSearch.StartsWith(" AND "))
                    stockItemSearch = stockItemSearch.Substring(" AND ".Length, stockItemSearch.Length - " AND ".Length);

                if (stockItemSearch != "")
                {
                    whereSQL = whereSQL + " AND " + stockItemSearch;
                }

                // Only {0} and {1} are filled here. The UOM choice is already built into the query
                // text through uomOption.
                sql = String.Format(sql, u1UOM, whereSQL);

                cmd.CommandText = sql;
                cmd.Parameters.AddWithValue("@FromDate", myCriteria.FromDate);
                if (myCriteria.StockLocationList.Count != 0)
                {
                    cmd.Parameters.AddWithValue("@LocationList", stockLocation);
                }

                SqlDataAdapter dataAdapter = new SqlDataAdapter(cmd);
                dataAdapter.Fill(myDsResult, MASTERTABLENAME);

                dbSetting.Commit();
            }
            catch (SqlException sqlEx)
            {
                CYDETOR.Data.DataError.HandleSqlException(sqlEx);
            }
            finally
            {
                dbSetting.EndTransaction();
            }
        }        

        /// <summary>
        /// Loads serial number details for the items in the master result. Only repeats in adjacent
        /// rows are skipped, so the codes A, A, B, A give 'A', 'B', 'A'.
        /// </summary>
        protected override void QueryItemSNTable()
        {
            // A detail row is kept when Qty or CSGNQty is non-null and non-zero.
            string sql = @"SELECT m.SerialNumber, m.ItemCode, ISNULL(m.BatchNo, '') AS BatchNo, m.ManufacturedDate, m.ExpiryDate, m.LastSalesDate, m.Remarks, d.Location, d.Qty, d.CSGNQty FROM ItemSerialNo m, ItemSerialNoDtl d WHERE m.ItemCode=d.ItemCode AND m.SerialNumber=d.SerialNumber AND m.ItemCode IN (SELECT * FROM LIST2(@ItemCode)) AND (NOT (d.Qty IS NULL OR d.Qty = 0) OR NOT (d.CSGNQty IS NULL OR d.CSGNQty = 0))";

            String ItemCode = "";
            string tmpItemCode = "";
            foreach (DataRow row in myDsResult.Tables[MASTERTABLENAME].Rows)
            {
                if (tmpItemCode != row["ItemCode"].ToString())
                {
                    tmpItemCode = row["ItemCode"].ToString();

                    // Each code is quoted with ToSingleQuoteString and followed by "\n\r", and the
                    // whole string goes to LIST2 as the single @ItemCode value.
                    ItemCode = ItemCode + CYDETOR.Misc.StringHelper.ToSingleQuoteString(tmpItemCode) + "\n\r";
                }
            }

            DBSetting dbSetting = myDBSetting.StartTransaction();
            try
            {
                SqlCommand cmd = dbSetting.CreateCommand(sql);
                cmd.Parameters.AddWithValue("@ItemCode", ItemCode);

                SqlDataAdapter dataAdapter = new SqlDataAdapter(cmd);
                // Fills a separate detail table from the same myDsResult, so it has to run after
                // the master table is filled.
                dataAdapter.Fill(myDsResult, DETAILSERIALNOTABLENAME);

                dbSetting.Commit();
            }
            catch (SqlException sqlEx)
            {
                CYDETOR.Data.DataError.HandleSqlException(sqlEx);
            }
            finally
            {
                dbSetting.EndTransaction();
            }
        }

        #endregion
    }
}
