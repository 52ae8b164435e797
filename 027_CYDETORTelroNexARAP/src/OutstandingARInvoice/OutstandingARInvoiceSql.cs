/*
 * Supplies the SQL Server queries behind the outstanding accounts-receivable invoice report. Each
 * query either fills a named table in myResultDataSet, fills a debtor or agent list, or returns a
 * DataTable. Every query opens its own SqlConnection, closes and disposes it in a finally block,
 * and passes any SqlException to DataError.HandleSqlException. Filter text comes from GetWhereSql
 * or GetWhereSQL, which add their parameter values to the very SqlCommand they are given, so a
 * fragment only runs on that command. myMultiCurrencyMethod chooses between account-currency query
 * shapes and shapes that also carry local-currency amounts and rates, and @ReportDate decides
 * which documents and knock-offs count.
 */
using System;
using System.Collections;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using CYDETOR.TelroNex.ARAP.Report;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.Data;
using CYDETOR.Misc;
namespace CYDETOR.TelroNex.ARAP.OutstandingARInvoice
{
    /// <summary>
    /// Holds no state of its own. Every filter, list, report date, timeout, result DataSet and
    /// table name constant it reads comes from the OutstandingARInvoice base class.
    /// </summary>
    public class OutstandingARInvoiceSql : OutstandingARInvoice
    {
        // private methods
        #region Common Functions
        private string GetWhereSql(SqlCommand cmd, string salesAgentColumnName)
        {
            // Shortcut used by the document queries. Passing false for isMasterTable means the
            // user's sales-agent restriction from UserAuthentication is appended.
            return GetWhereSql(cmd, salesAgentColumnName, false);
        }

        /// <summary>
        /// Combines the debtor filter with the area, currency, debtor type and agent filters into
        /// one boolean expression with no leading WHERE or AND, so each caller prefixes whichever
        /// keyword fits its statement. Returns an empty string when no filter applies. All
        /// parameter values are added to cmd, so the returned text must run on that same command.
        /// </summary>
        private string GetWhereSql(SqlCommand cmd, string salesAgentColumnName, bool isMasterTable)
        {
            string sql = GetDebtorWhereSql(cmd);
            // Sub-debtor accounts are ORed in only when three things hold: a debtor filter is
            // active, it produced text, and the report is not grouped by sales agent. When
            // grouping by agent, only the filtered debtors themselves are kept.
            if (myDebtorFilter.Type != SearchFilter.FilterType.Nothing && sql.Length != 0 && myGroupByType != OutstandingARInvoiceGroupOption.SalesAgent)
            {
                // Wraps the debtor condition and the sub-debtor matches in one pair of parentheses
                // so the AND added below binds to the whole OR list. With mySubDebtorCode holding
                // two codes, the text becomes "(" + debtor condition + " OR Debtor.AccNo =
                // @DebtorCode0 OR Debtor.AccNo = @DebtorCode1)". With an empty list, only the
                // parentheses are added.
                sql = "(" + sql + OrParamGenerator(mySubDebtorCode, "DebtorCode", cmd) + ")";
            }

            // isMasterTable is passed through so the debtor master query can skip the per-user
            // agent restriction.
            string otherSql = GetOthersWhereSql(cmd, salesAgentColumnName, isMasterTable);

            // Both parts present are joined with AND inside parentheses. If only the other part
            // exists, it is returned alone. If only the debtor part exists, or neither, sql is
            // returned unchanged, which may be empty.
            if (sql.Length != 0 && otherSql.Length != 0)
            {
                sql = "("+ sql + " AND " + otherSql +")";
            }
            else if (sql.Length == 0 && otherSql.Length != 0)
            {
                sql = otherSql;
            }

            return sql;
                
        }

        private string GetDebtorWhereSql(SqlCommand cmd)
        {
            // A fresh SearchCriteria per call holds only the debtor filter, so nothing added by an
            // earlier call carries over.
            SearchFilter.SearchCriteria searchCriteria = new CYDETOR.TelroNex.SearchFilter.SearchCriteria();
            searchCriteria.AddFilter(myDebtorFilter);
            string whereClause = searchCriteria.BuildSQL(cmd);
            return whereClause;
        }

        /// <summary>
        /// Builds the non-debtor filters, then appends the agent restriction that
        /// UserAuthentication supplies for the current user and myDBSetting.
        /// </summary>
        private string GetOthersWhereSql(SqlCommand cmd, string salesAgentColumnName, bool isMasterTable)
        {
            SearchFilter.SearchCriteria searchCriteria = new CYDETOR.TelroNex.SearchFilter.SearchCriteria();
            searchCriteria.AddFilter(myAreaFilter);
            searchCriteria.AddFilter(myCurrencyFilter);
            searchCriteria.AddFilter(myDebtorTypeFilter);
            searchCriteria.AddFilter(mySalesAgentFilter);
            // The second agent filter is added only when the caller passes exactly "A.SalesAgent",
            // as the invoice, debit note and knock-off queries do. The debtor queries pass
            // "Debtor.SalesAgent" or "SalesAgent" and never get it. The test is an exact,
            // case-sensitive string comparison.
            if (salesAgentColumnName == "A.SalesAgent") {
                searchCriteria.AddFilter(mySalesAgentFilter2);
            }
            string whereClause = searchCriteria.BuildSQL(cmd);

            string filterAgentSQL = string.Empty;
            // The master debtor table is read without the user agent restriction, so every debtor
            // passing the other filters is available there for lookups.
            if (!isMasterTable)
            {
                // The user restriction receives the same command and the column it must test, so
                // it is phrased against whichever table the caller's statement uses.
                filterAgentSQL = UserAuthentication.GetOrCreate(myDBSetting).FilterAgent.BuildSalesAgentSQL(cmd, salesAgentColumnName);
            }

            // Joins the filter text and the agent restriction with AND when both exist. Either one
            // alone is returned as is, and "" is returned when neither applies. No parentheses are
            // added here; GetWhereSql wraps the result when it combines it with the debtor part.
            if (whereClause.Length > 0)
            {
                if (filterAgentSQL.Length > 0)
                {
                    whereClause = whereClause + " AND " + filterAgentSQL;
                }
                return whereClause;
            }
            else if (filterAgentSQL.Length > 0)
            {
                return filterAgentSQL;
            }
            return "";
                 
        }

        private string OrParamGenerator(ArrayList item, string name, SqlCommand cmd)
        {
            StringBuilder or = new StringBuilder();
            for (int i = 0; i < item.Count; i++)
            {
                // The loop index keeps names unique within one call, for example @DebtorCode0,
                // @DebtorCode1.
                string pname = "@" + name + i;
                or.Append(" OR Debtor." + "AccNo" + " = " + pname);
                cmd.Parameters.AddWithValue(pname, item[i].ToString());
            }
            return or.ToString();
        }
        #endregion

        /// <summary>
        /// Internal, so only code in this assembly can construct it; all setup is left to the base
        /// constructor.
        /// </summary>
        internal OutstandingARInvoiceSql()
            : base()
        {
        }


        /// <summary>
        /// Fills MASTERDEBTORTABLENAME with every debtor passing the filters, together with its
        /// currency symbol and its area, sales agent and debtor type descriptions. The table is
        /// keyed by AccNo so later steps can look rows up by account.
        /// </summary>
        protected override void QueryDebtor()
        {
            SqlConnection conn = new SqlConnection(myDBSetting.ConnectionString);
            SqlCommand cmd = new SqlCommand();
            cmd.Connection = conn;

            // The agent column is qualified with Debtor because both Debtor and the joined
            // SalesAgent table have a SalesAgent column. isMasterTable is true, so no user agent
            // restriction is added.
            string whereClause = GetWhereSql(cmd, "Debtor.SalesAgent", true);

            if (whereClause.Length != 0)
            {
                // The filter is the only condition here, so it takes WHERE directly. With no
                // filters, every debtor is read.
                whereClause = "WHERE " + whereClause;
            }
           
            // The currency join is INNER, so a debtor whose CurrencyCode has no Currency row is
            // left out. The area, agent and debtor type joins are LEFT, so missing lookups just
            // give null descriptions.
            string sql = "SELECT Debtor.AccNo, Debtor.CompanyName, Debtor.Desc2, Debtor.Phone1, Debtor.Phone2, " +
                "Debtor.RegisterNo, Debtor.DebtorType, Debtor.NatureOfBusiness, Debtor.WebURL, Debtor.EmailAddress, " +
                "Debtor.AreaCode, Debtor.Address1, Debtor.Address2, Debtor.Address3, Debtor.Address4, " +
                "Debtor.DeliverAddr1, Debtor.DeliverAddr2, Debtor.DeliverAddr3, Debtor.DeliverAddr4, " +
                "Debtor.Fax1, Debtor.Fax2, Debtor.TaxType, Debtor.ExemptNo, Debtor.ExpiryDate, " +
                "Debtor.Note, Debtor.PriceCategory, Debtor.StatementType, Debtor.DisplayTerm, Debtor.SalesAgent, " +
                "Debtor.CreditLimit, Debtor.OverdueLimit, Debtor.CurrencyCode, B.CurrencySymbol, Debtor.IsGroupCompany, " +
                "Debtor.AgingOn, Debtor.Attention, Debtor.ContactInfo, " +
                "C.Description AS AreaDesc, D.Description AS SalesAgentDesc, E.Description AS DebtorTypeDesc " +
                "FROM Debtor INNER JOIN Currency B ON Debtor.CurrencyCode = B.CurrencyCode " +
                "LEFT OUTER JOIN Area C ON Debtor.AreaCode = C.AreaCode " +
                "LEFT OUTER JOIN SalesAgent D ON Debtor.SalesAgent = D.SalesAgent " +
                "LEFT OUTER JOIN DebtorType E ON Debtor.DebtorType = E.DebtorType " +
                whereClause;


            cmd.CommandText = sql;
            cmd.CommandTimeout = this.myCommandTimeOut;

            try
            {
                conn.Open();
                SqlDataAdapter adp = new SqlDataAdapter(cmd);
                adp.Fill(myResultDataSet, MASTERDEBTORTABLENAME);
                // Setting the primary key after Fill requires AccNo to be unique in the result,
                // since a DataTable refuses a key with duplicate values.
                DataColumn[] keys = new DataColumn[] { myResultDataSet.Tables[MASTERDEBTORTABLENAME].Columns["AccNo"] };
                myResultDataSet.Tables[MASTERDEBTORTABLENAME].PrimaryKey = keys;
            }
            catch (SqlException e)
            {
                DataError.HandleSqlException(e);
            }
            finally
            {
                conn.Close();
                conn.Dispose();
            }
        }

