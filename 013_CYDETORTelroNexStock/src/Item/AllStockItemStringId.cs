/*
 * Localizable captions, a delete confirmation and error texts for stock items. The error messages
 * refuse to delete a UOM that is the item's base, sales, purchase or report UOM.
 */
using CYDETOR.Localization;
using System.Windows.Forms;

namespace CYDETOR.TelroNex.Stock.Item
{
    [LocalizableString]
    public enum AllStockItemStringId
    {
        [DefaultString("Further Description")]
        Code_Further_Description,
        [DefaultString("Note")]
        Code_Note,
        /// <summary>
        /// The first argument fills the item slot and the second fills the UOM slot, so callers
        /// must pass them in that order.
        /// </summary>
        [DefaultString("Are you sure you want to delete this Item ({0}) with UOM ({1})?")]
        ConfirmMessage_DeleteItemWithUOM,
        [DefaultString("Please insert item code value!")]
        ErrorMessage_EmptyItemCode,
        [DefaultString("It is base UOM for this item {0}. Cannot delete it!")]
        ErrorMessage_CannotDeleteItemForBaseUOM,
        [DefaultString("It is sales UOM for this item {0}. Cannot delete it!")]
        ErrorMessage_CannotDeleteItemForSalesUOM,
        [DefaultString("It is purchase UOM for this item {0}. Cannot delete it!")]
        ErrorMessage_CannotDeleteItemForPurchaseUOM,
        [DefaultString("It is report UOM for this item {0}. Cannot delete it!")]
        ErrorMessage_CannotDeleteItemForReportUOM
    }
}
