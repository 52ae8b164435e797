/*
 * View contract for the inbox: the presenter pushes rows in as a DataTable and reads back the
 * selected row index.
 */
using System.Data;

namespace CYDETOR.TelroNex.Notification
{
    interface IInboxView
    {
        void SetList(DataTable table);
        int GetSelectedRow();
    }
}
