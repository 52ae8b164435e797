/*
 * Runs the SQL Server queries behind the accounts-receivable payment listing. Two search methods
 * fill a caller-owned DataTable of payment headers, and the report loaders fill a DataSet with
 * master, detail, knock-off, GL detail, GL summary and withholding-tax tables. Both searches first
 * turn the caller's column names into qualified SELECT columns and then add agent and per-user
 * restrictions. They fill the table keyed on DocKey and keep the rows the user has ticked. The
 * report path goes from LoadReportData, LoadDocumentListingReportData or the designer loader into
 * LoadListingReportData, which runs the six queries on one connection and then folds each
 * debit/credit pair onto one side. ARPaymentReportingCriteria carries the filters, date range,
 * cancelled, sort and group options read by the basic search and the listing loader.
 */
using System;
using System.Data;
using System.Data.SqlClient;

using CYDETOR.TelroNex;
using CYDETOR.Data;
using CYDETOR.TelroNex.Settings;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.UDF;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.TelroNex.GL;
using Convert = CYDETOR.Data.Convert;

namespace CYDETOR.TelroNex.ARAP.ARPayment {
    /// <summary>
    /// Implements the payment search and report queries on SQL Server. The methods that run queries
    /// open their own connection from myDBSetting.ConnectionString and close it in a finally block.
    /// </summary>
    public class ARPaymentReportCommandSQL : ARPaymentReportCommand {
        /// <summary>
        /// Builds the basic-search WHERE text, without the WHERE keyword, from the seven criteria
        /// filters plus the cancelled-document option. It returns an empty string when no filter
        /// produces text and the option neither excludes nor singles out cancelled payments. cmd is
        /// handed to BuildSQL, so whatever parameters the filters add land on the command that will
        /// run the query.
        /// </summary>
        protected string GetWhereSQL(ARPaymentReportingCriteria reportingCriteria, SqlCommand cmd) {
            string sql = "";

            SearchCriteria searchCriteria = new SearchCriteria();
            searchCriteria.AddFilter(reportingCriteria.DateFilter);
            searchCriteria.AddFilter(reportingCriteria.AgentFilter);
            searchCriteria.AddFilter(reportingCriteria.CurrencyFilter);
            searchCriteria.AddFilter(reportingCriteria.DebtorFilter);
            searchCriteria.AddFilter(reportingCriteria.DocumentFilter);
            searchCriteria.AddFilter(reportingCriteria.AreaFilter);
            searchCriteria.AddFilter(reportingCriteria.DebtorTypeFilter);
            searchCriteria.MatchAll = true;
            string filter = searchCriteria.BuildSQL(cmd);

            if (filter.Length > 0)
            {
                sql = filter;
            }

            // The cancelled clause is joined with And only when filter text already precedes it,
            // so the result never starts with a dangling And. For example, no filters plus
            // ExcludeCancelled returns just " ARPayment.Cancelled = 'F' ". Any other option value
            // adds no Cancelled condition at all.
            if (reportingCriteria.IsPrintCancelled == CancelledDocumentOption.ExcludeCancelled)
            {
                if (sql.Length > 0)
                {
                    sql += " And ARPayment.Cancelled = 'F' ";
                }
                else
                {
                    sql = " ARPayment.Cancelled = 'F' ";
                }
            }
            else if (reportingCriteria.IsPrintCancelled == CancelledDocumentOption.OnlyCancelled)
            {
                if (sql.Length > 0)
                {
                    sql += " And ARPayment.Cancelled = 'T' ";
                }
                else
                {
                    sql = " ARPayment.Cancelled = 'T' ";
                }
            }

            return sql;
        }

