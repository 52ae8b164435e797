/*
 * Offers the same five grouping choices and numbers as APAnalysisGroupByOption, except that value
 * 2 groups by creditor agent instead of purchase agent.
 */
namespace CYDETOR.TelroNex.ARAP
{
    [CYDETOR.Localization.LocalizableString]
    public enum APAnalysisGroupByOption2
    {
        [CYDETOR.Localization.DefaultString("None")]
        None = 0,
        [CYDETOR.Localization.DefaultString("Creditor Code")]
        CreditorCode = 1,
        [CYDETOR.Localization.DefaultString("Creditor Agent")]
        CreditorAgent = 2,
        [CYDETOR.Localization.DefaultString("Area")]
        Area = 3,
        [CYDETOR.Localization.DefaultString("Creditor Type")]
        CreditorType = 4,
    }
}
