/*
 * Runs the SQL Server queries behind an accounts-payable analysis by document, implementing the
 * abstract query steps of APAnalysisByDocument and filling named tables of the shared dataset
 * myDsAPAnalysisByDocument. Each query opens its own connection from myDBSetting and uses the
 * search timeout from myGeneralSetting. Values are passed as command parameters. A SqlException
 * goes to DataError.HandleSqlException before it is rethrown, and the connection is closed in
 * finally. Creditor lookups take all codes as one joined string. The balance brought forward and
 * period queries build their WHERE text through GetWhereSql and write per-document rows into
 * shared tables, with the sign set per document type.
 */
using System;
using System.Collections;
using System.Data;
using System.Data.SqlClient;
using System.Text;
using CYDETOR.Data;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.Report;
using CYDETOR.TelroNex.SearchFilter;

namespace CYDETOR.TelroNex.ARAP.APAnalysisByDocument
{
	/// <summary>
	/// Summary description for APAnalysisByDocumentSQL.
	/// </summary>
	public class APAnalysisByDocumentSQL : APAnalysisByDocument
	{
		#region Constructor
		/// <summary>
		/// Internal, so instances can only be created from inside this assembly; it sets no state,
		/// because the settings, filters and dataset used below are inherited from the base class.
		/// </summary>
		internal APAnalysisByDocumentSQL(){
		}
		#endregion		
	
		#region Implement Abstract Method
		/// <summary>
		/// Returns, in a new table that is not added to the dataset, the Creditor rows whose AccNo
		/// is among the given codes and that pass the user's purchase-agent restriction. Null and
		/// DBNull entries are skipped. At least one usable code must be present, because the joined
		/// list is trimmed by one character before use.
		/// </summary>
		protected override DataTable QueryIsParentCreditor(ArrayList creditorCode){
			SqlCommand cmd = new SqlCommand();
			// Built against cmd, the command that later runs the query, so the clause and that
			// command go together; an empty result means no agent restriction, and nothing is
			// appended.
			string agentSQL = myUserAuthentication.FilterAgent.BuildPurchaseAgentSQL(cmd, "Creditor.PurchaseAgent");
			if(agentSQL.Length > 0){
				agentSQL = " AND " + agentSQL;
			}
			// The codes are joined into one string, each followed by \n\r, and sent as a single
			// parameter to List2 in the IN subquery instead of one parameter per code. For codes
			// C1 and C2 the builder holds C1\n\rC2\n\r.
			StringBuilder creditorList = new StringBuilder();
			foreach(object obj in creditorCode){
				if(obj != null && obj != DBNull.Value){
					creditorList.Append(obj.ToString());
					creditorList.Append("\n\r");
				}
			}

			string sql = "SELECT AccNo, IsGroupCompany, CompanyName, CurrencyCode, PurchaseAgent, CreditorType, "
				+ "Phone1, AreaCode FROM Creditor "
				+ "WHERE AccNo "
				+ "IN (SELECT * FROM List2(@CreditorList))"
				+ agentSQL;
			SqlConnection myConnection = new SqlConnection(myDBSetting.ConnectionString);
			DataTable table = new DataTable();
            
			try{
				myConnection.Open();

				cmd.Connection = myConnection;
				cmd.CommandText = sql;
				cmd.CommandTimeout = myGeneralSetting.SearchCommandTimeout;

				IDbDataParameter creditorParam = cmd.CreateParameter();
				creditorParam.DbType = DbType.String;
				// Dropping the last character removes only the final \r, so C1\n\rC2\n\r is sent
				// as C1\n\rC2\n.
				creditorParam.Value = creditorList.ToString(0, creditorList.Length - 1); //Remove trailing \r
				creditorParam.ParameterName = "@CreditorList";
				cmd.Parameters.Add(creditorParam);

				SqlDataAdapter myCommand = new SqlDataAdapter(cmd);
				// AddWithKey copies the primary key information of the source table into the new
				// table, so rows can be located by key with Rows.Find.
				myCommand.MissingSchemaAction = MissingSchemaAction.AddWithKey;
				myCommand.Fill(table);
			}
			catch(SqlException se){
				// The shared handler sees the error first; if it returns, the exception is
				// rethrown, so the caller still sees the failure and receives no table.
				DataError.HandleSqlException(se);
				throw se;
			}
			finally{
				// Runs on both success and failure and releases the connection this method opened.
				myConnection.Close();
				myConnection.Dispose();
			}
			return table;
		}

		/// <summary>
		/// Loads every Creditor column for the rows whose AccNo is in myCreditorCode into the
		/// dataset table named by CREDITORTABLENAME. It uses the same joined-string parameter to
		/// List2 as QueryIsParentCreditor.
		/// </summary>
		protected override void QueryCreditorTable(){
			SqlCommand cmd = new SqlCommand();
			string agentSQL = myUserAuthentication.FilterAgent.BuildPurchaseAgentSQL(cmd, "Creditor.PurchaseAgent");
			if(agentSQL.Length > 0){
				agentSQL = " AND " + agentSQL;
			}
			StringBuilder creditorList = new StringBuilder();
			// Reads the base-class code list, not an argument; null and DBNull entries are
			// skipped, and at least one code must remain for the one-character trim below.
			foreach(object obj in myCreditorCode){
				if(obj != null && obj != DBNull.Value){
					creditorList.Append(obj.ToString());
					creditorList.Append("\n\r");
				}
			}

			string sql = "SELECT * FROM Creditor "
				+ "WHERE AccNo "
				+ "IN (SELECT * FROM List2(@CreditorList))";
			SqlConnection myConnection = new SqlConnection(myDBSetting.ConnectionString);
			
			try{
				myConnection.Open();

				cmd.Connection = myConnection;
				cmd.CommandText = sql;
				cmd.CommandTimeout = myGeneralSetting.SearchCommandTimeout;

				IDbDataParameter creditorParam = cmd.CreateParameter();
				creditorParam.DbType = DbType.String;
				creditorParam.Value = creditorList.ToString(0, creditorList.Length - 1); //Remove trailing \r
				creditorParam.ParameterName = "@CreditorList";
				cmd.Parameters.Add(creditorParam);
				
				SqlDataAdapter myCommand = new SqlDataAdapter(cmd);
				// Fill adds rows to the named table of the shared dataset and creates the table if
				// it is absent; because the connection is already open, Fill leaves it open for
				// the finally block to close.
				myCommand.Fill(myDsAPAnalysisByDocument,CREDITORTABLENAME);
			}
			catch(SqlException se){
				// The exception is rethrown after the handler, so no partial creditor table is
				// reported as a success.
				DataError.HandleSqlException(se);
				throw se;
			}
			finally{
				myConnection.Close();
				myConnection.Dispose();
			}
		}