        /// <summary>
        /// Fills resultDataTable with the payments that match the basic criteria and the FromDate
        /// to ToDate range, returning the requested columns plus DocKey. columnName is a
        /// comma-separated list of result column names, rewritten into qualified SQL columns before
        /// use. checkEditColumnName names a boolean tick column in the table, and its ticks survive
        /// a kept-result search.
        /// </summary>
        public override void DocumentListingBasicSearch(ARPaymentReportingCriteria criteria, string columnName, DataTable resultDataTable, string checkEditColumnName)
        {
            // Each requested name becomes a qualified select item ending in a comma. CompanyName
            // comes from Debtor, ProjDesc and DeptDesc are aliased descriptions from Project and
            // Dept, a name made of ARPayment plus a UDF field name maps to that UDF column, and
            // any other name is taken from ARPayment. For example "CompanyName,ProjDesc" becomes
            // "Debtor.CompanyName,Project.Description AS ProjDesc,".
            string[] colName = columnName.Split(',');
            columnName = string.Empty;

            foreach (string colname in colName)
            {
                if (colname.Trim() == "CompanyName")
                   columnName += colname.Replace(colname, "Debtor." + colname.Trim() + ",");
                else if (colname.Trim() == "ProjDesc")
                   columnName += colname.Replace(colname, "Project.Description AS " + colname.Trim() +",");
                else if (colname.Trim() == "DeptDesc")
                   columnName += colname.Replace(colname, "Dept.Description AS " + colname.Trim() + ",");
                else
                {
                    UDFUtil udfUtil = new UDFUtil(myDBSetting);
                    bool Udf = false;
                    // UDF columns are checked only after the three fixed names fail to match. The
                    // match is on the prefixed name, so a UDF field Remark2 must be requested as
                    // ARPaymentRemark2 and comes back under that same alias.
                    foreach (UDFColumn dr in udfUtil.GetUDF("ARPayment"))
                    {
                        if (("ARPayment" + dr.FieldName) == colname.Trim())
                        {
                            columnName += "ARPayment." + dr.FieldName + " AS " + "ARPayment" + dr.FieldName + ",";
                            Udf = true;
                            break;
                        }
                    }
                    if (!Udf)
                    columnName += colname.Replace(colname, "ARPayment." + colname + ",");
                }
            }

            // Every item was appended with a trailing comma, so only the last one is stripped here
            // before the list goes into the SELECT.
            if (columnName.EndsWith(","))
                columnName = columnName.Remove(columnName.Length - 1, 1);

            columnName = columnName.Trim();
            string SQL = string.Empty;

            using (SqlConnection cn = new SqlConnection(myDBSetting.ConnectionString))
            {
                try
                {
                    SqlCommand cmd = new SqlCommand();

                    // The timeout comes from the general search setting, so long-running searches
                    // follow the configured limit rather than the provider default.
                    cmd.CommandTimeout = GeneralSetting.GetOrCreate(myDBSetting).SearchCommandTimeout;

                    cmd.Connection = cn;

                    // The filter is built against cmd before the command text is set, so any
                    // filter parameters are already on the command when it executes.
                    String filter = GetWhereSQL(criteria, cmd);
                    // With no filter, the query is written inline and ends in WHERE (1=1), so the
                    // agent, user and date clauses below can always be appended with AND.
                    // Otherwise the DocumentStyleReportingBasicSearchSQL template receives the
                    // columns as {0} and the filter as {1}. The appends below rely on that
                    // template also ending inside a WHERE clause.
                    if (filter == String.Empty)
                    {
                        SQL = String.Format
                        (
                        "SELECT {0}, DocKey FROM ARPayment LEFT OUTER JOIN Debtor ON (ARPayment.DebtorCode=Debtor.AccNo) " +
                        "LEFT OUTER JOIN Project ON (ARPayment.ProjNo = Project.ProjNo) " +
                        "LEFT OUTER JOIN Dept ON (ARPayment.DeptNo = Dept.DeptNo) " +
                        "WHERE (1=1)", columnName
                        );
                    }
                    else
                    {
                        SQL = String.Format(DocumentStyleReportingBasicSearchSQL, columnName, filter);
                    }

                    // The current user's agent restriction is applied on Debtor.SalesAgent, which
                    // the LEFT JOIN to Debtor makes available. An empty string means no
                    // restriction is added.
                    string agentSQL = UserAuthentication.GetOrCreate(myDBSetting).FilterAgent.BuildSalesAgentSQL(cmd, "Debtor.SalesAgent");
                    if (agentSQL != string.Empty)
                    {
                        SQL = SQL + " AND " + agentSQL;
                    }

                    // The per-user restriction is appended only when the helper returns text for
                    // the ARPayment table.
                    string userSQL = SQLHelper.BuildFilteredByUserSQL(myDBSetting, "ARPayment");
                    if (userSQL.Length > 0)
                        SQL += " AND " + userSQL;

                    // Both bounds are inclusive. They are bound as parameters further down, after
                    // the connection opens and before the fill. FromDate and ToDate have their
                    // time part dropped by the criteria setters.
                    SQL += " AND DocDate >= @FromDate";
                    SQL += " AND DocDate <= @EndDate";

                    cmd.CommandText = SQL;

                    using (SqlDataAdapter ad = new SqlDataAdapter(cmd))
                    {
                        // selectedDocKeys stays null unless results are kept and a tick column is
                        // named. In that case it holds the DocKeys of the currently ticked rows,
                        // so they can be ticked again after the refill.
                        long[] selectedDocKeys = null;

                        // Without KeepSearchResult the old rows are cleared, so the table holds
                        // only this search's results. With it, the new rows are filled into the
                        // existing table.
                        if (!criteria.KeepSearchResult)
                        {
                            resultDataTable.Clear();
                        }
                        else if (checkEditColumnName.Length > 0)
                        {
                            if (resultDataTable == null || resultDataTable.Rows.Count > 0)
                            {
                                //find all rows with columnname=true and save the DocKey
                                DataRow[] selectedRows = resultDataTable.Select(string.Format("{0} = true", checkEditColumnName));

                                selectedDocKeys = new long[selectedRows.Length];

                                for (int ic = 0; ic < selectedRows.Length; ++ic)
                                {
                                    selectedDocKeys[ic] = Convert.ToInt64(selectedRows[ic]["DocKey"]);
                                }
                            }
                        }

                        cn.Open();

                        //date filter
                        cmd.Parameters.AddWithValue("@FromDate", criteria.FromDate);
                        cmd.Parameters.AddWithValue("@EndDate", criteria.ToDate);

                        // Fill adds any columns the table lacks, so on the first search the schema
                        // comes from the query. Once a primary key exists, later fills refresh
                        // rows with the same DocKey instead of appending duplicates.
                        ad.Fill(resultDataTable);

                        //set primarykey if none is set
                        if (resultDataTable.PrimaryKey.Length == 0)
                        {
                            // Keying on DocKey is what lets Rows.Find restore the ticks below and
                            // lets kept results merge by key.
                            resultDataTable.PrimaryKey = new DataColumn[] { resultDataTable.Columns["DocKey"] };
                        }

                        //sort by
                        if (criteria.SortBy == ListingSortByOption.DocNo)
                        {
                            // The sort is set on the DefaultView only, so the table's own row
                            // order is unchanged. Any option other than DocNo sorts by DocDate.
                            resultDataTable.DefaultView.Sort = "DocNo";
                        }
                        else
                        {
                            resultDataTable.DefaultView.Sort = "DocDate";
                        }

                        //reset flag
                        if (selectedDocKeys != null)
                        {
                            // Each saved DocKey is looked up by primary key and its tick set back
                            // to true. A key that is not found is skipped.
                            foreach (long docKey in selectedDocKeys)
                            {
                                DataRow currentRow = resultDataTable.Rows.Find(docKey);
                                if (currentRow != null)
                                {
                                    currentRow[checkEditColumnName] = true;
                                }
                            }
                        }
                    }
                }
                catch (SqlException e)
                {
                    // The shared handler sees the SQL error first, and then the same exception is
                    // rethrown to the caller.
                    DataError.HandleSqlException(e);
                    throw;
                }
                finally
                {
                    cn.Close();
                    cn.Dispose();
                }
            }
        }
        /// <summary>
        /// Fills resultDataTable from the advanced criteria, whose BuildSQL text may refer to
        /// payment detail rows. Unlike the basic search, it applies no date range and sets no sort
        /// on the view. Column names are mapped as in DocumentListingBasicSearch, except that
        /// ARPayment columns use the alias A.
        /// </summary>
        public override void AdvanceSearch(ARPaymentAdvanceCriteria criteria, string columnName, DataTable resultDataTable, string checkEditColumnName)
        {
            string[] colName = columnName.Split(',');
            columnName = string.Empty;

            foreach (string colname in colName)
            {
                if (colname.Trim() == "CompanyName")
                    columnName += colname.Replace(colname, "Debtor." + colname.Trim() + ",");
                else if (colname.Trim() == "ProjDesc")
                    columnName += colname.Replace(colname, "Project.Description AS " + colname.Trim() + ",");
                else if (colname.Trim() == "DeptDesc")
                    columnName += colname.Replace(colname, "Dept.Description AS " + colname.Trim() + ",");
                else
                {
                    UDFUtil udfUtil = new UDFUtil(myDBSetting);
                    bool Udf = false;
                    foreach (UDFColumn dr in udfUtil.GetUDF("ARPayment"))
                    {
                        if (("ARPayment" + dr.FieldName) == colname.Trim())
                        {
                            // The UDF column is read through alias A because the outer query names
                            // ARPayment as A, while the AS alias keeps the ARPayment-prefixed
                            // result name.
                            columnName += "A." + dr.FieldName + " AS " + "ARPayment" + dr.FieldName + ",";
                            Udf = true;
                            break;
                        }
                    }
                    if (!Udf)
                        columnName += colname.Replace(colname, "A." + colname + ",");
                }
            }

            if (columnName.EndsWith(","))
                columnName = columnName.Remove(columnName.Length - 1, 1);

            columnName = columnName.Trim();

            using (SqlConnection cn = new SqlConnection(myDBSetting.ConnectionString))
            {
                try
                {
                    SqlCommand cmd = new SqlCommand();
                    
                    cmd.CommandTimeout = GeneralSetting.GetOrCreate(myDBSetting).SearchCommandTimeout;

                    cmd.Connection = cn;

                    // criteria.BuildSQL writes the filter against cmd, so its parameters travel
                    // with this command. The filter may use A, B (ARPaymentDTL) and Debtor, which
                    // are the names the inner query provides.
                    string filter = criteria.BuildSQL(cmd);
                    string SQL = string.Empty;

                    string agentSQL = UserAuthentication.GetOrCreate(myDBSetting).FilterAgent.BuildSalesAgentSQL(cmd, "Debtor.SalesAgent");

                    // Filtering happens inside the IN subquery, which joins the detail rows, while
                    // the outer query selects header rows only. A payment with several matching
                    // detail lines therefore appears once. With no filter the subquery has no
                    // WHERE, so every payment's DocKey qualifies, including payments without
                    // detail rows, because of the LEFT OUTER JOIN.
                    if (filter != string.Empty)
                    {
                        SQL = String.Format("SELECT {0} FROM ARPayment A LEFT OUTER JOIN Debtor ON (A.DebtorCode=Debtor.AccNo) " +
                        "LEFT OUTER JOIN Project ON (A.ProjNo = Project.ProjNo) " +
                        "LEFT OUTER JOIN Dept ON (A.DeptNo = Dept.DeptNo) " +
                        "WHERE A.DocKey IN (SELECT A.DocKey FROM ARPayment A LEFT OUTER JOIN ARPaymentDTL B ON (B.DocKey = A.DocKey) " +
                        "LEFT OUTER JOIN Debtor ON (A.DebtorCode=Debtor.AccNo) WHERE {1}) ", columnName, filter);
                    }
                    else
                    {
                        SQL = String.Format("SELECT {0} FROM ARPayment A LEFT OUTER JOIN Debtor ON (A.DebtorCode=Debtor.AccNo) " +
                        "LEFT OUTER JOIN Project ON (A.ProjNo = Project.ProjNo) " +
                        "LEFT OUTER JOIN Dept ON (A.DeptNo = Dept.DeptNo) " +
                        "WHERE A.DocKey IN (SELECT A.DocKey FROM ARPayment A LEFT OUTER JOIN ARPaymentDTL B ON (B.DocKey = A.DocKey) " +
                        "LEFT OUTER JOIN Debtor ON (A.DebtorCode=Debtor.AccNo)) ", columnName);
                    }

                    // The agent and user restrictions go on the outer WHERE, where Debtor and
                    // alias A refer to the outer query's tables.
                    if (agentSQL != string.Empty)
                    {
                        SQL = SQL + " AND " + agentSQL;
                    }

                    string userSQL = SQLHelper.BuildFilteredByUserSQL(myDBSetting, "A");
                    if (userSQL.Length > 0)
                        SQL += " AND " + userSQL;


                    cmd.CommandText = SQL;

                    using (SqlDataAdapter ad = new SqlDataAdapter(cmd))
                    {
                        // Unlike the basic search, ticks are collected here only when the table
                        // already has rows.
                        long[] selectedDocKeys = null;

                        if (!criteria.KeepSearchResult)
                        {
                            resultDataTable.Clear();
                        }
                        else if (checkEditColumnName.Length > 0 && resultDataTable.Rows.Count > 0)
                        {
                            //find all rows with columnname=true and save the DocKey
                            DataRow[] selectedRows = resultDataTable.Select(string.Format("{0} = true", checkEditColumnName));

                            selectedDocKeys = new long[selectedRows.Length];

                            for (int ic = 0; ic < selectedRows.Length; ++ic)
                            {
                                selectedDocKeys[ic] = Convert.ToInt64(selectedRows[ic]["DocKey"]);
                            }
                        }

                        cn.Open();
                        ad.Fill(resultDataTable);

                        //set primarykey if none is set
                        if (resultDataTable.PrimaryKey.Length == 0)
                        {
                            resultDataTable.PrimaryKey = new DataColumn[] { resultDataTable.Columns["DocKey"] };
                        }

                        //reset flag
                        if (selectedDocKeys != null)
                        {
                            foreach (long docKey in selectedDocKeys)
                            {
                                DataRow currentRow = resultDataTable.Rows.Find(docKey);
                                if (currentRow != null)
                                {
                                    currentRow[checkEditColumnName] = true;
                                }
                            }
                        }
                    }
                }
                catch (SqlException e)
                {
                    DataError.HandleSqlException(e);
                    throw;
                }
                finally
                {
                    cn.Close();
                    cn.Dispose();
                }
            }
        }
        /// <summary>
        /// Runs the six report queries in a fixed order on one open connection and returns them as
        /// named tables of one DataSet. It then optionally maps GL summary accounts to control
        /// accounts and folds the debit/credit pairs. One command and adapter are reused by
        /// changing CommandText between fills, so the timeout set once applies to every query. On a
        /// SqlException the handler is called, and the DataSet is returned with whatever tables
        /// were filled before the error, without the debit/credit folding.
        /// </summary>
        private DataSet LoadListingReportData(string sqlMaster, string sqlDetail, string sqlKnockOffDetail, string sqlGLDetail, string sqlGLSummary, string sqlWithholdingTaxDocDtl)
        {
            SqlConnection cn = new SqlConnection(myDBSetting.ConnectionString);
            DataSet ds = new DataSet();

            try
            {
                cn.Open();
                SqlCommand comm = new SqlCommand(sqlMaster, cn);

                comm.CommandTimeout = GeneralSetting.GetOrCreate(myDBSetting).SearchCommandTimeout;

                SqlDataAdapter adapter = new SqlDataAdapter(comm);
                adapter.Fill(ds, MasterTableName);
                comm.CommandText = sqlDetail;
                adapter.Fill(ds, DetailTableName);
                comm.CommandText = sqlKnockOffDetail;
                adapter.Fill(ds, KnockOffDetailTableName);
                comm.CommandText = sqlGLDetail;
                adapter.Fill(ds, GLDetailTableName);
                comm.CommandText = sqlGLSummary;
                adapter.Fill(ds, GLSummaryTableName);
                comm.CommandText = sqlWithholdingTaxDocDtl;
                adapter.Fill(ds, WithholdingTaxDocDtlTableName);

                // The control-account change happens only when myCriteria is present and asks for
                // it. It runs before RearrangeDebitAndCredit, so the folding works on the changed
                // summary rows.
                if (myCriteria != null && myCriteria.ShowControlAccount)
                {
                    GL.JournalOfTransaction.JournalOfTransactionHelper helper = new GL.JournalOfTransaction.JournalOfTransactionHelper(myDBSetting);
                    helper.ChangeToControlAccount(ds.Tables[GLSummaryTableName]);
                }

                // The folding reads the GL detail and GL summary tables by name, and both exist
                // once every fill above has succeeded.
                RearrangeDebitAndCredit(ds);
                return ds;
            }
            catch (SqlException e)
            {
                DataError.HandleSqlException(e);
                return ds;
            }
            finally
            {
                cn.Close();
                cn.Dispose();
            }
        }

