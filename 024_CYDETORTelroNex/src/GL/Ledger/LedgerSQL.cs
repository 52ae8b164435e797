/*
 * Builds a general ledger listing in the inherited result table by running SQL Server queries
 * through SqlClient and then reworking the rows in memory. InternalInquire fills the table with
 * transactions from a SELECT, WHERE, GROUP BY and ORDER BY that it joins together. When the fiscal
 * year's actual data starts after the fiscal year start, it adds year-to-date rows read from
 * PBALANCE, then adds the sub-account columns and hands over to InquireBalanceBF. InquireBalanceBF
 * reads the qualifying accounts and works out each one's brought-forward balance. It appends
 * profit and sub-account rows, inserts a leading balance row per account and turns each row's
 * Balance into a running total. Every WHERE builder appends SQL text and adds the matching named
 * parameters to the SqlCommand it is given, so the text must run on that same command. Lists of
 * account, project and department numbers are sent as one joined string parameter to the List2
 * table function.
 */
using System;
using System.Collections;
using System.Data;
using System.Data.SqlClient;
using System.Text;

using CYDETOR.Misc;
using CYDETOR.Data;
using CYDETOR.Localization;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.GL;
using Convert = CYDETOR.Data.Convert;

namespace CYDETOR.TelroNex.GL.Ledger
{
    
    
    /// <summary>
    /// SQL Server implementation of the ledger inquiry; myDBSetting, myGeneralSetting,
    /// myResultTable, myForTransactionDrillDown, myBalType and myLastInquiredCriteria are
    /// inherited, and this class reads or writes them.
    /// </summary>
    public class LedgerSQL : Ledger
    {
        
        /// <summary>
        /// Internal, so instances can only be created from inside this assembly; the DBSetting
        /// supplies the connection string that every query below opens.
        /// </summary>
        internal LedgerSQL(DBSetting dbSetting) : 
                base(dbSetting)
        {
        }
        
        /// <summary>
        /// The order of steps matters. The transaction fill clears and reloads myResultTable first,
        /// and YTD rows are appended after it. The sub-account columns must exist before
        /// InquireBalanceBF imports sub-account rows and writes HomeBalance2. The criteria are
        /// recorded only once all of that has run.
        /// </summary>
        protected override void InternalInquire(InternalLedgerCriteria criteria, bool forReportDesigner)
        {
            // Each query here gets its own connection and command, because the WHERE builders add
            // their parameters to the command they receive.
            SqlConnection conn = new SqlConnection(myDBSetting.ConnectionString);
            SqlCommand cmd = new SqlCommand();
            // The timeout comes from the general settings, so long ledger searches use the same
            // limit as other searches.
            cmd.CommandTimeout = myGeneralSetting.SearchCommandTimeout;
            cmd.Connection = conn;
            string sql;
            if (forReportDesigner)
            {
                // The report-designer path differs only in its SELECT list; the WHERE, GROUP BY
                // and ORDER BY parts are the same as on the normal path.
                sql = GetDesignerSelectSQL(criteria) + "\n" + GetWhereSQL(cmd, criteria) + "\n" + GetGroupBySQL(criteria) + "\n" + GetOrderBySQL();
            }
            else
            {
                // GetWhereSQL must receive this cmd, because it adds @FromDate, @ToDate and the
                // filter parameters that the joined text refers to.
                sql = GetSelectSQL(criteria) + "\n" + GetWhereSQL(cmd, criteria) + "\n" + GetGroupBySQL(criteria) + "\n" + GetOrderBySQL();
            }

            cmd.CommandText = sql;
            // The adapter keeps a reference to cmd, so the CommandText and parameters set above
            // are the ones it runs.
            SqlDataAdapter adp = new SqlDataAdapter(cmd);

            try
            {
                conn.Open();
                // Cleared before the fill so a repeated inquiry does not stack its rows onto the
                // previous call's result.
                myResultTable.Clear();
                adp.Fill(myResultTable);
            }
            catch (SqlException ex)
            {
                // SqlExceptions go to the shared handler; the finally block closes and disposes
                // the connection whether or not the fill succeeded.
                DataError.HandleSqlException(ex);
            }
            finally
            {
                conn.Close();
                conn.Dispose();
            }
            
            //retrieve opening balance from previous year
            FiscalYear fiscalYear = FiscalYear.GetOrCreate(myDBSetting);
            //check if the actual data start date is in the middle of the year
            if (!fiscalYear.FiscalYearStartDate.Equals(fiscalYear.ActualDataStartDate))
            {
                // The last day before actual data starts. For example, if actual data starts on
                // the 1st of April, this is 31 March.
                DateTime lastDateOfPreviousYear = fiscalYear.ActualDataStartDate.AddDays(-1);

                //Only when the period of criteria overlaps the previous year
                if (criteria.ToDate >= fiscalYear.FiscalYearStartDate && criteria.FromDate <= lastDateOfPreviousYear)
                {
                    // Appends summary rows, one for each account, dimension and period group, for
                    // the whole months of that overlap.
                    InquireYTDBalance(criteria);
                }

            }
            // This sort affects only the DefaultView; the Rows collection keeps the order in which
            // rows were added.
            myResultTable.DefaultView.Sort = "AccNo, TransDate, RefNo1";
            // Must run before InquireBalanceBF, which imports sub-account rows and writes
            // HomeBalance2 into these columns.
            AddSubAccountColumns(myResultTable);
            // Running balances are computed over everything added so far, including the YTD rows,
            // so this call has to come last.
            InquireBalanceBF(criteria, forReportDesigner);
            // Recorded only after the whole inquiry has finished, so it describes the rows now
            // held in myResultTable.
            myLastInquiredCriteria = criteria;
        }

