using System;
using System.Data;
using System.Data.SqlClient;
using System.Text;
using System.Collections;

using CYDETOR.Data;
using CYDETOR.Misc;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.TelroNex.ARAP.Report;
using CYDETOR.TelroNex.UDF;

namespace CYDETOR.TelroNex.ARAP.DebtorAgingByAgent
{
    /// <summary>
    /// SQL Server data access for the debtor aging by agent report.
    /// </summary>
    internal class DebtorAgingByAgentSql : DebtorAgingByAgent
    {
        #region GetWhereSql

        /// <summary>
        /// Shorthand for the full overload with isMasterTable false, so the agent filter, the
        /// not-null test on salesAgentColumnName and the current user's agent restriction all
        /// apply. prefixAgent is written into the shared agent filter as the alias its condition is
        /// qualified with, such as A, C, D or Debtor, so it has to name a table or alias that the
        /// calling query really has, or the finished SQL will not compile on the server.
        /// </summary>
        private string GetWhereSql(SqlCommand cmd, string salesAgentColumnName, string prefixAgent)
        {
            return GetWhereSql(cmd, salesAgentColumnName, false, prefixAgent);
        }

        private string GetWhereSql(SqlCommand cmd, string salesAgentColumnName, bool isMasterTable, string prefixAgent)
        {
            // The debtor filter is built first, so its parameters are added to cmd before those of
            // the other filters and the user's agent restriction.
            string debtorWhere = GetDebtorWhereSql(cmd);

            // Sub-debtor codes are OR-ed in only when a debtor filter is set and produced text,
            // which widens the selection to those accounts as well. With no debtor filter,
            // mySubDebtorCode is ignored entirely; with an empty list, OrParamGenerator returns
            // nothing and the debtor text is merely wrapped in parentheses.
            if (myDebtorFilter.Type != SearchFilter.FilterType.NoFilter && debtorWhere.Length != 0)
            {
                debtorWhere = "(" + debtorWhere + OrParamGenerator(mySubDebtorCode, "DebtorCode", cmd) + ")";
            }

            // isMasterTable and prefixAgent are passed only to this part; the debtor text above is
            // built without them.
            string otherWhere = GetOthersWhereSql(cmd, salesAgentColumnName, isMasterTable, prefixAgent);

            // Combination rules: both parts present give (debtor AND others); only others gives
            // the others text as is; only debtor leaves the debtor text unchanged; neither leaves
            // the empty string, which every caller tests with Length before adding WHERE or AND.
            if (debtorWhere.Length != 0 && otherWhere.Length != 0)
            {
                debtorWhere = "(" + debtorWhere + " AND " + otherWhere + ")";
            }
            else if (debtorWhere.Length == 0 && otherWhere.Length != 0)
            {
                debtorWhere = otherWhere;
            }

            return debtorWhere;
        }

        /// <summary>
        /// Wraps myDebtorFilter alone in a fresh SearchCriteria, so its text and parameters can be
        /// built and bracketed apart from the other filters before the sub-debtor terms are OR-ed
        /// in.
        /// </summary>
        private string GetDebtorWhereSql(SqlCommand cmd)
        {
            SearchCriteria debtorCriteria = new SearchCriteria();

            debtorCriteria.AddFilter(myDebtorFilter);

            // BuildSQL returns the clause text and puts its parameters on cmd; GetWhereSql treats
            // an empty result as no debtor condition at all.
            return debtorCriteria.BuildSQL(cmd);
        }

        /// <summary>
        /// Builds the area, currency, debtor type and sales agent part of the clause. It writes
        /// prefixAgent into the shared mySalesAgentFilter before building, so any later builder
        /// that reads that filter sees this prefix until another call overwrites it. With
        /// isMasterTable true the agent filter, the not-null test and the user's agent restriction
        /// are all skipped, leaving only the three plain filters and, for debtor statements, the
        /// statement-type test.
        /// </summary>
        private string GetOthersWhereSql(SqlCommand cmd, string salesAgentColumnName, bool isMasterTable, string prefixAgent)
        {
            // Written before BuildSQL so the agent condition is qualified with the alias of the
            // query at hand; GetWhereAgentOnlySql later clears it again.
            mySalesAgentFilter.Prefix = prefixAgent;
            // A new SearchCriteria on each call keeps filters from earlier builds out of this
            // clause.
            SearchCriteria othersCriteria = new SearchCriteria();

            othersCriteria.AddFilter(myAreaFilter);
            othersCriteria.AddFilter(myCurrencyFilter);
            othersCriteria.AddFilter(myDebtorTypeFilter);

            // In the master-table case the agent filter is not added, so the debtor list is not
            // narrowed by agent at this point.
            if (!isMasterTable)
            {
                othersCriteria.AddFilter(mySalesAgentFilter);
            }

            // All parameters for the filters added above are placed on cmd here, before the user's
            // agent restriction adds its own.
            string othersWhere = othersCriteria.BuildSQL(cmd);

            // Outside the master table, rows whose salesAgentColumnName is null are excluded. Each
            // fragment ends in a space so that the next AND can be appended straight after it;
            // when BuildSQL produced no text, the not-null test becomes the whole clause.
            if (!isMasterTable)
            {
                if (othersWhere.Length != 0)
                {
                    othersWhere += "AND " + salesAgentColumnName + " IS NOT NULL ";
                }
                else
                {
                    othersWhere = salesAgentColumnName + " IS NOT NULL ";
                }
            }

            // The current user's FilterAgent restriction is built against the same column and adds
            // its own parameters to cmd; for master-table queries it stays empty.
            string salesAgentWhere = string.Empty;
            if (!isMasterTable)
            {
                salesAgentWhere = UserAuthentication.GetOrCreate(myDBSetting).FilterAgent.BuildSalesAgentSQL(cmd, salesAgentColumnName);
            }

            // Joined with AND when both parts exist; when only the user restriction exists it
            // becomes the whole clause.
            if (othersWhere.Length > 0 && salesAgentWhere.Length > 0)
            {
                othersWhere = othersWhere + "AND " + salesAgentWhere;
            }
            else if (salesAgentWhere.Length > 0)
            {
                othersWhere = salesAgentWhere;
            }

            // For debtor statements, accounts whose StatementType is N are dropped. This test does
            // not depend on isMasterTable, so it applies to the master debtor query as well as to
            // every document query.
            if (IsDebtorStatement)
            {
                if (othersWhere.Length > 0)
                {
                    othersWhere = othersWhere + "AND StatementType != 'N' ";
                }
                else
                {
                    othersWhere = "StatementType != 'N' ";
                }
            }

            return othersWhere;
        }

        /// <summary>
        /// Builds the filter for the plain SalesAgent table query: the agent filter with an empty
        /// prefix, since that query has no alias, plus the user's agent restriction on
        /// salesAgentColumnName. Clearing Prefix here changes the shared filter, so any later build
        /// that expects an alias must set it again, as GetOthersWhereSql does. Returns an empty
        /// string when neither part applies, and the caller then leaves out WHERE.
        /// </summary>
        private string GetWhereAgentOnlySql(SqlCommand cmd, string salesAgentColumnName)
        {
            mySalesAgentFilter.Prefix = "";
            string salesAgentWhere = "";

            SearchCriteria agentCriteria = new SearchCriteria();
            agentCriteria.AddFilter(mySalesAgentFilter);
            salesAgentWhere = agentCriteria.BuildSQL(cmd);

            string filterAgentWhere = CYDETOR.TelroNex.Authentication.UserAuthentication.GetOrCreate(this.myDBSetting).FilterAgent.BuildSalesAgentSQL(cmd, salesAgentColumnName);

            // Joined with AND when both parts exist, otherwise whichever one is present; with
            // neither, the empty string comes back and every agent row is listed.
            if (salesAgentWhere.Length > 0 && filterAgentWhere.Length > 0)
            {
                salesAgentWhere = salesAgentWhere + "AND " + filterAgentWhere;
            }
            else if (filterAgentWhere.Length > 0)
            {
                salesAgentWhere = filterAgentWhere;
            }

            return salesAgentWhere;
        }

        private string OrParamGenerator(ArrayList item, string name, SqlCommand cmd)
        {
            StringBuilder sqlSubCode = new StringBuilder();

            for (int i = 0; i < item.Count; i++)
            {
                string paramName = "@" + name + i;
                sqlSubCode.Append(" OR Debtor.AccNo = " + paramName);
                // The index suffix keeps each parameter name distinct within one command; a null
                // item would throw on ToString here.
                cmd.Parameters.AddWithValue(paramName, item[i].ToString());
            }

            return sqlSubCode.ToString();
        }

        /// <summary>
        /// Returns an extra select-list column for the returned-cheque queries: the detail's
        /// PaymentAmt times the master's ToHomeRate, with sign in front, named LocalOutstanding.
        /// With prefixes B and A and sign "-", it yields ", -(B.PaymentAmt * A.ToHomeRate) AS
        /// LocalOutstanding ". Under the native-currency method it returns an empty string, and the
        /// column is then absent from those results.
        /// </summary>
        private string ReturnChequeAmount(string prefixDetail, string prefixMaster, string sign)
        {
            string multiCurrencySql = string.Empty;
            if (this.myMultiCurrencyMethod != MultiCurrencyMethod.NATIVE_CURRENCY)
            {
                multiCurrencySql = ", " + sign + "(" + prefixDetail + ".PaymentAmt * " + prefixMaster + ".ToHomeRate) AS LocalOutstanding ";
            }
            return multiCurrencySql;
        }

        #endregion
        /// <summary>
        /// Adds nothing to the base construction; the filters, settings, table names and result
        /// DataSet used throughout this class are all inherited.
        /// </summary>
        internal DebtorAgingByAgentSql()
            : base()
        {
        }

        #region QueryDebtor Method
        /// <summary>
        /// Fills myFilterDebtorCode with the AccNo of every Debtor row that passes the full filter
        /// set. The agent column is the unqualified SalesAgent with prefix Debtor, so the agent
        /// filter, the not-null test and the user's restriction all apply, and debtors without an
        /// agent are left out. isGroupDebtorOnly adds IsGroupCompany = 'T', either after the filter
        /// text or as the sole condition.
        /// </summary>
        protected override void QueryDebtor(bool isGroupDebtorOnly)
        {
            // A new list is created on each call, so codes from an earlier run do not carry over,
            // and an empty result leaves an empty list rather than null.
            myFilterDebtorCode = new ArrayList();
            // A fresh connection per call; the finally block below closes and disposes it.
            SqlConnection conn = new SqlConnection(myDBSetting.ConnectionString);
            SqlCommand cmd = new SqlCommand();
            cmd.Connection = conn;
            string sql = "SELECT AccNo FROM Debtor ";

            // Adds the filter parameters onto cmd, which is why the command exists before its SQL
            // text is known.
            string whereSql = GetWhereSql(cmd, "SalesAgent", "Debtor");

            // Example: filter text F with isGroupDebtorOnly gives SELECT AccNo FROM Debtor WHERE F
            // AND IsGroupCompany = 'T'. No filter text with the flag gives only the group test,
            // and neither reads every debtor.
            if (whereSql.Length > 0)
            {
                if (isGroupDebtorOnly)
                {
                    sql = sql + "WHERE " + whereSql + " AND IsGroupCompany = 'T' ";
                }
                else
                {
                    sql = sql + "WHERE " + whereSql;
                }
            }
            else if (isGroupDebtorOnly)
            {
                sql += "WHERE IsGroupCompany = 'T' ";
            }

            cmd.CommandText = sql;
            // myCommandTimeOut is set on each command in this class one by one; a command left
            // without it would use the provider default.
            cmd.CommandTimeout = myCommandTimeOut;
            conn.Open();

            try
            {
                // GetString reads column 0 and throws on a DBNull value, so each returned row must
                // carry an AccNo.
                SqlDataReader dr = cmd.ExecuteReader();
                while (dr.Read())
                {
                    myFilterDebtorCode.Add(dr.GetString(0));
                }

                dr.Close();
            }
            catch (SqlException se)
            {
                // SQL errors go to DataError.HandleSqlException; the finally block closes and
                // disposes the connection either way.
                DataError.HandleSqlException(se);
            }
            finally
            {
                conn.Close();
                conn.Dispose();
            }
        }
        #endregion

        #region QueryIsParentDebtor Method
        protected override DataTable QueryIsParentDebtor(ArrayList debtorCode)
        {
            string sql = "SELECT AccNo, IsGroupCompany, CompanyName, CurrencyCode FROM Debtor WHERE AccNo IN (SELECT * FROM LIST2(@DebtorList))";
            SqlParameter param = new SqlParameter("@DebtorList", CYDETOR.Misc.StringHelper.ToList2String((string[])(debtorCode.ToArray(typeof(string)))));
            DataTable dt = myDBSetting.GetDataTable(sql, false, param);
            dt.PrimaryKey = new DataColumn[] { dt.Columns["AccNo"] };
            return dt;
        }
        #endregion

        #region GetIsParentWhereSQL Method
        /// <summary>
        /// Builds the filter for GetIsParentDebtor from all five filters in one SearchCriteria,
        /// without the sub-debtor widening, the not-null test or the user's agent restriction that
        /// GetWhereSql adds. mySalesAgentFilter is used with whatever Prefix was last written to
        /// it. Unless IsShowGroupCompany is set, group companies are excluded, and that test
        /// becomes the whole clause when no filter produced text.
        /// </summary>
        private string GetIsParentWhereSQL(SqlCommand cmd)
        {
            SearchCriteria searchFilter = new SearchCriteria();
            searchFilter.AddFilter(myDebtorFilter);
            searchFilter.AddFilter(myAreaFilter);
            searchFilter.AddFilter(myCurrencyFilter);
            searchFilter.AddFilter(myDebtorTypeFilter);
            searchFilter.AddFilter(mySalesAgentFilter);
            string whereClause = searchFilter.BuildSQL(cmd);

            if (whereClause.Length > 0)
            {
                if (!IsShowGroupCompany)
                {
                    whereClause += " AND (IsGroupCompany = 'F')";
                }
                return whereClause;
            }
            else
            {
                if (!IsShowGroupCompany)
                {
                    return "(IsGroupCompany = 'F')";
                } 
                // An empty result means no WHERE at all, so every debtor is read.
                return "";
            }
        }	
        #endregion

        #region GetIsParentDebtor Method
        /// <summary>
        /// Reads the same four columns as QueryIsParentDebtor, but for every debtor passing
        /// GetIsParentWhereSQL, and keys the table on AccNo. When an SQL error is handled, the
        /// table that comes back is empty or partly filled rather than null.
        /// </summary>
        protected override System.Data.DataTable GetIsParentDebtor()
        {
            SqlConnection conn = new SqlConnection(myDBSetting.ConnectionString);
            SqlCommand cmd = new SqlCommand();
            cmd.Connection = conn;
            string sql = "SELECT AccNo, IsGroupCompany, CompanyName, CurrencyCode FROM Debtor ";

            // GetIsParentWhereSQL puts its parameters on cmd, so it has to run on the same command
            // that executes the query.
            string whereSql = GetIsParentWhereSQL(cmd);

            if (whereSql.Length > 0)
            {
                sql = sql + "WHERE " + whereSql;
            }

            cmd.CommandText = sql;
            cmd.CommandTimeout = myCommandTimeOut;
            DataTable dtTable = new DataTable();

            try
            {
                // Opened inside the try here, so a failed open also reaches the handler and the
                // finally block.
                conn.Open();
                SqlDataAdapter da = new SqlDataAdapter(cmd);
                // Fill builds the columns from the result, so AccNo exists by the time the key is
                // set on the next line.
                da.Fill(dtTable);
                DataColumn[] key = new DataColumn[] { dtTable.Columns["AccNo"] };
                dtTable.PrimaryKey = key;
            }
            catch (SqlException se)
            {
                DataError.HandleSqlException(se);
            }
            finally
            {
                conn.Close();
                conn.Dispose();
            }
            return dtTable;
        }
        #endregion

