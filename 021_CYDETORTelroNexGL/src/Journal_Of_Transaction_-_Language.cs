/*
 * Holds two localizable enums for the Journal of Transaction report. JournalGroupByOption pairs
 * each grouping choice with its display text, and JournalOfTransactionStringId holds the window's
 * date-validation, caption and activity strings.
 */
namespace CYDETOR.TelroNex.GL {
    using CYDETOR.Localization;

    /// <summary>
    /// Values follow declaration order, from None = 0 to Year = 4, so inserting a choice renumbers
    /// every choice after it.
    /// </summary>
    [LocalizableString]
    public enum JournalGroupByOption {
        [DefaultString("None")]
        None,
        [DefaultString("Currency")]
        Currency,
        [DefaultString("Date")]
        Date,
        [DefaultString("Month")]
        Month,
        [DefaultString("Year")]
        Year
    }

    [LocalizableString]
    public enum JournalOfTransactionStringId {
        [DefaultString("Please specify From Date")]
        ErrorMessage_SpecifyFromDate,
        [DefaultString("Please specify To Date")]
        ErrorMessage_SpecifyToDate,
        /// <summary>
        /// {0} takes the earliest allowed From Date.
        /// </summary>
        [DefaultString("From Date must be greater than or equal to {0}")]
        ErrorMessage_FromDateMustEqualOrLarger,
        [DefaultString("To Date must be greater than or equal to From Date")]
        ErrorMessage_ToDateMustEqualOrLarger,

        [DefaultString("Hide &Options")]
        Code_HideOptions,
        [DefaultString("Show &Options")]
        Code_ShowOptions,

        [DefaultString("Journal of Transaction Report")]
        Code_JournalTransactionReport,

        /// <summary>
        /// In both activity strings {0} is the subject of the sentence.
        /// </summary>
        [DefaultString("{0} opened Journal of Transaction window.")]
        OpenedJournalOfTransactionWindow,
        [DefaultString("{0} inquired on Journal of Transaction.")]
        InquiredJournalOfTransaction,
    }
}
