using CYDETOR.Localization;
using CYDETOR.Data;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.ContextException;
using CYDETOR.TelroNex.Document;
using CYDETOR.TelroNex.Controller;

namespace CYDETOR.TelroNex.GL
{
    [LocalizableString]
    internal enum AccountBalanceHelperStringId
    {
        /// <summary>
        /// LocalBankAccountBalance repeats this text and adds {4} {5} in brackets.
        /// </summary>
        [DefaultString("Bank Account Balance for {0} as at {1} is {2} {3}")]
        BankAccountBalance,

        [DefaultString("Bank Account Balance for {0} as at {1} is {2} {3} ({4} {5})")]
        LocalBankAccountBalance
    }

    /// <summary>
    /// UpToDateBalance runs up to a date; Balance covers a date range.
    /// </summary>
    public enum AccountBalanceType
    {
        Balance,
        UpToDateBalance
    }
}
