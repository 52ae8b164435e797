/*
 * Localizable title for the Transactional Profit And Loss report.
 */
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.GL.TransactionalProfitLoss
{
    [LocalizableString]
    public enum TransProfitAndLossStringId
    {
        [DefaultString("Transactional Profit And Loss Report")]
        TransProfitLossReport
    }
}
