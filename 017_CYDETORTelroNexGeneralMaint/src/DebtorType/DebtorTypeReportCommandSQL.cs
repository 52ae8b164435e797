/*
 * Runs the SQL Server queries behind debtor type searches and listing reports. The basic search
 * prefixes the requested columns with the DebtorType table, builds a WHERE clause from the
 * criteria's single debtor type filter, and fills a DataTable the caller owns, keyed on
 * DebtorType. Report loads fill a DataSet table named by MasterTableName, using SQL text from the
 * base command that is formatted with either a list of types or a single id. Each method opens and
 * disposes its own connection, and passes SQL errors to DataError before rethrowing them.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;


using CYDETOR.Data;
using CYDETOR.TelroNex.SearchFilter;

namespace CYDETOR.TelroNex.GeneralMaint.DebtorType
{
    public class DebtorTypeReportCommandSQL : DebtorTypeReportCommand
    {
        /// <summary>
        /// Returns the WHERE text for the criteria's debtor type filter, or an empty string when
        /// the filter adds nothing. The command is passed in so that BuildSQL works against the
        /// same command that later runs the query.
        /// </summary>
        protected string GetWhereSQL(DebtorTypeReportingCriteria reportingCriteria, SqlCommand cmd)
        {
            string result = "";           
            
            SearchCriteria searchCriteria = new SearchCriteria();
            searchCriteria.AddFilter(reportingCriteria.DebtorTypeFilter);
            searchCriteria.MatchAll = true;
            string wheretext = searchCriteria.BuildSQL(cmd);
            
            if (wheretext.Length > 0)
            {
                result = wheretext;
            }           
           
            return result;
        }

        public override void DocumentListingBasicSearch(DebtorTypeReportingCriteria criteria, string columnName, DataTable resultDataTable)
        {
            // Turns a comma list such as "Code,Description" into
            // "DebtorType.Code,DebtorType.Description". Empty entries from doubled or trailing
            // commas are skipped, and the final comma is removed.
            string[] columnNameArray = columnName.Split(new char[] { ',' });

            columnName = string.Empty;

            foreach (string s in columnNameArray)
            {
                if (s.Length > 0)
                {
                    columnName += s.Replace(s, "DebtorType." + s + ",");
                }
            }

            if (columnName.EndsWith(",")) columnName = columnName.Remove(columnName.Length - 1, 1);

            columnName = columnName.Trim();

            string sql = string.Empty;

            SqlConnection con = new SqlConnection(myDBSetting.ConnectionString);

            try
            {
                SqlCommand cmd = new SqlCommand();
                cmd.Connection = con;

                //Get Where SQL
                string wheretext = GetWhereSQL(criteria, cmd);

                // Without a filter, the fallback query still returns the DebtorType column, which
                // the primary key set below depends on.
                if (wheretext == string.Empty)
                {
                    sql = string.Format("Select {0}, DebtorType From DebtorType Where (1=1)", columnName);
                }
                else
                {
                    sql = string.Format(DocumentStyleReportingBasicSearchSQL, columnName, wheretext);
                }
            
                cmd.CommandText = sql;

                SqlDataAdapter adapter = new SqlDataAdapter(cmd);

                // When KeepSearchResult is set, new rows are added to the earlier results. Because
                // DebtorType is the primary key, Fill updates rows that are already present
                // instead of adding duplicates.
                if (!criteria.KeepSearchResult)
                    resultDataTable.Clear();

                con.Open();

                adapter.Fill(resultDataTable);
                // The key is set only when the table has none, so a table reused across searches
                // keeps its existing key.
                if (resultDataTable.PrimaryKey.Length == 0)
                    resultDataTable.PrimaryKey = new DataColumn[] { resultDataTable.Columns["DebtorType"] };

                //Sort By
                if (criteria.SortBy != "")
                {
                    // Only the exact text "Debtor Type" sorts by code. Any other non-empty value
                    // sorts by Description, and an empty value leaves the view's sort unchanged.
                    if (criteria.SortBy == "Debtor Type")
                        resultDataTable.DefaultView.Sort = "DebtorType";
                    else
                        resultDataTable.DefaultView.Sort = "Description";
                }

            }
            catch (System.Data.SqlClient.SqlException sqlException)
            {
                DataError.HandleSqlException(sqlException);
                throw;
            }
            finally
            {
                con.Close();
                con.Dispose();
            }
        }

        private DataSet LoadListingReportData(string sqlMaster)
        {
            SqlConnection con = new SqlConnection(myDBSetting.ConnectionString);
            try
            {
                DataSet resultDataSet = new DataSet();


                con.Open();
                SqlCommand cmd = new SqlCommand(sqlMaster,
                                                con);
                SqlDataAdapter adapter = new SqlDataAdapter(cmd);


                // Report queries take their timeout from the general settings instead of using the
                // command's default.
                cmd.CommandTimeout = CYDETOR.TelroNex.Settings.GeneralSetting.GetOrCreate(myDBSetting).CommandTimeout;

                adapter.Fill(resultDataSet,
                                MasterTableName);

                return resultDataSet;
            }
            catch (System.Data.SqlClient.SqlException sqlException)
            {
                DataError.HandleSqlException(sqlException);
                throw;
            }
            finally
            {
                con.Close();
                con.Dispose();
            }
        }

        protected override DataSet LoadDocumentListingReportDesignerData()
        {
            return LoadListingReportData(LoadDesignDocumentListingReportMasterDataSQL);
        }

        protected override DataSet LoadDocumentListingReportData(string debtortypes)
        {
            string sql = string.Format(LoadDocumentListingReportMasterDataSQL,
                                        debtortypes);

            return LoadListingReportData(sql);
        }

        /// <summary>
        /// A single report is loaded through the listing query, with the id converted to its text
        /// form.
        /// </summary>
        protected override DataSet LoadReportData(long debtortype)
        {
            return LoadDocumentListingReportData(debtortype.ToString());
        }
    }
}
