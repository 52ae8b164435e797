/*
 * Lists the overdue action kinds: MainTransaction is 0 and OverdueLetterTransaction is 1.
 */
namespace CYDETOR.TelroNex.ARAP.AROverdue
{
    public enum ActionType
    {
        MainTransaction,
        OverdueLetterTransaction,
    }
}
