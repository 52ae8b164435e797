/*
 * Holds the localizable backup progress texts and the Zip/Rar compression choice. Zip and Rar get
 * the implicit values 0 and 1, the same names and values as the service-reference enum.
 */
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.Tools.BackupRestore
{
    [LocalizableString]
    public enum BackupStringId
    {
        [DefaultString("Start.....")]
        Start,
        [DefaultString("Checking Database error.....")]
        CheckDatabaseError,
        [DefaultString("{0} backup at {1}")]
        BackupAt,
    }

    public enum CompressionMethod
    {
        Zip,
        Rar
    }
}
