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
        UpToDateBalance,

        /// <summary>
        /// Names other callers read for the same two values: AccountBalance's cache says
        /// ProfitAndLoss and BalanceSheet; drill-downs and reports say Normal, MonthOnMonth,
        /// UpToDate, Actual and YearToDate (balance up to the end date).
        /// </summary>
        ProfitAndLoss = Balance, Normal = Balance, MonthOnMonth = Balance,
        BalanceSheet = UpToDateBalance, UpToDate = UpToDateBalance, Actual = UpToDateBalance, YearToDate = UpToDateBalance
    }
}
