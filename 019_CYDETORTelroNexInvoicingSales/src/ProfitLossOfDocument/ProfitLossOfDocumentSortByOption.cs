/*
 * Sort order for the profit and loss listing: DocumentNo (0) or DocumentDate (1).
 */
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.Invoicing.Sales.ProfitLossOfDocument
{
    [LocalizableString]
    public enum ProfitLossOfDocumentSortByOption
    {
        [DefaultString("Document No")]
        DocumentNo,
        [DefaultString("Document Date")]
        DocumentDate
    }
}
