/*
 * Runs the SQL Server queries behind a receivables analysis by document. Five overrides of
 * base-class query hooks each fill the shared dataset `myDsARAnalysisByDocument`, or return a
 * table, for the debtors, the period and the filters held in base-class fields. Each of these
 * methods opens its own `SqlConnection` from `myDBSetting` and builds parameterized SQL. It gives
 * any `SqlException` to `DataError.HandleSqlException`, rethrows it, and closes the connection in
 * `finally`. Private helpers join the debtor, area, currency, debtor-type and sales-agent filters
 * and the user's agent restriction into one WHERE fragment, with its parameters bound to the
 * command it was built for. Several queries fill the same table name, so rows from one fill are
 * added to the rows of earlier fills.
 */
using System;
using System.Collections;
using System.Linq;
using System.Text;
using System.Data.SqlClient;
using System.Data;
using CYDETOR.Data;
using CYDETOR.TelroNex.SearchFilter;

namespace CYDETOR.TelroNex.ARAP.ARAnalysisByDocument
{
    /// <summary>
    /// SQL Server form of the analysis, overriding the base query hooks. It reads filters, dates,
    /// settings and the target dataset from inherited fields, so those must be set before any hook
    /// runs.
    /// </summary>
    public class ARAnalysisByDocumentSQL : ARAnalysisByDocument
    {
        #region Constructor

        /// <summary>
        /// Internal, so instances can only be created within this assembly; all state comes from
        /// the base constructor.
        /// </summary>
        internal ARAnalysisByDocumentSQL()
            : base()
        { }

        #endregion

        #region Quering data from server

		/// <summary>
		/// Looks up the given debtor account numbers in `Debtor`, limited by the user's sales-agent
		/// restriction. It returns a new `DataTable` that is not added to the shared dataset. At
		/// least one non-null code is needed; see the list parameter below.
		/// </summary>
		protected override DataTable QueryIsParentDebtor(ArrayList debtorCode)
		{
            SqlCommand cmd = new SqlCommand();
            // The agent fragment is built with the same command that later runs the query, so
            // whatever it sets on `cmd` goes with the SQL text. An empty result means no
            // restriction; otherwise it gets a leading " AND " to join the main condition.
            string SalesAgentSQL = this.myUserAuthentication.FilterAgent.BuildSalesAgentSQL(cmd, "Debtor.SalesAgent");
            if (SalesAgentSQL.Length > 0) SalesAgentSQL = " AND " + SalesAgentSQL;

            // All codes travel as one delimited string in a single parameter. This keeps the
            // command to one parameter however many codes are passed.
            StringBuilder DebtorAccNo = new StringBuilder();
            foreach (Object s in debtorCode)
            {
                // Null and `DBNull` entries are skipped, so they add neither a code nor a
                // separator.
                if (s != null && s != System.DBNull.Value)
                {
                    DebtorAccNo.Append(s.ToString());
                    DebtorAccNo.Append("\n\r");
                }
            }

            // `List2(@DebtorList)` is used as a row source inside `IN`. The SQL keeps only debtors
            // whose `AccNo` appears in the list, and then only those that also pass the agent
            // fragment.
            String selectSQL = "SELECT AccNo, IsGroupCompany, CompanyName, CurrencyCode, SalesAgent, DebtorType, Phone1, AreaCode " +
                                "FROM Debtor WHERE AccNo IN (SELECT * FROM List2(@DebtorList))" + SalesAgentSQL;

            SqlConnection conn = new SqlConnection(myDBSetting.ConnectionString);
            DataTable t = new DataTable();
            try
            {
                conn.Open();
                cmd.Connection = conn;
                cmd.CommandText = selectSQL;
                cmd.CommandTimeout = myGeneralSetting.SearchCommandTimeout;

                IDbDataParameter listParam = cmd.CreateParameter();
                listParam.DbType = DbType.String;
                // Drops only the last character of the built string. For codes "A1", null and
                // "B2", the builder holds "A1\n\rB2\n\r" (8 characters) and the value sent is
                // "A1\n\rB2\n". With no usable codes the builder is empty, and `ToString(0, -1)`
                // throws `ArgumentOutOfRangeException` before any query runs.
                listParam.Value = DebtorAccNo.ToString(0, DebtorAccNo.Length - 1);
                listParam.ParameterName = "@DebtorList";
                cmd.Parameters.Add(listParam);

                SqlDataAdapter adapter = new SqlDataAdapter(cmd);
				// `AddWithKey` makes the new table take key information the server reports, such
				// as a primary key, in addition to the column layout.
				adapter.MissingSchemaAction = MissingSchemaAction.AddWithKey;
                adapter.Fill(t);
            }
            catch (SqlException sqlex)
            {
                // The handler runs first, and the exception is then rethrown so the caller still
                // sees the failure. Exceptions that are not `SqlException` skip the handler but
                // still reach the `finally` block.
                DataError.HandleSqlException(sqlex);
                throw sqlex;
            }
            finally
            {
                // Runs on success and on failure, so the connection is never left open. `Close`
                // before `Dispose` releases it back to the pool.
                conn.Close();
                conn.Dispose();
            }
			return t;
		}

        /// <summary>
        /// Loads every `Debtor` column for the codes in `myDebtorCode` into the shared dataset
        /// under `DEBTORTABLENAME`. The code list is packed the same way as in
        /// `QueryIsParentDebtor`, so an empty or all-null `myDebtorCode` throws at the `ToString`
        /// call.
        /// </summary>
        protected override void QueryDebtorTable()
        {
            SqlCommand cmd = new SqlCommand();
            string SalesAgentSQL = this.myUserAuthentication.FilterAgent.BuildSalesAgentSQL(cmd, "Debtor.SalesAgent");
            if (SalesAgentSQL.Length > 0) SalesAgentSQL = " AND " + SalesAgentSQL;

            StringBuilder DebtorAccNo = new StringBuilder();
            foreach (Object s in myDebtorCode)
            {
                if (s != null && s != System.DBNull.Value)
                {
                    DebtorAccNo.Append(s.ToString());
                    DebtorAccNo.Append("\n\r");
                }
            }

            // `SELECT *` returns every `Debtor` column, so the filled table's layout follows the
            // database table.
            String selectSQL = "SELECT * FROM Debtor WHERE AccNo IN (SELECT * FROM List2(@DebtorList))";

            SqlConnection conn = new SqlConnection(myDBSetting.ConnectionString);
            try
            {
                conn.Open();
                cmd.Connection = conn;
                cmd.CommandText = selectSQL;
                cmd.CommandTimeout = myGeneralSetting.SearchCommandTimeout;

                IDbDataParameter listParam = cmd.CreateParameter();
                listParam.DbType = DbType.String;
                // Same trimming as in `QueryIsParentDebtor`: only the final character of the
                // delimited list is removed.
                listParam.Value = DebtorAccNo.ToString(0, DebtorAccNo.Length - 1);
                listParam.ParameterName = "@DebtorList";
                cmd.Parameters.Add(listParam);

                SqlDataAdapter adapter = new SqlDataAdapter(cmd);
                // Fill adds the rows to the named table of the shared dataset, and creates the
                // table if it is not there yet.
                adapter.Fill(myDsARAnalysisByDocument, DEBTORTABLENAME);
            }
            catch (SqlException sqlex)
            {
                DataError.HandleSqlException(sqlex);
                throw sqlex;
            }
            finally
            {
                conn.Close();
                conn.Dispose();
            }
        }

