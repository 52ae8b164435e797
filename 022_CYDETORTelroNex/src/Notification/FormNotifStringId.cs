/*
 * Localizable labels for a notification's sender and date, each with one {0} placeholder for the
 * value shown.
 */
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.Notification
{
    [LocalizableString]
    enum FormNotifStringId
    {
        [DefaultString("From : {0}")]
        FromUser,

        [DefaultString("Date : {0}")]
        FromDate
    }
}
