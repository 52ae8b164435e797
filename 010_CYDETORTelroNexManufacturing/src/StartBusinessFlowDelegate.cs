/*
 * Declares a void delegate type taking a DBSetting and a long docKey.
 */
using CYDETOR.Data;

namespace CYDETOR.TelroNex.Manufacturing
{
    public delegate void StartBusinessFlowDelegate(DBSetting dbSetting, long docKey);
}
