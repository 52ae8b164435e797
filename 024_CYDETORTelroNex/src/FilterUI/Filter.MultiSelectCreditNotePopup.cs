/*
 * Declares the credit note multi-select texts: a "{0} selected" count caption (value 0) and an
 * empty-selection error (value 1).
 */
using CYDETOR.Localization;
using System.Windows.Forms;

namespace CYDETOR.TelroNex.FilterUI
{
    #region MultiSelectCreditNoteStringId
    [LocalizableString]
    public enum MultiSelectCreditNoteStringId
    {
        [DefaultString("{0} selected")]
        Selected,
        [DefaultString("Nothing was selected.")]
        ErrorMessage_NothingSelected
    }
    #endregion
}
