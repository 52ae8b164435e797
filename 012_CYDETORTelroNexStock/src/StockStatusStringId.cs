/*
 * Lists the localizable message and caption keys for the Available Stock Status window, each with
 * its English default text through DefaultString. The two leading error texts ask the user to pick
 * an item active option and at least one item type. The log-style texts put {0} first as the
 * sentence's subject.
 */
using System;
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.Stock
{
    [LocalizableString]
    public enum StockStatusStringId
    {
        [DefaultString("Please check one of the Item Active Options.")]
        ErrorMessage_CheckItemActive,

        [DefaultString("Please choose at least one Item Type on Item options.")]
        ErrorMessage_ChooseItemActive,

        [DefaultString("Switch To Basic Options")]
        Code_BasicOptions,

        [DefaultString("Switch To Advanced Options")]
        Code_AdvancedOptions,

        [DefaultString("Hide &Options")]
        Code_HideOptions,

        [DefaultString("Show &Options")]
        Code_ShowOptions,

        [DefaultString("{0} opened Available Stock Status window.")]
        OpenedStockStatusWindow,

        [DefaultString("{0} inquired on Available Stock Status.")]
        InquiredStockStatus,

        [DefaultString("Stock Status Report")]
        StockStatusReport
    }
}
