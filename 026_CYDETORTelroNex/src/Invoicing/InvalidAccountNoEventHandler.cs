/*
 * Void callback handed an array of DataRow objects named abnormalRows.
 */
using System.Data;

namespace CYDETOR.TelroNex.Invoicing
{
    public delegate void InvalidAccountNoEventHandler(DataRow[] abnormalRows);
}
