/*
 * Error text for a notification record that does not exist; {0} names the record.
 */
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.Notification
{
    enum NotifStringId
    {
        [DefaultString("Notification record: {0} not exist.")]
        NotificationRecordNotExist
    }
}