		/// <summary>
		/// Used when no creditor codes were supplied. Both queries end in WHERE 1=0, so they return
		/// no rows and only give the summary and balance tables their columns and types.
		/// </summary>
		protected override void QueryZeroCreditorCodeProvided(){
			string invoiceSQL = "SELECT B.CreditorCode, A.IsGroupCompany, A.CompanyName, A.CurrencyCode, "
				+ "A.PurchaseAgent,A.CreditorType, A.Phone1, B.localNetTotal "
				+ "FROM Creditor A INNER JOIN APInvoice B ON A.AccNo = B.CreditorCode "
				+ "WHERE 1=0";
			// The tables after the comma are cross joined, but 1=0 still yields no rows; the
			// select list alone fixes the balance table's columns, including GroupCreditorCode as
			// an empty string and NetTotal renamed Total.
			string balanceSQL = "SELECT A.CreditorCode, B.CompanyName, B.Payment, C.Refund, D.Contra, E.DebitNote, F.CreditNote, "
				+ "A.Invoice, G.CurrencySymbol, A.CurrencyCode, GroupCreditorCode = '', NetTotal AS Total "
				+ "FROM APInvoice A INNER JOIN Currency G ON A.CurrencyCode = G.CurrencyCode, "
				+ "APPayment B, APRefund C, APContra D, APDebitNote E, APCreditNote F "
				+ "WHERE 1=0";
            
			SqlConnection myConnection = new SqlConnection(myDBSetting.ConnectionString);
			
			try{
				myConnection.Open();
				// Both adapters share the one open connection. Even with no rows, Fill adds the
				// result's columns to the named table under the default MissingSchemaAction.
				SqlDataAdapter myCommand = new SqlDataAdapter(new SqlCommand(invoiceSQL,myConnection) {CommandTimeout = myGeneralSetting.SearchCommandTimeout});
				myCommand.Fill(myDsAPAnalysisByDocument,SUMMARYTABLENAME);
				SqlDataAdapter myCommand2 = new SqlDataAdapter(new SqlCommand(balanceSQL,myConnection) {CommandTimeout = myGeneralSetting.SearchCommandTimeout});
				myCommand2.Fill(myDsAPAnalysisByDocument,BALANCEMAINTABLENAME);
			}
			catch(SqlException se){
				// A table filled before the failure, such as the summary table, stays in the
				// dataset when the exception is rethrown.
				DataError.HandleSqlException(se);
				throw se;
			}
			finally{
				myConnection.Close();
				myConnection.Dispose();
			}	
		}

		private string GetWhereSql(SqlCommand cmd, string purchaseAgentColumnName){
			string whereSQL = GetCreditorWhereSql(cmd);

			// When a creditor filter is active and produced text, the sub-creditor codes are ORed
			// in. For a creditor clause X and sub codes S1 and S2 the result is (X OR A.AccNo =
			// @CreditorCode0 OR A.AccNo = @CreditorCode1); with no sub codes it is just (X).
			if(myCreditorFilter.Type != FilterType.None){
				if (whereSQL.Length > 0)
					whereSQL = "(" + whereSQL + OrParamGenerator(mySubCreditorCode,"CreditorCode",cmd) + ")";
			}
			
			// purchaseAgentColumnName picks which alias the user's agent restriction refers to;
			// callers pass B.PurchaseAgent for the document table or A.PurchaseAgent for Creditor.
			string othersWhere = GetOthersWhereSql(cmd, purchaseAgentColumnName);
			// With both parts present they are joined by AND inside parentheses. If only the other
			// filters produced text, that text stands alone. If only the creditor part did, it is
			// returned unchanged.
			if (whereSQL.Length > 0 && othersWhere.Length > 0)
			{
				whereSQL = "(" + whereSQL + " AND " + othersWhere + ")";	
			}
			else if (whereSQL.Length == 0 && othersWhere.Length > 0)
			{
				whereSQL = othersWhere;
			}

			return whereSQL;
		}

		/// <summary>
		/// Matches the overload above except that it passes an empty column name, which makes
		/// GetOthersWhereSql call BuildPurchaseAgentSQL without a column.
		/// </summary>
		private string GetWhereSql(SqlCommand cmd){
			string whereSQL = GetCreditorWhereSql(cmd);

			if(myCreditorFilter.Type != FilterType.None){
				if (whereSQL.Length > 0)
					whereSQL = "(" + whereSQL + OrParamGenerator(mySubCreditorCode,"CreditorCode",cmd) + ")";
			}
			
			string othersWhere = GetOthersWhereSql(cmd, "");
			if (whereSQL.Length > 0 && othersWhere.Length > 0)
			{
				whereSQL = "(" + whereSQL + " AND " + othersWhere + ")";	
			}
			else if (whereSQL.Length == 0 && othersWhere.Length > 0)
			{
				whereSQL = othersWhere;
			}

			return whereSQL;
		}

		/// <summary>
		/// A fresh SearchCriteria holds only the creditor filter, and any parameters it needs are
		/// written onto cmd; an empty string means the filter added no condition.
		/// </summary>
		private string GetCreditorWhereSql(SqlCommand cmd){
			SearchCriteria criteria = new SearchCriteria();
			criteria.AddFilter(myCreditorFilter);

			return criteria.BuildSQL(cmd);

		}

		/// <summary>
		/// Combines the area, currency, creditor type and purchase agent filters, then adds the
		/// user's own agent restriction. With F for the filter text and G for the restriction, it
		/// returns F AND G, F alone, G alone, or an empty string when neither produced anything.
		/// </summary>
		private string GetOthersWhereSql(SqlCommand cmd, string columnName){
			SearchCriteria myCriteria = new SearchCriteria();
			myCriteria.AddFilter(myAreaFilter);
			myCriteria.AddFilter(myCurrencyFilter);
			myCriteria.AddFilter(myCreditorTypeFilter);
			myCriteria.AddFilter(myPurchaseAgentFilter);
            
			string whereSQL = myCriteria.BuildSQL(cmd);
			string agentSQL = "";
			// An empty column name selects the BuildPurchaseAgentSQL overload that takes no
			// column.
			if (columnName != "")
			{
				agentSQL = myUserAuthentication.FilterAgent.BuildPurchaseAgentSQL(cmd, columnName);
			}
			else		
			{
				agentSQL = myUserAuthentication.FilterAgent.BuildPurchaseAgentSQL(cmd);
			}

			if (whereSQL.Length > 0) 
			{
				if(agentSQL.Length > 0)
				{
					whereSQL = whereSQL + " AND " + agentSQL;
				}
				return whereSQL;
			}
			else 
			{
				if(agentSQL.Length > 0)
				{
					return agentSQL;
				}
				else 
				{
					return "";	
				}
			}
		}

		// generates the expression: OR A.AccNo = @name0 OR A.AccNo = @name1 ... etc
		private string OrParamGenerator(ArrayList item, string name, SqlCommand cmd){
			// Each code becomes its own parameter named from name and its index, so two codes with
			// name CreditorCode yield @CreditorCode0 and @CreditorCode1 on cmd. An empty list
			// returns an empty string and adds no parameters.
			StringBuilder sb = new StringBuilder();
			for(int i = 0; i < item.Count; i++){
				string p = "@" + name + i;
				sb.Append(" OR A.AccNo = " + p);
				// AddWithValue infers the type from the value, so every code is sent as a string.
				cmd.Parameters.AddWithValue(p, item[i].ToString());				
			}
			return sb.ToString();
		}

