/*
 * Loads sales-agent contribution figures from SQL Server into the shared dataset
 * myDsSalesAgentContribution. The figures are sales and gross profit per document, expense and
 * commission postings, per-document breakdowns of those postings, and a GL account lookup. Each
 * query method opens its own connection and builds SQL text from a date range, the agent filters,
 * a cancelled-state clause and, for postings, an account-list clause, then fills a named table.
 * The helpers add parameters to whichever command they are handed, so every command gets its own
 * helper calls before it runs. Expense and commission queries are mirror images, split by whether
 * a detail account is in myCommisionList.
 */
using System.Data.SqlClient;
using System.Data;

using CYDETOR.Data;

namespace CYDETOR.TelroNex.Invoicing.Sales.SalesAgentContribution
{
    public class SalesAgentContributionSQL : SalesAgentContribution
    {
        /// <summary>
        /// Internal, so only code inside this assembly can create an instance.
        /// </summary>
        internal SalesAgentContributionSQL()
        {
        }


        /// <summary>
        /// Returns a select-list fragment with a leading comma, meant to be appended after other
        /// columns. Cost is normal cost plus free-of-charge cost, each treated as 0 when NULL.
        /// Example: LocalSubtotal 200, LocalTotalCost 120, LocalFOCTotalCost 30 gives
        /// LocalTotalCost 150, LocalProfit 50 and LocalMargin 50 / 200 * 100 = 25.
        /// </summary>
        private string GetLocalCurrencyString()
        {
            string myStr = string.Empty;

            #region Local Currency holder

            // The CASE returns 0 for a NULL or zero subtotal so the margin never divides by zero.
            myStr = ",B.LocalSubtotal,(COALESCE(B.LocalTotalCost, 0)+ COALESCE(B.LocalFOCTotalCost, 0)) as LocalTotalCost " +
                ", (B.LocalSubtotal - (COALESCE(B.LocalTotalCost, 0)+ COALESCE(B.LocalFOCTotalCost, 0))) As LocalProfit" +
                ", CASE When(B.LocalSubtotal IS NULL) or (B.LocalSubtotal =0) THEN 0 ELSE (B.LocalSubtotal - (COALESCE(B.LocalTotalCost, 0)+ COALESCE(B.LocalFOCTotalCost, 0))) / B.LocalSubtotal *100 END AS LocalMargin ";


            #endregion

            return myStr;
        }


        

        private string GetDate(SqlCommand myCmd1)
        {
            string sSQL = string.Empty;

            if (myFromDate != null)
            {
                sSQL += "A.DocDate >= @FromDate";

                myCmd1.Parameters.AddWithValue("@FromDate", myFromDate);
            }

            if (myEndDate != null)
            {

                // The AND is only needed when a from-date clause is already in place.
                if (sSQL.Length > 0)
                    sSQL += " AND ";

                sSQL += " A.DocDate <= @EndDate ";

                myCmd1.Parameters.AddWithValue("@EndDate", myEndDate);
            }

            return sSQL;
        }

        /// <summary>
        /// Same logic as GetDate, but it puts the parameters on myCmd2. Each command executes with
        /// only its own parameter collection, so every command that runs date-filtered text needs
        /// its own call.
        /// </summary>
        private string GetDate2(SqlCommand myCmd2)
        {
            string sSQL = string.Empty;

            if (myFromDate != null)
            {
                sSQL += "A.DocDate >= @FromDate";

                myCmd2.Parameters.AddWithValue("@FromDate", myFromDate);
            }

            if (myEndDate != null)
            {

                if (sSQL.Length > 0)
                    sSQL += " AND ";

                sSQL += " A.DocDate <= @EndDate ";

                myCmd2.Parameters.AddWithValue("@EndDate", myEndDate);
            }

            return sSQL;
        }


        /// <summary>
        /// Same logic as GetDate, with the parameters put on myCmd3.
        /// </summary>
        private string GetDate3(SqlCommand myCmd3)
        {
            string sSQL = string.Empty;

            if (myFromDate != null)
            {
                sSQL += "A.DocDate >= @FromDate";

                myCmd3.Parameters.AddWithValue("@FromDate", myFromDate);
            }

            if (myEndDate != null)
            {

                if (sSQL.Length > 0)
                    sSQL += " AND ";

                sSQL += " A.DocDate <= @EndDate ";

                myCmd3.Parameters.AddWithValue("@EndDate", myEndDate);
            }

            return sSQL;
        }

        /// <summary>
        /// Adds a NOT IN filter on the detail account so expense queries exclude the accounts
        /// listed in myCommisionList. When the list is empty it returns "" and no account is
        /// excluded. Its text starts with AND, so it must follow an existing condition.
        /// </summary>
        private string ExpensesList()
        {
            string dSQL = "";
            if (myCommisionList.Length != 0)
                dSQL += "AND B.AccNo NOT IN (" + myCommisionList.ToString() + " ) ";
            return dSQL;
        }

        /// <summary>
        /// The complement of ExpensesList: commission queries keep only the listed accounts. With
        /// an empty list it returns "", so commission queries then apply no account filter at all.
        /// </summary>
        private string CommissionsList()
        {
            string dSQL = "";
            if (myCommisionList.Length != 0)
                dSQL += "AND B.AccNo IN (" + myCommisionList.ToString() + " ) ";
            return dSQL;
        }

