/*
 * Declares localizable captions for the GST taxable amount analysis criteria.
 * LocalizableStringAttribute names the same attribute as LocalizableString, since C# lets the
 * Attribute suffix be dropped.
 */
namespace CYDETOR.TelroNex.MonthlyGSTTaxableAmount
{
    [CYDETOR.Localization.LocalizableStringAttribute]
    public enum GSTTaxableAmountAnalysisCriteriaStringId
    {
        [CYDETOR.Localization.DefaultStringAttribute("Govt. Tax Code")]
        IRASTaxCode, 

        [CYDETOR.Localization.DefaultStringAttribute("Show Taxable Amount")]   
        ShowTaxableAmount, 

        [CYDETOR.Localization.DefaultStringAttribute("Show Tax Amount")]   
        ShowTaxAmount,
    }
}
