/*
 * Defines the localizable strings for the Last Year Balance window: save confirmations, captions,
 * hints, activity text and the report title, each with its English text in a DefaultString
 * attribute.
 */
namespace CYDETOR.TelroNex.GL {
    using CYDETOR.Localization;

    [LocalizableString]
    public enum LastYearBalanceStringId {
        [DefaultString("Do you want to save the Current Fiscal Year LastYear?")]
        ConfirmMessage_SaveCurrentFiscalYear,
        /// <summary>
        /// {0} is followed directly by 's, so the argument must read as the owner of the balance.
        /// </summary>
        [DefaultString("The {0}'s Last Year balance is not balance, do you want to save it?")]
        ConfirmMessage_SaveLastYearBalance,
        [DefaultString("there is no Last Year Balance to edit.")]
        ShowMessage_NoLastYearBalanceToEdit,

        /// <summary>
        /// Both captions end in a space, and the project and department pieces below carry leading
        /// or trailing spaces and commas. Those spaces and commas are part of each value, so
        /// trimming them changes any caption built by joining them.
        /// </summary>
        [DefaultString("Edit Last Year Balance ")]
        Code_EditLastYearBalance,
        [DefaultString("View Last Year Balance ")]
        Code_ViewLastYearBalance,
        [DefaultString("All Projects, ")]
        Code_AllProjects,
        [DefaultString(" Project, ")]
        Code_Project,
        [DefaultString(" Department")]
        Code_Department,
        [DefaultString("Confirm Save")]
        Code_Save,
        /// <summary>
        /// The hint states the sign rule: positive values for debit and negative values for credit.
        /// </summary>
        [DefaultString("You are allowed to edit Last Year Balance for leaf account (Account that has no sub-account). Enter positive value for debit amount and enter negative value for credit amount. Your data does not save to the database immediately until you click the Save button.")]
        Hint_EditLastYearBalance,
        [DefaultString("Since your selected project or department is non-editable, so you can view the Last Year Balance only.")]
        Hint_ViewLastYearBalance,

        [DefaultString("{0} opened Last Year Balance Maintenance window.")]
        OpenedLastYearBalanceMaintenanceWindow,
        [DefaultString("{0} inquired on Last Year Balance.")]
        InquiredLastYearBalance,

        [DefaultString("Last Year Balance Report")]
        LastYearBalanceReport,
    }
}
