/*
 * Enum with a single member, MainControl, whose value is 0.
 */
namespace CYDETOR.TelroNex.ARAP.ARCNAnalysis
{
    public enum ActionType
    {
        MainControl
    }
}
