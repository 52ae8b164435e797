/*
 * Loads the SQL Server data behind a creditor aging report into the result DataSet and creditor
 * lookup tables inherited from CreditorAging. QueryCreditor and the two parent-creditor methods
 * read Creditor rows. QueryTransaction builds up to 21 commands on one connection, each with its
 * own filter parameters from GetWhereSql, fills named tables in a fixed order, and then keys them
 * with SetPrimaryKey. Most queries have two SQL forms chosen by myMultiCurrencyMethod; the
 * LocalCurrencyByDocument form adds LocalOutstanding sums from knock-off detail rows and two
 * gain/loss queries. Dates are tested against myReportDate, and IsUseDocDate2 switches
 * document-date tests to DocDate2.
 */
using System;
using System.Collections;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using CYDETOR.Data;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.ARAP.Report;

namespace CYDETOR.TelroNex.ARAP.CreditorAging
{
    #region CreditorAgingSql Class

    /// <summary>
    /// SQL Server implementation of the CreditorAging data-access steps. QueryCreditor,
    /// GetIsParentCreditor and QueryTransaction each create their own SqlConnection from
    /// myDBSetting.ConnectionString and close and dispose it in a finally block.
    /// QueryIsParentCreditor instead goes through myDBSetting.GetDataTable. Filter strings are
    /// rebuilt for each SqlCommand, because building a filter also adds that command's parameters.
    /// </summary>
    internal class CreditorAgingSql : CreditorAging
    {
        #region Constructor

        /// <summary>
        /// Passes dbSetting to the base constructor. This class declares no fields, so every
        /// my-prefixed member used below is inherited.
        /// </summary>
        internal CreditorAgingSql(DBSetting dbSetting) : base(dbSetting) { }

        #endregion

        #region QueryCreditor
        /// <summary>
        /// Rebuilds myFilterCreditorCode with the AccNo of every creditor that passes the current
        /// report filters, including the signed-in user's purchase-agent restriction. When
        /// isGroupCreditorOnly is true, only rows with IsGroupCompany = 'T' are kept. The query has
        /// no ORDER BY, so the list follows whatever order SQL Server returns.
        /// </summary>
        protected override void QueryCreditor(bool isGroupCreditorOnly) {
            // A fresh list is created on every call, so codes from an earlier run never carry
            // over. A failed query leaves the list holding only the codes read before the failure.
            this.myFilterCreditorCode = new ArrayList();
            SqlConnection conn = new SqlConnection(this.myDBSetting.ConnectionString);
            SqlCommand cmd = new SqlCommand();
            cmd.Connection = conn;

            string sql = "SELECT AccNo FROM Creditor ";
            // This is a non-master GetWhereSql call, so the user's purchase-agent clause is
            // included. The bare column name PurchaseAgent is enough because Creditor is the only
            // table in this query. The filter's parameters are placed on cmd here, which is why
            // cmd exists before the SQL text is known.
            string or = this.GetWhereSql(cmd, "PurchaseAgent");
            if (or.Length > 0)
            {
                // There are four outcomes. Filters plus the group flag give WHERE <filters> AND
                // IsGroupCompany = 'T'. Filters alone give WHERE <filters>. The group flag alone
                // gives WHERE IsGroupCompany = 'T'. With neither, every Creditor row is read.
                if (isGroupCreditorOnly)
                    sql += "WHERE " + or + " AND IsGroupCompany = 'T' ";
                else
                    sql += "WHERE " + or;
            }
            else if (isGroupCreditorOnly)
                sql += "WHERE IsGroupCompany = 'T' ";
            
            // The text is set only after GetWhereSql has run, because the final SQL depends on
            // whether that call produced a condition.
            cmd.CommandText = sql;
            // myCommandTimeOut is applied to every SqlCommand this class creates, so one inherited
            // setting governs all these report queries.
            cmd.CommandTimeout = this.myCommandTimeOut;
            conn.Open();
            try
            {
                SqlDataReader reader = cmd.ExecuteReader();
                // GetString(0) expects AccNo to be a non-null string. Each row read adds exactly
                // one entry to the list.
                while (reader.Read())
                    this.myFilterCreditorCode.Add(reader.GetString(0));

                reader.Close();
            }
            catch (SqlException sex)
            {
                // The SqlException is passed to DataError.HandleSqlException. Whether or not that
                // call rethrows, the finally block still closes and disposes the connection.
                DataError.HandleSqlException(sex);
            }
            finally
            {
                conn.Close();
                conn.Dispose();
            }
        }

        /// <summary>
        /// Returns one row per requested code that exists in Creditor, carrying IsGroupCompany,
        /// CompanyName, CurrencyCode and StatementType, keyed on AccNo. A code with no matching
        /// Creditor row is simply absent, so a Rows.Find on it returns null rather than failing.
        /// </summary>
        protected override DataTable QueryIsParentCreditor(ArrayList creditorCode) {
            string sql = "SELECT AccNo, IsGroupCompany, CompanyName, CurrencyCode, StatementType FROM Creditor WHERE AccNo IN (SELECT * FROM LIST2(@CreditorList))";
            // All codes travel in one @CreditorList parameter. Misc.StringHelper.ToList2String
            // turns the array into a single string, and the LIST2 function in the IN subquery
            // turns it back into rows, so the SQL text is the same for any number of codes. The
            // cast to string[] needs every element of creditorCode to be a string; any other
            // element type makes ToArray throw InvalidCastException.
            DataTable isParentTable = this.myDBSetting.GetDataTable(sql, false, new SqlParameter[] {
                new SqlParameter("@CreditorList", Misc.StringHelper.ToList2String((string[])creditorCode.ToArray(typeof(string))))});
            // Keying on AccNo lets callers look up a creditor with Rows.Find. Setting the key
            // throws if the result holds the same AccNo twice.
            isParentTable.PrimaryKey = new DataColumn[] { isParentTable.Columns["AccNo"]};

            return isParentTable;
        }

        /// <summary>
        /// Builds the WHERE body for GetIsParentCreditor from all five report filters in one
        /// SearchCriteria. Unlike GetWhereSql, it adds no sub-creditor OR list, no user
        /// purchase-agent clause and no StatementType test. When IsShowGroupCompany is false, group
        /// companies are excluded.
        /// </summary>
        private string GetIsParentWhereSQL(SqlCommand cmd)
        {
            SearchFilter.SearchCriteria criteria = new SearchFilter.SearchCriteria();
            criteria.AddFilter(this.myCreditorFilter);
            criteria.AddFilter(this.myAreaFilter);
            criteria.AddFilter(this.myCurrencyFilter);
            criteria.AddFilter(this.myCreditorTypeFilter);
            criteria.AddFilter(this.myPurchaseAgentFilter);
            string sql = criteria.BuildSQL(cmd);

            // Example: if any filter is set and IsShowGroupCompany is false, the result is the
            // filter SQL plus AND (IsGroupCompany = 'F'). With no filters and the flag false, the
            // result is just (IsGroupCompany = 'F'). With no filters and the flag true, it is
            // empty, and the caller then adds no WHERE at all.
            if (sql.Length > 0)
            {
                if (!this.IsShowGroupCompany)
                    sql += " AND (IsGroupCompany = 'F')";

                return sql;
            }
            else
            {
                if (!this.IsShowGroupCompany)
                    return "(IsGroupCompany = 'F')";
                else
                    return "";
            }
        }

        /// <summary>
        /// Reads AccNo, IsGroupCompany, CompanyName and CurrencyCode for every creditor passing
        /// GetIsParentWhereSQL into a new table keyed on AccNo. Unlike QueryIsParentCreditor, it
        /// selects no StatementType. GetIsParentWhereSQL is given this cmd, so the filter is built
        /// for the very command that runs it.
        /// </summary>
        protected override DataTable GetIsParentCreditor() {
            SqlConnection conn = new SqlConnection(this.myDBSetting.ConnectionString);
            SqlCommand cmd = new SqlCommand();
            cmd.Connection = conn;

            // The WHERE keyword is appended only when the filter helper returned text, so an empty
            // filter reads every Creditor row.
            string sql = "SELECT AccNo, IsGroupCompany, CompanyName, CurrencyCode FROM Creditor ";
            string or = this.GetIsParentWhereSQL(cmd);
            if (or.Length > 0)
                sql += "WHERE " + or;

            cmd.CommandText = sql;
            cmd.CommandTimeout = this.myCommandTimeOut;

            DataTable isParentTable = new DataTable();

            try
            {
                conn.Open();
                SqlDataAdapter adapter = new SqlDataAdapter(cmd);
                adapter.Fill(isParentTable);
                // The key is set only after a successful fill. If HandleSqlException returns after
                // a SqlException, the method still returns the table, but empty and without a key.
                isParentTable.PrimaryKey = new DataColumn[] { isParentTable.Columns["AccNo"] };
            }
            catch (SqlException sex)
            {
                DataError.HandleSqlException(sex);
            }
            finally
            {
                conn.Close();
                conn.Dispose();
            }

            return isParentTable;
        }

        #endregion

        #region QueryTransaction

