/*
 * Supplies the Returned Cheque Listing window's date-range errors, option captions and activity
 * strings.
 */
namespace CYDETOR.TelroNex.GL {
    using CYDETOR.Localization;

    [LocalizableString]
    public enum ReturnedChequeListingStringId {
        /// <summary>
        /// The texts match the date-range messages in JournalEntryStringId, but these member names
        /// use DataRange and MustLarger, and {0} again takes the earliest allowed date.
        /// </summary>
        [DefaultString("The date range is set incorrectly, 'From' date must be equal or larger than {0}.\nPlease set it again.")]
        ErrorMessage_DataRangeIncorrect_MustEqualOrLarger,
        [DefaultString("The date range is set incorrectly, 'From' date is larger than 'To' date.\nPlease set it again.")]
        ErrorMessage_DataRangeIncorrect_MustLarger,

        [DefaultString("Hide &Options")]
        Code_HideOptions,
        [DefaultString("Show &Options")]
        Code_ShowOptions,

        /// <summary>
        /// {0} is the subject of each activity sentence.
        /// </summary>
        [DefaultString("{0} opened Returned Cheque Listing window.")]
        OpenedReturnedChequeListingWindow,
        [DefaultString("{0} inquired on Returned Cheque Listing.")]
        InquiredReturnedChequeListing,
    }
}
