/*
 * Lists the A/R payment form actions: New 0, Edit 1, View 2, Delete 3, Print 4.
 */
namespace CYDETOR.TelroNex.ARAP.ARPayment
{
    public enum ARPaymentFormAction
    {
        New,
        Edit,
        View,
        Delete,
        Print,
    }
}
