/*
 * Plain, non-localizable account kinds: debtor, creditor, or any other account.
 */
namespace CYDETOR.TelroNex.GL.AccountInquiry
{
    public enum AccountType
    {
        Debtor,
        Creditor,
        Others
    }
}
