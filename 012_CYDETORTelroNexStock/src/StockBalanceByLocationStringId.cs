using System;
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.Stock
{
    /// <summary>
    /// Stock Balance By Location stirng id
    /// </summary>
    [LocalizableString]   
    public enum StockBalanceByLocationStringId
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
        /// [Error Message]Please choose at least one Stock Location.
        /// </summary>
        [DefaultString("Please choose at least one Stock Location.")]
        ErrorMessage_ChooseStockLocation = 2,

        /// <summary>
        /// [Code]Switch To Basic Options
        /// </summary>
        [DefaultString("Switch To Basic Options")]
        Code_BasicOptions = 3,

        /// <summary>
        /// [Code]Switch To Advanced Options
        /// </summary>
        [DefaultString("Switch To Advanced Options")]
        Code_AdvancedOptions = 4,

        /// <summary>
        /// [Code]Hide &Options
        /// </summary>
        [DefaultString("Hide &Options")]
        Code_HideOptions = 5,

        /// <summary>
        /// [Code]Show &Options
        /// </summary>
        [DefaultString("Show &Options")]
        Code_ShowOptions = 6,

        /// <summary>
        /// [Error Message]You have selected more than {0} locations, it needs more than 10 minutes to process.\r\nDo you still want to continue?
        /// </summary>
        [DefaultString("You have selected more than {0} locations, it needs more than 10 minutes to process.\r\nDo you still want to continue?")]
        ErrorMessage_Exceed5Mins = 7,

        /// <summary>
        /// [Audit Trail Message]{0} opened Stock Balance by Location window.
        /// </summary>
        [DefaultString("{0} opened Stock Balance by Location window.")]
        OpenedStockBalanceByLocationWindow = 8,

        /// <summary>
        /// [Audit Trail Message]{0} inquired on Stock Balance by Location.
        /// </summary>
        [DefaultString("{0} inquired on Stock Balance by Location.")]
        InquiredStockBalanceByLocation = 9,

        /// <summary>
        /// [Audit Trail Message]Stock Balance by Location Report
        /// </summary>
        [DefaultString("Stock Balance by Location Report")]
        StockBalanceByLocationReport = 10,

        /// <summary>
        /// [Audit Trail Message]Qty
        /// </summary>
        [DefaultString("Qty")]
        Qty = 11,

        /// <summary>
        /// [Audit Trail Message]Cost
        /// </summary>
        [DefaultString("Cost")]
        Cost = 12     
    }   
}
