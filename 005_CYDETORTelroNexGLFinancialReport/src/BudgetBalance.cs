/*
 * Abstract source of budget totals for an account over a date range, narrowed by project and
 * department. Create returns the SQL Server implementation for a SQL setting and throws for null
 * or any other server type.
 */
using System;
using CYDETOR.Data;

namespace CYDETOR.TelroNex.GL.FinancialReport
{
	public abstract class BudgetBalance
	{
		public abstract decimal GetBalance(
			   string budgetName,
			   string accNo,
			   Dimension project,
			   Dimension department,
			   DateTime startDate,
			   DateTime endDate);
		#region Create

		public static BudgetBalance Create(DBSetting dbSetting)
		{
			if (dbSetting == null)
			{
				throw new ArgumentNullException("setting");
			}

			if (dbSetting.ServerType == DBServerType.SQL)
			{
				return new SqlBudgetBalance(dbSetting);
			}

			throw new ArgumentException("Server type: " + dbSetting.ServerType + " is not supported.");
		}
		#endregion
	}
}
