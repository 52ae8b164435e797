/*
 * Serves two separate jobs. The interactive search builds a SELECT over BonusPointRedemption (BP)
 * joined to its lines (C), Debtor (B), Member (M) and Item (D). It takes the select list from
 * BuildColumnSQL and the WHERE from GetWhereSQL, fills the caller's Master table keyed by DtlKey,
 * and restores ticks when results are kept. The report path instead reads the
 * vBonusPointRedemption view (A) joined to its detail view (B) for a comma-joined DtlKey list,
 * adds a SortID and four group columns, and wraps the rows with a Report Option table in a
 * DocumentReportDataSet. B is Debtor in the search but the detail view in the report queries.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using CYDETOR.Data;
using CYDETOR.TelroNex.Report;
using CYDETOR.TelroNex.SearchFilter;

namespace CYDETOR.TelroNex.Invoicing.Sales.BonusPointRedemption
{
    /// <summary>
    /// Bonus Point Redemption Detail Listing: the line search and report data behind
    /// FormBonusPointRedemptionPrintDetailListing and BonusPointRedemptionDetailListingReportTypeHandler,
    /// modelled on the sibling detail listings. Lines are BonusPointRedemptionDTL rows with their
    /// header; the criteria's filters name BP (header), B (Debtor), C (line) and D (Item); the member
    /// is M.
    /// </summary>
    public class BonusPointRedemptionDetailListingReport : BonusPointRedemptionListingReport
    {
        /// <summary>
        /// Also the report style name that PrepareDetailListingReportDataSet gives the
        /// DocumentReportDataSet.
        /// </summary>
        public const string DetailListingReportStyle = "Bonus Point Redemption Detail Listing";

        /// <summary>Line columns of the search's column list; Name is the member's, any other name a header column.</summary>
        private static readonly string[] DetailColumns = new string[] { "ItemCode", "Description", "FurtherDescription", "Location",
            "ProjNo", "UOM", "Rate", "Qty", "SmallestQty", "UnitPoint", "SubTotal" };

        internal BonusPointRedemptionDetailListingReport(DBSetting dbSetting)
            : base(dbSetting)
        {
        }

        /// <summary>Only SQL Server is handled; any other server type throws.</summary>
        public static new BonusPointRedemptionDetailListingReport Create(DBSetting dbSetting)
        {
            BonusPointRedemptionDetailListingReport result = null;
            if (dbSetting.ServerType == DBServerType.SQL)
                result = new BonusPointRedemptionDetailListingReport(dbSetting);
            else
                dbSetting.ThrowServerTypeNotSupportedException();
            return result;
        }

        /// <summary>The select list for the display columns; DtlKey and DocKey are always selected.</summary>
        public static string BuildColumnSQL(string columnName)
        {
            // DtlKey comes first because the search uses it as the primary key and to restore
            // ticks. Example: "DocNo, Name, Qty, DocKey" gives "C.DtlKey, BP.DocKey, BP.DocNo,
            // M.Name, C.Qty". Empty names from doubled commas are dropped, and any name not in
            // DetailColumns is taken from BP.
            string result = "C.DtlKey, BP.DocKey";
            foreach (string column in columnName.Split(','))
            {
                string name = column.Trim();
                if (name.Length == 0 || name == "DtlKey" || name == "DocKey")
                    continue;
                if (name == "Name")
                    result += ", M.Name";
                else if (Array.IndexOf(DetailColumns, name) >= 0)
                    result += ", C." + name;
                else
                    result += ", BP." + name;
            }
            return result;
        }

        /// <summary>
        /// The WHERE text of the header and line filters (all must match) with the cancelled-document
        /// option; values go onto cmd as parameters. Empty when nothing filters.
        /// </summary>
        public static string GetWhereSQL(BonusPointRedemptionDetailReportingCriteria reportingCriteria, SqlCommand cmd)
        {
            // Starts from the criteria's own SearchCriteria, then adds the item code, item group,
            // item type, location, project and department filters. BuildSQL then writes their
            // values onto cmd.
            SearchCriteria criteria = reportingCriteria.GetSearchCriteria();
            criteria.AddFilter(reportingCriteria.ItemCodeFilter);
            criteria.AddFilter(reportingCriteria.ItemGroupFilter);
            criteria.AddFilter(reportingCriteria.ItemTypeFilter);
            criteria.AddFilter(reportingCriteria.LocationFilter);
            criteria.AddFilter(reportingCriteria.ProjecNoFilter);
            criteria.AddFilter(reportingCriteria.DeptNoFilter);
            criteria.MatchAll = true;
            string where = criteria.BuildSQL(cmd);

            // Cancelled adds BP.Cancelled = 'T' and UnCancelled adds 'F'. Any other option adds
            // nothing, so both kinds are listed.
            string cancelled = null;
            if (reportingCriteria.IsPrintCancelled == CancelledDocumentOption.Cancelled)
                cancelled = "BP.Cancelled = 'T'";
            else if (reportingCriteria.IsPrintCancelled == CancelledDocumentOption.UnCancelled)
                cancelled = "BP.Cancelled = 'F'";
            // Example: filter text "(X)" with UnCancelled gives "(X) And BP.Cancelled = 'F'". With
            // no filters the result is the cancelled condition alone.
            if (cancelled != null)
                where = where.Length > 0 ? where + " And " + cancelled : cancelled;
            return where;
        }

        /// <summary>Lists the lines the criteria select into newDS's Master table, keeping ticks when results are kept.</summary>
        public virtual void DetailListingBasicSearch(BonusPointRedemptionDetailReportingCriteria criteria,
            string columnName, DataSet newDS, string chkEditColumnName)
        {
            // The caller's Master table must already hold chkEditColumnName when that name is
            // non-empty and results are kept, because ticks are read from it and written back to
            // it by name.
            DataTable dtMaster = newDS.Tables["Master"];
            SqlConnection conn = new SqlConnection(myDBSetting.ConnectionString);
            try
            {
                SqlCommand cmd = new SqlCommand();
                cmd.Connection = conn;
                string where = GetWhereSQL(criteria, cmd);
                // An empty WHERE becomes (1=1), so the statement stays valid when nothing filters.
                cmd.CommandText = "SELECT " + BuildColumnSQL(columnName) +
                    " FROM BonusPointRedemption BP INNER JOIN BonusPointRedemptionDTL C ON (BP.DocKey = C.DocKey)" +
                    " LEFT OUTER JOIN Debtor B ON (BP.DebtorCode = B.AccNo)" +
                    " LEFT OUTER JOIN Member M ON (BP.MemberNo = M.MemberNo)" +
                    " LEFT OUTER JOIN Item D ON (C.ItemCode = D.ItemCode)" +
                    " WHERE " + (where.Length > 0 ? where : "(1=1)");
                cmd.CommandTimeout = myGeneralSetting.SearchCommandTimeout;

                // Ticked DtlKeys are saved before the fill. Without KeepSearchResult the table is
                // cleared and ticks are dropped. With it, the rows stay and their keys are
                // remembered so they can be re-ticked after the fill.
                long[] checkedKeys = null;
                if (!criteria.KeepSearchResult)
                    dtMaster.Clear();
                else if (chkEditColumnName.Length > 0 && dtMaster.Rows.Count > 0)
                {
                    DataRow[] checkedRows = dtMaster.Select(String.Format("{0} = true", chkEditColumnName));
                    checkedKeys = new long[checkedRows.Length];
                    for (int i = 0; i < checkedRows.Length; i++)
                        checkedKeys[i] = CYDETOR.Data.Convert.ToInt64(checkedRows[i]["DtlKey"]);
                }

                conn.Open();
                // Once a primary key is set, Fill updates rows whose DtlKey is already present
                // instead of adding them again. The first fill has no key yet, so the key is set
                // right after it.
                new SqlDataAdapter(cmd).Fill(dtMaster);
                if (dtMaster.PrimaryKey.Length == 0)
                    dtMaster.PrimaryKey = new DataColumn[] { dtMaster.Columns["DtlKey"] };
                // DocumentNo sorts the view by DocNo; every other SortBy sorts it by DocDate.
                // Whichever column is used must therefore be in columnName.
                dtMaster.DefaultView.Sort = criteria.SortBy == BonusPointDetailSortBy.DocumentNo ? "DocNo" : "DocDate";
                if (checkedKeys != null)
                {
                    // Keys are matched through the DtlKey primary key, and a key with no row is
                    // skipped.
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
                // The SQL error goes to DataError.HandleSqlException and is then rethrown
                // unchanged. The finally block closes and disposes the connection in both
                // outcomes.
                DataError.HandleSqlException(ex);
                throw;
            }
            finally
            {
                conn.Close();
                conn.Dispose();
            }
        }

        /// <summary>The SortID column the report sorts on.</summary>
        public static string GetSortBySQL(BonusPointDetailSortBy sortBy)
        {
            // Each result starts with a comma because it is appended after "A.*, B.*". Date and
            // any value not listed use style 112, which gives yyyymmdd text, so text order matches
            // date order.
            switch (sortBy)
            {
                case BonusPointDetailSortBy.DocumentNo: return ",A.DocNo AS SortID";
                case BonusPointDetailSortBy.DebtorCode: return ",A.DebtorCode AS SortID";
                case BonusPointDetailSortBy.ItemCode: return ",B.ItemCode AS SortID";
                case BonusPointDetailSortBy.Location: return ",B.Location AS SortID";
                default: return ",convert(nvarchar(10),A.DocDate,112) AS SortID";
            }
        }

        /// <summary>The four group columns (GroupID, GroupIDName, GroupIDDisplay, GroupIDDescription) of a grouping.</summary>
        public static string GetGroupBySQL(BonusPointDetailGroupBy groupBy)
        {
            // Date groups on yyyy/mm/dd (style 23 with dashes replaced) and displays ddmmyyyy
            // (style 103 with slashes removed). Month groups on yyyymm, the first six characters
            // of style 112, and displays the month name and year. Year uses the first four
            // characters. The default still returns four empty columns, so the report always finds
            // them.
            switch (groupBy)
            {
                case BonusPointDetailGroupBy.DebtorCode:
                    return ",A.DebtorCode AS GroupID, 'Debtor Code' AS GroupIDName, A.DebtorCode AS GroupIDDisplay, A.DebtorCode AS GroupIDDescription ";
                case BonusPointDetailGroupBy.Date:
                    return ",replace(convert(nvarchar(10),A.DocDate,23),'-','/') AS GroupID, 'Date' AS GroupIDName, replace(convert(nvarchar(10),A.DocDate,103) , '/', '') AS GroupIDDisplay, 'Group By ' + convert(nvarchar(10),A.DocDate,103) As GroupIDDescription ";
                case BonusPointDetailGroupBy.Month:
                    return ",convert(nvarchar(6),A.DocDate,112) AS GroupID, 'Month' AS GroupIDName, DateName(mm,A.DocDate) + ' '+ cast(year(A.DocDate) as varchar(4)) AS GroupIDDisplay, 'Group By ' + DateName(mm,A.DocDate) + ' '+ cast(year(A.DocDate) as varchar(4)) AS GroupIDDescription ";
                case BonusPointDetailGroupBy.Year:
                    return ",convert(nvarchar(4),A.DocDate,112) AS GroupID, 'Year' AS GroupIDName, convert(nvarchar(4),A.DocDate,112) AS GroupIDDisplay, 'Group By ' + convert(nvarchar(4),A.DocDate,112) AS GroupIDDescription ";
                case BonusPointDetailGroupBy.ItemCode:
                    return ",B.ItemCode AS GroupID, 'Item Code' AS GroupIDName, B.ItemCode AS GroupIDDisplay, B.Description AS GroupIDDescription ";
                case BonusPointDetailGroupBy.Location:
                    return ",B.Location AS GroupID, 'Location' AS GroupIDName, B.Location AS GroupIDDisplay, B.Location AS GroupIDDescription ";
                default:
                    return ",'' AS GroupID, '' AS GroupIDName, '' AS GroupIDDisplay, '' AS GroupIDDescription ";
            }
        }

        /// <summary>Report data of the given lines (DtlKeys joined by commas).</summary>
        public object GetDetailListingReportDataSource(string dtlKeys, BonusPointRedemptionDetailReportingCriteria criteria)
        {
            // All keys go in as one parameter and are passed to LIST in the IN subquery, so the
            // SQL text is the same however many lines are chosen.
            string sql = "SELECT A.*, B.* " + GetSortBySQL(criteria.SortBy) + " " + GetGroupBySQL(criteria.GroupBy) +
                " FROM vBonusPointRedemption A INNER JOIN vBonusPointRedemptionDetail B ON (A.DocKey = B.DocKey)" +
                " WHERE B.DtlKey IN (SELECT * FROM LIST(@DtlKeyList))";
            DataSet ds = new DataSet();
            myDBSetting.LoadDataSet(ds, "Master", sql, false, new SqlParameter("@DtlKeyList", dtlKeys));
            return PrepareDetailListingReportDataSet(ds, criteria);
        }

        /// <summary>Sample data for the report designer (the first 100 lines, by date and debtor).</summary>
        public object GetDetailListingReportDesignerDataSource()
        {
            // The sample uses a fixed date sort and debtor grouping and no WHERE, so the designer
            // sees the same columns a real run adds.
            string sql = "SELECT TOP 100 A.*, B.* " + GetSortBySQL(BonusPointDetailSortBy.Date) + " " +
                GetGroupBySQL(BonusPointDetailGroupBy.DebtorCode) +
                " FROM vBonusPointRedemption A INNER JOIN vBonusPointRedemptionDetail B ON (A.DocKey = B.DocKey)";
            DataSet ds = new DataSet();
            myDBSetting.LoadDataSet(ds, "Master", sql, false);
            return PrepareDetailListingReportDataSet(ds, null);
        }

        private DocumentReportDataSet PrepareDetailListingReportDataSet(DataSet dsReportData, BonusPointRedemptionDetailReportingCriteria criteria)
        {
            // The designer passes null; a default criteria stands in so the Report Option table
            // can still be built.
            if (criteria == null)
                criteria = new BonusPointRedemptionDetailReportingCriteria();
            DocumentReportDataSet newDS = new DocumentReportDataSet(myDBSetting, DetailListingReportStyle, "Bonus Point Redemption Master");
            DataTable dt = dsReportData.Tables[0];
            // The loaded table is removed from its DataSet before it is added to newDS, because a
            // DataTable can belong to only one DataSet.
            dsReportData.Tables.Remove(dt);
            newDS.Tables.Add(dt);
            newDS.Tables.Add(CreateReportOptionTable(criteria));
            newDS.AddDefaultTables();
            return newDS;
        }

        /// <summary>The "Report Option" header row: criteria text, grouping, sorting and date bounds.</summary>
        public static DataTable CreateReportOptionTable(BonusPointRedemptionDetailReportingCriteria criteria)
        {
            DataTable option = new DataTable("Report Option");
            option.Columns.Add("Criteria", typeof(string));
            option.Columns.Add("ShowCriteria", typeof(string));
            option.Columns.Add("GroupBy", typeof(string));
            option.Columns.Add("SortBy", typeof(string));
            option.Columns.Add("FromDate", typeof(DateTime));
            option.Columns.Add("ToDate", typeof(DateTime));
            DataRow row = option.NewRow();
            row["Criteria"] = criteria.ReadableText;
            row["ShowCriteria"] = criteria.IsShowCriteria ? "Yes" : "No";
            row["GroupBy"] = criteria.GroupBy;
            row["SortBy"] = criteria.SortBy;
            // MinValue and MaxValue stay in place unless the date filter is a BetweenDate with a
            // non-empty bound, so an unset bound reads as the widest range.
            row["FromDate"] = DateTime.MinValue;
            row["ToDate"] = DateTime.MaxValue;
            if (criteria.DateFilter.Type == FilterType.BetweenDate)
            {
                if (criteria.DateFilter.From != null && criteria.DateFilter.From.ToString().Length > 0)
                    row["FromDate"] = (DateTime)criteria.DateFilter.From;
                if (criteria.DateFilter.To != null && criteria.DateFilter.To.ToString().Length > 0)
                    row["ToDate"] = (DateTime)criteria.DateFilter.To;
            }
            option.Rows.Add(row);
            return option;
        }
    }
}