        /// <summary>
        /// Fills the result DataSet for one report run. All commands share one SqlConnection,
        /// opened once inside the try and closed in finally. Each command gets its own GetWhereSql
        /// call, so its filter parameters live on that command. mTDPayDate bounds the MTDPay query,
        /// mTDSPADate and yTDSPADate bound MTDSPA and YTDSPA, and myReportDate is the cut-off
        /// everywhere else. SetPrimaryKey runs last, after every table has been filled.
        /// </summary>
        protected override void QueryTransaction(DateTime mTDPayDate, DateTime mTDSPADate, DateTime yTDSPADate) {

            SqlConnection conn = new SqlConnection(this.myDBSetting.ConnectionString);

            // These are the date tests spliced into the document queries. By default they compare
            // A.DocDate, so every query using them must alias its document table as A.
            string docDateSql = "A.DocDate <= @ReportDate ";
            string mTDSPADateSql = "A.DocDate >= @MTDSPADate ";
            string yTDSPADateSql = "A.DocDate >= @YTDSPADate ";
            // With IsUseDocDate2 the same tests use DocDate2, falling back to DocDate when
            // DocDate2 is null. Example: DocDate on the 28th, DocDate2 on the 2nd of the next
            // month, and a report date on the 31st. By default the document is included; with the
            // switch it is left out. Rows whose A is APPayment, APRefund or ARAPContra always test
            // A.DocDate directly.
            if (this.IsUseDocDate2)
            {
                docDateSql = "ISNULL(A.DocDate2, A.DocDate) <= @ReportDate ";
                mTDSPADateSql = "ISNULL(A.DocDate2, A.DocDate) >= @MTDSPADate ";
                yTDSPADateSql = "ISNULL(A.DocDate2, A.DocDate) >= @YTDSPADate ";
            }
            #region Query Creditor
            SqlCommand cmd = new SqlCommand();
            cmd.Connection = conn;

            // isMasterTable true leaves out the user's purchase-agent clause, so the master
            // creditor list is limited only by the report filters; the document queries below do
            // apply that clause. When IsShowGroupCompany is false, group companies are dropped
            // whether or not other filters exist.
            string masterWhere = this.GetWhereSql(cmd, "PurchaseAgent", true);
            if (masterWhere.Length != 0)
            {
                masterWhere = "WHERE " + masterWhere;
                if (!this.IsShowGroupCompany)
                    masterWhere += " AND IsGroupCompany = 'F'";
            }
            else if (!this.IsShowGroupCompany)
                masterWhere = "WHERE IsGroupCompany = 'F'";

            string joinUDF = "";
            // Appends every user-defined Creditor column from UDF.UDFUtil to the select list.
            // Example: two fields named X1 and X2 give , Creditor.X1, Creditor.X2. With none, the
            // string stays empty and the SELECT is unchanged.
            foreach (UDF.UDFColumn udf in new UDF.UDFUtil(this.myDBSetting).GetUDF("Creditor"))
                joinUDF += ", Creditor." + udf.FieldName;

            // Returns one row per creditor with its contact, address, credit and tax details, the
            // currency symbol, and the descriptions of area, purchase agent and creditor type.
            // Currency is an INNER JOIN, so a creditor whose CurrencyCode has no Currency row is
            // not returned. The other lookups are LEFT OUTER JOINs and leave their descriptions
            // null when missing.
            string sql = "SELECT Creditor.AccNo, Creditor.CompanyName, Creditor.Desc2, Creditor.Phone1, Creditor.Phone2, Creditor.RegisterNo, " +
            "Creditor.CreditorType, Creditor.NatureOfBusiness, Creditor.WebURL, Creditor.EmailAddress, " + 
            "Creditor.AreaCode, Creditor.DisplayTerm, Creditor.PurchaseAgent, Creditor.CreditLimit, Creditor.OverdueLimit, Creditor.CurrencyCode, B.CurrencySymbol, Creditor.IsGroupCompany, " + 
            "Creditor.AgingOn, Creditor.Attention, Creditor.ContactInfo, Creditor.Address1, Creditor.Address2, Creditor.Address3, Creditor.Address4, " + 
            "Creditor.DeliverAddr1, Creditor.DeliverAddr2, Creditor.DeliverAddr3, Creditor.DeliverAddr4, " + 
            "Creditor.Fax1, Creditor.Fax2, Creditor.TaxType, Creditor.ExemptNo, Creditor.ExpiryDate, Creditor.Note, Creditor.PriceCategory, Creditor.StatementType, " + 
            "C.Description AS AreaDesc, D.Description AS PurchaseAgentDesc, E.Description AS CreditorTypeDesc " + joinUDF+" " + 
            "FROM Creditor INNER JOIN Currency B ON Creditor.CurrencyCode = B.CurrencyCode LEFT OUTER JOIN Area C ON " + 
            "Creditor.AreaCode = C.AreaCode LEFT OUTER JOIN PurchaseAgent D ON Creditor.PurchaseAgent = D.PurchaseAgent LEFT OUTER JOIN CreditorType E ON Creditor.CreditorType = E.CreditorType " + masterWhere;

            // This command needs no @ReportDate, because the master query has no date test.
            cmd.CommandText = sql;
            cmd.CommandTimeout = this.myCommandTimeOut;
            #endregion
            #region Query Transaction
            // Documents and payment-type entries are read by two commands whose results later fill
            // the same table. Each command needs its own parameter set. The two filters test
            // different agent columns: A.PurchaseAgent is the agent stored on the APInvoice or
            // APDN row, and Creditor.PurchaseAgent is the creditor's own agent, used for
            // payment-type rows.
            SqlCommand transCmd = new SqlCommand();
            SqlCommand transCmd2 = new SqlCommand();
            transCmd.Connection = conn;
            transCmd2.Connection = conn;
            string where;
            string where2;

            where = this.GetWhereSql(transCmd, "A.PurchaseAgent");
            where2 = this.GetWhereSql(transCmd2, "Creditor.PurchaseAgent");
            // GetWhereSql returns a bare condition, so AND is prefixed only when it is non-empty;
            // the result can then be appended after the fixed conditions. Every query below
            // repeats this pattern.
            if (where.Length != 0)
                where = "AND " + where;
            if (where2.Length != 0)
                where2 = "AND " + where2;

            // Outside LocalCurrencyByDocument, only the stored Outstanding of each APInvoice and
            // APDN row is read. Invoices need Outstanding > 0 and DN rows need any non-zero value,
            // and both must be uncancelled and dated on or before the report date. The
            // LocalCurrencyByDocument form has no such Outstanding filter; its HAVING clauses
            // decide which rows remain. GroupCreditorCode starts as a copy of CreditorCode in both
            // forms.
            if (this.myMultiCurrencyMethod != MultiCurrencyMethod.LocalCurrencyByDocument)
            {
                // IsOverDue is 'T' only when DueDate is strictly before the report date. Example:
                // with a report date on the 31st, a DueDate on the 10th gives 'T' and a DueDate on
                // the 31st gives 'F'. A null DueDate makes the comparison unknown, so the CASE
                // gives 'F'.
                sql = "SELECT A.DocKey, A.DocNo, A.CreditorCode, A.CreditorCode AS GroupCreditorCode, A.DocDate, " +
                "ISNULL(A.DocDate2, A.DocDate) AS DocDate2, " +
                "A.DisplayTerm, A.Description, A.PurchaseAgent, A.CurrencyCode, A.CurrencyRate, A.RevalueRate, A.SupplierInvoiceNo AS " +
                "SupplierDocNo, DocType = 'IN', A.Outstanding, A.DueDate, A.AgingDate, IsOverDue = CASE WHEN A.DueDate < @ReportDate " +
                "THEN 'T' ELSE 'F' END FROM APInvoice A INNER JOIN Creditor ON A.CreditorCode = Creditor.AccNo " +
                "WHERE A.Outstanding > 0 AND " + docDateSql + "AND A.Cancelled = 'F' " + where +
                "UNION ALL SELECT A.DocKey, A.DocNo, A.CreditorCode, " +
                "A.CreditorCode AS GroupCreditorCode, A.DocDate, ISNULL(A.DocDate2, A.DocDate) AS DocDate2, " +
                "A.DisplayTerm, A.Description, A.PurchaseAgent, A.CurrencyCode, A.CurrencyRate, A.RevalueRate, A.SupplierDNNo AS " +
                "SupplierDocNo, DocType = 'DN', A.Outstanding, A.DueDate, A.AgingDate, IsOverDue = CASE WHEN A.DueDate < @ReportDate " +
                "THEN 'T' ELSE 'F' END FROM APDN A INNER JOIN Creditor ON A.CreditorCode = Creditor.AccNo " +
                "WHERE A.Outstanding != 0 AND " + docDateSql + "AND A.Cancelled = 'F' " + where;

            }
            else
            {
                // Each APInvoice or APDN row yields three inner rows, summed per document by the
                // outer GROUP BY. The payment part carries the stored Outstanding and
                // LocalNetTotal less local payment knock-offs. The APCN and contra parts carry 0.0
                // and minus their local knock-offs, so Outstanding counts once. Example:
                // LocalNetTotal 1000, Outstanding 300, local payments 500, APCN 200 and no contra
                // give 300/500, 0/-200 and 0/0, summing to Outstanding 300 and LocalOutstanding
                // 300. HAVING drops a part only when its local amount and Outstanding are both
                // zero.
                sql = "SELECT DocKey, DocNo, CreditorCode, CreditorCode AS GroupCreditorCode, DocDate, DocDate2, DisplayTerm, " +
                "Description, PurchaseAgent, CurrencyCode, CurrencyRate, A.RevalueRate, SupplierDocNo, DocType, DueDate, AgingDate, " +
                "IsOverDue = CASE WHEN DueDate < @ReportDate THEN 'T' ELSE 'F' END, " +
                "SUM(Outstanding) AS Outstanding, SUM(LocalOutstanding) AS LocalOutstanding " +
                "FROM (SELECT A.DocKey, A.DocNo, A.CreditorCode, A.DocDate, ISNULL(A.DocDate2, A.DocDate) AS DocDate2, A.DisplayTerm, A.Description, " +
                "A.PurchaseAgent, A.CurrencyCode, A.CurrencyRate, A.RevalueRate, A.SupplierInvoiceNo AS SupplierDocNo, DocType = 'IN', " +
                "A.Outstanding, A.DueDate, A.AgingDate, (A.LocalNetTotal - SUM(ISNULL(C.LocalPaymentAmt, 0))) AS LocalOutstanding " +
                "FROM APInvoice A INNER JOIN Creditor ON A.CreditorCode = Creditor.AccNo " +
                "LEFT OUTER JOIN APPaymentKnockOff B ON A.DocKey = B.KnockOffDocKey LEFT OUTER JOIN APPaymentKnockOffDetail C ON B.KnockOffKey = C.KnockOffKey " +
                "WHERE " + docDateSql + "AND A.Cancelled = 'F' " + where + " GROUP BY A.DocKey, A.DocNo, A.CreditorCode, A.DocDate, ISNULL(A.DocDate2, A.DocDate), A.DisplayTerm, " +
                "A.Description, A.PurchaseAgent, A.CurrencyCode, A.CurrencyRate, A.RevalueRate, A.SupplierInvoiceNo, A.Outstanding, A.DueDate, A.AgingDate, " +
                "A.LocalNetTotal HAVING NOT ((A.LocalNetTotal - SUM(ISNULL(C.LocalPaymentAmt, 0))) = 0 AND A.Outstanding = 0) UNION ALL " +
                "SELECT A.DocKey, A.DocNo, A.CreditorCode, A.DocDate, ISNULL(A.DocDate2, A.DocDate) AS DocDate2, A.DisplayTerm, A.Description, A.PurchaseAgent, A.CurrencyCode, A.CurrencyRate, " +
                "A.RevalueRate, A.SupplierInvoiceNo AS SupplierDocNo, DocType = 'IN', 0.0 AS Outstanding, A.DueDate, A.AgingDate, -SUM(ISNULL(E.LocalCNAmt, 0)) AS LocalOutstanding " +
                "FROM APInvoice A INNER JOIN Creditor ON A.CreditorCode = Creditor.AccNo LEFT OUTER JOIN APCNKnockOff D ON A.DocKey = D.KnockOffDocKey " +
                "LEFT OUTER JOIN APCNKnockOffDetail E ON D.KnockOffKey = E.KnockOffKey " +
                "WHERE " + docDateSql + "AND A.Cancelled = 'F' " + where + " GROUP BY A.DocKey, A.DocNo, A.CreditorCode, " +
                "A.DocDate, ISNULL(A.DocDate2, A.DocDate), A.DisplayTerm, A.Description, A.PurchaseAgent, A.CurrencyCode, A.CurrencyRate, A.RevalueRate, A.SupplierInvoiceNo, A.Outstanding, A.DueDate, A.AgingDate " +
                "HAVING NOT (SUM(ISNULL(E.LocalCNAmt, 0)) = 0 AND A.Outstanding = 0) UNION ALL SELECT A.DocKey, A.DocNo, A.CreditorCode, " +
                "A.DocDate, ISNULL(A.DocDate2, A.DocDate) AS DocDate2, A.DisplayTerm, A.Description, A.PurchaseAgent, A.CurrencyCode, A.CurrencyRate, A.RevalueRate, A.SupplierInvoiceNo AS SupplierDocNo, DocType = 'IN', 0.0 AS Outstanding, " +
                "A.DueDate, A.AgingDate, -SUM(ISNULL(G.LocalContraAmt, 0)) AS LocalOutstanding FROM APInvoice A INNER JOIN Creditor ON A.CreditorCode = Creditor.AccNo " +
                "LEFT OUTER JOIN APContraKnockOff F ON A.DocKey = F.KnockOffDocKey LEFT OUTER JOIN APContraKnockOffDetail G ON F.KnockOffKey = G.KnockOffKey " +
                "WHERE " + docDateSql + "AND A.Cancelled = 'F' " + where + " GROUP BY A.DocKey, A.DocNo, A.CreditorCode, A.DocDate, ISNULL(A.DocDate2, A.DocDate), A.DisplayTerm, A.Description, A.PurchaseAgent, " +
                "A.CurrencyCode, A.CurrencyRate, A.RevalueRate, A.SupplierInvoiceNo, A.Outstanding, A.DueDate, A.AgingDate HAVING NOT (SUM(ISNULL(G.LocalContraAmt, 0)) = 0 AND A.Outstanding = 0) " +
                "UNION ALL SELECT A.DocKey, A.DocNo, A.CreditorCode, A.DocDate, ISNULL(A.DocDate2, A.DocDate) AS DocDate2, A.DisplayTerm, A.Description, A.PurchaseAgent, A.CurrencyCode, A.CurrencyRate, A.RevalueRate, A.SupplierDNNo AS " +
                "SupplierDocNo, DocType = 'DN', A.Outstanding, A.DueDate, A.AgingDate, (A.LocalNetTotal - SUM(ISNULL(C.LocalPaymentAmt, 0))) AS LocalOutstanding " +
                "FROM APDN A INNER JOIN Creditor ON A.CreditorCode = Creditor.AccNo " +
                "LEFT OUTER JOIN APPaymentKnockOff B ON A.DocKey = B.KnockOffDocKey LEFT OUTER JOIN APPaymentKnockOffDetail C ON B.KnockOffKey = C.KnockOffKey " +
                "WHERE " + docDateSql + "AND A.Cancelled = 'F' " + where + " GROUP BY A.DocKey, A.DocNo, A.CreditorCode, A.DocDate, ISNULL(A.DocDate2, A.DocDate), A.DisplayTerm, " +
                "A.Description, A.PurchaseAgent, A.CurrencyCode, A.CurrencyRate, A.RevalueRate, A.SupplierDNNo, A.Outstanding, A.DueDate, A.AgingDate, " +
                "A.LocalNetTotal HAVING NOT ((A.LocalNetTotal - SUM(ISNULL(C.LocalPaymentAmt, 0))) = 0 AND A.Outstanding = 0) UNION ALL SELECT A.DocKey, A.DocNo, A.CreditorCode, " +
                "A.DocDate, ISNULL(A.DocDate2, A.DocDate) AS DocDate2, A.DisplayTerm, A.Description, A.PurchaseAgent, A.CurrencyCode, A.CurrencyRate, A.RevalueRate, " +
                "A.SupplierDNNo AS SupplierDocNo, DocType = 'DN', 0.0 AS Outstanding, A.DueDate, A.AgingDate, -SUM(ISNULL(E.LocalCNAmt, 0)) AS LocalOutstanding " +
                "FROM APDN A INNER JOIN Creditor ON A.CreditorCode = Creditor.AccNo LEFT OUTER JOIN APCNKnockOff D ON A.DocKey = D.KnockOffDocKey LEFT OUTER JOIN APCNKnockOffDetail E ON D.KnockOffKey = E.KnockOffKey " +
                "WHERE " + docDateSql + "AND A.Cancelled = 'F' " + where + " GROUP BY A.DocKey, A.DocNo, A.CreditorCode, A.DocDate, ISNULL(A.DocDate2, A.DocDate), A.DisplayTerm, " +
                "A.Description, A.PurchaseAgent, A.CurrencyCode, A.CurrencyRate, A.RevalueRate, A.SupplierDNNo, A.Outstanding, A.DueDate, A.AgingDate " +
                "HAVING NOT (SUM(ISNULL(E.LocalCNAmt, 0)) = 0 AND A.Outstanding = 0) UNION ALL SELECT A.DocKey, A.DocNo, A.CreditorCode, A.DocDate, ISNULL(A.DocDate2, A.DocDate) AS DocDate2, A.DisplayTerm, A.Description, A.PurchaseAgent, " +
                "A.CurrencyCode, A.CurrencyRate, A.RevalueRate, A.SupplierDNNo AS SupplierDocNo, DocType = 'DN', 0.0 AS Outstanding, A.DueDate, A.AgingDate, " +
                "-SUM(ISNULL(G.LocalContraAmt, 0)) AS LocalOutstanding FROM APDN A INNER JOIN Creditor ON A.CreditorCode = Creditor.AccNo " +
                "LEFT OUTER JOIN APContraKnockOff F ON A.DocKey = F.KnockOffDocKey LEFT OUTER JOIN APContraKnockOffDetail G ON F.KnockOffKey = G.KnockOffKey " +
                "WHERE " + docDateSql + "AND A.Cancelled = 'F' " + where + " GROUP BY A.DocKey, A.DocNo, A.CreditorCode, A.DocDate, ISNULL(A.DocDate2, A.DocDate), A.DisplayTerm, " +
                "A.Description, A.PurchaseAgent, A.CurrencyCode, A.CurrencyRate, A.RevalueRate, A.SupplierDNNo, A.Outstanding, A.DueDate, A.AgingDate " +
                "HAVING NOT (SUM(ISNULL(G.LocalContraAmt, 0)) = 0 AND A.Outstanding = 0) ) A " +
                "GROUP BY A.DocKey, A.DocNo, A.CreditorCode, A.DocDate, A.DocDate2, A.DisplayTerm, A.Description, A.PurchaseAgent, " +
                "A.CurrencyCode, A.CurrencyRate, A.RevalueRate, A.SupplierDocNo, A.DocType, A.DueDate, A.AgingDate ";

            }

            string pay;

            // Payment-type rows carry DocType PV, CN, RF or CON. APPayment, APCN and ARAPContra
            // amounts are negated, while APRefund amounts stay positive, the same sign as the
            // APInvoice and APDN rows they are appended to.
            if (this.myMultiCurrencyMethod != MultiCurrencyMethod.LocalCurrencyByDocument)
            {
                // Each entry keeps only its unapplied part, and the != tests drop rows with
                // nothing left. Example: an APPayment of 1000 with 600 knocked off and 100
                // refunded gives Outstanding -(1000 - 600 - 100) = -300, and an APRefund of 100
                // fully knocked off is skipped. APPayment, APRefund and ARAPContra report DocDate
                // as DocDate2 and DocNo as SupplierDocNo.
                pay = "SELECT A.DocKey, A.DocNo, A.CreditorCode, A.CreditorCode AS GroupCreditorCode, " +
                "A.DocDate, A.DocDate AS DocDate2, A.Description, " +
                "A.CurrencyCode, A.ToHomeRate AS CurrencyRate, A.RevalueRate, A.DocNo AS SupplierDocNo, DocType = 'PV', " +
                "-(A.PaymentAmt - A.KnockOffAmt - A.RefundAmt) AS Outstanding FROM APPayment A " +
                "INNER JOIN Creditor ON A.CreditorCode = Creditor.AccNo " +
                "WHERE A.DocDate <= @ReportDate " +
                "AND (A.PaymentAmt != A.KnockOffAmt + A.RefundAmt) " +
                "AND A.Cancelled = 'F'" + where2 +
                "UNION ALL SELECT A.DocKey, A.DocNo, A.CreditorCode, A.CreditorCode AS GroupCreditorCode, " +
                "A.DocDate, ISNULL(A.DocDate2, A.DocDate) AS DocDate2, A.Description, " +
                "A.CurrencyCode, A.CurrencyRate, A.RevalueRate, A.SupplierCNNo AS SupplierDocNo, DocType = 'CN', " +
                "-(A.NetTotal - A.KnockOffAmt - A.RefundAmt) AS Outstanding FROM APCN A " +
                "INNER JOIN Creditor ON A.CreditorCode = Creditor.AccNo " +
                "WHERE " + docDateSql + "AND (A.NetTotal != A.KnockOffAmt + A.RefundAmt) " +
                "AND A.Cancelled = 'F'" + where2 +
                "UNION ALL SELECT A.DocKey, A.DocNo, A.CreditorCode, A.CreditorCode AS GroupCreditorCode, " +
                "A.DocDate, A.DocDate AS DocDate2, A.Description, " +
                "A.CurrencyCode, A.ToHomeRate AS CurrencyRate, A.RevalueRate, A.DocNo AS SupplierDocNo, DocType = 'RF', " +
                "(A.PaymentAmt - A.KnockOffAmt) AS Outstanding FROM APRefund A " +
                "INNER JOIN Creditor ON A.CreditorCode = Creditor.AccNo " +
                "WHERE A.DocDate <= @ReportDate " +
                "AND (A.PaymentAmt != A.KnockOffAmt) " +
                "AND A.Cancelled = 'F'" + where2 +
                "UNION ALL SELECT A.DocKey, A.DocNo, A.CreditorCode, A.CreditorCode AS GroupCreditorCode, " +
                "A.DocDate, A.DocDate AS DocDate2, A.Description, " +
                "A.CurrencyCode, A.CurrencyRate, A.RevalueRate, A.DocNo AS SupplierDocNo, DocType = 'CON', " +
                "-(A.NetTotal - A.APKnockOffAmt) AS Outstanding FROM ARAPContra A " +
                "INNER JOIN Creditor ON A.CreditorCode = Creditor.AccNo " +
                "WHERE A.DocDate <= @ReportDate " +
                "AND (A.NetTotal != A.APKnockOffAmt) " +
                "AND A.Cancelled = 'F'" + where2;
            }
            else
            {
                // APPayment and APCN are each split into two parts summed per entry: the
                // knocked-off balance, and RefundAmt with the local refund knock-offs that target
                // the entry. APRefund and ARAPContra give one part each. Example: payment 1000,
                // knocked off 600, refunded 100, LocalPaymentAmt 4000, local knock-offs 2400 and
                // local refunds 400 give -400/-1600 plus 100/400, summing to -300 and -1200. Each
                // HAVING keeps a part only when its local amount is non-zero.
                pay = "SELECT DocKey, DocNo, CreditorCode, CreditorCode AS GroupCreditorCode, DocDate, DocDate2, Description, CurrencyCode, CurrencyRate, A.RevalueRate, " +
                "SupplierDocNo, DocType, SUM(Outstanding) AS Outstanding, SUM(LocalOutstanding) AS LocalOutstanding FROM (SELECT A.DocKey, A.DocNo, A.CreditorCode, A.DocDate, A.DocDate AS DocDate2, " +
                "A.Description, A.CurrencyCode, A.ToHomeRate AS CurrencyRate, A.RevalueRate, A.DocNo AS SupplierDocNo, DocType = 'PV', -(A.PaymentAmt - A.KnockOffAmt) AS Outstanding, " +
                "-(ISNULL(A.LocalPaymentAmt, 0) - SUM(ISNULL(C.LocalPaymentAmt, 0))) AS LocalOutstanding FROM APPayment A INNER JOIN Creditor ON A.CreditorCode = Creditor.AccNo " +
                "LEFT OUTER JOIN APPaymentKnockOff B ON A.DocKey = B.DocKey LEFT OUTER JOIN APPaymentKnockOffDetail C ON B.KnockOffKey = C.KnockOffKey WHERE A.DocDate <= @ReportDate AND A.Cancelled = 'F' " + where2 +
                "GROUP BY A.DocKey, A.DocNo, A.CreditorCode, A.DocDate, A.Description, A.CurrencyCode, A.ToHomeRate, A.RevalueRate, A.PaymentAmt, A.KnockOffAmt, A.LocalPaymentAmt " +
                "HAVING (ISNULL(A.LocalPaymentAmt, 0) - SUM(ISNULL(C.LocalPaymentAmt, 0))) != 0 UNION ALL SELECT A.DocKey, A.DocNo, " +
                "A.CreditorCode, A.DocDate, A.DocDate AS DocDate2, A.Description, A.CurrencyCode, A.ToHomeRate AS CurrencyRate, A.RevalueRate, A.DocNo AS SupplierDocNo, DocType = 'PV', A.RefundAmt AS Outstanding, " +
                "SUM(ISNULL(E.LocalRefundAmt, 0)) AS LocalOutstanding FROM APPayment A INNER JOIN Creditor ON A.CreditorCode = Creditor.AccNo " +
                "LEFT OUTER JOIN APRefundKnockOff D ON A.DocKey = D.KnockOffDocKey LEFT OUTER JOIN APRefundKnockOffDetail E ON D.KnockOffKey = E.KnockOffKey WHERE A.DocDate <= @ReportDate AND A.Cancelled = 'F' " + where2 +
                "GROUP BY A.DocKey, A.DocNo, A.CreditorCode, A.DocDate, A.Description, A.CurrencyCode, A.ToHomeRate, A.RevalueRate, A.RefundAmt " +
                "HAVING SUM(ISNULL(E.LocalRefundAmt, 0)) != 0 UNION ALL SELECT A.DocKey, A.DocNo, A.CreditorCode, A.DocDate, ISNULL(A.DocDate2, A.DocDate) AS DocDate2, A.Description, A.CurrencyCode, A.CurrencyRate, A.RevalueRate, " +
                "A.SupplierCNNo AS SupplierDocNo, DocType = 'CN', -(A.NetTotal - A.KnockOffAmt) AS Outstanding, -(ISNULL(A.LocalNetTotal, 0) - SUM(ISNull(C.LocalCNAmt, 0))) AS LocalOutstanding " +
                "FROM APCN A INNER JOIN Creditor ON A.CreditorCode = Creditor.AccNo LEFT OUTER JOIN APCNKnockOff B ON A.DocKey = B.DocKey LEFT OUTER JOIN APCNKnockOffDetail C ON B.KnockOffKey = C.KnockOffKey " +
                "WHERE " + docDateSql + "AND A.Cancelled = 'F' " + where2 + "GROUP BY A.DocKey, A.DocNo, A.CreditorCode, A.DocDate, ISNULL(A.DocDate2, A.DocDate), A.Description, " +
                "A.CurrencyCode, A.RevalueRate, A.SupplierCNNo, A.CurrencyRate, A.NetTotal, A.KnockOffAmt, A.LocalNetTotal HAVING (ISNULL(A.LocalNetTotal, 0) - SUM(ISNull(C.LocalCNAmt, 0))) != 0 UNION ALL " +
                "SELECT A.DocKey, A.DocNo, A.CreditorCode, A.DocDate, ISNULL(A.DocDate2, A.DocDate) AS DocDate2, A.Description, A.CurrencyCode, A.CurrencyRate, A.RevalueRate, A.SupplierCNNo AS SupplierDocNo, DocType = 'CN', " +
                "A.RefundAmt AS Outstanding, SUM(ISNULL(E.LocalRefundAmt, 0)) AS LocalOutstanding FROM APCN A INNER JOIN Creditor ON A.CreditorCode = Creditor.AccNo " +
                "LEFT OUTER JOIN APRefundKnockOff D ON A.DocKey = D.KnockOffDocKey LEFT OUTER JOIN APRefundKnockOffDetail E ON D.KnockOffKey = E.KnockOffKey " +
                "WHERE " + docDateSql + "AND A.Cancelled = 'F' " + where2 + "GROUP BY A.DocKey, A.DocNo, A.CreditorCode, A.DocDate, ISNULL(A.DocDate2, A.DocDate), A.Description, A.CurrencyCode, A.CurrencyRate, A.RevalueRate, " +
                "A.SupplierCNNo, A.RefundAmt HAVING SUM(ISNULL(E.LocalRefundAmt, 0)) != 0 UNION ALL SELECT A.DocKey, A.DocNo, A.CreditorCode, A.DocDate, A.DocDate AS DocDate2, A.Description, A.CurrencyCode, " +
                "A.ToHomeRate AS CurrencyRate, A.RevalueRate, A.DocNo AS SupplierDocNo, DocType = 'RF', (A.PaymentAmt - A.KnockOffAmt) AS Outstanding, (ISNULL(A.LocalPaymentAmt, 0) - " +
                "SUM(ISNULL(C.LocalRefundAmt, 0))) AS LocalOutstanding FROM APRefund A INNER JOIN Creditor ON A.CreditorCode = Creditor.AccNo LEFT OUTER JOIN APRefundKnockOff B ON A.DocKey = B.DocKey " +
                "LEFT OUTER JOIN APRefundKnockOffDetail C ON B.KnockOffKey = C.KnockOffKey WHERE A.DocDate <= @ReportDate AND A.Cancelled = 'F' " + where2 +
                "GROUP BY A.DocKey, A.DocNo, A.CreditorCode, A.DocDate, A.Description, A.CurrencyCode, A.ToHomeRate, A.RevalueRate, A.PaymentAmt, A.KnockOffAmt, A.LocalPaymentAmt " +
                "HAVING (ISNULL(A.LocalPaymentAmt, 0) - SUM(ISNULL(C.LocalRefundAmt, 0))) != 0 UNION ALL SELECT A.DocKey, A.DocNo, A.CreditorCode, A.DocDate, A.DocDate AS DocDate2, A.Description, " +
                "A.CurrencyCode, A.CurrencyRate, A.RevalueRate, A.DocNo AS SupplierDocNo, DocType = 'CON', -(A.NetTotal - A.APKnockOffAmt) AS Outstanding, -(ISNULL(A.APLocalNetTotal, 0) - SUM(ISNULL(C.LocalContraAmt, 0))) " +
                "AS LocalOutstanding FROM ARAPContra A INNER JOIN Creditor ON A.CreditorCode = Creditor.AccNo LEFT OUTER JOIN APContraKnockOff B ON A.DocKey = B.DocKey " +
                "LEFT OUTER JOIN APContraKnockOffDetail C ON B.KnockOffKey = C.KnockOffKey WHERE A.DocDate <= @ReportDate AND A.Cancelled = 'F' " + where2 +
                "GROUP BY A.DocKey, A.DocNo, A.CreditorCode, A.DocDate, A.Description, A.CurrencyCode, A.CurrencyRate, A.RevalueRate, A.NetTotal, A.APKnockOffAmt, A.APLocalNetTotal " +
                "HAVING (ISNULL(A.APLocalNetTotal, 0) - SUM(ISNULL(C.LocalContraAmt, 0))) != 0 ) " +
                "A GROUP BY DocKey, DocNo, CreditorCode, DocDate, DocDate2, Description, CurrencyCode, SupplierDocNo, A.CurrencyRate, A.RevalueRate, DocType ";
            }
            // The sql variable is reused for every query below, so its current text must be copied
            // into CommandText before it is overwritten.
            transCmd.CommandText = sql;
            transCmd2.CommandText = pay;
            transCmd.CommandTimeout = this.myCommandTimeOut;
            transCmd2.CommandTimeout = this.myCommandTimeOut;

            // Each command has its own parameter collection, so @ReportDate is added to both
            // transaction commands separately.
            transCmd.Parameters.AddWithValue("@ReportDate", this.myReportDate);
            transCmd2.Parameters.AddWithValue("@ReportDate", this.myReportDate);
            #endregion
            #region Query Payment Future
            // Selects knock-offs of APPayment against APInvoice or APDN whose GainLossDate falls
            // after the report date. Each yields the targeted document with B.Amount as a positive
            // Outstanding, and the Payment query returns the same amounts negated on the payment
            // side. Example: an invoice dated the 5th, part-paid by 400 with GainLossDate on the
            // 3rd of the next month, and a report date on the 31st, gives a row of 400 here.
            SqlCommand pymtFutCmd = new SqlCommand();
            pymtFutCmd.Connection = conn;

            where = this.GetWhereSql(pymtFutCmd, "A.PurchaseAgent");
            if (where.Length != 0)
                where = "AND " + where;

            if (this.myMultiCurrencyMethod != MultiCurrencyMethod.LocalCurrencyByDocument)
            {
                sql = "SELECT A.DocKey, A.DocNo, A.CreditorCode, A.CreditorCode AS GroupCreditorCode, A.DocDate, ISNULL(A.DocDate2, A.DocDate) AS DocDate2, " +
                "A.DisplayTerm, A.PurchaseAgent, A.SupplierInvoiceNo AS SupplierDocNo, DocType = 'IN', " +
                "A.CurrencyCode, A.CurrencyRate, A.RevalueRate, B.Amount AS Outstanding, " +
                "A.DueDate, A.AgingDate, IsOverDue = CASE WHEN A.DueDate < @ReportDate THEN 'T' ELSE 'F' END FROM APInvoice A " +
                "INNER JOIN APPaymentKnockOff B ON A.DocKey = B.KnockOffDocKey INNER JOIN APPayment C ON B.DocKey = C.DocKey " +
                "INNER JOIN Creditor ON A.CreditorCode = Creditor.AccNo WHERE B.GainLossDate > @ReportDate AND " + docDateSql + where +
                "UNION ALL SELECT A.DocKey, A.DocNo, A.CreditorCode, A.CreditorCode AS GroupCreditorCode, A.DocDate, ISNULL(A.DocDate2, A.DocDate) AS DocDate2, " +
                "A.DisplayTerm, A.PurchaseAgent, A.SupplierDNNo AS SupplierDocNo, DocType = 'DN', " +
                "A.CurrencyCode, A.CurrencyRate, A.RevalueRate, B.Amount AS Outstanding, " +
                "A.DueDate, A.AgingDate, IsOverDue = CASE WHEN A.DueDate < @ReportDate THEN 'T' ELSE 'F' END FROM APDN A " +
                "INNER JOIN APPaymentKnockOff B ON A.DocKey = B.KnockOffDocKey INNER JOIN APPayment C ON B.DocKey = C.DocKey " +
                "INNER JOIN Creditor ON A.CreditorCode = Creditor.AccNo WHERE B.GainLossDate > @ReportDate AND " + docDateSql + where;
            }
            else
            {
                // The LocalCurrencyByDocument form also groups by B.KnockOffKey, giving one row
                // per knock-off with its summed LocalPaymentAmt. The INNER JOIN to
                // APPaymentKnockOffDetail drops any knock-off that has no detail rows.
                sql = "SELECT A.DocKey, A.DocNo, A.CreditorCode, A.CreditorCode AS GroupCreditorCode, A.DocDate, ISNULL(A.DocDate2, A.DocDate) AS DocDate2, A.DisplayTerm, A.PurchaseAgent, " +
                "A.SupplierInvoiceNo AS SupplierDocNo, DocType = 'IN', A.CurrencyCode, A.CurrencyRate, A.RevalueRate, B.Amount AS Outstanding, SUM(ISNULL(D.LocalPaymentAmt, 0)) AS LocalOutstanding, " +
                "A.DueDate, A.AgingDate, IsOverDue = CASE WHEN A.DueDate < @ReportDate THEN 'T' ELSE 'F' END FROM APInvoice A INNER JOIN APPaymentKnockOff B ON A.DocKey = B.KnockOffDocKey " +
                "INNER JOIN APPayment C ON B.DocKey = C.DocKey INNER JOIN Creditor ON A.CreditorCode = Creditor.AccNo INNER JOIN APPaymentKnockOffDetail D ON B.KnockOffKey = D.KnockOffKey " +
                "WHERE B.GainLossDate > @ReportDate AND " + docDateSql + where +
                "GROUP BY A.DocKey, A.DocNo, A.CreditorCode, A.DocDate, ISNULL(A.DocDate2, A.DocDate), A.DisplayTerm, A.PurchaseAgent, A.SupplierInvoiceNo, A.CurrencyCode, A.CurrencyRate, A.RevalueRate, B.KnockOffKey, B.Amount, " +
                "A.DueDate, A.AgingDate UNION ALL SELECT A.DocKey, A.DocNo, A.CreditorCode, A.CreditorCode AS GroupCreditorCode, A.DocDate, ISNULL(A.DocDate2, A.DocDate) AS DocDate2, A.DisplayTerm, " +
                "A.PurchaseAgent, A.SupplierDNNo AS SupplierDocNo, DocType = 'DN', A.CurrencyCode, A.CurrencyRate, A.RevalueRate, B.Amount AS Outstanding, SUM(ISNULL(D.LocalPaymentAmt, 0)) AS LocalOutstanding, " +
                "A.DueDate, A.AgingDate, IsOverDue = CASE WHEN A.DueDate < @ReportDate THEN 'T' ELSE 'F' END FROM APDN A INNER JOIN APPaymentKnockOff B ON A.DocKey = B.KnockOffDocKey " +
                "INNER JOIN APPayment C ON B.DocKey = C.DocKey INNER JOIN Creditor ON A.CreditorCode = Creditor.AccNo INNER JOIN APPaymentKnockOffDetail D ON B.KnockOffKey = D.KnockOffKey " +
                "WHERE B.GainLossDate > @ReportDate AND " + docDateSql + where +
                "GROUP BY A.DocKey, A.DocNo, A.CreditorCode, A.DocDate, ISNULL(A.DocDate2, A.DocDate), A.DisplayTerm, A.PurchaseAgent, A.SupplierDNNo, A.CurrencyCode, A.CurrencyRate, A.RevalueRate, B.KnockOffKey, B.Amount, " +
                "A.DueDate, A.AgingDate ";
            }

            pymtFutCmd.CommandText = sql;
            pymtFutCmd.CommandTimeout = this.myCommandTimeOut;

            pymtFutCmd.Parameters.AddWithValue("@ReportDate", this.myReportDate);
            #endregion
            #region Query Payment
            // For each uncancelled APPayment dated on or before the report date, returns the
            // negated amount it knocked off against APInvoice and APDN rows with GainLossDate
            // after the report date. Outside LocalCurrencyByDocument, a payment applied to both
            // kinds gives two rows with the same DocKey, one per UNION branch. Inside it, each
            // knock-off gives its own row.
            SqlCommand pymtCmd = new SqlCommand();
            pymtCmd.Connection = conn;

            where = this.GetWhereSql(pymtCmd, "Creditor.PurchaseAgent");
            if (where.Length != 0)
                where = "AND " + where;

            if (this.myMultiCurrencyMethod != MultiCurrencyMethod.LocalCurrencyByDocument)
            {
                sql = "SELECT A.DocKey, A.DocNo, A.CreditorCode, A.CreditorCode AS GroupCreditorCode, A.DocDate, A.DocDate AS DocDate2, " +
                "-SUM(B.Amount) As OutStanding, A.DocNo AS SupplierDocNo, DocType = 'PV', A.CurrencyCode, A.ToHomeRate AS CurrencyRate, A.RevalueRate " +
                "FROM APPayment A INNER JOIN APPaymentKnockOff B ON A.DocKey = B.DocKey INNER JOIN APInvoice C ON B.KnockOffDocKey = C.DocKey INNER JOIN Creditor ON A.CreditorCode = Creditor.AccNo " +
                "WHERE A.DocDate <= @ReportDate AND B.GainLossDate > @ReportDate AND A.Cancelled = 'F' " + where +
                "GROUP BY A.DocKey, A.DocNo, A.CurrencyCode, A.ToHomeRate, A.RevalueRate, A.DocDate, A.CreditorCode " +
                "UNION ALL SELECT A.DocKey, A.DocNo, A.CreditorCode, A.CreditorCode AS GroupCreditorCode, A.DocDate, A.DocDate AS DocDate2, " +
                "-SUM(B.Amount) As OutStanding, A.DocNo AS SupplierDocNo, DocType = 'PV', A.CurrencyCode, A.ToHomeRate AS CurrencyRate, A.RevalueRate " +
                "FROM APPayment A INNER JOIN APPaymentKnockOff B ON A.DocKey = B.DocKey INNER JOIN APDN C ON B.KnockOffDocKey = C.DocKey INNER JOIN Creditor ON A.CreditorCode = Creditor.AccNo " +
                "WHERE A.DocDate <= @ReportDate AND B.GainLossDate > @ReportDate AND A.Cancelled = 'F' " + where +
                "GROUP BY A.DocKey, A.DocNo, A.CreditorCode, A.DocDate, A.CurrencyCode, A.ToHomeRate, A.RevalueRate";
            }
            else
            {
                sql = "SELECT A.DocKey, A.DocNo, A.CreditorCode, A.CreditorCode AS GroupCreditorCode, A.DocDate, A.DocDate AS DocDate2, " +
                "-B.Amount AS OutStanding, -SUM(ISNULL(D.LocalPaymentAmt, 0)) AS LocalOutstanding, A.DocNo AS SupplierDocNo, DocType = 'PV', A.CurrencyCode, A.ToHomeRate AS CurrencyRate, A.RevalueRate " +
                "FROM APPayment A INNER JOIN APPaymentKnockOff B ON A.DocKey = B.DocKey INNER JOIN APInvoice C ON B.KnockOffDocKey = C.DocKey INNER JOIN Creditor ON A.CreditorCode = Creditor.AccNo " +
                "INNER JOIN APPaymentKnockOffDetail D ON B.KnockOffKey = D.KnockOffKey WHERE A.DocDate <= @ReportDate AND B.GainLossDate > @ReportDate AND A.Cancelled = 'F' " + where +
                "GROUP BY A.DocKey, A.DocNo, A.CurrencyCode, A.ToHomeRate, A.RevalueRate, A.DocDate, A.CreditorCode, B.KnockOffKey, B.Amount " +
                "UNION ALL SELECT A.DocKey, A.DocNo, A.CreditorCode, A.CreditorCode AS GroupCreditorCode, A.DocDate, A.DocDate AS DocDate2, " +
                "-B.Amount AS OutStanding, -SUM(ISNULL(D.LocalPaymentAmt, 0)) AS LocalOutstanding, A.DocNo AS SupplierDocNo, DocType = 'PV', A.CurrencyCode, A.ToHomeRate AS CurrencyRate, A.RevalueRate " +
                "FROM APPayment A INNER JOIN APPaymentKnockOff B ON A.DocKey = B.DocKey INNER JOIN APDN C ON B.KnockOffDocKey = C.DocKey INNER JOIN Creditor ON A.CreditorCode = Creditor.AccNo " +
                "INNER JOIN APPaymentKnockOffDetail D ON B.KnockOffKey = D.KnockOffKey WHERE A.DocDate <= @ReportDate AND B.GainLossDate > @ReportDate AND A.Cancelled = 'F' " + where +
                "GROUP BY A.DocKey, A.DocNo, A.CreditorCode, A.DocDate, A.CurrencyCode, A.ToHomeRate, A.RevalueRate, B.KnockOffKey, B.Amount ";
            }

            pymtCmd.CommandText = sql;
            pymtCmd.CommandTimeout = this.myCommandTimeOut;

            pymtCmd.Parameters.AddWithValue("@ReportDate", this.myReportDate);
            #endregion
            #region Query RCHQ
            // Reads APPaymentDTL lines flagged IsRCHQ = 'T' on uncancelled payments, with
            // CreditorPaymentAmt as a positive Outstanding and DocType 'RCHQ'. The first branch
            // takes RCHQDate from the first of the report month through the report date; the
            // second takes any RCHQDate after the report date. Lines with RCHQDate before the
            // first of the report month are not read. ReturnChequeAmount adds LocalOutstanding
            // with a plus sign.
            SqlCommand rchqCmd = new SqlCommand();
            rchqCmd.Connection = conn;

            where = this.GetWhereSql(rchqCmd, "Creditor.PurchaseAgent");
            if (where.Length != 0)
                where = "AND " + where;

            sql = "SELECT A.DocKey, A.DocNo, A.CreditorCode, A.CreditorCode AS GroupCreditorCode, A.DocDate, " +
            "A.DocDate AS DocDate2, B.RCHQDate, B.CreditorPaymentAmt AS Outstanding, A.DocNo AS SupplierDocNo, DocType = 'RCHQ', A.CurrencyCode, A.ToHomeRate AS CurrencyRate, A.RevalueRate " +
            ReturnChequeAmount("B", "A", "+") + "FROM APPayment A INNER JOIN APPaymentDTL B ON A.DocKey = B.DocKey " +
            "INNER JOIN Creditor ON A.CreditorCode = Creditor.AccNo WHERE B.RCHQDate >= @FromDate AND B.RCHQDate <= @ToDate AND IsRCHQ = 'T' AND A.Cancelled = 'F' " + where +
            "UNION ALL SELECT A.DocKey, A.DocNo, A.CreditorCode, A.CreditorCode AS GroupCreditorCode, A.DocDate, A.DocDate AS DocDate2, B.RCHQDate, B.CreditorPaymentAmt AS Outstanding, " +
            "A.DocNo AS SupplierDocNo, DocType = 'RCHQ', A.CurrencyCode, A.ToHomeRate AS CurrencyRate, A.RevalueRate " + 
            ReturnChequeAmount("B", "A", "+") + "FROM APPayment A INNER JOIN APPaymentDTL B ON A.DocKey = B.DocKey " +
            "INNER JOIN Creditor ON A.CreditorCode = Creditor.AccNo WHERE B.RCHQDate > @ToDate AND IsRCHQ = 'T' AND A.Cancelled = 'F'" + where;

            rchqCmd.CommandText = sql;
            rchqCmd.CommandTimeout = this.myCommandTimeOut;

            // @FromDate is midnight on the first day of the report date's month. Example: a report
            // date on the 17th gives @FromDate on the 1st of that month and @ToDate on the 17th,
            // with @ToDate keeping myReportDate's time of day.
            rchqCmd.Parameters.AddWithValue("@FromDate", new DateTime(this.myReportDate.Year, this.myReportDate.Month, 1));
            rchqCmd.Parameters.AddWithValue("@ToDate", this.myReportDate);
            #endregion
            #region Query CNFuture
            // Same shape as the payment-future query, but for APCNKnockOff rows whose source is
            // APCN. Each knock-off with GainLossDate after the report date gives its APInvoice or
            // APDN target, with B.Amount as a positive Outstanding. The LocalCurrencyByDocument
            // form adds the summed LocalCNAmt for each KnockOffKey.
            SqlCommand cnFutCmd = new SqlCommand();
            cnFutCmd.Connection = conn;

            where = this.GetWhereSql(cnFutCmd, "A.PurchaseAgent");
            if (where.Length != 0)
                where = "AND " + where;

            if (this.myMultiCurrencyMethod != MultiCurrencyMethod.LocalCurrencyByDocument)
            {
                sql = "SELECT A.DocKey, A.DocNo, A.CreditorCode, A.CreditorCode AS GroupCreditorCode, A.DocDate, ISNULL(A.DocDate2, A.DocDate) AS DocDate2, A.DisplayTerm, A.PurchaseAgent, " +
                "A.SupplierInvoiceNo AS SupplierDocNo, DocType = 'IN', A.CurrencyCode, A.CurrencyRate, A.RevalueRate, B.Amount AS Outstanding, A.DueDate, A.AgingDate, " +
                "IsOverDue = CASE WHEN A.DueDate < @ReportDate THEN 'T' ELSE 'F' END FROM APInvoice A " +
                "INNER JOIN APCNKnockOff B ON A.DocKey = B.KnockOffDocKey INNER JOIN APCN C ON B.DocKey = C.DocKey " +
                "INNER JOIN Creditor ON A.CreditorCode = Creditor.AccNo WHERE B.GainLossDate > @ReportDate AND " + docDateSql + where +
                "UNION ALL SELECT A.DocKey, A.DocNo, A.CreditorCode, A.CreditorCode AS GroupCreditorCode, A.DocDate, ISNULL(A.DocDate2, A.DocDate) AS DocDate2, A.DisplayTerm, A.PurchaseAgent, " +
                "A.SupplierDNNo AS SupplierDocNo, DocType = 'DN', A.CurrencyCode, A.CurrencyRate, A.RevalueRate, B.Amount AS Outstanding, A.DueDate, A.AgingDate, " +
                "IsOverDue = CASE WHEN A.DueDate < @ReportDate THEN 'T' ELSE 'F' END FROM APDN A " +
                "INNER JOIN APCNKnockOff B ON A.DocKey = B.KnockOffDocKey INNER JOIN APCN C ON B.DocKey = C.DocKey " +
                "INNER JOIN Creditor ON A.CreditorCode = Creditor.AccNo WHERE B.GainLossDate > @ReportDate AND " + docDateSql + where;
            }
            else
            {
                sql = "SELECT A.DocKey, A.DocNo, A.CreditorCode, A.CreditorCode AS GroupCreditorCode, A.DocDate, ISNULL(A.DocDate2, A.DocDate) AS DocDate2, A.DisplayTerm, A.PurchaseAgent, " +
                "A.SupplierInvoiceNo AS SupplierDocNo, DocType = 'IN', A.CurrencyCode, A.CurrencyRate, A.RevalueRate, B.Amount AS Outstanding, SUM(ISNULL(D.LocalCNAmt, 0)) AS LocalOutstanding, " +
                "A.DueDate, A.AgingDate, IsOverDue = CASE WHEN A.DueDate < @ReportDate THEN 'T' ELSE 'F' END FROM APInvoice A INNER JOIN APCNKnockOff B ON A.DocKey = B.KnockOffDocKey " +
                "INNER JOIN APCN C ON B.DocKey = C.DocKey INNER JOIN Creditor ON A.CreditorCode = Creditor.AccNo INNER JOIN APCNKnockOffDetail D ON B.KnockOffKey = D.KnockOffKey " +
                "WHERE B.GainLossDate > @ReportDate AND " + docDateSql + where +
                "GROUP BY A.DocKey, A.DocNo, A.CreditorCode, A.DocDate, ISNULL(A.DocDate2, A.DocDate), A.DisplayTerm, A.PurchaseAgent, A.SupplierInvoiceNo, A.CurrencyCode, A.CurrencyRate, A.RevalueRate, B.KnockOffKey, B.Amount, " +
                "A.DueDate, A.AgingDate UNION ALL SELECT A.DocKey, A.DocNo, A.CreditorCode, A.CreditorCode AS GroupCreditorCode, A.DocDate, ISNULL(A.DocDate2, A.DocDate) AS DocDate2, A.DisplayTerm, " +
                "A.PurchaseAgent, A.SupplierDNNo AS SupplierDocNo, DocType = 'DN', A.CurrencyCode, A.CurrencyRate, A.RevalueRate, B.Amount AS Outstanding, SUM(ISNULL(D.LocalCNAmt, 0)) AS LocalOutstanding, " +
                "A.DueDate, A.AgingDate, IsOverDue = CASE WHEN A.DueDate < @ReportDate THEN 'T' ELSE 'F' END FROM APDN A INNER JOIN APCNKnockOff B ON A.DocKey = B.KnockOffDocKey " +
                "INNER JOIN APCN C ON B.DocKey = C.DocKey INNER JOIN Creditor ON A.CreditorCode = Creditor.AccNo INNER JOIN APCNKnockOffDetail D ON B.KnockOffKey = D.KnockOffKey " +
                "WHERE B.GainLossDate > @ReportDate AND " + docDateSql + where +
                "GROUP BY A.DocKey, A.DocNo, A.CreditorCode, A.DocDate, ISNULL(A.DocDate2, A.DocDate), A.DisplayTerm, A.PurchaseAgent, A.SupplierDNNo, A.CurrencyCode, A.CurrencyRate, A.RevalueRate, B.KnockOffKey, B.Amount, " +
                "A.DueDate, A.AgingDate ";
            }
            cnFutCmd.CommandText = sql;
            cnFutCmd.CommandTimeout = this.myCommandTimeOut;
            cnFutCmd.Parameters.AddWithValue("@ReportDate", this.myReportDate);
            #endregion
            #region Query CN
            // Mirror of the Payment query for APCN: it returns the negated amounts that APCN
            // entries knocked off against APInvoice and APDN rows with GainLossDate after the
            // report date. Unlike payments, the APCN date test uses docDateSql, so it follows
            // IsUseDocDate2.
            SqlCommand cnCmd = new SqlCommand();
            cnCmd.Connection = conn;

            where = this.GetWhereSql(cnCmd, "Creditor.PurchaseAgent");
            if (where.Length != 0)
                where = "AND " + where;

            if (this.myMultiCurrencyMethod != MultiCurrencyMethod.LocalCurrencyByDocument)
            {
                sql = "SELECT A.DocKey, A.DocNo, A.CreditorCode, A.CreditorCode AS GroupCreditorCode, A.DocDate, ISNULL(A.DocDate2, A.DocDate) AS DocDate2, " +
                "-SUM(B.Amount) As OutStanding, A.SupplierCNNo AS SupplierDocNo, DocType = 'CN', A.CurrencyCode, A.CurrencyRate, A.RevalueRate " +
                "FROM APCN A INNER JOIN APCNKnockOff B ON A.DocKey = B.DocKey INNER JOIN APInvoice C ON B.KnockOffDocKey = C.DocKey INNER JOIN Creditor ON A.CreditorCode = Creditor.AccNo " +
                "WHERE " + docDateSql + "AND B.GainLossDate > @ReportDate AND A.Cancelled = 'F' " + where +
                "GROUP BY A.DocKey, A.DocNo, A.CurrencyCode, A.CurrencyRate, A.RevalueRate, A.SupplierCNNo, A.CreditorCode, A.DocDate, ISNULL(A.DocDate2, A.DocDate) " +
                "UNION ALL SELECT A.DocKey, A.DocNo, A.CreditorCode, A.CreditorCode AS GroupCreditorCode, A.DocDate, ISNULL(A.DocDate2, A.DocDate) AS DocDate2, " +
                "-SUM(B.Amount) As OutStanding, A.SupplierCNNo AS SupplierDocNo, DocType = 'CN', A.CurrencyCode, A.CurrencyRate, A.RevalueRate " +
                "FROM APCN A INNER JOIN APCNKnockOff B ON A.DocKey = B.DocKey INNER JOIN APDN C ON B.KnockOffDocKey = C.DocKey INNER JOIN Creditor ON A.CreditorCode = Creditor.AccNo " +
                "WHERE " + docDateSql + "AND B.GainLossDate > @ReportDate AND A.Cancelled = 'F' " + where +
                "GROUP BY A.DocKey, A.DocNo, A.CurrencyCode, A.CurrencyRate, A.RevalueRate, A.SupplierCNNo, A.CreditorCode, A.DocDate, ISNULL(A.DocDate2, A.DocDate) ";
            }
            else
            {
                sql = "SELECT A.DocKey, A.DocNo, A.CreditorCode, A.CreditorCode AS GroupCreditorCode, A.DocDate, ISNULL(A.DocDate2, A.DocDate) AS DocDate2, " +
                "-B.Amount AS OutStanding, -SUM(ISNULL(D.LocalCNAmt, 0)) AS LocalOutstanding, A.SupplierCNNo AS SupplierDocNo, DocType = 'CN', A.CurrencyCode, A.CurrencyRate, A.RevalueRate " +
                "FROM APCN A INNER JOIN APCNKnockOff B ON A.DocKey = B.DocKey INNER JOIN APInvoice C ON B.KnockOffDocKey = C.DocKey INNER JOIN Creditor ON A.CreditorCode = Creditor.AccNo " +
                "INNER JOIN APCNKnockOffDetail D ON B.KnockOffKey = D.KnockOffKey WHERE " + docDateSql + "AND B.GainLossDate > @ReportDate AND A.Cancelled = 'F' " + where +
                "GROUP BY A.DocKey, A.DocNo, A.CurrencyCode, A.CurrencyRate, A.RevalueRate, A.SupplierCNNo, A.CreditorCode, A.DocDate, ISNULL(A.DocDate2, A.DocDate), B.KnockOffKey, B.Amount " +
                "UNION ALL SELECT A.DocKey, A.DocNo, A.CreditorCode, A.CreditorCode AS GroupCreditorCode, A.DocDate, ISNULL(A.DocDate2, A.DocDate) AS DocDate2, " +
                "-B.Amount AS OutStanding, -SUM(ISNULL(D.LocalCNAmt, 0)) AS LocalOustanding, A.SupplierCNNo AS SupplierDocNo, DocType = 'CN', A.CurrencyCode, A.CurrencyRate, A.RevalueRate " +
                "FROM APCN A INNER JOIN APCNKnockOff B ON A.DocKey = B.DocKey INNER JOIN APDN C ON B.KnockOffDocKey = C.DocKey INNER JOIN Creditor ON A.CreditorCode = Creditor.AccNo " +
                "INNER JOIN APCNKnockOffDetail D ON B.KnockOffKey = D.KnockOffKey WHERE " + docDateSql + "AND B.GainLossDate > @ReportDate AND A.Cancelled = 'F' " + where +
                "GROUP BY A.DocKey, A.DocNo, A.CurrencyCode, A.CurrencyRate, A.RevalueRate, A.SupplierCNNo, A.CreditorCode, A.DocDate, ISNULL(A.DocDate2, A.DocDate), B.KnockOffKey, B.Amount ";
            }
            cnCmd.CommandText = sql;
            cnCmd.CommandTimeout = this.myCommandTimeOut;

            cnCmd.Parameters.AddWithValue("@ReportDate", this.myReportDate);
            #endregion
            #region Query RefundFuture
            // Returns APPayment and APCN entries knocked off by an APRefund whose GainLossDate is
            // after the report date. Each comes with -B.Amount as Outstanding and DocType 'PV' or
            // 'CN'. The LocalCurrencyByDocument form adds minus the summed LocalRefundAmt for each
            // knock-off.
            SqlCommand rfndFutCmd = new SqlCommand();
            rfndFutCmd.Connection = conn;

            where = this.GetWhereSql(rfndFutCmd, "Creditor.PurchaseAgent");
            if (where.Length != 0)
                where = "AND " + where;

            if (this.myMultiCurrencyMethod != MultiCurrencyMethod.LocalCurrencyByDocument)
            {
                sql = "SELECT A.DocKey, A.DocNo, A.CreditorCode, A.CreditorCode AS GroupCreditorCode, A.DocDate, A.DocDate AS DocDate2, " +
                "A.DocNo AS SupplierDocNo, DocType = 'PV', A.CurrencyCode, A.ToHomeRate AS CurrencyRate, A.RevalueRate, -B.Amount AS Outstanding " +
                "FROM APPayment A INNER JOIN APRefundKnockOff B ON A.DocKey = B.KnockOffDocKey INNER JOIN APRefund C ON B.DocKey = C.DocKey INNER JOIN Creditor ON A.CreditorCode = Creditor.AccNo " +
                "WHERE B.GainLossDate > @ReportDate AND A.DocDate <= @ReportDate " + where +
                "UNION ALL SELECT A.DocKey, A.DocNo, A.CreditorCode, A.CreditorCode AS GroupCreditorCode, A.DocDate, ISNULL(A.DocDate2, A.DocDate) AS DocDate2, " +
                "A.SupplierCNNo AS SupplierDocNo, DocType = 'CN', A.CurrencyCode, A.CurrencyRate, A.RevalueRate, -B.Amount AS Outstanding " +
                "FROM APCN A INNER JOIN APRefundKnockOff B ON A.DocKey = B.KnockOffDocKey INNER JOIN APRefund C ON B.DocKey = C.DocKey INNER JOIN Creditor ON A.CreditorCode = Creditor.AccNo " +
                "WHERE B.GainLossDate > @ReportDate AND " + docDateSql + where;
            }
            else
            {
                sql = "SELECT A.DocKey, A.DocNo, A.CreditorCode, A.CreditorCode AS GroupCreditorCode, A.DocDate, A.DocDate AS DocDate2, " +
                "A.DocNo AS SupplierDocNo, DocType = 'PV', A.CurrencyCode, A.ToHomeRate AS CurrencyRate, A.RevalueRate, -B.Amount AS Outstanding, -SUM(ISNULL(D.LocalRefundAmt, 0)) AS LocalOutstanding " +
                "FROM APPayment A INNER JOIN APRefundKnockOff B ON A.DocKey = B.KnockOffDocKey INNER JOIN APRefund C ON B.DocKey = C.DocKey INNER JOIN Creditor ON A.CreditorCode = Creditor.AccNo " +
                "INNER JOIN APRefundKnockOffDetail D ON B.KnockOffKey = D.KnockOffKey WHERE B.GainLossDate > @ReportDate AND A.DocDate <= @ReportDate " + where +
                "GROUP BY A.DocKey, A.DocNo, A.CreditorCode, A.DocDate, A.CurrencyCode, A.ToHomeRate, A.RevalueRate, B.KnockOffKey, B.Amount " +
                "UNION ALL SELECT A.DocKey, A.DocNo, A.CreditorCode, A.CreditorCode AS GroupCreditorCode, A.DocDate, ISNULL(A.DocDate2, A.DocDate) AS DocDate2, " +
                "A.SupplierCNNo AS SupplierDocNo, DocType = 'CN', A.CurrencyCode, A.CurrencyRate, A.RevalueRate, -B.Amount AS Outstanding, -SUM(ISNULL(D.LocalRefundAmt, 0)) AS LocalOutstanding " +
                "FROM APCN A INNER JOIN APRefundKnockOff B ON A.DocKey = B.KnockOffDocKey INNER JOIN APRefund C ON B.DocKey = C.DocKey INNER JOIN Creditor ON A.CreditorCode = Creditor.AccNo " +
                "INNER JOIN APRefundKnockOffDetail D ON B.KnockOffKey = D.KnockOffKey WHERE B.GainLossDate > @ReportDate AND " + docDateSql + where +
                "GROUP BY A.DocKey, A.DocNo, A.CreditorCode, A.DocDate, ISNULL(A.DocDate2, A.DocDate), A.CurrencyCode, A.CurrencyRate, A.RevalueRate, A.SupplierCNNo, B.KnockOffKey, B.Amount ";
            }
            rfndFutCmd.CommandText = sql;
            rfndFutCmd.CommandTimeout = this.myCommandTimeOut;

            rfndFutCmd.Parameters.AddWithValue("@ReportDate", this.myReportDate);
            #endregion
            #region Query Refund
            // Returns APRefund entries dated on or before the report date, as DocType 'RF', with
            // the positive amount they knocked off against APPayment or APCN rows with
            // GainLossDate after the report date. The LocalCurrencyByDocument form gives one row
            // per knock-off with its summed LocalRefundAmt.
            SqlCommand rfndCmd = new SqlCommand();
            rfndCmd.Connection = conn;

            where = this.GetWhereSql(rfndCmd, "Creditor.PurchaseAgent");
            if (where.Length != 0)
                where = "AND " + where;

            if (this.myMultiCurrencyMethod != MultiCurrencyMethod.LocalCurrencyByDocument)
            {
                sql = "SELECT A.DocKey, A.DocNo, A.CreditorCode, A.CreditorCode AS GroupCreditorCode, A.DocDate, A.DocDate AS DocDate2, " +
                "SUM(B.Amount) As OutStanding, A.DocNo AS SupplierDocNo, DocType = 'RF', A.CurrencyCode, A.ToHomeRate AS CurrencyRate, A.RevalueRate " +
                "FROM APRefund A INNER JOIN APRefundKnockOff B ON A.DocKey = B.DocKey INNER JOIN APPayment C ON B.KnockOffDocKey = C.DocKey INNER JOIN Creditor ON A.CreditorCode = Creditor.AccNo WHERE A.DocDate <= @ReportDate AND " +
                "B.GainLossDate > @ReportDate AND A.Cancelled = 'F' " + where + "GROUP BY A.DocKey, A.DocNo, A.CreditorCode, A.CurrencyCode, A.ToHomeRate, A.RevalueRate, A.DocDate " + 
                "UNION ALL SELECT A.DocKey, A.DocNo, A.CreditorCode, A.CreditorCode AS GroupCreditorCode, A.DocDate, A.DocDate AS DocDate2, " +
                "SUM(B.Amount) As OutStanding, A.DocNo AS SupplierDocNo, DocType = 'RF', A.CurrencyCode, A.ToHomeRate AS CurrencyRate, A.RevalueRate " +
                "FROM APRefund A INNER JOIN APRefundKnockOff B ON A.DocKey = B.DocKey " +
                "INNER JOIN APCN C ON B.KnockOffDocKey = C.DocKey INNER JOIN Creditor ON A.CreditorCode = Creditor.AccNo WHERE A.DocDate <= @ReportDate AND " +
                "B.GainLossDate > @ReportDate AND A.Cancelled = 'F' " + where + "GROUP BY A.DocKey, A.DocNo, A.CreditorCode, A.CurrencyCode, A.ToHomeRate, A.RevalueRate, A.DocDate";
            }
            else
            {
                sql = "SELECT A.DocKey, A.DocNo, A.CreditorCode, A.CreditorCode AS GroupCreditorCode, A.DocDate, A.DocDate AS DocDate2, " +
                "B.Amount AS OutStanding, SUM(ISNULL(D.LocalRefundAmt, 0)) AS LocalOutstanding, A.DocNo AS SupplierDocNo, DocType = 'RF', A.CurrencyCode, A.ToHomeRate AS CurrencyRate, A.RevalueRate " +
                "FROM APRefund A INNER JOIN APRefundKnockOff B ON A.DocKey = B.DocKey INNER JOIN APPayment C ON B.KnockOffDocKey = C.DocKey INNER JOIN Creditor ON A.CreditorCode = Creditor.AccNo INNER JOIN APRefundKnockOffDetail D ON " +
                "B.KnockOffKey = D.KnockOffKey WHERE A.DocDate <= @ReportDate AND B.GainLossDate > @ReportDate AND A.Cancelled = 'F' " + where + "GROUP BY A.DocKey, A.DocNo, A.CreditorCode, A.CurrencyCode, A.ToHomeRate, " +
                "A.RevalueRate, A.DocDate, B.KnockOffKey, B.Amount UNION ALL SELECT A.DocKey, A.DocNo, A.CreditorCode, A.CreditorCode AS GroupCreditorCode, A.DocDate, A.DocDate AS DocDate2, B.Amount AS OutStanding, " +
                "SUM(ISNULL(D.LocalRefundAmt, 0)) AS LocalOutstanding, A.DocNo AS SupplierDocNo, DocType = 'RF', A.CurrencyCode, A.ToHomeRate AS CurrencyRate, A.RevalueRate FROM APRefund A INNER JOIN APRefundKnockOff B ON A.DocKey = B.DocKey " +
                "INNER JOIN APCN C ON B.KnockOffDocKey = C.DocKey INNER JOIN Creditor ON A.CreditorCode = Creditor.AccNo INNER JOIN APRefundKnockOffDetail D ON B.KnockOffKey = D.KnockOffKey WHERE A.DocDate <= @ReportDate AND " +
                "B.GainLossDate > @ReportDate AND A.Cancelled = 'F' " + where + "GROUP BY A.DocKey, A.DocNo, A.CreditorCode, A.CurrencyCode, A.ToHomeRate, A.RevalueRate, A.DocDate, B.KnockOffKey, B.Amount ";
            }
            rfndCmd.CommandText = sql;
            rfndCmd.CommandTimeout = this.myCommandTimeOut;

            rfndCmd.Parameters.AddWithValue("@ReportDate", this.myReportDate);
            #endregion
            #region Query RefundReturn
            // Reads APRefundDTL lines flagged IsRCHQ = 'T' over the same two RCHQDate ranges as
            // the RCHQ query, but with a negative Outstanding and DocType 'RFRQ'.
            // ReturnChequeAmount is called with '-', so LocalOutstanding gets the same minus sign.
            SqlCommand rfndRtnCmd = new SqlCommand();
            rfndRtnCmd.Connection = conn;

            where = this.GetWhereSql(rfndRtnCmd, "Creditor.PurchaseAgent");
            if (where.Length != 0)
                where = "AND " + where;

            string rfndRtnSQL = "SELECT A.DocKey, A.DocNo, A.CreditorCode, A.CreditorCode AS GroupCreditorCode, A.DocDate, A.DocDate AS DocDate2, B.RCHQDate, A.DocNo AS SupplierDocNo, DocType = 'RFRQ', A.CurrencyCode, A.ToHomeRate AS CurrencyRate, A.RevalueRate, -B.CreditorPaymentAmt AS Outstanding " +
            ReturnChequeAmount("B", "A", "-") + "FROM APRefund A INNER JOIN APRefundDTL B ON A.DocKey = B.DocKey INNER JOIN Creditor ON A.CreditorCode = Creditor.AccNo WHERE B.RCHQDate >= @FromDate AND B.RCHQDate <= @ToDate AND IsRCHQ = 'T' AND A.Cancelled = 'F' " + where +
            "UNION ALL SELECT A.DocKey, A.DocNo, A.CreditorCode, A.CreditorCode AS GroupCreditorCode, A.DocDate, A.DocDate AS DocDate2, B.RCHQDate, A.DocNo AS SupplierDocNo, DocType = 'RFRQ', A.CurrencyCode, A.ToHomeRate AS CurrencyRate, A.RevalueRate, -B.CreditorPaymentAmt AS Outstanding " +
            ReturnChequeAmount ("B", "A", "-") + "FROM APRefund A INNER JOIN APRefundDTL B ON A.DocKey = B.DocKey INNER JOIN Creditor ON A.CreditorCode = Creditor.AccNo WHERE B.RCHQDate > @ToDate AND IsRCHQ = 'T' AND A.Cancelled = 'F' " + where;

            rfndRtnCmd.CommandText = rfndRtnSQL;
            rfndRtnCmd.CommandTimeout = this.myCommandTimeOut;

            rfndRtnCmd.Parameters.AddWithValue("@FromDate", new DateTime(this.myReportDate.Year, this.myReportDate.Month, 1));
            rfndRtnCmd.Parameters.AddWithValue("@ToDate", this.myReportDate);
            #endregion
            #region Query CONFuture
            // Same shape as the payment-future query, but for APContraKnockOff rows whose source
            // is ARAPContra. Each one gives its APInvoice or APDN target with B.Amount as a
            // positive Outstanding, and the LocalCurrencyByDocument form adds the summed
            // LocalContraAmt for each knock-off.
            SqlCommand conFutCmd = new SqlCommand();
            conFutCmd.Connection = conn;

            where = this.GetWhereSql(conFutCmd, "A.PurchaseAgent");
            if (where.Length != 0)
                where = "AND " + where;

            if (this.myMultiCurrencyMethod != MultiCurrencyMethod.LocalCurrencyByDocument)
            {
                sql = "SELECT A.DocKey, A.DocNo, A.CreditorCode, A.CreditorCode AS GroupCreditorCode, A.DocDate, ISNULL(A.DocDate2, A.DocDate) AS DocDate2, A.DisplayTerm, A.PurchaseAgent, " +
                "A.SupplierInvoiceNo AS SupplierDocNo, DocType = 'IN', A.CurrencyCode, A.CurrencyRate, A.RevalueRate, B.Amount AS Outstanding, A.DueDate, A.AgingDate, " +
                "IsOverDue = CASE WHEN A.DueDate < @ReportDate THEN 'T' ELSE 'F' END FROM APInvoice A " +
                "INNER JOIN APContraKnockOff B ON A.DocKey = B.KnockOffDocKey INNER JOIN ARAPContra C ON B.DocKey = C.DocKey " +
                "INNER JOIN Creditor ON A.CreditorCode = Creditor.AccNo WHERE B.GainLossDate > @ReportDate AND " + docDateSql + where +
                "UNION ALL SELECT A.DocKey, A.DocNo, A.CreditorCode, A.CreditorCode AS GroupCreditorCode, A.DocDate, ISNULL(A.DocDate2, A.DocDate) AS DocDate2, A.DisplayTerm, A.PurchaseAgent, " +
                "A.SupplierDNNo AS SupplierDocNo, DocType = 'DN', A.CurrencyCode, A.CurrencyRate, A.RevalueRate, B.Amount AS Outstanding, A.DueDate, A.AgingDate, " +
                "IsOverDue = CASE WHEN A.DueDate < @ReportDate THEN 'T' ELSE 'F' END FROM APDN A " +
                "INNER JOIN APContraKnockOff B ON A.DocKey = B.KnockOffDocKey INNER JOIN ARAPContra C ON B.DocKey = C.DocKey " +
                "INNER JOIN Creditor ON A.CreditorCode = Creditor.AccNo WHERE B.GainLossDate > @ReportDate AND " + docDateSql + where;
            }
            else
            {
                sql = "SELECT A.DocKey, A.DocNo, A.CreditorCode, A.CreditorCode AS GroupCreditorCode, A.DocDate, ISNULL(A.DocDate2, A.DocDate) AS DocDate2, A.DisplayTerm, A.PurchaseAgent, " +
                "A.SupplierInvoiceNo AS SupplierDocNo, DocType = 'IN', A.CurrencyCode, A.CurrencyRate, A.RevalueRate, B.Amount AS Outstanding, SUM(ISNULL(D.LocalContraAmt, 0)) AS LocalOutstanding, " +
                "A.DueDate, A.AgingDate, IsOverDue = CASE WHEN A.DueDate < @ReportDate THEN 'T' ELSE 'F' END FROM APInvoice A INNER JOIN APContraKnockOff B ON A.DocKey = B.KnockOffDocKey " +
                "INNER JOIN ARAPContra C ON B.DocKey = C.DocKey INNER JOIN Creditor ON A.CreditorCode = Creditor.AccNo INNER JOIN APContraKnockOffDetail D ON B.KnockOffKey = D.KnockOffKey " +
                "WHERE B.GainLossDate > @ReportDate AND " + docDateSql + where +
                "GROUP BY A.DocKey, A.DocNo, A.CreditorCode, A.DocDate, ISNULL(A.DocDate2, A.DocDate), A.DisplayTerm, A.PurchaseAgent, A.SupplierInvoiceNo, A.CurrencyCode, A.CurrencyRate, A.RevalueRate, B.KnockOffKey, B.Amount, " +
                "A.DueDate, A.AgingDate UNION ALL SELECT A.DocKey, A.DocNo, A.CreditorCode, A.CreditorCode AS GroupCreditorCode, A.DocDate, ISNULL(A.DocDate2, A.DocDate) AS DocDate2, A.DisplayTerm, " +
                "A.PurchaseAgent, A.SupplierDNNo AS SupplierDocNo, DocType = 'DN', A.CurrencyCode, A.CurrencyRate, A.RevalueRate, B.Amount AS Outstanding, SUM(ISNULL(D.LocalContraAmt, 0)) AS LocalOutstanding, " +
                "A.DueDate, A.AgingDate, IsOverDue = CASE WHEN A.DueDate < @ReportDate THEN 'T' ELSE 'F' END FROM APDN A INNER JOIN APContraKnockOff B ON A.DocKey = B.KnockOffDocKey " +
                "INNER JOIN ARAPContra C ON B.DocKey = C.DocKey INNER JOIN Creditor ON A.CreditorCode = Creditor.AccNo INNER JOIN APContraKnockOffDetail D ON B.KnockOffKey = D.KnockOffKey " +
                "WHERE B.GainLossDate > @ReportDate AND " + docDateSql + where +
                "GROUP BY A.DocKey, A.DocNo, A.CreditorCode, A.DocDate, ISNULL(A.DocDate2, A.DocDate), A.DisplayTerm, A.PurchaseAgent, A.SupplierDNNo, A.CurrencyCode, A.CurrencyRate, A.RevalueRate, B.KnockOffKey, B.Amount, " +
                "A.DueDate, A.AgingDate ";
            }
            conFutCmd.CommandText = sql;
            conFutCmd.CommandTimeout = this.myCommandTimeOut;

            conFutCmd.Parameters.AddWithValue("@ReportDate", this.myReportDate);
            #endregion
            #region Query CON
            // Returns ARAPContra entries dated on or before the report date, as DocType 'CON',
            // with the negated amount they knocked off against APInvoice and APDN rows whose
            // GainLossDate is after the report date.
            SqlCommand conCmd = new SqlCommand();
            conCmd.Connection = conn;

            where = this.GetWhereSql(conCmd, "Creditor.PurchaseAgent");
            if (where.Length != 0)
                where = "AND " + where;

            if (this.myMultiCurrencyMethod != MultiCurrencyMethod.LocalCurrencyByDocument)
            {
                sql = "SELECT A.DocKey, A.DocNo, A.CreditorCode, A.CreditorCode AS GroupCreditorCode, A.DocDate, A.DocDate AS DocDate2, " +
                "-SUM(B.Amount) As OutStanding, A.DocNo AS SupplierDocNo, DocType = 'CON', A.CurrencyCode, A.CurrencyRate, A.RevalueRate " +
                "FROM ARAPContra A INNER JOIN APContraKnockOff B ON A.DocKey = B.DocKey INNER JOIN APInvoice C ON B.KnockOffDocKey = C.DocKey INNER JOIN Creditor ON A.CreditorCode = Creditor.AccNo " +
                "WHERE A.DocDate <= @ReportDate AND B.GainLossDate > @ReportDate AND A.Cancelled = 'F' " + where +
                "GROUP BY A.DocKey, A.DocNo, A.CreditorCode, A.CurrencyCode, A.CurrencyRate, A.RevalueRate, A.DocDate " +
                "UNION ALL SELECT A.DocKey, A.DocNo, A.CreditorCode, A.CreditorCode AS GroupCreditorCode, A.DocDate, A.DocDate AS DocDate2, " +
                "-SUM(B.Amount) As OutStanding, A.DocNo AS SupplierDocNo, DocType = 'CON', A.CurrencyCode, A.CurrencyRate, A.RevalueRate " +
                "FROM ARAPContra A INNER JOIN APContraKnockOff B ON A.DocKey = B.DocKey INNER JOIN APDN C ON B.KnockOffDocKey = C.DocKey INNER JOIN Creditor ON A.CreditorCode = Creditor.AccNo " +
                "WHERE A.DocDate <= @ReportDate AND B.GainLossDate > @ReportDate AND A.Cancelled = 'F' " + where +
                "GROUP BY A.DocKey, A.DocNo, A.CreditorCode, A.CurrencyCode, A.CurrencyRate, A.RevalueRate, A.DocDate";
            }
            else
            {
                sql = "SELECT A.DocKey, A.DocNo, A.CreditorCode, A.CreditorCode AS GroupCreditorCode, A.DocDate, A.DocDate AS DocDate2, " +
                "-B.Amount AS OutStanding, -SUM(ISNULL(D.LocalContraAmt, 0)) AS LocalOutstanding, A.DocNo AS SupplierDocNo, DocType = 'CON', A.CurrencyCode, A.CurrencyRate, A.RevalueRate " +
                "FROM ARAPContra A INNER JOIN APContraKnockOff B ON A.DocKey = B.DocKey INNER JOIN APInvoice C ON B.KnockOffDocKey = C.DocKey INNER JOIN Creditor ON A.CreditorCode = Creditor.AccNo " +
                "INNER JOIN APContraKnockOffDetail D ON B.KnockOffKey = D.KnockOffKey WHERE A.DocDate <= @ReportDate AND B.GainLossDate > @ReportDate AND A.Cancelled = 'F' " + where +
                "GROUP BY A.DocKey, A.DocNo, A.CreditorCode, A.CurrencyCode, A.CurrencyRate, A.RevalueRate, A.DocDate, B.KnockOffKey, B.Amount " +
                "UNION ALL SELECT A.DocKey, A.DocNo, A.CreditorCode, A.CreditorCode AS GroupCreditorCode, A.DocDate, A.DocDate AS DocDate2, " +
                "-B.Amount AS OutStanding, -SUM(ISNULL(D.LocalContraAmt, 0)) AS LocalOutstanding, A.DocNo AS SupplierDocNo, DocType = 'CON', A.CurrencyCode, A.CurrencyRate, A.RevalueRate " +
                "FROM ARAPContra A INNER JOIN APContraKnockOff B ON A.DocKey = B.DocKey INNER JOIN APDN C ON B.KnockOffDocKey = C.DocKey INNER JOIN Creditor ON A.CreditorCode = Creditor.AccNo " +
                "INNER JOIN APContraKnockOffDetail D ON B.KnockOffKey = D.KnockOffKey WHERE A.DocDate <= @ReportDate AND B.GainLossDate > @ReportDate AND A.Cancelled = 'F' " + where +
                "GROUP BY A.DocKey, A.DocNo, A.CreditorCode, A.CurrencyCode, A.CurrencyRate, A.RevalueRate, A.DocDate, B.KnockOffKey, B.Amount ";
            }
            conCmd.CommandText = sql;
            conCmd.CommandTimeout = this.myCommandTimeOut;

            conCmd.Parameters.AddWithValue("@ReportDate", this.myReportDate);
            #endregion
            #region Query MTDPayAmount
            // Per creditor, sums uncancelled APPayment amounts dated from mTDPayDate through the
            // report date, both ends included. LocalCurrencyByDocument sums LocalPaymentAmt
            // instead of PaymentAmt. Example: payments of 100 and 250 inside the range, plus 80
            // dated after the report date, give MTDPay 350.
            SqlCommand mtdPayCmd = new SqlCommand();
            mtdPayCmd.Connection = conn;

            where = this.GetWhereSql(mtdPayCmd, "Creditor.PurchaseAgent");
            if (where.Length != 0)
                where = "AND " + where;

            if (this.myMultiCurrencyMethod != MultiCurrencyMethod.LocalCurrencyByDocument)
            {
                sql = ", SUM(A.PaymentAmt) AS MTDPay ";
            }
            else
            {
                sql = ", SUM(A.LocalPaymentAmt) AS MTDPay ";
            }

            // The amount column chosen above is spliced between SELECT A.CreditorCode and FROM, so
            // the alias MTDPay is the same in both modes. GROUP BY A.CreditorCode gives at most
            // one row per creditor, which the key set in SetPrimaryKey relies on.
            sql = "SELECT A.CreditorCode " + sql + "FROM APPayment A INNER JOIN Creditor ON A.CreditorCode = Creditor.AccNo " +
            "WHERE A.DocDate >= @MTDPayDate AND A.DocDate <= @ReportDate AND A.Cancelled = 'F' " + where + "GROUP BY A.CreditorCode ";

            mtdPayCmd.CommandText = sql;
            mtdPayCmd.CommandTimeout = this.myCommandTimeOut;

            mtdPayCmd.Parameters.AddWithValue("@ReportDate", this.myReportDate);
            mtdPayCmd.Parameters.AddWithValue("@MTDPayDate", mTDPayDate);
            #endregion
            #region Query PDCheque
            // Per creditor, sums uncancelled APPayment amounts dated after the report date, with
            // no upper bound. Example: with a report date on the 31st, payments of 500 and 700
            // dated the 2nd and 20th of the next month give PDCheque 1200.
            SqlCommand pdChequeCmd = new SqlCommand();
            pdChequeCmd.Connection = conn;

            where = this.GetWhereSql(pdChequeCmd, "Creditor.PurchaseAgent");
            if (where.Length != 0)
                where = "AND " + where;

            if (this.myMultiCurrencyMethod != MultiCurrencyMethod.LocalCurrencyByDocument)
            {
                sql = ", SUM(A.PaymentAmt) AS PDCheque ";
            }
            else
            {
                sql = ", SUM(A.LocalPaymentAmt) AS PDCheque ";
            }
            sql = "SELECT A.CreditorCode " + sql + "FROM APPayment A INNER JOIN Creditor ON A.CreditorCode = Creditor.AccNo " +
            "WHERE A.DocDate > @ReportDate AND A.Cancelled = 'F' " + where + "GROUP BY A.CreditorCode ";

            pdChequeCmd.CommandText = sql;
            pdChequeCmd.CommandTimeout = this.myCommandTimeOut;

            pdChequeCmd.Parameters.AddWithValue("@ReportDate", this.myReportDate);
            #endregion
            #region Query MTDSPA
            // Per creditor, totals NetTotal (LocalNetTotal under LocalCurrencyByDocument) of
            // uncancelled APInvoice rows from mTDSPADate through the report date. Both bounds use
            // the same date expression, so both follow IsUseDocDate2.
            SqlCommand mtdSpaCmd = new SqlCommand();
            mtdSpaCmd.Connection = conn;

            where = this.GetWhereSql(mtdSpaCmd, "A.PurchaseAgent");
            if (where.Length != 0)
                where = "AND " + where;

            if (this.myMultiCurrencyMethod != MultiCurrencyMethod.LocalCurrencyByDocument)
            {
                sql = ", SUM(A.NetTotal) AS MTDSPA ";
            }
            else
            {
                sql = ", SUM(A.LocalNetTotal) AS MTDSPA ";
            }

            sql = "SELECT A.CreditorCode " + sql + "FROM APInvoice A INNER JOIN Creditor ON A.CreditorCode = Creditor.AccNo WHERE " + mTDSPADateSql + "AND " +
            docDateSql + "AND A.Cancelled = 'F' " + where + "GROUP BY A.CreditorCode ";

            mtdSpaCmd.CommandText = sql;
            mtdSpaCmd.CommandTimeout = this.myCommandTimeOut;

            mtdSpaCmd.Parameters.AddWithValue("@ReportDate", this.myReportDate);
            mtdSpaCmd.Parameters.AddWithValue("@MTDSPADate", mTDSPADate);
            #endregion
            #region Query YTDSPA
            // Same as MTDSPA but with yTDSPADate as the lower bound; an earlier yTDSPADate widens
            // the range. Only APInvoice rows count here, not APDN.
            SqlCommand ytdSpaCmd = new SqlCommand();
            ytdSpaCmd.Connection = conn;

            where = this.GetWhereSql(ytdSpaCmd, "A.PurchaseAgent");
            if (where.Length != 0)
                where = "AND " + where;

            if (this.myMultiCurrencyMethod != MultiCurrencyMethod.LocalCurrencyByDocument)
            {
                sql = ", SUM(A.NetTotal) AS YTDSPA ";
            }
            else
            {
                sql = ", SUM(A.LocalNetTotal) AS YTDSPA ";
            }

            sql = "SELECT A.CreditorCode " + sql + "FROM APInvoice A INNER JOIN Creditor ON A.CreditorCode = Creditor.AccNo WHERE  " + yTDSPADateSql + "AND " +
            docDateSql + "AND A.Cancelled = 'F' " + where + "GROUP BY A.CreditorCode ";

            ytdSpaCmd.CommandText = sql;
            ytdSpaCmd.CommandTimeout = this.myCommandTimeOut;

            ytdSpaCmd.Parameters.AddWithValue("@ReportDate", this.myReportDate);
            ytdSpaCmd.Parameters.AddWithValue("@YTDSPADate", yTDSPADate);
            #endregion
            #region Query LastPayDate
            // Returns the latest DocDate among each creditor's uncancelled APPayment rows. No date
            // bound is applied, so a payment dated after the report date can be the one reported.
            SqlCommand lapDateCmd = new SqlCommand();
            lapDateCmd.Connection = conn;

            where = this.GetWhereSql(lapDateCmd, "Creditor.PurchaseAgent");
            if (where.Length != 0)
                where = "AND " + where;

            sql = "SELECT A.CreditorCode, MAX(A.DocDate) AS LastPayDate FROM APPayment A INNER JOIN Creditor ON A.CreditorCode = Creditor.AccNo WHERE " +
            "A.Cancelled = 'F' " + where + "GROUP BY A.CreditorCode ";

            lapDateCmd.CommandText = sql;
            lapDateCmd.CommandTimeout = this.myCommandTimeOut;
            #endregion
            #region Query LastPayAmount
            SqlCommand lapAmtCmd = new SqlCommand();
            lapAmtCmd.Connection = conn;

            where = this.GetWhereSql(lapAmtCmd, "Creditor.PurchaseAgent");
            if (where.Length != 0)
                where = "AND " + where;

            // Picks one APPayment per creditor. The innermost subquery finds the creditor's latest
            // uncancelled DocDate, the middle one takes the highest DocKey among payments on that
            // date, and the outer query returns that row's PaymentAmt and LocalPaymentAmt.
            // Example: two payments on the latest date with DocKey 41 and 57 give the amounts of
            // 57. Like LastPayDate, this ignores the report date.
            sql = "SELECT C.CreditorCode, C.PaymentAmt AS LastPayAmount, C.LocalPaymentAmt AS LastPayLocalAmount FROM APPayment C INNER JOIN Creditor ON C.CreditorCode = Creditor.AccNo WHERE " +
            "C.DocKey = (SELECT MAX(B.DocKey) FROM APPayment B WHERE B.DocDate = (SELECT MAX(A.DocDate) FROM APPayment A WHERE " +
            "A.Cancelled = 'F' AND A.CreditorCode = B.CreditorCode ) AND B.CreditorCode=C.CreditorCode ) " + where;

            lapAmtCmd.CommandText = sql;
            lapAmtCmd.CommandTimeout = this.myCommandTimeOut;
            #endregion
            #region GainLoss
            // The gain/loss commands exist only under LocalCurrencyByDocument and stay null
            // otherwise. The fill block tests the same condition before using them.
            SqlCommand glFCCmd = null;
            SqlCommand glFCPayCmd = null;

            if (this.myMultiCurrencyMethod == MultiCurrencyMethod.LocalCurrencyByDocument)
            {
                #region Use gainloss transaction table
                glFCCmd = new SqlCommand();
                glFCCmd.Connection = conn;

                glFCPayCmd = new SqlCommand();
                glFCPayCmd.Connection = conn;
                #endregion
                where = this.GetWhereSql(glFCCmd, "B.PurchaseAgent");
                if (where.Length != 0)
                    where = "AND " + where;

                // glFCCmd filters on B.PurchaseAgent, where B is the APInvoice or APDN joined in
                // each branch. The payment-side command filters on the creditor's agent instead.
                where2 = this.GetWhereSql(glFCPayCmd, "Creditor.PurchaseAgent");
                if (where2.Length != 0)
                    where2 = "AND " + where2;


                // Returns document-side gain/loss rows from FCRevalueDocument and
                // UnrealizedGainLossDocument for AP entries of DocType 'PB' (joined to APInvoice)
                // and 'PD' (joined to APDN). They are dated by their header DocDate up to the
                // report date, and zero GainLoss is skipped. The last two branches repeat each
                // UnrealizedGainLoss row dated up to the day before the report date, negated and
                // dated one day later. Example: GainLoss 50 on the 30th with a report date of the
                // 31st gives +50 on the 30th and -50 on the 31st; with a report date of the 30th,
                // only +50 appears.
                sql = "SELECT A.FCRevalueKey AS SourceKey, A.AccNo AS GroupCreditorCode, A.AccNo AS CreditorCode, A.CurrencyCode, C.DocDate, A.DocKey, A.DocNo, A.GainLoss, 'UNREALIZED GAIN/LOSS' AS Description, 'FCRevalue' AS GLType, " +
                string.Format("DocType = '{0}' ", INVOICETYPE) +
                "FROM FCRevalueDocument A INNER JOIN Creditor ON A.AccNo = Creditor.AccNo INNER JOIN APInvoice B ON A.DocKey = B.DocKey INNER JOIN FCRevalue C ON A.FCRevalueKey = C.FCRevalueKey " +
                "WHERE A.Category = 'AP' AND A.DocType = 'PB' AND C.DocDate <= @ReportDate AND A.GainLoss != 0 " + where +
                "UNION ALL " +
                "SELECT A.FCRevalueKey AS SourceKey, A.AccNo AS GroupCreditorCode, A.AccNo AS CreditorCode, A.CurrencyCode, C.DocDate, A.DocKey, A.DocNo, A.GainLoss, 'UNREALIZED GAIN/LOSS' AS Description, 'FCRevalue' AS GLType, " +
                string.Format("DocType = '{0}' ", DNTYPE) +
                "FROM FCRevalueDocument A INNER JOIN Creditor ON A.AccNo = Creditor.AccNo INNER JOIN APDN B ON A.DocKey = B.DocKey INNER JOIN FCRevalue C ON A.FCRevalueKey = C.FCRevalueKey " +
                "WHERE A.Category = 'AP' AND A.DocType = 'PD' AND C.DocDate <= @ReportDate AND A.GainLoss != 0 " + where +

                "UNION ALL " +

                "SELECT A.UnrealizedGainLossKey AS SourceKey, A.AccNo AS GroupCreditorCode, A.AccNo AS CreditorCode, A.CurrencyCode, C.DocDate, A.DocKey, A.DocNo, A.GainLoss, 'UNREALIZED GAIN/LOSS' AS Description, 'FCRevalue' AS GLType, " +
                string.Format("DocType = '{0}' ", INVOICETYPE) +
                "FROM UnrealizedGainLossDocument A INNER JOIN Creditor ON A.AccNo = Creditor.AccNo INNER JOIN APInvoice B ON A.DocKey = B.DocKey INNER JOIN UnrealizedGainLoss C ON A.UnrealizedGainLossKey = C.UnrealizedGainLossKey " +
                "WHERE A.Category = 'AP' AND A.DocType = 'PB' AND C.DocDate <= @ReportDate AND A.GainLoss != 0 " + where +
                "UNION ALL " +
                "SELECT A.UnrealizedGainLossKey AS SourceKey, A.AccNo AS GroupCreditorCode, A.AccNo AS CreditorCode, A.CurrencyCode, C.DocDate, A.DocKey, A.DocNo, A.GainLoss, 'UNREALIZED GAIN/LOSS' AS Description, 'FCRevalue' AS GLType, " +
                string.Format("DocType = '{0}' ", DNTYPE) +
                "FROM UnrealizedGainLossDocument A INNER JOIN Creditor ON A.AccNo = Creditor.AccNo INNER JOIN APDN B ON A.DocKey = B.DocKey INNER JOIN UnrealizedGainLoss C ON A.UnrealizedGainLossKey = C.UnrealizedGainLossKey " +
                "WHERE A.Category = 'AP' AND A.DocType = 'PD' AND C.DocDate <= @ReportDate AND A.GainLoss != 0 " + where +
                "UNION ALL " +
                "SELECT A.UnrealizedGainLossKey AS SourceKey, A.AccNo AS GroupCreditorCode, A.AccNo AS CreditorCode, A.CurrencyCode, DATEADD(day, 1, C.DocDate) AS DocDate, A.DocKey, A.DocNo, -A.GainLoss AS GainLoss, 'UNREALIZED GAIN/LOSS' AS Description, 'FCRevalue' AS GLType, " +
                string.Format("DocType = '{0}' ", INVOICETYPE) +
                "FROM UnrealizedGainLossDocument A INNER JOIN Creditor ON A.AccNo = Creditor.AccNo INNER JOIN APInvoice B ON A.DocKey = B.DocKey INNER JOIN UnrealizedGainLoss C " +
                "ON A.UnrealizedGainLossKey = C.UnrealizedGainLossKey WHERE A.Category = 'AP' AND A.DocType = 'PB' AND C.DocDate <= " +
                "(DATEADD(day, -1, @ReportDate)) AND A.GainLoss != 0 " + where +
                "UNION ALL " +
                "SELECT A.UnrealizedGainLossKey AS SourceKey, A.AccNo AS GroupCreditorCode, A.AccNo AS CreditorCode, A.CurrencyCode, DATEADD(day, 1, C.DocDate) AS DocDate, A.DocKey, A.DocNo, -A.GainLoss AS GainLoss, 'UNREALIZED GAIN/LOSS' AS Description, 'FCRevalue' AS GLType, " +
                string.Format("DocType = '{0}' ", DNTYPE) +
                "FROM UnrealizedGainLossDocument A INNER JOIN Creditor ON A.AccNo = Creditor.AccNo INNER JOIN APDN B ON A.DocKey = B.DocKey INNER JOIN UnrealizedGainLoss C " +
                "ON A.UnrealizedGainLossKey = C.UnrealizedGainLossKey WHERE A.Category = 'AP' AND A.DocType = 'PD' AND C.DocDate <= " +
                "(DATEADD(day, -1, @ReportDate)) AND A.GainLoss != 0 " + where;

                // Returns payment-side gain/loss. These are FCRevalueDocument and
                // UnrealizedGainLossDocument rows of DocType 'PP', 'PF', 'PC' and 'CT', joined to
                // APPayment, APRefund, APCN and ARAPContra, plus the same one-day-later negated
                // repeats. The 'GLDtl' branches take each knock-off detail whose local amounts
                // differ, dated by GainLossDate, with DocKey set to the knocked-off document and
                // SourceKey to the knocking-off entry. Example: LocalInvoiceAmt 1020 and
                // LocalPaymentAmt 1000 give GainLoss 20.
                string glPaySql = "SELECT A.FCRevalueKey AS SourceKey, A.AccNo AS GroupCreditorCode, A.AccNo AS CreditorCode, A.CurrencyCode, C.DocDate, A.DocKey, A.DocNo, A.GainLoss, 'UNREALIZED GAIN/LOSS' AS Description, 'FCRevalue' AS GLType, " +
                string.Format("DocType = '{0}' ", PAYMENTTYPE) +
                "FROM FCRevalueDocument A INNER JOIN Creditor ON A.AccNo = Creditor.AccNo INNER JOIN APPayment B ON A.DocKey = B.DocKey INNER JOIN FCRevalue C ON A.FCRevalueKey = C.FCRevalueKey " +
                "WHERE A.Category = 'AP' AND A.DocType = 'PP' AND C.DocDate <= @ReportDate AND A.GainLoss != 0 " + where2 +
                "UNION ALL " +
                "SELECT A.FCRevalueKey AS SourceKey, A.AccNo AS GroupCreditorCode, A.AccNo AS CreditorCode, A.CurrencyCode, C.DocDate, A.DocKey, A.DocNo, A.GainLoss, 'UNREALIZED GAIN/LOSS' AS Description, 'FCRevalue' AS GLType, " +
                string.Format("DocType = '{0}' ", REFUNDTYPE) +
                "FROM FCRevalueDocument A INNER JOIN Creditor ON A.AccNo = Creditor.AccNo INNER JOIN APRefund B ON A.DocKey = B.DocKey INNER JOIN FCRevalue C ON A.FCRevalueKey = C.FCRevalueKey " +
                "WHERE A.Category = 'AP' AND A.DocType = 'PF' AND C.DocDate <= @ReportDate AND A.GainLoss != 0 " + where2 +
                "UNION ALL " +
                "SELECT A.FCRevalueKey AS SourceKey, A.AccNo AS GroupCreditorCode, A.AccNo AS CreditorCode, A.CurrencyCode, C.DocDate, A.DocKey, A.DocNo, A.GainLoss, 'UNREALIZED GAIN/LOSS' AS Description, 'FCRevalue' AS GLType, " +
                string.Format("DocType = '{0}' ", "CN") +
                "FROM FCRevalueDocument A INNER JOIN Creditor ON A.AccNo = Creditor.AccNo AND A.GainLoss != 0 INNER JOIN APCN B ON A.DocKey = B.DocKey INNER JOIN FCRevalue C ON A.FCRevalueKey = C.FCRevalueKey " +
                "WHERE A.Category = 'AP' AND A.DocType = 'PC' AND C.DocDate <= @ReportDate " + where2 +
                "UNION ALL " +
                "SELECT A.FCRevalueKey AS SourceKey, A.AccNo AS GroupCreditorCode, A.AccNo AS CreditorCode, A.CurrencyCode, C.DocDate, A.DocKey, A.DocNo, A.GainLoss, 'UNREALIZED GAIN/LOSS' AS Description, 'FCRevalue' AS GLType, " +
                string.Format("DocType = '{0}' ", CONTRATYPE) +
                "FROM FCRevalueDocument A INNER JOIN Creditor ON A.AccNo = Creditor.AccNo AND A.GainLoss != 0 INNER JOIN ARAPContra B ON A.DocKey = B.DocKey INNER JOIN FCRevalue C ON A.FCRevalueKey = C.FCRevalueKey " +
                "WHERE A.Category = 'AP' AND A.DocType = 'CT' AND C.DocDate <= @ReportDate " + where2 +
                "UNION ALL " +
                "SELECT A.DocKey AS SourceKey, C.CreditorCode AS GroupCreditorCode, C.CreditorCode, C.CurrencyCode, A.GainLossDate AS DocDate, A.KnockOffDocKey AS DocKey, C.DocNo, " +
                "(B.LocalInvoiceAmt - B.LocalPaymentAmt) AS GainLoss, 'FOREIGN CURRENCY GAIN/LOSS' AS Description, 'GLDtl' AS GLType, " +
                string.Format("DocType = '{0}' ", PAYMENTTYPE) +
                "FROM APPaymentKnockOff A INNER JOIN APPaymentKnockOffDetail B ON A.KnockOffKey = B.KnockOffKey INNER JOIN APPayment C ON A.DocKey = C.DocKey INNER JOIN Creditor ON C.CreditorCode = Creditor.AccNo " +
                "WHERE B.LocalPaymentAmt != B.LocalInvoiceAmt AND A.GainLossDate <= @ReportDate " + where2 +
                "UNION ALL " +
                "SELECT A.DocKey AS SourceKey, C.CreditorCode AS GroupCreditorCode, C.CreditorCode, C.CurrencyCode, A.GainLossDate AS DocDate, A.KnockOffDocKey AS DocKey, C.DocNo, " +
                "(B.LocalInvoiceAmt - B.LocalCNAmt) AS GainLoss, 'FOREIGN CURRENCY GAIN/LOSS' AS Description, 'GLDtl' AS GLType, " +
                string.Format("DocType = '{0}' ", "CN") +
                "FROM APCNKnockOff A INNER JOIN APCNKnockOffDetail B ON A.KnockOffKey = B.KnockOffKey INNER JOIN APCN C ON A.DocKey = C.DocKey INNER JOIN Creditor ON C.CreditorCode = Creditor.AccNo " +
                "WHERE B.LocalCNAmt != B.LocalInvoiceAmt AND A.GainLossDate <= @ReportDate " + where2 +
                "UNION ALL " +
                "SELECT A.DocKey AS SourceKey, C.CreditorCode AS GroupCreditorCode, C.CreditorCode, C.CurrencyCode, A.GainLossDate AS DocDate, A.KnockOffDocKey AS DocKey, C.DocNo, " +
                "(B.LocalRefundAmt - B.LocalPaymentAmt) AS GainLoss, 'FOREIGN CURRENCY GAIN/LOSS' AS Description, 'GLDtl' AS GLType, " +
                string.Format("DocType = '{0}' ", REFUNDTYPE) +
                "FROM APRefundKnockOff A INNER JOIN APRefundKnockOffDetail B ON A.KnockOffKey = B.KnockOffKey INNER JOIN APRefund C ON A.DocKey = C.DocKey INNER JOIN Creditor ON C.CreditorCode = Creditor.AccNo " +
                "WHERE B.LocalRefundAmt != B.LocalPaymentAmt AND A.GainLossDate <= @ReportDate " + where2 +
                "UNION ALL " +
                "SELECT A.DocKey AS SourceKey, C.CreditorCode AS GroupCreditorCode, C.CreditorCode, C.CurrencyCode, A.GainLossDate AS DocDate, A.KnockOffDocKey AS DocKey, C.DocNo, " +
                "(B.LocalInvoiceAmt - B.LocalContraAmt) AS GainLoss, 'FOREIGN CURRENCY GAIN/LOSS' AS Description, 'GLDtl' AS GLType, " +
                string.Format("DocType = '{0}' ", CONTRATYPE) +
                "FROM APContraKnockOff A INNER JOIN APContraKnockOffDetail B ON A.KnockOffKey = B.KnockOffKey INNER JOIN ARAPContra C ON A.DocKey = C.DocKey INNER JOIN Creditor ON C.CreditorCode = Creditor.AccNo " +
                "WHERE B.LocalContraAmt != B.LocalInvoiceAmt AND A.GainLossDate <= @ReportDate " + where2 +
                "UNION ALL " +

                "SELECT A.UnrealizedGainLossKey AS SourceKey, A.AccNo AS GroupCreditorCode, A.AccNo AS CreditorCode, A.CurrencyCode, C.DocDate, A.DocKey, A.DocNo, A.GainLoss, 'UNREALIZED GAIN/LOSS' AS Description, 'FCRevalue' AS GLType, " +
                string.Format("DocType = '{0}' ", PAYMENTTYPE) +
                "FROM UnrealizedGainLossDocument A INNER JOIN Creditor ON A.AccNo = Creditor.AccNo INNER JOIN APPayment B ON A.DocKey = B.DocKey INNER JOIN UnrealizedGainLoss C ON A.UnrealizedGainLossKey = C.UnrealizedGainLossKey " +
                "WHERE A.Category = 'AP' AND A.DocType = 'PP' AND C.DocDate <= @ReportDate AND A.GainLoss != 0 " + where2 +
                "UNION ALL " +
                "SELECT A.UnrealizedGainLossKey AS SourceKey, A.AccNo AS GroupCreditorCode, A.AccNo AS CreditorCode, A.CurrencyCode, C.DocDate, A.DocKey, A.DocNo, A.GainLoss, 'UNREALIZED GAIN/LOSS' AS Description, 'FCRevalue' AS GLType, " +
                string.Format("DocType = '{0}' ", REFUNDTYPE) +
                "FROM UnrealizedGainLossDocument A INNER JOIN Creditor ON A.AccNo = Creditor.AccNo INNER JOIN APRefund B ON A.DocKey = B.DocKey INNER JOIN UnrealizedGainLoss C ON A.UnrealizedGainLossKey = C.UnrealizedGainLossKey " +
                "WHERE A.Category = 'AP' AND A.DocType = 'PF' AND C.DocDate <= @ReportDate AND A.GainLoss != 0 " + where2 +
                "UNION ALL " +
                "SELECT A.UnrealizedGainLossKey AS SourceKey, A.AccNo AS GroupCreditorCode, A.AccNo AS CreditorCode, A.CurrencyCode, C.DocDate, A.DocKey, A.DocNo, A.GainLoss, 'UNREALIZED GAIN/LOSS' AS Description, 'FCRevalue' AS GLType, " +
                string.Format("DocType = '{0}' ", "CN") +
                "FROM UnrealizedGainLossDocument A INNER JOIN Creditor ON A.AccNo = Creditor.AccNo AND A.GainLoss != 0 INNER JOIN APCN B ON A.DocKey = B.DocKey INNER JOIN UnrealizedGainLoss C ON A.UnrealizedGainLossKey = C.UnrealizedGainLossKey " +
                "WHERE A.Category = 'AP' AND A.DocType = 'PC' AND C.DocDate <= @ReportDate " + where2 +
                "UNION ALL " +
                "SELECT A.UnrealizedGainLossKey AS SourceKey, A.AccNo AS GroupCreditorCode, A.AccNo AS CreditorCode, A.CurrencyCode, C.DocDate, A.DocKey, A.DocNo, A.GainLoss, 'UNREALIZED GAIN/LOSS' AS Description, 'FCRevalue' AS GLType, " +
                string.Format("DocType = '{0}' ", CONTRATYPE) +
                "FROM UnrealizedGainLossDocument A INNER JOIN Creditor ON A.AccNo = Creditor.AccNo AND A.GainLoss != 0 INNER JOIN ARAPContra B ON A.DocKey = B.DocKey INNER JOIN UnrealizedGainLoss C ON A.UnrealizedGainLossKey = C.UnrealizedGainLossKey " +
                "WHERE A.Category = 'AP' AND A.DocType = 'CT' AND C.DocDate <= @ReportDate " + where2 +
                "UNION ALL " +
                "SELECT A.UnrealizedGainLossKey AS SourceKey, A.AccNo AS GroupCreditorCode, A.AccNo AS CreditorCode, A.CurrencyCode, DATEADD(day, 1, C.DocDate) AS DocDate, A.DocKey, A.DocNo, -A.GainLoss AS GainLoss, 'UNREALIZED GAIN/LOSS' AS Description, 'FCRevalue' AS GLType, " +
                string.Format("DocType = '{0}' ", PAYMENTTYPE) +
                "FROM UnrealizedGainLossDocument A INNER JOIN Creditor ON A.AccNo = Creditor.AccNo INNER JOIN APPayment B ON A.DocKey = B.DocKey INNER JOIN UnrealizedGainLoss C ON A.UnrealizedGainLossKey = C.UnrealizedGainLossKey " +
                "WHERE A.Category = 'AP' AND A.DocType = 'PP' AND C.DocDate <= (DATEADD(day, -1, @ReportDate)) AND A.GainLoss != 0 " + where2 +
                "UNION ALL " +
                "SELECT A.UnrealizedGainLossKey AS SourceKey, A.AccNo AS GroupCreditorCode, A.AccNo AS CreditorCode, A.CurrencyCode, DATEADD(day, 1, C.DocDate) AS DocDate, A.DocKey, A.DocNo, -A.GainLoss AS GainLoss, 'UNREALIZED GAIN/LOSS' AS Description, 'FCRevalue' AS GLType, " +
                string.Format("DocType = '{0}' ", REFUNDTYPE) +
                "FROM UnrealizedGainLossDocument A INNER JOIN Creditor ON A.AccNo = Creditor.AccNo INNER JOIN APRefund B ON A.DocKey = B.DocKey INNER JOIN UnrealizedGainLoss C ON A.UnrealizedGainLossKey = C.UnrealizedGainLossKey " +
                "WHERE A.Category = 'AP' AND A.DocType = 'PF' AND C.DocDate <= (DATEADD(day, -1, @ReportDate)) AND A.GainLoss != 0 " + where2 +
                "UNION ALL " +
                "SELECT A.UnrealizedGainLossKey AS SourceKey, A.AccNo AS GroupCreditorCode, A.AccNo AS CreditorCode, A.CurrencyCode, DATEADD(day, 1, C.DocDate) AS DocDate, A.DocKey, A.DocNo, -A.GainLoss AS GainLoss, 'UNREALIZED GAIN/LOSS' AS Description, 'FCRevalue' AS GLType, " +
                string.Format("DocType = '{0}' ", "CN") +
                "FROM UnrealizedGainLossDocument A INNER JOIN Creditor ON A.AccNo = Creditor.AccNo AND A.GainLoss != 0 INNER JOIN APCN B ON A.DocKey = B.DocKey INNER JOIN UnrealizedGainLoss C ON A.UnrealizedGainLossKey = C.UnrealizedGainLossKey " +
                "WHERE A.Category = 'AP' AND A.DocType = 'PC' AND C.DocDate <= (DATEADD(day, -1, @ReportDate)) " + where2 +
                "UNION ALL " +
                "SELECT A.UnrealizedGainLossKey AS SourceKey, A.AccNo AS GroupCreditorCode, A.AccNo AS CreditorCode, A.CurrencyCode, DATEADD(day, 1, C.DocDate) AS DocDate, A.DocKey, A.DocNo, -A.GainLoss AS GainLoss, 'UNREALIZED GAIN/LOSS' AS Description, 'FCRevalue' AS GLType, " +
                string.Format("DocType = '{0}' ", CONTRATYPE) +
                "FROM UnrealizedGainLossDocument A INNER JOIN Creditor ON A.AccNo = Creditor.AccNo AND A.GainLoss != 0 INNER JOIN ARAPContra B ON A.DocKey = B.DocKey INNER JOIN UnrealizedGainLoss C ON A.UnrealizedGainLossKey = C.UnrealizedGainLossKey " +
                "WHERE A.Category = 'AP' AND A.DocType = 'CT' AND C.DocDate <= (DATEADD(day, -1, @ReportDate)) " + where2;

                // Both gain/loss commands take @ReportDate, which serves both as the cut-off and,
                // through DATEADD, as the bound for the negated repeats.
                glFCCmd.CommandText = sql;
                glFCCmd.CommandTimeout = this.myCommandTimeOut;
                glFCCmd.Parameters.AddWithValue("@ReportDate", this.myReportDate);

                glFCPayCmd.CommandText = glPaySql;
                glFCPayCmd.CommandTimeout = this.myCommandTimeOut;
                glFCPayCmd.Parameters.AddWithValue("@ReportDate", this.myReportDate);
            }
            #endregion

            try
            {
                // The connection is opened once, and each adapter then runs its command on it in
                // turn, filling the master table first and every other query into its named table
                // in sequence.
                conn.Open();
                SqlDataAdapter isParentAdapter = new SqlDataAdapter(cmd);
                isParentAdapter.Fill(this.myResultDataSet, MASTERTABLENAME);

                SqlDataAdapter transAdapter = new SqlDataAdapter(transCmd);
                transAdapter.Fill(this.myResultDataSet, AGINGTRANSACTIONTABLENAME);

                // This second fill targets the same table as transCmd, so payment-type rows are
                // appended after the document rows. Columns only the first query returns, such as
                // DueDate and IsOverDue, are null for them. The table has no primary key yet, so
                // Fill adds rows rather than merging them by DocKey.
                SqlDataAdapter trans2Adapter = new SqlDataAdapter(transCmd2);
                trans2Adapter.Fill(this.myResultDataSet, AGINGTRANSACTIONTABLENAME);

                SqlDataAdapter pymtFutAdapter = new SqlDataAdapter(pymtFutCmd);
                pymtFutAdapter.Fill(this.myResultDataSet, PAYMENTFUTURETABLENAME);

                SqlDataAdapter pymtAdapter = new SqlDataAdapter(pymtCmd);
                pymtAdapter.Fill(this.myResultDataSet, PAYMENTTABLENAME);

                SqlDataAdapter pymtRtnAdapter = new SqlDataAdapter(rchqCmd);
                pymtRtnAdapter.Fill(this.myResultDataSet, PAYMENTRETURNTABLENAME);

                SqlDataAdapter cnFutAdapter = new SqlDataAdapter(cnFutCmd);
                cnFutAdapter.Fill(this.myResultDataSet, CNFUTURETABLENAME);

                SqlDataAdapter cnAdapter = new SqlDataAdapter(cnCmd);
                // This result goes into a table named by the literal "CN" rather than by one of
                // the table-name constants used elsewhere.
                cnAdapter.Fill(this.myResultDataSet, "CN");

                SqlDataAdapter rfndFutAdapter = new SqlDataAdapter(rfndFutCmd);
                rfndFutAdapter.Fill(this.myResultDataSet, REFUNDFUTURETABLENAME);

                SqlDataAdapter rfndAdapter = new SqlDataAdapter(rfndCmd);
                rfndAdapter.Fill(this.myResultDataSet, REFUNDTABLENAME);

                SqlDataAdapter rfndRtnAdapter = new SqlDataAdapter(rfndRtnCmd);
                rfndRtnAdapter.Fill(this.myResultDataSet, REFUNDRETURNTABLENAME);

                SqlDataAdapter conFutAdapter = new SqlDataAdapter(conFutCmd);
                conFutAdapter.Fill(this.myResultDataSet, CONTRAFUTURETABLENAME);

                SqlDataAdapter conAdapter = new SqlDataAdapter(conCmd);
                conAdapter.Fill(this.myResultDataSet, CONTRATABLENAME);

                SqlDataAdapter mtdpayAdapter = new SqlDataAdapter(mtdPayCmd);
                mtdpayAdapter.Fill(this.myResultDataSet, MTDPAYTABLENAME);

                SqlDataAdapter pdChequeAdapter = new SqlDataAdapter(pdChequeCmd);
                pdChequeAdapter.Fill(this.myResultDataSet, PDCHEQUETABLENAME);

                SqlDataAdapter mtdspaAdapter = new SqlDataAdapter(mtdSpaCmd);
                mtdspaAdapter.Fill(this.myResultDataSet, MTDSPATABLENAME);

                SqlDataAdapter ytdspaAdapter = new SqlDataAdapter(ytdSpaCmd);
                ytdspaAdapter.Fill(this.myResultDataSet, YTDSPATABLENAME);

                SqlDataAdapter lapDateAdapter = new SqlDataAdapter(lapDateCmd);
                lapDateAdapter.Fill(this.myResultDataSet, LASTPAYDATETABLENAME);

                SqlDataAdapter lapAmtAdapter = new SqlDataAdapter(lapAmtCmd);
                lapAmtAdapter.Fill(this.myResultDataSet, LASTPAYAMOUNTTABLENAME);

                // Both gain/loss results go into GLFCTABLENAME, with the payment side appended
                // after the document side.
                if (this.myMultiCurrencyMethod == MultiCurrencyMethod.LocalCurrencyByDocument)
                {
                    SqlDataAdapter glFCAdapter = new SqlDataAdapter(glFCCmd);
                    glFCAdapter.Fill(this.myResultDataSet, GLFCTABLENAME);

                    SqlDataAdapter glFCPayAdapter = new SqlDataAdapter(glFCPayCmd);
                    glFCPayAdapter.Fill(this.myResultDataSet, GLFCTABLENAME);
                }
            }
            catch (SqlException sex)
            {
                // A SqlException from any Fill skips all the fills after it. Tables filled before
                // the failure stay in myResultDataSet.
                DataError.HandleSqlException(sex);
            }
            finally
            {
                conn.Close();
                conn.Dispose();
            }

            // Runs after the connection is closed. It looks tables up by name in myResultDataSet,
            // so the master, transaction and summary tables must be present.
            this.SetPrimaryKey();
        }

