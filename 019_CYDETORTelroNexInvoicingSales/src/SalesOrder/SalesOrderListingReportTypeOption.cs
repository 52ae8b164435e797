/*
 * Gives the two report choices for printing sales orders, each with its displayed caption.
 */
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.Invoicing.Sales.SalesOrder
{
    [LocalizableString]
    public enum SalesOrderListingReportTypeOption
    {
        [DefaultString("Batch Print Sales Order")]
        BatchPrintSalesOrder,
        [DefaultString("Print Sales Order Listing")]
        PrintSalesOrderListing
    }
}
