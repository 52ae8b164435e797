/*
 * Runs the SQL Server queries behind an outstanding accounts-payable invoice report by overriding
 * the OutstandingAPInvoice query hooks. Each hook fills a table of the shared myResultDataSet,
 * fills a list held in a base-class field, or returns a DataTable. Each query first builds a WHERE
 * fragment from the base-class search filters, and building it also adds the matching parameters
 * to the SqlCommand passed in. A fragment therefore works only with the command that produced it,
 * which is why each command gets its own call. Transaction queries union APInvoice and APDN rows,
 * in a simple form when myMultiCurrencyMethod is AccountCurrency and in a local-currency form
 * otherwise, and bind @ReportDate before filling. Gain and loss amounts are queried only in
 * LocalCurrencyByDocument mode.
 */
using System;
using System.Collections;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.Data;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.ARAP.Report;
using CYDETOR.Misc;

namespace CYDETOR.TelroNex.ARAP.OutstandingAPInvoice
{
    /// <summary>
    /// Each protected override supplies one query step to the OutstandingAPInvoice base class and
    /// writes its result to base-class fields such as myResultDataSet, myFilterCreditorCode,
    /// myCreditorCode and myPurchaseAgent. Filters, grouping option, multi-currency mode, report
    /// date and command timeout are all read from base-class fields at the moment each query runs.
    /// </summary>
    public class OutstandingAPInvoiceSql : OutstandingAPInvoice
    {
        #region Private Methods
        /// <summary>
        /// Shorthand used by the creditor-code and transaction queries. Passing isMasterTable false
        /// means the logged-in user's purchase-agent restriction from UserAuthentication is added
        /// to the filter.
        /// </summary>
        private string GetWhereSql(SqlCommand cmd, string purchaseAgentColumnName)
        {
            return GetWhereSql(cmd, purchaseAgentColumnName, false);
        }

        private string GetWhereSql(SqlCommand cmd, string purchaseAgentColumnName, bool isMasterTable)
        {
            string creditorWhereSql = GetCreditorWhereSql(cmd);
            // The sub-creditor codes are ORed in only when a creditor condition already exists, so
            // an empty filter never turns into a bare leading OR. Under PurchaseAgent grouping
            // they are left out entirely.
            if (myCreditorFilter.Type != SearchFilter.FilterType.All && creditorWhereSql.Length != 0 && myGroupByType != OutstandingAPInvoiceGroupOption.PurchaseAgent)
            {
                // The outer parentheses keep the ORs from binding to the AND added below.
                // Parameters @CreditorCode0, @CreditorCode1 and so on are added to cmd here, so
                // the text must run on this same cmd.
                creditorWhereSql = "(" + creditorWhereSql + this.OrParamGenerator(mySubCreditorCode, "CreditorCode", cmd) + ")";
            }
            // isMasterTable is passed on unchanged. It only decides whether the user's
            // purchase-agent restriction joins the other filters.
            string othersWhereSql = GetOthersWhereSql(cmd, purchaseAgentColumnName, isMasterTable);
            // Both parts are ANDed inside one pair of parentheses, so callers can append the
            // result after "WHERE " or "AND " without regard to operator precedence.
            if (creditorWhereSql.Length != 0 && othersWhereSql.Length != 0)
            {
                creditorWhereSql = "(" + creditorWhereSql + " AND " + othersWhereSql + ")";
            }
            else if (creditorWhereSql.Length == 0 && othersWhereSql.Length != 0)
            {
                creditorWhereSql = othersWhereSql;
            }
            return creditorWhereSql;
        }

        /// <summary>
        /// Wraps only the creditor filter in its own SearchCriteria, so its text stays apart from
        /// the other filters and GetWhereSql can extend it with sub-creditor codes. BuildSQL writes
        /// any parameters it needs into cmd and returns the condition text, whose Length the caller
        /// tests.
        /// </summary>
        private string GetCreditorWhereSql(SqlCommand cmd)
        {
            SearchCriteria sc = new SearchCriteria();
            sc.AddFilter(myCreditorFilter);

            return sc.BuildSQL(cmd);
        }

        /// <summary>
        /// Builds the non-creditor part of the filter: the area, currency, creditor type and
        /// purchase-agent filters, plus the user's agent restriction unless isMasterTable is true.
        /// The filter text and the restriction are joined with AND. If only one is present it is
        /// returned alone, and if neither is present the result is an empty string.
        /// </summary>
        private string GetOthersWhereSql(SqlCommand cmd, string purchaseAgentColumnName, bool isMasterTable)
        {
            SearchCriteria sc = new SearchCriteria();
            sc.AddFilter(myAreaFilter);
            sc.AddFilter(myCurrencyFilter);
            sc.AddFilter(myCreditorTypeFilter);
            sc.AddFilter(myPurchaseAgentFilter);
            // This is an exact, case-sensitive comparison. Only callers passing "A.PurchaseAgent"
            // get myPurchaseAgentFilter2; those are the transaction queries that alias a document
            // table as A. Callers passing "PurchaseAgent" or "Creditor.PurchaseAgent" skip it.
            if (purchaseAgentColumnName == "A.PurchaseAgent") sc.AddFilter(myPurchaseAgentFilter2);

            string otherFilter = sc.BuildSQL(cmd);

            string purchaseAgentWhereSql = string.Empty;
            // The restriction comes from the authentication object for myDBSetting and is written
            // against purchaseAgentColumnName. The name must therefore be a column reachable in
            // the caller's FROM clause.
            if (!isMasterTable) purchaseAgentWhereSql = UserAuthentication.GetOrCreate(myDBSetting).FilterAgent.BuildPurchaseAgentSQL(cmd, purchaseAgentColumnName);

            // Filter text comes first and the agent restriction is appended with AND, with no
            // extra parentheses on either side. GetWhereSql adds the outer pair only when it also
            // has creditor text.
            if (otherFilter.Length > 0)
            {
                if (purchaseAgentWhereSql.Length > 0) otherFilter = otherFilter + " AND " + purchaseAgentWhereSql;
                return otherFilter;
            }
            if (purchaseAgentWhereSql.Length > 0) return purchaseAgentWhereSql;
            return "";
        }

        private string OrParamGenerator(ArrayList item, string name, SqlCommand cmd)
        {
            StringBuilder normalKassName = new StringBuilder();

            for (int i = 0; i < item.Count; i++) {            
                string param = "@" + name + i;

                normalKassName.Append(" OR Creditor.AccNo = " + param);
                // AddWithValue infers the parameter type from the string value. A null entry in
                // the list would throw NullReferenceException at ToString().
                cmd.Parameters.AddWithValue(param, item[i].ToString());
            }
            return normalKassName.ToString();
        }
        #endregion Private Methods

        #region SQL Query
        #region Creditor

        /// <summary>
        /// The constructor is internal, so instances are created only from within this assembly.
        /// </summary>
        internal OutstandingAPInvoiceSql()
        {
        }

        /// <summary>
        /// Loads the master creditor table with descriptive columns for each creditor matching the
        /// filters, including the sub-creditor codes. It passes the qualified column
        /// "Creditor.PurchaseAgent" and isMasterTable true. As a result, neither the user's agent
        /// restriction nor myPurchaseAgentFilter2 applies here.
        /// </summary>
        protected override void QueryCreditor()
        {
            SqlConnection cn = new SqlConnection(myDBSetting.ConnectionString);
            SqlCommand cmd = new SqlCommand();
            cmd.Connection = cn;

            // The parameters of this fragment land in cmd, the same command that runs the SELECT
            // below.
            string whereSql = GetWhereSql(cmd, "Creditor.PurchaseAgent", true);
            if (whereSql.Length != 0)
            {
                whereSql = "WHERE " + whereSql;
            }

            // The INNER JOIN on Currency drops creditors whose CurrencyCode has no Currency row.
            // The LEFT joins keep creditors with no matching area, agent or creditor type and
            // return null descriptions for them. Several joined tables have a PurchaseAgent,
            // AreaCode or CurrencyCode column like Creditor, which is why the agent column passed
            // above is qualified.
            string sql = "SELECT Creditor.AccNo, Creditor.CompanyName, Creditor.Desc2, Creditor.Phone1, Creditor.Phone2, Creditor.RegisterNo, Creditor.CreditorType, Creditor.NatureOfBusiness, Creditor.WebURL, Creditor.EmailAddress, Creditor.AreaCode, Creditor.Address1, Creditor.Address2, Creditor.Address3, Creditor.Address4, Creditor.DeliverAddr1, Creditor.DeliverAddr2, Creditor.DeliverAddr3, Creditor.DeliverAddr4, Creditor.Fax1, Creditor.Fax2, Creditor.TaxType, Creditor.ExemptNo, Creditor.ExpiryDate, Creditor.Note, Creditor.PriceCategory, Creditor.StatementType, Creditor.DisplayTerm, Creditor.PurchaseAgent, Creditor.CreditLimit, Creditor.OverdueLimit, Creditor.CurrencyCode, B.CurrencySymbol, Creditor.IsGroupCompany, Creditor.AgingOn, Creditor.Attention, Creditor.ContactInfo, C.Description AS AreaDesc, D.Description AS PurchaseAgentDesc, E.Description AS CreditorTypeDesc FROM Creditor INNER JOIN Currency B ON Creditor.CurrencyCode = B.CurrencyCode LEFT OUTER JOIN Area C ON Creditor.AreaCode = C.AreaCode LEFT OUTER JOIN PurchaseAgent D ON Creditor.PurchaseAgent = D.PurchaseAgent LEFT OUTER JOIN CreditorType E ON Creditor.CreditorType = E.CreditorType " + whereSql;

            cmd.CommandText = sql;

            // myCommandTimeOut applies per command, in seconds, as SqlCommand.CommandTimeout
            // defines.
            cmd.CommandTimeout = myCommandTimeOut;
            try
            {
                // Opening inside the try lets a SqlException raised by Open reach DataError as
                // well. The finally block closes and disposes the connection whether or not Fill
                // succeeds.
                cn.Open();
                SqlDataAdapter da = new SqlDataAdapter(cmd);
                // Fill creates the MASTERCREDITORTABLENAME table when it is absent and appends
                // rows when it already exists.
                da.Fill(myResultDataSet, MASTERCREDITORTABLENAME);
                // DataSet Constraint
                System.Data.DataColumn[] primaryKey = new DataColumn[1];
                // Keying by AccNo enables Rows.Find by account code. It also requires AccNo to be
                // unique and non-null in the table; duplicates make the PrimaryKey assignment
                // throw.
                primaryKey[0] = myResultDataSet.Tables[MASTERCREDITORTABLENAME].Columns["AccNo"];
                myResultDataSet.Tables[MASTERCREDITORTABLENAME].PrimaryKey = primaryKey;
            }
            catch (SqlException ex)
            {
                // Only SqlException is routed to DataError.HandleSqlException. Any other exception
                // propagates after the finally block runs.
                DataError.HandleSqlException(ex);
            }
            finally
            {
                cn.Close();
                cn.Dispose();
            }
        }

