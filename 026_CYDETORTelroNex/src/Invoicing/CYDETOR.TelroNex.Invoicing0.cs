/*
 * Builds the list of credit control requests with action 'R' that the logged-in user may approve.
 * The result depends on the user's access rights and on the user's own limit increment
 * percentages. The list is filtered separately on credit limit and overdue limit, and duplicate
 * rows are dropped from the combined table.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using CYDETOR.Data;
using CYDETOR.TelroNex.Authentication;

namespace CYDETOR.TelroNex.Invoicing
{
	public class CreditControlHelper
	{
		public static DataTable GetPendingCreditControlCount(DBSetting dbSetting)
		{
			UserAuthentication auth = UserAuthentication.GetOrCreate(dbSetting);

			// Returns null when there is no setting or no access right information.
			if (dbSetting == null || auth.AccessRight == null)
			{
				return null;
			}
			// Both percentages stay 0 when there is no login user or no matching Users row.
			decimal creditLimitIncrementPercentage = 0;
			decimal overdueLimitIncrementPercentage = 0;
			if (auth != null && auth.LoginUserID.Length > 0)
			{
				DataRow drUserApprovalLimitPercent = dbSetting.GetFirstDataRow("SELECT SalesCreditLimitIncrementPercentage, SalesOverdueLimitIncrementPercentage FROM Users WHERE UserID=?", auth.LoginUserID);
				if (drUserApprovalLimitPercent != null)
				{
					creditLimitIncrementPercentage = CYDETOR.Data.Convert.ToDecimal(drUserApprovalLimitPercent["SalesCreditLimitIncrementPercentage"]);
					overdueLimitIncrementPercentage = CYDETOR.Data.Convert.ToDecimal(drUserApprovalLimitPercent["SalesOverdueLimitIncrementPercentage"]);
				}
			}
			DataTable dt = new DataTable();
			// A user with this right sees every request with a positive current credit. Otherwise
			// a request is shown only when the limit times the percentage covers the current
			// credit. For example, a limit of 1000 with a factor of 1.2 allows up to 1200, while a
			// percentage of 0 allows only credit of 0 or less.
			if (auth.AccessRight.IsAccessible("SYS_CC_APPROVE_SALES_CREDIT_LIMIT", false))
			{
				dbSetting.LoadDataTable(dt, "SELECT * FROM CreditControlSync WHERE Action='R' AND CurrentCredit > 0", false);
			}
			else
			{
				dbSetting.LoadDataTable(dt, "SELECT * FROM CreditControlSync WHERE Action='R' AND CreditLimit*@Percent >= CurrentCredit", false,
					new SqlParameter("@Percent", creditLimitIncrementPercentage));
			}
			if (auth.AccessRight.IsAccessible("SYS_CC_APPROVE_SALES_OVERDUE_LIMIT", false))
			{
				dbSetting.LoadDataTable(dt, "SELECT * FROM CreditControlSync WHERE Action='R' AND CurrentOverdue > 0", false);
			}
			else
			{
				dbSetting.LoadDataTable(dt, "SELECT * FROM CreditControlSync WHERE Action='R' AND OverdueLimit*@Percent >= CurrentOverdue", false,
					new SqlParameter("@Percent", overdueLimitIncrementPercentage));
			}
			// ToTable(true) keeps one copy of each row that is identical across all columns.
			return dt.DefaultView.ToTable(true);
		}
	}
}
