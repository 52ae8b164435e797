/*
 * Runs the SQL Server queries behind Consignment.Inquire. For a debtor list, it fills the Debtor
 * table with master columns and the Consignment table with item balance lines from CSGNItemBalQty.
 * These lines are joined to item, debtor, project and department views, limited to non-zero BalQty
 * and narrowed by the item, location, project and department filters. Both queries share one
 * connection and one comma-joined @DebtorList parameter. With no debtors, WHERE 1=0 queries return
 * empty tables that still carry the column schema.
 */
using System.Collections.Generic;
using CYDETOR.Data;
using System.Data.SqlClient;
using System.Data;
using CYDETOR.TelroNex;
using CYDETOR.Misc;
using DevExpress.XtraPrinting;
using CYDETOR.TelroNex.Report;

namespace CYDETOR.TelroNex.Invoicing.Sales.OutstandingConsignment {
    public class ConsignmentSQL : Consignment {

		internal ConsignmentSQL() {
		}
		
		protected override DataSet QueryGetDebtorConsignment(List<string> debtorList) {
			DataSet ds = new DataSet();

			// The whole list becomes a single string parameter, so the size of the SQL text does
			// not grow with the number of debtors.
			string strDebtorList = StringHelper.ToList2String(debtorList.ToArray());

            string sql = "SELECT AccNo, CompanyName, Desc2, RegisterNo, Address1, Address2, Address3, Address4, " +
                         "DeliverAddr1, DeliverAddr2, DeliverAddr3, DeliverAddr4, Attention, Phone1, Phone2, Fax1, Fax2, " +
                         "AreaCode, SalesAgent, DebtorType, NatureOfBusiness, WebURL, EmailAddress, DisplayTerm, CreditLimit, " +
                         "AgingOn, StatementType, CurrencyCode, AllowExceedCreditLimit, Note, ExemptNo, ExpiryDate, PriceCategory, " +
                         "TaxType, DiscountPercent, LastModified, LastModifiedUserID, CreatedTimeStamp, CreatedUserID, OverdueLimit, " +
                         "HasBonusPoint, OpeningBonusPoint, IsGroupCompany, IsActive FROM Debtor WHERE AccNo IN (SELECT * FROM LIST2(@DebtorList))";

            // These filters use aliases "B" (vItem) and "A" (CSGNItemBalQty), which match the
            // aliases in sqlConsignment below.
            SearchFilter.SearchCriteria crt = new SearchFilter.SearchCriteria();
            crt.AddFilter(this.myCriteria.ItemFilter);
            crt.AddFilter(this.myCriteria.ItemGroupFilter);
            crt.AddFilter(this.myCriteria.ItemTypeFilter);
            crt.AddFilter(this.myCriteria.LocationFilter);
            crt.AddFilter(this.myCriteria.ProjectNoFilter);
            crt.AddFilter(this.myCriteria.DepartmentNoFilter);

            SqlConnection myConnection = new SqlConnection(myDBSetting.ConnectionString);
            SqlCommand cmd = new SqlCommand();

            // cmd is created before the filter is built because BuildSQL is given this command.
            // The same command later runs the consignment query, so the parameters it adds are
            // used there.
            string filter = crt.BuildSQL(cmd);
            if (filter.Length > 0) {
                filter = " AND " + filter;
            }

            // C.* and B.* bring every vDebtor and vItem column into each balance line. Lines with
            // a zero BalQty are excluded, and the sort puts each debtor's lines together by item,
            // UOM, location, batch, project and department.
            string sqlConsignment = "SELECT A.AccNo, C.*, B.*, A.UOM, A.Location, A.BranchCode, A.BatchNo, A.ProjNo, D.ProjectDescription, A.DeptNo, E.DeptDescription, A.BalQty " +
                                    "FROM CSGNItemBalQty A INNER JOIN vItem B ON A.ItemCode=B.ItemCode " +
                                    "INNER JOIN vDebtor C ON A.AccNo=C.DebtorCode " +
                                    "LEFT OUTER JOIN vProject D ON A.ProjNo=D.ProjNo " +
                                    "LEFT OUTER JOIN vDept E ON A.DeptNo=E.DeptNo " +
                                    "WHERE AccNo IN (SELECT * FROM LIST2(@DebtorList)) " + filter + "AND A.BalQty<>0 ORDER BY A.AccNo, B.ItemCode, A.UOM, A.Location, A.BatchNo, A.ProjNo, A.DeptNo";

			try {
				myConnection.Open();
                // The debtor query runs on its own command, so its @DebtorList parameter does not
                // clash with the one added to cmd.
                SqlDataAdapter myDebtorAdapter = new SqlDataAdapter(new SqlCommand(sql, myConnection) { Parameters = { new SqlParameter("@DebtorList", strDebtorList) } });
                myDebtorAdapter.Fill(ds, DEBTORTABLENAME);
              

                cmd.CommandText = sqlConsignment;
                cmd.Connection = myConnection;
                cmd.Parameters.Add(new SqlParameter("@DebtorList", strDebtorList));
                SqlDataAdapter myConsAdapter = new SqlDataAdapter(cmd);
                myConsAdapter.Fill(ds, CONSIGNMENTTABLENAME);

                return ds;
			} catch (SqlException e) {
				DataError.HandleSqlException(e);
                throw;
			} finally {
				myConnection.Close();
				myConnection.Dispose();
			}
		}

        /// <summary>
        /// WHERE 1=0 returns no rows, but Fill still creates each table with its columns. That
        /// keeps the AccNo columns available for the relation Inquire adds.
        /// </summary>
        protected override DataSet QueryZeroDebtorCodeProvided() {
			DataSet ds = new DataSet();

            string sql = "SELECT AccNo, CompanyName, Desc2, RegisterNo, Address1, Address2, Address3, Address4, " +
                         "DeliverAddr1, DeliverAddr2, DeliverAddr3, DeliverAddr4, Attention, Phone1, Phone2, Fax1, Fax2, " +
                         "AreaCode, SalesAgent, DebtorType, NatureOfBusiness, WebURL, EmailAddress, DisplayTerm, CreditLimit, " +
                         "AgingOn, StatementType, CurrencyCode, AllowExceedCreditLimit, Note, ExemptNo, ExpiryDate, PriceCategory, " +
                         "TaxType, DiscountPercent, LastModified, LastModifiedUserID, CreatedTimeStamp, CreatedUserID, OverdueLimit, " +
                         "HasBonusPoint, OpeningBonusPoint, IsGroupCompany, IsActive FROM Debtor WHERE 1=0";
            // This empty table has only CSGNItemBalQty's own columns, not the joined debtor, item,
            // project and department columns of the debtor-list query.
            string sqlConsignment = "SELECT * FROM CSGNItemBalQty WHERE 1=0";

            SqlConnection myConnection = new SqlConnection(myDBSetting.ConnectionString);

			try {
				myConnection.Open();
                SqlDataAdapter myDebtorAdapter = new SqlDataAdapter(new SqlCommand(sql, myConnection));
                myDebtorAdapter.Fill(ds, DEBTORTABLENAME);

                SqlDataAdapter myConsAdapter = new SqlDataAdapter(new SqlCommand(sqlConsignment, myConnection));
                myConsAdapter.Fill(ds, CONSIGNMENTTABLENAME);
                return ds;
			} catch (SqlException e) {
				DataError.HandleSqlException(e);
                throw;
			} finally {
				myConnection.Close();
				myConnection.Dispose();
			}
		}




    }
}
