/*
 * Builds and runs the SQL Server queries behind a debtor collection report grouped by sales agent,
 * filling the shared result DataSet with debtor and agent masters, payments, knocked-off invoices
 * and debit notes, and returned cheques. Each query method builds a WHERE clause through the
 * private helpers, which merge the debtor, area, currency, debtor type and sales agent search
 * filters with the logged-in user's agent security SQL, adding their parameters to the command
 * that later runs. Each method opens its own connection, fills a named table or list, and closes
 * the connection in a finally block. SQL errors go to DataError.HandleSqlException instead of
 * escaping directly.
 */
#region

using System;
using System.Collections;
using System.Data;
using System.Data.SqlClient;
using System.Text;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.Data;
using CYDETOR.Misc;

#endregion

namespace CYDETOR.TelroNex.ARAP.DebtorCollectionByAgent {
    /// <summary>
    /// SQL Server implementation of the report's query steps. It reads the filter fields, date
    /// range, cancelled option and command timeout held by the base class, and writes into
    /// myResultDataSet or into lists the caller passes in.
    /// </summary>
    public class DebtorCollectionByAgentSql : DebtorCollectionByAgent {
        #region --- Helpers ---

        /// <summary>
        /// Overload for detail queries: isMasterTable is false, so the sales agent filter and the
        /// user's agent security are both applied.
        /// </summary>
        private string GetWhereSql(SqlCommand cmd, string salesAgentColumnName) {
            return GetWhereSql(cmd, salesAgentColumnName, false);
        }

        private string GetWhereSql(SqlCommand cmd, string salesAgentColumnName, bool isMasterTable) {
            string debtorWhere = GetDebtorWhereSql(cmd);
            // The OR list is added only when the filter actually produced SQL. With no debtor
            // filter, every debtor already matches, so listing sub-debtors would add nothing.
            if (myDebtorFilter.Type != SearchFilter.FilterType.NoFilter && debtorWhere.Length > 0) {
                debtorWhere = "(" + debtorWhere + OrParamGenerator(mySubDebtorCode, "DebtorCode", cmd) + ")";
            }
            string andSql = GetOthersWhereSql(cmd, salesAgentColumnName, isMasterTable);
            if (debtorWhere.Length > 0 && andSql.Length > 0) {
                debtorWhere = "(" + debtorWhere + " AND " + andSql + ")";
            } else if (debtorWhere.Length == 0 && andSql.Length > 0) {
                debtorWhere = andSql;
            }
            return debtorWhere;
        }

        /// <summary>
        /// Wraps the single debtor filter in its own SearchCriteria so its SQL can be bracketed and
        /// extended separately from the other filters.
        /// </summary>
        private string GetDebtorWhereSql(SqlCommand cmd) {
            SearchCriteria debtorCriteria = new SearchCriteria();
            debtorCriteria.AddFilter(myDebtorFilter);
            return debtorCriteria.BuildSQL(cmd);
        }

        /// <summary>
        /// Builds the non-debtor part of the WHERE clause. For master tables (isMasterTable true)
        /// the sales agent filter and the agent security SQL are both left out. Any parameters the
        /// filters need are added to cmd, so cmd must be the command that later runs the text.
        /// </summary>
        private string GetOthersWhereSql(SqlCommand cmd, string salesAgentColumnName, bool isMasterTable) {
            SearchCriteria otherFilters = new SearchCriteria();
            otherFilters.AddFilter(myAreaFilter);
            otherFilters.AddFilter(myCurrencyFilter);
            otherFilters.AddFilter(myDebtorTypeFilter);
            if (!isMasterTable) {
                otherFilters.AddFilter(mySalesAgentFilter);
            }
            string otherSql = otherFilters.BuildSQL(cmd);
            string agentSecurity = string.Empty;
            if (!isMasterTable) {
                // Security SQL from the current user's agent restrictions, written against
                // salesAgentColumnName. It is ANDed with the search filters below, so the user's
                // restriction still holds when other filters are also chosen.
                agentSecurity = UserAuthentication.GetOrCreate(myDBSetting).FilterAgent.BuildSalesAgentSQL(cmd, salesAgentColumnName);
            }
            // Both parts are optional. The result can be both parts joined by AND, either part
            // alone, or an empty string.
            if (otherSql.Length > 0) {
                if (agentSecurity.Length > 0) {
                    otherSql = otherSql + " AND " + agentSecurity;
                }
                return otherSql;
            } else {
                if (agentSecurity.Length > 0) {
                    return agentSecurity;
                } else {
                    return "";
                }
            }
        }

        /// <summary>
        /// Builds the WHERE clause for the plain SalesAgent master query. It uses the sales agent
        /// search filter plus the user's agent security, and nothing else.
        /// </summary>
        private string GetWhereAgentOnlySql(SqlCommand cmd, string salesAgentColumnName) {
            // The filter's Prefix is cleared for the build and restored afterwards, so the
            // generated column reference is unqualified. The SalesAgent table is queried without
            // an alias.
            string tempPrefix = mySalesAgentFilter.Prefix;
            mySalesAgentFilter.Prefix = "";
            SearchCriteria agentFilters = new SearchCriteria();
            agentFilters.AddFilter(mySalesAgentFilter);
            string agentSql = agentFilters.BuildSQL(cmd);
            string agentSecurity = UserAuthentication.GetOrCreate(myDBSetting).FilterAgent.BuildSalesAgentSQL(cmd, salesAgentColumnName);
            if (agentSql.Length > 0 && agentSecurity.Length > 0) {
                agentSql = agentSql + "AND " + agentSecurity;
            } else {
                if (agentSecurity.Length > 0) {
                    agentSql = agentSecurity;
                }
            }
            // Restores the saved prefix so later clause builds that reuse mySalesAgentFilter still
            // qualify the column.
            mySalesAgentFilter.Prefix = tempPrefix;
            return agentSql;
        }

