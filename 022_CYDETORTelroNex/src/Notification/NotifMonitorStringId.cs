/*
 * Localizable alert telling the user new notifications have arrived and that clicking it opens the
 * inbox.
 */
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.Notification
{
    [LocalizableString]
    enum NotifMonitorStringId
    {
        [DefaultString("You have new notifications. Click here to open notification inbox.")]
        YouHaveNewNotification
    }
}
