/*
 * Localizable texts for the tax transaction listing window, and the transaction field choices,
 * each with its display text.
 */
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.GL
{
    [LocalizableString]
    public enum TaxTransactionListingStringId
    {        
        /// <summary>
        /// {0} takes the earliest allowed From date, and the message breaks onto a second line at
        /// the \n.
        /// </summary>
        [DefaultString("The date range is set incorrectly, 'From' date must be equal or larger than {0}.\nPlease set it again.")]
        ErrorMessage_DataRangeIncorrect_MustEqualOrLarger,
        [DefaultString("The date range is set incorrectly, 'From' date is larger than 'To' date.\nPlease set it again.")]
        ErrorMessage_DataRangeIncorrect_MustLarger,

        [DefaultString("Hide &Options")]
        Code_HideOptions,
        [DefaultString("Show &Options")]
        Code_ShowOptions,

        [DefaultString("{0} opened Tax Transaction Listing window.")]
        OpenedTaxTransactionListingWindow,
        [DefaultString("{0} inquired on Tax Transaction Listing.")]
        InquiredTaxTransactionListing
    }

    [LocalizableString]
    public enum TransactionOptions
    {
        /// <summary>
        /// Explicit values 0 to 3 pin each choice, so reordering the members keeps their numbers,
        /// and TransactionDate, at 0, is the default.
        /// </summary>
        [DefaultString("Transaction Date")]
        TransactionDate  = 0,
        [DefaultString("Ref. No. 1 (Document No.)")]
        RefNo1 = 1,
        [DefaultString("Ref. No. 2 (Cheque No.)")]
        RefNo2 = 2,
        [DefaultString("Account No.")]
        AccountNo = 3
    }
}