        /// <summary>
        /// Rebuilds myFilterDebtorCode as the AccNo values of debtors passing the filters,
        /// optionally limited to those with IsGroupCompany = 'T'. The list is replaced before the
        /// query runs, so a failed query leaves it empty or partly filled rather than holding a
        /// previous run's codes.
        /// </summary>
        protected override void QueryDebtor(bool isGroupDebtorOnly)
        {
            myFilterDebtorCode = new ArrayList();
            SqlConnection conn = new SqlConnection(myDBSetting.ConnectionString);
            SqlCommand cmd = new SqlCommand();
            cmd.Connection = conn;

            string sql = "SELECT AccNo FROM Debtor ";

            // The unqualified "SalesAgent" is unambiguous because Debtor is the only table in the
            // FROM clause. isMasterTable defaults to false here, so the user's agent restriction
            // applies.
            string whereClause = GetWhereSql(cmd, "SalesAgent");

            // Three shapes are possible: the filter plus the group condition, the filter only, or
            // the group condition only. With neither, every debtor's AccNo is read.
            if (whereClause.Length > 0)
            {
                if(isGroupDebtorOnly)
                    sql = sql + "WHERE " + whereClause + " AND IsGroupCompany = 'T' ";
                else
                    sql = sql + "WHERE " + whereClause;               
            }
            else if (isGroupDebtorOnly)
            {
                sql += "WHERE IsGroupCompany = 'T' ";
            }

            cmd.CommandText = sql;
            cmd.CommandTimeout = this.myCommandTimeOut;

            conn.Open();
            try
            {
                SqlDataReader reader = cmd.ExecuteReader();

                while (reader.Read())
                {
                    // Column 0 is AccNo, read as a string.
                    myFilterDebtorCode.Add(reader.GetString(0));
                }
                reader.Close();
            }
            catch (SqlException e)
            {
                DataError.HandleSqlException(e);
            }
            finally
            {
                conn.Close();
                conn.Dispose();
            }
        }

        protected override void QuerySalesAgent(ArrayList lstSalesAgent)
        {
            string sql = "SELECT SalesAgent, Description, Desc2 FROM SalesAgent ";
            if (lstSalesAgent.Count > 0)
            {
                sql = sql + "WHERE SalesAgent IN (SELECT * FROM LIST2(@AgentList))";
            }
            else
            {
                // An empty list becomes WHERE 1=0, which matches no rows. @AgentList is still
                // passed even though this text does not refer to it.
                sql = sql + "WHERE 1=0";
            }
            myDBSetting.LoadDataSet(myResultDataSet, MASTERAGENTTABLENAME, sql, false, new SqlParameter("@AgentList", StringHelper.ToList2String((string[])lstSalesAgent.ToArray(typeof(string)))));
            myResultDataSet.Tables[MASTERAGENTTABLENAME].PrimaryKey = new DataColumn[] { myResultDataSet.Tables[MASTERAGENTTABLENAME].Columns["SalesAgent"] };
        }

        /// <summary>
        /// Looks up exactly the given account codes, returning each one's group-company flag, name
        /// and currency in a new DataTable keyed by AccNo. No report filters or agent restriction
        /// apply. The list travels through the same LIST2 parameter mechanism as in
        /// QuerySalesAgent, so every item must be a string.
        /// </summary>
        protected override DataTable QueryIsParentDebtor(ArrayList debtorCode)
        {
            string sql = "SELECT AccNo, IsGroupCompany, CompanyName, CurrencyCode FROM Debtor WHERE AccNo IN (SELECT * FROM LIST2(@DebtorList))";
            DataTable resultTb = myDBSetting.GetDataTable(sql, false, new SqlParameter("@DebtorList", StringHelper.ToList2String((string[])debtorCode.ToArray(typeof(string)))));
            resultTb.PrimaryKey = new DataColumn[] { resultTb.Columns["AccNo"] };
            return resultTb;
        }

        /// <summary>
        /// Builds one filter from the debtor, area, currency, debtor type and sales agent filters
        /// together. Unlike GetWhereSql, it adds no sub-debtor OR list, no second agent filter and
        /// no user agent restriction. When IsShowGroupCompany is false, it keeps only rows with
        /// IsGroupCompany = 'F'.
        /// </summary>
        private string GetWhereSQL(SqlCommand cmd, bool isGetDebtorCode)
        {
            SearchFilter.SearchCriteria searchCriteria = new SearchFilter.SearchCriteria();
            searchCriteria.AddFilter(myDebtorFilter);
            searchCriteria.AddFilter(myAreaFilter);
            searchCriteria.AddFilter(myCurrencyFilter);
            searchCriteria.AddFilter(myDebtorTypeFilter);
            searchCriteria.AddFilter(mySalesAgentFilter);
            string sFilter = searchCriteria.BuildSQL(cmd);
            string userFilter = string.Empty;

            if (sFilter.Length > 0)
            {
                // With filter text present, group companies are dropped only if isGetDebtorCode is
                // true. For example, with a currency filter active and IsShowGroupCompany false,
                // true gives the filter text + " AND (IsGroupCompany = 'F')", while false returns
                // the filter text unchanged and keeps group companies.
                if (IsShowGroupCompany == false && isGetDebtorCode)
                {
                    sFilter = sFilter + " AND (IsGroupCompany = 'F')";
                }
                if (userFilter.Length > 0)
                {
                    sFilter = sFilter + " AND " + userFilter;
                }
                return sFilter;
            }
            // Reached only when no filter produced text. Here the group exclusion applies whatever
            // isGetDebtorCode is, so "(IsGroupCompany = 'F')" becomes the whole condition.
            if (IsShowGroupCompany == false)
            {
                string subSQL = "(IsGroupCompany = 'F')";
                if (userFilter.Length > 0)
                {
                    subSQL = subSQL + " AND (" + userFilter + ")";
                }
                return subSQL;
            }
            if (userFilter.Length > 0)
            {
                return userFilter;
            }
            // An empty result means every debtor is read by the caller.
            return "";           
        }

        /// <summary>
        /// Fills myDebtorCode with the AccNo of every matching debtor and mySalesAgent with each
        /// non-null SalesAgent. A debtor without an agent adds only to myDebtorCode, so the two
        /// lists are not index-aligned. An agent shared by several debtors appears once per debtor.
        /// </summary>
        protected override void GetDebtorAndSalesAgent()
        {
            SqlConnection conn = new SqlConnection(myDBSetting.ConnectionString);
            SqlCommand cmd = new SqlCommand();
            cmd.Connection = conn;
            string sql = "SELECT AccNo, SalesAgent FROM Debtor ";

            string sFilter = string.Empty;
            // When grouping by sales agent, false is passed, so group companies survive whenever
            // any filter produced text. Otherwise they are excluded whenever IsShowGroupCompany is
            // false.
            if (myGroupByType != OutstandingARInvoiceGroupOption.SalesAgent)
            {
                sFilter = GetWhereSQL(cmd, true);
            }
            else
            {
                sFilter = GetWhereSQL(cmd, false);
            }

            if (sFilter.Length > 0)
            {
                sql = sql + "WHERE " + sFilter;
            }
   
            // Both lists are replaced before executing, so after a handled SqlException they hold
            // only the rows read before the failure, or none.
            myDebtorCode = new ArrayList();
            mySalesAgent = new ArrayList();
            cmd.CommandText = sql;
            cmd.CommandTimeout = this.myCommandTimeOut;


            try
            {
                conn.Open();
                SqlDataReader reader = cmd.ExecuteReader();

                while (reader.Read())
                {
                    myDebtorCode.Add(reader.GetString(0));
                    // SalesAgent may be null in Debtor, and GetString on a null column throws, so
                    // the value is tested first.
                    if (!reader.IsDBNull(1))
                    {
                        mySalesAgent.Add(reader.GetString(1));
                    }
                }

                reader.Close();

            }
            catch (SqlException e)
            {
                DataError.HandleSqlException(e);
            }
            finally
            {
                conn.Close();
                conn.Dispose();
            }
        }

