/*
 * Enumerates five debtor form actions, New as 0 through Print as 4, in the same order as the
 * creditor actions.
 */
namespace CYDETOR.TelroNex.ARAP.Debtor
{
    public enum DebtorFormAction
    {
        New,
        Edit,
        View,
        Delete,
        Print
    }
}
