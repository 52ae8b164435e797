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
    }
}
