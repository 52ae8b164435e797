/*
 * Holds save-validation messages: EnterValue takes a field name in {0}; the two line variants add
 * the line number in {1} and the item code or account number in {2}.
 */
using CYDETOR.Localization;

namespace CYDETOR.TelroNex
{
    [LocalizableString]
    public enum CommonAccountingStringId
    {
        [DefaultString("Please enter a value in {0}.")]
        EnterValue,
        [DefaultString("Please enter a value in {0} at line {1}. (Item Code = '{2}')")]
        EnterValueOfItemCode,
        [DefaultString("Please enter a value in {0} at line {1}. (Account No. = '{2}')")]
        EnterValueOfAccNo,
        [DefaultString("Save Aborted!")]
        Code_SaveAborted,
        [DefaultString("The following tax transaction(s) have processed by gst processor, save aborted.")]
        ErrorMessage_SaveAbortedCauseChangeTaxTrans
    }
}
