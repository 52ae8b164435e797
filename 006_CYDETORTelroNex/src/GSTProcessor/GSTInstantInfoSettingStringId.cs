/*
 * Holds one warning text for a refresh interval, with its stated range of 1 to 30 minutes fixed in
 * the text.
 */
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.GSTProcessor
{
    [LocalizableString]
    public enum GSTInstantInfoSettingStringId
    {
        [DefaultString("Refresh Interval must between 1 to 30 mins")]
        WarningMessage_RefreshInterval,
    }
}
