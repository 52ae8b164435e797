/*
 * Five form actions, valued 0 to 4 in declaration order.
 */
namespace CYDETOR.TelroNex.ARAP.APInvoice
{
    public enum APInvoiceFormAction
    {
        New,
        Edit,
        View,
        Delete,
        Print
    }
}
