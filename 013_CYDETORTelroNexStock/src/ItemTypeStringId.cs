/*
 * Names the texts of an item type screen: empty result, delete confirmation for the type in {0},
 * and two option captions.
 */
using System;
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.Stock
{
    [LocalizableString]
    public enum ItemTypeStringId
    {
        [DefaultString("No records found.")]
        ErrorMessage_RecordsNotExist,
        [DefaultString("Do you want to delete Item Type {0}?")]
        ConfirmMessage_DeleteItemType,
        [DefaultString("Hide &Options")]
        Code_HideOptions,
        [DefaultString("Show &Options")]
        Code_ShowOptions
    }
}