        /// <summary>
        /// Rebuilds myFilterCreditorCode as the AccNo values matching the filters, optionally
        /// restricted to rows with IsGroupCompany = 'T'. The unqualified "PurchaseAgent" column is
        /// unambiguous because only Creditor is in the FROM clause, and passing it means
        /// myPurchaseAgentFilter2 is skipped.
        /// </summary>
        protected override void QueryCreditor(bool isGroupCreditorOnly)
        {

            // The list is replaced before the query runs. A handled SqlException therefore leaves
            // it empty or partly filled, never holding the previous call's codes.
            myFilterCreditorCode = new ArrayList();
            SqlConnection cn = new SqlConnection(myDBSetting.ConnectionString);
            SqlCommand cmd = new SqlCommand();
            cmd.Connection = cn;

            string sql = "SELECT AccNo FROM Creditor ";
            // This uses the two-argument overload, so the user's purchase-agent restriction
            // applies.
            string whereSql = GetWhereSql(cmd, "PurchaseAgent");
            // There are four outcomes. Filters plus group-only give "WHERE f AND IsGroupCompany =
            // 'T' ". Filters alone give "WHERE f". Group-only alone gives "WHERE IsGroupCompany =
            // 'T' ". Neither leaves the bare SELECT, which returns every creditor.
            if (whereSql.Length > 0)
            {
                if (isGroupCreditorOnly)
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
                if (isGroupCreditorOnly)
                    sql += "WHERE IsGroupCompany = 'T' ";
            }

            cmd.CommandText = sql;

            cmd.CommandTimeout = myCommandTimeOut;
            cn.Open();
            try
            {
                SqlDataReader dr = cmd.ExecuteReader();
                while (dr.Read())
                {
                    // Codes are added in reader order. There is no ORDER BY, so the order is
                    // whatever the server returns.
                    myFilterCreditorCode.Add(dr.GetString(0));
                }
                dr.Close();
            }
            catch (SqlException ex)
            {
                DataError.HandleSqlException(ex);
            }
            finally
            {
                cn.Close();
                cn.Dispose();
            }
        }

        /// <summary>
        /// Loads MASTERAGENTTABLENAME with the agents whose codes appear in lstPurchaseAgent and
        /// keys that table by PurchaseAgent.
        /// </summary>
        protected override void QueryPurchaseAgent(ArrayList lstPurchaseAgent)
        {
            string sql = "SELECT PurchaseAgent, Description, Desc2 FROM PurchaseAgent ";

            // An empty list switches to WHERE 1=0, which matches no rows, so an empty agent list
            // never loads every agent.
            if (lstPurchaseAgent.Count > 0)
            {
                // The whole list travels as one @AgentList parameter. StringHelper.ToList2String
                // formats it, and LIST2 reads it back as rows for the IN subquery, so the SQL text
                // does not grow with the number of agents.
                sql += "WHERE PurchaseAgent IN (SELECT * FROM LIST2(@AgentList))";
            }
            else
            {
                sql += "WHERE 1=0";
            }

            // The cast to String[] throws InvalidCastException if any list entry is not a string.
            // The parameter is passed even in the WHERE 1=0 case, where the SQL does not reference
            // it.
            myDBSetting.LoadDataSet(myResultDataSet, MASTERAGENTTABLENAME, sql, false,
                new SqlParameter("@AgentList", StringHelper.ToList2String((String[])lstPurchaseAgent.ToArray(typeof(String))))
                );

            System.Data.DataColumn[] primaryKey;
            primaryKey = new DataColumn[1];
            // The key assumes the loaded table has a PurchaseAgent column with unique, non-null
            // values.
            primaryKey[0] = myResultDataSet.Tables[MASTERAGENTTABLENAME].Columns["PurchaseAgent"];
            myResultDataSet.Tables[MASTERAGENTTABLENAME].PrimaryKey = primaryKey;

        }

        /// <summary>
        /// Returns AccNo, IsGroupCompany, CompanyName and CurrencyCode for the given creditor
        /// codes, keyed by AccNo so callers can Rows.Find a code. Codes with no Creditor row are
        /// simply absent. The list travels as a single LIST2 parameter, as in QueryPurchaseAgent.
        /// </summary>
        protected override DataTable QueryIsParentCreditor(ArrayList creditorCode)
        {
            string sql = "SELECT AccNo, IsGroupCompany, CompanyName, CurrencyCode FROM Creditor WHERE AccNo IN (SELECT * FROM LIST2(@CreditorList))";

            DataTable tb = myDBSetting.GetDataTable(sql, false
                , new SqlParameter("@CreditorList", StringHelper.ToList2String((String[])creditorCode.ToArray(typeof(String))))
                );
            tb.PrimaryKey = new DataColumn[] { tb.Columns["AccNo"] };
            return tb;
        }

        /// <summary>
        /// Differs from GetWhereSql, whose name differs only in case. Here the creditor filter is
        /// built together with the other filters in one SearchCriteria. No sub-creditor codes, no
        /// myPurchaseAgentFilter2 and no user agent restriction are added. Instead, when
        /// IsShowGroupCompany is false, it can add IsGroupCompany = 'F' to leave out rows flagged
        /// 'T'.
        /// </summary>
        private string GetWhereSQL(SqlCommand cmd, bool isGetCreditorCode)
        {
            SearchCriteria sc = new SearchCriteria();
            sc.AddFilter(myCreditorFilter);
            sc.AddFilter(myAreaFilter);
            sc.AddFilter(myCurrencyFilter);
            sc.AddFilter(myCreditorTypeFilter);
            sc.AddFilter(myPurchaseAgentFilter);


            string whereSql = sc.BuildSQL(cmd);

            string purchaseAgentWhereSql = string.Empty;

            // With filter text f, the result is "f AND (IsGroupCompany = 'F')" when
            // IsShowGroupCompany is false and isGetCreditorCode is true. Otherwise it is f
            // unchanged.
            if (whereSql.Length > 0)
            {
                if ((!IsShowGroupCompany) && isGetCreditorCode)
                {
                    whereSql += " AND (IsGroupCompany = 'F')";
                }
                if (purchaseAgentWhereSql.Length > 0) whereSql = whereSql + " AND " + purchaseAgentWhereSql;
                return whereSql;
            }
            // With no filter text, the exclusion depends only on IsShowGroupCompany, and
            // isGetCreditorCode is not consulted. The result is "(IsGroupCompany = 'F')" when
            // IsShowGroupCompany is false and an empty string when it is true.
            if (!IsShowGroupCompany)
            {
                string whereSQL = "(IsGroupCompany = 'F')";
                if (purchaseAgentWhereSql.Length > 0) whereSQL = whereSQL + " AND (" + purchaseAgentWhereSql + ")";
                return whereSQL;
            }

            if (purchaseAgentWhereSql.Length > 0) return purchaseAgentWhereSql;
            return "";
        }
        #endregion Creditor
        #region Transaction

        /// <summary>
        /// Fills myCreditorCode with every AccNo matching GetWhereSQL, and myPurchaseAgent with the
        /// non-null PurchaseAgent values of those creditors. Under PurchaseAgent grouping,
        /// isGetCreditorCode is false. The group-company exclusion is then skipped whenever filter
        /// text exists, so group companies and their agents are still collected.
        /// </summary>
        protected override void GetCreditorAndPurchaseAgent()
        {
            SqlConnection cn = new SqlConnection(myDBSetting.ConnectionString);
            SqlCommand cmd = new SqlCommand();
            cmd.Connection = cn;

            string sql = "SELECT AccNo, PurchaseAgent FROM Creditor ";

            string whereSql = string.Empty;

            if (myGroupByType != OutstandingAPInvoiceGroupOption.PurchaseAgent)
            {
                whereSql = GetWhereSQL(cmd, true);
            }
            else
            {
                whereSql = GetWhereSQL(cmd, false);
            }


            // GetWhereSQL returns its text without WHERE, so the keyword is added only when the
            // text is non-empty. An empty result lists every creditor.
            if (whereSql.Length > 0) sql = sql + "WHERE " + whereSql;

            cmd.CommandText = sql;
            cmd.CommandTimeout = myCommandTimeOut;

            // Both lists are recreated before the query, so after a handled SqlException they are
            // empty or partial.
            myCreditorCode = new ArrayList();
            myPurchaseAgent = new ArrayList();
            try
            {
                cn.Open();
                SqlDataReader dr = cmd.ExecuteReader();
                while (dr.Read())
                {
                    myCreditorCode.Add(dr.GetString(0));
                    // A creditor with a null PurchaseAgent adds a code but no agent, and an agent
                    // shared by several creditors is added once per creditor. The two lists are
                    // therefore not aligned index by index and can hold repeated agents.
                    if (!dr.IsDBNull(1)) myPurchaseAgent.Add(dr.GetString(1));
                }
                dr.Close();
            }
            catch (SqlException ex)
            {
                DataError.HandleSqlException(ex);
            }
            finally
            {
                cn.Close();
                cn.Dispose();
            }
        }

        /// <summary>
        /// Returns the filtered creditors' AccNo, IsGroupCompany, CompanyName and CurrencyCode,
        /// keyed by AccNo. Unlike QueryIsParentCreditor, it selects by the filters rather than by a
        /// list of codes. It passes isGetCreditorCode true, so group companies are excluded
        /// whenever IsShowGroupCompany is false.
        /// </summary>
        protected override DataTable GetIsParentCreditor()
        {
            SqlConnection cn = new SqlConnection(myDBSetting.ConnectionString);
            SqlCommand cmd = new SqlCommand();
            cmd.Connection = cn;

            string sql = "SELECT AccNo, IsGroupCompany, CompanyName, CurrencyCode FROM Creditor ";

            string whereSql = this.GetWhereSQL(cmd, true);

            if (whereSql.Length > 0) sql = sql + "WHERE " + whereSql;

            cmd.CommandText = sql;
            cmd.CommandTimeout = myCommandTimeOut;

            // The table is created before the query runs. A handled SqlException therefore still
            // returns a DataTable, empty and without a primary key.
            DataTable tb = new DataTable();
            try
            {
                cn.Open();
                SqlDataAdapter da = new SqlDataAdapter(cmd);
                da.Fill(tb);

                System.Data.DataColumn[] primaryKey;
                primaryKey = new DataColumn[1];
                primaryKey[0] = tb.Columns["AccNo"];
                tb.PrimaryKey = primaryKey;
            }
            catch (SqlException ex)
            {
                DataError.HandleSqlException(ex);
            }
            finally
            {
                cn.Close();
                cn.Dispose();
            }

            return tb;
        }

