/*
 * Collects the localizable strings for Opening Balance Maintenance: errors about locked, read-only
 * or unfound balances, texts introducing tables of misplaced entries, hints for the department,
 * project and combined views, captions, activity text and a report title. Each table text asks
 * whether to delete the listed entries and has a matching WindowCaption member naming the kind of
 * error. Every member carries its English text in a DefaultString attribute and takes its numeric
 * value from its position.
 */
namespace CYDETOR.TelroNex.GL {
    using CYDETOR.Localization;

    [LocalizableString]
    public enum OpeningBalanceStringId {
        [DefaultString("You should close this function and re-open again.")]
        ErrorMessage_Reopen,
        /// <summary>
        /// The Tools | Options | Manage Fiscal Year path is literal text inside the message, not a
        /// placeholder.
        /// </summary>
        [DefaultString("Opening Balance is locked, you cannot edit it. (Hint: You can go to Tools | Options | Manage Fiscal Year to unlock it.)")]
        ErrorMessage_OpeningBalanceLocked,
        [DefaultString("No Retained Earning Account found, cannot calculate future fiscal year opening balance.")]
        ErrorMessage_NoRetainedEarningAcc,
        /// <summary>
        /// {0} is the fiscal year that could not be obtained, shown inside single quotes.
        /// </summary>
        [DefaultString("Fail to calculate future fiscal year opening balance due to cannot get fiscal year '{0}'.")]
        ErrorMessage_FailOpeningBalance,
        [DefaultString("Cannot save a readonly opening balance")]
        ErrorMessage_CannotSave,
        /// <summary>
        /// The not-found and not-editable messages name no account and take no argument.
        /// </summary>
        [DefaultString("Account Code not found in Opening Balance")]
        ErrorMessage_AccountCodeNotFound,
        [DefaultString("Account Code not editable in Opening Balance")]
        ErrorMessage_AccountCodeNotEditable,

        /// <summary>
        /// This caption comes before the message it pairs with, which refers to 'the following
        /// table'. The leaf-account, leaf-project and leaf-department pairs below list the message
        /// first and the caption second.
        /// </summary>
        [DefaultString("Incorrect Period No. in Opening Balance")]
        ErrorMessage_IncorrectPeriodNoInOpeningBalanceWindowCaption,
        [DefaultString("The following table shows there are opening balance not fall in the starting date of fiscal year. Do you want to delete those entries?\n(Note: You can export the data in an Excel file so that you can enter back if you need it later.)")]
        ErrorMessage_IncorrectPeriodNoInOpeningBalance,

        /// <summary>
        /// Each table message ends with an Excel export note on a new line after \n. Only the noun
        /// changes between the account, project and department versions.
        /// </summary>
        [DefaultString("The following table shows there are opening balance in non-leaf account. Do you want to delete those entries?\n(Note: You can export the data in an Excel file so that you know how to enter back in non-leaf account.)")]
        ErrorMessage_NonLeafAccountsInOpeningBalance,
        [DefaultString("Non-Leaf Accounts Error")]
        ErrorMessage_NonLeafAccountsWindowCaption,

        [DefaultString("The following table shows there are opening balance in non-leaf project. Do you want to delete those entries?\n(Note: You can export the data in an Excel file so that you know how to enter back in non-leaf project.)")]
        ErrorMessage_NonLeafProjectsInOpeningBalance,
        [DefaultString("Non-Leaf Projects Error")]
        ErrorMessage_NonLeafProjectsWindowCaption,

        [DefaultString("The following table shows there are opening balance in non-leaf department. Do you want to delete those entries?\n(Note: You can export the data in an Excel file so that you know how to enter back in non-leaf department.)")]
        ErrorMessage_NonLeafDepartmentsInOpeningBalance,

        /// <summary>
        /// The reset confirmation follows this caption directly. Its position, not the blank-line
        /// grouping, sets its numeric value.
        /// </summary>
        [DefaultString("Non-Leaf Departments Error")]
        ErrorMessage_NonLeafDepartmentsWindowCaption,
        [DefaultString("Do you really want to reset all opening balance to zero?")]
        ConfirmMessage_ResetAll,

        [DefaultString("Opening Balance Maintenance")]
        Code_OpeningBalanceMaintenance,
        /// <summary>
        /// The three view hints differ only in the view they name: Department, Project, or Project
        /// and Department.
        /// </summary>
        [DefaultString("In this Opening Balance Maintenance window, your opening balance is shown in Department View. To view/edit the details of the opening balance, click the bottom button.")]
        Hint_OpeningBalanceMaintenance_DepartmentView,
        [DefaultString("In this Opening Balance Maintenance window, your opening balance is shown in Project View. To view/edit the details of the opening balance, click the bottom button.")]
        Hint_OpeningBalanceMaintenance_ProjectView,
        [DefaultString("In this Opening Balance Maintenance window, your opening balance is shown in Project and Department View. To view/edit the details of the opening balance, click the bottom button.")]
        Hint_OpeningBalanceMaintenance_ProjectAndDepartmentView,
        /// <summary>
        /// The first edit hint adds the HomeDR and HomeCR instruction for foreign-currency
        /// accounts, and the second leaves it out.
        /// </summary>
        [DefaultString("You are allowed to edit opening balance for leaf account (Account that has no sub-account). If your account is Foreign Currency, you have to edit the HomeDR and HomeCR columns also. Your data does not save to the database immediately until you click the Save button.")]
        Hint_EditOpeningBalance1,
        [DefaultString("You are allowed to edit opening balance for leaf account (Account that has no sub-account). Your data does not save to the database immediately until you click the Save button.")]
        Hint_EditOpeningBalance2,
        [DefaultString("Since your selected project or department is non-editable, so you can view the opening balance details only.")]
        Hint_ViewOpeningBalance,

        [DefaultString("Edit Detail Opening Balance")]
        Code_EditDetailOpeningBalance,
        [DefaultString("View Detail Opening Balance")]
        Code_ViewDetailOpeningBalance,
        /// <summary>
        /// Starts with a space and takes two arguments inside angle brackets; formatted with A and
        /// B it gives ' Opening Balance &lt; A, B &gt;'.
        /// </summary>
        [DefaultString(" Opening Balance < {0}, {1} >")]
        Code_OpeningBalance,
        [DefaultString("Edit Opening Balance")]
        Code_EditOpeningBalance,
        [DefaultString("View Opening Balance")]
        Code_ViewOpeningBalance,
        [DefaultString("Account Balance")]
        Code_AccountBalance,
        /// <summary>
        /// Both take {0} after 'by'; the second adds a save question to the same wording.
        /// </summary>
        [DefaultString("Account Not Balance by {0}")]
        Code_AccountNotBalance,
        [DefaultString("Account Not Balance by {0}, do you still want to save?")]
        Code_SaveAccountNotBalance,
        /// <summary>
        /// These are single lower-case words, unlike the title-case captions around them.
        /// </summary>
        [DefaultString("preview")]
        Code_preview,
        [DefaultString("print")]
        Code_print,

        /// <summary>
        /// {0} is the subject of each activity sentence.
        /// </summary>
        [DefaultString("{0} opened Opening Balance Maintenance window.")]
        OpenedOpeningBalanceMaintenanceWindow,
        [DefaultString("{0} saved Opening Balance.")]
        SavedOpeningBalance,

        /// <summary>
        /// This report title ends with a period, unlike the other report titles here.
        /// </summary>
        [DefaultString("Opening Balance Report.")]
        OpeningBalanceReport,
    }
}
