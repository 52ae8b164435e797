/*
 * Builds and runs the SQL Server queries behind a debtor aging report, as the SQL-backed subclass
 * of DebtorAging. Filter text comes from SearchCriteria objects built over the inherited filter
 * fields, plus the sales-agent restriction from UserAuthentication. Each SqlCommand receives its
 * own copy of that text together with the matching parameters. QueryDebtor and QuerySubDebtor
 * narrow lists of debtor account numbers, and QueryIsParentDebtor and GetIsParentDebtor return
 * debtor tables keyed by AccNo. QueryTransaction loads master debtor rows, open documents,
 * knock-offs dated after the report date, returned cheques, period totals, last-receipt data and,
 * in one currency mode, gain/loss rows into myResultDataSet, then keys its tables.
 */
using System;
using System.Collections;
using System.Data;
using System.Data.SqlClient;
using System.Text;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.TelroNex.UDF;
using CYDETOR.Data;
using CYDETOR.TelroNex.ARAP.Report;
using CYDETOR.Misc;

namespace CYDETOR.TelroNex.ARAP.DebtorAging
{
    /// <summary>
    /// Every query here selects from or joins the Debtor table under that name. The sub-debtor OR
    /// clause produced by OrParamGenerator always compares Debtor.AccNo, so any new query that uses
    /// GetWhereSql must keep Debtor in scope. Queries branch on myMultiCurrencyMethod.
    /// LocalCurrencyByDocument adds LocalOutstanding columns computed from knock-off detail rows.
    /// The other modes read foreign outstanding amounts straight from the document tables.
    /// </summary>
    internal class DebtorAgingSql : DebtorAging
    {
        #region Private Function
        /// <summary>
        /// Shorthand for the non-master case, so the sales-agent restriction on
        /// salesAgentColumnName is included. Parameters created while building the text are added
        /// to cmd, so the returned string is only valid for that command.
        /// </summary>
        private String GetWhereSql(SqlCommand cmd, String salesAgentColumnName)
        {
            return GetWhereSql(cmd, salesAgentColumnName, false);
        }

        /// <summary>
        /// Joins the debtor condition and the other conditions with AND, and either part may be
        /// empty. When a debtor filter is active, the codes in mySubDebtorCode are OR'ed into it,
        /// so those accounts pass even where the debtor filter alone would exclude them. Returns an
        /// empty string when nothing filters, and callers test Length before prefixing WHERE or
        /// AND.
        /// </summary>
        private String GetWhereSql(SqlCommand cmd, String salesAgentColumnName, Boolean isMasterTable)
        {
            String strDebtor = GetDebtorWhereSql(cmd);
            // Example: a debtor filter producing text F, with two entries in mySubDebtorCode,
            // gives "(F OR Debtor.AccNo = @DebtorCode0 OR Debtor.AccNo = @DebtorCode1)", and both
            // parameters are added to cmd. An empty mySubDebtorCode leaves just "(F)". The
            // FilterType and length test stops a lone OR clause from being built when there is no
            // debtor condition to extend.
            if (myDebtorFilter.Type != SearchFilter.FilterType.None && strDebtor.Length > 0)
                strDebtor = "(" + strDebtor + OrParamGenerator(mySubDebtorCode, "DebtorCode", cmd) + ")";
            // isMasterTable is passed through so that only the sales-agent restriction is skipped
            // for the master query; the report filters still apply.
            String strOthers = GetOthersWhereSql(cmd, salesAgentColumnName, isMasterTable);
            // Both parts are wrapped in one pair of parentheses, so the caller can place the
            // result after AND without operator precedence mixing it into neighbouring conditions.
            if (strDebtor.Length > 0 && strOthers.Length > 0)
                strDebtor = "(" + strDebtor + " AND " + strOthers + ")";
            else if (strDebtor.Length == 0 && strOthers.Length > 0)
                strDebtor = strOthers;

            return strDebtor;
        }

        /// <summary>
        /// Uses a fresh SearchCriteria holding only myDebtorFilter. This keeps the debtor condition
        /// separate, so GetWhereSql can extend it with the sub-debtor OR list before combining it
        /// with the rest.
        /// </summary>
        private String GetDebtorWhereSql(SqlCommand cmd)
        {
            SearchFilter.SearchCriteria sc = new SearchFilter.SearchCriteria();
            sc.AddFilter(myDebtorFilter);
            return sc.BuildSQL(cmd);
        }

        /// <summary>
        /// Builds the non-debtor conditions in three steps. First come the area, currency, debtor
        /// type and sales-agent filters in one SearchCriteria. Next comes the restriction from
        /// UserAuthentication's FilterAgent on salesAgentColumnName. Last, the statement-type rule
        /// is added when IsDebtorStatement is set. When isMasterTable is true, the FilterAgent
        /// restriction is skipped. Any parameters created along the way land on cmd.
        /// </summary>
        private String GetOthersWhereSql(SqlCommand cmd, String salesAgentColumnName, Boolean isMasterTable)
        {
            SearchFilter.SearchCriteria sc = new SearchFilter.SearchCriteria();
            sc.AddFilter(myAreaFilter);
            sc.AddFilter(myCurrencyFilter);
            sc.AddFilter(myDebtorTypeFilter);
            sc.AddFilter(mySalesAgentFilter);
            String strOthers = sc.BuildSQL(cmd);

            String strSalesAgent = String.Empty;
            if (!isMasterTable)
                strSalesAgent = UserAuthentication.GetOrCreate(myDBSetting).FilterAgent.BuildSalesAgentSQL(cmd, salesAgentColumnName);

            if (strOthers.Length > 0 && strSalesAgent.Length > 0)
                strOthers = strOthers + "AND " + strSalesAgent;
            else if (strSalesAgent.Length > 0)
                strOthers = strSalesAgent;

            // For debtor statements, debtors whose StatementType is 'N' are excluded. This
            // condition is added even when no other filter exists, so a statement run always
            // yields a non-empty clause.
            if (IsDebtorStatement)
            {
                if (strOthers.Length > 0)
                    return strOthers + "AND StatementType != 'N' ";
                else
                    return "StatementType != 'N' ";
            }

            return strOthers;

        }

        /// <summary>
        /// Returns one " OR Debtor.AccNo = @&lt;name&gt;&lt;i&gt;" term per element and adds a
        /// string parameter for each one to cmd. The name argument only shapes the parameter names;
        /// the compared column is always Debtor.AccNo. An empty list returns an empty string and
        /// adds no parameters. Elements are converted with ToString, so a null element throws
        /// NullReferenceException.
        /// </summary>
        private String OrParamGenerator(ArrayList item, String name, SqlCommand cmd)
        {
            StringBuilder output = new StringBuilder(10);
            for (int i = 0; i < item.Count; i++)
            {

                // The index suffix keeps parameter names distinct within one call: name
                // "DebtorCode" gives @DebtorCode0, @DebtorCode1 and so on, one per element.
                String argName = "@" + name + i;
                output.Append(" OR Debtor.AccNo = " + argName);
                cmd.Parameters.AddWithValue(argName, item[i].ToString());
            }

            return output.ToString();
        }

        /// <summary>
        /// Produces an extra LocalOutstanding select column for the returned-cheque queries when
        /// myMultiCurrencyMethod is nonzero, and an empty string otherwise, so the column is
        /// present or absent as a whole. Example: ("B", "A", "-") yields ", -(B.PaymentAmt *
        /// A.ToHomeRate) AS LocalOutstanding ", which is the detail amount converted by the
        /// master's rate and negated. This test compares with zero, while the other mode switches
        /// here compare with LocalCurrencyByDocument.
        /// </summary>
        private String ReturnChequeAmount(String prefixDetail, String prefixMaster, String sign)
        {
            String returnString = String.Empty;
            if (myMultiCurrencyMethod != 0)
                returnString = ", " + sign + "(" + prefixDetail + ".PaymentAmt * " + prefixMaster + ".ToHomeRate) AS LocalOutstanding ";
            return returnString;
        }
        #endregion

        #region DebtorAgingSql Contructor
        /// <summary>
        /// Hands the database setting to the DebtorAging constructor; the queries here read their
        /// connection string from myDBSetting.
        /// </summary>
        internal DebtorAgingSql(DBSetting dbSetting)
            : base(dbSetting)
        {
        }
        #endregion

        #region Query Method
        /// <summary>
        /// Rebuilds myFilterDebtorCode with the AccNo of every debtor that passes GetWhereSql,
        /// optionally limited to group companies. A new list is assigned before the query runs, so
        /// after a handled SqlException the field holds an empty or partly filled list, never the
        /// previous result.
        /// </summary>
        protected override void QueryDebtor(bool isGroupDebtorOnly)
        {
            myFilterDebtorCode = new ArrayList();

            // The connection and command are created per call and not kept on the object, so each
            // query method manages its own connection lifetime.
            SqlConnection conn = new SqlConnection(myDBSetting.ConnectionString);
            SqlCommand cmd = new SqlCommand();
            cmd.Connection = conn;

            String sql = "SELECT AccNo FROM Debtor ";

            // The query reads the Debtor table directly, so the sales-agent restriction targets
            // the unqualified SalesAgent column.
            String strWhere = GetWhereSql(cmd, "SalesAgent");
            if (strWhere.Length > 0)
            {
                // isGroupDebtorOnly adds IsGroupCompany = 'T' whether or not other filters exist;
                // the three branches only decide where WHERE and AND go.
                if (isGroupDebtorOnly)
                    sql = sql + "WHERE " + strWhere + " AND IsGroupCompany = 'T' ";
                else
                    sql = sql + "WHERE " + strWhere;
            }
            else if (isGroupDebtorOnly)
                sql = sql + "WHERE IsGroupCompany = 'T' ";

            cmd.CommandText = sql;
            cmd.CommandTimeout = myCommandTimeOut;
            conn.Open();
            try
            {
                // AccNo is read as a string from column 0. The reader is closed here on success,
                // and the finally block closes and disposes the connection on every path that
                // reaches the try.
                SqlDataReader dr = cmd.ExecuteReader();
                while (dr.Read())
                    myFilterDebtorCode.Add(dr.GetString(0));
                dr.Close();
            }
            catch (SqlException ex)
            {
                // Only SqlException is routed to DataError.HandleSqlException; other exceptions
                // leave the method after the finally block has closed the connection.
                DataError.HandleSqlException(ex);
            }
            finally
            {
                conn.Close();
                conn.Dispose();
            }
        }

