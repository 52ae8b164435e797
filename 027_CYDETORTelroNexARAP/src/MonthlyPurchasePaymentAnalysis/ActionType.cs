/*
 * Two action kinds: main transaction (0) or purchase payment transaction (1).
 */
namespace CYDETOR.TelroNex.ARAP.MonthlyPurchasePaymentAnalysis
{
    public enum ActionType
    {
        MainTransaction,
        PurchasePaymentTransaction,
    }
}
