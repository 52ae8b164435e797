/*
 * Two action kinds: MainTransaction is 0, OverdueLetterTransaction is 1.
 */
namespace CYDETOR.TelroNex.ARAP.APOverdue
{
    public enum APActionType
    {
        MainTransaction,
        OverdueLetterTransaction
    }
}
