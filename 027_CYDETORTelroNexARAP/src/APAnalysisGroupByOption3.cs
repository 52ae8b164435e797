/*
 * Repeats the five grouping choices of the other two enums with matching numbers, but value 2 here
 * carries the label Document Agent.
 */
namespace CYDETOR.TelroNex.ARAP {
    [CYDETOR.Localization.LocalizableString]
    public enum APAnalysisGroupByOption3 {
        [CYDETOR.Localization.DefaultString("None")]
        None = 0,

        [CYDETOR.Localization.DefaultString("Creditor Code")]
        CreditorCode = 1,

        [CYDETOR.Localization.DefaultString("Document Agent")]
        DocumentAgent = 2,

        [CYDETOR.Localization.DefaultString("Area")]
        Area = 3,

        [CYDETOR.Localization.DefaultString("Creditor Type")]
        CreditorType = 4
    }
}
