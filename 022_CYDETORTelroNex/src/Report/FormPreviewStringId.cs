/*
 * Localizable errors for the report preview window: a failed email, and faxing that needs Windows
 * Fax Services installed.
 */
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.Report
{
    [LocalizableString]
    enum FormPreviewStringId
    {
        [DefaultString("Failed to send email.")]
        FailToSendMail,

        [DefaultString("To use this feature, you must install Windows Fax Services.\n(Note: Windows Fax Services is available in Windows XP/7 Professional or Windows Server 2003/2008/2008 R2/2012.)")]
        InstallWindowsFaxServices
    }
}
