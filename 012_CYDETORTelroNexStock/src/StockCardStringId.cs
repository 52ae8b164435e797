using System;
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.Stock
{
    /// <summary>
    /// Stock Card stirng id
    /// </summary>
    [LocalizableString]   
    public enum StockCardStringId
    {
        /// <summary>
        /// [Error Message]The date range is set incorrectly, 'From' date must be equal or larger than {0}.\nPlease set it again.
        /// </summary>
        [DefaultString("The date range is set incorrectly, 'From' date must be equal or larger than {0}.\nPlease set it again.")]
        ErrorMessage_FromDateEqualOrLarger = 0,

        /// <summary>
        /// [Error Message]The date range is set incorrectly, 'From' date is larger than 'To' date.\nPlease set it again.
        /// </summary>
        [DefaultString("The date range is set incorrectly, 'From' date is larger than 'To' date.\nPlease set it again.")]
        ErrorMessage_FromDateLargerThanToDate = 1,

        /// <summary>
        /// [Error Message]Please choose at least one Item Type on Item options.
        /// </summary>
        [DefaultString("Please choose at least one Item Type on Item options.")]
        ErrorMessage_ChooseItemActive = 2,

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
        /// [Audit Trail Message]{0} opened Stock Card window.
        /// </summary>
        [DefaultString("{0} opened Stock Card window.")]
        OpenedStockCardWindow = 7,

        /// <summary>
        /// [Audit Trail Message]{0} inquired on Stock Card.
        /// </summary>
        [DefaultString("{0} inquired on Stock Card.")]
        InquiredStockCard = 8,

        /// <summary>
        /// [Audit Trail Message]Stock Card Report
        /// </summary>
        [DefaultString("Stock Card Report")]
        StockCardReport = 9,      

        /// <summary>
        /// [Audit Trail Message]Detail
        /// </summary>
        [DefaultString("Detail")]
        Detail = 10,

        /// <summary>
        /// [Audit Trail Message]Item Serial No
        /// </summary>
        [DefaultString("Item Serial No")]
        ItemSerialNo = 11  
    }   
}
