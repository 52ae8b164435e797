/*
 * Localizable texts for the notification entry window: titles for new and edit mode, a prompt when
 * no recipient is chosen, and a warning before saving a message some users have read.
 */
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.Notification
{
    [LocalizableString]
    enum NotifEntryPresenterStringId
    {
        [DefaultString("New Notification")]
        NewNotification,

        [DefaultString("Edit Notification")]
        EditNotification,

        [DefaultString("Please select recipients for the message.")]
        SelectRecipients,

        /// <summary>
        /// The \n puts the note that read users will be cleared on its own line.
        /// </summary>
        [DefaultString("This message already read by some users, do you want to save the changes?\nThe read users will be cleared if you continue.")]
        ThisMessageAlreadyReadBySomeUsers
    }
}
