/*
 * View contract for editing a notification: SetDisplay fills title, header, detail and recipients,
 * and GetInput returns the edits through out parameters.
 */
namespace CYDETOR.TelroNex.Notification
{
    interface INotifEntryView
    {
        void SetDisplay(string title, string header, string detail, string[] recipients);
        void GetInput(out string header, out string detail, out string[] recipients);
    }
}
