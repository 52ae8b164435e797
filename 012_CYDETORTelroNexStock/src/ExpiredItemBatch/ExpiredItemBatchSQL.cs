/*
 * Builds and runs SQL Server queries that list item batches whose expiry date or last sale date
 * falls within a date range, for the base ExpiredItemBatch class. Private helpers each return a
 * SQL fragment chosen by myUOMOption or myExpiryItemBy: the UOM column, the balance quantity
 * expression, the matching GROUP BY column and the date condition. The two overrides share the
 * same joins and item filters, and differ only in whether the balance location is selected and
 * grouped. Each one fills myDsExpiredItemBatch under EXPIREDITEMBATCH and passes SQL errors to
 * DataError.HandleSqlException.
 */
using System.Data.SqlClient;

using CYDETOR.Data;
using CYDETOR.TelroNex.SearchFilter;

namespace CYDETOR.TelroNex.Stock.ExpiredItemBatch
{
    public class ExpiredItemBatchSQL : ExpiredItemBatch
    {
        /// <summary>
        /// Multi-UOM keeps each balance row's own UOM, and default report UOM uses the item's
        /// ReportUOM. Any other option uses K.UOM, which is the item's BaseUOM through the K join.
        /// </summary>
        private string GetUOM()
        {
            string uom = string.Empty;

            if (myUOMOption == ShowUOMOption.ShowMultiUOM)
                uom = "B.UOM AS UOM, ";
            else if (ShowUOMOption.ShowDefaultReportUOM == myUOMOption)
                uom = "Item.ReportUOM AS UOM, ";
            else
                uom = "K.UOM AS UOM, ";

            return uom;
        }

        /// <summary>
        /// Quantities are converted through the UOM rates. Take 3 units of a UOM with rate 12 and a
        /// report UOM with rate 6: the default report UOM gives 3*12/6 = 6, and the smallest UOM
        /// gives 3*12 = 36. A report UOM rate that is missing or zero yields 0 instead of a
        /// division.
        /// </summary>
        private string GetSelection()
        {
            string selection = string.Empty;

            if (myUOMOption == ShowUOMOption.ShowMultiUOM)
                selection = "SUM(B.BalQty)AS BalQty ";
            else if (ShowUOMOption.ShowDefaultReportUOM == myUOMOption)
                selection = "CASE When (J.Rate IS Null) OR (J.Rate = 0) Then 0 else (SUM(B.BalQty) * I.Rate)/J.Rate END AS BalQty ";
            else if (ShowUOMOption.ShowSmallestUOM == myUOMOption)
                selection = "(SUM(B.BalQty) * I.Rate) AS BalQty "; 

            return selection;
        }

        /// <summary>
        /// This column is selected without aggregation, so it has to match GetUOM's column in the
        /// GROUP BY. The leading comma appends it to the list.
        /// </summary>
        private string GroupUOM()
        {
            string uom = string.Empty;

            if (myUOMOption == ShowUOMOption.ShowMultiUOM)
                uom = ",B.UOM ";
            else if (ShowUOMOption.ShowDefaultReportUOM == myUOMOption)
                uom = ",Item.ReportUOM ";
            else
                uom = ",K.UOM ";

            return uom;
        }

        /// <summary>
        /// Both ends of the range are inclusive. The same two parameters serve either date column.
        /// </summary>
        private string ExpiryByItem()
        {
            string searchExpiredItemBy = string.Empty;

            if (myExpiryItemBy == ExpiryItemBy.ExpiryDate)
                searchExpiredItemBy = "A.ExpiryDate>=@FromDate AND A.ExpiryDate<=@ToDate ";
            else if (myExpiryItemBy == ExpiryItemBy.LastSaleDate)
                searchExpiredItemBy = "A.LastSaleDate>=@FromDate AND A.LastSaleDate<=@ToDate ";

            return searchExpiredItemBy;
        }

