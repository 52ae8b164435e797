/*
 * Localizable title for the Withholding Tax Transaction Listing report.
 */
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.GL.WithholdingTaxTransactionListing
{
    [LocalizableString]
    public enum WithholdingTaxTransListingStringId
    {
        [DefaultString("Withholding Tax Transaction Listing Report")]
        WithholdingTaxTransListReport
    }
}