        /// <summary>
        /// Used when no debtor codes are given. Both queries end in `WHERE 1=0`, so they return no
        /// rows. The fills still create the summary and balance tables with their column names and
        /// types, so later code can bind to them without any data.
        /// </summary>
        protected override void QueryZeroDebtorCodeProvided()
        {
            SqlCommand cmd = new SqlCommand();
            string SalesAgentSQL = this.myUserAuthentication.FilterAgent.BuildSalesAgentSQL(cmd, "Debtor.SalesAgent");
            if (SalesAgentSQL.Length > 0) SalesAgentSQL = " AND " + SalesAgentSQL;

            // Only the column list matters here: debtor details plus `ARInvoice.localNetTotal`.
            // Any agent fragment appended after `1=0` cannot add rows.
            String selectSQL = "SELECT B.DebtorCode, A.IsGroupCompany, A.CompanyName, A.CurrencyCode, A.SalesAgent,A.DebtorType, A.Phone1, B.localNetTotal FROM Debtor A INNER JOIN " +
                             "ARInvoice B ON A.AccNo = B.DebtorCode WHERE 1=0" + SalesAgentSQL;
            // Lays out the balance table: one amount column from each document table, plus
            // `CurrencySymbol`. It adds a `GroupDebtorCode` column, which is an empty string, and
            // `NetTotal` renamed to `Total`. The comma joins would be a cross product, but `1=0`
            // keeps the result empty.
            String sumSQL = "SELECT A.DebtorCode, B.CompanyName, B.Payment, C.Refund, D.Contra, E.DebitNote, F.CreditNote, A.Invoice, " +
                            "G.CurrencySymbol, A.CurrencyCode, GroupDebtorCode = '', NetTotal AS Total " +
                            "FROM ARInvoice A INNER JOIN Currency G ON A.CurrencyCode = G.CurrencyCode, " +
                            "ARPayment B, ARRefund C, ARContra D, ARDebitNote E, ARCreditNote F WHERE 1=0";

            SqlConnection conn = new SqlConnection(myDBSetting.ConnectionString);
            try
            {
                conn.Open();
                cmd.Connection = conn;
                cmd.CommandText = selectSQL;
                cmd.CommandTimeout = myGeneralSetting.SearchCommandTimeout;

                SqlDataAdapter adapter = new SqlDataAdapter(cmd);
                // The connection is already open, so Fill leaves it open for the second adapter,
                // and the `finally` block closes it.
                adapter.Fill(myDsARAnalysisByDocument, SUMMARYTABLENAME);

                // The second command is created inline on the same open connection, with the same
                // timeout as the first.
                SqlDataAdapter adapter2 = new SqlDataAdapter(new SqlCommand(sumSQL, conn) { CommandTimeout = myGeneralSetting.SearchCommandTimeout });
                adapter2.Fill(myDsARAnalysisByDocument, BALANCEMAINTABLENAME);
            }
            catch (SqlException sqlex)
            {
                DataError.HandleSqlException(sqlex);
                throw sqlex;
            }
            finally
            {
                conn.Close();
                conn.Dispose();
            }
        }

        /// <summary>
        /// Builds the WHERE fragment shared by most queries: the debtor filter, widened with the
        /// sub-debtor codes, ANDed with the other filters. Parameters for every part are added to
        /// `cmd`, so the fragment must be run with that same command. `salesAgentColumnName` tells
        /// the agent restriction which column to test. Returns "" when no filter applies.
        /// </summary>
        private string GetWhereSql(SqlCommand cmd, string salesAgentColumnName)
        {
            string where = GetDebtorWhereSql(cmd);
            // When the debtor filter is active and gave SQL, each sub-debtor code is ORed in. For
            // debtor SQL "X" and codes "D1", "D2", the result is "(X OR A.AccNo = @DebtorCode0 OR
            // A.AccNo = @DebtorCode1)". This requires the query to alias `Debtor` as `A`.
            if (myDebtorFilter.Type != FilterType.NoFilter && where.Length > 0)
                where = '(' + where + OrParamGenerator(mySubDebtorCode, "DebtorCode", cmd) + ')';

			String others = GetOthersWhereSql(cmd, salesAgentColumnName);
			
            // Joins the two halves. With "X" and "Y" the result is "(X AND Y)"; with only "Y" it
            // is "Y"; with only "X" it is "X"; with neither it is "".
            if (where.Length > 0 && others.Length > 0)
                where = '(' + where + " AND " + others + ')';
            else if (where.Length <= 0 && others.Length > 0)
                where = others;

            return where;
        }

        /// <summary>
        /// Same composition as the overload above. Passing "" makes `GetOthersWhereSql` call the
        /// agent builder without a column name.
        /// </summary>
        private string GetWhereSql(SqlCommand cmd)
        {
            string where = GetDebtorWhereSql(cmd);
            if (myDebtorFilter.Type != FilterType.NoFilter && where.Length > 0)
                where = '(' + where + OrParamGenerator(mySubDebtorCode, "DebtorCode", cmd) + ')';

            String others = GetOthersWhereSql(cmd, "");

            if (where.Length > 0 && others.Length > 0)
                where = '(' + where + " AND " + others + ')';
            else if (where.Length <= 0 && others.Length > 0)
                where = others;

            return where;
        }

        /// <summary>
        /// Turns `myDebtorFilter` alone into SQL through a fresh `SearchCriteria`. Any parameters
        /// the criteria creates go on `cmd`.
        /// </summary>
        private string GetDebtorWhereSql(SqlCommand cmd)
        {
            SearchCriteria criteria = new SearchCriteria();
            criteria.AddFilter(myDebtorFilter);
            return criteria.BuildSQL(cmd);
        }

        /// <summary>
        /// Combines the area, currency, debtor-type and sales-agent filters, then the logged-in
        /// user's agent restriction. For criteria SQL "C" and restriction "S", the result is "C AND
        /// S"; with only "S" it is "S"; with neither it is "".
        /// </summary>
        private string GetOthersWhereSql(SqlCommand cmd, String columnName)
        {
            SearchCriteria criteria = new SearchCriteria();
            criteria.AddFilter(myAreaFilter);
            criteria.AddFilter(myCurrencyFilter);
            criteria.AddFilter(myDebtorTypeFilter);
            criteria.AddFilter(mySalesAgentFilter);
            String where = criteria.BuildSQL(cmd);

            string salesAgent = "";
            // An empty column name selects the builder overload with no column argument; otherwise
            // the restriction is built against the named column, such as "A.SalesAgent".
            if (columnName != "")
            {
                salesAgent = this.myUserAuthentication.FilterAgent.BuildSalesAgentSQL(cmd, columnName);
            }
            else
            {
                salesAgent = this.myUserAuthentication.FilterAgent.BuildSalesAgentSQL(cmd);
            }

            if (where.Length > 0)
            {
                if (salesAgent.Length > 0)
                    where = where + " AND " + salesAgent;

                return where;
            }
            else
            {
                if (salesAgent.Length > 0)
                    return salesAgent;
                else
                    return "";
            }
        }

        private string OrParamGenerator(ArrayList item, string name, SqlCommand cmd)
        {
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < item.Count; i++)
            {
                string param = "@" + name + i;
                sb.Append(" OR A.AccNo = " + param);
                cmd.Parameters.AddWithValue(param, item[i].ToString());
            }
            return sb.ToString();
        }