        /// <summary>
        /// Turns grouped PBALANCE period totals into ledger-style rows appended to myResultTable.
        /// The date window comes from GetYTDBalanceWhereSQL, which keeps only complete months
        /// between the fiscal year start and the day before actual data starts.
        /// </summary>
        private void InquireYTDBalance(InternalLedgerCriteria criteria)
        {
            // A separate table, so each grouped period row can be reshaped field by field before
            // it joins the result table.
            DataTable ydt = new DataTable();
            SqlConnection conn = new SqlConnection(myDBSetting.ConnectionString);
            SqlCommand cmd = new SqlCommand();
            cmd.CommandTimeout = myGeneralSetting.SearchCommandTimeout;
            cmd.Connection = conn;

            // The SELECT and GROUP BY builders must agree on the optional project and department
            // columns; both key off ShowProject and ShowDepartment.
            string sql = GetYTDBalanceSelectSQL(criteria) + "\n" +
                        GetYTDBalanceWhereSQL(cmd, criteria) + "\n" +
                        GetYTDBalanceGroupBySQL(criteria) + "\n" +
                        GetYTDBalanceOrderBySQL();
            cmd.CommandText = sql;
            SqlDataAdapter adp = new SqlDataAdapter(cmd);

            try
            {
                conn.Open();
                adp.Fill(ydt);
            }
            catch (SqlException ex)
            {
                DataError.HandleSqlException(ex);
            }
            finally
            {
                conn.Close();
                conn.Dispose();
            }

            GL gl = GL.Create(myDBSetting);
            foreach (DataRow r in ydt.Rows)
            {
                string accNo = r["AccNo"].ToString();
                // Accounts that the GL reports as open, close or balance stock accounts get no YTD
                // row here.
                if (!gl.IsOpenStockAccount(accNo) && !gl.IsCloseStockAccount(accNo) && !gl.IsBalanceStockAccount(accNo))
                {
                    DataRow transRow = myResultTable.NewRow();
                    transRow["AccNo"] = r["AccNo"];
                    transRow["AccDescription"] = r["AccDescription"];
                    transRow["AccDesc2"] = r["AccDesc2"];
                    // The project and department columns are copied only when both tables have
                    // them; ydt has them only when ShowProject or ShowDepartment was set.
                    if (ydt.Columns.Contains("ProjNo") && myResultTable.Columns.Contains("ProjNo"))
                    {
                        transRow["ProjNo"] = r["ProjNo"];
                    }
                    if (ydt.Columns.Contains("ProjDescription") && myResultTable.Columns.Contains("ProjDescription"))
                    {
                        transRow["ProjDescription"] = r["ProjDescription"];
                    }
                    if (ydt.Columns.Contains("ProjDesc2") && myResultTable.Columns.Contains("ProjDesc2"))
                    {
                        transRow["ProjDesc2"] = r["ProjDesc2"];
                    }
                    if (ydt.Columns.Contains("DeptNo") && myResultTable.Columns.Contains("DeptNo"))
                    {
                        transRow["DeptNo"] = r["DeptNo"];
                    }
                    if (ydt.Columns.Contains("DeptDescription") && myResultTable.Columns.Contains("DeptDescription"))
                    {
                        transRow["DeptDescription"] = r["DeptDescription"];
                    }
                    if (ydt.Columns.Contains("DeptDesc2") && myResultTable.Columns.Contains("DeptDesc2"))
                    {
                        transRow["DeptDesc2"] = r["DeptDesc2"];
                    }
                    // The localized YTD label in RefNo1 marks these rows apart from real
                    // transactions.
                    transRow["RefNo1"] = Localizer.GetString(Ledger2StringId.YTDBalance);

                    // Each row is dated at its period's end, so under the "AccNo, TransDate,
                    // RefNo1" ordering it sits at the close of that period.
                    Period p = new Period(Convert.ToInt32(r["PeriodNo"]));
                    transRow["TransDate"] = p.EndDate;

                    // The net amount for the period. For example, DR 1000 and CR 400 give 600,
                    // stored as DR 600 with Balance 600; DR 200 and CR 500 give CR 300 with
                    // Balance -300.
                    decimal value = Convert.ToDecimal(r["DR"]) - Convert.ToDecimal(r["CR"]);
                    decimal localValue = Convert.ToDecimal(r["HomeDR"]) - Convert.ToDecimal(r["HomeCR"]);
                    // A net of zero leaves both DR and CR unset. Balance always holds the signed
                    // net, which InquireBalanceBF later turns into a running total.
                    if (value > 0)
                    {
                        transRow["DR"] = value;
                    }
                    else if (value < 0)
                    {
                        transRow["CR"] = -value;
                    }
                    transRow["Balance"] = value;

                    // Home-currency amounts are netted separately with the same sign rule, so they
                    // can differ in sign from the transaction-currency values.
                    if (localValue > 0)
                    {
                        transRow["HomeDR"] = localValue;
                    }
                    else if (localValue < 0)
                    {
                        transRow["HomeCR"] = -localValue;
                    }
                    transRow["HomeBalance"] = localValue;

                    transRow.EndEdit();

                    myResultTable.Rows.Add(transRow);
                }
            }
        }

        /// <summary>
        /// The grouped SELECT over PBALANCE. LEFT OUTER JOINs keep balance rows even when no
        /// matching GLMast, Project or Dept row exists; in that case the description columns come
        /// back null.
        /// </summary>
        protected string GetYTDBalanceSelectSQL(InternalLedgerCriteria criteria)
        {
            string projectSelect;
            if (criteria.ShowProject)
            {
                // Each optional fragment ends with a comma so it fits in front of A.PeriodNo in
                // the format string; when empty, only spaces are left.
                projectSelect = "A.ProjNo,P.Description AS ProjDescription,P.Desc2 AS ProjDesc2,";
            }
            else
            {
                projectSelect = "";
            }

            string deptSelect;
            if (criteria.ShowDepartment)
            {
                deptSelect = "A.DeptNo,D.Description AS DeptDescription,D.Desc2 AS DeptDesc2,";
            }
            else
            {
                deptSelect = "";
            }

            string sql = string.Format(
                        "SELECT A.AccNo, B.Description AS AccDescription, B.Desc2 AS AccDesc2, Sum(A.DR) AS DR, Sum(A.CR) AS CR, "
                        + "SUM(A.HomeDR) AS HomeDR, SUM(A.HomeCR) AS HomeCR, {0} {1} A.PeriodNo "
                        + "FROM PBALANCE A LEFT OUTER JOIN GLMast B ON (A.AccNo=B.AccNo) "
                        + "LEFT OUTER JOIN Project P ON (A.ProjNo=P.ProjNo) "
                        + "LEFT OUTER JOIN Dept D ON (A.DeptNo=D.DeptNo)"
                        , projectSelect, deptSelect
                        );
            // GetYTDBalanceGroupBySQL must list the same non-aggregated columns, or SQL Server
            // rejects the query.
            return sql;
        }

