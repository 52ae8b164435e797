/*
 * Localizable enum of the two journal entry bad debt kinds: relief and recovery.
 */
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.ARAP.ARBadDebt
{
    [LocalizableString]
    public enum ARJEBadDebtType
    {
        [DefaultString("Bad Debt Relief")]
        BDR,
        [DefaultString("Bad Debt Recovery")]
        BDRC
    }
}
