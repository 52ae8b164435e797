/*
 * Callback given a sender, a DBSetting and a docNo string; it returns a bool.
 */
using CYDETOR.Data;

namespace CYDETOR.TelroNex.Invoicing
{
    public delegate bool UpdateProcessingStatusEventHandler(object sender, DBSetting dbSetting, string docNo);
}