        /// <summary>
        /// Supplies sample data for the report designer: the first 100 payments by DocKey, with
        /// their detail, knock-off, GL and withholding-tax rows. The sample is sorted by date and
        /// grouped by debtor code, so designer layouts see the same SortID and Group columns a real
        /// listing produces.
        /// </summary>
        protected override DataSet LoadDocumentListingReportDesignerData()
        {
            String sqlMaster = "SELECT TOP 100 * {0} {1} FROM vARPayment ORDER BY DocKey";
            String sqlDetail = "SELECT * FROM vARPaymentDetail WHERE DocKey IN (SELECT TOP 100 DocKey FROM vARPayment ORDER BY DocKey) ORDER BY DocKey, Seq";
            // Knock-off rows come from two sources joined by UNION ALL. KnockOffDocType 'RI' rows
            // are matched to ARInvoice and labeled 'IV', and 'RD' rows are matched to ARDN and
            // labeled 'DN'. Both halves must keep the same column list and order for the union to
            // work.
            String sqlKnockOffDetail = "SELECT A.DocKey, A.KnockOffDocKey, 'IV' AS DocType, B.DocNo, B.DocDate, B.NetTotal AS OrgAmount, B.Outstanding, A.Amount AS PaidAmount, A.GainLossDate AS KnockOffDate from ARPaymentKnockOff A, ARInvoice B WHERE A.KnockOffDocType='RI' AND A.KnockOffDocKey=B.DocKey AND A.DocKey IN (SELECT TOP 100 DocKey FROM vARPayment ORDER BY DocKey)" +
                                       " UNION ALL SELECT A.DocKey, A.KnockOffDocKey, 'DN' AS DocType, B.DocNo, B.DocDate, B.NetTotal AS OrgAmount, B.Outstanding, A.Amount AS PaidAmount, A.GainLossDate AS KnockOffDate from ARPaymentKnockOff A, ARDN B WHERE A.KnockOffDocType='RD' AND A.KnockOffDocKey=B.DocKey AND A.DocKey IN (SELECT TOP 100 DocKey FROM vARPayment ORDER BY DocKey)";

            String sqlWithholdingTaxDocDtl = "SELECT * FROM vWithholdingTaxDocDTL WHERE DocKey IN (SELECT TOP 100 DocKey FROM vARPayment ORDER BY DocKey) ORDER BY DocKey";

            // Style 112 formats the date as yyyymmdd, so SortID sorts chronologically even though
            // it is text.
            String sortBy = ", convert(nvarchar(10),vARPayment.DocDate,112) AS SortID ";
            String groupBy = ",vARPayment.DebtorCode AS GroupID, 'Debtor Code' AS GroupIDName, vARPayment.DebtorCode AS GroupIDDisplay, vARPayment.DebtorCompanyName AS GroupIDDescription ";

            // sortBy fills {0} and groupBy fills {1}, placing the extra columns after * in the
            // master SELECT.
            sqlMaster = string.Format(sqlMaster, sortBy, groupBy);

            // Without myCriteria, the GL detail query shows description, project and department;
            // with it, the criteria flags decide. Every query is limited by the same TOP 100
            // DocKey subquery, so the tables describe the same payments.
            if (myCriteria == null)
                return LoadListingReportData(sqlMaster, sqlDetail, sqlKnockOffDetail, GL.JournalOfTransaction.JournalOfTransactionHelper.GetDetailSQL(true, true, true, "RP", "SELECT TOP 100 DocKey FROM vARPayment ORDER BY DocKey"), GL.JournalOfTransaction.JournalOfTransactionHelper.GetSummarySQL("RP", "SELECT TOP 100 DocKey FROM vARPayment ORDER BY DocKey"), sqlWithholdingTaxDocDtl);
            else
                return LoadListingReportData(sqlMaster, sqlDetail, sqlKnockOffDetail, GL.JournalOfTransaction.JournalOfTransactionHelper.GetDetailSQL(myCriteria.IsShowTransactionDescription, myCriteria.IsShowProject, myCriteria.IsShowDepartment, "RP", "SELECT TOP 100 DocKey FROM vARPayment ORDER BY DocKey"), GL.JournalOfTransaction.JournalOfTransactionHelper.GetSummarySQL("RP", "SELECT TOP 100 DocKey FROM vARPayment ORDER BY DocKey"), sqlWithholdingTaxDocDtl);

        }
        /// <summary>
        /// Builds the listing queries for the payments identified by docKeys, a text inserted as-is
        /// into every template and GL helper call. LoadReportData supplies it as a single key.
        /// criteria decides the sort and group columns and may be null.
        /// </summary>
        protected override DataSet LoadDocumentListingReportData(string docKeys, ARPaymentReportingCriteria criteria)
        {
            String sqlMaster = LoadDocumentListingReportMasterDataSQL;
            String sqlDetail = LoadDocumentListingReportDetailDataSQL;
            String sqlGLDetail = "";

            // The GL detail columns follow myCriteria's flags, not the criteria argument. With no
            // myCriteria all three are off.
            if (myCriteria != null)
                sqlGLDetail = GL.JournalOfTransaction.JournalOfTransactionHelper.GetDetailSQL(myCriteria.IsShowTransactionDescription, myCriteria.IsShowProject, myCriteria.IsShowDepartment, "RP", docKeys);
            else
                sqlGLDetail = GL.JournalOfTransaction.JournalOfTransactionHelper.GetDetailSQL(false, false, false, "RP", docKeys);

            String sqlGLSummary = GL.JournalOfTransaction.JournalOfTransactionHelper.GetSummarySQL("RP", docKeys);
            String sqlWithholdingTaxDocDtl = LoadDocumentListingReportWithholdingTaxDocDtlDataSQL;

            String sortBy = "";
            String groupBy = "";

            // With criteria null, as when called from LoadReportData, sortBy and groupBy stay
            // empty, so the master query gets no SortID or Group columns. An option value not
            // handled below likewise leaves its string empty.
            if (criteria != null)
            {
                if (criteria.SortBy == ListingSortByOption.DocNo)
                {
                    sortBy = ",vARPayment.DocNo AS SortID";
                }
                else if (criteria.SortBy == ListingSortByOption.DocDate)
                {
                    sortBy = ",convert(nvarchar(10),vARPayment.DocDate,112) AS SortID ";
                }

                // None still emits the four group columns as empty strings, so a report bound to
                // GroupID and its companions finds them.
                if (criteria.GroupBy == ARListingGroupByOption.None)
                {
                    groupBy = ",'' AS GroupID, '' AS GroupIDName, '' AS GroupIDDisplay, '' AS GroupIDDescription ";
                }
                else if (criteria.GroupBy == ARListingGroupByOption.DebtorCode)
                {
                    groupBy = ",vARPayment.DebtorCode AS GroupID, 'Debtor Code' AS GroupIDName, vARPayment.DebtorCode AS GroupIDDisplay, vARPayment.DebtorCompanyName AS GroupIDDescription ";
                }
                else if (criteria.GroupBy == ARListingGroupByOption.DebtorType)
                {
                    groupBy = ",vARPayment.DebtorType AS GroupID, 'Debtor Type' AS GroupIDName, vARPayment.DebtorType AS GroupIDDisplay, vARPayment.DebtorTypeDescription AS GroupIDDescription ";
                }
                else if (criteria.GroupBy == ARListingGroupByOption.Agent)
                {
                    groupBy = ",vARPayment.DebtorSalesAgent AS GroupID, 'Sales Agent' AS GroupIDName, vARPayment.DebtorSalesAgent AS GroupIDDisplay, vARPayment.DebtorSalesAgentDescription AS GroupIDDescription ";
                }
                else if (criteria.GroupBy == ARListingGroupByOption.Currency)
                {
                    groupBy = ",vARPayment.CurrencyCode AS GroupID, 'Currency Code' AS GroupIDName, vARPayment.CurrencyCode AS GroupIDDisplay, vARPayment.CurrencyWord AS GroupIDDescription ";
                }
                else if (criteria.GroupBy == ARListingGroupByOption.Area)
                {
                    groupBy = ",vARPayment.DebtorAreaCode AS GroupID, 'Area Code' AS GroupIDName, vARPayment.DebtorAreaCode AS GroupIDDisplay, vARPayment.DebtorAreaDescription AS GroupIDDescription ";
                }
                else if (criteria.GroupBy == ARListingGroupByOption.Date)
                {
                    // GroupID uses style 112 (yyyymmdd) for sorting. The display is the day and
                    // month, each padded to two digits, followed by the four-digit year with no
                    // separators; for example, day 7 of month 3 gives 0703 followed by the year.
                    // The description puts slashes between the same parts after 'Group By '.
                    groupBy = ",convert(nvarchar(10),vARPayment.DocDate,112) AS GroupID, 'Date' AS GroupIDName, " +
                              "(case when (day(vARPayment.DocDate) < 10) then '0' + cast(day(vARPayment.DocDate) as varchar(2)) else cast(day(vARPayment.DocDate) as varchar(2))end  + case when (month(vARPayment.DocDate) < 10) then '0' + cast(month(vARPayment.DocDate) as varchar(2)) else cast(month(vARPayment.DocDate) as varchar(2)) end + cast(year(vARPayment.DocDate) as varchar(4))) AS GroupIDDisplay, " +
                              "'Group By ' + (case when (day(vARPayment.DocDate) < 10) then '0' + cast(day(vARPayment.DocDate) as varchar(2)) else cast(day(vARPayment.DocDate) as varchar(2))end +'/'+ case when (month(vARPayment.DocDate) < 10) then '0' + cast(month(vARPayment.DocDate) as varchar(2)) else cast(month(vARPayment.DocDate) as varchar(2)) end +'/'+ cast(year(vARPayment.DocDate) as varchar(4))) As GroupIDDescription ";
                }
                else if (criteria.GroupBy == ARListingGroupByOption.Month)
                {
                    // nvarchar(6) cuts style 112 to yyyymm, and nvarchar(4) in the Year branch
                    // cuts it to yyyy, so all dates in one month or year share a GroupID. The
                    // display shows the month's name and the year.
                    groupBy = ",convert(nvarchar(6),vARPayment.DocDate,112) AS GroupID, 'Month' AS GroupIDName, DateName(mm,vARPayment.DocDate) + ' '+ cast(year(vARPayment.DocDate) as varchar(4)) AS GroupIDDisplay, 'Group By ' + DateName(mm,vARPayment.DocDate) + ' '+ cast(year(vARPayment.DocDate) as varchar(4)) AS GroupIDDescription ";
                }
                else if (criteria.GroupBy == ARListingGroupByOption.Year)
                {
                    groupBy = ",convert(nvarchar(4),vARPayment.DocDate,112) AS GroupID, 'Year' AS GroupIDName, convert(nvarchar(4),vARPayment.DocDate,112) AS GroupIDDisplay, 'Group By ' + convert(nvarchar(4),vARPayment.DocDate,112) AS GroupIDDescription ";
                }
            }

            // The master template takes sortBy as {0}, groupBy as {1} and docKeys as {2}. The
            // detail, knock-off and withholding templates take docKeys as {0}.
            sqlMaster = String.Format(sqlMaster, sortBy, groupBy, docKeys);
            sqlDetail = String.Format(sqlDetail, docKeys);
            String sqlKnockOffDetail = String.Format(LoadDocumentListingReportKnockOffDetailDataSQL, docKeys);
            sqlWithholdingTaxDocDtl = String.Format(sqlWithholdingTaxDocDtl, docKeys);
            return LoadListingReportData(sqlMaster, sqlDetail, sqlKnockOffDetail, sqlGLDetail, sqlGLSummary, sqlWithholdingTaxDocDtl);
        }
        /// <summary>
        /// Loads one payment's report through the listing path with null criteria, so the result
        /// has no sort or group columns.
        /// </summary>
        protected override DataSet LoadReportData(long docKey)
        {
            return LoadDocumentListingReportData(docKey.ToString(), null);
        }
        /// <summary>
        /// Replaces a debit/credit pair with its net amount on one side. DR 100 and CR 30 give DR
        /// 70 and CR null; DR 20 and CR 50 give DR null and CR 30; equal amounts leave both null.
        /// Both named columns must exist in the row.
        /// </summary>
        private void RearrangeDebitAndCreditRow(DataRow r, string drColName, string crColName)
        {
            decimal net = Convert.ToDecimal(r[drColName]) - Convert.ToDecimal(r[crColName]);

            if (net > 0m)
            {
                r[drColName] = net;
                r[crColName] = DBNull.Value;
            }
            else if (net < 0m)
            {
                r[drColName] = DBNull.Value;
                r[crColName] = (-net);
            }
            else
            {
                r[drColName] = DBNull.Value;
                r[crColName] = DBNull.Value;
            }
        }
        /// <summary>
        /// GL detail rows are folded for the original-currency, home-currency and plain DR/CR
        /// pairs, while GL summary rows are folded only for the home pair. EndEdit closes any edit
        /// the assignments left open on the row.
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

