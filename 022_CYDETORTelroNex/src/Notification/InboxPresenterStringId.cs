/*
 * Localizable confirmation prompts asked before marking every inbox message read, or every one
 * unread; neither takes a placeholder.
 */
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.Notification
{
    [LocalizableString]
    enum InboxPresenterStringId
    {
        [DefaultString("Do you want to mark read on all messages?")]
        MarkReadOnAllMessages,

        [DefaultString("Do you want to mark unread on all messages?")]
        MarkUnreadOnAllMessages
    }
}
