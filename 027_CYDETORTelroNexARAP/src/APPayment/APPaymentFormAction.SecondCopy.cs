/*
 * Same five actions as the invoice form enum, valued 0 to 4.
 */
namespace CYDETOR.TelroNex.ARAP.APPayment
{
    public enum APPaymentFormAction
    {
        New,
        Edit,
        View,
        Delete,
        Print
    }
}
