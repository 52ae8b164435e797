/*
 * Builds and runs SQL Server queries that load creditor report data: the filtered creditor master
 * list, payments, knocked-off invoices and debit notes, and returned cheques go into tables of the
 * inherited result DataSet, and creditor code lists or lookup tables are returned. Filter state,
 * dates, the cancelled mode and the command timeout come from inherited fields, so they must be
 * set before any query method runs. GetWhereSql and GetIsParentWhereSql write SQL text and also
 * add parameters to the SqlCommand they receive, so the command given to a builder has to be the
 * one that is later executed. Most query methods open their own SqlConnection, pass a SqlException
 * to DataError.HandleSqlException, and close and dispose the connection in finally.
 */
using System;
using System.Collections;
using System.Text;
using System.Data;
using System.Data.SqlClient;

namespace CYDETOR.TelroNex.ARAP.CreditorCollection {
    /// <summary>
    /// SQL Server form of CreditorCollection. Each override builds one query from the inherited
    /// filter fields and fills a named table of myResultDataSet or returns its own result.
    /// </summary>
    public class CreditorCollectionSql : CreditorCollection {
        /// <summary>
        /// Passes isMasterTable as false, so the signed-in user's purchase agent filter is always
        /// added to the condition.
        /// </summary>
        private string GetWhereSql(CYDETOR.Data.DBSetting dbSetting, SqlCommand cmd, string purchaseAgentColumnName) {
            return GetWhereSql(dbSetting, cmd, purchaseAgentColumnName, false);
        }

        private string GetWhereSql(CYDETOR.Data.DBSetting dbSetting, SqlCommand cmd, string purchaseAgentColumnName, bool isMasterTable) {
            string result = GetCreditorWhereSql(cmd);

            // The sub-creditor codes only widen a creditor filter that is active and produced
            // text. With filter type None, or empty filter text, mySubCreditorCode is ignored.
            if (myCreditorFilter.Type != CYDETOR.TelroNex.SearchFilter.FilterType.None && result.Length != 0) {
                result = "(" + result + OrParamGenerator(mySubCreditorCode, "CreditorCode", cmd) + ")";
            }

            // When the creditor part is empty, the other filters alone form the result. When both
            // parts are empty, the result stays "".
            string othersWhereSql = GetOthersWhereSql(dbSetting, cmd, purchaseAgentColumnName, isMasterTable);

            if (result.Length != 0 && othersWhereSql.Length != 0) {
                result = "(" + result + " AND " + othersWhereSql + ")";
            } else if (result.Length == 0 && othersWhereSql.Length != 0) {
                result = othersWhereSql;
            }

            return result;
        }

        /// <summary>
        /// A fresh SearchCriteria holds only the creditor filter, so this text can be ORed with the
        /// sub-creditor codes apart from the other filters. BuildSQL adds its parameters to cmd.
        /// </summary>
        private string GetCreditorWhereSql(SqlCommand cmd) {
            CYDETOR.TelroNex.SearchFilter.SearchCriteria myCriteria = new CYDETOR.TelroNex.SearchFilter.SearchCriteria();
            myCriteria.AddFilter(myCreditorFilter);

            return myCriteria.BuildSQL(cmd);
        }

        /// <summary>
        /// Combines the area, currency, creditor type and purchase agent filters with the user's
        /// own agent restriction on purchaseAgentColumnName. Returns "" when none of them produces
        /// text.
        /// </summary>
        private string GetOthersWhereSql(CYDETOR.Data.DBSetting dbSetting, SqlCommand cmd, string purchaseAgentColumnName, bool isMasterTable) {
            CYDETOR.TelroNex.SearchFilter.SearchCriteria myCriteria = new CYDETOR.TelroNex.SearchFilter.SearchCriteria();

            myCriteria.AddFilter(myAreaFilter);
            myCriteria.AddFilter(myCurrencyFilter);
            myCriteria.AddFilter(myCreditorTypeFilter);
            myCriteria.AddFilter(myPurchaseAgentFilter);

            // Parameters for these filters go onto the same cmd as the creditor filter's
            // parameters.
            string result = myCriteria.BuildSQL(cmd);

            // Add the filter for agent filtering only if it is not for master table.
            string agentFilter = string.Empty;
            // The user's agent restriction comes from UserAuthentication for this dbSetting. It is
            // written against the caller's column name, which may be qualified, such as
            // Creditor.PurchaseAgent or A.PurchaseAgent, or unqualified.
            if (!isMasterTable) {
                agentFilter = CYDETOR.TelroNex.Authentication.UserAuthentication.GetOrCreate(dbSetting).FilterAgent.BuildPurchaseAgentSQL(cmd, purchaseAgentColumnName);
            }

            // The four cases give "F AND G", "F", "G" or "", where F is the filter text and G is
            // the agent text.
            if (result.Length > 0) {
                if (agentFilter.Length > 0)
                    result = result + " AND " + agentFilter;

                return result;
            } else {
                if (agentFilter.Length > 0)
                    return agentFilter;
                else
                    return "";
            }
        }

        private string OrParamGenerator(ArrayList item, string name, SqlCommand cmd) {
            StringBuilder mySB = new StringBuilder();

            for (int i = 0; i < item.Count; i++) {
                string paramName = "@" + name + i;
                mySB.Append(" OR Creditor.AccNo = " + paramName);
                // Each item's ToString() value becomes the parameter value.
                cmd.Parameters.AddWithValue(paramName, item[i].ToString());
            }

            return mySB.ToString();
        }