        /// <summary>
        /// Maps the cancelled-document option to a condition on the unqualified Cancelled column.
        /// UnCancelled gives 'F', Cancelled gives 'T', and All or any other value adds nothing. The
        /// text starts with AND, so callers place it after other conditions.
        /// </summary>
        private string WhereMasterSql()
        {
            string strCancel = "";


            if (this.myIsPrintCancelled == CYDETOR.TelroNex.SearchFilter.CancelledDocumentOption.UnCancelled)
            {
                strCancel = " AND Cancelled = 'F' ";
            }
            else if (this.myIsPrintCancelled == CYDETOR.TelroNex.SearchFilter.CancelledDocumentOption.Cancelled)
            {
                strCancel = " AND Cancelled = 'T' ";
            }
            else if (this.myIsPrintCancelled == CYDETOR.TelroNex.SearchFilter.CancelledDocumentOption.All)
            {
                strCancel = "";
            }

            return strCancel;
        }

        /// <summary>
        /// Return-style variant of GetLocalCurrencyString. Subtotal and cost are negated, and cost
        /// is rebuilt from the detail line, not read from stored totals. Example with CurrencyRate
        /// 1: LocalSubtotal 100, UnitCost 20 × Qty 3 plus FOCUnitCost 5 × FOCQty 2 gives cost 70.
        /// That yields LocalSubtotal -100, LocalTotalCost -70, LocalProfit -100 - (-70) = -30, and
        /// LocalMargin -30 / -100 * 100 = 30.
        /// </summary>
        private string GetLocalCurrencyString1()
        {
            string myStr = string.Empty;

            #region Local Currency holder

            // FOC cost and quantity are coalesced to 0. Qty is not, so a NULL Qty makes the whole
            // cost expression NULL.
            myStr = ",-B.LocalSubtotal as LocalSubtotal, -((COALESCE(B.UnitCost, 0) * B.Qty + COALESCE(B.FOCUnitCost, 0) * " +
                "COALESCE(B.FOCQty, 0))* A.CurrencyRate) as LocalTotalCost, " +
                "(-B.LocalSubtotal - (-(COALESCE(B.UnitCost, 0) * B.Qty + COALESCE(B.FOCUnitCost, 0) * " +
                "COALESCE(B.FOCQty, 0))) * A.CurrencyRate) As LocalProfit, " +
                "CASE When(B.LocalSubtotal IS NULL) or (B.LocalSubtotal =0) THEN 0 ELSE " +
                "((-B.LocalSubtotal - (-(COALESCE(B.UnitCost, 0) * B.Qty + COALESCE(B.FOCUnitCost, 0) * COALESCE(B.FOCQty, 0)))* A.CurrencyRate) / -B.LocalSubtotal) *100 END AS LocalMargin ";


            #endregion

            return myStr;
        }

        /// <summary>
        /// Joins two filters with AND. The first is the user's sales-agent search filter; the
        /// second is the agent restriction from the current user's authentication. Either side can
        /// be empty: both set gives "X AND Y", one set gives that one alone, neither gives "". Both
        /// builders add their parameters to cmd, so the returned text is only valid on that same
        /// command. The result never starts with AND; callers add the leading " AND " themselves.
        /// </summary>
        private string GetWhereSql(SqlCommand cmd, string salesAgentColumnName)
        {
            CYDETOR.TelroNex.SearchFilter.SearchCriteria searchCriteria = new CYDETOR.TelroNex.SearchFilter.SearchCriteria();
            // A fresh SearchCriteria holding only the sales-agent filter, so no other criteria
            // leak into this clause.
            searchCriteria.AddFilter(this.mySalesAgentFilter);
            string _strSearchFilter = searchCriteria.BuildSQL(cmd);
            // The agent column name is passed in because the invoice query filters the header
            // (A.SalesAgent), while the posting queries filter the detail line (B.SalesAgent).
            string _agentFilter = CYDETOR.TelroNex.Authentication.UserAuthentication.GetOrCreate(myDBSetting).FilterAgent.BuildSalesAgentSQL(cmd, salesAgentColumnName);
            if (_strSearchFilter.Length > 0)
            {
                if (_agentFilter.Length > 0)
                    _strSearchFilter = _strSearchFilter + " AND " + _agentFilter;

                return _strSearchFilter;
            }
            else
            {
                if (_agentFilter.Length > 0)
                    return _agentFilter;
                else
                    return "";
            }
        }



