/*
 * Lists the three A/R deposit form actions: New 0, View 1, Edit 2.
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
