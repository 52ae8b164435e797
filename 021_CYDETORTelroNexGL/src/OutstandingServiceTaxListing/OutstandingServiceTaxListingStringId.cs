using CYDETOR.Localization;

namespace CYDETOR.TelroNex.GL.OutstandingServiceTaxListing
{
    /// <summary>
    /// Outstanding service tax listing texts (written from FormOutstandingServiceTaxListing's
    /// calls, in the words of the GL's other inquiries); {0} of the log lines is the acting user.
    /// </summary>
    [LocalizableString]
    public enum OutstandingServiceTaxListingStringId
    {
        [DefaultString("The date range is set incorrectly, 'From' date must be equal or larger than {0}.\nPlease set it again.")]
        ErrorMessage_DataRangeIncorrect_MustEqualOrLarger,
        [DefaultString("{0} opened Outstanding Service Tax Listing window.")]
        OpenedOutstandingServiceTaxListingWindow,
        [DefaultString("{0} inquired on Outstanding Service Tax Listing.")]
        InquiredOutstandingServiceTaxListing,
    }
}
