/*
 * Localizable title for the Tax Transaction Listing report.
 */
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.GL.TaxTransListing
{
    [LocalizableString]
    public enum TaxTransListingStringId
    {
        [DefaultString("Tax Transaction Listing Report")]
        TaxTransListingReport
    }
}
