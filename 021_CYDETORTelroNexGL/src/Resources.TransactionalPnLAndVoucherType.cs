/*
 * Localizable texts for the transactional profit and loss window, and the voucher type choices,
 * each with its display text.
 */
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.GL
{
    [LocalizableString]
    public enum TransactionalPnLStringId
    {
        [DefaultString("The date range is set incorrectly, 'From' date must be equal or larger than {0}.\nPlease set it again.")]
        ErrorMessage_DataRangeIncorrect_MustEqualOrLarger,
        [DefaultString("The date range is set incorrectly, 'From' date is larger than 'To' date.\nPlease set it again.")]
        ErrorMessage_DataRangeIncorrect_MustLarger,

        /// <summary>
        /// {0} and {1} take the From and To dates in that order, so dates A and B give
        /// 'Transactional Profit &amp; Loss Report From A to B'.
        /// </summary>
        [DefaultString("Transactional Profit & Loss Report From {0} to {1}")]
        Code_ReportTitle,
        [DefaultString("Hide &Options")]
        Code_HideOptions,
        [DefaultString("Show &Options")]
        Code_ShowOptions,

        [DefaultString("{0} opened Transactional Profit And Loss window.")]
        OpenedTransactionalPnLWindow,
        [DefaultString("{0} inquired on Transactional Profit And Loss.")]
        InquiredTransactionalPnL
    }

    [LocalizableString]
    public enum VoucherType
    {
        /// <summary>
        /// The values are explicit, so reordering the members keeps 0, 1 and 2, and ShowAll, at 0,
        /// is the default.
        /// </summary>
        [DefaultString("Show All")]
        ShowAll = 0,
        [DefaultString("Payment Voucher")]
        PaymentVoucher = 1,
        [DefaultString("Official Receipt")]
        OfficialReceipt = 2
    }
}
