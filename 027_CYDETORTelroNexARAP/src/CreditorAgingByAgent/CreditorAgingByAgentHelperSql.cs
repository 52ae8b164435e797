/*
 * SQL Server subclass that fills the creditor code list. It reads AccNo from the Creditor table,
 * narrowed when asked by a WHERE clause built from the criteria filters plus a group-company
 * exclusion.
 */
using System.Data.SqlClient;
using System.Collections;
using CYDETOR.TelroNex.Controls;
using CYDETOR.TelroNex.ARAP.Report;
using CYDETOR.TelroNex.SearchFilter;

namespace CYDETOR.TelroNex.ARAP.CreditorAgingByAgent
{
	public class CreditorAgingByAgentHelperSql : CreditorAgingByAgentHelper {
		internal CreditorAgingByAgentHelperSql(CYDETOR.Data.DBSetting dbSetting) : base(dbSetting) {
		}
		
		/// <summary>
		/// Example: no filter text and ShowGroupCompany false gives "(IsGroupCompany = 'F')".
		/// Filter text X gives "X AND (IsGroupCompany = 'F')". No filters with ShowGroupCompany
		/// true gives "", so no WHERE is added.
		/// </summary>
		private string GetWhereSQL(SqlCommand cmd) {

            SearchCriteria aSearchCriteria = new SearchCriteria();
            aSearchCriteria.AddFilter(myCriteria.CreditorFilter);
            aSearchCriteria.AddFilter(myCriteria.AreaFilter);
            aSearchCriteria.AddFilter(myCriteria.CurrencyFilter);
            aSearchCriteria.AddFilter(myCriteria.CreditorTypeFilter);
            aSearchCriteria.AddFilter(myCriteria.PurchaseAgentFilter);
				
			string SQL = aSearchCriteria.BuildSQL(cmd); 
				
			if (SQL.Length > 0) {
				if (! myCriteria.ShowGroupCompany)
					SQL += " AND (IsGroupCompany = 'F')";
					
				return SQL;
			} else {
				if (! myCriteria.ShowGroupCompany)
						return "(IsGroupCompany = 'F')";

				return "";
			}
			
		}
		
		/// <summary>
		/// IsGetAll true skips the whole WHERE clause, including the group-company exclusion. A
		/// SqlException goes to HandleSqlException, and the connection is closed either way.
		/// </summary>
		protected override void GetCreditorCode(bool IsGetAll, ArrayList listCreditorCode) {
			SqlConnection conn = new SqlConnection(myDBSetting.ConnectionString);
			SqlCommand cmd = new SqlCommand();
			cmd.Connection = conn;
			string cmdText = "SELECT AccNo FROM Creditor ";

			if (IsGetAll == false) {
				string WhereSQL = GetWhereSQL(cmd);
			
			    if (WhereSQL.Length > 0)
					cmdText += "WHERE " + WhereSQL;
            }

			cmd.CommandText = cmdText;
				
			conn.Open();
			try {
				SqlDataReader reader = cmd.ExecuteReader();
				while (reader.Read())
					listCreditorCode.Add(reader.GetString(0));
				reader.Close();
			} catch (SqlException e) {
				CYDETOR.Data.DataError.HandleSqlException(e);
			} finally {
				conn.Close();
				conn.Dispose();
			}
		}
	}
}