        /// <summary>
        /// Keys the master table by AccNo, the transaction table by DocKey, and the six
        /// per-creditor summary tables by CreditorCode, so callers can use Rows.Find. Setting a key
        /// throws if the column holds duplicates. The transaction table therefore needs a distinct
        /// DocKey across both of its fills, and each summary query returns at most one row per
        /// creditor through its GROUP BY or MAX selection.
        /// </summary>
        private void SetPrimaryKey()
        {
            DataColumn[] keys = new DataColumn[1];
            keys[0] = myResultDataSet.Tables[MASTERTABLENAME].Columns["AccNo"];
            myResultDataSet.Tables[MASTERTABLENAME].PrimaryKey = keys;

            keys = new DataColumn[1];
            keys[0] = myResultDataSet.Tables[AGINGTRANSACTIONTABLENAME].Columns["DocKey"];
            myResultDataSet.Tables[AGINGTRANSACTIONTABLENAME].PrimaryKey = keys;

            keys = new DataColumn[1];
            keys[0] = myResultDataSet.Tables[MTDPAYTABLENAME].Columns["CreditorCode"];
            myResultDataSet.Tables[MTDPAYTABLENAME].PrimaryKey = keys;
            keys[0] = myResultDataSet.Tables[PDCHEQUETABLENAME].Columns["CreditorCode"];
            myResultDataSet.Tables[PDCHEQUETABLENAME].PrimaryKey = keys;
            keys[0] = myResultDataSet.Tables[MTDSPATABLENAME].Columns["CreditorCode"];
            myResultDataSet.Tables[MTDSPATABLENAME].PrimaryKey = keys;
            keys[0] = myResultDataSet.Tables[YTDSPATABLENAME].Columns["CreditorCode"];
            myResultDataSet.Tables[YTDSPATABLENAME].PrimaryKey = keys;
            keys[0] = myResultDataSet.Tables[LASTPAYDATETABLENAME].Columns["CreditorCode"];
            myResultDataSet.Tables[LASTPAYDATETABLENAME].PrimaryKey = keys;
            keys[0] = myResultDataSet.Tables[LASTPAYAMOUNTTABLENAME].Columns["CreditorCode"];
            myResultDataSet.Tables[LASTPAYAMOUNTTABLENAME].PrimaryKey = keys;
        }
        #endregion

