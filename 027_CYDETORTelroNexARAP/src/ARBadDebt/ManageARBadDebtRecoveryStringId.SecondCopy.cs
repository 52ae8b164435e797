/*
 * Localizable error template for a failed bad debt recovery, filled through five format
 * placeholders for document, knock-off and error details.
 */
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.ARAP.ARBadDebt
{
    [LocalizableString]
    public enum ManageARBadDebtRecoveryStringId
    {
        [DefaultString("Error on  AR Bad Debt Recovery (Doc No ({0}): {1}, Knock-off Doc No ({2}): {3}).\n{4}")]
        ErrorOnARBadDebtRecovery
    }
}
