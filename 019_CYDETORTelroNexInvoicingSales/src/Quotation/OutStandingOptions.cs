/*
 * Internal choice between outstanding (0) and completed (1) quotations.
 */
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.Invoicing.Sales.Quotation
{
    [LocalizableString]
    internal enum OutstandingOptions
    {
        [DefaultString("Outstanding Quotation")]
        Outstanding,
        [DefaultString("Completed Quotation")]
        Completed
    }
}
