/*
 * Two action kinds: MainControl is 0 and Date is 1.
 */
namespace CYDETOR.TelroNex.Invoicing.Sales.ProfitLossOfDocument
{
    public enum ActionType
    {
        MainControl,
        Date
    }
}
