/*
 * Loads the creditor-statement data from SQL Server, partly into returned DataTables and partly
 * into named tables of the shared dsCreditorStatement DataSet. Each query method opens its own
 * SqlConnection and builds one or more SqlCommands. Their WHERE text comes from GetWhereSql, or
 * from GetIsParentWhereSql for the creditor lists. They bind @StartDate and @EndDate from
 * myStartDate and myEndDate, fill a table, and close the connection in a finally block. The filter
 * fields, mySubCreditorCode, the date range and IsUseDocDate2 are shared by every method, so they
 * must be set before any query runs. SqlExceptions are handed to DataError.HandleSqlException.
 */
using System;
using System.Collections;
using System.Data;
using System.Data.SqlClient;
using System.Text;
using CYDETOR.TelroNex;
using CYDETOR.Data;

namespace CYDETOR.TelroNex.ARAP.CreditorStatement
{
	/// <summary>
	/// Supplies the SQL Server side of each abstract query step in CreditorStatement. The queries
	/// read the AP document tables APInvoice, APDN, APCN, APPayment, APRefund and ARAPContra,
	/// together with their knock-off and detail tables. Each row is tagged with a DocType code and
	/// a DocTypeString label.
	/// </summary>
	public class CreditorStatementSql : CreditorStatement
	{
		#region Constructor

		/// <summary>
		/// Internal, so instances can only be created from inside this assembly.
		/// </summary>
		internal CreditorStatementSql()
		{
		}

		#endregion

		#region Get/Query Main DataTable

		/// <summary>
		/// Builds the WHERE body, without the WHERE keyword, for the plain creditor lists. It joins
		/// the five filters and then adds the group-company and statement-type conditions. BuildSQL
		/// registers its parameters on cmd, so the returned text is only valid when run on that
		/// same command. Every branch ends with StatementType != 'N', so the result is never empty.
		/// </summary>
		private string GetIsParentWhereSql(SqlCommand cmd)
		{
			// Unlike GetWhereSql, this applies the creditor filter directly, without ORing in the
			// sub-creditor codes, and it has no purchase-agent authentication clause.
			SearchFilter.SearchCriteria criteria = new SearchFilter.SearchCriteria();
            criteria.AddFilter(myCreditorFilter);
            criteria.AddFilter(myAreaFilter);
			criteria.AddFilter(myCurrencyFilter);
			criteria.AddFilter(myCreditorTypeFilter);
			criteria.AddFilter(myPurchaseAgentFilter);
			
			// BuildSQL yields the combined text of all filters that are set. It is empty when none
			// is set, and that case is handled by the else branch.
			string whereSql = criteria.BuildSQL(cmd);

			if (whereSql.Length > 0)
			{
				// When group companies are hidden, IsGroupCompany = 'F' is appended. It is
				// attached directly after the text returned by BuildSQL.
				if (!IsShowGroupCompany)
				{
					whereSql = whereSql + "AND (IsGroupCompany = 'F')";
				}

				// Creditors whose StatementType is 'N' are removed from every list built here. For
				// example, with only a currency filter set and IsShowGroupCompany false, the
				// result is the currency text, then the IsGroupCompany condition, then the
				// StatementType condition.
				whereSql = whereSql + "AND StatementType != 'N' ";

				return whereSql;
			}
			else
			{				
				// No filter is set: the text holds only the fixed conditions. It still includes
				// IsGroupCompany = 'F' unless group companies are to be shown.
				if (!IsShowGroupCompany)
				{
					return "IsGroupCompany = 'F' AND StatementType != 'N' ";
				}
			}

			return "StatementType != 'N' ";
		}

		/// <summary>
		/// Returns a DataTable of the creditors that pass GetIsParentWhereSql, with their
		/// group-company flag, name and currency. AccNo is made the primary key so that callers can
		/// look rows up by account number with Rows.Find.
		/// </summary>
		protected override DataTable GetIsParentCreditor()
		{
			SqlConnection dbConnection = new SqlConnection(myDBSetting.ConnectionString);
			SqlCommand cmdQuery = new SqlCommand();
			cmdQuery.Connection = dbConnection;

			string selectSql = "SELECT AccNo, IsGroupCompany, CompanyName, CurrencyCode FROM Creditor ";

			// GetIsParentWhereSql always returns non-empty text, so the WHERE clause is always
			// added here. The filter parameters land on cmdQuery, which is the command the adapter
			// runs.
			string whereSql = GetIsParentWhereSql(cmdQuery);
			if (whereSql.Length > 0)
			{
				selectSql = selectSql + "WHERE " + whereSql;
			}

			cmdQuery.CommandText = selectSql;
			cmdQuery.CommandTimeout = myCommandTimeOut;
			
			DataTable dt = new DataTable();

			try
			{
				// The connection is opened explicitly before Fill. The finally block then owns
				// closing and disposing it, whether or not the fill succeeds.
				dbConnection.Open();
				SqlDataAdapter da = new SqlDataAdapter(cmdQuery);
				da.Fill(dt);
			}
			catch(SqlException ex)
			{
				DataError.HandleSqlException(ex);
			}
			finally
			{
				dbConnection.Close();
				dbConnection.Dispose();
			}

			// The key is set after the fill so that it can refer to the AccNo column that Fill
			// created from the result set.
			DataColumn[] pk = {dt.Columns["AccNo"]};
			dt.PrimaryKey = pk;

			return dt;
		}

		/// <summary>
		/// Appends to the caller's list the AccNo of every creditor that passes
		/// GetIsParentWhereSql, in the order the reader returns them. The list is not cleared
		/// first, so any codes already in it are kept.
		/// </summary>
		protected override void GetCreditorCode(ArrayList listCreditorCode)
		{
			SqlConnection dbConnection = new SqlConnection(myDBSetting.ConnectionString);
			SqlCommand cmdQuery = new SqlCommand();
			cmdQuery.Connection = dbConnection;		
			
			string selectSql = "SELECT AccNo FROM Creditor ";
			
			string whereSql = GetIsParentWhereSql(cmdQuery);
			if (whereSql.Length > 0)
			{
				selectSql = selectSql + "WHERE " + whereSql;
			}     			

			cmdQuery.CommandText = selectSql;
			cmdQuery.CommandTimeout = myCommandTimeOut;

			// The connection is opened before the try block, so only failures after opening reach
			// the SqlException handler and the finally block.
			dbConnection.Open();
			
			try
			{
				SqlDataReader dr = cmdQuery.ExecuteReader();
				
				while (dr.Read())
				{
					// GetString(0) reads AccNo as a string. A NULL AccNo would make this call
					// throw rather than add an entry.
					listCreditorCode.Add(dr.GetString(0));
				}

				// The reader is closed before the finally block closes the connection.
				dr.Close();
			}
			catch(SqlException ex)
			{
				DataError.HandleSqlException(ex);
			}
			finally
			{
				dbConnection.Close();
				dbConnection.Dispose();
			}
		}

		/// <summary>
		/// Loads, for exactly the account numbers in creditorCode, the same columns as
		/// GetIsParentCreditor plus StatementType, keyed on AccNo. No group-company or
		/// statement-type filter is applied here, so the caller's list alone decides which
		/// creditors come back.
		/// </summary>
		protected override DataTable QueryIsParentCreditor(ArrayList creditorCode)
		{
            String sql = "SELECT AccNo, IsGroupCompany, CompanyName, CurrencyCode, StatementType " +
				"FROM Creditor WHERE AccNo IN (SELECT * FROM LIST2(@CreditorList))";

            // The whole code list travels as a single @CreditorList parameter.
            // StringHelper.ToList2String produces the string and the LIST2 table function in the
            // IN subquery consumes it. The list must therefore hold only strings, or the cast to
            // string[] fails.
            DataTable dtMaster = myDBSetting.GetDataTable(sql, false,
                new SqlParameter("@CreditorList", CYDETOR.Misc.StringHelper.ToList2String((string[])creditorCode.ToArray(typeof(string)))));

            // As in GetIsParentCreditor, AccNo becomes the primary key so callers can match
            // creditors by code.
            dtMaster.PrimaryKey = new DataColumn[] { dtMaster.Columns["AccNo"] };

            return dtMaster;
		}

		/// <summary>
		/// Rebuilds myFilterCreditorCode from scratch with the account numbers that pass
		/// GetWhereSql. With isGroupCreditorOnly set, it keeps only creditors flagged
		/// IsGroupCompany = 'T'. The list is replaced, not appended to, so each call reflects only
		/// the current filters.
		/// </summary>
		protected override void QueryCreditor(bool isGroupCreditorOnly)
		{
			myFilterCreditorCode = new ArrayList();

			SqlConnection dbConnection = new SqlConnection(myDBSetting.ConnectionString);
			SqlCommand cmdQuery = new SqlCommand();
			cmdQuery.Connection = dbConnection;		
			
			string selectSql = "SELECT AccNo FROM Creditor ";
			
			// The agent column is unqualified because Creditor is the only table in this query.
			// GetWhereSql always returns non-empty text, because its StatementType condition is
			// always present, so the WHERE keyword is always valid here.
			string whereSql = GetWhereSql(cmdQuery, "PurchaseAgent");

			if (isGroupCreditorOnly)
			{
				selectSql = selectSql + "WHERE " + whereSql + " AND IsGroupCompany = 'T' ";
			}
			else
			{
				selectSql = selectSql + "WHERE " + whereSql;
			}
              			              
			cmdQuery.CommandText = selectSql;
			cmdQuery.CommandTimeout = myCommandTimeOut;

			// As in GetCreditorCode, the connection is opened outside the try block.
			dbConnection.Open();
			
			try
			{
				SqlDataReader dr = cmdQuery.ExecuteReader();
				
				while (dr.Read())
				{
					myFilterCreditorCode.Add(dr.GetString(0));
				}

				dr.Close();
			}
			catch(SqlException ex)
			{
				DataError.HandleSqlException(ex);
			}
			finally
			{
				dbConnection.Close();
				dbConnection.Dispose();
			}
		}
		
        /// <summary>
        /// Convenience overload for the transaction queries. Passing false keeps the user
        /// purchase-agent restriction in the returned text.
        /// </summary>
        private string GetWhereSql(SqlCommand cmd, string purchaseAgentColumnName)
        {
            return this.GetWhereSql(cmd, purchaseAgentColumnName, false);
        }

		private string GetWhereSql(SqlCommand cmd, string purchaseAgentColumnName, bool isMasterTable)
		{
			string whereSql = GetCreditorWhereSql(cmd);

			// Sub-creditor codes are ORed in only when a creditor filter is active and produced
			// text. With no creditor filter, mySubCreditorCode has no effect at all.
			if ((myCreditorFilter.Type != SearchFilter.FilterType.None) && (whereSql.Length != 0))
			{
				whereSql = "(" + whereSql + OrParamGenerator(mySubCreditorCode, "CreditorCode", cmd) + ")";
			}

            // This text always ends with the StatementType condition, so it is never empty. The
            // final result of GetWhereSql is therefore never empty either.
            string othersWhereSql = GetOthersWhereSql(cmd, purchaseAgentColumnName, isMasterTable);

			if ((whereSql.Length != 0) && (othersWhereSql.Length != 0))
			{
				whereSql = "(" + whereSql + " AND " + othersWhereSql + ")";
			}
			else if ((whereSql.Length == 0) && (othersWhereSql.Length != 0))
			{
				whereSql = othersWhereSql;
			}

			return whereSql;
		}

		/// <summary>
		/// Builds the SQL for the creditor filter alone and registers its parameters on cmd. The
		/// text is empty when that filter is not set.
		/// </summary>
		private string GetCreditorWhereSql(SqlCommand cmd)
		{
			SearchFilter.SearchCriteria criteria = new SearchFilter.SearchCriteria();
			criteria.AddFilter(myCreditorFilter);
			
			return criteria.BuildSQL(cmd);
		}

        /// <summary>
        /// Builds the area, currency, creditor-type and purchase-agent filter text. Unless
        /// isMasterTable is true, it also adds the current user's purchase-agent restriction on
        /// purchaseAgentColumnName. StatementType != 'N' always closes the text.
        /// </summary>
        private string GetOthersWhereSql(SqlCommand cmd, string purchaseAgentColumnName, bool isMasterTable)
		{
			SearchFilter.SearchCriteria criteria = new SearchFilter.SearchCriteria();
            criteria.AddFilter(myAreaFilter);
			criteria.AddFilter(myCurrencyFilter);
			criteria.AddFilter(myCreditorTypeFilter);
			criteria.AddFilter(myPurchaseAgentFilter);
			
			string whereSql = criteria.BuildSQL(cmd);

            string authenticationSql = string.Empty;
            // The creditor master query passes true, so the user's agent restriction is not
            // applied to the creditor list itself. It is applied only to the transaction queries.
            if (!isMasterTable)
            {
                // The agent restriction is built against the given column. Callers pass the
                // qualified column for their query shape, such as A.PurchaseAgent, C.PurchaseAgent
                // or Creditor.PurchaseAgent, so the restriction resolves against the right table.
                // Any parameters it needs are added to cmd.
                authenticationSql = Authentication.UserAuthentication.GetOrCreate(this.myDBSetting).FilterAgent.BuildPurchaseAgentSQL(cmd, purchaseAgentColumnName);
            }

			if (whereSql.Length > 0)
			{
                if (authenticationSql.Length > 0)
                {
                    // The authentication text is glued directly after the filter text and before
                    // the StatementType condition, in that order.
                    whereSql = whereSql + "AND " + authenticationSql + "AND StatementType != 'N' ";
                }
                else
                {
				    whereSql = whereSql + "AND StatementType != 'N' ";
                }

				return whereSql;
			}
			else
			{
                if (authenticationSql.Length > 0)
                {
                    // No filter is set but the user has an agent restriction, so only that
                    // restriction and the StatementType condition are returned.
                    return authenticationSql + "AND StatementType != 'N' ";
                }                
			}

			return "StatementType != 'N' ";
        }
		 
