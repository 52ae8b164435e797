/*
 * Holds the localizable title of the cheque listing report.
 */
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.GL.ChequeListing
{
    [LocalizableString]
    public enum ChequeListingString
    {
        [DefaultString("Cheque Listing Report")]
        ChequeListingReport
    }
}
