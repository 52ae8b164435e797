/*
 * Names the two cash purchase report choices, batch print or listing, with their default English
 * captions.
 */
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.Invoicing.Purchase.CashPurchase
{
    [LocalizableStringAttribute]
    public enum CashPurchaseReportTypeOption
    {
        [DefaultString("Batch Print Cash Purchase")]
        BatchPrintCashPurchase,
        [DefaultString("Print Cash Purchase Listing")]
        PrintCashPurchaseListing
    }
}
