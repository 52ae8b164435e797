/*
 * Declares a void callback type whose only input is a DBSetting.
 */
namespace CYDETOR.TelroNex.Tools
{
    using CYDETOR.Data;

    public delegate void BackupDelegate(DBSetting dbSetting);
}
