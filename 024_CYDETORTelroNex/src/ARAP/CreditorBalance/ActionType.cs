/*
 * Lists three creditor balance action kinds, numbered 0 to 2.
 */
namespace CYDETOR.TelroNex.ARAP.CreditorBalance
{
    public enum ActionType
    {
        BalanceBF,
        MainTransaction,
        PaymentTransaction
    }
}
