/*
 * Two A/P overdue action kinds: MainTransaction = 0, OverdueLetterTransaction = 1.
 */
namespace CYDETOR.TelroNex.ARAP.APOverdue
{
    public enum APActionType
    {
        MainTransaction,
        OverdueLetterTransaction,
    }
}
