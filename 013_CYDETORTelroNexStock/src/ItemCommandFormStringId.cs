/*
 * Names the confirmation and error texts used when deleting items and pairs each with its English
 * default text.
 */
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.Stock
{
    [LocalizableString]
    public enum ItemCommandFormStringId
    {
        /// <summary>
        /// {0} appears twice, so one argument fills both places.
        /// </summary>
        [DefaultString("{0} has a record in Item Opening. Are you sure you want to delete {0}?")]
        ConfirmDeleteItemWithItemOpening,
        /// <summary>
        /// {0} is what is being deleted, and {1} is the list of item codes that have Item Opening
        /// records.
        /// </summary>
        [DefaultString("Are you sure you want to delete {0} as the following Item Code(s) {1} has record(s) in Item Opening?")]
        ConfirmDeleteMultipleItemWithItemOpening,
        [DefaultString("Are you sure you want to delete {0}?")]
        ConfirmDeleteItem,
        [DefaultString("Cannot find Item, the Item might be deleted.")]
        ItemNotFound,
        [DefaultString("Please select an item first.")]
        SelectAnItem
    }
}