		/// <summary>
		/// Invoice, Debit Note, Credit Note : Doc Date < FromDate
		/// Payment, Refund, Contra: Doc Date < FromDate
		/// PaymentDTL, RefundDTL: Cheque RcvDate >= FromDate
		/// </summary>
		protected override void QueryBalanceBF(){
			// Fills BALANCEBFTABLENAME with the amounts that count before myFromDate, one row per
			// creditor and document source, using two commands on one connection. Both result sets
			// are added to the same table, so one creditor can appear in several rows, each
			// carrying a BalanceBF and a LocalBalanceBF.
			SqlConnection myConnection = new SqlConnection(myDBSetting.ConnectionString);

			SqlCommand invAndPayCmd = new SqlCommand();
			// A one-element array; only otherCmd[0] is used.
			SqlCommand[] otherCmd = { new SqlCommand() };

			invAndPayCmd.Connection = myConnection;
			otherCmd[0].Connection = myConnection;

			// Each filter is built against a command so that its parameters land on that command.
			// B.PurchaseAgent points the agent restriction at the document table, and
			// A.PurchaseAgent points it at the Creditor table.
			string creditorCmdFilter = GetWhereSql(invAndPayCmd, "B.PurchaseAgent");
			string creditorCmdFilterR = GetWhereSql(otherCmd[0], "A.PurchaseAgent");

			if (creditorCmdFilter.Length > 0)
			{
				creditorCmdFilter = "AND " + creditorCmdFilter;
			}

			if (creditorCmdFilterR.Length > 0)
			{
				creditorCmdFilterR = "AND " + creditorCmdFilterR;
			}

			string creditorFilter = GetWhereSql(new SqlCommand(), "B.PurchaseAgent");
			if (creditorFilter.Length > 0)
			{
				creditorFilter = "AND " +  creditorFilter;
			}

			// Built on a throwaway command, so its parameters are attached nowhere. Its text is
			// still appended to every query below, so any parameters it names must already be on
			// the command that runs it, from that command's own GetWhereSql call.
			string creditorFilterR = GetWhereSql(new SqlCommand(), "A.PurchaseAgent");
			if (creditorFilterR.Length > 0)
			{
				creditorFilterR = "AND " +  creditorFilterR;
			}

			// Six grouped selects joined by UNION ALL, one per document source, all excluding
			// cancelled documents dated on or after myFromDate. Invoices, debit notes and refunds
			// add; payments, credit notes and contras subtract. For example, an invoice of 500 and
			// a payment of 200 before myFromDate give two rows, 500 and -200. The refund, payment,
			// credit note and contra parts use creditorCmdFilterR, which was built on otherCmd[0],
			// so its parameter names must also exist on invAndPayCmd.
			string invAndPaySQL = "SELECT B.CreditorCode, A.IsGroupCompany, A.CompanyName, A.CurrencyCode, C.CurrencySymbol, "
				+ "A.PurchaseAgent, A.CreditorType, A.AreaCode, A.Phone1, SUM(B.NetTotal) As BalanceBF, SUM(B.LocalNetTotal) As LocalBalanceBF "
				+ "FROM Creditor A INNER JOIN APInvoice B ON A.AccNo = B.CreditorCode "
				+ "INNER JOIN Currency C on A.CurrencyCode = C.CurrencyCode "
				+ "WHERE B.Cancelled = 'F' "
				+ "AND B.DocDate < @FromDate "
				+ creditorCmdFilter
				+ creditorFilterR
				+ "GROUP BY B.CreditorCode, A.IsGroupCompany, A.CompanyName, A.CurrencyCode, C.CurrencySymbol, "
				+ "A.PurchaseAgent, A.CreditorType, A.AreaCode, A.Phone1 "
				+ "UNION ALL "
				+ "SELECT B.CreditorCode, A.IsGroupCompany, A.CompanyName, A.CurrencyCode, C.CurrencySymbol, "
				+ "A.PurchaseAgent, A.CreditorType, A.AreaCode, A.Phone1, SUM(B.NetTotal) As BalanceBF, SUM(B.LocalNetTotal) As LocalBalanceBF "
				+ "FROM Creditor A INNER JOIN APDN B ON A.AccNo = B.CreditorCode "
				+ "INNER JOIN Currency C on A.CurrencyCode = C.CurrencyCode "
				+ "WHERE B.Cancelled = 'F' "
				+ "AND B.DocDate < @FromDate "
				+ creditorCmdFilter
				+ creditorFilterR
				+ "GROUP BY B.CreditorCode, A.IsGroupCompany, A.CompanyName, A.CurrencyCode, C.CurrencySymbol, "
				+ "A.PurchaseAgent, A.CreditorType, A.AreaCode, A.Phone1 "
				+ "UNION ALL "
				+ "SELECT B.CreditorCode, A.IsGroupCompany, A.CompanyName, A.CurrencyCode, C.CurrencySymbol, "
				+ "A.PurchaseAgent, A.CreditorType, A.AreaCode, A.Phone1, SUM(B.PaymentAmt) As BalanceBF, SUM(B.LocalPaymentAmt) As LocalBalanceBF "
				+ "FROM Creditor A INNER JOIN APRefund B ON A.AccNo = B.CreditorCode "
				+ "INNER JOIN Currency C on A.CurrencyCode = C.CurrencyCode "
				+ "WHERE B.Cancelled = 'F' "
				+ "AND B.DocDate < @FromDate "
				+ creditorCmdFilterR
				+ creditorFilterR
				+ "GROUP BY B.CreditorCode, A.IsGroupCompany, A.CompanyName, A.CurrencyCode, C.CurrencySymbol, "
				+ "A.PurchaseAgent, A.CreditorType, A.AreaCode, A.Phone1 "
				+ "UNION ALL "
				+ "SELECT B.CreditorCode, A.IsGroupCompany,A.CompanyName, A.CurrencyCode, C.CurrencySymbol, "
				+ "A.PurchaseAgent, A.CreditorType, A.AreaCode, A.Phone1, -SUM(B.PaymentAmt) As BalanceBF, -SUM(B.LocalPaymentAmt) As LocalBalanceBF "
				+ "FROM Creditor A INNER JOIN APPayment B ON A.AccNo = B.CreditorCode "
				+ "INNER JOIN Currency C on A.CurrencyCode = C.CurrencyCode "
				+ "WHERE B.Cancelled = 'F' "
				+ "AND B.DocDate < @FromDate "
				+ creditorCmdFilterR
				+ creditorFilterR
				+ "GROUP BY B.CreditorCode, A.IsGroupCompany, A.CompanyName, A.CurrencyCode, C.CurrencySymbol, "
				+ "A.PurchaseAgent, A.CreditorType, A.AreaCode, A.Phone1 "
				+ "UNION ALL "
				+ "SELECT B.CreditorCode, A.IsGroupCompany, A.CompanyName, A.CurrencyCode, C.CurrencySymbol, "
				+ "A.PurchaseAgent, A.CreditorType, A.AreaCode, A.Phone1, -SUM(B.NetTotal) As BalanceBF, -SUM(B.LocalNetTotal) As LocalBalanceBF "
				+ "FROM Creditor A INNER JOIN APCN B ON A.AccNo = B.CreditorCode "
				+ "INNER JOIN Currency C on A.CurrencyCode = C.CurrencyCode "
				+ "WHERE B.Cancelled = 'F' "
				+ "AND B.DocDate < @FromDate "
				+ creditorCmdFilterR
				+ creditorFilterR
				+ "GROUP BY B.CreditorCode, A.IsGroupCompany, A.CompanyName, A.CurrencyCode, C.CurrencySymbol, "
				+ "A.PurchaseAgent, A.CreditorType, A.AreaCode, A.Phone1 "
				+ "UNION ALL "
				+ "SELECT B.CreditorCode, A.IsGroupCompany, A.CompanyName, A.CurrencyCode, C.CurrencySymbol, "
				+ "A.PurchaseAgent, A.CreditorType, A.AreaCode, A.Phone1, -SUM(B.NetTotal) As BalanceBF , -SUM(B.APLocalNetTotal) As LocalBalanceBF "
				+ "FROM Creditor A INNER JOIN ARAPContra B ON A.AccNo = B.CreditorCode "
				+ "INNER JOIN Currency C on A.CurrencyCode = C.CurrencyCode "
				+ "WHERE B.Cancelled = 'F' "
				+ "AND B.DocDate < @FromDate "
				+ creditorCmdFilterR
				+ creditorFilterR
				+ "GROUP BY B.CreditorCode, A.IsGroupCompany, A.CompanyName, A.CurrencyCode, C.CurrencySymbol, "
				+ "A.PurchaseAgent, A.CreditorType, A.AreaCode, A.Phone1 ";

			// First adds payment and refund detail lines flagged IsRCHQ = 'T' on documents dated
			// before myFromDate whose RCHQDate is on or after myFromDate. Payment detail is
			// negated and refund detail is positive, and the local value is ToHomeRate times the
			// detail PaymentAmt. It then adds knock-off gain or loss with a GainLossDate before
			// myFromDate, with BalanceBF 0 so that only the local balance changes. For example, a
			// local payment amount of 105 against a local invoice amount of 100 adds 5.
			string otherSQL1 = "SELECT B.CreditorCode, A.IsGroupCompany, A.CompanyName, A.CurrencyCode, D.CurrencySymbol, "
				+ "A.PurchaseAgent, A.CreditorType, A.AreaCode, A.Phone1, "
				+ "-SUM(C.CreditorPaymentAmt) As BalanceBF, -SUM(B.ToHomeRate * C.PaymentAmt) As LocalBalanceBF "
				+ "FROM Creditor A INNER JOIN APPayment B ON A.AccNo = B.CreditorCode INNER JOIN APPaymentDTL C ON B.DocKey = C.DocKey "
				+ "INNER JOIN Currency D on A.CurrencyCode = D.CurrencyCode "
				+ "WHERE C.RCHQDate >= @FromDate AND B.DocDate < @FromDate AND B.Cancelled = 'F' AND C.IsRCHQ = 'T' "
				+ creditorCmdFilterR
				+ creditorFilterR
				+ "GROUP BY B.CreditorCode, A.IsGroupCompany, A.CompanyName, A.CurrencyCode, D.CurrencySymbol, "
				+ "A.PurchaseAgent, A.CreditorType, A.AreaCode, A.Phone1 "
				+ "UNION ALL "
				+ "SELECT B.CreditorCode, A.IsGroupCompany, A.CompanyName, A.CurrencyCode, D.CurrencySymbol, "
				+ "A.PurchaseAgent, A.CreditorType, A.AreaCode, A.Phone1, SUM(C.CreditorPaymentAmt) As BalanceBF, "
				+ "SUM(B.ToHomeRate * C.PaymentAmt) As LocalBalanceBF "
				+ "FROM Creditor A INNER JOIN APRefund B ON A.AccNo = B.CreditorCode INNER JOIN APRefundDTL C ON B.DocKey = C.DocKey "
				+ "INNER JOIN Currency D on A.CurrencyCode = D.CurrencyCode "
				+ "WHERE C.RCHQDate >= @FromDate AND B.DocDate < @FromDate AND B.Cancelled = 'F' AND C.IsRCHQ = 'T' "
				+ creditorCmdFilterR
				+ creditorFilterR
				+ "GROUP BY B.CreditorCode, A.IsGroupCompany, A.CompanyName, A.CurrencyCode, D.CurrencySymbol, "
				+ "A.PurchaseAgent, A.CreditorType, A.AreaCode, A.Phone1 "
				+ "UNION ALL "

				+ "SELECT B.CreditorCode,A.IsGroupCompany, A.CompanyName, A.CurrencyCode, D.CurrencySymbol, "
				+ "A.PurchaseAgent, A.CreditorType, A.AreaCode, A.Phone1, 0 AS BalanceBF, "
				+ "SUM(KD.LocalPaymentAmt-KD.LocalInvoiceAmt) AS LocalBalanceBF "
				+ "FROM APPayment B "
				+ "INNER JOIN Creditor A ON A.AccNo = B.CreditorCode "
				+ "INNER JOIN APPaymentKnockOff K ON K.DocKey = B.DocKey "
				+ "INNER JOIN APPaymentKnockOffDetail KD ON KD.KnockOffKey = K.KnockOffKey "
				+ "INNER JOIN Currency D on A.CurrencyCode = D.CurrencyCode "
				+ "WHERE K.GainLossDate< @FromDate AND B.Cancelled = 'F' " + creditorCmdFilterR + creditorFilterR
				+ " GROUP BY B.CreditorCode, A.IsGroupCompany, A.CompanyName, A.CurrencyCode, D.CurrencySymbol, "
				+ "A.PurchaseAgent, A.CreditorType, A.AreaCode, A.Phone1 "
				+ "UNION ALL "

				+ "SELECT B.CreditorCode,A.IsGroupCompany, A.CompanyName, A.CurrencyCode, D.CurrencySymbol, "
				+ "A.PurchaseAgent, A.CreditorType, A.AreaCode, A.Phone1, 0 AS BalanceBF, "
				+ "SUM(KD.LocalPaymentAmt-KD.LocalRefundAmt) AS LocalBalanceBF "
				+ "FROM APRefund B "
				+ "INNER JOIN Creditor A ON A.AccNo = B.CreditorCode "
				+ "INNER JOIN APRefundKnockOff K ON K.DocKey = B.DocKey "
				+ "INNER JOIN APRefundKnockOffDetail KD ON KD.KnockOffKey = K.KnockOffKey "
				+ "INNER JOIN Currency D on A.CurrencyCode = D.CurrencyCode "
				+ "WHERE K.GainLossDate< @FromDate AND B.Cancelled = 'F' " + creditorCmdFilterR + creditorFilterR
				+ " GROUP BY B.CreditorCode, A.IsGroupCompany, A.CompanyName, A.CurrencyCode, D.CurrencySymbol, "
				+ "A.PurchaseAgent, A.CreditorType, A.AreaCode, A.Phone1 "

				+ "UNION ALL "

				+ "SELECT B.CreditorCode,A.IsGroupCompany, A.CompanyName, A.CurrencyCode, D.CurrencySymbol, "
				+ "A.PurchaseAgent, A.CreditorType, A.AreaCode, A.Phone1, 0 AS BalanceBF, "
				+ "SUM(KD.LocalCNAmt-KD.LocalInvoiceAmt) AS LocalBalanceBF "
				+ "FROM APCN B "
				+ "INNER JOIN Creditor A ON A.AccNo = B.CreditorCode "
				+ "INNER JOIN APCNKnockOff K ON K.DocKey = B.DocKey "
				+ "INNER JOIN APCNKnockOffDetail KD ON KD.KnockOffKey = K.KnockOffKey "
				+ "INNER JOIN Currency D on A.CurrencyCode = D.CurrencyCode "
				+ "WHERE K.GainLossDate< @FromDate AND B.Cancelled = 'F' " + creditorCmdFilterR + creditorFilterR
				+ " GROUP BY B.CreditorCode, A.IsGroupCompany, A.CompanyName, A.CurrencyCode, D.CurrencySymbol, "
				+ "A.PurchaseAgent, A.CreditorType, A.AreaCode, A.Phone1 "
				+ "UNION ALL "

				+ "SELECT B.CreditorCode,A.IsGroupCompany, A.CompanyName, A.CurrencyCode, D.CurrencySymbol, "
				+ "A.PurchaseAgent, A.CreditorType, A.AreaCode, A.Phone1, 0 AS BalanceBF, "
				+ "SUM(KD.LocalContraAmt-KD.LocalInvoiceAmt) AS LocalBalanceBF "
				+ "FROM ARAPContra B "
				+ "INNER JOIN Creditor A ON A.AccNo = B.CreditorCode "
				+ "INNER JOIN APContraKnockOff K ON K.DocKey = B.DocKey "
				+ "INNER JOIN APContraKnockOffDetail KD ON KD.KnockOffKey = K.KnockOffKey "
				+ "INNER JOIN Currency D on A.CurrencyCode = D.CurrencyCode "
				+ "WHERE K.GainLossDate< @FromDate AND B.Cancelled = 'F' " + creditorCmdFilterR + creditorFilterR + " "
				+ "GROUP BY B.CreditorCode, A.IsGroupCompany, A.CompanyName, A.CurrencyCode, D.CurrencySymbol, "
				+ "A.PurchaseAgent, A.CreditorType, A.AreaCode, A.Phone1";

			invAndPayCmd.CommandText = invAndPaySQL;
			otherCmd[0].CommandText = otherSQL1;

			invAndPayCmd.CommandTimeout = myGeneralSetting.SearchCommandTimeout;
			otherCmd[0].CommandTimeout = myGeneralSetting.SearchCommandTimeout;

			try
			{
				myConnection.Open();
				// @FromDate is added next to the filter parameters already on each command, and
				// both queries compare against the same myFromDate.
				invAndPayCmd.Parameters.AddWithValue("@FromDate", myFromDate);
				SqlDataAdapter myCommand = new SqlDataAdapter(invAndPayCmd);
				myCommand.Fill(myDsAPAnalysisByDocument,BALANCEBFTABLENAME);

					otherCmd[0].Parameters.AddWithValue("@FromDate", myFromDate);
					SqlDataAdapter otherCommand1 = new SqlDataAdapter(otherCmd[0]);
					// Fills the same BALANCEBFTABLENAME as the first adapter, so these rows join
					// the ones already loaded.
					otherCommand1.Fill(myDsAPAnalysisByDocument,BALANCEBFTABLENAME);
			}
			catch(SqlException se)
			{
				DataError.HandleSqlException(se);
				throw se;
			}
			finally
			{
				myConnection.Close();
				myConnection.Dispose();
			}	
		}

