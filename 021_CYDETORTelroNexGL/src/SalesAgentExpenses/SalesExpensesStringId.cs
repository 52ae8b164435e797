/*
 * Localizable title for the Sales Agent Expenses report.
 */
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.GL.SalesAgentExpenses
{
    [LocalizableString]
    public enum SalesExpensesStringId
    {
        [DefaultString("Sales Agent Expenses Report")]
        SalesAgentExpensesReport
    }
}
