/*
 * Two report choices: batch print of quotations (0) or a quotation listing (1).
 */
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.Invoicing.Sales.Quotation
{
    [LocalizableString]
    public enum QuotationListingReportTypeOption
    {
        [DefaultString("Batch Print Quotation")]
        BatchPrintQuotation,
        [DefaultString("Print Quotation Listing")]
        PrintQuotationListing,
    }
}