        #region QueryTransaction Method
        /// <summary>
        /// Builds every result table of the report and fills them into myResultDataSet over one
        /// connection. mTDPayDate starts the MTD payment window, mTDSPADate the MTDSPA window and
        /// yTDSPADate the YTDSPA window; each window ends at myReportDate. All commands are
        /// prepared before the connection opens, and each gets its own GetWhereSql call, since
        /// filter parameters are added to the command passed in. Keys are set only after every
        /// fill, in SetPrimaryKey.
        /// </summary>
        protected override void QueryTransaction(DateTime mTDPayDate, DateTime mTDSPADate, DateTime yTDSPADate)
        {
            // The connection is shared by every command below and is opened only in the fill
            // block.
            SqlConnection conn = new SqlConnection(myDBSetting.ConnectionString);
            SqlCommand cmdDebtor = new SqlCommand();
            SqlCommand cmdSalesAgent = new SqlCommand();

            cmdDebtor.Connection = conn;
            cmdSalesAgent.Connection = conn;

            // The master debtor query uses isMasterTable true, so debtors are not limited by agent
            // here; the agent list is filtered separately on the next line.
            string debtorWhereSQL = GetWhereSql(cmdDebtor, "SalesAgent", true, "Debtor");
            // The agent list goes through GetWhereAgentOnlySql, which clears the shared agent
            // prefix; each later GetWhereSql call sets it again before building.
            string salesAgentWhereSQL = GetWhereAgentOnlySql(cmdSalesAgent, "SalesAgent");

            // Group companies are left out of the master list unless IsShowGroupCompany is set,
            // either appended to the filter text or as the only condition. Example: no filter text
            // and IsShowGroupCompany false give WHERE IsGroupCompany = 'F'.
            if (debtorWhereSQL.Length != 0)
            {
                debtorWhereSQL = "WHERE " + debtorWhereSQL;

                if (!this.IsShowGroupCompany)
                {
                    debtorWhereSQL += " AND IsGroupCompany = 'F'";
                }
            }
            else if (!this.IsShowGroupCompany)
            {
                debtorWhereSQL = "WHERE IsGroupCompany = 'F'";
            }

            // The agent list gets WHERE only when there is filter text; without it every
            // SalesAgent row is read.
            if (salesAgentWhereSQL.Length != 0)
            {
                salesAgentWhereSQL = "WHERE " + salesAgentWhereSQL;
            }

            // Appends each user-defined field of the Debtor table as ", Debtor.<FieldName>", so
            // the master rows carry those extra columns; with no such fields the text stays empty
            // and the select list is unchanged.
            string addressItemSQL = string.Empty;
            foreach (UDFColumn col in new UDFUtil(myDBSetting).GetUDF("Debtor"))
            {
                addressItemSQL = addressItemSQL + ", Debtor." + col.FieldName;
            }

            // Master debtor query: one row per debtor with its details and its currency symbol.
            // The Currency join is inner, so a debtor whose CurrencyCode has no Currency row is
            // left out. Area, agent and debtor type descriptions come through outer joins that
            // give null when no match exists; Agent is C.SalesAgent, so it is null when the
            // debtor's agent has no SalesAgent row.
            string masterTableSQL =
                "SELECT Debtor.AccNo, " +
                "       Debtor.CompanyName, " +
                "       Debtor.Desc2, " +
                "       Debtor.Phone1, " +
                "       Debtor.Phone2, " +
                "       Debtor.RegisterNo, " +
                "       Debtor.DebtorType, " +
                "       Debtor.NatureOfBusiness," +
                "       Debtor.WebURL, " +
                "       Debtor.EmailAddress, " +
                "       Debtor.AreaCode, " +
                "       Debtor.Address1, " +
                "       Debtor.Address2, " +
                "       Debtor.Address3, " +
                "       Debtor.Address4, " +
                "       Debtor.DeliverAddr1, " +
                "       Debtor.DeliverAddr2, " +
                "       Debtor.DeliverAddr3, " +
                "       Debtor.DeliverAddr4, " +
                "       Debtor.Fax1, " +
                "       Debtor.Fax2, " +
                "       Debtor.TaxType, " +
                "       Debtor.ExemptNo, " +
                "       Debtor.ExpiryDate, " +
                "       Debtor.Note, " +
                "       Debtor.PriceCategory, " +
                "       Debtor.StatementType, " +
                "       Debtor.DisplayTerm, " +
                "       Debtor.SalesAgent, " +
                "       Debtor.CreditLimit, " +
                "       Debtor.OverdueLimit, " +
                "       Debtor.CurrencyCode, " +
                "       B.CurrencySymbol, " +
                "       Debtor.IsGroupCompany, " +
                "       Debtor.AgingOn, " +
                "       Debtor.Attention, " +
                "       Debtor.ContactInfo, " +
                "       D.Description AS AreaDesc, " +
                "       C.SalesAgent AS Agent, " +
                "       C.Description AS AgentDesc, " +
                "       C.Desc2 AS AgentDesc2, " +
                "       E.Description AS DebtorTypeDesc " + addressItemSQL + " " +
                "       FROM Debtor INNER JOIN Currency B ON Debtor.CurrencyCode = B.CurrencyCode " +
                "       LEFT OUTER JOIN SalesAgent C ON Debtor.SalesAgent = C.SalesAgent " +
                "       LEFT OUTER JOIN Area D ON Debtor.AreaCode = D.AreaCode " +
                "       LEFT OUTER JOIN DebtorType E ON Debtor.DebtorType = E.DebtorType " + debtorWhereSQL;

            // List of sales agents with their descriptions, narrowed only by the agent filter and
            // the user's restriction; it fills MASTERAGENTTABLENAME, which SetPrimaryKey keys on
            // SalesAgent.
            string salesAgentSQL =
                "SELECT SalesAgent, " +
                "       Description, " +
                "       Desc2 " +
                "FROM SalesAgent " + salesAgentWhereSQL;

            // Both master commands share the report-wide timeout.
            cmdDebtor.CommandText = masterTableSQL;
            cmdSalesAgent.CommandText = salesAgentSQL;
            cmdDebtor.CommandTimeout = myCommandTimeOut;
            cmdSalesAgent.CommandTimeout = myCommandTimeOut;

            #region For Aging Transaction Table

            SqlCommand cmdInvoice = new SqlCommand();
            SqlCommand cmdCredit = new SqlCommand();

            cmdInvoice.Connection = conn;
            cmdCredit.Connection = conn;

            // The invoice query filters on the document's own agent (A.SalesAgent, prefix A),
            // while the credit query filters on the debtor's agent; each parameter set goes onto
            // its own command.
            string invoiceWhereSQL = GetWhereSql(cmdInvoice, "A.SalesAgent", "A");
            string creditWhereSQL = GetWhereSql(cmdCredit, "Debtor.SalesAgent", "Debtor");

            // The clause follows fixed conditions inside each query's WHERE, so it is prefixed
            // with AND only when it is non-empty.
            if (invoiceWhereSQL.Length != 0)
            {
                invoiceWhereSQL = "AND " + invoiceWhereSQL;
            }

            if (creditWhereSQL.Length != 0)
            {
                creditWhereSQL = "AND " + creditWhereSQL;
            }

            // Both texts start empty and each one is set by one branch of its currency test below.
            string invoiceSQL = string.Empty;
            string cnSQL = string.Empty;

            // Each document query has two texts: the transaction-currency form returns Outstanding
            // alone, while the home-currency form also derives LocalOutstanding from local
            // knock-off detail amounts, which is what the home-currency report needs from these
            // rows.
            if (this.myMultiCurrencyMethod != MultiCurrencyMethod.HOME_CURRENCY) //Transaction Currency, Exchange Rate Difference
            {
                // Transaction-currency form: open invoices (Outstanding > 0) and debit notes
                // (Outstanding != 0) dated on or before @ReportDate and not cancelled, with
                // IsOverDue T when DueDate falls before @ReportDate. GroupDebtorCode starts equal
                // to DebtorCode. The filter text is appended to both halves of the UNION ALL, so
                // both halves read the same parameters from the one command.
                invoiceSQL =
                    "SELECT A.DocKey, " +
                    "       A.DocNo, " +
                    "       A.DebtorCode, " +
                    "       A.DebtorCode AS GroupDebtorCode," +
                    "       A.DocDate, " +
                    "       A.DisplayTerm, " +
                    "       A.Description, " +
                    "       A.SalesAgent, " +
                    "       A.CurrencyCode, " +
                    "       A.CurrencyRate, " +
                    "       DocType = 'IN', " +
                    "       A.Outstanding, " +
                    "       A.DueDate, " +
                    "       A.AgingDate, " +
                    "       IsOverDue = CASE WHEN A.DueDate < @ReportDate THEN 'T' ELSE 'F' END " +
                    "FROM ARInvoice A " +
                    "INNER JOIN Debtor ON A.DebtorCode = Debtor.AccNo " +
                    "WHERE A.Outstanding > 0 AND " +
                    "      A.DocDate <= @ReportDate AND " +
                    "      A.Cancelled = 'F' " + invoiceWhereSQL +
                    "UNION ALL " +
                    "SELECT A.DocKey, " +
                    "       A.DocNo, " +
                    "       A.DebtorCode, " +
                    "       A.DebtorCode AS GroupDebtorCode, " +
                    "       A.DocDate, " +
                    "       A.DisplayTerm, " +
                    "       A.Description, " +
                    "       A.SalesAgent, " +
                    "       A.CurrencyCode, " +
                    "       A.CurrencyRate, " +
                    "       DocType = 'DN', " +
                    "       A.Outstanding, " +
                    "       A.DueDate, " +
                    "       A.AgingDate, " +
                    "       IsOverDue = CASE WHEN A.DueDate < @ReportDate THEN 'T' ELSE 'F' END " +
                    "FROM ARDN A " +
                    "INNER JOIN Debtor ON A.DebtorCode = Debtor.AccNo " +
                    "WHERE A.Outstanding != 0 AND " +
                    "      A.DocDate <= @ReportDate AND" +
                    "      A.Cancelled = 'F' " + invoiceWhereSQL;
            }
            else
            {
                // Home-currency form: per document, six inner selects are summed by the outer
                // GROUP BY. The payment select gives the real A.Outstanding and LocalNetTotal less
                // local payment knock-offs; the credit note and contra selects give 0.0
                // Outstanding and negated local knock-off sums. Example: local net 1000, payments
                // 300, credit notes 100, contra 50 give LocalOutstanding 1000 - 300 - 100 - 50 =
                // 550, Outstanding unchanged. Each HAVING drops a branch only when its local
                // figure and A.Outstanding are both zero; there is no Outstanding filter here.
                invoiceSQL =
                    "SELECT DocKey, " +
                    "       DocNo, " +
                    "       DebtorCode, " +
                    "       DebtorCode AS GroupDebtorCode, " +
                    "       DocDate, " +
                    "       DisplayTerm, " +
                    "       Description, " +
                    "       SalesAgent, " +
                    "       CurrencyCode, " +
                    "       A.CurrencyRate, " +
                    "       DocType, " +
                    "       DueDate, " +
                    "       AgingDate, " +
                    "       IsOverDue = CASE WHEN DueDate < @ReportDate THEN 'T' ELSE 'F' END, " +
                    "       SUM(Outstanding) AS Outstanding, " +
                    "       SUM(LocalOutstanding) AS LocalOutstanding " +
                    "FROM " +
                    "( " +
                    "SELECT A.DocKey, " +
                    "       A.DocNo, " +
                    "       A.DebtorCode, " +
                    "       A.DocDate, " +
                    "       A.DisplayTerm, " +
                    "       A.Description, " +
                    "       A.SalesAgent, " +
                    "	    A.CurrencyCode, " +
                    "       A.CurrencyRate, " +
                    "	    DocType = 'IN', " +
                    "	    A.Outstanding, " +
                    "	    A.DueDate, " +
                    "       A.AgingDate, " +
                    "       (A.LocalNetTotal - SUM(ISNULL(C.LocalPaymentAmt, 0))) AS LocalOutstanding " +
                    "FROM ARInvoice A  " +
                    "INNER JOIN Debtor ON A.DebtorCode = Debtor.AccNo " +
                    "LEFT OUTER JOIN ARPaymentKnockOff B ON A.DocKey = B.KnockOffDocKey " +
                    "LEFT OUTER JOIN ARPaymentKnockOffDetail C ON B.KnockOffKey = C.KnockOffKey " +
                    "WHERE A.DocDate <= @ReportDate AND " +
                    "      A.Cancelled = 'F' " + invoiceWhereSQL +
                    " GROUP BY A.DocKey, " +
                    "         A.DocNo, " +
                    "         A.DebtorCode, " +
                    "         A.DocDate, " +
                    "         A.DisplayTerm, " +
                    "         A.Description, " +
                    "         A.SalesAgent, " +
                    "         A.CurrencyCode, " +
                    "         A.CurrencyRate, " +
                    "         A.Outstanding, " +
                    "         A.DueDate, " +
                    "         A.AgingDate, " +
                    "         A.LocalNetTotal " +
                    "HAVING NOT ((A.LocalNetTotal - SUM(ISNULL(C.LocalPaymentAmt, 0))) = 0 AND A.Outstanding = 0) " +
                    "UNION ALL " +
                    "SELECT A.DocKey, " +
                    "       A.DocNo, " +
                    "       A.DebtorCode, " +
                    "       A.DocDate, " +
                    "       A.DisplayTerm, " +
                    "       A.Description, " +
                    "       A.SalesAgent, " +
                    "	    A.CurrencyCode, " +
                    "       A.CurrencyRate, " +
                    "	    DocType = 'IN', " +
                    "	    0.0 AS Outstanding, " +
                    "	    A.DueDate, " +
                    "       A.AgingDate, " +
                    "       -SUM(ISNULL(E.LocalCNAmt, 0)) AS LocalOutstanding " +
                    "FROM ARInvoice A " +
                    "INNER JOIN Debtor ON A.DebtorCode = Debtor.AccNo " +
                    "LEFT OUTER JOIN ARCNKnockOff D ON A.DocKey = D.KnockOffDocKey " +
                    "LEFT OUTER JOIN ARCNKnockOffDetail E ON D.KnockOffKey = E.KnockOffKey " +
                    "WHERE A.DocDate <= @ReportDate AND " +
                    "      A.Cancelled = 'F' " + invoiceWhereSQL +
                    " GROUP BY A.DocKey, " +
                    "         A.DocNo, " +
                    "         A.DebtorCode, " +
                    "         A.DocDate, " +
                    "         A.DisplayTerm, " +
                    "         A.Description, " +
                    "         A.SalesAgent, " +
                    "         A.CurrencyCode, " +
                    "         A.CurrencyRate, " +
                    "         A.Outstanding, " +
                    "         A.DueDate, " +
                    "         A.AgingDate " +
                    "HAVING NOT (SUM(ISNULL(E.LocalCNAmt, 0)) = 0 AND A.Outstanding = 0) " +
                    "UNION ALL " +
                    "SELECT A.DocKey, " +
                    "       A.DocNo, " +
                    "       A.DebtorCode, " +
                    "       A.DocDate, " +
                    "       A.DisplayTerm, " +
                    "       A.Description, " +
                    "       A.SalesAgent, " +
                    "	    A.CurrencyCode, " +
                    "       A.CurrencyRate, " +
                    "	    DocType = 'IN', " +
                    "	    0.0 AS Outstanding, " +
                    "	    A.DueDate, " +
                    "       A.AgingDate,  " +
                    "       -SUM(ISNULL(G.LocalContraAmt, 0)) AS LocalOutstanding " +
                    "FROM ARInvoice A  "+
                    "INNER JOIN Debtor ON A.DebtorCode = Debtor.AccNo " +
                    "LEFT OUTER JOIN ARContraKnockOff F ON A.DocKey = F.KnockOffDocKey " +
                    "LEFT OUTER JOIN ARContraKnockOffDetail G ON F.KnockOffKey = G.KnockOffKey " +
                    "WHERE A.DocDate <= @ReportDate AND " +
                    "      A.Cancelled = 'F' " + invoiceWhereSQL +
                    " GROUP BY A.DocKey, " +
                    "         A.DocNo, " +
                    "         A.DebtorCode, " +
                    "         A.DocDate, " +
                    "         A.DisplayTerm, " +
                    "         A.Description, " +
                    "         A.SalesAgent, " +
                    "         A.CurrencyCode, " +
                    "         A.CurrencyRate, " +
                    "         A.Outstanding, " +
                    "         A.DueDate, " +
                    "         A.AgingDate " +
                    "HAVING NOT (SUM(ISNULL(G.LocalContraAmt, 0)) = 0 AND A.Outstanding = 0) " +
                    "UNION ALL " +
                    "SELECT A.DocKey, " +
                    "       A.DocNo, " +
                    "       A.DebtorCode, " +
                    "       A.DocDate, " +
                    "       A.DisplayTerm, " +
                    "       A.Description, " +
                    "       A.SalesAgent, " +
                    "	    A.CurrencyCode, " +
                    "       A.CurrencyRate, " +
                    "	    DocType = 'DN', " +
                    "	    A.Outstanding, " +
                    "	    A.DueDate, " +
                    "       A.AgingDate,  " +
                    "       (A.LocalNetTotal - SUM(ISNULL(C.LocalPaymentAmt, 0))) AS LocalOutstanding " +
                    "FROM ARDN A " +
                    "INNER JOIN Debtor ON A.DebtorCode = Debtor.AccNo " +
                    "LEFT OUTER JOIN ARPaymentKnockOff B ON A.DocKey = B.KnockOffDocKey " +
                    "LEFT OUTER JOIN ARPaymentKnockOffDetail C ON B.KnockOffKey = C.KnockOffKey " +
                    "WHERE A.DocDate <= @ReportDate AND " +
                    "      A.Cancelled = 'F' " + invoiceWhereSQL +
                    " GROUP BY A.DocKey, " +
                    "         A.DocNo, " +
                    "         A.DebtorCode, " +
                    "         A.DocDate, " +
                    "         A.DisplayTerm, " +
                    "         A.Description, " +
                    "         A.SalesAgent, " +
                    "         A.CurrencyCode, " +
                    "         A.CurrencyRate, " +
                    "         A.Outstanding, " +
                    "         A.DueDate, " +
                    "         A.AgingDate, " +
                    "         A.LocalNetTotal " +
                    "HAVING NOT ((A.LocalNetTotal - SUM(ISNULL(C.LocalPaymentAmt, 0))) = 0 AND A.Outstanding = 0) " +
                    "UNION ALL " +
                    "SELECT A.DocKey, " +
                    "       A.DocNo, " +
                    "       A.DebtorCode, " +
                    "       A.DocDate, " +
                    "       A.DisplayTerm, " +
                    "       A.Description, " +
                    "       A.SalesAgent, " +
                    "	    A.CurrencyCode, " +
                    "       A.CurrencyRate, " +
                    "	    DocType = 'DN', " +
                    "	    0.0 AS Outstanding, " +
                    "	    A.DueDate, " +
                    "       A.AgingDate,  " +
                    "       -SUM(ISNULL(E.LocalCNAmt, 0)) AS LocalOutstanding " +
                    "FROM ARDN A " +
                    "INNER JOIN Debtor ON A.DebtorCode = Debtor.AccNo " +
                    "LEFT OUTER JOIN ARCNKnockOff D ON A.DocKey = D.KnockOffDocKey " +
                    "LEFT OUTER JOIN ARCNKnockOffDetail E ON D.KnockOffKey = E.KnockOffKey " +
                    "WHERE A.DocDate <= @ReportDate AND " +
                    "      A.Cancelled = 'F' " + invoiceWhereSQL +
                    " GROUP BY A.DocKey, " +
                    "         A.DocNo, " +
                    "         A.DebtorCode, " +
                    "         A.DocDate, " +
                    "         A.DisplayTerm, " +
                    "         A.Description, " +
                    "         A.SalesAgent, " +
                    "         A.CurrencyCode, " +
                    "         A.CurrencyRate, " +
                    "         A.Outstanding, " +
                    "         A.DueDate, " +
                    "         A.AgingDate " +
                    "HAVING NOT (SUM(ISNULL(E.LocalCNAmt, 0)) = 0 AND A.Outstanding = 0) " +
                    "UNION ALL " +
                    "SELECT A.DocKey, " +
                    "       A.DocNo, " +
                    "       A.DebtorCode, " +
                    "       A.DocDate, " +
                    "       A.DisplayTerm, " +
                    "       A.Description, " +
                    "       A.SalesAgent, " +
                    "	    A.CurrencyCode, " +
                    "       A.CurrencyRate, " +
                    "	    DocType = 'DN', " +
                    "	    0.0 AS Outstanding, " +
                    "	    A.DueDate, " +
                    "       A.AgingDate,  " +
                    "       -SUM(ISNULL(G.LocalContraAmt, 0)) AS LocalOutstanding " +
                    "FROM ARDN A " +
                    "INNER JOIN Debtor ON A.DebtorCode = Debtor.AccNo " +
                    "LEFT OUTER JOIN ARContraKnockOff F ON A.DocKey = F.KnockOffDocKey " +
                    "LEFT OUTER JOIN ARContraKnockOffDetail G ON F.KnockOffKey = G.KnockOffKey " +
                    "WHERE A.DocDate <= @ReportDate AND " +
                    "      A.Cancelled = 'F' " + invoiceWhereSQL +
                    " GROUP BY A.DocKey, " +
                    "         A.DocNo, " +
                    "         A.DebtorCode, " +
                    "         A.DocDate, " +
                    "         A.DisplayTerm, " +
                    "         A.Description, " +
                    "         A.SalesAgent, " +
                    "         A.CurrencyCode, " +
                    "         A.CurrencyRate, " +
                    "         A.Outstanding, " +
                    "         A.DueDate, " +
                    "         A.AgingDate " +
                    "HAVING NOT (SUM(ISNULL(G.LocalContraAmt, 0)) = 0 AND A.Outstanding = 0) " +
                    ") A " +
                    "GROUP BY A.DocKey, " +
                    "         A.DocNo, " +
                    "         A.DebtorCode, " +
                    "         A.DocDate, " +
                    "         A.DisplayTerm, " +
                    "         A.Description, " +
                    "         A.SalesAgent, " +
                    "         A.CurrencyCode, " +
                    "         A.CurrencyRate, " +
                    "         A.DocType, " +
                    "         A.DueDate, " +
                    "         A.AgingDate ";
            }

            // The credit side follows the same split: a plain text for transaction currency and a
            // text with LocalOutstanding for home currency.
            if (this.myMultiCurrencyMethod != MultiCurrencyMethod.HOME_CURRENCY) //Transaction Currency, Exchange Rate Difference
            {
                // Transaction-currency credits: receipts (OR), credit notes (CN) and contra (CON)
                // as negative Outstanding, refunds (RF) as positive, each only while not fully
                // knocked off and dated on or before @ReportDate. Example: a receipt of 1000 with
                // 600 knocked off and 100 refunded leaves -(1000 - 600 - 100) = -300. The agent is
                // always the debtor's, and receipts and refunds return ToHomeRate under the
                // CurrencyRate name.
                cnSQL =
                    "SELECT A.DocKey, " +
                    "       A.DocNo, " +
                    "       A.DebtorCode, " +
                    "       A.DebtorCode AS GroupDebtorCode, " +
                    "       A.DocDate, " +
                    "       A.Description, " +
                    "       A.CurrencyCode, " +
                    "       A.ToHomeRate AS CurrencyRate, " +
                    "       DocType = 'OR', " +
                    "       -(A.PaymentAmt - A.KnockOffAmt - A.RefundAmt) AS Outstanding, " +
                    "       Debtor.SalesAgent " +
                    "FROM ARPayment A " +
                    "INNER JOIN Debtor ON A.DebtorCode = Debtor.AccNo " +
                    "WHERE A.DocDate <= @ReportDate AND " +
                    "      (A.PaymentAmt != A.KnockOffAmt + A.RefundAmt) AND " +
                    "      A.Cancelled = 'F'" + creditWhereSQL +
                    "UNION ALL " +
                    "SELECT A.DocKey, " +
                    "       A.DocNo, " +
                    "       A.DebtorCode, " +
                    "       A.DebtorCode AS GroupDebtorCode, " +
                    "       A.DocDate, " +
                    "       A.Description, " +
                    "       A.CurrencyCode, " +
                    "       A.CurrencyRate, " +
                    "       DocType = 'CN', " +
                    "       -(A.NetTotal - A.KnockOffAmt - A.RefundAmt) AS Outstanding, " +
                    "       Debtor.SalesAgent " +
                    "FROM ARCN A " +
                    "INNER JOIN Debtor ON A.DebtorCode = Debtor.AccNo " +
                    "WHERE A.DocDate <= @ReportDate AND " +
                    "      (A.NetTotal != A.KnockOffAmt + A.RefundAmt) AND " +
                    "      A.Cancelled = 'F'" + creditWhereSQL +
                    "UNION ALL " +
                    "SELECT A.DocKey, " +
                    "       A.DocNo, " +
                    "       A.DebtorCode, " +
                    "       A.DebtorCode AS GroupDebtorCode, " +
                    "       A.DocDate, " +
                    "       A.Description, " +
                    "       A.CurrencyCode, " +
                    "       A.ToHomeRate AS CurrencyRate, " +
                    "       DocType = 'RF', " +
                    "       (A.PaymentAmt - A.KnockOffAmt) AS Outstanding, " +
                    "       Debtor.SalesAgent " +
                    "FROM ARRefund A " +
                    "INNER JOIN Debtor ON A.DebtorCode = Debtor.AccNo " +
                    "WHERE A.DocDate <= @ReportDate AND " +
                    "      (A.PaymentAmt != A.KnockOffAmt) AND " +
                    "      A.Cancelled = 'F'" + creditWhereSQL +
                    "UNION ALL " +
                    "SELECT A.DocKey, " +
                    "       A.DocNo, " +
                    "       A.DebtorCode, " +
                    "       A.DebtorCode AS GroupDebtorCode, " +
                    "       A.DocDate, " +
                    "       A.Description, " +
                    "       A.CurrencyCode, " +
                    "       A.CurrencyRate, " +
                    "       DocType = 'CON', " +
                    "       -(A.NetTotal - A.ARKnockOffAmt) AS Outstanding, " +
                    "       Debtor.SalesAgent " +
                    "FROM ARAPContra A " +
                    "INNER JOIN Debtor ON A.DebtorCode = Debtor.AccNo " +
                    "WHERE A.DocDate <= @ReportDate AND " +
                    "      (A.NetTotal != A.ARKnockOffAmt) AND " +
                    "      A.Cancelled = 'F'" + creditWhereSQL;
            }
            else
            {
                // Home-currency credits: receipts and credit notes each come from two inner
                // selects, one for the knock-off remainder and one for refunds, and the outer SUM
                // per document adds them. Example: a receipt of 1000 with 600 knocked off and 100
                // refunded gives -(1000 - 600) + 100 = -300, as in the other form;
                // LocalOutstanding is built the same way from local amounts. Each HAVING keeps a
                // branch only when its local figure is non-zero, so a refund branch with no local
                // refund adds neither amount.
                cnSQL =
                    "SELECT DocKey, " +
                    "       DocNo, " +
                    "       DebtorCode, " +
                    "       DebtorCode AS GroupDebtorCode, " +
                    "       DocDate, " +
                    "       Description, " +
                    "       CurrencyCode, " +
                    "       CurrencyRate, " +
                    "       DocType, " +
                    "       SUM(Outstanding) AS Outstanding, " +
                    "       SUM(LocalOutstanding) AS LocalOutstanding, " +
                    "       SalesAgent " +
                    "FROM " +
                    "(" +
                    "SELECT A.DocKey, " +
                    "       A.DocNo, " +
                    "       A.DebtorCode, " +
                    "       A.DocDate, " +
                    "       A.Description, " +
                    "       A.CurrencyCode, " +
                    "       A.ToHomeRate AS CurrencyRate, " +
                    "       DocType = 'OR', " +
                    "       -(A.PaymentAmt - A.KnockOffAmt) AS Outstanding, " +
                    "       -(ISNULL(A.LocalPaymentAmt, 0) - SUM(ISNULL(C.LocalPaymentAmt, 0))) AS LocalOutstanding, " +
                    "       Debtor.SalesAgent " +
                    "FROM ARPayment A " +
                    "INNER JOIN Debtor ON A.DebtorCode = Debtor.AccNo " +
                    "LEFT OUTER JOIN ARPaymentKnockOff B ON A.DocKey = B.DocKey " +
                    "LEFT OUTER JOIN ARPaymentKnockOffDetail C ON B.KnockOffKey = C.KnockOffKey " +
                    "WHERE A.DocDate <= @ReportDate AND " +
                    "      A.Cancelled = 'F' " + creditWhereSQL +
                    "GROUP BY A.DocKey, A.DocNo, A.DebtorCode, A.DocDate, A.Description, A.CurrencyCode, A.ToHomeRate, A.PaymentAmt, A.KnockOffAmt, A.LocalPaymentAmt, Debtor.SalesAgent " +
                    "HAVING (ISNULL(A.LocalPaymentAmt, 0) - SUM(ISNULL(C.LocalPaymentAmt, 0))) != 0 " +
                    "UNION ALL " +
                    "SELECT A.DocKey, " +
                    "       A.DocNo, " +
                    "       A.DebtorCode, " +
                    "       A.DocDate, " +
                    "       A.Description, " +
                    "       A.CurrencyCode, " +
                    "       A.ToHomeRate AS CurrencyRate, " +
                    "       DocType = 'OR', " +
                    "       A.RefundAmt AS Outstanding, " +
                    "       SUM(ISNULL(E.LocalRefundAmt, 0)) AS LocalOutstanding, " +
                    "       Debtor.SalesAgent " +
                    "FROM ARPayment A " +
                    "INNER JOIN Debtor ON A.DebtorCode = Debtor.AccNo " +
                    "LEFT OUTER JOIN ARRefundKnockOff D ON A.DocKey = D.KnockOffDocKey " +
                    "LEFT OUTER JOIN ARRefundKnockOffDetail E ON D.KnockOffKey = E.KnockOffKey " +
                    "WHERE A.DocDate <= @ReportDate AND " +
                    "      A.Cancelled = 'F' " + creditWhereSQL +
                    "GROUP BY A.DocKey, A.DocNo, A.DebtorCode, A.DocDate, A.Description, A.CurrencyCode, A.ToHomeRate, A.RefundAmt, Debtor.SalesAgent " +
                    "HAVING SUM(ISNULL(E.LocalRefundAmt, 0)) != 0 " +
                    "UNION ALL " +
                    "SELECT A.DocKey, " +
                    "       A.DocNo, " +
                    "       A.DebtorCode, " +
                    "       A.DocDate, " +
                    "       A.Description, " +
                    "       A.CurrencyCode, " +
                    "       A.CurrencyRate, " +
                    "       DocType = 'CN', " +
                    "       -(A.NetTotal - A.KnockOffAmt) AS Outstanding, " +
                    "       -(ISNULL(A.LocalNetTotal, 0) - SUM(ISNull(C.LocalCNAmt, 0))) AS LocalOutstanding, " +
                    "       Debtor.SalesAgent " +
                    "FROM ARCN A " +
                    "INNER JOIN Debtor ON A.DebtorCode = Debtor.AccNo " +
                    "LEFT OUTER JOIN ARCNKnockOff B ON A.DocKey = B.DocKey " +
                    "LEFT OUTER JOIN ARCNKnockOffDetail C ON B.KnockOffKey = C.KnockOffKey " +
                    "WHERE A.DocDate <= @ReportDate AND " +
                    "      A.Cancelled = 'F' " + creditWhereSQL +
                    "GROUP BY A.DocKey, A.DocNo, A.DebtorCode, A.DocDate, A.Description, A.CurrencyCode, A.CurrencyRate, A.NetTotal, A.KnockOffAmt, A.LocalNetTotal, Debtor.SalesAgent " +
                    "HAVING (ISNULL(A.LocalNetTotal, 0) - SUM(ISNull(C.LocalCNAmt, 0))) != 0 " +
                    "UNION ALL " +
                    "SELECT A.DocKey, " +
                    "       A.DocNo, " +
                    "       A.DebtorCode, " +
                    "       A.DocDate, " +
                    "       A.Description, " +
                    "       A.CurrencyCode, " +
                    "       A.CurrencyRate, " +
                    "       DocType = 'CN', " +
                    "       A.RefundAmt AS Outstanding, " +
                    "       SUM(ISNULL(E.LocalRefundAmt, 0)) AS LocalOutstanding, " +
                    "       Debtor.SalesAgent " +
                    "FROM ARCN A " +
                    "INNER JOIN Debtor ON A.DebtorCode = Debtor.AccNo " +
                    "LEFT OUTER JOIN ARRefundKnockOff D ON A.DocKey = D.KnockOffDocKey " +
                    "LEFT OUTER JOIN ARRefundKnockOffDetail E ON D.KnockOffKey = E.KnockOffKey " +
                    "WHERE A.DocDate <= @ReportDate AND " +
                    "      A.Cancelled = 'F' " + creditWhereSQL +
                    "GROUP BY A.DocKey, A.DocNo, A.DebtorCode, A.DocDate, A.Description, A.CurrencyCode, A.CurrencyRate, A.RefundAmt, Debtor.SalesAgent " +
                    "HAVING SUM(ISNULL(E.LocalRefundAmt, 0)) != 0 " +
                    "UNION ALL " +
                    "SELECT A.DocKey, " +
                    "       A.DocNo, " +
                    "       A.DebtorCode, " +
                    "       A.DocDate, " +
                    "       A.Description, " +
                    "       A.CurrencyCode, " +
                    "       A.ToHomeRate AS CurrencyRate, " +
                    "       DocType = 'RF', " +
                    "       (A.PaymentAmt - A.KnockOffAmt) AS Outstanding, " +
                    "       (ISNULL(A.LocalPaymentAmt, 0) - SUM(ISNULL(C.LocalRefundAmt, 0))) AS LocalOutstanding, " +
                    "       Debtor.SalesAgent " +
                    "FROM ARRefund A " +
                    "INNER JOIN Debtor ON A.DebtorCode = Debtor.AccNo " +
                    "LEFT OUTER JOIN ARRefundKnockOff B ON A.DocKey = B.DocKey " +
                    "LEFT OUTER JOIN ARRefundKnockOffDetail C ON B.KnockOffKey = C.KnockOffKey " +
                    "WHERE A.DocDate <= @ReportDate AND " +
                    "      A.Cancelled = 'F' " + creditWhereSQL +
                    "GROUP BY A.DocKey, A.DocNo, A.DebtorCode, A.DocDate, A.Description, A.CurrencyCode, A.ToHomeRate, A.PaymentAmt, A.KnockOffAmt, A.LocalPaymentAmt, Debtor.SalesAgent " +
                    "HAVING (ISNULL(A.LocalPaymentAmt, 0) - SUM(ISNULL(C.LocalRefundAmt, 0))) != 0 " +
                    "UNION ALL " +
                    "SELECT A.DocKey, " +
                    "       A.DocNo, " +
                    "       A.DebtorCode, " +
                    "       A.DocDate, " +
                    "       A.Description, " +
                    "       A.CurrencyCode, " +
                    "       A.CurrencyRate, " +
                    "       DocType = 'CON', " +
                    "       -(A.NetTotal - A.ARKnockOffAmt) AS Outstanding, " +
                    "       -(ISNULL(A.ARLocalNetTotal, 0) - SUM(ISNULL(C.LocalContraAmt, 0))) AS LocalOutstanding, " +
                    "       Debtor.SalesAgent " +
                    "FROM ARAPContra A " +
                    "INNER JOIN Debtor ON A.DebtorCode = Debtor.AccNo " +
                    "LEFT OUTER JOIN ARContraKnockOff B ON A.DocKey = B.DocKey " +
                    "LEFT OUTER JOIN ARContraKnockOffDetail C ON B.KnockOffKey = C.KnockOffKey " +
                    "WHERE A.DocDate <= @ReportDate AND " +
                    "      A.Cancelled = 'F' " + creditWhereSQL +
                    "GROUP BY A.DocKey, A.DocNo, A.DebtorCode, A.DocDate, A.Description, A.CurrencyCode, A.CurrencyRate, A.NetTotal, A.ARKnockOffAmt, A.ARLocalNetTotal, Debtor.SalesAgent " +
                    "HAVING (ISNULL(A.ARLocalNetTotal, 0) - SUM(ISNULL(C.LocalContraAmt, 0))) != 0 " +
                    ") A " +
                    "GROUP BY DocKey, DocNo, DebtorCode, DocDate, Description, CurrencyCode, CurrencyRate, DocType, SalesAgent ";
            }

            // Both aging commands share the report timeout and each binds its own @ReportDate,
            // because each query text refers to it.
            cmdInvoice.CommandText = invoiceSQL;
            cmdInvoice.CommandTimeout = myCommandTimeOut;

            cmdCredit.CommandText = cnSQL;
            cmdCredit.CommandTimeout = myCommandTimeOut;

            cmdInvoice.Parameters.AddWithValue("@ReportDate", myReportDate);
            cmdCredit.Parameters.AddWithValue("@ReportDate", myReportDate);

            #endregion

            #region For Payment Future Table

            SqlCommand cmdPaymentFuture = new SqlCommand();
            SqlCommand cmdCNFuture = new SqlCommand();
            SqlCommand cmdPaymentCheque = new SqlCommand();

            cmdPaymentFuture.Connection = conn;
            cmdCNFuture.Connection = conn;
            cmdPaymentCheque.Connection = conn;

            // Each of these three commands filters a different agent column: the document's own
            // agent on the invoice side, the knocked-off document's agent (alias C) on the receipt
            // side, and the debtor's agent for returned cheques.
            string paymentFutureWhereSQL = GetWhereSql(cmdPaymentFuture, "A.SalesAgent", "A");
            string cnFutureWhereSQL = GetWhereSql(cmdCNFuture, "C.SalesAgent", "C");
            string paymentChequeWhereSQL = GetWhereSql(cmdPaymentCheque, "Debtor.SalesAgent", "Debtor");

            // Each clause follows fixed conditions, so AND is added in front only when it is
            // non-empty.
            if (paymentFutureWhereSQL.Length != 0)
            {
                paymentFutureWhereSQL = "AND " + paymentFutureWhereSQL;
            }

            if (cnFutureWhereSQL.Length != 0)
            {
                cnFutureWhereSQL = "AND " + cnFutureWhereSQL;
            }

            if (paymentChequeWhereSQL.Length != 0)
            {
                paymentChequeWhereSQL = "AND " + paymentChequeWhereSQL;
            }

            string paymentFutureSQL = string.Empty;
            string paymentCNFutureSQL = string.Empty;
            if (this.myMultiCurrencyMethod != MultiCurrencyMethod.HOME_CURRENCY)  //Transaction Currency, Exchange Rate Difference
            {
                // Transaction form: knock-offs of receipts against invoices and debit notes whose
                // GainLossDate is after @ReportDate, for documents dated on or before it. The
                // knocked-off amount B.Amount comes back as Outstanding, one row per knock-off
                // row, with the document's due date and IsOverDue. These rows go to
                // PAYMENTFUTURETABLENAME.
                paymentFutureSQL =
                    "SELECT A.DocKey, " +
                    "       A.DocNo, " +
                    "       A.DebtorCode, " +
                    "       A.DebtorCode AS GroupDebtorCode, " +
                    "       A.DocDate, " +
                    "       A.DisplayTerm, " +
                    "       A.SalesAgent, " +
                    "       DocType = 'IN', " +
                    "       A.CurrencyCode, " +
                    "       A.CurrencyRate, " +
                    "       B.Amount AS Outstanding, " +
                    "       A.DueDate, " +
                    "       A.AgingDate, " +
                    "       IsOverDue = CASE WHEN A.DueDate < @ReportDate THEN 'T' ELSE 'F' END " +
                    "FROM ARInvoice A " +
                    "INNER JOIN ARPaymentKnockOff B ON A.DocKey = B.KnockOffDocKey " +
                    "INNER JOIN ARPayment C ON B.DocKey = C.DocKey " +
                    "INNER JOIN Debtor ON A.DebtorCode = Debtor.AccNo " +
                    "WHERE B.GainLossDate > @ReportDate AND " +
                    "      A.DocDate <= @ReportDate " + paymentFutureWhereSQL +
                    "UNION ALL " +
                    "SELECT A.DocKey, " +
                    "       A.DocNo, " +
                    "       A.DebtorCode, " +
                    "       A.DebtorCode AS GroupDebtorCode, " +
                    "       A.DocDate, " +
                    "       A.DisplayTerm, " +
                    "       A.SalesAgent, " +
                    "       DocType = 'DN', " +
                    "       A.CurrencyCode, " +
                    "       A.CurrencyRate, " +
                    "       B.Amount AS Outstanding, " +
                    "       A.DueDate, " +
                    "       A.AgingDate, " +
                    "       IsOverDue = CASE WHEN A.DueDate < @ReportDate THEN 'T' ELSE 'F' END " +
                    "FROM ARDN A " +
                    "INNER JOIN ARPaymentKnockOff B ON A.DocKey = B.KnockOffDocKey " +
                    "INNER JOIN ARPayment C ON B.DocKey = C.DocKey " +
                    "INNER JOIN Debtor ON A.DebtorCode = Debtor.AccNo " +
                    "WHERE B.GainLossDate > @ReportDate AND " +
                    "      A.DocDate <= @ReportDate " + paymentFutureWhereSQL;
            }
            else
            {
                // Home form: the same selection plus LocalOutstanding, the sum of the knock-off's
                // local detail payment amounts. B.KnockOffKey is in the GROUP BY, so each
                // knock-off stays its own row. The inner join on ARPaymentKnockOffDetail leaves
                // out a knock-off that has no detail rows, which the transaction form would still
                // list.
                paymentFutureSQL =
                    "SELECT A.DocKey, " +
                    "       A.DocNo, " +
                    "       A.DebtorCode, " +
                    "       A.DebtorCode AS GroupDebtorCode, " +
                    "       A.DocDate, " +
                    "       A.DisplayTerm, " +
                    "       A.SalesAgent, " +
                    "       DocType = 'IN', " +
                    "       A.CurrencyCode, " +
                    "       A.CurrencyRate, " +
                    "       B.Amount AS Outstanding, " +
                    "       SUM(ISNULL(D.LocalPaymentAmt, 0)) AS LocalOutstanding, " +
                    "       A.DueDate, " +
                    "       A.AgingDate, " +
                    "       IsOverDue = CASE WHEN A.DueDate < @ReportDate THEN 'T' ELSE 'F' END " +
                    "FROM ARInvoice A  " +
                    "INNER JOIN ARPaymentKnockOff B ON A.DocKey = B.KnockOffDocKey " +
                    "INNER JOIN ARPayment C ON B.DocKey = C.DocKey " +
                    "INNER JOIN Debtor ON A.DebtorCode = Debtor.AccNo " +
                    "INNER JOIN ARPaymentKnockOffDetail D ON B.KnockOffKey = D.KnockOffKey " +
                    "WHERE B.GainLossDate > @ReportDate AND " +
                    "      A.DocDate <= @ReportDate " + paymentFutureWhereSQL +
                    "GROUP BY A.DocKey, A.DocNo, A.DebtorCode, A.DocDate, A.DisplayTerm, A.SalesAgent, A.CurrencyCode, A.CurrencyRate, B.KnockOffKey, B.Amount, A.DueDate, A.AgingDate " +
                    "UNION ALL " +
                    "SELECT A.DocKey, " +
                    "       A.DocNo, " +
                    "       A.DebtorCode, " +
                    "       A.DebtorCode AS GroupDebtorCode, " +
                    "       A.DocDate, " +
                    "       A.DisplayTerm, " +
                    "       A.SalesAgent, " +
                    "       DocType = 'DN', " +
                    "       A.CurrencyCode, " +
                    "       A.CurrencyRate, " +
                    "       B.Amount AS Outstanding, " +
                    "       SUM(ISNULL(D.LocalPaymentAmt, 0)) AS LocalOutstanding, " +
                    "       A.DueDate, " +
                    "       A.AgingDate, " +
                    "       IsOverDue = CASE WHEN A.DueDate < @ReportDate THEN 'T' ELSE 'F' END " +
                    "FROM ARDN A " +
                    "INNER JOIN ARPaymentKnockOff B ON A.DocKey = B.KnockOffDocKey " +
                    "INNER JOIN ARPayment C ON B.DocKey = C.DocKey " +
                    "INNER JOIN Debtor ON A.DebtorCode = Debtor.AccNo " +
                    "INNER JOIN ARPaymentKnockOffDetail D ON B.KnockOffKey = D.KnockOffKey " +
                    "WHERE B.GainLossDate > @ReportDate AND " +
                    "      A.DocDate <= @ReportDate " + paymentFutureWhereSQL +
                    "GROUP BY A.DocKey, A.DocNo, A.DebtorCode, A.DocDate, A.DisplayTerm, A.SalesAgent, A.CurrencyCode, A.CurrencyRate, B.KnockOffKey, B.Amount, A.DueDate, A.AgingDate ";
            }

            if (this.myMultiCurrencyMethod != MultiCurrencyMethod.HOME_CURRENCY) //Transaction Currency, Exchange Rate Difference
            {
                // Receipt side of the same late knock-offs, for uncancelled receipts dated on or
                // before @ReportDate: amounts are negated and summed per receipt and per agent of
                // the knocked-off document, so a receipt applied late to invoices of two agents
                // yields two rows. Despite the command's name, these rows fill PAYMENTTABLENAME.
                paymentCNFutureSQL =
                    "SELECT A.DocKey, " +
                    "       A.DocNo, " +
                    "       A.DebtorCode, " +
                    "       A.DebtorCode AS GroupDebtorCode, " +
                    "       A.DocDate, " +
                    "       -SUM(B.Amount) As OutStanding, " +
                    "       DocType = 'OR', " +
                    "       A.CurrencyCode, " +
                    "       A.ToHomeRate AS CurrencyRate, " +
                    "       C.SalesAgent " +
                    "FROM ARPayment A " +
                    "INNER JOIN ARPaymentKnockOff B ON A.DocKey = B.DocKey " +
                    "INNER JOIN ARInvoice C ON B.KnockOffDocKey = C.DocKey " +
                    "INNER JOIN Debtor ON A.DebtorCode = Debtor.AccNo " +
                    "WHERE A.DocDate <= @ReportDate AND " +
                    "      B.GainLossDate > @ReportDate AND " +
                    "      A.Cancelled = 'F' " + cnFutureWhereSQL +
                    "GROUP BY A.DocKey, A.DocNo, A.CurrencyCode, A.ToHomeRate, A.DocDate, A.DebtorCode, C.SalesAgent " +
                    "UNION ALL " +
                    "SELECT A.DocKey, " +
                    "       A.DocNo, " +
                    "       A.DebtorCode, " +
                    "       A.DebtorCode AS GroupDebtorCode, " +
                    "       A.DocDate, " +
                    "       -SUM(B.Amount) As OutStanding, " +
                    "       DocType = 'OR', " +
                    "       A.CurrencyCode, " +
                    "       A.ToHomeRate AS CurrencyRate, " +
                    "       C.SalesAgent " +
                    "FROM ARPayment A " +
                    "INNER JOIN ARPaymentKnockOff B ON A.DocKey = B.DocKey " +
                    "INNER JOIN ARDN C ON B.KnockOffDocKey = C.DocKey " +
                    "INNER JOIN Debtor ON A.DebtorCode = Debtor.AccNo " +
                    "WHERE A.DocDate <= @ReportDate AND " +
                    "      B.GainLossDate > @ReportDate AND " +
                    "      A.Cancelled = 'F' " + cnFutureWhereSQL +
                    "GROUP BY A.DocKey, A.DocNo, A.DebtorCode, A.DocDate, A.CurrencyCode, A.ToHomeRate, C.SalesAgent";
            }
            else
            {
                // Home form: one row per knock-off instead, with -B.Amount and the negated sum of
                // its local detail payments, still tagged with the knocked-off document's agent.
                paymentCNFutureSQL =
                    "SELECT A.DocKey, " +
                    "       A.DocNo, " +
                    "       A.DebtorCode, " +
                    "       A.DebtorCode AS GroupDebtorCode, " +
                    "       A.DocDate, " +
                    "       -B.Amount AS OutStanding, " +
                    "       -SUM(ISNULL(D.LocalPaymentAmt, 0)) AS LocalOutstanding, " +
                    "       DocType = 'OR', " +
                    "       A.CurrencyCode, " +
                    "       A.ToHomeRate AS CurrencyRate, " +
                    "       C.SalesAgent " +
                    "FROM ARPayment A " +
                    "INNER JOIN ARPaymentKnockOff B ON A.DocKey = B.DocKey " +
                    "INNER JOIN ARInvoice C ON B.KnockOffDocKey = C.DocKey " +
                    "INNER JOIN Debtor ON A.DebtorCode = Debtor.AccNo " +
                    "INNER JOIN ARPaymentKnockOffDetail D ON B.KnockOffKey = D.KnockOffKey " +
                    "WHERE A.DocDate <= @ReportDate AND " +
                    "      B.GainLossDate > @ReportDate AND " +
                    "      A.Cancelled = 'F' " + cnFutureWhereSQL +
                    "GROUP BY A.DocKey, A.DocNo, A.CurrencyCode, A.ToHomeRate, A.DocDate, A.DebtorCode, B.KnockOffKey, B.Amount, C.SalesAgent " +
                    "UNION ALL " +
                    "SELECT A.DocKey, " +
                    "       A.DocNo, " +
                    "       A.DebtorCode, " +
                    "       A.DebtorCode AS GroupDebtorCode, " +
                    "       A.DocDate, " +
                    "       -B.Amount AS OutStanding, " +
                    "       -SUM(ISNULL(D.LocalPaymentAmt, 0)) AS LocalOutstanding, " +
                    "       DocType = 'OR', " +
                    "       A.CurrencyCode, " +
                    "       A.ToHomeRate AS CurrencyRate, " +
                    "       C.SalesAgent " +
                    "FROM ARPayment A " +
                    "INNER JOIN ARPaymentKnockOff B ON A.DocKey = B.DocKey " +
                    "INNER JOIN ARDN C ON B.KnockOffDocKey = C.DocKey " +
                    "INNER JOIN Debtor ON A.DebtorCode = Debtor.AccNo " +
                    "INNER JOIN ARPaymentKnockOffDetail D ON B.KnockOffKey = D.KnockOffKey " +
                    "WHERE A.DocDate <= @ReportDate AND " +
                    "      B.GainLossDate > @ReportDate AND " +
                    "      A.Cancelled = 'F' " + cnFutureWhereSQL +
                    "GROUP BY A.DocKey, A.DocNo, A.DebtorCode, A.DocDate, A.CurrencyCode, A.ToHomeRate, B.KnockOffKey, B.Amount, C.SalesAgent ";
            }

            // Returned-cheque lines (IsRCHQ = T) of uncancelled receipts, with DebtorPaymentAmt as
            // positive Outstanding under DocType RCHQ and the debtor's agent. The first half takes
            // cheques returned from @FromDate up to @ToDate, the second those returned after
            // @ToDate, so together they cover every RCHQDate on or after @FromDate.
            // ReturnChequeAmount adds a positive LocalOutstanding unless the native-currency
            // method is in use. Fills PAYMENTRETURNTABLENAME.
            string paymentChequeFutureSQL =
                "SELECT A.DocKey, " +
                "       A.DocNo, " +
                "       A.DebtorCode, " +
                "       A.DebtorCode AS GroupDebtorCode, " +
                "       A.DocDate, " +
                "       B.RCHQDate, " +
                "       B.DebtorPaymentAmt AS Outstanding, " +
                "       DocType = 'RCHQ', " +
                "       A.CurrencyCode, " +
                "       A.ToHomeRate AS CurrencyRate, " +
                "       Debtor.SalesAgent " + ReturnChequeAmount("B", "A", "+") +
                "FROM ARPayment A " +
                "INNER JOIN ARPaymentDTL B ON A.DocKey = B.DocKey " +
                "INNER JOIN Debtor ON A.DebtorCode = Debtor.AccNo " +
                "WHERE B.RCHQDate >= @FromDate AND " +
                "      B.RCHQDate <= @ToDate AND " +
                "      IsRCHQ = 'T' AND " +
                "      A.Cancelled = 'F' " + paymentChequeWhereSQL +
                "UNION ALL " +
                "SELECT A.DocKey, " +
                "       A.DocNo, " +
                "       A.DebtorCode, " +
                "       A.DebtorCode AS GroupDebtorCode, " +
                "       A.DocDate, " +
                "       B.RCHQDate, " +
                "       B.DebtorPaymentAmt AS Outstanding, " +
                "       DocType = 'RCHQ', " +
                "       A.CurrencyCode, " +
                "       A.ToHomeRate AS CurrencyRate, " +
                "       Debtor.SalesAgent " + ReturnChequeAmount("B", "A", "+") +
                "FROM ARPayment A " +
                "INNER JOIN ARPaymentDTL B ON A.DocKey = B.DocKey " +
                "INNER JOIN Debtor ON A.DebtorCode = Debtor.AccNo " +
                "WHERE B.RCHQDate > @ToDate AND " +
                "      IsRCHQ = 'T' AND " +
                "      A.Cancelled = 'F'" + paymentChequeWhereSQL;

            // Each late-knock-off command binds @ReportDate for its own text.
            cmdPaymentFuture.CommandText = paymentFutureSQL;
            cmdPaymentFuture.CommandTimeout = myCommandTimeOut;
            cmdPaymentFuture.Parameters.AddWithValue("@ReportDate", myReportDate);

            cmdCNFuture.CommandText = paymentCNFutureSQL;
            cmdCNFuture.CommandTimeout = myCommandTimeOut;
            cmdCNFuture.Parameters.AddWithValue("@ReportDate", myReportDate);

            // The cheque command binds @FromDate and @ToDate instead of @ReportDate; @ToDate
            // carries the report date itself.
            cmdPaymentCheque.CommandText = paymentChequeFutureSQL;
            cmdPaymentCheque.CommandTimeout = myCommandTimeOut;

            // @FromDate is day 1 of the report date's month and year at midnight, so a report date
            // in the middle of a month starts the cheque window at the first of that month.
            cmdPaymentCheque.Parameters.AddWithValue("@FromDate", new DateTime(myReportDate.Year, myReportDate.Month, 1));
            cmdPaymentCheque.Parameters.AddWithValue("@ToDate", myReportDate);

            #endregion

            #region For Payment, CN and Refund table

            SqlCommand cmdPayment = new SqlCommand();
            SqlCommand cmdCN = new SqlCommand();

            cmdPayment.Connection = conn;
            cmdCN.Connection = conn;

            // The document side filters on the invoice or debit note's own agent; the credit note
            // side filters on the agent of the knocked-off document (alias C).
            string paymentWhereSQL = GetWhereSql(cmdPayment, "A.SalesAgent", "A");
            string cnWhereSQL = GetWhereSql(cmdCN, "C.SalesAgent", "C");

            if (paymentWhereSQL.Length != 0)
            {
                paymentWhereSQL = "AND " + paymentWhereSQL;
            }

            if (cnWhereSQL.Length != 0)
            {
                cnWhereSQL = "AND " + cnWhereSQL;
            }

            string paymentSQL = string.Empty;
            string paymentCNSQL = string.Empty;

            if (this.myMultiCurrencyMethod != MultiCurrencyMethod.HOME_CURRENCY) //Transaction Currency, Exchange Rate Difference
            {
                // Transaction form: credit note knock-offs against invoices and debit notes that
                // take effect after @ReportDate, for documents dated on or before it, with
                // B.Amount as Outstanding. Going by the fill block, these rows end up in
                // CNFUTURETABLENAME, not in a payment table, whatever the variable names suggest.
                paymentSQL =
                    "SELECT A.DocKey, " +
                    "       A.DocNo, " +
                    "       A.DebtorCode, " +
                    "       A.DebtorCode AS GroupDebtorCode, " +
                    "       A.DocDate, " +
                    "       A.DisplayTerm, " +
                    "       A.SalesAgent, " +
                    "       DocType = 'IN', " +
                    "       A.CurrencyCode, " +
                    "       A.CurrencyRate, " +
                    "       B.Amount AS Outstanding, " +
                    "       A.DueDate, " +
                    "       A.AgingDate, " +
                    "       IsOverDue = CASE WHEN A.DueDate < @ReportDate THEN 'T' ELSE 'F' END " +
                    "FROM ARInvoice A " +
                    "INNER JOIN ARCNKnockOff B ON A.DocKey = B.KnockOffDocKey " +
                    "INNER JOIN ARCN C ON B.DocKey = C.DocKey " +
                    "INNER JOIN Debtor ON A.DebtorCode = Debtor.AccNo " +
                    "WHERE B.GainLossDate > @ReportDate AND " +
                    "      A.DocDate <= @ReportDate " + paymentWhereSQL +
                    "UNION ALL " +
                    "SELECT A.DocKey, " +
                    "       A.DocNo, " +
                    "       A.DebtorCode, " +
                    "       A.DebtorCode AS GroupDebtorCode, " +
                    "       A.DocDate, " +
                    "       A.DisplayTerm, " +
                    "       A.SalesAgent, " +
                    "       DocType = 'DN', " +
                    "       A.CurrencyCode, " +
                    "       A.CurrencyRate, " +
                    "       B.Amount AS Outstanding, " +
                    "       A.DueDate, " +
                    "       A.AgingDate, " +
                    "       IsOverDue = CASE WHEN A.DueDate < @ReportDate THEN 'T' ELSE 'F' END " +
                    "FROM ARDN A " +
                    "INNER JOIN ARCNKnockOff B ON A.DocKey = B.KnockOffDocKey " +
                    "INNER JOIN ARCN C ON B.DocKey = C.DocKey " +
                    "INNER JOIN Debtor ON A.DebtorCode = Debtor.AccNo " +
                    "WHERE B.GainLossDate > @ReportDate AND " +
                    "      A.DocDate <= @ReportDate " + paymentWhereSQL;
            }
            else
            {
                // Home form: adds LocalOutstanding as the sum of local credit note amounts in each
                // knock-off's detail rows, one row per knock-off; knock-offs without detail rows
                // drop out through the inner join.
                paymentSQL =
                    "SELECT A.DocKey, " +
                    "       A.DocNo, " +
                    "       A.DebtorCode, " +
                    "       A.DebtorCode AS GroupDebtorCode, " +
                    "       A.DocDate, " +
                    "       A.DisplayTerm, " +
                    "       A.SalesAgent, " +
                    "       DocType = 'IN', " +
                    "       A.CurrencyCode, " +
                    "       A.CurrencyRate, " +
                    "       B.Amount AS Outstanding, " +
                    "       SUM(ISNULL(D.LocalCNAmt, 0)) AS LocalOutstanding, " +
                    "       A.DueDate, " +
                    "       A.AgingDate, " +
                    "       IsOverDue = CASE WHEN A.DueDate < @ReportDate THEN 'T' ELSE 'F' END " +
                    "FROM ARInvoice A  " +
                    "INNER JOIN ARCNKnockOff B ON A.DocKey = B.KnockOffDocKey " +
                    "INNER JOIN ARCN C ON B.DocKey = C.DocKey " +
                    "INNER JOIN Debtor ON A.DebtorCode = Debtor.AccNo " +
                    "INNER JOIN ARCNKnockOffDetail D ON B.KnockOffKey = D.KnockOffKey " +
                    "WHERE B.GainLossDate > @ReportDate AND " +
                    "      A.DocDate <= @ReportDate " + paymentWhereSQL +
                    "GROUP BY A.DocKey, A.DocNo, A.DebtorCode, A.DocDate, A.DisplayTerm, A.SalesAgent, A.CurrencyCode, A.CurrencyRate, B.KnockOffKey, B.Amount, A.DueDate, A.AgingDate " +
                    "UNION ALL " +
                    "SELECT A.DocKey, " +
                    "       A.DocNo, " +
                    "       A.DebtorCode, " +
                    "       A.DebtorCode AS GroupDebtorCode, " +
                    "       A.DocDate, " +
                    "       A.DisplayTerm, " +
                    "       A.SalesAgent, " +
                    "       DocType = 'DN', " +
                    "       A.CurrencyCode, " +
                    "       A.CurrencyRate, " +
                    "       B.Amount AS Outstanding, " +
                    "       SUM(ISNULL(D.LocalCNAmt, 0)) AS LocalOutstanding, " +
                    "       A.DueDate, " +
                    "       A.AgingDate, " +
                    "       IsOverDue = CASE WHEN A.DueDate < @ReportDate THEN 'T' ELSE 'F' END " +
                    "FROM ARDN A " +
                    "INNER JOIN ARCNKnockOff B ON A.DocKey = B.KnockOffDocKey " +
                    "INNER JOIN ARCN C ON B.DocKey = C.DocKey " +
                    "INNER JOIN Debtor ON A.DebtorCode = Debtor.AccNo " +
                    "INNER JOIN ARCNKnockOffDetail D ON B.KnockOffKey = D.KnockOffKey " +
                    "WHERE B.GainLossDate > @ReportDate AND " +
                    "      A.DocDate <= @ReportDate " + paymentWhereSQL +
                    "GROUP BY A.DocKey, A.DocNo, A.DebtorCode, A.DocDate, A.DisplayTerm, A.SalesAgent, A.CurrencyCode, A.CurrencyRate, B.KnockOffKey, B.Amount, A.DueDate, A.AgingDate ";
            }

            if (this.myMultiCurrencyMethod != MultiCurrencyMethod.HOME_CURRENCY) //Transaction Currency, Exchange Rate Difference
            {
                // Credit note side: uncancelled credit notes dated on or before @ReportDate with
                // knock-offs after it, negated and summed per credit note and per agent of the
                // knocked-off document. Fills the table named by the literal CN.
                paymentCNSQL =
                    "SELECT A.DocKey, " +
                    "       A.DocNo, " +
                    "       A.DebtorCode, " +
                    "       A.DebtorCode AS GroupDebtorCode, " +
                    "       A.DocDate, " +
                    "       -SUM(B.Amount) As OutStanding, " +
                    "       DocType = 'CN', " +
                    "       A.CurrencyCode, " +
                    "       A.CurrencyRate, " +
                    "       C.SalesAgent " +
                    "FROM ARCN A " +
                    "INNER JOIN ARCNKnockOff B ON A.DocKey = B.DocKey " +
                    "INNER JOIN ARInvoice C ON B.KnockOffDocKey = C.DocKey " +
                    "INNER JOIN Debtor ON A.DebtorCode = Debtor.AccNo " +
                    "WHERE A.DocDate <= @ReportDate AND " +
                    "      B.GainLossDate > @ReportDate AND " +
                    "      A.Cancelled = 'F' " + cnWhereSQL +
                    "GROUP BY A.DocKey, A.DocNo, A.CurrencyCode, A.CurrencyRate, A.DebtorCode, A.DocDate, C.SalesAgent " +
                    "UNION ALL " +
                    "SELECT A.DocKey, " +
                    "       A.DocNo, " +
                    "       A.DebtorCode, " +
                    "       A.DebtorCode AS GroupDebtorCode, " +
                    "       A.DocDate, " +
                    "       -SUM(B.Amount) As OutStanding, " +
                    "       DocType = 'CN', " +
                    "       A.CurrencyCode, " +
                    "       A.CurrencyRate, " +
                    "       C.SalesAgent " +
                    "FROM ARCN A " +
                    "INNER JOIN ARCNKnockOff B ON A.DocKey = B.DocKey " +
                    "INNER JOIN ARDN C ON B.KnockOffDocKey = C.DocKey " +
                    "INNER JOIN Debtor ON A.DebtorCode = Debtor.AccNo " +
                    "WHERE A.DocDate <= @ReportDate AND " +
                    "      B.GainLossDate > @ReportDate AND " +
                    "      A.Cancelled = 'F' " + cnWhereSQL +
                    "GROUP BY A.DocKey, A.DocNo, A.CurrencyCode, A.CurrencyRate, A.DebtorCode, A.DocDate, C.SalesAgent ";
            }
            else
            {
                // Home form: one row per knock-off with -B.Amount and the negated sum of its local
                // detail credit note amounts.
                paymentCNSQL =
                    "SELECT A.DocKey, " +
                    "       A.DocNo, " +
                    "       A.DebtorCode, " +
                    "       A.DebtorCode AS GroupDebtorCode, " +
                    "       A.DocDate, " +
                    "       -B.Amount AS OutStanding, " +
                    "       -SUM(ISNULL(D.LocalCNAmt, 0)) AS LocalOutstanding, " +
                    "       DocType = 'CN', " +
                    "       A.CurrencyCode, " +
                    "       A.CurrencyRate, " +
                    "       C.SalesAgent " +
                    "FROM ARCN A " +
                    "INNER JOIN ARCNKnockOff B ON A.DocKey = B.DocKey " +
                    "INNER JOIN ARInvoice C ON B.KnockOffDocKey = C.DocKey " +
                    "INNER JOIN Debtor ON A.DebtorCode = Debtor.AccNo " +
                    "INNER JOIN ARCNKnockOffDetail D ON B.KnockOffKey = D.KnockOffKey " +
                    "WHERE A.DocDate <= @ReportDate AND " +
                    "      B.GainLossDate > @ReportDate AND " +
                    "      A.Cancelled = 'F' " + cnWhereSQL +
                    "GROUP BY A.DocKey, A.DocNo, A.CurrencyCode, A.CurrencyRate, A.DebtorCode, A.DocDate, B.KnockOffKey, B.Amount, C.SalesAgent " +
                    "UNION ALL " +
                    "SELECT A.DocKey, " +
                    "       A.DocNo, " +
                    "       A.DebtorCode, " +
                    "       A.DebtorCode AS GroupDebtorCode, " +
                    "       A.DocDate, " +
                    "       -B.Amount AS OutStanding, " +
                    "       -SUM(ISNULL(D.LocalCNAmt, 0)) AS LocalOustanding, " +
                    "       DocType = 'CN', " +
                    "       A.CurrencyCode, " +
                    "       A.CurrencyRate, " +
                    "       C.SalesAgent " +
                    "FROM ARCN A " +
                    "INNER JOIN ARCNKnockOff B ON A.DocKey = B.DocKey " +
                    "INNER JOIN ARDN C ON B.KnockOffDocKey = C.DocKey " +
                    "INNER JOIN Debtor ON A.DebtorCode = Debtor.AccNo " +
                    "INNER JOIN ARCNKnockOffDetail D ON B.KnockOffKey = D.KnockOffKey " +
                    "WHERE A.DocDate <= @ReportDate AND " +
                    "      B.GainLossDate > @ReportDate AND " +
                    "      A.Cancelled = 'F' " + cnWhereSQL +
                    "GROUP BY A.DocKey, A.DocNo, A.CurrencyCode, A.CurrencyRate, A.DebtorCode, A.DocDate, B.KnockOffKey, B.Amount, C.SalesAgent ";
            }

            // Both credit note commands bind @ReportDate for their own texts.
            cmdPayment.CommandText = paymentSQL;
            cmdPayment.CommandTimeout = myCommandTimeOut;
            cmdPayment.Parameters.AddWithValue("@ReportDate", myReportDate);

            cmdCN.CommandText = paymentCNSQL;
            cmdCN.CommandTimeout = myCommandTimeOut;
            cmdCN.Parameters.AddWithValue("@ReportDate", myReportDate);

            SqlCommand cmdRefund = new SqlCommand();
            SqlCommand cmdRefundCN = new SqlCommand();

            SqlCommand cmdRefundCheque = new SqlCommand();

            cmdRefund.Connection = conn;
            cmdRefundCN.Connection = conn;

            cmdRefundCheque.Connection = conn;

            // All three refund commands filter on the debtor's agent rather than on any document's
            // agent.
            string refundWhereSQL = GetWhereSql(cmdRefund, "Debtor.SalesAgent", "Debtor");
            string refundCNWhereSQL = GetWhereSql(cmdRefundCN, "Debtor.SalesAgent", "Debtor");
            string refundChequeWhereSQL = GetWhereSql(cmdRefundCheque, "Debtor.SalesAgent", "Debtor");

            if (refundWhereSQL.Length != 0)
            {
                refundWhereSQL = "AND " + refundWhereSQL;
            }

            if (refundCNWhereSQL.Length != 0)
            {
                refundCNWhereSQL = "AND " + refundCNWhereSQL;
            }

            if (refundChequeWhereSQL.Length != 0)
            {
                refundChequeWhereSQL = "AND " + refundChequeWhereSQL;
            }

            string refundSQL = string.Empty;
            string refundCNSQL = string.Empty;

            if (this.myMultiCurrencyMethod != MultiCurrencyMethod.HOME_CURRENCY) //Transaction Currency, Exchange Rate Difference
            {
                // Transaction form: receipts and credit notes dated on or before @ReportDate that
                // a refund knocks off after @ReportDate, with -B.Amount as Outstanding under
                // DocType OR or CN. Fills REFUNDFUTURETABLENAME.
                refundSQL =
                    "SELECT A.DocKey, " +
                    "       A.DocNo, " +
                    "       A.DebtorCode, " +
                    "       A.DebtorCode AS GroupDebtorCode, " +
                    "       A.DocDate, " +
                    "       DocType = 'OR', " +
                    "       A.CurrencyCode, " +
                    "       A.ToHomeRate AS CurrencyRate, " +
                    "       -B.Amount AS Outstanding, " +
                    "       Debtor.SalesAgent " +
                    "FROM ARPayment A " +
                    "INNER JOIN ARRefundKnockOff B ON A.DocKey = B.KnockOffDocKey " +
                    "INNER JOIN ARRefund C ON B.DocKey = C.DocKey " +
                    "INNER JOIN Debtor ON A.DebtorCode = Debtor.AccNo " +
                    "WHERE B.GainLossDate > @ReportDate AND " +
                    "      A.DocDate <= @ReportDate " + refundWhereSQL +
                    "UNION ALL " +
                    "SELECT A.DocKey, " +
                    "       A.DocNo, " +
                    "       A.DebtorCode, " +
                    "       A.DebtorCode AS GroupDebtorCode, " +
                    "       A.DocDate, " +
                    "       DocType = 'CN', " +
                    "       A.CurrencyCode, " +
                    "       A.CurrencyRate, " +
                    "       -B.Amount AS Outstanding, " +
                    "       Debtor.SalesAgent " +
                    "FROM ARCN A " +
                    "INNER JOIN ARRefundKnockOff B ON A.DocKey = B.KnockOffDocKey " +
                    "INNER JOIN ARRefund C ON B.DocKey = C.DocKey " +
                    "INNER JOIN Debtor ON A.DebtorCode = Debtor.AccNo " +
                    "WHERE B.GainLossDate > @ReportDate AND " +
                    "      A.DocDate <= @ReportDate " + refundWhereSQL;
            }
            else
            {
                // Home form: adds the negated sum of local refund amounts from each knock-off's
                // detail rows, one row per knock-off; knock-offs without detail rows drop out
                // through the inner join.
                refundSQL =
                    "SELECT A.DocKey, " +
                    "       A.DocNo, " +
                    "       A.DebtorCode, " +
                    "       A.DebtorCode AS GroupDebtorCode, " +
                    "       A.DocDate, " +
                    "       DocType = 'OR', " +
                    "       A.CurrencyCode, " +
                    "       A.ToHomeRate AS CurrencyRate, " +
                    "       -B.Amount AS Outstanding, " +
                    "       -SUM(ISNULL(D.LocalRefundAmt, 0)) AS LocalOutstanding, " +
                    "       Debtor.SalesAgent " +
                    "FROM ARPayment A " +
                    "INNER JOIN ARRefundKnockOff B ON A.DocKey = B.KnockOffDocKey " +
                    "INNER JOIN ARRefund C ON B.DocKey = C.DocKey " +
                    "INNER JOIN Debtor ON A.DebtorCode = Debtor.AccNo " +
                    "INNER JOIN ARRefundKnockOffDetail D ON B.KnockOffKey = D.KnockOffKey " +
                    "WHERE B.GainLossDate > @ReportDate AND " +
                    "      A.DocDate <= @ReportDate " + refundWhereSQL +
                    "GROUP BY A.DocKey, A.DocNo, A.DebtorCode, A.DocDate, A.CurrencyCode, A.ToHomeRate, B.KnockOffKey, B.Amount, Debtor.SalesAgent " +
                    "UNION ALL " +
                    "SELECT A.DocKey, " +
                    "       A.DocNo, " +
                    "       A.DebtorCode, " +
                    "       A.DebtorCode AS GroupDebtorCode, " +
                    "       A.DocDate, " +
                    "       DocType = 'CN', " +
                    "       A.CurrencyCode, " +
                    "       A.CurrencyRate, " +
                    "       -B.Amount AS Outstanding, " +
                    "       -SUM(ISNULL(D.LocalRefundAmt, 0)) AS LocalOutstanding, " +
                    "       Debtor.SalesAgent " +
                    "FROM ARCN A " +
                    "INNER JOIN ARRefundKnockOff B ON A.DocKey = B.KnockOffDocKey " +
                    "INNER JOIN ARRefund C ON B.DocKey = C.DocKey " +
                    "INNER JOIN Debtor ON A.DebtorCode = Debtor.AccNo " +
                    "INNER JOIN ARRefundKnockOffDetail D ON B.KnockOffKey = D.KnockOffKey " +
                    "WHERE B.GainLossDate > @ReportDate AND " +
                    "      A.DocDate <= @ReportDate " + refundWhereSQL +
                    "GROUP BY A.DocKey, A.DocNo, A.DebtorCode, A.DocDate, A.CurrencyCode, A.CurrencyRate, B.KnockOffKey, B.Amount, Debtor.SalesAgent ";
            }

            if (this.myMultiCurrencyMethod != MultiCurrencyMethod.HOME_CURRENCY) //Transaction Currency, Exchange Rate Difference
            {
                // Refund side: uncancelled refunds dated on or before @ReportDate whose knock-offs
                // against receipts or credit notes fall after @ReportDate, summed per refund as
                // positive Outstanding under DocType RF. Fills REFUNDTABLENAME.
                refundCNSQL =
                    "SELECT A.DocKey, " +
                    "       A.DocNo, " +
                    "       A.DebtorCode, " +
                    "       A.DebtorCode AS GroupDebtorCode, " +
                    "       A.DocDate, " +
                    "       SUM(B.Amount) As OutStanding, " +
                    "       DocType = 'RF', " +
                    "       A.CurrencyCode, " +
                    "       A.ToHomeRate AS CurrencyRate, " +
                    "       Debtor.SalesAgent " +
                    "FROM ARRefund A " +
                    "INNER JOIN ARRefundKnockOff B ON A.DocKey = B.DocKey " +
                    "INNER JOIN ARPayment C ON B.KnockOffDocKey = C.DocKey " +
                    "INNER JOIN Debtor ON A.DebtorCode = Debtor.AccNo " +
                    "WHERE A.DocDate <= @ReportDate AND " +
                    "      B.GainLossDate > @ReportDate AND " +
                    "      A.Cancelled = 'F' " + refundCNWhereSQL +
                    "GROUP BY A.DocKey, A.DocNo, A.DebtorCode, A.CurrencyCode, A.ToHomeRate, A.DocDate, Debtor.SalesAgent " +
                    "UNION ALL " +
                    "SELECT A.DocKey, " +
                    "       A.DocNo, " +
                    "       A.DebtorCode, " +
                    "       A.DebtorCode AS GroupDebtorCode, " +
                    "       A.DocDate, " +
                    "       SUM(B.Amount) As OutStanding, " +
                    "       DocType = 'RF', " +
                    "       A.CurrencyCode, " +
                    "       A.ToHomeRate AS CurrencyRate, " +
                    "       Debtor.SalesAgent " +
                    "FROM ARRefund A " +
                    "INNER JOIN ARRefundKnockOff B ON A.DocKey = B.DocKey " +
                    "INNER JOIN ARCN C ON B.KnockOffDocKey = C.DocKey " +
                    "INNER JOIN Debtor ON A.DebtorCode = Debtor.AccNo " +
                    "WHERE A.DocDate <= @ReportDate AND " +
                    "      B.GainLossDate > @ReportDate AND " +
                    "      A.Cancelled = 'F' " + refundCNWhereSQL +
                    "GROUP BY A.DocKey, A.DocNo, A.DebtorCode, A.CurrencyCode, A.ToHomeRate, A.DocDate, Debtor.SalesAgent";
            }
            else
            {
                // Home form: one row per knock-off with B.Amount and the sum of its local refund
                // detail amounts, both positive.
                refundCNSQL =
                    "SELECT A.DocKey, " +
                    "       A.DocNo, " +
                    "       A.DebtorCode, " +
                    "       A.DebtorCode AS GroupDebtorCode, " +
                    "       A.DocDate, " +
                    "       B.Amount AS OutStanding, " +
                    "       SUM(ISNULL(D.LocalRefundAmt, 0)) AS LocalOutstanding, " +
                    "       DocType = 'RF', " +
                    "       A.CurrencyCode, " +
                    "       A.ToHomeRate AS CurrencyRate , " +
                    "       Debtor.SalesAgent " +
                    "FROM ARRefund A " +
                    "INNER JOIN ARRefundKnockOff B ON A.DocKey = B.DocKey " +
                    "INNER JOIN ARPayment C ON B.KnockOffDocKey = C.DocKey " +
                    "INNER JOIN Debtor ON A.DebtorCode = Debtor.AccNo " +
                    "INNER JOIN ARRefundKnockOffDetail D ON B.KnockOffKey = D.KnockOffKey " +
                    "WHERE A.DocDate <= @ReportDate AND " +
                    "      B.GainLossDate > @ReportDate AND " +
                    "      A.Cancelled = 'F' " + refundCNWhereSQL +
                    "GROUP BY A.DocKey, A.DocNo, A.DebtorCode, A.CurrencyCode, A.ToHomeRate, A.DocDate, B.KnockOffKey, B.Amount, Debtor.SalesAgent " +
                    "UNION ALL " +
                    "SELECT A.DocKey, " +
                    "       A.DocNo, " +
                    "       A.DebtorCode, " +
                    "       A.DebtorCode AS GroupDebtorCode, " +
                    "       A.DocDate, " +
                    "       B.Amount AS OutStanding, " +
                    "       SUM(ISNULL(D.LocalRefundAmt, 0)) AS LocalOutstanding, " +
                    "       DocType = 'RF', " +
                    "       A.CurrencyCode, " +
                    "       A.ToHomeRate AS CurrencyRate, " +
                    "       Debtor.SalesAgent " +
                    "FROM ARRefund A " +
                    "INNER JOIN ARRefundKnockOff B ON A.DocKey = B.DocKey " +
                    "INNER JOIN ARCN C ON B.KnockOffDocKey = C.DocKey " +
                    "INNER JOIN Debtor ON A.DebtorCode = Debtor.AccNo " +
                    "INNER JOIN ARRefundKnockOffDetail D ON B.KnockOffKey = D.KnockOffKey " +
                    "WHERE A.DocDate <= @ReportDate AND " +
                    "      B.GainLossDate > @ReportDate AND " +
                    "      A.Cancelled = 'F' " + refundCNWhereSQL +
                    "GROUP BY A.DocKey, A.DocNo, A.DebtorCode, A.CurrencyCode, A.ToHomeRate, A.DocDate, B.KnockOffKey, B.Amount, Debtor.SalesAgent ";
            }

            // Returned-cheque lines of uncancelled refunds, split at @ToDate like the receipt
            // cheques, but with DebtorPaymentAmt negated under DocType RFRQ and ReturnChequeAmount
            // called with "-", so LocalOutstanding is negative too. Fills REFUNDRETURNTABLENAME.
            string refundChequeSQL =
                "SELECT A.DocKey, " +
                "       A.DocNo, " +
                "       A.DebtorCode, " +
                "       A.DebtorCode AS GroupDebtorCode, " +
                "       A.DocDate, " +
                "       B.RCHQDate, " +
                "       DocType = 'RFRQ', " +
                "       A.CurrencyCode, " +
                "       A.ToHomeRate AS CurrencyRate, " +
                "       -B.DebtorPaymentAmt AS Outstanding, " +
                "       Debtor.SalesAgent " + ReturnChequeAmount("B", "A", "-") +
                "FROM ARRefund A " +
                "INNER JOIN ARRefundDTL B ON A.DocKey = B.DocKey " +
                "INNER JOIN Debtor ON A.DebtorCode = Debtor.AccNo " +
                "WHERE B.RCHQDate >= @FromDate AND " +
                "      B.RCHQDate <= @ToDate AND " +
                "      IsRCHQ = 'T' AND " +
                "      A.Cancelled = 'F' " + refundChequeWhereSQL +
                "UNION ALL " +
                "SELECT A.DocKey, " +
                "       A.DocNo, " +
                "       A.DebtorCode, " +
                "       A.DebtorCode AS GroupDebtorCode, " +
                "       A.DocDate, " +
                "       B.RCHQDate, " +
                "       DocType = 'RFRQ', " +
                "       A.CurrencyCode, " +
                "       A.ToHomeRate AS CurrencyRate, " +
                "       -B.DebtorPaymentAmt AS Outstanding, " +
                "       Debtor.SalesAgent " + ReturnChequeAmount("B", "A", "-") +
                "FROM ARRefund A " +
                "INNER JOIN ARRefundDTL B ON A.DocKey = B.DocKey " +
                "INNER JOIN Debtor ON A.DebtorCode = Debtor.AccNo " +
                "WHERE B.RCHQDate > @ToDate AND " +
                "      IsRCHQ = 'T' AND " +
                "      A.Cancelled = 'F' " + refundChequeWhereSQL;

            // Both refund knock-off commands bind @ReportDate for their own texts.
            cmdRefund.CommandText = refundSQL;
            cmdRefund.CommandTimeout = myCommandTimeOut;
            cmdRefund.Parameters.AddWithValue("@ReportDate", myReportDate);

            cmdRefundCN.CommandText = refundCNSQL;
            cmdRefundCN.CommandTimeout = myCommandTimeOut;
            cmdRefundCN.Parameters.AddWithValue("@ReportDate", myReportDate);

            cmdRefundCheque.CommandText = refundChequeSQL;
            cmdRefundCheque.CommandTimeout = myCommandTimeOut;

            // Same month window as the receipt cheques: day 1 of the report month through the
            // report date, plus everything after it.
            cmdRefundCheque.Parameters.AddWithValue("@FromDate", new DateTime(myReportDate.Year, myReportDate.Month, 1));
            cmdRefundCheque.Parameters.AddWithValue("@ToDate", myReportDate);

            #endregion

            #region For Contra Future Table

            SqlCommand cmdContraFuture = new SqlCommand();
            SqlCommand cmdContraUNFuture = new SqlCommand();

            cmdContraFuture.Connection = conn;
            cmdContraUNFuture.Connection = conn;

            // The document side filters on the invoice or debit note's own agent, the contra side
            // on the knocked-off document's agent (alias C).
            string contraFutureWhereSQL = GetWhereSql(cmdContraFuture, "A.SalesAgent", "A");
            string contraUNFutureWhereSQL = GetWhereSql(cmdContraUNFuture, "C.SalesAgent", "C");

            if (contraFutureWhereSQL.Length != 0)
            {
                contraFutureWhereSQL = "AND " + contraFutureWhereSQL;
            }

            if (contraUNFutureWhereSQL.Length != 0)
            {
                contraUNFutureWhereSQL = "AND " + contraUNFutureWhereSQL;
            }

            string contraFutureSQL = string.Empty;
            string contraUNFutureSQL = string.Empty;

            if (this.myMultiCurrencyMethod != MultiCurrencyMethod.HOME_CURRENCY) //Transaction Currency, Exchange Rate Difference
            {
                // Transaction form: contra knock-offs against invoices and debit notes that take
                // effect after @ReportDate, for documents dated on or before it, with B.Amount as
                // Outstanding on the document side. Fills CONTRAFUTURETABLENAME.
                contraFutureSQL =
                    "SELECT A.DocKey, " +
                    "       A.DocNo, " +
                    "       A.DebtorCode, " +
                    "       A.DebtorCode AS GroupDebtorCode, " +
                    "       A.DocDate, " +
                    "       A.DisplayTerm, " +
                    "       A.SalesAgent, " +
                    "       DocType = 'IN', " +
                    "       A.CurrencyCode, " +
                    "       A.CurrencyRate, " +
                    "       B.Amount AS Outstanding, " +
                    "       A.DueDate, " +
                    "       A.AgingDate, " +
                    "       IsOverDue = CASE WHEN A.DueDate < @ReportDate THEN 'T' ELSE 'F' END " +
                    "FROM ARInvoice A " +
                    "INNER JOIN ARContraKnockOff B ON A.DocKey = B.KnockOffDocKey " +
                    "INNER JOIN ARAPContra C ON B.DocKey = C.DocKey " +
                    "INNER JOIN Debtor ON A.DebtorCode = Debtor.AccNo " +
                    "WHERE B.GainLossDate > @ReportDate AND " +
                    "      A.DocDate <= @ReportDate " + contraFutureWhereSQL +
                    "UNION ALL " +
                    "SELECT A.DocKey, " +
                    "       A.DocNo, " +
                    "       A.DebtorCode, " +
                    "       A.DebtorCode AS GroupDebtorCode, " +
                    "       A.DocDate, " +
                    "       A.DisplayTerm, " +
                    "       A.SalesAgent, " +
                    "       DocType = 'DN', " +
                    "       A.CurrencyCode, " +
                    "       A.CurrencyRate, " +
                    "       B.Amount AS Outstanding, " +
                    "       A.DueDate, " +
                    "       A.AgingDate, " +
                    "       IsOverDue = CASE WHEN A.DueDate < @ReportDate THEN 'T' ELSE 'F' END " +
                    "FROM ARDN A " +
                    "INNER JOIN ARContraKnockOff B ON A.DocKey = B.KnockOffDocKey " +
                    "INNER JOIN ARAPContra C ON B.DocKey = C.DocKey " +
                    "INNER JOIN Debtor ON A.DebtorCode = Debtor.AccNo " +
                    "WHERE B.GainLossDate > @ReportDate AND " +
                    "      A.DocDate <= @ReportDate " + contraFutureWhereSQL;
            }
            else
            {
                // Home form: adds the sum of local contra amounts from each knock-off's detail
                // rows, one row per knock-off; knock-offs without detail rows drop out through the
                // inner join.
                contraFutureSQL =
                    "SELECT A.DocKey, " +
                    "       A.DocNo, " +
                    "       A.DebtorCode, " +
                    "       A.DebtorCode AS GroupDebtorCode, " +
                    "       A.DocDate, " +
                    "       A.DisplayTerm, " +
                    "       A.SalesAgent, " +
                    "       DocType = 'IN', " +
                    "       A.CurrencyCode, " +
                    "       A.CurrencyRate, " +
                    "       B.Amount AS Outstanding, " +
                    "       SUM(ISNULL(D.LocalContraAmt, 0)) AS LocalOutstanding, " +
                    "       A.DueDate, " +
                    "       A.AgingDate, " +
                    "       IsOverDue = CASE WHEN A.DueDate < @ReportDate THEN 'T' ELSE 'F' END " +
                    "FROM ARInvoice A  " +
                    "INNER JOIN ARContraKnockOff B ON A.DocKey = B.KnockOffDocKey " +
                    "INNER JOIN ARAPContra C ON B.DocKey = C.DocKey " +
                    "INNER JOIN Debtor ON A.DebtorCode = Debtor.AccNo " +
                    "INNER JOIN ARContraKnockOffDetail D ON B.KnockOffKey = D.KnockOffKey " +
                    "WHERE B.GainLossDate > @ReportDate AND " +
                    "      A.DocDate <= @ReportDate " + contraFutureWhereSQL +
                    "GROUP BY A.DocKey, A.DocNo, A.DebtorCode, A.DocDate, A.DisplayTerm, A.SalesAgent, A.CurrencyCode, A.CurrencyRate, B.KnockOffKey, B.Amount, A.DueDate, A.AgingDate " +
                    "UNION ALL " +
                    "SELECT A.DocKey, " +
                    "       A.DocNo, " +
                    "       A.DebtorCode, " +
                    "       A.DebtorCode AS GroupDebtorCode, " +
                    "       A.DocDate, " +
                    "       A.DisplayTerm, " +
                    "       A.SalesAgent, " +
                    "       DocType = 'DN', " +
                    "       A.CurrencyCode, " +
                    "       A.CurrencyRate, " +
                    "       B.Amount AS Outstanding, " +
                    "       SUM(ISNULL(D.LocalContraAmt, 0)) AS LocalOutstanding, " +
                    "       A.DueDate, " +
                    "       A.AgingDate, " +
                    "       IsOverDue = CASE WHEN A.DueDate < @ReportDate THEN 'T' ELSE 'F' END " +
                    "FROM ARDN A                " +
                    "INNER JOIN ARContraKnockOff B ON A.DocKey = B.KnockOffDocKey " +
                    "INNER JOIN ARAPContra C ON B.DocKey = C.DocKey " +
                    "INNER JOIN Debtor ON A.DebtorCode = Debtor.AccNo " +
                    "INNER JOIN ARContraKnockOffDetail D ON B.KnockOffKey = D.KnockOffKey " +
                    "WHERE B.GainLossDate > @ReportDate AND " +
                    "      A.DocDate <= @ReportDate " + contraFutureWhereSQL +
                    "GROUP BY A.DocKey, A.DocNo, A.DebtorCode, A.DocDate, A.DisplayTerm, A.SalesAgent, A.CurrencyCode, A.CurrencyRate, B.KnockOffKey, B.Amount, A.DueDate, A.AgingDate ";
            }

            if (this.myMultiCurrencyMethod != MultiCurrencyMethod.HOME_CURRENCY) //Transaction Currency, Exchange Rate Difference
            {
                // Contra side: uncancelled contras dated on or before @ReportDate with knock-offs
                // after it, negated and summed per contra and per agent of the knocked-off
                // document. Fills CONTRATABLENAME.
                contraUNFutureSQL =
                    "SELECT A.DocKey, " +
                    "       A.DocNo, " +
                    "       A.DebtorCode, " +
                    "       A.DebtorCode AS GroupDebtorCode, " +
                    "       A.DocDate, " +
                    "       -SUM(B.Amount) As OutStanding, " +
                    "       DocType = 'CON', " +
                    "       A.CurrencyCode, " +
                    "       A.CurrencyRate, " +
                    "       C.SalesAgent " +
                    "FROM ARAPContra A " +
                    "INNER JOIN ARContraKnockOff B ON A.DocKey = B.DocKey " +
                    "INNER JOIN ARInvoice C ON B.KnockOffDocKey = C.DocKey " +
                    "INNER JOIN Debtor ON A.DebtorCode = Debtor.AccNo " +
                    "WHERE A.DocDate <= @ReportDate AND " +
                    "      B.GainLossDate > @ReportDate AND " +
                    "      A.Cancelled = 'F' " + contraUNFutureWhereSQL +
                    "GROUP BY A.DocKey, A.DocNo, A.DebtorCode, A.CurrencyCode, A.CurrencyRate, A.DocDate, C.SalesAgent " +
                    "UNION ALL " +
                    "SELECT A.DocKey, " +
                    "       A.DocNo, " +
                    "       A.DebtorCode, " +
                    "       A.DebtorCode AS GroupDebtorCode, " +
                    "       A.DocDate, " +
                    "       -SUM(B.Amount) As OutStanding, " +
                    "       DocType = 'CON', " +
                    "       A.CurrencyCode, " +
                    "       A.CurrencyRate, " +
                    "       C.SalesAgent " +
                    "FROM ARAPContra A " +
                    "INNER JOIN ARContraKnockOff B ON A.DocKey = B.DocKey " +
                    "INNER JOIN ARDN C ON B.KnockOffDocKey = C.DocKey " +
                    "INNER JOIN Debtor ON A.DebtorCode = Debtor.AccNo " +
                    "WHERE A.DocDate <= @ReportDate AND " +
                    "      B.GainLossDate > @ReportDate AND " +
                    "      A.Cancelled = 'F' " + contraUNFutureWhereSQL +
                    "GROUP BY A.DocKey, A.DocNo, A.DebtorCode, A.CurrencyCode, A.CurrencyRate, A.DocDate, C.SalesAgent";
            }
            else
            {
                // Home form: one row per knock-off with -B.Amount and the negated sum of its local
                // contra detail amounts.
                contraUNFutureSQL =
                    "SELECT A.DocKey, " +
                    "       A.DocNo, " +
                    "       A.DebtorCode, " +
                    "       A.DebtorCode AS GroupDebtorCode, " +
                    "       A.DocDate, " +
                    "       -B.Amount AS OutStanding, " +
                    "       -SUM(ISNULL(D.LocalContraAmt, 0)) AS LocalOutstanding, " +
                    "       DocType = 'CON', " +
                    "       A.CurrencyCode, " +
                    "       A.CurrencyRate, " +
                    "       C.SalesAgent " +
                    "FROM ARAPContra A " +
                    "INNER JOIN ARContraKnockOff B ON A.DocKey = B.DocKey " +
                    "INNER JOIN ARInvoice C ON B.KnockOffDocKey = C.DocKey " +
                    "INNER JOIN Debtor ON A.DebtorCode = Debtor.AccNo " +
                    "INNER JOIN ARContraKnockOffDetail D ON B.KnockOffKey = D.KnockOffKey " +
                    "WHERE A.DocDate <= @ReportDate AND " +
                    "      B.GainLossDate > @ReportDate AND " +
                    "      A.Cancelled = 'F' " + contraUNFutureWhereSQL +
                    "GROUP BY A.DocKey, A.DocNo, A.DebtorCode, A.CurrencyCode, A.CurrencyRate, A.DocDate, B.KnockOffKey, B.Amount, C.SalesAgent " +
                    "UNION ALL " +
                    "SELECT A.DocKey, " +
                    "       A.DocNo, " +
                    "       A.DebtorCode, " +
                    "       A.DebtorCode AS GroupDebtorCode, " +
                    "       A.DocDate, " +
                    "       -B.Amount AS OutStanding, " +
                    "       -SUM(ISNULL(D.LocalContraAmt, 0)) AS LocalOutstanding, " +
                    "       DocType = 'CON', " +
                    "       A.CurrencyCode, " +
                    "       A.CurrencyRate, " +
                    "       C.SalesAgent " +
                    "FROM ARAPContra A " +
                    "INNER JOIN ARContraKnockOff B ON A.DocKey = B.DocKey " +
                    "INNER JOIN ARDN C ON B.KnockOffDocKey = C.DocKey " +
                    "INNER JOIN Debtor ON A.DebtorCode = Debtor.AccNo " +
                    "INNER JOIN ARContraKnockOffDetail D ON B.KnockOffKey = D.KnockOffKey " +
                    "WHERE A.DocDate <= @ReportDate AND " +
                    "      B.GainLossDate > @ReportDate AND " +
                    "      A.Cancelled = 'F' " + contraUNFutureWhereSQL +
                    "GROUP BY A.DocKey, A.DocNo, A.DebtorCode, A.CurrencyCode, A.CurrencyRate, A.DocDate, B.KnockOffKey, B.Amount, C.SalesAgent ";
            }

            // Both contra commands bind @ReportDate for their own texts.
            cmdContraFuture.CommandText = contraFutureSQL;
            cmdContraFuture.CommandTimeout = myCommandTimeOut;
            cmdContraFuture.Parameters.AddWithValue("@ReportDate", myReportDate);

            cmdContraUNFuture.CommandText = contraUNFutureSQL;
            cmdContraUNFuture.CommandTimeout = myCommandTimeOut;
            cmdContraUNFuture.Parameters.AddWithValue("@ReportDate", myReportDate);

            #endregion

            #region For MTD Pay Table

            SqlCommand cmdMTDPay = new SqlCommand();
            SqlCommand cmdMTDPayAgent = new SqlCommand();
            SqlCommand cmdPDCheque = new SqlCommand();
            SqlCommand cmdMTDSPA = new SqlCommand();
            SqlCommand cmdYTDSPA = new SqlCommand();
            SqlCommand cmdLastPay = new SqlCommand();

            cmdMTDPay.Connection = conn;
            cmdMTDPayAgent.Connection = conn;
            cmdPDCheque.Connection = conn;
            cmdMTDSPA.Connection = conn;
            cmdYTDSPA.Connection = conn;
            cmdLastPay.Connection = conn;

            // The MTD payment query filters on the debtor's agent; PD cheques and last payment do
            // the same further down.
            string mtdWhereSQL = GetWhereSql(cmdMTDPay, "Debtor.SalesAgent", "Debtor");
            if (mtdWhereSQL.Length != 0)
            {
                mtdWhereSQL = "AND " + mtdWhereSQL;
            }

            // Prefix D makes the agent filter apply to the invoice or debit note's agent, which is
            // the column the agent split groups by.
            string mtdAgentWhereSQL = GetWhereSql(cmdMTDPayAgent, "D.SalesAgent", "D");
            if (mtdAgentWhereSQL.Length != 0)
            {
                mtdAgentWhereSQL = "AND " + mtdAgentWhereSQL;
            }

            string pdChequeWhereSQL = GetWhereSql(cmdPDCheque, "Debtor.SalesAgent", "Debtor");
            if (pdChequeWhereSQL.Length != 0)
            {
                pdChequeWhereSQL = "AND " + pdChequeWhereSQL;
            }

            // MTDSPA and YTDSPA filter on the invoice's own agent (prefix A), the same column they
            // group by.
            string mtdSPAWhereSQL = GetWhereSql(cmdMTDSPA, "A.SalesAgent", "A");
            if (mtdSPAWhereSQL.Length != 0)
            {
                mtdSPAWhereSQL = "AND " + mtdSPAWhereSQL;
            }

            string ytdSPAWhereSQL = GetWhereSql(cmdYTDSPA, "A.SalesAgent", "A");
            if (ytdSPAWhereSQL.Length != 0)
            {
                ytdSPAWhereSQL = "AND " + ytdSPAWhereSQL;
            }

            // The last-payment filter uses the Debtor prefix, which resolves because that query
            // joins Debtor under its own name.
            string lastPayWhereSQL = GetWhereSql(cmdLastPay, "Debtor.SalesAgent", "Debtor");
            if (lastPayWhereSQL.Length != 0)
            {
                lastPayWhereSQL = "AND " + lastPayWhereSQL;
            }

            string mtdPaySQL = string.Empty;
            string mtdPayAgentSQL = string.Empty;

            if (this.myMultiCurrencyMethod != MultiCurrencyMethod.HOME_CURRENCY) //Transaction Currency, Exchange Rate Difference
            {
                // Receipt totals from @MTDPayDate through @ReportDate per debtor and the debtor's
                // agent, skipping cancelled receipts and debtors with no agent; the amount is
                // PaymentAmt here and LocalPaymentAmt in the home form. Fills MTDPAYTABLENAME.
                mtdPaySQL =
                    "SELECT A.DebtorCode, " +
                    "       Debtor.SalesAgent, " +
                    "       SUM(A.PaymentAmt) AS MTDPay " +
                    "FROM ARPayment A " +
                    "INNER JOIN Debtor ON A.DebtorCode = Debtor.AccNo " +
                    "WHERE A.DocDate >= @MTDPayDate AND " +
                    "      A.DocDate <= @ReportDate AND " +
                    "      A.Cancelled = 'F' AND " +
                    "      Debtor.SalesAgent IS NOT NULL " + mtdWhereSQL +
                    "GROUP BY A.DebtorCode, Debtor.SalesAgent ";
            }
            else
            {
                mtdPaySQL = 
                    "SELECT A.DebtorCode, " +
                    "       Debtor.SalesAgent, " +
                    "       SUM(A.LocalPaymentAmt) AS MTDPay " +
                    "FROM ARPayment A " +
                    "INNER JOIN Debtor ON A.DebtorCode = Debtor.AccNo " +
                    "WHERE A.DocDate >= @MTDPayDate AND " +
                    "      A.DocDate <= @ReportDate AND " +
                    "      A.Cancelled = 'F' AND " +
                    "      Debtor.SalesAgent IS NOT NULL " + mtdWhereSQL +
                    "GROUP BY A.DebtorCode, Debtor.SalesAgent " ;
            }

            // The agent split text is shared by both forms; only its amount column and one extra
            // join differ. In the transaction form the amount is the receipt detail's
            // DebtorPaymentAmt and the join text is a single space, so WHERE still follows with a
            // gap. In the home form it is the local payment amount of the knock-off detail,
            // reached through the added join on C.KnockOffKey.
            string mtdPayAgentAmountSQL = string.Empty;
            string mtdPayAgentJoinSQL = string.Empty;

            if (this.myMultiCurrencyMethod != MultiCurrencyMethod.HOME_CURRENCY) //Transaction Currency, Exchange Rate Difference
            {
                mtdPayAgentAmountSQL = ", SUM(B.DebtorPaymentAmt) AS MTDPay ";
                mtdPayAgentJoinSQL = " ";
            }
            else
            {
                mtdPayAgentAmountSQL = ", SUM(E.LocalPaymentAmt) AS MTDPay ";
                mtdPayAgentJoinSQL = "INNER JOIN ARPaymentKnockOffDetail E ON C.KnockOffKey = E.KnockOffKey ";
            }

            // Receipts in the MTD window whose knock-offs fall on invoices or debit notes whose
            // agent differs from the debtor's, or whose debtor has no agent; amounts are credited
            // to the document's agent, per debtor, and the outer query sums both document kinds. A
            // document with a null agent fails the != test, which SQL treats as unknown, so it
            // appears only when the debtor's agent is null too. Fills MTDPAYAGENTTABLENAME.
            mtdPayAgentSQL =
                "SELECT DebtorCode, " +
                "       SalesAgent, " +
                "       SUM(MTDPay) AS MTDPay " +
                "FROM " +
                "(" +
                "SELECT A.DebtorCode, " +
                "       D.SalesAgent" + mtdPayAgentAmountSQL +
                "FROM ARPayment A " +
                "INNER JOIN Debtor ON A.DebtorCode = Debtor.AccNo " +
                "INNER JOIN ARPaymentDTL B ON A.DocKey = B.DocKey " +
                "INNER JOIN ARPaymentKnockOff C ON A.DocKey = C.DocKey " +
                "INNER JOIN ARInvoice D ON C.KnockOffDocKey = D.DocKey " + mtdPayAgentJoinSQL +
                "WHERE A.DocDate >= @MTDPayDate AND " +
                "      A.DocDate <= @ReportDate AND " +
                "      (D.SalesAgent != Debtor.SalesAgent OR Debtor.SalesAgent IS NULL) " + mtdAgentWhereSQL +
                "GROUP BY A.DebtorCode, D.SalesAgent " +
                "UNION ALL " +
                "SELECT A.DebtorCode, " +
                "       D.SalesAgent" + mtdPayAgentAmountSQL +
                "FROM ARPayment A " +
                "INNER JOIN Debtor ON A.DebtorCode = Debtor.AccNo " +
                "INNER JOIN ARPaymentDTL B ON A.DocKey = B.DocKey " +
                "INNER JOIN ARPaymentKnockOff C ON A.DocKey = C.DocKey " +
                "INNER JOIN ARDN D ON C.KnockOffDocKey = D.DocKey " + mtdPayAgentJoinSQL +
                "WHERE A.DocDate >= @MTDPayDate AND " +
                "      A.DocDate <= @ReportDate AND " +
                "      (D.SalesAgent != Debtor.SalesAgent OR Debtor.SalesAgent IS NULL) " + mtdAgentWhereSQL +
                "GROUP BY A.DebtorCode, D.SalesAgent " + 
                ") A " +
                "GROUP BY DebtorCode, SalesAgent ";

            // Receipts dated after @ReportDate, summed per debtor as PDCheque with cancelled
            // receipts skipped; the sum is PaymentAmt in the transaction form and LocalPaymentAmt
            // in the home form.
            string pdChequeSQL = string.Empty;
            if (this.myMultiCurrencyMethod != MultiCurrencyMethod.HOME_CURRENCY) //Transaction Currency, Exchange Rate Difference
            {
                pdChequeSQL =
                    "SELECT A.DebtorCode, " +
                    "       SUM(A.PaymentAmt) AS PDCheque " +
                    "FROM ARPayment A " +
                    "INNER JOIN Debtor ON A.DebtorCode = Debtor.AccNo " +
                    "WHERE A.DocDate > @ReportDate AND " +
                    "      A.Cancelled = 'F' " + pdChequeWhereSQL +
                    "GROUP BY A.DebtorCode ";
            }
            else
            {
                pdChequeSQL = 
                    "SELECT A.DebtorCode, " +
                    "       SUM(A.LocalPaymentAmt) AS PDCheque " +
                    "FROM ARPayment A " +
                    "INNER JOIN Debtor ON A.DebtorCode = Debtor.AccNo " +
                    "WHERE A.DocDate > @ReportDate AND " +
                    "      A.Cancelled = 'F' " + pdChequeWhereSQL +
                    "GROUP BY A.DebtorCode ";
            }

            // Invoice net totals from @MTDSPADate through @ReportDate, per debtor and invoice
            // agent, uncancelled only; NetTotal in the transaction form, LocalNetTotal in the home
            // form.
            string mtdSPASQL = string.Empty;
            if (this.myMultiCurrencyMethod != MultiCurrencyMethod.HOME_CURRENCY) //Transaction Currency, Exchange Rate Difference
            {
                mtdSPASQL =
                    "SELECT A.DebtorCode, " +
                    "       A.SalesAgent, " +
                    "       SUM(A.NetTotal) AS MTDSPA " +
                    "FROM ARInvoice A " +
                    "INNER JOIN Debtor ON A.DebtorCode = Debtor.AccNo " +
                    "WHERE A.DocDate >= @MTDSPADate AND " +
                    "      A.DocDate <= @ReportDate AND " +
                    "      A.Cancelled = 'F' " + mtdSPAWhereSQL +
                    "GROUP BY A.DebtorCode, A.SalesAgent ";
            }
            else
            {
                mtdSPASQL = 
                    "SELECT A.DebtorCode, " +
                    "       A.SalesAgent, " +
                    "       SUM(A.LocalNetTotal) AS MTDSPA " +
                    "FROM ARInvoice A " +
                    "INNER JOIN Debtor ON A.DebtorCode = Debtor.AccNo " +
                    "WHERE A.DocDate >= @MTDSPADate AND " +
                    "      A.DocDate <= @ReportDate AND " +
                    "      A.Cancelled = 'F' " + mtdSPAWhereSQL +
                    "GROUP BY A.DebtorCode, A.SalesAgent ";
            }

            // Same as MTDSPA but over the YTDSPA window that starts at @YTDSPADate.
            string ytdSPASQL = string.Empty;

            if (this.myMultiCurrencyMethod != MultiCurrencyMethod.HOME_CURRENCY) //Transaction Currency, Exchange Rate Difference
            {
                ytdSPASQL =
                    "SELECT A.DebtorCode, " +
                    "       A.SalesAgent, " +
                    "       SUM(A.NetTotal) AS YTDSPA " +
                    "FROM ARInvoice A " +
                    "INNER JOIN Debtor ON A.DebtorCode = Debtor.AccNo " +
                    "WHERE A.DocDate >= @YTDSPADate AND " +
                    "      A.DocDate <= @ReportDate AND " +
                    "      A.Cancelled = 'F' " + ytdSPAWhereSQL +
                    "GROUP BY A.DebtorCode, A.SalesAgent ";
            }
            else
            {
                ytdSPASQL = 
                    "SELECT A.DebtorCode, " +
                    "       A.SalesAgent, " +
                    "       SUM(A.LocalNetTotal) AS YTDSPA " +
                    "FROM ARInvoice A " +
                    "INNER JOIN Debtor ON A.DebtorCode = Debtor.AccNo " +
                    "WHERE A.DocDate >= @YTDSPADate AND " +
                    "      A.DocDate <= @ReportDate AND " +
                    "      A.Cancelled = 'F' " + ytdSPAWhereSQL +
                    "GROUP BY A.DebtorCode, A.SalesAgent ";
            }

            // Last receipt per debtor: the innermost query finds the debtor's latest DocDate among
            // uncancelled receipts, the middle one the highest DocKey among receipts on that date,
            // and the outer row is that receipt. Both document and local amounts are returned, so
            // this query has no currency branch. A debtor with no uncancelled receipt gets no row,
            // since MAX over nothing is null and no DocKey equals null.
            string lastPaySQL =
                "SELECT C.DebtorCode, " +
                "       C.PaymentAmt AS LastPayAmount," +
                "       C.LocalPaymentAmt AS LastPayLocalAmount," +
                "       C.DocDate AS LastPayDate " +
                "FROM ARPayment C " +
                "INNER JOIN Debtor ON C.DebtorCode = Debtor.AccNo " +
                "WHERE C.DocKey = (SELECT MAX(B.DocKey) " +
                "                  FROM ARPayment B " +
                "                  WHERE B.DocDate = (SELECT MAX(A.DocDate) " +
                "                                     FROM ARPayment A " +
                "                                     WHERE A.Cancelled = 'F' AND " +
                "                                           A.DebtorCode = B.DebtorCode " +
                "                                     ) AND " +
                "                        B.DebtorCode=C.DebtorCode " +
                "                  ) " + lastPayWhereSQL;

            // Texts and the shared timeout for the period and payment commands.
            cmdMTDPay.CommandText = mtdPaySQL;
            cmdMTDPay.CommandTimeout = myCommandTimeOut;
            cmdMTDPayAgent.CommandText = mtdPayAgentSQL;
            cmdMTDPayAgent.CommandTimeout = myCommandTimeOut;
            cmdPDCheque.CommandText = pdChequeSQL;
            cmdPDCheque.CommandTimeout = myCommandTimeOut;
            cmdMTDSPA.CommandText = mtdSPASQL;
            cmdMTDSPA.CommandTimeout = myCommandTimeOut;
            cmdYTDSPA.CommandText = ytdSPASQL;
            cmdYTDSPA.CommandTimeout = myCommandTimeOut;
            cmdLastPay.CommandText = lastPaySQL;
            cmdLastPay.CommandTimeout = myCommandTimeOut;

            // Only the parameters each text names are bound: @ReportDate on every one, plus the
            // window start where a window applies.
            cmdMTDPay.Parameters.AddWithValue("@ReportDate", myReportDate);
            cmdMTDPay.Parameters.AddWithValue("@MTDPayDate", mTDPayDate);

            cmdMTDPayAgent.Parameters.AddWithValue("@ReportDate", myReportDate);
            cmdMTDPayAgent.Parameters.AddWithValue("@MTDPayDate", mTDPayDate);

            // The PD cheque query binds only @ReportDate, since it reads every receipt after that
            // date with no window start.
            cmdPDCheque.Parameters.AddWithValue("@ReportDate", myReportDate);

            // Each sales window binds its own start date next to the shared end date @ReportDate.
            cmdMTDSPA.Parameters.AddWithValue("@ReportDate", myReportDate);
            cmdMTDSPA.Parameters.AddWithValue("@MTDSPADate", mTDSPADate);
            cmdYTDSPA.Parameters.AddWithValue("@ReportDate", myReportDate);
            cmdYTDSPA.Parameters.AddWithValue("@YTDSPADate", yTDSPADate);

            // The two gain/loss commands exist only in the home-currency form; they stay null
            // otherwise, and the fill block guards their use with the same test.
            SqlCommand cmdUNGain = null;
            SqlCommand cmdUNGainCheck = null;

            if (this.myMultiCurrencyMethod == MultiCurrencyMethod.HOME_CURRENCY)
            {
                cmdUNGain = new SqlCommand();
                cmdUNGain.Connection = conn;
                cmdUNGainCheck = new SqlCommand();
                cmdUNGainCheck.Connection = conn;

                // Document gain/loss rows are filtered on the invoice or debit note's own agent
                // (alias B).
                string glFcAgentWhereSQL = GetWhereSql(cmdUNGain, "B.SalesAgent", "B");

                if (glFcAgentWhereSQL.Length != 0)
                {
                    glFcAgentWhereSQL = "AND " + glFcAgentWhereSQL;
                }

                // The debtor-agent filter for the check query is cut down before use: when it is
                // at least 35 characters long, its last 35 characters are dropped, a closing
                // parenthesis is added and AND goes in front; a shorter filter is discarded, and
                // the query then runs with no filter. The cut works on length alone, so any change
                // to how GetWhereSql ends its text changes what this produces.
                string glFcAgentWhereSQLCheck = GetWhereSql(cmdUNGainCheck, "Debtor.SalesAgent", "Debtor");

                if (glFcAgentWhereSQLCheck.Length >= 35)
                {
                    glFcAgentWhereSQLCheck = "AND " + glFcAgentWhereSQLCheck.Substring(0, glFcAgentWhereSQLCheck.Length - 35) + ")";
                }
                else
                {
                    glFcAgentWhereSQLCheck = "";
                }

                // Exchange differences on invoices (RI) and debit notes (RD): revaluation and
                // unrealized entries dated on or before @ReportDate with non-zero GainLoss. Each
                // unrealized entry is also reversed by a copy dated one day later with the sign
                // flipped, taken only when the entry is at least a day before @ReportDate.
                // Example: an entry of +40 on day D gives +40 for a report on D, and +40 and -40,
                // netting to 0, for a report on D+1 or later. Fills GLFCTABLENAME.
                string glFcSQL =
                        "SELECT A.FCRevalueKey AS SourceKey, " +
                        "       A.AccNo AS GroupDebtorCode, " +
                        "       A.AccNo AS DebtorCode, " +
                        "       A.CurrencyCode, " +
                        "       C.DocDate, " +
                        "       A.DocKey, " +
                        "       A.DocNo, " +
                        "       A.GainLoss, " +
                        "       'UNREALIZED GAIN/LOSS' AS Description, " +
                        "		'FCRevalue' AS GLType, " +
                        "       B.SalesAgent, " +
                        string.Format("DocType = '{0}' ", INVOICETYPE) +
                        "FROM FCRevalueDocument A " +
                        "INNER JOIN Debtor ON A.AccNo = Debtor.AccNo " +
                        "INNER JOIN ARInvoice B ON A.DocKey = B.DocKey " +
                        "INNER JOIN FCRevalue C ON A.FCRevalueKey = C.FCRevalueKey " +
                        "WHERE A.Category = 'AR' AND " +
                        "      A.DocType = 'RI' AND " +
                        "      C.DocDate <= @ReportDate AND " +
                        "      A.GainLoss != 0 " + glFcAgentWhereSQL +
                        "UNION ALL " +
                        "SELECT A.FCRevalueKey AS SourceKey, " +
                        "       A.AccNo AS GroupDebtorCode, " +
                        "       A.AccNo AS DebtorCode, " +
                        "       A.CurrencyCode, " +
                        "       C.DocDate, " +
                        "       A.DocKey, " +
                        "       A.DocNo, " +
                        "       A.GainLoss, " +
                        "       'UNREALIZED GAIN/LOSS' AS Description, " +
                        "		'FCRevalue' AS GLType, " +
                        "       B.SalesAgent, " +
                        string.Format("DocType = '{0}' ", DNTYPE) +
                        "FROM FCRevalueDocument A " +
                        "INNER JOIN Debtor ON A.AccNo = Debtor.AccNo " +
                        "INNER JOIN ARDN B ON A.DocKey = B.DocKey " +
                        "INNER JOIN FCRevalue C ON A.FCRevalueKey = C.FCRevalueKey " +
                        "WHERE A.Category = 'AR' AND " +
                        "      A.DocType = 'RD' AND " +
                        "      C.DocDate <= @ReportDate AND " +
                        "      A.GainLoss != 0 " + glFcAgentWhereSQL +
                        "UNION ALL " +
                        "SELECT A.UnrealizedGainLossKey AS SourceKey, " +
                        "       A.AccNo AS GroupDebtorCode, " +
                        "       A.AccNo AS DebtorCode, " +
                        "       A.CurrencyCode, " +
                        "       C.DocDate, " +
                        "       A.DocKey, " +
                        "       A.DocNo, " +
                        "       A.GainLoss, " +
                        "       'UNREALIZED GAIN/LOSS' AS Description, " +
                        "		'FCRevalue' AS GLType, " +
                        "       B.SalesAgent, " +
                        string.Format("DocType = '{0}' ", INVOICETYPE) +
                        "FROM UnrealizedGainLossDocument A " +
                        "INNER JOIN Debtor ON A.AccNo = Debtor.AccNo " +
                        "INNER JOIN ARInvoice B ON A.DocKey = B.DocKey " +
                        "INNER JOIN UnrealizedGainLoss C ON A.UnrealizedGainLossKey = C.UnrealizedGainLossKey " +
                        "WHERE A.Category = 'AR' AND " +
                        "      A.DocType = 'RI' AND " +
                        "      C.DocDate <= @ReportDate AND " +
                        "      A.GainLoss != 0 " + glFcAgentWhereSQL +
                        "UNION ALL " +
                        "SELECT A.UnrealizedGainLossKey AS SourceKey, " +
                        "       A.AccNo AS GroupDebtorCode, " +
                        "       A.AccNo AS DebtorCode, " +
                        "       A.CurrencyCode, " +
                        "       C.DocDate, " +
                        "       A.DocKey, " +
                        "       A.DocNo, " +
                        "       A.GainLoss, " +
                        "       'UNREALIZED GAIN/LOSS' AS Description, " +
                        "		'FCRevalue' AS GLType, " +
                        "       B.SalesAgent, " +
                        string.Format("DocType = '{0}' ", DNTYPE) +
                        "FROM UnrealizedGainLossDocument A " +
                        "INNER JOIN Debtor ON A.AccNo = Debtor.AccNo " +
                        "INNER JOIN ARDN B ON A.DocKey = B.DocKey " +
                        "INNER JOIN UnrealizedGainLoss C ON A.UnrealizedGainLossKey = C.UnrealizedGainLossKey " +
                        "WHERE A.Category = 'AR' AND " +
                        "      A.DocType = 'RD' AND " +
                        "      C.DocDate <= @ReportDate AND " +
                        "      A.GainLoss != 0 " + glFcAgentWhereSQL +
                        "UNION ALL " +
                        "SELECT A.UnrealizedGainLossKey AS SourceKey, " +
                        "       A.AccNo AS GroupDebtorCode, " +
                        "       A.AccNo AS DebtorCode, " +
                        "       A.CurrencyCode, " +
                        "       DATEADD(day, 1, C.DocDate) AS DocDate, " +
                        "       A.DocKey, " +
                        "       A.DocNo, " +
                        "       -A.GainLoss AS GainLoss, " +
                        "       'UNREALIZED GAIN/LOSS' AS Description, " +
                        "		'FCRevalue' AS GLType, " +
                        "       B.SalesAgent, " +
                        string.Format("DocType = '{0}' ", INVOICETYPE) +
                        "FROM UnrealizedGainLossDocument A " +
                        "INNER JOIN Debtor ON A.AccNo = Debtor.AccNo " +
                        "INNER JOIN ARInvoice B ON A.DocKey = B.DocKey " +
                        "INNER JOIN UnrealizedGainLoss C ON A.UnrealizedGainLossKey = C.UnrealizedGainLossKey " +
                        "WHERE A.Category = 'AR' AND " +
                        "      A.DocType = 'RI' AND " +
                        "      C.DocDate <= (DATEADD(day, -1, @ReportDate)) AND " +
                        "      A.GainLoss != 0 " + glFcAgentWhereSQL +
                        "UNION ALL " +
                        "SELECT A.UnrealizedGainLossKey AS SourceKey, " +
                        "       A.AccNo AS GroupDebtorCode, " +
                        "       A.AccNo AS DebtorCode, " +
                        "       A.CurrencyCode, " +
                        "       DATEADD(day, 1, C.DocDate) AS DocDate, " +
                        "       A.DocKey, " +
                        "       A.DocNo, " +
                        "       -A.GainLoss AS GainLoss, " +
                        "       'UNREALIZED GAIN/LOSS' AS Description, " +
                        "		'FCRevalue' AS GLType, " +
                        "       B.SalesAgent, " +
                        string.Format("DocType = '{0}' ", DNTYPE) +
                        "FROM UnrealizedGainLossDocument A " +
                        "INNER JOIN Debtor ON A.AccNo = Debtor.AccNo " +
                        "INNER JOIN ARDN B ON A.DocKey = B.DocKey " +
                        "INNER JOIN UnrealizedGainLoss C ON A.UnrealizedGainLossKey = C.UnrealizedGainLossKey " +
                        "WHERE A.Category = 'AR' AND " +
                        "      A.DocType = 'RD' AND " +
                        "      C.DocDate <= (DATEADD(day, -1, @ReportDate)) AND " +
                        "      A.GainLoss != 0 " + glFcAgentWhereSQL;

                // Same scheme for receipts (RP), refunds (RF), credit notes (RC) and contra (CT),
                // tagged with the debtor's agent, plus realized differences from knock-off detail:
                // the local settling amount less the local amount of the document it settles,
                // dated at GainLossDate and tagged with that document's agent, or the debtor's for
                // refunds. Example: LocalPaymentAmt 105 against LocalInvoiceAmt 100 gives GainLoss
                // 5. These rows are added to GLFCTABLENAME after those of the first query.
                string glFcSQLCheck =
                        "SELECT A.FCRevalueKey AS SourceKey, " +
                        "       A.AccNo AS GroupDebtorCode, " +
                        "       A.AccNo AS DebtorCode, " +
                        "       A.CurrencyCode, " +
                        "       C.DocDate, " +
                        "       A.DocKey, " +
                        "       A.DocNo, " +
                        "       A.GainLoss, " +
                        "       'UNREALIZED GAIN/LOSS' AS Description, " +
                        "		'FCRevalue' AS GLType, " +
                        "       Debtor.SalesAgent, " +
                        string.Format("DocType = '{0}' ", PAYMENTTYPE) +
                        "FROM FCRevalueDocument A " +
                        "INNER JOIN Debtor ON A.AccNo = Debtor.AccNo " +
                        "INNER JOIN ARPayment B ON A.DocKey = B.DocKey " +
                        "INNER JOIN FCRevalue C ON A.FCRevalueKey = C.FCRevalueKey " +
                        "WHERE A.Category = 'AR' AND " +
                        "      A.DocType = 'RP' AND " +
                        "      C.DocDate <= @ReportDate AND " +
                        "      A.GainLoss != 0 " + glFcAgentWhereSQLCheck +
                        "UNION ALL " +
                        "SELECT A.FCRevalueKey AS SourceKey, " +
                        "       A.AccNo AS GroupDebtorCode, " +
                        "       A.AccNo AS DebtorCode, " +
                        "       A.CurrencyCode, " +
                        "       C.DocDate, " +
                        "       A.DocKey, " +
                        "       A.DocNo, " +
                        "       A.GainLoss, " +
                        "       'UNREALIZED GAIN/LOSS' AS Description, " +
                        "		'FCRevalue' AS GLType, " +
                        "       Debtor.SalesAgent, " +
                        string.Format("DocType = '{0}' ", REFUNDTYPE) +
                        "FROM FCRevalueDocument A " +
                        "INNER JOIN Debtor ON A.AccNo = Debtor.AccNo " +
                        "INNER JOIN ARRefund B ON A.DocKey = B.DocKey " +
                        "INNER JOIN FCRevalue C ON A.FCRevalueKey = C.FCRevalueKey " +
                        "WHERE A.Category = 'AR' AND " +
                        "      A.DocType = 'RF' AND " +
                        "      C.DocDate <= @ReportDate AND " +
                        "      A.GainLoss != 0 " + glFcAgentWhereSQLCheck +
                        "UNION ALL " +
                        "SELECT A.FCRevalueKey AS SourceKey, " +
                        "       A.AccNo AS GroupDebtorCode, " +
                        "       A.AccNo AS DebtorCode, " +
                        "       A.CurrencyCode, " +
                        "       C.DocDate, " +
                        "       A.DocKey, " +
                        "       A.DocNo, " +
                        "       A.GainLoss, " +
                        "       'UNREALIZED GAIN/LOSS' AS Description, " +
                        "		'FCRevalue' AS GLType, " +
                        "       Debtor.SalesAgent, " +
                        string.Format("DocType = '{0}' ", "CN") +
                        "FROM FCRevalueDocument A " +
                        "INNER JOIN Debtor ON A.AccNo = Debtor.AccNo AND A.GainLoss != 0 " +
                        "INNER JOIN ARCN B ON A.DocKey = B.DocKey " +
                        "INNER JOIN FCRevalue C ON A.FCRevalueKey = C.FCRevalueKey " +
                        "WHERE A.Category = 'AR' AND " +
                        "      A.DocType = 'RC' AND " +
                        "      C.DocDate <= @ReportDate " + glFcAgentWhereSQLCheck +
                        "UNION ALL " +
                        "SELECT A.FCRevalueKey AS SourceKey, " +
                        "       A.AccNo AS GroupDebtorCode, " +
                        "       A.AccNo AS DebtorCode, " +
                        "       A.CurrencyCode, " +
                        "       C.DocDate, " +
                        "       A.DocKey, " +
                        "       A.DocNo, " +
                        "       A.GainLoss, " +
                        "       'UNREALIZED GAIN/LOSS' AS Description, " +
                        "		'FCRevalue' AS GLType, " +
                        "       Debtor.SalesAgent, " +
                        string.Format("DocType = '{0}' ", CONTRATYPE) +
                        "FROM FCRevalueDocument A " +
                        "INNER JOIN Debtor ON A.AccNo = Debtor.AccNo AND A.GainLoss != 0 " +
                        "INNER JOIN ARAPContra B ON A.DocKey = B.DocKey " +
                        "INNER JOIN FCRevalue C ON A.FCRevalueKey = C.FCRevalueKey " +
                        "WHERE A.Category = 'AR' AND " +
                        "      A.DocType = 'CT' AND " +
                        "      C.DocDate <= @ReportDate " + glFcAgentWhereSQLCheck +
                        "UNION ALL " +
                        "SELECT A.DocKey AS SourceKey, " +
                        "       C.DebtorCode AS GroupDebtorCode, " +
                        "       C.DebtorCode, " +
                        "       C.CurrencyCode, " +
                        "       A.GainLossDate AS DocDate, " +
                        "       A.KnockOffDocKey AS DocKey, " +
                        "       C.DocNo, " +
                        "       (B.LocalPaymentAmt - B.LocalInvoiceAmt) AS GainLoss, " +
                        "		'FOREIGN CURRENCY GAIN/LOSS' AS Description, " +
                        "		'GLDtl' AS GLType, " +
                        "       D.SalesAgent, " +
                        string.Format("DocType = '{0}' ", PAYMENTTYPE) +
                        "FROM ARPaymentKnockOff A  " +
                        "INNER JOIN ARPaymentKnockOffDetail B ON A.KnockOffKey = B.KnockOffKey " +
                        "INNER JOIN ARPayment C ON A.DocKey = C.DocKey " +
                        "INNER JOIN ARInvoice D ON A.KnockOffDocKey = D.DocKey " +
                        "INNER JOIN Debtor ON C.DebtorCode = Debtor.AccNo " +
                        "WHERE B.LocalPaymentAmt != B.LocalInvoiceAmt AND " +
                        "      A.GainLossDate <= @ReportDate " + glFcAgentWhereSQLCheck +
                        "UNION ALL " +
                        "SELECT A.DocKey AS SourceKey, " +
                        "       C.DebtorCode AS GroupDebtorCode, " +
                        "       C.DebtorCode, " +
                        "       C.CurrencyCode, " +
                        "       A.GainLossDate AS DocDate, " +
                        "       A.KnockOffDocKey AS DocKey, " +
                        "       C.DocNo, " +
                        "       (B.LocalPaymentAmt - B.LocalInvoiceAmt) AS GainLoss, " +
                        "		'FOREIGN CURRENCY GAIN/LOSS' AS Description, " +
                        "		'GLDtl' AS GLType, " +
                        "       D.SalesAgent, " +
                        string.Format("DocType = '{0}' ", PAYMENTTYPE) +
                        "FROM ARPaymentKnockOff A  " +
                        "INNER JOIN ARPaymentKnockOffDetail B ON A.KnockOffKey = B.KnockOffKey " +
                        "INNER JOIN ARPayment C ON A.DocKey = C.DocKey " +
                        "INNER JOIN ARDN D ON A.KnockOffDocKey = D.DocKey " +
                        "INNER JOIN Debtor ON C.DebtorCode = Debtor.AccNo " +
                        "WHERE B.LocalPaymentAmt != B.LocalInvoiceAmt AND " +
                        "      A.GainLossDate <= @ReportDate " + glFcAgentWhereSQLCheck +
                        "UNION ALL " +
                        "SELECT A.DocKey AS SourceKey, " +
                        "       C.DebtorCode AS GroupDebtorCode, " +
                        "       C.DebtorCode, " +
                        "       C.CurrencyCode, " +
                        "       A.GainLossDate AS DocDate, " +
                        "       A.KnockOffDocKey AS DocKey, " +
                        "       C.DocNo, " +
                        "       (B.LocalCNAmt - B.LocalInvoiceAmt) AS GainLoss, " +
                        "		'FOREIGN CURRENCY GAIN/LOSS' AS Description, " +
                        "		'GLDtl' AS GLType, " +
                        "       D.SalesAgent, " +
                        string.Format("DocType = '{0}' ", "CN") +
                        "FROM ARCNKnockOff A  " +
                        "INNER JOIN ARCNKnockOffDetail B ON A.KnockOffKey = B.KnockOffKey " +
                        "INNER JOIN ARCN C ON A.DocKey = C.DocKey " +
                        "INNER JOIN ARInvoice D ON A.KnockOffDocKey = D.DocKey " +
                        "INNER JOIN Debtor ON C.DebtorCode = Debtor.AccNo " +
                        "WHERE B.LocalCNAmt != B.LocalInvoiceAmt AND " +
                        "      A.GainLossDate <= @ReportDate " + glFcAgentWhereSQLCheck +
                        "UNION ALL " +
                        "SELECT A.DocKey AS SourceKey, " +
                        "       C.DebtorCode AS GroupDebtorCode, " +
                        "       C.DebtorCode, " +
                        "       C.CurrencyCode, " +
                        "       A.GainLossDate AS DocDate, " +
                        "       A.KnockOffDocKey AS DocKey, " +
                        "       C.DocNo, " +
                        "       (B.LocalCNAmt - B.LocalInvoiceAmt) AS GainLoss, " +
                        "		'FOREIGN CURRENCY GAIN/LOSS' AS Description, " +
                        "		'GLDtl' AS GLType, " +
                        "       D.SalesAgent, " +
                        string.Format("DocType = '{0}' ", "CN") +
                        "FROM ARCNKnockOff A  " +
                        "INNER JOIN ARCNKnockOffDetail B ON A.KnockOffKey = B.KnockOffKey " +
                        "INNER JOIN ARCN C ON A.DocKey = C.DocKey " +
                        "INNER JOIN ARDN D ON A.KnockOffDocKey = D.DocKey " +
                        "INNER JOIN Debtor ON C.DebtorCode = Debtor.AccNo " +
                        "WHERE B.LocalCNAmt != B.LocalInvoiceAmt AND " +
                        "      A.GainLossDate <= @ReportDate " + glFcAgentWhereSQLCheck +
                        "UNION ALL " +
                        "SELECT A.DocKey AS SourceKey, " +
                        "       C.DebtorCode AS GroupDebtorCode, " +
                        "       C.DebtorCode, " +
                        "       C.CurrencyCode, " +
                        "       A.GainLossDate AS DocDate, " +
                        "       A.KnockOffDocKey AS DocKey, " +
                        "       C.DocNo, " +
                        "       (B.LocalPaymentAmt - B.LocalRefundAmt) AS GainLoss, " +
                        "		'FOREIGN CURRENCY GAIN/LOSS' AS Description, " +
                        "		'GLDtl' AS GLType, " +
                        "       Debtor.SalesAgent, " +
                        string.Format("DocType = '{0}' ", REFUNDTYPE) +
                        "FROM ARRefundKnockOff A  " +
                        "INNER JOIN ARRefundKnockOffDetail B ON A.KnockOffKey = B.KnockOffKey " +
                        "INNER JOIN ARRefund C ON A.DocKey = C.DocKey " +
                        "INNER JOIN Debtor ON C.DebtorCode = Debtor.AccNo " +
                        "WHERE B.LocalRefundAmt != B.LocalPaymentAmt AND " +
                        "      A.GainLossDate <= @ReportDate " + glFcAgentWhereSQLCheck +
                        "UNION ALL " +
                        "SELECT A.DocKey AS SourceKey, " +
                        "       C.DebtorCode AS GroupDebtorCode, " +
                        "       C.DebtorCode, " +
                        "       C.CurrencyCode, " +
                        "       A.GainLossDate AS DocDate, " +
                        "       A.KnockOffDocKey AS DocKey, " +
                        "       C.DocNo, " +
                        "       (B.LocalContraAmt - B.LocalInvoiceAmt) AS GainLoss, " +
                        "		'FOREIGN CURRENCY GAIN/LOSS' AS Description, " +
                        "		'GLDtl' AS GLType, " +
                        "       D.SalesAgent, " +
                        string.Format("DocType = '{0}' ", CONTRATYPE) +
                        "FROM ARContraKnockOff A " +
                        "INNER JOIN ARContraKnockOffDetail B ON A.KnockOffKey = B.KnockOffKey " +
                        "INNER JOIN ARAPContra C ON A.DocKey = C.DocKey " +
                        "INNER JOIN ARInvoice D ON A.KnockOffDocKey = D.DocKey " +
                        "INNER JOIN Debtor ON C.DebtorCode = Debtor.AccNo " +
                        "WHERE B.LocalContraAmt != B.LocalInvoiceAmt AND " +
                        "      A.GainLossDate <= @ReportDate " + glFcAgentWhereSQLCheck +
                        "UNION ALL " +
                        "SELECT A.DocKey AS SourceKey, " +
                        "       C.DebtorCode AS GroupDebtorCode, " +
                        "       C.DebtorCode, " +
                        "       C.CurrencyCode, " +
                        "       A.GainLossDate AS DocDate, " +
                        "       A.KnockOffDocKey AS DocKey, " +
                        "       C.DocNo, " +
                        "       (B.LocalContraAmt - B.LocalInvoiceAmt) AS GainLoss, " +
                        "		'FOREIGN CURRENCY GAIN/LOSS' AS Description, " +
                        "		'GLDtl' AS GLType, " +
                        "       D.SalesAgent, " +
                        string.Format("DocType = '{0}' ", CONTRATYPE) +
                        "FROM ARContraKnockOff A " +
                        "INNER JOIN ARContraKnockOffDetail B ON A.KnockOffKey = B.KnockOffKey " +
                        "INNER JOIN ARAPContra C ON A.DocKey = C.DocKey " +
                        "INNER JOIN ARDN D ON A.KnockOffDocKey = D.DocKey " +
                        "INNER JOIN Debtor ON C.DebtorCode = Debtor.AccNo " +
                        "WHERE B.LocalContraAmt != B.LocalInvoiceAmt AND " +
                        "      A.GainLossDate <= @ReportDate " + glFcAgentWhereSQLCheck +
                        "UNION ALL " +
                        "SELECT A.UnrealizedGainLossKey AS SourceKey, " +
                        "       A.AccNo AS GroupDebtorCode, " +
                        "       A.AccNo AS DebtorCode, " +
                        "       A.CurrencyCode, " +
                        "       C.DocDate, " +
                        "       A.DocKey, " +
                        "       A.DocNo, " +
                        "       A.GainLoss, " +
                        "       'UNREALIZED GAIN/LOSS' AS Description, " +
                        "		'FCRevalue' AS GLType, " +
                        "       Debtor.SalesAgent, " +
                        string.Format("DocType = '{0}' ", PAYMENTTYPE) +
                        "FROM UnrealizedGainLossDocument A " +
                        "INNER JOIN Debtor ON A.AccNo = Debtor.AccNo " +
                        "INNER JOIN ARPayment B ON A.DocKey = B.DocKey " +
                        "INNER JOIN UnrealizedGainLoss C ON A.UnrealizedGainLossKey = C.UnrealizedGainLossKey " +
                        "WHERE A.Category = 'AR' AND " +
                        "      A.DocType = 'RP' AND " +
                        "      C.DocDate <= @ReportDate AND " +
                        "      A.GainLoss != 0 " + glFcAgentWhereSQLCheck +
                        "UNION ALL " +
                        "SELECT A.UnrealizedGainLossKey AS SourceKey, " +
                        "       A.AccNo AS GroupDebtorCode, " +
                        "       A.AccNo AS DebtorCode, " +
                        "       A.CurrencyCode, " +
                        "       C.DocDate, " +
                        "       A.DocKey, " +
                        "       A.DocNo, " +
                        "       A.GainLoss, " +
                        "       'UNREALIZED GAIN/LOSS' AS Description, " +
                        "		'FCRevalue' AS GLType, " +
                        "       Debtor.SalesAgent, " +
                        string.Format("DocType = '{0}' ", REFUNDTYPE) +
                        "FROM UnrealizedGainLossDocument A " +
                        "INNER JOIN Debtor ON A.AccNo = Debtor.AccNo " +
                        "INNER JOIN ARRefund B ON A.DocKey = B.DocKey " +
                        "INNER JOIN UnrealizedGainLoss C ON A.UnrealizedGainLossKey = C.UnrealizedGainLossKey " +
                        "WHERE A.Category = 'AR' AND " +
                        "      A.DocType = 'RF' AND " +
                        "      C.DocDate <= @ReportDate AND " +
                        "      A.GainLoss != 0 " + glFcAgentWhereSQLCheck +
                        "UNION ALL " +
                        "SELECT A.UnrealizedGainLossKey AS SourceKey, " +
                        "       A.AccNo AS GroupDebtorCode, " +
                        "       A.AccNo AS DebtorCode, " +
                        "       A.CurrencyCode, " +
                        "       C.DocDate, " +
                        "       A.DocKey, " +
                        "       A.DocNo, " +
                        "       A.GainLoss, " +
                        "       'UNREALIZED GAIN/LOSS' AS Description, " +
                        "		'FCRevalue' AS GLType, " +
                        "       Debtor.SalesAgent, " +
                        string.Format("DocType = '{0}' ", "CN") +
                        "FROM UnrealizedGainLossDocument A " +
                        "INNER JOIN Debtor ON A.AccNo = Debtor.AccNo AND A.GainLoss != 0 " +
                        "INNER JOIN ARCN B ON A.DocKey = B.DocKey " +
                        "INNER JOIN UnrealizedGainLoss C ON A.UnrealizedGainLossKey = C.UnrealizedGainLossKey " +
                        "WHERE A.Category = 'AR' AND " +
                        "      A.DocType = 'RC' AND " +
                        "      C.DocDate <= @ReportDate " + glFcAgentWhereSQLCheck +
                        "UNION ALL " +
                        "SELECT A.UnrealizedGainLossKey AS SourceKey, " +
                        "       A.AccNo AS GroupDebtorCode, " +
                        "       A.AccNo AS DebtorCode, " +
                        "       A.CurrencyCode, " +
                        "       C.DocDate, " +
                        "       A.DocKey, " +
                        "       A.DocNo, " +
                        "       A.GainLoss, " +
                        "       'UNREALIZED GAIN/LOSS' AS Description, " +
                        "		'FCRevalue' AS GLType, " +
                        "       Debtor.SalesAgent, " +
                        string.Format("DocType = '{0}' ", CONTRATYPE) +
                        "FROM UnrealizedGainLossDocument A " +
                        "INNER JOIN Debtor ON A.AccNo = Debtor.AccNo AND A.GainLoss != 0 " +
                        "INNER JOIN ARAPContra B ON A.DocKey = B.DocKey " +
                        "INNER JOIN UnrealizedGainLoss C ON A.UnrealizedGainLossKey = C.UnrealizedGainLossKey " +
                        "WHERE A.Category = 'AR' AND " +
                        "      A.DocType = 'CT' AND " +
                        "      C.DocDate <= @ReportDate " + glFcAgentWhereSQLCheck +
                        "UNION ALL " +
                        "SELECT A.UnrealizedGainLossKey AS SourceKey, " +
                        "       A.AccNo AS GroupDebtorCode, " +
                        "       A.AccNo AS DebtorCode, " +
                        "       A.CurrencyCode, " +
                        "       DATEADD(day, 1, C.DocDate) AS DocDate, " +
                        "       A.DocKey, " +
                        "       A.DocNo, " +
                        "       -A.GainLoss AS GainLoss, " +
                        "       'UNREALIZED GAIN/LOSS' AS Description, " +
                        "		'FCRevalue' AS GLType, " +
                        "       Debtor.SalesAgent, " +
                        string.Format("DocType = '{0}' ", PAYMENTTYPE) +
                        "FROM UnrealizedGainLossDocument A " +
                        "INNER JOIN Debtor ON A.AccNo = Debtor.AccNo " +
                        "INNER JOIN ARPayment B ON A.DocKey = B.DocKey " +
                        "INNER JOIN UnrealizedGainLoss C ON A.UnrealizedGainLossKey = C.UnrealizedGainLossKey " +
                        "WHERE A.Category = 'AR' AND " +
                        "      A.DocType = 'RP' AND " +
                        "      C.DocDate <= (DATEADD(day, -1, @ReportDate)) AND " +
                        "      A.GainLoss != 0 " + glFcAgentWhereSQLCheck +
                        "UNION ALL " +
                        "SELECT A.UnrealizedGainLossKey AS SourceKey, " +
                        "       A.AccNo AS GroupDebtorCode, " +
                        "       A.AccNo AS DebtorCode, " +
                        "       A.CurrencyCode, " +
                        "       DATEADD(day, 1, C.DocDate) AS DocDate, " +
                        "       A.DocKey, " +
                        "       A.DocNo, " +
                        "       -A.GainLoss AS GainLoss, " +
                        "       'UNREALIZED GAIN/LOSS' AS Description, " +
                        "		'FCRevalue' AS GLType, " +
                        "       Debtor.SalesAgent, " +
                        string.Format("DocType = '{0}' ", REFUNDTYPE) +
                        "FROM UnrealizedGainLossDocument A " +
                        "INNER JOIN Debtor ON A.AccNo = Debtor.AccNo " +
                        "INNER JOIN ARRefund B ON A.DocKey = B.DocKey " +
                        "INNER JOIN UnrealizedGainLoss C ON A.UnrealizedGainLossKey = C.UnrealizedGainLossKey " +
                        "WHERE A.Category = 'AR' AND " +
                        "      A.DocType = 'RF' AND " +
                        "      C.DocDate <= (DATEADD(day, -1, @ReportDate)) AND " +
                        "      A.GainLoss != 0 " + glFcAgentWhereSQLCheck +
                        "UNION ALL " +
                        "SELECT A.UnrealizedGainLossKey AS SourceKey, " +
                        "       A.AccNo AS GroupDebtorCode, " +
                        "       A.AccNo AS DebtorCode, " +
                        "       A.CurrencyCode, " +
                        "       DATEADD(day, 1, C.DocDate) AS DocDate, " +
                        "       A.DocKey, " +
                        "       A.DocNo, " +
                        "       -A.GainLoss AS GainLoss, " +
                        "       'UNREALIZED GAIN/LOSS' AS Description, " +
                        "		'FCRevalue' AS GLType, " +
                        "       Debtor.SalesAgent, " +
                        string.Format("DocType = '{0}' ", "CN") +
                        "FROM UnrealizedGainLossDocument A " +
                        "INNER JOIN Debtor ON A.AccNo = Debtor.AccNo AND A.GainLoss != 0 " +
                        "INNER JOIN ARCN B ON A.DocKey = B.DocKey " +
                        "INNER JOIN UnrealizedGainLoss C ON A.UnrealizedGainLossKey = C.UnrealizedGainLossKey " +
                        "WHERE A.Category = 'AR' AND " +
                        "      A.DocType = 'RC' AND " +
                        "      C.DocDate <= (DATEADD(day, -1, @ReportDate)) " + glFcAgentWhereSQLCheck +
                        "UNION ALL " +
                        "SELECT A.UnrealizedGainLossKey AS SourceKey, " +
                        "       A.AccNo AS GroupDebtorCode, " +
                        "       A.AccNo AS DebtorCode, " +
                        "       A.CurrencyCode, " +
                        "       DATEADD(day, 1, C.DocDate) AS DocDate, " +
                        "       A.DocKey, " +
                        "       A.DocNo, " +
                        "       -A.GainLoss AS GainLoss, " +
                        "       'UNREALIZED GAIN/LOSS' AS Description, " +
                        "		'FCRevalue' AS GLType, " +
                        "       Debtor.SalesAgent, " +
                        string.Format("DocType = '{0}' ", CONTRATYPE) +
                        "FROM UnrealizedGainLossDocument A " +
                        "INNER JOIN Debtor ON A.AccNo = Debtor.AccNo AND A.GainLoss != 0 " +
                        "INNER JOIN ARAPContra B ON A.DocKey = B.DocKey " +
                        "INNER JOIN UnrealizedGainLoss C ON A.UnrealizedGainLossKey = C.UnrealizedGainLossKey " +
                        "WHERE A.Category = 'AR' AND " +
                        "      A.DocType = 'CT' AND " +
                        "      C.DocDate <= (DATEADD(day, -1, @ReportDate)) " + glFcAgentWhereSQLCheck;

                // Both gain/loss commands bind @ReportDate; the reversal branches work out the day
                // before inside SQL with DATEADD.
                cmdUNGain.CommandText = glFcSQL;
                cmdUNGain.CommandTimeout = myCommandTimeOut;
                cmdUNGain.Parameters.AddWithValue("@ReportDate", myReportDate);

                cmdUNGainCheck.CommandText = glFcSQLCheck;
                cmdUNGainCheck.CommandTimeout = myCommandTimeOut;
                cmdUNGainCheck.Parameters.AddWithValue("@ReportDate", myReportDate);
            }

            #endregion

            #region FillMTDTable

            // All fills below share one connection, and each adapter runs its command in turn.
            // Some tables receive rows from two commands: the aging table from invoices then
            // credits, and GLFCTABLENAME from both gain/loss queries. Fill adds rows to a table
            // that already exists and, by default, any columns the later result brings, so credit
            // rows hold null in invoice-only columns such as DueDate and IsOverDue.
            try
            {
                // The connection opens here once for every fill; a failed open reaches the same
                // handler as a failed query.
                conn.Open();
                SqlDataAdapter dtAdapterDebtor = new SqlDataAdapter(cmdDebtor);
                // Tables are named by inherited constants, so the report layer finds each result
                // by those names.
                dtAdapterDebtor.Fill(myResultDataSet, MASTERTEMPTABLENAME);

                SqlDataAdapter dtAdapterSalesAgent = new SqlDataAdapter(cmdSalesAgent);
                // The agent list fills MASTERAGENTTABLENAME, the second master table.
                dtAdapterSalesAgent.Fill(myResultDataSet, MASTERAGENTTABLENAME);

                //For Aging
                SqlDataAdapter dtAdapterInvoice = new SqlDataAdapter(cmdInvoice);
                // Invoices and debit notes fill the aging table first, so its columns follow the
                // invoice query and the credit rows are added into it afterwards.
                dtAdapterInvoice.Fill(myResultDataSet, AGINGTRANSACTIONTABLENAME);
                SqlDataAdapter dtAdapterCN = new SqlDataAdapter(cmdCredit);
                dtAdapterCN.Fill(myResultDataSet, AGINGTRANSACTIONTABLENAME);

                //For Payment Future
                SqlDataAdapter dtPaymentFutureAdapter = new SqlDataAdapter(cmdPaymentFuture);
                // Document-side rows of late receipt knock-offs.
                dtPaymentFutureAdapter.Fill(myResultDataSet, PAYMENTFUTURETABLENAME);

                SqlDataAdapter dtPaymentAdapter = new SqlDataAdapter(cmdCNFuture);
                // cmdCNFuture holds the receipt-side rows, so it fills PAYMENTTABLENAME.
                dtPaymentAdapter.Fill(myResultDataSet, PAYMENTTABLENAME);

                SqlDataAdapter dtPaymentChequeAdapter = new SqlDataAdapter(cmdPaymentCheque);
                // Returned receipt cheques.
                dtPaymentChequeAdapter.Fill(myResultDataSet, PAYMENTRETURNTABLENAME);

                // For CN Future
                SqlDataAdapter dtCNFutureAdapter = new SqlDataAdapter(cmdPayment);
                // cmdPayment holds credit note knock-offs on invoices and debit notes, so
                // CNFUTURETABLENAME is filled from it.
                dtCNFutureAdapter.Fill(myResultDataSet, CNFUTURETABLENAME);

                SqlDataAdapter dtCNAdapter = new SqlDataAdapter(cmdCN);
                // The credit note side goes into a table named by the literal CN rather than a
                // constant; readers have to use that exact name.
                dtCNAdapter.Fill(myResultDataSet, "CN");

                //For Refund Future
                SqlDataAdapter dtRefundFutureAdapter = new SqlDataAdapter(cmdRefund);
                // Receipts and credit notes knocked off by refunds after the report date.
                dtRefundFutureAdapter.Fill(myResultDataSet, REFUNDFUTURETABLENAME);

                SqlDataAdapter dtRefundAdapter = new SqlDataAdapter(cmdRefundCN);
                // Refund-side rows of those same late knock-offs.
                dtRefundAdapter.Fill(myResultDataSet, REFUNDTABLENAME);

                SqlDataAdapter dtRefundChequeAdapter = new SqlDataAdapter(cmdRefundCheque);
                // Returned refund cheques.
                dtRefundChequeAdapter.Fill(myResultDataSet, REFUNDRETURNTABLENAME);

                SqlDataAdapter dtContraFutureAdapter = new SqlDataAdapter(cmdContraFuture);
                // Document-side rows of late contra knock-offs.
                dtContraFutureAdapter.Fill(myResultDataSet, CONTRAFUTURETABLENAME);

                SqlDataAdapter dtContraUNAdapter = new SqlDataAdapter(cmdContraUNFuture);
                // Contra-side rows of those knock-offs.
                dtContraUNAdapter.Fill(myResultDataSet, CONTRATABLENAME);

                //For MTD Pay
                SqlDataAdapter dtMTDPayAdapter = new SqlDataAdapter(cmdMTDPay);
                // Per-debtor receipts credited to the debtor's own agent.
                dtMTDPayAdapter.Fill(myResultDataSet, MTDPAYTABLENAME);

                SqlDataAdapter dtMTDPayAgentAdapter = new SqlDataAdapter(cmdMTDPayAgent);
                // Receipts credited to the agent of a knocked-off document that differs from the
                // debtor's.
                dtMTDPayAgentAdapter.Fill(myResultDataSet, MTDPAYAGENTTABLENAME);

                //For PDCheque
                SqlDataAdapter dtPDChequeAdapter = new SqlDataAdapter(cmdPDCheque);
                // Receipts dated after the report date.
                dtPDChequeAdapter.Fill(myResultDataSet, PDCHEQUETABLENAME);

                //For MTDSPA
                SqlDataAdapter dtMTDSPAAdapter = new SqlDataAdapter(cmdMTDSPA);
                // Invoice totals for the MTDSPA window.
                dtMTDSPAAdapter.Fill(myResultDataSet, MTDSPATABLENAME);

                //For YTDSPA
                SqlDataAdapter dtYTDSPAAdapter = new SqlDataAdapter(cmdYTDSPA);
                // Invoice totals for the YTDSPA window.
                dtYTDSPAAdapter.Fill(myResultDataSet, YTDSPATABLENAME);

                //For LASTPAY
                SqlDataAdapter dtLastPayAdapter = new SqlDataAdapter(cmdLastPay);
                // The latest uncancelled receipt per debtor.
                dtLastPayAdapter.Fill(myResultDataSet, LASTPAYTABLENAME);

                // Guarded by the same test that created cmdUNGain and cmdUNGainCheck, so the null
                // commands of the other form are never handed to an adapter.
                if (this.myMultiCurrencyMethod == MultiCurrencyMethod.HOME_CURRENCY)
                {
                    SqlDataAdapter glFC = new SqlDataAdapter(cmdUNGain);
                    // Both gain/loss queries append to GLFCTABLENAME, and the check query's rows
                    // follow those of the document query.
                    glFC.Fill(myResultDataSet, GLFCTABLENAME);

                    SqlDataAdapter glFCCheck = new SqlDataAdapter(cmdUNGainCheck);
                    glFCCheck.Fill(myResultDataSet, GLFCTABLENAME);
                }
            }
            catch (SqlException se)
            {
                // After a handled SQL error the remaining fills are skipped, and the finally block
                // still closes the connection.
                DataError.HandleSqlException(se);
            }
            finally
            {
                // Runs after success or a handled error; the connection is closed and disposed
                // before the keys are set.
                conn.Close();
                conn.Dispose();
            }

            #endregion

            // Keys are set only after every fill: with a key already in place, Fill merges
            // incoming rows into existing rows that share a key instead of appending them.
            SetPrimaryKey();
        }
        #endregion

