/*
 * Localizable messages reporting whether an AccNo was supplied; ShowMessage_AccNo takes the number
 * as {0}.
 */
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.GL.Ledger
{
    [LocalizableString]
    public enum UCLedgerStringId
    {
        [DefaultString("No AccNo provided.")]
        ShowMessage_NoAccNo,

        [DefaultString("AccNo is {0}.")]
        ShowMessage_AccNo,

    }
}
