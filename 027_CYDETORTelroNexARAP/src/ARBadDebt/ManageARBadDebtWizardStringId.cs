/*
 * One error template: document label and number, then detail message {2} on a new line.
 */
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.ARAP.ARBadDebt
{
    [LocalizableString()]
    public enum ManageARBadDebtWizardStringId
    {
        [DefaultString("Error on  AR Bad Debt (Doc No ({0}): {1}).\n{2}")]
        ErrorOnARBadDebt
    }
}
