/*
 * Holds default text for GST On Payment: descriptions, errors naming the settings page for the
 * debit and credit account numbers, and a forward-generation question.
 */
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.GSTProcessor {
    [LocalizableString]
    public enum GSTPaymentStringId {
        [DefaultString("GST On Payment: {0}")]
        GSTPaymentDesc,

        /// <summary>
        /// The two slots sit inside the parentheses, separated by a colon. The D/O reverse text has
        /// the same two-slot order without parentheses.
        /// </summary>
        [DefaultString("Reverse GST On Payment ({0}: {1})")]
        ReverseGSTPaymentDesc,

        [DefaultString("GST On Payment AccNo is empty or invalid.\r\nPlease maintain GST On Payment account no at GST Settings -> GST On Payment -> Debit Account No.")]
        ErrorMessage_MaintainGSTOnPaymentAccNo,

        [DefaultString("GST On Payment Sales AccNo is empty or invalid.\r\nPlease maintain GST On Payment Sales account no at GST Settings -> GST On Payment -> Credit Account No.")]
        ErrorMessage_MaintainGSTOnPaymentSaleAccNo,

        [DefaultString("Error on  GST On Payment: {0}")]
        ErrorMessage_GSTOnPayment,

        [DefaultString("Do you want to generate forward GST on Payment?")]
        ConfirmMessage_GenerateForwardGSTPayment,

        /// <summary>
        /// This text follows the same "latest GST Processor not committed yet" wording used by the
        /// other load refusals in this folder.
        /// </summary>
        [DefaultString("Cannot load GST Payment.The latest GST Processor not committed yet.")]
        ErrorMessage_CannotLoadGSTPaymentLatestGSTProcessorNotComitted
    }
}
