/*
 * Picks a budget-balance calculator that matches a database setting. Create returns the SQL Server
 * implementation, and callers then use GetBalance for budget amounts.
 */
using System;
using CYDETOR.Data;
using CYDETOR.TelroNex.GL;

namespace CYDETOR.TelroNex.ConsolidateFR
{
    /// <summary>
    /// Provide logic to calculate budget balance
    /// </summary>
    public abstract class BudgetBalance
    {
        public abstract decimal GetBalance(string budgetName, string accNo, Dimension project, Dimension department, DateTime startDate, DateTime endDate);

        public static BudgetBalance Create(DBSetting dbSetting)
        {
            if (dbSetting == null)
            {
                throw new ArgumentNullException("setting");
            }

            if (dbSetting.ServerType == DBServerType.MSSQL)
            {
                return new SqlBudgetBalance(dbSetting);
            }

            // Every server type other than MSSQL is rejected here.
            throw new ArgumentException("Server type: " + dbSetting.ServerType + " is not supported.");
        }
    }
}
