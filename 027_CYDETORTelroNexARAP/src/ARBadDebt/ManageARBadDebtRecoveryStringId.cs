/*
 * One error template: two slots each for the document and its knock-off document, then detail text
 * {4} on a new line.
 */
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.ARAP.ARBadDebt
{
    [LocalizableString()]
    public enum ManageARBadDebtRecoveryStringId
    {
        [DefaultString("Error on  AR Bad Debt Recovery (Doc No ({0}): {1}, Knock-off Doc No ({2}): {3}).\n{4}")]
        ErrorOnARBadDebtRecovery
    }
}