        /// <summary>
        /// Fills the contribution table with one row per sales document from four sources, combined
        /// with UNION ALL. Invoices, cash sales and debit notes report header net total and header
        /// cost. Credit notes are negated and cost their own detail lines. Rows without a sales
        /// agent are excluded. The same date and filter text is spliced into every branch, so its
        /// parameters are added once to the single command and shared by all four branches.
        /// </summary>
        protected override void QuerySalesAgentContribution()
        {
            SqlConnection myConn = new SqlConnection(myDBSetting.ConnectionString);
            SqlCommand myCmd = new SqlCommand();

            // Called before the SQL is assembled, because it adds the filter parameters to myCmd
            // as a side effect.
            string _strWhere = this.GetWhereSql(myCmd, "A.SalesAgent");
            myCmd.Connection = myConn;
            if (_strWhere.Length != 0)
                _strWhere = " AND " + _strWhere;

            // Date conditions come first; the agent filters are appended behind an " AND ". The
            // WHERE keyword is added only when something was produced.
            string dSQL = GetDate(myCmd) + _strWhere;
            if (dSQL.Length > 0) dSQL = "WHERE " + dSQL;

            // In the IV, CS and DN branches, the inner join to the detail table G plus GROUP BY on
            // header columns collapses the line rows back to one row per document, so header
            // totals are not repeated. The CN branch turns a credit note of 500 with summed detail
            // cost 300 at rate 1 into Sales -500, Cost -300, GrossProfit -500 - (-300) = -200 and
            // GrossProfitMargin -200 / -500 * 100 = 40. Every branch returns margin 0 for a NULL
            // or zero total.
            string sql = "SELECT A.DocKey, A.SalesAgent, C.Description as SalesAgentDescription, A.CurrencyRate, DocType = 'IV', " +
                "A.Cancelled, A.LocalAnalysisNetTotal as Sales, COALESCE(A.LocalTotalCost, 0) AS Cost, " +
                "(A.LocalAnalysisNetTotal - COALESCE(A.LocalTotalCost, 0)) AS GrossProfit, " +
                "CASE When(A.LocalAnalysisNetTotal IS NULL) or (A.LocalAnalysisNetTotal=0) THEN 0 " +
                "ELSE (( A.LocalAnalysisNetTotal - COALESCE(A.LocalTotalCost, 0)) / A.LocalAnalysisNetTotal)*100 END AS GrossProfitMargin " +
                "FROM IV A INNER JOIN Currency B on A.CurrencyCode = B.Currencycode left outer join SalesAgent C ON A.SalesAgent = C.SalesAgent " +
                "LEFT OUTER JOIN Debtor on A.DebtorCode = Debtor.AccNo " +
                "LEFT OUTER JOIN Area E ON Debtor.AreaCode = E.AreaCode " +
                "LEFT OUTER JOIN DebtorType F ON Debtor.DebtorType = F.DebtorType " +
                "INNER JOIN IVDTL G ON A.Dockey = G.Dockey " +
                dSQL + "AND A.SalesAgent IS NOT NULL " + WhereMasterSql() +
                " GROUP BY A.DocKey, A.SalesAgent, C.Description, A.CurrencyRate, A.Cancelled, A.AnalysisNetTotal, A.LocalAnalysisNetTotal, " +
                "A.LocalTotalCost " +

                //CS

                "UNION ALL SELECT A.DocKey, A.SalesAgent, C.Description as SalesAgentDescription, A.CurrencyRate, DocType = 'CS', " +
                "A.Cancelled, A.LocalAnalysisNetTotal as Sales, COALESCE(A.LocalTotalCost, 0) AS Cost, " +
                "(A.LocalAnalysisNetTotal - COALESCE(A.LocalTotalCost, 0)) AS GrossProfit, " +
                "CASE When(A.LocalAnalysisNetTotal IS NULL) or (A.LocalAnalysisNetTotal=0) THEN 0 " +
                "ELSE (( A.LocalAnalysisNetTotal - COALESCE(A.LocalTotalCost, 0)) / A.LocalAnalysisNetTotal)*100 END AS GrossProfitMargin " +
                "FROM CS A INNER JOIN Currency B on A.CurrencyCode = B.Currencycode left outer join SalesAgent C ON A.SalesAgent = C.SalesAgent " +
                "LEFT OUTER JOIN Debtor on A.DebtorCode = Debtor.AccNo " +
                "LEFT OUTER JOIN Area E ON Debtor.AreaCode = E.AreaCode " +
                "LEFT OUTER JOIN DebtorType F ON Debtor.DebtorType = F.DebtorType " +
                "INNER JOIN CSDTL G ON A.Dockey = G.Dockey " +
                dSQL + "AND A.SalesAgent IS NOT NULL " + WhereMasterSql() +
                " GROUP BY A.DocKey, A.SalesAgent, C.Description, A.CurrencyRate, A.Cancelled, A.AnalysisNetTotal, A.LocalAnalysisNetTotal, " +
                "A.LocalTotalCost " +

                //DN

                "UNION ALL SELECT A.DocKey, A.SalesAgent, C.Description as SalesAgentDescription, A.CurrencyRate, DocType = 'DN', " +
                "A.Cancelled, A.LocalAnalysisNetTotal as Sales, COALESCE(A.LocalTotalCost, 0) AS Cost, " +
                "(A.LocalAnalysisNetTotal - COALESCE(A.LocalTotalCost, 0)) AS GrossProfit, " +
                "CASE When(A.LocalAnalysisNetTotal IS NULL) or (A.LocalAnalysisNetTotal=0) THEN 0 " +
                "ELSE (( A.LocalAnalysisNetTotal - COALESCE(A.LocalTotalCost, 0)) / A.LocalAnalysisNetTotal)*100 END AS GrossProfitMargin " +
                "FROM DN A INNER JOIN Currency B on A.CurrencyCode = B.Currencycode left outer join SalesAgent C ON A.SalesAgent = C.SalesAgent " +
                "LEFT OUTER JOIN Debtor on A.DebtorCode = Debtor.AccNo " +
                "LEFT OUTER JOIN Area E ON Debtor.AreaCode = E.AreaCode " +
                "LEFT OUTER JOIN DebtorType F ON Debtor.DebtorType = F.DebtorType " +
                "INNER JOIN DNDTL G ON A.Dockey = G.Dockey " +
                dSQL + "AND A.SalesAgent IS NOT NULL " + WhereMasterSql() +
                " GROUP BY A.DocKey, A.SalesAgent, C.Description, A.CurrencyRate,  A.Cancelled, A.AnalysisNetTotal, A.LocalAnalysisNetTotal, " +
                "A.LocalTotalCost " +
                //CN

                "UNION ALL SELECT DISTINCT A.DocKey, A.SalesAgent, C.Description as SalesAgentDescription, A.CurrencyRate, DocType = 'CN', " +
                "A.Cancelled, -A.LocalAnalysisNetTotal as Sales, -SUM((COALESCE(G.UnitCost, 0) * G.Qty + COALESCE(G.FOCUnitCost, 0) * " +
                "COALESCE(G.FOCQty, 0))* A.CurrencyRate) as Cost, -A.LocalAnalysisNetTotal - " +
                "(-SUM((COALESCE(G.UnitCost, 0) * G.Qty + COALESCE(G.FOCUnitCost, 0) * COALESCE(G.FOCQty, 0)))* A.CurrencyRate) AS GrossProfit, " +
                "CASE When(A.LocalAnalysisNetTotal IS NULL) or (A.LocalAnalysisNetTotal =0) THEN 0 ELSE " +
                "((-A.LocalAnalysisNetTotal - (-SUM((COALESCE(G.UnitCost, 0) * G.Qty + COALESCE(G.FOCUnitCost, 0) * COALESCE(G.FOCQty, 0)))* A.CurrencyRate)) / -A.LocalAnalysisNetTotal) " +
                "*100 END AS GrossProfitMargin " +
                "FROM CN A INNER JOIN Currency B ON A.CurrencyCode = B.Currencycode " +
                "LEFT OUTER JOIN SalesAgent C ON A.SalesAgent = C.SalesAgent " +
                "left outer join Debtor on A.DebtorCode = Debtor.AccNo " +
                "LEFT OUTER JOIN Area E ON Debtor.AreaCode = E.AreaCode " +
                "LEFT OUTER JOIN DebtorType F ON Debtor.DebtorType = F.DebtorType " +
                "INNER JOIN CNDTL G ON A.Dockey = G.Dockey " +
                dSQL + "AND A.SalesAgent IS NOT NULL " + WhereMasterSql() +
                " GROUP BY A.DocKey, A.SalesAgent, C.Description, A.CurrencyRate, A.Cancelled, A.AnalysisNetTotal, A.LocalAnalysisNetTotal ";

            

            try
            {
                myConn.Open();
                myCmd.CommandText = sql;
                myCmd.Connection = myConn;
                SqlDataAdapter myda = new SqlDataAdapter(myCmd);
                // Fill creates the table on first use and appends rows when the table already
                // exists in the dataset.
                myda.Fill(myDsSalesAgentContribution, SALESAGENTCONTRIBUTIONTABLENAME);
            }
            catch (SqlException ex)
            {
                // The exception goes through the shared handler and is then thrown back to the
                // caller, so no partial result is reported as success.
                DataError.HandleSqlException(ex);
                throw ex;
            }
            finally
            {
                // Runs on success and on failure, so the connection opened above is released
                // either way.
                myConn.Close();
                myConn.Dispose();
            }
        }

