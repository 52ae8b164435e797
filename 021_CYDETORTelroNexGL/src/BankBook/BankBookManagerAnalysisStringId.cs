/*
 * Holds the localizable title of the bank book analysis report.
 */
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.GL.BankBook
{
    [LocalizableString]
    public enum BankBookManagerAnalysisStringId
    {
        [DefaultString("Bank Book Analysis Report")]
        BankBookAnalysisReport
    }
}