        /// <summary>
        /// Appends one " OR Debtor.AccNo = @&lt;name&gt;&lt;i&gt;" term per item and adds a
        /// matching string parameter to cmd. The name argument only shapes the parameter names; the
        /// column compared is always Debtor.AccNo. An empty list returns an empty string and adds
        /// no parameters.
        /// </summary>
        private string OrParamGenerator(ArrayList item, string name, SqlCommand cmd) {
            StringBuilder filterDebtorSql = new StringBuilder();
            for (int i = 0; i < item.Count; i++) {
                string paramName = "@" + name + i;
                filterDebtorSql.Append(" OR Debtor.AccNo = " + paramName);
                cmd.Parameters.AddWithValue(paramName, item[i].ToString());
            }
            return filterDebtorSql.ToString();
        }

        /// <summary>
        /// Extra condition appended after the main WHERE clause. NotShowCancelledDocument adds
        /// nothing, ShowCancelledDocument keeps only rows whose Cancelled flag is 'T', and any
        /// other option keeps only 'F' rows. The string starts with AND, so it must follow an
        /// existing WHERE.
        /// </summary>
        private string CancelledClause() {
            if (myCancelledType == CancelledDocumentOption.NotShowCancelledDocument) {
                return "";
            } else if (myCancelledType == CancelledDocumentOption.ShowCancelledDocument) {
                return "AND A.Cancelled = 'T' ";
            } else {
                return "AND A.Cancelled = 'F' ";
            }
        }

        /// <summary>
        /// Limits a query to its first ten rows when the report builder is active. Where the SELECT
        /// is used in several UNION branches, each branch gets its own limit.
        /// </summary>
        private string ReportBuilderString() {
            if (IsReportBuilder) {
                return "Top 10 ";
            } else {
                return "";
            }
        }

        /// <summary>
        /// Turns the user's agent security clause into its opposite by rewriting "column IN (" to
        /// "column NOT IN (", and returns it with a leading AND. The extra UNION branches then pick
        /// up only rows whose agent falls outside the user's agent list. When no security SQL
        /// exists, " AND 1=0 " is returned, which makes those branches yield no rows. The clause is
        /// built against a separate SqlCommand, and only its text is used.
        /// </summary>
        private string NormalPaymentFilterSalesAgent(string columnName) {
            SqlCommand cmd = new SqlCommand();
            string agentSecurity = UserAuthentication.GetOrCreate(myDBSetting).FilterAgent.BuildSalesAgentSQL(cmd, columnName);
            agentSecurity = agentSecurity.Replace(columnName + " IN (", columnName + " NOT IN (");
            if (agentSecurity.Length > 0) {
                return " AND " + agentSecurity;
            }
            return " AND 1=0 ";
        }

        #endregion

        internal DebtorCollectionByAgentSql() {
        }

        #region --- Query Methods ---

        /// <summary>
        /// Loads the two master tables the report groups by: debtors, each with its agent and
        /// lookup descriptions, and sales agents. Both commands share one connection, which is
        /// opened once and used for both fills. Primary keys are set afterwards so later code can
        /// look rows up by key.
        /// </summary>
        protected override void QueryDebtor() {
            SqlConnection conn = new SqlConnection(myDBSetting.ConnectionString);
            SqlCommand debtorCmd = new SqlCommand();
            SqlCommand agentCmd = new SqlCommand();
            debtorCmd.Connection = conn;
            agentCmd.Connection = conn;

            // isMasterTable true: the debtor list is not narrowed by agent filter or agent
            // security. The agent restriction is applied to the separate agent query instead.
            string debtorWhereSql = GetWhereSql(debtorCmd, "Debtor.SalesAgent", true);
            // The agent query uses its own command, so its parameters stay apart from the debtor
            // command's parameters.
            string agentWhereSql = GetWhereAgentOnlySql(agentCmd, "SalesAgent");
            if (debtorWhereSql.Length > 0) {
                debtorWhereSql = "WHERE " + debtorWhereSql;
            }
            if (agentWhereSql.Length > 0) {
                agentWhereSql = "WHERE " + agentWhereSql;
            }

            // INNER JOIN to Currency drops debtors whose currency code has no Currency row. The
            // other lookups are LEFT joins, so a missing area, agent or debtor type leaves those
            // columns null. Agent is set to an empty string for debtors without an agent.
            string debtorStr = @"SELECT Debtor.AccNo, Debtor.CompanyName, Debtor.Desc2, Debtor.Phone1, Debtor.Phone2, Debtor.RegisterNo, Debtor.DebtorType, Debtor.NatureOfBusiness, Debtor.WebURL, Debtor.EmailAddress, Debtor.AreaCode, Debtor.Address1, Debtor.Address2, Debtor.Address3, Debtor.Address4, Debtor.DeliverAddr1, Debtor.DeliverAddr2, Debtor.DeliverAddr3, Debtor.DeliverAddr4, Debtor.Fax1, Debtor.Fax2, Debtor.TaxType, Debtor.ExemptNo, Debtor.ExpiryDate, Debtor.Note, Debtor.PriceCategory, Debtor.StatementType, Debtor.DisplayTerm, Debtor.SalesAgent, Debtor.CreditLimit, Debtor.OverdueLimit, Debtor.CurrencyCode, B.CurrencySymbol, Debtor.IsGroupCompany, Debtor.AgingOn, Debtor.Attention, Debtor.ContactInfo, C.Description AS AreaDesc, ISNULL(D.SalesAgent, '') AS Agent, D.Description AS AgentDesc, D.Desc2 AS AgentDesc2, E.Description AS DebtorTypeDesc FROM Debtor INNER JOIN Currency B ON Debtor.CurrencyCode = B.CurrencyCode LEFT OUTER JOIN Area C ON Debtor.AreaCode = C.AreaCode LEFT OUTER JOIN SalesAgent D ON Debtor.SalesAgent = D.SalesAgent LEFT OUTER JOIN DebtorType E ON Debtor.DebtorType = E.DebtorType " + debtorWhereSql;
            string agentStr = "SELECT SalesAgent, Description, Desc2 FROM SalesAgent " + agentWhereSql;

            debtorCmd.CommandText = debtorStr;
            debtorCmd.CommandTimeout = myCommandTimeOut;
            agentCmd.CommandText = agentStr;
            agentCmd.CommandTimeout = myCommandTimeOut;
            try {
                conn.Open();
                SqlDataAdapter daDebtor = new SqlDataAdapter(debtorCmd);
                daDebtor.Fill(myResultDataSet, MASTERDEBTORTABLENAME);

                SqlDataAdapter daAgent = new SqlDataAdapter(agentCmd);
                daAgent.Fill(myResultDataSet, MASTERAGENTTABLENAME);
            } catch (SqlException ex) {
                DataError.HandleSqlException(ex);
            } finally {
                conn.Close();
                conn.Dispose();
            }

            // Debtor key is AccNo plus Agent. Because SalesAgent in the agent table is a key, the
            // LEFT join to it can produce only one row per debtor, and the pair stays unique.
            DataColumn[] pk = { myResultDataSet.Tables[MASTERDEBTORTABLENAME].Columns["AccNo"], myResultDataSet.Tables[MASTERDEBTORTABLENAME].Columns["Agent"] };
            myResultDataSet.Tables[MASTERDEBTORTABLENAME].PrimaryKey = pk;
            DataColumn[] agentPk = { myResultDataSet.Tables[MASTERAGENTTABLENAME].Columns["SalesAgent"] };
            myResultDataSet.Tables[MASTERAGENTTABLENAME].PrimaryKey = agentPk;
        }

