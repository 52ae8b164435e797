/*
 * Lists five actions: New, Edit, View, Delete and Print.
 */
namespace CYDETOR.TelroNex.ARAP.APDN
{
    public enum APDNFormAction
    {
        New,
        Edit,
        View,
        Delete,
        Print
    }
}