        protected override void QueryExpiredItemBatchWithLocation()
        {
            // The filters build their SQL against the same SqlCommand, so any parameters they add
            // sit on the command that later runs the query.
            SearchCriteria searchCriteria = new SearchCriteria();
            searchCriteria.AddFilter(myItemFilter);
            searchCriteria.AddFilter(myItemGroupFilter);
            searchCriteria.AddFilter(myItemTypeFilter);
            SqlConnection sqlConn = new SqlConnection(myDBSetting.ConnectionString);

            SqlCommand sqlCommand = new SqlCommand();

            string sSearchCriteria = searchCriteria.BuildSQL(sqlCommand);
            // " AND " is prepended only when there is a filter, so with no filters the WHERE
            // clause holds just the date condition.
            if (sSearchCriteria.Length > 0)
            {
                sSearchCriteria = " AND " + sSearchCriteria;
            }

            // Grouping includes B.Location and the UOM column, so SUM(B.BalQty) totals balances
            // per batch, location and UOM.
            string sqlString = "SELECT " +
            "A.ItemCode, A.BatchNo, A.Description AS BatchDescription, A.ManufacturedDate, A.ExpiryDate, " +
            "A.LastSaleDate, B.Location, I.Rate, J.Rate AS ReportUOMRate, " +
            "Item.ItemType, N.Description AS ItemTypeDescription, Item.ItemGroup, " +
            "M.Description AS ItemGroupDescription, Item.Description AS ItemDescription, " +
            GetUOM() + GetSelection() +
            "FROM ItemBatch A INNER JOIN ItemBatchBalQty B ON A.ItemCode = B.ItemCode AND A.BatchNo = B.BatchNo " +
            "INNER JOIN Item ON B.ItemCode = Item.ItemCode INNER JOIN ItemUOM I ON B.ItemCode = " +
            "I.ItemCode AND B.UOM = I.UOM LEFT OUTER JOIN ItemUOM J ON J.ItemCode = B.ItemCode AND " +
            "J.UOM = Item.ReportUOM LEFT OUTER JOIN ItemUOM K ON K.ItemCode = B.ItemCode AND K.UOM = " +
            "Item.BaseUOM LEFT OUTER JOIN Location L ON B.Location = L.Location LEFT OUTER JOIN ItemGroup M ON " +
            "M.ItemGroup = Item.ItemGroup LEFT OUTER JOIN ItemType N ON N.ItemType = Item.ItemType WHERE " +
            ExpiryByItem() + sSearchCriteria +
            "Group By A.ItemCode, A.BatchNo, A.Description, A.ManufacturedDate, A.ExpiryDate, " +
            "A.LastSaleDate, B.Location, I.Rate, J.Rate, Item.ItemType, N.Description, Item.ItemGroup, " +
            "M.Description, Item.Description " + GroupUOM();

            try
            {
                sqlConn.Open();
                sqlCommand.CommandText = sqlString;
                sqlCommand.Connection = sqlConn;
                sqlCommand.Parameters.AddWithValue("@FromDate", myFromDate.Date);
                sqlCommand.Parameters.AddWithValue("@ToDate", myToDate.Date);

                SqlDataAdapter ExpiredItemBatchToAdapter = new SqlDataAdapter(sqlCommand);

                // Fill loads the rows into the EXPIREDITEMBATCH table of myDsExpiredItemBatch. The
                // finally block closes and disposes the connection whether or not a SqlException
                // occurred.
                ExpiredItemBatchToAdapter.Fill(myDsExpiredItemBatch, EXPIREDITEMBATCH);
            }
            catch (SqlException ex)
            {
                DataError.HandleSqlException(ex);
            }
            finally
            {
                sqlConn.Close();
                sqlConn.Dispose();
            }
        }

        /// <summary>
        /// Same query without grouping by location, so each batch's balances from all locations are
        /// summed together.
        /// </summary>
        protected override void QueryExpiredItemBatchWithoutLocation()
        {
            SearchCriteria searchCriteria = new SearchCriteria();
            searchCriteria.AddFilter(myItemFilter);
            searchCriteria.AddFilter(myItemGroupFilter);
            searchCriteria.AddFilter(myItemTypeFilter);
            SqlConnection sqlConn = new SqlConnection(myDBSetting.ConnectionString);

            SqlCommand sqlCommand = new SqlCommand();

            string sSearchCriteria = searchCriteria.BuildSQL(sqlCommand);
            if (sSearchCriteria.Length > 0)
            {
                sSearchCriteria = " AND " + sSearchCriteria;
            }

            // The constant '' AS Location keeps the Location column in the result, so the location
            // grouping in the form helper still finds it.
            string sqlString = "SELECT " +
            "A.ItemCode, A.BatchNo, A.Description AS BatchDescription, A.ManufacturedDate, A.ExpiryDate, " +
            "A.LastSaleDate, I.Rate, J.Rate AS ReportUOMRate, '' AS Location, Item.ItemType, N.Description AS ItemTypeDescription, Item.ItemGroup, " +
            "M.Description AS ItemGroupDescription, Item.Description AS ItemDescription, " +
            GetUOM() + GetSelection() +
            "FROM ItemBatch A INNER JOIN ItemBatchBalQty B ON A.ItemCode = B.ItemCode AND A.BatchNo = B.BatchNo " +
            "INNER JOIN Item ON B.ItemCode = Item.ItemCode INNER JOIN ItemUOM I ON B.ItemCode = " +
            "I.ItemCode AND B.UOM = I.UOM LEFT OUTER JOIN ItemUOM J ON J.ItemCode = B.ItemCode AND " +
            "J.UOM = Item.ReportUOM LEFT OUTER JOIN ItemUOM K ON K.ItemCode = B.ItemCode AND K.UOM = " +
            "Item.BaseUOM LEFT OUTER JOIN Location L ON B.Location = L.Location LEFT OUTER JOIN ItemGroup M ON " +
            "M.ItemGroup = Item.ItemGroup LEFT OUTER JOIN ItemType N ON N.ItemType = Item.ItemType WHERE " +
            ExpiryByItem() + sSearchCriteria +
            "Group By A.ItemCode, A.BatchNo, A.Description, A.ManufacturedDate, A.ExpiryDate, " +
            "A.LastSaleDate, I.Rate, J.Rate, Item.ItemType, N.Description, Item.ItemGroup, " +
            "M.Description, Item.Description " + GroupUOM();

            try
            {
                sqlConn.Open();
                sqlCommand.CommandText = sqlString;
                sqlCommand.Connection = sqlConn;
                sqlCommand.Parameters.AddWithValue("@FromDate", myFromDate.Date);
                sqlCommand.Parameters.AddWithValue("@ToDate", myToDate.Date);

                SqlDataAdapter ExpiredItemBatchToAdapter = new SqlDataAdapter(sqlCommand);

                ExpiredItemBatchToAdapter.Fill(myDsExpiredItemBatch, EXPIREDITEMBATCH);
            }
            catch (SqlException ex)
            {
                DataError.HandleSqlException(ex);
            }
            finally
            {
                sqlConn.Close();
                sqlConn.Dispose();
            }
        }
    }
}
