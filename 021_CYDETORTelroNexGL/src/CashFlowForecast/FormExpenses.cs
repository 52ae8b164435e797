/*
 * Binds the Expenses command to the shared table window with New and Delete shown. Loading runs
 * QueryExpenses and returns ExpensesTable. New adds a detail row through the command. Save first
 * checks the rows with CheckColumn, then calls SaveExpenses.
 */
using System.Data;
using CYDETOR.Data;

namespace CYDETOR.TelroNex.GL.CashFlowForecast
{
    /// <summary>The forecast's recurring expenses (Expenses): description, start date, frequency, amount.</summary>
    public class FormExpenses : FormCashFlowForecastTable
    {
        private readonly Expenses myExpenses;

        public FormExpenses(DBSetting dbSetting) : base(dbSetting, "Cash Flow Forecast Expenses", true)
        {
            myExpenses = Expenses.Create(dbSetting);
        }

        protected override DataTable LoadTable()
        {
            myExpenses.QueryExpenses();
            return myExpenses.ExpensesTable;
        }

        protected override void SaveTable()
        {
            myExpenses.SaveExpenses();
        }

        protected override void AddRow()
        {
            myExpenses.AddNewDetail();
        }

        protected override bool FindInvalidRow(out int row, out string column)
        {
            // The negated CheckColumn result tells the base whether row and column name a failing
            // cell that blocks the save.
            return !myExpenses.CheckColumn(out row, out column);
        }

        protected override void SetupColumns()
        {
            // Only Frequency gets a lookup editor here, and DocKey is locked.
            SetLookup("Frequency", Expenses.FrequencyLookupEditBuilder);
            SetReadOnly("DocKey");
        }
    }
}