        protected override void QueryUnappliedAmount()
        {
            SqlConnection cn = new SqlConnection(myDBSetting.ConnectionString);
            SqlCommand cmd = new SqlCommand();
            cmd.Connection = cn;
            // The filter gets "AND " in front because it follows an existing WHERE condition in
            // every SELECT below. The same text and parameters serve each SELECT of this one
            // command.
            string whereSql = GetWhereSql(cmd, "A.PurchaseAgent");
            if (whereSql.Length != 0)
            {
                whereSql = "AND " + whereSql;
            }

            string sql;
            // Only AccountCurrency takes the simple form. Every other MultiCurrencyMethod value
            // takes the local-currency form in the else branch.
            if (myMultiCurrencyMethod == MultiCurrencyMethod.AccountCurrency)
            {
                // ReportBuilderString() is placed straight after SELECT and before A.DocKey, so
                // its text must fit at the start of a column list. In this mode rows come straight
                // from APInvoice and APDN with their stored Outstanding, and no knock-off tables
                // are joined.
                sql = "SELECT " + ReportBuilderString()
                    + "A.DocKey, A.DocNo, A.CreditorCode, A.Description, A.DocDate, A.DueDate, A.PurchaseAgent, A.CurrencyCode, A.SupplierInvoiceNo AS SupplierDocNo, DocType = 'IN', A.DisplayTerm, A.NetTotal AS Amount, A.Outstanding, B.CurrencySymbol, A.CreditorCode AS GroupCreditorCode, Creditor.CompanyName, Creditor.CreditorType, Creditor.AreaCode, Creditor.PurchaseAgent AS CreditorPurchaseAgent, Creditor.CurrencyCode AS CreditorCurrencyCode, Creditor.Phone1, Creditor.RegisterNo, Creditor.NatureOfBusiness, Creditor.WebURL, Creditor.EmailAddress, Creditor.CreditLimit, Creditor.OverDueLimit, A.LastModified, A.LastModifiedUserID, A.CreatedTimeStamp, A.CreatedUserID "
                    + "FROM APInvoice A INNER JOIN Creditor ON A.CreditorCode = Creditor.AccNo LEFT OUTER JOIN Currency B ON A.CurrencyCode = B.CurrencyCode "
                    + "WHERE A.DocDate <= @ReportDate AND A.Cancelled = 'F' "
                    + whereSql
                    + "UNION ALL "
                    + "SELECT " + ReportBuilderString()
                    + "A.DocKey, A.DocNo, A.CreditorCode, A.Description, A.DocDate, A.DueDate, A.PurchaseAgent, A.CurrencyCode, A.SupplierDNNo AS SupplierDocNo, DocType = 'DN', A.DisplayTerm, A.NetTotal AS Amount, A.Outstanding, B.CurrencySymbol, A.CreditorCode AS GroupCreditorCode, Creditor.CompanyName, Creditor.CreditorType, Creditor.AreaCode, Creditor.PurchaseAgent AS CreditorPurchaseAgent, Creditor.CurrencyCode AS CreditorCurrencyCode, Creditor.Phone1, Creditor.RegisterNo, Creditor.NatureOfBusiness, Creditor.WebURL, Creditor.EmailAddress, Creditor.CreditLimit, Creditor.OverDueLimit, A.LastModified, A.LastModifiedUserID, A.CreatedTimeStamp, A.CreatedUserID "
                    + "FROM APDN A INNER JOIN Creditor ON A.CreditorCode = Creditor.AccNo LEFT OUTER JOIN Currency B ON A.CurrencyCode = B.CurrencyCode "
                    + "WHERE A.DocDate <= @ReportDate AND A.Cancelled = 'F' "
                    + whereSql;
            }
            else
            {
                // Six inner SELECTs are unioned, three for APInvoice and three for APDN. One row
                // per document joins payment knock-offs and gives LocalNetTotal minus the summed
                // LocalInvoiceAmt. The APCN and contra rows give Outstanding 0 and minus their
                // summed LocalInvoiceAmt, and the outer query sums all rows per document. Example:
                // LocalNetTotal 4200, payment details 2100, APCN details 840, no contra and
                // Outstanding 300 give LocalOutstanding (4200 - 2100) - 840 - 0 = 1260 and
                // Outstanding 300. The LEFT joins with ISNULL keep documents without knock-offs.
                // LocalCurrencyRate is RevalueRate when set, else CurrencyRate.
                sql = "SELECT A.DocKey, A.DocNo, A.CreditorCode, A.Description, A.DocDate, A.DueDate, A.PurchaseAgent, A.CurrencyCode, A.SupplierDocNo, A.DocType, A.DisplayTerm, A.Amount, A.LocalAmount, SUM(A.Outstanding) AS Outstanding, A.CurrencySymbol, SUM(A.LocalOutstanding) AS LocalOutstanding, A.LocalCurrencyRate, A.CreditorCode AS GroupCreditorCode, Creditor.CompanyName, Creditor.CreditorType, Creditor.AreaCode, Creditor.PurchaseAgent AS CreditorPurchaseAgent, Creditor.CurrencyCode AS CreditorCurrencyCode, Creditor.Phone1, Creditor.RegisterNo, Creditor.NatureOfBusiness, Creditor.WebURL, Creditor.EmailAddress, Creditor.CreditLimit, Creditor.OverDueLimit, A.LastModified, A.LastModifiedUserID, A.CreatedTimeStamp, A.CreatedUserID "
                    + "FROM (SELECT " + ReportBuilderString()
                    + "A.DocKey, A.DocNo, A.CreditorCode, A.Description, A.DocDate, A.DueDate, A.PurchaseAgent, A.CurrencyCode, A.SupplierInvoiceNo AS SupplierDocNo, DocType = 'IN', A.DisplayTerm, A.NetTotal AS Amount, A.LocalNetTotal AS LocalAmount, A.Outstanding, B.CurrencySymbol, (A.LocalNetTotal - SUM(ISNULL(D.LocalInvoiceAmt, 0))) AS LocalOutstanding, LocalCurrencyRate = CASE WHEN A.RevalueRate IS NOT NULL THEN A.RevalueRate ELSE A.CurrencyRate END, A.LastModified, A.LastModifiedUserID, A.CreatedTimeStamp, A.CreatedUserID "
                    + "FROM APInvoice A INNER JOIN Creditor ON A.CreditorCode = Creditor.AccNo LEFT OUTER JOIN Currency B ON A.CurrencyCode = B.CurrencyCode LEFT OUTER JOIN APPaymentKnockOff C ON A.DocKey = C.KnockOffDocKey LEFT OUTER JOIN APPaymentKnockOffDetail D ON C.KnockOffKey = D.KnockOffKey "
                    + "WHERE A.DocDate <= @ReportDate AND A.Cancelled = 'F' "
                    + whereSql
                    + "GROUP BY A.DocKey, A.DocNo, A.CreditorCode, A.Description, A.DocDate, A.DueDate, A.PurchaseAgent, A.CurrencyCode, A.DisplayTerm, A.NetTotal, A.LocalNetTotal, A.Outstanding, B.CurrencySymbol, A.CurrencyRate, A.SupplierInvoiceNo, A.RevalueRate, A.LastModified, A.LastModifiedUserID, A.CreatedTimeStamp, A.CreatedUserID "
                    + "UNION ALL "
                    + "SELECT " + ReportBuilderString()
                    + "A.DocKey, A.DocNo, A.CreditorCode, A.Description, A.DocDate, A.DueDate, A.PurchaseAgent, A.CurrencyCode, A.SupplierInvoiceNo AS SupplierDocNo, DocType = 'IN', A.DisplayTerm, A.NetTotal AS Amount, A.LocalNetTotal AS LocalAmount, 0.0 AS Outstanding, B.CurrencySymbol, -SUM(ISNULL(D.LocalInvoiceAmt, 0)) AS LocalOutstanding, LocalCurrencyRate = CASE WHEN A.RevalueRate IS NOT NULL THEN A.RevalueRate ELSE A.CurrencyRate END, A.LastModified, A.LastModifiedUserID, A.CreatedTimeStamp, A.CreatedUserID "
                    + "FROM APInvoice A INNER JOIN Creditor ON A.CreditorCode = Creditor.AccNo LEFT OUTER JOIN Currency B ON A.CurrencyCode = B.CurrencyCode LEFT OUTER JOIN APCNKnockOff C ON A.DocKey = C.KnockOffDocKey LEFT OUTER JOIN APCNKnockOffDetail D ON C.KnockOffKey = D.KnockOffKey "
                    + "WHERE A.DocDate <= @ReportDate AND A.Cancelled = 'F' "
                    + whereSql
                    + "GROUP BY A.DocKey, A.DocNo, A.CreditorCode, A.Description, A.DocDate, A.DueDate, A.PurchaseAgent, A.CurrencyCode, A.SupplierInvoiceNo, A.DisplayTerm, A.NetTotal, A.LocalNetTotal, A.Outstanding, B.CurrencySymbol, A.CurrencyRate, A.RevalueRate, A.LastModified, A.LastModifiedUserID, A.CreatedTimeStamp, A.CreatedUserID "
                    + "UNION ALL "
                    + "SELECT " + ReportBuilderString()
                    + "A.DocKey, A.DocNo, A.CreditorCode, A.Description, A.DocDate, A.DueDate, A.PurchaseAgent, A.CurrencyCode, A.SupplierInvoiceNo AS SupplierDocNo, DocType = 'IN', A.DisplayTerm, A.NetTotal AS Amount, A.LocalNetTotal AS LocalAmount, 0.0 AS Outstanding, B.CurrencySymbol, -SUM(ISNULL(D.LocalInvoiceAmt, 0)) AS LocalOutstanding, LocalCurrencyRate = CASE WHEN A.RevalueRate IS NOT NULL THEN A.RevalueRate ELSE A.CurrencyRate END, A.LastModified, A.LastModifiedUserID, A.CreatedTimeStamp, A.CreatedUserID "
                    + "FROM APInvoice A INNER JOIN Creditor ON A.CreditorCode = Creditor.AccNo LEFT OUTER JOIN Currency B ON A.CurrencyCode = B.CurrencyCode LEFT OUTER JOIN APContraKnockOff C ON A.DocKey = C.KnockOffDocKey LEFT OUTER JOIN APContraKnockOffDetail D ON C.KnockOffKey = D.KnockOffKey "
                    + "WHERE A.DocDate <= @ReportDate AND A.Cancelled = 'F' "
                    + whereSql
                    + "GROUP BY A.DocKey, A.DocNo, A.CreditorCode, A.Description, A.DocDate, A.DueDate, A.PurchaseAgent, A.CurrencyCode, A.DisplayTerm, A.NetTotal, A.LocalNetTotal, A.Outstanding, B.CurrencySymbol, A.CurrencyRate, A.SupplierInvoiceNo, A.RevalueRate, A.LastModified, A.LastModifiedUserID, A.CreatedTimeStamp, A.CreatedUserID "
                    + "UNION ALL "
                    + "SELECT " + ReportBuilderString()
                    + "A.DocKey, A.DocNo, A.CreditorCode, A.Description, A.DocDate, A.DueDate, A.PurchaseAgent, A.CurrencyCode, A.SupplierDNNo AS SupplierDocNo, DocType = 'DN', A.DisplayTerm, A.NetTotal AS Amount, A.LocalNetTotal AS LocalAmount, A.Outstanding, B.CurrencySymbol, (A.LocalNetTotal - SUM(ISNULL(D.LocalInvoiceAmt, 0))) AS LocalOutstanding, LocalCurrencyRate = CASE WHEN A.RevalueRate IS NOT NULL THEN A.RevalueRate ELSE A.CurrencyRate END, A.LastModified, A.LastModifiedUserID, A.CreatedTimeStamp, A.CreatedUserID "
                    + "FROM APDN A INNER JOIN Creditor ON A.CreditorCode = Creditor.AccNo LEFT OUTER JOIN Currency B ON A.CurrencyCode = B.CurrencyCode LEFT OUTER JOIN APPaymentKnockOff C ON A.DocKey = C.KnockOffDocKey LEFT OUTER JOIN APPaymentKnockOffDetail D ON C.KnockOffKey = D.KnockOffKey "
                    + "WHERE A.DocDate <= @ReportDate AND A.Cancelled = 'F' "
                    + whereSql
                    + "GROUP BY A.DocKey, A.DocNo, A.CreditorCode, A.Description, A.DocDate, A.DueDate, A.PurchaseAgent, A.CurrencyCode, A.SupplierDNNo, A.DisplayTerm, A.NetTotal, A.LocalNetTotal, A.Outstanding, B.CurrencySymbol, A.CurrencyRate, A.RevalueRate, A.LastModified, A.LastModifiedUserID, A.CreatedTimeStamp, A.CreatedUserID "
                    + "UNION ALL "
                    + "SELECT " + ReportBuilderString()
                    + "A.DocKey, A.DocNo, A.CreditorCode, A.Description, A.DocDate, A.DueDate, A.PurchaseAgent, A.CurrencyCode, A.SupplierDNNo AS SupplierDocNo, DocType = 'DN', A.DisplayTerm, A.NetTotal AS Amount, A.LocalNetTotal AS LocalAmount, 0.0 AS Outstanding, B.CurrencySymbol, -SUM(ISNULL(D.LocalInvoiceAmt, 0)) AS LocalOutstanding, LocalCurrencyRate = CASE WHEN A.RevalueRate IS NOT NULL THEN A.RevalueRate ELSE A.CurrencyRate END, A.LastModified, A.LastModifiedUserID, A.CreatedTimeStamp, A.CreatedUserID "
                    + "FROM APDN A INNER JOIN Creditor ON A.CreditorCode = Creditor.AccNo LEFT OUTER JOIN Currency B ON A.CurrencyCode = B.CurrencyCode LEFT OUTER JOIN APCNKnockOff C ON A.DocKey = C.KnockOffDocKey LEFT OUTER JOIN APCNKnockOffDetail D ON C.KnockOffKey = D.KnockOffKey "
                    + "WHERE A.DocDate <= @ReportDate AND A.Cancelled = 'F' "
                    + whereSql
                    + "GROUP BY A.DocKey, A.DocNo, A.CreditorCode, A.Description, A.DocDate, A.DueDate, A.PurchaseAgent, A.CurrencyCode, A.SupplierDNNo, A.DisplayTerm, A.NetTotal, A.LocalNetTotal, A.Outstanding, B.CurrencySymbol, A.CurrencyRate, A.RevalueRate, A.LastModified, A.LastModifiedUserID, A.CreatedTimeStamp, A.CreatedUserID "
                    + "UNION ALL "
                    + "SELECT " + ReportBuilderString()
                    + "A.DocKey, A.DocNo, A.CreditorCode, A.Description, A.DocDate, A.DueDate, A.PurchaseAgent, A.CurrencyCode, A.SupplierDNNo AS SupplierDocNo, DocType = 'DN', A.DisplayTerm, A.NetTotal AS Amount, A.LocalNetTotal AS LocalAmount, 0.0 AS Outstanding, B.CurrencySymbol, -SUM(ISNULL(D.LocalInvoiceAmt, 0)) AS LocalOutstanding, LocalCurrencyRate = CASE WHEN A.RevalueRate IS NOT NULL THEN A.RevalueRate ELSE A.CurrencyRate END, A.LastModified, A.LastModifiedUserID, A.CreatedTimeStamp, A.CreatedUserID "
                    + "FROM APDN A INNER JOIN Creditor ON A.CreditorCode = Creditor.AccNo LEFT OUTER JOIN Currency B ON A.CurrencyCode = B.CurrencyCode LEFT OUTER JOIN APContraKnockOff C ON A.DocKey = C.KnockOffDocKey LEFT OUTER JOIN APContraKnockOffDetail D ON C.KnockOffKey = D.KnockOffKey "
                    + "WHERE A.DocDate <= @ReportDate AND A.Cancelled = 'F' "
                    + whereSql
                    + "GROUP BY A.DocKey, A.DocNo, A.CreditorCode, A.Description, A.DocDate, A.DueDate, A.PurchaseAgent, A.CurrencyCode, A.SupplierDNNo, A.DisplayTerm, A.NetTotal, A.LocalNetTotal, A.Outstanding, B.CurrencySymbol, A.CurrencyRate, A.RevalueRate, A.LastModified, A.LastModifiedUserID, A.CreatedTimeStamp, A.CreatedUserID "
                    + ") A "
                    + "INNER JOIN Creditor ON A.CreditorCode = Creditor.AccNo "
                    + "GROUP BY A.DocKey, A.DocNo, A.CreditorCode, A.Description, A.DocDate, A.DueDate, A.PurchaseAgent, A.CurrencyCode, A.SupplierDocNo, A.DocType, A.DisplayTerm, A.Amount, A.LocalAmount, A.CurrencySymbol, A.LocalCurrencyRate, Creditor.CompanyName, Creditor.CreditorType, Creditor.AreaCode, Creditor.PurchaseAgent, Creditor.CurrencyCode, Creditor.Phone1, Creditor.RegisterNo, Creditor.NatureOfBusiness, Creditor.WebURL, Creditor.EmailAddress, Creditor.CreditLimit, Creditor.OverDueLimit, A.LastModified, A.LastModifiedUserID, A.CreatedTimeStamp, A.CreatedUserID ";
            }


            // Only in AccountCurrency mode do the ReportBuilderString() columns reach the filled
            // table. In the other mode the outer SELECT lists its own columns and drops them.
            cmd.CommandText = sql;
            cmd.CommandTimeout = myCommandTimeOut;
            try
            {
                cn.Open();
                // The single @ReportDate parameter serves every SELECT in the union. Adding it
                // after Open makes no difference, since parameters are sent only on execution.
                cmd.Parameters.AddWithValue("@ReportDate", myReportDate);
                SqlDataAdapter da = new SqlDataAdapter(cmd);
                da.Fill(myResultDataSet, MAINTRANSACTIONTEMPTABLENAME);
            }
            catch (SqlException ex)
            {
                DataError.HandleSqlException(ex);
            }
            finally
            {
                cn.Close();
                cn.Dispose();
            }

            // DataSet Constraint
            System.Data.DataColumn[] primaryKey = new DataColumn[1];
            // Keying by DocKey lets later steps find a document's row with Rows.Find, and it
            // requires DocKey to be unique in the table. In local mode the outer GROUP BY folds a
            // document's inner rows into one.
            primaryKey[0] = myResultDataSet.Tables[MAINTRANSACTIONTEMPTABLENAME].Columns["DocKey"];
            myResultDataSet.Tables[MAINTRANSACTIONTEMPTABLENAME].PrimaryKey = primaryKey;
        }

