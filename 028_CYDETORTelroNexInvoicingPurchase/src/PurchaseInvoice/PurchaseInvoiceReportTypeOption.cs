/*
 * Names the two purchase invoice report types as a localizable enum, numbered 0 and 1 in
 * declaration order.
 */
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.Invoicing.Purchase.PurchaseInvoice
{
    [LocalizableString]
    public enum PurchaseInvoiceReportTypeOption
    {
        [DefaultString("Batch Print Purchase Invoice")]
        BatchPrintPurchaseInvoice,

        [DefaultString("Print Purchase Invoice Listing")]
        PrintPurchaseInvoiceListing,
    }
}
