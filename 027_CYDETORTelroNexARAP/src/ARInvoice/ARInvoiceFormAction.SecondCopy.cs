/*
 * Lists the A/R invoice form actions, numbered from 0: New, Edit, View, Delete, Print.
 */
namespace CYDETOR.TelroNex.ARAP.ARInvoice
{
    public enum ARInvoiceFormAction
    {
        New,
        Edit,
        View,
        Delete,
        Print
    }
}
