using CYDETOR.Localization;

namespace CYDETOR.TelroNex.GSTProcessor
{
    /// <summary>
    /// The members double as localization keys, and their DefaultString values are the fallback
    /// display labels.
    /// </summary>
    [LocalizableString]
    public enum PartialExemptionStatus
    {
        [DefaultString("User")]
        User,
        [DefaultString("System")]
        System,
        [DefaultString("Current")]
        Current,
        [DefaultString("Summary")]
        Summary,
        // Statuses the GST processor (006) writes to and compares in its partial exemption rows
        // by name (the Status column holds the name, so each is a member of its own).
        [DefaultString("Calculated")]
        Calculated,
        [DefaultString("Partially Exempted")]
        PartiallyExempted,
        [DefaultString("Used")]
        Used,
        [DefaultString("GST-03 A3")]
        GSTA3,
        [DefaultString("OK")]
        OK,
        [DefaultString("Locked")]
        Locked,
        [DefaultString("GST Adjustment Period")]
        GSTAdjustmentPeriod,
        [DefaultString("Active")]
        Active,
        [DefaultString("Submitted")]
        Submitted,
        [DefaultString("Final Calculation")]
        FinalCalculation,
        [DefaultString("Interim Calculation")]
        InterimCalculation,
        [DefaultString("Include GST Set Off")]
        IncludeGSTSetOff,
        [DefaultString("Annual Calculation")]
        AnnualCalculation,
    }
}
