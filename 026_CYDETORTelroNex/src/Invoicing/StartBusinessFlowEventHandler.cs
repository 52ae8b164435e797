/*
 * Callback that is given a DBSetting and a long soDocKey and returns nothing.
 */
using CYDETOR.Data;

namespace CYDETOR.TelroNex.Invoicing
{
    public delegate void StartBusinessFlowEventHandler(DBSetting dbSetting, long soDocKey);
}