        #region Helper

        #region Get Where Sql

        /// <summary>
        /// Shorthand for the document queries: isMasterTable is false, so the user's purchase-agent
        /// clause on purchaseAgentColumnName is included.
        /// </summary>
        private string GetWhereSql(SqlCommand cmd, string purchaseAgentColumnName)
        {
            return this.GetWhereSql(cmd, purchaseAgentColumnName, false);
        }

        /// <summary>
        /// Builds a condition in two parts joined by AND: the creditor filter widened by an OR list
        /// of mySubCreditorCode codes, and everything else from GetOthersWhereSql. Either part may
        /// be empty; if both are, the result is empty and callers add no WHERE or AND. Each call
        /// adds parameters to cmd, which is why this class calls it once per command.
        /// </summary>
        private string GetWhereSql(SqlCommand cmd, string purchaseAgentColumnName, bool isMasterTable)
        {
            string whereSql = this.GetCreditorWhereSql(cmd);
            if (this.myCreditorFilter.Type != SearchFilter.FilterType.None && whereSql.Length != 0)
            {
                // The sub-creditor list is added only when a creditor filter is active and
                // produced SQL. Example: a creditor clause C and two sub codes give (C OR
                // Creditor.AccNo = @CreditorCode0 OR Creditor.AccNo = @CreditorCode1).
                whereSql = "(" + whereSql + this.OrParamGenerator(this.mySubCreditorCode, "CreditorCode", cmd) + ")";
            }

            string others = this.GetOthersWhereSql(cmd, purchaseAgentColumnName, isMasterTable);

            // Example: a creditor part P and others O give (P AND O). With only O, the result is O
            // without extra parentheses; with only P, it is P unchanged.
            if (whereSql.Length != 0 && others.Length != 0)
            {
                whereSql = "(" + whereSql + " AND " + others + ")";
            }
            else if (whereSql.Length == 0 && others.Length != 0)
            {
                whereSql = others;
            }

            return whereSql;
        }

