/*
 * Localizable messages, captions, hints and the report title for year-to-date balance maintenance.
 * Placeholders use composite-format syntax and are numbered in the order their values appear.
 */
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.GL
{
    [LocalizableString]
    public enum YTDBalanceStringId
    {
        [DefaultString("Actual Data Start Date is same as Fiscal Year Start Date, there is no Year-To-Date Balance to edit.")]
        ShowMessage_ActualStartDateSameAsFiscalStartDate,
        [DefaultString("Do you want to save the Current Fiscal Year YearToDate?")]
        ConfirmMessage_SaveCurrentFiscalYear,
        [DefaultString("The {0} is not balance, do you still want to save?")]
        ConfirmMessage_SaveNotBalance,
        [DefaultString("There are some records in {0} has non-zero balance, do you still want to save?\n\n(Note: There should not has any value enter before Last Month of Year-To-Date Balance.)")]
        ConfirmMessage_SaveRecordHasNonZeroBalance,
        /// <summary>
        /// {0} takes the close stock account and {1} the balance stock account; for example, a
        /// balance stock of 500 calls for a close stock of -500, and any other value brings up this
        /// confirmation.
        /// </summary>
        [DefaultString("The value of Close Stock Account {0} does not equal to the negative value of Balance Stock Account {1}, do you still want to save?\n\n(Note: This will make Trial Balance Report and Balance Sheet not balance.)")]
        ConfirmMessage_CloseStockAccNotEqualBalanceStockAcc,
        [DefaultString("You should not enter non-zero value in {0} {1} in {2},\ninstead, you should maintain the Stock Value in the Stock Value Maintenance, do you still want to save?")]
        ConfirmMessage_NotEnterNonZeroValue,

        /// <summary>
        /// The leading and trailing spaces belong to these fragments, which are made to be joined:
        /// project P1, Code_Project, department D1 and Code_Department give 'P1 Project, D1
        /// Department'. Trimming the spaces runs the words together.
        /// </summary>
        [DefaultString("All Projects, ")]
        Code_AllProjects,
        [DefaultString(" Project, ")]
        Code_Project,
        [DefaultString(" Department")]
        Code_Department,
        /// <summary>
        /// Both captions end with a space, which separates them from any text appended after them.
        /// </summary>
        [DefaultString("Edit Year-To-Date Balance ")]
        Code_EditYearToDateBalance,
        [DefaultString("View Year-To-Date Balance ")]
        Code_ViewYearToDateBalance,
        [DefaultString("Confirm Save")]
        Code_Save,
        /// <summary>
        /// States the sign rule for entered balances, positive for debit and negative for credit,
        /// so a credit of 100 is entered as -100.
        /// </summary>
        [DefaultString("You are allowed to edit Year-To-Date Balance for leaf account (Account that has no sub-account). Enter positive value for debit amount and enter negative value for credit amount. Your data does not save to the database immediately until you click the Save button.")]
        Hint_EditYearToDateBalance,
        [DefaultString("Since your selected project or department is non-editable, so you can view the Year-To-Date Balance only.")]
        Hint_ViewYearToDateBalance,

        [DefaultString("Balance Stock Account")]
        BalanceStockAccount,
        [DefaultString("Close Stock Account")]
        CloseStockAccount,
        [DefaultString("Open Stock Account")]
        OpenStockAccount,
        [DefaultString("{0} opened Year To Date Balance Maintenance window.")]
        OpenedYearToDateBalanceMaintenanceWindow,
        [DefaultString("{0} inquired on Year To Date Balance.")]
        InquiredYearToDateBalance,
        [DefaultString("Year To Date Balance Report")]
        YearToDateBalanceReport
    }
}
