/*
 * New is fixed at 0 and each later action is one higher, so KnockOff is 5.
 */
namespace CYDETOR.TelroNex.ARAP.ARCN
{
    public enum ARCNFormAction
    {
        New = 0,
        Edit,
        View,
        Delete,
        Print,
        KnockOff
    }
}