        /// <summary>
        /// Returns a fragment that starts with AND and tests A.Cancelled, so it can only follow an
        /// existing WHERE condition on a query whose document table is aliased A. Any mode other
        /// than ShowAllDocument or ShowCancelledOnly falls to the last branch and keeps uncancelled
        /// documents only.
        /// </summary>
        private string CancelledClause() {
            if (myCancelledType == CancelledType.ShowAllDocument)
                return "";
            else if (myCancelledType == CancelledType.ShowCancelledOnly)
                return "AND A.Cancelled = 'T' ";
            else
                return "AND A.Cancelled = 'F' ";
        }

        /// <summary>
        /// The trailing space matters because the text is placed directly between SELECT and the
        /// first column. In report builder mode each SELECT that uses it returns at most 10 rows.
        /// </summary>
        private string ReportBuilderString() {
            if (IsReportBuilder)
                return "Top 10 ";
            else
                return "";
        }

        /// <summary>
        /// Turns the user's agent restriction into its opposite. For example,
        /// "Creditor.PurchaseAgent IN (...)" becomes "Creditor.PurchaseAgent NOT IN (...)", so a
        /// UNION branch keeps only creditors whose own agent lies outside the user's agents. Only
        /// text that exactly contains columnName followed by " IN (" is flipped.
        /// </summary>
        private string NormalPaymentFilterPurchaseAgent(CYDETOR.Data.DBSetting dbSetting, string columnName) {
            // A new SqlCommand is passed here, so only the returned text is used in the final
            // query.
            string result = CYDETOR.TelroNex.Authentication.UserAuthentication.GetOrCreate(dbSetting).FilterAgent.BuildPurchaseAgentSQL(new SqlCommand(), columnName);
            result = result.Replace(columnName + " IN (", columnName + " NOT IN (");

            // With no agent restriction text, " AND 1=0 " makes the branch return no rows.
            if (result.Length > 0)
                return " AND " + result;
            else
                return " AND 1=0 ";
        }

        internal CreditorCollectionSql() {
        }

        /// <summary>
        /// Loads one row per matching creditor into MASTERCREDITORTABLENAME, with the area,
        /// purchase agent and creditor type descriptions and the currency symbol. Because of the
        /// INNER JOIN on Currency, a creditor whose CurrencyCode has no Currency row is left out.
        /// </summary>
        protected override void QueryCreditor() {
            SqlConnection conn = new SqlConnection(myDBSetting.ConnectionString);
            SqlCommand cmd = new SqlCommand();
            cmd.Connection = conn;

            // isMasterTable is true, so the user's agent restriction is not applied to the master
            // list; only the chosen filters are.
            string creditorWhereSql = GetWhereSql(myDBSetting, cmd, "Creditor.PurchaseAgent", true);
            if (creditorWhereSql.Length != 0)
                creditorWhereSql = "WHERE " + creditorWhereSql;

            string sql = "SELECT Creditor.AccNo, Creditor.CompanyName, Creditor.Desc2, Creditor.Phone1, " +
                "Creditor.Phone2, Creditor.RegisterNo, Creditor.CreditorType, Creditor.NatureOfBusiness, Creditor.WebURL, " +
                "Creditor.EmailAddress, Creditor.AreaCode, Creditor.Address1, Creditor.Address2, " +
                "Creditor.Address3, Creditor.Address4, Creditor.DeliverAddr1, Creditor.DeliverAddr2, Creditor.DeliverAddr3, " +
                "Creditor.DeliverAddr4, Creditor.Fax1, Creditor.Fax2, Creditor.TaxType, Creditor.ExemptNo, " +
                "Creditor.ExpiryDate, Creditor.Note, Creditor.PriceCategory, Creditor.StatementType, " +
                "Creditor.DisplayTerm, Creditor.PurchaseAgent, Creditor.CreditLimit, Creditor.OverdueLimit, " +
                "Creditor.CurrencyCode, B.CurrencySymbol, Creditor.IsGroupCompany, Creditor.AgingOn, Creditor.Attention, Creditor.ContactInfo, " +
                "C.Description AS AreaDesc, D.Description AS PurchaseAgentDesc, E.Description AS CreditorTypeDesc " +
                "FROM Creditor INNER JOIN Currency B ON Creditor.CurrencyCode = B.CurrencyCode " +
                "LEFT OUTER JOIN Area C ON Creditor.AreaCode = C.AreaCode " +
                "LEFT OUTER JOIN PurchaseAgent D ON Creditor.PurchaseAgent = D.PurchaseAgent " +
                "LEFT OUTER JOIN CreditorType E ON Creditor.CreditorType = E.CreditorType " +
                creditorWhereSql;

            cmd.CommandText = sql;
            cmd.CommandTimeout = myCommandTimeOut;
            try {
                conn.Open();

                SqlDataAdapter myDataAdapter = new SqlDataAdapter(cmd);
                // Setting AccNo as the primary key lets rows be found by creditor code. It is only
                // set when Fill succeeds, because a SqlException skips it.
                myDataAdapter.Fill(myResultDataSet, MASTERCREDITORTABLENAME);

                DataColumn[] myKey = new DataColumn[1];
                myKey[0] = myResultDataSet.Tables[MASTERCREDITORTABLENAME].Columns["AccNo"];
                myResultDataSet.Tables[MASTERCREDITORTABLENAME].PrimaryKey = myKey;
            } catch (SqlException e) {
                CYDETOR.Data.DataError.HandleSqlException(e);
            } finally {
                conn.Close();
                conn.Dispose();
            }
        }

