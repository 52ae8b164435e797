/*
 * Five implicitly numbered A/P invoice form actions, New = 0 through Print = 4.
 */
namespace CYDETOR.TelroNex.ARAP.APInvoice
{
    public enum APInvoiceFormAction
    {
        New,
        Edit,
        View,
        Delete,
        Print,
    }
}
