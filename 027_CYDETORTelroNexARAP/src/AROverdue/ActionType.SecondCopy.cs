/*
 * Lists the two overdue action kinds: MainTransaction 0, OverdueLetterTransaction 1.
 */
namespace CYDETOR.TelroNex.ARAP.AROverdue
{
    public enum ActionType
    {
        MainTransaction,
        OverdueLetterTransaction
    }
}
