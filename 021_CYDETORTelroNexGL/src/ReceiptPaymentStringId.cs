/*
 * Holds the localizable strings for the Receipt & Payment window: four validation errors, option
 * captions and activity text.
 */
namespace CYDETOR.TelroNex.GL {
    using CYDETOR.Localization;

    [LocalizableString]
    public enum ReceiptPaymentStringId {
        [DefaultString("From Date must be greater than or equal to Actual Data Start Date.")]
        ErrorMessage_FromDateMustGreaterThanOrEqualToActualDataStartDate,
        /// <summary>
        /// The wording asks for From strictly before To, not the 'greater than or equal' form used
        /// in other windows.
        /// </summary>
        [DefaultString("From Date must be smaller than To Date.")]
        ErrorMessage_FromDateMustSmallerThanToDate,
        [DefaultString("Please select at least one Bank/Cash Account to be process.")]
        ErrorMessage_SelectBankCashAcc,
        /// <summary>
        /// The maximum of 10 is written into the text, not passed as an argument.
        /// </summary>
        [DefaultString("You are only allow select maximum 10 Bank/Cash Accounts.")]
        ErrorMessage_SelectMax10BankCashAcc,

        [DefaultString("Hide &Options")]
        Code_HideOptions,
        [DefaultString("Show &Options")]
        Code_ShowOptions,

        /// <summary>
        /// {0} is the subject of each activity sentence.
        /// </summary>
        [DefaultString("{0} opened Receipt & Payment window.")]
        OpenedReceiptPaymentWindow,
        [DefaultString("{0} inquired on Receipt & Payment.")]
        InquiredReceiptPayment,
    }
}
