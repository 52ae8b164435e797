/*
 * Holds the message shown when the GST control account number is left empty.
 */
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.GL.GSTSetting
{
    [LocalizableString]
    public enum GSTControlAccNoSettingStringId
    {
        [DefaultString("GST Control Account No cannot be empty.")]
        GSTControlAccountNoCannotBeEmpty
    }
}
