/*
 * Holds the cheque listing window's message texts as a localizable enum, each member paired with
 * its English default. Numbering follows declaration order from zero.
 */
namespace CYDETOR.TelroNex.GL
{
	using CYDETOR.Localization;
	
	[LocalizableString]
	public enum ChequeListingStringId
	{
        /// <summary>
        /// {0} is the earliest allowed 'From' date. The next member covers 'From' falling after
        /// 'To'.
        /// </summary>
        [DefaultString("The date range is set incorrectly, 'From' date must be equal or larger than {0}.\nPlease set it again.")]
        ErrorMessage_DataRangeIncorrect_MustEqualOrLarger,

        [DefaultString("The date range is set incorrectly, 'From' date is larger than 'To' date.\nPlease set it again.")]
        ErrorMessage_DataRangeIncorrect_MustLarger,

        [DefaultString("Hide &Options")]
        Code_HideOptions,

        [DefaultString("Show &Options")]
        Code_ShowOptions,

        [DefaultString("{0} opened Cheque Listing window.")]
        OpenedChequeListingWindow,

        [DefaultString("{0} inquired on Cheque Listing.")]
        InquiredChequeListing
    }
}