    /// <summary>
    /// Serializable set of options for the payment listing. It holds seven Filter objects for the
    /// basic-search WHERE text, an inclusive date range, the cancelled-document option, sort, group
    /// and GL display flags. It also produces readable summaries of these settings for the report
    /// header.
    /// </summary>
    [Serializable]
    public class ARPaymentReportingCriteria : CYDETOR.TelroNex.SearchFilter.ReportCriteria
    {
        /// <summary>
        /// Each Filter names the table and column its SQL targets, a localized caption and its
        /// picker type. The agent and debtor-type filters target Debtor columns and the area filter
        /// targets the Area table, so the query they go into must make those tables available.
        /// </summary>
        protected Filter myDateFilter = new Filter("ARPayment", "DocDate", Localization.Localizer.GetString(ARAPStringId.DocDate), FilterControlType.Date);
        protected Filter myDocumentNoFilter = new Filter("ARPayment", "DocNo", Localization.Localizer.GetString(ARAPStringId.DocNo), FilterControlType.ARPayment);
        protected Filter myDebtorFilter = new Filter("ARPayment", "DebtorCode", Localization.Localizer.GetString(ARAPStringId.DebtorCode), FilterControlType.Debtor);
        protected Filter myAgentFilter = new Filter("Debtor", "SalesAgent", Localization.Localizer.GetString(ARAPStringId.SalesAgent), FilterControlType.SalesAgent);
        protected Filter myCurrencyFilter = new Filter("ARPayment", "CurrencyCode", Localization.Localizer.GetString(ARAPStringId.CurrencyCode), FilterControlType.Currency);
        protected Filter myAreaFilter = new Filter("Area", "AreaCode", Localization.Localizer.GetString(ARAPStringId.AreaCode), FilterControlType.Area);
        protected Filter myDebtorTypeFilter = new Filter("Debtor", "DebtorType", Localization.Localizer.GetString(ARAPStringId.DebtorType), FilterControlType.DebtorType);