		private string OrParamGenerator(ArrayList item, string name, SqlCommand cmd)
		{
			StringBuilder sb = new StringBuilder();
			for (int j = 0; j < item.Count; j++)
			{				
				string s = "@" + name + j;
				sb.Append(" OR Creditor.AccNo = " + s);
				cmd.Parameters.AddWithValue(s, item[j].ToString()); 
			}

			return sb.ToString();
		}
		
		/// <summary>
		/// Loads opening balances as of myStartDate into the table MASTER_OPEN_ITEM_TABLE_NAME. It
		/// runs four commands on one connection: invoice and DN items, CN and contra items, PV and
		/// refund items, and the RCHQ adjustments. Each adds back later knock-offs so that a
		/// document's amount reflects what was open before the start date.
		/// </summary>
		protected override void QueryOpenItem()
		{
			SqlConnection dbConnection = new SqlConnection(myDBSetting.ConnectionString);

			// The date condition is a format pattern whose {0} is the table alias. With
			// IsUseDocDate2 set, DocDate2 replaces DocDate whenever it is not NULL. Only the
			// subqueries that use this pattern switch to DocDate2, and the payment, refund and
			// contra subqueries always compare DocDate.
			string dateCompare = "{0}.DocDate < @StartDate ";

            if (IsUseDocDate2)
            {
                dateCompare = "ISNULL({0}.DocDate2, {0}.DocDate) < @StartDate ";
            }

			SqlCommand cmdOpenItemDocument = new SqlCommand();
			cmdOpenItemDocument.Connection = dbConnection;

			// A.PurchaseAgent is the invoice's or DN's own agent, so the agent restriction here
			// follows the document and not the creditor record.
			string whereSql = GetWhereSql(cmdOpenItemDocument, "A.PurchaseAgent");

			// GetWhereSql is never empty, so the AND prefix is always added and the text can be
			// appended after the fixed conditions.
			if (whereSql.Length != 0)
			{
				whereSql = "AND " + whereSql;
			}
			// The first two subqueries take the current Outstanding of invoices and DNs dated
			// before the start date. The other six add back each payment, CN or contra knock-off
			// whose GainLossDate is on or after the start date, at its positive amount. For
			// example, an invoice of 1000 paid 400 inside the period and 300 after it has
			// Outstanding 300, so rows of 300, 400 and 300 restore the opening 1000.
			string selectOpenItemDocumentSql = 
				"SELECT A.CreditorCode, A.DocKey, A.DocKey AS SourceDocKey, A.DocNo, A.RefNo2, A.DocDate, ISNULL(A.DocDate2, A.DocDate) AS DocDate2, A.DisplayTerm, A.DueDate, A.Description, " +
                "A.CurrencyCode, A.Outstanding AS Amount, A.PurchaseAgent, A.SupplierInvoiceNo AS SupplierDocNo, DocType = '0IN', DocTypeString = 'IN' FROM APInvoice A " +
				"INNER JOIN Creditor ON A.CreditorCode = Creditor.AccNo " +
                "WHERE A.Outstanding > 0 AND " + String.Format(dateCompare, "A") + "AND A.Cancelled = 'F' " + whereSql +
				"UNION ALL " + 
                "SELECT A.CreditorCode, A.DocKey, A.DocKey AS SourceDocKey, A.DocNo, A.RefNo2, A.DocDate, ISNULL(A.DocDate2, A.DocDate) AS DocDate2, A.DisplayTerm, A.DueDate, A.Description, " +
                "A.CurrencyCode, A.Outstanding AS Amount, A.PurchaseAgent, A.SupplierDNNo AS SupplierDocNo, DocType = '1DN', DocTypeString = 'DN' FROM APDN A " +
				"INNER JOIN Creditor ON A.CreditorCode = Creditor.AccNo " +
				"WHERE A.Outstanding > 0 AND " + String.Format(dateCompare, "A") + "AND A.Cancelled = 'F' " + whereSql +
				"UNION ALL " + 
                "SELECT A.CreditorCode, A.DocKey, A.DocKey AS SourceDocKey, A.DocNo, A.RefNo2, A.DocDate, ISNULL(A.DocDate2, A.DocDate) AS DocDate2, A.DisplayTerm, A.DueDate, A.Description, " +
                "A.CurrencyCode, B.Amount AS Amount, A.PurchaseAgent, A.SupplierInvoiceNo AS SupplierDocNo, DocType = '0IN', DocTypeString = 'IN' FROM APInvoice A " +                
				"INNER JOIN APPaymentKnockOff B ON A.DocKey = B.KnockOffDocKey INNER JOIN APPayment C ON B.DocKey = C.DocKey " +
				"INNER JOIN Creditor ON A.CreditorCode = Creditor.AccNo " +
				"WHERE B.GainLossDate >= @StartDate AND " + String.Format(dateCompare, "A") + "AND A.Cancelled = 'F' " + whereSql +
				"UNION ALL " +
                "SELECT A.CreditorCode, A.DocKey, A.DocKey AS SourceDocKey, A.DocNo, A.RefNo2, A.DocDate, ISNULL(A.DocDate2, A.DocDate) AS DocDate2, A.DisplayTerm, A.DueDate, A.Description, " +
                "A.CurrencyCode, B.Amount AS Amount, A.PurchaseAgent, A.SupplierInvoiceNo AS SupplierDocNo, DocType = '0IN', DocTypeString = 'IN' FROM APInvoice A " +                
				"INNER JOIN APCNKnockOff B ON A.DocKey = B.KnockOffDocKey INNER JOIN APCN C ON B.DocKey = C.DocKey " +
				"INNER JOIN Creditor ON A.CreditorCode = Creditor.AccNo " +
				"WHERE B.GainLossDate >= @StartDate AND " + String.Format(dateCompare, "A") + "AND A.Cancelled = 'F' " + whereSql +
				"UNION ALL " +
                "SELECT A.CreditorCode, A.DocKey, A.DocKey AS SourceDocKey, A.DocNo, A.RefNo2, A.DocDate, ISNULL(A.DocDate2, A.DocDate) AS DocDate2, A.DisplayTerm, A.DueDate, A.Description, " +
                "A.CurrencyCode, B.Amount AS Amount, A.PurchaseAgent, A.SupplierDNNo AS SupplierDocNo, DocType = '1DN', DocTypeString = 'DN' FROM APDN A " +                
				"INNER JOIN APPaymentKnockOff B ON A.DocKey = B.KnockOffDocKey INNER JOIN APPayment C ON B.DocKey = C.DocKey " +
				"INNER JOIN Creditor ON A.CreditorCode = Creditor.AccNo " +
				"WHERE B.GainLossDate >= @StartDate AND " + String.Format(dateCompare, "A") + "AND A.Cancelled = 'F' " + whereSql +
				"UNION ALL " +
                "SELECT A.CreditorCode, A.DocKey, A.DocKey AS SourceDocKey, A.DocNo, A.RefNo2, A.DocDate, ISNULL(A.DocDate2, A.DocDate) AS DocDate2, A.DisplayTerm, A.DueDate, A.Description, " +
                "A.CurrencyCode, B.Amount AS Amount, A.PurchaseAgent, A.SupplierDNNo AS SupplierDocNo, DocType = '1DN', DocTypeString = 'DN' FROM APDN A " +                
				"INNER JOIN APCNKnockOff B ON A.DocKey = B.KnockOffDocKey INNER JOIN APCN C ON B.DocKey = C.DocKey " +
				"INNER JOIN Creditor ON A.CreditorCode = Creditor.AccNo " +
				"WHERE B.GainLossDate >= @StartDate AND " + String.Format(dateCompare, "A") + "AND A.Cancelled = 'F' " + whereSql +
				"UNION ALL " +
				"SELECT A.CreditorCode, A.DocKey, A.DocKey AS SourceDocKey, A.DocNo, A.RefNo2, A.DocDate, ISNULL(A.DocDate2, A.DocDate) AS DocDate2, A.DisplayTerm, A.DueDate, A.Description, " +
                "A.CurrencyCode, B.Amount AS Amount, A.PurchaseAgent, A.SupplierInvoiceNo AS SupplierDocNo, DocType = '0IN', DocTypeString = 'IN' FROM APInvoice A " +
				"INNER JOIN APContraKnockOff B ON A.DocKey = B.KnockOffDocKey INNER JOIN ARAPContra C ON B.DocKey = C.DocKey " +
				"INNER JOIN Creditor ON A.CreditorCode = Creditor.AccNo " +
				"WHERE B.GainLossDate >= @StartDate AND " + String.Format(dateCompare, "A") + "AND A.Cancelled = 'F' " + whereSql +
				"UNION ALL " +
                "SELECT A.CreditorCode, A.DocKey, A.DocKey AS SourceDocKey, A.DocNo, A.RefNo2, A.DocDate, ISNULL(A.DocDate2, A.DocDate) AS DocDate2, A.DisplayTerm, A.DueDate, A.Description, " +
                "A.CurrencyCode, B.Amount AS Amount, A.PurchaseAgent, A.SupplierDNNo AS SupplierDocNo, DocType = '1DN', DocTypeString = 'DN' FROM APDN A " +
				"INNER JOIN APContraKnockOff B ON A.DocKey = B.KnockOffDocKey INNER JOIN ARAPContra C ON B.DocKey = C.DocKey " +
				"INNER JOIN Creditor ON A.CreditorCode = Creditor.AccNo " +
				"WHERE B.GainLossDate >= @StartDate AND " + String.Format(dateCompare, "A") + "AND A.Cancelled = 'F' " + whereSql;
			
			// Each command shares the class-wide timeout, myCommandTimeOut.
			cmdOpenItemDocument.CommandText = selectOpenItemDocumentSql;
			cmdOpenItemDocument.CommandTimeout = myCommandTimeOut;

			SqlCommand cmdOpenItemCNDN = new SqlCommand();
			cmdOpenItemCNDN.Connection = dbConnection;

			// A separate command gets its own copy of the filter parameters, because each command
			// carries its own parameter collection. The agent restriction is on
			// Creditor.PurchaseAgent here, because the CN and contra queries pass no
			// document-level agent.
			whereSql = GetWhereSql(cmdOpenItemCNDN, "Creditor.PurchaseAgent");

			if (whereSql.Length != 0)
			{
				whereSql = "AND " + whereSql;
			}

			// The first two subqueries take the still-unapplied part of CNs and contras, as a
			// negative value. For example, a CN of 1000 with 300 knocked off and 200 refunded
			// gives -1000 + 300 + 200 = -500. The refund knock-offs from the start date on are
			// then added back, along with the CN and contra knock-offs dated after @EndDate. The
			// knock-offs inside the period come from QueryOpenItemKnockOff, so together they
			// restore the full pre-period credit.
			string selectOpenItemCNSql =
				"SELECT A.CreditorCode, A.DocKey, A.DocKey AS SourceDocKey, A.DocNo, A.RefNo2, A.DocDate, ISNULL(A.DocDate2, A.DocDate) AS DocDate2, A.Description, " +
                "A.CurrencyCode, (-A.NetTotal + A.KnockOffAmt + A.RefundAmt) AS Amount, A.SupplierCNNo AS SupplierDocNo, DocType = '3CN', DocTypeString = 'CN' FROM APCN A " +
				"INNER JOIN Creditor ON A.CreditorCode = Creditor.AccNo " +
				"WHERE (-A.NetTotal + A.KnockOffAmt + A.RefundAmt) != 0 AND " + String.Format(dateCompare, "A") + "AND A.Cancelled = 'F' " + whereSql +
				"UNION ALL " +
                "SELECT A.CreditorCode, A.DocKey, A.DocKey AS SourceDocKey, A.DocNo, A.RefNo2, A.DocDate, A.DocDate AS DocDate2, A.Description, " +
                "A.CurrencyCode, (-A.NetTotal + APKnockOffAmt) AS Amount, A.DocNo AS SupplierDocNo, DocType = '5CON', DocTypeString = 'CON' FROM ARAPContra A " +
				"INNER JOIN Creditor ON A.CreditorCode = Creditor.AccNo " +
				"WHERE (-A.NetTotal + APKnockOffAmt) != 0 AND A.DocDate < @StartDate AND A.Cancelled = 'F' " + whereSql +
				"UNION ALL " +
                "SELECT A.CreditorCode, A.DocKey, A.DocKey AS SourceDocKey, A.DocNo, A.RefNo2, A.DocDate, ISNULL(A.DocDate2, A.DocDate) AS DocDate2, A.Description, " +
                "A.CurrencyCode, -B.Amount AS Amount, A.SupplierCNNo AS SupplierDocNo, DocType = '3CN', DocTypeString = 'CN' FROM APCN A " +
				"INNER JOIN APRefundKnockOff B ON A.DocKey = B.KnockOffDocKey INNER JOIN APRefund C ON B.DocKey = C.DocKey " +
				"INNER JOIN Creditor ON A.CreditorCode = Creditor.AccNo " +
				"WHERE B.GainLossDate >= @StartDate AND " + String.Format(dateCompare, "A") + "AND A.Cancelled = 'F' " + whereSql +
				"UNION ALL " +
                "SELECT A.CreditorCode, A.DocKey, A.DocKey AS SourceDocKey, A.DocNo, A.RefNo2, A.DocDate, ISNULL(A.DocDate2, A.DocDate) AS DocDate2, A.Description, " +
                "A.CurrencyCode, -B.Amount AS Amount, A.SupplierCNNo AS SupplierDocNo, DocType = '3CN', DocTypeString = 'CN' FROM APCN A " +
				"INNER JOIN APCNKnockOff B ON A.DocKey = B.DocKey INNER JOIN APInvoice C ON C.DocKey = B.KnockOffDocKey " +
				"INNER JOIN Creditor ON A.CreditorCode = Creditor.AccNo " +
				"WHERE " + String.Format(dateCompare, "A") + "AND B.GainLossDate > @EndDate AND A.Cancelled = 'F' " + whereSql +
				"UNION ALL " +
                "SELECT A.CreditorCode, A.DocKey, A.DocKey AS SourceDocKey, A.DocNo, A.RefNo2, A.DocDate, ISNULL(A.DocDate2, A.DocDate) AS DocDate2, A.Description, " +
                "A.CurrencyCode, -B.Amount AS Amount, A.SupplierCNNo AS SupplierDocNo, DocType = '3CN', DocTypeString = 'CN' FROM APCN A " +
				"INNER JOIN APCNKnockOff B ON A.DocKey = B.DocKey INNER JOIN APDN C ON C.DocKey = B.KnockOffDocKey " +
				"INNER JOIN Creditor ON A.CreditorCode = Creditor.AccNo " +
				"WHERE " + String.Format(dateCompare, "A") + "AND B.GainLossDate > @EndDate AND A.Cancelled = 'F' " + whereSql +
				"UNION ALL " +
                "SELECT A.CreditorCode, A.DocKey, A.DocKey AS SourceDocKey, A.DocNo, A.RefNo2, A.DocDate, A.DocDate AS DocDate2, A.Description, " +
                "A.CurrencyCode, -B.Amount AS Amount, A.DocNo AS SupplierDocNo, DocType = '5CON', DocTypeString = 'CON' FROM ARAPContra A " +
				"INNER JOIN APContraKnockOff B ON A.DocKey = B.DocKey INNER JOIN APInvoice C ON C.DocKey = B.KnockOffDocKey " +
				"INNER JOIN Creditor ON A.CreditorCode = Creditor.AccNo " +
				"WHERE A.DocDate < @StartDate AND " + "B.GainLossDate > @EndDate AND A.Cancelled = 'F' " + whereSql +
				"UNION ALL " +
                "SELECT A.CreditorCode, A.DocKey, A.DocKey AS SourceDocKey, A.DocNo, A.RefNo2, A.DocDate, A.DocDate AS DocDate2, A.Description, " +
                "A.CurrencyCode, -B.Amount AS Amount, A.DocNo AS SupplierDocNo, DocType = '5CON', DocTypeString = 'CON' FROM ARAPContra A " +
				"INNER JOIN APContraKnockOff B ON A.DocKey = B.DocKey INNER JOIN APDN C ON C.DocKey = B.KnockOffDocKey " +
				"INNER JOIN Creditor ON A.CreditorCode = Creditor.AccNo " +
				"WHERE A.DocDate < @StartDate AND " + "B.GainLossDate > @EndDate AND A.Cancelled = 'F' " + whereSql;
				
			cmdOpenItemCNDN.CommandText = selectOpenItemCNSql;
			cmdOpenItemCNDN.CommandTimeout = myCommandTimeOut;

			// The PV and refund open items use a third command with the same
			// Creditor.PurchaseAgent restriction.
			SqlCommand cmdOpenItemPV = new SqlCommand();
			cmdOpenItemPV.Connection = dbConnection;

			whereSql = GetWhereSql(cmdOpenItemPV, "Creditor.PurchaseAgent");

			if (whereSql.Length != 0)
			{
				whereSql = "AND " + whereSql;
			}

			// The unapplied payment is -PaymentAmt + KnockOffAmt + RefundAmt. For example, a
			// payment of 1000 with 600 knocked off and 100 refunded gives -300. The unapplied
			// refund is PaymentAmt - KnockOffAmt. Payment refund knock-offs from the start date on
			// are added back negatively. Payment knock-offs against invoices or DNs after @EndDate
			// are added back negatively, and refund knock-offs against payments or CNs after
			// @EndDate positively.
			string selectOpenItemPVSql =
				"SELECT A.CreditorCode, A.DocKey, A.DocKey AS SourceDocKey, A.DocNo, A.DocDate, A.DocDate AS DocDate2, A.Description, A.CurrencyCode, " +
                "(-A.PaymentAmt + A.KnockOffAmt + A.RefundAmt) AS Amount, A.DocNo AS SupplierDocNo, DocType = '2PV', DocTypeString = 'PV' FROM APPayment A " +
				"INNER JOIN Creditor ON A.CreditorCode = Creditor.AccNo " +
				"WHERE (-A.PaymentAmt + A.KnockOffAmt + A.RefundAmt) != 0 AND A.DocDate < @StartDate AND A.Cancelled = 'F' " + whereSql + 
				"UNION ALL " +
                "SELECT A.CreditorCode, A.DocKey, A.DocKey AS SourceDocKey, " +
                "A.DocNo, A.DocDate, A.DocDate AS DocDate2, A.Description, A.CurrencyCode, (A.PaymentAmt - A.KnockOffAmt) AS Amount, A.DocNo AS SupplierDocNo, DocType = '4RF', DocTypeString = 'RF' FROM APRefund A " +
				"INNER JOIN Creditor ON A.CreditorCode = Creditor.AccNo " +
				"WHERE (A.PaymentAmt - A.KnockOffAmt) != 0 AND A.DocDate < @StartDate AND A.Cancelled = 'F' " + whereSql +
				"UNION ALL " +
                "SELECT A.CreditorCode, A.DocKey, A.DocKey AS SourceDocKey, A.DocNo, A.DocDate, A.DocDate AS DocDate2, A.Description, A.CurrencyCode, " +
                "-B.Amount AS Amount, A.DocNo AS SupplierDocNo, DocType = '2PV', DocTypeString = 'PV' FROM APPayment A " +
				"INNER JOIN APRefundKnockOff B ON A.DocKey = B.KnockOffDocKey INNER JOIN APRefund C ON B.DocKey = C.DocKey " +
				"INNER JOIN Creditor ON A.CreditorCode = Creditor.AccNo " +
				"WHERE B.GainLossDate >= @StartDate AND A.DocDate < @StartDate AND A.Cancelled = 'F' " + whereSql +
				"UNION ALL " +
                "SELECT A.CreditorCode, A.DocKey, A.DocKey AS SourceDocKey, A.DocNo, A.DocDate, A.DocDate AS DocDate2, A.Description, A.CurrencyCode, " +
                "-B.Amount AS Amount, A.DocNo AS SupplierDocNo, DocType = '2PV', DocTypeString = 'PV' FROM APPayment A " +
				"INNER JOIN APPaymentKnockOff B ON A.DocKey = B.DocKey INNER JOIN APInvoice C ON C.DocKey = B.KnockOffDocKey " +
				"INNER JOIN Creditor ON A.CreditorCode = Creditor.AccNo " +
				"WHERE A.DocDate < @StartDate AND B.GainLossDate > @EndDate AND A.Cancelled = 'F' " + whereSql +
				"UNION ALL " +
                "SELECT A.CreditorCode, A.DocKey, A.DocKey AS SourceDocKey, A.DocNo, A.DocDate, A.DocDate AS DocDate2, A.Description, A.CurrencyCode, " +
                "-B.Amount AS Amount, A.DocNo AS SupplierDocNo, DocType = '2PV', DocTypeString = 'PV' FROM APPayment A " +
				"INNER JOIN APPaymentKnockOff B ON A.DocKey = B.DocKey INNER JOIN APDN C ON C.DocKey = B.KnockOffDocKey " +
				"INNER JOIN Creditor ON A.CreditorCode = Creditor.AccNo " +
				"WHERE A.DocDate < @StartDate AND B.GainLossDate > @EndDate AND A.Cancelled = 'F' " + whereSql +
				"UNION ALL " +
                "SELECT A.CreditorCode, A.DocKey, A.DocKey AS SourceDocKey, A.DocNo, A.DocDate, A.DocDate AS DocDate2, A.Description, A.CurrencyCode, " +
                "B.Amount AS Amount, A.DocNo AS SupplierDocNo, DocType = '4RF', DocTypeString = 'RF' FROM APRefund A " +
				"INNER JOIN APRefundKnockOff B ON A.DocKey = B.DocKey INNER JOIN APPayment C ON C.DocKey = B.KnockOffDocKey " +
				"INNER JOIN Creditor ON A.CreditorCode = Creditor.AccNo " +
				"WHERE A.DocDate < @StartDate AND B.GainLossDate > @EndDate AND A.Cancelled = 'F' " + whereSql +
				"UNION ALL " +
                "SELECT A.CreditorCode, A.DocKey, A.DocKey AS SourceDocKey, A.DocNo, A.DocDate, A.DocDate AS DocDate2, A.Description, A.CurrencyCode, " +
                "B.Amount AS Amount, A.DocNo AS SupplierDocNo, DocType = '4RF', DocTypeString = 'RF' FROM APRefund A " +
				"INNER JOIN APRefundKnockOff B ON A.DocKey = B.DocKey INNER JOIN APCN C ON C.DocKey = B.KnockOffDocKey " +
				"INNER JOIN Creditor ON A.CreditorCode = Creditor.AccNo " +
				"WHERE A.DocDate < @StartDate AND B.GainLossDate > @EndDate AND A.Cancelled = 'F' " + whereSql;
				
			cmdOpenItemPV.CommandText = selectOpenItemPVSql;
			cmdOpenItemPV.CommandTimeout = myCommandTimeOut;

			// The RCHQ adjustments use a fourth command, again restricted on
			// Creditor.PurchaseAgent.
			SqlCommand cmdOpenItemRCHQ = new SqlCommand();
			cmdOpenItemRCHQ.Connection = dbConnection;

			whereSql = GetWhereSql(cmdOpenItemRCHQ, "Creditor.PurchaseAgent");

			if (whereSql.Length != 0)
			{
				whereSql = "AND " + whereSql;
			}

			// These subqueries read the detail lines of payments and refunds dated before the
			// start date with IsRCHQ = 'T' and an RCHQDate on or after the start date. Both the
			// in-period and the after-end cases are included. Payment lines are negated and refund
			// lines kept positive, each taken from CreditorPaymentAmt.
			string selectOpenItemRCHQSql =
				"SELECT A.CreditorCode, A.DocKey, A.DocKey AS SourceDocKey, A.DocNo, A.DocDate, A.DocDate AS DocDate2, A.Description, A.CurrencyCode, " +
				"-B.CreditorPaymentAmt AS Amount, A.DocNo AS SupplierDocNo, DocType = '2PV', DocTypeString = 'PV' FROM APPayment A " +
				"INNER JOIN APPaymentDTL B ON A.DocKey = B.DocKey " +
				"INNER JOIN Creditor ON A.CreditorCode = Creditor.AccNo " +
				"WHERE A.DocDate < @StartDate AND B.RCHQDate >= @StartDate AND B.RCHQDate <= @EndDate AND B.IsRCHQ = 'T' AND A.Cancelled = 'F' " + whereSql +
				"UNION ALL " +
				"SELECT A.CreditorCode, A.DocKey, A.DocKey AS SourceDocKey, A.DocNo, A.DocDate, A.DocDate AS DocDate2, A.Description, A.CurrencyCode, " +
				"B.CreditorPaymentAmt AS Amount, A.DocNo AS SupplierDocNo, DocType = '4RF', DocTypeString = 'RF' FROM APRefund A " +
				"INNER JOIN APRefundDTL B ON A.DocKey = B.DocKey " +
				"INNER JOIN Creditor ON A.CreditorCode = Creditor.AccNo " +
				"WHERE A.DocDate < @StartDate AND B.RCHQDate >= @StartDate AND B.RCHQDate <= @EndDate AND B.IsRCHQ = 'T' AND A.Cancelled = 'F' " + whereSql +
				"UNION ALL " +
				"SELECT A.CreditorCode, A.DocKey, A.DocKey AS SourceDocKey, A.DocNo, A.DocDate, A.DocDate AS DocDate2, A.Description, A.CurrencyCode, " +
				"-B.CreditorPaymentAmt AS Amount, A.DocNo AS SupplierDocNo, DocType = '2PV', DocTypeString = 'PV' FROM APPayment A " +
				"INNER JOIN APPaymentDTL B ON A.DocKey = B.DocKey " +
				"INNER JOIN Creditor ON A.CreditorCode = Creditor.AccNo " +
				"WHERE A.DocDate < @StartDate AND B.RCHQDate > @EndDate AND B.IsRCHQ = 'T' AND A.Cancelled = 'F' " + whereSql +
				"UNION ALL " +
				"SELECT A.CreditorCode, A.DocKey, A.DocKey AS SourceDocKey, A.DocNo, A.DocDate, A.DocDate AS DocDate2, A.Description, A.CurrencyCode, " +
				"B.CreditorPaymentAmt AS Amount, A.DocNo AS SupplierDocNo, DocType = '4RF', DocTypeString = 'RF' FROM APRefund A " +
				"INNER JOIN APRefundDTL B ON A.DocKey = B.DocKey " +
				"INNER JOIN Creditor ON A.CreditorCode = Creditor.AccNo " +
				"WHERE A.DocDate < @StartDate AND B.RCHQDate > @EndDate AND B.IsRCHQ = 'T' AND A.Cancelled = 'F' " + whereSql;

			cmdOpenItemRCHQ.CommandText = selectOpenItemRCHQSql;
			cmdOpenItemRCHQ.CommandTimeout = myCommandTimeOut;

			try
			{
				// The connection is opened once and shared by all four adapters. Fill leaves an
				// already open connection open, so the four fills run on one connection until the
				// finally block closes it.
				dbConnection.Open();
				// @StartDate and @EndDate are bound to every command, including those whose SQL
				// names only @StartDate.
				cmdOpenItemDocument.Parameters.AddWithValue("@StartDate", myStartDate);
				cmdOpenItemCNDN.Parameters.AddWithValue("@StartDate", myStartDate);
				cmdOpenItemPV.Parameters.AddWithValue("@StartDate", myStartDate);
				cmdOpenItemRCHQ.Parameters.AddWithValue("@StartDate", myStartDate);

				cmdOpenItemDocument.Parameters.AddWithValue("@EndDate", myEndDate);
				cmdOpenItemCNDN.Parameters.AddWithValue("@EndDate", myEndDate);
				cmdOpenItemPV.Parameters.AddWithValue("@EndDate", myEndDate);
				cmdOpenItemRCHQ.Parameters.AddWithValue("@EndDate", myEndDate);

				SqlDataAdapter daOpenItemDocument = new SqlDataAdapter(cmdOpenItemDocument);
				SqlDataAdapter daOpenItemCNDN = new SqlDataAdapter(cmdOpenItemCNDN);
				SqlDataAdapter daOpenItemPV = new SqlDataAdapter(cmdOpenItemPV);
				SqlDataAdapter daOpenItemRCHQ = new SqlDataAdapter(cmdOpenItemRCHQ);

				// All four fills write into the same table. The first fill defines its columns,
				// and later fills add any columns that are missing, such as DisplayTerm, DueDate
				// and PurchaseAgent, which the CN and PV queries lack. Rows that lack a column get
				// DBNull there.
				daOpenItemDocument.Fill(this.dsCreditorStatement, MASTER_OPEN_ITEM_TABLE_NAME);
				daOpenItemCNDN.Fill(this.dsCreditorStatement, MASTER_OPEN_ITEM_TABLE_NAME);
				daOpenItemPV.Fill(this.dsCreditorStatement, MASTER_OPEN_ITEM_TABLE_NAME);
				daOpenItemRCHQ.Fill(this.dsCreditorStatement, MASTER_OPEN_ITEM_TABLE_NAME);
			}
			catch(SqlException ex)
			{
				DataError.HandleSqlException(ex);
			}
			finally
			{
				dbConnection.Close();
				dbConnection.Dispose();
			}
		}