        /// <summary>
        /// Rebuilds myFilterDebtorCode with the account numbers that pass all filters, including
        /// agent security. When isGroupDebtorOnly is true, the list is limited to group companies
        /// (IsGroupCompany = 'T').
        /// </summary>
        protected override void QueryDebtor(bool isGroupDebtorOnly) {
            // Replaced on each call, so codes from an earlier run are not kept.
            myFilterDebtorCode = new ArrayList();
            SqlConnection conn = new SqlConnection(myDBSetting.ConnectionString);
            SqlCommand cmd = new SqlCommand();
            cmd.Connection = conn;
            string strSql = "SELECT AccNo FROM Debtor ";
            string whereSql = GetWhereSql(cmd, "SalesAgent");
            if (whereSql.Length > 0) {
                // The group-company condition is ANDed after the filter clause, or becomes the
                // whole WHERE clause when no filter produced SQL.
                if (isGroupDebtorOnly) {
                    strSql = strSql + "WHERE " + whereSql + " AND IsGroupCompany = 'T' ";
                } else {
                    strSql = strSql + "WHERE " + whereSql;
                }
            } else {
                if (isGroupDebtorOnly) {
                    strSql += "WHERE IsGroupCompany = 'T' ";
                }
            }
            cmd.CommandText = strSql;
            cmd.CommandTimeout = myCommandTimeOut;
            // The connection is opened before the try block, so a failure to open is not passed to
            // DataError.
            conn.Open();
            try {
                SqlDataReader reader = cmd.ExecuteReader();
                while (reader.Read()) {
                    myFilterDebtorCode.Add(reader.GetString(0));
                }
                reader.Close();
            } catch (SqlException ex) {
                DataError.HandleSqlException(ex);
            } finally {
                conn.Close();
                conn.Dispose();
            }
        }

        protected override DataTable QueryIsParentDebtor(ArrayList debtorCode) {
            string strSql = "SELECT AccNo, IsGroupCompany, CompanyName, CurrencyCode, SalesAgent FROM Debtor WHERE AccNo IN (SELECT * FROM LIST2(@DebtorList))";

            DataTable table = myDBSetting.GetDataTable(strSql, false, new SqlParameter("@DebtorList", StringHelper.ToList2String((string[])debtorCode.ToArray(typeof(string)))));
            table.PrimaryKey = new[] { table.Columns["AccNo"] };
            return table;
        }

        /// <summary>
        /// WHERE clause for parent and statement debtors. It uses the debtor, area, currency and
        /// debtor type filters only, with no agent filter or agent security. Debtors with
        /// StatementType 'N' are always excluded, and group companies are excluded unless
        /// IsShowGroupCompany is set. The result is never empty.
        /// </summary>
        private string GetIsParentWhereSql(SqlCommand cmd) {
            SearchCriteria criteria = new SearchCriteria();
            criteria.AddFilter(myDebtorFilter);
            criteria.AddFilter(myAreaFilter);
            criteria.AddFilter(myCurrencyFilter);
            criteria.AddFilter(myDebtorTypeFilter);
            string strSql = criteria.BuildSQL(cmd);
            if (strSql.Length > 0) {
                if (!IsShowGroupCompany) {
                    strSql += "AND (IsGroupCompany = 'F')";
                }
                strSql += "AND StatementType != 'N' ";
                return strSql;
            }

            // No filter SQL was produced, so the fixed conditions make up the whole clause.
            if (!IsShowGroupCompany) {
                return "IsGroupCompany = 'F' AND StatementType != 'N' ";
            } else {
                return "StatementType != 'N' ";
            }

        }

        /// <summary>
        /// Returns the debtors that pass GetIsParentWhereSql as a new table keyed by AccNo. Nothing
        /// is written to myResultDataSet.
        /// </summary>
        protected override DataTable GetIsParentDebtor() {
            SqlConnection conn = new SqlConnection(myDBSetting.ConnectionString);
            SqlCommand cmd = new SqlCommand();
            cmd.Connection = conn;
            string strSql = "SELECT AccNo, IsGroupCompany, CompanyName, CurrencyCode FROM Debtor ";

            string whereSql = GetIsParentWhereSql(cmd);
            if (whereSql.Length > 0) {
                strSql = strSql + "WHERE " + whereSql;
            }

            cmd.CommandText = strSql;
            cmd.CommandTimeout = myCommandTimeOut;

            DataTable table = new DataTable();
            try {
                conn.Open();
                SqlDataAdapter da = new SqlDataAdapter(cmd);
                da.Fill(table);
            } catch (SqlException ex) {
                DataError.HandleSqlException(ex);
            } finally {
                conn.Close();
                conn.Dispose();
            }
            DataColumn[] pk = { table.Columns["AccNo"] };
            table.PrimaryKey = pk;
            return table;
        }

