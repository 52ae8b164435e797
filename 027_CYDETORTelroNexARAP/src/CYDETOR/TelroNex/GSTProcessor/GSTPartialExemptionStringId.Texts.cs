/*
 * Localizable text ids for GST partial exemption. Each member carries an English default through
 * DefaultString. The texts cover audit-trail lines, calculation names, period descriptions for
 * adjustments, account-setup errors and drill-down titles. Texts with {0}, {1} or {2} are
 * composite-format patterns, so callers pass that many arguments in that order.
 */
using CYDETOR.Localization;
using System.Data.SqlClient;
using CYDETOR.TelroNex;
using CYDETOR.Data;

namespace CYDETOR.TelroNex.GSTProcessor
{
    /// <summary>
    /// Every member except the last two has no explicit value, so each takes the next integer from
    /// 0 in declaration order. Inserting a member mid-list shifts the value of every member after
    /// it.
    /// </summary>
    [LocalizableString]
    public enum GSTPartialExemptionStringId
    {
        /// <summary>
        /// Takes two arguments: "A" and "B" give "New GST Partial Exemption: A - B". The Edit and
        /// Delete texts below follow the same two-argument form.
        /// </summary>
        [DefaultString("New GST Partial Exemption: {0} - {1}")]
        NewGSTPartialExemptionAuditTrail,
        [DefaultString("Edit GST Partial Exemption: {0} - {1}")]
        EditGSTPartialExemptionAuditTrail,
        [DefaultString("Delete GST Partial Exemption: {0} - {1}")]
        DeleteGSTPartialExemptionAuditTrail,
        [DefaultString("De Minimis Calculation")]
        Code_DeMinimisCalc,
        [DefaultString("Residual Input Tax Recovery Rate Calculation")]
        Code_IRRateCalc,
        [DefaultString("Detail Period Adj Calculation")]
        Code_DetailPeriodAdjCalc,
        [DefaultString("Detail Annual Adj Calculation")]
        Code_DetailAnnualAdjCalc,
        
        /// <summary>
        /// The period texts take the period start as {0} and its end as {1}. This one differs from
        /// TaxablePeriodDesc only by its trailing de minimis note.
        /// </summary>
        [DefaultString("Partial Exemption Taxable Period From {0} To {1} (Check Deminimis Only)")]
        TaxablePeriodCheckDeminimisDesc,
        [DefaultString("Partial Exemption Taxable Period From {0} To {1}")]
        TaxablePeriodDesc,
        [DefaultString("Partial Exemption Taxable Period Adjustment From {0} To {1}")]
        TaxablePeriodAdjDesc,
        [DefaultString("Partial Exemption Annual Adjustment From {0} To {1}")]
        AnnualAdjDesc,
        [DefaultString("Adjustment For Residual Input Tax Claim From {0} To {1}")]
        ResidualInputTaxClaimDesc,
        /// <summary>
        /// Same as ResidualInputTaxClaimDesc, with a third argument appended after a colon.
        /// </summary>
        [DefaultString("Adjustment For Residual Input Tax Claim From {0} To {1} : {2}")]
        ResidualInputTaxClaimDesc2,
        [DefaultString("Adjustment For Residual Input Tax Non-Claim From {0} To {1}")]
        ResidualInputTaxNonClaimDesc,
        [DefaultString("Adjustment For Residual Input Tax From {0} To {1}")]
        ResidualInputTaxDesc,
        [DefaultString("Adjustment For Non-Incidental Exempt Input Tax Claim From {0} To {1}")]
        NonIncidentalExemptInputTaxClaimDesc,
        [DefaultString("Adjustment For Non-Incidental Exempt Input Tax Claim From {0} To {1} : {2}")]
        NonIncidentalExemptInputTaxClaimDesc2,
        [DefaultString("Adjustment For Non-Incidental Exempt Input Tax Non-Claim From {0} To {1}")]
        NonIncidentalExemptInputTaxNonClaimDesc,
        [DefaultString("Adjustment For Total of Input Tax Claim From {0} To {1}")]
        TotalInputTaxClaimDesc,

        [DefaultString("Error on  GST Partial Exemption: {0}")]
        ErrorMessage_GSTPartialExemption,
        /// <summary>
        /// The embedded \r\n puts the instruction on its own line under the problem statement.
        /// </summary>
        [DefaultString("Partial Exemption GST Expenses AccNo is empty or invalid.\r\nPlease maintain Partial Exemption GST Expenses account no at GST Settings -> Partial Exemption -> GST Expenses Account No.")]
        ErrorMessage_MaintainPartialExemptionGSTExpensesAccNo,
        [DefaultString("Partial Exemption Annual Adjustment AccNo is empty or invalid.\r\nPlease maintain Partial Exemption Annual Adjustment account no at GST Settings -> Partial Exemption -> Annual Adjustment Account No.")]
        ErrorMessage_MaintainPartialExemptionAnnualAdjustmentAccNo,
        [DefaultString("Partial Exemption Sales AccNo is empty or invalid.\r\nPlease maintain Partial Exemption Sales account no at GST Settings -> Partial Exemption -> Credit Account No. (AJS).")]
        ErrorMessage_MaintainPartialExemptionSalesAccNo,        
        // Titles of the calculation drill-downs the GST processor (006) opens.
        [DefaultString("De Minimis Calculation")]
        CalculationDrillDownColumn_IsDeMinimis,
        /// <summary>
        /// Same default text as Code_IRRateCalc, but it is its own member with its own value.
        /// </summary>
        [DefaultString("Residual Input Tax Recovery Rate Calculation")]
        CalculationDrillDownColumn_IRRate,
        /// <summary>
        /// The two members after this one are set equal to Code_DeMinimisCalc (3) and
        /// Code_IRRateCalc (4), so they add no new values. Converting 3 or 4 back to a name may
        /// yield either member of the pair.
        /// </summary>
        [DefaultString("Calculation")]
        Calculation,
        // The GST processor's (006) drill-down titles for the same two calculations.
        PartialExemptionGSTDeterminationCalc = Code_DeMinimisCalc, IncurredRatioCalc = Code_IRRateCalc
    }
}
