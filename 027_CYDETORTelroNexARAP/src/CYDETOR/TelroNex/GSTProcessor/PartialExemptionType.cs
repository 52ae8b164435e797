/*
 * Two localizable rate kinds: IRR is 0, and AIRR, its annual form, is 1.
 */
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.GSTProcessor
{
    [LocalizableString]
    public enum PartialExemptionType
    {
        [DefaultString("Residual Input Tax Recovery Rate")]
        IRR,
        [DefaultString("Annual Residual Input Tax Recovery Rate")]
        AIRR
    }
}