        /// <summary>
        /// Fills the expenses table from two commands on one connection. The first covers cash-book
        /// receipts ('OR') and payments ('PV') on detail lines that carry a sales agent. The second
        /// covers journal entries. Both exclude the commission accounts.
        /// </summary>
        protected override void QueryExpenses()
        {
            SqlConnection myConn = new SqlConnection(myDBSetting.ConnectionString);
            SqlCommand myCmd = new SqlCommand();
            SqlCommand myCmd1 = new SqlCommand();

            // Each command gets its own GetWhereSql call because the filter parameters are
            // attached to the command passed in.
            string _strWhere = this.GetWhereSql(myCmd, "B.SalesAgent");
            myCmd.Connection = myConn;
            if (_strWhere.Length != 0)
                _strWhere = " AND " + _strWhere;

            string _strWhere1 = this.GetWhereSql(myCmd1, "B.SalesAgent");
            myCmd1.Connection = myConn;
            if (_strWhere1.Length != 0)
                _strWhere1 = " AND " + _strWhere1;

            string dSQL = GetDate(myCmd) + _strWhere;

            if (dSQL.Length > 0) dSQL = "WHERE " + dSQL;


            // sql1 below is built from the dSQL text. GetDate2 gives myCmd1 the same @FromDate and
            // @EndDate names, which is what lets those placeholders resolve when sql1 runs on
            // myCmd1.
            string dSQL1 = GetDate2(myCmd1) + _strWhere1;

            if (dSQL1.Length > 0) dSQL1 = "WHERE " + dSQL1;


            // Header A and detail B are listed with a comma, and A.DocKey = B.DocKey in the WHERE
            // does the join. Amount × CurrencyRate turns each line into local currency. B.Amount
            // is in the GROUP BY, so two lines with the same description but different amounts
            // stay separate rows. For example, lines of 40 and 60 at rate 2 come out as 80 and
            // 120, not one row of 200.
            string sql = "SELECT B.SalesAgent, C.Description AS SalesAgentDescription, B.Description, A.DocType, " +
                "A.DocNo, A.DocDate, SUM(B.Amount * A.CurrencyRate) AS Expenses, A.Cancelled " +
                "FROM CB A, CBDtl B LEFT OUTER JOIN SalesAgent C ON B.SalesAgent = C.SalesAgent " +
                dSQL + "AND A.DocKey = B.DocKey AND B.SalesAgent IS NOT NULL " + WhereMasterSql() + ExpensesList() + "AND A.DocType = 'OR'" +
                " GROUP BY B.SalesAgent, C.Description, B.Description, A.DocNo, A.DocDate, B.Amount, A.CurrencyRate, A.Cancelled, A.DocType" +

                " UNION ALL SELECT B.SalesAgent, C.Description AS SalesAgentDescription, B.Description, A.DocType, A.DocNo, A.DocDate, " +
                "SUM(B.Amount * A.CurrencyRate) AS Expenses, A.Cancelled " +
                "FROM CB A, CBDTL B LEFT OUTER JOIN SalesAgent C ON B.SalesAgent = C.SalesAgent " +
                dSQL + "AND A.DocKey = B.DocKey AND B.SalesAgent IS NOT NULL " + WhereMasterSql() + ExpensesList() + "AND A.DocType = 'PV'" +
                " GROUP BY B.SalesAgent, C.Description, B.Description, A.DocNo, A.DocDate, B.Amount, A.CurrencyRate, A.Cancelled, A.DocType ";

            // A journal line's expense is debit minus credit in local currency. At rate 1, DR 100
            // with no credit gives 100, and CR 40 with no debit gives -40. NULL sides count as 0.
            string sql1 = "SELECT B.SalesAgent, C.Description AS SalesAgentDescription, B.Description, DocType = 'JE', A.DocNo, A.DocDate, " +
                "SUM((COALESCE(B.TotalDR,0) - COALESCE(B.TotalCR,0)) * A.CurrencyRate) " +
                "AS Expenses, A.Cancelled " +
                "FROM JE A, JEDTL B LEFT OUTER JOIN SalesAgent C ON B.SalesAgent = C.SalesAgent " +
                dSQL + "AND A.DocKey = B.DocKey AND B.SalesAgent IS NOT NULL " + WhereMasterSql() + ExpensesList() +
                "GROUP BY B.SalesAgent, C.Description, B.Description, A.DocNo, A.DocDate, B.TotalDR, B.TotalCR, " +
                "A.CurrencyRate, A.Cancelled ";

            try
            {
                myConn.Open();
                myCmd.CommandText = sql;
                myCmd.Connection = myConn;
                SqlDataAdapter myda = new SqlDataAdapter(myCmd);
                myda.Fill(myDsSalesAgentContribution, EXPENSESTABLENAME);

                myCmd1.CommandText = sql1;
                myCmd1.Connection = myConn;
                SqlDataAdapter myda1 = new SqlDataAdapter(myCmd1);
                // The second Fill appends the journal rows to the same table already loaded with
                // cash-book rows.
                myda1.Fill(myDsSalesAgentContribution, EXPENSESTABLENAME);
            }
            catch (SqlException ex)
            {
                DataError.HandleSqlException(ex);
                throw ex;
            }
            finally
            {
                myConn.Close();
                myConn.Dispose();
            }
        }

