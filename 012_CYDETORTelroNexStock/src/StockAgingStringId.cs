using CYDETOR.Localization;

namespace CYDETOR.TelroNex.Stock
{
    /// <summary>
    /// Stock Aging stirng id
    /// </summary>
    [LocalizableString]   
    public enum StockAgingStringId
    {
        /// <summary>
        /// [Code]Hide &Options
        /// </summary>
        [DefaultString("Hide &Options")]
        Code_HideOptions = 0,

        /// <summary>
        /// [Code]Show &Options
        /// </summary>
        [DefaultString("Show &Options")]
        Code_ShowOptions = 1,

        /// <summary>
        /// [Audit Trail Message]{0} opened Stock Aging window.
        /// </summary>
        [DefaultString("{0} opened Stock Aging window.")]
        OpenedStockAgingWindow = 2,

        /// <summary>
        /// [Audit Trail Message]{0} inquired on Stock Aging.
        /// </summary>
        [DefaultString("{0} inquired on Stock Aging.")]
        InquiredStockAging = 3,

        /// <summary>
        /// [Audit Trail Message]Stock Aging Report
        /// </summary>
        [DefaultString("Stock Aging Report")]
        StockAgingReport = 4          
    }   
}
