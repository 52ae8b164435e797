/*
 * Localizable results for fixing item openings after a code merge; {0} is the number fixed, so 4
 * gives "Total 4 problem fixed."
 */
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.Tools.FixItemOpening
{
    #region FixItemOpeningAfterMergeCodeFormStringId

    [LocalizableString]
    public enum FixItemOpeningAfterMergeCodeFormStringId
    {
        [DefaultString("Fixed Item Opening successfully. Total {0} problem fixed.")]
        InfoMessage_SuccessFixItemOpening,
        [DefaultString("No problem found.")]
        InfoMessage_NoProblemFound,
    }

    #endregion // FixItemOpeningAfterMergeCodeFormStringId
}
