/*
 * Lists three debtor balance action kinds, numbered 0 to 2.
 */
namespace CYDETOR.TelroNex.ARAP.DebtorBalance
{
    public enum ActionType
    {
        BalanceBF,
        MainTransaction,
        PaymentTransaction
    }
}
