/*
 * View contract for the notification list, like the inbox view but also able to report several
 * selected rows.
 */
using System.Data;

namespace CYDETOR.TelroNex.Notification
{
    interface INotifMainView
    {
        void SetList(DataTable table);
        int GetSelectedRow();
        int[] GetSelectedRows();
    }
}
