/*
 * Internal error-message keys for remote USB key checks: one for a backup server missing on the
 * database server PC, and one for a server that differs from the one registered with the key
 * server.
 */
using CYDETOR.TelroNex.Common;
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.Tools
{
    [LocalizableString]
    internal enum DongleHelperStringId
    {
        [DefaultString("In order to use Remote USB Key, you must install TelroNex Backup Server at the Database Server PC.")]
        ErrorMessage_RemoteUSBKeyNeedsTelroNexBackupServer,
        [DefaultString("The server you are trying to login is not same as the server registered at the USB Key Server.")]
        ErrorMessage_RemoteUSBKeyIDNotSame
    }
}
