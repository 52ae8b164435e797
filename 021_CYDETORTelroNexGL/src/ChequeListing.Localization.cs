/*
 * Lists the message and caption identifiers for the cheque listing screen: date range errors,
 * option toggle captions and activity texts, each with English text in a DefaultString attribute.
 */
using CYDETOR.Data;
using System.Windows.Forms;
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.GL
{
    [LocalizableString]
    public enum ChequeListingStringId
    {
        /// <summary>
        /// {0} is the earliest date the From date may take.
        /// </summary>
        [DefaultString("The date range is set incorrectly, 'From' date must be equal or larger than {0}.\nPlease set it again.")]ErrorMessage_DataRangeIncorrect_MustEqualOrLarger,
        [DefaultString("The date range is set incorrectly, 'From' date is larger than 'To' date.\nPlease set it again.")]ErrorMessage_DataRangeIncorrect_MustLarger,
        [DefaultString("Hide &Options")]Code_HideOptions,
        [DefaultString("Show &Options")]Code_ShowOptions,
        /// <summary>
        /// {0} names whoever opened or inquired.
        /// </summary>
        [DefaultString("{0} opened Cheque Listing window.")]OpenedChequeListingWindow,
        [DefaultString("{0} inquired on Cheque Listing.")]InquiredChequeListing,
    }
}