        /// <summary>
        /// Puts the creditor filter alone in a SearchCriteria, so its SQL can be grouped with the
        /// sub-creditor OR list before the other filters are ANDed on.
        /// </summary>
        private string GetCreditorWhereSql(SqlCommand cmd)
        {
            SearchFilter.SearchCriteria creditor = new SearchFilter.SearchCriteria();
            creditor.AddFilter(this.myCreditorFilter);
            return creditor.BuildSQL(cmd);
        }

        /// <summary>
        /// Combines the area, currency, creditor-type and purchase-agent filters, then adds the
        /// user's agent restriction for non-master queries, then StatementType != 'N' when
        /// IsCreditorStatement is set. The column name passed in decides whether the restriction
        /// tests an agent stored on the document or the creditor's own agent.
        /// </summary>
        private string GetOthersWhereSql(SqlCommand cmd, string purchaseAgentColumnName, bool isMasterTable)
        {
            SearchFilter.SearchCriteria critOthers = new SearchFilter.SearchCriteria();
            critOthers.AddFilter(this.myAreaFilter);
            critOthers.AddFilter(this.myCurrencyFilter);
            critOthers.AddFilter(this.myCreditorTypeFilter);
            critOthers.AddFilter(this.myPurchaseAgentFilter);
            string others = critOthers.BuildSQL(cmd);
            string purchaseAgentSQL = string.Empty;
            if (!isMasterTable)
            {
                // UserAuthentication.GetOrCreate supplies the FilterAgent for this database
                // setting, and its BuildPurchaseAgentSQL builds the clause for the given column on
                // cmd. An empty result adds nothing below.
                purchaseAgentSQL = UserAuthentication.GetOrCreate(this.myDBSetting).FilterAgent.BuildPurchaseAgentSQL(cmd, purchaseAgentColumnName);
            }

            if (others.Length > 0 && purchaseAgentSQL.Length > 0)
            {
                others = others + "AND " + purchaseAgentSQL;
            }
            else if (purchaseAgentSQL.Length > 0)
            {
                others = purchaseAgentSQL;
            }

            // When IsCreditorStatement is true, rows with StatementType 'N' are excluded, even
            // when no other filter is set.
            if (this.IsCreditorStatement)
            {
                if (others.Length > 0)
                {
                    return others + "AND StatementType != 'N' ";
                }
                else
                {
                    return "StatementType != 'N' ";
                }
            }
            else
            {
                return others;
            }
        }

