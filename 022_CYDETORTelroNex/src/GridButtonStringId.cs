/*
 * Localizable grid button text; its single member, New, defaults to "New".
 */
using CYDETOR.Localization;


namespace CYDETOR.TelroNex
{
    [LocalizableString]
    public enum GridButtonStringId
    {
        [DefaultString("New")]
        New
    }
}
