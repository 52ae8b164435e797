/*
 * Runs the stock group queries against SQL Server. DocumentListingBasicSearch builds a column
 * list, adds a WHERE clause from the item group filter, and fills a caller-owned table for the
 * search screen. The listing loaders turn a text list of item groups into numbered parameters with
 * BuildInList and fill a DataSet whose table is named Master. Each query opens its own connection
 * and closes it in a finally block. SQL errors are passed to DataError.HandleSqlException and then
 * rethrown.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Collections.Generic;
using System.Globalization;
using System.Text;

using CYDETOR.Data;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.TelroNex.Settings;
using CYDETOR.TelroNex.UDF;
using CYDETOR.TelroNex.Report;

namespace CYDETOR.TelroNex.Stock.ItemGroup
{
    public class StockGroupReportCommandSQL : StockGroupReportCommand
    {
        /// <summary>
        /// Builds the WHERE text from the item group filter alone, with every condition required.
        /// BuildSQL is given cmd so the SQL is built for this same command. An empty result means
        /// the filter adds no condition.
        /// </summary>
        protected string GetWhereSQL(StockGroupReportingCriteria reportingCriteria, SqlCommand cmd)
        {
            String whereSql = "";

            SearchCriteria searchCriteria = new SearchCriteria();
            searchCriteria.AddFilter(reportingCriteria.ItemGroupFilter);

            searchCriteria.MatchAll = true;

            String tempSql = searchCriteria.BuildSQL(cmd);
            
            if (tempSql.Length > 0)
                whereSql = tempSql;

            return whereSql;
        }

        

        /// <summary>
        /// Columns arrive comma-separated, and empty entries are skipped. A name equal to
        /// "ItemGroup" plus a UDF field name is selected as that field, aliased back to the name.
        /// Every other name is bracket-quoted on the ItemGroup table, with any ] doubled. For
        /// example, with a UDF field Color, "Description,ItemGroupColor" becomes
        /// "ItemGroup.[Description],Color AS ItemGroupColor".
        /// </summary>
        public override void DocumentListingBasicSearch(StockGroupReportingCriteria criteria, String columnName, DataTable resultDataTable)
        {
            string[] Arycolumns;

            Arycolumns = columnName.Split(new char[] { ',' });
            columnName = string.Empty;
            foreach (string col in Arycolumns)
            {

                if (col.Length > 0)
                {
                    bool ISUDF = false;

                    UDFUtil util = new UDFUtil(myDBSetting);
                    foreach (UDFColumn columns in util.GetUDF("ItemGroup"))
                    {
                        // The UDF match compares the untrimmed name, while the bracket path below
                        // trims it.
                        if ("ItemGroup"+columns.FieldName == col) { columnName = columnName + columns.FieldName + " AS ItemGroup" + columns.FieldName + ","; ISUDF = true; break; }

                    }
                    if (ISUDF == false)
                    columnName = columnName + "ItemGroup.[" + col.Trim().Replace("]", "]]") + "],";
                }
            }
            
            // Drops the trailing comma left by the loop.
            if (columnName.EndsWith(","))
            columnName = columnName.Remove(columnName.Length - 1, 1);
            columnName = columnName.Trim();

            string sqlScript;
            sqlScript = string.Empty;

            SqlConnection connection = new SqlConnection(myDBSetting.ConnectionString);
            try
            {
                SqlCommand command = new SqlCommand();
                command.Connection = connection;

                String whereSql = GetWhereSQL(criteria, command);

                // Without a condition, ItemGroup is also selected, and the always-true 1=1 keeps
                // the WHERE clause valid.
                if (whereSql == String.Empty)
                {
                    sqlScript = String.Format("Select {0}, ItemGroup From ItemGroup Where (1=1)", columnName);
                }
                else
                {
                    sqlScript = String.Format(DocumentStyleReportingBasicSearchSQL, columnName, whereSql);
                }

                command.CommandText = sqlScript;
                SqlDataAdapter adapter = new SqlDataAdapter(command);
                
                // Unless the criteria asks to keep earlier results, the table is emptied before
                // this search fills it.
                if (!criteria.KeepSearchResult)
                    resultDataTable.Clear();

                connection.Open();

                adapter.Fill(resultDataTable);

                // The key is set only once. With a key in place, later fills that return an
                // existing ItemGroup update that row instead of adding a duplicate.
                if (resultDataTable.PrimaryKey.Length == 0)
                    resultDataTable.PrimaryKey = new DataColumn[] { resultDataTable.Columns["ItemGroup"] };

                // An empty SortBy leaves the view order unchanged; "Item Group" sorts by
                // ItemGroup, and any other value sorts by Description.
                if (criteria.SortBy != "")
                {
                    if (criteria.SortBy == "Item Group")
                        resultDataTable.DefaultView.Sort = "ItemGroup";
                    else
                        resultDataTable.DefaultView.Sort = "Description";
                }                
            }
            catch (SqlException e)
            {
                DataError.HandleSqlException(e);
                throw;
            }
            finally
            {
                connection.Close();
                connection.Dispose();
            }
        }

        private static string BuildInList(String values, SqlCommand cmd)
        {
            List<string> names = new List<string>();
            string text = values ?? string.Empty;
            int i = 0;
            while (i < text.Length)
            {
                while (i < text.Length && char.IsWhiteSpace(text[i])) i++;
                if (i >= text.Length) break;
                object value;
                if (text[i] == '\'' || ((text[i] == 'N' || text[i] == 'n') && i + 1 < text.Length && text[i + 1] == '\''))
                {
                    if (text[i] != '\'') i++;
                    i++;
                    StringBuilder sb = new StringBuilder();
                    while (true)
                    {
                        if (i >= text.Length) throw new ArgumentException("itemGroups");
                        if (text[i] == '\'')
                        {
                            // A doubled quote is an escaped quote and stays inside the value; a
                            // single quote ends the value.
                            if (i + 1 < text.Length && text[i + 1] == '\'') { sb.Append('\''); i += 2; continue; }
                            i++;
                            break;
                        }
                        sb.Append(text[i]);
                        i++;
                    }
                    value = sb.ToString();
                }
                else
                {
                    int start = i;
                    while (i < text.Length && text[i] != ',' && !char.IsWhiteSpace(text[i])) i++;
                    Int64 number;
                    if (!Int64.TryParse(text.Substring(start, i - start), NumberStyles.Integer, CultureInfo.InvariantCulture, out number))
                        throw new ArgumentException("itemGroups");
                    value = number;
                }
                // Names follow the count of parameters added so far, so they are unique within
                // this command.
                string name = "@ItemGroup" + names.Count.ToString(CultureInfo.InvariantCulture);
                cmd.Parameters.AddWithValue(name, value);
                names.Add(name);
                while (i < text.Length && char.IsWhiteSpace(text[i])) i++;
                if (i < text.Length)
                {
                    // Only a comma may follow an item; a trailing comma simply ends the loop, as
                    // in "5,".
                    if (text[i] != ',') throw new ArgumentException("itemGroups");
                    i++;
                }
            }
            return String.Join(",", names.ToArray());
        }

        private DataSet LoadListingReportData(String sqlMaster)
        {
            return LoadListingReportData(new SqlCommand(sqlMaster));
        }

        /// <summary>
        /// Opens a fresh connection for the command and applies the configured command timeout. It
        /// then fills a new DataSet table named Master, the name the listing preparation keeps.
        /// </summary>
        private DataSet LoadListingReportData(SqlCommand command9)
        {
            SqlConnection connection = new SqlConnection(myDBSetting.ConnectionString);

            try
            {
                DataSet ds = new DataSet();

                connection.Open();
                command9.Connection = connection;
                SqlDataAdapter adapter1 = new SqlDataAdapter(command9);

                command9.CommandTimeout = GeneralSetting.GetOrCreate(myDBSetting).CommandTimeout;
                adapter1.Fill(ds, MasterTableName);
                
                return ds;
            }
            catch (SqlException e) {
                DataError.HandleSqlException(e);
                throw;
            }
            finally
            {
                connection.Close();
                connection.Dispose();
            }
        }

        protected override DataSet LoadDocumentListingReportDesignerData()
        {
            return LoadListingReportData(LoadDesignDocumentListingReportMasterDataSQL);
        }

        /// <summary>
        /// The IN list holds only parameter names; the values travel as SqlParameters.
        /// </summary>
        protected override DataSet LoadDocumentListingReportData(String itemGroups)
        {
            SqlCommand command = new SqlCommand();
            command.CommandText = String.Format(LoadDocumentListingReportMasterDataSQL  , BuildInList(itemGroups, command));
            return LoadListingReportData(command);
        }

        /// <summary>
        /// A single group is passed as its number text, so BuildInList turns it into one Int64
        /// parameter.
        /// </summary>
        protected override DataSet LoadReportData(Int64 itemGroup)
        {
            return LoadDocumentListingReportData(itemGroup.ToString());
        }
    }
}
