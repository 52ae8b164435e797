/*
 * Builds and runs the SQL Server queries behind a creditor aging report split by purchase agent,
 * and loads the results into the inherited result dataset. Filter helpers turn the creditor, area,
 * currency, creditor type and purchase agent filters, plus the signed-in user's agent restriction,
 * into WHERE fragments. They add their parameters to whichever SqlCommand will run that text.
 * QueryCreditor and GetIsParentCreditor pick the creditors in scope, and QueryTransaction builds
 * one command per query, fills named tables on one shared connection and then calls SetPrimaryKey,
 * which needs those tables present. The purchase agent filter object is shared, and its Prefix is
 * rewritten before each build.
 */
using System;
using System.Text;
using System.Collections;
using System.Data;
using System.Data.SqlClient;

using CYDETOR;
using CYDETOR.Data;
using CYDETOR.Misc;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.ARAP;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.TelroNex.UDF;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.ARAP.Report;

namespace CYDETOR.TelroNex.ARAP.CreditorAgingByAgent
{
    /// <summary>
    /// Supplies the database side of the aging-by-agent report. The filters, options, report date,
    /// table name constants and result dataset are inherited fields, which these overrides read
    /// when they run.
    /// </summary>
    internal class CreditorAgingByAgentSql : CreditorAgingByAgent
    {
        /// <summary>
        /// Shorthand for the non-master form, so the purchase agent filter, the agent IS NOT NULL
        /// test and the user's agent restriction are all included.
        /// </summary>
        private String GetWhereSql(SqlCommand cmd, String purchaseAgentColumnName, String prefixAgent)
        {
            return GetWhereSql(cmd, purchaseAgentColumnName, false, prefixAgent);
        }

        private string GetWhereSql(SqlCommand cmd, String purchaseAgentColumnName, Boolean isMasterTable, String prefixAgent)
        {
            String creditorSql = GetCreditorWhereSql(cmd);

            // Sub-creditor codes are ORed onto the creditor clause only when a creditor filter is
            // set and produced text; with FilterType.All the mySubCreditorCode list is ignored.
            // The parentheses keep the ORs from binding to the AND added below.
            if ((myCreditorFilter.Type != SearchFilter.FilterType.All) && creditorSql.Length != 0)
                creditorSql = "(" + creditorSql + OrParamGenerator(mySubCreditorCode, "CreditorCode", cmd) + ")";

            // Built after the creditor clause on the same command, so both sets of parameters land
            // on cmd together with the text that names them.
            String othersSql = GetOthersWhereSql(cmd, purchaseAgentColumnName, isMasterTable, prefixAgent);

            // When only the creditor clause exists it is returned as is; when only the other
            // filters exist they replace it.
            if ((creditorSql.Length != 0 && (othersSql.Length != 0)))
                creditorSql = "(" + creditorSql + " AND " + othersSql + ")";
            else if (creditorSql.Length == 0 && (othersSql.Length != 0))
                creditorSql = othersSql;

            return creditorSql;
        }

        /// <summary>
        /// Wraps the creditor filter alone in a fresh SearchCriteria so its text can be bracketed
        /// and extended with sub-creditor codes before the other filters are joined.
        /// </summary>
        private String GetCreditorWhereSql(SqlCommand cmd)
        {
            SearchCriteria searchCriteria = new SearchCriteria();
            searchCriteria.AddFilter(myCreditorFilter);
            return searchCriteria.BuildSQL(cmd);
        }


        /// <summary>
        /// Builds the non-creditor part of the fragment. For a non-master query it adds the
        /// purchase agent filter, requires the agent column to be non-null and appends the user's
        /// agent restriction from UserAuthentication. For the master creditor list (isMasterTable
        /// true) those three are left out, so creditors without an agent still appear. When
        /// IsCreditorStatement is set, rows with StatementType 'N' are excluded in both cases.
        /// </summary>
        private String GetOthersWhereSql(SqlCommand cmd, String purchaseAgentColumnName, Boolean isMasterTable, String prefixAgent)
        {
            // The filter object is shared between calls, so the prefix for this query's table
            // alias must be set before BuildSQL. The value stays set afterwards, and whatever the
            // last caller set is what GetIsParentWhereSQL later uses.
            myPurchaseAgentFilter.Prefix = prefixAgent;
            SearchCriteria searchCriteria = new SearchCriteria();
            searchCriteria.AddFilter(myAreaFilter);
            searchCriteria.AddFilter(myCurrencyFilter);
            searchCriteria.AddFilter(myCreditorTypeFilter);

            // The purchase agent filter is only added for queries whose rows carry an agent column
            // under the given prefix.
            if (!isMasterTable)
                searchCriteria.AddFilter(myPurchaseAgentFilter);

            String otherWhereSql = searchCriteria.BuildSQL(cmd);

            // Rows without an agent cannot be grouped under one, so non-master queries require
            // purchaseAgentColumnName to be non-null; when no filter produced text the test stands
            // alone.
            if (!isMasterTable)
            {
                if (otherWhereSql.Length != 0)
                    otherWhereSql = otherWhereSql + "AND " + purchaseAgentColumnName + " IS NOT NULL ";
                else
                    otherWhereSql = purchaseAgentColumnName + " IS NOT NULL ";
            }

            // The restriction comes from the current user's authentication settings and is built
            // for the same column, with its parameters on cmd; it stays empty for master queries.
            String agentIdWhere = String.Empty;
            if (!isMasterTable)
                agentIdWhere = UserAuthentication.GetOrCreate(myDBSetting).FilterAgent.BuildPurchaseAgentSQL(cmd, purchaseAgentColumnName);

            // Same merge rule as above: appended with AND when text already exists, otherwise used
            // alone.
            if (otherWhereSql.Length > 0 && agentIdWhere.Length > 0)
                otherWhereSql = otherWhereSql + "AND " + agentIdWhere;
            else if (agentIdWhere.Length > 0)
                otherWhereSql = agentIdWhere;

            // Added last, so a creditor statement never returns an empty fragment.
            if (IsCreditorStatement)
            {
                if (otherWhereSql.Length > 0)
                    return otherWhereSql + "AND StatementType != 'N' ";
                else
                    return "StatementType != 'N' ";
            }
            else
                return otherWhereSql;
        }

        /// <summary>
        /// Builds the fragment for the PurchaseAgent table itself: the purchase agent filter with
        /// no table prefix, plus the user's agent restriction on purchaseAgentColumnName. Creditor,
        /// area, currency and type filters are not applied to the agent list.
        /// </summary>
        private String GetWhereAgentOnlySql(SqlCommand cmd, String purchaseAgentColumnName)
        {
            // An empty prefix makes the filter refer to the unqualified column, which matches the
            // single-table SELECT on PurchaseAgent; it also overwrites any prefix left by an
            // earlier call.
            myPurchaseAgentFilter.Prefix = "";
            SearchCriteria search = new SearchCriteria();
            search.AddFilter(myPurchaseAgentFilter);
            String result = search.BuildSQL(cmd);

            // The user's restriction uses the column name given by the caller, here the
            // unqualified PurchaseAgent of the agent table.
            String agentIdWhere = UserAuthentication.GetOrCreate(myDBSetting).FilterAgent.BuildPurchaseAgentSQL(cmd, purchaseAgentColumnName);


            // Either part may be empty; an empty result means the agent master gets no WHERE at
            // all.
            if (result.Length > 0 && agentIdWhere.Length > 0)
                result = result + "AND " + agentIdWhere;
            else if (agentIdWhere.Length > 0)
                result = agentIdWhere;

            return result;        
        }


        private String OrParamGenerator(ArrayList item, String name, SqlCommand cmd)
        {
            StringBuilder paras = new StringBuilder();
            for (int i = 0; i < item.Count; i++)
            {
                // Each item is sent as its ToString text, under a name made unique by its position
                // in the list.
                string paramName = "@" + name + i;
                paras.Append(" OR Creditor.AccNo = " + paramName);
                cmd.Parameters.AddWithValue(paramName, item[i].ToString());
            }
            return paras.ToString();
        }

        /// <summary>
        /// Returns the extra LocalOutstanding column for returned-cheque queries, or an empty
        /// string under MultiCurrencyMethod.PM so that no such column is selected. Example:
        /// prefixes B and A with sign '-' give ', -(B.PaymentAmt * A.ToHomeRate) AS
        /// LocalOutstanding '. The leading comma lets it follow the last select column, and the
        /// trailing space keeps it apart from the FROM that follows.
        /// </summary>
        private String ReturnChequeAmount(string prefixDetail, string prefixMaster, string sign)
        {
            string localOutstandingAmount = string.Empty;

            if (myMultiCurrencyMethod != MultiCurrencyMethod.PM) //MC3 or MC2
                localOutstandingAmount = ", " + sign + "(" + prefixDetail + ".PaymentAmt * " + prefixMaster + ".ToHomeRate) AS LocalOutstanding ";

            return localOutstandingAmount;
        }


        #region Query Data Methods

        /// <summary>
        /// Takes no arguments; every input is read from inherited fields when the query methods
        /// run.
        /// </summary>
        internal CreditorAgingByAgentSql()
        {

        }

        /// <summary>
        /// Loads the AccNo of every creditor that passes the report filters into
        /// myFilterCreditorCode, optionally only group companies. The list is recreated first, so a
        /// second call replaces the earlier result instead of extending it. Values are read with
        /// GetString(0), which expects AccNo to be a non-null string.
        /// </summary>
        protected override void QueryCreditor(Boolean isGroupCreditorOnly)
        {
            myFilterCreditorCode = new ArrayList();

            SqlConnection conn = new SqlConnection(myDBSetting.ConnectionString);
            SqlCommand cmd = new SqlCommand();
            cmd.Connection = conn;


            String strSql = "SELECT AccNo FROM Creditor ";

            // Uses the non-master form on the Creditor table, so creditors without a PurchaseAgent
            // are excluded and the user's agent restriction applies.
            String creditorWhereSql = GetWhereSql(cmd, "PurchaseAgent", "Creditor");

            // Four cases: filters plus group-only give both conditions, filters alone give just
            // the filters, group-only alone gives just the IsGroupCompany test, and neither leaves
            // the query unfiltered.
            if (creditorWhereSql.Length > 0)
            {
                if (isGroupCreditorOnly)
                    strSql = strSql + "WHERE " + creditorWhereSql + " AND IsGroupCompany = 'T' ";
                else
                    strSql = strSql + "WHERE " + creditorWhereSql;
            }
            else
            {
                if (isGroupCreditorOnly)
                    strSql = strSql + "WHERE IsGroupCompany = 'T' ";
            }

            cmd.CommandText = strSql;
            cmd.CommandTimeout = myCommandTimeOut;
            conn.Open();
            try
            {

                SqlDataReader reader = cmd.ExecuteReader();
                while (reader.Read())
                    myFilterCreditorCode.Add(reader.GetString(0));

                reader.Close();
            }
            catch (SqlException e)
            {
                // SQL errors go to DataError.HandleSqlException; the finally block closes and
                // disposes the connection for every outcome of the try, including other exception
                // types.
                DataError.HandleSqlException(e);
            }
            finally
            {
                conn.Close();
                conn.Dispose();
            }
        }

        /// <summary>
        /// Looks up name, currency and group flag for a given set of creditor codes. The codes
        /// travel as one string parameter built by StringHelper.ToList2String and are expanded on
        /// the server by the LIST2 table function, so the list length does not change the number of
        /// SQL parameters. ToArray(typeof(string)) needs every element to be a string, otherwise
        /// the conversion throws before any query runs.
        /// </summary>
        protected override DataTable QueryIsParentCreditor(ArrayList creditorCode)
        {
            string strSql = "SELECT AccNo, IsGroupCompany, CompanyName, CurrencyCode FROM Creditor WHERE AccNo IN (SELECT * FROM LIST2(@CreditorList))";

            DataTable dt = myDBSetting.GetDataTable(strSql, false, new SqlParameter("@CreditorList", StringHelper.ToList2String((string[])creditorCode.ToArray(typeof(string)))));
            // Keying on AccNo lets callers use Rows.Find with a creditor code, and requires AccNo
            // to be unique in the result.
            DataColumn[] key = new DataColumn[1];
            key[0] = dt.Columns["AccNo"];
            dt.PrimaryKey = key;

            return dt;
        }

        /// <summary>
        /// Builds the parent-creditor filter from all five report filters in one SearchCriteria,
        /// unlike GetWhereSql, which brackets the creditor clause separately and adds the agent
        /// checks. Sub-creditor codes and the user's agent restriction are not included. The
        /// purchase agent filter's Prefix is not set here, so its output depends on the value left
        /// by the last GetOthersWhereSql or GetWhereAgentOnlySql call.
        /// </summary>
        private String GetIsParentWhereSQL(SqlCommand cmd)
        {
            SearchCriteria searchCriteria = new SearchCriteria();
            searchCriteria.AddFilter(myCreditorFilter);
            searchCriteria.AddFilter(myAreaFilter);
            searchCriteria.AddFilter(myCurrencyFilter);
            searchCriteria.AddFilter(myCreditorTypeFilter);
            searchCriteria.AddFilter(myPurchaseAgentFilter);
            string whereSql = searchCriteria.BuildSQL(cmd);

            // When IsShowGroupCompany is false, group companies are dropped with IsGroupCompany =
            // 'F'; when it is true and no filter produced text, an empty string is returned and
            // the caller adds no WHERE.
            if (whereSql.Length > 0)
            {
                if (!IsShowGroupCompany)
                    whereSql += " AND (IsGroupCompany = 'F')";

                return whereSql;
            }
            else
            {
                if (!IsShowGroupCompany)
                    whereSql = "(IsGroupCompany = 'F')";

                return whereSql;
            }
        }

