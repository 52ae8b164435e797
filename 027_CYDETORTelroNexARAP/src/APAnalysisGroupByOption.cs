/*
 * Lists five AP analysis grouping choices, each with a fixed number and default display text for
 * localization.
 */
namespace CYDETOR.TelroNex.ARAP
{
    [CYDETOR.Localization.LocalizableString]
    public enum APAnalysisGroupByOption
    {
        [CYDETOR.Localization.DefaultString("None")]
        None = 0,
        [CYDETOR.Localization.DefaultString("Creditor Code")]
        CreditorCode = 1,
        [CYDETOR.Localization.DefaultString("Purchase Agent")]
        PurchaseAgent = 2,
        [CYDETOR.Localization.DefaultString("Area")]
        Area = 3,
        [CYDETOR.Localization.DefaultString("Creditor Type")]
        CreditorType = 4,
    }
}
