/*
 * Two action kinds: main transaction (0) or sales payment transaction (1).
 */
namespace CYDETOR.TelroNex.ARAP.MonthlySalesCollectionAnalysis
{
    public enum ActionType
    {
        MainTransaction,
        SalesPaymentTransaction,
    }
}
