/*
 * Declares the creditor type multi-select texts: a "{0} selected" count caption (value 0) and an
 * empty-selection error (value 1).
 */
using CYDETOR.Localization;
using System.Windows.Forms;

namespace CYDETOR.TelroNex.FilterUI
{
    #region MultiSelectCreditorTypeStringId
    [LocalizableString]
    public enum MultiSelectCreditorTypeStringId
    {
        [DefaultString("{0} selected")]
        Selected,
        [DefaultString("Nothing was selected.")]
        ErrorMessage_NothingSelected
    }
    #endregion
}