        /// <summary>
        /// Returns the filtered debtors with group-company flag, name and currency, keyed by AccNo.
        /// isGetDebtorCode is true, so group companies are dropped when IsShowGroupCompany is
        /// false. The table is created before the query, so a handled SqlException still returns a
        /// DataTable, possibly without columns or key.
        /// </summary>
        protected override DataTable GetIsParentDebtor()
        {
            SqlConnection conn = new SqlConnection(myDBSetting.ConnectionString);
            SqlCommand cmd = new SqlCommand();
            cmd.Connection = conn;
            string sql = "SELECT AccNo, IsGroupCompany, CompanyName, CurrencyCode FROM Debtor ";

            // The fragment's parameters land on cmd, which is the command later handed to the
            // adapter.
            string sFilter = GetWhereSQL(cmd, true);
            if (sFilter.Length > 0)
            {
                sql = sql + "WHERE " + sFilter;
            }


            DataTable resultTb = new DataTable();
            cmd.CommandText = sql;
            cmd.CommandTimeout = this.myCommandTimeOut;

            try
            {
                conn.Open();
                SqlDataAdapter adp = new SqlDataAdapter(cmd);
                adp.Fill(resultTb);
                DataColumn[] key = new DataColumn[] { resultTb.Columns["AccNo"] };
                resultTb.PrimaryKey = key;
            }
            catch (SqlException e)
            {
                DataError.HandleSqlException(e);
            }
            finally
            {
                conn.Close();
                conn.Dispose();
            }
            return resultTb;
        }
        #region Query Record
        protected override void QueryUnappliedAmount()
        {
            SqlConnection conn = new SqlConnection(myDBSetting.ConnectionString);
            SqlCommand cmd = new SqlCommand();
            cmd.Connection = conn;

            string whereClause = GetWhereSql(cmd, "A.SalesAgent");

            if (whereClause.Length != 0)
            {
                // The fragment follows "A.Cancelled = 'F' " in each branch, so it is prefixed with
                // AND here. Empty filters leave only the date and cancellation conditions.
                whereClause = "AND " + whereClause;
            }

            string sql;

            // Account-currency mode reports each document's own NetTotal and Outstanding, one row
            // per document straight from ARInvoice or ARDN. Whatever ReportBuilderString returns
            // is placed directly before A.DocKey, so it must be empty or end with a comma. It
            // appears in both branches, which keeps the UNION column lists aligned.
            if (myMultiCurrencyMethod == MultiCurrencyMethod.AccountCurrency)
            {
                sql = "SELECT " + ReportBuilderString() + "A.DocKey, A.DocNo, A.DebtorCode, A.Description, A.DocDate, A.DueDate, A.SalesAgent, A.CurrencyCode, " +
                      " DocType = 'IN', A.DisplayTerm, A.NetTotal AS Amount, A.Outstanding, B.CurrencySymbol, A.DebtorCode AS GroupDebtorCode, Debtor.CompanyName, Debtor.DebtorType, Debtor.AreaCode, " +
                      " Debtor.SalesAgent AS DebtorSalesAgent, Debtor.CurrencyCode AS DebtorCurrencyCode, Debtor.Phone1, Debtor.RegisterNo, Debtor.NatureOfBusiness, Debtor.WebURL, Debtor.EmailAddress, " +
                      "Debtor.CreditLimit, Debtor.OverDueLimit, A.LastModified, A.LastModifiedUserID, A.CreatedTimeStamp, A.CreatedUserID " +
                      "FROM ARInvoice A " +
                      "INNER JOIN Debtor ON A.DebtorCode = Debtor.AccNo " +
                      "LEFT OUTER JOIN Currency B ON A.CurrencyCode = B.CurrencyCode " +
                      "WHERE A.DocDate <= @ReportDate AND A.Cancelled = 'F' " + whereClause +
                      "UNION ALL " +
                      "SELECT " + ReportBuilderString() + "A.DocKey, A.DocNo, A.DebtorCode, A.Description, A.DocDate, A.DueDate, A.SalesAgent, A.CurrencyCode, " +
                      " DocType = 'DN', A.DisplayTerm, A.NetTotal AS Amount, A.Outstanding, B.CurrencySymbol, A.DebtorCode AS GroupDebtorCode, Debtor.CompanyName, Debtor.DebtorType, Debtor.AreaCode, " +
                      " Debtor.SalesAgent AS DebtorSalesAgent, Debtor.CurrencyCode AS DebtorCurrencyCode, Debtor.Phone1, Debtor.RegisterNo, Debtor.NatureOfBusiness, Debtor.WebURL, Debtor.EmailAddress, " +
                      "Debtor.CreditLimit, Debtor.OverDueLimit, A.LastModified, A.LastModifiedUserID, A.CreatedTimeStamp, A.CreatedUserID " +
                      "FROM ARDN A " +
                      "INNER JOIN Debtor ON A.DebtorCode = Debtor.AccNo " +
                      "LEFT OUTER JOIN Currency B ON A.CurrencyCode = B.CurrencyCode " +
                      "WHERE A.DocDate <= @ReportDate AND A.Cancelled = 'F' " + whereClause;
            }
            else
            {
                // Local-currency mode builds LocalOutstanding from six pieces, three for invoices
                // and three for debit notes. One piece starts from LocalNetTotal minus local
                // amounts knocked off by payments. Two more subtract CN and contra knock-offs,
                // with Outstanding 0 so the foreign balance counts once. ISNULL turns no
                // knock-offs into 0. The outer query sums per document. Example: LocalNetTotal
                // 1000, payment knock-offs 300, CN 200, no contra gives 700, −200 and 0, so
                // LocalOutstanding is 500. LocalCurrencyRate takes RevalueRate when present, else
                // CurrencyRate.
                sql = "SELECT A.DocKey, A.DocNo, A.DebtorCode, A.Description, A.DocDate, A.DueDate, A.SalesAgent, A.CurrencyCode, " +
                      "A.DocType, A.DisplayTerm, A.Amount, A.LocalAmount, " +
                      "SUM(A.Outstanding) AS Outstanding, A.CurrencySymbol, " +
                      "SUM(A.LocalOutstanding) AS LocalOutstanding, A.LocalCurrencyRate, A.DebtorCode AS GroupDebtorCode, Debtor.CompanyName, Debtor.DebtorType, Debtor.AreaCode, " +
                      "Debtor.SalesAgent AS DebtorSalesAgent, Debtor.CurrencyCode AS DebtorCurrencyCode, Debtor.Phone1, Debtor.RegisterNo, Debtor.NatureOfBusiness, Debtor.WebURL, Debtor.EmailAddress, " +
                      "Debtor.CreditLimit, Debtor.OverDueLimit, A.LastModified, A.LastModifiedUserID, A.CreatedTimeStamp, A.CreatedUserID " +
                      "FROM (SELECT " + ReportBuilderString() + "A.DocKey, A.DocNo, A.DebtorCode, A.Description, A.DocDate, A.DueDate, A.SalesAgent, " +
                      "A.CurrencyCode, DocType = 'IN', A.DisplayTerm, A.NetTotal AS Amount, A.LocalNetTotal AS LocalAmount, A.Outstanding, " +
                      "B.CurrencySymbol, (A.LocalNetTotal - SUM(ISNULL(D.LocalInvoiceAmt, 0))) AS LocalOutstanding, " +
                      " LocalCurrencyRate = CASE WHEN A.RevalueRate IS NOT NULL THEN A.RevalueRate ELSE A.CurrencyRate END," +
                      "A.LastModified, A.LastModifiedUserID, A.CreatedTimeStamp, A.CreatedUserID " +
                      "FROM ARInvoice A " +
                      "INNER JOIN Debtor ON A.DebtorCode = Debtor.AccNo " +
                      "LEFT OUTER JOIN Currency B ON A.CurrencyCode = B.CurrencyCode " +
                       "LEFT OUTER JOIN ARPaymentKnockOff C ON A.DocKey = C.KnockOffDocKey " +
                       "LEFT OUTER JOIN ARPaymentKnockOffDetail D ON C.KnockOffKey = D.KnockOffKey " +
                      "WHERE A.DocDate <= @ReportDate AND A.Cancelled = 'F' " + whereClause +
                      "GROUP BY A.DocKey, A.DocNo, A.DebtorCode, A.Description, A.DocDate, A.DueDate, A.SalesAgent, A.CurrencyCode, " +
                      "A.DisplayTerm, A.NetTotal, A.LocalNetTotal, A.Outstanding, B.CurrencySymbol, A.CurrencyRate, A.RevalueRate, A.LastModified, A.LastModifiedUserID, A.CreatedTimeStamp, A.CreatedUserID " +
                      "UNION ALL " +
                      "SELECT " + ReportBuilderString() + "A.DocKey, A.DocNo, A.DebtorCode, A.Description, A.DocDate, A.DueDate, A.SalesAgent, " +
                      "A.CurrencyCode, DocType = 'IN', A.DisplayTerm, A.NetTotal AS Amount, A.LocalNetTotal AS LocalAmount, 0.0 AS Outstanding, " +
                      "B.CurrencySymbol, -SUM(ISNULL(D.LocalInvoiceAmt, 0)) AS LocalOutstanding, " +
                          " LocalCurrencyRate = CASE WHEN A.RevalueRate IS NOT NULL THEN A.RevalueRate ELSE A.CurrencyRate END," +
                          "A.LastModified, A.LastModifiedUserID, A.CreatedTimeStamp, A.CreatedUserID " +
                      "FROM ARInvoice A " +
                      "INNER JOIN Debtor ON A.DebtorCode = Debtor.AccNo " +
                      "LEFT OUTER JOIN Currency B ON A.CurrencyCode = B.CurrencyCode " +
                      "LEFT OUTER JOIN ARCNKnockOff C ON A.DocKey = C.KnockOffDocKey " +
                      "LEFT OUTER JOIN ARCNKnockOffDetail D ON C.KnockOffKey = D.KnockOffKey " +
                      "WHERE A.DocDate <= @ReportDate AND A.Cancelled = 'F' " + whereClause +
                      "GROUP BY A.DocKey, A.DocNo, A.DebtorCode, A.Description, A.DocDate, A.DueDate, A.SalesAgent, A.CurrencyCode, " +
                      "A.DisplayTerm, A.NetTotal, A.LocalNetTotal, A.Outstanding, B.CurrencySymbol, A.CurrencyRate, A.RevalueRate, A.LastModified, A.LastModifiedUserID, A.CreatedTimeStamp, A.CreatedUserID " +
                      "UNION ALL " +
                      "SELECT " + ReportBuilderString() + "A.DocKey, A.DocNo, A.DebtorCode, A.Description, A.DocDate, A.DueDate, A.SalesAgent, " +
                      "A.CurrencyCode, DocType = 'IN', A.DisplayTerm, A.NetTotal AS Amount, A.LocalNetTotal AS LocalAmount, 0.0 AS Outstanding, " +
                      "B.CurrencySymbol, -SUM(ISNULL(D.LocalInvoiceAmt, 0)) AS LocalOutstanding, " +
                          " LocalCurrencyRate = CASE WHEN A.RevalueRate IS NOT NULL THEN A.RevalueRate ELSE A.CurrencyRate END," +
                          "A.LastModified, A.LastModifiedUserID, A.CreatedTimeStamp, A.CreatedUserID " +
                      "FROM ARInvoice A " +
                      "INNER JOIN Debtor ON A.DebtorCode = Debtor.AccNo " +
                      "LEFT OUTER JOIN Currency B ON A.CurrencyCode = B.CurrencyCode " +
                      "LEFT OUTER JOIN ARContraKnockOff C ON A.DocKey = C.KnockOffDocKey " +
                      "LEFT OUTER JOIN ARContraKnockOffDetail D ON C.KnockOffKey = D.KnockOffKey " +
                      "WHERE A.DocDate <= @ReportDate AND A.Cancelled = 'F' " + whereClause +
                      "GROUP BY A.DocKey, A.DocNo, A.DebtorCode, A.Description, A.DocDate, A.DueDate, A.SalesAgent, A.CurrencyCode, " +
                      "A.DisplayTerm, A.NetTotal, A.LocalNetTotal, A.Outstanding, B.CurrencySymbol, A.CurrencyRate, A.RevalueRate, A.LastModified, A.LastModifiedUserID, A.CreatedTimeStamp, A.CreatedUserID " +
                      "UNION ALL " +
                      "SELECT " + ReportBuilderString() + "A.DocKey, A.DocNo, A.DebtorCode, A.Description, A.DocDate, A.DueDate, A.SalesAgent, " +
                      "A.CurrencyCode, DocType = 'DN', A.DisplayTerm, A.NetTotal AS Amount, A.LocalNetTotal AS LocalAmount, A.Outstanding, " +
                      "B.CurrencySymbol, (A.LocalNetTotal - SUM(ISNULL(D.LocalInvoiceAmt, 0))) AS LocalOutstanding, " +
                           " LocalCurrencyRate = CASE WHEN A.RevalueRate IS NOT NULL THEN A.RevalueRate ELSE A.CurrencyRate END," +
                           "A.LastModified, A.LastModifiedUserID, A.CreatedTimeStamp, A.CreatedUserID " +
                      "FROM ARDN A " +
                      "INNER JOIN Debtor ON A.DebtorCode = Debtor.AccNo " +
                      "LEFT OUTER JOIN Currency B ON A.CurrencyCode = B.CurrencyCode " +
                      "LEFT OUTER JOIN ARPaymentKnockOff C ON A.DocKey = C.KnockOffDocKey " +
                      "LEFT OUTER JOIN ARPaymentKnockOffDetail D ON C.KnockOffKey = D.KnockOffKey " +
                      "WHERE A.DocDate <= @ReportDate AND A.Cancelled = 'F' " + whereClause +
                      "GROUP BY A.DocKey, A.DocNo, A.DebtorCode, A.Description, A.DocDate, A.DueDate, A.SalesAgent, A.CurrencyCode, " +
                      "A.DisplayTerm, A.NetTotal, A.LocalNetTotal, A.Outstanding, B.CurrencySymbol, A.CurrencyRate, A.RevalueRate, A.LastModified, A.LastModifiedUserID, A.CreatedTimeStamp, A.CreatedUserID " +
                      "UNION ALL " +
                      "SELECT " + ReportBuilderString() + "A.DocKey, A.DocNo, A.DebtorCode, A.Description, A.DocDate, A.DueDate, A.SalesAgent, " +
                      "A.CurrencyCode, DocType = 'DN', A.DisplayTerm, A.NetTotal AS Amount, A.LocalNetTotal AS LocalAmount, 0.0 AS Outstanding, " +
                      "B.CurrencySymbol, -SUM(ISNULL(D.LocalInvoiceAmt, 0)) AS LocalOutstanding, " +
                           " LocalCurrencyRate = CASE WHEN A.RevalueRate IS NOT NULL THEN A.RevalueRate ELSE A.CurrencyRate END," +
                            "A.LastModified, A.LastModifiedUserID, A.CreatedTimeStamp, A.CreatedUserID " +
                      "FROM ARDN A " +
                      "INNER JOIN Debtor ON A.DebtorCode = Debtor.AccNo " +
                      "LEFT OUTER JOIN Currency B ON A.CurrencyCode = B.CurrencyCode " +
                      "LEFT OUTER JOIN ARCNKnockOff C ON A.DocKey = C.KnockOffDocKey " +
                      "LEFT OUTER JOIN ARCNKnockOffDetail D ON C.KnockOffKey = D.KnockOffKey " +
                      "WHERE A.DocDate <= @ReportDate AND A.Cancelled = 'F' " + whereClause +
                      "GROUP BY A.DocKey, A.DocNo, A.DebtorCode, A.Description, A.DocDate, A.DueDate, A.SalesAgent, A.CurrencyCode, " +
                      "A.DisplayTerm, A.NetTotal, A.LocalNetTotal, A.Outstanding, B.CurrencySymbol, A.CurrencyRate, A.RevalueRate, A.LastModified, A.LastModifiedUserID, A.CreatedTimeStamp, A.CreatedUserID " +
                      "UNION ALL " +
                      "SELECT " + ReportBuilderString() + "A.DocKey, A.DocNo, A.DebtorCode, A.Description, A.DocDate, A.DueDate, A.SalesAgent, " +
                      "A.CurrencyCode, DocType = 'DN', A.DisplayTerm, A.NetTotal AS Amount, A.LocalNetTotal AS LocalAmount, 0.0 AS Outstanding, " +
                      "B.CurrencySymbol, -SUM(ISNULL(D.LocalInvoiceAmt, 0)) AS LocalOutstanding, " +
                           " LocalCurrencyRate = CASE WHEN A.RevalueRate IS NOT NULL THEN A.RevalueRate ELSE A.CurrencyRate END," +
                           "A.LastModified, A.LastModifiedUserID, A.CreatedTimeStamp, A.CreatedUserID " +
                      "FROM ARDN A " +
                      "INNER JOIN Debtor ON A.DebtorCode = Debtor.AccNo " +
                      "LEFT OUTER JOIN Currency B ON A.CurrencyCode = B.CurrencyCode " +
                      "LEFT OUTER JOIN ARContraKnockOff C ON A.DocKey = C.KnockOffDocKey " +
                      "LEFT OUTER JOIN ARContraKnockOffDetail D ON C.KnockOffKey = D.KnockOffKey " +
                      "WHERE A.DocDate <= @ReportDate AND A.Cancelled = 'F' " + whereClause +
                      "GROUP BY A.DocKey, A.DocNo, A.DebtorCode, A.Description, A.DocDate, A.DueDate, A.SalesAgent, A.CurrencyCode, " +
                      "A.DisplayTerm, A.NetTotal, A.LocalNetTotal, A.Outstanding, B.CurrencySymbol, A.CurrencyRate, A.RevalueRate, A.LastModified, A.LastModifiedUserID, A.CreatedTimeStamp, A.CreatedUserID " +
                      ") A " +
                      "INNER JOIN Debtor ON A.DebtorCode = Debtor.AccNo " +
                      "GROUP BY A.DocKey, A.DocNo, A.DebtorCode, A.Description, A.DocDate, A.DueDate, A.SalesAgent, A.CurrencyCode, " +
                      "A.DocType, A.DisplayTerm, A.Amount, A.LocalAmount, A.CurrencySymbol, A.LocalCurrencyRate, Debtor.CompanyName, Debtor.DebtorType, Debtor.AreaCode, " +
                      "Debtor.SalesAgent, Debtor.CurrencyCode, Debtor.Phone1, Debtor.RegisterNo, Debtor.NatureOfBusiness, Debtor.WebURL, Debtor.EmailAddress, " +
                      "Debtor.CreditLimit, Debtor.OverDueLimit, A.LastModified, A.LastModifiedUserID, A.CreatedTimeStamp, A.CreatedUserID ";
            }

            cmd.CommandText = sql;
            cmd.CommandTimeout = this.myCommandTimeOut;

            try
            {
                conn.Open();
                // One @ReportDate serves every UNION branch of the statement.
                cmd.Parameters.AddWithValue("@ReportDate", myReportDate);
                SqlDataAdapter adp = new SqlDataAdapter(cmd);
                adp.Fill(myResultDataSet, MAINTRANSACTIONTEMPTABLENAME);
            }
            catch (SqlException e)
            {
                DataError.HandleSqlException(e);
            }
            finally
            {
                conn.Close();
                conn.Dispose();
            }

            // The key is set after the connection is released. It needs DocKey to be unique across
            // the invoice and debit note rows, since the DataTable rejects a key with duplicate
            // values.
            DataColumn[] keys = new DataColumn[] { myResultDataSet.Tables[MAINTRANSACTIONTEMPTABLENAME].Columns["DocKey"] };
            myResultDataSet.Tables[MAINTRANSACTIONTEMPTABLENAME].PrimaryKey = keys;
        }

