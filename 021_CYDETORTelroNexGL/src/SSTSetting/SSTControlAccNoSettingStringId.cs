using CYDETOR.Localization;

namespace CYDETOR.TelroNex.GL.SSTSetting
{
    /// <summary>
    /// Validation message for the SST control account setting (as GSTControlAccNoSettingStringId).
    /// </summary>
    [LocalizableString]
    public enum SSTControlAccNoSettingStringId
    {
        [DefaultString("SST Control Account No cannot be empty.")]
        SSTControlAccountNoCannotBeEmpty
    }
}
