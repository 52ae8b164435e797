/*
 * Lists two bad-debt kinds, BDR and BDRC, with display texts Bad Debt Relief and Bad Debt
 * Recovery.
 */
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.ARAP.ARBadDebt
{
    [LocalizableString()]
    public enum ARJEBadDebtType
    {
        [DefaultString("Bad Debt Relief")]
        BDR,
        [DefaultString("Bad Debt Recovery")]
        BDRC
    }
}