        protected override void QuerySubDebtor(ArrayList debtorCode)
        {
            SqlConnection conn = new SqlConnection(myDBSetting.ConnectionString);
            SqlCommand cmd = new SqlCommand();
            cmd.Connection = conn;

            string sql = "SELECT AccNo FROM Debtor WHERE AccNo IN (SELECT * FROM LIST2(@DebtorList)) ";

            // This uses GetIsParentWhereSQL, not GetWhereSql, so neither the sub-debtor OR list
            // nor the sales-agent restriction applies here. The IsGroupCompany exclusion does
            // apply when IsShowGroupCompany is false.
            String strWhere = GetIsParentWhereSQL(cmd);
            if (strWhere.Length > 0)
                sql = sql + "AND " + strWhere;
            cmd.CommandText = sql;
            cmd.CommandTimeout = myCommandTimeOut;

            // ArrayList.ToArray(typeof(string)) requires every element to be a string; any other
            // element type throws InvalidCastException before the query runs.
            cmd.Parameters.AddWithValue("@DebtorList", StringHelper.ToList2String( (string[])debtorCode.ToArray(typeof(string))));

            conn.Open();
            try
            {
                SqlDataReader dr = cmd.ExecuteReader();
                // Clearing after the reader is open reuses the caller's ArrayList instance, so the
                // caller sees the narrowed codes without any return value.
                debtorCode.Clear();
                while (dr.Read())
                    debtorCode.Add(dr.GetString(0));
                dr.Close();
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
        }

        /// <summary>
        /// Looks up the given accounts with no other filters and returns them keyed by AccNo, so
        /// callers can use Rows.Find on an account number. Unlike GetIsParentDebtor, this also
        /// returns StatementType. Duplicate codes in debtorCode do not duplicate rows, because the
        /// IN test matches each Debtor row once.
        /// </summary>
        protected override DataTable QueryIsParentDebtor(ArrayList debtorCode)
        {
            string sql = "SELECT AccNo, IsGroupCompany, CompanyName, CurrencyCode, StatementType FROM Debtor " +
                        "WHERE AccNo IN (SELECT * FROM LIST2(@DebtorList))";
            DataTable dt = myDBSetting.GetDataTable(sql, false,
                new SqlParameter("@DebtorList", StringHelper.ToList2String((string[])debtorCode.ToArray(typeof(string)))));
            // Setting the key requires AccNo to be unique in the result; a repeated value makes
            // this assignment throw.
            dt.PrimaryKey = new DataColumn[] { dt.Columns["AccNo"] };
            return dt;
        }

        /// <summary>
        /// Applies all five report filters in one SearchCriteria and, when IsShowGroupCompany is
        /// false, adds IsGroupCompany = 'F'. It returns an empty string only when no filter is set
        /// and group companies are shown. Unlike GetWhereSql, the result carries no sales-agent
        /// restriction, no sub-debtor OR list and no statement-type rule.
        /// </summary>
        private String GetIsParentWhereSQL(SqlCommand cmd)
        {
            SearchFilter.SearchCriteria sc = new SearchFilter.SearchCriteria();
            sc.AddFilter(myDebtorFilter);
            sc.AddFilter(myAreaFilter);
            sc.AddFilter(myCurrencyFilter);
            sc.AddFilter(myDebtorTypeFilter);
            sc.AddFilter(mySalesAgentFilter);
            String strWhere = sc.BuildSQL(cmd);
            if (strWhere.Length > 0)
            {
                if (!IsShowGroupCompany)
                    strWhere += " AND (IsGroupCompany = 'F')";
                return strWhere;
            }
            else
            {
                if (!IsShowGroupCompany)
                    return "(IsGroupCompany = 'F')";
                else
                    return "";
            }
        }

        /// <summary>
        /// Returns every debtor passing GetIsParentWhereSQL, with AccNo, group flag, name and
        /// currency, keyed by AccNo. The table exists before the try, and its key is set only after
        /// Fill completes.
        /// </summary>
        protected override DataTable GetIsParentDebtor()
        {
            SqlConnection conn = new SqlConnection(myDBSetting.ConnectionString);
            SqlCommand cmd = new SqlCommand();
            cmd.Connection = conn;

            string sql = "SELECT AccNo, IsGroupCompany, CompanyName, CurrencyCode FROM Debtor ";

            // This is the same condition text QuerySubDebtor uses, prefixed here with WHERE
            // because the query has no fixed conditions.
            String strWhere = GetIsParentWhereSQL(cmd);
            if (strWhere.Length > 0)
                sql = sql + "WHERE " + strWhere;
            cmd.CommandText = sql;
            cmd.CommandTimeout = myCommandTimeOut;

            DataTable dt = new DataTable();
            try
            {
                conn.Open();
                // The adapter receives an already-open connection and leaves it open, so the
                // finally block is what closes it.
                SqlDataAdapter da = new SqlDataAdapter(cmd);
                da.Fill(dt);
                DataColumn[] keys = new DataColumn[1];
                keys[0] = dt.Columns["AccNo"];
                dt.PrimaryKey = keys;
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
            return dt;
        }

        /// <summary>
        /// Loads all data for one aging run into myResultDataSet under the table-name constants.
        /// Each query gets its own SqlCommand, because GetWhereSql adds its parameters to the
        /// command it is given, so the filter text is rebuilt per command. All commands share one
        /// connection, opened once for the fills. mTDPayDate, mTDSPADate and yTDSPADate start the
        /// month-to-date receipt range, the month-to-date sales range and the year-to-date sales
        /// range, each ending at myReportDate.
        /// </summary>
        protected override void QueryTransaction(DateTime mTDPayDate, DateTime mTDSPADate, DateTime yTDSPADate)
        {
            SqlConnection conn = new SqlConnection(myDBSetting.ConnectionString);
            SqlCommand cmdTransaction = new SqlCommand();
            cmdTransaction.Connection = conn;

            // isMasterTable is true, so the master list has no sales-agent restriction and is
            // filtered only by the report filters and the sub-debtor list.
            String strWhere = GetWhereSql(cmdTransaction, "SalesAgent", true);
            if (strWhere.Length > 0)
            {
                strWhere = "WHERE " + strWhere;
                // Group companies are dropped from the master list unless IsShowGroupCompany is
                // set; the document queries below carry no such test.
                if (!IsShowGroupCompany)
                    strWhere += " AND IsGroupCompany = 'F'";
            }
            else
                if (!IsShowGroupCompany)
                    strWhere = "WHERE IsGroupCompany = 'F'";

            // Appends every user-defined Debtor field returned by UDFUtil as an extra column, each
            // prefixed with ", Debtor." so it slots in after the last fixed column. With no such
            // fields, this stays an empty string.
            String udfFieldName = String.Empty;
            foreach (UDFColumn fldItem in new UDFUtil(myDBSetting).GetUDF("Debtor"))
                udfFieldName += ", Debtor." + fldItem.FieldName;
            // The INNER JOIN to Currency means a debtor whose CurrencyCode has no Currency row is
            // missing from the master table. Area, SalesAgent and DebtorType are outer joins, so a
            // missing lookup only leaves that description null.
            String sql = "SELECT Debtor.AccNo, Debtor.CompanyName, Debtor.Desc2, Debtor.Phone1, Debtor.Phone2, " +
                        "Debtor.RegisterNo, Debtor.DebtorType, Debtor.NatureOfBusiness, Debtor.WebURL, Debtor.EmailAddress, " +
                        "Debtor.AreaCode, Debtor.DisplayTerm, Debtor.SalesAgent, Debtor.CreditLimit, Debtor.OverdueLimit, Debtor.CurrencyCode, " +
                        "B.CurrencySymbol, Debtor.IsGroupCompany, Debtor.AgingOn, " +
                        "Debtor.Attention, Debtor.ContactInfo, Debtor.Address1, Debtor.Address2, Debtor.Address3, Debtor.Address4, " +
                        "Debtor.DeliverAddr1, Debtor.DeliverAddr2, Debtor.DeliverAddr3, Debtor.DeliverAddr4, " +
                        "Debtor.Fax1, Debtor.Fax2, Debtor.TaxType, Debtor.ExemptNo, Debtor.ExpiryDate, Debtor.Note, Debtor.PriceCategory, Debtor.StatementType, " +
                        "C.Description AS AreaDesc, D.Description AS SalesAgentDesc, E.Description AS DebtorTypeDesc " + udfFieldName +
                        " FROM Debtor INNER JOIN Currency B ON Debtor.CurrencyCode = B.CurrencyCode " +
                        "LEFT OUTER JOIN Area C ON Debtor.AreaCode = C.AreaCode " +
                        "LEFT OUTER JOIN SalesAgent D ON Debtor.SalesAgent = D.SalesAgent " +
                        "LEFT OUTER JOIN DebtorType E ON Debtor.DebtorType = E.DebtorType " +
                        strWhere;
            // The sql variable is reassigned later for column fragments; that does not change this
            // CommandText, which keeps the string assigned here.
            cmdTransaction.CommandText = sql;
            cmdTransaction.CommandTimeout = myCommandTimeOut;

            SqlCommand cmdInvoice = new SqlCommand();
            SqlCommand cmdPayment = new SqlCommand();
            cmdInvoice.Connection = conn;
            cmdPayment.Connection = conn;
            // Invoice rows test the agent restriction on the document's own SalesAgent, while
            // payment rows test it on the debtor's SalesAgent.
            String strWhereInvoice = GetWhereSql(cmdInvoice, "A.SalesAgent");
            String strWherePayment = GetWhereSql(cmdPayment, "Debtor.SalesAgent");
            // Each non-empty clause gets a leading AND, because it is appended after the fixed
            // WHERE conditions in the SQL below.
            if (strWhereInvoice.Length > 0)
                strWhereInvoice = "AND " + strWhereInvoice;
            if (strWherePayment.Length > 0)
                strWherePayment = "AND " + strWherePayment;

            // In the LocalCurrencyByDocument form, a branch row is dropped when its local figure
            // and the document's Outstanding are both zero. A document settled in both currencies
            // therefore disappears, while one still open in either currency keeps its rows.
            String sqlInvoice;
            // Outside LocalCurrencyByDocument mode, open invoices and debit notes are read
            // directly from their Outstanding column. Invoices need Outstanding > 0 and debit
            // notes any nonzero value, and both must be dated on or before @ReportDate and not
            // cancelled. IsOverDue is 'T' only when DueDate is strictly before @ReportDate, so a
            // document due on the report date counts as not overdue.
            if (myMultiCurrencyMethod != MultiCurrencyMethod.LocalCurrencyByDocument)
            {
                sqlInvoice = "SELECT A.DocKey, A.DocNo, A.DebtorCode, A.DebtorCode AS GroupDebtorCode, A.DocDate, A.DisplayTerm, A.Description, " +
                    "A.SalesAgent, A.CurrencyCode, A.CurrencyRate, A.RevalueRate, DocType = 'IN', A.Outstanding, A.DueDate, A.AgingDate, IsOverDue = CASE WHEN A.DueDate < @ReportDate THEN 'T' ELSE 'F' END " +
                    "FROM ARInvoice A INNER JOIN Debtor ON A.DebtorCode = Debtor.AccNo " +
                    "WHERE A.Outstanding > 0 AND A.DocDate <= @ReportDate AND A.Cancelled = 'F' " + strWhereInvoice +
                    "UNION ALL " +
                    "SELECT A.DocKey, A.DocNo, A.DebtorCode, A.DebtorCode AS GroupDebtorCode, A.DocDate, A.DisplayTerm, A.Description, " +
                    "A.SalesAgent, A.CurrencyCode, A.CurrencyRate, A.RevalueRate, DocType = 'DN', A.Outstanding, A.DueDate, A.AgingDate, IsOverDue = CASE WHEN A.DueDate < @ReportDate THEN 'T' ELSE 'F' END " +
                    "FROM ARDN A INNER JOIN Debtor ON A.DebtorCode = Debtor.AccNo " +
                    "WHERE A.Outstanding != 0 AND A.DocDate <= @ReportDate AND A.Cancelled = 'F' " + strWhereInvoice;
            }
            else
            {
                // Each invoice and debit note yields up to three inner rows, which the outer GROUP
                // BY sums per document. The payment branch carries Outstanding and LocalNetTotal
                // less local payment knock-offs. The credit note and contra branches carry 0.0
                // Outstanding and their knock-offs negated, so Outstanding is counted once.
                // Example: LocalNetTotal 1000, local payments 300, local credit notes 200, no
                // contra and Outstanding 500 give (500, 700), (0, -200) and (0, 0). These sum to
                // Outstanding 500 and LocalOutstanding 500.
                sqlInvoice = "SELECT DocKey, DocNo, DebtorCode, DebtorCode AS GroupDebtorCode, DocDate, DisplayTerm, Description, SalesAgent, CurrencyCode, A.CurrencyRate, A.RevalueRate, DocType, " +
                    "DueDate, AgingDate, IsOverDue = CASE WHEN DueDate < @ReportDate THEN 'T' ELSE 'F' END, SUM(Outstanding) AS Outstanding, " +
                    "SUM(LocalOutstanding) AS LocalOutstanding " +
                    "FROM " +
                    "(" +
                    "SELECT A.DocKey, A.DocNo, A.DebtorCode, A.DocDate, A.DisplayTerm, A.Description, A.SalesAgent, A.CurrencyCode, A.CurrencyRate, A.RevalueRate, DocType = 'IN', " +
                    "A.Outstanding, A.DueDate, A.AgingDate, " +
                    "(A.LocalNetTotal - SUM(ISNULL(C.LocalPaymentAmt, 0))) AS LocalOutstanding " +
                    "FROM ARInvoice A " +
                    "INNER JOIN Debtor ON A.DebtorCode = Debtor.AccNo " +
                    "LEFT OUTER JOIN ARPaymentKnockOff B ON A.DocKey = B.KnockOffDocKey " +
                    "LEFT OUTER JOIN ARPaymentKnockOffDetail C ON B.KnockOffKey = C.KnockOffKey " +
                    "WHERE A.DocDate <= @ReportDate AND A.Cancelled = 'F' " + strWhereInvoice +
                    " GROUP BY A.DocKey, A.DocNo, A.DebtorCode, A.DocDate, A.DisplayTerm, A.Description, A.SalesAgent, A.CurrencyCode, A.CurrencyRate, " +
                    "A.RevalueRate, A.Outstanding, A.DueDate, A.AgingDate, A.LocalNetTotal " +
                    "HAVING NOT ((A.LocalNetTotal - SUM(ISNULL(C.LocalPaymentAmt, 0))) = 0 AND A.Outstanding = 0) " +
                    "UNION ALL " +
                    "SELECT A.DocKey, A.DocNo, A.DebtorCode, A.DocDate, A.DisplayTerm, A.Description, A.SalesAgent, A.CurrencyCode, A.CurrencyRate, A.RevalueRate, DocType = 'IN', " +
                    "0.0 AS Outstanding, A.DueDate, A.AgingDate, -SUM(ISNULL(E.LocalCNAmt, 0)) AS LocalOutstanding " +
                    "FROM ARInvoice A " +
                    "INNER JOIN Debtor ON A.DebtorCode = Debtor.AccNo " +
                    "LEFT OUTER JOIN ARCNKnockOff D ON A.DocKey = D.KnockOffDocKey " +
                    "LEFT OUTER JOIN ARCNKnockOffDetail E ON D.KnockOffKey = E.KnockOffKey " +
                    "WHERE A.DocDate <= @ReportDate AND A.Cancelled = 'F' " + strWhereInvoice +
                    " GROUP BY A.DocKey, A.DocNo, A.DebtorCode, A.DocDate, A.DisplayTerm, A.Description, A.SalesAgent, A.CurrencyCode, A.CurrencyRate, " +
                    "A.RevalueRate, A.Outstanding, A.DueDate, A.AgingDate " +
                    "HAVING NOT (SUM(ISNULL(E.LocalCNAmt, 0)) = 0 AND A.Outstanding = 0) " +
                    "UNION ALL " +
                    "SELECT A.DocKey, A.DocNo, A.DebtorCode, A.DocDate, A.DisplayTerm, A.Description, A.SalesAgent, A.CurrencyCode, A.CurrencyRate, A.RevalueRate, DocType = 'IN', " +
                    "0.0 AS Outstanding, A.DueDate, A.AgingDate, -SUM(ISNULL(G.LocalContraAmt, 0)) AS LocalOutstanding " +
                    "FROM ARInvoice A " +
                    "INNER JOIN Debtor ON A.DebtorCode = Debtor.AccNo " +
                    "LEFT OUTER JOIN ARContraKnockOff F ON A.DocKey = F.KnockOffDocKey " +
                    "LEFT OUTER JOIN ARContraKnockOffDetail G ON F.KnockOffKey = G.KnockOffKey " +
                    "WHERE A.DocDate <= @ReportDate AND A.Cancelled = 'F' " + strWhereInvoice +
                    " GROUP BY A.DocKey, A.DocNo, A.DebtorCode, A.DocDate, A.DisplayTerm, A.Description, A.SalesAgent, A.CurrencyCode, A.CurrencyRate, " +
                    "A.RevalueRate, A.Outstanding, A.DueDate, A.AgingDate " +
                    "HAVING NOT (SUM(ISNULL(G.LocalContraAmt, 0)) = 0 AND A.Outstanding = 0) " +
                    "UNION ALL " +
                    "SELECT A.DocKey, A.DocNo, A.DebtorCode, A.DocDate, A.DisplayTerm, A.Description, A.SalesAgent, A.CurrencyCode, A.CurrencyRate, A.RevalueRate, DocType = 'DN', " +
                    "A.Outstanding, A.DueDate, A.AgingDate, " +
                    "(A.LocalNetTotal - SUM(ISNULL(C.LocalPaymentAmt, 0))) AS LocalOutstanding " +
                    "FROM ARDN A " +
                    "INNER JOIN Debtor ON A.DebtorCode = Debtor.AccNo " +
                    "LEFT OUTER JOIN ARPaymentKnockOff B ON A.DocKey = B.KnockOffDocKey " +
                    "LEFT OUTER JOIN ARPaymentKnockOffDetail C ON B.KnockOffKey = C.KnockOffKey " +
                    "WHERE A.DocDate <= @ReportDate AND A.Cancelled = 'F' " + strWhereInvoice +
                    " GROUP BY A.DocKey, A.DocNo, A.DebtorCode, A.DocDate, A.DisplayTerm, A.Description, A.SalesAgent, A.CurrencyCode, A.CurrencyRate, " +
                    "A.RevalueRate, A.Outstanding, A.DueDate, A.AgingDate, A.LocalNetTotal " +
                    "HAVING NOT ((A.LocalNetTotal - SUM(ISNULL(C.LocalPaymentAmt, 0))) = 0 AND A.Outstanding = 0) " +
                    "UNION ALL " +
                    "SELECT A.DocKey, A.DocNo, A.DebtorCode, A.DocDate, A.DisplayTerm, A.Description, A.SalesAgent, A.CurrencyCode, A.CurrencyRate, A.RevalueRate, DocType = 'DN', " +
                    "0.0 AS Outstanding, A.DueDate, A.AgingDate, -SUM(ISNULL(E.LocalCNAmt, 0)) AS LocalOutstanding " +
                    "FROM ARDN A " +
                    "INNER JOIN Debtor ON A.DebtorCode = Debtor.AccNo " +
                    "LEFT OUTER JOIN ARCNKnockOff D ON A.DocKey = D.KnockOffDocKey " +
                    "LEFT OUTER JOIN ARCNKnockOffDetail E ON D.KnockOffKey = E.KnockOffKey " +
                    "WHERE A.DocDate <= @ReportDate AND A.Cancelled = 'F' " + strWhereInvoice +
                    " GROUP BY A.DocKey, A.DocNo, A.DebtorCode, A.DocDate, A.DisplayTerm, A.Description, A.SalesAgent, A.CurrencyCode, A.CurrencyRate, " +
                    "A.RevalueRate, A.Outstanding, A.DueDate, A.AgingDate " +
                    "HAVING NOT (SUM(ISNULL(E.LocalCNAmt, 0)) = 0 AND A.Outstanding = 0) " +
                    "UNION ALL " +
                    "SELECT A.DocKey, A.DocNo, A.DebtorCode, A.DocDate, A.DisplayTerm, A.Description, A.SalesAgent, A.CurrencyCode, A.CurrencyRate, A.RevalueRate, DocType = 'DN', " +
                    "0.0 AS Outstanding, A.DueDate, A.AgingDate, -SUM(ISNULL(G.LocalContraAmt, 0)) AS LocalOutstanding " +
                    "FROM ARDN A " +
                    "INNER JOIN Debtor ON A.DebtorCode = Debtor.AccNo " +
                    "LEFT OUTER JOIN ARContraKnockOff F ON A.DocKey = F.KnockOffDocKey " +
                    "LEFT OUTER JOIN ARContraKnockOffDetail G ON F.KnockOffKey = G.KnockOffKey " +
                    "WHERE A.DocDate <= @ReportDate AND A.Cancelled = 'F' " + strWhereInvoice +
                    " GROUP BY A.DocKey, A.DocNo, A.DebtorCode, A.DocDate, A.DisplayTerm, A.Description, A.SalesAgent, A.CurrencyCode, A.CurrencyRate, " +
                    "A.RevalueRate, A.Outstanding, A.DueDate, A.AgingDate " +
                    "HAVING NOT (SUM(ISNULL(G.LocalContraAmt, 0)) = 0 AND A.Outstanding = 0) " +
                    ") A " +
                    "GROUP BY A.DocKey, A.DocNo, A.DebtorCode, A.DocDate, A.DisplayTerm, A.Description, A.SalesAgent, A.CurrencyCode, A.CurrencyRate, A.RevalueRate, " +
                    "A.DocType, A.DueDate, A.AgingDate ";
            }

            // Unapplied credits come from four sources: receipts (OR), credit notes (CN), refunds
            // (RF) and contras (CON). Receipt, credit note and contra remainders are negated,
            // while refund remainders keep their sign.
            String sqlPayment;
            if (myMultiCurrencyMethod != MultiCurrencyMethod.LocalCurrencyByDocument)
            {
                // Here the remainder comes from the document's own totals. Example: a receipt of
                // 1000 with 600 knocked off and 100 refunded gives -(1000 - 600 - 100) = -300.
                // Fully applied documents are excluded by the != tests. Receipt and refund rows
                // alias ToHomeRate as CurrencyRate, so all union branches share column names.
                sqlPayment = "SELECT A.DocKey, A.DocNo, A.DebtorCode, A.DebtorCode AS GroupDebtorCode, A.DocDate, A.Description, A.CurrencyCode, A.ToHomeRate AS CurrencyRate, A.RevalueRate, DocType = 'OR', " +
                    "-(A.PaymentAmt - A.KnockOffAmt - A.RefundAmt) AS Outstanding " +
                    "FROM ARPayment A " +
                    "INNER JOIN Debtor ON A.DebtorCode = Debtor.AccNo " +
                    "WHERE A.DocDate <= @ReportDate AND (A.PaymentAmt != A.KnockOffAmt + A.RefundAmt) AND A.Cancelled = 'F'" + strWherePayment +
                    "UNION ALL " +
                    "SELECT A.DocKey, A.DocNo, A.DebtorCode, A.DebtorCode AS GroupDebtorCode, A.DocDate, A.Description, A.CurrencyCode, A.CurrencyRate, A.RevalueRate, DocType = 'CN', " +
                    "-(A.NetTotal - A.KnockOffAmt - A.RefundAmt) AS Outstanding " +
                    "FROM ARCN A " +
                    "INNER JOIN Debtor ON A.DebtorCode = Debtor.AccNo " +
                    "WHERE A.DocDate <= @ReportDate AND (A.NetTotal != A.KnockOffAmt + A.RefundAmt) AND A.Cancelled = 'F'" + strWherePayment +
                    "UNION ALL " +
                    "SELECT A.DocKey, A.DocNo, A.DebtorCode, A.DebtorCode AS GroupDebtorCode, A.DocDate, A.Description, A.CurrencyCode, A.ToHomeRate AS CurrencyRate, A.RevalueRate, DocType = 'RF', " +
                    "(A.PaymentAmt - A.KnockOffAmt) AS Outstanding " +
                    "FROM ARRefund A " +
                    "INNER JOIN Debtor ON A.DebtorCode = Debtor.AccNo " +
                    "WHERE A.DocDate <= @ReportDate AND (A.PaymentAmt != A.KnockOffAmt) AND A.Cancelled = 'F'" + strWherePayment +
                    "UNION ALL " +
                    "SELECT A.DocKey, A.DocNo, A.DebtorCode, A.DebtorCode AS GroupDebtorCode, A.DocDate, A.Description, A.CurrencyCode, A.CurrencyRate, A.RevalueRate, DocType = 'CON', " +
                    "-(A.NetTotal - A.ARKnockOffAmt) AS Outstanding " +
                    "FROM ARAPContra A " +
                    "INNER JOIN Debtor ON A.DebtorCode = Debtor.AccNo " +
                    "WHERE A.DocDate <= @ReportDate AND (A.NetTotal != A.ARKnockOffAmt) AND A.Cancelled = 'F'" + strWherePayment;
            }
            else
            {
                // In LocalCurrencyByDocument mode, receipts and credit notes each produce two
                // inner rows, summed per document. One row holds the unapplied foreign amount and
                // the local amount less local knock-offs; the other holds RefundAmt and the summed
                // local refunds. Example: a receipt of 1000 with 600 knocked off and 100 refunded
                // gives -400 and +100, so Outstanding is -300, as in the other mode. Each inner
                // row survives only if its local amount is nonzero.
                sqlPayment = "SELECT DocKey, DocNo, DebtorCode, DebtorCode AS GroupDebtorCode, DocDate, Description, CurrencyCode, CurrencyRate, A.RevalueRate, DocType, " +
                    "SUM(Outstanding) AS Outstanding, SUM(LocalOutstanding) AS LocalOutstanding " +
                    "FROM " +
                    "(" +
                    "SELECT A.DocKey, A.DocNo, A.DebtorCode, A.DocDate, A.Description, A.CurrencyCode, A.ToHomeRate AS CurrencyRate, A.RevalueRate, DocType = 'OR', " +
                    "-(A.PaymentAmt - A.KnockOffAmt) AS Outstanding, -(ISNULL(A.LocalPaymentAmt, 0) - SUM(ISNULL(C.LocalPaymentAmt, 0))) AS LocalOutstanding " +
                    "FROM ARPayment A " +
                    "INNER JOIN Debtor ON A.DebtorCode = Debtor.AccNo " +
                    "LEFT OUTER JOIN ARPaymentKnockOff B ON A.DocKey = B.DocKey " +
                    "LEFT OUTER JOIN ARPaymentKnockOffDetail C ON B.KnockOffKey = C.KnockOffKey " +
                    "WHERE A.DocDate <= @ReportDate AND A.Cancelled = 'F' " + strWherePayment +
                    "GROUP BY A.DocKey, A.DocNo, A.DebtorCode, A.DocDate, A.Description, A.CurrencyCode, A.ToHomeRate, A.RevalueRate, A.PaymentAmt, A.KnockOffAmt, A.LocalPaymentAmt " +
                    "HAVING (ISNULL(A.LocalPaymentAmt, 0) - SUM(ISNULL(C.LocalPaymentAmt, 0))) != 0 " +
                    "UNION ALL " +
                    "SELECT A.DocKey, A.DocNo, A.DebtorCode, A.DocDate, A.Description, A.CurrencyCode, A.ToHomeRate AS CurrencyRate, A.RevalueRate, DocType = 'OR', A.RefundAmt AS Outstanding, " +
                    "SUM(ISNULL(E.LocalRefundAmt, 0)) AS LocalOutstanding " +
                    "FROM ARPayment A " +
                    "INNER JOIN Debtor ON A.DebtorCode = Debtor.AccNo " +
                    "LEFT OUTER JOIN ARRefundKnockOff D ON A.DocKey = D.KnockOffDocKey " +
                    "LEFT OUTER JOIN ARRefundKnockOffDetail E ON D.KnockOffKey = E.KnockOffKey " +
                    "WHERE A.DocDate <= @ReportDate AND A.Cancelled = 'F' " + strWherePayment +
                    "GROUP BY A.DocKey, A.DocNo, A.DebtorCode, A.DocDate, A.Description, A.CurrencyCode, A.ToHomeRate, A.RevalueRate, A.RefundAmt " +
                    "HAVING SUM(ISNULL(E.LocalRefundAmt, 0)) != 0 " +
                    "UNION ALL " +
                    "SELECT A.DocKey, A.DocNo, A.DebtorCode, A.DocDate, A.Description, A.CurrencyCode, A.CurrencyRate, A.RevalueRate, DocType = 'CN', " +
                    "-(A.NetTotal - A.KnockOffAmt) AS Outstanding, -(ISNULL(A.LocalNetTotal, 0) - SUM(ISNull(C.LocalCNAmt, 0))) AS LocalOutstanding " +
                    "FROM ARCN A " +
                    "INNER JOIN Debtor ON A.DebtorCode = Debtor.AccNo " +
                    "LEFT OUTER JOIN ARCNKnockOff B ON A.DocKey = B.DocKey " +
                    "LEFT OUTER JOIN ARCNKnockOffDetail C ON B.KnockOffKey = C.KnockOffKey " +
                    "WHERE A.DocDate <= @ReportDate AND A.Cancelled = 'F' " + strWherePayment +
                    "GROUP BY A.DocKey, A.DocNo, A.DebtorCode, A.DocDate, A.Description, A.CurrencyCode, A.CurrencyRate, A.RevalueRate, A.NetTotal, A.KnockOffAmt, A.LocalNetTotal " +
                    "HAVING (ISNULL(A.LocalNetTotal, 0) - SUM(ISNull(C.LocalCNAmt, 0))) != 0 " +
                    "UNION ALL " +
                    "SELECT A.DocKey, A.DocNo, A.DebtorCode, A.DocDate, A.Description, A.CurrencyCode, A.CurrencyRate, A.RevalueRate, DocType = 'CN', A.RefundAmt AS Outstanding, " +
                    "SUM(ISNULL(E.LocalRefundAmt, 0)) AS LocalOutstanding " +
                    "FROM ARCN A " +
                    "INNER JOIN Debtor ON A.DebtorCode = Debtor.AccNo " +
                    "LEFT OUTER JOIN ARRefundKnockOff D ON A.DocKey = D.KnockOffDocKey " +
                    "LEFT OUTER JOIN ARRefundKnockOffDetail E ON D.KnockOffKey = E.KnockOffKey " +
                    "WHERE A.DocDate <= @ReportDate AND A.Cancelled = 'F' " + strWherePayment +
                    "GROUP BY A.DocKey, A.DocNo, A.DebtorCode, A.DocDate, A.Description, A.CurrencyCode, A.CurrencyRate, A.RevalueRate, A.RefundAmt " +
                    "HAVING SUM(ISNULL(E.LocalRefundAmt, 0)) != 0 " +
                    "UNION ALL " +
                    "SELECT A.DocKey, A.DocNo, A.DebtorCode, A.DocDate, A.Description, A.CurrencyCode, A.ToHomeRate AS CurrencyRate, A.RevalueRate, DocType = 'RF', " +
                    "(A.PaymentAmt - A.KnockOffAmt) AS Outstanding, (ISNULL(A.LocalPaymentAmt, 0) - SUM(ISNULL(C.LocalRefundAmt, 0))) AS LocalOutstanding " +
                    "FROM ARRefund A " +
                    "INNER JOIN Debtor ON A.DebtorCode = Debtor.AccNo " +
                    "LEFT OUTER JOIN ARRefundKnockOff B ON A.DocKey = B.DocKey " +
                    "LEFT OUTER JOIN ARRefundKnockOffDetail C ON B.KnockOffKey = C.KnockOffKey " +
                    "WHERE A.DocDate <= @ReportDate AND A.Cancelled = 'F' " + strWherePayment +
                    "GROUP BY A.DocKey, A.DocNo, A.DebtorCode, A.DocDate, A.Description, A.CurrencyCode, A.ToHomeRate, A.RevalueRate, A.PaymentAmt, A.KnockOffAmt, A.LocalPaymentAmt " +
                    "HAVING (ISNULL(A.LocalPaymentAmt, 0) - SUM(ISNULL(C.LocalRefundAmt, 0))) != 0 " +
                    "UNION ALL " +
                    "SELECT A.DocKey, A.DocNo, A.DebtorCode, A.DocDate, A.Description, A.CurrencyCode, A.CurrencyRate, A.RevalueRate, DocType = 'CON', " +
                    "-(A.NetTotal - A.ARKnockOffAmt) AS Outstanding, -(ISNULL(A.ARLocalNetTotal, 0) - SUM(ISNULL(C.LocalContraAmt, 0))) AS LocalOutstanding " +
                    "FROM ARAPContra A " +
                    "INNER JOIN Debtor ON A.DebtorCode = Debtor.AccNo " +
                    "LEFT OUTER JOIN ARContraKnockOff B ON A.DocKey = B.DocKey " +
                    "LEFT OUTER JOIN ARContraKnockOffDetail C ON B.KnockOffKey = C.KnockOffKey " +
                    "WHERE A.DocDate <= @ReportDate AND A.Cancelled = 'F' " + strWherePayment +
                    "GROUP BY A.DocKey, A.DocNo, A.DebtorCode, A.DocDate, A.Description, A.CurrencyCode, A.CurrencyRate, A.RevalueRate, A.NetTotal, A.ARKnockOffAmt, A.ARLocalNetTotal " +
                    "HAVING (ISNULL(A.ARLocalNetTotal, 0) - SUM(ISNULL(C.LocalContraAmt, 0))) != 0 " +
                    ") A " +
                    "GROUP BY DocKey, DocNo, DebtorCode, DocDate, Description, CurrencyCode, CurrencyRate, A.RevalueRate, DocType ";
            }
            cmdInvoice.CommandText = sqlInvoice;
            cmdPayment.CommandText = sqlPayment;
            cmdInvoice.CommandTimeout = myCommandTimeOut;
            cmdPayment.CommandTimeout = myCommandTimeOut;

            // Each command that names @ReportDate in its text needs the parameter in its own
            // collection, so the value is added per command.
            cmdInvoice.Parameters.AddWithValue("@ReportDate", myReportDate);
            cmdPayment.Parameters.AddWithValue("@ReportDate", myReportDate);

            // The next three commands cover receipts. The first holds invoice and debit note
            // knock-offs by receipts with a GainLossDate after the report date. The second holds
            // the receipts' side of those knock-offs, and the third holds returned cheques.
            SqlCommand cmdPaymentF = new SqlCommand();
            cmdPaymentF.Connection = conn;
            // Future knock-off rows are read from the invoice or debit note as A, so the agent
            // restriction tests A.SalesAgent.
            String strWherePaymentF = GetWhereSql(cmdPaymentF, "A.SalesAgent");
            if (strWherePaymentF.Length > 0)
                strWherePaymentF = "AND " + strWherePaymentF;

            SqlCommand cmdPaymentR = new SqlCommand();
            cmdPaymentR.Connection = conn;
            // The receipt side and the returned-cheque query test the debtor's agent instead,
            // since A there is the receipt.
            String strWherePaymentR = GetWhereSql(cmdPaymentR, "Debtor.SalesAgent");
            if (strWherePaymentR.Length > 0)
                strWherePaymentR = "AND " + strWherePaymentR;

            SqlCommand cmdPaymentRCHQF = new SqlCommand();
            cmdPaymentRCHQF.Connection = conn;
            String strWherePaymentRCHQF = GetWhereSql(cmdPaymentRCHQF, "Debtor.SalesAgent");
            if (strWherePaymentRCHQF.Length > 0)
                strWherePaymentRCHQF = "AND " + strWherePaymentRCHQF;

            String sqlPaymentF;
            if (myMultiCurrencyMethod != MultiCurrencyMethod.LocalCurrencyByDocument)
            {
                // Each row is one receipt knock-off with a GainLossDate after @ReportDate, against
                // an invoice or debit note dated on or before it. The knocked amount B.Amount is
                // carried as positive Outstanding, together with the document's due date and
                // overdue flag.
                sqlPaymentF = "SELECT A.DocKey, A.DocNo, A.DebtorCode, A.DebtorCode AS GroupDebtorCode, A.DocDate, A.DisplayTerm, A.SalesAgent, " +
                  "DocType = 'IN', A.CurrencyCode, A.CurrencyRate, A.RevalueRate, B.Amount AS Outstanding, A.DueDate, A.AgingDate, " +
                  "IsOverDue = CASE WHEN A.DueDate < @ReportDate THEN 'T' ELSE 'F' END " +
                  "FROM ARInvoice A " +
                  "INNER JOIN ARPaymentKnockOff B ON A.DocKey = B.KnockOffDocKey " +
                  "INNER JOIN ARPayment C ON B.DocKey = C.DocKey " +
                  "INNER JOIN Debtor ON A.DebtorCode = Debtor.AccNo " +
                  "WHERE B.GainLossDate > @ReportDate AND A.DocDate <= @ReportDate " + strWherePaymentF +
                  "UNION ALL " +
                  "SELECT A.DocKey, A.DocNo, A.DebtorCode, A.DebtorCode AS GroupDebtorCode, A.DocDate, A.DisplayTerm, A.SalesAgent, " +
                  "DocType = 'DN', A.CurrencyCode, A.CurrencyRate, A.RevalueRate, B.Amount AS Outstanding, A.DueDate, A.AgingDate, " +
                  "IsOverDue = CASE WHEN A.DueDate < @ReportDate THEN 'T' ELSE 'F' END " +
                  "FROM ARDN A " +
                  "INNER JOIN ARPaymentKnockOff B ON A.DocKey = B.KnockOffDocKey " +
                  "INNER JOIN ARPayment C ON B.DocKey = C.DocKey " +
                  "INNER JOIN Debtor ON A.DebtorCode = Debtor.AccNo " +
                  "WHERE B.GainLossDate > @ReportDate AND A.DocDate <= @ReportDate " + strWherePaymentF;
            }
            else
            {
                // The LocalCurrencyByDocument form adds a local amount by summing
                // ARPaymentKnockOffDetail rows, and grouping on B.KnockOffKey keeps one row per
                // knock-off. Because the detail join is INNER, a knock-off with no detail rows is
                // left out in this mode.
                sqlPaymentF = "SELECT A.DocKey, A.DocNo, A.DebtorCode, A.DebtorCode AS GroupDebtorCode, A.DocDate, A.DisplayTerm, A.SalesAgent, " +
                  "DocType = 'IN', A.CurrencyCode, A.CurrencyRate, A.RevalueRate, B.Amount AS Outstanding, SUM(ISNULL(D.LocalPaymentAmt, 0)) AS LocalOutstanding, " +
                  "A.DueDate, A.AgingDate, IsOverDue = CASE WHEN A.DueDate < @ReportDate THEN 'T' ELSE 'F' END " +
                  "FROM ARInvoice A " +
                  "INNER JOIN ARPaymentKnockOff B ON A.DocKey = B.KnockOffDocKey " +
                  "INNER JOIN ARPayment C ON B.DocKey = C.DocKey " +
                  "INNER JOIN Debtor ON A.DebtorCode = Debtor.AccNo " +
                  "INNER JOIN ARPaymentKnockOffDetail D ON B.KnockOffKey = D.KnockOffKey " +
                  "WHERE B.GainLossDate > @ReportDate AND A.DocDate <= @ReportDate " + strWherePaymentF +
                  "GROUP BY A.DocKey, A.DocNo, A.DebtorCode, A.DocDate, A.DisplayTerm, A.SalesAgent, A.CurrencyCode, A.CurrencyRate, A.RevalueRate, " +
                  "B.KnockOffKey, B.Amount, A.DueDate, A.AgingDate " +
                  "UNION ALL " +
                  "SELECT A.DocKey, A.DocNo, A.DebtorCode, A.DebtorCode AS GroupDebtorCode, A.DocDate, A.DisplayTerm, A.SalesAgent, " +
                  "DocType = 'DN', A.CurrencyCode, A.CurrencyRate, A.RevalueRate, B.Amount AS Outstanding, SUM(ISNULL(D.LocalPaymentAmt, 0)) AS LocalOutstanding, " +
                  "A.DueDate, A.AgingDate, IsOverDue = CASE WHEN A.DueDate < @ReportDate THEN 'T' ELSE 'F' END " +
                  "FROM ARDN A " +
                  "INNER JOIN ARPaymentKnockOff B ON A.DocKey = B.KnockOffDocKey " +
                  "INNER JOIN ARPayment C ON B.DocKey = C.DocKey " +
                  "INNER JOIN Debtor ON A.DebtorCode = Debtor.AccNo " +
                  "INNER JOIN ARPaymentKnockOffDetail D ON B.KnockOffKey = D.KnockOffKey " +
                  "WHERE B.GainLossDate > @ReportDate AND A.DocDate <= @ReportDate " + strWherePaymentF +
                  "GROUP BY A.DocKey, A.DocNo, A.DebtorCode, A.DocDate, A.DisplayTerm, A.SalesAgent, A.CurrencyCode, A.CurrencyRate, A.RevalueRate, " +
                  "B.KnockOffKey, B.Amount, A.DueDate, A.AgingDate ";
            }

            String sqlPaymentR;
            if (myMultiCurrencyMethod != MultiCurrencyMethod.LocalCurrencyByDocument)
            {
                // Receipt side of knock-offs dated after the report date, giving one row per
                // receipt and target table, with the amounts summed and negated. Example: a
                // receipt that knocked 200 and 300 off two invoices after the report date gives
                // OutStanding -500. A receipt that also knocked off a debit note gets a second row
                // from the DN branch.
                sqlPaymentR = "SELECT A.DocKey, A.DocNo, A.DebtorCode, A.DebtorCode AS GroupDebtorCode, A.DocDate, -SUM(B.Amount) As OutStanding, DocType = 'OR', " +
                  "A.CurrencyCode, A.ToHomeRate AS CurrencyRate, A.RevalueRate " +
                  "FROM ARPayment A " +
                  "INNER JOIN ARPaymentKnockOff B ON A.DocKey = B.DocKey " +
                  "INNER JOIN ARInvoice C ON B.KnockOffDocKey = C.DocKey " +
                  "INNER JOIN Debtor ON A.DebtorCode = Debtor.AccNo " +
                  "WHERE A.DocDate <= @ReportDate AND B.GainLossDate > @ReportDate AND A.Cancelled = 'F' " + strWherePaymentR +
                  "GROUP BY A.DocKey, A.DocNo, A.CurrencyCode, A.ToHomeRate, A.RevalueRate, A.DocDate, A.DebtorCode " +
                  "UNION ALL " +
                  "SELECT A.DocKey, A.DocNo, A.DebtorCode, A.DebtorCode AS GroupDebtorCode, A.DocDate, -SUM(B.Amount) As OutStanding, DocType = 'OR', " +
                  "A.CurrencyCode, A.ToHomeRate AS CurrencyRate, A.RevalueRate " +
                  "FROM ARPayment A " +
                  "INNER JOIN ARPaymentKnockOff B ON A.DocKey = B.DocKey " +
                  "INNER JOIN ARDN C ON B.KnockOffDocKey = C.DocKey " +
                  "INNER JOIN Debtor ON A.DebtorCode = Debtor.AccNo " +
                  "WHERE A.DocDate <= @ReportDate AND B.GainLossDate > @ReportDate AND A.Cancelled = 'F' " + strWherePaymentR +
                  "GROUP BY A.DocKey, A.DocNo, A.DebtorCode, A.DocDate, A.CurrencyCode, A.ToHomeRate, A.RevalueRate ";
            }
            else
            {
                // In LocalCurrencyByDocument mode, rows are kept per knock-off because
                // B.KnockOffKey is grouped. Each row holds -B.Amount and the negated sum of its
                // detail local amounts, so one receipt can give several rows.
                sqlPaymentR = "SELECT A.DocKey, A.DocNo, A.DebtorCode, A.DebtorCode AS GroupDebtorCode, A.DocDate, -B.Amount AS OutStanding, -SUM(ISNULL(D.LocalPaymentAmt, 0)) AS LocalOutstanding, " +
                  "DocType = 'OR', A.CurrencyCode, A.ToHomeRate AS CurrencyRate, A.RevalueRate " +
                  "FROM ARPayment A " +
                  "INNER JOIN ARPaymentKnockOff B ON A.DocKey = B.DocKey " +
                  "INNER JOIN ARInvoice C ON B.KnockOffDocKey = C.DocKey " +
                  "INNER JOIN Debtor ON A.DebtorCode = Debtor.AccNo " +
                  "INNER JOIN ARPaymentKnockOffDetail D ON B.KnockOffKey = D.KnockOffKey " +
                  "WHERE A.DocDate <= @ReportDate AND B.GainLossDate > @ReportDate AND A.Cancelled = 'F' " + strWherePaymentR +
                  "GROUP BY A.DocKey, A.DocNo, A.CurrencyCode, A.ToHomeRate, A.RevalueRate, A.DocDate, A.DebtorCode, B.KnockOffKey, B.Amount " +
                  "UNION ALL " +
                  "SELECT A.DocKey, A.DocNo, A.DebtorCode, A.DebtorCode AS GroupDebtorCode, A.DocDate, -B.Amount AS OutStanding, -SUM(ISNULL(D.LocalPaymentAmt, 0)) AS LocalOutstanding, " +
                  "DocType = 'OR', A.CurrencyCode, A.ToHomeRate AS CurrencyRate, A.RevalueRate " +
                  "FROM ARPayment A " +
                  "INNER JOIN ARPaymentKnockOff B ON A.DocKey = B.DocKey " +
                  "INNER JOIN ARDN C ON B.KnockOffDocKey = C.DocKey " +
                  "INNER JOIN Debtor ON A.DebtorCode = Debtor.AccNo " +
                  "INNER JOIN ARPaymentKnockOffDetail D ON B.KnockOffKey = D.KnockOffKey " +
                  "WHERE A.DocDate <= @ReportDate AND B.GainLossDate > @ReportDate AND A.Cancelled = 'F' " + strWherePaymentR +
                  "GROUP BY A.DocKey, A.DocNo, A.DebtorCode, A.DocDate, A.CurrencyCode, A.ToHomeRate, A.RevalueRate, B.KnockOffKey, B.Amount ";
            }

            // Returned cheques on receipt details (IsRCHQ = 'T') carry a positive
            // DebtorPaymentAmt. The first branch takes return dates from @FromDate through
            // @ToDate, and the second takes any later date, so cheques returned before the report
            // month are not selected. Both branches take the same optional column from
            // ReturnChequeAmount, so the UNION ALL stays aligned.
            String sqlPaymentRCHQ = "SELECT A.DocKey, A.DocNo, A.DebtorCode, A.DebtorCode AS GroupDebtorCode, A.DocDate, B.RCHQDate, " +
                "B.DebtorPaymentAmt AS Outstanding, DocType = 'RCHQ', A.CurrencyCode, A.ToHomeRate AS CurrencyRate, A.RevalueRate " +
                ReturnChequeAmount("B", "A", "+") +
                "FROM ARPayment A " +
                "INNER JOIN ARPaymentDTL B ON A.DocKey = B.DocKey " +
                "INNER JOIN Debtor ON A.DebtorCode = Debtor.AccNo " +
                "WHERE B.RCHQDate >= @FromDate AND B.RCHQDate <= @ToDate AND IsRCHQ = 'T' AND A.Cancelled = 'F' " + strWherePaymentRCHQF +
                "UNION ALL " +
                "SELECT A.DocKey, A.DocNo, A.DebtorCode, A.DebtorCode AS GroupDebtorCode, A.DocDate, B.RCHQDate, " +
                "B.DebtorPaymentAmt AS Outstanding, DocType = 'RCHQ', A.CurrencyCode, A.ToHomeRate AS CurrencyRate, A.RevalueRate " +
                ReturnChequeAmount("B", "A", "+") +
                "FROM ARPayment A " +
                "INNER JOIN ARPaymentDTL B ON A.DocKey = B.DocKey " +
                "INNER JOIN Debtor ON A.DebtorCode = Debtor.AccNo " +
                "WHERE B.RCHQDate > @ToDate AND IsRCHQ = 'T' AND A.Cancelled = 'F'" + strWherePaymentRCHQF;

            cmdPaymentF.CommandText = sqlPaymentF;
            cmdPaymentF.CommandTimeout = myCommandTimeOut;

            cmdPaymentR.CommandText = sqlPaymentR;
            cmdPaymentR.CommandTimeout = myCommandTimeOut;

            cmdPaymentRCHQF.CommandText = sqlPaymentRCHQ;
            cmdPaymentRCHQF.CommandTimeout = myCommandTimeOut;

            cmdPaymentF.Parameters.AddWithValue("@ReportDate", myReportDate);
            cmdPaymentR.Parameters.AddWithValue("@ReportDate", myReportDate);
            // @FromDate is the first day of the report date's month at midnight. Example: a report
            // date in the middle of a month gives the 1st of that same month.
            cmdPaymentRCHQF.Parameters.AddWithValue("@FromDate", new DateTime(myReportDate.Year, myReportDate.Month, 1));
            cmdPaymentRCHQF.Parameters.AddWithValue("@ToDate", myReportDate);

            // Credit notes mirror the receipt pair. CNF holds invoice and debit note knock-offs by
            // credit notes after the report date, and CNR holds the credit note side with negated
            // amounts.
            SqlCommand cmdCNF = new SqlCommand();
            cmdCNF.Connection = conn;
            String strWhereCNF = GetWhereSql(cmdCNF, "A.SalesAgent");
            if (strWhereCNF.Length > 0)
                strWhereCNF = "AND " + strWhereCNF;

            SqlCommand cmdCNR = new SqlCommand();
            cmdCNR.Connection = conn;
            String strWhereCNR = GetWhereSql(cmdCNR, "Debtor.SalesAgent");
            if (strWhereCNR.Length > 0)
                strWhereCNR = "AND " + strWhereCNR;

            String sqlCNF;
            if (myMultiCurrencyMethod != MultiCurrencyMethod.LocalCurrencyByDocument)
            {
                sqlCNF = "SELECT A.DocKey, A.DocNo, A.DebtorCode, A.DebtorCode AS GroupDebtorCode, A.DocDate, A.DisplayTerm, A.SalesAgent, " +
                  "DocType = 'IN', A.CurrencyCode, A.CurrencyRate, A.RevalueRate, B.Amount AS Outstanding, A.DueDate, A.AgingDate, " +
                  "IsOverDue = CASE WHEN A.DueDate < @ReportDate THEN 'T' ELSE 'F' END " +
                  "FROM ARInvoice A " +
                  "INNER JOIN ARCNKnockOff B ON A.DocKey = B.KnockOffDocKey " +
                  "INNER JOIN ARCN C ON B.DocKey = C.DocKey " +
                  "INNER JOIN Debtor ON A.DebtorCode = Debtor.AccNo " +
                  "WHERE B.GainLossDate > @ReportDate AND A.DocDate <= @ReportDate " + strWhereCNF +
                  "UNION ALL " +
                  "SELECT A.DocKey, A.DocNo, A.DebtorCode, A.DebtorCode AS GroupDebtorCode, A.DocDate, A.DisplayTerm, A.SalesAgent, " +
                  "DocType = 'DN', A.CurrencyCode, A.CurrencyRate, A.RevalueRate, B.Amount AS Outstanding, A.DueDate, A.AgingDate, " +
                  "IsOverDue = CASE WHEN A.DueDate < @ReportDate THEN 'T' ELSE 'F' END " +
                  "FROM ARDN A " +
                  "INNER JOIN ARCNKnockOff B ON A.DocKey = B.KnockOffDocKey " +
                  "INNER JOIN ARCN C ON B.DocKey = C.DocKey " +
                  "INNER JOIN Debtor ON A.DebtorCode = Debtor.AccNo " +
                  "WHERE B.GainLossDate > @ReportDate AND A.DocDate <= @ReportDate " + strWhereCNF;
            }
            else
            {
                // As with receipts, the local column is the summed ARCNKnockOffDetail amount, with
                // one row per knock-off because B.KnockOffKey is grouped.
                sqlCNF = "SELECT A.DocKey, A.DocNo, A.DebtorCode, A.DebtorCode AS GroupDebtorCode, A.DocDate, A.DisplayTerm, A.SalesAgent, " +
                  "DocType = 'IN', A.CurrencyCode, A.CurrencyRate, A.RevalueRate, B.Amount AS Outstanding, SUM(ISNULL(D.LocalCNAmt, 0)) AS LocalOutstanding, " +
                  "A.DueDate, A.AgingDate, IsOverDue = CASE WHEN A.DueDate < @ReportDate THEN 'T' ELSE 'F' END " +
                  "FROM ARInvoice A " +
                  "INNER JOIN ARCNKnockOff B ON A.DocKey = B.KnockOffDocKey " +
                  "INNER JOIN ARCN C ON B.DocKey = C.DocKey " +
                  "INNER JOIN Debtor ON A.DebtorCode = Debtor.AccNo " +
                  "INNER JOIN ARCNKnockOffDetail D ON B.KnockOffKey = D.KnockOffKey " +
                  "WHERE B.GainLossDate > @ReportDate AND A.DocDate <= @ReportDate " + strWhereCNF +
                  "GROUP BY A.DocKey, A.DocNo, A.DebtorCode, A.DocDate, A.DisplayTerm, A.SalesAgent, A.CurrencyCode, A.CurrencyRate, A.RevalueRate, " +
                  "B.KnockOffKey, B.Amount, A.DueDate, A.AgingDate " +
                  "UNION ALL " +
                  "SELECT A.DocKey, A.DocNo, A.DebtorCode, A.DebtorCode AS GroupDebtorCode, A.DocDate, A.DisplayTerm, A.SalesAgent, " +
                  "DocType = 'DN', A.CurrencyCode, A.CurrencyRate, A.RevalueRate, B.Amount AS Outstanding, SUM(ISNULL(D.LocalCNAmt, 0)) AS LocalOutstanding, " +
                  "A.DueDate, A.AgingDate, IsOverDue = CASE WHEN A.DueDate < @ReportDate THEN 'T' ELSE 'F' END " +
                  "FROM ARDN A " +
                  "INNER JOIN ARCNKnockOff B ON A.DocKey = B.KnockOffDocKey " +
                  "INNER JOIN ARCN C ON B.DocKey = C.DocKey " +
                  "INNER JOIN Debtor ON A.DebtorCode = Debtor.AccNo " +
                  "INNER JOIN ARCNKnockOffDetail D ON B.KnockOffKey = D.KnockOffKey " +
                  "WHERE B.GainLossDate > @ReportDate AND A.DocDate <= @ReportDate " + strWhereCNF +
                  "GROUP BY A.DocKey, A.DocNo, A.DebtorCode, A.DocDate, A.DisplayTerm, A.SalesAgent, A.CurrencyCode, A.CurrencyRate, A.RevalueRate, " +
                  "B.KnockOffKey, B.Amount, A.DueDate, A.AgingDate ";
            }

            String sqlCNR;
            if (myMultiCurrencyMethod != MultiCurrencyMethod.LocalCurrencyByDocument)
            {
                // Credit note side: for each credit note and target table, the knocked amounts
                // after @ReportDate are summed and negated. Credit notes supply their own
                // CurrencyRate rather than ToHomeRate.
                sqlCNR = "SELECT A.DocKey, A.DocNo, A.DebtorCode, A.DebtorCode AS GroupDebtorCode, A.DocDate, -SUM(B.Amount) As OutStanding, DocType = 'CN', " +
                  "A.CurrencyCode, A.CurrencyRate, A.RevalueRate " +
                  "FROM ARCN A " +
                  "INNER JOIN ARCNKnockOff B ON A.DocKey = B.DocKey " +
                  "INNER JOIN ARInvoice C ON B.KnockOffDocKey = C.DocKey " +
                  "INNER JOIN Debtor ON A.DebtorCode = Debtor.AccNo " +
                  "WHERE A.DocDate <= @ReportDate AND B.GainLossDate > @ReportDate AND A.Cancelled = 'F' " + strWhereCNR +
                  "GROUP BY A.DocKey, A.DocNo, A.CurrencyCode, A.CurrencyRate, A.RevalueRate, A.DebtorCode, A.DocDate " +
                  "UNION ALL " +
                  "SELECT A.DocKey, A.DocNo, A.DebtorCode, A.DebtorCode AS GroupDebtorCode, A.DocDate, -SUM(B.Amount) As OutStanding, DocType = 'CN', " +
                  "A.CurrencyCode, A.CurrencyRate, A.RevalueRate " +
                  "FROM ARCN A " +
                  "INNER JOIN ARCNKnockOff B ON A.DocKey = B.DocKey " +
                  "INNER JOIN ARDN C ON B.KnockOffDocKey = C.DocKey " +
                  "INNER JOIN Debtor ON A.DebtorCode = Debtor.AccNo " +
                  "WHERE A.DocDate <= @ReportDate AND B.GainLossDate > @ReportDate AND A.Cancelled = 'F' " + strWhereCNR +
                  "GROUP BY A.DocKey, A.DocNo, A.CurrencyCode, A.CurrencyRate, A.RevalueRate, A.DebtorCode, A.DocDate ";
            }
            else
            {
                sqlCNR = "SELECT A.DocKey, A.DocNo, A.DebtorCode, A.DebtorCode AS GroupDebtorCode, A.DocDate, -B.Amount AS OutStanding, -SUM(ISNULL(D.LocalCNAmt, 0)) AS LocalOutstanding, " +
                  "DocType = 'CN', A.CurrencyCode, A.CurrencyRate, A.RevalueRate " +
                  "FROM ARCN A " +
                  "INNER JOIN ARCNKnockOff B ON A.DocKey = B.DocKey " +
                  "INNER JOIN ARInvoice C ON B.KnockOffDocKey = C.DocKey " +
                  "INNER JOIN Debtor ON A.DebtorCode = Debtor.AccNo " +
                  "INNER JOIN ARCNKnockOffDetail D ON B.KnockOffKey = D.KnockOffKey " +
                  "WHERE A.DocDate <= @ReportDate AND B.GainLossDate > @ReportDate AND A.Cancelled = 'F' " + strWhereCNR +
                  "GROUP BY A.DocKey, A.DocNo, A.CurrencyCode, A.CurrencyRate, A.RevalueRate, A.DebtorCode, A.DocDate, B.KnockOffKey, B.Amount " +
                  "UNION ALL " +
                  "SELECT A.DocKey, A.DocNo, A.DebtorCode, A.DebtorCode AS GroupDebtorCode, A.DocDate, -B.Amount AS OutStanding, -SUM(ISNULL(D.LocalCNAmt, 0)) AS LocalOustanding, " +
                  "DocType = 'CN', A.CurrencyCode, A.CurrencyRate, A.RevalueRate " +
                  "FROM ARCN A " +
                  "INNER JOIN ARCNKnockOff B ON A.DocKey = B.DocKey " +
                  "INNER JOIN ARDN C ON B.KnockOffDocKey = C.DocKey " +
                  "INNER JOIN Debtor ON A.DebtorCode = Debtor.AccNo " +
                  "INNER JOIN ARCNKnockOffDetail D ON B.KnockOffKey = D.KnockOffKey " +
                  "WHERE A.DocDate <= @ReportDate AND B.GainLossDate > @ReportDate AND A.Cancelled = 'F' " + strWhereCNR +
                  "GROUP BY A.DocKey, A.DocNo, A.CurrencyCode, A.CurrencyRate, A.RevalueRate, A.DebtorCode, A.DocDate, B.KnockOffKey, B.Amount ";
            }
            cmdCNF.CommandText = sqlCNF;
            cmdCNF.CommandTimeout = myCommandTimeOut;
            cmdCNR.CommandText = sqlCNR;
            cmdCNR.CommandTimeout = myCommandTimeOut;

            // Like the receipt pair, both credit note commands take only @ReportDate.
            cmdCNF.Parameters.AddWithValue("@ReportDate", myReportDate);
            cmdCNR.Parameters.AddWithValue("@ReportDate", myReportDate);

            // Three refund commands follow. RefundF holds receipts and credit notes knocked off by
            // refunds after the report date, RefundR holds the refund side, and RefundRCHQF holds
            // returned refund cheques. All three test the debtor's agent.
            SqlCommand cmdRefundF = new SqlCommand();
            cmdRefundF.Connection = conn;
            String strWhereRefundF = GetWhereSql(cmdRefundF, "Debtor.SalesAgent");
            if (strWhereRefundF.Length > 0)
                strWhereRefundF = "AND " + strWhereRefundF;

            SqlCommand cmdRefundR = new SqlCommand();
            cmdRefundR.Connection = conn;
            String strWhereRefundR = GetWhereSql(cmdRefundR, "Debtor.SalesAgent");
            if (strWhereRefundR.Length > 0)
                strWhereRefundR = "AND " + strWhereRefundR;

            SqlCommand cmdRefundRCHQF = new SqlCommand();
            cmdRefundRCHQF.Connection = conn;
            String strWhereRefundRCHQF = GetWhereSql(cmdRefundRCHQF, "Debtor.SalesAgent");
            if (strWhereRefundRCHQF.Length > 0)
                strWhereRefundRCHQF = "AND " + strWhereRefundRCHQF;

            String sqlRefundF;
            if (myMultiCurrencyMethod != MultiCurrencyMethod.LocalCurrencyByDocument)
            {
                // Here the knocked-off receipt or credit note rows carry -B.Amount, and the refund
                // side in RefundR is positive. That is the reverse of the receipt and credit note
                // pairs, where the invoice side is positive.
                sqlRefundF = "SELECT A.DocKey, A.DocNo, A.DebtorCode, A.DebtorCode AS GroupDebtorCode, A.DocDate, DocType = 'OR', A.CurrencyCode, A.ToHomeRate AS CurrencyRate, A.RevalueRate, " +
                    "-B.Amount AS Outstanding " +
                    "FROM ARPayment A " +
                    "INNER JOIN ARRefundKnockOff B ON A.DocKey = B.KnockOffDocKey " +
                    "INNER JOIN ARRefund C ON B.DocKey = C.DocKey " +
                    "INNER JOIN Debtor ON A.DebtorCode = Debtor.AccNo " +
                    "WHERE B.GainLossDate > @ReportDate AND A.DocDate <= @ReportDate " + strWhereRefundF +
                    "UNION ALL " +
                    "SELECT A.DocKey, A.DocNo, A.DebtorCode, A.DebtorCode AS GroupDebtorCode, A.DocDate, DocType = 'CN', A.CurrencyCode, A.CurrencyRate, A.RevalueRate, " +
                    "-B.Amount AS Outstanding " +
                    "FROM ARCN A " +
                    "INNER JOIN ARRefundKnockOff B ON A.DocKey = B.KnockOffDocKey " +
                    "INNER JOIN ARRefund C ON B.DocKey = C.DocKey " +
                    "INNER JOIN Debtor ON A.DebtorCode = Debtor.AccNo " +
                    "WHERE B.GainLossDate > @ReportDate AND A.DocDate <= @ReportDate " + strWhereRefundF;
            }
            else
            {
                sqlRefundF = "SELECT A.DocKey, A.DocNo, A.DebtorCode, A.DebtorCode AS GroupDebtorCode, A.DocDate, DocType = 'OR', A.CurrencyCode, A.ToHomeRate AS CurrencyRate, A.RevalueRate, " +
                    "-B.Amount AS Outstanding, -SUM(ISNULL(D.LocalRefundAmt, 0)) AS LocalOutstanding " +
                    "FROM ARPayment A " +
                    "INNER JOIN ARRefundKnockOff B ON A.DocKey = B.KnockOffDocKey " +
                    "INNER JOIN ARRefund C ON B.DocKey = C.DocKey " +
                    "INNER JOIN Debtor ON A.DebtorCode = Debtor.AccNo " +
                    "INNER JOIN ARRefundKnockOffDetail D ON B.KnockOffKey = D.KnockOffKey " +
                    "WHERE B.GainLossDate > @ReportDate AND A.DocDate <= @ReportDate " + strWhereRefundF +
                    "GROUP BY A.DocKey, A.DocNo, A.DebtorCode, A.DocDate, A.CurrencyCode, A.ToHomeRate, A.RevalueRate, B.KnockOffKey, B.Amount " +
                    "UNION ALL " +
                    "SELECT A.DocKey, A.DocNo, A.DebtorCode, A.DebtorCode AS GroupDebtorCode, A.DocDate, DocType = 'CN', A.CurrencyCode, A.CurrencyRate, A.RevalueRate, " +
                    "-B.Amount AS Outstanding, -SUM(ISNULL(D.LocalRefundAmt, 0)) AS LocalOutstanding " +
                    "FROM ARCN A " +
                    "INNER JOIN ARRefundKnockOff B ON A.DocKey = B.KnockOffDocKey " +
                    "INNER JOIN ARRefund C ON B.DocKey = C.DocKey " +
                    "INNER JOIN Debtor ON A.DebtorCode = Debtor.AccNo " +
                    "INNER JOIN ARRefundKnockOffDetail D ON B.KnockOffKey = D.KnockOffKey " +
                    "WHERE B.GainLossDate > @ReportDate AND A.DocDate <= @ReportDate " + strWhereRefundF +
                    "GROUP BY A.DocKey, A.DocNo, A.DebtorCode, A.DocDate, A.CurrencyCode, A.CurrencyRate, A.RevalueRate, B.KnockOffKey, B.Amount ";
            }

            String sqlRefundR;
            if (myMultiCurrencyMethod != MultiCurrencyMethod.LocalCurrencyByDocument)
            {
                // Refund side: SUM(B.Amount) per refund and target table, kept positive, for
                // refunds dated on or before @ReportDate whose knock-off falls after it. Example:
                // a refund of 150 applied after the report date to one receipt gives OutStanding
                // 150.
                sqlRefundR = "SELECT A.DocKey, A.DocNo, A.DebtorCode, A.DebtorCode AS GroupDebtorCode, A.DocDate, SUM(B.Amount) As OutStanding, DocType = 'RF', " +
                  "A.CurrencyCode, A.ToHomeRate AS CurrencyRate, A.RevalueRate " +
                  "FROM ARRefund A " +
                  "INNER JOIN ARRefundKnockOff B ON A.DocKey = B.DocKey " +
                  "INNER JOIN ARPayment C ON B.KnockOffDocKey = C.DocKey " +
                  "INNER JOIN Debtor ON A.DebtorCode = Debtor.AccNo " +
                  "WHERE A.DocDate <= @ReportDate AND B.GainLossDate > @ReportDate AND A.Cancelled = 'F' " + strWhereRefundR +
                  "GROUP BY A.DocKey, A.DocNo, A.DebtorCode, A.CurrencyCode, A.ToHomeRate, A.RevalueRate, A.DocDate " +
                  "UNION ALL " +
                  "SELECT A.DocKey, A.DocNo, A.DebtorCode, A.DebtorCode AS GroupDebtorCode, A.DocDate, SUM(B.Amount) As OutStanding, DocType = 'RF', " +
                  "A.CurrencyCode, A.ToHomeRate AS CurrencyRate, A.RevalueRate " +
                  "FROM ARRefund A " +
                  "INNER JOIN ARRefundKnockOff B ON A.DocKey = B.DocKey " +
                  "INNER JOIN ARCN C ON B.KnockOffDocKey = C.DocKey " +
                  "INNER JOIN Debtor ON A.DebtorCode = Debtor.AccNo " +
                  "WHERE A.DocDate <= @ReportDate AND B.GainLossDate > @ReportDate AND A.Cancelled = 'F' " + strWhereRefundR +
                  "GROUP BY A.DocKey, A.DocNo, A.DebtorCode, A.CurrencyCode, A.ToHomeRate, A.RevalueRate, A.DocDate";
            }
            else
            {
                // LocalCurrencyByDocument form: one row per knock-off, with the positive amount
                // and the summed local refund details.
                sqlRefundR = "SELECT A.DocKey, A.DocNo, A.DebtorCode, A.DebtorCode AS GroupDebtorCode, A.DocDate, B.Amount AS OutStanding, SUM(ISNULL(D.LocalRefundAmt, 0)) AS LocalOutstanding, " +
                  "DocType = 'RF', A.CurrencyCode, A.ToHomeRate AS CurrencyRate, A.RevalueRate " +
                  "FROM ARRefund A " +
                  "INNER JOIN ARRefundKnockOff B ON A.DocKey = B.DocKey " +
                  "INNER JOIN ARPayment C ON B.KnockOffDocKey = C.DocKey " +
                  "INNER JOIN Debtor ON A.DebtorCode = Debtor.AccNo " +
                  "INNER JOIN ARRefundKnockOffDetail D ON B.KnockOffKey = D.KnockOffKey " +
                  "WHERE A.DocDate <= @ReportDate AND B.GainLossDate > @ReportDate AND A.Cancelled = 'F' " + strWhereRefundR +
                  "GROUP BY A.DocKey, A.DocNo, A.DebtorCode, A.CurrencyCode, A.ToHomeRate, A.RevalueRate, A.DocDate, B.KnockOffKey, B.Amount " +
                  "UNION ALL " +
                  "SELECT A.DocKey, A.DocNo, A.DebtorCode, A.DebtorCode AS GroupDebtorCode, A.DocDate, B.Amount AS OutStanding, SUM(ISNULL(D.LocalRefundAmt, 0)) AS LocalOutstanding, " +
                  "DocType = 'RF', A.CurrencyCode, A.ToHomeRate AS CurrencyRate, A.RevalueRate " +
                  "FROM ARRefund A " +
                  "INNER JOIN ARRefundKnockOff B ON A.DocKey = B.DocKey " +
                  "INNER JOIN ARCN C ON B.KnockOffDocKey = C.DocKey " +
                  "INNER JOIN Debtor ON A.DebtorCode = Debtor.AccNo " +
                  "INNER JOIN ARRefundKnockOffDetail D ON B.KnockOffKey = D.KnockOffKey " +
                  "WHERE A.DocDate <= @ReportDate AND B.GainLossDate > @ReportDate AND A.Cancelled = 'F' " + strWhereRefundR +
                  "GROUP BY A.DocKey, A.DocNo, A.DebtorCode, A.CurrencyCode, A.ToHomeRate, A.RevalueRate, A.DocDate, B.KnockOffKey, B.Amount ";
            }

            // Returned refund cheques come from ARRefundDTL, using the same two date windows as
            // the receipt cheques but negated. Each row holds -DebtorPaymentAmt and, when
            // ReturnChequeAmount supplies one, a LocalOutstanding of -(PaymentAmt * ToHomeRate).
            String sqlDTL = "SELECT A.DocKey, A.DocNo, A.DebtorCode, A.DebtorCode AS GroupDebtorCode, A.DocDate, B.RCHQDate, DocType = 'RFRQ', A.CurrencyCode, " +
                "A.ToHomeRate AS CurrencyRate, A.RevalueRate, " +
                "-B.DebtorPaymentAmt AS Outstanding " +
                ReturnChequeAmount("B", "A", "-") +
                "FROM ARRefund A " +
                "INNER JOIN ARRefundDTL B ON A.DocKey = B.DocKey " +
                "INNER JOIN Debtor ON A.DebtorCode = Debtor.AccNo " +
                "WHERE B.RCHQDate >= @FromDate AND B.RCHQDate <= @ToDate AND IsRCHQ = 'T' AND A.Cancelled = 'F' " + strWhereRefundRCHQF +
                "UNION ALL " +
                "SELECT A.DocKey, A.DocNo, A.DebtorCode, A.DebtorCode AS GroupDebtorCode, A.DocDate, B.RCHQDate, DocType = 'RFRQ', A.CurrencyCode, " +
                "A.ToHomeRate AS CurrencyRate, A.RevalueRate, " +
                "-B.DebtorPaymentAmt AS Outstanding " +
                ReturnChequeAmount("B", "A", "-") +
                "FROM ARRefund A " +
                "INNER JOIN ARRefundDTL B ON A.DocKey = B.DocKey " +
                "INNER JOIN Debtor ON A.DebtorCode = Debtor.AccNo " +
                "WHERE B.RCHQDate > @ToDate AND IsRCHQ = 'T' AND A.Cancelled = 'F' " + strWhereRefundRCHQF;

            cmdRefundF.CommandText = sqlRefundF;
            cmdRefundF.CommandTimeout = myCommandTimeOut;

            cmdRefundR.CommandText = sqlRefundR;
            cmdRefundR.CommandTimeout = myCommandTimeOut;

            cmdRefundRCHQF.CommandText = sqlDTL;
            cmdRefundRCHQF.CommandTimeout = myCommandTimeOut;

            cmdRefundF.Parameters.AddWithValue("@ReportDate", myReportDate);
            cmdRefundR.Parameters.AddWithValue("@ReportDate", myReportDate);
            // This is the same first-of-month start as the receipt cheque query, computed again
            // from myReportDate.
            cmdRefundRCHQF.Parameters.AddWithValue("@FromDate", new DateTime(myReportDate.Year, myReportDate.Month, 1));
            cmdRefundRCHQF.Parameters.AddWithValue("@ToDate", myReportDate);

            // Contras follow the credit note pattern. ContraF holds invoice and debit note
            // knock-offs by contras after the report date, and ContraR holds the contra side with
            // negated sums.
            SqlCommand cmdContraF = new SqlCommand();
            cmdContraF.Connection = conn;
            String strWhereContraF = GetWhereSql(cmdContraF, "A.SalesAgent");
            if (strWhereContraF.Length > 0)
                strWhereContraF = "AND " + strWhereContraF;

            SqlCommand cmdContraR = new SqlCommand();
            cmdContraR.Connection = conn;
            String strWhereContraR = GetWhereSql(cmdContraR, "Debtor.SalesAgent");
            if (strWhereContraR.Length > 0)
                strWhereContraR = "AND " + strWhereContraR;

            String sqlContraF;
            if (myMultiCurrencyMethod != MultiCurrencyMethod.LocalCurrencyByDocument)
            {
                sqlContraF = "SELECT A.DocKey, A.DocNo, A.DebtorCode, A.DebtorCode AS GroupDebtorCode, A.DocDate, A.DisplayTerm, A.SalesAgent, " +
                  "DocType = 'IN', A.CurrencyCode, A.CurrencyRate, A.RevalueRate, B.Amount AS Outstanding, A.DueDate, A.AgingDate, " +
                  "IsOverDue = CASE WHEN A.DueDate < @ReportDate THEN 'T' ELSE 'F' END " +
                  "FROM ARInvoice A " +
                  "INNER JOIN ARContraKnockOff B ON A.DocKey = B.KnockOffDocKey " +
                  "INNER JOIN ARAPContra C ON B.DocKey = C.DocKey " +
                  "INNER JOIN Debtor ON A.DebtorCode = Debtor.AccNo " +
                  "WHERE B.GainLossDate > @ReportDate AND A.DocDate <= @ReportDate " + strWhereContraF +
                  "UNION ALL " +
                  "SELECT A.DocKey, A.DocNo, A.DebtorCode, A.DebtorCode AS GroupDebtorCode, A.DocDate, A.DisplayTerm, A.SalesAgent, " +
                  "DocType = 'DN', A.CurrencyCode, A.CurrencyRate, A.RevalueRate, B.Amount AS Outstanding, A.DueDate, A.AgingDate, " +
                  "IsOverDue = CASE WHEN A.DueDate < @ReportDate THEN 'T' ELSE 'F' END " +
                  "FROM ARDN A " +
                  "INNER JOIN ARContraKnockOff B ON A.DocKey = B.KnockOffDocKey " +
                  "INNER JOIN ARAPContra C ON B.DocKey = C.DocKey " +
                  "INNER JOIN Debtor ON A.DebtorCode = Debtor.AccNo " +
                  "WHERE B.GainLossDate > @ReportDate AND A.DocDate <= @ReportDate " + strWhereContraF;
            }
            else
            {
                sqlContraF = "SELECT A.DocKey, A.DocNo, A.DebtorCode, A.DebtorCode AS GroupDebtorCode, A.DocDate, A.DisplayTerm, A.SalesAgent, " +
                  "DocType = 'IN', A.CurrencyCode, A.CurrencyRate, A.RevalueRate, B.Amount AS Outstanding, SUM(ISNULL(D.LocalContraAmt, 0)) AS LocalOutstanding, " +
                  "A.DueDate, A.AgingDate, IsOverDue = CASE WHEN A.DueDate < @ReportDate THEN 'T' ELSE 'F' END " +
                  "FROM ARInvoice A " +
                  "INNER JOIN ARContraKnockOff B ON A.DocKey = B.KnockOffDocKey " +
                  "INNER JOIN ARAPContra C ON B.DocKey = C.DocKey " +
                  "INNER JOIN Debtor ON A.DebtorCode = Debtor.AccNo " +
                  "INNER JOIN ARContraKnockOffDetail D ON B.KnockOffKey = D.KnockOffKey " +
                  "WHERE B.GainLossDate > @ReportDate AND A.DocDate <= @ReportDate " + strWhereContraF +
                  "GROUP BY A.DocKey, A.DocNo, A.DebtorCode, A.DocDate, A.DisplayTerm, A.SalesAgent, A.CurrencyCode, A.CurrencyRate, A.RevalueRate, " +
                  "B.KnockOffKey, B.Amount, A.DueDate, A.AgingDate " +
                  "UNION ALL " +
                  "SELECT A.DocKey, A.DocNo, A.DebtorCode, A.DebtorCode AS GroupDebtorCode, A.DocDate, A.DisplayTerm, A.SalesAgent, " +
                  "DocType = 'DN', A.CurrencyCode, A.CurrencyRate, A.RevalueRate, B.Amount AS Outstanding, SUM(ISNULL(D.LocalContraAmt, 0)) AS LocalOutstanding, " +
                  "A.DueDate, A.AgingDate, IsOverDue = CASE WHEN A.DueDate < @ReportDate THEN 'T' ELSE 'F' END " +
                  "FROM ARDN A " +
                  "INNER JOIN ARContraKnockOff B ON A.DocKey = B.KnockOffDocKey " +
                  "INNER JOIN ARAPContra C ON B.DocKey = C.DocKey " +
                  "INNER JOIN Debtor ON A.DebtorCode = Debtor.AccNo " +
                  "INNER JOIN ARContraKnockOffDetail D ON B.KnockOffKey = D.KnockOffKey " +
                  "WHERE B.GainLossDate > @ReportDate AND A.DocDate <= @ReportDate " + strWhereContraF +
                  "GROUP BY A.DocKey, A.DocNo, A.DebtorCode, A.DocDate, A.DisplayTerm, A.SalesAgent, A.CurrencyCode, A.CurrencyRate, A.RevalueRate, " +
                  "B.KnockOffKey, B.Amount, A.DueDate, A.AgingDate ";
            }

            String sqlContraR;
            if (myMultiCurrencyMethod != MultiCurrencyMethod.LocalCurrencyByDocument)
            {
                // Contra side: knocked amounts per contra and target table, summed and negated,
                // only for contras dated on or before @ReportDate that are not cancelled.
                sqlContraR = "SELECT A.DocKey, A.DocNo, A.DebtorCode, A.DebtorCode AS GroupDebtorCode, A.DocDate, -SUM(B.Amount) As OutStanding, DocType = 'CON', " +
                  "A.CurrencyCode, A.CurrencyRate, A.RevalueRate " +
                  "FROM ARAPContra A " +
                  "INNER JOIN ARContraKnockOff B ON A.DocKey = B.DocKey " +
                  "INNER JOIN ARInvoice C ON B.KnockOffDocKey = C.DocKey " +
                  "INNER JOIN Debtor ON A.DebtorCode = Debtor.AccNo " +
                  "WHERE A.DocDate <= @ReportDate AND B.GainLossDate > @ReportDate AND A.Cancelled = 'F' " + strWhereContraR +
                  "GROUP BY A.DocKey, A.DocNo, A.DebtorCode, A.CurrencyCode, A.CurrencyRate, A.RevalueRate, A.DocDate " +
                  "UNION ALL " +
                  "SELECT A.DocKey, A.DocNo, A.DebtorCode, A.DebtorCode AS GroupDebtorCode, A.DocDate, -SUM(B.Amount) As OutStanding, DocType = 'CON', " +
                  "A.CurrencyCode, A.CurrencyRate, A.RevalueRate " +
                  "FROM ARAPContra A " +
                  "INNER JOIN ARContraKnockOff B ON A.DocKey = B.DocKey " +
                  "INNER JOIN ARDN C ON B.KnockOffDocKey = C.DocKey " +
                  "INNER JOIN Debtor ON A.DebtorCode = Debtor.AccNo " +
                  "WHERE A.DocDate <= @ReportDate AND B.GainLossDate > @ReportDate AND A.Cancelled = 'F' " + strWhereContraR +
                  "GROUP BY A.DocKey, A.DocNo, A.DebtorCode, A.CurrencyCode, A.CurrencyRate, A.RevalueRate, A.DocDate";
            }
            else
            {
                // LocalCurrencyByDocument form: one row per knock-off, with the local amount taken
                // from ARContraKnockOffDetail.LocalContraAmt.
                sqlContraR = "SELECT A.DocKey, A.DocNo, A.DebtorCode, A.DebtorCode AS GroupDebtorCode, A.DocDate, -B.Amount AS OutStanding, -SUM(ISNULL(D.LocalContraAmt, 0)) AS LocalOutstanding, " +
                  "DocType = 'CON', A.CurrencyCode, A.CurrencyRate, A.RevalueRate " +
                  "FROM ARAPContra A " +
                  "INNER JOIN ARContraKnockOff B ON A.DocKey = B.DocKey " +
                  "INNER JOIN ARInvoice C ON B.KnockOffDocKey = C.DocKey " +
                  "INNER JOIN Debtor ON A.DebtorCode = Debtor.AccNo " +
                  "INNER JOIN ARContraKnockOffDetail D ON B.KnockOffKey = D.KnockOffKey " +
                  "WHERE A.DocDate <= @ReportDate AND B.GainLossDate > @ReportDate AND A.Cancelled = 'F' " + strWhereContraR +
                  "GROUP BY A.DocKey, A.DocNo, A.DebtorCode, A.CurrencyCode, A.CurrencyRate, A.RevalueRate, A.DocDate, B.KnockOffKey, B.Amount " +
                  "UNION ALL " +
                  "SELECT A.DocKey, A.DocNo, A.DebtorCode, A.DebtorCode AS GroupDebtorCode, A.DocDate, -B.Amount AS OutStanding, -SUM(ISNULL(D.LocalContraAmt, 0)) AS LocalOutstanding, " +
                  "DocType = 'CON', A.CurrencyCode, A.CurrencyRate, A.RevalueRate " +
                  "FROM ARAPContra A " +
                  "INNER JOIN ARContraKnockOff B ON A.DocKey = B.DocKey " +
                  "INNER JOIN ARDN C ON B.KnockOffDocKey = C.DocKey " +
                  "INNER JOIN Debtor ON A.DebtorCode = Debtor.AccNo " +
                  "INNER JOIN ARContraKnockOffDetail D ON B.KnockOffKey = D.KnockOffKey " +
                  "WHERE A.DocDate <= @ReportDate AND B.GainLossDate > @ReportDate AND A.Cancelled = 'F' " + strWhereContraR +
                  "GROUP BY A.DocKey, A.DocNo, A.DebtorCode, A.CurrencyCode, A.CurrencyRate, A.RevalueRate, A.DocDate, B.KnockOffKey, B.Amount ";
            }
            cmdContraF.CommandText = sqlContraF;
            cmdContraF.CommandTimeout = myCommandTimeOut;
            cmdContraR.CommandText = sqlContraR;
            cmdContraR.CommandTimeout = myCommandTimeOut;
            cmdContraF.Parameters.AddWithValue("@ReportDate", myReportDate);
            cmdContraR.Parameters.AddWithValue("@ReportDate", myReportDate);

            // Six per-debtor summaries follow: month-to-date receipts, post-dated receipts,
            // month-to-date and year-to-date invoice totals, and the last receipt's date and
            // amount.
            SqlCommand cmdMTDPay = new SqlCommand();
            SqlCommand cmdPDCheque = new SqlCommand();
            SqlCommand cmdMTDSPA = new SqlCommand();
            SqlCommand cmdYTDSPA = new SqlCommand();
            SqlCommand cmdLastPayDate = new SqlCommand();
            SqlCommand cmdLastPayAmount = new SqlCommand();
            cmdMTDPay.Connection = conn;
            cmdPDCheque.Connection = conn;
            cmdMTDSPA.Connection = conn;
            cmdYTDSPA.Connection = conn;
            cmdLastPayDate.Connection = conn;
            cmdLastPayAmount.Connection = conn;

            String strWhereMTDPay = GetWhereSql(cmdMTDPay, "Debtor.SalesAgent");
            if (strWhereMTDPay.Length > 0)
                strWhereMTDPay = "AND " + strWhereMTDPay;
            String strWherePDCheque = GetWhereSql(cmdPDCheque, "Debtor.SalesAgent");
            if (strWherePDCheque.Length > 0)
                strWherePDCheque = "AND " + strWherePDCheque;
            String strWhereMTDSPA = GetWhereSql(cmdMTDSPA, "A.SalesAgent");
            if (strWhereMTDSPA.Length > 0)
                strWhereMTDSPA = "AND " + strWhereMTDSPA;
            String strWhereYTDSPA = GetWhereSql(cmdYTDSPA, "A.SalesAgent");
            if (strWhereYTDSPA.Length > 0)
                strWhereYTDSPA = "AND " + strWhereYTDSPA;
            String strWhereLPV = GetWhereSql(cmdLastPayDate, "Debtor.SalesAgent");
            if (strWhereLPV.Length > 0)
                strWhereLPV = "AND " + strWhereLPV;
            String strWhereLPAV = GetWhereSql(cmdLastPayAmount, "Debtor.SalesAgent");
            if (strWhereLPAV.Length > 0)
                strWhereLPAV = "AND " + strWhereLPAV;

            // The amount column switches to the local figure in LocalCurrencyByDocument mode. The
            // fragment is held in sql and spliced into the next query, and the same pattern
            // repeats for each total.
            if (myMultiCurrencyMethod != MultiCurrencyMethod.LocalCurrencyByDocument)
                sql = ", SUM(A.PaymentAmt) AS MTDPay ";
            else
                sql = ", SUM(A.LocalPaymentAmt) AS MTDPay ";
            // Sums non-cancelled receipts from @MTDPayDate through @ReportDate inclusive, one row
            // per debtor. A debtor with no receipts in that range has no row at all.
            string sqlMTDPay = "SELECT A.DebtorCode " + sql +
                    "FROM ARPayment A " +
                    "INNER JOIN Debtor ON A.DebtorCode = Debtor.AccNo " +
                    "WHERE A.DocDate >= @MTDPayDate AND A.DocDate <= @ReportDate AND A.Cancelled = 'F' " + strWhereMTDPay +
                    "GROUP BY A.DebtorCode ";

            if (myMultiCurrencyMethod != MultiCurrencyMethod.LocalCurrencyByDocument)
                sql = ", SUM(A.PaymentAmt) AS PDCheque ";
            else
                sql = ", SUM(A.LocalPaymentAmt) AS PDCheque ";
            // Receipts dated after @ReportDate, summed per debtor, with no upper bound on the
            // date.
            string sqlPDCheque = "SELECT A.DebtorCode " + sql +
                    "FROM ARPayment A " +
                    "INNER JOIN Debtor ON A.DebtorCode = Debtor.AccNo " +
                    "WHERE A.DocDate > @ReportDate AND A.Cancelled = 'F' " + strWherePDCheque +
                    "GROUP BY A.DebtorCode ";

            if (myMultiCurrencyMethod != MultiCurrencyMethod.LocalCurrencyByDocument)
                sql = ", SUM(A.NetTotal) AS MTDSPA ";
            else
                sql = ", SUM(A.LocalNetTotal) AS MTDSPA ";

            // Only ARInvoice feeds this sales total; debit notes and credit notes are not part of
            // it.
            string sqlMTDSPA = "SELECT A.DebtorCode " + sql +
                    "FROM ARInvoice A " +
                    "INNER JOIN Debtor ON A.DebtorCode = Debtor.AccNo " +
                    "WHERE A.DocDate >= @MTDSPADate AND A.DocDate <= @ReportDate AND A.Cancelled = 'F' " + strWhereMTDSPA +
                    "GROUP BY A.DebtorCode ";

            if (myMultiCurrencyMethod != MultiCurrencyMethod.LocalCurrencyByDocument)
                sql = ", SUM(A.NetTotal) AS YTDSPA ";
            else
                sql = ", SUM(A.LocalNetTotal) AS YTDSPA ";
            // This is the same as the month-to-date total, but the range starts at @YTDSPADate.
            string sqlYTDSPA = "SELECT A.DebtorCode " + sql +
                    "FROM ARInvoice A " +
                    "INNER JOIN Debtor ON A.DebtorCode = Debtor.AccNo " +
                    "WHERE A.DocDate >= @YTDSPADate AND A.DocDate <= @ReportDate AND A.Cancelled = 'F' " + strWhereYTDSPA +
                    "GROUP BY A.DebtorCode ";

            // Latest non-cancelled receipt date per debtor. There is no report-date bound, so a
            // receipt after the report date can be the last one.
            string sqlLastPay = "SELECT A.DebtorCode, MAX(A.DocDate) AS LastPayDate " +
                    "FROM ARPayment A INNER JOIN Debtor ON A.DebtorCode = Debtor.AccNo " +
                    "WHERE A.Cancelled = 'F' " + strWhereLPV + "GROUP BY A.DebtorCode ";

            // For each receipt C, the correlated subqueries find the debtor's latest non-cancelled
            // receipt date, then the highest DocKey on that date. C is kept only if it is that
            // receipt, so each debtor gives at most one row. Example: two receipts on the latest
            // date with DocKeys 40 and 42 return the one with 42. Both foreign and local amounts
            // are returned in every currency mode.
            string sqlLastPayAmount = "SELECT C.DebtorCode, C.PaymentAmt AS LastPayAmount, C.LocalPaymentAmt AS LastPayLocalAmount " +
                    "FROM ARPayment C INNER JOIN Debtor ON C.DebtorCode = Debtor.AccNo " +
                    "WHERE C.DocKey = (SELECT MAX(B.DocKey) FROM ARPayment B WHERE B.DocDate = " +
                    "(SELECT MAX(A.DocDate) FROM ARPayment A WHERE A.Cancelled = 'F' AND A.DebtorCode = B.DebtorCode )" +
                    " AND B.DebtorCode=C.DebtorCode ) " + strWhereLPAV;

            cmdMTDPay.CommandText = sqlMTDPay;
            cmdMTDPay.CommandTimeout = myCommandTimeOut;

            cmdPDCheque.CommandText = sqlPDCheque;
            cmdPDCheque.CommandTimeout = myCommandTimeOut;

            cmdMTDSPA.CommandText = sqlMTDSPA;
            cmdMTDSPA.CommandTimeout = myCommandTimeOut;

            cmdYTDSPA.CommandText = sqlYTDSPA;
            cmdYTDSPA.CommandTimeout = myCommandTimeOut;

            cmdLastPayDate.CommandText = sqlLastPay;
            cmdLastPayDate.CommandTimeout = myCommandTimeOut;

            cmdLastPayAmount.CommandText = sqlLastPayAmount;
            cmdLastPayAmount.CommandTimeout = myCommandTimeOut;

            // cmdLastPayDate and cmdLastPayAmount get no date parameters, because their SQL uses
            // none.
            cmdMTDPay.Parameters.AddWithValue("@ReportDate", myReportDate);
            cmdMTDPay.Parameters.AddWithValue("@MTDPayDate", mTDPayDate);
            cmdPDCheque.Parameters.AddWithValue("@ReportDate", myReportDate);
            cmdMTDSPA.Parameters.AddWithValue("@ReportDate", myReportDate);
            cmdMTDSPA.Parameters.AddWithValue("@MTDSPADate", mTDSPADate);
            cmdYTDSPA.Parameters.AddWithValue("@ReportDate", myReportDate);
            cmdYTDSPA.Parameters.AddWithValue("@YTDSPADate", yTDSPADate);

            // The gain/loss commands exist only in LocalCurrencyByDocument mode and stay null
            // otherwise; the fill below tests the same condition before using them.
            SqlCommand cmdGainLossInvoice = null;
            SqlCommand cmdGainLossOthers = null;

            if (myMultiCurrencyMethod == MultiCurrencyMethod.LocalCurrencyByDocument)
            {
                cmdGainLossInvoice = new SqlCommand();
                cmdGainLossInvoice.Connection = conn;
                cmdGainLossOthers = new SqlCommand();
                cmdGainLossOthers.Connection = conn;

                // The invoice gain/loss query joins the invoice or debit note as B, so the agent
                // restriction tests B.SalesAgent; the other gain/loss query uses the debtor's
                // agent.
                String strGLWhereInvoice = GetWhereSql(cmdGainLossInvoice, "B.SalesAgent");
                if (strGLWhereInvoice.Length > 0)
                    strGLWhereInvoice = "AND " + strGLWhereInvoice;

                String strGLWhere = GetWhereSql(cmdGainLossOthers, "Debtor.SalesAgent");
                if (strGLWhere.Length > 0)
                    strGLWhere = "AND " + strGLWhere;

                // Unrealized gain/loss on invoices and debit notes comes from FCRevalueDocument
                // and UnrealizedGainLossDocument entries dated on or before @ReportDate with
                // nonzero GainLoss. Each unrealized entry also gets a reversing row with GainLoss
                // negated, dated the next day, and included only when that day is on or before the
                // report date. Example: an entry dated the day before the report date reverses on
                // the report date and is included. An entry dated on the report date has no
                // reversal yet.
                String sqlGLInvoice = "SELECT A.FCRevalueKey AS SourceKey, A.AccNo AS GroupDebtorCode, A.AccNo AS DebtorCode, A.CurrencyCode, C.DocDate, A.DocKey, A.DocNo, A.GainLoss, " +
                      "'UNREALIZED GAIN/LOSS' AS Description, 'FCRevalue' AS GLType, " + String.Format("DocType = '{0}' ", INVOICETYPE) +
                      "FROM FCRevalueDocument A INNER JOIN Debtor ON A.AccNo = Debtor.AccNo INNER JOIN ARInvoice B ON A.DocKey = B.DocKey INNER JOIN FCRevalue C ON A.FCRevalueKey = C.FCRevalueKey " +
                      "WHERE A.Category = 'AR' AND A.DocType = 'RI' AND C.DocDate <= @ReportDate AND A.GainLoss != 0 " + strGLWhereInvoice +
                      "UNION ALL " +
                      "SELECT A.FCRevalueKey AS SourceKey, A.AccNo AS GroupDebtorCode, A.AccNo AS DebtorCode, A.CurrencyCode, C.DocDate, A.DocKey, A.DocNo, A.GainLoss, " +
                      "'UNREALIZED GAIN/LOSS' AS Description, 'FCRevalue' AS GLType, " + String.Format("DocType = '{0}' ", DNTYPE) +
                      "FROM FCRevalueDocument A INNER JOIN Debtor ON A.AccNo = Debtor.AccNo INNER JOIN ARDN B ON A.DocKey = B.DocKey INNER JOIN FCRevalue C ON A.FCRevalueKey = C.FCRevalueKey " +
                      "WHERE A.Category = 'AR' AND A.DocType = 'RD' AND C.DocDate <= @ReportDate AND A.GainLoss != 0 " + strGLWhereInvoice +
                      "UNION ALL " +
                      "SELECT A.UnrealizedGainLossKey AS SourceKey, A.AccNo AS GroupDebtorCode, A.AccNo AS DebtorCode, A.CurrencyCode, C.DocDate, A.DocKey, A.DocNo, A.GainLoss, " +
                      "'UNREALIZED GAIN/LOSS' AS Description, 'FCRevalue' AS GLType, " + String.Format("DocType = '{0}' ", INVOICETYPE) +
                      "FROM UnrealizedGainLossDocument A INNER JOIN Debtor ON A.AccNo = Debtor.AccNo INNER JOIN ARInvoice B ON A.DocKey = B.DocKey INNER JOIN UnrealizedGainLoss C ON A.UnrealizedGainLossKey = C.UnrealizedGainLossKey " +
                      "WHERE A.Category = 'AR' AND A.DocType = 'RI' AND C.DocDate <= @ReportDate AND A.GainLoss != 0 " + strGLWhereInvoice +
                      "UNION ALL " +
                      "SELECT A.UnrealizedGainLossKey AS SourceKey, A.AccNo AS GroupDebtorCode, A.AccNo AS DebtorCode, A.CurrencyCode, C.DocDate, A.DocKey, A.DocNo, A.GainLoss, " +
                      "'UNREALIZED GAIN/LOSS' AS Description, 'FCRevalue' AS GLType, " + String.Format("DocType = '{0}' ", DNTYPE) +
                      "FROM UnrealizedGainLossDocument A INNER JOIN Debtor ON A.AccNo = Debtor.AccNo INNER JOIN ARDN B ON A.DocKey = B.DocKey INNER JOIN UnrealizedGainLoss C ON A.UnrealizedGainLossKey = C.UnrealizedGainLossKey " +
                      "WHERE A.Category = 'AR' AND A.DocType = 'RD' AND C.DocDate <= @ReportDate AND A.GainLoss != 0 " + strGLWhereInvoice +
                      "UNION ALL " +
                      "SELECT A.UnrealizedGainLossKey AS SourceKey, A.AccNo AS GroupDebtorCode, A.AccNo AS DebtorCode, A.CurrencyCode, DATEADD(day, 1, C.DocDate) AS DocDate, A.DocKey, A.DocNo, -A.GainLoss AS GainLoss, " +
                      "'UNREALIZED GAIN/LOSS' AS Description, 'FCRevalue' AS GLType, " + String.Format("DocType = '{0}' ", INVOICETYPE) +
                      "FROM UnrealizedGainLossDocument A INNER JOIN Debtor ON A.AccNo = Debtor.AccNo INNER JOIN ARInvoice B ON A.DocKey = B.DocKey INNER JOIN UnrealizedGainLoss C ON A.UnrealizedGainLossKey = C.UnrealizedGainLossKey " +
                      "WHERE A.Category = 'AR' AND A.DocType = 'RI' AND C.DocDate <= (DATEADD(day, -1, @ReportDate)) AND A.GainLoss != 0 " + strGLWhereInvoice +
                      "UNION ALL " +
                      "SELECT A.UnrealizedGainLossKey AS SourceKey, A.AccNo AS GroupDebtorCode, A.AccNo AS DebtorCode, A.CurrencyCode, DATEADD(day, 1, C.DocDate) AS DocDate, A.DocKey, A.DocNo, -A.GainLoss AS GainLoss, " +
                      "'UNREALIZED GAIN/LOSS' AS Description, 'FCRevalue' AS GLType, " + String.Format("DocType = '{0}' ", DNTYPE) +
                      "FROM UnrealizedGainLossDocument A INNER JOIN Debtor ON A.AccNo = Debtor.AccNo INNER JOIN ARDN B ON A.DocKey = B.DocKey INNER JOIN UnrealizedGainLoss C ON A.UnrealizedGainLossKey = C.UnrealizedGainLossKey " +
                      "WHERE A.Category = 'AR' AND A.DocType = 'RD' AND C.DocDate <= (DATEADD(day, -1, @ReportDate)) AND A.GainLoss != 0 " + strGLWhereInvoice;

                // Receipts, refunds, credit notes and contras follow the same revaluation and
                // reversal pattern, plus realized gain/loss from knock-off details dated by
                // GainLossDate. For those rows, DocKey is the knocked-off document and DocNo the
                // applying document. GainLoss is the difference of two local amounts on the
                // detail. Example: LocalPaymentAmt 1050 against LocalInvoiceAmt 1000 gives
                // GainLoss 50. For credit note and contra entries, the GainLoss != 0 test sits in
                // the inner join's ON clause, which filters the same as WHERE.
                String sqlGLOthers = "SELECT A.FCRevalueKey AS SourceKey, A.AccNo AS GroupDebtorCode, A.AccNo AS DebtorCode, A.CurrencyCode, C.DocDate, A.DocKey, A.DocNo, A.GainLoss, " +
                      "'UNREALIZED GAIN/LOSS' AS Description, 'FCRevalue' AS GLType, " + String.Format("DocType = '{0}' ", PAYMENTTYPE) +
                      "FROM FCRevalueDocument A INNER JOIN Debtor ON A.AccNo = Debtor.AccNo INNER JOIN ARPayment B ON A.DocKey = B.DocKey INNER JOIN FCRevalue C ON A.FCRevalueKey = C.FCRevalueKey " +
                      "WHERE A.Category = 'AR' AND A.DocType = 'RP' AND C.DocDate <= @ReportDate AND A.GainLoss != 0 " + strGLWhere +
                      "UNION ALL " +
                      "SELECT A.FCRevalueKey AS SourceKey, A.AccNo AS GroupDebtorCode, A.AccNo AS DebtorCode, A.CurrencyCode, C.DocDate, A.DocKey, A.DocNo, A.GainLoss, " +
                      "'UNREALIZED GAIN/LOSS' AS Description, 'FCRevalue' AS GLType, " + String.Format("DocType = '{0}' ", REFUNDTYPE) +
                      "FROM FCRevalueDocument A INNER JOIN Debtor ON A.AccNo = Debtor.AccNo INNER JOIN ARRefund B ON A.DocKey = B.DocKey INNER JOIN FCRevalue C ON A.FCRevalueKey = C.FCRevalueKey " +
                      "WHERE A.Category = 'AR' AND A.DocType = 'RF' AND C.DocDate <= @ReportDate AND A.GainLoss != 0 " + strGLWhere +
                      "UNION ALL " +
                      "SELECT A.FCRevalueKey AS SourceKey, A.AccNo AS GroupDebtorCode, A.AccNo AS DebtorCode, A.CurrencyCode, C.DocDate, A.DocKey, A.DocNo, A.GainLoss, " +
                      "'UNREALIZED GAIN/LOSS' AS Description, 'FCRevalue' AS GLType, " + "DocType = 'CN' " +
                      "FROM FCRevalueDocument A INNER JOIN Debtor ON A.AccNo = Debtor.AccNo AND A.GainLoss != 0 INNER JOIN ARCN B ON A.DocKey = B.DocKey INNER JOIN FCRevalue C ON A.FCRevalueKey = C.FCRevalueKey " +
                      "WHERE A.Category = 'AR' AND A.DocType = 'RC' AND C.DocDate <= @ReportDate " + strGLWhere +
                      "UNION ALL " +
                      "SELECT A.FCRevalueKey AS SourceKey, A.AccNo AS GroupDebtorCode, A.AccNo AS DebtorCode, A.CurrencyCode, C.DocDate, A.DocKey, A.DocNo, A.GainLoss, " +
                      "'UNREALIZED GAIN/LOSS' AS Description, 'FCRevalue' AS GLType, " + String.Format("DocType = '{0}' ", CONTRATYPE) +
                      "FROM FCRevalueDocument A INNER JOIN Debtor ON A.AccNo = Debtor.AccNo AND A.GainLoss != 0 INNER JOIN ARAPContra B ON A.DocKey = B.DocKey INNER JOIN FCRevalue C ON A.FCRevalueKey = C.FCRevalueKey " +
                      "WHERE A.Category = 'AR' AND A.DocType = 'CT' AND C.DocDate <= @ReportDate " + strGLWhere +
                      "UNION ALL " +
                      "SELECT A.DocKey AS SourceKey, C.DebtorCode AS GroupDebtorCode, C.DebtorCode, C.CurrencyCode, A.GainLossDate AS DocDate, A.KnockOffDocKey AS DocKey, C.DocNo, (B.LocalPaymentAmt - B.LocalInvoiceAmt) AS GainLoss, " +
                      "'FOREIGN CURRENCY GAIN/LOSS' AS Description, 'GLDtl' AS GLType, " + String.Format("DocType = '{0}' ", PAYMENTTYPE) +
                      "FROM ARPaymentKnockOff A INNER JOIN ARPaymentKnockOffDetail B ON A.KnockOffKey = B.KnockOffKey INNER JOIN ARPayment C ON A.DocKey = C.DocKey INNER JOIN Debtor ON C.DebtorCode = Debtor.AccNo " +
                      "WHERE B.LocalPaymentAmt != B.LocalInvoiceAmt AND A.GainLossDate <= @ReportDate " + strGLWhere +
                      "UNION ALL " +
                      "SELECT A.DocKey AS SourceKey, C.DebtorCode AS GroupDebtorCode, C.DebtorCode, C.CurrencyCode, A.GainLossDate AS DocDate, A.KnockOffDocKey AS DocKey, C.DocNo, (B.LocalCNAmt - B.LocalInvoiceAmt) AS GainLoss, " +
                      "'FOREIGN CURRENCY GAIN/LOSS' AS Description, 'GLDtl' AS GLType, " + "DocType = 'CN' " +
                      "FROM ARCNKnockOff A INNER JOIN ARCNKnockOffDetail B ON A.KnockOffKey = B.KnockOffKey INNER JOIN ARCN C ON A.DocKey = C.DocKey INNER JOIN Debtor ON C.DebtorCode = Debtor.AccNo " +
                      "WHERE B.LocalCNAmt != B.LocalInvoiceAmt AND A.GainLossDate <= @ReportDate " + strGLWhere +
                      "UNION ALL " +
                      "SELECT A.DocKey AS SourceKey, C.DebtorCode AS GroupDebtorCode, C.DebtorCode, C.CurrencyCode, A.GainLossDate AS DocDate, A.KnockOffDocKey AS DocKey, C.DocNo, (B.LocalPaymentAmt - B.LocalRefundAmt) AS GainLoss, " +
                      "'FOREIGN CURRENCY GAIN/LOSS' AS Description, 'GLDtl' AS GLType, " + String.Format("DocType = '{0}' ", REFUNDTYPE) +
                      "FROM ARRefundKnockOff A INNER JOIN ARRefundKnockOffDetail B ON A.KnockOffKey = B.KnockOffKey INNER JOIN ARRefund C ON A.DocKey = C.DocKey INNER JOIN Debtor ON C.DebtorCode = Debtor.AccNo " +
                      "WHERE B.LocalRefundAmt != B.LocalPaymentAmt AND A.GainLossDate <= @ReportDate " + strGLWhere +
                      "UNION ALL " +
                      "SELECT A.DocKey AS SourceKey, C.DebtorCode AS GroupDebtorCode, C.DebtorCode, C.CurrencyCode, A.GainLossDate AS DocDate, A.KnockOffDocKey AS DocKey, C.DocNo, (B.LocalContraAmt - B.LocalInvoiceAmt) AS GainLoss, " +
                      "'FOREIGN CURRENCY GAIN/LOSS' AS Description, 'GLDtl' AS GLType, " + String.Format("DocType = '{0}' ", CONTRATYPE) +
                      "FROM ARContraKnockOff A INNER JOIN ARContraKnockOffDetail B ON A.KnockOffKey = B.KnockOffKey INNER JOIN ARAPContra C ON A.DocKey = C.DocKey INNER JOIN Debtor ON C.DebtorCode = Debtor.AccNo " +
                      "WHERE B.LocalContraAmt != B.LocalInvoiceAmt AND A.GainLossDate <= @ReportDate " + strGLWhere +
                      "UNION ALL " +
                      "SELECT A.UnrealizedGainLossKey AS SourceKey, A.AccNo AS GroupDebtorCode, A.AccNo AS DebtorCode, A.CurrencyCode, C.DocDate, A.DocKey, A.DocNo, A.GainLoss, " +
                      "'UNREALIZED GAIN/LOSS' AS Description, 'FCRevalue' AS GLType, " + String.Format("DocType = '{0}' ", PAYMENTTYPE) +
                      "FROM UnrealizedGainLossDocument A INNER JOIN Debtor ON A.AccNo = Debtor.AccNo INNER JOIN ARPayment B ON A.DocKey = B.DocKey INNER JOIN UnrealizedGainLoss C ON A.UnrealizedGainLossKey = C.UnrealizedGainLossKey " +
                      "WHERE A.Category = 'AR' AND A.DocType = 'RP' AND C.DocDate <= @ReportDate AND A.GainLoss != 0 " + strGLWhere +
                      "UNION ALL " +
                      "SELECT A.UnrealizedGainLossKey AS SourceKey, A.AccNo AS GroupDebtorCode, A.AccNo AS DebtorCode, A.CurrencyCode, C.DocDate, A.DocKey, A.DocNo, A.GainLoss, " +
                      "'UNREALIZED GAIN/LOSS' AS Description, 'FCRevalue' AS GLType, " + String.Format("DocType = '{0}' ", REFUNDTYPE) +
                      "FROM UnrealizedGainLossDocument A INNER JOIN Debtor ON A.AccNo = Debtor.AccNo INNER JOIN ARRefund B ON A.DocKey = B.DocKey INNER JOIN UnrealizedGainLoss C ON A.UnrealizedGainLossKey = C.UnrealizedGainLossKey " +
                      "WHERE A.Category = 'AR' AND A.DocType = 'RF' AND C.DocDate <= @ReportDate AND A.GainLoss != 0 " + strGLWhere +
                      "UNION ALL " +
                      "SELECT A.UnrealizedGainLossKey AS SourceKey, A.AccNo AS GroupDebtorCode, A.AccNo AS DebtorCode, A.CurrencyCode, C.DocDate, A.DocKey, A.DocNo, A.GainLoss, " +
                      "'UNREALIZED GAIN/LOSS' AS Description, 'FCRevalue' AS GLType, " + "DocType = 'CN' " +
                      "FROM UnrealizedGainLossDocument A INNER JOIN Debtor ON A.AccNo = Debtor.AccNo AND A.GainLoss != 0 INNER JOIN ARCN B ON A.DocKey = B.DocKey INNER JOIN UnrealizedGainLoss C ON A.UnrealizedGainLossKey = C.UnrealizedGainLossKey " +
                      "WHERE A.Category = 'AR' AND A.DocType = 'RC' AND C.DocDate <= @ReportDate " + strGLWhere +
                      "UNION ALL " +
                      "SELECT A.UnrealizedGainLossKey AS SourceKey, A.AccNo AS GroupDebtorCode, A.AccNo AS DebtorCode, A.CurrencyCode, C.DocDate, A.DocKey, A.DocNo, A.GainLoss, " +
                      "'UNREALIZED GAIN/LOSS' AS Description, 'FCRevalue' AS GLType, " + String.Format("DocType = '{0}' ", CONTRATYPE) +
                      "FROM UnrealizedGainLossDocument A INNER JOIN Debtor ON A.AccNo = Debtor.AccNo AND A.GainLoss != 0 INNER JOIN ARAPContra B ON A.DocKey = B.DocKey INNER JOIN UnrealizedGainLoss C ON A.UnrealizedGainLossKey = C.UnrealizedGainLossKey " +
                      "WHERE A.Category = 'AR' AND A.DocType = 'CT' AND C.DocDate <= @ReportDate " + strGLWhere +
                      "UNION ALL " +
                      "SELECT A.UnrealizedGainLossKey AS SourceKey, A.AccNo AS GroupDebtorCode, A.AccNo AS DebtorCode, A.CurrencyCode, DATEADD(day, 1, C.DocDate) AS DocDate, A.DocKey, A.DocNo, -A.GainLoss AS GainLoss, " +
                      "'UNREALIZED GAIN/LOSS' AS Description, 'FCRevalue' AS GLType, " + String.Format("DocType = '{0}' ", PAYMENTTYPE) +
                      "FROM UnrealizedGainLossDocument A INNER JOIN Debtor ON A.AccNo = Debtor.AccNo INNER JOIN ARPayment B ON A.DocKey = B.DocKey INNER JOIN UnrealizedGainLoss C ON A.UnrealizedGainLossKey = C.UnrealizedGainLossKey " +
                      "WHERE A.Category = 'AR' AND A.DocType = 'RP' AND C.DocDate <= (DATEADD(day, -1, @ReportDate)) AND A.GainLoss != 0 " + strGLWhere +
                      "UNION ALL " +
                      "SELECT A.UnrealizedGainLossKey AS SourceKey, A.AccNo AS GroupDebtorCode, A.AccNo AS DebtorCode, A.CurrencyCode, DATEADD(day, 1, C.DocDate) AS DocDate, A.DocKey, A.DocNo, -A.GainLoss AS GainLoss, " +
                      "'UNREALIZED GAIN/LOSS' AS Description, 'FCRevalue' AS GLType, " + String.Format("DocType = '{0}' ", REFUNDTYPE) +
                      "FROM UnrealizedGainLossDocument A INNER JOIN Debtor ON A.AccNo = Debtor.AccNo INNER JOIN ARRefund B ON A.DocKey = B.DocKey INNER JOIN UnrealizedGainLoss C ON A.UnrealizedGainLossKey = C.UnrealizedGainLossKey " +
                      "WHERE A.Category = 'AR' AND A.DocType = 'RF' AND C.DocDate <= (DATEADD(day, -1, @ReportDate)) AND A.GainLoss != 0 " + strGLWhere +
                      "UNION ALL " +
                      "SELECT A.UnrealizedGainLossKey AS SourceKey, A.AccNo AS GroupDebtorCode, A.AccNo AS DebtorCode, A.CurrencyCode, DATEADD(day, 1, C.DocDate) AS DocDate, A.DocKey, A.DocNo, -A.GainLoss AS GainLoss, " +
                      "'UNREALIZED GAIN/LOSS' AS Description, 'FCRevalue' AS GLType, " + "DocType = 'CN' " +
                      "FROM UnrealizedGainLossDocument A INNER JOIN Debtor ON A.AccNo = Debtor.AccNo AND A.GainLoss != 0 INNER JOIN ARCN B ON A.DocKey = B.DocKey INNER JOIN UnrealizedGainLoss C ON A.UnrealizedGainLossKey = C.UnrealizedGainLossKey " +
                      "WHERE A.Category = 'AR' AND A.DocType = 'RC' AND C.DocDate <= (DATEADD(day, -1, @ReportDate)) " + strGLWhere +
                      "UNION ALL " +
                      "SELECT A.UnrealizedGainLossKey AS SourceKey, A.AccNo AS GroupDebtorCode, A.AccNo AS DebtorCode, A.CurrencyCode, DATEADD(day, 1, C.DocDate) AS DocDate, A.DocKey, A.DocNo, -A.GainLoss AS GainLoss, " +
                      "'UNREALIZED GAIN/LOSS' AS Description, 'FCRevalue' AS GLType, " + String.Format("DocType = '{0}' ", CONTRATYPE) +
                      "FROM UnrealizedGainLossDocument A INNER JOIN Debtor ON A.AccNo = Debtor.AccNo AND A.GainLoss != 0 INNER JOIN ARAPContra B ON A.DocKey = B.DocKey INNER JOIN UnrealizedGainLoss C ON A.UnrealizedGainLossKey = C.UnrealizedGainLossKey " +
                      "WHERE A.Category = 'AR' AND A.DocType = 'CT' AND C.DocDate <= (DATEADD(day, -1, @ReportDate)) " + strGLWhere;

                // Both gain/loss commands take only @ReportDate; the reversal branches derive the
                // day before in SQL with DATEADD.
                cmdGainLossInvoice.CommandText = sqlGLInvoice;
                cmdGainLossInvoice.CommandTimeout = myCommandTimeOut;
                cmdGainLossInvoice.Parameters.AddWithValue("@ReportDate", myReportDate);

                cmdGainLossOthers.CommandText = sqlGLOthers;
                cmdGainLossOthers.CommandTimeout = myCommandTimeOut;
                cmdGainLossOthers.Parameters.AddWithValue("@ReportDate", myReportDate);
            }

            // All fills run on one open connection. SqlDataAdapter.Fill leaves an already-open
            // connection open, so it is closed once in the finally block.
            try
            {
                conn.Open();
                SqlDataAdapter daMaster = new SqlDataAdapter(cmdTransaction);
                // The master table is filled first. Each later fill appends into the table named
                // by its constant and creates that table on first use.
                daMaster.Fill(myResultDataSet, MASTERTABLENAME);

                SqlDataAdapter daInvoice = new SqlDataAdapter(cmdInvoice);
                // Invoice and payment rows share one aging table. With the adapter's default
                // schema handling, columns found only in the payment result are added to the
                // table, and each query's rows leave the other query's columns null.
                daInvoice.Fill(myResultDataSet, AGINGTRANSACTIONTABLENAME);
                SqlDataAdapter daPayment = new SqlDataAdapter(cmdPayment);
                daPayment.Fill(myResultDataSet, AGINGTRANSACTIONTABLENAME);
                SqlDataAdapter daPaymentF = new SqlDataAdapter(cmdPaymentF);
                daPaymentF.Fill(myResultDataSet, PAYMENTFUTURETABLENAME);
                SqlDataAdapter daPaymentR = new SqlDataAdapter(cmdPaymentR);
                daPaymentR.Fill(myResultDataSet, PAYMENTTABLENAME);
                SqlDataAdapter daPaymentRCHQF = new SqlDataAdapter(cmdPaymentRCHQF);
                daPaymentRCHQF.Fill(myResultDataSet, PAYMENTRETURNTABLENAME);

                SqlDataAdapter daCNF = new SqlDataAdapter(cmdCNF);
                daCNF.Fill(myResultDataSet, CNFUTURETABLENAME);
                SqlDataAdapter daCNR = new SqlDataAdapter(cmdCNR);
                // The credit note side is stored under the literal table name "CN".
                daCNR.Fill(myResultDataSet, "CN");
                SqlDataAdapter daRefundF = new SqlDataAdapter(cmdRefundF);
                daRefundF.Fill(myResultDataSet, REFUNDFUTURETABLENAME);
                SqlDataAdapter daRefundR = new SqlDataAdapter(cmdRefundR);
                daRefundR.Fill(myResultDataSet, REFUNDTABLENAME);
                SqlDataAdapter daRefundRCHQF = new SqlDataAdapter(cmdRefundRCHQF);
                daRefundRCHQF.Fill(myResultDataSet, REFUNDRETURNTABLENAME);

                SqlDataAdapter daContraF = new SqlDataAdapter(cmdContraF);
                daContraF.Fill(myResultDataSet, CONTRAFUTURETABLENAME);
                SqlDataAdapter daContraR = new SqlDataAdapter(cmdContraR);
                daContraR.Fill(myResultDataSet, CONTRATABLENAME);
                SqlDataAdapter daMTDPay = new SqlDataAdapter(cmdMTDPay);
                daMTDPay.Fill(myResultDataSet, MTDPAYTABLENAME);
                SqlDataAdapter daPDCheque = new SqlDataAdapter(cmdPDCheque);
                daPDCheque.Fill(myResultDataSet, PDCHEQUETABLENAME);

                SqlDataAdapter daMTDSPA = new SqlDataAdapter(cmdMTDSPA);
                daMTDSPA.Fill(myResultDataSet, MTDSPATABLENAME);
                SqlDataAdapter daYTDSPA = new SqlDataAdapter(cmdYTDSPA);
                daYTDSPA.Fill(myResultDataSet, YTDSPATABLENAME);

                SqlDataAdapter daLP = new SqlDataAdapter(cmdLastPayDate);
                daLP.Fill(myResultDataSet, LASTPAYDATETABLENAME);

                SqlDataAdapter daLPAmount = new SqlDataAdapter(cmdLastPayAmount);
                daLPAmount.Fill(myResultDataSet, LASTPAYAMOUNTTABLENAME);

                // Both gain/loss results append into GLFCTABLENAME. This test matches the one that
                // created the commands, so a null command never reaches an adapter.
                if (myMultiCurrencyMethod == MultiCurrencyMethod.LocalCurrencyByDocument)
                {
                    SqlDataAdapter daGainLoss = new SqlDataAdapter(cmdGainLossInvoice);
                    daGainLoss.Fill(myResultDataSet, GLFCTABLENAME);
                    SqlDataAdapter daGainLoss2 = new SqlDataAdapter(cmdGainLossOthers);
                    daGainLoss2.Fill(myResultDataSet, GLFCTABLENAME);
                }

            }
            catch (SqlException ex)
            {
                // Only SqlException goes to DataError; the connection is closed and disposed on
                // every path that reaches the try.
                DataError.HandleSqlException(ex);
            }
            finally
            {
                conn.Close();
                conn.Dispose();
            }

            // Keys are set only after every fill has appended its rows, so uniqueness is checked
            // against the complete tables.
            SetPrimaryKey();
        }

        /// <summary>
        /// Sets single-column primary keys: AccNo on the master table, DocKey on the aging
        /// transaction table and DebtorCode on each per-debtor summary. A key requires unique
        /// values, so DocKey must not repeat across the invoice and payment rows in the aging
        /// table; a duplicate makes the assignment throw. The future, knock-off, cheque and
        /// gain/loss tables get no key, since they hold one row per knock-off or entry and a
        /// document can appear more than once.
        /// </summary>
        private void SetPrimaryKey()
        {
            DataColumn[] keys = new DataColumn[1];
            keys[0] = myResultDataSet.Tables[MASTERTABLENAME].Columns["AccNo"];
            myResultDataSet.Tables[MASTERTABLENAME].PrimaryKey = keys;

            keys[0] = myResultDataSet.Tables[AGINGTRANSACTIONTABLENAME].Columns["DocKey"];
            myResultDataSet.Tables[AGINGTRANSACTIONTABLENAME].PrimaryKey = keys;

            // The per-debtor tables come from GROUP BY A.DebtorCode, or for the last pay amount
            // from the one-receipt-per-debtor subquery, which is what keeps DebtorCode unique
            // here.
            keys[0] = myResultDataSet.Tables[MTDPAYTABLENAME].Columns["DebtorCode"];
            myResultDataSet.Tables[MTDPAYTABLENAME].PrimaryKey = keys;

            keys[0] = myResultDataSet.Tables[PDCHEQUETABLENAME].Columns["DebtorCode"];
            myResultDataSet.Tables[PDCHEQUETABLENAME].PrimaryKey = keys;

            keys[0] = myResultDataSet.Tables[MTDSPATABLENAME].Columns["DebtorCode"];
            myResultDataSet.Tables[MTDSPATABLENAME].PrimaryKey = keys;

            keys[0] = myResultDataSet.Tables[YTDSPATABLENAME].Columns["DebtorCode"];
            myResultDataSet.Tables[YTDSPATABLENAME].PrimaryKey = keys;

            keys[0] = myResultDataSet.Tables[LASTPAYDATETABLENAME].Columns["DebtorCode"];
            myResultDataSet.Tables[LASTPAYDATETABLENAME].PrimaryKey = keys;

            keys[0] = myResultDataSet.Tables[LASTPAYAMOUNTTABLENAME].Columns["DebtorCode"];
            myResultDataSet.Tables[LASTPAYAMOUNTTABLENAME].PrimaryKey = keys;
        }
        #endregion
    }
}