        /// <summary>
        /// Replaces myFilterCreditorCode with the AccNo of every creditor that matches the filters
        /// and the user's agent restriction. When isGroupCreditorOnly is true, the list is limited
        /// to creditors with IsGroupCompany = 'T'.
        /// </summary>
        protected override void QueryCreditor(bool isGroupCreditorOnly) {
            myFilterCreditorCode = new ArrayList();

            SqlConnection conn = new SqlConnection(myDBSetting.ConnectionString);
            SqlCommand cmd = new SqlCommand();
            cmd.Connection = conn;

            string sql = "SELECT AccNo FROM Creditor ";
            // The unqualified column name works because Creditor is the only table in this query.
            string whereSql = GetWhereSql(myDBSetting, cmd, "PurchaseAgent");

            if (whereSql.Length > 0) {
                // The group test is appended after the filter condition when one exists, or
                // becomes the whole WHERE clause when none exists.
                if (isGroupCreditorOnly)
                    sql = sql + "WHERE " + whereSql + " AND IsGroupCompany = 'T' ";
                else
                    sql = sql + "WHERE " + whereSql;
            } else {
                if (isGroupCreditorOnly)
                    sql += "WHERE IsGroupCompany = 'T' ";
            }

            cmd.CommandText = sql;
            cmd.CommandTimeout = myCommandTimeOut;
            // The connection is opened before the try block, so an error while opening is not
            // passed to HandleSqlException.
            conn.Open();
            try {
                SqlDataReader dataReader = cmd.ExecuteReader();

                while (dataReader.Read()) {
                    // The first column is read as a string, so each AccNo is added as a string.
                    myFilterCreditorCode.Add(dataReader.GetString(0));
                }

                dataReader.Close();
            } catch (SqlException e) {
                CYDETOR.Data.DataError.HandleSqlException(e);
            } finally {
                conn.Close();
                conn.Dispose();
            }
        }

        /// <summary>
        /// Looks up exactly the given codes, with no other filters, through the LIST2 table
        /// function. All codes travel in one parameter built by StringHelper.ToList2String. Every
        /// element of creditorCode must be a string, because ArrayList.ToArray(typeof(string))
        /// throws InvalidCastException otherwise.
        /// </summary>
        protected override DataTable QueryIsParentCreditor(ArrayList creditorCode) {
            string query = "SELECT AccNo, IsGroupCompany, CompanyName, CurrencyCode FROM Creditor WHERE AccNo IN (SELECT * FROM LIST2(@CreditorList))";

            DataTable returnTable = this.myDBSetting.GetDataTable(query, false, new SqlParameter("@CreditorList", CYDETOR.Misc.StringHelper.ToList2String((string[])creditorCode.ToArray(typeof(string)))));
            // Keyed on AccNo so callers can find a creditor by code.
            returnTable.PrimaryKey = new DataColumn[] { returnTable.Columns["AccNo"] };
            return returnTable;
        }

        /// <summary>
        /// Builds the condition for parent and group creditor lookups from all five filters
        /// together. It leaves out the sub-creditor codes and the user's agent restriction.
        /// Creditors with StatementType 'N' are always excluded, so the result is never empty and
        /// callers always add WHERE. For example, with no filter text and IsShowGroupCompany false,
        /// it returns "IsGroupCompany = 'F' AND StatementType != 'N' ".
        /// </summary>
        private string GetIsParentWhereSql(SqlCommand cmd) {
            CYDETOR.TelroNex.SearchFilter.SearchCriteria myCriteria = new CYDETOR.TelroNex.SearchFilter.SearchCriteria();
            myCriteria.AddFilter(myCreditorFilter);

            myCriteria.AddFilter(myAreaFilter);
            myCriteria.AddFilter(myCurrencyFilter);
            myCriteria.AddFilter(myCreditorTypeFilter);
            myCriteria.AddFilter(myPurchaseAgentFilter);

            string result = myCriteria.BuildSQL(cmd);

            if (result.Length > 0) {
                // Group companies are removed unless IsShowGroupCompany is set.
                if (!IsShowGroupCompany)
                    result += "AND (IsGroupCompany = 'F')";
                result += "AND StatementType != 'N' ";

                return result;
            } else {
                if (!IsShowGroupCompany)
                    return "IsGroupCompany = 'F' AND StatementType != 'N' ";
                return "StatementType != 'N' ";
            }
        }

        /// <summary>
        /// Returns a new table of the matching creditors' code, group flag, name and currency. The
        /// table is keyed on AccNo.
        /// </summary>
        protected override DataTable GetIsParentCreditor() {
            SqlConnection conn = new SqlConnection(myDBSetting.ConnectionString);
            SqlCommand cmd = new SqlCommand();
            cmd.Connection = conn;
            string sql = "SELECT AccNo, IsGroupCompany, CompanyName, CurrencyCode FROM Creditor ";
            string whereSql = GetIsParentWhereSql(cmd);

            if (whereSql.Length > 0)
                sql = sql + "WHERE " + whereSql;

            cmd.CommandText = sql;
            cmd.CommandTimeout = myCommandTimeOut;

            DataTable myTable = new DataTable();

            try {
                conn.Open();
                SqlDataAdapter da = new SqlDataAdapter(cmd);
                da.Fill(myTable);
            } catch (SqlException e) {
                CYDETOR.Data.DataError.HandleSqlException(e);
            } finally {
                conn.Close();
                conn.Dispose();
            }

            // The key is set after the try block, so it is assigned even when Fill raised a
            // SqlException that HandleSqlException dealt with.
            DataColumn[] myKey = new DataColumn[1];
            myKey[0] = myTable.Columns["AccNo"];
            myTable.PrimaryKey = myKey;

            return myTable;
        }

