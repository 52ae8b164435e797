/*
 * Holds the single localizable bank reconciliation reminder; {0} fills the date after 'ended at'.
 */
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.GSTProcessor
{
    [LocalizableString]
    public enum FormBankReconRemindStringId
    {
        [DefaultString("Have you done the bank reconciliation for all of your bank accounts ended at {0}?")]
        BankReconRemindMessage,
    }
}
