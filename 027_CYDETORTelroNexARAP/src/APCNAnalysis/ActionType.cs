/*
 * Holds a one-member enum, ActionType, whose only value is MainControl.
 */
namespace CYDETOR.TelroNex.ARAP.APCNAnalysis {
    public enum ActionType {
        MainControl
    }
}
