/*
 * Localizable texts for the withholding tax transaction listing window: date range errors, option
 * toggle labels and log messages.
 */
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.GL
{
    [LocalizableString]
    public enum WithholdingTaxTransactionListingStringId
    {        
        /// <summary>
        /// {0} takes the earliest allowed From date, and the \n puts the request to set the range
        /// again on a second line.
        /// </summary>
        [DefaultString("The date range is set incorrectly, 'From' date must be equal or larger than {0}.\nPlease set it again.")]
        ErrorMessage_DateRangeIncorrect_MustEqualOrLarger,
        [DefaultString("The date range is set incorrectly, 'From' date is larger than 'To' date.\nPlease set it again.")]
        ErrorMessage_DateRangeIncorrect_MustLarger,

        [DefaultString("Hide &Options")]
        Code_HideOptions,
        [DefaultString("Show &Options")]
        Code_ShowOptions,

        /// <summary>
        /// {0} is the subject of the sentence, the one who opened the window or inquired.
        /// </summary>
        [DefaultString("{0} opened Withholding Tax Transaction Listing window.")]
        OpenedWithholdingTaxTransactionListingWindow,
        [DefaultString("{0} inquired on Withholding Tax Transaction Listing.")]
        InquiredWithholdingTaxTransactionListing
    }
}
