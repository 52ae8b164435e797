/*
 * Holds a one-member enum, ActionType, whose only value is MainControl.
 */
namespace CYDETOR.TelroNex.ARAP.APDNAnalysis {
    public enum ActionType {
        MainControl
    }
}
