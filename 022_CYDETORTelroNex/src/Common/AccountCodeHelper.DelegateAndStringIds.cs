/*
 * Declares a yes/no check on whether an account number exists, and default texts reporting a badly
 * formatted automatic debtor or creditor code.
 */
using CYDETOR.Data;
using CYDETOR.Localization;
using CYDETOR.Application;
using CYDETOR.TelroNex.Controller;

namespace CYDETOR.TelroNex.Common
{
    public delegate bool IsAccNoExistsDelegate(string accNo);

    [LocalizableString]
    internal enum AccountCodeHelperStringId
    {
        [DefaultString("Invalid Auto Debtor Code Format")]
        InvalidAutoDebtorCodeFormat,

        [DefaultString("Invalid Auto Creditor Code Format")]
        InvalidAutoCreditorCodeFormat
    }
}
