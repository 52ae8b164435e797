/*
 * Defines a localizable message key, with English default text reporting a successful
 * print-listing fix.
 */
namespace CYDETOR.TelroNex.Tools.FixItemPrinting
{
    using CYDETOR.Localization;

    [LocalizableString]
    public enum FixItemPrintingFormStringId
    {
        [DefaultString("Fixed Print Stock Item Listing successfully.")]
        InfoMessage_SuccessFixPrintStockItemListing
    }
}
