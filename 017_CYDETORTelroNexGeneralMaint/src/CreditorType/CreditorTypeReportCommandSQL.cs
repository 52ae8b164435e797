/*
 * SQL Server implementation of the creditor type report command: it builds a WHERE clause from the
 * criteria's single creditor type filter, runs listing queries and fills report data sets. The
 * basic search prefixes each requested column with the CreditorType table and puts the columns and
 * filter into an inherited format string, or into a fallback query when the filter adds nothing.
 * It then fills the caller's table, keys it on CreditorType and applies the chosen sort to the
 * default view. Report data loads go through one helper that opens a fresh connection, applies the
 * configured command timeout and fills the master table. Every method closes and disposes its
 * connection in a finally block.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using CYDETOR.Data;
using CYDETOR.TelroNex.Data;
using CYDETOR.TelroNex.Report;
using CYDETOR.TelroNex.Settings;
using CYDETOR.TelroNex.SearchFilter;

namespace CYDETOR.TelroNex.GeneralMaint.CreditorType
{
	public class CreditorTypeReportCommandSQL : CreditorTypeReportCommand
	{

        /// <summary>
        /// Wraps the creditor type filter in a match-all search. BuildSQL receives cmd, so the
        /// returned text is meant to run on that same command. The result is an empty string when
        /// the filter yields no SQL.
        /// </summary>
        protected string GetWhereSQL(CreditorTypeReportingCriteria reportingCriteria, SqlCommand cmd)
        {

            string whereSQL = "";
            SearchCriteria search = new SearchCriteria();
            search.AddFilter(reportingCriteria.CreditorTypeFilter);
            search.MatchAll = true;

            string filterSQL = search.BuildSQL(cmd);
            if (filterSQL.Length > 0)
            {
                whereSQL = filterSQL;
            }

            return whereSQL;
        }

        public override void DocumentListingBasicSearch(CreditorTypeReportingCriteria criteria
            , string columnName, DataTable resultDataTable)
        {
            // Example: "Description,,Code" becomes "CreditorType.Description,CreditorType.Code".
            // Empty pieces from doubled or trailing commas are skipped, and the trailing comma is
            // removed below.
            string[] ColumnArray = columnName.Split(',');
            columnName = string.Empty;

            #region Loop for ColumnName
            foreach (string Column in ColumnArray)
            {
                if (Column.Length > 0)
                {
                    columnName += Column.Replace(Column, "CreditorType." + Column + ",");
                }
            }
            #endregion

            #region Remove Comma from ColumnName
            if (columnName.EndsWith(","))
            {
                columnName = columnName.Remove(columnName.Length - 1, 1);
            }
            columnName = columnName.Trim();
            #endregion

            string sql = string.Empty;
            SqlConnection myConn = new SqlConnection(myDBSetting.ConnectionString);
            try
            {

                SqlCommand cmd = new SqlCommand();
                cmd.Connection = myConn;
                string whereSQL = this.GetWhereSQL(criteria, cmd);

                #region Check Where SQL Is Null
                if (whereSQL == string.Empty)
                {
                    // The fallback lists every row and always selects CreditorType, which the
                    // primary key set below depends on.
                    sql = string.Format("Select {0}, CreditorType From CreditorType Where (1=1)", columnName);
                }
                else
                {
                    // The inherited format takes the prefixed column list as {0} and the filter
                    // SQL as {1}.
                    sql = string.Format(DocumentStyleReportingBasicSearchSQL, columnName, whereSQL);
                }
                #endregion

                cmd.CommandText = sql;
                SqlDataAdapter da = new SqlDataAdapter(cmd);

                // When KeepSearchResult is true, successive searches add to the table. Once the
                // key below is set, Fill merges rows that share a CreditorType instead of adding
                // duplicates.
                if (!criteria.KeepSearchResult)
                {
                    resultDataTable.Clear();
                }

                myConn.Open();

                da.Fill(resultDataTable);
                // The key is set only on the first fill and needs a CreditorType column in the
                // result.
                if (resultDataTable.PrimaryKey.Length == 0)
                {
                    resultDataTable.PrimaryKey = new DataColumn[] { resultDataTable.Columns["CreditorType"] };
                }

                // Any non-empty value other than "Creditor Type" sorts by Description. An empty
                // value leaves the view's current sort unchanged.
                if (criteria.SortBy != "")
                {
                    if (criteria.SortBy == "Creditor Type")
                    {
                        resultDataTable.DefaultView.Sort = "CreditorType";
                    }
                    else
                    {
                        resultDataTable.DefaultView.Sort = "Description";
                    }
                }

            }
            catch (SqlException sqlErr)
            {
                CYDETOR.Data.DataError.HandleSqlException(sqlErr);
                // The error is passed to the shared handler first, then rethrown so the caller
                // still sees the failure.
                throw;
            }
            finally
            {
                myConn.Close();
                myConn.Dispose();
            }
        }

        /// <summary>
        /// Each call opens its own connection. The result goes into the table named by
        /// MasterTableName, with the timeout taken from the general settings for this database.
        /// </summary>
        private DataSet LoadListingReportData(string sqlMaster)
        {
            SqlConnection myConn = new SqlConnection(myDBSetting.ConnectionString);
            try
            {
                DataSet ds = new DataSet();
                myConn.Open();

                SqlCommand cmdMaster = new SqlCommand(sqlMaster, myConn);
                SqlDataAdapter daMaster = new SqlDataAdapter(cmdMaster);
                cmdMaster.CommandTimeout = GeneralSetting.GetOrCreate(myDBSetting).CommandTimeout;

                daMaster.Fill(ds, MasterTableName);

                return ds;
            }
            catch (SqlException sqlErr)
            {
                CYDETOR.Data.DataError.HandleSqlException(sqlErr);
                throw;
            }
            finally
            {
                myConn.Close();
                myConn.Dispose();
            }
        }

        protected override DataSet LoadDocumentListingReportDesignerData()
        {
            return LoadListingReportData(LoadDesignDocumentListingReportMasterDataSQL);
        }

        protected override DataSet LoadDocumentListingReportData(string creditortypes)
        {
            // The creditortypes text is substituted directly as {0} of the inherited SQL format.
            string sqlMaster = String.Format(LoadDocumentListingReportMasterDataSQL,
                                             creditortypes);
            return LoadListingReportData(sqlMaster);
        }

        protected override DataSet LoadReportData(long creditortype)
        {
            // A single id reuses the listing query through its string form, so 42 becomes "42".
            return LoadDocumentListingReportData(creditortype.ToString());
        }

	}
}
