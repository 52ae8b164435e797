/*
 * Builds and runs the SQL Server queries for a creditor balance report, either returning
 * DataTables keyed on AccNo or filling named tables of the inherited DataSet myDsCreditorBalance.
 * Each query method opens its own SqlConnection, builds WHERE text from the inherited creditor,
 * area, currency, creditor-type and purchase-agent filters through GetWhereSql or
 * GetIsParentWhereSql, binds @FromDate and @ToDate, and closes the connection in a finally block.
 * QueryBalanceBF totals activity before @FromDate per creditor, while QueryMainTransaction and
 * QueryPaymentTransaction load per-document and knock-off rows for the period. In
 * LocalCurrencyByDocument mode these three add local-currency columns, and two of them also fill
 * gain/loss tables.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Collections;
using System.Text;

using CYDETOR.Misc;
using CYDETOR.Data;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.Report;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.TelroNex.ARAP.Report;

namespace CYDETOR.TelroNex.ARAP.CreditorBalance
{
    /// <summary>
    /// Implements the CreditorBalance query members against SQL Server. It declares no fields of
    /// its own, so the filters, the date range, myCommandTimeOut, myMultiCurrencyMethod,
    /// mySubCreditorCode and the DataSet it fills all come from the base class.
    /// </summary>
    public class CreditorBalanceSql : CreditorBalance
    {
        /// <summary>
        /// Protected internal, so only code in the same assembly or a derived class can create one.
        /// All initialisation is left to the base constructor.
        /// </summary>
        protected internal CreditorBalanceSql()
            : base()
        {

        }

        /// <summary>
        /// Returns AccNo, IsGroupCompany, CompanyName and CurrencyCode for exactly the given codes,
        /// with no report filter applied. Every element of creditorCode must be a string, because
        /// ToArray(typeof(string)) throws InvalidCastException for any other element type before
        /// the database is touched.
        /// </summary>
        protected override DataTable QueryIsParentCreditor(ArrayList creditorCode)
        {
            //creditorCode may exceed 2100 records, so need to use list2 instead of In(paramList) 
            string sql = @"SELECT AccNo, IsGroupCompany, CompanyName, CurrencyCode FROM Creditor WHERE AccNo IN (SELECT * FROM LIST2(@CreditorList))";

            // The codes are joined by StringHelper.ToList2String into one value for @CreditorList
            // and expanded on the server by the LIST2 table function in the IN subquery. The
            // statement therefore carries a single parameter whatever the size of the list.
            DataTable result = myDBSetting.GetDataTable(sql, false, new SqlParameter[] {
                new SqlParameter("@CreditorList", StringHelper.ToList2String((string[])creditorCode.ToArray(typeof(string))))});

            // Keying on AccNo lets callers find a creditor with Rows.Find. Setting the key throws
            // if the result holds the same AccNo twice, so this depends on AccNo being unique in
            // Creditor.
            result.PrimaryKey = new DataColumn[] { result.Columns["AccNo"] };

            return result;
        }

        /// <summary>
        /// Loads one row per matching creditor into the SUMMARYTEMPTABLENAME table of
        /// myDsCreditorBalance. Each row carries the address, contact, credit and currency fields,
        /// the currency symbol, and the area, purchase-agent and creditor-type descriptions.
        /// </summary>
        protected override void QueryCreditorTable()
        {
            // The command is bound to this connection before GetWhereSql runs. GetWhereSql is
            // given the same command that later executes the text, so any values it binds travel
            // with this statement.
            SqlConnection cn = new SqlConnection(this.myDBSetting.ConnectionString);
            SqlCommand cmd = new SqlCommand();
            cmd.Connection = cn;

            // Passing true for isMasterTable leaves out the user's purchase-agent restriction from
            // UserAuthentication. The list is then narrowed only by the report filters and the
            // sub-creditor codes. The column name argument only feeds that skipped restriction, so
            // it has no effect on this call.
            string whereValue = this.GetWhereSql(cmd, "Creditor.PurchaseAgent", true);
            // Example: if GetWhereSql returns X and IsSubCompanyOnly is set, the clause becomes
            // "WHERE X AND IsGroupCompany = 'F'". With no filters it is "WHERE IsGroupCompany =
            // 'F'". With neither it stays empty, and every creditor is read.
            if (whereValue.Length != 0)
            {
                whereValue = "WHERE " + whereValue;

                if (this.IsSubCompanyOnly)
                {
                    whereValue += " AND IsGroupCompany = 'F'";
                }
            }
            else if (this.IsSubCompanyOnly)
            {
                whereValue = "WHERE IsGroupCompany = 'F'";
            }

            string sql;

            // The INNER JOIN to Currency drops any creditor whose CurrencyCode has no Currency
            // row. The LEFT OUTER JOINs keep creditors with no area, agent or type and return null
            // descriptions for them. whereValue is appended after the last join, so it must either
            // start with WHERE or be empty.
            sql = @"SELECT Creditor.AccNo AS CreditorCode, Creditor.CompanyName, Creditor.Desc2, Creditor.Phone1, Creditor.Phone2, 
                    Creditor.RegisterNo, Creditor.CreditorType, Creditor.NatureOfBusiness, Creditor.WebURL, Creditor.EmailAddress, 
                    Creditor.AreaCode, Creditor.Address1, Creditor.Address2, Creditor.Address3, Creditor.Address4, Creditor.DeliverAddr1, 
                    Creditor.DeliverAddr2, Creditor.DeliverAddr3, Creditor.DeliverAddr4, Creditor.Fax1, Creditor.Fax2, Creditor.TaxType,
                    Creditor.ExemptNo, Creditor.ExpiryDate, Creditor.Note, Creditor.PriceCategory, Creditor.StatementType, 
                    Creditor.DisplayTerm, Creditor.PurchaseAgent, Creditor.CreditLimit, Creditor.OverdueLimit, Creditor.CurrencyCode, 
                    B.CurrencySymbol, Creditor.IsGroupCompany, Creditor.AgingOn, Creditor.Attention, Creditor.ContactInfo, C.Description AS AreaDesc, 
                    D.Description AS PurchaseAgentDesc, E.Description AS CreditorTypeDesc FROM Creditor INNER JOIN Currency B ON Creditor.CurrencyCode = B.CurrencyCode 
                    LEFT OUTER JOIN Area C ON Creditor.AreaCode = C.AreaCode 
                    LEFT OUTER JOIN PurchaseAgent D ON Creditor.PurchaseAgent = D.PurchaseAgent 
                    LEFT OUTER JOIN CreditorType E ON Creditor.CreditorType = E.CreditorType " + whereValue;

            cmd.CommandText = sql;
            // The inherited myCommandTimeOut is set on each SqlCommand this class builds before
            // the command runs.
            cmd.CommandTimeout = this.myCommandTimeOut;

            try
            {
                // Opening inside try sends a SqlException raised by Open to the same handler as
                // one raised by Fill.
                cn.Open();

                SqlDataAdapter da = new SqlDataAdapter(cmd);
                // Fill appends rows to the SUMMARYTEMPTABLENAME table, creating it from the result
                // schema when the DataSet lacks it. Rows already in that table are not removed
                // here.
                da.Fill(myDsCreditorBalance, SUMMARYTEMPTABLENAME);
            }
            catch (SqlException e)
            {
                // Only SqlException is passed to DataError.HandleSqlException. Other exception
                // types propagate to the caller. In both cases the finally block still closes and
                // disposes the connection.
                DataError.HandleSqlException(e);
            }
            finally
            {
                cn.Close();
                cn.Dispose();
            }
        }

        /// <summary>
        /// Replaces myFilterCreditorCode with the AccNo of each creditor that passes the report
        /// filters, the sub-creditor codes and the user's purchase-agent restriction. With
        /// isGroupCreditorOnly true, only rows whose IsGroupCompany is 'T' are kept.
        /// </summary>
        protected override void QueryCreditor(bool isGroupCreditorOnly)
        {
            // A fresh ArrayList is assigned before querying, so codes from an earlier call never
            // remain. If a handled SqlException occurs while reading, the list keeps whatever
            // codes were read before it.
            this.myFilterCreditorCode = new ArrayList();

            //populate creditor code
            SqlConnection cn = new SqlConnection(this.myDBSetting.ConnectionString);
            SqlCommand cmd = new SqlCommand();
            cmd.Connection = cn;
            // The trailing space lets the WHERE text built below be appended directly.
            string sql = @"SELECT AccNo FROM Creditor ";

            //filter agent restriction

            string whereValue = this.GetWhereSql(cmd, "PurchaseAgent");
            // The bare column name PurchaseAgent works because Creditor is the only table in this
            // statement. The two-argument overload passes isMasterTable false, so whereValue
            // already includes the user's agent restriction.
            if (whereValue.Length > 0)
            {
                if (isGroupCreditorOnly)
                {
                    // Example: with filters giving X and isGroupCreditorOnly true, the statement
                    // reads "SELECT AccNo FROM Creditor WHERE X AND IsGroupCompany = 'T' ". With
                    // no filter text, the else-if branch below makes the group flag the whole
                    // condition.
                    sql += "WHERE " + whereValue + " AND IsGroupCompany = 'T' ";
                }
                else
                {
                    sql += "WHERE " + whereValue;
                }
            }
            else if (isGroupCreditorOnly)
            {
                sql += "WHERE IsGroupCompany = 'T' ";
            }

            cmd.CommandText = sql;
            cmd.CommandTimeout = this.myCommandTimeOut;

            // Open runs before the try, so only errors from executing the command and reading its
            // rows are handled by the catch below.
            cn.Open();

            try
            {
                // Codes are added in the order the server returns them, since the statement has no
                // ORDER BY. GetString(0) needs a non-null character value, so a NULL AccNo would
                // throw, and that exception is not a SqlException.
                SqlDataReader reader = cmd.ExecuteReader();

                while (reader.Read())
                {
                    this.myFilterCreditorCode.Add(reader.GetString(0));
                }
                // The reader is closed inside try, before finally closes the connection it runs
                // on.
                reader.Close();
            }
            catch (SqlException e)
            {
                DataError.HandleSqlException(e);
            }
            finally
            {
                cn.Close();
                cn.Dispose();
            }
        }

        /// <summary>
        /// Builds the WHERE body shared by GetIsParentCreditor and GetCreditorCode from all five
        /// report filters in one SearchCriteria. Unlike GetWhereSql, it adds neither the
        /// sub-creditor codes nor the user's agent restriction. Every return path excludes
        /// creditors whose StatementType is 'N', and excludes group companies unless
        /// IsShowGroupCompany is set.
        /// </summary>
        private string GetIsParentWhereSql(SqlCommand cmd)
        {
            SearchCriteria criteria = new SearchCriteria();

            // The creditor filter is combined with the others here. GetOthersWhereSql leaves it
            // out so that GetWhereSql can widen it separately.
            criteria.AddFilter(this.myCreditorFilter);
            criteria.AddFilter(this.myAreaFilter);
            criteria.AddFilter(this.myCurrencyFilter);
            criteria.AddFilter(this.myCreditorTypeFilter);
            criteria.AddFilter(this.myPurchaseAgentFilter);

            // BuildSQL is handed cmd, the same command that will run the finished text.
            string whereValue = criteria.BuildSQL(cmd);
            // When filter text exists, the extra conditions are appended to it. When none exists,
            // the method returns only those conditions, so the result is never an empty string.
            if (whereValue.Length > 0)
            {
                if (!this.IsShowGroupCompany)
                {
                    whereValue += "AND (IsGroupCompany = 'F')";
                }

                whereValue += "AND StatementType != 'N' ";

                return whereValue;
            }
            else
            {
                // Example: with no filter text and IsShowGroupCompany false, the caller gets
                // "IsGroupCompany = 'F' AND StatementType != 'N' ". With IsShowGroupCompany true,
                // only the StatementType test remains.
                if (!this.IsShowGroupCompany)
                {
                    return "IsGroupCompany = 'F' AND StatementType != 'N' ";
                }
                else
                {
                    return "StatementType != 'N' ";
                }
            }
        }

        /// <summary>
        /// Returns AccNo, IsGroupCompany, CompanyName and CurrencyCode for the creditors chosen by
        /// GetIsParentWhereSql, in a new DataTable keyed on AccNo.
        /// </summary>
        protected override DataTable GetIsParentCreditor()
        {
            //populate creditor code
            SqlConnection cn = new SqlConnection(this.myDBSetting.ConnectionString);
            SqlCommand cmd = new SqlCommand();
            cmd.Connection = cn;
            string sql = @"SELECT AccNo, IsGroupCompany, CompanyName, CurrencyCode FROM Creditor ";
            string whereValue = this.GetIsParentWhereSql(cmd);
            // GetIsParentWhereSql always returns text, so this branch is always taken and the
            // statement always has a WHERE clause.
            if (whereValue.Length > 0)
            {
                sql += "WHERE " + whereValue;
            }

            cmd.CommandText = sql;
            cmd.CommandTimeout = this.myCommandTimeOut;

            DataTable result = new DataTable();

            try
            {
                cn.Open();

                SqlDataAdapter da = new SqlDataAdapter(cmd);
                // Fill builds the table's columns from the result schema, which gives the AccNo
                // column used as the key below.
                da.Fill(result);
            }
            catch (SqlException e)
            {
                DataError.HandleSqlException(e);
            }
            finally
            {
                cn.Close();
                cn.Dispose();
            }

            // AccNo becomes the primary key so callers can look creditors up with Rows.Find. The
            // key is set only after the connection has been closed.
            DataColumn[] columns = new DataColumn[] { result.Columns["AccNo"] };
            result.PrimaryKey = columns;

            return result;
        }

        /// <summary>
        /// Appends the AccNo of each creditor chosen by GetIsParentWhereSql to the caller's list.
        /// The list is not cleared first, so codes already in it stay and may appear twice.
        /// </summary>
        protected override void GetCreditorCode(ArrayList listCreditorCode)
        {
            //populate creditor code
            SqlConnection cn = new SqlConnection(this.myDBSetting.ConnectionString);
            SqlCommand cmd = new SqlCommand();
            cmd.Connection = cn;
            string sql = @"SELECT AccNo FROM Creditor ";
            // Uses the same selection text as GetIsParentCreditor. With the same filter state, the
            // codes collected here match the rows that method returns.
            string whereValue = this.GetIsParentWhereSql(cmd);
            if (whereValue.Length > 0)
            {
                sql += "WHERE " + whereValue;
            }

            cmd.CommandText = sql;
            cmd.CommandTimeout = this.myCommandTimeOut;

            // As in QueryCreditor, Open runs before the try, so only execution and read errors
            // reach the catch below.
            cn.Open();

            try
            {
                SqlDataReader reader = cmd.ExecuteReader();

                while (reader.Read())
                {
                    // GetString(0) requires a non-null AccNo. Each value is added as a string.
                    listCreditorCode.Add(reader.GetString(0));
                }
                reader.Close();
            }
            catch (SqlException e)
            {
                DataError.HandleSqlException(e);
            }
            finally
            {
                cn.Close();
                cn.Dispose();
            }
        }

        /// <summary>
        /// Shorthand that passes isMasterTable false, so the result includes the user's
        /// purchase-agent restriction on the given column.
        /// </summary>
        private string GetWhereSql(SqlCommand cmd, string purchaseAgentColumnName)
        {
            return this.GetWhereSql(cmd, purchaseAgentColumnName, false);
        }

        private string GetWhereSql(SqlCommand cmd, string purchaseAgentColumnName, bool isMasterTable)
        {
            // The creditor text is built first, so its parameters, if any, are on cmd before the
            // sub-creditor and other parameters.
            string creditorWhere = this.GetCreditorWhereSql(cmd);
            // Sub-creditor codes are ORed in only when the creditor filter produced text and is
            // not a range filter. With a range filter or no creditor text, mySubCreditorCode is
            // ignored.
            if (myCreditorFilter.Type != FilterType.Range && creditorWhere.Length != 0)
            {
                // OrParamGenerator adds @CreditorCode0, @CreditorCode1 and so on to cmd. Every
                // call of this method in the class passes a different command, so these names
                // never repeat on one command.
                creditorWhere = "(" + creditorWhere + this.OrParamGenerator(this.mySubCreditorCode, "CreditorCode", cmd) + ")";
            }

            string otherWhere = this.GetOthersWhereSql(cmd, purchaseAgentColumnName, isMasterTable);
            // When both parts exist, they are joined in one parenthesised AND, so the whole can
            // follow a WHERE or AND without precedence changing. When only one part exists, it is
            // returned as built.
            if (creditorWhere.Length != 0 && otherWhere.Length != 0)
            {
                creditorWhere = "(" + creditorWhere + " AND " + otherWhere + ")";
            }
            else if (creditorWhere.Length == 0 && otherWhere.Length != 0)
            {
                creditorWhere = otherWhere;
            }

            return creditorWhere;
        }

        /// <summary>
        /// Builds text for the creditor filter alone, so GetWhereSql can widen just this part with
        /// the sub-creditor codes.
        /// </summary>
        private string GetCreditorWhereSql(SqlCommand cmd)
        {
            SearchCriteria criteria = new SearchCriteria();

            criteria.AddFilter(this.myCreditorFilter);

            // The returned text may be empty when the creditor filter sets no condition, and
            // GetWhereSql tests for that case.
            string whereValue = criteria.BuildSQL(cmd);

            return whereValue;
        }

        /// <summary>
        /// Builds the area, currency, creditor-type and purchase-agent filter text. Unless
        /// isMasterTable is true, it also adds the user's agent restriction on
        /// purchaseAgentColumnName. Example: filter text Y and restriction Z give "Y AND Z", only Z
        /// gives Z, and neither gives an empty string.
        /// </summary>
        private string GetOthersWhereSql(SqlCommand cmd, string purchaseAgentColumnName, bool isMasterTable)
        {
            SearchCriteria criteria = new SearchCriteria();

            criteria.AddFilter(this.myAreaFilter);
            criteria.AddFilter(this.myCurrencyFilter);
            criteria.AddFilter(this.myCreditorTypeFilter);
            criteria.AddFilter(this.myPurchaseAgentFilter);

            // The four filters share one SearchCriteria, so their conditions come back as one
            // fragment.
            string whereValue = criteria.BuildSQL(cmd);

            string agentWhereSql = string.Empty;

            // The restriction comes from the UserAuthentication instance for this database setting
            // and is built on the caller's column. The same user rule can therefore target a
            // document's agent, such as A.PurchaseAgent, or the creditor's agent, such as
            // Creditor.PurchaseAgent.
            if (!isMasterTable)
            {
                //filter agent restriction
                agentWhereSql = UserAuthentication.GetOrCreate(this.myDBSetting).FilterAgent.BuildPurchaseAgentSQL(cmd, purchaseAgentColumnName);
            }

            // The restriction is joined to the filters with a plain AND and no parentheses around
            // either part.
            if (whereValue.Length > 0)
            {
                if (agentWhereSql.Length > 0)
                {
                    whereValue += " AND " + agentWhereSql;
                }

                return whereValue;
            }
            else
            {
                if (agentWhereSql.Length > 0)
                {
                    return agentWhereSql;
                }
                else
                {
                    return "";
                }
            }
        }

        private string OrParamGenerator(ArrayList item, string name, SqlCommand cmd)
        {
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < item.Count; i++)
            {
                string paramName = "@" + name + i;
                sb.Append(" OR Creditor.AccNo = " + paramName);
                // item[i].ToString() throws NullReferenceException for a null element. Parameter
                // types are inferred by AddWithValue from the string.
                cmd.Parameters.AddWithValue(paramName, item[i].ToString());
            }

            return sb.ToString();
        }

        /// <summary>
        /// Builds an extra condition for the brought-forward knock-off branches. It combines the
        /// report filters and the user's agent restriction on columnNameIn with a test that
        /// columnNameNotIn is null or outside that restriction. If either piece is empty, it
        /// returns " AND 1=0 ", which makes every branch using it return no rows.
        /// </summary>
        private string GetSqlFilterAgent(string columnNameIn, string columnNameNotIn)
        {
            string agentWhereSqlIn = this.GetWhereSql(new SqlCommand(), columnNameIn);
            string agentWhereSqlNotIn = UserAuthentication.GetOrCreate(this.myDBSetting).FilterAgent.BuildPurchaseAgentSQL(new SqlCommand(), columnNameNotIn);

            // The restriction is negated by text replacement: "Creditor.PurchaseAgent IN ("
            // becomes "Creditor.PurchaseAgent NOT IN (". Only that exact spelling, with one space
            // before IN, is changed; any other form is left as it was.
            agentWhereSqlNotIn = agentWhereSqlNotIn.Replace(columnNameNotIn + " IN (", columnNameNotIn + " NOT IN (");

            if (agentWhereSqlIn.Length > 0 && agentWhereSqlNotIn.Length > 0)
            {
                // Example with columnNameIn C.PurchaseAgent and columnNameNotIn
                // Creditor.PurchaseAgent: " AND W AND (Creditor.PurchaseAgent IS NULL OR
                // Creditor.PurchaseAgent NOT IN (...)) ", where W is GetWhereSql's text for
                // C.PurchaseAgent. The IS NULL test is needed because NOT IN is never true for a
                // null column.
                return " AND " + agentWhereSqlIn + "AND (" + columnNameNotIn + " IS NULL OR " + agentWhereSqlNotIn + ") ";
            }
            else
            {
                return " AND 1=0 ";
            }
        }

        protected override void QueryBalanceBF()
        {
            SqlConnection cn = new SqlConnection(this.myDBSetting.ConnectionString);

            SqlCommand cmd = new SqlCommand();
            cmd.Connection = cn;

            // Invoice and debit-note branches filter on the document's own agent, A.PurchaseAgent,
            // through whereValue, whose parameters are bound to cmd. The remaining branches use
            // whereValue2, built on the creditor's agent column.
            string whereValue = this.GetWhereSql(cmd, "A.PurchaseAgent");
            if (whereValue.Length != 0)
            {
                whereValue = "AND " + whereValue;
            }

            string whereValue2 = this.GetWhereSql(new SqlCommand(), "Creditor.PurchaseAgent");
            if (whereValue2.Length != 0)
            {
                whereValue2 = "AND " + whereValue2;
            }

            // These are two variants of the agent test for the knock-off branches. sqlNotIn keeps
            // rows whose knocked-off document's agent (C) passes the restriction while the
            // creditor's agent is null or fails it. sqlNotIn2 is the mirror, with the creditor's
            // agent passing and C's agent null or failing.
            string sqlNotIn = this.GetSqlFilterAgent("C.PurchaseAgent", "Creditor.PurchaseAgent");
            string sqlNotIn2 = this.GetSqlFilterAgent("Creditor.PurchaseAgent", "C.PurchaseAgent");

            // Date tests are templates with the table alias as {0};
            // string.Format(dateFilterTemplate, "A") gives "A.DocDate < @FromDate ". The trailing
            // space matters because the next fragment is appended straight after it.
            string dateFilterTemplate = @"{0}.DocDate < @FromDate ";
            string dateFilterTemplateFrom = @"{0}.DocDate >= @FromDate ";
            string dateFilterTemplateTo = @"{0}.DocDate <= @ToDate ";

            // With IsUseDocDate2, the templates compare DocDate2 and fall back to DocDate when it
            // is null. Only template-built tests switch. Branches that write A.DocDate < @FromDate
            // directly, such as payments, refunds and contras, keep using DocDate.
            if (this.IsUseDocDate2)
            {
                dateFilterTemplate = @"ISNULL({0}.DocDate2, {0}.DocDate) < @FromDate ";
                dateFilterTemplateFrom = @"ISNULL({0}.DocDate2, {0}.DocDate) >= @FromDate ";
                dateFilterTemplateTo = @"ISNULL({0}.DocDate2, {0}.DocDate) <= @ToDate ";
            }

            string sql;

            // Outside LocalCurrencyByDocument, each branch returns CreditorCode and Amount only.
            // The else branch adds LocalAmount, so the two statements differ in column count, and
            // any text appended later must match the variant chosen here.
            if (myMultiCurrencyMethod != MultiCurrencyMethod.LocalCurrencyByDocument)
            {
                // Every branch keeps only uncancelled documents (Cancelled = 'F') with a positive
                // amount. The last two branches take payment and refund detail lines flagged
                // IsRCHQ whose RCHQDate is on or after @FromDate while the document itself is
                // older. Payments give a negative CreditorPaymentAmt sum and refunds a positive
                // one.
                sql = @"SELECT A.CreditorCode, SUM(A.NetTotal) As Amount FROM APInvoice A 
                    INNER JOIN Creditor ON A.CreditorCode = Creditor.AccNo 
                    WHERE " + string.Format(dateFilterTemplate, "A") + whereValue + @"AND A.NetTotal > 0 AND A.Cancelled = 'F' GROUP BY A.CreditorCode  
                    UNION ALL SELECT A.CreditorCode, SUM(A.NetTotal) As Amount FROM APDN A 
                    INNER JOIN Creditor ON A.CreditorCode = Creditor.AccNo WHERE " + string.Format(dateFilterTemplate, "A") + whereValue + @"AND A.NetTotal > 0 AND A.Cancelled = 'F' GROUP BY A.CreditorCode 
                    UNION ALL SELECT A.CreditorCode, SUM(A.PaymentAmt) As Amount FROM APRefund A 
                    INNER JOIN Creditor ON A.CreditorCode = Creditor.AccNo WHERE A.DocDate < @FromDate " + whereValue2 + @"AND A.PaymentAmt > 0 AND A.Cancelled = 'F' GROUP BY A.CreditorCode
                    UNION ALL SELECT A.CreditorCode, -SUM(A.PaymentAmt) As Amount FROM APPayment A 
                    INNER JOIN Creditor ON A.CreditorCode = Creditor.AccNo WHERE A.DocDate < @FromDate " + whereValue2 + @"AND A.PaymentAmt > 0 AND A.Cancelled = 'F' GROUP BY A.CreditorCode
                    UNION ALL SELECT A.CreditorCode, -SUM(A.NetTotal) As Amount FROM APCN A 
                    INNER JOIN Creditor ON A.CreditorCode = Creditor.AccNo WHERE " + string.Format(dateFilterTemplate, "A") + whereValue2 + @"AND A.NetTotal > 0 AND A.Cancelled = 'F' GROUP BY A.CreditorCode 
                    UNION ALL SELECT A.CreditorCode, -SUM(A.NetTotal) As Amount FROM ARAPContra A 
                    INNER JOIN Creditor ON A.CreditorCode = Creditor.AccNo WHERE A.DocDate < @FromDate " + whereValue2 + @"AND A.NetTotal > 0 AND A.Cancelled = 'F' GROUP BY A.CreditorCode  
                    UNION ALL SELECT A.CreditorCode, -SUM(C.CreditorPaymentAmt) As Amount FROM APPayment A 
                    INNER JOIN Creditor ON A.CreditorCode = Creditor.AccNo INNER JOIN APPaymentDTL C ON A.DocKey = C.DocKey 
                    WHERE C.IsRCHQ = 'T' AND C.RCHQDate >= @FromDate AND A.DocDate < @FromDate " + whereValue2 + @"AND C.PaymentAmt > 0 AND A.Cancelled = 'F' GROUP BY A.CreditorCode 
                    UNION ALL SELECT A.CreditorCode, SUM(C.CreditorPaymentAmt) As Amount FROM APRefund A 
                    INNER JOIN Creditor ON A.CreditorCode = Creditor.AccNo INNER JOIN APRefundDTL C ON A.DocKey = C.DocKey 
                    WHERE C.IsRCHQ = 'T' AND C.RCHQDate >= @FromDate AND A.DocDate < @FromDate " + whereValue2 + @"AND C.PaymentAmt > 0 AND A.Cancelled = 'F' GROUP BY A.CreditorCode ";
            }
            else
            {
                // Same branches with LocalAmount added. Document totals use LocalNetTotal,
                // LocalPaymentAmt or, for contras, APLocalNetTotal. The returned-cheque lines
                // compute it as C.PaymentAmt times the document's ToHomeRate, so 100 at a rate of
                // 4.2 gives 420.
                sql = @"SELECT A.CreditorCode, SUM(A.NetTotal) As Amount, SUM(A.LocalNetTotal) AS LocalAmount FROM APInvoice A 
                    INNER JOIN Creditor ON A.CreditorCode = Creditor.AccNo 
                    WHERE " + string.Format(dateFilterTemplate, "A") + whereValue + @"AND A.NetTotal > 0 AND A.Cancelled = 'F' GROUP BY A.CreditorCode  
                    UNION ALL SELECT A.CreditorCode, SUM(A.NetTotal) As Amount, SUM(A.LocalNetTotal) AS LocalAmount FROM APDN A 
                    INNER JOIN Creditor ON A.CreditorCode = Creditor.AccNo WHERE " + string.Format(dateFilterTemplate, "A") + whereValue + @"AND A.NetTotal > 0 AND A.Cancelled = 'F' GROUP BY A.CreditorCode 
                    UNION ALL SELECT A.CreditorCode, SUM(A.PaymentAmt) As Amount, SUM(A.LocalPaymentAmt) AS LocalAmount FROM APRefund A 
                    INNER JOIN Creditor ON A.CreditorCode = Creditor.AccNo WHERE A.DocDate < @FromDate " + whereValue2 + @"AND A.PaymentAmt > 0 AND A.Cancelled = 'F' GROUP BY A.CreditorCode
                    UNION ALL SELECT A.CreditorCode, -SUM(A.PaymentAmt) As Amount, -SUM(A.LocalPaymentAmt) AS LocalAmount FROM APPayment A 
                    INNER JOIN Creditor ON A.CreditorCode = Creditor.AccNo WHERE A.DocDate < @FromDate " + whereValue2 + @"AND A.PaymentAmt > 0 AND A.Cancelled = 'F' GROUP BY A.CreditorCode
                    UNION ALL SELECT A.CreditorCode, -SUM(A.NetTotal) As Amount, -SUM(A.LocalNetTotal) AS LocalAmount FROM APCN A 
                    INNER JOIN Creditor ON A.CreditorCode = Creditor.AccNo WHERE " + string.Format(dateFilterTemplate, "A") + whereValue2 + @"AND A.NetTotal > 0 AND A.Cancelled = 'F' GROUP BY A.CreditorCode 
                    UNION ALL SELECT A.CreditorCode, -SUM(A.NetTotal) As Amount, -SUM(A.APLocalNetTotal) AS LocalAmount FROM ARAPContra A 
                    INNER JOIN Creditor ON A.CreditorCode = Creditor.AccNo WHERE A.DocDate < @FromDate " + whereValue2 + @"AND A.NetTotal > 0 AND A.Cancelled = 'F' GROUP BY A.CreditorCode
                    UNION ALL SELECT A.CreditorCode, -SUM(C.CreditorPaymentAmt) As Amount, -SUM(C.PaymentAmt * A.ToHomeRate) AS LocalAmount FROM APPayment A 
                    INNER JOIN Creditor ON A.CreditorCode = Creditor.AccNo INNER JOIN APPaymentDTL C ON A.DocKey = C.DocKey 
                    WHERE C.IsRCHQ = 'T' AND C.RCHQDate >= @FromDate AND A.DocDate < @FromDate " + whereValue2 + @"AND C.PaymentAmt > 0 AND A.Cancelled = 'F' GROUP BY A.CreditorCode 
                    UNION ALL SELECT A.CreditorCode, SUM(C.CreditorPaymentAmt) As Amount, SUM(C.PaymentAmt * A.ToHomeRate) AS LocalAmount FROM APRefund A 
                    INNER JOIN Creditor ON A.CreditorCode = Creditor.AccNo INNER JOIN APRefundDTL C ON A.DocKey = C.DocKey 
                    WHERE C.IsRCHQ = 'T' AND C.RCHQDate >= @FromDate AND A.DocDate < @FromDate " + whereValue2 + @"AND C.PaymentAmt > 0 AND A.Cancelled = 'F' GROUP BY A.CreditorCode ";
            }

            // When the user's purchase filter is enabled, knock-off rows are appended. The first
            // group subtracts knock-off amounts, filtered by sqlNotIn, where the settling document
            // is before @FromDate and the knocked-off invoice or debit note is either before
            // @FromDate or between @FromDate and @ToDate. The second group adds amounts, filtered
            // by sqlNotIn2, with the knocked-off document before or on/after @FromDate and no
            // upper bound.
            if (UserAuthentication.GetOrCreate(this.myDBSetting).FilterAgent.EnablePurchaseFilter)
            {
                if (myMultiCurrencyMethod != MultiCurrencyMethod.LocalCurrencyByDocument)
                {
                    // This text begins with UNION ALL, relying on the statement above ending in a
                    // space after its last GROUP BY. It also ends with UNION ALL, so the next
                    // assignment must start with a SELECT. For credit-note knock-offs, the
                    // settling document's date also goes through the template, so IsUseDocDate2
                    // applies to it.
                    sql += @"UNION ALL SELECT A.CreditorCode, -SUM(B.Amount) AS Amount FROM APPayment A 
                    INNER JOIN APPaymentKnockOff B ON A.DocKey = B.DocKey INNER JOIN APInvoice C ON B.KnockOffDocKey = C.DocKey
                    INNER JOIN Creditor ON A.CreditorCode = Creditor.AccNo WHERE ((A.DocDate < @FromDate AND " + string.Format(dateFilterTemplate, "C") + @") OR (A.DocDate < @FromDate AND " + string.Format(dateFilterTemplateFrom, "C") + "AND " + string.Format(dateFilterTemplateTo, "C") + ")) " + sqlNotIn + @"GROUP BY A.CreditorCode
                    UNION ALL SELECT A.CreditorCode, -SUM(B.Amount) AS Amount FROM APPayment A 
                    INNER JOIN APPaymentKnockOff B ON A.DocKey = B.DocKey INNER JOIN APDN C ON B.KnockOffDocKey = C.DocKey
                    INNER JOIN Creditor ON A.CreditorCode = Creditor.AccNo WHERE ((A.DocDate < @FromDate AND " + string.Format(dateFilterTemplate, "C") + @") OR (A.DocDate < @FromDate AND " + string.Format(dateFilterTemplateFrom, "C") + "AND " + string.Format(dateFilterTemplateTo, "C") + ")) " + sqlNotIn + @"GROUP BY A.CreditorCode 
                    UNION ALL SELECT A.CreditorCode, -SUM(B.Amount) AS Amount FROM APCN A 
                    INNER JOIN APCNKnockOff B ON A.DocKey = B.DocKey INNER JOIN APInvoice C ON B.KnockOffDocKey = C.DocKey
                    INNER JOIN Creditor ON A.CreditorCode = Creditor.AccNo WHERE ((" + string.Format(dateFilterTemplate, "A") + "AND " + string.Format(dateFilterTemplate, "C") + ") OR (" + string.Format(dateFilterTemplate, "A") + "AND " + string.Format(dateFilterTemplateFrom, "C") + "AND " + string.Format(dateFilterTemplateTo, "C") + ")) " + sqlNotIn + @"GROUP BY A.CreditorCode 
                    UNION ALL SELECT A.CreditorCode, -SUM(B.Amount) AS Amount FROM APCN A 
                    INNER JOIN APCNKnockOff B ON A.DocKey = B.DocKey INNER JOIN APDN C ON B.KnockOffDocKey = C.DocKey
                    INNER JOIN Creditor ON A.CreditorCode = Creditor.AccNo WHERE ((" + string.Format(dateFilterTemplate, "A") + "AND " + string.Format(dateFilterTemplate, "C") + ") OR (" + string.Format(dateFilterTemplate, "A") + "AND " + string.Format(dateFilterTemplateFrom, "C") + "AND " + string.Format(dateFilterTemplateTo, "C") + ")) " + sqlNotIn + @"GROUP BY A.CreditorCode 
                    UNION ALL SELECT A.CreditorCode, -SUM(B.Amount) AS Amount FROM ARAPContra A 
                    INNER JOIN APContraKnockOff B ON A.DocKey = B.DocKey INNER JOIN APInvoice C ON B.KnockOffDocKey = C.DocKey
                    INNER JOIN Creditor ON A.CreditorCode = Creditor.AccNo WHERE ((A.DocDate < @FromDate AND " + string.Format(dateFilterTemplate, "C") + @") OR (A.DocDate < @FromDate AND " + string.Format(dateFilterTemplateFrom, "C") + "AND " + string.Format(dateFilterTemplateTo, "C") + ")) " + sqlNotIn + @"GROUP BY A.CreditorCode 
                    UNION ALL SELECT A.CreditorCode, -SUM(B.Amount) AS Amount FROM ARAPContra A 
                    INNER JOIN APContraKnockOff B ON A.DocKey = B.DocKey INNER JOIN APDN C ON B.KnockOffDocKey = C.DocKey
                    INNER JOIN Creditor ON A.CreditorCode = Creditor.AccNo WHERE ((A.DocDate < @FromDate AND " + string.Format(dateFilterTemplate, "C") + @") OR (A.DocDate < @FromDate AND " + string.Format(dateFilterTemplateFrom, "C") + "AND " + string.Format(dateFilterTemplateTo, "C") + ")) " + sqlNotIn + @"GROUP BY A.CreditorCode 
                    UNION ALL ";

                    // The adding group mirrors the subtracting one but uses sqlNotIn2 and drops
                    // the @ToDate bound, so its second date test is only that C is on or after
                    // @FromDate.
                    sql = sql + @"SELECT A.CreditorCode, SUM(B.Amount) AS Amount FROM APPayment A 
                    INNER JOIN APPaymentKnockOff B ON A.DocKey = B.DocKey INNER JOIN APInvoice C ON B.KnockOffDocKey = C.DocKey
                    INNER JOIN Creditor ON A.CreditorCode = Creditor.AccNo WHERE ((A.DocDate < @FromDate AND " + string.Format(dateFilterTemplate, "C") + @") OR (A.DocDate < @FromDate AND " + string.Format(dateFilterTemplateFrom, "C") + @")) " + sqlNotIn2 + @"GROUP BY A.CreditorCode
                    UNION ALL SELECT A.CreditorCode, SUM(B.Amount) AS Amount FROM APPayment A 
                    INNER JOIN APPaymentKnockOff B ON A.DocKey = B.DocKey INNER JOIN APDN C ON B.KnockOffDocKey = C.DocKey
                    INNER JOIN Creditor ON A.CreditorCode = Creditor.AccNo WHERE ((A.DocDate < @FromDate AND " + string.Format(dateFilterTemplate, "C") + @") OR (A.DocDate < @FromDate AND " + string.Format(dateFilterTemplateFrom, "C") + @")) " + sqlNotIn2 + @"GROUP BY A.CreditorCode 
                    UNION ALL SELECT A.CreditorCode, SUM(B.Amount) AS Amount FROM APCN A 
                    INNER JOIN APCNKnockOff B ON A.DocKey = B.DocKey INNER JOIN APInvoice C ON B.KnockOffDocKey = C.DocKey
                    INNER JOIN Creditor ON A.CreditorCode = Creditor.AccNo WHERE ((" + string.Format(dateFilterTemplate, "A") + "AND " + string.Format(dateFilterTemplate, "C") + ") OR (" + string.Format(dateFilterTemplate, "A") + "AND " + string.Format(dateFilterTemplateFrom, "C") + ")) " + sqlNotIn2 + @"GROUP BY A.CreditorCode 
                    UNION ALL SELECT A.CreditorCode, SUM(B.Amount) AS Amount FROM APCN A 
                    INNER JOIN APCNKnockOff B ON A.DocKey = B.DocKey INNER JOIN APDN C ON B.KnockOffDocKey = C.DocKey
                    INNER JOIN Creditor ON A.CreditorCode = Creditor.AccNo WHERE ((" + string.Format(dateFilterTemplate, "A") + "AND " + string.Format(dateFilterTemplate, "C") + ") OR (" + string.Format(dateFilterTemplate, "A") + "AND " + string.Format(dateFilterTemplateFrom, "C") + ")) " + sqlNotIn2 + @"GROUP BY A.CreditorCode 
                    UNION ALL SELECT A.CreditorCode, SUM(B.Amount) AS Amount FROM ARAPContra A 
                    INNER JOIN APContraKnockOff B ON A.DocKey = B.DocKey INNER JOIN APInvoice C ON B.KnockOffDocKey = C.DocKey
                    INNER JOIN Creditor ON A.CreditorCode = Creditor.AccNo WHERE ((A.DocDate < @FromDate AND " + string.Format(dateFilterTemplate, "C") + @") OR (A.DocDate < @FromDate AND " + string.Format(dateFilterTemplateFrom, "C") + @")) " + sqlNotIn2 + @"GROUP BY A.CreditorCode 
                    UNION ALL SELECT A.CreditorCode, SUM(B.Amount) AS Amount FROM ARAPContra A 
                    INNER JOIN APContraKnockOff B ON A.DocKey = B.DocKey INNER JOIN APDN C ON B.KnockOffDocKey = C.DocKey
                    INNER JOIN Creditor ON A.CreditorCode = Creditor.AccNo WHERE ((A.DocDate < @FromDate AND " + string.Format(dateFilterTemplate, "C") + @") OR (A.DocDate < @FromDate AND " + string.Format(dateFilterTemplateFrom, "C") + @")) " + sqlNotIn2 + @"GROUP BY A.CreditorCode ";
                }
                else
                {
                    // The local-currency version joins each knock-off's detail rows (D) and sums
                    // D.Amount plus the detail's local amount. Every branch therefore keeps the
                    // three-column shape of the local statement above.
                    sql += @"UNION ALL SELECT A.CreditorCode, -SUM(D.Amount) AS Amount, -SUM(D.LocalPaymentAmt) AS LocalAmount FROM APPayment A 
                    INNER JOIN APPaymentKnockOff B ON A.DocKey = B.DocKey INNER JOIN APInvoice C ON B.KnockOffDocKey = C.DocKey
                    INNER JOIN APPaymentKnockOffDetail D ON B.KnockOffKey = D.KnockOffKey
                    INNER JOIN Creditor ON A.CreditorCode = Creditor.AccNo WHERE ((A.DocDate < @FromDate AND " + string.Format(dateFilterTemplate, "C") + @") OR (A.DocDate < @FromDate AND " + string.Format(dateFilterTemplateFrom, "C") + "AND " + string.Format(dateFilterTemplateTo, "C") + ")) " + sqlNotIn + @"GROUP BY A.CreditorCode
                    UNION ALL SELECT A.CreditorCode, -SUM(D.Amount) AS Amount, -SUM(D.LocalPaymentAmt) AS LocalAmount FROM APPayment A 
                    INNER JOIN APPaymentKnockOff B ON A.DocKey = B.DocKey INNER JOIN APDN C ON B.KnockOffDocKey = C.DocKey
                    INNER JOIN APPaymentKnockOffDetail D ON B.KnockOffKey = D.KnockOffKey
                    INNER JOIN Creditor ON A.CreditorCode = Creditor.AccNo WHERE ((A.DocDate < @FromDate AND " + string.Format(dateFilterTemplate, "C") + @") OR (A.DocDate < @FromDate AND " + string.Format(dateFilterTemplateFrom, "C") + "AND " + string.Format(dateFilterTemplateTo, "C") + ")) " + sqlNotIn + @"GROUP BY A.CreditorCode 
                    UNION ALL SELECT A.CreditorCode, -SUM(D.Amount) AS Amount, -SUM(D.LocalCNAmt) AS LocalAmount FROM APCN A 
                    INNER JOIN APCNKnockOff B ON A.DocKey = B.DocKey INNER JOIN APInvoice C ON B.KnockOffDocKey = C.DocKey
                    INNER JOIN APCNKnockOffDetail D ON B.KnockOffKey = D.KnockOffKey
                    INNER JOIN Creditor ON A.CreditorCode = Creditor.AccNo WHERE ((" + string.Format(dateFilterTemplate, "A") + "AND " + string.Format(dateFilterTemplate, "C") + ") OR (" + string.Format(dateFilterTemplate, "A") + "AND " + string.Format(dateFilterTemplateFrom, "C") + "AND " + string.Format(dateFilterTemplateTo, "C") + @")) " + sqlNotIn + @"GROUP BY A.CreditorCode 
                    UNION ALL SELECT A.CreditorCode, -SUM(D.Amount) AS Amount, -SUM(D.LocalCNAmt) AS LocalAmount FROM APCN A 
                    INNER JOIN APCNKnockOff B ON A.DocKey = B.DocKey INNER JOIN APDN C ON B.KnockOffDocKey = C.DocKey
                    INNER JOIN APCNKnockOffDetail D ON B.KnockOffKey = D.KnockOffKey
                    INNER JOIN Creditor ON A.CreditorCode = Creditor.AccNo WHERE ((" + string.Format(dateFilterTemplate, "A") + "AND " + string.Format(dateFilterTemplate, "C") + ") OR (" + string.Format(dateFilterTemplate, "A") + "AND " + string.Format(dateFilterTemplateFrom, "C") + "AND " + string.Format(dateFilterTemplateTo, "C") + ")) " + sqlNotIn + @"GROUP BY A.CreditorCode 
                    UNION ALL SELECT A.CreditorCode, -SUM(D.Amount) AS Amount, -SUM(D.LocalContraAmt) AS LocalAmount FROM ARAPContra A 
                    INNER JOIN APContraKnockOff B ON A.DocKey = B.DocKey INNER JOIN APInvoice C ON B.KnockOffDocKey = C.DocKey
                    INNER JOIN APContraKnockOffDetail D ON B.KnockOffKey = D.KnockOffKey
                    INNER JOIN Creditor ON A.CreditorCode = Creditor.AccNo WHERE ((A.DocDate < @FromDate AND " + string.Format(dateFilterTemplate, "C") + @") OR (A.DocDate < @FromDate AND " + string.Format(dateFilterTemplateFrom, "C") + "AND " + string.Format(dateFilterTemplateTo, "C") + ")) " + sqlNotIn + @"GROUP BY A.CreditorCode 
                    UNION ALL SELECT A.CreditorCode, -SUM(D.Amount) AS Amount, -SUM(D.LocalContraAmt) AS LocalAmount FROM ARAPContra A 
                    INNER JOIN APContraKnockOff B ON A.DocKey = B.DocKey INNER JOIN APDN C ON B.KnockOffDocKey = C.DocKey
                    INNER JOIN APContraKnockOffDetail D ON B.KnockOffKey = D.KnockOffKey
                    INNER JOIN Creditor ON A.CreditorCode = Creditor.AccNo WHERE ((A.DocDate < @FromDate AND " + string.Format(dateFilterTemplate, "C") + @") OR (A.DocDate < @FromDate AND " + string.Format(dateFilterTemplateFrom, "C") + "AND " + string.Format(dateFilterTemplateTo, "C") + ")) " + sqlNotIn + @"GROUP BY A.CreditorCode 
                    UNION ALL ";

                    // Local mirror group, with positive sums filtered by sqlNotIn2, matching the
                    // non-local mirror above, including the missing @ToDate bound.
                    sql = sql + @"SELECT A.CreditorCode, SUM(D.Amount) AS Amount, SUM(D.LocalPaymentAmt) AS LocalAmount FROM APPayment A 
                    INNER JOIN APPaymentKnockOff B ON A.DocKey = B.DocKey INNER JOIN APInvoice C ON B.KnockOffDocKey = C.DocKey
                    INNER JOIN APPaymentKnockOffDetail D ON B.KnockOffKey = D.KnockOffKey
                    INNER JOIN Creditor ON A.CreditorCode = Creditor.AccNo WHERE ((A.DocDate < @FromDate AND " + string.Format(dateFilterTemplate, "C") + @") OR (A.DocDate < @FromDate AND " + string.Format(dateFilterTemplateFrom, "C") + @")) " + sqlNotIn2 + @"GROUP BY A.CreditorCode
                    UNION ALL SELECT A.CreditorCode, SUM(D.Amount) AS Amount, SUM(D.LocalPaymentAmt) AS LocalAmount  FROM APPayment A 
                    INNER JOIN APPaymentKnockOff B ON A.DocKey = B.DocKey INNER JOIN APDN C ON B.KnockOffDocKey = C.DocKey
                    INNER JOIN APPaymentKnockOffDetail D ON B.KnockOffKey = D.KnockOffKey
                    INNER JOIN Creditor ON A.CreditorCode = Creditor.AccNo WHERE ((A.DocDate < @FromDate AND " + string.Format(dateFilterTemplate, "C") + @") OR (A.DocDate < @FromDate AND " + string.Format(dateFilterTemplateFrom, "C") + @")) " + sqlNotIn2 + @"GROUP BY A.CreditorCode 
                    UNION ALL SELECT A.CreditorCode, SUM(D.Amount) AS Amount, SUM(D.LocalCNAmt) AS LocalAmount FROM APCN A 
                    INNER JOIN APCNKnockOff B ON A.DocKey = B.DocKey INNER JOIN APInvoice C ON B.KnockOffDocKey = C.DocKey
                    INNER JOIN APCNKnockOffDetail D ON B.KnockOffKey = D.KnockOffKey
                    INNER JOIN Creditor ON A.CreditorCode = Creditor.AccNo WHERE ((" + string.Format(dateFilterTemplate, "A") + "AND " + string.Format(dateFilterTemplate, "C") + ") OR (" + string.Format(dateFilterTemplate, "A") + "AND " + string.Format(dateFilterTemplateFrom, "C") + @")) " + sqlNotIn2 + @"GROUP BY A.CreditorCode 
                    UNION ALL SELECT A.CreditorCode, SUM(D.Amount) AS Amount, SUM(D.LocalCNAmt) AS LocalAmount FROM APCN A 
                    INNER JOIN APCNKnockOff B ON A.DocKey = B.DocKey INNER JOIN APDN C ON B.KnockOffDocKey = C.DocKey
                    INNER JOIN APCNKnockOffDetail D ON B.KnockOffKey = D.KnockOffKey
                    INNER JOIN Creditor ON A.CreditorCode = Creditor.AccNo WHERE ((" + string.Format(dateFilterTemplate, "A") + "AND " + string.Format(dateFilterTemplate, "C") + ") OR (" + string.Format(dateFilterTemplate, "A") + "AND " + string.Format(dateFilterTemplateFrom, "C") + @")) " + sqlNotIn2 + @"GROUP BY A.CreditorCode 
                    UNION ALL SELECT A.CreditorCode, SUM(D.Amount) AS Amount, SUM(D.LocalContraAmt) AS LocalAmount FROM ARAPContra A 
                    INNER JOIN APContraKnockOff B ON A.DocKey = B.DocKey INNER JOIN APInvoice C ON B.KnockOffDocKey = C.DocKey
                    INNER JOIN APContraKnockOffDetail D ON B.KnockOffKey = D.KnockOffKey
                    INNER JOIN Creditor ON A.CreditorCode = Creditor.AccNo WHERE ((A.DocDate < @FromDate AND " + string.Format(dateFilterTemplate, "C") + @") OR (A.DocDate < @FromDate AND " + string.Format(dateFilterTemplateFrom, "C") + @")) " + sqlNotIn2 + @"GROUP BY A.CreditorCode 
                    UNION ALL SELECT A.CreditorCode, SUM(D.Amount) AS Amount, SUM(D.LocalContraAmt) AS LocalAmount FROM ARAPContra A 
                    INNER JOIN APContraKnockOff B ON A.DocKey = B.DocKey INNER JOIN APDN C ON B.KnockOffDocKey = C.DocKey
                    INNER JOIN APContraKnockOffDetail D ON B.KnockOffKey = D.KnockOffKey
                    INNER JOIN Creditor ON A.CreditorCode = Creditor.AccNo WHERE ((A.DocDate < @FromDate AND " + string.Format(dateFilterTemplate, "C") + @") OR (A.DocDate < @FromDate AND " + string.Format(dateFilterTemplateFrom, "C") + @")) " + sqlNotIn2 + @"GROUP BY A.CreditorCode ";
                }

                // @ToDate is bound only in this branch because the knock-off text is the only part
                // of this statement that refers to it.
                cmd.Parameters.AddWithValue("@ToDate", myToDate);
            }

            // The gain/loss commands exist only in LocalCurrencyByDocument mode. Elsewhere they
            // stay null and are never used.
            SqlCommand cmd2 = null;
            SqlCommand cmd3 = null;

            if (myMultiCurrencyMethod == MultiCurrencyMethod.LocalCurrencyByDocument)
            {
                cmd2 = new SqlCommand();
                cmd2.Connection = cn;

                cmd3 = new SqlCommand();
                cmd3.Connection = cn;

                // Document-level gain/loss filters on B.PurchaseAgent, the agent of the invoice or
                // debit note, while creditor-level gain/loss filters on the creditor's agent. Each
                // uses its own command, so their parameters stay separate.
                string whereValue2Local = this.GetWhereSql(cmd2, "B.PurchaseAgent");
                if (whereValue2Local.Length != 0)
                {
                    whereValue2Local = "AND " + whereValue2Local;
                }

                string whereValue3Local = this.GetWhereSql(cmd3, "Creditor.PurchaseAgent");
                if (whereValue3Local.Length != 0)
                {
                    whereValue3Local = "AND " + whereValue3Local;
                }

                // Sums per creditor the AP-category revaluation gain/loss for invoices and debit
                // notes, dated before @FromDate, from FCRevalueDocument and
                // UnrealizedGainLossDocument. Each type code is paired with the join to its table,
                // such as 'PB' with APInvoice. Unrealized rows appear twice, as GainLoss and
                // negated, under identical filters, so in this total they offset each other and
                // only FCRevalue entries remain.
                string gainlossBfDocAgentSql = @"SELECT A.CreditorCode, SUM(A.GainLoss) AS TotalBFGainLoss FROM (SELECT A.AccNo AS CreditorCode, A.GainLoss 
                    FROM FCRevalueDocument A INNER JOIN Creditor ON A.AccNo = Creditor.AccNo
                    INNER JOIN APInvoice B ON A.DocKey = B.DocKey
                    INNER JOIN FCRevalue C ON A.FCRevalueKey = C.FCRevalueKey
                    WHERE A.Category = 'AP' AND A.DocType = 'PB' AND C.DocDate < @FromDate AND A.GainLoss != 0 " + whereValue2Local + @"UNION ALL SELECT A.AccNo AS CreditorCode, A.GainLoss 
                    FROM FCRevalueDocument A INNER JOIN Creditor ON A.AccNo = Creditor.AccNo
                    INNER JOIN APDN B ON A.DocKey = B.DocKey
                    INNER JOIN FCRevalue C ON A.FCRevalueKey = C.FCRevalueKey
                    WHERE A.Category = 'AP' AND A.DocType = 'PD' AND C.DocDate < @FromDate AND A.GainLoss != 0  " + whereValue2Local + @"UNION ALL SELECT A.AccNo AS CreditorCode, A.GainLoss 
                    FROM UnrealizedGainLossDocument A INNER JOIN Creditor ON A.AccNo = Creditor.AccNo
                    INNER JOIN APInvoice B ON A.DocKey = B.DocKey
                    INNER JOIN UnrealizedGainLoss C ON A.UnrealizedGainLossKey = C.UnrealizedGainLossKey
                    WHERE A.Category = 'AP' AND A.DocType = 'PB' AND C.DocDate < @FromDate AND A.GainLoss != 0 " + whereValue2Local + @"UNION ALL SELECT A.AccNo AS CreditorCode, A.GainLoss 
                    FROM UnrealizedGainLossDocument A INNER JOIN Creditor ON A.AccNo = Creditor.AccNo
                    INNER JOIN APDN B ON A.DocKey = B.DocKey
                    INNER JOIN UnrealizedGainLoss C ON A.UnrealizedGainLossKey = C.UnrealizedGainLossKey
                    WHERE A.Category = 'AP' AND A.DocType = 'PD' AND C.DocDate < @FromDate AND A.GainLoss != 0 " + whereValue2Local +
                    @"UNION ALL SELECT A.AccNo AS CreditorCode, -A.GainLoss AS GainLoss 
                    FROM UnrealizedGainLossDocument A INNER JOIN Creditor ON A.AccNo = Creditor.AccNo
                    INNER JOIN APInvoice B ON A.DocKey = B.DocKey
                    INNER JOIN UnrealizedGainLoss C ON A.UnrealizedGainLossKey = C.UnrealizedGainLossKey
                    WHERE A.Category = 'AP' AND A.DocType = 'PB' AND C.DocDate < @FromDate AND A.GainLoss != 0 " + whereValue2Local + @"UNION ALL SELECT A.AccNo AS CreditorCode, -A.GainLoss AS GainLoss 
                    FROM UnrealizedGainLossDocument A INNER JOIN Creditor ON A.AccNo = Creditor.AccNo
                    INNER JOIN APDN B ON A.DocKey = B.DocKey
                    INNER JOIN UnrealizedGainLoss C ON A.UnrealizedGainLossKey = C.UnrealizedGainLossKey
                    WHERE A.Category = 'AP' AND A.DocType = 'PD' AND C.DocDate < @FromDate AND A.GainLoss != 0  " + whereValue2Local + @") A
                    GROUP BY A.CreditorCode";

                // Sums earlier gain/loss for payments, refunds, credit notes and contras:
                // revaluation entries before @FromDate plus realized differences from knock-off
                // details whose GainLossDate is before @FromDate. A realized row is the other
                // side's local amount minus the settling local amount; LocalInvoiceAmt 430 and
                // LocalPaymentAmt 420 give 10. Only unequal pairs are read. Where GainLoss != 0
                // sits in a join's ON clause, the INNER JOIN filters it the same way as WHERE.
                string gainlossBfCreditorAgentSql = @"SELECT A.CreditorCode, SUM(A.GainLoss) AS TotalBFGainLoss FROM (SELECT A.AccNo AS CreditorCode, A.GainLoss FROM FCRevalueDocument A INNER JOIN Creditor ON A.AccNo = Creditor.AccNo
                    INNER JOIN APPayment B ON A.DocKey = B.DocKey
                    INNER JOIN FCRevalue C ON A.FCRevalueKey = C.FCRevalueKey
                    WHERE A.Category = 'AP' AND A.DocType = 'PP' AND C.DocDate < @FromDate AND A.GainLoss != 0 " + whereValue3Local + @"UNION ALL SELECT A.AccNo AS CreditorCode, A.GainLoss FROM FCRevalueDocument A INNER JOIN Creditor ON A.AccNo = Creditor.AccNo
                    INNER JOIN APRefund B ON A.DocKey = B.DocKey
                    INNER JOIN FCRevalue C ON A.FCRevalueKey = C.FCRevalueKey
                    WHERE A.Category = 'AP' AND A.DocType = 'PF' AND C.DocDate < @FromDate AND A.GainLoss != 0 " + whereValue3Local + @"UNION ALL SELECT A.AccNo AS CreditorCode, A.GainLoss FROM FCRevalueDocument A INNER JOIN Creditor ON A.AccNo = Creditor.AccNo AND A.GainLoss != 0
                    INNER JOIN APCN B ON A.DocKey = B.DocKey
                    INNER JOIN FCRevalue C ON A.FCRevalueKey = C.FCRevalueKey
                    WHERE A.Category = 'AP' AND A.DocType = 'PC' AND C.DocDate < @FromDate " + whereValue3Local + @"UNION ALL SELECT A.AccNo AS CreditorCode, A.GainLoss FROM FCRevalueDocument A INNER JOIN Creditor ON A.AccNo = Creditor.AccNo AND A.GainLoss != 0
                    INNER JOIN ARAPContra B ON A.DocKey = B.DocKey
                    INNER JOIN FCRevalue C ON A.FCRevalueKey = C.FCRevalueKey
                    WHERE A.Category = 'AP' AND A.DocType = 'CT' AND C.DocDate < @FromDate " + whereValue3Local +
                    @"UNION ALL SELECT C.CreditorCode, (B.LocalInvoiceAmt - B.LocalPaymentAmt) AS GainLoss 
                    FROM APPaymentKnockOff A INNER JOIN APPaymentKnockOffDetail B ON A.KnockOffKey = B.KnockOffKey 
                    INNER JOIN APPayment C ON A.DocKey = C.DocKey INNER JOIN Creditor ON C.CreditorCode = Creditor.AccNo
                    WHERE B.LocalPaymentAmt != B.LocalInvoiceAmt AND A.GainLossDate < @FromDate " + whereValue3Local + @" UNION ALL SELECT C.CreditorCode, (B.LocalInvoiceAmt - B.LocalCNAmt) AS GainLoss 
                    FROM APCNKnockOff A INNER JOIN APCNKnockOffDetail B ON A.KnockOffKey = B.KnockOffKey 
                    INNER JOIN APCN C ON A.DocKey = C.DocKey INNER JOIN Creditor ON C.CreditorCode = Creditor.AccNo
                    WHERE B.LocalCNAmt != B.LocalInvoiceAmt AND A.GainLossDate < @FromDate " + whereValue3Local +
                    @"UNION ALL SELECT C.CreditorCode, (B.LocalRefundAmt - B.LocalPaymentAmt) AS GainLoss 
                    FROM APRefundKnockOff A INNER JOIN APRefundKnockOffDetail B ON A.KnockOffKey = B.KnockOffKey 
                    INNER JOIN APRefund C ON A.DocKey = C.DocKey INNER JOIN Creditor ON C.CreditorCode = Creditor.AccNo
                    WHERE B.LocalRefundAmt != B.LocalPaymentAmt AND A.GainLossDate < @FromDate " + whereValue3Local + @" UNION ALL SELECT C.CreditorCode, (B.LocalInvoiceAmt - B.LocalContraAmt) AS GainLoss 
                    FROM APContraKnockOff A 
                    INNER JOIN APContraKnockOffDetail B ON A.KnockOffKey = B.KnockOffKey 
                    INNER JOIN ARAPContra C ON A.DocKey = C.DocKey INNER JOIN Creditor ON C.CreditorCode = Creditor.AccNo
                    WHERE B.LocalContraAmt != B.LocalInvoiceAmt AND A.GainLossDate < @FromDate " + whereValue3Local + @"UNION ALL SELECT A.AccNo AS CreditorCode, A.GainLoss FROM UnrealizedGainLossDocument A INNER JOIN Creditor ON A.AccNo = Creditor.AccNo
                    INNER JOIN APPayment B ON A.DocKey = B.DocKey
                    INNER JOIN UnrealizedGainLoss C ON A.UnrealizedGainLossKey = C.UnrealizedGainLossKey
                    WHERE A.Category = 'AP' AND A.DocType = 'PP' AND C.DocDate < @FromDate AND A.GainLoss != 0 " + whereValue3Local + @" UNION ALL SELECT A.AccNo AS CreditorCode, A.GainLoss FROM UnrealizedGainLossDocument A INNER JOIN Creditor ON A.AccNo = Creditor.AccNo
                    INNER JOIN APRefund B ON A.DocKey = B.DocKey
                    INNER JOIN UnrealizedGainLoss C ON A.UnrealizedGainLossKey = C.UnrealizedGainLossKey
                    WHERE A.Category = 'AP' AND A.DocType = 'PF' AND C.DocDate < @FromDate AND A.GainLoss != 0 " + whereValue3Local + @" UNION ALL SELECT A.AccNo AS CreditorCode, A.GainLoss FROM UnrealizedGainLossDocument A INNER JOIN Creditor ON A.AccNo = Creditor.AccNo AND A.GainLoss != 0
                    INNER JOIN APCN B ON A.DocKey = B.DocKey
                    INNER JOIN UnrealizedGainLoss C ON A.UnrealizedGainLossKey = C.UnrealizedGainLossKey
                    WHERE A.Category = 'AP' AND A.DocType = 'PC' AND C.DocDate < @FromDate " + whereValue3Local + @" UNION ALL SELECT A.AccNo AS CreditorCode, A.GainLoss FROM UnrealizedGainLossDocument A INNER JOIN Creditor ON A.AccNo = Creditor.AccNo AND A.GainLoss != 0
                    INNER JOIN ARAPContra B ON A.DocKey = B.DocKey
                    INNER JOIN UnrealizedGainLoss C ON A.UnrealizedGainLossKey = C.UnrealizedGainLossKey
                    WHERE A.Category = 'AP' AND A.DocType = 'CT' AND C.DocDate < @FromDate " + whereValue3Local + @"UNION ALL SELECT A.AccNo AS CreditorCode, -A.GainLoss AS GainLoss FROM UnrealizedGainLossDocument A INNER JOIN Creditor ON A.AccNo = Creditor.AccNo
                    INNER JOIN APPayment B ON A.DocKey = B.DocKey
                    INNER JOIN UnrealizedGainLoss C ON A.UnrealizedGainLossKey = C.UnrealizedGainLossKey
                    WHERE A.Category = 'AP' AND A.DocType = 'PP' AND C.DocDate < @FromDate AND A.GainLoss != 0 " + whereValue3Local + @" UNION ALL SELECT A.AccNo AS CreditorCode, -A.GainLoss AS GainLoss FROM UnrealizedGainLossDocument A INNER JOIN Creditor ON A.AccNo = Creditor.AccNo
                    INNER JOIN APRefund B ON A.DocKey = B.DocKey
                    INNER JOIN UnrealizedGainLoss C ON A.UnrealizedGainLossKey = C.UnrealizedGainLossKey
                    WHERE A.Category = 'AP' AND A.DocType = 'PF' AND C.DocDate < @FromDate AND A.GainLoss != 0 " + whereValue3Local + @" UNION ALL SELECT A.AccNo AS CreditorCode, -A.GainLoss AS GainLoss FROM UnrealizedGainLossDocument A INNER JOIN Creditor ON A.AccNo = Creditor.AccNo AND A.GainLoss != 0
                    INNER JOIN APCN B ON A.DocKey = B.DocKey
                    INNER JOIN UnrealizedGainLoss C ON A.UnrealizedGainLossKey = C.UnrealizedGainLossKey
                    WHERE A.Category = 'AP' AND A.DocType = 'PC' AND C.DocDate < @FromDate " + whereValue3Local + @"UNION ALL SELECT A.AccNo AS CreditorCode, -A.GainLoss AS GainLoss FROM UnrealizedGainLossDocument A INNER JOIN Creditor ON A.AccNo = Creditor.AccNo AND A.GainLoss != 0
                    INNER JOIN ARAPContra B ON A.DocKey = B.DocKey
                    INNER JOIN UnrealizedGainLoss C ON A.UnrealizedGainLossKey = C.UnrealizedGainLossKey
                    WHERE A.Category = 'AP' AND A.DocType = 'CT' AND C.DocDate < @FromDate " + whereValue3Local + @") A
                    GROUP BY A.CreditorCode";

                // Each gain/loss command gets its own date parameters, since a SqlParameter can
                // belong to only one command's collection.
                cmd2.CommandText = gainlossBfDocAgentSql;
                cmd2.CommandTimeout = this.myCommandTimeOut;
                cmd2.Parameters.AddWithValue("@FromDate", myFromDate);
                cmd2.Parameters.AddWithValue("@ToDate", myToDate);

                cmd3.CommandText = gainlossBfCreditorAgentSql;
                cmd3.CommandTimeout = this.myCommandTimeOut;
                cmd3.Parameters.AddWithValue("@FromDate", myFromDate);
                cmd3.Parameters.AddWithValue("@ToDate", myToDate);
            }

            // The main statement is complete only at this point, after any knock-off text was
            // appended above.
            cmd.CommandText = sql;
            cmd.CommandTimeout = this.myCommandTimeOut;

            try
            {
                cn.Open();

                // @FromDate is added after Open but before Fill, which is when the command
                // actually runs. When the knock-off text is present, @ToDate was already added
                // earlier.
                cmd.Parameters.AddWithValue("@FromDate", myFromDate);

                SqlDataAdapter da = new SqlDataAdapter(cmd);
                da.Fill(myDsCreditorBalance, BALANCEBFTABLENAME);

                // The gain/loss adapters run on the same open connection one after another, each
                // filling its own table. A SqlException in any fill skips the fills after it.
                if (myMultiCurrencyMethod == MultiCurrencyMethod.LocalCurrencyByDocument)
                {
                    SqlDataAdapter daGainLossDocAgent = new SqlDataAdapter(cmd2);
                    daGainLossDocAgent.Fill(myDsCreditorBalance, GAINLOSSBFDOCAGENTTABLENAME);

                    SqlDataAdapter daGainLossCreditorAgent = new SqlDataAdapter(cmd3);
                    daGainLossCreditorAgent.Fill(myDsCreditorBalance, GAINLOSSBFCREDITORAGENTTABLENAME);
                }
            }
            catch (SqlException e)
            {
                DataError.HandleSqlException(e);
            }
            finally
            {
                cn.Close();
                cn.Dispose();
            }

            // Each gain/loss table is keyed on CreditorCode after filling. The outer GROUP BY
            // A.CreditorCode gives one row per creditor, which the key requires.
            if (myMultiCurrencyMethod == MultiCurrencyMethod.LocalCurrencyByDocument)
            {
                // Rows.Find on CreditorCode then returns a creditor's brought-forward gain/loss
                // directly.
                this.myDsCreditorBalance.Tables[GAINLOSSBFDOCAGENTTABLENAME].PrimaryKey = new DataColumn[] { this.myDsCreditorBalance.Tables[GAINLOSSBFDOCAGENTTABLENAME].Columns["CreditorCode"] };
                this.myDsCreditorBalance.Tables[GAINLOSSBFCREDITORAGENTTABLENAME].PrimaryKey = new DataColumn[] { this.myDsCreditorBalance.Tables[GAINLOSSBFCREDITORAGENTTABLENAME].Columns["CreditorCode"] };
            }
        }

        protected override void QueryMainTransaction()
        {
            SqlConnection cn = new SqlConnection(this.myDBSetting.ConnectionString);

            SqlCommand cmd = new SqlCommand();
            SqlCommand cmd2 = new SqlCommand();
            SqlCommand cmd3 = new SqlCommand();
            SqlCommand cmd4 = new SqlCommand();
            SqlCommand cmd5 = new SqlCommand();
            // The five commands share cn and run one after another on it inside the same try.
            cmd.Connection = cn;
            cmd2.Connection = cn;
            cmd3.Connection = cn;
            cmd4.Connection = cn;
            cmd5.Connection = cn;

            // Each statement gets its WHERE text from a GetWhereSql call on the command that will
            // run it, so filter parameters land on the right command. Only the first uses the
            // document's agent A.PurchaseAgent; the others use the creditor's agent.
            string whereValue = this.GetWhereSql(cmd, "A.PurchaseAgent");
            string whereValue2 = this.GetWhereSql(cmd2, "Creditor.PurchaseAgent");
            string whereValue3 = this.GetWhereSql(cmd3, "Creditor.PurchaseAgent");
            string whereValue4 = this.GetWhereSql(cmd4, "Creditor.PurchaseAgent");
            string whereValue5 = this.GetWhereSql(cmd5, "Creditor.PurchaseAgent");

            // Each non-empty fragment gains a leading AND because it is spliced after fixed
            // conditions already in its WHERE clause.
            if (whereValue.Length != 0)
            {
                whereValue = "AND " + whereValue;
            }

            if (whereValue2.Length != 0)
            {
                whereValue2 = "AND " + whereValue2;
            }

            if (whereValue3.Length != 0)
            {
                whereValue3 = "AND " + whereValue3;
            }

            if (whereValue4.Length != 0)
            {
                whereValue4 = "AND " + whereValue4;
            }

            if (whereValue5.Length != 0)
            {
                whereValue5 = "AND " + whereValue5;
            }

            // whereValue6 filters on C.PurchaseAgent, the agent of the knocked-off invoice or
            // debit note. It is used by the knock-off branches in sql4 whose knocked-off document
            // predates @FromDate.
            string whereValue6 = this.GetWhereSql(new SqlCommand(), "C.PurchaseAgent");
            if (whereValue6.Length != 0)
            {
                whereValue6 = "AND " + whereValue6;
            }

            // These are the same alias templates as in QueryBalanceBF, and their trailing spaces
            // let fragments be joined without extra spacing.
            string dateFilterTemplate = @"{0}.DocDate < @FromDate ";
            string dateFilterTemplateFrom = @"{0}.DocDate >= @FromDate ";
            string dateFilterTemplateTo = @"{0}.DocDate <= @ToDate ";

            if (this.IsUseDocDate2)
            {
                dateFilterTemplate = @"ISNULL({0}.DocDate2, {0}.DocDate) < @FromDate ";
                dateFilterTemplateFrom = @"ISNULL({0}.DocDate2, {0}.DocDate) >= @FromDate ";
                dateFilterTemplateTo = @"ISNULL({0}.DocDate2, {0}.DocDate) <= @ToDate ";
            }

            // Selects invoices and debit notes dated in the period, each at its full NetTotal as
            // both Amount and BalanceCF. Age is DATEDIFF(day, DueDate, @ToDate): due on 1 March
            // with @ToDate 31 March gives 30, and a due date after @ToDate gives a negative age.
            // {0} is filled below, and because string.Format reads the whole text, any literal
            // brace added here must be doubled.
            string sql = @"SELECT A.PurchaseAgent, A.DocKey, A.DocNo, A.CreditorCode, A.CreditorCode AS GroupCreditorCode, A.Description, 
                        A.DocDate, ISNULL(A.DocDate2, A.DocDate) AS DocDate2, A.DocKey AS SourceDocKey, A.SupplierInvoiceNo AS SupplierDocNo, 
                        DocType = 'IN', A.DisplayTerm, A.DueDate, NetTotal AS Amount, NetTotal AS BalanceCF, {0}DATEDIFF(day, A.DueDate, @ToDate) AS Age 
                        FROM APInvoice A INNER JOIN Creditor ON A.CreditorCode = Creditor.AccNo 
                        WHERE " + string.Format(dateFilterTemplateFrom, "A") + "AND " + string.Format(dateFilterTemplateTo, "A") + whereValue + @"AND A.Cancelled = 'F' 
                        UNION ALL SELECT A.PurchaseAgent, A.DocKey, A.DocNo, A.CreditorCode, A.CreditorCode AS GroupCreditorCode, A.Description, 
                        A.DocDate, ISNULL(A.DocDate2, A.DocDate) AS DocDate2, A.DocKey AS SourceDocKey, A.SupplierDNNo AS SupplierDocNo, DocType = 'DN', 
                        A.DisplayTerm, A.DueDate, NetTotal AS Amount, NetTotal AS BalanceCF, {0}DATEDIFF(day, A.DueDate, @ToDate) AS Age 
                        FROM APDN A INNER JOIN Creditor ON A.CreditorCode = Creditor.AccNo
                        WHERE " + string.Format(dateFilterTemplateFrom, "A") + "AND " + string.Format(dateFilterTemplateTo, "A") + whereValue + "AND A.Cancelled = 'F'";

            // Outside local mode, {0} becomes empty. In local mode it inserts LocalAmount,
            // LocalBalanceCF and LocalCurrencyRate, and the inserted text ends in a comma and
            // space so the Age expression still follows correctly.
            if (myMultiCurrencyMethod != MultiCurrencyMethod.LocalCurrencyByDocument)
            {
                sql = string.Format(sql, "");
            }
            else
            {
                sql = string.Format(sql, "LocalNetTotal AS LocalAmount, LocalNetTotal AS LocalBalanceCF, CurrencyRate AS LocalCurrencyRate, ");
            }

            string sql2;

            // sql2 takes documents whose amount is not fully knocked off; a payment of 1,000 with
            // 600 knocked off gives Amount and BalanceCF of -400. Payments, credit notes and
            // contras are negative and refunds positive. It has no PurchaseAgent, DisplayTerm,
            // DueDate or Age columns, so its rows in MAINTRANS1TABLENAME leave those null.
            if (myMultiCurrencyMethod != MultiCurrencyMethod.LocalCurrencyByDocument)
            {
                // A UNION takes column names from its first branch and matches the other branches
                // by position. The refund and contra branches list Amount before BalanceCF, the
                // reverse of the first branch, which gives the same result only because both
                // columns hold the same expression.
                sql2 = @"SELECT A.DocKey, A.DocNo, A.CreditorCode, A.CreditorCode AS GroupCreditorCode, A.Description, 
                    A.DocDate, A.DocDate AS DocDate2, A.DocNo AS SupplierDocNo, DocType = 'PV', -(A.PaymentAmt - A.KnockOffAmt) AS BalanceCF, -(A.PaymentAmt - A.KnockOffAmt) AS Amount, A.DocKey AS SourceDocKey 
                    FROM APPayment A INNER JOIN Creditor ON A.CreditorCode = Creditor.AccNo
                    WHERE A.DocDate >= @FromDate AND A.DocDate <= @ToDate " + whereValue2 + @"AND (A.PaymentAmt - A.KnockOffAmt) > 0 AND A.Cancelled = 'F'
                    UNION ALL SELECT A.DocKey, A.DocNo, A.CreditorCode, A.CreditorCode AS GroupCreditorCode, A.Description, 
                    A.DocDate, ISNULL(A.DocDate2, A.DocDate) AS DocDate2, A.SupplierCNNo AS SupplierDocNo, DocType = 'CN', -(A.NetTotal - A.KnockOffAmt) AS BalanceCF, -(A.NetTotal - A.KnockOffAmt) AS Amount, A.DocKey AS SourceDocKey 
                    FROM APCN A INNER JOIN Creditor ON A.CreditorCode = Creditor.AccNo WHERE " + string.Format(dateFilterTemplateFrom, "A") + "AND " + string.Format(dateFilterTemplateTo, "A") + whereValue2 + @"AND (A.NetTotal - A.KnockOffAmt) > 0 AND A.Cancelled = 'F'
                    UNION ALL SELECT A.DocKey, A.DocNo, A.CreditorCode, A.CreditorCode AS GroupCreditorCode, A.Description, 
                    A.DocDate, A.DocDate AS DocDate2, A.DocNo AS SupplierDocNo, DocType = 'RF', (A.PaymentAmt - A.KnockOffAmt) AS Amount, (A.PaymentAmt - A.KnockOffAmt) AS BalanceCF, A.DocKey AS SourceDocKey 
                    FROM APRefund A INNER JOIN Creditor ON A.CreditorCode = Creditor.AccNo WHERE A.DocDate >= @FromDate AND A.DocDate <= @ToDate  " + whereValue2 + @"AND (A.PaymentAmt - A.KnockOffAmt) > 0 AND A.Cancelled = 'F' 
                    UNION ALL SELECT A.DocKey, A.DocNo, A.CreditorCode, A.CreditorCode AS GroupCreditorCode, A.Description, 
                    A.DocDate, A.DocDate AS DocDate2, A.DocNo AS SupplierDocNo, DocType = 'CON', -(A.NetTotal - A.APKnockOffAmt) AS Amount, -(A.NetTotal - A.APKnockOffAmt) AS BalanceCF, A.DocKey AS SourceDocKey 
                    FROM ARAPContra A INNER JOIN Creditor ON A.CreditorCode = Creditor.AccNo WHERE A.DocDate >= @FromDate AND A.DocDate <= @ToDate " + whereValue2 + @"AND (A.NetTotal - A.APKnockOffAmt) > 0 AND A.Cancelled = 'F' ";
            }
            else
            {
                // Each document is left-joined to its knock-off detail lines, so the local amount
                // left open is its local total minus the summed local knock-off amounts; ISNULL
                // turns a missing value or unmatched document into 0. LocalPaymentAmt 4,200 with
                // detail lines summing 2,520 gives LocalAmount -1,680. GROUP BY lists every
                // non-aggregated column, and Fill matches columns by name, so the different order
                // is harmless.
                sql2 = @"SELECT A.DocKey, A.DocKey AS SourceDocKey, A.DocNo, A.CreditorCode, A.CreditorCode AS GroupCreditorCode, A.Description, 
                    A.DocDate, A.DocDate AS DocDate2, A.ToHomeRate AS LocalCurrencyRate, A.DocNo AS SupplierDocNo, DocType = 'PV', 
                    -(A.PaymentAmt - A.KnockOffAmt) AS BalanceCF, -(A.PaymentAmt - A.KnockOffAmt) AS Amount, 
                    -(ISNULL(A.LocalPaymentAmt,0) - SUM(ISNULL(C.LocalPaymentAmt,0))) AS LocalBalanceCF, 
                    -(ISNULL(A.LocalPaymentAmt,0) - SUM(ISNULL(C.LocalPaymentAmt,0))) AS LocalAmount 
                    FROM APPayment A INNER JOIN Creditor ON A.CreditorCode = Creditor.AccNo
                    LEFT OUTER JOIN APPaymentKnockOff B ON A.DocKey = B.DocKey
                    LEFT OUTER JOIN APPaymentKnockOffDetail C ON B.KnockOffKey = C.KnockOffKey
                    WHERE A.DocDate >= @FromDate AND A.DocDate <= @ToDate AND (A.PaymentAmt - A.KnockOffAmt) > 0 
                    AND A.Cancelled = 'F' " + whereValue2 + @"GROUP BY A.DocKey, A.DocNo, A.CreditorCode, A.Description, 
                    A.DocDate, A.ToHomeRate, A.PaymentAmt, A.KnockOffAmt, A.LocalPaymentAmt
                    UNION ALL SELECT A.DocKey, A.DocKey AS SourceDocKey, A.DocNo, A.CreditorCode, A.CreditorCode AS GroupCreditorCode, A.Description, 
                    A.DocDate, ISNULL(A.DocDate2, A.DocDate) AS DocDate2, A.CurrencyRate AS LocalCurrencyRate, A.SupplierCNNo AS SupplierDocNo, DocType = 'CN', 
                    -(A.NetTotal - A.KnockOffAmt) AS BalanceCF, -(A.NetTotal - A.KnockOffAmt) AS Amount, 
                    -(ISNULL(A.LocalNetTotal,0) - SUM(ISNULL(C.LocalCNAmt,0))) AS LocalBalanceCF, 
                    -(ISNULL(A.LocalNetTotal,0) - SUM(ISNULL(C.LocalCNAmt,0))) AS LocalAmount 
                    FROM APCN A INNER JOIN Creditor ON A.CreditorCode = Creditor.AccNo
                    LEFT OUTER JOIN APCNKnockOff B ON A.DocKey = B.DocKey
                    LEFT OUTER JOIN APCNKnockOffDetail C ON B.KnockOffKey = C.KnockOffKey
                    WHERE " + string.Format(dateFilterTemplateFrom, "A") + "AND " + string.Format(dateFilterTemplateTo, "A") + @"AND (A.NetTotal - A.KnockOffAmt) > 0 
                    AND A.Cancelled = 'F' " + whereValue2 + @"GROUP BY A.DocKey, A.DocNo, A.CreditorCode, A.Description, 
                    A.DocDate, ISNULL(A.DocDate2, A.DocDate), A.CurrencyRate, A.SupplierCNNo, A.NetTotal, A.KnockOffAmt, A.LocalNetTotal
                    UNION ALL SELECT A.DocKey, A.DocKey AS SourceDocKey, A.DocNo, A.CreditorCode, A.CreditorCode AS GroupCreditorCode, A.Description,
                    A.DocDate, A.DocDate AS DocDate2, A.ToHomeRate AS LocalCurrencyRate, A.DocNo AS SupplierDocNo, DocType = 'RF', 
                    (A.PaymentAmt - A.KnockOffAmt) AS BalanceCF, (A.PaymentAmt - A.KnockOffAmt) AS Amount,
                    (ISNULL(A.LocalPaymentAmt,0) - SUM(ISNULL(C.LocalRefundAmt,0))) AS LocalBalanceCF, 
                    (ISNULL(A.LocalPaymentAmt,0) - SUM(ISNULL(C.LocalRefundAmt,0))) AS LocalAmount 
                    FROM APRefund A INNER JOIN Creditor ON A.CreditorCode = Creditor.AccNo
                    LEFT OUTER JOIN APRefundKnockOff B ON A.DocKey = B.DocKey
                    LEFT OUTER JOIN APRefundKnockOffDetail C ON B.KnockOffKey = C.KnockOffKey
                    WHERE A.DocDate >= @FromDate AND A.DocDate <= @ToDate AND (A.PaymentAmt - A.KnockOffAmt) > 0 
                    AND A.Cancelled = 'F' " + whereValue2 + @"GROUP BY A.DocKey, A.DocNo, A.CreditorCode, A.Description, 
                    A.DocDate, A.ToHomeRate, A.PaymentAmt, A.KnockOffAmt, A.LocalPaymentAmt
                    UNION ALL SELECT A.DocKey, A.DocKey AS SourceDocKey, A.DocNo, A.CreditorCode, A.CreditorCode AS GroupCreditorCode, A.Description, 
                    A.DocDate, A.DocDate AS DocDate2, A.CurrencyRate AS LocalCurrencyRate, A.DocNo AS SupplierDocNo, DocType = 'CON', 
                    -(A.NetTotal - A.APKnockOffAmt) AS BalanceCF, -(A.NetTotal - A.APKnockOffAmt) AS Amount,
                    -(ISNULL(A.APLocalNetTotal,0) - SUM(ISNULL(C.LocalContraAmt,0))) AS LocalBalanceCF,
                    -(ISNULL(A.APLocalNetTotal,0) - SUM(ISNULL(C.LocalContraAmt,0))) AS LocalAmount 
                    FROM ARAPContra A INNER JOIN Creditor ON A.CreditorCode = Creditor.AccNo
                    LEFT OUTER JOIN APContraKnockOff B ON A.DocKey = B.DocKey
                    LEFT OUTER JOIN APContraKnockOffDetail C ON B.KnockOffKey = C.KnockOffKey
                    WHERE A.DocDate >= @FromDate AND A.DocDate <= @ToDate " + whereValue2 + @"AND (A.NetTotal - A.APKnockOffAmt) > 0 
                    AND A.Cancelled = 'F' GROUP BY A.DocKey, A.DocNo, A.CreditorCode, A.Description, 
                    A.DocDate, A.CurrencyRate, A.NetTotal, A.APKnockOffAmt, A.APLocalNetTotal ";
            }

            // Selects returned cheque lines (IsRCHQ = 'T') whose RCHQDate falls in the period.
            // Payment lines come back positive as 'RCHQ' and refund lines negative as 'RFRQ', both
            // at CreditorPaymentAmt, with RCHQDate as its own column. The document's own date is
            // not tested here.
            string sql3 = @"SELECT A.DocKey, A.DocKey AS SourceDocKey, A.DocNo, A.CreditorCode, A.Description, C.RCHQDate AS RCHQDate, A.DocNo AS SupplierDocNo, DocType = 'RCHQ', C.CreditorPaymentAmt AS Amount, A.DocDate AS DocDate, A.DocDate AS DocDate2, C.CreditorPaymentAmt AS BalanceCF{0}
                    FROM APPayment A INNER JOIN Creditor ON A.CreditorCode = Creditor.AccNo
                    INNER JOIN APPaymentDTL C ON A.DocKey = C.DocKey
                    WHERE C.RCHQDate >= @FromDate AND C.RCHQDate <= @ToDate " + whereValue3 + @"AND A.Cancelled = 'F' AND C.IsRCHQ = 'T'
                    UNION ALL SELECT A.DocKey, A.DocKey AS SourceDocKey, A.DocNo, A.CreditorCode, A.Description, C.RCHQDate AS RCHQDate, A.DocNo AS SupplierDocNo, DocType = 'RFRQ', -C.CreditorPaymentAmt AS Amount, A.DocDate AS DocDate, A.DocDate AS DocDate2, -C.CreditorPaymentAmt AS BalanceCF{1}
                    FROM APRefund A INNER JOIN Creditor ON A.CreditorCode = Creditor.AccNo
                    INNER JOIN APRefundDTL C ON A.DocKey = C.DocKey
                    WHERE C.RCHQDate >= @FromDate AND C.RCHQDate <= @ToDate " + whereValue3 + @"AND A.Cancelled = 'F' AND C.IsRCHQ = 'T' ";

            if (myMultiCurrencyMethod != MultiCurrencyMethod.LocalCurrencyByDocument)
            {
                // Both placeholders here are followed by a line break, so the non-local
                // replacements only need to be whitespace.
                sql3 = string.Format(sql3, " ", " ");
            }
            else
            {
                // Local mode appends three columns after BalanceCF in each branch. The local
                // amount is C.PaymentAmt times the document's ToHomeRate, so 250 at 3.9 gives 975,
                // signed to match the branch, followed by the rate itself. Each string starts with
                // a comma because the placeholder sits right after BalanceCF.
                sql3 = string.Format(sql3, ", (C.PaymentAmt * A.ToHomeRate) AS LocalAmount, (C.PaymentAmt * A.ToHomeRate) AS LocalBalanceCF, A.ToHomeRate AS LocalCurrencyRate ",
                    ", -(C.PaymentAmt * A.ToHomeRate) AS LocalAmount, -(C.PaymentAmt * A.ToHomeRate) AS LocalBalanceCF, A.ToHomeRate AS LocalCurrencyRate ");
            }

            string sql4;

            if (myMultiCurrencyMethod != MultiCurrencyMethod.LocalCurrencyByDocument)
            {
                // Selects knock-offs made by documents dated in the period, one row per knock-off
                // at its Amount, negative except for refunds. One set takes knocked-off invoices
                // or debit notes dated before @FromDate with GainLossDate up to @ToDate, filtered
                // by whereValue6 on that document's agent. Another takes knock-offs whose
                // GainLossDate is after @ToDate, filtered by whereValue4 on the creditor's agent.
                // Each refund branch tests both conditions together with OR.
                sql4 = @"SELECT A.CreditorCode, A.Description, A.DocNo, A.DocDate, A.DocDate AS DocDate2, A.DocNo AS SupplierDocNo, DocType = 'PV', A.DocKey, A.DocKey AS SourceDocKey, -B.Amount AS Amount, -B.Amount AS BalanceCF 
                    FROM APPayment A INNER JOIN APPaymentKnockOff B ON A.DocKey = B.DocKey
                    INNER JOIN APInvoice C ON B.KnockOffDocKey = C.DocKey
                    INNER JOIN Creditor ON A.CreditorCode = Creditor.AccNo
                    WHERE A.DocDate >= @FromDate AND A.DocDate <= @ToDate AND " + string.Format(dateFilterTemplate, "C") + "AND B.GainLossDate <= @ToDate " + whereValue6 +
                    @"UNION ALL SELECT A.CreditorCode, A.Description, A.DocNo, A.DocDate, A.DocDate AS DocDate2, A.Docno AS SupplierDocNo, DocType = 'PV', A.DocKey, A.DocKey AS SourceDocKey, -B.Amount AS Amount, -B.Amount AS BalanceCF 
                    FROM APPayment A INNER JOIN APPaymentKnockOff B ON A.DocKey = B.DocKey
                    INNER JOIN APDN C ON B.KnockOffDocKey = C.DocKey
                    INNER JOIN Creditor ON A.CreditorCode = Creditor.AccNo
                    WHERE A.DocDate >= @FromDate AND A.DocDate <= @ToDate AND " + string.Format(dateFilterTemplate, "C") + "AND B.GainLossDate <= @ToDate " + whereValue6 + @"
                    UNION ALL SELECT A.CreditorCode, A.Description, A.DocNo, A.DocDate, ISNULL(A.DocDate2, A.DocDate) AS DocDate2, A.SupplierCNNo AS SupplierDocNo, DocType = 'CN', A.DocKey, A.DocKey AS SourceDocKey, -B.Amount AS Amount, -B.Amount AS BalanceCF 
                    FROM APCN A INNER JOIN APCNKnockOff B ON A.DocKey = B.DocKey
                    INNER JOIN APInvoice C ON B.KnockOffDocKey = C.DocKey
                    INNER JOIN Creditor ON A.CreditorCode = Creditor.AccNo
                    WHERE " + string.Format(dateFilterTemplateFrom, "A") + "AND " + string.Format(dateFilterTemplateTo, "A") + "AND " + string.Format(dateFilterTemplate, "C") + "AND B.GainLossDate <= @ToDate "  + whereValue6 +
                    @"UNION ALL SELECT A.CreditorCode, A.Description, A.DocNo, A.DocDate, ISNULL(A.DocDate2, A.DocDate) AS DocDate2, A.SupplierCNNo AS SupplierDocNo, DocType = 'CN', A.DocKey, A.DocKey AS SourceDocKey, -B.Amount AS Amount, -B.Amount AS BalanceCF 
                    FROM APCN A INNER JOIN APCNKnockOff B ON A.DocKey = B.DocKey
                    INNER JOIN APDN C ON B.KnockOffDocKey = C.DocKey
                    INNER JOIN Creditor ON A.CreditorCode = Creditor.AccNo
                    WHERE " + string.Format(dateFilterTemplateFrom, "A") + "AND " + string.Format(dateFilterTemplateTo, "A") + "AND " + string.Format(dateFilterTemplate, "C") + "AND B.GainLossDate <= @ToDate " + whereValue6 +
                    @"UNION ALL SELECT A.CreditorCode, A.Description, A.DocNo, A.DocDate, A.DocDate AS DocDate2, A.DocNo AS SupplierDocNo, DocType = 'CON', A.DocKey, A.DocKey AS SourceDocKey, -B.Amount AS Amount, -B.Amount AS BalanceCF 
                    FROM ARAPContra A INNER JOIN APContraKnockOff B ON A.DocKey = B.DocKey
                    INNER JOIN APInvoice C ON B.KnockOffDocKey = C.DocKey
                    INNER JOIN Creditor ON A.CreditorCode = Creditor.AccNo
                    WHERE A.DocDate >= @FromDate AND A.DocDate <= @ToDate AND " + string.Format(dateFilterTemplate, "C") + "AND B.GainLossDate <= @ToDate " + whereValue6 + @"
                    UNION ALL SELECT A.CreditorCode, A.Description, A.DocNo, A.DocDate, A.DocDate AS DocDate2, A.DocNo AS SupplierDocNo, DocType = 'CON', A.DocKey, A.DocKey AS SourceDocKey, -B.Amount AS Amount, -B.Amount AS BalanceCF 
                    FROM ARAPContra A INNER JOIN APContraKnockOff B ON A.DocKey = B.DocKey
                    INNER JOIN APDN C ON B.KnockOffDocKey = C.DocKey
                    INNER JOIN Creditor ON A.CreditorCode = Creditor.AccNo
                    WHERE A.DocDate >= @FromDate AND A.DocDate <= @ToDate AND " + string.Format(dateFilterTemplate, "C") + "AND B.GainLossDate <= @ToDate " + whereValue6 + @"
                    UNION ALL SELECT A.CreditorCode, A.Description, A.DocNo, A.DocDate, A.DocDate AS DocDate2, A.DocNo AS SupplierDocNo, DocType = 'RF', A.DocKey, A.DocKey AS SourceDocKey, B.Amount AS Amount, B.Amount AS BalanceCF 
                    FROM APRefund A INNER JOIN APRefundKnockOff B ON A.DocKey = B.DocKey
                    INNER JOIN APPayment C ON B.KnockOffDocKey = C.DocKey
                    INNER JOIN Creditor ON A.CreditorCode = Creditor.AccNo
                    WHERE A.DocDate >= @FromDate AND A.DocDate <= @ToDate AND ((C.DocDate < @FromDate AND B.GainLossDate <= @ToDate) OR B.GainLossDate > @ToDate) " + whereValue4 +
                    @"UNION ALL SELECT A.CreditorCode, A.Description, A.DocNo, A.DocDate, A.DocDate AS DocDate2, A.DocNo AS SupplierDocNo, DocType = 'RF', A.DocKey, A.DocKey AS SourceDocKey, B.Amount AS Amount, B.Amount AS BalanceCF 
                    FROM APRefund A INNER JOIN APRefundKnockOff B ON A.DocKey = B.DocKey
                    INNER JOIN APCN C ON B.KnockOffDocKey = C.DocKey
                    INNER JOIN Creditor ON A.CreditorCode = Creditor.AccNo
                    WHERE A.DocDate >= @FromDate AND A.DocDate <= @ToDate AND (("  + string.Format(dateFilterTemplate, "C") + "AND B.GainLossDate <= @ToDate) OR B.GainLossDate > @ToDate) " + whereValue4 +
                    @"UNION ALL SELECT A.CreditorCode, A.Description, A.DocNo, A.DocDate, A.DocDate AS DocDate2, A.DocNo AS SupplierDocNo, DocType = 'PV', A.DocKey, A.DocKey AS SourceDocKey, -B.Amount AS Amount, -B.Amount AS BalanceCF 
                    FROM APPayment A INNER JOIN APPaymentKnockOff B ON A.DocKey = B.DocKey
                    INNER JOIN APInvoice C ON B.KnockOffDocKey = C.DocKey
                    INNER JOIN Creditor ON A.CreditorCode = Creditor.AccNo
                    WHERE A.DocDate >= @FromDate AND A.DocDate <= @ToDate AND B.GainLossDate > @ToDate " + whereValue4 + @"
                    UNION ALL SELECT A.CreditorCode, A.Description, A.DocNo, A.DocDate, A.DocDate AS DocDate2, A.DocNo AS SupplierDocNo, DocType = 'PV', A.DocKey, A.DocKey AS SourceDocKey, -B.Amount AS Amount, -B.Amount AS BalanceCF 
                    FROM APPayment A INNER JOIN APPaymentKnockOff B ON A.DocKey = B.DocKey
                    INNER JOIN APDN C ON B.KnockOffDocKey = C.DocKey
                    INNER JOIN Creditor ON A.CreditorCode = Creditor.AccNo
                    WHERE A.DocDate >= @FromDate AND A.DocDate <= @ToDate AND B.GainLossDate > @ToDate " + whereValue4 +
                    @"UNION ALL SELECT A.CreditorCode, A.Description, A.DocNo, A.DocDate, ISNULL(A.DocDate2, A.DocDate) AS DocDate2, A.SupplierCNNo AS SupplierDocNo, DocType = 'CN', A.DocKey, A.DocKey AS SourceDocKey, -B.Amount AS Amount, -B.Amount AS BalanceCF 
                    FROM APCN A INNER JOIN APCNKnockOff B ON A.DocKey = B.DocKey
                    INNER JOIN APInvoice C ON B.KnockOffDocKey = C.DocKey
                    INNER JOIN Creditor ON A.CreditorCode = Creditor.AccNo
                    WHERE " + string.Format(dateFilterTemplateFrom, "A") + "AND " + string.Format(dateFilterTemplateTo, "A") + "AND B.GainLossDate > @ToDate "
                    + whereValue4 + @"UNION ALL SELECT A.CreditorCode, A.Description, A.DocNo, A.DocDate, ISNULL(A.DocDate2, A.DocDate) AS DocDate2, A.SupplierCNNo AS SupplierDocNo, DocType = 'CN', A.DocKey, A.DocKey AS SourceDocKey, -B.Amount AS Amount, -B.Amount AS BalanceCF 
                    FROM APCN A INNER JOIN APCNKnockOff B ON A.DocKey = B.DocKey
                    INNER JOIN APDN C ON B.KnockOffDocKey = C.DocKey
                    INNER JOIN Creditor ON A.CreditorCode = Creditor.AccNo
                    WHERE " + string.Format(dateFilterTemplateFrom, "A") + "AND " + string.Format(dateFilterTemplateTo, "A") + "AND B.GainLossDate > @ToDate "
                    + whereValue4 + @"UNION ALL SELECT A.CreditorCode, A.Description, A.DocNo, A.DocDate, A.DocDate AS DocDate2, A.DocNo AS SupplierDocNo, DocType = 'CON', A.DocKey, A.DocKey AS SourceDocKey, -B.Amount AS Amount, -B.Amount AS BalanceCF 
                    FROM ARAPContra A INNER JOIN APContraKnockOff B ON A.DocKey = B.DocKey
                    INNER JOIN APInvoice C ON B.KnockOffDocKey = C.DocKey
                    INNER JOIN Creditor ON A.CreditorCode = Creditor.AccNo
                    WHERE A.DocDate >= @FromDate AND A.DocDate <= @ToDate AND B.GainLossDate > @ToDate " + whereValue4 + @"
                    UNION ALL SELECT A.CreditorCode, A.Description, A.DocNo, A.DocDate, A.DocDate AS DocDate2, A.DocNo AS SupplierDocNo, DocType = 'CON', A.DocKey, A.DocKey AS SourceDocKey, -B.Amount AS Amount, -B.Amount AS BalanceCF 
                    FROM ARAPContra A INNER JOIN APContraKnockOff B ON A.DocKey = B.DocKey
                    INNER JOIN APDN C ON B.KnockOffDocKey = C.DocKey
                    INNER JOIN Creditor ON A.CreditorCode = Creditor.AccNo
                    WHERE A.DocDate >= @FromDate AND A.DocDate <= @ToDate AND B.GainLossDate > @ToDate " + whereValue4;
            }
            else
            {
                // Local version: each knock-off is joined to its detail lines and grouped by
                // KnockOffKey, so one row per knock-off carries the summed local amount beside the
                // foreign Amount, and ISNULL treats missing local values as 0. The rate column is
                // ToHomeRate for payments and refunds and CurrencyRate for credit notes and
                // contras.
                sql4 = @"SELECT A.CreditorCode, A.Description, A.DocNo, A.DocDate, A.DocDate AS DocDate2, A.ToHomeRate AS LocalCurrencyRate, A.DocNo AS SupplierDocNo, DocType = 'PV', A.DocKey, A.DocKey AS SourceDocKey, -B.Amount AS Amount, -B.Amount AS BalanceCF,
                    -SUM(ISNULL(D.LocalPaymentAmt,0)) AS LocalAmount, -SUM(ISNULL(D.LocalPaymentAmt,0)) AS LocalBalanceCF 
                    FROM APPayment A INNER JOIN APPaymentKnockOff B ON A.DocKey = B.DocKey
                    INNER JOIN APInvoice C ON B.KnockOffDocKey = C.DocKey
                    INNER JOIN APPaymentKnockOffDetail D ON B.KnockOffKey = D.KnockOffKey
                    INNER JOIN Creditor ON A.CreditorCode = Creditor.AccNo
                    WHERE A.DocDate >= @FromDate AND A.DocDate <= @ToDate AND " + string.Format(dateFilterTemplate, "C") + "AND B.GainLossDate <= @ToDate " +
                    whereValue6 + @"GROUP BY A.CreditorCode, A.Description, A.DocNo, A.DocDate, A.ToHomeRate, A.DocKey, B.KnockOffKey, B.Amount 
                    UNION ALL SELECT A.CreditorCode, A.Description, A.DocNo, A.DocDate, A.DocDate AS DocDate2, A.ToHomeRate AS LocalCurrencyRate, A.DocNo AS SupplierDocNo, DocType = 'PV', A.DocKey, A.DocKey AS SourceDocKey, -B.Amount AS Amount, -B.Amount AS BalanceCF,
                    -SUM(ISNULL(D.LocalPaymentAmt,0)) AS LocalAmount, -SUM(ISNULL(D.LocalPaymentAmt,0)) AS LocalBalanceCF 
                    FROM APPayment A INNER JOIN APPaymentKnockOff B ON A.DocKey = B.DocKey
                    INNER JOIN APDN C ON B.KnockOffDocKey = C.DocKey
                    INNER JOIN APPaymentKnockOffDetail D ON B.KnockOffKey = D.KnockOffKey
                    INNER JOIN Creditor ON A.CreditorCode = Creditor.AccNo
                    WHERE A.DocDate >= @FromDate AND A.DocDate <= @ToDate AND " + string.Format(dateFilterTemplate, "C") + "AND B.GainLossDate <= @ToDate " +
                    whereValue6 + @"GROUP BY A.CreditorCode, A.Description, A.DocNo, A.DocDate, A.ToHomeRate, A.DocKey, B.KnockOffKey, B.Amount 
                    UNION ALL SELECT A.CreditorCode, A.Description, A.DocNo, A.DocDate, ISNULL(A.DocDate2, A.DocDate) AS DocDate2, A.CurrencyRate AS LocalCurrencyRate, A.SupplierCNNo AS SupplierDocNo, DocType = 'CN', A.DocKey, A.DocKey AS SourceDocKey, -B.Amount AS Amount, -B.Amount AS BalanceCF,
                    -SUM(ISNULL(D.LocalCNAmt,0)) AS LocalAmount, -SUM(ISNULL(D.LocalCNAmt,0)) AS LocalBalanceCF 
                    FROM APCN A INNER JOIN APCNKnockOff B ON A.DocKey = B.DocKey
                    INNER JOIN APInvoice C ON B.KnockOffDocKey = C.DocKey
                    INNER JOIN APCNKnockOffDetail D ON B.KnockOffKey = D.KnockOffKey
                    INNER JOIN Creditor ON A.CreditorCode = Creditor.AccNo
                    WHERE " + string.Format(dateFilterTemplateFrom, "A") + "AND " + string.Format(dateFilterTemplateTo, "A") + "AND " + string.Format(dateFilterTemplate, "C") + "AND B.GainLossDate <= @ToDate " +
                    whereValue6 + @"GROUP BY A.CreditorCode, A.Description, A.DocNo, A.DocDate, ISNULL(A.DocDate2, A.DocDate), A.CurrencyRate, A.SupplierCNNo, A.DocKey, B.KnockOffKey, B.Amount
                    UNION ALL SELECT A.CreditorCode, A.Description, A.DocNo, A.DocDate, ISNULL(A.DocDate2, A.DocDate) AS DocDate2, A.CurrencyRate AS LocalCurrencyRate, A.SupplierCNNo AS SupplierDocNo, DocType = 'CN', A.DocKey, A.DocKey AS SourceDocKey, -B.Amount AS Amount, -B.Amount AS BalanceCF,
                    -SUM(ISNULL(D.LocalCNAmt,0)) AS LocalAmount, -SUM(ISNULL(D.LocalCNAmt,0)) AS LocalBalanceCF 
                    FROM APCN A INNER JOIN APCNKnockOff B ON A.DocKey = B.DocKey
                    INNER JOIN APDN C ON B.KnockOffDocKey = C.DocKey
                    INNER JOIN APCNKnockOffDetail D ON B.KnockOffKey = D.KnockOffKey
                    INNER JOIN Creditor ON A.CreditorCode = Creditor.AccNo
                    WHERE " + string.Format(dateFilterTemplateFrom, "A") + "AND " + string.Format(dateFilterTemplateTo, "A") + "AND " + string.Format(dateFilterTemplate, "C") + "AND B.GainLossDate <= @ToDate " +
                    whereValue6 + @"GROUP BY A.CreditorCode, A.Description, A.DocNo, A.DocDate, ISNULL(A.DocDate2, A.DocDate), A.CurrencyRate, A.SupplierCNNo, A.DocKey, B.KnockOffKey, B.Amount
                    UNION ALL SELECT A.CreditorCode, A.Description, A.DocNo, A.DocDate, A.DocDate AS DocDate2, A.CurrencyRate AS LocalCurrencyRate, A.DocNo AS SupplierDocNo, DocType = 'CON', A.DocKey, A.DocKey AS SourceDocKey, -B.Amount AS Amount, -B.Amount AS BalanceCF,
                    -SUM(ISNULL(D.LocalContraAmt,0)) AS LocalAmount, -SUM(ISNULL(D.LocalContraAmt,0)) AS LocalBalanceCF 
                    FROM ARAPContra A INNER JOIN APContraKnockOff B ON A.DocKey = B.DocKey
                    INNER JOIN APInvoice C ON B.KnockOffDocKey = C.DocKey
                    INNER JOIN APContraKnockOffDetail D ON B.KnockOffKey = D.KnockOffKey
                    INNER JOIN Creditor ON A.CreditorCode = Creditor.AccNo
                    WHERE A.DocDate >= @FromDate AND A.DocDate <= @ToDate AND " + string.Format(dateFilterTemplate, "C") + "AND B.GainLossDate <= @ToDate " +
                    whereValue6 + @"GROUP BY A.CreditorCode, A.Description, A.DocNo, A.DocDate, A.CurrencyRate, A.DocKey, B.KnockOffKey, B.Amount
                    UNION ALL SELECT A.CreditorCode, A.Description, A.DocNo, A.DocDate, A.DocDate AS DocDate2, A.CurrencyRate AS LocalCurrencyRate, A.DocNo AS SupplierDocNo, DocType = 'CON', A.DocKey, A.DocKey AS SourceDocKey, -B.Amount AS Amount, -B.Amount AS BalanceCF,
                    -SUM(ISNULL(D.LocalContraAmt,0)) AS LocalAmount, -SUM(ISNULL(D.LocalContraAmt,0)) AS LocalBalanceCF 
                    FROM ARAPContra A INNER JOIN APContraKnockOff B ON A.DocKey = B.DocKey
                    INNER JOIN APDN C ON B.KnockOffDocKey = C.DocKey
                    INNER JOIN APContraKnockOffDetail D ON B.KnockOffKey = D.KnockOffKey
                    INNER JOIN Creditor ON A.CreditorCode = Creditor.AccNo
                    WHERE A.DocDate >= @FromDate AND A.DocDate <= @ToDate AND " + string.Format(dateFilterTemplate, "C") + "AND B.GainLossDate <= @ToDate " +
                    whereValue6 + @"GROUP BY A.CreditorCode, A.Description, A.DocNo, A.DocDate, A.CurrencyRate, A.DocKey, B.KnockOffKey, B.Amount
                    UNION ALL SELECT A.CreditorCode, A.Description, A.DocNo, A.DocDate, A.DocDate AS DocDate2, A.ToHomeRate AS LocalCurrencyRate, A.DocNo AS SupplierDocNo, DocType = 'RF', A.DocKey, A.DocKey AS SourceDocKey, B.Amount AS Amount, B.Amount AS BalanceCF, 
                    SUM(ISNULL(D.LocalRefundAmt,0)) AS LocalAmount, SUM(ISNULL(D.LocalRefundAmt,0)) AS LocalBalanceCF 
                    FROM APRefund A INNER JOIN APRefundKnockOff B ON A.DocKey = B.DocKey
                    INNER JOIN APPayment C ON B.KnockOffDocKey = C.DocKey
                    INNER JOIN APRefundKnockOffDetail D ON B.KnockOffKey = D.KnockOffKey
                    INNER JOIN Creditor ON A.CreditorCode = Creditor.AccNo
                    WHERE A.DocDate >= @FromDate AND A.DocDate <= @ToDate AND ((C.DocDate < @FromDate AND B.GainLossDate <= @ToDate) OR B.GainLossDate > @ToDate) " +
                    whereValue4 + @"GROUP BY A.CreditorCode, A.Description, A.DocNo, A.DocDate, A.ToHomeRate, A.DocKey, B.KnockOffKey, B.Amount 
                    UNION ALL SELECT A.CreditorCode, A.Description, A.DocNo, A.DocDate, A.DocDate AS DocDate2, A.ToHomeRate AS LocalCurrencyRate, A.DocNo AS SupplierDocNo, DocType = 'RF', A.DocKey, A.DocKey AS SourceDocKey, B.Amount AS Amount, B.Amount AS BalanceCF, 
                    SUM(ISNULL(D.LocalRefundAmt,0)) AS LocalAmount, SUM(ISNULL(D.LocalRefundAmt,0)) AS LocalBalanceCF 
                    FROM APRefund A INNER JOIN APRefundKnockOff B ON A.DocKey = B.DocKey
                    INNER JOIN APCN C ON B.KnockOffDocKey = C.DocKey
                    INNER JOIN APRefundKnockOffDetail D ON B.KnockOffKey = D.KnockOffKey
                    INNER JOIN Creditor ON A.CreditorCode = Creditor.AccNo
                    WHERE A.DocDate >= @FromDate AND A.DocDate <= @ToDate AND ((" + string.Format(dateFilterTemplate, "C") + "AND B.GainLossDate <= @ToDate) OR B.GainLossDate > @ToDate) " +
                    whereValue4 + @"GROUP BY A.CreditorCode, A.Description, A.DocNo, A.DocDate, A.ToHomeRate, A.DocKey, B.KnockOffKey, B.Amount
                    UNION ALL SELECT A.CreditorCode, A.Description, A.DocNo, A.DocDate, A.DocDate AS DocDate2, A.ToHomeRate AS LocalCurrencyRate, A.DocNo AS SupplierDocNo, DocType = 'PV', A.DocKey, A.DocKey AS SourceDocKey, -B.Amount AS Amount, -B.Amount AS BalanceCF,
                    -SUM(ISNULL(D.LocalPaymentAmt,0)) AS LocalAmount, -SUM(ISNULL(D.LocalPaymentAmt,0)) AS LocalBalanceCF 
                    FROM APPayment A INNER JOIN APPaymentKnockOff B ON A.DocKey = B.DocKey
                    INNER JOIN APInvoice C ON B.KnockOffDocKey = C.DocKey
                    INNER JOIN APPaymentKnockOffDetail D ON B.KnockOffKey = D.KnockOffKey
                    INNER JOIN Creditor ON A.CreditorCode = Creditor.AccNo
                    WHERE A.DocDate >= @FromDate AND A.DocDate <= @ToDate AND B.GainLossDate > @ToDate " +
                    whereValue4 + @"GROUP BY A.CreditorCode, A.Description, A.DocNo, A.DocDate, A.ToHomeRate, A.DocKey, B.KnockOffKey, B.Amount 
                    UNION ALL SELECT A.CreditorCode, A.Description, A.DocNo, A.DocDate, A.DocDate AS DocDate2, A.ToHomeRate AS LocalCurrencyRate, A.DocNo AS SupplierDocNo, DocType = 'PV', A.DocKey, A.DocKey AS SourceDocKey, -B.Amount AS Amount, -B.Amount AS BalanceCF,
                    -SUM(ISNULL(D.LocalPaymentAmt,0)) AS LocalAmount, -SUM(ISNULL(D.LocalPaymentAmt,0)) AS LocalBalanceCF 
                    FROM APPayment A INNER JOIN APPaymentKnockOff B ON A.DocKey = B.DocKey
                    INNER JOIN APDN C ON B.KnockOffDocKey = C.DocKey
                    INNER JOIN APPaymentKnockOffDetail D ON B.KnockOffKey = D.KnockOffKey
                    INNER JOIN Creditor ON A.CreditorCode = Creditor.AccNo
                    WHERE A.DocDate >= @FromDate AND A.DocDate <= @ToDate AND B.GainLossDate > @ToDate " +
                    whereValue4 + @"GROUP BY A.CreditorCode, A.Description, A.DocNo, A.DocDate, A.ToHomeRate, A.DocKey, B.KnockOffKey, B.Amount
                    UNION ALL SELECT A.CreditorCode, A.Description, A.DocNo, A.DocDate, ISNULL(A.DocDate2, A.DocDate) AS DocDate2, A.CurrencyRate AS LocalCurrencyRate, A.SupplierCNNo AS SupplierDocNo, DocType = 'CN', A.DocKey, A.DocKey AS SourceDocKey, -B.Amount AS Amount, -B.Amount AS BalanceCF,
                    -SUM(ISNULL(D.LocalCNAmt,0)) AS LocalAmount, -SUM(ISNULL(D.LocalCNAmt,0)) AS LocalBalanceCF 
                    FROM APCN A INNER JOIN APCNKnockOff B ON A.DocKey = B.DocKey
                    INNER JOIN APInvoice C ON B.KnockOffDocKey = C.DocKey
                    INNER JOIN APCNKnockOffDetail D ON B.KnockOffKey = D.KnockOffKey
                    INNER JOIN Creditor ON A.CreditorCode = Creditor.AccNo
                    WHERE " + string.Format(dateFilterTemplateFrom, "A") + "AND " + string.Format(dateFilterTemplateTo, "A") + "AND B.GainLossDate > @ToDate " +
                    whereValue4 + @"GROUP BY A.CreditorCode, A.Description, A.DocNo, A.DocDate, ISNULL(A.DocDate2, A.DocDate), A.CurrencyRate, A.SupplierCNNo, A.DocKey, B.KnockOffKey, B.Amount 
                    UNION ALL SELECT A.CreditorCode, A.Description, A.DocNo, A.DocDate, ISNULL(A.DocDate2, A.DocDate) AS DocDate2, A.CurrencyRate AS LocalCurrencyRate, A.SupplierCNNo AS SupplierDocNo, DocType = 'CN', A.DocKey, A.DocKey AS SourceDocKey, -B.Amount AS Amount, -B.Amount AS BalanceCF,
                    -SUM(ISNULL(D.LocalCNAmt,0)) AS LocalAmount, -SUM(ISNULL(D.LocalCNAmt,0)) AS LocalBalanceCF 
                    FROM APCN A INNER JOIN APCNKnockOff B ON A.DocKey = B.DocKey
                    INNER JOIN APDN C ON B.KnockOffDocKey = C.DocKey
                    INNER JOIN APCNKnockOffDetail D ON B.KnockOffKey = D.KnockOffKey
                    INNER JOIN Creditor ON A.CreditorCode = Creditor.AccNo
                    WHERE " + string.Format(dateFilterTemplateFrom, "A") + "AND " + string.Format(dateFilterTemplateTo, "A") + "AND B.GainLossDate > @ToDate " +
                    whereValue4 + @"GROUP BY A.CreditorCode, A.Description, A.DocNo, A.DocDate, ISNULL(A.DocDate2, A.DocDate), A.CurrencyRate, A.SupplierCNNo, A.DocKey, B.KnockOffKey, B.Amount 
                    UNION ALL SELECT A.CreditorCode, A.Description, A.DocNo, A.DocDate, A.DocDate AS DocDate2, A.CurrencyRate AS LocalCurrencyRate, A.DocNo AS SupplierDocNo, DocType = 'CON', A.DocKey, A.DocKey AS SourceDocKey, -B.Amount AS Amount, -B.Amount AS BalanceCF,
                    -SUM(ISNULL(D.LocalContraAmt,0)) AS LocalAmount, -SUM(ISNULL(D.LocalContraAmt,0)) AS LocalBalanceCF 
                    FROM ARAPContra A INNER JOIN APContraKnockOff B ON A.DocKey = B.DocKey
                    INNER JOIN APInvoice C ON B.KnockOffDocKey = C.DocKey
                    INNER JOIN APContraKnockOffDetail D ON B.KnockOffKey = D.KnockOffKey
                    INNER JOIN Creditor ON A.CreditorCode = Creditor.AccNo
                    WHERE A.DocDate >= @FromDate AND A.DocDate <= @ToDate AND B.GainLossDate > @ToDate " +
                    whereValue4 + @"GROUP BY A.CreditorCode, A.Description, A.DocNo, A.DocDate, A.CurrencyRate, A.DocKey, B.KnockOffKey, B.Amount  
                    UNION ALL SELECT A.CreditorCode, A.Description, A.DocNo, A.DocDate, A.DocDate AS DocDate2, A.CurrencyRate AS LocalCurrencyRate, A.DocNo AS SupplierDocNo, DocType = 'CON', A.DocKey, A.DocKey AS SourceDocKey, -B.Amount AS Amount, -B.Amount AS BalanceCF,
                    -SUM(ISNULL(D.LocalContraAmt,0)) AS LocalAmount, -SUM(ISNULL(D.LocalContraAmt,0)) AS LocalBalanceCF 
                    FROM ARAPContra A INNER JOIN APContraKnockOff B ON A.DocKey = B.DocKey
                    INNER JOIN APDN C ON B.KnockOffDocKey = C.DocKey
                    INNER JOIN APContraKnockOffDetail D ON B.KnockOffKey = D.KnockOffKey
                    INNER JOIN Creditor ON A.CreditorCode = Creditor.AccNo
                    WHERE A.DocDate >= @FromDate AND A.DocDate <= @ToDate AND B.GainLossDate > @ToDate " +
                    whereValue4 + @"GROUP BY A.CreditorCode, A.Description, A.DocNo, A.DocDate, A.CurrencyRate, A.DocKey, B.KnockOffKey, B.Amount ";
            }

            // Selects cheque lines flagged IsRCHQ on payments and refunds dated in the period
            // whose RCHQDate is after @ToDate. Payment lines are negative and refund lines
            // positive, both at CreditorPaymentAmt. The {1} placeholder is followed immediately by
            // FROM from the next literal, so whatever fills it must end in whitespace.
            string sql5 = @"SELECT A.DocKey, A.DocKey AS SourceDocKey, A.DocNo, A.CreditorCode, A.Description, A.DocDate AS DocDate, A.DocDate AS DocDate2, A.DocNo AS SupplierDocNo, DocType = 'PV', -C.CreditorPaymentAmt AS Amount, -C.CreditorPaymentAmt AS BalanceCF{0}
                    FROM APPayment A INNER JOIN Creditor ON A.CreditorCode = Creditor.AccNo
                    INNER JOIN APPaymentDTL C ON A.DocKey = C.DocKey
                    WHERE C.IsRCHQ = 'T' AND A.DocDate >= @FromDate AND A.DocDate <= @ToDate AND C.RCHQDate > @ToDate " + whereValue5 +
                    "AND A.Cancelled = 'F' UNION ALL SELECT A.DocKey, A.DocKey AS SourceDocKey, A.DocNo, A.CreditorCode, A.Description, A.DocDate AS DocDate, A.DocDate AS DocDate2, A.DocNo AS SupplierDocNo, DocType = 'RF', C.CreditorPaymentAmt AS Amount, C.CreditorPaymentAmt AS BalanceCF{1}" +
                    @"FROM APRefund A INNER JOIN Creditor ON A.CreditorCode = Creditor.AccNo
                    INNER JOIN APRefundDTL C ON A.DocKey = C.DocKey
                    WHERE  C.IsRCHQ = 'T' AND A.DocDate >= @FromDate AND A.DocDate <= @ToDate AND C.RCHQDate > @ToDate " + whereValue5 + "AND A.Cancelled = 'F' ";

            if (myMultiCurrencyMethod != MultiCurrencyMethod.LocalCurrencyByDocument)
            {
                // A single space for each placeholder keeps BalanceCF separate from the FROM that
                // follows it.
                sql5 = string.Format(sql5, " ", " ");
            }
            else
            {
                // Local columns use C.PaymentAmt times ToHomeRate, negative for payment lines and
                // positive for refund lines, the reverse of the signs in sql3. Each string ends in
                // a space, ahead of the following FROM.
                sql5 = string.Format(sql5, ", -(C.PaymentAmt * A.ToHomeRate) AS LocalAmount, -(C.PaymentAmt * A.ToHomeRate) AS LocalBalanceCF, A.ToHomeRate AS LocalCurrencyRate ",
                    ", (C.PaymentAmt * A.ToHomeRate) AS LocalAmount, (C.PaymentAmt * A.ToHomeRate) AS LocalBalanceCF, A.ToHomeRate AS LocalCurrencyRate ");
            }

            cmd.CommandText = sql;
            cmd2.CommandText = sql2;
            cmd3.CommandText = sql3;
            cmd4.CommandText = sql4;
            cmd5.CommandText = sql5;

            // Every command gets the same inherited timeout, so a slow statement is limited on its
            // own and not across all five together.
            cmd.CommandTimeout = this.myCommandTimeOut;
            cmd2.CommandTimeout = this.myCommandTimeOut;
            cmd3.CommandTimeout = this.myCommandTimeOut;
            cmd4.CommandTimeout = this.myCommandTimeOut;
            cmd5.CommandTimeout = this.myCommandTimeOut;

            try
            {
                // The dates are bound after Open, just before each Fill. Each command needs its
                // own pair because a SqlParameter can belong to only one command.
                cn.Open();

                cmd.Parameters.AddWithValue("@FromDate", myFromDate);
                cmd.Parameters.AddWithValue("@ToDate", myToDate);

                SqlDataAdapter da = new SqlDataAdapter(cmd);
                // This Fill creates MAINTRANS1TABLENAME, if it is missing, from sql's columns,
                // including PurchaseAgent, DueDate and Age.
                da.Fill(myDsCreditorBalance, MAINTRANS1TABLENAME);

                cmd2.Parameters.AddWithValue("@FromDate", myFromDate);
                cmd2.Parameters.AddWithValue("@ToDate", myToDate);

                SqlDataAdapter da2 = new SqlDataAdapter(cmd2);
                // The second Fill appends to the same table. Every column sql2 returns already
                // exists there, so its rows fill those columns and leave the invoice-only ones
                // null.
                da2.Fill(myDsCreditorBalance, MAINTRANS1TABLENAME);

                cmd3.Parameters.AddWithValue("@FromDate", myFromDate);
                cmd3.Parameters.AddWithValue("@ToDate", myToDate);

                SqlDataAdapter da3 = new SqlDataAdapter(cmd3);
                // Returned cheques go to their own table because their rows add RCHQDate and drop
                // several columns of the main table.
                da3.Fill(myDsCreditorBalance, MAINTRANS3TABLENAME);

                cmd4.Parameters.AddWithValue("@FromDate", myFromDate);
                cmd4.Parameters.AddWithValue("@ToDate", myToDate);

                SqlDataAdapter da4 = new SqlDataAdapter(cmd4);
                // The knock-off rows from sql4 fill MAINTRANS4TABLENAME; in local mode each row is
                // one knock-off because of the GROUP BY on KnockOffKey.
                da4.Fill(myDsCreditorBalance, MAINTRANS4TABLENAME);

                cmd5.Parameters.AddWithValue("@FromDate", myFromDate);
                cmd5.Parameters.AddWithValue("@ToDate", myToDate);

                SqlDataAdapter da5 = new SqlDataAdapter(cmd5);
                // This is the last fill. Rows from all five statements stay in myDsCreditorBalance
                // for the caller to combine.
                da5.Fill(myDsCreditorBalance, MAINTRANS5TABLENAME);
            }
            catch (SqlException e)
            {
                // A SqlException from any of the five fills skips the ones after it, while tables
                // filled before it keep their rows.
                DataError.HandleSqlException(e);
            }
            finally
            {
                cn.Close();
                cn.Dispose();
            }
        }

        /// <summary>
        /// Fills DETAILTABLENAME with knock-offs in which the settling document, the knocked-off
        /// document and the GainLossDate all fall in the period. Each row is one knock-off with its
        /// Amount negated, or positive for refunds, plus currency code and symbol. In
        /// LocalCurrencyByDocument mode it also fills two tables listing gain/loss entries dated in
        /// the period.
        /// </summary>
        protected override void QueryPaymentTransaction()
        {
            SqlConnection cn = new SqlConnection(this.myDBSetting.ConnectionString);

            SqlCommand cmd = new SqlCommand();
            SqlCommand cmd2 = new SqlCommand();
            cmd.Connection = cn;
            cmd2.Connection = cn;

            // Payment and credit-note knock-offs filter on D.PurchaseAgent, the agent of the
            // knocked-off invoice or debit note. Refund and contra knock-offs filter on the
            // creditor's agent.
            string whereValue = this.GetWhereSql(cmd, "D.PurchaseAgent");
            string whereValue2 = this.GetWhereSql(cmd2, "Creditor.PurchaseAgent");

            if (whereValue.Length != 0)
            {
                whereValue = "AND " + whereValue;
            }

            if (whereValue2.Length != 0)
            {
                whereValue2 = "AND " + whereValue2;
            }

            // Only period-range templates are needed here. With IsUseDocDate2 they apply to the
            // knocked-off document D and to the credit note itself, while payment and refund dates
            // are compared on DocDate directly.
            string dateFilterTemplateFrom = @"{0}.DocDate >= @FromDate ";
            string dateFilterTemplateTo = @"{0}.DocDate <= @ToDate ";

            if (this.IsUseDocDate2)
            {
                dateFilterTemplateFrom = @"ISNULL({0}.DocDate2, {0}.DocDate) >= @FromDate ";
                dateFilterTemplateTo = @"ISNULL({0}.DocDate2, {0}.DocDate) <= @ToDate ";
            }

            string sql;

            if (myMultiCurrencyMethod != MultiCurrencyMethod.LocalCurrencyByDocument)
            {
                // Each payment or credit note is inner-joined to its detail table B, which repeats
                // a knock-off once per detail line. Because no B column is selected, DISTINCT
                // folds those repeats back to one row. The inner join also means a document with
                // no detail lines yields no row.
                sql = @"SELECT DISTINCT A.DocDate, A.DocDate AS DocDate2, A.Description, C.KnockOffDocType, C.KnockOffDocKey, A.DocNo AS SupplierDocNo, DocType = 'PV', A.DocKey, A.DocKey AS SourceDocKey, A.DocNo, -C.Amount AS Amount, A.CurrencyCode, A.CreditorCode, A.CreditorCode AS GroupCreditorCode, E.CurrencySymbol 
                FROM APPayment A INNER JOIN APPaymentDTL B ON A.DocKey = B.DocKey
                INNER JOIN APPaymentKnockOff C ON A.DocKey = C.DocKey
                INNER JOIN APInvoice D ON C.KnockOffDocKey = D.DocKey
                INNER JOIN Creditor ON A.CreditorCode = Creditor.AccNo 
                INNER JOIN Currency E ON A.CurrencyCode = E.CurrencyCode
                WHERE A.DocDate >= @FromDate AND A.DocDate <= @ToDate AND " + string.Format(dateFilterTemplateFrom, "D") + "AND " + string.Format(dateFilterTemplateTo, "D") + "AND C.GainLossDate >= @FromDate AND C.GainLossDate <= @ToDate " + whereValue +
                @" UNION ALL SELECT DISTINCT A.DocDate, A.DocDate AS DocDate2, A.Description, C.KnockOffDocType, C.KnockOffDocKey, A.DocNo AS SupplierDocNo, DocType = 'PV', A.DocKey, A.DocKey AS SourceDocKey, A.DocNo, -C.Amount AS Amount, A.CurrencyCode, A.CreditorCode, A.CreditorCode AS GroupCreditorCode, E.CurrencySymbol 
                FROM APPayment A INNER JOIN APPaymentDTL B ON A.DocKey = B.DocKey
                INNER JOIN APPaymentKnockOff C ON A.DocKey = C.DocKey
                INNER JOIN APDN D ON C.KnockOffDocKey = D.DocKey
                INNER JOIN Creditor ON A.CreditorCode = Creditor.AccNo 
                INNER JOIN Currency E ON A.CurrencyCode = E.CurrencyCode
                WHERE A.DocDate >= @FromDate AND A.DocDate <= @ToDate AND " + string.Format(dateFilterTemplateFrom, "D") + "AND " + string.Format(dateFilterTemplateTo, "D") + "AND C.GainLossDate >= @FromDate AND C.GainLossDate <= @ToDate " + whereValue +
                @" UNION ALL SELECT DISTINCT A.DocDate, ISNULL(A.DocDate2, A.DocDate) AS DocDate2, A.Description, C.KnockOffDocType, C.KnockOffDocKey, A.SupplierCNNo AS SupplierDocNo, DocType = 'CN', A.DocKey, A.DocKey AS SourceDocKey, A.DocNo, -C.Amount AS Amount, A.CurrencyCode, A.CreditorCode, A.CreditorCode AS GroupCreditorCode, E.CurrencySymbol 
                FROM APCN A INNER JOIN APCNDTL B ON A.DocKey = B.DocKey
                INNER JOIN APCNKnockOff C ON A.DocKey = C.DocKey
                INNER JOIN APInvoice D ON C.KnockOffDocKey = D.DocKey
                INNER JOIN Creditor ON A.CreditorCode = Creditor.AccNo 
                INNER JOIN Currency E ON A.CurrencyCode = E.CurrencyCode
                WHERE " + string.Format(dateFilterTemplateFrom, "A") + "AND " + string.Format(dateFilterTemplateTo, "A") + "AND " + 
                    string.Format(dateFilterTemplateFrom, "D") + "AND " + string.Format(dateFilterTemplateTo, "D") + "AND C.GainLossDate >= @FromDate AND C.GainLossDate <= @ToDate " + whereValue + 
                @"UNION ALL SELECT DISTINCT A.DocDate, ISNULL(A.DocDate2, A.DocDate) AS DocDate2, A.Description, C.KnockOffDocType, C.KnockOffDocKey, A.SupplierCNNo AS SupplierDocNo, DocType = 'CN', A.DocKey, A.DocKey AS SourceDocKey, A.DocNo, -C.Amount AS Amount, A.CurrencyCode, A.CreditorCode, A.CreditorCode AS GroupCreditorCode, E.CurrencySymbol 
                FROM APCN A INNER JOIN APCNDTL B ON A.DocKey = B.DocKey
                INNER JOIN APCNKnockOff C ON A.DocKey = C.DocKey
                INNER JOIN APDN D ON C.KnockOffDocKey = D.DocKey
                INNER JOIN Creditor ON A.CreditorCode = Creditor.AccNo 
                INNER JOIN Currency E ON A.CurrencyCode = E.CurrencyCode
                WHERE " + string.Format(dateFilterTemplateFrom, "A") + "AND " + string.Format(dateFilterTemplateTo, "A") + "AND " + 
                    string.Format(dateFilterTemplateFrom, "D") + "AND " + string.Format(dateFilterTemplateTo, "D") + "AND C.GainLossDate >= @FromDate AND C.GainLossDate <= @ToDate " + whereValue;
            }
            else
            {
                // The local version joins the knock-off detail lines E instead of the document
                // detail table and groups by the knock-off columns, so each knock-off becomes one
                // row with its summed local amount. GainLossDate is in the GROUP BY because the
                // CASE reads it.
                sql = @"SELECT A.DocDate, A.DocDate AS DocDate2, A.Description, C.KnockOffDocType, C.KnockOffDocKey, A.DocNo AS SupplierDocNo, DocType = 'PV', A.DocKey, A.DocKey AS SourceDocKey, A.DocNo, A.CurrencyCode, 
                A.CreditorCode, A.CreditorCode AS GroupCreditorCode , -C.Amount AS Amount, F.CurrencySymbol, A.ToHomeRate AS LocalCurrencyRate, CASE WHEN C.GainLossDate < @FromDate THEN -SUM(E.LocalInvoiceAmt) ELSE -SUM(E.LocalPaymentAmt) END AS LocalAmount 
                FROM APPayment A INNER JOIN APPaymentKnockOff C ON A.DocKey = C.DocKey
                INNER JOIN APInvoice D ON C.KnockOffDocKey = D.DocKey
                INNER JOIN APPaymentKnockOffDetail E ON C.KnockOffKey = E.KnockOffKey
                INNER JOIN Creditor ON A.CreditorCode = Creditor.AccNo 
                INNER JOIN Currency F ON A.CurrencyCode = F.CurrencyCode
                WHERE A.DocDate >= @FromDate AND A.DocDate <= @ToDate AND " + string.Format(dateFilterTemplateFrom, "D") + "AND " + 
                    string.Format(dateFilterTemplateTo, "D") + "AND C.GainLossDate >= @FromDate AND C.GainLossDate <= @ToDate " + whereValue +
                @" GROUP BY A.DocDate, A.Description, C.KnockOffDocType, C.KnockOffDocKey, A.DocKey, A.DocNo, A.CurrencyCode, A.CreditorCode, C.Amount, F.CurrencySymbol, A.ToHomeRate, C.GainLossDate 
                UNION ALL
                SELECT A.DocDate, A.DocDate AS DocDate2, A.Description, C.KnockOffDocType, C.KnockOffDocKey, A.DocNo AS SupplierDocNo, DocType = 'PV', A.DocKey, A.DocKey AS SourceDocKey, A.DocNo, A.CurrencyCode, 
                A.CreditorCode, A.CreditorCode AS GroupCreditorCode , -C.Amount AS Amount, F.CurrencySymbol, A.ToHomeRate AS LocalCurrencyRate, CASE WHEN C.GainLossDate < @FromDate THEN -SUM(E.LocalInvoiceAmt) ELSE -SUM(E.LocalPaymentAmt) END AS LocalAmount 
                FROM APPayment A INNER JOIN APPaymentKnockOff C ON A.DocKey = C.DocKey
                INNER JOIN APDN D ON C.KnockOffDocKey = D.DocKey
                INNER JOIN APPaymentKnockOffDetail E ON C.KnockOffKey = E.KnockOffKey
                INNER JOIN Creditor ON A.CreditorCode = Creditor.AccNo 
                INNER JOIN Currency F ON A.CurrencyCode = F.CurrencyCode
                WHERE A.DocDate >= @FromDate AND A.DocDate <= @ToDate AND " + string.Format(dateFilterTemplateFrom, "D") + "AND " + string.Format(dateFilterTemplateTo, "D") + "AND C.GainLossDate >= @FromDate AND C.GainLossDate <= @ToDate " + whereValue +
                @" GROUP BY A.DocDate, A.Description, C.KnockOffDocType, C.KnockOffDocKey, A.DocKey, A.DocNo, A.CurrencyCode, A.CreditorCode, C.Amount, F.CurrencySymbol, A.ToHomeRate, C.GainLossDate
                UNION ALL
                SELECT A.DocDate, ISNULL(A.DocDate2, A.DocDate) AS DocDate2, A.Description, C.KnockOffDocType, C.KnockOffDocKey, A.SupplierCNNo AS SupplierDocNo, DocType = 'CN', A.DocKey, A.DocKey AS SourceDocKey, A.DocNo, A.CurrencyCode, 
                A.CreditorCode, A.CreditorCode AS GroupCreditorCode , -C.Amount AS Amount, F.CurrencySymbol, A.CurrencyRate AS LocalCurrencyRate, CASE WHEN C.GainLossDate < @FromDate THEN -SUM(E.LocalInvoiceAmt) ELSE -SUM(E.LocalCNAmt) END AS LocalAmount 
                FROM APCN A INNER JOIN APCNKnockOff C ON A.DocKey = C.DocKey
                INNER JOIN APInvoice D ON C.KnockOffDocKey = D.DocKey
                INNER JOIN APCNKnockOffDetail E ON C.KnockOffKey = E.KnockOffKey
                INNER JOIN Creditor ON A.CreditorCode = Creditor.AccNo 
                INNER JOIN Currency F ON A.CurrencyCode = F.CurrencyCode
                WHERE " + string.Format(dateFilterTemplateFrom, "A") + "AND " + string.Format(dateFilterTemplateTo, "A") + "AND " + 
                    string.Format(dateFilterTemplateFrom, "D") + "AND " + string.Format(dateFilterTemplateTo, "D") + 
                    "AND C.GainLossDate >= @FromDate AND C.GainLossDate <= @ToDate " + whereValue + 
                    @" GROUP BY A.DocDate, ISNULL(A.DocDate2, A.DocDate), A.Description, C.KnockOffDocType, C.KnockOffDocKey, 
                A.SupplierCNNo, A.DocKey, A.DocNo, A.CurrencyCode, A.CreditorCode, C.Amount, F.CurrencySymbol, A.CurrencyRate, C.GainLossDate 
                UNION ALL
                SELECT A.DocDate, ISNULL(A.DocDate2, A.DocDate) AS DocDate2, A.Description, C.KnockOffDocType, C.KnockOffDocKey, A.SupplierCNNo AS SupplierDocNo, DocType = 'CN', A.DocKey, A.DocKey AS SourceDocKey, A.DocNo, A.CurrencyCode, 
                A.CreditorCode, A.CreditorCode AS GroupCreditorCode , -C.Amount AS Amount, F.CurrencySymbol, A.CurrencyRate AS LocalCurrencyRate, CASE WHEN C.GainLossDate < @FromDate THEN -SUM(E.LocalInvoiceAmt) ELSE -SUM(E.LocalCNAmt) END AS LocalAmount 
                FROM APCN A INNER JOIN APCNKnockOff C ON A.DocKey = C.DocKey
                INNER JOIN APDN D ON C.KnockOffDocKey = D.DocKey
                INNER JOIN APCNKnockOffDetail E ON C.KnockOffKey = E.KnockOffKey
                INNER JOIN Creditor ON A.CreditorCode = Creditor.AccNo 
                INNER JOIN Currency F ON A.CurrencyCode = F.CurrencyCode
                WHERE " + string.Format(dateFilterTemplateFrom, "A") + "AND " + string.Format(dateFilterTemplateTo, "A") + "AND " + 
                    string.Format(dateFilterTemplateFrom, "D") + "AND " + string.Format(dateFilterTemplateTo, "D") + 
                    "AND C.GainLossDate >= @FromDate AND C.GainLossDate <= @ToDate " + whereValue + 
                    @" GROUP BY A.DocDate, ISNULL(A.DocDate2, A.DocDate), A.Description, C.KnockOffDocType, C.KnockOffDocKey, 
                A.SupplierCNNo, A.DocKey, A.DocNo, A.CurrencyCode, A.CreditorCode, C.Amount, F.CurrencySymbol, A.CurrencyRate, C.GainLossDate ";
            }

            string sql2;

            if (myMultiCurrencyMethod != MultiCurrencyMethod.LocalCurrencyByDocument)
            {
                // Selects refunds knocking off payments or credit notes and contras knocking off
                // invoices or debit notes, with all dates in the period; refunds are positive and
                // contras negative. A refund's knocked-off payment is compared on D.DocDate
                // directly, while credit notes, invoices and debit notes go through the templates.
                sql2 = @"SELECT DISTINCT A.DocDate, A.DocDate AS DocDate2, A.Description, A.DocNo AS SupplierDocNo, DocType = 'RF', A.DocKey, A.DocKey AS SourceDocKey, A.DocNo, C.Amount AS Amount, 
                A.CurrencyCode, A.CreditorCode, A.CreditorCode AS GroupCreditorCode, C.KnockOffDocType, C.KnockOffDocKey, E.CurrencySymbol 
                FROM APRefund A INNER JOIN APRefundKnockOff C ON A.DocKey = C.DocKey
                INNER JOIN APPayment D ON C.KnockOffDocKey = D.DocKey
                INNER JOIN Creditor ON A.CreditorCode = Creditor.AccNo
                INNER JOIN Currency E ON A.CurrencyCode = E.CurrencyCode
                WHERE A.DocDate >= @FromDate AND A.DocDate <= @ToDate AND D.DocDate >= @FromDate AND D.DocDate <= @ToDate
                AND C.GainLossDate >= @FromDate AND C.GainLossDate <= @ToDate " + whereValue2 +
                @" UNION ALL SELECT DISTINCT A.DocDate, A.DocDate AS DocDate2, A.Description, A.DocNo AS SupplierDocNo, DocType = 'RF', A.DocKey, A.DocKey AS SourceDocKey, A.DocNo, C.Amount AS Amount, 
                A.CurrencyCode, A.CreditorCode, A.CreditorCode AS GroupCreditorCode, C.KnockOffDocType, C.KnockOffDocKey, E.CurrencySymbol 
                FROM APRefund A INNER JOIN APRefundKnockOff C ON A.DocKey = C.DocKey
                INNER JOIN APCN D ON C.KnockOffDocKey = D.DocKey
                INNER JOIN Creditor ON A.CreditorCode = Creditor.AccNo 
                INNER JOIN Currency E ON A.CurrencyCode = E.CurrencyCode
                WHERE A.DocDate >= @FromDate AND A.DocDate <= @ToDate AND " + string.Format(dateFilterTemplateFrom, "D") + "AND " + string.Format(dateFilterTemplateTo, "D") + 
                    "AND C.GainLossDate >= @FromDate AND C.GainLossDate <= @ToDate " + whereValue2 +
                @" UNION ALL SELECT DISTINCT A.DocDate, A.DocDate AS DocDate2, A.Description, A.DocNo AS SupplierDocNo, DocType = 'CON', A.DocKey, A.DocKey AS SourceDocKey, A.DocNo, -C.Amount AS Amount, 
                A.CurrencyCode, A.CreditorCode, A.CreditorCode AS GroupCreditorCode, C.KnockOffDocType, C.KnockOffDocKey, E.CurrencySymbol 
                FROM ARAPContra A INNER JOIN APContraKnockOff C ON A.DocKey = C.DocKey
                INNER JOIN APInvoice D ON C.KnockOffDocKey = D.DocKey
                INNER JOIN Creditor ON A.CreditorCode = Creditor.AccNo 
                INNER JOIN Currency E ON A.CurrencyCode = E.CurrencyCode
                WHERE A.DocDate >= @FromDate AND A.DocDate <= @ToDate AND " + string.Format(dateFilterTemplateFrom, "D") + "AND " + string.Format(dateFilterTemplateTo, "D") + "AND C.GainLossDate >= @FromDate AND C.GainLossDate <= @ToDate " + whereValue2 +
                @"UNION ALL SELECT DISTINCT A.DocDate, A.DocDate AS DocDate2, A.Description, A.DocNo AS SupplierDocNo, DocType = 'CON', A.DocKey, A.DocKey AS SourceDocKey, A.DocNo, -C.Amount AS Amount, 
                A.CurrencyCode, A.CreditorCode, A.CreditorCode AS GroupCreditorCode, C.KnockOffDocType, C.KnockOffDocKey, E.CurrencySymbol  
                FROM ARAPContra A INNER JOIN APContraKnockOff C ON A.DocKey = C.DocKey
                INNER JOIN APDN D ON C.KnockOffDocKey = D.DocKey
                INNER JOIN Creditor ON A.CreditorCode = Creditor.AccNo 
                INNER JOIN Currency E ON A.CurrencyCode = E.CurrencyCode
                WHERE A.DocDate >= @FromDate AND A.DocDate <= @ToDate AND " + string.Format(dateFilterTemplateFrom, "D") + "AND " + string.Format(dateFilterTemplateTo, "D") + "AND C.GainLossDate >= @FromDate AND C.GainLossDate <= @ToDate " + whereValue2;
            }
            else
            {
                // The local version joins each knock-off's detail lines and groups per knock-off,
                // choosing the local column by comparing GainLossDate with @FromDate, in the same
                // way as sql above.
                sql2 = @"SELECT A.DocDate, A.DocDate AS DocDate2, A.Description, A.DocNo AS SupplierDocNo, DocType = 'RF', A.DocKey, A.DocKey AS SourceDocKey, A.DocNo, A.CurrencyCode, 
                A.CreditorCode, A.CreditorCode AS GroupCreditorCode, C.KnockOffDocType, C.KnockOffDocKey, C.Amount AS Amount, F.CurrencySymbol, A.ToHomeRate AS LocalCurrencyRate, CASE WHEN C.GainLossDate < @FromDate THEN SUM(E.LocalPaymentAmt) ELSE SUM(E.LocalRefundAmt) END AS LocalAmount  
                    FROM APRefund A INNER JOIN APRefundKnockOff C ON A.DocKey = C.DocKey
                    INNER JOIN APPayment D ON C.KnockOffDocKey = D.DocKey
                    INNER JOIN APRefundKnockOffDetail E ON C.KnockOffKey = E.KnockOffKey
                    INNER JOIN Creditor ON A.CreditorCode = Creditor.AccNo
                    INNER JOIN Currency F ON A.CurrencyCode = F.CurrencyCode 
                    WHERE A.DocDate >= @FromDate AND A.DocDate <= @ToDate AND D.DocDate >= @FromDate AND D.DocDate <= @ToDate AND C.GainLossDate >= @FromDate AND C.GainLossDate <= @ToDate " + whereValue2 +
                @" GROUP BY A.DocDate, A.Description, A.DocKey, A.DocNo, A.CurrencyCode, A.CreditorCode, C.KnockOffDocType, C.KnockOffDocKey, C.Amount, F.CurrencySymbol, A.ToHomeRate, C.GainLossDate UNION ALL 
                SELECT A.DocDate, A.DocDate AS DocDate2, A.Description, A.DocNo AS SupplierDocNo, DocType = 'RF', A.DocKey, A.DocKey AS SourceDocKey, A.DocNo, A.CurrencyCode, 
                A.CreditorCode, A.CreditorCode AS GroupCreditorCode, C.KnockOffDocType, C.KnockOffDocKey, C.Amount AS Amount, F.CurrencySymbol, A.ToHomeRate AS LocalCurrencyRate, CASE WHEN C.GainLossDate < @FromDate THEN SUM(E.LocalPaymentAmt) ELSE SUM(E.LocalRefundAmt) END AS LocalAmount  
                    FROM APRefund A INNER JOIN APRefundKnockOff C ON A.DocKey = C.DocKey
                    INNER JOIN APCN D ON C.KnockOffDocKey = D.DocKey
                    INNER JOIN APRefundKnockOffDetail E ON C.KnockOffKey = E.KnockOffKey
                    INNER JOIN Creditor ON A.CreditorCode = Creditor.AccNo
                    INNER JOIN Currency F ON A.CurrencyCode = F.CurrencyCode
                    WHERE A.DocDate >= @FromDate AND A.DocDate <= @ToDate AND " + string.Format(dateFilterTemplateFrom, "D") + "AND " + string.Format(dateFilterTemplateTo, "D") +
                    "AND C.GainLossDate >= @FromDate AND C.GainLossDate <= @ToDate " + whereValue2 +
                @" GROUP BY A.DocDate, A.Description, A.DocKey, A.DocNo, A.CurrencyCode, A.CreditorCode, C.KnockOffDocType, C.KnockOffDocKey, C.Amount, F.CurrencySymbol, A.ToHomeRate, C.GainLossDate UNION ALL 
                SELECT A.DocDate, A.DocDate AS DocDate2, A.Description, A.DocNo AS SupplierDocNo, DocType = 'CON', A.DocKey, A.DocKey AS SourceDocKey, A.DocNo, A.CurrencyCode, 
                A.CreditorCode, A.CreditorCode AS GroupCreditorCode, C.KnockOffDocType, C.KnockOffDocKey, -C.Amount AS Amount, F.CurrencySymbol, A.CurrencyRate AS LocalCurrencyRate, 
                CASE WHEN C.GainLossDate < @FromDate THEN -SUM(E.LocalInvoiceAmt) ELSE -SUM(E.LocalContraAmt) END AS LocalAmount  
                    FROM ARAPContra A INNER JOIN APContraKnockOff C ON A.DocKey = C.DocKey
                    INNER JOIN APInvoice D ON C.KnockOffDocKey = D.DocKey
                    INNER JOIN APContraKnockOffDetail E ON C.KnockOffKey = E.KnockOffKey
                    INNER JOIN Creditor ON A.CreditorCode = Creditor.AccNo
                    INNER JOIN Currency F ON A.CurrencyCode = F.CurrencyCode 
                    WHERE A.DocDate >= @FromDate AND A.DocDate <= @ToDate AND " + string.Format(dateFilterTemplateFrom, "D") + "AND " + string.Format(dateFilterTemplateTo, "D") + 
                    "AND C.GainLossDate >= @FromDate AND C.GainLossDate <= @ToDate " + whereValue2 + 
                @" GROUP BY A.DocDate, A.Description, A.DocKey, A.DocNo, A.CurrencyCode, A.CreditorCode, C.KnockOffDocType, C.KnockOffDocKey, C.Amount, F.CurrencySymbol, A.CurrencyRate, C.GainLossDate UNION ALL 
                SELECT A.DocDate, A.DocDate AS DocDate2, A.Description, A.DocNo AS SupplierDocNo, DocType = 'CON', A.DocKey, A.DocKey AS SourceDocKey, A.DocNo, A.CurrencyCode, 
                A.CreditorCode, A.CreditorCode AS GroupCreditorCode, C.KnockOffDocType, C.KnockOffDocKey, -C.Amount AS Amount, F.CurrencySymbol, A.CurrencyRate AS LocalCurrencyRate, 
                CASE WHEN C.GainLossDate < @FromDate THEN -SUM(E.LocalInvoiceAmt) ELSE -SUM(E.LocalContraAmt) END AS LocalAmount  
                    FROM ARAPContra A INNER JOIN APContraKnockOff C ON A.DocKey = C.DocKey
                    INNER JOIN APDN D ON C.KnockOffDocKey = D.DocKey
                    INNER JOIN APContraKnockOffDetail E ON C.KnockOffKey = E.KnockOffKey
                    INNER JOIN Creditor ON A.CreditorCode = Creditor.AccNo 
                    INNER JOIN Currency F ON A.CurrencyCode = F.CurrencyCode
                    WHERE A.DocDate >= @FromDate AND A.DocDate <= @ToDate AND " + string.Format(dateFilterTemplateFrom, "D") + "AND " + string.Format(dateFilterTemplateTo, "D") +
                    "AND C.GainLossDate >= @FromDate AND C.GainLossDate <= @ToDate " + whereValue2 +
                @" GROUP BY A.DocDate, A.Description, A.DocKey, A.DocNo, A.CurrencyCode, A.CreditorCode, C.KnockOffDocType, C.KnockOffDocKey, C.Amount, F.CurrencySymbol, A.CurrencyRate, C.GainLossDate ";
            }

            // The gain/loss commands are created only in LocalCurrencyByDocument mode and stay
            // null otherwise.
            SqlCommand cmdLocal = null;
            SqlCommand cmdLocal2 = null;

            if (myMultiCurrencyMethod == MultiCurrencyMethod.LocalCurrencyByDocument)
            {
                cmdLocal = new SqlCommand();
                cmdLocal.Connection = cn;

                cmdLocal2 = new SqlCommand();
                cmdLocal2.Connection = cn;

                // As in QueryBalanceBF, document-level gain/loss filters on B.PurchaseAgent and
                // creditor-level gain/loss on the creditor's agent, each bound to its own command.
                string whereValue2Local = this.GetWhereSql(cmdLocal, "B.PurchaseAgent");
                if (whereValue2Local.Length != 0)
                {
                    whereValue2Local = "AND " + whereValue2Local;
                }

                string whereValue3Local = this.GetWhereSql(cmdLocal2, "Creditor.PurchaseAgent");
                if (whereValue3Local.Length != 0)
                {
                    whereValue3Local = "AND " + whereValue3Local;
                }

                // Lists each revaluation entry for invoices and debit notes dated in the period,
                // labelled with DocType INVOICETYPE or DNTYPE and GLType 'FCRevalue'. Each
                // unrealized entry dated up to the day before @ToDate also gets a negated copy
                // dated the next day, so no copy falls after @ToDate. With @ToDate on 30 June, an
                // entry on 29 June gets a copy dated 30 June, and one dated 30 June gets none.
                string gainlossDocAgentSql = @"SELECT A.FCRevalueKey AS SourceKey, A.AccNo AS GroupCreditorCode, A.AccNo AS CreditorCode, A.CurrencyCode, C.DocDate, 
                A.DocKey, A.DocNo, A.GainLoss, 'UNREALIZED GAIN/LOSS' AS Description, 'FCRevalue' AS GLType, " + "DocType = '" + INVOICETYPE + @"' 
                FROM FCRevalueDocument A INNER JOIN Creditor ON A.AccNo = Creditor.AccNo
                INNER JOIN APInvoice B ON A.DocKey = B.DocKey
                INNER JOIN FCRevalue C ON A.FCRevalueKey = C.FCRevalueKey
                WHERE A.Category = 'AP' AND A.DocType = 'PB' AND C.DocDate >= @FromDate AND C.DocDate <= @ToDate
                AND A.GainLoss != 0 " + whereValue2Local + @"UNION ALL SELECT A.FCRevalueKey AS SourceKey, A.AccNo AS GroupCreditorCode, A.AccNo AS CreditorCode, A.CurrencyCode, C.DocDate, 
                A.DocKey, A.DocNo, A.GainLoss, 'UNREALIZED GAIN/LOSS' AS Description, 'FCRevalue' AS GLType, " + "DocType = '" + DNTYPE + @"' 
                FROM FCRevalueDocument A INNER JOIN Creditor ON A.AccNo = Creditor.AccNo
                INNER JOIN APDN B ON A.DocKey = B.DocKey
                INNER JOIN FCRevalue C ON A.FCRevalueKey = C.FCRevalueKey
                WHERE A.Category = 'AP' AND A.DocType = 'PD' AND C.DocDate >= @FromDate AND C.DocDate <= @ToDate AND A.GainLoss != 0 " + whereValue2Local + @"UNION ALL 
                SELECT A.UnrealizedGainLossKey AS SourceKey, A.AccNo AS GroupCreditorCode, A.AccNo AS CreditorCode, A.CurrencyCode, C.DocDate, A.DocKey, A.DocNo, A.GainLoss, 'UNREALIZED GAIN/LOSS' AS Description, 'FCRevalue' AS GLType, " + "DocType = '" + INVOICETYPE + @"' 
                FROM UnrealizedGainLossDocument A INNER JOIN Creditor ON A.AccNo = Creditor.AccNo
                INNER JOIN APInvoice B ON A.DocKey = B.DocKey
                INNER JOIN UnrealizedGainLoss C ON A.UnrealizedGainLossKey = C.UnrealizedGainLossKey
                WHERE A.Category = 'AP' AND A.DocType = 'PB' AND C.DocDate >= @FromDate AND C.DocDate <= @ToDate AND A.GainLoss != 0 " + whereValue2Local + @"UNION ALL 
                SELECT A.UnrealizedGainLossKey AS SourceKey, A.AccNo AS GroupCreditorCode, A.AccNo AS CreditorCode, A.CurrencyCode, C.DocDate, A.DocKey, A.DocNo, A.GainLoss, 'UNREALIZED GAIN/LOSS' AS Description, 'FCRevalue' AS GLType, " + "DocType = '" + DNTYPE + @"' 
                FROM UnrealizedGainLossDocument A INNER JOIN Creditor ON A.AccNo = Creditor.AccNo
                INNER JOIN APDN B ON A.DocKey = B.DocKey
                INNER JOIN UnrealizedGainLoss C ON A.UnrealizedGainLossKey = C.UnrealizedGainLossKey
                WHERE A.Category = 'AP' AND A.DocType = 'PD' AND C.DocDate >= @FromDate AND C.DocDate <= @ToDate AND A.GainLoss != 0 " + whereValue2Local +
                @"UNION ALL SELECT A.UnrealizedGainLossKey AS SourceKey, A.AccNo AS GroupCreditorCode, A.AccNo AS CreditorCode, A.CurrencyCode, DATEADD(day, 1, C.DocDate) AS DocDate, 
                A.DocKey, A.DocNo, -A.GainLoss AS GainLoss, 'UNREALIZED GAIN/LOSS' AS Description, 'FCRevalue' AS GLType, " + "DocType = '" + INVOICETYPE + @"' 
                FROM UnrealizedGainLossDocument A INNER JOIN Creditor ON A.AccNo = Creditor.AccNo
                INNER JOIN APInvoice B ON A.DocKey = B.DocKey
                INNER JOIN UnrealizedGainLoss C ON A.UnrealizedGainLossKey = C.UnrealizedGainLossKey
                WHERE A.Category = 'AP' AND A.DocType = 'PB' AND C.DocDate >= @FromDate AND C.DocDate <= (DATEADD(day, -1, @ToDate)) AND A.GainLoss != 0 " + whereValue2Local + @"UNION ALL 
                SELECT A.UnrealizedGainLossKey AS SourceKey, A.AccNo AS GroupCreditorCode, A.AccNo AS CreditorCode, A.CurrencyCode, DATEADD(day, 1, C.DocDate) AS DocDate, 
                A.DocKey, A.DocNo, -A.GainLoss AS GainLoss, 'UNREALIZED GAIN/LOSS' AS Description, 'FCRevalue' AS GLType, " + "DocType = '" + DNTYPE + @"' 
                FROM UnrealizedGainLossDocument A INNER JOIN Creditor ON A.AccNo = Creditor.AccNo
                INNER JOIN APDN B ON A.DocKey = B.DocKey
                INNER JOIN UnrealizedGainLoss C ON A.UnrealizedGainLossKey = C.UnrealizedGainLossKey
                WHERE A.Category = 'AP' AND A.DocType = 'PD' AND C.DocDate >= @FromDate AND C.DocDate <= (DATEADD(day, -1, @ToDate)) AND A.GainLoss != 0 " + whereValue2Local;
               
                // Gives the same listing for payments, refunds, credit notes and contras, plus
                // realized gain/loss rows from knock-off details with GainLossDate in the period.
                // Realized rows use GainLossDate as DocDate, the knocked-off key as DocKey, the
                // settling document's key as SourceKey, and GLType 'GLDtl'. GainLoss is the other
                // side's local amount minus the settling one, so LocalInvoiceAmt 430 and
                // LocalCNAmt 425 give 5.
                string gainlossCreditorAgentSql = @"SELECT A.FCRevalueKey AS SourceKey, A.AccNo AS GroupCreditorCode, A.AccNo AS CreditorCode, A.CurrencyCode, C.DocDate, A.DocKey, A.DocNo, A.GainLoss, 'UNREALIZED GAIN/LOSS' AS Description, 'FCRevalue' AS GLType, " + "DocType = '" + PAYMENTTYPE + @"' 
                FROM FCRevalueDocument A INNER JOIN Creditor ON A.AccNo = Creditor.AccNo
                INNER JOIN APPayment B ON A.DocKey = B.DocKey
                INNER JOIN FCRevalue C ON A.FCRevalueKey = C.FCRevalueKey
                WHERE A.Category = 'AP' AND A.DocType = 'PP' AND C.DocDate >= @FromDate AND C.DocDate <= @ToDate AND A.GainLoss != 0 " + whereValue3Local + @"UNION ALL SELECT A.FCRevalueKey AS SourceKey, A.AccNo AS GroupCreditorCode, A.AccNo AS CreditorCode, A.CurrencyCode, C.DocDate, A.DocKey, A.DocNo, A.GainLoss, 'UNREALIZED GAIN/LOSS' AS Description, 'FCRevalue' AS GLType, " + "DocType = '" + REFUNDTYPE + @"' 
                FROM FCRevalueDocument A INNER JOIN Creditor ON A.AccNo = Creditor.AccNo
                INNER JOIN APRefund B ON A.DocKey = B.DocKey
                INNER JOIN FCRevalue C ON A.FCRevalueKey = C.FCRevalueKey
                WHERE A.Category = 'AP' AND A.DocType = 'PF' AND C.DocDate >= @FromDate AND C.DocDate <= @ToDate AND A.GainLoss != 0 " + whereValue3Local + @"UNION ALL SELECT A.FCRevalueKey AS SourceKey, A.AccNo AS GroupCreditorCode, A.AccNo AS CreditorCode, A.CurrencyCode, C.DocDate, A.DocKey, A.DocNo, A.GainLoss, 'UNREALIZED GAIN/LOSS' AS Description, 'FCRevalue' AS GLType, " + "DocType = '" + CNTYPE + @"' 
                FROM FCRevalueDocument A INNER JOIN Creditor ON A.AccNo = Creditor.AccNo AND A.GainLoss != 0
                INNER JOIN APCN B ON A.DocKey = B.DocKey
                INNER JOIN FCRevalue C ON A.FCRevalueKey = C.FCRevalueKey
                WHERE A.Category = 'AP' AND A.DocType = 'PC' AND C.DocDate >= @FromDate AND C.DocDate <= @ToDate " + whereValue3Local + @"UNION ALL SELECT A.FCRevalueKey AS SourceKey, A.AccNo AS GroupCreditorCode, A.AccNo AS CreditorCode, A.CurrencyCode, C.DocDate, A.DocKey, A.DocNo, A.GainLoss, 'UNREALIZED GAIN/LOSS' AS Description, 'FCRevalue' AS GLType, " + "DocType = '" + CONTRATYPE + @"' 
                FROM FCRevalueDocument A INNER JOIN Creditor ON A.AccNo = Creditor.AccNo AND A.GainLoss != 0
                INNER JOIN ARAPContra B ON A.DocKey = B.DocKey
                INNER JOIN FCRevalue C ON A.FCRevalueKey = C.FCRevalueKey
                WHERE A.Category = 'AP' AND A.DocType = 'CT' AND C.DocDate >= @FromDate AND C.DocDate <= @ToDate " + whereValue3Local +
                @"UNION ALL SELECT A.DocKey AS SourceKey, C.CreditorCode AS GroupCreditorCode, C.CreditorCode, C.CurrencyCode, A.GainLossDate AS DocDate, A.KnockOffDocKey AS DocKey, C.DocNo, (B.LocalInvoiceAmt - B.LocalPaymentAmt) AS GainLoss, 'FOREIGN CURRENCY GAIN/LOSS' AS Description, 'GLDtl' AS GLType,
                " + "DocType = '" + PAYMENTTYPE + @"' FROM APPaymentKnockOff A INNER JOIN APPaymentKnockOffDetail B ON A.KnockOffKey = B.KnockOffKey 
                INNER JOIN APPayment C ON A.DocKey = C.DocKey INNER JOIN Creditor ON C.CreditorCode = Creditor.AccNo
                WHERE B.LocalPaymentAmt != B.LocalInvoiceAmt AND A.GainLossDate >= @FromDate AND A.GainLossDate <= @ToDate "+ whereValue3Local + @" UNION ALL SELECT A.DocKey AS SourceKey, C.CreditorCode AS GroupCreditorCode, C.CreditorCode, C.CurrencyCode, A.GainLossDate AS DocDate, A.KnockOffDocKey AS DocKey, C.DocNo, (B.LocalInvoiceAmt - B.LocalCNAmt) AS GainLoss, 'FOREIGN CURRENCY GAIN/LOSS' AS Description, 'GLDtl' AS GLType,
                " + "DocType = '" + CNTYPE + @"' FROM APCNKnockOff A INNER JOIN APCNKnockOffDetail B ON A.KnockOffKey = B.KnockOffKey 
                INNER JOIN APCN C ON A.DocKey = C.DocKey INNER JOIN Creditor ON C.CreditorCode = Creditor.AccNo
                WHERE B.LocalCNAmt != B.LocalInvoiceAmt AND A.GainLossDate >= @FromDate AND A.GainLossDate <= @ToDate " + whereValue3Local +
                @"UNION ALL SELECT A.DocKey AS SourceKey, C.CreditorCode AS GroupCreditorCode, C.CreditorCode, C.CurrencyCode, A.GainLossDate AS DocDate, A.KnockOffDocKey AS DocKey, C.DocNo, (B.LocalRefundAmt - B.LocalPaymentAmt) AS GainLoss, 'FOREIGN CURRENCY GAIN/LOSS' AS Description, 'GLDtl' AS GLType,
                " + "DocType = '" + REFUNDTYPE + @"' FROM APRefundKnockOff A INNER JOIN APRefundKnockOffDetail B ON A.KnockOffKey = B.KnockOffKey 
                INNER JOIN APRefund C ON A.DocKey = C.DocKey INNER JOIN Creditor ON C.CreditorCode = Creditor.AccNo
                WHERE B.LocalRefundAmt != B.LocalPaymentAmt AND A.GainLossDate >= @FromDate AND A.GainLossDate <= @ToDate " + whereValue3Local + @" UNION ALL SELECT A.DocKey AS SourceKey, C.CreditorCode AS GroupCreditorCode, C.CreditorCode, C.CurrencyCode, A.GainLossDate AS DocDate, A.KnockOffDocKey AS DocKey, C.DocNo, (B.LocalInvoiceAmt - B.LocalContraAmt) AS GainLoss, 'FOREIGN CURRENCY GAIN/LOSS' AS Description, 'GLDtl' AS GLType,
                " + "DocType = '" + CONTRATYPE + @"' FROM APContraKnockOff A 
                INNER JOIN APContraKnockOffDetail B ON A.KnockOffKey = B.KnockOffKey INNER JOIN ARAPContra C ON A.DocKey = C.DocKey INNER JOIN Creditor ON C.CreditorCode = Creditor.AccNo
                WHERE B.LocalContraAmt != B.LocalInvoiceAmt AND A.GainLossDate >= @FromDate AND A.GainLossDate <= @ToDate " + whereValue3Local + @"
                UNION ALL SELECT A.UnrealizedGainLossKey AS SourceKey, A.AccNo AS GroupCreditorCode, A.AccNo AS CreditorCode, A.CurrencyCode, C.DocDate, A.DocKey, A.DocNo, A.GainLoss, 'UNREALIZED GAIN/LOSS' AS Description, 'FCRevalue' AS GLType, " + "DocType = '" + PAYMENTTYPE + @"' 
                FROM UnrealizedGainLossDocument A INNER JOIN Creditor ON A.AccNo = Creditor.AccNo
                INNER JOIN APPayment B ON A.DocKey = B.DocKey
                INNER JOIN UnrealizedGainLoss C ON A.UnrealizedGainLossKey = C.UnrealizedGainLossKey
                WHERE A.Category = 'AP' AND A.DocType = 'PP' AND C.DocDate >= @FromDate AND C.DocDate <= @ToDate AND A.GainLoss != 0 " + whereValue3Local + @" UNION ALL SELECT A.UnrealizedGainLossKey AS SourceKey, A.AccNo AS GroupCreditorCode, A.AccNo AS CreditorCode, A.CurrencyCode, C.DocDate, A.DocKey, A.DocNo, A.GainLoss, 'UNREALIZED GAIN/LOSS' AS Description, 'FCRevalue' AS GLType, " + "DocType = '" + REFUNDTYPE + @"' 
                FROM UnrealizedGainLossDocument A INNER JOIN Creditor ON A.AccNo = Creditor.AccNo
                INNER JOIN APRefund B ON A.DocKey = B.DocKey
                INNER JOIN UnrealizedGainLoss C ON A.UnrealizedGainLossKey = C.UnrealizedGainLossKey
                WHERE A.Category = 'AP' AND A.DocType = 'PF' AND C.DocDate >= @FromDate AND C.DocDate <= @ToDate AND A.GainLoss != 0 " + whereValue3Local + @" UNION ALL SELECT A.UnrealizedGainLossKey AS SourceKey, A.AccNo AS GroupCreditorCode, A.AccNo AS CreditorCode, A.CurrencyCode, C.DocDate, A.DocKey, A.DocNo, A.GainLoss, 
                'UNREALIZED GAIN/LOSS' AS Description, 'FCRevalue' AS GLType, " + "DocType = '" + CNTYPE + @"' 
                FROM UnrealizedGainLossDocument A INNER JOIN Creditor ON A.AccNo = Creditor.AccNo AND A.GainLoss != 0
                INNER JOIN APCN B ON A.DocKey = B.DocKey
                INNER JOIN UnrealizedGainLoss C ON A.UnrealizedGainLossKey = C.UnrealizedGainLossKey
                WHERE A.Category = 'AP' AND A.DocType = 'PC' AND C.DocDate >= @FromDate AND C.DocDate <= @ToDate " + whereValue3Local + @" UNION ALL SELECT A.UnrealizedGainLossKey AS SourceKey, A.AccNo AS GroupCreditorCode, A.AccNo AS CreditorCode, A.CurrencyCode, C.DocDate, A.DocKey, A.DocNo, A.GainLoss, 
                'UNREALIZED GAIN/LOSS' AS Description, 'FCRevalue' AS GLType, " + "DocType = '" + CONTRATYPE + @"' 
                FROM UnrealizedGainLossDocument A INNER JOIN Creditor ON A.AccNo = Creditor.AccNo AND A.GainLoss != 0
                INNER JOIN ARAPContra B ON A.DocKey = B.DocKey
                INNER JOIN UnrealizedGainLoss C ON A.UnrealizedGainLossKey = C.UnrealizedGainLossKey
                WHERE A.Category = 'AP' AND A.DocType = 'CT' AND C.DocDate >= @FromDate AND C.DocDate <= @ToDate " + whereValue3Local +
                @"UNION ALL SELECT A.UnrealizedGainLossKey AS SourceKey, A.AccNo AS GroupCreditorCode, A.AccNo AS CreditorCode, A.CurrencyCode, DATEADD(day, 1, C.DocDate) AS DocDate, A.DocKey, A.DocNo, -A.GainLoss AS GainLoss, 'UNREALIZED GAIN/LOSS' AS Description, 'FCRevalue' AS GLType, " + "DocType = '" + PAYMENTTYPE + @"' 
                FROM UnrealizedGainLossDocument A INNER JOIN Creditor ON A.AccNo = Creditor.AccNo
                INNER JOIN APPayment B ON A.DocKey = B.DocKey
                INNER JOIN UnrealizedGainLoss C ON A.UnrealizedGainLossKey = C.UnrealizedGainLossKey
                WHERE A.Category = 'AP' AND A.DocType = 'PP' AND C.DocDate >= @FromDate AND C.DocDate <= (DATEADD(day, -1, @ToDate)) AND A.GainLoss != 0 " + whereValue3Local + @" UNION ALL SELECT A.UnrealizedGainLossKey AS SourceKey, A.AccNo AS GroupCreditorCode, A.AccNo AS CreditorCode, A.CurrencyCode, DATEADD(day, 1, C.DocDate) AS DocDate, A.DocKey, A.DocNo, -A.GainLoss AS GainLoss, 'UNREALIZED GAIN/LOSS' AS Description, 'FCRevalue' AS GLType, " + "DocType = '" + REFUNDTYPE + @"' 
                FROM UnrealizedGainLossDocument A INNER JOIN Creditor ON A.AccNo = Creditor.AccNo
                INNER JOIN APRefund B ON A.DocKey = B.DocKey
                INNER JOIN UnrealizedGainLoss C ON A.UnrealizedGainLossKey = C.UnrealizedGainLossKey
                WHERE A.Category = 'AP' AND A.DocType = 'PF' AND C.DocDate >= @FromDate AND C.DocDate <= (DATEADD(day, -1, @ToDate)) AND A.GainLoss != 0 " + whereValue3Local + @" UNION ALL SELECT A.UnrealizedGainLossKey AS SourceKey, A.AccNo AS GroupCreditorCode, A.AccNo AS CreditorCode, A.CurrencyCode, DATEADD(day, 1, C.DocDate) AS DocDate, A.DocKey, A.DocNo, -A.GainLoss AS GainLoss, 
                'UNREALIZED GAIN/LOSS' AS Description, 'FCRevalue' AS GLType, " + "DocType = '" + CNTYPE + @"' 
                FROM UnrealizedGainLossDocument A INNER JOIN Creditor ON A.AccNo = Creditor.AccNo AND A.GainLoss != 0
                INNER JOIN APCN B ON A.DocKey = B.DocKey
                INNER JOIN UnrealizedGainLoss C ON A.UnrealizedGainLossKey = C.UnrealizedGainLossKey
                WHERE A.Category = 'AP' AND A.DocType = 'PC' AND C.DocDate >= @FromDate AND C.DocDate <= (DATEADD(day, -1, @ToDate)) " + whereValue3Local + @"UNION ALL 
                SELECT A.UnrealizedGainLossKey AS SourceKey, A.AccNo AS GroupCreditorCode, A.AccNo AS CreditorCode, A.CurrencyCode, DATEADD(day, 1, C.DocDate) AS DocDate, A.DocKey, A.DocNo, -A.GainLoss AS GainLoss, 
                'UNREALIZED GAIN/LOSS' AS Description, 'FCRevalue' AS GLType, " + "DocType = '" + CONTRATYPE + @"' 
                FROM UnrealizedGainLossDocument A INNER JOIN Creditor ON A.AccNo = Creditor.AccNo AND A.GainLoss != 0
                INNER JOIN ARAPContra B ON A.DocKey = B.DocKey
                INNER JOIN UnrealizedGainLoss C ON A.UnrealizedGainLossKey = C.UnrealizedGainLossKey
                WHERE A.Category = 'AP' AND A.DocType = 'CT' AND C.DocDate >= @FromDate AND C.DocDate <= (DATEADD(day, -1, @ToDate)) " + whereValue3Local;       
                              
                // The gain/loss commands receive their text, timeout and date parameters here,
                // before the connection opens, while cmd and cmd2 receive their dates inside try.
                cmdLocal.CommandText = gainlossDocAgentSql;
                cmdLocal.CommandTimeout = this.myCommandTimeOut;
                cmdLocal.Parameters.AddWithValue("@FromDate", myFromDate);
                cmdLocal.Parameters.AddWithValue("@ToDate", myToDate);

                cmdLocal2.CommandText = gainlossCreditorAgentSql;
                cmdLocal2.CommandTimeout = this.myCommandTimeOut;
                cmdLocal2.Parameters.AddWithValue("@FromDate", myFromDate);
                cmdLocal2.Parameters.AddWithValue("@ToDate", myToDate);
            }

            // The two detail commands get their text and timeout here, and their date parameters
            // are added after Open.
            cmd.CommandText = sql;
            cmd2.CommandText = sql2;
            cmd.CommandTimeout = this.myCommandTimeOut;
            cmd2.CommandTimeout = this.myCommandTimeOut;
           
            try
            {
                cn.Open();

                // The dates are added just before the first Fill so they exist when the command
                // executes.
                cmd.Parameters.AddWithValue("@FromDate", myFromDate);
                cmd.Parameters.AddWithValue("@ToDate", myToDate);

                SqlDataAdapter da = new SqlDataAdapter(cmd);
                // The first Fill creates DETAILTABLENAME, if needed, from the payment and
                // credit-note knock-off columns.
                da.Fill(myDsCreditorBalance, DETAILTABLENAME);

                cmd2.Parameters.AddWithValue("@FromDate", myFromDate);
                cmd2.Parameters.AddWithValue("@ToDate", myToDate);

                SqlDataAdapter da2 = new SqlDataAdapter(cmd2);
                // Both detail statements return the same set of column names, so this second Fill
                // appends refund and contra knock-offs to the same table, and the differing column
                // order does not matter.
                da2.Fill(myDsCreditorBalance, DETAILTABLENAME);

                // The two gain/loss tables are filled on the same connection after the detail
                // rows. A SqlException in any fill skips the fills that follow and goes to the
                // handler.
                if (myMultiCurrencyMethod == MultiCurrencyMethod.LocalCurrencyByDocument)
                {
                    SqlDataAdapter daLocal = new SqlDataAdapter(cmdLocal);
                    // Document-level entries go to GAINLOSSBYDOCAGENTTABLENAME and creditor-level
                    // entries to GAINLOSSBYCREDITORAGENTTABLENAME. Unlike the brought-forward
                    // tables, no primary key is set, because a creditor can have many entries.
                    daLocal.Fill(myDsCreditorBalance, GAINLOSSBYDOCAGENTTABLENAME);

                    SqlDataAdapter daLocalCreditorAgent = new SqlDataAdapter(cmdLocal2);
                    daLocalCreditorAgent.Fill(myDsCreditorBalance, GAINLOSSBYCREDITORAGENTTABLENAME);
                }
            }
            catch (SqlException e)
            {
                DataError.HandleSqlException(e);
            }
            finally
            {
                // The finally block closes and disposes the shared connection whether or not a
                // fill failed.
                cn.Close();
                cn.Dispose();
            }
        }
    }
}
