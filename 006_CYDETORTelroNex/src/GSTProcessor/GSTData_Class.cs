/*
 * Holds localizable names for the two GST attachment types and text for GST banking transactions:
 * two status memos, a submit confirmation and a payment description.
 */
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.GSTProcessor
{
    [LocalizableString]
    public enum GSTAttachmentType
    {
        [DefaultString("Lampiran 2")]
        Lampiran2,
        [DefaultString("Lampiran B-0 (ATS)")]
        LampiranB_0_ATS,
    }
    [LocalizableString]
    public enum GSTBankingTransactionStringId
    {
        /// <summary>
        /// Both memos take four arguments and differ only on the third line, company name versus
        /// reference number.
        /// </summary>
        [DefaultString("Status Code: {0}\r\nStatus Description: {1}\r\nCompany Name: {2}\r\nRequest ID: {3}")]
        MemoStatus1,
        
        [DefaultString("Status Code: {0}\r\nStatus Description: {1}\r\nReferences No.: {2}\r\nRequest ID: {3}")]
        MemoStatus2,
        
        [DefaultString("Are you sure to submit GST.")]
        ConfirmMessage_SubmitGST,

        [DefaultString("Payment for GST filling period : {0}")]
        PaymentForGSTFillingPeriod
    }
}
