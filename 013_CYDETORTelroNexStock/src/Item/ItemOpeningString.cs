/*
 * Localizable texts for the item opening window: filter captions, per-item-code validation
 * messages, a save confirmation and two audit messages.
 */
using System;
using CYDETOR.Localization;
using System.Windows.Forms;


namespace CYDETOR.TelroNex.Stock.Item
{
    [LocalizableString]
    public enum ItemOpeningString
    {
        [DefaultString("Item")]
        Item,
        [DefaultString("Item Group")]
        ItemGroup,
        [DefaultString("Item Type")]
        ItemType,
        [DefaultString("Location" )]
        Location						,
        /// <summary>
        /// This is the per-item version of the form message. {0} takes the start period and {1} the
        /// item code, so callers must pass them in that order.
        /// </summary>
        [DefaultString("Please enter Document Date before Actual Data Start Period - {0} for ItemCode {1}.")]
        EnterDocDateBeforeStartPeriod	,
        [DefaultString("Please fill in Doc Date for ItemCode {0}.")]
        FillDocDateForItemCode			,
        [DefaultString("Item Opening save successfully." )]
        ItemOpeningSavedSuccessfully	,
        [DefaultString("{0} opened Item Opening window.")]
        OpenedItemOpeningWindow,
        [DefaultString("{0} saved Item Opening.")]
        SavedItemOpening,
    }
}
