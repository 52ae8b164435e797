/*
 * Contract for reading general-ledger figures as Money: balances up to a date or period, balances
 * between two dates, opening balances, profit, income, cost and expense totals, and debit/credit
 * balances. Most queries have a form with and a form without project and department Dimension
 * arguments.
 */
using System;


namespace CYDETOR.TelroNex.GL
{
    public interface IAccountBalance
    {
        Money GetUpToDateBalance(string accNo, System.DateTime upToDate);
        Money GetUpToDateBalance(string accNo, Dimension project, Dimension department, System.DateTime upToDate);
        /// <summary>
        /// The only overload that takes a Period instead of a date.
        /// </summary>
        Money GetUpToDateBalance(string accNo, Dimension project, Dimension department, Period period);
        Money GetBalance(string accNo, System.DateTime startDate, System.DateTime endDate);
        Money GetBalance(string accNo, Dimension project, Dimension department, System.DateTime startDate, System.DateTime endDate);
        Money GetOpeningBalance(string accNo);
        Money GetOpeningBalance(string accNo, Dimension project, Dimension department);
        /// <summary>
        /// The single-date form takes just an end date; the next overload takes a start and an end
        /// date.
        /// </summary>
        Money CalcProfit(Dimension project, Dimension department, System.DateTime endDate);
        Money CalcProfit(Dimension project, Dimension department, System.DateTime startDate, System.DateTime endDate);
        Money CalcIncome(Dimension project, Dimension department, System.DateTime startDate, System.DateTime endDate);
        Money CalcCost(Dimension project, Dimension department, System.DateTime startDate, System.DateTime endDate);
        Money CalcExpenses(Dimension project, Dimension department, System.DateTime startDate, System.DateTime endDate);
        DRCRBalance GetDRCRBalance(string accNo, System.DateTime startDate, System.DateTime endDate);
        DRCRBalance GetDRCRBalance(string accNo, Dimension project, Dimension department, System.DateTime startDate, System.DateTime endDate);
        /// <summary>
        /// The only member that returns a plain int, a period number derived from a date.
        /// </summary>
        int GetNearestOpeningBalancePeriodNo(System.DateTime date);
    }
}
