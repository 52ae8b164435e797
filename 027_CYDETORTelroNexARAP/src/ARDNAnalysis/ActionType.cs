/*
 * Declares the ARDN analysis action enum with a single member, MainControl (0).
 */
namespace CYDETOR.TelroNex.ARAP.ARDNAnalysis
{
    public enum ActionType
    {
        MainControl,
    }
}
