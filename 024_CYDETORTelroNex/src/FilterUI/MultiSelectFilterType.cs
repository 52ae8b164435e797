using CYDETOR.Localization;

namespace CYDETOR.TelroNex.FilterUI
{
    /// <summary>
    /// Members have implicit values 0, 1 and 2, so reordering them changes stored numbers.
    /// </summary>
    [LocalizableString]
    public enum MultiSelectFilterType
    {
        [DefaultString("Show All Items")]
        ShowAllItems,
        [DefaultString("Show Selected Items Only")]
        ShowSelectedItemsOnly,
        [DefaultString("Show Non-selected Items Only")]
        ShowNonSelectedItemsOnly,
        // Other names the multi-select dialogs use for the same choices (aliases, same values).
        Selected = ShowSelectedItemsOnly, OnlyCheckedItems = ShowSelectedItemsOnly,
        Unselected = ShowNonSelectedItemsOnly, OnlyUncheckedItems = ShowNonSelectedItemsOnly
    }
}
