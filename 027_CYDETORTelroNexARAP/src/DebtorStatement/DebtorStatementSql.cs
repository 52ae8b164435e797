/*
 * Loads the data for a debtor statement from SQL Server into the inherited dataset by overriding
 * the base class's query steps. Each query method opens its own connection and builds a WHERE
 * fragment from the inherited debtor, area, currency, debtor type and sales agent filters, always
 * adding StatementType != 'N'. The fragment is built on the same SqlCommand that later runs it,
 * because the builders attach parameters to that command. Open-item queries cover documents dated
 * before the start date. Main-transaction and payment queries cover documents inside the start/end
 * range. A batched query adds cheque details by document key.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using CYDETOR.Data;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.Authentication;
using DevExpress.XtraReports.UI;
using System.Collections;
using System.Data.SqlClient;
using System.Text;
using CYDETOR.TelroNex.SearchFilter;

namespace CYDETOR.TelroNex.ARAP.DebtorStatement
{
	#region DebtorStatementSql		
	/// <summary>
	/// Relies on inherited state: myDBSetting for connections, the five filter objects,
	/// mySubDebtorCode, myStartDate, myEndDate, myCommandTimeOut, the flags IsShowGroupCompany and
	/// IsSubCompanyOnly, and the dataset dsDebtorStatement with its table-name constants.
	/// </summary>
	public class DebtorStatementSql : DebtorStatement
	{
		/// <summary>
		/// Internal, so instances can only be created inside this assembly; the constructor sets
		/// nothing itself.
		/// </summary>
		internal DebtorStatementSql()
		{ 
		}

        /// <summary>
        /// Builds the condition used by the debtor-list methods from all five filters in one
        /// criteria object, unlike GetWhereSql, which ORs in the sub debtor codes. Every path ends
        /// with the StatementType condition, so the result is never empty. Example: no active
        /// filters and IsShowGroupCompany false gives "IsGroupCompany = 'F' AND StatementType !=
        /// 'N' ".
        /// </summary>
        private string GetIsParentWhereSql(SqlCommand cmd)
        {
            SearchCriteria myWhereSQL = new SearchCriteria();

            // Filters are added in a fixed order; BuildSQL decides how the active ones are joined.
            myWhereSQL.AddFilter(myDebtorFilter);
            myWhereSQL.AddFilter(myAreaFilter);
            myWhereSQL.AddFilter(myCurrencyFilter);
            myWhereSQL.AddFilter(myDebtorTypeFilter);
            myWhereSQL.AddFilter(mySalesAgentFilter);

            // The command is passed so any filter parameters land on it; the returned text only
            // works when executed on this same command.
            string where = myWhereSQL.BuildSQL(cmd);

            if (where.Length > 0)
            {
                // Group companies are excluded unless the caller asked to see them.
                if (!IsShowGroupCompany)
                {
                    where += "AND (IsGroupCompany = 'F')";
                }
                where += "AND StatementType != 'N' ";
                // Here the fragment holds the filter text followed by the group-company and
                // statement-type conditions.
                return where;
            }
            else
            {
                // With no filter text the fragment starts with a bare condition, so callers can
                // put WHERE or AND directly before it.
                if (!IsShowGroupCompany)
                {
                    return "IsGroupCompany = 'F' AND StatementType != 'N' ";
                }
                return "StatementType != 'N' ";
            }

        }

        /// <summary>
        /// Returns debtors matching the filters, keyed on AccNo. On a SqlException the error goes
        /// to DataError and an unfilled table is returned instead of throwing.
        /// </summary>
        protected override DataTable GetIsParentDebtor()
        {
            // The connection is created per call and disposed in the finally block below.
            SqlConnection myConnection = new SqlConnection(myDBSetting.ConnectionString);
            SqlCommand myCommand = new SqlCommand();
            myCommand.Connection = myConnection;
            string sql = "SELECT AccNo, IsGroupCompany, CompanyName, CurrencyCode FROM Debtor ";

            // The fragment always contains the StatementType condition, so WHERE is always added.
            string where = GetIsParentWhereSql(myCommand);

            if (where.Length > 0)
            {
                sql = sql + "WHERE " + where;
            }

            myCommand.CommandText = sql;
            myCommand.CommandTimeout = myCommandTimeOut;
            DataTable myTable = new DataTable();
            try
            {
                myConnection.Open();
                // The adapter runs on the connection opened above; the finally block closes it
                // whether or not Fill succeeds.
                SqlDataAdapter myDA = new SqlDataAdapter(myCommand);
                myDA.Fill(myTable);
            }
            catch (SqlException myException)
            {
                DataError.HandleSqlException(myException);
            }
            finally
            {
                myConnection.Close();
                myConnection.Dispose();
            }
            // Setting AccNo as the primary key lets callers look debtors up with Rows.Find.
            DataColumn[] myPK = { myTable.Columns["AccNo"] };
            myTable.PrimaryKey = myPK;
            return myTable;
        }

        /// <summary>
        /// Appends the AccNo of every debtor matching the filters to the caller's list. The list is
        /// not cleared first, so earlier entries stay and a code already present can appear twice.
        /// </summary>
        protected override void GetDebtorCode(ArrayList listDebtorCode)
        {            
            SqlConnection myConnection = new SqlConnection(myDBSetting.ConnectionString);
            SqlCommand myCommand = new SqlCommand();
            myCommand.Connection = myConnection;
            string sql = "SELECT AccNo FROM Debtor ";

            string where = GetIsParentWhereSql(myCommand);

            if (where.Length > 0)
            {
                sql = sql + "WHERE " + where;
            }

            myCommand.CommandText = sql;
            myCommand.CommandTimeout = myCommandTimeOut;
            // The connection is opened outside the try, so a failure to open propagates to the
            // caller rather than reaching DataError.
            myConnection.Open();
            try
            {
                SqlDataReader reader = myCommand.ExecuteReader();
                while (reader.Read())
                {
                    // GetString requires AccNo to be a non-null string column.
                    listDebtorCode.Add(reader.GetString(0));             
                }
                // Closing the reader here matters only on success; the finally block closes the
                // connection either way.
                reader.Close();
            }
            catch (SqlException myException)
            {
                DataError.HandleSqlException(myException);
            }
            finally
            {
                myConnection.Close();
                myConnection.Dispose();
            }
        }

        /// <summary>
        /// Narrows the caller's list of debtor codes in place to those that also pass the filters.
        /// Example: input {A, B, C} where B has StatementType 'N' leaves {A, C}.
        /// </summary>
        protected override void GetSubDebtorCode(ArrayList debtorCode)
        {
            SqlConnection myConnection = new SqlConnection(myDBSetting.ConnectionString);
            SqlCommand myCommand = new SqlCommand();
            myCommand.Connection = myConnection;

            // LIST2 is a database function that turns the single @DebtorList string into rows, so
            // any number of codes travel as one parameter.
            string sql = "SELECT AccNo FROM Debtor WHERE AccNo IN (SELECT * FROM LIST2(@DebtorList)) ";

            string where = GetIsParentWhereSql(myCommand);

            if (where.Length > 0)
            {
                // The fragment is never empty, so it is always ANDed onto the IN condition.
                sql = sql + "AND " + where;
            }

            myCommand.CommandText = sql;
            myCommand.CommandTimeout = myCommandTimeOut;
            // The list is converted to a string array before encoding, so any non-string element
            // makes the cast throw. The parameter is added after the filter parameters; named
            // parameters do not depend on order.
            myCommand.Parameters.AddWithValue("@DebtorList", CYDETOR.Misc.StringHelper.ToList2String((string[])debtorCode.ToArray(typeof(string))));
            myConnection.Open();
            try
            {
                SqlDataReader reader = myCommand.ExecuteReader();
                // The list is cleared only after the query has executed. If ExecuteReader throws a
                // SqlException, the caller keeps its original codes.
                debtorCode.Clear();
                while (reader.Read())
                {
                    debtorCode.Add(reader.GetString(0));
                }
                reader.Close();
            }
            catch (SqlException myException)
            {
                DataError.HandleSqlException(myException);
            }
            finally
            {
                myConnection.Close();
                myConnection.Dispose();
            }
        }

        /// <summary>
        /// Looks up the given debtors with no filters applied, and also returns StatementType so
        /// the caller can test it. The result is keyed on AccNo.
        /// </summary>
        protected override DataTable QueryIsParentDebtor(ArrayList debtorCode)
        {
            // string.Format with no arguments returns the text unchanged; the only input is the
            // @DebtorList parameter.
            string sql = string.Format("SELECT AccNo, IsGroupCompany, CompanyName, CurrencyCode, StatementType FROM Debtor WHERE AccNo IN (SELECT * FROM LIST2(@DebtorList))");
                        
            // GetDataTable on myDBSetting runs the query with the single LIST2 parameter, encoded
            // the same way as in GetSubDebtorCode.
            DataTable result = myDBSetting.GetDataTable(sql, false,
                new SqlParameter("@DebtorList", CYDETOR.Misc.StringHelper.ToList2String((string[])debtorCode.ToArray(typeof(string)))));
            result.PrimaryKey = new DataColumn[] { result.Columns["AccNo"] };
            return result;
        }

		/// <summary>
		/// Rebuilds myFilterDebtorCode from scratch on every call with the codes of debtors that
		/// pass all filters and the user's sales agent restriction. With isGroupDebtorOnly set,
		/// only group companies are kept.
		/// </summary>
		protected override void QueryDebtor(bool isGroupDebtorOnly)
		{
			// A new list replaces the old one, so results from an earlier call never carry over.
			myFilterDebtorCode = new ArrayList(); 
			SqlConnection myConnection = new SqlConnection(myDBSetting.ConnectionString);
			SqlCommand myCommand = new SqlCommand();
			myCommand.Connection = myConnection;

			string sql = "SELECT AccNo FROM Debtor ";
	
			// The unqualified column "SalesAgent" works here because Debtor is the only table in
			// the query. GetWhereSql always returns text, because the StatementType condition is
			// always present, so WHERE can be prefixed without a length check.
			string where = GetWhereSql(myCommand, "SalesAgent");
            if (isGroupDebtorOnly)
                sql = sql + "WHERE " + where + " AND IsGroupCompany = 'T' ";
            else
                sql = sql + "WHERE " + where;

            myCommand.CommandText = sql;
			myCommand.CommandTimeout  = myCommandTimeOut;
			myConnection.Open();
			try
			{
				SqlDataReader reader = myCommand.ExecuteReader();
				while(reader.Read())
				{       					     							
					myFilterDebtorCode.Add(reader.GetString(0));		
				}
				reader.Close();
			}
			catch(SqlException myException)
			{
				DataError.HandleSqlException(myException);
			}
			finally
			{
				myConnection.Close();
				myConnection.Dispose();
			}
		}


        /// <summary>
        /// Shorthand for the detail-table case: isMasterTable is false, so the current user's sales
        /// agent restriction is included.
        /// </summary>
        private string GetWhereSql(SqlCommand cmd, string salesAgentColumnName)
		{
            return GetWhereSql(cmd, salesAgentColumnName, false);
		}



        private string GetWhereSql(SqlCommand cmd, string salesAgentColumnName, bool isMasterTable)
        {
            string debtorWhere = GetDebtorWhereSql(cmd);
            // Sub debtor codes are ORed in only when the debtor filter is active and produced
            // text; otherwise mySubDebtorCode is ignored.
            if (myDebtorFilter.Type != FilterType.None && debtorWhere.Length > 0)
            {
                debtorWhere = "(" + debtorWhere + OrParamGenerator(mySubDebtorCode, "DebtorCode", cmd) + ")";
            }
            string otherWhere = GetOthersWhereSql(cmd, salesAgentColumnName, isMasterTable);

            // The other-filters fragment always holds the StatementType condition. So the result
            // is either the bracketed AND of both parts or the other-filters part alone, and is
            // never empty.
            if (debtorWhere.Length > 0 && otherWhere.Length > 0)
            {
                debtorWhere = "(" + debtorWhere + " AND " + otherWhere + ")";
            }
            else if (debtorWhere.Length == 0 && otherWhere.Length > 0)
            {
                debtorWhere = otherWhere;
            }

            return debtorWhere;           
        }

        /// <summary>
        /// Builds the SQL for the debtor filter alone, so it can be wrapped and extended with the
        /// sub debtor OR list.
        /// </summary>
        private string GetDebtorWhereSql(SqlCommand cmd)
        {
            SearchCriteria myWhereSQL = new SearchCriteria();
            myWhereSQL.AddFilter(myDebtorFilter);
            return myWhereSQL.BuildSQL(cmd);
        }



        /// <summary>
        /// Builds the non-debtor part: area, currency, debtor type and sales agent filters, then
        /// the current user's agent restriction when isMasterTable is false, then the StatementType
        /// condition. The four branches only differ in whether filter text and agent text exist,
        /// and the result always ends with StatementType != 'N'.
        /// </summary>
        private string GetOthersWhereSql(SqlCommand cmd, string salesAgentColumnName, bool isMasterTable)
        {
            SearchCriteria myWhereSQL = new SearchCriteria();
            myWhereSQL.AddFilter(myAreaFilter);
            myWhereSQL.AddFilter(myCurrencyFilter);
            myWhereSQL.AddFilter(myDebtorTypeFilter);
            myWhereSQL.AddFilter(mySalesAgentFilter);
            string where = myWhereSQL.BuildSQL(cmd);

            string agentSql = string.Empty;
            // Only QueryDebtorInfo passes true here, so only the debtor master query skips the
            // per-user agent restriction.
            if (!isMasterTable)
            {
                // The column name lets the same user restriction target whichever alias holds the
                // agent in each query, such as A.SalesAgent on invoices, C.SalesAgent on a
                // knocked-off document or Debtor.SalesAgent.
                agentSql = UserAuthentication.GetOrCreate(myDBSetting).FilterAgent.BuildSalesAgentSQL(cmd, salesAgentColumnName);
            }


            if (where.Length > 0)
            {
                // The agent text is joined with "AND " but no leading space, so the filter text
                // must end with whitespace for the SQL to stay valid.
                if (agentSql.Length > 0)
                {
                    where = where + "AND " + agentSql + "AND StatementType != 'N' ";
                }
                else
                {
                        where += "AND StatementType != 'N' ";
                }
                return where;
            }
            else
            {
                if (agentSql.Length > 0)
                {
                    // Without filter text, the agent restriction leads and the StatementType
                    // condition follows it.
                    return agentSql + "AND StatementType != 'N' ";
                }
                return "StatementType != 'N' ";
            }
        }

        private string OrParamGenerator(ArrayList item, string name, SqlCommand cmd)
        {
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < item.Count; i++)
            {
                // Suffixing the index keeps names unique within one call; a second call on the
                // same command would repeat them.
                string param = "@" + name + i;
                
                sb.Append(" OR Debtor.AccNo = " + param);
                
                cmd.Parameters.AddWithValue(param, item[i].ToString());                              
            }
            return sb.ToString();
        }
       
		protected override void QueryOpenItem()
		{	
			SqlConnection myConnection = new SqlConnection(myDBSetting.ConnectionString);
			SqlCommand myCommand = new SqlCommand(); 
			myCommand.Connection = myConnection; 
            // Invoices and debit notes carry their own SalesAgent, so the user restriction is
            // applied to A.SalesAgent here and to Debtor.SalesAgent in the other three commands.
            string where = GetWhereSql(myCommand, "A.SalesAgent");

            // The fragment is joined after fixed conditions, so it needs a leading AND.
            if (where.Length != 0)
            {
                where = "AND " + where;
            }

			// Lists invoices and debit notes still outstanding, plus every amount knocked off them
			// by payments, credit notes or contras with GainLossDate on or after the start date.
			// Adding those back restores the balance as at the start date. Example: an invoice of
			// 500 dated before the start, with 200 paid after the start, gives rows of 300 and
			// 200, totalling 500.
			string subSQL = "SELECT A.DebtorCode, A.DocKey, A.DocKey AS SourceDocKey, A.DocNo, A.RefNo2, A.DocDate, A.DisplayTerm, A.DueDate, A.Description, A.CurrencyCode, A.Outstanding AS Amount, A.SalesAgent, DocType = '0IN', DocTypeString = 'IN' " +
                "FROM ARInvoice A INNER JOIN Debtor ON A.DebtorCode = Debtor.AccNo " +
                "WHERE A.Outstanding > 0 AND A.DocDate < @StartDate AND A.Cancelled = 'F' " + where + "UNION ALL " +
                "SELECT A.DebtorCode, A.DocKey, A.DocKey AS SourceDocKey, A.DocNo, A.RefNo2, A.DocDate, A.DisplayTerm, A.DueDate, A.Description, A.CurrencyCode, A.Outstanding AS Amount, A.SalesAgent, DocType = '1DN', DocTypeString = 'DN' " +
                "FROM ARDN A INNER JOIN Debtor ON A.DebtorCode = Debtor.AccNo " +
                "WHERE A.Outstanding > 0 AND A.DocDate < @StartDate AND A.Cancelled = 'F' " + where + "UNION ALL " +
                "SELECT A.DebtorCode, A.DocKey, A.DocKey AS SourceDocKey, A.DocNo, A.RefNo2, A.DocDate, A.DisplayTerm, A.DueDate, A.Description, A.CurrencyCode, B.Amount AS Amount, A.SalesAgent, DocType = '0IN', DocTypeString = 'IN' " +
                "FROM ARInvoice A INNER JOIN ARPaymentKnockOff B ON A.DocKey = B.KnockOffDocKey " +
                "INNER JOIN ARPayment C ON B.DocKey = C.DocKey " +
                "INNER JOIN Debtor ON A.DebtorCode = Debtor.AccNo " +
                "WHERE B.GainLossDate >= @StartDate AND A.DocDate < @StartDate AND A.Cancelled = 'F' " + where + "UNION ALL " +
                "SELECT A.DebtorCode, A.DocKey, A.DocKey AS SourceDocKey, A.DocNo, A.RefNo2, A.DocDate, A.DisplayTerm, A.DueDate, A.Description, A.CurrencyCode, B.Amount AS Amount, A.SalesAgent, DocType = '0IN', DocTypeString = 'IN' " +
                "FROM ARInvoice A INNER JOIN ARCNKnockOff B ON A.DocKey = B.KnockOffDocKey " +
                "INNER JOIN ARCN C ON B.DocKey = C.DocKey " +
                "INNER JOIN Debtor ON A.DebtorCode = Debtor.AccNo " +
                "WHERE B.GainLossDate >= @StartDate AND A.DocDate < @StartDate AND A.Cancelled = 'F' " + where + "UNION ALL " +
                "SELECT A.DebtorCode, A.DocKey, A.DocKey AS SourceDocKey, A.DocNo, A.RefNo2, A.DocDate, A.DisplayTerm, A.DueDate, A.Description, A.CurrencyCode, B.Amount AS Amount, A.SalesAgent, DocType = '1DN', DocTypeString = 'DN' " +
                "FROM ARDN A INNER JOIN ARPaymentKnockOff B ON A.DocKey = B.KnockOffDocKey " +
                "INNER JOIN ARPayment C ON B.DocKey = C.DocKey " +
                "INNER JOIN Debtor ON A.DebtorCode = Debtor.AccNo " +
                "WHERE B.GainLossDate >= @StartDate AND A.DocDate < @StartDate AND A.Cancelled = 'F' " + where + "UNION ALL " +
                "SELECT A.DebtorCode, A.DocKey, A.DocKey AS SourceDocKey, A.DocNo, A.RefNo2, A.DocDate, A.DisplayTerm, A.DueDate, A.Description, A.CurrencyCode, B.Amount AS Amount, A.SalesAgent, DocType = '1DN', DocTypeString = 'DN' " +
                "FROM ARDN A INNER JOIN ARCNKnockOff B ON A.DocKey = B.KnockOffDocKey " +
                "INNER JOIN ARCN C ON B.DocKey = C.DocKey " +
                "INNER JOIN Debtor ON A.DebtorCode = Debtor.AccNo " +
                "WHERE B.GainLossDate >= @StartDate AND A.DocDate < @StartDate AND A.Cancelled = 'F' " + where + "UNION ALL " +
                "SELECT A.DebtorCode, A.DocKey, A.DocKey AS SourceDocKey, A.DocNo, A.RefNo2, A.DocDate, A.DisplayTerm, A.DueDate, A.Description, A.CurrencyCode, B.Amount AS Amount, A.SalesAgent, DocType = '0IN', DocTypeString = 'IN' " +
                "FROM ARInvoice A INNER JOIN ARContraKnockOff B ON A.DocKey = B.KnockOffDocKey " +
                "INNER JOIN ARAPContra C ON B.DocKey = C.DocKey " +
                "INNER JOIN Debtor ON A.DebtorCode = Debtor.AccNo " +
                "WHERE B.GainLossDate >= @StartDate AND A.DocDate < @StartDate AND A.Cancelled = 'F' " + where + "UNION ALL " +
                "SELECT A.DebtorCode, A.DocKey, A.DocKey AS SourceDocKey, A.DocNo, A.RefNo2, A.DocDate, A.DisplayTerm, A.DueDate, A.Description, A.CurrencyCode, B.Amount AS Amount, A.SalesAgent, DocType = '1DN', DocTypeString = 'DN' " +
                "FROM ARDN A INNER JOIN ARContraKnockOff B ON A.DocKey = B.KnockOffDocKey " +
                "INNER JOIN ARAPContra C ON B.DocKey = C.DocKey " +
                "INNER JOIN Debtor ON A.DebtorCode = Debtor.AccNo " +
                "WHERE B.GainLossDate >= @StartDate AND A.DocDate < @StartDate AND A.Cancelled = 'F' " + where;
			 
			// The text has no parameters until the try block below adds the dates.
			myCommand.CommandText = subSQL;
			myCommand.CommandTimeout  = myCommandTimeOut;
		 
			// A separate command is used because GetWhereSql attaches its own parameters to the
			// command it is given; all four commands share the one connection.
			SqlCommand myCommand0 = new SqlCommand(); 
			myCommand0.Connection = myConnection;	
            string salesAgentColumnName = "Debtor.SalesAgent";
            string where0 = GetWhereSql(myCommand0, salesAgentColumnName);            

            if (where0.Length != 0)
            {
                where0 = "AND " + where0;
            }

            // Lists credit notes and contras with an unapplied amount, shown as a negative
            // remainder. Example: NetTotal 100, KnockOffAmt 30, RefundAmt 0 gives -70. Refunds of
            // credit notes on or after the start date, and knock-offs against invoices or debit
            // notes dated after @EndDate, are added back as negative rows. Note that != 0 drops a
            // fully applied credit note from the first SELECT, but its later knock-offs still
            // appear.
            string subSQL0 = "SELECT A.DebtorCode, A.DocKey, A.DocKey AS SourceDocKey, A.DocNo, A.RefNo2, A.DocDate, A.Description, A.CurrencyCode, (-A.NetTotal + A.KnockOffAmt + A.RefundAmt) AS Amount, DocType = '3CN', DocTypeString = 'CN' " +
                "FROM ARCN A INNER JOIN Debtor ON A.DebtorCode = Debtor.AccNo " +
                "WHERE (-A.NetTotal + A.KnockOffAmt + A.RefundAmt) != 0 AND A.DocDate < @StartDate AND A.Cancelled = 'F' " + where0 + "UNION ALL " +
                "SELECT A.DebtorCode, A.DocKey, A.DocKey AS SourceDocKey, A.DocNo, A.RefNo2, A.DocDate, A.Description, A.CurrencyCode, (-A.NetTotal + ARKnockOffAmt) AS Amount, DocType = '5CON', DocTypeString = 'CON' " +
                "FROM ARAPContra A INNER JOIN Debtor ON A.DebtorCode = Debtor.AccNo " +
                "WHERE (-A.NetTotal + ARKnockOffAmt) != 0 AND A.DocDate < @StartDate AND A.Cancelled = 'F' " + where0 + "UNION ALL " +
                "SELECT A.DebtorCode, A.DocKey, A.DocKey AS SourceDocKey, A.DocNo, A.RefNo2, A.DocDate, A.Description, A.CurrencyCode, -B.Amount AS Amount, DocType = '3CN', DocTypeString = 'CN' " +
                "FROM ARCN A INNER JOIN ARRefundKnockOff B ON A.DocKey = B.KnockOffDocKey " +
                "INNER JOIN ARRefund C ON B.DocKey = C.DocKey " +
                "INNER JOIN Debtor ON A.DebtorCode = Debtor.AccNo " +
                "WHERE B.GainLossDate >= @StartDate AND A.DocDate < @StartDate AND A.Cancelled = 'F' " + where0 + "UNION ALL " +
                "SELECT A.DebtorCode, A.DocKey, A.DocKey AS SourceDocKey, A.DocNo, A.RefNo2, A.DocDate, A.Description, A.CurrencyCode, -B.Amount AS Amount, DocType = '3CN', DocTypeString = 'CN' " +
                "FROM ARCN A INNER JOIN ARCNKnockOff B ON A.DocKey = B.DocKey INNER JOIN ARInvoice C ON C.DocKey = B.KnockOffDocKey " +
                "INNER JOIN Debtor ON A.DebtorCode = Debtor.AccNo " +
                "WHERE A.DocDate < @StartDate AND B.GainLossDate > @EndDate AND A.Cancelled = 'F' " + where0 + "UNION ALL " +
                "SELECT A.DebtorCode, A.DocKey, A.DocKey AS SourceDocKey, A.DocNo, A.RefNo2, A.DocDate, A.Description, A.CurrencyCode, -B.Amount AS Amount, DocType = '3CN', DocTypeString = 'CN' " +
                "FROM ARCN A INNER JOIN ARCNKnockOff B ON A.DocKey = B.DocKey INNER JOIN ARDN C ON C.DocKey = B.KnockOffDocKey " +
                "INNER JOIN Debtor ON A.DebtorCode = Debtor.AccNo " +
                "WHERE A.DocDate < @StartDate AND B.GainLossDate > @EndDate AND A.Cancelled = 'F' " + where0 + "UNION ALL " +
                "SELECT A.DebtorCode, A.DocKey, A.DocKey AS SourceDocKey, A.DocNo, A.RefNo2, A.DocDate, A.Description, A.CurrencyCode, -B.Amount AS Amount, DocType = '5CON', DocTypeString = 'CON' " +
                "FROM ARAPContra A INNER JOIN ARContraKnockOff B ON A.DocKey = B.DocKey INNER JOIN ARInvoice C ON C.DocKey = B.KnockOffDocKey " +
                "INNER JOIN Debtor ON A.DebtorCode = Debtor.AccNo " +
                "WHERE A.DocDate < @StartDate AND B.GainLossDate > @EndDate AND A.Cancelled = 'F' " + where0 +  "UNION ALL " +
                "SELECT A.DebtorCode, A.DocKey, A.DocKey AS SourceDocKey, A.DocNo, A.RefNo2, A.DocDate, A.Description, A.CurrencyCode, -B.Amount AS Amount, DocType = '5CON', DocTypeString = 'CON' " +
                "FROM ARAPContra A INNER JOIN ARContraKnockOff B ON A.DocKey = B.DocKey INNER JOIN ARDN C ON C.DocKey = B.KnockOffDocKey " +
                "INNER JOIN Debtor ON A.DebtorCode = Debtor.AccNo " +
                "WHERE A.DocDate < @StartDate AND B.GainLossDate > @EndDate AND A.Cancelled = 'F' " + where0;

			myCommand0.CommandText = subSQL0;
			myCommand0.CommandTimeout  = myCommandTimeOut;

			SqlCommand myCommand01 = new SqlCommand(); 
			myCommand01.Connection = myConnection;
            salesAgentColumnName = "Debtor.SalesAgent";
            string where01 = GetWhereSql(myCommand01, salesAgentColumnName);            

            if (where01.Length != 0)
            {
                where01 = "AND " + where01;
            }

            // Does the same for payments and refunds. A payment's unapplied remainder is
            // -PaymentAmt + KnockOffAmt + RefundAmt, and a refund's is PaymentAmt - KnockOffAmt.
            // The later SELECTs add back refunds of payments from the start date on, payment
            // knock-offs after @EndDate and refund knock-offs after @EndDate, with the same sign
            // as their document. This SQL has no RefNo2 column.
            string subSQL01 = "SELECT A.DebtorCode, A.DocKey, A.DocKey AS SourceDocKey, A.DocNo, A.DocDate, A.Description, A.CurrencyCode, (-A.PaymentAmt + A.KnockOffAmt + A.RefundAmt) AS Amount, DocType = '2OR', DocTypeString = 'OR' " +
                "FROM ARPayment A INNER JOIN Debtor ON A.DebtorCode = Debtor.AccNo " +
                "WHERE (-A.PaymentAmt + A.KnockOffAmt + A.RefundAmt) != 0 AND A.DocDate < @StartDate AND A.Cancelled = 'F' " + where01 +  "UNION ALL " +
                "SELECT A.DebtorCode, A.DocKey, A.DocKey AS SourceDocKey, A.DocNo, A.DocDate, A.Description, A.CurrencyCode, (A.PaymentAmt - A.KnockOffAmt) AS Amount, DocType = '4RF', DocTypeString = 'RF' " +
                "FROM ARRefund A INNER JOIN Debtor ON A.DebtorCode = Debtor.AccNo " +
                "WHERE (A.PaymentAmt - A.KnockOffAmt) != 0 AND A.DocDate < @StartDate AND A.Cancelled = 'F' " + where01 + "UNION ALL " +
                "SELECT A.DebtorCode, A.DocKey, A.DocKey AS SourceDocKey, A.DocNo, A.DocDate, A.Description, A.CurrencyCode, -B.Amount AS Amount, DocType = '2OR', DocTypeString = 'OR' " +
                "FROM ARPayment A INNER JOIN ARRefundKnockOff B ON A.DocKey = B.KnockOffDocKey " +
                "INNER JOIN ARRefund C ON B.DocKey = C.DocKey " +
                "INNER JOIN Debtor ON A.DebtorCode = Debtor.AccNo " +
                "WHERE B.GainLossDate >= @StartDate AND A.DocDate < @StartDate AND A.Cancelled = 'F' " + where01 + "UNION ALL " +
                "SELECT A.DebtorCode, A.DocKey, A.DocKey AS SourceDocKey, A.DocNo, A.DocDate, A.Description, A.CurrencyCode, -B.Amount AS Amount, DocType = '2OR', DocTypeString = 'OR' " +
                "FROM ARPayment A INNER JOIN ARPaymentKnockOff B ON A.DocKey = B.DocKey INNER JOIN ARInvoice C ON C.DocKey = B.KnockOffDocKey " +
                "INNER JOIN Debtor ON A.DebtorCode = Debtor.AccNo " +
                "WHERE A.DocDate < @StartDate AND B.GainLossDate > @EndDate AND A.Cancelled = 'F' " + where01 + "UNION ALL " +
                "SELECT A.DebtorCode, A.DocKey, A.DocKey AS SourceDocKey, A.DocNo, A.DocDate, A.Description, A.CurrencyCode, -B.Amount AS Amount, DocType = '2OR', DocTypeString = 'OR' " +
                "FROM ARPayment A INNER JOIN ARPaymentKnockOff B ON A.DocKey = B.DocKey INNER JOIN ARDN C ON C.DocKey = B.KnockOffDocKey " +
                "INNER JOIN Debtor ON A.DebtorCode = Debtor.AccNo " +
                "WHERE A.DocDate < @StartDate AND B.GainLossDate > @EndDate AND A.Cancelled = 'F' " + where01 +  "UNION ALL " +
                "SELECT A.DebtorCode, A.DocKey, A.DocKey AS SourceDocKey, A.DocNo, A.DocDate, A.Description, A.CurrencyCode, B.Amount AS Amount, DocType = '4RF', DocTypeString = 'RF' " +
                "FROM ARRefund A INNER JOIN ARRefundKnockOff B ON A.DocKey = B.DocKey INNER JOIN ARPayment C ON C.DocKey = B.KnockOffDocKey " +
                "INNER JOIN Debtor ON A.DebtorCode = Debtor.AccNo " +
                "WHERE A.DocDate < @StartDate AND B.GainLossDate > @EndDate AND A.Cancelled = 'F' " + where01 + "UNION ALL " +
                "SELECT A.DebtorCode, A.DocKey, A.DocKey AS SourceDocKey, A.DocNo, A.DocDate, A.Description, A.CurrencyCode, B.Amount AS Amount, DocType = '4RF', DocTypeString = 'RF' " +
                "FROM ARRefund A INNER JOIN ARRefundKnockOff B ON A.DocKey = B.DocKey INNER JOIN ARCN C ON C.DocKey = B.KnockOffDocKey " +
                "INNER JOIN Debtor ON A.DebtorCode = Debtor.AccNo " +
                "WHERE A.DocDate < @StartDate AND B.GainLossDate > @EndDate AND A.Cancelled = 'F' " + where01;
			
			
			myCommand01.CommandText = subSQL01;
			myCommand01.CommandTimeout  = myCommandTimeOut;

			SqlCommand myCommand1 = new SqlCommand(); 
			myCommand1.Connection = myConnection;
            salesAgentColumnName = "Debtor.SalesAgent";
            string where1 = GetWhereSql(myCommand1, salesAgentColumnName);            

            if (where1.Length != 0)
            {
                where1 = "AND " + where1;
            }

            // Covers returned cheques (IsRCHQ 'T') on payments and refunds dated before the start,
            // where the return falls inside the period or after @EndDate. Payment detail amounts
            // are negative and refund detail amounts positive, matching the documents they came
            // from.
            string subSQL1 = "SELECT A.DebtorCode, A.DocKey, A.DocKey AS SourceDocKey, A.DocNo, A.DocDate, A.Description, A.CurrencyCode, -B.DebtorPaymentAmt AS Amount, DocType = '2OR', DocTypeString = 'OR' " +
                "FROM ARPayment A INNER JOIN ARPaymentDTL B ON A.DocKey = B.DocKey INNER JOIN Debtor ON A.DebtorCode = Debtor.AccNo " +
                "WHERE A.DocDate < @StartDate AND B.RCHQDate >= @StartDate AND B.RCHQDate <= @EndDate AND B.IsRCHQ = 'T' AND A.Cancelled = 'F' " + where1 + "UNION ALL " +
                "SELECT A.DebtorCode, A.DocKey, A.DocKey AS SourceDocKey, A.DocNo, A.DocDate, A.Description, A.CurrencyCode, B.DebtorPaymentAmt AS Amount, DocType = '4RF', DocTypeString = 'RF' " +
                "FROM ARRefund A INNER JOIN ARRefundDTL B ON A.DocKey = B.DocKey INNER JOIN Debtor ON A.DebtorCode = Debtor.AccNo " +
                "WHERE A.DocDate < @StartDate AND B.RCHQDate >= @StartDate AND B.RCHQDate <= @EndDate AND B.IsRCHQ = 'T' AND A.Cancelled = 'F' " + where1 + "UNION ALL " +
                "SELECT A.DebtorCode, A.DocKey, A.DocKey AS SourceDocKey, A.DocNo, A.DocDate, A.Description, A.CurrencyCode, -B.DebtorPaymentAmt AS Amount, DocType = '2OR', DocTypeString = 'OR' " +
                "FROM ARPayment A INNER JOIN ARPaymentDTL B ON A.DocKey = B.DocKey INNER JOIN Debtor ON A.DebtorCode = Debtor.AccNo " +
                "WHERE A.DocDate < @StartDate AND B.RCHQDate > @EndDate AND B.IsRCHQ = 'T' AND A.Cancelled = 'F' " + where1 + "UNION ALL " +
                "SELECT A.DebtorCode, A.DocKey, A.DocKey AS SourceDocKey, A.DocNo, A.DocDate, A.Description, A.CurrencyCode, B.DebtorPaymentAmt AS Amount, DocType = '4RF', DocTypeString = 'RF' " +
                "FROM ARRefund A INNER JOIN ARRefundDTL B ON A.DocKey = B.DocKey INNER JOIN Debtor ON A.DebtorCode = Debtor.AccNo " +
                "WHERE A.DocDate < @StartDate AND B.RCHQDate > @EndDate AND B.IsRCHQ = 'T' AND A.Cancelled = 'F' " + where1;
			
			myCommand1.CommandText = subSQL1;
			myCommand1.CommandTimeout  = myCommandTimeOut;

			// The connection opens only here, after all four command texts are built, and the
			// finally block closes it after the last Fill or on error.
			try
			{
				myConnection.Open();

				// Each command needs its own parameter objects, so both dates are added to every
				// command, even those whose text only uses @StartDate.
				myCommand.Parameters.AddWithValue("@StartDate", myStartDate);
				myCommand0.Parameters.AddWithValue("@StartDate", myStartDate);
				myCommand01.Parameters.AddWithValue("@StartDate", myStartDate);
				myCommand1.Parameters.AddWithValue("@StartDate", myStartDate);

				myCommand.Parameters.AddWithValue("@EndDate", myEndDate);
				myCommand0.Parameters.AddWithValue("@EndDate", myEndDate);
				myCommand01.Parameters.AddWithValue("@EndDate", myEndDate);
				myCommand1.Parameters.AddWithValue("@EndDate", myEndDate);

				SqlDataAdapter myDA = new SqlDataAdapter(myCommand);
				SqlDataAdapter myDA0 = new SqlDataAdapter(myCommand0);
				SqlDataAdapter myDA01 = new SqlDataAdapter(myCommand01);
				SqlDataAdapter myDA1 = new SqlDataAdapter(myCommand1);   
			
				// All four fills append to the same table in this order. Columns absent from one
				// result set, such as DisplayTerm, DueDate or RefNo2, are left null for that set's
				// rows.
				myDA.Fill(dsDebtorStatement, MASTER_OPEN_ITEM_TABLE_NAME);
				myDA0.Fill(dsDebtorStatement, MASTER_OPEN_ITEM_TABLE_NAME);
				myDA01.Fill(dsDebtorStatement, MASTER_OPEN_ITEM_TABLE_NAME);
				myDA1.Fill(dsDebtorStatement, MASTER_OPEN_ITEM_TABLE_NAME);
			}
			catch(SqlException myException)
			{
				DataError.HandleSqlException(myException);
			}
			finally
			{
				myConnection.Close();
				myConnection.Dispose();
			}
		}

		protected override void QueryOpenItemKnockOff()
		{	
			SqlConnection myConnection = new SqlConnection(myDBSetting.ConnectionString);
			SqlCommand myCommand = new SqlCommand(); 
			myCommand.Connection = myConnection; 

            // Alias C is the invoice or debit note being knocked off, so the user restriction here
            // follows that document's agent.
            string where = GetWhereSql(myCommand, "C.SalesAgent");
            if (where.Length != 0)
            {
                where = "AND " + where;
            }

            // Credit notes and contras applied to invoices or debit notes, with GainLossDate
            // between @StartDate and @EndDate inclusive.
            string subSQL = "SELECT A.DebtorCode, A.DocKey, A.DocKey AS SourceDocKey, A.DocNo, A.RefNo2, A.DocDate, A.Description, A.CurrencyCode, -B.Amount AS Amount, B.KnockOffDocKey, B.KnockOffDocType, DocType = '3CN', DocTypeString = 'CN' " +
                "FROM ARCN A INNER JOIN ARCNKnockOff B ON A.DocKey = B.DocKey INNER JOIN ARInvoice C ON C.DocKey = B.KnockOffDocKey " +
                "INNER JOIN Debtor ON A.DebtorCode = Debtor.AccNo " +
                "WHERE A.DocDate < @StartDate AND B.GainLossDate >= @StartDate AND B.GainLossDate <= @EndDate AND A.Cancelled = 'F' " + where + "UNION ALL " +
                "SELECT A.DebtorCode, A.DocKey, A.DocKey AS SourceDocKey, A.DocNo, A.RefNo2, A.DocDate, A.Description, A.CurrencyCode, -B.Amount AS Amount, B.KnockOffDocKey, B.KnockOffDocType, DocType = '3CN', DocTypeString = 'CN' " +
                "FROM ARCN A INNER JOIN ARCNKnockOff B ON A.DocKey = B.DocKey INNER JOIN ARDN C ON C.DocKey = B.KnockOffDocKey " +
                "INNER JOIN Debtor ON A.DebtorCode = Debtor.AccNo " +
                "WHERE A.DocDate < @StartDate AND B.GainLossDate >= @StartDate AND B.GainLossDate <= @EndDate AND A.Cancelled = 'F' " + where + "UNION ALL " +
                "SELECT A.DebtorCode, A.DocKey, A.DocKey AS SourceDocKey, A.DocNo, A.RefNo2, A.DocDate, A.Description, A.CurrencyCode, -B.Amount AS Amount, B.KnockOffDocKey, B.KnockOffDocType, DocType = '5CON', DocTypeString = 'CON' " +
               "FROM ARAPContra A INNER JOIN ARContraKnockOff B ON A.DocKey = B.DocKey INNER JOIN ARInvoice C ON C.DocKey = B.KnockOffDocKey " +
                "INNER JOIN Debtor ON A.DebtorCode = Debtor.AccNo " +
                "WHERE A.DocDate < @StartDate AND B.GainLossDate >= @StartDate AND B.GainLossDate <= @EndDate AND A.Cancelled = 'F' " + where + "UNION ALL " +
                "SELECT A.DebtorCode, A.DocKey, A.DocKey AS SourceDocKey, A.DocNo, A.RefNo2, A.DocDate, A.Description, A.CurrencyCode, -B.Amount AS Amount, B.KnockOffDocKey, B.KnockOffDocType, DocType = '5CON', DocTypeString = 'CON' " +
                "FROM ARAPContra A INNER JOIN ARContraKnockOff B ON A.DocKey = B.DocKey INNER JOIN ARDN C ON C.DocKey = B.KnockOffDocKey " +
                "INNER JOIN Debtor ON A.DebtorCode = Debtor.AccNo " +
                "WHERE A.DocDate < @StartDate AND B.GainLossDate >= @StartDate AND B.GainLossDate <= @EndDate AND A.Cancelled = 'F' " + where;
			
			myCommand.CommandText = subSQL;
			myCommand.CommandTimeout  = myCommandTimeOut;
			
			SqlCommand myCommand0 = new SqlCommand(); 
			myCommand0.Connection = myConnection;
            string salesAgentColumnName = "Debtor.SalesAgent";
            // where0 restricts by the debtor's agent and is used for the refund SELECTs below,
            // where C is a payment or credit note.
            string where0 = GetWhereSql(myCommand0, salesAgentColumnName);
            if (where0.Length != 0)
            {
                where0 = "AND " + where0;
            }

            // where1 applies the restriction to C.SalesAgent for the payment SELECTs, where C is
            // the invoice or debit note being settled.
            string where1 = GetWhereSql(new SqlCommand(), "C.SalesAgent");
            if (where1.Length != 0)
            {
                where1 = "AND " + where1;
            }

            // Payments knocked off invoices or debit notes, and refunds knocked off payments or
            // credit notes, all inside the period. DISTINCT removes identical rows within each
            // SELECT.
            string subSQL0 = "SELECT DISTINCT A.DebtorCode, A.DocKey, A.DocKey AS SourceDocKey, A.DocNo, A.DocDate, A.Description, A.CurrencyCode, -B.Amount AS Amount, B.KnockOffDocKey, B.KnockOffDocType, DocType = '2OR', DocTypeString = 'OR' " +
                "FROM ARPayment A INNER JOIN ARPaymentKnockOff B ON A.DocKey = B.DocKey INNER JOIN ARInvoice C ON C.DocKey = B.KnockOffDocKey " +
                "INNER JOIN Debtor ON A.DebtorCode = Debtor.AccNo " +
                "WHERE A.DocDate < @StartDate AND B.GainLossDate >= @StartDate AND B.GainLossDate <= @EndDate AND A.Cancelled = 'F' " + where1 + "UNION ALL " +
                "SELECT DISTINCT A.DebtorCode, A.DocKey, A.DocKey AS SourceDocKey, A.DocNo, A.DocDate, A.Description, A.CurrencyCode, -B.Amount AS Amount, B.KnockOffDocKey, B.KnockOffDocType, DocType = '2OR', DocTypeString = 'OR' " +
                "FROM ARPayment A INNER JOIN ARPaymentKnockOff B ON A.DocKey = B.DocKey INNER JOIN ARDN C ON C.DocKey = B.KnockOffDocKey " +
                "INNER JOIN Debtor ON A.DebtorCode = Debtor.AccNo " +
                "WHERE A.DocDate < @StartDate AND B.GainLossDate >= @StartDate AND B.GainLossDate <= @EndDate AND A.Cancelled = 'F' " + where1 + "UNION ALL " +
                "SELECT DISTINCT A.DebtorCode, A.DocKey, A.DocKey AS SourceDocKey, A.DocNo, A.DocDate, A.Description, A.CurrencyCode, B.Amount AS Amount, B.KnockOffDocKey, B.KnockOffDocType, DocType = '4RF', DocTypeString = 'RF' " +
                "FROM ARRefund A INNER JOIN ARRefundKnockOff B ON A.DocKey = B.DocKey INNER JOIN ARPayment C ON C.DocKey = B.KnockOffDocKey " +
                "INNER JOIN Debtor ON A.DebtorCode = Debtor.AccNo " +
                "WHERE A.DocDate < @StartDate AND B.GainLossDate >= @StartDate AND B.GainLossDate <= @EndDate AND A.Cancelled = 'F' " + where0 + "UNION ALL " +
                "SELECT DISTINCT A.DebtorCode, A.DocKey, A.DocKey AS SourceDocKey, A.DocNo, A.DocDate, A.Description, A.CurrencyCode, B.Amount AS Amount, B.KnockOffDocKey, B.KnockOffDocType, DocType = '4RF', DocTypeString = 'RF' " +
                "FROM ARRefund A INNER JOIN ARRefundKnockOff B ON A.DocKey = B.DocKey INNER JOIN ARCN C ON C.DocKey = B.KnockOffDocKey " +
                "INNER JOIN Debtor ON A.DebtorCode = Debtor.AccNo " +
                "WHERE A.DocDate < @StartDate AND B.GainLossDate >= @StartDate AND B.GainLossDate <= @EndDate AND A.Cancelled = 'F' " + where0;
			
			myCommand0.CommandText = subSQL0;
			myCommand0.CommandTimeout  = myCommandTimeOut;

			try
			{
				myConnection.Open();

				myCommand.Parameters.AddWithValue("@StartDate", myStartDate);
				myCommand.Parameters.AddWithValue("@EndDate", myEndDate);

				SqlDataAdapter myDA = new SqlDataAdapter(myCommand);
			
				myCommand0.Parameters.AddWithValue("@StartDate", myStartDate);
				myCommand0.Parameters.AddWithValue("@EndDate", myEndDate);

				SqlDataAdapter myDA0 = new SqlDataAdapter(myCommand0);

				// Both results append to the master knock-off table, credit notes and contras
				// first.
				myDA.Fill(dsDebtorStatement, MASTER_KNOCKOFF_TABLE_NAME);
				myDA0.Fill(dsDebtorStatement, MASTER_KNOCKOFF_TABLE_NAME);
			}
			catch(SqlException myException)
			{
				DataError.HandleSqlException(myException);
			}
			finally
			{
				myConnection.Close();
				myConnection.Dispose();
			}
		}

		protected override void QueryMainTransaction()
		{	
			SqlConnection myConnection = new SqlConnection(myDBSetting.ConnectionString);

			SqlCommand myCommand = new SqlCommand(); 
			myCommand.Connection = myConnection; 
		
			// The first command filters on the document's own SalesAgent; the other four use the
			// debtor's agent.
			string where = GetWhereSql(myCommand, "A.SalesAgent");
            if (where.Length != 0)
            {
                where = "AND " + where;
            }

			// Every command gets its own GetWhereSql call, so each carries its own filter
			// parameters.
			SqlCommand myCommand1 = new SqlCommand(); 
			myCommand1.Connection = myConnection;
            string salesAgentColumnName = "Debtor.SalesAgent";
            string where1 = GetWhereSql(myCommand1, salesAgentColumnName);

            if (where1.Length != 0)
            {
                where1 = "AND " + where1;
            }

			SqlCommand myCommand3 = new SqlCommand();
			myCommand3.Connection = myConnection;
            salesAgentColumnName = "Debtor.SalesAgent";
            string where3 = GetWhereSql(myCommand3, salesAgentColumnName);

            if (where3.Length != 0)
            {
                where3 = "AND " + where3;
            }

			SqlCommand myCommand2 = new SqlCommand();
			myCommand2.Connection = myConnection;
            salesAgentColumnName = "Debtor.SalesAgent";
            string where2 = GetWhereSql(myCommand2, salesAgentColumnName);            

            if (where2.Length != 0)
            {
                where2 = "AND " + where2;
            }

			SqlCommand myCommand4 = new SqlCommand();
			myCommand4.Connection = myConnection;
            salesAgentColumnName = "Debtor.SalesAgent";
            string where4 = GetWhereSql(myCommand4, salesAgentColumnName);            

            if (where4.Length != 0)
            {
                where4 = "AND " + where4;
            }

            // Invoices and debit notes in the period at their full NetTotal. Zero-value documents
            // are left out here and loaded by QueryZeroNetTotal instead.
            string subSQL = "SELECT A.DebtorCode, A.DocKey, A.DocKey AS SourceDocKey, A.DocNo, A.RefNo2, A.DocDate, A.DisplayTerm, A.DueDate, A.Description, A.CurrencyCode, NetTotal AS Amount, A.SalesAgent, DocType = '0IN', DocTypeString = 'IN' " +
                "FROM ARInvoice A INNER JOIN Debtor ON A.DebtorCode = Debtor.AccNo WHERE A.DocDate >= @StartDate AND A.DocDate <= @EndDate AND A.NetTotal != 0 AND A.Cancelled = 'F' " + where + "UNION ALL " +
                "SELECT A.DebtorCode, A.DocKey, A.DocKey AS SourceDocKey, A.DocNo, A.RefNo2, A.DocDate, A.DisplayTerm, A.DueDate, A.Description, A.CurrencyCode, NetTotal AS Amount, A.SalesAgent, DocType = '1DN', DocTypeString  = 'DN' " +
                "FROM ARDN A INNER JOIN Debtor ON A.DebtorCode = Debtor.AccNo WHERE A.DocDate >= @StartDate AND A.DocDate <= @EndDate AND A.NetTotal != 0 AND A.Cancelled = 'F' " + where;

			myCommand.CommandText = subSQL; 
			myCommand.CommandTimeout = myCommandTimeOut;
			
			// Payments, credit notes, refunds and contras in the period, each at its unapplied
			// remainder. Example: a payment of 1000 with 600 knocked off gives -400, and a fully
			// knocked-off payment gives no row. RefNo2 is returned as NULL for payments and
			// refunds so all four SELECTs have the same columns.
			string subSQL1 = "SELECT A.DebtorCode, A.DocKey, A.DocKey AS SourceDocKey, A.DocNo, NULL AS RefNo2, A.DocDate, A.Description, A.CurrencyCode, -(A.PaymentAmt - A.KnockOffAmt) AS Amount, DocType = '2OR', DocTypeString  = 'OR' " +
                "FROM ARPayment A INNER JOIN Debtor ON A.DebtorCode = Debtor.AccNo WHERE A.DocDate >= @StartDate AND A.DocDate <= @EndDate AND (A.PaymentAmt - A.KnockOffAmt) > 0 AND A.Cancelled = 'F' " +
                where1 + "UNION ALL " +
                "SELECT A.DebtorCode, A.DocKey, A.DocKey AS SourceDocKey, A.DocNo, A.RefNo2, A.DocDate, A.Description, A.CurrencyCode, -(A.NetTotal - A.KnockOffAmt) AS Amount, DocType = '3CN', DocTypeString = 'CN' " +
                "FROM ARCN A INNER JOIN Debtor ON A.DebtorCode = Debtor.AccNo WHERE A.DocDate >= @StartDate AND A.DocDate <= @EndDate AND (A.NetTotal - A.KnockOffAmt) > 0 AND A.Cancelled = 'F' " + 
                where1 + "UNION ALL " +
                "SELECT A.DebtorCode, A.DocKey, A.DocKey AS SourceDocKey, A.DocNo, NULL AS RefNo2, A.DocDate, A.Description, A.CurrencyCode, (A.PaymentAmt - A.KnockOffAmt) AS Amount, DocType = '4RF', DocTypeString = 'RF' " +
                "FROM ARRefund A INNER JOIN Debtor ON A.DebtorCode = Debtor.AccNo WHERE A.DocDate >= @StartDate AND A.DocDate <= @EndDate AND (A.PaymentAmt - A.KnockOffAmt) > 0 AND A.Cancelled = 'F' " + 
                where1 + "UNION ALL " +
                "SELECT A.DebtorCode, A.DocKey, A.DocKey AS SourceDocKey, A.DocNo, A.RefNo2, A.DocDate, A.Description, A.CurrencyCode, -(A.NetTotal - A.ARKnockOffAmt) AS Amount, DocType = '5CON', DocTypeString = 'CON' " +
                "FROM ARAPContra A INNER JOIN Debtor ON A.DebtorCode = Debtor.AccNo WHERE A.DocDate >= @StartDate AND A.DocDate <= @EndDate AND (A.NetTotal - A.ARKnockOffAmt) > 0 AND A.Cancelled = 'F' " + 
                where1;

			myCommand1.CommandText = subSQL1;
			myCommand1.CommandTimeout = myCommandTimeOut;
			
			// Cheques returned inside the period. The payment detail amount appears positive,
			// reversing the earlier payment, and a refund's detail appears negative. Both carry
			// ChequeNo and RCHQDate.
			string subSQL2 = "SELECT A.DebtorCode, A.DocKey, A.DocKey AS SourceDocKey, A.DocNo, NULL AS RefNo2, A.DocDate, C.RCHQDate AS RCHQDate, A.Description, A.CurrencyCode, C.DebtorPaymentAmt AS Amount, C.ChequeNo, DocType = '6RCHQ', DocTypeString = 'RCHQ' " +
                "FROM ARPayment A INNER JOIN ARPaymentDTL C ON A.DocKey = C.DocKey INNER JOIN Debtor ON A.DebtorCode = Debtor.AccNo WHERE C.RCHQDate >= @StartDate AND C.RCHQDate <= @EndDate AND A.Cancelled = 'F' AND C.IsRCHQ = 'T' " + where2 + "UNION ALL " +
                "SELECT A.DebtorCode, A.DocKey, A.DocKey AS SourceDocKey, A.DocNo, NULL AS RefNo2, A.DocDate, C.RCHQDate AS RCHQDate, A.Description, A.CurrencyCode, -C.DebtorPaymentAmt AS Amount, C.ChequeNo, DocType = '7RFRQ', DocType = 'RFRQ' " +
                "FROM ARRefund A INNER JOIN ARRefundDTL C ON A.DocKey = C.DocKey INNER JOIN Debtor ON A.DebtorCode = Debtor.AccNo WHERE C.RCHQDate >= @StartDate AND C.RCHQDate <= @EndDate AND A.Cancelled = 'F' AND C.IsRCHQ = 'T' " +
                where2;
			
			myCommand2.CommandText = subSQL2;
			myCommand2.CommandTimeout = myCommandTimeOut;

			// Knock-offs by in-period payments, credit notes, refunds and contras whose
			// GainLossDate is after @EndDate. These are not yet applied at the statement end, so
			// they show as amounts against the paying document. Comma joins with the join
			// conditions in WHERE link the document, its knock-off row, the target document and
			// Debtor.
			string subSQL3 = "SELECT A.DebtorCode, A.DocKey, A.DocKey AS SourceDocKey, A.DocNo, NULL AS RefNo2, A.DocDate, A.Description, A.CurrencyCode, -C.Amount AS Amount, C.KnockOffDocKey, C.KnockOffDocType, DocType = '2OR', DocTypeString = 'OR' " +
                "FROM ARPayment A, ARPaymentKnockOff C, ARInvoice D, Debtor " +
                "WHERE A.DocDate >= @StartDate AND A.DocDate <= @EndDate AND C.DocKey = A.DocKey AND C.KnockOffDocKey = D.DocKey AND A.DebtorCode = Debtor.AccNo AND C.GainLossDate > @EndDate " + where3 + "UNION ALL " +
                "SELECT A.DebtorCode, A.DocKey, A.DocKey AS SourceDocKey, A.DocNo, NULL AS RefNo2, A.DocDate, A.Description, A.CurrencyCode, -C.Amount AS Amount, C.KnockOffDocKey, C.KnockOffDocType, DocType = '2OR', DocTypeString = 'OR' " +
                "FROM ARPayment A, ARPaymentKnockOff C, ARDN D, Debtor " +
                "WHERE A.DocDate >= @StartDate AND A.DocDate <= @EndDate AND C.DocKey = A.DocKey AND C.KnockOffDocKey = D.DocKey AND A.DebtorCode = Debtor.AccNo AND C.GainLossDate > @EndDate " + where3 + "UNION ALL " +
                "SELECT A.DebtorCode, A.DocKey, A.DocKey AS SourceDocKey, A.DocNo, A.RefNo2, A.DocDate, A.Description, A.CurrencyCode, -C.Amount AS Amount, C.KnockOffDocKey, C.KnockOffDocType, DocType = '3CN', DocTypeString = 'CN' " +
                "FROM ARCN A, ARCNKnockOff C, ARInvoice D, Debtor " +
                "WHERE A.DocDate >= @StartDate AND A.DocDate <= @EndDate AND C.DocKey = A.DocKey AND C.KnockOffDocKey = D.DocKey AND A.DebtorCode = Debtor.AccNo AND C.GainLossDate > @EndDate " + where3 + "UNION ALL " +
                "SELECT A.DebtorCode, A.DocKey, A.DocKey AS SourceDocKey, A.DocNo, A.RefNo2, A.DocDate, A.Description, A.CurrencyCode, -C.Amount AS Amount, C.KnockOffDocKey, C.KnockOffDocType, DocType = '3CN', DocTypeString = 'CN' " +
                "FROM ARCN A, ARCNKnockOff C, ARDN D, Debtor " +
                "WHERE A.DocDate >= @StartDate AND A.DocDate <= @EndDate AND C.DocKey = A.DocKey AND C.KnockOffDocKey = D.DocKey AND A.DebtorCode = Debtor.AccNo AND C.GainLossDate > @EndDate " + where3 + "UNION ALL " +
                "SELECT A.DebtorCode, A.DocKey, A.DocKey AS SourceDocKey, A.DocNo, NULL AS RefNo2, A.DocDate, A.Description, A.CurrencyCode, C.Amount AS Amount, C.KnockOffDocKey, C.KnockOffDocType, DocType = '4RF', DocTypeString = 'RF' " +
                "FROM ARRefund A, ARRefundKnockOff C, ARPayment D, Debtor " +
                "WHERE A.DocDate >= @StartDate AND A.DocDate <= @EndDate AND C.DocKey = A.DocKey AND C.KnockOffDocKey = D.DocKey AND A.DebtorCode = Debtor.AccNo AND C.GainLossDate > @EndDate " + where3 + "UNION ALL " +
                "SELECT A.DebtorCode, A.DocKey, A.DocKey AS SourceDocKey, A.DocNo, NULL AS RefNo2, A.DocDate, A.Description, A.CurrencyCode, C.Amount AS Amount, C.KnockOffDocKey, C.KnockOffDocType, DocType = '4RF', DocTypeString = 'RF' " +
                "FROM ARRefund A, ARRefundKnockOff C, ARCN D, Debtor " +
                "WHERE A.DocDate >= @StartDate AND A.DocDate <= @EndDate AND C.DocKey = A.DocKey AND C.KnockOffDocKey = D.DocKey AND A.DebtorCode = Debtor.AccNo AND C.GainLossDate > @EndDate  " + where3 + "UNION ALL " +
                "SELECT A.DebtorCode, A.DocKey, A.DocKey AS SourceDocKey, A.DocNo, A.RefNo2, A.DocDate, A.Description, A.CurrencyCode, -C.Amount AS Amount, C.KnockOffDocKey, C.KnockOffDocType, DocType = '5CON', DocTypeString = 'CON' " +
                "FROM ARAPContra A, ARContraKnockOff C, ARInvoice D, Debtor " +
                "WHERE A.DocDate >= @StartDate AND A.DocDate <= @EndDate AND C.DocKey = A.DocKey AND C.KnockOffDocKey = D.DocKey AND A.DebtorCode = Debtor.AccNo AND C.GainLossDate > @EndDate " + where3 + "UNION ALL " +
                "SELECT A.DebtorCode, A.DocKey, A.DocKey AS SourceDocKey, A.DocNo, A.RefNo2, A.DocDate, A.Description, A.CurrencyCode, -C.Amount AS Amount, C.KnockOffDocKey, C.KnockOffDocType, DocType = '5CON', DocTypeString = 'CON' " +
                "FROM ARAPContra A, ARContraKnockOff C, ARDN D, Debtor " +
                "WHERE A.DocDate >= @StartDate AND A.DocDate <= @EndDate AND C.DocKey = A.DocKey AND C.KnockOffDocKey = D.DocKey AND A.DebtorCode = Debtor.AccNo AND C.GainLossDate > @EndDate " + where3;
			
			myCommand3.CommandText = subSQL3;
			myCommand3.CommandTimeout = myCommandTimeOut;

			// Payments and refunds in the period whose cheques were returned after @EndDate, with
			// the detail amount and cheque number, signed like the document.
			string subSQL4 = "SELECT A.DebtorCode, A.DocKey, A.DocKey AS SourceDocKey, A.DocNo, NULL AS RefNo2, A.DocDate, A.Description , A.CurrencyCode, -C.DebtorPaymentAmt AS Amount, C.ChequeNo, DocType = '2OR', DocTypeString = 'OR' " +
                "FROM ARPayment A INNER JOIN ARPaymentDTL C ON A.DocKey = C.DocKey INNER JOIN Debtor ON A.DebtorCode = Debtor.AccNo " +
                "WHERE A.DocDate >= @StartDate AND A.DocDate <= @EndDate AND C.RCHQDate > @EndDate AND A.Cancelled = 'F' AND C.IsRCHQ = 'T' " + where4 + "UNION ALL " +
                "SELECT A.DebtorCode, A.DocKey, A.DocKey AS SourceDocKey, A.DocNo, NULL AS RefNo2, A.DocDate, A.Description , A.CurrencyCode, C.DebtorPaymentAmt AS Amount, C.ChequeNo, DocType = '4RF', DocTypeString = 'RF' " +
                "FROM ARRefund A INNER JOIN ARRefundDTL C ON A.DocKey = C.DocKey INNER JOIN Debtor ON A.DebtorCode = Debtor.AccNo " +
                "WHERE A.DocDate >= @StartDate AND A.DocDate <= @EndDate AND C.RCHQDate > @EndDate AND A.Cancelled = 'F' AND C.IsRCHQ = 'T' " + where4;
			
			myCommand4.CommandText = subSQL4;
			myCommand4.CommandTimeout = myCommandTimeOut;
			
			try
			{
				// Each command is filled right after its dates are bound, in order, into tables
				// one to five.
				myConnection.Open();

				myCommand.Parameters.AddWithValue("@StartDate", myStartDate);
				myCommand.Parameters.AddWithValue("@EndDate", myEndDate);

				SqlDataAdapter myDA = new SqlDataAdapter(myCommand);
				myDA.Fill(dsDebtorStatement, MASTER_MAIN_TRANS1_TABLE_NAME);
			
				myCommand1.Parameters.AddWithValue("@StartDate", myStartDate);
				myCommand1.Parameters.AddWithValue("@EndDate", myEndDate);

				SqlDataAdapter myDA1 = new SqlDataAdapter(myCommand1);
				myDA1.Fill(dsDebtorStatement, MASTER_MAIN_TRANS2_TABLE_NAME);
			
				myCommand2.Parameters.AddWithValue("@StartDate", myStartDate);
				myCommand2.Parameters.AddWithValue("@EndDate", myEndDate);

				SqlDataAdapter myDA2 = new SqlDataAdapter(myCommand2);
				myDA2.Fill(dsDebtorStatement, MASTER_MAIN_TRANS3_TABLE_NAME);
			
				myCommand3.Parameters.AddWithValue("@StartDate", myStartDate);
				myCommand3.Parameters.AddWithValue("@EndDate", myEndDate);

				SqlDataAdapter myDA3 = new SqlDataAdapter(myCommand3);
				myDA3.Fill(dsDebtorStatement, MASTER_MAIN_TRANS4_TABLE_NAME);

				myCommand4.Parameters.AddWithValue("@StartDate", myStartDate);
				myCommand4.Parameters.AddWithValue("@EndDate", myEndDate);

				SqlDataAdapter myDA4 = new SqlDataAdapter(myCommand4);
				myDA4.Fill(dsDebtorStatement, MASTER_MAIN_TRANS5_TABLE_NAME);
			}
			catch(SqlException myException)
			{
				DataError.HandleSqlException(myException);
			}
			finally
			{
				myConnection.Close();
				myConnection.Dispose();
			}
		}	

		protected override void QueryPaymentTransaction()
		{	
			SqlConnection myConnection = new SqlConnection(myDBSetting.ConnectionString);

			SqlCommand myCommand = new SqlCommand(); 
			myCommand.Connection = myConnection; 
			
			// Alias C is the invoice or debit note being settled, so the restriction follows that
			// document's agent.
			string where = GetWhereSql(myCommand, "C.SalesAgent");
            if (where.Length != 0)
            {
                where = "AND " + where;
            }

			SqlCommand myCommand1 = new SqlCommand(); 
			myCommand1.Connection = myConnection;	
            string salesAgentColumnName = "Debtor.SalesAgent";
            string where1 = GetWhereSql(myCommand1, salesAgentColumnName);            

            if (where1.Length != 0)
            {
                where1 = "AND " + where1;
            }


			// where2 is used in the contra SELECTs, where C is again the invoice or debit note.
			string where2 = GetWhereSql(new SqlCommand(), "C.SalesAgent");
            if (where2.Length != 0)
            {
                where2 = "AND " + where2;
            }

			SqlCommand myCommand3 = new SqlCommand(); 
			myCommand3.Connection = myConnection;
            salesAgentColumnName = "Debtor.SalesAgent";
            string where3 = GetWhereSql(myCommand3, salesAgentColumnName);
            if (where3.Length != 0)
            {
                where3 = "AND " + where3;
            }


            // In the third query the target document is aliased D, so its agent column is
            // D.SalesAgent.
            salesAgentColumnName = "D.SalesAgent";
            string where5 = GetWhereSql(new SqlCommand(), salesAgentColumnName);

            if (where5.Length != 0)
            {
                where5 = "AND " + where5;
            }


            // The joins with the detail tables B (payment or credit note lines) repeat each
            // knock-off once per detail line. No B column is selected, so DISTINCT folds those
            // repeats back to one row per knock-off.
            string subSQL = "SELECT DISTINCT A.DebtorCode, A.DocKey, A.DocKey AS SourceDocKey, A.DocNo, NULL AS RefNo2, A.DocDate, A.Description, A.CurrencyCode, -D.Amount AS Amount, D.KnockOffDocKey, D.KnockOffDocType, DocType = '2OR', DocTypeString = 'OR' " +
                "FROM ARPayment A, ARPaymentDTL B, ARInvoice C, ARPaymentKnockOff D, Debtor " +
                "WHERE A.DocDate >= @StartDate AND A.DocDate <= @EndDate AND A.DocKey = D.DocKey AND A.DocKey = B.DocKey AND D.KnockOffDocKey = C.DocKey " +
                "AND C.DocDate >= @StartDate AND C.DocDate <= @EndDate AND D.GainLossDate >= @StartDate AND D.GainLossDate <= @EndDate AND A.DebtorCode = Debtor.AccNo " + where + "UNION ALL " +
                "SELECT DISTINCT A.DebtorCode, A.DocKey, A.DocKey AS SourceDocKey, A.DocNo, NULL AS RefNo2, A.DocDate, A.Description, A.CurrencyCode, -D.Amount AS Amount, D.KnockOffDocKey, D.KnockOffDocType, DocType = '2OR', DocTypeString = 'OR' " +
                "FROM ARPayment A, ARPaymentDTL B, ARDN C, ARPaymentKnockOff D, Debtor " +
                "WHERE A.DocDate >= @StartDate AND A.DocDate <= @EndDate AND A.DocKey = D.DocKey AND A.DocKey = B.DocKey AND D.KnockOffDocKey = C.DocKey " +
                "AND C.DocDate >= @StartDate AND C.DocDate <= @EndDate AND D.GainLossDate >= @StartDate AND D.GainLossDate <= @EndDate AND A.DebtorCode = Debtor.AccNo " + where + "UNION ALL " +
                "SELECT DISTINCT A.DebtorCode, A.DocKey, A.DocKey AS SourceDocKey, A.DocNo, A.RefNo2, A.DocDate, A.Description, A.CurrencyCode, -D.Amount AS Amount, D.KnockOffDocKey, D.KnockOffDocType, DocType = '3CN', DocTypeString = 'CN' " +
                "FROM ARCN A, ARCNDTL B, ARInvoice C, ARCNKnockOff D, Debtor " +
                "WHERE A.DocDate >= @StartDate AND A.DocDate <= @EndDate AND A.DocKey = D.DocKey AND A.DocKey = B.DocKey AND D.KnockOffDocKey = C.DocKey " +
                "AND C.DocDate >= @StartDate AND C.DocDate <= @EndDate AND D.GainLossDate >= @StartDate AND D.GainLossDate <= @EndDate AND A.DebtorCode = Debtor.AccNo " + where + "UNION ALL " +
                "SELECT DISTINCT A.DebtorCode, A.DocKey, A.DocKey AS SourceDocKey, A.DocNo, A.RefNo2, A.DocDate, A.Description, A.CurrencyCode, -D.Amount AS Amount, D.KnockOffDocKey, D.KnockOffDocType, DocType = '3CN', DocTypeString = 'CN' " +
                "FROM ARCN A, ARCNDTL B, ARDN C, ARCNKnockOff D, Debtor " +
                "WHERE A.DocDate >= @StartDate AND A.DocDate <= @EndDate AND A.DocKey = D.DocKey AND A.DocKey = B.DocKey AND D.KnockOffDocKey = C.DocKey " +
                "AND C.DocDate >= @StartDate AND C.DocDate <= @EndDate AND D.GainLossDate >= @StartDate AND D.GainLossDate <= @EndDate AND A.DebtorCode = Debtor.AccNo " + where;
			
			myCommand.CommandText = subSQL;
			myCommand.CommandTimeout = myCommandTimeOut;

            // Refunds applied to payments or credit notes, and contras applied to invoices or
            // debit notes, with the target dated inside the period. Contras have no detail table
            // in the join, so they do not repeat.
            string subSQL1 = "SELECT DISTINCT A.DebtorCode, A.DocKey, A.DocKey AS SourceDocKey, A.DocNo, NULL AS RefNo2, A.DocDate, A.Description, A.CurrencyCode, D.Amount AS Amount, D.KnockOffDocKey, D.KnockOffDocType, DocType = '4RF', DocTypeString = 'RF' " +
                "FROM ARRefund A, ARRefundDTL B, ARPayment C, ARRefundKnockOff D, Debtor " +
                "WHERE A.DocDate >= @StartDate AND A.DocDate <= @EndDate AND A.DocKey = D.DocKey AND A.DocKey = B.DocKey AND D.KnockOffDocKey = C.DocKey " +
                "AND C.DocDate >= @StartDate AND C.DocDate <= @EndDate AND D.GainLossDate >= @StartDate AND D.GainLossDate <= @EndDate AND A.DebtorCode = Debtor.AccNo " + where1 + "UNION ALL " +
                "SELECT DISTINCT A.DebtorCode, A.DocKey, A.DocKey AS SourceDocKey, A.DocNo, NULL AS RefNo2, A.DocDate, A.Description, A.CurrencyCode, D.Amount AS Amount, D.KnockOffDocKey, D.KnockOffDocType, DocType = '4RF', DocTypeString = 'RF' " +
                "FROM ARRefund A, ARRefundDTL B, ARCN C, ARRefundKnockOff D, Debtor " +
                "WHERE A.DocDate >= @StartDate AND A.DocDate <= @EndDate AND A.DocKey = D.DocKey AND A.DocKey = B.DocKey AND D.KnockOffDocKey = C.DocKey " +
                "AND C.DocDate >= @StartDate AND C.DocDate <= @EndDate AND D.GainLossDate >= @StartDate AND D.GainLossDate <= @EndDate AND A.DebtorCode = Debtor.AccNo " + where1 + "UNION ALL " +
                "SELECT DISTINCT A.DebtorCode, A.DocKey, A.DocKey AS SourceDocKey, A.DocNo, A.RefNo2, A.DocDate, A.Description, A.CurrencyCode, -D.Amount AS Amount, D.KnockOffDocKey, D.KnockOffDocType, DocType = '5CON', DocTypeString = 'CON' " +
                "FROM ARAPContra A, ARInvoice C, ARContraKnockOff D, Debtor " +
                "WHERE A.DocDate >= @StartDate AND A.DocDate <= @EndDate AND A.DocKey = D.DocKey AND D.KnockOffDocKey = C.DocKey " +
                "AND C.DocDate >= @StartDate AND C.DocDate <= @EndDate AND D.GainLossDate >= @StartDate AND D.GainLossDate <= @EndDate AND A.DebtorCode = Debtor.AccNo " + where2 + "UNION ALL " +
                "SELECT DISTINCT A.DebtorCode, A.DocKey, A.DocKey AS SourceDocKey, A.DocNo, A.RefNo2, A.DocDate, A.Description, A.CurrencyCode, -D.Amount AS Amount, D.KnockOffDocKey, D.KnockOffDocType, DocType = '5CON', DocType = 'CON' " +
                "FROM ARAPContra A, ARDN C, ARContraKnockOff D, Debtor " +
                "WHERE A.DocDate >= @StartDate AND A.DocDate <= @EndDate AND A.DocKey = D.DocKey AND D.KnockOffDocKey = C.DocKey " +
                "AND C.DocDate >= @StartDate AND C.DocDate <= @EndDate AND D.GainLossDate >= @StartDate AND D.GainLossDate <= @EndDate AND A.DebtorCode = Debtor.AccNo " +
                where2;

			myCommand1.CommandText = subSQL1;
			myCommand1.CommandTimeout = myCommandTimeOut;

			// Knock-offs inside the period whose target document D is dated before @StartDate, so
			// they settle brought-forward items. Refund SELECTs use where3 on the debtor's agent;
			// the rest use where5 on the target's agent.
			string subSQL2 =  "SELECT A.DebtorCode, A.DocKey, A.DocKey AS SourceDocKey, A.DocNo, NULL AS RefNo2, A.DocDate, A.Description, A.CurrencyCode, -C.Amount AS Amount, C.KnockOffDocKey, C.KnockOffDocType, DocType = '2OR', DocTypeString = 'OR' " +
                "FROM ARPayment A, ARPaymentKnockOff C, ARInvoice D, Debtor WHERE A.DocDate >= @StartDate AND A.DocDate <= @EndDate AND C.GainLossDate >= @StartDate AND C.GainLossDate <= @EndDate " +
                "AND C.DocKey = A.DocKey AND C.KnockOffDocKey = D.DocKey AND D.DocDate < @StartDate AND A.DebtorCode = Debtor.AccNo " + where5 + "UNION ALL " +
                "SELECT A.DebtorCode, A.DocKey, A.DocKey AS SourceDocKey, A.DocNo, NULL AS RefNo2, A.DocDate, A.Description, A.CurrencyCode, -C.Amount AS Amount, C.KnockOffDocKey, C.KnockOffDocType, DocType = '2OR', DocTypeString = 'OR' " +
                "FROM ARPayment A, ARPaymentKnockOff C, ARDN D, Debtor WHERE A.DocDate >= @StartDate AND A.DocDate <= @EndDate AND C.GainLossDate >= @StartDate AND C.GainLossDate <= @EndDate " +
                "AND C.DocKey = A.DocKey AND C.KnockOffDocKey = D.DocKey AND D.DocDate < @StartDate AND A.DebtorCode = Debtor.AccNo " + where5 + "UNION ALL " +
                "SELECT A.DebtorCode, A.DocKey, A.DocKey AS SourceDocKey, A.DocNo, A.RefNo2, A.DocDate, A.Description, A.CurrencyCode, -C.Amount AS Amount, C.KnockOffDocKey, C.KnockOffDocType, DocType = '3CN', DocTypeString = 'CN' " +
                "FROM ARCN A, ARCNKnockOff C, ARInvoice D, Debtor WHERE A.DocDate >= @StartDate AND A.DocDate <= @EndDate AND C.GainLossDate >= @StartDate AND C.GainLossDate <= @EndDate " +
                "AND C.DocKey = A.DocKey AND C.KnockOffDocKey = D.DocKey AND D.DocDate < @StartDate AND A.DebtorCode = Debtor.AccNo " + where5 + "UNION ALL " +
                "SELECT A.DebtorCode, A.DocKey, A.DocKey AS SourceDocKey, A.DocNo, A.RefNo2, A.DocDate, A.Description, A.CurrencyCode, -C.Amount AS Amount, C.KnockOffDocKey, C.KnockOffDocType, DocType = '3CN', DocTypeString = 'CN' " +
                "FROM ARCN A, ARCNKnockOff C, ARDN D, Debtor WHERE A.DocDate >= @StartDate AND A.DocDate <= @EndDate AND C.GainLossDate >= @StartDate AND C.GainLossDate <= @EndDate " +
                "AND C.DocKey = A.DocKey AND C.KnockOffDocKey = D.DocKey AND D.DocDate < @StartDate AND A.DebtorCode = Debtor.AccNo " + where5 + "UNION ALL " +
                "SELECT A.DebtorCode, A.DocKey, A.DocKey AS SourceDocKey, A.DocNo, NULL AS RefNo2, A.DocDate, A.Description, A.CurrencyCode, C.Amount AS Amount, C.KnockOffDocKey, C.KnockOffDocType, DocType = '4RF', DocTypeString = 'RF' " +
                "FROM ARRefund A, ARRefundKnockOff C, ARPayment D, Debtor WHERE A.DocDate >= @StartDate AND A.DocDate <= @EndDate AND C.GainLossDate >= @StartDate AND C.GainLossDate <= @EndDate " +
                "AND C.DocKey = A.DocKey AND C.KnockOffDocKey = D.DocKey AND D.DocDate < @StartDate AND A.DebtorCode = Debtor.AccNo " + where3 + "UNION ALL " +
                "SELECT A.DebtorCode, A.DocKey, A.DocKey AS SourceDocKey, A.DocNo, NULL AS RefNo2, A.DocDate, A.Description, A.CurrencyCode, C.Amount AS Amount, C.KnockOffDocKey, C.KnockOffDocType, DocType = '4RF', DocTypeString = 'RF' " +
                "FROM ARRefund A, ARRefundKnockOff C, ARCN D, Debtor WHERE A.DocDate >= @StartDate AND A.DocDate <= @EndDate AND C.GainLossDate >= @StartDate AND C.GainLossDate <= @EndDate " +
                "AND C.DocKey = A.DocKey AND C.KnockOffDocKey = D.DocKey AND D.DocDate < @StartDate AND A.DebtorCode = Debtor.AccNo " + where3 + "UNION ALL " +
                "SELECT A.DebtorCode, A.DocKey, A.DocKey AS SourceDocKey, A.DocNo, A.RefNo2, A.DocDate, A.Description, A.CurrencyCode, -C.Amount AS Amount, C.KnockOffDocKey, C.KnockOffDocType, DocType = '5CON', DocTypeString = 'CON' " +
                "FROM ARAPContra A, ARContraKnockOff C, ARInvoice D, Debtor WHERE A.DocDate >= @StartDate AND A.DocDate <= @EndDate AND C.GainLossDate >= @StartDate AND C.GainLossDate <= @EndDate " +
                "AND C.DocKey = A.DocKey AND C.KnockOffDocKey = D.DocKey AND D.DocDate < @StartDate AND A.DebtorCode = Debtor.AccNo " + where5 + "UNION ALL " +
                "SELECT A.DebtorCode, A.DocKey, A.DocKey AS SourceDocKey, A.DocNo, A.RefNo2, A.DocDate, A.Description, A.CurrencyCode, -C.Amount AS Amount, C.KnockOffDocKey, C.KnockOffDocType, DocType = '5CON', DocTypeString = 'CON' " +
                "FROM ARAPContra A, ARContraKnockOff C, ARDN D, Debtor WHERE A.DocDate >= @StartDate AND A.DocDate <= @EndDate AND C.GainLossDate >= @StartDate AND C.GainLossDate <= @EndDate " +
                "AND C.DocKey = A.DocKey AND C.KnockOffDocKey = D.DocKey AND D.DocDate < @StartDate AND A.DebtorCode = Debtor.AccNo " + where5;
			
			// myCommand3 runs this third query; no command is numbered 2 here.
			myCommand3.CommandText = subSQL2;
			myCommand3.CommandTimeout = myCommandTimeOut;
			
			try
			{
				myConnection.Open();

				myCommand.Parameters.AddWithValue("@StartDate", myStartDate);
				myCommand.Parameters.AddWithValue("@EndDate", myEndDate);

				SqlDataAdapter myDA = new SqlDataAdapter(myCommand);
				// The three results go to separate detail tables, in the order they were built.
				myDA.Fill(dsDebtorStatement, DETAIL_PAYMENT_TRANS1_TABLE_NAME);
			
				myCommand1.Parameters.AddWithValue("@StartDate", myStartDate);
				myCommand1.Parameters.AddWithValue("@EndDate", myEndDate);

				SqlDataAdapter myDA1 = new SqlDataAdapter(myCommand1);
				myDA1.Fill(dsDebtorStatement, DETAIL_PAYMENT_TRANS2_TABLE_NAME);
			
				myCommand3.Parameters.AddWithValue("@StartDate", myStartDate);
				myCommand3.Parameters.AddWithValue("@EndDate", myEndDate);

				SqlDataAdapter myDA2 = new SqlDataAdapter(myCommand3);
				myDA2.Fill(dsDebtorStatement, DETAIL_PAYMENT_TRANS3_TABLE_NAME);
			}
			catch(SqlException myException)
			{
				DataError.HandleSqlException(myException);
			}
			finally
			{
				myConnection.Close();
				myConnection.Dispose();
			}
		}

		/// <summary>
		/// Loads master details for the debtors that pass the filters, with the currency symbol and
		/// words and the area, agent and debtor-type descriptions, into the debtor table keyed on
		/// AccNo. The join with Currency is an inner join, so a debtor whose CurrencyCode has no
		/// Currency row is left out.
		/// </summary>
		protected override void QueryDebtorInfo()
		{
			SqlConnection myConnection = new SqlConnection(myDBSetting.ConnectionString);

			SqlCommand myCommand = new SqlCommand();
			myCommand.Connection = myConnection;
            string salesAgentColumnName = "SalesAgent"; 
            // isMasterTable true leaves out the per-user sales agent restriction for this query,
            // while the sales agent filter still applies.
            string where = GetWhereSql(myCommand, salesAgentColumnName, true);

            if (where.Length != 0)
            {
                where = "WHERE " + where;
                // IsSubCompanyOnly additionally drops group companies.
                if (IsSubCompanyOnly)
                {
                    where += " AND IsGroupCompany = 'F'";
                }
            }
            else if (IsSubCompanyOnly)
            {
                where = "WHERE IsGroupCompany = 'F'";
            }

			string sql = "SELECT Debtor.AccNo, Debtor.CompanyName, Debtor.Desc2, Debtor.Phone1, Debtor.Phone2, Debtor.RegisterNo, Debtor.DebtorType, Debtor.NatureOfBusiness, Debtor.WebURL, Debtor.EmailAddress, Debtor.AreaCode, Debtor.Address1, Debtor.Address2, Debtor.Address3, Debtor.Address4, Debtor.DeliverAddr1, Debtor.DeliverAddr2, Debtor.DeliverAddr3, Debtor.DeliverAddr4, Debtor.Fax1, Debtor.Fax2, Debtor.TaxRegisterNo, Debtor.TaxType, Debtor.ExemptNo, Debtor.ExpiryDate, Debtor.Note, Debtor.PriceCategory, Debtor.StatementType, Debtor.DisplayTerm, Debtor.SalesAgent, Debtor.CreditLimit, Debtor.OverdueLimit, Debtor.CurrencyCode, Debtor.IsGroupCompany, Debtor.AgingOn, Debtor.Attention, Debtor.ContactInfo, Debtor.PostCode, Debtor.DeliverPostCode, B.CurrencySymbol, B.CurrencyWord, B.CurrencyWord2, C.Description AS AreaDesc, D.Description AS SalesAgentDesc, E.Description AS DebtorTypeDesc " +
                "FROM Debtor INNER JOIN Currency B ON Debtor.CurrencyCode = B.CurrencyCode LEFT OUTER JOIN Area C ON Debtor.AreaCode = C.AreaCode LEFT OUTER JOIN SalesAgent D ON Debtor.SalesAgent = D.SalesAgent LEFT OUTER JOIN DebtorType E ON Debtor.DebtorType = E.DebtorType " + where;
			
			myCommand.CommandText = sql;
			myCommand.CommandTimeout  = myCommandTimeOut;
			
			try 
			{
				myConnection.Open();
				SqlDataAdapter myDA = new SqlDataAdapter(myCommand);
				myDA.Fill(dsDebtorStatement, DEBTOR_MAIN_TABLE_NAME);
				
				// AccNo as primary key lets later steps find a debtor's row with Rows.Find.
				DataColumn[] myPK ={dsDebtorStatement.Tables[DEBTOR_MAIN_TABLE_NAME].Columns["AccNo"]};
				dsDebtorStatement.Tables[DEBTOR_MAIN_TABLE_NAME].PrimaryKey = myPK;
			}
			catch (SqlException myException)
			{
				DataError.HandleSqlException(myException);
			}
			finally 
			{
				myConnection.Close();
				myConnection.Dispose();
			}
		}
		
        /// <summary>
        /// Loads the zero-value documents in the period (NetTotal = 0) that QueryMainTransaction
        /// skips. Both commands append to the zero net total table. GroupDebtorCode starts as a
        /// copy of DebtorCode.
        /// </summary>
        protected override void QueryZeroNetTotal()
        {
			SqlConnection myConnection = new SqlConnection(myDBSetting.ConnectionString);

            SqlCommand myCommand = new SqlCommand();
            myCommand.Connection = myConnection;
            SqlCommand myCommand0 = new SqlCommand();
            myCommand0.Connection = myConnection;

            // Invoices and debit notes filter on their own SalesAgent; credit notes and contras on
            // the debtor's.
            string where = GetWhereSql(myCommand, "A.SalesAgent");
            if (where.Length != 0)
            {
                where = "AND " + where;
            }

            string where0 = GetWhereSql(myCommand0, "Debtor.SalesAgent");
            if (where0.Length != 0)
            {
                where0 = "AND " + where0;
            }

            string subSQL = "SELECT A.DebtorCode, A.DebtorCode AS GroupDebtorCode, A.DocKey, A.DocKey AS SourceDocKey, A.DocNo, A.RefNo2, A.DocDate, A.DisplayTerm, A.DueDate, A.Description, A.CurrencyCode, NetTotal AS Amount, A.SalesAgent, DocType = '0IN', DocTypeString = 'IN' " +
                "FROM ARInvoice A INNER JOIN Debtor ON A.DebtorCode = Debtor.AccNo " +
                "WHERE A.DocDate >= @StartDate AND A.DocDate <= @EndDate AND A.NetTotal = 0 AND A.Cancelled = 'F' " + where + "UNION ALL " +
                "SELECT A.DebtorCode, A.DebtorCode AS GroupDebtorCode, A.DocKey, A.DocKey AS SourceDocKey, A.DocNo, A.RefNo2, A.DocDate, A.DisplayTerm, A.DueDate, A.Description, A.CurrencyCode, NetTotal AS Amount, A.SalesAgent, DocType = '1DN', DocTypeString  = 'DN' " +
                "FROM ARDN A INNER JOIN Debtor ON A.DebtorCode = Debtor.AccNo WHERE A.DocDate >= @StartDate AND A.DocDate <= @EndDate AND A.NetTotal = 0 AND A.Cancelled = 'F' " + where;

            myCommand.CommandText = subSQL;
            myCommand.CommandTimeout = myCommandTimeOut;
            // Unlike the other methods, the dates are bound before the connection opens; only the
            // Fill calls need an open connection.
            myCommand.Parameters.AddWithValue("@StartDate", myStartDate);
            myCommand.Parameters.AddWithValue("@EndDate", myEndDate);

            // Credit notes and contras have no term or due date, so NULLs fill those columns. The
            // debtor's SalesAgent is used instead, keeping the same column names as the invoice
            // rows in the shared table.
            string subSQL0 = "SELECT A.DebtorCode, A.DebtorCode AS GroupDebtorCode, A.DocKey, A.DocKey AS SourceDocKey, A.DocNo, A.RefNo2, A.DocDate, NULL AS DisplayTerm, NULL AS DueDate, A.Description, A.CurrencyCode, NetTotal AS Amount, Debtor.SalesAgent, DocType = '3CN', DocTypeString  = 'CN' " +
                "FROM ARCN A INNER JOIN Debtor ON A.DebtorCode = Debtor.AccNo WHERE A.DocDate >= @StartDate AND A.DocDate <= @EndDate AND A.NetTotal = 0 AND A.Cancelled = 'F' " + where0 + "UNION ALL " +
                "SELECT A.DebtorCode, A.DebtorCode AS GroupDebtorCode, A.DocKey, A.DocKey AS SourceDocKey, A.DocNo, A.RefNo2, A.DocDate, NULL AS DisplayTerm, NULL AS DueDate, A.Description, A.CurrencyCode, NetTotal AS Amount, Debtor.SalesAgent, DocType = '5CON', DocTypeString  = 'CON' " +
                "FROM ARAPContra A INNER JOIN Debtor ON A.DebtorCode = Debtor.AccNo WHERE A.DocDate >= @StartDate AND A.DocDate <= @EndDate AND A.NetTotal = 0 AND A.Cancelled = 'F' " + where0;

            myCommand0.CommandText = subSQL0;
            myCommand0.CommandTimeout = myCommandTimeOut;
            myCommand0.Parameters.AddWithValue("@StartDate", myStartDate);
            myCommand0.Parameters.AddWithValue("@EndDate", myEndDate);

            try
            {
                myConnection.Open();
                SqlDataAdapter myDA = new SqlDataAdapter(myCommand);
                myDA.Fill(dsDebtorStatement, ZERO_NETTOTAL_TABLE_NAME);

                SqlDataAdapter myDA0 = new SqlDataAdapter(myCommand0);
                myDA0.Fill(dsDebtorStatement, ZERO_NETTOTAL_TABLE_NAME);

            }
            catch (SqlException myException)
            {
                DataError.HandleSqlException(myException);
            }
            finally
            {
                myConnection.Close();
                myConnection.Dispose();
            }
        }

		/// <summary>
		/// Loads cheque number, payment amount and currency symbol for the document keys held in
		/// myHash into dsTableName, reading from the given detail and master tables. Keys are sent
		/// in batches of 5000 per query, each with its own connection. Example: 12000 keys run as
		/// 0–4999, 5000–9999 and 10000–11999, and the loop stops when the next start, 15000,
		/// reaches the count.
		/// </summary>
		protected override void QueryChequeNo(Hashtable myHash, string dbDetailTableName, string dbTableName, string dsTableName)
		{
			string sSQLKeys = string.Empty;
			string[] myDocKey = new string[myHash.Keys.Count];
			// Only the keys are used; the hashtable's values are ignored. The keys are copied into
			// an array so batches can be taken by index.
			myHash.Keys.CopyTo(myDocKey , 0);
			int sSQLLoopStart = 0;
			// The batch size is 5000 keys per IN list.
			int sSQLLoopEnd = 5000;
			do
			{
				// The last batch is trimmed to the key count so the index never passes the end of
				// the array.
				if(sSQLLoopEnd > myHash.Keys.Count)
					sSQLLoopEnd = myHash.Keys.Count;
                for (int x = sSQLLoopStart; x < sSQLLoopEnd; x++)
                {
                    // The first key of each batch starts a new list, discarding the previous
                    // batch's keys.
                    if (x == sSQLLoopStart)
                        sSQLKeys = " " + myDocKey[x];
                    else 
                        sSQLKeys = sSQLKeys + ", " + myDocKey[x];
                }

				// Keys are written into the SQL text as-is, so each must already be a valid
				// literal for DocKey, such as an integer. The table names are placed straight
				// before the aliases A and B, so each name passed in must end with a space.
				string sql = "SELECT A.DocKey, A.ChequeNo, A.DebtorPaymentAmt, D.CurrencySymbol FROM " + dbDetailTableName + "A " +
						"INNER JOIN " + dbTableName + "B ON A.DocKey = B.DocKey " +
						"INNER JOIN Debtor C ON B.DebtorCode = C.AccNo " +
						"LEFT OUTER JOIN Currency D ON C.CurrencyCode = D.CurrencyCode " +
						" WHERE A.DOCKEY IN (" + sSQLKeys + ")";


                SqlConnection myConnection = new SqlConnection(myDBSetting.ConnectionString);
				SqlCommand myCommand = new SqlCommand(sql, myConnection);
				myCommand.CommandTimeout  = myCommandTimeOut;
			
				try 
				{
					myConnection.Open();
					SqlDataAdapter myDA = new SqlDataAdapter(myCommand);
					// Each batch appends its rows to the same dataset table.
					myDA.Fill(dsDebtorStatement, dsTableName);
				}
				catch (SqlException myException)
				{
					DataError.HandleSqlException(myException);
				}
				finally 
				{
					myConnection.Close();
					myConnection.Dispose();
				}
				// Start and end both move by 5000, so consecutive batches never overlap.
				sSQLLoopStart = sSQLLoopStart + 5000;
				sSQLLoopEnd = sSQLLoopEnd + 5000;
			} while(sSQLLoopStart < myHash.Keys.Count);

		}

	}
	#endregion
}