        protected override void QueryKnockOffDocument()
        {
            SqlConnection conn = new SqlConnection(myDBSetting.ConnectionString);
            SqlCommand cmdPayment = new SqlCommand();
            SqlCommand cmdCN = new SqlCommand();
            SqlCommand cmdContra = new SqlCommand();
            cmdPayment.Connection = conn;
            cmdCN.Connection = conn;
            cmdContra.Connection = conn;
            // Each command gets its own GetWhereSql call, because filter parameters are added to
            // the command passed in, and a fragment built on one command cannot run on another.
            string whereClause = GetWhereSql(cmdPayment, "A.SalesAgent");

            if (whereClause.Length != 0)
            {
                whereClause = "AND " + whereClause;
            }

            string sql;

            // Account-currency shape: SUM(C.Amount) totals every qualifying payment knock-off per
            // document. The inner join to ARPayment keeps only knock-offs whose payment document
            // row exists. Both UNION branches splice in ReportBuilderString at the same position,
            // so their columns line up.
            if (myMultiCurrencyMethod == MultiCurrencyMethod.AccountCurrency)
            {
                sql = "SELECT " + ReportBuilderString() + "A.DocKey, A.DocNo, A.DebtorCode, A.DocDate, A.DueDate, A.SalesAgent, " +
                     "A.CurrencyCode, DocType = 'IN', A.DisplayTerm, A.NetTotal AS Amount, " +
                      "SUM(C.Amount) AS Outstanding, A.DebtorCode AS GroupDebtorCode, Debtor.CompanyName, Debtor.DebtorType, Debtor.AreaCode, E.CurrencySymbol, Debtor.SalesAgent AS DebtorSalesAgent, Debtor.CurrencyCode AS DebtorCurrencyCode, Debtor.Phone1, Debtor.RegisterNo, Debtor.NatureOfBusiness, Debtor.WebURL, Debtor.EmailAddress, " +
                      "Debtor.CreditLimit, Debtor.OverDueLimit " +
                      "FROM ARInvoice A " +
                      "INNER JOIN Debtor ON A.DebtorCode = Debtor.AccNo " +
                      "INNER JOIN ARPaymentKnockOff C ON A.DocKey = C.KnockOffDocKey " +
                      "INNER JOIN ARPayment D ON C.DocKey = D.DocKey " +
                      "LEFT OUTER JOIN Currency E ON A.CurrencyCode = E.CurrencyCode " +
                      "WHERE A.DocDate <= @ReportDate AND C.GainLossDate > @ReportDate " + whereClause +
                    "GROUP BY A.DocKey, A.DocNo, A.DebtorCode, A.DocDate, A.DueDate, A.SalesAgent, A.CurrencyCode, " +
                     "A.DisplayTerm, A.NetTotal, Debtor.CompanyName, Debtor.DebtorType, E.CurrencySymbol, Debtor.AreaCode, Debtor.SalesAgent, Debtor.CurrencyCode, Debtor.Phone1, Debtor.RegisterNo, Debtor.NatureOfBusiness, Debtor.WebURL, Debtor.EmailAddress, " +
                      "Debtor.CreditLimit, Debtor.OverDueLimit " +
                      "UNION ALL " +
                      "SELECT " + ReportBuilderString() + "A.DocKey, A.DocNo, A.DebtorCode, A.DocDate, A.DueDate, A.SalesAgent, " +
                      "A.CurrencyCode, DocType = 'DN', A.DisplayTerm, A.NetTotal AS Amount, " +
                      "SUM(C.Amount) AS Outstanding, A.DebtorCode AS GroupDebtorCode, Debtor.CompanyName, Debtor.DebtorType,  Debtor.AreaCode, E.CurrencySymbol, Debtor.SalesAgent AS DebtorSalesAgent, Debtor.CurrencyCode AS DebtorCurrencyCode, Debtor.Phone1, Debtor.RegisterNo, Debtor.NatureOfBusiness, Debtor.WebURL, Debtor.EmailAddress, " +
                      "Debtor.CreditLimit, Debtor.OverDueLimit " +
                      "FROM ARDN A " +
                      "INNER JOIN Debtor ON A.DebtorCode = Debtor.AccNo " +
                      "INNER JOIN ARPaymentKnockOff C ON A.DocKey = C.KnockOffDocKey " +
                      "INNER JOIN ARPayment D ON C.DocKey = D.DocKey " +
                      "LEFT OUTER JOIN Currency E ON A.CurrencyCode = E.CurrencyCode " +
                      "WHERE A.DocDate <= @ReportDate AND C.GainLossDate > @ReportDate " + whereClause +
                    "GROUP BY A.DocKey, A.DocNo, A.DebtorCode, A.DocDate, A.DueDate, A.SalesAgent, A.CurrencyCode, " +
                     "A.DisplayTerm, A.NetTotal, Debtor.CompanyName, E.CurrencySymbol, Debtor.DebtorType, Debtor.AreaCode, Debtor.SalesAgent, Debtor.CurrencyCode, Debtor.Phone1, Debtor.RegisterNo, Debtor.NatureOfBusiness, Debtor.WebURL, Debtor.EmailAddress, " +
                      "Debtor.CreditLimit, Debtor.OverDueLimit ";
            }
            else
            {
                // Local-currency shape: the inner query groups by B.KnockOffKey, so each
                // knock-off's B.Amount counts once even with several detail rows, while its detail
                // local invoice amounts are summed. The outer query then sums per document.
                // Example: knock-offs of 100 and 50 with detail local amounts 98 and 49 give
                // Outstanding 150 and LocalOutstanding 147. Currency is an inner join here, so a
                // document whose currency has no Currency row drops out.
                sql = "SELECT A.DocKey, A.DocNo, A.DebtorCode, A.DocDate, A.DueDate, A.SalesAgent, " +
                      "A.CurrencyCode, A.DocType, A.DisplayTerm, A.Amount, A.LocalAmount, " +
                      "SUM(A.Outstanding) AS Outstanding, SUM(A.LocalOutstanding) AS LocalOutstanding, A.DebtorCode AS GroupDebtorCode, B.CurrencySymbol, Debtor.CompanyName, Debtor.DebtorType, Debtor.AreaCode, Debtor.SalesAgent AS DebtorSalesAgent, Debtor.CurrencyCode AS DebtorCurrencyCode, Debtor.Phone1, Debtor.RegisterNo, Debtor.NatureOfBusiness, Debtor.WebURL, Debtor.EmailAddress, " +
                      "Debtor.CreditLimit, Debtor.OverDueLimit, A.LocalCurrencyRate " +
                      "FROM (SELECT A.DocKey, A.DocNo, A.DebtorCode, A.DocDate, A.DueDate, A.SalesAgent, A.CurrencyCode, " +
                      "DocType = 'IN', A.DisplayTerm, A.NetTotal AS Amount, A.LocalNetTotal AS LocalAmount, B.Amount AS Outstanding, " +
                      "SUM(ISNULL(D.LocalInvoiceAmt, 0)) AS LocalOutstanding, " +
                      "LocalCurrencyRate = CASE WHEN A.RevalueRate IS NOT NULL THEN A.RevalueRate ELSE A.CurrencyRate END " +
                      "FROM ARInvoice A " +
                           "INNER JOIN Debtor ON A.DebtorCode = Debtor.AccNo " +
                           "INNER JOIN ARPaymentKnockOff B ON A.DocKey = B.KnockOffDocKey " +
                           "INNER JOIN ARPayment C ON B.DocKey = C.DocKey " +
                          "INNER JOIN ARPaymentKnockOffDetail D ON B.KnockOffKey = D.KnockOffKey " +
                      "WHERE A.DocDate <= @ReportDate AND B.GainLossDate > @ReportDate " + whereClause +
                      "GROUP BY A.DocKey, A.DocNo, A.DebtorCode, A.DocDate, A.DueDate, A.SalesAgent, A.CurrencyCode, A.DisplayTerm, " +
                      "A.NetTotal, A.LocalNetTotal, B.KnockOffKey, B.Amount, A.RevalueRate, A.CurrencyRate " +
                      "UNION ALL " +
                      "SELECT A.DocKey, A.DocNo, A.DebtorCode, A.DocDate, A.DueDate, A.SalesAgent, A.CurrencyCode, " +
                      "DocType = 'DN', A.DisplayTerm, A.NetTotal AS Amount, A.LocalNetTotal AS LocalAmount, B.Amount AS Outstanding, " +
                      "SUM(ISNULL(D.LocalInvoiceAmt, 0)) AS LocalOutstanding, " +
                      "LocalCurrencyRate = CASE WHEN A.RevalueRate IS NOT NULL THEN A.RevalueRate ELSE A.CurrencyRate END " +
                      "FROM ARDN A " +
                           "INNER JOIN Debtor ON A.DebtorCode = Debtor.AccNo " +
                           "INNER JOIN ARPaymentKnockOff B ON A.DocKey = B.KnockOffDocKey " +
                           "INNER JOIN ARPayment C ON B.DocKey = C.DocKey " +
                          "INNER JOIN ARPaymentKnockOffDetail D ON B.KnockOffKey = D.KnockOffKey " +
                      "WHERE A.DocDate <= @ReportDate AND B.GainLossDate > @ReportDate " + whereClause +
                      "GROUP BY A.DocKey, A.DocNo, A.DebtorCode, A.DocDate, A.DueDate, A.SalesAgent, A.CurrencyCode, A.DisplayTerm, " +
                      "A.NetTotal, A.LocalNetTotal, B.KnockOffKey, B.Amount, A.RevalueRate, A.CurrencyRate " +
                      ") A " +
                      "INNER JOIN Debtor ON A.DebtorCode = Debtor.AccNo " +
                      "INNER JOIN Currency B ON A.CurrencyCode = B.CurrencyCode " +
                      "GROUP BY A.DocKey, A.DocNo, A.DebtorCode, A.DocDate, A.DueDate, A.SalesAgent, A.CurrencyCode, A.DocType, A.DisplayTerm, " +
                      "A.Amount, A.LocalAmount, B.CurrencySymbol, Debtor.CompanyName, Debtor.DebtorType, Debtor.AreaCode, Debtor.SalesAgent, Debtor.CurrencyCode, Debtor.Phone1, Debtor.RegisterNo, Debtor.NatureOfBusiness, Debtor.WebURL, Debtor.EmailAddress, " +
                      "Debtor.CreditLimit, Debtor.OverDueLimit, A.LocalCurrencyRate ";
            }


            cmdPayment.CommandText = sql;
            cmdPayment.CommandTimeout = this.myCommandTimeOut;


            // Rebuilt on cmdCN. The credit note queries mirror the payment ones, using
            // ARCNKnockOff, ARCN and ARCNKnockOffDetail.
            whereClause = GetWhereSql(cmdCN, "A.SalesAgent");

            if (whereClause.Length != 0)
            {
                whereClause = "AND " + whereClause;
            }

            if (myMultiCurrencyMethod == MultiCurrencyMethod.AccountCurrency)
            {
                sql = "SELECT " + ReportBuilderString() + "A.DocKey, A.DocNo, A.DebtorCode, A.DocDate, A.DueDate, A.SalesAgent, " +
                     "A.CurrencyCode, DocType = 'IN', A.DisplayTerm, A.NetTotal AS Amount, " +
                      "SUM(C.Amount) AS Outstanding, A.DebtorCode AS GroupDebtorCode, Debtor.CompanyName, Debtor.DebtorType, Debtor.AreaCode, E.CurrencySymbol, Debtor.SalesAgent AS DebtorSalesAgent, Debtor.CurrencyCode AS DebtorCurrencyCode, Debtor.Phone1, Debtor.RegisterNo, Debtor.NatureOfBusiness, Debtor.WebURL, Debtor.EmailAddress, " +
                      "Debtor.CreditLimit, Debtor.OverDueLimit " +
                      "FROM ARInvoice A " +
                      "INNER JOIN Debtor ON A.DebtorCode = Debtor.AccNo " +
                      "INNER JOIN ARCNKnockOff C ON A.DocKey = C.KnockOffDocKey " +
                      "INNER JOIN ARCN D ON C.DocKey = D.DocKey " +
                      "LEFT OUTER JOIN Currency E ON A.CurrencyCode = E.CurrencyCode " +
                      "WHERE A.DocDate <= @ReportDate AND C.GainLossDate > @ReportDate " + whereClause +
                      "GROUP BY A.DocKey, A.DocNo, A.DebtorCode, A.DocDate, A.DueDate, A.SalesAgent, A.CurrencyCode, " +
                      "A.DisplayTerm, A.NetTotal, Debtor.CompanyName, E.CurrencySymbol, Debtor.DebtorType, Debtor.AreaCode, Debtor.SalesAgent, Debtor.CurrencyCode, Debtor.Phone1, Debtor.RegisterNo, Debtor.NatureOfBusiness, Debtor.WebURL, Debtor.EmailAddress, " +
                      "Debtor.CreditLimit, Debtor.OverDueLimit " +
                      "UNION ALL " +
                      "SELECT " + ReportBuilderString() + "A.DocKey, A.DocNo, A.DebtorCode, A.DocDate, A.DueDate, A.SalesAgent, " +
                      "A.CurrencyCode, DocType = 'DN', A.DisplayTerm, A.NetTotal AS Amount, " +
                      "SUM(C.Amount) AS Outstanding, A.DebtorCode AS GroupDebtorCode, Debtor.CompanyName, Debtor.DebtorType, Debtor.AreaCode, E.CurrencySymbol, Debtor.SalesAgent AS DebtorSalesAgent, Debtor.CurrencyCode AS DebtorCurrencyCode, Debtor.Phone1, Debtor.RegisterNo, Debtor.NatureOfBusiness, Debtor.WebURL, Debtor.EmailAddress, " +
                      "Debtor.CreditLimit, Debtor.OverDueLimit " +
                      "FROM ARDN A " +
                      "INNER JOIN Debtor ON A.DebtorCode = Debtor.AccNo " +
                      "INNER JOIN ARCNKnockOff C ON A.DocKey = C.KnockOffDocKey " +
                      "INNER JOIN ARCN D ON C.DocKey = D.DocKey " +
                      "LEFT OUTER JOIN Currency E ON A.CurrencyCode = E.CurrencyCode " +
                      "WHERE A.DocDate <= @ReportDate AND C.GainLossDate > @ReportDate " + whereClause +
                      "GROUP BY A.DocKey, A.DocNo, A.DebtorCode, A.DocDate, A.DueDate, A.SalesAgent, A.CurrencyCode, " +
                      "A.DisplayTerm, A.NetTotal, Debtor.CompanyName, E.CurrencySymbol, Debtor.DebtorType,  Debtor.AreaCode, Debtor.SalesAgent, Debtor.CurrencyCode, Debtor.Phone1, Debtor.RegisterNo, Debtor.NatureOfBusiness, Debtor.WebURL, Debtor.EmailAddress, " +
                      "Debtor.CreditLimit, Debtor.OverDueLimit ";
            }
            else
            {
                // Same two-level local shape as the payment version: grouping per knock-off first,
                // then summing per document.
                sql = "SELECT A.DocKey, A.DocNo, A.DebtorCode, A.DocDate, A.DueDate, A.SalesAgent, " +
                      "A.CurrencyCode, A.DocType, A.DisplayTerm, A.Amount, A.LocalAmount, " +
                      "SUM(A.Outstanding) AS Outstanding, SUM(A.LocalOutstanding) AS LocalOutstanding, A.DebtorCode AS GroupDebtorCode, B.CurrencySymbol, Debtor.CompanyName, Debtor.DebtorType, Debtor.AreaCode, Debtor.SalesAgent AS DebtorSalesAgent, Debtor.CurrencyCode AS DebtorCurrencyCode, Debtor.Phone1, Debtor.RegisterNo, Debtor.NatureOfBusiness, Debtor.WebURL, Debtor.EmailAddress, " +
                      "Debtor.CreditLimit, Debtor.OverDueLimit, A.LocalCurrencyRate " +
                      "FROM (SELECT A.DocKey, A.DocNo, A.DebtorCode, A.DocDate, A.DueDate, A.SalesAgent, A.CurrencyCode, " +
                      "DocType = 'IN', A.DisplayTerm, A.NetTotal AS Amount, A.LocalNetTotal AS LocalAmount, B.Amount AS Outstanding, " +
                      "SUM(ISNULL(D.LocalInvoiceAmt, 0)) AS LocalOutstanding, " +
                      "LocalCurrencyRate = CASE WHEN A.RevalueRate IS NOT NULL THEN A.RevalueRate ELSE A.CurrencyRate END " +
                      "FROM ARInvoice A " +
                           "INNER JOIN Debtor ON A.DebtorCode = Debtor.AccNo " +
                           "INNER JOIN ARCNKnockOff B ON A.DocKey = B.KnockOffDocKey " +
                           "INNER JOIN ARCN C ON B.DocKey = C.DocKey " +
                         "INNER JOIN ARCNKnockOffDetail D ON B.KnockOffKey = D.KnockOffKey " +
                      "WHERE A.DocDate <= @ReportDate AND B.GainLossDate > @ReportDate " + whereClause +
                      "GROUP BY A.DocKey, A.DocNo, A.DebtorCode, A.DocDate, A.DueDate, A.SalesAgent, A.CurrencyCode, A.DisplayTerm, " +
                      "A.NetTotal, A.LocalNetTotal, B.KnockOffKey, B.Amount, A.RevalueRate, A.CurrencyRate " +
                      "UNION ALL " +
                      "SELECT A.DocKey, A.DocNo, A.DebtorCode, A.DocDate, A.DueDate, A.SalesAgent, A.CurrencyCode, " +
                      "DocType = 'DN', A.DisplayTerm, A.NetTotal AS Amount, A.LocalNetTotal AS LocalAmount, B.Amount AS Outstanding, " +
                      "SUM(ISNULL(D.LocalInvoiceAmt, 0)) AS LocalOutstanding, " +
                      "LocalCurrencyRate = CASE WHEN A.RevalueRate IS NOT NULL THEN A.RevalueRate ELSE A.CurrencyRate END " +
                      "FROM ARDN A " +
                           "INNER JOIN Debtor ON A.DebtorCode = Debtor.AccNo " +
                           "INNER JOIN ARCNKnockOff B ON A.DocKey = B.KnockOffDocKey " +
                           "INNER JOIN ARCN C ON B.DocKey = C.DocKey " +
                         "INNER JOIN ARCNKnockOffDetail D ON B.KnockOffKey = D.KnockOffKey " +
                      "WHERE A.DocDate <= @ReportDate AND B.GainLossDate > @ReportDate " + whereClause +
                      "GROUP BY A.DocKey, A.DocNo, A.DebtorCode, A.DocDate, A.DueDate, A.SalesAgent, A.CurrencyCode, A.DisplayTerm, " +
                      "A.NetTotal, A.LocalNetTotal, B.KnockOffKey, B.Amount, A.RevalueRate, A.CurrencyRate " +
                      ") A " +
                      "INNER JOIN Debtor ON A.DebtorCode = Debtor.AccNo " +
                      "INNER JOIN Currency B ON A.CurrencyCode = B.CurrencyCode " +
                      "GROUP BY A.DocKey, A.DocNo, A.DebtorCode, A.DocDate, A.DueDate, A.SalesAgent, A.CurrencyCode, A.DocType, A.DisplayTerm, " +
                      "A.Amount, A.LocalAmount, B.CurrencySymbol, Debtor.CompanyName, Debtor.DebtorType, Debtor.AreaCode, Debtor.SalesAgent, Debtor.CurrencyCode, Debtor.Phone1, Debtor.RegisterNo, Debtor.NatureOfBusiness, Debtor.WebURL, Debtor.EmailAddress, " +
                      "Debtor.CreditLimit, Debtor.OverDueLimit, A.LocalCurrencyRate ";
            }


            cmdCN.CommandText = sql;
            cmdCN.CommandTimeout = this.myCommandTimeOut;

            // Rebuilt on cmdContra. The contra queries join ARContraKnockOff and ARAPContra, with
            // ARContraKnockOffDetail in the local shape.
            whereClause = GetWhereSql(cmdContra, "A.SalesAgent");

            if (whereClause.Length != 0)
            {
                whereClause = "AND " + whereClause;
            }

            if (myMultiCurrencyMethod == MultiCurrencyMethod.AccountCurrency)
            {
                sql = "SELECT " + ReportBuilderString() + "A.DocKey, A.DocNo, A.DebtorCode, A.DocDate, A.DueDate, A.SalesAgent, " +
                     "A.CurrencyCode, DocType = 'IN', A.DisplayTerm, A.NetTotal AS Amount, " +
                      "SUM(C.Amount) AS Outstanding, A.DebtorCode AS GroupDebtorCode, Debtor.CompanyName, Debtor.DebtorType, Debtor.AreaCode, E.CurrencySymbol, Debtor.SalesAgent AS DebtorSalesAgent, Debtor.CurrencyCode AS DebtorCurrencyCode, Debtor.Phone1, Debtor.RegisterNo, Debtor.NatureOfBusiness, Debtor.WebURL, Debtor.EmailAddress, " +
                      "Debtor.CreditLimit, Debtor.OverDueLimit " +
                      "FROM ARInvoice A " +
                      "INNER JOIN Debtor ON A.DebtorCode = Debtor.AccNo " +
                      "INNER JOIN ARContraKnockOff C ON A.DocKey = C.KnockOffDocKey " +
                      "INNER JOIN ARAPContra D ON C.DocKey = D.DocKey " +
                      "LEFT OUTER JOIN Currency E ON A.CurrencyCode = E.CurrencyCode " +
                      "WHERE A.DocDate <= @ReportDate AND C.GainLossDate > @ReportDate " + whereClause +
                      "GROUP BY A.DocKey, A.DocNo, A.DebtorCode, A.DocDate, A.DueDate, A.SalesAgent, A.CurrencyCode, " +
                      "A.DisplayTerm, A.NetTotal, Debtor.CompanyName, E.CurrencySymbol, Debtor.DebtorType,  Debtor.AreaCode, Debtor.SalesAgent, Debtor.CurrencyCode, Debtor.Phone1, Debtor.RegisterNo, Debtor.NatureOfBusiness, Debtor.WebURL, Debtor.EmailAddress, " +
                      "Debtor.CreditLimit, Debtor.OverDueLimit " +
                      "UNION ALL " +
                      "SELECT " + ReportBuilderString() + "A.DocKey, A.DocNo, A.DebtorCode, A.DocDate, A.DueDate, A.SalesAgent, " +
                      "A.CurrencyCode, DocType = 'DN', A.DisplayTerm, A.NetTotal AS Amount, " +
                      "SUM(C.Amount) AS Outstanding, A.DebtorCode AS GroupDebtorCode, Debtor.CompanyName, Debtor.DebtorType, Debtor.AreaCode, E.CurrencySymbol, Debtor.SalesAgent AS DebtorSalesAgent, Debtor.CurrencyCode AS DebtorCurrencyCode, Debtor.Phone1, Debtor.RegisterNo, Debtor.NatureOfBusiness, Debtor.WebURL, Debtor.EmailAddress, " +
                      "Debtor.CreditLimit, Debtor.OverDueLimit " +
                      "FROM ARDN A " +
                      "INNER JOIN Debtor ON A.DebtorCode = Debtor.AccNo " +
                      "INNER JOIN ARContraKnockOff C ON A.DocKey = C.KnockOffDocKey " +
                      "INNER JOIN ARAPContra D ON C.DocKey = D.DocKey " +
                      "LEFT OUTER JOIN Currency E ON A.CurrencyCode = E.CurrencyCode " +
                      "WHERE A.DocDate <= @ReportDate AND C.GainLossDate > @ReportDate " + whereClause +
                      "GROUP BY A.DocKey, A.DocNo, A.DebtorCode, A.DocDate, A.DueDate, A.SalesAgent, A.CurrencyCode, " +
                      "A.DisplayTerm, A.NetTotal, Debtor.CompanyName, E.CurrencySymbol, Debtor.DebtorType, Debtor.AreaCode, Debtor.SalesAgent, Debtor.CurrencyCode, Debtor.Phone1, Debtor.RegisterNo, Debtor.NatureOfBusiness, Debtor.WebURL, Debtor.EmailAddress, " +
                      "Debtor.CreditLimit, Debtor.OverDueLimit ";


            }
            else
            {
                sql = "SELECT A.DocKey, A.DocNo, A.DebtorCode, A.DocDate, A.DueDate, A.SalesAgent, " +
                      "A.CurrencyCode, A.DocType, A.DisplayTerm, A.Amount, A.LocalAmount, " +
                      "SUM(A.Outstanding) AS Outstanding, SUM(A.LocalOutstanding) AS LocalOutstanding, A.DebtorCode AS GroupDebtorCode, B.CurrencySymbol, " +
                      "Debtor.CompanyName, Debtor.DebtorType, Debtor.AreaCode, Debtor.SalesAgent AS DebtorSalesAgent, Debtor.CurrencyCode AS DebtorCurrencyCode, Debtor.Phone1, Debtor.RegisterNo, Debtor.NatureOfBusiness, Debtor.WebURL, Debtor.EmailAddress, " +
                      "Debtor.CreditLimit, Debtor.OverDueLimit, A.LocalCurrencyRate " +
                      "FROM (SELECT A.DocKey, A.DocNo, A.DebtorCode, A.DocDate, A.DueDate, A.SalesAgent, A.CurrencyCode, " +
                      "DocType = 'IN', A.DisplayTerm, A.NetTotal AS Amount, A.LocalNetTotal AS LocalAmount, B.Amount AS Outstanding, " +
                      "SUM(ISNULL(D.LocalInvoiceAmt, 0)) AS LocalOutstanding, " +
                      "LocalCurrencyRate = CASE WHEN A.RevalueRate IS NOT NULL THEN A.RevalueRate ELSE A.CurrencyRate END " +
                      "FROM ARInvoice A " +
                           "INNER JOIN Debtor ON A.DebtorCode = Debtor.AccNo " +
                           "INNER JOIN ARContraKnockOff B ON A.DocKey = B.KnockOffDocKey " +
                           "INNER JOIN ARAPContra C ON B.DocKey = C.DocKey " +
                          "INNER JOIN ARContraKnockOffDetail D ON B.KnockOffKey = D.KnockOffKey " +
                      "WHERE A.DocDate <= @ReportDate AND B.GainLossDate > @ReportDate " + whereClause +
                      "GROUP BY A.DocKey, A.DocNo, A.DebtorCode, A.DocDate, A.DueDate, A.SalesAgent, A.CurrencyCode, A.DisplayTerm, " +
                      "A.NetTotal, A.LocalNetTotal, B.KnockOffKey, B.Amount, A.RevalueRate, A.CurrencyRate " +
                      "UNION ALL " +
                      "SELECT A.DocKey, A.DocNo, A.DebtorCode, A.DocDate, A.DueDate, A.SalesAgent, A.CurrencyCode, " +
                      "DocType = 'DN', A.DisplayTerm, A.NetTotal AS Amount, A.LocalNetTotal AS LocalAmount, B.Amount AS Outstanding, " +
                      "SUM(ISNULL(D.LocalInvoiceAmt, 0)) AS LocalOutstanding, " +
                      "LocalCurrencyRate = CASE WHEN A.RevalueRate IS NOT NULL THEN A.RevalueRate ELSE A.CurrencyRate END " +
                      "FROM ARDN A " +
                           "INNER JOIN Debtor ON A.DebtorCode = Debtor.AccNo " +
                           "INNER JOIN ARContraKnockOff B ON A.DocKey = B.KnockOffDocKey " +
                           "INNER JOIN ARAPContra C ON B.DocKey = C.DocKey " +
                          "INNER JOIN ARContraKnockOffDetail D ON B.KnockOffKey = D.KnockOffKey " +
                      "WHERE A.DocDate <= @ReportDate AND B.GainLossDate > @ReportDate " + whereClause +
                      "GROUP BY A.DocKey, A.DocNo, A.DebtorCode, A.DocDate, A.DueDate, A.SalesAgent, A.CurrencyCode, A.DisplayTerm, " +
                      "A.NetTotal, A.LocalNetTotal, B.KnockOffKey, B.Amount, A.RevalueRate, A.CurrencyRate " +
                      ") A " +
                      "INNER JOIN Debtor ON A.DebtorCode = Debtor.AccNo " +
                      "INNER JOIN Currency B ON A.CurrencyCode = B.CurrencyCode " +
                      "GROUP BY A.DocKey, A.DocNo, A.DebtorCode, A.DocDate, A.DueDate, A.SalesAgent, A.CurrencyCode, A.DocType, A.DisplayTerm, " +
                      "A.Amount, A.LocalAmount, B.CurrencySymbol, Debtor.CompanyName, Debtor.DebtorType,  Debtor.AreaCode, Debtor.SalesAgent, Debtor.CurrencyCode, Debtor.Phone1, Debtor.RegisterNo, Debtor.NatureOfBusiness, Debtor.WebURL, Debtor.EmailAddress, " +
                      "Debtor.CreditLimit, Debtor.OverDueLimit, A.LocalCurrencyRate ";
            }

            cmdContra.CommandText = sql;
            cmdContra.CommandTimeout = this.myCommandTimeOut;


            try
            {
                // The connection is opened once and reused by three adapters. Fill leaves an
                // already open connection open, so the finally block closes it after all three. If
                // an earlier fill throws, the later tables are not filled.
                conn.Open();
                // Each command needs its own @ReportDate, since parameters belong to a single
                // command.
                cmdPayment.Parameters.AddWithValue("@ReportDate", myReportDate);
                SqlDataAdapter adpPayment = new SqlDataAdapter(cmdPayment);
                adpPayment.Fill(myResultDataSet, PAYMENTTRANSACTIONTABLENAME);

                cmdCN.Parameters.AddWithValue("@ReportDate", myReportDate);
                SqlDataAdapter adpCN = new SqlDataAdapter(cmdCN);
                adpCN.Fill(myResultDataSet, CNTRANSACTIONTABLENAME);

                cmdContra.Parameters.AddWithValue("@ReportDate", myReportDate);
                SqlDataAdapter adpContra = new SqlDataAdapter(cmdContra);
                adpContra.Fill(myResultDataSet, CONTRATRANSACTIONTABLENAME);
            }
            catch (SqlException e)
            {
                DataError.HandleSqlException(e);
            }
            finally
            {
                conn.Close();
                conn.Dispose();
            }
        }