        /// <summary>
        /// Adds matching AccNo values to the caller's list without clearing it first, so earlier
        /// entries stay in front.
        /// </summary>
        protected override void GetCreditorCode(ArrayList listCreditorCode) {
            SqlConnection conn = new SqlConnection(myDBSetting.ConnectionString);
            SqlCommand cmd = new SqlCommand();
            cmd.Connection = conn;

            string sql = "SELECT AccNo FROM Creditor ";

            string whereSql = GetIsParentWhereSql(cmd);

            if (whereSql.Length > 0)
                sql = sql + "WHERE " + whereSql;

            cmd.CommandText = sql;
            cmd.CommandTimeout = myCommandTimeOut;
            conn.Open();
            try {
                SqlDataReader dataReader = cmd.ExecuteReader();

                while (dataReader.Read()) {
                    listCreditorCode.Add(dataReader.GetString(0));
                }

                dataReader.Close();
            } catch (SqlException e) {
                CYDETOR.Data.DataError.HandleSqlException(e);
            } finally {
                conn.Close();
                conn.Dispose();
            }
        }

        protected override void QueryNormalPayment() {
            SqlConnection conn = new SqlConnection(myDBSetting.ConnectionString);
            SqlCommand cmd = new SqlCommand();
            cmd.Connection = conn;

            string creditorWhereSql = GetWhereSql(myDBSetting, cmd, "Creditor.PurchaseAgent");
            if (creditorWhereSql.Length != 0)
                creditorWhereSql = "AND " + creditorWhereSql;

            // LocalPrepayment converts KnockOffAmt and RefundAmt to local currency by dividing by
            // ToCreditorRate and multiplying by ToHomeRate. For example, 700 / 1 * 1.5 = 1050.
            // GainLossAmount is NULL when the payment has no knock-off dated in the range, because
            // SUM over no rows gives NULL.
            var sql = string.Format(@"SELECT {0}A.DocKey, A.DocNo, A.CreditorCode, A.CreditorCode AS GroupCreditorCode, A.DocDate, A.Description, DocType = 'PV', A.CurrencyCode
, A.PaymentAmt, A.LocalPaymentAmt
, (A.PaymentAmt - A.KnockOffAmt - A.RefundAmt + (SELECT COALESCE(SUM(A1.Amount), 0) FROM APPaymentKnockOff A1 WHERE A1.DocKey = A.DocKey AND A1.GainLossDate > @EndDate)) AS PrePayment
, (A.LocalPaymentAmt - (A.KnockOffAmt / A.ToCreditorRate * A.ToHomeRate) - (A.RefundAmt / A.ToCreditorRate * A.ToHomeRate) + (SELECT COALESCE(SUM(B1.LocalPaymentAmt), 0) FROM APPaymentKnockOff A1 INNER JOIN APPaymentKnockOffDetail B1 ON A1.KnockOffKey = B1.KnockOffKey WHERE A1.DocKey = A.DocKey AND A1.GainLossDate > @EndDate)) AS LocalPrepayment
, B.ChequeNo, B.CreditorPaymentAmt AS ChequeAmt, (B.PaymentAmt * A.ToHomeRate) AS LocalChequeAmt, A.DocKey AS SourceDocKey, Creditor.PurchaseAgent, C.CurrencySymbol, D.CurrencySymbol AS ChequeCurrencySymbol, A.ToHomeRate, A.ToCreditorRate
, (SELECT SUM(B1.LocalPaymentAmt - B1.LocalInvoiceAmt) FROM APPaymentKnockOff A1 INNER JOIN APPaymentKnockOffDetail B1 ON A1.KnockOffKey = B1.KnockOffKey WHERE A1.DocKey = A.DocKey AND A1.GainLossDate >= @StartDate AND A1.GainLossDate <= @EndDate) AS GainLossAmount
FROM APPayment A 
INNER JOIN APPaymentDTL B ON A.DocKey = B.DocKey 
INNER JOIN Creditor ON A.CreditorCode = Creditor.AccNo 
LEFT OUTER JOIN Currency C ON A.CurrencyCode = C.CurrencyCode 
LEFT OUTER JOIN Currency D ON Creditor.CurrencyCode = D.CurrencyCode 
WHERE A.DocDate >= @StartDate AND A.DocDate <= @EndDate AND B.IsRCHQ = 'F' {1}{2}", ReportBuilderString(), creditorWhereSql, CancelledClause());

            // When purchase agent filtering is on, two more branches add payments whose creditor's
            // agent is outside the user's agents. These payments are included only when they
            // knocked off a purchase invoice (APInvoice) or debit note (APDN) whose own agent
            // passes the filter. A payment appears once per matching knock-off row and detail row
            // in these branches.
            if (CYDETOR.TelroNex.Authentication.UserAuthentication.GetOrCreate(myDBSetting).FilterAgent.EnablePurchaseFilter) {
                // The filter is written against D.PurchaseAgent, the agent of the knocked-off
                // document in the union branches, and is built on a separate command. Its text
                // therefore depends on the same inherited filter state as creditorWhereSql.
                string agentFilter = GetWhereSql(myDBSetting, new SqlCommand(), "D.PurchaseAgent");
                if (agentFilter.Length != 0)
                    agentFilter = "AND " + agentFilter;

                sql = sql + string.Format(@"UNION ALL SELECT A.DocKey, A.DocNo, A.CreditorCode, A.CreditorCode AS GroupCreditorCode, A.DocDate, A.Description, DocType = 'PV', A.CurrencyCode
, A.PaymentAmt, A.LocalPaymentAmt
, (A.PaymentAmt - A.KnockOffAmt - A.RefundAmt + (SELECT COALESCE(SUM(A1.Amount), 0) FROM APPaymentKnockOff A1 WHERE A1.DocKey = A.DocKey AND A1.GainLossDate > @EndDate)) AS PrePayment
, (A.LocalPaymentAmt - (A.KnockOffAmt / A.ToCreditorRate * A.ToHomeRate) - (A.RefundAmt / A.ToCreditorRate * A.ToHomeRate) + (SELECT COALESCE(SUM(B1.LocalPaymentAmt), 0) FROM APPaymentKnockOff A1 INNER JOIN APPaymentKnockOffDetail B1 ON A1.KnockOffKey = B1.KnockOffKey WHERE A1.DocKey = A.DocKey AND A1.GainLossDate > @EndDate)) AS LocalPrepayment
, B.ChequeNo, CreditorPaymentAmt AS ChequeAmt, (B.PaymentAmt * A.ToHomeRate) AS LocalChequeAmt, A.DocKey AS SourceDocKey, Creditor.PurchaseAgent, E.CurrencySymbol, F.CurrencySymbol AS ChequeCurrencySymbol, A.ToHomeRate, A.ToCreditorRate
, (SELECT SUM(B1.LocalPaymentAmt - B1.LocalInvoiceAmt) FROM APPaymentKnockOff A1 INNER JOIN APPaymentKnockOffDetail B1 ON A1.KnockOffKey = B1.KnockOffKey WHERE A1.DocKey = A.DocKey AND A1.GainLossDate >= @StartDate AND A1.GainLossDate <= @EndDate) AS GainLossAmount
FROM APPayment A 
INNER JOIN APPaymentDTL B ON A.DocKey = B.DocKey 
INNER JOIN Creditor ON A.CreditorCode = Creditor.AccNo 
INNER JOIN APPaymentKnockOff C ON A.DocKey = C.DocKey 
INNER JOIN APInvoice D ON D.DocKey = C.KnockOffDocKey 
LEFT OUTER JOIN Currency E ON A.CurrencyCode = E.CurrencyCode 
LEFT OUTER JOIN Currency F ON Creditor.CurrencyCode = F.CurrencyCode 
WHERE A.DocDate >= @StartDate AND A.DocDate <= @EndDate AND B.IsRCHQ = 'F' {0}{1}", agentFilter, NormalPaymentFilterPurchaseAgent(myDBSetting, "Creditor.PurchaseAgent"));

                sql = sql + string.Format(@" UNION ALL SELECT A.DocKey, A.DocNo, A.CreditorCode, A.CreditorCode AS GroupCreditorCode, A.DocDate, A.Description, DocType = 'PV', A.CurrencyCode
, A.PaymentAmt, A.LocalPaymentAmt
, (A.PaymentAmt - A.KnockOffAmt - A.RefundAmt + (SELECT COALESCE(SUM(A1.Amount), 0) FROM APPaymentKnockOff A1 WHERE A1.DocKey = A.DocKey AND A1.GainLossDate > @EndDate)) AS PrePayment
, (A.LocalPaymentAmt - (A.KnockOffAmt / A.ToCreditorRate * A.ToHomeRate) - (A.RefundAmt / A.ToCreditorRate * A.ToHomeRate) + (SELECT COALESCE(SUM(B1.LocalPaymentAmt), 0) FROM APPaymentKnockOff A1 INNER JOIN APPaymentKnockOffDetail B1 ON A1.KnockOffKey = B1.KnockOffKey WHERE A1.DocKey = A.DocKey AND A1.GainLossDate > @EndDate)) AS LocalPrepayment
, B.ChequeNo, CreditorPaymentAmt AS ChequeAmt, (B.PaymentAmt * A.ToHomeRate) AS LocalChequeAmt, A.DocKey AS SourceDocKey, Creditor.PurchaseAgent, E.CurrencySymbol, F.CurrencySymbol AS ChequeCurrencySymbol, A.ToHomeRate, A.ToCreditorRate
, (SELECT SUM(B1.LocalPaymentAmt - B1.LocalInvoiceAmt) FROM APPaymentKnockOff A1 INNER JOIN APPaymentKnockOffDetail B1 ON A1.KnockOffKey = B1.KnockOffKey WHERE A1.DocKey = A.DocKey AND A1.GainLossDate >= @StartDate AND A1.GainLossDate <= @EndDate) AS GainLossAmount
FROM APPayment A 
INNER JOIN APPaymentDTL B ON A.DocKey = B.DocKey 
INNER JOIN Creditor ON A.CreditorCode = Creditor.AccNo 
INNER JOIN APPaymentKnockOff C ON A.DocKey = C.DocKey 
INNER JOIN APDN D ON D.DocKey = C.KnockOffDocKey 
LEFT OUTER JOIN Currency E ON A.CurrencyCode = E.CurrencyCode 
LEFT OUTER JOIN Currency F ON Creditor.CurrencyCode = F.CurrencyCode 
WHERE A.DocDate >= @StartDate AND A.DocDate <= @EndDate AND B.IsRCHQ = 'F' {0}{1}", agentFilter, NormalPaymentFilterPurchaseAgent(myDBSetting, "Creditor.PurchaseAgent"));
            }

            cmd.CommandText = sql;
            cmd.CommandTimeout = myCommandTimeOut;
            try {
                conn.Open();
                // The date parameters are added after the SQL text is built. All branches share
                // them, together with any filter parameters already on cmd.
                cmd.Parameters.AddWithValue("@StartDate", myStartDate);
                cmd.Parameters.AddWithValue("@EndDate", myEndDate);
                SqlDataAdapter myDataAdapter = new SqlDataAdapter(cmd);
                myDataAdapter.Fill(myResultDataSet, NORMALPAYMENTDBTABLENAME);
            } catch (SqlException e) {
                CYDETOR.Data.DataError.HandleSqlException(e);
            } finally {
                conn.Close();
                conn.Dispose();
            }
        }

        protected override void QueryReceivedPayment() {
            SqlConnection conn = new SqlConnection(myDBSetting.ConnectionString);
            SqlCommand cmd = new SqlCommand();
            cmd.Connection = conn;

            string creditorWhereSql = GetWhereSql(myDBSetting, cmd, "Creditor.PurchaseAgent");
            if (creditorWhereSql.Length != 0)
                creditorWhereSql = "AND " + creditorWhereSql;

            var sql = string.Format(@"SELECT {0}A.DocKey, A.DocNo, A.CreditorCode, A.CreditorCode AS GroupCreditorCode, A.DocDate, A.Description, DocType = 'PV', A.CurrencyCode
, A.PaymentAmt, A.LocalPaymentAmt, PrePayment = 0, LocalPrepayment = 0, B.ChequeNo, B.PaymentAmt AS DetailPaymentAmt, B.CreditorPaymentAmt AS ChequeAmt, (B.PaymentAmt * A.ToHomeRate) AS LocalChequeAmt, A.DocKey AS SourceDocKey, Creditor.PurchaseAgent, C.CurrencySymbol, D.CurrencySymbol AS ChequeCurrencySymbol, A.ToHomeRate, A.ToCreditorRate
, (A.KnockOffAmt - (SELECT COALESCE(SUM(A1.Amount), 0) FROM APPaymentKnockOff A1 WHERE A1.DocKey = A.DocKey AND A1.GainLossDate > @EndDate)) AS KnockOffAmt, A.RefundAmt
, (SELECT SUM(B1.LocalPaymentAmt - B1.LocalInvoiceAmt) FROM APPaymentKnockOff A1 INNER JOIN APPaymentKnockOffDetail B1 ON A1.KnockOffKey = B1.KnockOffKey WHERE A1.DocKey = A.DocKey AND A1.GainLossDate >= @StartDate AND A1.GainLossDate <= @EndDate) AS GainLossAmount
FROM APPayment A 
INNER JOIN APPaymentDTL B ON A.DocKey = B.DocKey 
INNER JOIN Creditor ON A.CreditorCode = Creditor.AccNo 
LEFT OUTER JOIN Currency C ON A.CurrencyCode = C.CurrencyCode 
LEFT OUTER JOIN Currency D ON Creditor.CurrencyCode = D.CurrencyCode 
WHERE A.DocDate >= @StartDate AND A.DocDate <= @EndDate {1}{2}", ReportBuilderString(), creditorWhereSql, CancelledClause());

            if (CYDETOR.TelroNex.Authentication.UserAuthentication.GetOrCreate(myDBSetting).FilterAgent.EnablePurchaseFilter) {
                // As in QueryNormalPayment, the extra branches bring in payments for creditors
                // outside the user's agents when the knocked-off invoice or debit note has an
                // agent the user may see.
                string agentFilter = GetWhereSql(myDBSetting, new SqlCommand(), "D.PurchaseAgent");
                if (agentFilter.Length != 0)
                    agentFilter = "AND " + agentFilter;

                sql = sql + string.Format(@"UNION ALL SELECT A.DocKey, A.DocNo, A.CreditorCode, A.CreditorCode AS GroupCreditorCode, A.DocDate, A.Description, DocType = 'PV', A.CurrencyCode
, A.PaymentAmt, A.LocalPaymentAmt, PrePayment = 0, LocalPrepayment = 0, B.ChequeNo, B.PaymentAmt AS DetailPaymentAmt, CreditorPaymentAmt AS ChequeAmt, (B.PaymentAmt * A.ToHomeRate) AS LocalChequeAmt, A.DocKey AS SourceDocKey, Creditor.PurchaseAgent, E.CurrencySymbol, F.CurrencySymbol AS ChequeCurrencySymbol, A.ToHomeRate, A.ToCreditorRate
, (A.KnockOffAmt - (SELECT COALESCE(SUM(A1.Amount), 0) FROM APPaymentKnockOff A1 WHERE A1.DocKey = A.DocKey AND A1.GainLossDate > @EndDate)) AS KnockOffAmt, A.RefundAmt
, (SELECT SUM(B1.LocalPaymentAmt - B1.LocalInvoiceAmt) FROM APPaymentKnockOff A1 INNER JOIN APPaymentKnockOffDetail B1 ON A1.KnockOffKey = B1.KnockOffKey WHERE A1.DocKey = A.DocKey AND A1.GainLossDate >= @StartDate AND A1.GainLossDate <= @EndDate) AS GainLossAmount
FROM APPayment A 
INNER JOIN APPaymentDTL B ON A.DocKey = B.DocKey 
INNER JOIN Creditor ON A.CreditorCode = Creditor.AccNo 
INNER JOIN APPaymentKnockOff C ON A.DocKey = C.DocKey 
INNER JOIN APInvoice D ON D.DocKey = C.KnockOffDocKey 
LEFT OUTER JOIN Currency E ON A.CurrencyCode = E.CurrencyCode 
LEFT OUTER JOIN Currency F ON Creditor.CurrencyCode = F.CurrencyCode 
WHERE A.DocDate >= @StartDate AND A.DocDate <= @EndDate {0}{1}", agentFilter, NormalPaymentFilterPurchaseAgent(myDBSetting, "Creditor.PurchaseAgent"));

                sql = sql + string.Format(@" UNION ALL SELECT A.DocKey, A.DocNo, A.CreditorCode, A.CreditorCode AS GroupCreditorCode, A.DocDate, A.Description, DocType = 'PV', A.CurrencyCode
, A.PaymentAmt, A.LocalPaymentAmt, PrePayment = 0, LocalPrepayment = 0, B.ChequeNo, B.PaymentAmt AS DetailPaymentAmt, CreditorPaymentAmt AS ChequeAmt, (B.PaymentAmt * A.ToHomeRate) AS LocalChequeAmt, A.DocKey AS SourceDocKey, Creditor.PurchaseAgent, E.CurrencySymbol, F.CurrencySymbol AS ChequeCurrencySymbol, A.ToHomeRate, A.ToCreditorRate
, (A.KnockOffAmt - (SELECT COALESCE(SUM(A1.Amount), 0) FROM APPaymentKnockOff A1 WHERE A1.DocKey = A.DocKey AND A1.GainLossDate > @EndDate)) AS KnockOffAmt, A.RefundAmt
, (SELECT SUM(B1.LocalPaymentAmt - B1.LocalInvoiceAmt) FROM APPaymentKnockOff A1 INNER JOIN APPaymentKnockOffDetail B1 ON A1.KnockOffKey = B1.KnockOffKey WHERE A1.DocKey = A.DocKey AND A1.GainLossDate >= @StartDate AND A1.GainLossDate <= @EndDate) AS GainLossAmount
FROM APPayment A 
INNER JOIN APPaymentDTL B ON A.DocKey = B.DocKey 
INNER JOIN Creditor ON A.CreditorCode = Creditor.AccNo 
INNER JOIN APPaymentKnockOff C ON A.DocKey = C.DocKey 
INNER JOIN APDN D ON D.DocKey = C.KnockOffDocKey 
LEFT OUTER JOIN Currency E ON A.CurrencyCode = E.CurrencyCode 
LEFT OUTER JOIN Currency F ON Creditor.CurrencyCode = F.CurrencyCode 
WHERE A.DocDate >= @StartDate AND A.DocDate <= @EndDate {0}{1}", agentFilter, NormalPaymentFilterPurchaseAgent(myDBSetting, "Creditor.PurchaseAgent"));
            }

            cmd.CommandText = sql;
            cmd.CommandTimeout = myCommandTimeOut;
            try {
                conn.Open();
                // The parameters are added before Fill runs the command, and they apply to every
                // UNION branch.
                cmd.Parameters.AddWithValue("@StartDate", myStartDate);
                cmd.Parameters.AddWithValue("@EndDate", myEndDate);
                SqlDataAdapter myDataAdapter = new SqlDataAdapter(cmd);
                myDataAdapter.Fill(myResultDataSet, NORMALPAYMENTDBTABLENAME);
            } catch (SqlException e) {
                CYDETOR.Data.DataError.HandleSqlException(e);
            } finally {
                conn.Close();
                conn.Dispose();
            }
        }

        /// <summary>
        /// Fills NORMALINVOICETABLENAME with purchase invoices (DocType 'IN') and debit notes
        /// (DocType 'DN') that were knocked off by payments, with the knock-off GainLossDate in the
        /// range. GROUP BY gives one row per document and knock-off (B.DocKey), summing the local
        /// payment and invoice amounts of its detail rows.
        /// </summary>
        protected override void QueryNormalInvoice() {
            SqlConnection conn = new SqlConnection(myDBSetting.ConnectionString);
            SqlCommand cmd = new SqlCommand();
            cmd.Connection = conn;

            // Here the agent condition is on the document's own PurchaseAgent (A), not the
            // creditor's. CancelledClause also tests the invoice or debit note.
            string creditorWhereSql = GetWhereSql(myDBSetting, cmd, "A.PurchaseAgent");
            if (creditorWhereSql.Length != 0)
                creditorWhereSql = "AND " + creditorWhereSql;

            // PaymentDays counts days from the document date to the payment date, and Age counts
            // days from the due date to the payment date. For example, a document due after 30
            // days and paid on day 45 gives PaymentDays 45 and Age 15; payment before the due date
            // gives a negative Age. ReportBuilderString appears in both SELECTs, so report builder
            // mode can return up to 10 rows from each.
            var sql = string.Format(@"SELECT {0}A.DocKey, A.DocNo, A.CreditorCode, A.CreditorCode AS GroupCreditorCode, A.DocDate, A.DisplayTerm, A.DueDate, A.CurrencyRate, A.Description, A.PurchaseAgent, A.CurrencyCode
, A.NetTotal AS Amount, A.LocalNetTotal AS LocalAmount, DocType = 'IN', B.Amount AS PaymentAmt, SUM(C.LocalPaymentAmt) AS LocalPaymentAmt, SUM(C.LocalInvoiceAmt) AS LocalInvoiceAmt
, A.Outstanding, (A.Outstanding * A.CurrencyRate) As LocalOutstanding, A.DocKey AS SourceDocKey, E.CurrencySymbol, DATEDIFF(Day, A.DocDate, D.DocDate) AS PaymentDays, B.DocKey AS KnockOffDocKey, DATEDIFF(Day, A.DueDate, D.DocDate) AS Age 
FROM APInvoice A
INNER JOIN APPaymentKnockOff B ON A.DocKey = B.KnockOffDocKey 
INNER JOIN APPaymentKnockOffDetail C ON B.KnockOffKey = C.KnockOffKey
INNER JOIN APPayment D ON B.DocKey = D.DocKey  
INNER JOIN Creditor ON A.CreditorCode = Creditor.AccNo 
LEFT OUTER JOIN Currency E ON Creditor.CurrencyCode = E.CurrencyCode 
WHERE B.GainLossDate >= @StartDate AND B.GainLossDate <= @EndDate {1}{2}
GROUP BY A.DocKey, A.DocNo, A.CreditorCode, A.DocDate, A.DisplayTerm, A.DueDate, A.CurrencyRate, A.Description, A.PurchaseAgent, A.CurrencyCode, A.NetTotal
, A.LocalNetTotal, B.Amount, A.Outstanding, E.CurrencySymbol, D.DocDate, B.DocKey 
UNION ALL 
SELECT {0}A.DocKey, A.DocNo, A.CreditorCode, A.CreditorCode AS GroupCreditorCode, A.DocDate, A.DisplayTerm, A.DueDate, A.CurrencyRate, A.Description, A.PurchaseAgent, A.CurrencyCode
, A.NetTotal AS Amount, A.LocalNetTotal AS LocalAmount, DocType = 'DN', B.Amount AS PaymentAmt, SUM(C.LocalPaymentAmt) AS LocalPaymentAmt, SUM(C.LocalInvoiceAmt) AS LocalInvoiceAmt
, A.Outstanding, (A.Outstanding * A.CurrencyRate) As LocalOutstanding, A.DocKey AS SourceDocKey, E.CurrencySymbol, DATEDIFF(Day, A.DocDate, D.DocDate) AS PaymentDays, B.DocKey AS KnockOffDocKey, DATEDIFF(Day, A.DueDate, D.DocDate) AS Age 
FROM APDN A 
INNER JOIN APPaymentKnockOff B ON A.DocKey = B.KnockOffDocKey 
INNER JOIN APPaymentKnockOffDetail C ON B.KnockOffKey = C.KnockOffKey
INNER JOIN APPayment D ON B.DocKey = D.DocKey
INNER JOIN Creditor ON A.CreditorCode = Creditor.AccNo 
LEFT OUTER JOIN Currency E ON Creditor.CurrencyCode = E.CurrencyCode 
WHERE B.GainLossDate >= @StartDate AND B.GainLossDate <= @EndDate {1}{2}
GROUP BY A.DocKey, A.DocNo, A.CreditorCode, A.DocDate, A.DisplayTerm, A.DueDate, A.CurrencyRate, A.Description, A.PurchaseAgent, A.CurrencyCode, A.NetTotal
, A.LocalNetTotal, B.Amount, A.Outstanding, E.CurrencySymbol, D.DocDate, B.DocKey ", ReportBuilderString(), creditorWhereSql, CancelledClause());

            cmd.CommandText = sql;
            cmd.CommandTimeout = myCommandTimeOut;
            try {
                conn.Open();
                cmd.Parameters.AddWithValue("@StartDate", myStartDate);
                cmd.Parameters.AddWithValue("@EndDate", myEndDate);
                SqlDataAdapter myDataAdapter = new SqlDataAdapter(cmd);
                myDataAdapter.Fill(myResultDataSet, NORMALINVOICETABLENAME);
            } catch (SqlException e) {
                CYDETOR.Data.DataError.HandleSqlException(e);
            } finally {
                conn.Close();
                conn.Dispose();
            }
        }

        /// <summary>
        /// Fills RCHQPAYMENTTABLENAME with returned cheque details (IsRCHQ = 'T') whose RCHQDate
        /// falls in the range, dated by that return date. Amounts are negated so they reverse the
        /// original payment. For example, a detail PaymentAmt of 200 at ToHomeRate 1.5 gives
        /// LocalPaymentAmt and LocalPrePayment of -300. GainLossAmount is always NULL.
        /// </summary>
        protected override void QueryRCHQPayment() {
            SqlConnection conn = new SqlConnection(myDBSetting.ConnectionString);
            SqlCommand cmd = new SqlCommand();
            cmd.Connection = conn;

            // The creditor filters and the user's agent restriction on Creditor.PurchaseAgent
            // apply, as for payments.
            string creditorWhereSql = GetWhereSql(myDBSetting, cmd, "Creditor.PurchaseAgent");
            if (creditorWhereSql.Length != 0)
                creditorWhereSql = "AND " + creditorWhereSql;

            var sql = string.Format(@"SELECT {0}A.DocKey, A.DocNo, A.CreditorCode, A.CreditorCode AS GroupCreditorCode, B.RCHQDate AS DocDate, DocType = 'RCHQ', A.Description, A.CurrencyCode 
, PaymentAmt = -CreditorPaymentAmt, LocalPaymentAmt = -(B.PaymentAmt * A.ToHomeRate)
, PrePayment = -CreditorPaymentAmt, A.DocKey AS SourceDocKey, LocalPrePayment = -(B.PaymentAmt * A.ToHomeRate),
B.ChequeNo, CreditorPaymentAmt AS ChequeAmt, C.CurrencySymbol, A.ToHomeRate, A.ToCreditorRate
, GainLossAmount = NULL
FROM APPayment A 
INNER JOIN APPaymentDTL B ON A.DocKey = B.DocKey 
INNER JOIN Creditor ON A.CreditorCode = Creditor.AccNo 
LEFT OUTER JOIN Currency C ON A.CurrencyCode = C.CurrencyCode 
WHERE B.IsRCHQ = 'T' AND B.RCHQDate >= @StartDate AND B.RCHQDate <= @EndDate {1}{2}", ReportBuilderString(), creditorWhereSql, CancelledClause());

            cmd.CommandText = sql;
            cmd.CommandTimeout = myCommandTimeOut;
            try {
                conn.Open();
                // The dates bound here are compared with B.RCHQDate, not the payment's DocDate.
                cmd.Parameters.AddWithValue("@StartDate", myStartDate);
                cmd.Parameters.AddWithValue("@EndDate", myEndDate);
                SqlDataAdapter myDataAdapter = new SqlDataAdapter(cmd);
                myDataAdapter.Fill(myResultDataSet, RCHQPAYMENTTABLENAME);
            } catch (SqlException e) {
                CYDETOR.Data.DataError.HandleSqlException(e);
            } finally {
                conn.Close();
                conn.Dispose();
            }
        }
    }
}
