/*
 * Activity messages and a report title for the profit and loss screen; {0} in the first two takes
 * a caller-supplied value.
 */
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.Invoicing.Sales.ProfitLossOfDocument
{
    [LocalizableString]
    public enum ProfitLossOfDocumentString
    {
        [DefaultString("{0} opened Profit & Loss of Document window.")]
        OpenedProfitLossOfDocumentWindow,
        [DefaultString("{0} inquired on Profit & Loss of Document.")]
        InquiredProfitLossOfDocument,
        [DefaultString("Profit & Loss of Document Report")]
        ProfitLossOfDocumentReport
    }
}
