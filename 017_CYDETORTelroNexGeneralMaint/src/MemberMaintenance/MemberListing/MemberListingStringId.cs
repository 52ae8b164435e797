/*
 * Localizable texts for the member listing window, covering its activity messages and its print
 * and preview captions.
 */
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.GeneralMaint.MemberMaintenance.MemberListing
{
    [LocalizableString]
    public enum MemberListingStringId
    {
        /// <summary>
        /// Both activity messages take one format argument, which fills {0} with who opened or
        /// inquired.
        /// </summary>
        [DefaultString("{0} opened Print Member Listing window.")]
        OpenedPrintMemberListingWindow,

        [DefaultString("{0} inquired Print Member Listing.")]
        InquiredPrintMemberListing,

        [DefaultString("Print Member Listing Report")]
        PrintMemberListingReport,

		[DefaultString("Preview Member Listing Report")]
		PreviewMemberListingReport,
    }
}