        /// <summary>
        /// The default range runs from the first day of the current month to today, both as
        /// midnight values.
        /// </summary>
        private DateTime myFromDate = new DateTime(DateTime.Today.Year, DateTime.Today.Month, 1);
        private DateTime myEndDate = DateTime.Today;

        protected bool myIsShowCancelled = false;
        protected bool myShowControlAccount = false;

        protected bool myShowTransDesc = true;
        protected bool myShowProject = true;
        protected bool myShowDepartment = true;

        protected ARListingGroupByOption myListingGroupByOption;
        /// <summary>
        /// The default is ExcludeCancelled, so GetWhereSQL adds Cancelled = 'F' unless the option
        /// is changed. DocDate is the default sort.
        /// </summary>
        protected CancelledDocumentOption myIsPrintCancelled = CancelledDocumentOption.ExcludeCancelled;
        protected ListingSortByOption myListingSortByOption = ListingSortByOption.DocDate;

        protected int myReportTypeOption = 0;

        public Filter DateFilter
        {
            get { return myDateFilter; }
        }
        public Filter DocumentFilter
        {
            get { return myDocumentNoFilter; }
        }
        public Filter DebtorFilter
        {
            get { return myDebtorFilter; }
        }
        public Filter AgentFilter
        {
            get
            {
                return myAgentFilter;
            }
        }
        public Filter CurrencyFilter
        {
            get
            {
                return myCurrencyFilter;
            }
        }
        public Filter AreaFilter
        {
            get
            {
                return myAreaFilter;
            }
        }
        public Filter DebtorTypeFilter
        {
            get
            {
                return myDebtorTypeFilter;
            }
        }

