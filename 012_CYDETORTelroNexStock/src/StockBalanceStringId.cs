using System;
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.Stock
{
    /// <summary>
    /// Stock Balance stirng id
    /// </summary>
    [LocalizableString]   
    public enum StockBalanceStringId
    {
        /// <summary>
        /// [Error Message]The date range is set incorrectly, Date must be equal or larger than {0}.\nPlease set it again.
        /// </summary>
        [DefaultString("The date range is set incorrectly, Date must be equal or larger than {0}.\nPlease set it again.")]
        ErrorMessage_FromDateEqualOrLarger = 0,

        /// <summary>
        /// [Error Message]Please choose at least one Item Type on Item options.
        /// </summary>
        [DefaultString("Please choose at least one Item Type on Item options.")]
        ErrorMessage_ChooseItemActive = 1,

        /// <summary>
        /// [Code]Switch To Basic Options
        /// </summary>
        [DefaultString("Switch To Basic Options")]
        Code_BasicOptions = 2,

        /// <summary>
        /// [Code]Switch To Advanced Options
        /// </summary>
        [DefaultString("Switch To Advanced Options")]
        Code_AdvancedOptions = 3,

        /// <summary>
        /// [Code]Hide &Options
        /// </summary>
        [DefaultString("Hide &Options")]
        Code_HideOptions = 4,

        /// <summary>
        /// [Code]Show &Options
        /// </summary>
        [DefaultString("Show &Options")]
        Code_ShowOptions = 5,

        /// <summary>
        /// [Audit Trail Message]{0} opened Stock Balance window.
        /// </summary>
        [DefaultString("{0} opened Stock Balance window.")]
        OpenedStockBalanceWindow = 6,

        /// <summary>
        /// [Audit Trail Message]{0} inquired on Stock Balance.
        /// </summary>
        [DefaultString("{0} inquired on Stock Balance.")]
        InquiredStockBalance = 7,

        /// <summary>
        /// [Audit Trail Message]Stock Balance Report
        /// </summary>
        [DefaultString("Stock Balance Report")]
        StockBalanceReport = 8          
    }   
}
