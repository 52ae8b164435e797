/*
 * Runs the SQL Server queries behind SupplierConsignment.Inquire. Each returns a DataSet with a
 * Creditor table and a Consignment table, filled over one connection that is closed in every case.
 * One path loads the listed creditors and their nonzero consignment balances, joined to item,
 * creditor, project and department data. The other path returns both tables with columns but no
 * rows.
 */
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Data;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.Misc;
using CYDETOR.Data;

namespace CYDETOR.TelroNex.Invoicing.Purchase.OutstandingSupplierConsignment
{
	public class SupplierConsignmentSQL : SupplierConsignment
	{
		internal SupplierConsignmentSQL() : base()
		{
		}
		
		protected override DataSet QueryGetCreditorConsignment(List<string> creditorList)
		{
			DataSet ds = new DataSet();
			// The whole code list travels as one string parameter, @CreditorList, which both
			// queries expand with LIST2 in their IN clauses.
			string creditor = StringHelper.ToList2String(creditorList.ToArray());
			string SqlCommandText1 = @"SELECT AccNo, CompanyName, Desc2, RegisterNo, Address1, Address2, Address3, Address4, DeliverAddr1, DeliverAddr2, DeliverAddr3, DeliverAddr4, Attention, Phone1, Phone2, Fax1, Fax2, AreaCode, PurchaseAgent, CreditorType, NatureOfBusiness, WebURL, EmailAddress, DisplayTerm, CreditLimit, AgingOn, StatementType, CurrencyCode, AllowExceedCreditLimit, Note, ExemptNo, ExpiryDate, PriceCategory, TaxType, DiscountPercent, LastModified, LastModifiedUserID, CreatedTimeStamp, CreatedUserID, OverdueLimit, IsGroupCompany, IsActive FROM Creditor WHERE AccNo IN (SELECT * FROM LIST2(@CreditorList))";

			// Only the item, location, project and department filters apply here, because the
			// creditor filters were already used to build creditorList. Their aliases B and A
			// match vItem and CSGNItemBalQty in the query below.
			SearchCriteria sqlCri = new SearchCriteria();
			
			sqlCri.AddFilter(myCriteria.ItemFilter);
			sqlCri.AddFilter(myCriteria.ItemGroupFilter);
			sqlCri.AddFilter(myCriteria.ItemTypeFilter);
			sqlCri.AddFilter(myCriteria.LocationFilter);
			sqlCri.AddFilter(myCriteria.ProjectNoFilter);
			sqlCri.AddFilter(myCriteria.DepartmentNoFilter);
			
			SqlConnection dbCon = new SqlConnection(myDBSetting.ConnectionString);
			SqlCommand cmd = new SqlCommand();
			// BuildSQL receives cmd, the command that later runs the consignment query, so
			// anything it adds goes with that query and not with cmdCreditor.
			string sqlCriteria = sqlCri.BuildSQL(cmd);

			if (sqlCriteria.Length != 0)
				sqlCriteria = " AND " + sqlCriteria;

			// BalQty<>0 keeps negative as well as positive balances. Rows come ordered by account,
			// then item, UOM, location, batch, project and department.
			string SqlCommandText2 = @"SELECT A.AccNo, C.*, B.*, A.UOM, A.Location, A.BranchCode, A.BatchNo, A.ProjNo, D.ProjectDescription, A.DeptNo, E.DeptDescription, A.BalQty FROM CSGNItemBalQty A INNER JOIN vItem B ON A.ItemCode=B.ItemCode INNER JOIN vCreditor C ON A.AccNo=C.CreditorCode LEFT OUTER JOIN vProject D ON A.ProjNo=D.ProjNo LEFT OUTER JOIN vDept E ON A.DeptNo=E.DeptNo WHERE AccNo IN (SELECT * FROM LIST2(@CreditorList)) AND A.BalQty<>0 " + sqlCriteria + @"ORDER BY A.AccNo, B.ItemCode, A.UOM, A.Location, A.BatchNo, A.ProjNo, A.DeptNo";
			
			try
			{
				dbCon.Open();
					
				SqlCommand cmdCreditor = new SqlCommand(SqlCommandText1, dbCon);
				cmdCreditor.Parameters.Add(new SqlParameter("@CreditorList", creditor));
				SqlDataAdapter _da1 = new SqlDataAdapter(cmdCreditor);
				_da1.Fill(ds, CREDITORTABLENAME);

				cmd.CommandText = SqlCommandText2;
				cmd.Connection = dbCon;
				cmd.Parameters.Add(new SqlParameter("@CreditorList", creditor));
				
				SqlDataAdapter _da2 = new SqlDataAdapter(cmd);
				_da2.Fill(ds, CONSIGNMENTTABLENAME);
				
				return ds;
			}
			catch (SqlException ex)
			{
				// The exception is handed to DataError and then rethrown, and the finally block
				// closes the connection either way.
				DataError.HandleSqlException(ex);
				throw;
			}
			finally
			{
				dbCon.Close();
				dbCon.Dispose();
			}
		}

		protected override DataSet QueryZeroCreditorCodeProvided()
		{
			DataSet ds = new DataSet();

			// WHERE 1=0 returns no rows but all columns, so Inquire still finds AccNo in both
			// tables. The Consignment table here has only the CSGNItemBalQty columns, not the
			// joined item and creditor ones.
			string SqlCommandText1 = @"SELECT AccNo, CompanyName, Desc2, RegisterNo, Address1, Address2, Address3, Address4, DeliverAddr1, DeliverAddr2, DeliverAddr3, DeliverAddr4, Attention, Phone1, Phone2, Fax1, Fax2, AreaCode, PurchaseAgent, CreditorType, NatureOfBusiness, WebURL, EmailAddress, DisplayTerm, CreditLimit, AgingOn, StatementType, CurrencyCode, AllowExceedCreditLimit, Note, ExemptNo, ExpiryDate, PriceCategory, TaxType, DiscountPercent, LastModified, LastModifiedUserID, CreatedTimeStamp, CreatedUserID, OverdueLimit, IsGroupCompany, IsActive FROM Creditor WHERE 1=0";
			string SqlCommandText2 = @"SELECT * FROM CSGNItemBalQty WHERE 1=0";

			SqlConnection dbCon = new SqlConnection(myDBSetting.ConnectionString);
			
			try
			{
				dbCon.Open();
					
				SqlDataAdapter _da1 = new SqlDataAdapter(new SqlCommand(SqlCommandText1, dbCon));
				_da1.Fill(ds, CREDITORTABLENAME);

				SqlDataAdapter _da2 = new SqlDataAdapter(new SqlCommand(SqlCommandText2, dbCon));
				_da2.Fill(ds, CONSIGNMENTTABLENAME);
				
				return ds;
			}
			catch (SqlException ex)
			{
				DataError.HandleSqlException(ex);
				throw;
			}
			finally
			{
				dbCon.Close();
				dbCon.Dispose();
			}
		}

	}
}