        /// <summary>
        /// Builds the PBALANCE WHERE clause and adds its parameters to cmd. Dates are clipped to
        /// the part of the fiscal year before actual data starts and then narrowed to complete
        /// months. Account, ledger-type and dimension filters follow the same rules as GetWhereSQL.
        /// </summary>
        private string GetYTDBalanceWhereSQL(SqlCommand cmd, InternalLedgerCriteria criteria)
        {
            FiscalYear fiscalYear = FiscalYear.GetOrCreate(myDBSetting);

            DateTime fromDate = criteria.FromDate;
            DateTime toDate = criteria.ToDate;

            // A from date earlier than the fiscal year start is raised to it, because PBALANCE is
            // only queried for this fiscal year.
            if (fromDate < fiscalYear.FiscalYearStartDate)
            {
                fromDate = fiscalYear.FiscalYearStartDate;
            }

            //cap the toDate, later than that must not be retrieved
            if (toDate > fiscalYear.ActualDataStartDate.AddDays(-1))
            {
                toDate = fiscalYear.ActualDataStartDate.AddDays(-1);
            }

            // fromDate is moved to the next month only if it is later than the first of its own
            // month.
            DateTime monthStart = new DateTime(fromDate.Year, fromDate.Month, 1);
            // For example, 15 February becomes 1 March, while 1 February stays as it is, so a
            // partly covered first month is left out.
            if (fromDate.CompareTo(monthStart) > 0)
            {
                fromDate = monthStart.AddMonths(1);
            }

            // The last day of toDate's month. For example, 20 March gives 1 April minus one day,
            // which is 31 March.
            DateTime monthEnd = new DateTime(toDate.Year, toDate.Month, 1);
            monthEnd = monthEnd.AddMonths(1);
            monthEnd = monthEnd.AddDays(-1);

            // A to date short of its month end falls back to the end of the previous month. For
            // example, 20 March becomes the last day of February, so a partly covered last month
            // is left out too. For a short range the from date can end up after the to date.
            if (toDate.CompareTo(monthEnd) < 0)
            {
                monthEnd = new DateTime(toDate.Year, toDate.Month, 1);
                toDate = monthEnd.AddDays(-1);
            }

            // Both dates are turned into period numbers; the WHERE clause then compares PeriodNo
            // inclusively at both ends.
            Period fromPeriod = new Period(fromDate);
            Period toPeriod = new Period(toDate);

            string transDateSql = "WHERE A.PeriodNo>=@FromPeriodNo AND A.PeriodNo<=@ToPeriodNo";
            cmd.Parameters.AddWithValue("@FromPeriodNo", fromPeriod.PeriodNo);
            cmd.Parameters.AddWithValue("@ToPeriodNo", toPeriod.PeriodNo);

            // The account filter's own SQL is used; the leading " AND " is added only when the
            // filter produced text, so an empty filter adds nothing.
            SearchCriteria accNoSearchCriteria = new SearchCriteria();
            accNoSearchCriteria.AddFilter(criteria.AccountFilter);
            string accNoSql = accNoSearchCriteria.BuildSQL(cmd);
            if (accNoSql.Length > 0)
            {
                accNoSql = " AND " + accNoSql;
            }

            // The shared account filter supplies its own joining "AND" through the last argument,
            // so its result is appended without a prefix.
            string globalAccNoSql = SQLHelper.BuildFilterByAccNoSQL(cmd, myDBSetting, "A", false, "AND");

            string controlAccSql = "";
            //Control account
            if (criteria.ControlAccountFilter.Type != FilterType.All)
            {
                // Expands the chosen control accounts into all their sub-accounts; if none are
                // found, no control-account clause is added.
                ArrayList ctrlAccs = GetAllSubAccountsOfControlAccountList(criteria);

                if (ctrlAccs.Count > 0)
                {
                    StringBuilder str = new StringBuilder();
                    for (int i = 0; i < ctrlAccs.Count; i++)
                    {
                        // Account numbers are joined with "\n\r" into one string for the List2
                        // table function.
                        str.Append(ctrlAccs[i].ToString());
                        str.Append("\n\r");
                    }
                    controlAccSql += " AND (A.AccNo IN (SELECT * FROM List2(@ControlAccountList)))\n";
                    // ToString(0, Length - 1) drops the final character of the built string. The
                    // builder is never empty here, because Count > 0 and every entry appends the
                    // separator.
                    cmd.Parameters.AddWithValue("@ControlAccountList", str.ToString(0, str.Length - 1));
                }
            }

            // Each branch excludes accounts that appear as another account's ParentAccNo. The
            // subquery's IS NOT NULL guard is needed because NOT IN against a list holding a NULL
            // matches no rows in SQL.
            string ledTypeSql;
            if (criteria.LedgerType == LedgerType.AllTransactionLedger)
            {
                ledTypeSql = " AND (A.AccNo NOT IN (SELECT DISTINCT ParentAccNo FROM GLMast WHERE ParentAccNo IS NOT NULL))";
            }
            else if (criteria.LedgerType == LedgerType.StandardLedgerAndClosingLedger)
            {
                // The outer OR lets SDC and SCC accounts through even when they are parent
                // accounts. The IS NULL test keeps accounts without a SpecialAccType, which NOT IN
                // alone would drop.
                ledTypeSql = " AND ((A.AccNo NOT IN (SELECT DISTINCT ParentAccNo FROM GLMast WHERE ParentAccNo IS NOT NULL) AND (B.SpecialAccType NOT IN ('SDR', 'SCR') OR (B.SpecialAccType IS NULL))) OR (B.SpecialAccType IN ('SDC', 'SCC')))";
            }
            else if (criteria.LedgerType == LedgerType.StandardLedger)
            {
                ledTypeSql = " AND (A.AccNo NOT IN (SELECT DISTINCT ParentAccNo FROM GLMast WHERE ParentAccNo IS NOT NULL) AND (B.SpecialAccType NOT IN ('SDR', 'SCR', 'SDC', 'SCC') OR (B.SpecialAccType IS NULL)))";
            }
            else if (criteria.LedgerType == LedgerType.OpeningLedger)
            {
                ledTypeSql = " AND (A.AccNo NOT IN (SELECT DISTINCT ParentAccNo FROM GLMast WHERE ParentAccNo IS NOT NULL) AND (B.SpecialAccType='SDR'))";
            }
            else //(criteria.LedgerType == LedgerType.ClosingLedger)
            {
                ledTypeSql = " AND (A.AccNo NOT IN (SELECT DISTINCT ParentAccNo FROM GLMast WHERE ParentAccNo IS NOT NULL) AND (B.SpecialAccType='SCR'))";
            }

            // Used below to expand each listed project or department into all its sub-projects or
            // sub-departments.
            GL gl = GL.Create(myDBSetting);

            string dimSql = "";
            // Project conditions are added only when ShowProject is set; otherwise rows for every
            // project are summed together.
            if (criteria.ShowProject)
            {
                Filter projFilter = ((InternalLedgerCriteria)criteria).ProjectFilter;
                if (projFilter.Type == FilterType.Range)
                {
                    // A range with neither end set selects only rows with no project; the goto
                    // skips the rest of the project code.
                    if (projFilter.From == null || projFilter.From == DBNull.Value)
                    {
                        if (projFilter.To == null || projFilter.To == DBNull.Value)
                        {
                            dimSql += " AND (A.ProjNo IS NULL)\n";
                            goto OverProj;
                        }
                    }

                    // Each end of the range is applied independently, so a range with only one end
                    // set gives a one-sided bound.
                    if (projFilter.From != null && projFilter.From != DBNull.Value)
                    {
                        dimSql += " AND (A.ProjNo >= @FromProjNo)\n";
                        cmd.Parameters.AddWithValue("@FromProjNo", projFilter.From);
                    }
                    if (projFilter.To != null && projFilter.To != DBNull.Value)
                    {
                        dimSql += " AND (A.ProjNo <= @ToProjNo)\n";
                        cmd.Parameters.AddWithValue("@ToProjNo", projFilter.To);
                    }
                }
                else if (projFilter.Type == FilterType.List)
                {
                    StringBuilder sb = new StringBuilder();
                    bool incNullProj = false;

                    // Null or DBNull entries turn on matching of rows with no project. Every other
                    // entry must be a string, or the cast below throws InvalidCastException.
                    for (int i = 0; i < projFilter.Count; i++)
                    {
                        object projNo = projFilter[i];
                        if (projNo == null || projNo == DBNull.Value)
                        {
                            incNullProj = true;
                        }
                        else
                        {
                            ArrayList children = gl.GetAllSubProjects((string)projNo);

                            for (int j = 0; j < children.Count; j++)
                            {
                                sb.Append(children[j].ToString());
                                sb.Append("\n\r");
                            }
                        }
                    }
                    // Sub-projects are matched through List2, with an IS NULL alternative when the
                    // list also held a null entry.
                    if (sb.Length > 0)
                    {
                        if (incNullProj)
                        {
                            dimSql += " AND (A.ProjNo IN (SELECT * FROM List2(@AProjNoList2)) OR A.ProjNo IS NULL)\n";
                        }
                        else
                        {
                            dimSql += " AND (A.ProjNo IN (SELECT * FROM List2(@AProjNoList2)))\n";
                        }

                        cmd.Parameters.AddWithValue("@AProjNoList2", sb.ToString(0, sb.Length - 1));
                    }
                    else if (incNullProj)
                    {
                        dimSql += " AND (A.ProjNo IS NULL)";
                    }
                }
            }
        // Both the goto and the normal flow arrive here; the department block below follows the
        // same Range and List rules as the project block.
        OverProj:
            if (criteria.ShowDepartment)
            {
                Filter deptFilter = ((InternalLedgerCriteria)criteria).DeptFilter;
                if (deptFilter.Type == FilterType.Range)
                {
                    if (deptFilter.From == null || deptFilter.From == DBNull.Value)
                    {
                        if (deptFilter.To == null || deptFilter.To == DBNull.Value)
                        {
                            // Both ends empty means only rows with no department are kept, and the
                            // goto passes over the remaining department code.
                            dimSql += " AND (A.DeptNo IS NULL)\n";
                            goto OverDept;
                        }
                    }

                    if (deptFilter.From != null && deptFilter.From != DBNull.Value)
                    {
                        dimSql += " AND (A.DeptNo >= @FromDeptNo)\n";
                        cmd.Parameters.AddWithValue("@FromDeptNo", deptFilter.From);
                    }
                    if (deptFilter.To != null && deptFilter.To != DBNull.Value)
                    {
                        dimSql += " AND (A.DeptNo <= @ToDeptNo)\n";
                        cmd.Parameters.AddWithValue("@ToDeptNo", deptFilter.To);
                    }
                }
                else if (deptFilter.Type == FilterType.List)
                {
                    StringBuilder sb = new StringBuilder();
                    bool incNullDept = false;

                    for (int i = 0; i < deptFilter.Count; i++)
                    {
                        object deptNo = deptFilter[i];
                        if (deptNo == null || deptNo == DBNull.Value)
                        {
                            incNullDept = true;
                        }
                        else
                        {
                            // Each listed department is expanded with GetAllSubDepts; the cast
                            // requires non-null entries to be strings.
                            ArrayList children = gl.GetAllSubDepts((string)deptNo);

                            for (int j = 0; j < children.Count; j++)
                            {
                                sb.Append(children[j].ToString());
                                sb.Append("\n\r");
                            }
                        }
                    }
                    if (sb.Length > 0)
                    {
                        if (incNullDept)
                        {
                            dimSql += " AND (A.DeptNo IN (SELECT * FROM List2(@ADeptNoList2)) OR A.DeptNo IS NULL)\n";
                        }
                        else
                        {
                            dimSql += " AND (A.DeptNo IN (SELECT * FROM List2(@ADeptNoList2)))\n";
                        }

                        cmd.Parameters.AddWithValue("@ADeptNoList2", sb.ToString(0, sb.Length - 1));
                    }
                    else if (incNullDept)
                    {
                        dimSql += " AND (A.DeptNo IS NULL)";
                    }
                }
            }
        // The pieces are joined in a fixed order; only transDateSql starts with WHERE, so every
        // later piece must begin with AND or be empty.
        OverDept:


            return transDateSql + accNoSql + globalAccNoSql + controlAccSql + ledTypeSql + dimSql;

        }

