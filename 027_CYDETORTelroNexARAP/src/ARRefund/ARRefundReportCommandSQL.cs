/*
 * Runs the searches and listing-report loads for refund documents against the ARRefund tables. The
 * basic search builds one query from the reporting criteria's filters, a cancelled-status clause,
 * sales-agent and user restrictions and a date range. The advanced search lets the criteria build
 * the conditions and matches them in a DocKey subquery that also joins the refund detail lines.
 * Both searches fill a DataTable supplied by the caller, key it on DocKey, and can re-tick
 * previously ticked rows after the refill. Report loads fill five named tables of one DataSet on a
 * single connection, then net each GL row's debit and credit into one side.
 */
#pragma warning disable 1591
using System;
using System.Data;
using System.Data.SqlClient;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.Settings;
using CYDETOR.TelroNex.ARAP;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.TelroNex.UDF;
using CYDETOR.TelroNex.GL.JournalOfTransaction;
using CYDETOR.Data;
using CYDETOR.Localization;
using CYDETOR.TelroNex.Common;

namespace CYDETOR.TelroNex.ARAP.ARRefund
{
    /// <summary>
    /// Summary description for ARRefundReportCommandSQL.
    /// </summary>
    public class ARRefundReportCommandSQL : ARRefundReportCommand
    {
        /// <summary>
        /// Collects the seven criteria filters into one SearchCriteria with MatchAll set, then
        /// appends a Cancelled = 'F' or 'T' clause chosen by IsPrintCancelled. For example, filter
        /// SQL "X" with ExcludeCancelled gives "X And ARRefund.Cancelled = 'F' ". The result is
        /// empty when no filter produces SQL and cancelled documents are not restricted, and
        /// callers test for that empty string.
        /// </summary>
        protected string GetWhereSQL(ARRefundReportingCriteria reportingCriteria, SqlCommand cmd)
        {
            string whereSQL = "";
            SearchCriteria filterCriteria = new SearchCriteria();
            filterCriteria.AddFilter(reportingCriteria.DocumentFilter);
            filterCriteria.AddFilter(reportingCriteria.DateFilter);
            filterCriteria.AddFilter(reportingCriteria.AgentFilter);
            filterCriteria.AddFilter(reportingCriteria.CurrencyFilter);
            filterCriteria.AddFilter(reportingCriteria.DebtorFilter);
            filterCriteria.AddFilter(reportingCriteria.AreaFilter);
            filterCriteria.AddFilter(reportingCriteria.DebtorTypeFilter);
            
            filterCriteria.MatchAll = true;
            // The filters build their SQL against cmd, so this must be the same command that later
            // runs the query.
            string filterSQL = filterCriteria.BuildSQL(cmd);
            if (filterSQL.Length > 0)
            {
                whereSQL = filterSQL;
            }

            // Any option other than ExcludeCancelled and CancelledOnly adds no clause, so both
            // cancelled and active refunds are returned.
            if (reportingCriteria.IsPrintCancelled == CancelledDocumentOption.ExcludeCancelled)
            {
                if (whereSQL.Length > 0)
                {
                    whereSQL = whereSQL + " And ARRefund.Cancelled = 'F' ";
                }
                else
                {
                    whereSQL = " ARRefund.Cancelled = 'F' ";
                }
            }
            else if (reportingCriteria.IsPrintCancelled == CancelledDocumentOption.CancelledOnly)
            {
                if (whereSQL.Length > 0)
                {
                    whereSQL = whereSQL + " And ARRefund.Cancelled = 'T' ";
                }
                else
                {
                    whereSQL = " ARRefund.Cancelled = 'T' ";
                }
            }
            return whereSQL;
        }