        /// <summary>
        /// Appends to the caller's list the account numbers chosen by the same clause as
        /// GetIsParentDebtor. The list is not cleared first, so repeated calls add duplicates.
        /// </summary>
        protected override void GetDebtorCode(ArrayList listDebtorCode) {
            SqlConnection conn = new SqlConnection(myDBSetting.ConnectionString);
            SqlCommand cmd = new SqlCommand();
            cmd.Connection = conn;
            string strSql = "SELECT AccNo FROM Debtor ";

            string whereSql = GetIsParentWhereSql(cmd);
            if (whereSql.Length > 0) {
                strSql = strSql + "WHERE " + whereSql;
            }

            cmd.CommandText = strSql;
            cmd.CommandTimeout = myCommandTimeOut;
            conn.Open();
            try {
                SqlDataReader reader = cmd.ExecuteReader();
                while (reader.Read()) {
                    listDebtorCode.Add(reader.GetString(0));
                }
                reader.Close();
            } catch (SqlException ex) {
                DataError.HandleSqlException(ex);
            } finally {
                conn.Close();
                conn.Dispose();
            }
        }

        protected override void QueryNormalPayment() {
            SqlConnection conn = new SqlConnection(myDBSetting.ConnectionString);
            SqlCommand cmd = new SqlCommand();
            cmd.Connection = conn;
            // Written against the IVDN alias, which the ARInvoice and ARDN subqueries both use.
            // The same text and parameters therefore serve both subqueries.
            string whereSql = GetWhereSql(cmd, "IVDN.SalesAgent");
            if (whereSql.Length > 0) {
                whereSql = "WHERE" + whereSql;
            }

            string strSql = 
@"SELECT " + ReportBuilderString() + @"A.DocKey, A.DocNo, A.DebtorCode, A.DebtorCode AS GroupDebtorCode, A.DocDate, A.Description, DocType = 'OR', A.CurrencyCode, A.PaymentAmt, A.LocalPaymentAmt, A.PaymentAmt AS OriginalPaymentAmt, A.LocalPaymentAmt AS OriginalLocalPaymentAmt, (A.PaymentAmt - A.KnockOffAmt - A.RefundAmt + (SELECT COALESCE(SUM(A1.Amount), 0) FROM ARPaymentKnockOff A1 WHERE A1.DocKey = A.DocKey AND A1.GainLossDate > @EndDate)) AS PrePayment, (A.LocalPaymentAmt - (A.KnockOffAmt / A.ToDebtorRate * A.ToHomeRate) - (A.RefundAmt / A.ToDebtorRate * A.ToHomeRate) + (SELECT COALESCE(SUM(B1.LocalPaymentAmt), 0) FROM ARPaymentKnockOff A1 INNER JOIN ARPaymentKnockOffDetail B1 ON A1.KnockOffKey = B1.KnockOffKey WHERE A1.DocKey = A.DocKey AND A1.GainLossDate > @EndDate)) AS LocalPrepayment, B.ChequeNo, B.DebtorPaymentAmt AS ChequeAmt, (B.PaymentAmt * A.ToHomeRate) AS LocalChequeAmt, A.DocKey AS SourceDocKey, Debtor.SalesAgent, C.CurrencySymbol, ISNULL(Debtor.SalesAgent, '') AS Agent, D.CurrencySymbol AS ChequeCurrencySymbol, A.ToHomeRate, A.ToDebtorRate, (SELECT SUM(B1.LocalPaymentAmt - B1.LocalInvoiceAmt) FROM ARPaymentKnockOff A1 INNER JOIN ARPaymentKnockOffDetail B1 ON A1.KnockOffKey = B1.KnockOffKey WHERE A1.DocKey = A.DocKey AND A1.GainLossDate >= @StartDate AND A1.GainLossDate <= @EndDate) AS GainLossAmount FROM ARPayment A INNER JOIN ARPaymentDTL B ON A.DocKey = B.DocKey INNER JOIN Debtor ON A.DebtorCode = Debtor.AccNo LEFT OUTER JOIN Currency C ON A.CurrencyCode = C.CurrencyCode LEFT OUTER JOIN Currency D ON Debtor.CurrencyCode = D.CurrencyCode WHERE A.DocDate >= @StartDate AND A.DocDate <= @EndDate AND B.IsRCHQ = 'F' AND A.DocKey IN (Select ARPaymentKnockOff.DocKey FROM ARPaymentKnockOff WHERE ARPaymentKnockOff.KnockOffDockey IN (Select DocKey From ARInvoice IVDN " + whereSql + " UNION ALL Select DocKey From ARDN IVDN " + whereSql + ")) " + CancelledClause();
            // With the sales filter on, two more branches join payments directly to the ARInvoice
            // and ARDN rows they knock off. They keep only rows whose debtor's agent is outside
            // the user's agent list (see NormalPaymentFilterSalesAgent). When the user has no
            // agent security clause, both branches return nothing.
            if (UserAuthentication.GetOrCreate(myDBSetting).FilterAgent.EnableSalesFilter) {
                SqlCommand filterSalesCmd = new SqlCommand();
                // Built against a separate command, filterSalesCmd. Only the SQL text is copied
                // into the query run by cmd.
                string filterSalesWhereSql = GetWhereSql(filterSalesCmd, "IVDN.SalesAgent");
                if (filterSalesWhereSql.Length > 0) {
                    filterSalesWhereSql = "AND " + filterSalesWhereSql;
                }
                // Each extra branch can return one row per knock-off and cheque line, so a payment
                // may appear more than once. UNION ALL keeps all of those rows.
                strSql = strSql + @"UNION ALL SELECT A.DocKey, A.DocNo, A.DebtorCode, A.DebtorCode AS GroupDebtorCode, A.DocDate, A.Description, DocType = 'OR', A.CurrencyCode, A.PaymentAmt, A.LocalPaymentAmt, A.PaymentAmt AS OriginalPaymentAmt, A.LocalPaymentAmt AS OriginalLocalPaymentAmt, (A.PaymentAmt - A.KnockOffAmt - A.RefundAmt + (SELECT COALESCE(SUM(A1.Amount), 0) FROM ARPaymentKnockOff A1 WHERE A1.DocKey = A.DocKey AND A1.GainLossDate > @EndDate)) AS PrePayment, (A.LocalPaymentAmt - (A.KnockOffAmt / A.ToDebtorRate * A.ToHomeRate) - (A.RefundAmt / A.ToDebtorRate * A.ToHomeRate) + (SELECT COALESCE(SUM(B1.LocalPaymentAmt), 0) FROM ARPaymentKnockOff A1 INNER JOIN ARPaymentKnockOffDetail B1 ON A1.KnockOffKey = B1.KnockOffKey WHERE A1.DocKey = A.DocKey AND A1.GainLossDate > @EndDate)) AS LocalPrepayment, B.ChequeNo, DebtorPaymentAmt AS ChequeAmt, (B.PaymentAmt * A.ToHomeRate) AS LocalChequeAmt, A.DocKey AS SourceDocKey, Debtor.SalesAgent, E.CurrencySymbol, ISNULL(Debtor.SalesAgent, '') AS Agent, F.CurrencySymbol AS ChequeCurrencySymbol, A.ToHomeRate, A.ToDebtorRate, (SELECT SUM(B1.LocalPaymentAmt - B1.LocalInvoiceAmt) FROM ARPaymentKnockOff A1 INNER JOIN ARPaymentKnockOffDetail B1 ON A1.KnockOffKey = B1.KnockOffKey WHERE A1.DocKey = A.DocKey AND A1.GainLossDate >= @StartDate AND A1.GainLossDate <= @EndDate) AS GainLossAmount FROM ARPayment A INNER JOIN ARPaymentDTL B ON A.DocKey = B.DocKey INNER JOIN Debtor ON A.DebtorCode = Debtor.AccNo INNER JOIN ARPaymentKnockOff C ON A.DocKey = C.DocKey INNER JOIN ARInvoice IVDN ON IVDN.DocKey = C.KnockOffDocKey LEFT OUTER JOIN Currency E ON A.CurrencyCode = E.CurrencyCode LEFT OUTER JOIN Currency F ON Debtor.CurrencyCode = F.CurrencyCode WHERE A.DocDate >= @StartDate AND A.DocDate <= @EndDate AND B.IsRCHQ = 'F' " + filterSalesWhereSql + NormalPaymentFilterSalesAgent("Debtor.SalesAgent") + @" " +
                            @"UNION ALL SELECT A.DocKey, A.DocNo, A.DebtorCode, A.DebtorCode AS GroupDebtorCode, A.DocDate, A.Description, DocType = 'OR', A.CurrencyCode, A.PaymentAmt, A.LocalPaymentAmt, A.PaymentAmt AS OriginalPaymentAmt, A.LocalPaymentAmt AS OriginalLocalPaymentAmt, (A.PaymentAmt - A.KnockOffAmt - A.RefundAmt + (SELECT COALESCE(SUM(A1.Amount), 0) FROM ARPaymentKnockOff A1 WHERE A1.DocKey = A.DocKey AND A1.GainLossDate > @EndDate)) AS PrePayment, (A.LocalPaymentAmt - (A.KnockOffAmt / A.ToDebtorRate * A.ToHomeRate) - (A.RefundAmt / A.ToDebtorRate * A.ToHomeRate) + (SELECT COALESCE(SUM(B1.LocalPaymentAmt), 0) FROM ARPaymentKnockOff A1 INNER JOIN ARPaymentKnockOffDetail B1 ON A1.KnockOffKey = B1.KnockOffKey WHERE A1.DocKey = A.DocKey AND A1.GainLossDate > @EndDate)) AS LocalPrepayment, B.ChequeNo, DebtorPaymentAmt AS ChequeAmt, (B.PaymentAmt * A.ToHomeRate) AS LocalChequeAmt, A.DocKey AS SourceDocKey, Debtor.SalesAgent, E.CurrencySymbol, ISNULL(Debtor.SalesAgent, '') AS Agent, F.CurrencySymbol AS ChequeCurrencySymbol, A.ToHomeRate, A.ToDebtorRate, (SELECT SUM(B1.LocalPaymentAmt - B1.LocalInvoiceAmt) FROM ARPaymentKnockOff A1 INNER JOIN ARPaymentKnockOffDetail B1 ON A1.KnockOffKey = B1.KnockOffKey WHERE A1.DocKey = A.DocKey AND A1.GainLossDate >= @StartDate AND A1.GainLossDate <= @EndDate) AS GainLossAmount FROM ARPayment A INNER JOIN ARPaymentDTL B ON A.DocKey = B.DocKey INNER JOIN Debtor ON A.DebtorCode = Debtor.AccNo INNER JOIN ARPaymentKnockOff C ON A.DocKey = C.DocKey INNER JOIN ARDN IVDN ON IVDN.DocKey = C.KnockOffDocKey LEFT OUTER JOIN Currency E ON A.CurrencyCode = E.CurrencyCode LEFT OUTER JOIN Currency F ON Debtor.CurrencyCode = F.CurrencyCode WHERE A.DocDate >= @StartDate AND A.DocDate <= @EndDate AND B.IsRCHQ = 'F' " + filterSalesWhereSql + NormalPaymentFilterSalesAgent("Debtor.SalesAgent");
            }
            cmd.CommandText = strSql;
            cmd.CommandTimeout = myCommandTimeOut;

            try {
                conn.Open();
                // The date parameters are added just before the fill. They are shared by the main
                // range test and by every knock-off subquery in all branches.
                cmd.Parameters.AddWithValue("@StartDate", myStartDate);
                cmd.Parameters.AddWithValue("@EndDate", myEndDate);
                SqlDataAdapter daNormalPayment = new SqlDataAdapter(cmd);
                daNormalPayment.Fill(myResultDataSet, NORMALPAYMENTDBTABLENAME);
            } catch (SqlException ex) {
                DataError.HandleSqlException(ex);
            } finally {
                conn.Close();
                conn.Dispose();
            }
        }

