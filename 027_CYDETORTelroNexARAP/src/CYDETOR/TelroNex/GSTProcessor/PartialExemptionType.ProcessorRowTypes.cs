using CYDETOR.Localization;

namespace CYDETOR.TelroNex.GSTProcessor
{
    /// <summary>
    /// IRR and AIRR are taken as they stand, and their display text comes from the DefaultString
    /// labels.
    /// </summary>
    [LocalizableString]
    public enum PartialExemptionType
    {
        [DefaultString("Residual Input Tax Recovery Rate")]
        IRR,
        [DefaultString("Annual Residual Input Tax Recovery Rate")]
        AIRR,
        // Row types the GST processor (006) compares in its partial exemption and capital goods
        // tables by name (the Type column holds the name, so each is a member of its own).
        [DefaultString("Current")]
        Current,
        [DefaultString("Overall")]
        Overall,
        [DefaultString("Partial Exemption")]
        PartialExemption,
        [DefaultString("De Minimis")]
        DeMinimis,
    }
}
