/*
 * Names eight repeat periods with uppercase default texts. HalfYearly comes last, after OneTime,
 * so comparing the implicit numbers does not rank periods by length.
 */
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.GL
{
    [LocalizableString]
    public enum Frequency
    {
        [DefaultString("DAILY")]
        Daily,
        [DefaultString("WEEKLY")]
        Weekly,
        [DefaultString("BIWEEKLY")]
        BiWeekly,
        [DefaultString("MONTHLY")]
        Monthly,
        [DefaultString("QUARTERLY")]
        Quarterly,
        [DefaultString("YEARLY")]
        Yearly,
        [DefaultString("ONETIME")]
        OneTime,
        [DefaultString("HALFYEARLY")]
        HalfYearly    
    }
}