        /// <summary>
        /// Fills `BALANCEBFTABLENAME` with per-debtor balance-brought-forward rows for documents
        /// dated before `myFromDate`. Two commands share one connection and each gets its own
        /// filter parameters. Both fill the same table, so a debtor can have several rows there,
        /// one per document type and adjustment; they are not summed in this method.
        /// </summary>
        protected override void QueryBalanceBF()
        {
            SqlConnection conn = new SqlConnection(myDBSetting.ConnectionString);

            // Each command needs its own copy of the filter parameters, because `GetWhereSql` adds
            // them to the command it is given.
            SqlCommand cmd1 = new SqlCommand();
            SqlCommand cmd2 = new SqlCommand();
            cmd1.Connection = conn;
            cmd2.Connection = conn;

            // Invoice and debit-note branches test the agent on `B.SalesAgent`. The refund,
            // payment, credit-note and contra branches, and the whole second command, test it on
            // `A.SalesAgent`.
            String additionalWhere1 = GetWhereSql(cmd1, "B.SalesAgent");
            String additionalWhere2 = GetWhereSql(cmd2, "A.SalesAgent");
            // A fragment that is not empty gets a leading "AND " so it can follow the fixed
            // conditions directly.
            if (additionalWhere1.Length > 0) additionalWhere1 = "AND " + additionalWhere1;
            if (additionalWhere2.Length > 0) additionalWhere2 = "AND " + additionalWhere2;

            String additionalWhere3 = GetWhereSql(new SqlCommand(), "A.SalesAgent");
            if (additionalWhere3.Length > 0) additionalWhere3 = "AND " + additionalWhere3;

            // Six `UNION ALL` branches, each grouped per debtor, add up documents that are not
            // cancelled and are dated before `@FromDate`. Invoices, debit notes and refunds count
            // positive; payments, credit notes and contras are negated. For example, invoices 500,
            // a refund 20 and a payment 300 give rows of 500, 20 and -300, which net to 220. The
            // same fragment text and parameters are used in several branches of the one command.
            string selectBalance = "SELECT B.DebtorCode, A.IsGroupCompany, A.CompanyName, A.CurrencyCode, C.CurrencySymbol, A.SalesAgent,A.DebtorType, A.AreaCode, A.Phone1, " +
                                 "SUM(B.NetTotal) As BalanceBF, SUM(B.LocalNetTotal) as LocalBalanceBF " +
                                 "FROM Debtor A INNER JOIN ARInvoice B ON A.AccNo = B.DebtorCode INNER JOIN Currency C on A.CurrencyCode = C.CurrencyCode " +
                                 "WHERE B.Cancelled = 'F' AND B.DocDate < @FromDate " + additionalWhere1 + additionalWhere3 + " " +
                                 "GROUP BY B.DebtorCode, A.IsGroupCompany, A.CompanyName, A.CurrencyCode, C.CurrencySymbol, A.SalesAgent, A.DebtorType, A.AreaCode, A.Phone1 " +
                                 "UNION ALL " +
                                 "SELECT B.DebtorCode, A.IsGroupCompany, A.CompanyName, A.CurrencyCode, C.CurrencySymbol, A.SalesAgent, A.DebtorType, A.AreaCode, A.Phone1, " +
                                 "SUM(B.NetTotal) As BalanceBF, SUM(B.LocalNetTotal) as LocalBalanceBF " +
                                 "FROM Debtor A INNER JOIN ARDN B ON A.AccNo = B.DebtorCode INNER JOIN Currency C on A.CurrencyCode = C.CurrencyCode " +
                                 "WHERE B.Cancelled = 'F' AND B.DocDate < @FromDate " + additionalWhere1 + additionalWhere3 + " " +
                                 "GROUP BY B.DebtorCode, A.IsGroupCompany, A.CompanyName, A.CurrencyCode, C.CurrencySymbol, A.SalesAgent, A.DebtorType, A.AreaCode, A.Phone1 " +
                                 "UNION ALL " +
                                 "SELECT B.DebtorCode, A.IsGroupCompany, A.CompanyName, A.CurrencyCode, C.CurrencySymbol, A.SalesAgent, A.DebtorType, A.AreaCode, A.Phone1, " +
                                 "SUM(B.PaymentAmt) As BalanceBF, SUM(B.LocalPaymentAmt) As LocalBalanceBF " +
                                 "FROM Debtor A INNER JOIN ARRefund B ON A.AccNo = B.DebtorCode INNER JOIN Currency C on A.CurrencyCode = C.CurrencyCode " +
                                 "WHERE B.Cancelled = 'F' AND B.DocDate < @FromDate " + additionalWhere2 + additionalWhere3 + " " +
                                 "GROUP BY B.DebtorCode, A.IsGroupCompany, A.CompanyName, A.CurrencyCode, C.CurrencySymbol, A.SalesAgent, A.DebtorType, A.AreaCode, A.Phone1 " +
                                 "UNION ALL " +
                                 "SELECT B.DebtorCode,A.IsGroupCompany, A.CompanyName, A.CurrencyCode, C.CurrencySymbol, A.SalesAgent, A.DebtorType, A.AreaCode, A.Phone1, " +
                                 "-SUM(B.PaymentAmt) As BalanceBF, -SUM(B.LocalPaymentAmt) As LocalBalanceBF " +
                                 "FROM Debtor A INNER JOIN ARPayment B ON A.AccNo = B.DebtorCode INNER JOIN Currency C on A.CurrencyCode = C.CurrencyCode " +
                                 "WHERE B.Cancelled = 'F' AND B.DocDate < @FromDate " + additionalWhere2 + additionalWhere3 + " " +
                                 "GROUP BY B.DebtorCode, A.IsGroupCompany, A.CompanyName, A.CurrencyCode, C.CurrencySymbol, A.SalesAgent, A.DebtorType, A.AreaCode, A.Phone1 " +
                                 "UNION ALL " +
                                 "SELECT B.DebtorCode, A.IsGroupCompany, A.CompanyName, A.CurrencyCode, C.CurrencySymbol, A.SalesAgent, A.DebtorType, A.AreaCode, A.Phone1, " +
                                 "-SUM(B.NetTotal) As BalanceBF, -SUM(B.LocalNetTotal) as LocalBalanceBF " +
                                 "FROM Debtor A INNER JOIN ARCN B ON A.AccNo = B.DebtorCode INNER JOIN Currency C on A.CurrencyCode = C.CurrencyCode " +
                                 "WHERE B.Cancelled = 'F' AND B.DocDate < @FromDate " + additionalWhere2 + additionalWhere3 + " " +
                                 "GROUP BY B.DebtorCode, A.IsGroupCompany, A.CompanyName, A.CurrencyCode, C.CurrencySymbol, A.SalesAgent, A.DebtorType, A.AreaCode, A.Phone1 " +
                                 "UNION ALL " +
                                 "SELECT B.DebtorCode, A.IsGroupCompany, A.CompanyName, A.CurrencyCode, C.CurrencySymbol, A.SalesAgent, A.DebtorType, A.AreaCode, A.Phone1, " +
                                 "-SUM(B.NetTotal) As BalanceBF , -SUM(B.ARLocalNetTotal) As LocalBalanceBF " +
                                 "FROM Debtor A INNER JOIN ARAPContra B ON A.AccNo = B.DebtorCode INNER JOIN Currency C on A.CurrencyCode = C.CurrencyCode " +
                                 "WHERE B.Cancelled = 'F' AND B.DocDate < @FromDate " + additionalWhere2 + additionalWhere3 + " " +
                                 "GROUP BY B.DebtorCode, A.IsGroupCompany, A.CompanyName, A.CurrencyCode, C.CurrencySymbol, A.SalesAgent, A.DebtorType, A.AreaCode, A.Phone1 ";

            // For getting payment/refund amount to bf by RCHQ date
            string selectPayment = "SELECT B.DebtorCode,A.IsGroupCompany, A.CompanyName, A.CurrencyCode, D.CurrencySymbol, A.SalesAgent, A.DebtorType, A.AreaCode, A.Phone1, " +
                        "-SUM(C.DebtorPaymentAmt) As BalanceBF, -SUM(B.ToHomeRate * C.PaymentAmt) As LocalBalanceBF " +
                        "FROM Debtor A INNER JOIN ARPayment B ON A.AccNo = B.DebtorCode " +
                        "INNER JOIN ARPaymentDTL C ON B.DocKey = C.DocKey INNER JOIN Currency D on A.CurrencyCode = D.CurrencyCode WHERE C.RCHQDate >= @FromDate AND B.DocDate < @FromDate " +
                        "AND B.Cancelled = 'F' AND C.IsRCHQ = 'T' " + additionalWhere2 + additionalWhere3 + " " +
                        "GROUP BY B.DebtorCode, A.IsGroupCompany, A.CompanyName, A.CurrencyCode, D.CurrencySymbol, A.SalesAgent, A.DebtorType, A.AreaCode, A.Phone1 " +
                        "UNION ALL " +
                        "SELECT B.DebtorCode,A.IsGroupCompany, A.CompanyName, A.CurrencyCode, D.CurrencySymbol, A.SalesAgent, A.DebtorType, A.AreaCode, A.Phone1, " +
                        "SUM(C.DebtorPaymentAmt) As BalanceBF, SUM(B.ToHomeRate * C.PaymentAmt) As LocalBalanceBF " +
                        "FROM Debtor A INNER JOIN ARRefund B ON A.AccNo = B.DebtorCode " +
                        "INNER JOIN ARRefundDTL C ON B.DocKey = C.DocKey INNER JOIN Currency D on A.CurrencyCode = D.CurrencyCode WHERE C.RCHQDate >= @FromDate AND B.DocDate < @FromDate " +
                        "AND B.Cancelled = 'F' AND C.IsRCHQ = 'T'  " + additionalWhere2 + additionalWhere3 + " " +
                        "GROUP BY B.DebtorCode, A.IsGroupCompany, A.CompanyName, A.CurrencyCode, D.CurrencySymbol, A.SalesAgent, A.DebtorType, A.AreaCode, A.Phone1 " +
                        "UNION ALL " +
                        "SELECT B.DebtorCode,A.IsGroupCompany, A.CompanyName, A.CurrencyCode, D.CurrencySymbol, A.SalesAgent, A.DebtorType, A.AreaCode, A.Phone1, " +
                        "0 AS BalanceBF, SUM(KD.LocalPaymentAmt-KD.LocalInvoiceAmt) AS LocalBalanceBF " +
                        "FROM ARPayment B " +
                        "INNER JOIN Debtor A ON A.AccNo = B.DebtorCode " +
                        "INNER JOIN ARPaymentKnockOff K ON K.DocKey = B.DocKey " +
                        "INNER JOIN ARPaymentKnockOffDetail KD ON KD.KnockOffKey = K.KnockOffKey " +
                        "INNER JOIN Currency D on A.CurrencyCode = D.CurrencyCode " +
                        "WHERE K.GainLossDate< @FromDate " +
                        "AND B.Cancelled = 'F' " + additionalWhere2 + additionalWhere3 + " " +
                        "GROUP BY B.DebtorCode, A.IsGroupCompany, A.CompanyName, A.CurrencyCode, D.CurrencySymbol, A.SalesAgent, A.DebtorType, A.AreaCode, A.Phone1 " +
                        "UNION ALL " +
                        "SELECT B.DebtorCode,A.IsGroupCompany, A.CompanyName, A.CurrencyCode, D.CurrencySymbol, A.SalesAgent, A.DebtorType, A.AreaCode, A.Phone1, " +
                        "0 AS BalanceBF, SUM(KD.LocalPaymentAmt-KD.LocalRefundAmt) AS LocalBalanceBF " +
                        "FROM ARRefund B " +
                        "INNER JOIN Debtor A ON A.AccNo = B.DebtorCode " +
                        "INNER JOIN ARRefundKnockOff K ON K.DocKey = B.DocKey " +
                        "INNER JOIN ARRefundKnockOffDetail KD ON KD.KnockOffKey = K.KnockOffKey " +
                        "INNER JOIN Currency D on A.CurrencyCode = D.CurrencyCode " +
                        "WHERE K.GainLossDate< @FromDate " +
                        "AND B.Cancelled = 'F' " + additionalWhere2 + additionalWhere3 + " " +
                        "GROUP BY B.DebtorCode, A.IsGroupCompany, A.CompanyName, A.CurrencyCode, D.CurrencySymbol, A.SalesAgent, A.DebtorType, A.AreaCode, A.Phone1 " +
                        "UNION ALL " +
                        "SELECT B.DebtorCode,A.IsGroupCompany, A.CompanyName, A.CurrencyCode, D.CurrencySymbol, A.SalesAgent, A.DebtorType, A.AreaCode, A.Phone1, " +
                        "0 AS BalanceBF, SUM(KD.LocalCNAmt-KD.LocalInvoiceAmt) AS LocalBalanceBF " +
                        "FROM ARCN B " +
                        "INNER JOIN Debtor A ON A.AccNo = B.DebtorCode " +
                        "INNER JOIN ARCNKnockOff K ON K.DocKey = B.DocKey " +
                        "INNER JOIN ARCNKnockOffDetail KD ON KD.KnockOffKey = K.KnockOffKey " +
                        "INNER JOIN Currency D on A.CurrencyCode = D.CurrencyCode " +
                        "WHERE K.GainLossDate< @FromDate " +
                        "AND B.Cancelled = 'F' " + additionalWhere2 + additionalWhere3 + " " +
                        "GROUP BY B.DebtorCode, A.IsGroupCompany, A.CompanyName, A.CurrencyCode, D.CurrencySymbol, A.SalesAgent, A.DebtorType, A.AreaCode, A.Phone1 " +
                        "UNION ALL " +
                        "SELECT B.DebtorCode,A.IsGroupCompany, A.CompanyName, A.CurrencyCode, D.CurrencySymbol, A.SalesAgent, A.DebtorType, A.AreaCode, A.Phone1, " +
                        "0 AS BalanceBF, SUM(KD.LocalContraAmt-KD.LocalInvoiceAmt) AS LocalBalanceBF " +
                        "FROM ARAPContra B " +
                        "INNER JOIN Debtor A ON A.AccNo = B.DebtorCode " +
                        "INNER JOIN ARContraKnockOff K ON K.DocKey = B.DocKey " +
                        "INNER JOIN ARContraKnockOffDetail KD ON KD.KnockOffKey = K.KnockOffKey " +
                        "INNER JOIN Currency D on A.CurrencyCode = D.CurrencyCode " +
                        "WHERE K.GainLossDate< @FromDate " +
                        "AND B.Cancelled = 'F' " + additionalWhere2 + additionalWhere3 + " " +
                        "GROUP BY B.DebtorCode, A.IsGroupCompany, A.CompanyName, A.CurrencyCode, D.CurrencySymbol, A.SalesAgent, A.DebtorType, A.AreaCode, A.Phone1 ";

            // Query the BF Balance from database
            cmd1.CommandText = selectBalance;
            // The second command adjusts the brought-forward balance. Payment detail lines flagged
            // `IsRCHQ = 'T'` are counted when the payment is dated before `@FromDate` and its
            // `RCHQDate` is on or after it. These payment lines are negated, and the matching
            // refund lines count positive. Knock-off branches with a `GainLossDate` before
            // `@FromDate` put 0 in `BalanceBF` and only the local difference in `LocalBalanceBF`;
            // `LocalPaymentAmt` 1000 against `LocalInvoiceAmt` 980 gives 20.
            cmd2.CommandText = selectPayment;
            // Both commands use the configured search timeout rather than the provider default.
            cmd1.CommandTimeout = myGeneralSetting.SearchCommandTimeout;
            cmd2.CommandTimeout = myGeneralSetting.SearchCommandTimeout;
            try
            {
                // The connection is opened once before both fills, so the adapters find it open
                // and do not close it between them.
                conn.Open();
                // `@FromDate` is the only parameter both SQL texts need. It is added after the
                // filter parameters that `GetWhereSql` already put on each command.
                cmd1.Parameters.AddWithValue("@FromDate", myFromDate);
                SqlDataAdapter adapter1 = new SqlDataAdapter(cmd1);
                adapter1.Fill(myDsARAnalysisByDocument, BALANCEBFTABLENAME);

                cmd2.Parameters.AddWithValue("@FromDate", myFromDate);
                SqlDataAdapter adapter2 = new SqlDataAdapter(cmd2);
                // This second fill adds to the table already filled by the first, matching result
                // columns by name. Both queries name their amount columns `BalanceBF` and
                // `LocalBalanceBF`, so the rows line up.
                adapter2.Fill(myDsARAnalysisByDocument, BALANCEBFTABLENAME);
            }
            catch (SqlException sqlex)
            {
                // The error handler runs before the rethrow. Rows already added by the first fill
                // stay in the dataset if the second fill fails.
                DataError.HandleSqlException(sqlex);
                throw sqlex;
            }
            finally
            {
                conn.Close();
                conn.Dispose();
            }
        }

