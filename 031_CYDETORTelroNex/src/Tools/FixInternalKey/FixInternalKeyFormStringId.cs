/*
 * Localizable success notice for the internal-key fix; its one member takes no arguments.
 */
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.Tools.FixInternalKey
{
    #region FixInternalKeyFormStringId

    [LocalizableString]
    public enum FixInternalKeyFormStringId
    {
        [DefaultString("Fix Internal Key successfully.")]
        InfoMessage_SuccessFixInternalKey,
    }

    #endregion // FixInternalKeyFormStringId
}