        /// <summary>
        /// Mirrors GetYTDBalanceSelectSQL column for column, without the aliases, so every selected
        /// column that is not summed is also grouped.
        /// </summary>
        protected string GetYTDBalanceGroupBySQL(InternalLedgerCriteria criteria)
        {
            string projectSelect;
            if (criteria.ShowProject)
            {
                projectSelect = "A.ProjNo,P.Description,P.Desc2,";
            }
            else
            {
                projectSelect = "";
            }

            string deptSelect;
            if (criteria.ShowDepartment)
            {
                deptSelect = "A.DeptNo,D.Description,D.Desc2,";
            }
            else
            {
                deptSelect = "";
            }

            string sql = string.Format(
                        "GROUP BY A.AccNo, B.Description, B.Desc2, {0} {1} A.PeriodNo"
                        , projectSelect, deptSelect
                        );
            return sql;
        }

        /// <summary>
        /// Orders only by account; rows from this query are appended to myResultTable, whose
        /// DefaultView sort handles the final order.
        /// </summary>
        protected string GetYTDBalanceOrderBySQL()
        {
            string sql = string.Format(
                        "ORDER BY A.AccNo"
                        );
            return sql;
        }

        /// <summary>
        /// Adds the four sub-account columns together, and only when SubAccNo is missing, so
        /// calling it again on the same table does nothing.
        /// </summary>
        private void AddSubAccountColumns(DataTable table)
        {
            if (!table.Columns.Contains("SubAccNo"))
            {
                table.Columns.Add("SubAccNo", typeof(string));
                table.Columns.Add("SubAccDescription", typeof(string));
                table.Columns.Add("SubAccDesc2", typeof(string));
                table.Columns.Add("HomeBalance2", typeof(decimal));
            }
        }

        /// <summary>
        /// Returns every sub-account of the control accounts the filter selects. A List filter
        /// takes its entries as given, while a range filter looks up the accounts in that range
        /// that are some account's ParentAccNo.
        /// </summary>
        private ArrayList GetAllSubAccountsOfControlAccountList(InternalLedgerCriteria criteria)
        {
            ArrayList controlAccList = new ArrayList();

            //Control account
            if (criteria.ControlAccountFilter.Type == FilterType.List)
            {
                // List entries are turned into strings without checks, so a null entry here would
                // throw on ToString.
                for (int i = 0; i < criteria.ControlAccountFilter.Count; i++)
                {
                    //Start adding acc of list
                    controlAccList.Add(criteria.ControlAccountFilter[i].ToString());
                }
            }
            else
            {
                DataTable dt = null;

                // Only null is tested, not DBNull. When both ends are null, dt stays null and the
                // result is empty, so callers add no control-account clause.
                if (criteria.ControlAccountFilter.From != null && criteria.ControlAccountFilter.To != null)
                {
                    // The "?" placeholders are filled by position: From first, then To.
                    dt = myDBSetting.GetDataTable("SELECT AccNo FROM GLMAST WHERE AccNo IN (SELECT ParentAccNo FROM GLMAST) AND AccNo >= ? AND AccNo <= ?", false, criteria.ControlAccountFilter.From.ToString(), criteria.ControlAccountFilter.To.ToString());
                }
                else if (criteria.ControlAccountFilter.From == null && criteria.ControlAccountFilter.To != null)
                {
                    dt = myDBSetting.GetDataTable("SELECT AccNo FROM GLMAST WHERE AccNo IN (SELECT ParentAccNo FROM GLMAST) AND AccNo <= ?", false, criteria.ControlAccountFilter.To.ToString());
                }
                else if (criteria.ControlAccountFilter.From != null && criteria.ControlAccountFilter.To == null)
                {
                    dt = myDBSetting.GetDataTable("SELECT AccNo FROM GLMAST WHERE AccNo IN (SELECT ParentAccNo FROM GLMAST) AND AccNo >= ?", false, criteria.ControlAccountFilter.From.ToString());
                }

                if (dt != null)
                {
                    foreach (DataRow r in dt.Rows)
                    {
                        controlAccList.Add(r["AccNo"].ToString());
                    }
                }
            }

            //Loop again to get all sub account of control account
            ArrayList list = new ArrayList();
            GL gl = GL.Create(myDBSetting);
            foreach (string accNo in controlAccList)
            {
                // Results are appended without removing duplicates, so overlapping control
                // accounts can list a sub-account more than once.
                list.AddRange(gl.GetAllSubAccounts(accNo));
            }
            return list;
        }

