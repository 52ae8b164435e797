/*
 * Localizable error template for the bad debt wizard, taking three format placeholders.
 */
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.ARAP.ARBadDebt
{
    [LocalizableString]
    public enum ManageARBadDebtWizardStringId
    {
        [DefaultString("Error on  AR Bad Debt (Doc No ({0}): {1}).\n{2}")]
        ErrorOnARBadDebt
    }
}
