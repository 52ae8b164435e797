/*
 * Runs the SQL Server queries behind the sales agent expenses report. QuerySalesAgent reads up to
 * 20 agent codes, filtered by the search filter and by active status, into mySalesAgentTable.
 * QuerySalesAgentAccount then builds one SELECT over the account master. For each of those agents
 * it adds a pair of LEFT OUTER JOINs to that agent's cash book and journal totals, producing one
 * ColumnN per agent, and fills the result into the shared data set. Each query opens its own
 * connection and closes it in finally.
 */
using System.Data;
using System.Data.SqlClient;

using CYDETOR.Localization;
using CYDETOR.Misc;
using CYDETOR.Data;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.TelroNex.Settings;

namespace CYDETOR.TelroNex.GL.SalesAgentExpenses
{	
	#region --Definition--
	public class SalesAgentExpensesSQL : SalesAgentExpenses
	{		
		internal SalesAgentExpensesSQL()
		{			
		}

		private string GetInactiveSalesAgent()
		{
			string rvSQL = "";																		  			

			if(myIncludeInactiveSalesAgent==true)
			{
				rvSQL = "";
			}				
			else if (myIncludeInactiveSalesAgent==false) 
			{
				// When inactive agents are excluded, only agents with IsActive = 'T' pass.
				rvSQL = " AND SalesAgent.IsActive = 'T' ";
			}

			return rvSQL;
		}

		protected override void QuerySalesAgentAccount(DataTable mySalesAgentTable, bool ShowExpensesAccount, bool ShowCostOfGoodsSold)
		{
			SqlConnection myConnection = new SqlConnection(myDBSetting.ConnectionString);
			SqlCommand myCommand = new SqlCommand();

			string SQL = "SELECT A.AccNo, A.Description AS AccDescription ";

            string fromSQL = " FROM GLMast A ";

			string whereSQL = "";
			// Both flags select AccType EP and CO, and a single flag selects its one type. With
			// neither flag set, no WHERE is added and every account is listed.
			if (ShowExpensesAccount && ShowCostOfGoodsSold)
				whereSQL = " WHERE A.AccType IN ('EP','CO') ";
			else if (ShowExpensesAccount)
				whereSQL = " WHERE A.AccType = 'EP' ";
			else if (ShowCostOfGoodsSold)
				whereSQL = " WHERE A.AccType = 'CO' ";

			string groupBySQL = " Group by A.AccNo, A.Description ";

			// i numbers the agents in table order and is appended to every alias and parameter, so
			// each agent's joins and output column stay distinct.
			int i = 0;
			string column = "";
			string tableCB = "";
			string tableCBDTL = "";
			string tableJE = "";
			string tableJEDTL = "";
		    foreach (DataRow row in mySalesAgentTable.Rows ) 
			{
				column = "Column" + i;
				tableCB = "CB" + i;
				tableCBDTL = "CBDTL" + i;
				tableJE = "JE" + i;
				tableJEDTL = "JEDTL" + i;
				string salesAgentParam = "@SalesAgent" + i;

				// An agent's amount is its cash book total plus journal debits less credits; a
				// cash book total of 100 with journal debit 30 and credit 10 gives 120. The
				// COALESCE calls turn a missing join match into 0.
				SQL += ", SUM (COALESCE(" + tableCBDTL + ".Amount,0) ) + SUM(COALESCE(" + tableJEDTL + ".TotalDR,0) - COALESCE(" + tableJEDTL + ".TotalCR,0)) AS " + column + " ";

				// The subqueries convert each line at its own currency rate and group by agent and
				// account before the outer join, so each account gets one line. Only cash book types OR and PV in the
				// date range, and no cancelled documents, are counted.
				fromSQL += " LEFT OUTER JOIN" +
                    		" (SELECT " + tableCBDTL + ".SalesAgent, " + tableCBDTL + ".AccNo, SUM(" + tableCBDTL + ".Amount * " + tableCB + ".CurrencyRate) AS Amount"  +
							" FROM CBDTL " + tableCBDTL + 
							" INNER JOIN CB " + tableCB + 
							" ON " + tableCBDTL + ".DocKey = " + tableCB + ".DocKey " +
							" AND " + tableCB + ".DocDate >= @FromDate AND " + tableCB + ".DocDate <= @ToDate" +
							" AND " + tableCB + ".Cancelled = 'F' " +
							" AND (" + tableCB + ".DocType = 'OR' OR " + tableCB + ".DocType = 'PV')" +							
							" GROUP BY " + tableCBDTL + ".SalesAgent, " + tableCBDTL + ".AccNo" +
							") AS " + tableCBDTL + " " +
							" ON A.AccNo = " + tableCBDTL + ".AccNo " +
							" AND " + tableCBDTL + ".SalesAgent = " + salesAgentParam + " " +
							" LEFT OUTER JOIN" +
							" (SELECT " + tableJEDTL + ".SalesAgent, " + tableJEDTL + ".AccNo, SUM(" + tableJEDTL + ".TotalCR * " + tableJE + ".CurrencyRate)AS TotalCR, SUM(" + tableJEDTL + ".TotalDR * " + tableJE + ".CurrencyRate)AS TotalDR" + 
							" FROM JEDTL " + tableJEDTL + 
							" INNER JOIN JE " + tableJE +
							" ON " + tableJEDTL + ".DocKey = " + tableJE + ".DocKey " +
							" AND " + tableJE + ".DocDate >= @FromDate AND " + tableJE + ".DocDate <= @ToDate" + 
							" AND " + tableJE + ".Cancelled = 'F' " +
							" GROUP BY " + tableJEDTL + ".SalesAgent, " + tableJEDTL + ".AccNo" +
							")AS " + tableJEDTL + " " +
							" ON A.AccNo = " + tableJEDTL + ".AccNo" +
							" AND " + tableJEDTL + ".SalesAgent = " + salesAgentParam + " ";                            

				// Agent codes go in as parameters rather than into the SQL text. The statement
				// grows by two joins per agent, which the TOP 20 limit in QuerySalesAgent bounds.
				myCommand.Parameters.AddWithValue(salesAgentParam, row["SalesAgent"].ToString());

			i++;
			}
			
			string commandText = SQL + fromSQL + whereSQL + groupBySQL;

			try
			{
				myConnection.Open();
				myCommand.CommandText = commandText;
				myCommand.Connection = myConnection;
				myCommand.CommandTimeout = GeneralSetting.GetOrCreate(myDBSetting).SearchCommandTimeout;

				// The dates are added after the loop but before Fill, and every subquery shares
				// them.
				myCommand.Parameters.AddWithValue("@FromDate", myFromDate);
				myCommand.Parameters.AddWithValue("@ToDate", myToDate);

                SqlDataAdapter sqlDataAdapter = new SqlDataAdapter(myCommand);
                // Fills the table named SalesAgentExpenses, which TotalSalesAgentAccount then
                // extends.
                sqlDataAdapter.Fill(myDsSalesAgentExpenses, SALESAGENTEXPENSESTABLENAME);
			}
			catch (SqlException e)
			{
				DataError.HandleSqlException(e);
			}
			finally
			{
				myConnection.Close();
				myConnection.Dispose();
			}
		}