        /// <summary>
        /// Mirrors QueryExpenses but keeps only the accounts in myCommisionList. With an empty
        /// list, every agent-tagged posting is counted here and also in the expense queries.
        /// </summary>
        protected override void QueryCommissions()
        {
            SqlConnection myConn = new SqlConnection(myDBSetting.ConnectionString);
            SqlCommand myCmd = new SqlCommand();
            SqlCommand myCmd1 = new SqlCommand();

            string _strWhere = this.GetWhereSql(myCmd, "B.SalesAgent");
            myCmd.Connection = myConn;
            if (_strWhere.Length != 0)
                _strWhere = " AND " + _strWhere;

            string _strWhere1 = this.GetWhereSql(myCmd1, "B.SalesAgent");
            myCmd1.Connection = myConn;
            if (_strWhere1.Length != 0)
                _strWhere1 = " AND " + _strWhere1;

            string dSQL = GetDate(myCmd) + _strWhere;
            if (dSQL.Length > 0) dSQL = "WHERE " + dSQL;

            string dSQL1 = GetDate2(myCmd1) + _strWhere1;

            if (dSQL1.Length > 0) dSQL1 = "WHERE " + dSQL1;

            // Same shape as the expense cash-book query: OR and PV branches joined by UNION ALL,
            // with each line converted to local currency.
            string sql = "SELECT B.SalesAgent, C.Description AS SalesAgentDescription, B.Description, A.DocType, A.DocNo, " +
                "A.DocDate, SUM(B.Amount * A.CurrencyRate) AS Commissions, A.Cancelled " +
                "FROM CB A, CBDtl B LEFT OUTER JOIN SalesAgent C ON B.SalesAgent = C.SalesAgent " +
                dSQL + "AND A.DocKey = B.DocKey AND B.SalesAgent IS NOT NULL " + WhereMasterSql() + CommissionsList() + "AND A.DocType = 'OR'" +
                " GROUP BY B.SalesAgent, C.Description, B.Description, A.DocNo, A.DocDate, B.Amount, A.CurrencyRate, A.Cancelled, A.DocType" +

                " UNION ALL SELECT B.SalesAgent, C.Description AS SalesAgentDescription, B.Description, A.DocType, A.DocNo, A.DocDate, " +
                "SUM(B.Amount * A.CurrencyRate) AS Commissions, A.Cancelled " +
                "FROM CB A, CBDTL B LEFT OUTER JOIN SalesAgent C ON B.SalesAgent = C.SalesAgent " +
                dSQL + "AND A.DocKey = B.DocKey AND B.SalesAgent IS NOT NULL " + WhereMasterSql() + CommissionsList() + "AND A.DocType = 'PV'" +
                " GROUP BY B.SalesAgent, C.Description, B.Description, A.DocNo, A.DocDate, B.Amount, A.CurrencyRate, A.Cancelled, A.DocType ";

            // Commission value for a journal line is debit minus credit times the rate, the same
            // formula as for expenses.
            string sql1 = "SELECT B.SalesAgent, C.Description AS SalesAgentDescription, B.Description, DocType = 'JE', A.DocNo, A.DocDate, " +
                    "SUM((COALESCE(B.TotalDR,0) - COALESCE(B.TotalCR,0)) * A.CurrencyRate) " +
                    "AS Commissions, A.Cancelled " +
                    "FROM JE A, JEDTL B LEFT OUTER JOIN SalesAgent C ON B.SalesAgent = C.SalesAgent " +
                    dSQL + "AND A.DocKey = B.DocKey AND B.SalesAgent IS NOT NULL " + WhereMasterSql() + CommissionsList() +
                    "GROUP BY B.SalesAgent, C.Description, B.Description, A.DocNo, A.DocDate, B.TotalDR, B.TotalCR, " +
                    "A.CurrencyRate, A.Cancelled ";

            try
            {
                myConn.Open();
                myCmd.CommandText = sql;
                myCmd.Connection = myConn;
                SqlDataAdapter myda = new SqlDataAdapter(myCmd);
                myda.Fill(myDsSalesAgentContribution, COMMISSIONSTABLENAME);

                myCmd1.CommandText = sql1;
                myCmd1.Connection = myConn;
                SqlDataAdapter myda1 = new SqlDataAdapter(myCmd1);
                // Appends the journal commission rows to the cash-book rows already in
                // COMMISSIONSTABLENAME.
                myda1.Fill(myDsSalesAgentContribution, COMMISSIONSTABLENAME);
            }
            catch (SqlException ex)
            {
                DataError.HandleSqlException(ex);
                throw ex;
            }
            finally
            {
                myConn.Close();
                myConn.Dispose();
            }
        }