        private string OrParamGenerator(ArrayList item, string name, SqlCommand cmd)
        {
            StringBuilder sql = new StringBuilder();
            for (int i = 0; i < item.Count; i++)
            {
                string param = "@" + name + i;
                sql.Append(" OR Creditor.AccNo = " + param);
                cmd.Parameters.AddWithValue(param, item[i].ToString());
            }
            return sql.ToString();
        }

        /// <summary>
        /// Returns the LocalOutstanding column for the RCHQ and RefundReturn queries, or an empty
        /// string under AccountCurrency so that no such column is selected. Example: ("B", "A",
        /// "-") gives , -(B.PaymentAmt * A.ToHomeRate) AS LocalOutstanding, which for PaymentAmt
        /// 200 and ToHomeRate 4.5 is -900. Unlike the other mode tests here, it checks
        /// AccountCurrency rather than LocalCurrencyByDocument.
        /// </summary>
        private string ReturnChequeAmount(string prefixDetail, string prefixMaster, string sign)
        {
            string chequeSql = string.Empty;

            if (this.myMultiCurrencyMethod != MultiCurrencyMethod.AccountCurrency)
            {
                chequeSql = ", " + sign + "(" + prefixDetail + ".PaymentAmt * " + prefixMaster + ".ToHomeRate) AS LocalOutstanding ";
            }

            return chequeSql;
        }
        #endregion

        #endregion
    }
    #endregion
}