		/// <summary>
		/// Loads into MASTER_KNOCK_OFF_TABLE_NAME the knock-offs made during the period by credit
		/// documents dated before the start date, with the target KnockOffDocKey and
		/// KnockOffDocType on each row. These in-period rows complement QueryOpenItem, which covers
		/// the same documents' knock-offs before and after the period.
		/// </summary>
		protected override void QueryOpenItemKnockOff()
		{
			SqlConnection dbConnection = new SqlConnection(myDBSetting.ConnectionString);

			string dateCompare = "{0}.DocDate < @StartDate ";

            if (IsUseDocDate2)
            {
                dateCompare = "ISNULL({0}.DocDate2, {0}.DocDate) < @StartDate ";
            }

			SqlCommand cmdOpenItemCNDN = new SqlCommand();
			cmdOpenItemCNDN.Connection = dbConnection;

			// C is the knocked-off invoice or DN in these subqueries, so the agent restriction
			// follows the target document's agent.
			String whereSql = GetWhereSql(cmdOpenItemCNDN, "C.PurchaseAgent");

			if (whereSql.Length != 0)
			{
				whereSql = "AND " + whereSql;
			}

			// This covers CNs dated before the start date under dateCompare, and contras dated
			// before the start date under DocDate. Each is knocked off against an invoice or DN
			// with a GainLossDate from @StartDate to @EndDate inclusive. Amounts are negated, so a
			// 400 knock-off appears as -400.
			string selectOpenItemCNSql =
				"SELECT A.CreditorCode, A.DocKey, A.DocKey AS SourceDocKey, A.DocNo, A.RefNo2, A.DocDate, ISNULL(A.DocDate2, A.DocDate) AS DocDate2, A.Description, " +
                "A.CurrencyCode, -B.Amount AS Amount, B.KnockOffDocKey, B.KnockOffDocType, A.SupplierCNNo AS SupplierDocNo, DocType = '3CN', DocTypeString = 'CN' FROM APCN A " +
				"INNER JOIN APCNKnockOff B ON A.DocKey = B.DocKey INNER JOIN APInvoice C ON C.DocKey = B.KnockOffDocKey " +
				"INNER JOIN Creditor ON A.CreditorCode = Creditor.AccNo " +
				"WHERE " + String.Format(dateCompare, "A") + "AND B.GainLossDate >= @StartDate AND B.GainLossDate <= @EndDate AND A.Cancelled = 'F' " + whereSql +
				"UNION ALL " +
                "SELECT A.CreditorCode, A.DocKey, A.DocKey AS SourceDocKey, A.DocNo, A.RefNo2, A.DocDate, ISNULL(A.DocDate2, A.DocDate) AS DocDate2, A.Description, " +
                "A.CurrencyCode, -B.Amount AS Amount, B.KnockOffDocKey, B.KnockOffDocType, A.SupplierCNNo AS SupplierDocNo, DocType = '3CN', DocTypeString = 'CN' FROM APCN A " +
				"INNER JOIN APCNKnockOff B ON A.DocKey = B.DocKey INNER JOIN APDN C ON C.DocKey = B.KnockOffDocKey " +
				"INNER JOIN Creditor ON A.CreditorCode = Creditor.AccNo " +
				"WHERE " + String.Format(dateCompare, "A") + "AND B.GainLossDate >= @StartDate AND B.GainLossDate <= @EndDate AND A.Cancelled = 'F' " + whereSql +
				"UNION ALL " +
                "SELECT A.CreditorCode, A.DocKey, A.DocKey AS SourceDocKey, A.DocNo, A.RefNo2, A.DocDate, A.DocDate AS DocDate2, A.Description, " +
                "A.CurrencyCode, -B.Amount AS Amount, B.KnockOffDocKey, B.KnockOffDocType, A.DocNo AS SupplierDocNo, DocType = '5CON', DocTypeString = 'CON' FROM ARAPContra A " +
				"INNER JOIN APContraKnockOff B ON A.DocKey = B.DocKey INNER JOIN APInvoice C ON C.DocKey = B.KnockOffDocKey " +
				"INNER JOIN Creditor ON A.CreditorCode = Creditor.AccNo " +
				"WHERE A.DocDate < @StartDate AND B.GainLossDate >= @StartDate AND B.GainLossDate <= @EndDate AND A.Cancelled = 'F' " + whereSql +
				"UNION ALL " +
                "SELECT A.CreditorCode, A.DocKey, A.DocKey AS SourceDocKey, A.DocNo, A.RefNo2, A.DocDate, A.DocDate AS DocDate2, A.Description, " +
                "A.CurrencyCode, -B.Amount AS Amount, B.KnockOffDocKey, B.KnockOffDocType, A.DocNo AS SupplierDocNo, DocType = '5CON', DocTypeString = 'CON' FROM ARAPContra A " +
				"INNER JOIN APContraKnockOff B ON A.DocKey = B.DocKey INNER JOIN APDN C ON C.DocKey = B.KnockOffDocKey " +
				"INNER JOIN Creditor ON A.CreditorCode = Creditor.AccNo " +
				"WHERE A.DocDate < @StartDate AND B.GainLossDate >= @StartDate AND B.GainLossDate <= @EndDate AND A.Cancelled = 'F' " + whereSql;
				
			cmdOpenItemCNDN.CommandText = selectOpenItemCNSql;
			cmdOpenItemCNDN.CommandTimeout = myCommandTimeOut;

			SqlCommand cmdOpenItemPV = new SqlCommand();
			cmdOpenItemPV.Connection = dbConnection;

			whereSql = GetWhereSql(cmdOpenItemPV, "Creditor.PurchaseAgent");

			if (whereSql.Length != 0)
			{
				whereSql = "AND " + whereSql;
			}

			// This second filter text uses C.PurchaseAgent, the knocked-off invoice or DN. It is
			// built against a fresh SqlCommand, and only the two payment subqueries that target
			// invoices and DNs use it. The refund subqueries use whereSql, restricted on
			// Creditor.PurchaseAgent.
			string whereSql1 = GetWhereSql(new SqlCommand(), "C.PurchaseAgent");
			if (whereSql1.Length != 0)
			{
				whereSql1 = "AND " + whereSql1;
			}

			// This covers payments dated before the start date that were knocked off against
			// invoices or DNs within the period, negated, and refunds dated before the start date
			// that were knocked off against payments or CNs within the period, kept positive.
			// DISTINCT applies within each subquery only, because UNION ALL keeps the rows from
			// different subqueries separate.
			string selectOpenItemPVSql =
				"SELECT DISTINCT A.CreditorCode, A.DocKey, A.DocKey AS SourceDocKey, A.DocNo, A.DocDate, " +
                "A.DocDate AS DocDate2, A.Description, A.CurrencyCode, -B.Amount AS Amount, B.KnockOffDocKey, B.KnockOffDocType, " +
                "A.DocNo AS SupplierDocNo, DocType = '2PV', DocTypeString = 'PV' FROM APPayment A " +
				"INNER JOIN APPaymentKnockOff B ON A.DocKey = B.DocKey INNER JOIN APInvoice C ON C.DocKey = B.KnockOffDocKey " +
				"INNER JOIN Creditor ON A.CreditorCode = Creditor.AccNo " +
				"WHERE A.DocDate < @StartDate AND B.GainLossDate >= @StartDate AND B.GainLossDate <= @EndDate AND A.Cancelled = 'F' " + whereSql1 +
				"UNION ALL " +
                "SELECT DISTINCT A.CreditorCode, A.DocKey, A.DocKey AS SourceDocKey, A.DocNo, A.DocDate, A.DocDate AS DocDate2, A.Description, A.CurrencyCode, " +
                "-B.Amount AS Amount, B.KnockOffDocKey, B.KnockOffDocType, A.DocNo AS SupplierDocNo, DocType = '2PV', DocTypeString = 'PV' FROM APPayment A " +
				"INNER JOIN APPaymentKnockOff B ON A.DocKey = B.DocKey INNER JOIN APDN C ON C.DocKey = B.KnockOffDocKey " +
				"INNER JOIN Creditor ON A.CreditorCode = Creditor.AccNo " +
				"WHERE A.DocDate < @StartDate AND B.GainLossDate >= @StartDate AND B.GainLossDate <= @EndDate AND A.Cancelled = 'F' " + whereSql1 +
				"UNION ALL " +
                "SELECT DISTINCT A.CreditorCode, A.DocKey, A.DocKey AS SourceDocKey, A.DocNo, A.DocDate, A.DocDate AS DocDate2, A.Description, A.CurrencyCode, " +
                "B.Amount AS Amount, B.KnockOffDocKey, B.KnockOffDocType, A.DocNo AS SupplierDocNo, DocType = '4RF', DocTypeString = 'RF' FROM APRefund A " +
				"INNER JOIN APRefundKnockOff B ON A.DocKey = B.DocKey INNER JOIN APPayment C ON C.DocKey = B.KnockOffDocKey " +
				"INNER JOIN Creditor ON A.CreditorCode = Creditor.AccNo " +
				"WHERE A.DocDate < @StartDate AND B.GainLossDate >= @StartDate AND B.GainLossDate <= @EndDate AND A.Cancelled = 'F' " + whereSql +
				"UNION ALL " +
                "SELECT DISTINCT A.CreditorCode, A.DocKey, A.DocKey AS SourceDocKey, A.DocNo, A.DocDate, A.DocDate AS DocDate2, A.Description, A.CurrencyCode, " +
                "B.Amount AS Amount, B.KnockOffDocKey, B.KnockOffDocType, A.DocNo AS SupplierDocNo, DocType = '4RF', DocTypeString = 'RF' FROM APRefund A " +
				"INNER JOIN APRefundKnockOff B ON A.DocKey = B.DocKey INNER JOIN APCN C ON C.DocKey = B.KnockOffDocKey " +
				"INNER JOIN Creditor ON A.CreditorCode = Creditor.AccNo " +
				"WHERE A.DocDate < @StartDate AND B.GainLossDate >= @StartDate AND B.GainLossDate <= @EndDate AND A.Cancelled = 'F' " + whereSql;
				
			cmdOpenItemPV.CommandText = selectOpenItemPVSql;
			cmdOpenItemPV.CommandTimeout = myCommandTimeOut;

			try
			{
				dbConnection.Open();
				cmdOpenItemCNDN.Parameters.AddWithValue("@StartDate", myStartDate);
				cmdOpenItemPV.Parameters.AddWithValue("@StartDate", myStartDate);

                cmdOpenItemCNDN.Parameters.AddWithValue("@EndDate", myEndDate);
                cmdOpenItemPV.Parameters.AddWithValue("@EndDate", myEndDate);

				SqlDataAdapter daOpenItemCNDN = new SqlDataAdapter(cmdOpenItemCNDN);
				SqlDataAdapter daOpenItemPV = new SqlDataAdapter(cmdOpenItemPV);

				// Both fills append to the same knock-off table. The payment and refund rows have
				// no RefNo2 column, so that column holds DBNull for them.
				daOpenItemCNDN.Fill(this.dsCreditorStatement, MASTER_KNOCK_OFF_TABLE_NAME);
				daOpenItemPV.Fill(this.dsCreditorStatement, MASTER_KNOCK_OFF_TABLE_NAME);
			}
			catch(SqlException ex)
			{
				DataError.HandleSqlException(ex);
			}
			finally
			{
				dbConnection.Close();
				dbConnection.Dispose();
			}
		}

