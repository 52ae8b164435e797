/*
 * An internal localizable enum with two choices, whose default texts refer to Options or to User
 * Access Rights.
 */
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.Tools
{
    [LocalizableString]
    internal enum UseSettingOptions
    {
        [DefaultString("Use setting in Options")]
        UseSettingInOptions,
        [DefaultString("Use setting in User Access Rights")]
        UseSettingInUserAccessRights,
    }
}