        /// <summary>
        /// Builds the transaction WHERE clause on A.TransDate, with FromDate and ToDate both
        /// inclusive, and adds its parameters to cmd. Unlike the YTD builder, it uses the criteria
        /// dates unchanged and passes true to the shared account filter.
        /// </summary>
        private string GetWhereSQL(SqlCommand cmd, InternalLedgerCriteria criteria)
        {
            string transDateSql = "WHERE A.TransDate>=@FromDate AND A.TransDate<=@ToDate";
            cmd.Parameters.AddWithValue("@FromDate", criteria.FromDate);
            cmd.Parameters.AddWithValue("@ToDate", criteria.ToDate);

            SearchCriteria accNoSearchCriteria = new SearchCriteria();
            accNoSearchCriteria.AddFilter(criteria.AccountFilter);
            // SearchCriteria.BuildSQL adds any parameters the account filter needs to the same
            // cmd.
            string accNoSql = accNoSearchCriteria.BuildSQL(cmd);
            if (accNoSql.Length > 0)
            {
                accNoSql = " AND " + accNoSql;
            }

            string globalAccNoSql = SQLHelper.BuildFilterByAccNoSQL(cmd, myDBSetting, "A", true, "AND");

            string controlAccSql = "";
            //Control account
            if (criteria.ControlAccountFilter.Type != FilterType.All)
            {
                // The same control-account expansion as in the YTD builder; an empty expansion
                // leaves controlAccSql empty.
                ArrayList ctrlAccs = GetAllSubAccountsOfControlAccountList(criteria);

                if (ctrlAccs.Count > 0)
                {
                    StringBuilder str = new StringBuilder();
                    for (int i = 0; i < ctrlAccs.Count; i++)
                    {
                        str.Append(ctrlAccs[i].ToString());
                        str.Append("\n\r");
                    }
                    controlAccSql += " AND (A.AccNo IN (SELECT * FROM List2(@ControlAccountList)))\n";
                    cmd.Parameters.AddWithValue("@ControlAccountList", str.ToString(0, str.Length - 1));
                }
            }

            // Each ledger type applies the same account conditions as in GetYTDBalanceWhereSQL,
            // here against the transaction rows.
            string ledTypeSql;
            if (criteria.LedgerType == LedgerType.AllTransactionLedger)
            {
                ledTypeSql = " AND (A.AccNo NOT IN (SELECT DISTINCT ParentAccNo FROM GLMast WHERE ParentAccNo IS NOT NULL))";
            }
            else if (criteria.LedgerType == LedgerType.StandardLedgerAndClosingLedger)
            {
                ledTypeSql = " AND ((A.AccNo NOT IN (SELECT DISTINCT ParentAccNo FROM GLMast WHERE ParentAccNo IS NOT NULL) AND (B.SpecialAccType NOT IN ('SDR', 'SCR') OR (B.SpecialAccType IS NULL))) OR (B.SpecialAccType IN ('SDC', 'SCC')))";
            }
            else if (criteria.LedgerType == LedgerType.StandardLedger)
            {
                ledTypeSql = " AND (A.AccNo NOT IN (SELECT DISTINCT ParentAccNo FROM GLMast WHERE ParentAccNo IS NOT NULL) AND (B.SpecialAccType NOT IN ('SDR', 'SCR', 'SDC', 'SCC') OR (B.SpecialAccType IS NULL)))";
            }
            else if (criteria.LedgerType == LedgerType.OpeningLedger)
            {
                ledTypeSql = " AND (A.AccNo NOT IN (SELECT DISTINCT ParentAccNo FROM GLMast WHERE ParentAccNo IS NOT NULL) AND (B.SpecialAccType='SDR'))";
            }
            else //(criteria.LedgerType == LedgerType.ClosingLedger)
            {
                ledTypeSql = " AND (A.AccNo NOT IN (SELECT DISTINCT ParentAccNo FROM GLMast WHERE ParentAccNo IS NOT NULL) AND (B.SpecialAccType='SCR'))";
            }

            GL gl = GL.Create(myDBSetting);

            // Project and department conditions are built exactly as in GetYTDBalanceWhereSQL and
            // use the same parameter names, which works because each builder is handed its own
            // command.
            string dimSql = "";
            if (criteria.ShowProject)
            {
                Filter projFilter = ((InternalLedgerCriteria)criteria).ProjectFilter;
                if (projFilter.Type == FilterType.Range)
                {
                    if (projFilter.From == null || projFilter.From == DBNull.Value)
                    {
                        if (projFilter.To == null || projFilter.To == DBNull.Value)
                        {
                            dimSql += " AND (A.ProjNo IS NULL)\n";
                            goto OverProj;
                        }
                    }

                    if (projFilter.From != null && projFilter.From != DBNull.Value)
                    {
                        dimSql += " AND (A.ProjNo >= @FromProjNo)\n";
                        cmd.Parameters.AddWithValue("@FromProjNo", projFilter.From);
                    }
                    if (projFilter.To != null && projFilter.To != DBNull.Value)
                    {
                        dimSql += " AND (A.ProjNo <= @ToProjNo)\n";
                        cmd.Parameters.AddWithValue("@ToProjNo", projFilter.To);
                    }
                }
                else if (projFilter.Type == FilterType.List)
                {
                    StringBuilder sb = new StringBuilder();
                    bool incNullProj = false;

                    for (int i = 0; i < projFilter.Count; i++)
                    {
                        object projNo = projFilter[i];
                        if (projNo == null || projNo == DBNull.Value)
                        {
                            incNullProj = true;
                        }
                        else
                        {
                            ArrayList children = gl.GetAllSubProjects((string)projNo);

                            for (int j = 0; j < children.Count; j++)
                            {
                                sb.Append(children[j].ToString());
                                sb.Append("\n\r");
                            }
                        }
                    }
                    if (sb.Length > 0)
                    {
                        if (incNullProj)
                        {
                            dimSql += " AND (A.ProjNo IN (SELECT * FROM List2(@AProjNoList2)) OR A.ProjNo IS NULL)\n";
                        }
                        else
                        {
                            dimSql += " AND (A.ProjNo IN (SELECT * FROM List2(@AProjNoList2)))\n";
                        }

                        cmd.Parameters.AddWithValue("@AProjNoList2", sb.ToString(0, sb.Length - 1));
                    }
                    else if (incNullProj)
                    {
                        dimSql += " AND (A.ProjNo IS NULL)";
                    }
                }
            }
            OverProj:
            if (criteria.ShowDepartment)
            {
                // Department filtering mirrors the project block: a range with both ends empty,
                // one-sided bounds, or a List expanded with GetAllSubDepts.
                Filter deptFilter = ((InternalLedgerCriteria)criteria).DeptFilter;
                if (deptFilter.Type == FilterType.Range)
                {
                    if (deptFilter.From == null || deptFilter.From == DBNull.Value)
                    {
                        if (deptFilter.To == null || deptFilter.To == DBNull.Value)
                        {
                            dimSql += " AND (A.DeptNo IS NULL)\n";
                            goto OverDept;
                        }
                    }

                    if (deptFilter.From != null && deptFilter.From != DBNull.Value)
                    {
                        dimSql += " AND (A.DeptNo >= @FromDeptNo)\n";
                        cmd.Parameters.AddWithValue("@FromDeptNo", deptFilter.From);
                    }
                    if (deptFilter.To != null && deptFilter.To != DBNull.Value)
                    {
                        dimSql += " AND (A.DeptNo <= @ToDeptNo)\n";
                        cmd.Parameters.AddWithValue("@ToDeptNo", deptFilter.To);
                    }
                }
                else if (deptFilter.Type == FilterType.List)
                {
                    StringBuilder sb = new StringBuilder();
                    bool incNullDept = false;

                    for (int i = 0; i < deptFilter.Count; i++)
                    {
                        object deptNo = deptFilter[i];
                        if (deptNo == null || deptNo == DBNull.Value)
                        {
                            incNullDept = true;
                        }
                        else
                        {
                            ArrayList children = gl.GetAllSubDepts((string)deptNo);

                            for (int j = 0; j < children.Count; j++)
                            {
                                sb.Append(children[j].ToString());
                                sb.Append("\n\r");
                            }
                        }
                    }
                    if (sb.Length > 0)
                    {
                        if (incNullDept)
                        {
                            dimSql += " AND (A.DeptNo IN (SELECT * FROM List2(@ADeptNoList2)) OR A.DeptNo IS NULL)\n";
                        }
                        else
                        {
                            dimSql += " AND (A.DeptNo IN (SELECT * FROM List2(@ADeptNoList2)))\n";
                        }

                        cmd.Parameters.AddWithValue("@ADeptNoList2", sb.ToString(0, sb.Length - 1));
                    }
                    else if(incNullDept)
                    {
                        dimSql += " AND (A.DeptNo IS NULL)";
                    }
                }
            }
            OverDept:


            return transDateSql + accNoSql + globalAccNoSql + controlAccSql + ledTypeSql + dimSql;
        }

        /// <summary>
        /// Nets a debit and credit column pair into one side. For example, DR 300 and CR 100 become
        /// DR 200 with CR DBNull, DR 50 and CR 80 become DR DBNull with CR 30, and equal amounts
        /// clear both columns.
        /// </summary>
        private void Normalize(DataRow r, string drName, string crName)
        {
            // Convert here is CYDETOR.Data.Convert (see the using alias), not System.Convert.
            decimal drBalance = Convert.ToDecimal(r[drName]) - Convert.ToDecimal(r[crName]);
            if (drBalance > 0)
            {
                r[drName] = drBalance;
                r[crName] = DBNull.Value;
            }
            else if (drBalance < 0)
            {
                r[drName] = DBNull.Value;
                r[crName] = -drBalance;
            }
            else
            {
                r[drName] = DBNull.Value;
                r[crName] = DBNull.Value;
            }
        }