		protected override void QueryMainTransaction()
		{
			SqlConnection dbConnection = new SqlConnection(myDBSetting.ConnectionString);

			// The first command filters on A.PurchaseAgent, the document's own agent, because it
			// reads only invoices and DNs.
			SqlCommand cmdMainTransaction1 = new SqlCommand();
			cmdMainTransaction1.Connection = dbConnection;

			String whereSql = GetWhereSql(cmdMainTransaction1, "A.PurchaseAgent");

			if (whereSql.Length != 0)
			{
				whereSql = "AND " + whereSql;
			}

			// Each of the remaining commands gets its own filter text and parameters, restricted
			// on Creditor.PurchaseAgent.
			SqlCommand cmdMainTransaction2 = new SqlCommand();
			cmdMainTransaction2.Connection = dbConnection;

			String whereSql2 = GetWhereSql(cmdMainTransaction2, "Creditor.PurchaseAgent");

			if (whereSql2.Length != 0)
			{
				whereSql2 = "AND " + whereSql2;
			}

			SqlCommand cmdMainTransaction3 = new SqlCommand();
			cmdMainTransaction3.Connection = dbConnection;

			String whereSql3 = GetWhereSql(cmdMainTransaction3, "Creditor.PurchaseAgent");

			if (whereSql3.Length != 0)
			{
				whereSql3 = "AND " + whereSql3;
			}

			SqlCommand cmdMainTransaction4 = new SqlCommand();
			cmdMainTransaction4.Connection = dbConnection;

			String whereSql4 = GetWhereSql(cmdMainTransaction4, "Creditor.PurchaseAgent");

			if (whereSql4.Length != 0)
			{
				whereSql4 = "AND " + whereSql4;
			}

			SqlCommand cmdMainTransaction5 = new SqlCommand();
			cmdMainTransaction5.Connection = dbConnection;

			String whereSql5 = GetWhereSql(cmdMainTransaction5, "Creditor.PurchaseAgent");

			if (whereSql5.Length != 0)
			{
				whereSql5 = "AND " + whereSql5;
			}

			// These patterns bound the document date to the period inclusively. IsUseDocDate2
			// switches them to DocDate2 when it is present, and only for the invoice, DN and CN
			// subqueries.
			string dateCompare = "{0}.DocDate >= @StartDate ";
			string date2Compare = "{0}.DocDate <= @EndDate ";

            if (this.IsUseDocDate2)
            {
                dateCompare = "ISNULL({0}.DocDate2, {0}.DocDate) >= @StartDate ";
                date2Compare = "ISNULL({0}.DocDate2, {0}.DocDate) <= @EndDate ";
            }

			// Takes invoices and DNs in the period at their NetTotal, positive. Zero-total
			// documents are left out here and loaded by QueryZeroNetTotal.
			string selectMainTransaction1Sql =
				"SELECT A.CreditorCode, A.DocKey, A.DocKey AS SourceDocKey, A.DocNo, A.RefNo2, A.DocDate, ISNULL(A.DocDate2, A.DocDate) AS DocDate2, A.DisplayTerm, A.DueDate, A.Description, " +
                "A.CurrencyCode, NetTotal AS Amount, A.PurchaseAgent, A.SupplierInvoiceNo AS SupplierDocNo, DocType = '0IN', DocTypeString = 'IN' FROM APInvoice A " +
				"INNER JOIN Creditor ON A.CreditorCode = Creditor.AccNo " +
				"WHERE " + String.Format(dateCompare, "A") + "AND " + String.Format(date2Compare, "A") + "AND A.NetTotal != 0 AND A.Cancelled = 'F' " + whereSql +
				"UNION ALL " +
                "SELECT A.CreditorCode, A.DocKey, A.DocKey AS SourceDocKey, A.DocNo, A.RefNo2, A.DocDate, ISNULL(A.DocDate2, A.DocDate) AS DocDate2, A.DisplayTerm, A.DueDate, A.Description, " +
                "A.CurrencyCode, NetTotal AS Amount, A.PurchaseAgent, A.SupplierDNNo AS SupplierDocNo, DocType = '1DN', DocTypeString  = 'DN' FROM APDN A " +
				"INNER JOIN Creditor ON A.CreditorCode = Creditor.AccNo " +
				"WHERE " + String.Format(dateCompare, "A") + "AND " + String.Format(date2Compare, "A") + "AND A.NetTotal != 0 AND A.Cancelled = 'F' " + whereSql;
	
			// Takes the still-unapplied part of in-period payments, CNs, refunds and contras,
			// negated and kept only when it is above zero. For example, a CN of 500 with 200
			// knocked off gives -(500 - 200) = -300. A fully applied document yields no row here.
			string selectMainTransaction2Sql =
				"SELECT A.CreditorCode, A.DocKey, A.DocKey AS SourceDocKey, A.DocNo, NULL AS RefNo2, A.DocDate, A.DocDate AS DocDate2, A.Description, " +
                "A.CurrencyCode, -(A.PaymentAmt - A.KnockOffAmt) AS Amount, A.DocNo AS SupplierDocNo, DocType = '2PV', DocTypeString  = 'PV' FROM APPayment A " +
                "INNER JOIN Creditor ON A.CreditorCode = Creditor.AccNo " +
                "WHERE A.DocDate >= @StartDate AND A.DocDate <= @EndDate AND (A.PaymentAmt - A.KnockOffAmt) > 0 AND A.Cancelled = 'F' " + whereSql2 +
                "UNION ALL " +
                "SELECT A.CreditorCode, A.DocKey, A.DocKey AS SourceDocKey, A.DocNo, A.RefNo2, A.DocDate, ISNULL(A.DocDate2, A.DocDate) AS DocDate2, A.Description, " +
                "A.CurrencyCode, -(A.NetTotal - A.KnockOffAmt) AS Amount, A.SupplierCNNo AS SupplierDocNo, DocType = '3CN', DocTypeString = 'CN' FROM APCN A " +
                "INNER JOIN Creditor ON A.CreditorCode = Creditor.AccNo " +
                "WHERE " + String.Format(dateCompare, "A") + "AND " + String.Format(date2Compare, "A") + "AND (A.NetTotal - A.KnockOffAmt) > 0 AND A.Cancelled = 'F' " + whereSql2 +
                "UNION ALL " +
                "SELECT A.CreditorCode, A.DocKey, A.DocKey AS SourceDocKey, A.DocNo, NULL AS RefNo2, A.DocDate, A.DocDate AS DocDate2, A.Description, " +
                "A.CurrencyCode, -(A.PaymentAmt - A.KnockOffAmt) AS Amount, A.DocNo AS SupplierDocNo, DocType = '4RF', DocTypeString = 'RF' FROM APRefund A " +
                "INNER JOIN Creditor ON A.CreditorCode = Creditor.AccNo " +
                "WHERE A.DocDate >= @StartDate AND A.DocDate <= @EndDate AND (A.PaymentAmt - A.KnockOffAmt) > 0 AND A.Cancelled = 'F' " + whereSql2 +
                "UNION ALL " +
                "SELECT A.CreditorCode, A.DocKey, A.DocKey AS SourceDocKey, A.DocNo, A.RefNo2, A.DocDate, A.DocDate AS DocDate2, A.Description, " +
                "A.CurrencyCode, -(A.NetTotal - A.APKnockOffAmt) AS Amount, A.DocNo AS SupplierDocNo, DocType = '5CON', DocTypeString = 'CON' FROM ARAPContra A " +
                "INNER JOIN Creditor ON A.CreditorCode = Creditor.AccNo " +
                "WHERE A.DocDate >= @StartDate AND A.DocDate <= @EndDate AND (A.NetTotal - A.APKnockOffAmt) > 0 AND A.Cancelled = 'F' " + whereSql2;
				
			// Takes the RCHQ detail lines with an RCHQDate inside the period. Payment lines come
			// out positive as DocType 6RCHQ, and refund lines negative as 7RFRQ, each taken from
			// CreditorPaymentAmt.
			string selectMainTransaction3Sql =
                "SELECT A.CreditorCode, A.DocKey, A.DocKey AS SourceDocKey, A.DocNo, A.DocDate, A.DocDate AS DocDate2, C.RCHQDate AS RCHQDate, A.Description, A.CurrencyCode, C.CreditorPaymentAmt AS Amount, " +
				"C.ChequeNo, A.DocNo AS SupplierDocNo, DocType = '6RCHQ', DocTypeString = 'RCHQ' FROM APPayment A " +
				"INNER JOIN APPaymentDTL C ON A.DocKey = C.DocKey INNER JOIN Creditor ON A.CreditorCode = Creditor.AccNo " +
				"WHERE C.RCHQDate >= @StartDate AND C.RCHQDate <= @EndDate AND A.Cancelled = 'F' AND C.IsRCHQ = 'T' " + whereSql3 +
				"UNION ALL " +
                "SELECT A.CreditorCode, A.DocKey, A.DocKey AS SourceDocKey, A.DocNo, A.DocDate, A.DocDate AS DocDate2, C.RCHQDate AS RCHQDate, A.Description, A.CurrencyCode, -C.CreditorPaymentAmt AS Amount, " +
				"C.ChequeNo, A.DocNo AS SupplierDocNo, DocType = '7RFRQ', DocType = 'RFRQ' FROM APRefund A INNER JOIN APRefundDTL C ON A.DocKey = C.DocKey " +
				"INNER JOIN Creditor ON A.CreditorCode = Creditor.AccNo " +
				"WHERE C.RCHQDate >= @StartDate AND C.RCHQDate <= @EndDate AND A.Cancelled = 'F' AND C.IsRCHQ = 'T' " + whereSql3;
			
			// Takes knock-offs of in-period credit documents whose GainLossDate is after @EndDate,
			// so they had not yet applied at the end of the period. Payment, CN and contra amounts
			// are negated and refund amounts kept positive. The tables are joined with
			// comma-separated FROM lists and equality conditions in WHERE.
			string selectMainTransaction4Sql =
				"SELECT A.CreditorCode, A.DocKey, A.DocKey AS SourceDocKey, A.DocNo, NULL AS RefNo2, A.DocDate, A.DocDate AS DocDate2, A.Description, A.CurrencyCode, " +
                "-C.Amount AS Amount, C.KnockOffDocKey, C.KnockOffDocType, A.DocNo AS SupplierDocNo, DocType = '2PV', DocTypeString = 'PV' FROM APPayment A, APPaymentKnockOff C, APInvoice D, Creditor " +
				"WHERE A.DocDate >= @StartDate AND A.DocDate <= @EndDate AND C.DocKey = A.DocKey AND C.KnockOffDocKey = D.DocKey AND A.CreditorCode = Creditor.AccNo AND C.GainLossDate > @EndDate " + whereSql4 +
				"UNION ALL " +
                "SELECT A.CreditorCode, A.DocKey, A.DocKey AS SourceDocKey, A.DocNo, NULL AS RefNo2, A.DocDate, A.DocDate AS DocDate2, A.Description, A.CurrencyCode, " +
                "-C.Amount AS Amount, C.KnockOffDocKey, C.KnockOffDocType, A.DocNo AS SupplierDocNo, DocType = '2PV', DocTypeString = 'PV' FROM APPayment A, APPaymentKnockOff C, APDN D, Creditor " +
				"WHERE A.DocDate >= @StartDate AND A.DocDate <= @EndDate AND C.DocKey = A.DocKey AND C.KnockOffDocKey = D.DocKey AND A.CreditorCode = Creditor.AccNo AND C.GainLossDate > @EndDate " + whereSql4 +
				"UNION ALL " +
                "SELECT A.CreditorCode, A.DocKey, A.DocKey AS SourceDocKey, A.DocNo, A.RefNo2, A.DocDate, ISNULL(A.DocDate2, A.DocDate) AS DocDate2, A.Description, A.CurrencyCode, " +
                "-C.Amount AS Amount, C.KnockOffDocKey, C.KnockOffDocType, A.SupplierCNNo AS SupplierDocNo, DocType = '3CN', DocTypeString = 'CN' FROM APCN A, APCNKnockOff C, APInvoice D, Creditor " +
				"WHERE " + String.Format(dateCompare, "A") + "AND " + String.Format(date2Compare, "A") + "AND C.DocKey = A.DocKey AND C.KnockOffDocKey = D.DocKey AND A.CreditorCode = Creditor.AccNo AND C.GainLossDate > @EndDate " + whereSql4 +
				"UNION ALL " +
                "SELECT A.CreditorCode, A.DocKey, A.DocKey AS SourceDocKey, A.DocNo, A.RefNo2, A.DocDate, ISNULL(A.DocDate2, A.DocDate) AS DocDate2, A.Description, A.CurrencyCode, " +
                "-C.Amount AS Amount, C.KnockOffDocKey, C.KnockOffDocType, A.SupplierCNNo AS SupplierDocNo, DocType = '3CN', DocTypeString = 'CN' " +
                "FROM APCN A, APCNKnockOff C, APDN D, Creditor WHERE " + String.Format(dateCompare, "A") + "AND " + String.Format(date2Compare, "A") + "AND C.DocKey = A.DocKey AND C.KnockOffDocKey = D.DocKey AND A.CreditorCode = Creditor.AccNo AND C.GainLossDate > @EndDate " + whereSql4 +
				"UNION ALL " +
                "SELECT A.CreditorCode, A.DocKey, A.DocKey AS SourceDocKey, A.DocNo, NULL AS RefNo2, A.DocDate, A.DocDate AS DocDate2, A.Description, A.CurrencyCode, " +
                "C.Amount AS Amount, C.KnockOffDocKey, C.KnockOffDocType, A.DocNo AS SupplierDocNo, DocType = '4RF', DocTypeString = 'RF' FROM APRefund A, APRefundKnockOff C, APPayment D, Creditor " +
				"WHERE A.DocDate >= @StartDate AND A.DocDate <= @EndDate AND C.DocKey = A.DocKey AND C.KnockOffDocKey = D.DocKey AND A.CreditorCode = Creditor.AccNo AND C.GainLossDate > @EndDate " + whereSql4 +
				"UNION ALL " +
                "SELECT A.CreditorCode, A.DocKey, A.DocKey AS SourceDocKey, A.DocNo, NULL AS RefNo2, A.DocDate, A.DocDate AS DocDate2, A.Description, A.CurrencyCode, " +
                "C.Amount AS Amount, C.KnockOffDocKey, C.KnockOffDocType, A.DocNo AS SupplierDocNo, DocType = '4RF', DocTypeString = 'RF' FROM APRefund A, APRefundKnockOff C, APCN D, Creditor " +
				"WHERE A.DocDate >= @StartDate AND A.DocDate <= @EndDate AND C.DocKey = A.DocKey AND C.KnockOffDocKey = D.DocKey AND A.CreditorCode = Creditor.AccNo AND C.GainLossDate > @EndDate  " + whereSql4 +
				"UNION ALL " +
				"SELECT A.CreditorCode, A.DocKey, A.DocKey AS SourceDocKey, A.DocNo, A.RefNo2, A.DocDate, A.DocDate AS DocDate2, A.Description, A.CurrencyCode, " +
                "-C.Amount AS Amount, C.KnockOffDocKey, C.KnockOffDocType, A.DocNo AS SupplierDocNo, DocType = '5CON', DocTypeString = 'CON' FROM ARAPContra A, APContraKnockOff C, APInvoice D, Creditor " +
				"WHERE A.DocDate >= @StartDate AND A.DocDate <= @EndDate AND C.DocKey = A.DocKey AND C.KnockOffDocKey = D.DocKey AND A.CreditorCode = Creditor.AccNo AND C.GainLossDate > @EndDate " + whereSql4 +
				"UNION ALL " +
                "SELECT A.CreditorCode, A.DocKey, A.DocKey AS SourceDocKey, A.DocNo, A.RefNo2, A.DocDate, A.DocDate AS DocDate2, A.Description, A.CurrencyCode, " +
                "-C.Amount AS Amount, C.KnockOffDocKey, C.KnockOffDocType, A.DocNo AS SupplierDocNo, DocType = '5CON', DocTypeString = 'CON' FROM ARAPContra A, APContraKnockOff C, APDN D, Creditor " +
				"WHERE A.DocDate >= @StartDate AND A.DocDate <= @EndDate AND C.DocKey = A.DocKey AND C.KnockOffDocKey = D.DocKey AND A.CreditorCode = Creditor.AccNo AND C.GainLossDate > @EndDate " + whereSql4;
				
			// Takes payment and refund detail lines dated in the period with IsRCHQ = 'T' and an
			// RCHQDate after @EndDate. Payments come out negative and refunds positive.
			string selectMainTransaction5Sql =
				"SELECT A.CreditorCode, A.DocKey, A.DocKey AS SourceDocKey, A.DocNo, NULL AS RefNo2, A.DocDate, A.DocDate AS DocDate2, A.Description , A.CurrencyCode, " +
                "-C.CreditorPaymentAmt AS Amount, C.ChequeNo, A.DocNo AS SupplierDocNo, DocType = '2PV', DocTypeString = 'PV' FROM APPayment A INNER JOIN APPaymentDTL C ON A.DocKey = C.DocKey " +
				"INNER JOIN Creditor ON A.CreditorCode = Creditor.AccNo " +
				"WHERE A.DocDate >= @StartDate AND A.DocDate <= @EndDate AND C.RCHQDate > @EndDate AND A.Cancelled = 'F' AND C.IsRCHQ = 'T' " + whereSql5 +
				"UNION ALL " +
                "SELECT A.CreditorCode, A.DocKey, A.DocKey AS SourceDocKey, A.DocNo, NULL AS RefNo2, A.DocDate, A.DocDate AS DocDate2, A.Description , A.CurrencyCode, " +
                "C.CreditorPaymentAmt AS Amount, C.ChequeNo, A.DocNo AS SupplierDocNo, DocType = '4RF', DocTypeString = 'RF' FROM APRefund A INNER JOIN APRefundDTL C ON A.DocKey = C.DocKey " +
				"INNER JOIN Creditor ON A.CreditorCode = Creditor.AccNo " +
                "WHERE A.DocDate >= @StartDate AND A.DocDate <= @EndDate AND C.RCHQDate > @EndDate AND A.Cancelled = 'F' AND C.IsRCHQ = 'T' " + whereSql5;

			cmdMainTransaction1.CommandText = selectMainTransaction1Sql;
			cmdMainTransaction1.CommandTimeout = myCommandTimeOut;

			cmdMainTransaction2.CommandText = selectMainTransaction2Sql;
			cmdMainTransaction2.CommandTimeout = myCommandTimeOut;

			cmdMainTransaction3.CommandText = selectMainTransaction3Sql;
			cmdMainTransaction3.CommandTimeout = myCommandTimeOut;

			cmdMainTransaction4.CommandText = selectMainTransaction4Sql;
			cmdMainTransaction4.CommandTimeout = myCommandTimeOut;

			cmdMainTransaction5.CommandText = selectMainTransaction5Sql;
			cmdMainTransaction5.CommandTimeout = myCommandTimeOut;

			try
			{
				// As in QueryOpenItem, one open connection is reused by all five fills.
				dbConnection.Open();
				cmdMainTransaction1.Parameters.AddWithValue("@StartDate", myStartDate);
				cmdMainTransaction2.Parameters.AddWithValue("@StartDate", myStartDate);
				cmdMainTransaction3.Parameters.AddWithValue("@StartDate", myStartDate);
				cmdMainTransaction4.Parameters.AddWithValue("@StartDate", myStartDate);
				cmdMainTransaction5.Parameters.AddWithValue("@StartDate", myStartDate);

				cmdMainTransaction1.Parameters.AddWithValue("@EndDate", myEndDate);
				cmdMainTransaction2.Parameters.AddWithValue("@EndDate", myEndDate);
				cmdMainTransaction3.Parameters.AddWithValue("@EndDate", myEndDate);
				cmdMainTransaction4.Parameters.AddWithValue("@EndDate", myEndDate);
				cmdMainTransaction5.Parameters.AddWithValue("@EndDate", myEndDate);
				

				SqlDataAdapter daMainTransaction1 = new SqlDataAdapter(cmdMainTransaction1);
				// Each command fills its own table, so rows from different queries never mix, and
				// each table gets its own column set.
				daMainTransaction1.Fill(this.dsCreditorStatement, MASTER_MAIN_TRANS1_TABLE_NAME);

				SqlDataAdapter daMainTransaction2 = new SqlDataAdapter(cmdMainTransaction2);
				daMainTransaction2.Fill(this.dsCreditorStatement, MASTER_MAIN_TRANS2_TABLE_NAME);

				SqlDataAdapter daMainTransaction3 = new SqlDataAdapter(cmdMainTransaction3);
				daMainTransaction3.Fill(this.dsCreditorStatement, MASTER_MAIN_TRANS3_TABLE_NAME);

				SqlDataAdapter daMainTransaction4 = new SqlDataAdapter(cmdMainTransaction4);
				daMainTransaction4.Fill(this.dsCreditorStatement, MASTER_MAIN_TRANS4_TABLE_NAME);

				SqlDataAdapter daMainTransaction5 = new SqlDataAdapter(cmdMainTransaction5);
				daMainTransaction5.Fill(this.dsCreditorStatement, MASTER_MAIN_TRANS5_TABLE_NAME);
			}
			catch(SqlException ex)
			{
				DataError.HandleSqlException(ex);
			}
			finally
			{
				dbConnection.Close();
				dbConnection.Dispose();
			}
		}

