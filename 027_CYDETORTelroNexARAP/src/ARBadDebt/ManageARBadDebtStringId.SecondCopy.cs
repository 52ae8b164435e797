/*
 * Localizable error templates for bad debt processing, one keyed by ARIV number and one by a
 * generic document number.
 */
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.ARAP.ARBadDebt
{
    [LocalizableString]
    public enum ManageARBadDebtStringId
    {
        [DefaultString("Error on (ARIV No: {0}).\n{1}")]
        ErrorOnARIVNO,
        [DefaultString("Error on (Doc No ({0}): {1}).\n{2}")]
        ErrorOnDocNo
    }
}