        /// <summary>
        /// Adds the opening or brought-forward row for every qualifying account, along with any
        /// profit and sub-account rows. It then turns the Balance and HomeBalance of each
        /// transaction row into running totals and removes rows left with no amounts.
        /// </summary>
        private void InquireBalanceBF(InternalLedgerCriteria criteria, bool forReportDesigner)
        {
            //retrieve the balance b/f
            SqlConnection conn = new SqlConnection(myDBSetting.ConnectionString);
            SqlCommand cmd = new SqlCommand();
            cmd.CommandTimeout = myGeneralSetting.SearchCommandTimeout;
            cmd.Connection = conn;

            String sql;
            // The account list for each ledger type applies the same rules as the transaction
            // WHERE builders, but on GLMast columns directly. It joins AccType to fetch IsBSType
            // for the balance choice below.
            if (criteria.LedgerType == LedgerType.AllTransactionLedger)
            {
                sql = "SELECT DISTINCT A.AccNo, A.Description, A.Desc2, A.SpecialAccType, A.CurrencyCode, B.IsBSType FROM GLMast A, AccType B WHERE A.AccType=B.AccType AND A.AccNo NOT IN (SELECT DISTINCT ParentAccNo FROM GLMast WHERE ParentAccNo IS NOT NULL)";
            }
            else if (criteria.LedgerType == LedgerType.StandardLedgerAndClosingLedger)
            {
                sql = "SELECT DISTINCT A.AccNo, A.Description, A.Desc2, A.SpecialAccType, A.CurrencyCode, B.IsBSType FROM GLMast A, AccType B WHERE A.AccType=B.AccType AND ((A.AccNo NOT IN (SELECT DISTINCT ParentAccNo FROM GLMast WHERE ParentAccNo IS NOT NULL) AND (A.SpecialAccType NOT IN ('SDR', 'SCR') OR (A.SpecialAccType IS NULL))) OR (A.SpecialAccType IN ('SDC', 'SCC')))";
            }
            else if (criteria.LedgerType == LedgerType.StandardLedger)
            {
                sql = "SELECT DISTINCT A.AccNo, A.Description, A.Desc2, A.SpecialAccType, A.CurrencyCode, B.IsBSType FROM GLMast A, AccType B WHERE A.AccType=B.AccType AND (A.AccNo NOT IN (SELECT DISTINCT ParentAccNo FROM GLMast WHERE ParentAccNo IS NOT NULL) AND (A.SpecialAccType NOT IN ('SDR', 'SCR', 'SDC', 'SCC') OR (A.SpecialAccType IS NULL)))";
            }
            else if (criteria.LedgerType == LedgerType.OpeningLedger)
            {
                sql = "SELECT DISTINCT A.AccNo, A.Description, A.Desc2, A.SpecialAccType, A.CurrencyCode, B.IsBSType FROM GLMast A, AccType B WHERE A.AccType=B.AccType AND A.AccNo NOT IN (SELECT DISTINCT ParentAccNo FROM GLMast WHERE ParentAccNo IS NOT NULL) AND (A.SpecialAccType='SDR')";
            }
            else //(criteria.LedgerType == LedgerType.ClosingLedger)
            {
                sql = "SELECT DISTINCT A.AccNo, A.Description, A.Desc2, A.SpecialAccType, A.CurrencyCode, B.IsBSType FROM GLMast A, AccType B WHERE A.AccType=B.AccType AND A.AccNo NOT IN (SELECT DISTINCT ParentAccNo FROM GLMast WHERE ParentAccNo IS NOT NULL) AND (A.SpecialAccType='SCR')";
            }

            //build where sql
            string accNoWhere = criteria.AccountFilter.BuildSQL(cmd);
            if (accNoWhere.Length > 0)
            {
                sql += " AND " + accNoWhere;
            }

            string globalAccNoWhere = SQLHelper.BuildFilterByAccNoSQL(cmd, myDBSetting, "A", false);
            if (globalAccNoWhere.Length > 0)
            {
                sql += " AND " + globalAccNoWhere;
            }
            // The adapter keeps a reference to cmd, so the control-account text and parameter
            // added after this line are still part of the query it runs.
            SqlDataAdapter adp = new SqlDataAdapter(cmd);

            //Control account
            if (criteria.ControlAccountFilter.Type != FilterType.All)
            {
                ArrayList ctrlAccs = GetAllSubAccountsOfControlAccountList(criteria);

                if (ctrlAccs.Count > 0)
                {
                    StringBuilder str = new StringBuilder();
                    for (int i = 0; i < ctrlAccs.Count; i++)
                    {
                        str.Append(ctrlAccs[i].ToString());
                        str.Append("\n\r");
                    }
                    sql += " AND (A.AccNo IN (SELECT * FROM List2(@ControlAccountList)))\n";
                    cmd.Parameters.AddWithValue("@ControlAccountList", str.ToString(0, str.Length - 1));
                }
            }

            // CommandText is set only now, after every fragment, including the control-account
            // clause, has been appended.
            cmd.CommandText = sql;
            DataTable accTable = null;

            try
            {
                conn.Open();
                // accTable is assigned only after conn.Open succeeds, so a failure in Open leaves
                // it null and the method stops at the check below.
                accTable = new DataTable();
                adp.Fill(accTable);
            }
            catch (SqlException ex)
            {
                DataError.HandleSqlException(ex);
            }
            finally
            {
                conn.Close();
                conn.Dispose();
            }

            if (accTable == null)
            {
                return;
            }

            FiscalYear fiscalYear = FiscalYear.GetOrCreate(myDBSetting);
            // The start of the fiscal year that contains FromDate. For example, with fiscal years
            // starting 1 January and FromDate 1 March, stockDate is 1 January of that year.
            DateTime stockDate = fiscalYear.GetStartDateOfThisFiscalYear(criteria.FromDate);
            GL gl = GL.Create(myDBSetting);
            AccountBalance accBalance = AccountBalance.Create(myDBSetting);
            DateTime fromDate = criteria.FromDate;
            // The day before the inquiry starts. For example, FromDate 1 March gives the last day
            // of February as the brought-forward date.
            DateTime bfDate = fromDate.AddDays(-1);

            // Project and department Dimension objects match the criteria filters. When a
            // dimension is not shown, or its filter is All, the parameterless constructor is used.
            Dimension projDim, deptDim;
            if (criteria.ShowProject)
            {
                if (criteria.ProjectFilter.Type == FilterType.All)
                {
                    projDim = new Dimension();
                }
                else if (criteria.ProjectFilter.Type == FilterType.Range)
                {
                    projDim = new Dimension(criteria.ProjectFilter.From, criteria.ProjectFilter.To);
                }
                else //FilterType.List
                {
                    // A List filter starts from an empty array and adds each entry in turn,
                    // including any null entries.
                    projDim = new Dimension(new object[0]);
                    for (int i = 0; i < criteria.ProjectFilter.Count; i++)
                    {
                        projDim.Add(criteria.ProjectFilter[i]);
                    }
                }
            }
            else
            {
                projDim = new Dimension();
            }

            if (criteria.ShowDepartment)
            {
                if (criteria.DeptFilter.Type == FilterType.All)
                {
                    deptDim = new Dimension();
                }
                else if (criteria.DeptFilter.Type == FilterType.Range)
                {
                    deptDim = new Dimension(criteria.DeptFilter.From, criteria.DeptFilter.To);
                }
                else
                {
                    deptDim = new Dimension(new object[0]);
                    for (int i = 0; i < criteria.DeptFilter.Count; i++)
                    {
                        deptDim.Add(criteria.DeptFilter[i]);
                    }
                }
            }
            else
            {
                deptDim = new Dimension();
            }

            foreach (DataRow r in accTable.Rows)
            {
                string accNo = r["AccNo"].ToString();
                string desc = r["Description"].ToString();
                string desc2 = r["Desc2"].ToString();
                string currencyCode = r["CurrencyCode"].ToString();

                String specialAccType = r["SpecialAccType"].ToString();

                // Only the SRE account code is treated as the profit-and-loss account; it decides
                // both the brought-forward formula and whether a profit row is added.
                bool isPLAccount = (specialAccType == "SRE");

                Money balanceBF;

                // The special account codes are checked before the fiscal-start test, so these
                // accounts never take the opening-balance branch. SOS uses the inquiry range when
                // drilling down, and otherwise only the stockDate itself.
                if (specialAccType == "SOS")
                {
                    if (myForTransactionDrillDown)
                    {
                        balanceBF = accBalance.GetBalance(accNo, projDim, deptDim, criteria.FromDate, criteria.ToDate);
                    }
                    else
                    {
                        balanceBF = accBalance.GetBalance(accNo, projDim, deptDim, stockDate, stockDate);
                    }
                }
                else if (specialAccType == "SCS")
                {
                    // SCS always takes the balance over the whole inquiry range, whatever the
                    // drill-down setting.
                    balanceBF = accBalance.GetBalance(accNo, projDim, deptDim, criteria.FromDate, criteria.ToDate);
                }
                else if (specialAccType == "SBS")
                {
                    // SBS uses the up-to-date balance at ToDate, except in drill-down mode when
                    // myBalType is not UpToDate, where the balance over the inquiry range is used.
                    if (myForTransactionDrillDown)
                    {
                        if (myBalType == AccountBalanceType.UpToDate)
                        {
                            balanceBF = accBalance.GetUpToDateBalance(accNo, projDim, deptDim, criteria.ToDate);
                        }
                        else
                        {
                            balanceBF = accBalance.GetBalance(accNo, projDim, deptDim, criteria.FromDate, criteria.ToDate);
                        }
                    }
                    else
                    {
                        balanceBF = accBalance.GetUpToDateBalance(accNo, projDim, deptDim, criteria.ToDate);
                    }
                }
                else if (criteria.FromDate == fiscalYear.FiscalYearStartDate)
                {
                    balanceBF = accBalance.GetOpeningBalance(accNo, projDim, deptDim);
                }
                else if (isPLAccount)
                {
                    // For the SRE account, profit from the fiscal year start up to the day before
                    // stockDate is taken off the up-to-date balance at bfDate.
                    balanceBF = accBalance.GetUpToDateBalance(accNo, projDim, deptDim, bfDate);
                    balanceBF -= accBalance.CalcProfit(projDim, deptDim, fiscalYear.FiscalYearStartDate, stockDate.AddDays(-1));
                }
                else if (Convert.TextToBoolean(r["IsBSType"]))
                {
                    balanceBF = accBalance.GetUpToDateBalance(accNo, projDim, deptDim, bfDate);
                }
                else
                {
                    balanceBF = accBalance.GetBalance(accNo, projDim, deptDim, stockDate, bfDate);
                }

                //add the profit to retained earning
                if (isPLAccount && criteria.AddProfitToRetainedEarning)
                {
                    Money profit = accBalance.CalcProfit(projDim, deptDim, stockDate, criteria.ToDate);
                    if (profit.Value != 0 || profit.LocalValue != 0)
                    {
                        DataRow rr = myResultTable.NewRow();
                        rr.BeginEdit();

                        rr["AccNo"] = accNo;
                        rr["AccDescription"] = desc;
                        rr["AccDesc2"] = desc2;
                        rr["TransDate"] = criteria.ToDate;

                        if (myResultTable.Columns.Contains("Description"))
                        {
                            rr["Description"] = Localizer.GetString(Ledger2StringId.ProfitAndLossBetween, myGeneralSetting.FormatDate(stockDate), myGeneralSetting.FormatDate(criteria.ToDate));
                        }

                        rr["RefNo1"] = Localizer.GetString(Ledger2StringId.ProfitAndLoss);
                        rr["CurrencyCode"] = currencyCode;

                        // Profit is shown as a credit and a loss as a debit. For example, profit
                        // 500 gives CR 500, OrgCR 500 and Balance -500. A Value of 0 with a
                        // nonzero LocalValue still writes CR 0.
                        if (profit.Value >= 0)
                        {
                            rr["CR"] = profit.Value;
                            rr["OrgCR"] = profit.Value;
                        }
                        else if (profit.Value < 0)
                        {
                            rr["DR"] = -profit.Value;
                            rr["OrgDR"] = -profit.Value;
                        }

                        // Home amounts use strict comparisons, so a zero LocalValue leaves both
                        // HomeDR and HomeCR unset.
                        if (profit.LocalValue > 0)
                        {
                            rr["HomeCR"] = profit.LocalValue;
                        }
                        else if (profit.LocalValue < 0)
                        {
                            rr["HomeDR"] = -profit.LocalValue;
                        }

                        rr["Balance"] = -profit.Value;
                        rr["HomeBalance"] = -profit.LocalValue;

                        rr.EndEdit();
                        myResultTable.Rows.Add(rr);
                    }
                }

                //add the balance from sub account
                if (!forReportDesigner)
                {
                    ArrayList accList = gl.GetAllSubAccounts(accNo);
                    if (accList.Count > 1)
                    {
                        DataTable subAccTable = GetSubAccountsLedger(criteria, accList, desc, desc2);
                        foreach (DataRow r1 in subAccTable.Rows)
                        {
                            // Imported rows already carry the parent AccNo from
                            // GetSubAccountsLedger, so the Select below picks them up for this
                            // account's running balance.
                            myResultTable.ImportRow(r1);
                        }
                    }
                }

                // Runs after the profit and sub-account rows are added so they are included.
                // StringHelper.ToSingleQuoteString is applied before accNo goes into the filter
                // expression, and the rows come back ordered by TransDate, then RefNo1.
                DataRow[] transRows = myResultTable.Select(String.Format("AccNo = '{0}'", StringHelper.ToSingleQuoteString(accNo)), "TransDate, RefNo1");
                //筛选0Balance的account
                if (criteria.ShowZeroBalance || balanceBF.LocalValue != 0 || transRows.Length > 0)
                {
                    DataRow row = myResultTable.NewRow();
                    row["AccNo"] = accNo;
                    row["AccDescription"] = desc;
                    row["AccDesc2"] = desc2;
                    // DateTime.MinValue places this leading balance row ahead of every dated row
                    // when sorted by TransDate.
                    row["TransDate"] = DateTime.MinValue;

                    // Accounts with the SBS, SCS or SOS codes get the plain balance label; all
                    // others get the brought-forward label.
                    if (specialAccType == "SBS" || specialAccType == "SCS" || specialAccType == "SOS")
                    {
                        row["RefNo1"] = Localizer.GetString(Ledger2StringId.Balance);
                    }
                    else
                    {
                        row["RefNo1"] = Localizer.GetString(Ledger2StringId.BalanceBF);
                    }
                    row["CurrencyCode"] = currencyCode;
                    row["Balance"] = balanceBF.Value;
                    row["HomeBalance"] = balanceBF.LocalValue;
                    // Added after transRows was taken, so the running total loop below does not
                    // include this row.
                    myResultTable.Rows.Add(row);

                    //setup running balances
                    decimal balance = balanceBF.Value;
                    decimal localBalance = balanceBF.LocalValue;
                    foreach (DataRow r1 in transRows)
                    {
                        balance += Convert.ToDecimal(r1["Balance"]);
                        localBalance += Convert.ToDecimal(r1["HomeBalance"]);
                        r1.BeginEdit();
                        r1["Balance"] = balance;
                        r1["HomeBalance"] = localBalance;
                        // All three debit and credit pairs are netted to one side after the totals
                        // are written, so they do not change the running balances.
                        Normalize(r1, "OrgDR", "OrgCR");
                        Normalize(r1, "DR", "CR");
                        Normalize(r1, "HomeDR", "HomeCR");

                        r1.EndEdit();

                        // A row whose six amount columns are all empty after netting is removed,
                        // yet its Balance has already been added to the running total. Deleting is
                        // possible inside this loop because transRows is an array, not the live
                        // Rows collection.
                        if (r1.IsNull("OrgDR") && r1.IsNull("OrgCR")
                            && r1.IsNull("DR") && r1.IsNull("CR")
                            && r1.IsNull("HomeDR") && r1.IsNull("HomeCR"))
                        {
                            r1.Delete();
                        }
                    }
                    // After the loop, the closing home-currency balance for the account is stored
                    // on its leading balance row.
                    row["HomeBalance2"] = localBalance;
                }
            }
            // Commits every added and edited row and completes the row deletions made in the loop
            // above.
            myResultTable.AcceptChanges();
        }


