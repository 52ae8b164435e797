/*
 * Enum of five A/R debit note form actions, with no knock-off member.
 */
namespace CYDETOR.TelroNex.ARAP.ARDN
{
    public enum ARDNFormAction
    {
        New,
        Edit,
        View,
        Delete,
        Print
    }

}
