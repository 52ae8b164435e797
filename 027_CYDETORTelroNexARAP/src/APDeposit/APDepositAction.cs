/*
 * Lists three deposit actions: New, View and Edit, in that order.
 */
namespace CYDETOR.TelroNex.ARAP.APDeposit
{
    public enum APDepositAction
    {
        New,
        View,
        Edit
    }
}