        protected override void QueryReceivedPayment() {
            SqlConnection conn = new SqlConnection(myDBSetting.ConnectionString);
            SqlCommand cmd = new SqlCommand();
            cmd.Connection = conn;
            string whereSql = GetWhereSql(cmd, "IVDN.SalesAgent");
            if (whereSql.Length > 0) {
                whereSql = "WHERE" + whereSql;
            }

            string strSql =
@"SELECT " + ReportBuilderString() + @"A.DocKey, A.DocNo, A.DebtorCode, A.DebtorCode AS GroupDebtorCode, A.DocDate, A.Description, DocType = 'OR', A.CurrencyCode, A.PaymentAmt, A.LocalPaymentAmt, A.PaymentAmt AS OriginalPaymentAmt, A.LocalPaymentAmt AS OriginalLocalPaymentAmt, 0 AS PrePayment, 0 AS LocalPrepayment, B.ChequeNo, B.DebtorPaymentAmt AS ChequeAmt, (B.PaymentAmt * A.ToHomeRate) AS LocalChequeAmt, A.DocKey AS SourceDocKey, Debtor.SalesAgent, C.CurrencySymbol, ISNULL(Debtor.SalesAgent, '') AS Agent, D.CurrencySymbol AS ChequeCurrencySymbol, A.ToHomeRate, A.ToDebtorRate, (A.KnockOffAmt - (SELECT COALESCE(SUM(A1.Amount), 0) FROM ARPaymentKnockOff A1 WHERE A1.DocKey = A.DocKey AND A1.GainLossDate > @EndDate)) AS KnockOffAmt, A.RefundAmt, (SELECT SUM(B1.LocalPaymentAmt - B1.LocalInvoiceAmt) FROM ARPaymentKnockOff A1 INNER JOIN ARPaymentKnockOffDetail B1 ON A1.KnockOffKey = B1.KnockOffKey WHERE A1.DocKey = A.DocKey AND A1.GainLossDate >= @StartDate AND A1.GainLossDate <= @EndDate) AS GainLossAmount FROM ARPayment A INNER JOIN ARPaymentDTL B ON A.DocKey = B.DocKey INNER JOIN Debtor ON A.DebtorCode = Debtor.AccNo LEFT OUTER JOIN Currency C ON A.CurrencyCode = C.CurrencyCode LEFT OUTER JOIN Currency D ON Debtor.CurrencyCode = D.CurrencyCode WHERE A.DocDate >= @StartDate AND A.DocDate <= @EndDate AND A.DocKey IN (Select ARPaymentKnockOff.DocKey FROM ARPaymentKnockOff WHERE ARPaymentKnockOff.KnockOffDockey IN (Select DocKey From ARInvoice IVDN " + whereSql + " UNION ALL Select DocKey From ARDN IVDN " + whereSql + ")) " + CancelledClause();
            // The extra branches test the invoice or debit note agent (IVDN.SalesAgent) against
            // the user's agent list. QueryNormalPayment tests the debtor's agent here instead.
            if (UserAuthentication.GetOrCreate(myDBSetting).FilterAgent.EnableSalesFilter) {
                SqlCommand filterSalesCmd = new SqlCommand();
                string filterSalesWhereSql = GetWhereSql(filterSalesCmd, "IVDN.SalesAgent");
                if (filterSalesWhereSql.Length > 0) {
                    filterSalesWhereSql = "AND " + filterSalesWhereSql;
                }
                strSql = strSql + @"UNION ALL SELECT A.DocKey, A.DocNo, A.DebtorCode, A.DebtorCode AS GroupDebtorCode, A.DocDate, A.Description, DocType = 'OR', A.CurrencyCode, A.PaymentAmt, A.LocalPaymentAmt, A.PaymentAmt AS OriginalPaymentAmt, A.LocalPaymentAmt AS OriginalLocalPaymentAmt, 0 AS PrePayment, 0 AS LocalPrepayment, B.ChequeNo, DebtorPaymentAmt AS ChequeAmt, (B.PaymentAmt * A.ToHomeRate) AS LocalChequeAmt, A.DocKey AS SourceDocKey, Debtor.SalesAgent, E.CurrencySymbol, ISNULL(Debtor.SalesAgent, '') AS Agent, F.CurrencySymbol AS ChequeCurrencySymbol, A.ToHomeRate, A.ToDebtorRate, (A.KnockOffAmt - (SELECT COALESCE(SUM(A1.Amount), 0) FROM ARPaymentKnockOff A1 WHERE A1.DocKey = A.DocKey AND A1.GainLossDate > @EndDate)) AS KnockOffAmt, A.RefundAmt, (SELECT SUM(B1.LocalPaymentAmt - B1.LocalInvoiceAmt) FROM ARPaymentKnockOff A1 INNER JOIN ARPaymentKnockOffDetail B1 ON A1.KnockOffKey = B1.KnockOffKey WHERE A1.DocKey = A.DocKey AND A1.GainLossDate >= @StartDate AND A1.GainLossDate <= @EndDate) AS GainLossAmount FROM ARPayment A INNER JOIN ARPaymentDTL B ON A.DocKey = B.DocKey INNER JOIN Debtor ON A.DebtorCode = Debtor.AccNo INNER JOIN ARPaymentKnockOff C ON A.DocKey = C.DocKey INNER JOIN ARInvoice IVDN ON IVDN.DocKey = C.KnockOffDocKey LEFT OUTER JOIN Currency E ON A.CurrencyCode = E.CurrencyCode LEFT OUTER JOIN Currency F ON Debtor.CurrencyCode = F.CurrencyCode WHERE A.DocDate >= @StartDate AND A.DocDate <= @EndDate " + filterSalesWhereSql + NormalPaymentFilterSalesAgent("IVDN.SalesAgent") + @" " +
                            @"UNION ALL SELECT A.DocKey, A.DocNo, A.DebtorCode, A.DebtorCode AS GroupDebtorCode, A.DocDate, A.Description, DocType = 'OR', A.CurrencyCode, A.PaymentAmt, A.LocalPaymentAmt, A.PaymentAmt AS OriginalPaymentAmt, A.LocalPaymentAmt AS OriginalLocalPaymentAmt, 0 AS PrePayment, 0 AS LocalPrepayment, B.ChequeNo, DebtorPaymentAmt AS ChequeAmt, (B.PaymentAmt * A.ToHomeRate) AS LocalChequeAmt, A.DocKey AS SourceDocKey, Debtor.SalesAgent, E.CurrencySymbol, ISNULL(Debtor.SalesAgent, '') AS Agent, F.CurrencySymbol AS ChequeCurrencySymbol, A.ToHomeRate, A.ToDebtorRate, (A.KnockOffAmt - (SELECT COALESCE(SUM(A1.Amount), 0) FROM ARPaymentKnockOff A1 WHERE A1.DocKey = A.DocKey AND A1.GainLossDate > @EndDate)) AS KnockOffAmt, A.RefundAmt, (SELECT SUM(B1.LocalPaymentAmt - B1.LocalInvoiceAmt) FROM ARPaymentKnockOff A1 INNER JOIN ARPaymentKnockOffDetail B1 ON A1.KnockOffKey = B1.KnockOffKey WHERE A1.DocKey = A.DocKey AND A1.GainLossDate >= @StartDate AND A1.GainLossDate <= @EndDate) AS GainLossAmount FROM ARPayment A INNER JOIN ARPaymentDTL B ON A.DocKey = B.DocKey INNER JOIN Debtor ON A.DebtorCode = Debtor.AccNo INNER JOIN ARPaymentKnockOff C ON A.DocKey = C.DocKey INNER JOIN ARDN IVDN ON IVDN.DocKey = C.KnockOffDocKey LEFT OUTER JOIN Currency E ON A.CurrencyCode = E.CurrencyCode LEFT OUTER JOIN Currency F ON Debtor.CurrencyCode = F.CurrencyCode WHERE A.DocDate >= @StartDate AND A.DocDate <= @EndDate " + filterSalesWhereSql + NormalPaymentFilterSalesAgent("IVDN.SalesAgent");
            }
            cmd.CommandText = strSql;
            cmd.CommandTimeout = myCommandTimeOut;

            try {
                conn.Open();
                cmd.Parameters.AddWithValue("@StartDate", myStartDate);
                cmd.Parameters.AddWithValue("@EndDate", myEndDate);
                SqlDataAdapter daNormalPayment = new SqlDataAdapter(cmd);
                daNormalPayment.Fill(myResultDataSet, NORMALPAYMENTDBTABLENAME);
            } catch (SqlException ex) {
                DataError.HandleSqlException(ex);
            } finally {
                conn.Close();
                conn.Dispose();
            }
        }

