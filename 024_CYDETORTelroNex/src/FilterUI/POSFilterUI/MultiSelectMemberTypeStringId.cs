/*
 * Localizable member type multi-select texts; the caption ends with a period, and the error entry
 * is named NothingWasSelected.
 */
using CYDETOR.Localization;
namespace CYDETOR.TelroNex.FilterUI.POSFilterUI
{
    [LocalizableString]
    public enum MultiSelectMemberTypeStringId
    {
        [DefaultString("{0} selected.")]
        Selected,
        [DefaultString("Nothing was selected.")]
        NothingWasSelected
    }
}
