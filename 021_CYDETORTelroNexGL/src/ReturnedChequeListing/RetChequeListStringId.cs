/*
 * Localizable title for the Returned Cheque Listing report.
 */
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.GL.ReturnedChequeListing
{
    [LocalizableString]
    public enum RetChequeListStringId
    {
        [DefaultString("Returned Cheque Listing Report")]
        ReturnedChequeListReport
    }
}