        /// <summary>
        /// Loads transactions for every sub-account in accList except index 0, using the main
        /// SELECT, GROUP BY and ORDER BY. It then moves each row's account fields into the SubAcc
        /// columns and relabels the row with the parent's number, description and second
        /// description.
        /// </summary>
        protected DataTable GetSubAccountsLedger(InternalLedgerCriteria criteria, ArrayList accList, string desc, string desc2)
        {
            DataTable subAccTable = new DataTable();
            SqlConnection conn = new SqlConnection(myDBSetting.ConnectionString);
            SqlCommand cmd = new SqlCommand();
            cmd.CommandTimeout = myGeneralSetting.SearchCommandTimeout;
            cmd.Connection = conn;
            // Only the WHERE part differs from the main query, so the column layout matches
            // myResultTable and ImportRow can copy rows across.
            string sql = GetSelectSQL(criteria) + "\n" + GetSubAccountsWhereSQL(cmd, criteria, accList) + "\n" + GetGroupBySQL(criteria) + "\n" + GetOrderBySQL();
            cmd.CommandText = sql;
            SqlDataAdapter adp = new SqlDataAdapter(cmd);
            try
            {
                conn.Open();
                adp.Fill(subAccTable);
                subAccTable.DefaultView.Sort = "AccNo, TransDate, RefNo1";
            }
            catch (SqlException ex)
            {
                DataError.HandleSqlException(ex);
            }
            finally
            {
                conn.Close();
                conn.Dispose();
            }
            // Added after the fill, because the SELECT does not return the SubAcc columns that the
            // loop below writes.
            AddSubAccountColumns(subAccTable);
            // accList[0] is taken as the parent account; every row in this table is relabelled
            // with it.
            string accNo = accList[0].ToString();

            foreach (DataRow r in subAccTable.Rows)
            {
                r.BeginEdit();
                r["SubAccNo"] = r["AccNo"];
                r["SubAccDescription"] = r["AccDescription"];
                r["SubAccDesc2"] = r["AccDesc2"];

                r["AccNo"] = accNo;
                r["AccDescription"] = desc;
                r["AccDesc2"] = desc2;

                r.EndEdit();
            }
            return subAccTable;
        }

