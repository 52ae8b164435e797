/*
 * Three print filters for quotations by approval state, with ShowAll last at value 2.
 */
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.Invoicing.Sales.Quotation
{
    [LocalizableString]
    public enum IsPrintApprovedDocumentOptions
    {
        [DefaultString("Show Approved Quotation")]
        ShowApprovedQuotation,
        [DefaultString("Show Un-approved Quotation")]
        ShowUnApprovedQuotation,
        [DefaultString("Show All")]
        ShowAll
    }
}
