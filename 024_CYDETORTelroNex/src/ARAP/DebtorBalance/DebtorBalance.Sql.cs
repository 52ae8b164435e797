/*
 * Builds and runs the SQL Server queries behind a debtor balance report. Results go into named
 * tables of myDsDebtorBalance, the DataSet inherited from DebtorBalance, or into lists and tables
 * handed back to the caller. Each query method opens its own SqlConnection and asks GetWhereSql
 * for a WHERE fragment, passing the command so the fragment's parameters, such as the @DebtorCode
 * list, are added there; a finally block closes the connection. The debtor lookups decide which
 * accounts are in scope. QueryBalanceBF sums signed amounts dated before myFromDate, while
 * QueryMainTransaction and QueryPaymentTransaction read documents and knock-offs between
 * myFromDate and myToDate. Under MultiCurrencyMethod.LocalCurrencyByDocument the queries also
 * carry local-currency amounts and extra gain/loss tables are filled.
 */
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.ARAP.Report;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.Data;
using System.Data.SqlClient;
using System.Data;

namespace CYDETOR.TelroNex.ARAP.DebtorBalance
{
    /// <summary>
    /// Supplies the SQL Server versions of the query steps that DebtorBalance declares as
    /// overridable. It declares no fields of its own. Every method reads the filter, date, currency
    /// and timeout fields it inherits, rebuilds its commands and parameters from scratch, and
    /// writes into myDsDebtorBalance, into myFilterDebtorCode, into a list the caller passes, or
    /// into a DataTable it returns.
    /// </summary>
    public class DebtorBalanceSql : DebtorBalance
    {
        /// <summary>
        /// Protected internal, so only code in this assembly or a derived class can create an
        /// instance. The body adds nothing to what the base constructor sets up.
        /// </summary>
        protected internal DebtorBalanceSql()
            : base()
        {
        }

        #region QueryIsParentDebtor
        /// <summary>
        /// Looks up the given debtor codes in one round trip and returns AccNo, IsGroupCompany,
        /// CompanyName and CurrencyCode for each one found, keyed by AccNo so callers can use
        /// Rows.Find. Codes with no matching Debtor row are simply absent from the result. Unlike
        /// the other lookups here, no report filter or sales-agent restriction is applied; the list
        /// alone decides the rows.
        /// </summary>
        protected override DataTable QueryIsParentDebtor(System.Collections.ArrayList debtorCode)
        {
            // The whole code list travels as the single parameter @DebtorList and is read back
            // through LIST2 inside the IN subquery. The statement text therefore stays fixed
            // however many codes are passed, and the string built by
            // Misc.StringHelper.ToList2String has to be in the form LIST2 reads.
            const string SQL = @"SELECT AccNo, IsGroupCompany, CompanyName, CurrencyCode FROM Debtor WHERE AccNo IN (SELECT * FROM LIST2(@DebtorList))";

            // ArrayList.ToArray(typeof(string)) throws InvalidCastException if any element is not
            // a string, so callers must fill debtorCode with strings only. The array is joined
            // into one string before it becomes the parameter value.
            DataTable dt = myDBSetting.GetDataTable(SQL, false,
                new SqlParameter("@DebtorList", Misc.StringHelper.ToList2String((string[])debtorCode.ToArray(typeof(string)))));
            // Keying on AccNo lets callers test membership or fetch a debtor with Rows.Find.
            // DataTable throws when the key is set if any AccNo value repeats in the result.
            dt.PrimaryKey = new DataColumn[] { dt.Columns["AccNo"] };
            return dt;
        }
        #endregion

        #region QueryDebtorTable
        /// <summary>
        /// Fills SUMMARYTEMPTABLENAME in myDsDebtorBalance with one row per debtor that passes the
        /// report filters, carrying contact, address, tax, credit and aging fields plus
        /// descriptions for area, sales agent and debtor type. It calls GetWhereSql with
        /// isMasterTable true, so the logged-in user's own sales-agent restriction from
        /// UserAuthentication is left out of this table, unlike in the transaction queries.
        /// </summary>
        protected override void QueryDebtorTable()
        {
            // A new connection per call from myDBSetting.ConnectionString; no connection is shared
            // between the query methods in this class, so each method stands on its own as far as
            // connections go.
            SqlConnection conn = new SqlConnection(myDBSetting.ConnectionString);
            SqlCommand cmd = new SqlCommand();
            cmd.Connection = conn;

            // With isMasterTable true the agent restriction is skipped, so Debtor.SalesAgent is
            // never used in the text. The fragment therefore holds only the debtor filter (with
            // any sub-debtor codes ORed in), area, currency, debtor type and sales agent filters.
            // Its parameters go onto cmd, which is the command that runs below.
            string whereSql = GetWhereSql(cmd, "Debtor.SalesAgent", true);
            // WHERE is prefixed only when a fragment exists, and the sub-company condition is
            // either ANDed on or stands alone. Example: with filter text F and IsSubCompanyOnly
            // true, whereSql becomes "WHERE F AND IsGroupCompany = 'F'"; with no filter text it
            // becomes "WHERE IsGroupCompany = 'F'"; with neither, it stays empty and every debtor
            // with a matching Currency row is listed.
            if (whereSql.Length > 0)
            {
                whereSql = "WHERE " + whereSql;
                if (IsSubCompanyOnly)
                {
                    whereSql = whereSql + " AND IsGroupCompany = 'F'";
                }
            }
            else
            {
                if (IsSubCompanyOnly)
                {
                    whereSql = "WHERE IsGroupCompany = 'F'";
                }
            }
            // Currency is an INNER JOIN, so a debtor whose CurrencyCode has no Currency row is
            // dropped from the table. Area, SalesAgent and DebtorType are LEFT OUTER JOINs, so a
            // missing lookup row only leaves AreaDesc, SalesAgentDesc or DebtorTypeDesc null.
            // AccNo is renamed DebtorCode here, the name the transaction tables in this class also
            // use for the debtor.
            string sql = @"SELECT Debtor.AccNo AS DebtorCode, Debtor.CompanyName, Debtor.Desc2, Debtor.Phone1, Debtor.Phone2, Debtor.RegisterNo, Debtor.DebtorType, Debtor.NatureOfBusiness, Debtor.WebURL, Debtor.EmailAddress, Debtor.AreaCode, " +
                                   @"Debtor.Address1, Debtor.Address2, Debtor.Address3, Debtor.Address4, Debtor.DeliverAddr1, Debtor.DeliverAddr2, Debtor.DeliverAddr3, Debtor.DeliverAddr4, Debtor.Fax1, Debtor.Fax2, " +
                                   @"Debtor.TaxType, Debtor.ExemptNo, Debtor.ExpiryDate, Debtor.Note, Debtor.PriceCategory, Debtor.StatementType, Debtor.DisplayTerm, Debtor.SalesAgent, Debtor.CreditLimit, Debtor.OverdueLimit, Debtor.CurrencyCode, B.CurrencySymbol, Debtor.IsGroupCompany, Debtor.AgingOn, " +
                                   @"Debtor.Attention, Debtor.ContactInfo, " +
                                   @"C.Description AS AreaDesc, D.Description AS SalesAgentDesc, E.Description AS DebtorTypeDesc " +
                                   @"FROM Debtor " +
                                   @"INNER JOIN Currency B ON Debtor.CurrencyCode = B.CurrencyCode " +
                                   @"LEFT OUTER JOIN Area C ON Debtor.AreaCode = C.AreaCode " +
                                   @"LEFT OUTER JOIN SalesAgent D ON Debtor.SalesAgent = D.SalesAgent " +
                                   @"LEFT OUTER JOIN DebtorType E ON Debtor.DebtorType = E.DebtorType " +
                                   whereSql;
            cmd.CommandText = sql;
            // Every command in this class takes the same myCommandTimeOut from the base class.
            cmd.CommandTimeout = myCommandTimeOut;

            try
            {
                // The connection is opened inside the try, so a failure to connect also reaches
                // the SqlException handler, and the finally block still closes and disposes it.
                conn.Open();
                SqlDataAdapter sda = new SqlDataAdapter(cmd);
                // Fill adds rows to the named table of myDsDebtorBalance, creating the table and
                // its columns from the result schema when the DataSet does not have it yet.
                sda.Fill(myDsDebtorBalance, SUMMARYTEMPTABLENAME);
            }
            catch (SqlException SQLexc)
            {
                // What happens to the SqlException afterwards is decided by
                // DataError.HandleSqlException. Exceptions of other types are not caught here and
                // pass to the caller once the finally block has run.
                DataError.HandleSqlException(SQLexc);
            }
            finally
            {
                // Close and Dispose run on success and on failure alike, so the connection is
                // released before the method returns.
                conn.Close();
                conn.Dispose();
            }
        }
        #endregion

        #region QueryDebtor
        /// <summary>
        /// Rebuilds myFilterDebtorCode, the inherited list of account codes in scope, using the
        /// same report filters as the transaction queries, including the user's sales-agent
        /// restriction checked on the debtor's SalesAgent. With isGroupDebtorOnly true only debtors
        /// with IsGroupCompany = 'T' are kept; otherwise group and non-group debtors alike are
        /// listed.
        /// </summary>
        protected override void QueryDebtor(bool isGroupDebtorOnly)
        {
            // A fresh ArrayList replaces the old one before anything is read, so codes from an
            // earlier run never carry over; if the query fails, the list is left empty or holding
            // only the codes read before the failure.
            myFilterDebtorCode = new System.Collections.ArrayList();

            SqlConnection conn = new SqlConnection(myDBSetting.ConnectionString);
            SqlCommand cmd = new SqlCommand();
            cmd.Connection = conn;
            // Only AccNo is selected. The trailing space in the literal lets the WHERE text be
            // appended directly.
            string sql = @"SELECT AccNo FROM Debtor ";

            // The unqualified SalesAgent works because Debtor is the only table in this statement;
            // the user's agent restriction is applied to that column.
            string whereSql = GetWhereSql(cmd, "SalesAgent");
            if (whereSql.Length > 0)
            {
                // Example: with filter text F and isGroupDebtorOnly true, the statement ends
                // "WHERE F AND IsGroupCompany = 'T' "; with filter text and false, it ends "WHERE
                // F"; with no filter text and true, "WHERE IsGroupCompany = 'T' "; with no filter
                // text and false, no WHERE is added and every debtor is returned.
                if (isGroupDebtorOnly)
                {
                    sql = sql + "WHERE " + whereSql + " AND IsGroupCompany = 'T' ";
                }
                else
                {
                    sql = sql + "WHERE " + whereSql;
                }
            }
            else
            {
                if (isGroupDebtorOnly)
                {
                    sql = sql + "WHERE IsGroupCompany = 'T' ";
                }
            }
            cmd.CommandText = sql;
            cmd.CommandTimeout = myCommandTimeOut;

            conn.Open();
            try
            {
                // A data reader streams the rows straight into the list without building a table.
                SqlDataReader reader = cmd.ExecuteReader();
                while (reader.Read())
                {
                    // GetString(0) throws on a NULL value, so every Debtor row reached by the
                    // query must have an AccNo.
                    myFilterDebtorCode.Add(reader.GetString(0));
                }
                reader.Close();
            }
            catch (SqlException SQLexc)
            {
                DataError.HandleSqlException(SQLexc);
            }
            finally
            {
                conn.Close();
                conn.Dispose();
            }
        }

