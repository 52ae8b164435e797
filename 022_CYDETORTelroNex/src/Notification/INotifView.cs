/*
 * View contract showing one notification with sender, creation time and read flag, and whether
 * previous and next are available.
 */
using System;

namespace CYDETOR.TelroNex.Notification
{
    interface INotifView
    {
        void SetDisplay(string header, string detail, string userName, DateTime createdTime, bool isRead, bool bPrevious, bool bNext);
    }
}