        public DateTime FromDate
        {
            get { return myFromDate; }
            // The setters keep only the date part, so a value carrying a time is stored as
            // midnight of that day. The inclusive DocDate bounds in the basic search compare
            // against these values.
            set { myFromDate = value.Date; }
        }
        public DateTime ToDate
        {
            get { return myEndDate; }
            set { myEndDate = value.Date; }
        }

        public CancelledDocumentOption IsPrintCancelled
        {
            get { return myIsPrintCancelled; }
            set { myIsPrintCancelled = value; }
        }
        public ARListingGroupByOption GroupBy
        {
            get { return myListingGroupByOption; }
            set { myListingGroupByOption = value; }
        }
        public ListingSortByOption SortBy
        {
            get { return myListingSortByOption; }
            set { myListingSortByOption = value; }
        }

        public int ReportTypeOption
        {
            get { return myReportTypeOption; }
            set { myReportTypeOption = value; }
        }

        public bool IsShowTransactionDescription
        {
            get { return myShowTransDesc; }
            set { myShowTransDesc = value; }
        }

        public bool IsShowProject
        {
            get { return myShowProject; }
            set { myShowProject = value; }
        }

        public bool IsShowDepartment
        {
            get { return myShowDepartment; }
            set { myShowDepartment = value; }
        }

