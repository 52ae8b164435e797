/*
 * Declares the BOM item multi-select texts: a "{0} selected" count caption (value 0) and an
 * empty-selection error (value 1).
 */
using CYDETOR.Localization;
using System.Windows.Forms;

namespace CYDETOR.TelroNex.FilterUI
{
    #region MultiSelectBOMItemStringId
    [LocalizableString]
    public enum MultiSelectBOMItemStringId
    {
        [DefaultString("{0} selected")]
        Selected,
        [DefaultString("Nothing was selected.")]
        ErrorMessage_NothingSelected
    }
    #endregion
}
