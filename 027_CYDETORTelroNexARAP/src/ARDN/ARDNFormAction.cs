/*
 * New is fixed at 0 and each later action is one higher, so Print is 4.
 */
namespace CYDETOR.TelroNex.ARAP.ARDN
{
    public enum ARDNFormAction
    {
        New = 0,
        Edit,
        View,
        Delete,
        Print,
    }
}
