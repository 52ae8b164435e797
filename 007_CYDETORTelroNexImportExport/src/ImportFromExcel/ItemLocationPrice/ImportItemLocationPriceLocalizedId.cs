/*
 * Lists the error messages and status labels of the item location price import, each with its
 * default English text for localization.
 */
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.ImportExport.ImportFromExcel.ItemLocationPrice
{
    [LocalizableString]
    public enum ImportItemLocationPriceLocalizedId
    {
        /// <summary>
        /// Each value is set explicitly, so reordering members keeps its number, and a new member
        /// needs a number not yet used.
        /// </summary>
        [DefaultString("Item Code does not exist.")] ErrorMessage_ItemCodeNotExist = 0,
        [DefaultString("Location does not exist.")] ErrorMessage_LocationNotExist = 1,
        [DefaultString("Item UOM does not exist.")] ErrorMessage_ItemUOMNotExist = 2,
        [DefaultString("Error")] Code_Error = 3,
        [DefaultString("New")] Code_New = 4,
        [DefaultString("Update")] Code_Update = 5,
        /// <summary>
        /// This text and the length-limit and empty-column texts below each hold one {0}
        /// placeholder, so each needs one format argument.
        /// </summary>
        [DefaultString("The {0} is not in the Column Name.")] ErrorMessage_ColumnNameError = 6,
        [DefaultString("Duplicate Record.")] ErrorMessage_DuplicateRecord = 7,
        [DefaultString("{0} is exceed it length limit.")] ErrorMessage_ExceededLengthLimit2 = 8,
        [DefaultString("{0} the require column is empty.")] ErrorMessage_ColumnEmpty = 9,
        /// <summary>
        /// These three record labels end with a separator so that more text can follow them.
        /// </summary>
        [DefaultString("New Record - ")] Code_NewRecord = 10,
        [DefaultString("Update Record - ")] Code_UpdateRecord = 11,
        [DefaultString("Error Record - ")] Code_ErrorRecord = 12,
        [DefaultString("Not valid import data be founded.")] ErrorMessage_InvalidImportData = 13,
        [DefaultString("The clipboard does not contain any text.")] ErrorMessage_ClipboardIsNothing = 14,
        [DefaultString("Can't get data from clipboard. Please try again.")] ErrorMessage_ClipboardError = 15
    }
}