        /// <summary>
        /// Builds the WHERE text that picks debtors for statements. It differs from GetWhereSql in
        /// two ways: the sub-debtor OR list is not added, and the user's sales-agent restriction
        /// from UserAuthentication is not applied. It always excludes StatementType 'N' and, unless
        /// IsShowGroupCompany is set, group companies, so it never returns an empty string.
        /// </summary>
        private string GetIsParentWhereSql(SqlCommand cmd)
        {
            SearchCriteria sc = new SearchCriteria();
            sc.AddFilter(myDebtorFilter);
            sc.AddFilter(myAreaFilter);
            sc.AddFilter(myCurrencyFilter);
            sc.AddFilter(myDebtorTypeFilter);
            sc.AddFilter(mySalesAgentFilter);

            // Debtor, area, currency, debtor type and sales agent filters are combined by one
            // SearchCriteria, and BuildSQL receives cmd so the parameters it names belong to the
            // command that will execute the text.
            string sql = sc.BuildSQL(cmd);

            // Cases: with filter text F and IsShowGroupCompany false, the result is F followed by
            // the group-company and statement-type conditions; with F and true, only the
            // statement-type condition follows F; with no filter text it is "IsGroupCompany = 'F'
            // AND StatementType != 'N' ", or just "StatementType != 'N' " when group companies are
            // shown.
            if (sql.Length > 0)
            {
                if (!IsShowGroupCompany)
                {
                    sql = sql + "AND (IsGroupCompany = 'F')";
                }
                sql = sql + "AND StatementType != 'N' ";
                return sql;
            }
            else
            {
                if (!IsShowGroupCompany)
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
        /// Returns AccNo, IsGroupCompany, CompanyName and CurrencyCode for every debtor that passes
        /// GetIsParentWhereSql, in a new DataTable keyed by AccNo. The table is not added to
        /// myDsDebtorBalance; the caller owns it.
        /// </summary>
        protected override DataTable GetIsParentDebtor()
        {
            SqlConnection conn = new SqlConnection(myDBSetting.ConnectionString);
            SqlCommand cmd = new SqlCommand();
            cmd.Connection = conn;
            string sql = @"SELECT AccNo, IsGroupCompany, CompanyName, CurrencyCode FROM Debtor ";
            // GetIsParentWhereSql binds its filter parameters to cmd, which is the command
            // executed below, so the text and its parameters travel together.
            string whereSql = GetIsParentWhereSql(cmd);

            // GetIsParentWhereSql never returns an empty string, so this branch always runs and
            // WHERE is always added.
            if (whereSql.Length > 0)
            {
                sql = sql + "WHERE " + whereSql;
            }
            cmd.CommandText = sql;
            cmd.CommandTimeout = myCommandTimeOut;

            // The table is created before the try so that, if a SqlException is handled, the
            // method still has a table to key and return.
            DataTable dt = new DataTable();
            try
            {
                conn.Open();
                SqlDataAdapter sda = new SqlDataAdapter(cmd);
                // Fill with a bare DataTable loads the rows and builds the columns from the result
                // schema.
                sda.Fill(dt);
            }
            catch (SqlException SQLexc)
            {
                DataError.HandleSqlException(SQLexc);
            }
            finally
            {
                conn.Close();
                conn.Dispose();
            }

            // Keying on AccNo lets callers find a debtor with Rows.Find; DataTable throws when the
            // key is set if any AccNo repeats.
            DataColumn[] primaryKey = new DataColumn[] { dt.Columns["AccNo"] };
            dt.PrimaryKey = primaryKey;
            return dt;
        }

        /// <summary>
        /// Appends the AccNo of each debtor that passes GetIsParentWhereSql to the list the caller
        /// passes in. The list is not cleared first, so codes already in it stay, and a code
        /// already present is added a second time.
        /// </summary>
        protected override void GetDebtorCode(System.Collections.ArrayList listDebtorCode)
        {
            SqlConnection conn = new SqlConnection(myDBSetting.ConnectionString);
            SqlCommand cmd = new SqlCommand();
            cmd.Connection = conn;
            string sql = @"SELECT AccNo FROM Debtor ";

            // Same filter text as GetIsParentDebtor, so both methods select the same set of
            // debtors for the same settings; only the returned shape differs.
            string whereSql = GetIsParentWhereSql(cmd);
            if (whereSql.Length > 0)
            {
                sql = sql + "WHERE " + whereSql;
            }

            cmd.CommandText = sql;
            cmd.CommandTimeout = myCommandTimeOut;
            conn.Open();
            try
            {
                SqlDataReader reader = cmd.ExecuteReader();
                while (reader.Read())
                {
                    // GetString(0) throws on a NULL AccNo; each code read is added in the order
                    // the server returns it.
                    listDebtorCode.Add(reader.GetString(0));
                }
                reader.Close();
            }
            catch (SqlException SQLexc)
            {
                DataError.HandleSqlException(SQLexc);
            }
            finally
            {
                conn.Close();
                conn.Dispose();
            }
        }
        #endregion

        #region GetWhereSql
        /// <summary>
        /// Shortcut used by every caller except QueryDebtorTable: isMasterTable false means the
        /// logged-in user's sales-agent restriction is applied to salesAgentColumnName.
        /// </summary>
        private string GetWhereSql(SqlCommand cmd, string salesAgentColumnName)
        {
            return GetWhereSql(cmd, salesAgentColumnName, false);            
        }

        private string GetWhereSql(SqlCommand cmd, string salesAgentColumnName, bool isMasterTable)
        {
            string debtorWhereSql = GetDebtorWhereSql(cmd);

            // The sub-debtor codes are ORed in only when a debtor filter is active and produced
            // text; with FilterType.None, mySubDebtorCode is ignored even if it holds codes.
            if (myDebtorFilter.Type != FilterType.None)
            {
                if (debtorWhereSql.Length > 0)
                {
                    // Example: debtor filter text D and two sub codes give "(D OR Debtor.AccNo =
                    // @DebtorCode0 OR Debtor.AccNo = @DebtorCode1)". The parentheses keep the ORs
                    // from binding to conditions ANDed on later. An empty mySubDebtorCode just
                    // yields "(D)".
                    debtorWhereSql = "(" + debtorWhereSql + OrParamGenerator(mySubDebtorCode, "DebtorCode", cmd) + ")";
                }
            }

            // The same cmd is passed on, so the other filters' parameters join the debtor ones on
            // the command that will execute.
            string otherWhereSql = GetOthersWhereSql(cmd, salesAgentColumnName, isMasterTable);

            // Four outcomes: debtor text D and other text O give "(D AND O)"; only O gives O; only
            // D leaves D; neither leaves an empty string, which every caller checks before adding
            // WHERE or AND.
            if (debtorWhereSql.Length > 0 && otherWhereSql.Length > 0)
            {
                debtorWhereSql = "(" + debtorWhereSql + " AND " + otherWhereSql + ")";
            }
            else if (debtorWhereSql.Length == 0 && otherWhereSql.Length > 0)
            {
                debtorWhereSql = otherWhereSql;
            }

            return debtorWhereSql;
        }
        
        /// <summary>
        /// Runs only the debtor filter through SearchCriteria, keeping it apart so GetWhereSql can
        /// OR the sub-debtor codes onto it before the other filters are ANDed.
        /// </summary>
        private string GetDebtorWhereSql(SqlCommand cmd)
        {
            SearchCriteria sc = new SearchCriteria();
            sc.AddFilter(myDebtorFilter);

            return sc.BuildSQL(cmd);
        }

        /// <summary>
        /// Builds the AND of the area, currency, debtor type and sales agent filters and, when
        /// isMasterTable is false, the user's agent restriction from UserAuthentication on
        /// salesAgentColumnName. The column name lets one restriction target the document's own
        /// agent (A.SalesAgent, B.SalesAgent, C.SalesAgent, D.SalesAgent) or the debtor's
        /// (Debtor.SalesAgent), depending on the query.
        /// </summary>
        private string GetOthersWhereSql(SqlCommand cmd, string salesAgentColumnName, bool isMasterTable)
        {
            SearchCriteria sc = new SearchCriteria();
            sc.AddFilter(myAreaFilter);
            sc.AddFilter(myCurrencyFilter);
            sc.AddFilter(myDebtorTypeFilter);
            sc.AddFilter(mySalesAgentFilter);

            string whereSql = sc.BuildSQL(cmd);

            string sqlFilterAgent = string.Empty;
            // isMasterTable true skips the agent restriction entirely; only QueryDebtorTable
            // passes true.
            if (isMasterTable == false)
            {
                // GetOrCreate returns the authentication object for myDBSetting, and
                // BuildSalesAgentSQL receives cmd, so any parameters the restriction uses go onto
                // the same command as the filter parameters.
                sqlFilterAgent = UserAuthentication.GetOrCreate(myDBSetting).FilterAgent.BuildSalesAgentSQL(cmd, salesAgentColumnName);
            }

            // Combining cases: filter text F and agent text S give "F AND S"; only F gives F; only
            // S gives S; neither gives an empty string. No parentheses are added here; GetWhereSql
            // wraps the result when it ANDs it with debtor text.
            if (whereSql.Length > 0)
            {
                if (sqlFilterAgent.Length > 0)
                {
                    whereSql = whereSql + " AND " + sqlFilterAgent;
                }
                return whereSql;
            }
            else
            {
                if (sqlFilterAgent.Length > 0)
                {
                    return sqlFilterAgent;
                }
                else
                {
                    return "";
                }
            }
        }

        private string OrParamGenerator(System.Collections.ArrayList item, string name, SqlCommand cmd)
        {
            System.Text.StringBuilder sbNoInFilter = new System.Text.StringBuilder();
            for (int i = 0; i < item.Count; i++)
            {
                // The index suffix keeps the names distinct within one call; the leading space and
                // OR let the text follow the debtor filter directly.
                string orParam = "@" + name + i;
                sbNoInFilter.Append(" OR Debtor.AccNo = " + orParam);
                // item[i].ToString() throws on a null entry, and AddWithValue infers the SQL type
                // from the string value.
                cmd.Parameters.AddWithValue(orParam, item[i].ToString());
            }
            return sbNoInFilter.ToString();
        }

        /// <summary>
        /// Builds the extra condition for knock-offs that cross sales agents: the full filter with
        /// the user's agent restriction on columnNameIn, ANDed with that restriction negated on
        /// columnNameNotIn, where a NULL agent also counts as outside. If either part is empty it
        /// returns " AND 1=0 ". Both fragments are built on local SqlCommand objects that are never
        /// run; only their text is returned.
        /// </summary>
        private string GetSqlFilterAgent(string columnNameIn, string columnNameNotIn)
        {
            SqlCommand cmd = new SqlCommand();
            // GetWhereSql on columnNameIn brings in the debtor, sub-debtor, area, currency, debtor
            // type and sales agent filters along with the user's agent restriction on that column.
            string sqlFilterAgent = GetWhereSql(cmd, columnNameIn);

            SqlCommand cmd2 = new SqlCommand();
            // This second fragment holds only the user's agent restriction on columnNameNotIn,
            // with none of the report filters.
            string sqlFilterAgentNot = UserAuthentication.GetOrCreate(myDBSetting).FilterAgent.BuildSalesAgentSQL(cmd2, columnNameNotIn);

            // Negation is done by text replacement, so it takes effect only where
            // BuildSalesAgentSQL writes the column followed by exactly " IN (". Example:
            // "Debtor.SalesAgent IN (@A0, @A1)" becomes "Debtor.SalesAgent NOT IN (@A0, @A1)"; any
            // other spelling passes through unchanged.
            sqlFilterAgentNot = sqlFilterAgentNot.Replace(columnNameNotIn + " IN (", columnNameNotIn + " NOT IN (");

            // When both parts exist, the rows kept are those whose columnNameIn agent passes the
            // filters and the user's list while the columnNameNotIn agent is NULL or outside that
            // list. Example: called with C.SalesAgent and Debtor.SalesAgent, it keeps knock-offs
            // against documents of an allowed agent made by debtors whose own agent is not
            // allowed.
            if (sqlFilterAgent.Length > 0 && sqlFilterAgentNot.Length > 0)
            {
                return " AND " + sqlFilterAgent + "AND (" + columnNameNotIn + " IS NULL OR " + sqlFilterAgentNot + ") ";
            }
            else
            {
                // " AND 1=0 " is a condition no row meets, so the knock-off parts using it still
                // parse but contribute no rows.
                return " AND 1=0 ";
            }
        }
        #endregion

        #region QueryBalanceBF
        /// <summary>
        /// Fills BALANCEBFTABLENAME with signed amounts per debtor for everything dated before
        /// myFromDate, one row per debtor for each UNION part. Invoices, debit notes and refunds
        /// count plus; payments, credit notes and contras count minus; cancelled documents and
        /// non-positive amounts are skipped. When the user's sales filter is enabled, knock-offs
        /// crossing between agents are moved in or out. Under LocalCurrencyByDocument each part
        /// also carries LocalAmount and two gain/loss tables are filled.
        /// </summary>
        protected override void QueryBalanceBF()
        {
            SqlConnection conn = new SqlConnection(myDBSetting.ConnectionString);
            SqlCommand cmd = new SqlCommand();
            cmd.Connection = conn;
            // whereSql names A.SalesAgent, so for invoices and debit notes the user's agent
            // restriction checks the document's own agent. It is the only fragment here built on
            // cmd, the command that runs the balance query.
            string whereSql = GetWhereSql(cmd, "A.SalesAgent");
            // The leading AND lets the fragment follow "WHERE A.DocDate < @FromDate ", and the
            // fixed conditions after it also begin with AND, so an empty fragment leaves valid
            // text.
            if (whereSql.Length != 0)
            {
                whereSql = "AND " + whereSql;
            }

            // cmTableWhereSql applies the same filters but checks Debtor.SalesAgent, the agent on
            // the debtor record, for refunds, payments, credit notes, contras and returned
            // cheques. It is built on a separate new SqlCommand that is never executed.
            string cmTableWhereSql = GetWhereSql(new SqlCommand(), "Debtor.SalesAgent");
            if (cmTableWhereSql.Length > 0)
            {
                cmTableWhereSql = "AND " + cmTableWhereSql;
            }
            #region Sql for knock off
            // Text for knock-offs against invoices or debit notes whose own agent C.SalesAgent is
            // in the user's list, made by debtors whose agent is NULL or outside it; the parts
            // using it subtract the knocked-off amount.
            string whereSqlForKnockOff = GetSqlFilterAgent("C.SalesAgent", "Debtor.SalesAgent");
            #endregion            
            #region Sql for payment knock off by invoice whose doc date within range and payment doc date before from date.
            // The mirror case: the debtor's agent is inside the user's list while the knocked-off
            // document's agent is NULL or outside it; the parts using it add the knocked-off
            // amount.
            string whereSqlForPMTKnockOffByINV = GetSqlFilterAgent("Debtor.SalesAgent", "C.SalesAgent");
            #endregion
            string sqlBalBF;
            
            #region Balance BF
            // Both variants list the same eight sources with the same signs and date rules; the
            // local variant only adds LocalAmount. UNION ALL lines parts up by position, so every
            // part in one variant, including the knock-off parts appended later, must keep the
            // same column count and order.
            if (myMultiCurrencyMethod != MultiCurrencyMethod.LocalCurrencyByDocument)
            {
                // Example for one debtor before the from date: invoice 1,000, debit note 200,
                // refund 50, payment 700 and credit note 100, with no contra, give rows +1,000,
                // +200, +50, -700 and -100, summing to 450. The two returned-cheque parts also
                // subtract cheque lines of earlier payments returned on or after the from date,
                // and add those of earlier refunds, using each line's DebtorPaymentAmt.
                sqlBalBF =  @"SELECT A.DebtorCode, SUM(A.NetTotal) As Amount " +
                                                 @"FROM ARInvoice A " +
                                                 @"INNER JOIN Debtor ON A.DebtorCode = Debtor.AccNo " +
                                                 @"WHERE A.DocDate < @FromDate " + whereSql +
                                                 @"AND A.NetTotal > 0 " +
                                                 @"AND A.Cancelled = 'F' " +
                                                 @"GROUP BY A.DebtorCode " +
                            @"UNION ALL SELECT A.DebtorCode, SUM(A.NetTotal) As Amount " +
                                                 @"FROM ARDN A " +
                                                 @"INNER JOIN Debtor ON A.DebtorCode = Debtor.AccNo " +
                                                 @"WHERE A.DocDate < @FromDate " + whereSql +
                                                 @"AND A.NetTotal > 0 " +
                                                 @"AND A.Cancelled = 'F' " +
                                                 @"GROUP BY A.DebtorCode " +
                            @"UNION ALL SELECT A.DebtorCode, SUM(A.PaymentAmt) As Amount " +
                                                 @"FROM ARRefund A " +
                                                 @"INNER JOIN Debtor ON A.DebtorCode = Debtor.AccNo " +
                                                 @"WHERE A.DocDate < @FromDate " + cmTableWhereSql +
                                                 @"AND A.PaymentAmt > 0 " +
                                                 @"AND A.Cancelled = 'F' " +
                                                 @"GROUP BY A.DebtorCode " +
                            @"UNION ALL SELECT A.DebtorCode, -SUM(A.PaymentAmt) As Amount " +
                                                 @"FROM ARPayment A " +
                                                 @"INNER JOIN Debtor ON A.DebtorCode = Debtor.AccNo " +
                                                 @"WHERE A.DocDate < @FromDate " + cmTableWhereSql +
                                                 @"AND A.PaymentAmt > 0 " +
                                                 @"AND A.Cancelled = 'F' " +
                                                 @"GROUP BY A.DebtorCode " +
                            @"UNION ALL SELECT A.DebtorCode, -SUM(A.NetTotal) As Amount " +
                                                 @"FROM ARCN A " +
                                                 @"INNER JOIN Debtor ON A.DebtorCode = Debtor.AccNo " +
                                                 @"WHERE A.DocDate < @FromDate " + cmTableWhereSql +
                                                 @"AND A.NetTotal > 0 " +
                                                 @"AND A.Cancelled = 'F' " +
                                                 @"GROUP BY A.DebtorCode " +
                            @"UNION ALL SELECT A.DebtorCode, -SUM(A.NetTotal) As Amount " +
                                                 @"FROM ARAPContra A " +
                                                 @"INNER JOIN Debtor ON A.DebtorCode = Debtor.AccNo " +
                                                 @"WHERE A.DocDate < @FromDate " + cmTableWhereSql +
                                                 @"AND A.NetTotal > 0 " +
                                                 @"AND A.Cancelled = 'F' " +
                                                 @"GROUP BY A.DebtorCode " +
                            @"UNION ALL SELECT A.DebtorCode, -SUM(C.DebtorPaymentAmt) As Amount " +
                                                 @"FROM ARPayment A " +
                                                 @"INNER JOIN Debtor ON A.DebtorCode = Debtor.AccNo " +
                                                 @"INNER JOIN ARPaymentDTL C ON A.DocKey = C.DocKey " +
                                                 @"WHERE C.IsRCHQ = 'T' " +
                                                 @"AND C.RCHQDate >= @FromDate " +
                                                 @"AND A.DocDate < @FromDate " + cmTableWhereSql +
                                                 @"AND C.PaymentAmt > 0 " +
                                                 @"AND A.Cancelled = 'F' " +
                                                 @"GROUP BY A.DebtorCode " +
                            @"UNION ALL SELECT A.DebtorCode, SUM(C.DebtorPaymentAmt) As Amount " +
                                                 @"FROM ARRefund A " +
                                                 @"INNER JOIN Debtor ON A.DebtorCode = Debtor.AccNo " +
                                                 @"INNER JOIN ARRefundDTL C ON A.DocKey = C.DocKey " +
                                                 @"WHERE C.IsRCHQ = 'T' " +
                                                 @"AND C.RCHQDate >= @FromDate " +
                                                 @"AND A.DocDate < @FromDate " + cmTableWhereSql +
                                                 @"AND C.PaymentAmt > 0 " +
                                                 @"AND A.Cancelled = 'F' " +
                                                 @"GROUP BY A.DebtorCode ";
            }
            else
            {
                // Local variant: LocalAmount uses LocalNetTotal or LocalPaymentAmt from the
                // header, ARLocalNetTotal for contras, and for returned cheque lines the line's
                // PaymentAmt times the header's ToHomeRate. Example: a returned line of 500 at
                // ToHomeRate 4.3 gives LocalAmount -2,150 for a payment and +2,150 for a refund.
                sqlBalBF = @"SELECT A.DebtorCode, SUM(A.NetTotal) As Amount, SUM(A.LocalNetTotal) AS LocalAmount " +
                                             @"FROM ARInvoice A " +
                                             @"INNER JOIN Debtor ON A.DebtorCode = Debtor.AccNo " +
                                             @"WHERE A.DocDate < @FromDate " + whereSql +
                                             @"AND A.NetTotal > 0 " +
                                             @"AND A.Cancelled = 'F' " +
                                             @"GROUP BY A.DebtorCode " +
                        @"UNION ALL SELECT A.DebtorCode, SUM(A.NetTotal) As Amount, SUM(A.LocalNetTotal) AS LocalAmount " +
                                             @"FROM ARDN A " +
                                             @"INNER JOIN Debtor ON A.DebtorCode = Debtor.AccNo " +
                                             @"WHERE A.DocDate < @FromDate " + whereSql +
                                             @"AND A.NetTotal > 0 " +
                                             @"AND A.Cancelled = 'F' " +
                                             @"GROUP BY A.DebtorCode " +
                        @"UNION ALL SELECT A.DebtorCode, SUM(A.PaymentAmt) As Amount, SUM(A.LocalPaymentAmt) AS LocalAmount " +
                                             @"FROM ARRefund A " +
                                             @"INNER JOIN Debtor ON A.DebtorCode = Debtor.AccNo " +
                                             @"WHERE A.DocDate < @FromDate " + cmTableWhereSql +
                                             @"AND A.PaymentAmt > 0 " +
                                             @"AND A.Cancelled = 'F' " +
                                             @"GROUP BY A.DebtorCode " +
                        @"UNION ALL SELECT A.DebtorCode, -SUM(A.PaymentAmt) As Amount, -SUM(A.LocalPaymentAmt) AS LocalAmount " +
                                             @"FROM ARPayment A " +
                                             @"INNER JOIN Debtor ON A.DebtorCode = Debtor.AccNo " +
                                             @"WHERE A.DocDate < @FromDate " + cmTableWhereSql +
                                             @"AND A.PaymentAmt > 0 " +
                                             @"AND A.Cancelled = 'F' " +
                                             @"GROUP BY A.DebtorCode " +
                        @"UNION ALL SELECT A.DebtorCode, -SUM(A.NetTotal) As Amount, -SUM(A.LocalNetTotal) AS LocalAmount " +
                                             @"FROM ARCN A " +
                                             @"INNER JOIN Debtor ON A.DebtorCode = Debtor.AccNo " +
                                             @"WHERE A.DocDate < @FromDate " + cmTableWhereSql +
                                             @"AND A.NetTotal > 0 " +
                                             @"AND A.Cancelled = 'F' " +
                                             @"GROUP BY A.DebtorCode " +
                        @"UNION ALL SELECT A.DebtorCode, -SUM(A.NetTotal) As Amount, -SUM(A.ARLocalNetTotal) AS LocalAmount " +
                                             @"FROM ARAPContra A " +
                                             @"INNER JOIN Debtor ON A.DebtorCode = Debtor.AccNo " +
                                             @"WHERE A.DocDate < @FromDate " + cmTableWhereSql +
                                             @"AND A.NetTotal > 0 " +
                                             @"AND A.Cancelled = 'F' " +
                                             @"GROUP BY A.DebtorCode " +
                        @"UNION ALL SELECT A.DebtorCode, -SUM(C.DebtorPaymentAmt) As Amount, -SUM(C.PaymentAmt * A.ToHomeRate) AS LocalAmount " +
                                             @"FROM ARPayment A " +
                                             @"INNER JOIN Debtor ON A.DebtorCode = Debtor.AccNo " +
                                             @"INNER JOIN ARPaymentDTL C ON A.DocKey = C.DocKey " +
                                             @"WHERE C.IsRCHQ = 'T' " +
                                             @"AND C.RCHQDate >= @FromDate " +
                                             @"AND A.DocDate < @FromDate " + cmTableWhereSql +
                                             @"AND C.PaymentAmt > 0 " +
                                             @"AND A.Cancelled = 'F' " +
                                             @"GROUP BY A.DebtorCode " +
                        @"UNION ALL SELECT A.DebtorCode, SUM(C.DebtorPaymentAmt) As Amount, SUM(C.PaymentAmt * A.ToHomeRate) AS LocalAmount " +
                                             @"FROM ARRefund A " +
                                             @"INNER JOIN Debtor ON A.DebtorCode = Debtor.AccNo " +
                                             @"INNER JOIN ARRefundDTL C ON A.DocKey = C.DocKey " +
                                             @"WHERE C.IsRCHQ = 'T' " +
                                             @"AND C.RCHQDate >= @FromDate " +
                                             @"AND A.DocDate < @FromDate " + cmTableWhereSql +
                                             @"AND C.PaymentAmt > 0 " +
                                             @"AND A.Cancelled = 'F' " +
                                             @"GROUP BY A.DebtorCode ";
            }
            #endregion
            #region Knock Off
            // The cross-agent knock-off parts are appended only when the user's sales filter is
            // enabled; otherwise the statement ends after the eight base parts and @ToDate is
            // never bound.
            if (UserAuthentication.GetOrCreate(myDBSetting).FilterAgent.EnableSalesFilter)
            {
                // Each knock-off part joins the paying document A, its knock-off rows B and the
                // knocked-off invoice or debit note C. The first six parts subtract SUM(B.Amount)
                // for payments, credit notes and contras against invoices and debit notes,
                // filtered with whereSqlForKnockOff.
                if (myMultiCurrencyMethod != MultiCurrencyMethod.LocalCurrencyByDocument)
                {
                    // Date rule: the paying document is dated before the from date, and the
                    // knocked-off document either before it too or inside the range up to @ToDate.
                    // Example: a payment the day before the from date against an invoice dated
                    // within the range qualifies, and its knock-off amount is subtracted. The
                    // literal ends with "UNION ALL " so the next block can begin with SELECT.
                    sqlBalBF = sqlBalBF + @"UNION ALL SELECT A.DebtorCode, -SUM(B.Amount) AS Amount " +
                                                              @"FROM ARPayment A " +
                                                              @"INNER JOIN ARPaymentKnockOff B ON A.DocKey = B.DocKey " +
                                                              @"INNER JOIN ARInvoice C ON B.KnockOffDocKey = C.DocKey " +
                                                              @"INNER JOIN Debtor ON A.DebtorCode = Debtor.AccNo " +
                                                              @"WHERE ((A.DocDate < @FromDate AND C.DocDate < @FromDate) OR (A.DocDate < @FromDate AND C.DocDate >= @FromDate AND C.DocDate <= @ToDate)) " + whereSqlForKnockOff + 
                                                              @"GROUP BY A.DebtorCode " +
                              @"UNION ALL SELECT A.DebtorCode, -SUM(B.Amount) AS Amount " +
                                                              @"FROM ARPayment A " +
                                                              @"INNER JOIN ARPaymentKnockOff B ON A.DocKey = B.DocKey " +
                                                              @"INNER JOIN ARDN C ON B.KnockOffDocKey = C.DocKey " +
                                                              @"INNER JOIN Debtor ON A.DebtorCode = Debtor.AccNo " +
                                                              @"WHERE ((A.DocDate < @FromDate AND C.DocDate < @FromDate) OR (A.DocDate < @FromDate AND C.DocDate >= @FromDate AND C.DocDate <= @ToDate)) " + whereSqlForKnockOff +
                                                              @"GROUP BY A.DebtorCode " +
                              @"UNION ALL SELECT A.DebtorCode, -SUM(B.Amount) AS Amount " +
                                                              @"FROM ARCN A " +
                                                              @"INNER JOIN ARCNKnockOff B ON A.DocKey = B.DocKey " +
                                                              @"INNER JOIN ARInvoice C ON B.KnockOffDocKey = C.DocKey " +
                                                              @"INNER JOIN Debtor ON A.DebtorCode = Debtor.AccNo " +
                                                              @"WHERE ((A.DocDate < @FromDate AND C.DocDate < @FromDate) OR (A.DocDate < @FromDate AND C.DocDate >= @FromDate AND C.DocDate <= @ToDate))  " + whereSqlForKnockOff +
                                                              @"GROUP BY A.DebtorCode " +
                              @"UNION ALL SELECT A.DebtorCode, -SUM(B.Amount) AS Amount " +
                                                              @"FROM ARCN A " +
                                                              @"INNER JOIN ARCNKnockOff B ON A.DocKey = B.DocKey " +
                                                              @"INNER JOIN ARDN C ON B.KnockOffDocKey = C.DocKey " +
                                                              @"INNER JOIN Debtor ON A.DebtorCode = Debtor.AccNo " +
                                                              @"WHERE ((A.DocDate < @FromDate AND C.DocDate < @FromDate) OR (A.DocDate < @FromDate AND C.DocDate >= @FromDate AND C.DocDate <= @ToDate)) " + whereSqlForKnockOff +
                                                              @"GROUP BY A.DebtorCode " +
                              @"UNION ALL SELECT A.DebtorCode, -SUM(B.Amount) AS Amount " +
                                                              @"FROM ARAPContra A " +
                                                              @"INNER JOIN ARContraKnockOff B ON A.DocKey = B.DocKey " +
                                                              @"INNER JOIN ARInvoice C ON B.KnockOffDocKey = C.DocKey " +
                                                              @"INNER JOIN Debtor ON A.DebtorCode = Debtor.AccNo " +
                                                              @"WHERE ((A.DocDate < @FromDate AND C.DocDate < @FromDate) OR (A.DocDate < @FromDate AND C.DocDate >= @FromDate AND C.DocDate <= @ToDate)) " + whereSqlForKnockOff +
                                                              @"GROUP BY A.DebtorCode " +
                              @"UNION ALL SELECT A.DebtorCode, -SUM(B.Amount) AS Amount " +
                                                              @"FROM ARAPContra A " +
                                                              @"INNER JOIN ARContraKnockOff B ON A.DocKey = B.DocKey " +
                                                              @"INNER JOIN ARDN C ON B.KnockOffDocKey = C.DocKey " +
                                                              @"INNER JOIN Debtor ON A.DebtorCode = Debtor.AccNo " +
                                                              @"WHERE ((A.DocDate < @FromDate AND C.DocDate < @FromDate) OR (A.DocDate < @FromDate AND C.DocDate >= @FromDate AND C.DocDate <= @ToDate)) " + whereSqlForKnockOff +
                                                              @"GROUP BY A.DebtorCode " +
                              @"UNION ALL ";

                    // The six mirror parts add SUM(B.Amount) under whereSqlForPMTKnockOffByINV.
                    // Their two OR branches together cover every C.DocDate, so the test reduces to
                    // a paying document dated before the from date, and no @ToDate bound applies
                    // to these parts.
                    sqlBalBF = sqlBalBF + @"SELECT A.DebtorCode, SUM(B.Amount) AS Amount " +
                                                              @"FROM ARPayment A " +
                                                              @"INNER JOIN ARPaymentKnockOff B ON A.DocKey = B.DocKey " +
                                                              @"INNER JOIN ARInvoice C ON B.KnockOffDocKey = C.DocKey " +
                                                              @"INNER JOIN Debtor ON A.DebtorCode = Debtor.AccNo " +
                                                              @"WHERE ((A.DocDate < @FromDate AND C.DocDate < @FromDate) OR (A.DocDate < @FromDate AND C.DocDate >= @FromDate)) " + whereSqlForPMTKnockOffByINV +
                                                              @"GROUP BY A.DebtorCode " +
                              @"UNION ALL SELECT A.DebtorCode, SUM(B.Amount) AS Amount " +
                                                              @"FROM ARPayment A " +
                                                              @"INNER JOIN ARPaymentKnockOff B ON A.DocKey = B.DocKey " +
                                                              @"INNER JOIN ARDN C ON B.KnockOffDocKey = C.DocKey " +
                                                              @"INNER JOIN Debtor ON A.DebtorCode = Debtor.AccNo " +
                                                              @"WHERE ((A.DocDate < @FromDate AND C.DocDate < @FromDate) OR (A.DocDate < @FromDate AND C.DocDate >= @FromDate)) " + whereSqlForPMTKnockOffByINV +
                                                              @"GROUP BY A.DebtorCode " +
                              @"UNION ALL SELECT A.DebtorCode, SUM(B.Amount) AS Amount " +
                                                              @"FROM ARCN A " +
                                                              @"INNER JOIN ARCNKnockOff B ON A.DocKey = B.DocKey " +
                                                              @"INNER JOIN ARInvoice C ON B.KnockOffDocKey = C.DocKey " +
                                                              @"INNER JOIN Debtor ON A.DebtorCode = Debtor.AccNo " +
                                                              @"WHERE ((A.DocDate < @FromDate AND C.DocDate < @FromDate) OR (A.DocDate < @FromDate AND C.DocDate >= @FromDate)) " + whereSqlForPMTKnockOffByINV +
                                                              @"GROUP BY A.DebtorCode " +
                              @"UNION ALL SELECT A.DebtorCode, SUM(B.Amount) AS Amount " +
                                                              @"FROM ARCN A " +
                                                              @"INNER JOIN ARCNKnockOff B ON A.DocKey = B.DocKey " +
                                                              @"INNER JOIN ARDN C ON B.KnockOffDocKey = C.DocKey " +
                                                              @"INNER JOIN Debtor ON A.DebtorCode = Debtor.AccNo " +
                                                              @"WHERE ((A.DocDate < @FromDate AND C.DocDate < @FromDate) OR (A.DocDate < @FromDate AND C.DocDate >= @FromDate)) " + whereSqlForPMTKnockOffByINV +
                                                              @"GROUP BY A.DebtorCode " +
                              @"UNION ALL SELECT A.DebtorCode, SUM(B.Amount) AS Amount " +
                                                              @"FROM ARAPContra A " +
                                                              @"INNER JOIN ARContraKnockOff B ON A.DocKey = B.DocKey " +
                                                              @"INNER JOIN ARInvoice C ON B.KnockOffDocKey = C.DocKey " +
                                                              @"INNER JOIN Debtor ON A.DebtorCode = Debtor.AccNo " +
                                                              @"WHERE ((A.DocDate < @FromDate AND C.DocDate < @FromDate) OR (A.DocDate < @FromDate AND C.DocDate >= @FromDate)) " + whereSqlForPMTKnockOffByINV +
                                                              @"GROUP BY A.DebtorCode " +
                              @"UNION ALL SELECT A.DebtorCode, SUM(B.Amount) AS Amount " +
                                                              @"FROM ARAPContra A " +
                                                              @"INNER JOIN ARContraKnockOff B ON A.DocKey = B.DocKey " +
                                                              @"INNER JOIN ARDN C ON B.KnockOffDocKey = C.DocKey " +
                                                              @"INNER JOIN Debtor ON A.DebtorCode = Debtor.AccNo " +
                                                              @"WHERE ((A.DocDate < @FromDate AND C.DocDate < @FromDate) OR (A.DocDate < @FromDate AND C.DocDate >= @FromDate)) " + whereSqlForPMTKnockOffByINV +
                                                              @"GROUP BY A.DebtorCode ";
                }
                else
                {
                    // Local variant of the subtracting parts: it also joins the knock-off detail
                    // table D and takes both Amount and LocalAmount from D (LocalPaymentAmt,
                    // LocalCNAmt or LocalContraAmt by source), so the foreign and local figures
                    // come from the same detail rows.
                    sqlBalBF = sqlBalBF + @"UNION ALL SELECT A.DebtorCode, -SUM(D.Amount) AS Amount, -SUM(D.LocalPaymentAmt) AS LocalAmount " +
                                                               @"FROM ARPayment A " +
                                                               @"INNER JOIN ARPaymentKnockOff B ON A.DocKey = B.DocKey " +
                                                               @"INNER JOIN ARInvoice C ON B.KnockOffDocKey = C.DocKey " +
                                                               @"INNER JOIN ARPaymentKnockOffDetail D ON B.KnockOffKey = D.KnockOffKey " +
                                                               @"INNER JOIN Debtor ON A.DebtorCode = Debtor.AccNo " +
                                                               @"WHERE ((A.DocDate < @FromDate AND C.DocDate < @FromDate) OR (A.DocDate < @FromDate AND C.DocDate >= @FromDate AND C.DocDate <= @ToDate)) " + whereSqlForKnockOff +
                                                               @"GROUP BY A.DebtorCode " +
                               @"UNION ALL SELECT A.DebtorCode, -SUM(D.Amount) AS Amount, -SUM(D.LocalPaymentAmt) AS LocalAmount " +
                                                               @"FROM ARPayment A " +
                                                               @"INNER JOIN ARPaymentKnockOff B ON A.DocKey = B.DocKey " +
                                                               @"INNER JOIN ARDN C ON B.KnockOffDocKey = C.DocKey " +
                                                               @"INNER JOIN ARPaymentKnockOffDetail D ON B.KnockOffKey = D.KnockOffKey " +
                                                               @"INNER JOIN Debtor ON A.DebtorCode = Debtor.AccNo " +
                                                               @"WHERE ((A.DocDate < @FromDate AND C.DocDate < @FromDate) OR (A.DocDate < @FromDate AND C.DocDate >= @FromDate AND C.DocDate <= @ToDate)) " + whereSqlForKnockOff +
                                                               @"GROUP BY A.DebtorCode " +
                               @"UNION ALL SELECT A.DebtorCode, -SUM(D.Amount) AS Amount, -SUM(D.LocalCNAmt) AS LocalAmount " +
                                                               @"FROM ARCN A " +
                                                               @"INNER JOIN ARCNKnockOff B ON A.DocKey = B.DocKey " +
                                                               @"INNER JOIN ARInvoice C ON B.KnockOffDocKey = C.DocKey " +
                                                               @"INNER JOIN ARCNKnockOffDetail D ON B.KnockOffKey = D.KnockOffKey " +
                                                               @"INNER JOIN Debtor ON A.DebtorCode = Debtor.AccNo " +
                                                               @"WHERE ((A.DocDate < @FromDate AND C.DocDate < @FromDate) OR (A.DocDate < @FromDate AND C.DocDate >= @FromDate AND C.DocDate <= @ToDate))  " + whereSqlForKnockOff +
                                                               @"GROUP BY A.DebtorCode " +
                               @"UNION ALL SELECT A.DebtorCode, -SUM(D.Amount) AS Amount, -SUM(D.LocalCNAmt) AS LocalAmount " +
                                                               @"FROM ARCN A " +
                                                               @"INNER JOIN ARCNKnockOff B ON A.DocKey = B.DocKey " +
                                                               @"INNER JOIN ARDN C ON B.KnockOffDocKey = C.DocKey " +
                                                               @"INNER JOIN ARCNKnockOffDetail D ON B.KnockOffKey = D.KnockOffKey " +
                                                               @"INNER JOIN Debtor ON A.DebtorCode = Debtor.AccNo " +
                                                               @"WHERE ((A.DocDate < @FromDate AND C.DocDate < @FromDate) OR (A.DocDate < @FromDate AND C.DocDate >= @FromDate AND C.DocDate <= @ToDate)) " + whereSqlForKnockOff +
                                                               @"GROUP BY A.DebtorCode " +
                               @"UNION ALL SELECT A.DebtorCode, -SUM(D.Amount) AS Amount, -SUM(D.LocalContraAmt) AS LocalAmount " +
                                                               @"FROM ARAPContra A " +
                                                               @"INNER JOIN ARContraKnockOff B ON A.DocKey = B.DocKey " +
                                                               @"INNER JOIN ARInvoice C ON B.KnockOffDocKey = C.DocKey " +
                                                               @"INNER JOIN ARContraKnockOffDetail D ON B.KnockOffKey = D.KnockOffKey " +
                                                               @"INNER JOIN Debtor ON A.DebtorCode = Debtor.AccNo " +
                                                               @"WHERE ((A.DocDate < @FromDate AND C.DocDate < @FromDate) OR (A.DocDate < @FromDate AND C.DocDate >= @FromDate AND C.DocDate <= @ToDate)) " + whereSqlForKnockOff +
                                                               @"GROUP BY A.DebtorCode " +
                               @"UNION ALL SELECT A.DebtorCode, -SUM(D.Amount) AS Amount, -SUM(D.LocalContraAmt) AS LocalAmount " +
                                                               @"FROM ARAPContra A " +
                                                               @"INNER JOIN ARContraKnockOff B ON A.DocKey = B.DocKey " +
                                                               @"INNER JOIN ARDN C ON B.KnockOffDocKey = C.DocKey " +
                                                               @"INNER JOIN ARContraKnockOffDetail D ON B.KnockOffKey = D.KnockOffKey " +
                                                               @"INNER JOIN Debtor ON A.DebtorCode = Debtor.AccNo " +
                                                               @"WHERE ((A.DocDate < @FromDate AND C.DocDate < @FromDate) OR (A.DocDate < @FromDate AND C.DocDate >= @FromDate AND C.DocDate <= @ToDate)) " + whereSqlForKnockOff +
                                                               @"GROUP BY A.DebtorCode " +
                               @"UNION ALL ";

                    // Local variant of the adding parts, with the same joins and date rule as the
                    // non-local mirror block and amounts from the detail rows D.
                    sqlBalBF = sqlBalBF + @"SELECT A.DebtorCode, SUM(D.Amount) AS Amount, SUM(D.LocalPaymentAmt) AS LocalAmount " +
                                                               @"FROM ARPayment A " +
                                                               @"INNER JOIN ARPaymentKnockOff B ON A.DocKey = B.DocKey " +
                                                               @"INNER JOIN ARInvoice C ON B.KnockOffDocKey = C.DocKey " +
                                                               @"INNER JOIN ARPaymentKnockOffDetail D ON B.KnockOffKey = D.KnockOffKey " +
                                                               @"INNER JOIN Debtor ON A.DebtorCode = Debtor.AccNo " +
                                                               @"WHERE ((A.DocDate < @FromDate AND C.DocDate < @FromDate) OR (A.DocDate < @FromDate AND C.DocDate >= @FromDate)) " + whereSqlForPMTKnockOffByINV +
                                                               @"GROUP BY A.DebtorCode " +
                              @"UNION ALL SELECT A.DebtorCode, SUM(D.Amount) AS Amount, SUM(D.LocalPaymentAmt) AS LocalAmount " +
                                                              @"FROM ARPayment A " +
                                                              @"INNER JOIN ARPaymentKnockOff B ON A.DocKey = B.DocKey " +
                                                              @"INNER JOIN ARDN C ON B.KnockOffDocKey = C.DocKey " +
                                                              @"INNER JOIN ARPaymentKnockOffDetail D ON B.KnockOffKey = D.KnockOffKey " +
                                                              @"INNER JOIN Debtor ON A.DebtorCode = Debtor.AccNo " +
                                                              @"WHERE ((A.DocDate < @FromDate AND C.DocDate < @FromDate) OR (A.DocDate < @FromDate AND C.DocDate >= @FromDate)) " + whereSqlForPMTKnockOffByINV +
                                                              @"GROUP BY A.DebtorCode " +
                              @"UNION ALL SELECT A.DebtorCode, SUM(D.Amount) AS Amount, SUM(D.LocalCNAmt) AS LocalAmount " +
                                                              @"FROM ARCN A " +
                                                              @"INNER JOIN ARCNKnockOff B ON A.DocKey = B.DocKey " +
                                                              @"INNER JOIN ARInvoice C ON B.KnockOffDocKey = C.DocKey " +
                                                              @"INNER JOIN ARCNKnockOffDetail D ON B.KnockOffKey = D.KnockOffKey " +
                                                              @"INNER JOIN Debtor ON A.DebtorCode = Debtor.AccNo " +
                                                              @"WHERE ((A.DocDate < @FromDate AND C.DocDate < @FromDate) OR (A.DocDate < @FromDate AND C.DocDate >= @FromDate)) " + whereSqlForPMTKnockOffByINV +
                                                              @"GROUP BY A.DebtorCode " +
                              @"UNION ALL SELECT A.DebtorCode, SUM(D.Amount) AS Amount, SUM(D.LocalCNAmt) AS LocalAmount " +
                                                              @"FROM ARCN A " +
                                                              @"INNER JOIN ARCNKnockOff B ON A.DocKey = B.DocKey " +
                                                              @"INNER JOIN ARDN C ON B.KnockOffDocKey = C.DocKey " +
                                                              @"INNER JOIN ARCNKnockOffDetail D ON B.KnockOffKey = D.KnockOffKey " +
                                                              @"INNER JOIN Debtor ON A.DebtorCode = Debtor.AccNo " +
                                                              @"WHERE ((A.DocDate < @FromDate AND C.DocDate < @FromDate) OR (A.DocDate < @FromDate AND C.DocDate >= @FromDate)) " + whereSqlForPMTKnockOffByINV +
                                                              @"GROUP BY A.DebtorCode " +
                              @"UNION ALL SELECT A.DebtorCode, SUM(D.Amount) AS Amount, SUM(D.LocalContraAmt) AS LocalAmount " +
                                                              @"FROM ARAPContra A " +
                                                              @"INNER JOIN ARContraKnockOff B ON A.DocKey = B.DocKey " +
                                                              @"INNER JOIN ARInvoice C ON B.KnockOffDocKey = C.DocKey " +
                                                              @"INNER JOIN ARContraKnockOffDetail D ON B.KnockOffKey = D.KnockOffKey " +
                                                              @"INNER JOIN Debtor ON A.DebtorCode = Debtor.AccNo " +
                                                              @"WHERE ((A.DocDate < @FromDate AND C.DocDate < @FromDate) OR (A.DocDate < @FromDate AND C.DocDate >= @FromDate)) " + whereSqlForPMTKnockOffByINV +
                                                              @"GROUP BY A.DebtorCode " +
                              @"UNION ALL SELECT A.DebtorCode, SUM(D.Amount) AS Amount, SUM(D.LocalContraAmt) AS LocalAmount " +
                                                              @"FROM ARAPContra A " +
                                                              @"INNER JOIN ARContraKnockOff B ON A.DocKey = B.DocKey " +
                                                              @"INNER JOIN ARDN C ON B.KnockOffDocKey = C.DocKey " +
                                                              @"INNER JOIN ARContraKnockOffDetail D ON B.KnockOffKey = D.KnockOffKey " +
                                                              @"INNER JOIN Debtor ON A.DebtorCode = Debtor.AccNo " +
                                                              @"WHERE ((A.DocDate < @FromDate AND C.DocDate < @FromDate) OR (A.DocDate < @FromDate AND C.DocDate >= @FromDate)) " + whereSqlForPMTKnockOffByINV +
                                                              @"GROUP BY A.DebtorCode ";
                }
                // @ToDate is bound only here because only the knock-off parts reference it; the
                // base parts use @FromDate alone, which is added to cmd just before the fill.
                cmd.Parameters.AddWithValue("@ToDate", myToDate);
            }
            #endregion
            #region CM Recognition
            // Both stay null unless LocalCurrencyByDocument is set; the fill and primary-key code
            // below test the same condition before touching them.
            SqlCommand gainLossBFDocAgentCmd = null;
            SqlCommand gainLossBFDebtorAgentCmd = null;
            // Brought-forward gain/loss is split by which agent column the user's restriction
            // checks: revaluations of invoices and debit notes use the document's agent
            // B.SalesAgent, while payments, refunds, credit notes, contras and knock-offs use
            // Debtor.SalesAgent. Each query gets its own command so each fragment's parameters sit
            // on the command that runs it.
            if (myMultiCurrencyMethod == MultiCurrencyMethod.LocalCurrencyByDocument)
            {
                #region Gain Loss Document & Debtor Sales Agent BF
                // Both gain/loss commands share conn with cmd, so all three run one after another
                // on the single connection opened below.
                gainLossBFDocAgentCmd = new SqlCommand();
                gainLossBFDocAgentCmd.Connection = conn;
                gainLossBFDebtorAgentCmd = new SqlCommand();
                gainLossBFDebtorAgentCmd.Connection = conn;
                // Each fragment is built on the command that will run it; the leading AND is added
                // because it follows fixed conditions.
                string whereSqlForLocalGainLossByDocSalesAgentCmd = GetWhereSql(gainLossBFDocAgentCmd, "B.SalesAgent");
                if (whereSqlForLocalGainLossByDocSalesAgentCmd.Length != 0)
                {
                    whereSqlForLocalGainLossByDocSalesAgentCmd = "AND " + whereSqlForLocalGainLossByDocSalesAgentCmd;
                }
                string whereSqlForLocalGainLossByDebtorSalesAgentCmd = GetWhereSql(gainLossBFDebtorAgentCmd, "Debtor.SalesAgent");
                if (whereSqlForLocalGainLossByDebtorSalesAgentCmd.Length != 0)
                {
                    whereSqlForLocalGainLossByDebtorSalesAgentCmd = "AND " + whereSqlForLocalGainLossByDebtorSalesAgentCmd;
                }
                // Totals brought-forward gain/loss per debtor for invoices (RI) and debit notes
                // (RD): FCRevalue rows dated before the from date, plus each UnrealizedGainLoss
                // row taken once with GainLoss and once with -GainLoss under identical filters, so
                // unrealized amounts cancel. Example: revaluation 30 and unrealized 50 give rows
                // 30, 50 and -50, so TotalBFGainLoss is 30.
                string sqlForLocalGainLossBFByDocumentSalesAgent = @"SELECT A.DebtorCode, SUM(A.GainLoss) AS TotalBFGainLoss FROM (" +
                                                                   @"SELECT A.AccNo AS DebtorCode, A.GainLoss " +
                                                                   @"FROM FCRevalueDocument A " +
                                                                   @"INNER JOIN Debtor ON A.AccNo = Debtor.AccNo " +
                                                                   @"INNER JOIN ARInvoice B ON A.DocKey = B.DocKey " +
                                                                   @"INNER JOIN FCRevalue C ON A.FCRevalueKey = C.FCRevalueKey " +
                                                                   @"WHERE A.Category = 'AR' " +
                                                                   @"AND A.DocType = 'RI' " +
                                                                   @"AND C.DocDate < @FromDate " +
                                                                   @"AND A.GainLoss != 0 " + whereSqlForLocalGainLossByDocSalesAgentCmd +
                                                                   @"UNION ALL SELECT A.AccNo AS DebtorCode, A.GainLoss " +
                                                                   @"FROM FCRevalueDocument A " +
                                                                   @"INNER JOIN Debtor ON A.AccNo = Debtor.AccNo " +
                                                                   @"INNER JOIN ARDN B ON A.DocKey = B.DocKey " +
                                                                   @"INNER JOIN FCRevalue C ON A.FCRevalueKey = C.FCRevalueKey " +
                                                                   @"WHERE A.Category = 'AR' " +
                                                                   @"AND A.DocType = 'RD' " +
                                                                   @"AND C.DocDate < @FromDate " +
                                                                   @"AND A.GainLoss != 0 " + whereSqlForLocalGainLossByDocSalesAgentCmd +
                                                                   @"UNION ALL SELECT A.AccNo AS DebtorCode, A.GainLoss " +
                                                                   @"FROM UnrealizedGainLossDocument A " +
                                                                   @"INNER JOIN Debtor ON A.AccNo = Debtor.AccNo " +
                                                                   @"INNER JOIN ARInvoice B ON A.DocKey = B.DocKey " +
                                                                   @"INNER JOIN UnrealizedGainLoss C ON A.UnrealizedGainLossKey = C.UnrealizedGainLossKey " +
                                                                   @"WHERE A.Category = 'AR' " +
                                                                   @"AND A.DocType = 'RI' " +
                                                                   @"AND C.DocDate < @FromDate " +
                                                                   @"AND A.GainLoss != 0 " + whereSqlForLocalGainLossByDocSalesAgentCmd +
                                                                   @"UNION ALL SELECT A.AccNo AS DebtorCode, A.GainLoss " +
                                                                   @"FROM UnrealizedGainLossDocument A " +
                                                                   @"INNER JOIN Debtor ON A.AccNo = Debtor.AccNo " +
                                                                   @"INNER JOIN ARDN B ON A.DocKey = B.DocKey " +
                                                                   @"INNER JOIN UnrealizedGainLoss C ON A.UnrealizedGainLossKey = C.UnrealizedGainLossKey " +
                                                                   @"WHERE A.Category = 'AR' " +
                                                                   @"AND A.DocType = 'RD' " +
                                                                   @"AND C.DocDate < @FromDate " +
                                                                   @"AND A.GainLoss != 0 " + whereSqlForLocalGainLossByDocSalesAgentCmd +
                                                                   @"UNION ALL SELECT A.AccNo AS DebtorCode, -A.GainLoss AS GainLoss " +
                                                                   @"FROM UnrealizedGainLossDocument A " +
                                                                   @"INNER JOIN Debtor ON A.AccNo = Debtor.AccNo " +
                                                                   @"INNER JOIN ARInvoice B ON A.DocKey = B.DocKey " +
                                                                   @"INNER JOIN UnrealizedGainLoss C ON A.UnrealizedGainLossKey = C.UnrealizedGainLossKey " +
                                                                   @"WHERE A.Category = 'AR' " +
                                                                   @"AND A.DocType = 'RI' " +
                                                                   @"AND C.DocDate < @FromDate " +
                                                                   @"AND A.GainLoss != 0 " + whereSqlForLocalGainLossByDocSalesAgentCmd +
                                                                   @"UNION ALL SELECT A.AccNo AS DebtorCode, -A.GainLoss AS GainLoss " +
                                                                   @"FROM UnrealizedGainLossDocument A " +
                                                                   @"INNER JOIN Debtor ON A.AccNo = Debtor.AccNo " +
                                                                   @"INNER JOIN ARDN B ON A.DocKey = B.DocKey " +
                                                                   @"INNER JOIN UnrealizedGainLoss C ON A.UnrealizedGainLossKey = C.UnrealizedGainLossKey " +
                                                                   @"WHERE A.Category = 'AR' " +
                                                                   @"AND A.DocType = 'RD' " +
                                                                   @"AND C.DocDate < @FromDate " +
                                                                   @"AND A.GainLoss != 0 " + whereSqlForLocalGainLossByDocSalesAgentCmd +
                                                                   @") A GROUP BY A.DebtorCode ";

                // Same total for payments (RP), refunds (RF), credit notes (RC) and contras (CT),
                // agent checked on Debtor.SalesAgent, plus realised gain/loss from knock-offs with
                // GainLossDate before the from date. Payment, credit note and contra rows take the
                // paying side's local amount minus LocalInvoiceAmt; refunds take LocalPaymentAmt
                // minus LocalRefundAmt. Example: LocalPaymentAmt 4,300 against LocalInvoiceAmt
                // 4,200 adds 100. Where GainLoss != 0 sits in the INNER JOIN condition it filters
                // as WHERE would.
                string sqlForLocalGainLossBFByDebtorSalesAgent = @"SELECT A.DebtorCode, SUM(A.GainLoss) AS TotalBFGainLoss FROM (" +
                                                                 @"SELECT A.AccNo AS DebtorCode, A.GainLoss " +
                                                                 @"FROM FCRevalueDocument A " +
                                                                 @"INNER JOIN Debtor ON A.AccNo = Debtor.AccNo " +
                                                                 @"INNER JOIN ARPayment B ON A.DocKey = B.DocKey " +
                                                                 @"INNER JOIN FCRevalue C ON A.FCRevalueKey = C.FCRevalueKey " +
                                                                 @"WHERE A.Category = 'AR' " +
                                                                 @"AND A.DocType = 'RP' " +
                                                                 @"AND C.DocDate < @FromDate " +
                                                                 @"AND A.GainLoss != 0 " + whereSqlForLocalGainLossByDebtorSalesAgentCmd +
                                                                 @"UNION ALL SELECT A.AccNo AS DebtorCode, A.GainLoss " +
                                                                 @"FROM FCRevalueDocument A " +
                                                                 @"INNER JOIN Debtor ON A.AccNo = Debtor.AccNo " +
                                                                 @"INNER JOIN ARRefund B ON A.DocKey = B.DocKey " +
                                                                 @"INNER JOIN FCRevalue C ON A.FCRevalueKey = C.FCRevalueKey " +
                                                                 @"WHERE A.Category = 'AR' " +
                                                                 @"AND A.DocType = 'RF' " +
                                                                 @"AND C.DocDate < @FromDate " +
                                                                 @"AND A.GainLoss != 0 " + whereSqlForLocalGainLossByDebtorSalesAgentCmd +
                                                                 @"UNION ALL SELECT A.AccNo AS DebtorCode, A.GainLoss " +
                                                                 @"FROM FCRevalueDocument A " +
                                                                 @"INNER JOIN Debtor ON A.AccNo = Debtor.AccNo AND A.GainLoss != 0 " +
                                                                 @"INNER JOIN ARCN B ON A.DocKey = B.DocKey " +
                                                                 @"INNER JOIN FCRevalue C ON A.FCRevalueKey = C.FCRevalueKey " +
                                                                 @"WHERE A.Category = 'AR' " +
                                                                 @"AND A.DocType = 'RC' " +
                                                                 @"AND C.DocDate < @FromDate " + whereSqlForLocalGainLossByDebtorSalesAgentCmd +
                                                                 @"UNION ALL SELECT A.AccNo AS DebtorCode, A.GainLoss " +
                                                                 @"FROM FCRevalueDocument A " +
                                                                 @"INNER JOIN Debtor ON A.AccNo = Debtor.AccNo AND A.GainLoss != 0 " +
                                                                 @"INNER JOIN ARAPContra B ON A.DocKey = B.DocKey " +
                                                                 @"INNER JOIN FCRevalue C ON A.FCRevalueKey = C.FCRevalueKey " +
                                                                 @"WHERE A.Category = 'AR' " +
                                                                 @"AND A.DocType = 'CT' " +
                                                                 @"AND C.DocDate < @FromDate " + whereSqlForLocalGainLossByDebtorSalesAgentCmd +
                                                                 @"UNION ALL SELECT C.DebtorCode, (B.LocalPaymentAmt - B.LocalInvoiceAmt) AS GainLoss " +
                                                                 @"FROM ARPaymentKnockOff A " +
                                                                 @"INNER JOIN ARPaymentKnockOffDetail B ON A.KnockOffKey = B.KnockOffKey " +
                                                                 @"INNER JOIN ARPayment C ON A.DocKey = C.DocKey " +
                                                                 @"INNER JOIN Debtor ON C.DebtorCode = Debtor.AccNo " +
                                                                 @"WHERE B.LocalPaymentAmt != B.LocalInvoiceAmt " +
                                                                 @"AND A.GainLossDate < @FromDate " + whereSqlForLocalGainLossByDebtorSalesAgentCmd +
                                                                 @"UNION ALL SELECT C.DebtorCode, (B.LocalCNAmt - B.LocalInvoiceAmt) AS GainLoss " +
                                                                 @"FROM ARCNKnockOff A " +
                                                                 @"INNER JOIN ARCNKnockOffDetail B ON A.KnockOffKey = B.KnockOffKey " +
                                                                 @"INNER JOIN ARCN C ON A.DocKey = C.DocKey " +
                                                                 @"INNER JOIN Debtor ON C.DebtorCode = Debtor.AccNo " +
                                                                 @"WHERE B.LocalCNAmt != B.LocalInvoiceAmt " +
                                                                 @"AND A.GainLossDate < @FromDate " + whereSqlForLocalGainLossByDebtorSalesAgentCmd +
                                                                 @"UNION ALL SELECT C.DebtorCode, (B.LocalPaymentAmt - B.LocalRefundAmt) AS GainLoss " +
                                                                 @"FROM ARRefundKnockOff A " +
                                                                 @"INNER JOIN ARRefundKnockOffDetail B ON A.KnockOffKey = B.KnockOffKey " +
                                                                 @"INNER JOIN ARRefund C ON A.DocKey = C.DocKey " +
                                                                 @"INNER JOIN Debtor ON C.DebtorCode = Debtor.AccNo " +
                                                                 @"WHERE B.LocalRefundAmt != B.LocalPaymentAmt " +
                                                                 @"AND A.GainLossDate < @FromDate " + whereSqlForLocalGainLossByDebtorSalesAgentCmd +
                                                                 @"UNION ALL SELECT C.DebtorCode, (B.LocalContraAmt - B.LocalInvoiceAmt) AS GainLoss " +
                                                                 @"FROM ARContraKnockOff A " +
                                                                 @"INNER JOIN ARContraKnockOffDetail B ON A.KnockOffKey = B.KnockOffKey " +
                                                                 @"INNER JOIN ARAPContra C ON A.DocKey = C.DocKey " +
                                                                 @"INNER JOIN Debtor ON C.DebtorCode = Debtor.AccNo " +
                                                                 @"WHERE B.LocalContraAmt != B.LocalInvoiceAmt " +
                                                                 @"AND A.GainLossDate < @FromDate " + whereSqlForLocalGainLossByDebtorSalesAgentCmd +
                                                                 @"UNION ALL SELECT A.AccNo AS DebtorCode, A.GainLoss " +
                                                                 @"FROM UnrealizedGainLossDocument A " +
                                                                 @"INNER JOIN Debtor ON A.AccNo = Debtor.AccNo " +
                                                                 @"INNER JOIN ARPayment B ON A.DocKey = B.DocKey " +
                                                                 @"INNER JOIN UnrealizedGainLoss C ON A.UnrealizedGainLossKey = C.UnrealizedGainLossKey " +
                                                                 @"WHERE A.Category = 'AR' " +
                                                                 @"AND A.DocType = 'RP' " +
                                                                 @"AND C.DocDate < @FromDate " +
                                                                 @"AND A.GainLoss != 0 " + whereSqlForLocalGainLossByDebtorSalesAgentCmd +
                                                                 @"UNION ALL SELECT A.AccNo AS DebtorCode, A.GainLoss " +
                                                                 @"FROM UnrealizedGainLossDocument A " +
                                                                 @"INNER JOIN Debtor ON A.AccNo = Debtor.AccNo " +
                                                                 @"INNER JOIN ARRefund B ON A.DocKey = B.DocKey " +
                                                                 @"INNER JOIN UnrealizedGainLoss C ON A.UnrealizedGainLossKey = C.UnrealizedGainLossKey " +
                                                                 @"WHERE A.Category = 'AR' " +
                                                                 @"AND A.DocType = 'RF' " +
                                                                 @"AND C.DocDate < @FromDate " +
                                                                 @"AND A.GainLoss != 0 " + whereSqlForLocalGainLossByDebtorSalesAgentCmd +
                                                                 @"UNION ALL SELECT A.AccNo AS DebtorCode, A.GainLoss " +
                                                                 @"FROM UnrealizedGainLossDocument A " +
                                                                 @"INNER JOIN Debtor ON A.AccNo = Debtor.AccNo AND A.GainLoss != 0 " +
                                                                 @"INNER JOIN ARCN B ON A.DocKey = B.DocKey " +
                                                                 @"INNER JOIN UnrealizedGainLoss C ON A.UnrealizedGainLossKey = C.UnrealizedGainLossKey " +
                                                                 @"WHERE A.Category = 'AR' " +
                                                                 @"AND A.DocType = 'RC' " +
                                                                 @"AND C.DocDate < @FromDate " + whereSqlForLocalGainLossByDebtorSalesAgentCmd +
                                                                 @"UNION ALL SELECT A.AccNo AS DebtorCode, A.GainLoss " +
                                                                 @"FROM UnrealizedGainLossDocument A " +
                                                                 @"INNER JOIN Debtor ON A.AccNo = Debtor.AccNo AND A.GainLoss != 0 " +
                                                                 @"INNER JOIN ARAPContra B ON A.DocKey = B.DocKey " +
                                                                 @"INNER JOIN UnrealizedGainLoss C ON A.UnrealizedGainLossKey = C.UnrealizedGainLossKey " +
                                                                 @"WHERE A.Category = 'AR' " +
                                                                 @"AND A.DocType = 'CT' " +
                                                                 @"AND C.DocDate < @FromDate " + whereSqlForLocalGainLossByDebtorSalesAgentCmd +
                                                                 @"UNION ALL SELECT A.AccNo AS DebtorCode, -A.GainLoss AS GainLoss " +
                                                                 @"FROM UnrealizedGainLossDocument A " +
                                                                 @"INNER JOIN Debtor ON A.AccNo = Debtor.AccNo " +
                                                                 @"INNER JOIN ARPayment B ON A.DocKey = B.DocKey " +
                                                                 @"INNER JOIN UnrealizedGainLoss C ON A.UnrealizedGainLossKey = C.UnrealizedGainLossKey " +
                                                                 @"WHERE A.Category = 'AR' " +
                                                                 @"AND A.DocType = 'RP' " +
                                                                 @"AND C.DocDate < @FromDate " +
                                                                 @"AND A.GainLoss != 0 " + whereSqlForLocalGainLossByDebtorSalesAgentCmd +
                                                                 @"UNION ALL SELECT A.AccNo AS DebtorCode, -A.GainLoss AS GainLoss " +
                                                                 @"FROM UnrealizedGainLossDocument A " +
                                                                 @"INNER JOIN Debtor ON A.AccNo = Debtor.AccNo " +
                                                                 @"INNER JOIN ARRefund B ON A.DocKey = B.DocKey " +
                                                                 @"INNER JOIN UnrealizedGainLoss C ON A.UnrealizedGainLossKey = C.UnrealizedGainLossKey " +
                                                                 @"WHERE A.Category = 'AR' " +
                                                                 @"AND A.DocType = 'RF' " +
                                                                 @"AND C.DocDate < @FromDate " +
                                                                 @"AND A.GainLoss != 0 " + whereSqlForLocalGainLossByDebtorSalesAgentCmd +
                                                                 @"UNION ALL SELECT A.AccNo AS DebtorCode, -A.GainLoss AS GainLoss " +
                                                                 @"FROM UnrealizedGainLossDocument A " +
                                                                 @"INNER JOIN Debtor ON A.AccNo = Debtor.AccNo AND A.GainLoss != 0 " +
                                                                 @"INNER JOIN ARCN B ON A.DocKey = B.DocKey " +
                                                                 @"INNER JOIN UnrealizedGainLoss C ON A.UnrealizedGainLossKey = C.UnrealizedGainLossKey " +
                                                                 @"WHERE A.Category = 'AR' " +
                                                                 @"AND A.DocType = 'RC' " +
                                                                 @"AND C.DocDate < @FromDate " + whereSqlForLocalGainLossByDebtorSalesAgentCmd +
                                                                 @"UNION ALL SELECT A.AccNo AS DebtorCode, -A.GainLoss AS GainLoss " +
                                                                 @"FROM UnrealizedGainLossDocument A " +
                                                                 @"INNER JOIN Debtor ON A.AccNo = Debtor.AccNo AND A.GainLoss != 0 " +
                                                                 @"INNER JOIN ARAPContra B ON A.DocKey = B.DocKey " +
                                                                 @"INNER JOIN UnrealizedGainLoss C ON A.UnrealizedGainLossKey = C.UnrealizedGainLossKey " +
                                                                 @"WHERE A.Category = 'AR' " +
                                                                 @"AND A.DocType = 'CT' " +
                                                                 @"AND C.DocDate < @FromDate " + whereSqlForLocalGainLossByDebtorSalesAgentCmd +
                                                                 @") A GROUP BY A.DebtorCode ";
                #endregion

                // Neither gain/loss statement uses @ToDate, so each command gets only @FromDate,
                // bound separately because a SqlParameter can belong to just one command's
                // collection.
                gainLossBFDocAgentCmd.CommandText = sqlForLocalGainLossBFByDocumentSalesAgent;
                gainLossBFDocAgentCmd.CommandTimeout = myCommandTimeOut;
                gainLossBFDocAgentCmd.Parameters.AddWithValue("@FromDate", myFromDate);
                gainLossBFDebtorAgentCmd.CommandText = sqlForLocalGainLossBFByDebtorSalesAgent;
                gainLossBFDebtorAgentCmd.CommandTimeout = myCommandTimeOut;
                gainLossBFDebtorAgentCmd.Parameters.AddWithValue("@FromDate", myFromDate);
            }

            #endregion
            // cmd runs the balance statement, carrying the parameters from whereSql and, when the
            // sales filter is on, @ToDate.
            cmd.CommandText = sqlBalBF;
            cmd.CommandTimeout = myCommandTimeOut;

            try
            {
                // Opening inside the try sends a connect failure to the same SqlException handler
                // as a query failure.
                conn.Open();
                // @FromDate is bound after Open; parameters are read only when Fill executes the
                // command.
                cmd.Parameters.AddWithValue("@FromDate", myFromDate);
                SqlDataAdapter sda = new SqlDataAdapter(cmd);
                // Balance rows go to BALANCEBFTABLENAME; if this fill throws a SqlException that
                // is handled, the gain/loss fills below are skipped.
                sda.Fill(myDsDebtorBalance, BALANCEBFTABLENAME);
                if (myMultiCurrencyMethod == MultiCurrencyMethod.LocalCurrencyByDocument)
                {
                    SqlDataAdapter sdaDocSalesAgent = new SqlDataAdapter(gainLossBFDocAgentCmd);
                    // The two gain/loss totals go to their own tables, one row per debtor each, on
                    // the connection already open.
                    sdaDocSalesAgent.Fill(myDsDebtorBalance, GAINLOSSBFDOCAGENTTABLENAME);
                    SqlDataAdapter sdaDebtorSalesAgent = new SqlDataAdapter(gainLossBFDebtorAgentCmd);
                    sdaDebtorSalesAgent.Fill(myDsDebtorBalance, GAINLOSSBFDEBTORAGENTTABLENAME);
                }
            }
            catch (SqlException SQLexc)
            {
                // Any SqlException from the open or from one of the fills is passed to
                // DataError.HandleSqlException; fills after the failing one do not run.
                DataError.HandleSqlException(SQLexc);
            }
            finally
            {
                // The connection is closed and disposed whether or not a fill failed.
                conn.Close();
                conn.Dispose();
            }

            #region Primary Key
            // Each gain/loss table groups by DebtorCode, so keying on it gives one findable row
            // per debtor for Rows.Find lookups.
            if (myMultiCurrencyMethod == MultiCurrencyMethod.LocalCurrencyByDocument)
            {
                myDsDebtorBalance.Tables[GAINLOSSBFDOCAGENTTABLENAME].PrimaryKey = new DataColumn[] { myDsDebtorBalance.Tables[GAINLOSSBFDOCAGENTTABLENAME].Columns["DebtorCode"] };
                myDsDebtorBalance.Tables[GAINLOSSBFDEBTORAGENTTABLENAME].PrimaryKey = new DataColumn[] { myDsDebtorBalance.Tables[GAINLOSSBFDEBTORAGENTTABLENAME].Columns["DebtorCode"] };
            }
            #endregion
        }
        #endregion

        #region QueryMainTransaction
        /// <summary>
        /// Fills the in-range transaction tables. MAINTRANS1TABLENAME gets invoices, debit notes
        /// and the not-yet-knocked-off part of payments, credit notes, refunds and contras.
        /// MAINTRANS3TABLENAME gets cheques returned inside the range. MAINTRANS4TABLENAME gets
        /// knock-offs by in-range documents that reach outside the range by target date or
        /// gain/loss date. MAINTRANS5TABLENAME gets in-range payments and refunds whose cheque was
        /// returned after the range.
        /// </summary>
        protected override void QueryMainTransaction()
        {
            #region Main Transaction Inv & DN & PMT
            // One connection serves all five commands; it is opened once in the try below and each
            // Fill runs on it in turn.
            SqlConnection conn = new SqlConnection(myDBSetting.ConnectionString);
            SqlCommand cmdInvDN = new SqlCommand();
            SqlCommand cmdPayRCHQ = new SqlCommand();
            SqlCommand cmdRefundRCHQ = new SqlCommand();
            SqlCommand cmdPayRCHQExcDateRange = new SqlCommand();
            SqlCommand cmdRefundRCHQExcDateRange = new SqlCommand();
            // Each command gets conn here and, below, its own GetWhereSql call, because that call
            // puts filter parameters on the command it receives.
            cmdInvDN.Connection = conn;
            cmdPayRCHQ.Connection = conn;
            cmdRefundRCHQ.Connection = conn;
            cmdPayRCHQExcDateRange.Connection = conn;
            cmdRefundRCHQExcDateRange.Connection = conn;
            
            // Invoices and debit notes check the user's agent restriction on the document's
            // A.SalesAgent; the other four fragments check Debtor.SalesAgent. whereSqlForRCHQ
            // filters sqlPayCnRef, the remainder query run by cmdPayRCHQ, and
            // cmTableWhereSqlForRefundRCHQ filters both halves of sqlRCHQIn.
            string whereSqlForInvDN = GetWhereSql(cmdInvDN, "A.SalesAgent");
            string whereSqlForRCHQ = GetWhereSql(cmdPayRCHQ, "Debtor.SalesAgent");
            string cmTableWhereSqlForRefundRCHQ = GetWhereSql(cmdRefundRCHQ, "Debtor.SalesAgent");
            string cmTableWhereSqlForPMTRCHQExcDateRange = GetWhereSql(cmdPayRCHQExcDateRange, "Debtor.SalesAgent");
            string cmTableWhereSqlForRefundRCHQExcDateRange = GetWhereSql(cmdRefundRCHQExcDateRange, "Debtor.SalesAgent");

            // A non-empty fragment gets a leading AND because it is appended after fixed date
            // conditions; an empty fragment stays empty, so no dangling AND appears.
            if (whereSqlForInvDN.Length != 0)
            {
                whereSqlForInvDN = "AND " + whereSqlForInvDN;
            }
            if (whereSqlForRCHQ.Length != 0)
            {
                whereSqlForRCHQ = "AND " + whereSqlForRCHQ;
            }
            if (cmTableWhereSqlForRefundRCHQ.Length > 0)
            {
                cmTableWhereSqlForRefundRCHQ = "AND " + cmTableWhereSqlForRefundRCHQ;
            }
            if (cmTableWhereSqlForPMTRCHQExcDateRange.Length > 0)
            {
                cmTableWhereSqlForPMTRCHQExcDateRange = "AND " + cmTableWhereSqlForPMTRCHQExcDateRange;
            }
            if (cmTableWhereSqlForRefundRCHQExcDateRange.Length > 0)
            {
                cmTableWhereSqlForRefundRCHQExcDateRange = "AND " + cmTableWhereSqlForRefundRCHQExcDateRange;
            }

            // The knock-off filter checks the knocked-off document's C.SalesAgent and is built on
            // a separate new command that is never executed; its text is used by the first six
            // parts of sqlRCHQOut.
            string whereSqlForKnockOff = GetWhereSql(new SqlCommand(), "C.SalesAgent");
            if (whereSqlForKnockOff.Length != 0)
            {
                whereSqlForKnockOff = "AND " + whereSqlForKnockOff;
            }
            // Invoice and debit note rows dated within the range and not cancelled. Amount and
            // BalanceCF both start at NetTotal, GroupDebtorCode starts equal to DebtorCode, and
            // Age counts days from DueDate to @ToDate. Example: due on the 10th with a to date of
            // the 31st of the same month gives Age 21; a due date after @ToDate gives a negative
            // age. The text goes through string.Format, so any literal brace added to it must be
            // doubled.
            string sqlInvDN = @"SELECT A.SalesAgent, A.DocKey, A.DocNo, A.DebtorCode, A.DebtorCode AS GroupDebtorCode, A.Description, A.DocDate, A.DocKey AS SourceDocKey, DocType = 'IN', A.DisplayTerm, A.DueDate, NetTotal AS Amount, NetTotal AS BalanceCF, {0}" +
                                                @"DATEDIFF(day, A.DueDate, @ToDate) AS Age " +
                                                @"FROM ARInvoice A " +
                                                @"INNER JOIN Debtor ON A.DebtorCode = Debtor.AccNo " +
                                                @"WHERE A.DocDate >= @FromDate AND A.DocDate <= @ToDate " + whereSqlForInvDN +
                                                @"AND A.Cancelled = 'F' " +
                                                @"UNION ALL SELECT A.SalesAgent, A.DocKey, A.DocNo, A.DebtorCode, A.DebtorCode AS GroupDebtorCode, A.Description, A.DocDate, A.DocKey AS SourceDocKey, DocType = 'DN', A.DisplayTerm, A.DueDate, NetTotal AS Amount, NetTotal AS BalanceCF, {0}" +
                                                @"DATEDIFF(day, A.DueDate, @ToDate) AS Age " +
                                                @"FROM ARDN A " +
                                                @"INNER JOIN Debtor ON A.DebtorCode = Debtor.AccNo " +
                                                @"WHERE A.DocDate >= @FromDate AND A.DocDate <= @ToDate " + whereSqlForInvDN +
                                                @"AND A.Cancelled = 'F'";

            // Non-local formats {0} as empty, leaving "NetTotal AS BalanceCF, DATEDIFF"; the local
            // text therefore has to end with a comma and space so DATEDIFF still follows a
            // separator.
            if (myMultiCurrencyMethod != MultiCurrencyMethod.LocalCurrencyByDocument)
            {
                sqlInvDN = string.Format(sqlInvDN, "");
            }
            else
            {
                // Adds LocalAmount and LocalBalanceCF from LocalNetTotal and LocalCurrencyRate
                // from the document's CurrencyRate.
                sqlInvDN = string.Format(sqlInvDN, "LocalNetTotal AS LocalAmount, LocalNetTotal AS LocalBalanceCF, CurrencyRate AS LocalCurrencyRate, ");
            }

            // The not-yet-knocked-off part of payments, credit notes, refunds and contras dated
            // within the range; documents fully knocked off are dropped by the > 0 test.
            string sqlPayCnRef;
            if (myMultiCurrencyMethod != MultiCurrencyMethod.LocalCurrencyByDocument)
            {
                // Payments, credit notes and contras are negative, refunds positive. Example: a
                // payment of 1,000 with 600 knocked off gives Amount and BalanceCF -400; with all
                // 1,000 knocked off the row is dropped. Contras use ARKnockOffAmt. UNION ALL takes
                // column names from the first SELECT and matches later parts by position; where a
                // part lists Amount before BalanceCF, both carry the same expression, so the
                // values are the same.
                sqlPayCnRef = @"SELECT A.DocKey, A.DocNo, A.DebtorCode, A.DebtorCode AS GroupDebtorCode, A.Description, A.DocDate, DocType = 'OR', " +
                                                            @"-(A.PaymentAmt - A.KnockOffAmt) AS BalanceCF, " +
                                                            @"-(A.PaymentAmt - A.KnockOffAmt) AS Amount, A.DocKey AS SourceDocKey " +
                                                            @"FROM ARPayment A " +
                                                            @"INNER JOIN Debtor ON A.DebtorCode = Debtor.AccNo " +
                                                            @"WHERE A.DocDate >= @FromDate AND A.DocDate <= @ToDate " + whereSqlForRCHQ +
                                                            @"AND (A.PaymentAmt - A.KnockOffAmt) > 0 " +
                                                            @"AND A.Cancelled = 'F' " +
                              @"UNION ALL SELECT A.DocKey, A.DocNo, A.DebtorCode, A.DebtorCode AS GroupDebtorCode, A.Description, A.DocDate, DocType = 'CN', " +
                                                            @"-(A.NetTotal - A.KnockOffAmt) AS BalanceCF, " +
                                                            @"-(A.NetTotal - A.KnockOffAmt) AS Amount, A.DocKey AS SourceDocKey " +
                                                            @"FROM ARCN A " +
                                                            @"INNER JOIN Debtor ON A.DebtorCode = Debtor.AccNo " +
                                                            @"WHERE A.DocDate >= @FromDate AND A.DocDate <= @ToDate " + whereSqlForRCHQ +
                                                            @"AND (A.NetTotal - A.KnockOffAmt) > 0 " +
                                                            @"AND A.Cancelled = 'F'" +
                              @"UNION ALL SELECT A.DocKey, A.DocNo, A.DebtorCode, A.DebtorCode AS GroupDebtorCode, A.Description, A.DocDate, DocType = 'RF', " +
                                                            @"(A.PaymentAmt - A.KnockOffAmt) AS Amount, " +
                                                            @"(A.PaymentAmt - A.KnockOffAmt) AS BalanceCF, A.DocKey AS SourceDocKey " +
                                                            @"FROM ARRefund A " +
                                                            @"INNER JOIN Debtor ON A.DebtorCode = Debtor.AccNo " +
                                                            @"WHERE A.DocDate >= @FromDate AND A.DocDate <= @ToDate " + whereSqlForRCHQ +
                                                            @"AND (A.PaymentAmt - A.KnockOffAmt) > 0 " +
                                                            @"AND A.Cancelled = 'F' " +
                              @"UNION ALL SELECT A.DocKey, A.DocNo, A.DebtorCode, A.DebtorCode AS GroupDebtorCode, A.Description, A.DocDate, DocType = 'CON', " +
                                                            @"-(A.NetTotal - A.ARKnockOffAmt) AS Amount, " +
                                                            @"-(A.NetTotal - A.ARKnockOffAmt) AS BalanceCF, A.DocKey AS SourceDocKey " +
                                                            @"FROM ARAPContra A " +
                                                            @"INNER JOIN Debtor ON A.DebtorCode = Debtor.AccNo " +
                                                            @"WHERE A.DocDate >= @FromDate AND A.DocDate <= @ToDate " + whereSqlForRCHQ +
                                                            @"AND (A.NetTotal - A.ARKnockOffAmt) > 0 " +
                                                            @"AND A.Cancelled = 'F'";
            }
            else
            {
                // Local variant: LEFT OUTER JOINs to the knock-off and detail tables keep
                // documents with no knock-off, and ISNULL makes their summed local knock-off 0.
                // The local remainder is the header's local amount minus the summed local detail
                // amounts; GROUP BY lists every non-aggregated column so each document yields one
                // row. Example: LocalPaymentAmt 4,300 with detail LocalPaymentAmt 2,580 gives
                // LocalBalanceCF -1,720.
                sqlPayCnRef = @"SELECT A.DocKey, A.DocKey AS SourceDocKey, A.DocNo, A.DebtorCode, A.DebtorCode AS GroupDebtorCode, A.Description, A.DocDate, A.ToHomeRate AS LocalCurrencyRate, DocType = 'OR', " +
                                                            @"-(A.PaymentAmt - A.KnockOffAmt) AS BalanceCF, " +
                                                            @"-(A.PaymentAmt - A.KnockOffAmt) AS Amount, " +
                                                            @"-(ISNULL(A.LocalPaymentAmt, 0) - SUM(ISNULL(C.LocalPaymentAmt, 0))) AS LocalBalanceCF, " +
                                                            @"-(ISNULL(A.LocalPaymentAmt, 0) - SUM(ISNULL(C.LocalPaymentAmt, 0))) AS LocalAmount " +
                                                            @"FROM ARPayment A " +
                                                            @"INNER JOIN Debtor ON A.DebtorCode = Debtor.AccNo " +
                                                            @"LEFT OUTER JOIN ARPaymentKnockOff B ON A.DocKey = B.DocKey " +
                                                            @"LEFT OUTER JOIN ARPaymentKnockOffDetail C ON B.KnockOffKey = C.KnockOffKey " +
                                                            @"WHERE A.DocDate >= @FromDate AND A.DocDate <= @ToDate AND (A.PaymentAmt - A.KnockOffAmt) > 0 AND A.Cancelled = 'F' " + whereSqlForRCHQ +
                                                            @"GROUP BY A.DocKey, A.DocNo, A.DebtorCode, A.Description, A.DocDate, A.ToHomeRate, A.PaymentAmt, A.KnockOffAmt, A.LocalPaymentAmt " +
                              @"UNION ALL SELECT A.DocKey, A.DocKey AS SourceDocKey, A.DocNo, A.DebtorCode, A.DebtorCode AS GroupDebtorCode, A.Description, A.DocDate, A.CurrencyRate AS LocalCurrencyRate, DocType = 'CN', " +
                                                            @"-(A.NetTotal - A.KnockOffAmt) AS BalanceCF, " +
                                                            @"-(A.NetTotal - A.KnockOffAmt) AS Amount, " +
                                                            @"-(ISNULL(A.LocalNetTotal, 0) - SUM(ISNULL(C.LocalCNAmt, 0))) AS LocalBalanceCF, " + 
                                                            @"-(ISNULL(A.LocalNetTotal, 0) - SUM(ISNULL(C.LocalCNAmt, 0))) AS LocalAmount " +
                                                            @"FROM ARCN A " +
                                                            @"INNER JOIN Debtor ON A.DebtorCode = Debtor.AccNo " +
                                                            @"LEFT OUTER JOIN ARCNKnockOff B ON A.DocKey = B.DocKey " +
                                                            @"LEFT OUTER JOIN ARCNKnockOffDetail C ON B.KnockOffKey = C.KnockOffKey " +
                                                            @"WHERE A.DocDate >= @FromDate AND A.DocDate <= @ToDate AND (A.NetTotal - A.KnockOffAmt) > 0 AND A.Cancelled = 'F' " + whereSqlForRCHQ +
                                                            @"GROUP BY A.DocKey, A.DocNo, A.DebtorCode, A.Description, A.DocDate, A.CurrencyRate, A.NetTotal, A.KnockOffAmt, A.LocalNetTotal " +
                              @"UNION ALL SELECT A.DocKey, A.DocKey AS SourceDocKey, A.DocNo, A.DebtorCode, A.DebtorCode AS GroupDebtorCode, A.Description, A.DocDate, A.ToHomeRate AS LocalCurrencyRate, DocType = 'RF', " +
                                                            @"(A.PaymentAmt - A.KnockOffAmt) AS BalanceCF, " +
                                                            @"(A.PaymentAmt - A.KnockOffAmt) AS Amount, " +
                                                            @"(ISNULL(A.LocalPaymentAmt, 0) - SUM(ISNULL(C.LocalRefundAmt, 0))) AS LocalBalanceCF, " +
                                                            @"(ISNULL(A.LocalPaymentAmt, 0) - SUM(ISNULL(C.LocalRefundAmt, 0))) AS LocalAmount " +
                                                            @"FROM ARRefund A " +
                                                            @"INNER JOIN Debtor ON A.DebtorCode = Debtor.AccNo " +
                                                            @"LEFT OUTER JOIN ARRefundKnockOff B ON A.DocKey = B.DocKey " +
                                                            @"LEFT OUTER JOIN ARRefundKnockOffDetail C ON B.KnockOffKey = C.KnockOffKey " +
                                                            @"WHERE A.DocDate >= @FromDate AND A.DocDate <= @ToDate AND (A.PaymentAmt - A.KnockOffAmt) > 0 AND A.Cancelled = 'F' " + whereSqlForRCHQ +
                                                            @"GROUP BY A.DocKey, A.DocNo, A.DebtorCode, A.Description, A.DocDate, A.ToHomeRate, A.PaymentAmt, A.KnockOffAmt, A.LocalPaymentAmt " +
                              @"UNION ALL SELECT A.DocKey, A.DocKey AS SourceDocKey, A.DocNo, A.DebtorCode, A.DebtorCode AS GroupDebtorCode, A.Description, A.DocDate, A.CurrencyRate AS LocalCurrencyRate, DocType = 'CON', " +
                                                            @"-(A.NetTotal - A.ARKnockOffAmt) AS BalanceCF, " +
                                                            @"-(A.NetTotal - A.ARKnockOffAmt) AS Amount, " +
                                                            @"-(ISNULL(A.ARLocalNetTotal, 0) - SUM(ISNULL(C.LocalContraAmt, 0))) AS LocalBalanceCF, " +
                                                            @"-(ISNULL(A.ARLocalNetTotal, 0) - SUM(ISNULL(C.LocalContraAmt, 0))) AS LocalAmount " +
                                                            @"FROM ARAPContra A " +
                                                            @"INNER JOIN Debtor ON A.DebtorCode = Debtor.AccNo " +
                                                            @"LEFT OUTER JOIN ARContraKnockOff B ON A.DocKey = B.DocKey " +
                                                            @"LEFT OUTER JOIN ARContraKnockOffDetail C ON B.KnockOffKey = C.KnockOffKey " +
                                                            @"WHERE A.DocDate >= @FromDate AND A.DocDate <= @ToDate AND (A.NetTotal - A.ARKnockOffAmt) > 0 AND A.Cancelled = 'F' " + whereSqlForRCHQ +
                                                            @"GROUP BY A.DocKey, A.DocNo, A.DebtorCode, A.Description, A.DocDate, A.CurrencyRate, A.NetTotal, A.ARKnockOffAmt, A.ARLocalNetTotal ";
            }

            
            #region PMT & RF RCHQ within date range
            // Cheque lines returned within the range. A returned payment cheque raises the balance
            // and a returned refund cheque lowers it, whatever the parent document's date. {0}
            // and {1} add the local columns, and the space or leading comma each supplies must keep
            // a gap before FROM.
            string sqlRCHQIn = @"SELECT A.DocKey, A.DocKey AS SourceDocKey, A.DocNo, A.DebtorCode, A.Description, C.RCHQDate AS RCHQDate, DocType = 'RCHQ', C.DebtorPaymentAmt AS Amount, A.DocDate, C.DebtorPaymentAmt AS BalanceCF" +
                                                @"{0}" +
                                                @"FROM ARPayment A " +
                                                @"INNER JOIN Debtor ON A.DebtorCode = Debtor.AccNo " +
                                                @"INNER JOIN ARPaymentDTL C ON A.DocKey = C.DocKey " +
                                                @"WHERE C.RCHQDate >= @FromDate AND C.RCHQDate <= @ToDate " + cmTableWhereSqlForRefundRCHQ +
                                                @"AND A.Cancelled = 'F' " +
                                                @"AND C.IsRCHQ = 'T'" +
                               @"UNION ALL SELECT A.DocKey, A.DocKey AS SourceDocKey, A.DocNo, A.DebtorCode, A.Description, C.RCHQDate AS RCHQDate, DocType = 'RFRQ', -C.DebtorPaymentAmt AS Amount, A.DocDate, -C.DebtorPaymentAmt AS BalanceCF" +
                                                @"{1}" +
                                                @"FROM ARRefund A " +
                                                @"INNER JOIN Debtor ON A.DebtorCode = Debtor.AccNo " +
                                                @"INNER JOIN ARRefundDTL C ON A.DocKey = C.DocKey " +
                                                @"WHERE C.RCHQDate >= @FromDate AND C.RCHQDate <= @ToDate " + cmTableWhereSqlForRefundRCHQ +
                                                @"AND A.Cancelled = 'F' " +
                                                @"AND C.IsRCHQ = 'T' ";

            if (myMultiCurrencyMethod != MultiCurrencyMethod.LocalCurrencyByDocument)
            {
                sqlRCHQIn = string.Format(sqlRCHQIn, " ", " ");
            }
            else
            {
                // Local holes follow the sign of each half: the returned payment line (RCHQ) gets
                // +(PaymentAmt × ToHomeRate) and the returned refund line (RFRQ) gets the
                // negative. Example: a line of 500 at ToHomeRate 4.3 gives LocalAmount 2,150 for
                // RCHQ and -2,150 for RFRQ.
                sqlRCHQIn = string.Format(sqlRCHQIn, ", (C.PaymentAmt * A.ToHomeRate) AS LocalAmount, (C.PaymentAmt * A.ToHomeRate) AS LocalBalanceCF, A.ToHomeRate AS LocalCurrencyRate ",
                    ", -(C.PaymentAmt * A.ToHomeRate) AS LocalAmount, -(C.PaymentAmt * A.ToHomeRate) AS LocalBalanceCF, A.ToHomeRate AS LocalCurrencyRate ");
            }
            #endregion
            #region PMT & RF RCHQ within date range of grand total
            // Knock-offs by documents dated within the range whose effect falls outside it.
            // Payment, credit note and contra knock-offs qualify against invoices or debit notes
            // dated before the from date with a gain/loss date up to @ToDate, or with any
            // gain/loss date after @ToDate. Refund knock-offs qualify against payments or credit
            // notes dated before the from date, or with a gain/loss date after @ToDate. Payments,
            // credit notes and contras are negative; refunds are positive.
            string sqlRCHQOut;
            if (myMultiCurrencyMethod != MultiCurrencyMethod.LocalCurrencyByDocument)
            {
                // Non-local variant: one row per knock-off row B with no grouping. The first six
                // parts use whereSqlForKnockOff on C.SalesAgent; the last eight use
                // cmTableWhereSqlForPMTRCHQExcDateRange on Debtor.SalesAgent. Example: a 300
                // knock-off by an in-range payment against an invoice from before the range, with
                // its gain/loss date in range, yields Amount and BalanceCF -300.
                sqlRCHQOut = @"SELECT A.DebtorCode, A.Description, A.DocNo, A.DocDate, DocType = 'OR', A.DocKey, A.DocKey AS SourceDocKey, -B.Amount AS Amount, -B.Amount AS BalanceCF " +
                                 @"FROM ARPayment A " +
                                 @"INNER JOIN ARPaymentKnockOff B ON A.DocKey = B.DocKey " +
                                 @"INNER JOIN ARInvoice C ON B.KnockOffDocKey = C.DocKey " +
                                 @"INNER JOIN Debtor ON A.DebtorCode = Debtor.AccNo " +
                                 @"WHERE A.DocDate >= @FromDate AND A.DocDate <= @ToDate AND C.DocDate < @FromDate AND B.GainLossDate <= @ToDate " + whereSqlForKnockOff +
                 @"UNION ALL SELECT A.DebtorCode, A.Description, A.DocNo, A.DocDate, DocType = 'OR', A.DocKey, A.DocKey AS SourceDocKey, -B.Amount AS Amount, -B.Amount AS BalanceCF " +
                                 @"FROM ARPayment A " +
                                 @"INNER JOIN ARPaymentKnockOff B ON A.DocKey = B.DocKey " +
                                 @"INNER JOIN ARDN C ON B.KnockOffDocKey = C.DocKey " +
                                 @"INNER JOIN Debtor ON A.DebtorCode = Debtor.AccNo " +
                                 @"WHERE A.DocDate >= @FromDate AND A.DocDate <= @ToDate AND C.DocDate < @FromDate AND B.GainLossDate <= @ToDate " + whereSqlForKnockOff +
                 @"UNION ALL SELECT A.DebtorCode, A.Description, A.DocNo, A.DocDate, DocType = 'CN', A.DocKey, A.DocKey AS SourceDocKey, -B.Amount AS Amount, -B.Amount AS BalanceCF " +
                                 @"FROM ARCN A " +
                                 @"INNER JOIN ARCNKnockOff B ON A.DocKey = B.DocKey " +
                                 @"INNER JOIN ARInvoice C ON B.KnockOffDocKey = C.DocKey " +
                                 @"INNER JOIN Debtor ON A.DebtorCode = Debtor.AccNo " +
                                 @"WHERE A.DocDate >= @FromDate AND A.DocDate <= @ToDate AND C.DocDate < @FromDate AND B.GainLossDate <= @ToDate " + whereSqlForKnockOff +
                 @"UNION ALL SELECT A.DebtorCode, A.Description, A.DocNo, A.DocDate, DocType = 'CN', A.DocKey, A.DocKey AS SourceDocKey, -B.Amount AS Amount, -B.Amount AS BalanceCF " +
                                 @"FROM ARCN A " +
                                 @"INNER JOIN ARCNKnockOff B ON A.DocKey = B.DocKey " +
                                 @"INNER JOIN ARDN C ON B.KnockOffDocKey = C.DocKey " +
                                 @"INNER JOIN Debtor ON A.DebtorCode = Debtor.AccNo " +
                                 @"WHERE A.DocDate >= @FromDate AND A.DocDate <= @ToDate AND C.DocDate < @FromDate AND B.GainLossDate <= @ToDate " + whereSqlForKnockOff +
                 @"UNION ALL SELECT A.DebtorCode, A.Description, A.DocNo, A.DocDate, DocType = 'CON', A.DocKey, A.DocKey AS SourceDocKey, -B.Amount AS Amount, -B.Amount AS BalanceCF " +
                                 @"FROM ARAPContra A " +
                                 @"INNER JOIN ARContraKnockOff B ON A.DocKey = B.DocKey " +
                                 @"INNER JOIN ARInvoice C ON B.KnockOffDocKey = C.DocKey " +
                                 @"INNER JOIN Debtor ON A.DebtorCode = Debtor.AccNo " +
                                 @"WHERE A.DocDate >= @FromDate AND A.DocDate <= @ToDate AND C.DocDate < @FromDate AND B.GainLossDate <= @ToDate " + whereSqlForKnockOff +
                 @"UNION ALL SELECT A.DebtorCode, A.Description, A.DocNo, A.DocDate, DocType = 'CON', A.DocKey, A.DocKey AS SourceDocKey, -B.Amount AS Amount, -B.Amount AS BalanceCF " +
                                 @"FROM ARAPContra A " +
                                 @"INNER JOIN ARContraKnockOff B ON A.DocKey = B.DocKey " +
                                 @"INNER JOIN ARDN C ON B.KnockOffDocKey = C.DocKey " +
                                 @"INNER JOIN Debtor ON A.DebtorCode = Debtor.AccNo " +
                                 @"WHERE A.DocDate >= @FromDate AND A.DocDate <= @ToDate AND C.DocDate < @FromDate AND B.GainLossDate <= @ToDate " + whereSqlForKnockOff +
                 @"UNION ALL SELECT A.DebtorCode, A.Description, A.DocNo, A.DocDate, DocType = 'RF', A.DocKey, A.DocKey AS SourceDocKey, B.Amount AS Amount, B.Amount AS BalanceCF " +
                                 @"FROM ARRefund A " +
                                 @"INNER JOIN ARRefundKnockOff B ON A.DocKey = B.DocKey " +
                                 @"INNER JOIN ARPayment C ON B.KnockOffDocKey = C.DocKey " +
                                 @"INNER JOIN Debtor ON A.DebtorCode = Debtor.AccNo " +
                                 @"WHERE A.DocDate >= @FromDate AND A.DocDate <= @ToDate AND ((C.DocDate < @FromDate AND B.GainLossDate <= @ToDate) OR B.GainLossDate > @ToDate) " + cmTableWhereSqlForPMTRCHQExcDateRange +
                 @"UNION ALL SELECT A.DebtorCode, A.Description, A.DocNo, A.DocDate, DocType = 'RF', A.DocKey, A.DocKey AS SourceDocKey, B.Amount AS Amount, B.Amount AS BalanceCF " +
                                 @"FROM ARRefund A " +
                                 @"INNER JOIN ARRefundKnockOff B ON A.DocKey = B.DocKey " +
                                 @"INNER JOIN ARCN C ON B.KnockOffDocKey = C.DocKey " +
                                 @"INNER JOIN Debtor ON A.DebtorCode = Debtor.AccNo " +
                                 @"WHERE A.DocDate >= @FromDate AND A.DocDate <= @ToDate AND ((C.DocDate < @FromDate AND B.GainLossDate <= @ToDate) OR B.GainLossDate > @ToDate) " + cmTableWhereSqlForPMTRCHQExcDateRange +
                 @"UNION ALL SELECT A.DebtorCode, A.Description, A.DocNo, A.DocDate, DocType = 'OR', A.DocKey, A.DocKey AS SourceDocKey, -B.Amount AS Amount, -B.Amount AS BalanceCF " +
                                 @"FROM ARPayment A " +
                                 @"INNER JOIN ARPaymentKnockOff B ON A.DocKey = B.DocKey " +
                                 @"INNER JOIN ARInvoice C ON B.KnockOffDocKey = C.DocKey " +
                                 @"INNER JOIN Debtor ON A.DebtorCode = Debtor.AccNo " +
                                 @"WHERE A.DocDate >= @FromDate AND A.DocDate <= @ToDate AND B.GainLossDate > @ToDate " + cmTableWhereSqlForPMTRCHQExcDateRange +
                 @"UNION ALL SELECT A.DebtorCode, A.Description, A.DocNo, A.DocDate, DocType = 'OR', A.DocKey, A.DocKey AS SourceDocKey, -B.Amount AS Amount, -B.Amount AS BalanceCF " +
                                 @"FROM ARPayment A " +
                                 @"INNER JOIN ARPaymentKnockOff B ON A.DocKey = B.DocKey " +
                                 @"INNER JOIN ARDN C ON B.KnockOffDocKey = C.DocKey " +
                                 @"INNER JOIN Debtor ON A.DebtorCode = Debtor.AccNo " +
                                 @"WHERE A.DocDate >= @FromDate AND A.DocDate <= @ToDate AND B.GainLossDate > @ToDate " + cmTableWhereSqlForPMTRCHQExcDateRange +
                 @"UNION ALL SELECT A.DebtorCode, A.Description, A.DocNo, A.DocDate, DocType = 'CN', A.DocKey, A.DocKey AS SourceDocKey, -B.Amount AS Amount, -B.Amount AS BalanceCF " +
                                 @"FROM ARCN A " +
                                 @"INNER JOIN ARCNKnockOff B ON A.DocKey = B.DocKey " +
                                 @"INNER JOIN ARInvoice C ON B.KnockOffDocKey = C.DocKey " +
                                 @"INNER JOIN Debtor ON A.DebtorCode = Debtor.AccNo " +
                                 @"WHERE A.DocDate >= @FromDate AND A.DocDate <= @ToDate AND B.GainLossDate > @ToDate " + cmTableWhereSqlForPMTRCHQExcDateRange +
                 @"UNION ALL SELECT A.DebtorCode, A.Description, A.DocNo, A.DocDate, DocType = 'CN', A.DocKey, A.DocKey AS SourceDocKey, -B.Amount AS Amount, -B.Amount AS BalanceCF " +
                                 @"FROM ARCN A " +
                                 @"INNER JOIN ARCNKnockOff B ON A.DocKey = B.DocKey " +
                                 @"INNER JOIN ARDN C ON B.KnockOffDocKey = C.DocKey " +
                                 @"INNER JOIN Debtor ON A.DebtorCode = Debtor.AccNo " +
                                 @"WHERE A.DocDate >= @FromDate AND A.DocDate <= @ToDate AND B.GainLossDate > @ToDate " + cmTableWhereSqlForPMTRCHQExcDateRange +
                 @"UNION ALL SELECT A.DebtorCode, A.Description, A.DocNo, A.DocDate, DocType = 'CON', A.DocKey, A.DocKey AS SourceDocKey, -B.Amount AS Amount, -B.Amount AS BalanceCF " +
                                 @"FROM ARAPContra A " +
                                 @"INNER JOIN ARContraKnockOff B ON A.DocKey = B.DocKey " +
                                 @"INNER JOIN ARInvoice C ON B.KnockOffDocKey = C.DocKey " +
                                 @"INNER JOIN Debtor ON A.DebtorCode = Debtor.AccNo " +
                                 @"WHERE A.DocDate >= @FromDate AND A.DocDate <= @ToDate AND B.GainLossDate > @ToDate " + cmTableWhereSqlForPMTRCHQExcDateRange +
                 @"UNION ALL SELECT A.DebtorCode, A.Description, A.DocNo, A.DocDate, DocType = 'CON', A.DocKey, A.DocKey AS SourceDocKey, -B.Amount AS Amount, -B.Amount AS BalanceCF " +
                                 @"FROM ARAPContra A " +
                                 @"INNER JOIN ARContraKnockOff B ON A.DocKey = B.DocKey " +
                                 @"INNER JOIN ARDN C ON B.KnockOffDocKey = C.DocKey " +
                                 @"INNER JOIN Debtor ON A.DebtorCode = Debtor.AccNo " +
                                 @"WHERE A.DocDate >= @FromDate AND A.DocDate <= @ToDate AND B.GainLossDate > @ToDate " + cmTableWhereSqlForPMTRCHQExcDateRange;
            }
            else
            {
                // Local variant. Each knock-off is grouped so its detail rows sum to one local
                // amount. Every part also groups by KnockOffKey, which keeps two
                // knock-offs of equal amount apart.
                sqlRCHQOut = @"SELECT A.DebtorCode, A.Description, A.DocNo, A.DocDate, A.ToHomeRate AS LocalCurrencyRate, DocType = 'OR', A.DocKey, A.DocKey AS SourceDocKey, -B.Amount AS Amount, -B.Amount AS BalanceCF, " +
                                 @"-SUM(ISNULL(D.LocalPaymentAmt, 0)) AS LocalAmount, " + 
                                 @"-SUM(ISNULL(D.LocalPaymentAmt, 0)) AS LocalBalanceCF " +
                                 @"FROM ARPayment A " +
                                 @"INNER JOIN ARPaymentKnockOff B ON A.DocKey = B.DocKey " +
                                 @"INNER JOIN ARInvoice C ON B.KnockOffDocKey = C.DocKey " +
                                 @"INNER JOIN ARPaymentKnockOffDetail D ON B.KnockOffKey = D.KnockOffKey " +
                                 @"INNER JOIN Debtor ON A.DebtorCode = Debtor.AccNo " +
                                 @"WHERE A.DocDate >= @FromDate AND A.DocDate <= @ToDate AND C.DocDate < @FromDate AND B.GainLossDate <= @ToDate " + whereSqlForKnockOff +
                                 @"GROUP BY A.DebtorCode, A.Description, A.DocNo, A.DocDate, A.ToHomeRate, A.DocKey, B.KnockOffKey, B.Amount " +
                 @"UNION ALL SELECT A.DebtorCode, A.Description, A.DocNo, A.DocDate, A.ToHomeRate AS LocalCurrencyRate, DocType = 'OR', A.DocKey, A.DocKey AS SourceDocKey, -B.Amount AS Amount, -B.Amount AS BalanceCF, " +
                                 @"-SUM(ISNULL(D.LocalPaymentAmt, 0)) AS LocalAmount, " + 
                                 @"-SUM(ISNULL(D.LocalPaymentAmt, 0)) AS LocalBalanceCF " +
                                 @"FROM ARPayment A " +
                                 @"INNER JOIN ARPaymentKnockOff B ON A.DocKey = B.DocKey " +
                                 @"INNER JOIN ARDN C ON B.KnockOffDocKey = C.DocKey " +
                                 @"INNER JOIN ARPaymentKnockOffDetail D ON B.KnockOffKey = D.KnockOffKey " +
                                 @"INNER JOIN Debtor ON A.DebtorCode = Debtor.AccNo " +
                                 @"WHERE A.DocDate >= @FromDate AND A.DocDate <= @ToDate AND C.DocDate < @FromDate AND B.GainLossDate <= @ToDate " + whereSqlForKnockOff +
                                 @"GROUP BY A.DebtorCode, A.Description, A.DocNo, A.DocDate, A.ToHomeRate, A.DocKey, B.KnockOffKey, B.Amount " +
                 @"UNION ALL SELECT A.DebtorCode, A.Description, A.DocNo, A.DocDate, A.CurrencyRate AS LocalCurrencyRate, DocType = 'CN', A.DocKey, A.DocKey AS SourceDocKey, -B.Amount AS Amount, -B.Amount AS BalanceCF, " +
                                 @"-SUM(ISNULL(D.LocalCNAmt, 0)) AS LocalAmount, " + 
                                 @"-SUM(ISNULL(D.LocalCNAmt, 0)) AS LocalBalanceCF " +
                                 @"FROM ARCN A " +
                                 @"INNER JOIN ARCNKnockOff B ON A.DocKey = B.DocKey " +
                                 @"INNER JOIN ARInvoice C ON B.KnockOffDocKey = C.DocKey " +
                                 @"INNER JOIN ARCNKnockOffDetail D ON B.KnockOffKey = D.KnockOffKey " +
                                 @"INNER JOIN Debtor ON A.DebtorCode = Debtor.AccNo " +
                                 @"WHERE A.DocDate >= @FromDate AND A.DocDate <= @ToDate AND C.DocDate < @FromDate AND B.GainLossDate <= @ToDate " + whereSqlForKnockOff +
                                 @"GROUP BY A.DebtorCode, A.Description, A.DocNo, A.DocDate, A.CurrencyRate, A.DocKey, B.KnockOffKey, B.Amount " +
                 @"UNION ALL SELECT A.DebtorCode, A.Description, A.DocNo, A.DocDate, A.CurrencyRate AS LocalCurrencyRate, DocType = 'CN', A.DocKey, A.DocKey AS SourceDocKey, -B.Amount AS Amount, -B.Amount AS BalanceCF, " +
                                 @"-SUM(ISNULL(D.LocalCNAmt, 0)) AS LocalAmount, " + 
                                 @"-SUM(ISNULL(D.LocalCNAmt, 0)) AS LocalBalanceCF " +
                                 @"FROM ARCN A " +
                                 @"INNER JOIN ARCNKnockOff B ON A.DocKey = B.DocKey " +
                                 @"INNER JOIN ARDN C ON B.KnockOffDocKey = C.DocKey " +
                                 @"INNER JOIN ARCNKnockOffDetail D ON B.KnockOffKey = D.KnockOffKey " +
                                 @"INNER JOIN Debtor ON A.DebtorCode = Debtor.AccNo " +
                                 @"WHERE A.DocDate >= @FromDate AND A.DocDate <= @ToDate AND C.DocDate < @FromDate AND B.GainLossDate <= @ToDate " + whereSqlForKnockOff +
                                 @"GROUP BY A.DebtorCode, A.Description, A.DocNo, A.DocDate, A.CurrencyRate, A.DocKey, B.KnockOffKey, B.Amount " +
                 @"UNION ALL SELECT A.DebtorCode, A.Description, A.DocNo, A.DocDate, A.CurrencyRate AS LocalCurrencyRate, DocType = 'CON', A.DocKey, A.DocKey AS SourceDocKey, -B.Amount AS Amount, -B.Amount AS BalanceCF, " +
                                 @"-SUM(ISNULL(D.LocalContraAmt, 0)) AS LocalAmount, " + 
                                 @"-SUM(ISNULL(D.LocalContraAmt, 0)) AS LocalBalanceCF " +
                                 @"FROM ARAPContra A " +
                                 @"INNER JOIN ARContraKnockOff B ON A.DocKey = B.DocKey " +
                                 @"INNER JOIN ARInvoice C ON B.KnockOffDocKey = C.DocKey " +
                                 @"INNER JOIN ARContraKnockOffDetail D ON B.KnockOffKey = D.KnockOffKey " +
                                 @"INNER JOIN Debtor ON A.DebtorCode = Debtor.AccNo " +
                                 @"WHERE A.DocDate >= @FromDate AND A.DocDate <= @ToDate AND C.DocDate < @FromDate AND B.GainLossDate <= @ToDate " + whereSqlForKnockOff +
                                 @"GROUP BY A.DebtorCode, A.Description, A.DocNo, A.DocDate, A.CurrencyRate, A.DocKey, B.KnockOffKey, B.Amount " +
                 @"UNION ALL SELECT A.DebtorCode, A.Description, A.DocNo, A.DocDate, A.CurrencyRate AS LocalCurrencyRate, DocType = 'CON', A.DocKey, A.DocKey AS SourceDocKey, -B.Amount AS Amount, -B.Amount AS BalanceCF, " +
                                 @"-SUM(ISNULL(D.LocalContraAmt, 0)) AS LocalAmount, " + 
                                 @"-SUM(ISNULL(D.LocalContraAmt, 0)) AS LocalBalanceCF " +
                                 @"FROM ARAPContra A " +
                                 @"INNER JOIN ARContraKnockOff B ON A.DocKey = B.DocKey " +
                                 @"INNER JOIN ARDN C ON B.KnockOffDocKey = C.DocKey " +
                                 @"INNER JOIN ARContraKnockOffDetail D ON B.KnockOffKey = D.KnockOffKey " +
                                 @"INNER JOIN Debtor ON A.DebtorCode = Debtor.AccNo " +
                                 @"WHERE A.DocDate >= @FromDate AND A.DocDate <= @ToDate AND C.DocDate < @FromDate AND B.GainLossDate <= @ToDate " + whereSqlForKnockOff +
                                 @"GROUP BY A.DebtorCode, A.Description, A.DocNo, A.DocDate, A.CurrencyRate, A.DocKey, B.KnockOffKey, B.Amount " +
                 @"UNION ALL SELECT A.DebtorCode, A.Description, A.DocNo, A.DocDate, A.ToHomeRate AS LocalCurrencyRate, DocType = 'RF', A.DocKey, A.DocKey AS SourceDocKey, B.Amount AS Amount, B.Amount AS BalanceCF, " +
                                 @"SUM(ISNULL(D.LocalRefundAmt, 0)) AS LocalAmount, " + 
                                 @"SUM(ISNULL(D.LocalRefundAmt, 0)) AS LocalBalanceCF " +
                                 @"FROM ARRefund A " +
                                 @"INNER JOIN ARRefundKnockOff B ON A.DocKey = B.DocKey " +
                                 @"INNER JOIN ARPayment C ON B.KnockOffDocKey = C.DocKey " +
                                 @"INNER JOIN ARRefundKnockOffDetail D ON B.KnockOffKey = D.KnockOffKey " +
                                 @"INNER JOIN Debtor ON A.DebtorCode = Debtor.AccNo " +
                                 @"WHERE A.DocDate >= @FromDate AND A.DocDate <= @ToDate AND ((C.DocDate < @FromDate AND B.GainLossDate <= @ToDate) OR B.GainLossDate > @ToDate) " + cmTableWhereSqlForPMTRCHQExcDateRange +
                                 @"GROUP BY A.DebtorCode, A.Description, A.DocNo, A.DocDate, A.ToHomeRate, A.DocKey, B.KnockOffKey, B.Amount " +
                 @"UNION ALL SELECT A.DebtorCode, A.Description, A.DocNo, A.DocDate, A.ToHomeRate AS LocalCurrencyRate, DocType = 'RF', A.DocKey, A.DocKey AS SourceDocKey, B.Amount AS Amount, B.Amount AS BalanceCF, " +
                                 @"SUM(ISNULL(D.LocalRefundAmt, 0)) AS LocalAmount, " + 
                                 @"SUM(ISNULL(D.LocalRefundAmt, 0)) AS LocalBalanceCF " +
                                 @"FROM ARRefund A " +
                                 @"INNER JOIN ARRefundKnockOff B ON A.DocKey = B.DocKey " +
                                 @"INNER JOIN ARCN C ON B.KnockOffDocKey = C.DocKey " +
                                 @"INNER JOIN ARRefundKnockOffDetail D ON B.KnockOffKey = D.KnockOffKey " +
                                 @"INNER JOIN Debtor ON A.DebtorCode = Debtor.AccNo " +
                                 @"WHERE A.DocDate >= @FromDate AND A.DocDate <= @ToDate AND ((C.DocDate < @FromDate AND B.GainLossDate <= @ToDate) OR B.GainLossDate > @ToDate) " + cmTableWhereSqlForPMTRCHQExcDateRange +
                                 @"GROUP BY A.DebtorCode, A.Description, A.DocNo, A.DocDate, A.ToHomeRate, A.DocKey, B.KnockOffKey, B.Amount " +
                 @"UNION ALL SELECT A.DebtorCode, A.Description, A.DocNo, A.DocDate, A.ToHomeRate AS LocalCurrencyRate, DocType = 'OR', A.DocKey, A.DocKey AS SourceDocKey, -B.Amount AS Amount, -B.Amount AS BalanceCF, " +
                                 @"-SUM(ISNULL(D.LocalPaymentAmt, 0)) AS LocalAmount, " + 
                                 @"-SUM(ISNULL(D.LocalPaymentAmt, 0)) AS LocalBalanceCF " +
                                 @"FROM ARPayment A " +
                                 @"INNER JOIN ARPaymentKnockOff B ON A.DocKey = B.DocKey " +
                                 @"INNER JOIN ARInvoice C ON B.KnockOffDocKey = C.DocKey " +
                                 @"INNER JOIN ARPaymentKnockOffDetail D ON B.KnockOffKey = D.KnockOffKey " +
                                 @"INNER JOIN Debtor ON A.DebtorCode = Debtor.AccNo " +
                                 @"WHERE A.DocDate >= @FromDate AND A.DocDate <= @ToDate AND B.GainLossDate > @ToDate " + cmTableWhereSqlForPMTRCHQExcDateRange +
                                 @"GROUP BY A.DebtorCode, A.Description, A.DocNo, A.DocDate, A.ToHomeRate, A.DocKey, B.KnockOffKey, B.Amount " +
                 @"UNION ALL SELECT A.DebtorCode, A.Description, A.DocNo, A.DocDate, A.ToHomeRate AS LocalCurrencyRate, DocType = 'OR', A.DocKey, A.DocKey AS SourceDocKey, -B.Amount AS Amount, -B.Amount AS BalanceCF, " +
                                 @"-SUM(ISNULL(D.LocalPaymentAmt, 0)) AS LocalAmount, " + 
                                 @"-SUM(ISNULL(D.LocalPaymentAmt, 0)) AS LocalBalanceCF " +
                                 @"FROM ARPayment A " +
                                 @"INNER JOIN ARPaymentKnockOff B ON A.DocKey = B.DocKey " +
                                 @"INNER JOIN ARDN C ON B.KnockOffDocKey = C.DocKey " +
                                 @"INNER JOIN ARPaymentKnockOffDetail D ON B.KnockOffKey = D.KnockOffKey " +
                                 @"INNER JOIN Debtor ON A.DebtorCode = Debtor.AccNo " +
                                 @"WHERE A.DocDate >= @FromDate AND A.DocDate <= @ToDate AND B.GainLossDate > @ToDate " + cmTableWhereSqlForPMTRCHQExcDateRange +
                                 @"GROUP BY A.DebtorCode, A.Description, A.DocNo, A.DocDate, A.ToHomeRate, A.DocKey, B.KnockOffKey, B.Amount " +
                 @"UNION ALL SELECT A.DebtorCode, A.Description, A.DocNo, A.DocDate, A.CurrencyRate AS LocalCurrencyRate, DocType = 'CN', A.DocKey, A.DocKey AS SourceDocKey, -B.Amount AS Amount, -B.Amount AS BalanceCF, " +
                                 @"-SUM(ISNULL(D.LocalCNAmt, 0)) AS LocalAmount, " + 
                                 @"-SUM(ISNULL(D.LocalCNAmt, 0)) AS LocalBalanceCF " +
                                 @"FROM ARCN A " +
                                 @"INNER JOIN ARCNKnockOff B ON A.DocKey = B.DocKey " +
                                 @"INNER JOIN ARInvoice C ON B.KnockOffDocKey = C.DocKey " +
                                 @"INNER JOIN ARCNKnockOffDetail D ON B.KnockOffKey = D.KnockOffKey " +
                                 @"INNER JOIN Debtor ON A.DebtorCode = Debtor.AccNo " +
                                 @"WHERE A.DocDate >= @FromDate AND A.DocDate <= @ToDate AND B.GainLossDate > @ToDate " + cmTableWhereSqlForPMTRCHQExcDateRange +
                                 @"GROUP BY A.DebtorCode, A.Description, A.DocNo, A.DocDate, A.CurrencyRate, A.DocKey, B.KnockOffKey, B.Amount " +
                 @"UNION ALL SELECT A.DebtorCode, A.Description, A.DocNo, A.DocDate, A.CurrencyRate AS LocalCurrencyRate, DocType = 'CN', A.DocKey, A.DocKey AS SourceDocKey, -B.Amount AS Amount, -B.Amount AS BalanceCF, " +
                                 @"-SUM(ISNULL(D.LocalCNAmt, 0)) AS LocalAmount, " + 
                                 @"-SUM(ISNULL(D.LocalCNAmt, 0)) AS LocalBalanceCF " +
                                 @"FROM ARCN A " +
                                 @"INNER JOIN ARCNKnockOff B ON A.DocKey = B.DocKey " +
                                 @"INNER JOIN ARDN C ON B.KnockOffDocKey = C.DocKey " +
                                 @"INNER JOIN ARCNKnockOffDetail D ON B.KnockOffKey = D.KnockOffKey " +
                                 @"INNER JOIN Debtor ON A.DebtorCode = Debtor.AccNo " +
                                 @"WHERE A.DocDate >= @FromDate AND A.DocDate <= @ToDate AND B.GainLossDate > @ToDate " + cmTableWhereSqlForPMTRCHQExcDateRange +
                                 @"GROUP BY A.DebtorCode, A.Description, A.DocNo, A.DocDate, A.CurrencyRate, A.DocKey, B.KnockOffKey, B.Amount " +
                 @"UNION ALL SELECT A.DebtorCode, A.Description, A.DocNo, A.DocDate, A.CurrencyRate AS LocalCurrencyRate, DocType = 'CON', A.DocKey, A.DocKey AS SourceDocKey, -B.Amount AS Amount, -B.Amount AS BalanceCF, " +
                                 @"-SUM(ISNULL(D.LocalContraAmt, 0)) AS LocalAmount, " + 
                                 @"-SUM(ISNULL(D.LocalContraAmt, 0)) AS LocalBalanceCF " +
                                 @"FROM ARAPContra A " +
                                 @"INNER JOIN ARContraKnockOff B ON A.DocKey = B.DocKey " +
                                 @"INNER JOIN ARInvoice C ON B.KnockOffDocKey = C.DocKey " +
                                 @"INNER JOIN ARContraKnockOffDetail D ON B.KnockOffKey = D.KnockOffKey " +
                                 @"INNER JOIN Debtor ON A.DebtorCode = Debtor.AccNo " +
                                 @"WHERE A.DocDate >= @FromDate AND A.DocDate <= @ToDate AND B.GainLossDate > @ToDate " + cmTableWhereSqlForPMTRCHQExcDateRange +
                                 @"GROUP BY A.DebtorCode, A.Description, A.DocNo, A.DocDate, A.CurrencyRate, A.DocKey, B.KnockOffKey, B.Amount " +
                 @"UNION ALL SELECT A.DebtorCode, A.Description, A.DocNo, A.DocDate, A.CurrencyRate AS LocalCurrencyRate, DocType = 'CON', A.DocKey, A.DocKey AS SourceDocKey, -B.Amount AS Amount, -B.Amount AS BalanceCF, " +
                                 @"-SUM(ISNULL(D.LocalContraAmt, 0)) AS LocalAmount, " + 
                                 @"-SUM(ISNULL(D.LocalContraAmt, 0)) AS LocalBalanceCF " +
                                 @"FROM ARAPContra A " +
                                 @"INNER JOIN ARContraKnockOff B ON A.DocKey = B.DocKey " +
                                 @"INNER JOIN ARDN C ON B.KnockOffDocKey = C.DocKey " +
                                 @"INNER JOIN ARContraKnockOffDetail D ON B.KnockOffKey = D.KnockOffKey " +
                                 @"INNER JOIN Debtor ON A.DebtorCode = Debtor.AccNo " +
                                 @"WHERE A.DocDate >= @FromDate AND A.DocDate <= @ToDate AND B.GainLossDate > @ToDate " + cmTableWhereSqlForPMTRCHQExcDateRange +
                                 @"GROUP BY A.DebtorCode, A.Description, A.DocNo, A.DocDate, A.CurrencyRate, A.DocKey, B.KnockOffKey, B.Amount ";
            }
            #endregion
            
            #region RCHQ within date range of grand total
            // In-range payments and refunds with a returned cheque line whose RCHQDate is after
            // @ToDate: the payment line is listed as OR with -DebtorPaymentAmt, the refund line as
            // RF with +DebtorPaymentAmt. Example: a 500 payment line returned the day after the to
            // date gives Amount and BalanceCF -500. Both halves use
            // cmTableWhereSqlForRefundRCHQExcDateRange, bound on cmdRefundRCHQExcDateRange, the
            // command that runs this text.
            string sqlRCHQ = @"SELECT A.DocKey, A.DocKey AS SourceDocKey, A.DocNo, A.DebtorCode, A.Description, A.DocDate AS DocDate, DocType = 'OR', -C.DebtorPaymentAmt AS Amount, -C.DebtorPaymentAmt AS BalanceCF" +
                                             @"{0}" +
                                             @"FROM ARPayment A " +
                                             @"INNER JOIN Debtor ON A.DebtorCode = Debtor.AccNo " +
                                             @"INNER JOIN ARPaymentDTL C ON A.DocKey = C.DocKey " +
                                             @"WHERE C.IsRCHQ = 'T' AND A.DocDate >= @FromDate AND A.DocDate <= @ToDate AND C.RCHQDate > @ToDate " + cmTableWhereSqlForRefundRCHQExcDateRange +
                                             @"AND A.Cancelled = 'F' " +
                               @"UNION ALL SELECT A.DocKey, A.DocKey AS SourceDocKey, A.DocNo, A.DebtorCode, A.Description, A.DocDate AS DocDate, DocType = 'RF', C.DebtorPaymentAmt AS Amount, C.DebtorPaymentAmt AS BalanceCF" +
                                             @"{1}" +
                                             @"FROM ARRefund A " +
                                             @"INNER JOIN Debtor ON A.DebtorCode = Debtor.AccNo " +
                                             @"INNER JOIN ARRefundDTL C ON A.DocKey = C.DocKey " +
                                             @"WHERE  C.IsRCHQ = 'T' AND A.DocDate >= @FromDate AND A.DocDate <= @ToDate AND C.RCHQDate > @ToDate " + cmTableWhereSqlForRefundRCHQExcDateRange +
                                             @"AND A.Cancelled = 'F' ";
            if (myMultiCurrencyMethod != MultiCurrencyMethod.LocalCurrencyByDocument)
            {
                // Single spaces in both holes keep the non-local column lists the same length in
                // both halves.
                sqlRCHQ = string.Format(sqlRCHQ, " ", " ");
            }
            else
            {
                // Local holes follow the foreign signs: the payment part gets -(PaymentAmt ×
                // ToHomeRate) and the refund part +(PaymentAmt × ToHomeRate). Example: 500 at 4.3
                // gives -2,150 and +2,150.
                sqlRCHQ = string.Format(sqlRCHQ, ", -(C.PaymentAmt * A.ToHomeRate) AS LocalAmount, -(C.PaymentAmt * A.ToHomeRate) AS LocalBalanceCF, A.ToHomeRate AS LocalCurrencyRate ",
                    ", (C.PaymentAmt * A.ToHomeRate) AS LocalAmount, (C.PaymentAmt * A.ToHomeRate) AS LocalBalanceCF, A.ToHomeRate AS LocalCurrencyRate ");
            }
            #endregion

            // Pairing of statements and commands: cmdPayRCHQ runs sqlPayCnRef, cmdRefundRCHQ runs
            // sqlRCHQIn, cmdPayRCHQExcDateRange runs sqlRCHQOut, and cmdRefundRCHQExcDateRange
            // runs sqlRCHQ. Each statement carries the fragment built on the command that runs it,
            // so changing a pairing means changing the matching GetWhereSql call too.
            cmdInvDN.CommandText = sqlInvDN;
            cmdPayRCHQ.CommandText = sqlPayCnRef;
            cmdRefundRCHQ.CommandText = sqlRCHQIn;
            cmdPayRCHQExcDateRange.CommandText = sqlRCHQOut;
            cmdRefundRCHQExcDateRange.CommandText = sqlRCHQ;
            // All five commands share myCommandTimeOut.
            cmdInvDN.CommandTimeout = myCommandTimeOut;
            cmdPayRCHQ.CommandTimeout = myCommandTimeOut;
            cmdRefundRCHQ.CommandTimeout = myCommandTimeOut;
            cmdPayRCHQExcDateRange.CommandTimeout = myCommandTimeOut;
            cmdRefundRCHQExcDateRange.CommandTimeout = myCommandTimeOut;
            try
            {
                // Opened once inside the try, so a connect failure also reaches the SqlException
                // handler; all five fills then reuse the open connection.
                conn.Open();

                #region Inv & DN
                // Every statement uses both dates, so each command gets its own @FromDate and
                // @ToDate; a SqlParameter can belong to only one command's collection.
                cmdInvDN.Parameters.AddWithValue("@FromDate", myFromDate);
                cmdInvDN.Parameters.AddWithValue("@ToDate", myToDate);
                SqlDataAdapter sdaInvDN = new SqlDataAdapter(cmdInvDN);
                // The invoice and debit note fill runs first and creates MAINTRANS1TABLENAME with
                // their columns, including SalesAgent, DisplayTerm, DueDate and Age.
                sdaInvDN.Fill(myDsDebtorBalance, MAINTRANS1TABLENAME);
                #endregion
                #region Payment & CN & Contra
                cmdPayRCHQ.Parameters.AddWithValue("@FromDate", myFromDate);
                cmdPayRCHQ.Parameters.AddWithValue("@ToDate", myToDate);
                SqlDataAdapter sdaPayCnRef = new SqlDataAdapter(cmdPayRCHQ);
                // This second fill appends to the same table. DataAdapter by default adds any new
                // columns it meets, and the payment, credit note, refund and contra rows leave
                // SalesAgent, DisplayTerm, DueDate and Age null.
                sdaPayCnRef.Fill(myDsDebtorBalance, MAINTRANS1TABLENAME);
                #endregion
                #region Refund RCHQ with chequeDate within dateRange
                cmdRefundRCHQ.Parameters.AddWithValue("@FromDate", myFromDate);
                cmdRefundRCHQ.Parameters.AddWithValue("@ToDate", myToDate);
                SqlDataAdapter sdaRCHQIn = new SqlDataAdapter(cmdRefundRCHQ);
                // Cheques returned inside the range go to MAINTRANS3TABLENAME, a separate table
                // that also carries RCHQDate.
                sdaRCHQIn.Fill(myDsDebtorBalance, MAINTRANS3TABLENAME);
                #endregion
                #region Payment RCHQ with ChequeDate not within dateRange
                cmdPayRCHQExcDateRange.Parameters.AddWithValue("@FromDate", myFromDate);
                cmdPayRCHQExcDateRange.Parameters.AddWithValue("@ToDate", myToDate);
                SqlDataAdapter sdaRCHQOut = new SqlDataAdapter(cmdPayRCHQExcDateRange);
                // Knock-offs that reach outside the range go to MAINTRANS4TABLENAME.
                sdaRCHQOut.Fill(myDsDebtorBalance, MAINTRANS4TABLENAME);
                #endregion
                #region Refund RCHQ with Cheque Date not within dateRange
                cmdRefundRCHQExcDateRange.Parameters.AddWithValue("@FromDate", myFromDate);
                cmdRefundRCHQExcDateRange.Parameters.AddWithValue("@ToDate", myToDate);
                SqlDataAdapter sdaRCHQ = new SqlDataAdapter(cmdRefundRCHQExcDateRange);
                // Payment and refund cheques returned after the range go to MAINTRANS5TABLENAME.
                sdaRCHQ.Fill(myDsDebtorBalance, MAINTRANS5TABLENAME);
                #endregion
                
            }
            catch (SqlException SQLexc)
            {
                // A handled SqlException skips the fills after the one that failed; tables filled
                // before it keep their rows.
                DataError.HandleSqlException(SQLexc);
            }
            finally
            {
                // The connection is closed and disposed whether or not any fill failed.
                conn.Close();
                conn.Dispose();
            }
            #endregion
        }
        #endregion

        #region QueryPaymentTransaction
        /// <summary>
        /// Fills DETAILTABLENAME with knock-offs where the paying document, the knocked-off
        /// document and the gain/loss date all fall within the range. These cover payments and
        /// credit notes against invoices and debit notes, refunds against payments and credit
        /// notes, and contras against invoices and debit notes. Under LocalCurrencyByDocument it
        /// also fills GAINLOSSBYDOCAGENTTABLENAME and GAINLOSSBYDEBTORAGENTTABLENAME with gain/loss
        /// entries dated in the range.
        /// </summary>
        protected override void QueryPaymentTransaction()
        {
            SqlConnection conn = new SqlConnection(myDBSetting.ConnectionString);
            // cmdPay runs sqlPayment for payment and credit note knock-offs; cmdCN runs sqlCN for
            // refund and contra knock-offs. Both share conn.
            SqlCommand cmdPay = new SqlCommand();
            SqlCommand cmdCN = new SqlCommand();
            cmdPay.Connection = conn;
            cmdCN.Connection = conn;
            // Payments and credit notes check the user's agent restriction on the knocked-off
            // document's D.SalesAgent; refunds and contras check Debtor.SalesAgent through
            // cmTableWhereSql.
            string whereSql = GetWhereSql(cmdPay, "D.SalesAgent");
            string cmTableWhereSql = GetWhereSql(cmdCN, "Debtor.SalesAgent");
            // Leading AND added only to non-empty fragments, since both follow fixed date
            // conditions.
            if (whereSql.Length != 0)
            {
                whereSql = "AND " + whereSql;
            }
            if (cmTableWhereSql.Length > 0)
            {
                cmTableWhereSql = "AND " + cmTableWhereSql;
            }
            string sqlPayment; 
            string sqlCN;
            if (myMultiCurrencyMethod != MultiCurrencyMethod.LocalCurrencyByDocument)
            {
                // The inner join to ARPaymentDTL or ARCNDTL repeats each knock-off once per detail
                // line of the paying document, and DISTINCT folds those repeats back into one row.
                // The join also means a document with no detail lines is not listed. Amount is
                // -C.Amount, so a 250 knock-off by an in-range payment against an in-range invoice
                // gives -250.
                sqlPayment = @"SELECT DISTINCT A.DocDate, A.Description, C.KnockOffDocType, C.KnockOffDocKey, DocType = 'OR', A.DocKey, A.DocKey AS SourceDocKey, A.DocNo, -C.Amount AS Amount, A.CurrencyCode, A.DebtorCode, A.DebtorCode AS GroupDebtorCode, E.CurrencySymbol FROM " +
                                                @"ARPayment A " +
                                                @"INNER JOIN ARPaymentDTL B ON A.DocKey = B.DocKey " +
                                                @"INNER JOIN ARPaymentKnockOff C ON A.DocKey = C.DocKey " +
                                                @"INNER JOIN ARInvoice D ON C.KnockOffDocKey = D.DocKey " +
                                                @"INNER JOIN Debtor ON A.DebtorCode = Debtor.AccNo " +
                                                @"INNER JOIN Currency E ON A.CurrencyCode = E.CurrencyCode " +
                                                @"WHERE A.DocDate >= @FromDate AND A.DocDate <= @ToDate AND D.DocDate >= @FromDate AND D.DocDate <= @ToDate AND C.GainLossDate >= @FromDate AND C.GainLossDate <= @ToDate " 
                                                + whereSql +
                                @"UNION ALL SELECT DISTINCT A.DocDate, A.Description, C.KnockOffDocType, C.KnockOffDocKey, DocType = 'OR', A.DocKey, A.DocKey AS SourceDocKey, A.DocNo, -C.Amount AS Amount, A.CurrencyCode, A.DebtorCode, A.DebtorCode AS GroupDebtorCode, E.CurrencySymbol FROM " +
                                                @"ARPayment A " +
                                                @"INNER JOIN ARPaymentDTL B ON A.DocKey = B.DocKey " +
                                                @"INNER JOIN ARPaymentKnockOff C ON A.DocKey = C.DocKey " +
                                                @"INNER JOIN ARDN D ON C.KnockOffDocKey = D.DocKey " +
                                                @"INNER JOIN Debtor ON A.DebtorCode = Debtor.AccNo " +
                                                @"INNER JOIN Currency E ON A.CurrencyCode = E.CurrencyCode " +
                                                @"WHERE A.DocDate >= @FromDate AND A.DocDate <= @ToDate AND D.DocDate >= @FromDate AND D.DocDate <= @ToDate AND C.GainLossDate >= @FromDate AND C.GainLossDate <= @ToDate " 
                                                + whereSql +
                                @"UNION ALL SELECT DISTINCT A.DocDate, A.Description, C.KnockOffDocType, C.KnockOffDocKey, DocType = 'CN', A.DocKey, A.DocKey AS SourceDocKey, A.DocNo, -C.Amount AS Amount, A.CurrencyCode, A.DebtorCode, A.DebtorCode AS GroupDebtorCode, E.CurrencySymbol FROM " +
                                                @"ARCN A " +
                                                @"INNER JOIN ARCNDTL B ON A.DocKey = B.DocKey " +
                                                @"INNER JOIN ARCNKnockOff C ON A.DocKey = C.DocKey " +
                                                @"INNER JOIN ARInvoice D ON C.KnockOffDocKey = D.DocKey " +
                                                @"INNER JOIN Debtor ON A.DebtorCode = Debtor.AccNo " +
                                                @"INNER JOIN Currency E ON A.CurrencyCode = E.CurrencyCode " +
                                                @"WHERE A.DocDate >= @FromDate AND A.DocDate <= @ToDate AND D.DocDate >= @FromDate AND D.DocDate <= @ToDate AND C.GainLossDate >= @FromDate AND C.GainLossDate <= @ToDate " 
                                                + whereSql +
                                @"UNION ALL SELECT DISTINCT A.DocDate, A.Description, C.KnockOffDocType, C.KnockOffDocKey, DocType = 'CN', A.DocKey, A.DocKey AS SourceDocKey, A.DocNo, -C.Amount AS Amount, A.CurrencyCode, A.DebtorCode, A.DebtorCode AS GroupDebtorCode, E.CurrencySymbol FROM " +
                                                @"ARCN A " +
                                                @"INNER JOIN ARCNDTL B ON A.DocKey = B.DocKey " +
                                                @"INNER JOIN ARCNKnockOff C ON A.DocKey = C.DocKey " +
                                                @"INNER JOIN ARDN D ON C.KnockOffDocKey = D.DocKey " +
                                                @"INNER JOIN Debtor ON A.DebtorCode = Debtor.AccNo " +
                                                @"INNER JOIN Currency E ON A.CurrencyCode = E.CurrencyCode " +
                                                @"WHERE A.DocDate >= @FromDate AND A.DocDate <= @ToDate AND D.DocDate >= @FromDate AND D.DocDate <= @ToDate AND C.GainLossDate >= @FromDate AND C.GainLossDate <= @ToDate "
                                                + whereSql;

                // Refund and contra knock-offs with no detail-line join; DISTINCT applies within
                // each SELECT, not across the UNION ALL. Refunds against payments or credit notes
                // are positive and contras against invoices or debit notes negative.
                sqlCN = @"SELECT DISTINCT A.DocDate, A.Description, DocType = 'RF', A.DocKey, A.DocKey AS SourceDocKey, A.DocNo, C.Amount AS Amount, A.CurrencyCode, A.DebtorCode, A.DebtorCode AS GroupDebtorCode, C.KnockOffDocType, C.KnockOffDocKey, E.CurrencySymbol " +
                                                @"FROM ARRefund A " +
                                                @"INNER JOIN ARRefundKnockOff C ON A.DocKey = C.DocKey " +
                                                @"INNER JOIN ARPayment D ON C.KnockOffDocKey = D.DocKey " +
                                                @"INNER JOIN Debtor ON A.DebtorCode = Debtor.AccNo " +
                                                @"INNER JOIN Currency E ON A.CurrencyCode = E.CurrencyCode " +
                                                @"WHERE A.DocDate >= @FromDate AND A.DocDate <= @ToDate AND D.DocDate >= @FromDate AND D.DocDate <= @ToDate AND C.GainLossDate >= @FromDate AND C.GainLossDate <= @ToDate "
                                                + cmTableWhereSql +
                                @"UNION ALL SELECT DISTINCT A.DocDate, A.Description, DocType = 'RF', A.DocKey, A.DocKey AS SourceDocKey, A.DocNo, C.Amount AS Amount, A.CurrencyCode, A.DebtorCode, A.DebtorCode AS GroupDebtorCode, C.KnockOffDocType, C.KnockOffDocKey, E.CurrencySymbol " +
                                                @"FROM ARRefund A " +
                                                @"INNER JOIN ARRefundKnockOff C ON A.DocKey = C.DocKey " +
                                                @"INNER JOIN ARCN D ON C.KnockOffDocKey = D.DocKey " +
                                                @"INNER JOIN Debtor ON A.DebtorCode = Debtor.AccNo " +
                                                @"INNER JOIN Currency E ON A.CurrencyCode = E.CurrencyCode " +
                                                @"WHERE A.DocDate >= @FromDate AND A.DocDate <= @ToDate AND D.DocDate >= @FromDate AND D.DocDate <= @ToDate AND C.GainLossDate >= @FromDate AND C.GainLossDate <= @ToDate "
                                                + cmTableWhereSql +
                                @"UNION ALL SELECT DISTINCT A.DocDate, A.Description, DocType = 'CON', A.DocKey, A.DocKey AS SourceDocKey, A.DocNo, -C.Amount AS Amount, A.CurrencyCode, A.DebtorCode, A.DebtorCode AS GroupDebtorCode, C.KnockOffDocType, C.KnockOffDocKey, E.CurrencySymbol " +
                                                @"FROM ARAPContra A " +
                                                @"INNER JOIN ARContraKnockOff C ON A.DocKey = C.DocKey " +
                                                @"INNER JOIN ARInvoice D ON C.KnockOffDocKey = D.DocKey " +
                                                @"INNER JOIN Debtor ON A.DebtorCode = Debtor.AccNo " +
                                                @"INNER JOIN Currency E ON A.CurrencyCode = E.CurrencyCode " +
                                                @"WHERE A.DocDate >= @FromDate AND A.DocDate <= @ToDate AND D.DocDate >= @FromDate AND D.DocDate <= @ToDate AND C.GainLossDate >= @FromDate AND C.GainLossDate <= @ToDate "
                                                + cmTableWhereSql +
                                @"UNION ALL SELECT DISTINCT A.DocDate, A.Description, DocType = 'CON', A.DocKey, A.DocKey AS SourceDocKey, A.DocNo, -C.Amount AS Amount, A.CurrencyCode, A.DebtorCode, A.DebtorCode AS GroupDebtorCode, C.KnockOffDocType, C.KnockOffDocKey, E.CurrencySymbol " +
                                                @"FROM ARAPContra A " +
                                                @"INNER JOIN ARContraKnockOff C ON A.DocKey = C.DocKey " +
                                                @"INNER JOIN ARDN D ON C.KnockOffDocKey = D.DocKey  " +
                                                @"INNER JOIN Debtor ON A.DebtorCode = Debtor.AccNo " +
                                                @"INNER JOIN Currency E ON A.CurrencyCode = E.CurrencyCode " +
                                                @"WHERE A.DocDate >= @FromDate AND A.DocDate <= @ToDate AND D.DocDate >= @FromDate AND D.DocDate <= @ToDate AND C.GainLossDate >= @FromDate AND C.GainLossDate <= @ToDate "
                                                + cmTableWhereSql;
            }
            else
            {
                // Local variant: grouped instead of DISTINCT and without the ARPaymentDTL or
                // ARCNDTL join, joining the knock-off detail E so LocalAmount can sum its local
                // amounts. GainLossDate is in the GROUP BY because the CASE reads it per group: a
                // date before the from date takes the invoice-side local sum, otherwise the paying
                // side's. Example: two detail rows of LocalPaymentAmt 1,075 give LocalAmount
                // -2,150.
                sqlPayment = @"SELECT A.DocDate, A.Description, C.KnockOffDocType, C.KnockOffDocKey, DocType = 'OR', A.DocKey, A.DocKey AS SourceDocKey, A.DocNo, A.CurrencyCode, A.DebtorCode, A.DebtorCode AS GroupDebtorCode " +
                                                @", -C.Amount AS Amount " +
                                                @", F.CurrencySymbol " +
                                                @", A.ToHomeRate AS LocalCurrencyRate " +
                                                @", CASE WHEN C.GainLossDate < @FromDate THEN -SUM(E.LocalInvoiceAmt) ELSE -SUM(E.LocalPaymentAmt) END AS LocalAmount " +
                                @"FROM ARPayment A " +
                                @"INNER JOIN ARPaymentKnockOff C ON A.DocKey = C.DocKey " +
                                @"INNER JOIN ARInvoice D ON C.KnockOffDocKey = D.DocKey " +
                                @"INNER JOIN ARPaymentKnockOffDetail E ON C.KnockOffKey = E.KnockOffKey " + 
                                @"INNER JOIN Debtor ON A.DebtorCode = Debtor.AccNo " +
                                @"INNER JOIN Currency F ON A.CurrencyCode = F.CurrencyCode " +
                                @"WHERE A.DocDate >= @FromDate AND A.DocDate <= @ToDate AND D.DocDate >= @FromDate AND D.DocDate <= @ToDate AND C.GainLossDate >= @FromDate AND C.GainLossDate <= @ToDate " + whereSql + 
                                @"GROUP BY A.DocDate, A.Description, C.KnockOffDocType, C.KnockOffDocKey, A.DocKey, A.DocNo, A.CurrencyCode, A.DebtorCode, C.Amount, F.CurrencySymbol, A.ToHomeRate, C.GainLossDate " +
                        @"UNION ALL SELECT A.DocDate, A.Description, C.KnockOffDocType, C.KnockOffDocKey, DocType = 'OR', A.DocKey, A.DocKey AS SourceDocKey, A.DocNo, A.CurrencyCode, A.DebtorCode, A.DebtorCode AS GroupDebtorCode " +
                                                @", -C.Amount AS Amount " +
                                                @", F.CurrencySymbol " +
                                                @", A.ToHomeRate AS LocalCurrencyRate " +
                                                @", CASE WHEN C.GainLossDate < @FromDate THEN -SUM(E.LocalInvoiceAmt) ELSE -SUM(E.LocalPaymentAmt) END AS LocalAmount " +
                                @"FROM ARPayment A " +
                                @"INNER JOIN ARPaymentKnockOff C ON A.DocKey = C.DocKey " +
                                @"INNER JOIN ARDN D ON C.KnockOffDocKey = D.DocKey " +
                                @"INNER JOIN ARPaymentKnockOffDetail E ON C.KnockOffKey = E.KnockOffKey " + 
                                @"INNER JOIN Debtor ON A.DebtorCode = Debtor.AccNo " +
                                @"INNER JOIN Currency F ON A.CurrencyCode = F.CurrencyCode " +
                                @"WHERE A.DocDate >= @FromDate AND A.DocDate <= @ToDate AND D.DocDate >= @FromDate AND D.DocDate <= @ToDate AND C.GainLossDate >= @FromDate AND C.GainLossDate <= @ToDate " + whereSql + 
                                @"GROUP BY A.DocDate, A.Description, C.KnockOffDocType, C.KnockOffDocKey, A.DocKey, A.DocNo, A.CurrencyCode, A.DebtorCode, C.Amount, F.CurrencySymbol, A.ToHomeRate, C.GainLossDate " +
                        @"UNION ALL SELECT A.DocDate, A.Description, C.KnockOffDocType, C.KnockOffDocKey, DocType = 'CN', A.DocKey, A.DocKey AS SourceDocKey, A.DocNo, A.CurrencyCode, A.DebtorCode, A.DebtorCode AS GroupDebtorCode " +
                                                @", -C.Amount AS Amount " +
                                                @", F.CurrencySymbol " +
                                                @", A.CurrencyRate AS LocalCurrencyRate " +
                                                @", CASE WHEN C.GainLossDate < @FromDate THEN -SUM(E.LocalInvoiceAmt) ELSE -SUM(E.LocalCNAmt) END AS LocalAmount " +
                                @"FROM ARCN A " +
                                @"INNER JOIN ARCNKnockOff C ON A.DocKey = C.DocKey " +
                                @"INNER JOIN ARInvoice D ON C.KnockOffDocKey = D.DocKey " +
                                @"INNER JOIN ARCNKnockOffDetail E ON C.KnockOffKey = E.KnockOffKey " + 
                                @"INNER JOIN Debtor ON A.DebtorCode = Debtor.AccNo " +
                                @"INNER JOIN Currency F ON A.CurrencyCode = F.CurrencyCode " +
                                @"WHERE A.DocDate >= @FromDate AND A.DocDate <= @ToDate AND D.DocDate >= @FromDate AND D.DocDate <= @ToDate AND C.GainLossDate >= @FromDate AND C.GainLossDate <= @ToDate " + whereSql + 
                                @"GROUP BY A.DocDate, A.Description, C.KnockOffDocType, C.KnockOffDocKey, A.DocKey, A.DocNo, A.CurrencyCode, A.DebtorCode, C.Amount, F.CurrencySymbol, A.CurrencyRate, C.GainLossDate " +
                        @"UNION ALL SELECT A.DocDate, A.Description, C.KnockOffDocType, C.KnockOffDocKey, DocType = 'CN', A.DocKey, A.DocKey AS SourceDocKey, A.DocNo, A.CurrencyCode, A.DebtorCode, A.DebtorCode AS GroupDebtorCode " +
                                                @", -C.Amount AS Amount " +
                                                @", F.CurrencySymbol " +
                                                @", A.CurrencyRate AS LocalCurrencyRate " +
                                                @", CASE WHEN C.GainLossDate < @FromDate THEN -SUM(E.LocalInvoiceAmt) ELSE -SUM(E.LocalCNAmt) END AS LocalAmount " +
                                @"FROM ARCN A " +
                                @"INNER JOIN ARCNKnockOff C ON A.DocKey = C.DocKey " +
                                @"INNER JOIN ARDN D ON C.KnockOffDocKey = D.DocKey " +
                                @"INNER JOIN ARCNKnockOffDetail E ON C.KnockOffKey = E.KnockOffKey " + 
                                @"INNER JOIN Debtor ON A.DebtorCode = Debtor.AccNo " +
                                @"INNER JOIN Currency F ON A.CurrencyCode = F.CurrencyCode " +
                                @"WHERE A.DocDate >= @FromDate AND A.DocDate <= @ToDate AND D.DocDate >= @FromDate AND D.DocDate <= @ToDate AND C.GainLossDate >= @FromDate AND C.GainLossDate <= @ToDate " + whereSql + 
                                @"GROUP BY A.DocDate, A.Description, C.KnockOffDocType, C.KnockOffDocKey, A.DocKey, A.DocNo, A.CurrencyCode, A.DebtorCode, C.Amount, F.CurrencySymbol, A.CurrencyRate, C.GainLossDate ";

                // Local refunds and contras: refunds sum LocalPaymentAmt when the gain/loss date
                // is before the from date and LocalRefundAmt otherwise, positive; contras take
                // LocalInvoiceAmt or LocalContraAmt the same way, negative.
                sqlCN = @"SELECT A.DocDate, A.Description, DocType = 'RF', A.DocKey, A.DocKey AS SourceDocKey, A.DocNo, A.CurrencyCode, A.DebtorCode, A.DebtorCode AS GroupDebtorCode, C.KnockOffDocType, C.KnockOffDocKey " +
                                                @", C.Amount AS Amount " +
                                                @", F.CurrencySymbol " +
                                                @", A.ToHomeRate AS LocalCurrencyRate " +
                                                @", CASE WHEN C.GainLossDate < @FromDate THEN SUM(E.LocalPaymentAmt) ELSE SUM(E.LocalRefundAmt) END AS LocalAmount " +
                                @"FROM ARRefund A " +
                                @"INNER JOIN ARRefundKnockOff C ON A.DocKey = C.DocKey " +
                                @"INNER JOIN ARPayment D ON C.KnockOffDocKey = D.DocKey " +
                                @"INNER JOIN ARRefundKnockOffDetail E ON C.KnockOffKey = E.KnockOffKey " + 
                                @"INNER JOIN Debtor ON A.DebtorCode = Debtor.AccNo " +
                                @"INNER JOIN Currency F ON A.CurrencyCode = F.CurrencyCode " +
                                @"WHERE A.DocDate >= @FromDate AND A.DocDate <= @ToDate AND D.DocDate >= @FromDate AND D.DocDate <= @ToDate AND C.GainLossDate >= @FromDate AND C.GainLossDate <= @ToDate " + cmTableWhereSql + 
                                @"GROUP BY A.DocDate, A.Description, A.DocKey, A.DocNo, A.CurrencyCode, A.DebtorCode, C.KnockOffDocType, C.KnockOffDocKey, C.Amount, F.CurrencySymbol, A.ToHomeRate, C.GainLossDate " +
                        @"UNION ALL SELECT A.DocDate, A.Description, DocType = 'RF', A.DocKey, A.DocKey AS SourceDocKey, A.DocNo, A.CurrencyCode, A.DebtorCode, A.DebtorCode AS GroupDebtorCode, C.KnockOffDocType, C.KnockOffDocKey " +
                                                @" , C.Amount AS Amount " +
                                                @" , F.CurrencySymbol " +
                                                @" , A.ToHomeRate AS LocalCurrencyRate " +
                                                @" , CASE WHEN C.GainLossDate < @FromDate THEN SUM(E.LocalPaymentAmt) ELSE SUM(E.LocalRefundAmt) END AS LocalAmount " +
                                @"FROM ARRefund A " +
                                @"INNER JOIN ARRefundKnockOff C ON A.DocKey = C.DocKey " +
                                @"INNER JOIN ARCN D ON C.KnockOffDocKey = D.DocKey " +
                                @"INNER JOIN ARRefundKnockOffDetail E ON C.KnockOffKey = E.KnockOffKey " + 
                                @"INNER JOIN Debtor ON A.DebtorCode = Debtor.AccNo " +
                                @"INNER JOIN Currency F ON A.CurrencyCode = F.CurrencyCode " +
                                @"WHERE A.DocDate >= @FromDate AND A.DocDate <= @ToDate AND D.DocDate >= @FromDate AND D.DocDate <= @ToDate AND C.GainLossDate >= @FromDate AND C.GainLossDate <= @ToDate " + cmTableWhereSql + 
                                @"GROUP BY A.DocDate, A.Description, A.DocKey, A.DocNo, A.CurrencyCode, A.DebtorCode, C.KnockOffDocType, C.KnockOffDocKey, C.Amount, F.CurrencySymbol, A.ToHomeRate, C.GainLossDate " +
                        @"UNION ALL SELECT A.DocDate, A.Description, DocType = 'CON', A.DocKey, A.DocKey AS SourceDocKey, A.DocNo, A.CurrencyCode, A.DebtorCode, A.DebtorCode AS GroupDebtorCode, C.KnockOffDocType, C.KnockOffDocKey " +
                                                @", -C.Amount AS Amount " +
                                                @", F.CurrencySymbol " +
                                                @", A.CurrencyRate AS LocalCurrencyRate " +
                                                @", CASE WHEN C.GainLossDate < @FromDate THEN -SUM(E.LocalInvoiceAmt) ELSE -SUM(E.LocalContraAmt) END AS LocalAmount " +
                                @"FROM ARAPContra A " +
                                @"INNER JOIN ARContraKnockOff C ON A.DocKey = C.DocKey " +
                                @"INNER JOIN ARInvoice D ON C.KnockOffDocKey = D.DocKey " +
                                @"INNER JOIN ARContraKnockOffDetail E ON C.KnockOffKey = E.KnockOffKey " + 
                                @"INNER JOIN Debtor ON A.DebtorCode = Debtor.AccNo " +
                                @"INNER JOIN Currency F ON A.CurrencyCode = F.CurrencyCode " +
                                @"WHERE A.DocDate >= @FromDate AND A.DocDate <= @ToDate AND D.DocDate >= @FromDate AND D.DocDate <= @ToDate AND C.GainLossDate >= @FromDate AND C.GainLossDate <= @ToDate " + cmTableWhereSql + 
                                @"GROUP BY A.DocDate, A.Description, A.DocKey, A.DocNo, A.CurrencyCode, A.DebtorCode, C.KnockOffDocType, C.KnockOffDocKey, C.Amount, F.CurrencySymbol, A.CurrencyRate, C.GainLossDate " +
                        @"UNION ALL SELECT A.DocDate, A.Description, DocType = 'CON', A.DocKey, A.DocKey AS SourceDocKey, A.DocNo, A.CurrencyCode, A.DebtorCode, A.DebtorCode AS GroupDebtorCode, C.KnockOffDocType, C.KnockOffDocKey " +
                                                @", -C.Amount AS Amount " +
                                                @", F.CurrencySymbol " +
                                                @", A.CurrencyRate AS LocalCurrencyRate " +
                                                @", CASE WHEN C.GainLossDate < @FromDate THEN -SUM(E.LocalInvoiceAmt) ELSE -SUM(E.LocalContraAmt) END AS LocalAmount " +
                                @"FROM ARAPContra A " +
                                @"INNER JOIN ARContraKnockOff C ON A.DocKey = C.DocKey " +
                                @"INNER JOIN ARDN D ON C.KnockOffDocKey = D.DocKey " +
                                @"INNER JOIN ARContraKnockOffDetail E ON C.KnockOffKey = E.KnockOffKey " + 
                                @"INNER JOIN Debtor ON A.DebtorCode = Debtor.AccNo " +
                                @"INNER JOIN Currency F ON A.CurrencyCode = F.CurrencyCode " +
                                @"WHERE A.DocDate >= @FromDate AND A.DocDate <= @ToDate AND D.DocDate >= @FromDate AND D.DocDate <= @ToDate AND C.GainLossDate >= @FromDate AND C.GainLossDate <= @ToDate " + cmTableWhereSql + 
                                @"GROUP BY A.DocDate, A.Description, A.DocKey, A.DocNo, A.CurrencyCode, A.DebtorCode, C.KnockOffDocType, C.KnockOffDocKey, C.Amount, F.CurrencySymbol, A.CurrencyRate, C.GainLossDate ";
            }

            // Both stay null unless LocalCurrencyByDocument is set; the fills below test the same
            // condition before using them.
            SqlCommand cmdLocalGainlossByDocSalesAgent = null;
            SqlCommand cmdLocalGainlossByDebtorSalesAgent = null;
            // Same split as the brought-forward version: invoice and debit note revaluations check
            // the document's B.SalesAgent, the rest check Debtor.SalesAgent, each on its own
            // command so its parameters sit where the text runs.
            if (myMultiCurrencyMethod == MultiCurrencyMethod.LocalCurrencyByDocument)
            {
                #region Gain Loss Document & Debtor Sales Agent
                cmdLocalGainlossByDocSalesAgent = new SqlCommand();
                cmdLocalGainlossByDocSalesAgent.Connection = conn;
                cmdLocalGainlossByDebtorSalesAgent = new SqlCommand();
                cmdLocalGainlossByDebtorSalesAgent.Connection = conn;
                // Each fragment is built on the command that runs it and gets a leading AND
                // because it follows fixed conditions.
                string whereSqlForLocalGainLossByDocSalesAgentCmd = GetWhereSql(cmdLocalGainlossByDocSalesAgent, "B.SalesAgent");
                if (whereSqlForLocalGainLossByDocSalesAgentCmd.Length != 0)
                {
                    whereSqlForLocalGainLossByDocSalesAgentCmd = "AND " + whereSqlForLocalGainLossByDocSalesAgentCmd;
                }
                string whereSqlForLocalGainLossByDebtorSalesAgentCmd = GetWhereSql(cmdLocalGainlossByDebtorSalesAgent, "Debtor.SalesAgent");
                if (whereSqlForLocalGainLossByDebtorSalesAgentCmd.Length != 0)
                {
                    whereSqlForLocalGainLossByDebtorSalesAgentCmd = "AND " + whereSqlForLocalGainLossByDebtorSalesAgentCmd;
                }
                // In-range revaluation rows for invoices and debit notes, with DocType written
                // from the base constants INVOICETYPE and DNTYPE. Each UnrealizedGainLoss entry
                // gives two rows: the entry on its own date, and a -GainLoss reversal dated the
                // next day. The reversal is taken only for entries dated up to the day before
                // @ToDate, so its date never passes @ToDate. Example: to date the 31st; an entry
                // of 50 on the 30th gives +50 then -50 on the 31st, one on the 31st gives only
                // +50.
                string sqlForLocalGainLossByDocumentSalesAgent = @"SELECT A.FCRevalueKey AS SourceKey, A.AccNo AS GroupDebtorCode, A.AccNo AS DebtorCode, A.CurrencyCode, C.DocDate, A.DocKey, A.DocNo, A.GainLoss, 'UNREALIZED GAIN/LOSS' AS Description, 'FCRevalue' AS GLType, " +
                                                                    string.Format("DocType = '{0}' ", INVOICETYPE) +
                                                                    @"FROM FCRevalueDocument A " +
                                                                    @"INNER JOIN Debtor ON A.AccNo = Debtor.AccNo " +
                                                                    @"INNER JOIN ARInvoice B ON A.DocKey = B.DocKey " +
                                                                    @"INNER JOIN FCRevalue C ON A.FCRevalueKey = C.FCRevalueKey " +
                                                                    @"WHERE A.Category = 'AR' " +
                                                                    @"AND A.DocType = 'RI' " +
                                                                    @"AND C.DocDate >= @FromDate " +
                                                                    @"AND C.DocDate <= @ToDate " +
                                                                    @"AND A.GainLoss != 0 " + whereSqlForLocalGainLossByDocSalesAgentCmd +
                                                                    @"UNION ALL SELECT A.FCRevalueKey AS SourceKey, A.AccNo AS GroupDebtorCode, A.AccNo AS DebtorCode, A.CurrencyCode, C.DocDate, A.DocKey, A.DocNo, A.GainLoss, 'UNREALIZED GAIN/LOSS' AS Description, 'FCRevalue' AS GLType, " +
                                                                                string.Format("DocType = '{0}' ", DNTYPE) +
                                                                    @"FROM FCRevalueDocument A " +
                                                                    @"INNER JOIN Debtor ON A.AccNo = Debtor.AccNo " +
                                                                    @"INNER JOIN ARDN B ON A.DocKey = B.DocKey " +
                                                                    @"INNER JOIN FCRevalue C ON A.FCRevalueKey = C.FCRevalueKey " +
                                                                    @"WHERE A.Category = 'AR' " +
                                                                    @"AND A.DocType = 'RD' " +
                                                                    @"AND C.DocDate >= @FromDate " +
                                                                    @"AND C.DocDate <= @ToDate " +
                                                                    @"AND A.GainLoss != 0 " + whereSqlForLocalGainLossByDocSalesAgentCmd +
                                                                    @"UNION ALL SELECT A.UnrealizedGainLossKey AS SourceKey, A.AccNo AS GroupDebtorCode, A.AccNo AS DebtorCode, A.CurrencyCode, C.DocDate, A.DocKey, A.DocNo, A.GainLoss, 'UNREALIZED GAIN/LOSS' AS Description, 'FCRevalue' AS GLType, " +
                                                                                string.Format("DocType = '{0}' ", INVOICETYPE) +
                                                                    @"FROM UnrealizedGainLossDocument A " +
                                                                    @"INNER JOIN Debtor ON A.AccNo = Debtor.AccNo " +
                                                                    @"INNER JOIN ARInvoice B ON A.DocKey = B.DocKey " +
                                                                    @"INNER JOIN UnrealizedGainLoss C ON A.UnrealizedGainLossKey = C.UnrealizedGainLossKey " +
                                                                    @"WHERE A.Category = 'AR' " +
                                                                    @"AND A.DocType = 'RI' " +
                                                                    @"AND C.DocDate >= @FromDate " +
                                                                    @"AND C.DocDate <= @ToDate " +
                                                                    @"AND A.GainLoss != 0 " + whereSqlForLocalGainLossByDocSalesAgentCmd +
                                                                    @"UNION ALL SELECT A.UnrealizedGainLossKey AS SourceKey, A.AccNo AS GroupDebtorCode, A.AccNo AS DebtorCode, A.CurrencyCode, C.DocDate, A.DocKey, A.DocNo, A.GainLoss, 'UNREALIZED GAIN/LOSS' AS Description, 'FCRevalue' AS GLType, " +
                                                                                string.Format("DocType = '{0}' ", DNTYPE) +
                                                                    @"FROM UnrealizedGainLossDocument A " +
                                                                    @"INNER JOIN Debtor ON A.AccNo = Debtor.AccNo " +
                                                                    @"INNER JOIN ARDN B ON A.DocKey = B.DocKey " +
                                                                    @"INNER JOIN UnrealizedGainLoss C ON A.UnrealizedGainLossKey = C.UnrealizedGainLossKey " +
                                                                    @"WHERE A.Category = 'AR' " +
                                                                    @"AND A.DocType = 'RD' " +
                                                                    @"AND C.DocDate >= @FromDate " +
                                                                    @"AND C.DocDate <= @ToDate " +
                                                                    @"AND A.GainLoss != 0 " + whereSqlForLocalGainLossByDocSalesAgentCmd +
                                                                    @"UNION ALL SELECT A.UnrealizedGainLossKey AS SourceKey, A.AccNo AS GroupDebtorCode, A.AccNo AS DebtorCode, A.CurrencyCode, DATEADD(day, 1, C.DocDate) AS DocDate, A.DocKey, A.DocNo, -A.GainLoss AS GainLoss, 'UNREALIZED GAIN/LOSS' AS Description, 'FCRevalue' AS GLType, " +
                                                                                string.Format("DocType = '{0}' ", INVOICETYPE) +
                                                                    @"FROM UnrealizedGainLossDocument A " +
                                                                    @"INNER JOIN Debtor ON A.AccNo = Debtor.AccNo " +
                                                                    @"INNER JOIN ARInvoice B ON A.DocKey = B.DocKey " +
                                                                    @"INNER JOIN UnrealizedGainLoss C ON A.UnrealizedGainLossKey = C.UnrealizedGainLossKey " +
                                                                    @"WHERE A.Category = 'AR' " +
                                                                    @"AND A.DocType = 'RI' " +
                                                                    @"AND C.DocDate >= @FromDate " +
                                                                    @"AND C.DocDate <= (DATEADD(day, -1, @ToDate)) " +
                                                                    @"AND A.GainLoss != 0 " + whereSqlForLocalGainLossByDocSalesAgentCmd +
                                                                    @"UNION ALL SELECT A.UnrealizedGainLossKey AS SourceKey, A.AccNo AS GroupDebtorCode, A.AccNo AS DebtorCode, A.CurrencyCode, DATEADD(day, 1, C.DocDate) AS DocDate, A.DocKey, A.DocNo, -A.GainLoss AS GainLoss, 'UNREALIZED GAIN/LOSS' AS Description, 'FCRevalue' AS GLType, " +
                                                                                string.Format("DocType = '{0}' ", DNTYPE) +
                                                                    @"FROM UnrealizedGainLossDocument A " +
                                                                    @"INNER JOIN Debtor ON A.AccNo = Debtor.AccNo " +
                                                                    @"INNER JOIN ARDN B ON A.DocKey = B.DocKey " +
                                                                    @"INNER JOIN UnrealizedGainLoss C ON A.UnrealizedGainLossKey = C.UnrealizedGainLossKey " +
                                                                    @"WHERE A.Category = 'AR' " +
                                                                    @"AND A.DocType = 'RD' " +
                                                                    @"AND C.DocDate >= @FromDate " +
                                                                    @"AND C.DocDate <= (DATEADD(day, -1, @ToDate)) " +
                                                                    @"AND A.GainLoss != 0 " + whereSqlForLocalGainLossByDocSalesAgentCmd;
                // Same shape for payments, refunds, credit notes and contras with the agent
                // checked on Debtor.SalesAgent, plus realised gain/loss from knock-offs whose
                // GainLossDate is within the range. Those rows take SourceKey from the paying
                // document's DocKey, DocKey from KnockOffDocKey, DocDate from GainLossDate and
                // GLType 'GLDtl'; revaluation rows use 'FCRevalue'. Example: LocalCNAmt 860
                // against LocalInvoiceAmt 840 gives GainLoss 20.
                string sqlForLocalGainLossByDebtorSalesAgent = @"SELECT A.FCRevalueKey AS SourceKey, A.AccNo AS GroupDebtorCode, A.AccNo AS DebtorCode, A.CurrencyCode, C.DocDate, A.DocKey, A.DocNo, A.GainLoss, 'UNREALIZED GAIN/LOSS' AS Description, 'FCRevalue' AS GLType, " +
                                                                                string.Format("DocType = '{0}' ", PAYMENTTYPE) +
                                                                    @"FROM FCRevalueDocument A " +
                                                                    @"INNER JOIN Debtor ON A.AccNo = Debtor.AccNo " +
                                                                    @"INNER JOIN ARPayment B ON A.DocKey = B.DocKey " +
                                                                    @"INNER JOIN FCRevalue C ON A.FCRevalueKey = C.FCRevalueKey " +
                                                                    @"WHERE A.Category = 'AR' " +
                                                                    @"AND A.DocType = 'RP' " +
                                                                    @"AND C.DocDate >= @FromDate " +
                                                                    @"AND C.DocDate <= @ToDate " +
                                                                    @"AND A.GainLoss != 0 " + whereSqlForLocalGainLossByDebtorSalesAgentCmd +
                                                                    @"UNION ALL SELECT A.FCRevalueKey AS SourceKey, A.AccNo AS GroupDebtorCode, A.AccNo AS DebtorCode, A.CurrencyCode, C.DocDate, A.DocKey, A.DocNo, A.GainLoss, 'UNREALIZED GAIN/LOSS' AS Description, 'FCRevalue' AS GLType, " +
                                                                                string.Format("DocType = '{0}' ", REFUNDTYPE) +
                                                                    @"FROM FCRevalueDocument A " +
                                                                    @"INNER JOIN Debtor ON A.AccNo = Debtor.AccNo " +
                                                                    @"INNER JOIN ARRefund B ON A.DocKey = B.DocKey " +
                                                                    @"INNER JOIN FCRevalue C ON A.FCRevalueKey = C.FCRevalueKey " +
                                                                    @"WHERE A.Category = 'AR' " +
                                                                    @"AND A.DocType = 'RF' " +
                                                                    @"AND C.DocDate >= @FromDate " +
                                                                    @"AND C.DocDate <= @ToDate " +
                                                                    @"AND A.GainLoss != 0 " + whereSqlForLocalGainLossByDebtorSalesAgentCmd +
                                                                    @"UNION ALL SELECT A.FCRevalueKey AS SourceKey, A.AccNo AS GroupDebtorCode, A.AccNo AS DebtorCode, A.CurrencyCode, C.DocDate, A.DocKey, A.DocNo, A.GainLoss, 'UNREALIZED GAIN/LOSS' AS Description, 'FCRevalue' AS GLType, " +
                                                                                string.Format("DocType = '{0}' ", CNTYPE) +
                                                                    @"FROM FCRevalueDocument A " +
                                                                    @"INNER JOIN Debtor ON A.AccNo = Debtor.AccNo AND A.GainLoss != 0 " +
                                                                    @"INNER JOIN ARCN B ON A.DocKey = B.DocKey " +
                                                                    @"INNER JOIN FCRevalue C ON A.FCRevalueKey = C.FCRevalueKey " +
                                                                    @"WHERE A.Category = 'AR' " +
                                                                    @"AND A.DocType = 'RC' " +
                                                                    @"AND C.DocDate >= @FromDate " +
                                                                    @"AND C.DocDate <= @ToDate " + whereSqlForLocalGainLossByDebtorSalesAgentCmd +
                                                                    @"UNION ALL SELECT A.FCRevalueKey AS SourceKey, A.AccNo AS GroupDebtorCode, A.AccNo AS DebtorCode, A.CurrencyCode, C.DocDate, A.DocKey, A.DocNo, A.GainLoss, 'UNREALIZED GAIN/LOSS' AS Description, 'FCRevalue' AS GLType, " +
                                                                                string.Format("DocType = '{0}' ", CONTRATYPE) +
                                                                    @"FROM FCRevalueDocument A " +
                                                                    @"INNER JOIN Debtor ON A.AccNo = Debtor.AccNo AND A.GainLoss != 0 " +
                                                                    @"INNER JOIN ARAPContra B ON A.DocKey = B.DocKey " +
                                                                    @"INNER JOIN FCRevalue C ON A.FCRevalueKey = C.FCRevalueKey " +
                                                                    @"WHERE A.Category = 'AR' " +
                                                                    @"AND A.DocType = 'CT' " +
                                                                    @"AND C.DocDate >= @FromDate " +
                                                                    @"AND C.DocDate <= @ToDate " + whereSqlForLocalGainLossByDebtorSalesAgentCmd +
                                                                    @"UNION ALL SELECT A.DocKey AS SourceKey, C.DebtorCode AS GroupDebtorCode, C.DebtorCode, C.CurrencyCode, A.GainLossDate AS DocDate, A.KnockOffDocKey AS DocKey, C.DocNo, (B.LocalPaymentAmt - B.LocalInvoiceAmt) AS GainLoss, 'FOREIGN CURRENCY GAIN/LOSS' AS Description, 'GLDtl' AS GLType, " +
                                                                                string.Format("DocType = '{0}' ", PAYMENTTYPE) +
                                                                    @"FROM ARPaymentKnockOff A " +
                                                                    @"INNER JOIN ARPaymentKnockOffDetail B ON A.KnockOffKey = B.KnockOffKey " +
                                                                    @"INNER JOIN ARPayment C ON A.DocKey = C.DocKey " +
                                                                    @"INNER JOIN Debtor ON C.DebtorCode = Debtor.AccNo " +
                                                                    @"WHERE B.LocalPaymentAmt != B.LocalInvoiceAmt " +
                                                                    @"AND A.GainLossDate >= @FromDate " +
                                                                    @"AND A.GainLossDate <= @ToDate " + whereSqlForLocalGainLossByDebtorSalesAgentCmd +
                                                                    @"UNION ALL SELECT A.DocKey AS SourceKey, C.DebtorCode AS GroupDebtorCode, C.DebtorCode, C.CurrencyCode, A.GainLossDate AS DocDate, A.KnockOffDocKey AS DocKey, C.DocNo, (B.LocalCNAmt - B.LocalInvoiceAmt) AS GainLoss, 'FOREIGN CURRENCY GAIN/LOSS' AS Description, 'GLDtl' AS GLType, " +
                                                                                string.Format("DocType = '{0}' ", CNTYPE) +
                                                                    @"FROM ARCNKnockOff A " +
                                                                    @"INNER JOIN ARCNKnockOffDetail B ON A.KnockOffKey = B.KnockOffKey " +
                                                                    @"INNER JOIN ARCN C ON A.DocKey = C.DocKey " +
                                                                    @"INNER JOIN Debtor ON C.DebtorCode = Debtor.AccNo " +
                                                                    @"WHERE B.LocalCNAmt != B.LocalInvoiceAmt " +
                                                                    @"AND A.GainLossDate >= @FromDate " +
                                                                    @"AND A.GainLossDate <= @ToDate " + whereSqlForLocalGainLossByDebtorSalesAgentCmd +
                                                                    @"UNION ALL SELECT A.DocKey AS SourceKey, C.DebtorCode AS GroupDebtorCode, C.DebtorCode, C.CurrencyCode, A.GainLossDate AS DocDate, A.KnockOffDocKey AS DocKey, C.DocNo, (B.LocalPaymentAmt - B.LocalRefundAmt) AS GainLoss, 'FOREIGN CURRENCY GAIN/LOSS' AS Description, 'GLDtl' AS GLType, " +
                                                                                string.Format("DocType = '{0}' ", REFUNDTYPE) +
                                                                    @"FROM ARRefundKnockOff A " +
                                                                    @"INNER JOIN ARRefundKnockOffDetail B ON A.KnockOffKey = B.KnockOffKey " +
                                                                    @"INNER JOIN ARRefund C ON A.DocKey = C.DocKey " +
                                                                    @"INNER JOIN Debtor ON C.DebtorCode = Debtor.AccNo " +
                                                                    @"WHERE B.LocalRefundAmt != B.LocalPaymentAmt " +
                                                                    @"AND A.GainLossDate >= @FromDate " +
                                                                    @"AND A.GainLossDate <= @ToDate " + whereSqlForLocalGainLossByDebtorSalesAgentCmd +
                                                                    @"UNION ALL SELECT A.DocKey AS SourceKey, C.DebtorCode AS GroupDebtorCode, C.DebtorCode, C.CurrencyCode, A.GainLossDate AS DocDate, A.KnockOffDocKey AS DocKey, C.DocNo, (B.LocalContraAmt - B.LocalInvoiceAmt) AS GainLoss, 'FOREIGN CURRENCY GAIN/LOSS' AS Description, 'GLDtl' AS GLType, " +
                                                                                string.Format("DocType = '{0}' ", CONTRATYPE) +
                                                                    @"FROM ARContraKnockOff A " +
                                                                    @"INNER JOIN ARContraKnockOffDetail B ON A.KnockOffKey = B.KnockOffKey " +
                                                                    @"INNER JOIN ARAPContra C ON A.DocKey = C.DocKey " +
                                                                    @"INNER JOIN Debtor ON C.DebtorCode = Debtor.AccNo " +
                                                                    @"WHERE B.LocalContraAmt != B.LocalInvoiceAmt " +
                                                                    @"AND A.GainLossDate >= @FromDate " +
                                                                    @"AND A.GainLossDate <= @ToDate " + whereSqlForLocalGainLossByDebtorSalesAgentCmd +
                                                                    @"UNION ALL SELECT A.UnrealizedGainLossKey AS SourceKey, A.AccNo AS GroupDebtorCode, A.AccNo AS DebtorCode, A.CurrencyCode, C.DocDate, A.DocKey, A.DocNo, A.GainLoss, 'UNREALIZED GAIN/LOSS' AS Description, 'FCRevalue' AS GLType, " +
                                                                                string.Format("DocType = '{0}' ", PAYMENTTYPE) +
                                                                    @"FROM UnrealizedGainLossDocument A " +
                                                                    @"INNER JOIN Debtor ON A.AccNo = Debtor.AccNo " +
                                                                    @"INNER JOIN ARPayment B ON A.DocKey = B.DocKey " +
                                                                    @"INNER JOIN UnrealizedGainLoss C ON A.UnrealizedGainLossKey = C.UnrealizedGainLossKey " +
                                                                    @"WHERE A.Category = 'AR' " +
                                                                    @"AND A.DocType = 'RP' " +
                                                                    @"AND C.DocDate >= @FromDate " +
                                                                    @"AND C.DocDate <= @ToDate " +
                                                                    @"AND A.GainLoss != 0 " + whereSqlForLocalGainLossByDebtorSalesAgentCmd +
                                                                    @"UNION ALL SELECT A.UnrealizedGainLossKey AS SourceKey, A.AccNo AS GroupDebtorCode, A.AccNo AS DebtorCode, A.CurrencyCode, C.DocDate, A.DocKey, A.DocNo, A.GainLoss, 'UNREALIZED GAIN/LOSS' AS Description, 'FCRevalue' AS GLType, " +
                                                                                string.Format("DocType = '{0}' ", REFUNDTYPE) +
                                                                    @"FROM UnrealizedGainLossDocument A " +
                                                                    @"INNER JOIN Debtor ON A.AccNo = Debtor.AccNo " +
                                                                    @"INNER JOIN ARRefund B ON A.DocKey = B.DocKey " +
                                                                    @"INNER JOIN UnrealizedGainLoss C ON A.UnrealizedGainLossKey = C.UnrealizedGainLossKey " +
                                                                    @"WHERE A.Category = 'AR' " +
                                                                    @"AND A.DocType = 'RF' " +
                                                                    @"AND C.DocDate >= @FromDate " +
                                                                    @"AND C.DocDate <= @ToDate " +
                                                                    @"AND A.GainLoss != 0 " + whereSqlForLocalGainLossByDebtorSalesAgentCmd +
                                                                    @"UNION ALL SELECT A.UnrealizedGainLossKey AS SourceKey, A.AccNo AS GroupDebtorCode, A.AccNo AS DebtorCode, A.CurrencyCode, C.DocDate, A.DocKey, A.DocNo, A.GainLoss, 'UNREALIZED GAIN/LOSS' AS Description, 'FCRevalue' AS GLType, " +
                                                                                string.Format("DocType = '{0}' ", CNTYPE) +
                                                                    @"FROM UnrealizedGainLossDocument A " +
                                                                    @"INNER JOIN Debtor ON A.AccNo = Debtor.AccNo AND A.GainLoss != 0 " +
                                                                    @"INNER JOIN ARCN B ON A.DocKey = B.DocKey " +
                                                                    @"INNER JOIN UnrealizedGainLoss C ON A.UnrealizedGainLossKey = C.UnrealizedGainLossKey " +
                                                                    @"WHERE A.Category = 'AR' " +
                                                                    @"AND A.DocType = 'RC' " +
                                                                    @"AND C.DocDate >= @FromDate " +
                                                                    @"AND C.DocDate <= @ToDate " + whereSqlForLocalGainLossByDebtorSalesAgentCmd +
                                                                    @"UNION ALL SELECT A.UnrealizedGainLossKey AS SourceKey, A.AccNo AS GroupDebtorCode, A.AccNo AS DebtorCode, A.CurrencyCode, C.DocDate, A.DocKey, A.DocNo, A.GainLoss, 'UNREALIZED GAIN/LOSS' AS Description, 'FCRevalue' AS GLType, " +
                                                                                string.Format("DocType = '{0}' ", CONTRATYPE) +
                                                                    @"FROM UnrealizedGainLossDocument A " +
                                                                    @"INNER JOIN Debtor ON A.AccNo = Debtor.AccNo AND A.GainLoss != 0 " +
                                                                    @"INNER JOIN ARAPContra B ON A.DocKey = B.DocKey " +
                                                                    @"INNER JOIN UnrealizedGainLoss C ON A.UnrealizedGainLossKey = C.UnrealizedGainLossKey " +
                                                                    @"WHERE A.Category = 'AR' " +
                                                                    @"AND A.DocType = 'CT' " +
                                                                    @"AND C.DocDate >= @FromDate " +
                                                                    @"AND C.DocDate <= @ToDate " + whereSqlForLocalGainLossByDebtorSalesAgentCmd +
                                                                    @"UNION ALL SELECT A.UnrealizedGainLossKey AS SourceKey, A.AccNo AS GroupDebtorCode, A.AccNo AS DebtorCode, A.CurrencyCode, DATEADD(day, 1, C.DocDate) AS DocDate, A.DocKey, A.DocNo, -A.GainLoss AS GainLoss, 'UNREALIZED GAIN/LOSS' AS Description, 'FCRevalue' AS GLType, " +
                                                                                string.Format("DocType = '{0}' ", PAYMENTTYPE) +
                                                                    @"FROM UnrealizedGainLossDocument A " +
                                                                    @"INNER JOIN Debtor ON A.AccNo = Debtor.AccNo " +
                                                                    @"INNER JOIN ARPayment B ON A.DocKey = B.DocKey " +
                                                                    @"INNER JOIN UnrealizedGainLoss C ON A.UnrealizedGainLossKey = C.UnrealizedGainLossKey " +
                                                                    @"WHERE A.Category = 'AR' " +
                                                                    @"AND A.DocType = 'RP' " +
                                                                    @"AND C.DocDate >= @FromDate " +
                                                                    @"AND C.DocDate <= (DATEADD(day, -1, @ToDate)) " +
                                                                    @"AND A.GainLoss != 0 " + whereSqlForLocalGainLossByDebtorSalesAgentCmd +
                                                                    @"UNION ALL SELECT A.UnrealizedGainLossKey AS SourceKey, A.AccNo AS GroupDebtorCode, A.AccNo AS DebtorCode, A.CurrencyCode, DATEADD(day, 1, C.DocDate) AS DocDate, A.DocKey, A.DocNo, -A.GainLoss AS GainLoss, 'UNREALIZED GAIN/LOSS' AS Description, 'FCRevalue' AS GLType, " +
                                                                                string.Format("DocType = '{0}' ", REFUNDTYPE) +
                                                                    @"FROM UnrealizedGainLossDocument A " +
                                                                    @"INNER JOIN Debtor ON A.AccNo = Debtor.AccNo " +
                                                                    @"INNER JOIN ARRefund B ON A.DocKey = B.DocKey " +
                                                                    @"INNER JOIN UnrealizedGainLoss C ON A.UnrealizedGainLossKey = C.UnrealizedGainLossKey " +
                                                                    @"WHERE A.Category = 'AR' " +
                                                                    @"AND A.DocType = 'RF' " +
                                                                    @"AND C.DocDate >= @FromDate " +
                                                                    @"AND C.DocDate <= (DATEADD(day, -1, @ToDate)) " +
                                                                    @"AND A.GainLoss != 0 " + whereSqlForLocalGainLossByDebtorSalesAgentCmd +
                                                                    @"UNION ALL SELECT A.UnrealizedGainLossKey AS SourceKey, A.AccNo AS GroupDebtorCode, A.AccNo AS DebtorCode, A.CurrencyCode, DATEADD(day, 1, C.DocDate) AS DocDate, A.DocKey, A.DocNo, -A.GainLoss AS GainLoss, 'UNREALIZED GAIN/LOSS' AS Description, 'FCRevalue' AS GLType, " +
                                                                                string.Format("DocType = '{0}' ", CNTYPE) +
                                                                    @"FROM UnrealizedGainLossDocument A " +
                                                                    @"INNER JOIN Debtor ON A.AccNo = Debtor.AccNo AND A.GainLoss != 0 " +
                                                                    @"INNER JOIN ARCN B ON A.DocKey = B.DocKey " +
                                                                    @"INNER JOIN UnrealizedGainLoss C ON A.UnrealizedGainLossKey = C.UnrealizedGainLossKey " +
                                                                    @"WHERE A.Category = 'AR' " +
                                                                    @"AND A.DocType = 'RC' " +
                                                                    @"AND C.DocDate >= @FromDate " +
                                                                    @"AND C.DocDate <= (DATEADD(day, -1, @ToDate)) " + whereSqlForLocalGainLossByDebtorSalesAgentCmd +
                                                                    @"UNION ALL SELECT A.UnrealizedGainLossKey AS SourceKey, A.AccNo AS GroupDebtorCode, A.AccNo AS DebtorCode, A.CurrencyCode, DATEADD(day, 1, C.DocDate) AS DocDate, A.DocKey, A.DocNo, -A.GainLoss AS GainLoss, 'UNREALIZED GAIN/LOSS' AS Description, 'FCRevalue' AS GLType, " +
                                                                                string.Format("DocType = '{0}' ", CONTRATYPE) +
                                                                    @"FROM UnrealizedGainLossDocument A " +
                                                                    @"INNER JOIN Debtor ON A.AccNo = Debtor.AccNo AND A.GainLoss != 0 " +
                                                                    @"INNER JOIN ARAPContra B ON A.DocKey = B.DocKey " +
                                                                    @"INNER JOIN UnrealizedGainLoss C ON A.UnrealizedGainLossKey = C.UnrealizedGainLossKey " +
                                                                    @"WHERE A.Category = 'AR' " +
                                                                    @"AND A.DocType = 'CT' " +
                                                                    @"AND C.DocDate >= @FromDate " +
                                                                    @"AND C.DocDate <= (DATEADD(day, -1, @ToDate)) " + whereSqlForLocalGainLossByDebtorSalesAgentCmd;
                #endregion

                cmdLocalGainlossByDocSalesAgent.CommandText = sqlForLocalGainLossByDocumentSalesAgent;
                cmdLocalGainlossByDocSalesAgent.CommandTimeout = myCommandTimeOut;
                // Both gain/loss statements use both dates, including DATEADD(day, -1, @ToDate) as
                // the reversal cutoff, so each command gets its own pair of parameters.
                cmdLocalGainlossByDocSalesAgent.Parameters.AddWithValue("@FromDate", myFromDate);
                cmdLocalGainlossByDocSalesAgent.Parameters.AddWithValue("@ToDate", myToDate);
                cmdLocalGainlossByDebtorSalesAgent.CommandText = sqlForLocalGainLossByDebtorSalesAgent;
                cmdLocalGainlossByDebtorSalesAgent.CommandTimeout = myCommandTimeOut;
                cmdLocalGainlossByDebtorSalesAgent.Parameters.AddWithValue("@FromDate", myFromDate);
                cmdLocalGainlossByDebtorSalesAgent.Parameters.AddWithValue("@ToDate", myToDate);
            }

            // cmdPay and cmdCN carry the statements whose fragments were built on them, keeping
            // text and parameters together.
            cmdPay.CommandText = sqlPayment;
            cmdCN.CommandText = sqlCN;
            cmdPay.CommandTimeout = myCommandTimeOut;
            cmdCN.CommandTimeout = myCommandTimeOut;
            try
            {
                // Opened inside the try, so a connect failure reaches the same SqlException
                // handler as a query failure.
                conn.Open();
                #region Payment
                cmdPay.Parameters.AddWithValue("@FromDate", myFromDate);
                cmdPay.Parameters.AddWithValue("@ToDate", myToDate);
                SqlDataAdapter sdaPAY = new SqlDataAdapter(cmdPay);
                // The payment and credit note rows fill DETAILTABLENAME first and create it if it
                // does not exist.
                sdaPAY.Fill(myDsDebtorBalance, DETAILTABLENAME);
                #endregion
                #region CN & Contra
                cmdCN.Parameters.AddWithValue("@FromDate", myFromDate);
                cmdCN.Parameters.AddWithValue("@ToDate", myToDate);
                SqlDataAdapter sdaCNRefundContra = new SqlDataAdapter(cmdCN);
                // The refund and contra rows are appended to the same DETAILTABLENAME; the column
                // names match the first fill's, so rows line up by name.
                sdaCNRefundContra.Fill(myDsDebtorBalance, DETAILTABLENAME);
                #endregion
                // Gain/loss fills run only in the local mode, the same condition under which their
                // commands were created, on the connection already open.
                if (myMultiCurrencyMethod == MultiCurrencyMethod.LocalCurrencyByDocument)
                {
                    SqlDataAdapter sdaDoc = new SqlDataAdapter(cmdLocalGainlossByDocSalesAgent);
                    sdaDoc.Fill(myDsDebtorBalance, GAINLOSSBYDOCAGENTTABLENAME);
                    SqlDataAdapter sdaDebtor = new SqlDataAdapter(cmdLocalGainlossByDebtorSalesAgent);
                    sdaDebtor.Fill(myDsDebtorBalance, GAINLOSSBYDEBTORAGENTTABLENAME);
                }
            }
            catch (SqlException SQLexc)
            {
                // A handled SqlException skips the fills after the one that failed; tables filled
                // before it keep their rows.
                DataError.HandleSqlException(SQLexc);
            }
            finally
            {
                // The connection is closed and disposed whether or not any fill failed.
                conn.Close();
                conn.Dispose();
            }
        }
        #endregion
    }
}
