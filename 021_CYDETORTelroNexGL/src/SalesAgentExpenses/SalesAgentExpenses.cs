/*
 * Builds a table of expense amounts per account and sales agent, with a row total. Create picks
 * the database-specific subclass and attaches the decimal settings. Inquire stores the criteria in
 * fields, then calls QuerySalesAgent to fill the agent table, QuerySalesAgentAccount to fill the
 * result table with one ColumnN per agent, and TotalSalesAgentAccount to sum those columns. The
 * steps must run in that order, since each reads what the one before left in the shared fields.
 */
using System;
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
	public class SalesAgentExpenses
	{
		#region --Attributes--
		protected DBSetting myDBSetting;

		protected DataSet myDsSalesAgentExpenses;
		protected DateTime myFromDate;
		protected DateTime myToDate;
		protected Filter mySalesAgentFilter;
	
		protected bool myIncludeInactiveSalesAgent;
		protected bool myShowExpensesAccount;
		protected bool myShowCostOfGoodsSold = false;
		protected DecimalSetting myDecimalSetting;

		public const string SALESAGENTEXPENSESTABLENAME = "SalesAgentExpenses";

		protected DataTable myMasterDataTable;
		protected DataTable mySalesAgentTable;
		#endregion

		#region --Properties--
		public DataSet DsSalesAgentExpenses 
		{
			get { return myDsSalesAgentExpenses;}			
		}		

		public DataTable SalesAgentTable
		{
			get{return mySalesAgentTable;}
			set{mySalesAgentTable = value;}
		}
		
		public DataTable MasterDataTable
		{
			get{return myMasterDataTable;}
		}
		#endregion

		protected SalesAgentExpenses()
		{		
		}

		public static SalesAgentExpenses Create(CYDETOR.Data.DBSetting dbSetting)
		{
			SalesAgentExpenses rvSalesAgentExpenses = null;
			// Only SQL Server is handled; any other server type goes to
			// ThrowServerTypeNotSupportedException.
			if (dbSetting.ServerType == DBServerType.SQL)
				rvSalesAgentExpenses = new SalesAgentExpensesSQL();
			else
				dbSetting.ThrowServerTypeNotSupportedException();

			rvSalesAgentExpenses.myDBSetting = dbSetting;
			rvSalesAgentExpenses.myDecimalSetting = DecimalSetting.GetOrCreate(dbSetting);

			return rvSalesAgentExpenses;
		}

		public void Inquire(DateTime fromDate, DateTime toDate, Filter salesAgentFilter, bool IncludeInactiveSalesAgent, bool ShowExpensesAccount, bool ShowCostOfGoodsSold)
		{
			// A new data set is made on each call, so results from an earlier inquiry are not
			// mixed in.
			myDsSalesAgentExpenses = new DataSet(SALESAGENTEXPENSESTABLENAME);
			myFromDate = fromDate;
			myToDate = toDate;
			mySalesAgentFilter = salesAgentFilter;
			myIncludeInactiveSalesAgent = IncludeInactiveSalesAgent;
			myShowExpensesAccount = ShowExpensesAccount;
			myShowCostOfGoodsSold = ShowCostOfGoodsSold;

			QuerySalesAgent();
			// Passes the agent table that QuerySalesAgent just filled; its row order fixes which
			// agent lands in which ColumnN.
			QuerySalesAgentAccount(mySalesAgentTable, ShowExpensesAccount, ShowCostOfGoodsSold);
		    TotalSalesAgentAccount() ;
		}

		protected void TotalSalesAgentAccount()
		{
			DataColumn column = new DataColumn();
            column.DataType = typeof(decimal);
            column.Caption = "Total";
            column.ColumnName = "Total";
            column.DefaultValue = 0;			
			myDsSalesAgentExpenses.Tables[SALESAGENTEXPENSESTABLENAME].Columns.Add(column);

            DataColumn[] columns = new DataColumn[1];
            // AccNo becomes the key because the query groups by account and yields one row per
            // account.
            columns[0] = myDsSalesAgentExpenses.Tables[SALESAGENTEXPENSESTABLENAME].Columns["AccNo"];
            myDsSalesAgentExpenses.Tables[SALESAGENTEXPENSESTABLENAME].PrimaryKey = columns;

			foreach (DataRow row in myDsSalesAgentExpenses.Tables[SALESAGENTEXPENSESTABLENAME].Rows)
			{
				row.BeginEdit();	
				// Loops over the agent count, so only columns that exist are summed. With agents A
				// and B, Column0 = 12.50 and Column1 = 7.25 give a Total of 19.75. Each step
				// rounds both the running total and the new sum to currency precision.
				for(int i = 0; i < mySalesAgentTable.Rows.Count; i++) 
				{
					row["Total"] = myDecimalSetting.RoundCurrency(CYDETOR.Data.Convert.ToDecimal(row["column" + i]) + myDecimalSetting.RoundCurrency(row["Total"]));
				}
				row.EndEdit();
			}
		}

		protected virtual void QuerySalesAgentAccount(DataTable mySalesAgentTable, bool ShowExpensesAccount, bool ShowCostOfGoodsSold)
		{		
		}

		protected virtual void QuerySalesAgent()
		{		
		}
	}
	#endregion
}
