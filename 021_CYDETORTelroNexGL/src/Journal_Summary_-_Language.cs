/*
 * Declares two localizable enums for the Transaction Summary window. JournalSummaryString holds a
 * label, and JournalSummaryStringId holds a prompt, a report title and the activity strings.
 */
namespace CYDETOR.TelroNex.GL {
    using CYDETOR.Localization;

    [LocalizableString]
    public enum JournalSummaryString {
        [DefaultString("Advanced Search:")]
        AdvancedSearch,
    }

    [LocalizableString]
    public enum JournalSummaryStringId {
        /// <summary>
        /// Worded as a yes/no question about continuing with an empty keyword.
        /// </summary>
        [DefaultString("You are trying to search with empty keyword, this may take very long time to return all transactions, do you still want to continue?")]
        ConfirmMessage_SearchWithEmptyKeyword,

        [DefaultString("Transaction Summary Report")]
        Code_TransactionSummaryReport,

        /// <summary>
        /// {0} is the subject of each sentence.
        /// </summary>
        [DefaultString("{0} opened Transaction Summary window.")]
        OpenedTransactionSummaryWindow,
        [DefaultString("{0} viewed Transaction details.")]
        ViewedTransactionDetails,
    }
}
