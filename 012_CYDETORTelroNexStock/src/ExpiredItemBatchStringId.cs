using CYDETOR.Localization;

namespace CYDETOR.TelroNex.Stock
{
    /// <summary>
    /// Expired item batch stirng id
    /// </summary>
    [LocalizableString]   
    public enum ExpiredItemBatchStringId
    {
        /// <summary>
        /// [Error Message]The date range is set incorrectly, 'From' date must be equal or larger than {0}.\nPlease set it again.
        /// </summary>
        [DefaultString("The date range is set incorrectly, 'From' date must be equal or larger than {0}.\nPlease set it again.")]
        ErrorMessage_FromDateEqualOrLarger = 0,

        /// <summary>
        /// [Error Message]Please select the show location if you want group by
        /// </summary>
        [DefaultString("Please select the show location if you want group by")]
        ErrorMessage_SelectShowLocation = 1,

        /// <summary>
        /// [Error Message]The date range is set incorrectly, 'From' date is larger than 'To' date.\nPlease set it again.
        /// </summary>
        [DefaultString("The date range is set incorrectly, 'From' date is larger than 'To' date.\nPlease set it again.")]
        ErrorMessage_FromDateLargerThanToDate = 2,

        /// <summary>
        /// [Code]Hide &Options
        /// </summary>
        [DefaultString("Hide &Options")]
        Code_HideOptions = 3,

        /// <summary>
        /// [Code]Show &Options
        /// </summary>
        [DefaultString("Show &Options")]
        Code_ShowOptions = 4,

        /// <summary>
        /// [Audit Trail Message]{0} opened Expired Item Batch window.
        /// </summary>
        [DefaultString("{0} opened Expired Item Batch window.")]
        OpenedExpiredItemBatchWindow = 5,

        /// <summary>
        /// [Audit Trail Message]{0} inquired on Expired Item Batch.
        /// </summary>
        [DefaultString("{0} inquired on Expired Item Batch.")]
        InquiredExpiredItemBatch = 6,

        /// <summary>
        /// [Audit Trail Message]Expired Item Batch Report
        /// </summary>
        [DefaultString("Expired Item Batch Report")]
        ExpiredItemBatchReport = 7          
    }   
}
