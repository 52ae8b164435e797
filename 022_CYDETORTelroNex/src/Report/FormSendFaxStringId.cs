/*
 * Localizable prompts and results for the send fax window: recipient name and fax number are both
 * required, then success or failure.
 */
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.Report
{
    [LocalizableString]
    enum FormSendFaxStringId
    {
        [DefaultString("Please enter recipient name.")]
        EnterRecipientName,

        [DefaultString("Please enter a fax number.")]
        EnterFaxNumber,

        [DefaultString("Fax sent.")]
        FaxSent,

        [DefaultString("Failed to send fax.")]
        FailToSendFax
    }
}
