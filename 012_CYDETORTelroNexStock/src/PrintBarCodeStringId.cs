using CYDETOR.Localization;

namespace CYDETOR.TelroNex.Stock
{
    /// <summary>
    /// Localizable string for Print Bar Code
    /// </summary>
    [LocalizableString]   
    public enum PrintBarCodeStringId
    {
        /// <summary>
        /// The date range is set incorrectly, 'From' date must be equal or larger than {0}.\nPlease set it again.
        /// </summary>
        [DefaultString("The date range is set incorrectly, 'From' date must be equal or larger than {0}.\nPlease set it again.")]
        ErrorMessage_FromDateEqualOrLarger = 0,

        /// <summary>
        /// Please select either 1 of the checked.
        /// </summary>
        [DefaultString("Please select either 1 of the checked.")]
        ErrorMessage_CheckBox = 1,

        /// <summary>
        /// The date range is set incorrectly, 'From' date is larger than 'To' date.\nPlease set it again.
        /// </summary>
        [DefaultString("The date range is set incorrectly, 'From' date is larger than 'To' date.\nPlease set it again.")]
        ErrorMessage_FromDateLargerThanToDate = 2,

        /// <summary>
        /// warning
        /// </summary>
        [DefaultString("This SN range is transfered to another doc, delete is not allow")]
        ErrorMessage_NotAllowDelete = 3,

        /// <summary>
        /// Warning
        /// </summary>
        [DefaultString("Do you really want to delete this ItemCode {0}")]
        ConfirmMessage_DeleteItemCode = 4,

        /// <summary>
        /// [Audit Trail Message]{0} opened Print Bar Code window.
        /// </summary>
        [DefaultString("{0} opened Print Bar Code window.")]
        OpenedPrintBarCodeWindow = 5,

        /// <summary>
        /// Print Bar Code Report
        /// </summary>
        [DefaultString("Print Bar Code Report")]
        PrintBarCodeReport = 6         
    }   
}
