/*
 * Builds and runs the SQL Server queries for the creditor post-dated cheque report. For payments
 * and for refunds dated after the report date, it loads the cheque lines and the invoices and
 * debit notes those documents knocked off, filling three tables of the shared result DataSet for
 * each kind. Each query gets its own SqlCommand because the filter helpers add their parameters to
 * the command they are handed, so the WHERE text must be built against the command that will run
 * it. The three commands share one connection that is opened once and closed in finally. The
 * selected columns and any grouping switch on the multi-currency method.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Data.Common;
using System.Text;
using CYDETOR.Data;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.ARAP {
	/// <summary>
	/// SQL Server implementation of the two query hooks of CreditorPostDatedCheque. Filters, report
	/// date, timeout, currency method and the result DataSet all come from inherited fields.
	/// </summary>
	internal class CreditorPostDatedChequeSql : CreditorPostDatedCheque {
		private string GetWhereSqlCreditor(SqlCommand cmd, string purchaseAgentColumnName) {
			string result = GetCreditorWhereSql(cmd);

			if (myCreditorFilter.Type != FilterType.All && result.Length > 0)
				result = "(" + result + OrParamGenerator(mySubCreditorCode, "CreditorCode", cmd) + ")";

			// The combined condition is wrapped so that the caller's leading AND applies to the
			// whole of it, OR terms included.
			string others = GetOthersWhereSqlCreditor(cmd, purchaseAgentColumnName);
			if (result.Length > 0 && others.Length > 0)
				result = "(" + result + " AND " + others + ")";
			else
				if (result.Length == 0 && others.Length > 0)
					result = others;

			return result;
		}

		/// <summary>
		/// Adds only the creditor filter, so its SQL can be OR-extended apart from the other
		/// filters.
		/// </summary>
		private string GetCreditorWhereSql(SqlCommand cmd) {
			SearchCriteria search = new SearchCriteria();
			search.AddFilter(myCreditorFilter);
			return search.BuildSQL(cmd);
		}

		/// <summary>
		/// AND-joins the area, currency, creditor type and purchase agent filters with the user's
		/// agent restriction on the given column. Payment and refund lines pass
		/// Creditor.PurchaseAgent, and the knock-off queries pass A.PurchaseAgent. For creditor
		/// statements, StatementType 'N' rows are also excluded.
		/// </summary>
		private string GetOthersWhereSqlCreditor(SqlCommand cmd, string purchaseAgentColumnName) {
			SearchCriteria search = new SearchCriteria();
			search.AddFilter(myAreaFilter);
			search.AddFilter(myCurrencyFilter);
			search.AddFilter(myCreditorTypeFilter);
			search.AddFilter(myPurchaseAgentFilter);
			string others = search.BuildSQL(cmd);
			string purchaseAgent = myUserAuthentication.FilterAgent.BuildPurchaseAgentSQL(cmd, purchaseAgentColumnName);
			if (others.Length > 0 && purchaseAgent.Length > 0)
				others = others + "AND " + purchaseAgent;
			else
				if (purchaseAgent.Length > 0)
					others = purchaseAgent;

			if (IsCreditorStatement) {
				if (others.Length > 0)
					return others + "AND StatementType != 'N' ";
				else
					return "StatementType != 'N' ";
			}
			return others;
		}

		private string OrParamGenerator(System.Collections.ArrayList item, string name, SqlCommand cmd) {
			StringBuilder result = new StringBuilder();

			for (int i = 0; i < item.Count; i++) {
				string paramName = "@" + name + i;
				result.Append(" OR Creditor.AccNo = " + paramName);
				cmd.Parameters.AddWithValue(paramName, item[i].ToString());
			}
			return result.ToString();
		}

		/// <summary>
		/// Under LocalCurrencyByDocument this yields an extra LocalPaymentAmt column, the detail
		/// PaymentAmt times the master ToHomeRate; otherwise it is empty. The leading comma lets it
		/// follow the last fixed column. For example, PaymentAmt 100 at ToHomeRate 4.2 gives 420.
		/// </summary>
		private string GetPaymentLocalCurrencyString(string master, string detail) {
			string str;

			if (myMultiCurrencyMethod == CYDETOR.TelroNex.ARAP.Report.MultiCurrencyMethod.LocalCurrencyByDocument)
				str = ", (" + detail + ".PaymentAmt * " + master + ".ToHomeRate) AS LocalPaymentAmt ";
			else
				str = string.Empty;

			return str;
		}

		/// <summary>
		/// Fills the payment temp table with cheque lines, plus the invoice and debit note tables
		/// with what those payments knocked off.
		/// </summary>
		protected override void QueryPaymentPDCheque(bool isCreditor) {
			SqlConnection conn = new SqlConnection(myDBSetting.ConnectionString);
			SqlCommand query = new SqlCommand();
			query.Connection = conn;
			// The filter parameters must live on this command, so the WHERE text is built against
			// it.
			string whereSql = GetWhereSqlCreditor(query, "Creditor.PurchaseAgent");

			// The prefix is needed because the filter follows fixed conditions in the WHERE
			// clause.
			if (whereSql.Length > 0)
				whereSql = "AND " + whereSql;

			// Parameters added to query are not part of query2, so the filter is built again for
			// each command.
			SqlCommand query2 = new SqlCommand();
			query2.Connection = conn;
			string whereSqlForAPInvoice = GetWhereSqlCreditor(query2, "A.PurchaseAgent");

			if (whereSqlForAPInvoice.Length > 0)
				whereSqlForAPInvoice = "AND " + whereSqlForAPInvoice;

			SqlCommand query3 = new SqlCommand();
			query3.Connection = conn;
			string whereSqlForAPDn = GetWhereSqlCreditor(query3, "A.PurchaseAgent");

			if (whereSqlForAPDn.Length > 0)
				whereSqlForAPDn = "AND " + whereSqlForAPDn;

			// Produces one row per APPaymentDTL line, taking PaymentAmt from CreditorPaymentAmt
			// and tagging DocType 'PV'. ReportBuilderString() sits right after SELECT, so it must
			// be empty or end with a comma. The strict > leaves out payments dated on the report
			// date itself.
			string sql = "SELECT " +
							ReportBuilderString() +
							"A.DocKey, A.DocNo, A.CreditorCode, A.DocDate, B.CreditorPaymentAmt AS PaymentAmt, B.ChequeNo, Creditor.PurchaseAgent, A.CreditorCode AS GroupCreditorCode, D.CurrencySymbol, D.CurrencyCode, DocType = 'PV' " +
							GetPaymentLocalCurrencyString("A", "B") +
						"FROM " +
							"APPayment A INNER JOIN " +
							"APPaymentDTL B ON A.DocKey = B.DocKey INNER JOIN " +
							"Creditor ON A.CreditorCode = Creditor.AccNo LEFT OUTER JOIN " +
							"Currency D ON Creditor.CurrencyCode = D.CurrencyCode " +
						"WHERE " +
							"A.DocDate > @ReportDate " +
							"AND A.Cancelled = 'F' " +
							whereSql;

			string sqlForAPInv;

			// Without by-document conversion, knock-off rows come back ungrouped with their
			// Amount. Otherwise each knock-off joins its detail rows, and LocalAmount sums their
			// LocalPaymentAmt. Grouping by KnockOffKey keeps one row per knock-off even if two
			// share a DocNo and payment. The inner join drops knock-offs that have no detail rows.
			if (myMultiCurrencyMethod != CYDETOR.TelroNex.ARAP.Report.MultiCurrencyMethod.LocalCurrencyByDocument)
				sqlForAPInv = "SELECT " +
							ReportBuilderString() +
							"A.DocNo, C.DocKey AS KnockOffDocKey, B.Amount, E.CurrencySymbol, E.CurrencyCode " +
						"FROM " +
							"APInvoice A INNER JOIN " +
							"APPaymentKnockOff B ON A.DocKey = B.KnockOffDocKey INNER JOIN " +
							"APPayment C ON B.DocKey = C.DocKey INNER JOIN " +
							"CREDITOR ON A.CreditorCode = Creditor.AccNo LEFT OUTER JOIN " +
							"Currency E ON Creditor.CurrencyCode = E.CurrencyCode " +
						"WHERE " +
							"C.DocDate > @ReportDate " +
							whereSqlForAPInvoice;
			else
				sqlForAPInv = "SELECT " +
							ReportBuilderString() +
							"A.DocNo, C.DocKey AS KnockOffDocKey, B.Amount, SUM(D.LocalPaymentAmt) AS LocalAmount, E.CurrencySymbol, E.CurrencyCode " +
						"FROM " +
							"APInvoice A INNER JOIN " +
							"APPaymentKnockOff B ON A.DocKey = B.KnockOffDocKey INNER JOIN " +
							"APPayment C ON B.DocKey = C.DocKey INNER JOIN " +
							"CREDITOR ON A.CreditorCode = Creditor.AccNo INNER JOIN " +
							"APPaymentKnockOffDetail D ON D.KnockOffKey = B.KnockOffKey LEFT OUTER JOIN " +
							"Currency E ON Creditor.CurrencyCode = E.CurrencyCode " +
						"WHERE " +
							"C.DocDate > @ReportDate " +
							whereSqlForAPInvoice +
						"GROUP BY A.DocNo, C.DocKey, B.KnockOffKey, B.Amount, E.CurrencySymbol, E.CurrencyCode ";

			string sqlForAPDN;

			// These are the same two shapes, this time for debit notes knocked off by payments.
			if (myMultiCurrencyMethod != CYDETOR.TelroNex.ARAP.Report.MultiCurrencyMethod.LocalCurrencyByDocument)
				sqlForAPDN = "SELECT " +
							ReportBuilderString() +
							"A.DocNo, C.DocKey AS KnockOffDocKey, B.Amount, E.CurrencySymbol, E.CurrencyCode " +
						"FROM " +
							"APDN A INNER JOIN " +
							"APPaymentKnockOff B ON A.DocKey = B.KnockOffDocKey INNER JOIN " +
							"APPayment C ON B.DocKey = C.DocKey INNER JOIN " +
							"CREDITOR ON A.CreditorCode = Creditor.AccNo LEFT OUTER JOIN " +
							"Currency E ON Creditor.CurrencyCode = E.CurrencyCode " +
						"WHERE " +
							"C.DocDate > @ReportDate " +
							whereSqlForAPDn;
			else
				sqlForAPDN = "SELECT " +
							ReportBuilderString() +
							"A.DocNo, C.DocKey AS KnockOffDocKey, B.Amount, SUM(D.LocalPaymentAmt) AS LocalAmount, E.CurrencySymbol, E.CurrencyCode " +
						"FROM " +
							"APDN A INNER JOIN " +
							"APPaymentKnockOff B ON A.DocKey = B.KnockOffDocKey INNER JOIN " +
							"APPayment C ON B.DocKey = C.DocKey INNER JOIN " +
							"CREDITOR ON A.CreditorCode = Creditor.AccNo INNER JOIN " +
							"APPaymentKnockOffDetail D ON D.KnockOffKey = B.KnockOffKey LEFT OUTER JOIN " +
							"Currency E ON Creditor.CurrencyCode = E.CurrencyCode " +
						"WHERE " +
							"C.DocDate > @ReportDate " +
							whereSqlForAPDn +
						"GROUP BY A.DocNo, C.DocKey, B.KnockOffKey, B.Amount, E.CurrencySymbol, E.CurrencyCode ";

			// All three commands share one timeout value.
			query.CommandText = sql;
			query.CommandTimeout = myCommandTimeOut;

			query2.CommandText = sqlForAPInv;
			query2.CommandTimeout = myCommandTimeOut;

			query3.CommandText = sqlForAPDN;
			query3.CommandTimeout = myCommandTimeOut;

			// The connection is opened explicitly, so each adapter's Fill leaves it open and all
			// three loads run on it.
			try {
				conn.Open();

				// Each command needs its own @ReportDate, since the parameter collections are
				// separate.
				query.Parameters.AddWithValue("@ReportDate", myReportDate);
				query2.Parameters.AddWithValue("@ReportDate", myReportDate);
				query3.Parameters.AddWithValue("@ReportDate", myReportDate);

				SqlDataAdapter queryDataAdapter = new SqlDataAdapter(query);
				SqlDataAdapter queryDataAdapter2 = new SqlDataAdapter(query2);
				SqlDataAdapter queryDataAdapter3 = new SqlDataAdapter(query3);

				// Fill adds rows into the tables named by the base-class constants and creates a
				// table if it is absent.
				queryDataAdapter.Fill(myResultDataSet, CreditorPostDatedCheque.PDCPAYMENTTEMPTABLENAME);
				queryDataAdapter2.Fill(myResultDataSet, CreditorPostDatedCheque.PDCPAYMENTINVOICETABLENAME);
				queryDataAdapter3.Fill(myResultDataSet, CreditorPostDatedCheque.PDCPAYMENTDNTABLENAME);
			} catch (SqlException ex) {
				DataError.HandleSqlException(ex);
			} finally {
				conn.Close();
				conn.Dispose();
			}
		}

		/// <summary>
		/// This mirrors QueryPaymentPDCheque for refunds and fills the three refund tables. Refund
		/// lines carry DocType 'RF'.
		/// </summary>
		protected override void QueryRefundPDCheque(bool isCreditor) {
			SqlConnection conn = new SqlConnection(myDBSetting.ConnectionString);
			SqlCommand query = new SqlCommand();
			query.Connection = conn;
			string whereSql = GetWhereSqlCreditor(query, "Creditor.PurchaseAgent");

			if (whereSql.Length > 0)
				whereSql = "AND " + whereSql;

			SqlCommand query2 = new SqlCommand();
			query2.Connection = conn;
			string whereSqlForAPInvoice = GetWhereSqlCreditor(query2, "A.PurchaseAgent");

			if (whereSqlForAPInvoice.Length > 0)
				whereSqlForAPInvoice = "AND " + whereSqlForAPInvoice;

			SqlCommand query3 = new SqlCommand();
			query3.Connection = conn;
			string whereSqlForAPDn = GetWhereSqlCreditor(query3, "A.PurchaseAgent");

			if (whereSqlForAPDn.Length > 0)
				whereSqlForAPDn = "AND " + whereSqlForAPDn;

			// PaymentAmt is converted to creditor currency by ToCreditorRate; for example, 50 at
			// rate 2 gives 100.
			string sql = "SELECT " +
							ReportBuilderString() +
							"A.DocKey, A.DocNo, A.CreditorCode, A.DocDate, D.CurrencyCode, (B.PaymentAmt * ToCreditorRate) AS PaymentAmt, B.ChequeNo, Creditor.PurchaseAgent, A.CreditorCode AS GroupCreditorCode, D.CurrencySymbol, DocType = 'RF' " +
							GetPaymentLocalCurrencyString("A", "B") +
						"FROM " +
							"APRefund A INNER JOIN " +
							"APRefundDTL B ON A.DocKey = B.DocKey INNER JOIN " +
							"Creditor ON A.CreditorCode = Creditor.AccNo LEFT OUTER JOIN " +
							"Currency D ON Creditor.CurrencyCode = D.CurrencyCode " +
						"WHERE " +
							"A.DocDate > @ReportDate " +
							"AND A.Cancelled = 'F' " +
							whereSql;

			string sqlForAPInv;

			// In the by-document branch, Currency joins on the refund's own CurrencyCode, while
			// every other knock-off query uses the creditor's.
			if (myMultiCurrencyMethod != CYDETOR.TelroNex.ARAP.Report.MultiCurrencyMethod.LocalCurrencyByDocument)
				sqlForAPInv = "SELECT " +
							ReportBuilderString() +
							"A.DocNo, C.DocKey AS KnockOffDocKey, B.Amount, E.CurrencySymbol, E.CurrencyCode " +
						"FROM " +
							"APInvoice A INNER JOIN " +
							"APRefundKnockOff B ON A.DocKey = B.KnockOffDocKey INNER JOIN " +
							"APRefund C ON B.DocKey = C.DocKey INNER JOIN " +
							"CREDITOR ON A.CreditorCode = Creditor.AccNo LEFT OUTER JOIN " +
							"Currency E ON Creditor.CurrencyCode = E.CurrencyCode " +
						"WHERE " +
							"C.DocDate > @ReportDate " +
							whereSqlForAPInvoice;
			else
				sqlForAPInv = "SELECT " +
							ReportBuilderString() +
							"A.DocNo, C.DocKey AS KnockOffDocKey, B.Amount, SUM(D.LocalPaymentAmt) AS LocalAmount, E.CurrencySymbol, E.CurrencyCode " +
						"FROM " +
							"APInvoice A INNER JOIN " +
							"APRefundKnockOff B ON A.DocKey = B.KnockOffDocKey INNER JOIN " +
							"APRefund C ON B.DocKey = C.DocKey INNER JOIN " +
							"CREDITOR ON A.CreditorCode = Creditor.AccNo INNER JOIN " +
							"APRefundKnockOffDetail D ON D.KnockOffKey = B.KnockOffKey LEFT OUTER JOIN " +
							"Currency E ON C.CurrencyCode = E.CurrencyCode " +
						"WHERE " +
							"C.DocDate > @ReportDate " +
							whereSqlForAPInvoice +
						"GROUP BY A.DocNo, C.DocKey, B.KnockOffKey, B.Amount, E.CurrencySymbol, E.CurrencyCode ";

			string sqlForAPDN;

			// These are the debit notes knocked off by refunds, in the same two shapes.
			if (myMultiCurrencyMethod != CYDETOR.TelroNex.ARAP.Report.MultiCurrencyMethod.LocalCurrencyByDocument)
				sqlForAPDN = "SELECT " +
							ReportBuilderString() +
							"A.DocNo, C.DocKey AS KnockOffDocKey, B.Amount, E.CurrencySymbol, E.CurrencyCode " +
						"FROM " +
							"APDN A INNER JOIN " +
							"APRefundKnockOff B ON A.DocKey = B.KnockOffDocKey INNER JOIN " +
							"APRefund C ON B.DocKey = C.DocKey INNER JOIN " +
							"CREDITOR ON A.CreditorCode = Creditor.AccNo LEFT OUTER JOIN " +
							"Currency E ON Creditor.CurrencyCode = E.CurrencyCode " +
						"WHERE " +
							"C.DocDate > @ReportDate " +
							whereSqlForAPDn;
			else
				sqlForAPDN = "SELECT " +
							ReportBuilderString() +
							"A.DocNo, C.DocKey AS KnockOffDocKey, B.Amount, SUM(D.LocalPaymentAmt) AS LocalAmount, E.CurrencySymbol, E.CurrencyCode " +
						"FROM " +
							"APDN A INNER JOIN " +
							"APRefundKnockOff B ON A.DocKey = B.KnockOffDocKey INNER JOIN " +
							"APRefund C ON B.DocKey = C.DocKey INNER JOIN " +
							"CREDITOR ON A.CreditorCode = Creditor.AccNo INNER JOIN " +
							"APRefundKnockOffDetail D ON D.KnockOffKey = B.KnockOffKey LEFT OUTER JOIN " +
							"Currency E ON Creditor.CurrencyCode = E.CurrencyCode " +
						"WHERE " +
							"C.DocDate > @ReportDate " +
							whereSqlForAPDn +
						"GROUP BY A.DocNo, C.DocKey, B.KnockOffKey, B.Amount, E.CurrencySymbol, E.CurrencyCode ";

			query.CommandText = sql;
			query.CommandTimeout = myCommandTimeOut;

			query2.CommandText = sqlForAPInv;
			query2.CommandTimeout = myCommandTimeOut;

			query3.CommandText = sqlForAPDN;
			query3.CommandTimeout = myCommandTimeOut;

			// The single opened connection again serves all three Fill calls.
			try {
				conn.Open();

				query.Parameters.AddWithValue("@ReportDate", myReportDate);
				query2.Parameters.AddWithValue("@ReportDate", myReportDate);
				query3.Parameters.AddWithValue("@ReportDate", myReportDate);

				SqlDataAdapter queryDataAdapter = new SqlDataAdapter(query);
				SqlDataAdapter queryDataAdapter2 = new SqlDataAdapter(query2);
				SqlDataAdapter queryDataAdapter3 = new SqlDataAdapter(query3);

				queryDataAdapter.Fill(myResultDataSet, CreditorPostDatedCheque.PDCREFUNDTEMPTABLENAME);
				queryDataAdapter2.Fill(myResultDataSet, CreditorPostDatedCheque.PDCREFUNDINVOICETABLENAME);
				queryDataAdapter3.Fill(myResultDataSet, CreditorPostDatedCheque.PDCREFUNDDNTABLENAME);

			} catch (SqlException ex) {
				// SqlException is handed to DataError, and the finally block still closes and
				// disposes the connection.
				DataError.HandleSqlException(ex);
			} finally {
				conn.Close();
				conn.Dispose();
			}
		}

	}
}