        protected override void QueryKnockOffDocument()
        {
            SqlConnection cn = new SqlConnection(myDBSetting.ConnectionString);
            SqlCommand cmd = new SqlCommand();
            SqlCommand creditNoteCmd = new SqlCommand();
            SqlCommand contraCmd = new SqlCommand();
            cmd.Connection = cn;
            creditNoteCmd.Connection = cn;
            contraCmd.Connection = cn;

            // This fragment and its parameters belong to cmd, the payment-knock-off query.
            string whereSql = GetWhereSql(cmd, "A.PurchaseAgent");
            if (whereSql.Length != 0)
            {
                whereSql = "AND " + whereSql;
            }
            
            string sql;
            // AccountCurrency takes the single-currency form. Every other MultiCurrencyMethod
            // value takes the local-currency form.
            if (myMultiCurrencyMethod == MultiCurrencyMethod.AccountCurrency)
            {
                // Sums C.Amount over all qualifying payment knock-offs per document. The INNER
                // JOIN to APPayment D keeps only knock-offs whose DocKey has an APPayment row,
                // even though no column of D is selected. The LEFT join to Currency keeps
                // documents whose currency has no Currency row, with a null symbol.
                sql = "SELECT " + ReportBuilderString()
                    + "A.DocKey, A.DocNo, A.CreditorCode, A.DocDate, A.DueDate, A.PurchaseAgent, A.CurrencyCode, A.SupplierInvoiceNo AS SupplierDocNo, DocType = 'IN', A.DisplayTerm, A.NetTotal AS Amount, SUM(C.Amount) AS Outstanding, A.CreditorCode AS GroupCreditorCode, Creditor.CompanyName, Creditor.CreditorType, Creditor.AreaCode, E.CurrencySymbol, Creditor.PurchaseAgent AS CreditorPurchaseAgent, Creditor.CurrencyCode AS CreditorCurrencyCode, Creditor.Phone1, Creditor.RegisterNo, Creditor.NatureOfBusiness, Creditor.WebURL, Creditor.EmailAddress, Creditor.CreditLimit, Creditor.OverDueLimit "
                    + "FROM APInvoice A INNER JOIN Creditor ON A.CreditorCode = Creditor.AccNo INNER JOIN APPaymentKnockOff C ON A.DocKey = C.KnockOffDocKey INNER JOIN APPayment D ON C.DocKey = D.DocKey LEFT OUTER JOIN Currency E ON A.CurrencyCode = E.CurrencyCode "
                    + "WHERE A.DocDate <= @ReportDate AND C.GainLossDate > @ReportDate "
                    + whereSql
                    + "GROUP BY A.DocKey, A.DocNo, A.CreditorCode, A.DocDate, A.DueDate, A.PurchaseAgent, A.CurrencyCode, A.SupplierInvoiceNo, A.DisplayTerm, A.NetTotal, Creditor.CompanyName, Creditor.CreditorType, E.CurrencySymbol, Creditor.AreaCode, Creditor.PurchaseAgent, Creditor.CurrencyCode, Creditor.Phone1, Creditor.RegisterNo, Creditor.NatureOfBusiness, Creditor.WebURL, Creditor.EmailAddress, Creditor.CreditLimit, Creditor.OverDueLimit "
                    + "UNION ALL "
                    + "SELECT " + ReportBuilderString()
                    + "A.DocKey, A.DocNo, A.CreditorCode, A.DocDate, A.DueDate, A.PurchaseAgent, A.CurrencyCode, A.SupplierDNNo AS SupplierDocNo, DocType = 'DN', A.DisplayTerm, A.NetTotal AS Amount, SUM(C.Amount) AS Outstanding, A.CreditorCode AS GroupCreditorCode, Creditor.CompanyName, Creditor.CreditorType, Creditor.AreaCode, E.CurrencySymbol, Creditor.PurchaseAgent AS CreditorPurchaseAgent, Creditor.CurrencyCode AS CreditorCurrencyCode, Creditor.Phone1, Creditor.RegisterNo, Creditor.NatureOfBusiness, Creditor.WebURL, Creditor.EmailAddress, Creditor.CreditLimit, Creditor.OverDueLimit "
                    + "FROM APDN A INNER JOIN Creditor ON A.CreditorCode = Creditor.AccNo INNER JOIN APPaymentKnockOff C ON A.DocKey = C.KnockOffDocKey INNER JOIN APPayment D ON C.DocKey = D.DocKey LEFT OUTER JOIN Currency E ON A.CurrencyCode = E.CurrencyCode "
                    + "WHERE A.DocDate <= @ReportDate AND C.GainLossDate > @ReportDate "
                    + whereSql
                    + "GROUP BY A.DocKey, A.DocNo, A.CreditorCode, A.DocDate, A.DueDate, A.PurchaseAgent, A.CurrencyCode, A.SupplierDNNo, A.DisplayTerm, A.NetTotal, Creditor.CompanyName, E.CurrencySymbol, Creditor.CreditorType, Creditor.AreaCode, Creditor.PurchaseAgent, Creditor.CurrencyCode, Creditor.Phone1, Creditor.RegisterNo, Creditor.NatureOfBusiness, Creditor.WebURL, Creditor.EmailAddress, Creditor.CreditLimit, Creditor.OverDueLimit "
                    ;
            }
            else
            {
                // The inner SELECTs group by B.KnockOffKey, so each knock-off's B.Amount is taken
                // once while its detail rows' LocalInvoiceAmt is summed. The outer query then sums
                // across knock-offs per document. Example: two knock-offs of 100 and 50, with
                // detail sums 420 and 210, give Outstanding 150 and LocalOutstanding 630. The
                // INNER JOIN to the detail table drops knock-offs that have no detail rows, and
                // the outer query joins Currency with an INNER JOIN.
                sql = "SELECT A.DocKey, A.DocNo, A.CreditorCode, A.DocDate, A.DueDate, A.PurchaseAgent, A.CurrencyCode, A.SupplierDocNo, A.DocType, A.DisplayTerm, A.Amount, A.LocalAmount, SUM(A.Outstanding) AS Outstanding, SUM(A.LocalOutstanding) AS LocalOutstanding, A.CreditorCode AS GroupCreditorCode, B.CurrencySymbol, Creditor.CompanyName, Creditor.CreditorType, Creditor.AreaCode, Creditor.PurchaseAgent AS CreditorPurchaseAgent, Creditor.CurrencyCode AS CreditorCurrencyCode, Creditor.Phone1, Creditor.RegisterNo, Creditor.NatureOfBusiness, Creditor.WebURL, Creditor.EmailAddress, Creditor.CreditLimit, Creditor.OverDueLimit, A.LocalCurrencyRate "
                    + "FROM (SELECT A.DocKey, A.DocNo, A.CreditorCode, A.DocDate, A.DueDate, A.PurchaseAgent, A.CurrencyCode, A.SupplierInvoiceNo AS SupplierDocNo, DocType = 'IN', A.DisplayTerm, A.NetTotal AS Amount, A.LocalNetTotal AS LocalAmount, B.Amount AS Outstanding, SUM(ISNULL(D.LocalInvoiceAmt, 0)) AS LocalOutstanding, LocalCurrencyRate = CASE WHEN A.RevalueRate IS NOT NULL THEN A.RevalueRate ELSE A.CurrencyRate END "
                    + "FROM APInvoice A INNER JOIN Creditor ON A.CreditorCode = Creditor.AccNo INNER JOIN APPaymentKnockOff B ON A.DocKey = B.KnockOffDocKey INNER JOIN APPayment C ON B.DocKey = C.DocKey INNER JOIN APPaymentKnockOffDetail D ON B.KnockOffKey = D.KnockOffKey "
                    + "WHERE A.DocDate <= @ReportDate AND B.GainLossDate > @ReportDate "
                    + whereSql
                    + "GROUP BY A.DocKey, A.DocNo, A.CreditorCode, A.DocDate, A.DueDate, A.PurchaseAgent, A.CurrencyCode, A.SupplierInvoiceNo, A.DisplayTerm, A.NetTotal, A.LocalNetTotal, B.KnockOffKey, B.Amount, A.RevalueRate, A.CurrencyRate "
                    + "UNION ALL "
                    + "SELECT A.DocKey, A.DocNo, A.CreditorCode, A.DocDate, A.DueDate, A.PurchaseAgent, A.CurrencyCode, A.SupplierDNNo AS SupplierDocNo, DocType = 'DN', A.DisplayTerm, A.NetTotal AS Amount, A.LocalNetTotal AS LocalAmount, B.Amount AS Outstanding, SUM(ISNULL(D.LocalInvoiceAmt, 0)) AS LocalOutstanding, LocalCurrencyRate = CASE WHEN A.RevalueRate IS NOT NULL THEN A.RevalueRate ELSE A.CurrencyRate END "
                    + "FROM APDN A INNER JOIN Creditor ON A.CreditorCode = Creditor.AccNo INNER JOIN APPaymentKnockOff B ON A.DocKey = B.KnockOffDocKey INNER JOIN APPayment C ON B.DocKey = C.DocKey INNER JOIN APPaymentKnockOffDetail D ON B.KnockOffKey = D.KnockOffKey "
                    + "WHERE A.DocDate <= @ReportDate AND B.GainLossDate > @ReportDate "
                    + whereSql
                    + "GROUP BY A.DocKey, A.DocNo, A.CreditorCode, A.DocDate, A.DueDate, A.PurchaseAgent, A.CurrencyCode, A.SupplierDNNo, A.DisplayTerm, A.NetTotal, A.LocalNetTotal, B.KnockOffKey, B.Amount, A.RevalueRate, A.CurrencyRate "
                    + ") A "
                    + "INNER JOIN Creditor ON A.CreditorCode = Creditor.AccNo "
                    + "INNER JOIN Currency B ON A.CurrencyCode = B.CurrencyCode "
                    + "GROUP BY A.DocKey, A.DocNo, A.CreditorCode, A.DocDate, A.DueDate, A.PurchaseAgent, A.CurrencyCode, A.SupplierDocNo, A.DocType, A.DisplayTerm, A.Amount, A.LocalAmount, B.CurrencySymbol, Creditor.CompanyName, Creditor.CreditorType, Creditor.AreaCode, Creditor.PurchaseAgent, Creditor.CurrencyCode, Creditor.Phone1, Creditor.RegisterNo, Creditor.NatureOfBusiness, Creditor.WebURL, Creditor.EmailAddress, Creditor.CreditLimit, Creditor.OverDueLimit, A.LocalCurrencyRate ";
            }

            cmd.CommandText = sql;
            cmd.CommandTimeout = myCommandTimeOut;

            // creditNoteCmd gets its own copy of the filter parameters.
            string creditNoteWhere = GetWhereSql(creditNoteCmd, "A.PurchaseAgent");
            if (creditNoteWhere.Length != 0)
            {
                creditNoteWhere = "AND " + creditNoteWhere;
            }

            string creditNoteSql;
            if (myMultiCurrencyMethod == MultiCurrencyMethod.AccountCurrency)
            {
                // Has the same shape as the payment query, with APCNKnockOff and APCN in place of
                // APPaymentKnockOff and APPayment. The rows go to CNTRANSACTIONTABLENAME.
                creditNoteSql = "SELECT " + ReportBuilderString()
                    + "A.DocKey, A.DocNo, A.CreditorCode, A.DocDate, A.DueDate, A.PurchaseAgent, A.CurrencyCode, A.SupplierInvoiceNo AS SupplierDocNo, DocType = 'IN', A.DisplayTerm, A.NetTotal AS Amount, SUM(C.Amount) AS Outstanding, A.CreditorCode AS GroupCreditorCode, Creditor.CompanyName, Creditor.CreditorType, Creditor.AreaCode, E.CurrencySymbol, Creditor.PurchaseAgent AS CreditorPurchaseAgent, Creditor.CurrencyCode AS CreditorCurrencyCode, Creditor.Phone1, Creditor.RegisterNo, Creditor.NatureOfBusiness, Creditor.WebURL, Creditor.EmailAddress, Creditor.CreditLimit, Creditor.OverDueLimit "
                    + "FROM APInvoice A INNER JOIN Creditor ON A.CreditorCode = Creditor.AccNo INNER JOIN APCNKnockOff C ON A.DocKey = C.KnockOffDocKey INNER JOIN APCN D ON C.DocKey = D.DocKey LEFT OUTER JOIN Currency E ON A.CurrencyCode = E.CurrencyCode "
                    + "WHERE A.DocDate <= @ReportDate AND C.GainLossDate > @ReportDate "
                    + creditNoteWhere
                    + "GROUP BY A.DocKey, A.DocNo, A.CreditorCode, A.DocDate, A.DueDate, A.PurchaseAgent, A.CurrencyCode, A.SupplierInvoiceNo, A.DisplayTerm, A.NetTotal, Creditor.CompanyName, E.CurrencySymbol, Creditor.CreditorType, Creditor.AreaCode, Creditor.PurchaseAgent, Creditor.CurrencyCode, Creditor.Phone1, Creditor.RegisterNo, Creditor.NatureOfBusiness, Creditor.WebURL, Creditor.EmailAddress, Creditor.CreditLimit, Creditor.OverDueLimit "
                    + "UNION ALL "
                    + "SELECT " + ReportBuilderString()
                    + "A.DocKey, A.DocNo, A.CreditorCode, A.DocDate, A.DueDate, A.PurchaseAgent, A.CurrencyCode, A.SupplierDNNo AS SupplierDocNo, DocType = 'DN', A.DisplayTerm, A.NetTotal AS Amount, SUM(C.Amount) AS Outstanding, A.CreditorCode AS GroupCreditorCode, Creditor.CompanyName, Creditor.CreditorType, Creditor.AreaCode, E.CurrencySymbol, Creditor.PurchaseAgent AS CreditorPurchaseAgent, Creditor.CurrencyCode AS CreditorCurrencyCode, Creditor.Phone1, Creditor.RegisterNo, Creditor.NatureOfBusiness, Creditor.WebURL, Creditor.EmailAddress, Creditor.CreditLimit, Creditor.OverDueLimit "
                    + "FROM APDN A INNER JOIN Creditor ON A.CreditorCode = Creditor.AccNo INNER JOIN APCNKnockOff C ON A.DocKey = C.KnockOffDocKey INNER JOIN APCN D ON C.DocKey = D.DocKey LEFT OUTER JOIN Currency E ON A.CurrencyCode = E.CurrencyCode "
                    + "WHERE A.DocDate <= @ReportDate AND C.GainLossDate > @ReportDate "
                    + creditNoteWhere
                    + "GROUP BY A.DocKey, A.DocNo, A.CreditorCode, A.DocDate, A.DueDate, A.PurchaseAgent, A.CurrencyCode, A.SupplierDNNo, A.DisplayTerm, A.NetTotal, Creditor.CompanyName, E.CurrencySymbol, Creditor.CreditorType, Creditor.AreaCode, Creditor.PurchaseAgent, Creditor.CurrencyCode, Creditor.Phone1, Creditor.RegisterNo, Creditor.NatureOfBusiness, Creditor.WebURL, Creditor.EmailAddress, Creditor.CreditLimit, Creditor.OverDueLimit "
                    ;
            }
            else
            {
                // The local-currency APCN form. Like the payment form, it groups per knock-off
                // before summing per document, so B.Amount is not multiplied by the number of
                // detail rows.
                creditNoteSql = "SELECT A.DocKey, A.DocNo, A.CreditorCode, A.DocDate, A.DueDate, A.PurchaseAgent, A.CurrencyCode, A.SupplierDocNo, A.DocType, A.DisplayTerm, A.Amount, A.LocalAmount, SUM(A.Outstanding) AS Outstanding, SUM(A.LocalOutstanding) AS LocalOutstanding, A.CreditorCode AS GroupCreditorCode, B.CurrencySymbol, Creditor.CompanyName, Creditor.CreditorType, Creditor.AreaCode, Creditor.PurchaseAgent AS CreditorPurchaseAgent, Creditor.CurrencyCode AS CreditorCurrencyCode, Creditor.Phone1, Creditor.RegisterNo, Creditor.NatureOfBusiness, Creditor.WebURL, Creditor.EmailAddress, Creditor.CreditLimit, Creditor.OverDueLimit, A.LocalCurrencyRate "
                    + "FROM (SELECT A.DocKey, A.DocNo, A.CreditorCode, A.DocDate, A.DueDate, A.PurchaseAgent, A.CurrencyCode, A.SupplierInvoiceNo AS SupplierDocNo, DocType = 'IN', A.DisplayTerm, A.NetTotal AS Amount, A.LocalNetTotal AS LocalAmount, B.Amount AS Outstanding, SUM(ISNULL(D.LocalInvoiceAmt, 0)) AS LocalOutstanding, LocalCurrencyRate = CASE WHEN A.RevalueRate IS NOT NULL THEN A.RevalueRate ELSE A.CurrencyRate END "
                    + "FROM APInvoice A INNER JOIN Creditor ON A.CreditorCode = Creditor.AccNo INNER JOIN APCNKnockOff B ON A.DocKey = B.KnockOffDocKey INNER JOIN APCN C ON B.DocKey = C.DocKey INNER JOIN APCNKnockOffDetail D ON B.KnockOffKey = D.KnockOffKey "
                    + "WHERE A.DocDate <= @ReportDate AND B.GainLossDate > @ReportDate "
                    + whereSql
                    + "GROUP BY A.DocKey, A.DocNo, A.CreditorCode, A.DocDate, A.DueDate, A.PurchaseAgent, A.CurrencyCode, A.SupplierInvoiceNo, A.DisplayTerm, A.NetTotal, A.LocalNetTotal, B.KnockOffKey, B.Amount, A.RevalueRate, A.CurrencyRate "
                    + "UNION ALL "
                    + "SELECT A.DocKey, A.DocNo, A.CreditorCode, A.DocDate, A.DueDate, A.PurchaseAgent, A.CurrencyCode, A.SupplierDNNo AS SupplierDocNo, DocType = 'DN', A.DisplayTerm, A.NetTotal AS Amount, A.LocalNetTotal AS LocalAmount, B.Amount AS Outstanding, SUM(ISNULL(D.LocalInvoiceAmt, 0)) AS LocalOutstanding, LocalCurrencyRate = CASE WHEN A.RevalueRate IS NOT NULL THEN A.RevalueRate ELSE A.CurrencyRate END "
                    + "FROM APDN A INNER JOIN Creditor ON A.CreditorCode = Creditor.AccNo INNER JOIN APCNKnockOff B ON A.DocKey = B.KnockOffDocKey INNER JOIN APCN C ON B.DocKey = C.DocKey INNER JOIN APCNKnockOffDetail D ON B.KnockOffKey = D.KnockOffKey "
                    + "WHERE A.DocDate <= @ReportDate AND B.GainLossDate > @ReportDate "
                    + whereSql
                    + "GROUP BY A.DocKey, A.DocNo, A.CreditorCode, A.DocDate, A.DueDate, A.PurchaseAgent, A.CurrencyCode, A.SupplierDNNo, A.DisplayTerm, A.NetTotal, A.LocalNetTotal, B.KnockOffKey, B.Amount, A.RevalueRate, A.CurrencyRate "
                    + ") A "
                    + "INNER JOIN Creditor ON A.CreditorCode = Creditor.AccNo "
                    + "INNER JOIN Currency B ON A.CurrencyCode = B.CurrencyCode "
                    + "GROUP BY A.DocKey, A.DocNo, A.CreditorCode, A.DocDate, A.DueDate, A.PurchaseAgent, A.CurrencyCode, A.SupplierDocNo, A.DocType, A.DisplayTerm, A.Amount, A.LocalAmount, B.CurrencySymbol, Creditor.CompanyName, Creditor.CreditorType, Creditor.AreaCode, Creditor.PurchaseAgent, Creditor.CurrencyCode, Creditor.Phone1, Creditor.RegisterNo, Creditor.NatureOfBusiness, Creditor.WebURL, Creditor.EmailAddress, Creditor.CreditLimit, Creditor.OverDueLimit, A.LocalCurrencyRate ";
            }

            creditNoteCmd.CommandText = creditNoteSql;
            creditNoteCmd.CommandTimeout = myCommandTimeOut;

            // contraCmd gets its own copy of the filter parameters.
            string contraWhere = GetWhereSql(contraCmd, "A.PurchaseAgent");
            if (contraWhere.Length != 0)
            {
                contraWhere = "AND " + contraWhere;
            }

            string contraSql;
            if (myMultiCurrencyMethod == MultiCurrencyMethod.AccountCurrency)
            {
                // The contra form joins APContraKnockOff to ARAPContra by DocKey. Otherwise its
                // columns and grouping match the payment and APCN forms.
                contraSql = "SELECT " + ReportBuilderString()
                    + "A.DocKey, A.DocNo, A.CreditorCode, A.DocDate, A.DueDate, A.PurchaseAgent, A.CurrencyCode, A.SupplierInvoiceNo AS SupplierDocNo, DocType = 'IN', A.DisplayTerm, A.NetTotal AS Amount, SUM(C.Amount) AS Outstanding, A.CreditorCode AS GroupCreditorCode, Creditor.CompanyName, Creditor.CreditorType, Creditor.AreaCode, E.CurrencySymbol, Creditor.PurchaseAgent AS CreditorPurchaseAgent, Creditor.CurrencyCode AS CreditorCurrencyCode, Creditor.Phone1, Creditor.RegisterNo, Creditor.NatureOfBusiness, Creditor.WebURL, Creditor.EmailAddress, Creditor.CreditLimit, Creditor.OverDueLimit "
                    + "FROM APInvoice A INNER JOIN Creditor ON A.CreditorCode = Creditor.AccNo INNER JOIN APContraKnockOff C ON A.DocKey = C.KnockOffDocKey INNER JOIN ARAPContra D ON C.DocKey = D.DocKey LEFT OUTER JOIN Currency E ON A.CurrencyCode = E.CurrencyCode "
                    + "WHERE A.DocDate <= @ReportDate AND C.GainLossDate > @ReportDate "
                    + contraWhere
                    + "GROUP BY A.DocKey, A.DocNo, A.CreditorCode, A.DocDate, A.DueDate, A.PurchaseAgent, A.CurrencyCode, A.SupplierInvoiceNo, A.DisplayTerm, A.NetTotal, Creditor.CompanyName, E.CurrencySymbol, Creditor.CreditorType, Creditor.AreaCode, Creditor.PurchaseAgent, Creditor.CurrencyCode, Creditor.Phone1, Creditor.RegisterNo, Creditor.NatureOfBusiness, Creditor.WebURL, Creditor.EmailAddress, Creditor.CreditLimit, Creditor.OverDueLimit "
                    + "UNION ALL "
                    + "SELECT " + ReportBuilderString()
                    + "A.DocKey, A.DocNo, A.CreditorCode, A.DocDate, A.DueDate, A.PurchaseAgent, A.CurrencyCode, A.SupplierDNNo AS SupplierDocNo, DocType = 'DN', A.DisplayTerm, A.NetTotal AS Amount, SUM(C.Amount) AS Outstanding, A.CreditorCode AS GroupCreditorCode, Creditor.CompanyName, Creditor.CreditorType, Creditor.AreaCode, E.CurrencySymbol, Creditor.PurchaseAgent AS CreditorPurchaseAgent, Creditor.CurrencyCode AS CreditorCurrencyCode, Creditor.Phone1, Creditor.RegisterNo, Creditor.NatureOfBusiness, Creditor.WebURL, Creditor.EmailAddress, Creditor.CreditLimit, Creditor.OverDueLimit "
                    + "FROM APDN A INNER JOIN Creditor ON A.CreditorCode = Creditor.AccNo INNER JOIN APContraKnockOff C ON A.DocKey = C.KnockOffDocKey INNER JOIN ARAPContra D ON C.DocKey = D.DocKey LEFT OUTER JOIN Currency E ON A.CurrencyCode = E.CurrencyCode "
                    + "WHERE A.DocDate <= @ReportDate AND C.GainLossDate > @ReportDate "
                    + contraWhere
                    + "GROUP BY A.DocKey, A.DocNo, A.CreditorCode, A.DocDate, A.DueDate, A.PurchaseAgent, A.CurrencyCode, A.SupplierDNNo, A.DisplayTerm, A.NetTotal, Creditor.CompanyName, E.CurrencySymbol, Creditor.CreditorType, Creditor.AreaCode, Creditor.PurchaseAgent, Creditor.CurrencyCode, Creditor.Phone1, Creditor.RegisterNo, Creditor.NatureOfBusiness, Creditor.WebURL, Creditor.EmailAddress, Creditor.CreditLimit, Creditor.OverDueLimit "
                    ;
            }
            else
            {
                // The local-currency contra form. It groups first per knock-off and then per
                // document, like the other two forms.
                contraSql = "SELECT A.DocKey, A.DocNo, A.CreditorCode, A.DocDate, A.DueDate, A.PurchaseAgent, A.CurrencyCode, A.SupplierDocNo, A.DocType, A.DisplayTerm, A.Amount, A.LocalAmount, SUM(A.Outstanding) AS Outstanding, SUM(A.LocalOutstanding) AS LocalOutstanding, A.CreditorCode AS GroupCreditorCode, B.CurrencySymbol, Creditor.CompanyName, Creditor.CreditorType, Creditor.AreaCode, Creditor.PurchaseAgent AS CreditorPurchaseAgent, Creditor.CurrencyCode AS CreditorCurrencyCode, Creditor.Phone1, Creditor.RegisterNo, Creditor.NatureOfBusiness, Creditor.WebURL, Creditor.EmailAddress, Creditor.CreditLimit, Creditor.OverDueLimit, A.LocalCurrencyRate "
                    + "FROM (SELECT A.DocKey, A.DocNo, A.CreditorCode, A.DocDate, A.DueDate, A.PurchaseAgent, A.CurrencyCode, A.SupplierInvoiceNo AS SupplierDocNo, DocType = 'IN', A.DisplayTerm, A.NetTotal AS Amount, A.LocalNetTotal AS LocalAmount, B.Amount AS Outstanding, SUM(ISNULL(D.LocalInvoiceAmt, 0)) AS LocalOutstanding, LocalCurrencyRate = CASE WHEN A.RevalueRate IS NOT NULL THEN A.RevalueRate ELSE A.CurrencyRate END "
                    + "FROM APInvoice A INNER JOIN Creditor ON A.CreditorCode = Creditor.AccNo INNER JOIN APContraKnockOff B ON A.DocKey = B.KnockOffDocKey INNER JOIN ARAPContra C ON B.DocKey = C.DocKey INNER JOIN APContraKnockOffDetail D ON B.KnockOffKey = D.KnockOffKey "
                    + "WHERE A.DocDate <= @ReportDate AND B.GainLossDate > @ReportDate "
                    + whereSql
                    + "GROUP BY A.DocKey, A.DocNo, A.CreditorCode, A.DocDate, A.DueDate, A.PurchaseAgent, A.CurrencyCode, A.SupplierInvoiceNo, A.DisplayTerm, A.NetTotal, A.LocalNetTotal, B.KnockOffKey, B.Amount, A.RevalueRate, A.CurrencyRate "
                    + "UNION ALL "
                    + "SELECT A.DocKey, A.DocNo, A.CreditorCode, A.DocDate, A.DueDate, A.PurchaseAgent, A.CurrencyCode, A.SupplierDNNo, DocType = 'DN', A.DisplayTerm, A.NetTotal AS Amount, A.LocalNetTotal AS LocalAmount, B.Amount AS Outstanding, SUM(ISNULL(D.LocalInvoiceAmt, 0)) AS LocalOutstanding, LocalCurrencyRate = CASE WHEN A.RevalueRate IS NOT NULL THEN A.RevalueRate ELSE A.CurrencyRate END "
                    + "FROM APDN A INNER JOIN Creditor ON A.CreditorCode = Creditor.AccNo INNER JOIN APContraKnockOff B ON A.DocKey = B.KnockOffDocKey INNER JOIN ARAPContra C ON B.DocKey = C.DocKey INNER JOIN APContraKnockOffDetail D ON B.KnockOffKey = D.KnockOffKey "
                    + "WHERE A.DocDate <= @ReportDate AND B.GainLossDate > @ReportDate "
                    + whereSql
                    + "GROUP BY A.DocKey, A.DocNo, A.CreditorCode, A.DocDate, A.DueDate, A.PurchaseAgent, A.CurrencyCode, A.SupplierDNNo, A.DisplayTerm, A.NetTotal, A.LocalNetTotal, B.KnockOffKey, B.Amount, A.RevalueRate, A.CurrencyRate "
                    + ") A "
                    + "INNER JOIN Creditor ON A.CreditorCode = Creditor.AccNo "
                    + "INNER JOIN Currency B ON A.CurrencyCode = B.CurrencyCode "
                    + "GROUP BY A.DocKey, A.DocNo, A.CreditorCode, A.DocDate, A.DueDate, A.PurchaseAgent, A.CurrencyCode, A.SupplierDocNo, A.DocType, A.DisplayTerm, A.Amount, A.LocalAmount, B.CurrencySymbol, Creditor.CompanyName, Creditor.CreditorType, Creditor.AreaCode, Creditor.PurchaseAgent, Creditor.CurrencyCode, Creditor.Phone1, Creditor.RegisterNo, Creditor.NatureOfBusiness, Creditor.WebURL, Creditor.EmailAddress, Creditor.CreditLimit, Creditor.OverDueLimit, A.LocalCurrencyRate ";
            }

            contraCmd.CommandText = contraSql;
            contraCmd.CommandTimeout = myCommandTimeOut;

            try
            {
                cn.Open();
                // AddWithValue creates a new parameter for each command. A SqlParameter can belong
                // to only one command's collection, so @ReportDate is added three times rather
                // than shared.
                cmd.Parameters.AddWithValue("@ReportDate", myReportDate);
                SqlDataAdapter da = new SqlDataAdapter(cmd);
                // The fills run in order: payment, then APCN, then contra. If one raises a
                // SqlException, the later fills are skipped and tables filled so far keep their
                // rows.
                da.Fill(myResultDataSet, PAYMENTTRANSACTIONTABLENAME);

                creditNoteCmd.Parameters.AddWithValue("@ReportDate", myReportDate);
                SqlDataAdapter creditNoteAdapter = new SqlDataAdapter(creditNoteCmd);
                creditNoteAdapter.Fill(myResultDataSet, CNTRANSACTIONTABLENAME);

                contraCmd.Parameters.AddWithValue("@ReportDate", myReportDate);
                SqlDataAdapter contraAdapter = new SqlDataAdapter(contraCmd);
                contraAdapter.Fill(myResultDataSet, CONTRATRANSACTIONTABLENAME);
            }
            catch (SqlException ex)
            {
                DataError.HandleSqlException(ex);
            }
            finally
            {
                cn.Close();
                cn.Dispose();
            }
        }

