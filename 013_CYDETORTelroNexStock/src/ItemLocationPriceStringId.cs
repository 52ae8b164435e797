/*
 * Names the two texts of an item location price screen, one for a save blocked by concurrent
 * change and one to confirm deletion, and gives each its English default text.
 */
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.Stock
{
    [LocalizableString]
    public enum ItemLocationPriceStringId
    {
        [DefaultString("Record(s) have been modified, and it is not possible to continue save the record successfully. Please reopen this windows.")]
        ErrorMessage_RestartWindow,
        [DefaultString("Are you sure to delete the record?")]
        ConfirmMessage_DeleteRecord
    }
}