        /// <summary>
        /// Loads invoices ('IN') and debit notes ('DN') knocked off by payments whose knock-off
        /// GainLossDate falls in the period. Rows are grouped per document and knock-off so the
        /// detail lines' local payment and local invoice amounts are summed. PaymentDays counts
        /// from the document date to the payment date. Age counts from the due date to the payment
        /// date, for example due on the 1st and paid on the 11th gives 10, and early payment gives
        /// a negative value.
        /// </summary>
        protected override void QueryNormalInvoice() {
            SqlConnection conn = new SqlConnection(myDBSetting.ConnectionString);
            SqlCommand cmd = new SqlCommand();
            cmd.Connection = conn;
            // The clause is written against alias A, the invoice or debit note itself, so the
            // agent security applies to the document's own agent.
            string whereSql = GetWhereSql(cmd, "A.SalesAgent");
            if (whereSql.Length > 0) {
                whereSql = "AND " + whereSql;
            }
            // Any "(IVDN" in the built clause is rewritten to "(A", because this query has no IVDN
            // alias. The same text is used in both UNION branches.
            whereSql = whereSql.Replace("(IVDN", "(A");

            // The cancelled-document condition follows the filter clause in both branches. GROUP
            // BY comes after all WHERE conditions, so it must stay last in each branch.
            string strSql = @"SELECT " + ReportBuilderString() + "A.DocKey, A.DocNo, A.DebtorCode, A.DebtorCode AS GroupDebtorCode, A.DocDate, A.DisplayTerm, A.DueDate, A.CurrencyRate, A.Description, ISNULL(A.SalesAgent, '') AS SalesAgent, A.CurrencyCode, A.NetTotal AS Amount, A.LocalNetTotal AS LocalAmount, DocType = 'IN', B.Amount AS PaymentAmt, SUM(C.LocalPaymentAmt) AS LocalPaymentAmt, SUM(C.LocalInvoiceAmt) AS LocalInvoiceAmt, A.Outstanding, (A.Outstanding * A.CurrencyRate) As LocalOutstanding, A.DocKey AS SourceDocKey, E.CurrencySymbol, DATEDIFF(Day, A.DocDate, D.DocDate) AS PaymentDays, ISNULL(Debtor.SalesAgent, '') AS DebtorAgent, B.DocKey AS KnockOffDocKey, DATEDIFF(Day, A.DueDate, D.DocDate) AS Age FROM ARInvoice A INNER JOIN ARPaymentKnockOff B ON A.DocKey = B.KnockOffDocKey INNER JOIN ARPaymentKnockOffDetail C ON B.KnockOffKey = C.KnockOffKey INNER JOIN ARPayment D ON B.DocKey = D.DocKey INNER JOIN Debtor ON A.DebtorCode = Debtor.AccNo LEFT OUTER JOIN Currency E ON Debtor.CurrencyCode = E.CurrencyCode WHERE B.GainLossDate >= @StartDate AND B.GainLossDate <= @EndDate " + whereSql + CancelledClause() + "GROUP BY A.DocKey, A.DocNo, A.DebtorCode, A.DocDate, A.DisplayTerm, A.DueDate, A.CurrencyRate, A.Description, A.SalesAgent, A.CurrencyCode, A.NetTotal, A.LocalNetTotal, B.Amount, A.Outstanding, E.CurrencySymbol, D.DocDate, Debtor.SalesAgent, B.DocKey " +
            @"UNION ALL SELECT " + ReportBuilderString() + "A.DocKey, A.DocNo, A.DebtorCode, A.DebtorCode AS GroupDebtorCode, A.DocDate, A.DisplayTerm, A.DueDate, A.CurrencyRate, A.Description, ISNULL(A.SalesAgent, '') AS SalesAgent, A.CurrencyCode, A.NetTotal AS Amount, A.LocalNetTotal AS LocalAmount, DocType = 'DN', B.Amount AS PaymentAmt, SUM(C.LocalPaymentAmt) AS LocalPaymentAmt, SUM(C.LocalInvoiceAmt) AS LocalInvoiceAmt, A.Outstanding, (A.Outstanding * A.CurrencyRate) As LocalOutstanding, A.DocKey AS SourceDocKey, E.CurrencySymbol, DATEDIFF(Day, A.DocDate, D.DocDate) AS PaymentDays, ISNULL(Debtor.SalesAgent, '') AS DebtorAgent, B.DocKey AS KnockOffDocKey, DATEDIFF(Day, A.DueDate, D.DocDate) AS Age FROM ARDN A INNER JOIN ARPaymentKnockOff B ON A.DocKey = B.KnockOffDocKey INNER JOIN ARPaymentKnockOffDetail C ON B.KnockOffKey = C.KnockOffKey INNER JOIN ARPayment D ON B.DocKey = D.DocKey INNER JOIN Debtor ON A.DebtorCode = Debtor.AccNo LEFT OUTER JOIN Currency E ON Debtor.CurrencyCode = E.CurrencyCode WHERE B.GainLossDate >= @StartDate AND B.GainLossDate <= @EndDate " + whereSql + CancelledClause() + "GROUP BY A.DocKey, A.DocNo, A.DebtorCode, A.DocDate, A.DisplayTerm, A.DueDate, A.CurrencyRate, A.Description, A.SalesAgent, A.CurrencyCode, A.NetTotal, A.LocalNetTotal, B.Amount, A.Outstanding, E.CurrencySymbol, D.DocDate, Debtor.SalesAgent, B.DocKey ";
            cmd.CommandText = strSql;
            cmd.CommandTimeout = myCommandTimeOut;

            try {
                conn.Open();
                cmd.Parameters.AddWithValue("@StartDate", myStartDate);
                cmd.Parameters.AddWithValue("@EndDate", myEndDate);
                SqlDataAdapter daNormalPayment = new SqlDataAdapter(cmd);
                daNormalPayment.Fill(myResultDataSet, NORMALINVOICETABLENAME);
            } catch (SqlException ex) {
                DataError.HandleSqlException(ex);
            } finally {
                conn.Close();
                conn.Dispose();
            }
        }

