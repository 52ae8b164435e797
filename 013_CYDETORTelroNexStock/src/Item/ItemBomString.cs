/*
 * Localizable audit messages for the item B.O.M listing: opening the window, and creating, editing
 * or deleting a B.O.M. The three change messages take a second placeholder after the words Item
 * B.O.M.
 */
using CYDETOR.Localization;
using System.Windows.Forms;

namespace CYDETOR.TelroNex.Stock.Item
{
    [LocalizableString]
    public enum ItemBomString
    {
        [DefaultString("{0} opened Item B.O.M Listing window.")]
        OpenedItemBomListingWindow,
        [DefaultString("{0} created Item B.O.M {1}.")]
        CreatedItemBom,
        [DefaultString("{0} edited Item B.O.M {1}.")]
        EditedItemBom,
        [DefaultString("{0} deleted Item B.O.M {1}.")]
        DeletedItemBom,
    }
}