        /// <summary>
        /// Limits rows to the inquiry dates, inclusive, and to the accounts in accList from index 1
        /// onward, plus the project and department conditions. The ledger-type, global account and
        /// control-account filters are not applied here.
        /// </summary>
        private string GetSubAccountsWhereSQL(SqlCommand cmd, InternalLedgerCriteria criteria, ArrayList accList)
        {
            String p1 = "WHERE A.TransDate>=@FromDate AND A.TransDate<=@ToDate";
            cmd.Parameters.AddWithValue("@FromDate", criteria.FromDate);
            cmd.Parameters.AddWithValue("@ToDate", criteria.ToDate);

            StringBuilder sb = new StringBuilder();
            // Starts at index 1, so the parent account at index 0 is left out of this query.
            for (int i = 1; i < accList.Count; i++)
            {
                string childAccNo = accList[i].ToString();
                sb.Append(childAccNo);
                sb.Append("\n\r");
            }

            string p2 = " AND (A.AccNo IN (SELECT * FROM List2(@AccNoList)))";
            // Requires accList to hold at least two entries, otherwise the builder is empty and
            // ToString(0, -1) throws. The only caller checks Count > 1 before calling.
            cmd.Parameters.AddWithValue("@AccNoList", sb.ToString(0, sb.Length - 1));

            GL gl = GL.Create(myDBSetting);

            // p5 gathers the project and department conditions under the same rules and parameter
            // names as the other WHERE builders, on this method's own command.
            string p5 = "";
            if (criteria.ShowProject)
            {
                Filter projFilter = ((InternalLedgerCriteria)criteria).ProjectFilter;
                if (projFilter.Type == FilterType.Range)
                {
                    if (projFilter.From == null || projFilter.From == DBNull.Value)
                    {
                        if (projFilter.To == null || projFilter.To == DBNull.Value)
                        {
                            p5 += " AND (A.ProjNo IS NULL)\n";
                            goto OverProj;
                        }
                    }

                    if (projFilter.From != null && projFilter.From != DBNull.Value)
                    {
                        p5 += " AND (A.ProjNo >= @FromProjNo)\n";
                        cmd.Parameters.AddWithValue("@FromProjNo", projFilter.From);
                    }
                    if (projFilter.To != null && projFilter.To != DBNull.Value)
                    {
                        p5 += " AND (A.ProjNo <= @ToProjNo)\n";
                        cmd.Parameters.AddWithValue("@ToProjNo", projFilter.To);
                    }
                }
                else if (projFilter.Type == FilterType.List)
                {
                    StringBuilder str = new StringBuilder();
                    bool incNullProj = false;

                    for (int i = 0; i < projFilter.Count; i++)
                    {
                        object projNo = projFilter[i];
                        if (projNo == null || projNo == DBNull.Value)
                        {
                            incNullProj = true;
                        }
                        else
                        {
                            ArrayList children = gl.GetAllSubProjects((string)projNo);

                            for (int j = 0; j < children.Count; j++)
                            {
                                str.Append(children[j].ToString());
                                str.Append("\n\r");
                            }
                        }
                    }
                    if (str.Length > 0)
                    {
                        if (incNullProj)
                        {
                            p5 += " AND (A.ProjNo IN (SELECT * FROM List2(@AProjNoList2)) OR A.ProjNo IS NULL)\n";
                        }
                        else
                        {
                            p5 += " AND (A.ProjNo IN (SELECT * FROM List2(@AProjNoList2)))\n";
                        }

                        cmd.Parameters.AddWithValue("@AProjNoList2", str.ToString(0, str.Length - 1));
                    }
                    else if (incNullProj)
                    {
                        p5 += " AND (A.ProjNo IS NULL)";
                    }
                }
            }
            // Both the goto and the normal flow arrive here before the department conditions.
            OverProj:
            if (criteria.ShowDepartment)
            {
                Filter deptFilter = ((InternalLedgerCriteria)criteria).DeptFilter;
                if (deptFilter.Type == FilterType.Range)
                {
                    if (deptFilter.From == null || deptFilter.From == DBNull.Value)
                    {
                        if (deptFilter.To == null || deptFilter.To == DBNull.Value)
                        {
                            p5 += " AND (A.DeptNo IS NULL)\n";
                            goto OverDept;
                        }
                    }

                    if (deptFilter.From != null && deptFilter.From != DBNull.Value)
                    {
                        p5 += " AND (A.DeptNo >= @FromDeptNo)\n";
                        cmd.Parameters.AddWithValue("@FromDeptNo", deptFilter.From);
                    }
                    if (deptFilter.To != null && deptFilter.To != DBNull.Value)
                    {
                        p5 += " AND (A.DeptNo <= @ToDeptNo)\n";
                        cmd.Parameters.AddWithValue("@ToDeptNo", deptFilter.To);
                    }
                }
                else if (deptFilter.Type == FilterType.List)
                {
                    StringBuilder str = new StringBuilder();
                    bool incNullDept = false;

                    for (int i = 0; i < deptFilter.Count; i++)
                    {
                        object deptNo = deptFilter[i];
                        if (deptNo == null || deptNo == DBNull.Value)
                        {
                            incNullDept = true;
                        }
                        else
                        {
                            ArrayList children = gl.GetAllSubDepts((string)deptNo);

                            for (int j = 0; j < children.Count; j++)
                            {
                                str.Append(children[j].ToString());
                                str.Append("\n\r");
                            }
                        }
                    }
                    if (str.Length > 0)
                    {
                        if (incNullDept)
                        {
                            p5 += " AND (A.DeptNo IN (SELECT * FROM List2(@ADeptNoList2)) OR A.DeptNo IS NULL)\n";
                        }
                        else
                        {
                            p5 += " AND (A.DeptNo IN (SELECT * FROM List2(@ADeptNoList2)))\n";
                        }

                        cmd.Parameters.AddWithValue("@ADeptNoList2", str.ToString(0, str.Length - 1));
                    }
                    else if (incNullDept)
                    {
                        p5 += " AND (A.DeptNo IS NULL)";
                    }
                }
            }
            // The date part carries the WHERE keyword, so the child-account list and dimension
            // parts must each begin with AND.
            OverDept:

            return p1 + p2 + p5;
        }
    }
}