        /// <summary>
        /// Loads returned cheques (IsRCHQ 'T') whose return date falls in the period, dated by
        /// RCHQDate. The amounts are negated so they reverse the original payment. Example: a
        /// returned cheque of 500 gives PaymentAmt and PrePayment of -500, and a local amount of
        /// -(PaymentAmt x ToHomeRate). GainLossAmount is NULL because returned cheques have no
        /// knock-off gain or loss. The column is still returned, matching the payment queries.
        /// </summary>
        protected override void QueryRCHQPayment() {
            SqlConnection conn = new SqlConnection(myDBSetting.ConnectionString);
            SqlCommand cmd = new SqlCommand();
            cmd.Connection = conn;
            // Agent security is checked against the debtor's agent, because returned cheques are
            // not tied to invoices or debit notes here.
            string whereSql = GetWhereSql(cmd, "Debtor.SalesAgent");
            if (whereSql.Length > 0) {
                whereSql = "AND " + whereSql;
            }
            // Any "(IVDN" in the clause is rewritten to "(Debtor", the only agent-bearing table
            // joined in this query.
            whereSql = whereSql.Replace("(IVDN", "(Debtor");

            string strSql = @"SELECT " + ReportBuilderString() + "A.DocKey, A.DocNo, A.DebtorCode, A.DebtorCode AS GroupDebtorCode, B.RCHQDate AS DocDate, DocType = 'RCHQ', A.Description, A.CurrencyCode, -DebtorPaymentAmt AS PaymentAmt, ISNULL(Debtor.SalesAgent, '') AS Agent, -(B.PaymentAmt * A.ToHomeRate) AS LocalPaymentAmt, -DebtorPaymentAmt AS PrePayment, A.DocKey AS SourceDocKey, -(B.PaymentAmt * A.ToHomeRate) AS LocalPrePayment, B.ChequeNo, DebtorPaymentAmt AS ChequeAmt, C.CurrencySymbol, A.ToHomeRate, A.ToDebtorRate, NULL AS GainLossAmount FROM ARPayment A INNER JOIN ARPaymentDTL B ON A.DocKey = B.DocKey INNER JOIN Debtor ON A.DebtorCode = Debtor.AccNo LEFT OUTER JOIN Currency C ON A.CurrencyCode = C.CurrencyCode WHERE B.IsRCHQ = 'T' AND B.RCHQDate >= @StartDate AND B.RCHQDate <= @EndDate " + whereSql + CancelledClause();
            cmd.CommandText = strSql;
            cmd.CommandTimeout = myCommandTimeOut;

            try {
                conn.Open();
                cmd.Parameters.AddWithValue("@StartDate", myStartDate);
                cmd.Parameters.AddWithValue("@EndDate", myEndDate);
                SqlDataAdapter adapter = new SqlDataAdapter(cmd);
                adapter.Fill(myResultDataSet, RCHQPAYMENTTABLENAME);
            } catch (SqlException ex) {
                DataError.HandleSqlException(ex);
            } finally {
                conn.Close();
                conn.Dispose();
            }
        }

        #endregion
    }
}
