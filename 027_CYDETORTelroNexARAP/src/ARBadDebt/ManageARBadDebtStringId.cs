/*
 * Two error templates that head a detail message, put on a new line, with the failing invoice
 * number or document label and number.
 */
using CYDETOR.Localization;
using CYDETOR.TelroNex.ARAP.ARBadDebt;

namespace CYDETOR.TelroNex.ARAP.ARBadDebt
{
    [LocalizableString()]
    public enum ManageARBadDebtStringId
    {
        [DefaultString("Error on (ARIV No: {0}).\n{1}")]
        ErrorOnARIVNO,
        [DefaultString("Error on (Doc No ({0}): {1}).\n{2}")]
        ErrorOnDocNo
    }
}
