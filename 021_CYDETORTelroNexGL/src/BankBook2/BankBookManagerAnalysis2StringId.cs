/*
 * Holds the same bank book analysis report title in a separate namespace.
 */
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.GL.BankBook2
{
    [LocalizableString]
    public enum BankBookManagerAnalysis2StringId
    {
        [DefaultString("Bank Book Analysis Report")]
        BankBookAnalysisReport,
    }
}
