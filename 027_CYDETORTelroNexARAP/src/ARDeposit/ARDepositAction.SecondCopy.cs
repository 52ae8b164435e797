/*
 * Enumerates New, View and Edit, which take the implicit values 0, 1 and 2.
 */
namespace CYDETOR.TelroNex.ARAP.ARDeposit
{
    public enum ARDepositAction
    {
        New,
        View,
        Edit
    }
}
