/*
 * Lists the A/R invoice form actions: New 0, Edit 1, View 2, Delete 3, Print 4.
 */
namespace CYDETOR.TelroNex.ARAP.ARInvoice
{
    public enum ARInvoiceFormAction
    {
        New,
        Edit,
        View,
        Delete,
        Print,
    }
}