        /// <summary>
        /// Returns the filtered creditors with AccNo, IsGroupCompany, CompanyName and CurrencyCode,
        /// keyed on AccNo so callers can find a creditor by code.
        /// </summary>
        protected override DataTable GetIsParentCreditor()
        {
            SqlConnection conn = new SqlConnection(myDBSetting.ConnectionString);
            SqlCommand cmd = new SqlCommand();
            cmd.Connection = conn;
            string strSql = "SELECT AccNo, IsGroupCompany, CompanyName, CurrencyCode FROM Creditor ";
            String whereSQL = GetIsParentWhereSQL(cmd);

            if (whereSQL.Length > 0)
            {
                strSql = strSql + "WHERE " + whereSQL;
            }

            cmd.CommandText = strSql;
            cmd.CommandTimeout = myCommandTimeOut;

            DataTable groupCreditorDataTable = new DataTable();

            // Open sits inside the try here, so a SqlException raised while connecting also
            // reaches DataError.
            try
            {
                conn.Open();
                // The adapter works on the already open connection and leaves it open, so the
                // finally block stays the one place that closes it.
                SqlDataAdapter adapter = new SqlDataAdapter(cmd);
                adapter.Fill(groupCreditorDataTable);
                DataColumn[] key = new DataColumn[1];
                key[0] = groupCreditorDataTable.Columns["AccNo"];
                groupCreditorDataTable.PrimaryKey = key;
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

            return groupCreditorDataTable;
        }

        /// <summary>
        /// Runs every query the report needs and stores the rows in myResultDataSet. The three
        /// dates open the month-to-date payment window and the month-to-date and year-to-date
        /// invoice windows; the report date itself comes from myReportDate. The queries cover
        /// creditor and agent masters, outstanding documents, knock-offs dated after the report
        /// date that must be undone, returned cheques, monthly and yearly totals, the last payment
        /// and, under MC2, gain and loss rows. All commands share one connection, opened once for
        /// the fills.
        /// </summary>
        protected override void QueryTransaction(DateTime mTDPayDate, DateTime mTDSPADate, DateTime yTDSPADate)
        {
            SqlConnection conn = new SqlConnection(myDBSetting.ConnectionString);
            // Date tests are kept as text so that one choice of date column is reused by the
            // invoice, DN, CN and invoice-total queries. Each ends in a space because the next
            // fragment is appended with no separator.
            String reportDateSql = "A.DocDate <= @ReportDate ";
            String mTDSpaSql = "A.DocDate >= @MTDSPADate ";
            String yTDSpaSql = "A.DocDate >= @YTDSPADate ";

            // With IsUseDocDate2 a document is dated by DocDate2 when present and otherwise by
            // DocDate, so rows with DocDate2 NULL behave as before. Payment, refund and contra
            // queries below write A.DocDate directly and do not follow this switch.
            if (IsUseDocDate2)
            {
                reportDateSql = "ISNULL(A.DocDate2, A.DocDate) <= @ReportDate ";
                mTDSpaSql = "ISNULL(A.DocDate2, A.DocDate) >= @MTDSPADate ";
                yTDSpaSql = "ISNULL(A.DocDate2, A.DocDate) >= @YTDSPADate ";
            }

            #region Get whereSQL
            // Every query gets its own SqlCommand because GetWhereSql adds filter parameters to
            // the command it is given; those parameters must travel with the text built in the
            // same call.
            SqlCommand whereCreditorCmd1 = new SqlCommand();
            SqlCommand whereCreditorCmd2 = new SqlCommand();
            whereCreditorCmd1.Connection = conn;
            whereCreditorCmd2.Connection = conn;
            // The master form leaves out the agent checks, so creditors without an agent, or
            // outside the agent filter, still appear in the creditor master table.
            String whereSQL = GetWhereSql(whereCreditorCmd1, "PurchaseAgent", true, "Creditor");
            // The agent master list is filtered only by the purchase agent filter and the user's
            // agent restriction.
            String whereAgentSQL = GetWhereAgentOnlySql(whereCreditorCmd2, "PurchaseAgent");
            // Group companies are removed from the master list unless IsShowGroupCompany is set;
            // the two branches differ only in whether AND or WHERE introduces the test.
            if (whereSQL.Length != 0)
            {
                whereSQL = "WHERE " + whereSQL;    
                if (!IsShowGroupCompany)
                    whereSQL += " AND IsGroupCompany = 'F'";
            }
            else
            {
                if (!IsShowGroupCompany)
                    whereSQL = "WHERE IsGroupCompany = 'F'";
            }

            // An empty agent fragment leaves the agent master unfiltered.
            if (whereAgentSQL.Length != 0)
                whereAgentSQL = "WHERE " + whereAgentSQL;
            #endregion

            #region Get Data Table

            // User-defined Creditor fields are appended to the master SELECT. Example: two fields
            // FieldA and FieldB give ', Creditor.FieldA, Creditor.FieldB', which lands right after
            // the CreditorTypeDesc column. With none defined the string stays empty and the column
            // list is unchanged.
            string userDefinedFields = string.Empty;
            UDFUtil udfUtil = new CYDETOR.TelroNex.UDF.UDFUtil(myDBSetting);

            foreach (UDFColumn udf in udfUtil.GetUDF("Creditor"))
            {
                userDefinedFields = userDefinedFields + ", Creditor." + udf.FieldName;
            }

            // #0 Master
            string masterSql = "SELECT Creditor.AccNo, Creditor.CompanyName, Creditor.Desc2, Creditor.Phone1, Creditor.Phone2, Creditor.RegisterNo, Creditor.CreditorType, Creditor.NatureOfBusiness, Creditor.WebURL, Creditor.EmailAddress, Creditor.AreaCode, Creditor.Address1, Creditor.Address2, Creditor.Address3, Creditor.Address4, Creditor.DeliverAddr1, Creditor.DeliverAddr2, Creditor.DeliverAddr3, Creditor.DeliverAddr4, Creditor.Fax1, Creditor.Fax2, Creditor.TaxType, Creditor.ExemptNo, Creditor.ExpiryDate, Creditor.Note, Creditor.PriceCategory, Creditor.StatementType, Creditor.DisplayTerm, Creditor.PurchaseAgent, Creditor.CreditLimit, Creditor.OverdueLimit, Creditor.CurrencyCode, B.CurrencySymbol, Creditor.IsGroupCompany, Creditor.AgingOn, Creditor.Attention, Creditor.ContactInfo, D.Description AS AreaDesc, C.PurchaseAgent AS Agent, C.Description AS AgentDesc, C.Desc2 AS AgentDesc2, E.Description AS CreditorTypeDesc " + userDefinedFields + " FROM Creditor INNER JOIN Currency B ON Creditor.CurrencyCode = B.CurrencyCode" + " LEFT OUTER JOIN PurchaseAgent C ON Creditor.PurchaseAgent = C.PurchaseAgent" + " LEFT OUTER JOIN Area D ON Creditor.AreaCode = D.AreaCode LEFT OUTER JOIN CreditorType E ON Creditor.CreditorType = E.CreditorType "+ whereSQL;
            // #1 MasterAgent
            string masterAgentSql = "SELECT PurchaseAgent, Description, Desc2 FROM PurchaseAgent " + whereAgentSQL;
            // Both master commands already hold their filter parameters from the calls above;
            // neither query uses @ReportDate, so no date parameter is added.
            whereCreditorCmd1.CommandText = masterSql;
            whereCreditorCmd2.CommandText = masterAgentSql;
            whereCreditorCmd1.CommandTimeout = myCommandTimeOut;
            whereCreditorCmd2.CommandTimeout = myCommandTimeOut;
             
            // #2 Aging Transaction
            SqlCommand agingWhereCmd1 = new SqlCommand();
            // Two aging commands feed one table: the first returns invoices and DN documents, the
            // second returns payments, CNs, refunds and contras.
            SqlCommand agingWhereCmd2 = new SqlCommand();
            agingWhereCmd1.Connection = conn;
            agingWhereCmd2.Connection = conn;
            // Invoice and DN rows carry their own PurchaseAgent, so the first filter targets
            // A.PurchaseAgent; payment-side rows take the agent from the Creditor record, so the
            // second targets Creditor.PurchaseAgent.
            string agingWhereSql1 = GetWhereSql(agingWhereCmd1, "A.PurchaseAgent", "A");
            string agingWhereSql2 = GetWhereSql(agingWhereCmd2, "Creditor.PurchaseAgent", "Creditor");
            // The AND prefix is needed because each fragment is appended after fixed conditions;
            // an empty fragment stays empty so nothing dangling is added.
            if (agingWhereSql1.Length != 0) agingWhereSql1 = "AND " + agingWhereSql1;
            if (agingWhereSql2.Length != 0) agingWhereSql2 = "AND " + agingWhereSql2;

            // Under MC2 the invoice query also yields LocalOutstanding. Each document appears in
            // up to three inner branches per type: LocalNetTotal less local payment knock-offs
            // with the real Outstanding, then less local CN amounts with Outstanding 0, then less
            // local contra amounts with Outstanding 0; the outer GROUP BY sums them. Example:
            // Outstanding 300, LocalNetTotal 1000, local payments 400, CN 100, no contra give
            // 300+0+0 = 300 and 600-100-0 = 500. HAVING drops a branch only when its local figure
            // and Outstanding are both zero.
            string agingInvoiceSql;

            // Without MC2 only the stored Outstanding is used: invoices with Outstanding above
            // zero and DN documents with any non-zero Outstanding, not cancelled and dated on or
            // before the report date. IsOverDue is 'T' when DueDate is before the report date. The
            // same agingWhereSql1 text appears in both UNION ALL branches, and both read the
            // parameters on this one command.
            if (myMultiCurrencyMethod != MultiCurrencyMethod.MC2)
                agingInvoiceSql = "SELECT A.DocKey, A.DocNo, A.CreditorCode, A.CreditorCode AS GroupCreditorCode, A.DocDate, ISNULL(A.DocDate2, A.DocDate) AS DocDate2, A.DisplayTerm, A.Description, A.PurchaseAgent, A.CurrencyCode, A.CurrencyRate, A.SupplierInvoiceNo AS SupplierDocNo, DocType = 'IN', A.Outstanding, A.DueDate, A.AgingDate, IsOverDue = CASE WHEN A.DueDate < @ReportDate THEN 'T' ELSE 'F' END FROM APInvoice A INNER JOIN Creditor ON A.CreditorCode = Creditor.AccNo WHERE A.Outstanding > 0 AND " + reportDateSql + "AND A.Cancelled = 'F' " + agingWhereSql1 + "UNION ALL SELECT A.DocKey, A.DocNo, A.CreditorCode, A.CreditorCode AS GroupCreditorCode, A.DocDate, ISNULL(A.DocDate2, A.DocDate) AS DocDate2, A.DisplayTerm, A.Description, A.PurchaseAgent, A.CurrencyCode, A.CurrencyRate, A.SupplierDNNo AS SupplierDocNo, DocType = 'DN', A.Outstanding, A.DueDate, A.AgingDate, IsOverDue = CASE WHEN A.DueDate < @ReportDate THEN 'T' ELSE 'F' END FROM APDN A INNER JOIN Creditor ON A.CreditorCode = Creditor.AccNo WHERE A.Outstanding != 0 AND " + reportDateSql + "AND A.Cancelled = 'F' " + agingWhereSql1;
            else
                agingInvoiceSql = "SELECT DocKey, DocNo, CreditorCode, CreditorCode AS GroupCreditorCode, DocDate, DocDate2, DisplayTerm, Description, PurchaseAgent, CurrencyCode, A.CurrencyRate, SupplierDocNo, DocType, DueDate, AgingDate, IsOverDue = CASE WHEN DueDate < @ReportDate THEN 'T' ELSE 'F' END, SUM(Outstanding) AS Outstanding, SUM(LocalOutstanding) AS LocalOutstanding FROM (SELECT A.DocKey, A.DocNo, A.CreditorCode, A.DocDate, ISNULL(A.DocDate2, A.DocDate) AS DocDate2, A.DisplayTerm, A.Description, A.PurchaseAgent, A.CurrencyCode, A.CurrencyRate, A.SupplierInvoiceNo AS SupplierDocNo, DocType = 'IN', A.Outstanding, A.DueDate, A.AgingDate, (A.LocalNetTotal - SUM(ISNULL(C.LocalPaymentAmt, 0))) AS LocalOutstanding FROM APInvoice A INNER JOIN Creditor ON A.CreditorCode = Creditor.AccNo LEFT OUTER JOIN APPaymentKnockOff B ON A.DocKey = B.KnockOffDocKey LEFT OUTER JOIN APPaymentKnockOffDetail C ON B.KnockOffKey = C.KnockOffKey WHERE " + reportDateSql + "AND A.Cancelled = 'F' " + agingWhereSql1 + " GROUP BY A.DocKey, A.DocNo, A.CreditorCode, A.DocDate, ISNULL(A.DocDate2, A.DocDate), A.DisplayTerm, A.Description, A.PurchaseAgent, A.CurrencyCode, A.CurrencyRate, A.SupplierInvoiceNo, A.Outstanding, A.DueDate, A.AgingDate, A.LocalNetTotal HAVING NOT ((A.LocalNetTotal - SUM(ISNULL(C.LocalPaymentAmt, 0))) = 0 AND A.Outstanding = 0) UNION ALL SELECT A.DocKey, A.DocNo, A.CreditorCode, A.DocDate, ISNULL(A.DocDate2, A.DocDate) AS DocDate2, A.DisplayTerm, A.Description, A.PurchaseAgent, A.CurrencyCode, A.CurrencyRate, A.SupplierInvoiceNo AS SupplierDocNo, DocType = 'IN', 0.0 AS Outstanding, A.DueDate, A.AgingDate, -SUM(ISNULL(E.LocalCNAmt, 0)) AS LocalOutstanding FROM APInvoice A INNER JOIN Creditor ON A.CreditorCode = Creditor.AccNo LEFT OUTER JOIN APCNKnockOff D ON A.DocKey = D.KnockOffDocKey LEFT OUTER JOIN APCNKnockOffDetail E ON D.KnockOffKey = E.KnockOffKey WHERE " + reportDateSql + "AND A.Cancelled = 'F' " + agingWhereSql1 + " GROUP BY A.DocKey, A.DocNo, A.CreditorCode, A.DocDate, ISNULL(A.DocDate2, A.DocDate), A.DisplayTerm, A.Description, A.PurchaseAgent, A.CurrencyCode, A.CurrencyRate, A.SupplierInvoiceNo, A.Outstanding, A.DueDate, A.AgingDate HAVING NOT (SUM(ISNULL(E.LocalCNAmt, 0)) = 0 AND A.Outstanding = 0) UNION ALL SELECT A.DocKey, A.DocNo, A.CreditorCode, A.DocDate, ISNULL(A.DocDate2, A.DocDate) AS DocDate2, A.DisplayTerm, A.Description, A.PurchaseAgent, A.CurrencyCode, A.CurrencyRate, A.SupplierInvoiceNo AS SupplierDocNo, DocType = 'IN', 0.0 AS Outstanding, A.DueDate, A.AgingDate, -SUM(ISNULL(G.LocalContraAmt, 0)) AS LocalOutstanding FROM APInvoice A INNER JOIN Creditor ON A.CreditorCode = Creditor.AccNo LEFT OUTER JOIN APContraKnockOff F ON A.DocKey = F.KnockOffDocKey LEFT OUTER JOIN APContraKnockOffDetail G ON F.KnockOffKey = G.KnockOffKey WHERE " + reportDateSql + "AND A.Cancelled = 'F' " + agingWhereSql1 + " GROUP BY A.DocKey, A.DocNo, A.CreditorCode, A.DocDate, ISNULL(A.DocDate2, A.DocDate), A.DisplayTerm, A.Description, A.PurchaseAgent, A.CurrencyCode, A.CurrencyRate, A.SupplierInvoiceNo, A.Outstanding, A.DueDate, A.AgingDate HAVING NOT (SUM(ISNULL(G.LocalContraAmt, 0)) = 0 AND A.Outstanding = 0) UNION ALL SELECT A.DocKey, A.DocNo, A.CreditorCode, A.DocDate, ISNULL(A.DocDate2, A.DocDate) AS DocDate2, A.DisplayTerm, A.Description, A.PurchaseAgent, A.CurrencyCode, A.CurrencyRate, A.SupplierDNNo AS SupplierDocNo, DocType = 'DN', A.Outstanding, A.DueDate, A.AgingDate, (A.LocalNetTotal - SUM(ISNULL(C.LocalPaymentAmt, 0))) AS LocalOutstanding FROM APDN A INNER JOIN Creditor ON A.CreditorCode = Creditor.AccNo LEFT OUTER JOIN APPaymentKnockOff B ON A.DocKey = B.KnockOffDocKey LEFT OUTER JOIN APPaymentKnockOffDetail C ON B.KnockOffKey = C.KnockOffKey WHERE " + reportDateSql + "AND A.Cancelled = 'F' " + agingWhereSql1 + " GROUP BY A.DocKey, A.DocNo, A.CreditorCode, A.DocDate, ISNULL(A.DocDate2, A.DocDate), A.DisplayTerm, A.Description, A.PurchaseAgent, A.CurrencyCode, A.CurrencyRate, A.SupplierDNNo, A.Outstanding, A.DueDate, A.AgingDate, A.LocalNetTotal HAVING NOT ((A.LocalNetTotal - SUM(ISNULL(C.LocalPaymentAmt, 0))) = 0 AND A.Outstanding = 0) UNION ALL SELECT A.DocKey, A.DocNo, A.CreditorCode, A.DocDate, ISNULL(A.DocDate2, A.DocDate) AS DocDate2, A.DisplayTerm, A.Description, A.PurchaseAgent, A.CurrencyCode, A.CurrencyRate, A.SupplierDNNo AS SupplierDocNo, DocType = 'DN', 0.0 AS Outstanding, A.DueDate, A.AgingDate, -SUM(ISNULL(E.LocalCNAmt, 0)) AS LocalOutstanding FROM APDN A INNER JOIN Creditor ON A.CreditorCode = Creditor.AccNo LEFT OUTER JOIN APCNKnockOff D ON A.DocKey = D.KnockOffDocKey LEFT OUTER JOIN APCNKnockOffDetail E ON D.KnockOffKey = E.KnockOffKey WHERE " + reportDateSql + "AND A.Cancelled = 'F' " + agingWhereSql1 + " GROUP BY A.DocKey, A.DocNo, A.CreditorCode, A.DocDate, ISNULL(A.DocDate2, A.DocDate), A.DisplayTerm, A.Description, A.PurchaseAgent, A.CurrencyCode, A.CurrencyRate, A.SupplierDNNo, A.Outstanding, A.DueDate, A.AgingDate HAVING NOT (SUM(ISNULL(E.LocalCNAmt, 0)) = 0 AND A.Outstanding = 0) UNION ALL SELECT A.DocKey, A.DocNo, A.CreditorCode, A.DocDate, ISNULL(A.DocDate2, A.DocDate) AS DocDate2, A.DisplayTerm, A.Description, A.PurchaseAgent, A.CurrencyCode, A.CurrencyRate, A.SupplierDNNo AS SupplierDocNo, DocType = 'DN', 0.0 AS Outstanding, A.DueDate, A.AgingDate, -SUM(ISNULL(G.LocalContraAmt, 0)) AS LocalOutstanding FROM APDN A INNER JOIN Creditor ON A.CreditorCode = Creditor.AccNo LEFT OUTER JOIN APContraKnockOff F ON A.DocKey = F.KnockOffDocKey LEFT OUTER JOIN APContraKnockOffDetail G ON F.KnockOffKey = G.KnockOffKey WHERE " + reportDateSql + "AND A.Cancelled = 'F' " + agingWhereSql1 + " GROUP BY A.DocKey, A.DocNo, A.CreditorCode, A.DocDate, ISNULL(A.DocDate2, A.DocDate), A.DisplayTerm, A.Description, A.PurchaseAgent, A.CurrencyCode, A.CurrencyRate, A.SupplierDNNo, A.Outstanding, A.DueDate, A.AgingDate HAVING NOT (SUM(ISNULL(G.LocalContraAmt, 0)) = 0 AND A.Outstanding = 0) ) A GROUP BY A.DocKey, A.DocNo, A.CreditorCode, A.DocDate, A.DocDate2, A.DisplayTerm, A.Description, A.PurchaseAgent, A.CurrencyCode, A.CurrencyRate, A.SupplierDocNo, A.DocType, A.DueDate, A.AgingDate ";
            // Without MC2, unapplied amounts are listed as signed Outstanding: payments and CNs as
            // the negative of amount less knock-off less refund, contras as the negative of
            // NetTotal less APKnockOffAmt, refunds as positive PaymentAmt less KnockOffAmt.
            // Example: a payment of 1000 with 700 knocked off and 100 refunded gives
            // -(1000-700-100) = -200. Rows whose balance is zero are left out by the inequality
            // tests.
            string agingDbNoteSql;

            // Under MC2 payments and CNs split into two inner branches, the unapplied part and the
            // refunded part, and the outer GROUP BY adds them. Example: payment 1000, knocked off
            // 700, refunded 100 gives -(1000-700) + 100 = -200, the same as the non-MC2 result.
            // Local figures follow the same pattern from the local knock-off and refund details,
            // and each branch is kept only while its local figure is non-zero.
            if (myMultiCurrencyMethod != MultiCurrencyMethod.MC2)
                agingDbNoteSql = "SELECT A.DocKey, A.DocNo, A.CreditorCode, A.CreditorCode AS GroupCreditorCode, A.DocDate, A.DocDate AS DocDate2, A.Description, A.CurrencyCode, A.ToHomeRate AS CurrencyRate, NULL AS SupplierDocNo, DocType = 'OR', -(A.PaymentAmt - A.KnockOffAmt - A.RefundAmt) AS Outstanding, Creditor.PurchaseAgent FROM APPayment A INNER JOIN Creditor ON A.CreditorCode = Creditor.AccNo WHERE A.DocDate <= @ReportDate AND (A.PaymentAmt != A.KnockOffAmt + A.RefundAmt) AND A.Cancelled = 'F'" + agingWhereSql2 + "UNION ALL SELECT A.DocKey, A.DocNo, A.CreditorCode, A.CreditorCode AS GroupCreditorCode, A.DocDate, ISNULL(A.DocDate2, A.DocDate) AS DocDate2, A.Description, A.CurrencyCode, A.CurrencyRate, A.SupplierCNNo AS SupplierDocNo, DocType = 'CN', -(A.NetTotal - A.KnockOffAmt - A.RefundAmt) AS Outstanding, Creditor.PurchaseAgent FROM APCN A INNER JOIN Creditor ON A.CreditorCode = Creditor.AccNo WHERE " + reportDateSql + "AND (A.NetTotal != A.KnockOffAmt + A.RefundAmt) AND A.Cancelled = 'F'" + agingWhereSql2 + "UNION ALL SELECT A.DocKey, A.DocNo, A.CreditorCode, A.CreditorCode AS GroupCreditorCode, A.DocDate, A.DocDate AS DocDate2, A.Description, A.CurrencyCode, A.ToHomeRate AS CurrencyRate, NULL AS SupplierDocNo, DocType = 'RF', (A.PaymentAmt - A.KnockOffAmt) AS Outstanding, Creditor.PurchaseAgent FROM APRefund A INNER JOIN Creditor ON A.CreditorCode = Creditor.AccNo WHERE A.DocDate <= @ReportDate AND (A.PaymentAmt != A.KnockOffAmt) AND A.Cancelled = 'F'" + agingWhereSql2 + "UNION ALL SELECT A.DocKey, A.DocNo, A.CreditorCode, A.CreditorCode AS GroupCreditorCode, A.DocDate, A.DocDate AS DocDate2, A.Description, A.CurrencyCode, A.CurrencyRate, NULL AS SupplierDocNo, DocType = 'CON', -(A.NetTotal - A.APKnockOffAmt) AS Outstanding, Creditor.PurchaseAgent FROM ARAPContra A INNER JOIN Creditor ON A.CreditorCode = Creditor.AccNo WHERE A.DocDate <= @ReportDate AND (A.NetTotal != A.APKnockOffAmt) AND A.Cancelled = 'F'" + agingWhereSql2;
            else
                agingDbNoteSql = "SELECT DocKey, DocNo, CreditorCode, CreditorCode AS GroupCreditorCode, DocDate, DocDate2, Description, CurrencyCode, CurrencyRate, SupplierDocNo, DocType, SUM(Outstanding) AS Outstanding, SUM(LocalOutstanding) AS LocalOutstanding, PurchaseAgent FROM (SELECT A.DocKey, A.DocNo, A.CreditorCode, A.DocDate, A.DocDate AS DocDate2, A.Description, A.CurrencyCode, A.ToHomeRate AS CurrencyRate, NULL AS SupplierDocNo, DocType = 'OR', -(A.PaymentAmt - A.KnockOffAmt) AS Outstanding, -(ISNULL(A.LocalPaymentAmt, 0) - SUM(ISNULL(C.LocalPaymentAmt, 0))) AS LocalOutstanding, Creditor.PurchaseAgent FROM APPayment A INNER JOIN Creditor ON A.CreditorCode = Creditor.AccNo LEFT OUTER JOIN APPaymentKnockOff B ON A.DocKey = B.DocKey LEFT OUTER JOIN APPaymentKnockOffDetail C ON B.KnockOffKey = C.KnockOffKey WHERE A.DocDate <= @ReportDate AND A.Cancelled = 'F' " + agingWhereSql2 + "GROUP BY A.DocKey, A.DocNo, A.CreditorCode, A.DocDate, A.Description, A.CurrencyCode, A.ToHomeRate, A.PaymentAmt, A.KnockOffAmt, A.LocalPaymentAmt, Creditor.PurchaseAgent HAVING (ISNULL(A.LocalPaymentAmt, 0) - SUM(ISNULL(C.LocalPaymentAmt, 0))) != 0 UNION ALL SELECT A.DocKey, A.DocNo, A.CreditorCode, A.DocDate, A.DocDate AS DocDate2, A.Description, A.CurrencyCode, A.ToHomeRate AS CurrencyRate, NULL AS SupplierDocNo, DocType = 'OR', A.RefundAmt AS Outstanding, SUM(ISNULL(E.LocalRefundAmt, 0)) AS LocalOutstanding, Creditor.PurchaseAgent FROM APPayment A INNER JOIN Creditor ON A.CreditorCode = Creditor.AccNo LEFT OUTER JOIN APRefundKnockOff D ON A.DocKey = D.KnockOffDocKey LEFT OUTER JOIN APRefundKnockOffDetail E ON D.KnockOffKey = E.KnockOffKey WHERE A.DocDate <= @ReportDate AND A.Cancelled = 'F' " + agingWhereSql2 + "GROUP BY A.DocKey, A.DocNo, A.CreditorCode, A.DocDate, A.Description, A.CurrencyCode, A.ToHomeRate, A.RefundAmt, Creditor.PurchaseAgent HAVING SUM(ISNULL(E.LocalRefundAmt, 0)) != 0 UNION ALL SELECT A.DocKey, A.DocNo, A.CreditorCode, A.DocDate, ISNULL(A.DocDate2, A.DocDate) AS DocDate2, A.Description, A.CurrencyCode, A.CurrencyRate, A.SupplierCNNo AS SupplierDocNo, DocType = 'CN', -(A.NetTotal - A.KnockOffAmt) AS Outstanding, -(ISNULL(A.LocalNetTotal, 0) - SUM(ISNull(C.LocalCNAmt, 0))) AS LocalOutstanding, Creditor.PurchaseAgent FROM APCN A INNER JOIN Creditor ON A.CreditorCode = Creditor.AccNo LEFT OUTER JOIN APCNKnockOff B ON A.DocKey = B.DocKey LEFT OUTER JOIN APCNKnockOffDetail C ON B.KnockOffKey = C.KnockOffKey WHERE " + reportDateSql + "AND A.Cancelled = 'F' " + agingWhereSql2 + "GROUP BY A.DocKey, A.DocNo, A.CreditorCode, A.DocDate, ISNULL(A.DocDate2, A.DocDate), A.Description, A.CurrencyCode, A.CurrencyRate, A.SupplierCNNo, A.NetTotal, A.KnockOffAmt, A.LocalNetTotal, Creditor.PurchaseAgent HAVING (ISNULL(A.LocalNetTotal, 0) - SUM(ISNull(C.LocalCNAmt, 0))) != 0 UNION ALL SELECT A.DocKey, A.DocNo, A.CreditorCode, A.DocDate, ISNULL(A.DocDate2, A.DocDate) AS DocDate2, A.Description, A.CurrencyCode, A.CurrencyRate, A.SupplierCNNo AS SupplierDocNo, DocType = 'CN', A.RefundAmt AS Outstanding, SUM(ISNULL(E.LocalRefundAmt, 0)) AS LocalOutstanding, Creditor.PurchaseAgent FROM APCN A INNER JOIN Creditor ON A.CreditorCode = Creditor.AccNo LEFT OUTER JOIN APRefundKnockOff D ON A.DocKey = D.KnockOffDocKey LEFT OUTER JOIN APRefundKnockOffDetail E ON D.KnockOffKey = E.KnockOffKey WHERE " + reportDateSql + "AND A.Cancelled = 'F' " + agingWhereSql2 + "GROUP BY A.DocKey, A.DocNo, A.CreditorCode, A.DocDate, ISNULL(A.DocDate2, A.DocDate), A.Description, A.CurrencyCode, A.CurrencyRate, A.SupplierCNNo, A.RefundAmt, Creditor.PurchaseAgent HAVING SUM(ISNULL(E.LocalRefundAmt, 0)) != 0 UNION ALL SELECT A.DocKey, A.DocNo, A.CreditorCode, A.DocDate, A.DocDate AS DocDate2, A.Description, A.CurrencyCode, A.ToHomeRate AS CurrencyRate, NULL AS SupplierDocNo, DocType = 'RF', (A.PaymentAmt - A.KnockOffAmt) AS Outstanding, (ISNULL(A.LocalPaymentAmt, 0) - SUM(ISNULL(C.LocalRefundAmt, 0))) AS LocalOutstanding, Creditor.PurchaseAgent FROM APRefund A INNER JOIN Creditor ON A.CreditorCode = Creditor.AccNo LEFT OUTER JOIN APRefundKnockOff B ON A.DocKey = B.DocKey LEFT OUTER JOIN APRefundKnockOffDetail C ON B.KnockOffKey = C.KnockOffKey WHERE A.DocDate <= @ReportDate AND A.Cancelled = 'F' " + agingWhereSql2 + "GROUP BY A.DocKey, A.DocNo, A.CreditorCode, A.DocDate, A.Description, A.CurrencyCode, A.ToHomeRate, A.PaymentAmt, A.KnockOffAmt, A.LocalPaymentAmt, Creditor.PurchaseAgent HAVING (ISNULL(A.LocalPaymentAmt, 0) - SUM(ISNULL(C.LocalRefundAmt, 0))) != 0 UNION ALL SELECT A.DocKey, A.DocNo, A.CreditorCode, A.DocDate, A.DocDate AS DocDate2, A.Description, A.CurrencyCode, A.CurrencyRate, NULL AS SupplierDocNo, DocType = 'CON', -(A.NetTotal - A.APKnockOffAmt) AS Outstanding, -(ISNULL(A.APLocalNetTotal, 0) - SUM(ISNULL(C.LocalContraAmt, 0))) AS LocalOutstanding, Creditor.PurchaseAgent FROM ARAPContra A INNER JOIN Creditor ON A.CreditorCode = Creditor.AccNo LEFT OUTER JOIN APContraKnockOff B ON A.DocKey = B.DocKey LEFT OUTER JOIN APContraKnockOffDetail C ON B.KnockOffKey = C.KnockOffKey WHERE A.DocDate <= @ReportDate AND A.Cancelled = 'F' " + agingWhereSql2 + "GROUP BY A.DocKey, A.DocNo, A.CreditorCode, A.DocDate, A.Description, A.CurrencyCode, A.CurrencyRate, A.NetTotal, A.APKnockOffAmt, A.APLocalNetTotal, Creditor.PurchaseAgent HAVING (ISNULL(A.APLocalNetTotal, 0) - SUM(ISNULL(C.LocalContraAmt, 0))) != 0 ) A GROUP BY DocKey, DocNo, CreditorCode, DocDate, DocDate2, Description, CurrencyCode, CurrencyRate, SupplierDocNo, DocType, PurchaseAgent ";

            agingWhereCmd1.CommandText = agingInvoiceSql;
            agingWhereCmd2.CommandText = agingDbNoteSql;
            agingWhereCmd1.CommandTimeout = myCommandTimeOut;
            agingWhereCmd2.CommandTimeout = myCommandTimeOut;
            // @ReportDate drives both the date cut-off and, in the invoice query, the IsOverDue
            // flag.
            agingWhereCmd1.Parameters.AddWithValue("@ReportDate", myReportDate);
            agingWhereCmd2.Parameters.AddWithValue("@ReportDate", myReportDate);  

            // #3 Payment Future
            SqlCommand paymentFutureWhereCmd = new SqlCommand();
            // Documents whose payment knock-off has a GainLossDate after the report date were
            // still open on that date, so the knocked-off amount is added back here and taken off
            // the payment in the query below. Example: an invoice of 500 and a payment of 500,
            // both dated on or before the report date and knocked off with a later GainLossDate,
            // have zero stored balances and are skipped by the aging queries; these queries add
            // +500 for the invoice and -500 for the payment.
            paymentFutureWhereCmd.Connection = conn;
            string paymentFutureWhereSql = GetWhereSql(paymentFutureWhereCmd, "A.PurchaseAgent", "A");

            if (paymentFutureWhereSql.Length != 0) paymentFutureWhereSql = "AND " + paymentFutureWhereSql;

            SqlCommand paymentWhereCmd = new SqlCommand();
            paymentWhereCmd.Connection = conn;
            // Payment rows are credited to the agent of the knocked-off document (alias C), so
            // this filter is built for C.PurchaseAgent.
            string paymentWhereSql = GetWhereSql(paymentWhereCmd, "C.PurchaseAgent", "C");
            if (paymentWhereSql.Length != 0) paymentWhereSql = "AND " + paymentWhereSql;

            SqlCommand paymentReturnWhereCmd = new SqlCommand();
            paymentReturnWhereCmd.Connection = conn;
            // Returned cheques are credited to the creditor's own agent.
            string paymentReturnWhereSql = GetWhereSql(paymentReturnWhereCmd, "Creditor.PurchaseAgent", "Creditor");
            if (paymentReturnWhereSql.Length != 0) paymentReturnWhereSql = "AND " + paymentReturnWhereSql;

            string paymentFutureSql;

            // Non-MC2 rows take B.Amount per knock-off. The MC2 form adds LocalOutstanding by
            // summing the local payment amounts in each knock-off's details, grouping on
            // B.KnockOffKey so each knock-off stays its own row.
            if (myMultiCurrencyMethod != MultiCurrencyMethod.MC2)
                paymentFutureSql = "SELECT A.DocKey, A.DocNo, A.CreditorCode, A.CreditorCode AS GroupCreditorCode, A.DocDate, ISNULL(A.DocDate2, A.DocDate) AS DocDate2, A.DisplayTerm, A.PurchaseAgent, A.SupplierInvoiceNo AS SupplierDocNo, DocType = 'IN', A.CurrencyCode, A.CurrencyRate, B.Amount AS Outstanding, A.DueDate, A.AgingDate, IsOverDue = CASE WHEN A.DueDate < @ReportDate THEN 'T' ELSE 'F' END FROM APInvoice A INNER JOIN APPaymentKnockOff B ON A.DocKey = B.KnockOffDocKey INNER JOIN APPayment C ON B.DocKey = C.DocKey INNER JOIN Creditor ON A.CreditorCode = Creditor.AccNo WHERE B.GainLossDate > @ReportDate AND " + reportDateSql + paymentFutureWhereSql + "UNION ALL SELECT A.DocKey, A.DocNo, A.CreditorCode, A.CreditorCode AS GroupCreditorCode, A.DocDate, ISNULL(A.DocDate2, A.DocDate) AS DocDate2, A.DisplayTerm, A.PurchaseAgent, A.SupplierDNNo AS SupplierDocNo, DocType = 'DN', A.CurrencyCode, A.CurrencyRate, B.Amount AS Outstanding, A.DueDate, A.AgingDate, IsOverDue = CASE WHEN A.DueDate < @ReportDate THEN 'T' ELSE 'F' END FROM APDN A INNER JOIN APPaymentKnockOff B ON A.DocKey = B.KnockOffDocKey INNER JOIN APPayment C ON B.DocKey = C.DocKey INNER JOIN Creditor ON A.CreditorCode = Creditor.AccNo WHERE B.GainLossDate > @ReportDate AND " + reportDateSql + paymentFutureWhereSql;
            else
                paymentFutureSql = "SELECT A.DocKey, A.DocNo, A.CreditorCode, A.CreditorCode AS GroupCreditorCode, A.DocDate, ISNULL(A.DocDate2, A.DocDate) AS DocDate2, A.DisplayTerm, A.PurchaseAgent, A.SupplierInvoiceNo AS SupplierDocNo, DocType = 'IN', A.CurrencyCode, A.CurrencyRate, B.Amount AS Outstanding, SUM(ISNULL(D.LocalPaymentAmt, 0)) AS LocalOutstanding, A.DueDate, A.AgingDate, IsOverDue = CASE WHEN A.DueDate < @ReportDate THEN 'T' ELSE 'F' END FROM APInvoice A INNER JOIN APPaymentKnockOff B ON A.DocKey = B.KnockOffDocKey INNER JOIN APPayment C ON B.DocKey = C.DocKey INNER JOIN Creditor ON A.CreditorCode = Creditor.AccNo INNER JOIN APPaymentKnockOffDetail D ON B.KnockOffKey = D.KnockOffKey WHERE B.GainLossDate > @ReportDate AND " + reportDateSql + paymentFutureWhereSql + "GROUP BY A.DocKey, A.DocNo, A.CreditorCode, A.DocDate, ISNULL(A.DocDate2, A.DocDate), A.DisplayTerm, A.PurchaseAgent, A.CurrencyCode, A.CurrencyRate, A.SupplierInvoiceNo, B.KnockOffKey, B.Amount, A.DueDate, A.AgingDate UNION ALL SELECT A.DocKey, A.DocNo, A.CreditorCode, A.CreditorCode AS GroupCreditorCode, A.DocDate, ISNULL(A.DocDate2, A.DocDate) AS DocDate2, A.DisplayTerm, A.PurchaseAgent, A.SupplierDNNo, DocType = 'DN', A.CurrencyCode, A.CurrencyRate, B.Amount AS Outstanding, SUM(ISNULL(D.LocalPaymentAmt, 0)) AS LocalOutstanding, A.DueDate, A.AgingDate, IsOverDue = CASE WHEN A.DueDate < @ReportDate THEN 'T' ELSE 'F' END FROM APDN A INNER JOIN APPaymentKnockOff B ON A.DocKey = B.KnockOffDocKey INNER JOIN APPayment C ON B.DocKey = C.DocKey INNER JOIN Creditor ON A.CreditorCode = Creditor.AccNo INNER JOIN APPaymentKnockOffDetail D ON B.KnockOffKey = D.KnockOffKey WHERE B.GainLossDate > @ReportDate AND " + reportDateSql + paymentFutureWhereSql + "GROUP BY A.DocKey, A.DocNo, A.CreditorCode, A.DocDate, ISNULL(A.DocDate2, A.DocDate), A.DisplayTerm, A.PurchaseAgent, A.CurrencyCode, A.CurrencyRate, A.SupplierDNNo, B.KnockOffKey, B.Amount, A.DueDate, A.AgingDate ";

            // #4 Payment
            string paymentSql;

            // Without MC2, one row per payment and agent sums its later knock-offs, negated; with
            // MC2, one row per knock-off carries its own negated amount and local detail total.
            // Payments knocked against both invoices and DN documents contribute through both
            // UNION ALL branches.
            if (myMultiCurrencyMethod != MultiCurrencyMethod.MC2)
                paymentSql = "SELECT A.DocKey, A.DocNo, A.CreditorCode, A.CreditorCode AS GroupCreditorCode, A.DocDate, A.DocDate AS DocDate2, -SUM(B.Amount) As OutStanding, NULL AS SupplierDocNo, DocType = 'OR', A.CurrencyCode, A.ToHomeRate AS CurrencyRate, C.PurchaseAgent FROM APPayment A INNER JOIN APPaymentKnockOff B ON A.DocKey = B.DocKey INNER JOIN APInvoice C ON B.KnockOffDocKey = C.DocKey INNER JOIN Creditor ON A.CreditorCode = Creditor.AccNo WHERE A.DocDate <= @ReportDate AND B.GainLossDate > @ReportDate AND A.Cancelled = 'F' " + paymentWhereSql + "GROUP BY A.DocKey, A.DocNo, A.CurrencyCode, A.ToHomeRate, A.DocDate, A.CreditorCode, C.PurchaseAgent UNION ALL SELECT A.DocKey, A.DocNo, A.CreditorCode, A.CreditorCode AS GroupCreditorCode, A.DocDate, A.DocDate AS DocDate2, -SUM(B.Amount) As OutStanding, NULL AS SupplierDocNo, DocType = 'OR', A.CurrencyCode, A.ToHomeRate AS CurrencyRate, C.PurchaseAgent FROM APPayment A INNER JOIN APPaymentKnockOff B ON A.DocKey = B.DocKey INNER JOIN APDN C ON B.KnockOffDocKey = C.DocKey INNER JOIN Creditor ON A.CreditorCode = Creditor.AccNo WHERE A.DocDate <= @ReportDate AND B.GainLossDate > @ReportDate AND A.Cancelled = 'F' " + paymentWhereSql + "GROUP BY A.DocKey, A.DocNo, A.CreditorCode, A.DocDate, A.CurrencyCode, A.ToHomeRate, C.PurchaseAgent";
            else
                paymentSql = "SELECT A.DocKey, A.DocNo, A.CreditorCode, A.CreditorCode AS GroupCreditorCode, A.DocDate, A.DocDate AS DocDate2, -B.Amount AS OutStanding, -SUM(ISNULL(D.LocalPaymentAmt, 0)) AS LocalOutstanding, NULL AS SupplierDocNo, DocType = 'OR', A.CurrencyCode, A.ToHomeRate AS CurrencyRate, C.PurchaseAgent FROM APPayment A INNER JOIN APPaymentKnockOff B ON A.DocKey = B.DocKey INNER JOIN APInvoice C ON B.KnockOffDocKey = C.DocKey INNER JOIN Creditor ON A.CreditorCode = Creditor.AccNo INNER JOIN APPaymentKnockOffDetail D ON B.KnockOffKey = D.KnockOffKey WHERE A.DocDate <= @ReportDate AND B.GainLossDate > @ReportDate AND A.Cancelled = 'F' " + paymentWhereSql + "GROUP BY A.DocKey, A.DocNo, A.CurrencyCode, A.ToHomeRate, A.DocDate, A.CreditorCode, B.KnockOffKey, B.Amount, C.PurchaseAgent UNION ALL SELECT A.DocKey, A.DocNo, A.CreditorCode, A.CreditorCode AS GroupCreditorCode, A.DocDate, A.DocDate AS DocDate2, -B.Amount AS OutStanding, -SUM(ISNULL(D.LocalPaymentAmt, 0)) AS LocalOutstanding, NULL AS SupplierDocNo, DocType = 'OR', A.CurrencyCode, A.ToHomeRate AS CurrencyRate, C.PurchaseAgent FROM APPayment A INNER JOIN APPaymentKnockOff B ON A.DocKey = B.DocKey INNER JOIN APDN C ON B.KnockOffDocKey = C.DocKey INNER JOIN Creditor ON A.CreditorCode = Creditor.AccNo INNER JOIN APPaymentKnockOffDetail D ON B.KnockOffKey = D.KnockOffKey WHERE A.DocDate <= @ReportDate AND B.GainLossDate > @ReportDate AND A.Cancelled = 'F' " + paymentWhereSql + "GROUP BY A.DocKey, A.DocNo, A.CreditorCode, A.DocDate, A.CurrencyCode, A.ToHomeRate, B.KnockOffKey, B.Amount, C.PurchaseAgent ";

            // #5 Payment Returned Cheque
            string sqlRetCheque = "SELECT A.DocKey, A.DocNo, A.CreditorCode, A.CreditorCode AS GroupCreditorCode, A.DocDate, A.DocDate AS DocDate2, B.RCHQDate, B.CreditorPaymentAmt AS Outstanding, NULL AS SupplierDocNo, DocType = 'RCHQ', A.CurrencyCode, A.ToHomeRate AS CurrencyRate, Creditor.PurchaseAgent " + ReturnChequeAmount("B", "A", "+") + "FROM APPayment A INNER JOIN APPaymentDTL B ON A.DocKey = B.DocKey INNER JOIN Creditor ON A.CreditorCode = Creditor.AccNo WHERE B.RCHQDate >= @FromDate AND B.RCHQDate <= @ToDate AND IsRCHQ = 'T' AND A.Cancelled = 'F' " + paymentReturnWhereSql + "UNION ALL SELECT A.DocKey, A.DocNo, A.CreditorCode, A.CreditorCode AS GroupCreditorCode, A.DocDate, A.DocDate AS DocDate2, B.RCHQDate, B.CreditorPaymentAmt AS Outstanding, NULL AS SupplierDocNo, DocType = 'RCHQ', A.CurrencyCode, A.ToHomeRate AS CurrencyRate, Creditor.PurchaseAgent " + ReturnChequeAmount("B", "A", "+") + "FROM APPayment A INNER JOIN APPaymentDTL B ON A.DocKey = B.DocKey INNER JOIN Creditor ON A.CreditorCode = Creditor.AccNo WHERE B.RCHQDate > @ToDate AND IsRCHQ = 'T' AND A.Cancelled = 'F'" + paymentReturnWhereSql;

            // The returned-cheque query keeps payment lines flagged IsRCHQ = 'T' whose RCHQDate
            // runs from the first of the report month to the report date, or lies after the report
            // date; together that is every RCHQDate from the first of the month onward. Each row
            // carries the line's CreditorPaymentAmt as a positive Outstanding, plus
            // LocalOutstanding when ReturnChequeAmount supplies it.
            paymentFutureWhereCmd.CommandText = paymentFutureSql;
            paymentFutureWhereCmd.CommandTimeout = myCommandTimeOut;
            paymentWhereCmd.CommandText = paymentSql;
            paymentWhereCmd.CommandTimeout = myCommandTimeOut;
            paymentReturnWhereCmd.CommandText = sqlRetCheque;
            paymentReturnWhereCmd.CommandTimeout = myCommandTimeOut;


            paymentFutureWhereCmd.Parameters.AddWithValue("@ReportDate", myReportDate);
            paymentWhereCmd.Parameters.AddWithValue("@ReportDate", myReportDate);
            // @FromDate is midnight on day 1 of the report date's month and year; for a report
            // date on day 18 it is day 1 of that same month.
            paymentReturnWhereCmd.Parameters.AddWithValue("@FromDate", new DateTime(myReportDate.Year, myReportDate.Month, 1));
            paymentReturnWhereCmd.Parameters.AddWithValue("@ToDate", myReportDate);


            // #6 CN Future
            SqlCommand dbNoteFutureWhereCmd = new SqlCommand();
            // CN knock-offs get the same undo treatment as payments: invoices and DN documents
            // regain amounts knocked off by CNs after the report date, and the CNs give them up.
            dbNoteFutureWhereCmd.Connection = conn;
            string dbNoteFutureWhereSql = GetWhereSql(dbNoteFutureWhereCmd, "A.PurchaseAgent", "A");

            if (dbNoteFutureWhereSql.Length != 0) dbNoteFutureWhereSql = "AND " + dbNoteFutureWhereSql;

            SqlCommand dbNoteWhereCmd = new SqlCommand();
            dbNoteWhereCmd.Connection = conn;
            // CN rows are credited to the agent of the knocked-off document, alias C in the CN
            // query.
            string dbNoteWhereSql = GetWhereSql(dbNoteWhereCmd, "C.PurchaseAgent", "C");
            if (dbNoteWhereSql.Length != 0) dbNoteWhereSql = "AND " + dbNoteWhereSql;

            string dbNoteFutureSql;

            // Non-MC2 rows take B.Amount per CN knock-off; MC2 rows also sum the local CN amounts
            // in APCNKnockOffDetail for each knock-off.
            if (myMultiCurrencyMethod != MultiCurrencyMethod.MC2)
                dbNoteFutureSql = "SELECT A.DocKey, A.DocNo, A.CreditorCode, A.CreditorCode AS GroupCreditorCode, A.DocDate, ISNULL(A.DocDate2, A.DocDate) AS DocDate2, A.DisplayTerm, A.PurchaseAgent, A.SupplierInvoiceNo AS SupplierDocNo, DocType = 'IN', A.CurrencyCode, A.CurrencyRate, B.Amount AS Outstanding, A.DueDate, A.AgingDate, IsOverDue = CASE WHEN A.DueDate < @ReportDate THEN 'T' ELSE 'F' END FROM APInvoice A INNER JOIN APCNKnockOff B ON A.DocKey = B.KnockOffDocKey INNER JOIN APCN C ON B.DocKey = C.DocKey INNER JOIN Creditor ON A.CreditorCode = Creditor.AccNo WHERE B.GainLossDate > @ReportDate AND " + reportDateSql + dbNoteFutureWhereSql + "UNION ALL SELECT A.DocKey, A.DocNo, A.CreditorCode, A.CreditorCode AS GroupCreditorCode, A.DocDate, ISNULL(A.DocDate2, A.DocDate) AS DocDate2, A.DisplayTerm, A.PurchaseAgent, A.SupplierDNNo AS SupplierDocNo, DocType = 'DN', A.CurrencyCode, A.CurrencyRate, B.Amount AS Outstanding, A.DueDate, A.AgingDate, IsOverDue = CASE WHEN A.DueDate < @ReportDate THEN 'T' ELSE 'F' END FROM APDN A INNER JOIN APCNKnockOff B ON A.DocKey = B.KnockOffDocKey INNER JOIN APCN C ON B.DocKey = C.DocKey INNER JOIN Creditor ON A.CreditorCode = Creditor.AccNo WHERE B.GainLossDate > @ReportDate AND " + reportDateSql + dbNoteFutureWhereSql;
            else
                dbNoteFutureSql = "SELECT A.DocKey, A.DocNo, A.CreditorCode, A.CreditorCode AS GroupCreditorCode, A.DocDate, ISNULL(A.DocDate2, A.DocDate) AS DocDate2, A.DisplayTerm, A.PurchaseAgent, A.SupplierInvoiceNo AS SupplierDocNo, DocType = 'IN', A.CurrencyCode, A.CurrencyRate, B.Amount AS Outstanding, SUM(ISNULL(D.LocalCNAmt, 0)) AS LocalOutstanding, A.DueDate, A.AgingDate, IsOverDue = CASE WHEN A.DueDate < @ReportDate THEN 'T' ELSE 'F' END FROM APInvoice A INNER JOIN APCNKnockOff B ON A.DocKey = B.KnockOffDocKey INNER JOIN APCN C ON B.DocKey = C.DocKey INNER JOIN Creditor ON A.CreditorCode = Creditor.AccNo INNER JOIN APCNKnockOffDetail D ON B.KnockOffKey = D.KnockOffKey WHERE B.GainLossDate > @ReportDate AND " + reportDateSql + dbNoteFutureWhereSql + "GROUP BY A.DocKey, A.DocNo, A.CreditorCode, A.DocDate, ISNULL(A.DocDate2, A.DocDate), A.DisplayTerm, A.PurchaseAgent, A.SupplierInvoiceNo, A.CurrencyCode, A.CurrencyRate, B.KnockOffKey, B.Amount, A.DueDate, A.AgingDate UNION ALL SELECT A.DocKey, A.DocNo, A.CreditorCode, A.CreditorCode AS GroupCreditorCode, A.DocDate, ISNULL(A.DocDate2, A.DocDate) AS DocDate2, A.DisplayTerm, A.PurchaseAgent, A.SupplierDNNo AS SupplierDocNo, DocType = 'DN', A.CurrencyCode, A.CurrencyRate, B.Amount AS Outstanding, SUM(ISNULL(D.LocalCNAmt, 0)) AS LocalOutstanding, A.DueDate, A.AgingDate, IsOverDue = CASE WHEN A.DueDate < @ReportDate THEN 'T' ELSE 'F' END FROM APDN A INNER JOIN APCNKnockOff B ON A.DocKey = B.KnockOffDocKey INNER JOIN APCN C ON B.DocKey = C.DocKey INNER JOIN Creditor ON A.CreditorCode = Creditor.AccNo INNER JOIN APCNKnockOffDetail D ON B.KnockOffKey = D.KnockOffKey WHERE B.GainLossDate > @ReportDate AND " + reportDateSql + dbNoteFutureWhereSql + "GROUP BY A.DocKey, A.DocNo, A.CreditorCode, A.DocDate, ISNULL(A.DocDate2, A.DocDate), A.DisplayTerm, A.PurchaseAgent, A.SupplierDNNo, A.CurrencyCode, A.CurrencyRate, B.KnockOffKey, B.Amount, A.DueDate, A.AgingDate ";

            // #7 CN
            string dbNoteSql;

            // CN rows are dated through reportDateSql, so DocDate2 applies when IsUseDocDate2 is
            // set, whereas the payment query above always compares A.DocDate. Amounts are negated
            // to match the sign used for unapplied CNs in the aging query.
            if (myMultiCurrencyMethod != MultiCurrencyMethod.MC2)
                dbNoteSql = "SELECT A.DocKey, A.DocNo, A.CreditorCode, A.CreditorCode AS GroupCreditorCode, A.DocDate, ISNULL(A.DocDate2, A.DocDate) AS DocDate2, -SUM(B.Amount) As OutStanding, A.SupplierCNNo AS SupplierDocNo, DocType = 'CN', A.CurrencyCode, A.CurrencyRate, C.PurchaseAgent FROM APCN A INNER JOIN APCNKnockOff B ON A.DocKey = B.DocKey INNER JOIN APInvoice C ON B.KnockOffDocKey = C.DocKey INNER JOIN Creditor ON A.CreditorCode = Creditor.AccNo WHERE " + reportDateSql + "AND B.GainLossDate > @ReportDate AND A.Cancelled = 'F' " + dbNoteWhereSql + "GROUP BY A.DocKey, A.DocNo, A.CurrencyCode, A.CurrencyRate, A.SupplierCNNo, A.CreditorCode, A.DocDate, ISNULL(A.DocDate2, A.DocDate), C.PurchaseAgent UNION ALL SELECT A.DocKey, A.DocNo, A.CreditorCode, A.CreditorCode AS GroupCreditorCode, A.DocDate, ISNULL(A.DocDate2, A.DocDate) AS DocDate2, -SUM(B.Amount) As OutStanding, A.SupplierCNNo, DocType = 'CN', A.CurrencyCode, A.CurrencyRate, C.PurchaseAgent FROM APCN A INNER JOIN APCNKnockOff B ON A.DocKey = B.DocKey INNER JOIN APDN C ON B.KnockOffDocKey = C.DocKey INNER JOIN Creditor ON A.CreditorCode = Creditor.AccNo WHERE " + reportDateSql + "AND B.GainLossDate > @ReportDate AND A.Cancelled = 'F' " + dbNoteWhereSql + "GROUP BY A.DocKey, A.DocNo, A.CurrencyCode, A.CurrencyRate, A.SupplierCNNo, A.CreditorCode, A.DocDate, ISNULL(A.DocDate2, A.DocDate), C.PurchaseAgent ";
            else
                dbNoteSql = "SELECT A.DocKey, A.DocNo, A.CreditorCode, A.CreditorCode AS GroupCreditorCode, A.DocDate, ISNULL(A.DocDate2, A.DocDate) AS DocDate2, -B.Amount AS OutStanding, -SUM(ISNULL(D.LocalCNAmt, 0)) AS LocalOutstanding, A.SupplierCNNo AS SupplierDocNo, DocType = 'CN', A.CurrencyCode, A.CurrencyRate, C.PurchaseAgent FROM APCN A INNER JOIN APCNKnockOff B ON A.DocKey = B.DocKey INNER JOIN APInvoice C ON B.KnockOffDocKey = C.DocKey INNER JOIN Creditor ON A.CreditorCode = Creditor.AccNo INNER JOIN APCNKnockOffDetail D ON B.KnockOffKey = D.KnockOffKey WHERE " + reportDateSql + "AND B.GainLossDate > @ReportDate AND A.Cancelled = 'F' " + dbNoteWhereSql + "GROUP BY A.DocKey, A.DocNo, A.CurrencyCode, A.CurrencyRate, A.SupplierCNNo, A.CreditorCode, A.DocDate, ISNULL(A.DocDate2, A.DocDate), B.KnockOffKey, B.Amount, C.PurchaseAgent UNION ALL SELECT A.DocKey, A.DocNo, A.CreditorCode, A.CreditorCode AS GroupCreditorCode, A.DocDate, ISNULL(A.DocDate2, A.DocDate) AS DocDate2, -B.Amount AS OutStanding, -SUM(ISNULL(D.LocalCNAmt, 0)) AS LocalOustanding, A.SupplierCNNo, DocType = 'CN', A.CurrencyCode, A.CurrencyRate, C.PurchaseAgent FROM APCN A INNER JOIN APCNKnockOff B ON A.DocKey = B.DocKey INNER JOIN APDN C ON B.KnockOffDocKey = C.DocKey INNER JOIN Creditor ON A.CreditorCode = Creditor.AccNo INNER JOIN APCNKnockOffDetail D ON B.KnockOffKey = D.KnockOffKey WHERE " + reportDateSql + "AND B.GainLossDate > @ReportDate AND A.Cancelled = 'F' " + dbNoteWhereSql + "GROUP BY A.DocKey, A.DocNo, A.CurrencyCode, A.CurrencyRate, A.SupplierCNNo, A.CreditorCode, A.DocDate, ISNULL(A.DocDate2, A.DocDate), B.KnockOffKey, B.Amount, C.PurchaseAgent ";

            dbNoteFutureWhereCmd.CommandText = dbNoteFutureSql;
            dbNoteFutureWhereCmd.CommandTimeout = myCommandTimeOut;
            dbNoteWhereCmd.CommandText = dbNoteSql;
            dbNoteWhereCmd.CommandTimeout = myCommandTimeOut;

            dbNoteFutureWhereCmd.Parameters.AddWithValue("@ReportDate", myReportDate);                
            dbNoteWhereCmd.Parameters.AddWithValue("@ReportDate", myReportDate);                
            
            // #8 Refund Future
            SqlCommand refundFutureWhereCmd = new SqlCommand();
            // Every refund row is credited to the creditor's agent, so all three refund commands
            // build the same Creditor.PurchaseAgent filter; the text is rebuilt per command
            // because each needs its own copy of the parameters.
            refundFutureWhereCmd.Connection = conn;
            string refundFutureWhereSql = GetWhereSql(refundFutureWhereCmd, "Creditor.PurchaseAgent", "Creditor");
            if (refundFutureWhereSql.Length != 0) refundFutureWhereSql = "AND " + refundFutureWhereSql;

            SqlCommand refundWhereCmd = new SqlCommand();
            refundWhereCmd.Connection = conn;
            string refundWhereSql = GetWhereSql(refundWhereCmd, "Creditor.PurchaseAgent", "Creditor");
            if (refundWhereSql.Length != 0) refundWhereSql = "AND " + refundWhereSql;        
        
            SqlCommand refundReturnWhereCmd = new SqlCommand();
            refundReturnWhereCmd.Connection = conn;
            string refundReturnWhereSql = GetWhereSql(refundReturnWhereCmd, "Creditor.PurchaseAgent", "Creditor");
            if (refundReturnWhereSql.Length != 0) refundReturnWhereSql = "AND " + refundReturnWhereSql;

            string refundFutureSql;

            // Payments and CNs that a refund knocks off after the report date still held that
            // amount as unapplied credit on the report date, so it is restored as a negative
            // Outstanding. The payment branch is dated by A.DocDate, the CN branch by
            // reportDateSql.
            if (myMultiCurrencyMethod != MultiCurrencyMethod.MC2)
                refundFutureSql = "SELECT A.DocKey, A.DocNo, A.CreditorCode, A.CreditorCode AS GroupCreditorCode, A.DocDate, A.DocDate AS DocDate2, NULL AS SupplierDocNo, DocType = 'OR', A.CurrencyCode, A.ToHomeRate AS CurrencyRate, -B.Amount AS Outstanding, Creditor.PurchaseAgent FROM APPayment A INNER JOIN APRefundKnockOff B ON A.DocKey = B.KnockOffDocKey INNER JOIN APRefund C ON B.DocKey = C.DocKey INNER JOIN Creditor ON A.CreditorCode = Creditor.AccNo WHERE B.GainLossDate > @ReportDate AND A.DocDate <= @ReportDate " + refundFutureWhereSql + "UNION ALL SELECT A.DocKey, A.DocNo, A.CreditorCode, A.CreditorCode AS GroupCreditorCode, A.DocDate, ISNULL(A.DocDate2, A.DocDate) AS DocDate2, A.SupplierCNNo AS SupplierDocNo, DocType = 'CN', A.CurrencyCode, A.CurrencyRate, -B.Amount AS Outstanding, Creditor.PurchaseAgent FROM APCN A INNER JOIN APRefundKnockOff B ON A.DocKey = B.KnockOffDocKey INNER JOIN APRefund C ON B.DocKey = C.DocKey INNER JOIN Creditor ON A.CreditorCode = Creditor.AccNo WHERE B.GainLossDate > @ReportDate AND " + reportDateSql + refundFutureWhereSql;
            else
                refundFutureSql = "SELECT A.DocKey, A.DocNo, A.CreditorCode, A.CreditorCode AS GroupCreditorCode, A.DocDate, A.DocDate AS DocDate2, NULL AS SupplierDocNo, DocType = 'OR', A.CurrencyCode, A.ToHomeRate AS CurrencyRate, -B.Amount AS Outstanding, -SUM(ISNULL(D.LocalRefundAmt, 0)) AS LocalOutstanding, Creditor.PurchaseAgent FROM APPayment A INNER JOIN APRefundKnockOff B ON A.DocKey = B.KnockOffDocKey INNER JOIN APRefund C ON B.DocKey = C.DocKey INNER JOIN Creditor ON A.CreditorCode = Creditor.AccNo INNER JOIN APRefundKnockOffDetail D ON B.KnockOffKey = D.KnockOffKey WHERE B.GainLossDate > @ReportDate AND A.DocDate <= @ReportDate " + refundFutureWhereSql + "GROUP BY A.DocKey, A.DocNo, A.CreditorCode, A.DocDate, A.CurrencyCode, A.ToHomeRate, B.KnockOffKey, B.Amount, Creditor.PurchaseAgent UNION ALL SELECT A.DocKey, A.DocNo, A.CreditorCode, A.CreditorCode AS GroupCreditorCode, A.DocDate, ISNULL(A.DocDate2, A.DocDate) AS DocDate2, A.SupplierCNNo AS SupplierDocNo, DocType = 'CN', A.CurrencyCode, A.CurrencyRate, -B.Amount AS Outstanding, -SUM(ISNULL(D.LocalRefundAmt, 0)) AS LocalOutstanding, Creditor.PurchaseAgent FROM APCN A INNER JOIN APRefundKnockOff B ON A.DocKey = B.KnockOffDocKey INNER JOIN APRefund C ON B.DocKey = C.DocKey INNER JOIN Creditor ON A.CreditorCode = Creditor.AccNo INNER JOIN APRefundKnockOffDetail D ON B.KnockOffKey = D.KnockOffKey WHERE B.GainLossDate > @ReportDate AND " + reportDateSql + refundFutureWhereSql + "GROUP BY A.DocKey, A.DocNo, A.CreditorCode, A.DocDate, ISNULL(A.DocDate2, A.DocDate), A.SupplierCNNo, A.CurrencyCode, A.CurrencyRate, B.KnockOffKey, B.Amount, Creditor.PurchaseAgent ";

            // #9 Refund
            string refundSql;

            // Refunds dated on or before the report date whose knock-offs fall after it get the
            // knocked-off amount back as a positive Outstanding, offsetting the negative rows
            // above. Without MC2 they are summed per refund; with MC2 each knock-off is its own
            // row with its local refund total.
            if (myMultiCurrencyMethod != MultiCurrencyMethod.MC2)
                refundSql = "SELECT A.DocKey, A.DocNo, A.CreditorCode, A.CreditorCode AS GroupCreditorCode, A.DocDate, A.DocDate AS DocDate2, SUM(B.Amount) As OutStanding, NULL AS SupplierDocNo, DocType = 'RF', A.CurrencyCode, A.ToHomeRate AS CurrencyRate, Creditor.PurchaseAgent FROM APRefund A INNER JOIN APRefundKnockOff B ON A.DocKey = B.DocKey INNER JOIN APPayment C ON B.KnockOffDocKey = C.DocKey INNER JOIN Creditor ON A.CreditorCode = Creditor.AccNo WHERE A.DocDate <= @ReportDate AND B.GainLossDate > @ReportDate AND A.Cancelled = 'F' " + refundWhereSql + "GROUP BY A.DocKey, A.DocNo, A.CreditorCode, A.CurrencyCode, A.ToHomeRate, A.DocDate, Creditor.PurchaseAgent UNION ALL SELECT A.DocKey, A.DocNo, A.CreditorCode, A.CreditorCode AS GroupCreditorCode, A.DocDate, A.DocDate AS DocDate2, SUM(B.Amount) As OutStanding, NULL AS SupplierDocNo, DocType = 'RF', A.CurrencyCode, A.ToHomeRate AS CurrencyRate, Creditor.PurchaseAgent FROM APRefund A INNER JOIN APRefundKnockOff B ON A.DocKey = B.DocKey INNER JOIN APCN C ON B.KnockOffDocKey = C.DocKey INNER JOIN Creditor ON A.CreditorCode = Creditor.AccNo WHERE A.DocDate <= @ReportDate AND B.GainLossDate > @ReportDate AND A.Cancelled = 'F' " + refundWhereSql + "GROUP BY A.DocKey, A.DocNo, A.CreditorCode, A.CurrencyCode, A.ToHomeRate, A.DocDate, Creditor.PurchaseAgent";
            else
                refundSql = "SELECT A.DocKey, A.DocNo, A.CreditorCode, A.CreditorCode AS GroupCreditorCode, A.DocDate, A.DocDate AS DocDate2, B.Amount AS OutStanding, SUM(ISNULL(D.LocalRefundAmt, 0)) AS LocalOutstanding, NULL AS SupplierDocNo, DocType = 'RF', A.CurrencyCode, A.ToHomeRate AS CurrencyRate , Creditor.PurchaseAgent FROM APRefund A INNER JOIN APRefundKnockOff B ON A.DocKey = B.DocKey INNER JOIN APPayment C ON B.KnockOffDocKey = C.DocKey INNER JOIN Creditor ON A.CreditorCode = Creditor.AccNo INNER JOIN APRefundKnockOffDetail D ON B.KnockOffKey = D.KnockOffKey WHERE A.DocDate <= @ReportDate AND B.GainLossDate > @ReportDate AND A.Cancelled = 'F' " + refundWhereSql + "GROUP BY A.DocKey, A.DocNo, A.CreditorCode, A.CurrencyCode, A.ToHomeRate, A.DocDate, B.KnockOffKey, B.Amount, Creditor.PurchaseAgent UNION ALL SELECT A.DocKey, A.DocNo, A.CreditorCode, A.CreditorCode AS GroupCreditorCode, A.DocDate, A.DocDate AS DocDate2, B.Amount AS OutStanding, SUM(ISNULL(D.LocalRefundAmt, 0)) AS LocalOutstanding, NULL AS SupplierDocNo, DocType = 'RF', A.CurrencyCode, A.ToHomeRate AS CurrencyRate, Creditor.PurchaseAgent FROM APRefund A INNER JOIN APRefundKnockOff B ON A.DocKey = B.DocKey INNER JOIN APCN C ON B.KnockOffDocKey = C.DocKey INNER JOIN Creditor ON A.CreditorCode = Creditor.AccNo INNER JOIN APRefundKnockOffDetail D ON B.KnockOffKey = D.KnockOffKey WHERE A.DocDate <= @ReportDate AND B.GainLossDate > @ReportDate AND A.Cancelled = 'F' " + refundWhereSql + "GROUP BY A.DocKey, A.DocNo, A.CreditorCode, A.CurrencyCode, A.ToHomeRate, A.DocDate, B.KnockOffKey, B.Amount, Creditor.PurchaseAgent ";

            // #10 Refund Returned Cheque
            string sqlRetRefundCheque = "SELECT A.DocKey, A.DocNo, A.CreditorCode, A.CreditorCode AS GroupCreditorCode, A.DocDate, A.DocDate AS DocDate2, B.RCHQDate, NULL AS SupplierDocNo, DocType = 'RFRQ', A.CurrencyCode, A.ToHomeRate AS CurrencyRate, -B.CreditorPaymentAmt AS Outstanding, Creditor.PurchaseAgent " + ReturnChequeAmount("B", "A", "-") + "FROM APRefund A INNER JOIN APRefundDTL B ON A.DocKey = B.DocKey INNER JOIN Creditor ON A.CreditorCode = Creditor.AccNo WHERE B.RCHQDate >= @FromDate AND B.RCHQDate <= @ToDate AND IsRCHQ = 'T' AND A.Cancelled = 'F' " + refundReturnWhereSql + "UNION ALL SELECT A.DocKey, A.DocNo, A.CreditorCode, A.CreditorCode AS GroupCreditorCode, A.DocDate, A.DocDate AS DocDate2, B.RCHQDate, NULL AS SupplierDocNo, DocType = 'RFRQ', A.CurrencyCode, A.ToHomeRate AS CurrencyRate, -B.CreditorPaymentAmt AS Outstanding, Creditor.PurchaseAgent " + ReturnChequeAmount("B", "A", "-") + "FROM APRefund A INNER JOIN APRefundDTL B ON A.DocKey = B.DocKey INNER JOIN Creditor ON A.CreditorCode = Creditor.AccNo WHERE B.RCHQDate > @ToDate AND IsRCHQ = 'T' AND A.Cancelled = 'F' " + refundReturnWhereSql;

            // Returned refund cheques mirror the payment version with the opposite sign:
            // -CreditorPaymentAmt and a '-' for ReturnChequeAmount, over the same window from the
            // first of the report month onward.
            refundFutureWhereCmd.CommandText = refundFutureSql;
            refundFutureWhereCmd.CommandTimeout = myCommandTimeOut;
            refundWhereCmd.CommandText = refundSql;
            refundWhereCmd.CommandTimeout = myCommandTimeOut;
            refundReturnWhereCmd.CommandText = sqlRetRefundCheque;
            refundReturnWhereCmd.CommandTimeout = myCommandTimeOut;

            refundFutureWhereCmd.Parameters.AddWithValue("@ReportDate", myReportDate);
            refundWhereCmd.Parameters.AddWithValue("@ReportDate", myReportDate);

            // Same window as the payment return command: @FromDate on day 1 of the report month
            // and @ToDate equal to the report date.
            refundReturnWhereCmd.Parameters.AddWithValue("@FromDate", new DateTime(myReportDate.Year, myReportDate.Month, 1));
            refundReturnWhereCmd.Parameters.AddWithValue("@ToDate", myReportDate);


            // #11 Contra Future
            SqlCommand contraFutureWhereCmd = new SqlCommand();
            // Contra knock-offs follow the same pattern: invoices and DN documents regain contra
            // amounts knocked off after the report date, and the contra documents give them up.
            contraFutureWhereCmd.Connection = conn;
            string contraFutureWhereSql = GetWhereSql(contraFutureWhereCmd, "A.PurchaseAgent", "A");

            if (contraFutureWhereSql.Length != 0) contraFutureWhereSql = "AND " + contraFutureWhereSql;

            SqlCommand contraWhereCmd = new SqlCommand();
            contraWhereCmd.Connection = conn;
            // Contra rows take the knocked-off document's agent, alias C in the contra query,
            // which is the alias filtered here.
            string contraWhereSql = GetWhereSql(contraWhereCmd, "C.PurchaseAgent", "C");
            if (contraWhereSql.Length != 0) contraWhereSql = "AND " + contraWhereSql;

            string contraFutureSql;

            if (myMultiCurrencyMethod != MultiCurrencyMethod.MC2)
                contraFutureSql = "SELECT A.DocKey, A.DocNo, A.CreditorCode, A.CreditorCode AS GroupCreditorCode, A.DocDate, ISNULL(A.DocDate2, A.DocDate)AS DocDate2, A.DisplayTerm, A.PurchaseAgent, A.SupplierInvoiceNo AS SupplierDocNo, DocType = 'IN', A.CurrencyCode, A.CurrencyRate, B.Amount AS Outstanding, A.DueDate, A.AgingDate, IsOverDue = CASE WHEN A.DueDate < @ReportDate THEN 'T' ELSE 'F' END FROM APInvoice A INNER JOIN APContraKnockOff B ON A.DocKey = B.KnockOffDocKey INNER JOIN ARAPContra C ON B.DocKey = C.DocKey INNER JOIN Creditor ON A.CreditorCode = Creditor.AccNo WHERE B.GainLossDate > @ReportDate AND " + reportDateSql + contraFutureWhereSql + "UNION ALL SELECT A.DocKey, A.DocNo, A.CreditorCode, A.CreditorCode AS GroupCreditorCode, A.DocDate, ISNULL(A.DocDate2, A.DocDate) AS DocDate2, A.DisplayTerm, A.PurchaseAgent, A.SupplierDNNo AS SupplierDocNo, DocType = 'DN', A.CurrencyCode, A.CurrencyRate, B.Amount AS Outstanding, A.DueDate, A.AgingDate, IsOverDue = CASE WHEN A.DueDate < @ReportDate THEN 'T' ELSE 'F' END FROM APDN A INNER JOIN APContraKnockOff B ON A.DocKey = B.KnockOffDocKey INNER JOIN ARAPContra C ON B.DocKey = C.DocKey INNER JOIN Creditor ON A.CreditorCode = Creditor.AccNo WHERE B.GainLossDate > @ReportDate AND " + reportDateSql + contraFutureWhereSql;
            else
                contraFutureSql = "SELECT A.DocKey, A.DocNo, A.CreditorCode, A.CreditorCode AS GroupCreditorCode, A.DocDate, ISNULL(A.DocDate2, A.DocDate) AS DocDate2, A.DisplayTerm, A.PurchaseAgent, A.SupplierInvoiceNo AS SupplierDocNo, DocType = 'IN', A.CurrencyCode, A.CurrencyRate, B.Amount AS Outstanding, SUM(ISNULL(D.LocalContraAmt, 0)) AS LocalOutstanding, A.DueDate, A.AgingDate, IsOverDue = CASE WHEN A.DueDate < @ReportDate THEN 'T' ELSE 'F' END FROM APInvoice A INNER JOIN APContraKnockOff B ON A.DocKey = B.KnockOffDocKey INNER JOIN ARAPContra C ON B.DocKey = C.DocKey INNER JOIN Creditor ON A.CreditorCode = Creditor.AccNo INNER JOIN APContraKnockOffDetail D ON B.KnockOffKey = D.KnockOffKey WHERE B.GainLossDate > @ReportDate AND " + reportDateSql + contraFutureWhereSql + "GROUP BY A.DocKey, A.DocNo, A.CreditorCode, A.DocDate, ISNULL(A.DocDate2, A.DocDate), A.DisplayTerm, A.PurchaseAgent, A.SupplierInvoiceNo, A.CurrencyCode, A.CurrencyRate, B.KnockOffKey, B.Amount, A.DueDate, A.AgingDate UNION ALL SELECT A.DocKey, A.DocNo, A.CreditorCode, A.CreditorCode AS GroupCreditorCode, A.DocDate, ISNULL(A.DocDate2, A.DocDate) AS DocDate2, A.DisplayTerm, A.PurchaseAgent, A.SupplierDNNo AS SupplierDocNo, DocType = 'DN', A.CurrencyCode, A.CurrencyRate, B.Amount AS Outstanding, SUM(ISNULL(D.LocalContraAmt, 0)) AS LocalOutstanding, A.DueDate, A.AgingDate, IsOverDue = CASE WHEN A.DueDate < @ReportDate THEN 'T' ELSE 'F' END FROM APDN A INNER JOIN APContraKnockOff B ON A.DocKey = B.KnockOffDocKey INNER JOIN ARAPContra C ON B.DocKey = C.DocKey INNER JOIN Creditor ON A.CreditorCode = Creditor.AccNo INNER JOIN APContraKnockOffDetail D ON B.KnockOffKey = D.KnockOffKey WHERE B.GainLossDate > @ReportDate AND " + reportDateSql + contraFutureWhereSql + "GROUP BY A.DocKey, A.DocNo, A.CreditorCode, A.DocDate, ISNULL(A.DocDate2, A.DocDate), A.DisplayTerm, A.PurchaseAgent, A.SupplierDNNo, A.CurrencyCode, A.CurrencyRate, B.KnockOffKey, B.Amount, A.DueDate, A.AgingDate ";

            // #12 Contra
            string contraSql;

            // Contra documents are always dated by A.DocDate; the negated sums match the sign of
            // unapplied contras in the aging query.
            if (myMultiCurrencyMethod != MultiCurrencyMethod.MC2)
                contraSql = "SELECT A.DocKey, A.DocNo, A.CreditorCode, A.CreditorCode AS GroupCreditorCode, A.DocDate, A.DocDate AS DocDate2, -SUM(B.Amount) As OutStanding, NULL AS SupplierDocNo, DocType = 'CON', A.CurrencyCode, A.CurrencyRate, C.PurchaseAgent FROM ARAPContra A INNER JOIN APContraKnockOff B ON A.DocKey = B.DocKey INNER JOIN APInvoice C ON B.KnockOffDocKey = C.DocKey INNER JOIN Creditor ON A.CreditorCode = Creditor.AccNo WHERE A.DocDate <= @ReportDate AND B.GainLossDate > @ReportDate AND A.Cancelled = 'F' " + contraWhereSql + "GROUP BY A.DocKey, A.DocNo, A.CreditorCode, A.CurrencyCode, A.CurrencyRate, A.DocDate, C.PurchaseAgent UNION ALL SELECT A.DocKey, A.DocNo, A.CreditorCode, A.CreditorCode AS GroupCreditorCode, A.DocDate, A.DocDate AS DocDate2, -SUM(B.Amount) As OutStanding, NULL AS SupplierDocNo, DocType = 'CON', A.CurrencyCode, A.CurrencyRate, C.PurchaseAgent FROM ARAPContra A INNER JOIN APContraKnockOff B ON A.DocKey = B.DocKey INNER JOIN APDN C ON B.KnockOffDocKey = C.DocKey INNER JOIN Creditor ON A.CreditorCode = Creditor.AccNo WHERE A.DocDate <= @ReportDate AND B.GainLossDate > @ReportDate AND A.Cancelled = 'F' " + contraWhereSql + "GROUP BY A.DocKey, A.DocNo, A.CreditorCode, A.CurrencyCode, A.CurrencyRate, A.DocDate, C.PurchaseAgent";
            else
                contraSql = "SELECT A.DocKey, A.DocNo, A.CreditorCode, A.CreditorCode AS GroupCreditorCode, A.DocDate, A.DocDate AS DocDate2, -B.Amount AS OutStanding, -SUM(ISNULL(D.LocalContraAmt, 0)) AS LocalOutstanding, NULL AS SupplierDocNo, DocType = 'CON', A.CurrencyCode, A.CurrencyRate, C.PurchaseAgent FROM ARAPContra A INNER JOIN APContraKnockOff B ON A.DocKey = B.DocKey INNER JOIN APInvoice C ON B.KnockOffDocKey = C.DocKey INNER JOIN Creditor ON A.CreditorCode = Creditor.AccNo INNER JOIN APContraKnockOffDetail D ON B.KnockOffKey = D.KnockOffKey WHERE A.DocDate <= @ReportDate AND B.GainLossDate > @ReportDate AND A.Cancelled = 'F' " + contraWhereSql + "GROUP BY A.DocKey, A.DocNo, A.CreditorCode, A.CurrencyCode, A.CurrencyRate, A.DocDate, B.KnockOffKey, B.Amount, C.PurchaseAgent UNION ALL SELECT A.DocKey, A.DocNo, A.CreditorCode, A.CreditorCode AS GroupCreditorCode, A.DocDate, A.DocDate AS DocDate2, -B.Amount AS OutStanding, -SUM(ISNULL(D.LocalContraAmt, 0)) AS LocalOutstanding, NULL AS SupplierDocNo, DocType = 'CON', A.CurrencyCode, A.CurrencyRate, C.PurchaseAgent FROM ARAPContra A INNER JOIN APContraKnockOff B ON A.DocKey = B.DocKey INNER JOIN APDN C ON B.KnockOffDocKey = C.DocKey INNER JOIN Creditor ON A.CreditorCode = Creditor.AccNo INNER JOIN APContraKnockOffDetail D ON B.KnockOffKey = D.KnockOffKey WHERE A.DocDate <= @ReportDate AND B.GainLossDate > @ReportDate AND A.Cancelled = 'F' " + contraWhereSql + "GROUP BY A.DocKey, A.DocNo, A.CreditorCode, A.CurrencyCode, A.CurrencyRate, A.DocDate, B.KnockOffKey, B.Amount, C.PurchaseAgent ";

            contraFutureWhereCmd.CommandText = contraFutureSql;
            contraFutureWhereCmd.CommandTimeout = myCommandTimeOut;
            contraWhereCmd.CommandText = contraSql;
            contraWhereCmd.CommandTimeout = myCommandTimeOut;

            contraFutureWhereCmd.Parameters.AddWithValue("@ReportDate", myReportDate);
            contraWhereCmd.Parameters.AddWithValue("@ReportDate", myReportDate);            

            #region Other. helper code
            // #13 Mtdpay
            SqlCommand mtdPayWhereCmd = new SqlCommand();
            // Six commands cover figures that are not aging rows: month-to-date payments, payments
            // credited to another agent, payments dated after the report date, month-to-date and
            // year-to-date invoice totals, and each creditor's last payment.
            SqlCommand mtdPayAgentWhereCmd = new SqlCommand();
            SqlCommand pdChequeWhereCmd = new SqlCommand();
            SqlCommand mtdSpaWhereCmd = new SqlCommand();
            SqlCommand yTDSpaWhereCmd = new SqlCommand();
            SqlCommand lastPayWhereCmd = new SqlCommand();

            mtdPayWhereCmd.Connection = conn;
            mtdPayAgentWhereCmd.Connection = conn;
            pdChequeWhereCmd.Connection = conn;
            mtdSpaWhereCmd.Connection = conn;
            yTDSpaWhereCmd.Connection = conn;
            lastPayWhereCmd.Connection = conn;


            // Creditor-prefixed filters serve queries whose rows are credited to the creditor's
            // own agent; the A-prefixed ones serve invoice totals grouped by the invoice's agent.
            string mtdPayWhereSql = GetWhereSql(mtdPayWhereCmd, "Creditor.PurchaseAgent", "Creditor");
            if (mtdPayWhereSql.Length != 0) mtdPayWhereSql = "AND " + mtdPayWhereSql;

            // This filter targets D.PurchaseAgent, the agent on the knocked-off invoice or DN,
            // because those payments are credited to that document's agent.
            string mtdPayAgentWhereSql = GetWhereSql(mtdPayAgentWhereCmd, "D.PurchaseAgent", "D");
            if (mtdPayAgentWhereSql.Length != 0) mtdPayAgentWhereSql = "AND " + mtdPayAgentWhereSql;

            string pdChequeWhereSql = GetWhereSql(pdChequeWhereCmd, "Creditor.PurchaseAgent", "Creditor");
            if (pdChequeWhereSql.Length != 0) pdChequeWhereSql = "AND " + pdChequeWhereSql;

            string mtdSpaWhereSql = GetWhereSql(mtdSpaWhereCmd, "A.PurchaseAgent", "A");
            if (mtdSpaWhereSql.Length != 0) mtdSpaWhereSql = "AND " + mtdSpaWhereSql;

            string yTDSpaWhereSql = GetWhereSql(yTDSpaWhereCmd, "A.PurchaseAgent", "A");
            if (yTDSpaWhereSql.Length != 0) yTDSpaWhereSql = "AND " + yTDSpaWhereSql;

            string lastPayWhereSql = GetWhereSql(lastPayWhereCmd, "Creditor.PurchaseAgent", "Creditor");
            if (lastPayWhereSql.Length != 0) lastPayWhereSql = "AND " + lastPayWhereSql;


            // The amount column switches between foreign and local totals on MC2 while the rest of
            // the text stays the same.
            string mtdPayPurchaseAgentSql;

            if (myMultiCurrencyMethod != MultiCurrencyMethod.MC2)
                mtdPayPurchaseAgentSql = ", SUM(A.PaymentAmt) AS MTDPay ";
            else
                mtdPayPurchaseAgentSql = ", SUM(A.LocalPaymentAmt) AS MTDPay ";

            // Month-to-date payments per creditor, credited to the creditor's own agent; creditors
            // without an agent are skipped by the IS NOT NULL test.
            string mtdPaySql = "SELECT A.CreditorCode, Creditor.PurchaseAgent" + mtdPayPurchaseAgentSql + "FROM APPayment A INNER JOIN Creditor ON A.CreditorCode = Creditor.AccNo WHERE A.DocDate >= @MTDPayDate AND A.DocDate <= @ReportDate AND A.Cancelled = 'F' AND Creditor.PurchaseAgent IS NOT NULL " + mtdPayWhereSql + "GROUP BY A.CreditorCode, Creditor.PurchaseAgent ";

            // Under MC2 the local amount lives in APPaymentKnockOffDetail, so an extra join is
            // spliced in; otherwise the join text is a single space that keeps the neighbouring
            // words apart.
            string mtdPayInvoiceSql;
            string mtdPayKnockOffJoinSql;

            if (myMultiCurrencyMethod != MultiCurrencyMethod.MC2)
            {
                mtdPayInvoiceSql = ", SUM(B.CreditorPaymentAmt) AS MTDPay ";
                mtdPayKnockOffJoinSql = " ";
            }
            else
            {
                mtdPayInvoiceSql = ", SUM(E.LocalPaymentAmt) AS MTDPay ";
                mtdPayKnockOffJoinSql = "INNER JOIN APPaymentKnockOffDetail E ON C.KnockOffKey = E.KnockOffKey ";
            }

            // Payments knocked against invoices or DN documents whose agent differs from the
            // creditor's agent, or whose creditor has none, are credited to the document's agent.
            // The two branches are summed per creditor and agent by the outer GROUP BY. Example: a
            // creditor with agent P paying an invoice of agent Q puts that amount under Q, while
            // P's own month-to-date figure comes from the query above.
            string mtdPayDNoteSql = "SELECT CreditorCode, PurchaseAgent, SUM(MTDPay) AS MTDPay FROM (SELECT A.CreditorCode, D.PurchaseAgent" + mtdPayInvoiceSql + "FROM APPayment A INNER JOIN Creditor ON A.CreditorCode = Creditor.AccNo INNER JOIN APPaymentDTL B ON A.DocKey = B.DocKey INNER JOIN APPaymentKnockOff C ON A.DocKey = C.DocKey INNER JOIN APInvoice D ON C.KnockOffDocKey = D.DocKey " + mtdPayKnockOffJoinSql + "WHERE A.DocDate >= @MTDPayDate AND A.DocDate <= @ReportDate AND (D.PurchaseAgent != Creditor.PurchaseAgent OR Creditor.PurchaseAgent IS NULL) " + mtdPayAgentWhereSql + "GROUP BY A.CreditorCode, D.PurchaseAgent UNION ALL SELECT A.CreditorCode, D.PurchaseAgent" + mtdPayInvoiceSql + "FROM APPayment A INNER JOIN Creditor ON A.CreditorCode = Creditor.AccNo INNER JOIN APPaymentDTL B ON A.DocKey = B.DocKey INNER JOIN APPaymentKnockOff C ON A.DocKey = C.DocKey INNER JOIN APDN D ON C.KnockOffDocKey = D.DocKey " + mtdPayKnockOffJoinSql + "WHERE A.DocDate >= @MTDPayDate AND A.DocDate <= @ReportDate AND (D.PurchaseAgent != Creditor.PurchaseAgent OR Creditor.PurchaseAgent IS NULL) " + mtdPayAgentWhereSql + "GROUP BY A.CreditorCode, D.PurchaseAgent ) A GROUP BY CreditorCode, PurchaseAgent ";

            // #14 PDCheque
            string pdChequePaymentAmount;

            // Post-dated payments are summed in foreign or local amounts depending on MC2.
            if (myMultiCurrencyMethod != MultiCurrencyMethod.MC2)
                pdChequePaymentAmount = ", SUM(A.PaymentAmt) AS PDCheque ";
            else
                pdChequePaymentAmount = ", SUM(A.LocalPaymentAmt) AS PDCheque ";

            // Payments dated after the report date, summed per creditor with no agent column;
            // SetPrimaryKey keys this table on CreditorCode alone.
            string pdChequeSql = "SELECT A.CreditorCode " + pdChequePaymentAmount + "FROM APPayment A INNER JOIN Creditor ON A.CreditorCode = Creditor.AccNo WHERE A.DocDate > @ReportDate AND A.Cancelled = 'F' " + pdChequeWhereSql + "GROUP BY A.CreditorCode ";


            // #15 Mtdspa
            string mtdSpaAmount;

            // Invoice totals from the month-to-date start to the report date, grouped by creditor
            // and the invoice's own agent; both bounds follow the DocDate2 choice made above.
            if (myMultiCurrencyMethod != MultiCurrencyMethod.MC2)
                mtdSpaAmount = ", SUM(A.NetTotal) AS MTDSPA ";
            else
                mtdSpaAmount = ", SUM(A.LocalNetTotal) AS MTDSPA ";

            string mtdSpaSql = "SELECT A.CreditorCode, A.PurchaseAgent" + mtdSpaAmount + "FROM APInvoice A INNER JOIN Creditor ON A.CreditorCode = Creditor.AccNo WHERE " + mTDSpaSql + "AND " + reportDateSql + "AND A.Cancelled = 'F' " + mtdSpaWhereSql + "GROUP BY A.CreditorCode, A.PurchaseAgent ";



            // #16 Ytdspa
            string yTDSpaAmount;

            if (myMultiCurrencyMethod != MultiCurrencyMethod.MC2)
                yTDSpaAmount = ", SUM(A.NetTotal) AS YTDSPA ";
            else
                yTDSpaAmount = ", SUM(A.LocalNetTotal) AS YTDSPA ";

            // Same as the month-to-date total but starting at the year-to-date date.
            string ytdSpaSql = "SELECT A.CreditorCode, A.PurchaseAgent" + yTDSpaAmount + "FROM APInvoice A INNER JOIN Creditor ON A.CreditorCode = Creditor.AccNo WHERE " + yTDSpaSql + "AND " + reportDateSql + "AND A.Cancelled = 'F' " + yTDSpaWhereSql + "GROUP BY A.CreditorCode, A.PurchaseAgent ";


            // For each creditor, finds the latest DocDate among its non-cancelled payments, then
            // takes the highest DocKey among payments on that date. Example: keys 10 and 12 on the
            // latest date and 15 on an earlier date give 12. No report-date bound applies here,
            // and the only parameters are those from the filter.
            string lastPaySql = "SELECT C.CreditorCode, C.PaymentAmt AS LastPayAmount, C.LocalPaymentAmt AS LastPayLocalAmount, C.DocDate AS LastPayDate FROM APPayment C INNER JOIN Creditor ON C.CreditorCode = Creditor.AccNo WHERE C.DocKey = (SELECT MAX(B.DocKey) FROM APPayment B WHERE B.DocDate = (SELECT MAX(A.DocDate) FROM APPayment A WHERE A.Cancelled = 'F' AND A.CreditorCode = B.CreditorCode ) AND B.CreditorCode=C.CreditorCode ) " + lastPayWhereSql;

            mtdPayWhereCmd.CommandText = mtdPaySql;
            mtdPayWhereCmd.CommandTimeout = myCommandTimeOut;
            mtdPayAgentWhereCmd.CommandText = mtdPayDNoteSql;
            mtdPayAgentWhereCmd.CommandTimeout = myCommandTimeOut;
            pdChequeWhereCmd.CommandText = pdChequeSql;
            pdChequeWhereCmd.CommandTimeout = myCommandTimeOut;
            mtdSpaWhereCmd.CommandText = mtdSpaSql;
            mtdSpaWhereCmd.CommandTimeout = myCommandTimeOut;
            yTDSpaWhereCmd.CommandText = ytdSpaSql;
            yTDSpaWhereCmd.CommandTimeout = myCommandTimeOut;
            lastPayWhereCmd.CommandText = lastPaySql;
            lastPayWhereCmd.CommandTimeout = myCommandTimeOut;

            // Each command receives only the date parameters its own text names; lastPayWhereCmd
            // gets none.
            mtdPayWhereCmd.Parameters.AddWithValue("@ReportDate", myReportDate);
            mtdPayWhereCmd.Parameters.AddWithValue("@MTDPayDate", mTDPayDate);

            mtdPayAgentWhereCmd.Parameters.AddWithValue("@ReportDate", myReportDate);
            mtdPayAgentWhereCmd.Parameters.AddWithValue("@MTDPayDate", mTDPayDate);

            pdChequeWhereCmd.Parameters.AddWithValue("@ReportDate", myReportDate);

            mtdSpaWhereCmd.Parameters.AddWithValue("@ReportDate", myReportDate);
            mtdSpaWhereCmd.Parameters.AddWithValue("@MTDSPADate", mTDSPADate);

            yTDSpaWhereCmd.Parameters.AddWithValue("@ReportDate", myReportDate);
            yTDSpaWhereCmd.Parameters.AddWithValue("@YTDSPADate", yTDSPADate);


            // The gain and loss commands exist only under MC2; they stay null otherwise and are
            // filled only inside a matching MC2 check further down.
            SqlCommand glTransactionCmd = null;
            SqlCommand glTransactionUnbilledCmd = null;

            // Under MC2 two more queries collect realized and unrealized gain and loss rows into
            // one table.
            if (myMultiCurrencyMethod == MultiCurrencyMethod.MC2)
            {
                glTransactionCmd = new SqlCommand();
                glTransactionCmd.Connection = conn;
                glTransactionUnbilledCmd = new SqlCommand();
                glTransactionUnbilledCmd.Connection = conn;

                // Document-side gain and loss rows use the revalued invoice or DN's agent, alias
                // B.
                string fcDbNoteWhereSql = GetWhereSql(glTransactionCmd, "B.PurchaseAgent", "B");
                if (fcDbNoteWhereSql.Length != 0) fcDbNoteWhereSql = "AND " + fcDbNoteWhereSql;
                // Built on the Creditor alias, which every branch of the unbilled query joins.
                string fcWhereSql = GetWhereSql(glTransactionUnbilledCmd, "Creditor.PurchaseAgent", "Creditor");
                // The unbilled filter is trimmed by cutting its last 40 characters and adding a
                // closing parenthesis, then prefixed with AND. Example: a 100-character fragment
                // keeps its first 60 characters plus ')'. A fragment shorter than 40 characters is
                // dropped entirely, although its parameters are already on the command.
                if (fcWhereSql.Length >= 40)
                {
                    fcWhereSql = fcWhereSql.Substring(0, fcWhereSql.Length - 40) + ")";
                    fcWhereSql = "AND " + fcWhereSql;
                }
                else
                    fcWhereSql = "";

                // Lists unrealized gain and loss rows for invoices and DN documents from
                // FCRevalueDocument and UnrealizedGainLossDocument up to the report date.
                // UnrealizedGainLoss entries also get a reversing row dated one day later with
                // GainLoss negated, but only for entries dated up to the day before the report
                // date. Example: an entry of 50 dated two days before the report date yields +50
                // and a -50 row the next day, netting to zero; an entry dated on the report date
                // yields +50 alone.
                string glTransactionSql = "SELECT A.FCRevalueKey AS SourceKey, A.AccNo AS GroupCreditorCode, A.AccNo AS CreditorCode, A.CurrencyCode, C.DocDate, A.DocKey, A.DocNo, A.GainLoss, 'UNREALIZED GAIN/LOSS' AS Description, 'FCRevalue' AS GLType, B.PurchaseAgent, " +
                "DocType = '" + INVOICETYPE + "' " +
                "FROM FCRevalueDocument A INNER JOIN Creditor ON A.AccNo = Creditor.AccNo INNER JOIN APInvoice B ON A.DocKey = B.DocKey INNER JOIN FCRevalue C ON A.FCRevalueKey = C.FCRevalueKey " +
                "WHERE A.Category = 'AP' AND A.DocType = 'PB' AND C.DocDate <= @ReportDate AND A.GainLoss != 0 " + fcDbNoteWhereSql +
                "UNION ALL " +
                "SELECT A.FCRevalueKey AS SourceKey, A.AccNo AS GroupCreditorCode, A.AccNo AS CreditorCode, A.CurrencyCode, C.DocDate, A.DocKey, A.DocNo, A.GainLoss, 'UNREALIZED GAIN/LOSS' AS Description, 'FCRevalue' AS GLType, B.PurchaseAgent, " +
                "DocType = '" + DNTYPE + "' " +
                "FROM FCRevalueDocument A INNER JOIN Creditor ON A.AccNo = Creditor.AccNo INNER JOIN APDN B ON A.DocKey = B.DocKey INNER JOIN FCRevalue C ON A.FCRevalueKey = C.FCRevalueKey " +
                "WHERE A.Category = 'AP' AND A.DocType = 'PD' AND C.DocDate <= @ReportDate AND A.GainLoss != 0 " + fcDbNoteWhereSql +
                "UNION ALL " +
                "SELECT A.UnrealizedGainLossKey AS SourceKey, A.AccNo AS GroupCreditorCode, A.AccNo AS CreditorCode, A.CurrencyCode, C.DocDate, A.DocKey, A.DocNo, A.GainLoss, 'UNREALIZED GAIN/LOSS' AS Description, 'FCRevalue' AS GLType, B.PurchaseAgent, " +
                "DocType = '" + INVOICETYPE + "' " +
                "FROM UnrealizedGainLossDocument A INNER JOIN Creditor ON A.AccNo = Creditor.AccNo INNER JOIN APInvoice B ON A.DocKey = B.DocKey INNER JOIN UnrealizedGainLoss C ON A.UnrealizedGainLossKey = C.UnrealizedGainLossKey " +
                "WHERE A.Category = 'AP' AND A.DocType = 'PB' AND C.DocDate <= @ReportDate AND A.GainLoss != 0 " + fcDbNoteWhereSql +
                "UNION ALL " +
                "SELECT A.UnrealizedGainLossKey AS SourceKey, A.AccNo AS GroupCreditorCode, A.AccNo AS CreditorCode, A.CurrencyCode, C.DocDate, A.DocKey, A.DocNo, A.GainLoss, 'UNREALIZED GAIN/LOSS' AS Description, 'FCRevalue' AS GLType, B.PurchaseAgent, " +
                "DocType = '" + DNTYPE + "' " +
                "FROM UnrealizedGainLossDocument A INNER JOIN Creditor ON A.AccNo = Creditor.AccNo INNER JOIN APDN B ON A.DocKey = B.DocKey INNER JOIN UnrealizedGainLoss C ON A.UnrealizedGainLossKey = C.UnrealizedGainLossKey " +
                "WHERE A.Category = 'AP' AND A.DocType = 'PD' AND C.DocDate <= @ReportDate AND A.GainLoss != 0 " + fcDbNoteWhereSql +
                "UNION ALL " +
                "SELECT A.UnrealizedGainLossKey AS SourceKey, A.AccNo AS GroupCreditorCode, A.AccNo AS CreditorCode, A.CurrencyCode, DATEADD(day, 1, C.DocDate) AS DocDate, A.DocKey, A.DocNo, -A.GainLoss AS GainLoss, 'UNREALIZED GAIN/LOSS' AS Description, 'FCRevalue' AS GLType, B.PurchaseAgent, " +
                "DocType = '" + INVOICETYPE + "' " +
                "FROM UnrealizedGainLossDocument A INNER JOIN Creditor ON A.AccNo = Creditor.AccNo INNER JOIN APInvoice B ON A.DocKey = B.DocKey INNER JOIN UnrealizedGainLoss C ON A.UnrealizedGainLossKey = C.UnrealizedGainLossKey " +
                "WHERE A.Category = 'AP' AND A.DocType = 'PB' AND C.DocDate <= (DATEADD(day, -1, @ReportDate)) AND A.GainLoss != 0 " + fcDbNoteWhereSql +
                "UNION ALL " +
                "SELECT A.UnrealizedGainLossKey AS SourceKey, A.AccNo AS GroupCreditorCode, A.AccNo AS CreditorCode, A.CurrencyCode, DATEADD(day, 1, C.DocDate) AS DocDate, A.DocKey, A.DocNo, -A.GainLoss AS GainLoss, 'UNREALIZED GAIN/LOSS' AS Description, 'FCRevalue' AS GLType, B.PurchaseAgent, " +
                "DocType = '" + DNTYPE + "' " +
                "FROM UnrealizedGainLossDocument A INNER JOIN Creditor ON A.AccNo = Creditor.AccNo INNER JOIN APDN B ON A.DocKey = B.DocKey INNER JOIN UnrealizedGainLoss C ON A.UnrealizedGainLossKey = C.UnrealizedGainLossKey " +
                "WHERE A.Category = 'AP' AND A.DocType = 'PD' AND C.DocDate <= (DATEADD(day, -1, @ReportDate)) AND A.GainLoss != 0 " + fcDbNoteWhereSql;

                // Covers the other document types: revaluation rows for payments, refunds, CNs and
                // contras; realized differences from knock-off details, such as LocalInvoiceAmt
                // less LocalPaymentAmt, dated by GainLossDate; and the same unrealized rows with
                // next-day reversals. Realized rows take the agent of the knocked-off document D,
                // except refunds, which use the creditor's agent. Example: a payment knock-off
                // with LocalInvoiceAmt 1020 and LocalPaymentAmt 1000 gives a GainLoss of 20.
                string glTransactionUnbilledSql = "SELECT A.FCRevalueKey AS SourceKey, A.AccNo AS GroupCreditorCode, A.AccNo AS CreditorCode, A.CurrencyCode, C.DocDate, A.DocKey, A.DocNo, A.GainLoss, 'UNREALIZED GAIN/LOSS' AS Description, 'FCRevalue' AS GLType, Creditor.PurchaseAgent, " +
                "DocType = '" + PAYMENTTYPE + "' " +
                "FROM FCRevalueDocument A INNER JOIN Creditor ON A.AccNo = Creditor.AccNo INNER JOIN APPayment B ON A.DocKey = B.DocKey INNER JOIN FCRevalue C ON A.FCRevalueKey = C.FCRevalueKey " +
                "WHERE A.Category = 'AP' AND A.DocType = 'PP' AND C.DocDate <= @ReportDate AND A.GainLoss != 0 " + fcWhereSql +
            "UNION ALL " +
                "SELECT A.FCRevalueKey AS SourceKey, A.AccNo AS GroupCreditorCode, A.AccNo AS CreditorCode, A.CurrencyCode, C.DocDate, A.DocKey, A.DocNo, A.GainLoss, 'UNREALIZED GAIN/LOSS' AS Description, 'FCRevalue' AS GLType, Creditor.PurchaseAgent, " +
                "DocType = '" + REFUNDTYPE + "' " +
                "FROM FCRevalueDocument A INNER JOIN Creditor ON A.AccNo = Creditor.AccNo INNER JOIN APRefund B ON A.DocKey = B.DocKey INNER JOIN FCRevalue C ON A.FCRevalueKey = C.FCRevalueKey " +
                "WHERE A.Category = 'AP' AND A.DocType = 'PF' AND C.DocDate <= @ReportDate AND A.GainLoss != 0 " + fcWhereSql +
                "UNION ALL " +
                "SELECT A.FCRevalueKey AS SourceKey, A.AccNo AS GroupCreditorCode, A.AccNo AS CreditorCode, A.CurrencyCode, C.DocDate, A.DocKey, A.DocNo, A.GainLoss, 'UNREALIZED GAIN/LOSS' AS Description, 'FCRevalue' AS GLType, Creditor.PurchaseAgent, " +
                "DocType = 'CN' " +
                "FROM FCRevalueDocument A INNER JOIN Creditor ON A.AccNo = Creditor.AccNo AND A.GainLoss != 0 INNER JOIN APCN B ON A.DocKey = B.DocKey INNER JOIN FCRevalue C ON A.FCRevalueKey = C.FCRevalueKey " +
                "WHERE A.Category = 'AP' AND A.DocType = 'PC' AND C.DocDate <= @ReportDate " + fcWhereSql +
                "UNION ALL " +
                "SELECT A.FCRevalueKey AS SourceKey, A.AccNo AS GroupCreditorCode, A.AccNo AS CreditorCode, A.CurrencyCode, C.DocDate, A.DocKey, A.DocNo, A.GainLoss, 'UNREALIZED GAIN/LOSS' AS Description, 'FCRevalue' AS GLType, Creditor.PurchaseAgent, " +
                "DocType = '" + CONTRATYPE + "' " +
                "FROM FCRevalueDocument A INNER JOIN Creditor ON A.AccNo = Creditor.AccNo AND A.GainLoss != 0 INNER JOIN ARAPContra B ON A.DocKey = B.DocKey INNER JOIN FCRevalue C ON A.FCRevalueKey = C.FCRevalueKey " +
                "WHERE A.Category = 'AP' AND A.DocType = 'CT' AND C.DocDate <= @ReportDate " + fcWhereSql +
                 "UNION ALL " +
                "SELECT A.DocKey AS SourceKey, C.CreditorCode AS GroupCreditorCode, C.CreditorCode, C.CurrencyCode, A.GainLossDate AS DocDate, A.KnockOffDocKey AS DocKey, C.DocNo, (B.LocalInvoiceAmt - B.LocalPaymentAmt) AS GainLoss, 'FOREIGN CURRENCY GAIN/LOSS' AS Description, 'GLDtl' AS GLType, D.PurchaseAgent, " +
                "DocType = '" + PAYMENTTYPE + "' " +
                "FROM APPaymentKnockOff A INNER JOIN APPaymentKnockOffDetail B ON A.KnockOffKey = B.KnockOffKey INNER JOIN APPayment C ON A.DocKey = C.DocKey INNER JOIN APInvoice D ON A.KnockOffDocKey = D.DocKey INNER JOIN Creditor ON C.CreditorCode = Creditor.AccNo " +
                "WHERE B.LocalPaymentAmt != B.LocalInvoiceAmt AND A.GainLossDate <= @ReportDate " + fcWhereSql +
                "UNION ALL " +
                "SELECT A.DocKey AS SourceKey, C.CreditorCode AS GroupCreditorCode, C.CreditorCode, C.CurrencyCode, A.GainLossDate AS DocDate, A.KnockOffDocKey AS DocKey, C.DocNo, (B.LocalInvoiceAmt - B.LocalPaymentAmt) AS GainLoss, 'FOREIGN CURRENCY GAIN/LOSS' AS Description, 'GLDtl' AS GLType, D.PurchaseAgent, " +
                "DocType = '" + PAYMENTTYPE + "' " +
                "FROM APPaymentKnockOff A INNER JOIN APPaymentKnockOffDetail B ON A.KnockOffKey = B.KnockOffKey INNER JOIN APPayment C ON A.DocKey = C.DocKey INNER JOIN APDN D ON A.KnockOffDocKey = D.DocKey INNER JOIN Creditor ON C.CreditorCode = Creditor.AccNo " +
                "WHERE B.LocalPaymentAmt != B.LocalInvoiceAmt AND A.GainLossDate <= @ReportDate " + fcWhereSql +
                "UNION ALL " +
                "SELECT A.DocKey AS SourceKey, C.CreditorCode AS GroupCreditorCode, C.CreditorCode, C.CurrencyCode, A.GainLossDate AS DocDate, A.KnockOffDocKey AS DocKey, C.DocNo, (B.LocalInvoiceAmt - B.LocalCNAmt) AS GainLoss, 'FOREIGN CURRENCY GAIN/LOSS' AS Description, 'GLDtl' AS GLType, D.PurchaseAgent, " +
                "DocType = 'CN' " +
                "FROM APCNKnockOff A INNER JOIN APCNKnockOffDetail B ON A.KnockOffKey = B.KnockOffKey INNER JOIN APCN C ON A.DocKey = C.DocKey INNER JOIN APInvoice D ON A.KnockOffDocKey = D.DocKey INNER JOIN Creditor ON C.CreditorCode = Creditor.AccNo " +
                "WHERE B.LocalCNAmt != B.LocalInvoiceAmt AND A.GainLossDate <= @ReportDate " + fcWhereSql +
                "UNION ALL " +
                "SELECT A.DocKey AS SourceKey, C.CreditorCode AS GroupCreditorCode, C.CreditorCode, C.CurrencyCode, A.GainLossDate AS DocDate, A.KnockOffDocKey AS DocKey, C.DocNo, (B.LocalInvoiceAmt - B.LocalCNAmt) AS GainLoss, 'FOREIGN CURRENCY GAIN/LOSS' AS Description, 'GLDtl' AS GLType, D.PurchaseAgent, " +
                "DocType = 'CN' " +
                "FROM APCNKnockOff A INNER JOIN APCNKnockOffDetail B ON A.KnockOffKey = B.KnockOffKey INNER JOIN APCN C ON A.DocKey = C.DocKey INNER JOIN APDN D ON A.KnockOffDocKey = D.DocKey INNER JOIN Creditor ON C.CreditorCode = Creditor.AccNo " +
                "WHERE B.LocalCNAmt != B.LocalInvoiceAmt AND A.GainLossDate <= @ReportDate " + fcWhereSql +
                "UNION ALL " +
                "SELECT A.DocKey AS SourceKey, C.CreditorCode AS GroupCreditorCode, C.CreditorCode, C.CurrencyCode, A.GainLossDate AS DocDate, A.KnockOffDocKey AS DocKey, C.DocNo, (B.LocalRefundAmt - B.LocalPaymentAmt) AS GainLoss, 'FOREIGN CURRENCY GAIN/LOSS' AS Description, 'GLDtl' AS GLType, Creditor.PurchaseAgent, " +
                "DocType = '" + REFUNDTYPE + "' " +
                "FROM APRefundKnockOff A INNER JOIN APRefundKnockOffDetail B ON A.KnockOffKey = B.KnockOffKey INNER JOIN APRefund C ON A.DocKey = C.DocKey INNER JOIN Creditor ON C.CreditorCode = Creditor.AccNo " +
                "WHERE B.LocalRefundAmt != B.LocalPaymentAmt AND A.GainLossDate <= @ReportDate " + fcWhereSql +
                "UNION ALL " +
                "SELECT A.DocKey AS SourceKey, C.CreditorCode AS GroupCreditorCode, C.CreditorCode, C.CurrencyCode, A.GainLossDate AS DocDate, A.KnockOffDocKey AS DocKey, C.DocNo, (B.LocalInvoiceAmt - B.LocalContraAmt) AS GainLoss, 'FOREIGN CURRENCY GAIN/LOSS' AS Description, 'GLDtl' AS GLType, D.PurchaseAgent, " +
                "DocType = '" + CONTRATYPE + "' " +
                "FROM APContraKnockOff A INNER JOIN APContraKnockOffDetail B ON A.KnockOffKey = B.KnockOffKey INNER JOIN ARAPContra C ON A.DocKey = C.DocKey INNER JOIN APInvoice D ON A.KnockOffDocKey = D.DocKey INNER JOIN Creditor ON C.CreditorCode = Creditor.AccNo " +
                "WHERE B.LocalContraAmt != B.LocalInvoiceAmt AND A.GainLossDate <= @ReportDate " + fcWhereSql +
                "UNION ALL " +
                "SELECT A.DocKey AS SourceKey, C.CreditorCode AS GroupCreditorCode, C.CreditorCode, C.CurrencyCode, A.GainLossDate AS DocDate, A.KnockOffDocKey AS DocKey, C.DocNo, (B.LocalInvoiceAmt - B.LocalContraAmt) AS GainLoss, 'FOREIGN CURRENCY GAIN/LOSS' AS Description, 'GLDtl' AS GLType, D.PurchaseAgent, " +
                "DocType = '" + CONTRATYPE + "' " +
                "FROM APContraKnockOff A INNER JOIN APContraKnockOffDetail B ON A.KnockOffKey = B.KnockOffKey INNER JOIN ARAPContra C ON A.DocKey = C.DocKey INNER JOIN APDN D ON A.KnockOffDocKey = D.DocKey INNER JOIN Creditor ON C.CreditorCode = Creditor.AccNo " +
                "WHERE B.LocalContraAmt != B.LocalInvoiceAmt AND A.GainLossDate <= @ReportDate " + fcWhereSql +
                "UNION ALL " +
                "SELECT A.UnrealizedGainLossKey AS SourceKey, A.AccNo AS GroupCreditorCode, A.AccNo AS CreditorCode, A.CurrencyCode, C.DocDate, A.DocKey, A.DocNo, A.GainLoss, 'UNREALIZED GAIN/LOSS' AS Description, 'FCRevalue' AS GLType, Creditor.PurchaseAgent, " +
                "DocType = '" + PAYMENTTYPE + "' " +
                "FROM UnrealizedGainLossDocument A INNER JOIN Creditor ON A.AccNo = Creditor.AccNo INNER JOIN APPayment B ON A.DocKey = B.DocKey INNER JOIN UnrealizedGainLoss C ON A.UnrealizedGainLossKey = C.UnrealizedGainLossKey " +
                "WHERE A.Category = 'AP' AND A.DocType = 'PP' AND C.DocDate <= @ReportDate AND A.GainLoss != 0 " + fcWhereSql +
                "UNION ALL " +
                "SELECT A.UnrealizedGainLossKey AS SourceKey, A.AccNo AS GroupCreditorCode, A.AccNo AS CreditorCode, A.CurrencyCode, C.DocDate, A.DocKey, A.DocNo, A.GainLoss, 'UNREALIZED GAIN/LOSS' AS Description, 'FCRevalue' AS GLType, Creditor.PurchaseAgent, " +
                "DocType = '" + REFUNDTYPE + "' " +
                "FROM UnrealizedGainLossDocument A INNER JOIN Creditor ON A.AccNo = Creditor.AccNo INNER JOIN APRefund B ON A.DocKey = B.DocKey INNER JOIN UnrealizedGainLoss C ON A.UnrealizedGainLossKey = C.UnrealizedGainLossKey " +
                "WHERE A.Category = 'AP' AND A.DocType = 'PF' AND C.DocDate <= @ReportDate AND A.GainLoss != 0 " + fcWhereSql +
                "UNION ALL " +
                "SELECT A.UnrealizedGainLossKey AS SourceKey, A.AccNo AS GroupCreditorCode, A.AccNo AS CreditorCode, A.CurrencyCode, C.DocDate, A.DocKey, A.DocNo, A.GainLoss, 'UNREALIZED GAIN/LOSS' AS Description, 'FCRevalue' AS GLType, Creditor.PurchaseAgent, " +
                "DocType = 'CN' " +
                "FROM UnrealizedGainLossDocument A INNER JOIN Creditor ON A.AccNo = Creditor.AccNo AND A.GainLoss != 0 INNER JOIN APCN B ON A.DocKey = B.DocKey INNER JOIN UnrealizedGainLoss C ON A.UnrealizedGainLossKey = C.UnrealizedGainLossKey " +
                "WHERE A.Category = 'AP' AND A.DocType = 'PC' AND C.DocDate <= @ReportDate " + fcWhereSql +
                "UNION ALL " +
                "SELECT A.UnrealizedGainLossKey AS SourceKey, A.AccNo AS GroupCreditorCode, A.AccNo AS CreditorCode, A.CurrencyCode, C.DocDate, A.DocKey, A.DocNo, A.GainLoss, 'UNREALIZED GAIN/LOSS' AS Description, 'FCRevalue' AS GLType, Creditor.PurchaseAgent, " +
                "DocType = '" + CONTRATYPE + "' " +
                "FROM UnrealizedGainLossDocument A INNER JOIN Creditor ON A.AccNo = Creditor.AccNo AND A.GainLoss != 0 INNER JOIN ARAPContra B ON A.DocKey = B.DocKey INNER JOIN UnrealizedGainLoss C ON A.UnrealizedGainLossKey = C.UnrealizedGainLossKey " +
                "WHERE A.Category = 'AP' AND A.DocType = 'CT' AND C.DocDate <= @ReportDate " + fcWhereSql +
                "UNION ALL " +
                "SELECT A.UnrealizedGainLossKey AS SourceKey, A.AccNo AS GroupCreditorCode, A.AccNo AS CreditorCode, A.CurrencyCode, DATEADD(day, 1, C.DocDate) AS DocDate, A.DocKey, A.DocNo, -A.GainLoss AS GainLoss, 'UNREALIZED GAIN/LOSS' AS Description, 'FCRevalue' AS GLType, Creditor.PurchaseAgent, " +
                "DocType = '" + PAYMENTTYPE + "' " +
                "FROM UnrealizedGainLossDocument A INNER JOIN Creditor ON A.AccNo = Creditor.AccNo INNER JOIN APPayment B ON A.DocKey = B.DocKey INNER JOIN UnrealizedGainLoss C ON A.UnrealizedGainLossKey = C.UnrealizedGainLossKey " +
                "WHERE A.Category = 'AP' AND A.DocType = 'PP' AND C.DocDate <= (DATEADD(day, -1, @ReportDate)) AND A.GainLoss != 0 " + fcWhereSql +
                "UNION ALL " +
                "SELECT A.UnrealizedGainLossKey AS SourceKey, A.AccNo AS GroupCreditorCode, A.AccNo AS CreditorCode, A.CurrencyCode, DATEADD(day, 1, C.DocDate) AS DocDate, A.DocKey, A.DocNo, -A.GainLoss AS GainLoss, 'UNREALIZED GAIN/LOSS' AS Description, 'FCRevalue' AS GLType, Creditor.PurchaseAgent, " +
                "DocType = '" + REFUNDTYPE + "' " +
                "FROM UnrealizedGainLossDocument A INNER JOIN Creditor ON A.AccNo = Creditor.AccNo INNER JOIN APRefund B ON A.DocKey = B.DocKey INNER JOIN UnrealizedGainLoss C ON A.UnrealizedGainLossKey = C.UnrealizedGainLossKey " +
                "WHERE A.Category = 'AP' AND A.DocType = 'PF' AND C.DocDate <= (DATEADD(day, -1, @ReportDate)) AND A.GainLoss != 0 " + fcWhereSql +
                "UNION ALL " +
                "SELECT A.UnrealizedGainLossKey AS SourceKey, A.AccNo AS GroupCreditorCode, A.AccNo AS CreditorCode, A.CurrencyCode, DATEADD(day, 1, C.DocDate) AS DocDate, A.DocKey, A.DocNo, -A.GainLoss AS GainLoss, 'UNREALIZED GAIN/LOSS' AS Description, 'FCRevalue' AS GLType, Creditor.PurchaseAgent, " +
                "DocType = 'CN' " +
                "FROM UnrealizedGainLossDocument A INNER JOIN Creditor ON A.AccNo = Creditor.AccNo AND A.GainLoss != 0 INNER JOIN APCN B ON A.DocKey = B.DocKey INNER JOIN UnrealizedGainLoss C ON A.UnrealizedGainLossKey = C.UnrealizedGainLossKey " +
                "WHERE A.Category = 'AP' AND A.DocType = 'PC' AND C.DocDate <= (DATEADD(day, -1, @ReportDate)) "+  fcWhereSql +
                "UNION ALL " +
                "SELECT A.UnrealizedGainLossKey AS SourceKey, A.AccNo AS GroupCreditorCode, A.AccNo AS CreditorCode, A.CurrencyCode, DATEADD(day, 1, C.DocDate) AS DocDate, A.DocKey, A.DocNo, -A.GainLoss AS GainLoss, 'UNREALIZED GAIN/LOSS' AS Description, 'FCRevalue' AS GLType, Creditor.PurchaseAgent, " +
                "DocType = '" + CONTRATYPE + "' " +
                "FROM UnrealizedGainLossDocument A INNER JOIN Creditor ON A.AccNo = Creditor.AccNo AND A.GainLoss != 0 INNER JOIN ARAPContra B ON A.DocKey = B.DocKey INNER JOIN UnrealizedGainLoss C ON A.UnrealizedGainLossKey = C.UnrealizedGainLossKey " +
                "WHERE A.Category = 'AP' AND A.DocType = 'CT' AND C.DocDate <= (DATEADD(day, -1, @ReportDate)) " + fcWhereSql;

                // Besides the filter parameters, both GL queries need only @ReportDate; the
                // DATEADD shifts are computed on the server from that one value.
                glTransactionCmd.CommandText = glTransactionSql;
                glTransactionCmd.CommandTimeout = myCommandTimeOut;
                glTransactionCmd.Parameters.AddWithValue("@ReportDate", myReportDate);

                glTransactionUnbilledCmd.CommandText = glTransactionUnbilledSql;
                glTransactionUnbilledCmd.CommandTimeout = myCommandTimeOut;
                glTransactionUnbilledCmd.Parameters.AddWithValue("@ReportDate", myReportDate);
            }
            #endregion

            // All fills run in one try on one open connection, in a fixed order.
            try
            {
                conn.Open();
                // Fill creates the named table when the dataset lacks it and appends rows when it
                // exists.
                SqlDataAdapter adapter = new SqlDataAdapter(whereCreditorCmd1);                
                adapter.Fill(myResultDataSet, MASTERTEMPTABLENAME);
                
                adapter = new SqlDataAdapter(whereCreditorCmd2);
                adapter.Fill(myResultDataSet, MASTERAGENTTABLENAME);

                adapter = new SqlDataAdapter(agingWhereCmd1);
                adapter.Fill(myResultDataSet, AGINGTRANSACTIONTABLENAME);

                // The second fill appends payment-side rows to the invoice rows in the same table.
                // Fill adds the columns only the payment side returns, and columns only the
                // invoice side has, such as DueDate and IsOverDue, stay null for those rows.
                adapter = new SqlDataAdapter(agingWhereCmd2);
                adapter.Fill(myResultDataSet, AGINGTRANSACTIONTABLENAME);

                adapter = new SqlDataAdapter(paymentFutureWhereCmd);
                adapter.Fill(myResultDataSet, PAYMENTFUTURETABLENAME);

                adapter = new SqlDataAdapter(paymentWhereCmd);
                adapter.Fill(myResultDataSet, PAYMENTTABLENAME);

                adapter = new SqlDataAdapter(paymentReturnWhereCmd);
                adapter.Fill(myResultDataSet, PAYMENTRETURNTABLENAME);

                adapter = new SqlDataAdapter(dbNoteFutureWhereCmd);
                adapter.Fill(myResultDataSet, CNFUTURETABLENAME);

                adapter = new SqlDataAdapter(dbNoteWhereCmd);
                // This table name is a literal, not a named constant; code reading the CN rows
                // must use the same text.
                adapter.Fill(myResultDataSet, "CN");

                adapter = new SqlDataAdapter(refundFutureWhereCmd);
                adapter.Fill(myResultDataSet, REFUNDFUTURETABLENAME);

                adapter = new SqlDataAdapter(refundWhereCmd);
                adapter.Fill(myResultDataSet, REFUNDTABLENAME);

                adapter = new SqlDataAdapter(refundReturnWhereCmd);
                adapter.Fill(myResultDataSet, REFUNDRETURNTABLENAME);

                adapter = new SqlDataAdapter(contraFutureWhereCmd);
                adapter.Fill(myResultDataSet, CONTRAFUTURETABLENAME);

                adapter = new SqlDataAdapter(contraWhereCmd);
                adapter.Fill(myResultDataSet, CONTRATABLENAME);


                adapter = new SqlDataAdapter(mtdPayWhereCmd);
                adapter.Fill(myResultDataSet, MTDPAYTABLENAME);

                adapter = new SqlDataAdapter(mtdPayAgentWhereCmd);
                adapter.Fill(myResultDataSet, MTDPAYAGENTTABLENAME);

                adapter = new SqlDataAdapter(pdChequeWhereCmd);
                adapter.Fill(myResultDataSet, PDCHEQUETABLENAME);

                adapter = new SqlDataAdapter(mtdSpaWhereCmd);
                adapter.Fill(myResultDataSet, MTDSPATABLENAME);

                adapter = new SqlDataAdapter(yTDSpaWhereCmd);
                adapter.Fill(myResultDataSet, YTDSPATABLENAME);

                adapter = new SqlDataAdapter(lastPayWhereCmd);
                adapter.Fill(myResultDataSet, LASTPAYTABLENAME);


                // Repeats the check that created the GL commands, so the null commands are never
                // passed to an adapter.
                if (myMultiCurrencyMethod == MultiCurrencyMethod.MC2)
                {
                    adapter = new SqlDataAdapter(glTransactionCmd);
                    adapter.Fill(myResultDataSet, GLFCTABLENAME);

                    // Unbilled rows are appended to the same GL table as the document rows; both
                    // queries return the same column list.
                    adapter = new SqlDataAdapter(glTransactionUnbilledCmd);
                    adapter.Fill(myResultDataSet, GLFCTABLENAME);
                }
            }
            catch (SqlException e)
            {
                // A SqlException from any fill goes to DataError.HandleSqlException, and the fills
                // after it in the block do not run.
                DataError.HandleSqlException(e);
            }
            finally
            {
                // Closing here also covers non-SQL exceptions, which propagate once the connection
                // is released.
                conn.Close();
                conn.Dispose();

            }
            #endregion

            // Keys are set only after all fills, because SetPrimaryKey reads the tables by name
            // from myResultDataSet.
            SetPrimaryKey();
        }

        /// <summary>
        /// Sets primary keys so callers can look rows up with Rows.Find: creditor master by AccNo,
        /// agent master by PurchaseAgent, aging rows by DocKey plus PurchaseAgent, monthly and
        /// yearly totals by creditor plus agent, post-dated payments and last payment by creditor.
        /// Setting a key requires unique, non-null values in the filled rows. The future, payment,
        /// CN, refund, contra, return and GL tables get no key.
        /// </summary>
        private void SetPrimaryKey()
        {
            DataColumn[] key = new DataColumn[1];
            key[0] = myResultDataSet.Tables[MASTERTEMPTABLENAME].Columns["AccNo"];
            myResultDataSet.Tables[MASTERTEMPTABLENAME].PrimaryKey = key;

            key = new DataColumn[1];
            key[0] = myResultDataSet.Tables[MASTERAGENTTABLENAME].Columns["PurchaseAgent"];
            myResultDataSet.Tables[MASTERAGENTTABLENAME].PrimaryKey = key;


            // The merged aging table is keyed on DocKey with PurchaseAgent; each pair must be
            // unique and non-null across both fills for the key to be set.
            key = new DataColumn[2];
            key[0] = myResultDataSet.Tables[AGINGTRANSACTIONTABLENAME].Columns["DocKey"];
            key[1] = myResultDataSet.Tables[AGINGTRANSACTIONTABLENAME].Columns["PurchaseAgent"];
            myResultDataSet.Tables[AGINGTRANSACTIONTABLENAME].PrimaryKey = key;


            key = new DataColumn[2];
            key[0] = myResultDataSet.Tables[MTDPAYTABLENAME].Columns["CreditorCode"];
            key[1] = myResultDataSet.Tables[MTDPAYTABLENAME].Columns["PurchaseAgent"];
            myResultDataSet.Tables[MTDPAYTABLENAME].PrimaryKey = key;


            // Payments credited to other agents are keyed the same way, creditor plus agent; the
            // two-element array is refilled with this table's columns before the assignment.
            key[0] = myResultDataSet.Tables[MTDPAYAGENTTABLENAME].Columns["CreditorCode"];
            key[1] = myResultDataSet.Tables[MTDPAYAGENTTABLENAME].Columns["PurchaseAgent"];
            // Sorting the default view by CreditorCode keeps one creditor's rows together for code
            // that reads through DefaultView.
            myResultDataSet.Tables[MTDPAYAGENTTABLENAME].DefaultView.Sort = "CreditorCode";
            myResultDataSet.Tables[MTDPAYAGENTTABLENAME].PrimaryKey = key;

            key[0] = myResultDataSet.Tables[MTDSPATABLENAME].Columns["CreditorCode"];
            key[1] = myResultDataSet.Tables[MTDSPATABLENAME].Columns["PurchaseAgent"];
            myResultDataSet.Tables[MTDSPATABLENAME].PrimaryKey = key;

            key[0] = myResultDataSet.Tables[YTDSPATABLENAME].Columns["CreditorCode"];
            key[1] = myResultDataSet.Tables[YTDSPATABLENAME].Columns["PurchaseAgent"];
            myResultDataSet.Tables[YTDSPATABLENAME].PrimaryKey = key;


            // Post-dated payments are grouped by CreditorCode in their query, so each code occurs
            // once and a single-column key fits.
            key = new DataColumn[1];
            key[0] = myResultDataSet.Tables[PDCHEQUETABLENAME].Columns["CreditorCode"];
            myResultDataSet.Tables[PDCHEQUETABLENAME].PrimaryKey = key;

            key[0] = myResultDataSet.Tables[LASTPAYTABLENAME].Columns["CreditorCode"];
            myResultDataSet.Tables[LASTPAYTABLENAME].PrimaryKey = key;
        }
        #endregion


    }
}
