/*
 * Builds the search grid and the printable report data for consignment document lines, where each
 * line is a CSGNDTL row joined to its CSGN header. DetailListingBasicSearch turns the criteria
 * into a parameterised WHERE through GetWhereSQL and a column list through BuildColumnSQL, then
 * fills the caller's Master table keyed by DtlKey. Once the user has ticked lines,
 * GetDocumentDetailListingReportDataSource reloads just those DtlKeys from the vConsignment views.
 * It adds a SortID column and four group columns, then wraps the result with a Report Option table
 * built from the same criteria. The designer variant does the same on a fixed sample.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using CYDETOR.Data;
using CYDETOR.TelroNex.Report;
using CYDETOR.TelroNex.SearchFilter;

namespace CYDETOR.TelroNex.Invoicing.Sales.Consignment
{
    /// <summary>
    /// Consignment Detail Listing: the line search and report data behind
    /// FormConsignmentPrintDetailListing and ConsignmentDetailListingReportTypeHandler, modelled on
    /// the sibling detail listings (CancelSODetailListingReport). Lines are CSGNDTL rows with their
    /// CSGN header; the criteria's filters name CSGN, CSGNDTL, C (Debtor) and D (Item).
    /// </summary>
    public class ConsignmentDetailListingReport : ConsignmentListingReport
    {
        /// <summary>
        /// Passed as the report style name when the report DataSet is built, so the report layouts
        /// are looked up under this name.
        /// </summary>
        public const string DetailListingReportStyle = "Consignment Detail Listing";

        /// <summary>Line columns of the search's column list; any other name is a CSGN column.</summary>
        private static readonly string[] DetailColumns = new string[] { "ItemCode", "Location", "Description", "FurtherDescription",
            "ProjNo", "DeptNo", "UOM", "Qty", "SmallestQty", "FOCQty", "UnitPrice", "Discount", "DiscountAmt", "TaxType", "Tax",
            "SubTotal", "LocalSubTotal", "SubTotalExTax" };

        /// <summary>
        /// Internal, so callers outside the assembly get instances through Create, which checks the
        /// server type first.
        /// </summary>
        internal ConsignmentDetailListingReport(DBSetting dbSetting)
            : base(dbSetting)
        {
        }

        /// <summary>Only SQL Server is handled; any other server type throws.</summary>
        public static new ConsignmentDetailListingReport Create(DBSetting dbSetting)
        {
            ConsignmentDetailListingReport result = null;
            if (dbSetting.ServerType == DBServerType.SQL2000)
                result = new ConsignmentDetailListingReport(dbSetting);
            else
                dbSetting.ThrowServerTypeNotSupportedException();
            return result;
        }

        /// <summary>
        /// The select list for the given display columns: line columns from CSGNDTL, the rest from
        /// CSGN; DtlKey and DocKey are always selected (the check column is kept by DtlKey).
        /// </summary>
        public static string BuildColumnSQL(string columnName)
        {
            // Both keys are always selected, because the search keys the Master table on DtlKey
            // and the report reloads by it. For example, "DocNo, ItemCode, ,DtlKey" gives
            // "CSGNDTL.DtlKey, CSGN.DocKey, CSGN.DocNo, CSGNDTL.ItemCode".
            string result = "CSGNDTL.DtlKey, CSGN.DocKey";
            foreach (string column in columnName.Split(','))
            {
                string name = column.Trim();
                // Blank entries left by stray commas are skipped, and the two keys are skipped so
                // they are not selected twice.
                if (name.Length == 0 || name == "DtlKey" || name == "DocKey")
                    continue;
                if (name == "DebtorName")
                    result += ", CSGN.DebtorName";
                else if (Array.IndexOf(DetailColumns, name) >= 0)
                    result += ", CSGNDTL." + name;
                else
                    result += ", CSGN." + name;
            }
            return result;
        }

        /// <summary>
        /// The WHERE text of the criteria (all filters must match) with the cancelled-document
        /// option; values go onto cmd as parameters. Empty when nothing filters.
        /// </summary>
        public static string GetWhereSQL(ConsignmentDetailListingReportingCriteria reportingCriteria, SqlCommand cmd)
        {
            SearchCriteria criteria = new SearchCriteria();
            criteria.AddFilter(reportingCriteria.DateFilter);
            criteria.AddFilter(reportingCriteria.DocumentFilter);
            criteria.AddFilter(reportingCriteria.DebtorFilter);
            criteria.AddFilter(reportingCriteria.AgentFilter);
            criteria.AddFilter(reportingCriteria.CurrencyFilter);
            criteria.AddFilter(reportingCriteria.AreaFilter);
            criteria.AddFilter(reportingCriteria.DebtorTypeFilter);
            criteria.AddFilter(reportingCriteria.ItemFilter);
            criteria.AddFilter(reportingCriteria.ItemGroupFilter);
            criteria.AddFilter(reportingCriteria.ItemTypeFilter);
            criteria.AddFilter(reportingCriteria.LocationFilter);
            criteria.AddFilter(reportingCriteria.ProjectNoFilter);
            criteria.AddFilter(reportingCriteria.DepartmentNoFilter);
            // MatchAll joins the filters with AND, so a line must pass every filter that is set.
            criteria.MatchAll = true;
            // BuildSQL writes the filter values onto cmd as parameters, so the same command has to
            // run the final query.
            string where = criteria.BuildSQL(cmd);

            string cancelled = null;
            // Only the Cancelled and UnCancelled options add a condition; All adds nothing, so
            // both kinds of document are listed.
            if (reportingCriteria.IsPrintCancelled == CancelledDocumentOption.Cancelled)
                cancelled = "CSGN.Cancelled = 'T'";
            else if (reportingCriteria.IsPrintCancelled == CancelledDocumentOption.UnCancelled)
                cancelled = "CSGN.Cancelled = 'F'";
            if (cancelled != null)
                where = where.Length > 0 ? where + " And " + cancelled : cancelled;
            return where;
        }

        /// <summary>Lists the lines the criteria select into newDS's Master table, keeping ticks when results are kept.</summary>
        public virtual void DetailListingBasicSearch(ConsignmentDetailListingReportingCriteria criteria,
            string columnName, DataSet newDS, string chkEditColumnName)
        {
            DataTable dtMaster = newDS.Tables["Master"];
            SqlConnection conn = new SqlConnection(myDBSetting.ConnectionString);
            try
            {
                SqlCommand cmd = new SqlCommand();
                cmd.Connection = conn;
                string where = GetWhereSQL(criteria, cmd);
                // The "(1=1)" placeholder keeps the statement valid when nothing filters and the
                // sales-agent condition is then appended with AND. Debtor and Item are outer
                // joins, so a line with no matching debtor or item is still listed.
                string sql = "SELECT " + BuildColumnSQL(columnName) +
                    " FROM CSGN INNER JOIN CSGNDTL ON (CSGN.DocKey = CSGNDTL.DocKey)" +
                    " LEFT OUTER JOIN Debtor C ON (CSGN.DebtorCode = C.AccNo)" +
                    " LEFT OUTER JOIN Item D ON (CSGNDTL.ItemCode = D.ItemCode)" +
                    " WHERE " + (where.Length > 0 ? where : "(1=1)");
                // The agent restriction comes from the signed-in user rather than the criteria and
                // applies to every search; it is built on the same command as the filters.
                string agentSql = myUserAuthentication.FilterAgent.BuildSalesAgentSQL(cmd, "CSGN.SalesAgent");
                if (agentSql.Length > 0)
                    sql += " AND " + agentSql;
                cmd.CommandText = sql;
                cmd.CommandTimeout = myGeneralSetting.SearchCommandTimeout;

                long[] checkedKeys = null;
                // A new search replaces the grid. A kept search appends instead, so the ticks
                // already in the grid are saved as DtlKeys before the fill.
                if (!criteria.KeepSearchResult)
                    dtMaster.Clear();
                else if (chkEditColumnName.Length > 0 && dtMaster.Rows.Count > 0)
                {
                    // The tick column lives only in the grid's table and is not selected, so
                    // reading it back needs the column name the caller passes.
                    DataRow[] checkedRows = dtMaster.Select(String.Format("{0} = true", chkEditColumnName));
                    checkedKeys = new long[checkedRows.Length];
                    for (int i = 0; i < checkedRows.Length; i++)
                        checkedKeys[i] = CYDETOR.Data.Convert.ToInt64(checkedRows[i]["DtlKey"]);
                }

                conn.Open();
                new SqlDataAdapter(cmd).Fill(dtMaster);
                // The key is set only once, after the first fill has created the DtlKey column. It
                // is what Rows.Find below relies on.
                if (dtMaster.PrimaryKey.Length == 0)
                    dtMaster.PrimaryKey = new DataColumn[] { dtMaster.Columns["DtlKey"] };
                // Only DocNo sorts the grid by number; every other sort option orders the grid
                // view by DocDate.
                dtMaster.DefaultView.Sort = criteria.SortBy == DetailListingSortByOption.DocNo ? "DocNo" : "DocDate";
                if (checkedKeys != null)
                {
                    // Each saved key is ticked again if its row is still in the table, and keys
                    // with no matching row are ignored.
                    foreach (long key in checkedKeys)
                    {
                        DataRow row = dtMaster.Rows.Find(key);
                        if (row != null)
                            row[chkEditColumnName] = true;
                    }
                }
            }
            catch (SqlException ex)
            {
                DataError.HandleSqlException(ex);
                // The exception is handed to the shared handler and then rethrown with its stack
                // intact, so the caller still sees the failure.
                throw;
            }
            finally
            {
                // Runs on success and on failure, so the connection is released even when the
                // exception is rethrown.
                conn.Close();
                conn.Dispose();
            }
        }

        /// <summary>The SortID column the report sorts on, as the sibling detail listings name it.</summary>
        public static string GetSortBySQL(DetailListingSortByOption sortBy)
        {
            // Each text starts with a comma because it is placed straight after "A.*, B.*" in the
            // select list.
            switch (sortBy)
            {
                case DetailListingSortByOption.DocNo: return ",A.DocNo AS SortID";
                case DetailListingSortByOption.DebtorCode: return ",A.DebtorCode AS SortID";
                case DetailListingSortByOption.DebtorName: return ",A.DebtorName AS SortID";
                case DetailListingSortByOption.ItemCode: return ",B.ItemCode AS SortID";
                case DetailListingSortByOption.Location: return ",B.Location AS SortID";
                // Date and any unlisted option sort on DocDate as yyyymmdd text (style 112), so a
                // plain text sort is also chronological.
                default: return ",convert(nvarchar(10),A.DocDate,112) AS SortID";
            }
        }

        /// <summary>The four group columns (GroupID, GroupIDName, GroupIDDisplay, GroupIDDescription) of a grouping.</summary>
        public static string GetGroupBySQL(ConsignmentDetailListingGroupByOption groupBy)
        {
            switch (groupBy)
            {
                // Every branch returns the same four aliases, so the report can group on GroupID
                // and print GroupIDDisplay and GroupIDDescription whatever the choice.
                case ConsignmentDetailListingGroupByOption.DebtorCode:
                    return ",A.DebtorCode AS GroupID, 'Debtor Code' AS GroupIDName, A.DebtorCode AS GroupIDDisplay, A.DebtorName AS GroupIDDescription ";
                case ConsignmentDetailListingGroupByOption.Agent:
                    return ",A.SalesAgent AS GroupID, 'Sales Agent' AS GroupIDName, A.SalesAgent AS GroupIDDisplay, A.SalesAgent AS GroupIDDescription ";
                case ConsignmentDetailListingGroupByOption.Date:
                    // GroupID is style 23 (yyyy-mm-dd) with dashes turned to slashes, giving
                    // yyyy/mm/dd, which sorts by date. The display is style 103 (dd/mm/yyyy) with
                    // slashes removed, giving ddmmyyyy.
                    return ",replace(convert(nvarchar(10),A.DocDate,23),'-','/') AS GroupID, 'Date' AS GroupIDName, replace(convert(nvarchar(10),A.DocDate,103) , '/', '') AS GroupIDDisplay, 'Group By ' + convert(nvarchar(10),A.DocDate,103) As GroupIDDescription ";
                case ConsignmentDetailListingGroupByOption.Month:
                    // Cutting style 112 to six characters gives yyyymm as GroupID, while the
                    // display is the month name followed by the four-digit year.
                    return ",convert(nvarchar(6),A.DocDate,112) AS GroupID, 'Month' AS GroupIDName, DateName(mm,A.DocDate) + ' '+ cast(year(A.DocDate) as varchar(4)) AS GroupIDDisplay, 'Group By ' + DateName(mm,A.DocDate) + ' '+ cast(year(A.DocDate) as varchar(4)) AS GroupIDDescription ";
                case ConsignmentDetailListingGroupByOption.Year:
                    // Four characters of style 112 leave only the year, which serves as the ID,
                    // the display and the description.
                    return ",convert(nvarchar(4),A.DocDate,112) AS GroupID, 'Year' AS GroupIDName, convert(nvarchar(4),A.DocDate,112) AS GroupIDDisplay, 'Group By ' + convert(nvarchar(4),A.DocDate,112) AS GroupIDDescription ";
                case ConsignmentDetailListingGroupByOption.ItemCode:
                    return ",B.ItemCode AS GroupID, 'Item Code' AS GroupIDName, B.ItemCode AS GroupIDDisplay, B.Description AS GroupIDDescription ";
                case ConsignmentDetailListingGroupByOption.Location:
                    return ",B.Location AS GroupID, 'Location' AS GroupIDName, B.Location AS GroupIDDisplay, B.Location AS GroupIDDescription ";
                default:
                    // With no grouping the four columns are empty strings, so every line falls
                    // into one group and the columns still exist.
                    return ",'' AS GroupID, '' AS GroupIDName, '' AS GroupIDDisplay, '' AS GroupIDDescription ";
            }
        }

        /// <summary>Report data of the given lines (DtlKeys joined by commas).</summary>
        public object GetDocumentDetailListingReportDataSource(string dtlKeys, ConsignmentDetailListingReportingCriteria criteria)
        {
            // The whole comma-joined DtlKeys string goes in as one parameter, and the IN test
            // takes its values from the LIST function's rows.
            string sql = "SELECT A.*, B.* " + GetSortBySQL(criteria.SortBy) + " " + GetGroupBySQL(criteria.GroupBy) +
                " FROM vConsignment A INNER JOIN vConsignmentDetail B ON (A.DocKey = B.DocKey)" +
                " WHERE B.DtlKey IN (SELECT * FROM LIST(@DtlKeyList))";
            DataSet ds = new DataSet();
            myDBSetting.LoadDataSet(ds, "Master", sql, false, new SqlParameter("@DtlKeyList", dtlKeys));
            return PrepareDetailListingReportDataSet(ds, criteria);
        }

        /// <summary>Sample data for the report designer (the first 100 lines, by date and debtor).</summary>
        public object GetDocumentDetailListingReportDesignerDataSource(ConsignmentDetailListingReportingCriteria criteria)
        {
            // The designer sample ignores the criteria's sort and grouping and always uses date
            // and debtor. The criteria only feed the option table.
            string sql = "SELECT TOP 100 A.*, B.* " + GetSortBySQL(DetailListingSortByOption.Date) + " " +
                GetGroupBySQL(ConsignmentDetailListingGroupByOption.DebtorCode) +
                " FROM vConsignment A INNER JOIN vConsignmentDetail B ON (A.DocKey = B.DocKey)";
            DataSet ds = new DataSet();
            myDBSetting.LoadDataSet(ds, "Master", sql, false);
            return PrepareDetailListingReportDataSet(ds, criteria);
        }

        private DocumentReportDataSet PrepareDetailListingReportDataSet(DataSet dsReportData, ConsignmentDetailListingReportingCriteria criteria)
        {
            // A null criteria is replaced by a default one so the Report Option table can still be
            // built.
            if (criteria == null)
                criteria = new ConsignmentDetailListingReportingCriteria();
            DocumentReportDataSet newDS = new DocumentReportDataSet(myDBSetting, DetailListingReportStyle, "Consignment Master");
            DataTable dt = dsReportData.Tables[0];
            // The table is removed from its loading DataSet first, because an ADO.NET DataTable
            // can belong to only one DataSet at a time.
            dsReportData.Tables.Remove(dt);
            newDS.Tables.Add(dt);
            newDS.Tables.Add(CreateReportOptionTable(criteria));
            newDS.AddDefaultTables();
            return newDS;
        }

        /// <summary>The "Report Option" header row: criteria text, grouping, sorting and date bounds.</summary>
        public static DataTable CreateReportOptionTable(ConsignmentDetailListingReportingCriteria criteria)
        {
            DataTable option = new DataTable("Report Option");
            option.Columns.Add("Criteria", typeof(string));
            option.Columns.Add("ShowCriteria", typeof(string));
            option.Columns.Add("GroupBy", typeof(string));
            option.Columns.Add("SortBy", typeof(string));
            option.Columns.Add("FromDate", typeof(DateTime));
            option.Columns.Add("ToDate", typeof(DateTime));
            option.Columns.Add("CancelledStatus", typeof(string));
            DataRow row = option.NewRow();
            row["Criteria"] = criteria.ReadableText;
            row["ShowCriteria"] = criteria.IsShowCriteria ? "Yes" : "No";
            row["GroupBy"] = criteria.GroupBy;
            row["SortBy"] = criteria.SortBy;
            // MinValue and MaxValue stand for an open bound and stay unless a between-date filter
            // gives that end.
            row["FromDate"] = DateTime.MinValue;
            row["ToDate"] = DateTime.MaxValue;
            if (criteria.DateFilter.Type == FilterType.BetweenDate)
            {
                // An end that is set but prints as empty text also leaves the default bound in
                // place.
                if (criteria.DateFilter.From != null && criteria.DateFilter.From.ToString().Length > 0)
                    row["FromDate"] = (DateTime)criteria.DateFilter.From;
                if (criteria.DateFilter.To != null && criteria.DateFilter.To.ToString().Length > 0)
                    row["ToDate"] = (DateTime)criteria.DateFilter.To;
            }
            if (criteria.IsPrintCancelled == CancelledDocumentOption.All)
                row["CancelledStatus"] = "Show All";
            else if (criteria.IsPrintCancelled == CancelledDocumentOption.Cancelled)
                row["CancelledStatus"] = "Show Cancelled";
            else
                row["CancelledStatus"] = "Show Uncancelled";
            option.Rows.Add(row);
            return option;
        }
    }
}
