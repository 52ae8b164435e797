/*
 * Localizable texts for the sales tax type multi-select, with attributes written fully qualified:
 * a "{0} selected" caption and an empty-selection error.
 */
namespace CYDETOR.TelroNex.FilterUI
{
    [CYDETOR.Localization.LocalizableString]
    public enum MultiSelectSalesTaxTypeStringId
    {
        [CYDETOR.Localization.DefaultString("{0} selected")]
        Selected,
        [CYDETOR.Localization.DefaultString("Nothing was selected.")]
        ErrorMessage_NothingSelected
    }
}
