/*
 * Names the messages and captions of an item bill-of-materials editor and pairs each with its
 * English default text. These cover a missing item, a missing or duplicate sub item, non-positive
 * quantity, concurrent edits and circular sub item chains. They also cover two window titles, one
 * for a new BOM and one for editing.
 */
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.Stock
{
    /// <summary>
    /// Members take values from zero in the order listed, so add new ones at the end to keep the
    /// others' values.
    /// </summary>
    [LocalizableString]
    public enum ItemBomStringId
    {
        [DefaultString("The Item BOM you want to edit is not found. The BOM might be deleted. This screen will refresh now.")]
        ErrorMessage_ItemBOMNotFound,
        [DefaultString("You need reopen this window and edit again.")]
        ErrorMessage_RestartWindow,
        [DefaultString("Please fill in Item Code.")]
        ErrorMessage_EmptyItemCode,
        [DefaultString("Please enter at least 1 sub item code at grid.")]
        ErrorMessage_EmptyGridSubItemCode,
        [DefaultString("Sub Item Code same with Item Code is not allow. Please use other Sub Item Code.")]
        ErrorMessage_NotAllowSameSubItemCode,
        [DefaultString("Please fill in an Sub Item Code")]
        ErrorMessage_EmptySubItemCode,
        [DefaultString("Qty must be larger than zero.")]
        ErrorMessage_InvalidQty,
        /// <summary>
        /// Takes two arguments, {0} and {1}, the numbers of the two records that hold the same sub
        /// item code, in that order.
        /// </summary>
        [DefaultString("Please don't enter same SubItemCode. Same SubItemCode exist in record {0} and record {1}.")]
        ErrorMessage_SameSubItemCode,
        [DefaultString("This B.O.M. Item already exist.")]
        ErrorMessage_BOMExist,
        /// <summary>
        /// Takes three arguments: {0} the item code, {1} who modified it and {2} when, in that
        /// order.
        /// </summary>
        [DefaultString("Item '{0}' have been modified by {1} on {2} at Item Maintenance. ")]
        ErrorMessage_ItemHaveBeenModified,
        /// <summary>
        /// {0} is the sub item code where the cycle is found and {1} the level at which it is met.
        /// </summary>
        [DefaultString("Circular problem have been occur at Sub ItemCode '{0}' at level {1}.")]
        ErrorMessage_CircularProblem,
        [DefaultString("Sub ItemCode not found.")]
        ErrorMessage_SubItemCodeNotFound,
        [DefaultString("Are you sure you want to delete this B.O.M. '{0}'")]
        ConfirmMessage_DeleteBOM,
        [DefaultString("Are you sure you want to delete sub item code with name '{0}'?")]
        ConfirmMessage_DeleteSubItemCode,
        /// <summary>
        /// The edit title puts the BOM name from {0} inside square brackets. The new-item title
        /// just below takes no argument.
        /// </summary>
        [DefaultString("Edit Item B.O.M. - [{0}]")]
        Code_EditItemBOM,
        [DefaultString("New Item B.O.M.")]
        Code_NewItemBOM
    }
}