        #region SetPrimaryKey Method

        /// <summary>
        /// Keys the result tables so rows can be found by code: master debtors by AccNo, agents by
        /// SalesAgent, aging rows by DocKey and SalesAgent, MTD payments, the agent split, MTDSPA
        /// and YTDSPA by DebtorCode and SalesAgent, and PD cheques and last payment by DebtorCode.
        /// Setting a key throws if the filled rows repeat a key value or hold null in a key column,
        /// so the queries must keep those combinations unique and non-null.
        /// </summary>
        private void SetPrimaryKey()
        {
            DataColumn[] keyMasterTable = new DataColumn[1];
            // Master debtors keyed on AccNo, so each debtor may appear in only one row.
            keyMasterTable[0] = myResultDataSet.Tables[MASTERTEMPTABLENAME].Columns["AccNo"];
            myResultDataSet.Tables[MASTERTEMPTABLENAME].PrimaryKey = keyMasterTable;

            DataColumn[] keySalesAgentTable = new DataColumn[1];
            // Agent list keyed on SalesAgent.
            keySalesAgentTable[0] = myResultDataSet.Tables[MASTERAGENTTABLENAME].Columns["SalesAgent"];
            myResultDataSet.Tables[MASTERAGENTTABLENAME].PrimaryKey = keySalesAgentTable;

            // The aging key is the pair DocKey and SalesAgent, so two rows with one DocKey are
            // allowed only when their agents differ.
            DataColumn[] keyAgingPaymentTable = new DataColumn[2];
            keyAgingPaymentTable[0] = myResultDataSet.Tables[AGINGTRANSACTIONTABLENAME].Columns["DocKey"];
            keyAgingPaymentTable[1] = myResultDataSet.Tables[AGINGTRANSACTIONTABLENAME].Columns["SalesAgent"];
            myResultDataSet.Tables[AGINGTRANSACTIONTABLENAME].PrimaryKey = keyAgingPaymentTable;

            // MTD payments keyed per debtor and agent, matching the query's GROUP BY.
            DataColumn[] keyMTDPayTable = new DataColumn[2];
            keyMTDPayTable[0] = myResultDataSet.Tables[MTDPAYTABLENAME].Columns["DebtorCode"];
            keyMTDPayTable[1] = myResultDataSet.Tables[MTDPAYTABLENAME].Columns["SalesAgent"];
            myResultDataSet.Tables[MTDPAYTABLENAME].PrimaryKey = keyMTDPayTable;

            // The same two-slot array is refilled for each of the following tables instead of a
            // new one being made.
            keyMTDPayTable[0] = myResultDataSet.Tables[MTDPAYAGENTTABLENAME].Columns["DebtorCode"];
            keyMTDPayTable[1] = myResultDataSet.Tables[MTDPAYAGENTTABLENAME].Columns["SalesAgent"];
            // The agent split table's default view is sorted by DebtorCode, so views over it list
            // rows grouped by debtor.
            myResultDataSet.Tables[MTDPAYAGENTTABLENAME].DefaultView.Sort = "DebtorCode";
            myResultDataSet.Tables[MTDPAYAGENTTABLENAME].PrimaryKey = keyMTDPayTable;

            // MTDSPA is keyed the same way, matching its GROUP BY on DebtorCode and invoice agent.
            keyMTDPayTable[0] = myResultDataSet.Tables[MTDSPATABLENAME].Columns["DebtorCode"];
            keyMTDPayTable[1] = myResultDataSet.Tables[MTDSPATABLENAME].Columns["SalesAgent"];
            myResultDataSet.Tables[MTDSPATABLENAME].PrimaryKey = keyMTDPayTable;

            // YTDSPA is keyed on DebtorCode and SalesAgent as well.
            keyMTDPayTable[0] = myResultDataSet.Tables[YTDSPATABLENAME].Columns["DebtorCode"];
            keyMTDPayTable[1] = myResultDataSet.Tables[YTDSPATABLENAME].Columns["SalesAgent"];
            myResultDataSet.Tables[YTDSPATABLENAME].PrimaryKey = keyMTDPayTable;


            // PD cheques have one row per debtor from their GROUP BY, so DebtorCode alone is the
            // key.
            DataColumn[] keyPDChequeTable = new DataColumn[1];
            keyPDChequeTable[0] = myResultDataSet.Tables[PDCHEQUETABLENAME].Columns["DebtorCode"];
            myResultDataSet.Tables[PDCHEQUETABLENAME].PrimaryKey = keyPDChequeTable;

            // Last payment is also keyed on DebtorCode alone; its query picks a single DocKey per
            // debtor.
            keyPDChequeTable[0] = myResultDataSet.Tables[LASTPAYTABLENAME].Columns["DebtorCode"];
            myResultDataSet.Tables[LASTPAYTABLENAME].PrimaryKey = keyPDChequeTable;
        }
        #endregion
    }
}
