/*
 * Declares localizable string keys for the account inquiry window, each with its default English
 * text in a DefaultString attribute. A {0} in a text is a slot for a value supplied when the text
 * is formatted.
 */
using CYDETOR.Localization;

namespace CYDETOR.TelroNex
{
    [LocalizableString]
    public enum AccountInquiryStringId
    {
        /// <summary>
        /// These entries only supply message text; the date checks and resets are done by the code
        /// that shows them.
        /// </summary>
        [DefaultString("Sorry! From Date format is not correct. It'll reset to 1st day of this month.")]
        ErrorMessage_FromDateIncorrect,
        [DefaultString("Sorry! To Date format is not correct. It'll reset to today date.")]
        ErrorMessage_ToDateIncorrect,
        [DefaultString("Please set your From Date larger or equal to Fiscal Year Start Date ({0}).")]
        ErrorMessage_FromDateLargerOrEqualToFiscalYearStartDate,
        [DefaultString("Please set your From Date early or equal to To date.")]
        ErrorMessage_FromDateEarlyOrEqualtoToDate,
        [DefaultString("Balance Forward")]
        Code_BalanceForward,
        [DefaultString("Open Item")]
        Code_OpenItem,
        [DefaultString("No Statement")]
        Code_NoStatement,
        [DefaultString("Invoice Date")]
        Code_InvoiceDate,
        [DefaultString("Due Date")]
        Code_DueDate,
        [DefaultString("{0} opened Account Inquiry window.")]
        OpenedAccountInquiryWindow,
    }
}
