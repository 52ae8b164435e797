using System;
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.Stock
{
    /// <summary>
    /// Item Profit Margin String Id
    /// </summary>
    [LocalizableString]   
    public enum ItemProfitMarginStringId
    {
        /// <summary>
        /// [Error Message]Please check at least one in Item Active option.
        /// </summary>
        [DefaultString("Please check at least one in Item Active option.")]
        ErrorMessage_ChooseItemActive = 0,

        /// <summary>
        /// [Error Message]Please choose at least one Item Type on Item options.
        /// </summary>
        [DefaultString("Please choose at least one Item Type on Item options.")]
        ErrorMessage_ChooseItemType = 1,

        /// <summary>
        /// [Error Message]The date range is set incorrectly, 'From' date must be equal or larger than {0}.\nPlease set it again.
        /// </summary>
        [DefaultString("The date range is set incorrectly, 'From' date must be equal or larger than {0}.\nPlease set it again.")]
        ErrorMessage_FromDateEqualOrLarger = 2,

        /// <summary>
        /// [Error Message]Please select the show location if you want group by
        /// </summary>
        [DefaultString("Please select the show location if you want group by")]
        ErrorMessage_SelectShowLocation = 3,

        /// <summary>
        /// [Error Message]The date range is set incorrectly, 'From' date is larger than 'To' date.\nPlease set it again.
        /// </summary>
        [DefaultString("The date range is set incorrectly, 'From' date is larger than 'To' date.\nPlease set it again.")]
        ErrorMessage_FromDateLargerThanToDate = 4,

        /// <summary>
        /// [Error Message]Please check at least one in Stock Control option.
        /// </summary>
        [DefaultString("Please check at least one in Stock Control option.")]
        ErrorMessage_ChooseStockControlOption = 5,


        /// <summary>
        /// [Code]Switch To Basic Options
        /// </summary>
        [DefaultString("Switch To Basic Options")]
        Code_BasicOptions = 6,

        /// <summary>
        /// [Code]Switch To Advanced Options
        /// </summary>
        [DefaultString("Switch To Advanced Options")]
        Code_AdvancedOptions = 7,

        /// <summary>
        /// [Code]Hide &Options
        /// </summary>
        [DefaultString("Hide &Options")]
        Code_HideOptions = 8,

        /// <summary>
        /// [Code]Show &Options
        /// </summary>
        [DefaultString("Show &Options")]
        Code_ShowOptions = 9,

        /// <summary>
        /// [Audit Trail Message]{0} opened Item Profit Margin window.
        /// </summary>
        [DefaultString("{0} opened Item Profit Margin window.")]
        OpenedItemProfitMarginWindow = 10,

        /// <summary>
        /// [Audit Trail Message]{0} inquired on Item Profit Margin.
        /// </summary>
        [DefaultString("{0} inquired on Item Profit Margin.")]
        InquiredItemProfitMargin = 11,

        /// <summary>
        /// [Audit Trail Message]Item Profit Margin Report
        /// </summary>
        [DefaultString("Item Profit Margin Report")]
        ItemProfitMarginReport = 12          
    }   
}
