/*
 * Supplies the SQL Server versions of the form helper's database work. It provides a WHERE-clause
 * builder that combines the criteria filters with the user's sales agent restriction, and the
 * debtor code query used by Inquire.
 */
using System.Data;
using System.Data.SqlClient;

using CYDETOR.Data;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.TelroNex.Report;

namespace CYDETOR.TelroNex.Invoicing.Sales.CustomerPriceList
{
	public class CustomerPriceListFormHelperSQL : CustomerPriceListFormHelper
	{
		/// <summary>
		/// Builds a WHERE clause from every filter except price category. The agent restriction is
		/// applied whenever it produces SQL, with or without other filters.
		/// </summary>
		private string GetWhereSQL(SqlCommand cmd)
		{
		
			SearchCriteria sc = new SearchCriteria();
			sc.AddFilter(myCriteria.DebtorFilter);
			sc.AddFilter(myCriteria.AreaFilter);
			sc.AddFilter(myCriteria.DebtorTypeFilter);
			sc.AddFilter(myCriteria.SalesAgentFilter);
			sc.AddFilter(myCriteria.ItemFilter);
			sc.AddFilter(myCriteria.ItemGroupFilter);
			sc.AddFilter(myCriteria.ItemTypeFilter);
			string sql = sc.BuildSQL(cmd);

			string agentSql = myUserAuthentication.FilterAgent.BuildSalesAgentSQL(cmd);
			// With filter SQL "X" and agent SQL "Y" the result is "WHERE X AND Y"; with only "Y"
			// it is "WHERE Y"; with neither it is an empty string.
			if (sql.Length > 0)
			{
				if (agentSql.Length > 0)
					sql = sql + " AND " + agentSql;
				return "WHERE " + sql;
			}
			if (agentSql.Length > 0)
				return "WHERE " + agentSql;
			return "";
		}

		public override DataTable GetDebtorCode(bool IsGetAll)
		{
			SqlConnection con = new SqlConnection(myDBSetting.ConnectionString);
			SqlCommand cmd = new SqlCommand();
			cmd.Connection = con;
	

			string sql = "SELECT DebtorCode FROM vDebtor B ";
		
			cmd.CommandText = sql;
			SqlDataAdapter da = new SqlDataAdapter( cmd );
			DataTable dt = new DataTable();

			// The connection is opened outside the try, so a failed open throws directly. SQL
			// errors during Fill go to DataError.HandleSqlException, and once open the connection
			// is closed and disposed in the finally.
			con.Open();
			try
			{
				da.Fill(dt);
			}catch(SqlException SQLExp)
			{
				DataError.HandleSqlException(SQLExp);
			}
			finally{con.Close();con.Dispose();}

			return dt;
		}
	}
}
