/*
 * Actions for the restore dialog, each with default English text: exit and log in, log in only, or
 * close the dialog.
 */
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.Tools
{
    [LocalizableString()]
    public enum RestoreAction
    {
        [DefaultString("Exit current Account Book and Login to Restored Account Book")]
        ExitAndLogin,
        [DefaultString("Login to Restored Account Book")]
        Login,
        [DefaultString("Close the Restore Dialog")]
        Close
    }
}
