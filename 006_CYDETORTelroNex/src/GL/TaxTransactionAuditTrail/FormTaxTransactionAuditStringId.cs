/*
 * Holds localizable text keys for the tax transaction audit trail window: the report title,
 * date-range errors, the options toggle captions and two activity-log lines. Each member's
 * DefaultString is its fallback text, and entries containing {0} need one format argument.
 */
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.GL.TaxTransactionAuditTrail
{
    [LocalizableString]
    internal enum FormTaxTransactionAuditStringId
    {
        [DefaultString("Tax Transaction Audit Trail Report")]
        TaxTransactionAuditReport,
        /// <summary>
        /// Tax date and general date each have their own error pair. In each pair, {0} takes the
        /// earliest allowed 'From' date, and \n splits the message onto two lines.
        /// </summary>
        [DefaultString("The tax date range is set incorrectly, 'From' date must be equal or larger than {0}.\nPlease set it again.")]
        ErrorMessage_TaxDateRangeIncorrect_MustEqualOrLarger,
        [DefaultString("The tax date range is set incorrectly, 'From' date is larger than 'To' date.\nPlease set it again.")]
        ErrorMessage_TaxDateRangeIncorrect_MustLarger,
        [DefaultString("The date range is set incorrectly, 'From' date must be equal or larger than {0}.\nPlease set it again.")]
        ErrorMessage_DataRangeIncorrect_MustEqualOrLarger,
        [DefaultString("The date range is set incorrectly, 'From' date is larger than 'To' date.\nPlease set it again.")]
        ErrorMessage_DataRangeIncorrect_MustLarger,
        [DefaultString("No supply tax and no purchase tax was selected.")]
        ErrorMessage_NoSupplyTax_NoPurchaseTax,
        /// <summary>
        /// Both toggle captions put '&amp;' before O, so the access key stays O whichever caption
        /// is shown.
        /// </summary>
        [DefaultString("Hide &Options")]
        Code_HideOptions,
        [DefaultString("Show &Options")]
        Code_ShowOptions,
        [DefaultString("{0} opened Tax Transaction Audit Trail window.")]
        OpenedTaxTransactionAuditWindow,
        [DefaultString("{0} inquired on Tax Transaction Audit Trail.")]
        InquiredTaxTransactionAudit,
    }
}
