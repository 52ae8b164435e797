/*
 * Supplies the localizable texts for the GST partial exemption processor. These are audit trail
 * lines for new, edited and deleted exemptions, labels for four calculation options, descriptions
 * for period, annual, residual and non-incidental exempt input tax adjustments, and error
 * messages. Each member carries its default English text through DefaultString. Numbered braces
 * such as {0} mark the positions where values are substituted when the text is formatted.
 */
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.GSTProcessor
{
    /// <summary>
    /// Members get implicit integer values from zero in declaration order, so inserting a member
    /// anywhere but the end shifts the value of every member after it.
    /// </summary>
    [LocalizableString]
    public enum GSTPartialExemptionStringId 
    {
     //GST Partial Exemption
        [DefaultString("New GST Partial Exemption: {0} - {1}")]
        NewGSTPartialExemptionAuditTrail,
        
        /// <summary>
        /// New, Edit and Delete audit texts share the same two placeholders, so all three can be
        /// formatted with the same pair of arguments.
        /// </summary>
        [DefaultString("Edit GST Partial Exemption: {0} - {1}")]
        EditGSTPartialExemptionAuditTrail,
        
        [DefaultString("Delete GST Partial Exemption: {0} - {1}")]
        DeleteGSTPartialExemptionAuditTrail,
     //Calculation Options
        [DefaultString("De Minimis Calculation")]
        Code_DeMinimisCalc,
        
        /// <summary>
        /// The IR in the member name matches the Residual Input Tax Recovery Rate wording, which is
        /// also the display text of PartialExemptionType.IRR.
        /// </summary>
        [DefaultString("Residual Input Tax Recovery Rate Calculation")]
        Code_IRRateCalc,
        
        [DefaultString("Detail Period Adj Calculation")]
        Code_DetailPeriodAdjCalc,
        
        [DefaultString("Detail Annual Adj Calculation")]
        Code_DetailAnnualAdjCalc,
     //Description
        [DefaultString("Partial Exemption Taxable Period From {0} To {1} (Check Deminimis Only)")]
        TaxablePeriodCheckDeminimisDesc,        
        
        /// <summary>
        /// Most descriptions from here on take a {0} to {1} range as their only placeholders.
        /// </summary>
        [DefaultString("Partial Exemption Taxable Period From {0} To {1}")]
        TaxablePeriodDesc,
        
        [DefaultString("Partial Exemption Taxable Period Adjustment From {0} To {1}")]
        TaxablePeriodAdjDesc,
        
        [DefaultString("Partial Exemption Annual Adjustment From {0} To {1}")]
        AnnualAdjDesc,
        
        [DefaultString("Adjustment For Residual Input Tax Claim From {0} To {1}")]
        ResidualInputTaxClaimDesc,
        
        /// <summary>
        /// This is the same text as ResidualInputTaxClaimDesc with a third placeholder {2} appended
        /// after a colon, so formatting it needs three arguments.
        /// </summary>
        [DefaultString("Adjustment For Residual Input Tax Claim From {0} To {1} : {2}")]
        ResidualInputTaxClaimDesc2,
        
        [DefaultString("Adjustment For Residual Input Tax Non-Claim From {0} To {1}")]
        ResidualInputTaxNonClaimDesc,
        
        [DefaultString("Adjustment For Residual Input Tax From {0} To {1}")]
        ResidualInputTaxDesc,
        
        [DefaultString("Adjustment For Non-Incidental Exempt Input Tax Claim From {0} To {1}")]
        NonIncidentalExemptInputTaxClaimDesc,
        
        /// <summary>
        /// This follows the same pattern as ResidualInputTaxClaimDesc2, adding {2} after the range
        /// of NonIncidentalExemptInputTaxClaimDesc.
        /// </summary>
        [DefaultString("Adjustment For Non-Incidental Exempt Input Tax Claim From {0} To {1} : {2}")]
        NonIncidentalExemptInputTaxClaimDesc2,
        
        [DefaultString("Adjustment For Non-Incidental Exempt Input Tax Non-Claim From {0} To {1}")]
        NonIncidentalExemptInputTaxNonClaimDesc,
        
        [DefaultString("Adjustment For Total of Input Tax Claim From {0} To {1}")]
        TotalInputTaxClaimDesc,
        
        [DefaultString("Error on  GST Partial Exemption: {0}")]
        ErrorMessage_GSTPartialExemption,
        
        /// <summary>
        /// The embedded \r\n puts the problem on the first line and the settings path for
        /// correcting it on the second.
        /// </summary>
        [DefaultString("Partial Exemption GST Expenses AccNo is empty or invalid.\r\nPlease maintain Partial Exemption GST Expenses account no at GST Settings -> Partial Exemption -> GST Expenses Account No.")]
        ErrorMessage_MaintainPartialExemptionGSTExpensesAccNo,
        
        [DefaultString("Partial Exemption Annual Adjustment AccNo is empty or invalid.\r\nPlease maintain Partial Exemption Annual Adjustment account no at GST Settings -> Partial Exemption -> Annual Adjustment Account No.")]
        ErrorMessage_MaintainPartialExemptionAnnualAdjustmentAccNo,
        
        /// <summary>
        /// There is no trailing comma, so a member added after this one needs a comma on this line
        /// first.
        /// </summary>
        [DefaultString("Partial Exemption Sales AccNo is empty or invalid.\r\nPlease maintain Partial Exemption Sales account no at GST Settings -> Partial Exemption -> Credit Account No. (AJS).")]  
        ErrorMessage_MaintainPartialExemptionSalesAccNo
    }
}