        /// <summary>
        /// Turns the comma-separated column list into qualified select expressions, builds and runs
        /// the query, and fills resultDataTable. Debtor and department and project names are taken
        /// from joined tables, and UnappliedAmount is computed. For example,
        /// "DocNo,CompanyName,UnappliedAmount" becomes
        /// "ARRefund.DocNo,Debtor.CompanyName,(ARRefund.PaymentAmt - ARRefund.KnockOffAmt) AS
        /// UnappliedAmount". DocKey is always added to the select list, so the primary-key step
        /// further down has its column.
        /// </summary>
        public override void DocumentListingBasicSearch(ARRefundReportingCriteria criteria, string columnName, DataTable resultDataTable, string checkEditColumnName)
        {
            string[] columnNameRowColumnHeader = columnName.Split(',');
            columnName = string.Empty;

            foreach (string tmpColName in columnNameRowColumnHeader)
            {
                if (tmpColName.Trim() == "CompanyName")
                    columnName += tmpColName.Replace(tmpColName, "Debtor." + tmpColName.Trim() + ",");
                else if (tmpColName.Trim() == "ProjDesc")
                    columnName += tmpColName.Replace(tmpColName, "Project.Description AS " + tmpColName.Trim() + ",");
                else if (tmpColName.Trim() == "DeptDesc")
                    columnName += tmpColName.Replace(tmpColName, "Dept.Description AS " + tmpColName.Trim() + ",");
                else if (tmpColName.Trim() == "UnappliedAmount")
                    columnName += "(ARRefund.PaymentAmt - ARRefund.KnockOffAmt) AS UnappliedAmount,";
                else
                {
                    bool ifUDFColumn = false;
                    // A requested name of the form "ARRefund" plus a user-defined field name
                    // selects that field and aliases it back to the requested name, so the result
                    // column keeps the name the caller asked for. The field list is fetched again
                    // for each column that reaches this branch.
                    foreach (UDFColumn tmpUDF in new UDFUtil(myDBSetting).GetUDF("ARRefund"))
                    {
                        if ("ARRefund" + tmpUDF.FieldName == tmpColName.Trim())
                        {
                            columnName = columnName + "ARRefund." + tmpUDF.FieldName + " AS ARRefund" + tmpUDF.FieldName + ",";
                            ifUDFColumn = true;
                            break;
                        }
                    }

                    if (!ifUDFColumn)
                        columnName += tmpColName.Replace(tmpColName, "ARRefund." + tmpColName + ",");
                }
            }

            // Each expression was written with a trailing comma, so the last one is removed to
            // keep the select list valid.
            if (columnName.EndsWith(","))
                columnName = columnName.Remove(columnName.Length - 1, 1);

            columnName = columnName.Trim();
            string tempSQL = string.Empty;

            SqlConnection conn = new SqlConnection(this.myDBSetting.ConnectionString);
            try
            {
                SqlCommand cmd = new SqlCommand();
                cmd.CommandTimeout = GeneralSetting.GetOrCreate(myDBSetting).SearchCommandTimeout;
                cmd.Connection = conn;
                string whereSQL = GetWhereSQL(criteria, cmd);

                // With no filter SQL the inline query ends in WHERE (1=1), so the agent, user and
                // date clauses appended below can each start with AND. Otherwise the inherited
                // template receives the column list as {0} and the filter SQL as {1}.
                if (whereSQL == string.Empty)
                {
                    tempSQL = String.Format("SELECT {0}, DocKey FROM ARRefund " +
                                            "LEFT OUTER JOIN Debtor ON (ARRefund.DebtorCode=Debtor.AccNo) " +
                                            "LEFT OUTER JOIN Project ON (ARRefund.ProjNo = Project.ProjNo) " +
                                            "LEFT OUTER JOIN Dept ON (ARRefund.DeptNo = Dept.DeptNo) WHERE (1=1)", columnName);
                }
                else
                {
                    tempSQL = String.Format(DocumentStyleReportingBasicSearchSQL, columnName, whereSQL);
                }

                #region Agent
                // The agent and user restrictions are appended to whichever query text was built
                // above; the agent SQL is built on cmd, like the filters.
                string filterBySalesAgentSQL = UserAuthentication.GetOrCreate(myDBSetting).FilterAgent.BuildSalesAgentSQL(cmd, "ARRefund.SalesAgent");
                if (filterBySalesAgentSQL != string.Empty) tempSQL += " AND " + filterBySalesAgentSQL;
                #endregion

                #region UserFilter
                string filterByUserSQL = SQLHelper.BuildFilteredByUserSQL(myDBSetting, "ARRefund");
                if (filterByUserSQL.Length > 0) tempSQL += " AND " + filterByUserSQL;
                #endregion

                #region FromDate EndDate
                // The date range is always applied; the two parameters are bound only after the
                // connection opens, before Fill runs the command.
                tempSQL += " AND DocDate >= @FromDate";
                tempSQL += " AND DocDate <= @EndDate";
                #endregion

                cmd.CommandText = tempSQL;
                SqlDataAdapter adapter = new SqlDataAdapter(cmd);

                long[] docKeys = null;
                // When results are not kept, the table is emptied. When they are kept, the DocKeys
                // of rows whose check column is true are recorded first, so those ticks can be set
                // again after the new rows are loaded.
                if (!criteria.KeepSearchResult)
                {
                    resultDataTable.Clear();
                }
                else
                {
                    if (checkEditColumnName.Length > 0)
                    {
                        if (resultDataTable == null || resultDataTable.Rows.Count > 0)
                        {
                            // The filter expression reads, for example, "Selected = true" when the
                            // check column is named Selected.
                            DataRow[] rows = resultDataTable.Select(string.Format("{0} = true", checkEditColumnName));

                            docKeys = new long[rows.Length];
                            for (int i = 0; i < rows.Length; i++)
                            {
                                docKeys[i] = CYDETOR.Data.Convert.ToInt64(rows[i]["DocKey"]);
                            }
                        }
                    }
                }

                conn.Open();

                cmd.Parameters.AddWithValue("@FromDate", criteria.FromDate);
                cmd.Parameters.AddWithValue("@EndDate", criteria.ToDate);

                adapter.Fill(resultDataTable);
                // The key is set only once, on the first fill. Rows.Find below depends on it, and
                // on later fills DataAdapter.Fill matches incoming rows to existing rows by this
                // key.
                if (resultDataTable.PrimaryKey.Length == 0)
                {
                    resultDataTable.PrimaryKey = new DataColumn[] { resultDataTable.Columns["DocKey"] };
                }

                #region Sort by
                // Only the default view is sorted; any option other than DocNo sorts by DocDate.
                if (criteria.SortBy == ListingSortByOption.DocNo)
                {
                    resultDataTable.DefaultView.Sort = "DocNo";
                }
                else
                {
                    resultDataTable.DefaultView.Sort = "DocDate";
                }

                #endregion

                // Keys whose rows are no longer in the results return null from Find and are
                // skipped.
                if (docKeys != null)
                {
                    foreach (long docKey in docKeys)
                    {
                        DataRow row = resultDataTable.Rows.Find(docKey);
                        if (row != null)
                            row[checkEditColumnName] = true;
                    }
                }
            }
            catch (SqlException ex)
            {
                // The error is passed to the shared handler and then rethrown with its original
                // stack; finally closes the connection on both paths.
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
        /// Rewrites the column list the same way as the basic search, but against alias A. The
        /// header rows are selected whose DocKey appears in a subquery that joins ARRefundDTL, so
        /// conditions on detail lines can match without returning a header once per detail line.
        /// Unlike the basic search, no date range or view sort is applied, and DocKey is not added
        /// to the select list, so the caller's columns must include it for the primary-key step.
        /// </summary>
        public override void AdvanceSearch(ARRefundAdvanceCriteria criteria, string columnName, DataTable resultDataTable, string checkEditColumnName)
        {
            string[] columnNameRowColumnHeader = columnName.Split(',');
            columnName = string.Empty;

            foreach (string tmpColName in columnNameRowColumnHeader)
            {
                if (tmpColName.Trim() == "CompanyName")
                    columnName += tmpColName.Replace(tmpColName, "Debtor." + tmpColName.Trim() + ",");
                else if (tmpColName.Trim() == "ProjDesc")
                    columnName += tmpColName.Replace(tmpColName, "Project.Description AS " + tmpColName.Trim() + ",");
                else if (tmpColName.Trim() == "DeptDesc")
                    columnName += tmpColName.Replace(tmpColName, "Dept.Description AS " + tmpColName.Trim() + ",");
                else if (tmpColName.Trim() == "UnappliedAmount")
                    columnName += "(A.PaymentAmt - A.KnockOffAmt) AS UnappliedAmount,";
                else
                {
                    bool ifUDFColumn = false;
                    foreach (UDFColumn tmpUDF in new UDFUtil(myDBSetting).GetUDF("ARRefund"))
                    {
                        if ("ARRefund" + tmpUDF.FieldName == tmpColName.Trim())
                        {
                            columnName = columnName + "A." + tmpUDF.FieldName + " AS ARRefund" + tmpUDF.FieldName + ",";
                            ifUDFColumn = true;
                            break;
                        }
                    }

                    if (!ifUDFColumn)
                        columnName += tmpColName.Replace(tmpColName, "A." + tmpColName + ",");
                }
            }

            if (columnName.EndsWith(","))
                columnName = columnName.Remove(columnName.Length - 1, 1);

            columnName = columnName.Trim();

            SqlConnection conn = new SqlConnection(this.myDBSetting.ConnectionString);
            try
            {
                SqlCommand cmd = new SqlCommand();
                cmd.CommandTimeout = GeneralSetting.GetOrCreate(myDBSetting).SearchCommandTimeout;
                cmd.Connection = conn;
                string whereSQL = criteria.BuildSQL(cmd);

                string tempSQL = string.Empty;

                #region Agent
                // Built before the query text but appended after it; it uses A.SalesAgent to match
                // the outer query's alias.
                string filterBySalesAgentSQL = UserAuthentication.GetOrCreate(myDBSetting).FilterAgent.BuildSalesAgentSQL(cmd, "A.SalesAgent");
                #endregion

                // The criteria's conditions go inside the subquery. Without them the subquery has
                // no WHERE and matches every refund. The closing parenthesis ends the IN list, so
                // the agent and user clauses appended below restrict the outer query.
                if (whereSQL != string.Empty)
                {
                    tempSQL = string.Format("SELECT {0} FROM ARRefund A LEFT OUTER JOIN Debtor ON (A.DebtorCode=Debtor.AccNo) " +
                                            "LEFT OUTER JOIN Project ON (A.ProjNo = Project.ProjNo) " +
                                            "LEFT OUTER JOIN Dept ON (A.DeptNo = Dept.DeptNo) " +
                                            "WHERE A.DocKey IN (SELECT A.DocKey FROM ARRefund A " +
                                            "LEFT OUTER JOIN ARRefundDTL B ON (B.DocKey = A.DocKey) " +
                                            "LEFT OUTER JOIN Debtor ON (A.DebtorCode = Debtor.AccNo) " +
                                            "WHERE {1}) ", columnName, whereSQL);
                }
                else
                {
                    tempSQL = string.Format("SELECT {0} FROM ARRefund A LEFT OUTER JOIN Debtor ON (A.DebtorCode=Debtor.AccNo) " +
                                            "LEFT OUTER JOIN Project ON (A.ProjNo = Project.ProjNo) " +
                                            "LEFT OUTER JOIN Dept ON (A.DeptNo = Dept.DeptNo) " +
                                            "WHERE A.DocKey IN (SELECT A.DocKey FROM ARRefund A " +
                                            "LEFT OUTER JOIN ARRefundDTL B ON (B.DocKey = A.DocKey) " +
                                            "LEFT OUTER JOIN Debtor ON (A.DebtorCode = Debtor.AccNo)) ", columnName);
                }


                if (filterBySalesAgentSQL != string.Empty) tempSQL = tempSQL + " AND " + filterBySalesAgentSQL;

                #region UserFilter
                string filterByUserSQL = SQLHelper.BuildFilteredByUserSQL(myDBSetting, "A");
                if (filterByUserSQL.Length > 0) tempSQL += " AND " + filterByUserSQL;
                #endregion

                cmd.CommandText = tempSQL;
                SqlDataAdapter adapter = new SqlDataAdapter(cmd);

                long[] docKeys = null;
                if (!criteria.KeepSearchResult)
                {
                    resultDataTable.Clear();
                }
                else
                {
                    // Ticked keys are recorded only when a check column is named and the table
                    // already has rows.
                    if (checkEditColumnName.Length > 0 && resultDataTable.Rows.Count > 0)
                    {
                        DataRow[] rows = resultDataTable.Select(string.Format("{0} = true", checkEditColumnName));

                        docKeys = new long[rows.Length];
                        for (int i = 0; i < rows.Length; i++)
                        {
                            docKeys[i] = CYDETOR.Data.Convert.ToInt64(rows[i]["DocKey"]);
                        }
                    }
                }

                conn.Open();
                adapter.Fill(resultDataTable);

                if (resultDataTable.PrimaryKey.Length == 0)
                {
                    resultDataTable.PrimaryKey = new DataColumn[] { resultDataTable.Columns["DocKey"] };
                }


                if (docKeys != null)
                {
                    foreach (long docKey in docKeys)
                    {
                        var row = resultDataTable.Rows.Find(docKey);
                        if (row != null)
                            row[checkEditColumnName] = true;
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
        /// Runs the five queries in order through one adapter whose command text is swapped before
        /// each Fill. The tables are master, detail, GL detail, GL summary and withholding-tax
        /// detail, each loaded into its named DataSet table. The general CommandTimeout is used
        /// here, not the search timeout. After loading, GL summary accounts may be replaced by
        /// control accounts, and then debit and credit columns are netted.
        /// </summary>
        private DataSet LoadListingReportData(string sqlMaster, string sqlDetail, string sqlGLDetail, string sqlGLSummary, string sqlWithholdingTaxDocDtl)
        {
            SqlConnection conn = new SqlConnection(myDBSetting.ConnectionString);
            try
            {
                DataSet ds = new DataSet();

                conn.Open();

                SqlCommand cmd = new SqlCommand(sqlMaster, conn);
                cmd.CommandTimeout = CYDETOR.TelroNex.Settings.GeneralSetting.GetOrCreate(myDBSetting).CommandTimeout;
                SqlDataAdapter adapter = new SqlDataAdapter(cmd);
                adapter.Fill(ds, MasterTableName);

                cmd.CommandText = sqlDetail;
                adapter.Fill(ds, DetailTableName);

                cmd.CommandText = sqlGLDetail;
                adapter.Fill(ds, GLDetailTableName);

                cmd.CommandText = sqlGLSummary;
                adapter.Fill(ds, GLSummaryTableName);

                cmd.CommandText = sqlWithholdingTaxDocDtl;
                adapter.Fill(ds, WithholdingTaxDocDtlTableName);
                
                // Applies only when the inherited criteria exist and ask for control accounts; it
                // runs before the netting step.
                if (this.myCriteria != null && myCriteria.ShowControlAccount)
                {
                    JournalOfTransactionHelper helper = new JournalOfTransactionHelper(myDBSetting);
                    helper.ChangeToControlAccount(ds.Tables[GLSummaryTableName]);
                }

                RearrangeDebitAndCredit(ds);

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

        /// <summary>
        /// Sample data for the report designer: the first 100 refunds by DocKey. They are sorted by
        /// document date and grouped by debtor code, whatever the criteria say. Every query limits
        /// itself to the same 100 DocKeys, so the detail, GL and withholding-tax rows line up with
        /// the master rows.
        /// </summary>
        protected override DataSet LoadDocumentListingReportDesignerData()
        {
            string listingReportMasterDataSQL = @"SELECT TOP 100 * {0} {1} FROM vARRefund ORDER BY DocKey";

            string listingReportDetailDataSQL = @"SELECT * FROM vARRefundDetail WHERE DocKey IN (SELECT TOP 100 DocKey FROM vARRefund ORDER BY DocKey) ORDER BY DocKey, Seq";

            string withholdingTaxDocDtlDataSQL = @"SELECT * FROM vWithholdingTaxDocDTL WHERE DocKey IN (SELECT TOP 100 DocKey FROM vARRefund ORDER BY DocKey) ORDER BY DocKey";

            // Style 112 gives eight-digit yyyymmdd text, which sorts in date order when compared
            // as strings.
            string sortSQL = @", convert(nvarchar(10),vARRefund.DocDate,112) AS SortID ";
            string groupSQL = @",vARRefund.DebtorCode AS GroupID, 'Debtor Code' AS GroupIDName, vARRefund.DebtorCode AS GroupIDDisplay, vARRefund.DebtorCompanyName AS GroupIDDescription ";
            // Both inserted fragments start with a comma, so they add columns after the "*".
            listingReportMasterDataSQL = String.Format(listingReportMasterDataSQL, sortSQL, groupSQL);
            
            // With no criteria, the GL detail shows transaction description, project and
            // department; with criteria, those three flags decide.
            if (this.myCriteria == null)
            {
                return LoadListingReportData(listingReportMasterDataSQL, listingReportDetailDataSQL, JournalOfTransactionHelper.GetDetailSQL(true, true, true, "RF", "SELECT TOP 100 DocKey FROM vARRefund ORDER BY DocKey"), JournalOfTransactionHelper.GetSummarySQL("RF", "SELECT TOP 100 DocKey FROM vARRefund ORDER BY DocKey"), withholdingTaxDocDtlDataSQL);
            }
            else
            {
                return LoadListingReportData(listingReportMasterDataSQL, listingReportDetailDataSQL, JournalOfTransactionHelper.GetDetailSQL(myCriteria.IsShowTransactionDescription, myCriteria.IsShowProject, myCriteria.IsShowDepartment, "RF", "SELECT TOP 100 DocKey FROM vARRefund ORDER BY DocKey"), JournalOfTransactionHelper.GetSummarySQL("RF", "SELECT TOP 100 DocKey FROM vARRefund ORDER BY DocKey"), withholdingTaxDocDtlDataSQL);
            }
        }

        /// <summary>
        /// docKeys is SQL text naming the documents. It is inserted into the inherited master,
        /// detail and withholding-tax templates and passed to the GL helpers. The GL detail flags
        /// come from the inherited criteria, while sort and group columns come from the criteria
        /// parameter. When that parameter is null, both fragments stay empty and the master query
        /// gets no SortID or group columns.
        /// </summary>
        protected override DataSet LoadDocumentListingReportData(string docKeys, ARRefundReportingCriteria criteria)
        {
            string listingReportMasterDataSQL = LoadDocumentListingReportMasterDataSQL;
            string listingReportDetailDataSQL = LoadDocumentListingReportDetailDataSQL;
            string listingReportGLDetailDataSQL = "";
            if (this.myCriteria != null)
            {
                listingReportGLDetailDataSQL = JournalOfTransactionHelper.GetDetailSQL(this.myCriteria.IsShowTransactionDescription, this.myCriteria.IsShowProject, this.myCriteria.IsShowDepartment, "RF", docKeys);
            }else
            {
                // Without inherited criteria, the GL detail omits description, project and
                // department, unlike the designer data, which includes all three.
                listingReportGLDetailDataSQL = JournalOfTransactionHelper.GetDetailSQL(false, false, false, "RF", docKeys);
            }
            string listingReportGLSummaryDataSQL = JournalOfTransactionHelper.GetSummarySQL("RF", docKeys);
            string listingWithholdingTaxDocDtlDataSQL = LoadDocumentListingReportWithholdingTaxDocDtlDataSQL;

            string sortSQL = "";
            string groupSQL = "";
            if (criteria != null)
            {
                #region sort sql
                // A sort option other than DocNo or DocDate leaves sortSQL empty.
                if (criteria.SortBy == ListingSortByOption.DocNo)
                {
                    sortSQL = ",vARRefund.DocNo AS SortID";
                }
                else if (criteria.SortBy == ListingSortByOption.DocDate)
                {
                    sortSQL = ",convert(nvarchar(10),vARRefund.DocDate,112) AS SortID ";
                }
                #endregion

                #region group sql
                // Every grouping branch yields the same four columns, GroupID, GroupIDName,
                // GroupIDDisplay and GroupIDDescription. A GroupBy value that no branch matches
                // leaves groupSQL empty.
                if (criteria.GroupBy == ARListingGroupByOption.NoGrouping)
                {
                    groupSQL = ",'' AS GroupID, '' AS GroupIDName, '' AS GroupIDDisplay, '' AS GroupIDDescription ";
                }
                else if (criteria.GroupBy == ARListingGroupByOption.DebtorCode)
                {
                    groupSQL = ",vARRefund.DebtorCode AS GroupID, 'Debtor Code' AS GroupIDName, vARRefund.DebtorCode AS GroupIDDisplay, vARRefund.DebtorCompanyName AS GroupIDDescription ";
                }
                else if (criteria.GroupBy == ARListingGroupByOption.DebtorType)
                {
                    groupSQL = ",vARRefund.DebtorType AS GroupID, 'Debtor Type' AS GroupIDName, vARRefund.DebtorType AS GroupIDDisplay, vARRefund.DebtorTypeDescription AS GroupIDDescription ";
                }
                else if (criteria.GroupBy == ARListingGroupByOption.Agent)
                {
                    groupSQL = ",vARRefund.DebtorSalesAgent AS GroupID, 'Sales Agent' AS GroupIDName, vARRefund.DebtorSalesAgent AS GroupIDDisplay, vARRefund.DebtorSalesAgentDescription AS GroupIDDescription ";
                }
                else if (criteria.GroupBy == ARListingGroupByOption.Currency)
                {
                    groupSQL = ",vARRefund.CurrencyCode AS GroupID, 'Currency Code' AS GroupIDName, vARRefund.CurrencyCode AS GroupIDDisplay, vARRefund.CurrencyWord AS GroupIDDescription ";
                }
                else if (criteria.GroupBy == ARListingGroupByOption.Area)
                {
                    groupSQL = ",vARRefund.DebtorAreaCode AS GroupID, 'Area Code' AS GroupIDName, vARRefund.DebtorAreaCode AS GroupIDDisplay, vARRefund.DebtorAreaDescription AS GroupIDDescription ";
                }
                else if (criteria.GroupBy == ARListingGroupByOption.Date)
                {
                    // GroupID is yyyymmdd. The display text pads day and month to two digits,
                    // giving ddmmyyyy: day 5 of month 3 gives "0503" followed by the year. The
                    // description adds slashes: "Group By 05/03/" and the year.
                    groupSQL = ",convert(nvarchar(10),vARRefund.DocDate,112) AS GroupID, 'Date' AS GroupIDName, (case when (day(vARRefund.DocDate) < 10) then '0' + cast(day(vARRefund.DocDate) as varchar(2)) else cast(day(vARRefund.DocDate) as varchar(2))end  + case when (month(vARRefund.DocDate) < 10) then '0' + cast(month(vARRefund.DocDate) as varchar(2)) else cast(month(vARRefund.DocDate) as varchar(2)) end + cast(year(vARRefund.DocDate) as varchar(4))) AS GroupIDDisplay, 'Group By ' + (case when (day(vARRefund.DocDate) < 10) then '0' + cast(day(vARRefund.DocDate) as varchar(2)) else cast(day(vARRefund.DocDate) as varchar(2))end +'/'+ case when (month(vARRefund.DocDate) < 10) then '0' + cast(month(vARRefund.DocDate) as varchar(2)) else cast(month(vARRefund.DocDate) as varchar(2)) end +'/'+ cast(year(vARRefund.DocDate) as varchar(4))) As GroupIDDescription ";
                }
                else if (criteria.GroupBy == ARListingGroupByOption.Month)
                {
                    // Truncating style 112 to six characters gives yyyymm as the key. The display
                    // is the month name and the year, for example "March" followed by a space and
                    // the year.
                    groupSQL = ",convert(nvarchar(6),vARRefund.DocDate,112) AS GroupID, 'Month' AS GroupIDName, DateName(mm,vARRefund.DocDate) + ' '+ cast(year(vARRefund.DocDate) as varchar(4)) AS GroupIDDisplay, 'Group By ' + DateName(mm,vARRefund.DocDate) + ' '+ cast(year(vARRefund.DocDate) as varchar(4)) AS GroupIDDescription ";
                }
                else if (criteria.GroupBy == ARListingGroupByOption.Year)
                {
                    // Truncating to four characters leaves only the year, used for the key, the
                    // display and the description.
                    groupSQL = ",convert(nvarchar(4),vARRefund.DocDate,112) AS GroupID, 'Year' AS GroupIDName, convert(nvarchar(4),vARRefund.DocDate,112) AS GroupIDDisplay, 'Group By ' + convert(nvarchar(4),vARRefund.DocDate,112) AS GroupIDDescription ";
                }
                #endregion
            }
            // The master template takes the sort columns as {0}, the group columns as {1} and the
            // key list as {2}; the detail and withholding-tax templates take the key list as {0}.
            listingReportMasterDataSQL = String.Format(listingReportMasterDataSQL, sortSQL, groupSQL, docKeys);
            listingReportDetailDataSQL = String.Format(listingReportDetailDataSQL, docKeys);
            listingWithholdingTaxDocDtlDataSQL = String.Format(listingWithholdingTaxDocDtlDataSQL, docKeys);

            return LoadListingReportData(listingReportMasterDataSQL, listingReportDetailDataSQL, listingReportGLDetailDataSQL, listingReportGLSummaryDataSQL, listingWithholdingTaxDocDtlDataSQL);
        }

        /// <summary>
        /// Loads one document by passing its key as the key-list text and null criteria, so no sort
        /// or group columns are added.
        /// </summary>
        protected override DataSet LoadReportData(long docKey)
        {
            return LoadDocumentListingReportData(docKey.ToString(), null);
        }

        /// <summary>
        /// Nets debit minus credit and keeps only the positive difference on its own side. DR 100
        /// and CR 30 become DR 70 with a null CR. DR 20 and CR 50 become a null DR with CR 30.
        /// Equal amounts leave both cells null.
        /// </summary>
        private void RearrangeDebitAndCreditRow(DataRow r, string drColName, string crColName)
        {
            decimal invalue = CYDETOR.Data.Convert.ToDecimal(r[drColName]) - CYDETOR.Data.Convert.ToDecimal(r[crColName]);

            if (invalue > 0)
            {
                r[drColName] = invalue;
                r[crColName] = DBNull.Value;
            }
            else if (invalue < 0)
            {
                r[drColName] = DBNull.Value;
                r[crColName] = invalue * -1;
            }
            else
            {
                r[drColName] = DBNull.Value;
                r[crColName] = DBNull.Value;
            }
        }

        /// <summary>
        /// GL detail rows are netted for the original-currency, home-currency and plain DR/CR
        /// pairs, while summary rows are netted for home currency only. It runs after any
        /// control-account replacement.
        /// </summary>
        private void RearrangeDebitAndCredit(DataSet ds)
        {
            foreach (DataRow r in ds.Tables[GLDetailTableName].Rows)
            {
                RearrangeDebitAndCreditRow(r, "OrgDR", "OrgCR");
                RearrangeDebitAndCreditRow(r, "HomeDR", "HomeCR");
                RearrangeDebitAndCreditRow(r, "DR", "CR");
                r.EndEdit();
            }

            foreach (DataRow r in ds.Tables[GLSummaryTableName].Rows)
            {
                RearrangeDebitAndCreditRow(r, "HomeDR", "HomeCR");
                r.EndEdit();
            }
        }        
    }
}
#pragma warning restore 1591