        /// <summary>
        /// Per-document version of QueryExpenses that runs three commands: OR, PV and JE. The GROUP
        /// BY includes DocKey but not B.Amount, so every line with the same description in one
        /// document sums into one row. Two lines of 40 and 60 at rate 1 give one row of 100.
        /// </summary>
        protected override void QueryExpensesDetail()
        {
            SqlConnection myConn = new SqlConnection(myDBSetting.ConnectionString);
            SqlCommand myCmd = new SqlCommand();
            SqlCommand myCmd1 = new SqlCommand();
            SqlCommand myCmd2 = new SqlCommand();

            string _strWhere = this.GetWhereSql(myCmd, "B.SalesAgent");
            myCmd.Connection = myConn;
            if (_strWhere.Length != 0)
                _strWhere = " AND " + _strWhere;

            string _strWhere1 = this.GetWhereSql(myCmd1, "B.SalesAgent");
            myCmd1.Connection = myConn;
            if (_strWhere1.Length != 0)
                _strWhere1 = " AND " + _strWhere1;

            string _strWhere2 = this.GetWhereSql(myCmd2, "B.SalesAgent");
            myCmd2.Connection = myConn;
            if (_strWhere2.Length != 0)
                _strWhere2 = " AND " + _strWhere2;

            // Each command gets date parameters from its own GetDate variant. The three SQL texts
            // below are all built from the dSQL string; the parameter names are identical across
            // the three commands.
            string dSQL = GetDate(myCmd) + _strWhere;

            if (dSQL.Length > 0) dSQL = "WHERE " + dSQL;

            string dSQL1 = GetDate2(myCmd1) + _strWhere1;

            if (dSQL1.Length > 0) dSQL1 = "WHERE " + dSQL1;

            string dSQL2 = GetDate3(myCmd2) + _strWhere2;

            if (dSQL2.Length > 0) dSQL2 = "WHERE " + dSQL2;

            // In this OR query, ExpensesList comes before WhereMasterSql. Both fragments start
            // with AND, so the order does not change the result.
            string sql = "SELECT A.DocKey, B.SalesAgent, C.Description AS SalesAgentDescription, B.Description, A.DocType, A.DocNo, " +
                "A.DocDate, SUM(B.Amount * A.CurrencyRate) AS Expenses, A.Cancelled " +
                "FROM CB A, CBDtl B LEFT OUTER JOIN SalesAgent C ON B.SalesAgent = C.SalesAgent " +
                dSQL + "AND A.DocKey = B.DocKey AND B.SalesAgent IS NOT NULL " + ExpensesList() + WhereMasterSql() + "AND A.DocType = 'OR' " +
                "GROUP BY A.DocKey, B.SalesAgent, C.Description, B.Description, A.DocNo, A.DocDate, A.Cancelled, A.DocType ";

            string sql1 = "SELECT A.DocKey, B.SalesAgent, C.Description AS SalesAgentDescription, B.Description, A.DocType, A.DocNo, A.DocDate, " +
                "SUM(B.Amount * A.CurrencyRate) AS Expenses, A.Cancelled " +
                "FROM CB A, CBDTL B LEFT OUTER JOIN SalesAgent C ON B.SalesAgent = C.SalesAgent " +
                dSQL + "AND A.DocKey = B.DocKey AND B.SalesAgent IS NOT NULL " + WhereMasterSql() + ExpensesList() + "AND A.DocType = 'PV' " +
                "GROUP BY A.DocKey, B.SalesAgent, C.Description, B.Description, A.DocNo, A.DocDate, A.Cancelled, A.DocType ";

            // Journal rows have DocType fixed to 'JE' in the select list, because the journal
            // query has no DocType filter.
            string sql2 = "SELECT A.DocKey, B.SalesAgent, C.Description AS SalesAgentDescription, B.Description, DocType = 'JE', A.DocNo, A.DocDate, " +
                    "SUM((COALESCE(B.TotalDR,0) - COALESCE(B.TotalCR,0)) * A.CurrencyRate) " +
                    "AS Expenses, A.Cancelled " +
                    "FROM JE A, JEDTL B LEFT OUTER JOIN SalesAgent C ON B.SalesAgent = C.SalesAgent " +
                    dSQL + "AND A.DocKey = B.DocKey AND B.SalesAgent IS NOT NULL " + WhereMasterSql() + ExpensesList() +
                    "GROUP BY A.DocKey, B.SalesAgent, C.Description, B.Description, A.DocNo, A.DocDate, A.Cancelled ";

            try
            {
                myConn.Open();
                myCmd.CommandText = sql;
                myCmd.Connection = myConn;
                SqlDataAdapter myda = new SqlDataAdapter(myCmd);
                myda.Fill(myDsSalesAgentContribution, EXPENSESDETAILTABLENAME);

                myCmd1.CommandText = sql1;
                myCmd1.Connection = myConn;
                SqlDataAdapter myda1 = new SqlDataAdapter(myCmd1);
                myda1.Fill(myDsSalesAgentContribution, EXPENSESDETAILTABLENAME);

                myCmd2.CommandText = sql2;
                myCmd2.Connection = myConn;
                SqlDataAdapter myda2 = new SqlDataAdapter(myCmd2);
                // All three fills append to EXPENSESDETAILTABLENAME, so the table holds OR, PV and
                // JE rows together.
                myda2.Fill(myDsSalesAgentContribution, EXPENSESDETAILTABLENAME);
            }
            catch (SqlException ex)
            {
                DataError.HandleSqlException(ex);
                throw ex;
            }
            finally
            {
                myConn.Close();
                myConn.Dispose();
            }
        }