		/// <summary>
		/// Invoice, Debit Note, Credit Note : Doc Date From To
		/// Payment, Refund, Contra: Doc Date From To
		/// PaymentDTL, RefundDTL: Cheque RcvDate <= EndDate 
		/// </summary>
		protected override void QueryMainControl()
		{
			// Fills the per-document tables for the period from myFromDate to myEndDate, with both
			// ends inclusive, using eleven commands on one connection. Each command gets its own
			// filter built against itself, so each one carries its own copy of the filter
			// parameters. The invoice and debit note queries also append filterParent, most of the
			// others append filterChild, and the gain/loss query uses only its own filter.
			SqlConnection myConnection = new SqlConnection(myDBSetting.ConnectionString);

			// Eleven commands, one for each query text sql0 to sql10; the index ties each command
			// to its filter, its text and its target table below.
			SqlCommand[] Cmd = {new SqlCommand(), new SqlCommand(), new SqlCommand(), new SqlCommand(), new SqlCommand(), 
								   new SqlCommand(), new SqlCommand(), new SqlCommand(), new SqlCommand(),
								   new SqlCommand(), new SqlCommand()};

			Cmd[0].Connection = myConnection;
			Cmd[1].Connection = myConnection;
			Cmd[2].Connection = myConnection;
			Cmd[3].Connection = myConnection;
			Cmd[4].Connection = myConnection;
			Cmd[5].Connection = myConnection;
			Cmd[6].Connection = myConnection;
			Cmd[7].Connection = myConnection;
			Cmd[8].Connection = myConnection;
			Cmd[9].Connection = myConnection;
			Cmd[10].Connection = myConnection;

			// Every command's filter uses A.PurchaseAgent, so the agent restriction here refers to
			// the Creditor table's column.
			string filter0 = GetWhereSql(Cmd[0], "A.PurchaseAgent");
			string filter1 = GetWhereSql(Cmd[1], "A.PurchaseAgent");
			string filter2 = GetWhereSql(Cmd[2], "A.PurchaseAgent");
			string filter3 = GetWhereSql(Cmd[3], "A.PurchaseAgent");
			string filter4 = GetWhereSql(Cmd[4], "A.PurchaseAgent");
			string filter5 = GetWhereSql(Cmd[5], "A.PurchaseAgent");
			string filter6 = GetWhereSql(Cmd[6], "A.PurchaseAgent");
			string filter7 = GetWhereSql(Cmd[7], "A.PurchaseAgent");
			string filter8 = GetWhereSql(Cmd[8], "A.PurchaseAgent");
			string filter9 = GetWhereSql(Cmd[9], "A.PurchaseAgent");
			string filter10 = GetWhereSql(Cmd[10], "A.PurchaseAgent");

			// Each non-empty fragment becomes an AND clause that can follow the fixed WHERE
			// conditions; an empty fragment adds nothing.
			if(filter0.Length > 0)
				filter0 = "AND " + filter0;

			if(filter1.Length > 0)
				filter1 = "AND " + filter1;

			if(filter2.Length > 0)
				filter2 = "AND " + filter2;

			if(filter3.Length > 0)
				filter3 = "AND " + filter3;

			if(filter4.Length > 0)
				filter4 = "AND " + filter4;

			if(filter5.Length > 0)
				filter5 = "AND " + filter5;

			if(filter6.Length > 0)
				filter6 = "AND " + filter6;

			if(filter7.Length > 0)
				filter7 = "AND " + filter7;

			if(filter8.Length > 0)
				filter8 = "AND " + filter8;

			if(filter9.Length > 0)
				filter9 = "AND " + filter9;

			if(filter10.Length > 0)
				filter10 = "AND " + filter10;

			// filterParent and filterChild are built on throwaway commands; any parameter names
			// they contain must match the ones already on each executing command from its own
			// filter. filterParent aims the agent restriction at B.PurchaseAgent, the document
			// table.
			string filterParent = GetWhereSql(new SqlCommand(),"B.PurchaseAgent");
			if (filterParent.Length > 0)
			{
				filterParent = "AND " +  filterParent;
			}

			string filterChild = GetWhereSql(new SqlCommand(),"A.PurchaseAgent");
			if (filterChild.Length > 0)
			{
				filterChild = "AND " +  filterChild;
			}

			// Non-cancelled invoices in the period, positive, with the local sum named
			// LocalInvoice. Each query groups by creditor code and Creditor attributes, so it
			// returns one row per creditor.
			string sql0 = "SELECT B.CreditorCode, A.IsGroupCompany, A.CompanyName, A.CurrencyCode, C.CurrencySymbol, "
				+ "A.PurchaseAgent, A.CreditorType, A.AreaCode, A.Phone1, SUM(B.NetTotal) As Total, SUM(B.localNetTotal) as LocalInvoice "
				+ "FROM Creditor A INNER JOIN APInvoice B ON A.AccNo = B.CreditorCode "
				+ "INNER JOIN Currency C on A.CurrencyCode = C.CurrencyCode "
				+ "WHERE B.Cancelled = 'F' "
				+ "AND B.DocDate >= @FromDate "
				+ "AND B.DocDate <= @EndDate "
				+ filter0
				+ filterParent
				+ "GROUP BY B.CreditorCode, A.IsGroupCompany, A.CompanyName, A.CurrencyCode, C.CurrencySymbol, "
				+ "A.PurchaseAgent, A.CreditorType, A.AreaCode, A.Phone1 ";

			// Debit notes in the period count positively, with the local sum named LocalDebitNote.
			string sql1 = "SELECT B.CreditorCode, A.IsGroupCompany, A.CompanyName, A.CurrencyCode, C.CurrencySymbol, "
				+ "A.PurchaseAgent, A.CreditorType, A.AreaCode, A.Phone1, SUM(B.NetTotal) As Total, SUM(B.localNetTotal) as LocalDebitNote "
				+ "FROM Creditor A INNER JOIN APDN B ON A.AccNo = B.CreditorCode "
				+ "INNER JOIN Currency C on A.CurrencyCode = C.CurrencyCode "
				+ "WHERE B.Cancelled = 'F' "
				+ "AND B.DocDate >= @FromDate "
				+ "AND B.DocDate <= @EndDate "
				+ filter1
				+ filterParent
				+ "GROUP BY B.CreditorCode, A.IsGroupCompany, A.CompanyName, A.CurrencyCode, C.CurrencySymbol, "
				+ "A.PurchaseAgent, A.CreditorType, A.AreaCode, A.Phone1 ";

			// Credit notes are negated, so a credit note of 50 contributes -50 to both Total and
			// LocalCreditNote.
			string sql2 = "SELECT B.CreditorCode, A.IsGroupCompany, A.CompanyName, A.CurrencyCode, C.CurrencySymbol, "
				+ "A.PurchaseAgent, A.CreditorType, A.AreaCode, A.Phone1, -SUM(B.NetTotal) As Total, -SUM(B.localNetTotal) as LocalCreditNote "
				+ "FROM Creditor A INNER JOIN APCN B ON A.AccNo = B.CreditorCode "
				+ "INNER JOIN Currency C on A.CurrencyCode = C.CurrencyCode "
				+ "WHERE B.Cancelled = 'F' "
				+ "AND B.DocDate >= @FromDate "
				+ "AND B.DocDate <= @EndDate "
				+ filter2
				+ filterChild
				+ "GROUP BY B.CreditorCode, A.IsGroupCompany, A.CompanyName, A.CurrencyCode, C.CurrencySymbol, "
				+ "A.PurchaseAgent, A.CreditorType, A.AreaCode, A.Phone1 ";

			// Payments in the period are negated, with the local sum named LocalPayment; sql6 and
			// sql8 add further rows to the same payment table.
			string sql3 = "SELECT B.CreditorCode, A.IsGroupCompany,A.CompanyName, A.CurrencyCode, C.CurrencySymbol, "
				+ "A.PurchaseAgent, A.CreditorType, A.AreaCode, A.Phone1, -SUM(B.PaymentAmt) As Total, -SUM(B.localPaymentAmt) as LocalPayment "
				+ "FROM Creditor A INNER JOIN APPayment B ON A.AccNo = B.CreditorCode "
				+ "INNER JOIN Currency C on A.CurrencyCode = C.CurrencyCode "
				+ "WHERE B.Cancelled = 'F' "
				+ "AND B.DocDate >= @FromDate "
				+ "AND B.DocDate <= @EndDate "
				+ filter3
				+ filterChild
				+ "GROUP BY B.CreditorCode, A.IsGroupCompany, A.CompanyName, A.CurrencyCode, C.CurrencySymbol, "
				+ "A.PurchaseAgent, A.CreditorType, A.AreaCode, A.Phone1 ";

			// Refunds in the period count positively as LocalRefund; sql7 and sql9 add further
			// rows to the refund table.
			string sql4 = "SELECT B.CreditorCode, A.IsGroupCompany, A.CompanyName, A.CurrencyCode, C.CurrencySymbol, "
				+ "A.PurchaseAgent, A.CreditorType, A.AreaCode, A.Phone1, SUM(B.PaymentAmt) As Total, SUM(B.localPaymentAmt) as LocalRefund "
				+ "FROM Creditor A INNER JOIN APRefund B ON A.AccNo = B.CreditorCode "
				+ "INNER JOIN Currency C on A.CurrencyCode = C.CurrencyCode "
				+ "WHERE B.Cancelled = 'F' "
				+ "AND B.DocDate >= @FromDate "
				+ "AND B.DocDate <= @EndDate "
				+ filter4
				+ filterChild
				+ "GROUP BY B.CreditorCode, A.IsGroupCompany, A.CompanyName, A.CurrencyCode, C.CurrencySymbol, "
				+ "A.PurchaseAgent, A.CreditorType, A.AreaCode, A.Phone1 ";

			// Contras are negated, and their local amount comes from APLocalNetTotal.
			string sql5 = "SELECT B.CreditorCode, A.IsGroupCompany, A.CompanyName, A.CurrencyCode, C.CurrencySymbol, "
				+ "A.PurchaseAgent, A.CreditorType, A.AreaCode, A.Phone1, -SUM(B.NetTotal) As Total, -SUM(B.APLocalNetTotal) as LocalContra "
				+ "FROM Creditor A INNER JOIN ARAPContra B ON A.AccNo = B.CreditorCode "
				+ "INNER JOIN Currency C on A.CurrencyCode = C.CurrencyCode "
				+ "WHERE B.Cancelled = 'F' "
				+ "AND B.DocDate >= @FromDate "
				+ "AND B.DocDate <= @EndDate "
				+ filter5
				+ filterChild
				+ "GROUP BY B.CreditorCode, A.IsGroupCompany, A.CompanyName, A.CurrencyCode, C.CurrencySymbol, "
				+ "A.PurchaseAgent, A.CreditorType, A.AreaCode, A.Phone1 ";

			// Payments dated in the period whose detail line has IsRCHQ = 'T' and an RCHQDate
			// after myEndDate, negated. Total uses the detail CreditorPaymentAmt, and the local
			// value is ToHomeRate times the detail PaymentAmt.
			string sql6 = "SELECT B.CreditorCode,  A.IsGroupCompany, A.CompanyName, A.CurrencyCode, D.CurrencySymbol, "
				+ "A.PurchaseAgent, A.CreditorType, A.AreaCode, A.Phone1, "
				+ "-SUM(C.CreditorPaymentAmt) As Total, -SUM(B.ToHomeRate * C.PaymentAmt) As LocalPayment "
				+ "FROM Creditor A INNER JOIN APPayment B ON A.AccNo = B.CreditorCode "
				+ "INNER JOIN APPaymentDTL C ON B.DocKey = C.DocKey "
				+ "INNER JOIN Currency D on A.CurrencyCode = D.CurrencyCode "
				+ "WHERE B.DocDate >= @FromDate AND B.DocDate <= @EndDate "
				+ "AND C.RCHQDate > @EndDate AND B.Cancelled = 'F' AND C.IsRCHQ = 'T' "
				+ "AND B.Cancelled = 'F' AND C.IsRCHQ = 'T' "
				+ filter6
				+ filterChild
				+ "GROUP BY B.CreditorCode, A.IsGroupCompany, A.CompanyName, A.CurrencyCode, D.CurrencySymbol, "
				+ "A.PurchaseAgent, A.CreditorType, A.AreaCode, A.Phone1 ";

			// The refund counterpart of sql6, with a positive sign.
			string sql7 = "SELECT B.CreditorCode, A.IsGroupCompany, A.CompanyName, A.CurrencyCode, D.CurrencySymbol, "
				+ "A.PurchaseAgent, A.CreditorType, A.AreaCode, A.Phone1, "
				+ "SUM(C.CreditorPaymentAmt) As Total,  SUM(B.ToHomeRate * C.PaymentAmt) As LocalRefund "
				+ "FROM Creditor A INNER JOIN APRefund B ON A.AccNo = B.CreditorCode "
				+ "INNER JOIN APRefundDTL C ON B.DocKey = C.DocKey "
				+ "INNER JOIN Currency D on A.CurrencyCode = D.CurrencyCode "
				+ "WHERE B.DocDate >= @FromDate AND B.DocDate <= @EndDate "
				+ "AND C.RCHQDate > @EndDate AND B.Cancelled = 'F' AND C.IsRCHQ = 'T'"
				+ filter7
				+ filterChild
				+ "GROUP BY B.CreditorCode, A.IsGroupCompany, A.CompanyName, A.CurrencyCode, D.CurrencySymbol, "
				+ "A.PurchaseAgent, A.CreditorType, A.AreaCode, A.Phone1";

			// Payments dated before myFromDate whose detail RCHQDate falls inside the period, with
			// a positive sign. For example, a detail CreditorPaymentAmt of 100 with PaymentAmt 100
			// at rate 1 adds 100 to Total and 100 to LocalPayment.
			string sql8 = "SELECT B.CreditorCode, A.IsGroupCompany, A.CompanyName, A.CurrencyCode, D.CurrencySymbol, "
				+ "A.PurchaseAgent, A.CreditorType, A.AreaCode, A.Phone1, "
				+ "SUM(C.CreditorPaymentAmt) As Total, SUM(B.ToHomeRate * C.PaymentAmt) As LocalPayment "
				+ "FROM Creditor A INNER JOIN APPayment B ON A.AccNo = B.CreditorCode "
				+ "INNER JOIN APPaymentDTL C ON B.DocKey = C.DocKey "
				+ "INNER JOIN Currency D on A.CurrencyCode = D.CurrencyCode "
				+ "WHERE C.RCHQDate >= @FromDate AND C.RCHQDate <= @EndDate "
				+ "AND B.DocDate < @FromDate AND B.Cancelled = 'F' AND C.IsRCHQ = 'T' "
				+ filter8
				+ filterChild
				+ "GROUP BY B.CreditorCode, A.IsGroupCompany, A.CompanyName, A.CurrencyCode, D.CurrencySymbol, "
				+ "A.PurchaseAgent, A.CreditorType, A.AreaCode, A.Phone1 ";

			// The refund counterpart of sql8, negated.
			string sql9 = "SELECT B.CreditorCode,A.IsGroupCompany, A.CompanyName, A.CurrencyCode, D.CurrencySymbol, "
				+ "A.PurchaseAgent, A.CreditorType, A.AreaCode, A.Phone1, "
				+ "-SUM(C.CreditorPaymentAmt) As Total, -SUM(B.ToHomeRate * C.PaymentAmt) As LocalRefund "
				+ "FROM Creditor A INNER JOIN APRefund B ON A.AccNo = B.CreditorCode "
				+ "INNER JOIN APRefundDTL C ON B.DocKey = C.DocKey "
				+ "INNER JOIN Currency D on A.CurrencyCode = D.CurrencyCode "
				+ "WHERE C.RCHQDate >= @FromDate AND C.RCHQDate <= @EndDate "
				+ "AND B.DocDate < @FromDate AND B.Cancelled = 'F' AND C.IsRCHQ = 'T' "
				+ filter9
				+ filterChild
				+ "GROUP BY B.CreditorCode, A.IsGroupCompany, A.CompanyName, A.CurrencyCode, D.CurrencySymbol, "
				+ "A.PurchaseAgent, A.CreditorType, A.AreaCode, A.Phone1 ";

			// Knock-off gain or loss for payments, refunds, credit notes and contras whose
			// GainLossDate falls in the period, with Total fixed at 0 and the local difference
			// named GainLoss. For example, a local payment amount of 102 against a local invoice
			// amount of 100 gives 2. Each of the four parts appends filter10 only.
			string sql10 = "SELECT B.CreditorCode,A.IsGroupCompany, A.CompanyName, A.CurrencyCode, D.CurrencySymbol, "
				+ "A.PurchaseAgent, A.CreditorType, A.AreaCode, A.Phone1, 0 AS Total, SUM(KD.LocalPaymentAmt-LocalInvoiceAmt) AS GainLoss "
				+ "FROM APPayment B "
				+ "INNER JOIN Creditor A ON A.AccNo = B.CreditorCode "
				+ "INNER JOIN APPaymentKnockOff K ON K.DocKey = B.DocKey "
				+ "INNER JOIN APPaymentKnockOffDetail KD ON KD.KnockOffKey = K.KnockOffKey "
				+ "INNER JOIN Currency D on A.CurrencyCode = D.CurrencyCode "
				+ "WHERE K.GainLossDate >= @FromDate AND K.GainLossDate <= @EndDate AND B.Cancelled = 'F' "
				+ filter10
				+ "GROUP BY B.CreditorCode, A.IsGroupCompany, A.CompanyName, A.CurrencyCode, D.CurrencySymbol, "
				+ "A.PurchaseAgent, A.CreditorType, A.AreaCode, A.Phone1 "
				+ "UNION ALL "

				+ "SELECT B.CreditorCode,A.IsGroupCompany, A.CompanyName, A.CurrencyCode, D.CurrencySymbol, "
				+ "A.PurchaseAgent, A.CreditorType, A.AreaCode, A.Phone1, 0 AS Total, SUM(KD.LocalPaymentAmt-KD.LocalRefundAmt) AS GainLoss "
				+ "FROM APRefund B "
				+ "INNER JOIN Creditor A ON A.AccNo = B.CreditorCode "
				+ "INNER JOIN APRefundKnockOff K ON K.DocKey = B.DocKey "
				+ "INNER JOIN APRefundKnockOffDetail KD ON KD.KnockOffKey = K.KnockOffKey "
				+ "INNER JOIN Currency D on A.CurrencyCode = D.CurrencyCode "
				+ "WHERE K.GainLossDate >= @FromDate AND K.GainLossDate <= @EndDate AND B.Cancelled = 'F' "
				+ filter10
				+ "GROUP BY B.CreditorCode, A.IsGroupCompany, A.CompanyName, A.CurrencyCode, D.CurrencySymbol, "
				+ "A.PurchaseAgent, A.CreditorType, A.AreaCode, A.Phone1 "
				+ "UNION ALL "

				+ "SELECT B.CreditorCode,A.IsGroupCompany, A.CompanyName, A.CurrencyCode, D.CurrencySymbol, "
				+ "A.PurchaseAgent, A.CreditorType, A.AreaCode, A.Phone1, 0 AS Total, SUM(KD.LocalCNAmt-KD.LocalInvoiceAmt) AS GainLoss "
				+ "FROM APCN B "
				+ "INNER JOIN Creditor A ON A.AccNo = B.CreditorCode "
				+ "INNER JOIN APCNKnockOff K ON K.DocKey = B.DocKey "
				+ "INNER JOIN APCNKnockOffDetail KD ON KD.KnockOffKey = K.KnockOffKey "
				+ "INNER JOIN Currency D on A.CurrencyCode = D.CurrencyCode "
				+ "WHERE K.GainLossDate >= @FromDate AND K.GainLossDate <= @EndDate AND B.Cancelled = 'F' "
				+ filter10
				+ "GROUP BY B.CreditorCode, A.IsGroupCompany, A.CompanyName, A.CurrencyCode, D.CurrencySymbol, "
				+ "A.PurchaseAgent, A.CreditorType, A.AreaCode, A.Phone1 "
				+ "UNION ALL "

				+ "SELECT B.CreditorCode,A.IsGroupCompany, A.CompanyName, A.CurrencyCode, D.CurrencySymbol, "
				+ "A.PurchaseAgent, A.CreditorType, A.AreaCode, A.Phone1, 0 AS Total, SUM(KD.LocalContraAmt-KD.LocalInvoiceAmt) AS GainLoss "
				+ "FROM ARAPContra B "
				+ "INNER JOIN Creditor A ON A.AccNo = B.CreditorCode "
				+ "INNER JOIN APContraKnockOff K ON K.DocKey = B.DocKey "
				+ "INNER JOIN APContraKnockOffDetail KD ON KD.KnockOffKey = K.KnockOffKey "
				+ "INNER JOIN Currency D on A.CurrencyCode = D.CurrencyCode "
				+ "WHERE K.GainLossDate >= @FromDate AND K.GainLossDate <= @EndDate AND B.Cancelled = 'F' "
				+ filter10
				+ "GROUP BY B.CreditorCode, A.IsGroupCompany, A.CompanyName, A.CurrencyCode, D.CurrencySymbol, "
				+ "A.PurchaseAgent, A.CreditorType, A.AreaCode, A.Phone1";


			Cmd[0].CommandText = sql0;
			Cmd[1].CommandText = sql1;
			Cmd[2].CommandText = sql2;
			Cmd[3].CommandText = sql3;
			Cmd[4].CommandText = sql4;
			Cmd[5].CommandText = sql5;
			Cmd[6].CommandText = sql6;
			Cmd[7].CommandText = sql7;
			Cmd[8].CommandText = sql8;
			Cmd[9].CommandText = sql9;
			Cmd[10].CommandText = sql10;

			Cmd[0].CommandTimeout = myGeneralSetting.SearchCommandTimeout;
			Cmd[1].CommandTimeout = myGeneralSetting.SearchCommandTimeout;
			Cmd[2].CommandTimeout = myGeneralSetting.SearchCommandTimeout;
			Cmd[3].CommandTimeout = myGeneralSetting.SearchCommandTimeout;
			Cmd[4].CommandTimeout = myGeneralSetting.SearchCommandTimeout;
			Cmd[5].CommandTimeout = myGeneralSetting.SearchCommandTimeout;
			Cmd[6].CommandTimeout = myGeneralSetting.SearchCommandTimeout;
			Cmd[7].CommandTimeout = myGeneralSetting.SearchCommandTimeout;
			Cmd[8].CommandTimeout = myGeneralSetting.SearchCommandTimeout;
			Cmd[9].CommandTimeout = myGeneralSetting.SearchCommandTimeout;
			Cmd[10].CommandTimeout = myGeneralSetting.SearchCommandTimeout;

			try
			{
				// One connection stays open for all eleven fills, since Fill leaves an already
				// open connection open. Each command gets its own @FromDate and @EndDate, because
				// a parameter belongs to a single command.
				myConnection.Open();
				Cmd[0].Parameters.AddWithValue("@FromDate", myFromDate);
				Cmd[0].Parameters.AddWithValue("@EndDate", myEndDate);
				SqlDataAdapter myCommand1 = new SqlDataAdapter(Cmd[0]);
				myCommand1.Fill(myDsAPAnalysisByDocument,INVOICETABLENAME);

				Cmd[1].Parameters.AddWithValue("@FromDate", myFromDate);
				Cmd[1].Parameters.AddWithValue("@EndDate", myEndDate);
				SqlDataAdapter myCommand2 = new SqlDataAdapter(Cmd[1]);
				myCommand2.Fill(myDsAPAnalysisByDocument,DEBITNOTETABLENAME);

				Cmd[2].Parameters.AddWithValue("@FromDate", myFromDate);
				Cmd[2].Parameters.AddWithValue("@EndDate", myEndDate);
				SqlDataAdapter myCommand3 = new SqlDataAdapter(Cmd[2]);
				myCommand3.Fill(myDsAPAnalysisByDocument,CREDITNOTETABLENAME);

				Cmd[3].Parameters.AddWithValue("@FromDate", myFromDate);
				Cmd[3].Parameters.AddWithValue("@EndDate", myEndDate);
				SqlDataAdapter myCommand4 = new SqlDataAdapter(Cmd[3]);
				myCommand4.Fill(myDsAPAnalysisByDocument,PAYMENTTABLENAME);

				Cmd[4].Parameters.AddWithValue("@FromDate", myFromDate);
				Cmd[4].Parameters.AddWithValue("@EndDate", myEndDate);
				SqlDataAdapter myCommand5 = new SqlDataAdapter(Cmd[4]);
				myCommand5.Fill(myDsAPAnalysisByDocument,REFUNDTABLENAME);

				Cmd[5].Parameters.AddWithValue("@FromDate", myFromDate);
				Cmd[5].Parameters.AddWithValue("@EndDate", myEndDate);
				SqlDataAdapter myCommand6 = new SqlDataAdapter(Cmd[5]);
				myCommand6.Fill(myDsAPAnalysisByDocument,CONTRATABLENAME);

				Cmd[6].Parameters.AddWithValue("@FromDate", myFromDate);
				Cmd[6].Parameters.AddWithValue("@EndDate", myEndDate);
				SqlDataAdapter myCommand7 = new SqlDataAdapter(Cmd[6]);
				// The second fill into PAYMENTTABLENAME, so the rows from sql6 join those from
				// sql3; sql8 adds a third set.
				myCommand7.Fill(myDsAPAnalysisByDocument,PAYMENTTABLENAME);

				Cmd[7].Parameters.AddWithValue("@FromDate", myFromDate);
				Cmd[7].Parameters.AddWithValue("@EndDate", myEndDate);
				SqlDataAdapter myCommand8 = new SqlDataAdapter(Cmd[7]);
				// Refund rows from sql7 join those from sql4 in REFUNDTABLENAME; sql9 adds more.
				myCommand8.Fill(myDsAPAnalysisByDocument,REFUNDTABLENAME);

				Cmd[8].Parameters.AddWithValue("@FromDate", myFromDate);
				Cmd[8].Parameters.AddWithValue("@EndDate", myEndDate);
				SqlDataAdapter myCommand9 = new SqlDataAdapter(Cmd[8]);
				myCommand9.Fill(myDsAPAnalysisByDocument,PAYMENTTABLENAME);

				Cmd[9].Parameters.AddWithValue("@FromDate", myFromDate);
				Cmd[9].Parameters.AddWithValue("@EndDate", myEndDate);
				SqlDataAdapter myCommand10 = new SqlDataAdapter(Cmd[9]);
				myCommand10.Fill(myDsAPAnalysisByDocument,REFUNDTABLENAME);

				Cmd[10].Parameters.AddWithValue("@FromDate", myFromDate);
				Cmd[10].Parameters.AddWithValue("@EndDate", myEndDate);
				SqlDataAdapter myCommand11 = new SqlDataAdapter(Cmd[10]);
				// Gain and loss rows go to their own table, GAINLOSSTABLENAME, which has the
				// GainLoss column.
				myCommand11.Fill(myDsAPAnalysisByDocument,GAINLOSSTABLENAME);
			}
			catch(SqlException se)
			{
				// If the handler returns, the exception is rethrown, and any tables filled before
				// the failed query stay in the dataset.
				DataError.HandleSqlException(se);
				throw se;
			}
			finally
			{
				myConnection.Close();
				myConnection.Dispose();
			}
		}
		#endregion
	}
}
