/*
 * Enum of action types for credit note analysis, holding a single member.
 */
namespace CYDETOR.TelroNex.ARAP.ARCNAnalysis
{
    public enum ActionType
    {
        MainControl
    }
}
