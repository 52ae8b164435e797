/*
 * Supplies the list of creditor codes that the helper passes to the consignment query, reading
 * CreditorCode from vCreditor aliased C. GetWhereSQL turns the five creditor-level filters into a
 * WHERE clause and adds whatever the filters need to the same command.
 */
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.Report;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.Data;

namespace CYDETOR.TelroNex.Invoicing.Purchase.OutstandingSupplierConsignment
{
	public class SupplierConsignmentFormHelperSQL : SupplierConsignmentFormHelper
	{
		private string GetWhereSQL(SqlCommand cmd)
		{
			SearchCriteria cri = new SearchCriteria();
			
			cri.AddFilter(myCriteria.CreditorFilter);
			cri.AddFilter(myCriteria.AreaFilter);
			cri.AddFilter(myCriteria.CurrencyFilter);
			cri.AddFilter(myCriteria.CreditorTypeFilter);
			cri.AddFilter(myCriteria.PurchaseAgentFilter);

			string sqlCri = cri.BuildSQL(cmd);

			if (sqlCri.Length > 0)
				return "WHERE " + sqlCri;
			else
				return "";
		}

		public override DataTable GetCreditorCode(bool IsGetAll)
		{
			SqlConnection connection = new SqlConnection(myDBSetting.ConnectionString);

			SqlCommand cmdSelect = new SqlCommand();
			cmdSelect.Connection = connection;

			string cmdCreditor = "SELECT CreditorCode FROM vCreditor C ";

			// IsGetAll true, used for the report designer, skips the filters and returns every
			// creditor. A filter set that builds no SQL has the same effect.
			if (!IsGetAll)
				cmdCreditor += GetWhereSQL(cmdSelect);

			cmdSelect.CommandText = cmdCreditor;

			SqlDataAdapter sqlDA = new SqlDataAdapter(cmdSelect);
			DataTable dtCreditor = new DataTable();

			connection.Open();
			
			try
			{
				sqlDA.Fill(dtCreditor);
			}
            
			catch (SqlException ex)
			{
				DataError.HandleSqlException(ex);
			}
			finally
			{
				connection.Close();
				connection.Dispose();
			}
			return dtCreditor;
		
		}
	}
}
