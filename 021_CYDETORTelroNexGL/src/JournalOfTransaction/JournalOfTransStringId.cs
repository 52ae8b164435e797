/*
 * Localizable title for the Journal of Transaction report.
 */
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.GL.JournalOfTransaction
{
    [LocalizableString]
    public enum JournalOfTransStringId
    {
        [DefaultString("Journal of Transaction Report")]
        JournalOfTransactionReport
    }
}