        protected override void QueryGainLoss()
        {
            if (myMultiCurrencyMethod != MultiCurrencyMethod.LocalCurrencyByDocument) return;

            SqlConnection cn = new SqlConnection(myDBSetting.ConnectionString);
            SqlCommand cmd = new SqlCommand();
            cmd.Connection = cn;

            // One fragment and one parameter set serve every SELECT below, since all of them run
            // in the single command cmd.
            string whereSql = GetWhereSql(cmd, "A.PurchaseAgent");
            if (whereSql.Length != 0)
            {
                whereSql = "AND " + whereSql;
            }
            
            // The outer query sums the unioned inner rows per DocKey, so a document found in
            // several sources gets one total.
            string sql = "SELECT A.DocKey, SUM(A.GainLoss) AS GainLoss FROM ({0}) A GROUP BY A.DocKey ";
            // Twelve SELECTs: one pair for each knock-off kind (payment, APCN, contra) against
            // each of APInvoice and APDN, with C as the knock-off's source document. The first of
            // a pair counts the local difference when C is dated after @ReportDate but
            // GainLossDate is on or before it. For example, LocalPaymentAmt 4300 minus
            // LocalInvoiceAmt 4200 gives +100. The second counts -100 when C is dated on or before
            // @ReportDate and GainLossDate is after it. It also requires Outstanding above 0, or
            // C's amount differing from its knock-off plus refund (for contra, from
            // APKnockOffAmt). Zero differences are excluded.
            string postDatedKnockOffSql = 
                "SELECT A.DocKey, SUM(D.LocalPaymentAmt - D.LocalInvoiceAmt) AS GainLoss FROM APInvoice A INNER JOIN APPaymentKnockOff B ON A.DocKey = B.KnockOffDocKey INNER JOIN APPayment C ON B.DocKey = C.DocKey INNER JOIN Creditor ON A.CreditorCode = Creditor.AccNo INNER JOIN APPaymentKnockOffDetail D ON B.KnockOffKey = D.KnockOffKey WHERE C.DocDate > @ReportDate AND A.DocDate <= @ReportDate AND B.GainLossDate <= @ReportDate AND (D.LocalPaymentAmt - D.LocalInvoiceAmt) != 0 " + whereSql + "GROUP BY A.DocKey " +
                "UNION ALL " +
                "SELECT A.DocKey, -SUM(D.LocalPaymentAmt - D.LocalInvoiceAmt) AS GainLoss FROM APInvoice A INNER JOIN APPaymentKnockOff B ON A.DocKey = B.KnockOffDocKey INNER JOIN APPayment C ON B.DocKey = C.DocKey INNER JOIN Creditor ON A.CreditorCode = Creditor.AccNo INNER JOIN APPaymentKnockOffDetail D ON B.KnockOffKey = D.KnockOffKey WHERE C.DocDate <= @ReportDate AND A.DocDate <= @ReportDate AND (A.Outstanding > 0 OR C.PaymentAmt != C.KnockOffAmt + C.RefundAmt) AND B.GainLossDate > @ReportDate AND (D.LocalPaymentAmt - D.LocalInvoiceAmt) != 0 " + whereSql + "GROUP BY A.DocKey " +
                "UNION ALL " +
                "SELECT A.DocKey, SUM(D.LocalPaymentAmt - D.LocalInvoiceAmt) AS GainLoss FROM APDN A INNER JOIN APPaymentKnockOff B ON A.DocKey = B.KnockOffDocKey INNER JOIN APPayment C ON B.DocKey = C.DocKey INNER JOIN Creditor ON A.CreditorCode = Creditor.AccNo INNER JOIN APPaymentKnockOffDetail D ON B.KnockOffKey = D.KnockOffKey WHERE C.DocDate > @ReportDate AND A.DocDate <= @ReportDate AND B.GainLossDate <= @ReportDate AND (D.LocalPaymentAmt - D.LocalInvoiceAmt) != 0 " + whereSql + "GROUP BY A.DocKey " +
                "UNION ALL " +
                "SELECT A.DocKey, -SUM(D.LocalPaymentAmt - D.LocalInvoiceAmt) AS GainLoss FROM APDN A INNER JOIN APPaymentKnockOff B ON A.DocKey = B.KnockOffDocKey INNER JOIN APPayment C ON B.DocKey = C.DocKey INNER JOIN Creditor ON A.CreditorCode = Creditor.AccNo INNER JOIN APPaymentKnockOffDetail D ON B.KnockOffKey = D.KnockOffKey WHERE C.DocDate <= @ReportDate AND A.DocDate <= @ReportDate AND (A.Outstanding > 0 OR C.PaymentAmt != C.KnockOffAmt + C.RefundAmt) AND B.GainLossDate > @ReportDate AND (D.LocalPaymentAmt - D.LocalInvoiceAmt) != 0 " + whereSql + "GROUP BY A.DocKey " +
                "UNION ALL " +
                "SELECT A.DocKey, SUM(D.LocalCNAmt - D.LocalInvoiceAmt) AS GainLoss FROM APInvoice A INNER JOIN APCNKnockOff B ON A.DocKey = B.KnockOffDocKey INNER JOIN APCN C ON B.DocKey = C.DocKey INNER JOIN Creditor ON A.CreditorCode = Creditor.AccNo INNER JOIN APCNKnockOffDetail D ON B.KnockOffKey = D.KnockOffKey WHERE C.DocDate > @ReportDate AND A.DocDate <= @ReportDate AND B.GainLossDate <= @ReportDate AND (D.LocalCNAmt - D.LocalInvoiceAmt) != 0 " + whereSql + "GROUP BY A.DocKey " +
                "UNION ALL " +
                "SELECT A.DocKey, -SUM(D.LocalCNAmt - D.LocalInvoiceAmt) AS GainLoss FROM APInvoice A INNER JOIN APCNKnockOff B ON A.DocKey = B.KnockOffDocKey INNER JOIN APCN C ON B.DocKey = C.DocKey INNER JOIN Creditor ON A.CreditorCode = Creditor.AccNo INNER JOIN APCNKnockOffDetail D ON B.KnockOffKey = D.KnockOffKey WHERE C.DocDate <= @ReportDate AND A.DocDate <= @ReportDate AND (A.Outstanding > 0 OR C.NetTotal != C.KnockOffAmt + C.RefundAmt) AND B.GainLossDate > @ReportDate AND (D.LocalCNAmt - D.LocalInvoiceAmt) != 0 " + whereSql + "GROUP BY A.DocKey " +
                "UNION ALL " +
                "SELECT A.DocKey, SUM(D.LocalCNAmt - D.LocalInvoiceAmt) AS GainLoss FROM APDN A INNER JOIN APCNKnockOff B ON A.DocKey = B.KnockOffDocKey INNER JOIN APCN C ON B.DocKey = C.DocKey INNER JOIN Creditor ON A.CreditorCode = Creditor.AccNo INNER JOIN APCNKnockOffDetail D ON B.KnockOffKey = D.KnockOffKey WHERE C.DocDate > @ReportDate AND A.DocDate <= @ReportDate AND B.GainLossDate <= @ReportDate AND (D.LocalCNAmt - D.LocalInvoiceAmt) != 0 " + whereSql + "GROUP BY A.DocKey " +
                "UNION ALL " +
                "SELECT A.DocKey, -SUM(D.LocalCNAmt - D.LocalInvoiceAmt) AS GainLoss FROM APDN A INNER JOIN APCNKnockOff B ON A.DocKey = B.KnockOffDocKey INNER JOIN APCN C ON B.DocKey = C.DocKey INNER JOIN Creditor ON A.CreditorCode = Creditor.AccNo INNER JOIN APCNKnockOffDetail D ON B.KnockOffKey = D.KnockOffKey WHERE C.DocDate <= @ReportDate AND A.DocDate <= @ReportDate AND (A.Outstanding > 0 OR C.NetTotal != C.KnockOffAmt + C.RefundAmt) AND B.GainLossDate > @ReportDate AND (D.LocalCNAmt - D.LocalInvoiceAmt) != 0 " + whereSql + "GROUP BY A.DocKey " +
                "UNION ALL " +
                "SELECT A.DocKey, SUM(D.LocalContraAmt - D.LocalInvoiceAmt) AS GainLoss FROM APInvoice A INNER JOIN APContraKnockOff B ON A.DocKey = B.KnockOffDocKey INNER JOIN ARAPContra C ON B.DocKey = C.DocKey INNER JOIN Creditor ON A.CreditorCode = Creditor.AccNo INNER JOIN APContraKnockOffDetail D ON B.KnockOffKey = D.KnockOffKey WHERE C.DocDate > @ReportDate AND A.DocDate <= @ReportDate AND B.GainLossDate <= @ReportDate AND (D.LocalContraAmt - D.LocalInvoiceAmt) != 0 " + whereSql + "GROUP BY A.DocKey " +
                "UNION ALL " +
                "SELECT A.DocKey, -SUM(D.LocalContraAmt - D.LocalInvoiceAmt) AS GainLoss FROM APInvoice A INNER JOIN APContraKnockOff B ON A.DocKey = B.KnockOffDocKey INNER JOIN ARAPContra C ON B.DocKey = C.DocKey INNER JOIN Creditor ON A.CreditorCode = Creditor.AccNo INNER JOIN APContraKnockOffDetail D ON B.KnockOffKey = D.KnockOffKey WHERE C.DocDate <= @ReportDate AND A.DocDate <= @ReportDate AND (A.Outstanding > 0 OR C.NetTotal != C.APKnockOffAmt) AND B.GainLossDate > @ReportDate AND (D.LocalContraAmt - D.LocalInvoiceAmt) != 0 " + whereSql + "GROUP BY A.DocKey " +
                "UNION ALL " +
                "SELECT A.DocKey, SUM(D.LocalContraAmt - D.LocalInvoiceAmt) AS GainLoss FROM APDN A INNER JOIN APContraKnockOff B ON A.DocKey = B.KnockOffDocKey INNER JOIN ARAPContra C ON B.DocKey = C.DocKey INNER JOIN Creditor ON A.CreditorCode = Creditor.AccNo INNER JOIN APContraKnockOffDetail D ON B.KnockOffKey = D.KnockOffKey WHERE C.DocDate > @ReportDate AND A.DocDate <= @ReportDate AND B.GainLossDate <= @ReportDate AND (D.LocalContraAmt - D.LocalInvoiceAmt) != 0 " + whereSql + "GROUP BY A.DocKey " +
                "UNION ALL " +
                "SELECT A.DocKey, -SUM(D.LocalContraAmt - D.LocalInvoiceAmt) AS GainLoss FROM APDN A INNER JOIN APContraKnockOff B ON A.DocKey = B.KnockOffDocKey INNER JOIN ARAPContra C ON B.DocKey = C.DocKey INNER JOIN Creditor ON A.CreditorCode = Creditor.AccNo INNER JOIN APContraKnockOffDetail D ON B.KnockOffKey = D.KnockOffKey WHERE C.DocDate <= @ReportDate AND A.DocDate <= @ReportDate AND (A.Outstanding > 0 OR C.NetTotal != C.APKnockOffAmt) AND B.GainLossDate > @ReportDate AND (D.LocalContraAmt - D.LocalInvoiceAmt) != 0 " + whereSql + "GROUP BY A.DocKey ";
            // Revaluation rows come from FCRevalueDocument under FCRevalue entries dated on or
            // before @ReportDate. Joining APInvoice or APDN as A keeps only those document types
            // and gives the filter text its A columns. Creditor is joined on the revaluation row's
            // own AccNo.
            string revaluationSql = "SELECT B.DocKey, SUM(B.GainLoss) AS GainLoss FROM FCRevalueDocument B INNER JOIN FCRevalue C ON B.FCRevalueKey = C.FCRevalueKey INNER JOIN APInvoice A ON A.DocKey = B.DocKey INNER JOIN Creditor ON B.AccNo = Creditor.AccNo WHERE C.DocDate <= @ReportDate " + whereSql + "GROUP BY B.DocKey UNION ALL SELECT B.DocKey, SUM(B.GainLoss) AS GainLoss FROM FCRevalueDocument B INNER JOIN FCRevalue C ON B.FCRevalueKey = C.FCRevalueKey INNER JOIN APDN A ON A.DocKey = B.DocKey INNER JOIN Creditor ON B.AccNo = Creditor.AccNo WHERE C.DocDate <= @ReportDate " + whereSql + "GROUP BY B.DocKey ";
            // Unrealized rows use an equality test, so only UnrealizedGainLoss entries whose
            // DocDate equals @ReportDate contribute.
            string unrealizedSql = "SELECT B.DocKey, SUM(B.GainLoss) AS GainLoss FROM UnrealizedGainLossDocument B INNER JOIN UnrealizedGainLoss C ON B.UnrealizedGainLossKey = C.UnrealizedGainLossKey INNER JOIN APInvoice A ON A.DocKey = B.DocKey INNER JOIN Creditor ON B.AccNo = Creditor.AccNo WHERE C.DocDate = @ReportDate " + whereSql + "GROUP BY B.DocKey UNION ALL SELECT B.DocKey, SUM(B.GainLoss) AS GainLoss FROM UnrealizedGainLossDocument B INNER JOIN UnrealizedGainLoss C ON B.UnrealizedGainLossKey = C.UnrealizedGainLossKey INNER JOIN APDN A ON A.DocKey = B.DocKey INNER JOIN Creditor ON B.AccNo = Creditor.AccNo WHERE C.DocDate = @ReportDate " + whereSql + "GROUP BY B.DocKey ";
            // Revaluation and unrealized amounts are always part of the union. The knock-off
            // adjustments are appended only when IsIncludePDCheque is true.
            string gainLossSql = revaluationSql + " UNION ALL " + unrealizedSql;
            if (IsIncludePDCheque) gainLossSql = gainLossSql + " UNION ALL " + postDatedKnockOffSql;


            // string.Format inserts gainLossSql at {0}. Braces inside the inserted text are not
            // interpreted, since only the outer format string is parsed.
            cmd.CommandText = string.Format(sql, gainLossSql);
            cmd.CommandTimeout = myCommandTimeOut;
            // Added once, this parameter serves every SELECT in the formatted text.
            cmd.Parameters.AddWithValue("@ReportDate", myReportDate);

            try
            {
                cn.Open();
                SqlDataAdapter da = new SqlDataAdapter(cmd);
                da.Fill(myResultDataSet, GAINLOSSREVALUETABLENAME);
            }
            catch (SqlException ex)
            {
                DataError.HandleSqlException(ex);
            }
            finally
            {
                cn.Close();
                cn.Dispose();
            }
        }
        
        #endregion Transaction
        #endregion SQL Query
    }
}
