/*
 * Ten grouping choices for the profit and loss of document listing, each with default display
 * text. Date, Month and Year sit together at values 5 to 7.
 */
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.Invoicing.Sales.ProfitLossOfDocument
{
    [LocalizableString]
    public enum ProfitLossOfDocumentGroupByOption
    {
        [DefaultString("Debtor Code")]
        DebtorCode,
        [DefaultString("Debtor Type")]
        DebtorType,
        [DefaultString("Sales Agent")]
        SalesAgent,
        [DefaultString("Currency Code")]
        CurrencyCode,
        [DefaultString("Area")]
        Area,
        [DefaultString("Date")]
        Date,
        [DefaultString("Month")]
        Month,
        [DefaultString("Year")]
        Year,
        [DefaultString("Document Type")]
        DocumentType,
        [DefaultString("Sales Location")]
        SalesLocation
    }
}
