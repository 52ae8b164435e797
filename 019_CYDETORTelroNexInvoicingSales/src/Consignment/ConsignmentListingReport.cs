/*
 * Builds the data behind the consignment reports: single documents, multi-document listings, and
 * the sample data used when designing either layout. It also runs the basic and advanced
 * consignment searches that fill a caller's grid table. Create returns the SQL Server subclass,
 * whose overrides load Master and Detail tables from the vConsignment and vConsignmentDetail
 * views. The public GetXxxDataSource methods in the base class then move those two tables into a
 * DocumentReportDataSet, link them on DocKey and add a TotalQty column. The listing path also adds
 * a one-row Report Option table describing the criteria. The searches build a DISTINCT query over
 * CSGN, add the sales agent filter from the current user, and can keep rows the user had ticked
 * across repeated searches.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Data;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.TelroNex.Report;
using CYDETOR.Data;

namespace CYDETOR.TelroNex.Invoicing.Sales.Consignment
{
    /// <summary>
    /// Base class for consignment reporting. Its virtual loaders return null and its search methods
    /// do nothing, so a usable instance has to come from Create, which picks the SQL subclass.
    /// </summary>
    public class ConsignmentListingReport : SalesCommonCommand
    {
        /// <summary>
        /// SQL Server implementation of the loaders and searches. Every loader fills a table named
        /// "Master" and then one named "Detail", in that order, because the base class takes them
        /// by position and then links them by name.
        /// </summary>
        public class ConsignmentListingReportSQL : ConsignmentListingReport
        {
            internal ConsignmentListingReportSQL(DBSetting dbSetting)
                : base(dbSetting)
            {
            }

            /// <summary>
            /// Loads sample data for the document report designer: the first five consignments by
            /// DocKey and all of their detail lines. Both queries share one connection that is
            /// opened once here.
            /// </summary>
            protected override DataSet LoadDesignReportData()
            {
                const string sqlCommandText = "SELECT TOP 5 * FROM vConsignment ORDER BY DocKey";
                const string sqlDetailCommandText = "SELECT * FROM vConsignmentDetail WHERE DocKey IN (SELECT TOP 5 DocKey FROM vConsignment ORDER BY DocKey) ORDER BY DocKey, Seq";

                // This method opens and closes its own connection instead of going through
                // myDBSetting.LoadDataSet, so the finally block below must close and dispose it
                // even when a fill fails.
                SqlConnection conn = new SqlConnection(myDBSetting.ConnectionString);
                try
                {
                    DataSet ds = new DataSet();
                    conn.Open();
                    SqlDataAdapter da = new SqlDataAdapter(
                        new SqlCommand(  sqlCommandText, conn) { CommandTimeout = myGeneralSetting.SearchCommandTimeout });
                    da.Fill(ds, "Master");

                    SqlDataAdapter da2 = new SqlDataAdapter(
                        new SqlCommand(  sqlDetailCommandText, conn) { CommandTimeout = myGeneralSetting.SearchCommandTimeout });
                    da2.Fill(ds, "Detail");

                    return ds;
                }
                catch (SqlException ex)
                {
                    // SQL errors go to DataError.HandleSqlException first, and the bare throw then
                    // rethrows the same exception with its original stack trace.
                    DataError.HandleSqlException(ex);
                    throw;
                }
                finally
                {
                    conn.Close();
                    conn.Dispose();
                }
            }

            protected override DataSet LoadReportData(long docKey)
            {
                const string sqlCommandText = "SELECT * FROM vConsignment WHERE DocKey=@DocKey";
                // The detail query left-joins ItemPrice on the document's debtor, item code and
                // UOM to add SupplierItemCode and Ref. Because the join is outer, a line with no
                // matching price record is still returned, with those two columns null.
                const string sqlDetailCommandText = " SELECT A.*, C.SuppCustItemCode as SupplierItemCode, C.Ref " +
                                                    " FROM  vConsignmentDetail A INNER JOIN vConsignment B " +
                                                    " ON A.DocKey = B.DocKey" +
                                                    " Left Outer Join ItemPrice C " +
                                                    " ON (B.DebtorCode = C.AccNo AND A.ItemCode = C.ItemCode AND A.UOM = C.UOM) " + 
                                                    " WHERE (A.DocKey = @DocKey) ORDER BY A.Seq";

                DataSet ds = new DataSet();
                myDBSetting.LoadDataSet(ds, "Master", sqlCommandText, false, new SqlParameter("@DocKey", docKey));
                myDBSetting.LoadDataSet(ds, "Detail", sqlDetailCommandText, false, new SqlParameter("@DocKey", docKey));

                return ds;
            }

            /// <summary>
            /// Loads up to 100 consignments for the listing report designer. Grouping is fixed to
            /// debtor code and sorting to date, so the designer sees the same SortID and GroupID
            /// columns that a real listing produces.
            /// </summary>
            protected override DataSet LoadDocumentListingReportDesignerData()
            {
                // {0} and {1} receive column fragments that each start with a comma, so they add
                // extra columns after "*" in the select list.
                string sqlCommandText = "SELECT TOP 100 * {0} {1} FROM vConsignment";
                const string sqlDetailCommandText = " SELECT A.*, C.SuppCustItemCode as SupplierItemCode, C.Ref " +
                                                    " FROM  vConsignmentDetail A INNER JOIN vConsignment B " +
                                                    " ON A.DocKey = B.DocKey" +
                                                    " Left Outer Join ItemPrice C " +
                                                    " ON (B.DebtorCode = C.AccNo AND A.ItemCode = C.ItemCode AND A.UOM = C.UOM) " + 
                                                    " WHERE A.DocKey IN (SELECT TOP 100 DocKey FROM vConsignment)" +
                                                    " ORDER BY A.DocKey, A.Seq";

                // SortID is the document date as an eight-character yyyymmdd string. Month and day
                // get a leading zero when below 10, so month 7 becomes "07", and plain string
                // ordering then matches date ordering.
                string sqlSortBy = ", (cast(year(vConsignment.DocDate) as varchar(4)) + " +
                                   "case when (month(vConsignment.DocDate) < 10) then '0' + cast(month(vConsignment.DocDate) as varchar(2)) else cast(month(vConsignment.DocDate) as varchar(2)) end " +
                                   "+ case when (day(vConsignment.DocDate) < 10) then '0' + cast(day(vConsignment.DocDate) as varchar(2)) else cast(day(vConsignment.DocDate) as varchar(2))end " +
                                   ")AS SortID " ;

                const string sqlGroupBy = ",vConsignment.DebtorCode AS GroupID, 'Debtor Code' AS GroupIDName, vConsignment.DebtorCode AS GroupIDDisplay, vConsignment.DebtorName AS GroupIDDescription ";

                sqlCommandText = string.Format(sqlCommandText, sqlSortBy, sqlGroupBy);

                DataSet ds = new DataSet();
                myDBSetting.LoadDataSet(ds, "Master", sqlCommandText, false);
                myDBSetting.LoadDataSet(ds, "Detail", sqlDetailCommandText, false);

                return ds;
            }

            protected override DataSet LoadDocumentListingReportData(string docKeys, ConsignmentReportingCriteria criteria)
            {
                string sqlCommandText = "SELECT * {0} {1} FROM vConsignment WHERE DocKey IN (SELECT * FROM LIST(@DocKeyList))";
                const string sqlDetailCommandText = " SELECT A.*, C.SuppCustItemCode as SupplierItemCode, C.Ref " +
                                                    " FROM  vConsignmentDetail A INNER JOIN vConsignment B " +
                                                    " ON A.DocKey = B.DocKey" +
                                                    " Left Outer Join ItemPrice C " +
                                                    " ON (B.DebtorCode = C.AccNo AND A.ItemCode = C.ItemCode AND A.UOM = C.UOM) " + 
                                                    " WHERE A.DocKey IN (SELECT * FROM LIST(@DocKeyList))" +
                                                    " ORDER BY A.Seq";


                // Both fragments start empty. A sort option other than DocNo or Date adds no
                // SortID column, and a group option matching none of the branches adds no Group
                // columns.
                string sqlSortBy = "";
                string sqlGroupBy = "";

                if (criteria.SortBy == ListingSortByOption.DocNo)
                    sqlSortBy = ",vConsignment.DocNo AS SortID";
                else if (criteria.SortBy == ListingSortByOption.Date)
                    sqlSortBy = ", (cast(year(vConsignment.DocDate) as varchar(4)) + " +
                                   "case when (month(vConsignment.DocDate) < 10) then '0' + cast(month(vConsignment.DocDate) as varchar(2)) else cast(month(vConsignment.DocDate) as varchar(2)) end " +
                                   "+ case when (day(vConsignment.DocDate) < 10) then '0' + cast(day(vConsignment.DocDate) as varchar(2)) else cast(day(vConsignment.DocDate) as varchar(2))end " +
                                  ")AS SortID ";

                // With no grouping, all four group columns are still produced as empty strings, so
                // a report layout that expects them can still bind.
                if (criteria.GroupBy == ConsignmentListingGroupByOption.Nil)
                    sqlGroupBy = ",'' AS GroupID, '' AS GroupIDName, '' AS GroupIDDisplay, '' AS GroupIDDescription ";
                else if (criteria.GroupBy == ConsignmentListingGroupByOption.DebtorCode)
                    sqlGroupBy = ",vConsignment.DebtorCode AS GroupID, 'Debtor Code' AS GroupIDName, vConsignment.DebtorCode AS GroupIDDisplay, vConsignment.DebtorName AS GroupIDDescription ";
                else if (criteria.GroupBy == ConsignmentListingGroupByOption.DebtorType)
                    sqlGroupBy = ",vConsignment.DebtorType AS GroupID, 'Debtor Type' AS GroupIDName, vConsignment.DebtorType AS GroupIDDisplay, vConsignment.DebtorTypeDescription AS GroupIDDescription ";
                else if (criteria.GroupBy == ConsignmentListingGroupByOption.Agent)
                    sqlGroupBy = ",vConsignment.SalesAgent AS GroupID, 'Sales Agent' AS GroupIDName, vConsignment.SalesAgent AS GroupIDDisplay, vConsignment.SalesAgentDescription AS GroupIDDescription ";
                else if (criteria.GroupBy == ConsignmentListingGroupByOption.Area)
                    sqlGroupBy = ",vConsignment.DebtorAreaCode AS GroupID, 'Area Code' AS GroupIDName, vConsignment.DebtorAreaCode AS GroupIDDisplay, vConsignment.DebtorAreaDescription AS GroupIDDescription ";
                else if (criteria.GroupBy == ConsignmentListingGroupByOption.SalesLocation)
                    sqlGroupBy = ",vConsignment.SalesLocation AS GroupID, 'Sales Location' AS GroupIDName, vConsignment.SalesLocation AS GroupIDDisplay, vConsignment.SalesLocation AS GroupIDDescription ";
                else if (criteria.GroupBy == ConsignmentListingGroupByOption.Date)
                    sqlGroupBy = ",(cast(year(vConsignment.DocDate) as varchar(4)) +'/'+ " +
                                  "case when (month(vConsignment.DocDate) < 10) then '0' + cast(month(vConsignment.DocDate) as varchar(2)) else cast(month(vConsignment.DocDate) as varchar(2)) end +'/'+ " +
                                  "case when (day(vConsignment.DocDate) < 10) then '0' + cast(day(vConsignment.DocDate) as varchar(2)) else cast(day(vConsignment.DocDate) as varchar(2))end " +
                                  ") AS GroupID, 'Date' AS GroupIDName, (case when (day(vConsignment.DocDate) < 10) then '0' + cast(day(vConsignment.DocDate) as varchar(2)) else cast(day(vConsignment.DocDate) as varchar(2))end " +
                                  " + case when (month(vConsignment.DocDate) < 10) then '0' + cast(month(vConsignment.DocDate) as varchar(2)) else cast(month(vConsignment.DocDate) as varchar(2)) end" +
                                  " + cast(year(vConsignment.DocDate) as varchar(4))) AS GroupIDDisplay, " +
                                  "'Group By ' + (case when (day(vConsignment.DocDate) < 10) then '0' + cast(day(vConsignment.DocDate) as varchar(2)) else cast(day(vConsignment.DocDate) as varchar(2))end +'/'+ " +
                                  "case when (month(vConsignment.DocDate) < 10) then '0' + cast(month(vConsignment.DocDate) as varchar(2)) else cast(month(vConsignment.DocDate) as varchar(2)) end +'/'+ " +
                                  "cast(year(vConsignment.DocDate) as varchar(4))) As GroupIDDescription ";
                else if (criteria.GroupBy == ConsignmentListingGroupByOption.Month)
                    sqlGroupBy = ",cast(year(vConsignment.DocDate) as varchar(4)) + (case when (month(vConsignment.DocDate) < 10) then '0' + cast(month(vConsignment.DocDate) as varchar(2)) else cast(month(vConsignment.DocDate) as varchar(2))end ) AS GroupID, 'Month' AS GroupIDName, DateName(mm,vConsignment.DocDate) + ' '+ cast(year(vConsignment.DocDate) as varchar(4)) AS GroupIDDisplay, 'Group By ' + DateName(mm,vConsignment.DocDate) + ' '+ cast(year(vConsignment.DocDate) as varchar(4)) AS GroupIDDescription ";
                else if (criteria.GroupBy == ConsignmentListingGroupByOption.Year)
                    sqlGroupBy = ",cast(year(vConsignment.DocDate) as varchar(4)) AS GroupID, 'Year' AS GroupIDName, cast(year(vConsignment.DocDate) as varchar(4)) AS GroupIDDisplay, 'Group By ' + cast(year(vConsignment.DocDate) AS varchar(4)) AS GroupIDDescription ";

                // The select list is finished only after both fragments are chosen. Only the fixed
                // fragments above are inserted here; the keys travel separately as a parameter.
                sqlCommandText = string.Format(sqlCommandText, sqlSortBy, sqlGroupBy);

                DataSet ds = new DataSet();

                myDBSetting.LoadDataSet(ds, "Master", sqlCommandText, false, new SqlParameter("@DocKeyList", docKeys));
                myDBSetting.LoadDataSet(ds, "Detail", sqlDetailCommandText, false, new SqlParameter("@DocKeyList", docKeys));

                return ds;
            }

            /// <summary>
            /// Do the searching for Consignment Document Listing
            /// </summary>
            public override void DocumentListingBasicSearch(ConsignmentReportingCriteria criteria, string columnName, DataTable resultDataTable, string checkEditColumnName)
            {
                // Rewrites the comma-separated column list so each name is qualified with CSGN.
                // BranchName is dropped because it is selected from the Branch join instead. For
                // example, "DocNo,BranchName,DocDate" becomes "CSGN.DocNo,CSGN.DocDate" once the
                // trailing comma is removed.
                string[] columnNameArr = columnName.Split(new char[] { ',' });
                columnName = String.Empty;
                foreach (string name in columnNameArr)
                {
                    if (name != "BranchName")
                        columnName += name.Replace(name, "CSGN." + name + ",");
                }
                if (columnName.EndsWith(","))
                {
                    columnName = columnName.Remove(columnName.Length - 1, 1);
                }
                columnName = columnName.Trim();
                string sqlCommandText = string.Empty;

                SqlConnection conn = new SqlConnection(myDBSetting.ConnectionString);
                try
                {
                    SqlCommand cmdToLoadData = new SqlCommand();
                    cmdToLoadData.Connection = conn;
                    // The where clause is built against the same command that later runs the
                    // query, before the command text is set.
                    string whereSQL = GetWhereSQL(criteria, cmdToLoadData);
                    // With no criteria, the query selects DocKey explicitly and ends in "Where
                    // (1=1)", so the agent filter below can always be appended with " AND ". The
                    // filtered branch adds a Debtor join aliased B and uses the built clause
                    // instead.
                    if (whereSQL == string.Empty)
                        sqlCommandText = String.Format("Select DISTINCT {0}, DocKey, Branch.BranchName From CSGN Left Outer Join Branch On (CSGN.BranchCode = Branch.BranchCode)  And (CSGN.DebtorCode = Branch.AccNo) Where (1=1)", columnName);
                    else
                        sqlCommandText = String.Format(" SELECT DISTINCT {0}, Branch.BranchName FROM CSGN LEFT OUTER JOIN Debtor B ON (CSGN.DebtorCode=B.AccNo) LEFT OUTER JOIN Branch ON (CSGN.BranchCode = Branch.BranchCode) AND (CSGN.DebtorCode = Branch.AccNo) WHERE {1}", columnName, whereSQL);

                    // Limits results to the sales agents the current user may see, matched on
                    // CSGN.SalesAgent. An empty string means no limit applies.
                    string agentSql = myUserAuthentication.FilterAgent.BuildSalesAgentSQL(cmdToLoadData, "CSGN.SalesAgent");
                    if (agentSql != string.Empty)
                        sqlCommandText = sqlCommandText + " AND " + agentSql;

                    cmdToLoadData.CommandText = sqlCommandText;
                    cmdToLoadData.CommandTimeout = myGeneralSetting.SearchCommandTimeout;

                    SqlDataAdapter da = new SqlDataAdapter(cmdToLoadData);

                    // When results are kept between searches, the DocKeys of ticked rows are saved
                    // before the fill so the ticks can be restored afterwards. When results are
                    // not kept, the table is simply cleared and nothing is saved.
                    long[] checkedKeyList = null;
                    if (!criteria.KeepSearchResult)
                        resultDataTable.Clear();
                    else if (checkEditColumnName.Length > 0 && resultDataTable.Rows.Count > 0)
                    {
                        // Selects rows whose check column is true. This relies on the caller's
                        // table already having a column named by checkEditColumnName.
                        DataRow[] checkedRows = resultDataTable.Select(String.Format("{0} = true", checkEditColumnName));
                        checkedKeyList = new long[checkedRows.Length];
                        for (int ii = 0; ii < checkedRows.Length; ii++)
                        {
                            checkedKeyList[ii] = CYDETOR.Data.Convert.ToInt64(checkedRows[ii]["DocKey"]);
                        }
                    }

                    conn.Open();
                    da.Fill(resultDataTable);
                    // A primary key on DocKey is set only the first time. It lets Rows.Find below
                    // look up the saved keys, and it lets later fills into a kept table match rows
                    // by DocKey.
                    if (resultDataTable.PrimaryKey.Length == 0)
                        resultDataTable.PrimaryKey = new DataColumn[] { resultDataTable.Columns["DocKey"] };

                    // Sorting is applied only to DefaultView, so grids bound to the view are
                    // ordered while the order of the Rows collection is unchanged.
                    if (criteria.SortBy == ListingSortByOption.DocNo)
                        resultDataTable.DefaultView.Sort = "DocNo";
                    else if (criteria.SortBy == ListingSortByOption.Date)
                        resultDataTable.DefaultView.Sort = "DocDate";
                    // Re-ticks every saved DocKey that is still present after the fill. Keys that
                    // the new search no longer returns are skipped.
                    if (checkedKeyList != null)
                    {
                        foreach (long docKey in checkedKeyList)
                        {
                            DataRow dr = resultDataTable.Rows.Find(docKey);
                            if (dr != null)
                                dr[checkEditColumnName] = true;
                        }
                    }
                    // YearMonth and Year are added on the first search only, then recomputed for
                    // every row from DocDate. YearMonth has the form four-digit year, a dot,
                    // two-digit month; Year is the four-digit year alone.
                    if (resultDataTable.Columns.IndexOf("YearMonth") < 0)
                        resultDataTable.Columns.Add("YearMonth", typeof(string));

                    if (resultDataTable.Columns.IndexOf("Year") < 0)
                        resultDataTable.Columns.Add("Year", typeof(string));

                    foreach (DataRow row in resultDataTable.Rows)
                    {
                        row.BeginEdit();
                        row["YearMonth"] = CYDETOR.Data.Convert.ToDateTime(row["DocDate"]).ToString("yyyy.MM");
                        row["Year"] = CYDETOR.Data.Convert.ToDateTime(row["DocDate"]).ToString("yyyy");
                        row.EndEdit();
                    }
                    // Accepting changes marks the computed columns and restored ticks as
                    // unchanged, so the table does not report them as pending edits.
                    resultDataTable.AcceptChanges();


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

            /// <summary>
            /// Do the searching for Consignment Document Listing
            /// </summary>
            public override void AdvanceSearch(AdvancedConsignmentCriteria criteria, string columnName, DataTable resultDataTable, string checkEditColumnName)
            {                
                // Column names are qualified with the alias A the same way the basic search uses
                // CSGN, and BranchName is again left for the Branch join.
                string[] columnNameArr = columnName.Split(new char[] { ',' });
                columnName = String.Empty;

                foreach (string name in columnNameArr)
                {
                    if (name != "BranchName")
                        columnName += name.Replace(name, "A." + name + ",");
                }
                
                if (columnName.EndsWith(","))
                {
                    columnName = columnName.Remove(columnName.Length - 1, 1);
                }
                columnName = columnName.Trim();
                
                SqlConnection conn = new SqlConnection(myDBSetting.ConnectionString);
                try
                {
                    SqlCommand cmdToLoadData = new SqlCommand();
                    cmdToLoadData.Connection = conn;
                    string whereSQL = criteria.BuildSQL(cmdToLoadData);
                    string sqlCommandText = string.Empty;
                    // The agent filter is built before the command text, on the same command, and
                    // is matched on A.SalesAgent.
                    string agentSql = myUserAuthentication.FilterAgent.BuildSalesAgentSQL(cmdToLoadData, "A.SalesAgent");
                    if (whereSQL != string.Empty)
                    {
                        sqlCommandText = String.Format("Select DISTINCT {0}, Branch.BranchName From CSGN A " +
                            "LEFT OUTER JOIN Debtor ON (A.DebtorCode=Debtor.AccNo) " +
                            "LEFT OUTER JOIN Area ON (Debtor.AreaCode=Area.AreaCode) " +
                            "LEFT OUTER JOIN CSGNDTL B ON (A.DocKey = B.DocKey) " +
                            "LEFT OUTER JOIN Branch ON (A.BranchCode = Branch.BranchCode) AND (A.DebtorCode = Branch.AccNo) " +
                            "WHERE {1}", columnName, whereSQL);
                    }
                    else
                    {
                        // With no criteria the query still ends in "WHERE (1=1)", so the agent
                        // filter can be appended with " AND " in either case.
                        sqlCommandText = String.Format("Select DISTINCT {0}, Branch.BranchName From CSGN A " +
                            "LEFT OUTER JOIN Debtor ON (A.DebtorCode=Debtor.AccNo) " +
                            "LEFT OUTER JOIN Area ON (Debtor.AreaCode=Area.AreaCode) " +
                            "LEFT OUTER JOIN CSGNDTL B ON (A.DocKey = B.DocKey) " +
                            "LEFT OUTER JOIN Branch ON (A.BranchCode = Branch.BranchCode) AND (A.DebtorCode = Branch.AccNo) " +
                            "WHERE (1=1)", columnName);
                    }

                    if (agentSql != string.Empty)
                        sqlCommandText = sqlCommandText + " AND " + agentSql;

                    cmdToLoadData.CommandText = sqlCommandText;
                    cmdToLoadData.CommandTimeout = myGeneralSetting.SearchCommandTimeout;
                    
                    SqlDataAdapter da = new SqlDataAdapter(cmdToLoadData);

                    // Keeps ticked rows across searches in the same way as the basic search. This
                    // method does not apply a view sort and does not add the YearMonth or Year
                    // columns.
                    long[] checkedKeyList = null;
                    if (!criteria.KeepSearchResult)
                        resultDataTable.Clear();
                    else if (checkEditColumnName.Length > 0 && resultDataTable.Rows.Count > 0)
                    {
                        DataRow[] checkedRows = resultDataTable.Select(String.Format("{0} = true", checkEditColumnName));
                        checkedKeyList = new long[checkedRows.Length];
                        for (int ii = 0; ii < checkedRows.Length; ii++)
                        {
                            checkedKeyList[ii] = CYDETOR.Data.Convert.ToInt64(checkedRows[ii]["DocKey"]);
                        }
                    }

                    conn.Open();
                    da.Fill(resultDataTable);
                    // The DocKey primary key, which Rows.Find below depends on, assumes the
                    // caller's column list includes DocKey, because this query does not add it
                    // itself.
                    if (resultDataTable.PrimaryKey.Length == 0)
                        resultDataTable.PrimaryKey = new DataColumn[] { resultDataTable.Columns["DocKey"] };

                    if (checkedKeyList != null)
                    {
                        foreach (long docKey in checkedKeyList)
                        {
                            DataRow dr = resultDataTable.Rows.Find(docKey);
                            if (dr != null)
                                dr[checkEditColumnName] = true;
                        }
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

            /// <summary>
            /// Combines the search criteria's own where clause with the cancelled-status filter.
            /// Cancelled selects CSGN.Cancelled = 'T', UnCancelled selects 'F', and any other
            /// option adds nothing. An empty result means no filtering, and callers test for that.
            /// </summary>
            protected string GetWhereSQL(ConsignmentReportingCriteria reportingCriteria, SqlCommand cmd)
            {
                string sql = "";

                // The clause refers to CSGN by name, so it only fits queries that use CSGN
                // unaliased, as the basic search does.
                string sql1 = reportingCriteria.GetSearchCriteria().BuildSQL(cmd);
                if (sql1.Length > 0)
                    sql = sql1;

                if (reportingCriteria.IsPrintCancelled == CancelledDocumentOption.Cancelled)
                {
                    // " And " is added only when some clause already exists; otherwise the
                    // cancelled test becomes the whole clause.
                    if (sql.Length > 0)
                        sql += " And CSGN.Cancelled = 'T' ";
                    else
                        sql = " CSGN.Cancelled = 'T' ";
                }
                else if (reportingCriteria.IsPrintCancelled == CancelledDocumentOption.UnCancelled)
                {
                    if (sql.Length > 0)
                        sql += " And CSGN.Cancelled = 'F' ";
                    else
                        sql = " CSGN.Cancelled = 'F' ";
                }
                return sql;

            }
        }

        /// <summary>
        /// Report type names. ListingStyleReportType is also passed as the data name of the listing
        /// report data set.
        /// </summary>
        public const string DocumentStyleReportType = "Consignment Document";
        public const string ListingStyleReportType = "Consignment Listing";

        /// <summary>
        /// SQL for design-time sample data: the first five consignments by DocKey, plus their
        /// detail lines in DocKey and Seq order.
        /// </summary>
        protected const string LoadDesignReportMasterDataSQL = "SELECT TOP 5 * FROM vConsignment ORDER BY DocKey";
        protected const string LoadDesignReportDetailDataSQL = "SELECT * FROM vConsignmentDetail WHERE DocKey IN " +
                                                               "(SELECT TOP 5 DocKey FROM vConsignment ORDER BY DocKey) " +
                                                               "ORDER BY DocKey, Seq";

        protected const string LoadReportMasterDataSQL = "SELECT * FROM vConsignment WHERE DocKey=@DocKey";
        protected const string LoadReportDetailDataSQL = "SELECT * FROM vConsignmentDetail " +
                                                         "WHERE DocKey=@DocKey ORDER BY Seq";

        /// <summary>
        /// Template for the filtered basic search, where {0} is the column list and {1} is the
        /// where clause.
        /// </summary>
        protected const string DocumentStyleReportingBasicSearchSQL = " SELECT DISTINCT {0}, Branch.BranchName" +
                                                                      " FROM CSGN" +
                                                                      " LEFT OUTER JOIN Debtor B ON (CSGN.DebtorCode=B.AccNo)" +
                                                                      " LEFT OUTER JOIN Branch ON (CSGN.BranchCode = Branch.BranchCode) AND (CSGN.DebtorCode = Branch.AccNo)" +
                                                                      " WHERE {1}";

        /// <summary>
        /// Internal, so callers outside the assembly obtain instances through Create.
        /// </summary>
        internal ConsignmentListingReport(DBSetting dbSetting)
            : base(dbSetting, "CG")
        {
        }

        /// <summary>
        /// Factory that returns the SQL subclass only when the server type is SQL2000. For any
        /// other server type it calls dbSetting.ThrowServerTypeNotSupportedException, and reporting
        /// stays null.
        /// </summary>
        public static ConsignmentListingReport Create(DBSetting dbSetting)
        {
            ConsignmentListingReport reporting = null;

            if (dbSetting.ServerType == DBServerType.SQL2000)
                reporting = new ConsignmentListingReportSQL(dbSetting);
            else
                dbSetting.ThrowServerTypeNotSupportedException();

            return reporting;
        }

        /// <summary>
        /// The base loaders return null and are meant to be overridden. Calling a GetXxxDataSource
        /// method on the base class would pass null into the preparing methods.
        /// </summary>
        protected virtual DataSet LoadDesignReportData()
        {
            return null;
        }

        protected virtual DataSet LoadReportData(long docKey)
        {
            return null;
        }

        protected virtual DataSet LoadDocumentListingReportData(string docKeys, ConsignmentReportingCriteria criteria)
        {
            return null;
        }
        protected virtual DataSet LoadDocumentListingReportDesignerData()
        {
            return null;
        }

        public virtual void DocumentListingBasicSearch(ConsignmentReportingCriteria criteria, string columnName, DataTable resultDataTable, string checkEditColumnName)
        {
        }

        public virtual void AdvanceSearch(AdvancedConsignmentCriteria criteria, string columnName, DataTable resultDataTable, string checkEditColumnName)
        {
        }

        /// <summary>
        /// Name of the settings file in which report options for this report are stored.
        /// </summary>
        protected override string GetReportOptionFilename()
        {
            return "ConsignmentReportOption.setting";
        }

        /// <summary>
        /// Turns the loaded Master and Detail tables into a DocumentReportDataSet for
        /// document-style printing, and adds TotalQty to each master row.
        /// </summary>
        private DocumentReportDataSet PreparingReportDataSet(DataSet dsReportData)
        {
            DocumentReportDataSet dsReport = new DocumentReportDataSet(myDBSetting, "Consignment", "Consignment Master", "Consignment Detail");

            // A DataTable can belong to only one DataSet, so each table is removed from the source
            // before being added here. After the first removal, the former second table is at
            // index 0, which is why index 0 is read twice. The input must therefore hold Master
            // first and Detail second.
            DataTable dataTable = dsReportData.Tables[0];
            dsReportData.Tables.Remove(dataTable);
            dsReport.Tables.Add(dataTable);

            dataTable = dsReportData.Tables[0];
            dsReportData.Tables.Remove(dataTable);
            dsReport.Tables.Add(dataTable);


            // The relation links master and detail rows on DocKey. Its last argument, false,
            // creates no constraints, so detail rows are never rejected for lacking a master row.
            DataRelation dataRelation = new DataRelation(
                        "MasterDetailRelation",
                        dsReport.Tables["Master"].Columns["DocKey"],
                        dsReport.Tables["Detail"].Columns["DocKey"],
                        false);


            dsReport.Relations.Add(dataRelation);

            // TotalQty is the sum of Qty over each master row's detail rows. For example, lines
            // with Qty 2 and 3.5 give 5.5, and a document with no lines gives 0.
            dsReport.Tables[0].Columns.Add("TotalQty", Type.GetType("System.Decimal"));

            foreach (DataRow drM in dsReport.Tables[0].Rows)
            {
                decimal Total;

                Total = 0;
                foreach (DataRow drD in drM.GetChildRows(dataRelation))
                {
                    Total += CYDETOR.Data.Convert.ToDecimal(drD["Qty"]);
                }
                drM["TotalQty"] = Total;
            }
            // AddDefaultTables is called after the relation and totals are in place, and just
            // before the data set is returned.
            dsReport.AddDefaultTables();

            return dsReport;
        }
        /// <summary>
        /// Calling this method when user want to design report.
        /// </summary>
        public object GetReportDesignerDataSource()
        {
            // Design-time data source for the document report, built from the five sample
            // consignments.
            DataSet dsReportData = LoadDesignReportData();
            return PreparingReportDataSet(dsReportData);
        }
        /// <summary>
        /// Calling this method when print document.
        /// </summary>
        public object GetReportDataSource(long docKey)
        {
            // Print data source for a single document, identified by docKey.
            DataSet dsReportData = LoadReportData(docKey);
            return PreparingReportDataSet(dsReportData);
        }

        /// <summary>
        /// Like PreparingReportDataSet, but it also adds a one-row "Report Option" table with the
        /// criteria text, grouping, sorting, date range, filter descriptions and cancelled status.
        /// When advanced criteria are given, it also adds the table built from them.
        /// </summary>
        private DocumentReportDataSet PreparingDocumentListingReportDataSet(DataSet dsReportData, ConsignmentReportingCriteria criteria, string dataName, AdvancedConsignmentCriteria advancedCriteria)
        {
            DocumentReportDataSet dsReport =
                new DocumentReportDataSet(myDBSetting, dataName, "Consignment Master", "Consignment Detail");

            DataTable dataTable = dsReportData.Tables[0];
            dsReportData.Tables.Remove(dataTable);
            dsReport.Tables.Add(dataTable);

            dataTable = dsReportData.Tables[0];
            dsReportData.Tables.Remove(dataTable);
            dsReport.Tables.Add(dataTable);


            DataTable dtReportOption = new DataTable("Report Option");
            dtReportOption.Columns.Add("Criteria", typeof(string));
            dtReportOption.Columns.Add("ShowCriteria", typeof(string));
            dtReportOption.Columns.Add("GroupBy", typeof(string));
            dtReportOption.Columns.Add("SortBy", typeof(string));
            dtReportOption.Columns.Add("FromDate", typeof(DateTime));
            dtReportOption.Columns.Add("ToDate", typeof(DateTime));
            dtReportOption.Columns.Add("DocumentFilterTypeString", typeof(string));
            dtReportOption.Columns.Add("DebtorFilterTypeString", typeof(string));
            dtReportOption.Columns.Add("DebtorTypeFilterTypeString", typeof(string));
            dtReportOption.Columns.Add("SalesAgentFilterTypeString", typeof(string));
            dtReportOption.Columns.Add("CurrencyFilterTypeString", typeof(string));
            dtReportOption.Columns.Add("AreaFilterTypeString", typeof(string));
            dtReportOption.Columns.Add("SalesLocationFilterTypeString", typeof(string));
            dtReportOption.Columns.Add("CancelledStatus", typeof(string));

            // Null criteria are replaced with defaults, so the option row can still be filled when
            // no criteria were supplied.
            if (criteria == null)
                criteria = new ConsignmentReportingCriteria();

            DataRow dr = dtReportOption.NewRow();
            dr["Criteria"] = criteria.ReadableText;
            dr["ShowCriteria"] = criteria.IsShowCriteria ? "Yes" : "No";
            dr["GroupBy"] = criteria.GroupBy;
            dr["SortBy"] = criteria.SortBy;

            // A date range filter fills FromDate and ToDate, and a missing or blank end is stored
            // as DateTime.MinValue or DateTime.MaxValue. Any other filter type stores both
            // extremes, so the report always sees a complete range.
            if (criteria.DateFilter.Type == FilterType.Range)
            {
                if (criteria.DateFilter.From == null || criteria.DateFilter.From.ToString().Length == 0)
                    dr["FromDate"] = DateTime.MinValue;
                else
                    dr["FromDate"] = (DateTime)criteria.DateFilter.From;

                if (criteria.DateFilter.To == null || criteria.DateFilter.To.ToString().Length == 0)
                    dr["ToDate"] = DateTime.MaxValue;
                else
                    dr["ToDate"] = (DateTime)criteria.DateFilter.To;
            }
            else
            {
                dr["FromDate"] = DateTime.MinValue;
                dr["ToDate"] = DateTime.MaxValue;
            }

            dr["DocumentFilterTypeString"] = criteria.DocumentFilter.ToFilterTypeString();
            dr["DebtorFilterTypeString"] = criteria.DebtorFilter.ToFilterTypeString();
            dr["DebtorTypeFilterTypeString"] = criteria.DebtorTypeFilter.ToFilterTypeString();
            dr["SalesAgentFilterTypeString"] = criteria.AgentFilter.ToFilterTypeString();
            dr["CurrencyFilterTypeString"] = criteria.CurrencyFilter.ToFilterTypeString();
            dr["AreaFilterTypeString"] = criteria.AreaFilter.ToFilterTypeString();
            dr["SalesLocationFilterTypeString"] = criteria.SalesLocationFilter.ToFilterTypeString();

            // CancelledStatus turns the cancelled option into display text. Any value other than
            // All or Cancelled is shown as "Show Uncancelled".
            if (criteria.IsPrintCancelled == CancelledDocumentOption.All)
                dr["CancelledStatus"] = "Show All";
            else if (criteria.IsPrintCancelled == CancelledDocumentOption.Cancelled)
                dr["CancelledStatus"] = "Show Cancelled";
            else
                dr["CancelledStatus"] = "Show Uncancelled";

            dtReportOption.Rows.Add(dr);

            dsReport.Tables.Add(dtReportOption);

            if (advancedCriteria != null)
            {
                dsReport.Tables.Add(advancedCriteria.BuildSearchCriteriaTable());
            }

            // The relation and TotalQty here are built exactly as in PreparingReportDataSet, and
            // still rely on Master and Detail being the first two tables.
            DataRelation dataRelation = new DataRelation(
                        "MasterDetailRelation",
                        dsReport.Tables["Master"].Columns["DocKey"],
                        dsReport.Tables["Detail"].Columns["DocKey"],
                        false);


            dsReport.Relations.Add(dataRelation);

            dsReport.Tables[0].Columns.Add("TotalQty", Type.GetType("System.Decimal"));

            foreach (DataRow drM in dsReport.Tables[0].Rows)
            {
                decimal Total;

                Total = 0;
                foreach (DataRow drD in drM.GetChildRows(dataRelation))
                {
                    Total += CYDETOR.Data.Convert.ToDecimal(drD["Qty"]);
                }
                drM["TotalQty"] = Total;
            }

            dsReport.AddDefaultTables();

            return dsReport;
        }
        /// <summary>
        /// Calling this method when print document listing.
        /// </summary>
        public object GetDocumentListingReportDataSource(string docKeys, ConsignmentReportingCriteria criteria, AdvancedConsignmentCriteria advancedCriteria)
        {
            // Print data source for a listing. The same criteria choose the SQL sort and group
            // columns and fill the Report Option row.
            DataSet dsReportData = LoadDocumentListingReportData(docKeys, criteria);
            return PreparingDocumentListingReportDataSet(dsReportData, criteria, ListingStyleReportType, advancedCriteria);
        }
        /// <summary>
        /// Calling this method when print document style report for the given documents.
        /// </summary>
        public object GetReportDataSource(String dockeys, ConsignmentReportingCriteria criteria)
        {
            // Prints the selected documents in document style. It uses the listing loader, so the
            // rows also carry the SortID and group columns chosen by the criteria.
            DataSet dsReportData = LoadDocumentListingReportData(dockeys, criteria);
            return PreparingReportDataSet(dsReportData);
        }
        /// <summary>
        /// Calling this method when design document listing report.
        /// </summary>
        public object GetDocumentListingReportDesignerDataSource(ConsignmentReportingCriteria criteria)
        {
            // Design-time data source for the listing report. It always supplies fresh advanced
            // criteria, so the designer also gets the advanced search criteria table.
            DataSet dsReportData = LoadDocumentListingReportDesignerData();
            return PreparingDocumentListingReportDataSet(dsReportData, criteria, ListingStyleReportType, new AdvancedConsignmentCriteria(myDBSetting));
        }
    }
}
