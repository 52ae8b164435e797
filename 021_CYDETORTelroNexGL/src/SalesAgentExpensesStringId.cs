/*
 * Supplies the Sales Agent Expenses window's date-range errors, an account-type error, option
 * captions and activity strings.
 */
namespace CYDETOR.TelroNex.GL {
    using CYDETOR.Localization;

    [LocalizableString]
    public enum SalesAgentExpensesStringId {
        /// <summary>
        /// {0} takes the earliest allowed From date, and \n moves the request to set it again onto
        /// a new line.
        /// </summary>
        [DefaultString("The date range is set incorrectly, 'From' date must be equal or larger than {0}.\nPlease set it again.")]
        ErrorMessage_DataRangeIncorrect_MustEqualOrLarger,
        [DefaultString("The date range is set incorrectly, 'From' date is larger than 'To' date.\nPlease set it again.")]
        ErrorMessage_DataRangeIncorrect_MustLarger,
        /// <summary>
        /// The two account-type names are literal text in single quotes, not placeholders.
        /// </summary>
        [DefaultString("You must select at least one account type('Show Expenses Account','Show Cost Of Goods Sold Account').")]
        ErrorMessage_SelectAccType,

        [DefaultString("Hide &Options")]
        Code_HideOptions,
        [DefaultString("Show &Options")]
        Code_ShowOptions,

        /// <summary>
        /// {0} is the subject of each activity sentence.
        /// </summary>
        [DefaultString("{0} opened Sales Agent Expenses window.")]
        OpenedSalesAgentExpensesWindow,
        [DefaultString("{0} inquired on Sales Agent Expenses.")]
        InquiredSalesAgentExpenses,
    }
}
