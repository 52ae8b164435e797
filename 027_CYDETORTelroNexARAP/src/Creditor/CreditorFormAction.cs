/*
 * Enumerates five creditor form actions, numbered from New as 0 to Print as 4.
 */
namespace CYDETOR.TelroNex.ARAP.Creditor
{
    public enum CreditorFormAction
    {
        New,
        Edit,
        View,
        Delete,
        Print
    }
}
