/*
 * Localizable message for a recipient list that holds the same user ID twice.
 */
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.Notification
{
    [LocalizableString]
    enum FormRecipientsStringId
    {
        [DefaultString("Duplicate User ID.")]
        DuplicateUserID
    }
}
