/*
 * Runs the SQL Server queries for stock location reports. DocumentListingBasicSearch qualifies the
 * requested columns with the Location table and adds a WHERE clause from the criteria's location
 * filter. It then fills the caller's table and sets its key and view sort. The listing loaders
 * format the vLocation queries and share LoadListingReportData, which fills a Master table using
 * the configured command timeout. Each method opens its own connection, closes it in finally and
 * reports SqlException through DataError before rethrowing.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;

using CYDETOR.Misc;
using CYDETOR.Data;
using CYDETOR.TelroNex.Settings;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.TelroNex.Report;


namespace CYDETOR.TelroNex.Stock.Location
{
    #region StockLocationReportCommandSQL
    public class StockLocationReportCommandSQL : StockLocationReportCommand
    {
        #region StockLocationReportCommand
        /// <summary>
        /// BuildSQL receives cmd, so anything it attaches to the command belongs to the same
        /// command that later runs the text. An empty result means the filter produced no
        /// condition.
        /// </summary>
        protected string GetWhereSQL(StockLocationReportingCriteria reportingCriteria, SqlCommand cmd)
        {
            string result = "";
            SearchCriteria searchCriteria = new SearchCriteria();
            searchCriteria.AddFilter(reportingCriteria.LocationFilter);

            searchCriteria.MatchAll = true;
            string sql = searchCriteria.BuildSQL(cmd);
            if (sql.Length > 0)
            {
                result = sql;
            }
            return result;
        }
        #endregion

       
        #region LocationListingBasicSearch
        public override void DocumentListingBasicSearch(StockLocationReportingCriteria criteria, string columnName, System.Data.DataTable resultDataTable)
        {
            // Example: "Description,,Code" becomes "Location.Description,Location.Code". Empty
            // parts from doubled or trailing commas are skipped, and the last comma is removed.
            string[] listColumnname = columnName.Split(new char[] { ',' });
            columnName = string.Empty;

            foreach (string colName in listColumnname)
            {
                if (!colName.Length.Equals(0))
                {
                    
                    columnName += colName.Replace(colName, "Location." + colName + ",");
                    
                }
            }
            if (columnName.EndsWith(","))
            {
                columnName = columnName.Remove(columnName.Length - 1, 1);
            }
            columnName = columnName.Trim();

            string sql = string.Empty;
            SqlConnection conn = new SqlConnection(myDBSetting.ConnectionString);
            try
            {
                SqlCommand cmd = new SqlCommand();
                cmd.Connection = conn;
                
                string strWhere = GetWhereSQL(criteria, cmd);

                // Without a filter, Location is appended to the select list and (1=1) keeps the
                // WHERE valid. With a filter, Location is not added, so the requested columns must
                // include it for the primary key step below.
                if (strWhere == string.Empty)
                {
                    sql = String.Format(
                    "Select {0}, Location From Location Where (1=1)", columnName);
                }
                else
                {
                    sql = String.Format(StockLocationReportCommand.DocumentStyleReportingBasicSearchSQL,
                        columnName, strWhere);
                }

                cmd.CommandText = sql;

                SqlDataAdapter da = new SqlDataAdapter(cmd);

                // When KeepSearchResult is set, earlier rows stay. Once a primary key exists, Fill
                // merges incoming rows with matching keys instead of adding duplicates.
                if (!criteria.KeepSearchResult)
                {
                    resultDataTable.Clear();
                }
                conn.Open();
                da.Fill(resultDataTable);
                // The key is set only on the first fill into a table without one, and later
                // searches reuse it.
                if (resultDataTable.PrimaryKey.Length == 0)
                {
                    resultDataTable.PrimaryKey = new DataColumn[] { resultDataTable.Columns["Location"] };
                }

                // Only DefaultView is sorted; the rows keep their fill order. Description sort
                // needs a Description column in the result.
                if (criteria.SortBy == LocationListingSortByOptions.Location)
                {
                    resultDataTable.DefaultView.Sort = "Location";
                }
                else if (criteria.SortBy == LocationListingSortByOptions.Description)
                {
                    resultDataTable.DefaultView.Sort = "Description";
                }
            }
            catch (SqlException ex)
            {
                DataError.HandleSqlException(ex);
                throw;
            }
            finally
            {
                conn.Close();
                conn.Dispose();
            }
        }

        #endregion

        #region Load Report Data

        /// <summary>
        /// The command timeout comes from GeneralSetting for this database. The table is named
        /// Master, which the base class preparation steps read as Tables[0].
        /// </summary>
        private DataSet LoadListingReportData(string sqlMaster)
        {
            SqlConnection conn = new SqlConnection(myDBSetting.ConnectionString);
            try
            {
                DataSet ds = new DataSet();
                conn.Open();

                SqlCommand comm1 = new SqlCommand(sqlMaster, conn);
                SqlDataAdapter adapter1 = new SqlDataAdapter(comm1);
                GeneralSetting setting = GeneralSetting.GetOrCreate(myDBSetting);
                comm1.CommandTimeout = setting.CommandTimeout;

                adapter1.Fill(ds, StockLocationReportCommand.MasterTableName);
                return ds;
            }
            catch (SqlException ex)
            {
                DataError.HandleSqlException(ex);
                throw;
            }
            finally
            {
                conn.Close();
                conn.Dispose();
            }
        }
        #endregion

        #region Document LIsting Report

        protected override DataSet LoadDocumentListingReportDesignerData()
        {
            return this.LoadListingReportData(StockLocationReportCommand.LoadDesignDocumentListingReportMasterDataSQL);
        }

        /// <summary>
        /// Example: locations "'A','B'" gives SELECT * FROM vLocation WHERE Location IN ('A','B') .
        /// </summary>
        protected override DataSet LoadDocumentListingReportData(string locations)
        {
            string sql = String.Format(
                StockLocationReportCommand.LoadDocumentListingReportMasterDataSQL, locations);

            return this.LoadListingReportData(sql);
        }

        #endregion


        /// <summary>
        /// Reuses the listing query with a single value, so location 12 yields IN (12).
        /// </summary>
        protected override DataSet LoadReportData(long location)
        {
            return LoadDocumentListingReportData(location.ToString());
        }
    }
    #endregion
}
