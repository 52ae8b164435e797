/*
 * Runs the SQL Server queries behind a creditor balance report. Each overridden query builds T-SQL
 * text from the filter objects and flags on the base class, runs it on its own SqlConnection, and
 * either returns a DataTable or fills a named table in the shared myDsCreditorBalance dataset.
 * GetWhereSql and GetIsParentWhereSql turn the filters into WHERE text and add their parameters to
 * the command passed in. MultiCurrencyMethod.LocalCurrencyByDocument adds local-currency columns
 * and gain/loss queries, IsUseDocDate2 switches document-date tests to DocDate2, and the
 * purchase-agent access filter adds knock-off offset rows.
 */
using System;
using System.Collections;
using System.Text;
using System.Windows.Forms;
using System.Data;
using System.Data.SqlClient;
using System.Data.OleDb;
using CYDETOR.Data;
using CYDETOR.Localization;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.TelroNex.ARAP.Report;
using CYDETOR.TelroNex.Authentication;

namespace CYDETOR.TelroNex.ARAP.CreditorBalance
{
	/// <summary>
	/// SQL Server version of CreditorBalance. It reads the base fields myDBSetting,
	/// myCommandTimeOut, myFromDate, myToDate and the filter objects, and it writes only through
	/// the table-name constants the base class defines. No state of its own is kept between calls
	/// apart from myFilterCreditorCode, which QueryCreditor rebuilds, and the tables it adds to
	/// myDsCreditorBalance.
	/// </summary>
	public class CreditorBalanceSql : CreditorBalance
	{
		/// <summary>
		/// Only chains to the base constructor. Being protected internal, instances come from this
		/// assembly or from subclasses, not from outside callers.
		/// </summary>
		protected internal CreditorBalanceSql() : base()
		{
		}

		/// <summary>
		/// Looks up the given creditor codes in one round trip. The whole list goes in as a single
		/// string parameter that the LIST2 table function expands on the server, so the parameter
		/// count stays at one however many codes are passed. Every element must be a string,
		/// because ArrayList.ToArray(typeof(string)) throws InvalidCastException on any other type.
		/// Codes with no Creditor row are simply missing from the result.
		/// </summary>
		protected override DataTable QueryIsParentCreditor(ArrayList creditorCode)
		{
			string sql = "SELECT AccNo, IsGroupCompany, CompanyName, CurrencyCode FROM Creditor WHERE AccNo IN (SELECT * FROM LIST2(@CreditorList))";
			DataTable dt = myDBSetting.GetDataTable(sql, false, new object[] { new SqlParameter("@CreditorList", CYDETOR.Misc.StringHelper.ToList2String((string[])creditorCode.ToArray(typeof(string)))) });
			// Keying on AccNo lets callers use Rows.Find with a creditor code. Setting the key
			// throws if AccNo repeats in the result, and it returns the same column set as
			// GetIsParentCreditor, so callers can handle both tables alike.
			dt.PrimaryKey = new DataColumn[] { dt.Columns["AccNo"] };
			return dt;	
		}

		/// <summary>
		/// Loads creditor master rows, with currency symbol and the area, agent and creditor-type
		/// descriptions, into SUMMARYTEMPTABLENAME. It passes isMasterTable as true, so the user's
		/// purchase-agent access filter is left out and every creditor that passes the report
		/// filters is loaded, whatever its agent.
		/// </summary>
		protected override void QueryCreditorTable()
		{
			SqlConnection conn = new SqlConnection(myDBSetting.ConnectionString);
			SqlCommand cmd = new SqlCommand();
			cmd.Connection = conn;
			
			// build where sql
            string whereSql = this.GetWhereSql(cmd, "Creditor.PurchaseAgent", true);
			// A non-empty filter text gets the WHERE keyword here, and the sub-company test is
			// then joined with AND. With no filter text, the second branch has to supply WHERE
			// itself when a sub-company test is needed; otherwise whereSql stays empty and the
			// query reads all creditors.
			if (whereSql.Length != 0)
			{
				whereSql = "WHERE " + whereSql;

				// IsSubCompanyOnly keeps only rows with IsGroupCompany = 'F', leaving group
				// companies out of the master table.
				if (IsSubCompanyOnly)
				{
					whereSql += " AND IsGroupCompany = 'F'";
				}
			}
			else
			{
				if (IsSubCompanyOnly)
				{
					whereSql = "WHERE IsGroupCompany = 'F'";
				}
			}
			// The INNER JOIN to Currency drops any creditor whose CurrencyCode has no Currency
			// row. The LEFT OUTER JOINs keep creditors without an area, agent or creditor type,
			// and those rows get null in AreaDesc, PurchaseAgentDesc or CreditorTypeDesc.
			// CreditorCode is an alias of AccNo, which the other queries use as their join key.
			string sql = 
				"SELECT Creditor.AccNo AS CreditorCode, " +
				"Creditor.CompanyName, Creditor.Desc2, Creditor.Phone1, Creditor.Phone2, Creditor.RegisterNo, " +
				"Creditor.CreditorType, Creditor.NatureOfBusiness, Creditor.WebURL, Creditor.EmailAddress, Creditor.AreaCode, " +
				"Creditor.Address1, Creditor.Address2, Creditor.Address3, Creditor.Address4, Creditor.DeliverAddr1, Creditor.DeliverAddr2, Creditor.DeliverAddr3, Creditor.DeliverAddr4, Creditor.Fax1, Creditor.Fax2, " +
				"Creditor.TaxType, Creditor.ExemptNo, Creditor.ExpiryDate, Creditor.Note, Creditor.PriceCategory, Creditor.StatementType, Creditor.DisplayTerm, " +
				"Creditor.PurchaseAgent, Creditor.CreditLimit, Creditor.OverdueLimit, Creditor.CurrencyCode, " +
				"B.CurrencySymbol, Creditor.IsGroupCompany, Creditor.AgingOn, Creditor.Attention, Creditor.ContactInfo, " +
				"C.Description AS AreaDesc, D.Description AS PurchaseAgentDesc, E.Description AS CreditorTypeDesc " +
				"FROM Creditor " +
                "INNER JOIN Currency B ON Creditor.CurrencyCode = B.CurrencyCode " +
				"LEFT OUTER JOIN Area C ON Creditor.AreaCode = C.AreaCode " +
				"LEFT OUTER JOIN PurchaseAgent D ON Creditor.PurchaseAgent = D.PurchaseAgent " + 
				"LEFT OUTER JOIN CreditorType E ON Creditor.CreditorType = E.CreditorType " +
				whereSql;

            cmd.CommandText = sql;
			// Long report queries use the timeout configured on the base class instead of the
			// SqlCommand default.
			cmd.CommandTimeout = this.myCommandTimeOut;			
			try
			{
				// The connection is opened inside the try, so a failed open also reaches the
				// SqlException handler and the finally block.
				conn.Open();
				
				SqlDataAdapter adapter = new SqlDataAdapter(cmd);
				// Fill creates SUMMARYTEMPTABLENAME in the shared dataset on the first call. If
				// the table already exists and has no primary key, a later call adds the rows
				// again instead of replacing them.
				adapter.Fill(this.myDsCreditorBalance, SUMMARYTEMPTABLENAME);
			}
			catch (SqlException sex)
			{
				// A SqlException is handed to DataError.HandleSqlException rather than handled
				// here. Other exception types pass straight through, while the finally block below
				// still releases the connection.
				DataError.HandleSqlException(sex);
			}
			finally
			{
				// Close and then Dispose run on success and on failure, so no pooled connection is
				// held after the method returns.
				conn.Close();
				conn.Dispose();
			}
		}

