/*
 * Localizable success notice for the item-opening fix, with a single member and no arguments.
 */
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.Tools.FixItemOpening
{
    #region FixItemOpeningFormStringId

    [LocalizableString]
    public enum FixItemOpeningFormStringId
    {
        [DefaultString("Fix Item Opening successfully.")]
        InfoMessage_SuccessFixItemOpening,
    }

    #endregion // FixItemOpeningFormStringId
}