		/// <summary>
		/// Loads three tables of in-period knock-offs. The first holds payments and CNs applied to
		/// invoices and DNs dated within the period. The second holds refunds applied to payments
		/// and CNs, and contras applied to invoices and DNs, within the period. The third holds
		/// in-period credit documents applied within the period to documents dated before the start
		/// date.
		/// </summary>
		protected override void QueryPaymentTransaction()
		{
			SqlConnection dbConnection = new SqlConnection(myDBSetting.ConnectionString);

			SqlCommand cmdTransaction1 = new SqlCommand();
			cmdTransaction1.Connection = dbConnection;

			// C is the knocked-off invoice or DN in the first query, so its agent is the one
			// checked.
			String whereSql = GetWhereSql(cmdTransaction1, "C.PurchaseAgent");

			if (whereSql.Length != 0)
			{
				whereSql = "AND " + whereSql;
			}

			SqlCommand cmdTransaction2 = new SqlCommand();
			cmdTransaction2.Connection = dbConnection;

			String whereSql2 = GetWhereSql(cmdTransaction2, "Creditor.PurchaseAgent");

			if (whereSql2.Length != 0)
			{
				whereSql2 = "AND " + whereSql2;
			}

			// This text is built on a throwaway command and used only by the two contra subqueries
			// of the second query. Its agent restriction is on C.PurchaseAgent, the targeted
			// invoice or DN.
			String whereSql3 = GetWhereSql(new SqlCommand(), "C.PurchaseAgent");

			if (whereSql3.Length != 0)
			{
				whereSql3 = "AND " + whereSql3;
			}
			
			SqlCommand cmdTransaction3 = new SqlCommand();
			cmdTransaction3.Connection = dbConnection;

			String whereSql4 = GetWhereSql(cmdTransaction3, "Creditor.PurchaseAgent");

			if (whereSql4.Length != 0)
			{
				whereSql4 = "AND " + whereSql4;
			}

			// D is the knocked-off document in the third query. This text, also built on a
			// throwaway command, is used by the payment, CN and contra subqueries of that query.
			// The refund subqueries there use whereSql4.
			String whereSql5 = GetWhereSql(new SqlCommand(), "D.PurchaseAgent");

			if (whereSql5.Length != 0)
			{
				whereSql5 = "AND " + whereSql5;
			}

			// dateCompare means "before the period" and is applied to the knocked-off document in
			// the third query. date2Compare and date4Compare mark the period's start and end
			// bounds. Each switches to DocDate2 when IsUseDocDate2 is set.
			string dateCompare = "{0}.DocDate < @StartDate ";
			string date2Compare = "{0}.DocDate >= @StartDate ";
			string date4Compare = "{0}.DocDate <= @EndDate ";

            if (this.IsUseDocDate2)
            {
                dateCompare = "ISNULL({0}.DocDate2, {0}.DocDate) < @StartDate ";
                date2Compare = "ISNULL({0}.DocDate2, {0}.DocDate) >= @StartDate ";
                date4Compare = "ISNULL({0}.DocDate2, {0}.DocDate) <= @EndDate ";
            }

			// The source payment or CN must be dated in the period, the knocked-off invoice or DN
			// must be dated in the period, and the GainLossDate must be in the period. Joining the
			// detail table B repeats each knock-off once per detail line, and DISTINCT collapses
			// those copies. For example, a payment with three detail lines and one 400 knock-off
			// yields one -400 row.
			string selectTransaction1Sql =
				"SELECT DISTINCT A.CreditorCode, A.DocKey, A.DocKey AS SourceDocKey, A.DocNo, NULL AS RefNo2, A.DocDate, A.DocDate AS DocDate2, A.Description, A.CurrencyCode, " +
                "-D.Amount AS Amount, D.KnockOffDocKey, D.KnockOffDocType, A.DocNo AS SupplierDocNo, DocType = '2PV', DocTypeString = 'PV' FROM APPayment A, APPaymentDTL B, APInvoice C, " +
                "APPaymentKnockOff D, Creditor WHERE A.DocDate >= @StartDate AND A.DocDate <= @EndDate AND A.DocKey = D.DocKey AND A.DocKey = B.DocKey AND D.KnockOffDocKey = C.DocKey " +
				"AND " + String.Format(date2Compare, "C") + "AND " + String.Format(date4Compare, "C") + "AND D.GainLossDate >= @StartDate AND D.GainLossDate <= @EndDate " + 
				"AND A.CreditorCode = Creditor.AccNo " + whereSql +
				"UNION ALL " + 
                "SELECT DISTINCT A.CreditorCode, A.DocKey, A.DocKey AS SourceDocKey, A.DocNo, NULL AS RefNo2, A.DocDate, A.DocDate AS DocDate2, A.Description, A.CurrencyCode, " +
                "-D.Amount AS Amount, D.KnockOffDocKey, D.KnockOffDocType, A.DocNo AS SupplierDocNo, DocType = '2PV', DocTypeString = 'PV' FROM APPayment A, APPaymentDTL B, APDN C, " +
                "APPaymentKnockOff D, Creditor WHERE A.DocDate >= @StartDate AND A.DocDate <= @EndDate AND A.DocKey = D.DocKey AND A.DocKey = B.DocKey AND D.KnockOffDocKey = C.DocKey " +
				"AND " + String.Format(date2Compare, "C") + "AND " + String.Format(date4Compare, "C") + "AND D.GainLossDate >= @StartDate AND D.GainLossDate <= @EndDate " +
				"AND A.CreditorCode = Creditor.AccNo " + whereSql +
				"UNION ALL " +
                "SELECT DISTINCT A.CreditorCode, A.DocKey, A.DocKey AS SourceDocKey, A.DocNo, A.RefNo2, A.DocDate, ISNULL(A.DocDate2, A.DocDate) AS DocDate2, A.Description, A.CurrencyCode, " +
                "-D.Amount AS Amount, D.KnockOffDocKey, D.KnockOffDocType, A.SupplierCNNo AS SupplierDocNo, DocType = '3CN', DocTypeString = 'CN' FROM APCN A, APCNDTL B, APInvoice C, APCNKnockOff D, " +
                "Creditor WHERE " + String.Format(date2Compare, "A") + "AND " + String.Format(date4Compare, "A") + "AND A.DocKey = D.DocKey AND A.DocKey = B.DocKey AND D.KnockOffDocKey = C.DocKey " +
				"AND " + String.Format(date2Compare, "C") + "AND " + String.Format(date4Compare, "C") + "AND D.GainLossDate >= @StartDate AND D.GainLossDate <= @EndDate " +
				"AND A.CreditorCode = Creditor.AccNo " + whereSql +
				"UNION ALL " +
                "SELECT DISTINCT A.CreditorCode, A.DocKey, A.DocKey AS SourceDocKey, A.DocNo, A.RefNo2, A.DocDate, ISNULL(A.DocDate2, A.DocDate) AS DocDate2, A.Description, A.CurrencyCode, " +
                "-D.Amount AS Amount, D.KnockOffDocKey, D.KnockOffDocType, A.SupplierCNNo AS SupplierDocNo, DocType = '3CN', DocTypeString = 'CN' FROM APCN A, APCNDTL B, APDN C, APCNKnockOff D, " +
                "Creditor WHERE " + String.Format(date2Compare, "A") + "AND " + String.Format(date4Compare, "A") + "AND A.DocKey = D.DocKey AND A.DocKey = B.DocKey AND D.KnockOffDocKey = C.DocKey " +
				"AND " + String.Format(date2Compare, "C") + "AND " + String.Format(date4Compare, "C") + "AND D.GainLossDate >= @StartDate AND D.GainLossDate <= @EndDate " +
				"AND A.CreditorCode = Creditor.AccNo " + whereSql;

			// Refunds in the period applied to payments or CNs dated in the period come out
			// positive. The payment's date is always compared on DocDate. Contras in the period
			// applied to invoices or DNs dated in the period come out negated. The contra
			// subqueries join no detail table.
			string selectTransaction2Sql =
                "SELECT DISTINCT A.CreditorCode, A.DocKey, A.DocKey AS SourceDocKey, A.DocNo, NULL AS RefNo2, A.DocDate, A.DocDate AS DocDate2, A.Description, A.CurrencyCode, " +
                "D.Amount AS Amount, D.KnockOffDocKey, D.KnockOffDocType, A.DocNo AS SupplierDocNo, DocType = '4RF', DocTypeString = 'RF' FROM APRefund A, APRefundDTL B, APPayment C, " +
				"APRefundKnockOff D, Creditor WHERE A.DocDate >= @StartDate AND A.DocDate <= @EndDate AND A.DocKey = D.DocKey AND A.DocKey = B.DocKey AND D.KnockOffDocKey = C.DocKey " +
				"AND C.DocDate >= @StartDate AND C.DocDate <= @EndDate AND D.GainLossDate >= @StartDate AND D.GainLossDate <= @EndDate " +
				"AND A.CreditorCode = Creditor.AccNo " + whereSql2 +
				"UNION ALL " +
                "SELECT DISTINCT A.CreditorCode, A.DocKey, A.DocKey AS SourceDocKey, A.DocNo, NULL AS RefNo2, A.DocDate, A.DocDate AS DocDate2, A.Description, A.CurrencyCode, " +
                "D.Amount AS Amount, D.KnockOffDocKey, D.KnockOffDocType, A.DocNo AS SupplierDocNo, DocType = '4RF', DocTypeString = 'RF' FROM APRefund A, APRefundDTL B, APCN C, APRefundKnockOff D, " +
                "Creditor WHERE A.DocDate >= @StartDate AND A.DocDate <= @EndDate AND A.DocKey = D.DocKey AND A.DocKey = B.DocKey AND D.KnockOffDocKey = C.DocKey " +
				"AND " + String.Format(date2Compare, "C") + "AND " + String.Format(date4Compare, "C") + "AND D.GainLossDate >= @StartDate AND D.GainLossDate <= @EndDate " +
				"AND A.CreditorCode = Creditor.AccNo " + whereSql2 +
				"UNION ALL " +
				"SELECT DISTINCT A.CreditorCode, A.DocKey, A.DocKey AS SourceDocKey, A.DocNo, A.RefNo2, A.DocDate, A.DocDate AS DocDate2, A.Description, A.CurrencyCode, " +
                "-D.Amount AS Amount, D.KnockOffDocKey, D.KnockOffDocType, A.DocNo AS SupplierDocNo, DocType = '5CON', DocTypeString = 'CON' FROM ARAPContra A, APInvoice C, APContraKnockOff D, " +
				"Creditor WHERE A.DocDate >= @StartDate AND A.DocDate <= @EndDate AND A.DocKey = D.DocKey AND D.KnockOffDocKey = C.DocKey " +
				"AND " + String.Format(date2Compare, "C") + "AND " + String.Format(date4Compare, "C") + "AND D.GainLossDate >= @StartDate AND D.GainLossDate <= @EndDate " +
				"AND A.CreditorCode = Creditor.AccNo " + whereSql3 +
				"UNION ALL " +
                "SELECT DISTINCT A.CreditorCode, A.DocKey, A.DocKey AS SourceDocKey, A.DocNo, A.RefNo2, A.DocDate, A.DocDate AS DocDate2, A.Description, A.CurrencyCode, " +
                "-D.Amount AS Amount, D.KnockOffDocKey, D.KnockOffDocType, A.DocNo AS SupplierDocNo, DocType = '5CON', DocType = 'CON' FROM ARAPContra A, APDN C, APContraKnockOff D, " +
				"Creditor WHERE A.DocDate >= @StartDate AND A.DocDate <= @EndDate AND A.DocKey = D.DocKey AND D.KnockOffDocKey = C.DocKey " +
				"AND " + String.Format(date2Compare, "C") + "AND " + String.Format(date4Compare, "C") + "AND D.GainLossDate >= @StartDate AND D.GainLossDate <= @EndDate " +
				"AND A.CreditorCode = Creditor.AccNo " + whereSql3;
				
			// Takes credit documents dated in the period whose knock-off also falls in the period
			// but whose target document D is dated before the start date. These are the in-period
			// settlements of opening items. Payment, CN and contra rows are negated and refund
			// rows kept positive.
			string selectTransaction3Sql =
                "SELECT A.CreditorCode, A.DocKey, A.DocKey AS SourceDocKey, A.DocNo, NULL AS RefNo2, A.DocDate, A.DocDate AS DocDate2, A.Description, A.CurrencyCode, " +
                "-C.Amount AS Amount, C.KnockOffDocKey, C.KnockOffDocType, A.DocNo AS SupplierDocNo, DocType = '2PV', DocTypeString = 'PV' FROM APPayment A, APPaymentKnockOff C, " +
                "APInvoice D, Creditor WHERE A.DocDate >= @StartDate AND A.DocDate <= @EndDate AND C.GainLossDate >= @StartDate AND C.GainLossDate <= @EndDate AND C.DocKey = A.DocKey " +
				"AND C.KnockOffDocKey = D.DocKey AND " + String.Format(dateCompare, "D") + "AND A.CreditorCode = Creditor.AccNo " + whereSql5 +
				"UNION ALL " +
                "SELECT A.CreditorCode, A.DocKey, A.DocKey AS SourceDocKey, A.DocNo, NULL AS RefNo2, A.DocDate, A.DocDate AS DocDate2, A.Description, A.CurrencyCode, " +
                "-C.Amount AS Amount, C.KnockOffDocKey, C.KnockOffDocType, A.DocNo AS SupplierDocNo, DocType = '2PV', DocTypeString = 'PV' FROM APPayment A, APPaymentKnockOff C, " +
                "APDN D, Creditor WHERE A.DocDate >= @StartDate AND A.DocDate <= @EndDate AND C.GainLossDate >= @StartDate AND C.GainLossDate <= @EndDate AND C.DocKey = A.DocKey " +
				"AND C.KnockOffDocKey = D.DocKey AND " + String.Format(dateCompare, "D") + "AND A.CreditorCode = Creditor.AccNo " + whereSql5 +
				"UNION ALL " +
                "SELECT A.CreditorCode, A.DocKey, A.DocKey AS SourceDocKey, A.DocNo, A.RefNo2, A.DocDate, ISNULL(A.DocDate2, A.DocDate) AS DocDate2, A.Description, A.CurrencyCode, " +
                "-C.Amount AS Amount, C.KnockOffDocKey, C.KnockOffDocType, A.SupplierCNNo AS SupplierDocNo, DocType = '3CN', DocTypeString = 'CN' FROM APCN A, APCNKnockOff C, " +
                "APInvoice D, Creditor WHERE " + String.Format(date2Compare, "A") + "AND " + String.Format(date4Compare, "A") +
				"AND C.GainLossDate >= @StartDate AND C.GainLossDate <= @EndDate AND C.DocKey = A.DocKey AND C.KnockOffDocKey = D.DocKey " +
				"AND " + String.Format(dateCompare, "D") + "AND A.CreditorCode = Creditor.AccNo " + whereSql5 +
				"UNION ALL " +
                "SELECT A.CreditorCode, A.DocKey, A.DocKey AS SourceDocKey, A.DocNo, A.RefNo2, A.DocDate, ISNULL(A.DocDate2, A.DocDate) AS DocDate2, A.Description, A.CurrencyCode, " +
                "-C.Amount AS Amount, C.KnockOffDocKey, C.KnockOffDocType, A.SupplierCNNo AS SupplierDocNo, DocType = '3CN', DocTypeString = 'CN' FROM APCN A, APCNKnockOff C, " +
                "APDN D, Creditor WHERE " + String.Format(date2Compare, "A") + "AND " + String.Format(date4Compare, "A") +
				"AND C.GainLossDate >= @StartDate AND C.GainLossDate <= @EndDate AND C.DocKey = A.DocKey AND C.KnockOffDocKey = D.DocKey " +
				"AND " + String.Format(dateCompare, "D") + "AND A.CreditorCode = Creditor.AccNo " + whereSql5 +
				"UNION ALL " +
                "SELECT A.CreditorCode, A.DocKey, A.DocKey AS SourceDocKey, A.DocNo, NULL AS RefNo2, A.DocDate, A.DocDate AS DocDate2, A.Description, A.CurrencyCode, " +
                "C.Amount AS Amount, C.KnockOffDocKey, C.KnockOffDocType, A.DocNo AS SupplierDocNo, DocType = '4RF', DocTypeString = 'RF' FROM APRefund A, APRefundKnockOff C, " +
				"APPayment D, Creditor WHERE A.DocDate >= @StartDate AND A.DocDate <= @EndDate AND C.GainLossDate >= @StartDate AND C.GainLossDate <= @EndDate AND C.DocKey = A.DocKey " +
				"AND C.KnockOffDocKey = D.DocKey AND D.DocDate < @StartDate AND A.CreditorCode = Creditor.AccNo " + whereSql4 +
				"UNION ALL " +
                "SELECT A.CreditorCode, A.DocKey, A.DocKey AS SourceDocKey, A.DocNo, NULL AS RefNo2, A.DocDate, A.DocDate AS DocDate2, A.Description, A.CurrencyCode, " +
                "C.Amount AS Amount, C.KnockOffDocKey, C.KnockOffDocType, A.DocNo AS SupplierDocNo, DocType = '4RF', DocTypeString = 'RF' FROM APRefund A, APRefundKnockOff C, " +
				"APCN D, Creditor WHERE A.DocDate >= @StartDate AND A.DocDate <= @EndDate AND C.GainLossDate >= @StartDate AND C.GainLossDate <= @EndDate AND C.DocKey = A.DocKey " +
				"AND C.KnockOffDocKey = D.DocKey AND " + String.Format(dateCompare, "D") + "AND A.CreditorCode = Creditor.AccNo " + whereSql4 +
				"UNION ALL " +
                "SELECT A.CreditorCode, A.DocKey, A.DocKey AS SourceDocKey, A.DocNo, A.RefNo2, A.DocDate, A.DocDate AS DocDate2, A.Description, A.CurrencyCode, " +
                "-C.Amount AS Amount, C.KnockOffDocKey, C.KnockOffDocType, A.DocNo AS SupplierDocNo, DocType = '5CON', DocTypeString = 'CON' FROM ARAPContra A, APContraKnockOff C, " +
				"APInvoice D, Creditor WHERE A.DocDate >= @StartDate AND A.DocDate <= @EndDate AND C.GainLossDate >= @StartDate AND C.GainLossDate <= @EndDate AND C.DocKey = A.DocKey " +
				"AND C.KnockOffDocKey = D.DocKey AND " + String.Format(dateCompare, "D") + "AND A.CreditorCode = Creditor.AccNo " + whereSql5 +
				"UNION ALL " +
                "SELECT A.CreditorCode, A.DocKey, A.DocKey AS SourceDocKey, A.DocNo, A.RefNo2, A.DocDate, A.DocDate AS DocDate2, A.Description, A.CurrencyCode, " +
                "-C.Amount AS Amount, C.KnockOffDocKey, C.KnockOffDocType, A.DocNo AS SupplierDocNo, DocType = '5CON', DocTypeString = 'CON' FROM ARAPContra A, APContraKnockOff C, " +
				"APDN D, Creditor WHERE A.DocDate >= @StartDate AND A.DocDate <= @EndDate AND C.GainLossDate >= @StartDate AND C.GainLossDate <= @EndDate AND C.DocKey = A.DocKey " +
				"AND C.KnockOffDocKey = D.DocKey AND " + String.Format(dateCompare, "D") + "AND A.CreditorCode = Creditor.AccNo " + whereSql5;
				

			cmdTransaction1.CommandText = selectTransaction1Sql;
			cmdTransaction1.CommandTimeout = myCommandTimeOut;

			cmdTransaction2.CommandText = selectTransaction2Sql;
			cmdTransaction2.CommandTimeout = myCommandTimeOut;

			cmdTransaction3.CommandText = selectTransaction3Sql;
			cmdTransaction3.CommandTimeout = myCommandTimeOut;

			try
			{
				dbConnection.Open();
				cmdTransaction1.Parameters.AddWithValue("@StartDate", myStartDate);
				cmdTransaction2.Parameters.AddWithValue("@StartDate", myStartDate);
				cmdTransaction3.Parameters.AddWithValue("@StartDate", myStartDate);

				cmdTransaction1.Parameters.AddWithValue("@EndDate", myEndDate);
				cmdTransaction2.Parameters.AddWithValue("@EndDate", myEndDate);
				cmdTransaction3.Parameters.AddWithValue("@EndDate", myEndDate);

				// Each command fills its own DETAIL_PAYMENT table, on the single connection opened
				// above.
				SqlDataAdapter daTransaction1 = new SqlDataAdapter(cmdTransaction1);
				daTransaction1.Fill(dsCreditorStatement, DETAIL_PAYMENT_TRANS1_TABLE_NAME);

				SqlDataAdapter daTransaction2 = new SqlDataAdapter(cmdTransaction2);
				daTransaction2.Fill(dsCreditorStatement, DETAIL_PAYMENT_TRANS2_TABLE_NAME);

				SqlDataAdapter daTransaction3 = new SqlDataAdapter(cmdTransaction3);
				daTransaction3.Fill(dsCreditorStatement, DETAIL_PAYMENT_TRANS3_TABLE_NAME);
			}
			catch(SqlException ex)
			{
				DataError.HandleSqlException(ex);
			}
			finally
			{
				dbConnection.Close();
				dbConnection.Dispose();
			}
		}

