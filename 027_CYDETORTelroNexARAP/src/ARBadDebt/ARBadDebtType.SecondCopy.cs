/*
 * Localizable enum of bad debt states (none, relief, bad debt, or both combined), each with
 * English default display text.
 */
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.ARAP.ARBadDebt
{
    [LocalizableString]
    public enum ARBadDebtType
    {
        [DefaultString("None")]
        None,
        [DefaultString("Bad Debt Relief")]
        BDR,
        [DefaultString("Bad Debt")]
        BD,
        [DefaultString("Bad Debt with Bad Debt Relief")]
        BDWithBDR
    }
}
