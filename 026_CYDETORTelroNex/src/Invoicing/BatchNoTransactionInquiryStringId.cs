/*
 * Message ids for the batch number transaction inquiry window, each carrying its default English
 * text for localization.
 */
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.Invoicing
{
    [LocalizableString]
    public enum BatchNoTransactionInquiryStringId
    {
        [DefaultString("Please Select 1 of the Batch Number.")]
        ShowMessage_SelectBatchNumber,

        [DefaultString("{0} opened Batch No. Transaction Inquiry window.")]
        OpenedBatchNoTransactionInquiryWindow
    }
}