        public bool ShowControlAccount
        {
            get { return myShowControlAccount; }
            set { myShowControlAccount = value; }
        }

        /// <summary>
        /// Lists the filter settings for the report header after the base entries. The date range
        /// is always listed. Each filter's readable text follows only when it has some, in agent,
        /// date, document, debtor, currency, area and debtor-type order, and the cancelled option
        /// comes last.
        /// </summary>
        protected override System.Collections.ArrayList GetFilterOptionsText()
        {
            System.Collections.ArrayList filterList = base.GetFilterOptionsText();

            filterList.Add(Localization.Localizer.GetString(ARAPStringId.Code_FromDate, myFromDate.ToLongDateString()));
            filterList.Add(Localization.Localizer.GetString(ARAPStringId.Code_ToDate, myEndDate.ToLongDateString()));

            String desc = myAgentFilter.BuildReadableText(false);
            if (desc.Length > 0)
            {
                filterList.Add(desc);
            }
            desc = myDateFilter.BuildReadableText(false);
            if (desc.Length > 0)
            {
                filterList.Add(desc);
            }
            desc = myDocumentNoFilter.BuildReadableText(false);
            if (desc.Length > 0)
            {
                filterList.Add(desc);
            }
            desc = myDebtorFilter.BuildReadableText(false);
            if (desc.Length > 0)
            {
                filterList.Add(desc);
            }
            desc = myCurrencyFilter.BuildReadableText(false);
            if (desc.Length > 0)
            {
                filterList.Add(desc);
            }
            desc = myAreaFilter.BuildReadableText(false);
            if (desc.Length > 0)
            {
                filterList.Add(desc);
            }
            desc = myDebtorTypeFilter.BuildReadableText(false);
            if (desc.Length > 0)
            {
                filterList.Add(desc);
            }

            filterList.Add(GetCancelledDocumentOptionText(myIsPrintCancelled));

            return filterList;
        }
        /// <summary>
        /// Adds localized sort and group captions after the base report options, using the current
        /// option values.
        /// </summary>
        protected override System.Collections.ArrayList GetReportOptionsText()
        {
            System.Collections.ArrayList reportList = base.GetReportOptionsText();

            reportList.Add(GetSortByText(Localization.Localizer.GetString(myListingSortByOption)));
            reportList.Add(GetGroupByText(Localization.Localizer.GetString(myListingGroupByOption)));

            return reportList;
        }
    }

}