		/// <summary>
		/// Collects the AccNo of every creditor that passes the report filters and the user's agent
		/// access filter into myFilterCreditorCode. The list is replaced at the start, so codes
		/// from an earlier call never remain. When isGroupCreditorOnly is true, only group
		/// companies (IsGroupCompany = 'T') are collected.
		/// </summary>
		protected override void QueryCreditor(bool isGroupCreditorOnly)
		{
			this.myFilterCreditorCode = new ArrayList();
	
			// open the connection			
			SqlConnection conn = new SqlConnection(myDBSetting.ConnectionString);
			SqlCommand cmd = new SqlCommand();
			cmd.Connection = conn;
			
			// build where sql
            string strSql = "SELECT AccNo FROM Creditor ";
            // The agent column is passed unqualified as PurchaseAgent. That works only because
            // Creditor is the single table in this FROM clause; adding a join with another
            // PurchaseAgent column would make the name ambiguous.
            string sqlWhere = this.GetWhereSql(cmd, "PurchaseAgent");
			// The WHERE keyword is added only once. With filter text, the group test is joined
			// with AND. With no filter text, the else-if branch opens WHERE just for the group
			// test. With neither, the query returns every creditor.
			if (sqlWhere.Length > 0)
			{
			    if (isGroupCreditorOnly)
                {
                    // The trailing space keeps the final text well formed if more clauses are ever
                    // appended.
                    strSql += "WHERE " + sqlWhere + " AND IsGroupCompany = 'T' ";
                }
                else 
                {
                    strSql += "WHERE " + sqlWhere;
                }
			} 
            else if (isGroupCreditorOnly)
            {
                strSql += "WHERE IsGroupCompany = 'T' ";
            }

			// set to the command			
			cmd.CommandText = strSql;
			// Same timeout rule as the other queries in this class.
			cmd.CommandTimeout = this.myCommandTimeOut;			

			// execute the reader
			conn.Open();
			try
			{
				// Rows arrive in whatever order the server returns them, since there is no ORDER
				// BY, so myFilterCreditorCode has no guaranteed order. GetString(0) expects a
				// non-null string AccNo in every row.
				SqlDataReader dr = cmd.ExecuteReader();
				while (dr.Read())
				{
					myFilterCreditorCode.Add(dr.GetString(0));
				}

				// The reader is closed before the finally block closes the connection.
				dr.Close();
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
		}

        /// <summary>
        /// Builds the WHERE text used to pick candidate parent creditors. All five filters go into
        /// one SearchCriteria here. GetWhereSql, by contrast, handles the creditor filter on its
        /// own, ORs in sub-creditor codes and adds the user's agent access filter; none of those
        /// appear in this text. The result is never empty, because the StatementType test is added
        /// on every path.
        /// </summary>
        private string GetIsParentWhereSql(SqlCommand cmd)
        {
            SearchCriteria searchCriteria = new SearchCriteria();
            searchCriteria.AddFilter(myCreditorFilter);
            searchCriteria.AddFilter(myAreaFilter);
            searchCriteria.AddFilter(myCurrencyFilter);
            searchCriteria.AddFilter(myCreditorTypeFilter);
            searchCriteria.AddFilter(myPurchaseAgentFilter);
            // BuildSQL adds its parameters to cmd, so the returned text can run only on that same
            // command.
            string strFilter = searchCriteria.BuildSQL(cmd);

            string sqlWhere = "";
            if (strFilter.Length > 0)
            {
                sqlWhere = strFilter;

                // When IsShowGroupCompany is false, group companies are left out. StatementType
                // 'N' rows are left out in every case.
                if (!IsShowGroupCompany)
                {
                    sqlWhere += "AND (IsGroupCompany = 'F')";
                }
                sqlWhere += "AND StatementType != 'N' ";
            }
            else
            {
                // With no filter text, the result is either "IsGroupCompany = 'F' AND
                // StatementType != 'N' " or just "StatementType != 'N' ", depending on
                // IsShowGroupCompany.
                if (!IsShowGroupCompany)
                {
                    sqlWhere = "IsGroupCompany = 'F' AND StatementType != 'N' ";
                }
                else 
                {
                    sqlWhere = "StatementType != 'N' ";
                }
            }

            return sqlWhere;
        }		

		/// <summary>
		/// Returns AccNo, IsGroupCompany, CompanyName and CurrencyCode for creditors chosen by the
		/// filters, keyed by AccNo. This is the same shape as QueryIsParentCreditor, which chooses
		/// them from an explicit code list instead.
		/// </summary>
		protected override DataTable GetIsParentCreditor()
		{			
			// open the connection			
			SqlConnection conn = new SqlConnection(myDBSetting.ConnectionString);
			SqlCommand cmd = new SqlCommand();
			cmd.Connection = conn;
			
			// build where sql
            string strSql = "SELECT AccNo, IsGroupCompany, CompanyName, CurrencyCode FROM Creditor ";
            // The parameters for this text are added to cmd inside GetIsParentWhereSql, which is
            // why cmd is passed in rather than created afterwards.
            string sqlWhere = this.GetIsParentWhereSql(cmd);

			// GetIsParentWhereSql never returns empty text, so WHERE is added on every call. The
			// length check only keeps the concatenation correct if that ever changes.
			if (sqlWhere.Length > 0)
			{
                strSql += "WHERE " + sqlWhere;
			}

            // set to the command			
            cmd.CommandText = strSql;
			cmd.CommandTimeout = this.myCommandTimeOut;			

			// The table is created before the try block, so a handled SqlException still leaves a
			// table to return, possibly with no rows.
			DataTable dt = new DataTable();
			// execute the reader
			try
            {
                conn.Open();

                SqlDataAdapter adapter = new SqlDataAdapter(cmd);
                // Fill on an open connection leaves it open; the finally block closes it.
                adapter.Fill(dt);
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

			// Lets callers look rows up by AccNo with Rows.Find.
			dt.PrimaryKey = new DataColumn[] { dt.Columns["AccNo"] };
			return dt;
		}

		/// <summary>
		/// Adds to the caller's list the AccNo of each creditor chosen by GetIsParentWhereSql. The
		/// list is not cleared first, so codes already in it stay and a repeated call adds them
		/// again. The caller owns the list and must pass a non-null instance.
		/// </summary>
		protected override void GetCreditorCode(ArrayList listCreditorCode)
		{
			// open the connection			
			SqlConnection conn = new SqlConnection(myDBSetting.ConnectionString);
			SqlCommand cmd = new SqlCommand();
			cmd.Connection = conn;
			
			// build where sql
            string strSql = "SELECT AccNo FROM Creditor ";
            string sqlWhere = this.GetIsParentWhereSql(cmd);
			
			if (sqlWhere.Length > 0)
			{
				strSql += "WHERE " + sqlWhere;
			}

			// set to the command			
			cmd.CommandText = strSql;
			cmd.CommandTimeout = this.myCommandTimeOut;			

			// execute the reader
			conn.Open();
			try
			{
				// The reader is read forward once, and each row adds one code in the order the
				// server returns them.
				SqlDataReader dr = cmd.ExecuteReader();
				while (dr.Read())
				{
					listCreditorCode.Add(dr.GetString(0));
				}

				dr.Close();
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
		}

        /// <summary>
        /// Short form for queries on transaction tables. isMasterTable is false, so the user's
        /// purchase-agent access filter on purchaseAgentColumnName is always included.
        /// </summary>
        private string GetWhereSql(SqlCommand cmd, string purchaseAgentColumnName)
        {
            return this.GetWhereSql(cmd, purchaseAgentColumnName, false);
        }

        private string GetWhereSql(SqlCommand cmd, string purchaseAgentColumnName, bool isMasterTable)
		{
            string strWhere = this.GetCreditorWhereSql(cmd);

            // Sub-creditor codes are ORed in only when a creditor filter is set and produced text.
            // An empty filter already matches every creditor, so widening it would change nothing.
            // mySubCreditorCode must hold a list whenever the creditor filter is active, since its
            // Count is read.
            if (myCreditorFilter.Type != FilterType.None && strWhere.Length > 0)
            {
                // The parentheses keep the ORed sub-creditor terms from escaping the AND joined on
                // below.
                strWhere = "(" + strWhere + this.OrParamGenerator(mySubCreditorCode, "CreditorCode", cmd) + ")";
            }

            // Holds area, currency, creditor type and agent filters, plus the access filter unless
            // isMasterTable is true.
            string strWhere2 = this.GetOthersWhereSql(cmd, purchaseAgentColumnName, isMasterTable);

            // Both parts are wrapped together in parentheses, so a caller can prefix the result
            // with AND and append further conditions safely.
            if (strWhere.Length != 0 && strWhere2.Length != 0)
            {
                strWhere = "(" + strWhere + " AND " + strWhere2 + ")";
            }
            else if (strWhere.Length == 0 && strWhere2.Length != 0)
            {
                strWhere = strWhere2;
            }

			return strWhere;
		}

        /// <summary>
        /// Only myCreditorFilter goes into this SearchCriteria. That keeps its text separate, so
        /// GetWhereSql can attach the sub-creditor ORs to it alone.
        /// </summary>
        private string GetCreditorWhereSql(SqlCommand cmd)
        {
            SearchCriteria searchCriteria = new SearchCriteria();
            searchCriteria.AddFilter(myCreditorFilter);
            return searchCriteria.BuildSQL(cmd);
        }

        /// <summary>
        /// Builds the non-creditor part of the WHERE text. The four report filters come from
        /// SearchCriteria. The user's purchase-agent access restriction comes from FilterAgent,
        /// applied to the column the caller names, so each query can restrict either the document's
        /// agent or the creditor's agent.
        /// </summary>
        private string GetOthersWhereSql(SqlCommand cmd, string purchaseAgentColumnName, bool isMasterTable)
        {
            SearchCriteria searchCriteria = new SearchCriteria();
            searchCriteria.AddFilter(myAreaFilter);
            searchCriteria.AddFilter(myCurrencyFilter);
            searchCriteria.AddFilter(myCreditorTypeFilter);
            searchCriteria.AddFilter(myPurchaseAgentFilter);
            string strFilter = searchCriteria.BuildSQL(cmd);
            
            string agentFilterString = string.Empty;
            // Master-table queries skip the access restriction, so creditor master data is not
            // hidden by it.
            if (!isMasterTable)
            {
                // The column name decides which agent is checked, for example A.PurchaseAgent for
                // the document or Creditor.PurchaseAgent for the creditor. Its parameters are
                // added to the same cmd.
                agentFilterString = UserAuthentication.GetOrCreate(myDBSetting).FilterAgent.BuildPurchaseAgentSQL(cmd, purchaseAgentColumnName);
            }

            // Joins the report filters and the access filter with AND, returns whichever one is
            // present when only one is, and returns an empty string when neither produced text.
            if (strFilter.Length > 0)
            {
                if (agentFilterString.Length > 0)
                {
                    strFilter += " AND " + agentFilterString;
                }
                return strFilter;
            }
            else if (agentFilterString.Length > 0)
            {
                return agentFilterString;
            }
            else
            {
                return "";
            }
           
        }

        private string OrParamGenerator(ArrayList item, string name, SqlCommand cmd)
        {
            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            for (int i = 0; i < item.Count; i++)
            {
                // Parameter names depend only on name and position. Calling this twice on one
                // command with the same name would add the same parameter name twice.
                string paramName = "@" + name + i;

                // The compared column is Creditor.AccNo whatever name is passed; name only affects
                // the parameter names.
                sb.Append(" OR Creditor.AccNo = " + paramName);
                cmd.Parameters.AddWithValue(paramName, item[i].ToString());
            }

            return sb.ToString();
        }

        /// <summary>
        /// Builds an extra condition for the knock-off offset rows. The first part is the full
        /// report filter with the access filter applied to columnNameIn. The second part keeps rows
        /// where columnNameNotIn is null or outside the user's allowed agents. Example with
        /// columnNameIn C.PurchaseAgent and columnNameNotIn Creditor.PurchaseAgent: it selects
        /// knock-offs whose invoice agent is allowed while the creditor's agent is not.
        /// </summary>
        private string GetSqlFilterAgent(string columnNameIn, string columnNameNotIn)
        {
            // Both parts are built on throwaway commands. Only their text is kept, so any
            // parameter names in it must already exist on the command that finally runs the query.
            string in1String = this.GetWhereSql(new SqlCommand(), columnNameIn);

            string in2String = UserAuthentication.GetOrCreate(myDBSetting).FilterAgent.BuildPurchaseAgentSQL(new SqlCommand(), columnNameNotIn);
            // Turns the access filter into its opposite by text replacement. This works only while
            // BuildPurchaseAgentSQL writes the exact form "column IN ("; any other form passes
            // through unchanged and stays an IN test.
            in2String = in2String.Replace(columnNameNotIn + " IN (", columnNameNotIn + " NOT IN (");

            // When either part is empty, " AND 1=0 " is returned instead, which keeps every row of
            // the knock-off part it is appended to out of the result.
            if (in1String.Length > 0 && in2String.Length > 0)
            {
                return " AND " + in1String + "AND (" + columnNameNotIn + " IS NULL OR " + in2String + ") ";
            }
            else
            {
                return " AND 1=0 ";
            }
        }

		protected override void QueryBalanceBF()
		{
			// open the connection			
			SqlConnection conn = new SqlConnection(myDBSetting.ConnectionString);
			SqlCommand cmd = new SqlCommand();
			cmd.Connection = conn;
			

			// build where sql
			string purchaseAgentFilter = GetWhereSql(cmd, "A.PurchaseAgent");
            // Filters on the invoice or debit note's own agent. The parameters go onto cmd, which
            // runs the final query.
            if (purchaseAgentFilter.Length != 0)
            {
                purchaseAgentFilter = "AND " + purchaseAgentFilter;
            }

            // Same filters, but with the agent test on the creditor. It is built on a throwaway
            // command, so its text runs on cmd using only the parameters the previous call already
            // added there.
            string creditorFilter = GetWhereSql(new SqlCommand(), "Creditor.PurchaseAgent");
			if (creditorFilter.Length != 0)
            {
                creditorFilter = "AND " + creditorFilter;
            }

            // Two mirrored offset conditions for the purchase filter block below.
            // creditorFilterSql keeps knock-offs whose invoice or debit note agent is allowed but
            // whose creditor agent is not. creditorFilterSql2 keeps those whose creditor agent is
            // allowed but whose invoice or debit note agent is not.
            string creditorFilterSql = this.GetSqlFilterAgent("C.PurchaseAgent", "Creditor.PurchaseAgent");
            string creditorFilterSql2 = this.GetSqlFilterAgent("Creditor.PurchaseAgent", "C.PurchaseAgent");

            // Date tests written as string.Format templates, so the same test can be applied to
            // alias A or alias C. The literal text must not contain other braces, or Format would
            // fail.
            string invoiceDateName = "{0}.DocDate < @FromDate ";
            string invoiceDateName2 = "{0}.DocDate >= @FromDate ";
            string invoiceDateName3 = "{0}.DocDate <= @ToDate ";
            // With IsUseDocDate2, a document's DocDate2 is used when set and DocDate otherwise.
            // Example: DocDate two days before @FromDate and DocDate2 one day after gives a date
            // after @FromDate, so the document leaves the brought-forward total and is counted in
            // the period instead.
            if (this.IsUseDocDate2)
            {
                invoiceDateName = "ISNULL({0}.DocDate2, {0}.DocDate) < @FromDate ";
                invoiceDateName2 = "ISNULL({0}.DocDate2, {0}.DocDate) >= @FromDate ";
                invoiceDateName3 = "ISNULL({0}.DocDate2, {0}.DocDate) <= @ToDate ";
            }

            string sql = "";
            // Foreign-only mode returns just CreditorCode and Amount. Each part is pre-summed per
            // creditor with GROUP BY, and only rows with a positive amount and Cancelled = 'F'
            // count.
            if (myMultiCurrencyMethod != MultiCurrencyMethod.LocalCurrencyByDocument)
            {
                // Sign rules: invoices, debit notes and refunds are positive; payments, credit
                // notes and contras are negative. The last two parts handle cheques dated before
                // @FromDate but returned on or after it. Their returned amount is subtracted again
                // for payments and added again for refunds. QueryMainTransaction lists the same
                // cheques as RCHQ or RFRQ lines when the return falls inside the period. Example:
                // invoice 1000 and payment 400, both before @FromDate, give rows 1000 and -400.
                sql =
                    "SELECT A.CreditorCode, SUM(A.NetTotal) As Amount FROM APInvoice A " +
                    "INNER JOIN Creditor ON A.CreditorCode = Creditor.AccNo " +
                    "WHERE " + string.Format(invoiceDateName, "A") + purchaseAgentFilter + "AND A.NetTotal > 0 AND A.Cancelled = 'F' " +
                    "GROUP BY A.CreditorCode " +
                    "UNION ALL " +
                    "SELECT A.CreditorCode, SUM(A.NetTotal) As Amount FROM APDN A " +
                    "INNER JOIN Creditor ON A.CreditorCode = Creditor.AccNo " +
                    "WHERE " + string.Format(invoiceDateName, "A") + purchaseAgentFilter + "AND A.NetTotal > 0 AND A.Cancelled = 'F' " +
                    "GROUP BY A.CreditorCode " +
                    "UNION ALL " +
                    "SELECT A.CreditorCode, SUM(A.PaymentAmt) As Amount FROM APRefund A " +
                    "INNER JOIN Creditor ON A.CreditorCode = Creditor.AccNo " +
                    "WHERE A.DocDate < @FromDate " + creditorFilter + "AND A.PaymentAmt > 0 AND A.Cancelled = 'F' " +
                    "GROUP BY A.CreditorCode " +
                    "UNION ALL " +
                    "SELECT A.CreditorCode, -SUM(A.PaymentAmt) As Amount FROM APPayment A " +
                    "INNER JOIN Creditor ON A.CreditorCode = Creditor.AccNo " +
                    "WHERE A.DocDate < @FromDate " + creditorFilter + "AND A.PaymentAmt > 0 AND A.Cancelled = 'F' " +
                    "GROUP BY A.CreditorCode " +
                    "UNION ALL " +
                    "SELECT A.CreditorCode, -SUM(A.NetTotal) As Amount FROM APCN A " +
                    "INNER JOIN Creditor ON A.CreditorCode = Creditor.AccNo " +
                    "WHERE " + string.Format(invoiceDateName, "A") + creditorFilter + "AND A.NetTotal > 0 AND A.Cancelled = 'F' " +
                    "GROUP BY A.CreditorCode " +
                    "UNION ALL " +
                    "SELECT A.CreditorCode, -SUM(A.NetTotal) As Amount FROM ARAPContra A " +
                    "INNER JOIN Creditor ON A.CreditorCode = Creditor.AccNo " +
                    "WHERE A.DocDate < @FromDate " + creditorFilter + "AND A.NetTotal > 0 AND A.Cancelled = 'F' " +
                    "GROUP BY A.CreditorCode " +
                    "UNION ALL " +
                    "SELECT A.CreditorCode, -SUM(C.CreditorPaymentAmt) As Amount FROM APPayment A " +
                    "INNER JOIN Creditor ON A.CreditorCode = Creditor.AccNo " +
                    "INNER JOIN APPaymentDTL C ON A.DocKey = C.DocKey " +
                    "WHERE C.IsRCHQ = 'T' AND C.RCHQDate >= @FromDate AND A.DocDate < @FromDate " + creditorFilter + "AND C.PaymentAmt > 0 AND A.Cancelled = 'F' " +
                    "GROUP BY A.CreditorCode " +
                    "UNION ALL " +
                    "SELECT A.CreditorCode, SUM(C.CreditorPaymentAmt) As Amount FROM APRefund A " +
                    "INNER JOIN Creditor ON A.CreditorCode = Creditor.AccNo " +
                    "INNER JOIN APRefundDTL C ON A.DocKey = C.DocKey " +
                    "WHERE C.IsRCHQ = 'T' AND C.RCHQDate >= @FromDate AND A.DocDate < @FromDate " + creditorFilter + "AND C.PaymentAmt > 0 AND A.Cancelled = 'F' " +
                    "GROUP BY A.CreditorCode ";
            }
            else
            {
                // Same parts and signs as the foreign-only version, plus LocalAmount. Contras take
                // APLocalNetTotal. Returned cheques are converted as PaymentAmt times the
                // payment's ToHomeRate, so an amount of 100 at rate 4.2 gives a local 420 with the
                // part's sign.
                sql =
                    "SELECT A.CreditorCode, SUM(A.NetTotal) As Amount, SUM(A.LocalNetTotal) AS LocalAmount FROM APInvoice A " +
                    "INNER JOIN Creditor ON A.CreditorCode = Creditor.AccNo " +
                    "WHERE " + string.Format(invoiceDateName, "A") + purchaseAgentFilter + "AND A.NetTotal > 0 AND A.Cancelled = 'F' " +
                    "GROUP BY A.CreditorCode " +
                    "UNION ALL " +
                    "SELECT A.CreditorCode, SUM(A.NetTotal) As Amount, SUM(A.LocalNetTotal) AS LocalAmount FROM APDN A " +
                    "INNER JOIN Creditor ON A.CreditorCode = Creditor.AccNo " +
                    "WHERE " + string.Format(invoiceDateName, "A") + purchaseAgentFilter + "AND A.NetTotal > 0 AND A.Cancelled = 'F' " +
                    "GROUP BY A.CreditorCode " +
                    "UNION ALL " +
                    "SELECT A.CreditorCode, SUM(A.PaymentAmt) As Amount, SUM(A.LocalPaymentAmt) AS LocalAmount FROM APRefund A " +
                    "INNER JOIN Creditor ON A.CreditorCode = Creditor.AccNo " +
                    "WHERE A.DocDate < @FromDate " + creditorFilter + "AND A.PaymentAmt > 0 AND A.Cancelled = 'F' " +
                    "GROUP BY A.CreditorCode " +
                    "UNION ALL " +
                    "SELECT A.CreditorCode, -SUM(A.PaymentAmt) As Amount, -SUM(A.LocalPaymentAmt) AS LocalAmount FROM APPayment A " +
                    "INNER JOIN Creditor ON A.CreditorCode = Creditor.AccNo " +
                    "WHERE A.DocDate < @FromDate " + creditorFilter + "AND A.PaymentAmt > 0 AND A.Cancelled = 'F' " +
                    "GROUP BY A.CreditorCode " +
                    "UNION ALL " +
                    "SELECT A.CreditorCode, -SUM(A.NetTotal) As Amount, -SUM(A.LocalNetTotal) AS LocalAmount FROM APCN A " +
                    "INNER JOIN Creditor ON A.CreditorCode = Creditor.AccNo " +
                    "WHERE " + string.Format(invoiceDateName, "A") + creditorFilter + "AND A.NetTotal > 0 AND A.Cancelled = 'F' " +
                    "GROUP BY A.CreditorCode " +
                    "UNION ALL " +
                    "SELECT A.CreditorCode, -SUM(A.NetTotal) As Amount, -SUM(A.APLocalNetTotal) AS LocalAmount FROM ARAPContra A " +
                    "INNER JOIN Creditor ON A.CreditorCode = Creditor.AccNo " +
                    "WHERE A.DocDate < @FromDate " + creditorFilter + "AND A.NetTotal > 0 AND A.Cancelled = 'F' " +
                    "GROUP BY A.CreditorCode " +
                    "UNION ALL " +
                    "SELECT A.CreditorCode, -SUM(C.CreditorPaymentAmt) As Amount, -SUM(C.PaymentAmt * A.ToHomeRate) AS LocalAmount FROM APPayment A " +
                    "INNER JOIN Creditor ON A.CreditorCode = Creditor.AccNo " +
                    "INNER JOIN APPaymentDTL C ON A.DocKey = C.DocKey " +
                    "WHERE C.IsRCHQ = 'T' AND C.RCHQDate >= @FromDate AND A.DocDate < @FromDate " + creditorFilter + "AND C.PaymentAmt > 0 AND A.Cancelled = 'F' " +
                    "GROUP BY A.CreditorCode " +
                    "UNION ALL " +
                    "SELECT A.CreditorCode, SUM(C.CreditorPaymentAmt) As Amount, SUM(C.PaymentAmt * A.ToHomeRate) AS LocalAmount FROM APRefund A " +
                    "INNER JOIN Creditor ON A.CreditorCode = Creditor.AccNo " +
                    "INNER JOIN APRefundDTL C ON A.DocKey = C.DocKey " +
                    "WHERE C.IsRCHQ = 'T' AND C.RCHQDate >= @FromDate AND A.DocDate < @FromDate " + creditorFilter + "AND C.PaymentAmt > 0 AND A.Cancelled = 'F' " +
                    "GROUP BY A.CreditorCode ";
            }

            // Runs only when the user's purchase-agent access filter is on. Invoices are counted
            // by document agent and payments by creditor agent, so a knock-off can link a counted
            // invoice to an uncounted payment, or the other way round. These rows balance that
            // out.
            if (UserAuthentication.GetOrCreate(myDBSetting).FilterAgent.EnablePurchaseFilter)
            {
                if (myMultiCurrencyMethod != MultiCurrencyMethod.LocalCurrencyByDocument)
                {
                    // First group, which subtracts. It uses knock-offs from payments, credit notes
                    // and contras against invoices and debit notes dated before @FromDate or up to
                    // @ToDate, where the invoice side passes the filter and the creditor side does
                    // not. The string ends with UNION ALL because the adding group is appended
                    // straight after it.
                    sql += 
                            "UNION ALL " +
                            "SELECT A.CreditorCode, -SUM(B.Amount) AS Amount FROM APPayment A " +
                            "INNER JOIN APPaymentKnockOff B ON A.DocKey = B.DocKey " +
                            "INNER JOIN APInvoice C ON B.KnockOffDocKey = C.DocKey " +
                            "INNER JOIN Creditor ON A.CreditorCode = Creditor.AccNo " +						
                            "WHERE ((A.DocDate < @FromDate AND " + string.Format(invoiceDateName, "C") + ") OR (A.DocDate < @FromDate AND " + string.Format(invoiceDateName2, "C") + "AND " + string.Format(invoiceDateName3, "C") + ")) " + creditorFilterSql + "GROUP BY A.CreditorCode " +
                            "UNION ALL " +
                            "SELECT A.CreditorCode, -SUM(B.Amount) AS Amount FROM APPayment A " +
                            "INNER JOIN APPaymentKnockOff B ON A.DocKey = B.DocKey " +
                            "INNER JOIN APDN C ON B.KnockOffDocKey = C.DocKey " +
                            "INNER JOIN Creditor ON A.CreditorCode = Creditor.AccNo " +
                            "WHERE ((A.DocDate < @FromDate AND " + string.Format(invoiceDateName, "C") + ") OR (A.DocDate < @FromDate AND " + string.Format(invoiceDateName2, "C") + "AND " + string.Format(invoiceDateName3, "C") + ")) " + creditorFilterSql + "GROUP BY A.CreditorCode " +
                            "UNION ALL " +
                            "SELECT A.CreditorCode, -SUM(B.Amount) AS Amount FROM APCN A " +
                            "INNER JOIN APCNKnockOff B ON A.DocKey = B.DocKey " +
                            "INNER JOIN APInvoice C ON B.KnockOffDocKey = C.DocKey " +
                            "INNER JOIN Creditor ON A.CreditorCode = Creditor.AccNo " +
                            "WHERE ((" + string.Format(invoiceDateName, "A") + "AND " + string.Format(invoiceDateName, "C") + ") OR (" + string.Format(invoiceDateName, "A") + "AND " + string.Format(invoiceDateName2, "C") + "AND " + string.Format(invoiceDateName3, "C") + "))  " + creditorFilterSql + "GROUP BY A.CreditorCode " +
                            "UNION ALL " +
                            "SELECT A.CreditorCode, -SUM(B.Amount) AS Amount FROM APCN A " +
                            "INNER JOIN APCNKnockOff B ON A.DocKey = B.DocKey " +
                            "INNER JOIN APDN C ON B.KnockOffDocKey = C.DocKey " +
                            "INNER JOIN Creditor ON A.CreditorCode = Creditor.AccNo " +
                            "WHERE ((" + string.Format(invoiceDateName, "A") + "AND " + string.Format(invoiceDateName, "C") + ") OR (" + string.Format(invoiceDateName, "A") + "AND " + string.Format(invoiceDateName2, "C") + "AND " + string.Format(invoiceDateName3, "C") + ")) " + creditorFilterSql + "GROUP BY A.CreditorCode " +
                            "UNION ALL " +
                            "SELECT A.CreditorCode, -SUM(B.Amount) AS Amount FROM ARAPContra A " +
                            "INNER JOIN APContraKnockOff B ON A.DocKey = B.DocKey " +
                            "INNER JOIN APInvoice C ON B.KnockOffDocKey = C.DocKey " +
                            "INNER JOIN Creditor ON A.CreditorCode = Creditor.AccNo " +
                            "WHERE ((A.DocDate < @FromDate AND " + string.Format(invoiceDateName, "C") + ") OR (A.DocDate < @FromDate AND " + string.Format(invoiceDateName2, "C") + "AND " + string.Format(invoiceDateName3, "C") + ")) " + creditorFilterSql + "GROUP BY A.CreditorCode " +
                            "UNION ALL " +
                            "SELECT A.CreditorCode, -SUM(B.Amount) AS Amount FROM ARAPContra A " +
                            "INNER JOIN APContraKnockOff B ON A.DocKey = B.DocKey " +
                            "INNER JOIN APDN C ON B.KnockOffDocKey = C.DocKey " +
                            "INNER JOIN Creditor ON A.CreditorCode = Creditor.AccNo " +
                            "WHERE ((A.DocDate < @FromDate AND " + string.Format(invoiceDateName, "C") + ") OR (A.DocDate < @FromDate AND " + string.Format(invoiceDateName2, "C") + "AND " + string.Format(invoiceDateName3, "C") + ")) " + creditorFilterSql + "GROUP BY A.CreditorCode " +
                            "UNION ALL ";
                    // Second group, which adds. It uses knock-offs where the creditor side passes
                    // and the invoice or debit note side does not. These have no @ToDate bound on
                    // the knocked-off document. Its parts must keep the same column count as the
                    // parts before them, or the UNION ALL fails.
                    sql +=
                            "SELECT A.CreditorCode, SUM(B.Amount) AS Amount FROM APPayment A " +
                            "INNER JOIN APPaymentKnockOff B ON A.DocKey = B.DocKey " +
                            "INNER JOIN APInvoice C ON B.KnockOffDocKey = C.DocKey " +
                            "INNER JOIN Creditor ON A.CreditorCode = Creditor.AccNo " +						
                            "WHERE ((A.DocDate < @FromDate AND " + string.Format(invoiceDateName, "C") + ") OR (A.DocDate < @FromDate AND " + string.Format(invoiceDateName2, "C") + ")) " + creditorFilterSql2 + "GROUP BY A.CreditorCode " +
                            "UNION ALL " +
                            "SELECT A.CreditorCode, SUM(B.Amount) AS Amount FROM APPayment A " +
                            "INNER JOIN APPaymentKnockOff B ON A.DocKey = B.DocKey " +
                            "INNER JOIN APDN C ON B.KnockOffDocKey = C.DocKey " +
                            "INNER JOIN Creditor ON A.CreditorCode = Creditor.AccNo " +
                            "WHERE ((A.DocDate < @FromDate AND " + string.Format(invoiceDateName, "C") + ") OR (A.DocDate < @FromDate AND " + string.Format(invoiceDateName2, "C") + ")) " + creditorFilterSql2 + "GROUP BY A.CreditorCode " +
                            "UNION ALL " +
                            "SELECT A.CreditorCode, SUM(B.Amount) AS Amount FROM APCN A " +
                            "INNER JOIN APCNKnockOff B ON A.DocKey = B.DocKey " +
                            "INNER JOIN APInvoice C ON B.KnockOffDocKey = C.DocKey " +
                            "INNER JOIN Creditor ON A.CreditorCode = Creditor.AccNo " +
                            "WHERE ((" + string.Format(invoiceDateName, "A") + "AND " + string.Format(invoiceDateName, "C") + ") OR (" + string.Format(invoiceDateName, "A") + "AND " + string.Format(invoiceDateName2, "C") + ")) " + creditorFilterSql2 + "GROUP BY A.CreditorCode " +
                            "UNION ALL " +
                            "SELECT A.CreditorCode, SUM(B.Amount) AS Amount FROM APCN A " +
                            "INNER JOIN APCNKnockOff B ON A.DocKey = B.DocKey " +
                            "INNER JOIN APDN C ON B.KnockOffDocKey = C.DocKey " +
                            "INNER JOIN Creditor ON A.CreditorCode = Creditor.AccNo " +
                            "WHERE ((" + string.Format(invoiceDateName, "A") + "AND " + string.Format(invoiceDateName, "C") + ") OR (" + string.Format(invoiceDateName, "A") + "AND " + string.Format(invoiceDateName2, "C") + ")) " + creditorFilterSql2 + "GROUP BY A.CreditorCode " +
                            "UNION ALL " +
                            "SELECT A.CreditorCode, SUM(B.Amount) AS Amount FROM ARAPContra A " +
                            "INNER JOIN APContraKnockOff B ON A.DocKey = B.DocKey " +
                            "INNER JOIN APInvoice C ON B.KnockOffDocKey = C.DocKey " +
                            "INNER JOIN Creditor ON A.CreditorCode = Creditor.AccNo " +
                            "WHERE ((A.DocDate < @FromDate AND " + string.Format(invoiceDateName, "C") + ") OR (A.DocDate < @FromDate AND " + string.Format(invoiceDateName2, "C") + ")) " + creditorFilterSql2 + "GROUP BY A.CreditorCode " +
                            "UNION ALL " +
                            "SELECT A.CreditorCode, SUM(B.Amount) AS Amount FROM ARAPContra A " +
                            "INNER JOIN APContraKnockOff B ON A.DocKey = B.DocKey " +
                            "INNER JOIN APDN C ON B.KnockOffDocKey = C.DocKey " +
                            "INNER JOIN Creditor ON A.CreditorCode = Creditor.AccNo " +
                            "WHERE ((A.DocDate < @FromDate AND " + string.Format(invoiceDateName, "C") + ") OR (A.DocDate < @FromDate AND " + string.Format(invoiceDateName2, "C") + ")) " + creditorFilterSql2 + "GROUP BY A.CreditorCode ";
                }
                else
                {
                    // Local-currency form of the subtracting group. It sums the knock-off detail
                    // rows, taking Amount from D together with the local payment, credit note or
                    // contra amount. That gives the three columns the local parts above return.
                    sql +=
                            "UNION ALL " +
                            "SELECT A.CreditorCode, -SUM(D.Amount) AS Amount, -SUM(D.LocalPaymentAmt) AS LocalAmount FROM APPayment A " +
                            "INNER JOIN APPaymentKnockOff B ON A.DocKey = B.DocKey " +
                            "INNER JOIN APInvoice C ON B.KnockOffDocKey = C.DocKey " +
                            "INNER JOIN APPaymentKnockOffDetail D ON B.KnockOffKey = D.KnockOffKey " +
                            "INNER JOIN Creditor ON A.CreditorCode = Creditor.AccNo " +						
                            "WHERE ((A.DocDate < @FromDate AND " + string.Format(invoiceDateName, "C") + ") OR (A.DocDate < @FromDate AND " + string.Format(invoiceDateName2, "C") + "AND " + string.Format(invoiceDateName3, "C") + ")) " + creditorFilterSql + "GROUP BY A.CreditorCode " +
                            "UNION ALL " +
                            "SELECT A.CreditorCode, -SUM(D.Amount) AS Amount, -SUM(D.LocalPaymentAmt) AS LocalAmount FROM APPayment A " +
                            "INNER JOIN APPaymentKnockOff B ON A.DocKey = B.DocKey " +
                            "INNER JOIN APDN C ON B.KnockOffDocKey = C.DocKey " +
                            "INNER JOIN APPaymentKnockOffDetail D ON B.KnockOffKey = D.KnockOffKey " +
                            "INNER JOIN Creditor ON A.CreditorCode = Creditor.AccNo " +
                            "WHERE ((A.DocDate < @FromDate AND " + string.Format(invoiceDateName, "C") + ") OR (A.DocDate < @FromDate AND " + string.Format(invoiceDateName2, "C") + "AND " + string.Format(invoiceDateName3, "C") + ")) " + creditorFilterSql + "GROUP BY A.CreditorCode " +
                            "UNION ALL " +
                            "SELECT A.CreditorCode, -SUM(D.Amount) AS Amount, -SUM(D.LocalCNAmt) AS LocalAmount FROM APCN A " +
                            "INNER JOIN APCNKnockOff B ON A.DocKey = B.DocKey " +
                            "INNER JOIN APInvoice C ON B.KnockOffDocKey = C.DocKey " +
                            "INNER JOIN APCNKnockOffDetail D ON B.KnockOffKey = D.KnockOffKey " +
                            "INNER JOIN Creditor ON A.CreditorCode = Creditor.AccNo " +						
                            "WHERE ((" + string.Format(invoiceDateName, "A") + "AND " + string.Format(invoiceDateName, "C") + ") OR (" + string.Format(invoiceDateName, "A") + "AND " + string.Format(invoiceDateName2, "C") + "AND " + string.Format(invoiceDateName3, "C") + "))  " + creditorFilterSql + "GROUP BY A.CreditorCode " +
                            "UNION ALL " +
                            "SELECT A.CreditorCode, -SUM(D.Amount) AS Amount, -SUM(D.LocalCNAmt) AS LocalAmount FROM APCN A " +
                            "INNER JOIN APCNKnockOff B ON A.DocKey = B.DocKey " +
                            "INNER JOIN APDN C ON B.KnockOffDocKey = C.DocKey " +
                            "INNER JOIN APCNKnockOffDetail D ON B.KnockOffKey = D.KnockOffKey " +
                            "INNER JOIN Creditor ON A.CreditorCode = Creditor.AccNo " +
                            "WHERE ((" + string.Format(invoiceDateName, "A") + "AND " + string.Format(invoiceDateName, "C") + ") OR (" + string.Format(invoiceDateName, "A") + "AND " + string.Format(invoiceDateName2, "C") + "AND " + string.Format(invoiceDateName3, "C") + ")) " + creditorFilterSql + "GROUP BY A.CreditorCode " +
                            "UNION ALL " +
                            "SELECT A.CreditorCode, -SUM(D.Amount) AS Amount, -SUM(D.LocalContraAmt) AS LocalAmount FROM ARAPContra A " +
                            "INNER JOIN APContraKnockOff B ON A.DocKey = B.DocKey " +
                            "INNER JOIN APInvoice C ON B.KnockOffDocKey = C.DocKey " +
                            "INNER JOIN APContraKnockOffDetail D ON B.KnockOffKey = D.KnockOffKey " +
                            "INNER JOIN Creditor ON A.CreditorCode = Creditor.AccNo " +						
                            "WHERE ((A.DocDate < @FromDate AND " + string.Format(invoiceDateName, "C") + ") OR (A.DocDate < @FromDate AND " + string.Format(invoiceDateName2, "C") + "AND " + string.Format(invoiceDateName3, "C") + ")) " + creditorFilterSql + "GROUP BY A.CreditorCode " +
                            "UNION ALL " +
                            "SELECT A.CreditorCode, -SUM(D.Amount) AS Amount, -SUM(D.LocalContraAmt) AS LocalAmount FROM ARAPContra A " +
                            "INNER JOIN APContraKnockOff B ON A.DocKey = B.DocKey " +
                            "INNER JOIN APDN C ON B.KnockOffDocKey = C.DocKey " +
                            "INNER JOIN APContraKnockOffDetail D ON B.KnockOffKey = D.KnockOffKey " +
                            "INNER JOIN Creditor ON A.CreditorCode = Creditor.AccNo " +						
                            "WHERE ((A.DocDate < @FromDate AND " + string.Format(invoiceDateName, "C") + ") OR (A.DocDate < @FromDate AND " + string.Format(invoiceDateName2, "C") + "AND " + string.Format(invoiceDateName3, "C") + ")) " + creditorFilterSql + "GROUP BY A.CreditorCode " +
                            "UNION ALL ";
                    // Local-currency form of the adding group, with the same joins and
                    // creditorFilterSql2. Signs are the reverse of the block above.
                    sql +=
                            "SELECT A.CreditorCode, SUM(D.Amount) AS Amount, SUM(D.LocalPaymentAmt) AS LocalAmount FROM APPayment A " +
                            "INNER JOIN APPaymentKnockOff B ON A.DocKey = B.DocKey " +
                            "INNER JOIN APInvoice C ON B.KnockOffDocKey = C.DocKey " +
                            "INNER JOIN APPaymentKnockOffDetail D ON B.KnockOffKey = D.KnockOffKey " +
                            "INNER JOIN Creditor ON A.CreditorCode = Creditor.AccNo " +						
                            "WHERE ((A.DocDate < @FromDate AND " + string.Format(invoiceDateName, "C") + ") OR (A.DocDate < @FromDate AND " + string.Format(invoiceDateName2, "C") + ")) " + creditorFilterSql2 + "GROUP BY A.CreditorCode " +
                            "UNION ALL " +
                            "SELECT A.CreditorCode, SUM(D.Amount) AS Amount, SUM(D.LocalPaymentAmt) AS LocalAmount FROM APPayment A " +
                            "INNER JOIN APPaymentKnockOff B ON A.DocKey = B.DocKey " +
                            "INNER JOIN APDN C ON B.KnockOffDocKey = C.DocKey " +
                            "INNER JOIN APPaymentKnockOffDetail D ON B.KnockOffKey = D.KnockOffKey " +
                            "INNER JOIN Creditor ON A.CreditorCode = Creditor.AccNo " +
                            "WHERE ((A.DocDate < @FromDate AND " + string.Format(invoiceDateName, "C") + ") OR (A.DocDate < @FromDate AND " + string.Format(invoiceDateName2, "C") + ")) " + creditorFilterSql2 + "GROUP BY A.CreditorCode " +
                            "UNION ALL " +
                            "SELECT A.CreditorCode, SUM(D.Amount) AS Amount, SUM(D.LocalCNAmt) AS LocalAmount FROM APCN A " +
                            "INNER JOIN APCNKnockOff B ON A.DocKey = B.DocKey " +
                            "INNER JOIN APInvoice C ON B.KnockOffDocKey = C.DocKey " +
                            "INNER JOIN APCNKnockOffDetail D ON B.KnockOffKey = D.KnockOffKey " +
                            "INNER JOIN Creditor ON A.CreditorCode = Creditor.AccNo " +						
                            "WHERE ((" + string.Format(invoiceDateName, "A") + "AND " + string.Format(invoiceDateName, "C") + ") OR (" + string.Format(invoiceDateName, "A") + "AND " + string.Format(invoiceDateName2, "C") + ")) " + creditorFilterSql2 + "GROUP BY A.CreditorCode " +
                            "UNION ALL " +
                            "SELECT A.CreditorCode, SUM(D.Amount) AS Amount, SUM(D.LocalCNAmt) AS LocalAmount FROM APCN A " +
                            "INNER JOIN APCNKnockOff B ON A.DocKey = B.DocKey " +
                            "INNER JOIN APDN C ON B.KnockOffDocKey = C.DocKey " +
                            "INNER JOIN APCNKnockOffDetail D ON B.KnockOffKey = D.KnockOffKey " +
                            "INNER JOIN Creditor ON A.CreditorCode = Creditor.AccNo " +
                            "WHERE ((" + string.Format(invoiceDateName, "A") + "AND " + string.Format(invoiceDateName, "C") + ") OR (" + string.Format(invoiceDateName, "A") + "AND " + string.Format(invoiceDateName2, "C") + ")) " + creditorFilterSql2 + "GROUP BY A.CreditorCode " +
                            "UNION ALL " +
                            "SELECT A.CreditorCode, SUM(D.Amount) AS Amount, SUM(D.LocalContraAmt) AS LocalAmount FROM ARAPContra A " +
                            "INNER JOIN APContraKnockOff B ON A.DocKey = B.DocKey " +
                            "INNER JOIN APInvoice C ON B.KnockOffDocKey = C.DocKey " +
                            "INNER JOIN APContraKnockOffDetail D ON B.KnockOffKey = D.KnockOffKey " +
                            "INNER JOIN Creditor ON A.CreditorCode = Creditor.AccNo " +						
                            "WHERE ((A.DocDate < @FromDate AND " + string.Format(invoiceDateName, "C") + ") OR (A.DocDate < @FromDate AND " + string.Format(invoiceDateName2, "C") + ")) " + creditorFilterSql2 + "GROUP BY A.CreditorCode " +
                            "UNION ALL " +
                            "SELECT A.CreditorCode, SUM(D.Amount) AS Amount, SUM(D.LocalContraAmt) AS LocalAmount FROM ARAPContra A " +
                            "INNER JOIN APContraKnockOff B ON A.DocKey = B.DocKey " +
                            "INNER JOIN APDN C ON B.KnockOffDocKey = C.DocKey " +
                            "INNER JOIN APContraKnockOffDetail D ON B.KnockOffKey = D.KnockOffKey " +
                            "INNER JOIN Creditor ON A.CreditorCode = Creditor.AccNo " +						
                            "WHERE ((A.DocDate < @FromDate AND " + string.Format(invoiceDateName, "C") + ") OR (A.DocDate < @FromDate AND " + string.Format(invoiceDateName2, "C") + ")) " + creditorFilterSql2 + "GROUP BY A.CreditorCode ";
                }

                // @ToDate is needed only by these knock-off parts, so it is added to cmd only when
                // they are appended. @FromDate is added just before the fill.
                cmd.Parameters.AddWithValue("@ToDate", myToDate);
            }
            
            // gain-loss amount bf
            #region GainLoss BF
            SqlCommand cmdDocAgentGainLossBF = null;
            // Both commands stay null outside LocalCurrencyByDocument mode. The fill and
            // key-setting code below runs only under the same test, so they are never used while
            // null.
            SqlCommand cmdCreditorAgentGainLossBF = null;
            if (myMultiCurrencyMethod == MultiCurrencyMethod.LocalCurrencyByDocument)
            {
                // Each gain/loss query gets its own command, so the parameters added by its
                // GetWhereSql call do not clash with those already on cmd. Both share conn and run
                // while it is open.
                cmdDocAgentGainLossBF = new SqlCommand();
                cmdDocAgentGainLossBF.Connection = conn;

                cmdCreditorAgentGainLossBF = new SqlCommand();
                cmdCreditorAgentGainLossBF.Connection = conn;

                // Gain/loss on invoices and debit notes is filtered by the document's agent,
                // through alias B.
                string purchaseAgentFilter2 = GetWhereSql(cmdDocAgentGainLossBF, "B.PurchaseAgent");
                if (purchaseAgentFilter2.Length != 0)
                {
                    purchaseAgentFilter2 = "AND " + purchaseAgentFilter2;
                }

                // Gain/loss on payments, refunds, credit notes and contras is filtered by the
                // creditor's agent.
                string creditorFilter2 = GetWhereSql(cmdCreditorAgentGainLossBF, "Creditor.PurchaseAgent");
                if (creditorFilter2.Length != 0)
                {
                    creditorFilter2 = "AND " + creditorFilter2;
                }

                // Sums gain/loss dated before @FromDate per creditor for invoices and debit notes.
                // It uses revaluation amounts plus unrealized amounts. The unrealized rows appear
                // twice with identical conditions and opposite signs, so for each creditor they
                // cancel out in this total. Only rows with non-zero GainLoss count.
                string sqlGainLossBF =
                    "SELECT A.CreditorCode, SUM(A.GainLoss) AS TotalBFGainLoss " +
                    "FROM (" +
                    "SELECT A.AccNo AS CreditorCode, A.GainLoss FROM FCRevalueDocument A " +
                    "INNER JOIN Creditor ON A.AccNo = Creditor.AccNo " +
                    "INNER JOIN APInvoice B ON A.DocKey = B.DocKey " +
                    "INNER JOIN FCRevalue C ON A.FCRevalueKey = C.FCRevalueKey " +
                    "WHERE A.Category = 'AP' AND A.DocType = 'PB' AND C.DocDate < @FromDate AND A.GainLoss != 0 " + purchaseAgentFilter2 +
                    "UNION ALL " +
                    "SELECT A.AccNo AS CreditorCode, A.GainLoss FROM FCRevalueDocument A " +
                    "INNER JOIN Creditor ON A.AccNo = Creditor.AccNo " +
                    "INNER JOIN APDN B ON A.DocKey = B.DocKey " +
                    "INNER JOIN FCRevalue C ON A.FCRevalueKey = C.FCRevalueKey " +
                    "WHERE A.Category = 'AP' AND A.DocType = 'PD' AND C.DocDate < @FromDate AND A.GainLoss != 0 " + purchaseAgentFilter2 +
                    "UNION ALL " +
                    "SELECT A.AccNo AS CreditorCode, A.GainLoss FROM UnrealizedGainLossDocument A " +
                    "INNER JOIN Creditor ON A.AccNo = Creditor.AccNo " +
                    "INNER JOIN APInvoice B ON A.DocKey = B.DocKey " +
                    "INNER JOIN UnrealizedGainLoss C ON A.UnrealizedGainLossKey = C.UnrealizedGainLossKey " +
                    "WHERE A.Category = 'AP' AND A.DocType = 'PB' AND C.DocDate < @FromDate AND A.GainLoss != 0 " + purchaseAgentFilter2 +
                    "UNION ALL " +
                    "SELECT A.AccNo AS CreditorCode, A.GainLoss FROM UnrealizedGainLossDocument A " +
                    "INNER JOIN Creditor ON A.AccNo = Creditor.AccNo " +
                    "INNER JOIN APDN B ON A.DocKey = B.DocKey " +
                    "INNER JOIN UnrealizedGainLoss C ON A.UnrealizedGainLossKey = C.UnrealizedGainLossKey " +
                    "WHERE A.Category = 'AP' AND A.DocType = 'PD' AND C.DocDate < @FromDate AND A.GainLoss != 0 " + purchaseAgentFilter2 +
                    "UNION ALL " +
                    "SELECT A.AccNo AS CreditorCode, -A.GainLoss AS GainLoss FROM UnrealizedGainLossDocument A " +
                    "INNER JOIN Creditor ON A.AccNo = Creditor.AccNo " +
                    "INNER JOIN APInvoice B ON A.DocKey = B.DocKey " +
                    "INNER JOIN UnrealizedGainLoss C ON A.UnrealizedGainLossKey = C.UnrealizedGainLossKey " +
                    "WHERE A.Category = 'AP' AND A.DocType = 'PB' AND C.DocDate < @FromDate AND A.GainLoss != 0 " + purchaseAgentFilter2 +
                    "UNION ALL " +
                    "SELECT A.AccNo AS CreditorCode, -A.GainLoss AS GainLoss FROM UnrealizedGainLossDocument A " +
                    "INNER JOIN Creditor ON A.AccNo = Creditor.AccNo " +
                    "INNER JOIN APDN B ON A.DocKey = B.DocKey " +
                    "INNER JOIN UnrealizedGainLoss C ON A.UnrealizedGainLossKey = C.UnrealizedGainLossKey " +
                    "WHERE A.Category = 'AP' AND A.DocType = 'PD' AND C.DocDate < @FromDate AND A.GainLoss != 0 " + purchaseAgentFilter2 +
                    ") A " +
                    "GROUP BY A.CreditorCode ";
                
                // Same summing for payments, refunds, credit notes and contras, plus realized
                // gain/loss from knock-offs with GainLossDate before @FromDate. Example: local
                // invoice 420 against local payment 410 gives 10; equal local amounts are skipped.
                // Some parts test GainLoss != 0 in the join's ON clause instead of the WHERE,
                // which has the same effect on an INNER JOIN.
                string sqlCreditorAgentGainLossBF =
                    "SELECT A.CreditorCode, SUM(A.GainLoss) AS TotalBFGainLoss " +
                    "FROM (" +
                    "SELECT A.AccNo AS CreditorCode, A.GainLoss FROM FCRevalueDocument A " +
                    "INNER JOIN Creditor ON A.AccNo = Creditor.AccNo " +
                    "INNER JOIN APPayment B ON A.DocKey = B.DocKey " +
                    "INNER JOIN FCRevalue C ON A.FCRevalueKey = C.FCRevalueKey " +
                    "WHERE A.Category = 'AP' AND A.DocType = 'PP' AND C.DocDate < @FromDate AND A.GainLoss != 0 " + creditorFilter2 +
                    "UNION ALL " +
                    "SELECT A.AccNo AS CreditorCode, A.GainLoss FROM FCRevalueDocument A " +
                    "INNER JOIN Creditor ON A.AccNo = Creditor.AccNo " +
                    "INNER JOIN APRefund B ON A.DocKey = B.DocKey " +
                    "INNER JOIN FCRevalue C ON A.FCRevalueKey = C.FCRevalueKey " +
                    "WHERE A.Category = 'AP' AND A.DocType = 'PF' AND C.DocDate < @FromDate AND A.GainLoss != 0 " + creditorFilter2 +
                    "UNION ALL " +
                    "SELECT A.AccNo AS CreditorCode, A.GainLoss FROM FCRevalueDocument A " +
                    "INNER JOIN Creditor ON A.AccNo = Creditor.AccNo AND A.GainLoss != 0 " +
                    "INNER JOIN APCN B ON A.DocKey = B.DocKey " +
                    "INNER JOIN FCRevalue C ON A.FCRevalueKey = C.FCRevalueKey " +
                    "WHERE A.Category = 'AP' AND A.DocType = 'PC' AND C.DocDate < @FromDate " + creditorFilter2 +
                    "UNION ALL " +
                    "SELECT A.AccNo AS CreditorCode, A.GainLoss FROM FCRevalueDocument A " +
                    "INNER JOIN Creditor ON A.AccNo = Creditor.AccNo AND A.GainLoss != 0 " +
                    "INNER JOIN ARAPContra B ON A.DocKey = B.DocKey " +
                    "INNER JOIN FCRevalue C ON A.FCRevalueKey = C.FCRevalueKey " +
                    "WHERE A.Category = 'AP' AND A.DocType = 'CT' AND C.DocDate < @FromDate " + creditorFilter2 +
                    "UNION ALL " +
                    "SELECT C.CreditorCode, (B.LocalInvoiceAmt - B.LocalPaymentAmt) AS GainLoss FROM APPaymentKnockOff A " +
                    "INNER JOIN APPaymentKnockOffDetail B ON A.KnockOffKey = B.KnockOffKey " +
                    "INNER JOIN APPayment C ON A.DocKey = C.DocKey " +
                    "INNER JOIN Creditor ON C.CreditorCode = Creditor.AccNo " +
                    "WHERE B.LocalPaymentAmt != B.LocalInvoiceAmt AND A.GainLossDate < @FromDate " + creditorFilter2 +
                    "UNION ALL " +
                    "SELECT C.CreditorCode, (B.LocalInvoiceAmt - B.LocalCNAmt) AS GainLoss FROM APCNKnockOff A " +
                    "INNER JOIN APCNKnockOffDetail B ON A.KnockOffKey = B.KnockOffKey " +
                    "INNER JOIN APCN C ON A.DocKey = C.DocKey " +
                    "INNER JOIN Creditor ON C.CreditorCode = Creditor.AccNo " +
                    "WHERE B.LocalCNAmt != B.LocalInvoiceAmt AND A.GainLossDate < @FromDate " + creditorFilter2 +
                    "UNION ALL " +
                    "SELECT C.CreditorCode, (B.LocalRefundAmt - B.LocalPaymentAmt) AS GainLoss FROM APRefundKnockOff A " +
                    "INNER JOIN APRefundKnockOffDetail B ON A.KnockOffKey = B.KnockOffKey " +
                    "INNER JOIN APRefund C ON A.DocKey = C.DocKey " +
                    "INNER JOIN Creditor ON C.CreditorCode = Creditor.AccNo " +
                    "WHERE B.LocalRefundAmt != B.LocalPaymentAmt AND A.GainLossDate < @FromDate " + creditorFilter2 +
                    "UNION ALL " +
                    "SELECT C.CreditorCode, (B.LocalInvoiceAmt - B.LocalContraAmt) AS GainLoss FROM APContraKnockOff A " +
                    "INNER JOIN APContraKnockOffDetail B ON A.KnockOffKey = B.KnockOffKey " +
                    "INNER JOIN ARAPContra C ON A.DocKey = C.DocKey " +
                    "INNER JOIN Creditor ON C.CreditorCode = Creditor.AccNo " +
                    "WHERE B.LocalContraAmt != B.LocalInvoiceAmt AND A.GainLossDate < @FromDate " + creditorFilter2 +
                    "UNION ALL " +
                    "SELECT A.AccNo AS CreditorCode, A.GainLoss FROM UnrealizedGainLossDocument A " +
                    "INNER JOIN Creditor ON A.AccNo = Creditor.AccNo " +
                    "INNER JOIN APPayment B ON A.DocKey = B.DocKey " +
                    "INNER JOIN UnrealizedGainLoss C ON A.UnrealizedGainLossKey = C.UnrealizedGainLossKey " +
                    "WHERE A.Category = 'AP' AND A.DocType = 'PP' AND C.DocDate < @FromDate AND A.GainLoss != 0 " + creditorFilter2 +
                    "UNION ALL " +
                    "SELECT A.AccNo AS CreditorCode, A.GainLoss FROM UnrealizedGainLossDocument A " +
                    "INNER JOIN Creditor ON A.AccNo = Creditor.AccNo " +
                    "INNER JOIN APRefund B ON A.DocKey = B.DocKey " +
                    "INNER JOIN UnrealizedGainLoss C ON A.UnrealizedGainLossKey = C.UnrealizedGainLossKey " +
                    "WHERE A.Category = 'AP' AND A.DocType = 'PF' AND C.DocDate < @FromDate AND A.GainLoss != 0 " + creditorFilter2 +
                    "UNION ALL " +
                    "SELECT A.AccNo AS CreditorCode, A.GainLoss FROM UnrealizedGainLossDocument A " +
                    "INNER JOIN Creditor ON A.AccNo = Creditor.AccNo AND A.GainLoss != 0 " +
                    "INNER JOIN APCN B ON A.DocKey = B.DocKey " +
                    "INNER JOIN UnrealizedGainLoss C ON A.UnrealizedGainLossKey = C.UnrealizedGainLossKey " +
                    "WHERE A.Category = 'AP' AND A.DocType = 'PC' AND C.DocDate < @FromDate " + creditorFilter2 +
                    "UNION ALL " +
                    "SELECT A.AccNo AS CreditorCode, A.GainLoss FROM UnrealizedGainLossDocument A " +
                    "INNER JOIN Creditor ON A.AccNo = Creditor.AccNo AND A.GainLoss != 0 " +
                    "INNER JOIN ARAPContra B ON A.DocKey = B.DocKey " +
                    "INNER JOIN UnrealizedGainLoss C ON A.UnrealizedGainLossKey = C.UnrealizedGainLossKey " +
                    "WHERE A.Category = 'AP' AND A.DocType = 'CT' AND C.DocDate < @FromDate " + creditorFilter2 +
                    "UNION ALL " +
                    "SELECT A.AccNo AS CreditorCode, -A.GainLoss AS GainLoss FROM UnrealizedGainLossDocument A " +
                    "INNER JOIN Creditor ON A.AccNo = Creditor.AccNo " +
                    "INNER JOIN APPayment B ON A.DocKey = B.DocKey " +
                    "INNER JOIN UnrealizedGainLoss C ON A.UnrealizedGainLossKey = C.UnrealizedGainLossKey " +
                    "WHERE A.Category = 'AP' AND A.DocType = 'PP' AND C.DocDate < @FromDate AND A.GainLoss != 0 " + creditorFilter2 +
                    "UNION ALL " +
                    "SELECT A.AccNo AS CreditorCode, -A.GainLoss AS GainLoss FROM UnrealizedGainLossDocument A " +
                    "INNER JOIN Creditor ON A.AccNo = Creditor.AccNo " +
                    "INNER JOIN APRefund B ON A.DocKey = B.DocKey " +
                    "INNER JOIN UnrealizedGainLoss C ON A.UnrealizedGainLossKey = C.UnrealizedGainLossKey " +
                    "WHERE A.Category = 'AP' AND A.DocType = 'PF' AND C.DocDate < @FromDate AND A.GainLoss != 0 " + creditorFilter2 +
                    "UNION ALL " +
                    "SELECT A.AccNo AS CreditorCode, -A.GainLoss AS GainLoss FROM UnrealizedGainLossDocument A " +
                    "INNER JOIN Creditor ON A.AccNo = Creditor.AccNo AND A.GainLoss != 0 " +
                    "INNER JOIN APCN B ON A.DocKey = B.DocKey " +
                    "INNER JOIN UnrealizedGainLoss C ON A.UnrealizedGainLossKey = C.UnrealizedGainLossKey " +
                    "WHERE A.Category = 'AP' AND A.DocType = 'PC' AND C.DocDate < @FromDate " + creditorFilter2 +
                    "UNION ALL " +
                    "SELECT A.AccNo AS CreditorCode, -A.GainLoss AS GainLoss FROM UnrealizedGainLossDocument A " +
                    "INNER JOIN Creditor ON A.AccNo = Creditor.AccNo AND A.GainLoss != 0 " +
                    "INNER JOIN ARAPContra B ON A.DocKey = B.DocKey " +
                    "INNER JOIN UnrealizedGainLoss C ON A.UnrealizedGainLossKey = C.UnrealizedGainLossKey " +
                    "WHERE A.Category = 'AP' AND A.DocType = 'CT' AND C.DocDate < @FromDate " + creditorFilter2 +
                    ") A " +
                    "GROUP BY A.CreditorCode ";

                // Both gain/loss commands get their text, timeout and date parameters here, before
                // the connection opens.
                cmdDocAgentGainLossBF.CommandText = sqlGainLossBF;
                cmdDocAgentGainLossBF.CommandTimeout = myCommandTimeOut;

                cmdDocAgentGainLossBF.Parameters.AddWithValue("@FromDate", myFromDate);
                cmdDocAgentGainLossBF.Parameters.AddWithValue("@ToDate", myToDate);

                cmdCreditorAgentGainLossBF.CommandText = sqlCreditorAgentGainLossBF;
                cmdCreditorAgentGainLossBF.CommandTimeout = myCommandTimeOut;

                cmdCreditorAgentGainLossBF.Parameters.AddWithValue("@FromDate", myFromDate);
                cmdCreditorAgentGainLossBF.Parameters.AddWithValue("@ToDate", myToDate);
            }
            #endregion
            
			
			// The main brought-forward query runs on cmd, which by now carries the filter
			// parameters and, with the access filter on, @ToDate.
			cmd.CommandText = sql;
			cmd.CommandTimeout = this.myCommandTimeOut;			

			
			try
			{
                
				// One open connection serves the main fill and both gain/loss fills that follow.
				conn.Open();
				cmd.Parameters.AddWithValue("@FromDate", myFromDate);
				SqlDataAdapter adapter = new SqlDataAdapter(cmd);
				// Rows land in BALANCEBFTABLENAME, still split per source; there is no overall
				// per-creditor total here.
				adapter.Fill(this.myDsCreditorBalance, BALANCEBFTABLENAME);

                // The gain/loss tables exist only in LocalCurrencyByDocument mode, so later code
                // must not expect them in the other modes.
                if (myMultiCurrencyMethod == MultiCurrencyMethod.LocalCurrencyByDocument)
                {
                    SqlDataAdapter adapter2 = new SqlDataAdapter(cmdDocAgentGainLossBF);
                    adapter2.Fill(this.myDsCreditorBalance, GAINLOSSBFDOCAGENTTABLENAME);

                    SqlDataAdapter adapter3 = new SqlDataAdapter(cmdCreditorAgentGainLossBF);
                    adapter3.Fill(this.myDsCreditorBalance, GAINLOSSBFCREDITORAGENTTABLENAME);
                }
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

            // Each gain/loss query groups by CreditorCode, so every code appears once and can
            // serve as the key for Rows.Find. This step runs after the finally block, so it
            // expects both tables to have been filled.
            if (myMultiCurrencyMethod == MultiCurrencyMethod.LocalCurrencyByDocument)
            {
                myDsCreditorBalance.Tables[GAINLOSSBFDOCAGENTTABLENAME].PrimaryKey = new DataColumn[] { myDsCreditorBalance.Tables[GAINLOSSBFDOCAGENTTABLENAME].Columns["CreditorCode"] };
                myDsCreditorBalance.Tables[GAINLOSSBFCREDITORAGENTTABLENAME].PrimaryKey = new DataColumn[] { myDsCreditorBalance.Tables[GAINLOSSBFCREDITORAGENTTABLENAME].Columns["CreditorCode"] };
            }
		}

		protected override void QueryMainTransaction()
		{
			// open the connection			
			SqlConnection conn = new SqlConnection(myDBSetting.ConnectionString);
			SqlCommand cmd = new SqlCommand();
			// Every query text gets its own command, because each GetWhereSql call adds parameters
			// to the command it is given.
			SqlCommand cmd2 = new SqlCommand();
			SqlCommand cmd3 = new SqlCommand();
            SqlCommand cmdMainTrans4 = new SqlCommand();
            SqlCommand cmdMainTrans5 = new SqlCommand();
			cmd.Connection = conn;
			cmd2.Connection = conn;
			cmd3.Connection = conn;
            cmdMainTrans4.Connection = conn;
            cmdMainTrans5.Connection = conn;

			// build where sql
			string invoiceWhere = GetWhereSql(cmd, "A.PurchaseAgent");
			// Invoices and debit notes are filtered by the document's agent; the other four texts
			// use the creditor's agent.
			string refundWhere = GetWhereSql(cmd2, "Creditor.PurchaseAgent");
			string contraWhere = GetWhereSql(cmd3, "Creditor.PurchaseAgent");
            string paymentRchqWhere = GetWhereSql(cmdMainTrans4, "Creditor.PurchaseAgent");
            string refundRchqWhere = GetWhereSql(cmdMainTrans5, "Creditor.PurchaseAgent");
			// Each non-empty filter gets an AND prefix, since it is appended after existing date
			// tests.
			if (invoiceWhere.Length != 0)
			{
                invoiceWhere = "AND " + invoiceWhere;
			}
			if (refundWhere.Length != 0)
			{
                refundWhere = "AND " + refundWhere;
			}
			if (contraWhere.Length != 0)
			{
                contraWhere = "AND " + contraWhere;
			}
            if (paymentRchqWhere.Length != 0)
            {
                paymentRchqWhere = "AND " + paymentRchqWhere;
            }
            if (refundRchqWhere.Length != 0)
            {
                refundRchqWhere = "AND " + refundRchqWhere;
            }

            // Agent test on C, the knocked-off invoice or debit note in the knock-off queries. It
            // is built on a throwaway command, so its text relies on parameters already present on
            // cmdMainTrans4.
            string creditorFilter = GetWhereSql(new SqlCommand(), "C.PurchaseAgent");
            if (creditorFilter.Length != 0)
            {
                creditorFilter = "AND " + creditorFilter;
            }

            // Same templates as in QueryBalanceBF. Together, invoiceDateName2 and invoiceDateName3
            // make the period test from @FromDate to @ToDate inclusive.
            string invoiceDateName = "{0}.DocDate < @FromDate ";
            string invoiceDateName2 = "{0}.DocDate >= @FromDate ";
            string invoiceDateName3 = "{0}.DocDate <= @ToDate ";
            if (this.IsUseDocDate2)
            {
                invoiceDateName = "ISNULL({0}.DocDate2, {0}.DocDate) < @FromDate ";
                invoiceDateName2 = "ISNULL({0}.DocDate2, {0}.DocDate) >= @FromDate ";
                invoiceDateName3 = "ISNULL({0}.DocDate2, {0}.DocDate) <= @ToDate ";
            }

            // Invoices and debit notes dated in the period, with the full NetTotal as both Amount
            // and BalanceCF. Age is the number of days from DueDate to @ToDate: a due date 30 days
            // before @ToDate gives 30, and one 5 days after gives -5. {0} sits just before Age, so
            // any text put there must end with a comma and a space.
            string sql =
				"SELECT A.PurchaseAgent, A.DocKey, A.DocNo, A.CreditorCode, A.CreditorCode AS GroupCreditorCode, A.Description, A.DocDate, ISNULL(A.DocDate2, A.DocDate) AS DocDate2, " +
				"A.DocKey AS SourceDocKey, A.SupplierInvoiceNo AS SupplierDocNo, DocType = 'IN', A.DisplayTerm, A.DueDate, NetTotal AS Amount, NetTotal AS BalanceCF, {0}DATEDIFF(day, A.DueDate, @ToDate) AS Age FROM APInvoice A " +
				"INNER JOIN Creditor ON A.CreditorCode = Creditor.AccNo " +
				"WHERE " + string.Format(invoiceDateName2, "A") + "AND " + string.Format(invoiceDateName3, "A") + invoiceWhere + "AND A.Cancelled = 'F' " +
				"UNION ALL " +
				"SELECT A.PurchaseAgent, A.DocKey, A.DocNo, A.CreditorCode, A.CreditorCode AS GroupCreditorCode, A.Description, A.DocDate, ISNULL(A.DocDate2, A.DocDate) AS DocDate2, " +
				"A.DocKey AS SourceDocKey, A.SupplierDNNo AS SupplierDocNo, DocType = 'DN', A.DisplayTerm, A.DueDate, NetTotal AS Amount, NetTotal AS BalanceCF, {0}DATEDIFF(day, A.DueDate, @ToDate) AS Age FROM APDN A " +
				"INNER JOIN Creditor ON A.CreditorCode = Creditor.AccNo " +
				"WHERE " + string.Format(invoiceDateName2, "A") + "AND " + string.Format(invoiceDateName3, "A") + invoiceWhere + "AND A.Cancelled = 'F'";
            // Foreign-only mode removes the placeholder. Local mode inserts LocalAmount,
            // LocalBalanceCF and LocalCurrencyRate taken from the document's own local total and
            // rate.
            if (myMultiCurrencyMethod != MultiCurrencyMethod.LocalCurrencyByDocument)
            {
                sql = string.Format(sql, "");
            }
            else 
            {
                sql = string.Format(sql, "LocalNetTotal AS LocalAmount, LocalNetTotal AS LocalBalanceCF, CurrencyRate AS LocalCurrencyRate, ");
            }
            
            string sql2 = "";
            if (myMultiCurrencyMethod != MultiCurrencyMethod.LocalCurrencyByDocument)
            {
                // Shows only the unapplied part of each payment, credit note, refund or contra,
                // and only when it is positive. Example: payment 1000 with 600 knocked off gives
                // -400. UNION ALL takes column names from the first SELECT and matches the rest by
                // position. The refund part lists Amount and BalanceCF in the other order, which
                // works because both hold the same expression.
                sql2 = 
                "SELECT A.DocKey, A.DocNo, A.CreditorCode, A.CreditorCode AS GroupCreditorCode, A.Description, A.DocDate, A.DocDate AS DocDate2, A.DocNo AS SupplierDocNo, DocType = 'PV', -(A.PaymentAmt - A.KnockOffAmt) AS BalanceCF, -(A.PaymentAmt - A.KnockOffAmt) AS Amount, " +
				"A.DocKey AS SourceDocKey FROM APPayment A " +
				"INNER JOIN Creditor ON A.CreditorCode = Creditor.AccNo " +
				"WHERE A.DocDate >= @FromDate AND A.DocDate <= @ToDate " + refundWhere + "AND (A.PaymentAmt - A.KnockOffAmt) > 0 AND A.Cancelled = 'F' " +
				"UNION ALL " +
				"SELECT A.DocKey, A.DocNo, A.CreditorCode, A.CreditorCode AS GroupCreditorCode, A.Description, A.DocDate, ISNULL(A.DocDate2, A.DocDate) AS DocDate2, A.SupplierCNNo AS SupplierDocNo, DocType = 'CN', -(A.NetTotal - A.KnockOffAmt) AS BalanceCF, -(A.NetTotal - A.KnockOffAmt) AS Amount, " +
				"A.DocKey AS SourceDocKey FROM APCN A " +
				"INNER JOIN Creditor ON A.CreditorCode = Creditor.AccNo " +
				"WHERE " + string.Format(invoiceDateName2, "A") + "AND " + string.Format(invoiceDateName3, "A") + refundWhere + "AND (A.NetTotal - A.KnockOffAmt) > 0 AND A.Cancelled = 'F'" +
				"UNION ALL " +
				"SELECT A.DocKey, A.DocNo, A.CreditorCode, A.CreditorCode AS GroupCreditorCode, A.Description, A.DocDate, A.DocDate AS DocDate2, A.DocNo AS SupplierDocNo, DocType = 'RF', (A.PaymentAmt - A.KnockOffAmt) AS Amount, (A.PaymentAmt - A.KnockOffAmt) AS BalanceCF, " +
				"A.DocKey AS SourceDocKey FROM APRefund A " +
				"INNER JOIN Creditor ON A.CreditorCode = Creditor.AccNo " +
				"WHERE A.DocDate >= @FromDate AND A.DocDate <= @ToDate " + refundWhere + "AND (A.PaymentAmt - A.KnockOffAmt) > 0 AND A.Cancelled = 'F' " +
				"UNION ALL " +
				"SELECT A.DocKey, A.DocNo, A.CreditorCode, A.CreditorCode AS GroupCreditorCode, A.Description, A.DocDate, A.DocDate AS DocDate2, A.DocNo AS SupplierDocNo, DocType = 'CON', -(A.NetTotal - A.APKnockOffAmt) AS Amount, -(A.NetTotal - A.APKnockOffAmt) AS BalanceCF, " +
				"A.DocKey AS SourceDocKey FROM ARAPContra A " +
				"INNER JOIN Creditor ON A.CreditorCode = Creditor.AccNo " +
				"WHERE A.DocDate >= @FromDate AND A.DocDate <= @ToDate " + refundWhere + "AND (A.NetTotal - A.APKnockOffAmt) > 0 AND A.Cancelled = 'F'";
            }
            else
            {
                // Local form of the same rows. The local remainder is the document's local total
                // minus the summed local amounts of its knock-off details, with ISNULL so a
                // document without knock-offs keeps its full total. Example: local 4200 with 2520
                // knocked off gives -1680. The GROUP BY lists every non-aggregated column so the
                // SUM is per document.
                sql2 =
                "SELECT A.DocKey, A.DocKey AS SourceDocKey, A.DocNo, A.CreditorCode, A.CreditorCode AS GroupCreditorCode, A.Description, A.DocDate, A.DocDate AS DocDate2, A.ToHomeRate AS LocalCurrencyRate, A.DocNo AS SupplierDocNo, DocType = 'PV', -(A.PaymentAmt - A.KnockOffAmt) AS BalanceCF, -(A.PaymentAmt - A.KnockOffAmt) AS Amount, " +
				"-(ISNULL(A.LocalPaymentAmt, 0) - SUM(ISNULL(C.LocalPaymentAmt, 0))) AS LocalBalanceCF, -(ISNULL(A.LocalPaymentAmt, 0) - SUM(ISNULL(C.LocalPaymentAmt, 0))) AS LocalAmount FROM APPayment A " +
				"INNER JOIN Creditor ON A.CreditorCode = Creditor.AccNo " +
                "LEFT OUTER JOIN APPaymentKnockOff B ON A.DocKey = B.DocKey " +
                "LEFT OUTER JOIN APPaymentKnockOffDetail C ON B.KnockOffKey = C.KnockOffKey " +
                "WHERE A.DocDate >= @FromDate AND A.DocDate <= @ToDate AND (A.PaymentAmt - A.KnockOffAmt) > 0 AND A.Cancelled = 'F' " + refundWhere + 
                "GROUP BY A.DocKey, A.DocNo, A.CreditorCode, A.Description, A.DocDate, A.ToHomeRate, A.PaymentAmt, A.KnockOffAmt, A.LocalPaymentAmt " +
				"UNION ALL " +
				"SELECT A.DocKey, A.DocKey AS SourceDocKey, A.DocNo, A.CreditorCode, A.CreditorCode AS GroupCreditorCode, A.Description, A.DocDate, ISNULL(A.DocDate2, A.DocDate) AS DocDate2, A.CurrencyRate AS LocalCurrencyRate, A.SupplierCNNo AS SupplierDocNo, DocType = 'CN', -(A.NetTotal - A.KnockOffAmt) AS BalanceCF, -(A.NetTotal - A.KnockOffAmt) AS Amount, " +
                "-(ISNULL(A.LocalNetTotal, 0) - SUM(ISNULL(C.LocalCNAmt, 0))) AS LocalBalanceCF, -(ISNULL(A.LocalNetTotal, 0) - SUM(ISNULL(C.LocalCNAmt, 0))) AS LocalAmount FROM APCN A " +
				"INNER JOIN Creditor ON A.CreditorCode = Creditor.AccNo " +
                "LEFT OUTER JOIN APCNKnockOff B ON A.DocKey = B.DocKey " +
                "LEFT OUTER JOIN APCNKnockOffDetail C ON B.KnockOffKey = C.KnockOffKey " +
                "WHERE " + string.Format(invoiceDateName2, "A") + "AND " + string.Format(invoiceDateName3, "A") + "AND (A.NetTotal - A.KnockOffAmt) > 0 AND A.Cancelled = 'F' " + refundWhere +
                "GROUP BY A.DocKey, A.DocNo, A.CreditorCode, A.Description, A.DocDate, ISNULL(A.DocDate2, A.DocDate), A.CurrencyRate, A.SupplierCNNo, A.NetTotal, A.KnockOffAmt, A.LocalNetTotal " +
				"UNION ALL " +
				"SELECT A.DocKey, A.DocKey AS SourceDocKey, A.DocNo, A.CreditorCode, A.CreditorCode AS GroupCreditorCode, A.Description, A.DocDate, A.DocDate AS DocDate2, A.ToHomeRate AS LocalCurrencyRate, A.DocNo AS SupplierDocNo, DocType = 'RF', (A.PaymentAmt - A.KnockOffAmt) AS BalanceCF, (A.PaymentAmt - A.KnockOffAmt) AS Amount, " +
                "(ISNULL(A.LocalPaymentAmt, 0) - SUM(ISNULL(C.LocalRefundAmt, 0))) AS LocalBalanceCF, (ISNULL(A.LocalPaymentAmt, 0) - SUM(ISNULL(C.LocalRefundAmt, 0))) AS LocalAmount FROM APRefund A " +
				"INNER JOIN Creditor ON A.CreditorCode = Creditor.AccNo " +
                "LEFT OUTER JOIN APRefundKnockOff B ON A.DocKey = B.DocKey " +
                "LEFT OUTER JOIN APRefundKnockOffDetail C ON B.KnockOffKey = C.KnockOffKey " +
                "WHERE A.DocDate >= @FromDate AND A.DocDate <= @ToDate AND (A.PaymentAmt - A.KnockOffAmt) > 0 AND A.Cancelled = 'F' " + refundWhere +
                "GROUP BY A.DocKey, A.DocNo, A.CreditorCode, A.Description, A.DocDate, A.ToHomeRate, A.PaymentAmt, A.KnockOffAmt, A.LocalPaymentAmt " +
				"UNION ALL " +
				"SELECT A.DocKey, A.DocKey AS SourceDocKey, A.DocNo, A.CreditorCode, A.CreditorCode AS GroupCreditorCode, A.Description, A.DocDate, A.DocDate AS DocDate2, A.CurrencyRate AS LocalCurrencyRate, A.DocNo AS SupplierDocNo, DocType = 'CON', -(A.NetTotal - A.APKnockOffAmt) AS BalanceCF, -(A.NetTotal - A.APKnockOffAmt) AS Amount, " +
                "-(ISNULL(A.APLocalNetTotal, 0) - SUM(ISNULL(C.LocalContraAmt, 0))) AS LocalBalanceCF, -(ISNULL(A.APLocalNetTotal, 0) - SUM(ISNULL(C.LocalContraAmt, 0))) AS LocalAmount FROM ARAPContra A " +
				"INNER JOIN Creditor ON A.CreditorCode = Creditor.AccNo " +
                "LEFT OUTER JOIN APContraKnockOff B ON A.DocKey = B.DocKey " +
                "LEFT OUTER JOIN APContraKnockOffDetail C ON B.KnockOffKey = C.KnockOffKey " +
                "WHERE A.DocDate >= @FromDate AND A.DocDate <= @ToDate AND (A.NetTotal - A.APKnockOffAmt) > 0 AND A.Cancelled = 'F' " + refundWhere +
                "GROUP BY A.DocKey, A.DocNo, A.CreditorCode, A.Description, A.DocDate, A.CurrencyRate, A.NetTotal, A.APKnockOffAmt, A.APLocalNetTotal ";
            }

            // Cheque lines returned inside the period. A returned APPayment cheque raises the
            // balance (RCHQ, positive) and a returned APRefund cheque lowers it (RFRQ, negative).
            // {0} and {1} become a single space or the local columns. The text after each starts
            // directly with FROM, so the substitution can never be empty.
            string sqlRCHQ = 
				"SELECT A.DocKey, A.DocKey AS SourceDocKey, A.DocNo, A.CreditorCode, A.Description, C.RCHQDate AS RCHQDate, A.DocNo AS SupplierDocNo, DocType = 'RCHQ', C.CreditorPaymentAmt AS Amount, A.DocDate, A.DocDate AS DocDate2, C.CreditorPaymentAmt AS BalanceCF{0}" +
				"FROM APPayment A " + "INNER JOIN Creditor ON A.CreditorCode = Creditor.AccNo " + "INNER JOIN APPaymentDTL C ON A.DocKey = C.DocKey " +
				"WHERE C.RCHQDate >= @FromDate AND C.RCHQDate <= @ToDate " + contraWhere + "AND A.Cancelled = 'F' AND C.IsRCHQ = 'T'" +
				"UNION ALL " +
				"SELECT A.DocKey, A.DocKey AS SourceDocKey, A.DocNo, A.CreditorCode, A.Description, C.RCHQDate AS RCHQDate, A.DocNo AS SupplierDocNo, DocType = 'RFRQ', -C.CreditorPaymentAmt AS Amount, A.DocDate, A.DocDate AS DocDate2, -C.CreditorPaymentAmt AS BalanceCF{1}" +
				"FROM APRefund A " +	"INNER JOIN Creditor ON A.CreditorCode = Creditor.AccNo " + "INNER JOIN APRefundDTL C ON A.DocKey = C.DocKey " +
				"WHERE C.RCHQDate >= @FromDate AND C.RCHQDate <= @ToDate " + contraWhere + "AND A.Cancelled = 'F' AND C.IsRCHQ = 'T' ";
            if (myMultiCurrencyMethod != MultiCurrencyMethod.LocalCurrencyByDocument)
            {
                // Foreign-only mode fills both placeholders with a space, so the text reads
                // BalanceCF FROM.
                sqlRCHQ = string.Format(sqlRCHQ, " ", " ");
            }
            else 
            {
                // Local mode converts each returned cheque as PaymentAmt times the document's
                // ToHomeRate. Example: 100 at 4.2 gives 420 on an RCHQ line and -420 on an RFRQ
                // line. The foreign Amount uses CreditorPaymentAmt instead.
                sqlRCHQ = string.Format(sqlRCHQ, ", (C.PaymentAmt * A.ToHomeRate) AS LocalAmount, (C.PaymentAmt * A.ToHomeRate) AS LocalBalanceCF, A.ToHomeRate AS LocalCurrencyRate ",
                    ", -(C.PaymentAmt * A.ToHomeRate) AS LocalAmount, -(C.PaymentAmt * A.ToHomeRate) AS LocalBalanceCF, A.ToHomeRate AS LocalCurrencyRate ");
            }

            string sql3 = "";
            if (myMultiCurrencyMethod != MultiCurrencyMethod.LocalCurrencyByDocument)
            {
                // Knock-offs dated in the period that touch documents outside it. Payments, credit
                // notes and contras applied to invoices or debit notes dated before @FromDate give
                // -B.Amount when GainLossDate is on or before @ToDate. Those with GainLossDate
                // after @ToDate give -B.Amount whatever the invoice date. Refunds applied to
                // earlier payments or credit notes give +B.Amount. The first six parts filter on
                // C's agent, the rest on the creditor's agent.
                sql3 =
                "SELECT A.CreditorCode, A.Description, A.DocNo, A.DocDate, A.DocDate AS DocDate2, A.DocNo AS SupplierDocNo, DocType = 'PV', A.DocKey, A.DocKey AS SourceDocKey, -B.Amount AS Amount, -B.Amount AS BalanceCF " +
				"FROM APPayment A INNER JOIN APPaymentKnockOff B ON A.DocKey = B.DocKey INNER JOIN APInvoice C ON B.KnockOffDocKey = C.DocKey " +
                "INNER JOIN Creditor ON A.CreditorCode = Creditor.AccNo " +
                "WHERE A.DocDate >= @FromDate AND A.DocDate <= @ToDate AND " + string.Format(invoiceDateName, "C") + "AND B.GainLossDate <= @ToDate " + creditorFilter +
				"UNION ALL " +
				"SELECT A.CreditorCode, A.Description, A.DocNo, A.DocDate, A.DocDate AS DocDate2, A.Docno AS SupplierDocNo, DocType = 'PV', A.DocKey, A.DocKey AS SourceDocKey, -B.Amount AS Amount, -B.Amount AS BalanceCF " +
				"FROM APPayment A INNER JOIN APPaymentKnockOff B ON A.DocKey = B.DocKey INNER JOIN APDN C ON B.KnockOffDocKey = C.DocKey " +
                "INNER JOIN Creditor ON A.CreditorCode = Creditor.AccNo " +
                "WHERE A.DocDate >= @FromDate AND A.DocDate <= @ToDate AND " + string.Format(invoiceDateName, "C") + "AND B.GainLossDate <= @ToDate " + creditorFilter +
				"UNION ALL " +
				"SELECT A.CreditorCode, A.Description, A.DocNo, A.DocDate, ISNULL(A.DocDate2, A.DocDate) AS DocDate2, A.SupplierCNNo AS SupplierDocNo, DocType = 'CN', A.DocKey, A.DocKey AS SourceDocKey, -B.Amount AS Amount, -B.Amount AS BalanceCF " +
				"FROM APCN A INNER JOIN APCNKnockOff B ON A.DocKey = B.DocKey INNER JOIN APInvoice C ON B.KnockOffDocKey = C.DocKey " +
                "INNER JOIN Creditor ON A.CreditorCode = Creditor.AccNo " +
                "WHERE " + string.Format(invoiceDateName2, "A") + "AND " + string.Format(invoiceDateName3, "A") + "AND " + string.Format(invoiceDateName, "C") + "AND B.GainLossDate <= @ToDate " + creditorFilter +
				"UNION ALL " +
				"SELECT A.CreditorCode, A.Description, A.DocNo, A.DocDate, ISNULL(A.DocDate2, A.DocDate) AS DocDate2, A.SupplierCNNo AS SupplierDocNo, DocType = 'CN', A.DocKey, A.DocKey AS SourceDocKey, -B.Amount AS Amount, -B.Amount AS BalanceCF " +
				"FROM APCN A INNER JOIN APCNKnockOff B ON A.DocKey = B.DocKey INNER JOIN APDN C ON B.KnockOffDocKey = C.DocKey " +
                "INNER JOIN Creditor ON A.CreditorCode = Creditor.AccNo " +
                "WHERE " + string.Format(invoiceDateName2, "A") + "AND " + string.Format(invoiceDateName3, "A") + "AND " + string.Format(invoiceDateName, "C") + "AND B.GainLossDate <= @ToDate " + creditorFilter +
				"UNION ALL " +
				"SELECT A.CreditorCode, A.Description, A.DocNo, A.DocDate, A.DocDate AS DocDate2, A.DocNo AS SupplierDocNo, DocType = 'CON', A.DocKey, A.DocKey AS SourceDocKey, -B.Amount AS Amount, -B.Amount AS BalanceCF " +
				"FROM ARAPContra A INNER JOIN APContraKnockOff B ON A.DocKey = B.DocKey INNER JOIN APInvoice C ON B.KnockOffDocKey = C.DocKey " +
                "INNER JOIN Creditor ON A.CreditorCode = Creditor.AccNo " +
                "WHERE A.DocDate >= @FromDate AND A.DocDate <= @ToDate AND " + string.Format(invoiceDateName, "C") + "AND B.GainLossDate <= @ToDate " + creditorFilter +
				"UNION ALL " +
				"SELECT A.CreditorCode, A.Description, A.DocNo, A.DocDate, A.DocDate AS DocDate2, A.DocNo AS SupplierDocNo, DocType = 'CON', A.DocKey, A.DocKey AS SourceDocKey, -B.Amount AS Amount, -B.Amount AS BalanceCF " +
				"FROM ARAPContra A INNER JOIN APContraKnockOff B ON A.DocKey = B.DocKey INNER JOIN APDN C ON B.KnockOffDocKey = C.DocKey " +
                "INNER JOIN Creditor ON A.CreditorCode = Creditor.AccNo " +
                "WHERE A.DocDate >= @FromDate AND A.DocDate <= @ToDate AND " + string.Format(invoiceDateName, "C") + "AND B.GainLossDate <= @ToDate " + creditorFilter +
				"UNION ALL " + 
				"SELECT A.CreditorCode, A.Description, A.DocNo, A.DocDate, A.DocDate AS DocDate2, A.DocNo AS SupplierDocNo, DocType = 'RF', A.DocKey, A.DocKey AS SourceDocKey, B.Amount AS Amount, B.Amount AS BalanceCF " +
				"FROM APRefund A INNER JOIN APRefundKnockOff B ON A.DocKey = B.DocKey INNER JOIN APPayment C ON B.KnockOffDocKey = C.DocKey " +
                "INNER JOIN Creditor ON A.CreditorCode = Creditor.AccNo " +
                "WHERE A.DocDate >= @FromDate AND A.DocDate <= @ToDate AND ((C.DocDate < @FromDate AND B.GainLossDate <= @ToDate) OR B.GainLossDate > @ToDate) " + paymentRchqWhere +
				"UNION ALL " +
				"SELECT A.CreditorCode, A.Description, A.DocNo, A.DocDate, A.DocDate AS DocDate2, A.DocNo AS SupplierDocNo, DocType = 'RF', A.DocKey, A.DocKey AS SourceDocKey, B.Amount AS Amount, B.Amount AS BalanceCF " +
				"FROM APRefund A INNER JOIN APRefundKnockOff B ON A.DocKey = B.DocKey INNER JOIN APCN C ON B.KnockOffDocKey = C.DocKey " +
                "INNER JOIN Creditor ON A.CreditorCode = Creditor.AccNo " +
                "WHERE A.DocDate >= @FromDate AND A.DocDate <= @ToDate AND ((" + string.Format(invoiceDateName, "C") + "AND B.GainLossDate <= @ToDate) OR B.GainLossDate > @ToDate) " + paymentRchqWhere +
				"UNION ALL " +
				"SELECT A.CreditorCode, A.Description, A.DocNo, A.DocDate, A.DocDate AS DocDate2, A.DocNo AS SupplierDocNo, DocType = 'PV', A.DocKey, A.DocKey AS SourceDocKey, -B.Amount AS Amount, -B.Amount AS BalanceCF " +
				"FROM APPayment A INNER JOIN APPaymentKnockOff B ON A.DocKey = B.DocKey INNER JOIN APInvoice C ON B.KnockOffDocKey = C.DocKey " +
                "INNER JOIN Creditor ON A.CreditorCode = Creditor.AccNo " +
                "WHERE A.DocDate >= @FromDate AND A.DocDate <= @ToDate AND B.GainLossDate > @ToDate " + paymentRchqWhere +
				"UNION ALL " +
				"SELECT A.CreditorCode, A.Description, A.DocNo, A.DocDate, A.DocDate AS DocDate2, A.DocNo AS SupplierDocNo, DocType = 'PV', A.DocKey, A.DocKey AS SourceDocKey, -B.Amount AS Amount, -B.Amount AS BalanceCF " +
				"FROM APPayment A INNER JOIN APPaymentKnockOff B ON A.DocKey = B.DocKey INNER JOIN APDN C ON B.KnockOffDocKey = C.DocKey " +
                "INNER JOIN Creditor ON A.CreditorCode = Creditor.AccNo " +
                "WHERE A.DocDate >= @FromDate AND A.DocDate <= @ToDate AND B.GainLossDate > @ToDate " + paymentRchqWhere +
				"UNION ALL " +
				"SELECT A.CreditorCode, A.Description, A.DocNo, A.DocDate, ISNULL(A.DocDate2, A.DocDate) AS DocDate2, A.SupplierCNNo AS SupplierDocNo, DocType = 'CN', A.DocKey, A.DocKey AS SourceDocKey, -B.Amount AS Amount, -B.Amount AS BalanceCF " +
				"FROM APCN A INNER JOIN APCNKnockOff B ON A.DocKey = B.DocKey INNER JOIN APInvoice C ON B.KnockOffDocKey = C.DocKey " +
                "INNER JOIN Creditor ON A.CreditorCode = Creditor.AccNo " +
                "WHERE " + string.Format(invoiceDateName2, "A") + "AND " + string.Format(invoiceDateName3, "A") + "AND B.GainLossDate > @ToDate " + paymentRchqWhere +
                "UNION ALL " +
				"SELECT A.CreditorCode, A.Description, A.DocNo, A.DocDate, ISNULL(A.DocDate2, A.DocDate) AS DocDate2, A.SupplierCNNo AS SupplierDocNo, DocType = 'CN', A.DocKey, A.DocKey AS SourceDocKey, -B.Amount AS Amount, -B.Amount AS BalanceCF " +
				"FROM APCN A INNER JOIN APCNKnockOff B ON A.DocKey = B.DocKey INNER JOIN APDN C ON B.KnockOffDocKey = C.DocKey " +
                "INNER JOIN Creditor ON A.CreditorCode = Creditor.AccNo " +
                "WHERE " + string.Format(invoiceDateName2, "A") + "AND " + string.Format(invoiceDateName3, "A") + "AND B.GainLossDate > @ToDate " + paymentRchqWhere +
				"UNION ALL " +
				"SELECT A.CreditorCode, A.Description, A.DocNo, A.DocDate, A.DocDate AS DocDate2, A.DocNo AS SupplierDocNo, DocType = 'CON', A.DocKey, A.DocKey AS SourceDocKey, -B.Amount AS Amount, -B.Amount AS BalanceCF " +
				"FROM ARAPContra A INNER JOIN APContraKnockOff B ON A.DocKey = B.DocKey INNER JOIN APInvoice C ON B.KnockOffDocKey = C.DocKey " +
                "INNER JOIN Creditor ON A.CreditorCode = Creditor.AccNo " +
                "WHERE A.DocDate >= @FromDate AND A.DocDate <= @ToDate AND B.GainLossDate > @ToDate " + paymentRchqWhere +
				"UNION ALL " +
				"SELECT A.CreditorCode, A.Description, A.DocNo, A.DocDate, A.DocDate AS DocDate2, A.DocNo AS SupplierDocNo, DocType = 'CON', A.DocKey, A.DocKey AS SourceDocKey, -B.Amount AS Amount, -B.Amount AS BalanceCF " +
				"FROM ARAPContra A INNER JOIN APContraKnockOff B ON A.DocKey = B.DocKey INNER JOIN APDN C ON B.KnockOffDocKey = C.DocKey " +
                "INNER JOIN Creditor ON A.CreditorCode = Creditor.AccNo " +
                "WHERE A.DocDate >= @FromDate AND A.DocDate <= @ToDate AND B.GainLossDate > @ToDate " + paymentRchqWhere;
            }
            else 
            {
                // Local form of the knock-off rows. Each row is grouped per knock-off via
                // B.KnockOffKey and sums that knock-off's local detail amounts, keeping the same
                // signs as the foreign-only version.
                sql3 =
                "SELECT A.CreditorCode, A.Description, A.DocNo, A.DocDate, A.DocDate AS DocDate2, A.ToHomeRate AS LocalCurrencyRate, A.DocNo AS SupplierDocNo, DocType = 'PV', A.DocKey, A.DocKey AS SourceDocKey, -B.Amount AS Amount, -B.Amount AS BalanceCF, -SUM(ISNULL(D.LocalPaymentAmt, 0)) AS LocalAmount, -SUM(ISNULL(D.LocalPaymentAmt, 0)) AS LocalBalanceCF " +
				"FROM APPayment A INNER JOIN APPaymentKnockOff B ON A.DocKey = B.DocKey INNER JOIN APInvoice C ON B.KnockOffDocKey = C.DocKey " +
                "INNER JOIN APPaymentKnockOffDetail D ON B.KnockOffKey = D.KnockOffKey " +
                "INNER JOIN Creditor ON A.CreditorCode = Creditor.AccNo " +
                "WHERE A.DocDate >= @FromDate AND A.DocDate <= @ToDate AND " + string.Format(invoiceDateName, "C") + "AND B.GainLossDate <= @ToDate " + creditorFilter +
                "GROUP BY A.CreditorCode, A.Description, A.DocNo, A.DocDate, A.ToHomeRate, A.DocKey, B.KnockOffKey, B.Amount " +
				"UNION ALL " +
				"SELECT A.CreditorCode, A.Description, A.DocNo, A.DocDate, A.DocDate AS DocDate2, A.ToHomeRate AS LocalCurrencyRate, A.DocNo AS SupplierDocNo, DocType = 'PV', A.DocKey, A.DocKey AS SourceDocKey, -B.Amount AS Amount, -B.Amount AS BalanceCF, -SUM(ISNULL(D.LocalPaymentAmt, 0)) AS LocalAmount, -SUM(ISNULL(D.LocalPaymentAmt, 0)) AS LocalBalanceCF " +
				"FROM APPayment A INNER JOIN APPaymentKnockOff B ON A.DocKey = B.DocKey INNER JOIN APDN C ON B.KnockOffDocKey = C.DocKey " +
                "INNER JOIN APPaymentKnockOffDetail D ON B.KnockOffKey = D.KnockOffKey " +
                "INNER JOIN Creditor ON A.CreditorCode = Creditor.AccNo " +
                "WHERE A.DocDate >= @FromDate AND A.DocDate <= @ToDate AND " + string.Format(invoiceDateName, "C") + "AND B.GainLossDate <= @ToDate " + creditorFilter +
                "GROUP BY A.CreditorCode, A.Description, A.DocNo, A.DocDate, A.ToHomeRate, A.DocKey, B.KnockOffKey, B.Amount " +
				"UNION ALL " +
				"SELECT A.CreditorCode, A.Description, A.DocNo, A.DocDate, ISNULL(A.DocDate2, A.DocDate) AS DocDate2, A.CurrencyRate AS LocalCurrencyRate, A.SupplierCNNo AS SupplierDocNo, DocType = 'CN', A.DocKey, A.DocKey AS SourceDocKey, -B.Amount AS Amount, -B.Amount AS BalanceCF, -SUM(ISNULL(D.LocalCNAmt, 0)) AS LocalAmount, -SUM(ISNULL(D.LocalCNAmt, 0)) AS LocalBalanceCF " +
				"FROM APCN A INNER JOIN APCNKnockOff B ON A.DocKey = B.DocKey INNER JOIN APInvoice C ON B.KnockOffDocKey = C.DocKey " +
                "INNER JOIN APCNKnockOffDetail D ON B.KnockOffKey = D.KnockOffKey " +
                "INNER JOIN Creditor ON A.CreditorCode = Creditor.AccNo " +
                "WHERE " + string.Format(invoiceDateName2, "A") + "AND " + string.Format(invoiceDateName3, "A") + "AND " + string.Format(invoiceDateName, "C") + "AND B.GainLossDate <= @ToDate " + creditorFilter +
                "GROUP BY A.CreditorCode, A.Description, A.DocNo, A.DocDate, ISNULL(A.DocDate2, A.DocDate), A.CurrencyRate, A.SupplierCNNo, A.DocKey, B.KnockOffKey, B.Amount " +
				"UNION ALL " +
				"SELECT A.CreditorCode, A.Description, A.DocNo, A.DocDate, ISNULL(A.DocDate2, A.DocDate) AS DocDate2, A.CurrencyRate AS LocalCurrencyRate, A.SupplierCNNo AS SupplierDocNo, DocType = 'CN', A.DocKey, A.DocKey AS SourceDocKey, -B.Amount AS Amount, -B.Amount AS BalanceCF, -SUM(ISNULL(D.LocalCNAmt, 0)) AS LocalAmount, -SUM(ISNULL(D.LocalCNAmt, 0)) AS LocalBalanceCF " +
				"FROM APCN A INNER JOIN APCNKnockOff B ON A.DocKey = B.DocKey INNER JOIN APDN C ON B.KnockOffDocKey = C.DocKey " +
                "INNER JOIN APCNKnockOffDetail D ON B.KnockOffKey = D.KnockOffKey " +
                "INNER JOIN Creditor ON A.CreditorCode = Creditor.AccNo " +
                "WHERE " + string.Format(invoiceDateName2, "A") + "AND " + string.Format(invoiceDateName3, "A") + "AND " + string.Format(invoiceDateName, "C") + "AND B.GainLossDate <= @ToDate " + creditorFilter +
                "GROUP BY A.CreditorCode, A.Description, A.DocNo, A.DocDate, ISNULL(A.DocDate2, A.DocDate), A.CurrencyRate, A.SupplierCNNo, A.DocKey, B.KnockOffKey, B.Amount " +
				"UNION ALL " +
				"SELECT A.CreditorCode, A.Description, A.DocNo, A.DocDate, A.DocDate AS DocDate2, A.CurrencyRate AS LocalCurrencyRate, A.DocNo AS SupplierDocNo, DocType = 'CON', A.DocKey, A.DocKey AS SourceDocKey, -B.Amount AS Amount, -B.Amount AS BalanceCF, -SUM(ISNULL(D.LocalContraAmt, 0)) AS LocalAmount, -SUM(ISNULL(D.LocalContraAmt, 0)) AS LocalBalanceCF " +
				"FROM ARAPContra A INNER JOIN APContraKnockOff B ON A.DocKey = B.DocKey INNER JOIN APInvoice C ON B.KnockOffDocKey = C.DocKey " +
                "INNER JOIN APContraKnockOffDetail D ON B.KnockOffKey = D.KnockOffKey " +
                "INNER JOIN Creditor ON A.CreditorCode = Creditor.AccNo " +
                "WHERE A.DocDate >= @FromDate AND A.DocDate <= @ToDate AND " + string.Format(invoiceDateName, "C") + "AND B.GainLossDate <= @ToDate " + creditorFilter +
                "GROUP BY A.CreditorCode, A.Description, A.DocNo, A.DocDate, A.CurrencyRate, A.DocKey, B.KnockOffKey, B.Amount " +
				"UNION ALL " +
				"SELECT A.CreditorCode, A.Description, A.DocNo, A.DocDate, A.DocDate AS DocDate2, A.CurrencyRate AS LocalCurrencyRate, A.DocNo AS SupplierDocNo, DocType = 'CON', A.DocKey, A.DocKey AS SourceDocKey, -B.Amount AS Amount, -B.Amount AS BalanceCF, -SUM(ISNULL(D.LocalContraAmt, 0)) AS LocalAmount, -SUM(ISNULL(D.LocalContraAmt, 0)) AS LocalBalanceCF " +
				"FROM ARAPContra A INNER JOIN APContraKnockOff B ON A.DocKey = B.DocKey INNER JOIN APDN C ON B.KnockOffDocKey = C.DocKey " +
                "INNER JOIN APContraKnockOffDetail D ON B.KnockOffKey = D.KnockOffKey " +
                "INNER JOIN Creditor ON A.CreditorCode = Creditor.AccNo " +
                "WHERE A.DocDate >= @FromDate AND A.DocDate <= @ToDate AND " + string.Format(invoiceDateName, "C") + "AND B.GainLossDate <= @ToDate " + creditorFilter +
                "GROUP BY A.CreditorCode, A.Description, A.DocNo, A.DocDate, A.CurrencyRate, A.DocKey, B.KnockOffKey, B.Amount " +
				"UNION ALL " +
				"SELECT A.CreditorCode, A.Description, A.DocNo, A.DocDate, A.DocDate AS DocDate2, A.ToHomeRate AS LocalCurrencyRate, A.DocNo AS SupplierDocNo, DocType = 'RF', A.DocKey, A.DocKey AS SourceDocKey, B.Amount AS Amount, B.Amount AS BalanceCF, SUM(ISNULL(D.LocalRefundAmt, 0)) AS LocalAmount, SUM(ISNULL(D.LocalRefundAmt, 0)) AS LocalBalanceCF " +
				"FROM APRefund A INNER JOIN APRefundKnockOff B ON A.DocKey = B.DocKey INNER JOIN APPayment C ON B.KnockOffDocKey = C.DocKey " +
                "INNER JOIN APRefundKnockOffDetail D ON B.KnockOffKey = D.KnockOffKey " +
                "INNER JOIN Creditor ON A.CreditorCode = Creditor.AccNo " +
                "WHERE A.DocDate >= @FromDate AND A.DocDate <= @ToDate AND ((C.DocDate < @FromDate AND B.GainLossDate <= @ToDate) OR B.GainLossDate > @ToDate) " + paymentRchqWhere +
                "GROUP BY A.CreditorCode, A.Description, A.DocNo, A.DocDate, A.ToHomeRate, A.DocKey, B.KnockOffKey, B.Amount " +
				"UNION ALL " +
				"SELECT A.CreditorCode, A.Description, A.DocNo, A.DocDate, A.DocDate AS DocDate2, A.ToHomeRate AS LocalCurrencyRate, A.DocNo AS SupplierDocNo, DocType = 'RF', A.DocKey, A.DocKey AS SourceDocKey, B.Amount AS Amount, B.Amount AS BalanceCF, SUM(ISNULL(D.LocalRefundAmt, 0)) AS LocalAmount, SUM(ISNULL(D.LocalRefundAmt, 0)) AS LocalBalanceCF " +
				"FROM APRefund A INNER JOIN APRefundKnockOff B ON A.DocKey = B.DocKey INNER JOIN APCN C ON B.KnockOffDocKey = C.DocKey " +
                "INNER JOIN APRefundKnockOffDetail D ON B.KnockOffKey = D.KnockOffKey " +
                "INNER JOIN Creditor ON A.CreditorCode = Creditor.AccNo " +
                "WHERE A.DocDate >= @FromDate AND A.DocDate <= @ToDate AND ((" + string.Format(invoiceDateName, "C") + "AND B.GainLossDate <= @ToDate) OR B.GainLossDate > @ToDate) " + paymentRchqWhere +
                "GROUP BY A.CreditorCode, A.Description, A.DocNo, A.DocDate, A.ToHomeRate, A.DocKey, B.KnockOffKey, B.Amount " +
				"UNION ALL " +
				"SELECT A.CreditorCode, A.Description, A.DocNo, A.DocDate, A.DocDate AS DocDate2, A.ToHomeRate AS LocalCurrencyRate, A.DocNo AS SupplierDocNo, DocType = 'PV', A.DocKey, A.DocKey AS SourceDocKey, -B.Amount AS Amount, -B.Amount AS BalanceCF, -SUM(ISNULL(D.LocalPaymentAmt, 0)) AS LocalAmount, -SUM(ISNULL(D.LocalPaymentAmt, 0)) AS LocalBalanceCF " +
				"FROM APPayment A INNER JOIN APPaymentKnockOff B ON A.DocKey = B.DocKey INNER JOIN APInvoice C ON B.KnockOffDocKey = C.DocKey " +
                "INNER JOIN APPaymentKnockOffDetail D ON B.KnockOffKey = D.KnockOffKey " +
                "INNER JOIN Creditor ON A.CreditorCode = Creditor.AccNo " +
                "WHERE A.DocDate >= @FromDate AND A.DocDate <= @ToDate AND B.GainLossDate > @ToDate " + paymentRchqWhere +
                "GROUP BY A.CreditorCode, A.Description, A.DocNo, A.DocDate, A.ToHomeRate, A.DocKey, B.KnockOffKey, B.Amount " +
				"UNION ALL " +
				"SELECT A.CreditorCode, A.Description, A.DocNo, A.DocDate, A.DocDate AS DocDate2, A.ToHomeRate AS LocalCurrencyRate, A.DocNo AS SupplierDocNo, DocType = 'PV', A.DocKey, A.DocKey AS SourceDocKey, -B.Amount AS Amount, -B.Amount AS BalanceCF, -SUM(ISNULL(D.LocalPaymentAmt, 0)) AS LocalAmount, -SUM(ISNULL(D.LocalPaymentAmt, 0)) AS LocalBalanceCF " +
				"FROM APPayment A INNER JOIN APPaymentKnockOff B ON A.DocKey = B.DocKey INNER JOIN APDN C ON B.KnockOffDocKey = C.DocKey " +
                "INNER JOIN APPaymentKnockOffDetail D ON B.KnockOffKey = D.KnockOffKey " +
                "INNER JOIN Creditor ON A.CreditorCode = Creditor.AccNo " +
                "WHERE A.DocDate >= @FromDate AND A.DocDate <= @ToDate AND B.GainLossDate > @ToDate " + paymentRchqWhere +
                "GROUP BY A.CreditorCode, A.Description, A.DocNo, A.DocDate, A.ToHomeRate, A.DocKey, B.KnockOffKey, B.Amount " +
				"UNION ALL " +
				"SELECT A.CreditorCode, A.Description, A.DocNo, A.DocDate, ISNULL(A.DocDate2, A.DocDate) AS DocDate2, A.CurrencyRate AS LocalCurrencyRate, A.SupplierCNNo AS SupplierDocNo, DocType = 'CN', A.DocKey, A.DocKey AS SourceDocKey, -B.Amount AS Amount, -B.Amount AS BalanceCF, -SUM(ISNULL(D.LocalCNAmt, 0)) AS LocalAmount, -SUM(ISNULL(D.LocalCNAmt, 0)) AS LocalBalanceCF " +
				"FROM APCN A INNER JOIN APCNKnockOff B ON A.DocKey = B.DocKey INNER JOIN APInvoice C ON B.KnockOffDocKey = C.DocKey " +
                "INNER JOIN APCNKnockOffDetail D ON B.KnockOffKey = D.KnockOffKey " +
                "INNER JOIN Creditor ON A.CreditorCode = Creditor.AccNo " +
                "WHERE " + string.Format(invoiceDateName2, "A") + "AND " + string.Format(invoiceDateName3, "A") + "AND B.GainLossDate > @ToDate " + paymentRchqWhere +
                "GROUP BY A.CreditorCode, A.Description, A.DocNo, A.DocDate, ISNULL(A.DocDate2, A.DocDate), A.CurrencyRate, A.SupplierCNNo, A.DocKey, B.KnockOffKey, B.Amount " +
                "UNION ALL " +
				"SELECT A.CreditorCode, A.Description, A.DocNo, A.DocDate, ISNULL(A.DocDate2, A.DocDate) AS DocDate2, A.CurrencyRate AS LocalCurrencyRate, A.SupplierCNNo AS SupplierDocNo, DocType = 'CN', A.DocKey, A.DocKey AS SourceDocKey, -B.Amount AS Amount, -B.Amount AS BalanceCF, -SUM(ISNULL(D.LocalCNAmt, 0)) AS LocalAmount, -SUM(ISNULL(D.LocalCNAmt, 0)) AS LocalBalanceCF " +
				"FROM APCN A INNER JOIN APCNKnockOff B ON A.DocKey = B.DocKey INNER JOIN APDN C ON B.KnockOffDocKey = C.DocKey " +
                "INNER JOIN APCNKnockOffDetail D ON B.KnockOffKey = D.KnockOffKey " +
                "INNER JOIN Creditor ON A.CreditorCode = Creditor.AccNo " +
                "WHERE " + string.Format(invoiceDateName2, "A") + "AND " + string.Format(invoiceDateName3, "A") + "AND B.GainLossDate > @ToDate " + paymentRchqWhere +
                "GROUP BY A.CreditorCode, A.Description, A.DocNo, A.DocDate, ISNULL(A.DocDate2, A.DocDate), A.CurrencyRate, A.SupplierCNNo, A.DocKey, B.KnockOffKey, B.Amount " +
				"UNION ALL " +
				"SELECT A.CreditorCode, A.Description, A.DocNo, A.DocDate, A.DocDate AS DocDate2, A.CurrencyRate AS LocalCurrencyRate, A.DocNo AS SupplierDocNo, DocType = 'CON', A.DocKey, A.DocKey AS SourceDocKey, -B.Amount AS Amount, -B.Amount AS BalanceCF, -SUM(ISNULL(D.LocalContraAmt, 0)) AS LocalAmount, -SUM(ISNULL(D.LocalContraAmt, 0)) AS LocalBalanceCF " +
				"FROM ARAPContra A INNER JOIN APContraKnockOff B ON A.DocKey = B.DocKey INNER JOIN APInvoice C ON B.KnockOffDocKey = C.DocKey " +
                "INNER JOIN APContraKnockOffDetail D ON B.KnockOffKey = D.KnockOffKey " +
                "INNER JOIN Creditor ON A.CreditorCode = Creditor.AccNo " +
                "WHERE A.DocDate >= @FromDate AND A.DocDate <= @ToDate AND B.GainLossDate > @ToDate " + paymentRchqWhere +
                "GROUP BY A.CreditorCode, A.Description, A.DocNo, A.DocDate, A.CurrencyRate, A.DocKey, B.KnockOffKey, B.Amount " +
				"UNION ALL " +
				"SELECT A.CreditorCode, A.Description, A.DocNo, A.DocDate, A.DocDate AS DocDate2, A.CurrencyRate AS LocalCurrencyRate, A.DocNo AS SupplierDocNo, DocType = 'CON', A.DocKey, A.DocKey AS SourceDocKey, -B.Amount AS Amount, -B.Amount AS BalanceCF, -SUM(ISNULL(D.LocalContraAmt, 0)) AS LocalAmount, -SUM(ISNULL(D.LocalContraAmt, 0)) AS LocalBalanceCF " +
				"FROM ARAPContra A INNER JOIN APContraKnockOff B ON A.DocKey = B.DocKey INNER JOIN APDN C ON B.KnockOffDocKey = C.DocKey " +
                "INNER JOIN APContraKnockOffDetail D ON B.KnockOffKey = D.KnockOffKey " +
                "INNER JOIN Creditor ON A.CreditorCode = Creditor.AccNo " +
                "WHERE A.DocDate >= @FromDate AND A.DocDate <= @ToDate AND B.GainLossDate > @ToDate " + paymentRchqWhere +
                "GROUP BY A.CreditorCode, A.Description, A.DocNo, A.DocDate, A.CurrencyRate, A.DocKey, B.KnockOffKey, B.Amount ";
            }

            // Payments and refunds dated in the period whose cheque is returned after @ToDate. At
            // @ToDate the cheque still stands, so the payment side gives -CreditorPaymentAmt and
            // the refund side gives +CreditorPaymentAmt. The placeholders take the same
            // space-or-local-columns text as sqlRCHQ.
            string sqlRCHQ2 =
				"SELECT A.DocKey, A.DocKey AS SourceDocKey, A.DocNo, A.CreditorCode, A.Description, A.DocDate AS DocDate, A.DocDate AS DocDate2, A.DocNo AS SupplierDocNo, DocType = 'PV', -C.CreditorPaymentAmt AS Amount, -C.CreditorPaymentAmt AS BalanceCF{0}" +
				"FROM APPayment A " +
                "INNER JOIN Creditor ON A.CreditorCode = Creditor.AccNo " +
				"INNER JOIN APPaymentDTL C ON A.DocKey = C.DocKey " +
				"WHERE C.IsRCHQ = 'T' AND A.DocDate >= @FromDate AND A.DocDate <= @ToDate AND C.RCHQDate > @ToDate " + refundRchqWhere + "AND A.Cancelled = 'F' " +
				"UNION ALL " +
				"SELECT A.DocKey, A.DocKey AS SourceDocKey, A.DocNo, A.CreditorCode, A.Description, A.DocDate AS DocDate, A.DocDate AS DocDate2, A.DocNo AS SupplierDocNo, DocType = 'RF', C.CreditorPaymentAmt AS Amount, C.CreditorPaymentAmt AS BalanceCF{1}" +
				"FROM APRefund A " +
                "INNER JOIN Creditor ON A.CreditorCode = Creditor.AccNo " +
				"INNER JOIN APRefundDTL C ON A.DocKey = C.DocKey " +
				"WHERE  C.IsRCHQ = 'T' AND A.DocDate >= @FromDate AND A.DocDate <= @ToDate AND C.RCHQDate > @ToDate " + refundRchqWhere + "AND A.Cancelled = 'F' ";
            if (myMultiCurrencyMethod != MultiCurrencyMethod.LocalCurrencyByDocument)
            {
                sqlRCHQ2 = string.Format(sqlRCHQ2, " ", " ");
            }
            else 
            {
                // The local signs follow the foreign ones: negative for the payment part and
                // positive for the refund part, each PaymentAmt times ToHomeRate.
                sqlRCHQ2 = string.Format(sqlRCHQ2, ", -(C.PaymentAmt * A.ToHomeRate) AS LocalAmount, -(C.PaymentAmt * A.ToHomeRate) AS LocalBalanceCF, A.ToHomeRate AS LocalCurrencyRate ",
                    ", (C.PaymentAmt * A.ToHomeRate) AS LocalAmount, (C.PaymentAmt * A.ToHomeRate) AS LocalBalanceCF, A.ToHomeRate AS LocalCurrencyRate ");
            }

			// The commands are paired with their texts: invoices to cmd, unapplied documents to
			// cmd2, period cheque returns to cmd3, cross-period knock-offs to cmdMainTrans4 and
			// later cheque returns to cmdMainTrans5.
			cmd.CommandText = sql;
			cmd2.CommandText = sql2;
			cmd3.CommandText = sqlRCHQ;
            cmdMainTrans4.CommandText = sql3;
            cmdMainTrans5.CommandText = sqlRCHQ2;

			cmd.CommandTimeout = this.myCommandTimeOut;			
			cmd2.CommandTimeout = this.myCommandTimeOut;
			cmd3.CommandTimeout = this.myCommandTimeOut;
            cmdMainTrans4.CommandTimeout = this.myCommandTimeOut;
            cmdMainTrans5.CommandTimeout = this.myCommandTimeOut;
            
			try
			{
				// One open connection serves all five fills in turn. Each adapter leaves it open
				// because it was already open.
				conn.Open();
				
				// Every text uses both @FromDate and @ToDate, so each command gets both before its
				// fill.
				cmd.Parameters.AddWithValue("@FromDate", myFromDate);
				cmd.Parameters.AddWithValue("@ToDate", myToDate);
				SqlDataAdapter adapter = new SqlDataAdapter(cmd);
				// Creates MAINTRANS1TABLENAME with the invoice and debit note columns, including
				// PurchaseAgent, DueDate and Age.
				adapter.Fill(this.myDsCreditorBalance, MAINTRANS1TABLENAME);

				cmd2.Parameters.AddWithValue("@FromDate", myFromDate);
				cmd2.Parameters.AddWithValue("@ToDate", myToDate);
				SqlDataAdapter adapter2 = new SqlDataAdapter(cmd2);
				// Adds the unapplied payment, credit note, refund and contra rows to the same
				// table. Fill matches columns by name, so these rows get null in columns only the
				// first query returns, such as Age.
				adapter2.Fill(this.myDsCreditorBalance, MAINTRANS1TABLENAME);
				
				cmd3.Parameters.AddWithValue("@FromDate", myFromDate);
				cmd3.Parameters.AddWithValue("@ToDate", myToDate);
				SqlDataAdapter adapter3 = new SqlDataAdapter(cmd3);
				// Cheques returned in the period go to a table of their own.
				adapter3.Fill(this.myDsCreditorBalance, MAINTRANS3TABLENAME);

                cmdMainTrans4.Parameters.AddWithValue("@FromDate", myFromDate);
                cmdMainTrans4.Parameters.AddWithValue("@ToDate", myToDate);
                SqlDataAdapter a4 = new SqlDataAdapter(cmdMainTrans4);
                // Knock-offs crossing the period boundary go to a table of their own.
                a4.Fill(this.myDsCreditorBalance, MAINTRANS4TABLENAME);

                cmdMainTrans5.Parameters.AddWithValue("@FromDate", myFromDate);
                cmdMainTrans5.Parameters.AddWithValue("@ToDate", myToDate);
                SqlDataAdapter a5 = new SqlDataAdapter(cmdMainTrans5);
                // Cheques returned after @ToDate go to the last table.
                a5.Fill(this.myDsCreditorBalance, MAINTRANS5TABLENAME);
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
		}
		/// <summary>
		/// Loads knock-offs where both documents and the knock-off itself fall in the period into
		/// DETAILTABLENAME. In LocalCurrencyByDocument mode it also loads period gain/loss into two
		/// more tables, one filtered by the document's agent and one by the creditor's agent.
		/// Payment and credit note knock-offs are filtered by the knocked-off document's agent, and
		/// refund and contra knock-offs by the creditor's agent.
		/// </summary>
		protected override void QueryPaymentTransaction() 
		{
            // open the connection			
            SqlConnection conn = new SqlConnection(myDBSetting.ConnectionString);
			SqlCommand cmd = new SqlCommand();
			SqlCommand cmd2 = new SqlCommand();
			cmd.Connection = conn;
			cmd2.Connection = conn;

			// build where sql
			string paymentWhere = GetWhereSql(cmd, "D.PurchaseAgent");
            // Refunds and contras are filtered on the creditor's agent, on a separate command so
            // their parameters stay apart from cmd's.
            string repaymentWhere = GetWhereSql(cmd2, "Creditor.PurchaseAgent");
			if (paymentWhere.Length != 0)
			{
                paymentWhere = "AND " + paymentWhere;
			}
            if (repaymentWhere.Length != 0)
            {
                repaymentWhere = "AND " + repaymentWhere;
            }

            // These templates hold the period bounds, unlike QueryMainTransaction where the first
            // template is the test for before the period.
            string invoiceDateName = "{0}.DocDate >= @FromDate ";
            string invoiceDateName2 = "{0}.DocDate <= @ToDate ";
            if (this.IsUseDocDate2)
            {
                invoiceDateName = "ISNULL({0}.DocDate2, {0}.DocDate) >= @FromDate ";
                invoiceDateName2 = "ISNULL({0}.DocDate2, {0}.DocDate) <= @ToDate ";
            }

            string sql = "";
            string sql2 = "";
            if (myMultiCurrencyMethod != MultiCurrencyMethod.LocalCurrencyByDocument)
            {
                // Payments and credit notes knocking off invoices or debit notes, where the paying
                // document, the knocked-off document and GainLossDate all lie in the period; each
                // row gives -C.Amount. The join to the DTL table repeats a knock-off once per
                // detail line of the paying document. DISTINCT collapses those copies because no
                // DTL column is selected.
                sql =
                    "SELECT DISTINCT A.DocDate, A.DocDate AS DocDate2, A.Description, C.KnockOffDocType, C.KnockOffDocKey, A.DocNo AS SupplierDocNo, DocType = 'PV', A.DocKey, A.DocKey AS SourceDocKey, A.DocNo, -C.Amount AS Amount, A.CurrencyCode, A.CreditorCode, A.CreditorCode AS GroupCreditorCode, E.CurrencySymbol FROM APPayment A " +
                    "INNER JOIN APPaymentDTL B ON A.DocKey = B.DocKey " +
                    "INNER JOIN APPaymentKnockOff C ON A.DocKey = C.DocKey " +
                    "INNER JOIN APInvoice D ON C.KnockOffDocKey = D.DocKey " +
                    "INNER JOIN Creditor ON A.CreditorCode = Creditor.AccNo " +
                    "INNER JOIN Currency E ON A.CurrencyCode = E.CurrencyCode " +
                    "WHERE A.DocDate >= @FromDate AND A.DocDate <= @ToDate AND " + string.Format(invoiceDateName, "D") + "AND " + string.Format(invoiceDateName2, "D") + "AND C.GainLossDate >= @FromDate AND C.GainLossDate <= @ToDate " + paymentWhere +
                    "UNION ALL " +
                    "SELECT DISTINCT A.DocDate, A.DocDate AS DocDate2, A.Description, C.KnockOffDocType, C.KnockOffDocKey, A.DocNo AS SupplierDocNo, DocType = 'PV', A.DocKey, A.DocKey AS SourceDocKey, A.DocNo, -C.Amount AS Amount, A.CurrencyCode, A.CreditorCode, A.CreditorCode AS GroupCreditorCode, E.CurrencySymbol FROM APPayment A " +
                    "INNER JOIN APPaymentDTL B ON A.DocKey = B.DocKey " +
                    "INNER JOIN APPaymentKnockOff C ON A.DocKey = C.DocKey " +
                    "INNER JOIN APDN D ON C.KnockOffDocKey = D.DocKey " +
                    "INNER JOIN Creditor ON A.CreditorCode = Creditor.AccNo " +
                    "INNER JOIN Currency E ON A.CurrencyCode = E.CurrencyCode " +
                    "WHERE A.DocDate >= @FromDate AND A.DocDate <= @ToDate AND " + string.Format(invoiceDateName, "D") + "AND " + string.Format(invoiceDateName2, "D") + "AND C.GainLossDate >= @FromDate AND C.GainLossDate <= @ToDate " + paymentWhere +
                    "UNION ALL " +
                    "SELECT DISTINCT A.DocDate, ISNULL(A.DocDate2, A.DocDate) AS DocDate2, A.Description, C.KnockOffDocType, C.KnockOffDocKey, A.SupplierCNNo AS SupplierDocNo, DocType = 'CN', A.DocKey, A.DocKey AS SourceDocKey, A.DocNo, -C.Amount AS Amount, A.CurrencyCode, A.CreditorCode, A.CreditorCode AS GroupCreditorCode, E.CurrencySymbol FROM APCN A " +
                    "INNER JOIN APCNDTL B ON A.DocKey = B.DocKey " +
                    "INNER JOIN APCNKnockOff C ON A.DocKey = C.DocKey " +
                    "INNER JOIN APInvoice D ON C.KnockOffDocKey = D.DocKey " +
                    "INNER JOIN Creditor ON A.CreditorCode = Creditor.AccNo " +
                    "INNER JOIN Currency E ON A.CurrencyCode = E.CurrencyCode " +
                    "WHERE " + string.Format(invoiceDateName, "A") + "AND " + string.Format(invoiceDateName2, "A") + "AND " + string.Format(invoiceDateName, "D") + "AND " + string.Format(invoiceDateName2, "D") + "AND C.GainLossDate >= @FromDate AND C.GainLossDate <= @ToDate " + paymentWhere +
                    "UNION ALL " +
                    "SELECT DISTINCT A.DocDate, ISNULL(A.DocDate2, A.DocDate) AS DocDate2, A.Description, C.KnockOffDocType, C.KnockOffDocKey, A.SupplierCNNo AS SupplierDocNo, DocType = 'CN', A.DocKey, A.DocKey AS SourceDocKey, A.DocNo, -C.Amount AS Amount, A.CurrencyCode, A.CreditorCode, A.CreditorCode AS GroupCreditorCode, E.CurrencySymbol FROM APCN A " +
                    "INNER JOIN APCNDTL B ON A.DocKey = B.DocKey " +
                    "INNER JOIN APCNKnockOff C ON A.DocKey = C.DocKey " +
                    "INNER JOIN APDN D ON C.KnockOffDocKey = D.DocKey " +
                    "INNER JOIN Creditor ON A.CreditorCode = Creditor.AccNo " +
                    "INNER JOIN Currency E ON A.CurrencyCode = E.CurrencyCode " +
                    "WHERE " + string.Format(invoiceDateName, "A") + "AND " + string.Format(invoiceDateName2, "A") + "AND " + string.Format(invoiceDateName, "D") + "AND " + string.Format(invoiceDateName2, "D") + "AND C.GainLossDate >= @FromDate AND C.GainLossDate <= @ToDate " + paymentWhere;

                // Refunds knocking off payments or credit notes give +C.Amount. Contras knocking
                // off invoices or debit notes give -C.Amount. Fill matches by column name, so the
                // different column order from sql does no harm when both land in one table.
                sql2 =
                    "SELECT DISTINCT A.DocDate, A.DocDate AS DocDate2, A.Description, A.DocNo AS SupplierDocNo, DocType = 'RF', A.DocKey, A.DocKey AS SourceDocKey, A.DocNo, C.Amount AS Amount, A.CurrencyCode, A.CreditorCode, A.CreditorCode AS GroupCreditorCode, C.KnockOffDocType, C.KnockOffDocKey, E.CurrencySymbol FROM APRefund A " +
                    "INNER JOIN APRefundKnockOff C ON A.DocKey = C.DocKey " +
                    "INNER JOIN APPayment D ON C.KnockOffDocKey = D.DocKey " +
                    "INNER JOIN Creditor ON A.CreditorCode = Creditor.AccNo " +
                    "INNER JOIN Currency E ON A.CurrencyCode = E.CurrencyCode " +
                    "WHERE A.DocDate >= @FromDate AND A.DocDate <= @ToDate AND D.DocDate >= @FromDate AND D.DocDate <= @ToDate AND C.GainLossDate >= @FromDate AND C.GainLossDate <= @ToDate " + repaymentWhere +
                    "UNION ALL " +
                    "SELECT DISTINCT A.DocDate, A.DocDate AS DocDate2, A.Description, A.DocNo AS SupplierDocNo, DocType = 'RF', A.DocKey, A.DocKey AS SourceDocKey, A.DocNo, C.Amount AS Amount, A.CurrencyCode, A.CreditorCode, A.CreditorCode AS GroupCreditorCode, C.KnockOffDocType, C.KnockOffDocKey, E.CurrencySymbol  FROM APRefund A " +
                    "INNER JOIN APRefundKnockOff C ON A.DocKey = C.DocKey " +
                    "INNER JOIN APCN D ON C.KnockOffDocKey = D.DocKey " +
                    "INNER JOIN Creditor ON A.CreditorCode = Creditor.AccNo " +
                    "INNER JOIN Currency E ON A.CurrencyCode = E.CurrencyCode " +
                    "WHERE A.DocDate >= @FromDate AND A.DocDate <= @ToDate AND " + string.Format(invoiceDateName, "D") + "AND " + string.Format(invoiceDateName2, "D") + "AND C.GainLossDate >= @FromDate AND C.GainLossDate <= @ToDate " + repaymentWhere +
                    "UNION ALL " +
                    "SELECT DISTINCT A.DocDate, A.DocDate AS DocDate2, A.Description, A.DocNo AS SupplierDocNo, DocType = 'CON', A.DocKey, A.DocKey AS SourceDocKey, A.DocNo, -C.Amount AS Amount, A.CurrencyCode, A.CreditorCode, A.CreditorCode AS GroupCreditorCode, C.KnockOffDocType, C.KnockOffDocKey, E.CurrencySymbol  FROM ARAPContra A " +
                    "INNER JOIN APContraKnockOff C ON A.DocKey = C.DocKey " +
                    "INNER JOIN APInvoice D ON C.KnockOffDocKey = D.DocKey " +
                    "INNER JOIN Creditor ON A.CreditorCode = Creditor.AccNo " +
                    "INNER JOIN Currency E ON A.CurrencyCode = E.CurrencyCode " +
                    "WHERE A.DocDate >= @FromDate AND A.DocDate <= @ToDate AND " + string.Format(invoiceDateName, "D") + "AND " + string.Format(invoiceDateName2, "D") + "AND C.GainLossDate >= @FromDate AND C.GainLossDate <= @ToDate " + repaymentWhere +
                    "UNION ALL " +
                    "SELECT DISTINCT A.DocDate, A.DocDate AS DocDate2, A.Description, A.DocNo AS SupplierDocNo, DocType = 'CON', A.DocKey, A.DocKey AS SourceDocKey, A.DocNo, -C.Amount AS Amount, A.CurrencyCode, A.CreditorCode, A.CreditorCode AS GroupCreditorCode, C.KnockOffDocType, C.KnockOffDocKey, E.CurrencySymbol  FROM ARAPContra A " +
                    "INNER JOIN APContraKnockOff C ON A.DocKey = C.DocKey " +
                    "INNER JOIN APDN D ON C.KnockOffDocKey = D.DocKey " +
                    "INNER JOIN Creditor ON A.CreditorCode = Creditor.AccNo " +
                    "INNER JOIN Currency E ON A.CurrencyCode = E.CurrencyCode " +
                    "WHERE A.DocDate >= @FromDate AND A.DocDate <= @ToDate AND " + string.Format(invoiceDateName, "D") + "AND " + string.Format(invoiceDateName2, "D") + "AND C.GainLossDate >= @FromDate AND C.GainLossDate <= @ToDate " + repaymentWhere;
            }
            else 
            {
                // Local form of the payment and credit note knock-offs. GROUP BY replaces DISTINCT
                // and sums the knock-off detail rows into LocalAmount for each knock-off,
                // alongside the foreign -C.Amount and the paying document's rate.
                sql =
                    "SELECT A.DocDate, A.DocDate AS DocDate2, A.Description, C.KnockOffDocType, C.KnockOffDocKey, A.DocNo AS SupplierDocNo, DocType = 'PV', A.DocKey, A.DocKey AS SourceDocKey, A.DocNo, A.CurrencyCode, A.CreditorCode, A.CreditorCode AS GroupCreditorCode , -C.Amount AS Amount, F.CurrencySymbol, A.ToHomeRate AS LocalCurrencyRate, CASE WHEN C.GainLossDate < @FromDate THEN -SUM(E.LocalInvoiceAmt) ELSE -SUM(E.LocalPaymentAmt) END AS LocalAmount FROM APPayment A " +
                    "INNER JOIN APPaymentKnockOff C ON A.DocKey = C.DocKey " +
                    "INNER JOIN APInvoice D ON C.KnockOffDocKey = D.DocKey " +
                    "INNER JOIN APPaymentKnockOffDetail E ON C.KnockOffKey = E.KnockOffKey " +
                    "INNER JOIN Creditor ON A.CreditorCode = Creditor.AccNo " +
                    "INNER JOIN Currency F ON A.CurrencyCode = F.CurrencyCode " +
                    "WHERE A.DocDate >= @FromDate AND A.DocDate <= @ToDate AND " + string.Format(invoiceDateName, "D") + "AND " + string.Format(invoiceDateName2, "D") + "AND C.GainLossDate >= @FromDate AND C.GainLossDate <= @ToDate " + paymentWhere +
                    "GROUP BY A.DocDate, A.Description, C.KnockOffDocType, C.KnockOffDocKey, A.DocKey, A.DocNo, A.CurrencyCode, A.CreditorCode, C.Amount, F.CurrencySymbol, A.ToHomeRate, C.GainLossDate " +
                    "UNION ALL " +
                    "SELECT A.DocDate, A.DocDate AS DocDate2, A.Description, C.KnockOffDocType, C.KnockOffDocKey, A.DocNo AS SupplierDocNo, DocType = 'PV', A.DocKey, A.DocKey AS SourceDocKey, A.DocNo, A.CurrencyCode, A.CreditorCode, A.CreditorCode AS GroupCreditorCode , -C.Amount AS Amount, F.CurrencySymbol, A.ToHomeRate AS LocalCurrencyRate, CASE WHEN C.GainLossDate < @FromDate THEN -SUM(E.LocalInvoiceAmt) ELSE -SUM(E.LocalPaymentAmt) END AS LocalAmount FROM APPayment A " +
                    "INNER JOIN APPaymentKnockOff C ON A.DocKey = C.DocKey " +
                    "INNER JOIN APDN D ON C.KnockOffDocKey = D.DocKey " +
                    "INNER JOIN APPaymentKnockOffDetail E ON C.KnockOffKey = E.KnockOffKey " +
                    "INNER JOIN Creditor ON A.CreditorCode = Creditor.AccNo " +
                    "INNER JOIN Currency F ON A.CurrencyCode = F.CurrencyCode " +
                    "WHERE A.DocDate >= @FromDate AND A.DocDate <= @ToDate AND " + string.Format(invoiceDateName, "D") + "AND " + string.Format(invoiceDateName2, "D") + "AND C.GainLossDate >= @FromDate AND C.GainLossDate <= @ToDate " + paymentWhere +
                    "GROUP BY A.DocDate, A.Description, C.KnockOffDocType, C.KnockOffDocKey, A.DocKey, A.DocNo, A.CurrencyCode, A.CreditorCode, C.Amount, F.CurrencySymbol, A.ToHomeRate, C.GainLossDate " +
                    "UNION ALL " +
                    "SELECT A.DocDate, ISNULL(A.DocDate2, A.DocDate) AS DocDate2, A.Description, C.KnockOffDocType, C.KnockOffDocKey, A.SupplierCNNo AS SupplierDocNo, DocType = 'CN', A.DocKey, A.DocKey AS SourceDocKey, A.DocNo, A.CurrencyCode, A.CreditorCode, A.CreditorCode AS GroupCreditorCode , -C.Amount AS Amount, F.CurrencySymbol, A.CurrencyRate AS LocalCurrencyRate, CASE WHEN C.GainLossDate < @FromDate THEN -SUM(E.LocalInvoiceAmt) ELSE -SUM(E.LocalCNAmt) END AS LocalAmount FROM APCN A " +
                    "INNER JOIN APCNKnockOff C ON A.DocKey = C.DocKey " +
                    "INNER JOIN APInvoice D ON C.KnockOffDocKey = D.DocKey " +
                    "INNER JOIN APCNKnockOffDetail E ON C.KnockOffKey = E.KnockOffKey " +
                    "INNER JOIN Creditor ON A.CreditorCode = Creditor.AccNo " +
                    "INNER JOIN Currency F ON A.CurrencyCode = F.CurrencyCode " +
                    "WHERE " + string.Format(invoiceDateName, "A") + "AND " + string.Format(invoiceDateName2, "A") + "AND " + string.Format(invoiceDateName, "D") + "AND " + string.Format(invoiceDateName2, "D") + "AND C.GainLossDate >= @FromDate AND C.GainLossDate <= @ToDate " + paymentWhere +
                    "GROUP BY A.DocDate, ISNULL(A.DocDate2, A.DocDate), A.Description, C.KnockOffDocType, C.KnockOffDocKey, A.SupplierCNNo, A.DocKey, A.DocNo, A.CurrencyCode, A.CreditorCode, C.Amount, F.CurrencySymbol, A.CurrencyRate, C.GainLossDate " +
                    "UNION ALL " +
                    "SELECT A.DocDate, ISNULL(A.DocDate2, A.DocDate) AS DocDate2, A.Description, C.KnockOffDocType, C.KnockOffDocKey, A.SupplierCNNo AS SupplierDocNo, DocType = 'CN', A.DocKey, A.DocKey AS SourceDocKey, A.DocNo, A.CurrencyCode, A.CreditorCode, A.CreditorCode AS GroupCreditorCode , -C.Amount AS Amount, F.CurrencySymbol, A.CurrencyRate AS LocalCurrencyRate, CASE WHEN C.GainLossDate < @FromDate THEN -SUM(E.LocalInvoiceAmt) ELSE -SUM(E.LocalCNAmt) END AS LocalAmount FROM APCN A " +
                    "INNER JOIN APCNKnockOff C ON A.DocKey = C.DocKey " +
                    "INNER JOIN APDN D ON C.KnockOffDocKey = D.DocKey " +
                    "INNER JOIN APCNKnockOffDetail E ON C.KnockOffKey = E.KnockOffKey " +
                    "INNER JOIN Creditor ON A.CreditorCode = Creditor.AccNo " +
                    "INNER JOIN Currency F ON A.CurrencyCode = F.CurrencyCode " +
                    "WHERE " + string.Format(invoiceDateName, "A") + "AND " + string.Format(invoiceDateName2, "A") + "AND " + string.Format(invoiceDateName, "D") + "AND " + string.Format(invoiceDateName2, "D") + "AND C.GainLossDate >= @FromDate AND C.GainLossDate <= @ToDate " + paymentWhere +
                    "GROUP BY A.DocDate, ISNULL(A.DocDate2, A.DocDate), A.Description, C.KnockOffDocType, C.KnockOffDocKey, A.SupplierCNNo, A.DocKey, A.DocNo, A.CurrencyCode, A.CreditorCode, C.Amount, F.CurrencySymbol, A.CurrencyRate, C.GainLossDate ";

                // Local form of the refund and contra knock-offs. Refunds sum positive local
                // amounts and contras negative, grouped per knock-off as above.
                sql2 =
                    "SELECT A.DocDate, A.DocDate AS DocDate2, A.Description, A.DocNo AS SupplierDocNo, DocType = 'RF', A.DocKey, A.DocKey AS SourceDocKey, A.DocNo, A.CurrencyCode, A.CreditorCode, A.CreditorCode AS GroupCreditorCode, C.KnockOffDocType, C.KnockOffDocKey, C.Amount AS Amount, F.CurrencySymbol, A.ToHomeRate AS LocalCurrencyRate, CASE WHEN C.GainLossDate < @FromDate THEN SUM(E.LocalPaymentAmt) ELSE SUM(E.LocalRefundAmt) END AS LocalAmount FROM APRefund A " +
                    "INNER JOIN APRefundKnockOff C ON A.DocKey = C.DocKey " +
                    "INNER JOIN APPayment D ON C.KnockOffDocKey = D.DocKey " +
                    "INNER JOIN APRefundKnockOffDetail E ON C.KnockOffKey = E.KnockOffKey " +
                    "INNER JOIN Creditor ON A.CreditorCode = Creditor.AccNo " +
                    "INNER JOIN Currency F ON A.CurrencyCode = F.CurrencyCode " +
                    "WHERE A.DocDate >= @FromDate AND A.DocDate <= @ToDate AND D.DocDate >= @FromDate AND D.DocDate <= @ToDate AND C.GainLossDate >= @FromDate AND C.GainLossDate <= @ToDate " + repaymentWhere +
                    "GROUP BY A.DocDate, A.Description, A.DocKey, A.DocNo, A.CurrencyCode, A.CreditorCode, C.KnockOffDocType, C.KnockOffDocKey, C.Amount, F.CurrencySymbol, A.ToHomeRate, C.GainLossDate " +
                    "UNION ALL " +
                    "SELECT A.DocDate, A.DocDate AS DocDate2, A.Description, A.DocNo AS SupplierDocNo, DocType = 'RF', A.DocKey, A.DocKey AS SourceDocKey, A.DocNo, A.CurrencyCode, A.CreditorCode, A.CreditorCode AS GroupCreditorCode, C.KnockOffDocType, C.KnockOffDocKey, C.Amount AS Amount, F.CurrencySymbol, A.ToHomeRate AS LocalCurrencyRate, CASE WHEN C.GainLossDate < @FromDate THEN SUM(E.LocalPaymentAmt) ELSE SUM(E.LocalRefundAmt) END AS LocalAmount FROM APRefund A " +
                    "INNER JOIN APRefundKnockOff C ON A.DocKey = C.DocKey " +
                    "INNER JOIN APCN D ON C.KnockOffDocKey = D.DocKey " +
                    "INNER JOIN APRefundKnockOffDetail E ON C.KnockOffKey = E.KnockOffKey " +
                    "INNER JOIN Creditor ON A.CreditorCode = Creditor.AccNo " +
                    "INNER JOIN Currency F ON A.CurrencyCode = F.CurrencyCode " +
                    "WHERE A.DocDate >= @FromDate AND A.DocDate <= @ToDate AND " + string.Format(invoiceDateName, "D") + "AND " + string.Format(invoiceDateName2, "D") + "AND C.GainLossDate >= @FromDate AND C.GainLossDate <= @ToDate " + repaymentWhere +
                    "GROUP BY A.DocDate, A.Description, A.DocKey, A.DocNo, A.CurrencyCode, A.CreditorCode, C.KnockOffDocType, C.KnockOffDocKey, C.Amount, F.CurrencySymbol, A.ToHomeRate, C.GainLossDate " +
                    "UNION ALL " +
                    "SELECT A.DocDate, A.DocDate AS DocDate2, A.Description, A.DocNo AS SupplierDocNo, DocType = 'CON', A.DocKey, A.DocKey AS SourceDocKey, A.DocNo, A.CurrencyCode, A.CreditorCode, A.CreditorCode AS GroupCreditorCode, C.KnockOffDocType, C.KnockOffDocKey, -C.Amount AS Amount, F.CurrencySymbol, A.CurrencyRate AS LocalCurrencyRate, CASE WHEN C.GainLossDate < @FromDate THEN -SUM(E.LocalInvoiceAmt) ELSE -SUM(E.LocalContraAmt) END AS LocalAmount FROM ARAPContra A " +
                    "INNER JOIN APContraKnockOff C ON A.DocKey = C.DocKey " +
                    "INNER JOIN APInvoice D ON C.KnockOffDocKey = D.DocKey " +
                    "INNER JOIN APContraKnockOffDetail E ON C.KnockOffKey = E.KnockOffKey " +
                    "INNER JOIN Creditor ON A.CreditorCode = Creditor.AccNo " +
                    "INNER JOIN Currency F ON A.CurrencyCode = F.CurrencyCode " +
                    "WHERE A.DocDate >= @FromDate AND A.DocDate <= @ToDate AND " + string.Format(invoiceDateName, "D") + "AND " + string.Format(invoiceDateName2, "D") + "AND C.GainLossDate >= @FromDate AND C.GainLossDate <= @ToDate " + repaymentWhere +
                    "GROUP BY A.DocDate, A.Description, A.DocKey, A.DocNo, A.CurrencyCode, A.CreditorCode, C.KnockOffDocType, C.KnockOffDocKey, C.Amount, F.CurrencySymbol, A.CurrencyRate, C.GainLossDate " +
                    "UNION ALL " +
                    "SELECT A.DocDate, A.DocDate AS DocDate2, A.Description, A.DocNo AS SupplierDocNo, DocType = 'CON', A.DocKey, A.DocKey AS SourceDocKey, A.DocNo, A.CurrencyCode, A.CreditorCode, A.CreditorCode AS GroupCreditorCode, C.KnockOffDocType, C.KnockOffDocKey, -C.Amount AS Amount, F.CurrencySymbol, A.CurrencyRate AS LocalCurrencyRate, CASE WHEN C.GainLossDate < @FromDate THEN -SUM(E.LocalInvoiceAmt) ELSE -SUM(E.LocalContraAmt) END AS LocalAmount FROM ARAPContra A " +
                    "INNER JOIN APContraKnockOff C ON A.DocKey = C.DocKey " +
                    "INNER JOIN APDN D ON C.KnockOffDocKey = D.DocKey " +
                    "INNER JOIN APContraKnockOffDetail E ON C.KnockOffKey = E.KnockOffKey " +
                    "INNER JOIN Creditor ON A.CreditorCode = Creditor.AccNo " +
                    "INNER JOIN Currency F ON A.CurrencyCode = F.CurrencyCode " +
                    "WHERE A.DocDate >= @FromDate AND A.DocDate <= @ToDate AND " + string.Format(invoiceDateName, "D") + "AND " + string.Format(invoiceDateName2, "D") + "AND C.GainLossDate >= @FromDate AND C.GainLossDate <= @ToDate " + repaymentWhere +
                    "GROUP BY A.DocDate, A.Description, A.DocKey, A.DocNo, A.CurrencyCode, A.CreditorCode, C.KnockOffDocType, C.KnockOffDocKey, C.Amount, F.CurrencySymbol, A.CurrencyRate, C.GainLossDate ";
            }

            SqlCommand cmd3 = null;
            SqlCommand cmd4 = null;
            // The gain/loss commands exist only in LocalCurrencyByDocument mode, and the fill
            // below is guarded by the same test.
            if (myMultiCurrencyMethod == MultiCurrencyMethod.LocalCurrencyByDocument)
            {
                cmd3 = new SqlCommand();
                cmd3.Connection = conn;

                cmd4 = new SqlCommand();
                cmd4.Connection = conn;

                // Own commands and filters for the two gain/loss queries, with the document's
                // agent through B for invoices and debit notes, and the creditor's agent for the
                // rest.
                string purchaseAgentFilter = GetWhereSql(cmd3, "B.PurchaseAgent");
                if (purchaseAgentFilter.Length != 0)
                {
                    purchaseAgentFilter = "AND " + purchaseAgentFilter;
                }

                string creditorFilter = GetWhereSql(cmd4, "Creditor.PurchaseAgent");
                if (creditorFilter.Length != 0)
                {
                    creditorFilter = "AND " + creditorFilter;
                }

                // Gain/loss lines for invoices and debit notes dated in the period, from
                // revaluations and from unrealized entries. Each unrealized entry dated on or
                // before @ToDate minus one day also gets a reversal with the opposite sign, dated
                // the next day. Example: with @ToDate on day 31, an entry on day 30 is reversed on
                // day 31, while one on day 31 stays unreversed. DocType comes from the base-class
                // type constants.
                string sqlGainLossDoc =
                    "SELECT A.FCRevalueKey AS SourceKey, A.AccNo AS GroupCreditorCode, A.AccNo AS CreditorCode, A.CurrencyCode, C.DocDate, A.DocKey, A.DocNo, A.GainLoss, 'UNREALIZED GAIN/LOSS' AS Description, 'FCRevalue' AS GLType, " + string.Format("DocType = '{0}' ", INVOICETYPE) +
                    "FROM FCRevalueDocument A " +
                    "INNER JOIN Creditor ON A.AccNo = Creditor.AccNo " +
                    "INNER JOIN APInvoice B ON A.DocKey = B.DocKey " +
                    "INNER JOIN FCRevalue C ON A.FCRevalueKey = C.FCRevalueKey " +
                    "WHERE A.Category = 'AP' AND A.DocType = 'PB' AND C.DocDate >= @FromDate AND C.DocDate <= @ToDate AND A.GainLoss != 0 " + purchaseAgentFilter +
                    "UNION ALL " +
                    "SELECT A.FCRevalueKey AS SourceKey, A.AccNo AS GroupCreditorCode, A.AccNo AS CreditorCode, A.CurrencyCode, C.DocDate, A.DocKey, A.DocNo, A.GainLoss, 'UNREALIZED GAIN/LOSS' AS Description, 'FCRevalue' AS GLType, " + string.Format("DocType = '{0}' ", DNTYPE) +
                    "FROM FCRevalueDocument A " +
                    "INNER JOIN Creditor ON A.AccNo = Creditor.AccNo " +
                    "INNER JOIN APDN B ON A.DocKey = B.DocKey " +
                    "INNER JOIN FCRevalue C ON A.FCRevalueKey = C.FCRevalueKey " +
                    "WHERE A.Category = 'AP' AND A.DocType = 'PD' AND C.DocDate >= @FromDate AND C.DocDate <= @ToDate AND A.GainLoss != 0 " + purchaseAgentFilter +
                    "UNION ALL " +
                    "SELECT A.UnrealizedGainLossKey AS SourceKey, A.AccNo AS GroupCreditorCode, A.AccNo AS CreditorCode, A.CurrencyCode, C.DocDate, A.DocKey, A.DocNo, A.GainLoss, 'UNREALIZED GAIN/LOSS' AS Description, 'FCRevalue' AS GLType, " + string.Format("DocType = '{0}' ", INVOICETYPE) +
                    "FROM UnrealizedGainLossDocument A " +
                    "INNER JOIN Creditor ON A.AccNo = Creditor.AccNo " +
                    "INNER JOIN APInvoice B ON A.DocKey = B.DocKey " +
                    "INNER JOIN UnrealizedGainLoss C ON A.UnrealizedGainLossKey = C.UnrealizedGainLossKey " +
                    "WHERE A.Category = 'AP' AND A.DocType = 'PB' AND C.DocDate >= @FromDate AND C.DocDate <= @ToDate AND A.GainLoss != 0 " + purchaseAgentFilter +
                    "UNION ALL " +
                    "SELECT A.UnrealizedGainLossKey AS SourceKey, A.AccNo AS GroupCreditorCode, A.AccNo AS CreditorCode, A.CurrencyCode, C.DocDate, A.DocKey, A.DocNo, A.GainLoss, 'UNREALIZED GAIN/LOSS' AS Description, 'FCRevalue' AS GLType, " + string.Format("DocType = '{0}' ", DNTYPE) +
                    "FROM UnrealizedGainLossDocument A " +
                    "INNER JOIN Creditor ON A.AccNo = Creditor.AccNo " +
                    "INNER JOIN APDN B ON A.DocKey = B.DocKey " +
                    "INNER JOIN UnrealizedGainLoss C ON A.UnrealizedGainLossKey = C.UnrealizedGainLossKey " +
                    "WHERE A.Category = 'AP' AND A.DocType = 'PD' AND C.DocDate >= @FromDate AND C.DocDate <= @ToDate AND A.GainLoss != 0 " + purchaseAgentFilter +
                    "UNION ALL " +
                    "SELECT A.UnrealizedGainLossKey AS SourceKey, A.AccNo AS GroupCreditorCode, A.AccNo AS CreditorCode, A.CurrencyCode, DATEADD(day, 1, C.DocDate) AS DocDate, A.DocKey, A.DocNo, -A.GainLoss AS GainLoss, 'UNREALIZED GAIN/LOSS' AS Description, 'FCRevalue' AS GLType, " + string.Format("DocType = '{0}' ", INVOICETYPE) +
                    "FROM UnrealizedGainLossDocument A " +
                    "INNER JOIN Creditor ON A.AccNo = Creditor.AccNo " +
                    "INNER JOIN APInvoice B ON A.DocKey = B.DocKey " +
                    "INNER JOIN UnrealizedGainLoss C ON A.UnrealizedGainLossKey = C.UnrealizedGainLossKey " +
                    "WHERE A.Category = 'AP' AND A.DocType = 'PB' AND C.DocDate >= @FromDate AND C.DocDate <= (DATEADD(day, -1, @ToDate)) AND A.GainLoss != 0 " + purchaseAgentFilter +
                    "UNION ALL " +
                    "SELECT A.UnrealizedGainLossKey AS SourceKey, A.AccNo AS GroupCreditorCode, A.AccNo AS CreditorCode, A.CurrencyCode, DATEADD(day, 1, C.DocDate) AS DocDate, A.DocKey, A.DocNo, -A.GainLoss AS GainLoss, 'UNREALIZED GAIN/LOSS' AS Description, 'FCRevalue' AS GLType, " + string.Format("DocType = '{0}' ", DNTYPE) +
                    "FROM UnrealizedGainLossDocument A " +
                    "INNER JOIN Creditor ON A.AccNo = Creditor.AccNo " +
                    "INNER JOIN APDN B ON A.DocKey = B.DocKey " +
                    "INNER JOIN UnrealizedGainLoss C ON A.UnrealizedGainLossKey = C.UnrealizedGainLossKey " +
                    "WHERE A.Category = 'AP' AND A.DocType = 'PD' AND C.DocDate >= @FromDate AND C.DocDate <= (DATEADD(day, -1, @ToDate)) AND A.GainLoss != 0 " + purchaseAgentFilter;
                
                // Same lines for payments, refunds, credit notes and contras, plus realized
                // gain/loss from knock-offs with GainLossDate in the period. Those are labelled
                // FOREIGN CURRENCY GAIN/LOSS with GLType GLDtl, and their DocKey is the
                // knocked-off document and SourceKey the paying document. Example: local invoice
                // 420 settled by local payment 410 gives 10.
                string sqlGainLossCreditor = 
                    "SELECT A.FCRevalueKey AS SourceKey, A.AccNo AS GroupCreditorCode, A.AccNo AS CreditorCode, A.CurrencyCode, C.DocDate, A.DocKey, A.DocNo, A.GainLoss, 'UNREALIZED GAIN/LOSS' AS Description, 'FCRevalue' AS GLType, " + string.Format("DocType = '{0}' ", PAYMENTTYPE) +
                    "FROM FCRevalueDocument A " +
                    "INNER JOIN Creditor ON A.AccNo = Creditor.AccNo " +
                    "INNER JOIN APPayment B ON A.DocKey = B.DocKey " +
                    "INNER JOIN FCRevalue C ON A.FCRevalueKey = C.FCRevalueKey " +
                    "WHERE A.Category = 'AP' AND A.DocType = 'PP' AND C.DocDate >= @FromDate AND C.DocDate <= @ToDate AND A.GainLoss != 0 " + creditorFilter +
                    "UNION ALL " +
                    "SELECT A.FCRevalueKey AS SourceKey, A.AccNo AS GroupCreditorCode, A.AccNo AS CreditorCode, A.CurrencyCode, C.DocDate, A.DocKey, A.DocNo, A.GainLoss, 'UNREALIZED GAIN/LOSS' AS Description, 'FCRevalue' AS GLType, " + string.Format("DocType = '{0}' ", REFUNDTYPE) +
                    "FROM FCRevalueDocument A " +
                    "INNER JOIN Creditor ON A.AccNo = Creditor.AccNo " +
                    "INNER JOIN APRefund B ON A.DocKey = B.DocKey " +
                    "INNER JOIN FCRevalue C ON A.FCRevalueKey = C.FCRevalueKey " +
                    "WHERE A.Category = 'AP' AND A.DocType = 'PF' AND C.DocDate >= @FromDate AND C.DocDate <= @ToDate AND A.GainLoss != 0 " + creditorFilter +
                    "UNION ALL " +
                    "SELECT A.FCRevalueKey AS SourceKey, A.AccNo AS GroupCreditorCode, A.AccNo AS CreditorCode, A.CurrencyCode, C.DocDate, A.DocKey, A.DocNo, A.GainLoss, 'UNREALIZED GAIN/LOSS' AS Description, 'FCRevalue' AS GLType, " + string.Format("DocType = '{0}' ", CNTYPE) +
                    "FROM FCRevalueDocument A " +
                    "INNER JOIN Creditor ON A.AccNo = Creditor.AccNo AND A.GainLoss != 0 " +
                    "INNER JOIN APCN B ON A.DocKey = B.DocKey " +
                    "INNER JOIN FCRevalue C ON A.FCRevalueKey = C.FCRevalueKey " +
                    "WHERE A.Category = 'AP' AND A.DocType = 'PC' AND C.DocDate >= @FromDate AND C.DocDate <= @ToDate " + creditorFilter +
                    "UNION ALL " +
                    "SELECT A.FCRevalueKey AS SourceKey, A.AccNo AS GroupCreditorCode, A.AccNo AS CreditorCode, A.CurrencyCode, C.DocDate, A.DocKey, A.DocNo, A.GainLoss, 'UNREALIZED GAIN/LOSS' AS Description, 'FCRevalue' AS GLType, " + string.Format("DocType = '{0}' ", CONTRATYPE) +
                    "FROM FCRevalueDocument A " +
                    "INNER JOIN Creditor ON A.AccNo = Creditor.AccNo AND A.GainLoss != 0 " +
                    "INNER JOIN ARAPContra B ON A.DocKey = B.DocKey " +
                    "INNER JOIN FCRevalue C ON A.FCRevalueKey = C.FCRevalueKey " +
                    "WHERE A.Category = 'AP' AND A.DocType = 'CT' AND C.DocDate >= @FromDate AND C.DocDate <= @ToDate " + creditorFilter + 
                    "UNION ALL " +
                    "SELECT A.DocKey AS SourceKey, C.CreditorCode AS GroupCreditorCode, C.CreditorCode, C.CurrencyCode, A.GainLossDate AS DocDate, A.KnockOffDocKey AS DocKey, C.DocNo, (B.LocalInvoiceAmt - B.LocalPaymentAmt) AS GainLoss, 'FOREIGN CURRENCY GAIN/LOSS' AS Description, 'GLDtl' AS GLType, " + string.Format("DocType = '{0}' ", PAYMENTTYPE) +
                    "FROM APPaymentKnockOff A " +
                    "INNER JOIN APPaymentKnockOffDetail B ON A.KnockOffKey = B.KnockOffKey " +
                    "INNER JOIN APPayment C ON A.DocKey = C.DocKey " +
                    "INNER JOIN Creditor ON C.CreditorCode = Creditor.AccNo " +
                    "WHERE B.LocalPaymentAmt != B.LocalInvoiceAmt AND A.GainLossDate >= @FromDate AND A.GainLossDate <= @ToDate " + creditorFilter +
                    "UNION ALL " +
                    "SELECT A.DocKey AS SourceKey, C.CreditorCode AS GroupCreditorCode, C.CreditorCode, C.CurrencyCode, A.GainLossDate AS DocDate, A.KnockOffDocKey AS DocKey, C.DocNo, (B.LocalInvoiceAmt - B.LocalCNAmt) AS GainLoss, 'FOREIGN CURRENCY GAIN/LOSS' AS Description, 'GLDtl' AS GLType, " + string.Format("DocType = '{0}' ", CNTYPE) +
                    "FROM APCNKnockOff A " +
                    "INNER JOIN APCNKnockOffDetail B ON A.KnockOffKey = B.KnockOffKey " +
                    "INNER JOIN APCN C ON A.DocKey = C.DocKey " +
                    "INNER JOIN Creditor ON C.CreditorCode = Creditor.AccNo " +
                    "WHERE B.LocalCNAmt != B.LocalInvoiceAmt AND A.GainLossDate >= @FromDate AND A.GainLossDate <= @ToDate " + creditorFilter +
                    "UNION ALL " +
                    "SELECT A.DocKey AS SourceKey, C.CreditorCode AS GroupCreditorCode, C.CreditorCode, C.CurrencyCode, A.GainLossDate AS DocDate, A.KnockOffDocKey AS DocKey, C.DocNo, (B.LocalRefundAmt - B.LocalPaymentAmt) AS GainLoss, 'FOREIGN CURRENCY GAIN/LOSS' AS Description, 'GLDtl' AS GLType, " + string.Format("DocType = '{0}' ", REFUNDTYPE) +
                    "FROM APRefundKnockOff A " +
                    "INNER JOIN APRefundKnockOffDetail B ON A.KnockOffKey = B.KnockOffKey " +
                    "INNER JOIN APRefund C ON A.DocKey = C.DocKey " +
                    "INNER JOIN Creditor ON C.CreditorCode = Creditor.AccNo " +
                    "WHERE B.LocalRefundAmt != B.LocalPaymentAmt AND A.GainLossDate >= @FromDate AND A.GainLossDate <= @ToDate " + creditorFilter +
                    "UNION ALL " +
                    "SELECT A.DocKey AS SourceKey, C.CreditorCode AS GroupCreditorCode, C.CreditorCode, C.CurrencyCode, A.GainLossDate AS DocDate, A.KnockOffDocKey AS DocKey, C.DocNo, (B.LocalInvoiceAmt - B.LocalContraAmt) AS GainLoss, 'FOREIGN CURRENCY GAIN/LOSS' AS Description, 'GLDtl' AS GLType, " + string.Format("DocType = '{0}' ", CONTRATYPE) +
                    "FROM APContraKnockOff A " +
                    "INNER JOIN APContraKnockOffDetail B ON A.KnockOffKey = B.KnockOffKey " +
                    "INNER JOIN ARAPContra C ON A.DocKey = C.DocKey " +
                    "INNER JOIN Creditor ON C.CreditorCode = Creditor.AccNo " +
                    "WHERE B.LocalContraAmt != B.LocalInvoiceAmt AND A.GainLossDate >= @FromDate AND A.GainLossDate <= @ToDate " + creditorFilter + 
                    "UNION ALL " +
                    "SELECT A.UnrealizedGainLossKey AS SourceKey, A.AccNo AS GroupCreditorCode, A.AccNo AS CreditorCode, A.CurrencyCode, C.DocDate, A.DocKey, A.DocNo, A.GainLoss, 'UNREALIZED GAIN/LOSS' AS Description, 'FCRevalue' AS GLType, " + string.Format("DocType = '{0}' ", PAYMENTTYPE) +
                    "FROM UnrealizedGainLossDocument A " +
                    "INNER JOIN Creditor ON A.AccNo = Creditor.AccNo " +
                    "INNER JOIN APPayment B ON A.DocKey = B.DocKey " +
                    "INNER JOIN UnrealizedGainLoss C ON A.UnrealizedGainLossKey = C.UnrealizedGainLossKey " +
                    "WHERE A.Category = 'AP' AND A.DocType = 'PP' AND C.DocDate >= @FromDate AND C.DocDate <= @ToDate AND A.GainLoss != 0 " + creditorFilter +
                    "UNION ALL " +
                    "SELECT A.UnrealizedGainLossKey AS SourceKey, A.AccNo AS GroupCreditorCode, A.AccNo AS CreditorCode, A.CurrencyCode, C.DocDate, A.DocKey, A.DocNo, A.GainLoss, 'UNREALIZED GAIN/LOSS' AS Description, 'FCRevalue' AS GLType, " + string.Format("DocType = '{0}' ", REFUNDTYPE) +
                    "FROM UnrealizedGainLossDocument A " +
                    "INNER JOIN Creditor ON A.AccNo = Creditor.AccNo " +
                    "INNER JOIN APRefund B ON A.DocKey = B.DocKey " +
                    "INNER JOIN UnrealizedGainLoss C ON A.UnrealizedGainLossKey = C.UnrealizedGainLossKey " +
                    "WHERE A.Category = 'AP' AND A.DocType = 'PF' AND C.DocDate >= @FromDate AND C.DocDate <= @ToDate AND A.GainLoss != 0 " + creditorFilter +
                    "UNION ALL " +
                    "SELECT A.UnrealizedGainLossKey AS SourceKey, A.AccNo AS GroupCreditorCode, A.AccNo AS CreditorCode, A.CurrencyCode, C.DocDate, A.DocKey, A.DocNo, A.GainLoss, 'UNREALIZED GAIN/LOSS' AS Description, 'FCRevalue' AS GLType, " + string.Format("DocType = '{0}' ", CNTYPE) +
                    "FROM UnrealizedGainLossDocument A " +
                    "INNER JOIN Creditor ON A.AccNo = Creditor.AccNo AND A.GainLoss != 0 " +
                    "INNER JOIN APCN B ON A.DocKey = B.DocKey " +
                    "INNER JOIN UnrealizedGainLoss C ON A.UnrealizedGainLossKey = C.UnrealizedGainLossKey " +
                    "WHERE A.Category = 'AP' AND A.DocType = 'PC' AND C.DocDate >= @FromDate AND C.DocDate <= @ToDate " + creditorFilter + 
                    "UNION ALL " +
                    "SELECT A.UnrealizedGainLossKey AS SourceKey, A.AccNo AS GroupCreditorCode, A.AccNo AS CreditorCode, A.CurrencyCode, C.DocDate, A.DocKey, A.DocNo, A.GainLoss, 'UNREALIZED GAIN/LOSS' AS Description, 'FCRevalue' AS GLType, " + string.Format("DocType = '{0}' ", CONTRATYPE) +
                    "FROM UnrealizedGainLossDocument A " +
                    "INNER JOIN Creditor ON A.AccNo = Creditor.AccNo AND A.GainLoss != 0 " +
                    "INNER JOIN ARAPContra B ON A.DocKey = B.DocKey " +
                    "INNER JOIN UnrealizedGainLoss C ON A.UnrealizedGainLossKey = C.UnrealizedGainLossKey " +
                    "WHERE A.Category = 'AP' AND A.DocType = 'CT' AND C.DocDate >= @FromDate AND C.DocDate <= @ToDate " + creditorFilter +
                    "UNION ALL " +
                    "SELECT A.UnrealizedGainLossKey AS SourceKey, A.AccNo AS GroupCreditorCode, A.AccNo AS CreditorCode, A.CurrencyCode, DATEADD(day, 1, C.DocDate) AS DocDate, A.DocKey, A.DocNo, -A.GainLoss AS GainLoss, 'UNREALIZED GAIN/LOSS' AS Description, 'FCRevalue' AS GLType, " + string.Format("DocType = '{0}' ", PAYMENTTYPE) +
                    "FROM UnrealizedGainLossDocument A " +
                    "INNER JOIN Creditor ON A.AccNo = Creditor.AccNo " +
                    "INNER JOIN APPayment B ON A.DocKey = B.DocKey " +
                    "INNER JOIN UnrealizedGainLoss C ON A.UnrealizedGainLossKey = C.UnrealizedGainLossKey " +
                    "WHERE A.Category = 'AP' AND A.DocType = 'PP' AND C.DocDate >= @FromDate AND C.DocDate <= (DATEADD(day, -1, @ToDate)) AND A.GainLoss != 0 " + creditorFilter +
                    "UNION ALL " +
                    "SELECT A.UnrealizedGainLossKey AS SourceKey, A.AccNo AS GroupCreditorCode, A.AccNo AS CreditorCode, A.CurrencyCode, DATEADD(day, 1, C.DocDate) AS DocDate, A.DocKey, A.DocNo, -A.GainLoss AS GainLoss, 'UNREALIZED GAIN/LOSS' AS Description, 'FCRevalue' AS GLType, " + string.Format("DocType = '{0}' ", REFUNDTYPE) +
                    "FROM UnrealizedGainLossDocument A " +
                    "INNER JOIN Creditor ON A.AccNo = Creditor.AccNo " +
                    "INNER JOIN APRefund B ON A.DocKey = B.DocKey " +
                    "INNER JOIN UnrealizedGainLoss C ON A.UnrealizedGainLossKey = C.UnrealizedGainLossKey " +
                    "WHERE A.Category = 'AP' AND A.DocType = 'PF' AND C.DocDate >= @FromDate AND C.DocDate <= (DATEADD(day, -1, @ToDate)) AND A.GainLoss != 0 " + creditorFilter +
                    "UNION ALL " +
                    "SELECT A.UnrealizedGainLossKey AS SourceKey, A.AccNo AS GroupCreditorCode, A.AccNo AS CreditorCode, A.CurrencyCode, DATEADD(day, 1, C.DocDate) AS DocDate, A.DocKey, A.DocNo, -A.GainLoss AS GainLoss, 'UNREALIZED GAIN/LOSS' AS Description, 'FCRevalue' AS GLType, " + string.Format("DocType = '{0}' ", CNTYPE) +
                    "FROM UnrealizedGainLossDocument A " +
                    "INNER JOIN Creditor ON A.AccNo = Creditor.AccNo AND A.GainLoss != 0 " +
                    "INNER JOIN APCN B ON A.DocKey = B.DocKey " +
                    "INNER JOIN UnrealizedGainLoss C ON A.UnrealizedGainLossKey = C.UnrealizedGainLossKey " +
                    "WHERE A.Category = 'AP' AND A.DocType = 'PC' AND C.DocDate >= @FromDate AND C.DocDate <= (DATEADD(day, -1, @ToDate)) " + creditorFilter +
                    "UNION ALL " +
                    "SELECT A.UnrealizedGainLossKey AS SourceKey, A.AccNo AS GroupCreditorCode, A.AccNo AS CreditorCode, A.CurrencyCode, DATEADD(day, 1, C.DocDate) AS DocDate, A.DocKey, A.DocNo, -A.GainLoss AS GainLoss, 'UNREALIZED GAIN/LOSS' AS Description, 'FCRevalue' AS GLType, " + string.Format("DocType = '{0}' ", CONTRATYPE) +
                    "FROM UnrealizedGainLossDocument A " +
                    "INNER JOIN Creditor ON A.AccNo = Creditor.AccNo AND A.GainLoss != 0 " +
                    "INNER JOIN ARAPContra B ON A.DocKey = B.DocKey " +
                    "INNER JOIN UnrealizedGainLoss C ON A.UnrealizedGainLossKey = C.UnrealizedGainLossKey " +
                    "WHERE A.Category = 'AP' AND A.DocType = 'CT' AND C.DocDate >= @FromDate AND C.DocDate <= (DATEADD(day, -1, @ToDate)) " + creditorFilter;

                // Each gain/loss command gets its text, timeout and both date parameters here,
                // before the connection opens.
                cmd3.CommandText = sqlGainLossDoc;
                cmd3.CommandTimeout = this.myCommandTimeOut;
                cmd3.Parameters.AddWithValue("@FromDate", myFromDate);
                cmd3.Parameters.AddWithValue("@ToDate", myToDate);

                cmd4.CommandText = sqlGainLossCreditor;
                cmd4.CommandTimeout = this.myCommandTimeOut;
                cmd4.Parameters.AddWithValue("@FromDate", myFromDate);
                cmd4.Parameters.AddWithValue("@ToDate", myToDate);
            }

			// The detail queries run on cmd and cmd2, which already hold their filter parameters.
			cmd.CommandText = sql;
			cmd2.CommandText = sql2;

			cmd.CommandTimeout = this.myCommandTimeOut;			
			cmd2.CommandTimeout = this.myCommandTimeOut;
            
			try
			{
				// One open connection serves up to four fills.
				conn.Open();
				
				cmd.Parameters.AddWithValue("@FromDate", myFromDate);
				cmd.Parameters.AddWithValue("@ToDate", myToDate);
				SqlDataAdapter adapter = new SqlDataAdapter(cmd);
				// Creates DETAILTABLENAME from the payment and credit note knock-offs.
				adapter.Fill(this.myDsCreditorBalance, DETAILTABLENAME);

				cmd2.Parameters.AddWithValue("@FromDate", myFromDate);
				cmd2.Parameters.AddWithValue("@ToDate", myToDate);
				SqlDataAdapter adapter2 = new SqlDataAdapter(cmd2);
				// Adds the refund and contra knock-offs to the same table.
				adapter2.Fill(this.myDsCreditorBalance, DETAILTABLENAME);

                // Gain/loss tables are filled only in LocalCurrencyByDocument mode, so they are
                // missing from the dataset in every other mode.
                if (myMultiCurrencyMethod == MultiCurrencyMethod.LocalCurrencyByDocument)
                {
                    SqlDataAdapter adapter3 = new SqlDataAdapter(cmd3);
                    adapter3.Fill(this.myDsCreditorBalance, GAINLOSSBYDOCAGENTTABLENAME);

                    SqlDataAdapter adapter4 = new SqlDataAdapter(cmd4);
                    adapter4.Fill(this.myDsCreditorBalance, GAINLOSSBYCREDITORAGENTTABLENAME);
                }
			}
			catch (SqlException sex)
			{
				// A SqlException goes to DataError.HandleSqlException. Tables already filled
				// before the failure keep their rows.
				DataError.HandleSqlException(sex);
			}
			finally
			{
				// Runs after the fills succeed or fail, so the shared connection is always
				// released.
				conn.Close();
				conn.Dispose();
			}
		}
	}
}