		/// <summary>
		/// Loads into CREDITOR_MAIN_TABLE_NAME the full record of each creditor that passes
		/// GetWhereSql, without the user agent restriction. It adds the currency symbol and words
		/// and the area, purchase-agent and creditor-type descriptions, and keys the table on
		/// AccNo.
		/// </summary>
		protected override void QueryCreditorInfo()
		{
			SqlConnection dbConnection = new SqlConnection(myDBSetting.ConnectionString);

			SqlCommand cmdQuery = new SqlCommand();
			cmdQuery.Connection = dbConnection;
            
			// Passing true skips the authentication clause. The text is still never empty, because
			// of the StatementType condition.
			String whereSql = GetWhereSql(cmdQuery, "PurchaseAgent", true);

			if (whereSql.Length > 0)
			{
				whereSql = "WHERE " + whereSql;
				
				// IsSubCompanyOnly removes group companies from the result.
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

			// The INNER JOIN on Currency drops creditors whose CurrencyCode has no Currency row.
			// The LEFT OUTER JOINs keep creditors with no area, agent or type, leaving the
			// matching description NULL.
			String selectSql =
                "SELECT Creditor.AccNo, Creditor.CompanyName, Creditor.Desc2, Creditor.Phone1, Creditor.Phone2, Creditor.RegisterNo, Creditor.CreditorType, Creditor.NatureOfBusiness, " +
				"Creditor.WebURL, Creditor.EmailAddress, Creditor.AreaCode, Creditor.DisplayTerm, Creditor.PurchaseAgent, Creditor.CreditLimit, Creditor.OverdueLimit, Creditor.CurrencyCode, " + 
				"Creditor.IsGroupCompany, Creditor.AgingOn, Creditor.Attention, Creditor.ContactInfo, Creditor.Address1, Creditor.Address2, Creditor.Address3, Creditor.Address4, " +
				"Creditor.DeliverAddr1, Creditor.DeliverAddr2, Creditor.DeliverAddr3, Creditor.DeliverAddr4, Creditor.Fax1, Creditor.Fax2, Creditor.TaxRegisterNo, Creditor.TaxType, " + 
				"Creditor.ExemptNo, Creditor.ExpiryDate, Creditor.Note, Creditor.PriceCategory, Creditor.StatementType, Creditor.PostCode, Creditor.DeliverPostCode, " +
				"B.CurrencySymbol, B.CurrencyWord, B.CurrencyWord2, C.Description AS AreaDesc, D.Description AS PurchaseAgentDesc, E.Description AS CreditorTypeDesc " +
				"FROM Creditor " +
				"INNER JOIN Currency B ON Creditor.CurrencyCode = B.CurrencyCode " +
				"LEFT OUTER JOIN Area C ON Creditor.AreaCode = C.AreaCode " +
				"LEFT OUTER JOIN PurchaseAgent D ON Creditor.PurchaseAgent = D.PurchaseAgent " +
				"LEFT OUTER JOIN CreditorType E ON Creditor.CreditorType = E.CreditorType " +
				whereSql;
			
 			cmdQuery.CommandText = selectSql;
			cmdQuery.CommandTimeout = myCommandTimeOut;

			try
			{
				dbConnection.Open();
				SqlDataAdapter da = new SqlDataAdapter(cmdQuery);
				da.Fill(dsCreditorStatement, CREDITOR_MAIN_TABLE_NAME);

				//Primary Key
				DataColumn[] pk = {dsCreditorStatement.Tables[CREDITOR_MAIN_TABLE_NAME].Columns["AccNo"]};
				// The primary key is set inside the try block after the fill, so it exists only
				// when the fill created the table.
				dsCreditorStatement.Tables[CREDITOR_MAIN_TABLE_NAME].PrimaryKey = pk;
			}
			catch(SqlException ex)
			{
				DataError.HandleSqlException(ex);
			}
			finally
			{
				dbConnection.Close();
				dbConnection.Dispose();
			}
		}

		/// <summary>
		/// Loads into ZERO_NETTOTAL_TABLE_NAME the documents dated in the period whose NetTotal is
		/// exactly 0, which QueryMainTransaction leaves out. GroupCreditorCode starts as a copy of
		/// CreditorCode.
		/// </summary>
		protected override void QueryZeroNetTotal()
		{
			SqlConnection dbConnection = new SqlConnection(myDBSetting.ConnectionString);

			SqlCommand cmdZero = new SqlCommand();
			cmdZero.Connection = dbConnection;

			SqlCommand cmdZero2 = new SqlCommand();
			cmdZero2.Connection = dbConnection;

			// Invoices and DNs filter on their own A.PurchaseAgent, while CNs and contras use
			// Creditor.PurchaseAgent.
			String whereSql = GetWhereSql(cmdZero, "A.PurchaseAgent");

			if (whereSql.Length != 0)
			{
				whereSql = "AND " + whereSql;
			}

			String whereSql2 = GetWhereSql(cmdZero2, "Creditor.PurchaseAgent");

			if (whereSql2.Length != 0)
			{
				whereSql2 = "AND " + whereSql2;
			}

			string dateCompare = "{0}.DocDate >= @StartDate ";
			string date3Compare = "{0}.DocDate <= @EndDate ";

            if (IsUseDocDate2)
            {
                dateCompare = "ISNULL({0}.DocDate2, {0}.DocDate) >= @StartDate ";
                date3Compare = "ISNULL({0}.DocDate2, {0}.DocDate) <= @EndDate ";
            }

			string selectCommandZero =
				"SELECT A.CreditorCode, A.CreditorCode AS GroupCreditorCode, A.DocKey, A.DocKey AS SourceDocKey, A.DocNo, A.RefNo2, A.DocDate, ISNULL(A.DocDate2, A.DocDate) AS DocDate2, A.DisplayTerm, A.DueDate, A.Description, " +
                "A.CurrencyCode, NetTotal AS Amount, A.PurchaseAgent, A.SupplierInvoiceNo AS SupplierDocNo, DocType = '0IN', DocTypeString = 'IN' FROM APInvoice A " +
				"INNER JOIN Creditor ON A.CreditorCode = Creditor.AccNo " +
				"WHERE " + String.Format(dateCompare, "A") + "AND " + String.Format(date3Compare, "A") + "AND A.NetTotal = 0 AND A.Cancelled = 'F' " + whereSql + 
				"UNION ALL " +
                "SELECT A.CreditorCode, A.CreditorCode AS GroupCreditorCode, A.DocKey, A.DocKey AS SourceDocKey, A.DocNo, A.RefNo2, A.DocDate, ISNULL(A.DocDate2, A.DocDate) AS DocDate2, A.DisplayTerm, A.DueDate, A.Description, " +
                "A.CurrencyCode, NetTotal AS Amount, A.PurchaseAgent, A.SupplierDNNo AS SupplierDocNo, DocType = '1DN', DocTypeString  = 'DN' FROM APDN A INNER JOIN Creditor ON A.CreditorCode = Creditor.AccNo " +
				"WHERE " + String.Format(dateCompare, "A") + "AND " + String.Format(date3Compare, "A") + "AND A.NetTotal = 0 AND A.Cancelled = 'F' " + whereSql;
	
			// The CN and contra rows select NULL DisplayTerm and DueDate and take PurchaseAgent
			// from Creditor. This gives them the same column names as the invoice and DN rows, so
			// both fills line up in the shared table.
			string selectCommandZero2 =
                "SELECT A.CreditorCode, A.CreditorCode AS GroupCreditorCode, A.DocKey, A.DocKey AS SourceDocKey, A.DocNo, A.RefNo2, A.DocDate, ISNULL(A.DocDate2, A.DocDate) AS DocDate2, NULL AS DisplayTerm, NULL AS DueDate, A.Description, " +
				"A.CurrencyCode, NetTotal AS Amount, Creditor.PurchaseAgent, A.SupplierCNNo AS SupplierDocNo, DocType = '3CN', DocTypeString  = 'CN' FROM APCN A " +
				"INNER JOIN Creditor ON A.CreditorCode = Creditor.AccNo " +
				"WHERE " + String.Format(dateCompare, "A") + "AND " + String.Format(date3Compare, "A") + "AND A.NetTotal = 0 AND A.Cancelled = 'F' " + whereSql2 +
				"UNION ALL " +
                "SELECT A.CreditorCode, A.CreditorCode AS GroupCreditorCode, A.DocKey, A.DocKey AS SourceDocKey, A.DocNo, A.RefNo2, A.DocDate, A.DocDate AS DocDate2, NULL AS DisplayTerm, NULL AS DueDate, A.Description, " +
				"A.CurrencyCode, NetTotal AS Amount, Creditor.PurchaseAgent, A.DocNo AS SupplierDocNo, DocType = '5CON', DocTypeString  = 'CON' FROM ARAPContra A " +
				"INNER JOIN Creditor ON A.CreditorCode = Creditor.AccNo " +
				"WHERE A.DocDate >= @StartDate AND A.DocDate <= @EndDate AND A.NetTotal = 0 AND A.Cancelled = 'F' " + whereSql2;
				

			cmdZero.CommandText = selectCommandZero;
			cmdZero.CommandTimeout = myCommandTimeOut;
            // Parameters are bound before the connection opens. Unlike the other methods, binding
            // here happens outside the try block.
            cmdZero.Parameters.AddWithValue("@StartDate", myStartDate);
			cmdZero.Parameters.AddWithValue("@EndDate", myEndDate);

			cmdZero2.CommandText = selectCommandZero2;
			cmdZero2.CommandTimeout = myCommandTimeOut;
            cmdZero2.Parameters.AddWithValue("@StartDate", myStartDate);
			cmdZero2.Parameters.AddWithValue("@EndDate", myEndDate);

			try
			{
				dbConnection.Open();
				SqlDataAdapter da = new SqlDataAdapter(cmdZero);
				da.Fill(dsCreditorStatement, ZERO_NETTOTAL_TABLE_NAME);

				SqlDataAdapter da2 = new SqlDataAdapter(cmdZero2);
				// The second fill appends to the table created by the first. Columns are matched
				// by name.
				da2.Fill(dsCreditorStatement, ZERO_NETTOTAL_TABLE_NAME);
			}
			catch(SqlException ex)
			{
				DataError.HandleSqlException(ex);
			}
			finally
			{
				dbConnection.Close();
				dbConnection.Dispose();
			}
		}

        /// <summary>
        /// Fetches the cheque number, payment amount and currency symbol of detail rows for the
        /// DocKeys held as the keys of myHash, and appends them to dsTableName. Keys are sent in
        /// batches of 5000 per IN list. dbDetailTableName and dbTableName are pasted directly
        /// before the aliases A and B, so each must end with a space for the SQL to parse.
        /// </summary>
        protected override void QueryChequeNo(Hashtable myHash, string dbDetailTableName, string dbTableName, string dsTableName)
		{
			string txtKey = string.Empty;
            // Copying the keys into a string[] requires every key to be a string. Otherwise CopyTo
            // throws.
            string[] creditorStatement = new string[myHash.Keys.Count];
			myHash.Keys.CopyTo(creditorStatement, 0);

			// counter and counter2 mark the current batch as the half-open range [counter,
			// counter2) over the key array.
			int counter = 0;
			int counter2 = 5000;

			do
			{

				// The last batch is cut to the key count. For example, with 12000 keys the batches
				// are 0 to 5000, 5000 to 10000 and 10000 to 12000.
				if (counter2 > myHash.Keys.Count)
				{
					counter2 = myHash.Keys.Count;
				}

				for (int j = counter; j < counter2; j++)
				{
					long docKey;
					// Only a key that parses as a long reaches the SQL text, as its digits. Any
					// other key is written as NULL, which no DocKey equals inside IN.
					string keyText = long.TryParse(creditorStatement[j], out docKey) ? docKey.ToString() : "NULL";

					// The first key of each batch restarts txtKey, so no list from the previous
					// batch carries over.
					if (j == counter)
					{
						txtKey = " " + keyText;
					}
					else
					{
						txtKey = txtKey + ", " + keyText;
					}
				}
				
				string sql = "SELECT A.DocKey, A.ChequeNo, A.CreditorPaymentAmt, D.CurrencySymbol FROM " + dbDetailTableName + "A " + 
					"INNER JOIN " + dbTableName + "B ON A.DocKey = B.DocKey INNER JOIN Creditor C ON B.CreditorCode = C.AccNo " +
                    "LEFT OUTER JOIN Currency D ON C.CurrencyCode = D.CurrencyCode " + 
					" WHERE A.DOCKEY IN (" + txtKey + ")";	
		
				// Each batch opens and closes its own connection. Every batch fills the same
				// DataSet table, so the rows of all batches accumulate there.
				SqlConnection dbConnection = new SqlConnection(myDBSetting.ConnectionString);
				SqlCommand cmdQuery = new SqlCommand(sql, dbConnection);
				cmdQuery.CommandTimeout = myCommandTimeOut;

				try
				{
					dbConnection.Open();
					SqlDataAdapter daTransaction = new SqlDataAdapter(cmdQuery);
					daTransaction.Fill(dsCreditorStatement, dsTableName);
				}
				catch(SqlException ex)
				{
					DataError.HandleSqlException(ex);
				}
				finally
				{
					dbConnection.Close();
					dbConnection.Dispose();
				}
				// Both bounds advance by 5000. With 12000 keys, counter reaches 15000 after the
				// third batch, and the loop condition counter < 12000 ends the loop.
				counter = counter + 5000;
				counter2 = counter2 + 5000;
		

			} while (counter < myHash.Keys.Count);
		}

		#endregion
	}
}