		protected override void QuerySalesAgent()
		{
			SearchCriteria criteria = new SearchCriteria();
			criteria.AddFilter(this.mySalesAgentFilter);

			SqlConnection myConnection = new SqlConnection(myDBSetting.ConnectionString);
			string myFromClause = "SELECT TOP 20 SalesAgent FROM SalesAgent WHERE 1=1 ";
			SqlCommand myCommand = new SqlCommand();
			// BuildSQL is given the command that runs the query, so anything it adds to that
			// command goes along. An empty result leaves only 1=1, which keeps the later AND
			// clauses valid.
			string rvSQL = criteria.BuildSQL(myCommand);
			if (rvSQL.Length > 0)			
				myFromClause = myFromClause + " AND " + rvSQL;																		  
			
			//To include inactive agent
			string inactiveSalesAgent = GetInactiveSalesAgent();
			if(inactiveSalesAgent.Length > 0)
			{
				myFromClause += inactiveSalesAgent;
			}

			// Sorting by code fixes the column order and decides which 20 agents TOP keeps when
			// more match.
			myFromClause += " ORDER BY SalesAgent";
			try
			{
				// The table is created before the connection opens, so it exists even when the
				// query fails.
				mySalesAgentTable = new DataTable();
				myConnection.Open();
				myCommand.CommandText = myFromClause;
				myCommand.Connection = myConnection;
				myCommand.CommandTimeout = GeneralSetting.GetOrCreate(myDBSetting).SearchCommandTimeout;
				
				SqlDataAdapter sqlDataAdapter = new SqlDataAdapter(myCommand);
                sqlDataAdapter.Fill(mySalesAgentTable);
				// SalesAgent is made the key so rows can be found by agent code.
				mySalesAgentTable.PrimaryKey = new DataColumn[] { mySalesAgentTable.Columns["SalesAgent"] };
			}
			catch (SqlException e)
			{
				DataError.HandleSqlException(e);
			}
			finally
			{
				myConnection.Close();
				myConnection.Dispose();
			}
		}
	}
	#endregion
}
