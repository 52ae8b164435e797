/*
 * Supplies localizable text for the tax transaction change tracking window: the report title,
 * date-range errors, the options toggle captions and two activity-log lines. There is one
 * date-range error pair, with no separate tax date pair.
 */
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.GL.TaxTransactionChangedTracking
{
    [LocalizableString]
    internal enum FormTaxTransactionChangedStringId
    {
        [DefaultString("Tax Transaction Change Tracking Report")]
        TaxTransactionChangedReport,
        [DefaultString("The date range is set incorrectly, 'From' date must be equal or larger than {0}.\nPlease set it again.")]
        ErrorMessage_DataRangeIncorrect_MustEqualOrLarger,
        [DefaultString("The date range is set incorrectly, 'From' date is larger than 'To' date.\nPlease set it again.")]
        ErrorMessage_DataRangeIncorrect_MustLarger,
        [DefaultString("No supply tax and no purchase tax was selected.")]
        ErrorMessage_NoSupplyTax_NoPurchaseTax,
        [DefaultString("Hide &Options")]
        Code_HideOptions,
        [DefaultString("Show &Options")]
        Code_ShowOptions,
        /// <summary>
        /// {0} fills the subject that starts the logged sentence.
        /// </summary>
        [DefaultString("{0} opened Tax Transaction Change Tracking window.")]
        OpenedTaxTransactionChangedWindow,
        [DefaultString("{0} inquired on Tax Transaction Change Tracking.")]
        InquiredTaxTransactionChanged,
    }
}