        /// <summary>
        /// Per-document mirror of QueryExpensesDetail: OR, PV and JE commission lines, restricted
        /// to the accounts in myCommisionList.
        /// </summary>
        protected override void QueryCommissionsDetail()
        {
            SqlConnection myConn = new SqlConnection(myDBSetting.ConnectionString);
            SqlCommand myCmd = new SqlCommand();
            SqlCommand myCmd1 = new SqlCommand();
            SqlCommand myCmd2 = new SqlCommand();

            string _strWhere = this.GetWhereSql(myCmd, "B.SalesAgent");
            myCmd.Connection = myConn;
            if (_strWhere.Length != 0)
                _strWhere = " AND " + _strWhere;

            string _strWhere1 = this.GetWhereSql(myCmd1, "B.SalesAgent");
            myCmd1.Connection = myConn;
            if (_strWhere1.Length != 0)
                _strWhere1 = " AND " + _strWhere1;

            string _strWhere2 = this.GetWhereSql(myCmd2, "B.SalesAgent");
            myCmd2.Connection = myConn;
            if (_strWhere2.Length != 0)
                _strWhere2 = " AND " + _strWhere2;

            string dSQL = GetDate(myCmd) + _strWhere;
            if (dSQL.Length > 0) dSQL = "WHERE " + dSQL;

            string dSQL1 = GetDate2(myCmd1) + _strWhere1;
            if (dSQL1.Length > 0) dSQL1 = "WHERE " + dSQL1;

            string dSQL2 = GetDate3(myCmd2) + _strWhere2;
            if (dSQL2.Length > 0) dSQL2 = "WHERE " + dSQL2;


            // Grouping by DocKey without B.Amount sums all same-description lines of a document
            // into one commission row.
            string sql = "SELECT A.DocKey, B.SalesAgent, C.Description AS SalesAgentDescription, B.Description, A.DocType, A.DocNo, " +
                "A.DocDate, SUM(B.Amount * A.CurrencyRate) AS Commissions, A.Cancelled " +
                "FROM CB A, CBDtl B LEFT OUTER JOIN SalesAgent C ON B.SalesAgent = C.SalesAgent " +
                dSQL + "AND A.DocKey = B.DocKey AND B.SalesAgent IS NOT NULL " + WhereMasterSql() + CommissionsList() + "AND A.DocType = 'OR' " +
                "GROUP BY A.DocKey, B.SalesAgent, C.Description, B.Description, A.DocNo, A.DocDate, A.Cancelled, A.DocType ";

            string sql1 = "SELECT A.DocKey, B.SalesAgent, C.Description AS SalesAgentDescription, B.Description, A.DocType, A.DocNo, A.DocDate, " +
                "SUM(B.Amount * A.CurrencyRate) AS Commissions, A.Cancelled " +
                "FROM CB A, CBDTL B LEFT OUTER JOIN SalesAgent C ON B.SalesAgent = C.SalesAgent " +
                dSQL + "AND A.DocKey = B.DocKey AND B.SalesAgent IS NOT NULL " + WhereMasterSql() + CommissionsList() + "AND A.DocType = 'PV' " +
                "GROUP BY A.DocKey, B.SalesAgent, C.Description, B.Description, A.DocNo, A.DocDate, A.Cancelled, A.DocType ";

            string sql2 = "SELECT A.DocKey, B.SalesAgent, C.Description AS SalesAgentDescription, B.Description, DocType = 'JE', A.DocNo, A.DocDate, " +
                    "SUM((COALESCE(B.TotalDR,0) - COALESCE(B.TotalCR,0)) * A.CurrencyRate) AS Commissions, A.Cancelled " +
                    "FROM JE A, JEDTL B LEFT OUTER JOIN SalesAgent C ON B.SalesAgent = C.SalesAgent " +
                    dSQL + "AND A.DocKey = B.DocKey AND B.SalesAgent IS NOT NULL " + WhereMasterSql() + CommissionsList() +
                    "GROUP BY A.DocKey, B.SalesAgent, C.Description, B.Description, A.DocNo, A.DocDate, A.Cancelled ";

            try
            {
                myConn.Open();
                myCmd.CommandText = sql;
                myCmd.Connection = myConn;
                SqlDataAdapter myda = new SqlDataAdapter(myCmd);
                myda.Fill(myDsSalesAgentContribution, COMMISSIONSDETAILTABLENAME);

                myCmd1.CommandText = sql1;
                myCmd1.Connection = myConn;
                SqlDataAdapter myda1 = new SqlDataAdapter(myCmd1);
                myda1.Fill(myDsSalesAgentContribution, COMMISSIONSDETAILTABLENAME);

                myCmd2.CommandText = sql2;
                myCmd2.Connection = myConn;
                SqlDataAdapter myda2 = new SqlDataAdapter(myCmd2);
                // Appends the journal rows after the OR and PV rows in COMMISSIONSDETAILTABLENAME.
                myda2.Fill(myDsSalesAgentContribution, COMMISSIONSDETAILTABLENAME);

            }
            catch (SqlException ex)
            {
                DataError.HandleSqlException(ex);
                throw ex;
            }
            finally
            {
                myConn.Close();
                myConn.Dispose();
            }
        }

