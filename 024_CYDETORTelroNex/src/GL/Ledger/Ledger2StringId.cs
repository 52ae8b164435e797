/*
 * Localizable labels for ledger reports: balance, balance brought forward, and year-to-date
 * captions, plus a (profit)/loss line; ProfitAndLossBetween takes a start argument and an end
 * argument.
 */
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.GL.Ledger
{
    [LocalizableString]
    public enum Ledger2StringId
    {
        [DefaultString("(Profit)/Loss between {0} and {1}")]
        ProfitAndLossBetween,
        [DefaultString("(PROFIT)/LOSS")]
        ProfitAndLoss,
        [DefaultString("BALANCE")]
        Balance,
        [DefaultString("BALANCE B/F")]
        BalanceBF,
        [DefaultString("Year-to-date balance")]
        YTDBalance
    }
}
