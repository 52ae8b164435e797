/*
 * Declares the ARDN analysis action enum; its only member, MainControl, is 0.
 */
namespace CYDETOR.TelroNex.ARAP.ARDNAnalysis
{
    public enum ActionType
    {
        MainControl
    }
}
