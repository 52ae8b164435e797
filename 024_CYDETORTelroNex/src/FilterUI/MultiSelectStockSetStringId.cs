/*
 * Localizable texts for the stock set multi-select: a "{0} selected" caption and an
 * empty-selection error.
 */
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.FilterUI
{
    [LocalizableString]
    public enum MultiSelectStockSetStringId
    {
        [DefaultString("{0} selected")]
        Selected,
        [DefaultString("Nothing was selected.")]
        ErrorMessage_NothingSelected,
    }
}
