/*
 * Localizable messages for the internal item-key fix: a prompt asking whether to run it anyway
 * when no need is found, and a success notice.
 */
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.Tools.FixItemDocKey
{
    #region FixItemDocKeyFormStringId

    [LocalizableString]
    public enum FixItemDocKeyFormStringId
    {
        [DefaultString("It looks like there is no need to run the fix, do you still want to run the fix?")]
        ConfirmMessage_WantToRunTheFix,
        [DefaultString("Fix Internal Item Key successfully.")]
        InfoMessage_SuccessFixInternalItemKey,
    }

    #endregion // FixItemDocKeyFormStringId
}
