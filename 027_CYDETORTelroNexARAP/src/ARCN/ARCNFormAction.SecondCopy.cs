/*
 * Enum of six A/R credit note form actions, including knock-off.
 */
namespace CYDETOR.TelroNex.ARAP.ARCN
{
    public enum ARCNFormAction
    {
        New,
        Edit,
        View,
        Delete,
        Print,
        KnockOff
    }

}