        /// <summary>
        /// Loads the GL account code and description list into a new myAccountTable and keys it on
        /// AccNo for lookups by account.
        /// </summary>
        public override void QueryAccount()
        {
            SqlConnection myConn = new SqlConnection(this.myDBSetting.ConnectionString);

            SqlCommand cmd = new SqlCommand();
            cmd.Connection = myConn;


            // DISTINCT drops only rows that repeat in both columns. One AccNo with two
            // descriptions would still yield two rows.
            string sql = "SELECT distinct AccNo, description FROM GLMast ";

            try
            {
                // A new table replaces any earlier one, so repeated calls do not accumulate rows.
                myAccountTable = new System.Data.DataTable();

                myConn.Open();
                cmd.CommandText = sql;
                cmd.Connection = myConn;
                SqlDataAdapter myda = new SqlDataAdapter(cmd);
                myda.Fill(myAccountTable);
                // Setting the primary key requires AccNo to be unique within the loaded rows. It
                // lets the table's Rows.Find locate an account by its code.
                myAccountTable.PrimaryKey = new DataColumn[] { myAccountTable.Columns["AccNo"] };
            }
            catch (SqlException ex)
            {
                DataError.HandleSqlException(ex);
                throw ex;
            }
            finally
            {
                myConn.Close();
                myConn.Dispose();
            }
        }
    }
}
