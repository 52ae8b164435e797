/*
 * Five implicitly numbered A/P payment form actions, New = 0 through Print = 4.
 */
namespace CYDETOR.TelroNex.ARAP.APPayment
{
    public enum APPaymentFormAction
    {
        New,
        Edit,
        View,
        Delete,
        Print,
    }
}
