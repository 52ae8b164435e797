/*
 * Holds the localizable message keys and English default texts for the Stock Movement inquiry,
 * with each text attached through DefaultString.
 */
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.Stock
{
    [LocalizableString]
    public enum StockMovementStringId
    {
        /// <summary>
        /// {0} is filled with the earliest allowed 'From' date. The \n puts the request to set it
        /// again on a second line.
        /// </summary>
        [DefaultString("The date range is set incorrectly, 'From' date must be equal or larger than {0}.\nPlease set it again.")]
        ErrorMessage_FromDateEqualOrLarger,

        [DefaultString("Invalid empty 'From' date.")]
        ErrorMessage_InvalidFromDate,

        [DefaultString("Invalid empty 'To' date.")]
        ErrorMessage_InvalidToDate,

        [DefaultString("The date range is set incorrectly, 'From' date is larger than 'To' date.\nPlease set it again.")]
        ErrorMessage_FromDateLargerThanToDate,

        [DefaultString("Hide &Options")]
        Code_HideOptions,

        [DefaultString("Show &Options")]
        Code_ShowOptions,

        /// <summary>
        /// The leading {0} is the subject of the sentence, the one who opened the window. The
        /// inquiry text below follows the same pattern.
        /// </summary>
        [DefaultString("{0} opened Stock Movement window.")]
        OpenedStockMovementWindow,

        [DefaultString("{0} inquired on Stock Movement.")]
        InquiredStockMovement,

        [DefaultString("Stock Movement Report")]
        StockMovementReport
    }
}