        protected override void QueryGainLoss()
        {
            if (myMultiCurrencyMethod != MultiCurrencyMethod.LocalCurrencyByDocument)
            {
                return;
            }

            SqlConnection conn = new SqlConnection(myDBSetting.ConnectionString);
            SqlCommand cmd = new SqlCommand();
            cmd.Connection = conn;

            string whereClause = GetWhereSql(cmd, "A.SalesAgent");

            if (whereClause.Length != 0)
            {
                whereClause = "AND " + whereClause;
            }

            // {0} receives the union of the pieces below, and the outer query sums them so each
            // DocKey gets one row. Only this template is parsed by string.Format, so braces inside
            // the pieces are inserted as plain text.
            string sql = "SELECT A.DocKey, SUM(A.GainLoss) AS GainLoss FROM ({0}) A GROUP BY A.DocKey ";

            // Payment pieces, for invoices then debit notes. A knock-off whose payment is dated
            // after @ReportDate but whose GainLossDate is on or before it adds LocalPaymentAmt −
            // LocalInvoiceAmt. One whose payment is on or before @ReportDate but whose
            // GainLossDate is after it subtracts that difference. It does so only when the
            // document still has Outstanding above 0 or the payment is not fully used by
            // knock-offs and refunds. Details with no difference are skipped. Example: a
            // difference of 12 adds 12 in the first case and −12 in the second.
            string paymentSql =
                "SELECT A.DocKey, SUM(D.LocalPaymentAmt - D.LocalInvoiceAmt) AS GainLoss " +
                "FROM ARInvoice A INNER JOIN ARPaymentKnockOff B ON A.DocKey = B.KnockOffDocKey INNER JOIN ARPayment C ON B.DocKey = C.DocKey " +
                "INNER JOIN Debtor ON A.DebtorCode = Debtor.AccNo " +
                "INNER JOIN ARPaymentKnockOffDetail D ON B.KnockOffKey = D.KnockOffKey " +
                "WHERE C.DocDate > @ReportDate AND A.DocDate <= @ReportDate AND B.GainLossDate <= @ReportDate And (D.LocalPaymentAmt - D.LocalInvoiceAmt) <> 0 " + whereClause + " " +
                "GROUP BY A.DocKey " +
                "UNION ALL " +
                "SELECT A.DocKey, -SUM(D.LocalPaymentAmt - D.LocalInvoiceAmt) AS GainLoss " +
                "FROM ARInvoice A INNER JOIN ARPaymentKnockOff B ON A.DocKey = B.KnockOffDocKey INNER JOIN ARPayment C ON B.DocKey = C.DocKey " +
                "INNER JOIN Debtor ON A.DebtorCode = Debtor.AccNo " +
                "INNER JOIN ARPaymentKnockOffDetail D ON B.KnockOffKey = D.KnockOffKey " +
                "WHERE C.DocDate <= @ReportDate AND A.DocDate <= @ReportDate AND (A.Outstanding > 0 OR C.PaymentAmt <> C.KnockOffAmt + C.RefundAmt) AND B.GainLossDate > @ReportDate And (D.LocalPaymentAmt - D.LocalInvoiceAmt) <> 0 " + whereClause + " " +
                "GROUP BY A.DocKey " +
                "UNION ALL " +
                "SELECT A.DocKey, SUM(D.LocalPaymentAmt - D.LocalInvoiceAmt) AS GainLoss " +
                "FROM ARDN A INNER JOIN ARPaymentKnockOff B ON A.DocKey = B.KnockOffDocKey INNER JOIN ARPayment C ON B.DocKey = C.DocKey " +
                "INNER JOIN Debtor ON A.DebtorCode = Debtor.AccNo " +
                "INNER JOIN ARPaymentKnockOffDetail D ON B.KnockOffKey = D.KnockOffKey " +
                "WHERE C.DocDate > @ReportDate AND A.DocDate <= @ReportDate AND B.GainLossDate <= @ReportDate And (D.LocalPaymentAmt - D.LocalInvoiceAmt) <> 0 " + whereClause + " " +
                "GROUP BY A.DocKey " +
                "UNION ALL " +
                "SELECT A.DocKey, -SUM(D.LocalPaymentAmt - D.LocalInvoiceAmt) AS GainLoss " +
                "FROM ARDN A INNER JOIN ARPaymentKnockOff B ON A.DocKey = B.KnockOffDocKey INNER JOIN ARPayment C ON B.DocKey = C.DocKey " +
                "INNER JOIN Debtor ON A.DebtorCode = Debtor.AccNo " +
                "INNER JOIN ARPaymentKnockOffDetail D ON B.KnockOffKey = D.KnockOffKey " +
                "WHERE C.DocDate <= @ReportDate AND A.DocDate <= @ReportDate AND (A.Outstanding > 0 OR C.PaymentAmt <> C.KnockOffAmt + C.RefundAmt) AND B.GainLossDate > @ReportDate And (D.LocalPaymentAmt - D.LocalInvoiceAmt) <> 0 " + whereClause + " " +
                "GROUP BY A.DocKey ";

            // Credit note pieces follow the payment pattern, using LocalCNAmt and testing the
            // credit note's NetTotal against KnockOffAmt plus RefundAmt.
            string cnSql =
                "SELECT A.DocKey, SUM(D.LocalCNAmt - D.LocalInvoiceAmt) AS GainLoss " +
                "FROM ARInvoice A INNER JOIN ARCNKnockOff B ON A.DocKey = B.KnockOffDocKey INNER JOIN ARCN C ON B.DocKey = C.DocKey " +
                "INNER JOIN Debtor ON A.DebtorCode = Debtor.AccNo " +
                "INNER JOIN ARCNKnockOffDetail D ON B.KnockOffKey = D.KnockOffKey " +
                "WHERE C.DocDate > @ReportDate AND A.DocDate <= @ReportDate  AND B.GainLossDate <= @ReportDate And (D.LocalCNAmt - D.LocalInvoiceAmt) <> 0 " + whereClause + " " +
                "GROUP BY A.DocKey " +

                "UNION ALL " +
                "SELECT A.DocKey, -SUM(D.LocalCNAmt - D.LocalInvoiceAmt) AS GainLoss " +
                "FROM ARInvoice A INNER JOIN ARCNKnockOff B ON A.DocKey = B.KnockOffDocKey INNER JOIN ARCN C ON B.DocKey = C.DocKey " +
                "INNER JOIN Debtor ON A.DebtorCode = Debtor.AccNo " +
                "INNER JOIN ARCNKnockOffDetail D ON B.KnockOffKey = D.KnockOffKey " +
                "WHERE C.DocDate <= @ReportDate AND A.DocDate <= @ReportDate AND (A.Outstanding > 0 OR C.NetTotal <> C.KnockOffAmt + C.RefundAmt) AND B.GainLossDate > @ReportDate And (D.LocalCNAmt - D.LocalInvoiceAmt) <> 0 " + whereClause + " " +
                "GROUP BY A.DocKey " +

                "UNION ALL " +
                "SELECT A.DocKey, SUM(D.LocalCNAmt - D.LocalInvoiceAmt) AS GainLoss " +
                "FROM ARDN A INNER JOIN ARCNKnockOff B ON A.DocKey = B.KnockOffDocKey INNER JOIN ARCN C ON B.DocKey = C.DocKey " +
                "INNER JOIN Debtor ON A.DebtorCode = Debtor.AccNo " +
                "INNER JOIN ARCNKnockOffDetail D ON B.KnockOffKey = D.KnockOffKey " +
                "WHERE C.DocDate > @ReportDate AND A.DocDate <= @ReportDate  AND B.GainLossDate <= @ReportDate And (D.LocalCNAmt - D.LocalInvoiceAmt) <> 0 " + whereClause + " " +
                "GROUP BY A.DocKey " +

                "UNION ALL " +
                "SELECT A.DocKey, -SUM(D.LocalCNAmt - D.LocalInvoiceAmt) AS GainLoss " +
                "FROM ARDN A INNER JOIN ARCNKnockOff B ON A.DocKey = B.KnockOffDocKey INNER JOIN ARCN C ON B.DocKey = C.DocKey " +
                "INNER JOIN Debtor ON A.DebtorCode = Debtor.AccNo " +
                "INNER JOIN ARCNKnockOffDetail D ON B.KnockOffKey = D.KnockOffKey " +
                "WHERE C.DocDate <= @ReportDate AND A.DocDate <= @ReportDate AND (A.Outstanding > 0 OR C.NetTotal <> C.KnockOffAmt + C.RefundAmt) AND B.GainLossDate > @ReportDate And (D.LocalCNAmt - D.LocalInvoiceAmt) <> 0 " + whereClause + " " +
                "GROUP BY A.DocKey ";

            // Contra pieces follow the same pattern with LocalContraAmt, testing the contra's
            // NetTotal against ARKnockOffAmt, with no refund amount involved.
            string contraSql =
                "SELECT A.DocKey, SUM(D.LocalContraAmt - D.LocalInvoiceAmt) AS GainLoss " +
                "FROM ARInvoice A INNER JOIN ARContraKnockOff B ON A.DocKey = B.KnockOffDocKey INNER JOIN ARAPContra C ON B.DocKey = C.DocKey " +
                "INNER JOIN Debtor ON A.DebtorCode = Debtor.AccNo " +
                "INNER JOIN ARContraKnockOffDetail D ON B.KnockOffKey = D.KnockOffKey " +
                "WHERE C.DocDate > @ReportDate AND A.DocDate <= @ReportDate  AND B.GainLossDate <= @ReportDate And (D.LocalContraAmt - D.LocalInvoiceAmt) <> 0 " + whereClause + " " +
                "GROUP BY A.DocKey " +

                "UNION ALL " +
                "SELECT A.DocKey, -SUM(D.LocalContraAmt - D.LocalInvoiceAmt) AS GainLoss " +
                "FROM ARInvoice A INNER JOIN ARContraKnockOff B ON A.DocKey = B.KnockOffDocKey INNER JOIN ARAPContra C ON B.DocKey = C.DocKey " +
                "INNER JOIN Debtor ON A.DebtorCode = Debtor.AccNo " +
                "INNER JOIN ARContraKnockOffDetail D ON B.KnockOffKey = D.KnockOffKey " +
                "WHERE C.DocDate <= @ReportDate AND A.DocDate <= @ReportDate AND (A.Outstanding > 0 OR C.NetTotal <> C.ARKnockOffAmt) AND B.GainLossDate > @ReportDate And (D.LocalContraAmt - D.LocalInvoiceAmt) <> 0 " + whereClause + " " +
                "GROUP BY A.DocKey " +

                "UNION ALL " +
                "SELECT A.DocKey, SUM(D.LocalContraAmt - D.LocalInvoiceAmt) AS GainLoss " +
                "FROM ARDN A INNER JOIN ARContraKnockOff B ON A.DocKey = B.KnockOffDocKey INNER JOIN ARAPContra C ON B.DocKey = C.DocKey " +
                "INNER JOIN Debtor ON A.DebtorCode = Debtor.AccNo " +
                "INNER JOIN ARContraKnockOffDetail D ON B.KnockOffKey = D.KnockOffKey " +
                "WHERE C.DocDate > @ReportDate AND A.DocDate <= @ReportDate  AND B.GainLossDate <= @ReportDate And (D.LocalContraAmt - D.LocalInvoiceAmt) <> 0 " + whereClause + " " +
                "GROUP BY A.DocKey " +

                "UNION ALL " +
                "SELECT A.DocKey, -SUM(D.LocalContraAmt - D.LocalInvoiceAmt) AS GainLoss " +
                "FROM ARDN A INNER JOIN ARContraKnockOff B ON A.DocKey = B.KnockOffDocKey INNER JOIN ARAPContra C ON B.DocKey = C.DocKey " +
                "INNER JOIN Debtor ON A.DebtorCode = Debtor.AccNo " +
                "INNER JOIN ARContraKnockOffDetail D ON B.KnockOffKey = D.KnockOffKey " +
                "WHERE C.DocDate <= @ReportDate AND A.DocDate <= @ReportDate AND (A.Outstanding > 0 OR C.NetTotal <> C.ARKnockOffAmt) AND B.GainLossDate > @ReportDate And (D.LocalContraAmt - D.LocalInvoiceAmt) <> 0 " + whereClause + " " +
                "GROUP BY A.DocKey ";

            // Takes revaluation gain or loss from every FCRevalue dated on or before @ReportDate,
            // matched to invoices and debit notes through FCRevalueDocument. The Debtor join uses
            // the revaluation row's AccNo, and those are the Debtor columns the filter then tests.
            string sqlFCRevalue =
            "SELECT B.DocKey, SUM(B.GainLoss) AS GainLoss " +
            "FROM FCRevalueDocument B INNER JOIN FCRevalue C ON B.FCRevalueKey = C.FCRevalueKey INNER JOIN ARInvoice A ON A.DocKey = B.DocKey " +
            "INNER JOIN Debtor ON B.AccNo = Debtor.AccNo " +
            "WHERE C.DocDate <= @ReportDate " + whereClause + " " +
            "GROUP BY B.DocKey " +
            "UNION ALL " +
            "SELECT B.DocKey, SUM(B.GainLoss) AS GainLoss " +
            "FROM FCRevalueDocument B INNER JOIN FCRevalue C ON B.FCRevalueKey = C.FCRevalueKey INNER JOIN ARDN A ON A.DocKey = B.DocKey " +
            "INNER JOIN Debtor ON B.AccNo = Debtor.AccNo " +
            "WHERE C.DocDate <= @ReportDate " + whereClause + " " +
            "GROUP BY B.DocKey ";

            // Takes unrealized gain or loss only from UnrealizedGainLoss entries dated exactly on
            // @ReportDate; earlier ones are not included.
            string sqlUnrealized =
            "SELECT B.DocKey, SUM(B.GainLoss) AS GainLoss " +
            "FROM UnrealizedGainLossDocument B INNER JOIN UnrealizedGainLoss C ON B.UnrealizedGainLossKey = C.UnrealizedGainLossKey " +
            "INNER JOIN ARInvoice A ON A.DocKey = B.DocKey INNER JOIN Debtor ON B.AccNo = Debtor.AccNo WHERE C.DocDate = @ReportDate " + whereClause + " " +
            "GROUP BY B.DocKey " +
            "UNION ALL " +
            "SELECT B.DocKey, SUM(B.GainLoss) AS GainLoss " +
            "FROM UnrealizedGainLossDocument B INNER JOIN UnrealizedGainLoss C ON B.UnrealizedGainLossKey = C.UnrealizedGainLossKey " +
             "INNER JOIN ARDN A ON A.DocKey = B.DocKey INNER JOIN Debtor ON B.AccNo = Debtor.AccNo WHERE C.DocDate = @ReportDate " + whereClause + " " +
            "GROUP BY B.DocKey ";

            // Revaluation and unrealized pieces are always included. UNION ALL keeps identical
            // rows from different pieces so the outer SUM counts each. Example: a document with
            // revaluation 20 and unrealized −5 on the report date ends with GainLoss 15.
            string timeRevalue = sqlFCRevalue + " UNION ALL " + sqlUnrealized;

            // Knock-off pieces are added only when IsIncludePDCheque is true. Each piece ends with
            // "GROUP BY A.DocKey " and its trailing space, so appending "UNION ALL " keeps the
            // words apart.
            if (IsIncludePDCheque == true)
            {
                timeRevalue = timeRevalue + " UNION ALL " + paymentSql + "UNION ALL " + cnSql + "UNION ALL " + contraSql;
            }

            // whereClause and its parameters were built once on cmd and repeat in every piece, and
            // one @ReportDate parameter serves them all.
            cmd.CommandText = string.Format(sql, timeRevalue);
            cmd.CommandTimeout = this.myCommandTimeOut;
            cmd.Parameters.AddWithValue("@ReportDate", myReportDate);
            try
            {
                conn.Open();
                SqlDataAdapter adpCN = new SqlDataAdapter(cmd);
                adpCN.Fill(myResultDataSet, GAINLOSSREVALUETABLENAME);
            }
            catch (SqlException e)
            {
                DataError.HandleSqlException(e);
            }
            finally
            {
                conn.Close();
                conn.Dispose();
            }
        }

        #endregion
    }
}