        /// <summary>
        /// Fills the per-document tables for the period from `myFromDate` to `myEndDate`, both ends
        /// inclusive. There are eleven commands on one connection, each with its own filter
        /// parameters. The invoice, debit-note, credit-note, payment, refund and contra tables get
        /// period totals. The payment and refund tables also get returned-cheque adjustments, and
        /// the gain/loss table gets exchange differences from knock-offs.
        /// </summary>
        protected override void QueryMainControl()
        {
            SqlConnection conn = new SqlConnection(myDBSetting.ConnectionString);
            // One command per query, because each call to `GetWhereSql` below adds parameter names
            // numbered from 0 to the command it is given.
            SqlCommand cmd1 = new SqlCommand();
            SqlCommand cmd2 = new SqlCommand();
            SqlCommand cmd3 = new SqlCommand();
            SqlCommand cmd4 = new SqlCommand();
            SqlCommand cmd5 = new SqlCommand();
            SqlCommand cmd6 = new SqlCommand();
            SqlCommand cmd7 = new SqlCommand();
            SqlCommand cmd8 = new SqlCommand();
            SqlCommand cmd9 = new SqlCommand();
            SqlCommand cmd10 = new SqlCommand();
            SqlCommand cmd11 = new SqlCommand();
            cmd1.Connection = conn;
            cmd2.Connection = conn;
            cmd3.Connection = conn;
            cmd4.Connection = conn;
            cmd5.Connection = conn;
            cmd6.Connection = conn;
            cmd7.Connection = conn;
            cmd8.Connection = conn;
            cmd9.Connection = conn;
            cmd10.Connection = conn;
            cmd11.Connection = conn;

            // All eleven fragments test the agent on `A.SalesAgent`. Each one is bound to the
            // parameters of its own command.
            String additionalWhere1 = GetWhereSql(cmd1, "A.SalesAgent");
            String additionalWhere2 = GetWhereSql(cmd2, "A.SalesAgent");
            String additionalWhere3 = GetWhereSql(cmd3, "A.SalesAgent");
            String additionalWhere4 = GetWhereSql(cmd4, "A.SalesAgent");
            String additionalWhere5 = GetWhereSql(cmd5, "A.SalesAgent");
            String additionalWhere6 = GetWhereSql(cmd6, "A.SalesAgent");
            String additionalWhere7 = GetWhereSql(cmd7, "A.SalesAgent");
            String additionalWhere8 = GetWhereSql(cmd8, "A.SalesAgent");
            String additionalWhere9 = GetWhereSql(cmd9, "A.SalesAgent");
            String additionalWhere10 = GetWhereSql(cmd10, "A.SalesAgent");
            String additionalWhere11 = GetWhereSql(cmd11, "A.SalesAgent");
            // A fragment that is not empty gets a leading "AND " so it can be appended right after
            // the date and cancelled conditions.
            if (additionalWhere1.Length > 0) additionalWhere1 = "AND " + additionalWhere1;
            if (additionalWhere2.Length > 0) additionalWhere2 = "AND " + additionalWhere2;
            if (additionalWhere3.Length > 0) additionalWhere3 = "AND " + additionalWhere3;
            if (additionalWhere4.Length > 0) additionalWhere4 = "AND " + additionalWhere4;
            if (additionalWhere5.Length > 0) additionalWhere5 = "AND " + additionalWhere5;
            if (additionalWhere6.Length > 0) additionalWhere6 = "AND " + additionalWhere6;
            if (additionalWhere7.Length > 0) additionalWhere7 = "AND " + additionalWhere7;
            if (additionalWhere8.Length > 0) additionalWhere8 = "AND " + additionalWhere8;
            if (additionalWhere9.Length > 0) additionalWhere9 = "AND " + additionalWhere9;
            if (additionalWhere10.Length > 0) additionalWhere10 = "AND " + additionalWhere10;
            if (additionalWhere11.Length > 0) additionalWhere11 = "AND " + additionalWhere11;

            String additionalWhereB = GetWhereSql(new SqlCommand(), "B.SalesAgent");
            if (additionalWhereB.Length > 0) additionalWhereB = "AND " + additionalWhereB;
            String additionalWhereA = GetWhereSql(new SqlCommand(), "A.SalesAgent");
            if (additionalWhereA.Length > 0) additionalWhereA = "AND " + additionalWhereA;
            // Per-debtor invoice totals for the period: `Total` is the sum of `NetTotal`, and
            // `LocalInvoice` is the sum of local net totals, for invoices that are not cancelled.
            String selectQuery1 = "SELECT B.DebtorCode, A.IsGroupCompany, A.CompanyName, A.CurrencyCode, C.CurrencySymbol, A.SalesAgent,A.DebtorType, A.AreaCode, A.Phone1, " +
                                 "SUM(B.NetTotal) As Total, SUM(B.localNetTotal) as LocalInvoice " +
                                 "FROM Debtor A INNER JOIN ARInvoice B ON A.AccNo = B.DebtorCode INNER JOIN Currency C on A.CurrencyCode = C.CurrencyCode " +
                                 "WHERE B.Cancelled = 'F' AND B.DocDate >= @FromDate AND B.DocDate <= @EndDate " + additionalWhere1 + additionalWhereB + "GROUP BY B.DebtorCode, A.IsGroupCompany, A.CompanyName, A.CurrencyCode, C.CurrencySymbol, A.SalesAgent, A.DebtorType, A.AreaCode, A.Phone1 ";

            // Debit notes count positive, like invoices, with the local amount in
            // `LocalDebitNote`.
            String selectQuery2 = "SELECT B.DebtorCode, A.IsGroupCompany, A.CompanyName, A.CurrencyCode, C.CurrencySymbol, A.SalesAgent, A.DebtorType, A.AreaCode, A.Phone1, " +
                                  "SUM(B.NetTotal) As Total, SUM(B.localNetTotal) as LocalDebitNote " +
                                  "FROM Debtor A INNER JOIN ARDN B ON A.AccNo = B.DebtorCode INNER JOIN Currency C on A.CurrencyCode = C.CurrencyCode " +
                                  "WHERE B.Cancelled = 'F' AND B.DocDate >= @FromDate AND B.DocDate <= @EndDate " + additionalWhere2 + additionalWhereB + "GROUP BY B.DebtorCode, A.IsGroupCompany, A.CompanyName, A.CurrencyCode, C.CurrencySymbol, A.SalesAgent, A.DebtorType, A.AreaCode, A.Phone1 ";

            // Credit notes are negated, so they reduce the debtor's total: a credit note of 100
            // becomes -100.
            String selectQuery3 = "SELECT B.DebtorCode, A.IsGroupCompany, A.CompanyName, A.CurrencyCode, C.CurrencySymbol, A.SalesAgent, A.DebtorType, A.AreaCode, A.Phone1, " +
                                  "-SUM(B.NetTotal) As Total, -SUM(B.localNetTotal) as LocalCreditNote " +
                                  "FROM Debtor A INNER JOIN ARCN B ON A.AccNo = B.DebtorCode INNER JOIN Currency C on A.CurrencyCode = C.CurrencyCode " +
                                  "WHERE B.Cancelled = 'F' AND B.DocDate >= @FromDate AND B.DocDate <= @EndDate " + additionalWhere3 + additionalWhereA + "GROUP BY B.DebtorCode, A.IsGroupCompany, A.CompanyName, A.CurrencyCode, C.CurrencySymbol, A.SalesAgent, A.DebtorType, A.AreaCode, A.Phone1 ";

            // Payments are negated from `PaymentAmt` and `localPaymentAmt`, and go into the
            // payment table.
            String selectQuery4 = "SELECT B.DebtorCode,A.IsGroupCompany, A.CompanyName, A.CurrencyCode, C.CurrencySymbol, A.SalesAgent, A.DebtorType, A.AreaCode, A.Phone1, " +
                                  "-SUM(B.PaymentAmt) As Total, -SUM(B.localPaymentAmt) as LocalPayment " +
                                  "FROM Debtor A INNER JOIN ARPayment B ON A.AccNo = B.DebtorCode INNER JOIN Currency C on A.CurrencyCode = C.CurrencyCode " +
                                  "WHERE B.Cancelled = 'F' AND B.DocDate >= @FromDate AND B.DocDate <= @EndDate " + additionalWhere4 + additionalWhereA + "GROUP BY B.DebtorCode, A.IsGroupCompany, A.CompanyName, A.CurrencyCode, C.CurrencySymbol, A.SalesAgent, A.DebtorType, A.AreaCode, A.Phone1 ";

            // Refunds count positive, because they return money the debtor had paid.
            String selectQuery5 = "SELECT B.DebtorCode, A.IsGroupCompany, A.CompanyName, A.CurrencyCode, C.CurrencySymbol, A.SalesAgent, A.DebtorType, A.AreaCode, A.Phone1, " +
                                  "SUM(B.PaymentAmt) As Total, SUM(B.localPaymentAmt) as LocalRefund " +
                                  "FROM Debtor A INNER JOIN ARRefund B ON A.AccNo = B.DebtorCode INNER JOIN Currency C on A.CurrencyCode = C.CurrencyCode " +
                                  "WHERE B.Cancelled = 'F' AND B.DocDate >= @FromDate AND B.DocDate <= @EndDate " + additionalWhere5 + additionalWhereA + "GROUP BY B.DebtorCode, A.IsGroupCompany, A.CompanyName, A.CurrencyCode, C.CurrencySymbol, A.SalesAgent, A.DebtorType, A.AreaCode, A.Phone1 ";

            // Contras are negated. The local amount comes from `ARLocalNetTotal` rather than a
            // `LocalNetTotal` column.
            String selectQuery6 = "SELECT B.DebtorCode, A.IsGroupCompany, A.CompanyName, A.CurrencyCode, C.CurrencySymbol, A.SalesAgent, A.DebtorType, A.AreaCode, A.Phone1, " +
                                  "-SUM(B.NetTotal) As Total, -SUM(B.ARLocalNetTotal) as LocalContra " +
                                  "FROM Debtor A INNER JOIN ARAPContra B ON A.AccNo = B.DebtorCode INNER JOIN Currency C on A.CurrencyCode = C.CurrencyCode " +
                                  "WHERE B.Cancelled = 'F' AND B.DocDate >= @FromDate AND B.DocDate <= @EndDate " + additionalWhere6 + additionalWhereA + "GROUP BY B.DebtorCode, A.IsGroupCompany, A.CompanyName, A.CurrencyCode, C.CurrencySymbol, A.SalesAgent, A.DebtorType, A.AreaCode, A.Phone1 ";

            // For getting payment/refund amount by RCHQ date
            String selectPayment = "SELECT B.DebtorCode,  A.IsGroupCompany, A.CompanyName, A.CurrencyCode, D.CurrencySymbol, A.SalesAgent, A.DebtorType, A.AreaCode, A.Phone1, " +
                        "-SUM(C.DebtorPaymentAmt) As Total, -SUM(B.ToHomeRate * C.PaymentAmt) As LocalPayment " +
                        "FROM Debtor A INNER JOIN ARPayment B ON A.AccNo = B.DebtorCode " +
                        "INNER JOIN ARPaymentDTL C ON B.DocKey = C.DocKey INNER JOIN Currency D on A.CurrencyCode = D.CurrencyCode WHERE B.DocDate >= @FromDate AND B.DocDate <= @EndDate AND C.RCHQDate > @EndDate " +
                        "AND B.Cancelled = 'F' AND C.IsRCHQ = 'T' AND B.Cancelled = 'F' AND C.IsRCHQ = 'T' " + additionalWhere7 + additionalWhereA + "GROUP BY B.DebtorCode, A.IsGroupCompany, A.CompanyName, A.CurrencyCode, D.CurrencySymbol, A.SalesAgent, A.DebtorType, A.AreaCode, A.Phone1 ";
            // Refund detail lines flagged `IsRCHQ = 'T'` on refunds dated in the period, whose
            // `RCHQDate` falls after `@EndDate`, count positive. This mirrors the payment query,
            // which negates the same case.
            String selectRefund = "SELECT B.DebtorCode, A.IsGroupCompany, A.CompanyName, A.CurrencyCode, D.CurrencySymbol, A.SalesAgent, A.DebtorType, A.AreaCode, A.Phone1, " +
                        "SUM(C.DebtorPaymentAmt) As Total,  SUM(B.ToHomeRate * C.PaymentAmt) As LocalRefund " +
                        "FROM Debtor A INNER JOIN ARRefund B ON A.AccNo = B.DebtorCode " +
                        "INNER JOIN ARRefundDTL C ON B.DocKey = C.DocKey INNER JOIN Currency D on A.CurrencyCode = D.CurrencyCode WHERE B.DocDate >= @FromDate AND B.DocDate <= @EndDate AND C.RCHQDate > @EndDate " +
                        "AND B.Cancelled = 'F' AND C.IsRCHQ = 'T'" + additionalWhere8 + additionalWhereA + "GROUP BY B.DebtorCode, A.IsGroupCompany, A.CompanyName, A.CurrencyCode, D.CurrencySymbol, A.SalesAgent, A.DebtorType, A.AreaCode, A.Phone1";
            // Payments dated before `@FromDate` with returned-cheque lines whose `RCHQDate` is
            // inside the period enter positive. Their amount is `ToHomeRate × PaymentAmt` in local
            // terms; with a rate of 1.5 and an amount of 200, the local value is 300.
            String selectPaymentBF = "SELECT B.DebtorCode, A.IsGroupCompany, A.CompanyName, A.CurrencyCode, D.CurrencySymbol, A.SalesAgent, A.DebtorType, A.AreaCode, A.Phone1, " +
                        "SUM(C.DebtorPaymentAmt) As Total, SUM(B.ToHomeRate * C.PaymentAmt) As LocalPayment " +
                        "FROM Debtor A INNER JOIN ARPayment B ON A.AccNo = B.DebtorCode " +
                        "INNER JOIN ARPaymentDTL C ON B.DocKey = C.DocKey INNER JOIN Currency D on A.CurrencyCode = D.CurrencyCode WHERE C.RCHQDate >= @FromDate AND C.RCHQDate <= @EndDate AND B.DocDate < @FromDate " +
                        "AND B.Cancelled = 'F' AND C.IsRCHQ = 'T' " + additionalWhere9 + additionalWhereA + "GROUP BY B.DebtorCode, A.IsGroupCompany, A.CompanyName, A.CurrencyCode, D.CurrencySymbol, A.SalesAgent, A.DebtorType, A.AreaCode, A.Phone1 ";
            // The refund version of the query above, negated. It covers refunds dated before the
            // period with `RCHQDate` inside it.
            String selectRefundBF = "SELECT B.DebtorCode,A.IsGroupCompany, A.CompanyName, A.CurrencyCode, D.CurrencySymbol, A.SalesAgent, A.DebtorType, A.AreaCode, A.Phone1, " +
                        "-SUM(C.DebtorPaymentAmt) As Total, -SUM(B.ToHomeRate * C.PaymentAmt) As LocalRefund " +
                        "FROM Debtor A INNER JOIN ARRefund B ON A.AccNo = B.DebtorCode " +
                        "INNER JOIN ARRefundDTL C ON B.DocKey = C.DocKey INNER JOIN Currency D on A.CurrencyCode = D.CurrencyCode WHERE C.RCHQDate >= @FromDate AND C.RCHQDate <= @EndDate AND B.DocDate < @FromDate " +
                        "AND B.Cancelled = 'F' AND C.IsRCHQ = 'T' " + additionalWhere10 + additionalWhereA + "GROUP BY B.DebtorCode, A.IsGroupCompany, A.CompanyName, A.CurrencyCode, D.CurrencySymbol, A.SalesAgent, A.DebtorType, A.AreaCode, A.Phone1 ";

            // Four `UNION ALL` branches cover payment, refund, credit-note and contra knock-offs
            // with a `GainLossDate` in the period. Each sets `Total` to 0 and puts the local
            // amount difference in `GainLoss`. All four branches share `additionalWhere11` and its
            // parameters on `cmd11`.
            String selectGainLoss = "SELECT B.DebtorCode,A.IsGroupCompany, A.CompanyName, A.CurrencyCode, D.CurrencySymbol, A.SalesAgent, A.DebtorType, A.AreaCode, A.Phone1, " +
                        "0 AS Total, SUM(KD.LocalPaymentAmt-LocalInvoiceAmt) AS GainLoss " +
                        "FROM ARPayment B " +
                        "INNER JOIN Debtor A ON A.AccNo = B.DebtorCode " +
                        "INNER JOIN ARPaymentKnockOff K ON K.DocKey = B.DocKey " +
                        "INNER JOIN ARPaymentKnockOffDetail KD ON KD.KnockOffKey = K.KnockOffKey " +
                        "INNER JOIN Currency D on A.CurrencyCode = D.CurrencyCode " +
                        "WHERE K.GainLossDate >= @FromDate AND K.GainLossDate <= @EndDate " +
                        "AND B.Cancelled = 'F' " + additionalWhere11 + "GROUP BY B.DebtorCode, A.IsGroupCompany, A.CompanyName, A.CurrencyCode, D.CurrencySymbol, A.SalesAgent, A.DebtorType, A.AreaCode, A.Phone1 " +
                        "UNION ALL " +
                        "SELECT B.DebtorCode,A.IsGroupCompany, A.CompanyName, A.CurrencyCode, D.CurrencySymbol, A.SalesAgent, A.DebtorType, A.AreaCode, A.Phone1, " +
                        "0 AS Total, SUM(KD.LocalPaymentAmt-KD.LocalRefundAmt) AS GainLoss " +
                        "FROM ARRefund B " +
                        "INNER JOIN Debtor A ON A.AccNo = B.DebtorCode " +
                        "INNER JOIN ARRefundKnockOff K ON K.DocKey = B.DocKey " +
                        "INNER JOIN ARRefundKnockOffDetail KD ON KD.KnockOffKey = K.KnockOffKey " +
                        "INNER JOIN Currency D on A.CurrencyCode = D.CurrencyCode " +
                        "WHERE K.GainLossDate >= @FromDate AND K.GainLossDate <= @EndDate " +
                        "AND B.Cancelled = 'F' " + additionalWhere11 + "GROUP BY B.DebtorCode, A.IsGroupCompany, A.CompanyName, A.CurrencyCode, D.CurrencySymbol, A.SalesAgent, A.DebtorType, A.AreaCode, A.Phone1 " +
                        "UNION ALL " +
                        "SELECT B.DebtorCode,A.IsGroupCompany, A.CompanyName, A.CurrencyCode, D.CurrencySymbol, A.SalesAgent, A.DebtorType, A.AreaCode, A.Phone1, " +
                        "0 AS Total, SUM(KD.LocalCNAmt-KD.LocalInvoiceAmt) AS GainLoss " +
                        "FROM ARCN B " +
                        "INNER JOIN Debtor A ON A.AccNo = B.DebtorCode " +
                        "INNER JOIN ARCNKnockOff K ON K.DocKey = B.DocKey " +
                        "INNER JOIN ARCNKnockOffDetail KD ON KD.KnockOffKey = K.KnockOffKey " +
                        "INNER JOIN Currency D on A.CurrencyCode = D.CurrencyCode " +
                        "WHERE K.GainLossDate >= @FromDate AND K.GainLossDate <= @EndDate " +
                        "AND B.Cancelled = 'F' " + additionalWhere11 + "GROUP BY B.DebtorCode, A.IsGroupCompany, A.CompanyName, A.CurrencyCode, D.CurrencySymbol, A.SalesAgent, A.DebtorType, A.AreaCode, A.Phone1 " +
                        "UNION ALL " +
                        "SELECT B.DebtorCode,A.IsGroupCompany, A.CompanyName, A.CurrencyCode, D.CurrencySymbol, A.SalesAgent, A.DebtorType, A.AreaCode, A.Phone1, " +
                        "0 AS Total, SUM(KD.LocalContraAmt-KD.LocalInvoiceAmt) AS GainLoss " +
                        "FROM ARAPContra B " +
                        "INNER JOIN Debtor A ON A.AccNo = B.DebtorCode " +
                        "INNER JOIN ARContraKnockOff K ON K.DocKey = B.DocKey " +
                        "INNER JOIN ARContraKnockOffDetail KD ON KD.KnockOffKey = K.KnockOffKey " +
                        "INNER JOIN Currency D on A.CurrencyCode = D.CurrencyCode " +
                        "WHERE K.GainLossDate >= @FromDate AND K.GainLossDate <= @EndDate " +
                        "AND B.Cancelled = 'F' " + additionalWhere11 + "GROUP BY B.DebtorCode, A.IsGroupCompany, A.CompanyName, A.CurrencyCode, D.CurrencySymbol, A.SalesAgent, A.DebtorType, A.AreaCode, A.Phone1";

            // Query the data from database
            cmd1.CommandText = selectQuery1;
            // The command order matches the fill order below. Table names are chosen at each fill,
            // not here.
            cmd2.CommandText = selectQuery2;
            cmd3.CommandText = selectQuery3;
            cmd4.CommandText = selectQuery4;
            cmd5.CommandText = selectQuery5;
            cmd6.CommandText = selectQuery6;
            // `selectPayment` picks payment detail lines flagged `IsRCHQ = 'T'` on payments dated
            // in the period whose `RCHQDate` is after `@EndDate`. These lines are negated and
            // named `Total` and `LocalPayment`, the same names as the regular payment query, so
            // they can share its table.
            cmd7.CommandText = selectPayment;
            cmd8.CommandText = selectRefund;
            cmd9.CommandText = selectPaymentBF;
            cmd10.CommandText = selectRefundBF;
            cmd11.CommandText = selectGainLoss;
            // Every command gets the same configured search timeout.
            cmd1.CommandTimeout = myGeneralSetting.SearchCommandTimeout;
            cmd2.CommandTimeout = myGeneralSetting.SearchCommandTimeout;
            cmd3.CommandTimeout = myGeneralSetting.SearchCommandTimeout;
            cmd4.CommandTimeout = myGeneralSetting.SearchCommandTimeout;
            cmd5.CommandTimeout = myGeneralSetting.SearchCommandTimeout;
            cmd6.CommandTimeout = myGeneralSetting.SearchCommandTimeout;
            cmd7.CommandTimeout = myGeneralSetting.SearchCommandTimeout;
            cmd8.CommandTimeout = myGeneralSetting.SearchCommandTimeout;
            cmd9.CommandTimeout = myGeneralSetting.SearchCommandTimeout;
            cmd10.CommandTimeout = myGeneralSetting.SearchCommandTimeout;
            cmd11.CommandTimeout = myGeneralSetting.SearchCommandTimeout;
            try
            {
                // One open connection serves all eleven fills, since an adapter leaves an already
                // open connection open.
                conn.Open();
                // Each command gets its own `@FromDate` and `@EndDate`, added after its filter
                // parameters. Every query text uses both names, except `selectGainLoss`, which
                // uses them only through `GainLossDate`.
                cmd1.Parameters.AddWithValue("@FromDate", myFromDate);
                cmd1.Parameters.AddWithValue("@EndDate", myEndDate);
                SqlDataAdapter adapter1 = new SqlDataAdapter(cmd1);
                adapter1.Fill(myDsARAnalysisByDocument, INVOICETABLENAME);

                cmd2.Parameters.AddWithValue("@FromDate", myFromDate);
                cmd2.Parameters.AddWithValue("@EndDate", myEndDate);
                SqlDataAdapter adapter2 = new SqlDataAdapter(cmd2);
                adapter2.Fill(myDsARAnalysisByDocument, DEBITNOTETABLENAME);

                cmd3.Parameters.AddWithValue("@FromDate", myFromDate);
                cmd3.Parameters.AddWithValue("@EndDate", myEndDate);
                SqlDataAdapter adapter3 = new SqlDataAdapter(cmd3);
                adapter3.Fill(myDsARAnalysisByDocument, CREDITNOTETABLENAME);

                cmd4.Parameters.AddWithValue("@FromDate", myFromDate);
                cmd4.Parameters.AddWithValue("@EndDate", myEndDate);
                SqlDataAdapter adapter4 = new SqlDataAdapter(cmd4);
                // The first of three fills into the payment table: regular payments here, then the
                // returned-cheque rows from `cmd7` and `cmd9`.
                adapter4.Fill(myDsARAnalysisByDocument, PAYMENTTABLENAME);

                cmd5.Parameters.AddWithValue("@FromDate", myFromDate);
                cmd5.Parameters.AddWithValue("@EndDate", myEndDate);
                SqlDataAdapter adapter5 = new SqlDataAdapter(cmd5);
                // The first of three fills into the refund table, completed by `cmd8` and `cmd10`.
                adapter5.Fill(myDsARAnalysisByDocument, REFUNDTABLENAME);

                cmd6.Parameters.AddWithValue("@FromDate", myFromDate);
                cmd6.Parameters.AddWithValue("@EndDate", myEndDate);
                SqlDataAdapter adapter6 = new SqlDataAdapter(cmd6);
                adapter6.Fill(myDsARAnalysisByDocument, CONTRATABLENAME);

                cmd7.Parameters.AddWithValue("@FromDate", myFromDate);
                cmd7.Parameters.AddWithValue("@EndDate", myEndDate);
                SqlDataAdapter adapter7 = new SqlDataAdapter(cmd7);
                // Adds returned-cheque payment rows to the payment table. Columns are matched by
                // name, so a debtor can have several payment rows after the three fills.
                adapter7.Fill(myDsARAnalysisByDocument, PAYMENTTABLENAME);
                cmd8.Parameters.AddWithValue("@FromDate", myFromDate);
                cmd8.Parameters.AddWithValue("@EndDate", myEndDate);
                SqlDataAdapter adapter8 = new SqlDataAdapter(cmd8);
                // Adds returned-cheque refund rows to the refund table.
                adapter8.Fill(myDsARAnalysisByDocument, REFUNDTABLENAME);

                cmd9.Parameters.AddWithValue("@FromDate", myFromDate);
                cmd9.Parameters.AddWithValue("@EndDate", myEndDate);
                SqlDataAdapter adapter9 = new SqlDataAdapter(cmd9);
                // Adds rows for payments from before the period whose returned cheques fall inside
                // it.
                adapter9.Fill(myDsARAnalysisByDocument, PAYMENTTABLENAME);

                cmd10.Parameters.AddWithValue("@FromDate", myFromDate);
                cmd10.Parameters.AddWithValue("@EndDate", myEndDate);
                SqlDataAdapter adapter10 = new SqlDataAdapter(cmd10);
                // Adds the matching refund rows, negated by the query.
                adapter10.Fill(myDsARAnalysisByDocument, REFUNDTABLENAME);

                cmd11.Parameters.AddWithValue("@FromDate", myFromDate);
                cmd11.Parameters.AddWithValue("@EndDate", myEndDate);
                SqlDataAdapter adapter11 = new SqlDataAdapter(cmd11);
                // Only `GAINLOSSTABLENAME` is filled from the knock-off union, with one row per
                // debtor for each knock-off type present.
                adapter11.Fill(myDsARAnalysisByDocument, GAINLOSSTABLENAME);
            }
            catch (SqlException sqlex)
            {
                // The handler runs, then the exception is rethrown. Tables filled before the
                // failing command keep their rows.
                DataError.HandleSqlException(sqlex);
                throw sqlex;
            }
            finally
            {
                // Closes the shared connection whether the fills succeeded or not.
                conn.Close();
                conn.Dispose();
            }
        }

        #endregion
    }
}
