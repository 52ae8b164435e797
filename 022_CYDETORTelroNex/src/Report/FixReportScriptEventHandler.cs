/*
 * Callback handed a BaseReport whose script it works on.
 */
namespace CYDETOR.TelroNex.Report
{
    public delegate void FixReportScriptEventHandler(BaseReport report);
}
