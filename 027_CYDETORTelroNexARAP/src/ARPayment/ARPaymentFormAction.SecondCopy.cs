/*
 * Lists the A/R payment form actions, numbered from 0: New, Edit, View, Delete, Print.
 */
namespace CYDETOR.TelroNex.ARAP.ARPayment
{
    public enum ARPaymentFormAction
    {
        New,
        Edit,
        View,
        Delete,
        Print
    }
}
